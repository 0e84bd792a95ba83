/*
 * Turns the shared chart data in GlobalFunction.ActiveSet into 13-entry byte arrays, picked by a
 * numeric chart code, and hands them to the caller together with two House_KP arrays. Each
 * ShowChart overload first does the setup that some codes need. It loads KP house details for
 * codes 61, 62 and 65, and builds the ashtakvarga table for codes 70 to 78 when its flag is unset.
 * It then routes on package type. In the overload that takes a VarshPhal, KP goes to
 * CgetVarshphalChart. Medini goes to CgetMed_Box. Every other package reaches one large switch of
 * divisional, Lal Kitab, Bhrigu Bindu, Sudarshan and ashtakvarga cases. An exception that reaches
 * ShowChart's handler leaves all three outputs null.
 */
using System;

namespace DallaRa
{
    /// <summary>
    /// Has no fields. Each call creates its own LalKitab, House_KP and other helpers and reads its
    /// input from GlobalFunction.ActiveSet, so a result depends only on that global state at the
    /// time of the call.
    /// </summary>
    public class LeoChart
    {
        #region Constructor ########**########**########**########**########**########**########**########**########*

        /// <summary>
        /// Nothing to set up, because the class keeps no state between calls.
        /// </summary>
        public LeoChart() { }

        #endregion

        #region Public member functions ########**########**########**########**########**########**########**########**########*

