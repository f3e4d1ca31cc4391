/*
 * Turns structural model objects into Detail records for synchronization, and compares or merges
 * DetailsCollection instances by Guid. Each GetDetails overload copies identity, geometry and
 * property values from one model object into a new record. The overloads for members, supports,
 * rigid arms and openings nest NodeDetail records built by the Node overload. The join helpers
 * find records in one collection that are absent from another, and CopySynchronizationCollection
 * merges a source collection into a target so that the source's records win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Core.Backup
{
    public static class SynchronizationDataExtensions
    {
        /// <summary>
        /// Returns the records of collection whose Guid has no case-insensitive match in
        /// sourceCollection. The group join pairs each record with its matches, DefaultIfEmpty
        /// yields a single null for a record with none, and only those null pairings survive the
        /// filter. For example, Guids "A1" and "b2" against a source holding "B2" give just the
        /// "A1" record. Both collections are cast to T, so any value that is not a T makes the cast
        /// throw when the list is built.
        /// </summary>
        public static List<T> LeftOuterJoin<T>(this DetailsCollection collection,
            DetailsCollection sourceCollection)
            where T : Detail
        {
            return (collection.Values.Cast<T>().GroupJoin(
                        sourceCollection.Values.Cast<T>(),
                        old => old.Guid.ToLowerInvariant(), pse => pse.Guid.ToLowerInvariant(),
                        (old, ps) => new {old, ps})
                    .SelectMany(a => a.ps.DefaultIfEmpty(),
                        (a, p) => new {a.old, p})
                    .Where(a => a.p == null)
                    .Select(a => a.old)
                ).ToList();
        }

        /// <summary>
        /// GroupJoin yields one result per outer element and the result selector returns that outer
        /// record, so the list holds each record of collection once, in order, whether or not a
        /// matching Guid exists. Keys here are compared with ordinary case-sensitive string
        /// equality.
        /// </summary>
        public static List<T> Join<T>(this DetailsCollection collection,
            DetailsCollection sourceCollection)
            where T : Detail
        {
            return collection.Values.Cast<T>().GroupJoin(
                sourceCollection.Values.Cast<T>(),
                old => old.Guid, pse => pse.Guid,
                (old, ps) => old
            ).ToList();
        }

        /// <summary>
        /// Performs the same anti-join as the Guid overload, but the key comes from getKey applied
        /// to both sides. The returned strings are compared exactly, so any case folding has to
        /// happen inside getKey.
        /// </summary>
        public static List<T> LeftOuterJoin<T>(this DetailsCollection collection,
            DetailsCollection sourceCollection, Func<T, string> getKey)
            where T : Detail
        {
            return (collection.Values.Cast<T>().GroupJoin(
                        sourceCollection.Values.Cast<T>(),
                        old => getKey.Invoke(old), pse => getKey.Invoke(pse),
                        (old, ps) => new {old, ps})
                    .SelectMany(a => a.ps.DefaultIfEmpty(),
                        (a, p) => new {a.old, p})
                    .Where(a => a.p == null)
                    .Select(a => a.old)
                ).ToList();
        }

        /// <summary>
        /// A record whose Guid is already present is removed first and the source record is added
        /// in its place. The target therefore ends up with the source's version for every shared
        /// Guid and keeps its other records.
        /// </summary>
        public static void CopySynchronizationCollection(this DetailsCollection collection,
            DetailsCollection sourceCollection)
        {
            foreach (var detail in sourceCollection)
            {
                if (collection.ContainsKey(detail.Guid))
                    collection.Remove(detail.Guid);

                collection.Add(detail);
            }
        }

        public static MemberDetail GetDetails(this Member member, string guid)
        {
            var memberTableOfGeometry = member.TableOfGeometry;
            // A member without a geometry table gives a count of zero, and so an empty Nodes list
            // rather than a null reference.
            var geometryCount = memberTableOfGeometry?.Count ?? 0;
            var nodes =
                Enumerable.Range(0, geometryCount).ToList()
                    .Select(t => memberTableOfGeometry?.Get(t).Node.GetDetails()).ToList();
            var sep = ":";
            // The cross-section is summarised as the values of its non-object parameters joined
            // with ":"; two numeric parameters 300 and 150 give "300:150". A member with no
            // cross-section yields an empty array and so an empty string.
            var arrParam = member.CrossSection?.Parameters.Values.Cast<ModelDataParameter>().Where(x =>
                x.Type != ParameterValueType.ParameterValueTypeObject).Select(x =>
                x.ParameterValue.ToString()).ToArray() ?? new string[0];

            var crossSection = string.Join(sep, arrParam ?? new string[0]);
            // Material stays null when either the cross-section or its material is missing.
            return new MemberDetail()
            {
                CrossSection = crossSection,
                Material = member.CrossSection?.Material?.Name,
                Rotation = member.LCSRotation,
                Ey = member.Ey,
                Ez = member.Ez,
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                Nodes = nodes,
                Role = member.Role.OwnName()
            };
        }


        /// <summary>
        /// A Wall type is recorded with role "Wall" and every other type with "Plate".
        /// </summary>
        public static Member2DDetail GetDetails(this Member2d member, string guid)
        {
            var memberTableOfGeometry = member.TableOfGeometry;
            var geometryCount = memberTableOfGeometry?.Count ?? 0;
            // Nodes are built as for a 1D member, one NodeDetail per geometry table entry, in
            // table order.
            var nodes =
                Enumerable.Range(0, geometryCount).ToList()
                    .Select(t => memberTableOfGeometry?.Get(t).Node.GetDetails()).ToList();
            return new Member2DDetail()
            {
                Material = member.Material?.Name,
                Ez = member.EccentricityZ,
                Thickness = member.Thickness,
                SystemLineAlignment = member.MemberSystemAlignment,
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                Nodes = nodes,
                Role = member.Type == Member2dType.Wall ? "Wall" : "Plate"
            };
        }

        /// <summary>
        /// Copies the support's X to RZ values and its six stiffness values, nests the detail of
        /// its node, and keys the record by the supplied guid.
        /// </summary>
        public static SupportDetail GetDetails(this NodalSupport nodalSupport, string guid)
        {
            return new SupportDetail()
            {
                Guid = guid,

                Id = nodalSupport.Id,
                Name = nodalSupport.Name,
                X = nodalSupport.X,
                Y = nodalSupport.Y,
                Z = nodalSupport.Z,
                RX = nodalSupport.RX,
                RY = nodalSupport.RY,
                RZ = nodalSupport.RZ,
                StiffnessX = nodalSupport.StiffnessX,
                StiffnessY = nodalSupport.StiffnessY,
                StiffnessZ = nodalSupport.StiffnessZ,
                StiffnessRX = nodalSupport.StiffnessRX,
                StiffnessRY = nodalSupport.StiffnessRY,
                StiffnessRZ = nodalSupport.StiffnessRZ,
                Node = nodalSupport.Node.GetDetails()
            };
        }

        /// <summary>
        /// The Guid is the owning member's name and the hinge position's OwnName joined by "-", so
        /// a hinge is identified by its member and position. A member named "B1" gives "B1-"
        /// followed by that position name.
        /// </summary>
        public static MemberHingeDetail GetDetails(this MemberHinge hinge, string guid)
        {
            return new MemberHingeDetail()
            {
                Guid = $"{hinge.Member.Name}-{hinge.Position.OwnName()}",
                Id = hinge.Id,
                Name = hinge.Name,
                Position = hinge.Position,
                FiX = hinge.FiX,
                FiY = hinge.FiY,
                FiZ = hinge.FiZ,
                UX = hinge.Ux,
                UY = hinge.Uy,
                UZ = hinge.Uz,
                StiffnessFiX = hinge.StiffnessFiX,
                StiffnessFiY = hinge.StiffnessFiY,
                StiffnessFiZ = hinge.StiffnessFiZ,
                StiffnessUX = hinge.StiffnessUx,
                StiffnessUY = hinge.StiffnessUy,
                StiffnessUZ = hinge.StiffnessUz
            };
        }

        /// <summary>
        /// The arm is keyed by its two node names joined with "-": nodes "N1" and "N2" give
        /// "N1-N2", so swapping the arguments yields a different Guid. node1 becomes the master and
        /// node2 the slave.
        /// </summary>
        public static RigidArmDetail GetDetails(this RigidArm member, Node node1, Node node2)
        {
            return new RigidArmDetail()
            {
                Guid = node1.Name + "-" + node2.Name,
                MasterGuid = node1.GetDetails(),
                SlaveGuid = node2.GetDetails(),
                Id = member.Id,
                Name = member.Name
            };
        }


        /// <summary>
        /// A node's Guid is its Name, so two nodes with the same name produce records with the same
        /// key.
        /// </summary>
        public static NodeDetail GetDetails(this Node member)
        {
            return new NodeDetail()
            {
                Guid = member.Name,
                Id = member.Id,
                Name = member.Name,
                X = member.X,
                Y = member.Y,
                Z = member.Z
            };
        }

        public static OpeningDetail GetDetails(this Member2dGeometries member, string guid)
        {
            // Only entries that are Node instances are kept, and a null collection gives an empty
            // Nodes list.
            var nodesCollection = member.NodeCln();
            var nodes = new List<NodeDetail>();

            if (nodesCollection != null)
                foreach (var element in nodesCollection)
                {
                    if (element is Node node)
                        nodes.Add(node.GetDetails());
                }

            return new OpeningDetail()
            {
                Guid = guid,
                Id = member.Id,
                Name = member.Name,
                Nodes = nodes
            };
        }
    }
}
