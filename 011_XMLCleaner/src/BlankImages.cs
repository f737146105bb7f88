using System.Drawing;
using System.Windows.Forms;

namespace XMLCleaner
{
	/// <summary>
	/// Gives each image that the form's resources leave empty a blank 16x16 placeholder (the
	/// bitmaps are not in the tree), as InstMgr does for its image lists.
	/// </summary>
	internal static class BlankImages
	{
		public static void Fill(params Control[] controls)
		{
			foreach (Control control in controls)
			{
				PictureBox pictureBox = control as PictureBox;
				ButtonBase button = control as ButtonBase;
				if (pictureBox != null && pictureBox.Image == null)
					pictureBox.Image = new Bitmap(16, 16);
				else if (button != null && button.Image == null)
					button.Image = new Bitmap(16, 16);
			}
		}
	}
}
