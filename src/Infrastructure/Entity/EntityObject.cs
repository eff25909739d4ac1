/*
 * Base for models, view-models, commands and converters. Property values live in a per-instance
 * field collection, described by static EntityProperty descriptors that are registered once per
 * closed type. Setting a property stores the value, moves a parent link from the old value to the
 * new one when either is an entity, and raises PropertyChanged and EntityPropertyChanged here. It
 * then raises EntityChildPropertyChanged on each parent, recursively up the chain. Load methods do
 * the same without events and serve constructors, while subclasses react through the
 * OnPropertyChanged and OnChildPropertyChanged overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Fg2FontEdit.Infrastructure.Entity
{
    public abstract partial class EntityObject<T> : IEntityObject, INotifyPropertyChanged where T : EntityObject<T>
    {
        #region Static & non-static fields.

        /// <summary>
        /// Static in a generic class, so each closed EntityObject&lt;T&gt; keeps its own registry.
        /// It must stay above RaiseChangeEventsProperty, because static initializers run in textual
        /// order and that one calls RegisterProperty.
        /// </summary>
        private static EntityPropertyCollection _entityProperties 
            = new EntityPropertyCollection();
        /// <summary>
        /// Holds only the properties that have been loaded or set on this instance. Any other
        /// property reads its descriptor's default.
        /// </summary>
        private EntityFieldCollection _entityFields = new EntityFieldCollection();
        /// <summary>
        /// The objects that hold this one as a property value or collection item. Child change
        /// events are forwarded to each of them.
        /// </summary>
        private EntityParentCollection _entityParents = new EntityParentCollection();

        #endregion Static & non-static fields.

        #region Static properties.

        public static readonly EntityProperty<bool> RaiseChangeEventsProperty = 
            RegisterProperty(new EntityProperty<bool>("RaiseChangeEvents", true));

        #endregion Static properties.

        #region Instance properties.

        protected EntityParentCollection Parents
        {
            get { return this._entityParents; }
        }

        EntityParentCollection IEntityObject.Parents
        {
            get { return this._entityParents; }
        }

        #region RaiseChangeEvents

        /// <summary>
        /// SetProperty raises events whatever this flag holds. The flag is read by the collection
        /// methods to gate Count and CollectionChanged.
        /// </summary>
        public bool RaiseChangeEvents
        {
            get { return this.GetProperty(RaiseChangeEventsProperty); }
            set { this.SetProperty(RaiseChangeEventsProperty, value); }
        }

        #endregion RaiseChangeEvents

        /// <summary>
        /// Returns the static registry of this closed type, so every instance of a type reports the
        /// same descriptors.
        /// </summary>
        public EntityPropertyCollection Properties 
        { 
            get { return _entityProperties; } 
        }

        #endregion Instance properties.

        #region Static methods.

        /// <summary>
        /// Registering a second descriptor with an existing name throws, because the registry is a
        /// KeyedCollection keyed on the name.
        /// </summary>
        protected static EntityProperty<P> RegisterProperty<P>(EntityProperty<P> entityProperty)
        {
            _entityProperties.Add(entityProperty);
            return entityProperty;
        }

        #endregion Static methods.

        #region Instance methods.

        protected P GetProperty<P>(EntityProperty<P> entityProperty)
        {
            if (this._entityFields.Contains(entityProperty.Name))
            {
                // The cast relies on each field being stored under the same P as its descriptor,
                // which holds while values arrive only through the typed Load and Set methods.
                return ((EntityField<P>)this._entityFields[entityProperty.Name]).Value;
            }
            else
            {
                return entityProperty.DefaultValue;
            }
            
        }

        protected void SetProperty<P>(EntityProperty<P> entityProperty, P value)
        {
            // The Set variants raise events. The Load variants below do not, and are used while
            // constructing or bulk loading.
            LoadProperty(entityProperty, value, true, true);
        }

        protected void SetProperty<P>(EntityProperty<P> entityProperty, P value, bool setParent)
        {
            LoadProperty(entityProperty, value, setParent, true);
        }

        protected void LoadProperty<P>(EntityProperty<P> entityProperty, P value)
        {
            LoadProperty(entityProperty, value, true, false);
        }

        protected void LoadProperty<P>(EntityProperty<P> entityProperty, P value, bool setParent)
        {
            LoadProperty(entityProperty, value, setParent, false);
        }

        /// <summary>
        /// Stores the value as this instance's field, moves the parent link from the old value to
        /// the new one when setParent is true, and raises the change here and on every ancestor
        /// when raiseChangeEvents is true.
        /// </summary>
        protected void LoadProperty<P>(EntityProperty<P> entityProperty, P value, bool setParent, bool raiseChangeEvents)
        {
            // The old value is read first, or the default if the property was never set, so the
            // parent link can be moved off it and the events can report it.
            P oldValue = GetProperty(entityProperty);
            if (this._entityFields.Contains(entityProperty.Name))
            {
                ((EntityField<P>)this._entityFields[entityProperty.Name]).Value = value;
            }
            else
            {
                this._entityFields.Add(new EntityField<P>(entityProperty.Name, value));
            }
            if (setParent)
            {
                // Clearing before setting means that assigning the same entity again still leaves
                // it linked to this object.
                ClearParent(oldValue);
                SetParent(value, setParent);
            }
            if (raiseChangeEvents)
            {
                RaisePropertyChanged(entityProperty, oldValue, value, raiseChangeEvents);
                // Passing this as the changed object makes the child walk skip the local child
                // event and start at the parents.
                RaiseChildPropertyChanged(this, entityProperty, oldValue, value, raiseChangeEvents);
            }
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue, bool raiseChangeEvents)
        {
            if (raiseChangeEvents)
            {
                // The virtual hook runs before either event, so a subclass's reactions are in
                // place by the time external listeners see the change.
                OnPropertyChanged(entityProperty, oldValue, newValue);
                if (this.EntityPropertyChanged != null)
                {
                    this.EntityPropertyChanged(this, new EntityPropertyChangedEventArgs(this, entityProperty, oldValue, newValue));
                }
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(entityProperty.Name));
                }
            }
        }

        protected virtual void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
        }

        #endregion PropertyChanged

        #region EntityPropertyChanged

        public event EventHandler<EntityPropertyChangedEventArgs> EntityPropertyChanged;

        #endregion EntityPropertyChanged

        #region EntityChildPropertyChanged

        public event EventHandler<EntityPropertyChangedEventArgs> EntityChildPropertyChanged;

        void IEntityObject.RaiseChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue, bool raiseChangeEvents)
        {
            this.RaiseChildPropertyChanged(entityObject, entityProperty, oldValue, newValue, raiseChangeEvents);
        }
        
        private void RaiseChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue, bool raiseChangeEvents)
        {
            // The object whose property changed is passed up unchanged, so an ancestor sees the
            // originating object, not its direct child.
            if (!entityObject.Equals(this))
            {
                if (raiseChangeEvents)
                {
                    OnChildPropertyChanged(entityObject, entityProperty, oldValue, newValue);
                    if (this.EntityChildPropertyChanged != null)
                    {
                        this.EntityChildPropertyChanged(this, new EntityPropertyChangedEventArgs(entityObject, entityProperty, oldValue, newValue));
                    }
                }
            }
            // Forwarding happens whatever raiseChangeEvents holds, and each ancestor applies the
            // flag to its own events. For example, a Pixel value change reaches its
            // PixelCollection, then that collection's Character, and so on upward.
            foreach (IEntityObject parent in this.Parents)
            {
                parent.RaiseChildPropertyChanged(entityObject, entityProperty, oldValue, newValue, raiseChangeEvents);
            }
        }

        protected virtual void OnChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue)
        {
        }

        #endregion EntityChildPropertyChanged

        #region Parent

        protected void SetParent(object value, bool setParent)
        {
            // Non-entity values such as strings, numbers and null are ignored, so every property
            // can share the same path.
            if (setParent && value != null && value is IEntityObject)
            {
                IEntityObject entityObject = (IEntityObject)value;

                // Removing an existing link first keeps the Add from recording this object twice.
                if (entityObject.Parents.Contains(this))
                {
                    entityObject.Parents.Remove(this);
                }
                entityObject.Parents.Add(this);
            }
        }

        protected void ClearParent(object value)
        {
            // Removes only this object's link; any other parents of the value keep theirs.
            if (value != null && value is IEntityObject)
            {
                IEntityObject entityObject = (IEntityObject)value;

                entityObject.Parents.Remove(this);
            }
        }

        #endregion Parent

        #endregion Instance methods.
    }
}
