using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Helper;


namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    /// <summary>
    /// Class that defines a RigidArm
    /// </summary>
    [Serializable]
    public class RigidArm : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
    {
        #region Private Variables

        /// <summary>
        /// The arm only references its nodes; both may be null until they are assigned.
        /// </summary>
        private Node _masterNode;
        private Node _slaveNode;
        /// <summary>
        /// A hinge flag applies only to its own end, so both flags can be true together.
        /// </summary>
        private bool _hingeOnMaster;
        private bool _hingeOnSlave;

        #endregion

        #region Public Properties

        /// <summary>
        /// Master node of Rigid Arm.
        /// </summary>
        public Node MasterNode { get => _masterNode; set => _masterNode = value; }

        /// <summary>
        /// Slave node of Rigid Arm.
        /// </summary>
        public Node SlaveNode { get => _slaveNode; set => _slaveNode = value; }

        /// <summary>
        /// Hinge on Master side if its true.
        /// </summary>
        public bool HingeOnMaster { get => _hingeOnMaster; set => _hingeOnMaster = value; }

        /// <summary>
        /// Hinge on Slave side if its true.
        /// </summary>
        public bool HingeOnSlave { get => _hingeOnSlave; set => _hingeOnSlave = value; }

        #endregion
    }
}
