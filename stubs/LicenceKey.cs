// STAND-IN for the maker's licence key check, which is not part of this code and is not rebuilt.
// It refuses every key: no licence can be registered with this build, and the trial rules apply.
namespace MemMoni
{
    static class LicenceKey
    {
        public static bool Check(string user_name, string key)
        {
            return false;
        }
    }
}
