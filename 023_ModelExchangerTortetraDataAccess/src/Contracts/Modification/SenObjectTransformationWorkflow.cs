namespace ModelExchanger.Tortetra.DataAccess.Contracts.Modification
{
    /// <summary>
    /// Direction of a transformation: into the model (import) or out of it (export).
    /// </summary>
    public enum SenObjectTransformationWorkflow
    {
        Import,
        Export
    }
}
