// Stand-in for the host platform: base class of the community entities (ID, status, categories, attributes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;

namespace EPiServer.Common
{
    public abstract class FrameworkEntityBase : IEntity, IEntityStatus, ISecurableEntity, ICloneable
    {
        private Dictionary<string, object> _attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private CategoryCollection _categories = new CategoryCollection();

        protected FrameworkEntityBase()
        {
            Status = EntityStatus.Approved;
        }

        public int ID { get; protected internal set; }

        public Guid UniqueID { get; protected internal set; }

        public EntityStatus Status { get; set; }

        public CategoryCollection Categories
        {
            get { return _categories; }
        }

        /// <summary>An entity value is kept as a reference and read back as the stored entity.</summary>
        public T GetAttributeValue<T>(string name)
        {
            object value = GetAttributeObject(name);
            IList list = value as IList;
            if (list != null && !(value is T))
            {
                value = list.Count > 0 ? list[0] : null;
            }
            EntityReference reference = value as EntityReference;
            if (reference != null && !(value is T))
            {
                value = reference.GetEntity();
            }
            return value is T ? (T)value : default(T);
        }

        /// <summary>Always a new List&lt;T&gt;, empty when the attribute has no value.</summary>
        public IList<T> GetAttributeValues<T>(string name)
        {
            object value = GetAttributeObject(name);
            if (value is IEnumerable && !(value is string))
            {
                return ((IEnumerable)value).OfType<T>().ToList();
            }
            return value is T ? new List<T> { (T)value } : new List<T>();
        }

        public void SetAttributeValue<T>(string name, T value)
        {
            object stored = value;
            if (value is IEntity)
            {
                stored = new EntityReference((IEntity)(object)value);
            }
            else if (value is IEnumerable && !(value is string))
            {
                stored = ((IEnumerable)value).Cast<object>().ToList();
            }
            _attributes[name] = stored;
        }

        public void SetAttributeValue<T>(string name, IList<T> values)
        {
            _attributes[name] = values == null ? new List<object>() : values.Cast<object>().ToList();
        }

        internal object GetAttributeObject(string name)
        {
            object value;
            return _attributes.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>A copy that can be changed and saved with the handler's Update method.</summary>
        public virtual object Clone()
        {
            FrameworkEntityBase clone = (FrameworkEntityBase)MemberwiseClone();
            clone._attributes = new Dictionary<string, object>(_attributes, StringComparer.OrdinalIgnoreCase);
            clone._categories = new CategoryCollection(_categories);
            return clone;
        }
    }
}
