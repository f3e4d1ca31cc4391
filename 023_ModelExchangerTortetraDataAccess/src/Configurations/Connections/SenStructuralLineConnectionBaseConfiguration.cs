/*
 * Provides the mappings shared by line connection configurations. It receives the class Guid from
 * the derived configuration and forwards it to SenObjectCommonConfiguration. It then gives fixed
 * Sen property ids to the coordinate settings, the origin, the start and end points, and a type
 * and a stiffness for each of the six translation and rotation directions. Derived constructors
 * run after this one, so they add their own mappings on top of these.
 */
using System;

using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    /// <summary>
    /// The constraint to SenStructuralLineConnectionBase guarantees that every property mapped
    /// below exists on TConnection.
    /// </summary>
    public abstract class SenStructuralLineConnectionBaseConfiguration<TConnection> : SenObjectCommonConfiguration<TConnection>
        where TConnection : SenStructuralLineConnectionBase
    {
        /// <summary>
        /// Protected so that only a concrete configuration can create it, with that configuration's
        /// own class Guid.
        /// </summary>
        protected SenStructuralLineConnectionBaseConfiguration(Guid classId)
            : base(classId)
        {
            // Each Guid here is the Sen id the property is written under; changing one alters how
            // that property is matched during exchange.
            this.Property(instance => instance.CoordinateSystem)
                .HasSenPropertyId(new Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
            
            this.Property(instance => instance.CoordinateDefinition)
                .HasSenPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));

            this.Property(instance => instance.Origin)
                .HasSenPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            
            // StartPoint and EndPoint bound the connected line, while Origin and
            // CoordinateDefinition relate to the coordinate settings above.
            this.Property(instance => instance.StartPoint)
                .HasSenPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));

            this.Property(instance => instance.EndPoint)
                .HasSenPropertyId(new Guid("F68C16F0-8E6D-11d4-A419-000000000000"));

            // Each translation direction maps two properties, a type and then a stiffness, each
            // under its own id.
            this.Property(instance => instance.TranslationXType)
                .HasSenPropertyId(new Guid("49F8018F-A4E5-11d4-A43A-000000000000"));
            
            this.Property(instance => instance.TranslationXStiffness)
                .HasSenPropertyId(new Guid("49F80190-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.TranslationYType)
                .HasSenPropertyId(new Guid("49F80192-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.TranslationYStiffness)
                .HasSenPropertyId(new Guid("49F80193-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.TranslationZType)
                .HasSenPropertyId(new Guid("49F80195-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.TranslationZStiffness)
                .HasSenPropertyId(new Guid("49F80196-A4E5-11d4-A43A-000000000000"));

            // The rotation directions follow the same type-then-stiffness pattern as the
            // translations.
            this.Property(instance => instance.RotationXType)
                .HasSenPropertyId(new Guid("49F80198-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.RotationXStiffness)
                .HasSenPropertyId(new Guid("49F80199-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.RotationYType)
                .HasSenPropertyId(new Guid("49F8019B-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.RotationYStiffness)
                .HasSenPropertyId(new Guid("49F8019C-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.RotationZType)
                .HasSenPropertyId(new Guid("49F8019E-A4E5-11d4-A43A-000000000000"));

            this.Property(instance => instance.RotationZStiffness)
                .HasSenPropertyId(new Guid("49F8019F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
