/*
 * Code-behind for the status bar control, which loads its XAML layout from the embedded resource
 * when constructed; Connect only marks the content as loaded.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Fg2FontEdit.View.Statusbar
{
    public class StatusBar : UserControl, IComponentConnector
    {
        private bool _contentLoaded;

        #region Constructors

        public StatusBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The _contentLoaded flag makes repeated calls load the XAML only once.
        /// </summary>
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/Fg2FontEdit;component/view/statusbar/statusbar.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }

        #endregion
    }
}
