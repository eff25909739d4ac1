/*
 * Holds a named value of type T. The name is fixed at construction, while the value can be read
 * and replaced freely without any change notification.
 */
namespace Fg2FontEdit.Infrastructure.Entity
{
    class EntityField<T> : IEntityField
    {
        #region Properties

        public string Name
        {
            get { return _name; }
        }

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Constructors

        public EntityField(string name, T value)
        {
            //set property member names
            _name = name;
            _value = value;
        }

        #endregion

        #region Members

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private string _name;
        private T _value;

        #endregion
    }
}
