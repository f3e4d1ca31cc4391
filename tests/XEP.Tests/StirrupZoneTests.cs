/*
 * Checks how XEP_EmdStirrupZoneData4Stirrups lays out stirrups from a spacing input, how Update
 * reports the zone back into a XEP_StirrupZoneIO, and how it round-trips through an EMD element.
 */
using System.Linq;
using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.Helpers;
using Xunit;

namespace XEP.Tests
{
    public class StirrupZoneTests
    {
        [Fact]
        public void UniformZoneIsLaidOutFromTheNearerEnd()
        {
            var zone = new XEP_EmdStirrupZoneData4Stirrups(new XEP_StirrupsSpacingTool());
            zone.CreateFrom(new XEP_StirrupZoneIO { Spacing = 0.3, StirrupDiameter = 0.01, RefMaterial = "B500" }, 0.2, 0.0, 1.0, 1);

            // With spacing 0.3 the stirrups sit at 0.15, 0.45 and 0.75: half a spacing in, then a
            // full spacing apart.
            Assert.Equal(new[] { 0.15, 0.45, 0.75 }, zone.Stirrups.Select(s => System.Math.Round(s.DX, 6)));
            Assert.All(zone.Stirrups, s => Assert.Equal(0.3, s.Dss, 6));

            var input = new XEP_StirrupZoneIO();
            zone.Update(0.5, input);
            Assert.Equal(0.3, input.Spacing, 6);
            Assert.Equal(0.01, input.StirrupDiameter);
            Assert.True(input.IsUniformSpacing);
            // The diameter and material given to CreateFrom come back unchanged through Update.
            Assert.Equal("B500", input.RefMaterial);
        }

        [Fact]
        public void ClippedZoneIsNotUniform()
        {
            var zone = new XEP_EmdStirrupZoneData4Stirrups(new XEP_StirrupsSpacingTool());
            zone.CreateFrom(new XEP_StirrupZoneIO { Spacing = 0.4, StirrupDiameter = 0.01 }, 0.6, 0.0, 0.7, 2);

            Assert.Equal(new[] { 0.5, 0.1 }, zone.Stirrups.Select(s => System.Math.Round(s.DX, 6)));
            // The last Dss is 0.3 instead of 0.4, which is what makes this zone non-uniform below.
            Assert.Equal(new[] { 0.4, 0.3 }, zone.Stirrups.Select(s => System.Math.Round(s.Dss, 6)));

            var input = new XEP_StirrupZoneIO();
            zone.Update(0.05, input);
            // The reported spacing 0.3 matches the second stirrup's Dss, not the 0.4 input.
            Assert.Equal(0.3, input.Spacing, 6);
            Assert.False(input.IsUniformSpacing);

            var copy = new XEP_EmdStirrupZoneData4Stirrups(new XEP_StirrupsSpacingTool());
            // A new object read from the written element keeps ZoneEnd 0.7, the fourth CreateFrom
            // argument, and every stirrup's DsL.
            copy.CreateFromEmdElement(zone.CreateEmdElement());
            Assert.Equal(0.7, copy.ZoneEnd);
            Assert.Equal(zone.Stirrups.Select(s => s.DsL), copy.Stirrups.Select(s => s.DsL));
        }
    }
}
