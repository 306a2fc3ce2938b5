namespace MemMoni
{
    // シンボル値.ファイル.書式情報 (one column of a symbol file line)
    public class SymbolInfo
    {
        // true: the column holds the address, false: the symbol name
        public bool IsAddress { get; set; }

        // Start column in the line; 0 or less continues from the previous column
        public int Position { get; set; }

        // Column width; 0 or less runs to the next space
        public int Length { get; set; }

        public SymbolInfo()
        {
            Clear();
        }

        public void Clear()
        {
            IsAddress = false;
            Position = -1;
            Length = -1;
        }
    }

    // シンボル値一覧の項目
    public class SymbolItem
    {
        public string Symbol { get; set; }
        public uint Address { get; set; }
    }
}
