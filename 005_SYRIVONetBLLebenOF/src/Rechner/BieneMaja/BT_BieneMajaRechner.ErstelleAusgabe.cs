/*
 * Builds the screen output lists for this calculator's product, and switches such a product into a
 * standard pension or labour-capacity product. The two output methods each fill a new list by
 * calling a fixed series of Baustein helpers, and the order of those calls is the order of the
 * lines on screen. The switch methods share one pattern. They read the main insurance, build a new
 * elementary product from BT_LebenFactory, copy start date, payment mode and BieneMajaDaten from
 * the old product, and delete the old product's document requests and files. They then replace
 * both the caller's ref argument and the first product of the last sales product. Other helpers
 * add accident and health supplements only when the TAA holds none yet, and add or remove a
 * premium waiver for the co-insured provider.
 */
#region NAMESPACE SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    #region USING

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Komposit;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;

    using Unfall;

    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
    using BT_VersichertePerson = SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson;

    #endregion

    /// <summary>
    /// Summary description for BT_BieneMajaRechner
    /// </summary>
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        #region METHODS: ERSTELLE AUSGABE

        /// <summary>
        /// NR-Ausgabe BienenMaja
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>AusgabeObjektSammlung</returns>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNRAusgabeBieneMaja(BT_Produkt _lebenProdukt)
        {
            // Entries are appended in call order, so moving a Baustein call moves its lines on
            // screen.
            List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
            // The main insurance comes from the class property LebenElementarProduktHV, not from
            // _lebenProdukt, so both must refer to the same contract.
            BT_Elementarprodukt elementarprodukt = this.LebenElementarProduktHV;

            #region Papiergebundene Antragsstrecke

            // Jahresrente ist in Basis RP aktuell noch nicht enthalten
            BausteinJahresrente(liste, elementarprodukt);

            // The premium lines come before any benefit block; the call-phase block below is
            // placed between these and the survival and death benefits.
            BausteinBeitragsdepoteinzahlung(liste, _lebenProdukt);
            BausteinBruttoBeitragGemaessZahlweise(liste, _lebenProdukt);
            BausteinBeitragNettoGemaessZahlweise(liste, _lebenProdukt);
            BausteinZVSBeitrag(liste);
            BausteinDynamik(liste, elementarprodukt, string.Empty, true);

            // The direct cast requires the main insurance to be a BT_Rente; for any other type the
            // cast throws InvalidCastException before the null test is reached.
            if (((BT_Rente)elementarprodukt).Abrufphase != null)
            {
                // A call phase is only shown when its duration in months is positive; a call phase
                // of 0 months adds nothing, not even the blank line.
                if (((BT_Rente)elementarprodukt).Abrufphase.GetDauerInMonaten() > 0)
                {
                    #region Erlebensfallleistung (Rente)

                    // Flags and texts share one index from 0 to 20, and
                    // TextSchreibenErlebensfallleistungSchicht3 decides which line each index
                    // stands for. The pension block uses slots 2 to 13 and the capital block uses
                    // 15 to 20.
                    bool[] wa_RenteSchicht3Staffelzeile = new bool[21];
                    string[] wa_RenteSchicht3Staffeltext = new string[21];
                    {
                        // All four amounts are taken as ready-formatted strings, each with 0 as
                        // the second argument.
                        string Rente = this.GarantierteRenteAbrufphase(_lebenProdukt, 0);
                        string gesamteRente = this.GesamteRenteAbrufphaseMitBwr(_lebenProdukt, 0);
                        string rBwr = this.RenteMtlAusBewertungsreservenAbrufphase(_lebenProdukt, 0);
                        string rÜ = this.RenteMtlAusUeberschuessenAbrufphase(_lebenProdukt, 0);

                        // Slot 2 is flagged without a text, so it only switches on a fixed line;
                        // slot 4 carries the guaranteed pension.
                        wa_RenteSchicht3Staffelzeile[2] = true;
                        wa_RenteSchicht3Staffelzeile[4] = true;
                        wa_RenteSchicht3Staffeltext[4] = Rente;

                        // The surplus pension always gets the same text rÜ; this condition only
                        // chooses slot 6 or slot 7 for it. For example, Bonusrente_10 gives slot
                        // 6, and a surplus use not in this list gives slot 7.
                        if (elementarprodukt.HatVerzinslicheAnsammlung()
                            || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10
                            || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                            || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                            || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                        {
                            wa_RenteSchicht3Staffelzeile[6] = true;
                            wa_RenteSchicht3Staffeltext[6] = rÜ;
                        }
                        else
                        {
                            wa_RenteSchicht3Staffelzeile[7] = true;
                            wa_RenteSchicht3Staffeltext[7] = rÜ;
                        }

                        // Wenn Option "ausübung" gewählt wird, muss die Reihenfolge tauschen!
                        wa_RenteSchicht3Staffelzeile[9] = true;
                        // Valuation-reserve pension (slot 9) and total pension (slot 10) are
                        // always written, in this order.
                        wa_RenteSchicht3Staffeltext[9] = rBwr;
                        wa_RenteSchicht3Staffelzeile[10] = true;
                        wa_RenteSchicht3Staffeltext[10] = gesamteRente;

                        // Without DynamischeRente_III only slot 12 is flagged, with no text. With
                        // it, slot 13 shows the pension increase as text.
                        if (!elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.DynamischeRente_III))
                        {
                            wa_RenteSchicht3Staffelzeile[12] = true;
                        }
                        else
                        {
                            wa_RenteSchicht3Staffelzeile[13] = true;
                            wa_RenteSchicht3Staffeltext[13] = BT_AllgemeineFunktionen.KonvertToString(elementarprodukt.GetRentensteigerung());
                        }

                        // The pension block is written to liste before the capital block is built,
                        // so it appears above it.
                        TextSchreibenErlebensfallleistungSchicht3(wa_RenteSchicht3Staffelzeile, wa_RenteSchicht3Staffeltext, liste, _lebenProdukt);
                    }
                    #endregion

                    #region Leistungen ohne verz. Ansammljung (Kapital)

                    // The capital block is only added when the main insurance lasts at least one
                    // year, and only inside a call phase of positive length.
                    if (elementarprodukt.DauerInJahren() > 0)
                    {

                        // A fresh pair of arrays is used here, so no flags from the pension block
                        // carry over into this output.
                        bool[] wa_KapSchicht3Staffelzeile = new bool[21];
                        string[] wa_KapSchicht3Staffeltext = new string[21];
                        {
                            string kapital = this.GarantierteKapitalabfindungAbrufphase(_lebenProdukt, 0);
                            string gesamtKapital = this.GesamteKapitalabfindungAbrufphaseMitBwr(_lebenProdukt, 0);
                            string kBwr = this.KapitalzahlungAusBewertungsreservenAbrufphase(_lebenProdukt, 0);
                            string kÜ = this.KapitalabfindungAusUeberschuessenAbrufphase(_lebenProdukt, 0);

                            // This test uses the attribute DynamischeRente, while the pension
                            // block above tests DynamischeRente_III.
                            if (!elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.DynamischeRente))
                            {
                                wa_KapSchicht3Staffelzeile[15] = true;
                            }

                            wa_KapSchicht3Staffelzeile[16] = true;
                            wa_KapSchicht3Staffeltext[16] = kapital;

                            // The condition matches the pension block plus
                            // ModellKSKapitalanlage_105 and ModellKR_108. For those two values the
                            // capital surplus goes to slot 17, while the pension surplus went to
                            // slot 7.
                            if (elementarprodukt.HatVerzinslicheAnsammlung()
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105
                                || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108)
                            {
                                wa_KapSchicht3Staffelzeile[17] = true;
                                wa_KapSchicht3Staffeltext[17] = kÜ;
                            }
                            else
                            {
                                wa_KapSchicht3Staffelzeile[18] = true;
                                wa_KapSchicht3Staffeltext[18] = kÜ;
                            }

                            // Wenn Option "ausübung" gewählt wird, muss die Reihenfolge tauschen!
                            wa_KapSchicht3Staffelzeile[19] = true;
                            // Valuation-reserve capital (slot 19) and total capital (slot 20) are
                            // always written, in this order.
                            wa_KapSchicht3Staffeltext[19] = kBwr;
                            wa_KapSchicht3Staffelzeile[20] = true;
                            wa_KapSchicht3Staffeltext[20] = gesamtKapital;

                            TextSchreibenErlebensfallleistungSchicht3(wa_KapSchicht3Staffelzeile, wa_KapSchicht3Staffeltext, liste, _lebenProdukt);
                        }
                    }
                    #endregion

                    // One blank line closes the call-phase block, and it is only added when that
                    // block was written.
                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            }

            // Survival and death benefits are added whether or not a call phase was shown.
            AusgabeErlebensfallleistung(liste, _lebenProdukt, false);
            BausteinBeiTod(liste, _lebenProdukt);
            #endregion

            // The list is never null here, though it may hold only what the helpers added.
            return liste;
        }

        /// <summary>
        /// NFR-Ausgabe BienenMaja
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>AusgabeObjektSammlung</returns>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNFRAusgabeBieneMaja(BT_Produkt _lebenProdukt)
        {
            // Unlike the NR output, this method returns null instead of an empty list, so callers
            // must check for null.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Here the main insurance is read from the parameter, not from LebenElementarProduktHV
            // as in the NR output.
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null)
            {
                return null;
            }

            List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
            // The insured person is only needed by the care-option line further down.
            BT_Person person = this.VersichertePerson;

            BausteinBeitragsdepoteinzahlung(liste, _lebenProdukt);
            BausteinBeitragssumme(liste, elementarprodukt);
            BausteinGarantierteErlebensfallleistungInProzent(liste, elementarprodukt);
            // The monthly gross premium is based on the payment mode chosen on the main insurance.
            BausteinBruttobeitragMonat(liste, elementarprodukt.GewuenschteZahlungsweise, _lebenProdukt);
            BausteinBeitragNettoGemaessZahlweise(liste, _lebenProdukt);
            BausteinZVSBeitrag(liste);
            BausteinDynamik(liste, elementarprodukt, string.Empty, true);
            BausteinGarantierteErlebensfallleistung(liste, _lebenProdukt);

            // Double-invest pensions get a blank line and then the guaranteed monthly pension of
            // the call phase, taken with argument 0.
            if (elementarprodukt.IstDoppelInvestRente())
            {
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                this.BausteinGarantierteMonatlicheRente(liste, this.GarantierteRenteAbrufphase(_lebenProdukt, 0));
            }

            //folgende vier Zeile habe ich eingestfügt - bei der alten Biene Maja wurden die Abschnitte 
            //schon alle überschrieben; das hier kann wenn man gekonnt überschreibt ebenso ersetzt werden
            BausteinUeberschriftErleben(liste, _lebenProdukt, true, 1);
            // Both flags are read once and reused by the two decisions below.
            bool hatAbrufphase = elementarprodukt.HatAbrufphase();
            bool istZehnerTarif = elementarprodukt.IstZehnerTarif();

            // With a call phase, the factor at its start is shown first, then a second survival
            // heading with false as its flag, then the factor at its end.
            if (hatAbrufphase)
            {
                this.BausteinGarantierterRentenfaktorBeginnAbrufphase(_lebenProdukt, liste);

                this.BausteinUeberschriftErleben(liste, _lebenProdukt, false, 1);
                this.BausteinGarantierterRentenfaktorEndeAbrufphase(_lebenProdukt, liste);
            }

            // The general pension factor is left out only when a call phase and a Zehner tariff
            // come together. For example, a call phase without a Zehner tariff shows the start,
            // end and general factors, and no call phase shows only the general one.
            if (!(hatAbrufphase && istZehnerTarif))
            {
                this.BausteinGarantierterRentenfaktor(elementarprodukt, liste);
            }

            BausteinHinweisGarantierenteKannSteigen(liste, elementarprodukt);
            BausteinMtlRenteAusuebungPflegeoption(liste, person, _lebenProdukt);
            // The death benefit is the last block, as in the NR output.
            BausteinBeiTod(liste, _lebenProdukt);
            return liste;
        }
        #endregion

        /// <summary>
        /// legt die zu versichernde Person fest; im Falle einer Beitragsbefreiung ist es der Versorger, ansonsten der Kind
        /// </summary>
        public BT_Person KindBieneMaja
        {
            // For a Junior-Schutzbrief with one provider the roles are swapped: the contract's
            // co-insured person is the child, and otherwise the insured person is.
            get
            {
                BT_Person kind = this.VersichertePerson;
                if (this.LebenElementarProduktHV.IstJuniorSchutzBriefEinVersorger())
                {
                    kind = this.MitVersichertePerson;
                }

                return kind;
            }
        }

        /// <summary>
        /// This is the counterpart of KindBieneMaja: it returns the insured person only in the
        /// one-provider Junior-Schutzbrief case, and null in every other case.
        /// </summary>
        public BT_Person MitversicherterVersorger
        {
            get
            {
                if (this.LebenElementarProduktHV.IstJuniorSchutzBriefEinVersorger())
                {
                    return this.VersichertePerson;
                }

                return null;
            }
        }

        #region Voreinstellungsdaten

        /// <summary>
        /// Reiter 1
        /// </summary>
        private void SetzeVorgabenFuerAngebotReiter(BT_Produkt _lebenProdukt)
        {
            // Tariff level and monthly payment mode are set before the main-insurance check, so
            // they are applied even when the method then returns early.
            BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif.Schluessel, _lebenProdukt);
            BT_ZahlweiseInfo.FuelleBipro(BT_ZahlweiseInfo.Monatlich.Schluessel, ref _lebenProdukt, this.VerkaufsProdukt);

            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null)
            {
                return;
            }
            // A pension defaults to input by gross premium, and a labour-capacity product to
            // guaranteed monthly BU pension. Any other type keeps its current input mode.
            if (elementarprodukt is BT_Rente)
            {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
            }
            else if (elementarprodukt is BT_ArbeitskraftAbsicherung)
            {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.MonatlicheBURenteGarantiert, _lebenProdukt);
            }
        }
        #endregion

        /// <summary>
        /// wechselt von Biene Maja auf Standard Bipro-Rente
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        internal void WechselInStandardRente(ref BT_Produkt _lebenProdukt)
        {
            // A null product or a missing main insurance ends the switch with nothing changed and
            // no error.
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt ehv = _lebenProdukt.GetHauptVersicherung();
            if (ehv == null)
            {
                return;
            }
            // The child of the old main insurance becomes the insured person of the new standard
            // pension.
            string kindID = ehv.GetKindID();
            BT_Rente neueRentenversicherung = BT_LebenFactory.StandardBieneMajaRente();
            neueRentenversicherung.SetVersichertePerson(kindID);

            //Versicherungsnehmer erstellen falls fehlend
            VNErstellen();

            //Lebenprodukt erstellen
            BT_Produkt lebenProdukt = BT_LebenFactory.NeuesLebenProdukt;
            // The new product holds only the new pension, so other elementary products of the old
            // product are not carried over.
            lebenProdukt.Elementarprodukt.Add(neueRentenversicherung);

            // These three copies must run before the old product is deleted and replaced, because
            // they read from it.
            VersicherungsbeginnUebernehmen(_lebenProdukt, lebenProdukt);
            GewuenschteZahlungsweiseUebernehmen(_lebenProdukt, lebenProdukt);
            BieneMajaDatenUebernehmen(_lebenProdukt, lebenProdukt);

            // Wichtig: vor der Produktzuweisung loeschen, da durch Grund- und Zusatzoptionen doppelte Eintraege entstanden
            this.LoescheDokumentanforderungenUndDateien(_lebenProdukt);

            //Lebenprodukt austauschen
            _lebenProdukt = lebenProdukt;

            // Reassigning the ref parameter only updates the caller's variable; this call also
            // puts the new product into the sales product.
            this.ProduktImVerkaufsproduktUeberschreiben(lebenProdukt);

            // The presettings are reset only after the new product is in place.
            this.VoreinstellungsdatenZuruecksetzen();
        }

        /// <summary>
        /// Creates and registers a policyholder only when none exists; if one exists, nothing
        /// changes, so calling this more than once is harmless.
        /// </summary>
        private void VNErstellen()
        {
            BT_Partner vn = this.VersicherungsNehmer;
            if (vn == null)
            {
                //Versicherungsnehmer erstellen, falls nicht vorhanden
                vn = this.TAA.NeuePersonErstellenUndHinzufuegen();
                this.TAA.SetVersicherungsNehmer(vn);
            }
        }

        /// <summary>
        /// Biene Maja wechselt InAngebotStehend in Rente mit MitversicherterPerson (Versorger Person)
        /// VN bleibt - wird nur erstellt, falls nicht vorhanden
        /// </summary>
        /// <param name="_refLebenProdukt">RefLebenprodukt</param>
        internal void WechselInRenteJSBEinVersorger(ref BT_Produkt _refLebenProdukt)
        {
            // If no main insurance is returned, the method ends here and the presettings are not
            // reset.
            BT_Elementarprodukt elementarprodukt = this.GetHauptversicherungMitException(_refLebenProdukt, "WechselInRenteJSBEinVersorger");
            if (elementarprodukt == null)
            {
                return;
            }

            //JSB wird bei mitversicherten Person angelegt, ensprechen nach Berechnung und in Ausgabe gibt es kein Eintrag zum Mitversicherten -> analog zur Kinderinvaliditätsbsicherung
            if (!elementarprodukt.IstJuniorSchutzBriefEinVersorger())
            {
                //versicherte Person erstellen und mit Produkt verbinden, falls noch nicht vorhanden
                if (elementarprodukt.VersichertePerson == null)
                {
                    // A missing insured person is created first, so reading its PartnerID on the
                    // next line does not fail.
                    BT_Person person = this.TAA.NeuePersonErstellenUndHinzufuegen();
                    elementarprodukt.SetVersichertePerson(person);
                }

                // Unlike WechselInStandardRente, the child becomes the co-insured person and the
                // policyholder becomes the insured person of the new pension.
                string kindID = elementarprodukt.VersichertePerson.PartnerID;
                BT_Rente neueRentenversicherung = BT_LebenFactory.StandardBieneMajaRente();        // bislang noch Rente wg QuaiBiene, da mit Abrufphase einfache Abfrage über die Klasse. Muss geändert werden, wenn BieneMaja angepasst wird.
                neueRentenversicherung.SetMitVersichertePerson(kindID);

                //Versicherungsnehmer erstellen falls fehlend
                VNErstellen();

                //Mitversicherte Person
                BT_Partner partner = this.VersicherungsNehmer;
                // If no policyholder exists even after VNErstellen, the new pension is left
                // without an insured person.
                if (partner != null)
                {
                    neueRentenversicherung.SetVersichertePerson(partner.PartnerID);
                }

                BT_Produkt lebenProdukt = BT_LebenFactory.NeuesLebenProdukt;
                lebenProdukt.Elementarprodukt.Add(neueRentenversicherung);

                VersicherungsbeginnUebernehmen(_refLebenProdukt, lebenProdukt);
                GewuenschteZahlungsweiseUebernehmen(_refLebenProdukt, lebenProdukt);
                BieneMajaDatenUebernehmen(_refLebenProdukt, lebenProdukt);

                // Wichtig: vor der Produktzuweisung loeschen, da durch Grund- und Zusatzoptionen doppelte Eintraege entstanden
                this.LoescheDokumentanforderungenUndDateien(_refLebenProdukt);

                //Lebenprodukt austauschen
                _refLebenProdukt = lebenProdukt;

                // The product is only replaced when the main insurance was not yet a one-provider
                // Junior-Schutzbrief; otherwise the product stays unchanged.
                this.ProduktImVerkaufsproduktUeberschreiben(lebenProdukt);
            }

            // The presettings are reset in both cases, including when no switch took place.
            this.VoreinstellungsdatenZuruecksetzen();
        }


        /// <summary>
        /// wechselt von Biene Maja auf Standard Bipro-Arbeitskraftabsicherung
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        private void WechselInStandardArbeitskraftabsicherung(ref BT_Produkt _lebenProdukt)
        {
            // A null product or a missing main insurance ends the switch silently.
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt ehv = _lebenProdukt.GetHauptVersicherung();
            if (ehv == null)
            {
                return;
            }
            // As in the pension switch, the child of the old main insurance becomes the insured
            // person of the new product.
            string kindID = ehv.GetKindID();
            BT_Produkt lebenProdukt = BT_LebenFactory.NeuesLebenProdukt;
            BT_ArbeitskraftAbsicherung neueArbeitskraftabsicherung = BT_LebenFactory.StandardBieneMajaArbeitskraftabsicherung();
            neueArbeitskraftabsicherung.SetVersichertePerson(kindID);
            lebenProdukt.Elementarprodukt.Add(neueArbeitskraftabsicherung);

            //Versicherungsnehmer erstellen falls fehlend
            this.VNErstellen();

            VersicherungsbeginnUebernehmen(_lebenProdukt, lebenProdukt);
            GewuenschteZahlungsweiseUebernehmen(_lebenProdukt, lebenProdukt);
            BieneMajaDatenUebernehmen(_lebenProdukt, lebenProdukt);

            // Wichtig: vor der Produktzuweisung loeschen, da durch Grund- und Zusatzoptionen doppelte Eintraege entstanden
            this.LoescheDokumentanforderungenUndDateien(_lebenProdukt);

            //Lebenprodukt austauschen
            _lebenProdukt = lebenProdukt;

            // Unlike the two pension switches, this switch does not reset the presettings.
            this.ProduktImVerkaufsproduktUeberschreiben(lebenProdukt);
        }

        /// <summary>
        /// Voreinstellungsdaten zurücksetzen
        /// </summary>
        private void VoreinstellungsdatenZuruecksetzen()
        {
            // Both flags are set to true; if there are no presettings, nothing happens.
            if (this.Voreinstellungsdaten != null)
            {
                this.Voreinstellungsdaten.WeiterePersonMitversichern = true;
                this.Voreinstellungsdaten.BUZ = true;
            }
        }

        /// <summary>
        /// Folgendes ist Temporärlösung, ohne Unterscheidung OF - Bank! 
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        private void BieneMajaUnfallSchutzKompaktAnlegen(BT_Produkt _lebenProdukt)
        {
            // Returns without action when there is no product or no main insurance.
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null)
            {
                return;
            }
            // The compact accident product is only created when the TAA has no accident supplement
            // yet, so repeated calls do not add it twice.
            if (this.TAA.GetUnfallZusatzProdukt() == null)
            {
                // Last() throws InvalidOperationException when there is no sales product at all.
                BT_Verkaufsprodukt verkaufsprodukt = this.TAA.Verkaufsprodukt.Last();

                // The first argument is true only for the payment type
                // LeistungDurchDritterSEPALastschrift; the child of the main insurance is passed
                // as the person.
                BT_SUHVersicherung unfallKompakt = BT_Unfall.CreateUnfallKompakt(this.TAA.Zahlungsart == BT_ST_Zahlungsart.LeistungDurchDritterSEPALastschrift, elementarprodukt.GetKindID(), this.TAA);
                // If the last sales product is null, the accident product is created but not
                // attached; the commission below is still calculated.
                if (verkaufsprodukt != null)
                {
                    verkaufsprodukt.Produkt.Add(unfallKompakt);
                }

                BT_Unfall.berechneAbschlussProvisionBieneMajaKompakt(this.TAA);
            }
        }

        /// <summary>
        /// Stationäre Zusatzversicherungen anlegen
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        private void BieneMajaKrankenZusatzversicherungAnlegen(BT_Produkt _lebenProdukt)
        {
            // Returns without action when there is no product or no main insurance.
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null)
            {
                return;
            }
            // The health product is only added when the TAA has no health product yet, which keeps
            // repeated calls from duplicating it.
            if (this.TAA.GetKrankenProdukt() == null)
            {
                BT_Verkaufsprodukt verkaufsprodukt = this.TAA.Verkaufsprodukt.Last();

                // Kranken
                BT_KrankenProdukt krankenProdukt = new BT_KrankenProdukt();
                krankenProdukt.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                krankenProdukt.ID = Guid.NewGuid().ToString();
                // Each new product and tariff gets a fresh Guid as its ID, so there are no ID
                // clashes with existing entries.
                krankenProdukt.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft.O_DirektRealisiert };

                string kindID = elementarprodukt.GetKindID();
                // The child is only linked as insured person when its ID is not empty; otherwise
                // the health product has no insured person.
                if (!string.IsNullOrEmpty(kindID))
                {
                    BT_VersichertePerson vp = new BT_VersichertePerson();
                    vp.PartnerID = kindID;
                    krankenProdukt.VersichertePerson = new BT_List<BT_VersichertePerson>() { vp };
                }

                #region Fehlentscheidung
                // Tarif 2 in geringerer Seatzhoehe hinzugefuegt - #RM-20254,#RM-20255
                // Kranken KtT65 und Kranken LatD
                BT_Tarif kranken = new BT_Tarif() { TarifID = BT_Tarif.KV_TARIFE.Kranken65.ToString() };
                kranken.ID = Guid.NewGuid().ToString();

                BT_Tarif krankenLatD = new BT_Tarif() { TarifID = BT_Tarif.KV_TARIFE.KrankenLatD.ToString() };
                krankenLatD.ID = Guid.NewGuid().ToString();

                // Both tariffs are added in this order: Kranken65 first, then KrankenLatD.
                krankenProdukt.Elementarprodukt.Add(kranken);
                krankenProdukt.Elementarprodukt.Add(krankenLatD);

                // If the last sales product is null, the health product is built but not attached
                // anywhere.
                if (verkaufsprodukt != null)
                {
                    verkaufsprodukt.Produkt.Add(krankenProdukt);
                }
                #endregion Fehlentscheidung
            }
        }

        /// <summary>
        /// übergibt das neue Lebenprodukt an das vorhandene Verkaufsprodukt
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        private void ProduktImVerkaufsproduktUeberschreiben(BT_Produkt _lebenProdukt)
        {
            // A missing product is a data error and throws BT_Exception instead of being ignored.
            if (_lebenProdukt == null)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro_Logik, "ProduktImVerkaufsproduktUeberschreiben: Lebenprodukt fehlt"));
            }
            BT_Verkaufsprodukt verkaufsprodukt = this.TAA.Verkaufsprodukt.Last();

            // An empty sales product throws, because there is no slot 0 to overwrite.
            if (verkaufsprodukt.Produkt.Count < 1)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro_Logik, "ProduktImVerkaufsproduktUeberschreiben: Produkt fehlt"));
            }

            // Slot 0 is overwritten, so the life product must be the first product of the last
            // sales product.
            verkaufsprodukt.Produkt[0] = _lebenProdukt;                        // hier wird dann das vorhandene Lebenprodukt übergeben
            // The tariff generation is set to the current one every time, whatever the old product
            // used.
            verkaufsprodukt.SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
        }

        private static void VersicherungsbeginnUebernehmen(BT_Produkt _altesProdukt, BT_Produkt _neuesProdukt)
        {
            // The old product's own start date wins. If it has none, the main insurance's start is
            // used, and if that is missing too, the new product keeps its own start. _neuesProdukt
            // must not be null.
            if (_altesProdukt != null)
            {
                #region Antrag

                if (_altesProdukt.Beginn_DateTime != null)
                {
                    _neuesProdukt.SetBeginn(_altesProdukt.Beginn_DateTime);
                }
                else
                {
                    BT_Elementarprodukt elementarprodukt = _altesProdukt.GetHauptVersicherung();
                    if (elementarprodukt != null)
                    {
                        _neuesProdukt.SetBeginn(elementarprodukt.Beginn_DateTime);
                    }
                }
                #endregion
            }
        }

        private static void GewuenschteZahlungsweiseUebernehmen(BT_Produkt _altesProdukt, BT_Produkt _neuesProdukt)
        {
            if (_altesProdukt != null)
            {
                #region Antrag

                // Same order as for the start date: the product's payment mode first, then the
                // main insurance's, otherwise the new product's default stays.
                if (_altesProdukt.GewuenschteZahlungsweise != null)
                {
                    _neuesProdukt.SetGewuenschteZahlungsweise(_altesProdukt.GewuenschteZahlungsweise);
                }
                else
                {
                    BT_Elementarprodukt elementarprodukt = _altesProdukt.GetHauptVersicherung();
                    if (elementarprodukt != null)
                    {
                        _neuesProdukt.SetGewuenschteZahlungsweise(elementarprodukt.GewuenschteZahlungsweise);
                    }
                }
                #endregion
            }
        }

        private static void BieneMajaDatenUebernehmen(BT_Produkt _altesProdukt, BT_Produkt _neuesProdukt)
        {
            // BieneMajaDaten is only assigned when the old product has it; otherwise the new
            // product keeps its own value.
            if (_altesProdukt != null && _altesProdukt.BieneMajaDaten != null)
            {
                _neuesProdukt.BieneMajaDaten = _altesProdukt.BieneMajaDaten;
            }
        }

        private void SetzeBeitragsbefreiungBUfuerMitversichertenVersorger(bool _anlegen, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Returns without action if the person is null or has a blank PartnerID, if the
            // product is null, or if the main insurance is not a one-provider Junior-Schutzbrief.
            if (_person == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(_person.PartnerID))
            {
                return;
            }
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null || !elementarprodukt.IstJuniorSchutzBriefEinVersorger())
            {
                return;
            }

            // When true, a BUZ of type Beitragsbefreiung is created for the provider.
            if (_anlegen)
            {
                BT_ZVS_Buz.ErzeugeBuz(_lebenProdukt, _person, null, BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            }
            else
            {
                // The job offer with occupation input is only switched off when LoescheBuz reports
                // that something was deleted.
                if (BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person))
                {
                    SetAngebotMitBerufseingabe(false, _person, elementarprodukt);
                }
            }
        }
    }
}
#endregion
