using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.ComponentModel;

using MemMoni.Properties;

namespace MemMoni
{
    public partial class MemMoni : Form
    {
        private const int MaxFileSize = (10 * 1024 * 1024);
        private byte[] DumpBuff;
        private int DumpCnt;
        private uint OffsetAddr;

        public void dumpList_Clear()
        {
            DumpCnt = 0;
        }
        public void dumpList_SetOffsetAddress(uint adr)
        {
            OffsetAddr = adr;
        }
        public void dumpList_AddDumpData(byte[] buf, int size, uint addr)
        {
            int pos = DumpCnt;
            for ( int idx = 0 ; idx < size && pos < MaxFileSize ; idx++, pos++ )
            {
                DumpBuff[pos] = buf[idx];
            }
            DumpCnt = pos;
        }

        private void dumpList_Init()
        {
            DumpBuff = new byte[MaxFileSize];
            DumpCnt = 0;

            dumpVScroll.Value = 0;
            dumpVScroll.Minimum = 0;
            dumpVScroll.Maximum = 0;

            dumpHScroll.Value = 0;
            dumpHScroll.Minimum = 0;
            dumpHScroll.Maximum = 0;

            dumpList.MouseWheel -= new MouseEventHandler(dumpList_MouseWheel);
            dumpList.MouseWheel += new MouseEventHandler(dumpList_MouseWheel);
        }

        private void dumpList_Refresh()
        {
            dumpList_SetScrollBar();
            dumpView.Refresh();
        }
        private void dumpList_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rcClip = e.ClipRectangle;
            Graphics g = e.Graphics;
            Font fnt = null;
            int cntY = 0;
            float x = 0;
            float y = 0;
            int pos = 0;

            g.FillRectangle(Brushes.White, 0, 0, rcClip.Width, rcClip.Height);
            if (DumpCnt == 0)
            {
                return;
            }

            fnt = new Font("ＭＳ ゴシック", 9.0f);

            using (StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic))
            {
                SizeF fz = g.MeasureString("0", fnt, rcClip.Width, strFormat);
                x = -1 * (dumpHScroll.Value * fz.Width);
            }

            cntY = (fnt.Height > 0) ? (rcClip.Height + (fnt.Height - 1)) / fnt.Height : 1;
            y = dumpList_DrawScale(g, rcClip, fnt, x, y);

            pos = dumpVScroll.Value * 16;
            int dispAdrs = (int)OffsetAddr & 0xf;
            if (pos >= dispAdrs)
            {
                pos -= dispAdrs;
            }

