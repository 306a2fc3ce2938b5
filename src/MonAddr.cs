/*
 * Plain record of a monitored address with its symbol, size, value and comment.
 */
namespace MemMoni {
    public class MonAddr {
        public string Symbol  { get; set; }
        public uint Address   { get; set; }
        public uint Size      { get; set; }
        public uint Value     { get; set; }
        public string Comment { get; set; }

    }
}
