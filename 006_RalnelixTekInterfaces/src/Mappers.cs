using System.Collections.Generic;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// Maps CAD materials to the analysis program's materials and back (016's MaterialMapper).
    /// </summary>
    public interface IMaterialMapper
    {
        void Reset();
        void MapTeklaMaterial(Material material);
        void MapTortetraMaterial(Material material, string nationalCode);
        void ShowTeklaMaterialMappingDialog(ITortetraExchangeSynchronization synchronization);
        void ShowTortetraMaterialMappingDialog();
        IEnumerable<MaterialMap> GetAllMaterialMaps();
        void ShowMappingDatabases();
    }

    /// <summary>
    /// Maps CAD profiles to the analysis program's sections and back (016's CrossSectionMapper).
    /// </summary>
    public interface ICrossSectionMapper
    {
        void Reset();
        CrossSection MapTeklaSection(string teklaSectionName, ProfileShape profileShape, IEnumerable<ModelDataParameter> parameters, List<Point> points, Material material);
        void UpdateTeklaSection(CrossSection teklaSection);
        CrossSection MapTortetraSection(CrossSection tortetraSection);
        void AssignTeklaSectionName(CrossSection section);
        void ShowTeklaSectionMappingDialog();
        void ShowTortetraSectionMappingDialog();
        void ShowMappingDatabases();
        void ShowParameterMappingDatabases();
        IEnumerable<SectionMap> GetAllSectionMaps();
    }

    /// <summary>
    /// Lets the user choose which end reactions an import writes (016's EndReactions).
    /// </summary>
    public interface IEndReactions
    {
        void ShowEndReactions(Dictionary<string, List<string>> endReactions);
    }

    /// <summary>
    /// The section mappings (user and general files), the analysis profile library, the CAD
    /// profiles and the section families (016's CrossSectionDatabase). Dictionaries are keyed by
    /// lower-case name.
    /// </summary>
    public interface ICrossSectionDatabase
    {
        void Clear();
        IEnumerable<CrossSectionMapping> GetMappings();
        IDictionary<string, CrossSectionMapping> GetTeklaDictionary();
        IDictionary<string, CrossSectionMapping> GetTortetraDictionary();
        IDictionary<string, CrossSectionMapping> GetTortetraSections();
        IDictionary<string, CrossSectionMapping> GetTeklaSections();
        IEnumerable<CrossSectionFamilyMapping> GetFamilyMappings();
        IEnumerable<TeklaParametericProfile> GetTeklaParametericProfiles();
        IEnumerable<CrossSectionMapping> GetUserMappings();
        void SaveUserMappings(List<CrossSectionMapping> mappings);
        void SaveMappings(List<CrossSectionMapping> mappings, string filePath);
    }

    /// <summary>
    /// The material mappings (user, general and project files) of 016's MaterialDatabase.
    /// </summary>
    public interface IMaterialDatabase
    {
        void Clear();
        IEnumerable<MaterialMapping> GetMappings();
        IDictionary<string, MaterialMapping[]> GetTeklaDictionary();
        IDictionary<string, MaterialMapping[]> GetTortetraDictionary();
        IDictionary<string, MaterialMapping[]> GetTortetraMaterials();
        IEnumerable<MaterialMapping> GetUserMappings();
        void SaveProjectUserMappings(List<MaterialMapping> mappings);
        void SaveUserMappings(List<MaterialMapping> mappings);
        void SaveMappings(List<MaterialMapping> materialMapping, string filePath);
    }

    /// <summary>
    /// The parametric-profile mappings of 016's ParameterDatabase.
    /// </summary>
    public interface IParameterDatabase
    {
        void Clear();
        IEnumerable<ParameterMapping> GetMappings();
        void SaveUserMappings(ParameterMapping mappings, TeklaParametericProfile parametricProfile);
        void SaveMappings(List<ParameterMapping> mappings);
        List<ParameterMap> GetTortetraMappedParameters(CrossSection cs, List<ModelDataParameter> parameters);
        List<ParameterMap> GetTeklaMappedParameters(CrossSection crossSection);
    }
}
