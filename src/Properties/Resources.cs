/*
 * Loads the bitmaps FrmMsg uses for its background and for the normal, hover and pressed states of
 * its close and two button labels, each from a PNG embedded in the assembly.
 */
using System.Drawing;

namespace MetroUI.Properties
{
    /// <summary>
    /// The images FrmMsg draws, each read from a PNG embedded from src/Resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds the manifest name from the short name, so "MSGBack" is read from
        /// "MetroUI.Resources.MSGBack.png".
        /// </summary>
        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MetroUI.Resources." + name + ".png"));
        }
        /// <summary>
        /// Every property read calls Load again, so each access returns a new Bitmap that the
        /// caller owns and can dispose without affecting the others.
        /// </summary>
        internal static Bitmap MSGBack { get { return Load("MSGBack"); } }
        internal static Bitmap MSGClose_Nor { get { return Load("MSGClose_Nor"); } }
        internal static Bitmap MSGClose_Ent { get { return Load("MSGClose_Ent"); } }
        internal static Bitmap MSGClose_Dwn { get { return Load("MSGClose_Dwn"); } }
        internal static Bitmap btn_Nor { get { return Load("btn_Nor"); } }
        internal static Bitmap btn_Ent { get { return Load("btn_Ent"); } }
        internal static Bitmap btn_Dwn { get { return Load("btn_Dwn"); } }
        internal static Bitmap btn2_Nor { get { return Load("btn2_Nor"); } }
        internal static Bitmap btn2_Ent { get { return Load("btn2_Ent"); } }
        internal static Bitmap btn2_Dwn { get { return Load("btn2_Dwn"); } }
    }
}
