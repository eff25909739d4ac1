using System;
using System.Collections.ObjectModel;

namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// A collection that stores the parent (owners) of the entity object and uses the type of the collection as key
    /// </summary>
    public class EntityParentCollection : KeyedCollection<Type, IEntityObject>
    {
        /// <summary>
        /// The key is the concrete runtime type, so looking up a parent by a base type fails.
        /// </summary>
        protected override Type GetKeyForItem(IEntityObject item)
        {
            return item.GetType();
        }
    }
}
