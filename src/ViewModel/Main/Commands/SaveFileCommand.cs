/*
 * Saves the main view model's font, optionally under a new file name first. It reports itself
 * executable only while a font is loaded.
 */
using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class SaveFileCommand : CommandObject<SaveFileCommand>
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
            Execute();
        }

        #endregion

        /// <summary>
        /// The new name is stored on the font before Save runs, and it stays there afterward.
        /// </summary>
        public void Execute(string fileName)
        {
            Parent.Font.FileName = fileName;
            Execute();
        }

        public void Execute()
        {
            // Callers must check CanExecute first, because with no font loaded Parent.Font is null
            // here.
            Parent.Font.Save();
        }

        #endregion
    }
}
