using System;
using System.IO;
using System.Linq;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;
using CSInfrastructure.Model;
using Xunit;

namespace Infrastructure.Tests
{
    public class CSInfrastructureTests
    {
        [Fact]
        public void GuardThrowsOnBrokenRulesAndReturnsValue()
        {
            Assert.Equal("a", Guard.IsNotNull("a", "x"));
            Assert.Equal("x", Assert.Throws<ArgumentNullException>(() => Guard.IsNotNull((string)null, "x")).ParamName);
            Assert.Throws<ArgumentException>(() => Guard.IsNotNullOrWhiteSpace(" ", "x"));
            Assert.Throws<ArgumentException>(() => Guard.IsNotEmpty(Guid.Empty, "x"));
            Assert.Throws<ArgumentOutOfRangeException>(() => Guard.IsDefined((DayOfWeek)9, "x"));
            Assert.Equal(3, Guard.IsInRange(3, 0, 3, "x"));
            Assert.Throws<ArgumentOutOfRangeException>(() => Guard.IsInRange(4, 0, 3, "x"));
            Assert.Throws<ArgumentException>(() => Guard.HasAtLeastNElements(new[] { 1, 2 }, 3, "x"));
            Assert.Throws<ArgumentException>(() => Guard.HasExactlyNElements(new[] { 1, 2, 3 }, 2, "x"));
            Assert.Throws<ArgumentException>(() => Guard.IsOfType<string>(1, "x"));
            Assert.Throws<ArgumentException>(() => Guard.IsExistingFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "x"));
            Assert.Throws<ArgumentException>(() => Guard.IsWritable(new MemoryStream(new byte[1], false), "x"));
            Assert.Throws<InvalidOperationException>(() => Guard.IsTrue<InvalidOperationException>(false, "m"));
            Assert.Throws<ArgumentException>(() => new[] { 1 }.HasAtLeastNElements(2, "x"));
        }

        private class A { }
        [DependsOn(typeof(A))] private class B { }
        [DependsOn(typeof(B))] private class C { }
        [DependsOn(typeof(A))] private class Absent { }
        [DependsOn(typeof(Absent))] private class D { }

        [Fact]
        public void DependencyTreeOrdersTypesAfterWhatTheyDependOn()
        {
            var model = new DependencyModel<object>();
            foreach (var element in new object[] { new C(), new D(), new B(), new A(), new C() })
                model.AddElem(element);

            var tree = model.DependencyTree.ToList();

            Assert.Equal(new[] { typeof(A), typeof(B), typeof(C), typeof(D) }, tree);
            Assert.Equal(2, model.GetElements(typeof(C)).Count());
            Assert.Null(model.GetElements(typeof(Absent)));
        }
    }
}
