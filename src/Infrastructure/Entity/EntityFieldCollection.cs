/*
 * Keeps entity fields in their added order and also allows lookup by each field's name, so names
 * must be unique.
 */
using System.Collections.ObjectModel;

namespace Fg2FontEdit.Infrastructure.Entity
{
    internal class EntityFieldCollection : KeyedCollection<string, IEntityField>
    {
        protected override string GetKeyForItem(IEntityField item)
        {
            return item.Name;
        }
    }
}
