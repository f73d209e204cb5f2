/*
 * Adds an accident contribution-waiver element (Art Beitragsbefreiung, Auspraegung UnfallBU_UBU)
 * for one person to a product, and reports whether that supplement is allowed. ErzeugeUB is static
 * and works only on the product passed in. It returns early if the person already has a UB or any
 * Beitragsbefreiung. Otherwise it takes the surplus use from the person's existing UR, or falls
 * back to Beitragsverrechnung_08. UbuzUBErlaubt always refuses and leaves a Hinweis message for
 * the caller.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// UB variant of the UBUZ supplement; the constructor only passes its arguments on to
    /// BT_ZVS_Ubuz.
    /// </summary>
    public class BT_ZVS_Ubuz_UB : BT_ZVS_Ubuz
    {
        /// <summary>
        /// Used as the Bezeichnung of every element ErzeugeUB creates.
        /// </summary>
        public const string Kurzbezeichnung = "UB";
        public const string Tarifbezeichnung = "UBUZ-UB";
        public const string Feldtext = "UnfallZusatzversicherung";

        public BT_ZVS_Ubuz_UB(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer,
            BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        /// <summary>
        /// Erzeugt die UnfallBeitragsbefreiung (UB)
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        public static void ErzeugeUB(BT_Produkt _produkt, BT_Person _person)
        {
            // Both lookups are per person, so other insured persons on the same product do not
            // block creation.
            var dieUB = _produkt.GetUnfallbeitragsbefreiungUB(_person);
            var derBB = _produkt.GetBeitragsbefreiung(_person);
            // An existing general Beitragsbefreiung blocks the UB just as an existing UB does, so
            // at most one waiver per person results from this method.
            if (dieUB != null || derBB != null)
                return; // Schon vorhanden

            BT_ArbeitskraftAbsicherung existierenderUR = _produkt.GetUnfallrenteUR(_person);

            // The UR's surplus use is copied only when it is set; a UR with a null value falls
            // through to the default branch.
            if (existierenderUR != null && existierenderUR.UeberschussverwendungVorLeistung != null)
            {
                _produkt.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung
                {
                    Bezeichnung = Kurzbezeichnung,
                    Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung,
                    Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                    VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                    IstHauptversicherung = false,
                    Produktgruppe = BT_ST_Produktgruppe.Basis,
                    UeberschussverwendungVorLeistung = existierenderUR.UeberschussverwendungVorLeistung,
                    Beginn_DateTime = _produkt.Beginn_DateTime
                });
            }
            else
            {
                // Same element as above except the surplus use, which is fixed to
                // Beitragsverrechnung_08.
                _produkt.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung
                {
                    Bezeichnung = Kurzbezeichnung,
                    Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung,
                    Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                    VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                    IstHauptversicherung = false,
                    Produktgruppe = BT_ST_Produktgruppe.Basis,
                    UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                    Beginn_DateTime = _produkt.Beginn_DateTime
                });
            }
        }

        /// <summary>
        /// Prüft, ob die UBUZ-UB auf der Produktstruktur zugelässig ist (UB-108)
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_zvsErlaubt"></param>
        /// <param name="_istBUkompass"></param>
        /// <param name="_meldungsliste"></param>
        /// <returns></returns>
        public bool UbuzUBErlaubt(BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt, bool _istBUkompass, List<IBT_Meldung> _meldungsliste = null)
        {
            // Missing input returns false without adding any message to the list.
            if (_person == null || _zvsErlaubt == null)
                return false;

            IBT_Meldung meldung;

            BT_MeldungsFactory _factory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // Without a caller list the message goes into a local list and is lost, so only the
            // false result reaches the caller.
            if (_meldungsliste == null) _meldungsliste = new List<IBT_Meldung>();

            // The message is built on every call, whatever the person, _zvsErlaubt or
            // _istBUkompass hold.
            meldung = _factory.GetBT_Meldung(
                BT_ST_Meldungsart.Hinweis,
                BT_ST_Meldung.FehlerhafteEingabe,
                "Eine UBUZ kann in dieser Version nicht berechnet werden.");

            _meldungsliste.Add(meldung);
            // Every call that passes the null check refuses the UB.
            return false;
        }
    }
}
