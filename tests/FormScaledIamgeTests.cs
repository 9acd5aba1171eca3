/*
 * Checks that FormScaledIamge shows the given bitmap itself in a PictureBox of the image's size,
 * and that the form's width follows the image only when the image is narrower than the form's
 * designed width.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ScalareFaraInterpolare.Tests
{
    public class FormScaledIamgeTests
    {
        [Fact]
        public void ShowsImageAtItsSize()
        {
            var image = new Bitmap(300, 200);
            using (var form = new FormScaledIamge(image))
            {
                form.Show();
                // The PictureBox is expected as the first child of the form's first control.
                var pictureBox = (PictureBox)form.Controls[0].Controls[0];
                Assert.Same(image, pictureBox.Image);
                Assert.Equal(image.Size, pictureBox.Size);
            }
        }

        // A picture wider than the form is reached by scrolling, a narrow one shrinks the form.
        [Theory]
        [InlineData(3000, false)]
        [InlineData(200, true)]
        public void FollowsImageWidthOnlyWhenNarrower(int width, bool shrinks)
        {
            using (var form = new FormScaledIamge(new Bitmap(width, 100)))
            {
                // Read before Show, so it is the designed width that a wide image must leave
                // unchanged.
                int designed = form.Width;
                form.Show();
                Assert.Equal(shrinks ? width : designed, form.Width);
            }
        }
    }
}
