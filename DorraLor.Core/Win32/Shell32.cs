using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// Stock icons of the shell.
    /// </summary>
    public enum SHSTOCKICONID
    {
        /// <summary>The shield shown beside actions that need administrator rights.</summary>
        ShieldIcon = 77
    }

    /// <summary>
    /// Which image of a stock icon is wanted.
    /// </summary>
    public enum SHGSI
    {
        /// <summary>The large (32 x 32) image.</summary>
        LargeIcon = 0
    }

    /// <summary>
    /// The stock icons of Windows' shell32. There is no shell icon set here, so the image is drawn.
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Gives the image of a stock icon: the shield is drawn as a blue and gold shield on a
        /// transparent 32 x 32 bitmap.
        /// </summary>
        public static Image SHGetStockIconImage(SHSTOCKICONID id, SHGSI flags)
        {
            const int size = 32;
            Bitmap image = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(image))
            using (GraphicsPath shield = new GraphicsPath())
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                shield.AddLines(new Point[] { new Point(4, 4), new Point(16, 1), new Point(28, 4), new Point(28, 16), new Point(16, 31), new Point(4, 16) });
                shield.CloseFigure();
                graphics.FillPath(Brushes.RoyalBlue, shield);
                graphics.FillPolygon(Brushes.Gold, new Point[] { new Point(16, 1), new Point(28, 4), new Point(28, 16), new Point(16, 16) });
                graphics.FillPolygon(Brushes.Gold, new Point[] { new Point(4, 16), new Point(16, 16), new Point(16, 31) });
                graphics.DrawPath(Pens.Navy, shield);
            }
            return image;
        }
    }
}
