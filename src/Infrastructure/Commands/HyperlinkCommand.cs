/*
 * Opens a link with the system's default handler. It accepts either a URI string or the
 * RequestNavigateEventArgs a hyperlink raises, and ignores parameters of any other type.
 */
using System;

namespace Fg2FontEdit.Infrastructure.Commands
{
    public class HyperlinkCommand : CommandObject<HyperlinkCommand>
    {
        #region Methods

        #region Overrides

        public override void Execute(object parameter)
        {
            if (parameter is string)
            {
                Execute((string)parameter);
                return;
            }

            if (parameter is System.Windows.Navigation.RequestNavigateEventArgs)
            {
                Execute((System.Windows.Navigation.RequestNavigateEventArgs)parameter);
                return;
            }
        }
        
        #endregion

        public void Execute(System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The event's URI must be absolute, since AbsoluteUri throws on a relative Uri.
            System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
        }

        public void Execute(string uri)
        {
            // The string is passed to the shell unchanged.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri));
        }

        #endregion
    }
}
