using System;

namespace DallaRa
{
    /// <summary>
    /// readonly fixes only the array reference; the elements of PlanetPredictionNames can still be
    /// reassigned at run time.
    /// </summary>
    internal static class Constants
    {
        //Prediction tables of LalKitab: natal planet in house, varsh planet with most debt, varsh planet by house and affliction, varsh special readings, debts (rina)
        internal static readonly string[] PlanetPredictionNames = new string[] { "LKPlanetInHouse", "LKVarshDebtPlanet", "LKVarshPlanet", "LKVarshSpecial", "LKRina" };
    }
}
