using System;
using System.Windows.Forms;

namespace MemMoni
{
    public partial class MonitorSettingDialog : Form
    {
        private MonitorList        monAddrList;
        public DialogResult        Result { get; set; }
        /// <summary>
        /// These are working copies of the item lists of Command[0] to Command[2], indexed 0=read
        /// command, 1=read response, 2=write command. The add, change and delete buttons edit only
        /// these copies, and okButton_Click copies them back.
        /// </summary>
        public System.Collections.Generic.List<CmdItem>[] cmdParam = new System.Collections.Generic.List<CmdItem>[4];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mon_list"></param>
        public MonitorSettingDialog(MonitorList mon_list)
        {
            this.monAddrList = mon_list;

            // The lists must exist before OnLoad runs, because OnLoad copies into them by ref.
            for (int cnt = 0; cnt < cmdParam.Length; cnt++) {
                this.cmdParam[cnt] = new System.Collections.Generic.List<CmdItem>();
            }

            this.InitializeComponent();

            // Result starts as Cancel, so closing the window any way other than the OK button
            // reports Cancel.
            this.Result = DialogResult.Cancel;
        }

        /// <summary>
        /// Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            // Tab 1 -----
            // Endian
            this.selBigEndian.Checked    = this.monAddrList.Endian;
            // Endian true means big endian. The two radios are always set to opposite states.
            this.selLittleEndian.Checked = !this.monAddrList.Endian;

            // Boundary
            this.listBoundary.Items.Add("1");
            this.listBoundary.Items.Add("2");
            this.listBoundary.Items.Add("4");
            // Any stored value other than 1 or 2 is shown as 4, and pressing OK then saves it as
            // 4.
            switch (this.monAddrList.Boundary) {
            case 1:
                this.listBoundary.SelectedIndex = 0;
                break;
            case 2:
                this.listBoundary.SelectedIndex = 1;
                break;
            default:
                this.listBoundary.SelectedIndex = 2;
                break;
            }

            // Max Read Size
            this.editMaxReadSize.Text = this.monAddrList.MaxReadSize.ToString();

            // Tab 2 -----
            // Symbols File
            this.editSymbolFile.Text  = this.monAddrList.Symbols.Filename;

            // Start Mark
            this.editSymStart.Text    = this.monAddrList.Symbols.StartMark;

            // End Mark
            this.editSymEnd.Text      = this.monAddrList.Symbols.EndMark;

            // Information of the extraction of symbols
            this.selSymType1.Items.Add(Properties.Resources.IDS_LIST_SYMBOL1);
            this.selSymType1.Items.Add(Properties.Resources.IDS_LIST_SYMBOL2);
            // Index 1 of the list is chosen when IsAddress is set, and okButton_Click reads it
            // back as SelectedIndex != 0.
            this.selSymType1.SelectedIndex = this.monAddrList.Symbols.Info[0].IsAddress ? 1 : 0;
            // A negative value means unset and leaves the box blank. ConvertStrToDec turns a blank
            // box back into -1, so unset values round-trip.
            if (this.monAddrList.Symbols.Info[0].Position >= 0) this.editSymPos1.Text = this.monAddrList.Symbols.Info[0].Position.ToString();
            if (this.monAddrList.Symbols.Info[0].Length   >= 0) this.editSymLen1.Text = this.monAddrList.Symbols.Info[0].Length.ToString();

            this.selSymType2.Items.Add(Properties.Resources.IDS_LIST_SYMBOL1);
            this.selSymType2.Items.Add(Properties.Resources.IDS_LIST_SYMBOL2);
            this.selSymType2.SelectedIndex = this.monAddrList.Symbols.Info[1].IsAddress ? 1 : 0;
            // Negative values are left blank here as for the first symbol entry.
            if (this.monAddrList.Symbols.Info[1].Position >= 0) this.editSymPos2.Text = this.monAddrList.Symbols.Info[1].Position.ToString();
            if (this.monAddrList.Symbols.Info[1].Length   >= 0) this.editSymLen2.Text = this.monAddrList.Symbols.Info[1].Length.ToString();

            // Tab 3 -----
            // Data type of read commands
            CmdInfo cmd = this.monAddrList.Command[0];
            this.selRdCmdText.Checked   = cmd.IsText;
            this.selRdCmdBinary.Checked = !cmd.IsText;

