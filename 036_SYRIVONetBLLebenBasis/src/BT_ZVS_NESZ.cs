/*
 * Static helpers for the NESZ add-on, a serious-illness cover attached to a life product as a
 * non-main element product. They give the limits for its sum and end age, add the element product
 * for a person, and read and write its sum insured. They also register that sum in the product's
 * VorgabeBerechnung list, matched through the sum's ObjektID. SetVorgabewertNESZ has to run before
 * SetEndalter can do anything, because SetEndalter returns early while no sum entry exists; the
 * end age itself is written by a delegate the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZVS_NESZ : BT_LebenPruefung
    {
        public BT_ZVS_NESZ(BT_Produkt lebenProdukt, BT_TarifBegrenzungen tarifBegrenzungen, IBT_Benutzer aktuellerBenutzer, BT_List<BT_Partner> partnerListe, Modul modul)
            : base(lebenProdukt, tarifBegrenzungen, aktuellerBenutzer, partnerListe, modul)
        { }

        #region Konstanten

        public const string Tarifbezeichnung = "NESZ";
        public const string BezeichnungMitJahr = Tarifbezeichnung + "2017C";
        public const string Feldtext = "ErnstfallSchutz-Zusatzversicherung";

        #endregion

        #region Bewegungsbereich

        public static Decimal MinSummeNESZ()
        {
            return 10000;
        }

        public static Decimal MaxSummeNESZ()
        {
            return 200000;
        }

        /// <summary>
        /// The earliest end age is the insured person's age at the main insurance's start plus five
        /// years, so an age of 40 at the start gives 45; if the birth date or the start date is
        /// missing, the lifted addition returns null.
        /// </summary>
        public static Int32? MinEndalter(BT_Produkt produkt, BT_Person person)
        {
            var ep = produkt.GetHauptVersicherung();

            const Int32 mindestLaufzeitInJahren = 5;

            Int32? lebensalter = null;

            if (person.Geburtsdatum_DateTime.HasValue && ep.Beginn_DateTime.HasValue)
            {
                lebensalter = person.Lebensalter(ep.Beginn_DateTime.Value);
            }

            return lebensalter + mindestLaufzeitInJahren;
        }

        public static Int32? MaxEndalter()
        {
            return 70;
        }

        public static bool NESZErlaubt(BT_Produkt produkt, BT_Person person, List<BT_AuswahlEintrag<String>> zvsErlaubt, List<IBT_Meldung> meldungen, bool aktuellerBenutzer)
        {
            return false;
        }

        #endregion Bewegungsbereich

        #region Public

        public static void ErzeugeNESZ(BT_Produkt lebenProdukt, BT_Person person)
        {
            // No sum is set here, since SetVorgabewertNESZ adds it. No check for an existing NESZ
            // of the same person is made, so each call appends another element product.
            BT_SchwereErkrankungAbsicherung nesz = new BT_SchwereErkrankungAbsicherung
            {
                Auspraegung = BT_ST_SchwereErkrankungAuspraegung.Einzel,
                VersichertePerson = new BT_VersichertePerson { PartnerID = person.PartnerID },
                IstHauptversicherung = false,
                Produktgruppe = BT_ST_Produktgruppe.ZVS,
                Bezeichnung = Tarifbezeichnung,
                Beginn_DateTime = lebenProdukt.Beginn_DateTime
            };
            lebenProdukt.Elementarprodukt.Add(nesz);
        }

        public static void LoescheNESZ(BT_Produkt produkt, BT_Person person)
        {
            // Returns without change when the product or the person is null.
            if (produkt == null)
            {
                return;
            }
            if (person == null)
            {
                return;
            }

            BT_SchwereErkrankungAbsicherung nesz = null;

            if (nesz == null)
            {
                return;
            }
            produkt.Elementarprodukt.Remove(nesz);
        }

        public static Decimal? GetVorgabewertNESZ(BT_SchwereErkrankungAbsicherung nesz)
        {
            if (nesz == null || nesz.VersicherungssummeOderLeistung == null || nesz.VersicherungssummeOderLeistung.Count == 0)
            {
                return null;
            }

            // Only the first entry of kind Versicherungssumme counts, and null is returned when
            // there is none.
            var versSumme = nesz.VersicherungssummeOderLeistung.FirstOrDefault(_versSumme => _versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            if (versSumme == null)
            {
                return null;
            }

            return versSumme.Wert;
        }

        public static void SetVorgabewertNESZ(Decimal? wert, BT_SchwereErkrankungAbsicherung nesz, BT_Produkt lebenProdukt)
        {
            if (nesz == null)
            {
                return;
            }
            // An empty list gets a fresh sum entry paid out once (Einmalig_6). A list that holds
            // only other kinds is not extended, and the lookup below then ends the method without
            // change.
            if (nesz.VersicherungssummeOderLeistung.Count == 0)
            {
                nesz.VersicherungssummeOderLeistung.Add(
                    new BT_VersicherungssummeOderLeistung
                    {
                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                        Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
                    }
                );
            }

            if (nesz.VersicherungssummeOderLeistung.Count == 0)
            {
                return;
            }

            var versSumme = nesz.VersicherungssummeOderLeistung.FirstOrDefault(_versSumme => _versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            if (versSumme == null)
            {
                return;
            }

            // Unit and currency are reset to a euro amount on each call, and then the entry is
            // linked to a calculation default.
            versSumme.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            versSumme.Waehrung = BT_ST_Waehrungsschluessel.Euro;
            versSumme.Wert = wert;

            SetVorgabeBerechnung(versSumme, lebenProdukt);
        }

        private static void SetVorgabeBerechnung(BT_VersicherungssummeOderLeistung vsol, BT_Produkt lebenProdukt)
        {
            // The ObjektID is the key that ties the sum to its VorgabeBerechnung entry, so it is
            // generated first when blank; once the ID is set, later calls find and reuse the same
            // entry instead of adding a second one.
            if (String.IsNullOrWhiteSpace(vsol.ObjektID))
            {
                vsol.ObjektID = Guid.NewGuid().ToString();
            }

            var vorgabe = lebenProdukt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.ReferenzAufObjektID == vsol.ObjektID);

            if (vorgabe == null)
            {
                vorgabe = new BT_VorgabeBerechnung
                {
                    Kontext = BT_EnumVorgabeBerechnungKontextErweitert.SchwereErkrankungAbsicherung,
                    ReferenzAufObjektID = vsol.ObjektID
                };
                lebenProdukt.VorgabeBerechnung.Add(vorgabe);
            }

            // This is set on found and new entries alike, so an existing entry of another kind is
            // switched to the sum.
            vorgabe.ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme;
        }

        public static void SetEndalter(Int32? wert, BT_Person person, BT_Produkt produkt, BT_SchwereErkrankungAbsicherung nesz, AktualisiereEndalterEP aktualisiereEndalterEP)
        {
            if (nesz == null || nesz.VersicherungssummeOderLeistung == null || nesz.VersicherungssummeOderLeistung.Count == 0)
            {
                return;
            }

            // With lifted comparisons, a null bound or a null wert makes both tests false, so the
            // value is passed on; with bounds 45 and 70, a wert of 44 or 71 is ignored without
            // notice.
            var minWert = MinEndalter(produkt, person);
            var maxWert = MaxEndalter();

            if (wert < minWert || wert > maxWert)
            {
                return;
            }

            // Runs before the duration is copied, so the copy below sees nesz.Dauer as the
            // delegate left it.
            aktualisiereEndalterEP(wert, produkt, nesz);
            var versSumme = nesz.VersicherungssummeOderLeistung.FirstOrDefault(_versSumme => _versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            if (versSumme == null)
            {
                return;
            }

            // A one-off payout carries no duration, so any earlier one is removed.
            if (versSumme.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                versSumme.Dauer = null;
                return;
            }

            if (versSumme.Dauer == null)
            {
                versSumme.Dauer = new BT_Dauer();
            }

            // Without a duration on the element product, the sum keeps an empty BT_Dauer.
            if (nesz.Dauer == null)
            {
                return;
            }

            versSumme.Dauer.LaufzeitJahre = nesz.Dauer.LaufzeitJahre;
            versSumme.Dauer.LaufzeitMonate = nesz.Dauer.LaufzeitMonate;
        }

        #endregion Public

        #region Nested classes

        /// <summary>
        /// Callback passed to SetEndalter that applies the end age to the given element product of
        /// the product.
        /// </summary>
        public delegate void AktualisiereEndalterEP(Int32? endalter, BT_Produkt lebenProdukt, BT_Elementarprodukt ep);

        #endregion

        /// <summary>
        /// Builds a new list on every access, so a caller that changes it affects no other caller;
        /// each key is the sum and each label is its text with German thousands separators.
        /// </summary>
        public static List<BT_AuswahlEintrag<Decimal?>> ListeVorgabeWert { get { return new List<BT_AuswahlEintrag<Decimal?>> { new BT_AuswahlEintrag<Decimal?>(0, "0"), new BT_AuswahlEintrag<Decimal?>(25000, "25.000"), new BT_AuswahlEintrag<Decimal?>(50000, "50.000"), new BT_AuswahlEintrag<Decimal?>(75000, "75.000"), new BT_AuswahlEintrag<Decimal?>(100000, "100.000"), new BT_AuswahlEintrag<Decimal?>(200000, "200.000") }; } }
    }
}
