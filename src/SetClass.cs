using System;

namespace DallaRa
{
    //One set of birth data and everything computed from it; GlobalFunction.ActiveSet points at the set in use
    public class SetClass
    {
        //Input
        public DtType DOB;
        public TmType TOB;
        public LatLongType Latitude;
        public LatLongType Longitude;
        public LatLongType Zone;
        public double TCor;
        public string Name = string.Empty;
        public byte Sex;
        public short KPNo;
        public int OptPredictionYear;
        public DtType OptDashaDate;
        public bool BCFlag;
        /// <summary>
        /// These start empty rather than null, so Length can be read before any horary data is
        /// given.
        /// </summary>
        public ushort[] HoraryHouse = new ushort[0];
        public ushort[] HoraryPlanet = new ushort[0];

        //Options of this set
        public bool OptSunRise = GlobalFunction.OptSunRise;
        /// <summary>
        /// These copy the global option values when a set is constructed, so changing a
        /// GlobalFunction option later does not alter an existing set.
        /// </summary>
        public byte OptMatchingStyle = GlobalFunction.OptMatchingStyle;
        public byte OptVarshphalMethod = GlobalFunction.OptVarshphalMethod;
        public byte OptAstPaddhatiType = GlobalFunction.OptAstPaddhatiType;
        public byte OptAstHouse = GlobalFunction.OptAstHouse;
        public bool OptAshtakVarga = GlobalFunction.OptAshtakVarga;

        //Derived values
        public double dZone;
        public double dLongitude;
        public double dLatitude;
        public double TotCor;
        public double DayNum;
        public double Dayan;
        public double Rlst;
        public double Tr360;

        //Flags
        public bool PlanetDegreeCalcFlag;
        public bool AshtakVargaCalcFlag;
        public bool InitReq = true;
        internal bool ShadbalaCalcFlag; //Shadbala done
        internal bool VargaCalcFlag; //Vargas done
        internal bool FriendshipCalcFlag; //Friendships done

        //Planets 0 (Lagna) to 12
        public double[] PlanetDegree = new double[13];
        public double[] PlanetSpeed = new double[13];
        public double[] PlanetLat = new double[13];
        public double[] PlanetDistance = new double[13];
        public double[] RetroDegree = new double[13];
        public double[] plnZen = new double[13];
        public byte[] Rasi = new byte[13];
        public byte[] Nakshatra = new byte[13];
        public byte[] NakshatraLord = new byte[13];
        public byte[] RasiLord = new byte[13];
        public byte[] SubLord = new byte[13];
        public byte[] SubSubLord = new byte[13];
        public byte[] Retro = new byte[13];
        public byte[] Combust = new byte[13];

        //Houses 1 to 12
        public double[] Cusp = new double[13];
        /// <summary>
        /// These house arrays have 13 slots so that house numbers 1 to 12 index them directly.
        /// </summary>
        public byte[] PlanetIncusp = new byte[13];
        public double[] Cusp0 = new double[13];
        public double[] Cusp249 = new double[13];
        public byte[] PlanetIncusp0 = new byte[13];
        public byte[] PlanetIncusp249 = new byte[13];

        //Shadbala [row][planet] and Bhava bala [row][house]
        public double[][] SHAD = Jagged<double>(26, 8);
        /// <summary>
        /// Unlike Cusp, this has only 12 columns, so house columns run 0 to 11 and index 12 is out
        /// of range.
        /// </summary>
        public double[][] Bhava = Jagged<double>(6, 12);

        //Ashtakavarga
        public short[][][] PPOS = new short[9][][];
        public short[][] SarvAshtak = Jagged<short>(10, 14);
        public short[,] Trikona = new short[10, 14];
        public int[,] Ekadhipatya = new int[10, 14];
        public int[] RASHIPINDA = new int[10];
        public int[] GRAHAPINDA = new int[10];
        public int[] SHODYAPINDA = new int[10];

        //Vargas [varga][planet] and friendships [planet][planet]
        public byte[][] ChartMatrix = Jagged<byte>(16, 13);
        /// <summary>
        /// These are sized 10 so planets 1 to 9 index them directly; Teva reads only rows and
        /// columns 1 to 9.
        /// </summary>
        public sbyte[][] FriendPermanent = Jagged<sbyte>(10, 10);
        public sbyte[][] FriendTemporary = Jagged<sbyte>(10, 10);
        public sbyte[][] FriendFiveFold = Jagged<sbyte>(10, 10);
        public sbyte[][] ttklk = Jagged<sbyte>(10, 10);

        //Matching
        public float[] Melapak = new float[8];
        public short[] MaleArr = new short[9];
        public short[] FemaleArr = new short[9];
        public short[] Value = new short[9];
        public string[] Dosha = new string[8];

        public SetClass()
        {
            // PPOS starts with 9 null entries, and each one gets its own 10 by 14 table here.
            for (int i = 0; i < PPOS.Length; i++) PPOS[i] = Jagged<short>(10, 14);
        }

        /// <summary>
        /// Every row is allocated as a separate array, so no row is null and writing one row never
        /// alters another. For example, Jagged&lt;double&gt;(26, 8) gives 26 arrays of 8 zeros.
        /// </summary>
        private static T[][] Jagged<T>(int rows, int columns)
        {
            T[][] table = new T[rows][];
            for (int i = 0; i < rows; i++) table[i] = new T[columns];
            return table;
        }
    }
}
