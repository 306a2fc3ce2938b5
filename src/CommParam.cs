namespace MemMoni {
	/// <summary>
	/// Parameters of one communication device, as CommPort reads them.
	/// </summary>
	public class CommParam {
		public enum DeviceType { SerialPort, NetworkPort }
		public DeviceType Device { get; set; }
		public SerialInfo Serial { get; set; } = new SerialInfo();
		public NetworkInfo Network { get; set; } = new NetworkInfo();

		public class SerialInfo {
			public string PortName { get; set; } = "";
			public int Baudrate { get; set; } = 9600;
			public int DataBits { get; set; } = 8;
			// 0:None 1:Odd 2:Even 3:Mark 4:Space
			public int Parity { get; set; }
			// 0:One 1:OnePointFive 2:Two
			public int StopBits { get; set; }
		}

		public class NetworkInfo {
			public enum ProtocolType { Udp, TcpClient, TcpServer }
			public ProtocolType Protocol { get; set; }
			public string MyIpAdr { get; set; } = "";
			public int MyPort { get; set; }
			public string YouIpAdr { get; set; } = "";
			public int YouPort { get; set; }
		}
	}
}
