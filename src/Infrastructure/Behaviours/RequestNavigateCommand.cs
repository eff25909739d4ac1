/*
 * Lets a command be attached to a WPF Hyperlink from markup. Setting the attached Command property
 * subscribes to the hyperlink's RequestNavigate event. Each navigation request is then handed to
 * the stored command, which runs only if CanExecute accepts the event arguments. On any object
 * other than a Hyperlink the value is stored but no event is hooked.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Fg2FontEdit.Infrastructure.Behaviours
{    
    public static class RequestNavigateCommand
    {
        #region Properties

        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(RequestNavigateCommand), new UIPropertyMetadata(OnCommandPropertyChanged));

        #endregion

        #region Methods

        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        private static void OnCommandPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is Hyperlink)
            {
                var hyperlink = (Hyperlink)obj;

                // Removing the handler before adding it again keeps a replaced command from
                // leaving two subscriptions. Setting the property to null leaves none.
                if (e.OldValue != null)
                {
                    hyperlink.RequestNavigate -= Hyperlink_RequestNavigate;
                }

                if (e.NewValue != null)
                {
                    hyperlink.RequestNavigate += Hyperlink_RequestNavigate;
                }
            }            
        }

        public static void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (sender is DependencyObject)
            {
                var obj = (DependencyObject)sender;
                // The command is read from the sender when the event fires, so whichever value is
                // currently set is the one that runs.
                var command = (ICommand)obj.GetValue(CommandProperty);
                if (command.CanExecute(e))
                {
                    command.Execute(e);
                }                
            }
        }

        #endregion
    }
}
