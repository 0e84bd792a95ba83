/*
 * Computes a compatibility match between the two birth charts held in GlobalFunction.MaleSet and
 * GlobalFunction.FemaleSet. It produces an eight-part point score with per-part text, a set of
 * outcome codes, a separate test on where the planet at chart index 3 falls along with its
 * cancelling conditions, and the keys used to look up prediction text. Most public methods first
 * call CreateMatchingInstance, which points GlobalFunction.ActiveSet at each chart in turn and
 * copies signs, nakshatra, degree and six table indexes into instance fields.
 * DeterminePredictionFlag then writes the scores into arrays on MaleSet, which FemaleSet then
 * shares by reference, and the public Call methods and GetMatchingPred read those arrays back.
 * Almost every method swallows exceptions, so a failure leaves outputs at their defaults or at
 * whatever had been written before it.
 */
using System;
using System.Web;

namespace DallaRa
{
    public class Matrimony
    {
        /// <summary>
        /// Replaced by a new instance on every CreateMatchingInstance call. Its CallAvakhadaCalc
        /// supplies the per-chart values copied into mRas and fRas.
        /// </summary>
        private Teva mTeva;
        /// <summary>
        /// Created on the first CreateMatchingInstance call and reused after that. SetAstroData is
        /// invoked through it only for a chart whose PlanetDegreeCalcFlag is still false.
        /// </summary>
        private Astronomy mAstronomy;
        /// <summary>
        /// M_PARIHAR and F_PARIHAR are reset to 0 at the start of every
        /// CallManglikMatchingPrediction call. They become 1 only in the OptMatchingStyle != 0
        /// branch, when one of the listed sign conditions holds.
        /// </summary>
        private short M_PARIHAR;
        private short F_PARIHAR;
        /// <summary>
        /// Sum of the eight MaleSet.Melapak entries, recomputed by each CreateMatchingInstance
        /// call. CallManglikMatchingPrediction compares it with 27 and hands it out as pMKSOBT.
        /// </summary>
        private float MARKS;
        /// <summary>
        /// Nakshatra[2] of each chart, kept 1-based. DeterminePredictionFlag subtracts 1 to get
        /// MNak/FNak, and compares the raw values against 4, 5, 6, 8, 22 and 27.
        /// </summary>
        private byte M_Nakshatra;
        private byte F_Nakshatra;
        /// <summary>
        /// Degree at PlanetDegree[2] of each chart. It drives the 255–285 Vashya override and the
        /// pada calculation in DeterminePredictionFlag.
        /// </summary>
        private double MPlanetDeg;
        private double FPlanetDeg;
        /// <summary>
        /// Shared loop counter used by CreateMatchingInstance, DeterminePredictionFlag,
        /// CallManglikMatchingPrediction and others. Each loop resets it before use, but a loop
        /// over ii must not call any method that uses it, or the outer count is overwritten.
        /// </summary>
        private byte ii;

        /// <summary>
        /// Six 1-based values per chart, in the order DeterminePredictionFlag reads them: 0 Varna,
        /// 1 Vashya, 2 Yoni, 3 Gana, 4 Nadi, 5 Varga. Table lookups subtract 1 again, so the raw
        /// avkh value is the zero-based table index.
        /// </summary>
        private short[] mRas = new short[6];
        private short[] fRas = new short[6];

        /// <summary>
        /// Thirteen sign numbers per chart, copied from SetClass.Rasi. Index 0 is the reference
        /// that house counts start from, index 2 is the sign the code calls MMoonRasi, and index 3
        /// is the planet whose house decides MLDOSH.
        /// </summary>
        private byte[] MRasi = new byte[13];
        private byte[] FRasi = new byte[13];

        /// <summary>
        /// Does nothing. Every field gets its working value only when CreateMatchingInstance runs.
        /// </summary>
        public Matrimony()
        {
            
        }

        /// <summary>
        /// Loads both charts into the instance fields and recomputes all match scores. Each public
        /// calculation relies on it being called first. It saves ActiveSet, points it at MaleSet
        /// and then at FemaleSet so that per-chart calls act on the right chart, restores the saved
        /// set, then runs DeterminePredictionFlag and totals the scores into MARKS.
        /// </summary>
        internal void CreateMatchingInstance()
        {

            try
            {
                // A new Teva is built on each call, so it carries no state from an earlier match.
                mTeva = new Teva();
                if (mAstronomy == null)
                {
                    mAstronomy  = new Astronomy();
                    
                }

                byte i;
                // ActiveSet is a shared global that SetAstroData and CallAvakhadaCalc run under.
                // The caller's set is kept here so it can be put back after both charts have been
                // processed.
                SetClass oldSet = GlobalFunction.ActiveSet;
                GlobalFunction.ActiveSet = null;

                GlobalFunction.ActiveSet = GlobalFunction.MaleSet;
                // Positions are calculated only for a chart not yet marked as calculated, so a
                // repeated call reuses the existing degrees.
                if (!GlobalFunction.ActiveSet.PlanetDegreeCalcFlag)
                {
                    mAstronomy.SetAstroData();
                }

                i = 0;
                // MRasi has 13 slots, so a source Rasi longer than 13 raises an exception, and the
                // empty catch ends the whole method at that point.
                for (; i < GlobalFunction.MaleSet.Rasi.Length; i++)
                {
                    MRasi[i] = GlobalFunction.MaleSet.Rasi[i];
                }
                // Only index 2 of Nakshatra and PlanetDegree is kept. Every later nakshatra, pada
                // and Vashya rule works from these two values.
                M_Nakshatra = GlobalFunction.MaleSet.Nakshatra[2];
                MPlanetDeg = GlobalFunction.MaleSet.PlanetDegree[2];

                byte[] avkh;
                // Called while ActiveSet is the male chart. Entries 9 to 14 of the returned array
                // are moved into mRas in a different order.
                mTeva.CallAvakhadaCalc(out avkh);
                // Adding 1 makes each stored value 1-based. For example, avkh[12] = 0 gives
                // mRas[0] = 1, and DeterminePredictionFlag later reads VARNA row 1 - 1 = 0.
                mRas[3] = (short)(avkh[9] + 1);
                mRas[2] = (short)(avkh[10] + 1);
                mRas[4] = (short)(avkh[11] + 1);
                mRas[0] = (short)(avkh[12] + 1);
                mRas[1] = (short)(avkh[13] + 1);
                mRas[5] = (short)(avkh[14] + 1);

                GlobalFunction.ActiveSet = null;

                // The same steps as for the male chart, now with ActiveSet pointing at the female
                // chart and writing into FRasi, F_Nakshatra, FPlanetDeg and fRas.
                GlobalFunction.ActiveSet = GlobalFunction.FemaleSet;
                if (!GlobalFunction.ActiveSet.PlanetDegreeCalcFlag)
                {
                    mAstronomy.SetAstroData();
                }

                i = 0;
                for (; i < GlobalFunction.FemaleSet.Rasi.Length; i++)
                {
                    FRasi[i] = GlobalFunction.FemaleSet.Rasi[i];
                }

                F_Nakshatra = GlobalFunction.FemaleSet.Nakshatra[2];
                FPlanetDeg = GlobalFunction.FemaleSet.PlanetDegree[2];

                // avkh is overwritten here, so the male values must already have been copied into
                // mRas.
                mTeva.CallAvakhadaCalc(out avkh);
                fRas[3] = (short)(avkh[9] + 1);
                fRas[2] = (short)(avkh[10] + 1);
                fRas[4] = (short)(avkh[11] + 1);
                fRas[0] = (short)(avkh[12] + 1);
                fRas[1] = (short)(avkh[13] + 1);
                fRas[5] = (short)(avkh[14] + 1);


                // The caller's ActiveSet is restored only when nothing earlier in the try block
                // threw. After an exception it stays on one of the two charts.
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = oldSet;
                oldSet = null;


                // Must run after both charts are loaded, since it reads mRas, fRas, MRasi, FRasi
                // and the nakshatra and degree fields. Its return value is ignored.
                DeterminePredictionFlag();

                // MARKS is the total of the eight scores just written by DeterminePredictionFlag.
                // CallManglikMatchingPrediction uses it for its MARKS >= 27 test.
                MARKS = 0;
                ii = 0;
                while (ii < 8)
                {
                    MARKS += GlobalFunction.MaleSet.Melapak[ii];
                    ii++;
                }
            }
            catch (System.Exception ex)
            {

            }

        }

        /// <summary>
        /// Recomputes the match and returns the first eight codes for each chart, the eight scores
        /// as text, the eight text entries from MaleSet.Dosha, and the total. Slot 8 (Varga) of
        /// MaleArr and FemaleArr is not returned here.
        /// </summary>
        public void CallAshtakootChartCalc(out short[] MaleArr, out short[] FemaleArr, out string[] Dosha, out string[] Melapak, out string pTotalMarks)
        {
            CreateMatchingInstance();

            short i;
            float total = 0;
            MaleArr = new short[8];
            FemaleArr = new short[8];
            Dosha = new string[8];
            Melapak = new string[8];

            try
            {
                for (i = 0; i <= 7; i++)
                {
                    // Each code is reduced by 1 before being returned.
                    // CallAshtakootChartPrediction returns the same entries unchanged.
                    MaleArr[i] = (short)(GlobalFunction.MaleSet.MaleArr[i] - 1);
                    FemaleArr[i] =(short)( GlobalFunction.MaleSet.FemaleArr[i]-1);
                    // The "0.#" format keeps at most one decimal place: 3 becomes "3", 1.5 becomes
                    // "1.5" and 0.5 becomes "0.5".
                    Melapak[i] = GlobalFunction.MaleSet.Melapak[i].ToString("0.#");
                    Dosha[i] = GlobalFunction.MaleSet.Dosha[i];
                    total += GlobalFunction.MaleSet.Melapak[i];
                }

                                
                
            }
            catch (System.Exception ex)
            {
            }
            // Formatted after the catch, so if the loop throws, the total covers only the entries
            // already added.
            pTotalMarks = total.ToString("0.#");

        }

