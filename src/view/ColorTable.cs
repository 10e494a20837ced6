/*
 * Holds three system colours for the dialog. The properties stay default(Color), an empty colour,
 * until CreateApplicationColors runs, so it must be called before any of them is read.
 */
using System.Drawing;

namespace de.welrotix.ShopConnector.view
{
    /// <summary>
    /// Colours of the progress dialog, filled once by CreateApplicationColors.
    /// </summary>
    public static class ColorTable
    {
        public static Color PanelColor { get; private set; }
        public static Color BackgroundColor { get; private set; }
        public static Color HeaderColor { get; private set; }

        public static void CreateApplicationColors()
        {
            PanelColor = SystemColors.InactiveBorder;
            BackgroundColor = SystemColors.Control;
            HeaderColor = SystemColors.Desktop;
        }
    }
}
