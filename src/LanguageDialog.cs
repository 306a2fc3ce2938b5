/*
 * Lets the user pick the interface language from two entries and stores the choice as a culture
 * name. On load, the selected entry comes from the saved language. When neither known name is
 * saved, it depends on whether the thread's UI culture is Japanese. OK writes the name back and
 * saves the config file, while Cancel leaves the config untouched.
 */
using System;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using static MemMoni.MemMoni;
namespace MemMoni {
	public class LanguageDialog : Form {
		private IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox selLanguage;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		public LanguageDialog() {
			InitializeComponent();
		}
		private void OnLoad(object sender, System.EventArgs e) {
			selLanguage.Items.Add(Properties.Resources.IDS_LANG_EN);
			selLanguage.Items.Add(Properties.Resources.IDS_LANG_JP);
			// English at index 0 is the fallback: a saved value such as "fr-FR" with a
			// non-Japanese UI culture selects English.
			int index = 0;
			String lang = AppConfig.GetLanguage();
			if("en-US".Equals(lang)) {
				index = 0;
			} else if("ja-JP".Equals(lang)) {
				index = 1;
			} else {
				var jpCulture = new CultureInfo("ja-JP");
				var curCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
				if(jpCulture.LCID == curCulture.LCID) {
					index = 1;
				}
			}
			this.selLanguage.SelectedIndex = index;
		}
		private void okButton_Click(object sender, System.EventArgs e) {
			string lang;
			// Indexes follow the order the items were added in OnLoad, so any index but 1,
			// including -1 with nothing selected, saves en-US.
			switch(this.selLanguage.SelectedIndex) {
			case 1: lang = "ja-JP"; break;
			default:lang = "en-US"; break;
			}
			AppConfig.SetLanguage(lang);
			AppConfig.SaveFile();
			this.Close();
		}
		private void cancelButton_Click(object sender, System.EventArgs e) {
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.selLanguage = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.selLanguage);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// selLanguage
			//
			this.selLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selLanguage.FormattingEnabled = true;
			resources.ApplyResources(this.selLanguage, "selLanguage");
			this.selLanguage.Name = "selLanguage";
			//
			// okButton
			//
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// LanguageDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LanguageDialog";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
