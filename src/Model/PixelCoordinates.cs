/*
 * Holds an X/Y byte pair that locates a pixel, stores both values through registered entity
 * properties, and compares by value so equal pairs match as lookup keys.
 */
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Model
{
    public class PixelCoordinates : EntityObject<PixelCoordinates>
    {
        #region Entities

        public Pixel Parent
        {
            get { return (Pixel) Parents[typeof (Pixel)]; }
        }

        #endregion

        #region Entity properties

        public static readonly EntityProperty<byte> XProperty = RegisterProperty<byte>(
            new EntityProperty<byte>("X"));

        public byte X
        {
            get { return GetProperty(XProperty); }
            set { SetProperty(XProperty, value); }
        }

        public static readonly EntityProperty<byte> YProperty = RegisterProperty<byte>(
            new EntityProperty<byte>("Y"));

        public byte Y
        {
            get { return GetProperty(YProperty); }
            set { SetProperty(YProperty, value); }
        }

        #endregion

        #region Constructors

        public PixelCoordinates(byte x, byte y)
        {
            LoadProperty(XProperty, x);
            LoadProperty(YProperty, y);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Two coordinates are equal only when both X and Y match; null or an object of another
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var pixelCoordinates = obj as PixelCoordinates;
            if ((pixelCoordinates != null) && (pixelCoordinates.X == X) && (pixelCoordinates.Y == Y))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Adds the two hashes, so (1,2) and (2,1) share a hash code, and Equals still tells
            // them apart.
            return X.GetHashCode() + Y.GetHashCode();
        }

        #endregion
    }
}
