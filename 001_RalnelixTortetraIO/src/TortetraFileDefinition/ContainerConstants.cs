namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// Defines constants for TORTETRA object container GUIDs.
    /// These GUIDs correspond to specific container types in the TORTETRA design data format.
    /// </summary>
    public class ContainerConstants
    {
        /// <summary>Container GUID for project containers.</summary>
        public const string ProjectContainerGuid = "{AC021036-C943-4B46-88E4-72CFB9D9391C}";

        /// <summary>Container GUID for material definitions.</summary>
        public const string MaterialContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}";

        /// <summary>Container GUID for cross-section definitions.</summary>
        public const string CrossSectionContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}";

        /// <summary>Container GUID for node elements.</summary>
        public const string NodeContainerGuid = "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}";

        /// <summary>Container GUID for 1D member elements.</summary>
        public const string MemberContainerGuid = "{ECB5D684-7357-11D4-9F6C-00104BC3B443}";

        /// <summary>Container GUID for 2D planar member elements.</summary>
        public const string Member2DContainerGuid = "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}";

        /// <summary>Container GUID for load group definitions.</summary>
        public const string LoadGroupContainerGuid = "{F9D4AA72-49D5-11D4-A3CF-000000000000}";

        /// <summary>Container GUID for load case definitions.</summary>
        public const string LoadCaseContainerGuid = "{0908D21F-481F-11D4-AB84-00C06C452330}";

        /// <summary>Container GUID for load combination definitions.</summary>
        public const string LoadCombinationContainerGuid = "{C0FBF7E1-4A71-11D4-AB86-00C06C452330}";

        /// <summary>Container GUID for point load elements.</summary>
        public const string PointLoadsContainerGuid = "{F8371A21-F459-11D4-94D3-000000000000}";

        /// <summary>Container GUID for line load elements on points.</summary>
        public const string PointLoadsLineContainerGuid = "{BC16B3C2-F464-11D4-94D3-000000000000}";

        /// <summary>Container GUID for line load elements.</summary>
        public const string LineLoadsContainerGuid = "{BC16B3C6-F464-11D4-94D3-000000000000}";

        /// <summary>Container GUID for nodal support elements.</summary>
        public const string NodalSupportsContainerGuid = "{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}";

        /// <summary>Container GUID for 1D member hinge elements.</summary>
        public const string MemberHingesContainerGuid = "{56DE8D92-C9D3-11D4-A46B-00C06C542707}";

        /// <summary>Container GUID for 2D member line hinge elements.</summary>
        public const string Member2DLineHingesContainerGuid = "{73A30999-84BB-4326-AB5B-59E401F1EEBA}";

        /// <summary>Container GUID for 2D member opening elements.</summary>
        public const string Member2DOpeningContainerGuid = "{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}";

        /// <summary>Container GUID for rigid arm elements.</summary>
        public const string RigidArmContainerGuid = "{5A3B44E9-D820-4539-B52E-A2230C78495B}";

        /// <summary>Container GUID for layer definitions.</summary>
        public const string LayerContainerGuid = "{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}";

        /// <summary>Container GUID for analysis results.</summary>
        public const string AnalysisResultsContainerGuid = "{5E047655-38D6-11D5-A97E-000000000000}";

        /// <summary>Container GUID for result class settings.</summary>
        public const string ResultClassContainerGuid = "{8E5A5442-7217-460C-853D-9D35EC18FAB9}";

        /// <summary>Table section GUID for main project property table.</summary>
        public const string ProjectTableGuid = "8055E4F1-2FE5-47D8-9A5A-74358CF1D42B";

        /// <summary>Table section GUID for EC standard steel materials.</summary>
        public const string EcSteelMaterialTableGuid = "18B6AE64-755E-4903-8ADD-B0E518C016FD";

        /// <summary>Table section GUID for EC standard concrete materials.</summary>
        public const string EcConcreteMaterialTableGuid = "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D";

        /// <summary>Table section GUID for EC standard timber materials.</summary>
        public const string EcTimberMaterialTableGuid = "2ED938E6-2F80-46F5-A0F1-7CAFD9E67224";

        /// <summary>Table section GUID for BS standard steel materials.</summary>
        public const string BsSteelMaterialTableGuid = "6B3FDBA9-5B63-435A-B4BF-931034DA27F4";

        /// <summary>Table section GUID for BS standard concrete materials.</summary>
        public const string BsConcreteMaterialTableGuid = "FED5A379-6A76-4DB5-8ACA-631951C4A4D2";

        /// <summary>Table section GUID for general material table.</summary>
        public const string GeneralMaterialTableGuid = "CAC89B3F-AE0A-4761-921F-577E0E0A6637";

        /// <summary>Table section GUID for cross-section geometry properties.</summary>
        public const string CrossSectionTableGuid = "94B09309-7A24-4052-AB74-0DA64917CFA1";

        /// <summary>Table section GUID for numerical section geometry.</summary>
        public const string NumericalSectionTableGuid = "8DC4AC91-0FD4-43E6-92A9-8440F632C9E9";

        /// <summary>Table section GUID for node element information.</summary>
        public const string NodeTableGuid = "770BB6FB-B921-4EDA-A63B-554DBBE9A860";

        /// <summary>Table section GUID for 1D member element properties.</summary>
        public const string Member1DTableGuid = "10D7D063-597F-4469-A959-BD4D2E587450";

        /// <summary>Table section GUID for 2D member element properties.</summary>
        public const string Member2DTableGuid = "71491E9B-6479-4A37-911C-534DB556190D";

        /// <summary>Table section GUID for load group properties.</summary>
        public const string LoadGroupTableGuid = "1B9052A8-BF44-4861-B9FC-34A7DC9BF739";

        /// <summary>Table section GUID for load case properties.</summary>
        public const string LoadCaseTableGuid = "F3738BF4-04C0-46B5-B1D3-12CFA0C8349D";

        /// <summary>Table section GUID for load combination properties.</summary>
        public const string LoadCombinationTableGuid = "93EF6040-AF33-4317-BFD5-40660715DBC8";

        /// <summary>Table section GUID for point load properties.</summary>
        public const string PointLoadsPointTableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA";

        /// <summary>Table section GUID for point load line properties.</summary>
        public const string PointLoadsLineTableGuid = "6B7E0DA9-5998-481C-BA78-D92776B997CF";

        /// <summary>Table section GUID for line load properties.</summary>
        public const string LineLoadsTableGuid = "CFA8D02A-AFCB-4A72-98C7-CF454B1D3BD7";

        /// <summary>Table section GUID for nodal support properties.</summary>
        public const string NodalSupportsTableGuid = "DA8176BC-4D4A-43D0-8C62-09DC6B32E290";

        /// <summary>Table section GUID for member hinge properties.</summary>
        public const string MemberHingesTableGuid = "6B1BB67B-567E-4FAD-BC2E-326373446D32";

        /// <summary>Table section GUID for 2D member line hinge properties.</summary>
        public const string Member2DLineHingesTableGuid = "E6071F44-323A-440E-9A63-CAF88762A5CC";

        /// <summary>Table section GUID for 2D member opening properties.</summary>
        public const string Member2DOpeningTableGuid = "A369CBB3-7F4A-4B15-85B8-0417F246EA91";

        /// <summary>Table section GUID for rigid arm properties.</summary>
        public const string RigidArmsTableGuid = "12FB9121-7437-4FDB-B00C-6D867D6D817C";

        /// <summary>Table section GUID for layer properties.</summary>
        public const string LayerTableGuid = "EC2116F5-80FA-42DF-B417-A7468A8EC9AC";

        /// <summary>Table section GUID for result class settings properties.</summary>
        public const string ResultClassTableGuid = "73ECA9C6-CCAD-409A-8B55-795AFEE86BE6";

        /// <summary>Project section name for simulation project identification.</summary>
        public const string ProjectTable = "ProjectData.EP_ProjectData.1";

        /// <summary>Material table name for EC standard steel materials.</summary>
        public const string EcSteelMaterialTable = "EP_MaterialEC.EP_MaterialSteelEC.1";

        /// <summary>Material table name for EC standard concrete materials.</summary>
        public const string EcConcreteMaterialTable = "EP_MaterialEC.EP_MaterialCrtEC_EN.1";

        /// <summary>Material table name for EC standard timber materials.</summary>
        public const string EcTimberMaterialTable = "EP_MaterialEC.EP_MaterialTimberEC.1";

        /// <summary>Material table name for BS standard steel materials.</summary>
        public const string BsSteelMaterialTable = "EP_MaterialBS.EP_MaterialSteelBS.1";

        /// <summary>Material table name for BS standard concrete materials.</summary>
        public const string BsConcreteMaterialTable = "EP_MaterialBS.EP_MaterialCrtBS.1";

        /// <summary>Material table name for general material containers.</summary>
        public const string GeneralMaterialTable = "EP_Material.EP_Material.1";

        /// <summary>Material table name for EC standard general timber materials.</summary>
        public const string TimberMaterialTableGenereric = "EP_MaterialTimber";

        /// <summary>Material table name for EC standard general steel materials.</summary>
        public const string SteelMaterialTableGenereric = "EP_MaterialSteel";

        /// <summary>Material table name for EC standard general concrete materials.</summary>
        public const string ConcreteMaterialTableGenereric = "EP_MaterialCrt";

        /// <summary>Material table name for EC standard reinforcement steel materials.</summary>
        public const string ReinforcementSteelMaterialTable = "EP_MaterialEC.EP_MaterialRfEC_EN.1";

        /// <summary>Material table name for EC standard masonry materials.</summary>
        public const string MasonryMaterialTable = "EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1";

        /// <summary>Cross-section table name for cross-section profiles.</summary>
        public const string CrossSectionTable = "CrossSection.EP_CssGeometry.1";

        /// <summary>Numerical section table name for numerical section geometry.</summary>
        public const string NumericalSectionTable = "EP_CrossSection.EP_.1";

        /// <summary>Result table name for 1D internal forces with TORTETRA 2024 version.</summary>
        public const string MemberInternalForcesTable = "EP_BasicResults.EP_ResPropertyMember.1";

        /// <summary>Result table name for 1D displacements with TORTETRA 2024 version.</summary>
        public const string MemberDeformationsTable = "BasicResults.EP_ResItemDeformations.1";

        /// <summary>Result table name for nodal reactions with TORTETRA 2024 version.</summary>
        public const string NodalReactionsTable = "BasicResults.EP_ResItemReactionsNode.1";

        /// <summary>Result table name for 2D internal forces with TORTETRA 2024 version.</summary>
        public const string Member2DInternalForcesTable = "BasicResults.EP_ResPropertyMacro2DInternalForces.1";

        /// <summary>Result table name for 1D internal forces with TORTETRA 2025 version.</summary>
        public const string MemberInternalForcesTable_64 = "BasicResults.10.00.EP_InternalForces1D_Shell.1";

        /// <summary>Result table name for 1D displacements with TORTETRA 2025 version.</summary>
        public const string MemberDeformationsTable_64 = "BasicResults.EP_Deformations1D_Shell.1";

        /// <summary>Result table name for nodal reactions with TORTETRA 2025 version.</summary>
        public const string NodalReactionsTable_64 = "BasicResults.14.00.EP_Reactions_Shell.1";

        /// <summary>Result table name for 2D internal forces with TORTETRA 2024 version.</summary>
        public const string Member2DInternalForcesTable_64 = "BasicResults.10.00.EP_InternalForces2D_Shell.1";

        /// <summary>Project container class name for human-readable identification.</summary>
        public const string ProjectContainer = "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1";

        /// <summary>Node container class name for human-readable identification.</summary>
        public const string NodeContainer = "EP_DSG_Elements.EP_StructNode.1";

        /// <summary>Material container class name for human-readable identification.</summary>
        public const string MaterialContainer = "EP_Material.EP_Material.1";

        /// <summary>Cross-section container class name for human-readable identification.</summary>
        public const string CrossSectionContainer = "CrossSection.EP_CrossSection.1";

        /// <summary>1D member container class name for human-readable identification.</summary>
        public const string MemberContainer = "EP_DSG_Elements.EP_Beam.1";

        /// <summary>2D member container class name for human-readable identification.</summary>
        public const string Member2DContainer = "EP_DSG_Elements.EP_Plane.1";

        /// <summary>2D member opening container class name for human-readable identification.</summary>
        public const string Member2DOpeningContainer = "EP_DSG_Elements.EP_OpenSlab.1";

        /// <summary>Load case container class name for human-readable identification.</summary>
        public const string LoadCaseContainer = "DataSetTortetra.EP_LoadCase.1";

        /// <summary>Load group container class name for human-readable identification.</summary>
        public const string LoadGroupContainer = "DataSetTortetra.EP_LoadGroup.1";

        /// <summary>Load combination container class name for human-readable identification.</summary>
        public const string LoadCombinationContainer = "DataSetTortetraTom.EP_LoadCombi.1";

        /// <summary>Point load on point container class name for human-readable identification.</summary>
        public const string PointLoadsContainer = "DataAddLoad.EP_PointForcePoint.1";

        /// <summary>Point load on line container class name for human-readable identification.</summary>
        public const string PointLoadsLineContainer = "DataAddLoad.EP_PointForceLine.1";

        /// <summary>Line load container class name for human-readable identification.</summary>
        public const string LineLoadsContainer = "DataAddLoad.EP_LineForceLine.1";

        /// <summary>Nodal support container class name for human-readable identification.</summary>
        public const string NodalSupportsContainer = "DataAddSupport.EP_PointSupportPoint.1";

        /// <summary>1D member hinge container class name for human-readable identification.</summary>
        public const string MemberHingesContainer = "DataAddTortetra.EP_Hinge.1";

        /// <summary>2D member line hinge container class name for human-readable identification.</summary>
        public const string Member2DLineHingesContainer = "DataAddTortetra.EP_LineHingeSurface.1";

        /// <summary>Rigid arm container class name for human-readable identification.</summary>
        public const string RigidArmsContainer = "EP_DataAddStructure.EP_RigidArm.1";

        /// <summary>Layer container class name for human-readable identification.</summary>
        public const string LayersContainer = "EP_DSG_Elements.EP_DataLayer.1";

        /// <summary>Analysis result container class name with TORTETRA 2024 version.</summary>
        public const string AnalysisResultsContainer = "BasicResults.EP_ResultsTable.1";

        /// <summary>Analysis result container class name with TORTETRA 2025 version.</summary>
        public const string AnalysisResultsContainer_64 = "BasicResults.EP_ResultsTable.1";

        /// <summary>Result class container class name for human-readable identification.</summary>
        public const string ResultClassContainer = "DataSetTortetraTom.EP_SelectedLC.1";
    }
}
