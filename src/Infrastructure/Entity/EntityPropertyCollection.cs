using System.Collections.ObjectModel;

namespace Fg2FontEdit.Infrastructure.Entity
{
	/// <summary>
	/// This class describes a collection of the EntityProperty instances used to describe
	/// each of the properties defined by the EntityObject instance of this property's owner.
	/// </summary>
	public class EntityPropertyCollection : KeyedCollection<string, IEntityProperty>
	{
		/// <summary>
		/// Gets the key for the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		protected override string GetKeyForItem(IEntityProperty item)
		{
			// Properties are keyed by name, so two properties of one entity type cannot share a
			// name.
			return item.Name;
		}
	}
}
