/*
 * Builds the entry-field descriptors for the investment and coverage parts of a life product's
 * main insurance. The covered fields are fund placement, assumed value growth, value protection,
 * guarantee fund, index, index participation, index reference date, the coverage group and the
 * company field. Most getters read the main insurance and, when its rules allow the feature,
 * return a configured field: a selection list, a default, flags, and presets applied last through
 * BestueckeEfiStandardWertMitVoreinstellungswert. When the feature is not allowed, they usually
 * clear the stored value on the main insurance and return null, so building fields also changes
 * product data. The coverage group calls its helper methods in a fixed order, passing the product
 * by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Leben oberflächensteuerung.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Gibt das Erfassungsfeld für die Investmentanlage zurück.
        /// </summary>
        /// <param name="_lebenProdukt">Ein Produkt.</param>
        /// <param name="_fondsInfo">Info über verfügbare Fonds.</param>
        /// <param name="_voreinstellungen">Voreinstellungen.</param>
        public BT_ErfassungsfeldInfo<int?> GetInvestmentanlageEfi(BT_Produkt _lebenProdukt, BT_FondsInfo _fondsInfo,
                                                                   List<BT_ErfassungsfeldInfo> _voreinstellungen = null, bool _istVoreinstellungBl = false)
        {
            // A missing product yields no field and leaves all data untouched.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Every rule below is decided on the main insurance, not on the product as a whole.
            var hv = _lebenProdukt.GetHauptVersicherung();

            // Without a main insurance there is nothing to configure, so nothing is cleared
            // either.
            if (hv == null)
            {
                return null;
            }

            // Only an allowed investment placement gets a field; otherwise the else branch below
            // writes null into the stored placement.
            if (hv.IstInvestmentAnlageErlaubt())
            {
                // With a professional depot selection present, no field is returned and the stored
                // placement is kept as it is.
                if (hv.ProfiAuswahlDepotVorhanden(999999))
                {
                    return null;
                }

                // A portfolio type equal to the single-fund type also suppresses the field without
                // clearing the stored value.
                if (((hv.GetInvestmentanlagePortfolioart() != null) &&
                     (hv.GetInvestmentanlagePortfolioart() == BT_PortfolioartInfo.Einzelfonds.Portfolioart)))
                {
                    return null;
                }

                #region  FondsAnlageIn

                // The field starts mandatory with default 900001. Below, the mandatory flag is
                // dropped once choices exist, product and right rules may replace the default, and
                // presets are applied last.
                BT_ErfassungsfeldInfo<int?> efiFondsAnlageIn = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "FondsAnlageIn",
                    AnzeigeText = string.Empty,
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Uid = "investmentAnlageGesellschaft",
                    StandardWert = 900001
                };

                // Lets callers pass null; the fund info is then built from the product and the
                // current user.
                if (_fondsInfo == null)
                {
                    _fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
                }

                // The choices depend on the main insurance, its portfolio type and the current
                // user.
                List<BT_AuswahlEintrag<int?>> liste = _fondsInfo.FondsAuswahl(hv, hv.GetInvestmentanlagePortfolioart(), AktuellerBenutzer);

                efiFondsAnlageIn.AuswahlListe = liste;

                if (_lebenProdukt.IstPensionskasseMitarbeiter())
                {
                    // For employee pension-fund products, only the entries whose Wert is one of
                    // these five display names survive.
                    List<String> erlaubteFonds = new List<String> {
                        "NÜRNBERGER Depot Wachstum",
                        "NÜRNBERGER Depot Rendite",
                        "NÜRNBERGER Depot Sicherheit",
                        "FFPB MultiTrend Doppelplus",
                        "FFPB MultiTrend Plus"
                    };

                    // The match is an exact string comparison on Wert, so any other spelling of a
                    // name removes that entry.
                    liste.RemoveAll(x => !erlaubteFonds.Contains(x.Wert));
                }

                // The field stays mandatory only when no choice exists, e.g. with 0 entries; with
                // 1 or more entries it becomes optional.
                if (efiFondsAnlageIn.AuswahlListe.Count > 0)
                {
                    efiFondsAnlageIn.PflichtFeld = false;
                }

                // In the pension-compass mode, the holder of this right gets 101060 as the default
                // instead of 900001.
                if (IstRentenkompass && IstRechtVorhanden(BT_Rechtezugriff.L_TecisTarifbezeichnung))
                {
                    efiFondsAnlageIn.StandardWert = 101060;
                }

                // Care pensions with portfolio management get default 100085, and the stored
                // placement may also be forced to 100085.
                if (_lebenProdukt.IstPflegeRente())
                {
                    var portfolioart = hv.GetInvestmentanlagePortfolioart();

                    if ((portfolioart != null) && (portfolioart == BT_ST_Portfolioart.Portfoliomanagement))
                    {
                        efiFondsAnlageIn.StandardWert = 100085;

                        int? fondsAnlageIn = BT_LebenBasis.GetInvestmentanlage(hv);

                        // An empty stored placement is filled with the new default right away, so
                        // the product carries a value even before the user chooses.
                        if (!fondsAnlageIn.HasValue)
                        {
                            SetInvestmentanlage(100085, hv);
                        }
                        else
                        {
                            fondsAnlageIn = BT_LebenBasis.GetInvestmentanlage(hv);

                            // A stored TRINITY_TACTICAL value is always replaced by 100085 in this
                            // care-pension case.
                            const int TRINITY_TACTICAL = 951;

                            // The value is also reset when the list holds more than one entry and
                            // none has the stored key, e.g. stored 500 with keys {100085, 700}.
                            // With a single-entry list only the TRINITY_TACTICAL rule applies.
                            if ((fondsAnlageIn == TRINITY_TACTICAL) ||
                                ((efiFondsAnlageIn.AuswahlListe != null) && (efiFondsAnlageIn.AuswahlListe.Count > 1) &&
                                 !efiFondsAnlageIn.AuswahlListe.Any(
                                     delegate(BT_AuswahlEintrag<int?> _eintrag) { return _eintrag.Schluessel.Equals(BT_LebenBasis.GetInvestmentanlage(hv)); }
                                     )))
                            {
                                SetInvestmentanlage(100085, hv);
                            }
                        }
                    }
                }

                // This runs after the care-pension step and can override its default. The stored
                // value written there stays.
                BT_PortfolioartInfo portfolioartInfo = BT_PortfolioartInfo.Create(hv);

                // Asset management with more than two choices defaults to PortfolioDynamisch: 3
                // entries switch the default, 2 entries keep it.
                if ((portfolioartInfo != null) && (portfolioartInfo.Schluessel == BT_PortfolioartInfo.Vermoegensverwaltung.Schluessel) && (efiFondsAnlageIn.AuswahlListe.Count > 2))
                {
                    efiFondsAnlageIn.StandardWert = BT_Elementarprodukt.PortfolioDynamisch;
                }

                // Presets run after every computed default, so a matching preset value wins over
                // all of them.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efiFondsAnlageIn, _voreinstellungen);

                #region Ausschüttungen vor Rentenbeginn stornieren wenn addDepotKredit

                // With a portfolio set and pre-benefit surplus use other than ModellKRI_104, the
                // pre-annuity surplus use is set to investment. This is written to the main
                // insurance each time the field is built.
                if ((hv.GetInvestmentanlagePortfolio() != null) && (hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungErweitert.ModellKRI_104))
                {
                    BT_UeberschussInfo.SetzeVorRentenbeginn(BT_EnumUeberschussverwendungBasis.Investmentanlage_12, hv);
                }
                #endregion
                // In preset mode, where either the instance flag or the parameter suffices, the
                // SetterNichtAufrufen marker is removed; otherwise it is added.
                if(IstVoreinstellungBl ||_istVoreinstellungBl)
                {
                    efiFondsAnlageIn.RemoveKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }
                else
                {
                    efiFondsAnlageIn.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }
                #endregion
                return efiFondsAnlageIn;
            }
            else
            {
                // A disallowed placement clears the stored value by writing null.
                int? wert = null;
                SetInvestmentanlage(wert, hv);
            }
            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für die Wertsteigerung zurück.
        /// </summary>
        /// <param name="_lebenProdukt">Ein Produkt.</param>
        /// <returns>Das Erfassungsfeld.</returns>
        public BT_ErfassungsfeldInfo<decimal?> GetWertsteigerungEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt ev = _lebenProdukt.GetHauptVersicherung();

            // In preset mode only bAV products get this field; for the others null is returned
            // without clearing the stored growth.
            if (IstVoreinstellungBl && !_lebenProdukt.IstBav())
            {
                return null;
            }

            // Only an allowed assumed value growth gets a field; otherwise null is written into
            // the stored value below.
            if (ev.IstAngenommeneWertsteigerungErlaubt())
            {
                BT_ErfassungsfeldInfo<decimal?> efiWert = BT_LebenEfiFactory.WertsteigerungEfi;

                #region "Auswahlliste"

                // The choices depend on whether the consumer is a web-service caller and on the
                // current user.
                var liste = BT_WertsteigerungInfo.Liste(ev, WebService_JN(ConsumerId), AktuellerBenutzer);
                efiWert.AuswahlListe = liste.ToList();

                #endregion

                #region "Standardwert"

                // The default comes from the main insurance's own standard preset.
                efiWert.StandardWert = BT_WertsteigerungInfo.GetStandardvorbelegung(ev);

                // Presets apply only to bAV products or in the BU-compass mode; elsewhere a preset
                // list passed in is ignored.
                if (_lebenProdukt.IstBav() || IstBUkompass)
                {
                    BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efiWert, _voreinstellungen);
                }

                #endregion

                return efiWert;
            }
            else
            {
                // A disallowed growth is cleared by writing null.
                BT_WertsteigerungInfo.FuelleBipro(null, ev);
            }

            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für die Wertsicherung zurück.
        /// </summary>
        /// <param name="_produkt">Ein Produkt.</param>
        /// <returns>Das Erfassungsfeld.</returns>
        public BT_ErfassungsfeldInfo<int?> GetWertsicherungEfi(BT_Produkt _produkt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            var hv = _produkt.GetHauptVersicherung();

            // A missing main insurance or disallowed value protection skips the field, and null is
            // written into the stored value below.
            if ((hv != null) && hv.IstWertsicherungErlaubt())
            {
                BT_ErfassungsfeldInfo<int?> efiWert = BT_LebenEfiFactory.WertsicherungEfi;

                // The default is the "none" protection key.
                efiWert.StandardWert = BT_WertsicherungInfo.Keine.Schluessel;

                // Without a current user neither right is checked, and the field stays editable.
                if (AktuellerBenutzer != null)
                {
                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WertsicherungKeineVorbelegen))
                    {
                        efiWert.StandardWert = BT_WertsicherungInfo.Keine.Schluessel;
                    }

                    // Users with the lock right see the field as display-only, but it is still
                    // returned and still receives presets.
                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WertsicherungSperren))
                    {
                        efiWert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                // Presets are applied after the rights, so a preset can change the default even on
                // a display-only field.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efiWert, _voreinstellungen);

                return efiWert;
            }
            // Clears the stored value protection with null.
            BT_WertsicherungInfo.FuelleBipro(null, hv);

            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für den Garantiefonds zurück.
        /// </summary>
        /// <param name="_lebenProdukt">Ein Produkt.</param>
        /// <param name="_aktuellerBenutzer">Der Benutzer.</param>
        /// <param name="_voreinstellungen">Voreinstellungen die auf das Erfassungsfeld anzuwenden sind.</param>
        public BT_ErfassungsfeldInfo<int?> GetGarantiefondsEfi(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer, List<BT_ErfassungsfeldInfo> _voreinstellungen = null, bool _istVoreinstellungBl = false)
        {
             // Missing product, user or main insurance each return null without deleting
             // guarantee-fund data.
             if (_lebenProdukt == null)
            {
                return null;
            }

            if (_aktuellerBenutzer == null)
            {
                return null;
            }

            var ev = _lebenProdukt.GetHauptVersicherung();

            if (ev == null)
            {
                return null;
            }

            // Only a needed guarantee fund gets a field; otherwise Loeschen removes the
            // guarantee-fund data from the main insurance.
            if (ev.IstGarantiefondsNoetig())
            {
                BT_ErfassungsfeldInfo<int?> efiGarantiefonds = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "GarantieFonds",
                    AnzeigeText = "Garantiefonds",
                    PflichtFeld = false
                };

                // Starts from the full guarantee-fund list before any narrowing.
                efiGarantiefonds.AuswahlListe = BT_GarantiefondsInfo.AuswahllisteGarantiefonds();

                // Pension funds and fee tariffs keep only the Dax80Garant entry, e.g. a list of
                // four funds shrinks to one.
                if (_lebenProdukt.IstPensionskasse() || ev.IstHonorartarif())
                {
                    efiGarantiefonds.AuswahlListe.RemoveAll(
                        delegate(BT_AuswahlEintrag<int?> _x)
                            { return _x.Schluessel != BT_GarantiefondsInfo.Dax80Garant.Fondsnummer; }
                        );
                }

                // The lock right makes the field display-only without changing its choices.
                if (_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_GarantiefondsAuswahlSperren))
                {
                    efiGarantiefonds.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // Defaults follow rights in priority order: either the user's DWS right or the
                // instance-level right gives DwsGarant80Fpi, then GarantDynamikIT, else
                // Dax80Garant.
                if (_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_GarantiefondsDWSVorbelegen) ||
                    IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen))
                {
                    efiGarantiefonds.StandardWert = BT_GarantiefondsInfo.DwsGarant80Fpi.Fondsnummer;
                }
                else if (_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_GarantDynamikITVorbelegen))
                {
                    efiGarantiefonds.StandardWert = BT_GarantiefondsInfo.GarantDynamikIT.Fondsnummer;
                }
                else
                {
                    efiGarantiefonds.StandardWert = BT_GarantiefondsInfo.Dax80Garant.Fondsnummer;                    

                    // Presets are applied only in this fallback branch, so users holding either
                    // preset right cannot have their default replaced by a preset.
                    BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efiGarantiefonds, _voreinstellungen);
                }

                // Unlike the investment field, only the parameter decides the marker here; the
                // instance preset flag is not consulted.
                if (_istVoreinstellungBl)
                {
                    efiGarantiefonds.RemoveKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }
                else
                {
                    efiGarantiefonds.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }

                return efiGarantiefonds;
            }
            BT_GarantiefondsInfo.Loeschen(ev);

            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für den Index zurück.
        /// </summary>
        /// <param name="_produkt">Ein Produkt.</param>
        public BT_ErfassungsfeldInfo<string> GetIndexEfi(BT_Produkt _produkt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            BT_Elementarprodukt ev = _produkt.GetHauptVersicherung();

            // Index, index participation and index reference date are all offered only for a
            // DAX-pension main insurance.
            if ((ev != null) && ev.IstDaxRente())
            {
                // The default is the DAX key, and presets below may replace it.
                var efi = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "Index",
                    Schluessel = "Index",
                    AuswahlListe = BT_IndexInfo.Liste().ToList(),
                    PflichtFeld = false,
                    UpdateNoetig = true,
                    StandardWert = BT_IndexInfo.Dax.Schluessel
                };

                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

                return efi;
            }
            // Any other case writes null into the stored index.
            BT_IndexInfo.FuelleBipro(null, ev);

            return null;
        }

        /// <summary>
        /// Gibt das Erfassungsfeld für die Indexbeteiligung zurück.
        /// </summary>
        /// <param name="_produkt">Ein Produkt.</param>
        public BT_ErfassungsfeldInfo<decimal?> GetIndexbeteiligungEfi(BT_Produkt _produkt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            BT_Elementarprodukt ev = _produkt.GetHauptVersicherung();

            if ((ev != null) && ev.IstDaxRente())
            {
                // The factory field is used as it comes, with only presets applied.
                var efi = BT_LebenEfiFactory.IndexbeteiligungEfi;

                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

                return efi;
            }
            // Any other case writes null into the stored index participation.
            BT_IndexbeteiligungInfo.FuelleBipro(null, ev);

            return null;
        }

        /// <summary>
        /// Füllt das Erfassungsfeld für den Indexstichtag.
        /// </summary>
        /// <param name="_produkt">Ein Produkt.</param>
        /// <param name="_voreinstellungen">Voreinstellungen die auf das Erfassungsfeld anzuwenden sind.</param>
        /// <returns>Gibt das Erfassungsfeld für den Indexstichtag zurück.</returns>
        public BT_ErfassungsfeldInfo<decimal?> GetIndexstichtagEfi(BT_Produkt _produkt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            var ev = _produkt.GetHauptVersicherung();
            if ((ev != null) && ev.IstDaxRente())
            {
                var efi = BT_LebenEfiFactory.IndexstichtagEfi;
                // In developer view the field is shown with a prefixed label and is optional.
                if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    efi.AnzeigeText = $"{"Entwicklersicht =>"} {efi.AnzeigeText}";
                    efi.PflichtFeld = false;
                }
                else
                {
                    // For all other users the field is hidden, not mandatory, and its minimum and
                    // maximum values are cleared.
                    efi.AddUnsichtbarUndKeinPflichtfeld();
                    efi.SetMinWert(null);
                    efi.SetMaxWert(null);
                }
                return efi;
            }
            // Any other case writes null into the stored index reference date.
            BT_IndexstichtagInfo.FuelleBipro(null, ev);
            return null;
        }

        #region Nicht overridebar

        /// <summary>
        /// Gibt die Eingabemaske zurück die den Versicherungsschutz einer Rente/Kapitalisierung verwaltet.
        /// </summary>
        /// <param name="_lebenProdukt">Ein Produkt.</param>
        /// <param name="_pruefen">Gibt an ob bei bearbeiten der Antrag auf Vollständigkeit geprüft werden soll.</param>
        /// <param name="_voreinstellungenEfiListe">Voreinstellungen.</param>
        /// <returns>Die Eingabemaske.</returns>
        protected new BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzBU(ref BT_Produkt _lebenProdukt,
                                                                            List<BT_ErfassungsfeldInfo>
                                                                                _voreinstellungenEfiListe, bool _pruefen)
        {
            #region Grundgruppe

            // The group collects all coverage fields in the order the helper calls below add them.
            BT_ErfassungsfeldInfo efiGruppe = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();

            BT_Elementarprodukt ev = _lebenProdukt.GetHauptVersicherung();

            // The insured person is resolved once from PartnerListe and handed to several helpers.
            BT_Person vePerson = ev.GetVersichertePerson(PartnerListe);

            bool istGrundfaehigkeit = IstGrundfaehigkeit;

            //Gesellschaft
            if (istGrundfaehigkeit == false)
            {
                // Products with basic-ability cover get no company field.
                GesellschaftEfiHinzufuegen(efiGruppe, _lebenProdukt, _voreinstellungenEfiListe);
            }

            //Versicherungsbeginn
            BT_ErfassungsfeldInfo<DateTime?> efiVersBegin = GetVersicherungsbeginnEFI(_lebenProdukt);

            if (efiVersBegin != null)
            {
                // The field is bound to the product by ref through the coverage getter and setter
                // pair, so the product reference can change.
                efiVersBegin.AddToMitRefLebenProdukt(efiGruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }


            //Leistungsumfang Arbeitskraftabsicherung
            if (IstBUkompass == false && istGrundfaehigkeit == false)
            {
                var tupleVeVpPerson = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, vePerson);

                BT_ErfassungsfeldInfo<string> efiLeistungsumfang = GetLeistungsumfangEFI(_lebenProdukt, vePerson, _voreinstellungenEfiListe);

                if (efiLeistungsumfang != null)
                {
                    efiLeistungsumfang.AddTo(efiGruppe, tupleVeVpPerson, GetWertZvsObj, SetWertInZvsObj, false);
                }
            }


            //Produktlinie(n) anzeigen wenn vorhanden
            BT_ErfassungsfeldInfo<string> efiProduktlinie = GetBUProduktlinieEfi(ref _lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);

            if (efiProduktlinie != null)
            {
                efiProduktlinie.AddToMitRefLebenProdukt(efiGruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            // In the BU-compass mode, the benefit scope comes after the product line and is built
            // without presets.
            if (IstBUkompass)
            {
                var tupleVeVpPerson = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, vePerson);

                BT_ErfassungsfeldInfo<string> efiLeistungsumfang = GetLeistungsumfangEFI(_lebenProdukt, vePerson);

                if (efiLeistungsumfang != null)
                {
                    efiLeistungsumfang.AddTo(efiGruppe, tupleVeVpPerson, GetWertZvsObj, SetWertInZvsObj, false);
                }
            }
            // Re-read because the ref calls above may have assigned a different product.
            ev = _lebenProdukt.GetHauptVersicherung();

            // Annuity increase is offered only when allowed and not in preset mode; otherwise null
            // is written into the stored value.
            if (RentensteigerungErlaubt(_lebenProdukt) && !IstVoreinstellungBl)
            {
                var efiRentensteigerung = BT_LebenEfiFactory.RentensteigerungEfi;

                // When a user holds both special rights, the second list replaces the first.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
                {
                    efiRentensteigerung.AuswahlListe = BT_RentensteigerungInfo.ListeFA;
                }

                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.SonderbehandlungenKreissparkasseHeilbronn))
                {
                    efiRentensteigerung.AuswahlListe = BT_RentensteigerungInfo.ListeKSKHeilbronn;
                }

                efiRentensteigerung.AddToMitRefLebenProdukt(efiGruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                // Read fresh after the ref binding. A derived increase value adds the
                // dynamic-increase attribute to the main insurance.
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                decimal? vWert = BT_RentensteigerungInfo.Create(hauptVersicherung);

                if (vWert != null)
                {
                    hauptVersicherung.ProduktAttributHinzufuegen(BT_ST_Produktattribut.AngenommeneRentensteigerungDynamik);
                }
            }
            else
            {
                BT_RentensteigerungInfo.FuelleBiPro(null, ev);
            }

            // The waiting-period field applies only when the main insurance is a work-capacity
            // cover.
            if (ev is BT_ArbeitskraftAbsicherung)
            {
                BuKarenzzeitEfiHinzufuegen(efiGruppe, _lebenProdukt, vePerson);
            }

            if (istGrundfaehigkeit == false)
            {
                // BU conditions are skipped for basic-ability cover and use the product's
                // work-capacity main insurance.
                BuBedingungenEfiHinzufuegen(efiGruppe, _lebenProdukt, vePerson,
                                            _lebenProdukt.GetArbeitskraftAbsicherungHV());
            }

            // Each helper below may add fields and receives the product by ref, in this fixed
            // order.
            TarifstufeEfiHinzufuegen(efiGruppe, ref _lebenProdukt);

            ZahlweiseEfiHinzufuegen(efiGruppe, ref _lebenProdukt);

            VorgabeEfiHinzufuegen(efiGruppe, ref _lebenProdukt);

            // In the BU-compass mode, risk or death covers get a specific label for the target
            // value field.
            if (IstBUkompass && ev.IstRisikoOderTodesfallversicherung())
            {
                VorgabeWertEfiHinzufuegen(efiGruppe, ref _lebenProdukt, _pruefen, "Versicherungssumme der Risikoversicherung");
            }
            else
            {
                VorgabeWertEfiHinzufuegen(efiGruppe, ref _lebenProdukt, _pruefen);
            }

            BeitragsdepotEfisHinzufuegen(efiGruppe, ref _lebenProdukt);

            VorgabeEndalterDauerEfisHinzufuegen(efiGruppe, ref _lebenProdukt, false);

            EintrittsalterVPEfiHinzufuegen(efiGruppe, _lebenProdukt);

            VersichertBisAlterUndDauerEfisHinzufuegen(efiGruppe, ref _lebenProdukt);

            BeitragszahlungsdauerEfisHinzufuegen(efiGruppe, ref _lebenProdukt);

            // Dynamics also use the instance preset list.
            DynamikEfisHinzufuegen(efiGruppe, ref _lebenProdukt, VoreinstellungenEfiListe);

            if (IstBUkompass == false)
            {
                // Outside the BU-compass mode, net income fields for the last three years are
                // added through a new BT_BasisOF on the same data and user.
                BT_BasisOF basisOF = new BT_BasisOF(Daten, AktuellerBenutzer);

                basisOF.GetNettoJahresEinkommenLetzteDreiJahreEfis(efiGruppe, vePerson, _lebenProdukt);
            }

            // The message-to-company field is the last one added to the group.
            MeldungZuGesellschaftEfiHinzufuegen(efiGruppe, _lebenProdukt);

            #endregion

            return efiGruppe;
        }

        #endregion

        #region Hinzufügen

        /// <summary>
        /// Gesellschaft EFI hinzufügen.
        /// </summary>
        /// <param name="_gruppe">Gruppe.</param>
        /// <param name="_lebenProdukt">Ein Produkt.</param>
        /// <param name="_voreinstellungen">Voreinstellungen die auf das Erfassungsfeld anzuwenden sind.</param>
        /// <returns>Wahr wenn erfolgreich.</returns>
        public bool GesellschaftEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // False means no field was added to the group.
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt ev = _lebenProdukt.GetHauptVersicherung();

            if (ev == null)
            {
                return false;
            }

            // In preset mode a VWL main insurance gets the company fixed to NLV, and no field is
            // added.
            if (IstVoreinstellungBl && ev.IstVWL())
            {
                BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV.Schluessel, _lebenProdukt);
                return false;
            }

            // Endowment tariffs also get NLV written directly, and no field is added.
            if (ev.IstKapitallebensTarif())
            {
                BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV.Schluessel, _lebenProdukt);

                return false;
            }
            // The factory may return null, in which case false is returned and nothing is written.
            BT_ErfassungsfeldInfo efi = BT_LebenEfiFactory.Gesellschaft(_lebenProdukt, VersichertePerson, AktuellerBenutzer, _voreinstellungen, IstRentenkompass);

            if (efi != null)
            {
                // Private pensions opened from a serial offer see the company as display-only.
                if (AufrufAusSerienangebot && _lebenProdukt.IstPrivateRente())
                {
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                // In the pension-compass preset mode, the field is display-only and NLV is written
                // into the product before binding.
                if (IstRentenkompass && IstVoreinstellungBl)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV.Schluessel, _lebenProdukt);
                }
                efi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                // Users with this special right get the field without its child infos.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
                {
                    efi.KindInfos.Clear();
                }
                return true;
            }
            return false;
        }

        #endregion
    }
}
