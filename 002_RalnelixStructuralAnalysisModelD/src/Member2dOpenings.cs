/*
 * Builds and stores openings in two-dimensional members as Member2dGeometries objects, each tied
 * to its member and source opening, and names them from a fixed format unless a name is passed in.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Member2dOpenings : ProjectCollectionBase
    {
        public Member2dGeometries Add(Member2d mem2d, Member2dGeometries opening)
        {
            // The id is the current count plus one, so with 3 openings stored the new one gets id
            // 4 and the name "Opening-0004".
            Int32 id = this.Count + 1;
            String name = string.Format(m_OpeningNameFormat, id);
            Member2dGeometries memOpening = new Member2dGeometries(id, name, mem2d, opening);

            this.Add(memOpening);
            return memOpening;
        }

        public Member2dGeometries Add(Int32 id, Member2d mem2d, Member2dGeometries opening)
        {
            String name = string.Format(m_OpeningNameFormat, id);
            Member2dGeometries memOpening = new Member2dGeometries(id, name, mem2d, opening);

            this.Add(memOpening);
            return memOpening;
        }

        /// <summary>
        /// Uses the given name as is, without the format.
        /// </summary>
        public Member2dGeometries Add(Int32 id, String name, Member2d mem2d, Member2dGeometries opening)
        {
            Member2dGeometries memOpening = new Member2dGeometries(id, name, mem2d, opening);
            this.Add(memOpening);
            return memOpening;
        }

        // Member2dOpening name format
        private const String m_OpeningNameFormat = "Opening-{0:#######0000}";
    }
}
