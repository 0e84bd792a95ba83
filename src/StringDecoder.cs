using System;

namespace DallaRa
{
    /// <summary>The strings Horary reads by id, from the library's string table</summary>
    internal static class StringDecoder
    {
        internal static string Decode(int id)
        {
            return c.wg(id);
        }
    }
}
