using System;
using System.Linq;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Xunit;

namespace ModelExchanger.Tests
{
    public class SenModelTests
    {
        [Fact]
        public void Lookups_ByGuid_AndByExactTypeAndName()
        {
            var nodes = new SenStructuralPointConnectionBuilder().QuickBuild(2, 1).ToArray();
            var subsoil = new SenSubsoilBuilder().Build();
            var model = new SenModel();
            model.Add(nodes[0], nodes[1], subsoil);

            Assert.Same(nodes[1], model.GetItemForGuid(nodes[1].Id));
            Assert.Null(model.GetItemForGuid(Guid.NewGuid()));
            Assert.Same(nodes[0], model.GetItemModelNameStorage(typeof(SenStructuralPointConnection), nodes[0].Name));
            // Name lookup works per exact type, so the subsoil's name finds nothing under the
            // connection type.
            Assert.Null(model.GetItemModelNameStorage(typeof(SenStructuralPointConnection), subsoil.Name));
            Assert.Same(subsoil, Assert.Single(model.Subsoils));
            // The dependency model holds both nodes under their type. The subsoil is not counted
            // here.
            Assert.Equal(2, model.DependencyModel.GetElements(typeof(SenStructuralPointConnection)).Count());

            // A later object with the same name replaces the earlier one in the name index only.
            var sameName = new SenStructuralPointConnection { Id = Guid.NewGuid(), Name = nodes[0].Name };
            model.Add(sameName);
            Assert.Same(sameName, model.GetItemModelNameStorage(typeof(SenStructuralPointConnection), nodes[0].Name));
            // AllObjects keeps every added object. Two nodes, the subsoil and the same-named node
            // make 4.
            Assert.Equal(4, model.AllObjects.Count);
        }

        [Fact]
        public void Add_WithoutName_Throws()
        {
            // ThrowsAny also accepts subclasses such as ArgumentNullException.
            Assert.ThrowsAny<ArgumentException>(() => new SenModel().Add(new SenSubsoil()));
        }
    }
}
