/*
 * Contract for entities that raise property-change notifications, expose their parent entities,
 * and accept change reports passed up from child entities.
 */
using System.ComponentModel;

namespace Fg2FontEdit.Infrastructure.Entity
{
    public interface IEntityObject : INotifyPropertyChanged
    {
        #region Entities

        EntityParentCollection Parents { get; }

        #endregion

        #region Methods

        void RaiseChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty,
            object oldValue, object newValue, bool raiseChangeEvents);

        #endregion
    }
}
