/*
 * Builds the tariff selection lists for capital, pension, fund and BU tariffs from one tariff
 * optimisation and the insured person. The static constructor first loads display names from a
 * zipped CSV resource and then creates one instance per tariff key, looking up each key's name.
 * BestueckeFlags reduces the optimisation and the person's occupational status to a small set of
 * flags. Kapitaltarife, Rententarife and BuTarife read those flags to decide which entries to
 * return and in which order. Fondstarife reads the product attributes directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    /// <summary>
    /// Information zu den Tarifauswahl-Schlüsseln.
    /// </summary>
    public class BT_TarifauswahlInfo : BT_InfoMitSchluessel
    {
        #region Felder

        /// <summary>
        /// Substituted for "xx" in each key when the display name is looked up, so "Nxx01" is
        /// searched as "N2901".
        /// </summary>
        private const string Tarifgeneration = "29";
        /// <summary>
        /// NLV konventionell
        /// </summary>
        public static readonly BT_TarifauswahlInfo Nxx01;
        /// <summary>
        /// NLV konventionell mit V-Tarif
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx01V;
        /// <summary>
        /// NRxx03, NRxx04 and NRxx06 appear only in Rententarife's immediate-start paths: for a
        /// pensioner with a traditional product, or when no optimisation is passed.
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx03;
        public static readonly BT_TarifauswahlInfo NRxx04;
        /// <summary>
        /// NLV konventionell Format B
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx05;
        public static readonly BT_TarifauswahlInfo NRxx06;
        /// <summary>
        /// NLV DAX-Rente
        /// </summary>
        public static readonly BT_TarifauswahlInfo NIRxx01V;
        /// <summary>
        /// NLV konventionell mit laufendem Beitrag
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx51;
        /// <summary>
        /// NLV Konzept mit V-Tarif
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx61V;
        /// <summary>
        /// NLV Konzept mit V-Tarif - laufender Beitrag
        /// </summary>
        public static readonly BT_TarifauswahlInfo NRxx61DV;
        /// <summary>
        /// Fonds/Indexgebunden mit Teilbeitragsgarantie
        /// </summary>
        public static readonly BT_TarifauswahlInfo NFRxx70VS;
        /// <summary>
        /// Fonds/Indexgebunden Kunde trägt das Risiko
        /// </summary>
        public static readonly BT_TarifauswahlInfo NFRxx10;
        /// <summary>
        /// BU-Tarif
        /// </summary>
        public static readonly BT_TarifauswahlInfo SBUxx00C;
        /// <summary>
        /// BU-Tarif Dummy-Kalkulationsart
        /// </summary>
        public static readonly BT_TarifauswahlInfo SBUxx00DC;

        #endregion
        #region Konstruktor / Properties

        /// <summary>
        /// The key is passed to the base as both text and key, and Text is then replaced by the
        /// display name from the CSV, or by the key if none was found.
        /// </summary>
        private BT_TarifauswahlInfo(string schluessel, Dictionary<string, string> werbenamen)
            : base(schluessel, schluessel) 
        { 
            Text = ErstelleAnzeigeText(werbenamen);
        }

        /// <summary>
        /// The names must be read before any instance is created, because each constructor looks
        /// its name up in this dictionary once.
        /// </summary>
        static BT_TarifauswahlInfo()
        {
            var werbenamen = new Dictionary<string, string>();
            LeseWerbenamenAus(werbenamen);
            Nxx01 = new BT_TarifauswahlInfo("Nxx01", werbenamen);
            NRxx01V = new BT_TarifauswahlInfo("NRxx01V", werbenamen);
            NRxx03 = new BT_TarifauswahlInfo("NRxx03", werbenamen);
            NRxx04 = new BT_TarifauswahlInfo("NRxx04", werbenamen);
            NRxx05 = new BT_TarifauswahlInfo("NRxx05", werbenamen);
            NRxx06 = new BT_TarifauswahlInfo("NRxx06", werbenamen);
            NIRxx01V = new BT_TarifauswahlInfo("NIRxx01V", werbenamen);
            NRxx51 = new BT_TarifauswahlInfo("NRxx51", werbenamen);
            NRxx61V = new BT_TarifauswahlInfo("NRxx61V", werbenamen);
            NRxx61DV = new BT_TarifauswahlInfo("NRxx61DV", werbenamen);
            NFRxx70VS = new BT_TarifauswahlInfo("NFRxx70VS", werbenamen);
            NFRxx10 = new BT_TarifauswahlInfo("NFRxx10", werbenamen);
            SBUxx00C = new BT_TarifauswahlInfo("SBUxx00C", werbenamen);
            SBUxx00DC = new BT_TarifauswahlInfo("SBUxx00DC", werbenamen);
        }

        #endregion
        #region Statische Methoden

        /// <summary>
        /// Returns an empty list for pensioners, since no immediate-start capital tariff is
        /// offered. Otherwise it returns only Nxx01, and only when the conventional flag is set.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Kapitaltarife(BT_TarifOptimierung top, BT_Person vp)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            var f = BestueckeFlags(top, vp);
            if (f.NurSofortBeginnend)
            {
                return result;
            }

            if (f.NlvKonventionell)
            {
                result.Add(Nxx01.AuswahlEintrag());
            }
            return result;
        }

        /// <summary>
        /// With a null optimisation all flags except the pensioner ones are set. The result is then
        /// NRxx01V, NRxx51, NRxx03, NRxx04, NRxx05, NRxx06, NRxx61V, NRxx61DV and NIRxx01V. With an
        /// optimisation at most one of the conventional, concept and DAX flags is set, and
        /// AuchSofortBeginnend stays false.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Rententarife(BT_TarifOptimierung top, BT_Person vp)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            var f = BestueckeFlags(top, vp);
            if (f.NurSofortBeginnend)
            {
                // Pensioners get only the three immediate-start tariffs, and only when the product
                // is traditional; otherwise the list is empty.
                if (f.NlvKonventionell)
                {
                    result.Add(NRxx03.AuswahlEintrag());
                    result.Add(NRxx04.AuswahlEintrag());
                    result.Add(NRxx06.AuswahlEintrag());
                }
                return result;
            }

            if (f.NlvKonventionell)
            {
                result.Add(NRxx01V.AuswahlEintrag());
            }
            if (f.NlvKonventionell)
            {
                if (f.LaufenderBeitrag)
                {
                    result.Add(NRxx51.AuswahlEintrag());
                }
                if (f.AuchSofortBeginnend)
                {
                    result.Add(NRxx03.AuswahlEintrag());
                    result.Add(NRxx04.AuswahlEintrag());
                }
                // NRxx05 is added for every non-pensioner conventional case, between the optional
                // immediate-start entries.
                result.Add(NRxx05.AuswahlEintrag());
                if (f.AuchSofortBeginnend)
                {
                    result.Add(NRxx06.AuswahlEintrag());
                }
            }
            if (f.NlvKonzept)
            {
                result.Add(NRxx61V.AuswahlEintrag());
                if (f.LaufenderBeitrag)
                {
                    result.Add(NRxx61DV.AuswahlEintrag());
                }
            }
            if (f.NlvDaxRente)
            {
                result.Add(NIRxx01V.AuswahlEintrag());
            }
            return result;
        }

        /// <summary>
        /// With no optimisation both fund tariffs are offered. For an investment product,
        /// customer-risk NFRxx10 is offered when neither guarantee attribute is set, and NFRxx70VS
        /// when a partial premium guarantee is set. If only KeineGarantie is set, or the product is
        /// not an investment product, the list is empty. NFRxx70VS always comes first.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Fondstarife(BT_TarifOptimierung top)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            bool risikoKunde = false;
            bool risikoUrspruengl = false;
            if (top == null)
            {
                risikoKunde = true;
                risikoUrspruengl = true;
            }
            else if (top.Produktattribut.Contains(BT_ST_Produktattribut.Investmentgut))
            {
                // KeineGarantie alone sets neither flag, because the second test only looks for
                // Teilbeitragsgarantie.
                if (!top.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.KeineGarantie) && !top.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Teilbeitragsgarantie))
                {
                    risikoKunde = true;
                } 
                else if (top.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Teilbeitragsgarantie))
                {
                    risikoUrspruengl = true;
                }
            }

            if (risikoUrspruengl)
            {
                result.Add(NFRxx70VS.AuswahlEintrag());
            }
            if (risikoKunde)
            {
                result.Add(NFRxx10.AuswahlEintrag());
            }
            return result;
        }

        /// <summary>
        /// Both BU entries need a running premium, no fixed premium duration and a conventional
        /// product. A null optimisation meets all three, while an optimisation whose Beitrag.Dauer
        /// is set gets an empty list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> BuTarife(BT_TarifOptimierung top, BT_Person vp)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            var f = BestueckeFlags(top, vp);
            if (f.LaufenderBeitrag && !f.TarifeOhneAbgekuerztenBeitragSperren && f.NlvKonventionell)
            {
                result.Add(SBUxx00C.AuswahlEintrag());
                result.Add(SBUxx00DC.AuswahlEintrag());
            }
            return result;
        }

        #endregion
        #region Nicht-statische Methoden

        private string ErstelleAnzeigeText(Dictionary<string, string> werbenamen)
        {
            string info;
            string hash = Schluessel.Replace("xx", Tarifgeneration);
            // TryGetValue leaves info null when the name is missing, so the key itself is shown.
            werbenamen.TryGetValue(hash, out info);
            return info ?? Schluessel;
        }

        /// <summary>
        /// Die Werbenamen aus der CSV-Datei einlesen.
        /// </summary>
        private static void LeseWerbenamenAus(Dictionary<string, string> werbenamen)
        {
            // The resource is unzipped into text and split on CRLF; empty lines are dropped and
            // the first line is skipped as a header.
            var text = BT_AllgemeineFunktionen.EntpackenZip(LebenTOP.Properties.Resources.ProduktattributeBav);
            foreach (var zeile in text.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                // A line is used only if it has a space after its first character and a semicolon
                // after that space.
                int i1 = zeile.IndexOf(' ');
                int i2 = zeile.IndexOf(';');
                if (i1 > 0 && i2 > i1)
                {
                    // For "ABC def;x" the key is "ABC" and the name is "ABC def", the text up to
                    // the first semicolon. A key that repeats makes Dictionary.Add throw inside
                    // the static constructor.
                    string schluessel = zeile.Substring(0, i1);
                    string name = zeile.Substring(0, i2);
                    werbenamen.Add(schluessel, name);
                }
            }
        }

        /// <summary>
        /// Sammle die relevanten Optionen ein und fülle die Flags.
        /// </summary>
        private static Flags BestueckeFlags(BT_TarifOptimierung top, BT_Person vp)
        {
            // All flags start false, so a missing attribute excludes the matching tariffs.
            var result = new Flags();
            // With no optimisation every family is allowed, but the immediate-start-only and
            // blocking flags stay false.
            if (top == null)
            {
                result.NlvKonventionell = true;
                result.NlvKonzept = true;
                result.NlvDaxRente = true;
                result.LaufenderBeitrag = true;
                result.AuchSofortBeginnend = true;
            }
            else
            {
                // A pensioner status wins over the premium test, so pensioners never get
                // LaufenderBeitrag and therefore never get BU tariffs.
                if (vp != null && 
                    (vp.GetBerufsstatus() == BT_ST_Berufsstatus.BerufsunfaehigerRentner
                    || vp.GetBerufsstatus() == BT_ST_Berufsstatus.ErwerbsunfaehigkeitInvaliditaetRentner_6
                    || vp.GetBerufsstatus() == BT_ST_Berufsstatus.Rentner_5))
                {
                    // Nur Sofort-Beginn-Tarife.
                    result.NurSofortBeginnend = true;
                }
                else if (top.Beitrag != null && top.Beitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    // Any set premium duration counts as a shortened premium and blocks the BU
                    // tariffs, even though LaufenderBeitrag is still set below.
                    if (top.Beitrag.Dauer != null)
                    {
                        result.TarifeOhneAbgekuerztenBeitragSperren = true;
                    }
                    result.LaufenderBeitrag = true;
                }

                // This is an else-if chain, so the pension attribute takes precedence over
                // Kapitalisierungsgut and Traditionell, and only one family flag is set.
                if (top.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Rentenversicherung))
                {
                    result.NlvDaxRente = true;
                }
                else if (top.Produktattribut.Contains(BT_ST_Produktattribut.Kapitalisierungsgut))
                {
                    result.NlvKonzept = true;
                }
                else if (top.Produktattribut.Contains(BT_ST_Produktattribut.Traditionell))
                {
                    result.NlvKonventionell = true;
                }
                
            }
            return result;
        }


        /// <summary>
        /// A short-lived result of BestueckeFlags, rebuilt on each list call and never stored.
        /// </summary>
        private class Flags
        {
            /// <summary>
            /// Konventionell?
            /// </summary>
            public bool NlvKonventionell { get; set; }

            /// <summary>
            /// Konzept?
            /// </summary>
            public bool NlvKonzept { get; set; }

            /// <summary>
            /// DAX-Rente?
            /// </summary>
            public bool NlvDaxRente { get; set; }

            /// <summary>
            /// Beitrag ist nicht einmalig?
            /// </summary>
            public bool LaufenderBeitrag { get; set; }

            /// <summary>
            /// Tarife ohne abgekürzte Beitragsdauer sperren?
            /// </summary>
            public bool TarifeOhneAbgekuerztenBeitragSperren { get; set; }

            /// <summary>
            /// Nur Tarife mit sofort beginnender Rente?
            /// </summary>
            public bool NurSofortBeginnend { get; set; }

            /// <summary>
            /// Sofortbeginnende Tarife auch wählbar?
            /// </summary>
            public bool AuchSofortBeginnend { get; set; }
        }

        #endregion
    }
}
