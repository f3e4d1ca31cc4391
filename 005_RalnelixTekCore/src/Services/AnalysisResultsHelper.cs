namespace Ralnelix.Tek.Core.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Tek.Interfaces;
    using RES = Ralnelix.Tek.Resources.Resources;

    /// <summary>
    /// The end reactions that an import writes to the CAD parts: the member results of the result
    /// set the user chose (ExchangeSettings.EndReactionType: load case, load combination or result
    /// class; ExchangeSettings.SelectedResults: its name).
    /// </summary>
    public class AnalysisResultsHelper
    {
        private readonly Project _project;
        private readonly ExchangeSettings _exchangeSettings;

        public AnalysisResultsHelper(Project project, ExchangeSettings exchangeSettings)
        {
            _project = project;
            _exchangeSettings = exchangeSettings;
        }

        public bool IsResultsAvailable()
        {
            return !_exchangeSettings.IgnoreEndReactions && GetResultCollection().Count > 0;
        }

        /// <summary>
        /// The chosen result set's member results; empty when nothing is chosen or it is not in
        /// the file.
        /// </summary>
        public Dictionary<string, MemberResult> GetResultCollection()
        {
            var type = _exchangeSettings.EndReactionType;
            var collection = type == RES.Load_case ? _project.LoadCaseLinearResultsCollection
                : type == RES.Load_combination ? _project.LoadCombinationLinearResultsCollection
                : type == RES.Result_class ? _project.ResultClassLinearResultsCollection
                : null;
            var selected = _exchangeSettings.SelectedResults;
            return collection != null && selected != null && collection.ContainsKey(selected)
                ? collection[selected]
                : new Dictionary<string, MemberResult>();
        }

        /// <summary>
        /// The member's end values (EndReactionProperty names; 1 = start, 2 = end), or null when
        /// the chosen set has no results for it.
        /// </summary>
        public Dictionary<string, double> GetResult(Member member)
        {
            var memberResults = GetResultCollection().Values;
            var memberResult = memberResults.FirstOrDefault(x => x.MemberName == member.Name)
                               ?? memberResults.FirstOrDefault(x => x.MemberId == member.Id);
            var result = memberResult?.ResultsCollection;
            if (result == null || !result.Fx.Any())
            {
                return null;
            }

            var values = new Dictionary<string, double>();
            void Add(EndReactionProperty start, EndReactionProperty end, List<double> list)
            {
                if (list.Any())
                {
                    values.Add(start.ToString(), list.First());
                    values.Add(end.ToString(), list.Last());
                }
            }

            Add(EndReactionProperty.Shear1, EndReactionProperty.Shear2, result.Fy);
            Add(EndReactionProperty.ShearZ1, EndReactionProperty.ShearZ2, result.Fz);
            Add(EndReactionProperty.Moment1, EndReactionProperty.Moment2, result.Mz);
            Add(EndReactionProperty.MomentY1, EndReactionProperty.MomentY2, result.My);
            Add(EndReactionProperty.Axial1, EndReactionProperty.Axial2, result.Fx);
            Add(EndReactionProperty.Torsion1, EndReactionProperty.Torsion2, result.Mx);
            // Compression is the negative part of the axial force.
            Add(EndReactionProperty.AxialComp1, EndReactionProperty.AxialComp2, result.Fx.Select(x => x < 0 ? -x : 0.0).ToList());
            return values;
        }
    }
}
