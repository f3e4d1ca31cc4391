/*
 * Exposes the options of an exchange as bindable bool properties that write straight through to
 * the ExchangeSettings taken from the settings provider in the constructor, so the view model
 * holds no copy of its own. Reflection over the Display attributes turns the same properties into
 * a list of options. GetPropertyDisplayNameValuesOfType renders that list as name and enum-text
 * pairs, and LogUserConfiguration writes those pairs to the status reporter, one line per option.
 * Adding an option takes only a new bool property with a Display attribute; the list and the log
 * pick it up without further code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Ralnelix.Tek.Interfaces;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Application.ViewModel
{
    using Resources = global::Ralnelix.Tek.Resources.Resources;

    /// <summary>
    /// The Yes/No options of an exchange, bound by the main window. Each one reads and writes the
    /// shared ExchangeSettings; its display name and description come from the resources.
    /// </summary>
    public class ExchangeSettingsViewModel : BindableBase
    {
        public ExchangeSettingsViewModel(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            // The provider is resolved once here. When it resolves to null, ExchangeSettings stays
            // null, and every option's getter and setter then throws a NullReferenceException.
            ExchangeSettings = ComponentProvider.Resolve<ISettingsProvider>()?.ExchangeSettings;
        }

        /// <summary>
        /// Kept so LogUserConfiguration can resolve the status reporter at the time of logging
        /// rather than at construction.
        /// </summary>
        private IComponentProvider ComponentProvider { get; }
        private ExchangeSettings ExchangeSettings { get; }

        /// <summary>
        /// Name and Description are resource keys, not texts: with ResourceType set,
        /// DisplayAttribute.GetName looks the name up in Resources, so changing a resource entry
        /// changes the label that is both shown and logged.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Delete_Entities), Description = nameof(Resources.Delete_Entities_Description))]
        public bool DeleteMembers
        {
            get { return ExchangeSettings.DeleteMembers; }
            // The value goes to the settings before the change notification, so a binding that
            // reacts to it already reads the new value; every option below follows the same
            // pattern.
            set { ExchangeSettings.DeleteMembers = value; RaisePropertyChanged(() => DeleteMembers); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_UnchangedMembers), Description = nameof(Resources.Ignore_UnchangedMembers_Description))]
        public bool IgnoreUnchangedMembers
        {
            get { return ExchangeSettings.IgnoreUnchangedMembers; }
            set { ExchangeSettings.IgnoreUnchangedMembers = value; RaisePropertyChanged(() => IgnoreUnchangedMembers); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Walls), Description = nameof(Resources.Ignore_Walls_Description))]
        public bool IgnoreWalls
        {
            get { return ExchangeSettings.IgnoreWalls; }
            set { ExchangeSettings.IgnoreWalls = value; RaisePropertyChanged(() => IgnoreWalls); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Slabs), Description = nameof(Resources.Ignore_Slabs_Description))]
        public bool IgnoreSlabs
        {
            get { return ExchangeSettings.IgnoreSlabs; }
            set { ExchangeSettings.IgnoreSlabs = value; RaisePropertyChanged(() => IgnoreSlabs); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Openings), Description = nameof(Resources.Ignore_Openings_Description))]
        public bool IgnoreOpenings
        {
            get { return ExchangeSettings.IgnoreOpenings; }
            set { ExchangeSettings.IgnoreOpenings = value; RaisePropertyChanged(() => IgnoreOpenings); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Supports), Description = nameof(Resources.Ignore_Supports_Description))]
        public bool IgnoreSupports
        {
            get { return ExchangeSettings.IgnoreSupports; }
            set { ExchangeSettings.IgnoreSupports = value; RaisePropertyChanged(() => IgnoreSupports); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_RigidArms), Description = nameof(Resources.Ignore_RigidArms_Description))]
        public bool IgnoreRigidArms
        {
            get { return ExchangeSettings.IgnoreRigidArms; }
            set { ExchangeSettings.IgnoreRigidArms = value; RaisePropertyChanged(() => IgnoreRigidArms); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Member_Releases), Description = nameof(Resources.Ignore_Member_Releases_Description))]
        public bool IgnoreMemberRelease
        {
            get { return ExchangeSettings.IgnoreMemberRelease; }
            set { ExchangeSettings.IgnoreMemberRelease = value; RaisePropertyChanged(() => IgnoreMemberRelease); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_Reinforcements), Description = nameof(Resources.Ignore_Reinforcements_Description))]
        public bool IgnoreReinforcements
        {
            get { return ExchangeSettings.IgnoreReinforcements; }
            set { ExchangeSettings.IgnoreReinforcements = value; RaisePropertyChanged(() => IgnoreReinforcements); }
        }

        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.Ignore_End_Reactions), Description = nameof(Resources.Ignore_End_Reactions_Description))]
        public bool IgnoreEndReactions
        {
            get { return ExchangeSettings.IgnoreEndReactions; }
            set { ExchangeSettings.IgnoreEndReactions = value; RaisePropertyChanged(() => IgnoreEndReactions); }
        }

        /// <summary>
        /// The options: each property named by a Display attribute, with that attribute.
        /// </summary>
        public static IEnumerable<(PropertyInfo Property, DisplayAttribute Display)> Options =>
            from property in typeof(ExchangeSettingsViewModel).GetProperties()
            let display = property.GetCustomAttributes(typeof(DisplayAttribute), true).OfType<DisplayAttribute>().FirstOrDefault()
            where display != null
            select (property, display);

        /// <summary>
        /// One pair per option: its display name and its value as a member of T, false being
        /// T's 0 and true its 1 (for YesNo: "No"/"Yes").
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetPropertyDisplayNameValuesOfType<T>() where T : struct
        {
            // GetProperties also returns static properties, but Options itself carries no Display
            // attribute, so only the options remain, and the bool filter keeps the cast to bool
            // valid. Enum.ToObject throws an ArgumentException when T is a struct that is not an
            // enum.
            return from option in Options
                   where option.Property.PropertyType == typeof(bool)
                   select new KeyValuePair<string, string>(option.Display.GetName(),
                       Enum.ToObject(typeof(T), (bool)option.Property.GetValue(this) ? 1 : 0).ToString());
        }

        /// <summary>
        /// Writes the options of the run that starts into the log.
        /// </summary>
        public void LogUserConfiguration()
        {
            // The reporter is resolved on each call. When none resolves, the options are still
            // read but nothing is logged. Each logged line is the option's display name, a colon
            // and its value text.
            var statusReporter = ComponentProvider.Resolve<IStatusReporterService>();
            foreach (var setting in GetPropertyDisplayNameValuesOfType<YesNo>())
                statusReporter?.LogStatus(setting.Key + ": " + setting.Value);
        }
    }
}
