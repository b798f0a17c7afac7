using System.Windows.Forms;

namespace CallaVan {
	/// <summary>
	/// The base of the program's main window.
	/// </summary>
	public class FormBase : Form {
	}
}
