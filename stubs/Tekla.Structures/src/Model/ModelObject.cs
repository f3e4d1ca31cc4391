// Stand-in for the CAD host's Open API: Tekla.Structures.Model.Object and ModelObject (Insert/Modify/Delete against the in-memory model).
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Object
    {
        public Identifier Identifier { get; set; } = new Identifier();
    }

    public abstract class ModelObject : Object
    {
        private readonly Dictionary<string, object> _userProperties = new Dictionary<string, object>();

        /// <summary>Adds the object to the model and gives it a new identifier; false if it is there already.</summary>
        public virtual bool Insert() => ModelStore.Insert(this);

        /// <summary>Makes this object the model's object of the same identifier; false if there is none.</summary>
        public virtual bool Modify() => ModelStore.Modify(this);

        /// <summary>Removes the object (and what hangs on it: cuts, rebars) from the model.</summary>
        public virtual bool Delete() => ModelStore.Delete(this);

        /// <summary>The object's local system; the global one for objects without geometry.</summary>
        public virtual CoordinateSystem GetCoordinateSystem() => new CoordinateSystem();

        public bool SetUserProperty(string name, double value) => SetUserPropertyValue(name, value);

        /// <summary>The object this one belongs to (father of a cut or a rebar); null otherwise.</summary>
        internal virtual ModelObject Owner => null;

        private bool SetUserPropertyValue(string name, object value)
        {
            _userProperties[name] = value;
            return true;
        }
    }
}
