/*
 * Tracks the font shown in the browser and rebuilds the list of browser items whenever that font
 * changes. Setting Font runs through OnPropertyChanged to OnFontPropertyChanged. That handler
 * swaps in a fresh item collection, built from the font's characters or empty when the font is
 * null. It also sets IsEnabled to match and clears the selection. BrowserItems and IsEnabled have
 * private setters, so after construction only this font change path updates them.
 */
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;



namespace Fg2FontEdit.ViewModel.Browser
{
    public class BrowserViewModel : EntityObject<BrowserViewModel>
    {

        #region Properties



        public static readonly EntityProperty<Font> FontProperty
            = RegisterProperty<Font>(
            new EntityProperty<Font>("Font"));

        public Font Font
        {
            get { return GetProperty<Font>(FontProperty); }
            set { SetProperty(FontProperty, value); }
        }



        public static readonly EntityProperty<BrowserItemCollectionViewModel> BrowserItemsProperty
            = RegisterProperty<BrowserItemCollectionViewModel>(
            new EntityProperty<BrowserItemCollectionViewModel>("BrowserItems"));

        public BrowserItemCollectionViewModel BrowserItems
        {
            get { return GetProperty<BrowserItemCollectionViewModel>(BrowserItemsProperty); }
            private set { SetProperty(BrowserItemsProperty, value); }
        }


        public static readonly EntityProperty<BrowserItemViewModel> SelectedItemProperty
            = RegisterProperty<BrowserItemViewModel>(
            new EntityProperty<BrowserItemViewModel>("SelectedItem"));

        public BrowserItemViewModel SelectedItem
        {
            get { return GetProperty<BrowserItemViewModel>(SelectedItemProperty); }
            set { SetProperty(SelectedItemProperty, value); }
        }



        /// <summary>
        /// Starts false, so the browser stays disabled until a non-null font is assigned.
        /// </summary>
        public static readonly EntityProperty<bool> IsEnabledProperty
            = RegisterProperty<bool>(
            new EntityProperty<bool>("IsEnabled", false));

        public bool IsEnabled
        {
            get { return GetProperty<bool>(IsEnabledProperty); }
            private set { SetProperty(IsEnabledProperty, value); }
        }



        #endregion



        #region Navigation



        public ViewModel.Main.MainViewModel Parent
        {
            get { return (ViewModel.Main.MainViewModel)Parents[typeof(ViewModel.Main.MainViewModel)]; }
        }



        #endregion



        #region Construction



        public BrowserViewModel()
        {
            // Gives BrowserItems an empty collection before any font is set.
            LoadProperty(BrowserItemsProperty, new BrowserItemCollectionViewModel());
        }



        #endregion



        #region Callbacks



        protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            // Dispatches by property name; only Font changes have a handler here, and other
            // properties pass through.
            switch (entityProperty.Name)
            {

                case "Font":
                    OnFontPropertyChanged((EntityProperty<Font>)entityProperty, (Font)oldValue, (Font)newValue);
                    break;

            }
        }

        private void OnFontPropertyChanged(EntityProperty<Font> entityProperty, Font oldValue, Font newValue)
        {
            if (newValue == null)
            {
                IsEnabled = false;
                BrowserItems = new BrowserItemCollectionViewModel();
            }
            else
            {
                IsEnabled = true;
                BrowserItems = new BrowserItemCollectionViewModel(newValue.Characters);
            }

            // The selection is cleared after every font change, including a change to null,
            // because the previous item belonged to the collection just replaced.
            SetProperty(SelectedItemProperty, null);
        }



        #endregion



    }
}
