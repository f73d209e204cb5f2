/*
 * Builds the input fields for a care-pension calculator and writes the entered values back into
 * the product model. GetTabErfassungsfeld and the Get…Erfassungsfelder methods build trees of
 * BT_ErfassungsfeldInfo. Product fields are bound with AddToMitRefLebenProdukt to
 * getWertVersicherungsschutzObj and setWertInVersicherungsschutz, so GetWertVersicherungsschutz
 * and setWertInVersicherungsschutz must handle the same keys. SetWert walks a returned tree by tab
 * key and routes each field to a person, product or preset setter. Preset values live in a second
 * calculator, RechnerFuerVoreinstellungen, and in VoreinstellungenEfiListe, which the field
 * builders search by key to replace defaults. Ages shown on screen are stored as durations counted
 * from the insured person's entry age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using BT_TAA = SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA;
using BT_Dauer = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer;

namespace SYRIVO.Net.BL.LebenOF.Rechner.PflegeRente
{
    public class BT_PflegeRenteRechner : BT_LebenOF
    {
        #region abstract elements

        protected BT_ErfassungsfeldInfo<decimal?> HolePflegerentePflegestufe1Efi(List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten)
        {
            int standardWertEintrittsalterInJahren = 40;

            BT_ErfassungsfeldInfo<decimal?> pflegeStufeEfI = new BT_ErfassungsfeldInfo<decimal?>
            {
                AnzeigeText = "Versicherte Rente Pflegestufe I",
                Schluessel = "PflegerentePflegeStufe1",
                PflichtFeld = false,
                AuswahlListe = BT_PflegeRentePflegestufeInfo.Auswahlliste,
                UpdateNoetig = true,
                Einheit = "%",
                Uid = "versicherteRentePflegeStufe1"
            };

            if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
            {

                decimal? voreinstellungPflegeStufe = _voreinstellungen.Find(_efi => _efi.Schluessel == pflegeStufeEfI.Schluessel).WertDezimal();
                // A preset value that is not among the selection list keys is ignored, which
                // leaves StandardWert unset for the fallback below.
                if (voreinstellungPflegeStufe.HasValue && pflegeStufeEfI.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungPflegeStufe.Value)) { pflegeStufeEfI.StandardWert = voreinstellungPflegeStufe.Value; }
            }

            // The fallback of 40 applies only when no acceptable preset has set StandardWert.
            if (!pflegeStufeEfI.StandardWert.HasValue) { pflegeStufeEfI.StandardWert = standardWertEintrittsalterInJahren; }

            return pflegeStufeEfI;
        }

        /// <summary>
        /// Same preset-then-fallback logic as for care level I, but the field comes from
        /// BT_LebenEfiFactory.PflegerentePflegeStufe2EfI and the fallback is
        /// StandardWertBeitragszahlungBisAlter, which is 70. If the factory field already carries a
        /// StandardWert, the fallback is not applied.
        /// </summary>
        protected BT_ErfassungsfeldInfo<decimal?> HolePflegerentePflegestufe2Efi(List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten)
        {
            int standardWertEintrittsalterInJahren = StandardWertBeitragszahlungBisAlter;

            BT_ErfassungsfeldInfo<decimal?> pflegeStufeEfI = BT_LebenEfiFactory.PflegerentePflegeStufe2EfI;

            if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
            {
                decimal? voreinstellungPflegeStufe = _voreinstellungen.Find(_efi => _efi.Schluessel == pflegeStufeEfI.Schluessel).WertDezimal();
                if (voreinstellungPflegeStufe.HasValue && pflegeStufeEfI.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungPflegeStufe.Value)) { pflegeStufeEfI.StandardWert = voreinstellungPflegeStufe.Value; }
            }

            if (!pflegeStufeEfI.StandardWert.HasValue) { pflegeStufeEfI.StandardWert = standardWertEintrittsalterInJahren; }

            return pflegeStufeEfI;
        }

        /// <summary>
        /// Same logic for care level III, using the field from
        /// BT_LebenEfiFactory.PflegerentePflegeStufe3EfI and a fallback of 100.
        /// PflegeStufe3EfiHinzufuegen also overwrites the field's Wert with 100 after this method
        /// returns.
        /// </summary>
        protected BT_ErfassungsfeldInfo<decimal?> HolePflegerentePflegestufe3Efi(List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten)
        {
            int standardWertEintrittsalterInJahren = 100;

            BT_ErfassungsfeldInfo<decimal?> pflegeStufeEfI = BT_LebenEfiFactory.PflegerentePflegeStufe3EfI;


            if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
            {
                decimal? voreinstellungPflegeStufe = _voreinstellungen.Find(_efi => _efi.Schluessel == pflegeStufeEfI.Schluessel).WertDezimal();
                if (voreinstellungPflegeStufe.HasValue && pflegeStufeEfI.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungPflegeStufe.Value)) { pflegeStufeEfI.StandardWert = voreinstellungPflegeStufe.Value; }
            }


            if (!pflegeStufeEfI.StandardWert.HasValue) { pflegeStufeEfI.StandardWert = standardWertEintrittsalterInJahren; }

            return pflegeStufeEfI;
        }

        /// <summary>
        /// Builds the product line selection field with key PflegerenteProduktlinie. Its default
        /// starts as the default tariff key of BT_PflegeRenteProduktLinieInfo.
        /// BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert may replace it with a matching
        /// preset. If that leaves it null, it is set back to the default tariff key.
        /// </summary>
        protected BT_ErfassungsfeldInfo<string> HolePflegerenteProduktlinieEfi(BT_Produkt _produkt, List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten)
        {
            BT_ErfassungsfeldInfo<string> leistungsUmfangEfi = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Leistungsumfang",
                Schluessel = "PflegerenteProduktlinie",
                PflichtFeld = false,
                UpdateNoetig = true,
                StandardWert = BT_PflegeRenteProduktLinieInfo.GetDefaultTarifWertSchluessel(),
                Uid="leistungsumfang"
            };

            // The Aktualisiert flag is set only outside preset mode and only for users who lack
            // the right L_KeinPDFButtonBeiProduktlinie.
            if (!IstVoreinstellungBl && !IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
            {
                leistungsUmfangEfi.Kennzeichen = BT_Kennzeichen.Aktualisiert;
            }

            leistungsUmfangEfi.AuswahlListe = BT_PflegeRenteProduktLinieInfo.Auswahlliste;

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(leistungsUmfangEfi, _voreinstellungen);

            // Guards against a null default after the preset step, so the field leaves here with
            // either a preset value or the default tariff key.
            if (leistungsUmfangEfi.StandardWert == null) { leistungsUmfangEfi.StandardWert = BT_PflegeRenteProduktLinieInfo.GetDefaultTarifWertSchluessel(); }

            return leistungsUmfangEfi;
        }

        /// <summary>
        /// Adds the profession fields of the insured person to _parent, first Berufsstand and then
        /// the exercised activity. The activity is built with VerkaufsProdukt and
        /// AktuellerBenutzer, and _pruefen is forwarded only to that second call.
        /// </summary>
        protected void TaetigkeitEfisHinzufuegen(BT_Person _person, BT_Produkt _lebenProdukt, bool _pruefen, ref BT_ErfassungsfeldInfo _parent)
        {

            BerufsstandEfiHinzufuegen(_parent, _person, null, null);
            AusgebuebteTaetigkeitEfiHinzufuegen(_parent, _person, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen, false);
        }

        /// <summary>
        /// Outside preset mode, adds the benefit-start-age field, but only for the standard tariff.
        /// For any other product line it stores the entry age as benefit start instead, which
        /// SetPflegeleistungAbAlter turns into an Aufschubzeit of 0 years. Min and default are the
        /// entry age. Max is the smaller of the limit from BT_BeitragszahlungsdauerHV and the
        /// premium payment end age already stored on the product.
        /// </summary>
        private void PflegeleistungAbAlterEfiHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
        {
            try
            {
                if (IstVoreinstellungBl) { return; }

                if (_parentElement != null && _lebenProdukt != null)
                {
                    int eintrittsalter = EintrittsalterVp(_lebenProdukt);

                    if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(_lebenProdukt))
                    {
                        BT_ErfassungsfeldInfo<int?> efi = new BT_ErfassungsfeldInfo<int?>
                            {
                                Schluessel = "PflegerentePflegeleistungAbAlter",
                                AnzeigeText = "Pflegeleistung ab Alter",
                                PflichtFeld = false,
                                UpdateNoetig = true,
                                StandardWert = eintrittsalter,
                                Min = eintrittsalter,
                                Uid = "pflegeleistungAbAlter"
                            };
                        // Both error texts start as the message about benefits before policy
                        // start. The max text is replaced further down once the final Max is
                        // known.
                        efi.MinFehlerText = efi.MaxFehlerText = Resources.FehlerPflegeRentePflegeLeistungVorVersicherungsbeginn;

                        int? min = null;
                        int? max = null;

                        {
                            // The limits depend on the product, the tariff restrictions, the
                            // current user, the partners and the module of the TAA.
                            var minmax = new BT_BeitragszahlungsdauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer,PartnerListe, GetModul(TAA));

                            min = minmax.MinWert;
                            max = minmax.MaxWert;
                        }

                        // Limits of -1 or below mean no limit and become null.
                        if (max.HasValue && max.Value <= -1) { max = null; }
                        if (min.HasValue && min.Value <= -1) { min = null; }

                        efi.Max = max;
                        int? beitragszahlungsdauer = GetBeitragszahlungBisAlter(_lebenProdukt);

                        // Example: MaxWert 85 with payment up to age 67 gives Max 67. MaxWert 60
                        // with payment up to 67 keeps 60. No MaxWert with payment up to 67 gives
                        // 67. No stored payment end leaves Max at MaxWert, which may be null.
                        if (max.HasValue && beitragszahlungsdauer.HasValue)
                        {
                            if (beitragszahlungsdauer.Value < max.Value) { efi.Max = beitragszahlungsdauer; }                            
                        }
                        else if (beitragszahlungsdauer.HasValue) { efi.Max = beitragszahlungsdauer; }


                        // The max error text is formatted with the final Max. A null Max is
                        // formatted as an empty string by string.Format.
                        efi.MaxFehlerText = string.Format(Resources.FehlerMaxWert, "Der Wert Pflegeleistung ab Alter", efi.Max, "Jahre");

                        if (_voreinstellungenEfiListe != null && _voreinstellungenEfiListe.Count() > 0)
                        {
                            // A preset for the same key replaces the entry-age default. It is not
                            // checked against Min or Max here.
                            int? voreinstellungsWert = _voreinstellungenEfiListe.Find(_efi => _efi.Schluessel == efi.Schluessel).WertZahl();
                            if (voreinstellungsWert.HasValue) { efi.StandardWert = voreinstellungsWert.Value; }
                        }

                        // Because the field is bound to the shared setter, an edited value reaches
                        // SetPflegeleistungAbAlter through setWertInVersicherungsschutz.
                        efi.AddToMitRefLebenProdukt(_parentElement, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                    }
                    else
                    {
                        // For non-standard product lines the benefit start equals the entry age,
                        // so the stored Aufschubzeit becomes 0 years.
                        SetPflegeleistungAbAlter(ref _lebenProdukt, eintrittsalter);
                    }
                }

            }
            catch (Exception _ex)
            {
                // Errors are logged in the Logik area and then rethrown to the caller. The other
                // methods in this class that have a catch block use the same pattern.
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Adds the product line field built by HolePflegerenteProduktlinieEfi from the instance
        /// preset list. For the standard tariff, an entry age above the tariff's maximum attaches a
        /// hint but does not block the field. Example: a maximum of 65 and an entry age of 67 add
        /// the text stating a maximum age of 65 years. When no maximum is defined, no hint is
        /// added.
        /// </summary>
        private void ProduktlinieEfiHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_parentElement != null && _lebenProdukt != null)
                {
                    BT_ErfassungsfeldInfo<string> leistungsUmfangEfi = HolePflegerenteProduktlinieEfi(_lebenProdukt, VoreinstellungenEfiListe,Voreinstellungsdaten);

                    if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(_lebenProdukt))
                    {
                        int? hoechstEintritsaltStandardtarif = BT_PflegeRenteProduktLinieInfo.HoechstEintrittAlterStandardTarif();

                        int eintrittsalter = EintrittsalterVp(_lebenProdukt);

                        if (hoechstEintritsaltStandardtarif.HasValue && eintrittsalter > hoechstEintritsaltStandardtarif.Value)
                        {
                            leistungsUmfangEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TarifLeistungErgaenzt,"Das Höchstalter für diesen Leistungsumfang beträgt "+hoechstEintritsaltStandardtarif+" Jahre"));
                        }

                    }

                    leistungsUmfangEfi.AddToMitRefLebenProdukt(_parentElement, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }


        }

        /// <summary>
        /// Adds the premium-payment-end-age field. The field is left out entirely when
        /// BT_BeitragszahlungsdauerHV reports it as not allowed. Min is the entry age plus MinWert,
        /// Max is MaxWert as reported, and the default is 70, or Max if Max is lower. Example:
        /// entry age 40, MinWert 5 and MaxWert 67 give Min 45, Max 67 and default 67. A preset for
        /// the key then replaces that default.
        /// </summary>
        private void BeitragszahlungBisAlterEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppenEfi, ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
        {
            BafinGrenzenErlaubt();

            if (_gruppenEfi != null && _lebenProdukt != null)
            {
                int? min = null;
                int? max = null;
                int? standardWert = StandardWertBeitragszahlungBisAlter;

                BT_ErfassungsfeldInfo<int?> efi = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "PflegerenteBeitragszahlungBisAlter",
                    AnzeigeText = "Beitragszahlung bis Alter",
                    PflichtFeld = false,
                    UpdateNoetig = true,
                    Uid="beitragszahlungBisAlter"
                };

                {
                    BT_BeitragszahlungsdauerHV d = new BT_BeitragszahlungsdauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

                    // Returning here adds no field and leaves the product's premium duration
                    // unchanged.
                    if (!d.IstErlaubt()) { return; }

                    min = d.MinWert;
                    max = d.MaxWert;
                }

                int eintrittsalter = EintrittsalterVp(_lebenProdukt);

                // If MinWert is null, Min also becomes null, because adding null to an int yields
                // null.
                efi.Min = eintrittsalter + min;

                // When the payment mode is single premium, the Enabled flag is added to the field.
                if (_lebenProdukt.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6) { efi.AddKennzeichen(BT_Kennzeichen.Enabled); }

                efi.Max = max;
                if (max.HasValue && max.Value < StandardWertBeitragszahlungBisAlter)
                {
                    standardWert = max.Value;
                }

                string minText;
                string maxText;

                // The limits are cast to decimal? so KonvertToString can format them without
                // decimals for the error messages.
                minText = ((decimal?)efi.Min).KonvertToString(0);
                maxText = ((decimal?)efi.Max).KonvertToString(0);

                efi.MinFehlerText = string.Format(Resources.FehlerMinWert, "Der Wert Beitragszahlung bis Alter", minText, "Jahre");
                efi.MaxFehlerText = string.Format(Resources.FehlerMaxWert, "Der Wert Beitragszahlung bis Alter", maxText, "Jahre");

                efi.StandardWert = standardWert;

                if (_voreinstellungenEfiListe != null && _voreinstellungenEfiListe.Count() > 0)
                {
                    int? voreinstellungsWert = _voreinstellungenEfiListe.Find(_efi => _efi.Schluessel == efi.Schluessel).WertZahl();
                    if (voreinstellungsWert.HasValue) { efi.StandardWert = voreinstellungsWert.Value; }
                }

                // The setter turns the entered age back into a duration through
                // SetBeitragszahlungsdauerInJahren.
                efi.AddToMitRefLebenProdukt(_gruppenEfi, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// Adds the Karenzzeit selection, in months, only when
        /// BT_PflegeRenteProduktLinieInfo.HatKarenzzeit is true for the product. The default is
        /// BT_PflegeRenteKarenzzeitInfo.Default, and a preset replaces it only when the preset
        /// matches a list entry. Outside preset mode, a warning is added when a positive Karenzzeit
        /// is stored together with a benefit start age that differs from the entry age.
        /// </summary>
        private void KarenzzeitEfiHinzufuegen(BT_ErfassungsfeldInfo _parent, ref BT_Produkt _lebenprodukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
        {
            try
            {
                if (_parent != null)
                {
                    if (BT_PflegeRenteProduktLinieInfo.HatKarenzzeit(_lebenprodukt))
                    {
                        BT_ErfassungsfeldInfo<int?> efi = new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "PflegeRenteKarenzzeit",
                            AnzeigeText = "Karenzzeit",
                            Einheit = "Monate",
                            PflichtFeld = false,
                            UpdateNoetig = true,
                            Uid="karenzzeit"
                        };

                        efi.AuswahlListe = BT_PflegeRenteKarenzzeitInfo.Auswahlliste();
                        efi.StandardWert = BT_PflegeRenteKarenzzeitInfo.Default.Schluessel;

                        if (_voreinstellungenEfiListe != null && _voreinstellungenEfiListe.Count() > 0)
                        {
                            int? voreinstellungsWert = _voreinstellungenEfiListe.Find(_efi => _efi.Schluessel == efi.Schluessel).WertZahl();
                            if (voreinstellungsWert.HasValue
                                &&
                                efi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungsWert.Value))
                            {
                                efi.StandardWert = voreinstellungsWert.Value;
                            }
                        }

                        efi.AddToMitRefLebenProdukt(_parent, ref _lebenprodukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                        // This check runs after the field has been added. It reads the Karenzzeit
                        // and benefit age already stored on the product and only attaches a hint;
                        // it changes neither value.
                        if (!IstVoreinstellungBl)
                        {
                            int? karenzzeit = GetKarenzzeit(_lebenprodukt);
                            if (karenzzeit.HasValue && karenzzeit.Value > 0 && _lebenprodukt.GetPflegeAbsicherungHV() != null)
                            {
                                int eintrittsalter = EintrittsalterVp(_lebenprodukt);
                                int? pflegeLeistungsAlter = BT_PflegeRenteProduktLinieInfo.GetPflegeleistungAbAlter(_lebenprodukt, VersichertePerson);

                                // Example: entry age 40, benefit from 45 and a Karenzzeit of 6
                                // months give the hint. A benefit start of 40 gives no hint.
                                if (pflegeLeistungsAlter.HasValue && eintrittsalter != pflegeLeistungsAlter.Value)
                                {
                                    efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TarifLeistungErgaenzt, "Bei Pflegetarifen kann keine Karenzzeit vereinbart werden," + Environment.NewLine + "falls eine Aufschubdauer vereinbart ist."));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        private void PflegeStufeEfisHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_parentElement != null && _lebenProdukt != null)
                {
                    PflegeStufe1EfiHinzufuegen(_parentElement, ref _lebenProdukt);
                    PflegeStufe2EfiHinzufuegen(_parentElement, ref _lebenProdukt);
                    PflegeStufe3EfiHinzufuegen(_parentElement, ref _lebenProdukt);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        private void PflegeStufe1EfiHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_parentElement != null && _lebenProdukt != null)
                {
                    BT_ErfassungsfeldInfo<decimal?> efi = HolePflegerentePflegestufe1Efi(VoreinstellungenEfiListe, Voreinstellungsdaten);

                    PruefeVerhaeltnisPflegestufe1ZuPflegestufe2(efi, ref _lebenProdukt);

                    efi.AddToMitRefLebenProdukt(_parentElement, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        private void PflegeStufe2EfiHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_parentElement != null && _lebenProdukt != null)
                {

                    HolePflegerentePflegestufe2Efi(VoreinstellungenEfiListe, Voreinstellungsdaten).AddToMitRefLebenProdukt(_parentElement, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);



                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Adds care level III and sets its Wert to 100. Whatever default or preset
        /// HolePflegerentePflegestufe3Efi chose, the field's value starts at 100.
        /// </summary>
        private void PflegeStufe3EfiHinzufuegen(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            int standardWertEintrittsalterInJahren = 100;

            try
            {
                if (_parentElement != null && _lebenProdukt != null)
                {
                    BT_ErfassungsfeldInfo<decimal?> efi = HolePflegerentePflegestufe3Efi(VoreinstellungenEfiListe, Voreinstellungsdaten);
                    efi.Wert = standardWertEintrittsalterInJahren;

                    efi.AddToMitRefLebenProdukt(_parentElement, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Outside preset mode, offers the Vorgabe types allowed for care pensions. The list
        /// depends on whether a premium deposit is allowed for the product, and the combo box uses
        /// the first entry as its default. With an empty list no field is added and
        /// BT_VorgabeArtInfo.FuelleBipro is called with an empty key.
        /// </summary>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (IstVoreinstellungBl) { return; }

                IEnumerable<BT_AuswahlEintrag<string>> vorgaben = null;
                vorgaben = BT_VorgabeArtInfo.VorgabeListePflegerente(BeitragsdepotErlaubt(_lebenProdukt, null));

                if (vorgaben.Any())
                {
                    BT_ErfassungsfeldInfo<string> vorgabeEfi = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe", vorgaben.ToList());
                    vorgabeEfi.Uid = "vorgabeVersicherungsschutz";

                    // FirstOrDefault cannot be null here because Any() was checked above.
                    vorgabeEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, vorgaben.FirstOrDefault().Schluessel, setWertInVersicherungsschutz, false);
                }
                else
                {
                    BT_VorgabeArtInfo.FuelleBipro("", _lebenProdukt);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        protected override void VorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _pruefen, string _anzeigetext = null, bool _updateNoetig = false)
        {
            int mindestWert = 50;

            try
            {
                if (IstVoreinstellungBl) { return; }

                BT_ErfassungsfeldInfo<decimal?> efi = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);
                efi.UpdateNoetig = _updateNoetig;

                if (!string.IsNullOrEmpty(_anzeigetext)) { efi.AnzeigeText = _anzeigetext; }

                efi.Min = mindestWert;

                BT_Vorgabewert vorgabewert = new BT_Vorgabewert(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                efi.Min = vorgabewert.MinWert;
                efi.Max = vorgabewert.MaxWert;

                // The Vorgabe type is read from the LebenProdukt property, not from the
                // _lebenProdukt argument.
                BT_VorgabeArtInfo vorgabe = BT_VorgabeArtInfo.Create(LebenProdukt);

                if (vorgabe != null && vorgabe.Schluessel != BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                {
                    decimal? mindestVorgabeWert = MindestVorgabeWertAusPflegeStufe(ref _lebenProdukt);

                    if (mindestVorgabeWert.HasValue && efi.Min < Math.Round(mindestVorgabeWert.Value, 2, MidpointRounding.AwayFromZero))
                    {
                        efi.Min = Math.Round(mindestVorgabeWert.Value, 2, MidpointRounding.AwayFromZero);
                    }
                }

                string vorgabeArtText = BT_VorgabeArtInfo.VorgabeArtText(_lebenProdukt);

                // The format {0:0,0} adds a group separator and drops decimals, so 1500 appears as
                // 1,500 under an English culture.
                efi.MinFehlerText = string.Format(Resources.FehlerMinWert, vorgabeArtText, string.Format("{0:0,0}", efi.Min), efi.Einheit);
                efi.MaxFehlerText = string.Format(Resources.FehlerMaxWert, vorgabeArtText, string.Format("{0:0,0}", efi.Max), efi.Einheit);

                efi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }
        #endregion

        public BT_PflegeRenteRechner()
        {
            // SetzeModulName does nothing when the TAA is null.
            SetzeModulName();
        }

        public BT_PflegeRenteRechner(BT_TAA _taa)
            : base(_taa)
        {
            SetzeModulName();
        }

        /// <summary>
        /// Backing field for a second calculator that is created on first use and holds the preset
        /// product, separate from the live LebenProdukt.
        /// </summary>
        private BT_PflegeRenteRechner m_rechnerFuerVoreinstellungen;
        /// <summary>
        /// The getter creates the instance through BT_LebenFactory.CreatePflegeRente on first use
        /// and copies AktuellerBenutzer to it. Because the getter assigns through the setter, every
        /// stored instance has IstVoreinstellungBl set to true. With that flag, its builders skip
        /// the benefit-start-age, Vorgabe and amount fields.
        /// </summary>
        public BT_PflegeRenteRechner RechnerFuerVoreinstellungen
        {
            get
            {
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    RechnerFuerVoreinstellungen = BT_LebenFactory.CreatePflegeRente();
                    RechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                }
                return m_rechnerFuerVoreinstellungen;
            }
            set
            {
                m_rechnerFuerVoreinstellungen = value;
                m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
            }
        }

        /// <summary>
        /// Tags the TAA with Modul.Leben_OF and uses that name as the logging application.
        /// </summary>
        private void SetzeModulName()
        {
            if (TAA != null)
            {
                TAA.Modulname = Modul.Leben_OF.ToString();
                Log4BT.Applikation = TAA.Modulname;
            }
        }

        /// <summary>
        /// Value 70 is the default premium payment end age. It is also the fallback percentage for
        /// care level II.
        /// </summary>
        private const int StandardWertBeitragszahlungBisAlter = 70;

        #region abstract Oeffentlich

        /// <summary>
        /// Sets the Wartezeit on the current product to 0 before the base class runs its
        /// pre-calculation actions.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            BT_Produkt lebenProdukt = LebenProdukt;

            if (lebenProdukt != null)
            {
                BT_PflegeRenteProduktLinieInfo.SetzeWartezeit(ref lebenProdukt, 0);
            }

            base.AktionenVorRechnung();
        }

        #region Tarifpalette

        /// <summary>
        /// Appends the outputs of ErzeugeNPAusgabe to the caller's list.
        /// </summary>
        public override void TarifpaletteHinzufuegen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _listeAusgabeObjekte)
        {
            _listeAusgabeObjekte.AddRange(ErzeugeNPAusgabe());
        }

        #endregion

        #region Tarifierung

        /// <summary>
        /// Maps a tab key to the tab's root field and its children. The Antrag and Gesundheit roots
        /// carry DatenLoeschen, and Gesundheit also carries UeberDieGanzeBreite. Unknown keys go to
        /// the base class. A null result raises an ArgumentException, which the catch below wraps
        /// into a BT_Exception like any other error.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                BT_ErfassungsfeldInfo tabInfo = null;

                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Einstellungen",
                            KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                        };
                        
                        break;
                    case "Ausgabe":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                        
                        break;
                    case "Antrag":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.DatenLoeschen,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                        
                        break;
                    case "Gesundheit":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Gesundheit",
                            KindInfos = GetGesundheitErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.DatenLoeschen | BT_Kennzeichen.UeberDieGanzeBreite
                        };
                        
                        break;
                    case "Abschluss":
                        tabInfo = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };

                        break;
                    default:
                        tabInfo = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
                        break;
                }

                if (tabInfo == null)
                {
                    throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.PflegeRente.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                }

                return tabInfo;
            }
            catch (Exception _ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Logik, _ex), _ex);
            }
        }

        #endregion Tarifierung

        #region get

        /// <summary>
        /// Reads the current product value for each care-specific key. These keys must match the
        /// ones in setWertInVersicherungsschutz so that a field shows what its setter stored. The
        /// premium payment end is returned as an age by GetBeitragszahlungBisAlter.
        /// </summary>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            switch (_erfassungInfo.Schluessel)
            {
                case "PflegerenteProduktlinie":
                    return BT_PflegeRenteProduktLinieInfo.Create(_lebenProdukt);
                case "PflegeRenteKarenzzeit":
                    return GetKarenzzeit(_lebenProdukt);
                case "PflegerentePflegeStufe1":
                    return BT_PflegeRentePflegestufeInfo.CreatePflegeStufe1(_lebenProdukt);
                case "PflegerentePflegeStufe2":
                    return BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(_lebenProdukt);
                case "PflegerentePflegeStufe3":
                    return BT_PflegeRentePflegestufeInfo.CreatePflegeStufe3(_lebenProdukt);
                case "PflegerentePflegeleistungAbAlter":
                    return BT_PflegeRenteProduktLinieInfo.GetPflegeleistungAbAlter(_lebenProdukt, VersichertePerson);
                case "PflegerenteBeitragszahlungBisAlter":
                    return GetBeitragszahlungBisAlter(_lebenProdukt);
                default:
                    return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
            }
        }

        #endregion

        #region set

        /// <summary>
        /// Werte werden entsprechend der Struktur der Erfassungsfeldinfos in die Businesslogik bzw. das Datengeruest uebernommen (createUpdateOrDelete...)
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // Null or empty input changes nothing; in that case basisOF.SetWert is not called
                // either.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }

                BT_BasisOF basisOF = new BT_BasisOF(Daten);

                foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
                {
                    // Sets the parent-child links before the tab-specific setters read the
                    // children.
                    _erfassungInfo.SetElternKindBeziehung();
                    // gruppe aller Efis bzw. Tabbeschriftung

                    switch (_erfassungInfo.Schluessel)
                    {
                        case "Allgemein":
                            // Takes the children of the tab's first child, which are the groups
                            // GetAllgemeinErfassungsfelder placed inside the module expander.
                            SetWertTabEinstellungen(_erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            break;
                        case "AngebotAngebotPlus":
                            if (TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte // es könnte auch der Modus noch nicht gesetzt worden sein
                                && _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false) != null // auserdem muss der Button ButtonWeitereEingaben aus der aktualisierten Liste befüllt sein
                            )
                            {
                                // When the mode switches to expert here, the compact-tab values
                                // are applied first. The expert block below then applies the same
                                // children again, so both paths run in this call.
                                SetzeBerechnungsmodusAufExperte(TAA);

                                foreach (BT_ErfassungsfeldInfo gruppenEfi in _erfassungInfo.KindInfos) { SetWertTabAngebotKompakt(gruppenEfi.KindInfos); }
                            }

                            if (TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.Experte)
                            {
                                foreach (BT_ErfassungsfeldInfo gruppenEfi in _erfassungInfo.KindInfos) { SetWertTabAngebotPlusGruppePersonen(gruppenEfi.KindInfos); }

                                SetWertTabAngebotPlusGruppeProdukt(_erfassungInfo.KindInfos);
                            }
                            else
                            {
                                foreach (BT_ErfassungsfeldInfo gruppenEfi in _erfassungInfo.KindInfos) { SetWertTabAngebotKompakt(gruppenEfi.KindInfos); }
                            }
                            break;
                        case "Ausgabe":
                            SetWertTabAusgabe(_erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            BereinigeAntragsFragen();
                            break;
                        case "Antrag":
                            SetWertAntrag(_erfassungInfo.KindInfos);
                            break;
                        case "Gesundheit":
                            SetWertTabGesundheit(_erfassungInfo.KindInfos);
                            break;
                        case "Abschluss":
                            base.SetWert(_erfassungInfo.KindInfos);
                            break;
                        default:
                            base.SetWert(_erfassungInfos);
                            break;
                    }
                }

                // After the per-tab dispatch, BT_BasisOF applies the whole list again against
                // LebenProdukt, so the basis layer sees every field passed in.
                basisOF.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception _ex)
            { throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Logik, _ex), _ex); }
        }

        /// <summary>
        /// Only the three listed group keys are processed, and each of their children goes to
        /// setWertVoreinstellungen. Other groups are ignored.
        /// </summary>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }
            foreach (BT_ErfassungsfeldInfo gruppenEfi in _erfassungInfos)
            {

                gruppenEfi.SetElternKindBeziehung();
                switch (gruppenEfi.Schluessel)
                {
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo gruppenEfiKind in gruppenEfi.KindInfos)
                        {
                            setWertVoreinstellungen(gruppenEfiKind);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the compact-tab fields. Birth date and profession keys update the insured
        /// person, and every other key goes to the product. For the person keys, the minor handling
        /// runs before the value is stored and the birth-date handling runs after. The person
        /// references are passed by ref, so the minor handling can replace them for the fields that
        /// follow.
        /// </summary>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }

            BT_Person kunde = KundeAlsPerson;
            BT_Person versicherteperson = VersichertePerson;

            BT_Produkt produktVersicherungsschutz = LebenProdukt;

            BT_Elementarprodukt bt_ElementarprodukteHV = produktVersicherungsschutz.GetHauptVersicherung();

            foreach (BT_ErfassungsfeldInfo kindEfi in _erfassungInfos)
            {
                kindEfi.SetElternKindBeziehung();

                switch (kindEfi.Schluessel)
                {
                    case "GebDat":
                    case "Beruf":
                    case "Berufsstand":
                        SonderbehandlungBeiMinderjaehrigemVP(kindEfi, ref versicherteperson, ref kunde);
                        setWertPerson(kindEfi, versicherteperson);
                        SonderbehandlungBeiAenderungGebDat(kindEfi, bt_ElementarprodukteHV);
                        break;
                    default:
                        setWertInVersicherungsschutz(kindEfi, ref produktVersicherungsschutz);
                        break;
                }
            }

        }

        /// <summary>
        /// Each group is applied to the customer. Any child keyed GruppeVersichertePerson is then
        /// applied to the insured person.
        /// </summary>
        private void SetWertTabAngebotPlusGruppePersonen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();

                SetWertFuerPerson(efi,KundeAlsPerson);

                foreach (var efiKind in efi.KindInfos)
                {
                    switch (efiKind.Schluessel)
                    {
                        case "GruppeVersichertePerson":
                            SetWertFuerPerson(efiKind,VersichertePerson);
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Only the ExpanderModulUeberschrift entry is processed; SetWertProdukt applies it to
        /// LebenProdukt.
        /// </summary>
        private void SetWertTabAngebotPlusGruppeProdukt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();

                switch (efi.Schluessel)
                {
                    case "ExpanderModulUeberschrift":
                        SetWertProdukt(efi,LebenProdukt);
                        break;
                }
            }
        }

        /// <summary>
        /// Empty input returns early; otherwise the base setter handles the health tab.
        /// </summary>
        private void SetWertTabGesundheit(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }

            base.SetWert(_erfassungInfos);
        }

        /// <summary>
        /// Writes one field's value into the product, chosen by key, and skips fields flagged by
        /// IstSetterNichtAufrufen. For the product line it stores the line and, when the field is
        /// updated, records the GrundPro detail for a chosen line. When the Vorgabe type changes,
        /// it first removes the follow-up premium collection period and then lets the base class
        /// store the type.
        /// </summary>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            if (_erfassungInfo.IstSetterNichtAufrufen()) { return; }

            switch (_erfassungInfo.Schluessel)
            {
                case "PflegerenteProduktlinie":
                    BT_PflegeRenteProduktLinieInfo.FuelleBiPro(_erfassungInfo.WertText(), ref _lebenProdukt, TAA);
                    if (_erfassungInfo.IstAktualisiert())
                    {
                        SetGrundProEmpfehlung(BT_ST_GrundPro.Detailinfo_ProduktlinieGewaehlt, null, _lebenProdukt);
                    }
                    break;
                case "PflegeRenteKarenzzeit":
                    BT_PflegeRenteKarenzzeitInfo.FuelleBiPro(_erfassungInfo.WertZahl(), ref _lebenProdukt);
                    break;
                case "PflegerentePflegeStufe1":
                    BT_PflegeRentePflegestufeInfo.FuelleBiProProzentsatzPflegestufe1(_erfassungInfo.WertDezimal(), ref _lebenProdukt);
                    break;
                case "PflegerentePflegeStufe2":
                    BT_PflegeRentePflegestufeInfo.FuelleBiProProzentsatzPflegestufe2(_erfassungInfo.WertDezimal(), ref _lebenProdukt);
                    break;
                case "PflegerentePflegeStufe3":
                    BT_PflegeRentePflegestufeInfo.FuelleBiProProzentsatzPflegestufe3(_erfassungInfo.WertDezimal(), ref _lebenProdukt);
                    break;
                case "PflegerentePflegeleistungAbAlter":
                    // Both ages are passed on unchanged; SetPflegeleistungAbAlter and
                    // SetBeitragszahlungsdauerInJahren subtract the entry age themselves.
                    int? pflegeAbAlter = _erfassungInfo.WertZahl();
                    SetPflegeleistungAbAlter(ref _lebenProdukt, pflegeAbAlter);
                    break;
                case "PflegerenteBeitragszahlungBisAlter":
                    int? beitragsAlter = _erfassungInfo.WertZahl();
                    SetBeitragszahlungsdauerInJahren(ref _lebenProdukt, beitragsAlter);
                    break;
                case "VorgabeArt":
                    if (_erfassungInfo.IstAktualisiert())
                    {
                        BT_PflegeRenteProduktLinieInfo.EntfernePflegeRenteFolgeBeitragErhebungszeitraum(ref _lebenProdukt);
                    }

                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
                default:
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
            }
        }

        /// <summary>
        /// Applies one group from the Allgemein tab's preset area. Product and surplus presets are
        /// written to the preset calculator's product. Sales-concept presets are only collected.
        /// Output presets are applied against the preset calculator's product and TAA.
        /// </summary>
        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null) { return; }

            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                {
                    foreach (BT_ErfassungsfeldInfo efiKind in _erfassungInfo.KindInfos)
                    {
                        SetWertProgrammeinstellungen(efiKind);
                    }
                    break;
                }
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                {
                    // VoreinstellungslisteBefuellen runs before the setter guard, so the preset
                    // list is filled even when the values are not applied.
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    if (_erfassungInfo.IstSetterNichtAufrufen()) { break; }

                    // Sets the begin date of the preset calculator's main elementary product
                    // before its values are applied. GetGruppeVoreinstellungen uses the same call,
                    // so building and storing presets start from the same begin date.
                    var be = RechnerFuerVoreinstellungen.LebenElementarProduktHV;
                    be.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(be);

                    BT_Produkt lp = RechnerFuerVoreinstellungen.LebenProdukt;

                    foreach (BT_ErfassungsfeldInfo efiKind in _erfassungInfo.KindInfos)
                    {
                        // Every child goes through both the Versicherungsschutz setter and the
                        // surplus setter of the preset calculator.
                        RechnerFuerVoreinstellungen.setWertInVersicherungsschutz(efiKind, ref lp);
                        RechnerFuerVoreinstellungen.setWertInUeberschussInvest(efiKind, ref lp);
                    }

                    // The special handling for the product line runs after all children are
                    // applied, using the preset product.
                    BT_ErfassungsfeldInfo efiProduktlinie = _erfassungInfo.KindInfos.Find(_efi => _efi.Schluessel == "PflegerenteProduktlinie");
                    if (efiProduktlinie != null)
                    {
                        SonderbehandlungBeiAenderungProduktlinie(efiProduktlinie, lp);
                    }
                }
                break;
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                {
                    foreach (BT_ErfassungsfeldInfo efiKind in _erfassungInfo.KindInfos)
                    {
                        SetWertVoreinstellungenManuellerRisikozuschlag(efiKind);
                    }
                    break;
                }
                case "GruppeVoreinstellungVerkaufskonzepte":
                {
                    if (_erfassungInfo.IstSetterNichtAufrufen()) { break; }

                    foreach (BT_ErfassungsfeldInfo efiKind in _erfassungInfo.KindInfos)
                    {
                        // Sales-concept presets are only added to VoreinstellungenEfiListe, where
                        // the field builders look up defaults by key.
                        VoreinstellungenEfiListe.Add(efiKind);
                    }
                    break;
                }
                case "GruppeAngebotsausgabe":
                {
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    foreach (BT_ErfassungsfeldInfo kindEfi in _erfassungInfo.KindInfos)
                    {
                        SetWertFuerAngebotsausgabe(kindEfi, RechnerFuerVoreinstellungen.LebenProdukt, RechnerFuerVoreinstellungen.TAA);
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// Stores an end age as a duration. Example: end age 67 with entry age 40 gives 27 years.
        /// The end age itself is passed to AktualisiereEndalterDerHV. A null product or value does
        /// nothing.
        /// </summary>
        public void SetBeitragszahlungsdauerInJahren(ref BT_Produkt _lebenProdukt, int? _wert)
        {
            try
            {
                if (_lebenProdukt != null && _wert.HasValue)
                {
                    int? eintrittsZeitpunktInJahren = EintrittsalterVp(_lebenProdukt);
                    int? wert = _wert.Value - eintrittsZeitpunktInJahren;

                    BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, wert);
                    AktualisiereEndalterDerHV(_wert, _lebenProdukt);
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Stores the benefit start age as the care cover's Aufschubzeit in years. Example: 45 with
        /// entry age 40 gives 5. Nothing happens without a product, a value or a care cover. A new
        /// BT_Dauer replaces any existing Aufschubzeit.
        /// </summary>
        public void SetPflegeleistungAbAlter(ref BT_Produkt _lebenProdukt, int? _wert)
        {
            try
            {
                if (_lebenProdukt != null && _wert.HasValue)
                {
                    BT_PflegeAbsicherung pflegerente = _lebenProdukt.GetPflegeAbsicherungHV();

                    if (pflegerente != null)
                    {
                        int? eintrittsalter = EintrittsalterVp(_lebenProdukt);

                        pflegerente.Aufschubzeit = new BT_Dauer() { LaufzeitJahre = _wert - eintrittsalter };
                    }
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        /// <summary>
        /// Sets monthly payment and the Vorgabe RenteMonatlichGarantiertPflegeRente on the product.
        /// GetGruppeAngebotKompakt calls this before building its fields, so the compact tab always
        /// starts from these values.
        /// </summary>
        private void SetzeVorgabenFuerAngebotReiter(BT_Produkt _lebenProdukt)
        {
            BT_ZahlweiseInfo.FuelleBipro(BT_ZahlweiseInfo.Monatlich.Schluessel, ref _lebenProdukt,VerkaufsProdukt);
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.RenteMonatlichGarantiertPflegeRente, _lebenProdukt);
        }

        #endregion set

        #region TabErfassungsfelder
        #region AllgemeinTab

        /// <summary>
        /// Builds the Allgemein tab from the module expander list. The user-control group (holding
        /// the program settings), the preset group and an optional reset button row are appended to
        /// the first expander's children. SetWert reads this tab back through the same first-child
        /// path.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.GetExpanderListeModulUeberschrift(GetModul(Daten), false);

            BT_ErfassungsfeldInfo efiBenutzersteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();


            efiBenutzersteuerung.Add(GetGruppeProgrammeinstellungen(_pruefen));
            List<BT_ErfassungsfeldInfo> efiKindInfos = new List<BT_ErfassungsfeldInfo>{ efiBenutzersteuerung, GetGruppeVoreinstellungen(_pruefen) };

            BT_ErfassungsfeldInfo efiButtonZeileZuruecksetzen = GetButtonZeileZuruecksetzen();
            if (efiButtonZeileZuruecksetzen != null) { efiKindInfos.Add(efiButtonZeileZuruecksetzen); }

            efiListe.FirstOrDefault().KindInfos.AddRange(efiKindInfos);

            return efiListe;
        }

        /// <summary>
        /// Builds the program settings group from the factory group. It adds the Angebot Plus
        /// entry, consultation form, scanned application and manual risk surcharge preset fields,
        /// each bound to its matching getter and setter.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo efi = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA).AddTo(efi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(efi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(efi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
            
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(efi, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);
              
            //TAA.AntragFuerSerie wird fuer den Tarifrechner nie gesetzt, somit kann bei GetAngebotErfassungsfelder
            //nicht entschieden werden, ob die Liste der unvolslaendigen beim Antrag gebraucht wird ... Hier der Hack
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(efi, Programmeinstellung, TAA);

            return efi;
        }

        /// <summary>
        /// Builds the preset group from RechnerFuerVoreinstellungen, so its fields read and write
        /// the preset product rather than the live one. The insurance cover group, the optional
        /// surplus group and the output group are added in that order.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo efi = BT_LebenEfiFactory.GruppeVoreinstellungen;
            BT_PflegeRenteRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;

            var be = rechnerFuerVoreinstellungen.LebenElementarProduktHV;
            BT_Produkt lp = rechnerFuerVoreinstellungen.LebenProdukt;
            // Uses the same begin-date call as setWertVoreinstellungen, so building and storing
            // presets start from the same date.
            be.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(be);

            // Voreinstellungen Versicherungsschutz
            BT_ErfassungsfeldInfo efiTarifierung = rechnerFuerVoreinstellungen.GetGruppeVersicherungsschutz(ref lp, null, _pruefen);
            if (efiTarifierung != null) { efi.Add(efiTarifierung); }

            // Voreinstellungen Ueberschuss
            BT_ErfassungsfeldInfo efiUeberschuss = rechnerFuerVoreinstellungen.GetGruppeUeberschussInvestmentanlage(ref lp, null, _pruefen, false);
            if (efiUeberschuss != null) { efi.Add(efiUeberschuss); }

            efi.Add(GetGruppeAngebotsausgabe(RechnerFuerVoreinstellungen, null, "Allgemein"));

            return efi;
        }

        /// <summary>
        /// Erzeugt Ein- und Ausgabefelder des Reiters "Kundenangebot"
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            // Each build of the Angebot Plus tab clears Meldungen and sets WarSchonAufProdukt.
            // Technical Compass data on the Antrag is removed before any field is created.
            Meldungen.Clear();
            WarSchonAufProdukt = true;

            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // Befuellung Efis des Reiters Kundenangebot
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();

            BT_Produkt lebenProdukt = LebenProdukt;

            BT_ErfassungsfeldInfo efiModulUeberschrift = BT_BasisOF.GetExpanderModulUeberschrift(GetModul(Daten), false, KundeAlsPerson);
            efiModulUeberschrift.Add(GetPersonendatenExpander(_pruefen));
            // The cover and surplus groups get the instance preset list, so presets stored on the
            // Allgemein tab become the defaults here.
            efiModulUeberschrift.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            efiModulUeberschrift.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, VersichertePerson, efiModulUeberschrift, _pruefen);
            efis.Add(efiModulUeberschrift);

            bool umbruchBeiNaechstemAufgeklapptemExpander = true; // wenn Aufruf aus einem Serienangebot oder Serienantrag dann ist die Expanderliste am Reiter "Kundenangebot" schon aufgeklappt
            if (AufrufAusSerienangebot) { umbruchBeiNaechstemAufgeklapptemExpander = false; }

            BT_ErfassungsfeldInfo efiButtonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, umbruchBeiNaechstemAufgeklapptemExpander);
            if (efiButtonZeile != null)
            {
                efiModulUeberschrift.Add(efiButtonZeile);
            }

            BT_ErfassungsfeldInfo debugButtonZeile = GetDebugButtonsFuerAngebotPlusReiter();

            // The debug row is added to the root list, not to the module heading.
            if (debugButtonZeile != null) { efis.Add(debugButtonZeile); }

            return efis;
        }

        /// <summary>
        /// Gruppe Personendaten innerhalb des Reiters Kundenangebot
        /// </summary>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo GetPersonendatenExpander(bool _pruefen)
        {
            // Gruppe "Personendaten" oberhalb Tarifierung
            BT_ErfassungsfeldInfo efiPersonendatenExpander = BT_LebenEfiFactory.PersonendatenExpander;
            // The expander is flagged Unsichtbar. The insured-person group inside it is mandatory
            // and full width and holds the birth date (Uid geburtsdatumVp1) and the profession
            // fields.
            efiPersonendatenExpander.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            var versPerson = VersichertePerson;
            BT_ErfassungsfeldInfo efiPersonVert = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(versPerson, null);
            efiPersonVert.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiPersonVert.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
            var efiGebDat = GeburtsdatumEfiHinzufuegen(efiPersonVert, versPerson);
            if (efiGebDat != null)
            {
                efiGebDat.Uid = "geburtsdatumVp1";
            }

            TaetigkeitEfisHinzufuegen(versPerson, LebenProdukt, _pruefen, ref efiPersonVert);

            efiPersonendatenExpander.Add(efiPersonVert);

            BT_ErfassungsfeldInfo debugButtonZeile = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugButtonZeile != null) { efiPersonendatenExpander.Add(debugButtonZeile); }
            return efiPersonendatenExpander;
        }

        /// <summary>
        /// Builds the insurance cover group. The product line comes before Karenzzeit and benefit
        /// start age, which query the product line from the product. The benefit start age comes
        /// before the premium end age and reads the premium end already stored. Most fields bind to
        /// the local lp, read from LebenProdukt. Gesellschaft, Tarifstufe, Beitragsdepot, Dynamik
        /// and the company message use the _lebenProdukt argument.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe, bool _pruefen)
        {
            BT_ErfassungsfeldInfo efiVerischerungsschutz = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();

            /*BasisEFIs*/
            BT_Produkt lp = LebenProdukt;
            GesellschaftEfiHinzufuegen(efiVerischerungsschutz, _lebenProdukt, _voreinstellungenEfiListe);

            var efiV = GetVersicherungsbeginnEFI(lp);
            if (efiV != null) { efiV.AddToMitRefLebenProdukt(efiVerischerungsschutz, ref lp, getWertVersicherungsschutzObj, setWertInVersicherungsschutz); }
            /*BasisEFIs*/


            ProduktlinieEfiHinzufuegen(efiVerischerungsschutz, ref lp);
            TarifstufeEfiHinzufuegen(efiVerischerungsschutz, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(efiVerischerungsschutz, ref lp, null);
            VorgabeEfiHinzufuegen(efiVerischerungsschutz, ref lp);

            // Passing true sets UpdateNoetig on the amount field; null keeps the factory display
            // text.
            VorgabeWertEfiHinzufuegen(efiVerischerungsschutz, ref lp, _pruefen, null, true);

            BeitragsdepotEfisHinzufuegen(efiVerischerungsschutz, ref _lebenProdukt);
            PflegeStufeEfisHinzufuegen(efiVerischerungsschutz, ref lp);

            KarenzzeitEfiHinzufuegen(efiVerischerungsschutz, ref lp, VoreinstellungenEfiListe);
            PflegeleistungAbAlterEfiHinzufuegen(efiVerischerungsschutz, ref lp, VoreinstellungenEfiListe);
            EintrittsalterVPEfiHinzufuegen(efiVerischerungsschutz, lp);

            BeitragszahlungBisAlterEfiHinzufuegen(efiVerischerungsschutz, ref lp, VoreinstellungenEfiListe);

            DynamikEfisHinzufuegen(efiVerischerungsschutz, ref _lebenProdukt, VoreinstellungenEfiListe);

            MeldungZuGesellschaftEfiHinzufuegen(efiVerischerungsschutz, _lebenProdukt);

            return efiVerischerungsschutz;
        }


        #endregion

        #region AngebotTab

        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // As on the Angebot Plus tab, technical Compass data is removed before the compact
            // fields are built.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo efiAngebotKompakt = GetGruppeAngebotKompakt(LebenProdukt, _pruefen);
            efis.Add(efiAngebotKompakt);

            BT_ErfassungsfeldInfo debugButtonZeile = GetDebugButtonsFuerKompaktseite();
            if (debugButtonZeile != null) { efis.Add(debugButtonZeile); }

            return efis;
        }

        /// <summary>
        /// Builds the compact tab as a flat list. The person fields are moved out of their group
        /// into the module heading. The product fields are split into three hidden detail groups
        /// placed around the visible product line, amount, care level and premium end fields.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeAngebotKompakt(BT_Produkt _lebenProdukt, bool _pruefen)
        {
            SetzeVorgabenFuerAngebotReiter(_lebenProdukt);

            BT_ErfassungsfeldInfo efiModulUeberschrift = BT_BasisOF.GetExpanderModulUeberschrift(GetModul(Daten), false, KundeAlsPerson);

            BT_Person versPerson = VersichertePerson;
            BT_ErfassungsfeldInfo efiPersonVert = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(versPerson, null);
            efiPersonVert.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiPersonVert.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
            GeburtsdatumEfiHinzufuegen(efiPersonVert, versPerson);

            // The birth date field is looked up among the group's children, because
            // GeburtsdatumEfiHinzufuegen's return value is not kept here.
            BT_ErfassungsfeldInfo efiGebDat = efiPersonVert.KindInfos.Find(efi => efi.Schluessel == "GebDat");
            if (efiGebDat != null)
            {
                efiGebDat.Uid = "geburtsdatumVp1";
            }

            TaetigkeitEfisHinzufuegen(versPerson, LebenProdukt, _pruefen, ref efiPersonVert);

            if (efiPersonVert != null)
            {
                foreach (BT_ErfassungsfeldInfo efiPerson in efiPersonVert.KindInfos)
                {
                    // The birth date is forced to trigger an update; the other moved person fields
                    // keep their own setting.
                    if (efiPerson.Schluessel == "GebDat") { efiPerson.UpdateNoetig = true; }
                    efiModulUeberschrift.Add(efiPerson);
                }
            }

            AddGruppeDetailsFuerRechnerReiterTeilEins(efiModulUeberschrift, _lebenProdukt);
            ProduktlinieEfiHinzufuegen(efiModulUeberschrift, ref _lebenProdukt);
            AddGruppeDetailsFuerRechnerReiterTeilZwei(efiModulUeberschrift, _lebenProdukt);
            VorgabeWertEfiHinzufuegen(efiModulUeberschrift, ref _lebenProdukt, _pruefen, "Mtl. Pflegerente garantiert", true);
            PflegeStufeEfisHinzufuegen(efiModulUeberschrift, ref _lebenProdukt);
            BeitragszahlungBisAlterEfiHinzufuegen(efiModulUeberschrift, ref _lebenProdukt, VoreinstellungenEfiListe);
            AddGruppeDetailsFuerRechnerReiterTeilDrei(efiModulUeberschrift, _lebenProdukt);

            // The third argument is true only outside expert mode.
            BT_ErfassungsfeldInfo efiButtonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte);
            if (efiButtonZeile != null) { efiModulUeberschrift.Add(efiButtonZeile); }

            return efiModulUeberschrift;
        }

        /// <summary>
        /// First hidden detail group, holding the company and the policy start. Each detail group
        /// is passed to GruppeNurBeiEntwicklersichtAnzeigen after it has been added.
        /// </summary>
        private void AddGruppeDetailsFuerRechnerReiterTeilEins(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo efiDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            efiDetails.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            efiDetails.AnzeigeText = efiDetails.AnzeigeText + " Teil 1";

            GesellschaftEfiHinzufuegen(efiDetails, _lebenProdukt, VoreinstellungenEfiListe);

            var efiV = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (efiV != null) { efiV.AddToMitRefLebenProdukt(efiDetails, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz); }

            _gruppe.Add(efiDetails);
            GruppeNurBeiEntwicklersichtAnzeigen(efiDetails, _lebenProdukt, true);
        }

        /// <summary>
        /// Second hidden group, holding Tarifstufe, Zahlweise and Vorgabe. It gets its own
        /// Schluessel so it does not keep the factory key that part one still carries.
        /// </summary>
        private void AddGruppeDetailsFuerRechnerReiterTeilZwei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo efiDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            efiDetails.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            efiDetails.AnzeigeText = efiDetails.AnzeigeText + " Teil 2";
            efiDetails.Schluessel = "GruppeDetailsKundeTeilZwei";

            TarifstufeEfiHinzufuegen(efiDetails, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(efiDetails, ref _lebenProdukt, null);
            VorgabeEfiHinzufuegen(efiDetails, ref _lebenProdukt);

            _gruppe.Add(efiDetails);
            GruppeNurBeiEntwicklersichtAnzeigen(efiDetails, _lebenProdukt, true);
        }

        /// <summary>
        /// Third hidden group, holding Karenzzeit, benefit start age and Dynamik. The children of
        /// the surplus group are merged in directly rather than added as a subgroup.
        /// </summary>
        private void AddGruppeDetailsFuerRechnerReiterTeilDrei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo efiDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            efiDetails.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            efiDetails.AnzeigeText = efiDetails.AnzeigeText + " Teil 3";
            efiDetails.Schluessel = "GruppeDetailsKundeTeilDrei";

            KarenzzeitEfiHinzufuegen(efiDetails, ref _lebenProdukt, VoreinstellungenEfiListe);
            PflegeleistungAbAlterEfiHinzufuegen(efiDetails, ref _lebenProdukt, VoreinstellungenEfiListe);
            DynamikEfisHinzufuegen(efiDetails, ref _lebenProdukt, VoreinstellungenEfiListe, true);

            BT_ErfassungsfeldInfo efiUeberschuss = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungenEfiListe, false, false, false);
            if (efiUeberschuss != null) { efiDetails.KindInfos.AddRange(efiUeberschuss.KindInfos); }

            _gruppe.Add(efiDetails);
            GruppeNurBeiEntwicklersichtAnzeigen(efiDetails, _lebenProdukt, true);
        }

        #endregion

        #region Methods

        private bool BafinGrenzenErlaubt()
        {
            // True when the user has the L_BAFinGrenzen right.
            return IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen) ? true : false;
        }

        private static void PruefeVerhaeltnisPflegestufe1ZuPflegestufe2(BT_ErfassungsfeldInfo _parentElement, ref BT_Produkt _lebenProdukt)
        {
            try
            {
                decimal? pflegeStufe1 = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe1(_lebenProdukt);
                decimal? pflegeStufe2 = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(_lebenProdukt);

                if (pflegeStufe1.HasValue && pflegeStufe2.HasValue && pflegeStufe1.Value > pflegeStufe2.Value)
                {
                    _parentElement.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TarifLeistungErgaenzt, Resources.FehlerHoehePflegeStufeI));
                }
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        private decimal? MindestVorgabeWertAusPflegeStufe(ref BT_Produkt _lebenProdukt)
        {
            int monate = 12;
            int monatsePhase = 30;

            int monateZuJahre = 4;
            int halbeJahresWerte = 2;

            decimal? mindestEinBeitrag = new decimal(300);
            decimal? hoehePflegestufeI = null;

            // The Vorgabe type comes from the LebenProdukt property, while the care levels below
            // come from _lebenProdukt.
            BT_VorgabeArtInfo vorgabe = BT_VorgabeArtInfo.Create(LebenProdukt);

            if (vorgabe != null && vorgabe.Schluessel != BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                // The divisor is chosen by the Vorgabe's Auszahlungsweise, not by the product's
                // Zahlweise.
                if (vorgabe.Auszahlungsweise.HasValue && vorgabe.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    mindestEinBeitrag = mindestEinBeitrag / monate;

                    if (mindestEinBeitrag < monatsePhase) { mindestEinBeitrag = monatsePhase; }
                }
                else if (vorgabe.Auszahlungsweise.HasValue && vorgabe.Auszahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                {
                    mindestEinBeitrag = mindestEinBeitrag / monateZuJahre;
                }
                else if (vorgabe.Auszahlungsweise.HasValue && vorgabe.Auszahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                {
                    mindestEinBeitrag = mindestEinBeitrag / halbeJahresWerte;
                }
            }

            decimal? pflegestufeI = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe1(_lebenProdukt);
            if (pflegestufeI.HasValue && pflegestufeI.Value > 0)
            {
                return ErrechneVorgabenMindestWert(pflegestufeI.Value, mindestEinBeitrag);
            }


            decimal? pflegestufeII = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(_lebenProdukt);
            if (pflegestufeII.HasValue && pflegestufeII.Value > 0)
            {
                return ErrechneVorgabenMindestWert(pflegestufeII.Value, mindestEinBeitrag);
            }

            return hoehePflegestufeI;
        }

        private static decimal? ErrechneVorgabenMindestWert(decimal? _wertPflegeStufe, decimal? _mindestPflegeStufeWert)
        {
            decimal? wert = null;

            if (_wertPflegeStufe.HasValue && _mindestPflegeStufeWert.HasValue && _wertPflegeStufe.Value > 0 && _mindestPflegeStufeWert.Value > 0)
            {
                // Returns the amount whose given percentage equals the minimum, for example 150 ×
                // 100 / 75 = 200. It returns null unless both inputs are positive.
                wert = (_mindestPflegeStufeWert.Value * 100) / _wertPflegeStufe.Value;
            }
            return wert;
        }

        /// <summary>
        /// Converts the stored premium payment duration back into an end age by adding the entry
        /// age; for example, 27 years with entry age 40 gives 67. Returns null when the product,
        /// the care cover or the duration is missing.
        /// </summary>
        public int? GetBeitragszahlungBisAlter(BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_lebenProdukt == null) { return null; }

                BT_PflegeAbsicherung pflegerente = _lebenProdukt.GetPflegeAbsicherungHV();

                if (pflegerente == null) { return null; }

                int? beitragszahlungsDauer = pflegerente.GetBeitragszahlungsdauerInJahren();
                if (beitragszahlungsDauer.HasValue)
                {
                    var eintrittsalter = EintrittsalterVp(_lebenProdukt);
                    beitragszahlungsDauer = beitragszahlungsDauer + eintrittsalter;
                }

                return beitragszahlungsDauer;

            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.Logik, _ex);
                throw _ex;
            }
        }

        #endregion Methods
        #endregion
        #endregion
    }
}
