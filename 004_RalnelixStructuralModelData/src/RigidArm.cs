namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// This is the only class shown here marked Serializable. Any Node it refers to must also be
    /// serializable for binary serialization to succeed.
    /// </summary>
    [System.Serializable]
    public class RigidArm : ProjectObjectBase
    {
        /// <summary>
        /// Master node of the rigid arm.
        /// </summary>
        public Node MasterNode { get; set; }
        /// <summary>
        /// Slave node of the rigid arm.
        /// </summary>
        public Node SlaveNode { get; set; }
        /// <summary>
        /// Hinge end on master node.
        /// </summary>
        public bool HingeOnMaster { get; set; }
        /// <summary>
        /// Hinge end on slave node.
        /// </summary>
        public bool HingeOnSlave { get; set; }

        public RigidArm()
        {
        }
    }
}
