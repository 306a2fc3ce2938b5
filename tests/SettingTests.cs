/*
 * Checks the settings dialog, the device list and connecting. Devices added in the dialog are
 * saved and listed on the main form, and each kind of port connects and disconnects with the
 * matching status. Devices that cannot open leave the state disconnected, and the log gets port
 * events and frames only while it is enabled. The constructor's App.Trial runs before each test;
 * AddNetwork fills one device's network fields and presses addButton, so several devices go in
 * during one dialog visit.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using MemMoni.Properties;
using MainForm = global::MemMoni.MemMoni;
using Protocol = global::MemMoni.CommParam.NetworkInfo.ProtocolType;

namespace MemMoni.Tests
{
    public class SettingTests
    {
        public SettingTests() => App.Trial();

        static string[] Devices(MainForm form) => Ui.Get<ComboBox>(form, "deviceList").Items.Cast<string>().ToArray();

        static void AddNetwork(SettingDialog d, string name, int protocol, int myPort, int youPort)
        {
            Ui.Set(d, "editName", name);
            Ui.Get<RadioButton>(d, "selNetwork").Checked = true;
            Ui.Get<ComboBox>(d, "selProtocol").SelectedIndex = protocol;
            Ui.Set(d, "editMyIpAdr", "127.0.0.1");
            Ui.Set(d, "editMyPort", myPort.ToString());
            Ui.Set(d, "editYouIpAdr", "127.0.0.1");
            Ui.Set(d, "editYouPort", youPort.ToString());
            Ui.Get<Button>(d, "addButton").PerformClick();
        }

        [Fact]
        public void SettingsSaveTheDevicesAndTheMainWindowFollows()
        {
            var form = App.Start();
            Ui.Click(form, "menuSetting", Ui.Press<SettingDialog>("okButton", d =>
            {
                AddNetwork(d, "udp board", 0, 50001, 50000);
                // Index 0 is used for UDP and index 1 for TCP; the reopened dialog below expects
                // index 1 to equal (int)Protocol.TcpClient.
                AddNetwork(d, "tcp board", 1, 0, 50002);
                Ui.Get<CheckBox>(d, "checkLogEnabled").Checked = true;
            }));
            Assert.Equal(new[] { "udp board", "tcp board" }, Devices(form));

            // Reopened, the dialog shows what was saved; Cancel keeps it as it was.
            string[] listed = null;
            int protocol = -1;
            // Cancel follows the delete, so nothing done in this visit should be saved; the log
            // setting checked below must still be the one saved earlier.
            Ui.Click(form, "menuSetting", Ui.Press<SettingDialog>("cancelButton", d =>
            {
                var list = Ui.Get<ListBox>(d, "listDevice");
                listed = list.Items.Cast<string>().ToArray();
                list.SelectedIndex = 1;
                protocol = Ui.Get<ComboBox>(d, "selProtocol").SelectedIndex;
                Ui.Get<Button>(d, "deleteButton").PerformClick();
            }));
            Assert.Equal(new[] { "udp board", "tcp board" }, listed);
            Assert.Equal((int)Protocol.TcpClient, protocol);
            Assert.True(MainForm.AppConfig.GetLogEnabled());

            // The device-list button reloads the file.
            var other = new AppSettingFile { Filename = MainForm.AppConfig.Filename };
            other.LoadFile();
            other.ClearCommDevices();
            other.AddCommDevice("serial board", new CommParam());
            other.SaveFile();
            Ui.Click(form, "deviceListButton");
            Assert.Equal(new[] { "serial board" }, Devices(form));
            App.Exit(form);
        }

        [Fact]
        public void ConnectAndDisconnectShowTheStateAndABadAddressChangesNothing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int serverPort = Target.FreePort();
            // The five devices go in at indexes 0 to 4: UDP, TCP client to the listener, TCP
            // server on serverPort, a bad address and a missing serial port; the loops below
            // select them by these indexes.
            App.Device("udp", Protocol.Udp, "127.0.0.1", Target.FreePort(), Target.FreePort());
            App.Device("tcp client", Protocol.TcpClient, "127.0.0.1", 0, ((IPEndPoint)listener.LocalEndpoint).Port);
            App.Device("tcp server", Protocol.TcpServer, "127.0.0.1", serverPort, 0);
            App.Device("bad address", Protocol.Udp, "not an address", 0, 0);
            // The serial device goes straight into AppConfig, and SaveFile writes it before
            // App.Start reads the file.
            MainForm.AppConfig.AddCommDevice("missing serial port", new CommParam { Serial = { PortName = "/dev/ttyMISSING" } });
            MainForm.AppConfig.SaveFile();
            var form = App.Start();
            var devices = Ui.Get<ComboBox>(form, "deviceList");
            var status = Ui.Get<ToolStripStatusLabel>(form, "statusDevice");

            for (int i = 0; i < 3; i++)
            {
                devices.SelectedIndex = i;
                Ui.Click(form, "connectButton");
                Assert.Equal(Resources.IDS_DEVICE_STATUS1, status.Text);
                Assert.False(devices.Enabled || Ui.Get<Button>(form, "connectButton").Enabled);
                // Pending() is true once a connection waits to be accepted, which shows that the
                // TCP client device connected.
                if (i == 1) Assert.True(listener.Pending());
                // For the server device the test connects as the peer and closes at once.
                if (i == 2) using (var peer = new TcpClient()) peer.Connect(IPAddress.Loopback, serverPort);
                Ui.Click(form, "disconnectButton");
                // The 300 ms pause lets the disconnect settle before the status is read.
                Ui.Pause(300);
                Assert.Equal(Resources.IDS_DEVICE_STATUS2, status.Text);
                Assert.True(devices.Enabled && Ui.Get<Button>(form, "connectButton").Enabled);
            }

            // The bad address and the missing serial port must fail to open, keeping the
            // disconnected status and the enabled controls.
            for (int i = 3; i < 5; i++)
            {
                devices.SelectedIndex = i;
                Ui.Click(form, "connectButton");
                Assert.Equal(Resources.IDS_DEVICE_STATUS2, status.Text);
                Assert.True(devices.Enabled && Ui.Get<Button>(form, "connectButton").Enabled);
            }
            listener.Stop();
            App.Exit(form);
        }

        [Fact]
        public void TheLogHoldsPortEventsAndFramesOnlyWhenEnabled()
        {
            Target.StartUdp();
            string folder = Path.Combine(App.Dir, "log");
            MainForm.AppConfig.SetLogEnabled(true);
            MainForm.AppConfig.SetLogSaveFolder(folder);
            MainForm.AppConfig.SaveFile();
            var form = App.Start();
            Ui.Click(form, "menuOpen", Ui.File(Target.MonitorFile));
            Ui.Click(form, "monitorButton");
            var list = Ui.Get<ListView>(form, "listMonitor");
            // Row 2 showing 2021 means the last watched value has arrived.
            Ui.Wait(() => list.Items[2].SubItems[1].Text == "2021");
            App.Exit(form);
            // All files in the log folder are joined, so the checks do not depend on how the log
            // is split into files.
            string log = string.Join("", Directory.GetFiles(folder).Select(File.ReadAllText));
            Assert.Contains("[OPEN] UDP : 127.0.0.1(" + Target.PeerPort + ")", log);
            Assert.Contains("[SND] (14byte) 52 20 30 30 30 30 30 30 31 30 20 30 31 0D", log);
            // The reply is 14 bytes: eight address digits, a colon, a space, the byte 10, then CR
            // LF, as TargetBoard answers a one-byte read at 0x10.
            Assert.Contains("[RCV] (14byte) 00000010: 10\r\n", log);

            // With the folder gone and logging off, a connect and disconnect must not create the
            // folder again.
            Directory.Delete(folder, true);
            MainForm.AppConfig.SetLogEnabled(false);
            MainForm.AppConfig.SaveFile();
            form = App.Start();
            Ui.Click(form, "connectButton");
            Ui.Click(form, "disconnectButton");
            App.Exit(form);
            Assert.False(Directory.Exists(folder));
        }
    }
}
