namespace Ralnelix.Tek.Core.TeklaLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Tek.Interfaces;

    /// <summary>
    /// Reads the CAD host's parametric profiles from "profitab.inp" in its profile database folder
    /// (the XS_PROFDB option). One profile per line, fields separated by '|':
    /// display name | prefix | profile shape | parameter string | image | parameters as
    /// name=default;name=default. Example: "Rectangular|P|Rectangular|h*b|p.bmp|h=300;b=200".
    /// Blank lines and lines starting with '#' are skipped.
    /// </summary>
    public class TeklaProfilesInpFileParser
    {
        public const string InpFileName = "profitab.inp";

        /// <summary>
        /// The profiles of the file in the folder; empty when there is no such file.
        /// </summary>
        public IEnumerable<TeklaParametericProfile> GetParametericProfiles(string profileDatabasePath)
        {
            var file = string.IsNullOrEmpty(profileDatabasePath) ? null : Path.Combine(profileDatabasePath, InpFileName);
            if (file == null || !File.Exists(file))
            {
                return new List<TeklaParametericProfile>();
            }

            return File.ReadAllLines(file)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0 && !x.StartsWith("#"))
                .Select(ParseLine)
                .Where(x => x != null)
                .ToList();
        }

        /// <summary>
        /// The profile of this display name (case ignored), else the profile whose prefix starts
        /// the section name and is followed by a number (the longest such prefix); when none
        /// matches, a profile of that name with no parameters and an unknown shape (callers read
        /// its name and parameters without a check).
        /// </summary>
        public TeklaParametericProfile GetParametricProfile(string teklaSectionName, string profileDatabasePath)
        {
            var none = new TeklaParametericProfile { DisplayName = teklaSectionName ?? string.Empty, ProfileShape = ProfileShape.Unknown, ParameterString = string.Empty, ProfilePrefix = string.Empty };
            if (string.IsNullOrEmpty(teklaSectionName))
            {
                return none;
            }

            var profiles = GetParametericProfiles(profileDatabasePath).ToList();
            return profiles.FirstOrDefault(x => x.DisplayName.Equals(teklaSectionName, StringComparison.OrdinalIgnoreCase))
                   ?? profiles.Where(x => !string.IsNullOrEmpty(x.ProfilePrefix)
                                          && teklaSectionName.Length > x.ProfilePrefix.Length
                                          && teklaSectionName.StartsWith(x.ProfilePrefix, StringComparison.OrdinalIgnoreCase)
                                          && char.IsDigit(teklaSectionName[x.ProfilePrefix.Length]))
                       .OrderByDescending(x => x.ProfilePrefix.Length)
                       .FirstOrDefault()
                   ?? none;
        }

        private static TeklaParametericProfile ParseLine(string line)
        {
            var fields = line.Split('|').Select(x => x.Trim()).ToArray();
            if (fields.Length < 6)
            {
                return null;
            }

            ProfileShape shape;
            if (!Enum.TryParse(fields[2], true, out shape))
            {
                shape = ProfileShape.Unknown;
            }

            var profile = new TeklaParametericProfile
            {
                DisplayName = fields[0],
                ProfilePrefix = fields[1],
                ProfileShape = shape,
                ParameterString = fields[3],
                ProfileImage = fields[4]
            };

            var id = 1;
            foreach (var pair in fields[5].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var nameValue = pair.Split('=');
                double value;
                double.TryParse(nameValue.Length > 1 ? nameValue[1].Trim() : "0", NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                profile.Parameters.Add(new ModelDataParameter(id++, nameValue[0].Trim(), value));
            }

            return profile;
        }
    }
}
