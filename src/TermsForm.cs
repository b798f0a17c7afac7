/*
 * Shows the terms in a read-only text box; the only button returns OK and answers both Enter and
 * Escape.
 */
using System.Windows.Forms;

namespace CallaVan {
	/// <summary>
	/// The terms of use, opened from the register panel.
	/// </summary>
	public class TermsForm : Form {
		public TermsForm() {
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermsForm));
			this.TermsText = new System.Windows.Forms.TextBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TermsText
			// 
			this.TermsText.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.TermsText, "TermsText");
			this.TermsText.Name = "TermsText";
			this.TermsText.ReadOnly = true;
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// TermsForm
			// 
			this.AcceptButton = this.CloseButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.CloseButton;
			this.Controls.Add(this.TermsText);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TermsForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox TermsText;
		private System.Windows.Forms.Button CloseButton;
	}
}
