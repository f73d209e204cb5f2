/*
 * Builds the input fields for the compact offer page of the basis pension calculator.
 * GetAngebotErfassungsfelder clears technical data on the application and applies product
 * defaults. It then fills one customer group with personal, income, partner and product fields,
 * and places four hidden detail subgroups between them using the Teil helpers. Fields are bound
 * through getter and setter delegates to the customer, the partner or the product. The product is
 * passed by ref, so setters can replace the method's local product variable. The income helpers
 * add fields only when a tax view is wanted, and self-employed persons get profit fields instead
 * of gross income fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.Global.Meldung;


using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// Returns a list whose first entry is the customer group; a debug group follows only when
        /// GetDebugButtonsFuerKompaktseite returns one.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false) {
            // Runs before any field is built or any default is applied.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            List<BT_ErfassungsfeldInfo> _gruppen = new List<BT_ErfassungsfeldInfo>();

            // Several later calls take this local by ref, so they see whatever their setters
            // assign to it; the LebenProdukt property itself is never reassigned in this method.
            BT_Produkt _lebenProdukt = this.LebenProdukt;

            // Product defaults are set before any product-bound field reads its value.
            SetzeVorgabenFuerAngebotReiter(_lebenProdukt);

            BT_Person _kunde;
            _kunde = this.KundeAlsPerson;

            // Gruppe "Kunde"
            BT_ErfassungsfeldInfo _gruppeKunde = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(this.Daten), false, _kunde);
            _gruppen.Add(_gruppeKunde);

            // The helper may return null, so the refresh flag is set only when a birth date field
            // was actually added.
            BT_ErfassungsfeldInfo<DateTime?> _efiGeburtsdatum = GeburtsdatumEfiHinzufuegen(_gruppeKunde, _kunde);
            if (_efiGeburtsdatum != null) {
                _efiGeburtsdatum.UpdateNoetig = true;
            }

            // The customer's occupational status field is added; its return value is not needed
            // here.
            BerufsstandEfiHinzufuegen(_gruppeKunde, _kunde, null, null, true);

            // für Steuerrechner die ggf. im Kundenobjekt abgelegten Daten übernehmen (wie GetGruppeKunde der
            // Angebot-Plus-Seite), auch bei individueller Vorgabe des Beitrags
            new BT_SteuerRechnerBasis(Daten).VorbelegungKorrekturBasisRechner(_lebenProdukt.Beginn_DateTime);

            // Einkommen Kunde
            EinkommenKundeEfisHinzufuegen(_gruppeKunde, _kunde);

            // The marital status field is bound only to the person object, and its key is then
            // used to attach the dependent conditions.
            BT_ErfassungsfeldInfo<string> _efiFamilienstand = BT_BasisOF.GetFamilienstandEfi(_kunde);
            if (_efiFamilienstand != null) {
                _efiFamilienstand.AddTo(_gruppeKunde, _kunde, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj, false);
                BT_LebenOF.FuegeBedingungenFuerFamilienstandHinzu(_gruppeKunde, _efiFamilienstand.Schluessel, _kunde);
            }

            BT_ErfassungsfeldInfo<DateTime?> _efiGeburtsdatumPartner;

            // Partner fields appear only for a married customer or one in a registered
            // partnership.
            if (_kunde.IstVerheiratet() || _kunde.IstInEingetragenerLebenspartnerschaft()) {
                // This check runs before EhegatteBzwLebenspartner is read below, which keeps the
                // order of the two calls fixed.
                PruefeObEhegatteBzwLebenspartnerVorhanden(_kunde);

                BT_Person _ehegatte = this.EhegatteBzwLebenspartner;

                _efiGeburtsdatumPartner = BT_LebenEfiFactory.GeburtsdatumPartnerEFI;

                _efiGeburtsdatumPartner.AnzeigeText = PasseAnzeigetextFuerDenLebenspartnerAn(_efiGeburtsdatumPartner.AnzeigeText, _kunde);
                // The partner's birth date is optional, unlike a mandatory field, but it still
                // triggers a refresh when it changes.
                _efiGeburtsdatumPartner.PflichtFeld = false;
                _efiGeburtsdatumPartner.UpdateNoetig = true;

                _efiGeburtsdatumPartner.AddTo(_gruppeKunde, _ehegatte, getWertPersonObj, setWertPersonObj, false);

                BT_ErfassungsfeldInfo<string> _efiBerufsstandPartner = BerufsstandEfiHinzufuegen(_gruppeKunde, _ehegatte, null, null, true, false, true);
                if (_efiBerufsstandPartner != null) {
                    // The label is first reset to a fixed text and then adapted, so the adaptation
                    // always starts from the same wording rather than whatever the helper set.
                    _efiBerufsstandPartner.AnzeigeText = "Stellung im Beruf Ehegatte";
                    _efiBerufsstandPartner.AnzeigeText = PasseAnzeigetextFuerDenLebenspartnerAn(_efiBerufsstandPartner.AnzeigeText, _kunde);
                }

                // Einkommen Ehegatte bzw. Partner einer Lebenspartnerschaft
                EinkommenEhegatteEfisHinzufuegen(_gruppeKunde, _ehegatte);
            }

            // Anzahl Kinder
            if (IstSteuerlicheBetrachtungGewuenscht) {
                // The number of children is asked only in the tax view, with 0 passed as the start
                // value.
                BT_LebenEfiFactory.AnzahlKinderEFI.AddTo(_gruppeKunde, _kunde, getWertPersonObj, 0, setWertPersonObj, false);
            }

            // Erste Gruppe "Details für Angebot"
            GruppeDetailsFuerAngebotKompaktTeilEinsHinzufuegen(_gruppeKunde, _lebenProdukt);

            // Gesellschaft wählen
            GesellschaftEfiHinzufuegen(_gruppeKunde, _lebenProdukt, VoreinstellungenEfiListe);

            // ggf. Versicherungsbeginn
            BT_ErfassungsfeldInfo<DateTime?> _efiVersicherungsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
            // The insurance start field is added only when GetVersicherungsbeginnEFI returns one,
            // and it reads and writes through the product's coverage data.
            if (_efiVersicherungsbeginn != null) {
                _efiVersicherungsbeginn.AddToMitRefLebenProdukt(_gruppeKunde, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            // The care option field receives the product by ref and can replace the local product.
            PflegeOptionEfiHinzufuegen(_gruppeKunde, ref _lebenProdukt, VoreinstellungenEfiListe);

            // Produktlinie
            BT_ErfassungsfeldInfo<string> _efiProduktlinie = GetProduktlinieEfi(_lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);
            // A product line field is optional here and is added only when one is returned for the
            // current product and presets.
            if (_efiProduktlinie != null) {
                _efiProduktlinie.AddToMitRefLebenProdukt(_gruppeKunde, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(_gruppeKunde, _lebenProdukt, VoreinstellungenEfiListe);

            BeitragsgarantieStufeEfiHinzufuegen(_gruppeKunde, _lebenProdukt, VoreinstellungenEfiListe);

            TodesfallschutzBasisRenteEfiHinzufuegen(_gruppeKunde, _lebenProdukt, VoreinstellungenEfiListe);

            // The second hidden subgroup comes after the guarantee and death benefit fields and
            // holds only the tariff level field.
            GruppeDetailsFuerAngebotKompaktTeilZweiHinzufuegen(_gruppeKunde, _lebenProdukt);

            // The payment frequency field takes the product by ref, like the other fields that can
            // change it.
            ZahlweiseEfiHinzufuegen(_gruppeKunde, ref _lebenProdukt, VoreinstellungenEfiListe);

            // Optimierung
            OptimierungBasisRenteEfiHinzufuegen(_gruppeKunde, ref _lebenProdukt);

            // The third hidden subgroup holds the Vorgabe choice; it is added before the value
            // field that depends on that choice.
            GruppeDetailsFuerAngebotKompaktTeilDreiHinzufuegen(_gruppeKunde, _lebenProdukt);

            // Vorgabe
            BT_ErfassungsfeldInfo<decimal?> _efiWert = VorgabewertEfiBasisRenteHinzu(ref _lebenProdukt, _gruppeKunde);
            // The value field returned here is kept so the tax-financed preset can be applied to
            // it at the end.
            BT_ErfassungsfeldInfo<int?> _efiVersichertBisAlter = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe);
            if (_efiVersichertBisAlter != null) {
                _efiVersichertBisAlter.AddToMitRefLebenProdukt(_gruppeKunde, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            GruppeDetailsFuerAngebotKompaktTeilVierHinzufuegen(_gruppeKunde, _lebenProdukt);

            // This runs after every subgroup is built, so the preset acts on the final value
            // field.
            SteuerfinanziertenVorgabewertSetzen(_efiWert);

            // Worked case: if the mode is not DumpingUeberZillmermodell, the flag is true, but a
            // user with the Button_WeitereEingabenAusblenden right turns it back to false. With no
            // current user, the right is not checked and the mode alone decides.
            bool _zeigeWeitereEingabenAusblenden = (TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.DumpingUeberZillmermodell);
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Button_WeitereEingabenAusblenden)) {
                _zeigeWeitereEingabenAusblenden = false;
            }
            // The button row goes inside the customer group, not into the top-level list.
            BT_ErfassungsfeldInfo _buttonZeile = BT_BasisOF.GetButtonZeile(this.AktuellerBenutzer, true, _zeigeWeitereEingabenAusblenden);
            if (_buttonZeile != null) {
                _gruppeKunde.Add(_buttonZeile);
            }

            // The debug buttons form a separate top-level group after the customer group.
            BT_ErfassungsfeldInfo _debugButtons = GetDebugButtonsFuerKompaktseite();
            if (_debugButtons != null) {
                _gruppen.Add(_debugButtons);
            }

            return _gruppen;
        }

        /// <summary>
        /// Like the other parts, this subgroup comes from the factory, is marked invisible and gets
        /// a part suffix on its label. Unlike parts 2 to 4, it keeps its factory key.
        /// GruppeNurBeiEntwicklersichtAnzeigen runs after the group is added to its parent.
        /// </summary>
        private void GruppeDetailsFuerAngebotKompaktTeilEinsHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt) {
            BT_ErfassungsfeldInfo _gruppeDetailsKunde = BT_LebenEfiFactory.GruppeDetailsKunde;
            _gruppeDetailsKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            _gruppeDetailsKunde.AnzeigeText += " Teil 1";

            // The company field is added here again, in addition to the one in the customer group.
            GesellschaftEfiHinzufuegen(_gruppeDetailsKunde, _lebenProdukt, VoreinstellungenEfiListe);

            _gruppe.Add(_gruppeDetailsKunde);
            GruppeNurBeiEntwicklersichtAnzeigen(_gruppeDetailsKunde, _lebenProdukt);
        }

        private void GruppeDetailsFuerAngebotKompaktTeilZweiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt) {
            BT_ErfassungsfeldInfo _gruppeDetailsKunde = BT_LebenEfiFactory.GruppeDetailsKunde;
            _gruppeDetailsKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            _gruppeDetailsKunde.AnzeigeText += " Teil 2";
            // Each part sets its own key, so parts 2 to 4 do not share the factory key.
            _gruppeDetailsKunde.Schluessel = "GruppeDetailsKundeTeilZwei";

            // The ref here only rebinds this method's parameter; the caller's local product in
            // GetAngebotErfassungsfelder is not affected.
            TarifstufeEfiHinzufuegen(_gruppeDetailsKunde, ref _lebenProdukt);

            _gruppe.Add(_gruppeDetailsKunde);
            GruppeNurBeiEntwicklersichtAnzeigen(_gruppeDetailsKunde, _lebenProdukt);
        }

        private void GruppeDetailsFuerAngebotKompaktTeilDreiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt) {
            BT_ErfassungsfeldInfo _gruppeDetailsKunde = BT_LebenEfiFactory.GruppeDetailsKunde;
            _gruppeDetailsKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            _gruppeDetailsKunde.AnzeigeText += " Teil 3";
            _gruppeDetailsKunde.Schluessel = "GruppeDetailsKundeTeilDrei";

            VorgabeEfiHinzufuegen(_gruppeDetailsKunde, _lebenProdukt);

            _gruppe.Add(_gruppeDetailsKunde);
            // Parts 3 and 4 pass the extra true flag, while parts 1 and 2 use the default.
            GruppeNurBeiEntwicklersichtAnzeigen(_gruppeDetailsKunde, _lebenProdukt, true);
        }

        private void GruppeDetailsFuerAngebotKompaktTeilVierHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt) {
            BT_ErfassungsfeldInfo _gruppeDetailsKunde = BT_LebenEfiFactory.GruppeDetailsKunde;
            _gruppeDetailsKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            _gruppeDetailsKunde.AnzeigeText += " Teil 4";
            _gruppeDetailsKunde.Schluessel = "GruppeDetailsKundeTeilVier";

            RentenbeginnVersichertBisAlterDauerUndBzdEfisHinzufuegen(_gruppeDetailsKunde, ref _lebenProdukt);

            RentengarantiezeitEfiHinzufuegen(_gruppeDetailsKunde, ref _lebenProdukt, VoreinstellungenEfiListe);

            DynamikEfisHinzufuegen(_gruppeDetailsKunde, ref _lebenProdukt, VoreinstellungenEfiListe, true);

            // A complete group is built, but only its child fields are copied into part 4, and the
            // wrapper group is dropped.
            BT_ErfassungsfeldInfo _ueberschuesseInGarantierteLeistungIntegriert = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt,
                                                                                                                VoreinstellungenEfiListe,
                                                                                                                false, false, false);
            if (_ueberschuesseInGarantierteLeistungIntegriert != null) {
                _gruppeDetailsKunde.KindInfos.AddRange(_ueberschuesseInGarantierteLeistungIntegriert.KindInfos);
            }

            _gruppe.Add(_gruppeDetailsKunde);
            GruppeNurBeiEntwicklersichtAnzeigen(_gruppeDetailsKunde, _lebenProdukt, true);
        }

        /// <summary>
        /// Adds nothing when there is no tax view or when no occupational status can be created for
        /// the customer.
        /// </summary>
        private void EinkommenKundeEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _kunde) {
            if (!IstSteuerlicheBetrachtungGewuenscht) {
                return;
            }

            BT_BerufsstandInfo _berufsstand = BT_BerufsstandInfo.Create(_kunde);
            if (_berufsstand == null) {
                return;
            }

            // Non-self-employed customers get one gross annual income field and the method
            // returns. Because of the early return above, the PflichtFeld value is always true at
            // this point.
            if (!_kunde.IstSelbststaendig()) {
                BT_ErfassungsfeldInfo<decimal?> _efiEinkommen = BT_LebenEfiFactory.EinkommenBruttoJahrEFI;
                _efiEinkommen.UpdateNoetig = true;
                _efiEinkommen.PflichtFeld = IstSteuerlicheBetrachtungGewuenscht;
                // With this tariff access the field is hidden and set to 0, and 0 is written to
                // the customer, replacing any stored income.
                if (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BasisRenteJährlichesBruttoeinkommenAusblenden, AktuellerBenutzer)) {
                    _efiEinkommen.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                    _efiEinkommen.Wert = 0m;
                    _kunde.SetEinkommenBruttoJahr(_efiEinkommen.Wert, null);
                }
                _efiEinkommen.AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj, false);
                return;
            }

            // Selbstständige geben den Gewinn vor Steuer an
            BT_ErfassungsfeldInfo<decimal?> _efiGewinn = new BT_ErfassungsfeldInfo<decimal?>() {
                Schluessel = "EinkommenBruttoJahr",
                AnzeigeText = "Jährlicher Gewinn vor Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                UpdateNoetig = true,
                PflichtFeld = IstSteuerlicheBetrachtungGewuenscht
            };
            // The profit field reuses the key EinkommenBruttoJahr; only one of the two income
            // fields is added per call.
            _efiGewinn.AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj, false);

            // Only the two self-employed categories that pay statutory pension insurance (GRV) or
            // into a professional pension fund (Versorgungswerk) also get a field for annual
            // contributions. Other self-employed customers get the profit field alone.
            if (_berufsstand.Schluessel == BT_BerufsstandInfo.SelbststaendigerGrvPflichtig.Schluessel ||
                _berufsstand.Schluessel == BT_BerufsstandInfo.SelbststaendigerVersorgungswerk.Schluessel) {
                BT_ErfassungsfeldInfo<decimal?> _efiBeitragGrv = new BT_ErfassungsfeldInfo<decimal?>() {
                    Schluessel = "BeitragGrvVersorgungswerkJahr",
                    AnzeigeText = "Jährliche Beiträge zur GRV/Versorgungswerk",
                    AnzeigeFormat = "#,##0",
                    Einheit = "EUR",
                    UpdateNoetig = true,
                    PflichtFeld = IstSteuerlicheBetrachtungGewuenscht
                };
                _efiBeitragGrv.AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj, false);
            }
        }

        /// <summary>
        /// Mirrors the customer version with Partner-suffixed keys and labels adapted for a life
        /// partner. The two self-employed fields are optional, while the employee income field is
        /// mandatory in the tax view.
        /// </summary>
        private void EinkommenEhegatteEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _ehegatte) {
            if (!IstSteuerlicheBetrachtungGewuenscht) {
                return;
            }

            BT_BerufsstandInfo _berufsstand = BT_BerufsstandInfo.Create(_ehegatte);
            if (_berufsstand == null) {
                return;
            }

            if (!_ehegatte.IstSelbststaendig()) {
                BT_ErfassungsfeldInfo<decimal?> _efiEinkommen = BT_LebenEfiFactory.EinkommenBruttoJahrPartnerEFI;
                _efiEinkommen.AnzeigeText = "Jährliches Bruttoeinkommen Ehegatte";
                _efiEinkommen.AnzeigeText = PasseAnzeigetextFuerDenLebenspartnerAn(_efiEinkommen.AnzeigeText, _ehegatte);
                _efiEinkommen.UpdateNoetig = true;
                _efiEinkommen.PflichtFeld = IstSteuerlicheBetrachtungGewuenscht;
                _efiEinkommen.AddTo(_gruppe, _ehegatte, getWertPersonObj, setWertPersonObj, false);
                return;
            }

            BT_ErfassungsfeldInfo<decimal?> _efiGewinn = new BT_ErfassungsfeldInfo<decimal?>() {
                Schluessel = "EinkommenBruttoJahrPartner",
                AnzeigeText = "Jährlicher Gewinn vor Steuer Ehegatte",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                UpdateNoetig = true,
                PflichtFeld = false
            };
            _efiGewinn.AnzeigeText = PasseAnzeigetextFuerDenLebenspartnerAn(_efiGewinn.AnzeigeText, _ehegatte);
            _efiGewinn.AddTo(_gruppe, _ehegatte, getWertPersonObj, setWertPersonObj, false);

            if (_berufsstand.Schluessel == BT_BerufsstandInfo.SelbststaendigerGrvPflichtig.Schluessel ||
                _berufsstand.Schluessel == BT_BerufsstandInfo.SelbststaendigerVersorgungswerk.Schluessel) {
                BT_ErfassungsfeldInfo<decimal?> _efiBeitragGrv = new BT_ErfassungsfeldInfo<decimal?>() {
                    Schluessel = "BeitragGrvVersorgungswerkJahrPartner",
                    AnzeigeText = "Jährliche Beiträge zur GRV/Versorgungswerk",
                    AnzeigeFormat = "#,##0",
                    Einheit = "EUR",
                    UpdateNoetig = true,
                    PflichtFeld = false
                };
                _efiBeitragGrv.AddTo(_gruppe, _ehegatte, getWertPersonObj, setWertPersonObj, false);
            }
        }

        /// <summary>
        /// The choice list is built from the product and from whether a premium deposit is allowed.
        /// The default is the first entry; a user right switches it to BU-Rente. A tax-financed
        /// pension writes BruttoBeitrag into the product and makes the field display-only.
        /// </summary>
        private void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt) {
            List<BT_AuswahlEintrag<string>> _vorgabeListe = BT_VorgabeArtInfo.VorgabeListeLebenBasisRente(_lebenProdukt, BeitragsdepotErlaubt(_lebenProdukt, null)).ToList();

            BT_ErfassungsfeldInfo<string> _efiVorgabe = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("VorgabeArt", "Vorgabe", _vorgabeListe);
            if (_vorgabeListe.Count > 0) {
                _efiVorgabe.StandardWert = _vorgabeListe.FirstOrDefault().Schluessel;
            }

            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_VorgabeBURenteVorbelegen)) {
                _efiVorgabe.StandardWert = BT_VorgabeArtInfo.BURente.Schluessel;
            }

            if (IstSteuerfinanzierteBasisRente) {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
                _efiVorgabe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // BU-Rente nur innerhalb der Altersgrenzen anbieten
            int _eintrittsalter = EintrittsalterVp(_lebenProdukt);
            // An entry age of 0 or less skips the filter. An age above GRENZE_55 or below
            // GRENZE_14 removes BU-Rente from the choices.
            if (_eintrittsalter > 0 && (_eintrittsalter > GRENZE_55 || _eintrittsalter < GRENZE_14)) {
                _efiVorgabe.AuswahlListe.RemoveAll(_e => _e.Schluessel == BT_VorgabeArtInfo.BURente.Schluessel);
                if (Equals(_efiVorgabe.StandardWert, BT_VorgabeArtInfo.BURente.Schluessel)) {
                    // If BU-Rente was the default, the first remaining entry takes its place; with
                    // no entries left, the default becomes null.
                    _efiVorgabe.StandardWert = _efiVorgabe.AuswahlListe.Count > 0 ? _efiVorgabe.AuswahlListe.FirstOrDefault().Schluessel : null;
                }
                // The changed default is written into the product at once, so the product does not
                // keep a removed choice.
                setWertInVersicherungsschutz(_efiVorgabe, ref _lebenProdukt);
            }

            if (IstVoreinstellungBl) {
                // In the preset BL mode the field is hidden but is still added and bound to the
                // product.
                _efiVorgabe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            _efiVorgabe.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }
    }
}
