/*
 * Holds a set of coefficients, tagged by NACode, as plain properties. The three convertor members
 * throw NotSupportedException, so values arrive only through the setters. The class has no
 * constructor, so NACode and every list property start as null and every number at 0, and callers
 * must assign the lists before reading from them.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdSetupNAData : IXEP_EmdSetupNAData, IXEP_EmdElemConvertor
    {

        #region XEP_EmdElemConvertor implemetation       

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException();
        }
        
        public string NACode { get; set; }
        /// <summary>
        /// The γ values come in _1/_2 pairs and in fav/unfav pairs. Nothing here ties the two
        /// members of a pair together, so each one must be set.
        /// </summary>
        public double γ_C_Per_1 { get; set; }
        public double γ_C_Per_2 { get; set; }
        public double γ_SR_Per_1 { get; set; }
        public double γ_SR_Per_2 { get; set; }
        public double γ_SP_Per_1 { get; set; }
        public double γ_SP_Per_2 { get; set; }
        public double γ_P_fav { get; set; }
        public double γ_P_unfav { get; set; }
        public double α_cc { get; set; }
        public double α_ct { get; set; }
        public double X_ε_uk { get; set; }
        /// <summary>
        /// Names built from digit groups, such as k_5_10_3_2_k_7, keep their digits as written. A
        /// name with the same trailing k index but a different digit group is a separate value.
        /// </summary>
        public double k { get; set; }
        public double ε_ud_X_ε_uk { get; set; }
        public double θ_0 { get; set; }
        public double k_1 { get; set; }
        public double k_2 { get; set; }
        public double k_3 { get; set; }
        public double k_4 { get; set; }
        public double k_5 { get; set; }
        public double k_6 { get; set; }
        public double k_5_10_3_2_k_7 { get; set; }
        public double k_5_10_3_2_k_8 { get; set; }
        /// <summary>
        /// This list-valued coefficient has no default contents and stays null until assigned,
        /// unlike the scalar values around it, which start at 0.
        /// </summary>
        public List<double> k_5_10_2_1_1_k_1_lst { get; set; }
        public double k_5_10_2_1_2 { get; set; }
        public double k_5_10_2_1_1_k_2 { get; set; }
        public double r_inf_postten { get; set; }
        public double r_inf_preten { get; set; }
        public double r_sup_postten { get; set; }
        public double r_sup_preten { get; set; }        
        
        /// <summary>
        /// From here to J3_k2 the values are scalar doubles. Several come as _1/_2 pairs, such as
        /// A_s_min_1 and A_s_min_2, and each half is stored on its own.
        /// </summary>
        public double C_6_2_2_1_k_1 { get; set; }
        public double C_Rd_c { get; set; }
        public double v_min { get; set; }
        public double θ_min { get; set; }
        public double θ_max { get; set; }
        public double α_cw { get; set; }
        public double ν_1 { get; set; }
        public double θ_f_min_comp { get; set; }
        public double θ_f_min_tens { get; set; }
        public double θ_f_max_comp { get; set; }
        public double k_6_2_4_6 { get; set; }
        public double EC_1992_1_1_k_1 { get; set; }
        public double EC_1992_1_1_k_2 { get; set; }
        public double k_7_2_5_k_3 { get; set; }
        public double k_7_2_5_k_4 { get; set; }
        public double k_7_2_5_k_5 { get; set; }
        public double k_7_3_4_3_k_3 { get; set; }
        public double k_7_3_4_3_k_4 { get; set; }
        public double k_8_2_2_k_1 { get; set; }
        public double k_8_2_2_k_2 { get; set; }
        public double ϕ_m_min_1 { get; set; }
        public double ϕ_m_min_2 { get; set; }
        public double A_s_min_1 { get; set; }
        public double A_s_min_2 { get; set; }
        public double A_s_max { get; set; }
        public double ρ_w_min { get; set; }
        public double s_l_max { get; set; }
        public double s_t_max_1 { get; set; }
        public double s_t_max_2 { get; set; }
        public double s_max_slabs_1 { get; set; }
        public double s_max_slabs_2 { get; set; }
        public double ρ_w_smin { get; set; }
        public double ϕ_min { get; set; }
        public double A_s_min_column_1 { get; set; }
        public double A_s_min_column_2 { get; set; }
        public double A_s_max_column { get; set; }
        public double s_cl_max_1 { get; set; }
        public double s_cl_max_2 { get; set; }
        public double sl_max_p_1 { get; set; }
        public double sl_max_p_2 { get; set; }
        public double sl_max_s_1 { get; set; }
        public double sl_max_s_2 { get; set; }
        public double ρ_min_v { get; set; }
        public double ρ_max_v { get; set; }
        public double ρ_min_h_1 { get; set; }
        public double ρ_min_h_2 { get; set; }
        public double s_wl_max { get; set; }
        public double ρ_min_db_1 { get; set; }
        public double ρ_min_db_2 { get; set; }
        /// <summary>
        /// αccpl and αctpl are separate properties from α_cc and α_ct above and from the EC_1992_2_
        /// variants below, and none of them is derived from another.
        /// </summary>
        public double αccpl { get; set; }
        public double αctpl { get; set; }
        public double k_12_6_3_2 { get; set; }
        public double J3_k1 { get; set; }
        public double J3_k2 { get; set; }

        /// <summary>
        /// Values with the EC_1992_2_ and EC_1992_1_1_ prefixes are independent properties. The
        /// lists among them, like k_5_10_2_1_1_k_1_lst, are null until set.
        /// </summary>
        public double EC_1992_2_α_cc { get; set; }
        public double EC_1992_2_α_ct { get; set; }
        public double EC_1992_2_ϕ_min { get; set; }
        public List<double> EC_1992_1_1_z_dec_lst { get; set; }
        public double EC_1992_2_z_dec { get; set; }
        /// <summary>
        /// The w_max lists are kept per prefix and variant, so each one has to be assigned on its
        /// own before use.
        /// </summary>
        public List<double> EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst { get; set; }
        public List<double> EC_1992_1_1__w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst { get; set; }
        public List<double> EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst { get; set; }
        public List<double> EC_1992_2_k_dec_lst { get; set; }
        #endregion
    }    
}
