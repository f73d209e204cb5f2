/*
 * Declares the lookups the business logic relies on: whether next-year classes exist, type and
 * regional classes for a date, Beitragssatz by SF class, manufacturer and district checks, and
 * vehicle data by HSN and TSN. IFahrzeugdaten and ITypOderRegionalKlassen are the read-only result
 * shapes that implementations hand back, so callers never see the mutable classes behind them.
 */
using OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität;
using System;
using System.Collections.Generic;

namespace BusinesslogikDAO
{
    public interface IBusinesslogikDao
    {
        bool SindRegionalklassenDesFolgejahresVorhanden();

        bool SindTypklassenDesFolgejahresVorhanden();

        ITypOderRegionalKlassen BestimmeTypklassen(DateTime datum, string hsn, string tsn);

        ITypOderRegionalKlassen BestimmeRegionalklassen(DateTime datum, int wkz, string plz, string ort);

        bool IstHerstellernameGültig(string herstellername);

        List<Hersteller> LadeMotorradHerstellerListe();

        /// <summary>
        /// Nullable so an implementation can report a missing rate as null rather than 0.
        /// </summary>
        decimal? BestimmeBeitragssatz(DateTime datum, string sfk, int sparte, int wkz);

        IFahrzeugdaten BestimmeFahrzeugdaten(string hsn, string tsn);
        /// <summary>
        /// Returns every matching record for the pair, where BestimmeFahrzeugdaten returns a single
        /// one.
        /// </summary>
        List<IFahrzeugdaten> BestimmeAlleFahrzeugdaten(string hsn, string tsn);

        bool IstFahrzeugVorhanden(string hsn, string tsn);

        bool IstVerwaltungsbezirkGültig(string verwaltungsbezirk);
    }

    public interface IFahrzeugdaten
    {
        string Konzernnummer { get; }        
        string KonzernBezeichnung { get; }
        int LeistungKW { get; }
        int LeistungPS { get; }
        int Hubraum { get; }
        string Verkaufsbezeichnung { get; }

        int Produktionsbeginn { get; }

        int Produktionsende { get; }

    }

    public interface ITypOderRegionalKlassen
    {
        /// <summary>
        /// The CSV caches in TestdatenZugriff never set Jahr, so their results report 0 here.
        /// </summary>
        int Jahr { get; }
        int KlasseKH { get; }
        int KlasseKT { get; }
        int KlasseKV { get; }
    }
}
