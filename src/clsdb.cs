using System;

namespace DallaRa
{
    internal class clsdb
    {
        /// <summary>The editions GlobalFunction.gPackageType is compared with</summary>
        internal static class PackageType
        {
            internal const byte KP = 2;      //LeoChart shows the Varshphal charts; Teva gives the ayanamsa (2 or 12)
            internal const byte Jaimini = 6; //the lagna from the KP number's cusp (House_KP, Astronomy)
            internal const byte Medini = 8;  //LeoChart shows the Mundane charts; times to the second (Timer, Mundane)
        }
    }
}
