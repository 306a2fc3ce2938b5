/*
 * A fixed-size modal window that reports through Result how the user left it, and Result stays
 * Cancel unless the license path runs. The license button shows UserRegistDialog modally and then
 * closes itself. The later button closes with Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace MemMoni {
	public class ExpirationDialog : Form {
		private IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button licenseButton;
		private System.Windows.Forms.Button laterButton;
		public DialogResult Result { get; set; }
		public ExpirationDialog() {
			InitializeComponent();
			this.Result = DialogResult.Cancel;
		}
		private void licenseButton_Click(object sender, System.EventArgs e) {
			UserRegistDialog dlg = new UserRegistDialog();
			dlg.ShowDialog();
			// Read after ShowDialog returns, so OK or Cancel here mirrors whatever the
			// registration dialog set before it is disposed.
			this.Result = dlg.Result;
			dlg.Dispose();
			this.Close();
		}
		private void laterButton_Click(object sender, System.EventArgs e) {
			this.Result = DialogResult.Cancel;
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpirationDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.licenseButton = new System.Windows.Forms.Button();
			this.laterButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// licenseButton
			//
			resources.ApplyResources(this.licenseButton, "licenseButton");
			this.licenseButton.Name = "licenseButton";
			this.licenseButton.UseVisualStyleBackColor = true;
			this.licenseButton.Click += new System.EventHandler(this.licenseButton_Click);
			//
			// laterButton
			//
			resources.ApplyResources(this.laterButton, "laterButton");
			this.laterButton.Name = "laterButton";
			this.laterButton.UseVisualStyleBackColor = true;
			this.laterButton.Click += new System.EventHandler(this.laterButton_Click);
			//
			// ExpirationDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.laterButton);
			this.Controls.Add(this.licenseButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ExpirationDialog";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
