/*
 * Sets analysis position and class properties on Tekla analysis parts from the project's members,
 * and records each matched model object with the synchronization service. Start clears the shared
 * TeklaAnalysis and TeklaModel instances and reports an indeterminate status with progress -1. It
 * then creates the model, creates the analysis model and selects the analytical model, which Build
 * needs when it enumerates analysis parts. Build matches each analysis part to a beam, poly beam
 * or contour plate by part ID, then to a project member by name, and updates it; Commit commits
 * the model changes.
 */
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using RES = Ralnelix.Tek.Resources.Resources;
namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekPartPropertiesBuilder : Ralnelix.Tek.Core.Builders.Tekla.BaseClasses.TeklaBuilderBase
    {
        public TekPartPropertiesBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization) : base(componentProvider, project, synchronization)
        {
        }

        public override void Start()
        {
            TeklaAnalysis.Instance.Clear();
            Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.Clear();
            NotificationService.Notify(new ProgressInfoArgs(-1, RES.Status_Reading_Tekla_Analysis_Model));
            CreateModel();
            CreateAnalysisModel();
            SelectAnalyticalModel();
        }

        public override long GetWorkUnits()
        {
            return Project.Members.Count;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            UpdateAnalyticalProperties(currentlyProcessed,totalUnits);
        }
        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }
       
        private void UpdateAnalyticalProperties( long currentlyProcessed, long totalUnits)
        {
            // The three part-ID lookups are read into locals once, before the loop, and any of
            // them may be null, which each branch checks.
            var beamIdsDictionary = BeamIdsDictionary;
            var contourPlateIdsDictionary = ContourPlateIdsDictionary;
            var polyBeamIdsDictionary = PolyBeamIdsDictionary;
            // Lookups are tried in the order beams, poly beams, contour plates, so an ID present
            // in more than one dictionary is handled by the first. Progress is reported for every
            // analysis part, whether it matched or not.
            foreach (var part in TeklaAnalysis.Instance.EnumerateAnalysisParts(AnalysisModelName))
            {
                NotifyProgress(currentlyProcessed++, totalUnits, RES.Status_Updating_Analysis_Properties);

                if (beamIdsDictionary != null && beamIdsDictionary.ContainsKey(part.PartID.ID))
                {
                    var item = beamIdsDictionary[part.PartID.ID];
                    // The part's name is looked up first among 1D members and then among 2D
                    // members, so a name found in both is treated as a 1D member. A name found in
                    // neither is skipped without recording anything.
                    if (Project.Members.ContainsKey(item.Name))
                    {
                        var member = Project.Members.ContainsKey(item.Name)
                            ? Project.Members[item.Name]
                            : null;
                        UpdateBeamProperties(member, part, item);
                        // The detail is recorded under the model object's GUID after the update
                        // call, whether or not that call changed the part.
                        Synchronization.AddDetail(member, item.Identifier.GUID.ToString());
                    }
                    else if (Project.Members2d.ContainsKey(item.Name))
                    {
                        var member = Project.Members2d.ContainsKey(item.Name)
                            ? Project.Members2d[item.Name]
                            : null;
                        UpdatePlateProperties(member, part, item);
                        Synchronization.AddDetail(member, item.Identifier.GUID.ToString());
                    }
                }
                else if (polyBeamIdsDictionary != null && polyBeamIdsDictionary.ContainsKey(part.PartID.ID))
                {
                    var item = polyBeamIdsDictionary[part.PartID.ID];
                    if (Project.Members.ContainsKey(item.Name))
                    {
                        var member = Project.Members.ContainsKey(item.Name)
                            ? Project.Members[item.Name]
                            : null;
                        UpdateBeamProperties(member, part, item);
                        Synchronization.AddDetail(member, item.Identifier.GUID.ToString());
                    }
                    else if (Project.Members2d.ContainsKey(item.Name))
                    {
                        var member = Project.Members2d.ContainsKey(item.Name)
                            ? Project.Members2d[item.Name]
                            : null;
                        UpdatePlateProperties(member, part, item);
                        Synchronization.AddDetail(member, item.Identifier.GUID.ToString());
                    }
                }
                else if (contourPlateIdsDictionary != null && contourPlateIdsDictionary.ContainsKey(part.PartID.ID))
                {
                    // Contour plates are matched only against 2D members.
                    var item = contourPlateIdsDictionary[part.PartID.ID];
                    var member = Project.Members2d.ContainsKey(item.Name)
                            ? Project.Members2d[item.Name]
                            : null;
                    if (member == null) continue;
                    UpdatePlateProperties(member, part, item);
                    Synchronization.AddDetail(member, item.Identifier.GUID.ToString());
                }
            }
        }

        /// <summary>
        /// A plate is changed only when its model GUID has no member name and no 2D member name in
        /// the synchronization service. A GUID mapped to an empty name still counts as unmapped,
        /// because ?? falls back only on null and IsNullOrEmpty then tests whichever result came
        /// out. Such plates get a neutral axis with the axis kept.
        /// </summary>
        private void UpdatePlateProperties(Member2d member, AnalysisPart part, Object modelItem)
        {
            if (string.IsNullOrEmpty(Synchronization.GetMemberName(modelItem.Identifier.GUID) ??
                                     Synchronization.GetMember2DName(modelItem.Identifier.GUID)))
            {
                part.AnalysisPartPositionProperties.AxisLocation = AnalysisPartPositionProperties.AxisLocationEnum
                    .NEUTRAL_AXIS;
                part.AnalysisPartPositionProperties.KeepAxis = AnalysisModel.KeepAxisEnum.AXIS;
                part.Modify();
                StatusReporter.ReportStatus(string.Format(RES.Tekla_Analysis_Properties_Updated_For_Member, member.Name));
            }   
        }

        /// <summary>
        /// Uses the same unmapped-GUID condition as plates, then aligns the part's axis location,
        /// axis offsets and analysis class with the member.
        /// </summary>
        private void UpdateBeamProperties(Member member, AnalysisPart part, Part modelItem)
        {
            if (string.IsNullOrEmpty(Synchronization.GetMemberName(modelItem.Identifier.GUID) ??
                                     Synchronization.GetMember2DName(modelItem.Identifier.GUID)))
            {
                // The current axis location is saved before it is overwritten, so the comparison
                // below can tell whether the part already matches the member.
                var storedAxisLocation = part.AnalysisPartPositionProperties.AxisLocation;
                part.AnalysisPartPositionProperties.AxisLocation = AnalysisPartPositionProperties.AxisLocationEnum
                    .NEUTRAL_AXIS;
                part.AnalysisPartPositionProperties.KeepAxis = AnalysisModel.KeepAxisEnum.AXIS;
                var axisLocation = MemberSystemLineAlignmentConverter.GetAxisLocationEnum(member);
                // Only the Column role maps to the COLUMN class, and every other role is analysed
                // as a beam.
                var analysisClass = member.Role == MemberRole.Column
                    ? AnalysisPartAnalysisProperties.AnalysisClassEnum.COLUMN
                    : AnalysisPartAnalysisProperties.AnalysisClassEnum.BEAM;
                // If the saved axis location equals the target and both offsets are within 0.0001
                // of Ey and Ez, the method returns without calling Modify. For example, offset Y
                // 50.00005 against Ey 50 differs by 0.00005 and counts as equal.
                if (storedAxisLocation == axisLocation &&
                    System.Math.Abs(part.AnalysisPartPositionProperties.AxisOffset.Y - member.Ey) < .0001 &&
                    System.Math.Abs(part.AnalysisPartPositionProperties.AxisOffset.Z -  member.Ez)< .0001) return;
                part.AnalysisPartAnalysisProperties.AnalysisClass = analysisClass;
                part.AnalysisPartPositionProperties.KeepAxis = AnalysisModel.KeepAxisEnum.AXIS;
                part.AnalysisPartPositionProperties.AxisLocation = axisLocation;
                part.AnalysisPartPositionProperties.AxisOffset.Y = member.Ey;
                part.AnalysisPartPositionProperties.AxisOffset.Z = member.Ez;
                part.Modify();
                StatusReporter.ReportStatus(string.Format(RES.Tekla_Analysis_Properties_Updated_For_Member, member.Name));
            }
        }
    }
}
