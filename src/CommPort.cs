/*
 * Wraps one transport at a time (a serial port, a UDP socket, an outgoing TCP connection or a TCP
 * listener) behind Open, Send, Receive and Close. Open stores the CommParam, closes whatever was
 * held, and picks a routine from Device and Network.Protocol; that routine sets its own field and
 * IsOpen. Send and Receive then dispatch on whichever field is non-null, checked in the order
 * serial, UDP, TCP client, TCP listener. A listener accepts a single client lazily, on the first
 * Send or Receive after one connects. Failures inside the open, close, send and receive routines
 * are caught and returned as false or -1, and most are reported through the owner's LogMessage.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;


namespace MemMoni
{
	class CommPort
	{
		/// <summary>
		/// Settings from the last Open; the UDP and TCP routines keep reading addresses and ports
		/// from it after opening, on every send and receive.
		/// </summary>
		CommParam	commParams = null;
		/// <summary>
		/// Each open routine sets only its own field; in server mode tcpClient and tcpStream are
		/// also filled alongside tcpServer once a client is accepted.
		/// </summary>
		SerialPort	serialPort = null;
		UdpClient	udpClient = null;
		TcpClient	tcpClient = null;
		TcpListener	tcpServer = null;
		NetworkStream	tcpStream = null;

		/// <summary>
		/// Becomes true only after a successful open and is cleared first in Close; Receive returns
		/// 0 while it is false, and the I/O routines log errors only while it is true.
		/// </summary>
		public bool IsOpen 
		{
			get; set;
		}

		/// <summary>
		/// Owner given to the constructor; here it is used only for LogMessage calls.
		/// </summary>
		MemMoni	appMain = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="log_window"></param>
		public CommPort(MemMoni log_window)
		{
			this.appMain = log_window;
			this.IsOpen = false;
		}

		/// <summary>
		/// Open port
		/// </summary>
		/// <param name="param"></param>
		/// <returns>Success or not</returns>
		public bool Open(CommParam param)
		{
			// Stored before Close so that the open routines below read the new settings; Close
			// itself does not use them.
			this.commParams = param;
			// Releases any previous serial port, socket or listener so that reopening does not
			// leave the old one holding the port.
			Close();
			if(this.commParams.Device == CommParam.DeviceType.SerialPort)
			{
				return OpenSerialPort();
			}
			else if(this.commParams.Device == CommParam.DeviceType.NetworkPort)
			{
				if(this.commParams.Network.Protocol == CommParam.NetworkInfo.ProtocolType.Udp)
				{
					return OpenUdpClient();
				}
				else if(this.commParams.Network.Protocol == CommParam.NetworkInfo.ProtocolType.TcpClient)
				{
					return OpenTcpClient();
				}
				else if(this.commParams.Network.Protocol == CommParam.NetworkInfo.ProtocolType.TcpServer)
				{
					return OpenTcpServer();
				}
			}
			// Reached for a device type or protocol not matched above; nothing is opened.
			this.IsOpen = false;
			return false;
		}

		/// <summary>
		/// Open Serial Port
		/// </summary>
		/// <returns>Success or not</returns>
		private bool OpenSerialPort()
		{
			bool	result = true;
			try
			{
				this.serialPort = new SerialPort();
				this.serialPort.PortName = this.commParams.Serial.PortName;
				this.serialPort.BaudRate = this.commParams.Serial.Baudrate;
				this.serialPort.DataBits = this.commParams.Serial.DataBits;
				// Parity arrives as an index: 0 None, 1 Odd, 2 Even, 3 Mark, 4 Space; any other
				// value falls back to None.
				switch(this.commParams.Serial.Parity)
				{
					case 0: this.serialPort.Parity = System.IO.Ports.Parity.None; break;
					case 1: this.serialPort.Parity = System.IO.Ports.Parity.Odd; break;
					case 2: this.serialPort.Parity = System.IO.Ports.Parity.Even; break;
					case 3: this.serialPort.Parity = System.IO.Ports.Parity.Mark; break;
					case 4: this.serialPort.Parity = System.IO.Ports.Parity.Space; break;
					default: this.serialPort.Parity = System.IO.Ports.Parity.None; break;
				}
				// Stop bits arrive as an index: 0 One, 1 OnePointFive, 2 Two; any other value
				// gives One.
				switch(this.commParams.Serial.StopBits)
				{
					case 0: this.serialPort.StopBits = System.IO.Ports.StopBits.One; break;
					case 1: this.serialPort.StopBits = System.IO.Ports.StopBits.OnePointFive; break;
					case 2: this.serialPort.StopBits = System.IO.Ports.StopBits.Two; break;
					default: this.serialPort.StopBits = System.IO.Ports.StopBits.One; break;
				}
				this.serialPort.Handshake = System.IO.Ports.Handshake.None;
				this.serialPort.DtrEnable = true;
				this.serialPort.RtsEnable = true;
				this.serialPort.Encoding = System.Text.Encoding.ASCII;

				// If Open throws, serialPort stays assigned while IsOpen stays false, and the next
				// Close disposes it.
				this.serialPort.Open();
				this.IsOpen = true;

				this.appMain.LogMessage("[OPEN] Serial Port\r\n");
			}
			catch(System.Exception)
			{
				result = false;
				this.appMain.LogMessage("[OPEN ERROR] Serial Port\r\n");
			}
			return result;
		}

		/// <summary>
		/// Open Network UDP
		/// </summary>
		/// <returns></returns>
		private bool OpenUdpClient()
		{
			bool	result = true;
			try
			{
				// Binds locally to MyIpAdr:MyPort; a malformed address makes Parse throw, which
				// lands in the catch and leaves udpClient null. Outgoing datagrams go to
				// YouIpAdr:YouPort instead.
				var myIpAdr = IPAddress.Parse(this.commParams.Network.MyIpAdr);
				var myIpEp = new IPEndPoint(myIpAdr, this.commParams.Network.MyPort);

				this.udpClient = new UdpClient(myIpEp);
				this.IsOpen = true;

				this.appMain.LogMessage("[OPEN] UDP : "+this.commParams.Network.MyIpAdr+"("+this.commParams.Network.MyPort+")\r\n");
			}
			catch(System.Exception)
			{
				result = false;
				this.appMain.LogMessage("[OPEN ERROR] UDP : "+this.commParams.Network.MyIpAdr+"("+this.commParams.Network.MyPort+")\r\n");
			}
			return result;
		}

		/// <summary>
		/// Open TCP Client
		/// </summary>
		/// <returns>Success or not</returns>
		private bool OpenTcpClient()
		{
			bool	result = true;
			try
			{
				// The constructor connects synchronously to the remote YouIpAdr:YouPort, blocking
				// until connected or throwing.
				this.tcpClient = new System.Net.Sockets.TcpClient(this.commParams.Network.YouIpAdr, this.commParams.Network.YouPort);
				this.tcpStream = this.tcpClient.GetStream();
				this.IsOpen = true;

				this.appMain.LogMessage("[OPEN] TCP : "+this.commParams.Network.YouIpAdr+"("+this.commParams.Network.YouPort+")\r\n");
			}
			catch(System.Exception)
			{
				result = false;
				this.appMain.LogMessage("[OPEN ERROR] TCP : "+this.commParams.Network.YouIpAdr+"("+this.commParams.Network.YouPort+")\r\n");
			}
			return result;
		}

		/// <summary>
		/// Open TCP Server
		/// </summary>
		/// <returns>Success or not</returns>
		private bool OpenTcpServer()
		{
			bool	result = true;
			try
			{
				var ipAdr = IPAddress.Parse(this.commParams.Network.MyIpAdr);
				// Only starts listening; no client is accepted here. acceptClient picks one up
				// later, from Send or Receive.
				this.tcpServer = new System.Net.Sockets.TcpListener(ipAdr, this.commParams.Network.MyPort);
				this.tcpServer.Start();
				this.IsOpen = true;

				this.appMain.LogMessage("[OPEN] TCP : "+this.commParams.Network.MyIpAdr+"("+this.commParams.Network.MyPort+")\r\n");
			}
			catch(System.Exception)
			{
				result = false;
				this.appMain.LogMessage("[OPEN ERROR] TCP : "+this.commParams.Network.MyIpAdr+"("+this.commParams.Network.MyPort+")\r\n");
			}
			return result;
		}

		/// <summary>
		/// Close
		/// </summary>
		public void Close()
		{
			// Cleared before teardown, so that any send or receive that fails afterwards skips its
			// error log.
			this.IsOpen = false;
			// Only one of the first three is expected to be set, so one else-if chain covers them.
			// The listener is checked separately because server mode can also hold an accepted
			// tcpClient, and both are then released.
			if(this.serialPort != null)
			{
				CloseSerialPort();
			}
			else if(this.udpClient != null)
			{
				CloseUdpClient();
			}
			else if(this.tcpClient != null)
			{
				CloseTcpClient();
			}
			if(this.tcpServer != null)
			{
				CloseTcpServer();
			}
		}

		/// <summary>
		/// close serial port
		/// </summary>
		private void CloseSerialPort()
		{
			try
			{
				this.serialPort.Close();
				// Nulling the field is what stops Send and Receive from routing to this transport.
				this.serialPort.Dispose();
				this.serialPort = null;

				this.appMain.LogMessage("[CLOSE OK] Serial Port\r\n");
			}
			catch(System.Exception)
			{
				this.appMain.LogMessage("[CLOSE ERROR] Serial Port\r\n");
			}
		}

		/// <summary>
		/// close UDP port
		/// </summary>
		private void CloseUdpClient()
		{
			try
			{
				this.udpClient.Close();
				this.udpClient = null;

				this.appMain.LogMessage("[CLOSE OK] UDP\r\n");
			}
			catch(System.Exception)
			{
				this.appMain.LogMessage("[CLOSE ERROR] UDP\r\n");
			}
		}

		/// <summary>
		/// close TCP Client
		/// </summary>
		private void CloseTcpClient()
		{
			try
			{
				// Closes the stream before the client that owns it.
				this.tcpStream.Close();
				this.tcpStream = null;
				this.tcpClient.Close();
				this.tcpClient = null;

				this.appMain.LogMessage("[CLOSE OK] TCP Client\r\n");
			}
			catch(System.Exception)
			{
				this.appMain.LogMessage("[CLOSE ERROR] TCP Client\r\n");
			}
		}

		/// <summary>
		/// close TCP Server
		/// </summary>
		private void CloseTcpServer()
		{
			try
			{
				// Stop releases only the listening socket; an accepted tcpClient is closed by its
				// own branch in Close.
				this.tcpServer.Stop();
				this.tcpServer = null;

				this.appMain.LogMessage("[CLOSE OK] TCP Server\r\n");
			}
			catch(System.Exception)
			{
				this.appMain.LogMessage("[CLOSE ERROR] TCP Server\r\n");
			}
		}

		/// <summary>
		/// accept client for tcp server
		/// </summary>
		/// <returns>Success or not</returns>
		private bool	acceptClient()
		{
			if(this.tcpServer == null)
			{
				return false;
			}
			// One client at a time: once one is held, later calls reuse it, and Send and Receive
			// reach it through their tcpClient branch before the tcpServer branch.
			if(this.tcpClient != null)
			{
				return true;
			}
			try
			{
				// Pending polls without blocking, so with no client waiting, Send and Receive
				// return at once instead of waiting inside AcceptTcpClient.
				if(! this.tcpServer.Pending())
				{
					return false;
				}
				this.tcpClient = this.tcpServer.AcceptTcpClient();
				this.tcpStream = this.tcpClient.GetStream();
				return true;
			}
			catch(System.Exception)
			{
			}
			// Reached when accepting or GetStream throws; this failure is not logged.
			return false;
		}

		/// <summary>
		/// Send
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="count">Length of Binary Data</param>
		/// <returns>Success or not</returns>
		public bool Send(byte[] buffer, int count)
		{
			// Does not check IsOpen; it routes by whichever transport field is non-null, in the
			// same order as Receive.
			if(this.serialPort != null)
			{
				return SendSerialPort(buffer, count);
			}
			else if(this.udpClient != null)
			{
				return SendUdpClient(buffer, count);
			}
			else if(this.tcpClient != null)
			{
				return SendTcpClient(buffer, count);
			}
			else if(this.tcpServer != null)
			{
				// In server mode, a send made before any client has connected returns false
				// without logging.
				if(! acceptClient())
				{
					return false;
				}
				return SendTcpClient(buffer, count);
			}
			return false;
		}

		/// <summary>
		/// Send - Serial Port
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="count">Length of Binary Data</param>
		/// <returns>Success or not</returns>
		private bool SendSerialPort(byte[] buffer, int count)
		{
			bool	result = true;
			try
			{
				this.serialPort.Write(buffer, 0, count);
			}
			catch(System.Exception)
			{
				result = false;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[SEND ERROR] Serial Port\r\n");
				}
			}
			return result;
		}

		/// <summary>
		/// Send - UDP
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="count">Length of Binary Data</param>
		/// <returns>Success or not</returns>
		private bool SendUdpClient(byte[] buffer, int count)
		{
			bool	result = true;
			try
			{
				// Fewer bytes sent than count is reported as a failure.
				if(this.udpClient.Send(buffer, count, this.commParams.Network.YouIpAdr, this.commParams.Network.YouPort) < count)
				{
					result = false;
				}
			}
			catch(System.Exception)
			{
				result = false;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[SEND ERROR] UDP\r\n");
				}
			}
			return result;
		}

		/// <summary>
		/// Send TCP
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="count">Length of Binary Data</param>
		/// <returns>Success or not</returns>
		private bool SendTcpClient(byte[] buffer, int count)
		{
			bool	result = true;
			try
			{
				this.tcpStream.Write(buffer, 0, count);
			}
			catch(System.Exception)
			{
				result = false;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[SEND ERROR] TCP\r\n");
				}
			}
			return result;
		}

		/// <summary>
		/// Receive
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="size">Length of Binary Data</param>
		/// <returns>Data length,error -1,not open 0</returns>
		public int Receive(byte[] buffer, int size)
		{
			// Returns 0 both when closed and when nothing arrived, so only errors are told apart
			// by -1.
			if(! this.IsOpen)
			{
				return 0;
			}
			if(this.serialPort != null)
			{
				return ReceiveSerialPort(buffer, size);
			}
			else if(this.udpClient != null)
			{
				return ReceiveUdpClient(buffer, size);
			}
			else if(this.tcpClient != null)
			{
				return ReceiveTcpClient(buffer, size);
			}
			else if(this.tcpServer != null)
			{
				// A listener with no connected client yet also yields 0.
				if(! acceptClient())
				{
					return 0;
				}
				return ReceiveTcpClient(buffer, size);
			}
			return 0;
		}

		/// <summary>
		/// receive serial port
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="size">Length of Binary Data</param>
		/// <returns>Data length,error -1</returns>
		public int ReceiveSerialPort(byte[] buffer, int size)
		{
			int	length = 0;
			try
			{
				// SerialPort.Read returns up to size bytes of buffered data; a timeout or a closed
				// port throws and turns into -1.
				length = this.serialPort.Read(buffer, 0, size);
			}
			catch(System.Exception)
			{
				length = -1;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[RCV ERROR] Serial Port\r\n");
				}
			}
			return length;
		}

		/// <summary>
		/// receive UDP line
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="size">Length of Binary Data</param>
		/// <returns>Data length,error -1</returns>
		public int ReceiveUdpClient(byte[] buffer, int size)
		{
			int	length = 0;
			try
			{
				IPEndPoint remoteEndpoint = null;
				// Blocks until a datagram arrives from any sender and fills remoteEndpoint with
				// the sender's address.
				byte[] receivedDatagramPacket = this.udpClient.Receive(ref remoteEndpoint);
				// Datagrams from any endpoint other than YouIpAdr:YouPort are dropped and 0 is
				// returned. YouIpAdr is parsed again on each call.
				if(IPAddress.Parse(this.commParams.Network.YouIpAdr).Equals(remoteEndpoint.Address)
					&&  this.commParams.Network.YouPort == remoteEndpoint.Port)
				{
					// Copies the smaller of size and the datagram length, and the rest of a longer
					// datagram is lost. Example: a 10-byte datagram with size 4 copies 4 bytes and
					// returns 4.
					length = (size > receivedDatagramPacket.Length) ? receivedDatagramPacket.Length : size;
					for(int i=0; i<length; i++)
					{
						buffer[i] = receivedDatagramPacket[i];
					}
				}
			}
			catch(System.Exception)
			{
				length = -1;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[RCV ERROR] UDP\r\n");
				}
			}
			return length;
		}

		/// <summary>
		/// receive TCP line
		/// </summary>
		/// <param name="buffer">Binary Data</param>
		/// <param name="size">Length of Binary Data</param>
		/// <returns>Data length,error -1</returns>
		public int ReceiveTcpClient(byte[] buffer, int size)
		{
			int	length = 0;
			try
			{
				// NetworkStream.Read blocks until data arrives and returns 0 once the remote side
				// has closed the connection; that 0 passes straight through to the caller.
				length = this.tcpStream.Read(buffer, 0, size);
			}
			catch(System.Exception)
			{
				length = -1;
				if(this.IsOpen)
				{
					this.appMain.LogMessage("[RCV ERROR] TCP\r\n");
				}
			}
			return length;
		}
	}
}
