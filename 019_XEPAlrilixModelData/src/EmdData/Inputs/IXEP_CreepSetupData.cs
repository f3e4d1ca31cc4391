namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Nastavení pro výpoèty dotvarování
    /// </summary>
    public interface IXEP_CreepSetupData
    {
        /// <summary>
        /// Pøístup pro výpoèet koeficientu dotvarování: 1 - podle EC2 2 - podle ACI 209
        /// </summary>
        int TypePhi { get; set; }

        /// <summary>
        /// Koeficient dotvarování
        /// </summary>
        double Phi { get; set; }

        /// <summary>
        /// Relativní vlhkost prostøedí (%)
        /// </summary>
        double RH { get; set; }
    }
}
