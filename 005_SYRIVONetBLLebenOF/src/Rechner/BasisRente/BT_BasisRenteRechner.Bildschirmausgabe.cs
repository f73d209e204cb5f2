/*
 * Builds the input-field trees for the settings screen and the on-screen result output of the
 * basis pension calculator. GetEinstellungenErfassungsfelder places a program-settings group and a
 * presets group under the first module expander. The presets are built on the calculator returned
 * by RechnerFuerVoreinstellungen, not on this instance's product. ErzeugeBildschirmausgabe
 * collects expanders, with sections controlled by the current user's rights.
 * TarifpaletteHinzufuegen sends the main insurance to one of four tariff-palette builders, and
 * those builders read LebenProdukt and LebenElementarProduktHV from this instance rather than the
 * product passed in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        #region private Methoden

        /// <summary>
        /// Returns the module expander list with both groups and any debug buttons attached to its
        /// first element. _pruefen is handed through unchanged to both group builders.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder(bool _pruefen)
        {
            // The technical data on Antrag is deleted before any group is built, so every group
            // below is created after that removal.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            var erfassungsfeldListe = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);
            BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetGruppeBenutzersteuerung();
            gruppe.Add(GetGruppeProgrammeinstellungen(_pruefen));
            var kindInfos = new List<BT_ErfassungsfeldInfo>
            {
                gruppe,
                GetGruppeVoreinstellungen(_pruefen)
            };

            // Both groups go under the first expander only. The list from
            // GetExpanderListeModulUeberschrift must hold at least one entry, because
            // FirstOrDefault would yield null here and the member access would then throw.
            erfassungsfeldListe.FirstOrDefault().KindInfos.AddRange(kindInfos);

            // The debug buttons row is optional and is appended only when the factory returns one.
            var ret = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (ret != null)
            {
                erfassungsfeldListe.FirstOrDefault().Add(ret);
            }

            return erfassungsfeldListe;
        }

        /// <summary>
        /// Fills the program-settings group in a fixed order. The order is: tax view, offer entry,
        /// advisory-form preset, scan preset, manual risk surcharge, risk class finder, and the
        /// block for incomplete application data. Most entries share the
        /// GetWertProgrammeinstellungen and SetWertProgrammeinstellungen pair.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_LebenEfiFactory.GruppeProgrammeinstellungen;


            // GetSteuerlicheBetrachtungEfi may return null for the current user, in which case the
            // null-conditional call adds no tax field.
            var TaxBenefit = GetSteuerlicheBetrachtungEfi(AktuellerBenutzer);
            TaxBenefit?.AddTo(ret, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);



            var angebotPlusEFI = BT_LebenEfiFactory.EinstiegAngebotPlusEFI(this.AktuellerBenutzer, this.TAA);

            // Only the first message is attached to the offer field. An empty list gives null from
            // FirstOrDefault, which is still passed to AddMeldung, while a null list skips the
            // call.
            List<IBT_Meldung> ergebnisse = AngebotPlusNotwendig();
            if (ergebnisse != null)
            {
                angebotPlusEFI.AddMeldung(ergebnisse.FirstOrDefault());
            }

            angebotPlusEFI.AddTo(ret, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);


            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(ret, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(ret, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            // The manual risk surcharge is bound to its own getter and setter pair instead of the
            // program-settings pair used by the entries above.
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(ret, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag);

            VoreinstellungRisikoklassenFinderEfiHinzufuegen(ret, false);

            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(ret, Programmeinstellung, TAA);

            return ret;
        }

        /// <summary>
        /// Builds the presets group from the calculator returned by RechnerFuerVoreinstellungen.
        /// Its main elementary product and product feed the protection, surplus and output
        /// subgroups, and a reset button row is added when one is available.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            var gruppe = BT_LebenEfiFactory.GruppeVoreinstellungen;

            var _rechner = RechnerFuerVoreinstellungen;

            BT_Elementarprodukt produktInVoreinstellungen = _rechner.LebenElementarProduktHV;
            BT_Produkt produktFuerVoreinstellungen = _rechner.LebenProdukt;

            // The prefilled insurance start is written onto the preset elementary product before
            // any subgroup is built from it.
            produktInVoreinstellungen.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(produktInVoreinstellungen);

            // The product is passed by ref, so this call can replace it. The surplus call below
            // then receives whatever product this call leaves behind.
            BT_ErfassungsfeldInfo versicherungsschutz = _rechner.GetGruppeVersicherungsschutz(ref produktFuerVoreinstellungen, null, _pruefen);
            if (versicherungsschutz != null)
            {
                gruppe.Add(versicherungsschutz);
                // The federal-state field is placed inside the protection subgroup for the preset
                // calculator's insured person, and only when that subgroup exists.
                BT_BasisOF.BundeslandEfiHinzufuegen(versicherungsschutz, _rechner.VersichertePerson);
            }

            // Überschuss
            BT_ErfassungsfeldInfo ueberschuss = _rechner.GetGruppeUeberschussInvestmentanlage(ref produktFuerVoreinstellungen, null, _pruefen);
            if (ueberschuss != null)
            {
                gruppe.Add(ueberschuss);
            }

            // The output subgroup is built for the preset calculator with the section name
            // "Allgemein".
            gruppe.Add(GetGruppeAngebotsausgabe(_rechner, null, "Allgemein"));

            BT_ErfassungsfeldInfo buttonZuruecksetzen = GetButtonZeileZuruecksetzen();
            if (buttonZuruecksetzen != null)
            {
                gruppe.Add(buttonZuruecksetzen);
            }

            return gruppe;
        }

        /// <summary>
        /// Assembles the result screen from expanders, each added only when its builder returns
        /// one.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            List<BT_AusgabeObjekt> _listeAusgabeObjekte = new List<BT_AusgabeObjekt>();

            var produkt = LebenProdukt;

            // The header block requires a known user who lacks the hide-header right. With no
            // current user the header is therefore skipped, while the sections below are still
            // shown.
            if (AktuellerBenutzer != null)
                if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteBildschirmausgabeKopfdatenAusblenden))
                    KopfBildschirmausgabe(produkt, _listeAusgabeObjekte);

            // The state-funding expander is added regardless of the user's rights.
            var expanderStaatlicheFoerderung = ExpanderStaatlicheFoerderungBasisRente(produkt);
            if (expanderStaatlicheFoerderung != null)
                _listeAusgabeObjekte.Add(expanderStaatlicheFoerderung);

            // Everything after header and funding is shown unless the user has the right to see
            // only those two. A null user counts as lacking that right.
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.BA_NurKopfUndStaatFoerd))
            {
                var expanderBeitraegeUndRentenNachSteuer = ExpanderBeitraegeUndRentenNachSteuerBasisRente(produkt);
                if (expanderBeitraegeUndRentenNachSteuer != null)
                    _listeAusgabeObjekte.Add(expanderBeitraegeUndRentenNachSteuer);

                var expanderProduktdetails = ExpanderProduktdetails(produkt);
                if (expanderProduktdetails != null)
                    _listeAusgabeObjekte.Add(expanderProduktdetails);

                // These three builders append to the list themselves instead of returning an
                // expander.
                ExpanderBeitragsdepotverlauf(produkt, _listeAusgabeObjekte);
                ExpanderBeitragszusammensetzung(TAA, _listeAusgabeObjekte);
                ExpanderVermittlerInfo(TAA, _listeAusgabeObjekte);
            }

            return _listeAusgabeObjekte;
        }

        /// <summary>
        /// Produces the product-details blocks for the given product in display order and closes
        /// them with a blank line.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeProduktdetailsBildschirmausgabe(BT_Produkt _lebenProdukt)
        {
            var _listeAusgabeObjekte = new List<BT_AusgabeObjekt>();

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            BausteinBerufsgruppe(_listeAusgabeObjekte, _lebenProdukt);

            BausteinDatenBeginn(_listeAusgabeObjekte, _lebenProdukt);
            TarifpaletteHinzufuegen(_lebenProdukt, _listeAusgabeObjekte);
            BausteinZuzahlungen(_lebenProdukt, _listeAusgabeObjekte);
            BausteinBuzShKtg(_lebenProdukt, _listeAusgabeObjekte);

            BausteinBasisRenteRisikotarif(_listeAusgabeObjekte, _lebenProdukt);
            BausteinKrankenUnfallBuInfolgeUnfall(_listeAusgabeObjekte, _lebenProdukt, VersichertePerson);
            BausteinKrankenUnfallHandwerkerSchutz(_listeAusgabeObjekte);
            // The surplus block is given the first additional insurance, which is null when the
            // product has none.
            BausteinUeberschussverwendung(_listeAusgabeObjekte, _lebenProdukt, _lebenProdukt.GetZusatzVersicherungen().FirstOrDefault());
            // The assumed-growth note is marked 2 when the tax-effects legend is shown and 1
            // otherwise. ErzeugeNIRAusgabe and the investment row in ErzeugeNrAusgabe choose their
            // marker by the same test.
            if (LegendeSteuerlicheAuswirkungenAnzeigen)
                BausteinAngenommeneWertsteigerung(_listeAusgabeObjekte, hauptVersicherung, 2);
            else
                BausteinAngenommeneWertsteigerung(_listeAusgabeObjekte, hauptVersicherung, 1);

            BausteinLizenzhinweisDAX(_listeAusgabeObjekte, _lebenProdukt);
            BausteinHinweise(_listeAusgabeObjekte, _lebenProdukt);

            _listeAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            return _listeAusgabeObjekte;
        }

        /// <summary>
        /// Dispatch works like this: fund-linked main insurance goes to ErzeugeNFRAusgabe.
        /// Conventional main insurance goes to ErzeugeKonzeptAusgabe when it is a concept tariff,
        /// else to ErzeugeNIRAusgabe when it is a DAX pension, else to ErzeugeNrAusgabe. Main
        /// insurance that is neither fund-linked nor conventional adds nothing.
        /// </summary>
        public override void TarifpaletteHinzufuegen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _listeAusgabeObjekte)
        {
            var haupt = _lebenProdukt.GetHauptVersicherung();

            if (haupt.IstFondsgebunden())
            {
                _listeAusgabeObjekte.AddRange(ErzeugeNFRAusgabe());
                return;
            }

            if (haupt.IstKonventionell())
            {
                // The concept check comes first, so a tariff that is both a concept tariff and a
                // DAX pension gets the concept palette.
                if (haupt.IstKonzeptTarif())
                {
                    _listeAusgabeObjekte.AddRange(ErzeugeKonzeptAusgabe());
                    return;
                }

                if (haupt.IstDaxRente())
                {
                    _listeAusgabeObjekte.AddRange(ErzeugeNIRAusgabe());
                    return;
                }

                _listeAusgabeObjekte.AddRange(ErzeugeNrAusgabe());
            }
        }

        /// <summary>
        /// Builds the palette for the DAX-linked conventional pension. It lists contribution
        /// figures, dynamics and the health daily-allowance contribution, then a blank line, the
        /// guaranteed monthly pension, the survival heading and the death section.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNIRAusgabe()
        {
            var tarifpalette = new List<BT_AusgabeObjekt>();

            BT_Produkt Produkt = LebenProdukt;
            BT_Elementarprodukt haupt = LebenElementarProduktHV;

            // Without a main elementary product the result is an empty list, not null.
            if (haupt == null)
                return tarifpalette;

            //Beitragssumme
            BausteinBeitragssumme(tarifpalette, haupt);

            BausteinGarantierteErlebensfallleistungInProzent(tarifpalette, haupt);

            //Beitrag
            BausteinBeitragsdepoteinzahlung(tarifpalette, Produkt);

            // Bruttobeitrag
            BausteinBruttoBeitragGemaessZahlweise(tarifpalette, Produkt);

            // Nettobeitrag
            BausteinBeitragNettoGemaessZahlweise(tarifpalette, Produkt);

            // Bav Misch
            BausteinBeitragBavMisch(tarifpalette, haupt.GewuenschteZahlungsweise, Produkt);

            // Dynamik
            BausteinDynamik(tarifpalette, haupt);

            // Krankenbeitrag für Tagegeld
            BausteinKrankenTagegeldBeitrag(tarifpalette, TAA.GetKrankenProdukt());

            tarifpalette.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // When DauerInJahren returns null, a duration of 0 is passed to GarantierteRenteMtl.
            var garantierteRente = BT_BildschirmausgabeFabrik.Tabelle1(
                    "garantierte monatliche Rente",
                     GarantierteRenteMtl(Produkt, haupt.DauerInJahren() ?? default(int)),
                     true,
                     false,
                     HorizontaleAusrichtung.Linksbuendig,
                     HorizontaleAusrichtung.Rechtsbuendig,
                     2,
                     1);

            tarifpalette.Add(garantierteRente);

            if (LegendeSteuerlicheAuswirkungenAnzeigen)
                BausteinUeberschriftErleben(tarifpalette, Produkt, true, 2);
            else
                BausteinUeberschriftErleben(tarifpalette, Produkt, true, 1);

            BausteinBeiTod(tarifpalette, Produkt);

            return tarifpalette;
        }

        /// <summary>
        /// Builds the palette for the plain conventional pension. Contribution rows come first,
        /// then the survival section with guaranteed, surplus, valuation-reserve and total pension
        /// rows, and then the death rows.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNrAusgabe()
        {
            var _tarifpalette = new List<BT_AusgabeObjekt>();

            BT_Produkt produkt = LebenProdukt;
            BT_Elementarprodukt _elementarProdukt = LebenElementarProduktHV;

            BausteinJahresrente(_tarifpalette, _elementarProdukt);

            // The label is "Beitrag" followed by a space and the text for the chosen payment mode.
            StringBuilder bezeichnung = new StringBuilder("Beitrag");
            bezeichnung.AppendFormat(" {0}", BT_EnumToString.Zahlweise(_elementarProdukt.GewuenschteZahlungsweise));
            _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1(
                bezeichnung.ToString(),
                BeitragBruttoGemaessZahlweise(produkt),
                true));

            // The amount to pay is shown only when the insured person has a contribution
            // deduction. It is the first entry of the net contribution array, formatted with 2
            // decimals.
            if (HatBeitragsabzug(VersichertePerson))
            {
                string nettobeitrag = BT_AllgemeineFunktionen.KonvertToString(produkt.GetBeitrag(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)[0], 2);
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("zu zahlender Beitrag", nettobeitrag, true));
            }

            // ZVS
            BausteinZVSBeitrag(_tarifpalette);

            // Dynamik
            BausteinDynamik(_tarifpalette, _elementarProdukt);

            BausteinFuerOptimumGarant(_tarifpalette, produkt);

            _tarifpalette.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            _tarifpalette.Add(
                BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));

            // Rente monatlich
            if (_elementarProdukt.IstKonventionell())
            {
                int _lZ = _elementarProdukt.DauerInJahren() ?? default(int);
                var _rmg = GarantierteRenteMtl(produkt, _lZ);
                BausteinRenteMonatlichGarantiert(_tarifpalette, _rmg);
            }

            // The surplus use before benefit start is used. For an immediate annuity with no such
            // setting, the use after benefit start takes its place.
            var ueberschussverwendung = _elementarProdukt.UeberschussverwendungVorLeistung;
            if (_elementarProdukt.IstSofortbeginnend() && ueberschussverwendung == null)
                ueberschussverwendung = _elementarProdukt.UeberschussverwendungNachLeistung;
            // Accumulation, bonus pension, premium offsetting and capital bonus share one surplus
            // row. Investment and partially dynamic bonus pension have their own rows, and any
            // other value, including null, adds no surplus row.
            if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 ||
                ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Bonusrente_10 ||
                ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ||
                ueberschussverwendung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
            {
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                       "+ Rente aus Überschuss",
                       RenteMtlAusGesamtenUeberschuessen(produkt),
                       true));
            }
            else
                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                // The superscript marker is 1, or 2 when the tax-effects legend is shown. With a
                // projection rate of 3 and no legend, the label reads "+ Rente aus Überschuss bei
                // 3 % " followed by superscript 1 and ")".
                int _dyn = 1;
                if (LegendeSteuerlicheAuswirkungenAnzeigen)
                    _dyn = 2;

                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                       "+ Rente aus Überschuss bei " + _elementarProdukt.Hochrechnungszins + " % " +
                       BT_AllgemeineFunktionen.KonvertToHochgestelltString(_dyn) + ")",
                       RenteMtlAusGesamtenUeberschuessen(produkt),
                       true));
            }
            else if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
            {
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                    "+ teildynamische Bonusrente",
                    _elementarProdukt.GetTeildynamischeBonusRenteWert()));
            }

            // The string "NULL" from RenteMtlAusBewertungsreserven means there is no
            // valuation-reserve pension, so no row is added.
            var renteBewertungsreserven = RenteMtlAusBewertungsreserven(produkt);
            if (renteBewertungsreserven != "NULL")
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Bewertungsreserven", renteBewertungsreserven, true));

            // For products where IstNPFRI holds, both the total pension row and the
            // pension-increase block are left out.
            if (!produkt.IstNPFRI())
            {
                var gesamteRenteBezeichnung = GetGesamteRenteText(_elementarProdukt);
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(gesamteRenteBezeichnung, GesamteRenteMtlMitBwr(produkt, _elementarProdukt.DauerInJahren() ?? default(int)), true));
                BausteinRentensteigerung(_elementarProdukt, _tarifpalette);
            }

            // Rueckgewaehr
            if (_elementarProdukt.HatBeitragsRueckgewaehr())
            {
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                if (_elementarProdukt.IstEinmalbeitrag() && !_elementarProdukt.IstSofortbeginnend())
                {
                    _tarifpalette.Add(BT_BildschirmausgabeFabrik.Ueberschrift("gesamter Rückkaufswert, mindestens Einmalbeitrag"));
                }
                else
                {
                    string wert = GarantierteTodLeistung(produkt, 1);
                    _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("pro Beitragsjahr",
                       wert,
                       true));
                }
            }

            // Todesfall– und Hinterbliebenenrente
            AusgabeHinterbliebenenRente(_tarifpalette, produkt);

            // The basis pension death benefit block is added only when the main product is both
            // fund-linked and has a premium refund.
            if (_elementarProdukt.IstFondsgebunden() && _elementarProdukt.HatBeitragsRueckgewaehr())
            {
                BausteinBasisRenteTodesfallleistung(_tarifpalette, _elementarProdukt);
            }

            return _tarifpalette;
        }

        /// <summary>
        /// Builds the palette for the fund-linked pension. An immediate double-invest pension shows
        /// the annual guaranteed pension, and all other products show the contribution sum plus,
        /// for invest-guarantee tariffs, the guaranteed survival benefit in percent. Contribution,
        /// dynamics, pension and death blocks follow.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNFRAusgabe()
        {
            var _tarifpalette = new List<BT_AusgabeObjekt>();

            var _produkt = LebenProdukt;
            var _elementarProdukt = LebenElementarProduktHV;

            // Without a main elementary product the method returns null, unlike ErzeugeNIRAusgabe,
            // which returns an empty list.
            if (_elementarProdukt == null)
                return null;

            if (_elementarProdukt.IstDoppelInvestSofortRente())
            {
                _tarifpalette.Add(BT_BildschirmausgabeFabrik.Tabelle1("Garantierente jährlich", _elementarProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente), true));
            }
            else
            {
                BausteinBeitragssumme(_tarifpalette, _elementarProdukt);

                if (_elementarProdukt.IstInvestGarant())
                    BausteinGarantierteErlebensfallleistungInProzent(_tarifpalette, _elementarProdukt);
            }

            BausteinBruttobeitragMonat(_tarifpalette, _elementarProdukt.GewuenschteZahlungsweise, _produkt);

            BausteinBeitragNettoGemaessZahlweise(_tarifpalette, _produkt);

            BausteinZVSBeitrag(_tarifpalette);

            // The dynamics block is given an empty separator here.
            var _trenner = string.Empty;

            BausteinDynamik(_tarifpalette, _elementarProdukt, _trenner);

            BausteinFuerOptimumGarant(_tarifpalette, _produkt);

            // The survival heading is skipped for immediate double-invest pensions. When it is
            // shown, marker 2 is used with the tax-effects legend, otherwise the default of
            // BausteinUeberschriftErleben.
            if (!_elementarProdukt.IstDoppelInvestSofortRente())
            {
                if (LegendeSteuerlicheAuswirkungenAnzeigen)
                    BausteinUeberschriftErleben(_tarifpalette, _produkt, true, 2);
                else
                    BausteinUeberschriftErleben(_tarifpalette, _produkt, true);
            }

            ZeileImErstenRentenbezugsjahr(_elementarProdukt, _tarifpalette);

            BausteinGewinnRente(_tarifpalette, _elementarProdukt);

            BausteinGarantierterRentenfaktor(_elementarProdukt, _tarifpalette);

            BausteinHinweisGarantierenteKannSteigen(_tarifpalette, _elementarProdukt);

            // Pflegeoption
            BausteinMtlRenteAusuebungPflegeoption(_tarifpalette, VersichertePerson, _produkt);

            // The death-benefit block is added for every fund-linked palette, with no check for a
            // premium refund as in ErzeugeNrAusgabe.
            BausteinBasisRenteTodesfallleistung(_tarifpalette, _elementarProdukt);

            return _tarifpalette;
        }

        #endregion
    }
}
