/*
 * Abstract base for builders that fill a Project from the Tekla model and its analysis model.
 * Derived builders report a work-unit count and then populate the project. The base supplies
 * exchange settings, services resolved from the component provider, object lists and dictionaries
 * from the TeklaModel singleton, and analysis-model flags. It converts analysis connectivity into
 * line hinges and member hinges, numbered after those already in the project. It also has helpers
 * that report status, raise progress and export notifications, and register exported objects with
 * the synchronization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.Services;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Structural.DataExchange.Enums;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using MemberHinge = Ralnelix.Structural.ModelData.MemberHinge;

namespace Ralnelix.Tek.Core.Builders.ModelData.BaseClasses
{
    public abstract class ModelBuilderBase
    {
        #region Public Methods

        public abstract long GetWorkUnits();

        public abstract void Populate(Project project, long currentlyProcessed, long totalUnits);

        #endregion

        #region Protected Constructors

        protected ModelBuilderBase(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization)
        {
            ComponentProvider = componentProvider;
            Synchronization = synchronization;
            // Settings are resolved once here, so the provider must already be able to resolve
            // ISettingsProvider when a builder is constructed.
            ExchangeSettings = ComponentProvider.Resolve<ISettingsProvider>().ExchangeSettings;
        }
        #endregion

        #region Protected Properties

        protected IComponentProvider ComponentProvider { get; set; }
        protected ITortetraExchangeSynchronization Synchronization { get; set; }
        protected ExchangeSettings ExchangeSettings { get; set; }
        protected string AnalysisModelName
        {
            get { return ExchangeSettings.AnalysisModelName; }
        }

        protected bool IsSelectedExport
        {
            get { return ExchangeSettings.ExportMode == ExportMode.SelectedAndMembers; }
        }

        /// <summary>
        /// Services are resolved on each access rather than being stored in a field.
        /// </summary>
        protected IStatusReporterService StatusReporter
        {
            get { return ComponentProvider.Resolve<IStatusReporterService>(); }
        }

        protected INotificationService NotificationService
        {
            get { return ComponentProvider.Resolve<INotificationService>(); }
        }

        protected ITeklaCore TeklaCore
        {
            get { return ComponentProvider.Resolve<ITeklaCore>(); }
        }

        protected List<TeklaModelObject> ModelObjects
        {
            get { return TeklaModel.TeklaModel.Instance.GetObjects(); }
        }

        protected Dictionary<int, ModelObject> ModelObjectsDictionary
        {
            get { return TeklaModel.TeklaModel.Instance.GetObjectsDictionary(); }
        }

        protected List<TeklaModelObject> SelectedModelObjects
        {
            get { return TeklaModel.TeklaModel.Instance.GetSelectedObjects(); }
        }

        protected Dictionary<int, ModelObject> SelectedModelObjectsDictionary
        {
            get { return TeklaModel.TeklaModel.Instance.GetSelectedObjectsDictionary(); }
        }
        protected bool IsUsingTrueCurvedMembers
        {
            get { return TeklaAnalysis.Instance.TeklaAnalysisModel.UseTrueCurvedMembers; }
        }

        protected AnalysisModel.AxisLocationEnum MemberAxisLocation
        {
            get { return TeklaAnalysis.Instance.TeklaAnalysisModel.MemberAxislocation; }
        }

        #endregion Protected Properties

        #region Protected Methods

        protected Member2dLineHinge CreateLineHinge(Project project, AnalysisConnectivity connectivity)
        {
            // Each of the six connectivity entries (three translations, then three rotations) is
            // mapped to a support status; the indexing below assumes at least six entries in both
            // Connectivity and Spring.
            var connections = connectivity.Connectivity.ToList().Select(x => SupportTypeConverter.GetConnectivityStatus(x)).ToArray();
            // A connectivity that is free in all directions yields no hinge (null), so callers
            // must handle null.
            if (connections.All(x => x == SupportCoordinateType.Free)) return null;
            // The number is taken from the current hinge count and the hinge is not added here.
            // Two calls made before the caller adds the first result get the same number.
            return new Member2dLineHinge(project.Member2dLineHinges.Count + 1)
            {
                Ux = connections[0],
                Uy = connections[1],
                Uz = connections[2],
                FiX = connections[3],
                FiY = connections[4],
                FiZ = connections[5],
                StiffnessUx = connectivity.Spring[0],
                StiffnessUy = connectivity.Spring[1],
                StiffnessUz = connectivity.Spring[2],
                StiffnessFiX = connectivity.Spring[3],
                StiffnessFiY = connectivity.Spring[4],
                StiffnessFiZ = connectivity.Spring[5],
            };
        }

        protected Structural.ModelData.MemberHinge CreateHinge(Project project, AnalysisConnectivity connectivity, Structural.ModelData.Enums.HingePosition hingePosition)
        {
            var connections = connectivity.Connectivity.ToList().Select(x => SupportTypeConverter.GetConnectivityStatus(x)).ToArray();
            if (connections.All(x => x == SupportCoordinateType.Free)) return null;
            // Each rotational spring is multiplied by the constant 9.8066500286389 when its
            // connectivity is TEK_XM_S_CON_3, and otherwise by 1.0 (unchanged). For example, a FiX
            // spring of 2.0 becomes about 19.613.
            var fixityX = connectivity.Connectivity[3] == AnalysisConnectivity.ConnectivityEnum.TEK_XM_S_CON_3 ? 9.8066500286389 : 1.0;
            var fixityY = connectivity.Connectivity[4] == AnalysisConnectivity.ConnectivityEnum.TEK_XM_S_CON_3 ? 9.8066500286389 : 1.0;
            var fixityZ = connectivity.Connectivity[5] == AnalysisConnectivity.ConnectivityEnum.TEK_XM_S_CON_3 ? 9.8066500286389 : 1.0;

            // Numbered after the existing member hinges, on the same terms as line hinges. The
            // position passed in is stored on the hinge.
            return new Structural.ModelData.MemberHinge(project.MemberHinges.Count + 1)
            {
                Position = hingePosition,
                Ux = connections[0],
                Uy = connections[1],
                Uz = connections[2],
                FiX = connections[3],
                FiY = connections[4],
                FiZ = connections[5],
                StiffnessUx = connectivity.Spring[0],
                StiffnessUy = connectivity.Spring[1],
                StiffnessUz = connectivity.Spring[2],
                StiffnessFiX = connectivity.Spring[3]*fixityX,
                StiffnessFiY = connectivity.Spring[4]*fixityY,
                StiffnessFiZ = connectivity.Spring[5]*fixityZ
            };
        }

        protected void NotifyProgress(long progress, long totalUnits, string description)
        {
            // Percentage as a double, e.g. progress 25 of 200 gives 12.5. A totalUnits of 0 gives
            // an infinite or NaN value rather than an exception.
            var progressPercentage = (double)progress / totalUnits * 100.0;
            NotificationService.Notify(new ProgressInfoArgs(progressPercentage, description));
        }

        protected void Notify(string resourceString, string entityKind, ProjectObjectBase obj, int id, Guid identifierId)
        {
            // resourceString is formatted with the object's name as {0} and the id as {1}.
            StatusReporter.ReportStatus(string.Format(resourceString, obj.Name, id));
            NotificationService.Notify(new ExportNotificationArgs(entityKind, true));
        }

        protected void NotifyAndSync(string resourceString, string entityKind, ProjectObjectBase obj, int id, Guid identifierId)
        {
            // The Guid is passed on in its default string form.
            NotifyAndSync(resourceString, entityKind, obj, id, identifierId.ToString());
        }

        protected void NotifyAndSync(string resourceString, string entityKind, ProjectObjectBase obj, int id, string identifierId)
        {
            StatusReporter.ReportStatus(string.Format(resourceString, obj.Name, id));
            NotificationService.Notify(new ExportNotificationArgs(entityKind, true));
            // Status and the export notification come first, then the object is recorded with the
            // synchronization under the given identifier.
            Synchronization.AddDetail(obj, identifierId);
        }

        #endregion

        #region Public Virtual Methods
        /// <summary>
        /// Default does nothing; derived builders may override it to clear whatever they cache.
        /// </summary>
        public virtual void ResetCache()
        {
        }

        #endregion
    }
}
