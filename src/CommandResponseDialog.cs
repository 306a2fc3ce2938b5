/*
 * Edits a command and its expected response as byte arrays, shown either as escaped text or as
 * space-separated hex. OnLoad renders Command and Response into the two text boxes with
 * ShowCommandResponse, using IsText. OK reads the mode from the radio buttons, parses both boxes
 * back with GetCommandResponse and sets Result to OK. Switching the radio buttons does not
 * reformat the boxes, so the text is parsed under whichever mode is checked when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MemMoni 
{
	public class CommandResponseDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Return code
		/// </summary>
		public DialogResult Result 
		{
			// Starts as Cancel and becomes OK only in okButton_Click.
			get; set;
		}
		/// <summary>
		/// Command and Response is Text
		/// </summary>
		public bool	IsText;
		/// <summary>
		/// Command
		/// </summary>
		public byte[] Command;
		/// <summary>
		/// Response
		/// </summary>
		public byte[] Response;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox editRes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox editCmd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.RadioButton selTextMode;
		private System.Windows.Forms.RadioButton selBinaryMode;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CommandResponseDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.IsText = false;
			// Empty arrays rather than null, so ShowCommandResponse can read Length when the
			// caller sets nothing.
			this.Command= new byte[]{} ;
			this.Response= new byte[]{} ;
			InitializeComponent();
			this.Result = DialogResult.Cancel;
		}

		/// <summary>
		/// Event OnLoad
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void OnLoad(object sender, System.EventArgs e)
		{
			// Both buttons are set explicitly so that exactly one mode shows as checked before the
			// boxes are filled.
			this.selTextMode.Checked = this.IsText;
			this.selBinaryMode.Checked = ! this.IsText;

			ShowCommandResponse(this.editCmd, this.Command);
			ShowCommandResponse(this.editRes, this.Response);
		}

		/// <summary>
		/// Event Binary Mode Checked Changed.
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void selBinaryMode_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Event Text Mode Checked Changed.
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void selTextMode_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Show Command or Response
		/// </summary>
		/// <param name="box">TextBox</param>
		/// <param name="buf">Binary Data</param>
		void ShowCommandResponse(TextBox box, byte[] buf)
		{
			// Text mode escapes newline, carriage return, tab and backslash, and writes bytes 0x20
			// through 0x7F as characters. Binary mode writes each byte as two hex digits followed
			// by a space. Example: {0x41, 0x0A} gives "A\n" in text mode and "41 0A " in binary
			// mode.
			string txt = "";
			if(this.IsText)
			{
				for(int i=0; i<buf.Length; i++)
				{
					byte	b = buf[i];
					switch(b)
					{
						case 0x0A: txt += "\\n"; break;
						case 0x0D: txt += "\\r"; break;
						case 0x09: txt += "\\t"; break;
						case 0x5C: txt += "\\\\"; break;
						default:
						{
							// Control bytes and bytes above 0x7F appear as \x plus two hex digits.
							// For example, 0x1B becomes \x1B.
							if(b < 0x20 || 0x7F < b)
							{
								txt += "\\x";
								txt += b.ToString("X2");
							}
							else
							{
								txt += ((char)b).ToString();
							}
							break;
						}
					}
				}
			}
			else
			{
				for(int i=0; i<buf.Length; i++)
				{
					txt += buf[i].ToString("X2");
					txt += " ";
				}
			}
			box.Text = txt;
		}

		/// <summary>
		/// Get Command or Response
		/// </summary>
		/// <param name="text">Text</param>
		/// <returns>Binary Data</returns>
		byte[] GetCommandResponse(string text)
		{
			// Inverse of ShowCommandResponse, choosing its format by the current IsText, so
			// okButton_Click has to set IsText before calling it.
			System.Collections.Generic.List<byte> lb = new System.Collections.Generic.List<byte>();
			if(this.IsText)
			{
				for(int i=0; i<text.Length; i++)
				{
					char c = text[i];
					if('\\' == c)		// escape sequence
					{
						i++;
						// A backslash at the very end of the text is kept as a literal 0x5C.
						if(i >= text.Length)
						{
							lb.Add(0x5C);
							break;
						}
						c = text[i];
						switch(c)
						{
							case 'n': lb.Add(0x0A); break;
							case 'r': lb.Add(0x0D); break;
							case 't': lb.Add(0x09); break;
							case '\\': lb.Add(0x5C); break;
							case 'x':
							{
								int	ord = 0;
								int	last = i + 2;
								// Reads at most two hex digits, as ShowCommandResponse writes them,
								// so \x1BA gives 0x1B and then 'A'. A \x with no digits adds 0x00.
								for(int j=i+1; j<text.Length && j<=last; j++)
								{
									c = text[j];
									if('0'<=c && c<='9')
									{
										// Example: for "\x1b", '1' gives ord 1 and 'b' then gives
										// 0x1B. Each digit advances i, so the outer loop resumes
										// after the digits.
										ord = (ord<<4) + (c-'0');
										i++;
										continue;
									}
									if('A'<=c && c<='F')
									{
										ord = (ord<<4) + (c-'A' + 10);
										i++;
										continue;
									}
									if('a'<=c && c<='f')
									{
										ord = (ord<<4) + (c-'a' + 10);
										i++;
										continue;
									}
									break;
								}
								lb.Add((byte)ord);
								break;
							}
							// An unknown escape keeps only the character, so "\q" yields 'q' and
							// the backslash is dropped.
							default: lb.Add((byte)c); break;
						}
					}
					else
					{
						// The char is narrowed to its low byte, so ASCII input maps one to one.
						lb.Add((byte)c);
					}
				}
			}
			else
			{
				try
				{
					// Splits on single spaces; empty pieces from repeated or trailing spaces, such
					// as the trailing space ShowCommandResponse writes, are skipped below.
					string[] sa = text.Split(new char[]{' '});
					foreach(var str in sa)
					{
						if(! string.IsNullOrEmpty(str))
						{
							// A token that is not hex, or that overflows Int32, throws and ends
							// parsing, while the bytes already parsed are kept: "41 ZZ 42" gives
							// {0x41}. A larger hex value such as "1FF" is narrowed to 0xFF.
							lb.Add((byte)System.Convert.ToInt32(str, 16));
						}
					}
				}
				catch(System.Exception)
				{
				}
			}
			return lb.ToArray();
		}

		/// <summary>
		/// Event OK Button Click
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void okButton_Click(object sender, System.EventArgs e)
		{
			// Must come before the two parses below, which read IsText.
			this.IsText = this.selTextMode.Checked;
			this.Command = GetCommandResponse(editCmd.Text);
			this.Response = GetCommandResponse(editRes.Text);

			this.Result = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Event Cancel Button Click
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベント データ</param>
		void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Result = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandResponseDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.selTextMode = new System.Windows.Forms.RadioButton();
			this.selBinaryMode = new System.Windows.Forms.RadioButton();
			this.editRes = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.editCmd = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.selTextMode);
			this.groupBox1.Controls.Add(this.selBinaryMode);
			this.groupBox1.Controls.Add(this.editRes);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.editCmd);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// selTextMode
			// 
			resources.ApplyResources(this.selTextMode, "selTextMode");
			this.selTextMode.Name = "selTextMode";
			this.selTextMode.TabStop = true;
			this.selTextMode.UseVisualStyleBackColor = true;
			this.selTextMode.CheckedChanged += new System.EventHandler(this.selTextMode_CheckedChanged);
			// 
			// selBinaryMode
			// 
			resources.ApplyResources(this.selBinaryMode, "selBinaryMode");
			this.selBinaryMode.Name = "selBinaryMode";
			this.selBinaryMode.TabStop = true;
			this.selBinaryMode.UseVisualStyleBackColor = true;
			this.selBinaryMode.CheckedChanged += new System.EventHandler(this.selBinaryMode_CheckedChanged);
			// 
			// editRes
			// 
			resources.ApplyResources(this.editRes, "editRes");
			this.editRes.Name = "editRes";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// editCmd
			// 
			resources.ApplyResources(this.editCmd, "editCmd");
			this.editCmd.Name = "editCmd";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// CommandResponseDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommandResponseDialog";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
