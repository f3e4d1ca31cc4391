/*
 * Describes a load panel: its layer, local coordinate settings, panel type, the rules for passing
 * load to supporting members and its boundary geometry table. Only the id-and-name constructor
 * fills in default settings.
 */
namespace Ralnelix.Structural.ModelData
{
    public class LoadPanel : ProjectObjectBase
    {
        public StructuralAnalysisModelData.ProjectObjectBase.Layer Layer { get; set; }
        public Enums.PanelLCSType PanelLcsType { get; set; }
        public bool SwapOrientation { get; set; }
        public double LCSAngle { get; set; }
        public Enums.PanelType PanelType { get; set; }
        public Enums.LoadTransferDirection LoadTransferDir { get; set; }
        public double MaxEccentricity { get; set; }
        public Enums.SupportMemberValidityRange SuppMemValidityRange { get; set; }
        public Enums.LoadTransferMethod LoadTranferMethod { get; set; }
        public Enums.SelectionOfEntities SelectionOfEntities { get; set; }
        public double MaxAngleForTranfer { get; set; }
        public Member2dGeometries TableOfGeometry { get; set; }
        /// <summary>
        /// Sets the default transfer setup: standard LCS, no swap, zero angle and eccentricity,
        /// tributary-area transfer to all members and entities, plus a new Layer and geometry table
        /// so that each panel owns its own objects.
        /// </summary>
        private void initialize()
        {
            this.Layer = new StructuralAnalysisModelData.ProjectObjectBase.Layer();
            this.PanelLcsType = Enums.PanelLCSType.Standard;
            this.SwapOrientation = false;
            this.LCSAngle = 0;
            this.PanelType = Enums.PanelType.PanelEdgesAndBeams;
            this.LoadTransferDir = Enums.LoadTransferDirection.All_LCS_Panel;
            this.MaxEccentricity = 0;
            this.SuppMemValidityRange = Enums.SupportMemberValidityRange.All;
            this.LoadTranferMethod = Enums.LoadTransferMethod.TributaryArea;
            this.SelectionOfEntities = Enums.SelectionOfEntities.All;
            this.MaxAngleForTranfer = 0;
            this.TableOfGeometry = new Member2dGeometries();
        }
        /// <summary>
        /// Leaves Layer and TableOfGeometry null and each enum at its zero value, rather than the
        /// defaults from initialize.
        /// </summary>
        public LoadPanel() { }
        /// <summary>
        /// Constructor
        /// </summary>
        public LoadPanel(int id, string name)
        {
            initialize();
            this.Id = id;
            this.Name = name;
        }
    }
}
