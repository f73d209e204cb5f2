/*
 * Adds passenger-car data to the vehicle contract: the wrapped BT_PKW, a relevant user group, a
 * registration date, and type and regional classes split into KT and KV variants, each with a
 * getter and a setter.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
    public interface IBiPROZugriffPKW : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
    {
        BT_PKW Pkw { get; }

        BT_ST_Nutzerkreis GetEinstufungsRelevanterNutzerkreis();

        DateTime? GetErsteZulassungAufDenVNOderHalter();

        /// <summary>
        /// This is the only setter for Kilometerklasse; the base vehicle interface exposes that
        /// value read-only.
        /// </summary>
        void SetKilometerklasse(int? jahresfahrleistungklasse);

        int? GetTypklasseKT();

        void SetTypklasseKT(int? typklasse);

        int? GetTypklasseKV();

        void SetTypklasseKV(int? typklasse);

        string GetRegionalklasseKT();

        void SetRegionalklasseKT(string regionalklasse);

        string GetRegionalklasseKV();

        void SetRegionalklasseKV(string regionalklasse);
    }
}
