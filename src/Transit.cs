/*
 * Computes planet degrees either for the active birth data or for the stored cDOB/cTOB moment,
 * returning the array held in the shared Astronomy instance. SetCurrentDateTime fills cDOB/cTOB
 * from the local clock and is meant to run before TransitGetCurrentDegree.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace DallaRa
{
	public class Transit
	{
		public DtType cDOB;

		public TmType cTOB;

		private Astronomy astronomy = new Astronomy();

		public void TransitGetBirthDegree(out double[] pPlnDeg)
		{
			try
			{
				double cJD = this.astronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
				double pYana;
				// An index above zero selects the named ayanamsa; otherwise mean ayanamsa plus its
				// nutation term is used.
				if (GlobalFunction.OptAyanamsaIndex > 0)
				{
					pYana = this.astronomy.Ayanamsa(cJD, GlobalFunction.OptAyanamsaName);
				}
				else
				{
					pYana = this.astronomy.MeanAyanamsa(cJD) + this.astronomy.AyanamsaNutation(cJD);
				}
				this.astronomy.GetPlanetDegrees(GlobalFunction.ActiveSet.TOB, cJD, pYana);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			// Assigned outside the try, so after a failure the caller gets whatever PlanetDegrees
			// last held.
			pPlnDeg = this.astronomy.PlanetDegrees;
		}

		public void TransitGetCurrentDegree(out double[] pPlnDeg, out short pDayOfWeek)
		{
			pDayOfWeek = 0;
			try
			{
				double cJD = this.astronomy.Days(this.cDOB, this.cTOB);
				double pYana = this.astronomy.Ayanamsa(cJD, GlobalFunction.OptAyanamsaName);
				this.astronomy.GetPlanetDegrees(this.cTOB, cJD, pYana);
				// Day of week comes from the day number shifted by dZone/360 minus one, taken
				// modulo 7; it stays 0 if anything above throws.
				pDayOfWeek = (short)Astronomy.Modulo(cJD + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			pPlnDeg = this.astronomy.PlanetDegrees;
		}

		public void SetCurrentDateTime()
		{
			DateTime now = DateTime.Now;
			this.cTOB.Hour = now.Hour;
			this.cTOB.Minute = now.Minute;
			this.cTOB.Second = now.Second;
			this.cDOB.Year = now.Year;
			this.cDOB.Month = now.Month;
			this.cDOB.Day = now.Day;
		}
	}
}
