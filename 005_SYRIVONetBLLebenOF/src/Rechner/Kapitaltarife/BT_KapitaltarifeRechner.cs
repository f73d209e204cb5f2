/*
 * Builds the entry-field trees (BT_ErfassungsfeldInfo) for the capital-tariff life calculator's
 * tabs and writes submitted values back into the BiPRO product, the person data and the preset
 * data. Two builders drive the offer tabs: GetAngebotErfassungsfelder builds the compact tab and
 * GetAngebotPlusErfassungsfelder builds the extended one. GetTabErfassungsfeld chooses a page by
 * tab key, and SetWert sends each submitted group by its key to the matching setter. Three lazily
 * created instances of the same class, flagged with IstVoreinstellungBl, hold the preset products
 * for output, capital and VWL. Their VoreinstellungenEfiListe supplies default values for the live
 * fields, and GetAktuelleVoreinstellungsEfiListe picks the list that fits the current main
 * element. Fields are attached with AddToMitRefLebenProdukt, which takes the product by ref, so
 * builders read the main element again after such calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using Unfall;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using Strings = SYRIVO.Net.BL.LebenOF.BT_LebenErfassungsfeldSchluessel;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Kapitaltarife
{
    /// <summary>
    /// Besides serving the live offer, instances of this class also act as preset calculators. When
    /// IstVoreinstellungBl is set, several builders return early or mark their fields NurAnzeige:
    /// the Vorgabe combo, the Vorgabewert field, the BUZ field, the VWL flag and the end-age and
    /// duration fields.
    /// </summary>
    public class BT_KapitaltarifeRechner : BT_LebenOF
    {
        #region  #### Membervariablen ####
        /// <summary>
        /// Lazily created by RechnerFuerVoreinstellungen. Backs the output-settings preset group
        /// (GruppeAngebotsausgabe), and its LebenProdukt and TAA receive those values.
        /// </summary>
        private BT_KapitaltarifeRechner m_rechnerFuerVoreinstellungen;
        /// <summary>
        /// Lazily created by RechnerFuerVoreinstellungenKapital. Its product holds the capital-LV
        /// presets, and its VoreinstellungenEfiListe supplies defaults whenever the live main
        /// element is not VWL.
        /// </summary>
        private BT_KapitaltarifeRechner m_rechnerFuerVoreinstellungenKapital;
        /// <summary>
        /// Lazily created by RechnerFuerVoreinstellungenVWL. Its main element gets the
        /// VWLUmwandlungLV attribute once at creation, and its preset list is used when the live
        /// main element reports IstVWL.
        /// </summary>
        private BT_KapitaltarifeRechner m_rechnerFuerVoreinstellungenVwl;
        #endregion


        #region  #### Abschnitt Angebot ####
        /// <summary>
        /// Builds the compact offer tab as a single expander group. Parts one to five and the
        /// single fields are added in a fixed order, so later fields see product changes made
        /// through earlier ref calls. Only the Vorgabewert field receives _pruefen here. The result
        /// holds the expander and, when GetDebugButtonsFuerKompaktseite returns one, a debug entry.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // Alle Felder liegen in dem vertikalen Reiter (Akkordion) TabAngebot
            // Diese sind moeglicherweise in Tabcontrols (horizontalen Reitern) verschachtelt
            // Die Schluessel duerfen nur fuer die Bestueckung der Akkordion Reiter verwendet werden
            // Der Schluessel muss fest sein "TabAngebot"
            // Keinesfalls duerfen Tabcontrols in die Liste geschrieben werden

            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // Top-level result: the expander group first, then the optional debug group.
            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            BT_Elementarprodukt hv = LebenElementarProduktHV;
            BT_Produkt lebenProdukt = LebenProdukt;

            // Writes Einzeltarif and BruttoBeitrag into the product before any field is built, so
            // every build of the compact tab starts from a single tariff and gross-premium
            // Vorgabe.
            SetVorgabenFuerAngebotReiter(lebenProdukt);

            BT_Person person = VersichertePerson;

            BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

            GeburtsdatumEfiHinzufuegen(gruppe, person);

                // Part one holds the company selection. It adds nothing when the product has no
                // main element.
                GruppeDetailsFuerRechnerReiterTeilEinsHinzu(gruppe, lebenProdukt);

                BT_ErfassungsfeldInfo<DateTime?> efiVersicherungsbeginn = GetVersicherungsbeginnEFI(lebenProdukt);
                if (efiVersicherungsbeginn != null)
                {
                    // The product is passed by ref, so if the field's getter or setter wiring
                    // replaces the product reference, the fields that follow use the new one.
                    efiVersicherungsbeginn.AddToMitRefLebenProdukt(gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                BT_ErfassungsfeldInfo<bool?> efiVwlJn = GetVermoegenswirksameLeistungenJNEfi(lebenProdukt);
                if (efiVwlJn != null)
                {
                    efiVwlJn.AddToMitRefLebenProdukt(gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                // hv is read again after the start-date and VWL fields were attached through ref.
                // This makes the preset list chosen next (VWL or capital) match the product's
                // current main element.
                hv = lebenProdukt.GetHauptVersicherung();

                List<BT_ErfassungsfeldInfo> aktuelleVoreinstellungsEfiListe = GetAktuelleVoreinstellungsEfiListe(hv);
                // Produktlinie takes its default from the matching preset list and its choices
                // from the live product, the preset data and the user.
                BT_ErfassungsfeldInfo<string> efiKlvProduktlinie = GetKlvProduktlinieEfi(lebenProdukt, aktuelleVoreinstellungsEfiListe, Voreinstellungsdaten, AktuellerBenutzer);
                if (efiKlvProduktlinie != null)
                {
                    efiKlvProduktlinie.AddToMitRefLebenProdukt(gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                List<BT_ErfassungsfeldInfo> voreinstellungenEfiListe = GetAktuelleVoreinstellungsEfiListe(hv);
                // Variante takes its default from the preset list when one is stored there,
                // otherwise from BT_KapitaltarifeVarianteInfo.GetStandardWert.
                VarianteEfiHinzufuegen(gruppe, lebenProdukt, voreinstellungenEfiListe);

                // Read again because the Variante field may have changed which element
                // GetHauptVersicherung returns; the end-age and duration checks below use this hv.
                hv = lebenProdukt.GetHauptVersicherung();

                // Part two holds only the Tarifstufe field under the key
                // GruppeDetailsKundeTeilZwei.
                GruppeDetailsFuerRechnerReiterTeilZweiHinzu(gruppe, lebenProdukt);

                ZahlweiseEfiHinzufuegen(gruppe, ref lebenProdukt);

                // Part four holds the Vorgabe combo. In preset mode VorgabeEfiHinzufuegen returns
                // without a field, and the group is added empty.
                GruppeDetailsFuerRechnerReiterTeilVierHinzu(gruppe, lebenProdukt);
                // The amount field is labelled "Bruttobeitrag" to match the gross-premium Vorgabe
                // written at the start. _updateNoetig keeps its default false here.
                VorgabeWertEfiHinzufuegen(gruppe, ref lebenProdukt, _pruefen, "Bruttobeitrag");

                BT_ErfassungsfeldInfo<int?> efiBisAlter = GetVersichertBisAlterEfi(lebenProdukt, aktuelleVoreinstellungsEfiListe, AktuellerBenutzer);
                if (efiBisAlter != null)
                {
                    // beim Laden Endalter auf 85 setzen bei lebenslager Dauer,
                    // hat sich bei Kundentest als sinnvoll herausgestellt
                    if (hv.IstLebenslangerTarif())
                    {
                        AktualisiereEndalterDerHV(85, lebenProdukt);
                    }

                    // On the compact tab the end age is read-only in any of four cases: the end
                    // age or duration is not permitted, this is a preset calculator, the tariff is
                    // a risk or death-benefit tariff, or it is VWL. The Angebot plus tab checks
                    // only the first condition.
                    if (!BT_EndalterDauerHV.EndalterDauerErlaubt(hv) ||
                        IstVoreinstellungBl ||
                        hv.IstRisikoOderTodesfallversicherung() ||
                        hv.IstVWL())
                    {
                        efiBisAlter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    efiBisAlter.AddToMitRefLebenProdukt(gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                BT_ErfassungsfeldInfo<int?> efiDauer = GetDauerEfi(lebenProdukt, AktuellerBenutzer);
                if (efiDauer != null)
                {
                    // Duration follows the same rule as the end age, except that risk or
                    // death-benefit tariffs stay editable here.
                    if (!BT_EndalterDauerHV.EndalterDauerErlaubt(hv) ||
                        IstVoreinstellungBl ||
                        hv.IstVWL())
                    {
                        efiDauer.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    efiDauer.AddToMitRefLebenProdukt(gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                // Part five takes the dynamics fields and the surplus or investment children. It
                // adds nothing when there is no main element.
                GruppeDetailsFuerRechnerReiterTeilFuenfHinzu(gruppe, lebenProdukt);

                // The third argument is true only while TAA.Berechnungsmodus is Kunde, so the
                // button row depends on the current calculation mode.
                BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true,
                    TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.Kunde);
                if (buttonZeile != null)
                {
                    gruppe.Add(buttonZeile);
                }

            erfassungsfelder.Add(gruppe);

            // Debug buttons are optional. A null result leaves the list with just the expander.
            BT_ErfassungsfeldInfo debug = GetDebugButtonsFuerKompaktseite();
            if (debug != null)
            {
                erfassungsfelder.Add(debug);
            }

            return erfassungsfelder;
        }

        /// <summary>
        /// Fügt dem übergebenen BT_ErfassungsfeldInfo (_gruppe) eine Gruppe mit der Gesellschaftsauswahl hinzu.
        /// </summary>
        /// <param name="_gruppe">BT_ErfassungsfeldInfo, dem die Felder hinzugefügt werden sollen.</param>
        /// <param name="_lebenProdukt">BiPRO Produkt, es muss eine Hauptversicherung gesetzt sein.</param>
        private void GruppeDetailsFuerRechnerReiterTeilEinsHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // The product and main-element guards return without adding anything, so part one
            // disappears instead of failing.
            if (_lebenProdukt == null)
            {
                return;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Each part starts from the factory's GruppeDetailsKunde entry, shown without an
            // expander, and gets a " Teil n" suffix. Part one keeps the factory key, while parts
            // two, four and five overwrite Schluessel with their own keys.
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            gruppe.AnzeigeText += " Teil 1";

            List<BT_ErfassungsfeldInfo> aktuelleVoreinstellungsEfiListe = GetAktuelleVoreinstellungsEfiListe(hv);
            // The company field also draws its default from the preset list that matches the main
            // element.
            GesellschaftEfiHinzufuegen(gruppe, _lebenProdukt, aktuelleVoreinstellungsEfiListe);

            _gruppe.Add(gruppe);
            // The group is added to the parent first and then passed to
            // GruppeNurBeiEntwicklersichtAnzeigen together with the product.
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt);
        }

        private void GruppeDetailsFuerRechnerReiterTeilZweiHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            gruppe.AnzeigeText += " Teil 2";
            gruppe.Schluessel = "GruppeDetailsKundeTeilZwei";
            // _lebenProdukt is a by-value parameter here, so the ref only reaches this local copy,
            // not the caller's variable.
            TarifstufeEfiHinzufuegen(gruppe, ref _lebenProdukt);

            _gruppe.Add(gruppe);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt);
        }

        private void GruppeDetailsFuerRechnerReiterTeilVierHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            gruppe.AnzeigeText += " Teil 4";
            gruppe.Schluessel = "GruppeDetailsKundeTeilVier";
            // In preset mode no combo is added, but the empty part-four group is still attached.
            VorgabeEfiHinzufuegen(gruppe, ref _lebenProdukt);
            _gruppe.Add(gruppe);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt);
        }

        private void GruppeDetailsFuerRechnerReiterTeilFuenfHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            gruppe.AnzeigeText += " Teil 5";
            gruppe.Schluessel = "GruppeDetailsKundeTeilFuenf";

            List<BT_ErfassungsfeldInfo> aktuelleVoreinstellungsEfiListe = GetAktuelleVoreinstellungsEfiListe(hv);
            // The final true is the flag this tab passes to DynamikEfisHinzufuegen.
            // VersicherungsschutzEfisHinzufuegen calls the same method without it.
            DynamikEfisHinzufuegen(gruppe, ref _lebenProdukt, aktuelleVoreinstellungsEfiListe, true);

            // The surplus or investment children are merged flat into part five instead of being
            // nested as their own group. The three false flags match those used for the preset
            // groups.
            BT_ErfassungsfeldInfo ueberschuss = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, aktuelleVoreinstellungsEfiListe,
                    false, false, false);
            if (ueberschuss != null)
            {
                gruppe.KindInfos.AddRange(ueberschuss.KindInfos);
            }
            _gruppe.Add(gruppe);
            // Only part five passes the extra true to GruppeNurBeiEntwicklersichtAnzeigen.
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt, true);
        }

        

        #endregion


        #region  #### Konstruktoren ####
        public BT_KapitaltarifeRechner(BT_TAA _taa) : base(_taa)
        {
            // The module name is stored on the passed TAA, and the logger's application is set
            // from it, so logging after construction carries the LV_Kapitaltarife name.
            _taa.Modulname = Modul.LV_Kapitaltarife.ToString();
            Log4BT.Applikation = _taa.Modulname;
        }
        #endregion


        #region  #### Properties ####

        /// <summary>
        /// Creates the preset calculator on first access and flags it IstVoreinstellungBl. Later
        /// calls return the same instance, but AktuellerBenutzer is copied on every get so the
        /// preset calculator follows the current user.
        /// </summary>
        public BT_KapitaltarifeRechner RechnerFuerVoreinstellungen
        {
            get
            {
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateKapitaltarifeRechner();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }

        /// <summary>
        /// Same lazy pattern, for capital presets. Its LebenProdukt is also the product against
        /// which AngebotPlusNotwendig and the SH preset check read their data.
        /// </summary>
        public BT_KapitaltarifeRechner RechnerFuerVoreinstellungenKapital
        {
            get
            {
                if (m_rechnerFuerVoreinstellungenKapital == null)
                {
                    m_rechnerFuerVoreinstellungenKapital = BT_LebenFactory.CreateKapitaltarifeRechner();
                    m_rechnerFuerVoreinstellungenKapital.IstVoreinstellungBl = true;
                }
                m_rechnerFuerVoreinstellungenKapital.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungenKapital;
            }
        }

        /// <summary>
        /// Same lazy pattern, but the VWL conversion attribute is added only when the instance is
        /// created, so it is not added again on later calls.
        /// </summary>
        public BT_KapitaltarifeRechner RechnerFuerVoreinstellungenVWL
        {
            get
            {
                if (m_rechnerFuerVoreinstellungenVwl == null)
                {
                    m_rechnerFuerVoreinstellungenVwl = BT_LebenFactory.CreateKapitaltarifeRechner();
                    m_rechnerFuerVoreinstellungenVwl.LebenElementarProduktHV.ProduktAttributHinzufuegen(
                        BT_ST_Produktattribut.VWLUmwandlungLV);
                    m_rechnerFuerVoreinstellungenVwl.IstVoreinstellungBl = true;
                }
                m_rechnerFuerVoreinstellungenVwl.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungenVwl;
            }
        }
        #endregion

        #region  #### Methoden ####

        /// <summary>
        /// Builds a single page by tab key: Allgemein, Ausgabe, Antrag and Abschluss are handled
        /// here, and any other key goes to the base class. Only the Antrag page is marked
        /// ExpanderAufklappen.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                BT_ErfassungsfeldInfo efiSeite;
                switch (_tabSchluessel)
                {
                    case Strings.Allgemein:
                        efiSeite = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = _tabSchluessel,
                            KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                        };
                        break;
                    case Strings.Ausgabe:
                        efiSeite = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = _tabSchluessel,
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                        break;
                    case Strings.Antrag:
                        efiSeite = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = _tabSchluessel,
                            Kennzeichen = BT_Kennzeichen.ExpanderAufklappen,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                        break;
                    case Strings.Abschluss:
                        efiSeite = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = _tabSchluessel,
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };
                        break;
                    default:
                        efiSeite = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
                        break;
                }

                // A null page can only come from the base class. The ArgumentException thrown here
                // is caught by this method's own catch, logged and re-thrown as
                // ApplicationException, so callers see it as the inner exception.
                if (efiSeite == null)
                {
                    throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.Kapitaltarife.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                }

                return efiSeite;
            }
            catch (Exception ex)
            {
                // Any failure, including the unknown-key case above, is first logged in the GUI
                // area and then wrapped.
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.GUI, ex);
                throw new ApplicationException("Es ist ein unerwarteter Fehler in der Methode GetTabErfassungsfeld aufgetreten.", ex);
            }
        }

        /// <summary>
        /// Returns null, so no field is added, when the product is missing, when the product
        /// reports IstNbl, or when the tariff access L_KeineVwl is present. Otherwise the field is
        /// mandatory, defaults to false and triggers an update when changed.
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> GetVermoegenswirksameLeistungenJNEfi(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) 
                return null;

            if (_lebenProdukt.IstNbl() || IstTarifVorhanden(BT_Tarifezugriff.L_KeineVwl))
            {
                return null;
            }

            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "VwlJN",
                AnzeigeText = "Vermögenswirksame Leistungen (VWL)",
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = false // default: false
            };

            // In preset mode the VWL flag is shown but cannot be edited, because each preset
            // calculator's product type is set by how it was created.
            if (IstVoreinstellungBl)
            {
                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            return efi;
        }

        /// <summary>
        /// Builds the optional Produktlinie combo. Its choices come from
        /// BT_KapitaltarifeProduktlinieInfo for the product, the preset data and the user, and its
        /// default comes from the given preset list.
        /// </summary>
        protected BT_ErfassungsfeldInfo<string> GetKlvProduktlinieEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten, IBT_Benutzer _aktuellerBenutzer = null)
        {
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            var efi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "KapitaltarifeProduktlinie",
                AnzeigeText = "Produktlinie",
                PflichtFeld = false,
                UpdateNoetig = true
            };

            // Outside preset mode, the field is disabled unless the right
            // L_KeinPDFButtonBeiProduktlinie is present. In preset mode it stays enabled.
            if (!IstVoreinstellungBl && !IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
            {
                efi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }

            efi.AuswahlListe = BT_KapitaltarifeProduktlinieInfo.Liste(_lebenProdukt, _voreinstellungsdaten, _aktuellerBenutzer).ToList();
            
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

            List<IBT_Meldung> meldungsliste = new List<IBT_Meldung>();

            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // When the main element has a co-insured person, a hint about the restriction for
            // joint lives is attached. This is the only message this method creates, so the list
            // holds at most one entry.
            if (hv.MitversichertePerson != null)
            {
                meldungsliste.Add(meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.FehlerVertragsdatenNichtKonsistent, Resources.HinweisEinschraenkungVerbundeneLeben));
            }

            if (meldungsliste.Count > 0)
            {
                efi.AddMeldung(meldungsliste.FirstOrDefault());
            }

            return efi;
        }

        /// <summary>
        /// Returns at once on a null or empty list. Each top-level group gets its parent links and
        /// is sent by key to its setter, and unknown keys are ignored. After all groups, a
        /// BT_BasisOF over Daten receives the complete list with LebenProdukt. Any exception is
        /// re-thrown as BT_Exception with the logged error text.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                {
                    return;
                }

                BT_BasisOF rechner = new BT_BasisOF(Daten);
                foreach (BT_ErfassungsfeldInfo gruppe in _erfassungInfos)
                {
                    gruppe.SetElternKindBeziehung();
                    switch (gruppe.Schluessel)
                    {
                        case Strings.Allgemein:
                            // For Allgemein and Ausgabe the real groups are the children of the
                            // first child, the module expander. An empty child list here raises an
                            // exception, which the catch then wraps.
                            SetWertTabEinstellungen(gruppe.KindInfos.FirstOrDefault().KindInfos);
                            break;
                        case Strings.AngebotAngebotPlus:
                            // The same key serves both offer tabs. TAA.IstAngebotPlus decides
                            // whether the compact or the extended setter reads the values.
                            if (!TAA.IstAngebotPlus())
                            {
                                SetWertTabAngebotKompakt(gruppe.KindInfos);
                                // If the search over all submitted groups finds the
                                // ButtonWeitereEingaben entry (second argument false), TAA
                                // switches to expert calculation mode after the compact values are
                                // stored.
                                if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false) != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                            }
                            else
                            {
                                SetWertTabAngebotPlus(gruppe.KindInfos);
                            }
                            break;
                        case Strings.Ausgabe:
                            SetWertTabAusgabe(gruppe.KindInfos.FirstOrDefault().KindInfos);
                            // After output settings are stored, BereinigeAntragsFragen runs, so
                            // application questions are re-checked against the new output choices.
                            BereinigeAntragsFragen();
                            break;
                        // Health and application groups share one setter.
                        case Strings.Gesundheit:
                            SetWertAntrag(gruppe.KindInfos);
                            break;
                        case Strings.Antrag:
                            SetWertAntrag(gruppe.KindInfos);
                            break;
                        case Strings.Abschluss:
                            base.SetWert(gruppe.KindInfos);
                            break;
                    }
                }

                // Runs after the tab-specific setters, so the generic BT_BasisOF pass sees the
                // product as changed above.
                rechner.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.GUI, ex), ex);
            }
        }

        /// <summary>
        /// Only the three listed group keys are processed, and each of their children goes to
        /// setWertVoreinstellungen. AngebotPlusNotwendig runs at the end. Its message list is
        /// discarded, but it switches TAA to expert mode when the SH or TA6 preset is now true.
        /// </summary>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (BT_ErfassungsfeldInfo erfassungsfeld in _erfassungInfos)
            {
                erfassungsfeld.SetElternKindBeziehung();
                switch (erfassungsfeld.Schluessel)
                {
                    case "nld_varx1":
                    case Strings.GruppeBenutzer:
                    case Strings.GruppeVoreinstellungen:
                        foreach (BT_ErfassungsfeldInfo erfassungInfo in erfassungsfeld.KindInfos)
                        {
                            setWertVoreinstellungen(erfassungInfo);
                        }

                        break;
                }
            }

            AngebotPlusNotwendig();
        }

        /// <summary>
        /// Handles only the module expander. For each child, the product and insured person are
        /// fetched again, so each field sees the changes the previous one made.
        /// </summary>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos is null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeld in _erfassungInfos)
            {
                erfassungsfeld.SetElternKindBeziehung();

                switch (erfassungsfeld.Schluessel)
                {
                    case Strings.ExpanderModulUeberschrift:
                        foreach (var erfassungInfo in erfassungsfeld.KindInfos)
                        {

                            BT_Produkt produkt = LebenProdukt;
                            BT_Elementarprodukt hv = produkt.GetHauptVersicherung();
                            BT_Person person = VersichertePerson;

                            // The product setter runs before the person setter, and hv is read
                            // again afterwards, so the birth-date handling at the end works on the
                            // main element after this field's product change.
                            setWertInVersicherungsschutz(erfassungInfo, ref produkt);
                            BT_Person kunde = KundeAlsPerson;
                            hv = produkt.GetHauptVersicherung();

                            // SonderbehandlungBeiMinderjaehrigemVP may replace person through ref,
                            // and setWertPerson then writes into that person.
                            SonderbehandlungBeiMinderjaehrigemVP(erfassungInfo, ref person, ref kunde);
                            setWertPerson(erfassungInfo, person);
                            SonderbehandlungBeiAenderungGebDat(erfassungInfo, hv);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// In the extended tab only the GruppeKunde children are passed to SetWertFuerPerson here.
        /// The whole expander then goes to SetWertProdukt for the product fields.
        /// </summary>
        private void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeld in _erfassungInfos)
            {
                erfassungsfeld.SetElternKindBeziehung();

                switch (erfassungsfeld.Schluessel)
                {
                    case Strings.ExpanderModulUeberschrift:

                        foreach (var erfassungInfo in erfassungsfeld.KindInfos)
                        {
                            switch (erfassungInfo.Schluessel)
                            {
                                case Strings.GruppeKunde:
                                    SetWertFuerPerson(erfassungInfo, KundeAlsPerson);
                                    break;
                            }
                        }

                        SetWertProdukt(erfassungsfeld, LebenProdukt);

                        break;
                }
            }
        }

        /// <summary>
        /// Skips null entries and entries flagged IstSetterNichtAufrufen. The base class first
        /// handles the entry itself. Then, if the key equals GruppeVersichertePerson, each child is
        /// passed to the base setter again with VersichertePerson, after the special handling for
        /// minors.
        /// </summary>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            base.setWertPerson(_erfassungInfo, _person);
            foreach (var erfassungInfo in _erfassungInfo.KindInfos)
            {
                var schluessel = _erfassungInfo.Schluessel;
                if (schluessel == Strings.GruppeVersichertePerson)
                {
                    BT_Person person = VersichertePerson;
                    BT_Person kunde = KundeAlsPerson;
                    SonderbehandlungBeiMinderjaehrigemVP(erfassungInfo, ref person, ref kunde);
                    base.setWertPerson(erfassungInfo, person);
                }
            }
        }




        /// <summary>
        /// Dispatches preset groups by key. Product presets are written into the capital or VWL
        /// preset calculator, not into the live product. Sales concepts and the manual risk
        /// surcharge go to their own setters on this instance. Unknown keys are ignored.
        /// </summary>
        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            string tmp1 = _erfassungInfo.Schluessel;
            switch (tmp1)
            {
                case Strings.GruppeProgrammeinstellungen:

                    foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                    {
                        SetWertProgrammeinstellungen(ef);
                    }

                    break;
                case Strings.GruppeVoreinstellungProduktKapitalLV:
                    {
                        BT_KapitaltarifeRechner voreinstellungsRechner = RechnerFuerVoreinstellungenKapital;
                        // The preset list of the capital calculator is filled from the submitted
                        // group first, so its VoreinstellungenEfiListe reflects the new defaults.
                        voreinstellungsRechner.VoreinstellungslisteBefuellen(_erfassungInfo);

                        BT_Produkt lebenProdukt = voreinstellungsRechner.LebenProdukt;
                        BT_Elementarprodukt hv = voreinstellungsRechner.LebenElementarProduktHV;
                        // The start date of the preset main element is reset to
                        // GetVorbelegungVersicherungsbeginn before the children are written, as in
                        // GetVoreinstellungenProduktKapitalLV.
                        hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

                        foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                        {
                            // Each child is offered to both the Versicherungsschutz setter and the
                            // surplus or investment setter of the preset calculator, with its
                            // product by ref.
                            voreinstellungsRechner.setWertInVersicherungsschutz(ef, ref lebenProdukt);
                            voreinstellungsRechner.setWertInUeberschussInvest(ef, ref lebenProdukt);
                        }

                        break;
                    }
                // Same steps as the capital branch, but against the VWL preset calculator.
                case Strings.GruppeVoreinstellungProduktVWL:
                    {
                        BT_KapitaltarifeRechner voreinstellungsRechner = RechnerFuerVoreinstellungenVWL;
                        voreinstellungsRechner.VoreinstellungslisteBefuellen(_erfassungInfo);

                        BT_Produkt lebenProdukt = voreinstellungsRechner.LebenProdukt;
                        BT_Elementarprodukt hv = voreinstellungsRechner.LebenElementarProduktHV;
                        hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

                        foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                        {
                            voreinstellungsRechner.setWertInVersicherungsschutz(ef, ref lebenProdukt);
                            voreinstellungsRechner.setWertInUeberschussInvest(ef, ref lebenProdukt);
                        }

                        break;
                    }

                // Sales-concept values are written by this instance, so SetWertInVerkaufskonzepte
                // reads this instance's LebenProdukt and Voreinstellungsdaten.
                case Strings.GruppeVoreinstellungVerkaufskonzepte:

                    foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                    {
                        SetWertInVerkaufskonzepte(ef);
                    }

                    break;

                    case Strings.GruppeVoreinstellungManuellerRisikozuschlag:

                        foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                        {
                            SetWertVoreinstellungenManuellerRisikozuschlag(ef);
                        }

                        break;

                case Strings.GruppeAngebotsausgabe:

                    // VoreinstellungslisteBefuellen runs on this instance here. The values
                    // themselves go to SetWertFuerAngebotsausgabe on RechnerFuerVoreinstellungen
                    // with that calculator's product and TAA.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    BT_KapitaltarifeRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;

                    foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                    {
                        rechnerFuerVoreinstellungen.SetWertFuerAngebotsausgabe(ef, rechnerFuerVoreinstellungen.LebenProdukt, rechnerFuerVoreinstellungen.TAA);
                    }

                    break;
            }
        }

        /// <summary>
        /// Throws when the live product or its main element is missing. This check runs before
        /// IstSetterNichtAufrufen, so it applies even to entries that would be skipped. Only the
        /// two BU combination keys are handled.
        /// </summary>
        protected override void SetWertInVerkaufskonzepte(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt == null)
            {
                throw ExceptionArgumentNullLeben(nameof(LebenProdukt), "setWertInVerkaufskonzepte benötigt ein gültiges BiPRO-Leben-Produkt");
            }

            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                throw ExceptionArgumentNullLeben(nameof(hv), "setWertInVerkaufskonzepte benötigt eine gültige Hauptversicherung");
            }

            BT_Person versichertePerson = VersichertePerson;

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            var schluessel = _erfassungInfo.Schluessel;
            var wertJaNein = _erfassungInfo.WertBool();

            switch (schluessel)
            {
                case "BUKombiMitSchnellHilfeVoreinstellung":
                    // BUZ is recomputed from both flags. Example: SH true and TA6 false give BUZ
                    // true; with both false, BUZ becomes false.
                    Voreinstellungsdaten.SH = wertJaNein;
                    Voreinstellungsdaten.BUZ = Voreinstellungsdaten.SH == true ||
                                               Voreinstellungsdaten.TA6 == true;
                    // A BUZ is created only when none of the AlleBuzAuspraegungen forms exist for
                    // the insured person and WarSchonAufProdukt is false. SH is then added only if
                    // SH is wanted and the product does not have it yet.
                    if (Voreinstellungsdaten.BUZ == true && !lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, versichertePerson) && !WarSchonAufProdukt)
                    {
                        BT_ZVS_Buz.ErzeugeBuz(lebenProdukt, versichertePerson, null, null);

                        if (Voreinstellungsdaten.SH == true &&
                            !lebenProdukt.HatZvsSchnellHilfe(versichertePerson) && !WarSchonAufProdukt)
                        {
                            BT_ZVS_SH.ErzeugeSH(lebenProdukt, versichertePerson, AlleBuzAuspraegungen);
                        }
                    }

                    break;
                case "BUKombiMitKrankentagegeldVoreinstellung":
                    Voreinstellungsdaten.TA6 = wertJaNein;
                    Voreinstellungsdaten.BUZ = Voreinstellungsdaten.SH == true ||
                                               Voreinstellungsdaten.TA6 == true;
                    // For the sick-pay key, BUZ is only recomputed; no BUZ is created in this
                    // branch. Sick pay is created with the TG6 tariff and the main element's start
                    // date when TAA has no health insurance and WarSchonAufProdukt is false.
                    if (Voreinstellungsdaten.TA6 == true && !TAA.HatKrankenVersicherung() && !WarSchonAufProdukt)
                    {
                        BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), versichertePerson, hv.Beginn_DateTime);
                    }

                    break;
            }
        }

        /// <summary>
        /// The "Allgemein" page is the module expander list. The user-control group, extended with
        /// the program settings, and the preset group are appended to the children of its first
        /// expander.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            List<BT_ErfassungsfeldInfo> erfassungsfelder = 
                BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            BT_ErfassungsfeldInfo gruppeBenutzerTab = BT_BasisOF.GetGruppeBenutzersteuerung();
            gruppeBenutzerTab.Add(GetGruppeProgrammeinstellungen(_pruefen));

            List<BT_ErfassungsfeldInfo> gruppenListe = new List<BT_ErfassungsfeldInfo>() { gruppeBenutzerTab, GetGruppeVoreinstellungen(_pruefen) };

            erfassungsfelder.FirstOrDefault().KindInfos.AddRange(gruppenListe);
            return erfassungsfelder;
        }

        /// <summary>
        /// Builds the program-settings group. Each field is wired with its getter and setter and
        /// the final true flag.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo erfassungInfo = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_ErfassungsfeldInfo<bool?> efiAngebotKompakt = BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA);
            // Calling AngebotPlusNotwendig here also switches TAA to expert mode when an SH or TA6
            // preset is active, so building this group has that side effect. Only the first
            // returned message is attached to the entry field.
            List<IBT_Meldung> meldungsListe = AngebotPlusNotwendig();
            if (meldungsListe != null)
            {
                efiAngebotKompakt.AddMeldung(meldungsListe.FirstOrDefault());
            }

            efiAngebotKompakt.AddTo(erfassungInfo, GetWertProgrammeinstellungen,
                SetWertProgrammeinstellungen, true);

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(erfassungInfo,
                GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(erfassungInfo, GetWertProgrammeinstellungen,
                SetWertProgrammeinstellungen, true);

            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(erfassungInfo, GetWertVoreinstellungenManuellerRisikozuschlag,
                SetWertVoreinstellungenManuellerRisikozuschlag, true);

            // The block for incomplete application data is added last and depends on the program
            // settings and TAA.
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(erfassungInfo, Programmeinstellung, TAA);

            return erfassungInfo;
        }

        /// <summary>
        /// Groups presets in this order: capital product, VWL product, sales concepts, offer
        /// output. The reset button row is added only when GetButtonZeileZuruecksetzen returns one.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo erfassungInfo = BT_LebenEfiFactory.GruppeVoreinstellungen;

            erfassungInfo.Add(GetVoreinstellungenProduktKapitalLV(_pruefen));
            erfassungInfo.Add(GetVoreinstellungenProduktVwl(_pruefen));
            erfassungInfo.Add(getVoreinstellungenVerkaufskonzepte(_pruefen));
            erfassungInfo.Add(GetGruppeAngebotsausgabe(RechnerFuerVoreinstellungen, null, Strings.Allgemein));

            BT_ErfassungsfeldInfo buttonZeileZuruecksetzen = GetButtonZeileZuruecksetzen();
            if (buttonZeileZuruecksetzen != null)
            {
                erfassungInfo.Add(buttonZeileZuruecksetzen);
            }

            return erfassungInfo;
        }

        /// <summary>
        /// Fields are built by the capital preset calculator itself, so its IstVoreinstellungBl
        /// suppresses the Vorgabe, Vorgabewert and BUZ fields and makes the VWL flag read-only. The
        /// start date is reset first, so the date-dependent fields use the preset start.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVoreinstellungenProduktKapitalLV(bool _pruefen)
        {
            BT_KapitaltarifeRechner voreinstellungsRechner = RechnerFuerVoreinstellungenKapital;
            BT_Produkt lebenProdukt = voreinstellungsRechner.LebenProdukt;
            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

            BT_ErfassungsfeldInfo erfassungInfo = BT_LebenEfiFactory.GruppeVoreinProduktEFI;
            erfassungInfo.Schluessel = Strings.GruppeVoreinstellungProduktKapitalLV;
            erfassungInfo.AnzeigeText += " " + "Kapital-LV";

            voreinstellungsRechner.VersicherungsschutzEfisHinzufuegen(erfassungInfo, ref lebenProdukt, _pruefen);

            // A null preset list is passed because these fields define the presets themselves. The
            // surplus children are merged flat into the product group.
            BT_ErfassungsfeldInfo ueberschuss = voreinstellungsRechner.GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, null,
                _pruefen, false, false);
            if (ueberschuss != null)
            {
                erfassungInfo.KindInfos.AddRange(ueberschuss.KindInfos);
            }

            return erfassungInfo;
        }

        /// <summary>
        /// Same as the capital group, using the VWL preset calculator. If the tariff access
        /// L_KeineVwl is present, the whole group becomes read-only.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVoreinstellungenProduktVwl(bool _pruefen)
        {
            BT_KapitaltarifeRechner voreinstellungsRechner = RechnerFuerVoreinstellungenVWL;
            BT_Produkt lebenProdukt = voreinstellungsRechner.LebenProdukt;
            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

            BT_ErfassungsfeldInfo erfassungInfo = BT_LebenEfiFactory.GruppeVoreinProduktEFI;
            erfassungInfo.Schluessel = Strings.GruppeVoreinstellungProduktVWL;
            erfassungInfo.AnzeigeText += " " + "VWL-LV";
            if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineVwl))
            {
                erfassungInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            voreinstellungsRechner.VersicherungsschutzEfisHinzufuegen(erfassungInfo, ref lebenProdukt, _pruefen);

            BT_ErfassungsfeldInfo ueberschuss = voreinstellungsRechner.GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, null,
                _pruefen, false, false);
            if (ueberschuss != null)
            {
                erfassungInfo.KindInfos.AddRange(ueberschuss.KindInfos);
            }

            return erfassungInfo;
        }

        /// <summary>
        /// Sales-concept presets are checked against the capital preset product. A blocked option
        /// is forced to false in Voreinstellungsdaten and shown read-only, so a stored true cannot
        /// stay active.
        /// </summary>
        protected override BT_ErfassungsfeldInfo getVoreinstellungenVerkaufskonzepte(bool _pruefen)
        {
            BT_ErfassungsfeldInfo erfassungInfo = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;
            BT_Produkt lebenProdukt = RechnerFuerVoreinstellungenKapital.LebenProdukt;

            BT_ErfassungsfeldInfo<bool?> efiSh = BT_LebenEfiFactory.VoreinstellungBUKombiSchnellHilfeEFI;
            if (efiSh != null)
            {
                List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                // ZVSErlaubt lists the add-ons allowed for the preset product under
                // TarifBegrenzungen. If SH is not among those allowed, the first message
                // explaining why is attached.
                if (!BT_ZVS_SH.SHErlaubtFuerHV(BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen), meldungen))
                {
                    Voreinstellungsdaten.SH = false;
                    if (meldungen.Count() > 0)
                    {
                        efiSh.AddMeldung(meldungen.FirstOrDefault());
                    }
                    efiSh.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                efiSh.AddTo(erfassungInfo, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }

            BT_ErfassungsfeldInfo<bool?> efiTg = BT_LebenEfiFactory.VoreinstellungBUKombiKrankenTageGeldEFI;
            if (efiTg != null)
            {
                // The right is checked against the preset calculator's user, which its getter has
                // just copied from AktuellerBenutzer. With the right present, TA6 is reset,
                // defaulted to false and locked with an error message.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_TA6nichtVorbelegen, RechnerFuerVoreinstellungen.AktuellerBenutzer))
                {
                    Voreinstellungsdaten.TA6 = false;
                    efiTg.StandardWert = false;
                    efiTg.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ProduktBerechnungFehlerhaft,
                        "Voreinstellung in dieser Sonderversion nicht möglich."));
                    efiTg.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                efiTg.AddTo(erfassungInfo, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }

            return erfassungInfo;
        }


        /// <summary>
        /// Builds the extended offer tab. Meldungen are cleared first, so messages from an earlier
        /// build do not remain.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            // Alle Felder liegen in dem vertikalen Reiter (Akkordion) TabAngebotPlus
            // Diese sind moeglicherweise in Tabcontrols (horizontalen Reitern) verschachtelt
            // Die Schluessel duerfen nur fuer die Bestueckung der Akkordion Reiter verwendet werden
            // Der Schluessel muss fest sein "TabAngebotPlus"
            // Keinesfalls duerfen Tabcontrols in die Liste geschrieben werden
            Meldungen.Clear();
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            BT_Produkt lebenProdukt = LebenProdukt;
            BT_Person person = VersichertePerson;

            BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

            gruppe.Add(GetGruppeKunde(_pruefen));
            // Without a main element an empty list is returned, and the customer group already
            // built above is dropped.
            if (lebenProdukt.GetHauptVersicherung() == null)
            {
                return erfassungsfelder;
            }

            gruppe.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, _pruefen));

            // The surplus or investment group uses the preset list that matches the current main
            // element.
            gruppe.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt,
                GetAktuelleVoreinstellungsEfiListe(lebenProdukt.GetHauptVersicherung()), _pruefen, false, false));

            BT_ErfassungsfeldInfo gruppneZusatzversicherung = GetGruppeZusatzversicherungen(person, _pruefen);
            // The add-on group is shown only when it has children.
            if (gruppneZusatzversicherung != null && gruppneZusatzversicherung.KindInfos != null && gruppneZusatzversicherung.KindInfos.Count > 0)
            {
                gruppe.Add(gruppneZusatzversicherung);
            }
            else
            {
                // When no add-on group is shown, every add-on element of the insured person is
                // removed from the product, so the product holds no add-ons the form does not
                // display.
                foreach(BT_Elementarprodukt elementarprodukt in lebenProdukt.GetZusatzVersicherungen(person))
                {
                    lebenProdukt.Elementarprodukt.Remove(elementarprodukt);
                }
            }

           // The manual risk surcharge group is built for the insured person after the add-on
           // handling, so it sees the product after any removals.
           FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, VersichertePerson, gruppe, _pruefen);

            // Unlike the compact tab, the third argument is fixed to false here and does not
            // depend on the calculation mode.
            BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (buttonZeile != null)
            {
                gruppe.Add(buttonZeile);
            }


            erfassungsfelder.Add(gruppe);

            BT_ErfassungsfeldInfo debug = GetDebugButtonsFuerAngebotPlusReiter();
            if (debug != null)
            {
                erfassungsfelder.Add(debug);
            }

            return erfassungsfelder;
        }

        /// <summary>
        /// The customer group here holds only the insured-person block, labelled "Personendaten",
        /// plus optional debug buttons.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            var hv = LebenElementarProduktHV;

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeKundeEFI;
                gruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                gruppe.AnzeigeText = "Personendaten";
                gruppe.Add(GetGruppeVersichertePerson(_pruefen));



            BT_ErfassungsfeldInfo debug = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debug != null)
            {
                gruppe.Add(debug);
            }

            return gruppe;
        }

        /// <summary>
        /// The insured-person block is framed and labelled. It holds birth date, professional
        /// status, current occupation and further job details, all read from VersichertePerson.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
        {
            BT_Person person = VersichertePerson;

            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(person);
            gruppe.AddKennzeichen(BT_Kennzeichen.MitRahmen);
            gruppe.AddKennzeichen(BT_Kennzeichen.MitLabels);

            BT_ErfassungsfeldInfo<DateTime?> efiGebDat = GeburtsdatumEfiHinzufuegen(gruppe, person);
            if (efiGebDat != null)
            {
                efiGebDat.UpdateNoetig = true;// Wenn Geb.-Datum veraendert wird die Berechnung isVermittlerrechnung sofort neu durchfuehren.
            }

            BerufsstandEfiHinzufuegen(gruppe, person);

            AusgebuebteTaetigkeitEfiHinzufuegen(gruppe, person, VerkaufsProdukt, AktuellerBenutzer, _pruefen: _pruefen);

            BlockWeitereBerufsangabenHinzufuegen(gruppe, LebenProdukt, person, _pruefen, true);

            return gruppe;
        }

        /// <summary>
        /// Wraps VersicherungsschutzEfisHinzufuegen in the factory's Versicherungsschutz group; the
        /// product goes back to the caller by ref.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();
            VersicherungsschutzEfisHinzufuegen(gruppe, ref _lebenProdukt, _pruefen);
            return gruppe;
        }

        /// <summary>
        /// Shared by the Angebot plus tab and both product preset groups. Besides the compact tab's
        /// fields it adds contribution deposit, entry age, flexible payout phase, contribution
        /// duration and BUZ. It adds nothing without a product or main element.
        /// </summary>
        protected internal void VersicherungsschutzEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _pruefen)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            BT_Person versichertePerson = VersichertePerson;
            IBT_Benutzer aktuellerBenutzer = AktuellerBenutzer;

            GesellschaftEfiHinzufuegen(_gruppe, _lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv));

            BT_ErfassungsfeldInfo<DateTime?> efiVersicherungsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (efiVersicherungsbeginn != null)
            {
                efiVersicherungsbeginn.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<bool?> efiVwlJn = GetVermoegenswirksameLeistungenJNEfi(_lebenProdukt);
            if (efiVwlJn != null)
            {
                efiVwlJn.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // Read again after the VWL flag, so the Produktlinie defaults come from the list for
            // the current main element.
            hv = _lebenProdukt.GetHauptVersicherung();
            BT_ErfassungsfeldInfo<string> efiKlvProduktlinie =
                GetKlvProduktlinieEfi(_lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv), Voreinstellungsdaten, aktuellerBenutzer);
            if (efiKlvProduktlinie != null)
            {
                efiKlvProduktlinie.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            VarianteEfiHinzufuegen(_gruppe, _lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv));
            // Read again after Variante. The end-age, duration, contribution-duration and dynamics
            // checks below all use this hv.
            hv = _lebenProdukt.GetHauptVersicherung();
            TarifstufeEfiHinzufuegen(_gruppe, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(_gruppe, ref _lebenProdukt);
            VorgabeEfiHinzufuegen(_gruppe, ref _lebenProdukt);
            VorgabeWertEfiHinzufuegen(_gruppe, ref _lebenProdukt, _pruefen);

            BeitragsdepotEfisHinzufuegen(_gruppe, ref _lebenProdukt);

            EintrittsalterVPEfiHinzufuegen(_gruppe, _lebenProdukt);
            BT_ErfassungsfeldInfo<int?> efiFlexAuszuhlphase = GetFlexibleAuszahlphaseEfi(_lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv));
            if (efiFlexAuszuhlphase != null)
            {
                efiFlexAuszuhlphase.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<int?> efiBisAlter = GetVersichertBisAlterEfi(_lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv), AktuellerBenutzer);
            if (efiBisAlter != null)
            {
                // beim Laden Endalter auf 85 setzen bei lebenslager Dauer,
                // hat sich bei Kundentest als sinnvoll herausgestellt
                if (hv.IstLebenslangerTarif())
                {
                    AktualisiereEndalterDerHV(85, _lebenProdukt);
                }

                // Here end age and duration are locked only when EndalterDauerErlaubt fails. The
                // preset, VWL and risk conditions of the compact tab are not checked.
                if (!BT_EndalterDauerHV.EndalterDauerErlaubt(hv))
                {
                    efiBisAlter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                efiBisAlter.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<int?> efiDauer = GetDauerEfi(_lebenProdukt, AktuellerBenutzer);
            if (efiDauer != null)
            {
                if (!BT_EndalterDauerHV.EndalterDauerErlaubt(hv))
                {
                    efiDauer.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                efiDauer.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<int?> efiBeitragszahlungsdauer = GetBeitragszahlungsdauerEfi(_lebenProdukt);
            if (efiBeitragszahlungsdauer != null)
            {
                // A missing default is derived from the main element's term. Example:
                // LaufzeitJahre 20 gives a default of 20, while LaufzeitJahre 0 falls back to the
                // field's Min.
                if (efiBeitragszahlungsdauer.StandardWert == null && hv.Dauer != null)
                {
                    efiBeitragszahlungsdauer.StandardWert = hv.Dauer.LaufzeitJahre > 0
                        ? hv.Dauer.LaufzeitJahre
                        : efiBeitragszahlungsdauer.Min;
                }

                efiBeitragszahlungsdauer.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // For VWL tariffs or tariffs without health questions, no dynamics field is shown, and
            // the product is set directly to the KeineDynamik choice.
            if (hv.IstVWL() || hv.IstOhneGesundheitsfragen()) // z.B. bei ProSkill darf keine Dynamik gewaehlt werden
            {
                BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, _lebenProdukt);
            }
            else
            {
                DynamikEfisHinzufuegen(_gruppe, ref _lebenProdukt, GetAktuelleVoreinstellungsEfiListe(hv));
            }

            // The BUZ field appears only outside preset mode. If BUZ is not allowed, the field
            // becomes read-only without a setter, optional and false, and any BUZ already on the
            // product is deleted.
            if (!IstVoreinstellungBl)
            {
                BT_ErfassungsfeldInfo<bool?> efiBuzJn = BT_LebenEfiFactory.BUZJNEfi;

                List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                if (!BuzErlaubtFuerErfassung(_lebenProdukt, versichertePerson, meldungen))
                {
                    efiBuzJn.AddNurAnzeigeUndKeinSetter();
                    efiBuzJn.PflichtFeld = false;
                    efiBuzJn.StandardWert = false;
                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, versichertePerson);
                }

                // The first message from the permission check is attached even when BUZ is
                // allowed.
                if (meldungen.Count() > 0)
                {
                    efiBuzJn.AddMeldung(meldungen.FirstOrDefault());
                }

                efiBuzJn.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // The company message is added after all other fields, so it sees the product after
            // every ref change above.
            MeldungZuGesellschaftEfiHinzufuegen(_gruppe, _lebenProdukt);
        }

        /// <summary>
        /// Returns null when the person, product or main element is missing, or when the person is
        /// not the insured person (compared by PartnerID; a null VersichertePerson also gives
        /// null).
        /// </summary>
        protected internal override BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_Person _person, bool _pruefen)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            if (_person == null || lebenProdukt == null)
            {
                return null;
            }

            if (lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            bool hatBU = lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);

            BT_ErfassungsfeldInfo efiGruppe;
            List<BT_AuswahlEintrag<string>> zvsErlaubt;


            if (VersichertePerson != null && _person.PartnerID.Equals(VersichertePerson.PartnerID))
            {
                efiGruppe = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
                zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen);
            }

            else
            {
                return null;
            }

            // With BU cover, the labor-protection group is built from the allowed add-on list.
            // Without it, SH and sick pay for the person are deleted, and the group is returned
            // without children, which the Angebot plus builder then treats as empty.
            if (hatBU)
            {
                efiGruppe.Add(GetGruppeAbsicherungArbeitskraft(_person, lebenProdukt, zvsErlaubt));
            }
            else
            {
                BT_ZVS_SH.LoescheSH(lebenProdukt, _person);
                BT_ZVS_TG6.LoescheKrankenTagegeld(TAA, _person);
            }

            return efiGruppe;
        }

        /// <summary>
        /// Preset calculators get no Vorgabe combo. Otherwise the choices come from
        /// BT_VorgabeArtInfo for capital tariffs, limited by whether a contribution deposit is
        /// allowed, and the first entry becomes the default.
        /// </summary>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            if (IstVoreinstellungBl)
            {
                return;
            }

            if (_produkt == null)
            {
                return;
            }

            var vorgabeListe = BT_VorgabeArtInfo.VorgabeListeKapitaltarife(_produkt, BeitragsdepotErlaubt(_produkt));
            if (vorgabeListe.Any())
            {
                var efi = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt",
                    "Vorgabe",
                    vorgabeListe.ToList());
                efi.StandardWert = vorgabeListe.FirstOrDefault().Schluessel;
                efi.AddToMitRefLebenProdukt(_gruppe, ref _produkt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }
            else
            {
                // With no permitted Vorgabe type, an empty key is written into the product, so no
                // Vorgabe choice remains set.
                BT_VorgabeArtInfo.FuelleBipro("", _produkt);
            }
        }

        /// <summary>
        /// Static and called before any field is built on the compact tab, so that tab fixes the
        /// single-tariff level and the gross-premium Vorgabe regardless of earlier input.
        /// </summary>
        private static void SetVorgabenFuerAngebotReiter(BT_Produkt _lebenProdukt)
        {
            // Tarifstufe immer vorbelegen
            BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif.Schluessel, _lebenProdukt);

            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
        }

        /// <summary>
        /// Returns one error message when the SH or TA6 preset is true, and an empty list
        /// otherwise; the list is never null. Whenever it is not empty, TAA is switched to expert
        /// mode as a side effect, before the messages are merged by
        /// MehrereMeldungenZuEinerMeldungUmwandeln.
        /// </summary>
        protected List<IBT_Meldung> AngebotPlusNotwendig()
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            BT_Elementarprodukt hv = RechnerFuerVoreinstellungenKapital.LebenElementarProduktHV;
            if (Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true)
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ProduktBerechnungFehlerhaft,
                    "Bei voreingestellter Absicherung der Arbeitskraft ist nur der Einstieg mit AngebotPlus möglich."));
            }

            if (meldungen.Count > 0)
            {
                SetzeBerechnungsmodusAufExperte(TAA);
            }

            MehrereMeldungenZuEinerMeldungUmwandeln(meldungen);

            return meldungen;
        }

        /// <summary>
        /// A null main element or a non-VWL main element selects the capital preset list. Reading
        /// either property creates that preset calculator on first use.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetAktuelleVoreinstellungsEfiListe(BT_Elementarprodukt _hv)
        {
            if (_hv != null && _hv.IstVWL())
            {
                return RechnerFuerVoreinstellungenVWL.VoreinstellungenEfiListe;
            }

            return RechnerFuerVoreinstellungenKapital.VoreinstellungenEfiListe;
        }

        /// <summary>
        /// Builds the Vorgabewert field with limits from BT_Vorgabewert. It skips preset
        /// calculators and products without a main element. An optional label replaces the factory
        /// text, and _updateNoetig is passed through.
        /// </summary>
        protected override void VorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _pruefen, string _anzeigeText = null, bool _updateNoetig = false)
        {
            if (IstVoreinstellungBl)
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }
            BT_ErfassungsfeldInfo<decimal?> efiVorgabewert = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);
            if (_anzeigeText != null)
                efiVorgabewert.AnzeigeText = _anzeigeText;

            BT_Vorgabewert rVorgabe = new BT_Vorgabewert(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            efiVorgabewert.Min = rVorgabe.MinWert;
            efiVorgabewert.Max = rVorgabe.MaxWert;

            efiVorgabewert.UpdateNoetig = _updateNoetig;// Bei Wechsel der Vorgabe(EintraegeProduktlinie) den Min und Max Wert neu holen.

            // Limits are scaled only when at least one is positive and the first VorgabeBerechnung
            // refers to an insured sum or benefit. Example: if IntZahlweise returns 12 for the
            // payout mode, Min 1200 becomes 100 and Max 60000 becomes 5000. A factor of 1 or less
            // leaves them unchanged.
            if (efiVorgabewert.Min > 0 || efiVorgabewert.Max > 0)
            {
                BT_VorgabeBerechnung erste = _lebenProdukt.VorgabeBerechnung.FirstOrDefault();
                if (erste != null && erste.IstVorgabeArtInVsoL())// Wenn VSO bekannt ist, dann Min und Max an Auszahlweise anpassen 
                {
                    BT_VersicherungssummeOderLeistung vsol = _lebenProdukt.GetVersicherungssummeOderLeistungEntsprechendVorgabe(hv);
                    if (vsol != null)
                    {
                        int faktorAuszahlweise = BT_DatenAllgemein.IntZahlweise(vsol.Auszahlungsweise);
                        if (faktorAuszahlweise> 1)
                        {
                            if (efiVorgabewert.Min != null)
                                efiVorgabewert.Min = efiVorgabewert.Min / faktorAuszahlweise;
                            if (efiVorgabewert.Max != null)
                                efiVorgabewert.Max = efiVorgabewert.Max / faktorAuszahlweise;
                        }
                    }
                }
            }

            // The product's current value is checked against the final limits. A value below Min
            // or above Max makes the field show its StandardWert instead. Without a product value,
            // no reset happens.
            decimal? vorgabeWert = BT_Vorgabewert.GetVorgabeWert(_lebenProdukt, false);
            if (vorgabeWert != null)
            {
                // The cap is set before the range check, so a product value above 50,000,000 is
                // also reset to the default.
                if (efiVorgabewert.Max == null) efiVorgabewert.Max = 50000000m;  // Bei professionellen Kunden kann der VO größer als der letzte Staffelwert sein.
                if (efiVorgabewert.Min != null && vorgabeWert < efiVorgabewert.Min)
                {
                    // wenn Vorgabewert vom Produkt nicht im Eingabebereich der Vorgabewert EFI vorkommt, dann mit Default(Standardwert) uberschreiben
                    efiVorgabewert.SetWert(efiVorgabewert.StandardWert, false);
                }
                if (efiVorgabewert.Max != null && vorgabeWert > efiVorgabewert.Max)
                {
                    // wenn Vorgabewert vom Produkt nicht im Eingabebereich der Vorgabewert EFI vorkommt, dann mit Default(Standardwert) uberschreiben
                    efiVorgabewert.SetWert(efiVorgabewert.StandardWert, false);
                }
            }

            // The error texts use the limits after scaling, formatted with two decimals, and name
            // the Vorgabe type from VorgabeArtText, so they match the bounds the user sees.
            efiVorgabewert.MinFehlerText = string.Format(Resources.FehlerMinWert, "Der Vorgabewert \"" + VorgabeArtText + "\"",
                                          efiVorgabewert.Min.KonvertToString(2), efiVorgabewert.Einheit);
            efiVorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxWert, "Der Vorgabewert \"" + VorgabeArtText + "\"",
                                          efiVorgabewert.Max.KonvertToString(2), efiVorgabewert.Einheit);

            efiVorgabewert.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);

        }

        /// <summary>
        /// Builds the mandatory Variante combo. Its choices come from BT_KapitaltarifeVarianteInfo
        /// for the product and user, and its default is taken from the preset list first, then from
        /// GetStandardWert. Nothing is added without a product.
        /// </summary>
        public void VarianteEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _aktuelleVoreinstellungsEfiListe)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            var efiTarifstufe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "KapitaltarifeVariante",
                AnzeigeText = "Variante",
                PflichtFeld = true,
                UpdateNoetig = true
            };

            efiTarifstufe.AuswahlListe = BT_KapitaltarifeVarianteInfo.GetListe(_lebenProdukt, AktuellerBenutzer).ToList();
            
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efiTarifstufe, _aktuelleVoreinstellungsEfiListe);
            
            if (efiTarifstufe.StandardWert == null)
            {
                efiTarifstufe.StandardWert = BT_KapitaltarifeVarianteInfo.GetStandardWert(_lebenProdukt);
            }

            // _lebenProdukt is not a ref parameter here, so a product replaced through this call
            // is not visible to the caller; this is why callers read GetHauptVersicherung again
            // from their own variable.
            efiTarifstufe.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        #endregion
    }

}
