/*
 * Runs the main window of a memory monitor, which shares one communication port among three jobs:
 * a one-shot read, cyclic monitoring and a memory dump. Settings, the log and the UI culture are
 * set up before the controls are built, and the licence check in OnLoad decides whether the window
 * stays open. Button handlers open the port on demand through OpenCommPort, hand the work to
 * memTask and disable controls that would clash with it. The public Notify methods bring results
 * back: they write decoded values into listMonitor rows, append dump bytes to the dump buffer and
 * re-enable controls when a dump ends. monAddrList is the model behind listMonitor, and rows are
 * addressed by the same index as its entries, so the two must stay aligned.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Globalization;
using System.Threading;

using MemMoni.Properties;

namespace MemMoni
{
    public partial class MemMoni : Form
    {
        /// <summary>
        /// Settings object shared by the whole program. It is loaded in the constructor and loaded
        /// again before the settings dialog opens and when the device list is refreshed, so edits
        /// to the file are picked up.
        /// </summary>
        public static AppSettingFile AppConfig = new AppSettingFile();

        private CommPort commPort;
        private bool logEnabled;

        /// <summary>
        /// Order matters here. The settings must be loaded before SetLanguage reads the language,
        /// and the culture must be set before InitializeComponent, because ApplyResources picks
        /// localized resources by the current UI culture.
        /// </summary>
        public MemMoni()
        {
            AppConfig.LoadFile();
            AppLog.Open(AppConfig.GetLogEnabled(), AppConfig.GetLogSaveFolder());

            SetLanguage(AppConfig.GetLanguage());

            commPort = new CommPort(this);

            InitializeComponent();
        }

        /// <summary>
        /// Only "ja-JP" and "en-US" change the thread cultures. Any other value, null included,
        /// leaves the system culture in place.
        /// </summary>
        private void SetLanguage(string lang)
        {
            if ("ja-JP".Equals(lang) || "en-US".Equals(lang))
            {
                CultureInfo culture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        // イベントハンドラ
        private void OnLoad(object sender, EventArgs e)
        {
            // CheckExpired returns 0 when a licence exists, 1 when use may go on without one, and
            // 2 when it may not.
            int result = CheckExpired();
            // Result 2: no licence and the trial has ended, so the program does not go on.
            if (result == 2)
            {
                Close();
                return;
            }

            // Turned on only after the licence check passes and turned off in OnFormClosed, so
            // LogMessage forwards to Log only while the window is live.
            logEnabled = true;

            if (result == 0)
            {
                // A licensed copy has nothing left to register, so the registration menu item is
                // disabled.
                menuUserRegist.Enabled = false;
            }

            // The column order is fixed: NotifyMemoryMonitor writes the value into SubItems[1],
            // which is the second column.
            listMonitor.Columns.Add(Resources.IDS_MON_TITLE_ADDRESS);
            listMonitor.Columns.Add(Resources.IDS_MON_TITLE_VALUE);
            listMonitor.Columns.Add(Resources.IDS_MON_TITLE_SYMBOL);
            listMonitor.Columns[0].Width = 80;
            listMonitor.Columns[1].Width = 80;
            listMonitor.Columns[2].Width = 200;

            SetCommDeviceList();

            monStopButton.Enabled = false;
            dumpCancelButton.Enabled = false;

            // ClearDialog runs dumpList_Init, which allocates DumpBuff. This must happen before
            // memTask.Run, because dump results are copied into that buffer.
            ClearDialog();

            memTask.Run(this, commPort, monAddrList);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            logEnabled = false;
        }

        /// <summary>
        /// Monitoring and dumping are stopped and memTask is terminated before the save prompt, so
        /// no work is still running while the prompt waits for the user.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            memTask.StopMemoryMonitor();
            memTask.StopMemoryDump();
            memTask.Terminate();

            InquirySaveSetting();
        }

        // 通信デバイス
        private void SetCommDeviceList()
        {
            // The combo box position equals the device number, and OpenCommPort passes
            // SelectedIndex straight to GetCommDeviceParam. When no devices are configured,
            // nothing is selected and SelectedIndex stays -1.
            deviceList.Items.Clear();
            for (int no = 0 ; no < AppConfig.GetCommDevices() ; no++ )
            {
                deviceList.Items.Add(AppConfig.GetCommDeviceName(no));
            }
            if (deviceList.Items.Count > 0 )
            {
                deviceList.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// When the selection differs from the device whose port is open, that port is closed
        /// first. For example, with activeComm 0 and device 1 selected, port 0 is closed and device
        /// 1 is opened. With device 0 selected and its port still open, nothing is done and the
        /// method returns true. It returns false when the device has no parameters or the port
        /// fails to open, and the controls are then left unchanged.
        /// </summary>
        private bool OpenCommPort()
        {
            int num = deviceList.SelectedIndex;

            if (activeComm != num)
            {
                commPort.Close();
                activeComm = -1;
            }

            if (!commPort.IsOpen)
            {
                CommParam param = AppConfig.GetCommDeviceParam(num);
                if (param == null)
                {
                    return false;
                }
                if (!commPort.Open(param))
                {
                    return false;
                }
                activeComm = num;

                deviceList.Enabled = false;
                connectButton.Enabled = false;
                disconnectButton.Enabled = true;
                deviceListButton.Enabled = false;

                NotifyDeviceStatus(1);
            }
            return true;
        }

        /// <summary>
        /// The enabled state of monStopButton and of dumpCancelButton serves as the flag for a
        /// running monitor or dump. Each running job is stopped before the port closes. The status
        /// text is left to the callers, which set 2 or 3.
        /// </summary>
        private void CloseCommPort()
        {
            if (monStopButton.Enabled)
            {
                StopMemoryMonitor();
            }
            if (dumpCancelButton.Enabled)
            {
                StopMemoryDump();
            }
            commPort.Close();
            activeComm = -1;

            deviceList.Enabled = true;
            connectButton.Enabled = true;
            disconnectButton.Enabled = false;
            deviceListButton.Enabled = true;
        }

        /// <summary>
        /// Resets the view from the model: the cycle text is taken from monAddrList, all rows are
        /// removed, and the dump buffer is replaced with an empty one.
        /// </summary>
        private void ClearDialog()
        {
            editMonCycle.Text = monAddrList.CycleTime.ToString("D");

            listMonitor.Items.Clear();

            dumpList_Init();
        }

        /// <summary>
        /// The user is offered a save before the list is emptied, so unsaved entries are not
        /// dropped silently.
        /// </summary>
        private void menuNew_Click(object sender, EventArgs e)
        {
            InquirySaveSetting();

            monAddrList.Clear();
            ClearDialog();
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            InquirySaveSetting();

            string filename = "";
            if (monAddrList.Filename != string.Empty)
            {
                filename = monAddrList.Filename;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = filename;
            dlg.InitialDirectory = "";
            dlg.Filter = Resources.IDS_FILEDLG_FILTER1;
            dlg.FilterIndex = 1;
            dlg.Title = Resources.IDS_FILEDLG_TITLE1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The view is cleared before loading, so a failed load leaves an empty list rather
                // than a mix of old and new entries.
                ClearDialog();
                if (monAddrList.OpenMonitorFile(dlg.FileName))
                {
                    ShowMonitorList();
                    editMonCycle.Text = monAddrList.CycleTime.ToString("D");
                    string msg = "";
                    // A loaded list without symbol data keeps a warning in the status bar.
                    // Otherwise the status text is cleared.
                    if ( !monAddrList.IsSymbolFile )
                    {
                        msg = Resources.IDS_MSG_ERR3;
                    }
                    statusMessage1.Text = msg;
                }
                else
                {
                    MessageBox.Show(Resources.IDS_MSG_ERR1, Resources.IDS_TITLE_FILE2, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private void menuMonitorSetting_Click(object sender, EventArgs e)
        {
            MonitorSettingDialog dlg = new MonitorSettingDialog(monAddrList);
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                ShowMonitorList();
            }
            dlg.Dispose();
        }

        // モニタファイルの保存
        private void menuSave_Click(object sender, EventArgs e)
        {
            SaveMonitorSetting();
        }
        /// <summary>
        /// With no file name yet, the user is sent to Save As. GetCycleTime runs first so that the
        /// cycle time typed in the box is stored in the model before it is written. Here
        /// string.Empty is passed where Save As passes the chosen path.
        /// </summary>
        private void SaveMonitorSetting()
        {
            if (monAddrList.Filename == string.Empty)
            {
                SaveAsMonitorSetting();
                return;
            }
            GetCycleTime();

            if (!monAddrList.SaveMonitorFile(string.Empty))
            {
                MessageBox.Show(Resources.IDS_MSG_ERR2, Resources.IDS_TITLE_FILE1, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsMonitorSetting();
        }
        /// <summary>
        /// The dialog is preset with only the file name of the current list. Any failure while
        /// taking the name is swallowed, and the name then stays empty.
        /// </summary>
        private void SaveAsMonitorSetting()
        {
            string filename = "";

            try
            {
                if (!string.IsNullOrEmpty(monAddrList.Filename))
                {
                    filename = Path.GetFileName(monAddrList.Filename);
                }
            }
            catch (Exception)
            {
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = filename;
            dlg.InitialDirectory = "";
            dlg.Filter = Resources.IDS_FILEDLG_FILTER1;
            dlg.FilterIndex = 1;
            dlg.Title = Resources.IDS_FILEDLG_TITLE1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                GetCycleTime();

                // The saved file always gets the .mem extension of the file dialogs' filter. For
                // example, "list.txt" becomes "list.mem".
                filename = Path.ChangeExtension(dlg.FileName, ".mem");

                if (!monAddrList.SaveMonitorFile(filename))
                {
                    MessageBox.Show(Resources.IDS_MSG_ERR2, Resources.IDS_TITLE_FILE1, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }


        // 設定
        private void menuSetting_Click(object sender, EventArgs e)
        {
            // The file is reloaded so the dialog starts from what is on disk. The device combo box
            // is rebuilt only when the dialog returns OK.
            AppConfig.LoadFile();
            SettingDialog dlg = new SettingDialog();
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                SetCommDeviceList();
            }
            dlg.Dispose();
        }

        private void menuAppExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuHelpFile_Click(object sender, EventArgs e)
        {
            // The help page is chosen by comparing the LCID of the UI culture with ja-JP. Any
            // other culture gets the English page.
            CultureInfo ja = new CultureInfo("ja-JP");
            CultureInfo current = Thread.CurrentThread.CurrentUICulture;
            if (ja.LCID == current.LCID)
            {
                System.Diagnostics.Process.Start("https://vendor-site.example/soft/MemMoni/help/");
            }
            else
            {
                System.Diagnostics.Process.Start("https://vendor-site.example/en/MemMoni/help/");
            }
        }

        private void menuLanguage_Click(object sender, EventArgs e)
        {
            LanguageDialog dlg = new LanguageDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuAboutApp_Click(object sender, EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuUserRegist_Click(object sender, EventArgs e)
        {
            UserRegistDialog dlg = new UserRegistDialog();
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                menuUserRegist.Enabled = false;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Traced case by case. A licence returns START, and with RegstMode 2 the licence is also
        /// written to the registry and the config file. Otherwise ExpirationDialog is shown. OK
        /// gives WORK. With no config file yet, a trial is set up and saved. With an existing
        /// config, the result is WORK only while IsTrial holds, else it stays END, and RegstMode 0
        /// also writes to the registry. The dialog is disposed on every path except the licensed
        /// one, which never creates it.
        /// </summary>
        private int CheckExpired()
        {
            const int START = 0;
            const int WORK = 1;
            const int END = 2;
            bool istrial;
            int result = END;

            if (AppConfig.IsLicence())
            {
                if (AppConfig.RegstMode == 2)
                {
                    AppConfig.SaveLicenceToRegistory();
                    AppConfig.SaveFile();
                }
                return START;
            }

            ExpirationDialog dlg = new ExpirationDialog();
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                menuUserRegist.Enabled = false;
                result = WORK;
            }
            else if (!AppConfig.IsExistConfig())
            {
                AppConfig.SetTrial();
                AppConfig.SaveLicenceToRegistory();
                AppConfig.SaveFile();
                // A trial started earlier, as the registry keeps it, still ends on its own date.
                result = AppConfig.IsTrial() ? WORK : END;
            }
            else
            {
                istrial = AppConfig.IsTrial();
                if ( istrial )
                {
                    result = WORK;
                }
                if (AppConfig.RegstMode == 0)
                {
                    AppConfig.SaveLicenceToRegistory();
                }
            }
            dlg.Dispose();
            return result;
        }

        /// <summary>
        /// Every message goes to AppLog. Only while logEnabled is set, that is between a passed
        /// licence check and FormClosed, is it also passed to Log.
        /// </summary>
        public void LogMessage(string msg)
        {
            AppLog.Message(msg);
            if (logEnabled)
            {
                Log(msg);
            }
        }
        private void Log(string msg)
        {
        }

        /// <summary>
        /// Asks only when the list has unsaved changes. The default button is No. Yes may open Save
        /// As through SaveMonitorSetting when the list has never been saved.
        /// </summary>
        private void InquirySaveSetting()
        {
            if (monAddrList.IsDirty)
            {
                if (MessageBox.Show(Resources.IDS_MSG_FILE1, Resources.IDS_TITLE_FILE1, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    SaveMonitorSetting();
                }
            }
        }

        private void deviceListButton_Click(object sender, EventArgs e)
        {
            // The config file is reread so devices added to it appear without restarting.
            AppConfig.LoadFile();
            SetCommDeviceList();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            OpenCommPort();
        }

        private void disconnectButton_Click(object sender, EventArgs e)
        {
            CloseCommPort();
            NotifyDeviceStatus(2);
        }

        // モニタ
        private MemoryLoadTask memTask = new MemoryLoadTask();
        /// <summary>
        /// Holds the deviceList index whose port is open, or -1 when none is. OpenCommPort sets it
        /// and CloseCommPort resets it; the handlers test it for -1 to decide whether they must
        /// connect first.
        /// </summary>
        private int activeComm = -1;
        private MonitorList monAddrList = new MonitorList();

        /// <summary>
        /// Rebuilds all rows so that row i shows entry i, and stops at the first null entry. The
        /// value width follows the size: size 1 gives 2 hex digits, 2 gives 4, and any other gives
        /// 8. For example, size 2 with value 0x1A shows "001A". A comment takes precedence over a
        /// symbol. An empty third cell is still added, so every row has the same sub-items.
        /// </summary>
        private void ShowMonitorList()
        {
            listMonitor.Items.Clear();
            for ( int i = 0 ; i < monAddrList.GetMonitorCount() ; i++ )
            {
                MonAddr data = monAddrList.GetMonitorAddress(i);
                if (data == null)
                {
                    break;
                }
                ListViewItem item = new ListViewItem();

                item.Text = data.Address.ToString("X8");

                switch (data.Size)
                {
                case 1:
                    item.SubItems.Add(data.Value.ToString("X2"));
                    break;
                case 2:
                    item.SubItems.Add(data.Value.ToString("X4"));
                    break;
                default:
                    item.SubItems.Add(data.Value.ToString("X8"));
                    break;
                }

                if (!string.IsNullOrEmpty(data.Comment))
                {
                    item.SubItems.Add(data.Comment);
                }
                else if (!string.IsNullOrEmpty(data.Symbol))
                {
                    item.SubItems.Add(data.Symbol);
                }
                else
                {
                    item.SubItems.Add("");
                }

                listMonitor.Items.Add(item);
            }
        }

        private void monitorButton_Click(object sender, EventArgs e)
        {
            // One read of the listed addresses, opening the selected device first if no port is
            // open. If opening fails, nothing is read.
            if ( activeComm == -1 && !OpenCommPort() )
            {
                return;
            }

            memTask.MemoryReadOnce();
        }


        private void writeButton_Click(object sender, EventArgs e)
        {
            // Returns without showing a dialog when entry 2 of monAddrList.Command is not
            // available.
            if ( ! monAddrList.Command[2].IsAvail)
            {
                return;
            }

            MemoryWriteDialog dlg = new MemoryWriteDialog();
            // The dialog is preset from the first selected row when there is one. Otherwise it
            // opens with its own defaults.
            if (listMonitor.SelectedItems.Count > 0)
            {
                int selected = listMonitor.SelectedItems[0].Index;
                if (0 <= selected && selected < monAddrList.GetMonitorCount())
                {
                    MonAddr data = monAddrList.GetMonitorAddress(selected);
                    dlg.Address = data.Address;
                    dlg.Length = data.Size;
                    dlg.Value = data.Value;
                }
            }
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                // The write command bytes are built by monAddrList and sent straight through
                // commPort, not through memTask.
                byte[] bytes = monAddrList.GetWriteCommand(dlg.Address, dlg.Length, dlg.Value);
                commPort.Send(bytes, bytes.Length);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// The box is parsed as decimal, and only values from 100 to 10000 inclusive are stored.
        /// Text that does not parse or is out of range keeps the old cycle. The box is always
        /// rewritten from the model, so typing "50" makes it show the previous value again.
        /// </summary>
        private void GetCycleTime()
        {
            try
            {
                int num = Convert.ToInt32(editMonCycle.Text, 10);
                if (100 <= num && num <= 10000)
                {
                    monAddrList.SetCycleTime(num);
                }
            }
            catch(Exception)
            {
            }
            editMonCycle.Text = monAddrList.CycleTime.ToString("D");
        }

        private void monStartButton_Click(object sender, EventArgs e)
        {
            // The cycle time is stored before the port is opened. If opening fails, the method
            // returns with the cycle already changed but no controls disabled.
            GetCycleTime();
            memTask.MonitorCycle = monAddrList.CycleTime;
            if (activeComm == -1 && !OpenCommPort())
            {
                return;
            }

            memTask.StartMemoryMonitor();

            // While monitoring runs, editing, writing, one-shot reads and dumps are blocked. The
            // enabled monStopButton is also what CloseCommPort checks to know that monitoring must
            // be stopped.
            monitorButton.Enabled = false;
            monStartButton.Enabled = false;
            monStopButton.Enabled = true;
            writeButton.Enabled = false;
            addMonButton.Enabled = false;
            modifyMonButton.Enabled = false;
            deleteMonButton.Enabled = false;
            clearMonButton.Enabled = false;
            dumpButton.Enabled = false;
            editMonCycle.Enabled = false;
        }

        private void monStopButton_Click(object sender, EventArgs e)
        {
            StopMemoryMonitor();
        }
        /// <summary>
        /// Stops the task and restores the controls that monStartButton_Click disabled. The dump
        /// view is refreshed as well.
        /// </summary>
        private void StopMemoryMonitor()
        {
            memTask.StopMemoryMonitor();

            dumpList_Refresh();

            monitorButton.Enabled = true;
            monStartButton.Enabled = true;
            monStopButton.Enabled = false;
            writeButton.Enabled = true;
            addMonButton.Enabled = true;
            modifyMonButton.Enabled = true;
            deleteMonButton.Enabled = true;
            clearMonButton.Enabled = true;
            dumpButton.Enabled = true;
            editMonCycle.Enabled = true;
        }
        private void addMonButton_Click(object sender, EventArgs e)
        {
            // The dialog receives the symbols of the current list. A new entry is appended and all
            // rows are rebuilt.
            MonitorAddressDialog dlg = new MonitorAddressDialog(monAddrList.Symbols);
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                monAddrList.Add(dlg.GetParameter());
                ShowMonitorList();
            }
            dlg.Dispose();
        }

        private void modifyMonButton_Click(object sender, EventArgs e)
        {
            if (listMonitor.SelectedItems.Count == 0)
            {
                return;
            }

            // The first selected row's index is used as the model index. An Update that returns
            // false leaves the list unchanged.
            int selected = listMonitor.SelectedItems[0].Index;
            if ( selected < 0 || monAddrList.GetMonitorCount() <= selected)
            {
                return;
            }

            MonitorAddressDialog dlg = new MonitorAddressDialog(monAddrList.Symbols);
            MonAddr data = monAddrList.GetMonitorAddress(selected);
            dlg.SetParameter(data);
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK)
            {
                if ( monAddrList.Update(selected, dlg.GetParameter()) )
                {
                    ShowMonitorList();
                }
            }
            dlg.Dispose();
        }

        private void deleteMonButton_Click(object sender, EventArgs e)
        {
            if (listMonitor.SelectedItems.Count == 0)
            {
                return;
            }
            int index = listMonitor.SelectedItems[0].Index;
            if ( index < 0 || monAddrList.GetMonitorCount() <= index)
            {
                return;
            }
            // The default button is No, so pressing Enter does not delete. The model entry is
            // removed first, then the row, and then the rows are rebuilt to keep indexes aligned.
            if ( MessageBox.Show(Resources.IDS_MSG_DEL1, Resources.IDS_TITLE_DEL1, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No )
            {
                return;
            }
            monAddrList.Delete(index);
            listMonitor.Items.RemoveAt(index);
            ShowMonitorList();
        }

        private void clearMonButton_Click(object sender, EventArgs e)
        {
            // An empty list returns at once, without asking.
            if (monAddrList.GetMonitorCount() == 0)
            {
                return;
            }
            
            if ( MessageBox.Show(Resources.IDS_MSG_DEL2, Resources.IDS_TITLE_DEL1, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No )
            {
                return;
            }

            monAddrList.ClearMonitor();
            listMonitor.Items.Clear();
            ShowMonitorList();
        }

        private void listMonitor_DoubleClick(object sender, EventArgs e)
        {
            modifyMonButton_Click(sender, e);
        }

        private void dumpButton_Click(object sender, EventArgs e)
        {
            if (activeComm == -1 && !OpenCommPort())
            {
                return;
            }
            
            try
            {
                // The address and the length are both read as hex, so "1000" means 4096.
                // Convert.ToInt32 with base 16 reads eight digits as two's complement, and the
                // cast back to uint keeps the full range, so "80000000" becomes 0x80000000. Text
                // that does not parse lands in the catch, and no dump starts.
                uint adr = (uint)Convert.ToInt32(editDumpAddr.Text, 16);
                int len = Convert.ToInt32(editDumpLen.Text, 16);
                // The old bytes are dropped and the new offset is set before the task starts, so
                // incoming data is appended to an empty buffer. The offset sets the address of
                // each row, including the first.
                dumpList_Clear();
                dumpList_SetOffsetAddress(adr);

                memTask.StartMemoryDump(adr, len);

                dumpButton.Enabled = false;
                // The enabled dumpCancelButton marks a running dump for CloseCommPort. Monitoring
                // and list edits stay blocked until NotifyEndOfMemoryDump re-enables them.
                dumpCancelButton.Enabled = true;
                dumpFileButton.Enabled = false;
                editDumpAddr.Enabled = false;
                editDumpLen.Enabled = false;
                monitorButton.Enabled = false;
                monStartButton.Enabled = false;
                writeButton.Enabled = false;
                addMonButton.Enabled = false;
                modifyMonButton.Enabled = false;
                deleteMonButton.Enabled = false;
                clearMonButton.Enabled = false;
            }
            catch(Exception)
            {
            }
        }
        private void dumpCancelButton_Click(object sender, EventArgs e)
        {
            StopMemoryDump();
        }
        /// <summary>
        /// A cancelled dump goes through the same end notification as a finished one, so the
        /// controls and the progress bar are restored the same way.
        /// </summary>
        private void StopMemoryDump()
        {
            memTask.StopMemoryDump();
            NotifyEndOfMemoryDump(0);
        }
        // メモリダンプをファイルに保存
        private void dumpFileButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.FileName = "";
            dlg.InitialDirectory = "";
            dlg.Filter = Resources.IDS_FILEDLG_FILTER3;
            dlg.FilterIndex = 1;
            dlg.Title = Resources.IDS_FILEDLG_TITLE3;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK )
            {
                // The shown dump is written as a text listing, and dumpList_SaveFile returns false
                // on any exception.
                if (!dumpList_SaveFile(dlg.FileName))
                {
                    MessageBox.Show(Resources.IDS_MSG_ERR2, Resources.IDS_TITLE_FILE3, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        // コマンド応答
        public void NotifyMemoryMonitor(int num, uint addr, byte[] buf)
        {
            // num indexes both monAddrList and listMonitor.Items, so the two must hold the same
            // entries in the same order. A null entry is ignored.
            MonAddr data = monAddrList.GetMonitorAddress(num);
            if ( data == null )
            {
                return;
            }

            // A reply shorter than the entry's size only sets a status message, and the stored
            // value is left as it was.
            if (buf.Length == 0 || buf.Length < data.Size)
            {
                statusMessage1.Text = "not enough data";
                return;
            }
            uint bytes = 0;

            switch (data.Size)
            {
            case 2:
                // When Endian is true, buf[0] is the most significant byte. For buf {0x12, 0x34},
                // true gives 0x1234 and false gives 0x3412. For size 4 with buf {0x12, 0x34, 0x56,
                // 0x78}, true gives 0x12345678 and false gives 0x78563412. Any other size uses
                // buf[0] alone.
                if ( monAddrList.Endian )
                {
                    bytes = ((uint)(buf[0] << 8) & 0xff00) + (uint)(buf[1] & 0xff);
                }
                else
                {
                    bytes = ((uint)(buf[1] << 8) & 0xff00) + (uint)(buf[0] & 0xff);
                }
                break;
            case 4:
                if ( monAddrList.Endian )
                {
                    bytes = ((uint)(buf[0] << 24) & 0xff000000) + ((uint)(buf[1] << 16) & 0xff0000) + ((uint)(buf[2] << 8) & 0xff00) + (uint)(buf[3] & 0xff);
                }
                else
                {
                    bytes = ((uint)(buf[3] << 24) & 0xff000000) + ((uint)(buf[2] << 16) & 0xff0000) + ((uint)(buf[1] << 8) & 0xff00) + (uint)(buf[0] & 0xff);
                }
                break;
            default:
                bytes = buf[0];
                break;
            }
            data.Value = bytes;

            switch (data.Size)
            {
            case 1:
                listMonitor.Items[num].SubItems[1].Text = data.Value.ToString("X2");
                break;
            case 2:
                listMonitor.Items[num].SubItems[1].Text = data.Value.ToString("X4");
                break;
            default:
                listMonitor.Items[num].SubItems[1].Text = data.Value.ToString("X8");
                break;
            }

            DateTime current = DateTime.Now;
            // The status line shows the time, the address as 8 hex digits and the value in hex
            // without padding.
            statusMessage1.Text = current.ToString("yyyy/MM/dd HH:mm:ss") + " " + string.Format("[{0:X8} : {1:X}]", addr, bytes);
        }

        public void NotifyMemoryDump(uint addr, byte[] buf, int size)
        {
            // Bytes are only copied into the buffer here. The view is repainted later, in
            // NotifyEndOfMemoryDump through dumpList_Refresh.
            dumpList_AddDumpData(buf, size, addr);

            int total = memTask.DumpSize;
            int count = memTask.DumpCount;
            if ( total > 0 )
            {
                // Progress is a whole-number percentage. For example, 512 of 2048 bytes gives 25.
                // It is skipped when the total is 0, which avoids division by zero.
                statusProgress.Value = (count * 100) / total;
                statusMessage1.Text = string.Format("Memory Dump : {0} / {1} Bytes", count, total);
            }
        }
        /// <summary>
        /// Resets the progress bar and restores everything dumpButton_Click disabled. Monitoring
        /// controls are enabled here even though the dump did not disable monStopButton.
        /// </summary>
        public void NotifyEndOfMemoryDump(int num)
        {
            dumpList_Refresh();

            statusProgress.Value = 0;
            statusMessage1.Text = "";
            dumpButton.Enabled = true;
            dumpCancelButton.Enabled = false;
            dumpFileButton.Enabled = true;
            editDumpAddr.Enabled = true;
            editDumpLen.Enabled = true;
            monitorButton.Enabled = true;
            monStartButton.Enabled = true;
            writeButton.Enabled = true;
            addMonButton.Enabled = true;
            modifyMonButton.Enabled = true;
            deleteMonButton.Enabled = true;
            clearMonButton.Enabled = true;
        }
        public void NotifyDeviceError(int errcode)
        {
            // Any device error, whatever errcode is, stops the running jobs, closes the port and
            // shows status 3.
            CloseCommPort();
            NotifyDeviceStatus(3);
        }

        public void NotifyDeviceStatus(int status)
        {
            string str = "";
            // Status 1 is set after OpenCommPort opens a port, 2 after the disconnect button, and
            // 3 after NotifyDeviceError. Any other value clears the label.
            switch (status)
            {
            case 1:
                str = Resources.IDS_DEVICE_STATUS1;
                break;
            case 2:
                str = Resources.IDS_DEVICE_STATUS2;
                break;
            case 3:
                str = Resources.IDS_DEVICE_STATUS3;
                break;
            }
            statusDevice.Text = str;
        }
    }
}
