/*
 * Specializes the vehicle access for BT_PKW and maps the usage-dependent members onto PKWNutzung,
 * including user ages, accompanied driving, the mileage class and the user group list. It adds
 * PKW-only fields such as construction year, odometer and HSN/TSN keys, plus the KT and KV type
 * and regional classes. The date of first registration to the VN or holder goes through the base
 * month-end normalization.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    public class BiPROZugriffPKW : BiPROZugriffFahrzeug<BT_PKWNutzung>, IBiPROZugriffPKW
    {
        /// <summary>
        /// Same instance as the base Fahrzeug, exposed with its concrete type.
        /// </summary>
        public BT_PKW Pkw { get; }

        public BiPROZugriffPKW(BT_PKW pkw, IBiPROZugriffTAA taaZugriff) : base(pkw, taaZugriff)
        {
            this.Pkw = pkw;
        }

        public int? GetBaujahr()
        {
            return Pkw.Baujahr;
        }

        public DateTime? GetErsteZulassungAufDenVNOderHalter()
        {
            // Uses the same month-end rule as GetErstzulassung, so the stored day is not returned.
            return ZuMonatsEnde(Pkw.ErsteZulassungAufDenVNOderHalter_DateTime);
        }

        public int? GetKilometerstand()
        {
            return Pkw.Kilometerstand;
        }

        public DateTime? GetKilometerstandDatum()
        {
            // Unlike the registration dates, this date is returned unchanged.
            return Pkw.KilometerstandDatum_DateTime;
        }

        public bool? GetReimport()
        {
            return Pkw.Reimport;
        }

        public bool? GetManuelleTypklasse()
        {
            return Pkw.ManuelleTypklasse;
        }

        public override BT_PKWNutzung GetNutzung()
        {
            return Pkw.PKWNutzung;
        }

        public override int? GetAlterÄltesterNutzer()
        {
            int? aeltesterNutzer = GetNutzung().AlterAeltesterNutzer;
            return aeltesterNutzer;
        }

        public override int? GetAlterJüngsterNutzer()
        {
            // Smaller of the male and female youngest-user ages; if the male value is null the
            // result is null.
            return KleinersAlterZurück(GetNutzung().AlterJuengsterMaennlicherNutzer, GetNutzung().AlterJuengsterWeiblicherNutzer);
        }

        public override bool? GetBegleitetesFahren()
        {
            return GetNutzung().BegleitetesFahrenNutzer;
        }

        public override void SetBegleitetesFahren(bool istBegleitet)
        {
            GetNutzung().BegleitetesFahrenNutzer = istBegleitet;
        }

        public override int? GetKilometerklasse()
        {
            return GetNutzung().JahresfahrleistungKlasse;
        }

        public override BT_List<BT_ST_Nutzerkreis> GetNutzerkreis()
        {
            return GetNutzung().Nutzerkreis;
        }

        public override void SetAlterJüngsterNutzer(int alter)
        {
            // Sets both fields to the same age, so the youngest-user getter then returns this
            // value.
            GetNutzung().AlterJuengsterMaennlicherNutzer = alter;
            GetNutzung().AlterJuengsterWeiblicherNutzer = alter;
        }

        public override void SetAlterÄltesterNutzer(int alter)
        {
            GetNutzung().AlterAeltesterNutzer = alter;
        }

        public override void SetMehrnutzer(BT_ST_Nutzerkreis nutzerkreis)
        {
            // Replaces the whole list with a single entry, so earlier user groups are removed. The
            // list returned by GetNutzerkreis must already exist, because it is changed in place
            // and never created here.
            var nk = GetNutzerkreis();
            nk.Clear();
            nk.Add(nutzerkreis);
        }

        public override string GetHSN()
        {
            return Pkw.Herstellerschluessel;
        }

        public override string GetTSN()
        {
            return Pkw.Typschluessel;
        }

        public BT_ST_Nutzerkreis GetEinstufungsRelevanterNutzerkreis()
        {
            // Takes the highest enum value in the list. An empty list gives the enum's default
            // value of 0.
            var nutzerkreis = GetNutzerkreis().OrderByDescending(nk => nk).FirstOrDefault();
            // Caps the result at 2. For example, entries 1 and 3 give a highest value of 3, so 2
            // is returned; entries 0 and 1 return 1.
            return (int)nutzerkreis > 1 ? (BT_ST_Nutzerkreis)2 : nutzerkreis;
        }

        public void SetKilometerklasse(int? jahresfahrleistungklasse)
        {
            // Writes directly to Pkw.PKWNutzung, the same object that GetNutzung returns.
            Pkw.PKWNutzung.JahresfahrleistungKlasse = jahresfahrleistungklasse;
        }

        public int? GetTypklasseKT()
        {
            return Pkw.TypklasseKT;
        }

        public void SetTypklasseKT(int? typklasse)
        {
            Pkw.TypklasseKT = typklasse;
        }

        public int? GetTypklasseKV()
        {
            return Pkw.TypklasseKV;
        }

        public void SetTypklasseKV(int? typklasse)
        {
            Pkw.TypklasseKV = typklasse;
        }

        public string GetRegionalklasseKT()
        {
            return Pkw.RegionalklasseKT;
        }

        public void SetRegionalklasseKT(string regionalklasse)
        {
            Pkw.RegionalklasseKT = regionalklasse;
        }

        public string GetRegionalklasseKV()
        {
            return Pkw.RegionalklasseKV;
        }

        public void SetRegionalklasseKV(string regionalklasse)
        {
            Pkw.RegionalklasseKV = regionalklasse;
        }
    }
}
