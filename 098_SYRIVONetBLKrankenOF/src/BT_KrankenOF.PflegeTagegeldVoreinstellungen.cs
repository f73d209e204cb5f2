/*
 * Transfers preset values from a tree of entry fields into the calculator's state, and builds the
 * field list for the health-question page. SetWertTabAllgemein walks the 'Allgemein' tree and
 * hands its subgroups to the insurance-cover, program-setting and output-preset handlers.
 * SetWertVoreinstellungen runs the output presets first and then the care daily-rate presets. The
 * care handler writes the rates to PflegeDaten, routes state, contract and Rabattstufe fields to
 * the calculator taken from RechnerFuerVoreinstellungen, and then caps the adult and child rates,
 * leaving a correction notice in m_fehler. The single setters change TAA's calculation mode or the
 * document selection only when the value changed, the field is flagged as updated, or no mode is
 * set yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.Global;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.BL.KrankenOF.Rechner;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Die optionen für Mehrfachberechnung,  ranking.. werden gesetzt
        /// </summary>
        /// <param name="efi"></param>
        protected virtual void SetWertTabAllgemein(BT_ErfassungsfeldInfo efi)
        {
            // Only the root node keyed 'Allgemein' is handled; any other key returns without
            // changes.
            if (efi.Schluessel != "Allgemein")
                return;

            //expandermodul?
            BT_ErfassungsfeldInfo _efi_modul = efi.KindInfos.FirstOrDefault( k => k.Schluessel == "ExpanderModulUeberschrift")??efi;

            // The module node is the optional 'ExpanderModulUeberschrift' child or, without it,
            // the root itself. Without a presets group under it nothing more is read, not even the
            // program settings or the output presets.
            BT_ErfassungsfeldInfo _efi_options = _efi_modul.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeVoreinstellungen");
            if (_efi_options == null)
                return;
            BT_ErfassungsfeldInfo _efi_modul_unterstuetzt = _efi_options.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeVersicherungsschutz");//Unterstützung der Module oder Mehrfachberechnungs Risiken

            if (_efi_modul_unterstuetzt != null)
            {
                // The list is cleared first, so a repeated call rebuilds it from the current
                // children instead of appending them again; SetEinstellungErfassungsfelder
                // receives the same children before they are collected.
                VoreinstellungenEfiListe.Clear();
                SetEinstellungErfassungsfelder(_efi_modul_unterstuetzt.KindInfos);
                foreach (BT_ErfassungsfeldInfo _subefi in _efi_modul_unterstuetzt.KindInfos)
                {
                    VoreinstellungenEfiListe.Add(_subefi);
                }
                // VoreinstellungBL is given the list that was just rebuilt.
                this.VoreinstellungBL.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
            }
            // Program settings hang under the module node, not under the presets group: first
            // 'nld_varx1', then 'GruppeProgrammeinstellungen', with each child passed on
            // separately. If either level is missing, this step is skipped.
            BT_ErfassungsfeldInfo _efi_additional_parameter = _efi_modul.KindInfos.FirstOrDefault(k => k.Schluessel == "nld_varx1");
            if (_efi_additional_parameter != null)
            {
                BT_ErfassungsfeldInfo _efi_weitereProgrammeinstellungen = _efi_additional_parameter.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeProgrammeinstellungen");
                if (_efi_weitereProgrammeinstellungen != null)
                {
                    foreach (BT_ErfassungsfeldInfo _subefi in _efi_weitereProgrammeinstellungen.KindInfos)
                    {
                        SetWertProgrammeinstellungen(_subefi);
                    }
                }
            }
            // Output presets are looked up below the presets group; nothing happens if that group
            // has no 'GruppeVoreinstellungenAusgabe' child.
            SetWertAngebotsAusgabeVoreinstellungen(_efi_options);

        }

        /// <summary>
        /// Stores the yes/no flag and derives the calculation mode from it: true gives
        /// Durchschnittsbasis, false gives AktuelleRisiko. An existing mode is kept unless it is
        /// still null or the field reports itself as updated. An empty value only clears the flag
        /// and leaves the mode as it is.
        /// </summary>
        protected virtual void SetVoreinstellungEinstiegAngebotPlusJN(BT_ErfassungsfeldInfo _efi)
        {
            bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
            if( wert.HasValue)
            {
                this.Voreinstellungsdaten.EinstiegAngebotPlus = wert;
                if( this.TAA.Berechnungsmodus == null || BT_DMSchnittstelleErweiterungen.IstAktualisiert(_efi))
                    this.TAA.Berechnungsmodus = this.Voreinstellungsdaten.EinstiegAngebotPlus == true ? BT_ST_Berechnungsmodus.Durchschnittsbasis : BT_ST_Berechnungsmodus.AktuelleRisiko;
            }
            else
            {
                this.Voreinstellungsdaten.EinstiegAngebotPlus = null;
            }
        }

        /// <summary>
        /// The preset and Daten.Dokumentenauswahl are both written only when the text differs from
        /// the stored preset. If the preset already matches, a Dokumentenauswahl changed elsewhere
        /// is left alone.
        /// </summary>
        protected virtual void SetVoreinstellungUmfangAusgabe(BT_ErfassungsfeldInfo _efi)
        {
            string strDokumenteauswahl = BT_DMSchnittstelleErweiterungen.WertText(_efi);
            if (Voreinstellungsdaten.UmfangAusgabe != strDokumenteauswahl)
            {
                Voreinstellungsdaten.UmfangAusgabe = strDokumenteauswahl;
                Daten.Dokumentenauswahl = strDokumenteauswahl;
            }
        }

        /// <summary>
        /// An empty value clears only the preset and leaves TAA untouched, and an unchanged value
        /// returns early. Otherwise the flag is copied to TAA and the mode is recomputed from both
        /// flags. For example, surcharge false with EinstiegAngebotPlus true still gives
        /// Durchschnittsbasis; only both false give AktuelleRisiko.
        /// </summary>
        protected virtual void SetVoreinstellungManuelleRisikozuschlaege(BT_ErfassungsfeldInfo _efi)
        {
            bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
            if( wert.HasValue == false)
                this.Voreinstellungsdaten.ManuellerRisikozuschlag = null;
            else
            {
                if( this.Voreinstellungsdaten.ManuellerRisikozuschlag == wert)
                    return;
                this.Voreinstellungsdaten.ManuellerRisikozuschlag = wert;
                this.TAA.ManuellerRisikozuschlag = wert;
                this.TAA.Berechnungsmodus = wert == true || this.Voreinstellungsdaten.EinstiegAngebotPlus == true ? BT_ST_Berechnungsmodus.Durchschnittsbasis : BT_ST_Berechnungsmodus.AktuelleRisiko;
            }
        }

        protected virtual void SetWertBedarfBundesland(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, BT_Person _person)
        {
            // The prefix test means any key that starts with 'BedarfBundesland' is handled here.
            if (!_efi.Schluessel.StartsWith("BedarfBundesland"))
                return;

            // The state is read before and after the write, so the follow-up calls run only on a
            // real change or when the field is flagged as updated.
            Nullable<BT_ST_Bundesland> oldLand = GetBedarfBundesland(_person);
            // The state is kept in the employment record, created on demand as in SetWertPerson.
            if (_person.Berufstaetigkeit == null)
            {
                _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            _person.Berufstaetigkeit.SetBundesland(BT_DMSchnittstelleErweiterungen.WertText(_efi));
            Nullable<BT_ST_Bundesland> newLand = GetBedarfBundesland(_person);
            // Example: the same state sent again without the update flag returns here, and the
            // care tariffs are not touched.
            if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_efi) == false && oldLand == newLand)
                return;

            // Both calls come after the new state has been stored on the person, and they run in
            // this order.
            SetPflegeTarifeGesetztFuerPerson(_person, true);
            SetPflegeTagegeldVoreinstellung(_person, null);
        }

        protected virtual void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _efi, object _biproObj)
        {
            // Both handlers get the same node, and each looks for its own subgroup inside it.
            SetWertAngebotsAusgabeVoreinstellungen(_efi);
            SetWertPflegeTagegeldVoreinstellungen(_efi, _biproObj);
        }

        /// <summary>
        /// Reads the care presets from the 'GruppeVersicherungsschutz' child, or from the node
        /// itself if there is no such child. It writes them to PflegeDaten and the calculator, then
        /// caps the adult and child rates. Every child it visits is appended to
        /// VoreinstellungenEfiListe, which this method does not clear.
        /// </summary>
        protected void SetWertPflegeTagegeldVoreinstellungen(BT_ErfassungsfeldInfo _efi, object _biproObj)
        {
            // A 'FesteinstellungPTF…' key sets its rate to one of these constants, whatever number
            // the field holds; only the PTS keys take the field's own number.
            const int inpatient_mittel = 18;
            const int inpatient_premium = 24;

            // Rechner für Voreinstellungen setzen
            BT_KrankenOF _rechner = this.RechnerFuerVoreinstellungen;
            // For a BT_PflegeRechnerOF, the cast selects that type's own
            // RechnerFuerVoreinstellungen instead of the member seen through BT_KrankenOF.
            if( this is BT_PflegeRechnerOF)
                _rechner = (this as BT_PflegeRechnerOF).RechnerFuerVoreinstellungen;

            //Versicherungsschutz
            BT_ErfassungsfeldInfo _efi_pflegeVersicherungsschutz = _efi.KindInfos.FirstOrDefault( k => k.Schluessel == "GruppeVersicherungsschutz")??_efi;
            BT_ErfassungsfeldInfo _efi_pflege = _efi_pflegeVersicherungsschutz.KindInfos.FirstOrDefault(_kinf => _kinf.Schluessel == "PflegeTagessatzFest");

            int tagessatzPTF1 = 0;
            int tagessatzPTF2 = 0;
            int tagessatzPTF3 = 0;
            int tagessatzPTS = 0;

            int tagessatzKindPTF1 = 0;
            int tagessatzKindPTF2 = 0;
            int tagessatzKindPTF3 = 0;
            int tagessatzKindPTS = 0;
            // With fixed rates switched on and a calculator present, the customer's state is set
            // here, before the loop, and again for any 'BedarfBundesland' child below.
            if (_efi_pflege != null)
            {
                PflegeDaten.TagessaetzeFestJN = BT_DMSchnittstelleErweiterungen.WertBool(_efi_pflege);
                if (PflegeDaten.TagessaetzeFestJN != null && PflegeDaten.TagessaetzeFestJN == true && _rechner != null)
                {
                    BT_Person __person = _rechner.getKunde();
                    SetWertBedarfBundesland(__person, null);
                }
            }
            foreach (BT_ErfassungsfeldInfo _pInfo in _efi_pflegeVersicherungsschutz.KindInfos)
            {
                string __schluessel = _pInfo.Schluessel;
                // The child is recorded before its key is examined, so keys the switch ignores are
                // listed too.
                VoreinstellungenEfiListe.Add(_pInfo);

                switch (__schluessel)
                {
                    case "Rabattstufe":
                        // Any text containing 'Gruppe' selects Gruppe_1, any other text selects
                        // Einzel_0. The value is written to the first BT_KrankenProdukt of the
                        // first sales product of the calculator's TAA.
                        _rechner.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().Berechnungsgrundlage = BT_DMSchnittstelleErweiterungen.WertText(_pInfo).Contains("Gruppe") ? BT_ST_Berechnungsgrundlage.Gruppe_1 : BT_ST_Berechnungsgrundlage.Einzel_0;
                        break;
                    case "FesteinstellungPTF1":
                        // The local copy feeds the caps that run after the loop.
                        PflegeDaten.TagessatzPTF1Fest = inpatient_mittel;
                        tagessatzPTF1 = inpatient_mittel;
                        break;
                    case "FesteinstellungPTF2":
                        PflegeDaten.TagessatzPTF2Fest = inpatient_premium;
                        tagessatzPTF2 = inpatient_premium;
                        break;
                    case "FesteinstellungPTF3":
                        PflegeDaten.TagessatzPTF3Fest = inpatient_mittel;
                        tagessatzPTF3 = inpatient_mittel;
                        break;
                    case "FesteinstellungPTS":
                        // A missing number counts as 0, so a PTS field without a value sets the
                        // rate to 0.
                        PflegeDaten.TagessatzPTSFest = BT_DMSchnittstelleErweiterungen.WertZahl(_pInfo) ?? 0;
                        tagessatzPTS = BT_DMSchnittstelleErweiterungen.WertZahl(_pInfo) ?? 0;
                        break;
                    case "PflegeUebergangsalterKind":
                        // Unlike the rates, the transition age stays null when the field has no
                        // number.
                        PflegeDaten.UebergangsalterKind = BT_DMSchnittstelleErweiterungen.WertZahl(_pInfo);
                        break;
                    case "FesteinstellungPTF1Kind":
                        PflegeDaten.TagessatzPTF1FestKind = inpatient_mittel;
                        tagessatzKindPTF1 = inpatient_mittel;
                        break;
                    case "FesteinstellungPTF2Kind":
                        PflegeDaten.TagessatzPTF2FestKind = inpatient_premium;
                        tagessatzKindPTF2 = inpatient_premium;
                        break;
                    case "FesteinstellungPTF3Kind":
                        PflegeDaten.TagessatzPTF3FestKind = inpatient_mittel;
                        tagessatzKindPTF3 = inpatient_mittel;
                        break;
                    case "FesteinstellungPTSKind":
                        PflegeDaten.TagessatzPTSFestKind = BT_DMSchnittstelleErweiterungen.WertZahl(_pInfo) ?? 0;
                        tagessatzKindPTS = BT_DMSchnittstelleErweiterungen.WertZahl(_pInfo) ?? 0;
                        break;
                    case "WohnsitzLand":
                        // A null text leaves m_landFest unchanged. Any other text must name a
                        // BT_ST_Bundesland member or give its number; otherwise Enum.Parse throws.
                        if (BT_DMSchnittstelleErweiterungen.WertText(_pInfo) == null)
                            break;
                        m_landFest = (BT_ST_Bundesland?)Enum.Parse(typeof(BT_ST_Bundesland), BT_DMSchnittstelleErweiterungen.WertText(_pInfo));
                        break;
                    case "BedarfBundesland":

                        // Without a calculator the field is skipped. With fixed rates the state is
                        // set through the overload that takes the person; otherwise the field is
                        // applied as an ordinary person value.
                        if (_rechner == null)
                            break;
                        BT_Person person = _rechner.getKunde();
                        if (PflegeDaten.TagessaetzeFestJN != null && PflegeDaten.TagessaetzeFestJN == true)
                        {
                            SetWertBedarfBundesland(person, null);
                        }
                        else
                        {
                            SetWertPerson(_pInfo, person);
                        }
                        break;
                    case "Vertragsstatus":
                    case "GruppenvertragBei":
                        // Both keys are applied to the customer's health product. If the customer
                        // has none yet, one is created and looked up again, and the value is set
                        // only if that second lookup finds it.
                        if ( _rechner != null )
                        {
                            BT_Person _person = _rechner.getKunde();
                            BT_KrankenProdukt _principal = _rechner.HoleKrankenProdukt(_person);
                            if( _principal == null)
                            {
                                _rechner.ErzeugeKrankenProduktFuerPerson(_person);
                                _principal = _rechner.HoleKrankenProdukt(_person);
                            }
                            if( _principal != null)
                                _rechner.SetWertProdukt(_pInfo, _principal);
                        }
                        break;
                }
            }
            // Caps apply cumulatively to PTF1, then PTF1+PTF2, then PTF1+PTF2+PTF3, each trimming
            // only the last addend. With a cap of 40, for example, PTF1 18 and PTF2 24 make 42, so
            // PTF2 becomes 22, and a PTF3 of 18 becomes 0. Keys that never appeared in the loop
            // count as 0.
            if (tagessatzPTF1 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF1 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                PflegeDaten.TagessatzPTF1Fest = tagessatzPTF1;
                // Each correction overwrites m_fehler with the same InfoKorrektur message, so when
                // several caps trigger, only one notice remains.
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
            if (tagessatzPTF1 + tagessatzPTF2 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF2 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - tagessatzPTF1;
                PflegeDaten.TagessatzPTF2Fest = tagessatzPTF2;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
            if (tagessatzPTF1 + tagessatzPTF2 + tagessatzPTF3 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF3 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - tagessatzPTF1 - tagessatzPTF2;
                PflegeDaten.TagessatzPTF3Fest = tagessatzPTF3;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            // PTS is first capped on its own at the per-type limit; then the sum of all four is
            // capped at MaxTagessatzPTFplusPTS, trimming only PTS. With caps of 40 and 60, a PTF
            // total of 40 plus a PTS of 30 gives 70, so PTS becomes 20.
            if (tagessatzPTS > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTS = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                PflegeDaten.TagessatzPTSFest = tagessatzPTS;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            if (tagessatzPTF1 + tagessatzPTF2 + tagessatzPTF3 + tagessatzPTS > BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS)
            {
                tagessatzPTS = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tagessatzPTF1 - tagessatzPTF2 - tagessatzPTF3;
                PflegeDaten.TagessatzPTSFest = tagessatzPTS;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
            //Kind
            tagessatzPTF1 = tagessatzKindPTF1;
            // The adult locals are reused for the child rates, because the adult results are
            // already stored in PflegeDaten; the same caps follow, but they write to the …Kind
            // properties.
            tagessatzPTF2 = tagessatzKindPTF2;
            tagessatzPTF3 = tagessatzKindPTF3;
            tagessatzPTS = tagessatzKindPTS;

            if (tagessatzPTF1 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF1 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                PflegeDaten.TagessatzPTF1FestKind = tagessatzPTF1;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
            if (tagessatzPTF1 + tagessatzPTF2 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF2 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - tagessatzPTF1;
                PflegeDaten.TagessatzPTF2FestKind = tagessatzPTF2;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
            if (tagessatzPTF1 + tagessatzPTF2 + tagessatzPTF3 > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTF3 = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS - tagessatzPTF1 - tagessatzPTF2;
                PflegeDaten.TagessatzPTF3FestKind = tagessatzPTF3;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            if (tagessatzPTS > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
            {
                tagessatzPTS = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                PflegeDaten.TagessatzPTSFestKind = tagessatzPTS;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }

            // The child total is capped like the adult total, and only TagessatzPTSFestKind is
            // adjusted.
            if (tagessatzPTF1 + tagessatzPTF2 + tagessatzPTF3 + tagessatzPTS > BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS)
            {
                tagessatzPTS = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tagessatzPTF1 - tagessatzPTF2 - tagessatzPTF3;
                PflegeDaten.TagessatzPTSFestKind = tagessatzPTS;
                this.m_fehler = BT_ErfassungsfeldFabrik.InfoKorrektur(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS));
            }
        }

        protected void SetWertAngebotsAusgabeVoreinstellungen(BT_ErfassungsfeldInfo _efi)
        {
            BT_ErfassungsfeldInfo _efi_vbi = _efi;
            // Accepts either the output group itself or its parent. If neither carries the key,
            // the method returns; among the children only 'UmfangAusgabe' is handled.
            if (_efi.Schluessel != "GruppeVoreinstellungenAusgabe")
                _efi_vbi = _efi.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeVoreinstellungenAusgabe");
            if (_efi_vbi == null)
                return;
            foreach (BT_ErfassungsfeldInfo _inf in _efi_vbi.KindInfos)
            {
                string schluessel = _inf.Schluessel;
                switch (schluessel)
                {
                    case "UmfangAusgabe":
                        SetVoreinstellungUmfangAusgabe(_inf);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the start module group, whose children are the health-question fields from
        /// BT_BLAntragKrankenOF with _pruefen passed through. The debug-button field follows when
        /// one is supplied.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetGesundheitErfassungsfelder(bool _pruefen=false)
        {
            List<BT_ErfassungsfeldInfo> efiListe = new List<BT_ErfassungsfeldInfo>();

            
            //module
            BT_Basis.GetModul(this.Daten);
            // GetModul runs on Daten before Modulname is compared. For the Zusatz module, a
            // BT_VollZusatzOF also calls getVollZusatzModul before the fields are built.
            if (this.Daten.Modulname == SYRIVO.Net.Global.Version.Modul.Zusatz.ToString() )
            {
                if (this is BT_VollZusatzOF)
                {
                    BT_VollZusatzOF _VZBL = this as BT_VollZusatzOF;
                    _VZBL.getVollZusatzModul();
                }
            }

            BT_ErfassungsfeldInfo efiStart = BT_BasisOF.GetStartModulGruppe();
            efiListe.Add(efiStart);
            //Prüfliste
            efiStart.KindInfos = (new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer)).GetGesundheitErfassungsfelder(false, _pruefen);

            // When no health questions are needed, an invisible field keyed
            // 'ButtonWeiterOhnePruefungAusblenden' is added to the start group. It passes that key
            // on to the caller without showing anything.
            if ( GesundheitsfragenNoetig() == false )
            {
                BT_ErfassungsfeldInfo erfGesundheitsfragen = new BT_ErfassungsfeldInfo() { Schluessel = "ButtonWeiterOhnePruefungAusblenden", Uid = "ButtonWeiterOhnePruefungAusblenden", Kennzeichen = BT_Kennzeichen.Unsichtbar };
                efiStart.Add(erfGesundheitsfragen);
            }

            BT_ErfassungsfeldInfo efiDebugButton = GetDebugButtonsFuerAngebotsseite();

            // A null debug field is not added, so the list holds one or two entries, with the
            // start group first.
            if (efiDebugButton != null)
                efiListe.Add(efiDebugButton);

            return efiListe;
        }

    }
}
