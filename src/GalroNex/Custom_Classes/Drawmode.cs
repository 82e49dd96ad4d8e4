/*
 * Two members, BottomUp as 1 and TopBottom as 2; the default value 0 names neither.
 */
namespace GalroNex.Custom_Classes
{
    public enum DrawMode
    {
        BottomUp = 1,
        TopBottom = 2
    }
}
