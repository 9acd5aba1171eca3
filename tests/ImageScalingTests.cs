/*
 * Tests the two Scale overloads of ImageScaling on small synthetic bitmaps. With an interpolation
 * mode, the output size must be truncated and nearest neighbour must produce only source colours.
 * Without one, the input must be 8bpp indexed, and each index must be repeated with the palette
 * kept and each colour band's share of columns preserved. Indexed builds inputs and Indices reads
 * outputs back, both through LockBits using the row stride.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Xunit;

namespace ScalareFaraInterpolare.Tests
{
    public class ImageScalingTests
    {
        /// <summary>
        /// Palette entries 0 to 3; indexed inputs use only 1 to 3, so an index of 0 in an output
        /// marks a pixel that was never filled.
        /// </summary>
        static readonly Color[] Colors = { Color.Black, Color.Red, Color.Lime, Color.Blue };

        // An 8-bit indexed bitmap with palette Colors, index(col, row) at each pixel.
        static Bitmap Indexed(int width, int height, Func<int, int, byte> index)
        {
            var bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = bmp.Palette;
            for (int i = 0; i < Colors.Length; i++) palette.Entries[i] = Colors[i];
            bmp.Palette = palette;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            // Rows can be padded past the width, so the buffer is sized by Stride and each row
            // starts at row * Stride.
            var bytes = new byte[data.Stride * height];
            for (int row = 0; row < height; row++)
                for (int col = 0; col < width; col++)
                    bytes[row * data.Stride + col] = index(col, row);
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            bmp.UnlockBits(data);
            return bmp;
        }

        static byte[,] Indices(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
            var bytes = new byte[data.Stride * bmp.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bmp.UnlockBits(data);
            var result = new byte[bmp.Height, bmp.Width];
            for (int row = 0; row < bmp.Height; row++)
                for (int col = 0; col < bmp.Width; col++)
                    result[row, col] = bytes[row * data.Stride + col];
            return result;
        }

        [Fact]
        public void InterpolationModeTruncatesSizeAndNearestNeighborKeepsColours()
        {
            var image = new Bitmap(3, 2);
            for (int col = 0; col < 3; col++)
                for (int row = 0; row < 2; row++)
                    image.SetPixel(col, row, Colors[(col + row) % 4]);

            Bitmap scaled = new ImageScaling.ImageScaling().Scale(image, 1.9f, InterpolationMode.NearestNeighbor);

            // Sizes are truncated, not rounded: 3 × 1.9 = 5.7 gives 5, and 2 × 1.9 = 3.8 gives 3.
            Assert.Equal(new Size(5, 3), scaled.Size);
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 3; y++)
                    Assert.Contains(scaled.GetPixel(x, y).ToArgb(), Array.ConvertAll(Colors, c => c.ToArgb()));
        }

        [Fact]
        public void WithoutInterpolationRepeatsEachIndexAndKeepsPalette()
        {
            // Indices cycle through 1, 2 and 3 along each diagonal, so neighbouring pixels always
            // differ.
            Bitmap scaled = new ImageScaling.ImageScaling().Scale(Indexed(3, 2, (col, row) => (byte)(1 + (col + row) % 3)), 3f);

            Assert.Equal(new Size(9, 6), scaled.Size);
            Assert.Equal(PixelFormat.Format8bppIndexed, scaled.PixelFormat);
            byte[,] indices = Indices(scaled);
            for (int y = 0; y < 6; y++)
                for (int x = 0; x < 9; x++)
                    Assert.Equal(1 + (x / 3 + y / 3) % 3, indices[y, x]);
            for (int i = 0; i < Colors.Length; i++)
                Assert.Equal(Colors[i].ToArgb(), scaled.Palette.Entries[i].ToArgb());

            // A default new Bitmap is not indexed, so it must be rejected with exactly this
            // message.
            var error = Assert.Throws<ArgumentException>(() => new ImageScaling.ImageScaling().Scale(new Bitmap(2, 2), 2f));
            Assert.Equal("Pixel format is not Format8bppIndexed", error.Message);
        }

        // Red, green and blue thirds keep their shares of the columns, with none left at index 0.
        [Theory]
        [InlineData(100, 0.5f, 50, 2)]
        [InlineData(41, 1.5f, 62, 4)]
        public void WithoutInterpolationKeepsColumnSharesAtRoundedSize(int width, float factor, int newWidth, int newHeight)
        {
            // 1 + col * 3 / width splits columns into thirds; for width 41, columns 0 to 13 get 1,
            // 14 to 27 get 2 and 28 to 40 get 3.
            Bitmap scaled = new ImageScaling.ImageScaling().Scale(Indexed(width, 3, (col, row) => (byte)(1 + col * 3 / width)), factor);

            // The expected sizes round halves to the even number: 41 × 1.5 = 61.5 gives 62, 3 ×
            // 1.5 = 4.5 gives 4, and 3 × 0.5 = 1.5 gives 2.
            Assert.Equal(new Size(newWidth, newHeight), scaled.Size);
            byte[,] indices = Indices(scaled);
            for (int y = 0; y < newHeight; y++)
                for (int third = 1; third <= 3; third++)
                {
                    int source = 0, target = 0;
                    for (int col = 0; col < width; col++) if (1 + col * 3 / width == third) source++;
                    for (int x = 0; x < newWidth; x++) if (indices[y, x] == third) target++;
                    // One column of slack either way; for width 41, the first third has 14
                    // columns, and 14 × 62 / 41 = 21, so 20 to 22 columns are accepted.
                    Assert.InRange(target, source * newWidth / width - 1, source * newWidth / width + 1);
                }
            foreach (byte index in indices) Assert.NotEqual(0, index);
        }
    }
}
