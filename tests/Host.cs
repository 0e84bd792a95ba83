using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using DallaRa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DallaRa.Tests
{
    internal static class Culture
    {
        //The library reads and writes numbers in the current culture, as it always did, and the service's answers
        //use the point: the tests run in the invariant culture, whatever the machine's
        [ModuleInitializer]
        internal static void Invariant()
        {
            // DefaultThreadCurrentCulture covers threads started later. The thread already running
            // has its culture, so it is set on its own below.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }
    }

    /// <summary>Sets the library up as a host program does, with a birth in New Delhi, and casts its chart</summary>
    internal static class Host
    {
        /// <summary>
        /// Every test starts here. The options are GlobalFunction statics shared by all tests,
        /// which is why the assembly runs tests one at a time.
        /// </summary>
        internal static SetClass Birth(string date = "15/08/1985", string time = "10:30:00", string latitude = "28:36:00N", string longitude = "77:12:00E", string zone = "82:30:00E")
        {
            // The library's data files are looked up from here, so they must sit in the test
            // output folder.
            GlobalFunction.SetDBPath = AppContext.BaseDirectory;
            GlobalFunction.OptAyanamsaIndex = 0;
            GlobalFunction.OptAyanamsaName = 'L';
            GlobalFunction.OptCalanderMode = 0;
            GlobalFunction.OptRahu = false;
            GlobalFunction.gPackageType = 0;
            GlobalFunction.ActiveSet = new SetClass();
            // MaleSet is the same object as ActiveSet. FemaleSet and VarshPhalSet start empty.
            GlobalFunction.MaleSet = GlobalFunction.ActiveSet;
            GlobalFunction.FemaleSet = new SetClass();
            GlobalFunction.VarshPhalSet = new SetClass();
            SetClass set = GlobalFunction.ActiveSet;
            set.DOB.StrToDtType(date);
            set.TOB.StrToTmType(time);
            set.Latitude.StrToLatLongType(latitude);
            set.Longitude.StrToLatLongType(longitude);
            // The zone is given as a meridian: 82:30 E is 82.5 / 15 = 5.5 hours ahead of UT.
            set.Zone.StrToLatLongType(zone);
            // This casts into ActiveSet, so set comes back filled.
            new Astronomy().SetAstroData();
            return set;
        }

        /// <summary>
        /// Every angle comparison in the tests goes through this. The tolerances passed with it are
        /// degrees, so 0.01 is 36".
        /// </summary>
        internal static double Distance(double a, double b)
        {
            return Math.Abs(Astronomy.yw(a - b + 180.0, 360.0) - 180.0);
        }
    }
}
