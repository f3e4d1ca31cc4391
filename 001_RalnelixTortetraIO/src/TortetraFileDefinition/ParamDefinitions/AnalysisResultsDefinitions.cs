/*
 * Reads member result tables from XML into per-member LinearResult series. LoadData checks the
 * table's "t" attribute, stores the target dictionary in a field and sends the first "obj" element
 * to one of four row loaders. Each loader walks the rows and finds the member's result through
 * GetCorrespondingMemberResult, which creates and registers a MemberResult the first time a member
 * appears. It then appends one value per column to parallel lists. Because the dictionary lives in
 * a field, LoadData must run before any loader, and each call replaces the target for later rows.
 */
using Ralnelix.Structural.Analysis.ModelData;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Tek.Utilities;
using System.Xml.Linq;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    public class AnalysisResultsDefinitions
    {
        public string ContainerName { get; } = "BasicResults.EP_ResultsTable.1";
        public string ContainerGuid { get; }= "{5E047655-38D6-11D5-A97E-000000000000}";

        private Dictionary<string, MemberResult> _resultCollection;
        private string _resultName;

        /// <summary>
        /// Compares without regard to case; container must not be null, since Equals is called on
        /// it.
        /// </summary>
        public bool CanParse(string container)
        {
            return container.Equals(this.ContainerName, StringComparison.OrdinalIgnoreCase);
        }

            /// <summary>
            /// Every exception is swallowed here, so a malformed row stops that table partway and
            /// the values already appended stay in the collection.
            /// </summary>
            public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, 
                XNamespace defFileNameSpace,Project project,string resultName,Dictionary<string,MemberResult> resultCollection)
        {
            try
            {
                // A table with no "t" attribute, or an empty one, returns before the fields are
                // set, so the collection from an earlier call stays as the target.
                var className = tableElement.Attributes("t").FirstOrDefault()?.Value ?? "";

                if (string.IsNullOrEmpty(className))
                    return;

                _resultName = resultName;
                _resultCollection = resultCollection;

                // Only the first "obj" descendant reaches the loaders; rows in any later obj are
                // not read.
                var tObj = tableElement.Descendants(nameSpace + "obj").FirstOrDefault();

                if (defTableElement != null)
                {
                    var defObject = defTableElement.Descendants(defFileNameSpace + "def_property").FirstOrDefault();
                    var defSubTable = defObject?.Descendants(defFileNameSpace + "def_subtable").FirstOrDefault();
                }

                // Class names not listed load nothing. The two shell layouts put the member name
                // in p0 and the coordinate in p1. The other two put the member key in p2 and the
                // coordinate in p4.
                switch (className)
                {
                    case "EP_BasicResults.EP_ResPropertyMember.1":
                        LoadMemberInternalForces(tObj, nameSpace, project);
                        break;
                    case "BasicResults.EP_ResItemDeformations.1":
                        LoadMemberDeformations(tObj, nameSpace, project);
                        break;
                    case "BasicResults.10.00.EP_InternalForces1D_Shell.1":
                        LoadMemberInternalForces_64(tObj, nameSpace, project);
                        break;
                    case "BasicResults.EP_Deformations1D_Shell.1":
                        LoadMemberDeformations_64(tObj, nameSpace, project);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Columns p6 to p11 fill Ux, Uy, Uz, Rx, Ry and Rz in that order. Each matched row appends
        /// one coordinate and six values.
        /// </summary>
        private void LoadMemberDeformations(XElement tableElement, XNamespace nameSpace, Project project)
        {
            foreach (var row in XmlHelpers.GetRows(tableElement, nameSpace))
            {
                string memberId = GetValue(row, 2);
                var linearResult = this.GetCorrespondingMemberResult(project, memberId);
                if (linearResult != null)
                {
                    // The relative coordinate is read from column p4, as in the internal forces.
                    linearResult.RelativeCoordinates.Add(GetValue(row, 4).ParseDoubleString());
                    linearResult.Ux.Add(GetValue(row, 6).ParseDoubleString());
                    linearResult.Uy.Add(GetValue(row, 7).ParseDoubleString());
                    linearResult.Uz.Add(GetValue(row, 8).ParseDoubleString());
                    linearResult.Rx.Add(GetValue(row, 9).ParseDoubleString());
                    linearResult.Ry.Add(GetValue(row, 10).ParseDoubleString());
                    linearResult.Rz.Add(GetValue(row, 11).ParseDoubleString());
                }
            }
        }

        /// <summary>
        /// Shell layout: p0 holds the member name, p1 the coordinate and p3 to p8 the three
        /// displacements and three rotations; p2 is not read.
        /// </summary>
        private void LoadMemberDeformations_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            foreach (var row in XmlHelpers.GetRows(tableElement, nameSpace))
            {
                var memberName = GetValue(row, 0);
                var CorrespondingMemberResult = this.GetCorrespondingMemberResult(project, memberName);
                if (CorrespondingMemberResult != null)
                {
                    CorrespondingMemberResult.RelativeCoordinates.Add(GetValue(row, 1).ParseDoubleString());
                    CorrespondingMemberResult.Ux.Add(GetValue(row, 3).ParseDoubleString());
                    CorrespondingMemberResult.Uy.Add(GetValue(row, 4).ParseDoubleString());
                    CorrespondingMemberResult.Uz.Add(GetValue(row, 5).ParseDoubleString());
                    CorrespondingMemberResult.Rx.Add(GetValue(row, 6).ParseDoubleString());
                    CorrespondingMemberResult.Ry.Add(GetValue(row, 7).ParseDoubleString());
                    CorrespondingMemberResult.Rz.Add(GetValue(row, 8).ParseDoubleString());
                }
            }
        }


        /// <summary>
        /// Columns p5 to p10 fill Fx, Fy, Fz, Mx, My and Mz. Rows whose p2 key is not a member in
        /// the project are skipped.
        /// </summary>
        private void LoadMemberInternalForces(XElement tableElement, XNamespace nameSpace, Project project)
        {
            foreach (var row in XmlHelpers.GetRows(tableElement, nameSpace))
            {
                string memberId = GetValue(row, 2);
                var CorrespondingMemberResult = this.GetCorrespondingMemberResult(project, memberId);
                if (CorrespondingMemberResult != null)
                {
                    CorrespondingMemberResult.RelativeCoordinates.Add(GetValue(row, 4).ParseDoubleString());
                    CorrespondingMemberResult.Fx.Add(GetValue(row, 5).ParseDoubleString());
                    CorrespondingMemberResult.Fy.Add(GetValue(row, 6).ParseDoubleString());
                    CorrespondingMemberResult.Fz.Add(GetValue(row, 7).ParseDoubleString());
                    CorrespondingMemberResult.Mx.Add(GetValue(row, 8).ParseDoubleString());
                    CorrespondingMemberResult.My.Add(GetValue(row, 9).ParseDoubleString());
                    CorrespondingMemberResult.Mz.Add(GetValue(row, 10).ParseDoubleString());
                }
            }
        }


        /// <summary>
        /// Shell layout for forces: p0 holds the name, p1 the coordinate and p3 to p8 the six force
        /// and moment components.
        /// </summary>
        private void LoadMemberInternalForces_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            foreach (var row in XmlHelpers.GetRows(tableElement, nameSpace))
            {
                var memberName = GetValue(row, 0);
                var CorrespondingMemberResult = this.GetCorrespondingMemberResult(project, memberName);
                if (CorrespondingMemberResult != null)
                {
                    CorrespondingMemberResult.RelativeCoordinates.Add(GetValue(row, 1).ParseDoubleString());
                    CorrespondingMemberResult.Fx.Add(GetValue(row, 3).ParseDoubleString());
                    CorrespondingMemberResult.Fy.Add(GetValue(row, 4).ParseDoubleString());
                    CorrespondingMemberResult.Fz.Add(GetValue(row, 5).ParseDoubleString());
                    CorrespondingMemberResult.Mx.Add(GetValue(row, 6).ParseDoubleString());
                    CorrespondingMemberResult.My.Add(GetValue(row, 7).ParseDoubleString());
                    CorrespondingMemberResult.Mz.Add(GetValue(row, 8).ParseDoubleString());
                }
            }
        }


        /// <summary>
        /// Matches the child whose local name is "p" plus the index, ignoring its namespace, so
        /// index 4 finds "p4". A missing element or "v" attribute gives the string "0", so an
        /// absent column reads as zero and an absent member key becomes "0".
        /// </summary>
        private static string GetValue(Row row, int index) => row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{index}"))?.Attributes("v").FirstOrDefault()?.Value ?? "0";

        /// <summary>
        /// Returns null when the key is not in project.Members or maps to something other than a
        /// Member, and the loaders then skip the row. Otherwise it reuses the entry under that key
        /// or adds a new MemberResult carrying the member's Id and an empty LinearResult. Rows for
        /// one member therefore accumulate into a single object across every table loaded into the
        /// same dictionary.
        /// </summary>
        private LinearResult GetCorrespondingMemberResult(Project project, string memberName)
        {
            if (!project.Members.ContainsKey(memberName))
                return null;

            var member = project.Members[memberName] as Member;
            if (member == null)
                return null;

            MemberResult memberResult;
            if (_resultCollection.ContainsKey(memberName))
                memberResult = _resultCollection[memberName];
            else
            {
                memberResult = new MemberResult
                {
                    MemberName = memberName,
                    MemberId = member.Id,
                    ResultsCollection = new LinearResult()
                };
                _resultCollection.Add(memberName, memberResult);
            }

            return memberResult.ResultsCollection;
        }
    }
}
