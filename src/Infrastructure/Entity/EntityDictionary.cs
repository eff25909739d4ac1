using System.Collections.Generic;
using System.Linq;

namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// Adds key lookup on top of the positional collection by remembering each item's index at the
    /// time it was added, shifted down when an earlier item is removed.
    /// </summary>
    public abstract class EntityDictionary<TDictionary, TObject, TKey> : EntityCollection<TDictionary, TObject>, IEntityDictionary
        where TDictionary : EntityDictionary<TDictionary, TObject, TKey>
        where TObject : EntityObject<TObject>
    {
        private Dictionary<TKey, int> _keys = new Dictionary<TKey, int>();

        public TObject this[TKey key]
        {
            get => base[_keys[key]];
            set => base[_keys[key]] = value;
        }
        public void Add(TKey key, TObject item)
        {
            // The stored index is the count before the add, meaning the item's position once
            // appended.
            _keys.Add(key, this.Count);
            base.Add(item);
        }
        public override void Clear()
        {
            _keys.Clear();
            base.Clear();
        }
        public void Remove(TKey key)
        {
            int index = _keys[key];
            _keys.Remove(key);
            // Indexes stored for later keys move down one, as their items do.
            foreach (var later in _keys.Where(pair => pair.Value > index).ToList())
                _keys[later.Key] = later.Value - 1;
            this.RemoveAt(index);
        }
    }
}
