using System;
using System.Windows.Input;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Infrastructure.Commands
{
    /// <summary>
    /// Base for commands that are also entities, so they can reach their owner through parent
    /// links.
    /// </summary>
    public abstract class CommandObject<T> : EntityObject<T>, ICommand where T : CommandObject<T>
    {
        #region ICommand members

        #region CanExecuteChanged

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raise the CanExecuteChanged event.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (this.CanExecuteChanged != null)
            {
                // WPF only calls CanExecute again after this event, so raise it whenever the
                // answer may change.
                this.CanExecuteChanged(this, null);
            }
        }

        #endregion CanExecuteChanged

        /// <summary>
        /// Determines whether this command object can be executed.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Executes this command object.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            // Subclasses must override this; the base throws.
            throw new NotSupportedException();
        }

        #endregion ICommand members
    }
}
