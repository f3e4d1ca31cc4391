/*
 * Configures how SenStructuralCurveConnection maps to Sen. It passes a fixed class Guid to the
 * base configuration and declares that the connection depends on the curve member and rib types.
 * Member is marked as a required geometry reference, MemberRib as an optional one, and ParentId is
 * kept out of the export.
 */
using System;

using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    public sealed class SenStructuralCurveConnectionConfiguration : SenStructuralLineConnectionBaseConfiguration<SenStructuralCurveConnection>
    {
        public SenStructuralCurveConnectionConfiguration()
            : base(new Guid("61FC64DE-5B75-4074-BF61-DA1AAA0A194C"))
        {
            // The two types named here are the types that Member and MemberRib below refer to.
            this.DependsOn(typeof (SenStructuralCurveMember), typeof (SenStructuralCurveMemberRib));

            this.Property(instance => instance.Member)
                .SetIsSenGeometryReference();
            
            this.Property(instance => instance.MemberRib)
                .SetIsSenGeometryOptionalReference();

            this.Property(instance => instance.ParentId)
                .ShouldExportToSen(false);
        }
    }
}
