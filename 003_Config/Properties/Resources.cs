using System.Drawing;

namespace Config.Properties
{
    /// <summary>
    /// The logos, embedded as Config.Properties.*.png (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every call builds a new Bitmap. A name that matches no embedded resource gives a null
        /// stream, so the constructor throws.
        /// </summary>
        static Bitmap get(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Config.Properties." + name + ".png"));
        }

        internal static Bitmap SYROVIO_142x34 { get { return get("SYROVIO_142x34"); } }
        internal static Bitmap VSNAME_207x36 { get { return get("VSNAME_207x36"); } }
        internal static Bitmap Dranonix_200x36 { get { return get("Dranonix_200x36"); } }
        internal static Bitmap BRIVOVIK_LOGO_227x30 { get { return get("BRIVOVIK_LOGO_227x30"); } }
    }
}
