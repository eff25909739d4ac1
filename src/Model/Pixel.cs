/*
 * Represents one pixel as an entity with fixed coordinates and a settable byte value. Setting
 * Value raises change events that travel up through the pixel collection to its character.
 */
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Model
{
	/// <summary>
	/// This class describes a single pixel.
	/// </summary>
	public class Pixel : EntityObject<Pixel>
	{
		#region Static Properties

		public static readonly EntityProperty<PixelCoordinates> CoordinatesProperty =
			RegisterProperty(new EntityProperty<PixelCoordinates>("Coordinates"));

		public static readonly EntityProperty<byte> ValueProperty =
			RegisterProperty(new EntityProperty<byte>("Value"));

		#endregion Static Properties

		#region Instance Properties

		public Character Parent
		{
			// Finds the PixelCollection among this pixel's parents by type and returns that
			// collection's Character. It therefore depends on the pixel having been added to a
			// collection that itself belongs to a character.
			get { return ((PixelCollection)this.Parents[typeof(PixelCollection)]).Parent; }
		}

		public PixelCoordinates Coordinates
		{
			get { return GetProperty(CoordinatesProperty); }
		}

		public byte Value
		{
			get { return GetProperty(ValueProperty); }
			set { SetProperty(ValueProperty, value); }
		}

		#endregion Instance Properties

		#region Constructors

		public Pixel(PixelCoordinates coordinates, byte value)
		{
			// LoadProperty keeps construction silent. Coordinates has no setter, so the key the
			// pixel collection uses for this pixel cannot change.
			LoadProperty(CoordinatesProperty, coordinates);
			LoadProperty(ValueProperty, value);
		}

		#endregion Constructors
	}
}
