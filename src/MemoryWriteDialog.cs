/*
 * Edits one memory write: a hex address, a hex value and a size of 1, 2 or 4 bytes, passed in and
 * read back through Address, Value and Length. OnLoad formats the value with as many hex digits as
 * the size needs and selects the matching size entry. Write parses all three fields and sets
 * Result to OK only when both hex fields parse; otherwise Result keeps its Cancel default.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace MemMoni {
	public class MemoryWriteDialog : Form {
		private IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox editValue;
		private System.Windows.Forms.TextBox textAddress;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button writeButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox listSize;
		public DialogResult Result { get; set; }
		public uint Address { get; set; }
		public uint Length { get; set; }
		public uint Value { get; set; }
		public MemoryWriteDialog() {
			this.Address = 0;
			this.Length = 4;
			this.Value = 0;
			InitializeComponent();
			this.Result = DialogResult.Cancel;
		}
		private void OnLoad(object sender, System.EventArgs e) {
			this.textAddress.Text = this.Address.ToString("X8");
			// Any Length other than 1 or 2 is shown as 4 bytes, e.g. Length 3 shows eight digits
			// and selects size 4.
			switch(this.Length) {
			case 1: this.editValue.Text = this.Value.ToString("X2");break;
			case 2: this.editValue.Text = this.Value.ToString("X4");break;
			default:this.editValue.Text = this.Value.ToString("X8");break;
			}
			this.listSize.Items.Add("1");
			this.listSize.Items.Add("2");
			this.listSize.Items.Add("4");
			switch(this.Length) {
			case 1: this.listSize.SelectedIndex = 0; break;
			case 2: this.listSize.SelectedIndex = 1; break;
			default:this.listSize.SelectedIndex = 2; break;
			}
		}
		private void writeButton_Click(object sender, System.EventArgs e) {
			try {
				// Parsing goes through Int32, so FFFFFFFF parses to -1 and the cast turns it back
				// into 0xFFFFFFFF.
				this.Address = (uint)System.Convert.ToInt32(this.textAddress.Text, 16);
				this.Value = (uint)System.Convert.ToInt32(this.editValue.Text, 16);
				// Size indexes follow the item order 1, 2, 4 added in OnLoad.
				switch(this.listSize.SelectedIndex) {
				case 0: this.Length = 1; break;
				case 1: this.Length = 2; break;
				default:this.Length = 4; break;
				}
			} catch(System.Exception) {
				// Text that is not hex or too long keeps the dialog open, and nothing is written.
				return;
			}
			this.Result = DialogResult.OK;
			this.Close();
		}
		private void cancelButton_Click(object sender, System.EventArgs e) {
			this.Result = DialogResult.Cancel;
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoryWriteDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listSize = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.editValue = new System.Windows.Forms.TextBox();
			this.textAddress = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.writeButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listSize);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.editValue);
			this.groupBox1.Controls.Add(this.textAddress);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// listSize
			//
			resources.ApplyResources(this.listSize, "listSize");
			this.listSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listSize.FormattingEnabled = true;
			this.listSize.Name = "listSize";
			//
			// label3
			//
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			//
			// editValue
			//
			resources.ApplyResources(this.editValue, "editValue");
			this.editValue.Name = "editValue";
			//
			// textAddress
			//
			resources.ApplyResources(this.textAddress, "textAddress");
			this.textAddress.Name = "textAddress";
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
			// writeButton
			//
			resources.ApplyResources(this.writeButton, "writeButton");
			this.writeButton.Name = "writeButton";
			this.writeButton.UseVisualStyleBackColor = true;
			this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
			//
			// cancelButton
			//
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// MemoryWriteDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.writeButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MemoryWriteDialog";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
