using System.Drawing;
using System.Resources;

namespace QuaroTo.Properties
{
    /// <summary>
    /// The program's shared images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Resources));

        internal static Bitmap floppy_disk => (Bitmap)resourceManager.GetObject("floppy_disk");
    }
}
