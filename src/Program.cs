/*
 * Reads an image path and a scale factor from the command line, scales the image with ImageScaling
 * and shows the result in a FormScaledIamge window. A third argument naming an InterpolationMode,
 * matched case-insensitively, selects the interpolating overload; without it the other overload is
 * used. An ArgumentException from loading, parsing or scaling is shown as a message and ends the
 * program before any window opens.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace ScalareFaraInterpolare
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length < 2)
            {
                MessageBox.Show("Usage: ScalareFaraInterpolare <image> <factor> [<InterpolationMode>]");
                return;
            }

            // Declared outside the try so it is still in scope for Application.Run after the
            // catch.
            Bitmap scaled;
            try
            {
                // Incarcam imaginea si citim factorul de scalare
                Bitmap image = new Bitmap(args[0]);
                // InvariantCulture makes "1.5" read as one and a half under any regional settings.
                float factor = float.Parse(args[1], CultureInfo.InvariantCulture);
                ImageScaling.ImageScaling imageScaling = new ImageScaling.ImageScaling();

                // Cu un mod de interpolare: GDI+; fara: repetarea pixelilor
                if (args.Length > 2)
                    scaled = imageScaling.Scale(image, factor,
                        (InterpolationMode)Enum.Parse(typeof(InterpolationMode), args[2], true));
                else
                    scaled = imageScaling.Scale(image, factor);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            Application.Run(new FormScaledIamge(scaled));
        }
    }
}
