/*
 * Asks for a file name with the standard save dialog, prefilled with the font's current name and
 * filtered to the font file extension. The chosen name is then passed to the main view model's
 * SaveFile command.
 */
using Microsoft.Win32;
using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Resources.Languages;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class ShowSaveFileDialogCommand : CommandObject<ShowSaveFileDialogCommand>
    {
        #region Properties

        public MainViewModel Parent
        {
            get { return (MainViewModel)Parents[typeof(MainViewModel)]; }
        }

        #endregion

        #region Methods

        #region Overrides

        public override bool CanExecute(object parameter)
        {
            return Parent.Font != null;
        }

        public override void Execute(object parameter)
        {
            var dialog = new SaveFileDialog();
            dialog.DefaultExt = Language.FontFileExtension;
            // With description D and extension E, the filter reads "D (*.E)|*.E", a single entry
            // listing only files with that extension.
            dialog.Filter = string.Format("{0} (*.{1})|*.{1}", Language.FontFileDescription, Language.FontFileExtension);
            dialog.FileName = Parent.Font.FileName;

            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmation.
            // SaveFile is still asked whether it can run before the name is handed over.
            if ((result == true) && (Parent.SaveFile.CanExecute(null)))
            {
                Parent.SaveFile.Execute(dialog.FileName);
            }
        }

        #endregion

        #endregion
    }
}
