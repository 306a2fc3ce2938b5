/*
 * Static helpers that read and write one named child element of an XML node. The readers return
 * the caller's default when the element is missing or its text does not parse. The writers append
 * a new element holding the value's text. SymbolList uses these pairs symmetrically, so saved
 * settings read back the same way.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using MemMoni.Properties;

// XMLファイルヘルパー
namespace MemMoni
{
    // XMLファイルを読み込む
    class XmlHelper
    {
        // 文字列を読み込む
        public static string LoadText(XmlNode parent, string name, string def)
        {
            // The name is evaluated as XPath, and only the first match is used.
            XmlNode node = parent.SelectSingleNode(name);
            if (node == null)
            {
                return def;
            }
            return node.InnerText;
        }

        // 整数値を読み込む
        public static int LoadInt(XmlNode parent, string name, int def)
        {
            int ret;

            // int.TryParse accepts surrounding whitespace. A missing element or non-integer text
            // both yield def.
            if (int.TryParse(LoadText(parent, name, ""), out ret))
            {
                return ret;
            }
            return def;
        }

        // ブール値を読み込む
        public static bool LoadBool(XmlNode parent, string name, bool def)
        {
            string str = LoadText(parent, name, "");

            // The comparison ignores case, so "TRUE" reads as true. Any other text, such as "1" or
            // "yes", yields def.
            if (0 == string.Compare("true", str, true))
            {
                return true;
            }
            if (0 == string.Compare("false", str, true))
            {
                return false;
            }
            return def;
        }

        // 文字列を書き込む
        public static void SaveText(XmlDocument doc, XmlNode parent, string name, string value)
        {
            // Each call appends a new element after existing children, so saving twice under the
            // same parent produces duplicates.
            XmlNode node = doc.CreateNode(XmlNodeType.Element, name, null);
            if (node != null)
            {
                node.InnerText = value;
                parent.AppendChild(node);
            }
        }

        // 整数値を書き込む
        public static void SaveInt(XmlDocument doc, XmlNode parent, string name, int value)
        {
            XmlNode node = doc.CreateNode(XmlNodeType.Element, name, null);
            if (node != null)
            {
                node.InnerText = Convert.ToString(value);
                parent.AppendChild(node);
            }
        }

        // ブール値を書き込む
        public static void SaveBool(XmlDocument doc, XmlNode parent, string name, bool value)
        {
            XmlNode node = doc.CreateNode(XmlNodeType.Element, name, null);
            if (node != null)
            {
                node.InnerText = value ? "true" : "false";
                parent.AppendChild(node);
            }
        }

    }
}
