/*
 * Configures how SenStructuralEdgeConnection maps to Sen. It passes a fixed class Guid to the base
 * and declares dependencies on region and opening types. It marks the 2D member as a required
 * geometry reference and the region and opening as optional ones, maps Edge to its own property
 * id, and keeps ParentId out of the export.
 */
using System;

using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    public sealed class SenStructuralEdgeConnectionConfiguration : SenStructuralLineConnectionBaseConfiguration<SenStructuralEdgeConnection>
    {
        public SenStructuralEdgeConnectionConfiguration()
            : base(new Guid("24449635-FE8C-46B5-8C97-9E0CA33F0E70"))
        {
            // These are the types that the optional Member2DRegion and Member2DOpening references
            // point to.
            this.DependsOn(typeof(SenStructuralSurfaceMemberRegion), typeof(SenStructuralSurfaceMemberOpening));

            this.Property(instance => instance.Member2D)
                .SetIsSenGeometryReference();

            // An edge lies on an opening or on a region, or on neither; the member reference is
            // required.
            this.Property(instance => instance.Member2DOpening)
                .SetIsSenGeometryOptionalReference();

            this.Property(instance => instance.Member2DRegion)
                .SetIsSenGeometryOptionalReference();
            
            // Edge is mapped by an explicit property id rather than as a geometry reference.
            this.Property(instance => instance.Edge)
                .HasSenPropertyId(new Guid("85F8CE07-AF66-4b70-8861-2B6DFD899DAE"));

            // As in the curve configuration, ParentId is excluded from export.
            this.Property(instance => instance.ParentId)
                .ShouldExportToSen(false);
        }
    }
}
