/*
 * Data-only classes with no methods: CmdItem holds flags and integers, CmdInfo gathers format
 * bytes, a length and a list of CmdItem, and CmdRes pairs command and response byte arrays.
 */
using System.Collections.Generic;

namespace MemMoni {
    public class CmdItem {
        public bool IsHex { get; set; }
        public bool Endian { get; set; }
        public int Type { get; set; }
        public int Offset { get; set; }
        public int Length { get; set; }
    }

    public class CmdInfo {
        public bool IsAvail;
        public bool IsText;
        public bool IsTrim  = true;
        public byte[] Format;
        public byte[] FmtValid;
        public int Length;
        public List<CmdItem> ItemList = new List<CmdItem>();
    }

    public class CmdRes {
        public bool IsText;
        public byte[] Command;
        public byte[] Response;
    }
}
