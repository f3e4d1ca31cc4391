using System;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelDataAccess
{
    /// <summary>
    /// In-memory model that keeps every object in a list and also indexes it by id, by runtime type
    /// plus name, and in the dependency model.
    /// </summary>
    public class SenModel
    {
        #region Properties


        /// <summary>
        /// gets the whole model objects as <see cref="IReadOnlyCollection{ISenObject}"/>
        /// </summary>
        public IReadOnlyCollection<ISenObject> AllObjects
        {
            get { return objectList; }
        }
        /// <summary>
        /// gets the whole model  as <see cref="IReadOnlyCollection{SenSubsoil}"/>
        /// </summary>
        public IReadOnlyCollection<SenSubsoil> Subsoils
        {
            get { return subsoilSet; }
        }

        /// <summary>
        /// access to the dependency model through a class wrapper
        /// </summary>
        public DependencySenModel DependencyModel { get; } = new DependencySenModel();

        /// <summary>
        /// api for the dictionary guid to item holding the items
        /// </summary>
        private IDictionary<Guid, ISenObject> guidToItem = new Dictionary<Guid, ISenObject>();

        #region Results

        private readonly List<ISenResult> resultsList = new List<ISenResult>();

        /// <summary>
        /// gets the whole results as <see cref="IReadOnlyList{ISenResult}"/>
        /// </summary>
        public IReadOnlyList<ISenResult> Results
        {
            get { return resultsList; }
        }
        #endregion Results

        /// <summary>
        /// gets the dictionary of the name -> model id dictionary of the tortetra file
        /// </summary>
        public IDictionary<Type, IDictionary<string, ISenObject>> ModelNameStorage { get; } = new Dictionary<Type, IDictionary<string, ISenObject>>();

        /// <summary>
        /// gets the <see cref="SenModelInformation"/>
        /// </summary>
        public SenModelInformation ModelInformation => DependencyModel.GetElements(typeof(SenModelInformation))?.FirstOrDefault() as SenModelInformation;

        /// <summary>
        /// gets the <see cref="SenProjectInformation"/>
        /// </summary>
        public SenProjectInformation ProjectInformation => DependencyModel.GetElements(typeof(SenProjectInformation))?.FirstOrDefault() as SenProjectInformation;
        #endregion Properties

        #region BackingFields
        /// <summary>
        /// api for the model
        /// </summary>
        private readonly List<ISenObject> objectList = new List<ISenObject>();

        /// <summary>
        /// backing field for the subsoils, storing all subsoils
        /// </summary>
        private readonly HashSet<SenSubsoil> subsoilSet = new HashSet<SenSubsoil>();
        #endregion BackingFields

        #region Methods
        /// <summary>
        /// add <see cref="ISenResult"/> to the results
        /// </summary>
        public void AddResult(params ISenResult[] results)
        {
            resultsList.AddRange(results);
        }
        /// <summary>
        /// add new SenObject to the SenModel
        /// </summary>
        /// <param name="senObjects">SenObjects to add</param>
        public void Add(params ISenObject[] senObjects)
        {
            Guard.IsNotNull(senObjects, nameof(senObjects));
            foreach (ISenObject senObject in senObjects)
            {
                AddItem(senObject);
            }
        } 
        /// <summary>
        /// adds the <see cref="ISenObject"/> to the lists
        /// </summary>
        internal void AddItem(ISenObject senObject)
        {
            Guard.IsNotNull(senObject, nameof(senObject));
            Guard.IsNotNull(senObject.Name, "Name has to be defined !");
            // Only objects whose runtime type is SenSubsoil reach the set; all others are skipped
            // silently.
            AddToCollection<SenSubsoil>(senObject, item => subsoilSet.Add(item)); // the callback adds the item, if 'SenSubsoil' is the type of this analysisObject
            // The list keeps duplicates, while the id and name indexes keep only the last object
            // added for a key.
            objectList.Add(senObject);
            DependencyModel.AddElem(senObject);
            SetNameModel(senObject);
            // A later object with the same Id replaces the earlier one here, but both stay in
            // AllObjects.
            guidToItem[senObject.Id] = senObject;
        }


        #region NameDictionary

        /// <summary>
        /// Rebuilds the id index from AllObjects, for example after ids were changed on objects
        /// already added. For duplicate ids the later object in the list wins.
        /// </summary>
        public void UpdateItemForGuid()
        {
            guidToItem.Clear();
            foreach (var item in AllObjects)
            {
                guidToItem[item.Id] = item;
            }
        }
        /// <summary>
        /// add the idToItem symbol to the collection if the item 'is of type T'
        /// </summary>
        /// <typeparam name="T">type</typeparam>
        /// <param name="analysisObject">analysis object, which may not be of type 'T'</param>
        /// <param name="addingCallback">the adding callback provides a callback, if the item is of type 'T'</param>
        private void AddToCollection<T>(ISenObject analysisObject, Action<T> addingCallback) where T : class
        {
            if (addingCallback == null)
                return;

            var item = analysisObject as T;
            if (item == null)
                return;

            addingCallback(item);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public ISenObject GetItemForGuid(Guid id)
        {
            if (guidToItem.ContainsKey(id))
            {
                return guidToItem[id];
            }
            return null;
        }

        /// <summary>
        /// Lookup is by exact runtime type, so asking with a base type or interface finds nothing.
        /// </summary>
        public bool ContainsModelNameStorage(Type senType, string name)
        {
            if (!ModelNameStorage.ContainsKey(senType))
            {
                return false;
            }

            return ModelNameStorage[senType].ContainsKey(name);
        }
        public ISenObject GetItemModelNameStorage(Type senType, string name)
        {
            if (!ContainsModelNameStorage(senType,name))
            {
                return null;
            }

            return ModelNameStorage[senType][name];
        }

        /// <summary>
        /// Keys by GetType(), not by declared type, so objects of different subclasses may share a
        /// name without replacing each other. Within one type a repeated name replaces the earlier
        /// entry.
        /// </summary>
        private void SetNameModel(ISenObject senObject)
        {
            var type = senObject.GetType();
            if (!ModelNameStorage.ContainsKey(type))
            {
                ModelNameStorage.Add(type,new Dictionary<string, ISenObject>());
            }
            ModelNameStorage[type][senObject.Name] = senObject;
        }
        #endregion NameDictionary
        #endregion Methods
    }
}
