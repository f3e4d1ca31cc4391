/*
 * Stores 2D members in the project collection, with an overload that builds one from its analysis
 * settings and names it from its id, and a bulk removal by member type.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Members2d : ProjectCollectionBase
    {
        const string MEMBER2d_NAME_FORMAT = "Member2d#{0:######00000}";

        public void Add(Member2d member2d)
        {
            base.Add(member2d);
        }

        public Member2d Add(int id, Member2dType type, Material material,
            Member2dThicknessType thicknessType, Member2dAlignment systemAlignment,
            double eccentricityZ, double thickness,
            Member2dLCSType lcsType, bool lcsZAxis, double lcsAngle,
            Member2dGeometries tableOfGeometry)
        {
            // The custom format pads to at least five digits, so id 42 gives Member2d#00042 and
            // larger ids keep all their digits.
            string name = string.Format(MEMBER2d_NAME_FORMAT, id);
            Member2d mem2d = new Member2d(id, name);

            mem2d.EccentricityZ = eccentricityZ;
            mem2d.LCSAngle = lcsAngle;
            mem2d.LCSType = lcsType;
            mem2d.LCSZAxis = lcsZAxis;
            mem2d.Material = material;
            mem2d.MemberSystemAlignment = systemAlignment;
            mem2d.TableOfGeometry = tableOfGeometry;
            mem2d.Thickness = thickness;
            mem2d.ThicknessType = thicknessType;
            mem2d.Type = type;

            base.Add(mem2d);

            return mem2d;
        }

        public void RemoveAll(Member2dType type)
        {
            // ToList takes a snapshot first, so removing by name does not change the collection
            // while it is still being enumerated.
            var removingMember2Ds = Values.OfType<Member2d>().Where(m=>m.Type == type).ToList();
            foreach (var item in removingMember2Ds)
            {
                base.Remove(item.Name);
            }
        }
    }
}
