using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScalareFaraInterpolare
{
    public partial class FormScaledIamge : Form
    {
        private Bitmap scaledImage = null;

        public FormScaledIamge(Bitmap scaledImage)
        {
            InitializeComponent();

            this.scaledImage = scaledImage;
        }

        private void FormScaledIamge_Load(object sender, EventArgs e)
        {

            // Determinam dimensiunile imaginii
            pictureBoxScaledImage.Width = scaledImage.Width;
            pictureBoxScaledImage.Height = scaledImage.Height;

            // Incarcam imaginea in pictureBoxScaledImage
            pictureBoxScaledImage.Image = scaledImage;

            // Shrinks the form to narrow images, while wider ones are reached through the
            // auto-scrolling panel.
            if (scaledImage.Width < this.Width)
                this.Width = scaledImage.Width;

            // Shrinks the form to short images, while taller ones are reached through the
            // auto-scrolling panel.
            if (scaledImage.Height < this.Height)
                this.Height = scaledImage.Height;
        }
    }
}
