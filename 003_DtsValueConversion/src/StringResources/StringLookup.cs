// The shipped build reads these strings from an encrypted string table. That table is not part of
// this source and is not decoded here: each lookup returns a placeholder naming the table and
// the index (see README.md).
namespace StringResources
{
    internal static class StringLookup
    {
        internal static string GetString(int index)
        {
            return "StringLookup#" + index;
        }
    }
}
