/*
 * Code-behind for the main window: it builds the XAML content first, then sets a fresh
 * MainViewModel as the root of every binding.
 */
using System.Windows;
using System.Windows.Controls;
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Properties;
using Fg2FontEdit.ViewModel.Main;

namespace Fg2FontEdit.View.Main
{
    public partial class Main : Window
    {
        public Main()
        {
            this.InitializeComponent();
            this.DataContext = new MainViewModel();
        }
    }
}
