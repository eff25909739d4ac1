/*
 * Routes an element's MouseMove events to an ICommand through an attached Command property. The
 * property's change callback adds or removes a single static handler, which fetches the current
 * command from the sender and passes it the MouseEventArgs on every move.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fg2FontEdit.Infrastructure.Behaviours
{
    public static class MouseMoveCommand
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseMoveCommand), new UIPropertyMetadata(new PropertyChangedCallback(OnCommandPropertyChanged)));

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
            // Non-UIElement targets keep the value but get no MouseMove subscription.
            if (obj is UIElement)
            {
                UIElement source = (UIElement)obj;
                // The old handler is removed before the new one is added, so replacing a non-null
                // command never leaves two subscriptions.
                if (e.OldValue != null)
                {
                    source.MouseMove -= Element_MouseMove;
                }
                if (e.NewValue != null)
                {
                    source.MouseMove += Element_MouseMove;
                }
            }
        }

        static public void Element_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is DependencyObject)
            {
                DependencyObject source = (DependencyObject)sender;
                // The lookup happens on each move, so CanExecute runs once per pointer movement
                // and always sees the latest command set on the element.
                ICommand command = (ICommand)source.GetValue(CommandProperty);
                if (command.CanExecute(e)) command.Execute(e);
            }
        }
    }
}
