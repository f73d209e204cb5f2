/*
 * Builds, removes and checks the UR element, an accident annuity (Art Rente, Auspraegung
 * UnfallBU_UBU) for one insured person. ErzeugeUR and ErzeugeUBuzUR are static and change only the
 * product passed in. ErzeugeUR skips a person who already has an UnfallBU_UBU element.
 * ErzeugeUBuzUR always adds a new element, linked to a new VorgabeBerechnung through a shared
 * Guid. The instance checks read Lebenprodukt, VP, AktuellerBenutzer, PersonenListe and
 * TarifBegrenzungen from the base class. PruefeSguUrSumme caps the combined monthly annuity, and
 * PruefeUBuzUR turns the refusal from UbuzURErlaubt into a Fehler for each Rente element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// UR variant of the UBUZ supplement; its constructor only forwards to BT_ZVS_Ubuz.
    /// </summary>
    public class BT_ZVS_Ubuz_UR : BT_ZVS_Ubuz
    {
        /// <summary>
        /// Bezeichnung written on every UR element created here.
        /// </summary>
        public const string Kurzbezeichnung = "UR";
        public const string Tarifbezeichnung = "UBUZ-UR";
        public const string Feldtext = "UnfallRente-Zusatzversicherung";

        public BT_ZVS_Ubuz_UR(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer,
            BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        /// <summary>
        /// Erzeugt die Zusätzliche Unfallversicherung mit Unfallrente (UR)
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        public static void ErzeugeUR(BT_Produkt _produkt, BT_Person _person)
        {
            // Looks for any element of this person with Auspraegung UnfallBU_UBU, whatever its
            // Art, so an existing UB also stops a new UR.
            var dieURen = _produkt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU, _person);
            if (dieURen != null && dieURen.Count() > 0)
                return; // Schon vorhanden

            // eine UR fremden Typs darf nicht überschrieben werden
            BT_ArbeitskraftAbsicherung andereUbuz = _produkt.GetArbeitskraftAbsicherungen(_person).Where(ep => ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU).FirstOrDefault();
            // Another insurance element of the same person, but with a different Auspraegung,
            // decides the surplus use of the new UR.
            if (andereUbuz != null)
            {
                // dann holen wir uns die Überschussverwendung des Produkts und verdrahten sie mit der neuen Unfallrente
                BT_EnumUeberschussverwendungBasis aktuelleUeberschussVerwendung = andereUbuz.UeberschussverwendungVorLeistung;

                // If that other element has no surplus use, nothing is added at all.
                if (aktuelleUeberschussVerwendung != null)
                {
                    _produkt.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung
                    {
                        Bezeichnung = Kurzbezeichnung,
                        Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                        Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                        VersichertePerson = new BT_VersichertePerson() { PartnerID = _person.PartnerID },
                        IstHauptversicherung = false,
                        Produktgruppe = BT_ST_Produktgruppe.Basis,
                        UeberschussverwendungVorLeistung = aktuelleUeberschussVerwendung,
                        Beginn_DateTime = _produkt.Beginn_DateTime
                    });
                }
            }
            else
            {
                // With no other element for the person, the UR gets the default surplus use
                // Beitragsverrechnung_08.
                _produkt.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung
                {
                    Bezeichnung = Kurzbezeichnung,
                    Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                    Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                    VersichertePerson = new BT_VersichertePerson() { PartnerID = _person.PartnerID },
                    IstHauptversicherung = false,
                    Produktgruppe = BT_ST_Produktgruppe.Basis,
                    UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                    Beginn_DateTime = _produkt.Beginn_DateTime
                    
                });
            }
        }

        /// <summary>
        /// UBZ mit Unfallrente aus dem Produkt löschen
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        /// <param name="_auspraegung"></param>
        public static void LoescheUBuzUR(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // Removes only the UR that GetUnfallrenteUR finds for the person.
            LoescheURTeilchen(_produkt, _person);
        }

        /// <summary>
        /// Unfallrente aus dem Produkt löschen
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        private static void LoescheURTeilchen(BT_Produkt _produkt, BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung ur = _produkt.GetUnfallrenteUR(_person);

            // Removes the element found for the person from Elementarprodukt; if the person has
            // more than one UR, only the one returned by GetUnfallrenteUR is removed.
            _produkt.Elementarprodukt.Remove(ur);
        }

        /// <summary>
        /// Adds a UR without checking for an existing one, so repeated calls add further elements
        /// and further VorgabeBerechnung entries. Unlike ErzeugeUR, it sets a monthly payment mode
        /// and a guaranteed-annuity sum but no surplus use.
        /// </summary>
        public static void ErzeugeUBuzUR(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // Neue Vorgabenberechnung anlegen, diese ist für die GarantierteRente
            var vbArbeitskraftGarantierteRente = new BT_VorgabeBerechnung
            {
                ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                ReferenzAufObjektID = Guid.NewGuid().ToString()
            };
            // The new Guid in ReferenzAufObjektID is reused as the ObjektID of the element's
            // Versicherungssumme below; this ties the calculation default to that sum.
            _produkt.VorgabeBerechnung.Add(vbArbeitskraftGarantierteRente);

            // Ersatzbaustein erstellen
            BT_ArbeitskraftAbsicherung ersatzurUbuz = new BT_ArbeitskraftAbsicherung
            {
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                Bezeichnung = Kurzbezeichnung,
                VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                IstHauptversicherung = false,
                GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                Produktgruppe = BT_ST_Produktgruppe.Basis,
                Beginn_DateTime = _produkt.Beginn_DateTime
            };

            // Versicherungssumme an den Ersatzbaustein hängen
            ersatzurUbuz.VersicherungssummeOderLeistung.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung()
            {
                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                ObjektID = vbArbeitskraftGarantierteRente.ReferenzAufObjektID
            });

            //Ersatzabaustein erzeugen
            _produkt.Elementarprodukt.Add(ersatzurUbuz);
        }

        /// <summary>
        /// Prüft ob die gesamte Monatsrente 5000 überschreitet, und erzeugt ggf. eine Meldung
        /// </summary>
        /// <returns></returns>
        public IBT_Meldung PruefeSguUrSumme()
        {
            // Each missing prerequisite yields null, meaning no message.
            BT_Produkt lebenprodukt = this.Lebenprodukt;
            if (lebenprodukt == null)
                return null;

            BT_Person vp = this.VP;
            IBT_Benutzer aktuellerBenutzer = this.AktuellerBenutzer;
            // The main insurance is only checked for SGU type further down.
            BT_Elementarprodukt uberschussHauptversicherung = lebenprodukt.GetHauptVersicherung();

            if (uberschussHauptversicherung == null)
                return null;

            var dieUR = lebenprodukt.GetUnfallrenteUR(vp);
            // VP and the current user must be set as well as the UR, otherwise no check runs.
            if (dieUR != null && vp != null && aktuellerBenutzer != null)
            {
                // The sum limit applies only when the main insurance is SGU and the product has a
                // UR.
                if (uberschussHauptversicherung.IstSgu() && lebenprodukt.HatUR())
                {
                    // Both annuities are read as monthly guaranteed values first.
                    decimal summeRenteHaupt = uberschussHauptversicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                    decimal summeRenteUR = dieUR.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);

                    // Only an exact 0 triggers the fallback to the yearly value divided by 12,
                    // e.g. 36000 per year gives 3000 per month.
                    if (summeRenteHaupt == 0)
                        summeRenteHaupt = uberschussHauptversicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1) / 12;

                    if (summeRenteUR == 0)
                        summeRenteUR = dieUR.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1) / 12;

                    // Checked before the 2500 limit so that the Fehler wins. Example: 3000 + 2500
                    // = 5500 gives the Fehler; exactly 5000 is not above the limit.
                    if (summeRenteHaupt + summeRenteUR > 5000)
                    {
                        return
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, null,
                                String.Format("Die gesamte Monatsrente aus SGU und UR darf maximal {0} EUR betragen.",
                                              5000));
                    }
                    // Example: 3000 + 1000 = 4000 is at most 5000 but above 2500, so only the
                    // Hinweis is returned.
                    if (summeRenteHaupt + summeRenteUR > 2500)
                    {
                        return
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Hinweis, null,
                                String.Format("Bei einer monatlichen  Gesamtrente aus SGU und UR über {0} EUR bitten wir um Nachfrage in der Generaldirektion.",
                                              2500));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Prüft, ob die UBuz mit Unfallrente auf der Produktstruktur zugelässig ist
        /// </summary>
        /// <param name="_istBuKompass"></param>
        /// <returns></returns>
        public IBT_Meldung PruefeUBuzUR(bool _istBuKompass)
        {
            // All UBUZ elements of the product are checked, not only those of VP.
            List<BT_ArbeitskraftAbsicherung> lstUbuz = this.Lebenprodukt.GetUBUZen();

            // checks müssen nur ausgeführt werden wenn UBUZen vorhanden sind.
            if (lstUbuz == null || lstUbuz.Count == 0)
                return null;

            // The allowed list is built once and shared by every element in the loop.
            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(this.Lebenprodukt, this.TarifBegrenzungen);

            foreach (BT_ArbeitskraftAbsicherung zusatzVertrag in lstUbuz)
            {
                // A missing insured person or an unknown PartnerID is treated as an internal error
                // and throws; no message is returned.
                BT_VersichertePerson vp = zusatzVertrag.VersichertePerson;
                if (vp == null)
                {
                    // Interner Fehler
                    throw new Exception("Interner Fehler:\nFehler in PruefeUBuzUR: Keine Versicherte Person bei der UBUZ erfasst.");
                }

                // SingleOrDefault also throws if PersonenListe holds two persons with the same
                // PartnerID.
                BT_Person person = this.PersonenListe.SingleOrDefault(x => x.PartnerID == vp.PartnerID);
                if (person == null)
                {
                    // Interner Fehler
                    throw new Exception("Interner Fehler:\nFehler in PruefeUBuzUR: Versicherte Person der UBUZ steht nicht in PersonenListe.");
                }

                //UR
                List<IBT_Meldung> meldungsliste = new List<IBT_Meldung>();
                // Only Rente elements are checked; other UBUZ types such as Beitragsbefreiung pass
                // without a message.
                if (zusatzVertrag.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                {
                    if (!this.UbuzURErlaubt(person, zvsErlaubt, _istBuKompass, meldungsliste))
                    {
                        // Returns the first collected message, which stops the whole check at the
                        // first refused element.
                        foreach (IBT_Meldung meldung in meldungsliste)
                        {
                            // The Hinweis from UbuzURErlaubt is changed into a Fehler on that same
                            // message object before it is returned.
                            meldung.ArtID = BT_ST_Meldungsart.Fehler;
                            return meldung;
                        }
                        
                    }
                }
            }
            // Null means no element was refused.
            return null;
        }

        /// <summary>
        /// Prüft, ob die UR auf der Produktstruktur zugelässig ist (UR-474)
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_zvsErlaubt"></param>
        /// <param name="_istBUkompass"></param>
        /// <param name="_meldungsliste"></param>
        /// <returns></returns>
        public bool UbuzURErlaubt(BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt, bool _istBUkompass, List<IBT_Meldung> _meldungsliste = null)
        {
            // Null input returns false and adds no message.
            if (_person == null || _zvsErlaubt == null)
                return false;

            IBT_Meldung meldung;

            BT_MeldungsFactory _factory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // Without a caller list the message ends up in a local list, and the caller sees only
            // the false result.
            if (_meldungsliste == null) _meldungsliste = new List<IBT_Meldung>();

            meldung = _factory.GetBT_Meldung(
                BT_ST_Meldungsart.Hinweis,
                BT_ST_Meldung.FehlerhafteEingabe,
                "Eine UBUZ kann in dieser Version nicht berechnet werden.");

            _meldungsliste.Add(meldung);
            // Every call past the null check refuses the UR; PruefeUBuzUR depends on the one
            // message added here.
            return false;
        }
    }
}
