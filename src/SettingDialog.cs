/*
 * Edits the device list and log settings of AppConfig, which is reached through the static import
 * of MemMoni. OnLoad copies the devices into local parallel lists, and the Add, Modify and Delete
 * buttons change only those lists. Each button builds a fresh CommParam from the controls rather
 * than changing a stored object, so Cancel leaves AppConfig untouched. OK replaces AppConfig's
 * devices and log settings, saves the file and reopens AppLog with the new values. Callers read
 * Result after the dialog closes, because the form's own DialogResult is not used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static MemMoni.MemMoni;
namespace MemMoni {
	/// <summary>
	/// Edits the communication devices and the log settings of the settings file. The edits are
	/// made on copies; OK writes them to AppConfig, saves the file and sets Result to OK.
	/// </summary>
	public class SettingDialog : Form {
		private IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listDevice;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button modifyButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox editName;
		private System.Windows.Forms.RadioButton selSerial;
		private System.Windows.Forms.RadioButton selNetwork;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox editPortName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox editBaudrate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox editDataBits;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox selParity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox selStopBits;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox selProtocol;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox editMyIpAdr;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox editMyPort;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox editYouIpAdr;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox editYouPort;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkLogEnabled;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox editLogFolder;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Kept parallel to deviceParams, as in the settings file, and filled from AppConfig in
		/// OnLoad.
		/// </summary>
		private List<string> deviceNames = new List<string>();
		private List<CommParam> deviceParams = new List<CommParam>();
		public DialogResult Result { get; set; }
		public SettingDialog() {
			InitializeComponent();
			// Cancel is the default, so closing through the title bar reports Cancel.
			this.Result = DialogResult.Cancel;
		}
		private void OnLoad(object sender, EventArgs e) {
			// Item order matches the integer codes in CommParam, so ShowParam and GetParam use
			// SelectedIndex as the value directly. The items must exist before ShowParam sets
			// SelectedIndex.
			this.selParity.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
			this.selStopBits.Items.AddRange(new object[] { "1", "1.5", "2" });
			this.selProtocol.Items.AddRange(new object[] { "UDP", "TCP Client", "TCP Server" });
			for(int no = 0; no < AppConfig.GetCommDevices(); no++) {
				this.deviceNames.Add(AppConfig.GetCommDeviceName(no));
				this.deviceParams.Add(AppConfig.GetCommDeviceParam(no));
			}
			this.checkLogEnabled.Checked = AppConfig.GetLogEnabled();
			this.editLogFolder.Text = AppConfig.GetLogSaveFolder();
			// Blank defaults are shown first; ShowDeviceList(0) then selects the first device, if
			// any, and its handler replaces these fields.
			this.ShowParam(new CommParam());
			this.ShowDeviceList(0);
		}
		private void ShowDeviceList(int selected) {
			this.listDevice.Items.Clear();
			foreach(string name in this.deviceNames) {
				this.listDevice.Items.Add(name);
			}
			// With an empty list nothing is selected, so the edit fields keep their current
			// contents.
			if(selected < this.listDevice.Items.Count) {
				this.listDevice.SelectedIndex = selected;
			}
		}
		private void ShowParam(CommParam param) {
			this.selSerial.Checked = (param.Device == CommParam.DeviceType.SerialPort);
			this.selNetwork.Checked = (param.Device == CommParam.DeviceType.NetworkPort);
			this.editPortName.Text = param.Serial.PortName;
			this.editBaudrate.Text = param.Serial.Baudrate.ToString();
			this.editDataBits.Text = param.Serial.DataBits.ToString();
			// A stored code must lie within the item list filled in OnLoad, since SelectedIndex
			// accepts only -1 up to Count-1.
			this.selParity.SelectedIndex = param.Serial.Parity;
			this.selStopBits.SelectedIndex = param.Serial.StopBits;
			this.selProtocol.SelectedIndex = (int)param.Network.Protocol;
			this.editMyIpAdr.Text = param.Network.MyIpAdr;
			this.editMyPort.Text = param.Network.MyPort.ToString();
			this.editYouIpAdr.Text = param.Network.YouIpAdr;
			this.editYouPort.Text = param.Network.YouPort.ToString();
		}
		private CommParam GetParam() {
			CommParam param = new CommParam();
			// If neither radio button is checked, the device is saved as serial.
			param.Device = this.selNetwork.Checked ? CommParam.DeviceType.NetworkPort : CommParam.DeviceType.SerialPort;
			param.Serial.PortName = this.editPortName.Text;
			param.Serial.Baudrate = ToInt(this.editBaudrate.Text);
			param.Serial.DataBits = ToInt(this.editDataBits.Text);
			// With no choice made, -1 is stored.
			param.Serial.Parity = this.selParity.SelectedIndex;
			param.Serial.StopBits = this.selStopBits.SelectedIndex;
			param.Network.Protocol = (CommParam.NetworkInfo.ProtocolType)this.selProtocol.SelectedIndex;
			param.Network.MyIpAdr = this.editMyIpAdr.Text;
			param.Network.MyPort = ToInt(this.editMyPort.Text);
			param.Network.YouIpAdr = this.editYouIpAdr.Text;
			param.Network.YouPort = ToInt(this.editYouPort.Text);
			return param;
		}
		private static int ToInt(string str) {
			int val;
			// "9600" gives 9600, while "", "abc" or a number beyond the int range gives 0.
			return int.TryParse(str, out val) ? val : 0;
		}
		private void listDevice_SelectedIndexChanged(object sender, EventArgs e) {
			int idx = this.listDevice.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, and the handler also fires while the
			// list is being cleared.
			if(0 <= idx && idx < this.deviceParams.Count) {
				this.editName.Text = this.deviceNames[idx];
				this.ShowParam(this.deviceParams[idx]);
			}
		}
		private void addButton_Click(object sender, EventArgs e) {
			// The name is not checked, so empty or duplicate names are allowed.
			this.deviceNames.Add(this.editName.Text);
			this.deviceParams.Add(this.GetParam());
			this.ShowDeviceList(this.deviceNames.Count - 1);
		}
		private void modifyButton_Click(object sender, EventArgs e) {
			int idx = this.listDevice.SelectedIndex;
			if(0 <= idx && idx < this.deviceParams.Count) {
				this.deviceNames[idx] = this.editName.Text;
				this.deviceParams[idx] = this.GetParam();
				// Clearing the items drops the selection, so setting it again fires the handler
				// and reloads the fields from the entry just saved.
				this.ShowDeviceList(idx);
			}
		}
		private void deleteButton_Click(object sender, EventArgs e) {
			int idx = this.listDevice.SelectedIndex;
			if(0 <= idx && idx < this.deviceParams.Count) {
				this.deviceNames.RemoveAt(idx);
				this.deviceParams.RemoveAt(idx);
				// After a deletion, the selection returns to the first entry.
				this.ShowDeviceList(0);
			}
		}
		private void okButton_Click(object sender, EventArgs e) {
			// The whole list is replaced, so its order and deletions carry over exactly.
			AppConfig.ClearCommDevices();
			for(int no = 0; no < this.deviceParams.Count; no++) {
				AppConfig.AddCommDevice(this.deviceNames[no], this.deviceParams[no]);
			}
			AppConfig.SetLogEnabled(this.checkLogEnabled.Checked);
			AppConfig.SetLogSaveFolder(this.editLogFolder.Text);
			// The result of SaveFile is ignored: Result becomes OK and AppConfig holds the new
			// values even if writing fails.
			AppConfig.SaveFile();
			// Reopening the log makes the new log setting take effect without a restart.
			AppLog.Open(AppConfig.GetLogEnabled(), AppConfig.GetLogSaveFolder());
			this.Result = DialogResult.OK;
			this.Close();
		}
		private void cancelButton_Click(object sender, EventArgs e) {
			this.Result = DialogResult.Cancel;
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listDevice = new System.Windows.Forms.ListBox();
			this.addButton = new System.Windows.Forms.Button();
			this.modifyButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editName = new System.Windows.Forms.TextBox();
			this.selSerial = new System.Windows.Forms.RadioButton();
			this.selNetwork = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.editPortName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.editBaudrate = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.editDataBits = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.selParity = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.selStopBits = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.selProtocol = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.editMyIpAdr = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.editMyPort = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.editYouIpAdr = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.editYouPort = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkLogEnabled = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.editLogFolder = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.listDevice);
			this.groupBox1.Controls.Add(this.addButton);
			this.groupBox1.Controls.Add(this.modifyButton);
			this.groupBox1.Controls.Add(this.deleteButton);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.listDevice, "listDevice");
			this.listDevice.Name = "listDevice";
			this.listDevice.SelectedIndexChanged += new System.EventHandler(this.listDevice_SelectedIndexChanged);
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			resources.ApplyResources(this.modifyButton, "modifyButton");
			this.modifyButton.Name = "modifyButton";
			this.modifyButton.UseVisualStyleBackColor = true;
			this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
			resources.ApplyResources(this.deleteButton, "deleteButton");
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			//
			// groupBox2
			//
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.editName, this.selSerial, this.selNetwork,
				this.label2, this.editPortName, this.label3, this.editBaudrate, this.label4, this.editDataBits,
				this.label5, this.selParity, this.label6, this.selStopBits,
				this.label7, this.selProtocol, this.label8, this.editMyIpAdr, this.label9, this.editMyPort,
				this.label10, this.editYouIpAdr, this.label11, this.editYouPort});
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.editName, "editName");
			this.editName.Name = "editName";
			resources.ApplyResources(this.selSerial, "selSerial");
			this.selSerial.Name = "selSerial";
			resources.ApplyResources(this.selNetwork, "selNetwork");
			this.selNetwork.Name = "selNetwork";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.editPortName, "editPortName");
			this.editPortName.Name = "editPortName";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.editBaudrate, "editBaudrate");
			this.editBaudrate.Name = "editBaudrate";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.editDataBits, "editDataBits");
			this.editDataBits.Name = "editDataBits";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.selParity, "selParity");
			this.selParity.Name = "selParity";
			this.selParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.selStopBits, "selStopBits");
			this.selStopBits.Name = "selStopBits";
			this.selStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.selProtocol, "selProtocol");
			this.selProtocol.Name = "selProtocol";
			this.selProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.editMyIpAdr, "editMyIpAdr");
			this.editMyIpAdr.Name = "editMyIpAdr";
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			resources.ApplyResources(this.editMyPort, "editMyPort");
			this.editMyPort.Name = "editMyPort";
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.editYouIpAdr, "editYouIpAdr");
			this.editYouIpAdr.Name = "editYouIpAdr";
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			resources.ApplyResources(this.editYouPort, "editYouPort");
			this.editYouPort.Name = "editYouPort";
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.checkLogEnabled);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.editLogFolder);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			resources.ApplyResources(this.checkLogEnabled, "checkLogEnabled");
			this.checkLogEnabled.Name = "checkLogEnabled";
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			resources.ApplyResources(this.editLogFolder, "editLogFolder");
			this.editLogFolder.Name = "editLogFolder";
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
			// SettingDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingDialog";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
