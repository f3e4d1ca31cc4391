using System.Linq;
using CSInfrastructure.Attributes;
using CSInfrastructure.Model;
using Xunit;

namespace Infrastructure.Tests
{
    public class CSInfrastructureTests
    {
        private class A { }
        [DependsOn(typeof(A))] private class B { }
        [DependsOn(typeof(B))] private class C { }
        /// <summary>
        /// Absent is never added to the model, so D depends on a type the model does not hold.
        /// </summary>
        [DependsOn(typeof(A))] private class Absent { }
        [DependsOn(typeof(Absent))] private class D { }

        [Fact]
        public void DependencyTreeOrdersTypesAfterWhatTheyDependOn()
        {
            var model = new DependencyModel<object>();
            foreach (var element in new object[] { new C(), new D(), new B(), new A(), new C() })
                model.AddElem(element);

            var tree = model.DependencyTree.ToList();

            // C is added twice but listed once. D is expected last even though what it depends on
            // was never added.
            Assert.Equal(new[] { typeof(A), typeof(B), typeof(C), typeof(D) }, tree);
            Assert.Equal(2, model.GetElements(typeof(C)).Count());
            // A type with no added element gives null, not an empty sequence.
            Assert.Null(model.GetElements(typeof(Absent)));
        }
    }
}
