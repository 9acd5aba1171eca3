using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScalareFaraInterpolare.ImageScaling
{
    public class ImageScaling
    {
        /// <summary>
        /// Scales by any factor with GDI+ resampling; the size is truncated, so a 10-pixel image at
        /// 0.25 gives 2, and a result of 0 makes the Bitmap constructor throw.
        /// </summary>
        public Bitmap Scale(Image image, float scalingfactror, InterpolationMode interpolationMode)
        {

            // Crestem dimensiunile imaginii 
            int newWidth = (int)(image.Width * scalingfactror);
            int newHeight = (int)(image.Height * scalingfactror);

            // Cream o noua imagine cu noile dimensiunii 
            Bitmap resizedImage = new Bitmap(newWidth, newHeight);

            // Salvăm noua imagine în resizedimage
            using (Graphics graphics = Graphics.FromImage(resizedImage))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = interpolationMode;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.DrawImage(image, 0, 0, resizedImage.Width, resizedImage.Height);
            }

            return resizedImage;
        }

        /// <summary>
        /// Accepts only 8-bit indexed bitmaps and copies each pixel index unchanged, so the output
        /// uses exactly the source palette.
        /// </summary>
        public Bitmap Scale(Bitmap bmp, float scalingFactor)
        {
            // Verifica daca formatul imaginii este compatibil 
            // cu formatul ceruit de classa Bitmap
            if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                throw new ArgumentException(
                    "Pixel format is not Format8bppIndexed");
            }

            /* 
              n[] - matrice (vector) ce conține valorile "tonalităților de gri" 
              pentru fiecare pixel din imaginea originală.

              Dim[] - dimensiunea matricei n[]. Dim = (Width x height)
            */

            // Obtinem utilizând funcțiile Lockbits() și LockBits.Scan0
            // adresa din memoria  calculsatorului din care începe declararea 
            // vectorului `n[]`
            System.Drawing.Rectangle rec = new System.Drawing.Rectangle
                                                        (0, 0, bmp.Width, bmp.Height);
            System.Drawing.Imaging.BitmapData bmpdata = bmp.LockBits(rec,
                                                        System.Drawing.Imaging.ImageLockMode.ReadWrite,
                                                        bmp.PixelFormat);
            IntPtr ptr = bmpdata.Scan0;
            // Stride is the padded row length in bytes, so the copy includes the padding at the
            // end of each row; n is indexed by stride, not by width.
            int Dim = bmpdata.Stride * bmp.Height;
            byte[] n = new byte[Dim];
            
            System.Runtime.InteropServices.Marshal.Copy(ptr, n, 0, Dim);
            // Eliberam resursele utilizate in bmp
            bmp.UnlockBits(bmpdata);

            // Construcția unei noi imagini prin repetarea 
            // gri-urilor pentru fiecare pixel.

            // Determinam dimensiunile imaginii ce urmează a fi 
            // obtinută prin scalarea imaginii date.
            int newWidth = (int)Math.Round(bmp.Width * scalingFactor);
            int newHeigth = (int)Math.Round(bmp.Height * scalingFactor);

            // Cream o nouă imagine (goală) cu dimensiunile calculate anterior
            Bitmap scalBitmap = new Bitmap(newWidth,
                                           newHeigth,
                                           System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            
            Rectangle scalRect = 
                            new System.Drawing.Rectangle(0, 0, scalBitmap.Width, scalBitmap.Height);
            System.Drawing.Imaging.BitmapData scalBmpData =
                        scalBitmap.LockBits(scalRect, 
                        System.Drawing.Imaging.ImageLockMode.ReadWrite,
                        scalBitmap.PixelFormat);

            IntPtr scalPtr = scalBmpData.Scan0;
            int scalDim = scalBmpData.Stride * scalBitmap.Height;
            byte[] scalBmpBytes = new byte[scalDim];
            
            // Deoarece funcționalitatea clasei Bitmap, notiunile de "height" si "Width" sunt interschimbate
            // adică, spre exemplu, pentru expresia 
            //          BitmapName[heigth, width]
            // se va obtine înălțimea (pe axa vericală)

            // Prin ajustarea valorii factorului de scalare,
            // scalingFactor, prin valori numai "întregi"
            // ne asigurăm că imaginea obținută
            // îmbină informațiiile din intreaga imagine originală.

            // Valoarea factorului de scalare calculată împreună 
            // cu "exeedanceRatio" (din rândurile următoare) nu va fi totdeauna numar întreg.
            int exeedanceRatio = (int)scalingFactor;
            // Rounds the factor up to a whole number of repeats per pixel, e.g. 2.3 becomes 3, so
            // each source pixel fills an exeedanceRatio by exeedanceRatio square.
            if (exeedanceRatio < scalingFactor) exeedanceRatio = exeedanceRatio + 1;
            // Block rows follow image height and block columns follow width, e.g. a 100x50 image
            // at factor 2.3 gives a 150 by 300 block.
            int xBlockDim = exeedanceRatio * bmp.Height;
            int yBlockDim = exeedanceRatio * bmp.Width;

            /* Rezultatul de mai sus va fi salvat a un vector ca urmează:
                          ↓ xBlockDim
                   +------+------+------+------+
            Block➡ | 1    | 5    | 9    | 13   |
                   +------+------+------+------+
                   | 2    | 6    | 10   | 14   |
             yDim↦ +------+------+------+------+
                   | 3    | 7    | 11   | 15   |
                   +------+------+------+------+
                   | 4    | 8    | 12   | 16   |
                   +------+------+------+------+
                   yBlockDim ↦
            .
             */
            byte[,] block = new byte[xBlockDim, yBlockDim];


            /* Valori de interschimbată
             * între width și height sunt datorate clasei Bitmap unde expresia din aceasta claisă 
             *          BitmapName[heigth, width]
             * returnează înaltimea a imaginii și nu sui dimensiunea.
             */
            int height = bmp.Height;
            int width = bmp.Width;

            // Copiem datele fiiecărui pixel din imaginea originală
            // în componentele blocului
            int iterator = 0;
            for (int row = 0, xLoop = 0; row < height; row++, xLoop = xLoop + exeedanceRatio)
            {
                int col = 0;
                // iterator moves one byte per column, which matches one byte per pixel in
                // Format8bppIndexed.
                for (int yLoop = 0; col < width; yLoop = yLoop + exeedanceRatio, col++, iterator++)
                {
                    for (int xIterator = 0; xIterator < exeedanceRatio; xIterator++)
                        for (int i = 0; i < exeedanceRatio; i++)
                        {
                            block[xLoop + xIterator, yLoop + i] = n[iterator];
                        }
                }
                // Skips the row padding, so iterator lands on the first byte of the next source
                // row.
                iterator = iterator + (bmpdata.Stride - col);
            }

            // Maps block coordinates back down to the target size: rows by the height ratio and
            // columns by the width ratio, since rounding gives each axis its own, e.g. 129/150 = 0.86.
            float xDimRatio = (float)newHeigth / (float)xBlockDim;
            float yDimRatio = (float)newWidth / (float)yBlockDim;
            for (int xBlockIt = 0; xBlockIt < xBlockDim; xBlockIt++)
            {
                for (int yBlockIt = 0; yBlockIt < yBlockDim; yBlockIt++)
                {
                    int x = Convert.ToInt32(xBlockIt * xDimRatio);
                    int y = Convert.ToInt32(yBlockIt * yDimRatio);
                    // Rounding can give an index equal to the target height or width, so those
                    // samples are dropped instead of written past the row.
                    if (x < scalBitmap.Height && y < scalBitmap.Width)
                        scalBmpBytes[(scalBmpData.Stride * x) + y] = block[xBlockIt, yBlockIt];
                }
            }

            // The whole buffer, padding included, is written back, so padding bytes stay zero.
            System.Runtime.InteropServices.Marshal.Copy(scalBmpBytes, 0, scalPtr, scalDim);
            scalBitmap.UnlockBits(scalBmpData);
            // The palette must be copied after writing the pixels, or the new indexed bitmap keeps
            // its default palette and the indices would show other colors.
            scalBitmap.Palette = bmp.Palette;

            return scalBitmap;
        }
    }
}
