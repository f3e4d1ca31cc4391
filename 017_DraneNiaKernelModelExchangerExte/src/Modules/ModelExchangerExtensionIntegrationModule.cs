/*
 * Declares the container registrations for the model exchanger extension integration.
 * ModuleManualRegistrations runs three groups in turn. The first uses RegisterType plus one
 * decorator, the second uses RegisterSingletonLazy, and the third adds four export item preparers
 * to one collection. DependentModules names CommonIntegrationModule as the module this one builds
 * on. IntegratorBase and AccessTokenTortetra each boot a container with this module and resolve
 * their services from it.
 */
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Export;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Services;
using System.Collections.Generic;
using ModelExchanger.Tools.Excel;
using ModelExchanger.Tools.Excel.Wrappers;
using DraneNia.Kernel.Common.Models.Ioc;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Modules
{
	public class ModelExchangerExtensionIntegrationModule : IntegrationModuleBase
	{
		protected override void ModuleManualRegistrations()
		{
			RegisterTransient();
			RegisterSingletons();
			RegisterCollections();
		}

		private void RegisterTransient()
		{
			// Analysis model inspection, partial adding and changing; each RegisterType call maps
			// one interface to one implementation.
			IocContainer.RegisterType<IAnalysisModelErrorWarningInspector, AnalysisModelErrorWarningInspector>();
			IocContainer.RegisterType<IAnalysisModelPartialAdder, AnalysisModelPartialAdder>();
			IocContainer.RegisterType<IAnalysisModelChanger, AnalysisModelChanger>();
			IocContainer.RegisterType<IAnalysisModelHolder, AnalysisModelHolder>();
			// Wraps the IAnalysisModelHolder registration above in LoggingAnalysisModelHolder with
			// a transient lifestyle, so consumers of the interface receive the logging decorator
			// around AnalysisModelHolder.
			IocContainer.RegisterDecorator<IAnalysisModelHolder, LoggingAnalysisModelHolder>(LifeStyle.Transient);
			IocContainer.RegisterType<IExportModelPreparer, ExportModelPreparer>();
			// Profile library reading, cross-section mapping and mapping rule storage services.
			IocContainer.RegisterType<IProfileLibraryJsonReader, ProfileLibraryJsonReader>();
			IocContainer.RegisterType<IProfileLibraryService, ProfileLibraryService>();
			IocContainer.RegisterType<ICrossSectionMapper, CrossSectionMapper>();
			IocContainer.RegisterType<ICrossSectionMappingService, CrossSectionMappingService>();
			IocContainer.RegisterType<IMappingRulesStorageService, MappingRulesStorageService>();

			// Open generic registrations, where one line serves every closed type; resolving
			// IProxyServiceBimPlus<IAnalysisModelService> in IntegratorBase yields
			// ProxyServiceBimPlus<IAnalysisModelService>.
			IocContainer.RegisterType(typeof(IProxyServiceAdm<>), typeof(ProxyServiceAdm<>));
			IocContainer.RegisterType(typeof(IProxyServiceJson<>), typeof(ProxyServiceJson<>));
			IocContainer.RegisterType(typeof(IProxyServiceExcel<>), typeof(ProxyServiceExcel<>));
			IocContainer.RegisterType(typeof(IProxyServiceBimPlus<>), typeof(ProxyServiceBimPlus<>));

			// Model inspection and comparison of JSON modifications.
			IocContainer.RegisterType<IAnalysisModelInspector, AnalysisModelInspector>();
			IocContainer.RegisterType<IAnalysisModelJsonModificationComparator, AnalysisModelJsonModificationComparator>();

			// BimPlus connection settings, API connection info, link making, repository access,
			// export selection and result progress helpers.
			IocContainer.RegisterType<IBimPlusConnectionSettingHelper, BimPlusConnectionSettingHelper>();
			IocContainer.RegisterType<IBimPlusApiConnectionInfoCreator, BimPlusApiConnectionInfoCreator>();
			IocContainer.RegisterType<IBimPlusLinkMaker, BimPlusLinkMaker>();
			IocContainer.RegisterType<IBimPlusRepository, BimPlusRepository>();
			IocContainer.RegisterType<IExportSelectionExtensions, ExportSelectionExtensions>();
			IocContainer.RegisterType<IResultProgressMaker, ResultProgressMaker>();
			// Registered as transient, but AccessTokenTortetra caches the instance it resolves, so
			// it keeps one client for its whole lifetime.
			IocContainer.RegisterType<IBimPlusHttpClientLight, BimPlusHttpClientLight>();
			// Form code mapping and SAF version lookup.
			IocContainer.RegisterType<IFormCodeMapper, FormCodeMapper>();
			IocContainer.RegisterType<ISafVersionService, SafVersionService>();

			// Conversion from the core model to BimPlus.
			IocContainer.RegisterType<ICoreToBimPlusService, CoreToBimPlusService>();
		}

		private void RegisterSingletons()
		{
			// Singleton group; EPPlusWrapper, built on the EPPlus library, serves IExcelWrapper.
			IocContainer.RegisterSingletonLazy<IExcelWrapper, EPPlusWrapper>();
			IocContainer.RegisterSingletonLazy<IAnalysisModelInfo, AnalysisModelInfo>();
			IocContainer.RegisterSingletonLazy<IModelExchangerService, ModelExchangerService>();
			IocContainer.RegisterSingletonLazy<IJsonToCoreFileService, JsonToCoreFileService>();
			IocContainer.RegisterSingletonLazy<ICoreToJsonFileService, CoreToJsonFileService>();
			// IntegratorBase.ReadFromExcel resolves this service from the container.
			IocContainer.RegisterSingletonLazy<IExcelToCoreFileService, ExcelToCoreFileService>();
			IocContainer.RegisterSingletonLazy<ICoreToExcelFileService, CoreToExcelFileService>();
			IocContainer.RegisterSingletonLazy<IRolledProfilesDatabaseEmbeddedFileService, RolledProfilesDatabaseEmbeddedFileService>();
		}

		private void RegisterCollections()
		{
			// All four preparers share the IExportItemPreparer service type, so a consumer
			// resolving the collection receives every one of them rather than a single
			// implementation.
			IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralPointConnectionPreparer>();
			IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralCurveMemberPreparer>();
			IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralCurveMemberRibPreparer>();
			IocContainer.RegisterToCollection<IExportItemPreparer, ExportILoadAnalysisObjectPreparer>();
		}

		/// <summary>
		/// CommonIntegrationModule is the only dependency declared here.
		/// </summary>
		protected override IReadOnlyList<IntegrationModuleBase> DependentModules()
		{
			return new List<IntegrationModuleBase>() { new CommonIntegrationModule() };
		}
	}
}
