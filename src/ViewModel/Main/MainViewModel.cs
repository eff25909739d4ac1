/*
 * Root view model of the main window. Its constructor creates every command and child view model
 * with LoadProperty, which makes this object their parent, so commands can reach back to it and
 * child changes bubble into OnChildPropertyChanged. A new Font, assigned for example by
 * OpenFileCommand, is handed to the browser and refreshes the enabled state of the close and save
 * commands. Selection changes in the browser are then fanned out to the editor, status bar,
 * toolbox and palette, keeping all four on the same character.
 */
using System;
using System.Reflection;

using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;
using Fg2FontEdit.ViewModel.Browser;
using Fg2FontEdit.ViewModel.Editor;
using Fg2FontEdit.ViewModel.Main.Commands;
using Fg2FontEdit.ViewModel.Palette;
using Fg2FontEdit.ViewModel.Statusbar;
using Fg2FontEdit.ViewModel.Toolbox;



namespace Fg2FontEdit.ViewModel.Main
{
    public class MainViewModel : EntityObject<MainViewModel>
    {

        #region Properties



        /// <summary>
        /// Each command and child view model is a read-only entity property: it is loaded once in
        /// the constructor and exposed without a setter.
        /// </summary>
        public static readonly EntityProperty<ShowOpenFileDialogCommand> ShowOpenFileDialogProperty
            = RegisterProperty<ShowOpenFileDialogCommand>(
            new EntityProperty<ShowOpenFileDialogCommand>("ShowOpenFileDialog"));

        public ShowOpenFileDialogCommand ShowOpenFileDialog
        {
            get { return GetProperty<ShowOpenFileDialogCommand>(ShowOpenFileDialogProperty); }
        }



        public static readonly EntityProperty<OpenFileCommand> OpenFileProperty
            = RegisterProperty<OpenFileCommand>(
            new EntityProperty<OpenFileCommand>("OpenFile"));

        public OpenFileCommand OpenFile
        {
            get { return GetProperty<OpenFileCommand>(OpenFileProperty); }
        }



        public static readonly EntityProperty<CloseFileCommand> CloseFileProperty
            = RegisterProperty<CloseFileCommand>(
            new EntityProperty<CloseFileCommand>("CloseFile"));

        public CloseFileCommand CloseFile
        {
            get { return GetProperty<CloseFileCommand>(CloseFileProperty); }
        }



        public static readonly EntityProperty<SaveFileCommand> SaveFileProperty
            = RegisterProperty<SaveFileCommand>(
            new EntityProperty<SaveFileCommand>("SaveFile"));

        public SaveFileCommand SaveFile
        {
            get { return GetProperty<SaveFileCommand>(SaveFileProperty); }
        }



        public static readonly EntityProperty<ShowSaveFileDialogCommand> ShowSaveFileDialogProperty
            = RegisterProperty<ShowSaveFileDialogCommand>(
            new EntityProperty<ShowSaveFileDialogCommand>("ShowSaveFileDialog"));

        public ShowSaveFileDialogCommand ShowSaveFileDialog
        {
            get { return GetProperty<ShowSaveFileDialogCommand>(ShowSaveFileDialogProperty); }
        }



        public static readonly EntityProperty<ShowAboutDialogCommand> ShowAboutDialogProperty
            = RegisterProperty<ShowAboutDialogCommand>(
            new EntityProperty<ShowAboutDialogCommand>("ShowAboutDialog"));

        public ShowAboutDialogCommand ShowAboutDialog
        {
            get { return GetProperty<ShowAboutDialogCommand>(ShowAboutDialogProperty); }
        }



        public static readonly EntityProperty<ExitCommand> ExitProperty
            = RegisterProperty<ExitCommand>(
            new EntityProperty<ExitCommand>("Exit"));

        public ExitCommand Exit
        {
            get { return GetProperty<ExitCommand>(ExitProperty); }
        }



        public static readonly EntityProperty<BrowserViewModel> BrowserProperty
            = RegisterProperty<BrowserViewModel>(
            new EntityProperty<BrowserViewModel>("Browser"));

        public BrowserViewModel Browser
        {
            get { return GetProperty<BrowserViewModel>(BrowserProperty); }
        }



        public static readonly EntityProperty<EditorViewModel> EditorProperty
            = RegisterProperty<EditorViewModel>(
            new EntityProperty<EditorViewModel>("Editor"));

        public EditorViewModel Editor
        {
            get { return GetProperty<EditorViewModel>(EditorProperty); }
        }



        public static readonly EntityProperty<ToolboxViewModel> ToolboxProperty
            = RegisterProperty<ToolboxViewModel>(
            new EntityProperty<ToolboxViewModel>("Toolbox"));

        public ToolboxViewModel Toolbox
        {
            get { return GetProperty<ToolboxViewModel>(ToolboxProperty); }
        }



        public static readonly EntityProperty<PaletteViewModel> PaletteProperty
            = RegisterProperty<PaletteViewModel>(
            new EntityProperty<PaletteViewModel>("Palette"));

        public PaletteViewModel Palette
        {
            get { return GetProperty<PaletteViewModel>(PaletteProperty); }
        }



        public static readonly EntityProperty<StatusbarViewModel> StatusbarProperty
            = RegisterProperty<StatusbarViewModel>(
            new EntityProperty<StatusbarViewModel>("Statusbar"));

        public StatusbarViewModel Statusbar
        {
            get { return GetProperty<StatusbarViewModel>(StatusbarProperty); }
        }



