/*
 * Carries a single property change of an entity object: the object, the property descriptor, and
 * the values before and after. The values are boxed as object so one event type serves properties
 * of any type.
 */
using System;

namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// This class contains arguments for property changed event
    /// </summary>
    public class EntityPropertyChangedEventArgs : EventArgs
    {
        #region Properties

        public IEntityObject EntityObject
        {
            get { return _entityObject; }
        }

        public IEntityProperty EntityProperty
        {
            get { return _entityProperty; }
        }

        public object OldValue
        {
            get { return _oldValue; }
        }

        public object NewValue
        {
            get { return _newValue; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Internal, so only code in this assembly can create these arguments. Receivers cast
        /// OldValue and NewValue back to the property's type, as the view models do with byte and
        /// Character.
        /// </summary>
        internal EntityPropertyChangedEventArgs(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            _entityObject = entityObject;
            _entityProperty = entityProperty;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        #endregion

        #region Members

        private IEntityObject _entityObject;
        private IEntityProperty _entityProperty;
        private object _oldValue;
        private object _newValue;

        #endregion
    }
}