        /// <summary>
        /// Fills pChartArray for ChartNo and returns the House_KP arrays arrCUSPRADHIPA and
        /// arrPlanetBhavaRasi as pCUSPRASI and pPlanetBhavaRasi. varsh is used only when the
        /// package type is KP, and ChartNo is then passed on unchanged as that route's chart code.
        /// </summary>
        public void ShowChart(byte ChartNo, out byte[] pChartArray, out byte[] pPlanetBhavaRasi, out byte[] pCUSPRASI, ref VarshPhal varsh)
        {
            // The outputs start as null and are set only after a chart has been fully built. Any
            // caught exception, including the one thrown for an unknown code, therefore leaves all
            // three null.
            pChartArray = null;
            pPlanetBhavaRasi = null;
            pCUSPRASI = null;
            try
            {
                // A new House_KP is made on every call. Its details are loaded only for codes 61,
                // 62 and 65, yet its two arrays are returned for every code.
                LalKitab aLalKitab = new LalKitab();
                House_KP aKPhouse = new House_KP();
                int i;
                double degree;
                int x, y;
                // Ten entries cover indexes 0 to 9, which cases 33 and 34 read after GetAscendent.
                byte[] LKarray = new byte[10];
                // This holds a reference to the active set's sign array, not a copy. The cases
                // below copy its values into ChartArray, so changes to the returned chart do not
                // reach ActiveSet.Rasi.
                byte[] Rasi = GlobalFunction.ActiveSet.Rasi;
                // Index 0 plus 1 to 12. A new byte array starts all zero, so any entry a case
                // never writes, such as 10 to 12 in case 34, comes back as 0.
                byte[] ChartArray = new byte[12 + 1];

                // This setup runs before the package branch, so codes 61, 62 and 65 load KP house
                // details even on the KP or Medini route, where the switch is never reached.
                if (ChartNo == 65 || ChartNo == 61 || ChartNo == 62)
                {
                    aKPhouse.GetKPHouseDetails();
                }
                else if (ChartNo >= 70 && ChartNo <= 78)
                {
                    // GetAshtakVargaTable runs only while AshtakVargaCalcFlag is false. Cases 70
                    // to 78 then read ActiveSet.SarvAshtak and ActiveSet.PPOS.
                    Astronomy aAstnom = new Astronomy();
                    if (!GlobalFunction.ActiveSet.AshtakVargaCalcFlag)
                        aAstnom.GetAshtakVargaTable();
                }

                // The package type decides the route before ChartNo is looked at. KP hands the
                // code to the varshphal builder, Medini hands it to the mundane builder, and only
                // the other package types reach the switch.
                if (GlobalFunction.gPackageType == clsdb.PackageType.KP)
                {
                    // The callee replaces ChartArray. If that method fails after allocating its
                    // array, it returns a zeroed or partly filled 13-entry array rather than null,
                    // because it swallows its own exceptions.
                    CgetVarshphalChart(ChartNo, out ChartArray, ref varsh);
                }
                else if (GlobalFunction.gPackageType == clsdb.PackageType.Medini)
                {
                    // CgetMed_Box has no try block. An exception there reaches this method's
                    // handler, and all three outputs stay null.
                    CgetMed_Box(ChartNo, out ChartArray);
                }
                else
                {
                    // Unless noted otherwise, each case writes indexes 0 to 12. The divisional
                    // cases work out index 0 with the same formula as the other indexes, from
                    // PlanetDegree[0] and, where used, Rasi[0].
                    switch (ChartNo)
                    {
                        // Code 0 is a plain copy of the active sign array.
                        case 0:
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = Rasi[i];
                            // For Jaimini with a nonzero KPNo, entry 0 is replaced by the sign
                            // that holds Cusp[1]. A Cusp[1] of 95.4 gives floor(3.18) + 1 = 4.
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30) + 1);//to add JaiminiKPNO
                            break;
                        case 61:
                            // Copies arrPlanetBhavaRasi, which is why code 61 is among the codes
                            // that run GetKPHouseDetails above.
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = aKPhouse.arrPlanetBhavaRasi[i];
                            break;
                        case 62:
                            // GetCuspBhavaRasi runs after GetKPHouseDetails. The loop then reads
                            // ActiveSet.PlanetIncusp and Cusp[1] rather than any House_KP array.
                            aKPhouse.GetCuspBhavaRasi();
                            for (i = 0; i < 13; i++)
                            {
                                // Adds the sign count of cusp 1 to each PlanetIncusp value and
                                // wraps by 12, and a wrap to 0 is shown as 12. For PlanetIncusp 5
                                // and a Cusp[1] of 250: floor(250/30) = 8, and 5 + 8 = 13 gives 1.
                                ChartArray[i] = (byte)Astronomy.wmod(GlobalFunction.ActiveSet.PlanetIncusp[i] + Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30), 12);
                                if (ChartArray[i] == 0)
                                    ChartArray[i] = 12;
                            }
                            break;
                        case 63:
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = Rasi[i];
                            // Same copy as code 0, but entry 0 comes from Rasi[1].
                            ChartArray[0] = Rasi[1];
                            break;
                        case 64:
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = Rasi[i];
                            // Same as code 63, except that entry 0 comes from Rasi[2].
                            ChartArray[0] = Rasi[2];
                            break;
                        case 65:
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = Rasi[i];
                            // Code 65 is the same as code 0, Jaimini override included. The only
                            // difference is that it also loads the KP house details above.
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30) + 1); //to add JaiminiKPNO
                            break;
                        //CDivisionaryChart - Start  
                        case 2://CD2
                            // For non-negative degrees the result is always 4 or 5. The
                            // subtraction brings the degree into a 60-degree window, and each half
                            // of that window maps to one value. PlanetDegree 10 gives (10 + 45)/30
                            // + 4 = 5.83, cast to 5. PlanetDegree 20 gives (20 - 60 + 45)/30 + 4 =
                            // 4.17, cast to 4. So the bands 15 to 45, 75 to 105 and so on give 4,
                            // and the bands between them give 5.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(((GlobalFunction.ActiveSet.PlanetDegree[i] - (int)(((GlobalFunction.ActiveSet.PlanetDegree[i] + 45) / 60)) * 60 + 45) / 30) + 4);
                            break;
                        case 3://CD3
                            // Steps on from the planet's own sign by 4 signs for each 10 degrees
                            // within the sign. Rasi 2 at 15 degrees into it: 1 + 4 * 1 = 5, which
                            // wrapped and plus 1 gives 6.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + 4 * (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) / 10)), 12) + 1);
                            break;
                        case 4://CD4
                            // Four 7.5-degree parts per sign, each part moving 3 signs on from the
                            // planet's own sign. Rasi 2 at 15 degrees is part 2, so 1 + 6 = 7 and
                            // the result is 8.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + 3 * (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 4 / 30)), 12) + 1);
                            break;
                        case 5://CD5
                            // Does not count from the planet's sign. The 6-degree part number is
                            // added to 6 when Rasi - 1 is even and to 1 when it is odd. Rasi 2 at
                            // 15 degrees: part 2 plus 1 = 3, result 4.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 5 / 30) + (((Rasi[i] - 1) % 2 == 0) ? 6 : 1)), 12) + 1);
                            break;
                        case 6://CD6
                            // Codes 6, 7, 8, 9, 11, 13, 14 and 16 use the full longitude rather
                            // than the degree within the sign. They count parts of 30/n degrees
                            // from sign 1 with no Rasi term, and here n is 6. PlanetDegree 45
                            // gives 270/30 = 9, result 10.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 6 / 30)), 12) + 1);
                            break;
                        case 7://CD7
                            // Here n is 7. PlanetDegree 45 gives 315/30 = 10.5, cast to 10, result
                            // 11.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 7 / 30)), 12) + 1);
                            break;
                        case 8://CD8
                            // Here n is 8. PlanetDegree 45 gives 12, which wraps to 0, result 1.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 8 / 30)), 12) + 1);
                            break;
                        case 9://CD9
                            // Here n is 9. PlanetDegree 45 gives 13.5, cast to 13 and wrapped to
                            // 1, result 2.
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 9 / 30)), 12) + 1);
                            // Under the same Jaimini condition as code 0, entry 0 is recomputed
                            // from Cusp[1] with the same nine-part rule, in place of the value
                            // from PlanetDegree[0].
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.Cusp[1] * 9 / 30)), 12) + 1);//to add JaiminiKPNO
                            break;
                        case 10://CD10
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 10 / 30) + ((Rasi[i] - 1) % 2) * 8 + (Rasi[i] - 1), 12) + 1);
                            break;
                        case 11://CD11
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 11 / 30)), 12) + 1);
                            break;
                        case 12://CD12
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 12 / 30)), 12) + 1);
                            break;
                        case 13://CD13
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 16 / 30)), 12) + 1);
                            break;
                        case 14://CD14
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 20 / 30)), 12) + 1);
                            break;
                        case 15://CD15
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 24 / 30) + ((Rasi[i] - 1) % 2 == 0 ? 4 : 3)), 12) + 1);
                            break;
                        case 16://CD16
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 27 / 30), 12) + 1);
                            break;
                        case 17://CD17
                            for (i = 0; i <= 12; i++)
                            {
                                // The degree within the sign picks a band. Unlike the other
                                // divisional cases, each band maps directly to a fixed sign number
                                // instead of an offset that is then wrapped.
                                degree = Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30);
                                x = Rasi[i] - 1;
                                if (x % 2 == 0) //Note %2==0->Odd rasi,odd=mesha,mithuna...%2=1->even rasi,even=vrushha,katak...20,240,360
                                {
                                    // The band edges are 5, 10, 18 and 25 in this branch and 5,
                                    // 12, 20 and 25 in the other, and each test excludes its upper
                                    // edge. For example, 12 degrees in Rasi 2 fails the test
                                    // against 12 and gives sign 12.
                                    if (degree < 5)
                                        y = 1;
                                    else if (degree < 10)
                                        y = 11;
                                    else if (degree < 18)
                                        y = 9;
                                    else if (degree < 25)
                                        y = 3;
                                    else
                                        y = 7;
                                }
                                else
                                {
                                    if (degree < 5)
                                        y = 2;
                                    else if (degree < 12)
                                        y = 6;
                                    else if (degree < 20)
                                        y = 12;
                                    else if (degree < 25)
                                        y = 10;
                                    else
                                        y = 8;
                                }
                                // y is already 1 to 12, so no wrap or plus 1 is applied here.
                                ChartArray[i] = (byte)y;
                            }
                            break;
                        case 18://CD18
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 40 / 30) + ((Rasi[i] - 1) % 2 == 0 ? 0 : 6), 12) + 1);
                            break;
                        case 19://CD19
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 45 / 30) + ((Rasi[i] - 1) % 3) * 4, 12) + 1);
                            break;
                        case 20://CD20
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 2)), 12) + 1);
                            break;
                        //CDivisionaryChart - End
                        case 31: //LK Varsh Chart - Start
                            // Re-counts entries 0 to 9 from Rasi[0], so entry 0 always becomes 1.
                            // With Rasi[0] 5 and Rasi[3] 8, entry 3 is 3 + 1 = 4.
                            for (i = 0; i <= 9; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - (Rasi[0])), 12) + 1);
                            // Only indexes 0 to 9 carry data in cases 31 to 34. The rest are set
                            // to 0.
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 32:
                            // x is the shift that moves Rasi[2] onto 1 modulo 12. Each body is
                            // moved by x, and a result of 0 becomes 12. Rasi[2] 4 gives x of 9
                            // modulo 12, so Rasi[i] 6 gives 15, shown as 3.
                            x = (int)Astronomy.wmod((1 - Rasi[2]), 12);
                            // Entry 0 is set to 1 directly rather than shifted.
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                            {
                                y = (int)Astronomy.wmod(Rasi[i] + x, 12);
                                if (y == 0)
                                    y = 12;
                                ChartArray[i] = (byte)y;
                            }
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 33:
                            // GetAscendent is given LKarray and the year in
                            // GlobalFunction.LKVarshYear. Entries 1 to 9 are then copied as they
                            // stand, and entry 0 is fixed at 1.
                            aLalKitab.GetAscendent(LKarray, GlobalFunction.LKVarshYear);
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                                ChartArray[i] = LKarray[i];
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 34:
                            aLalKitab.GetAscendent(LKarray, GlobalFunction.LKVarshYear);
                            // x is the shift that moves LKarray[2] onto LKarray[0]. Bodies 1 to 9
                            // are moved by it, and 0 becomes 12. With LKarray[0] 7 and LKarray[2]
                            // 3, x is 4, so an LKarray[i] of 8 becomes 12.
                            x = (int)Astronomy.wmod((LKarray[0] - LKarray[2]), 12);
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                            {
                                y = (int)Astronomy.wmod(LKarray[i] + x, 12);
                                if (y == 0)
                                    y = 12;
                                ChartArray[i] = (byte)y;
                            }
                            // Entries 10 to 12 are not written here, so they stay 0 from the new
                            // array.
                            break; //Varsh Chart - End
                        case 81://Bhrigu Bindu Chart
                            // Entry 0 keeps the starting sign. Entries 1 to 12 are filled for each
                            // house j, counted from Rasi[0].
                            ChartArray[0] = Rasi[0];
                            for (int j = 1; j <= 12; j++)
                            {
                                // The 0-based sign index of house j. Rasi[0] 3 and j 4 give 5,
                                // which is sign 6.
                                x = (int)Astronomy.wmod(Rasi[0] - 1 + j - 1, 12);
                                // RLord's result is used as an index into Rasi on the next line,
                                // so it must fall between 0 and 12.
                                x = Astronomy.RLord((byte)(x + 1));
                                // y is how far Rasi[x] sits from the sign of house j, wrapped by
                                // 12. The next line adds y to Rasi[x] - 1 and wraps again, giving
                                // a sign from 1 to 12.
                                y = (int)Astronomy.wmod(Rasi[x] - (Rasi[0] + j - 1), 12);
                                ChartArray[j] = (byte)(Astronomy.wmod(Rasi[x] - 1 + y, 12) + 1);
                            }
                            break;
                        case 82://Sudarshan Chart
                            Jamini obj = new Jamini();
                            // The out call replaces the 13-entry array allocated above. The
                            // result's length is whatever GetSudarshanChartArray returns.
                            obj.GetSudarshanChartArray(out ChartArray);
                            break;
                        case 70://Sarva Ashtak
                            // Codes 70 to 78 read row 8 of the chosen table at indexes 1 to 12 and
                            // cast each count to byte. Entry 0 is then set to Rasi[0].
                            for (i = 1; i <= 12; i++)
                            {
                                // Code 70 takes its counts from SarvAshtak[8], while codes 71 to
                                // 78 use PPOS tables.
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.SarvAshtak[8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 71: //Sun Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                // For codes 71 to 77, the first PPOS index is the code minus 70.
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[1][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 72: //Moon Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[2][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 73: //Mar Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[3][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 74: //Mer Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[4][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 75: //Jup Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[5][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 76: //Ven Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[6][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 77: //Sat Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[7][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 78: //Asc Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                // Code 78 uses PPOS index 0, which breaks the code-minus-70
                                // pattern of 71 to 77.
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[0][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        default:
                            // Any code not listed above lands here, including 1 and 21 to 30. The
                            // throw is caught below, so callers see only null outputs.
                            throw (new Exception("Chart No is not valid"));
                    }
                }
                // Results are set only after a case has finished. The two House_KP arrays come
                // from aKPhouse whether or not its details were loaded.
                pChartArray = ChartArray;
                pCUSPRASI = aKPhouse.arrCUSPRADHIPA;
                pPlanetBhavaRasi = aKPhouse.arrPlanetBhavaRasi;

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the same charts as the overload above but takes no VarshPhal and has no KP route.
        /// Under a KP package, the code falls through to the switch like any other non-Medini
        /// package. The cases below match the first overload line for line, so a change to a case
        /// belongs in both.
        /// </summary>
        public void ShowChart(byte ChartNo, out byte[] pChartArray, out byte[] pPlanetBhavaRasi, out byte[] pCUSPRASI)
        {
            // As above, the outputs stay null unless a chart completes without an exception.
            pChartArray = null;
            pPlanetBhavaRasi = null;
            pCUSPRASI = null;
            try
            {
                LalKitab aLalKitab = new LalKitab();
                // Only codes 61, 62 and 65 load this object's details, but its arrays are returned
                // for every code.
                House_KP aKPhouse = new House_KP();
                int i;
                double degree;
                int x, y;
                byte[] LKarray = new byte[10];
                byte[] Rasi = GlobalFunction.ActiveSet.Rasi;
                // Entries that a case leaves unwritten stay 0.
                byte[] ChartArray = new byte[12 + 1];

                // Setup still runs before the package check, so under Medini it has no effect on
                // the returned chart.
                if (ChartNo == 65 || ChartNo == 61 || ChartNo == 62)
                {
                    aKPhouse.GetKPHouseDetails();
                }
                else if (ChartNo >= 70 && ChartNo <= 78)
                {
                    Astronomy aAstnom = new Astronomy();
                    if (!GlobalFunction.ActiveSet.AshtakVargaCalcFlag)
                        aAstnom.GetAshtakVargaTable();
                }


                // Medini is the only package handled outside the switch in this overload.
                if (GlobalFunction.gPackageType == clsdb.PackageType.Medini)
                {
                    CgetMed_Box(ChartNo, out ChartArray);
                }
                else
                {
                    // The same chart codes as the first overload. Codes 0 to 20 are divisional or
                    // sign charts, 31 to 34 Lal Kitab yearly charts, 61 to 65 KP-based charts, 70
                    // to 78 ashtakvarga, and 81 and 82 the Bhrigu Bindu and Sudarshan charts.
                    switch (ChartNo)
                    {
                        case 0:
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = Rasi[i];
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30) + 1);//to add JaiminiKPNO
                            break;
                        case 61:
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = aKPhouse.arrPlanetBhavaRasi[i];
                            break;
                        case 62:
                            aKPhouse.GetCuspBhavaRasi();
                            for (i = 0; i < 13; i++)
                            {
                                // PlanetIncusp 12 with Cusp[1] of 10 gives 12 + 0 = 12, which
                                // wraps to 0 and is then shown as 12.
                                ChartArray[i] = (byte)Astronomy.wmod(GlobalFunction.ActiveSet.PlanetIncusp[i] + Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30), 12);
                                if (ChartArray[i] == 0)
                                    ChartArray[i] = 12;
                            }
                            break;
                        case 63:
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = Rasi[i];
                            ChartArray[0] = Rasi[1];
                            break;
                        case 64:
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = Rasi[i];
                            ChartArray[0] = Rasi[2];
                            break;
                        case 65:
                            for (i = 0; i < 13; i++)
                                ChartArray[i] = Rasi[i];
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30) + 1); //to add JaiminiKPNO
                            break;
                        //CDivisionaryChart - Start  
                        case 2://CD2
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(((GlobalFunction.ActiveSet.PlanetDegree[i] - (int)(((GlobalFunction.ActiveSet.PlanetDegree[i] + 45) / 60)) * 60 + 45) / 30) + 4);
                            break;
                        case 3://CD3
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + 4 * (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) / 10)), 12) + 1);
                            break;
                        case 4://CD4
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + 3 * (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 4 / 30)), 12) + 1);
                            break;
                        case 5://CD5
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 5 / 30) + (((Rasi[i] - 1) % 2 == 0) ? 6 : 1)), 12) + 1);
                            break;
                        case 6://CD6
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 6 / 30)), 12) + 1);
                            break;
                        case 7://CD7
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 7 / 30)), 12) + 1);
                            break;
                        case 8://CD8
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 8 / 30)), 12) + 1);
                            break;
                        case 9://CD9
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 9 / 30)), 12) + 1);
                            if (GlobalFunction.gPackageType == DallaRa.clsdb.PackageType.Jaimini && GlobalFunction.ActiveSet.KPNo != 0)
                                ChartArray[0] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.Cusp[1] * 9 / 30)), 12) + 1);//to add JaiminiKPNO
                            break;
                        case 10://CD10
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 10 / 30) + ((Rasi[i] - 1) % 2) * 8 + (Rasi[i] - 1), 12) + 1);
                            break;
                        case 11://CD11
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 11 / 30)), 12) + 1);
                            break;
                        case 12://CD12
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 12 / 30)), 12) + 1);
                            break;
                        case 13://CD13
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 16 / 30)), 12) + 1);
                            break;
                        case 14://CD14
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 20 / 30)), 12) + 1);
                            break;
                        case 15://CD15
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod(((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 24 / 30) + ((Rasi[i] - 1) % 2 == 0 ? 4 : 3)), 12) + 1);
                            break;
                        case 16://CD16
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(GlobalFunction.ActiveSet.PlanetDegree[i] * 27 / 30), 12) + 1);
                            break;
                        case 17://CD17
                            for (i = 0; i <= 12; i++)
                            {
                                degree = Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30);
                                // An even x is treated as an odd sign, as the note beside the test
                                // says, and the band table for that case begins with 1.
                                x = Rasi[i] - 1;
                                if (x % 2 == 0) //Note %2==0->Odd rasi,odd=mesha,mithuna...%2=1->even rasi,even=vrushha,katak...20,240,360
                                {
                                    if (degree < 5)
                                        y = 1;
                                    else if (degree < 10)
                                        y = 11;
                                    else if (degree < 18)
                                        y = 9;
                                    else if (degree < 25)
                                        y = 3;
                                    else
                                        y = 7;
                                }
                                else
                                {
                                    if (degree < 5)
                                        y = 2;
                                    else if (degree < 12)
                                        y = 6;
                                    else if (degree < 20)
                                        y = 12;
                                    else if (degree < 25)
                                        y = 10;
                                    else
                                        y = 8;
                                }
                                ChartArray[i] = (byte)y;
                            }
                            break;
                        case 18://CD18
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 40 / 30) + ((Rasi[i] - 1) % 2 == 0 ? 0 : 6), 12) + 1);
                            break;
                        case 19://CD19
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 45 / 30) + ((Rasi[i] - 1) % 3) * 4, 12) + 1);
                            break;
                        case 20://CD20
                            for (i = 0; i <= 12; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - 1 + (int)(Astronomy.wmod(GlobalFunction.ActiveSet.PlanetDegree[i], 30) * 2)), 12) + 1);
                            break;
                        //CDivisionaryChart - End
                        case 31: //LK Varsh Chart - Start
                            for (i = 0; i <= 9; i++)
                                ChartArray[i] = (byte)(Astronomy.wmod((Rasi[i] - (Rasi[0])), 12) + 1);
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 32:
                            // Only Rasi[2] sets the shift. Entry 0 is then written as 1 rather
                            // than derived from Rasi[0].
                            x = (int)Astronomy.wmod((1 - Rasi[2]), 12);
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                            {
                                y = (int)Astronomy.wmod(Rasi[i] + x, 12);
                                if (y == 0)
                                    y = 12;
                                ChartArray[i] = (byte)y;
                            }
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 33:
                            aLalKitab.GetAscendent(LKarray, GlobalFunction.LKVarshYear);
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                                ChartArray[i] = LKarray[i];
                            for (i = 10; i <= 12; i++)
                                ChartArray[i] = 0;
                            break;
                        case 34:
                            aLalKitab.GetAscendent(LKarray, GlobalFunction.LKVarshYear);
                            // Unlike case 32, the shift here comes from LKarray[0] and LKarray[2],
                            // which GetAscendent produced for the chosen year.
                            x = (int)Astronomy.wmod((LKarray[0] - LKarray[2]), 12);
                            ChartArray[0] = 1;
                            for (i = 1; i <= 9; i++)
                            {
                                y = (int)Astronomy.wmod(LKarray[i] + x, 12);
                                if (y == 0)
                                    y = 12;
                                ChartArray[i] = (byte)y;
                            }
                            break; //Varsh Chart - End
                        case 81://Bhrigu Bindu Chart
                            ChartArray[0] = Rasi[0];
                            for (int j = 1; j <= 12; j++)
                            {
                                x = (int)Astronomy.wmod(Rasi[0] - 1 + j - 1, 12);
                                // The returned index picks which body's sign is read from Rasi for
                                // house j.
                                x = Astronomy.RLord((byte)(x + 1));
                                y = (int)Astronomy.wmod(Rasi[x] - (Rasi[0] + j - 1), 12);
                                ChartArray[j] = (byte)(Astronomy.wmod(Rasi[x] - 1 + y, 12) + 1);
                            }
                            break;
                        case 82://Sudarshan Chart
                            Jamini obj = new Jamini();
                            // Any exception inside GetSudarshanChartArray is caught by this
                            // method's handler, so the outputs stay null.
                            obj.GetSudarshanChartArray(out ChartArray);
                            break;
                        case 70://Sarva Ashtak
                            // Same table reads as the first overload, taken from ActiveSet rather
                            // than from any varshphal arrays.
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.SarvAshtak[8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 71: //Sun Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[1][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 72: //Moon Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[2][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 73: //Mar Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[3][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 74: //Mer Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[4][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 75: //Jup Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[5][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 76: //Ven Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[6][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 77: //Sat Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[7][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        case 78: //Asc Ashtak
                            for (i = 1; i <= 12; i++)
                            {
                                ChartArray[i] = (byte)GlobalFunction.ActiveSet.PPOS[0][8][i];
                            }
                            ChartArray[0] = Rasi[0];
                            break;
                        default:
                            // Caught by the empty handler below, so an unknown code yields three
                            // null outputs and no error.
                            throw (new Exception("Chart No is not valid"));
                    }
                }
                // The KP arrays are handed out even for codes that never loaded them.
                pChartArray = ChartArray;
                pCUSPRASI = aKPhouse.arrCUSPRADHIPA;
                pPlanetBhavaRasi = aKPhouse.arrPlanetBhavaRasi;

            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region Private member functions ########**########**########**########**########**########**########**########**########*

        /// <summary>
        /// Picks row 8 of the supplied varshphal ashtakvarga tables by code, with the same layout
        /// that ShowChart reads from ActiveSet. Code 70 uses PushkarArray[8], codes 71 to 77 use
        /// VarshPhalArray[k][8] with k equal to the code minus 70, and code 78 uses
        /// VarshPhalArray[0][8]. It returns true on every path, including an unknown code whose
        /// exception is caught.
        /// </summary>
        internal bool CgetVarshphalChart(byte var_chart, short[][][] VarshPhalArray, int[][] PushkarArray)
        {
            try
            {
                byte i;
                byte[] Rasi = GlobalFunction.ActiveSet.Rasi;
                // Entries 1 to 12 come from the tables. Entry 0 is filled with Rasi[0] after each
                // loop.
                byte[] ChartArray = new byte[12 + 1];
                switch (var_chart)
                {
                    case 70://Sarva Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            // The int and short values are cast to byte unchecked, so a value
                            // above 255 would keep only its low 8 bits.
                            ChartArray[i] = (byte)PushkarArray[8][i];//(VarshAshtak)
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 71: //Sun Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[1][8][i];//SunVAshtak
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 72: //Moon Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[2][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 73: //Mar Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[3][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 74: //Mer Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[4][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 75: //Jup Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[5][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 76: //Ven Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[6][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 77: //Sat Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[7][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    case 78: //Asc Ashtak
                        for (i = 1; i <= 12; i++)
                        {
                            ChartArray[i] = (byte)VarshPhalArray[0][8][i];
                        }
                        ChartArray[0] = Rasi[0];
                        break;
                    default:
                        // Caught just below, so an unknown code still returns true.
                        throw (new Exception("Chart No is not valid"));
                }
            }
            catch (Exception ex)
            {
            }
            return true;
        }

        /// <summary>
        /// defechart - 0 : D1
        /// </summary>
        /// <param name="defechart"></param>
        /// <param name="ChartArray"></param>
        internal void CgetVarshphalChart(byte defechart, out byte[] ChartArray, ref VarshPhal varsh)
        {
            // ChartArray is replaced with a zeroed 13-entry array before any branch runs. If a
            // later step throws, the caller gets that array, partly filled for code 1, rather than
            // null.
            ChartArray = null;
            try
            {
                byte[] InMixchart = new byte[13];
                ChartArray = new byte[13];
                // Code 1 is the active sign array with entry 0 taken from Rasi[2].
                if (defechart == 1)
                {
                    for (byte j = 0; j <= 12; j++)
                    {
                        ChartArray[j] = GlobalFunction.ActiveSet.Rasi[j];
                    }

                    ChartArray[0] = GlobalFunction.ActiveSet.Rasi[2];//for soli chart
                }
                else if (defechart == 13)
                {
                    // Code 13 takes entries 0 to 10 from the Pushkar positions, casting each short
                    // to byte. Entries 11 and 12 are zeroed.
                    short[] PushkarPosition = varsh.GetPushkarPosition();

                    for (byte j = 0; j <= 10; j++)
                    {
                        InMixchart[j] = (byte)PushkarPosition[j];
                    }

                    InMixchart[11] = 0;
                    InMixchart[12] = 0;
                    ChartArray = InMixchart;
                }
                else
                {
                    byte[][] ArretArray;
                    // Every other code, including 0, reads one row of the table that varsh returns
                    // from CallVarshPhalDwadasvarga.
                    varsh.CallVarshPhalDwadasvarga(out ArretArray);//Dwadasvarga
                    byte dwadasvarga_no;
                    // Codes above 1 read the row numbered one less than the code, so 9 reads row 8
                    // and 14 reads row 13. Code 0 reads row 0, and code 1 never reaches this line.
                    if (defechart > 1)         //Dwadasvarga
                        dwadasvarga_no = (byte)(defechart - 1);
                    else
                        dwadasvarga_no = defechart;

                    for (byte j = 0; j <= 10; j++)
                    {
                        // Adds 1 to each stored value for entries 0 to 10, so a stored 0 is shown
                        // as 1.
                        InMixchart[j] = (byte)(ArretArray[dwadasvarga_no][j] + 1);
                    }

                    InMixchart[11] = 0;
                    InMixchart[12] = 0;
                    // The filled array replaces ChartArray only at the end, so a failure in the
                    // loop leaves the zeroed array from above.
                    ChartArray = InMixchart;
                }

            }
            catch (Exception ex)
            {
            }

        }
        /// <summary>
        /// Runs the Mundane routine chosen by defechart 1 to 4, then returns a 13-entry copy of
        /// ActiveSet.Rasi taken afterwards. Any other code skips the routine and copies Rasi as it
        /// stands. There is no try block here, so exceptions pass up to ShowChart.
        /// </summary>
        internal void CgetMed_Box(byte defechart, out byte[] ChartArray)
        {
            ChartArray = null;

            byte[] InMixchart = new byte[13];
            Mundane aMundane = new Mundane();

            if (defechart == 1)
                aMundane.MarketSoli();
            else if (defechart == 2)
                aMundane.Kharifchart();
            else if (defechart == 3)
                aMundane.Rabichart();
            else if (defechart == 4)
                aMundane.Inflationchart();

            // The copy is taken after the routine, so any change it makes to ActiveSet.Rasi
            // appears in the result. The returned array is a separate array from Rasi, not a
            // reference to it.
            for (int j = 0; j <= 12; j++)
            {
                InMixchart[j] = GlobalFunction.ActiveSet.Rasi[j];
            }

            ChartArray = InMixchart;


        }

        #endregion
    }
}
