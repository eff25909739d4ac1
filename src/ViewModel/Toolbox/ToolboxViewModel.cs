/*
 * Backs the toolbox by tracking the current character, the selected tool and an enabled flag.
 * Setting Character drives IsEnabled through OnPropertyChanged: null disables the toolbox, any
 * other character enables it. IsEnabled also has a public setter, so other code can change it, but
 * the next Character change overwrites that value. The selected tool starts as Brush.
 */
using System;
using Fg2FontEdit.ViewModel.Main;
using Fg2FontEdit.Model;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.ViewModel.Toolbox
{
    public class ToolboxViewModel : EntityObject<ToolboxViewModel>
    {
        #region Properties

        public MainViewModel Parent
        {
            get { return (MainViewModel)Parents[typeof(MainViewModel)]; }
        }

        public static readonly EntityProperty<Character> CharacterProperty = RegisterProperty<Character>(new EntityProperty<Character>("Character"));
        /// <summary>
        /// Defaults to true, unlike the editor's flag, so the toolbox is enabled before any
        /// character is assigned.
        /// </summary>
        public static readonly EntityProperty<bool> IsEnabledProperty = RegisterProperty<bool>(new EntityProperty<bool>("IsEnabled", true));        
        public static readonly EntityProperty<ToolTypes> SelectedToolTypeProperty = RegisterProperty<ToolTypes>(new EntityProperty<ToolTypes>("SelectedToolType", ToolTypes.Brush));
        
        public Character Character
        {
            get { return GetProperty<Character>(CharacterProperty); }

            set { SetProperty<Character>(CharacterProperty, value); }
        }

        public bool IsEnabled
        {
            get { return GetProperty<bool>(IsEnabledProperty); }
            set { SetProperty<bool>(IsEnabledProperty, value); }
        }

        public ToolTypes SelectedToolType
        {
            get { return GetProperty<ToolTypes>(SelectedToolTypeProperty); }
            set { SetProperty<ToolTypes>(SelectedToolTypeProperty, value); }
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// Only Character changes are acted on; changes to IsEnabled or SelectedToolType pass
        /// through with no effect here.
        /// </summary>
        protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            //if the character was updated
            if (entityProperty.Equals(CharacterProperty))
            {
                // The boxed old and new values are cast back to Character, and a null box yields a
                // null Character.
                OnCharacterPropertyChanged((EntityProperty<Character>)entityProperty, (Character)oldValue, (Character)newValue);
            }
        }

        #endregion

        private void OnCharacterPropertyChanged(EntityProperty<Character> entityProperty, Character oldValue, Character newValue)
        {
            // Only null versus non-null matters here; the character's content is never examined.
            if (newValue == null)
            {
                IsEnabled = false;
                return;
            }

            IsEnabled = true;
        }

        #endregion
    }
}
