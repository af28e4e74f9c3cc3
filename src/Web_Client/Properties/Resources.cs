/*
 * Each property loads a fresh Bitmap from the embedded PNG Web_Client.Resources.<name>.png on
 * every read.
 */
using System.Drawing;

namespace Web_Client.Properties
{
    /// <summary>
    /// The tree's images, embedded from Resources/*.png.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Folder { get { return Load("Folder"); } }
        internal static Bitmap camera_3 { get { return Load("camera_3"); } }
        internal static Bitmap camera_4 { get { return Load("camera_4"); } }

        private static Bitmap Load(string name)
        {
            // An unknown name gives a null stream, and the Bitmap constructor then throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Web_Client.Resources." + name + ".png"));
        }
    }
}
