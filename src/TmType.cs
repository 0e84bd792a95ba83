/*
 * Converts between day numbers, decimal hours, text and an hour/minute/second triple held in the
 * struct's three public fields. The day-number methods take the fractional part of the day after
 * adding a setting divided by 360 plus a tiny nudge, then scale by 24 and 60 to split it into time
 * parts. Most methods write Hour, Minute and Second in place, and TimeToStr/TimeToStrFull then
 * format whatever those fields hold. The methods with try blocks swallow errors through the VB
 * runtime's project-error calls, so fields set before a failure keep their new values.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace DallaRa
{
	public struct TmType
	{
		public int Hour;

		public int Minute;

		public int Second;

		public void NumToTimeType(double mydaynum)
		{
			try
			{
				// The 1E-06 day (about 0.09 s) keeps a value sitting exactly on a minute or second
				// from truncating to the one below; e.g. a fraction of 0.5 with dZone 0 gives
				// 12:00:00.
				double num = mydaynum + GlobalFunction.ActiveSet.dZone / 360.0 + 1E-06;
				double num2 = (num - Math.Floor(num)) * 24.0;
				double num3 = (double)((int)num2);
				double num4 = (num2 - num3) * 60.0;
				double num5 = (double)((int)num4);
				double num6 = (double)((int)((num4 - num5) * 60.0));
				this.Hour = (int)num3;
				this.Minute = (int)num5;
				this.Second = (int)num6;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Same split as NumToTimeType, but shifts by dLongitude/360 instead of dZone/360.
		/// </summary>
		public void NumToLMT(double mydaynum)
		{
			try
			{
				double num = mydaynum + GlobalFunction.ActiveSet.dLongitude / 360.0 + 1E-06;
				double num2 = (num - Math.Floor(num)) * 24.0;
				double num3 = (double)((int)num2);
				double num4 = (num2 - num3) * 60.0;
				double num5 = (double)((int)num4);
				double num6 = (double)((int)((num4 - num5) * 60.0));
				this.Hour = (int)num3;
				this.Minute = (int)num5;
				this.Second = (int)num6;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		public double NumToHours(double mydaynum)
		{
			double result = 0.0;
			try
			{
				double num = mydaynum + GlobalFunction.ActiveSet.dZone / 360.0 + 1E-06;
				result = (num - Math.Floor(num)) * 24.0;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Splits a decimal value with Floor rather than a day number, e.g. 5.75 gives 5:45:00; a
		/// negative input floors downward.
		/// </summary>
		public void NumToTmType(double CDegree)
		{
			try
			{
				double num = Math.Floor(CDegree);
				this.Hour = (int)num;
				double num2 = CDegree - num;
				num2 = (num2 + 0.0) * 60.0;
				double num3 = Math.Floor(num2);
				this.Minute = (int)num3;
				double num4 = num2 - num3;
				num4 *= 60.0;
				double num5 = Math.Floor(num4);
				this.Second = (int)num5;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		public string TimeStr(double mydaynum)
		{
			double num = 0.0;
			num = mydaynum + GlobalFunction.ActiveSet.dZone / 360.0 + 1E-06;
			double num2 = (num - Math.Floor(num)) * 24.0;
			double num3 = (double)((int)num2);
			double num4 = (num2 - num3) * 60.0;
			// Minutes are rounded here, not truncated, and Second is left untouched; 10:59:40
			// gives 59.67, which rounds to 60 and carries to 11:00, wrapping 23 to 0 via % 24.
			double num5 = Math.Round(num4);
			if (num5 >= 60.0)
			{
				num5 = 0.0;
				num3 = (num3 + 1.0) % 24.0;
			}
			this.Hour = (int)num3;
			this.Minute = (int)num5;
			return this.TimeToStr();
		}

		public string TimeToStr()
		{
			return string.Format("{0:00}:{1:00}", this.Hour, this.Minute);
		}

		public string TimeStrFull(double mydaynum)
		{
			double num = 0.0;
			num = mydaynum + GlobalFunction.ActiveSet.dZone / 360.0 + 1E-06;
			double num2 = (num - Math.Floor(num)) * 24.0;
			double num3 = (double)((int)num2);
			double num4 = (num2 - num3) * 60.0;
			double num5 = (double)((int)num4);
			double num6 = (double)((int)((num4 - num5) * 60.0));
			this.Hour = (int)num3;
			this.Minute = (int)num5;
			this.Second = (int)num6;
			return this.TimeToStrFull();
		}

		public string TimeToStrFull()
		{
			string result = string.Empty;
			// With package type 8 the seconds are shown only when OptCalculationMode is set; every
			// other package always shows HH:mm:ss.
			if (GlobalFunction.gPackageType == 8)
			{
				if (GlobalFunction.OptCalculationMode)
				{
					result = string.Format("{0:00}:{1:00}:{2:00}", this.Hour, this.Minute, this.Second);
				}
				else
				{
					result = string.Format("{0:00}:{1:00}", this.Hour, this.Minute);
				}
			}
			else
			{
				result = string.Format("{0:00}:{1:00}:{2:00}", this.Hour, this.Minute, this.Second);
			}
			return result;
		}

		public void StrToTmType(string TimeStr)
		{
			try
			{
				string[] array = TimeStr.Split(new char[]
				{
					':'
				});
				this.Hour = Convert.ToInt32(array[0]);
				this.Minute = Convert.ToInt32(array[1]);
				// With only "HH:mm", Second keeps its previous value; a missing minute part throws
				// and is swallowed after Hour was already set.
				if (array.Length == 3)
				{
					this.Second = Convert.ToInt32(array[2]);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		public void StrToTmTypeAMPM(string TimeStr)
		{
			try
			{
				string[] array = TimeStr.Split(new char[]
				{
					' '
				});
				string[] array2 = array[0].Split(new char[]
				{
					':'
				});
				this.Hour = Convert.ToInt32(array2[0]);
				this.Minute = Convert.ToInt32(array2[1]);
				if (array2.Length == 3)
				{
					this.Second = Convert.ToInt32(array2[2]);
				}
				// The suffix match is case-sensitive: "3:15 PM" gives 15:15, "12:05 AM" gives
				// 00:05, and "12:30 PM" stays 12:30.
				if (array.Length > 1 && this.Hour < 12 && array[1] == "PM")
				{
					this.Hour += 12;
				}
				else if (array.Length > 1 && this.Hour == 12 && array[1] == "AM")
				{
					this.Hour = 0;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		public double StrToDec()
		{
			// Inverse of NumToTmType, e.g. 5:45:00 gives 5.75.
			return (double)this.Hour + (double)this.Minute / 60.0 + (double)this.Second / 3600.0;
		}
	}
}
