// Stand-in for FP Pro's FPProDXFFile (the profile preview drawn from a DXF file), with only the member
// WizardMRX_Form calls. Written from the caller: it draws the LINE entities of the file, fitted into
// the requested size.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace FppUI_cs
{
    public static class FPProDXFFile
    {
        /// <summary>
        /// Image of the file's lines, black on white, kept in proportion; null when the file is missing
        /// or has no lines. The wizard passes true, false, false, 0.0 for the last four arguments, whose
        /// meaning the caller does not show; the preview does not use them.
        /// </summary>
        public static Image CreateImageFromFile(string file, int width, int height, bool option1, bool option2, bool option3, double option4)
        {
            if (!File.Exists(file) || width <= 0 || height <= 0)
                return null;
            // DXF is pairs of lines: group code, value. A LINE runs from (10,20) to (11,21).
            string[] dxf = File.ReadAllLines(file);
            List<double[]> lines = new List<double[]>();
            double[] line = null;
            for (int i = 0; i + 1 < dxf.Length; i += 2)
            {
                string group = dxf[i].Trim(), value = dxf[i + 1].Trim();
                if (group == "0")
                {
                    line = value == "LINE" ? new double[4] : null;
                    if (line != null) lines.Add(line);
                }
                else if (line != null)
                {
                    int k = group == "10" ? 0 : group == "20" ? 1 : group == "11" ? 2 : group == "21" ? 3 : -1;
                    if (k >= 0) line[k] = double.Parse(value, CultureInfo.InvariantCulture);
                }
            }
            if (lines.Count == 0)
                return null;

            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (double[] l in lines)
            {
                minX = System.Math.Min(minX, System.Math.Min(l[0], l[2])); maxX = System.Math.Max(maxX, System.Math.Max(l[0], l[2]));
                minY = System.Math.Min(minY, System.Math.Min(l[1], l[3])); maxY = System.Math.Max(maxY, System.Math.Max(l[1], l[3]));
            }
            const int margin = 6;
            double scale = System.Math.Min((width - 2 * margin) / System.Math.Max(maxX - minX, 1e-9), (height - 2 * margin) / System.Math.Max(maxY - minY, 1e-9));
            double offX = (width - (maxX - minX) * scale) / 2, offY = (height - (maxY - minY) * scale) / 2;

            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                foreach (double[] l in lines)
                {
                    // DXF y grows upwards, the image's downwards.
                    g.DrawLine(Pens.Black,
                        (float)(offX + (l[0] - minX) * scale), (float)(height - offY - (l[1] - minY) * scale),
                        (float)(offX + (l[2] - minX) * scale), (float)(height - offY - (l[3] - minY) * scale));
                }
            }
            return image;
        }
    }
}