            // Sub commands of read commands
            this.CopyCmdInfo(ref this.monAddrList.Command[0].ItemList, ref this.cmdParam[0]);
            this.SetCmdItemColumns(ref this.listRdCmdItem);
            this.ShowCmdItemList(ref this.listRdCmdItem, this.cmdParam[0], cmd.IsText);

            // Read command format
            this.editRdCmdFormat.Text  = this.ShowCommandFormat(cmd.IsText, cmd.Format, cmd.Length);
            // Read command previews use the 16-byte read sample.
            this.editRdCmdExample.Text = this.ShowCommandExample(true, cmd.IsText, cmd.Format, cmd.Length, this.cmdParam[0]);

            // Tab 4 -----
            // Data type of read response
            cmd = this.monAddrList.Command[1];
            this.selRdResText.Checked   = cmd.IsText;
            this.selRdResBinary.Checked = !cmd.IsText;

            // Remove the space character at the beginning of string
            this.checkRdResSkipSP.Checked = cmd.IsTrim;


            // Sub commands of read response
            this.CopyCmdInfo(ref this.monAddrList.Command[1].ItemList, ref this.cmdParam[1]);
            this.SetCmdItemColumns(ref this.listRdResItem);
            this.ShowCmdItemList(ref this.listRdResItem, this.cmdParam[1], cmd.IsText);

            // Read response format
            this.editRdResFormat.Text  = this.ShowCommandFormat(cmd.IsText, cmd.Format, cmd.Length);
            this.editRdResExample.Text = this.ShowCommandExample(true, cmd.IsText, cmd.Format, cmd.Length, this.cmdParam[1]);

            // Tab 5 -----
            // Data type of write command
            cmd = this.monAddrList.Command[2];
            this.selWrCmdText.Checked   = cmd.IsText;
            this.selWrCmdBinary.Checked = !cmd.IsText;

            // Sub commands of write command
            this.CopyCmdInfo(ref this.monAddrList.Command[2].ItemList, ref this.cmdParam[2]);
            this.SetCmdItemColumns(ref this.listWrCmdItem);
            this.ShowCmdItemList(ref this.listWrCmdItem, this.cmdParam[2], cmd.IsText);

            // Write command format
            this.editWrCmdFormat.Text  = this.ShowCommandFormat(cmd.IsText, cmd.Format, cmd.Length);
            // The write command preview uses the 4-byte write sample.
            this.editWrCmdExample.Text = this.ShowCommandExample(false, cmd.IsText, cmd.Format, cmd.Length, this.cmdParam[2]);

            // Tab 6 -----
            // Misc commands
            this.SetCmdResColumns();
            this.ShowCmdResList();
        }

