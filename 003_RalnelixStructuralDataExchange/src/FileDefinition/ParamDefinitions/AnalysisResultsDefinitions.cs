/*
 * Reads analysis result tables from an exchange XML file into result objects, choosing a loader
 * from each table's type attribute for 1D member forces, 1D member deformations, support reactions
 * or 2D member (surface) forces. Every loader walks the table's rows and reads cells through
 * GetValue, which finds cell pN by column index and yields "0" when the cell is absent; numbers
 * are parsed with the invariant culture. One LoadData overload writes into the project's Linear,
 * Surface and Nodal results collections. The other appends into a caller-supplied dictionary,
 * which it stores in _resultCollection for GetCorrespondingMemberResult. The _64 loaders read the
 * same quantities from a different column layout, and GetContentToWrite returns null.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using BaseClasses;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Ralnelix.Structural.ModelData;
    using Interfaces;
    using Utilities;
    using Utils;

    /// <summary>
    /// Implements IParamDefinition for a single result container. Its only state is
    /// _resultCollection and the injected XmlConstants, so an instance can serve many tables as
    /// long as each result-name LoadData call passes the dictionary it wants filled.
    /// </summary>
    internal class AnalysisResultsDefinitions : IParamDefinition
    {
        /// <summary>
        /// Reference to the dictionary passed to the result-name LoadData overload.
        /// GetCorrespondingMemberResult reads entries from it and adds entries to it, so the caller
        /// sees new entries directly. It stays null until that overload gets past its type check,
        /// and it keeps the previous dictionary when a later call returns early.
        /// </summary>
        private Dictionary<string, MemberResult> _resultCollection;

        /// <summary>
        /// Can parse the specified container name.
        /// </summary>
        /// <param name="container">Definition container name</param>
        /// <returns>Operation status</returns>
        public bool CanParse(string container)
        {
            // Uses a case-insensitive ordinal comparison against ContainerName, so
            // "basicresults.ep_resultstable.1" also matches. A null container throws here because
            // Equals is called on it.
            return container.Equals(this.ContainerName, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Supplies the element and attribute names used by every path: the type attribute, the obj
        /// element, the value attribute read by GetValue and the names passed to GetRows. It must
        /// be assigned before any LoadData call, because each path dereferences it.
        /// </summary>
        public IXmlConstants XmlConstants { get; set; }
        public string ContainerName { get; } = "BasicResults.EP_ResultsTable.1";
        public string ContainerGuid { get; } = "{5E047655-38D6-11D5-A97E-000000000000}";

        /// <summary>
        /// Load data from definition file
        /// </summary>
        /// <param name="tableElement">analysis result table element</param>
        /// <param name="nameSpace">namespace of analysis result file</param>
        /// <param name="defTableElement">definition file table element</param>
        /// <param name="defFileNameSpace">definition file namespace</param>
        /// <param name="project">project object to load data into</param>
        public void LoadData(
            XElement tableElement,
            XNamespace nameSpace,
            XContainer defTableElement,
            XNamespace defFileNameSpace,
            Project project,
            ProjectCollectionBase<ProjectObjectBase> projectCollectionBase)
        {
        }

        /// <summary>
        /// Loads end-reaction style results into a caller-owned dictionary keyed by member name
        /// rather than into the project's own result collections. The project is consulted only to
        /// resolve member names and their ids.
        /// </summary>
        public void LoadData(
            XElement tableElement,
            XNamespace nameSpace,
            XContainer defTableElement,
            XNamespace defFileNameSpace,
            Project project, string resultName,
            Dictionary<string, MemberResult> resultCollection)
        {
            // Any exception, for instance a FormatException from a cell that is not a number, is
            // swallowed here. A bad row therefore ends the rest of the table, while the rows
            // already stored stay in the dictionary.
            try
            {
                // The table's type name comes from its first attribute named by EnumTypeElement. A
                // table without that attribute, or with an empty value, returns before
                // _resultCollection is replaced.
                var resultTypeNameAttribute = tableElement.Attributes(this.XmlConstants.EnumTypeElement).FirstOrDefault();
                var ftTypeName = resultTypeNameAttribute?.Value;
                if (string.IsNullOrEmpty(ftTypeName))
                {
                    return;
                }

                // Stored before dispatch because the end-reaction loaders reach the dictionary
                // only through GetCorrespondingMemberResult, which takes no dictionary argument.
                _resultCollection = resultCollection;

                // Get parameter element.
                var param = tableElement.Descendants(nameSpace + this.XmlConstants.ObjElement).FirstOrDefault();

                // Get property element in definition file.
                if (defTableElement != null)
                {
                    var propertyElement = defTableElement.Descendants(defFileNameSpace + XmlConstants.DefPropertyElement).FirstOrDefault();
                    var subtable = propertyElement?.Descendants(defFileNameSpace + XmlConstants.DefSubTableElement).FirstOrDefault();
                }

                // Cases are matched with exact, case-sensitive string comparison, and a type name
                // not listed loads nothing and returns normally. param is the first obj element
                // below the table, and it is null when there is none.
                switch (ftTypeName)
                {
                    case "EP_BasicResults.EP_ResPropertyMember.1":
                        // 14-      Structural~BasicResults~EP_ResPropertyMember.1~Analysis Table
                        // 16-      Structural~BasicResults~EP_ResPropertyReactionNode.1~Analysis Table
                        LoadMemberEndReactionInternalForces(param, nameSpace, project);
                        break;

                    case "BasicResults.EP_ResItemDeformations.1":
                        // 14-      Structural~BasicResults~EP_ResItemDeformations.1~Analysis Table
                        // 16-      Structural~BasicResults~EP_ResItemReactionsNode.1~Analysis Table
                        LoadMemberEndReactionDeformations(param, nameSpace, project);
                        break;
                    // The two _64 cases read the same quantities as the cases above, but from a
                    // layout with the member name in p0 and the position in p1.
                    case "BasicResults.10.00.EP_InternalForces1D_Shell.1":
                        // 64-      Structural~BasicResults~EP_ResPropertyMember.1~Analysis Table
                        LoadMemberEndReactionInternalForces_64(param, nameSpace, project);
                        break;
                    case "BasicResults.EP_Deformations1D_Shell.1":
                        // 64-      Structural~BasicResults~EP_ResecEP_ItemDeformations.1~Analysis Table
                        LoadMemberEndReactionDeformations_64(param, nameSpace, project);
                        break;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
        /// <summary>
        /// Returns null whatever the arguments, so this definition produces no element when content
        /// is written out.
        /// </summary>
        public XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings, DataConversionSettings convertorSettings, params string[] args)
        {
            return null;
        }

        /// <summary>
        /// Loads a result table straight into the project's LinearResultsCollection,
        /// SurfaceResultsCollection or NodalResultsCollection, choosing one of eight loaders by the
        /// table's type name. Each loader skips rows whose names or load cases the project does not
        /// know.
        /// </summary>
        public void LoadData(
            XElement tableElement,
            XNamespace nameSpace,
            XContainer defTableElement,
            XNamespace defFileNameSpace,
            Project project,
            DataConversionSettings converterSettings)
        {
            // As in the other overload, any exception ends loading of this table without being
            // reported. Rows stored before it remain in the project.
            try
            {
                var resultTypeNameAttribute = tableElement.Attributes(this.XmlConstants.EnumTypeElement).FirstOrDefault();
                // The null-coalesce and the emptiness check together mean that a missing attribute
                // and an empty attribute both end the call with nothing loaded.
                var ftTypeName = resultTypeNameAttribute?.Value ?? "";
                if (string.IsNullOrEmpty(ftTypeName))
                {
                    return;
                }

                // Get parameter element.
                var param = tableElement.Descendants(nameSpace + this.XmlConstants.ObjElement).FirstOrDefault();

                // Get property element in definition file.
                if (defTableElement != null)
                {
                    var propertyElement = defTableElement.Descendants(defFileNameSpace + XmlConstants.DefPropertyElement).FirstOrDefault();
                    var subtable = propertyElement?.Descendants(defFileNameSpace + XmlConstants.DefSubTableElement).FirstOrDefault();
                }

                // Ordinal, case-sensitive comparisons are checked in order; the first match wins,
                // and an unknown type name falls through every branch with nothing loaded. Several
                // type names also appear in the other overload's switch, but here they feed
                // project collections instead of the supplied dictionary.
                if (ftTypeName.Equals("EP_BasicResults.EP_ResPropertyMember.1"))
                {
                    // 14-      Structural~BasicResults~EP_ResPropertyMember.1~Analysis Table
                    // 16-      Structural~BasicResults~EP_ResPropertyReactionNode.1~Analysis Table
                    LoadMemberInternalForces(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.EP_ResItemDeformations.1"))
                {
                    // 14-      Structural~BasicResults~EP_ResItemDeformations.1~Analysis Table
                    // 16-      Structural~BasicResults~EP_ResItemReactionsNode.1~Analysis Table
                    LoadMemberDeformations(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.EP_ResItemReactionsNode.1"))
                {
                    // Support reactions in the layout where p0 holds the load case and p1 the
                    // support/target reference.
                    LoadNodalReactions(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.EP_ResPropertyMacro2DInternalForces.1"))
                {
                    // Surface internal forces, keyed by 2D member, load case and mesh node.
                    LoadMember2dInternalForces(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.10.00.EP_InternalForces1D_Shell.1"))
                {
                    // 64-      Structural~BasicResults~EP_ResPropertyMember.1~Analysis Table
                    LoadMemberInternalForces_64(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.EP_Deformations1D_Shell.1"))
                {
                    // 64-      Structural~BasicResults~EP_ResecEP_ItemDeformations.1~Analysis Table
                    LoadMemberDeformations_64(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.14.00.EP_Reactions_Shell.1"))
                {
                    // The same support reactions in the layout where p0 holds the reference and p1
                    // the load case.
                    LoadNodalReactions_64(param, nameSpace, project);
                }
                else if (ftTypeName.Equals("BasicResults.10.00.EP_InternalForces2D_Shell.1"))
                {
                    // Surface internal forces in the _64 column layout.
                    LoadMember2dInternalForces_64(param, nameSpace, project);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Reads surface internal forces. Columns are p0 member name, p1 load case, p4 node
        /// position, p5 to p7 node coordinates, and p9 to p16 the eight values; p2, p3 and p8 are
        /// not read. A row is used only when the project knows both the 2D member and the load
        /// case. A member's MemberSurfaceResult is created on its first row and reused for every
        /// later row and later table.
        /// </summary>
        private void LoadMember2dInternalForces(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);

            foreach (var row in rows)
            {
                // Get Member Name                
                var memberName = GetValue(row, 0);

                // Get node + Get node position                
                var loadCase = GetValue(row, 1);

                var nodePosition = GetValue(row, 4);

                MemberSurfaceResult memberResult = null;

                // Both keys must exist. A row naming an unknown member or load case is dropped
                // before any of its cells are parsed, so its numbers are never checked.
                if (project.Members2d.ContainsKey(memberName) && project.LoadCases.ContainsKey(loadCase))
                {
                    // Get mmeber from memberName
                    var member = project.Members2d[memberName];

                    if (member != null)
                    {
                        if (project.SurfaceResultsCollection.ContainsKey(memberName))
                        {
                            //get memberResult
                            memberResult = project.SurfaceResultsCollection[memberName];
                        }
                        else
                        {
                            //create memberResult
                            memberResult = new MemberSurfaceResult
                            {
                                MemberName = memberName,
                                MemberId = member.Id
                            };
                            // Added under the member name, so the ContainsKey test above finds it
                            // for the next row of the same member.
                            project.SurfaceResultsCollection.Add(memberName, memberResult);
                        }

                        // The member's result object is asked for its load-case entry, and a
                        // surface node entry is then fetched by position name and coordinates. The
                        // node's fields are assigned rather than appended, so if the same node
                        // entry is returned again, the later row's values replace the earlier
                        // ones.
                        var result = memberResult.GetSurfaceResults(loadCase);

                        // Parsing uses the invariant culture, so the decimal separator must be
                        // '.'. A missing cell yields "0" from GetValue and so a coordinate of 0,
                        // while a non-numeric cell throws and ends the table.
                        double xCoord = double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture);
                        double yCoord = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                        double zCoord = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                        //get node based on loadcase + Id


                        var surfaceNodeResult = result.GetSurfaceNodeResult(nodePosition, xCoord, yCoord, zCoord);

                        surfaceNodeResult.Mx = double.Parse(GetValue(row, 9), CultureInfo.InvariantCulture);
                        surfaceNodeResult.My = double.Parse(GetValue(row, 10), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Mxy = double.Parse(GetValue(row, 11), CultureInfo.InvariantCulture);

                        surfaceNodeResult.Vx = double.Parse(GetValue(row, 12), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Vy = double.Parse(GetValue(row, 13), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Nx = double.Parse(GetValue(row, 14), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Ny = double.Parse(GetValue(row, 15), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Nxy = double.Parse(GetValue(row, 16), CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Same as LoadMember2dInternalForces but for the _64 layout: p0 member, p1 node position,
        /// p2 to p4 coordinates, p5 load case and p6 to p13 the eight values, with no unread
        /// columns between them.
        /// </summary>
        private void LoadMember2dInternalForces_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);

            foreach (var row in rows)
            {
                // Get Member Name                
                var memberName = GetValue(row, 0);

                // Get node + Get node position                
                var loadCase = GetValue(row, 5);

                var nodePosition = GetValue(row, 1);

                MemberSurfaceResult memberResult = null;

                // As in the other surface loader, the member and the load case must both be known
                // before anything is parsed or created.
                if (project.Members2d.ContainsKey(memberName) && project.LoadCases.ContainsKey(loadCase))
                {
                    // Get mmeber from memberName
                    var member = project.Members2d[memberName];

                    if (member != null)
                    {
                        if (project.SurfaceResultsCollection.ContainsKey(memberName))
                        {
                            //get memberResult
                            memberResult = project.SurfaceResultsCollection[memberName];
                        }
                        else
                        {
                            //create memberResult
                            memberResult = new MemberSurfaceResult
                            {
                                MemberName = memberName,
                                MemberId = member.Id
                            };
                            project.SurfaceResultsCollection.Add(memberName, memberResult);
                        }

                        var result = memberResult.GetSurfaceResults(loadCase);

                        double xCoord = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                        double yCoord = double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture);
                        double zCoord = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                        //get node based on loadcase + Id

                        var surfaceNodeResult = result.GetSurfaceNodeResult(nodePosition, xCoord, yCoord, zCoord);

                        surfaceNodeResult.Mx = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                        surfaceNodeResult.My = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Mxy = double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture);

                        surfaceNodeResult.Vx = double.Parse(GetValue(row, 9), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Vy = double.Parse(GetValue(row, 10), CultureInfo.InvariantCulture);

                        surfaceNodeResult.Nx = double.Parse(GetValue(row, 11), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Ny = double.Parse(GetValue(row, 12), CultureInfo.InvariantCulture);
                        surfaceNodeResult.Nxy = double.Parse(GetValue(row, 13), CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Reads support reactions where p0 is the load case and p1 a 'support/target' reference;
        /// for example "S1/N4" splits into support S1 and target N4. Rows for a nodal support end
        /// up in NodalResultsCollection. Rows for a line support go either to a member's linear
        /// reactions or to its surface node reactions, depending on the support's Edge.
        /// </summary>
        private void LoadNodalReactions(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // get loadcase name
                var loadCase = GetValue(row, 0);

                // get nodal support name + node name
                var nodalNodeRef = GetValue(row, 1).Split('/');

                // Exactly one '/' is required. "S1" gives one part and "S1/N4/X" gives three, and
                // both rows are skipped.
                if (nodalNodeRef.Length != 2)
                {
                    continue;
                }

                // Get correct NodalSupport reference name + Nodal reference name
                var nodalSupportName = nodalNodeRef[0];
                var nodeRefName = nodalNodeRef[1];

                // The load case is checked before any support lookup, so rows for unknown load
                // cases never create result entries.
                if (!project.LoadCases.ContainsKey(loadCase))
                {
                    continue;
                }

                // The nodal test runs first, so a support name present in both NodalSupports and
                // LineSupports, with a target in Nodes, is treated as nodal. In the line branch
                // the target may be a 2D or a 1D member; which collection is indexed later depends
                // on Edge, not on where the name was found.
                var isNodalSupport = false;
                if (project.NodalSupports.ContainsKey(nodalSupportName) &&
                    project.Nodes.ContainsKey(nodeRefName))
                {
                    isNodalSupport = true;
                }
                else if (project.LineSupports.ContainsKey(nodalSupportName) &&
                         (project.Members2d.ContainsKey(nodeRefName) ||
                          project.Members.ContainsKey(nodeRefName)))
                {
                    // Is a Line Support.
                    //
                    // If the Edge field for the Line Support is -1 then this is a nodal
                    // reaction result for a 1D line support of a Member so should be
                    // added to the MemberLinearResults.
                    //
                    // If the Edge field for the Line Support is not -1 then this is an
                    // edge of a 2D member, use the edge number to match it to a Node1,
                    // Node2 etc in the Member2dGeometry for the member. Then need to grab
                    // the corresponding X, Y and Z surface node from the 
                    // MemberSurfaceResults ResultsTable and update that data.
                    isNodalSupport = false;
                }
                else
                {
                    // Nothing to write this result to.
                    continue;
                }


                if (isNodalSupport)
                {
                    // NodalSupport
                    // Get resultant supnodeResult from project
                    SupportNodalResult supNodeResult = null;

                    // A support key that maps to a null entry skips the row before any result
                    // object is created.
                    var supportRef = project.NodalSupports[nodalSupportName];
                    if (supportRef == null)
                    {
                        continue;
                    }

                    // Nodal results are keyed by the support name, not the node name, so all nodes
                    // under one support share one SupportNodalResult.
                    if (project.NodalResultsCollection.ContainsKey(nodalSupportName))
                    {
                        supNodeResult = project.NodalResultsCollection[nodalSupportName];
                    }
                    else
                    {
                        // Linear Result support does not exist. Create one and add to list.
                        supNodeResult = new SupportNodalResult
                        {
                            SupportName = nodalSupportName,
                            SupportId = supportRef.Id,
                        };
                        project.NodalResultsCollection.Add(nodalSupportName, supNodeResult);
                    }

                    // p2 is not read in this branch; p3 to p8 give Rx, Ry, Rz, Mx, My and Mz. The
                    // six fields are assigned, so if GetNodalResult returns the same object for a
                    // repeated support and load case, the later row wins.
                    var nodalResult = supNodeResult.GetNodalResult(loadCase);

                    // Retrieve data from row.
                    nodalResult.Rx = double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture);
                    nodalResult.Ry = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                    nodalResult.Rz = double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture);
                    nodalResult.Mx = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                    nodalResult.My = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                    nodalResult.Mz = double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture);
                }
                else
                {
                    // Line support branch: the row goes to a 1D member's linear reactions when
                    // Edge is -1, and otherwise to the surface reaction table of a 2D member's
                    // edge.
                    var lineSupport = project.LineSupports[nodalSupportName];
                    if (lineSupport == null)
                    {
                        continue;
                    }

                    if (lineSupport.Edge == -1)
                    {
                        MemberLinearResult memberResult = null;

                        var member = project.Members[nodeRefName];

                        // Keyed by the target member name, not the support name, so the same
                        // MemberLinearResult serves every line support on that member.
                        if (project.LinearResultsCollection.ContainsKey(nodeRefName))
                        {
                            // MemberLinearResult exists.
                            memberResult = project.LinearResultsCollection[nodeRefName];
                        }
                        else
                        {
                            // MemberLinearResult not exists. Create one and add to list.
                            memberResult = new MemberLinearResult
                            {
                                MemberName = nodeRefName,
                            };
                            // Unlike the entries made by GetMemberResult, this one is created with
                            // a name only; MemberId is not set here.
                            project.LinearResultsCollection.Add(nodeRefName, memberResult);
                        }

                        var linResult = memberResult.GetLinearReaction(loadCase);

                        // Retrieve data from row.
                        var value = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                        AddPosition(value, linResult, member);
                        linResult.ReactionRx.Add(double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture));
                        linResult.ReactionRy.Add(double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture));
                        linResult.ReactionRz.Add(double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture));
                        linResult.ReactionMx.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                        linResult.ReactionMy.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                        linResult.ReactionMz.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        MemberSurfaceResult memberResult = null;

                        if (project.LinearResultsCollection.ContainsKey(nodalSupportName))
                        {
                            memberResult = project.SurfaceResultsCollection[nodalSupportName];
                        }

                        var member = project.Members2d[nodeRefName];

                        // Looked up, and created if needed, under the 2D member name taken from
                        // the reference.
                        if (project.SurfaceResultsCollection.ContainsKey(nodeRefName))
                        {
                            // MemberSurfaceResult exists.
                            memberResult = project.SurfaceResultsCollection[nodeRefName];
                        }
                        else
                        {
                            // MemberSurfaceResult not exists. Create one and add to list.
                            memberResult = new MemberSurfaceResult
                            {
                                MemberName = nodeRefName,
                            };
                            project.SurfaceResultsCollection.Add(nodeRefName, memberResult);
                        }

                        var surfResult = memberResult.GetSurfaceResults(loadCase);

                        // To get X, Y and Z for calc a surface node it will be 
                        // necessary to figure out where the two edge geometry
                        // positions are, determine the direction, length and
                        // unit vector of the geom line formed by the edge and
                        // then calc the unit vector along that line based
                        // on the supplied value. Then can calculate the X. Y and Z
                        // of the surface node and find it in the surface mesh
                        // results table.
                        // Retrieve data from row.
                        // Get geometry for the relevant member edge
                        if (lineSupport.Member is Member2d member2d)
                        {
                            // Edge n runs from geometry entry n to entry n + 1, and the last edge
                            // closes back to entry 0. With four entries (Count 4), Edge 1 uses
                            // entries 1 and 2 because 3 > 1, and Edge 3 uses entries 3 and 0
                            // because 3 > 3 is false.
                            var geom0 = member2d.TableOfGeometry.Get(lineSupport.Edge);
                            Member2dGeometry geom1 = null;
                            if (member2d.TableOfGeometry.Count - 1 > lineSupport.Edge)
                            {
                                geom1 = member2d.TableOfGeometry.Get(lineSupport.Edge + 1);
                            }
                            else
                            {
                                geom1 = member2d.TableOfGeometry.Get(0);
                            }

                            // Not sure whether the Surface Node Result collection is
                            // usded for Support reaction results but will update them if
                            // it is.
                            var snodeIdText = surfResult.SurfaceNodeReactions.Count
                                .ToString();
                            // p2 is taken as a distance from geom0 along the edge, in the same
                            // units as the node coordinates.
                            var supRelPos = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                            var dx = geom1.Node.X - geom0.Node.X;
                            var dy = geom1.Node.Y - geom0.Node.Y;
                            var dz = geom1.Node.Z - geom0.Node.Z;
                            // Worked example: geom0 (0,0,0) and geom1 (4,0,3) give length 5 and
                            // unit direction (0.8, 0, 0.6), so p2 = 2.5 yields the point (2, 0,
                            // 1.5). If both vertices coincide, the length is 0, and the double
                            // divisions give NaN, which carries into the coordinates.
                            var length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            dx = dx / length;
                            dy = dy / length;
                            dz = dz / length;
                            var xCoord = geom0.Node.X + (supRelPos * dx);
                            var yCoord = geom0.Node.Y + (supRelPos * dy);
                            var zCoord = geom0.Node.Z + (supRelPos * dz);
                            // The reaction entry is requested by id text and the computed
                            // coordinates, and its six reaction fields are then assigned from p3
                            // to p8.
                            var res = surfResult.GetSurfaceNodeReactions(snodeIdText, xCoord, yCoord, zCoord);
                            // Retrieve data from row.
                            res.ReactionFx = double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture);
                            res.ReactionFy = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                            res.ReactionFz = double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture);
                            res.ReactionMx = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                            res.ReactionMy = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                            res.ReactionMz = double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes rows the same way as LoadNodalReactions, but for the layout with the reference in
        /// p0 and the load case in p1. The nodal branch reads its six values from p2 to p7. The
        /// line-support branches read the position from p2 and the six values from p3 to p8.
        /// </summary>
        private void LoadNodalReactions_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // get loadcase name
                var loadCase = GetValue(row, 1);

                // get nodal support name + node name
                var nodalNodeRef = GetValue(row, 0).Split('/');

                if (nodalNodeRef.Length != 2)
                {
                    continue;
                }

                // Get correct NodalSupport reference name + Nodal reference name
                var nodalSupportName = nodalNodeRef[0];
                var nodeRefName = nodalNodeRef[1];

                if (!project.LoadCases.ContainsKey(loadCase))
                {
                    continue;
                }

                // Same classification as in LoadNodalReactions: the nodal test comes first, then
                // the line support test, and otherwise the row is skipped.
                var isNodalSupport = false;
                if (project.NodalSupports.ContainsKey(nodalSupportName) &&
                    project.Nodes.ContainsKey(nodeRefName))
                {
                    isNodalSupport = true;
                }
                else if (project.LineSupports.ContainsKey(nodalSupportName) &&
                         (project.Members2d.ContainsKey(nodeRefName) ||
                          project.Members.ContainsKey(nodeRefName)))
                {
                    // Is a Line Support.
                    //
                    // If the Edge field for the Line Support is -1 then this is a nodal
                    // reaction result for a 1D line support of a Member so should be
                    // added to the MemberLinearResults.
                    //
                    // If the Edge field for the Line Support is not -1 then this is an
                    // edge of a 2D member, use the edge number to match it to a Node1,
                    // Node2 etc in the Member2dGeometry for the member. Then need to grab
                    // the corresponding X, Y and Z surface node from the
                    // MemberSurfaceResults ResultsTable and update that data.
                    isNodalSupport = false;
                }
                else
                {
                    // Nothing to write this result to.
                    continue;
                }


                if (isNodalSupport)
                {
                    // NodalSupport
                    // Get resultant supnodeResult from project
                    SupportNodalResult supNodeResult = null;

                    var supportRef = project.NodalSupports[nodalSupportName];
                    if (supportRef == null)
                    {
                        continue;
                    }

                    // Keyed by support name, so every node of a support shares one
                    // SupportNodalResult, as in the other layout.
                    if (project.NodalResultsCollection.ContainsKey(nodalSupportName))
                    {
                        supNodeResult = project.NodalResultsCollection[nodalSupportName];
                    }
                    else
                    {
                        // Linear Result support does not exist. Create one and add to list.
                        supNodeResult = new SupportNodalResult
                        {
                            SupportName = nodalSupportName,
                            SupportId = supportRef.Id,
                        };
                        project.NodalResultsCollection.Add(nodalSupportName, supNodeResult);
                    }

                    var nodalResult = supNodeResult.GetNodalResult(loadCase);

                    // Retrieve data from row.
                    nodalResult.Rx = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                    nodalResult.Ry = double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture);
                    nodalResult.Rz = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                    nodalResult.Mx = double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture);
                    nodalResult.My = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                    nodalResult.Mz = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                }
                else
                {
                    var lineSupport = project.LineSupports[nodalSupportName];
                    if (lineSupport == null)
                    {
                        continue;
                    }

                    if (lineSupport.Edge == -1)
                    {
                        MemberLinearResult memberResult = null;

                        var member = project.Members[nodeRefName];

                        if (project.LinearResultsCollection.ContainsKey(nodeRefName))
                        {
                            // MemberLinearResult exists.
                            memberResult = project.LinearResultsCollection[nodeRefName];
                        }
                        else
                        {
                            // MemberLinearResult not exists. Create one and add to list.
                            memberResult = new MemberLinearResult
                            {
                                MemberName = nodeRefName,
                            };
                            project.LinearResultsCollection.Add(nodeRefName, memberResult);
                        }

                        // As in LoadNodalReactions, the position passes through AddPosition while
                        // the reaction values are appended unconditionally.
                        var linResult = memberResult.GetLinearReaction(loadCase);

                        // Retrieve data from row.
                        var value = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                        AddPosition(value, linResult, member);
                        linResult.ReactionRx.Add(double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture));
                        linResult.ReactionRy.Add(double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture));
                        linResult.ReactionRz.Add(double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture));
                        linResult.ReactionMx.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                        linResult.ReactionMy.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                        linResult.ReactionMz.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        MemberSurfaceResult memberResult = null;

                        if (project.LinearResultsCollection.ContainsKey(nodalSupportName))
                        {
                            memberResult = project.SurfaceResultsCollection[nodalSupportName];
                        }

                        var member = project.Members2d[nodeRefName];

                        if (project.SurfaceResultsCollection.ContainsKey(nodeRefName))
                        {
                            // MemberSurfaceResult exists.
                            memberResult = project.SurfaceResultsCollection[nodeRefName];
                        }
                        else
                        {
                            // MemberSurfaceResult not exists. Create one and add to list.
                            memberResult = new MemberSurfaceResult
                            {
                                MemberName = nodeRefName,
                            };
                            project.SurfaceResultsCollection.Add(nodeRefName, memberResult);
                        }

                        var surfResult = memberResult.GetSurfaceResults(loadCase);

                        // To get X, Y and Z for calc a surface node it will be 
                        // necessary to figure out where the two edge geometry
                        // positions are, determine the direction, length and
                        // unit vector of the geom line formed by the edge and
                        // then calc the unit vector along that line based
                        // on the supplied value. Then can calculate the X. Y and Z
                        // of the surface node and find it in the surface mesh
                        // results table.
                        // Retrieve data from row.
                        // Get geometry for the relevant member edge
                        if (lineSupport.Member is Member2d member2d)
                        {
                            // Same edge-to-vertex choice as in LoadNodalReactions, with the last
                            // edge wrapping to entry 0.
                            var geom0 = member2d.TableOfGeometry.Get(lineSupport.Edge);
                            Member2dGeometry geom1 = null;
                            if (member2d.TableOfGeometry.Count - 1 > lineSupport.Edge)
                            {
                                geom1 = member2d.TableOfGeometry.Get(lineSupport.Edge + 1);
                            }
                            else
                            {
                                geom1 = member2d.TableOfGeometry.Get(0);
                            }

                            // Not sure whether the Surface Node Result collection is
                            // used for Support reaction results but will update them if
                            // it is.
                            var snodeIdText = surfResult.SurfaceNodeReactions.Count
                                .ToString();
                            var supRelPos = double.Parse(GetValue(row, 2), CultureInfo.InvariantCulture);
                            var dx = geom1.Node.X - geom0.Node.X;
                            var dy = geom1.Node.Y - geom0.Node.Y;
                            var dz = geom1.Node.Z - geom0.Node.Z;
                            // The direction is normalised as in LoadNodalReactions, so a
                            // zero-length edge gives NaN coordinates here too.
                            var length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            dx = dx / length;
                            dy = dy / length;
                            dz = dz / length;
                            var xCoord = geom0.Node.X + (supRelPos * dx);
                            var yCoord = geom0.Node.Y + (supRelPos * dy);
                            var zCoord = geom0.Node.Z + (supRelPos * dz);
                            var res = surfResult.GetSurfaceNodeReactions(snodeIdText, xCoord, yCoord, zCoord);
                            // Retrieve data from row.
                            res.ReactionFx = double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture);
                            res.ReactionFy = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                            res.ReactionFz = double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture);
                            res.ReactionMx = double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture);
                            res.ReactionMy = double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture);
                            res.ReactionMz = double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads 1D member deformations. Columns are p0 load case, p2 member name, p4 position, and
        /// p6 to p11 Ux, Uy, Uz, Rx, Ry and Rz; p1, p3 and p5 are not read. Only rows whose member
        /// and load case the project knows are kept.
        /// </summary>
        private void LoadMemberDeformations(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 2);

                // Get LoadCase
                var loadCase = GetValue(row, 0);

                // GetMemberResult returns false for unknown or null members and for unknown load
                // cases. Otherwise it hands back the member's MemberLinearResult, creating and
                // registering it first if needed.
                if (GetMemberResult(project, memberName, loadCase, out Member member, out MemberLinearResult memberResult))
                {
                    var result = memberResult.GetLinearResult(loadCase);

                    // Retrieve data from row.
                    var value = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                    // The position goes through AddPosition, which can decline a repeated
                    // position, whereas the six values below are appended for every accepted row.
                    AddPosition(value, result, member);

                    result.Ux.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                    result.Uy.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                    result.Uz.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                    result.Rx.Add(double.Parse(GetValue(row, 9), CultureInfo.InvariantCulture));
                    result.Ry.Add(double.Parse(GetValue(row, 10), CultureInfo.InvariantCulture));
                    result.Rz.Add(double.Parse(GetValue(row, 11), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Shared lookup for the linear-result loaders. Both out values are reset to null first, so
        /// a false return always leaves them null. On success the result object is registered in
        /// LinearResultsCollection under the member name, with the member's name and Id, so later
        /// rows and later tables for that member reuse it.
        /// </summary>
        private static bool GetMemberResult(Project project, string memberName, string loadCase, out Member member, out MemberLinearResult memberResult)
        {
            member = null;
            memberResult = null;
            if (!project.Members.ContainsKey(memberName) || !project.LoadCases.ContainsKey(loadCase))
            {
                return false;
            }

            // Get mmeber from memberName
            member = project.Members[memberName];
            if (member == null)
            {
                return false;
            }

            if (project.LinearResultsCollection.ContainsKey(memberName))
            {
                //get memberResult
                memberResult = project.LinearResultsCollection[memberName];
            }
            else
            {
                //create memberResult
                memberResult = new MemberLinearResult
                {
                    MemberName = memberName,
                    MemberId = member.Id
                };
                project.LinearResultsCollection.Add(memberName, memberResult);
            }
            return true;
        }

        /// <summary>
        /// Same as LoadMemberDeformations, but for the _64 layout: p0 member, p1 position, p2 load
        /// case and p3 to p8 values.
        /// </summary>
        private void LoadMemberDeformations_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 0);

                // Get LoadCase
                var loadCase = GetValue(row, 2);

                if (GetMemberResult(project, memberName, loadCase, out Member member, out MemberLinearResult memberResult))
                {
                    var result = memberResult.GetLinearResult(loadCase);

                    // Retrieve data from row.
                    var value = double.Parse(GetValue(row, 1), CultureInfo.InvariantCulture);
                    AddPosition(value, result, member);

                    result.Ux.Add(double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture));
                    result.Uy.Add(double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture));
                    result.Uz.Add(double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture));
                    result.Rx.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                    result.Ry.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                    result.Rz.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Reads 1D member internal forces. Columns are p0 load case, p2 member name, p4 position,
        /// and p5 to p10 Fx, Fy, Fz, Mx, My and Mz; p1 and p3 are not read.
        /// </summary>
        private void LoadMemberInternalForces(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 2);

                // Get LoadCase
                var loadCase = GetValue(row, 0);

                if (GetMemberResult(project, memberName, loadCase, out Member member, out MemberLinearResult memberResult))
                {
                    var result = memberResult.GetLinearResult(loadCase);

                    // Retrieve data from row.
                    var value = double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture);
                    AddPosition(value, result, member);

                    result.Fx.Add(double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture));
                    result.Fy.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                    result.Fz.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                    result.Mx.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                    result.My.Add(double.Parse(GetValue(row, 9), CultureInfo.InvariantCulture));
                    result.Mz.Add(double.Parse(GetValue(row, 10), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Same as LoadMemberInternalForces, but for the _64 layout: p0 member, p1 position, p2
        /// load case and p3 to p8 values.
        /// </summary>
        private void LoadMemberInternalForces_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 0);

                // Get LoadCase
                var loadCase = GetValue(row, 2);

                if (GetMemberResult(project, memberName, loadCase, out Member member, out MemberLinearResult memberResult))
                {
                    var result = memberResult.GetLinearResult(loadCase);

                    // Retrieve data from row.
                    var value = double.Parse(GetValue(row, 1), CultureInfo.InvariantCulture);
                    AddPosition(value, result, member);

                    result.Fx.Add(double.Parse(GetValue(row, 3), CultureInfo.InvariantCulture));
                    result.Fy.Add(double.Parse(GetValue(row, 4), CultureInfo.InvariantCulture));
                    result.Fz.Add(double.Parse(GetValue(row, 5), CultureInfo.InvariantCulture));
                    result.Mx.Add(double.Parse(GetValue(row, 6), CultureInfo.InvariantCulture));
                    result.My.Add(double.Parse(GetValue(row, 7), CultureInfo.InvariantCulture));
                    result.Mz.Add(double.Parse(GetValue(row, 8), CultureInfo.InvariantCulture));
                }
            }
        }


        /// <summary>
        /// Decides whether pos is appended to the result's RelativeCoordinates. lastPoint is the
        /// last stored coordinate, or 0 when the list is empty. The flag holds when lastPoint is
        /// not below 0, pos is not below lastPoint, and pos differs from the start-to-end node
        /// distance, each test using a tolerance of 1E-06.
        /// </summary>
        private void AddPosition(double pos, LinearResult result, Member member)
        {
            var lastPoint = result.RelativeCoordinates.LastOrDefault();

            // Worked example with member length 5. For list [0, 2.5], pos 2.5 is already present
            // but the flag is true (2.5 ≥ 2.5 and 2.5 ≠ 5), so it is added again. For list [0,
            // 2.5, 5], pos 5 is present and equals the length, so it is not added. For list [0,
            // 2.5], pos 1 is absent and is added, so the list need not stay sorted.
            var isPointGreaterAndLessThanMaxCoordinate = IsGreaterOrEqual(lastPoint, 0) && IsGreaterOrEqual(pos, lastPoint) && !IsEqual(member.StartNode.Distance(member.EndNode), pos); // for I modal analysis results

            // Contains uses exact double equality, unlike the tolerant tests in the flag, so
            // 2.5000001 counts as a new position even when 2.5 is stored.
            if (!result.RelativeCoordinates.Contains(pos) || isPointGreaterAndLessThanMaxCoordinate)
            {
                result.RelativeCoordinates.Add(pos);
            }
        }

        /// <summary>
        /// Finds the first child element whose local name is "p" plus the index, ignoring its
        /// namespace; index 12 matches p12 and not p1. It returns that element's value attribute,
        /// or "0" if the element or the attribute is missing, so an absent number parses as zero
        /// and an absent name becomes the key "0".
        /// </summary>
        private string GetValue(Row row, int index)
        {
            return row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{index}"))?.Attributes(
                    XmlConstants.ValueElement)
                .FirstOrDefault()?.Value ?? "0";
        }

        /// <summary>
        /// The tolerance is inclusive: x counts as at least y if it is larger or at most 1E-06
        /// below it, so x = 0.9999995 and y = 1 give true.
        /// </summary>
        private static bool IsGreaterOrEqual(double x, double y, double tolerance = 1E-06)
        {
            return x > y || Math.Abs(x - y) <= tolerance;
        }

        /// <summary>
        /// True when the two values differ by at most the tolerance, inclusive; for example, 5 and
        /// 5.0000005 count as equal under 1E-06.
        /// </summary>
        public static bool IsEqual(double firstValue, double secondValue, double tolerance = 1E-06)
        {
            if (Math.Abs(firstValue - secondValue) <= tolerance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads deformations into the dictionary supplied to the result-name overload, with p2
        /// member name, p4 position and p6 to p11 values. No load-case column is read, so rows for
        /// one member from any load case append into the same LinearResult. Every row adds its
        /// position without the duplicate check that AddPosition applies.
        /// </summary>
        private void LoadMemberEndReactionDeformations(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 2);

                // Null for a member the project does not know, or one whose entry is null; such
                // rows are skipped.
                var memberResult = GetCorrespondingMemberResult(project, memberName);
                if (memberResult == null)
                {
                    continue;
                }

                // The relative coordinate is read from p4.
                memberResult.RelativeCoordinates.Add(GetValue(row, 4).ParseDoubleString());
                memberResult.Ux.Add(GetValue(row, 6).ParseDoubleString());
                memberResult.Uy.Add(GetValue(row, 7).ParseDoubleString());
                memberResult.Uz.Add(GetValue(row, 8).ParseDoubleString());
                memberResult.Rx.Add(GetValue(row, 9).ParseDoubleString());
                memberResult.Ry.Add(GetValue(row, 10).ParseDoubleString());
                memberResult.Rz.Add(GetValue(row, 11).ParseDoubleString());
            }
        }

        /// <summary>
        /// _64 layout of the same deformations: p0 member, p1 position and p3 to p8 values; p2 is
        /// not read.
        /// </summary>
        private void LoadMemberEndReactionDeformations_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);

            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 0);

                // Same member lookup as the other end-reaction loaders, so rows for unknown
                // members leave the dictionary untouched.
                var memberResult = GetCorrespondingMemberResult(project, memberName);
                if (memberResult == null)
                {
                    continue;
                }

                memberResult.RelativeCoordinates.Add(GetValue(row, 1).ParseDoubleString());
                memberResult.Ux.Add(GetValue(row, 3).ParseDoubleString());
                memberResult.Uy.Add(GetValue(row, 4).ParseDoubleString());
                memberResult.Uz.Add(GetValue(row, 5).ParseDoubleString());
                memberResult.Rx.Add(GetValue(row, 6).ParseDoubleString());
                memberResult.Ry.Add(GetValue(row, 7).ParseDoubleString());
                memberResult.Rz.Add(GetValue(row, 8).ParseDoubleString());
            }
        }

        /// <summary>
        /// Reads internal forces into the supplied dictionary, with p2 member, p4 position and p5
        /// to p10 Fx to Mz. The values are appended for every row of a known member, again without
        /// a load-case column.
        /// </summary>
        private void LoadMemberEndReactionInternalForces(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 2);

                var memberResult = GetCorrespondingMemberResult(project, memberName);
                if (memberResult == null)
                {
                    continue;
                }

                memberResult.RelativeCoordinates.Add(GetValue(row, 4).ParseDoubleString());
                memberResult.Fx.Add(GetValue(row, 5).ParseDoubleString());
                memberResult.Fy.Add(GetValue(row, 6).ParseDoubleString());
                memberResult.Fz.Add(GetValue(row, 7).ParseDoubleString());
                memberResult.Mx.Add(GetValue(row, 8).ParseDoubleString());
                memberResult.My.Add(GetValue(row, 9).ParseDoubleString());
                memberResult.Mz.Add(GetValue(row, 10).ParseDoubleString());
            }
        }

        /// <summary>
        /// _64 layout: p0 member, p1 position and p3 to p8 forces and moments; p2 is not read.
        /// </summary>
        private void LoadMemberEndReactionInternalForces_64(XElement tableElement, XNamespace nameSpace, Project project)
        {
            var rows = tableElement.GetRows(nameSpace, XmlConstants);
            foreach (var row in rows)
            {
                // Get Member Name
                var memberName = GetValue(row, 0);

                var memberResult = GetCorrespondingMemberResult(project, memberName);
                if (memberResult == null)
                {
                    continue;
                }

                memberResult.RelativeCoordinates.Add(GetValue(row, 1).ParseDoubleString());
                memberResult.Fx.Add(GetValue(row, 3).ParseDoubleString());
                memberResult.Fy.Add(GetValue(row, 4).ParseDoubleString());
                memberResult.Fz.Add(GetValue(row, 5).ParseDoubleString());
                memberResult.Mx.Add(GetValue(row, 6).ParseDoubleString());
                memberResult.My.Add(GetValue(row, 7).ParseDoubleString());
                memberResult.Mz.Add(GetValue(row, 8).ParseDoubleString());
            }
        }

        /// <summary>
        /// Resolves the LinearResult that the end-reaction loaders append to. It depends on
        /// _resultCollection having been set by the result-name LoadData overload, which is the
        /// only path into those loaders. A member seen for the first time gets a new MemberResult
        /// holding its name, its Id and a new LinearResult.
        /// </summary>
        private LinearResult GetCorrespondingMemberResult(Project project, string memberName)
        {
            if (!project.Members.ContainsKey(memberName))
            {
                return null;
            }

            var member = project.Members[memberName];
            if (member == null)
            {
                return null;
            }

            MemberResult memberResult;
            // Keyed by member name only, so every end-reaction loader writing to this dictionary
            // shares one entry per member, and the caller holds the same objects.
            if (this._resultCollection.ContainsKey(memberName))
            {
                //get memberResult
                memberResult = _resultCollection[memberName];
            }
            else
            {
                //create memberResult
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
