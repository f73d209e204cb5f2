/*
 * Builds the input-field groups for a subsidised pension contract: program settings, presets,
 * address data, output options and the advice-with-questionnaire block, plus the getters that feed
 * values into those fields. Most builders read the shared state of this calculator (LebenProdukt,
 * ZulagenDaten, Daten, TAA). When VertragFuerPartnerVorhanden is set, a second calculator held in
 * BLPartnerVertrag supplies the spouse's or life partner's fields, and its own instance state
 * drives them. The slider helpers pass the product's start year and payment mode to
 * BT_ZulagenRechner and raise any result below 10 to 10. Child helpers map positions in
 * ZulagenDaten.Kinder or in the customer's children to birth dates, subsidy end years and the
 * assigned person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region Programmeinstellung

        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            // Each AddTo call attaches a field to this group together with the getter and setter
            // that read and write its value. The tax-view field is added only when the lookup for
            // the current user returns one.
            var gruppe = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            var efiSteuerlicheBetrachtung = GetSteuerlicheBetrachtungEfi(AktuellerBenutzer);
            if (null != efiSteuerlicheBetrachtung)
                efiSteuerlicheBetrachtung.AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA).AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
            BT_LebenEfiFactory.ScanAntraegeVoreinstellungEfi.AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(gruppe, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);
            // This block is added last, after all preset fields, using the program settings and
            // the TAA.
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppe, Programmeinstellung, TAA);
            return gruppe;
        }

        #endregion

        #region Voreinstellung

        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            var gruppe = BT_LebenEfiFactory.GruppeVoreinstellungen;

            //Der RechnerFuerVoreinstellungen ist derjenige der zum Zeitpunkt des Wechsels des Ersts/Ehepartners ausgabe, die Voreinstellung ausgeführt wurde
            var voreinstRechner = RechnerFuerVoreinstellungen;

            // Every group below is built from the preset calculator, not from this instance. Its
            // elementary product gets the default start date before the coverage and surplus
            // groups read it.
            var elprodukt = voreinstRechner.LebenElementarProduktHV;
            var produkt = voreinstRechner.LebenProdukt;
            elprodukt.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(elprodukt);

            //Versicherungsschutz
            var versicherungsschutz = voreinstRechner.GetGruppeVersicherungsschutz(ref produkt, null, _pruefen);
            // The coverage group is optional. When it exists, the federal state field is added
            // into it after it has been attached to the outer group.
            if (null != versicherungsschutz)
            {
                gruppe.Add(versicherungsschutz);
                // Bundesland
                BT_BasisOF.BundeslandEfiHinzufuegen(versicherungsschutz, voreinstRechner.VersichertePerson);
            }

            // The surplus/investment group may also be missing, and it is only added when present.
            var ueberschuss = voreinstRechner.GetGruppeUeberschussInvestmentanlage(ref produkt, null, _pruefen, false, false);
            if (null != ueberschuss)
            {
                gruppe.Add(ueberschuss);
            }

            //Angebotsausgabe
            gruppe.Add(GetGruppeAngebotsausgabe(voreinstRechner, null, "Allgemein"));

            //Zurücksetzen-Button
            var zuruecksetzen = GetButtonZeileZuruecksetzen();
            // The reset button row is added last, so it appears below all other preset groups.
            if (null != zuruecksetzen) gruppe.Add(zuruecksetzen);
            return gruppe;
        }

        #endregion

        #region Adressdaten

        public override BT_ErfassungsfeldInfo AdressErfassungsfelderFuerAngebotHinzufuegen(BT_BasisOF _allgemeinOf,
            BT_Produkt _lebenProdukt, BT_Person _kundeAlsPerson, List<BT_ErfassungsfeldInfo> _angebotErfassungsfelder, bool _pruefen)
        {
            // This top-level address group is what gets returned and also appended to
            // _angebotErfassungsfelder.
            var gruppeAdresse = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAdresse", "Adressdaten");

            // The customer's address fields are built once and used in one of two ways below.
            var anschriftKunde = _allgemeinOf.GetAnschriftErfassungsfelderFuerLV(_kundeAlsPerson, "GruppeAnschriftKunde", "Kunde", false);

            // With a partner contract, the customer and the partner each get their own address
            // sub-group. The partner sub-group is added only when BLPartnerVertrag is set and its
            // address fields are not null.
            if (VertragFuerPartnerVorhanden)
            {
                gruppeAdresse.Add(anschriftKunde);

                if (null != BLPartnerVertrag)
                {
                    var ehegatte = BLPartnerVertrag.KundeZulagenRente;
                    // A new BT_BasisOF is created over the partner contract's data, so the
                    // partner's address fields are read from that contract and not from this one.
                    var allgPartner = new BT_BasisOF(BLPartnerVertrag.Daten);

                    string ehegatteMaennlicheBezeichnung = "Ehegatte";
                    // The label comes from this calculator's own customer. A registered life
                    // partnership switches the label from "Ehegatte" to "Lebenspartner".
                    if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                        ehegatteMaennlicheBezeichnung = "Lebenspartner";

                    var anschriftPartner = allgPartner.GetAnschriftErfassungsfelderFuerLV(ehegatte, "GruppeAnschriftEhepartner", ehegatteMaennlicheBezeichnung, false);
                    if (null != anschriftPartner)
                    {
                        //Adresse übernehmen
                        var adrUebernehmen = GetButtonZeileAdresseUebernehmen();
                        // The button that copies the address is attached only to the partner's
                        // group, not to the customer's.
                        if (null != adrUebernehmen) anschriftPartner.Add(adrUebernehmen);
                        gruppeAdresse.Add(anschriftPartner);
                    }
                }
            }
            else {
                // Without a partner, the customer's fields become direct children of the address
                // group, so no nested customer sub-group is shown.
                gruppeAdresse.KindInfos = anschriftKunde.KindInfos;
            }

            _angebotErfassungsfelder.Add(gruppeAdresse);
            return gruppeAdresse;
        }

        #endregion

        #region Angebotsausgabe

        public override BT_ErfassungsfeldInfo GetAngebotsausgabeErfassungsfelder(bool _pruefen, bool _istabschluss = false)
        {
            // Starts from the base class output group. A null result is returned unchanged, and
            // the partner adjustments are skipped.
            BT_ErfassungsfeldInfo gruppeAusgabe = base.GetAngebotsausgabeErfassungsfelder(_pruefen, _istabschluss);
            if (null != gruppeAusgabe)
            {
                if (VertragFuerPartnerVorhanden)
                {
                    // wenn Ehepartner mitversichert ist, wird "Annahme- und Ablehnungsschreiben" nicht angeboten.
                    var ausgabepunkt = gruppeAusgabe.SucheEindeutigenNachkommen(new[] { BT_BasisEfiFactory.UmfangAusgabeEfi.Schluessel });
                    // The search is by the output-scope field's key. Nothing changes when no
                    // single match is found or when the match is not a string-valued field.
                    if (null != ausgabepunkt)
                    {
                        var ausgabe = ausgabepunkt as BT_ErfassungsfeldInfo<string>;
                        if (null != ausgabe)
                        {
                            // Removes every choice whose key equals the "Individuell" output
                            // scope, leaving the other scope options in place.
                            ausgabe.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel);
                        }
                    }

                    // The developer view is built from the partner contract's TAA and added only
                    // when it returns a field.
                    var entwicklersicht = GetEntwicklersichtDokAnfFuerAusgabeReiter(BLPartnerVertrag.TAA);
                    if (null != entwicklersicht) gruppeAusgabe.Add(entwicklersicht);
                }
            }
            return gruppeAusgabe;
        }

        #endregion

        #region Angebot mit Beratungsbogen

        public override BT_ErfassungsfeldInfo GetAngebotMitBeratungsbogenErfassungsfelder(BT_Person _person, bool _pruefen, bool _fuerAntragReiter = false)
        {
            // Returns null when the advice questionnaire is switched off for this TAA, so callers
            // must handle a missing group.
            if (false == GetBeratungsbogenJn(TAA)) return null;

            LoescheNichtMehrVerwendeteGrundProEmpfehlungen(LebenProdukt); // sollte eigentlich nicht nötig sein da Produkt nun abhängig von Beratungsbogen JN ist, wegen bestehende Anträge aber angebracht
            var gruppe = BT_LebenEfiFactory.GruppeAngebotMitBeratungsbogenEfi;
            // With a partner contract, the customer's and the partner's results go into separate
            // headed blocks. The partner's block is built by the partner calculator, so it uses
            // that instance's own analysis data and product.
            if (true == VertragFuerPartnerVorhanden)
            {
                GetBeratungsergebnisFuerKundeEhegatte(gruppe, KundeZulagenRente, false, _fuerAntragReiter);
                if (null != BLPartnerVertrag)
                {
                    BLPartnerVertrag.LoescheNichtMehrVerwendeteGrundProEmpfehlungen(BLPartnerVertrag.LebenProdukt);
                    var ehegatte = BLPartnerVertrag.KundeZulagenRente;
                    BLPartnerVertrag.GetBeratungsergebnisFuerKundeEhegatte(gruppe, ehegatte, true, _fuerAntragReiter);
                }
            }
            else {
                // Without a partner, the result fields are added directly to the group, with no
                // per-person heading.
                AddBeratungsergebnis(gruppe, KundeZulagenRente, _fuerAntragReiter);
                AddWeitereThemenbereiche(gruppe, KundeZulagenRente);
                BT_BasisOF.AddWeitereTeilnehmerDauerGespraech(gruppe, Daten, _fuerAntragReiter, false);
                BT_BasisOF.AddBeratungOrtEfis(gruppe, Daten, false);
                AddZusaetzlicheHinweise(gruppe, _person);
            }

            return gruppe;
        }

        /// <summary>
        /// Adds one headed advice-result block for the customer or the spouse, then fills it with
        /// the recommended cover, further topics, participants and duration, place of advice and
        /// additional notes, in that order.
        /// </summary>
        private void GetBeratungsergebnisFuerKundeEhegatte(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, bool _ehegatte, bool _fuerAntragReiter)
        {
            // Beratungsergebnis für Kunde/Ehegatte
            BT_ErfassungsfeldInfo ueberschriftBeratungsergebnis = BT_LebenEfiFactory.UeberschriftBeratungsergebnisEfi;
            // The needs-analysis selection becomes mandatory only when the block is built for the
            // application tab.
            BT_ErfassungsfeldInfo<string> auswahlBedarfsanalyse = BT_LebenEfiFactory.AuswahlBedarfsanalyseNichtGewuenschtOderSeparatDurchgefuehrtOderErfolgteUeberEvradorVersicherungsCheckEfi(false);
            if (_fuerAntragReiter)
                auswahlBedarfsanalyse.PflichtFeld = true;
            if (_ehegatte)
            {
                // Only the spouse heading gets a new key, so the two blocks stay distinct. The
                // customer heading keeps the key from the factory.
                ueberschriftBeratungsergebnis.Schluessel = "BeratungsergebnisEhegatte";
                ueberschriftBeratungsergebnis.AnzeigeText = "Beratungsergebnis Ehegatte";
                // The check runs on this instance's customer. When called through
                // BLPartnerVertrag, that is the partner contract's own person.
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                    ueberschriftBeratungsergebnis.AnzeigeText = "Beratungsergebnis Lebenspartner";

                // The selection is added when there is no analysis data, or when neither flag is
                // false. For example, NichtGewuenscht = true with SeparatDurchgefuehrt = null adds
                // it, while either flag being false leaves it out.
                if (AnalysePartnerDatenLebensEhepartner == null)
                    auswahlBedarfsanalyse.AddTo(ueberschriftBeratungsergebnis, _person, GetWertBeratungObj, SetWertBeratungObj);
                else if (AnalysePartnerDatenLebensEhepartner.NichtGewuenscht != false && AnalysePartnerDatenLebensEhepartner.SeparatDurchgefuehrt != false)
                {
                    // BedarfsanalyseJn-Info auch einfuegen, wenn der Kunde NICHT gewuenscht hat oder eine stattdessen getrennt hat
                    auswahlBedarfsanalyse.AddTo(ueberschriftBeratungsergebnis, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
            }
            else {
                ueberschriftBeratungsergebnis.AnzeigeText = "Beratungsergebnis Kunde";
                // The same rule as for the spouse, but based on the customer's analysis data.
                if (AnalysePartnerDatenKunde == null)
                    auswahlBedarfsanalyse.AddTo(ueberschriftBeratungsergebnis, _person, GetWertBeratungObj, SetWertBeratungObj);
                else if (AnalysePartnerDatenKunde.NichtGewuenscht != false && AnalysePartnerDatenKunde.SeparatDurchgefuehrt != false)
                {
                    // BedarfsanalyseJn-Info auch einfuegen, wenn der Kunde NICHT gewuenscht hat oder eine stattdessen getrennt hat
                    auswahlBedarfsanalyse.AddTo(ueberschriftBeratungsergebnis, _person, GetWertBeratungObj, SetWertBeratungObj);
                }
            }

            // The heading is attached to the outer group before its children are added, so
            // children added afterwards appear under it.
            _gruppe.Add(ueberschriftBeratungsergebnis);

            // Empfohlene Absicherung
            GetEmpfohleneAbsicherung(ueberschriftBeratungsergebnis, _person);

            // Weitere Themenbereiche
            AddWeitereThemenbereiche(ueberschriftBeratungsergebnis, _person);

            BT_BasisOF.AddWeitereTeilnehmerDauerGespraech(ueberschriftBeratungsergebnis, Daten, _fuerAntragReiter, false);
            BT_BasisOF.AddBeratungOrtEfis(ueberschriftBeratungsergebnis, Daten, false);

            // Zusaetzliche Hinweise
            AddZusaetzlicheHinweise(ueberschriftBeratungsergebnis, _person);

        }
        #endregion

        #region TAB-Eingabe

        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Returns a fixed notice for every tab key, with no input fields.
            return new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel, AnzeigeText = "ZulagenRenten sind momentan nicht berechenbar!" };
        }

        #endregion

        #region Leistungsbausteine

        public override List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            get
            {
                // A new list of all occupational-disability variants for the product is built on
                // each access.
                return BT_BULeistungsumfangInfo.AlleAuspraegungen(LebenProdukt).ToList();
            }
        }

        #endregion

        #region Got/SetWerte

        protected override object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Returns null for a missing field or person without asking the base class.
            if (null == _erfassungInfo || null == _person) return null;

            switch (_erfassungInfo.Schluessel)
            {
                case "VertragFuerEhegatte":
                    {
                        // The returned text is used as the value, or null when no object could be
                        // created.
                        var ehepartnerVorhanden = BT_VertragFuerEhegatteOF.Create(this);
                        if (null != ehepartnerVorhanden) return ehepartnerVorhanden.Text;
                    }
                    return null;
                case "Foerderberechtigung":
                    {
                        var foerderberecht = BT_EhegatteFoerderungsberechtigt.Create(LebenProdukt);
                        if (null != foerderberecht) return foerderberecht.Text;
                    }
                    return null;
                case "Eigenbeitrag":
                case "EigenbeitragPartner":
                    // Both contribution keys get the same default value derived from the product.
                    return BT_Vorgabewert.GetVorgabeWert(LebenProdukt, false);
                default:
                    {
                        // Field keys "GebDatKind1" to "GebDatKindN" are matched against the number
                        // of the customer's children, and the 1-based suffix maps to a 0-based
                        // position. With 3 children, "GebDatKind2" resolves to position 1.
                        // Unmatched keys fall through to the base class.
                        int anzahlKinder = Daten.GetKinderZuPerson(Kunde.PartnerID).Count();
                        for (int anStelle = 1; anStelle <= anzahlKinder; anStelle++)
                        {
                            string fieldname = string.Format("{0}{1}", "GebDatKind", anStelle);
                            if (_erfassungInfo.Schluessel == fieldname) return GetGeburtsdatumKindImZulagenRechner(Kunde, anStelle - 1);
                        }
                    }
                    break;
            }
            return base.GetWertPerson(_erfassungInfo, _person);
        }

        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            switch (_erfassungInfo.Schluessel)
            {
                // Both keys return flags held on this calculator instead of values read from the
                // product.
                case "EinfacheGesundheitsfragenMitWartezeit":
                    return VereinfachteGesundheitsfragenGewuenscht;
                case "AltersvorsorgewirksameLeistungen":
                    return AvwlGewuenscht;
                default: return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
            }
        }

        /// <summary>
        /// MODUL ZULAGEN RENTEN
        /// <br /> Ermittelt den Wert, an welcher die Markierung des Sliders für den Beitrag mit maximaler Zulage platziert werden soll.
        /// </summary>
        /// <returns>Wert des Beitrags an der Markierung</returns>
        public decimal GetBeitragFuerMaxZulageSlidermarkierung()
        {
            // Without a start date the result stays 0 and is then raised to the minimum of 10.
            decimal result = 0;
            var produkt = LebenProdukt;
            if (produkt.Beginn_DateTime.HasValue)
            {
                var zuleistung = new BT_ZulagenRechner(Daten);
                // The subsidy calculator gets the start year and the requested payment mode, which
                // defaults to monthly when none is set.
                result = zuleistung.BeitragFuerMaxZulage(produkt.Beginn_DateTime.Value.Year, produkt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8, ZulagenDaten, false);
            }
            return GetMinMtlVorgabeWert(result);
        }

        private static decimal GetMinMtlVorgabeWert(decimal _ergebnis)
        {
            // Any result below 10, including 0 and negative values, becomes 10. For example, 7.5
            // gives 10 and 25 stays 25.
            if (_ergebnis < 10) _ergebnis = 10;
            return _ergebnis;
        }

        public decimal GetMaxWertFuerSlidermarkierung()
        {
            decimal result = 0;
            var produkt = LebenProdukt;
            var hauptberechtigt = ZulagenDaten;
            // The partner's annual contribution is fetched before the start-date check, even when
            // it ends up unused.
            var beitragAnnoPartner = GetBeitragAnnoPartner();
            var geschaeftsvorgang = Daten;
            if (produkt.Beginn_DateTime.HasValue)
            {
                var zulageSteuerNutz = new BT_ZulagenRechner(geschaeftsvorgang);
                // "Not eligible" is temporarily changed to "undetermined" for the tax calculation
                // and restored right after it, so the stored eligibility ends unchanged.
                bool bNichtFoerderberechtigt = false;
                if (null != hauptberechtigt)
                    if (hauptberechtigt.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.nichtFoerderberechtigt)
                    {
                        hauptberechtigt.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.unbestimmt;
                        bNichtFoerderberechtigt = true;
                    }

                result = zulageSteuerNutz.BeitragFuerMaxSteuer(produkt.Beginn_DateTime.Value.Year, produkt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8, hauptberechtigt,
                    false, beitragAnnoPartner);
                if (bNichtFoerderberechtigt)
                    hauptberechtigt.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.nichtFoerderberechtigt;
            }
            return GetMinMtlVorgabeWert(result);
        }

        public decimal GetEigenbeitragMtl()
        {
            decimal result = 0;
            var produkt = LebenProdukt;
            var hauptberechtigt = ZulagenDaten;
            var geschaeftsvorgang = Daten;
            // In tax-optimised mode the contribution comes from the combined maximum-subsidy and
            // maximum-tax calculation. This needs a customer and a start date, otherwise the
            // result is 0 before the minimum is applied.
            if (IstZulagenSteuerOptimiert)
            {
                if (null != KundeZulagenRente)
                {
                    if (produkt.Beginn_DateTime.HasValue)
                    {
                        var zulaSteuerNutz = new BT_ZulagenRechner(geschaeftsvorgang);
                        var beitragAnnoPartner = GetBeitragAnnoPartner();
                        result = zulaSteuerNutz.BeitragFuerMaxZulageMaxSteuer(produkt.Beginn_DateTime.Value.Year, produkt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8, hauptberechtigt, false, beitragAnnoPartner);
                    }
                }
            }
            else
                result = LebenElementarProduktHV.Beitrag.Sum(_b => _b.Betrag) ?? 0;

            return GetMinMtlVorgabeWert(result);
        }

        public int? GetKindFoerdHoechstAlter(int _anStelle)
        {
            // Returns null when there is no children list, when the position is at or beyond its
            // count, or when that entry is null.
            if (ZulagenDaten.Kinder != null && _anStelle < ZulagenDaten.Kinder.Count && ZulagenDaten.Kinder[_anStelle] != null)
            {
                return ZulagenDaten.Kinder[_anStelle].Foerderungshoechstalter;
            }
            else
                return null;
        }


        public int? GetKindFoerderungEndJahr(int _anStelle)
        {
            if (ZulagenDaten.Kinder != null && _anStelle < ZulagenDaten.Kinder.Count && ZulagenDaten.Kinder[_anStelle] != null)
            {
                // The end year is derived from the child entry with the help of the partner list.
                return ZulagenDaten.Kinder[_anStelle].FoerderungEndJahr(PartnerListe);
            }
            else
                return null;
        }

        public string GetKindZuordnung(int _anStelle)
        {
            // Returns null unless the child at that position has an assigned partner.
            if (ZulagenDaten.Kinder != null && _anStelle < ZulagenDaten.Kinder.Count && ZulagenDaten.Kinder[_anStelle] != null && ZulagenDaten.Kinder[_anStelle].Zuordnung != null)
            {
                string zuordnung = ZulagenDaten.Kinder[_anStelle].Zuordnung.PartnerID;
                // The assignment is compared by PartnerID, first with this calculator's customer
                // and then with the partner contract's customer. It returns the key for customer
                // or spouse, and null when neither matches.
                if (KundeZulagenRente != null && KundeZulagenRente.PartnerID == zuordnung)
                    return BT_KundePartnerInfo.Kunde.Schluessel;
                else if (BLPartnerVertrag != null)
                {
                    BT_Person ehegatte = BLPartnerVertrag.KundeZulagenRente;
                    if (ehegatte != null && ehegatte.PartnerID == zuordnung)
                        return BT_KundePartnerInfo.Ehegatte.Schluessel;
                }
            }
            return null;
        }

        protected internal BT_ErfassungsfeldInfo<bool?> GetArbeitskraftVersichertEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // The product is only checked for null and is not otherwise used.
            if (null == _lebenProdukt) return null;

            var efi = BT_LebenEfiFactory.BUZJNEfi;
            if (null != _voreinstellungen && _voreinstellungen.Count > 0)
            {
                // A preset with the same key as the factory field, if present and holding a
                // non-null bool, becomes the field's default value.
                var voreinstEfi = _voreinstellungen.Find(_efi => _efi.Schluessel == efi.Schluessel);
                bool? voreinstBool = null != voreinstEfi ? voreinstEfi.WertBool() : null;
                if (null != voreinstBool) efi.StandardWert = voreinstBool;
            }

            return efi;
        }
        #endregion

        #region Kinder

        protected internal DateTime? GetGeburtsdatumKindImZulagenRechner(BT_Partner _person, int _kindStelle)
        {
            // Finds the child at _kindStelle among _person's children, then looks for that child's
            // PartnerID among the customer's children. It returns that entry's birth date, or null
            // when the child is not one of the customer's.
            BT_Person[] kinderZuleistungsrechner = Daten.GetKinderZuPerson(_person.PartnerID).ToArray();
            var kinderVP = Daten.GetKinderZuPerson(Kunde.PartnerID);
            foreach (var kind in kinderVP)
            {
                if (kind.PartnerID == kinderZuleistungsrechner[_kindStelle].PartnerID)
                {
                    return kind.Geburtsdatum_DateTime;
                }
            }

            return null;
        }

        #endregion

        private bool DruckZentatorButtonFuerKundeGedrueckt { get; set; }

        private bool DruckZentatorButtonFuerEhegatteGedrueckt { get; set; }

        private bool IstPartnerBl { get; set; }

        public BT_ZulagenRenteRechner(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is set on the TAA before the logger's application name is taken from
            // it.
            _taa.Modulname = Modul.LV_ZulagenRente.ToString();
            Log4BT.Applikation = _taa.Modulname;
        }

        /// <summary>
        /// Prefers the policyholder, falls back to the insured person, and returns null when
        /// neither is set.
        /// </summary>
        private BT_Person KundeZulagenRente
        {
            get
            {
                if (null != VersicherungsNehmerAlsPerson) return VersicherungsNehmerAlsPerson;
                if (null != VersichertePerson) return VersichertePerson;
                return null;
            }
        }
    }
}
