namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// Common constants used in ralnelix structural model data files/databases
    /// </summary>
    public class ContainerConstants
    {
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string ProjectContainerGuid = "{AC021036-C943-4B46-88E4-72CFB9D9391C}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string MaterialContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string CrossSectionContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string NodeContainerGuid = "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string MemberContainerGuid = "{ECB5D684-7357-11D4-9F6C-00104BC3B443}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string Member2DContainerGuid = "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LoadGroupContainerGuid = "{F9D4AA72-49D5-11D4-A3CF-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LoadCaseContainerGuid = "{0908D21F-481F-11D4-AB84-00C06C452330}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LoadCombinationContainerGuid = "{C0FBF7E1-4A71-11D4-AB86-00C06C452330}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string PointLoadsPointContainerGuid = "{F8371A21-F459-11D4-94D3-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string PointLoadsLineContainerGuid = "{BC16B3C2-F464-11D4-94D3-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string PointLoadsFreeContainerGuid = "{E03984FC-B420-4C03-8D2F-72EA2FAB147D}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LineLoads1DContainerGuid = "{BC16B3C6-F464-11D4-94D3-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LineLoadsFreeContainerGuid = "{F1A8072A-7476-4C66-AB95-27AEE497E75C}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LineLoadsSurfaceContainerGuid = "{BC16B3C8-F464-11D4-94D3-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string NodalSupportsContainerGuid = "{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string MemberHingesContainerGuid = "{56DE8D92-C9D3-11D4-A46B-00C06C542707}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string Member2DLineHingesContainerGuid = "{73A30999-84BB-4326-AB5B-59E401F1EEBA}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string Member2DOpeningContainerGuid = "{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string RigidArmContainerGuid = "{5A3B44E9-D820-4539-B52E-A2230C78495B}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LayerContainerGuid = "{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string StiffenerContainerGuid = "F8371A21-F459-11D4-94D3-000000000000";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string ProfileSheetContainerGuid = "{FB7F364F-E862-49E7-BF25-B98072A80602}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string StoreyContainerGuid = "{071CA49E-0D4A-4AE1-8F6F-C0A97E89D576}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string LoadPanelsContainerGuid = "{7B422CC0-6394-403B-8386-1584D5E5E4FD}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string AreaLoadsFreeContainerGuid = "{3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string AreaLoadsSurfaceContainerGuid = "{BC16B3CA-F464-11D4-94D3-000000000000}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string CompositeBeamDesignInfoContainerGuid = "{1AA635B8-5832-40A0-B0A1-22BEA696FBBE}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string VirtualJoistDesignInfoContainerGuid = "{A8F40642-3BBF-442B-8DF4-E434E7D0E174}";
        /// <summary>
        /// Container definition Guid
        /// </summary>
        public const string MemberOpeningContainerGuid = "{ADE30797-5B7D-4776-B41E-209B0D792EDC}";
        /// <summary>
        /// Container GUIDs are written with braces and table GUIDs without, so an exact string
        /// comparison only matches when the caller uses the same form. These reinforcement and
        /// support entries keep the braced form of the containers above.
        /// </summary>
        public const string AreaReinforcementContainerGuid = "{204A56DA-E536-4814-9C0F-1A0A4620DC0C}";
        public const string FreeBarContainerGuid = "{24177B0E-4DC9-491E-9380-C779C6AB8A01}";
        public const string ZonalReinforcementContainerGuid = "{D76AFA75-915A-48FE-8FCE-4B099332E356}";
        public const string PracticalReinforcementContainerGuid = "{EFCECD6B-0A27-4B07-892A-F9ED58D0B94D}";
        public const string LineSupportSurfaceContainerGuid = "{24449635-FE8C-46B5-8C97-9E0CA33F0E70}";
        public const string LineSupportLineContainerGuid = "{61FC64DE-5B75-4074-BF61-DA1AAA0A194C}";
        /// <summary>
        /// Container for analysis results. The result tables named further down, such as
        /// MemberInternalForcesTable, are the per-result table names.
        /// </summary>
        public const string AnalysisResultsContainerGuid = "{5E047655-38D6-11D5-A97E-000000000000}";
        /// <summary>
        /// Foundation block container; its table is FoundationBlockTableGuid and its name is
        /// FoundationBlockContainer.
        /// </summary>
        public const string FoundationBlockContainerGuid = "{606E4A47-7762-11D4-A3FA-000000000000}";
        
        /// <summary> 
        /// subsoil container guid: it is used to store the information about subsoil object and hold the link with the material container so to include information about support. 
        /// </summary> 
        public const string SubSoilContainerGuid = "{8867A6F2-D7E4-11D4-A47F-00C06C542707}";
        /// <summary>
        /// Surface support container, paired with SurfaceSupportTableGuid and
        /// SurfaceSupportContainer.
        /// </summary>
        public const string SurfaceSupportContainerGuid = "{1F4C3BA2-9235-4C0B-A940-4C72C9B59C30}";
        
        #region Model Data Tables

        /// <summary>
        ///  Table with definition of project data. This table exist just for DSTV.
        /// </summary>
        public const string ProjectTableGuid = "8055E4F1-2FE5-47D8-9A5A-74358CF1D42B";
        /// <summary>
        ///  Table with definition of EC steel materials data. 
        /// </summary>
        public const string EcSteelMaterialTableGuid = "18B6AE64-755E-4903-8ADD-B0E518C016FD";
        /// <summary>
        ///  Table with definition of EC concrete materials data. 
        /// </summary>
        public const string EcConcreteMaterialTableGuid = "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D";
        /// <summary>
        ///  Table with definition of timber materials data. In TORTETRA Engineer there is different timber table for EC and BS.But in table column are items specific for EC. 
        /// </summary>
        public const string EcTimberMaterialTableGuid = "2ED938E6-2F80-46F5-A0F1-7CAFD9E67224";
        /// <summary>
        /// Table with definition of BS steel materials data. 
        /// </summary>
        public const string BsSteelMaterialTableGuid = "6B3FDBA9-5B63-435A-B4BF-931034DA27F4";
        /// <summary>
        /// Table with definition of BS concrete materials data. 
        /// </summary>
        public const string BsConcreteMaterialTableGuid = "FED5A379-6A76-4DB5-8ACA-631951C4A4D2";

        /// <summary>
        /// Table with definition of masonry materials data. Table available only in TORTETRA Engineer. 
        /// </summary>
        public const string MansonryMaterialTableGuid = "51DEFAB5-F77F-4512-AA7E-CB49F7712893";
        /// <summary>
        /// Table with definition of general materials data. 
        /// </summary>
        public const string GeneralMaterialTableGuid = "CAC89B3F-AE0A-4761-921F-577E0E0A6637";

        /// <summary>
        /// Table with definition of cross sections data. 
        /// </summary>
        public const string CrossSectionTableGuid = "94B09309-7A24-4052-AB74-0DA64917CFA1";
        /// <summary>
        /// Table with definition of cross sections data. 
        /// </summary>
        public const string NumericalSectionTableGuid = "8DC4AC91-0FD4-43E6-92A9-8440F632C9E9";
        /// <summary>
        /// Table GUIDs have no braces, unlike the container GUIDs above. Each table GUID pairs with
        /// the container GUID of the same prefix, for example NodeTableGuid with NodeContainerGuid.
        /// </summary>
        public const string NodeTableGuid = "770BB6FB-B921-4EDA-A63B-554DBBE9A860";
        public const string Member1DTableGuid = "10D7D063-597F-4469-A959-BD4D2E587450";
        public const string Member2DTableGuid = "71491E9B-6479-4A37-911C-534DB556190D";
        public const string LoadGroupTableGuid = "1B9052A8-BF44-4861-B9FC-34A7DC9BF739";
        public const string LoadCaseTableGuid = "F3738BF4-04C0-46B5-B1D3-12CFA0C8349D";
        public const string LoadCombinationTableGuid = "93EF6040-AF33-4317-BFD5-40660715DBC8";
        public const string PointLoadsPointTableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA";
        public const string PointLoadsLineTableGuid = "6B7E0DA9-5998-481C-BA78-D92776B997CF";
        public const string PointLoadsFreeTableGuid = "DF4FDFBF-D2A4-43B8-8ED3-6C5FD8B11DE9";
        public const string LineLoads1DTableGuid = "CFA8D02A-AFCB-4A72-98C7-CF454B1D3BD7";
        public const string LineLoadsFreeTableGuid = "059063DA-58C9-44CE-A7DF-12EF8DBAFF30";
        public const string LineLoadsSurfaceTableGuid = "A937A721-0D2F-418D-9572-37192B826088";
        public const string NodalSupportsTableGuid = "DA8176BC-4D4A-43D0-8C62-09DC6B32E290";
        public const string MemberHingesTableGuid = "6B1BB67B-567E-4FAD-BC2E-326373446D32";
        public const string Member2DLineHingesTableGuid = "E6071F44-323A-440E-9A63-CAF88762A5CC";
        public const string Member2DOpeningTableGuid = "A369CBB3-7F4A-4B15-85B8-0417F246EA91";
        public const string MemberOpeningTableGuid = "7BC73E09-A151-4F47-A76C-12E04D8A0B91";
        public const string RigidArmsTableGuid = "12FB9121-7437-4FDB-B00C-6D867D6D817C";
        public const string LayerTableGuid = "EC2116F5-80FA-42DF-B417-A7468A8EC9AC";
        /// <summary>
        /// Has the same value as PointLoadsPointTableGuid, so any lookup keyed on this string
        /// returns the same entry for both names.
        /// </summary>
        public const string StiffenerTableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA";
        public const string ProfileSheetTableGuid = "CB18EE5F-19AC-4D4F-96F7-1D1E7279095E";
        public const string StoreyTableGuid = "D3634BAD-E68D-44AC-A570-B32AFB4FFD8E";
        public const string LoadPanelsTableGuid = "A5C4A8A3-ECFE-4F78-9704-D3165C0F7E1C";
        public const string AreaLoadsFreeTableGuid = "5534D293-EEC9-4C20-A175-DA0919E27053";
        public const string AreaLoadsSurfaceTableGuid = "F7B9EBA4-21D7-45DB-B94B-83D46920C9E4";
        public const string CompositeBeamDesignInfoTableGuid = "A6580D51-5C82-428B-83A4-D41A791C2576";
        public const string VirtualJoistDesignInfoTableGuid = "60D4CCEA-9692-4501-A133-EBF9E1DC3ECB";
        public const string AreaReinforcementTableGuid = "256E9AA0-F77E-4176-A965-BCEBD0888570";
        public const string FreeBarTableGuid = "9B2606C3-B911-4F39-9B5F-7165F5A2E1AE";
        public const string StirrupsTableGuid = "AE7F2619-5011-4E56-BA77-4F2C472E64E6";
        public const string LongitudinalTableGuid = "D844BEC4-C0C7-4CF3-81A7-A36571F8BEA2";
        public const string LineSupportSurfaceTableGuid = "C739EA3E-27A8-47F0-A247-BD3E315C67D7";
        public const string LineSupportLineTableGuid = "53E8D494-FF42-4ABE-A7D8-A954F817A614";
        public const string FoundationBlockTableGuid = "7F85C984-A577-4733-915C-C67924139140";
        
        /// <summary>
        /// Subsoil table; its container GUID is SubSoilContainerGuid, which holds the link to the
        /// material container.
        /// </summary>
        public const string SubSoilTableGuid = "002954AE-92CE-43E1-8D23-A097782ACC21";
        public const string SurfaceSupportTableGuid = "B37E8439-BB21-4D3D-8A3D-FA4A5CF7D4F7";
        /// <summary>
        /// Has no matching PracticalReinforcement name in the table names region; the container
        /// name is PracticalReinforcementContainer.
        /// </summary>
        public const string PracticalReinforcementTableGuid = "BBC6CB84-8FEF-40C9-8CF0-1502DE06CBC5";
        #endregion
        #region Model Data Table Names
        /// <summary>
        ///  Table with definition of project data. This table exist just for DSTV.
        /// </summary>
        public const string ProjectTable = "ProjectData.EP_ProjectData.1";
        /// <summary>
        ///  Table with definition of EC steel materials data. 
        /// </summary>
        public const string EcSteelMaterialTable = "EP_MaterialEC.EP_MaterialSteelEC.1";
        /// <summary>
        ///  Table with definition of EC concrete materials data. 
        /// </summary>
        public const string EcConcreteMaterialTable = "EP_MaterialEC.EP_MaterialCrtEC_EN.1";
        /// <summary>
        ///  Table with definition of timber materials data. In TORTETRA Engineer there is different timber table for EC and BS. 
        /// </summary>
        public const string EcTimberMaterialTable = "EP_MaterialEC.EP_MaterialTimberEC.1";
        /// <summary>
        /// Table with definition of BS steel materials data. 
        /// </summary>
        public const string BsSteelMaterialTable = "EP_MaterialBS.EP_MaterialSteelBS.1";
        /// <summary>
        /// Table with definition of BS concrete materials data. 
        /// </summary>
        public const string BsConcreteMaterialTable = "EP_MaterialBS.EP_MaterialCrtBS.1";


        /// <summary>
        /// Table with definition of general materials data. But the table is in another names in another versions
        /// </summary>
        public const string GeneralMaterialTable = "EP_Material.EP_Material.1";

        /// <summary>
        /// The generic names carry no library prefix, code suffix or trailing ".1". Each one
        /// appears inside the full names of that material kind. For example, "EP_MaterialTimber"
        /// occurs in "EP_MaterialEC.EP_MaterialTimberEC.1".
        /// </summary>
        public const string TimberMaterialTableGenereric = "EP_MaterialTimber";

        /// <summary>
        /// "EP_MaterialSteel" occurs in both EcSteelMaterialTable ("...EP_MaterialSteelEC.1") and
        /// BsSteelMaterialTable ("...EP_MaterialSteelBS.1"). A substring test with this value
        /// therefore matches either code's steel table.
        /// </summary>
        public const string SteelMaterialTableGenereric = "EP_MaterialSteel";
        /// <summary>
        /// "EP_MaterialCrt" occurs in both "EP_MaterialCrtEC_EN" and "EP_MaterialCrtBS", so it
        /// matches the EC and BS concrete tables alike.
        /// </summary>
        public const string ConcreteMaterialTableGenereric = "EP_MaterialCrt";
        /// <summary>
        /// "EP_MaterialRf" occurs in ReinforcementSteelMaterialTable ("EP_MaterialRfEC_EN").
        /// </summary>
        public const string ReinforcementSteelMaterialTableGeneric = "EP_MaterialRf";
        /// <summary>
        /// Full name of the EC reinforcement steel table. It shares the "EP_MaterialEC" library
        /// prefix with the EC steel, concrete and timber tables.
        /// </summary>
        public const string ReinforcementSteelMaterialTable = "EP_MaterialEC.EP_MaterialRfEC_EN.1";
        /// <summary>
        ///  Table with definition of masonry materials data. Table available only in TORTETRA Engineer. 
        /// </summary>
        public const string MasonryMaterialTable = "EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1";
        /// <summary>
        /// Table with definition of aluminium materials data. Table available only in TORTETRA Engineer. 
        /// </summary>
        public const string AluminiumMaterialTable = "EP_MaterialEC.EP_MaterialAluminiun_EN.1";
        /// <summary>
        ///  Table with definition of cross sections data. 
        /// </summary>
        public const string CrossSectionTable = "CrossSection.EP_CssGeometry.1";
        /// <summary>
        ///  Table with definition of cross sections data. 
        /// </summary>
        public const string NumericalSectionTable = "EP_CrossSection.EP_.1";
        /// <summary>
        /// Result table names come in pairs: each name here has a counterpart with the _64 suffix
        /// below. The two names in a pair differ, and some _64 names carry an extra numbered
        /// segment, for example "BasicResults.10.00.EP_InternalForces1D_Shell.1". Code that looks
        /// up results must pick one set consistently.
        /// </summary>
        public const string MemberInternalForcesTable = "EP_BasicResults.EP_ResPropertyMember.1";
        /// <summary>
        /// Unlike MemberInternalForcesTable, this name starts with "BasicResults", not
        /// "EP_BasicResults".
        /// </summary>
        public const string MemberDeformationsTable = "BasicResults.EP_ResItemDeformations.1";
        public const string NodalReactionsTable = "BasicResults.EP_ResItemReactionsNode.1";
        public const string Member2DInternalForcesTable = "BasicResults.EP_ResPropertyMacro2DInternalForces.1";
        /// <summary>
        /// _64 counterpart of MemberInternalForcesTable. It contains a "10.00" segment, so it
        /// cannot be built from the other name by adding a suffix.
        /// </summary>
        public const string MemberInternalForcesTable_64 = "BasicResults.10.00.EP_InternalForces1D_Shell.1";
        public const string MemberDeformationsTable_64 = "BasicResults.EP_Deformations1D_Shell.1";
        /// <summary>
        /// _64 counterpart of NodalReactionsTable. Its numbered segment is "14.00", not the "10.00"
        /// used by the internal force names.
        /// </summary>
        public const string NodalReactionsTable_64 = "BasicResults.14.00.EP_Reactions_Shell.1";
        public const string Member2DInternalForcesTable_64 = "BasicResults.10.00.EP_InternalForces2D_Shell.1";
        #endregion
        #region Model Data Container Names

        /// <summary>
        ///  Table with definition of project data. This table exist just for DSTV.
        /// </summary>
        public const string ProjectContainer = "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1";
        /// <summary>
        /// Container names follow the "Library.Class.1" pattern. A few insert a numbered segment
        /// after the library, such as LoadPanelsContainer, CompositeBeamDesignInfoContainer and
        /// VirtualJoistDesignInfoContainer. Names must be matched exactly as written.
        /// </summary>
        public const string NodeContainer = "EP_DSG_Elements.EP_StructNode.1";
        /// <summary>
        /// Same string as GeneralMaterialTable ("EP_Material.EP_Material.1"). The general material
        /// table and the material container therefore share one name, while keeping separate GUIDs.
        /// </summary>
        public const string MaterialContainer = "EP_Material.EP_Material.1";
        /// <summary>
        /// Differs from CrossSectionTable only in the class part: "EP_CrossSection" here versus
        /// "EP_CssGeometry" for the table.
        /// </summary>
        public const string CrossSectionContainer = "CrossSection.EP_CrossSection.1";
        public const string MemberContainer = "EP_DSG_Elements.EP_Beam.1";
        public const string MemberOpeningContainer = "EP_DataAddStructure.EP_OpenBeam.1";
        public const string Member2DContainer = "EP_DSG_Elements.EP_Plane.1";
        public const string Member2DOpeningContainer = "EP_DSG_Elements.EP_OpenSlab.1";
        /// <summary>
        /// The load case and load group containers use the "DataSetTortetra" library, but the load
        /// combination container below uses "DataSetTortetraTom".
        /// </summary>
        public const string LoadCaseContainer = "DataSetTortetra.EP_LoadCase.1";
        public const string LoadGroupContainer = "DataSetTortetra.EP_LoadGroup.1";
        public const string LoadCombinationContainer = "DataSetTortetraTom.EP_LoadCombi.1";
        /// <summary>
        /// Load container class names combine load kind and target: "PointForce", "LineForce" or
        /// "SurfaceForce" followed by "Point", "Line", "Surface" or "Free". They follow the same
        /// order as the matching GUID constants.
        /// </summary>
        public const string PointLoadsPointContainer = "DataAddLoad.EP_PointForcePoint.1";
        public const string PointLoadsLineContainer = "DataAddLoad.EP_PointForceLine.1";
        public const string PointLoadsFreeContainer = "DataAddLoad.EP_PointForceFree.1";
        public const string LineLoads1DContainer = "DataAddLoad.EP_LineForceLine.1";
        public const string LineLoadsFreeContainer = "DataAddLoad.EP_LineForceFree.1";
        public const string LineLoadsSurfaceContainer = "DataAddLoad.EP_LineForceSurface.1";
        /// <summary>
        /// Support containers share the "DataAddSupport" library with the line and surface support
        /// containers further down.
        /// </summary>
        public const string NodalSupportsContainer = "DataAddSupport.EP_PointSupportPoint.1";
        public const string MemberHingesContainer = "DataAddTortetra.EP_Hinge.1";
        public const string Member2DLineHingesContainer = "DataAddTortetra.EP_LineHingeSurface.1";
        public const string RigidArmsContainer = "EP_DataAddStructure.EP_RigidArm.1";
        public const string LayersContainer = "EP_DSG_Elements.EP_DataLayer.1";
        public const string StiffenerContainer = "SteelConnection.EP_Stiffener.1";
        public const string ProfileSheetContainer = "DataLibTortetra.EP_Diaphragm.1";
        public const string FoundationBlockContainer = "DataLibTortetra.EP_FoundationBlock.1";
        public const string StoreyContainer = "EP_DSG_Elements.EP_StoreyMan.1";
        /// <summary>
        /// This name contains a numbered "8.00" segment between the library and the class.
        /// </summary>
        public const string LoadPanelsContainer = "EP_DSG_Elements.8.00.EP_LoadPanel.1";
        public const string AreaLoadsFreeContainer = "DataAddLoad.EP_SurfaceForceFree.1";
        public const string AreaLoadsSurfaceContainer = "DataAddLoad.EP_SurfaceForceSurface.1";
        /// <summary>
        /// The composite beam and virtual joist containers both carry a "14.00" segment.
        /// </summary>
        public const string CompositeBeamDesignInfoContainer = "DataAddTortetra.14.00.EP_CompositeBeamDesignInfo.1";
        public const string VirtualJoistDesignInfoContainer = "DataAddTortetra.14.00.EP_VirtualJoistDesignInfo.1";
        public const string AreaReinforcementContainer = "DataAddConcrete.EP_ArmoRegion2D.1";
        /// <summary>
        /// Free bars live in the "Prestressing" library, not "DataAddConcrete" like the other
        /// reinforcement containers.
        /// </summary>
        public const string FreeBarContainer = "Prestressing.EP_FreeBar.1";
        public const string ZonalReinforcementContainer = "DataAddConcrete.ZonesData.1";
        public const string PracticalReinforcementContainer = "DataAddConcrete.EP_ReinforcementAddData.1";
        public const string LineSupportSurfaceContainer = "DataAddSupport.EP_LineSupportSurface.1";
        public const string LineSupportLineContainer = "DataAddSupport.EP_LineSupportLine.1";
        /// <summary>
        /// Container for results; the member, node and 2D result tables listed above are separate
        /// names in the same "BasicResults" library, apart from MemberInternalForcesTable.
        /// </summary>
        public const string AnalysisResultsContainer = "BasicResults.EP_ResultsTable.1";
        /// <summary>
        /// Subsoil container, in the "DataLibTortetra" library alongside the profile sheet and
        /// foundation block containers.
        /// </summary>
        public const string SubSoilContainer = "DataLibTortetra.EP_Subsoil.1";
        public const string SurfaceSupportContainer = "DataAddSupport.EP_SurfaceSupportSurface.1";
        #endregion
    }
}
