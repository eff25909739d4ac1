/*
 * Adds a lookup from key to list position on top of the entity collection, with subclasses
 * supplying each item's key. Add, Remove and Clear update the dictionary before deferring to the
 * base list, and the key indexer reads or writes through the stored position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fg2FontEdit.Infrastructure.Entity
{
    public abstract class EntityKeyedCollection<TCollection, TObject, TKey> : EntityCollection<TCollection, TObject>, IEntityKeyedCollection
        where TCollection : EntityKeyedCollection<TCollection, TObject, TKey>
        where TObject : EntityObject<TObject>
    {
        #region Instance Fields

        /// <summary>
        /// Indexes are recorded at Add time, and Remove moves the later ones down one slot.
        /// </summary>
        private Dictionary<TKey, int> _keys = new Dictionary<TKey, int>();

        #endregion Instance Fields

        #region Instance Properties

        public TObject this[TKey key]
        {
            // An unknown key throws KeyNotFoundException from the dictionary before the list is
            // touched.
            get { return base[this._keys[key]]; }
            set { base[this._keys[key]] = value; }
        }

        #endregion Instance Properties

        #region Instance Methods

        protected abstract TKey GetItemKey(TObject item);

        public override void Add(TObject item)
        {
            // Dictionary.Add throws on a duplicate key before base.Add runs, so the list never
            // holds two items with one key. The count before adding is the new item's index.
            this._keys.Add(this.GetItemKey(item), this.Count);
            base.Add(item);
        }

        public override void Clear()
        {
            this._keys.Clear();
            base.Clear();
        }

        public override void Remove(TObject item)
        {
            int index = this.IndexOf(item);
            this._keys.Remove(this.GetItemKey(item));
            // ToList copies the matches because the dictionary is written inside the loop.
            // Example: keys A→0, B→1, C→2; removing B drops it and moves C to 1. An item not in
            // the list gives index -1 and shifts nothing.
            foreach (KeyValuePair<TKey, int> later in this._keys.Where(pair => index >= 0 && pair.Value > index).ToList())
            {
                this._keys[later.Key] = later.Value - 1;
            }
            base.Remove(item);
        }

        #endregion Instance Methods
    }
}
