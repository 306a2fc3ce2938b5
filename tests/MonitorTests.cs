/*
 * Drives the main form against the UDP target board to check the watch list, monitor settings and
 * monitor files, single and cyclic reads, writes, memory dumps, replies to commands sent by the
 * target, and the clean-up at exit. xUnit makes a new instance for each test, so the constructor's
 * steps run before each one: trial set up, target started, and a copy of the target's monitor file
 * opened. Expected values come from TargetBoard.Board, whose memory starts with each byte equal to
 * the low byte of its address and whose word at 0x1000 Tick increments.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using MemMoni.Properties;
using MainForm = global::MemMoni.MemMoni;

namespace MemMoni.Tests
{
    public class MonitorTests
    {
        readonly MainForm form;
        readonly ListView list;
        readonly string monitorFile;

        public MonitorTests()
        {
            App.Trial();
            Target.StartUdp();
            monitorFile = Path.Combine(App.Dir, "board.mem");
            // The tests edit and save the list, so they work on a copy under App.Dir; the last
            // test reads this copy back after the exit prompt saves it.
            File.Copy(Target.MonitorFile, monitorFile);
            form = App.Start();
            list = Ui.Get<ListView>(form, "listMonitor");
            Ui.Click(form, "menuOpen", Ui.File(monitorFile));
        }

        MonitorList Monitor => Ui.Get<MonitorList>(form, "monAddrList");
        /// <summary>
        /// Column 0 of each row is the watched address and column 1 its value, as the expected
        /// arrays show; column 2 carries the comment or, for a symbol entry, the symbol name.
        /// </summary>
        string[] Rows(int column) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();

        void Select(int row)
        {
            // Clearing first leaves exactly one selected row, which the modify, delete and
            // double-click actions below act on.
            list.SelectedIndices.Clear();
            list.Items[row].Selected = true;
        }

        void Dump(string address, string length)
        {
            Ui.Set(form, "editDumpAddr", address);
            Ui.Set(form, "editDumpLen", length);
            Ui.Click(form, "dumpButton");
        }

        string[] SaveDump()
        {
            string path = Path.Combine(App.Dir, Guid.NewGuid().ToString("N") + ".txt");
            Ui.Click(form, "dumpFileButton", Ui.File(path));
            return File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
        }

        /// <summary>
        /// Builds the expected text of one saved dump line for the 16 bytes from start: the
        /// address, a colon and a space, then " HH" for each shown byte or three spaces for one
        /// outside [from, end), then a space and one character per byte. That character is '.'
        /// below 32 or from 128 up, and a space when the byte is not shown. For example,
        /// Row(0x1000, 0x1003, board, 0x1028) leaves the first three cells blank.
        /// </summary>
        static string Row(uint start, uint from, TargetBoard.Board board, uint end)
        {
            var hex = new StringBuilder(start.ToString("X8") + ": ");
            var ascii = new StringBuilder(" ");
            for (uint a = start; a < start + 16; a++)
            {
                bool shown = a >= from && a < end;
                byte b = board.Memory[a];
                hex.Append(shown ? " " + b.ToString("X2") : "   ");
                ascii.Append(!shown ? ' ' : (b < 32 || b >= 128) ? '.' : (char)b);
            }
            return hex.ToString() + ascii;
        }

        [Fact]
        public void WatchedAddressesAreAddedChangedDeletedAndCleared()
        {
            Ui.Click(form, "addMonButton", Ui.Press<MonitorAddressDialog>("okButton", d =>
            {
                Ui.Set(d, "editAddress", "1234");
                Ui.Get<ComboBox>(d, "listSize").SelectedIndex = 1;
                Ui.Set(d, "editComment", "added");
            }));
            // The opened file holds three addresses; the added 0x1234 is appended after them, and
            // its comment lands in column 2.
            Assert.Equal(new[] { "00001000", "00000010", "00000020", "00001234" }, Rows(0));
            Assert.Equal("added", Rows(2)[3]);

            Select(1);
            // Only the address of row 1 changes, from 00000010 to 00000030.
            Ui.Click(form, "modifyMonButton", Ui.Press<MonitorAddressDialog>("okButton", d => Ui.Set(d, "editAddress", "0030")));
            Select(2);
            // The answer is registered before the double-click is raised; Ui.Wait then waits until
            // Ui.Pending reports no answers left.
            Ui.Answer(Ui.Press<MonitorAddressDialog>("okButton", d => Ui.Set(d, "editComment", "double-clicked")));
            // OnDoubleClick is protected on Control, so it is reached by reflection on the
            // ListView; it raises the list's DoubleClick event as a user's double-click would.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            Ui.Wait(() => Ui.Pending == 0);
            Assert.Equal(new[] { "00001000", "00000030", "00000020", "00001234" }, Rows(0));
            Assert.Equal("double-clicked", Rows(2)[2]);

            Select(0);
            // Yes confirms the delete of row 0 (the counter at 0x1000); the next delete is
            // answered No and keeps all three rows.
            Ui.Click(form, "deleteMonButton", Ui.Message("Yes"));
            Assert.Equal(new[] { "00000030", "00000020", "00001234" }, Rows(0));
            Select(0);
            Ui.Click(form, "deleteMonButton", Ui.Message("No"));
            Assert.Equal(3, list.Items.Count);
            // Clear asks too; after Yes both the view and MonitorList are empty, and the No at
            // exit answers the save prompt, so the copied file is not rewritten.
            Ui.Click(form, "clearMonButton", Ui.Message("Yes"));
            Assert.Empty(list.Items);
            Assert.Equal(0, Monitor.GetMonitorCount());
            App.Exit(form, Ui.Message("No"));
        }

        [Fact]
        public void MonitorSettingsReachTheListTheSavedFileAndTheSymbolChoice()
        {
            string symbols = Path.Combine(App.Dir, "target.map");
            // Only lines between START and END count: main 00000001 before START and after
            // 00002000 are outside, and bad 0x has no usable address.
            File.WriteAllLines(symbols, new[] { "main 00000001", "START", "main 00001000", "buffer 00000100", "bad 0x", "END", "after 00002000" });
            // The handlers are taken in the order the dialogs are expected to appear; okButton on
            // the settings dialog comes last and applies all the changes.
            Ui.Click(form, "menuMonitorSetting",
                Ui.Press<MonitorSettingDialog>("RdResItemAddButton", d =>
                {
                    Ui.Get<RadioButton>(d, "selLittleEndian").Checked = true;
                    Ui.Get<ComboBox>(d, "listBoundary").SelectedIndex = 2;
                    Ui.Set(d, "editMaxReadSize", "8");
                    Ui.Set(d, "editSymbolFile", symbols);
                    Ui.Set(d, "editSymStart", "START");
                    Ui.Set(d, "editSymEnd", "END");
                    Ui.Get<ComboBox>(d, "selSymType2").SelectedIndex = 1;
                    Ui.Get<TabControl>(d, "tabctrl1").SelectedIndex = 3;
                }),
                Ui.Press<CommandItemDialog>("okButton", d =>
                {
                    Ui.Get<ComboBox>(d, "selItemType").SelectedIndex = 2;
                    Ui.Set(d, "editItemPos", "58");
                }),
                Ui.Press<MonitorSettingDialog>("miscCmdAddButton", d => Ui.Get<TabControl>(d, "tabctrl1").SelectedIndex = 5),
                Ui.Press<CommandResponseDialog>("okButton", d =>
                {
                    Ui.Get<RadioButton>(d, "selTextMode").Checked = true;
                    Ui.Set(d, "editCmd", "HELLO");
                    // Verbatim string: the dialog gets the two characters backslash and r, and
                    // text mode is expected to turn them into one carriage return byte.
                    Ui.Set(d, "editRes", @"WORLD\r");
                }),
                Ui.Press<MonitorSettingDialog>("okButton"));
            // Little endian shows as Endian false, and boundary index 2 as a boundary of 4.
            Assert.False(Monitor.Endian);
            Assert.Equal(4, Monitor.Boundary);
            Assert.Equal(8, Monitor.MaxReadSize);
            // The new item is appended last to Command[1], with the offset typed as 58.
            Assert.Equal(58, Monitor.Command[1].ItemList.Last().Offset);
            Assert.Equal("WORLD\r", Encoding.ASCII.GetString(Monitor.CmdResList.Last().Response));

            string[] offered = null;
            Ui.Click(form, "addMonButton", Ui.Press<MonitorAddressDialog>("okButton", d =>
            {
                var symbol = Ui.Get<ComboBox>(d, "listSymbol");
                offered = symbol.Items.Cast<string>().ToArray();
                Ui.Get<CheckBox>(d, "checkUseSymbol").Checked = true;
                symbol.SelectedIndex = 0;
            }));
            // Symbols come out in name order, buffer before main, although main is listed first;
            // main appears once, from inside the marks.
            Assert.Equal(new[] { "buffer", "main" }, offered);
            // Choosing buffer fills in its address 0x100, shown as 00000100 in the new fourth row,
            // with the name buffer in column 2.
            Assert.Equal("00000100", Rows(0)[3]);
            Assert.Equal("buffer", Rows(2)[3]);

            string saved = Path.Combine(App.Dir, "settings.mem");
            Ui.Click(form, "menuSaveAs", Ui.File(saved));
            // A separate MonitorList reads the saved file, so the checks show what the file holds
            // rather than what the form's objects hold.
            var reread = new MonitorList();
            Assert.True(reread.OpenMonitorFile(saved));
            Assert.Equal(new object[] { false, 4, 8, "START", 2, "buffer", 0x100u }, new object[] {
                reread.Endian, reread.Boundary, reread.MaxReadSize, reread.Symbols.StartMark,
                reread.CmdResList.Count, reread.GetMonitorAddress(3).Symbol, reread.GetMonitorAddress(3).Address });
            App.Exit(form);
        }

        [Fact]
        public void MonitorSettingsKeepEscapesDecimalItemsAndFixedWidthSymbols()
        {
            string symbols = Path.Combine(App.Dir, "fixed.map");
            File.WriteAllLines(symbols, new[] { "main00001000" });
            // The address item of Command[2] is set to decimal directly on the object before the
            // dialog opens; the settings dialog must keep IsHex false through its OK.
            var address = Monitor.Command[2].ItemList[0];
            address.IsHex = false;  // a decimal address item, as a monitor file may hold it
            Ui.Click(form, "menuMonitorSetting",
                Ui.Press<MonitorSettingDialog>("WrCmdItemModButton", d =>
                {
                    Ui.Set(d, "editSymbolFile", symbols);
                    Ui.Set(d, "editSymLen1", "4");
                    Ui.Set(d, "editSymPos2", "0");
                    Ui.Get<ComboBox>(d, "selSymType2").SelectedIndex = 1;
                    // In \x1BA the escape takes the two hex digits 1B, and the following A stays a
                    // plain character, giving the bytes 0x1B 0x41 asserted below.
                    Ui.Set(d, "editRdCmdFormat", @"\x1BA");
                    Ui.Get<TabControl>(d, "tabctrl1").SelectedIndex = 4;
                    Ui.Get<ListView>(d, "listWrCmdItem").Items[0].Selected = true;
                }),
                Ui.Press<CommandItemDialog>("okButton"),
                Ui.Press<MonitorSettingDialog>("miscCmdAddButton", d => Ui.Get<TabControl>(d, "tabctrl1").SelectedIndex = 5),
                Ui.Press<CommandResponseDialog>("okButton", d =>
                {
                    Ui.Get<RadioButton>(d, "selTextMode").Checked = true;
                    // Again only two digits, 07, are taken, so F stays a character (0x46) rather
                    // than forming 0x7F.
                    Ui.Set(d, "editCmd", @"\x07F");
                    Ui.Set(d, "editRes", "OK");
                }),
                Ui.Press<MonitorSettingDialog>("okButton"));
            Assert.Equal(new byte[] { 0x1B, 0x41 }, Monitor.Command[0].Format);
            Assert.Equal(new byte[] { 0x07, 0x46 }, Monitor.CmdResList.Last().Command);
            Assert.False(Monitor.Command[2].ItemList[0].IsHex);
            // 0x80000000 is 2147483648 in decimal; with the decimal item the command holds its
            // last eight digits, 47483648, while the size 04 and the value stay hex.
            Assert.Equal("W 47483648 04 12345678\r", Encoding.ASCII.GetString(Monitor.GetWriteCommand(0x80000000, 4, 0x12345678)));
            // From main00001000 with a name length of 4, the name is main and the rest is read as
            // the hex address 0x1000.
            Assert.Equal(0x1000u, Monitor.Symbols.GetSymbolAddress("main"));
            App.Exit(form);
        }

        [Fact]
        public void MonitorFilesAreSavedAsMemOpenedSavedAndTheChangePromptSaves()
        {
            string asked = Path.Combine(App.Dir, "target.txt"), saved = Path.Combine(App.Dir, "target.mem");
            // Asked to save as target.txt, the program is expected to write target.mem instead.
            Ui.Click(form, "menuSaveAs", Ui.File(asked));
            Assert.True(File.Exists(saved));
            Assert.False(File.Exists(asked));

            Ui.Click(form, "menuNew");
            Assert.Empty(list.Items);
            Ui.Click(form, "menuOpen", Ui.File(saved));
            Assert.Equal(new[] { "00001000", "00000010", "00000020" }, Rows(0));

            Select(2);
            Ui.Click(form, "deleteMonButton", Ui.Message("Yes"));
            // Save writes the opened file with row 2 (0x20) deleted, leaving two addresses.
            Ui.Click(form, "menuSave");
            var check = new MonitorList();
            check.OpenMonitorFile(saved);
            Assert.Equal(2, check.GetMonitorCount());

            Select(1);
            Ui.Click(form, "deleteMonButton", Ui.Message("Yes"));
            // With an unsaved delete, New asks to save (IDS_MSG_FILE1); Yes saves, so the file
            // drops to one address.
            Ui.Click(form, "menuNew", Ui.Message("Yes"));
            Assert.Equal(Resources.IDS_MSG_FILE1, Ui.Messages.Last());
            check.OpenMonitorFile(saved);
            Assert.Equal(1, check.GetMonitorCount());

            // Opened again over itself, the file's command items are not doubled.
            Ui.Click(form, "menuOpen", Ui.File(saved));
            Ui.Click(form, "menuOpen", Ui.File(saved));
            // These are the item counts per command after two opens of the same file; a second
            // open that appended the items again would raise them.
            Assert.Equal(new[] { 2, 17, 3 }, Monitor.Command.Select(c => c.ItemList.Count));

            // A save that fails is told.
            File.Delete(saved);
            // A directory now has the file's name, so writing the file fails, and the save must
            // report IDS_MSG_ERR2 in a message answered OK.
            Directory.CreateDirectory(saved);
            Select(0);
            Ui.Click(form, "deleteMonButton", Ui.Message("Yes"));
            Ui.Click(form, "menuSave", Ui.Message("OK"));
            Assert.Equal(Resources.IDS_MSG_ERR2, Ui.Messages.Last());
            App.Exit(form, Ui.Message("No"));
        }

        [Fact]
        public void ReadOnceShowsEveryWatchedValue()
        {
            // The expected 000102A5 is the start bytes 00 01 02 at 0x1000 to 0x1002 followed by
            // the A5 set here; 0x10 reads 10, and the two bytes at 0x20 read 2021.
            Target.Board.Memory[0x1003] = 0xA5;
            Ui.Click(form, "monitorButton");
            // The wait is on the last row, so its value arriving is taken as the whole read being
            // done.
            Ui.Wait(() => Rows(1)[2] == "2021");
            Assert.Equal(new[] { "000102A5", "10", "2021" }, Rows(1));
            App.Exit(form);
        }

        [Fact]
        public void MonitorReadsEveryCycleUntilStop()
        {
            // A cycle that is not a number is expected to be replaced by 500 when monitoring
            // starts.
            Ui.Set(form, "editMonCycle", "fast");
            Ui.Click(form, "monStartButton");
            Assert.Equal("500", Ui.Get<TextBox>(form, "editMonCycle").Text);
            var seen = new System.Collections.Generic.HashSet<string>();
            // Each pass bumps the counter at 0x1000 and pauses 100 ms; three distinct values in
            // row 0 show that the reads repeat while monitoring runs.
            Ui.Wait(() => { Target.Board.Tick(); Ui.Pause(100); seen.Add(Rows(1)[0]); return seen.Count >= 3; });
            Assert.False(Ui.Get<Button>(form, "writeButton").Enabled);
            Ui.Click(form, "monStopButton");
            // Pauses of 700 and 1200 ms exceed the 500 ms cycle: a read running at Stop can finish
            // first, and an unchanged value after the tick shows that no later read happened.
            Ui.Pause(700);
            string last = Rows(1)[0];
            Target.Board.Tick();
            Ui.Pause(1200);
            Assert.Equal(last, Rows(1)[0]);
            Assert.True(Ui.Get<Button>(form, "monStartButton").Enabled);

            // Disconnect stops a running monitor too.
            Ui.Click(form, "monStartButton");
            Ui.Click(form, "disconnectButton");
            Assert.True(Ui.Get<Button>(form, "monStartButton").Enabled);
            Assert.False(Ui.Get<Button>(form, "monStopButton").Enabled);
            App.Exit(form);
        }

        [Fact]
        public void WritesChangeTheTargetMemoryForEachSize()
        {
            Ui.Click(form, "connectButton");
            // A value that is not hex keeps the dialog open and writes nothing.
            Target.Board.Memory[0x2030] = 0x5A;
            // A plain handler is used because the dialog must be seen staying open. It returns
            // false for other forms, fills the fields, and posts the clicks with BeginInvoke so
            // they run on the dialog's thread after the handler returns; Cancel is pressed only if
            // Write did not give OK.
            Ui.Click(form, "writeButton", f =>
            {
                if (!(f is MemoryWriteDialog d)) return false;
                Ui.Set(d, "textAddress", "00002030");
                Ui.Set(d, "editValue", "XYZ");
                d.BeginInvoke(new Action(() =>
                {
                    Ui.Get<Button>(d, "writeButton").PerformClick();
                    if (d.Result != DialogResult.OK) Ui.Get<Button>(d, "cancelButton").PerformClick();
                }));
                return true;
            });
            // Size indexes 0, 1 and 2 write 1, 2 and 4 bytes, most significant byte first.
            var writes = new[] { ("00002000", "A5", 0), ("00002010", "1234", 1), ("00002020", "89ABCDEF", 2) };
            foreach (var (address, value, size) in writes)
            {
                Ui.Click(form, "writeButton", Ui.Press<MemoryWriteDialog>("writeButton", d =>
                {
                    Ui.Set(d, "textAddress", address);
                    Ui.Set(d, "editValue", value);
                    Ui.Get<ComboBox>(d, "listSize").SelectedIndex = size;
                }));
            }
            var m = Target.Board.Memory;
            // The writes travel over UDP, so the test waits for 0x2023, the last byte of the last
            // write.
            Ui.Wait(() => m[0x2023] == 0xEF);
            // Neighbours keep their start values: 0x2001 stays 01 after the one-byte A5, and
            // 0x2012 stays 12 after the two-byte 1234, so each write stored exactly its size.
            Assert.Equal(new byte[] { 0xA5, 0x01, 0x12, 0x34, 0x12, 0x89, 0xAB, 0xCD, 0xEF },
                new[] { m[0x2000], m[0x2001], m[0x2010], m[0x2011], m[0x2012], m[0x2020], m[0x2021], m[0x2022], m[0x2023] });
            // Still 5A: the non-hex value XYZ wrote nothing.
            Assert.Equal(0x5A, m[0x2030]);
            App.Exit(form);
        }

        [Fact]
        public void DumpsFromAlignedAndUnalignedAddressesAreShownAndSaved()
        {
            var dump = Ui.Get<Button>(form, "dumpButton");
            // An empty and a non-hex address start no dump: the button stays enabled and DumpCnt
            // stays 0.
            Dump("", "10");
            Dump("XYZ", "10");
            Assert.True(dump.Enabled);
            Assert.Equal(0, Ui.Get<int>(form, "DumpCnt"));

            // 0x20 bytes from 0x100 fill rows 0x100 and 0x110 exactly; Skip(2) passes over the two
            // lines above the rows.
            Dump("100", "20");
            Ui.Wait(() => dump.Enabled);
            var lines = SaveDump();
            Assert.Equal(new[] { Row(0x100, 0x100, Target.Board, 0x120), Row(0x110, 0x100, Target.Board, 0x120) }, lines.Skip(2));

            // 0x25 = 37 bytes from 0x1003 end before 0x1028. Row 0x1000 shows 13 bytes after three
            // blank cells, row 0x1010 shows 16 and row 0x1020 shows 8, and DumpCnt counts all 37.
            Dump("1003", "25");
            Ui.Wait(() => dump.Enabled);
            Assert.Equal(0x25, Ui.Get<int>(form, "DumpCnt"));
            lines = SaveDump();
            Assert.Equal(new[] { Row(0x1000, 0x1003, Target.Board, 0x1028), Row(0x1010, 0x1003, Target.Board, 0x1028), Row(0x1020, 0x1003, Target.Board, 0x1028) }, lines.Skip(2));
            App.Exit(form);
        }

        [Fact]
        public void CancelStopsALongDump()
        {
            // 0x8000 bytes make the dump long enough to still be running when Cancel is clicked.
            Dump("0", "8000");
            Ui.Wait(() => Ui.Get<int>(form, "DumpCnt") > 0);
            Ui.Click(form, "dumpCancelButton");
            Ui.Pause(500);
            // DumpCnt read twice, 500 ms apart, must not change and must be short of 0x8000 for
            // the cancel to count.
            int count = Ui.Get<int>(form, "DumpCnt");
            Ui.Pause(500);
            Assert.Equal(count, Ui.Get<int>(form, "DumpCnt"));
            Assert.True(count < 0x8000);
            Assert.True(Ui.Get<Button>(form, "dumpButton").Enabled);
            // The reply to the read in flight at Cancel is not taken as a later read's.
            Ui.Click(form, "monitorButton");
            // Had a reply from the cancelled dump been taken for this read, the word at 0x1000
            // would not show its start bytes 00010203.
            Ui.Wait(() => Rows(1)[2] == "2021", 3000, false);
            Assert.Equal(new[] { "00010203", "10", "2021" }, Rows(1));

            // So does Disconnect.
            Dump("0", "8000");
            Ui.Wait(() => Ui.Get<int>(form, "DumpCnt") > 0);
            // Disconnect during the dump must restore the buttons at once, with no pause.
            Ui.Click(form, "disconnectButton");
            Assert.True(Ui.Get<Button>(form, "dumpButton").Enabled);
            Assert.False(Ui.Get<Button>(form, "dumpCancelButton").Enabled);
            App.Exit(form);
        }

        [Fact]
        public void ACommandFromTheTargetIsAnsweredWithItsReply()
        {
            // Port 0 lets the system pick a free port for this UdpClient, which plays the target;
            // that port becomes the device's peer port.
            using (var target = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int mine = Target.FreePort();
                App.Device("own target", CommParam.NetworkInfo.ProtocolType.Udp, "127.0.0.1", mine, ((IPEndPoint)target.Client.LocalEndPoint).Port);
                Ui.Click(form, "deviceListButton");
                // Reloaded by deviceListButton, the list is expected to hold the added device at
                // index 1.
                Ui.Get<ComboBox>(form, "deviceList").SelectedIndex = 1;
                Ui.Click(form, "connectButton");
                // An unknown line is answered with nothing and keeps no later command from its reply.
                foreach (string line in new[] { "NOPE\r\n", "  PING\r\n" })
                {
                    byte[] data = Encoding.ASCII.GetBytes(line);
                    target.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, mine));
                    Ui.Pause(200);
                }
                // ReceiveAsync takes the first datagram to arrive, so PONG being that datagram
                // also shows NOPE got no reply; the leading spaces do not stop PING from being
                // answered.
                var reply = target.ReceiveAsync();
                Ui.Wait(() => reply.IsCompleted);
                Assert.Equal("PONG\r\n", Encoding.ASCII.GetString(reply.Result.Buffer));
            }
            App.Exit(form);
        }

        [Fact]
        public void ExitStopsTheTasksClosesThePortAndAsksToSave()
        {
            Select(0);
            Ui.Click(form, "deleteMonButton", Ui.Message("Yes"));
            Ui.Click(form, "monStartButton");
            // The task object is fetched before exit, so its three tasks can be checked after the
            // form is gone.
            var task = Ui.Get<MemoryLoadTask>(form, "memTask");
            // Yes answers the save prompt (IDS_MSG_FILE1) raised by the deletion above.
            App.Exit(form, Ui.Message("Yes"));
            Assert.Equal(Resources.IDS_MSG_FILE1, Ui.Messages.Last());
            Assert.All(new[] { "executeTask", "receiveTask", "timerTask" }, n => Assert.True(Ui.Get<Task<int>>(task, n).IsCompleted));
            // Binding a new UdpClient to the program's port throws while that port is still open,
            // so this line fails the test unless exit closed it.
            using (new UdpClient(new IPEndPoint(IPAddress.Loopback, Target.PeerPort))) { }
            var saved = new MonitorList();
            saved.OpenMonitorFile(monitorFile);
            // The saved copy holds the two addresses left after the deletion.
            Assert.Equal(2, saved.GetMonitorCount());
        }
    }
}
