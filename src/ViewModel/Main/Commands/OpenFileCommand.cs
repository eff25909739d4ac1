/*
 * Opens a font file: the parameter is the path, a Font is parsed from it, and the result is
 * assigned to the owning MainViewModel, whose Font handler updates the rest of the view.
 */
using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class OpenFileCommand : CommandObject<OpenFileCommand>
    {
        public MainViewModel Parent
        {
            get { return (MainViewModel)this.Parents[typeof(MainViewModel)]; }
        }

        public override void Execute(object parameter)
	    {
            string fileName = (string)parameter;
            Font font = new Font(fileName);
            Parent.Font = font;
	    }
    }
}
