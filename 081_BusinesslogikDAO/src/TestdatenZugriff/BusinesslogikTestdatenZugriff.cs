/*
 * Serves the IBusinesslogikDao lookups for tests by passing the Beitragssatz, Fahrzeugdaten,
 * Typklassen and Regionalklassen requests to static caches. Each cache fills itself from an
 * embedded CSV resource on its first call and returns null when nothing matches. The next-year
 * checks answer from no data at all.
 */
using OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität;
using System;
using System.Collections.Generic;

namespace BusinesslogikDAO.TestdatenZugriff
{
    internal class BusinesslogikTestdatenZugriff : IBusinesslogikDao
    {
        /// <summary>
        /// wkz is not passed on, so the result depends only on the date's year and month, sfk and
        /// sparte.
        /// </summary>
        public decimal? BestimmeBeitragssatz(DateTime datum, string sfk, int sparte, int wkz)
        {
            return SFKlassenCache.CacheZugriff(datum, sfk, sparte);
        }

        public IFahrzeugdaten BestimmeFahrzeugdaten(string hsn, string tsn)
        {
            // Keys are compared exactly, so hsn and tsn must already be zero-padded to four and
            // three characters.
            return FahrzeugdatenCache.CacheZugriff(hsn, tsn);
        }

        public List<IFahrzeugdaten> BestimmeAlleFahrzeugdaten(string hsn, string tsn)
        {
            throw new NotImplementedException();
        }

        public ITypOderRegionalKlassen BestimmeRegionalklassen(DateTime datum, int wkz, string plz, string ort)
        {
            // The cache resolves Plz and Ort to a Zbn first, then combines that Zbn with wkz.
            return RegionalKlassenCache.CacheZugriff(datum,wkz,plz,ort);
        }

        public ITypOderRegionalKlassen BestimmeTypklassen(DateTime datum, string hsn, string tsn)
        {
            return TypKlassenCache.CacheZugriff(datum,hsn,tsn);
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        public bool IstFahrzeugVorhanden(string hsn, string tsn)
        {
            throw new NotImplementedException();
        }

        public bool IstHerstellernameGültig(string herstellername)
        {
            throw new NotImplementedException();
        }

        public List<Hersteller> LadeMotorradHerstellerListe()
        {
            throw new NotImplementedException();
        }
                
        /// <summary>
        /// Builds midnight of today's month and day in the given year; reading Value throws
        /// InvalidOperationException when jahr is null.
        /// </summary>
        private static DateTime DatumVonJahr(int? jahr)
        {
            return new DateTime(jahr.Value, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        }

        /// <summary>
        /// Answers true without looking at the CSV data.
        /// </summary>
        public bool SindRegionalklassenDesFolgejahresVorhanden()
        {
            return true;
        }

        public bool SindTypklassenDesFolgejahresVorhanden()
        {
            return true;
        }

        public bool IstVerwaltungsbezirkGültig(string verwaltungsbezirk)
        {
            throw new NotImplementedException();
        }
    }
}
