namespace DallaRa
{
    internal static class TextConverter
    {
        /// <summary>
        /// Text of the horary master as it is shown, without the trailing blanks of a fixed-width column.
        /// The texts are Unicode; no legacy-font mapping is needed.
        /// </summary>
        internal static string ConvertText(string text)
        {
            return text.TrimEnd();
        }
    }
}
