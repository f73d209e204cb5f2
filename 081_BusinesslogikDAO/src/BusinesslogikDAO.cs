/*
 * Puts a database access class behind the IBusinesslogikDao interface, so that each query runs
 * with its own short-lived access object. Every method creates a BusinesslogikDBZugriff, passes
 * its arguments unchanged to the method of the same name and returns that result. The using block
 * disposes the access object before control returns to the caller. No state is kept between calls,
 * so they need no particular order. The two next-year checks take the year from the local clock
 * instead of from an argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinesslogikDAO
{
    /// <summary>
    /// Has no fields: every call builds, uses and releases its own access object.
    /// </summary>
    public class BusinesslogikDao : IBusinesslogikDao
    {
        /// <summary>
        /// The Decimal? comes straight from the access object, so a null there reaches the caller
        /// unchanged.
        /// </summary>
        public Decimal? BestimmeBeitragssatz(DateTime datum, string sfk, int sparte, int wkz)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff()) 
            { 
                return zugriff.BestimmeBeitragssatz(datum, sfk, sparte, wkz);
            };
        }

        public List<IFahrzeugdaten> BestimmeAlleFahrzeugdaten(string hsn, string tsn)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.BestimmeAlleFahrzeugdaten(hsn, tsn);
            };
        }

        public IFahrzeugdaten BestimmeFahrzeugdaten(string hsn, string tsn)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.BestimmeFahrzeugdaten(hsn, tsn);
            };
        }

        public ITypOderRegionalKlassen BestimmeRegionalklassen(DateTime datum, int wkz, string plz, string ort)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.BestimmeRegionalklassen(datum, wkz, plz, ort);
            };
        }

        public ITypOderRegionalKlassen BestimmeTypklassen(DateTime datum, string hsn, string tsn)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.BestimmeTypklassen(datum, hsn, tsn);
            };
        }

        public bool IstFahrzeugVorhanden(string hsn, string tsn)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.IstFahrzeugVorhanden(hsn, tsn);
            };
        }

        public bool IstHerstellernameGültig(string herstellername)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.IstHerstellernameGültig(herstellername);
            };
        }

        public bool IstVerwaltungsbezirkGültig(string verwaltungsbezirk)
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.IstVerwaltungsbezirkGültig(verwaltungsbezirk);
            };
        }

        public List<OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität.Hersteller> LadeMotorradHerstellerListe()
        {
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                // ToList enumerates the result while the access object is still open. The caller
                // therefore gets a materialized List that stays readable after disposal, not a
                // deferred sequence.
                return zugriff.LadeMotorradHerstellerListe().ToList();
            };
        }

        public bool SindRegionalklassenDesFolgejahresVorhanden()
        {
            // This is the local year plus one, so a call made during year N asks whether data for
            // N+1 already exists.
            int? jahr = DateTime.Now.Year + 1;
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.SindRegionalklassenDesFolgejahresVorhanden(jahr);
            };
        }

        public bool SindTypklassenDesFolgejahresVorhanden()
        {
            // The year is derived the same way as for regional classes. Calls made just before and
            // just after local midnight on New Year's Eve therefore check different years.
            int? jahr = DateTime.Now.Year + 1;
            using (BusinesslogikDBZugriff zugriff = new BusinesslogikDBZugriff())
            {
                return zugriff.SindTypklassenDesFolgejahresVorhanden(jahr);
            };
        }
    }
}
