using CSInfrastructure.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results
{
    /// <summary>
    /// Base for results. The name fields reject null or whitespace values when set, but stay null
    /// until they are assigned.
    /// </summary>
    public abstract class SenResultBase
    {
        private string _name;
        private string _memberName;
        private string _loadTypeName;

        /// <summary>
        /// gets or sets the <see cref="LoadGroup"/>
        /// </summary>
        public LoadGroup LoadGroup { get; set; }


        /// <summary>
        /// gets or sets the Name
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = Guard.IsNotNullOrWhiteSpace(value, nameof(value));
        }

        /// <summary>
        /// gets or sets the MemberName
        /// </summary>
        public string MemberName
        {
            get => _memberName;
            set => _memberName = Guard.IsNotNullOrWhiteSpace(value,nameof(value));
        }


        /// <summary>
        /// gets or sets the LoadTypeName
        /// </summary>
        public string LoadTypeName
        {
            get => _loadTypeName;
            set => _loadTypeName = Guard.IsNotNullOrWhiteSpace(value, nameof(value));
        }

        /// <summary>
        /// Starts with a non-empty default, so this field is never blank, unlike the other names.
        /// </summary>
        private string loadTypeDescription = "Not specified";
        /// <summary>
        /// gets the LoadTypeDescription
        /// </summary>
        public string LoadTypeDescription
        {
            get => loadTypeDescription;
            set => loadTypeDescription = Guard.IsNotNullOrWhiteSpace(value, nameof(value));
        }

        /// <summary>
        /// gets the <see cref="CoordinateSystem"/> the result is reported in
        /// </summary>
        public CoordinateSystem CoordinateSystem { get; set; }

        protected SenResultBase() { }

    }
}
