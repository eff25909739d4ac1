/*
 * Describes one property of an entity object by its name and default value. It holds no per-object
 * value, so one static instance can be shared by every object of a type, as the view models'
 * static ...Property fields are.
 */
using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// This class contains information for a property of an entity object
    /// </summary>
    public class EntityProperty<T> : IEntityProperty
    {
        #region Properties

        public string Name
        {
            get { return _name; }
        }

        public T DefaultValue
        {
            get { return _defaultValue; }
        }

        #endregion        

        #region Constructors

        public EntityProperty(string name)
        {
            // With no default given, the default value is default(T), for example null for a class
            // type or false for bool.
            Initialize(name, default(T));
        }

        public EntityProperty(string name, T defaultValue)
        {
            Initialize(name, defaultValue);
        }

        #endregion

        #region Members

        private string _name;
        private T _defaultValue;

        #endregion

        #region Methods

        private void Initialize(string name, T defaultValue)
        {
            _name = name;
            _defaultValue = defaultValue;
        }

        #endregion
    }
}
