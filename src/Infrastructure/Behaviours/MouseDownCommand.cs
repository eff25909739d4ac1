/*
 * Lets XAML bind an ICommand to an element's MouseDown through an attached Command property.
 * Setting the property hooks or unhooks one shared static handler, and that handler looks the
 * command up on the clicked element and hands it the MouseButtonEventArgs.
 */
using System.Windows;
using System.Windows.Input;

namespace Fg2FontEdit.Infrastructure.Behaviours
{
    public static class MouseDownCommand
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseDownCommand), new UIPropertyMetadata(new PropertyChangedCallback(OnCommandPropertyChanged)));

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
            // Only UIElements raise MouseDown, so on any other DependencyObject the value is
            // stored but no handler is wired.
            if (obj is UIElement)
            {
                UIElement source = (UIElement)obj;
                // Unhooking before hooking means swapping one command for another leaves a single
                // subscription, and setting null only unhooks.
                if (e.OldValue != null)
                {
                    source.MouseDown -= Element_MouseDown;
                }
                if (e.NewValue != null)
                {
                    source.MouseDown += Element_MouseDown;
                }
            }
        }

        static public void Element_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is DependencyObject)
            {
                DependencyObject source = (DependencyObject)sender;
                // The command is read when the event fires, so a later SetCommand takes effect
                // without rewiring. The event args become the parameter for both CanExecute and
                // Execute.
                ICommand command = (ICommand)source.GetValue(CommandProperty);
                if (command.CanExecute(e)) command.Execute(e);
            }
        }
    }
}
