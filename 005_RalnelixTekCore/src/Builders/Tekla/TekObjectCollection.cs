/*
 * Caches model objects of type T from TeklaModel.Instance, keyed by GUID string, and lets callers
 * fetch, forget or delete them. Init picks the first TeklaModelObject whose Name equals T's simple
 * type name and copies those of its objects that are a T into the dictionary. The IdsDictionary
 * getter reruns Init whenever the field is null. Remove only forgets an entry, while Delete
 * removes the object from the model and leaves its entry in place.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekObjectCollection<T> where T : global::Tekla.Structures.Model.ModelObject
    {
        public TekObjectCollection(IStatusReporterService statusReporter)
        {
            this.StatusReporter = statusReporter;
            this.Init();
        }

        #region Public Methods

        public IEnumerable<T> Get()
        {
            // Returns a new list, so later changes to the cache do not alter it.
            return this.IdsDictionary?.Values.ToList();
        }

        public T Get(string id)
        {
            return ((this.IdsDictionary != null) && this.IdsDictionary.ContainsKey(id))
                       ? this.IdsDictionary[id]
                       : default(T);
        }

        /// <summary>
        /// Drops the entry under obj's GUID from the cache only; the model object itself is not
        /// deleted, and an unknown GUID is ignored.
        /// </summary>
        public void Remove(global::Tekla.Structures.Model.ModelObject obj)
        {
            T dummy;
            RemoveInIdsDictionary(obj.Identifier.GUID.ToString(), out dummy);
        }

        private void RemoveInIdsDictionary(string identifierId, out T item)
        {
            item = default(T);
            if (this.IdsDictionary != null)
            {
                if (this.IdsDictionary.ContainsKey(identifierId))
                {
                    item = this.IdsDictionary[identifierId];
                    this.IdsDictionary.Remove(identifierId);
                }
            }

        }

        public void Delete(string id)
        {
            // An unknown id does nothing; a found object stays in the cache after it is deleted.
            if ((this.IdsDictionary != null) && IdsDictionary.ContainsKey(id))
            {
                this.DeletePart(IdsDictionary[id]);
            }
        }
        #endregion

        #region Private members
        private IStatusReporterService StatusReporter { get; }

        /// <summary>
        /// Queried anew each time it is read.
        /// </summary>
        private IEnumerable<TeklaModelObject> ModelObjects => TeklaModel.TeklaModel.Instance.GetObjects();

        private Dictionary<string, T> _idsDictionary;

        private Dictionary<string, T> IdsDictionary
        {
            get
            {
                if (this._idsDictionary == null)
                {
                    this.Init();
                }
                return this._idsDictionary;
            }
        }

        private void Init()
        {
            // The name comparison is exact and case-sensitive, and it uses typeof(T).Name without
            // the namespace.
            TeklaModelObject tmo =
                ModelObjects.FirstOrDefault(
                    x => x.Name.Equals(typeof(T).Name));
            this._idsDictionary = new Dictionary<string, T>();

            if (tmo != null)
            {
                var conversionResult = tmo.ModelObjects.Select(x => x as T);
                foreach (T item in conversionResult)
                {
                    if (item != null)
                    {
                        // When a GUID appears twice, the first object is kept.
                        if (!_idsDictionary.ContainsKey(item.Identifier.GUID.ToString()))
                            _idsDictionary.Add(item.Identifier.GUID.ToString(), item);

                    }
                }
            }
        }

        protected  void DeletePart(global::Tekla.Structures.Model.ModelObject mo)
        {
            global::Tekla.Structures.Model.Part p;
            if ((p = mo as global::Tekla.Structures.Model.Part) != null)
            {
                // Delete runs only when the identifier's ID is above zero; otherwise the &&
                // short-circuits and the failure message is reported. Parts also put their name
                // into the message.
                StatusReporter.ReportStatus((p.Identifier.ID > 0) && p.Delete()
                                               ? string.Format(Resources.Resources.Part_Deleted, p.GetType().Name, p.Name)
                                               : string.Format(Resources.Resources.Part_Deletion_Failed, p.GetType().Name, p.Name));
            }
            else
            {
                StatusReporter.ReportStatus((mo.Identifier.ID > 0) && mo.Delete()
                                               ? string.Format(Resources.Resources.Part_Deleted, mo.GetType().Name)
                                               : string.Format(Resources.Resources.Part_Deletion_Failed, mo.GetType().Name));
            }
        }
        #endregion
    }
}
