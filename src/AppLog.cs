using System;
using System.IO;

namespace MemMoni {
	/// <summary>
	/// Communication log. Messages come from the UI thread and from the communication tasks, and
	/// are appended to MemMoni_yyyyMMdd.log in the folder given to Open while logging is enabled.
	/// </summary>
	static class AppLog {
		private static readonly object logLock = new object();
		private static bool enabled;
		private static string folder = "";

		public static void Open(bool log_enabled, string log_folder) {
			lock (logLock) {
				enabled = log_enabled;
				folder = log_folder ?? "";
			}
		}

		public static void Message(string msg) {
			lock (logLock) {
				if (!enabled) {
					return;
				}
				try {
					Directory.CreateDirectory(folder);
					DateTime now = DateTime.Now;
					string filename = Path.Combine(folder, "MemMoni_" + now.ToString("yyyyMMdd") + ".log");
					File.AppendAllText(filename, now.ToString("HH:mm:ss.fff") + " " + msg);
				} catch (Exception) {
				}
			}
		}
	}
}
