/*
 * Subsoil element that holds stiffness values, a Description and a string C1Z, and builds
 * UniqueName from all of them.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [SenClass("8867A6F2-D7E4-11D4-A47F-00C06C542707")]
    public class SenSubsoil : SenBaseElement
    {
        public string Description { get; set; }
        [SenProperty("C68B6DA0-C12F-4d2e-9E37-52400D7561F8")]
        public double C1X { get; set; }
        [SenProperty("C68B6DA1-C12F-4d2e-9E37-52400D7561F8")]
        public double C1Y { get; set; }
        public string C1Z { get; set; }
        [SenProperty("C68B6DA2-C12F-4d2e-9E37-52400D7561F8")]
        public double Stiffness { get; set; }
        [SenProperty("C68B6DA3-C12F-4d2e-9E37-52400D7561F8")]
        public double C2X { get; set; }
        [SenProperty("C68B6DA4-C12F-4d2e-9E37-52400D7561F8")]
        public double C2Y { get; set; }
        /// <summary>
        /// UniqueName joins the inherited Name and the seven fields with underscores, formatted
        /// with the current culture. For example, Name S1, Description d, C1X 1, C1Y 2, C1Z z,
        /// Stiffness 3, C2X 4 and C2Y 5 give S1_d_1_2_z_3_4_5. A null string gives an empty
        /// segment.
        /// </summary>
        public string UniqueName =>
            string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}", Name, Description, C1X, C1Y, C1Z,
                Stiffness.ToString(), C2X, C2Y);
    }
}
