namespace DallaRa
{
    internal static class TextConverter
    {
        /// <summary>
        /// Text of the horary master as it is shown: the server keeps it in fixed-width columns,
        /// so the padding is dropped. The texts are Unicode; no legacy-font mapping is needed.
        /// </summary>
        internal static string ConvertText(string text)
        {
            return text.TrimEnd();
        }
    }
}