        /// <summary>
        /// Font is the settable exception. Its setter goes through SetProperty, so an assignment
        /// raises events, makes this object the font's parent and runs OnFontPropertyChanged.
        /// </summary>
        public static readonly EntityProperty<Font> FontProperty
            = RegisterProperty<Font>(
            new EntityProperty<Font>("Font"));

        public Font Font
        {
            get { return GetProperty<Font>(FontProperty); }
            set { SetProperty(FontProperty, value); }
        }



        /// <summary>
        /// Filled from assembly metadata in the constructor. It stays at the descriptor default
        /// when the assembly has no title attribute.
        /// </summary>
        public static readonly EntityProperty<string> TitleProperty
            = RegisterProperty<string>(
            new EntityProperty<string>("Title"));

        public string Title
        {
            get { return GetProperty<string>(TitleProperty); }
        }



        public static readonly EntityProperty<HyperlinkCommand> NavigateUriProperty
            = RegisterProperty<HyperlinkCommand>(
            new EntityProperty<HyperlinkCommand>("NavigateUri"));

        public HyperlinkCommand NavigateUri
        {
            get { return GetProperty<HyperlinkCommand>(NavigateUriProperty); }
        }



        #endregion



        #region Construction



        public MainViewModel()
        {
            // Load calls raise no events during construction, but still make this object the
            // parent of each value, which the commands' Parent properties rely on.
            LoadProperty(ShowOpenFileDialogProperty, new ShowOpenFileDialogCommand());
            LoadProperty(OpenFileProperty, new OpenFileCommand());
            LoadProperty(CloseFileProperty, new CloseFileCommand());
            LoadProperty(SaveFileProperty, new SaveFileCommand());
            LoadProperty(ShowSaveFileDialogProperty, new ShowSaveFileDialogCommand());
            LoadProperty(ShowAboutDialogProperty, new ShowAboutDialogCommand());
            LoadProperty(ExitProperty, new ExitCommand());
            // Loading the child view models here also links them as children, which is how the
            // browser's SelectedItem changes reach OnChildPropertyChanged.
            LoadProperty(BrowserProperty, new BrowserViewModel());
            LoadProperty(EditorProperty, new EditorViewModel());
            LoadProperty(ToolboxProperty, new ToolboxViewModel());
            LoadProperty(PaletteProperty, new PaletteViewModel());
            LoadProperty(StatusbarProperty, new StatusbarViewModel());
            LoadProperty(NavigateUriProperty, new HyperlinkCommand());

            Assembly assembly = Assembly.GetExecutingAssembly();
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)attributes[0];
                LoadProperty(TitleProperty, string.Format("{0} v{1}.{2}", attribute.Title, assembly.GetName().Version.Major, assembly.GetName().Version.Minor));
            }
        }



        #endregion



        #region Callbacks



        /// <summary>
        /// Dispatch is by the name string, so renaming the Font descriptor would silently stop this
        /// handler. The constructor's LoadProperty calls never reach here.
        /// </summary>
        protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            switch (entityProperty.Name)
            {

                case "Font":
                    OnFontPropertyChanged((EntityProperty<Font>)entityProperty, (Font)oldValue, (Font)newValue);
                    break;

            }
        }

        private void OnFontPropertyChanged(EntityProperty<Font> entityProperty, Font oldValue, Font newValue)
        {
            // The old font is not used. The browser simply receives the new value.
            Browser.Font = newValue;

            // Raising CanExecuteChanged makes bound controls query CanExecute again for the close
            // and save commands after the font changes.
            CloseFile.RaiseCanExecuteChanged();
            SaveFile.RaiseCanExecuteChanged();
            ShowSaveFileDialog.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// entityObject is the object whose property changed, not necessarily the direct child.
        /// Only changes made on the BrowserViewModel itself pass this test, and changes deeper
        /// inside the browser's items are ignored here.
        /// </summary>
        protected override void OnChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            if (entityObject is BrowserViewModel)
            {
                OnChildBrowserPropertyChanged((BrowserViewModel)entityObject, entityProperty, oldValue, newValue);
            }
        }

        /// <summary>
        /// Matched by name and cast to the browser's item type. Any other browser property falls
        /// through the switch unhandled.
        /// </summary>
        private void OnChildBrowserPropertyChanged(BrowserViewModel browser, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            switch (entityProperty.Name)
            {

                case "SelectedItem":
                    OnChildBrowserSelectedItemPropertyChanged(browser, (EntityProperty<BrowserItemViewModel>)entityProperty, (BrowserItemViewModel)oldValue, (BrowserItemViewModel)newValue);
                    break;

            }
        }

        /// <summary>
        /// The editor, status bar, toolbox and palette always follow the browser selection. A null
        /// selection, such as right after a font is loaded or closed, clears them all.
        /// </summary>
        private void OnChildBrowserSelectedItemPropertyChanged(BrowserViewModel browser, EntityProperty<BrowserItemViewModel> entityProperty, BrowserItemViewModel oldValue, BrowserItemViewModel newValue)
        {
            if (newValue == null)
            {
                Editor.Character = null;
                Statusbar.Character = null;
                Toolbox.Character = null;
                Palette.Character = null;
                return;
            }

            // All four receive the same Character instance, so they all work on one model object.
            Editor.Character = newValue.Character;
            Statusbar.Character = newValue.Character;
            Toolbox.Character = newValue.Character;
            Palette.Character = newValue.Character;
        }



        #endregion



    }
}
