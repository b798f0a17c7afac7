/*
 * Owner-draws each row: the background, then the option's flag from the ImageList centred in the
 * row, then the row's text placed after the image column, and finally the focus rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CallaVan {
	/// <summary>
	/// A ListBox that draws each access point's flag from its ImageList before the point's text.
	/// </summary>
	public class GListBox : ListBox {
		public GListBox() {
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public ImageList ImageList { get; set; }

		protected override void OnDrawItem(DrawItemEventArgs e) {
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count) {
				int left = e.Bounds.Left + 2;
				AccessPointOption option = Items[e.Index] as AccessPointOption;
				if (ImageList != null) {
					if (option != null && option.location_image_index >= 0) {
						// With a row height of 16 and an image height of 11, the flag's top is
						// Bounds.Top + 2.
						ImageList.Draw(e.Graphics, left, e.Bounds.Top + (e.Bounds.Height - ImageList.ImageSize.Height) / 2, option.location_image_index);
					}
					// The text moves past the image column even for a row with no flag, so every
					// row's text lines up.
					left += ImageList.ImageSize.Width + 4;
				}
				using (Brush brush = new SolidBrush(e.ForeColor)) {
					e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, brush, left, e.Bounds.Top + 2);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
