using System.Drawing;
using System.Windows.Forms;

namespace selroTo.Excel
{
    /// <summary>
    /// Fills an image list that its resources left empty with blank placeholder images (Mono cannot
    /// write an ImageListStreamer into a resource file), so the designer code can name them.
    /// </summary>
    internal static class BlankImages
    {
        public static void Fill(ImageList list, int count, int size)
        {
            if (list.Images.Count != 0)
                return;
            list.ImageSize = new Size(size, size);
            for (int i = 0; i < count; i++)
                list.Images.Add(new Bitmap(size, size));
        }
    }
}
