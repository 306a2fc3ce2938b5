/*
 * Builds a fixed-size dialog whose layout and texts come from the form's resources, then replaces
 * the two label texts with the executing assembly's name and version. The OK button only closes
 * it.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
namespace MemMoni {
	/// <summary>
	/// Shows the program's name and version, both taken from the assembly.
	/// </summary>
	public class AboutDialog : Form {
		private IContainer components;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button okButton;
		public AboutDialog() {
			InitializeComponent();
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			this.labelName.Text = name.Name;
			this.labelVersion.Text = "Version " + name.Version.ToString();
		}
		private void okButton_Click(object sender, System.EventArgs e) {
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelName
			//
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			//
			// labelVersion
			//
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			//
			// okButton
			//
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// AboutDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
