/*
 * Declares two static version numbers for the main form and a delegate type that takes one string.
 */
namespace Config
{
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        public static int ver_cmd = 14;
        public static int ver_ui = 52;

        private delegate void SetTextCallback(string text);
    }
}
