/*
 * Asks the user for a font file through the standard open dialog and passes the chosen path to the
 * owning view model's OpenFile command, checking CanExecute first.
 */
using System;
using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Resources.Languages;
using Microsoft.Win32;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class ShowOpenFileDialogCommand : CommandObject<ShowOpenFileDialogCommand>
    {
        public MainViewModel Parent
        {
            get { return (MainViewModel)this.Parents[typeof(MainViewModel)]; }
        }

        public override void Execute(object parameter)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = Language.FontFileExtension;
            // The filter reads 'description (*.ext)|*.ext', built from the localized resource
            // strings.
            openFileDialog.Filter = string.Format("{0} (*.{1})|*.{1}", Language.FontFileDescription, Language.FontFileExtension);
            // ShowDialog returns null or false when the dialog is cancelled, so only an explicit
            // true continues.
            bool? result = openFileDialog.ShowDialog();
            if (result == true && Parent.OpenFile.CanExecute(null))
            {
                Parent.OpenFile.Execute(openFileDialog.FileName);
            }
        }
    }
}
