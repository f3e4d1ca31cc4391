/*
 * Holds string keys for section parameters as constants on a class with no instance members, so
 * callers use them without creating an object. No two values are equal, but several differ from
 * others only by letter case, such as "h" and "H", "b" and "B", "w" and "W". Because they are
 * const, the strings are copied into each assembly that uses them when it is compiled. A changed
 * value therefore reaches a caller only after that caller is rebuilt.
 */
namespace Ralnelix.Tek.Utilities
{
  public class TeklaSectionParameters
  {
    /// <summary>
    /// Each constant's name ends, after its last underscore, with exactly its value, so the value
    /// can be read off the name. The descriptive words before it are not unique across the class.
    /// </summary>
    public const string HEIGHT_h = "h";
    public const string WIDTH_b = "b";
    public const string WEB_THICKNESS_s = "s";
    public const string FLANGE_THICKNESS_t = "t";
    public const string ROUNDING_RADIUS_r = "r";
    public const string HEIGHT_1_h1 = "h1";
    public const string HEIGHT_2_h2 = "h2";
    public const string CANTILEVER_c = "c";
    public const string FLANGE_THICKNESS_1_t1 = "t1";
    public const string FLANGE_WIDTH_1_b1 = "b1";
    public const string FLANGE_THICKNESS_2_t2 = "t2";
    public const string FLANGE_WIDTH_2_b2 = "b2";
    public const string albl_Width_of_the_bottom_flange_b3 = "b3";
    public const string albl_Leg1_c1 = "c1";
    public const string albl_Leg2_c2 = "c2";
    public const string albl_Leg3_c3 = "c3";
    public const string DIAMETER_d = "d";
    public const string MAJOR_AXIS_LENGTH_1_d1 = "d1";
    public const string MINOR_AXIS_LENGTH_1_r1 = "r1";
    public const string MAJOR_AXIS_LENGTH_2_d2 = "d2";
    public const string MINOR_AXIS_LENGTH_2_r2 = "r2";
    public const string EDGE_FOLD_e = "e";
    public const string STIFFENER_DIMENSION_1_f1 = "f1";
    public const string STIFFENER_DIMENSION_2_f2 = "f2";
    /// <summary>
    /// Single-letter keys such as "a" also begin longer keys such as "a1" and "aht", so matching
    /// them needs whole-string comparison, not prefix tests.
    /// </summary>
    public const string ANGLE_a = "a";
    public const string STIFFENER_DIMENSION_3_f3 = "f3";
    public const string albl_Top_web_thickness_s1 = "s1";
    public const string albl_Bottom_web_thickness_s2 = "s2";
    public const string albl_Width_2_bt = "bt";
    public const string albl_Equivalent_type__et = "et";
    public const string albl_Height_2_ht = "ht";
    public const string albl_Width_1_bt1 = "bt1";
    public const string albl_Width_2_bt2 = "bt2";
    public const string albl_Upper_width_bo = "bo";
    public const string albl_Width_at_bottom_bu = "bu";
    public const string albl_Top_flange_thickness_to = "to";
    public const string albl_Bottom_flange_thickness_tu = "tu";
    /// <summary>
    /// Both "tu" and "tb" carry a bottom flange thickness description, so choose by the value the
    /// caller expects, not by the words in the name.
    /// </summary>
    public const string albl_Bottom_flange_thickness_tb = "tb";
    public const string albl_Top_flange_thickness_tt = "tt";
    public const string albl_Width_at_bottom_wb = "wb";
    public const string albl_Upper_width_wt = "wt";
    /// <summary>
    /// The lower-case keys "p1" to "p9" start here. "P1" and "P2" further down are different
    /// strings and so are separate keys.
    /// </summary>
    public const string Web_Thickness_p1 = "p1";
    public const string Flange_Thickness_p2 = "p2";
    public const string Gap_p3 = "p3";
    public const string Flange_Width_p4 = "p4";
    public const string Gap_p5 = "p5";
    public const string Top_Plate_Thickness_p6 = "p6";
    public const string Bottom_Plate_Thickness_p7 = "p7";
    public const string Top_Plate_Width_p8 = "p8";
    public const string Bottom_Plate_Width_p9 = "p9";
    public const string Vertical_Web_Thickness_b4 = "b4";
    public const string Vertical_Flage_Thickness_b7 = "b7";
    public const string Vertical_Flange_Width_h5 = "h5";
    public const string Horizontal_Web_Thickness_h6 = "h6";
    /// <summary>
    /// Differs from "p1" only by case, so a case-insensitive lookup would make the two collide.
    /// </summary>
    public const string Total_Height_P1 = "P1";
    public const string Total_Width_P2 = "P2";
    /// <summary>
    /// Shares its descriptive words with Bottom_Plate_Thickness_p7 but has the distinct value
    /// "BPT".
    /// </summary>
    public const string Bottom_Plate_Thickness_BPT = "BPT";
    public const string Bottom_Plate_Width_BPW = "BPW";
    public const string Flange_Thickness_FT = "FT";
    /// <summary>
    /// Upper-case counterpart of "h", with the same caution as "p1" and "P1".
    /// </summary>
    public const string Depth_H = "H";
    public const string Top_Plate_Thickness_TPT = "TPT";
    public const string Top_Plate_Width_TPW = "TPW";
    /// <summary>
    /// Differs from "w", defined near the end, only by case.
    /// </summary>
    public const string Flange_Width_W = "W";
    /// <summary>
    /// Differs from "wt", defined earlier, only by case.
    /// </summary>
    public const string Web_Thickness_WT = "WT";
    public const string f_f = "f";
    public const string g_g = "g";
    public const string i_i = "i";
    public const string j_j = "j";
    public const string a1_a1 = "a1";
    public const string a2_a2 = "a2";
    /// <summary>
    /// Unlike most keys, these are spelled out as whole words, for example "Alpha1" and "Beta2".
    /// </summary>
    public const string A1_Alpha1 = "Alpha1";
    public const string A2_Alpha2 = "Alpha2";
    public const string B1_Beta1 = "Beta1";
    public const string B2_Beta2 = "Beta2";
    public const string albl_Edge_e1 = "e1";
    public const string k_k = "k";
    public const string albl_Width_5_b5 = "b5";
    public const string albl_Slab_2_thickness_beside_the_wall_t3 = "t3";
    public const string albl_Slab_2_thickness_on_the_edge_t4 = "t4";
    public const string albl_Slope_factor_of_bottom_flange_sfb = "sfb";
    public const string albl_Slope_factor_of_top_flange_sft = "sft";
    public const string ECCENTRICITY_X_ex = "ex";
    public const string albl_Slope_factor_of_the_plate_sfp = "sfp";
    public const string albl_Slope_factor_of_the_rib_sfr = "sfr";
    public const string albl_ChamferB_rh = "rh";
    public const string albl_ChamferA_rv = "rv";
    public const string albl_Height_at_middle_h3 = "h3";
    public const string albl_Distance_left_border_to_rib_bl = "bl";
    public const string albl_Distance_right_border_to_rib_br = "br";
    public const string albl_Maximal_width_rib_bwmax = "bwmax";
    public const string albl_Minimal_width_rib_bwmin = "bwmin";
    public const string albl_ADCompositeRibHeight_hw = "hw";
    public const string albl_AngleB_l = "l";
    public const string albl_Height_4_h4 = "h4";
    /// <summary>
    /// Differs from "b" only by case.
    /// </summary>
    public const string albl_Width_B = "B";
    public const string Horizontal_chamfer_tooth_aht = "aht";
    public const string Horizontal_play_tooth_sht = "sht";
    public const string Vertical_play_tooth_svt = "svt";
    public const string albl_Chamfer_horizontal_ah = "ah";
    public const string albl_Chamfer_vertical_av = "av";
    public const string albl_Major_axis_length_2_tpr = "tpr";
    public const string albl_Overall_length_l1 = "l1";
    public const string albl_lenght_till_Ridge_l2 = "l2";
    public const string albl_Chamfer1_m = "m";
    public const string albl_Chamfer2_n = "n";
    public const string albl_Chamfer2_o = "o";
    public const string albl_Chamfer1_p = "p";
    public const string albl_Height_2_hr = "hr";
    public const string albl_Excentricity_in_Y_yr = "yr";
    public const string albl_Excentricity_in_Z_zr = "zr";
    public const string albl_Width_end_point_be = "be";
    public const string albl_Height_end_point_he = "he";
    public const string albl_Excentricity_in_Y_ye = "ye";
    public const string albl_Excentricity_in_Z_ze = "ze";
    public const string albl_Width_Rb = "Rb";
    public const string albl_Height_Rh = "Rh";
    public const string albl_Chamfer_horizontal_ch = "ch";
    public const string albl_Chamfer_vertical_cv = "cv";
    public const string albl_Width_w = "w";
    /// <summary>
    /// Adding a constant whose value is already used would give two names for one key.
    /// </summary>
    public const string albl_Width_2_w2 = "w2";
  }
}
