/*
 * Builds the status bar texts for the selected character. Setting Character triggers
 * OnCharacterPropertyChanged. That handler refills the four private-setter strings Dimensions,
 * Code, Overlap and Letter, each a localized label followed by a value. When the character is
 * null, it clears all four to empty instead. Overlap is read from the character's parent font, so
 * a non-null character needs a Parent.
 */
using System.Text;

using Fg2FontEdit.Infrastructure.Converters;
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;



namespace Fg2FontEdit.ViewModel.Statusbar
{
    public class StatusbarViewModel : EntityObject<StatusbarViewModel>
    {

        #region Properties



        /// <summary>
        /// Setting this property drives the refresh of the four text properties below.
        /// </summary>
        public static readonly EntityProperty<Character> CharacterProperty
            = RegisterProperty<Character>(
            new EntityProperty<Character>("Character"));

        public Character Character
        {
            get { return GetProperty<Character>(CharacterProperty); }
            set { SetProperty(CharacterProperty, value); }
        }



        public static readonly EntityProperty<string> DimensionsProperty
            = RegisterProperty<string>(
            new EntityProperty<string>("Dimensions"));

        public string Dimensions
        {
            get { return GetProperty<string>(DimensionsProperty); }
            private set { SetProperty(DimensionsProperty, value); }
        }



        public static readonly EntityProperty<string> CodeProperty
            = RegisterProperty<string>(
            new EntityProperty<string>("Code"));

        public string Code
        {
            get { return GetProperty<string>(CodeProperty); }
            private set { SetProperty(CodeProperty, value); }
        }



        public static readonly EntityProperty<string> OverlapProperty
            = RegisterProperty<string>(
            new EntityProperty<string>("Overlap"));

        public string Overlap
        {
            get { return GetProperty<string>(OverlapProperty); }
            private set { SetProperty(OverlapProperty, value); }
        }



        public static readonly EntityProperty<string> LetterProperty
            = RegisterProperty<string>(
            new EntityProperty<string>("Letter"));

        public string Letter
        {
            get { return GetProperty<string>(LetterProperty); }
            private set { SetProperty(LetterProperty, value); }
        }



        #endregion



        #region Navigation



        public ViewModel.Main.MainViewModel Parent
        {
            get { return (ViewModel.Main.MainViewModel)Parents[typeof(ViewModel.Main.MainViewModel)]; }
        }



        #endregion



        #region Construction



        #endregion



        #region Callbacks



        protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            // Only Character changes are handled; changes to the derived strings fall through
            // untouched.
            switch (entityProperty.Name)
            {

                case "Character":
                    OnCharacterPropertyChanged((EntityProperty<Character>)entityProperty, (Character)oldValue, (Character)newValue);
                    break;

            }
        }

        private void OnCharacterPropertyChanged(EntityProperty<Character> entityProperty, Character oldValue, Character newValue)
        {
            // A null character blanks every field and returns before any value is read from it.
            if (newValue == null)
            {
                Dimensions = string.Empty;
                Code = string.Empty;
                Overlap = string.Empty;
                Letter = string.Empty;
                return;
            }

            // For example, a 4 by 8 character gives the label followed by " : 4 x 8".
            Dimensions = string.Format("{0} : {1} x {2}",
                Fg2FontEdit.Resources.Languages.Language.StatusbarDimensions,
                newValue.Width,
                newValue.Height
                );        
            
            // Code shows the raw byte value in decimal, not the letter.
            Code = string.Format("{0} : {1}",
                Fg2FontEdit.Resources.Languages.Language.StatusbarCode,
                newValue.Code
                );

            // Overlap comes from the parent Font rather than from the character itself.
            Overlap = string.Format("{0} : {1}",
                Fg2FontEdit.Resources.Languages.Language.StatusbarOverlap,
                newValue.Parent.Overlap
                );

            // Letter decodes the code byte as one ASCII character, so code 65 gives A, while codes
            // above 127 decode to the ASCII replacement character.
            Letter = string.Format("{0} : {1}",
                Fg2FontEdit.Resources.Languages.Language.StatusbarLetter,
                System.Text.Encoding.ASCII.GetString(new byte[] { Character.Code })
                );
        }



        #endregion



    }
}
