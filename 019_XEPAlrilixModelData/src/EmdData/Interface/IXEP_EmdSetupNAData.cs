/*
 * Declares the parameter set of one national annex for EMD conversion: a NACode string plus many
 * double properties and a few List<double> properties, all with get and set. Through
 * IXEP_EmdElemConvertor, an implementation also checks, reads and writes its EMD element. Many
 * names come in _1 and _2 pairs or in min and max pairs. The interface declares each member on its
 * own and adds no rule between them, so any bound or order a caller needs must be checked where
 * the values are used.
 */
using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Národní pøíloha
    /// </summary>
    public interface IXEP_EmdSetupNAData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// NACode is the only string member; all others hold numbers, singly or in lists.
        /// </summary>
        string NACode { get; set; }

        // ReSharper disable InconsistentNaming
        double γ_C_Per_1 { get; set; }

        /// <summary>
        /// Pairs such as γ_C_Per_1 and γ_C_Per_2 are independent values; the interface ties neither
        /// to its partner.
        /// </summary>
        double γ_C_Per_2 { get; set; }

        double γ_SR_Per_1 { get; set; }

        double γ_SR_Per_2 { get; set; }

        double γ_SP_Per_1 { get; set; }

        double γ_SP_Per_2 { get; set; }

        /// <summary>
        /// γ_P_fav and γ_P_unfav are two separate settable doubles; nothing here requires one to be
        /// larger.
        /// </summary>
        double γ_P_fav { get; set; }

        double γ_P_unfav { get; set; }

        double α_cc { get; set; }

        double α_ct { get; set; }

        double X_ε_uk { get; set; }

        double k { get; set; }

        double ε_ud_X_ε_uk { get; set; }

        double θ_0 { get; set; }

        double k_1 { get; set; }

        double k_2 { get; set; }

        double k_3 { get; set; }

        double k_4 { get; set; }

        double k_5 { get; set; }

        double k_6 { get; set; }

        double k_5_10_3_2_k_7 { get; set; }

        double k_5_10_3_2_k_8 { get; set; }

        /// <summary>
        /// Unlike its scalar neighbours, this member is a whole List&lt;double&gt;. The interface
        /// fixes no length, so readers should expect an empty or null list.
        /// </summary>
        List<double> k_5_10_2_1_1_k_1_lst { get; set; }

        double k_5_10_2_1_2 { get; set; }

        double k_5_10_2_1_1_k_2 { get; set; }

        double r_inf_postten { get; set; }

        double r_inf_preten { get; set; }

        double r_sup_postten { get; set; }

        double r_sup_preten { get; set; }

        double C_6_2_2_1_k_1 { get; set; }

        double C_Rd_c { get; set; }

        double v_min { get; set; }

        /// <summary>
        /// θ_min and θ_max are set separately; the interface itself does not prevent θ_min from
        /// exceeding θ_max.
        /// </summary>
        double θ_min { get; set; }

        double θ_max { get; set; }

        double α_cw { get; set; }

        double ν_1 { get; set; }

        double θ_f_min_comp { get; set; }

        double θ_f_min_tens { get; set; }

        double θ_f_max_comp { get; set; }

        double k_6_2_4_6 { get; set; }

        double EC_1992_1_1_k_1 { get; set; }

        double EC_1992_1_1_k_2 { get; set; }

        double k_7_2_5_k_3 { get; set; }

        double k_7_2_5_k_4 { get; set; }

        double k_7_2_5_k_5 { get; set; }

        double k_7_3_4_3_k_3 { get; set; }

        double k_7_3_4_3_k_4 { get; set; }

        double k_8_2_2_k_1 { get; set; }

        double k_8_2_2_k_2 { get; set; }

        /// <summary>
        /// ϕ_m_min_1 and ϕ_m_min_2 form another _1/_2 pair with no declared relation.
        /// </summary>
        double ϕ_m_min_1 { get; set; }

        double ϕ_m_min_2 { get; set; }

        double A_s_min_1 { get; set; }

        double A_s_min_2 { get; set; }

        /// <summary>
        /// A_s_min_1, A_s_min_2 and A_s_max are separate settable values; the interface does not
        /// compare them.
        /// </summary>
        double A_s_max { get; set; }

        double ρ_w_min { get; set; }

        double s_l_max { get; set; }

        double s_t_max_1 { get; set; }

        double s_t_max_2 { get; set; }

        double s_max_slabs_1 { get; set; }

        double s_max_slabs_2 { get; set; }

        double ρ_w_smin { get; set; }

        double ϕ_min { get; set; }

        double A_s_min_column_1 { get; set; }

        double A_s_min_column_2 { get; set; }

        /// <summary>
        /// A_s_min_column_1, A_s_min_column_2 and A_s_max_column repeat the A_s_min and A_s_max
        /// pattern as a separate set of independent values.
        /// </summary>
        double A_s_max_column { get; set; }

        double s_cl_max_1 { get; set; }

        double s_cl_max_2 { get; set; }

        double sl_max_p_1 { get; set; }

        double sl_max_p_2 { get; set; }

        double sl_max_s_1 { get; set; }

        double sl_max_s_2 { get; set; }

        double ρ_min_v { get; set; }

        /// <summary>
        /// ρ_min_v and ρ_max_v are one more min/max pair that is set independently.
        /// </summary>
        double ρ_max_v { get; set; }

        double ρ_min_h_1 { get; set; }

        double ρ_min_h_2 { get; set; }

        double s_wl_max { get; set; }

        double ρ_min_db_1 { get; set; }

        /// <summary>
        /// Every member from γ_C_Per_1 down to here is a plain double, apart from
        /// k_5_10_2_1_1_k_1_lst.
        /// </summary>
        double ρ_min_db_2 { get; set; }

        /// <summary>
        /// UPN_EC 1992-2
        /// </summary>
        double αccpl { get; set; }

        /// <summary>
        /// UPN_EC 1992-2
        /// </summary>
        double αctpl { get; set; }

        /// <summary>
        /// UPN_EC 1992-2
        /// </summary>
        double k_12_6_3_2 { get; set; }

        /// <summary>
        /// UPN_EC 1992-2
        /// </summary>
        double J3_k1 { get; set; }

        /// <summary>
        /// UPN_EC 1992-2
        /// </summary>
        double J3_k2 { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        double EC_1992_2_α_cc { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        double EC_1992_2_α_ct { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        double EC_1992_2_ϕ_min { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        List<double> EC_1992_1_1_z_dec_lst { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        double EC_1992_2_z_dec { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        List<double> EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        List<double> EC_1992_1_1__w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        List<double> EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst { get; set; }

        /// <summary>
        /// UPN_EC 1992-2 EN
        /// </summary>
        List<double> EC_1992_2_k_dec_lst { get; set; }
    }
}
