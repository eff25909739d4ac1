/*
 * Dots-per-inch resolution passed to bitmaps the view models create.
 */
namespace Fg2FontEdit
{
    public class Constants
    {
        public const double Dpi = 96;
    }
}
