/*
 * Holds one monitoring session: a list of memory addresses to watch, a symbol table, three command
 * templates (memory read command, read response, memory write command) and a table of canned
 * command/response pairs, with IsDirty tracking unsaved edits. OpenMonitorFile and SaveMonitorFile
 * move all of this to and from an XML document rooted at MemMoni_Setting. GetCommand builds a
 * request frame by copying a template and writing address, size or data fields at each item's
 * offset, in ASCII or binary form. ParseMemDump reads text responses line by line, checks each
 * line's fixed bytes against the response template using the mask built by CheckValidCommand, and
 * decodes hex fields into bytes. FindCommand looks an incoming frame up in the canned pairs and
 * returns the stored reply.
 */
#pragma warning disable IDE0063
#pragma warning disable IDE0090
#pragma warning disable IDE0160
#pragma warning disable IDE0290
#pragma warning disable IDE1006
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace MemMoni
{
    // モニターリスト情報
    public class MonitorList
    {
        // ファイル名
        public string Filename { get; set; }

        // サイクルタイム
        public int CycleTime { get; set; }

        // 変更有無
        public bool IsDirty { get; set; }

        // エンディアン(True:LSB->MSB,False:MSB->LSB)
        public bool Endian { get; set; }

        // バイト境界
        public int Boundary { get; set; }

        // 送信データの表示
        public bool SndDataMode { get; set; }

        // 受信データの表示
        public bool RcvDataMode { get; set; }

        // 最大読み出しサイズ
        public int MaxReadSize { get; set; }

        // シンボル情報の有無
        public bool IsSymbolFile { get; set; }

        // モニターリスト
        private List<MonAddr> monList = new();

        // シンボルリスト
        public SymbolList Symbols = new();

        // コマンド
        public CmdInfo[] Command = new CmdInfo[3];

        // コマンド応答リスト
        public List<CmdRes> CmdResList = new();

        /*===========================================*/
        // 初期化
        /*===========================================*/
        public MonitorList()
        {
            // All defaults come from Clear, so a new instance and a cleared one start from the
            // same state: 1000 ms cycle, boundary 1, 16-byte reads and no file name.
            Clear();
        }

        // モニターアドレスを消去
        public void Clear()
        {
            // An empty Filename makes OpenMonitorFile and SaveMonitorFile return false when they
            // are also called without a name.
            Filename = string.Empty;
            CycleTime = 1000;
            IsDirty = false;
            // 表示部
            Endian = true;
            Boundary = 1;
            SndDataMode = false;
            RcvDataMode = true;
            MaxReadSize = 16;
            IsSymbolFile = false;
            // モニターリスト
            monList.Clear();
            Symbols.Clear();
            CmdResList.Clear();
            // Each slot is replaced with a new object rather than reset, so a CmdInfo reference
            // taken before Clear still points at the old object. Slot 0 is the read command, 1 its
            // response and 2 the write command, following how OpenMonitorFile fills them.
            for (var i = 0; i < 3; i++)
            {
                Command[i] = new();
            }
        }

        // モニターリストをクリアする(オンメモリのみ)
        public void ClearMonitor()
        {
            // IsDirty is set only when entries were actually removed, so clearing an empty list
            // does not mark the session as changed.
            if (monList.Count > 0)
            {
                monList.Clear();
                IsDirty = true;
            }
        }

        // モニターアドレスを追加
        public void Add(MonAddr new_adr)
        {
            // No duplicate or range check is made; the same address may be added any number of
            // times.
            monList.Add(new_adr);
            IsDirty = true;
        }

        // モニターアドレスを変更
        public bool Update(int num, MonAddr new_adr)
        {
            // Out-of-range indexes return false and leave IsDirty untouched. The stored object is
            // updated field by field rather than replaced, so a reference obtained from
            // GetMonitorAddress sees the new values; Value is not copied.
            if ((num < 0) || (num >= monList.Count))
            {
                return false;
            }
            monList[num].Symbol = new_adr.Symbol;
            monList[num].Address = new_adr.Address;
            monList[num].Size = new_adr.Size;
            monList[num].Comment = new_adr.Comment;
            IsDirty = true;
            return true;
        }

        // モニターアドレスを削除
        public bool Delete(int num)
        {
            if ((num < 0) || (num >= monList.Count))
            {
                return false;
            }
            // Removing shifts every later entry down by one, so an index a caller holds for a
            // later entry now refers to the entry after it.
            monList.RemoveAt(num);
            IsDirty = true;
            return true;
        }

        // モニターリストに保持しているデータ数を返す
        public int GetMonitorCount()
        {
            return monList.Count;
        }

        // モニターリストから指定位置のモニターアドレスを返す
        public MonAddr GetMonitorAddress(int num)
        {
            // The stored object itself is returned, so edits made through it change the list
            // without setting IsDirty; null means the index is outside 0 to Count-1.
            if ((0 <= num) && (num < monList.Count))
            {
                return monList[num];
            }
            return null;
        }

        // サイクル時間の設定
        public void SetCycleTime(int cycle)
        {
            // Values outside 500 to 10000 are ignored without any error, and setting the current
            // value again does not mark the session dirty; for example 300 leaves CycleTime as is,
            // while 2000 after 1000 sets IsDirty.
            if ((cycle < 500) || (cycle > 10000))
            {
                return;
            }
            if (cycle != CycleTime)
            {
                CycleTime = cycle;
                IsDirty = true;
            }
        }

        /*===========================================*/
        // モニターファイルの読み書き(XML)
        /*===========================================*/

        // モニターファイルを開く
        public bool OpenMonitorFile(string? filename)
        {
            // モニターリストをクリア
            monList.Clear();
            // ファイル名
            if (string.IsNullOrEmpty(filename))
            {
                // The monitor list has already been emptied above, so a call that returns false
                // here, or fails later, leaves the list empty while the other settings keep their
                // earlier values until the load reaches them.
                if (string.IsNullOrEmpty(Filename))
                {
                    return false;
                }
                // 保存しているファイル名を使用
                filename = Filename;
            }
            try
            {
                // With XmlResolver set to null the document loads without resolving external
                // resources it refers to, such as external DTDs or entities.
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(filename);
                var root = doc.SelectSingleNode("MemMoni_Setting");
                if (root == null)
                {
                    return false;
                }
                // Out-of-range values fall back to defaults rather than failing the load: a cycle
                // time of 200 becomes 1000, a boundary of 8 becomes 1, and a max read size of 0 or
                // less becomes 1.
                CycleTime = XmlHelper.LoadInt(root, "cycle_time", 1000);
                if ((CycleTime < 500) || (CycleTime > 10000))
                {
                    CycleTime = 1000;
                }
                Endian = XmlHelper.LoadBool(root, "endian", true);
                Boundary = XmlHelper.LoadInt(root, "boundary", 1);
                if ((Boundary < 1) || (Boundary > 4))
                {
                    Boundary = 1;
                }
                MaxReadSize = XmlHelper.LoadInt(root, "max_read_size", 16);
                if (MaxReadSize < 1)
                {
                    MaxReadSize = 1;
                }
                // シンボル情報
                IsSymbolFile = Symbols.LoadSymbolInfo(doc, root);
                // Symbols are loaded before the monitor entries so each entry's symbol can be
                // resolved to an address. Add marks the list dirty for each entry, which is undone
                // when IsDirty is reset after a successful load.
                foreach (XmlNode nod in root.SelectNodes("monitor_list/mon_addr"))
                {
                    // Address and size go through int and are cast to uint without checking, so a
                    // negative number in the file, as SaveMonitorFile writes for addresses from
                    // 0x80000000 up, comes back as the same bit pattern; -2147483648 becomes
                    // 0x80000000.
                    var addr = new MonAddr
                    {
                        Symbol = XmlHelper.LoadText(nod, "symbol", ""),
                        Address = (uint)XmlHelper.LoadInt(nod, "address", 0),
                        Size = (uint)XmlHelper.LoadInt(nod, "size", 1),
                        Comment = XmlHelper.LoadText(nod, "comment", ""),
                        Value = 0
                    };
                    // シンボルを優先する
                    if (!string.IsNullOrEmpty(addr.Symbol))
                    {
                        var symAddr = Symbols.GetSymbolAddress(addr.Symbol);
                        // uint.MaxValue means the symbol was not found, and the stored address is
                        // kept.
                        if (symAddr != uint.MaxValue)
                        {
                            addr.Address = symAddr;
                        }
                    }
                    Add(addr);
                }
                // The command items of an earlier load are dropped, so a file opened again does
                // not add its items twice.
                for (var i = 0; i < 3; i++)
                {
                    Command[i].ItemList.Clear();
                }
                // Command[0] and Command[1] come from the command and response children of
                // mem_read; a missing element marks the slot unavailable but leaves its other
                // fields as they were.
                var mem_read = root.SelectSingleNode("mem_read");
                if (mem_read != null)
                {
                    var cmd_info = mem_read.SelectSingleNode("command");
                    if (cmd_info != null)
                    {
                        Command[0].IsAvail = true;
                        Command[0].IsText = XmlHelper.LoadBool(cmd_info, "text_mode", true);
                        Command[0].Length = XmlHelper.LoadInt(cmd_info, "cmd_length", 0);
                        var str = XmlHelper.LoadText(cmd_info, "cmd_data", "");
                        Command[0].Format = StringToByte(str);
                        // Each item's endian flag defaults to the file-level Endian read above
                        // when the item gives none. Item types follow GetCommand: 0 address, 1
                        // size, 2 data.
                        foreach (XmlNode n in cmd_info.SelectNodes("cmd_item_list/item"))
                        {
                            var item = new CmdItem
                            {
                                IsHex = XmlHelper.LoadBool(n, "is_hex", true),
                                Endian = XmlHelper.LoadBool(n, "endian", Endian),
                                Type = XmlHelper.LoadInt(n, "type", 0),
                                Offset = XmlHelper.LoadInt(n, "offset", 0),
                                Length = XmlHelper.LoadInt(n, "length", 1)
                            };
                            Command[0].ItemList.Add(item);
                        }
                    }
                    else
                    {
                        Command[0].IsAvail = false;
                    }
                    var res_info = mem_read.SelectSingleNode("response");
                    if (res_info != null)
                    {
                        Command[1].IsAvail = true;
                        Command[1].IsText = XmlHelper.LoadBool(res_info, "text_mode", true);
                        Command[1].IsTrim = XmlHelper.LoadBool(res_info, "skip_space", false);
                        Command[1].Length = XmlHelper.LoadInt(res_info, "res_length", 0);
                        var str = XmlHelper.LoadText(res_info, "res_data", "");
                        Command[1].Format = StringToByte(str);
                        foreach (XmlNode n in res_info.SelectNodes("res_item_list/item"))
                        {
                            var item = new CmdItem
                            {
                                IsHex = XmlHelper.LoadBool(n, "is_hex", true),
                                Endian = XmlHelper.LoadBool(n, "endian", Endian),
                                Type = XmlHelper.LoadInt(n, "type", 0),
                                Offset = XmlHelper.LoadInt(n, "offset", 0),
                                Length = XmlHelper.LoadInt(n, "length", 1)
                            };
                            Command[1].ItemList.Add(item);
                        }
                        // Only the response slot gets its comparison mask here, which ParseMemDump
                        // relies on through CheckCommandFormat.
                        CheckValidCommand(1);
                    }
                    else
                    {
                        Command[1].IsAvail = false;
                    }
                }
                else
                {
                    Command[0].IsAvail = false;
                    Command[1].IsAvail = false;
                }
                // mem_write
                var mem_write = root.SelectSingleNode("mem_write");
                // Command[2] is read the same way as the read command, from mem_write/command, and
                // no mask is built for it here.
                if (mem_write != null)
                {
                    var cmd_info = mem_write.SelectSingleNode("command");
                    if (cmd_info != null)
                    {
                        Command[2].IsAvail = true;
                        Command[2].IsText = XmlHelper.LoadBool(cmd_info, "text_mode", true);
                        Command[2].Length = XmlHelper.LoadInt(cmd_info, "cmd_length", 0);
                        var str = XmlHelper.LoadText(cmd_info, "cmd_data", "");
                        Command[2].Format = StringToByte(str);
                        foreach (XmlNode n in cmd_info.SelectNodes("cmd_item_list/item"))
                        {
                            var item = new CmdItem
                            {
                                IsHex = XmlHelper.LoadBool(n, "is_hex", true),
                                Endian = XmlHelper.LoadBool(n, "endian", Endian),
                                Type = XmlHelper.LoadInt(n, "type", 0),
                                Offset = XmlHelper.LoadInt(n, "offset", 0),
                                Length = XmlHelper.LoadInt(n, "length", 1)
                            };
                            Command[2].ItemList.Add(item);
                        }
                    }
                    else
                    {
                        Command[2].IsAvail = false;
                    }
                }
                else
                {
                    Command[2].IsAvail = false;
                }
                // The canned pairs replace any earlier list; each text_mode flag defaults to
                // false, unlike the command templates, which default to text.
                CmdResList.Clear();
                var cmd_res = root.SelectNodes("cmd_res/item");
                if (cmd_res != null)
                {
                    foreach (XmlNode n in cmd_res)
                    {
                        var res = new CmdRes
                        {
                            IsText = XmlHelper.LoadBool(n, "text_mode", false)
                        };
                        var str = XmlHelper.LoadText(n, "cmd_data", "");
                        res.Command = StringToByte(str);
                        str = XmlHelper.LoadText(n, "res_data", "");
                        res.Response = StringToByte(str);
                        CmdResList.Add(res);
                    }
                }
                // Filename and a clean IsDirty are set only after everything has parsed, so a
                // failed load keeps the old file name.
                Filename = filename;
                IsDirty = false;
                return true;
            }
            catch (Exception)
            {
            }
            // Any exception from loading or parsing, such as a missing file or malformed XML, ends
            // in false; fields assigned before the failure keep their new values.
            return false;
        }

        // モニターファイルを保存する
        public bool SaveMonitorFile(string? filename)
        {
            // ファイル名
            if (string.IsNullOrEmpty(filename))
            {
                if (string.IsNullOrEmpty(Filename))
                {
                    return false;
                }
                // 保存しているファイル名を使用
                filename = Filename;
            }
            try
            {
                // The document is built with the same element names and layout that
                // OpenMonitorFile reads, so a saved file reopens to the same settings, list and
                // commands.
                var doc = new XmlDocument();
                var root = doc.CreateElement("MemMoni_Setting");
                doc.AppendChild(root);
                XmlHelper.SaveInt(doc, root, "cycle_time", CycleTime);
                XmlHelper.SaveBool(doc, root, "endian", Endian);
                XmlHelper.SaveInt(doc, root, "boundary", Boundary);
                XmlHelper.SaveInt(doc, root, "max_read_size", MaxReadSize);
                // シンボル情報
                Symbols.SaveSymbolInfo(doc, root);
                var mon_list = doc.CreateElement("monitor_list");
                root.AppendChild(mon_list);
                foreach (var addr in monList)
                {
                    var mon_addr = doc.CreateElement("mon_addr");
                    mon_list.AppendChild(mon_addr);
                    XmlHelper.SaveText(doc, mon_addr, "symbol", addr.Symbol);
                    // Address and size are cast to int without checking, so values from 0x80000000
                    // up are written as negative numbers and restored by the uint cast on load.
                    XmlHelper.SaveInt(doc, mon_addr, "address", (int)addr.Address);
                    XmlHelper.SaveInt(doc, mon_addr, "size", (int)addr.Size);
                    XmlHelper.SaveText(doc, mon_addr, "comment", addr.Comment);
                }
                // The mem_read element is written when either the read command or its response is
                // available, and each child only for its own available slot, matching how
                // OpenMonitorFile marks a missing child unavailable.
                if (Command[0].IsAvail || Command[1].IsAvail)
                {
                    var memRead = doc.CreateElement("mem_read");
                    root.AppendChild(memRead);
                    if (Command[0].IsAvail)
                    {
                        var cmd_info = doc.CreateElement("command");
                        memRead.AppendChild(cmd_info);
                        XmlHelper.SaveBool(doc, cmd_info, "text_mode", Command[0].IsText);
                        // Only the first Length bytes of Format are written as hex, so Format must
                        // hold at least that many bytes, otherwise ByteToString throws and the
                        // save returns false.
                        XmlHelper.SaveText(doc, cmd_info, "cmd_data", ByteToString(Command[0].Format, Command[0].Length));
                        XmlHelper.SaveInt(doc, cmd_info, "cmd_length", Command[0].Length);
                        var item_list = doc.CreateElement("cmd_item_list");
                        cmd_info.AppendChild(item_list);
                        foreach (var item in Command[0].ItemList)
                        {
                            var info = doc.CreateElement("item");
                            item_list.AppendChild(info);
                            XmlHelper.SaveBool(doc, info, "is_hex", item.IsHex);
                            XmlHelper.SaveBool(doc, info, "endian", item.Endian);
                            XmlHelper.SaveInt(doc, info, "type", item.Type);
                            XmlHelper.SaveInt(doc, info, "offset", item.Offset);
                            XmlHelper.SaveInt(doc, info, "length", item.Length);
                        }
                    }
                    // response
                    if (Command[1].IsAvail)
                    {
                        var res_info = doc.CreateElement("response");
                        memRead.AppendChild(res_info);
                        XmlHelper.SaveBool(doc, res_info, "text_mode", Command[1].IsText);
                        XmlHelper.SaveBool(doc, res_info, "skip_space", Command[1].IsTrim);
                        XmlHelper.SaveText(doc, res_info, "res_data", ByteToString(Command[1].Format, Command[1].Length));
                        XmlHelper.SaveInt(doc, res_info, "res_length", Command[1].Length);
                        var item_list = doc.CreateElement("res_item_list");
                        res_info.AppendChild(item_list);
                        foreach (var item in Command[1].ItemList)
                        {
                            var info = doc.CreateElement("item");
                            item_list.AppendChild(info);
                            XmlHelper.SaveBool(doc, info, "is_hex", item.IsHex);
                            XmlHelper.SaveBool(doc, info, "endian", item.Endian);
                            XmlHelper.SaveInt(doc, info, "type", item.Type);
                            XmlHelper.SaveInt(doc, info, "offset", item.Offset);
                            XmlHelper.SaveInt(doc, info, "length", item.Length);
                        }
                    }
                }
                // mem write
                if (Command[2].IsAvail)
                {
                    // The write command is saved only when Command[2] is available; otherwise no
                    // mem_write element appears and loading marks the slot unavailable.
                    var mem_write = doc.CreateElement("mem_write");
                    root.AppendChild(mem_write);
                    var cmd_info = doc.CreateElement("command");
                    mem_write.AppendChild(cmd_info);
                    XmlHelper.SaveBool(doc, cmd_info, "text_mode", Command[2].IsText);
                    XmlHelper.SaveText(doc, cmd_info, "cmd_data", ByteToString(Command[2].Format, Command[2].Length));
                    XmlHelper.SaveInt(doc, cmd_info, "cmd_length", Command[2].Length);
                    var item_list = doc.CreateElement("cmd_item_list");
                    cmd_info.AppendChild(item_list);
                    foreach (var item in Command[2].ItemList)
                    {
                        var info = doc.CreateElement("item");
                        item_list.AppendChild(info);
                        XmlHelper.SaveBool(doc, info, "is_hex", item.IsHex);
                        XmlHelper.SaveBool(doc, info, "endian", item.Endian);
                        XmlHelper.SaveInt(doc, info, "type", item.Type);
                        XmlHelper.SaveInt(doc, info, "offset", item.Offset);
                        XmlHelper.SaveInt(doc, info, "length", item.Length);
                    }
                }
                // The cmd_res element is left out when there are no pairs; loading then finds no
                // items and leaves CmdResList empty.
                if (CmdResList.Count > 0)
                {
                    var cmd_res = doc.CreateElement("cmd_res");
                    root.AppendChild(cmd_res);
                    foreach (var res in CmdResList)
                    {
                        var info = doc.CreateElement("item");
                        cmd_res.AppendChild(info);
                        XmlHelper.SaveBool(doc, info, "text_mode", res.IsText);
                        XmlHelper.SaveText(doc, info, "cmd_data", ByteToString(res.Command, res.Command.Length));
                        XmlHelper.SaveText(doc, info, "res_data", ByteToString(res.Response, res.Response.Length));
                    }
                }
                // The file is written before Filename and IsDirty change, so a failed write leaves
                // both as they were.
                doc.Save(filename);
                Filename = filename;
                IsDirty = false;
                return true;
            }
            catch (Exception)
            {
            }
            // Errors from building or writing the document end in false without an exception
            // reaching the caller.
            return false;
        }

        // StringToByte
        private byte[] StringToByte(string hex)
        {
            // Each hex digit adds a nibble and every second character emits a byte, so "1A2F"
            // gives 0x1A, 0x2F. Characters that are not hex digits add a zero nibble but still
            // count, and a trailing odd digit is dropped: "1A2" gives just 0x1A.
            var ary = new List<byte>();
            var asc = Encoding.GetEncoding("ascii").GetBytes(hex);
            var val = (byte)0;
            for (var i = 0; i < asc.Length; i++)
            {
                char ch = (char)asc[i];
                if ((0x30 <= ch) && (ch <= 0x39))
                {
                    val |= (byte)((ch - 0x30) & 0x0f);
                }
                else if ((0x41 <= ch) && (ch <= 0x46))
                {
                    val |= (byte)(((ch - 0x41 + 10)) & 0x0f);
                }
                else if ((0x61 <= ch) && (ch <= 0x66))
                {
                    val |= (byte)(((ch - 0x61 + 10)) & 0x0f);
                }
                // Odd positions complete a byte; the shift that follows leaves the reset val at
                // zero, while after an even position it moves the first nibble into the high half.
                if ((i & 1) == 1)
                {
                    ary.Add(val);
                    val = 0;
                }
                val <<= 4;
            }
            return ary.ToArray();
        }

        // ByteToString
        private string ByteToString(byte[] bin, int size)
        {
            // Writes two uppercase hex digits per byte for the first size bytes, high nibble
            // first, so { 0x1A, 0x05 } with size 2 gives "1A05" and size 0 gives an empty string;
            // size must not exceed the length of bin.
            var hex = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            var asc = new byte[size * 2];
            var idx = 0;
            for (var i = 0; i < size; i++)
            {
                int n = bin[i];
                asc[idx++] = (byte)hex[(n >> 4) & 15];
                asc[idx++] = (byte)hex[n & 15];
            }
            return Encoding.GetEncoding("ascii").GetString(asc, 0, idx);
        }

        /*===========================================*/
        // コマンド作成
        /*===========================================*/
        // メモリ書き込みコマンドの生成
        public byte[] GetWriteCommand(uint addr, uint size, uint data)
        {
            // The value is split into four bytes, most significant first, so 0x11223344 becomes 11
            // 22 33 44; data items of the write template take bytes from this array in the order
            // GetCommand walks it.
            var buf = new List<byte>();
            for (var i = 0; i < 4; i++)
            {
                buf.Add((byte)((data >> (24 - (i * 8))) & 0xFF));
            }
            return GetCommand(addr, (int)size, buf.ToArray(), Command[2].IsText, Command[2].Format, Command[2].Length, Command[2].ItemList);
        }

        // モニター用読み出しコマンドの生成
        public byte[] GetMonitorCommand(int num)
        {
            // Out-of-range indexes return null; otherwise the entry's address and size fill the
            // read command template in Command[0].
            if ((num < 0) || (num >= monList.Count))
            {
                return null;
            }
            var addr = monList[num];
            return GetMemoryReadCommand(addr.Address, (int)addr.Size);
        }

        // メモリダンプコマンドの作成
        public byte[] GetMemoryReadCommand(uint addr, int size)
        {
            // Uses the read command template in Command[0]; the overload below accepts any
            // template.
            return GetMemoryReadCommand(addr, size, Command[0]);
        }

        // メモリダンプコマンドの作成
        public byte[] GetMemoryReadCommand(uint addr, int size, CmdInfo info)
        {
            // Null data is passed, so data items (type 2) of the template are left as template or
            // space bytes.
            return GetCommand(addr, size, null, info.IsText, info.Format, info.Length, info.ItemList);
        }

        // コマンドの作成
        public byte[] GetCommand(uint addr, int size, byte[] data, bool is_text, byte[] cmd_fmt, int cmd_len, List<CmdItem> item_list)
        {
            // The frame is as long as the template or the furthest item end, whichever is larger;
            // text items take two characters per byte. For example cmd_len 4 with a text item at
            // offset 4 of length 4 gives 4 + 8 = 12 bytes.
            var cmdLen = cmd_len;
            foreach (var item in item_list)
            {
                var length = item.Offset + (is_text ? (item.Length << 1) : item.Length);
                if (cmdLen < length)
                {
                    cmdLen = length;
                }
            }
            // When neither the template nor any item has a length, an empty frame is returned.
            if (cmdLen == 0)
            {
                return [];
            }
            // コマンド生成
            var buf = Enumerable.Repeat((byte)0x20, cmdLen).ToArray();
            // The frame starts as all spaces, then the first cmd_len template bytes are copied in,
            // so bytes past the template that no item fills stay spaces; cmd_fmt must hold at
            // least cmd_len bytes.
            if ((cmd_fmt != null) && (cmd_len > 0))
            {
                Array.Copy(cmd_fmt, buf, cmd_len);
            }
            // pos is a read position in data shared by all data items, so several data items
            // consume successive parts of one data array.
            var pos = 0;
            foreach (var item in item_list)
            {
                if (is_text)
                {
                    // Item types other than 0, 1 and 2 write nothing in either mode and leave the
                    // frame as built.
                    switch (item.Type)
                    {
                        case 0: // Address
                            SetDataText(buf, item.Offset, item.Length, addr, item.IsHex);
                            break;
                        case 1: // Size
                            SetDataText(buf, item.Offset, item.Length, (uint)size, item.IsHex);
                            break;
                        case 2: // Data
                            // Without data the item is skipped and its field keeps the template or
                            // space bytes.
                            if ((data == null) || (data.Length == 0))
                            {
                                continue;
                            }
                            var newVal = 0U;
                            var dLen = item.Length;
                            // Forward order takes item.Length bytes from pos upward, most
                            // significant first; with data 11 22 33 44 two 2-byte items give
                            // 0x1122 then 0x3344, and a third starts over at 0x1122 because pos
                            // has reached the end. Bytes past the end are not added, so a 4-byte
                            // item at pos 2 yields 0x3344.
                            if (item.Endian)
                            {
                                if (pos >= data.Length)
                                {
                                    pos = 0;
                                }
                                for (var j = 0; j < dLen; j++)
                                {
                                    if ((pos + j) >= data.Length)
                                    {
                                        break;
                                    }
                                    newVal = (newVal << 8) + (uint)(data[pos + j] & 0xFF);
                                }
                                pos += dLen;
                            }
                            else
                            {
                                // Reverse order starts at the last byte and walks down; with 11 22
                                // 33 44 a 2-byte item reads 0x4433, leaving pos at 1, the next
                                // reads 0x2211, and after that pos restarts at the last byte.
                                if (pos <= 0)
                                {
                                    pos = data.Length - 1;
                                }
                                for (var j = 0; j < dLen; j++)
                                {
                                    if ((pos - j) < 0)
                                    {
                                        break;
                                    }
                                    newVal = (newVal << 8) + (uint)(data[pos - j] & 0xFF);
                                }
                                pos -= dLen;
                            }
                            SetDataText(buf, item.Offset, item.Length, newVal, item.IsHex);
                            break;
                    }
                }
                else
                {
                    // Binary fields are written by SetDataBinary using each item's own byte order.
                    switch (item.Type)
                    {
                        case 0: // Address
                            SetDataBinary(buf, item.Offset, item.Length, addr, item.Endian);
                            break;
                        case 1: // Size
                            SetDataBinary(buf, item.Offset, item.Length, (uint)size, item.Endian);
                            break;
                        case 2: // Data
                            // Each binary data item takes a single byte of data, wrapping to the
                            // first byte after the last, and widens it to the field size; with 11
                            // 22 33 44 a 2-byte item with endian set gets 00 11.
                            if ((data != null) && (data.Length > 0))
                            {
                                SetDataBinary(buf, item.Offset, item.Length, data[pos], item.Endian);
                                pos++;
                                if (pos >= data.Length)
                                {
                                    pos = 0;
                                }
                            }
                            break;
                    }
                }
            }
            return buf;
        }

        // コマンドの整合性チェック
        public void CheckValidCommand(int num)
        {
            // Stores the fixed-byte mask for command slot num in FmtValid, which
            // CheckCommandFormat reads; it has to be run again after the slot's Length or items
            // change, since the mask is derived from them.
            Command[num].FmtValid = CheckValidCommand(Command[num].IsText, Command[num].Length, Command[num].ItemList);
        }

        // コマンドの整合性チェック
        public byte[] CheckValidCommand(bool is_text, int len, List<CmdItem> item_list)
        {
            // The mask has one entry per template byte: 1 where the byte is fixed text to compare,
            // 0 where an item writes a variable field. A zero length gives an empty mask.
            if (len == 0)
            {
                return [];
            }
            var buf = Enumerable.Repeat((byte)1, len).ToArray();
            foreach (var item in item_list)
            {
                var pos = item.Offset;
                var length = is_text ? (item.Length << 1) : item.Length;
                // Item spans past len are clipped; for example len 6 with a text item at offset 2
                // of length 2 gives 1 1 0 0 0 0.
                for (var i = 0; i < length; i++)
                {
                    if (pos < len)
                    {
                        buf[pos] = 0;
                    }
                    pos++;
                }
            }
            return buf;
        }

        // コマンドの整合性チェック
        public bool CheckCommandFormat(int num, byte[] buf, int len, int pos)
        {
            // A slot with no template length or no format accepts any input.
            if ((Command[num].Length == 0) || (Command[num].Format == null))
            {
                return true;
            }
            // The line from pos must be at least as long as the template, otherwise it cannot
            // match.
            if (Command[num].Length > (len - pos))
            {
                return false;
            }
            // Only bytes marked 1 in FmtValid are compared, so variable fields such as an address
            // or data may hold anything; FmtValid must have at least Length entries.
            for (var i = 0; i < Command[num].Length; i++)
            {
                if ((Command[num].FmtValid[i] != 0) && (Command[num].Format[i] != buf[pos + i]))
                {
                    return false;
                }
            }
            return true;
        }

        // SetDataBinary
        private void SetDataBinary(byte[] buf, int pos, int size, uint val, bool endian)
        {
            // With endian set, values are written most significant byte first: 0x1234 in two bytes
            // gives 12 34, and without it 34 12. Sizes other than 1, 2 and 4 write nothing, and a
            // field smaller than the value keeps only its low bytes.
            if (endian)
            {
                switch (size)
                {
                    case 1:
                        buf[pos] = (byte)(val & 0xFF);
                        break;
                    case 2:
                        buf[pos] = (byte)((val >> 8) & 0xFF);
                        buf[pos + 1] = (byte)(val & 0xFF);
                        break;
                    case 4:
                        buf[pos] = (byte)((val >> 24) & 0xFF);
                        buf[pos + 1] = (byte)((val >> 16) & 0xFF);
                        buf[pos + 2] = (byte)((val >> 8) & 0xFF);
                        buf[pos + 3] = (byte)(val & 0xFF);
                        break;
                }
            }
            else
            {
                //MSB->LSB
                switch (size)
                {
                    case 1:
                        buf[pos] = (byte)(val & 0xFF);
                        break;
                    case 2:
                        buf[pos] = (byte)(val & 0xFF);
                        buf[pos + 1] = (byte)((val >> 8) & 0xFF);
                        break;
                    case 4:
                        buf[pos] = (byte)(val & 0xFF);
                        buf[pos + 1] = (byte)((val >> 8) & 0xFF);
                        buf[pos + 2] = (byte)((val >> 16) & 0xFF);
                        buf[pos + 3] = (byte)((val >> 24) & 0xFF);
                        break;
                }
            }
        }

        // SetDataText
        private void SetDataText(byte[] buf, int pos, int size, uint val, bool is_hex)
        {
            var str = string.Empty;
            // Decimal output uses as many digits as the value needs, up to the two characters per
            // byte that the field holds. A longer value keeps its last digits.
            if (!is_hex)
            {
                str = val.ToString("D"); // 10進数
                if (str.Length > (size << 1))
                {
                    str = str.Substring(str.Length - (size << 1));
                }
            }
            else
            {
                // Hex output is uppercase and zero-padded to two characters per byte, masked to
                // the field, so 0x1234 in a 1-byte field gives "34" and in a 4-byte field
                // "00001234"; other sizes give an empty string and write nothing.
                switch (size)
                {
                    case 1:
                        val &= 0xFF;
                        str = val.ToString("X2");
                        break;
                    case 2:
                        val &= 0xFFFF;
                        str = val.ToString("X4");
                        break;
                    case 4:
                        str = val.ToString("X8");
                        break;
                }
            }
            // Characters are written from pos onward; a decimal value shorter than the field
            // leaves the rest as it was, so 7 in a 2-byte field writes "7" followed by the
            // existing bytes. GetCommand sized buf to cover every item, so these writes stay
            // inside it.
            for (var i = 0; i < str.Length; i++)
            {
                buf[pos + i] = (byte)str[i];
            }
        }

        /*===========================================*/
        // コマンド応答データの解析
        /*===========================================*/
        // メモリダンプデータの整形
        public byte[] ParseMemDump(byte[] buf, int size, out int len, out uint addr)
        {
            // Returns the data bytes of the first response line that matches the template and
            // holds at least one data field, with len set just past that line; when no complete
            // line is left, len is the start of the unfinished part and an empty array is
            // returned.
            var val = new List<byte>();
            addr = 0;
            len = 0;
            // Binary responses are not parsed here: the result is empty with len and addr 0.
            if (Command[1].IsText)
            {
                var pos = 0;
                // Lines that are blank, fail the template, hold a bad hex digit or carry no data
                // are passed over and the next line is tried, so one call may consume several
                // lines.
                while (val.Count == 0)
                {
                    // len is the index after the line's CR/LF run, which is also where the next
                    // line starts.
                    len = FindCRLF(buf, size, pos);
                    if (len < 0)
                    {
                        len = pos;
                        return [];       // Not Found
                    }
                    // A buffer that begins with line-end bytes is moved past them before any field
                    // is read.
                    if ((buf[pos] == 0x0D) || (buf[pos] == 0x0A))
                    {
                        pos = len;
                        continue;
                    }
                    // With IsTrim, leading spaces and tabs are skipped, and the template check and
                    // item offsets are then counted from the first other character.
                    if (Command[1].IsTrim)
                    {
                        pos = SkipSP(buf, size, pos);
                        if ((buf[pos] == 0x0D) || (buf[pos] == 0x0A))
                        {
                            pos = len;
                            continue;
                        }
                    }
                    // Lines whose fixed bytes differ from the response template are passed over.
                    if (!CheckCommandFormat(1, buf, len, pos))
                    {
                        pos = len;
                        continue;       // 応答フォーマット不一致
                    }
                    addr = 0;
                    // Response Format
                    foreach (var item in Command[1].ItemList)
                    {
                        // An address field sets addr; if it is empty or not hex, the remaining
                        // items of the line are not read.
                        if (item.Type == 0)
                        {
                            var ret = GetResponseValue(buf, size, pos, item, out addr);
                            if (ret <= 0)
                            {
                                break;
                            }
                        }
                        else if (item.Type == 2)
                        {
                            // A bad hex digit in a data field discards everything gathered from
                            // this line so the next line is tried.
                            var newVal = 0U;
                            var ret = GetResponseValue(buf, size, pos, item, out newVal);
                            if (ret < 0)
                            {
                                val.Clear();
                                break;
                            }
                            else if (ret > 0)
                            {
                                // Data values are split into bytes using the list-level Endian,
                                // not the item's own flag: 0x1234 in a 2-byte field gives 12 34
                                // when Endian is set and 34 12 otherwise; any other length adds
                                // only the low byte.
                                switch (item.Length)
                                {
                                    case 2:
                                        if (Endian)
                                        {
                                            val.Add((byte)((newVal >> 8) & 0xFF));
                                            val.Add((byte)(newVal & 0xFF));
                                        }
                                        else
                                        {
                                            val.Add((byte)(newVal & 0xFF));
                                            val.Add((byte)((newVal >> 8) & 0xFF));
                                        }
                                        break;
                                    case 4:
                                        if (Endian)
                                        {
                                            val.Add((byte)((newVal >> 24) & 0xFF));
                                            val.Add((byte)((newVal >> 16) & 0xFF));
                                            val.Add((byte)((newVal >> 8) & 0xFF));
                                            val.Add((byte)(newVal & 0xFF));
                                        }
                                        else
                                        {
                                            val.Add((byte)(newVal & 0xFF));
                                            val.Add((byte)((newVal >> 8) & 0xFF));
                                            val.Add((byte)((newVal >> 16) & 0xFF));
                                            val.Add((byte)((newVal >> 24) & 0xFF));
                                        }
                                        break;
                                    default:
                                        val.Add((byte)newVal);
                                        break;
                                }
                            }
                            else
                            {
                                // An empty data field after some data ends the line, so a line may
                                // carry fewer values than the template has data fields; before any
                                // data it is just passed over.
                                if (val.Count > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Moves on past this line; the loop ends once val holds data.
                    pos = len;
                }
            }
            return val.ToArray();
        }

        // FindCRLF
        private int FindCRLF(byte[] buf, int size, int pos)
        {
            // 行末検索
            for (var i = pos; i < size; i++)
            {
                // Returns the index of the first byte after the first run of CR and LF bytes at or
                // after pos, size when the run reaches the end, and -1 when there is none; for
                // "AB\r\nCD" from 0 it returns 4.
                var ch = buf[i];
                if ((ch == 0x0A) || (ch == 0x0D))
                {
                    // 改行コード
                    for (var j = i + 1; j < size; j++)
                    {
                        ch = buf[j];
                        switch (ch)
                        {
                            case 0x0A: continue;
                            case 0x0D: continue;
                            default:
                                return j;
                        }
                    }
                    // 最後に改行だけ
                    return size;
                }
            }
            return -1;
        }

        // 空白を読み飛ばし
        private int SkipSP(byte[] buf, int size, int pos)
        {
            // Returns the index of the first byte that is neither space nor tab, or size when
            // there is none.
            for (var i = pos; i < size; i++)
            {
                var ch = buf[i];
                if ((ch != ' ') && (ch != 0x09))
                {
                    return i;
                }
            }
            return size;
        }

        // GetResponseValue
        private int GetResponseValue(byte[] buf, int size, int pos, CmdItem info, out uint val)
        {
            // Reads up to two hex characters per field byte starting at pos + Offset and returns 1
            // with the value, 0 when the field is empty, and -1 on a non-hex character; "1A2B" in
            // a 2-byte field gives 0x1A2B.
            var dataFound = false;
            val = 0;
            // Leading spaces count toward the field width, so a 1-byte field " 5" reads 0x5 while
            // "  5" reads nothing.
            for (var i = 0; ((pos + info.Offset + i) < size) && (i < (info.Length << 1)); i++)
            {
                var ch = buf[pos + info.Offset + i];
                if (!dataFound)
                {
                    if (ch == 0x20)
                    {
                        // スペースを先頭に使用しているターゲット向け
                        continue;
                    }
                }
                // A space, tab, CR, LF or zero byte after a digit ends the field early, so "1 2"
                // in a 2-byte field yields 0x1.
                switch (ch)
                {
                    case 0x0A:
                    case 0x0D:
                    case 0x09:
                    case 0x20:
                        goto SEARCH_END;
                    case 0:
                        goto SEARCH_END;
                }
                // Only a character that is not a terminator makes the field non-empty.
                dataFound = true;

                // Each digit shifts the value one nibble left; eight digits fill a uint, and more
                // would push earlier digits out.
                val <<= 4;
                if ((0x30 <= ch) && (ch <= 0x39))
                {
                    val |= (uint)((ch - 0x30) & 0x0F);
                }
                else if ((0x41 <= ch) && (ch <= 0x46))
                {
                    val |= (uint)(((ch - 0x41 + 10)) & 0x0F);
                }
                else if ((0x61 <= ch) && (ch <= 0x66))
                {
                    val |= (uint)(((ch - 0x61 + 10)) & 0x0F);
                }
                else
                {
                    // データが16進数ではない
                    return -1;
                }
            }
SEARCH_END:
            return dataFound ? 1 : 0;
        }

        // FindCommand
        public byte[]? FindCommand(byte[] buf, int size, ref int len)
        {
            // Leading spaces, tabs, CR and LF are skipped to find where a text command starts; idx
            // becomes size when the buffer holds nothing else.
            var idx = 0;
            for (; idx < size; idx++)
            {
                var ch = buf[idx];
                if ((ch == 0x20) || (ch == 0x9) || (ch == 0x0A) || (ch == 0x0D))
                {
                    continue;
                }
                break;
            }
            // Entries are tried in list order and the first full match wins, so an entry whose
            // command is a prefix of a later one is found first.
            foreach (var res in CmdResList)
            {
                if (null != res.Command)
                {
                    var found = false;
                    // Text entries are matched from the first non-blank byte, binary ones from the
                    // start of the buffer; an entry with an empty command never matches because
                    // found stays false.
                    var i = (res.IsText) ? idx : 0;
                    for (var j = 0; j < res.Command.Length; j++)
                    {
                        if (i >= size)
                        {
                            found = false;
                            break;
                        }
                        if (buf[i] == res.Command[j])
                        {
                            found = true;
                        }
                        else
                        {
                            found = false;
                            break;
                        }
                        i++;
                    }
                    // len counts from the start of the buffer to the end of the match, skipped
                    // blanks included.
                    if (found)
                    {
                        len = i;
                        return res.Response;
                    }
                }
            }
            // No match returns null with len 0, as does a buffer shorter than every stored
            // command.
            len = 0;
            return null;
        }
    }
}
