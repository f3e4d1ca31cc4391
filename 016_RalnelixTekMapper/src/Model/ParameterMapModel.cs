/*
 * Represents one cross-section parameter and the choice of which existing numeric parameter, or a
 * user-entered Custom value, supplies it. The constructor builds fresh renumbered copies of the
 * positive numeric parameters, converting them with ToTeklaLength unless the direction is
 * ToTortetra, then appends Custom and preselects by name. Value reads and writes the selected
 * copy, and validation requires a positive value only for ToTortetra.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Mapper.Model
{
    using Resources = Ralnelix.Tek.Resources.Resources;

    public class ParameterMapModel : BindableBase, IDataErrorInfo
    {
        private ModelDataParameter _selectedParameter;

        public string CrossSectionParameter { get; set; }
        public List<ModelDataParameter> ExistingParameters { get; set; }

        public ModelDataParameter SelectedParameter
        {
            get { return _selectedParameter; }
            set
            {
                _selectedParameter = value;
                RaisePropertyChanged(() => SelectedParameter);
                RaisePropertyChanged(() => Value);
                RaisePropertyChanged(() => CanEdit);
            }
        }

        /// <summary>
        /// Only the appended Custom entry may be edited by the user.
        /// </summary>
        public bool CanEdit { get { return SelectedParameter != null && SelectedParameter.Name == "Custom"; } }
        public ActionType ActionType { get; private set; }

        public double Value
        {
            get
            {
                // Parsed from the value's string form; returns 0 when nothing is selected.
                return _selectedParameter == null ? 0.0 : _selectedParameter.ParameterValue.ToString().ParseDoubleString();
            }
            set
            {
                if (_selectedParameter != null)
                {
                    // Writes to the copy held in ExistingParameters, not to the list passed to the
                    // constructor.
                    _selectedParameter.ParameterValue = value;
                }

                RaisePropertyChanged(() => Value);
            }
        }

        public string Error { get; } = Resources.Invalid_Parameter_Value_Error;

        public string this[string columnName]
        {
            get
            {
                // The column name is ignored: only ToTortetra demands that Value be above 0.
                return ActionType != ActionType.ToTortetra || Value > 0 ? null : Resources.Invalid_Parameter_Value_Error;
            }
        }

        public ParameterMapModel(string parameterName, string mappedParameterName, double value, List<ModelDataParameter> existingParameters, ActionType actionType)
        {
            CrossSectionParameter = parameterName;
            ActionType = actionType;

            var counter = 0;

            // Keeps Double and Integer parameters above 0 and renumbers them from 0, so two kept
            // parameters get ids 0 and 1 and Custom gets 2.
            ExistingParameters = existingParameters.Where(x => (x.Type == ParameterValueType.Double || x.Type == ParameterValueType.Integer) && (double)x.ParameterValue > 0).Select(x =>
            {
                var parameterValue = actionType == ActionType.ToTortetra ? (double)x.ParameterValue : MetricConverters.ToTeklaLength((double)x.ParameterValue);
                return new ModelDataParameter(counter++, x.Name, parameterValue);
            }).ToList();

            var customParameter = new ModelDataParameter(counter, "Custom", value);
            ExistingParameters.Add(customParameter);
            // The name match is exact and case-sensitive; with no match, Custom holding the given
            // value is selected.
            SelectedParameter = ExistingParameters.FirstOrDefault(x => x.Name.Equals(mappedParameterName)) ?? customParameter;
        }
    }
}
