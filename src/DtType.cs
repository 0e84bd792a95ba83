/*
 * Holds a day, month and year and converts them to and from other forms. NumToDateType turns a day
 * count offset from Julian day 2451545, shifted by the active zone setting, into the three fields.
 * DateToStr and DateToStrForPanchang read those fields and format them as text. StrToDtType parses
 * text back into the same fields.
 */
using System;

namespace DallaRa
{
	public struct DtType
	{
        public int Year;
        public int Month;
        public int Day;

         public void NumToDateType(double Mydaynum)
		 {
		     try
		     {
                 double P = 0;
                 double F1 = 0, F2 = 0, F3 = 0, F4 = 0, F5 = 0, F6 = 0, i = 0;
                 // Builds an absolute Julian day number, adding GlobalFunction.ActiveSet.dZone/360
                 // as a fraction of a day.
                 double F = Mydaynum + GlobalFunction.ActiveSet.dZone/360 + 2451545d + 0.000001; //0.000001 for accuracy

                 double F7 = F - System.Math.Floor(F);
                 F = System.Math.Floor(F);
                 // Day numbers below 2299161 follow the Julian calendar rule, so i = 0 zeroes the
                 // century correction in F1 and F2.
                 if(F < 2299161)
                     i = 0;
                 else
                     i = 1;

                 F1 = i * System.Math.Floor(F / 36524.25 - 51.12264);
                 F2 = i + F + F1 - System.Math.Floor(F1 / 4);
                 F3 = F2 + 1524;
                 F4 = System.Math.Floor(F3 / 365.25 - 0.3343);
                 F5 = System.Math.Floor(F4*365.25);
                 F6 = System.Math.Floor((F3 - F5)/30.61);
                 Day = (int)(System.Math.Floor(F3 - F5 + F7 - System.Math.Floor(F6*30.61)));
                 // F6 counts months from March, so values 14 and 15 become months 1 and 2, and P <
                 // 2.5 moves those months into the next year.
                 P = F6 - 1 - 12 * ((F6 > 13.5) ? 1 : 0);
                 Month = (int)(P);
                 Year = (int)F4 + ((P<2.5) ? 1:0) - 4716; 
             }
             catch(Exception Ex)
             {
             }
          }

         public string DateToStr()
         {
             return string.Format("{0:00}/{1:00}/{2:0000}",Day,Month,Year);    
         }
         public string DateToStrForPanchang()
         {
             if (Year <= 0)
             {
                 // For year zero or earlier the sign is dropped and no padding is applied, so Year
                 // -5 gives 5 rather than 05.
                 return string.Format("{0:00}/{1:00}/{2}", Day, Month, Math.Abs(Year) % 100);    
             }
             return string.Format("{0:00}/{1:00}/{2:00}", Day, Month, Year % 100);    
         }
         public void StrToDtType(string DateStr)
         {
             try
             {
                 String[] Dt;
                 Dt = DateStr.Split('/');
                 // Separators are tried in order '/', '-' and '.'. A string with none of them is
                 // read at fixed DDMMYYYY positions.
                 if (Dt.Length == 1)
                     Dt = DateStr.Split('-');
                 if (Dt.Length == 1)
                     Dt = DateStr.Split('.');
                 if (Dt.Length == 3)
                 {
                     Day = Convert.ToInt32(Dt[0]);
                     Month = Convert.ToInt32(Dt[1]);
                     Year = Convert.ToInt32(Dt[2]);
                 }
                 else
                 {
                     Day = Convert.ToInt32(DateStr.Substring(0, 2));
                     Month = Convert.ToInt32(DateStr.Substring(2, 2));
                     Year = Convert.ToInt32(DateStr.Substring(4, 4));
                 }
             }
             catch (Exception ex)
             {
                 throw;
             }

         }
     }
}
