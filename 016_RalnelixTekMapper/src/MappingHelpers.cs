/*
 * Matches material and cross-section names between the Tekla and Sept naming held in
 * MaterialMapping and CrossSectionMapping. It does this by turning each name into numbers and
 * comparing them within a fixed tolerance. IdentifyingMaterial compares one grade number per name.
 * IdentifyingCrossSection first narrows the catalog to family types mapped from the profile's
 * alphabetic part, then ranks candidates by how many numbers they share with the profile. The list
 * comparers and Equal/NotEqual supply the tolerant comparisons, and SaveReplacing writes XML over
 * a file through a temporary copy.
 */
namespace Ralnelix.Tek.Mapper
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;

    #endregion

    public class MappingHelpers
    {
        /// <summary>
        /// Absolute tolerance for every double comparison here. Equal accepts a difference of
        /// exactly this much, but IdentifyingMaterial uses a strict less-than, so such a grade
        /// difference is rejected there.
        /// </summary>
        private const double Tolerance = 0.0001;

        /// <summary>
        /// Writes the document to a temporary file first and replaces the old file, read-only or
        /// not, only after that write succeeds, so a failed save keeps the previous file. A
        /// failure is passed on; the temporary file is removed either way.
        /// </summary>
        internal static void SaveReplacing(XDocument doc, string filePath)
        {
            var tempPath = filePath + ".tmp";
            try
            {
                doc.Save(tempPath);
                if (File.Exists(filePath))
                {
                    // File.Replace refuses a read-only destination, so the attributes are cleared
                    // first. The null backup name means no copy of the old file is kept.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Replace(tempPath, filePath, null);
                }
                else
                {
                    File.Move(tempPath, filePath);
                }
            }
            finally
            {
                // After a successful Replace or Move the temporary file no longer exists, so this
                // deletes it only when an earlier step threw.
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
            }
        }

        public static List<MaterialMapping> IdentifyingMaterial(IDictionary<string, MaterialMapping[]> mappings, string materialName, string type, ActionType actionType)
        {
            var referenceSpec = materialName.GetSpecification();
            var isSteel = type.Equals(MaterialType.Steel.ToString(), StringComparison.OrdinalIgnoreCase);
            // For steel the first number is the grade, otherwise the last: a specification {235,
            // 2} gives 235 for steel and 2 for any other type. An empty specification gives 0.
            var grade = isSteel ? referenceSpec.FirstOrDefault() : referenceSpec.LastOrDefault();
            // Rows are deduplicated by the Tekla name when exporting to Tekla, and by the Sept
            // name for any other action.
            Func<MaterialMapping, string> keyFunc = actionType == ActionType.ExportToTekla ? (Func<MaterialMapping, string>) (m => m.TeklaMaterial) : (mapping => mapping.SeptMaterial);

            // Each mapping is paired with its dictionary key, and its grade is read from that key
            // with the same first-or-last rule. Rows survive when their category equals type,
            // ignoring case. Among rows sharing a target name, the first in enumeration order is
            // kept.
            return mappings.SelectMany(x => x.Value, (x, y) => new { x, y })
                    .Select(a => new { a, tempSpec = a.x.Key.GetSpecification() })
                    .Select(a => new { a, tempGrade = isSteel ? a.tempSpec.FirstOrDefault() : a.tempSpec.LastOrDefault() })
                    .Where(a => a.a.a.y.MaterialCategory.Equals(type, StringComparison.OrdinalIgnoreCase) && Math.Abs(grade - a.tempGrade) < Tolerance)
                    .Select(a => a.a.a.y)
                    .GroupBy(x => keyFunc(x))
                    .Select(x => x.First()).ToList();
        }

        /// <summary>
        /// Numbers are compared exactly, in order, with SequenceEqual and not within Tolerance. The
        /// alphabetic parts returned through the out parameters are ignored.
        /// </summary>
        public static bool IsProperMatch(string profileName, string mappedProfileName)
        {
            string referenceProfileName;
            var specification = profileName.GetSpecificationWithAlphabets(out referenceProfileName);

            string septSection;
            var seqmentList = mappedProfileName.GetSpecificationWithAlphabets(out septSection);

            return specification.SequenceEqual(seqmentList);
        }

        public static List<CrossSectionMapping> IdentifyingCrossSection(string profileName, ICrossSectionDatabase crossSectionDatabase, ActionType actionType)
        {
            string referenceSection;
            var specs = profileName.GetSpecificationWithAlphabets(out referenceSection);
            var filteredDictionary = new Dictionary<int, List<CrossSectionMapping>>();
            // A TORTETRA export searches the TORTETRA catalog; every other action searches the
            // Tekla catalog.
            var crossSectionDictionary = actionType == ActionType.ExportToTORTETRA ? crossSectionDatabase.GetTortetraSections() : crossSectionDatabase.GetTeklaSections();

            if (crossSectionDictionary == null || !crossSectionDictionary.Any())
            {
                return new List<CrossSectionMapping>();
            }

            try
            {
                // Family types are ordered by GetMatchCount against the profile's alphabetic part,
                // highest first. Only catalog rows in these families are examined.
                var familyTypes = GetFamilyTypes(referenceSection, crossSectionDatabase.GetFamilyMappings(), actionType).ToList();
                var filteredSections = GetSections(familyTypes, crossSectionDictionary);

                foreach (var filteredSection in filteredSections)
                {
                    string temp;
                    var referenceString = filteredSection.Value.SeptSectionName;
                    if (actionType == ActionType.ExportToTekla)
                    {
                        referenceString = filteredSection.Value.TeklaSectionName;
                    }

                    // When exporting to TORTETRA, rows without a positive Sept catalog id are
                    // skipped before any matching.
                    if (actionType == ActionType.ExportToTORTETRA && filteredSection.Value.SeptCatalogId <= 0)
                    {
                        continue;
                    }

                    var isMatched = false;
                    var secSeqmentList = referenceString.GetSpecificationWithAlphabets(out temp);

                    // An exact, same-length match discards all earlier candidates and is stored
                    // under its number count.
                    if (CheckListsEqual(secSeqmentList, specs))
                    {
                        filteredDictionary.Clear();
                        AddToDictionary(filteredDictionary, secSeqmentList.Count, filteredSection.Value);
                        isMatched = true;
                    }
                    else
                    {
                        int matchCount;
                        // Rows sharing at least one number are bucketed by how many they share.
                        // For a profile {200, 100, 5}, a row {200, 100, 8} lands under 2 and a row
                        // {200, 50, 8} under 1.
                        if (CheckListsSimilar(secSeqmentList, specs, out matchCount))
                        {
                            // A count equal to both lengths means every number found a partner in
                            // some order, such as {100, 200} against {200, 100}.
                            if (matchCount == secSeqmentList.Count && matchCount == specs.Count)
                            {
                                filteredDictionary.Clear();
                                AddToDictionary(filteredDictionary, matchCount, filteredSection.Value);
                                isMatched = true;
                            }
                            AddToDictionary(filteredDictionary, matchCount, filteredSection.Value);
                        }
                    }

                    // The scan stops at a match only if no other family type scores a higher
                    // GetMatchCount against the profile's section than this row's own alphabetic
                    // part.
                    if (isMatched && !familyTypes.Any(x => !x.Equals(temp) && x.GetMatchCount(referenceSection) > temp.GetMatchCount(referenceSection)))
                    {
                        break;
                    }
                }

                // The bucket with the highest count wins. If nothing shared a number, every row in
                // the matching families is returned. An exception yields an empty list.
                return filteredDictionary.Count != 0 ?
                    filteredDictionary.OrderByDescending(x => x.Key).FirstOrDefault().Value :
                    filteredSections.Select(sec => sec.Value).ToList();
            }
            catch (Exception)
            {
            }

            return new List<CrossSectionMapping>();
        }

        private static ICollection<string> GetFamilyTypes(string referenceSection, IEnumerable<CrossSectionFamilyMapping> familyMappings, ActionType actionType)
        {
            // For a TORTETRA export the Tekla type is the lookup key and the Sept type the result;
            // other actions use the reverse.
            return familyMappings
                    .Select(family => new { family, key = (actionType == ActionType.ExportToTORTETRA ? family.TeklaSectionType : family.SeptSectionType).ToLowerInvariant() })
                    .Where(a => a.key.Equals(referenceSection)).Select(a => (actionType == ActionType.ExportToTORTETRA ? a.family.SeptSectionType : a.family.TeklaSectionType).ToLowerInvariant())
                    .OrderByDescending(x => x.GetMatchCount(referenceSection))
                    .ToList();
        }

        private static IList<KeyValuePair<string, CrossSectionMapping>> GetSections(ICollection<string> familyTypes, IDictionary<string, CrossSectionMapping> mappingDictionary)
        {
            // A row qualifies when the alphabetic part of its lower-cased key is one of the family
            // types.
            return mappingDictionary.Where(row =>
            {
                string section;
                row.Key.ToLowerInvariant().GetSpecificationWithAlphabets(out section);
                return familyTypes.Contains(section);
            }).ToList();
        }

        private static void AddToDictionary(IDictionary<int, List<CrossSectionMapping>> filteredCrossSection, int similarCount, CrossSectionMapping row)
        {
            // Each bucket is created on first use, so a count key holds every row added with that
            // count, in insertion order.
            if (!filteredCrossSection.ContainsKey(similarCount))
            {
                filteredCrossSection.Add(similarCount, new List<CrossSectionMapping>());
            }
            filteredCrossSection[similarCount].Add(row);
        }

        /// <summary>
        /// Checks both list are similar.
        /// </summary>
        /// <param name="list1">The list1.</param>
        /// <param name="list2">The list2.</param>
        /// <param name="similarCount">The similarCount.</param>
        /// <returns></returns>
        public static bool CheckListsSimilar(IList<double> list1, IList<double> list2, out int similarCount)
        {
            // Maps each index of list2 to the first index of list1 that equals it; an index of
            // list2 already taken is skipped and the search goes on, so each list2 value is counted
            // at most once. Example: {10, 10} against {10, 5} gives a count of 1.
            var filteredDictionary = new Dictionary<int, int>();

            for (var index = 0; index < list1.Count; index++)
            {
                for (var index2 = 0; index2 < list2.Count; index2++)
                {
                    if (Equal(list1[index], list2[index2]))
                    {
                        if (filteredDictionary.ContainsKey(index2))
                        {
                            continue;
                        }
                        filteredDictionary.Add(index2, index);
                        break;
                    }
                }
            }
            // The count never exceeds the shorter list's length; the result is false only when
            // nothing matched.
            similarCount = filteredDictionary.Count;
            return similarCount != 0;
        }

        /// <summary>
        /// Checks both list are equal.
        /// </summary>
        /// <param name="list1">The list1.</param>
        /// <param name="list2">The list2</param>
        /// <returns></returns>
        public static bool CheckListsEqual(IList<double> list1, IList<double> list2)
        {
            var isEqual = false;
            // Lists of different lengths are never equal, and two empty lists are equal. The
            // comparison is positional, so {100, 50} against {50, 100} is false.
            if (list1.Count == list2.Count)
            {
                for (int index = 0; index < list1.Count; index++)
                {
                    if (NotEqual(list1[index], list2[index]))
                    {
                        return false;
                    }
                }
                isEqual = true;
            }
            return isEqual;
        }

        public static bool Equal(double a, double b)
        {
            // The bound is inclusive: 2.0 and 2.00005 compare equal.
            return Math.Abs(a - b) <= Tolerance;
        }

        public static bool NotEqual(double a, double b)
        {
            // This is the exact complement of Equal.
            return Math.Abs(a - b) > Tolerance;
        }
    }
}
