using System;
using System.Drawing;

namespace norlero.WizardLibrary
{
    public static class Thumbnail
    {
        public enum Thumbnailsize { sz16x16 = 16, sz32x32 = 32, sz48x48 = 48 }

        /// <summary>
        /// The image file scaled to the size; null when the file is not an image.
        /// </summary>
        public static Image CreateThumbnail(string fileName, Thumbnailsize size)
        {
            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    return new Bitmap(image, (int)size, (int)size);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
