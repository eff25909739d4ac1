/*
 * Provides an observable list of entity objects that is itself an entity object. Each add or
 * replace makes the collection a parent of the item, so property changes inside items bubble up
 * through it, and each removal or clear drops that link. Mutations raise a Count property change
 * and a CollectionChanged notification, both gated by the inherited RaiseChangeEvents flag, which
 * bulk loaders turn off around their loops. Subclasses override Add, Remove and Clear to keep
 * extra state in step with the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.Specialized;

namespace Fg2FontEdit.Infrastructure.Entity
{
    public abstract class EntityCollection<TCollection, TObject> : EntityObject<TCollection>, IEntityCollection, ICollection, IEnumerable, INotifyCollectionChanged
        where TCollection : EntityCollection<TCollection, TObject>
        where TObject : EntityObject<TObject>
    {
        #region Static Properties

        /// <summary>
        /// Count is registered so its changes can be announced through RaisePropertyChanged, but
        /// the value itself is read from the list, never from a stored field.
        /// </summary>
        public static readonly EntityProperty<int> CountProperty =
            RegisterProperty(new EntityProperty<int>("Count"));

        public static readonly EntityProperty<bool> IsReadOnlyProperty =
            RegisterProperty(new EntityProperty<bool>("IsReadOnly"));

        #endregion Static Properties

        #region Instance Fields

        /// <summary>
        /// Backing list. Every mutation goes through Add, Remove, Clear or Replace so that parent
        /// links and notifications stay in step with it.
        /// </summary>
        private List<TObject> _items = new List<TObject>();

        #endregion Instance Fields

        #region Instance Properties

        public int Count
        {
            get { return this._items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsSynchronized
        {
            get { return ((ICollection)this._items).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)this._items).SyncRoot; }
        }

        /// <summary>
        /// Assigning by index goes through Replace, which moves the parent link and raises a
        /// Replace notification. An out-of-range index throws from the list before anything
        /// changes.
        /// </summary>
        public TObject this[int index]
        {
            get { return this._items[index]; }
            set { this.Replace(index, value); }
        }

        #endregion Instance Properties

        #region Instance Methods

        #region CollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Every caller here passes the RaiseChangeEvents property, so a bulk loader that switches
        /// that flag off silences all collection notifications at once.
        /// </summary>
        private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e, bool raiseChangeEvents)
        {
            if (raiseChangeEvents && this.CollectionChanged != null)
            {
                this.CollectionChanged(this, e);
            }
        }

        #endregion CollectionChanged

        #region Methods

        public void Reset()
        {
            this.Reset(RaiseChangeEvents);
        }

        private void Reset(bool raiseChangeEvents)
        {
            this.RaiseCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset),
                RaiseChangeEvents
            );
        }

        /// <summary>
        /// Appends, links the item to this collection, then reports Count and an Add at the last
        /// index; e.g. adding to a three-item list reports Count 3 to 4 and index 3.
        /// </summary>
        public virtual void Add(TObject item)
        {
            int oldCount = this._items.Count;
            this._items.Add(item);
            this.SetParent(item, true);
            this.RaisePropertyChanged(CountProperty, oldCount, this._items.Count, RaiseChangeEvents);
            this.RaiseCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, this._items.Count - 1),
                RaiseChangeEvents
            );
        }

        /// <summary>
        /// Items removed by Clear no longer have this collection among their parents.
        /// </summary>
        public virtual void Clear()
        {
            int oldCount = this._items.Count;
            // Parent links are dropped before the list is emptied, because afterwards there is
            // nothing left to iterate.
            this._items.ForEach(this.ClearParent);
            this._items.Clear();
            this.RaisePropertyChanged(CountProperty, oldCount, this._items.Count, RaiseChangeEvents);
            // Clear reports a single Reset rather than one removal per item.
            this.RaiseCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset),
                RaiseChangeEvents
            );
        }

        public virtual void Remove(TObject item)
        {
            int oldCount = this._items.Count;
            // The index is taken before removal because the Remove notification must carry the
            // item's old position.
            int index = this._items.IndexOf(item);
            this._items.Remove(item);
            this.ClearParent(item);
            this.RaisePropertyChanged(CountProperty, oldCount, this._items.Count, RaiseChangeEvents);
            this.RaiseCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index),
                RaiseChangeEvents
            );
        }

        /// <summary>
        /// Count does not change here, so only the collection notification is raised. The old item
        /// loses this parent before the new one gains it.
        /// </summary>
        private void Replace(int index, TObject newItem)
        {
            TObject oldItem = this._items[index];
            this.ClearParent(oldItem);
            this._items[index] = newItem;
            this.SetParent(newItem, true);
            this.RaiseCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItem, oldItem, index),
                RaiseChangeEvents
            );
        }

        #endregion Methods

        #region ICollection Members

        public bool Contains(TObject item)
        {
            return this._items.Contains(item);
        }

        public void CopyTo(TObject[] array, int arrayIndex)
        {
            this._items.CopyTo(array, arrayIndex);
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)this._items).CopyTo(array, index);
        }

        #endregion ICollection Members

        #region IEnumerable Members

        public IEnumerator<TObject> GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        #endregion IEnumerable Members

        #region IList Members

        public int IndexOf(TObject item)
        {
            return this._items.IndexOf(item);
        }

        /// <summary>
        /// Goes through Remove, so the parent link is cleared, the events are raised and keyed
        /// subclasses are updated.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.Remove(this._items[index]);
        }

        #endregion IList Members

        #endregion Instance Methods
    }
}
