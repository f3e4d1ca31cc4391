using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using ProfileShape = Ralnelix.Structural.ModelData.Enums.ProfileShape;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// The CAD host as the link sees it (005's TeklaCore): the open model, its analysis models,
    /// the host's options and catalogues, and the export and import actions.
    /// </summary>
    public interface ITeklaCore
    {
        string GetCurrentModelName();
        string GetCurrentModelPath();
        bool CreateAnalysisModel(string analysisModelName);
        NationalCode GetTeklaEnvironmentNationalCode();
        string GetTeklaEnvironmentConfiguration(string fieldName);
        bool IsItemsSelected();
        IEnumerable<TeklaEntity> GetAnalyticalModels();
        ProjectCollectionBase<Material> GetMaterials();
        IDictionary<string, MaterialMapping[]> GetTeklaMaterials();
        Dictionary<string, ProfileShape> GetProfiles();
        IEnumerable<TeklaParametericProfile> GetParametericProfiles();
        TeklaParametericProfile GetParametricProfile(string teklaSectionName);
        ITeklaAction GetExportAction();
        ITeklaAction GetImportAction();
        void AttachToMainWindow(string name, IntPtr handle);
    }

    /// <summary>
    /// An exchange run (005's Export/ImportTeklaAction): Execute takes the exchange file's path.
    /// TORTETRAFilePath is the analysis project it used.
    /// </summary>
    public interface ITeklaAction
    {
        ActionType Action { get; }
        string TORTETRAFilePath { get; }
        void Execute(params object[] args);
    }

    /// <summary>
    /// The per-model backup that keeps CAD object GUIDs and exchange names paired between runs
    /// (005's TortetraExchangeSynchronization).
    /// </summary>
    public interface ITortetraExchangeSynchronization
    {
        void AddDetail<T>(T obj, string guid) where T : ProjectObjectBase;
        void AddRigidArmDetail(RigidArm obj, Node node1, Node node2);
        void AddReinforcementDetail(string guid, Member member, string memberGuid);
        void AddReinforcement2DDetail(string guid, Member2d member, string memberGuid);
        void AddFreeBarDetail(string guid, ProjectObjectBase member, string memberGuid);
        void AddPradDetail(string guid, ProjectObjectBase member, string memberGuid);
        void AddPradMemberDetail(string guid, ProjectObjectBase member, ProjectObjectBase prad);
        void AddCrossSection(CrossSection crossSection);
        void AddMaterial(Material material, string teklaMaterial, string tortetraMaterial);
        IEnumerable<T> GetOldObjects<T>() where T : Detail;
        string GetNewMemberGuid(string name);
        string GetMemberGuid(string name);
        string GetMember2DGuid(string name);
        string GetOpening2DGuid(string name);
        void RemoveOpening2D(string guid);
        string GetName(Guid guid);
        string GetMemberName(Guid guid);
        IEnumerable<NodeDetail> GetMemberNodes(Guid guid);
        string GetMember2DName(Guid guid);
        string GetOpening2DName(Guid guid);
        void LoadDataFromBackup(Project project, ActionType actionType);
        void InitializeBackupProject(ActionType actionType);
        void MarkUpdatedAndDeletedItems(Project project);
        void WriteBackupData(Project project);
    }
}