        /// <summary>
        /// Recomputes the match and returns all nine codes per chart, the eight text entries, the
        /// nine outcome codes in Value, and two extra nakshatra numbers. Unlike the other public
        /// methods it has no try block, so exceptions reach the caller.
        /// </summary>
        public void CallAshtakootChartPrediction(out short[] MaleArr, out short[] FemaleArr, out string[] Dosha, out short[] Value, out short NadiSeverityEffectivenessM, out short NadiSeverityEffectivenessF)
        {

            CreateMatchingInstance();

            MaleArr = new short[9];
            FemaleArr = new short[9];
            Dosha = new string[8];
            Value = new short[9];

            // All nine slots are copied without the minus-1 adjustment used by
            // CallAshtakootChartCalc.
            ii = 0;
            while (ii <= 8)
            {
                MaleArr[ii] = (GlobalFunction.MaleSet.MaleArr[ii]);
                FemaleArr[ii] = GlobalFunction.MaleSet.FemaleArr[ii];
                Value[ii] = GlobalFunction.MaleSet.Value[ii];

                ii++;
            }
            ii = 0;
            while (ii <= 7)
            {
                Dosha[ii] = GlobalFunction.MaleSet.Dosha[ii];

                ii++;
            }

            int calcTempInt = 0;
            byte jj, zz;
            // Both outputs default to 0. They change only under the condition below.
            NadiSeverityEffectivenessM = NadiSeverityEffectivenessF = (short)calcTempInt;
            

            // Applies only when OptMatchingStyle of the restored ActiveSet is 0 and both charts
            // have the same Nadi code, in slot 7.
            if ( GlobalFunction.ActiveSet.OptMatchingStyle == 0 && Convert.ToInt32(MaleArr[7]) == Convert.ToInt32(FemaleArr[7]))
            {

                // The nakshatra number is recomputed from the degree, since each spans 40/3
                // degrees. For example, 100 degrees gives 100 * 3 / 40 = 7.5, floor 7, plus 1 = 8.
                jj = (byte)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[2] * 3 / 40) + 1);
                zz = (byte)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[2] * 3 / 40) + 1);
                
                // A chart's number is returned only when it is one of 4, 5, 6, 8, 22 or 27. These
                // are the same six numbers the Value[4] and Value[5] step tests, and any other
                // number leaves that output at 0.
                if (jj == 4 || jj == 5 || jj == 6 || jj == 8 || jj == 22 || jj == 27)
                {
                    NadiSeverityEffectivenessM = jj;
                }
                if (zz == 4 || zz == 5 || zz == 6 || zz == 8 || zz == 22 || zz == 27)
                {
                    NadiSeverityEffectivenessF = zz;
                }

            }

        }

        /// <summary>
        /// Fills MaleSet.Melapak (eight scores), Dosha, MaleArr, FemaleArr (nine codes each) and
        /// Value (nine outcome codes) from the fields set by CreateMatchingInstance, then makes
        /// FemaleSet point at the same arrays. It returns true on every path because the catch
        /// swallows all exceptions. An exception part-way leaves the arrays partly updated.
        /// </summary>
        private bool DeterminePredictionFlag()
        {
            try
            {
                byte[][] BHAK;

                // The fill methods below write into rows already sized here, apart from
                // FillBhakArr, which allocates its own. Each row length must match the count its
                // fill loop writes.
                float[][] VARNA = new float[5][];
                int kk;
                for (kk = 0; kk < VARNA.Length; kk++)
                {
                    VARNA[kk] = new float[5];
                }
                // Eight rows of three. The fill writes only rows 1 to 7, so row 0 stays all zero,
                // and rows are chosen by the value Astronomy.RLord returns.
                byte[][] TARA = new byte[8][];
                
                int i;
                for (i=0; i<TARA.Length; i++)
                {
                    TARA[i] = new byte[3];
                }
                

                // Eight rows of four, filled in rows 1 to 7 like TARA. Its rows are checked for
                // the other chart's lord to set MNeutral and FNeutral.
                byte[][] GANA = new byte[8][];
                int j;
                for (j=0; j<GANA.Length; j++)
                {
                    GANA[j] = new byte[4];
                }

                // Eight rows of three, filled in rows 1 to 7. Its rows are checked for the other
                // chart's lord to set MEnemy and FEnemy.
                byte[][] BHKOOT = new byte[8][];
                int kk2;
                for (kk2=0; kk2<BHKOOT.Length; kk2++)
                {
                    BHKOOT[kk2] = new byte[3];
                }

                // A 14 by 14 table indexed by the two Yoni values, each 1 to 14 after subtracting
                // 1.
                byte[][] YONI = new byte[14][];
                int ll;
                for (ll=0; ll<YONI.Length; ll++)
                {
                    YONI[ll] = new byte[14];
                }
                // A 3 by 3 table indexed by the two Gana values, each 1 to 3 after subtracting 1.
                byte[][] RAS = new byte[3][];
                int mm;
                for (mm=0; mm<RAS.Length; mm++)
                {
                    RAS[mm] = new byte[3];
                }

                short MVarna, MVashya, MYoni, MGana, MNadi, MVarga, FVarna, FVashya, FYoni, FGana, FNadi, FVarga;
                short MMoonRasi, FMoonRasi, MRasiLord, FRasiLord, MNak, FNak, MTara, FTara;
                // Both start at 1 and are cleared to 0 only when the two rasi lords differ.
                // Otherwise they stay 1 for the Value[2] and Value[3] step.
                short MFriend = 1;
                short FFriend = 1;
                short MNeutral, FNeutral, MEnemy, FEnemy, NadiIdx1, NadiIdx2, DoshaFlag;
                string NadiStr, NadiFirst;
                float TotalMarks;
                short MPada = 0;
                short FPada = 0;
                short VargaDist = 0;

                BHAK = null;
                FillBhakArr(ref BHAK);

                MVarna = mRas[0];
                MVashya = mRas[1];
                MYoni = mRas[2];
                MGana = mRas[3];
                MNadi = mRas[4];
                MVarga = mRas[5];
                FVarna = fRas[0];
                FVashya = fRas[1];
                FYoni = fRas[2];
                FGana = fRas[3];
                FNadi = fRas[4];
                FVarga = fRas[5];

                // For OptMatchingStyle 1, FillVarnaArr takes its first table, while GetYoni and
                // FillRasArr take their second. Any other value picks the other table in each
                // case.
                FillVarnaArr(ref VARNA, GlobalFunction.ActiveSet.OptMatchingStyle);
                FillTaraArr(ref TARA);
                FillGanaArr(ref GANA);
                FillBhkootArr(ref BHKOOT);
                GetYoni(ref YONI, GlobalFunction.ActiveSet.OptMatchingStyle);
                FillRasArr(ref RAS, GlobalFunction.ActiveSet.OptMatchingStyle);

                // Zero-based moon sign, used as the BHAK row and column and in the style-1 Nadi
                // formula. MRasi[2] itself stays 1-based and is passed to RLord.
                MMoonRasi = (short)(MRasi[2] - 1);
                FMoonRasi = (short)(FRasi[2] - 1);
                MRasiLord = Astronomy.RLord(MRasi[2]);
                FRasiLord = Astronomy.RLord(FRasi[2]);
                MNak = (short)(M_Nakshatra - 1);
                FNak = (short)(F_Nakshatra - 1);

                // A degree in [255, 285) forces Vashya to 1 before the VARNA lookup. For example,
                // 260 degrees falls in sign 9 (260 / 30 = 8.67) and 280 degrees in sign 10.
                if (MPlanetDeg >= 255 && MPlanetDeg < 285)
                {
                    MVashya = 1;
                }
                if (FPlanetDeg >= 255 && FPlanetDeg < 285)
                {
                    FVashya = 1;
                }

                // The male Varna must not exceed the female Varna to earn the single point.
                if (MVarna <= FVarna)
                {
                    GlobalFunction.MaleSet.Melapak[0] = 1;
                }
                else
                {
                    GlobalFunction.MaleSet.Melapak[0] = 0;
                }

                // Despite the table's name, the row and column are the two Vashya values, and the
                // cell is the score directly, such as 2, 1, 0.5 or 0.
                GlobalFunction.MaleSet.Melapak[1] = VARNA[MVashya - 1][FVashya - 1];

                // The count of nakshatras from one chart to the other, reduced mod 9. For example,
                // MNak 2 and FNak 10 give MTara = 8 mod 9 = 8, and FTara = Modulo(-8, 27) mod 9.
                MTara = (short)Astronomy.Modulo(FNak - MNak, 27);
                MTara = (short)Astronomy.Modulo(MTara, 9);
                FTara = (short)Astronomy.Modulo(MNak - FNak, 27);
                FTara = (short)Astronomy.Modulo(FTara, 9);

                // A remainder of 2, 4 or 6 marks that direction as bad.
                bool MTaraBad = MTara == 2 || MTara == 4 || MTara == 6;
                bool FTaraBad = FTara == 2 || FTara == 4 || FTara == 6;

                // Three points when neither direction is bad, 1.5 when one is, and 0 when both
                // are. The second test overrides the first.
                GlobalFunction.MaleSet.Melapak[2] = 3;
                if (FTaraBad || MTaraBad)
                {
                    GlobalFunction.MaleSet.Melapak[2] = 1.5f;
                }
                if (FTaraBad && MTaraBad)
                {
                    GlobalFunction.MaleSet.Melapak[2] = 0;
                }

                GlobalFunction.MaleSet.Melapak[3] = YONI[MYoni - 1][FYoni - 1];
                GlobalFunction.MaleSet.Melapak[5] = RAS[MGana - 1][FGana - 1];

                // Eight points when the two Nadi codes differ, and 0 when they match.
                if (MNadi == FNadi)
                {
                    GlobalFunction.MaleSet.Melapak[7] = 0;
                }
                else
                {
                    GlobalFunction.MaleSet.Melapak[7] = 8;
                }

                // Starts at 5, which is kept when both charts share a rasi lord or when no list
                // mentions the other lord.
                GlobalFunction.MaleSet.Melapak[4] = 5;
                if (MRasiLord == FRasiLord)
                {
                    GlobalFunction.MaleSet.Melapak[4] = 5;
                }
                else
                {
                    MFriend = 0;
                    FFriend = 0;
                    MNeutral = 0;
                    FNeutral = 0;
                    MEnemy = 0;
                    FEnemy = 0;

                    // Each scan stops early by setting ii to 3. The following ii++ makes it 4,
                    // which ends both the <= 2 and the <= 3 loops.
                    ii = 0;
                    while (ii <= 2)
                    {
                        if (TARA[MRasiLord][ii] == FRasiLord)
                        {
                            MFriend = 1;
                            ii = 3;
                        }
                        ii++;
                    }
                    ii = 0;
                    while (ii <= 2)
                    {
                        if (TARA[FRasiLord][ii] == MRasiLord)
                        {
                            FFriend = 1;
                            ii = 3;
                        }
                        ii++;
                    }
                    ii = 0;
                    // GANA rows have four entries, so this scan runs ii from 0 to 3.
                    while (ii <= 3)
                    {
                        if (GANA[MRasiLord][ii] == FRasiLord)
                        {
                            MNeutral = 1;
                            ii = 3;
                        }
                        ii++;
                    }
                    ii = 0;
                    while (ii <= 3)
                    {
                        if (GANA[FRasiLord][ii] == MRasiLord)
                        {
                            FNeutral = 1;
                            ii = 3;
                        }
                        ii++;
                    }
                    ii = 0;
                    while (ii <= 2)
                    {
                        if (BHKOOT[MRasiLord][ii] == FRasiLord)
                        {
                            MEnemy = 1;
                            ii = 3;
                        }
                        ii++;
                    }
                    ii = 0;
                    while (ii <= 2)
                    {
                        if (BHKOOT[FRasiLord][ii] == MRasiLord)
                        {
                            FEnemy = 1;
                            ii = 3;
                        }
                        ii++;
                    }

                    // The tests run in this order and a later match overwrites an earlier one. For
                    // example, MFriend = 1 with FEnemy = 1 first gives 1, but if MNeutral is also
                    // 1, the later test changes it to 0.5.
                    if (MFriend == 1 && FFriend == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 5;
                    }
                    if (MNeutral == 1 && FFriend == 1 || FNeutral == 1 && MFriend == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 4;
                    }
                    if (MFriend == 1 && FEnemy == 1 || FFriend == 1 && MEnemy == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 1;
                    }
                    if (MNeutral == 1 && FNeutral == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 3;
                    }
                    if (MNeutral == 1 && FEnemy == 1 || FNeutral == 1 && MEnemy == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 0.5f;
                    }
                    if (MEnemy == 1 && FEnemy == 1)
                    {
                        GlobalFunction.MaleSet.Melapak[4] = 0;
                    }
                }

                // Style 1 takes Melapak[6] as one digit from GetNadi. Other styles read BHAK
                // directly.
                if (GlobalFunction.ActiveSet.OptMatchingStyle == 1)
                {
                    // 2 * r + floor(r / 4) is the zero-based nakshatra at which zero-based sign r
                    // starts, so NadiIdx1 is the moon's nakshatra offset inside its sign. For
                    // example, r = 5 and MNak = 12 give 12 - 10 - 1 = 1.
                    NadiIdx1 = (short)(MNak - 2 * MMoonRasi - Math.Floor(MMoonRasi / 4d));
                    // The same offset for the female chart plus 3 per female sign. GetNadi uses it
                    // as the row of its 12-column table.
                    NadiIdx2 = (short)(FNak - 2 * FMoonRasi - Math.Floor(FMoonRasi / 4d) + 3 * FMoonRasi);
                    NadiStr = GetNadi(NadiIdx1, NadiIdx2, MMoonRasi);
                    if (NadiStr.Length < NadiIdx1)
                    {
                        GlobalFunction.MaleSet.Melapak[6] = 0;
                    }
                    else
                    {
                        // Reads the digit at position NadiIdx1 of the zero-padded three-character
                        // string. For example, "010" at position 1 gives 1.
                        NadiFirst = NadiStr.Substring(NadiIdx1, 1);
                        GlobalFunction.MaleSet.Melapak[6] = float.Parse(NadiFirst);
                    }
                }
                else
                {
                    // In the BHAK table, row is the male moon sign and column the female, both
                    // zero-based. The cell is already the score, 0 or 7.
                    GlobalFunction.MaleSet.Melapak[6] = BHAK[MMoonRasi][FMoonRasi];
                }

                // DoshaFlag is set to 1 by any outcome step below that finds a problem, and it
                // decides which branch grades Value[8].
                DoshaFlag = 0;
                ii = 0;
                while (ii <= 7)
                {
                    GlobalFunction.MaleSet.Dosha[ii] = string.Empty;
                    // Only slots 5, 6 and 7 can receive text, and only when their score is exactly
                    // 0. All other slots are left empty.
                    if (ii > 4 && GlobalFunction.MaleSet.Melapak[ii] == 0)
                    {
                        GlobalFunction.MaleSet.Dosha[ii] = StringTable.Get(1246009159);
                    }
                    ii++;
                }

                // Code layout shared by MaleArr and FemaleArr: 0 Varna, 1 Vashya (after the degree
                // override), 2 Tara remainder, 3 Yoni, 4 rasi lord, 5 Gana, 6 moon sign (1-based),
                // 7 Nadi, 8 Varga.
                GlobalFunction.MaleSet.MaleArr[0] = MVarna;
                GlobalFunction.MaleSet.MaleArr[1] = MVashya;
                GlobalFunction.MaleSet.MaleArr[2] = MTara;
                GlobalFunction.MaleSet.MaleArr[3] = MYoni;
                GlobalFunction.MaleSet.MaleArr[4] = MRasiLord;
                GlobalFunction.MaleSet.MaleArr[5] = MGana;
                GlobalFunction.MaleSet.MaleArr[6] = MRasi[2];
                GlobalFunction.MaleSet.MaleArr[7] = MNadi;
                GlobalFunction.MaleSet.MaleArr[8] = MVarga;
                GlobalFunction.MaleSet.FemaleArr[0] = FVarna;
                GlobalFunction.MaleSet.FemaleArr[1] = FVashya;
                GlobalFunction.MaleSet.FemaleArr[2] = FTara;
                GlobalFunction.MaleSet.FemaleArr[3] = FYoni;
                GlobalFunction.MaleSet.FemaleArr[4] = FRasiLord;
                GlobalFunction.MaleSet.FemaleArr[5] = FGana;
                GlobalFunction.MaleSet.FemaleArr[6] = FRasi[2];
                GlobalFunction.MaleSet.FemaleArr[7] = FNadi;
                GlobalFunction.MaleSet.FemaleArr[8] = FVarga;

                TotalMarks = 0;
                ii = 0;
                while (ii <= 7)
                {
                    TotalMarks += GlobalFunction.MaleSet.Melapak[ii];
                    ii++;
                }

                // The pada is the quarter, 1 to 4, of the nakshatra the degree falls in. For
                // example, 100 degrees in nakshatra 8 gives (100 - 93.33) * 0.3 = 2, floor 2, plus
                // 1 = 3.
                MPada = (short)(Math.Floor((MPlanetDeg - (M_Nakshatra - 1) * 40 / 3d) * 3d / 10d) + 1d);
                FPada = (short)(Math.Floor((FPlanetDeg - (F_Nakshatra - 1) * 40 / 3d) * 3d / 10d) + 1d);

                // All nine outcome codes are cleared first. A step whose condition fails leaves
                // its slots at 0.
                ii = 0;
                while (ii < 9)
                {
                    GlobalFunction.MaleSet.Value[ii] = 0;
                    ii++;
                }

                // Applies only when the Gana score (Melapak[5]) is 0. A lord score of 4 or more
                // gives codes 2 and then 0 or 1, by whether the lords are shared. Otherwise it
                // gives 1, 2 and sets DoshaFlag.
                if (GlobalFunction.MaleSet.Melapak[5] == 0)
                {
                    if (GlobalFunction.MaleSet.Melapak[4] >= 4)
                    {
                        if (MRasiLord == FRasiLord)
                        {
                            GlobalFunction.MaleSet.Value[0] = 2;
                            GlobalFunction.MaleSet.Value[1] = 0;
                        }
                        else
                        {
                            GlobalFunction.MaleSet.Value[0] = 2;
                            GlobalFunction.MaleSet.Value[1] = 1;
                        }
                    }
                    else
                    {
                        DoshaFlag = 1;
                        GlobalFunction.MaleSet.Value[0] = 1;
                        GlobalFunction.MaleSet.Value[1] = 2;
                    }
                }

                // Applies only when Melapak[6] is 0. A full lord score of 5 gives codes 2 and then
                // 0 or 1. Anything lower sets DoshaFlag and grades by whether either chart lists
                // the other lord as a friend.
                if (GlobalFunction.MaleSet.Melapak[6] == 0)
                {
                    if (GlobalFunction.MaleSet.Melapak[4] == 5)
                    {
                        if (MRasiLord == FRasiLord)
                        {
                            GlobalFunction.MaleSet.Value[2] = 2;
                            GlobalFunction.MaleSet.Value[3] = 0;
                        }
                        else
                        {
                            GlobalFunction.MaleSet.Value[2] = 2;
                            GlobalFunction.MaleSet.Value[3] = 1;
                        }
                    }
                    else
                    {
                        DoshaFlag = 1;
                        if (MFriend == 1 || FFriend == 1)
                        {
                            GlobalFunction.MaleSet.Value[2] = 2;
                            GlobalFunction.MaleSet.Value[3] = 1;
                        }
                        else
                        {
                            GlobalFunction.MaleSet.Value[2] = 1;
                            GlobalFunction.MaleSet.Value[3] = 2;
                        }
                    }
                }

                // Applies only when the Nadi score is 0. The tests run in order, so the last
                // matching one decides Value[4] and Value[5]. A DoshaFlag set by an earlier test
                // stays set even when a later test overrides the codes.
                GlobalFunction.MaleSet.Value[4] = 0;
                if (GlobalFunction.MaleSet.Melapak[7] == 0)
                {
                    if (MNak == FNak && MPada == FPada)
                    {
                        DoshaFlag = 1;
                        GlobalFunction.MaleSet.Value[4] = 1;
                        GlobalFunction.MaleSet.Value[5] = 3;
                    }
                    if (MNak != FNak && MMoonRasi != FMoonRasi)
                    {
                        DoshaFlag = 1;
                        GlobalFunction.MaleSet.Value[4] = 1;
                        GlobalFunction.MaleSet.Value[5] = 4;
                    }
                    if (MNak == FNak && MPada != FPada)
                    {
                        GlobalFunction.MaleSet.Value[4] = 2;
                        GlobalFunction.MaleSet.Value[5] = 5;
                    }
                    if (MNak != FNak && MMoonRasi == FMoonRasi)
                    {
                        GlobalFunction.MaleSet.Value[4] = 2;
                        GlobalFunction.MaleSet.Value[5] = 6;
                    }
                    // Either chart's nakshatra being 4, 5, 6, 8, 22 or 27 overrides every earlier
                    // case here with codes 2 and 7.
                    if (M_Nakshatra == 4 || M_Nakshatra == 5 || M_Nakshatra == 6 || M_Nakshatra == 8 || M_Nakshatra == 22 || M_Nakshatra == 27)
                    {
                        GlobalFunction.MaleSet.Value[4] = 2;
                        GlobalFunction.MaleSet.Value[5] = 7;
                    }
                    if (F_Nakshatra == 4 || F_Nakshatra == 5 || F_Nakshatra == 6 || F_Nakshatra == 8 || F_Nakshatra == 22 || F_Nakshatra == 27)
                    {
                        GlobalFunction.MaleSet.Value[4] = 2;
                        GlobalFunction.MaleSet.Value[5] = 7;
                    }
                }

                // Matches when the male nakshatra is exactly one after the female's, counting
                // round 27. For example, MNak 5 and FNak 4, or MNak 0 and FNak 26.
                if (Astronomy.Modulo(MNak - FNak, 27) == 1)
                {
                    DoshaFlag = 1;
                    GlobalFunction.MaleSet.Value[6] = 1;
                }
                else
                {
                    GlobalFunction.MaleSet.Value[6] = 0;
                }

                // Tries distances 2, 3 and 4 forward from the male Varga, round 8. For example,
                // MVarga 2 and FVarga 5 match at ii = 3, so Value[7] = 2. When none matches,
                // VargaDist stays 0 and Value[7] stays 0.
                ii = 2;
                while (ii <= 4)
                {
                    NadiIdx1 = (short)Astronomy.Modulo(MVarga + ii, 8);
                    if (NadiIdx1 == FVarga)
                    {
                        VargaDist = ii;
                        ii = 4;
                    }
                    ii++;
                }
                if (VargaDist != 0)
                {
                    GlobalFunction.MaleSet.Value[7] = (short)(VargaDist - 1);
                }

                // Without a flagged problem: 18 to below 23 gives 2, 23 or more gives 3, and under
                // 18 gives 4.
                if (DoshaFlag != 1)
                {
                    if (TotalMarks >= 18 && TotalMarks < 23)
                    {
                        GlobalFunction.MaleSet.Value[8] = 2;
                    }
                    else if (TotalMarks >= 23)
                    {
                        GlobalFunction.MaleSet.Value[8] = 3;
                    }
                    else
                    {
                        GlobalFunction.MaleSet.Value[8] = 4;
                        DoshaFlag = 1;
                    }
                }
                else
                {
                    // With a flagged problem the bands are stricter. For example, a total of 21.5
                    // with a different Varga and no distance-1 match gives 1.
                    DoshaFlag = 0;
                    if (TotalMarks >= 18 && TotalMarks < 20)
                    {
                        GlobalFunction.MaleSet.Value[8] = 1;
                    }
                    else if (TotalMarks >= 20 && TotalMarks < 25)
                    {
                        if (VargaDist == 1 || MVarga == FVarga)
                        {
                            GlobalFunction.MaleSet.Value[8] = 2;
                        }
                        else
                        {
                            GlobalFunction.MaleSet.Value[8] = 1;
                        }
                    }
                    else if (TotalMarks >= 25)
                    {
                        GlobalFunction.MaleSet.Value[8] = 3;
                    }
                    else
                    {
                        GlobalFunction.MaleSet.Value[8] = 4;
                        DoshaFlag = 1;
                    }
                }

                // Arrays are reference types, so after these lines both sets share one set of
                // arrays. A later write through either set is seen through both.
                GlobalFunction.FemaleSet.Melapak = GlobalFunction.MaleSet.Melapak;
                GlobalFunction.FemaleSet.Dosha = GlobalFunction.MaleSet.Dosha;
                GlobalFunction.FemaleSet.MaleArr = GlobalFunction.MaleSet.MaleArr;
                GlobalFunction.FemaleSet.FemaleArr = GlobalFunction.MaleSet.FemaleArr;
                GlobalFunction.FemaleSet.Value = GlobalFunction.MaleSet.Value;
            }
            catch (System.Exception ex)
            {
            }
            return true;
        }

        /// <summary>
        /// Allocates a 12 by 12 table whose entries are 0 or 7, indexed by the two zero-based moon
        /// signs. It replaces whatever array the ref argument held.
        /// </summary>
        public void FillBhakArr(ref byte[][] Bhak1)
        {

            Bhak1 = new byte[12][];
            Bhak1[0] = new byte[] { 7, 0, 7, 7, 0, 0, 7, 0, 0, 7, 7, 0 };
            Bhak1[1] = new byte[] { 0, 7, 0, 7, 7, 0, 0, 7, 0, 0, 7, 7 };
            Bhak1[2] = new byte[] { 7, 0, 7, 0, 7, 7, 0, 0, 7, 0, 0, 7 };
            Bhak1[3] = new byte[] { 7, 7, 0, 7, 0, 7, 7, 0, 0, 7, 0, 0 };
            Bhak1[4] = new byte[] { 0, 7, 7, 0, 7, 0, 7, 7, 0, 0, 7, 0 };
            Bhak1[5] = new byte[] { 0, 0, 7, 7, 0, 7, 0, 7, 7, 0, 0, 7 };
            Bhak1[6] = new byte[] { 7, 0, 0, 7, 7, 0, 7, 0, 7, 7, 0, 0 };
            Bhak1[7] = new byte[] { 0, 7, 0, 0, 7, 7, 0, 7, 0, 7, 7, 0 };
            Bhak1[8] = new byte[] { 0, 0, 7, 0, 0, 7, 7, 0, 7, 0, 7, 7 };
            Bhak1[9] = new byte[] { 7, 0, 0, 7, 0, 0, 7, 7, 0, 7, 0, 7 };
            Bhak1[10] = new byte[] { 7, 7, 0, 0, 7, 0, 0, 7, 7, 0, 7, 0 };
            Bhak1[11] = new byte[] { 0, 7, 7, 0, 0, 7, 0, 0, 7, 7, 0, 7 };
        }

        /// <summary>
        /// Fills the existing 5 by 5 Varna array from one of two 25-value lists in row order.
        /// MatchOpt 1 takes VarnaArr1 and any other value takes VarnaArr2.
        /// </summary>
        private void FillVarnaArr(ref float[][] Varna, byte MatchOpt)
        {
            float[] VarnaArr1 = new float[] { 2, 1, 1, 0, 1, 1, 2, 0.5F, 0, 0, 1, 0.5F, 2, 1, 1, 0, 0, 1, 2, 0, 1, 0, 1, 0, 2 };
            float[] VarnaArr2 = new float[] { 2, 1, 1, 0, 1, 1, 2, 0, 0, 1, 1, 0, 2, 1, 1, 0, 0, 1, 2, 0, 1, 1, 1, 0, 2 };
            byte jj = 0;
            try
            {
                byte ii;
                // jj runs across the flat list, so cell [ii][kk] takes element ii * 5 + kk. For
                // example, [1][2] takes element 7.
                for (ii = 0; ii <= 4; ii++)
                {
                    byte kk;
                    for (kk = 0; kk <= 4; kk++)
                    {
                        if (MatchOpt == 1)
                        {
                            Varna[ii][kk] = VarnaArr1[jj];
                        }
                        else
                        {
                            Varna[ii][kk] = VarnaArr2[jj];
                        }
                        jj++;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies 21 values into rows 1 to 7 of the existing array, three per row. Cell [r][k]
        /// takes element (r - 1) * 3 + k, and row 0 is not written.
        /// </summary>
        private void FillTaraArr(ref byte[][] Tara)
        {
            byte[] TaraArr = new byte[] { 2, 3, 5, 1, 4, 0, 1, 2, 5, 1, 6, 0, 1, 2, 3, 4, 7, 0, 4, 6, 0 };
            byte jj = 0;
            try
            {
                byte ii;
                for (ii = 1; ii <= 7; ii++)
                {
                    byte kk;
                    for (kk = 0; kk <= 2; kk++)
                    {
                        Tara[ii][kk] = TaraArr[jj];
                        jj++;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Copies 28 values into rows 1 to 7, four per row. It has no catch, so a short row throws
        /// into the caller's catch.
        /// </summary>
        private void FillGanaArr(ref byte[][] Gana)
        {

            byte[] GanaArr = new byte[] { 4, 0, 0, 0, 3, 5, 6, 7, 6, 7, 0, 0, 3, 5, 7, 0, 7, 0, 0, 0, 3, 5, 0, 0, 5, 0, 0, 0 };
            byte jj = 0;

            byte ii;
            for (ii = 1; ii <= 7; ii++)
            {
                byte kk;
                for (kk = 0; kk <= 3; kk++)
                {
                    Gana[ii][kk] = GanaArr[jj];
                    jj++;
                }
            }
        }

        /// <summary>
        /// Copies 21 values into rows 1 to 7, three per row, with cell [r][k] taking element (r -
        /// 1) * 3 + k. Row 0 is left as allocated.
        /// </summary>
        private void FillBhkootArr(ref byte[][] Bhkoot)
        {
            byte[] BhkootArr = new byte[] { 6, 7, 0, 0, 0, 0, 4, 0, 0, 2, 0, 0, 4, 6, 0, 1, 2, 0, 1, 2, 3 };
            byte jj = 0;
            byte ii;
            for (ii = 1; ii <= 7; ii++)
            {
                byte kk;
                for (kk = 0; kk <= 2; kk++)
                {
                    Bhkoot[ii][kk] = BhkootArr[jj];
                    jj++;
                }
            }
        }

        /// <summary>
        /// Fills the existing 14 by 14 array from one of two 196-value lists. MatchOpt 1 selects
        /// YoniArr2 and any other value selects YoniArr1.
        /// </summary>
        public void GetYoni(ref byte[][] mYoni, byte MatchOpt)
        {

            byte[] YoniArr1 = new byte[] { 4, 2, 3, 2, 2, 2, 2, 3, 1, 1, 3, 2, 2, 1, 2, 4, 3, 2, 2, 2, 2, 2, 3, 2, 2, 3, 2, 0, 3, 3, 4, 2, 2, 3, 2, 3, 3, 1, 3, 0, 3, 1, 2, 2, 2, 4, 2, 2, 1, 1, 2, 2, 2, 2, 0, 2, 2, 2, 2, 2, 4, 1, 1, 2, 2, 1, 0, 2, 2, 1, 3, 3, 3, 2, 1, 4, 0, 2, 2, 1, 2, 2, 2, 2, 3, 3, 1, 1, 1, 0, 4, 2, 2, 2, 2, 2, 2, 1, 3, 3, 3, 1, 2, 2, 2, 4, 3, 0, 3, 2, 3, 1, 1, 3, 3, 2, 2, 2, 2, 3, 4, 1, 2, 2, 2, 3, 1, 2, 1, 2, 1, 1, 2, 0, 1, 4, 1, 1, 2, 2, 3, 2, 3, 2, 0, 2, 2, 3, 2, 2, 4, 2, 2, 2, 2, 2, 0, 2, 2, 2, 2, 2, 2, 1, 2, 4, 2, 2, 2, 2, 3, 0, 2, 2, 2, 3, 2, 2, 2, 2, 4, 2, 1, 0, 1, 2, 1, 2, 1, 1, 3, 2, 2, 3, 2, 4 };

            byte[] YoniArr2 = new byte[] { 4, 2, 2, 1, 2, 2, 2, 3, 0, 1, 3, 2, 2, 1, 2, 4, 2, 1, 2, 2, 2, 2, 3, 1, 2, 2, 2, 0, 2, 2, 4, 1, 2, 2, 2, 3, 3, 1, 2, 0, 2, 1, 1, 1, 1, 4, 1, 1, 1, 1, 1, 2, 2, 2, 0, 2, 2, 2, 2, 1, 4, 1, 1, 2, 2, 1, 0, 2, 2, 1, 2, 2, 2, 1, 1, 4, 0, 2, 2, 1, 2, 2, 2, 1, 2, 2, 2, 1, 1, 0, 4, 2, 2, 2, 2, 2, 1, 2, 3, 2, 3, 1, 2, 2, 2, 4, 3, 0, 2, 2, 2, 1, 0, 3, 3, 1, 2, 2, 2, 3, 4, 1, 2, 2, 2, 1, 1, 1, 1, 2, 1, 1, 2, 0, 1, 4, 1, 1, 2, 1, 3, 2, 2, 2, 0, 2, 2, 2, 2, 1, 4, 2, 2, 1, 2, 2, 0, 2, 2, 2, 2, 2, 2, 1, 2, 4, 2, 1, 2, 2, 2, 0, 2, 2, 1, 2, 2, 2, 2, 2, 4, 2, 1, 0, 1, 2, 1, 1, 2, 1, 1, 1, 1, 1, 2, 4 };

            byte ll = 0;
            byte ii;
            // Cell [ii][jj] takes element ii * 14 + jj, so [2][3] takes element 31.
            for (ii = 0; ii <= 13; ii++)
            {
                byte jj;
                for (jj = 0; jj <= 13; jj++)
                {
                    if (MatchOpt == 1)
                    {
                        mYoni[ii][jj] = YoniArr2[ll];
                    }
                    else
                    {
                        mYoni[ii][jj] = YoniArr1[ll];
                    }
                    ll++;
                }
            }

        }

        /// <summary>
        /// Fills the existing 3 by 3 array. MatchOpt 1 selects RasiArr2 and any other value selects
        /// RasiArr1, using cell [ii][kk] = element ii * 3 + kk.
        /// </summary>
        private void FillRasArr(ref byte[][] Ras, byte MatchOpt)
        {

            byte[] RasiArr1 = new byte[] { 6, 6, 1, 5, 6, 0, 1, 0, 6 };
            byte[] RasiArr2 = new byte[] { 6, 6, 0, 5, 6, 0, 1, 0, 6 };
            byte jj = 0;
            byte ii;
            for (ii = 0; ii <= 2; ii++)
            {
                byte kk;
                for (kk = 0; kk <= 2; kk++)
                {
                    if (MatchOpt == 1)
                    {
                        Ras[ii][kk] = RasiArr2[jj];
                    }
                    else
                    {
                        Ras[ii][kk] = RasiArr1[jj];
                    }
                    jj++;
                }
            }
        }

        /// <summary>
        /// Returns the table value at row vv and column i of a 12-column layout, as a
        /// three-character zero-padded string. For example, vv = 3 and i = 5 read element 41, and a
        /// stored 11 becomes "011".
        /// </summary>
        private string GetNadi(int ss, int vv, int i)
        {

            int[] NadiArr = new int[] { 777, 111, 777, 777, 777, 100, 766, 677, 777, 776, 676, 677, 777, 111, 777, 777, 777, 10, 776, 677, 777, 776, 676, 677, 777, 11, 777, 777, 777, 110, 777, 777, 767, 776, 676, 677, 0, 777, 777, 777, 777, 777, 777, 777, 0, 776, 676, 677, 0, 677, 777, 777, 777, 777, 777, 777, 0, 777, 767, 766, 0, 677, 577, 777, 777, 777, 777, 777, 0, 777, 767, 766, 666, 675, 777, 111, 777, 777, 777, 111, 676, 677, 0, 766, 777, 766, 677, 111, 777, 777, 777, 111, 777, 776, 0, 777, 777, 766, 667, 14, 777, 777, 777, 111, 777, 777, 0, 777, 777, 766, 0, 777, 777, 777, 777, 111, 777, 776, 0, 0, 777, 766, 0, 777, 777, 777, 777, 111, 777, 766, 0, 0, 777, 766, 1, 777, 777, 777, 777, 111, 777, 777, 0, 0, 777, 766, 666, 676, 777, 777, 777, 777, 777, 111, 777, 777, 777, 766, 666, 676, 777, 777, 777, 777, 777, 111, 777, 777, 777, 766, 677, 777, 777, 577, 777, 777, 777, 111, 777, 777, 101, 766, 677, 777, 775, 777, 777, 777, 777, 111, 777, 777, 11, 766, 677, 777, 777, 777, 777, 777, 777, 111, 777, 777, 0, 677, 766, 666, 776, 667, 577, 777, 777, 111, 777, 777, 666, 677, 766, 666, 776, 665, 777, 100, 777, 777, 777, 111, 777, 766, 677, 777, 777, 776, 677, 111, 777, 777, 777, 144, 777, 777, 766, 666, 776, 667, 767, 11, 777, 777, 777, 111, 776, 677, 0, 0, 776, 667, 100, 777, 777, 777, 777, 777, 777, 777, 0, 0, 777, 776, 0, 677, 777, 777, 777, 777, 777, 777, 0, 0, 777, 776, 0, 677, 777, 777, 777, 777, 777, 111, 776, 676, 667, 776, 676, 666, 777, 111, 777, 777, 777, 111, 777, 767, 777, 776, 676, 677, 777, 141, 777, 777, 777, 111, 777, 777, 667, 777, 777, 777, 777, 11, 777, 777, 777, 777, 777, 777, 0, 0, 777, 777, 0, 777, 777, 777, 777, 777, 777, 777, 0, 0, 676, 677, 10, 777, 777, 777, 777, 777, 777, 777, 0, 0, 666, 666, 0, 767, 577, 777, 777, 777, 111, 111, 776, 666, 666, 666, 667, 765, 777, 411, 777, 777, 111, 111, 777, 766, 666, 677, 777, 776, 677, 141, 777, 777, 111, 111, 776, 666, 666, 666, 667, 767, 767, 11, 777, 777, 777, 111, 776, 666, 0, 666, 667, 767, 100, 777, 777, 777, 777, 141, 777, 776, 10, 677, 777, 776, 10, 677, 777, 777, 777, 111, 777, 776, 10, 677, 777, 776, 0, 677 };

                    return NadiArr[vv * 12 + i].ToString("000");

        }

        /// <summary>
        /// Recomputes the match and evaluates where the planet at chart index 3 falls for each
        /// chart. It returns 1 or 0 and fills a long list of ref flags explaining the result. Style
        /// 0 counts cancelling factors and sets MHOUSEH from which chart has the problem. Other
        /// styles set M_PARIHAR and F_PARIHAR and then test the other chart's planets at indices 7,
        /// 8, 1 and 9.
        /// </summary>
        public short CallManglikMatchingPrediction(out float pMKSOBT, out short pMPARIHAR, out byte[] paramMRasi, out short pFPARIHAR, out byte[] paramFRasi, ref short MMPL, ref short MShlokaNo, ref short FMPL, ref short FShlokaNo, ref short MMPM, ref short MCDOSH, ref short MLDOSH, ref short MMPC, ref short FMPM, ref short FCDOSH, ref short FLDOSH, ref short FMPC, ref short FSunKet, ref short FsatPosition, ref short FRahPosition, ref short MSunKet, ref short MsatPosition, ref short MRahPosition, ref short MPariharRasi, ref short MMYuti, ref short MMExaOwnDeb, ref short MMRetrog, ref short MMCombust, ref short MShubhPaapGraha, ref short MJDrishti, ref short MarksAdhik, ref short PinF3611, ref short SinF147812, ref short RinF147812, ref short MJupVenYuti, ref short FPariharRasi, ref short FMYUTI, ref short fMExaOwnDeb, ref short fMRetrog, ref short fMCombust, ref short FShubhPaapGraha, ref short FJDrishti, ref short PinM3611, ref short SinM147812, ref short RinM147812, ref short FJupVenYuti, ref short[] mHouse, ref short[] fHouse, ref short MMINCHALIT, ref short FMINCHALIT)
        {
            // Lists of chart indexes and of house numbers. They are passed in pairs to
            // CheckMatchStatus and CheckMatchStatusF, which need every listed index to fall in one
            // of the paired houses.
            byte[] MaBhaves = new byte[] { 1, 7, 8, 9 };
            byte[] MsaBhaves = new byte[] { 2, 4, 5, 6 };
            byte[] MaGuDriBhaves = new byte[] { 1, 4, 5, 7, 9, 10 };
            byte[] MaGuDriBhaves2 = new byte[] { 3, 6, 11 };

            short MLordRK;
            short MMLordRK;
            short MLordRKf;
            short MMLordRKf;
            short MMLordAK;
            short MMLordAKF;

            short MMPC_ST = 0;
            short F_MMPC_ST = 0;

            short MCuspLagna;
            short MCuspMars;
            short FCuspLagna;
            short FCuspMars;
            short MMPMFlag;
            short FMPMFlag;
            short FMarsDignity;
            short FJupDignity;
            short FVenDignity;
            short MMarsDignity;
            short MJupDignity;
            short MVenDignity;

            byte[] MRasiArr = new byte[10];

            short MMarsCombust;
            short MMarsRetro;
            short FMarsCombust;
            short FMarsRetro;

            short MHOUSEH = 0;
            short MAPL;

            short PREDS_FLAG = 0;
            short PREDSF_FLAG = 0;

            short MSunHouse;
            short FSunHouse;
            short MSatHouse;
            short MRahHouse;
            short FRahHouse;
            short FKetHouse;
            short FSatHouse;
            short MKetHouse;

            // One slot, rewritten for each chart with the lord of its seventh sign. Pairing it
            // with TenthHouseFlist = {7} requires that planet to sit in house 7.
            byte[] TenthHouseMlist = new byte[1];
            byte[] TenthHouseFlist;
            Teva oTeva;
            House_KP rgHouse;
            SetClass rOldSet;
            TenthHouseFlist = new byte[] { 7 };

            try
            {
                oTeva = new Teva();
                // Runs first so that MRasi, FRasi, MARKS and the shared score arrays are current
                // before they are read below.
                CreateMatchingInstance();

                // Clears these ref outputs, since later code sets them only when a condition
                // matches.
                MShlokaNo = FShlokaNo = 0;
                FsatPosition = MsatPosition = FSunKet = MSunKet = MRahPosition = FRahPosition = 0;

                ii = 0;
                while (ii <= 12)
                {
                    // House of each chart entry counted from the sign of PlanetDegree[0]. For
                    // example, MRasi[3] = 5 with PlanetDegree[0] = 40 (sign 2) gives Modulo(3, 12)
                    // + 1 = 4. mHouse needs at least 13 slots.
                    mHouse[ii] = (short)(Astronomy.Modulo(MRasi[ii] - (Math.Floor(GlobalFunction.MaleSet.PlanetDegree[0] / 30) + 1), 12) + 1);
                    ii++;
                }

                MMarsRetro = 0;
                MMarsCombust = 0;

                rgHouse = new House_KP();
                // ActiveSet is switched so that UpRasiLord and PrepareHouseDetails act on each
                // chart in turn. The saved set is put back further down.
                rOldSet = GlobalFunction.ActiveSet;

                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = GlobalFunction.MaleSet;

                // MRasiArr is reused for the female chart, so the male dignity values at slots 3,
                // 5 and 6 must be read out before the next UpRasiLord call.
                oTeva.UpRasiLord(ref MRasiArr, MRasi);
                MMarsDignity = MRasiArr[3];
                MJupDignity = MRasiArr[5];
                MVenDignity = MRasiArr[6];

                // The same House_KP object serves both charts. The cusps at list slots 0 and 3 are
                // copied out before it is prepared again for the female chart.
                rgHouse.PrepareHouseDetails();

                MCuspLagna = rgHouse.MatrimonyHouseCuspList[0];
                MCuspMars = rgHouse.MatrimonyHouseCuspList[3];

                // Female 
                ii = 0;
                while (ii <= 12)
                {
                    fHouse[ii] = (short)(Astronomy.Modulo(FRasi[ii] - (Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[0] / 30) + 1), 12) + 1);
                    ii++;
                }

                FMarsRetro = 0;
                FMarsCombust = 0;

                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = GlobalFunction.FemaleSet;

                oTeva.UpRasiLord(ref MRasiArr, FRasi);
                FMarsDignity = MRasiArr[3];
                FJupDignity = MRasiArr[5];
                FVenDignity = MRasiArr[6];

                rgHouse.PrepareHouseDetails();

                FCuspLagna = rgHouse.MatrimonyHouseCuspList[0];
                FCuspMars = rgHouse.MatrimonyHouseCuspList[3];

                GlobalFunction.ActiveSet = null;
                // Restores the caller's ActiveSet. OptMatchingStyle is read from this restored set
                // below.
                GlobalFunction.ActiveSet = rOldSet;
                rOldSet = null;

                ii = 0;
                // House of entry 3 counted from entry 0, and from entry 2. For example, MRasi[3] =
                // 9 and MRasi[0] = 2 give 7 + 1 = 8, which is one of the flagged houses.
                MMPL = (short)(Astronomy.Modulo((double)(MRasi[3] - MRasi[0]), 12) + 1);
                MMPM = (short)(Astronomy.Modulo((double)(MRasi[3] - MRasi[2]), 12) + 1);

                FMPL = (short)(Astronomy.Modulo((double)(FRasi[3] - FRasi[0]), 12) + 1);
                FMPM = (short)(Astronomy.Modulo((double)(FRasi[3] - FRasi[2]), 12) + 1);

                // The same count, but from the cusp values House_KP gives for the lagna and for
                // slot 3.
                FMPC = (short)(Astronomy.Modulo((double)(FCuspMars - FCuspLagna), 12) + 1);
                MMPC = (short)(Astronomy.Modulo((double)(MCuspMars - MCuspLagna), 12) + 1);

                // Houses of entries 5 and 2 counted from entry 0 for each chart, plus entry 6 in
                // MMLordAK and MMLordAKF. Only the advanced branch uses them.
                MLordRK = (short)(Astronomy.Modulo((double)(MRasi[5] - MRasi[0]), 12) + 1);
                MMLordRK = (short)(Astronomy.Modulo((double)(MRasi[2] - MRasi[0]), 12) + 1);
                MLordRKf = (short)(Astronomy.Modulo((double)(FRasi[5] - FRasi[0]), 12) + 1);
                MMLordRKf = (short)(Astronomy.Modulo((double)(FRasi[2] - FRasi[0]), 12) + 1);
                MMLordAK = (short)(Astronomy.Modulo((double)(MRasi[6] - MRasi[0]), 12) + 1);
                MMLordAKF = (short)(Astronomy.Modulo((double)(FRasi[6] - FRasi[0]), 12) + 1);

                // Houses 1, 4, 7, 8 and 12 set each flag. The same five-house test is used for the
                // lagna-based, cusp-based and moon-based counts of both charts.
                if (MMPL == 12 || MMPL == 1 || MMPL == 4 || MMPL == 7 || MMPL == 8)
                {
                    MLDOSH = 1; 
                }
                else
                {
                    MLDOSH = 0;
                }

                if (MMPC == 12 || MMPC == 1 || MMPC == 4 || MMPC == 7 || MMPC == 8)
                {
                    MCDOSH = 1; 
                }
                else
                {
                    MCDOSH = 0;
                }

                if (MMPM == 12 || MMPM == 1 || MMPM == 4 || MMPM == 7 || MMPM == 8)
                {
                    MMPMFlag = 1;
                }
                else
                {
                    MMPMFlag = 0;
                }

                if (FMPL == 12 || FMPL == 1 || FMPL == 4 || FMPL == 7 || FMPL == 8)
                {
                    FLDOSH = 1; 
                }
                else
                {
                    FLDOSH = 0;
                }

                if (FMPC == 12 || FMPC == 1 || FMPC == 4 || FMPC == 7 || FMPC == 8)
                {
                    FCDOSH = 1; 
                }
                else
                {
                    FCDOSH = 0;
                }

                if (FMPM == 12 || FMPM == 1 || FMPM == 4 || FMPM == 7 || FMPM == 8)
                {
                    FMPMFlag = 1;
                }
                else
                {
                    FMPMFlag = 0;
                }

                M_PARIHAR = 0;
                F_PARIHAR = 0;

                // Basic style: each chart's problem is kept only when no cancelling factor is
                // found. MHOUSEH becomes 1 only when exactly one chart has the lagna-based flag
                // and that chart's factor count stays clean.
                if (GlobalFunction.ActiveSet.OptMatchingStyle == 0)
                {
                    MPariharRasi = MMYuti = MMExaOwnDeb = MMRetrog = MMCombust = MShubhPaapGraha = 0;
                    MJDrishti = MarksAdhik = PinF3611 = SinF147812 = RinF147812 = MJupVenYuti = 0;
                    FPariharRasi = FMYUTI = fMExaOwnDeb = fMRetrog = fMCombust = FShubhPaapGraha = 0;
                    FJDrishti = PinM3611 = SinM147812 = RinM147812 = FJupVenYuti = 0;

                    // 1 means no cancelling factor found yet. Every check below that matches
                    // clears it to 0.
                    MMPC_ST = F_MMPC_ST = 1;

                    // The sign tests run in order and a later match overwrites MPariharRasi and
                    // MShlokaNo. For example, MMPL 7 with MRasi[3] = 10 gives shloka 27.
                    if (MLDOSH == 1)
                    {
                        if (MMPL == 1 && MRasi[3] == 1)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 1;

                        }
                        if (MMPL == 1 && MRasi[3] == 10)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 28;

                        }
                        if (MMPL == 4 && MRasi[3] == 8)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 1;

                        }
                        if (MMPL == 4)
                        {
                            if (MRasi[3] == 1 || MRasi[3] == 4)
                            {
                                MPariharRasi = MRasi[3];
                                MShlokaNo = 2;

                            }
                        }
                        if (MMPL == 7 && MRasi[3] == 2)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 1;

                        }
                        if (MMPL == 7 && MRasi[3] == 10)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 27;

                        }
                        if (MMPL == 7)
                        {
                            if (MRasi[3] == 1 || MRasi[3] == 4)
                            {
                                MPariharRasi = MRasi[3];
                                MShlokaNo = 2;

                            }
                        }
                        if (MMPL == 8 && MRasi[3] == 11)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 1;

                        }
                        if (MMPL == 8 && MRasi[3] == 12)
                        {
                            MPariharRasi = MRasi[3];
                            MShlokaNo = 27;

                        }
                        if (MMPL == 12)
                        {
                            if (MRasi[3] == 9 || MRasi[3] == 4)
                            {
                                MPariharRasi = MRasi[3];
                                MShlokaNo = 29;

                            }
                        }
                        if (MMPL == 12)
                        {
                            if (MRasi[3] >= 1 && MRasi[3] <= 3 || MRasi[3] == 6 || MRasi[3] == 7 || MRasi[3] == 8)
                            {
                                MPariharRasi = MRasi[3];
                                MShlokaNo = 3;

                            }
                        }
                        if (MPariharRasi != 0)
                        {
                            MMPC_ST = 0;

                        }
                        // Dignity codes 1, 3 and 7 from UpRasiLord count as a cancelling factor,
                        // and the code itself is returned.
                        if (MMarsDignity == 1 || MMarsDignity == 3 || MMarsDignity == 7)
                        {
                            MMExaOwnDeb = MMarsDignity;
                            MMPC_ST = 0;
                        }
                        if (MMarsCombust > 0)
                        {
                            MMCombust = MMarsCombust;
                            MMPC_ST = 0;

                        }
                        if (MMarsRetro == 2)
                        {
                            MMRetrog = 2;
                            MMPC_ST = 0;

                        }
                        // Later matches overwrite MMYuti. If entry 3 shares a sign with both entry
                        // 5 and entry 8, the result is 8.
                        if (MRasi[3] == MRasi[5])
                        {
                            MMYuti = 5;
                            MMPC_ST = 0;

                        }
                        if (MRasi[3] == MRasi[2])
                        {
                            MMYuti = 2;
                            MMPC_ST = 0;

                        }
                        if (MRasi[3] == MRasi[8])
                        {
                            MMYuti = 8;
                            MMPC_ST = 0;

                        }
                        // Entries 5 and 6 in one sign count only if entry 5's house is 1 or 7 and
                        // either has dignity code 1 or 3.
                        if (MRasi[5] == MRasi[6])
                        {
                            if (mHouse[5] == 1 || mHouse[5] == 7)
                            {
                                if (MJupDignity == 1 || MJupDignity == 3 || MVenDignity == 1 || MVenDignity == 3)
                                {
                                    MJupVenYuti = 1;
                                    MMPC_ST = 0;
                                }
                            }
                        }

                        // Sign six places on from entry 0, with 0 turned into 12. For example,
                        // MRasi[0] = 6 gives 12, and MRasi[0] = 3 gives 9.
                        MAPL = (short)Astronomy.Modulo(MRasi[0] + 6, 12);

                        if (MAPL == 0)
                        {
                            MAPL = 12;

                        }

                        TenthHouseMlist[0] = Astronomy.RLord((byte)MAPL);

                        // All three index-and-house pairs must hold for MShubhPaapGraha to be set.
                        if (CheckMatchStatus(MsaBhaves, MaGuDriBhaves, MRasi) && CheckMatchStatus(MaBhaves, MaGuDriBhaves2, MRasi) && CheckMatchStatus(TenthHouseMlist, TenthHouseFlist, MRasi))
                        {

                            MShubhPaapGraha = 1;
                            MMPC_ST = 0;

                        }
                        if (mHouse[5] == 1 || mHouse[5] == 3 || mHouse[5] == 11)
                        {
                            if (mHouse[3] == 7)
                            {
                                MJDrishti = 1;
                                MMPC_ST = 0;

                            }
                        }
                        // Uses the total saved by CreateMatchingInstance. A total of 27 or more
                        // counts as a cancelling factor.
                        if (MARKS >= 27)
                        {
                            MarksAdhik = 1;
                            MMPC_ST = 0;

                        }
                        // Checks the female chart's houses for entries 3, 7 and 8 against houses
                        // 3, 6 and 11. The last match wins, so entry 8 takes priority.
                        if (fHouse[3] == 3 || fHouse[3] == 6 || fHouse[3] == 11)
                        {
                            PinF3611 = 3;
                            MMPC_ST = 0;

                        }
                        if (fHouse[7] == 3 || fHouse[7] == 6 || fHouse[7] == 11)
                        {
                            PinF3611 = 7;
                            MMPC_ST = 0;

                        }
                        if (fHouse[8] == 3 || fHouse[8] == 6 || fHouse[8] == 11)
                        {
                            PinF3611 = 8;
                            MMPC_ST = 0;

                        }
                        // Compares female houses of entries 7 and 8 with the male house of entry
                        // 3, and returns the shared house number.
                        if (fHouse[7] == mHouse[3])
                        {
                            SinF147812 = fHouse[7];
                            MMPC_ST = 0;

                        }
                        if (fHouse[8] == mHouse[3])
                        {
                            RinF147812 = fHouse[8];
                            MMPC_ST = 0;

                        }
                    }
                    else
                    {
                        // With no lagna-based flag, the factor marker is cleared so it cannot make
                        // MHOUSEH 1.
                        MMPC_ST = 0;
                    }
                    // Mirrors the male checks on the female chart, with the other chart's houses
                    // swapped in. Shloka numbers 18, 17 and 19 are used where the male branch uses
                    // 28, 27 and 29.
                    if (FLDOSH == 1)
                    {
                        if (FMPL == 1 && FRasi[3] == 1)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 1;

                        }
                        if (FMPL == 1 && FRasi[3] == 10)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 18;

                        }
                        if (FMPL == 4 && FRasi[3] == 8)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 1;

                        }
                        if (FMPL == 4)
                        {
                            if (FRasi[3] == 1 || FRasi[3] == 4)
                            {
                                FPariharRasi = FRasi[3];
                                FShlokaNo = 2;

                            }
                        }
                        if (FMPL == 7 && FRasi[3] == 2)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 1;

                        }
                        if (FMPL == 7 && FRasi[3] == 10)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 17;

                        }
                        if (FMPL == 7)
                        {
                            if (FRasi[3] == 1 || FRasi[3] == 4)
                            {
                                FPariharRasi = FRasi[3];
                                FShlokaNo = 2;

                            }
                        }
                        if (FMPL == 8 && FRasi[3] == 11)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 1;

                        }
                        if (FMPL == 8 && FRasi[3] == 12)
                        {
                            FPariharRasi = FRasi[3];
                            FShlokaNo = 17;

                        }
                        if (FMPL == 12)
                        {
                            if (FRasi[3] == 9 || FRasi[3] == 4)
                            {
                                FPariharRasi = FRasi[3];
                                FShlokaNo = 19;

                            }
                        }
                        if (FMPL == 12)
                        {
                            if (FRasi[3] >= 1 && FRasi[3] <= 3 || FRasi[3] == 6 || FRasi[3] == 7 || FRasi[3] == 8)
                            {
                                FPariharRasi = FRasi[3];
                                FShlokaNo = 3;

                            }
                        }
                        if (FPariharRasi != 0)
                        {
                            F_MMPC_ST = 0;

                        }
                        if (FMarsDignity == 1 || FMarsDignity == 3 || FMarsDignity == 7)
                        {
                            fMExaOwnDeb = FMarsDignity;
                            F_MMPC_ST = 0;
                        }
                        if (FMarsCombust > 0)
                        {
                            fMCombust = FMarsCombust;
                            F_MMPC_ST = 0;

                        }
                        if (FMarsRetro == 2)
                        {
                            fMRetrog = 2;
                            F_MMPC_ST = 0;

                        }
                        if (FRasi[3] == FRasi[5])
                        {
                            FMYUTI = 5;
                            F_MMPC_ST = 0;

                        }
                        if (FRasi[3] == FRasi[2])
                        {
                            FMYUTI = 2;
                            F_MMPC_ST = 0;

                        }
                        if (FRasi[3] == FRasi[8])
                        {
                            FMYUTI = 8;
                            F_MMPC_ST = 0;

                        }
                        if (FRasi[5] == FRasi[6])
                        {
                            if (fHouse[5] == 1 || fHouse[5] == 7)
                            {
                                if (FJupDignity == 1 || FJupDignity == 3 || FVenDignity == 1 || FVenDignity == 3)
                                {
                                    FJupVenYuti = 1;
                                    F_MMPC_ST = 0;
                                }
                            }
                        }

                        MAPL = (short)Astronomy.Modulo(FRasi[0] + 6, 12);

                        if (MAPL == 0)
                        {
                            MAPL = 12;

                        }

                        TenthHouseMlist[0] = Astronomy.RLord((byte)MAPL);

                        // TenthHouseMlist now holds the female chart's value, overwriting the male
                        // one used above.
                        if (CheckMatchStatusF(ref MsaBhaves, MaGuDriBhaves, FRasi) && CheckMatchStatusF(ref MaBhaves, MaGuDriBhaves2, FRasi) && CheckMatchStatusF(ref TenthHouseMlist, TenthHouseFlist, FRasi))
                        {
                            FShubhPaapGraha = 1;
                            F_MMPC_ST = 0;

                        }

                        if (fHouse[5] == 1 || fHouse[5] == 3 || fHouse[5] == 11)
                        {
                            if (fHouse[3] == 7)
                            {
                                FJDrishti = 1;
                                F_MMPC_ST = 0;

                            }
                        }
                        if (mHouse[3] == 3 || mHouse[3] == 6 || mHouse[3] == 11)
                        {
                            PinM3611 = 3;
                            F_MMPC_ST = 0;

                        }
                        if (mHouse[7] == 3 || mHouse[7] == 6 || mHouse[7] == 11)
                        {
                            PinM3611 = 7;
                            F_MMPC_ST = 0;

                        }
                        if (mHouse[8] == 3 || mHouse[8] == 6 || mHouse[8] == 11)
                        {
                            PinM3611 = 8;
                            F_MMPC_ST = 0;

                        }
                        if (mHouse[7] == fHouse[3])
                        {
                            SinM147812 = mHouse[7];
                            F_MMPC_ST = 0;

                        }
                        if (mHouse[8] == fHouse[3])
                        {
                            RinM147812 = mHouse[8];
                            F_MMPC_ST = 0;

                        }
                    }
                    else
                    {
                        F_MMPC_ST = 0;
                    }
                    // When both charts are flagged the result is 0. When only one is flagged,
                    // MHOUSEH is 1 only if that chart found no cancelling factor. When neither is
                    // flagged it stays at its initial 0.
                    if (MLDOSH == 1 && FLDOSH == 1)
                    {
                        MHOUSEH = 0;
                    }
                    if (MLDOSH == 1 && FLDOSH == 0)
                    {
                        if (MMPC_ST == 1)
                        {
                            MHOUSEH = 1;
                        }
                        else
                        {
                            MHOUSEH = 0;
                        }
                    }
                    if (MLDOSH == 0 && FLDOSH == 1)
                    {
                        if (F_MMPC_ST == 1)
                        {
                            MHOUSEH = 1;
                        }
                        else
                        {
                            MHOUSEH = 0;
                        }
                    }
                }

                // Earlier portion is basic stuff.
                // Now we go to the advanced model
                if (GlobalFunction.ActiveSet.OptMatchingStyle != 0)
                {
                    // Advanced style: a listed sign for entry 3 in its flagged house sets the
                    // chart's PARIHAR to 1. Flags can also cancel across charts, and the other
                    // chart's entries are then checked.
                    if (MLDOSH == 1)
                    {
                        switch (MMPL)
                        {
                            case 1:
                                if (MRasi[3] != 1 && MRasi[3] != 10)
                                {
                                    break;
                                }
                                M_PARIHAR = 1;
                                break;
                            case 4:
                                if (MRasi[3] != 1 && MRasi[3] != 8 && MRasi[3] != 4)
                                {
                                    break;
                                }
                                M_PARIHAR = 1;
                                break;
                            case 7:
                                if (MRasi[3] != 1 && MRasi[3] != 2 && MRasi[3] != 4 && MRasi[3] != 10)
                                {
                                    break;
                                }
                                M_PARIHAR = 1;
                                break;
                            case 8:
                                if (MRasi[3] != 11 && MRasi[3] != 12)
                                {
                                    break;
                                }
                                M_PARIHAR = 1;
                                break;
                            case 12:
                                if ((MRasi[3] < 1 || MRasi[3] > 4) && MRasi[3] != 6 && MRasi[3] != 7 && MRasi[3] != 8 && MRasi[3] != 9)
                                {
                                    break;
                                }
                                M_PARIHAR = 1;
                                break;
                            default:
                                if (MLordRK == MMLordRK)
                                {
                                    M_PARIHAR = 1;
                                }
                                if (MLordRK == MMPL)
                                {
                                    M_PARIHAR = 1;
                                }
                                if (MMarsDignity == 1 || MMarsDignity == 3 || MMarsDignity == 7)
                                {
                                    M_PARIHAR = 1;
                                    MMExaOwnDeb = MMarsDignity;
                                }
                                else
                                {
                                    MMExaOwnDeb = 0;
                                }
                                if (MMarsCombust > 0)
                                {
                                    M_PARIHAR = 1;
                                    MMCombust = MMarsCombust;
                                }
                                else
                                {
                                    MMCombust = 0;
                                }
                                if (MMarsRetro == 2)
                                {
                                    M_PARIHAR = 1;
                                    MMRetrog = 2;
                                }
                                else
                                {
                                    MMRetrog = 0;
                                }
                                if (MLordRK == 1 || MLordRK == 7)
                                {
                                    if (MJupDignity == 1 || MJupDignity == 3)
                                    {
                                        M_PARIHAR = 1;
                                    }
                                }
                                if (MMLordAK == 1 || MMLordAK == 7)
                                {
                                    if (MVenDignity == 1 || MVenDignity == 3)
                                    {
                                        M_PARIHAR = 1;
                                    }
                                }
                                break;
                        }
                    }
                    // The female cases differ from the male ones: house 1 accepts only sign 1, and
                    // house 12 leaves out sign 8.
                    if (FLDOSH == 1)
                    {
                        switch (FMPL)
                        {
                            case 1:
                                if (FRasi[3] != 1)
                                {
                                    break;
                                }
                                F_PARIHAR = 1;
                                break;
                            case 4:
                                if (FRasi[3] != 1 && FRasi[3] != 8 && FRasi[3] != 4)
                                {
                                    break;
                                }
                                F_PARIHAR = 1;
                                break;
                            case 7:
                                if (FRasi[3] != 1 && FRasi[3] != 2 && FRasi[3] != 4 && FRasi[3] != 10)
                                {
                                    break;
                                }
                                F_PARIHAR = 1;
                                break;
                            case 8:
                                if (FMPL != 8 || (FRasi[3] != 11 && FRasi[3] != 12))
                                {
                                    break;
                                }
                                F_PARIHAR = 1;
                                break;
                            case 12:
                                if (FMPL != 12 || ((FRasi[3] < 1 || FRasi[3] > 4) && FRasi[3] != 6 && FRasi[3] != 7 && FRasi[3] != 9))
                                {
                                    break;
                                }
                                F_PARIHAR = 1;
                                break;
                            default:
                                if (MLordRKf == FMPL)
                                {
                                    F_PARIHAR = 1;
                                }
                                if (FMarsDignity == 1 || FMarsDignity == 3 || FMarsDignity == 7)
                                {
                                    F_PARIHAR = 1;
                                    fMExaOwnDeb = FMarsDignity;
                                }
                                else
                                {
                                    fMExaOwnDeb = 0;
                                }
                                if (FMarsCombust > 0)
                                {
                                    F_PARIHAR = 1;
                                    fMCombust = FMarsCombust;
                                }
                                else
                                {
                                    fMCombust = 0;
                                }
                                if (FMarsRetro == 2)
                                {
                                    F_PARIHAR = 1;
                                    fMRetrog = 2;
                                }
                                else
                                {
                                    fMRetrog = 0;
                                }
                                if (MLordRKf == 1 || MLordRKf == 7)
                                {
                                    if (FJupDignity == 1 || FJupDignity == 3)
                                    {
                                        F_PARIHAR = 1;
                                    }
                                }
                                if (MMLordAKF == 1 || MMLordAKF == 7)
                                {
                                    if (FVenDignity == 1 || FVenDignity == 3)
                                    {
                                        F_PARIHAR = 1;
                                    }
                                }
                                if (MLordRKf == 1 || MLordRKf == 7 || MLordRKf == 4 || MLordRKf == 10 || MLordRKf == 5 || MLordRKf == 9)
                                {
                                    if (FJupDignity == 1 || FJupDignity == 3)
                                    {
                                        F_PARIHAR = 1;
                                    }
                                }
                                break;
                        }
                    }
                    // A flagged chart whose house is 12, 4 or 1, paired with a moon-based flag in
                    // the other chart, clears both lagna flags.
                    if (MLDOSH == 1 && FMPMFlag == 1)
                    {
                        if (MMPL == 12 || MMPL == 4 || MMPL == 1)
                        {
                            MLDOSH = 0;
                            FLDOSH = 0;
                        }
                    }
                    if (FLDOSH == 1 && MMPMFlag == 1)
                    {
                        if (FMPL == 12 || FMPL == 4 || FMPL == 1)
                        {
                            FLDOSH = 0;
                            MLDOSH = 0;
                        }
                    }
                    // A chart is marked only when both its lagna-based and cusp-based counts are
                    // flagged and no PARIHAR condition was found.
                    if (MLDOSH == 1 && MCDOSH == 1 && M_PARIHAR == 0)
                    {
                        PREDS_FLAG = 1;
                    }
                    if (FLDOSH == 1 && FCDOSH == 1 && F_PARIHAR == 0)
                    {
                        PREDSF_FLAG = 1;
                    }
                    // If the male chart is still flagged but not marked, the female mark is
                    // dropped. Otherwise, a flagged but unmarked female chart drops the male mark.
                    if (MLDOSH == 1 && PREDS_FLAG == 0)
                    {
                        PREDSF_FLAG = 0;
                    }
                    else if (FLDOSH == 1 && PREDSF_FLAG == 0)
                    {
                        PREDS_FLAG = 0;
                    }
                    // When both charts are marked the result is 0. Otherwise the unmarked chart's
                    // entries 7, 8, 1 and 9 are checked against the marked one.
                    if (PREDS_FLAG == 1 && PREDSF_FLAG == 1)
                    {
                        MHOUSEH = 0;
                    }
                    else
                    {
                        // Houses of entries 7, 1, 8 and 9 counted from entry 0, used for the Sat,
                        // Sun, Rah and Ket names below.
                        MSatHouse = (short)(Astronomy.Modulo((double)(MRasi[7] - MRasi[0]), 12) + 1);
                        MSunHouse = (short)(Astronomy.Modulo((double)(MRasi[1] - MRasi[0]), 12) + 1);
                        MRahHouse = (short)(Astronomy.Modulo((double)(MRasi[8] - MRasi[0]), 12) + 1);
                        MKetHouse = (short)(Astronomy.Modulo((double)(MRasi[9] - MRasi[0]), 12) + 1);

                        FSatHouse = (short)(Astronomy.Modulo((double)(FRasi[7] - FRasi[0]), 12) + 1);
                        FSunHouse = (short)(Astronomy.Modulo((double)(FRasi[1] - FRasi[0]), 12) + 1);
                        FRahHouse = (short)(Astronomy.Modulo((double)(FRasi[8] - FRasi[0]), 12) + 1);
                        FKetHouse = (short)(Astronomy.Modulo((double)(FRasi[9] - FRasi[0]), 12) + 1);
                        // The female chart can offset the male mark. Entry 7 in a flagged house
                        // gives 0. Otherwise entry 8 in a flagged house gives 0. Otherwise the
                        // result is 1, unless entry 1 or 9 sits in the same house number as MMPL,
                        // which gives 0 and FSunKet 1 or 9.
                        if (PREDS_FLAG == 1 && FLDOSH == 0)
                        {
                            FsatPosition = 0;
                            if (FSatHouse == 12 || FSatHouse == 1 || FSatHouse == 4 || FSatHouse == 7 || FSatHouse == 8)
                            {
                                MHOUSEH = 0;
                                FsatPosition = FSatHouse;
                            }
                            else
                            {
                                MHOUSEH = 1;
                                FRahPosition = 0;
                                if (FRahHouse == 12 || FRahHouse == 1 || FRahHouse == 4 || FRahHouse == 7 || FRahHouse == 8)
                                {
                                    MHOUSEH = 0;
                                    FRahPosition = FRahHouse;
                                }
                                else
                                {
                                    MHOUSEH = 1;
                                }
                            }
                            if (MHOUSEH == 1)
                            {
                                FSunKet = 0;
                                if (FSunHouse == MMPL)
                                {
                                    FSunKet = 1;
                                    MHOUSEH = 0;
                                }
                                else if (FKetHouse == MMPL)
                                {
                                    FSunKet = 9;
                                    MHOUSEH = 0;
                                }
                            }
                        }
                        // The same test with the charts swapped, matching against FMPL.
                        if (PREDSF_FLAG == 1 && MLDOSH == 0)
                        {
                            MsatPosition = 0;
                            if (MSatHouse == 12 || MSatHouse == 1 || MSatHouse == 4 || MSatHouse == 7 || MSatHouse == 8)
                            {
                                MHOUSEH = 0;
                                MsatPosition = MSatHouse;
                            }
                            else
                            {
                                MHOUSEH = 1;
                                MRahPosition = 0;
                                if (MRahHouse == 12 || MRahHouse == 1 || MRahHouse == 4 || MRahHouse == 7 || MRahHouse == 8)
                                {
                                    MHOUSEH = 0;
                                    MRahPosition = MRahHouse;
                                }
                                else
                                {
                                    MHOUSEH = 1;
                                }
                            }
                            if (MHOUSEH == 1)
                            {
                                MSunKet = 0;
                                if (MSunHouse == FMPL)
                                {
                                    MSunKet = 1;
                                    MHOUSEH = 0;
                                }
                                else if (MKetHouse == FMPL)
                                {
                                    MSunKet = 9;
                                    MHOUSEH = 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Written after the catch, so a failure still returns the last values. paramMRasi and
            // paramFRasi are the instance arrays themselves, not copies.
            pMKSOBT = MARKS;

            pMPARIHAR = M_PARIHAR;
            paramMRasi = MRasi;

            pFPARIHAR = F_PARIHAR;
            paramFRasi = FRasi;

            return MHOUSEH;

        }

        /// <summary>
        /// Returns true only when every index in Planets falls in one of the houses in Bhaves,
        /// counted from Rasi[0]. The first index with no match returns false. An empty Planets
        /// returns false.
        /// </summary>
        private bool CheckMatchStatus(byte[] Planets, byte[] Bhaves, byte[] Rasi)
        {
            int y, num;
            bool flag = false;
            try
            {
                bool flag2 = false;
                byte i = 0;
                for (; i < Planets.Length; i++)
                {
                    byte j;
                    for (j = 0; j < Bhaves.Length; j++)
                    {
                        y = WithinBhaves(Planets[i], Rasi);
                        num = Bhaves[j];
                        if (y == num)
                        {
                            flag = true;
                            flag2 = false;
                            break;
                        }
                        flag2 = true;
                        flag = false;
                    }
                    if (flag2)
                    {
                        return flag;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
            return flag;
        }

        /// <summary>
        /// Counts the house of Rasi[index] from Rasi[0]. For example, Rasi[0] = 2 and Rasi[index] =
        /// 9 give Modulo(7, 12) + 1 = 8.
        /// </summary>
        private byte WithinBhaves(byte DisputedBhav, byte[] WithinAreaOfThisArr)
        {
            byte result = (byte)(Astronomy.Modulo((double)(WithinAreaOfThisArr[DisputedBhav] - WithinAreaOfThisArr[0]), 12) + 1);
            return result;
        }

        /// <summary>
        /// The same all-indexes-must-match decision as CheckMatchStatus, with array lengths held in
        /// bytes. Planets is taken by ref but not reassigned.
        /// </summary>
        private bool CheckMatchStatusF(ref byte[] Planets, byte[] Bhaves, byte[] Rasi)
        {
            byte PlanetCount, BhavCount, y, num, i, j;
            bool flag = false;
            try
            {
                PlanetCount = (byte)Planets.Length;
                BhavCount = (byte)Bhaves.Length;
                flag = false;
                bool flag2 = false;
                for (i = 0; i < PlanetCount; i++)
                {
                    for (j = 0; j < BhavCount; j++)
                    {
                        y = WithinBhavesF(Planets[i], Rasi);
                        num = Bhaves[j];
                        if (y == num)
                        {
                            flag = true;
                            flag2 = false;
                            break;
                        }
                        flag = false;
                        flag2 = true;
                    }
                    if (flag2)
                    {
                        return flag;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return flag;
        }

        private byte WithinBhavesF(byte DisputedBhav, byte[] WithinAreaOfThisArr)
        {
            return (byte)(Astronomy.Modulo((double)(WithinAreaOfThisArr[DisputedBhav] - WithinAreaOfThisArr[0]), 12) + 1);
        }

        /// <summary>
        /// Runs CallManglikMatchingPrediction with throwaway locals and returns its 1 or 0 result
        /// as ConclusionFlag. It also returns the score total and a copy of the nine outcome codes.
        /// </summary>
        public void CallMatchingConclusionCalc(out short ConclusionFlag, out short[] Value, out float mMKSOBT)
        {
            short MMPL = 0;
            short MMPM = 0;
            short FMPL = 0;
            short FMPM = 0;
            short FMPC = 0;
            short MMPC = 0;
            short MPariharRasi = 0;
            short MMYuti = 0;
            short MMExaOwnDeb = 0;
            short MMRetrog = 0;
            short MMCombust = 0;
            short MShubhPaapGraha = 0;
            short MJDrishti = 0;
            short MarksAdhik = 0;
            short PinF3611 = 0;
            short SinF147812 = 0;
            short RinF147812 = 0;
            short MJupVenYuti = 0;
            short FPariharRasi = 0;
            short FMYUTI = 0;
            short fMExaOwnDeb = 0;
            short fMRetrog = 0;
            short fMCombust = 0;
            short FShubhPaapGraha = 0;
            short FJDrishti = 0;
            short PinM3611 = 0;
            short SinM147812 = 0;
            short RinM147812 = 0;
            short FJupVenYuti = 0;
            short MLDOSH = 0;
            short FLDOSH = 0;
            short MCDOSH = 0;
            short FCDOSH = 0;
            short[] mHouse = new short[13];
            short[] fHouse = new short[13];
            short FsatPosition = 0;
            short MsatPosition = 0;
            short FSunKet = 0;
            short MSunKet = 0;
            short MRahPosition = 0;
            short FRahPosition = 0;
            short MShlokaNo = 0;
            short FShlokaNo = 0;
            short MMINCHALIT = 0;
            short FMINCHALIT = 0;

            // MARKS, M_PARIHAR, MRasi, F_PARIHAR and FRasi are passed as out arguments, so the
            // call writes its results straight back into those fields.
            ConclusionFlag = CallManglikMatchingPrediction(out MARKS, out M_PARIHAR, out MRasi, out F_PARIHAR, out FRasi, ref MMPL, ref MShlokaNo, ref FMPL, ref FShlokaNo, ref MMPM, ref MCDOSH, ref MLDOSH, ref MMPC, ref FMPM, ref FCDOSH, ref FLDOSH, ref FMPC, ref FSunKet, ref FsatPosition, ref FRahPosition, ref MSunKet, ref MsatPosition, ref MRahPosition, ref MPariharRasi, ref MMYuti, ref MMExaOwnDeb, ref MMRetrog, ref MMCombust, ref MShubhPaapGraha, ref MJDrishti, ref MarksAdhik, ref PinF3611, ref SinF147812, ref RinF147812, ref MJupVenYuti, ref FPariharRasi, ref FMYUTI, ref fMExaOwnDeb, ref fMRetrog, ref fMCombust, ref FShubhPaapGraha, ref FJDrishti, ref PinM3611, ref SinM147812, ref RinM147812, ref FJupVenYuti, ref mHouse, ref fHouse, ref MMINCHALIT, ref FMINCHALIT);

            // Recomputes the total from the shared score array rather than reading MARKS.
            mMKSOBT = 0;
            ii = 0;
            while (ii <= 7)
            {
                mMKSOBT = mMKSOBT + GlobalFunction.MaleSet.Melapak[ii];
                ii++;
            }

            Value = new short[9];
            ii = 0;
            while (ii <= 8)
            {
                Value[ii] = GlobalFunction.MaleSet.Value[ii];
                ii++;
            }
        }

        /// <summary>
        /// Sets the language, then returns the text found under the StringTable table name for the
        /// two sign numbers given.
        /// </summary>
        public string GetLovePred(short SrNo, byte currentLangCode, int MRashi, int FRashi)
        {
            GlobalFunction.SetLanguage(currentLangCode);
            string PredText = GlobalFunction.PredictionDB.GetPrediction(StringTable.Get(1246009183), (ushort)MRashi, (ushort)FRashi, 0, 0, 0, 0, 0, 0, 0);
            return PredText;
        }

        /// <summary>
        /// Looks up prediction text for one section number and stores it in
        /// GlobalFunction.gPredictionText. It sets PredictionFromDBFlag unless an exception occurs
        /// first.
        /// </summary>
        public void GetMatchingPred(short SrNo, byte currentLangCode)
        {
            try
            {
                // Sections 0 to 5 depend on fresh match codes and are recomputed. Sections 6 and 7
                // read fixed entries 33 and 34.
                if (SrNo < 6)
                {
                    CreateMatchingInstance();
                }

                short[] PredValues = new short[5];
                ushort PredNo = 1;
                string TableName = string.Empty;
                byte MValue = 0;
                byte FValue = 0;

                GlobalFunction.SetLanguage(currentLangCode);

                switch (SrNo)
                {
                    case 0:
                        // Numbers the 144 sign pairs from 1. For example, male sign 3 with female
                        // sign 5 gives 2 * 12 + 5 = 29.
                        PredNo = (ushort)((GlobalFunction.MaleSet.MaleArr[6] - 1) * 12 + GlobalFunction.MaleSet.FemaleArr[6]);
                        MValue = (byte)GlobalFunction.MaleSet.MaleArr[6];
                        FValue = (byte)GlobalFunction.MaleSet.FemaleArr[6];
                        TableName = StringTable.Get(1246009183);
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, MValue, FValue, 0, 0, 0, 0, 0, 0, 0);
                        break;
                    case 1:
                        CalcTaraPredValues(out PredValues);
                        // Mixed-radix numbering of the three values (1–3, 1–5, 1–4) into 1 to 60.
                        // For example, 2, 3, 1 gives 20 + 8 + 1 = 29.
                        PredNo = (ushort)((PredValues[0] - 1) * 20 + (PredValues[1] - 1) * 4 + PredValues[2]);
                        TableName = StringTable.Get(1246009199);
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, (ushort)PredValues[0], (ushort)PredValues[1], (ushort)PredValues[2], 0, 0, 0, 0, 0, 0);
                        break;
                    case 2:
                        CalcNadiPredValues(out PredValues);
                        // Blocks of 30 and 15 come from the two house flags, and blocks of 5 from
                        // the male Nadi code. The final offset depends on which Nadi code is
                        // larger or, when they are equal, on PredValues[4].
                        PredNo = (ushort)(PredValues[2] * 30 + PredValues[3] * 15 + (PredValues[0] - 1) * 5);
                        if (PredValues[0] < PredValues[1])
                        {
                            PredNo = (ushort)(PredNo + PredValues[1] + 2);
                        }
                        else if (PredValues[0] > PredValues[1])
                        {
                            PredNo = (ushort)(PredNo + PredValues[1]);
                        }
                        else if (PredValues[0] == 1)
                        {
                            PredNo = (ushort)(PredNo + PredValues[4]);
                        }
                        else if (PredValues[0] == 2)
                        {
                            PredNo = (ushort)(PredNo + 1 + PredValues[4]);
                        }
                        else
                        {
                            PredNo = (ushort)(PredNo + 2 + PredValues[4]);
                        }
                        TableName = StringTable.Get(1246009215);
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, (ushort)PredValues[0], (ushort)PredValues[1], (ushort)PredValues[2], (ushort)PredValues[3], (ushort)PredValues[4], 0, 0, 0, 0);
                        break;
                    case 3:
                        // Adds 1 to the zero-based code. CalcFifthHousePredValues returns 0 to 80,
                        // so this gives 1 to 81.
                        PredNo = (ushort)(CalcFifthHousePredValues(out PredValues) + 1);
                        TableName = StringTable.Get(1246009103);
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, (ushort)PredValues[0], (ushort)PredValues[1], (ushort)PredValues[2], (ushort)PredValues[3], 0, 0, 0, 0, 0);
                        break;
                    case 4:
                        // The female code already starts at 36, so this gives 37 to 72. The male
                        // section below gives 1 to 36 with the same table name.
                        PredNo = (ushort)(CalcFemaleLordPredValues(out PredValues) + 1);
                        TableName = StringTable.Get(1246009119);
                        MValue = 1;
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, (ushort)PredValues[0], (ushort)PredValues[1], (ushort)PredValues[2], (ushort)PredValues[3], MValue, 0, 0, 0, 0);
                        break;
                    case 5:
                        PredNo = (ushort)(CalcMaleLordPredValues(out PredValues) + 1);
                        TableName = StringTable.Get(1246009119);
                        MValue = 0;
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, (ushort)PredValues[0], (ushort)PredValues[1], (ushort)PredValues[2], (ushort)PredValues[3], MValue, 0, 0, 0, 0);
                        break;
                    case 6:
                        PredNo = 33;
                        TableName = StringTable.Get(1246009135);
                        MValue = 0;
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, PredNo, 0, 0, 0, 0, 0, 0, 0, 0);
                        break;
                    case 7:
                        PredNo = 34;
                        TableName = StringTable.Get(1246009135);
                        MValue = 0;
                        GlobalFunction.gPredictionText = GlobalFunction.PredictionDB.GetPrediction(TableName, PredNo, 0, 0, 0, 0, 0, 0, 0, 0);
                        break;
                }
                // Set after the switch, so it also becomes true for a section number with no case.
                GlobalFunction.PredictionFromDBFlag = true;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Grades three things into PredValues 0 to 2. MarsValue (1–3) is which chart has entry 3
        /// in house 12. RasiValue (1–5) is the moon-sign distance. TaraValue (1–4) is the stored
        /// Tara remainders. Slots 3 and 4 stay 0.
        /// </summary>
        private void CalcTaraPredValues(out short[] PredValues)
        {
            PredValues = new short[5];
            ushort MMars, MLagna, FMars, FLagna, MMarsHouse, FMarsHouse, RasiDist;
            short MarsValue = 0;
            short RasiValue = 0;
            short TaraValue = 0;
            try
            {
                // Sign from degree, such as 100 / 30 = 3.33, floor 3, plus 1 = sign 4.
                MMars = (ushort)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[3] / 30) + 1);
                MLagna = (ushort)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[0] / 30) + 1);
                FMars = (ushort)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[3] / 30) + 1);
                FLagna = (ushort)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[0] / 30) + 1);
                MMarsHouse = (ushort)(Astronomy.Modulo((double)(MMars - MLagna), 12) + 1);
                FMarsHouse = (ushort)(Astronomy.Modulo((double)(FMars - FLagna), 12) + 1);

                // Compares the Tara remainders stored in slot 2. Exact pairs (0, 0), (1, 8) and
                // (8, 1) give 1, 2 and 3, and anything else gives 4.
                if (GlobalFunction.MaleSet.MaleArr[2] == 0 && GlobalFunction.MaleSet.FemaleArr[2] == 0)
                {
                    TaraValue = 1;
                }
                else if (GlobalFunction.MaleSet.MaleArr[2] == 1 && GlobalFunction.MaleSet.FemaleArr[2] == 8)
                {
                    TaraValue = 2;
                }
                else if (GlobalFunction.MaleSet.MaleArr[2] == 8 && GlobalFunction.MaleSet.FemaleArr[2] == 1)
                {
                    TaraValue = 3;
                }
                else
                {
                    TaraValue = 4;
                }

                // Distance from the male moon sign to the female one. For example, male 2 and
                // female 3 give 1 + 1 = 2, so RasiValue is 2.
                RasiDist = (ushort)(Astronomy.Modulo((double)(GlobalFunction.MaleSet.FemaleArr[6] - GlobalFunction.MaleSet.MaleArr[6]), 12) + 1);
                if (RasiDist == 12)
                {
                    RasiValue = 1;
                }
                else if (RasiDist == 2)
                {
                    RasiValue = 2;
                }
                else if (RasiDist == 11)
                {
                    RasiValue = 3;
                }
                else if (RasiDist == 3)
                {
                    RasiValue = 4;
                }
                else
                {
                    RasiValue = 5;
                }

                if (FMarsHouse == 12 && MMarsHouse != 12)
                {
                    MarsValue = 2;
                }
                else if (MMarsHouse == 12 && FMarsHouse != 12)
                {
                    MarsValue = 3;
                }
                else
                {
                    MarsValue = 1;
                }
            }
            catch (System.Exception)
            {
            }
            // Written after the catch, so a failure returns the defaults set at the top.
            PredValues[0] = MarsValue;
            PredValues[1] = RasiValue;
            PredValues[2] = TaraValue;
        }

        /// <summary>
        /// Fills five values: the two Nadi codes, a flagged-house marker for entry 3 in each chart,
        /// and a variant (1–3). The variant is 2 when the Nadis match in the same nakshatra with
        /// different padas, and 3 when they match in different nakshatras with the same rasi lord.
        /// </summary>
        private void CalcNadiPredValues(out short[] PredValues)
        {
            PredValues = new short[5];
            try
            {
                // The nakshatra and pada are recomputed from degrees rather than read from
                // M_Nakshatra. For example, 100 degrees gives nakshatra 8 and pada 3.
                ushort MNak = (ushort)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[2] * 3 / 40) + 1);
                ushort MPada = (ushort)(Math.Floor((GlobalFunction.MaleSet.PlanetDegree[2] - (MNak - 1) * 40 / 3d) * 3 / 10) + 1);
                ushort MLagna = (ushort)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[0] / 30) + 1);
                ushort MMars = (ushort)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[3] / 30) + 1);
                ushort FNak = (ushort)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[2] * 3 / 40) + 1);
                ushort FPada = (ushort)(Math.Floor((GlobalFunction.FemaleSet.PlanetDegree[2] - (FNak - 1) * 40 / 3d) * 3 / 10) + 1);
                ushort FLagna = (ushort)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[0] / 30) + 1);
                ushort FMars = (ushort)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[3] / 30) + 1);
                ushort MarsHouse = (ushort)(Astronomy.Modulo((double)(MMars - MLagna), 12) + 1);

                PredValues[4] = 1;
                if (GlobalFunction.MaleSet.MaleArr[7] == GlobalFunction.MaleSet.FemaleArr[7])
                {
                    if (MNak == FNak && MPada != FPada)
                    {
                        PredValues[4] = 2;
                    }
                    else if (MNak != FNak && GlobalFunction.MaleSet.MaleArr[4] == GlobalFunction.MaleSet.FemaleArr[4])
                    {
                        PredValues[4] = 3;
                    }
                }

                PredValues[0] = GlobalFunction.MaleSet.MaleArr[7];
                PredValues[1] = GlobalFunction.MaleSet.FemaleArr[7];

                // Houses 1, 4, 7, 8 and 12 mark the chart, the same set
                // CallManglikMatchingPrediction tests.
                if (MarsHouse == 1 || MarsHouse == 4 || MarsHouse == 7 || MarsHouse == 8 || MarsHouse == 12)
                {
                    PredValues[2] = 1;
                }
                else
                {
                    PredValues[2] = 0;
                }

                MarsHouse = (ushort)(Astronomy.Modulo((double)(FMars - FLagna), 12) + 1);
                if (MarsHouse == 1 || MarsHouse == 4 || MarsHouse == 7 || MarsHouse == 8 || MarsHouse == 12)
                {
                    PredValues[3] = 1;
                }
                else
                {
                    PredValues[3] = 0;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Grades four values (Count, LordValue, Strength, HouseValue), each 1 to 3, from both
        /// charts. It combines them into one zero-based code. Houses is refilled from one chart or
        /// the other before each step, so the order of fills matters.
        /// </summary>
        private ushort CalcFifthHousePredValues(out short[] PredValues)
        {
            short Strength, Count, LordValue, HouseValue;
            ushort i;
            ushort Result = 0;
            short[] Houses = new short[9];
            short[] MRasiArr = new short[13];
            short[] FRasiArr = new short[13];
            PredValues = new short[5];
            try
            {
                i = 0;
                for (; i < 13; i++)
                {
                    // Both charts are converted from degree to sign for all 13 entries, so
                    // PlanetDegree must hold at least 13 values.
                    MRasiArr[i] = (short)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[i] / 30) + 1);
                }
                i = 0;
                for (; i < 13; i++)
                {
                    FRasiArr[i] = (short)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[i] / 30) + 1);
                }

                Count = 0;
                // Moon distance counted from the male moon. A distance of 5 or 9 adds to Count,
                // and the same test is repeated for Strength below.
                Result = (ushort)(Astronomy.Modulo((double)(FRasiArr[2] - MRasiArr[2]), 12) + 1);
                if (Result == 5 || Result == 9)
                {
                    Count++;
                }
                FillMaleHousePositions(ref Houses, MRasiArr);
                // Each chart adds at most 1, and only when two or more of its entries at Houses 0
                // to 3 sit in house 5.
                Count = AddFifthHouseCount(Houses, Count);
                FillFemaleHousePositions(ref Houses, FRasiArr);
                Count = AddFifthHouseCount(Houses, Count);
                // A zero count becomes 1, so Count ranges from 1 to 3.
                if (Count == 0)
                {
                    Count = 1;
                }

                FillMaleHousePositions(ref Houses, MRasiArr);
                // The male strength counts double. For example, male 2 and female 1 give 5, which
                // is above 4, so LordValue is 1. A sum below -4 gives 3.
                LordValue = CalcFifthLordStrength(Houses, MRasiArr, FRasiArr);
                Strength = (short)(LordValue * 2);
                FillFemaleHousePositions(ref Houses, FRasiArr);
                LordValue = CalcFifthLordStrength(Houses, MRasiArr, FRasiArr);
                Strength += LordValue;
                if (Strength > 4)
                {
                    LordValue = 1;
                }
                else if (Strength < -4)
                {
                    LordValue = 3;
                }
                else
                {
                    LordValue = 2;
                }

                Strength = 0;
                if (Result == 5 || Result == 9)
                {
                    Strength++;
                }
                FillFemaleHousePositions(ref Houses, FRasiArr);
                if (Houses[3] == 5)
                {
                    Strength++;
                }
                if (Houses[1] == 5)
                {
                    Strength++;
                }
                if (Houses[3] == 5 && Houses[5] == 5)
                {
                    Strength++;
                }
                if (Houses[1] == 5 && Houses[0] == 5)
                {
                    Strength++;
                }
                if (Houses[6] == 5)
                {
                    Strength -= 2;
                }
                // Result is reused as a distance from the female Houses[4] value to the male entry
                // 5 sign. A distance of 5, 7 or 9 subtracts 2.
                Result = (ushort)(Astronomy.Modulo((double)(MRasiArr[5] - Houses[4]), 12) + 1);
                if (Result == 5 || Result == 7 || Result == 9)
                {
                    Strength -= 2;
                }
                // Buckets the score: below 2 becomes 1, 2 or 3 becomes 2, and 4 or more becomes 3.
                if (Strength < 2)
                {
                    Strength = 1;
                }
                else if (Strength < 4)
                {
                    Strength = 2;
                }
                else
                {
                    Strength = 3;
                }

                // Starts at 4, loses 1 for the male chart and 2 for the female chart, and 4
                // becomes 1. This leaves 1, 2 or 3.
                HouseValue = 4;
                FillMaleHousePositions(ref Houses, MRasiArr);
                if (Houses[2] == 5 || Houses[3] == 5)
                {
                    HouseValue--;
                }
                FillFemaleHousePositions(ref Houses, FRasiArr);
                if (Houses[2] == 5 || Houses[3] == 5)
                {
                    HouseValue -= 2;
                }
                if (HouseValue == 4)
                {
                    HouseValue = 1;
                }

                PredValues[0] = Count;
                PredValues[1] = LordValue;
                PredValues[2] = Strength;
                PredValues[3] = HouseValue;
                // Mixed-radix in base 27, 9 and 3. For example, 2, 1, 3, 2 gives 27 + 0 + 6 + 1 =
                // 34, within the 0 to 80 range.
                Result = (ushort)((Count - 1) * 27 + (LordValue - 1) * 9 + (Strength - 1) * 3 + HouseValue - 1);
            }
            catch (System.Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// Writes nine slots: houses of entries 7, 3, 8, 9, 1, 5, 2 and 6 counted from entry 0,
        /// plus a sign-based value in slot 4. Houses must have at least 9 slots.
        /// </summary>
        private void FillMaleHousePositions(ref short[] Houses, short[] Rasi)
        {
            try
            {
                Houses[0] = (short)(Astronomy.Modulo((double)(Rasi[7] - Rasi[0]), 12) + 1);
                Houses[1] = (short)(Astronomy.Modulo((double)(Rasi[3] - Rasi[0]), 12) + 1);
                Houses[2] = (short)(Astronomy.Modulo((double)(Rasi[8] - Rasi[0]), 12) + 1);
                Houses[3] = (short)(Astronomy.Modulo((double)(Rasi[9] - Rasi[0]), 12) + 1);
                // Slot 4 is a sign-based value, not a house count. For example, Rasi[0] = 3 gives
                // Modulo(7, 12) + 1 = 8.
                Houses[4] = (short)(Astronomy.Modulo((double)(Rasi[0] + 4), 12) + 1);
                Houses[5] = (short)(Astronomy.Modulo((double)(Rasi[1] - Rasi[0]), 12) + 1);
                Houses[6] = (short)(Astronomy.Modulo((double)(Rasi[5] - Rasi[0]), 12) + 1);
                Houses[7] = (short)(Astronomy.Modulo((double)(Rasi[2] - Rasi[0]), 12) + 1);
                Houses[8] = (short)(Astronomy.Modulo((double)(Rasi[6] - Rasi[0]), 12) + 1);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Adds 1 to Count when at least two of slots 0 to 3 equal 5. Otherwise Count is returned
        /// unchanged.
        /// </summary>
        private short AddFifthHouseCount(short[] Houses, short Count)
        {
            try
            {
                ushort InFifth = 0;
                if (Houses[0] == 5)
                {
                    InFifth++;
                }
                if (Houses[1] == 5)
                {
                    InFifth++;
                }
                if (Houses[2] == 5)
                {
                    InFifth++;
                }
                if (Houses[3] == 5)
                {
                    InFifth++;
                }
                if (InFifth >= 2)
                {
                    Count++;
                }
            }
            catch (System.Exception)
            {
            }
            return Count;
        }

        /// <summary>
        /// Computes exactly the same nine slots from the given array as FillMaleHousePositions.
        /// </summary>
        private void FillFemaleHousePositions(ref short[] Houses, short[] Rasi)
        {
            try
            {
                Houses[0] = (short)(Astronomy.Modulo((double)(Rasi[7] - Rasi[0]), 12) + 1);
                Houses[1] = (short)(Astronomy.Modulo((double)(Rasi[3] - Rasi[0]), 12) + 1);
                Houses[2] = (short)(Astronomy.Modulo((double)(Rasi[8] - Rasi[0]), 12) + 1);
                Houses[3] = (short)(Astronomy.Modulo((double)(Rasi[9] - Rasi[0]), 12) + 1);
                Houses[4] = (short)(Astronomy.Modulo((double)(Rasi[0] + 4), 12) + 1);
                Houses[5] = (short)(Astronomy.Modulo((double)(Rasi[1] - Rasi[0]), 12) + 1);
                Houses[6] = (short)(Astronomy.Modulo((double)(Rasi[5] - Rasi[0]), 12) + 1);
                Houses[7] = (short)(Astronomy.Modulo((double)(Rasi[2] - Rasi[0]), 12) + 1);
                Houses[8] = (short)(Astronomy.Modulo((double)(Rasi[6] - Rasi[0]), 12) + 1);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Adds 1 for each favourable test and subtracts 1 for each unfavourable one, giving a
        /// signed score. The parity of slot 4 always adds 1 or subtracts 1, so that one term cannot
        /// be neutral.
        /// </summary>
        private short CalcFifthLordStrength(short[] Houses, short[] MRasiArr, short[] FRasiArr)
        {
            short Strength = 0;
            try
            {
                if (Houses[5] == 5)
                {
                    Strength++;
                }
                if (Houses[1] == 5)
                {
                    Strength++;
                }
                if (Houses[6] == 2)
                {
                    Strength++;
                }
                // The value Astronomy.RLord returns for slot 4 is used as an index into the male
                // signs, then counted from the female entry 0.
                if (Astronomy.Modulo((double)(MRasiArr[Astronomy.RLord((byte)Houses[4])] - FRasiArr[0]), 12) + 1 == 5)
                {
                    Strength++;
                }
                if (Astronomy.Modulo(Houses[4], 2) == 0)
                {
                    Strength++;
                }
                if (Houses[7] == 5)
                {
                    Strength--;
                }
                if (Houses[8] == 5)
                {
                    Strength--;
                }
                if (Houses[0] == 3)
                {
                    Strength--;
                }
                if (Houses[6] == 5 && Astronomy.Modulo(FRasiArr[5], 2) == 1)
                {
                    Strength--;
                }
                if (Astronomy.Modulo(Houses[4], 2) == 1)
                {
                    Strength--;
                }
            }
            catch (System.Exception)
            {
            }
            return Strength;
        }

        /// <summary>
        /// Rates the lords of the signs nine, three and eight places from entry 0 against the lord
        /// of entry 0. It combines the ratings into a code from 36 to 71, offset by 36 so it cannot
        /// collide with CalcMaleLordPredValues.
        /// </summary>
        private short CalcFemaleLordPredValues(out short[] PredValues)
        {
            short Sign, i, LagnaLordRasi, LordRasi, TenthValue, FourthValue, NinthValue, Total;
            short[] Rasi = new short[13];
            short Result = 0;
            PredValues = new short[5];
            try
            {
                for (i = 0; i < 13; i++)
                {
                    Rasi[i] = (short)(Math.Floor(GlobalFunction.FemaleSet.PlanetDegree[i] / 30) + 1);
                }
                // For example, Rasi[0] = 1 gives Modulo(10, 12) + 1 = 11. The +3 and +8 steps
                // below give 5 and 10 for the same chart.
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 9, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                TenthValue = GetTenthLordRating(LordRasi, LagnaLordRasi);
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 3, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                FourthValue = GetFourthLordRating(LordRasi, LagnaLordRasi);
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 8, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                NinthValue = GetNinthLordRating(LordRasi, LagnaLordRasi);
                // The three ratings sum to between 3 and 7. Only 7 maps to 3, and every other sum
                // maps to 2.
                Total = (short)(TenthValue + FourthValue + NinthValue);
                if (Total == 7)
                {
                    Total = 3;
                }
                else if (Total > 2)
                {
                    Total = 2;
                }
                else
                {
                    Total = 1;
                }
                // Mixed-radix with weights 12, 6 and 3. For example, ratings 2, 1, 2 with Total 2
                // give 36 + 12 + 0 + 3 + 1 = 52.
                Result = (short)(36 + (TenthValue - 1) * 12 + (FourthValue - 1) * 6 + (NinthValue - 1) * 3 + Total - 1);
                PredValues[0] = TenthValue;
                PredValues[1] = FourthValue;
                PredValues[2] = NinthValue;
                PredValues[3] = Total;
            }
            catch (System.Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// House of the lord counted from the lagna lord's sign. The three house sets together
        /// cover all 12 houses, so a valid house always gets a rating of 1, 2 or 3.
        /// </summary>
        private short GetTenthLordRating(short LordRasi, short LagnaLordRasi)
        {
            short House;
            short Rating = 0;
            try
            {
                House = (short)(Astronomy.Modulo((double)(LordRasi - LagnaLordRasi), 12) + 1);
                Rating = 0;
                if (House == 5 || House == 6 || House == 8 || House == 12)
                {
                    Rating = 3;
                }
                if (House == 3 || House == 1 || House == 9 || House == 10)
                {
                    Rating = 2;
                }
                if (House == 2 || House == 4 || House == 7 || House == 11)
                {
                    Rating = 1;
                }
            }
            catch (System.Exception)
            {
            }
            return Rating;
        }

        /// <summary>
        /// Rates 2 for houses 3, 5, 6, 8 and 12, and 1 otherwise.
        /// </summary>
        private short GetFourthLordRating(short LordRasi, short LagnaLordRasi)
        {
            short House;
            short Rating = 0;
            try
            {
                House = (short)(Astronomy.Modulo((double)(LordRasi - LagnaLordRasi), 12) + 1);
                Rating = 1;
                if (House == 5 || House == 6 || House == 8 || House == 12 || House == 3)
                {
                    Rating = 2;
                }
            }
            catch (System.Exception)
            {
            }
            return Rating;
        }

        /// <summary>
        /// Uses the same rule as GetFourthLordRating: 2 for houses 3, 5, 6, 8 and 12, and 1
        /// otherwise.
        /// </summary>
        private short GetNinthLordRating(short LordRasi, short LagnaLordRasi)
        {
            short House;
            short Rating = 0;
            try
            {
                House = (short)(Astronomy.Modulo((double)(LordRasi - LagnaLordRasi), 12) + 1);
                Rating = 1;
                if (House == 5 || House == 6 || House == 8 || House == 12 || House == 3)
                {
                    Rating = 2;
                }
            }
            catch (System.Exception)
            {
            }
            return Rating;
        }

        /// <summary>
        /// Uses the same steps as CalcFemaleLordPredValues on the male chart, but without the 36
        /// offset, so codes run from 0 to 35.
        /// </summary>
        private short CalcMaleLordPredValues(out short[] PredValues)
        {
            short Sign, i, LagnaLordRasi, LordRasi, TenthValue, FourthValue, NinthValue, Total;
            short[] Rasi = new short[13];
            short Result = 0;
            PredValues = new short[5];
            try
            {
                for (i = 0; i < 13; i++)
                {
                    Rasi[i] = (short)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[i] / 30) + 1);
                }
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 9, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                TenthValue = GetTenthLordRating(LordRasi, LagnaLordRasi);
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 3, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                FourthValue = GetFourthLordRating(LordRasi, LagnaLordRasi);
                Sign = (short)(Astronomy.Modulo(Rasi[0] + 8, 12) + 1);
                LordRasi = Rasi[Astronomy.RLord((byte)Sign)];
                LagnaLordRasi = Rasi[Astronomy.RLord((byte)Rasi[0])];
                NinthValue = GetNinthLordRating(LordRasi, LagnaLordRasi);
                Total = (short)(TenthValue + FourthValue + NinthValue);
                if (Total == 7)
                {
                    Total = 3;
                }
                else if (Total > 2)
                {
                    Total = 2;
                }
                else
                {
                    Total = 1;
                }
                Result = (short)((TenthValue - 1) * 12 + (FourthValue - 1) * 6 + (NinthValue - 1) * 3 + Total - 1);
                PredValues[0] = TenthValue;
                PredValues[1] = FourthValue;
                PredValues[2] = NinthValue;
                PredValues[3] = Total;
            }
            catch (System.Exception)
            {
            }
            return Result;
        }

    }
}
