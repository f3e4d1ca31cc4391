/*
 * Tests the model's collections and helpers. `ProjectCollectionBase` is keyed by name, finds items
 * by id, hands out free ids and matches name suffixes as whole numbers. `Project.AddNode` reuses a
 * node within a tolerance, and `ElementDetailsCollection` survives a serialize and deserialize
 * round trip.
 */
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Xunit;

namespace Ralnelix.Structural.Tests
{
    public class ModelDataTests
    {
        [Fact]
        public void CollectionDropsDuplicateNamesAndFindsById()
        {
            var nodes = new ProjectCollectionBase<Node>();
            // On an empty collection the requested id is given back unchanged.
            Assert.Equal(5, nodes.CheckAndGetId(5));
            nodes.Add(new Node(3, "N1", 0, 0, 0));
            nodes.Add(new Node(7, "N2", 1, 0, 0));
            // A second `N1` with a new id is dropped: the first node stays (X = 0), the count
            // stays 2, and id 9 finds nothing.
            nodes.Add(new Node(9, "N1", 2, 0, 0));

            Assert.Equal(2, nodes.Count);
            Assert.Equal(0, nodes["N1"].X);
            Assert.Equal("N2", nodes[7].Name);
            Assert.Null(nodes[9]);
            // With ids 3 and 7 taken, a request for 1 returns 8.
            Assert.Equal(8, nodes.CheckAndGetId(1));

            // Suffix lookups take whole numbers: "12" finds N12, not N112 added before it.
            nodes.Add(new Node(112, "N112", 3, 0, 0));
            nodes.Add(new Node(12, "N12", 4, 0, 0));
            Assert.Equal("N12", nodes.FirstOrDefaultWithNameEndsWith("12").Name);
            Assert.Equal("N12", nodes.FirstOrDefaultWithKeyEndsWith("12").Name);

            // An opening made from another outline gets a list of its own.
            var outline = new Member2dGeometries();
            outline.Add(true, nodes["N1"], Member2dEdgeType.Line);
            var opening = new ProjectCollectionBase<Member2dGeometries>().Add(new Member2d(), outline);
            opening.Add(true, nodes["N2"], Member2dEdgeType.Line);
            // The outline still has its single edge, while the opening has two, so adding to the
            // opening left the outline untouched.
            Assert.Equal(1, outline.Count);
            Assert.Equal(2, opening.Count);
        }

        [Fact]
        public void AddNodeReusesNodeWithinTolerance()
        {
            var project = new Project();
            Node first = project.AddNode(1, 2, 3);
            // An offset of 1e-8 falls within the default tolerance and returns the first node. An
            // offset of 0.5 creates a second node.
            Node again = project.AddNode(1 + 1e-8, 2, 3);
            Node other = project.AddNode(1.5, 2, 3);

            Assert.Same(first, again);
            Assert.NotSame(first, other);
            Assert.Equal(2, project.Nodes.Count);
            // 1.52 lies 0.02 from the node at 1.5. That is inside the given tolerance of 0.05 but
            // outside the default one used in the next line.
            Assert.Same(other, project.Get(1.52, 2, 3, 0.05));
            Assert.Null(project.Get(1.52, 2, 3));
        }

        [Fact]
        public void ElementDetailsRoundTripKeepsSubclasses()
        {
            var details = new ElementDetailsCollection();
            details.Add(new Member1dDetails { Id = 4, RevitTypeName = "HEA200", FemCsName = "HEA 200", RotationAngle = 90 });
            // A second entry with the same id 4 is not kept: after the round trip only the first,
            // a `Member1dDetails`, remains.
            details.Add(new ElementDetails { Id = 4, RevitTypeName = "dropped" });

            ElementDetailsCollection back = ElementDetailsCollection.Deserialize(details.Serialize());

            // Deserializing must recreate the subclass, with its section name and rotation, not
            // just the base `ElementDetails`.
            var member = Assert.IsType<Member1dDetails>(Assert.Single(back.ElementCollection));
            Assert.Equal("HEA200", member.RevitTypeName);
            Assert.Equal("HEA 200", member.FemCsName);
            Assert.Equal(90, member.RotationAngle);
        }
    }
}
