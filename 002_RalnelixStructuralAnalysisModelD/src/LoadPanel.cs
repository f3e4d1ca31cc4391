/*
 * Holds the settings of a load panel: a layer, local axis options, panel type, transfer direction,
 * method and limits, entity selection and a geometry table. The values are only stored; nothing
 * here applies them.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadPanel : ProjectObjectBase
    {
        /// <summary>
        /// Sets every property to a default and creates new Layer and Member2dGeometries objects.
        /// </summary>
        private void initialize()
        {
            Layer = new Layer();
            PanelLcsType = PanelLCSType.Standard;
            SwapOrientation = false;
            LCSAngle = 0.0;
            PanelType = PanelType.PanelEdgesAndBeams;
            LoadTransferDir = LoadTransferDirection.All_LCS_Panel;
            MaxEccentricity = 0.0;
            SuppMemValidityRange = SupportMemberValidityRange.All;
            LoadTranferMethod = LoadTransferMethod.TributaryArea;
            SelectionOfEntities = SelectionOfEntities.All;
            MaxAngleForTranfer = 0.0;
            TableOfGeometry = new Member2dGeometries();
        }

        public Layer Layer { get; set; }

        public PanelLCSType PanelLcsType { get; set; }

        public bool SwapOrientation { get; set; }

        public double LCSAngle { get; set; }

        public PanelType PanelType { get; set; }

        public LoadTransferDirection LoadTransferDir { get; set; }

        public double MaxEccentricity { get; set; }

        public SupportMemberValidityRange SuppMemValidityRange { get; set; }

        public LoadTransferMethod LoadTranferMethod { get; set; }

        public SelectionOfEntities SelectionOfEntities { get; set; }

        public double MaxAngleForTranfer { get; set; }

        public Member2dGeometries TableOfGeometry { get; set; }
        /// <summary>
        /// Does not call initialize, so Layer and TableOfGeometry stay null and the enums take
        /// their zero values. Only the (id, name) constructor applies the defaults.
        /// </summary>
        public LoadPanel()
        {
        }

        public LoadPanel(int id, string name)
        {
            // Runs before Id and Name are assigned, so the defaults never overwrite them.
            initialize();
            this.Id = id;
            this.Name = name;
        }
    }
}
