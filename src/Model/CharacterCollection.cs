/*
 * Holds characters keyed by their byte Code and exposes the owning Font, taken from the Parents
 * lookup.
 */
using Fg2FontEdit.Infrastructure.Entity;



namespace Fg2FontEdit.Model
{
    public class CharacterCollection : EntityKeyedCollection<CharacterCollection, Character, byte>
    {

        protected override byte GetItemKey(Character item)
        {
            return item.Code;
        }



        #region Navigation



        public Font Parent
        {
            get { return (Font)Parents[typeof(Font)]; }
        }



        #endregion



    }
}
