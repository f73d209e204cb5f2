/*
 * Checks the entry age of a health insurance product's insured person against per-tariff limits
 * and reports the results through MeldungHinzufuegen. PruefeAlter is the main path: it computes
 * the age once through the private PruefeEintrittsalter, stops at the first tariff whose maximum
 * age is reached, adds examination hints at age thresholds, and finally runs PruefeTarif on every
 * tariff. The public PruefeEintrittsalter overload checks a single tariff, returns its message
 * through an out parameter, and unsets that tariff on failure. The rest is group-name constants,
 * the KV_VERSART enum with its parallel text array, and helpers that build location text for error
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.Global;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using KrankenBasisResources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region Versichertengruppen

        /// <summary>
        /// String keys for insured-person groups; each value equals its field name.
        /// </summary>
        public class BT_Versichertengruppe
        {
            public const string Erwachsene = "Erwachsene";
            public const string Jugendliche = "Jugendliche";
            public const string Kinder = "Kinder";

            public const string ErwachseneArbeitnehmer = "ErwachseneArbeitnehmer";
            public const string ErwachseneSelbstständige = "ErwachseneSelbstständige";

            public const string ErwachseneMitNulleintrag = "ErwachseneMitNulleintrag";
            public const string JugendlicheMitNulleintrag = "JugendlicheMitNulleintrag";
            public const string KinderMitNulleintrag = "KinderMitNulleintrag";
        }

        #endregion Versichertengruppen

        #region Besonderheiten für Tarif GA 40

        /// <summary>
        /// Unlike the constants above, these are static fields and not const, so their values are
        /// read at run time.
        /// </summary>
        public class BT_BedarfsgerechteVorgabeArt
        {
            public static string Standard = "Standard";
            public static string Kompakt = "Kompakt";
        }

        #endregion
        #region private-Methoden

        /// <summary>
        /// True for every partner whose PartnerID differs from the policy holder ID kept in the
        /// base class.
        /// </summary>
        bool IstNichtVersicherungsnehmer(BT_Partner _person)
        {
            return _person.PartnerID != base.VN_ID;
        }

        /// <summary>
        /// Ermittelt das Alter der zuletzt versicherten Person zum Beginn des Produkts.
        /// </summary>
        private int PruefeEintrittsalter(BT_KrankenProdukt kp)
        {
            BT_Person person;
            // Only the last entry of VersichertePerson is looked at. An empty list, a partner that
            // is not a BT_Person, or a missing birth date all lead to the 0 returned below.
            if (kp.VersichertePerson.Count > 0)
            {
                person = base.HolePartner(kp.VersichertePerson.Last().PartnerID) as BT_Person;
            }
            else
            {
                person = null;
            }
            if (person != null
                && person.Geburtsdatum_DateTime != null)
            {
                DateTime gebDat = (DateTime)person.Geburtsdatum_DateTime;

                // The reference date is the start of this product; with no start date the next
                // first of the month is used.
                return BerechneAlter(gebDat, kp.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster(), "");
            }
            else
            {
                // An age of 0 passes any maximum-age comparison in PruefeAlter whose limit is
                // above 0.
                return 0;
            }
        }

        /// <summary>
        /// Checks one tariff and returns true only when a person is found and the age lies in the
        /// range [minAlter, maxAlter). With no insured person it returns false and leaves the
        /// message empty. Example: with a minimum of 35, an age of 30 gives the too-young message,
        /// the tariff is removed and the method returns false.
        /// </summary>
        public bool PruefeEintrittsalter(out string message, BT_KrankenProdukt produkt,
            BT_Tarif.KV_TARIFE tarif, string maxMsg = "", string tarifBez = "")
        {
            message = "";
            BT_Person person = produkt.GetVersichertePerson(PartnerListe);
            int maxAlter;
            int minAlter;
            if (person != null)
            {
                BT_Person b = person;
                // As in the private overload, a product without a start date is measured at the
                // next first of the month. A null age satisfies neither check below, so the method
                // returns true.
                int? lebensalter = b.Lebensalter(produkt.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());
                maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, tarif, produkt.IstVollversicherung(), produkt.IstZusatzversicherung(), IstBetrieblicheKV());
                minAlter = KrankenEintrittsalter.GetMinEintrittsalter(tarif);
                int? alter = lebensalter;
                // weil bei extremem Alter (z.B. 10) auch mindestens 35 angedruckt wird
                if (alter.GetValueOrDefault() < minAlter && alter.HasValue)
                {
                    message = string.Format(KrankenBasisResources.HinweisEintrittsalterZuKlein,
                        tarif == BT_Tarif.KV_TARIFE.INFORM ? "inForm" : tarif.ToString(),
                        minAlter);
                }
                alter = lebensalter;
                int maximal = maxAlter;
                // The maximum is inclusive: with a limit of 65, an age of 65 already fails. This
                // message replaces any too-young message set above, so when both checks fire only
                // the maximum message is kept.
                if (alter.GetValueOrDefault() >= maximal && alter.HasValue)
                {
                    message = string.IsNullOrEmpty(maxMsg) ? KrankenBasisResources.HinweisAnfrageErforderlich : maxMsg;
                    // The number of '{' characters decides the format arguments. One placeholder
                    // receives only maxAlter. Any other count, including an empty message,
                    // receives maxAlter plus the tariff name: tarifBez if given, otherwise
                    // "inForm" for INFORM, otherwise the enum name.
                    int anz = string.IsNullOrEmpty(message) ? 0 : message.Count(x => x == '{');
                    message = anz == 1
                        ? string.Format(message, maxAlter)
                        : string.Format(message,
                            maxAlter, string.IsNullOrEmpty(tarifBez) ? tarif == BT_Tarif.KV_TARIFE.INFORM ? "inForm" : tarif.ToString() : tarifBez);
                }
                if (!string.IsNullOrEmpty(message))
                {
                    // Tarif wieder raus, damit der Tarif nicht berechnet wird
                    produkt.SetzeOderLoescheTarif(tarif.ToString(), false);
                    // Besides removing the tariff from the product, this also marks it as not set
                    // for this person.
                    SetTarifGesetztFuerPerson(tarif.ToString(), person.PartnerID, false);
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Prüft das Eintrittsalter für alle Tarife
        /// </summary>
        private bool PruefeAlter(BT_KrankenProdukt produkt)
        {
            // Checks the age for all tariffs of the product and adds errors and hints; returns
            // false if a tariff's maximum age is reached or any PruefeTarif call fails.
            BT_MeldungsFactory meldFact = BT_MeldungsFactory.Instance;

            BT_Person person = produkt.GetVersichertePerson(PartnerListe);
            if (person != null)
            {
                // A birth date in the future adds an error, but the checks below still run.
                if (person.Geburtsdatum_DateTime != null && person.Geburtsdatum_DateTime > DateTime.Now)
                {
                    MeldungHinzufuegen(meldFact.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                        default(BT_ST_Meldung), KrankenBasisResources.FehlerGebDatNichtInZukunft));
                }
            }

            bool bNormal = true;
            // The age is computed once for the maximum-age loop. The threshold checks further down
            // compute it again with the same inputs.
            int alter = PruefeEintrittsalter(produkt);
            foreach (BT_Tarif tarif in produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                if (person != null)
                {
                    int maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer,
                        tarif, produkt.IstVollversicherung(), produkt.IstZusatzversicherung(), IstBetrieblicheKV());

                    // Inclusive comparison: an age equal to the tariff's maximum already counts as
                    // too old.
                    if (alter >= maxAlter)
                    {
                        //Person ist zu alt für den Tarif. Versicherung der Person in diesem/n Tarif/en grundsätzlich nicht möglich
                        if (person.IstAnwaerter())
                        {
                            // Candidates (IstAnwaerter) get a fixed text instead of the formatted
                            // resource message.
                            MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                default(BT_ST_Meldung), "Bitte führen Sie die Berechnung als Beamtin / Beamter durch, da für Personen nach vollendetem 34. Lebensjahr keine Anwärtertarife abgeschlossen werden können."));
                        }
                        else
                        {
                            MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                default(BT_ST_Meldung), String.Format(KrankenBasisResources.HinweisAnfrageErforderlich,
                                    maxAlter,
                                    tarif.TarifID)));

                        }

                        bNormal = false;
                    }
                }
                // Returns on the first too-old tariff, so later tariffs, the examination hints and
                // PruefeTarif are all skipped.
                if (!bNormal)
                {
                    return false;
                }
            }

            // The full-insurance hint and the Beihilfe hint use the same threshold and are
            // independent, so a product that is both gets both hints.
            if (PruefeEintrittsalter(produkt) >= BT_KrankenBegrenzungen.UntersuchungsberichtVollAbAlter
                && produkt.IstVollversicherung())
            {
                // Bitte legen Sie die Tarifierungsuntersuchung bei.
                MeldungHinzufuegen(meldFact.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                    default(BT_ST_Meldung), String.Format(
                    KrankenBasisResources.HinweisUntersuchungVollversicherung,
                    BT_KrankenBegrenzungen.UntersuchungsberichtVollAbAlter)));
            }
            if (PruefeEintrittsalter(produkt) >= BT_KrankenBegrenzungen.UntersuchungsberichtVollAbAlter
                && produkt.IstBeihilfe())
            {
                // Bitte legen Sie die Tarifierungsuntersuchung bei.
                MeldungHinzufuegen(meldFact.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                    default(BT_ST_Meldung), String.Format(
                    KrankenBasisResources.HinweisUntersuchungBeihilfeversicherung,
                    BT_KrankenBegrenzungen.UntersuchungsberichtVollAbAlter)));
            }

            // && binds tighter than ||. The condition therefore reads: (Zusatz and SG and not SZU)
            // or ZEP80 or ZR or PEG, so the last three need no supplementary product.
            if (PruefeEintrittsalter(produkt) >= BT_KrankenBegrenzungen.UntersuchungsberichtZusatzAbAlter)
            {
                if ((produkt.IstZusatzversicherung()
                     && produkt.HatSG()
                     && !produkt.HatSZU()
                     || produkt.HatZEP80()
                     || produkt.HatZR()
                     || produkt.HatPEG()))
                {
                    object objState = BT_VertragsstatusInfo.Create(produkt);
                    // The hint is skipped only when the contract state is Einzel_0 and the
                    // business is company health insurance; in every other case it is added.
                    if (objState != null
                        && (BT_ST_Berechnungsgrundlage)objState == BT_ST_Berechnungsgrundlage.Einzel_0
                        && BetrieblicheKrankenversicherung)

                    {
                        // Betriebliche Krankenversicherung: Untersuchungsbericht ist nicht erforderlich
                    }
                    else
                    {
                        MeldungHinzufuegen(meldFact.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                            default(BT_ST_Meldung), String.Format(
                            KrankenBasisResources.HinweisUntersuchungZusatzversicherung,
                            BT_KrankenBegrenzungen.UntersuchungsberichtZusatzAbAlter)));
                    }
                }
            }
            if (PruefeEintrittsalter(produkt) >= BT_KrankenBegrenzungen.UntersuchungsberichtZusatzAbAlter
                && produkt.IstBeihilfe())
            {
                // Bitte legen Sie die Tarifierungsuntersuchung bei.
                MeldungHinzufuegen(meldFact.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                    default(BT_ST_Meldung), String.Format(
                    KrankenBasisResources.HinweisUntersuchungBeihilfe,
                    BT_KrankenBegrenzungen.UntersuchungsberichtZusatzAbAlter)));
            }

            bool isValid = true;

            // There is no early exit here, so PruefeTarif runs for every tariff and a single
            // failure makes the result false. The age is taken from produkt.Beginn_DateTime
            // directly, without the next-month fallback used above.
            foreach (BT_Tarif tarif in produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                if (person != null
                    && !PruefeTarif(tarif, person.Lebensalter(produkt.Beginn_DateTime), produkt.IstVollversicherung(),
                        produkt.IstZusatzversicherung(), person.IstAnwaerter()))
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Builds text such as "Produkt Vollversicherung für Kunde". The type checks run in a fixed
        /// order, and a product matching none of them yields "Produkt  für " followed by the
        /// person.
        /// </summary>
        private string GetTextFehlerLokalisierung(BT_KrankenProdukt produkt)
        {
            var fehlertext = "Produkt ";
            if (produkt.IstAuslandsreise())
                fehlertext += "Auslandsreise";
            else if (produkt.IstPflegeversicherung())
                fehlertext += "Pflegeversicherung";
            else if (produkt.IstVollversicherung())
                fehlertext += "Vollversicherung";
            else if (produkt.IstZusatzversicherung())
                fehlertext += "Zusatzversicherung";
            fehlertext += " für ";
            // Passes the insured person to the BT_Person overload below.
            fehlertext += GetTextFehlerLokalisierung(produkt.GetVersichertePerson(this.PartnerListe));
            return fehlertext;
        }

        /// <summary>
        /// Location text for a tariff, made from its TarifID.
        /// </summary>
        private static string GetTextFehlerLokalisierung(BT_Tarif tarif)
        {
            return "Tarif " + tarif.TarifID;
        }

        /// <summary>
        /// Returns "Kunde" or "Partner" when the PartnerID matches the customer or the partner;
        /// everyone else is labelled as a child.
        /// </summary>
        private string GetTextFehlerLokalisierung(BT_Person person)
        {
            var fehlertext = string.Empty;
            var kunde = getKunde();
            var partner = getPartner();
            if (kunde != null && person.PartnerID == kunde.PartnerID)
                fehlertext += "Kunde";
            else if (partner != null && person.PartnerID == partner.PartnerID)
                fehlertext += "Partner";
            else
                fehlertext += "Kind (Geb.Dat "
                    + (person.Geburtsdatum_DateTime.HasValue ? person.Geburtsdatum_DateTime.Value.ToShortDateString() : string.Empty)
                    + ")";
            return fehlertext;
        }

        /// <summary>
        /// bei Tarif AR nur bei Änderung auf auf Jahreszahlung erlaubt
        /// </summary>
        protected bool PruefeAuslandsreise(BT_Tarif tarifAR)
        {
            // A null tariff and any tariff other than AR or AR_HA pass without a check.
            if (tarifAR == null
                || (tarifAR.TarifID != BT_Tarif.KV_TARIFE.AR.ToString()
                    && tarifAR.TarifID != BT_Tarif.KV_TARIFE.AR_HA.ToString()))
                return true;

            // AR and AR_HA are allowed only with yearly payment; any other payment method adds an
            // error and returns false.
            if (tarifAR.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                        default(BT_ST_Meldung), string.Format(KrankenBasisResources.HinweisTarifXnurBeiZahlweiseY,
                        tarifAR.TarifID,
                        "jährlicher")));
                return false;
            }
            return true;
        }

        /// <summary>
        /// prüft: VersBeginn nicht vor dem frühestmöglichen VersBeginn für TG6
        /// </summary>
        protected bool PruefeTG6(BT_Tarif tarifTG6)
        {
            // Null and non-TG6 tariffs pass without a check.
            if (tarifTG6 == null
                || !tarifTG6.IstTG6())
            {
                return true;
            }
            // A start date before the fixed earliest TG6 start adds an error that names that date.
            if (tarifTG6.Beginn_DateTime < BT_KrankenBegrenzungen.MinVersicherungsBeginnTG6)
            {
                MeldungHinzufuegen(
                    BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                        default(BT_ST_Meldung), String.Format(KrankenBasisResources.FehlerVersicherungsbeginnTarifNichtVor,
                        tarifTG6.TarifID,
                        BT_KrankenBegrenzungen.MinVersicherungsBeginnTG6.ToShortDateString())));
                return false;
            }
            return true;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Care contract data: nullable amounts per care stage, a payout schedule, and a nullable
        /// yearly one-off amount.
        /// </summary>
        protected class BT_Pflegevertrag
        {
            public decimal? BetragStufe1;
            public decimal? BetragStufe2;
            public decimal? BetragStufe3;

            public BT_ST_Zahlungsweise Auszahlweise;
            public decimal? BetragEinmalJaehrlich;
        }

        /// <summary>
        /// The number of values defined in KV_TARIFE minus one; for example, ten enum values give
        /// 9.
        /// </summary>
        public static int ANZ_KV_TARIFE =
            Enum.GetValues(typeof(BT_Tarif.KV_TARIFE)).Cast<BT_Tarif.KV_TARIFE>().Count() - 1;

        /// <summary>
        /// Insurance types; a value is the position of its text in kvversarten, NIX (-1) means none.
        /// </summary>
        public enum KV_VERSART : int
        {
            NIX = -1,
            ZALRORIX_ZUSATZ = 0,
            VOLL_ASZ = 1,
            VOLL_HAT = 2,
            VOLL_TOP = 3,
            VOLL_CC30 = 4,
            BEIHILFE = 5,
            ZALRORIX_ZUSATZB = 6,
            AR = 7
        }

        /// <summary>
        /// Indexed by KV_VERSART values, so the order must match the enum. Entries 8 and 9 have no
        /// enum member.
        /// </summary>
        private static readonly string[] kvversarten =
        {
            "ZALRORIX Zusatzversicherung",
            "Vollversicherung(A,S,Z)",
            "Vollversicherung(HAT)",
            "Vollversicherung(TOP)",
            "Vollversicherung(CC30)",
            "Beihilfe",
            "ZALRORIX Zusatzversicherung Beihilfe",
            "Auslandsreise-Krankenversicherung",
            "Pflegeversicherung",
            "Bestandsaktion"
        };

        #endregion Properties

        private static readonly Regex UNCFind = new Regex(@"^[^/]+:/+");
    }
}
