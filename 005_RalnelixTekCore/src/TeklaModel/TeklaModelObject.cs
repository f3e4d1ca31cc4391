/*
 * Gathers model objects in a private staging list and publishes them to ModelObjects only when
 * Refresh is called, so readers see the last complete batch while a new one is being built.
 */
using System.Collections.Generic;
using Ralnelix.Tek.Interfaces.DataStructures;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.TeklaModel
{
    public class TeklaModelObject
    {
        private List<TeklaEntity> _tempList;

        public string Name { get; set; }
        public List<TeklaEntity> ModelObjects { get; set; }

        

        public void AddToList(ModelObject obj)
        {
            if (_tempList == null)
            {
                _tempList = new List<TeklaEntity>();
            }

            var entity = new TeklaEntity
            {
                Name = GetName(obj),
                TeklaItem = obj
            };

            _tempList.Add(entity);
        }

        /// <summary>
        /// Hands the staged list over, and the next add starts a new one; calling Refresh with
        /// nothing staged sets ModelObjects to null.
        /// </summary>
        public void Refresh()
        {
            ModelObjects = _tempList;
            _tempList = null;
        }

        private string GetName(Tekla.Structures.Model.Object obj)
        {
            // Uses the Identifier ID, e.g. a Beam with ID 1053 gives "1053 Beam".
            return $"{obj.Identifier.ID} {obj.GetType().Name}";
        }
    }
}
