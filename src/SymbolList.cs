/*
 * Reads a symbol table text file into a list of name and address pairs, sorted by name, and
 * answers lookups by index or by name. The file name, the start and end marker lines and two
 * column descriptors in Info are read from and written to an XML settings node through XmlHelper.
 * LoadSymbolInfo calls LoadSymbolFile when a file is named and exactly one column is flagged as
 * the address. LoadSymbolFile skips lines up to the start marker, then parses each line with
 * ParseSymbol until the end marker. Lookups return "" or uint.MaxValue when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


// シンボル値一覧
namespace MemMoni
{
    // 一覧に利用するシンボル値.ファイル
    public class SymbolList
    {
        // シンボル値.ファイル.ファイル名
        public string Filename { get; set; }

        // シンボル値.ファイル.開始位置キーワード
        public string StartMark { get; set; }

        // シンボル値.ファイル.終了位置キーワード
        public string EndMark { get; set; }

        // シンボル値.ファイル.書式情報
        public SymbolInfo[] Info = new SymbolInfo[2];



        // シンボル値一覧格納リスト
        private List<SymbolItem> symbolList = new List<SymbolItem>();


        // コンストラクタ
        public SymbolList()
        {
            Filename = string.Empty;
            StartMark = string.Empty;
            EndMark = string.Empty;
            // Both Info slots are filled here, so Clear, the loaders and ParseSymbol can use
            // Info[0] and Info[1] without null checks.
            for (int i = 0; i < Info.Length; i++)
            {
                Info[i] = new SymbolInfo();
            }
            symbolList.Clear();
        }

        // シンボル値情報をクリア
        public void Clear()
        {
            Filename = string.Empty;
            StartMark = string.Empty;
            EndMark = string.Empty;
            // Clear resets the existing SymbolInfo objects in place rather than replacing them.
            for (int i = 0; i < Info.Length; i++)
            {
                Info[i].Clear();
            }
            symbolList.Clear();
        }

        // 設定情報ファイルからシンボル情報を読み込む
        public bool LoadSymbolInfo(System.Xml.XmlDocument doc, System.Xml.XmlNode parent)
        {
            System.Xml.XmlNode root = parent.SelectSingleNode("symbol");
            Filename = XmlHelper.LoadText(root, "file", "");
            StartMark = XmlHelper.LoadText(root, "start", "");
            EndMark = XmlHelper.LoadText(root, "end", "");

            // Each info element picks its slot by "num". A missing, non-numeric or out-of-range
            // num (anything but 0 or 1) is skipped, and a later element with the same num
            // overwrites an earlier one. A missing position or length becomes -1, which
            // ParseSymbol treats as not set.
            foreach (System.Xml.XmlNode node in parent.SelectNodes("symbol/info"))
            {
                int num = XmlHelper.LoadInt(node, "num", -1);
                if (0 <= num && num < Info.Length)
                {
                    Info[num].IsAddress = XmlHelper.LoadBool(node, "is_address", false);
                    Info[num].Position = XmlHelper.LoadInt(node, "position", -1);
                    Info[num].Length = XmlHelper.LoadInt(node, "length", -1);
                }
            }

            // シンボルファイルのロード
            if (!(string.IsNullOrEmpty(Filename) || Info[0].IsAddress == Info[1].IsAddress))
            {
                // The file is read only when a name is given and the two columns differ in
                // IsAddress. Otherwise the call reports success and leaves the symbols already
                // held in place.
                return LoadSymbolFile();
            }

            return true;

        }

        // シンボル情報を設定情報ファイルに書き込む
        public void SaveSymbolInfo(System.Xml.XmlDocument doc, System.Xml.XmlNode parent)
        {
            // Writes the same layout that LoadSymbolInfo reads: a symbol element with file, start
            // and end children, followed by two info elements numbered 0 and 1.
            System.Xml.XmlElement root = doc.CreateElement("symbol");
            parent.AppendChild(root);
            XmlHelper.SaveText(doc, root, "file", Filename);
            XmlHelper.SaveText(doc, root, "start", StartMark);
            XmlHelper.SaveText(doc, root, "end", EndMark);

            System.Xml.XmlElement node = doc.CreateElement("info");
            root.AppendChild(node);
            XmlHelper.SaveInt(doc, node, "num", 0);
            XmlHelper.SaveBool(doc, node, "is_address", Info[0].IsAddress);
            XmlHelper.SaveInt(doc, node, "position", Info[0].Position);
            XmlHelper.SaveInt(doc, node, "length", Info[0].Length);

            node = doc.CreateElement("info");
            root.AppendChild(node);
            XmlHelper.SaveInt(doc, node, "num", 1);
            XmlHelper.SaveBool(doc, node, "is_address", Info[1].IsAddress);
            XmlHelper.SaveInt(doc, node, "position", Info[1].Position);
            XmlHelper.SaveInt(doc, node, "length", Info[1].Length);

        }

        // シンボル情報ファイルからシンボル値一覧を読み込む
        public bool LoadSymbolFile()
        {
            // The list is emptied first, so a missing file name or a failed read leaves no symbols
            // from an earlier load.
            symbolList.Clear();
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }
            try
            {
                StreamReader sr = new StreamReader(Filename, System.Text.Encoding.GetEncoding("ascii"));
                // An empty StartMark means parsing begins at the first line. An empty EndMark sets
                // fEndFound to true, which turns off the end check, so reading runs to the end of
                // the file.
                bool fStartFound = false;
                if (string.IsNullOrEmpty(StartMark))
                {
                    fStartFound = true;
                }
                bool fEndFound = false;
                if (string.IsNullOrEmpty(EndMark))
                {
                    fEndFound = true;
                }

                // Counts consecutive lines that fail to parse and resets after each success. The
                // 101st failure in a row stops reading, and the symbols parsed so far are kept.
                int ReadErrCount = 0;

                //sr.Peekで読み込む文字があるかどうか調べ、
                //文字があればsr.Readで1行読み込み
                //文字がなくなるまで繰り返す
                while (sr.Peek() != -1)
                {
                    string line_str = sr.ReadLine();

                    // The start marker line itself is not parsed. Symbols begin on the line after
                    // it.
                    if (!fStartFound)
                    {
                        if (Compare(StartMark, line_str.Trim()))
                        {
                            fStartFound = true;
                        }
                    }
                    else
                    {
                        // The end marker line is not parsed, and no lines after it are read.
                        if (!fEndFound && Compare(EndMark, line_str.Trim()))
                        {
                            break;
                        }
                        if (!ParseSymbol(line_str))
                        {
                            ReadErrCount++;
                            if (ReadErrCount > 100)
                            {
                                break;
                            }
                        }
                        else
                        {
                            ReadErrCount = 0;
                        }
                    }
                }
                sr.Close();

                if (symbolList.Count > 1)
                {
                    // Sorts by name with culture-sensitive String.CompareTo, so the index used by
                    // GetSymbolName and GetSymbolAddress(int) refers to this sorted order.
                    symbolList.Sort(delegate (SymbolItem a, SymbolItem b) { return a.Symbol.CompareTo(b.Symbol); });
                }
            }
            catch (Exception)
            {
                // Any exception, such as an unreadable file, returns false. Symbols added before
                // the exception stay in the list.
                return false;
            }

            return true;
        }

        // 文字列を比較する(空白区切りの文字列毎に比較する)
        private bool Compare(string str1, string str2)
        {
            // Returns true when the space-separated words of str2 match the leading words of str1,
            // compared culture-sensitively and case-sensitively. For marker "Symbol Table", the
            // line "Symbol" matches, while "Symbol Table Dump" has more words and fails. An empty
            // marker matches nothing.
            if (string.IsNullOrEmpty(str1))
            {
                return false;
            }
            try
            {
                char[] delStrings = { ' ' };
                string[] work1 = str1.Split(delStrings);
                string[] work2 = str2.Split(delStrings);
                if (work1.Length < work2.Length)
                {
                    return false;
                }
                for (int i = 0; i < work2.Length; i++)
                {
                    if (string.Compare(work1[i], work2[i]) != 0)
                    {
                        return false;
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        // 行文字列をパースしてシンボルを作成する
        private bool ParseSymbol(string line_str)
        {
            try
            {
                string symbol_name = "";
                string address = "";

                // Scans up to two tokens, Info[0] first. A Position above zero moves index to that
                // absolute column. Otherwise index carries on from where the first token ended. A
                // positive Length caps the token size; otherwise the rest of the line is the cap.
                // Example with no settings: "00401000  main" gives "00401000" and then "main".
                int index = 0;
                for (int j = 0; j < Info.Length; j++)
                {
                    string work = "";
                    if (Info[j].Position > 0)
                    {
                        index = Info[j].Position;
                    }
                    int sym_leng = line_str.Length - index;
                    if (Info[j].Length > 0)
                    {
                        sym_leng = Info[j].Length;
                    }
                    int count = 0;
                    while (index < line_str.Length)
                    {
                        if (line_str[index] != ' ')
                        {
                            work = work + line_str[index];
                            count++;
                            if (count >= sym_leng)
                            {
                                // Steps past the last character taken, for the next column.
                                index++;
                                break;
                            }
                        }
                        else
                        {
                            // Leading spaces are skipped. A space ends the token only after at
                            // least one character has been taken.
                            if (count > 0)
                                break;
                        }
                        index++;
                    }

                    // Info[0].IsAddress alone decides the roles: the first token is the address
                    // when it is set and the name when it is not, and the second token takes the
                    // other role.
                    if (j == 0)
                    {
                        if (Info[0].IsAddress)
                        {
                            address = work;
                        }
                        else
                        {
                            symbol_name = work;
                        }
                    }
                    else
                    {
                        if (Info[0].IsAddress)
                        {
                            symbol_name = work;
                        }
                        else
                        {
                            address = work;
                        }
                    }
                }

                // 一行の解析
                if (string.IsNullOrEmpty(symbol_name))
                {
                    return false;
                }

                // アドレス値
                if (symbol_name.IndexOf("$") >= 0)
                {
                    // Names containing "$" are rejected and count as unparsable lines.
                    return false;
                }

                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                // Parses the address as hexadecimal into an int, then casts it to uint, so
                // "80000000" becomes 0x80000000. Non-hex text or more than eight digits throws,
                // and the catch returns false.
                uint symbol_address = (uint)Convert.ToInt32(address, 16);

                // Duplicate names are all kept. Lookups by name return whichever one comes first
                // after sorting.
                Add(symbol_name, symbol_address);
                return true;

            }
            catch (Exception)
            {
            }
            return false;
        }

        // シンボル値の一覧に情報の追加
        private void Add(string sym_name, uint sym_addr)
        {
            SymbolItem item = new SymbolItem();
            item.Symbol = sym_name;
            item.Address = sym_addr;
            symbolList.Add(item);
        }

        // シンボル値の一覧の数を取得
        public int GetSymbolCount()
        {
            return symbolList.Count;
        }

        // シンボル値の一覧から文字列の取得
        public string GetSymbolName(int num)
        {
            // An out-of-range index returns an empty string.
            if (0 <= num && num < symbolList.Count)
            {
                return symbolList[num].Symbol;
            }
            return "";
        }

        // シンボル値の一覧からアドレスの取得
        public uint GetSymbolAddress(int num)
        {
            // An out-of-range index returns uint.MaxValue.
            if (0 <= num && num < symbolList.Count)
            {
                return symbolList[num].Address;
            }
            return uint.MaxValue;
        }

        // シンボル値の一覧からアドレスの取得
        public uint GetSymbolAddress(string symbol)
        {
            // Linear search that finds the first exact, case-sensitive match in sorted order. A
            // null or unknown name returns uint.MaxValue.
            SymbolItem item = symbolList.Find(delegate (SymbolItem i) { return string.Compare(symbol, i.Symbol) == 0; });
            if (item == null)
            {
                return uint.MaxValue;
            }
            return item.Address;
        }

        // シンボル値の一覧の文字列の有無を確認
        public bool IsValidSymbol(string symbol)
        {
            // Uses the same matching rule as GetSymbolAddress(string).
            SymbolItem item = symbolList.Find(delegate (SymbolItem i) { return string.Compare(symbol, i.Symbol) == 0; });
            if (item == null)
            {
                return false;
            }
            return true;
        }
    }
}
