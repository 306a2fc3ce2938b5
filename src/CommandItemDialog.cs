/*
 * Form for editing one command item. The caller sets Type, Position, Length and Endian, shows the
 * form, then reads them back when Result is OK. OnLoad fills the three combo boxes from resource
 * strings and selects the entries matching the properties. The OK handler copies the selections
 * back and sets Result; Cancel or closing the window leaves Result at Cancel and the properties
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MemMoni 
{
	public class CommandItemDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox selItemEndian;
		private System.Windows.Forms.ComboBox selItemLen;
		private System.Windows.Forms.TextBox editItemPos;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox selItemType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// Return code
		/// </summary>
		public DialogResult Result 
		{
			// Set to Cancel in the constructor and changed to OK only in okButton_Click, so any
			// other way of closing reads as Cancel.
			get; set;
		}
		/// <summary>
		/// Get/Set Command Item Type
		/// </summary>
		public int Type 
		{
			// Index into selItemType's three entries; OnLoad assigns it directly to SelectedIndex,
			// so it must lie in 0..2 when the form loads.
			get; set; 
		}
		/// <summary>
		/// Get/Set Command Item Position
		/// </summary>
		public int Position 
		{
			get; set; 
		}
		/// <summary>
		/// Get/Set Command Item Length
		/// </summary>
		public int Length 
		{
			// Byte width of 1, 2 or 4; OnLoad shows any other value as 4, and OK always writes
			// back one of these three.
			get; set; 
		}
		/// <summary>
		/// Get/Set Command Item Endian
		/// </summary>
		public bool Endian 
		{
			// true selects the first endian entry and false selects the second, both on load and
			// on OK.
			get; set; 
		}
		/// <summary>
		/// Get/Set Command Item Display Format
		/// </summary>
		public bool IsHex 
		{
			get; set; 
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CommandItemDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.Type = 0;
			// Defaults are set before InitializeComponent; the combo contents and selections are
			// applied only later, in OnLoad.
			this.Position = 0;
			this.Length = 1;
			this.Endian = true;
			this.IsHex = true;
			InitializeComponent();

			this.Result = DialogResult.Cancel;
		}

		/// <summary>
		/// Event OnLoad
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void OnLoad(object sender, System.EventArgs e)
		{
			// set item type
			this.selItemType.Items.Add(Properties.Resources.IDS_LIST_CMD_TYPE1);
			this.selItemType.Items.Add(Properties.Resources.IDS_LIST_CMD_TYPE2);
			this.selItemType.Items.Add(Properties.Resources.IDS_LIST_CMD_TYPE3);
			this.selItemType.SelectedIndex = this.Type;
			// set item position
			this.editItemPos.Text = this.Position.ToString();
			// set item length
			this.selItemLen.Items.Add("1");
			this.selItemLen.Items.Add("2");
			this.selItemLen.Items.Add("4");
			// Lengths 1 and 2 select indexes 0 and 1; any other value, for example 3 or 8, selects
			// index 2, which shows "4".
			switch(this.Length)
			{
				case 1: this.selItemLen.SelectedIndex = 0; break;
				case 2: this.selItemLen.SelectedIndex = 1; break;
				default: this.selItemLen.SelectedIndex = 2; break;
			}
			// set item endian
			this.selItemEndian.Items.Add(Properties.Resources.IDS_ENDIAN1);
			this.selItemEndian.Items.Add(Properties.Resources.IDS_ENDIAN2);
			this.selItemEndian.SelectedIndex = this.Endian ? 0 : 1;
		}

		/// <summary>
		/// Event OK Button Click
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void okButton_Click(object sender, System.EventArgs e)
		{
			// get item type
			this.Type = this.selItemType.SelectedIndex;
			// get item position
			try
			{
				// Accepts only a base-10 integer of zero or more; text such as "-3" or "abc" is
				// ignored and the previous Position is kept.
				int nPos = System.Convert.ToInt32(this.editItemPos.Text, 10);
				if(0 <= nPos)
				{
					this.Position = nPos;
				}
			}
			catch(System.Exception)
			{
			}
			// get item length
			switch(this.selItemLen.SelectedIndex)
			{
				// Reverses the length mapping in OnLoad: index 0 gives 1, index 1 gives 2, and
				// anything else gives 4.
				case 0: this.Length = 1; break;
				case 1: this.Length = 2; break;
				default: this.Length = 4; break;
			}
			// get item endian
			if(this.selItemEndian.SelectedIndex == 0)
			{
				this.Endian = true;
			}
			else
			{
				this.Endian = false;
			}

			// Set before Close so the caller sees OK once the form is gone.
			this.Result = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Event Cancel Button Click
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Result = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandItemDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.selItemEndian = new System.Windows.Forms.ComboBox();
			this.selItemLen = new System.Windows.Forms.ComboBox();
			this.editItemPos = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.selItemType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.selItemEndian);
			this.groupBox1.Controls.Add(this.selItemLen);
			this.groupBox1.Controls.Add(this.editItemPos);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.selItemType);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// selItemEndian
			// 
			this.selItemEndian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selItemEndian.FormattingEnabled = true;
			resources.ApplyResources(this.selItemEndian, "selItemEndian");
			this.selItemEndian.Name = "selItemEndian";
			// 
			// selItemLen
			// 
			this.selItemLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selItemLen.FormattingEnabled = true;
			resources.ApplyResources(this.selItemLen, "selItemLen");
			this.selItemLen.Name = "selItemLen";
			// 
			// editItemPos
			// 
			resources.ApplyResources(this.editItemPos, "editItemPos");
			this.editItemPos.Name = "editItemPos";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// selItemType
			// 
			this.selItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selItemType.FormattingEnabled = true;
			resources.ApplyResources(this.selItemType, "selItemType");
			this.selItemType.Name = "selItemType";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			// CommandItemDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommandItemDialog";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