        /// <summary>
        /// Button posted when you press the select file button of symbols file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void symFileSelButton_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog() {
                FileName         = "",
                InitialDirectory = "",
                Filter           = Properties.Resources.IDS_FILEDLG_FILTER2,
                FilterIndex      = 1,
                Title            = Properties.Resources.IDS_FILEDLG_TITLE2,
                RestoreDirectory = true
            };
            // Cancelling the file picker leaves the current path unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }
            this.editSymbolFile.Text = dlg.FileName;
        }

        /// <summary>
        /// Radio button event when you press the text radio of the read command format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selRdCmdText_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both radios when the choice moves. Acting only on the newly
            // checked one makes the redraw run once.
            if (this.selRdCmdText.Checked) {
                this.ShowTextOrBinaryMode(true, true, ref this.editRdCmdFormat, ref this.editRdCmdExample, this.cmdParam[0]);
            }
        }

        /// <summary>
        /// Radio button event when you press the binary radio of the read command format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selRdCmdBinary_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked radio acts, so the redraw runs once per switch.
            if (this.selRdCmdBinary.Checked) {
                this.ShowTextOrBinaryMode(true, false, ref this.editRdCmdFormat, ref this.editRdCmdExample, this.cmdParam[0]);
            }
        }

        /// <summary>
        /// Event when pressing the add button to sub commands of read command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdCmdItemAddButton_Click(object sender, EventArgs e)
        {
            this.AddCmdItemList(ref this.listRdCmdItem, 0, this.selRdCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the change button to sub commands of read command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdCmdItemModButton_Click(object sender, EventArgs e)
        {
            this.ModifyCmdItemList(ref this.listRdCmdItem, 0, this.selRdCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the delete button to sub commands of read command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdCmdItemDelButton_Click(object sender, EventArgs e)
        {
            this.DeleteCmdItemList(ref this.listRdCmdItem, 0, this.selRdCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the example display button of read command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdCmdExampleButton_Click(object sender, EventArgs e)
        {
            this.RedrawCommandExample(0, this.selRdCmdText.Checked);
        }

        /// <summary>
        /// Radio button event when you press the text radio of the read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selRdResText_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked radio acts, so the redraw runs once per switch.
            if (this.selRdResText.Checked) {
                this.ShowTextOrBinaryMode(true, true, ref this.editRdResFormat, ref this.editRdResExample, this.cmdParam[1]);
            }
        }

        /// <summary>
        /// Radio button event when you press the binary radio of the read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selRdResBinary_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked radio acts, so the redraw runs once per switch.
            if (this.selRdResBinary.Checked) {
                this.ShowTextOrBinaryMode(true, false, ref this.editRdResFormat, ref this.editRdResExample, this.cmdParam[1]);
            }
        }

        /// <summary>
        /// Event when pressing the add button to sub commands of read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdResItemAddButton_Click(object sender, EventArgs e)
        {
            this.AddCmdItemList(ref this.listRdResItem, 1, this.selRdResText.Checked);
        }

        /// <summary>
        /// Event when pressing the change button to sub commands of read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdResItemModButton_Click(object sender, EventArgs e)
        {
            this.ModifyCmdItemList(ref this.listRdResItem, 1, this.selRdResText.Checked);
        }

        /// <summary>
        /// Event when pressing the delete button to sub commands of read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdResItemDelButton_Click(object sender, EventArgs e)
        {
            this.DeleteCmdItemList(ref this.listRdResItem, 1, this.selRdResText.Checked);
        }

        /// <summary>
        /// Event when pressing the example display button of read response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdResExampleButton_Click(object sender, EventArgs e)
        {
            this.RedrawCommandExample(1, this.selRdResText.Checked);
        }

        /// <summary>
        /// Radio button event when you press the text radio of the write command format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selWrCmdText_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked radio acts, so the redraw runs once per switch.
            if (this.selWrCmdText.Checked) {
                this.ShowTextOrBinaryMode(false, true, ref this.editWrCmdFormat, ref this.editWrCmdExample, this.cmdParam[2]);
            }
        }

        /// <summary>
        /// Radio button event when you press the binary radio of the write command format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selWrCmdBinary_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked radio acts, so the redraw runs once per switch.
            if (this.selWrCmdBinary.Checked) {
                this.ShowTextOrBinaryMode(false, false, ref this.editWrCmdFormat, ref this.editWrCmdExample, this.cmdParam[2]);
            }
        }

        /// <summary>
        /// Event when pressing the add button to sub commands of write command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrCmdItemAddButton_Click(object sender, EventArgs e)
        {
            this.AddCmdItemList(ref this.listWrCmdItem, 2, this.selWrCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the change button to sub commands of write command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrCmdItemModButton_Click(object sender, EventArgs e)
        {
            this.ModifyCmdItemList(ref this.listWrCmdItem, 2, this.selWrCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the delete button to sub commands of write command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrCmdItemDelButton_Click(object sender, EventArgs e)
        {
            this.DeleteCmdItemList(ref this.listWrCmdItem, 2, this.selWrCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the example display button of write command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrCmdExampleButton_Click(object sender, EventArgs e)
        {
            this.RedrawCommandExample(2, this.selWrCmdText.Checked);
        }

        /// <summary>
        /// Event when pressing the misc command add button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miscCmdAddButton_Click(object sender, EventArgs e)
        {
            var dlg = new CommandResponseDialog();
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK) {
                var cmdres      = new CmdRes();
                cmdres.IsText   = dlg.IsText;
                cmdres.Command  = dlg.Command;
                cmdres.Response = dlg.Response;
                // Misc command changes go straight into monAddrList.CmdResList, not into a working
                // copy, and are not undone by Cancel.
                this.monAddrList.CmdResList.Add(cmdres);
                this.ShowCmdResList();
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Event when pressing the misc command edit button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miscCmdEditButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection.
            if (this.listMiscCmd.SelectedItems.Count == 0) {
                return;
            }

            int selitem = this.listMiscCmd.SelectedItems[0].Index;
            if (selitem < 0) {
                return;
            }

            // Edits go to a copy held by the sub dialog and are written back only on OK.
            var cmdres = this.monAddrList.CmdResList[selitem];
            var dlg = new CommandResponseDialog();
            dlg.IsText   = cmdres.IsText;
            dlg.Command  = cmdres.Command;
            dlg.Response = cmdres.Response;
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK) {
                // This is the same direct write as in add; the row index matches the list index
                // because ShowCmdResList rebuilds the rows in list order.
                this.monAddrList.CmdResList[selitem].IsText   = dlg.IsText;
                this.monAddrList.CmdResList[selitem].Command  = dlg.Command;
                this.monAddrList.CmdResList[selitem].Response = dlg.Response;
                this.ShowCmdResList();
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Event when pressing the misc command delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miscCmdDelButton_Click(object sender, EventArgs e)
        {
            if (this.listMiscCmd.SelectedItems.Count == 0) {
                return;
            }

            int selitem = this.listMiscCmd.SelectedItems[0].Index;
            if (selitem < 0) {
                return;
            }

            // Button2 makes No the default, so pressing Enter does not delete.
            if (MessageBox.Show(Properties.Resources.IDS_MSG_DEL1, Properties.Resources.IDS_TITLE_DEL1,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2) == DialogResult.No) {
                // Cancel the delete
                return;
            }
            // Exec the delete
            this.monAddrList.CmdResList.RemoveAt(selitem);
            this.listMiscCmd.Items.RemoveAt(selitem);
            // The list is rebuilt from CmdResList so that row indices keep matching list indices
            // after the removal.
            this.ShowCmdResList();
        }

        //
        // Read command, write command & read response sub commands
        //
        /// <summary>
        /// Prepare to display the sub commands list
        /// </summary>
        /// <param name="lv"></param>
        private void SetCmdItemColumns(ref ListView lv)
        {
            lv.Columns.Add(Properties.Resources.IDS_LIST_CMD1);
            lv.Columns.Add(Properties.Resources.IDS_LIST_CMD2);
            lv.Columns.Add(Properties.Resources.IDS_LIST_CMD3);
            lv.Columns.Add(Properties.Resources.IDS_LIST_CMD4);

            lv.Columns[0].Width = 80;
            lv.Columns[1].Width =  80;
            lv.Columns[2].Width =  80;
            lv.Columns[3].Width = 100;
        }

        /// <summary>
        /// Update the display of sub commands list
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="cl"></param>
        /// <param name="is_text"></param>
        private void ShowCmdItemList(ref ListView lv, System.Collections.Generic.List<CmdItem> cl, bool is_text)
        {
            lv.Items.Clear();
            foreach (var item in cl) {
                var lvitem = new ListViewItem();
                // A Type other than 0, 1 or 2 leaves the first column empty while the row still
                // appears.
                switch (item.Type) {
                case 0:     lvitem.Text = Properties.Resources.IDS_LIST_CMD_TYPE1;    break;
                case 1:     lvitem.Text = Properties.Resources.IDS_LIST_CMD_TYPE2;    break;
                case 2:     lvitem.Text = Properties.Resources.IDS_LIST_CMD_TYPE3;    break;
                }
                lvitem.SubItems.Add(item.Offset.ToString());
                lvitem.SubItems.Add(item.Length.ToString());
                // The endian column is filled only in binary mode, so text-mode rows have three
                // cells.
                if (!is_text) {
                    if (item.Endian) {
                        lvitem.SubItems.Add(Properties.Resources.IDS_ENDIAN1);
                    } else {
                        lvitem.SubItems.Add(Properties.Resources.IDS_ENDIAN2);
                    }
                }
                lv.Items.Add(lvitem);
            }
        }

        //
        // Misc commands
        //
        /// <summary>
        /// Prepare to display the misc commands list
        /// </summary>
        private void SetCmdResColumns()
        {
            this.listMiscCmd.Columns.Add(Properties.Resources.IDS_LIST_MISC1);
            this.listMiscCmd.Columns.Add(Properties.Resources.IDS_LIST_MISC2);

            this.listMiscCmd.Columns[0].Width = 170;
            this.listMiscCmd.Columns[1].Width = 170;
        }

        /// <summary>
        /// Update the display of misc commands list
        /// </summary>
        private void ShowCmdResList()
        {
            this.listMiscCmd.Items.Clear();
            foreach (var cmdres in this.monAddrList.CmdResList) {
                var lvitem = new ListViewItem();
                // The whole Command and Response arrays are shown, because their Length is the
                // array length.
                lvitem.Text = this.ShowCommandFormat(cmdres.IsText, cmdres.Command, cmdres.Command.Length);
                lvitem.SubItems.Add(this.ShowCommandFormat(cmdres.IsText, cmdres.Response, cmdres.Response.Length));
                this.listMiscCmd.Items.Add(lvitem);
            }
        }

        /// <summary>
        /// Copy the command item
        /// </summary>
        /// <param name="src_list"></param>
        /// <param name="dst_list"></param>
        private void CopyCmdInfo(ref System.Collections.Generic.List<CmdItem> src_list, ref System.Collections.Generic.List<CmdItem> dst_list)
        {
            dst_list.Clear();
            foreach (var item in src_list) {
                var obj = new CmdItem();
                obj.IsHex   = item.IsHex;
                obj.Endian  = item.Endian;
                obj.Type    = item.Type;
                obj.Offset  = item.Offset;
                obj.Length  = item.Length;
                dst_list.Add(obj);
            }
        }

        /// <summary>
        /// Generate a string escape of a binary
        /// </summary>
        /// <param name="is_text"></param>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string ShowCommandFormat(bool is_text, byte[] buf, int len)
        {
            string cmdstr = "";
            if (is_text) {
                // Text mode
                for (int cnt = 0; cnt < len; cnt++) {
                    byte code = buf[cnt];
                    switch (code) {
                    // The escapes written here are the ones ConvertStrToByte reads back, so format
                    // text round-trips through both methods.
                    case 0x0A:  cmdstr += @"\n";    break;
                    case 0x0D:  cmdstr += @"\r";    break;
                    case 0x09:  cmdstr += @"\t";    break;
                    case 0x5C:  cmdstr += @"\\";    break;
                    default:
                        // Control bytes and everything above 0x7F are written as two-digit hex
                        // escapes, so 0x1B shows as "\x1B". 0x7F itself falls to the printable
                        // branch.
                        if (code < 0x20 || 0x7F < code) {
                            cmdstr += @"\x";
                            cmdstr += code.ToString("X2");
                        } else {
                            cmdstr += ((char)code).ToString();
                        }
                        break;
                    }
                }
            } else {
                // Binary mode
                for (int cnt = 0; cnt < len; cnt++) {
                    // Every byte, including the last, is followed by a space, so three bytes give
                    // "41 42 0D ".
                    cmdstr += buf[cnt].ToString("X2");
                    cmdstr += " ";
                }
            }

            return cmdstr;
        }

        /// <summary>
        /// Generate an example string of the command
        /// </summary>
        /// <param name="rd_cmd"></param>
        /// <param name="is_text"></param>
        /// <param name="cmd_fmt"></param>
        /// <param name="cmd_len"></param>
        /// <param name="item_list"></param>
        /// <returns></returns>
        private string ShowCommandExample(bool rd_cmd, bool is_text, byte[] cmd_fmt, int cmd_len, System.Collections.Generic.List<CmdItem> item_list)
        {
            int size;
            byte[] data;

            // The preview always uses this fixed address and sample data. Read previews use 16
            // bytes and write previews use 4.
            uint address = 0x12345678;
            if (rd_cmd) {
                // Read command or read response
                size = 16;
                data = new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF };
            } else {
                // Write command
                size = 4;
                data = new byte[] { 0x00, 0x11, 0x22, 0x33 };
            }
            // The same builder call serves all three tabs, and rd_cmd only changes the sample size
            // and data.
            var buf = this.monAddrList.GetCommand(address, size, data, is_text, cmd_fmt, cmd_len, item_list);
            return this.ShowCommandFormat(is_text, buf, buf.Length);
        }

        /// <summary>
        /// Redisplay the format and the example when the data type is switched
        /// </summary>
        /// <param name="rd_cmd"></param>
        /// <param name="is_text"></param>
        /// <param name="cmd_fmt"></param>
        /// <param name="ex_text"></param>
        /// <param name="item_list"></param>
        private void ShowTextOrBinaryMode(bool rd_cmd, bool is_text, ref TextBox cmd_fmt, ref TextBox ex_text, System.Collections.Generic.List<CmdItem> item_list)
        {
            // The box still holds text in the layout of the previous mode, so it is parsed with
            // the opposite flag and then redrawn in the new one. For example, switching to binary
            // turns "AB\r" into 41 42 0D and shows "41 42 0D ".
            byte[] format = this.ConvertStrToByte(cmd_fmt.Text, !is_text);
            if (format.Length == 0) {
                cmd_fmt.Text = "";
            }
            cmd_fmt.Text = this.ShowCommandFormat(is_text, format, format.Length);
            ex_text.Text = this.ShowCommandExample(rd_cmd, is_text, format, format.Length, item_list);
        }

        // 0=Read command 1=Read response 2=Write command
        /// <summary>
        /// Redraw the example of the command
        /// </summary>
        /// <param name="num"></param>
        /// <param name="is_text"></param>
        private void RedrawCommandExample(int num, bool is_text)
        {
            string format_str = "";
            switch (num) {
            case 1:     format_str = this.editRdResFormat.Text;     break;
            case 2:     format_str = this.editWrCmdFormat.Text;     break;
            default:    format_str = this.editRdCmdFormat.Text;     break;
            }
            // Unlike ShowTextOrBinaryMode, this parses with the mode now selected, because the box
            // already shows that mode's layout.
            byte[] format     = this.ConvertStrToByte(format_str, is_text);

            switch (num) {
            case 1:     this.editRdResExample.Text = this.ShowCommandExample(true,  is_text, format, format.Length, this.cmdParam[num]);  break;
            case 2:     this.editWrCmdExample.Text = this.ShowCommandExample(false, is_text, format, format.Length, this.cmdParam[num]);  break;
            default:    this.editRdCmdExample.Text = this.ShowCommandExample(true,  is_text, format, format.Length, this.cmdParam[num]);  break;
            }
        }

        // 0=Read command 1=Read response 2=Write command
        /// <summary>
        /// Add a sub command
        /// </summary>
        /// <param name="num"></param>
        /// <param name="is_text"></param>
        private void AddCmdItemList(ref ListView lv, int num, bool is_text)
        {
            var dlg = new CommandItemDialog();
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK) {
                // OK pressed
                var item    = new CmdItem();
                item.Type   = dlg.Type;
                item.Offset = dlg.Position;
                item.Length = dlg.Length;
                item.Endian = dlg.Endian;
                item.IsHex  = dlg.IsHex;
                this.cmdParam[num].Add(item);
                this.ShowCmdItemList(ref lv, this.cmdParam[num], is_text);
                // The preview is rebuilt from the format box text, so an added item shows up at
                // once.
                this.RedrawCommandExample(num, is_text);
            }
            dlg.Dispose();
        }

        // 0=Read command 1=Read response 2=Write command
        /// <summary>
        /// Change a sub command
        /// </summary>
        /// <param name="num"></param>
        /// <param name="is_text"></param>
        private void ModifyCmdItemList(ref ListView lv, int num, bool is_text)
        {
            if (lv.SelectedItems.Count == 0) {
                return;
            }

            int selitem = lv.SelectedItems[0].Index;
            // The index is checked against the working list as well as the view before it is used
            // to index cmdParam.
            if (selitem < 0 || selitem >= this.cmdParam[num].Count) {
                return;
            }

            var item              = this.cmdParam[num][selitem];
            var dlg               = new CommandItemDialog();
            dlg.Type              = item.Type;
            dlg.Position          = item.Offset;
            dlg.Length            = item.Length;
            dlg.Endian            = item.Endian;
            dlg.IsHex             = item.IsHex;
            dlg.ShowDialog();
            if (dlg.Result == DialogResult.OK) {
                // OK pressed
                this.cmdParam[num][selitem].Type    = dlg.Type;
                this.cmdParam[num][selitem].Offset  = dlg.Position;
                this.cmdParam[num][selitem].Length  = dlg.Length;
                this.cmdParam[num][selitem].Endian  = dlg.Endian;
                this.cmdParam[num][selitem].IsHex   = dlg.IsHex;
                this.ShowCmdItemList(ref lv, this.cmdParam[num], is_text);
                // The preview is rebuilt from the format box text, so a changed item shows up at
                // once.
                this.RedrawCommandExample(num, is_text);
            }
            dlg.Dispose();
        }

        // 0=Read command 1=Read response 2=Write command
        /// <summary>
        /// Delete a sub command
        /// </summary>
        /// <param name="num"></param>
        /// <param name="is_text"></param>
        private void DeleteCmdItemList(ref ListView lv, int num, bool is_text)
        {
            if (lv.SelectedItems.Count == 0) {
                return;
            }

            int selitem = lv.SelectedItems[0].Index;
            // The index is checked against the working list as well as the view before it is used
            // to index cmdParam.
            if (selitem < 0 || selitem >= this.cmdParam[num].Count) {
                return;
            }

            // Button2 makes No the default here too, so pressing Enter does not delete.
            if (MessageBox.Show(Properties.Resources.IDS_MSG_DEL1, Properties.Resources.IDS_TITLE_DEL1,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2) == DialogResult.No) {
                // Cancel the delete
                return;
            }
            // Exec the delete
            this.cmdParam[num].RemoveAt(selitem);
            // The view is cleared and rebuilt just after this, so the rows again mirror
            // cmdParam[num].
            lv.Items.RemoveAt(selitem);
            this.ShowCmdItemList(ref lv, this.cmdParam[num], is_text);
            this.RedrawCommandExample(num, is_text);
        }

        //
        // Sub routine
        //
        /// <summary>
        /// Convert a decimal string to a number (-1 when invalid)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int ConvertStrToDec(string str)
        {
            // Null, empty and unparsable text all map to -1, the same value OnLoad treats as
            // unset.
            if (string.IsNullOrEmpty(str)) {
                return -1;
            }
            try {
                return int.Parse(str);
            } catch (Exception) {}
            return -1;
        }

        /// <summary>
        /// Convert an escaped string or a hex string to a binary
        /// </summary>
        /// <param name="str"></param>
        /// <param name="is_text"></param>
        private byte[] ConvertStrToByte(string str, bool is_text)
        {
            System.Collections.Generic.List<byte> t = new System.Collections.Generic.List<byte>();
            if (is_text) {
                // Text mode
                for (int cnt = 0; cnt < str.Length; cnt++) {
                    char code = str[cnt];
                    // A backslash counts as an escape only when another character follows it. A
                    // lone trailing backslash falls to the else branch and is stored as 0x5C.
                    if (code == '\\' && cnt + 1 < str.Length) {
                        // '\123' '\r' etc.
                        cnt++;
                        code = str[cnt];
                        switch (code) {
                        case 'n':       t.Add(0x0A);            break;
                        case 'r':       t.Add(0x0D);            break;
                        case 't':       t.Add(0x09);            break;
                        case '\\':      t.Add(0x5C);            break;
                        case 'x':
                            // Hex code
                            int hex = 0;
                            int last = cnt + 2;
                            // At most two hex digits are taken, as ShowCommandFormat writes them,
                            // so "\x1BA" stores 0x1B and then 'A'. "\x" followed by a non-hex
                            // character stores 0x00.
                            for (int cnt2 = cnt+1; cnt2 < str.Length && cnt2 <= last; cnt2++) {
                                code = str[cnt2];
                                if ('0' <= code && code <= '9') {
                                    hex <<= 4;
                                    hex += code - '0';
                                    cnt++;
                                } else if ('A' <= code && code <= 'F') {
                                    hex <<= 4;
                                    hex += code - 'A' + 10;
                                    cnt++;
                                } else if ('a' <= code && code <= 'f') {
                                    hex <<= 4;
                                    hex += code - 'a' + 10;
                                    cnt++;
                                } else {
                                    break;
                                }
                            }
                            t.Add((byte)hex);
                            break;
                        default:
                            // Not escape code
                            t.Add((byte)code);
                            break;
                        }
                    } else {
                        // Not escape code
                        t.Add((byte)code);
                    }
                }
            } else {
                // Binary mode
                try {
                    // Empty tokens from doubled or trailing spaces are skipped, which lets the "41
                    // 42 " output of ShowCommandFormat parse back unchanged. The first bad token
                    // throws, parsing stops, and the bytes read so far are kept. A token like
                    // "1FF" parses to 511 and is cut to 0xFF.
                    string[] codes = str.Split(' ');
                    foreach (string code in codes) {
                        if (!string.IsNullOrEmpty(code)) {
                            t.Add((byte)Convert.ToInt32(code, 16));
                        }
                    }
                } catch (System.Exception) {}
            }

            return t.ToArray();
        }

        /// <summary>
        /// Event when pressing the OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Tab 1 ------------------------------
            // Endian
            this.monAddrList.Endian = this.selBigEndian.Checked;

            // Boundary
            switch (this.listBoundary.SelectedIndex) {
            case 0: this.monAddrList.Boundary = 1; break;
            case 1: this.monAddrList.Boundary = 2; break;
            default:this.monAddrList.Boundary = 4; break;
            }

            // Max Read Size
            try {
                // If the text does not parse as an int, MaxReadSize keeps its previous value.
                this.monAddrList.MaxReadSize = int.Parse(this.editMaxReadSize.Text);
            } catch (Exception) {}

            // Tab 2 ------------------------------
            // Symbols File
            this.monAddrList.Symbols.Filename            = this.editSymbolFile.Text;

            // Start Mark
            this.monAddrList.Symbols.StartMark           = this.editSymStart.Text;

            // End Mark
            this.monAddrList.Symbols.EndMark             = this.editSymEnd.Text;

            // Information of the extraction of symbols
            this.monAddrList.Symbols.Info[0].IsAddress   = (this.selSymType1.SelectedIndex != 0);
            this.monAddrList.Symbols.Info[0].Position    = this.ConvertStrToDec(this.editSymPos1.Text);
            this.monAddrList.Symbols.Info[0].Length      = this.ConvertStrToDec(this.editSymLen1.Text);

            this.monAddrList.Symbols.Info[1].IsAddress   = (this.selSymType2.SelectedIndex != 0);
            this.monAddrList.Symbols.Info[1].Position    = this.ConvertStrToDec(this.editSymPos2.Text);
            this.monAddrList.Symbols.Info[1].Length      = this.ConvertStrToDec(this.editSymLen2.Text);

            // Analysis of symbols files
            this.monAddrList.Symbols.LoadSymbolFile();

            // Tab 3 ------------------------------
            // Data type of read commands
            this.monAddrList.Command[0].IsText           = this.selRdCmdText.Checked;

            // Read command format
            this.monAddrList.Command[0].Format           = this.ConvertStrToByte(this.editRdCmdFormat.Text, this.selRdCmdText.Checked);
            // Length always equals the parsed format size, so an empty or unparsable format gives
            // 0.
            this.monAddrList.Command[0].Length           = this.monAddrList.Command[0].Format.Length;

            // Sub commands of read commands
            this.CopyCmdInfo(ref this.cmdParam[0], ref this.monAddrList.Command[0].ItemList);

            // Check whether there is data
            if (this.monAddrList.Command[0].Format.Length !=0 || this.monAddrList.Command[0].ItemList.Count > 0) {
                this.monAddrList.Command[0].IsAvail = true;
            } else {
                this.monAddrList.Command[0].IsAvail = false;
            }

            // Tab 4 ------------------------------
            // Data type of read response
            this.monAddrList.Command[1].IsText    = this.selRdResText.Checked;

            // Remove the space character at the beginning of string
            this.monAddrList.Command[1].IsTrim    = this.checkRdResSkipSP.Checked;

            // Read response format
            this.monAddrList.Command[1].Format    = this.ConvertStrToByte(this.editRdResFormat.Text, this.selRdResText.Checked);
            this.monAddrList.Command[1].Length    = this.monAddrList.Command[1].Format.Length;

            // Sub commands of read response
            this.CopyCmdInfo(ref this.cmdParam[1], ref this.monAddrList.Command[1].ItemList);

            // Check whether there is data
            if (this.monAddrList.Command[1].Format.Length !=0 || this.monAddrList.Command[1].ItemList.Count > 0) {
                this.monAddrList.Command[1].IsAvail = true;
            } else {
                this.monAddrList.Command[1].IsAvail = false;
            }

            // Check whether the commands meet the requirements of a monitoring target
            this.monAddrList.CheckValidCommand(1);

            // Tab 5 ------------------------------
            // Data type of write command
            this.monAddrList.Command[2].IsText    = this.selWrCmdText.Checked;

            // Write command format
            this.monAddrList.Command[2].Format    = this.ConvertStrToByte(this.editWrCmdFormat.Text, this.selWrCmdText.Checked);
            this.monAddrList.Command[2].Length    = this.monAddrList.Command[2].Format.Length;

            // Sub commands of write command
            this.CopyCmdInfo(ref this.cmdParam[2], ref this.monAddrList.Command[2].ItemList);

            // Check whether there is data
            if (this.monAddrList.Command[2].Format.Length !=0 || this.monAddrList.Command[2].ItemList.Count > 0) {
                this.monAddrList.Command[2].IsAvail = true;
            } else {
                this.monAddrList.Command[2].IsAvail = false;
            }

            // Result is set before Close so that the caller reads OK after the dialog closes.
            this.Result = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Event when pressing the cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Result = DialogResult.Cancel;
            this.Close();
        }
    }
}
