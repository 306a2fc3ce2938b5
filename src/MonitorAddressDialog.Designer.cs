namespace MemMoni {
    partial class MonitorAddressDialog {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox symbolAddress;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.TextBox editAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox listSymbol;
        private System.Windows.Forms.ComboBox listSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkUseSymbol;
        private System.Windows.Forms.TextBox editComment;
        private System.Windows.Forms.Label label4;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorAddressDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.editComment = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkUseSymbol = new System.Windows.Forms.CheckBox();
            this.listSize = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.symbolAddress = new System.Windows.Forms.TextBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.editAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listSymbol = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.editComment);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkUseSymbol);
            this.groupBox1.Controls.Add(this.listSize);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.symbolAddress);
            this.groupBox1.Controls.Add(this.updateButton);
            this.groupBox1.Controls.Add(this.editAddress);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.listSymbol);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // editComment
            // 
            resources.ApplyResources(this.editComment, "editComment");
            this.editComment.Name = "editComment";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkUseSymbol
            // 
            resources.ApplyResources(this.checkUseSymbol, "checkUseSymbol");
            this.checkUseSymbol.Name = "checkUseSymbol";
            this.checkUseSymbol.UseVisualStyleBackColor = true;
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
            // symbolAddress
            // 
            resources.ApplyResources(this.symbolAddress, "symbolAddress");
            this.symbolAddress.Name = "symbolAddress";
            this.symbolAddress.ReadOnly = true;
            // 
            // updateButton
            // 
            resources.ApplyResources(this.updateButton, "updateButton");
            this.updateButton.Name = "updateButton";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // editAddress
            // 
            resources.ApplyResources(this.editAddress, "editAddress");
            this.editAddress.Name = "editAddress";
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
            // listSymbol
            // 
            resources.ApplyResources(this.listSymbol, "listSymbol");
            this.listSymbol.FormattingEnabled = true;
            this.listSymbol.Name = "listSymbol";
            this.listSymbol.SelectedIndexChanged += new System.EventHandler(this.listSymbol_SelectedIndexChanged);
            this.listSymbol.Leave += new System.EventHandler(this.listSymbol_Leave);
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
            // MonitorAddressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonitorAddressDialog";
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
