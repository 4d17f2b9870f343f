// The shipped build reads its messages from an encrypted string table. That table is not part of
// this source and is not decoded here: each lookup returns a placeholder naming the table and
// the index (see README.md).
internal static class MessageTable
{
    internal static string GetString(int index)
    {
        return "MessageTable#" + index;
    }
}
