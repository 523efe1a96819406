using System.Drawing;
using System.Resources;
using System.Reflection;

namespace PPT2VideoUI
{
    /// <summary>
    /// This class provides a simple access to all embedded resources.
    /// </summary>
    internal partial class EmbeddedResources
    {
        private static ResourceManager _resourceManager;

        static EmbeddedResources()
        {
            // Resources are read from the assembly that contains this class.
            var assembly = Assembly.GetExecutingAssembly();
            // The base name must match the embedded .resources name: namespace plus folder plus
            // file. A mismatch makes every lookup fail.
            _resourceManager = new ResourceManager("PPT2VideoUI.Resources.Resources", assembly);
        }

        /// <summary>
        /// Returns the object stored under a given name.
        /// </summary>
        /// <param name="resourceName">Resource name</param>
        /// <returns>Resource object, or null when there is none with that name.</returns>
        public static object Get(string resourceName)
        {
            return _resourceManager.GetObject(resourceName);
        }

        /// <summary>
        /// Returns icon object with a given name.
        /// </summary>
        /// <param name="resourceName">Resource name</param>
        /// <returns>Icon object that corresponds to a given name.</returns>
        public static Icon GetIcon(string resourceName)
        {
            // The cast throws InvalidCastException when the stored resource is not an Icon.
            return (Icon) Get(resourceName);
        }

        /// <summary>
        /// Returns bitmap object with a given name.
        /// </summary>
        /// <param name="resourceName">Resource name</param>
        /// <returns>Bitmap object that corresponds to a given name.</returns>
        public static Bitmap GetBitmap(string resourceName)
        {
            // Same as GetIcon: the resource must really be a Bitmap, or the cast throws.
            return (Bitmap) Get(resourceName);
        }
    }
}
