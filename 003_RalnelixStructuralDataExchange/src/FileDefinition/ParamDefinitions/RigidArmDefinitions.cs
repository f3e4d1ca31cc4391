/*
 * Maps rigid arms between a project and the exchange table. It supplies the project's rigid-arm
 * and deleted-rigid-arm collections, plus a parameter table whose getters write values and whose
 * setters read them back. The master and slave node references are resolved through shared setters
 * in GeneralDefinitions. A validity check on the table requires both nodes.
 */
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.DataStructures;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class RigidArmDefinitions : DefinitionsBase<RigidArm>
    {
        protected override string ContainerName { get; } = "EP_DataAddStructure.EP_RigidArm.1";

        protected override string ContainerGuid { get; } = "{5A3B44E9-D820-4539-B52E-A2230C78495B}";

        public RigidArmDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<RigidArm> GetProjectCollection(Project project)
        {
            return project.RigidArms;
        }

        /// <summary>
        /// Deleted arms are tracked apart from the live ones, in project.DeletedRigidArms.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return project.DeletedRigidArms;
        }

        protected override Table<RigidArm> GetParamMap()
        {
            return GetRigidArmsParamMap();
        }

        private Table<RigidArm> GetRigidArmsParamMap()
        {
            // IsValidObject accepts an arm only when both MasterNode and SlaveNode are non-null.
            // The hinge flags are written as 1 or 0, and a null arm gives 0. They are read as true
            // only when the value's string form is exactly "1". So "1.0", "true" or " 1" all read
            // as false, even though the column type is Real.
            return new Table<RigidArm>()
            {
                TableGuid = "12FB9121-7437-4FDB-B00C-6D867D6D817C",
                Name = "Rigid arm",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = arm => arm.MasterNode != null && arm.SlaveNode != null,
                Params = new List<ParamDefinition<RigidArm>>
                {
                    new ParamDefinition<RigidArm>(0, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project, pObj, val) => { pObj.Name = val.ToString(); }),

                    new ParamDefinition<RigidArm>(1, "Master", ParamType.Reference,
                        pObj => pObj?.MasterNode,
                        GeneralDefinitions.SetMasterNode),

                    new ParamDefinition<RigidArm>(2, "Slave", ParamType.Reference,
                        pObj => pObj?.SlaveNode,
                        GeneralDefinitions.SetSlaveNode),

                    new ParamDefinition<RigidArm>(3, "Hinge on master", ParamType.Real,
                        pObj => pObj?.HingeOnMaster == true ? 1 : 0,
                        (project, pObj, val) => pObj.HingeOnMaster = val.ToString().Equals("1")),

                    new ParamDefinition<RigidArm>(4, "Hinge on slave", ParamType.Real,
                        pObj => pObj?.HingeOnSlave == true ? 1 : 0,
                        (project, pObj, val) => pObj.HingeOnSlave = val.ToString().Equals("1"))
                }
            };
        }
    }
}
