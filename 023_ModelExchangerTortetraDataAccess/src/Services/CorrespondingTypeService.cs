/*
 * Finds the analysis data model type that matches a SEN type. A Resembles attribute on the SEN
 * type decides when present. Otherwise the result is the exported type in the IAnalysisObject
 * assembly whose name equals the SEN type name without its first three characters.
 */
using System;
using System.Linq;
using System.Reflection;
using CSInfrastructure.Attributes;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.Tortetra.Conversion.Contracts.Services;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Services
{
    public class CorrespondingTypeService : ICorrespondingTypeService
    {

        public Type CorrespondingAdmTypeForSenType(Type senType)
        {
            if (senType == null)
                return null;

            var resemblesAttribute = senType.GetCustomAttribute<ResemblesAttribute>();
            if (resemblesAttribute != null)
                return resemblesAttribute.Resembles;

            // For example, SenNode gives Node. Names shorter than three characters make Substring
            // throw. SingleOrDefault returns null when nothing matches and throws if several
            // exported types share the name.
            var coreTypeName = senType.Name.Substring(3);
            return typeof(IAnalysisObject).Assembly.ExportedTypes.SingleOrDefault(adm => adm.Name == coreTypeName);
        }
    }
}
