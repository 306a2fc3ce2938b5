/*
 * Runs the serial exchange with a target device on three background tasks that share this object's
 * fields. The receive task appends incoming bytes to receiveBuff under rcvLock and signals
 * wakeupEvent once a reply looks complete. The timer task counts 50 ms ticks to start periodic
 * reads and to force a wakeup when a reply times out. The execute task waits on the event,
 * consumes buffered bytes, then sends the next monitor or dump command. commandSeq is 0 when ready
 * to send and 1 while awaiting a reply; Run supplies the port, list and window that every path
 * uses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
namespace MemMoni {
	class MemoryLoadTask {
		public int MonitorCycle { get; set; }
		public uint DumpAddress { get; set; }
		public int DumpSize { get; set; }
		public int DumpCount { get; set; }
		public int RcvTimeOut { get; set; }
		private MemMoni appMain;
		private CommPort commPort;
		/// <summary>
		/// Guards receiveBuff and rcvBufCount, which the receive, execute and timer tasks all
		/// touch.
		/// </summary>
		private readonly object rcvLock = new object();
		private MonitorList monitorList;
		private bool isRun;
		private Task<int> executeTask;
		private Task<int> receiveTask;
		private Task<int> timerTask;
		/// <summary>
		/// Starts with a count of 1, so one Signal sets it; a second Signal before Reset throws,
		/// which WakeupExecuteTask swallows.
		/// </summary>
		private readonly CountdownEvent wakeupEvent = new CountdownEvent(1);
		/// <summary>
		/// Received bytes beyond this many are dropped by the receive task.
		/// </summary>
		private const int MAXRCVBUFF = 8192;
		private byte[] receiveBuff;
		private int rcvBufCount;
		private bool monFlag;
		private bool repeatFlag;
		private int commandSeq;
		private int monitorCnt;
		private bool dumpFlag;
		/// <summary>
		/// Milliseconds since the last periodic read, advanced by TimerTask in CYCLE_TIME steps.
		/// </summary>
		private int MonCycleCnt;
		/// <summary>
		/// Milliseconds left before a pending reply is given up on; 0 means no timeout is running.
		/// </summary>
		private int RcvTimeCnt;
		/// <summary>
		/// With the defaults, 500 / 50 gives 10 ticks between periodic reads and 10 ticks of reply
		/// timeout.
		/// </summary>
		private const int CYCLE_TIME = 50;
		public MemoryLoadTask() {
			this.isRun = false;
			this.MonitorCycle = 500;
			this.DumpAddress = 0;
			this.DumpSize = 0;
			this.DumpCount = 0;
			this.MonCycleCnt = 0;
			this.RcvTimeOut = 500;
			this.RcvTimeCnt = 0;
			this.receiveBuff = new byte[MAXRCVBUFF];
			this.rcvBufCount = 0;
		}
		public void Run(MemMoni log_window, CommPort comm_port, MonitorList mon_list) {
			try {
				this.appMain = log_window;
				this.commPort = comm_port;
				this.monitorList = mon_list;
				// Set before the tasks start, or their loops would exit at once.
				this.isRun = true;
				this.executeTask = Task.Run(() => {return LoadExecuteTask();});
				this.receiveTask = Task.Run(() => {return DataReceiveTask();});
				this.timerTask = Task.Run(() => {return TimerTask();});
			} catch(System.Exception) {
			}
		}
		public void Terminate() {
			try {
				this.isRun = false;
				// Closing the port first lets a blocked Receive return, and the extra Signal frees
				// the execute task from Wait so it can see isRun false.
				if (this.commPort != null) { this.commPort.Close(); }
				this.WakeupExecuteTask();
				//待機していたスレッドが終了するまで待つ
				if (this.timerTask != null) { this.timerTask.Wait(); }
				if (this.receiveTask != null) { this.receiveTask.Wait(); }
				if (this.executeTask != null) { this.executeTask.Wait(); }
			} catch(System.Exception) {
			}
		}
		public void MemoryReadOnce() {
			try {
				// Restarts the monitor pass from the first entry of the monitor list and wakes the
				// execute task to send it.
				this.commandSeq = 0;
				this.monitorCnt = 0;
				this.monFlag = true;
				this.WakeupExecuteTask();
			} catch(System.Exception) {
			}
		}
		public void StartMemoryMonitor() {
			// Only arms the timer: the first read happens once MonCycleCnt reaches MonitorCycle,
			// by default after ten ticks.
			this.MonCycleCnt = 0;
			this.commandSeq = 0;
			this.repeatFlag = true;
		}
		public void StopMemoryMonitor() {
			this.commandSeq = 0;
			this.repeatFlag = false;
		}
		public void StartMemoryDump(uint addr, int size) {
			try {
				this.DumpAddress = addr;
				this.DumpSize = size;
				// DumpCount counts bytes received so far and is the offset of the next request.
				this.DumpCount = 0;
				this.dumpFlag = true;
				this.commandSeq = 0;
				this.WakeupExecuteTask();
			} catch(System.Exception) {
			}
		}
		public void StopMemoryDump() {
			this.commandSeq = 0;
			this.dumpFlag = false;
		}
		public void WakeupExecuteTask() {
			try {
				this.wakeupEvent.Signal();
			} catch(System.Exception) {
			}
		}
		private int LoadExecuteTask() {
			while(this.isRun) {
				//シグナルが来るまで待機する
				this.wakeupEvent.Wait();
				// Reset restores the count to 1 so the next Signal wakes the loop again.
				this.wakeupEvent.Reset();
				if (!isRun) { break; }
				//データを受信しているなら同期処理
				if (this.rcvBufCount > 0) {
					this.ExecuteDataReceive();
				}
				//メモリ情報取得中なら
				if (this.monFlag) {
					this.ExecuteMemoryMonitor();
				} else if(this.dumpFlag) {
					this.ExecuteMemoryDump();
				}
			}
			return 0;
		}
		private void ExecuteMemoryMonitor() {
			// Sends only when no reply is pending; in state 1 a wakeup just waits for
			// ReceiveMemoryMonitor.
			if ((this.commandSeq & 1) == 0) {
				if (this.monitorCnt >= this.monitorList.GetMonitorCount()) {
					this.monFlag = false;
					return;
				}
				//送信データ取出し
				byte[] command_data = this.monitorList.GetMonitorCommand(this.monitorCnt);
				if (command_data == null) {
					this.monFlag = false;
					return;
				}
				//受信タイマ開始
				this.RcvTimeCnt = 0;
				//データ送信
				this.commPort.Send(command_data, command_data.Length);
				// Invoke runs the logging on the window's UI thread and blocks this task until it
				// finishes.
				this.appMain.Invoke(new Action<byte[], int, bool>(this.OutputLog), command_data, command_data.Length, true);
				//シーケンス移行
				this.commandSeq = 1;
			}
		}
		/// <summary>
		/// Returns the number of bytes the parser consumed so ExecuteDataReceive can drop them; an
		/// empty parse result leaves commandSeq at 1, still awaiting the rest.
		/// </summary>
		private int ReceiveMemoryMonitor(byte[] buf, int size) {
			uint addr = 0;
			int used_len = 0;
			if ((this.commandSeq & 1) != 0) {
				//monitor_data(ex:メモリ情報のみ取出し)
				byte[] temp_buf = this.monitorList.ParseMemDump(buf, size, out used_len, out addr);
				//受信ログ出力
				this.OutputReceiveLog(used_len);
				if (temp_buf.Length == 0) {
					return used_len;
				}
				//受信データ通知
				this.appMain.Invoke(new Action<int, uint, byte[]>(this.appMain.NotifyMemoryMonitor), this.monitorCnt, addr, temp_buf);
				// After the last monitor entry, monFlag clears and the pass ends until
				// MemoryReadOnce starts another.
				this.monitorCnt++;
				if (this.monitorCnt >= this.monitorList.GetMonitorCount()) {
					this.monFlag = false;
				}
				//シーケンス移行
				this.commandSeq = 0;
				//受信タイマ停止
				this.RcvTimeCnt = 0;
			}
			return used_len;
		}
		private void ExecuteMemoryDump() {
			if ((this.commandSeq & 1) == 0) {
				//読取りサイズを合わせると16byteずつ読み込めます
				int read_len = this.monitorList.MaxReadSize;
				// An unaligned start reads only up to the next 16-byte boundary, e.g. address
				// 0x1004 gives 16 - 4 = 12 bytes, so the next request starts at 0x1010.
				if ((this.DumpAddress & 15) != 0) {
					read_len = 16 - (int)(this.DumpAddress & 15);
				}
				// A dump shorter than the chunk, e.g. 5 bytes, is requested in one piece.
				if (read_len > this.DumpSize) {
					read_len = this.DumpSize;
				}
				//受信タイマ開始
				this.RcvTimeCnt = 0;
				//送信
				this.SendDumpCommand(this.DumpAddress, read_len);
				//シーケンス移行
				this.commandSeq = 1;
			}
		}
		private void SendDumpCommand(uint addr, int size) {
			byte[] command_data = this.monitorList.GetMemoryReadCommand(addr, size);
			this.commPort.Send(command_data, command_data.Length);
			this.appMain.Invoke(new Action<byte[], int, bool>(this.OutputLog), command_data, command_data.Length, true);
		}
		private int ReceiveMemoryDump(byte[] buf, int size) {
			uint addr = 0;
			int used_len = 0;
			if ((this.commandSeq & 1) != 0) {
				//monitor_data(ex:メモリ情報のみ取出し)
				byte[] temp_buf = this.monitorList.ParseMemDump(buf, size, out used_len, out addr);
				//受信ログ出力
				this.OutputReceiveLog(used_len);
				if (temp_buf.Length == 0) {
					return used_len;
				}
				int read_len = temp_buf.Length;
				// Computed before DumpCount grows, so each chunk is reported at the address it was
				// requested from.
				uint read_addr = (uint)(this.DumpAddress + this.DumpCount);
				//受信データ通知
				this.appMain.Invoke(new Action<uint, byte[], int>(this.appMain.NotifyMemoryDump), read_addr, temp_buf, read_len);
				//残りのサイズを確認
				this.DumpCount += temp_buf.Length;
				// With MaxReadSize 16, a 40-byte dump at 0x1004 gets 12 bytes, then 16 at 0x1010,
				// then the remaining 12 at 0x1020, and DumpCount 40 ends it.
				if (this.DumpCount < this.DumpSize) {
					read_len = this.DumpSize - this.DumpCount;
					if (read_len > this.monitorList.MaxReadSize) {
						read_len = this.monitorList.MaxReadSize;
					}
					read_addr = (uint)(this.DumpAddress + this.DumpCount);
					//送信
					this.SendDumpCommand(read_addr, read_len);
					//シーケンス移行
					this.commandSeq = 1;
				} else {
					//ダンプ停止
					this.dumpFlag = false;
					//ダンプ終了通知
					this.appMain.Invoke(new Action<int>(this.appMain.NotifyEndOfMemoryDump), 0);
					//シーケンス移行
					this.commandSeq = 0;
				}
				//受信タイマ停止
				this.RcvTimeCnt = 0;
			}
			return used_len;
		}
		private void ExecuteDataReceive() {
			//バッファを処理した分消す
			lock (this.rcvLock) {
				int used_len = 0;
				// When FindCommand yields data, that data is sent on the port instead of parsing
				// the bytes as a read reply.
				byte[] command_data = this.monitorList.FindCommand(this.receiveBuff, this.rcvBufCount, ref used_len);
				if (command_data != null) {
					//送信
					this.commPort.Send(command_data, command_data.Length);
				} else if (this.monFlag) {
					used_len = this.ReceiveMemoryMonitor(this.receiveBuff, this.rcvBufCount);
				} else if(this.dumpFlag) {
					used_len = this.ReceiveMemoryDump(this.receiveBuff, this.rcvBufCount);
				} else {
					// With no read waiting, bytes that are no command are dropped, such as the
					// reply to a cancelled dump or an unknown line.
					used_len = this.rcvBufCount;
				}
				// Shifts the unconsumed tail to the front, e.g. 30 bytes with 20 used leaves 10
				// bytes starting at index 0.
				int copy = 0;
				for(int i=used_len; i<this.rcvBufCount; i++, copy++) {
					this.receiveBuff[copy] = this.receiveBuff[i];
				}
				this.rcvBufCount = copy;
			}
		}
		/// <summary>
		/// Logs the first len bytes of receiveBuff, the ones just consumed, before the caller
		/// shifts the buffer.
		/// </summary>
		private void OutputReceiveLog(int len) {
			if (len > 0) {
				byte[] temp_buf = new byte[len];
				Array.Copy(this.receiveBuff, temp_buf, len);
				this.appMain.Invoke(new Action<byte[], int, bool>(this.OutputLog), temp_buf, len, false);
			}
		}
		private int DataReceiveTask() {
			bool signal = false;
			while(this.isRun) {
				if (this.commPort.IsOpen) {
					//データ受信
					int rcv_size = 1024;
					byte[] rcv_buf = new byte[rcv_size];
					int read_len = this.commPort.Receive(rcv_buf, rcv_size);
					//受信エラーならリトライ
					if (read_len < 0) {
						if (!isRun) { break; }
						// A read ended by closing the port is no device error.
						if (!this.commPort.IsOpen) { continue; }
						//エラー処理
						this.appMain.Invoke(new Action<int>(this.appMain.NotifyDeviceError), 1);
						Thread.Sleep(10);
						continue;
					} else {
						//受信バッファ切り替え
						lock (this.rcvLock) {
							//保存バッファが他のタスクで使用中です
							int buf_idx = this.rcvBufCount;
							// Command[1] decides completion: text replies wake the executor on CR
							// or LF, fixed-length replies once the index reaches its Length, and
							// with no such command every byte wakes it.
							for (int i=0; i<read_len; i++,buf_idx++) {
								if (buf_idx >= MAXRCVBUFF) { break; }
								this.receiveBuff[buf_idx] = rcv_buf[i];
								if (this.monitorList.Command[1].IsAvail) {
									if (this.monitorList.Command[1].IsText) {
										if(rcv_buf[i] == 0x0d || rcv_buf[i] == 0x0a) {
											signal = true;
										}
									} else if (buf_idx >= this.monitorList.Command[1].Length) {
										signal = true;
									}
								} else {
									signal = true;
								}
							}
							//処理中に来た分はロストします
							this.rcvBufCount = buf_idx;
						}
						//受信用タイマセット
						this.RcvTimeCnt = this.RcvTimeOut;
						//CR+LFが来たら処理を行います
						if (signal) {
							this.RcvTimeCnt = 0;
							this.WakeupExecuteTask();
							signal = false;
						}
					}
				} else {
					Thread.Sleep(10);
					// While the port is closed, pending bytes are discarded so they are not parsed
					// later.
					this.rcvBufCount = 0;
				}
			}
			return 0;
		}
		/// <summary>
		/// Text mode writes the bytes as ASCII, otherwise as spaced hex pairs, e.g. 0x0D 0x0A
		/// becomes "0D 0A ".
		/// </summary>
		private void OutputLog(byte[] buf, int len, bool send) {
			string str = string.Format("[{0}] ({1}byte) ", send? "SND": "RCV", len);
			if((send && this.monitorList.SndDataMode) ||
			   (!send && this.monitorList.RcvDataMode)){
				str += System.Text.Encoding.ASCII.GetString(buf, 0, len);
				str += "\n";
			} else {
				for(int i=0; i<len; i++) {
					str += buf[i].ToString("X2");
					str += " ";
				}
				str += "\n";
			}
			this.appMain.LogMessage(str);
		}
		private int TimerTask() {
			while(this.isRun) {
				Thread.Sleep(CYCLE_TIME);
				this.MonCycleCnt += CYCLE_TIME;
				if (this.MonCycleCnt >= this.MonitorCycle) {
					this.MonCycleCnt = 0;
					if (this.repeatFlag) {
						//メモリ読込
						this.MemoryReadOnce();
					}
				}
				//受信逃がし
				if (this.RcvTimeCnt != 0) {
					this.RcvTimeCnt -= CYCLE_TIME;
					if (this.RcvTimeCnt <= 0) {
						this.RcvTimeCnt = 0;
						//文字列応答の場合は期待の文字を付加して強制的にシグナルを入れる
						if (this.monitorList.Command[1].IsText) {
							lock (this.rcvLock) {
								if (this.rcvBufCount < this.receiveBuff.Length-2) {
									this.receiveBuff[this.rcvBufCount++] = 0x0d;
									this.receiveBuff[this.rcvBufCount++] = 0x0a;
								}
							}
						}
						this.WakeupExecuteTask();
					}
				}
			}
			return 0;
		}
		/// <summary>
		/// Hex logging with a caller-chosen title in place of SND or RCV.
		/// </summary>
		private void OutputLogByteArray(byte[] buf, string title) {
			string str = string.Format("[{0}] ({1}byte) ", title, buf.Length);
			for(int i=0; i<buf.Length; i++) {
				str += buf[i].ToString("X2");
				str += " ";
			}
			str += "\n";
			this.appMain.LogMessage(str);
		}
	}
}
