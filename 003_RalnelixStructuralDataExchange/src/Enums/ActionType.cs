namespace Ralnelix.Structural.DataExchange.Enums
{
    /// <summary>
    /// Type of action 
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Direction of transfer: towards the analysis model or towards the building model.
        /// </summary>
        ToFem,
        ToBim
    }
}
