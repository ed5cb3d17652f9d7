using System;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A filter that filters items by object types, for example documents of club content URLs.
    /// </summary>
    public class TypeFilter : IFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeFilter"/> class.
        /// </summary>
        public TypeFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeFilter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public TypeFilter(Type type)
            : this(type, type.Name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeFilter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="displayName">The display name.</param>
        public TypeFilter(Type type, string displayName)
        {
            // The check runs before the assignment because UniqueName dereferences Type. The
            // one-argument constructor reads type.Name before reaching this check, so there a null
            // type throws a NullReferenceException instead.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            this.Type = type;
            this.DisplayName = displayName;
        }

        #region IFilter

        /// <summary>
        /// The type reference of the type to filter on.
        /// </summary>
        /// <value>The type.</value>
        public virtual Type Type
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        public string DisplayName
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        public string UniqueName
        {
            // Only the short type name is used, without the namespace, so two types with the same
            // Name but different namespaces produce the same unique name. For example, a type
            // named Document gives "__type:Document".
            get { return "__type:" + this.Type.Name; }
        }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        public IFilter Parent
        {
            get;
            set;
        }

        #endregion
    }
}
