using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;
using Fg2FontEdit.ViewModel.Browser;
using Fg2FontEdit.ViewModel.Editor;
using Fg2FontEdit.ViewModel.Main.Commands;
using Fg2FontEdit.ViewModel.Palette;

namespace Fg2FontEdit.ViewModel.Main
{
    /// <summary>
    /// Root view model: it holds the open font, the child view models and the commands, and is
    /// parent to each so their events bubble here.
    /// </summary>
    public class MainViewModel : EntityObject<MainViewModel>
    {
        #region Static Properties

        public static readonly EntityProperty<Font> FontProperty =
            RegisterProperty(new EntityProperty<Font>("Font"));

        public static readonly EntityProperty<EditorViewModel> EditorProperty =
            RegisterProperty(new EntityProperty<EditorViewModel>("Editor"));

        public static readonly EntityProperty<PaletteViewModel> PaletteProperty =
            RegisterProperty(new EntityProperty<PaletteViewModel>("Palette"));

        public static readonly EntityProperty<BrowserViewModel> BrowserProperty =
            RegisterProperty(new EntityProperty<BrowserViewModel>("Browser"));

		#region Commands

		public static readonly EntityProperty<ShowOpenFileDialogCommand> ShowOpenFileDialogProperty =
			RegisterProperty(new EntityProperty<ShowOpenFileDialogCommand>("ShowOpenFileDialog"));

		public static readonly EntityProperty<ShowSaveFileDialogCommand> ShowSaveFileDialogProperty =
			RegisterProperty(new EntityProperty<ShowSaveFileDialogCommand>("ShowSaveFileDialog"));

		public static readonly EntityProperty<OpenFileCommand> OpenFileProperty =
			RegisterProperty(new EntityProperty<OpenFileCommand>("OpenFile"));
		
		public static readonly EntityProperty<SaveFileCommand> SaveFileProperty =
			RegisterProperty(new EntityProperty<SaveFileCommand>("SaveFile"));

		#endregion Commands

        #endregion Static Properties

        #region Instance Properties

        public Font Font
        {
            get { return GetProperty<Font>(FontProperty); }
            set { SetProperty<Font>(FontProperty, value); }
        }

        public EditorViewModel Editor
        {
            get { return GetProperty<EditorViewModel>(EditorProperty); }
        }

        public PaletteViewModel Palette
        {
            get { return GetProperty<PaletteViewModel>(PaletteProperty); }
        }

        public BrowserViewModel Browser
        {
            get { return GetProperty<BrowserViewModel>(BrowserProperty); }
        }

        #region Commands

		public ShowOpenFileDialogCommand ShowOpenFileDialog
		{
			get { return GetProperty<ShowOpenFileDialogCommand>(ShowOpenFileDialogProperty); }
		}

		public ShowSaveFileDialogCommand ShowSaveFileDialog
		{
			get { return GetProperty<ShowSaveFileDialogCommand>(ShowSaveFileDialogProperty); }
		}

		public OpenFileCommand OpenFile
		{
			get { return GetProperty<OpenFileCommand>(OpenFileProperty); }
		}

		public SaveFileCommand SaveFile
		{
			get { return GetProperty<SaveFileCommand>(SaveFileProperty); }
		}

        #endregion Commands

        #endregion Instance Properties

        #region Constructors

		public MainViewModel()
            : base()
        {
            // No font on start, and Browser stays null until one is made.
            this.LoadProperty(FontProperty, null);
			this.LoadProperty(EditorProperty, new EditorViewModel());
			this.LoadProperty(PaletteProperty, new PaletteViewModel());
			this.LoadProperty(BrowserProperty, null);
            
            // Commands
            this.LoadProperty(ShowOpenFileDialogProperty, new ShowOpenFileDialogCommand());
            this.LoadProperty(ShowSaveFileDialogProperty, new ShowSaveFileDialogCommand());
            this.LoadProperty(OpenFileProperty, new OpenFileCommand());
            this.LoadProperty(SaveFileProperty, new SaveFileCommand());
        }

        #endregion Constructors
    }
}