            // data
            for (int num = 1; num <= cntY; num++)
            { 
                int count = dumpList_DrawBinaryData(g, rcClip, fnt, x, y, pos);
                pos += count;
                y += fnt.Height;
            }
            fnt.Dispose();
        }

        private float dumpList_DrawScale( Graphics g, Rectangle rc, Font fnt, float x, float y )
        {
            using (StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic))
            {
                SizeF fz = g.MeasureString("000000000", fnt, rc.Width, strFormat);

                g.FillRectangle(Brushes.Gray, x, 0, fz.Width, rc.Height);
                g.FillRectangle(Brushes.Gray, 0, 0, rc.Width, fnt.Height);
                g.DrawString("ADDRESS:  +0 +1 +2 +3 +4 +5 +6 +7 +8 +9 +A +B +C +D +E +F ASCII", fnt, Brushes.White, x, y, strFormat);
                y += fnt.Height;
            }
            return y;
        }

        private int dumpList_DrawBinaryData(Graphics g, Rectangle rc, Font fnt, float x, float y, int pos)
        {
            int codes = 0;

            if (pos >= DumpCnt)
            {
                return 0;
            }

            using ( StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic))
            {
                SizeF fz = g.MeasureString("0", fnt, rc.Width, strFormat);
                long adr = OffsetAddr + pos;
                adr = adr & 0xfffffff0;
                g.DrawString(adr.ToString("X8"), fnt, Brushes.White, x, y, strFormat);

                float bx = (x + 9 * fz.Width);
                string ascii = string.Empty;
                for (int idx = 0; idx < 16; idx++)
                {
                    string bin;
                    if ((adr + idx) >= OffsetAddr && (adr + idx - OffsetAddr) < DumpCnt)
                    {
                        uint tmp = DumpBuff[adr + idx - OffsetAddr];
                        bin = " " + tmp.ToString("X2");
                        ascii += ((tmp < 32) || (tmp >= 128)) ? '.' : (char)tmp;
                        codes++;
                    }
                    else
                    {
                        bin = "   ";
                        ascii += " ";
                    }
                    g.DrawString(bin, fnt, Brushes.Black, bx, y, strFormat);
                    bx += 3 * fz.Width;
                }

                string asc = " " + ascii;
                g.DrawString(asc, fnt, Brushes.Black, bx, y, strFormat);
            }
            return codes;
        }

        private void dumpList_SetScrollBar()
        {
            dumpVScroll.Maximum = ((DumpCnt + 15) / 16) + 10;
            Size size = dumpList.ClientSize;

            Graphics g = dumpList.CreateGraphics();
            Font fnt = new Font("ＭＳ ゴシック", 9.0f);

            int height = fnt.Height > 0 ? (size.Height + (fnt.Height - 1)) / fnt.Height : 1;
            int hcont = 1;

            using (StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic))
            {
                SizeF fz = g.MeasureString("0", fnt, size.Width, strFormat);
                if ( fz.Width > 0 )
                {
                    hcont = (int)(size.Width / fz.Width);
                }
            }
            dumpVScroll.LargeChange = height;
            dumpHScroll.LargeChange = hcont;

            fnt.Dispose();
            g.Dispose();
        }

        private void dumpVScroll_Scroll(object sender, ScrollEventArgs e)
        {
            dumpView.Refresh();
        }

        private void dumpHScroll_Scroll(object sender, ScrollEventArgs e)
        {
            dumpView.Refresh();
        }

        private void dumpList_MouseWheel(object sender, MouseEventArgs e)
        {
            int lastv = dumpVScroll.Value;

            lastv -= (e.Delta * SystemInformation.MouseWheelScrollLines / 120);
            if ( lastv < dumpVScroll.Minimum)
            {
                lastv = dumpVScroll.Minimum;
            } else {
                int max = dumpVScroll.Maximum - (dumpVScroll.LargeChange - 1);
                if (lastv > max)
                {
                    lastv = max;
                }
            }
            dumpVScroll.Value = lastv;
            dumpView.Refresh();
        }

        private void dumpList_Click( object sender, EventArgs e )
        {
            dumpList.Focus();
        }
        
        public bool dumpList_SaveFile( string filename )
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            try
            {
                using (StreamWriter w = new StreamWriter(filename, false, enc))
                {
                    w.WriteLine(" ADDRESS:  +0 +1 +2 +3 +4 +5 +6 +7 +8 +9 +A +B +C +D +E +F ASCII");
                    w.WriteLine("--------+--------------------------------------------------+---------------");

                    // data
                    int pos = 0;
                    while (pos < DumpCnt)
                    {
                        long adr = OffsetAddr + pos;
                        adr = adr & 0xfffffff0;
                        string str = string.Format("{0:X8}" + ": ", adr);

                        string ascii = string.Empty;
                        int count = 0;
                        for (int idx = 0; idx < 16; idx++)
                        {
                            if ((adr + idx) >= (OffsetAddr) && (adr + idx - OffsetAddr) < DumpCnt)
                            {
                                uint tmp = DumpBuff[adr + idx - OffsetAddr];
                                str += string.Format(" {0:X2}", tmp);
                                ascii += ((tmp < 32) || (tmp >= 128)) ? '.' : (char)tmp;
                                count++;
                            }
                            else
                            {
                                str += "   ";
                                ascii += " ";
                            }
                        }
                        str += " ";
                        str += ascii;

                        w.WriteLine(str);
                        pos += count;

                        if (count == 0)
                        {
                            break;
                        }
                    }
                }
                return true;
            }
            catch(Exception)
            {
            }
            return false;
        }

        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripMenuItem menuAppExit;
        private ToolStripMenuItem menuHelpFile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuLanguage;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuAboutApp;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuUserRegist;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox editDumpAddr;
        private Label label1;
        private Button monitorButton;
        private ListView listMonitor;
        private TextBox editMonCycle;
        private Label label2;
        private ComboBox deviceList;
        private Button dumpButton;
        private PictureBox dumpList;
        private TextBox editDumpLen;
        private HScrollBar dumpHScroll;
        private VScrollBar dumpVScroll;
        private Button deleteMonButton;
        private Button modifyMonButton;
        private Button addMonButton;
        private Button dumpCancelButton;
        private ToolStripMenuItem menuSetting;
        private ToolStripSeparator toolStripSeparator4;
        private Panel dumpView;
        private ToolStripMenuItem menuNew;
        private ToolStripMenuItem menuOpen;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuMonitorSetting;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuSave;
        private ToolStripMenuItem menuSaveAs;
        private ToolStripSeparator toolStripSeparator7;
        private Button monStopButton;
        private Button monStartButton;
        private Label label4;
        private Button dumpFileButton;
        private Button disconnectButton;
        private Button connectButton;
        private ToolStripProgressBar statusProgress;
        private ToolStripStatusLabel statusMessage1;
        private Button deviceListButton;
        private ToolStripStatusLabel statusDevice;
        private Button clearMonButton;
        private Button writeButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MemMoni));
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.menuNew = new ToolStripMenuItem();
            this.menuOpen = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.menuMonitorSetting = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.menuSave = new ToolStripMenuItem();
            this.menuSaveAs = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.menuSetting = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.menuAppExit = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.menuHelpFile = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuLanguage = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuAboutApp = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.menuUserRegist = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.statusProgress = new ToolStripProgressBar();
            this.statusMessage1 = new ToolStripStatusLabel();
            this.statusDevice = new ToolStripStatusLabel();
            this.groupBox1 = new GroupBox();
            this.deviceListButton = new Button();
            this.disconnectButton = new Button();
            this.connectButton = new Button();
            this.deviceList = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.writeButton = new Button();
            this.clearMonButton = new Button();
            this.monStopButton = new Button();
            this.monStartButton = new Button();
            this.label4 = new Label();
            this.deleteMonButton = new Button();
            this.modifyMonButton = new Button();
            this.addMonButton = new Button();
            this.monitorButton = new Button();
            this.listMonitor = new ListView();
            this.editMonCycle = new TextBox();
            this.label2 = new Label();
            this.groupBox3 = new GroupBox();
            this.dumpFileButton = new Button();
            this.dumpView = new Panel();
            this.dumpList = new PictureBox();
            this.dumpHScroll = new HScrollBar();
            this.dumpVScroll = new VScrollBar();
            this.dumpCancelButton = new Button();
            this.dumpButton = new Button();
            this.editDumpLen = new TextBox();
            this.editDumpAddr = new TextBox();
            this.label1 = new Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.dumpView.SuspendLayout();
            ((ISupportInitialize)(this.dumpList)).BeginInit();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuNew,
                this.menuOpen,
                this.toolStripSeparator5,
                this.menuMonitorSetting,
                this.toolStripSeparator6,
                this.menuSave,
                this.menuSaveAs,
                this.toolStripSeparator7,
                this.menuSetting,
                this.toolStripSeparator4,
                this.menuAppExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // menuNew
            this.menuNew.Name = "menuNew";
            resources.ApplyResources(this.menuNew, "menuNew");
            this.menuNew.Click += new EventHandler(this.menuNew_Click);
            // menuOpen
            this.menuOpen.Name = "menuOpen";
            resources.ApplyResources(this.menuOpen, "menuOpen");
            this.menuOpen.Click += new EventHandler(this.menuOpen_Click);
            // toolStripSeparator5
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // menuMonitorSetting
            this.menuMonitorSetting.Name = "menuMonitorSetting";
            resources.ApplyResources(this.menuMonitorSetting, "menuMonitorSetting");
            this.menuMonitorSetting.Click += new EventHandler(this.menuMonitorSetting_Click);
            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // menuSave
            this.menuSave.Name = "menuSave";
            resources.ApplyResources(this.menuSave, "menuSave");
            this.menuSave.Click += new EventHandler(this.menuSave_Click);
            // menuSaveAs
            this.menuSaveAs.Name = "menuSaveAs";
            resources.ApplyResources(this.menuSaveAs, "menuSaveAs");
            this.menuSaveAs.Click += new EventHandler(this.menuSaveAs_Click);
            // toolStripSeparator7
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // menuSetting
            this.menuSetting.Name = "menuSetting";
            resources.ApplyResources(this.menuSetting, "menuSetting");
            this.menuSetting.Click += new EventHandler(this.menuSetting_Click);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // menuAppExit
            this.menuAppExit.Name = "menuAppExit";
            resources.ApplyResources(this.menuAppExit, "menuAppExit");
            this.menuAppExit.Click += new EventHandler(this.menuAppExit_Click);
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuHelpFile,
                this.toolStripSeparator1,
                this.menuLanguage,
                this.toolStripSeparator2,
                this.menuAboutApp,
                this.toolStripSeparator3,
                this.menuUserRegist});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // menuHelpFile
            this.menuHelpFile.Name = "menuHelpFile";
            resources.ApplyResources(this.menuHelpFile, "menuHelpFile");
            this.menuHelpFile.Click += new EventHandler(this.menuHelpFile_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // menuLanguage
            this.menuLanguage.Name = "menuLanguage";
            resources.ApplyResources(this.menuLanguage, "menuLanguage");
            this.menuLanguage.Click += new EventHandler(this.menuLanguage_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // menuAboutApp
            this.menuAboutApp.Name = "menuAboutApp";
            resources.ApplyResources(this.menuAboutApp, "menuAboutApp");
            this.menuAboutApp.Click += new EventHandler(this.menuAboutApp_Click);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // menuUserRegist
            this.menuUserRegist.Name = "menuUserRegist";
            resources.ApplyResources(this.menuUserRegist, "menuUserRegist");
            this.menuUserRegist.Click += new EventHandler(this.menuUserRegist_Click);
            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.statusProgress,
                this.statusMessage1,
                this.statusDevice});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // statusProgress
            this.statusProgress.Name = "statusProgress";
            resources.ApplyResources(this.statusProgress, "statusProgress");
            // statusMessage1
            this.statusMessage1.Name = "statusMessage1";
            resources.ApplyResources(this.statusMessage1, "statusMessage1");
            // statusDevice
            this.statusDevice.Name = "statusDevice";
            resources.ApplyResources(this.statusDevice, "statusDevice");
            this.statusDevice.Spring = true;
            // groupBox1
            this.groupBox1.Controls.Add(this.deviceListButton);
            this.groupBox1.Controls.Add(this.disconnectButton);
            this.groupBox1.Controls.Add(this.connectButton);
            this.groupBox1.Controls.Add(this.deviceList);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // deviceListButton
            resources.ApplyResources(this.deviceListButton, "deviceListButton");
            this.deviceListButton.Name = "deviceListButton";
            this.deviceListButton.UseVisualStyleBackColor = true;
            this.deviceListButton.Click += new EventHandler(this.deviceListButton_Click);
            // disconnectButton
            resources.ApplyResources(this.disconnectButton, "disconnectButton");
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new EventHandler(this.disconnectButton_Click);
            // connectButton
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.Name = "connectButton";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new EventHandler(this.connectButton_Click);
            // deviceList
            this.deviceList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.deviceList.FormattingEnabled = true;
            resources.ApplyResources(this.deviceList, "deviceList");
            this.deviceList.Name = "deviceList";
            // groupBox2
            this.groupBox2.Controls.Add(this.writeButton);
            this.groupBox2.Controls.Add(this.clearMonButton);
            this.groupBox2.Controls.Add(this.monStopButton);
            this.groupBox2.Controls.Add(this.monStartButton);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.deleteMonButton);
            this.groupBox2.Controls.Add(this.modifyMonButton);
            this.groupBox2.Controls.Add(this.addMonButton);
            this.groupBox2.Controls.Add(this.monitorButton);
            this.groupBox2.Controls.Add(this.listMonitor);
            this.groupBox2.Controls.Add(this.editMonCycle);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // writeButton
            resources.ApplyResources(this.writeButton, "writeButton");
            this.writeButton.Name = "writeButton";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new EventHandler(this.writeButton_Click);
            // clearMonButton
            resources.ApplyResources(this.clearMonButton, "clearMonButton");
            this.clearMonButton.Name = "clearMonButton";
            this.clearMonButton.UseVisualStyleBackColor = true;
            this.clearMonButton.Click += new EventHandler(this.clearMonButton_Click);
            // monStopButton
            resources.ApplyResources(this.monStopButton, "monStopButton");
            this.monStopButton.Name = "monStopButton";
            this.monStopButton.UseVisualStyleBackColor = true;
            this.monStopButton.Click += new EventHandler(this.monStopButton_Click);
            // monStartButton
            resources.ApplyResources(this.monStartButton, "monStartButton");
            this.monStartButton.Name = "monStartButton";
            this.monStartButton.UseVisualStyleBackColor = true;
            this.monStartButton.Click += new EventHandler(this.monStartButton_Click);
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // deleteMonButton
            resources.ApplyResources(this.deleteMonButton, "deleteMonButton");
            this.deleteMonButton.Name = "deleteMonButton";
            this.deleteMonButton.UseVisualStyleBackColor = true;
            this.deleteMonButton.Click += new EventHandler(this.deleteMonButton_Click);
            // modifyMonButton
            resources.ApplyResources(this.modifyMonButton, "modifyMonButton");
            this.modifyMonButton.Name = "modifyMonButton";
            this.modifyMonButton.UseVisualStyleBackColor = true;
            this.modifyMonButton.Click += new EventHandler(this.modifyMonButton_Click);
            // addMonButton
            resources.ApplyResources(this.addMonButton, "addMonButton");
            this.addMonButton.Name = "addMonButton";
            this.addMonButton.UseVisualStyleBackColor = true;
            this.addMonButton.Click += new EventHandler(this.addMonButton_Click);
            // monitorButton
            resources.ApplyResources(this.monitorButton, "monitorButton");
            this.monitorButton.Name = "monitorButton";
            this.monitorButton.UseVisualStyleBackColor = true;
            this.monitorButton.Click += new EventHandler(this.monitorButton_Click);
            // listMonitor
            this.listMonitor.FullRowSelect = true;
            this.listMonitor.GridLines = true;
            this.listMonitor.HideSelection = false;
            resources.ApplyResources(this.listMonitor, "listMonitor");
            this.listMonitor.Name = "listMonitor";
            this.listMonitor.UseCompatibleStateImageBehavior = false;
            this.listMonitor.View = View.Details;
            this.listMonitor.DoubleClick += new EventHandler(this.listMonitor_DoubleClick);
            // editMonCycle
            resources.ApplyResources(this.editMonCycle, "editMonCycle");
            this.editMonCycle.Name = "editMonCycle";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // groupBox3
            this.groupBox3.Controls.Add(this.dumpFileButton);
            this.groupBox3.Controls.Add(this.dumpView);
            this.groupBox3.Controls.Add(this.dumpCancelButton);
            this.groupBox3.Controls.Add(this.dumpButton);
            this.groupBox3.Controls.Add(this.editDumpLen);
            this.groupBox3.Controls.Add(this.editDumpAddr);
            this.groupBox3.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // dumpFileButton
            resources.ApplyResources(this.dumpFileButton, "dumpFileButton");
            this.dumpFileButton.Name = "dumpFileButton";
            this.dumpFileButton.UseVisualStyleBackColor = true;
            this.dumpFileButton.Click += new EventHandler(this.dumpFileButton_Click);
            // dumpView
            this.dumpView.Controls.Add(this.dumpList);
            this.dumpView.Controls.Add(this.dumpHScroll);
            this.dumpView.Controls.Add(this.dumpVScroll);
            resources.ApplyResources(this.dumpView, "dumpView");
            this.dumpView.Name = "dumpView";
            // dumpList
            this.dumpList.BackColor = SystemColors.Window;
            resources.ApplyResources(this.dumpList, "dumpList");
            this.dumpList.Name = "dumpList";
            this.dumpList.TabStop = false;
            this.dumpList.Click += new EventHandler(this.dumpList_Click);
            this.dumpList.Paint += new PaintEventHandler(this.dumpList_Paint);
            // dumpHScroll
            resources.ApplyResources(this.dumpHScroll, "dumpHScroll");
            this.dumpHScroll.Name = "dumpHScroll";
            this.dumpHScroll.Scroll += new ScrollEventHandler(this.dumpHScroll_Scroll);
            // dumpVScroll
            resources.ApplyResources(this.dumpVScroll, "dumpVScroll");
            this.dumpVScroll.Name = "dumpVScroll";
            this.dumpVScroll.Scroll += new ScrollEventHandler(this.dumpVScroll_Scroll);
            // dumpCancelButton
            resources.ApplyResources(this.dumpCancelButton, "dumpCancelButton");
            this.dumpCancelButton.Name = "dumpCancelButton";
            this.dumpCancelButton.UseVisualStyleBackColor = true;
            this.dumpCancelButton.Click += new EventHandler(this.dumpCancelButton_Click);
            // dumpButton
            resources.ApplyResources(this.dumpButton, "dumpButton");
            this.dumpButton.Name = "dumpButton";
            this.dumpButton.UseVisualStyleBackColor = true;
            this.dumpButton.Click += new EventHandler(this.dumpButton_Click);
            // editDumpLen
            resources.ApplyResources(this.editDumpLen, "editDumpLen");
            this.editDumpLen.Name = "editDumpLen";
            // editDumpAddr
            resources.ApplyResources(this.editDumpAddr, "editDumpAddr");
            this.editDumpAddr.Name = "editDumpAddr";
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // MemMoni
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MemMoni";
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            this.Load += new EventHandler(this.OnLoad);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.dumpView.ResumeLayout(false);
            ((ISupportInitialize)(this.dumpList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
