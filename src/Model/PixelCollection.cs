/*
 * Indexes a character's pixels by their coordinates so they can be read or replaced by position.
 * Pixels whose coordinates compare equal cannot both be added.
 */
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Model
{
    public class PixelCollection : EntityKeyedCollection<PixelCollection, Pixel, PixelCoordinates>
    {
        #region Instance Properties

        public Character Parent
        {
            get { return (Character)this.Parents[typeof(Character)]; }
        }

        #endregion Instance Properties

        #region Instance Methods

        protected override PixelCoordinates GetItemKey(Pixel item)
        {
            return item.Coordinates;
        }

        #endregion Instance Methods
    }
}
