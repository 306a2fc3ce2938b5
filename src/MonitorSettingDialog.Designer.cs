namespace MemMoni
{
    public partial class MonitorSettingDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorSettingDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabctrl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listBoundary = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.selLittleEndian = new System.Windows.Forms.RadioButton();
            this.selBigEndian = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.editSymLen2 = new System.Windows.Forms.TextBox();
            this.editSymLen1 = new System.Windows.Forms.TextBox();
            this.editSymPos2 = new System.Windows.Forms.TextBox();
            this.editSymPos1 = new System.Windows.Forms.TextBox();
            this.selSymType2 = new System.Windows.Forms.ComboBox();
            this.selSymType1 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.editSymEnd = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.editSymStart = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.symFileSelButton = new System.Windows.Forms.Button();
            this.editSymbolFile = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.RdCmdExampleButton = new System.Windows.Forms.Button();
            this.editRdCmdExample = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.RdCmdItemDelButton = new System.Windows.Forms.Button();
            this.RdCmdItemModButton = new System.Windows.Forms.Button();
            this.RdCmdItemAddButton = new System.Windows.Forms.Button();
            this.listRdCmdItem = new System.Windows.Forms.ListView();
            this.editRdCmdFormat = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.editMaxReadSize = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.selRdCmdText = new System.Windows.Forms.RadioButton();
            this.selRdCmdBinary = new System.Windows.Forms.RadioButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.RdResExampleButton = new System.Windows.Forms.Button();
            this.editRdResExample = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.RdResItemDelButton = new System.Windows.Forms.Button();
            this.RdResItemModButton = new System.Windows.Forms.Button();
            this.RdResItemAddButton = new System.Windows.Forms.Button();
            this.listRdResItem = new System.Windows.Forms.ListView();
            this.editRdResFormat = new System.Windows.Forms.TextBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.checkRdResSkipSP = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.selRdResText = new System.Windows.Forms.RadioButton();
            this.selRdResBinary = new System.Windows.Forms.RadioButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.WrCmdExampleButton = new System.Windows.Forms.Button();
            this.editWrCmdExample = new System.Windows.Forms.TextBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.WrCmdItemDelButton = new System.Windows.Forms.Button();
            this.WrCmdItemModButton = new System.Windows.Forms.Button();
            this.WrCmdItemAddButton = new System.Windows.Forms.Button();
            this.listWrCmdItem = new System.Windows.Forms.ListView();
            this.editWrCmdFormat = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.selWrCmdText = new System.Windows.Forms.RadioButton();
            this.selWrCmdBinary = new System.Windows.Forms.RadioButton();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.miscCmdDelButton = new System.Windows.Forms.Button();
            this.miscCmdEditButton = new System.Windows.Forms.Button();
            this.miscCmdAddButton = new System.Windows.Forms.Button();
            this.listMiscCmd = new System.Windows.Forms.ListView();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabctrl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabctrl1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tabctrl1
            // 
            this.tabctrl1.Controls.Add(this.tabPage1);
            this.tabctrl1.Controls.Add(this.tabPage2);
            this.tabctrl1.Controls.Add(this.tabPage3);
            this.tabctrl1.Controls.Add(this.tabPage4);
            this.tabctrl1.Controls.Add(this.tabPage5);
            this.tabctrl1.Controls.Add(this.tabPage6);
            resources.ApplyResources(this.tabctrl1, "tabctrl1");
            this.tabctrl1.Name = "tabctrl1";
            this.tabctrl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listBoundary);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listBoundary
            // 
            this.listBoundary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listBoundary.FormattingEnabled = true;
            resources.ApplyResources(this.listBoundary, "listBoundary");
            this.listBoundary.Name = "listBoundary";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.selLittleEndian);
            this.groupBox5.Controls.Add(this.selBigEndian);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // selLittleEndian
            // 
            resources.ApplyResources(this.selLittleEndian, "selLittleEndian");
            this.selLittleEndian.Name = "selLittleEndian";
            this.selLittleEndian.TabStop = true;
            this.selLittleEndian.UseVisualStyleBackColor = true;
            // 
            // selBigEndian
            // 
            resources.ApplyResources(this.selBigEndian, "selBigEndian");
            this.selBigEndian.Name = "selBigEndian";
            this.selBigEndian.TabStop = true;
            this.selBigEndian.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.editSymLen2);
            this.groupBox8.Controls.Add(this.editSymLen1);
            this.groupBox8.Controls.Add(this.editSymPos2);
            this.groupBox8.Controls.Add(this.editSymPos1);
            this.groupBox8.Controls.Add(this.selSymType2);
            this.groupBox8.Controls.Add(this.selSymType1);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // editSymLen2
            // 
            resources.ApplyResources(this.editSymLen2, "editSymLen2");
            this.editSymLen2.Name = "editSymLen2";
            // 
            // editSymLen1
            // 
            resources.ApplyResources(this.editSymLen1, "editSymLen1");
            this.editSymLen1.Name = "editSymLen1";
            // 
            // editSymPos2
            // 
            resources.ApplyResources(this.editSymPos2, "editSymPos2");
            this.editSymPos2.Name = "editSymPos2";
            // 
            // editSymPos1
            // 
            resources.ApplyResources(this.editSymPos1, "editSymPos1");
            this.editSymPos1.Name = "editSymPos1";
            // 
            // selSymType2
            // 
            this.selSymType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selSymType2.FormattingEnabled = true;
            resources.ApplyResources(this.selSymType2, "selSymType2");
            this.selSymType2.Name = "selSymType2";
            // 
            // selSymType1
            // 
            this.selSymType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selSymType1.FormattingEnabled = true;
            resources.ApplyResources(this.selSymType1, "selSymType1");
            this.selSymType1.Name = "selSymType1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.editSymEnd);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // editSymEnd
            // 
            resources.ApplyResources(this.editSymEnd, "editSymEnd");
            this.editSymEnd.Name = "editSymEnd";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.editSymStart);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // editSymStart
            // 
            resources.ApplyResources(this.editSymStart, "editSymStart");
            this.editSymStart.Name = "editSymStart";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.symFileSelButton);
            this.groupBox2.Controls.Add(this.editSymbolFile);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // symFileSelButton
            // 
            resources.ApplyResources(this.symFileSelButton, "symFileSelButton");
            this.symFileSelButton.Name = "symFileSelButton";
            this.symFileSelButton.UseVisualStyleBackColor = true;
            this.symFileSelButton.Click += new System.EventHandler(this.symFileSelButton_Click);
            // 
            // editSymbolFile
            // 
            resources.ApplyResources(this.editSymbolFile, "editSymbolFile");
            this.editSymbolFile.Name = "editSymbolFile";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox11);
            this.tabPage3.Controls.Add(this.groupBox9);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.RdCmdExampleButton);
            this.groupBox11.Controls.Add(this.editRdCmdExample);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // RdCmdExampleButton
            // 
            resources.ApplyResources(this.RdCmdExampleButton, "RdCmdExampleButton");
            this.RdCmdExampleButton.Name = "RdCmdExampleButton";
            this.RdCmdExampleButton.UseVisualStyleBackColor = true;
            this.RdCmdExampleButton.Click += new System.EventHandler(this.RdCmdExampleButton_Click);
            // 
            // editRdCmdExample
            // 
            resources.ApplyResources(this.editRdCmdExample, "editRdCmdExample");
            this.editRdCmdExample.Name = "editRdCmdExample";
            this.editRdCmdExample.ReadOnly = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.RdCmdItemDelButton);
            this.groupBox9.Controls.Add(this.RdCmdItemModButton);
            this.groupBox9.Controls.Add(this.RdCmdItemAddButton);
            this.groupBox9.Controls.Add(this.listRdCmdItem);
            this.groupBox9.Controls.Add(this.editRdCmdFormat);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // RdCmdItemDelButton
            // 
            resources.ApplyResources(this.RdCmdItemDelButton, "RdCmdItemDelButton");
            this.RdCmdItemDelButton.Name = "RdCmdItemDelButton";
            this.RdCmdItemDelButton.UseVisualStyleBackColor = true;
            this.RdCmdItemDelButton.Click += new System.EventHandler(this.RdCmdItemDelButton_Click);
            // 
            // RdCmdItemModButton
            // 
            resources.ApplyResources(this.RdCmdItemModButton, "RdCmdItemModButton");
            this.RdCmdItemModButton.Name = "RdCmdItemModButton";
            this.RdCmdItemModButton.UseVisualStyleBackColor = true;
            this.RdCmdItemModButton.Click += new System.EventHandler(this.RdCmdItemModButton_Click);
            // 
            // RdCmdItemAddButton
            // 
            resources.ApplyResources(this.RdCmdItemAddButton, "RdCmdItemAddButton");
            this.RdCmdItemAddButton.Name = "RdCmdItemAddButton";
            this.RdCmdItemAddButton.UseVisualStyleBackColor = true;
            this.RdCmdItemAddButton.Click += new System.EventHandler(this.RdCmdItemAddButton_Click);
            // 
            // listRdCmdItem
            // 
            this.listRdCmdItem.FullRowSelect = true;
            this.listRdCmdItem.GridLines = true;
            this.listRdCmdItem.HideSelection = false;
            resources.ApplyResources(this.listRdCmdItem, "listRdCmdItem");
            this.listRdCmdItem.Name = "listRdCmdItem";
            this.listRdCmdItem.UseCompatibleStateImageBehavior = false;
            this.listRdCmdItem.View = System.Windows.Forms.View.Details;
            // 
            // editRdCmdFormat
            // 
            resources.ApplyResources(this.editRdCmdFormat, "editRdCmdFormat");
            this.editRdCmdFormat.Name = "editRdCmdFormat";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.editMaxReadSize);
            this.groupBox7.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // editMaxReadSize
            // 
            resources.ApplyResources(this.editMaxReadSize, "editMaxReadSize");
            this.editMaxReadSize.Name = "editMaxReadSize";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.selRdCmdText);
            this.groupBox6.Controls.Add(this.selRdCmdBinary);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // selRdCmdText
            // 
            resources.ApplyResources(this.selRdCmdText, "selRdCmdText");
            this.selRdCmdText.Name = "selRdCmdText";
            this.selRdCmdText.TabStop = true;
            this.selRdCmdText.UseVisualStyleBackColor = true;
            this.selRdCmdText.CheckedChanged += new System.EventHandler(this.selRdCmdText_CheckedChanged);
            // 
            // selRdCmdBinary
            // 
            resources.ApplyResources(this.selRdCmdBinary, "selRdCmdBinary");
            this.selRdCmdBinary.Name = "selRdCmdBinary";
            this.selRdCmdBinary.TabStop = true;
            this.selRdCmdBinary.UseVisualStyleBackColor = true;
            this.selRdCmdBinary.CheckedChanged += new System.EventHandler(this.selRdCmdBinary_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox21);
            this.tabPage4.Controls.Add(this.groupBox14);
            this.tabPage4.Controls.Add(this.groupBox13);
            this.tabPage4.Controls.Add(this.groupBox10);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.RdResExampleButton);
            this.groupBox21.Controls.Add(this.editRdResExample);
            resources.ApplyResources(this.groupBox21, "groupBox21");
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.TabStop = false;
            // 
            // RdResExampleButton
            // 
            resources.ApplyResources(this.RdResExampleButton, "RdResExampleButton");
            this.RdResExampleButton.Name = "RdResExampleButton";
            this.RdResExampleButton.UseVisualStyleBackColor = true;
            this.RdResExampleButton.Click += new System.EventHandler(this.RdResExampleButton_Click);
            // 
            // editRdResExample
            // 
            resources.ApplyResources(this.editRdResExample, "editRdResExample");
            this.editRdResExample.Name = "editRdResExample";
            this.editRdResExample.ReadOnly = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.RdResItemDelButton);
            this.groupBox14.Controls.Add(this.RdResItemModButton);
            this.groupBox14.Controls.Add(this.RdResItemAddButton);
            this.groupBox14.Controls.Add(this.listRdResItem);
            this.groupBox14.Controls.Add(this.editRdResFormat);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // RdResItemDelButton
            // 
            resources.ApplyResources(this.RdResItemDelButton, "RdResItemDelButton");
            this.RdResItemDelButton.Name = "RdResItemDelButton";
            this.RdResItemDelButton.UseVisualStyleBackColor = true;
            this.RdResItemDelButton.Click += new System.EventHandler(this.RdResItemDelButton_Click);
            // 
            // RdResItemModButton
            // 
            resources.ApplyResources(this.RdResItemModButton, "RdResItemModButton");
            this.RdResItemModButton.Name = "RdResItemModButton";
            this.RdResItemModButton.UseVisualStyleBackColor = true;
            this.RdResItemModButton.Click += new System.EventHandler(this.RdResItemModButton_Click);
            // 
            // RdResItemAddButton
            // 
            resources.ApplyResources(this.RdResItemAddButton, "RdResItemAddButton");
            this.RdResItemAddButton.Name = "RdResItemAddButton";
            this.RdResItemAddButton.UseVisualStyleBackColor = true;
            this.RdResItemAddButton.Click += new System.EventHandler(this.RdResItemAddButton_Click);
            // 
            // listRdResItem
            // 
            this.listRdResItem.FullRowSelect = true;
            this.listRdResItem.GridLines = true;
            this.listRdResItem.HideSelection = false;
            resources.ApplyResources(this.listRdResItem, "listRdResItem");
            this.listRdResItem.Name = "listRdResItem";
            this.listRdResItem.UseCompatibleStateImageBehavior = false;
            this.listRdResItem.View = System.Windows.Forms.View.Details;
            // 
            // editRdResFormat
            // 
            resources.ApplyResources(this.editRdResFormat, "editRdResFormat");
            this.editRdResFormat.Name = "editRdResFormat";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.checkRdResSkipSP);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // checkRdResSkipSP
            // 
            resources.ApplyResources(this.checkRdResSkipSP, "checkRdResSkipSP");
            this.checkRdResSkipSP.Name = "checkRdResSkipSP";
            this.checkRdResSkipSP.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.selRdResText);
            this.groupBox10.Controls.Add(this.selRdResBinary);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // selRdResText
            // 
            resources.ApplyResources(this.selRdResText, "selRdResText");
            this.selRdResText.Name = "selRdResText";
            this.selRdResText.TabStop = true;
            this.selRdResText.UseVisualStyleBackColor = true;
            this.selRdResText.CheckedChanged += new System.EventHandler(this.selRdResText_CheckedChanged);
            // 
            // selRdResBinary
            // 
            resources.ApplyResources(this.selRdResBinary, "selRdResBinary");
            this.selRdResBinary.Name = "selRdResBinary";
            this.selRdResBinary.TabStop = true;
            this.selRdResBinary.UseVisualStyleBackColor = true;
            this.selRdResBinary.CheckedChanged += new System.EventHandler(this.selRdResBinary_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox22);
            this.tabPage5.Controls.Add(this.groupBox18);
            this.tabPage5.Controls.Add(this.groupBox15);
            this.tabPage5.Controls.Add(this.groupBox12);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.WrCmdExampleButton);
            this.groupBox22.Controls.Add(this.editWrCmdExample);
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            // 
            // WrCmdExampleButton
            // 
            resources.ApplyResources(this.WrCmdExampleButton, "WrCmdExampleButton");
            this.WrCmdExampleButton.Name = "WrCmdExampleButton";
            this.WrCmdExampleButton.UseVisualStyleBackColor = true;
            this.WrCmdExampleButton.Click += new System.EventHandler(this.WrCmdExampleButton_Click);
            // 
            // editWrCmdExample
            // 
            resources.ApplyResources(this.editWrCmdExample, "editWrCmdExample");
            this.editWrCmdExample.Name = "editWrCmdExample";
            this.editWrCmdExample.ReadOnly = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.WrCmdItemDelButton);
            this.groupBox18.Controls.Add(this.WrCmdItemModButton);
            this.groupBox18.Controls.Add(this.WrCmdItemAddButton);
            this.groupBox18.Controls.Add(this.listWrCmdItem);
            this.groupBox18.Controls.Add(this.editWrCmdFormat);
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            // 
            // WrCmdItemDelButton
            // 
            resources.ApplyResources(this.WrCmdItemDelButton, "WrCmdItemDelButton");
            this.WrCmdItemDelButton.Name = "WrCmdItemDelButton";
            this.WrCmdItemDelButton.UseVisualStyleBackColor = true;
            this.WrCmdItemDelButton.Click += new System.EventHandler(this.WrCmdItemDelButton_Click);
            // 
            // WrCmdItemModButton
            // 
            resources.ApplyResources(this.WrCmdItemModButton, "WrCmdItemModButton");
            this.WrCmdItemModButton.Name = "WrCmdItemModButton";
            this.WrCmdItemModButton.UseVisualStyleBackColor = true;
            this.WrCmdItemModButton.Click += new System.EventHandler(this.WrCmdItemModButton_Click);
            // 
            // WrCmdItemAddButton
            // 
            resources.ApplyResources(this.WrCmdItemAddButton, "WrCmdItemAddButton");
            this.WrCmdItemAddButton.Name = "WrCmdItemAddButton";
            this.WrCmdItemAddButton.UseVisualStyleBackColor = true;
            this.WrCmdItemAddButton.Click += new System.EventHandler(this.WrCmdItemAddButton_Click);
            // 
            // listWrCmdItem
            // 
            this.listWrCmdItem.FullRowSelect = true;
            this.listWrCmdItem.GridLines = true;
            this.listWrCmdItem.HideSelection = false;
            resources.ApplyResources(this.listWrCmdItem, "listWrCmdItem");
            this.listWrCmdItem.Name = "listWrCmdItem";
            this.listWrCmdItem.UseCompatibleStateImageBehavior = false;
            this.listWrCmdItem.View = System.Windows.Forms.View.Details;
            // 
            // editWrCmdFormat
            // 
            resources.ApplyResources(this.editWrCmdFormat, "editWrCmdFormat");
            this.editWrCmdFormat.Name = "editWrCmdFormat";
            // 
            // groupBox15
            // 
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.selWrCmdText);
            this.groupBox12.Controls.Add(this.selWrCmdBinary);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // selWrCmdText
            // 
            resources.ApplyResources(this.selWrCmdText, "selWrCmdText");
            this.selWrCmdText.Name = "selWrCmdText";
            this.selWrCmdText.TabStop = true;
            this.selWrCmdText.UseVisualStyleBackColor = true;
            this.selWrCmdText.CheckedChanged += new System.EventHandler(this.selWrCmdText_CheckedChanged);
            // 
            // selWrCmdBinary
            // 
            resources.ApplyResources(this.selWrCmdBinary, "selWrCmdBinary");
            this.selWrCmdBinary.Name = "selWrCmdBinary";
            this.selWrCmdBinary.TabStop = true;
            this.selWrCmdBinary.UseVisualStyleBackColor = true;
            this.selWrCmdBinary.CheckedChanged += new System.EventHandler(this.selWrCmdBinary_CheckedChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox16);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.miscCmdDelButton);
            this.groupBox16.Controls.Add(this.miscCmdEditButton);
            this.groupBox16.Controls.Add(this.miscCmdAddButton);
            this.groupBox16.Controls.Add(this.listMiscCmd);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // miscCmdDelButton
            // 
            resources.ApplyResources(this.miscCmdDelButton, "miscCmdDelButton");
            this.miscCmdDelButton.Name = "miscCmdDelButton";
            this.miscCmdDelButton.UseVisualStyleBackColor = true;
            this.miscCmdDelButton.Click += new System.EventHandler(this.miscCmdDelButton_Click);
            // 
            // miscCmdEditButton
            // 
            resources.ApplyResources(this.miscCmdEditButton, "miscCmdEditButton");
            this.miscCmdEditButton.Name = "miscCmdEditButton";
            this.miscCmdEditButton.UseVisualStyleBackColor = true;
            this.miscCmdEditButton.Click += new System.EventHandler(this.miscCmdEditButton_Click);
            // 
            // miscCmdAddButton
            // 
            resources.ApplyResources(this.miscCmdAddButton, "miscCmdAddButton");
            this.miscCmdAddButton.Name = "miscCmdAddButton";
            this.miscCmdAddButton.UseVisualStyleBackColor = true;
            this.miscCmdAddButton.Click += new System.EventHandler(this.miscCmdAddButton_Click);
            // 
            // listMiscCmd
            // 
            this.listMiscCmd.FullRowSelect = true;
            this.listMiscCmd.GridLines = true;
            this.listMiscCmd.HideSelection = false;
            resources.ApplyResources(this.listMiscCmd, "listMiscCmd");
            this.listMiscCmd.Name = "listMiscCmd";
            this.listMiscCmd.UseCompatibleStateImageBehavior = false;
            this.listMiscCmd.View = System.Windows.Forms.View.Details;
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
            // MonitorSettingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonitorSettingDialog";
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.tabctrl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private System.Windows.Forms.GroupBox       groupBox1;
		private System.Windows.Forms.Button         okButton;
		private System.Windows.Forms.Button         cancelButton;
		private System.Windows.Forms.TabControl     tabctrl1;
		private System.Windows.Forms.TabPage        tabPage1;
		private System.Windows.Forms.TabPage        tabPage2;
		private System.Windows.Forms.GroupBox       groupBox4;
		private System.Windows.Forms.GroupBox       groupBox3;
		private System.Windows.Forms.GroupBox       groupBox2;
		private System.Windows.Forms.Button         symFileSelButton;
		private System.Windows.Forms.TextBox        editSymbolFile;
		private System.Windows.Forms.ComboBox       listBoundary;
		private System.Windows.Forms.Label          label1;
		private System.Windows.Forms.GroupBox       groupBox5;
		private System.Windows.Forms.RadioButton    selLittleEndian;
		private System.Windows.Forms.RadioButton    selBigEndian;
		private System.Windows.Forms.TextBox        editSymEnd;
		private System.Windows.Forms.TextBox        editSymStart;
		private System.Windows.Forms.TabPage        tabPage3;
		private System.Windows.Forms.TabPage        tabPage4;
		private System.Windows.Forms.TabPage        tabPage5;
		private System.Windows.Forms.GroupBox       groupBox7;
		private System.Windows.Forms.GroupBox       groupBox6;
		private System.Windows.Forms.RadioButton    selRdCmdText;
		private System.Windows.Forms.RadioButton    selRdCmdBinary;
		private System.Windows.Forms.GroupBox       groupBox8;
		private System.Windows.Forms.GroupBox       groupBox11;
		private System.Windows.Forms.TextBox        editRdCmdExample;
		private System.Windows.Forms.GroupBox       groupBox9;
		private System.Windows.Forms.ListView       listRdCmdItem;
		private System.Windows.Forms.TextBox        editRdCmdFormat;
		private System.Windows.Forms.Button         RdCmdItemDelButton;
		private System.Windows.Forms.Button         RdCmdItemModButton;
		private System.Windows.Forms.Button         RdCmdItemAddButton;
		private System.Windows.Forms.GroupBox       groupBox14;
		private System.Windows.Forms.GroupBox       groupBox13;
		private System.Windows.Forms.CheckBox       checkRdResSkipSP;
		private System.Windows.Forms.GroupBox       groupBox10;
		private System.Windows.Forms.RadioButton    selRdResText;
		private System.Windows.Forms.RadioButton    selRdResBinary;
		private System.Windows.Forms.GroupBox       groupBox15;
		private System.Windows.Forms.GroupBox       groupBox12;
		private System.Windows.Forms.RadioButton    selWrCmdText;
		private System.Windows.Forms.RadioButton    selWrCmdBinary;
		private System.Windows.Forms.TextBox        editRdResFormat;
		private System.Windows.Forms.GroupBox       groupBox18;
		private System.Windows.Forms.TextBox        editWrCmdFormat;
		private System.Windows.Forms.GroupBox       groupBox21;
		private System.Windows.Forms.TextBox        editRdResExample;
		private System.Windows.Forms.Button         RdResItemDelButton;
		private System.Windows.Forms.Button         RdResItemModButton;
		private System.Windows.Forms.Button         RdResItemAddButton;
		private System.Windows.Forms.ListView       listRdResItem;
		private System.Windows.Forms.GroupBox       groupBox22;
		private System.Windows.Forms.TextBox        editWrCmdExample;
		private System.Windows.Forms.Button         WrCmdItemDelButton;
		private System.Windows.Forms.Button         WrCmdItemModButton;
		private System.Windows.Forms.Button         WrCmdItemAddButton;
		private System.Windows.Forms.ListView       listWrCmdItem;
		private System.Windows.Forms.Button         RdCmdExampleButton;
		private System.Windows.Forms.TextBox        editMaxReadSize;
		private System.Windows.Forms.Label          label2;
		private System.Windows.Forms.Button         RdResExampleButton;
		private System.Windows.Forms.Button         WrCmdExampleButton;
		private System.Windows.Forms.TextBox        editSymLen2;
		private System.Windows.Forms.TextBox        editSymLen1;
		private System.Windows.Forms.TextBox        editSymPos2;
		private System.Windows.Forms.TextBox        editSymPos1;
		private System.Windows.Forms.ComboBox       selSymType2;
		private System.Windows.Forms.ComboBox       selSymType1;
		private System.Windows.Forms.TabPage        tabPage6;
		private System.Windows.Forms.GroupBox       groupBox16;
		private System.Windows.Forms.Button         miscCmdDelButton;
		private System.Windows.Forms.Button         miscCmdEditButton;
		private System.Windows.Forms.Button         miscCmdAddButton;
		private System.Windows.Forms.ListView       listMiscCmd;
	}
}
