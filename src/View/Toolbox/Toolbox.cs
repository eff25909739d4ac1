/*
 * Code-behind for the toolbox control; its constructor loads the markup content, and no other
 * members are defined.
 */
using System.Windows;
using System.Windows.Controls;
using Fg2FontEdit.ViewModel.Toolbox;

namespace Fg2FontEdit.View.Toolbox
{
    public partial class Toolbox : UserControl
    {
        #region Constructors

        public Toolbox()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Overrides

        #endregion

        #endregion
    }
}
