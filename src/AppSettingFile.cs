/*
 * Holds the settings in memory and moves them between an XML file and the registry. LoadFile first
 * resets every field to its default, then reads the file under the roaming application-data
 * folder, and then merges the licence and trial state kept in the registry. The getters and
 * setters change only memory until SaveFile writes everything back. Devices are kept as two
 * parallel lists that share one index. Read and write failures are swallowed, so callers see
 * defaults or a false result rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace MemMoni
{
    // アプリケーション設定ファイル (XML in the user's application-data folder)
    public class AppSettingFile
    {
        // Length of the trial in days
        public const int TRIAL_DAYS = 30;

        /// <summary>
        /// A per-user copy of the trial start, user name and licence is kept here, so deleting the
        /// XML file does not clear them: LoadLicenceFromRegistory merges them back in.
        /// </summary>
        private const string REGISTRY_KEY = @"Software\MemMoni";
        /// <summary>
        /// Read and written with the invariant culture, so the stored text does not depend on the
        /// user's regional settings, and ParseDate accepts no other layout.
        /// </summary>
        private const string DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Recorded by LoadFile before reading, so it stays true even when the file exists but
        /// cannot be parsed.
        /// </summary>
        private bool existConfig;
        private string language = "";
        private bool logEnabled;
        private string logSaveFolder = "";
        /// <summary>
        /// Also serves as the log folder whenever the file gives none.
        /// </summary>
        private readonly string defaultFolder;
        private string userName = "";
        private string licenceKey = "";
        /// <summary>
        /// MinValue means no trial has begun; FormatDate stores it as an empty string and ParseDate
        /// turns an empty string back into MinValue.
        /// </summary>
        private DateTime trialStart = DateTime.MinValue;
        /// <summary>
        /// Parallel to deviceParams: entry no of each list describes the same device, and
        /// AddCommDevice and ClearCommDevices always change both lists together.
        /// </summary>
        private List<string> deviceNames = new List<string>();
        private List<CommParam> deviceParams = new List<CommParam>();

        // 0: the registry holds no state, 1: the registry is up to date,
        // 2: a licence is held that the registry does not hold yet
        public int RegstMode { get; set; }

        public string Filename { get; set; }

        public AppSettingFile()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MemMoni");
            Filename = Path.Combine(folder, "MemMoni.xml");
            defaultFolder = folder;
        }

        public void LoadFile()
        {
            existConfig = File.Exists(Filename);
            // Every field is reset first, so a reload never keeps values from an earlier load, and
            // a missing file leaves all defaults.
            language = "";
            logEnabled = false;
            logSaveFolder = defaultFolder;
            userName = "";
            deviceNames.Clear();
            deviceParams.Clear();
            trialStart = DateTime.MinValue;
            licenceKey = "";
            if (existConfig)
            {
                try
                {
                    // With no resolver, the file cannot make the loader fetch external DTDs or
                    // entities.
                    var doc = new XmlDocument { XmlResolver = null };
                    doc.Load(Filename);
                    // If the root element is missing, root is null and the SelectNodes call below
                    // throws at the latest; the catch absorbs this, and values read before the
                    // failure stay in place.
                    XmlNode root = doc.SelectSingleNode("MemMoni_Config");
                    language = XmlHelper.LoadText(root, "language", "");
                    logEnabled = XmlHelper.LoadBool(root, "log_enabled", false);
                    logSaveFolder = XmlHelper.LoadText(root, "log_folder", logSaveFolder);
                    userName = XmlHelper.LoadText(root, "user_name", "");
                    licenceKey = XmlHelper.LoadText(root, "licence", "");
                    trialStart = ParseDate(XmlHelper.LoadText(root, "trial_start", ""));
                    foreach (XmlNode n in root.SelectNodes("comm_list/device"))
                    {
                        var param = new CommParam();
                        // The cast is not checked, so an unknown number becomes an unnamed enum
                        // value.
                        param.Device = (CommParam.DeviceType)XmlHelper.LoadInt(n, "type", 0);
                        param.Serial.PortName = XmlHelper.LoadText(n, "port_name", "");
                        param.Serial.Baudrate = XmlHelper.LoadInt(n, "baudrate", 9600);
                        param.Serial.DataBits = XmlHelper.LoadInt(n, "data_bits", 8);
                        param.Serial.Parity = XmlHelper.LoadInt(n, "parity", 0);
                        param.Serial.StopBits = XmlHelper.LoadInt(n, "stop_bits", 0);
                        param.Network.Protocol = (CommParam.NetworkInfo.ProtocolType)XmlHelper.LoadInt(n, "protocol", 0);
                        param.Network.MyIpAdr = XmlHelper.LoadText(n, "my_ip", "");
                        param.Network.MyPort = XmlHelper.LoadInt(n, "my_port", 0);
                        param.Network.YouIpAdr = XmlHelper.LoadText(n, "you_ip", "");
                        param.Network.YouPort = XmlHelper.LoadInt(n, "you_port", 0);
                        // If a later device fails to load, the devices already added stay in the
                        // list.
                        AddCommDevice(XmlHelper.LoadText(n, "name", ""), param);
                    }
                }
                catch (Exception)
                {
                }
            }
            // This runs whether the file was loaded, missing or unreadable.
            LoadLicenceFromRegistory();
        }

        public bool SaveFile()
        {
            try
            {
                var doc = new XmlDocument();
                var root = doc.CreateElement("MemMoni_Config");
                doc.AppendChild(root);
                XmlHelper.SaveText(doc, root, "language", language);
                XmlHelper.SaveBool(doc, root, "log_enabled", logEnabled);
                XmlHelper.SaveText(doc, root, "log_folder", logSaveFolder);
                XmlHelper.SaveText(doc, root, "user_name", userName);
                XmlHelper.SaveText(doc, root, "licence", licenceKey);
                XmlHelper.SaveText(doc, root, "trial_start", FormatDate(trialStart));
                var list = doc.CreateElement("comm_list");
                root.AppendChild(list);
                // The same index reads both lists, so this loop relies on the two lists having
                // equal counts.
                for (int no = 0; no < deviceParams.Count; no++)
                {
                    CommParam param = deviceParams[no];
                    var n = doc.CreateElement("device");
                    list.AppendChild(n);
                    XmlHelper.SaveText(doc, n, "name", deviceNames[no]);
                    XmlHelper.SaveInt(doc, n, "type", (int)param.Device);
                    XmlHelper.SaveText(doc, n, "port_name", param.Serial.PortName);
                    XmlHelper.SaveInt(doc, n, "baudrate", param.Serial.Baudrate);
                    XmlHelper.SaveInt(doc, n, "data_bits", param.Serial.DataBits);
                    XmlHelper.SaveInt(doc, n, "parity", param.Serial.Parity);
                    XmlHelper.SaveInt(doc, n, "stop_bits", param.Serial.StopBits);
                    XmlHelper.SaveInt(doc, n, "protocol", (int)param.Network.Protocol);
                    XmlHelper.SaveText(doc, n, "my_ip", param.Network.MyIpAdr);
                    XmlHelper.SaveInt(doc, n, "my_port", param.Network.MyPort);
                    XmlHelper.SaveText(doc, n, "you_ip", param.Network.YouIpAdr);
                    XmlHelper.SaveInt(doc, n, "you_port", param.Network.YouPort);
                }
                // On the first save the folder does not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(Filename));
                doc.Save(Filename);
                return true;
            }
            catch (Exception)
            {
            }
            // Any failure, whether creating the folder or writing the file, yields false with no
            // detail, and the in-memory settings stay as they were.
            return false;
        }

        // The settings file existed when it was last loaded
        public bool IsExistConfig()
        {
            return existConfig;
        }

        // 言語 ("ja-JP", "en-US", or empty for the system's language)
        public string GetLanguage()
        {
            return language;
        }
        public void SetLanguage(string lang)
        {
            language = lang;
        }

        // ログ
        public bool GetLogEnabled()
        {
            return logEnabled;
        }
        public void SetLogEnabled(bool enabled)
        {
            logEnabled = enabled;
        }
        public string GetLogSaveFolder()
        {
            return logSaveFolder;
        }
        public void SetLogSaveFolder(string folder)
        {
            logSaveFolder = folder;
        }

        // 通信デバイス
        public int GetCommDevices()
        {
            return deviceParams.Count;
        }
        public string GetCommDeviceName(int no)
        {
            // An out-of-range index gives an empty string here, but null from GetCommDeviceParam,
            // so callers of that method must check for null.
            return (0 <= no && no < deviceNames.Count) ? deviceNames[no] : "";
        }
        public CommParam GetCommDeviceParam(int no)
        {
            return (0 <= no && no < deviceParams.Count) ? deviceParams[no] : null;
        }
        public void ClearCommDevices()
        {
            deviceNames.Clear();
            deviceParams.Clear();
        }
        public void AddCommDevice(string name, CommParam param)
        {
            deviceNames.Add(name);
            deviceParams.Add(param);
        }

        // ライセンス
        public void SetUserName(string name)
        {
            userName = name;
        }

        // Keeps the key only when the check passes
        public bool SetLicence(string key)
        {
            // The key is checked against the user name already set, so SetUserName must come
            // first; a rejected key leaves the stored key unchanged.
            if (!LicenceKey.Check(userName, key))
            {
                return false;
            }
            licenceKey = key;
            return true;
        }

        public bool IsLicence()
        {
            // An empty key is never passed to the check.
            return !string.IsNullOrEmpty(licenceKey) && LicenceKey.Check(userName, licenceKey);
        }

        // Starts the trial today, unless an earlier start is already known
        public void SetTrial()
        {
            // Only the first call takes effect, so repeated calls cannot push the trial's end
            // later.
            if (trialStart == DateTime.MinValue)
            {
                trialStart = DateTime.Today;
            }
        }

        public bool IsTrial()
        {
            // For a trial started on day D, this is true from D through D+29 and false from D+30;
            // it is also false if the clock is set back before D.
            return trialStart != DateTime.MinValue && trialStart <= DateTime.Today && DateTime.Today < trialStart.AddDays(TRIAL_DAYS);
        }

        public void SaveLicenceToRegistory()
        {
            try
            {
                // CreateSubKey opens the key, or creates it if missing.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
                {
                    // An unset trial is written as an empty string.
                    key.SetValue("trial_start", FormatDate(trialStart));
                    key.SetValue("user_name", userName);
                    key.SetValue("licence", licenceKey);
                }
                // Set only after all three writes succeed; a failure leaves RegstMode unchanged.
                RegstMode = 1;
            }
            catch (Exception)
            {
            }
        }

        private void LoadLicenceFromRegistory()
        {
            // Stays 0 when the key is missing or reading it throws.
            RegstMode = 0;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY))
                {
                    if (key == null)
                    {
                        return;
                    }
                    // An earlier trial start in the registry stands over the file's
                    DateTime start = ParseDate(key.GetValue("trial_start", "") as string);
                    // For example, a file start of day 10 and a registry start of day 3 give day
                    // 3, while an unreadable registry date leaves the file's value in place.
                    if (start != DateTime.MinValue && (trialStart == DateTime.MinValue || start < trialStart))
                    {
                        trialStart = start;
                    }
                    string licence = key.GetValue("licence", "") as string ?? "";
                    // The registry licence is used only when the file held none, and its user name
                    // comes with it so that the name and key still match.
                    if (string.IsNullOrEmpty(licenceKey) && !string.IsNullOrEmpty(licence))
                    {
                        licenceKey = licence;
                        userName = key.GetValue("user_name", "") as string ?? "";
                    }
                    // Equal keys, including both being empty, give 1. A file key that differs from
                    // the registry, or that the registry lacks, gives 2.
                    RegstMode = (licenceKey == licence) ? 1 : 2;
                }
            }
            catch (Exception)
            {
            }
        }

        private static DateTime ParseDate(string str)
        {
            DateTime date;
            // Null, empty or wrongly shaped text fails here and becomes MinValue.
            if (DateTime.TryParseExact(str, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date;
            }
            return DateTime.MinValue;
        }

        private static string FormatDate(DateTime date)
        {
            // The inverse of ParseDate: MinValue becomes an empty string.
            return (date == DateTime.MinValue) ? "" : date.ToString(DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
