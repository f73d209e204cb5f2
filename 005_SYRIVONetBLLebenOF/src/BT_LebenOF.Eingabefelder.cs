/*
 * Builds the input-field descriptors for the main policy of a life-insurance product: premium
 * payment duration, pension start, insured-until age, pension guarantee period, surplus use at
 * pension start, dynamic variant and whether to calculate with dynamics. Each method takes the
 * product and returns null when the field is not offered. Otherwise it usually takes a field from
 * a factory and fills limits and error texts from a rule object built from the product,
 * TarifBegrenzungen, a user, PartnerListe and GetModul(TAA). It then overlays preset values.
 * Several methods also write values back into the product when the field is not offered, so
 * calling them changes product state as well as describing the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Lebenspezifische Funktionen für das Kernsystem der SYRIVO.Net.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Eingabefelder

        /// <summary>
        /// Picks the payment-duration field variant for the product. When the duration rule does
        /// not allow input, the duration is written back as term years minus withdrawal-phase
        /// years, and null is returned. For example, LaufzeitJahre 30 with a withdrawal phase of 5
        /// gives 25, and a null withdrawal phase counts as 0, giving 30. When Dauer is null, both
        /// the years and months passed on are null.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<int?> GetBeitragszahlungsdauerEfi(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptversicherung == null)
            {
                return null;
            }

            // The same rule object is built again inside GetBeitragszahlungsdauerJahreEfi. This
            // check only decides whether to write back a computed duration instead of offering a
            // field.
            if (!new BT_BeitragszahlungsdauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).IstErlaubt())
            {
                var zwischenWert = hauptversicherung.Dauer != null
                                       ? hauptversicherung.Dauer.LaufzeitJahre - (hauptversicherung.GetAbrufphaseJahre() ?? 0)
                                       : null;

                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, zwischenWert,
                                                                    hauptversicherung.Dauer != null
                                                                        ? hauptversicherung.Dauer
                                                                                           .LaufzeitMonate
                                                                        : null);

                return null;
            }

            if (IstVoreinstellungBl)
            {
                // in der GUI werden nur die beiden Felder JahreGanz und JahreMonatsAnteilig für Bl-Produkte verwendet. Das Feld aller Monate
                // bleibt für eine getrennte Eingabe der Monate außen vor und wird dann automatisch von den zwei anderen Feldern befüllt
                return null;
            }

            // bAV products, non-pension tariffs, BieneMaja main policies and risk tariffs get
            // whole years only. This test comes before the pension-start key is read, so these
            // products never get a months part.
            if (_lebenProdukt.IstBav() || !_lebenProdukt.IstRententarif() || _lebenProdukt.IstHauptversicherungBieneMaja() ||
                _lebenProdukt.IstRisikoTarif())
            {
                return GetBeitragszahlungsdauerJahreEfi(_lebenProdukt);
            }

            var rentenbeginn = BT_RentenbeginnInfo.GetSchluessel(hauptversicherung.VorgabeRentenbeginn);
            // A missing pension-start key or the Ganzjaehrig key means whole years. Every other
            // key leads to the combined years-and-months field.
            if (rentenbeginn == null || rentenbeginn == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
            {
                return GetBeitragszahlungsdauerJahreEfi(_lebenProdukt);
            }

            return GetBeitragszahlungsdauerJahreMonateEfi(_lebenProdukt);
        }

        /// <summary>
        /// Builds the whole-years field with limits and error texts taken from the duration rule.
        /// Unlike GetBeitragszahlungsdauerEfi, it returns null without writing anything back when
        /// input is not allowed.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<int?> GetBeitragszahlungsdauerJahreEfi(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptversicherung == null)
            {
                return null;
            }

            var efi = BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi;
            efi.UpdateNoetig = true;


            var abfrageStruktur = new BT_BeitragszahlungsdauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            if (!abfrageStruktur.IstErlaubt())
            {
                return null;
            }

            efi.Min = abfrageStruktur.MinWert;
            efi.Max = abfrageStruktur.MaxWert;
            efi.MinFehlerText = abfrageStruktur.MinFehlertext;
            efi.MaxFehlerText = abfrageStruktur.MaxFehlertext;

            // Equal positive limits leave only one valid value. For example, Min = Max = 20 stores
            // 20 years together with the policy's duration in months and makes the field
            // display-only. Null or zero limits skip this step.
            if (efi.Min != null && efi.Max != null && efi.Min > 0 && efi.Max > 0 && efi.Min == efi.Max)
            {
                // eindeutiger Wert
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, abfrageStruktur.MinWert, hauptversicherung.DauerInMonate());
                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            return efi;
        }

        /// <summary>
        /// Combines the years field and a months field into one composite field. It returns null
        /// whenever the years field is null. The years call may already have stored a fixed
        /// duration before the composite is built.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<int?> GetBeitragszahlungsdauerJahreMonateEfi(BT_Produkt _lebenProdukt)
        {
            var jahreEfi = GetBeitragszahlungsdauerJahreEfi(_lebenProdukt);

            if (jahreEfi == null)
            {
                return null;
            }

            var monateEfi = BT_LebenEfiFactory.ZahlDauerMonateEfi;
            var jahreMonateEfi = BT_LebenEfiFactory.ZahldauerJahreMonateEfi;

            // Both parts are attached to the composite with the same getter and setter delegates,
            // years first and then months.
            jahreEfi.AddTo(jahreMonateEfi, _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);
            monateEfi.AddTo(jahreMonateEfi, _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);

            // No null check is needed here: a non-null years field implies the product has a main
            // policy, because the years method returns null otherwise.
            var rentenbeginn = BT_RentenbeginnInfo.GetSchluessel(_lebenProdukt.GetHauptVersicherung().VorgabeRentenbeginn);

            // When the pension starts at a completed age or at the statutory pension start, the
            // months part is only shown and is no longer mandatory. The years part stays editable.
            if (rentenbeginn == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel
                || rentenbeginn == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
            {
                monateEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                monateEfi.PflichtFeld = false;
            }

            return jahreMonateEfi;
        }

        /// <summary>
        /// Rentenbeginn, bzw. Ablaufdatum
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungen</param>
        /// <returns>Eingabefeldinfo Rentenbeginn oder null</returns>
        protected internal BT_ErfassungsfeldInfo<string> GetRentenbeginnEfi(BT_Produkt _lebenProdukt,
                                                                            List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // In Bl preset mode, null is returned before any rule check, so nothing is written
            // back into the product.
            if (IstVoreinstellungBl)
            {
                return null;
            }

            if (_lebenProdukt == null)
            {
                return null;
            }

            var abfrageStruktur = new BT_GebrochenesVersicherungsjahr(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            // The field is offered only when the broken-insurance-year rule reports Erlaubt as
            // true. A false or null result falls through to the write-back below.
            if (abfrageStruktur != null && abfrageStruktur.Erlaubt == true)
            {
                var efi = BT_LebenEfiFactory.RentenbeginnEfi;

                // With single-premium payment (Einmalig_6), the selection list is replaced by the
                // full-year entries only.
                if (_lebenProdukt.GetHauptVersicherung().GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    efi.SetAuswahlListe(BT_RentenbeginnInfo.AuswahlEintragGanzjaehrig.ToList());
                }

                // The preset value, when one is given, replaces the factory default.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

                return efi;
            }

            // When the field is not offered, the full-year pension-start key is forced into the
            // product. The callbacks passed here update expiry and the end ages of the main policy
            // and the elementary products.
            BT_RentenbeginnInfo.FuelleBipro(BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, _lebenProdukt, VersichertePerson,
                                            BT_LebenBasis.AktualisiereAblauf, AktualisiereEndalterDerHV, AktualisiereEndalterFuerElementarprodukt);

            return null;
        }

        /// <summary>
        /// Versichert bis Alter
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungen</param>
        /// <param name="_benutzer">Benutzer</param>
        /// <returns>Eingabefeldinfo Endalter</returns>
        public BT_ErfassungsfeldInfo<int?> GetVersichertBisAlterEfi(BT_Produkt _lebenProdukt,
                                                                    List<BT_ErfassungsfeldInfo> _voreinstellungen = null,
                                                                    IBT_Benutzer _benutzer = null)
        {
            // End-age limits and their error texts come from BT_EndalterDauerHV. Permission and
            // the label come from BT_VersichertBisAlterHV. Both use the _benutzer argument, not
            // AktuellerBenutzer, and it defaults to null.
            var endalterStruktur = new BT_EndalterDauerHV(_lebenProdukt, TarifBegrenzungen, _benutzer, PartnerListe, GetModul(TAA));
            var alterStruktur = new BT_VersichertBisAlterHV(_lebenProdukt, TarifBegrenzungen, _benutzer, PartnerListe, GetModul(TAA));
            var endAlterEfi = BT_ErfassungsfeldFabrik.InfoIntPflicht("EndAlter", alterStruktur.GetGuiText(false));
            endAlterEfi.UpdateNoetig = true;

            // The default of 67 is set before the Rentenkompass check. In that mode the field is
            // returned with this default, without limits and without any preset overlay.
            endAlterEfi.StandardWert = 67;

            if (IstRentenkompass)
            {
                return endAlterEfi;
            }

            if (!alterStruktur.IstErlaubt())
            {
                return null;
            }

            endAlterEfi.Min = endalterStruktur.MinEndalter;
            endAlterEfi.Max = endalterStruktur.MaxEndalter;

            // bAV products return here with limits but with no preset overlay and no limit error
            // texts. For pension commitments only, the label depends on HatBolz.
            if (_lebenProdukt.IstBav())
            {
                if (_lebenProdukt.IstPensionszusage())
                {
                    if (_lebenProdukt.HatBolz())
                    {
                        endAlterEfi.AnzeigeText = "Altersleistung ab";
                    }
                    else
                    {
                        endAlterEfi.AnzeigeText = "Endalter";
                    }
                }

                return endAlterEfi;
            }


            if (!IstVoreinstellungBl)
            {
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(endAlterEfi, _voreinstellungen);
            }

            endAlterEfi.MinFehlerText = endalterStruktur.FehlertextMinEndalter;
            endAlterEfi.MaxFehlerText = endalterStruktur.FehlertextMaxEndalter;

            // A minimum above the maximum means no age is valid. For example, Min 65 and Max 60
            // set both error texts to the max error text, if any, then a newline, then the
            // no-offer sentence.
            if (endAlterEfi.Min != null && endAlterEfi.Max != null && endAlterEfi.Min > endAlterEfi.Max)
            {
                var fehlertext = string.Empty;
                if (!string.IsNullOrEmpty(endAlterEfi.MaxFehlerText))
                {
                    fehlertext = endAlterEfi.MaxFehlerText + Environment.NewLine;
                }

                fehlertext += "Für dieses Eintrittsalter kann leider kein Angebot erstellt werden.";
                endAlterEfi.MinFehlerText = fehlertext;
                endAlterEfi.MaxFehlerText = fehlertext;
            }


            // A statutory pension start fixes the end age, so the field becomes display-only.
            var rentenbeginn = BT_RentenbeginnInfo.CreateSchluessel(_lebenProdukt.GetHauptVersicherung());
            if (!string.IsNullOrEmpty(rentenbeginn) && rentenbeginn == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
            {
                endAlterEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // In Bl preset mode, the limits are cleared last, after the error texts were built, so
            // preset values are not bounded.
            if (IstVoreinstellungBl)
            {
                endAlterEfi.Min = null;
                endAlterEfi.Max = null;
            }

            return endAlterEfi;
        }


        /// <summary>
        /// Rentengarantiezeit
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungen</param>
        /// <returns>Rentengarantiezeit Eingabefeldinfo</returns>
        public BT_ErfassungsfeldInfo<int?> GetRentengarantiezeitEfi(BT_Produkt _lebenProdukt,
                                                                    List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // Limits and their error texts are copied only when the rule supplies them. Otherwise
            // the factory field keeps whatever limits it already has.
            if (_lebenProdukt != null)
            {
                var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptversicherung != null)
                {
                    var rentenGarantieZeitStrukur = new BT_RentengarantiezeitHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    if (rentenGarantieZeitStrukur.IstRentengarantiezeitErlaubt())
                    {
                        BT_ErfassungsfeldInfo<int?> rentenGarantieEfi = BT_LebenEfiFactory.RentengarantiezeitEfi;

                        if (rentenGarantieZeitStrukur.MinWert != null)
                        {
                            rentenGarantieEfi.Min = rentenGarantieZeitStrukur.MinWert;
                            rentenGarantieEfi.MinFehlerText = rentenGarantieZeitStrukur.MinFehlertext;
                        }

                        if (rentenGarantieZeitStrukur.MaxWert != null)
                        {
                            rentenGarantieEfi.Max = rentenGarantieZeitStrukur.MaxWert;
                            rentenGarantieEfi.MaxFehlerText = rentenGarantieZeitStrukur.MaxFehlertext;
                        }

                        // The default of 20 is set before the preset overlay, so a preset value
                        // takes precedence.
                        rentenGarantieEfi.StandardWert = 20;

                        BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(rentenGarantieEfi, _voreinstellungen);

                        return rentenGarantieEfi;
                    }

                    // Rentengarantiezeit wird auf null gesetzt, wenn sie nicht erlaubt ist
                    var rente = hauptversicherung as BT_Rente;
                    if (rente != null)
                    {
                        rente.SetRentengarantiezeit(null);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rentenbezug / Ueberschussverwendung / Ueberschusseinsatz
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetRentenbezugEfi(BT_Produkt _lebenProdukt,
                                                               List<BT_ErfassungsfeldInfo> _voreinstellungen = null,
                                                               bool _istSerienangebot = false,
                                                               bool _istVoreinstellungBl = false)
        {
            // Builds the selection of surplus use after pension start. The default comes from the
            // preset first, then from product rules. When the list is empty, the setting is
            // cleared in the product and null is returned.
            if (_lebenProdukt == null)
            {
                return null;
            }

            var versicherterPartner = VersichertePerson;
            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

            // The available options depend on the product, the insured person, the current user
            // and whether this is a serial offer.
            var uebersschussAuswahlListe = BT_UeberschussInfo.UeberschussListeNachRentenbeginn(_lebenProdukt, versicherterPartner, AktuellerBenutzer, _istSerienangebot);

            if (uebersschussAuswahlListe.Any())
            {
                var efi = BT_LebenEfiFactory.RentenbezugEfi;
                efi.AuswahlListe = uebersschussAuswahlListe.ToList();
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

                // Applies only when no preset default exists and the main policy is not a Zulagen,
                // Basis or BieneMaja pension. If the investment-oriented option is in the list,
                // the partly dynamic bonus pension becomes the default. Otherwise the first
                // entry's Wert is used, which exists because the list was checked as non-empty.
                if (efi.StandardWert == null && hauptversicherung != null && !hauptversicherung.IstZulagenRente()
                    && !hauptversicherung.IstBasisRente() && !hauptversicherung.IstBieneMaja())
                {
                    if (efi.AuswahlListe.Any(_eintrag => _eintrag.Wert == BT_UeberschussInfo.InvestmentorientierteRente.Text))
                    {
                        efi.StandardWert = BT_UeberschussInfo.TeildynamischeBonsusrente.Text;
                    }
                    else
                    {
                        efi.StandardWert = efi.AuswahlListe.FirstOrDefault().Wert;
                    }
                }

                // For basis pensions with a total monthly pension as the input type, the
                // investment-oriented option is removed. This removal happens after the default
                // above was chosen.
                if (_lebenProdukt.IstBasisRente())
                {
                    if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel)
                    {
                        efi.AuswahlListe.RemoveAll(_e => _e.Schluessel == BT_UeberschussInfo.InvestmentorientierteRente.Text);
                    }

                    // An immediate pension with DoppelInvest or InvestGarant gets the
                    // investment-oriented default, overriding any preset.
                    if (hauptversicherung != null && hauptversicherung.IstSofortbeginnendeRente()
                        && hauptversicherung.IstDoppelInvestOderInvestGarant())
                    {
                        efi.StandardWert = BT_UeberschussInfo.InvestmentorientierteRente.AuswahlEintrag().Schluessel;
                    }
                }

                if (_lebenProdukt.IstBav())
                {
                    // With this user right and the partly dynamic option in the list, the partly
                    // dynamic bonus pension becomes the default; in preset mode it is also locked.
                    if (AktuellerBenutzer.IstRechtVorhanden(SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Rechtezugriff.bAV_TeildynamischeBonusreneVorbelegen))
                    {
                        if (efi.AuswahlListe.Any(_e => _e.Schluessel == BT_UeberschussInfo.TeildynamischeBonsusrente.Schluessel))
                        {
                            efi.StandardWert = BT_UeberschussInfo.TeildynamischeBonsusrente.Schluessel;
                            if (_istVoreinstellungBl)
                            {
                                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            }
                        }
                    }
                }

                return efi;
            }

            // No option is available, so the surplus use after pension start is reset to null on
            // the main policy. That policy may itself be null here.
            BT_UeberschussInfo.SetzeNachRentenbeginn(null, hauptversicherung);

            return null;
        }

        /// <summary>
        /// Dynamikvariante BU / Gbu
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<string> GetDynamikVarianteEfi(BT_Produkt _lebenProdukt,
                                                                               List<BT_ErfassungsfeldInfo> _voreinstellungen, bool _automatischeKorrektur,
                                                                               bool _dynamikErlaubt,
                                                                               List<IBT_Meldung> _meldungsListe = null)
        {
            // Builds the dynamic-variant combo box from the options valid for the insured person
            // of the main policy, with a preset overlay. When dynamics are not allowed, the
            // product is reset to no dynamics, depending on the messages passed in and the
            // auto-correction flag.
            if (_lebenProdukt == null)
            {
                return null;
            }

            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptversicherung == null)
            {
                return null;
            }

            var versicherterPartner = hauptversicherung.GetVersichertePerson(PartnerListe);

            var efi = BT_ErfassungsfeldFabrik.InfoComboBox("Dynamik", "Dynamikvariante"
                                                           , BT_DynamikAuswahl.Liste(_lebenProdukt,
                                                                                     versicherterPartner,
                                                                                     AktuellerBenutzer));
            efi.PflichtFeld = true;
            efi.UpdateNoetig = true;
            efi.Uid = "dynamikVariante";
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

            // When dynamics are allowed, the field is returned editable without touching the
            // product or the messages.
            if (_dynamikErlaubt)
            {
                return efi;
            }

            // Detects whether the messages contain the BU or Sgu upper-limit note for dynamics.
            bool gibBeitragsuntergrenzenFehler = _meldungsListe != null &&
                                                 _meldungsListe.Any(x => x.Text == SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisDynamikBUObergrenze ||
                                                                x.Text == SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisDynamikSguObergrenze);

            // Traced cases: with auto-correction on, the product is always reset to no dynamics.
            // With it off, the reset happens only when no upper-limit note is present. When a note
            // is present and auto-correction is off, the current value is kept and the field stays
            // editable.
            if (_automatischeKorrektur ||
                !gibBeitragsuntergrenzenFehler)
            {
                BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, _lebenProdukt);
            }

            // Without an upper-limit note, the field is locked to display-only after the reset.
            if (!gibBeitragsuntergrenzenFehler)
            {
                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }


            // Only the first message in the list is attached to the field.
            if (_meldungsListe != null && _meldungsListe.Count > 0)
            {
                efi.AddMeldung(_meldungsListe.FirstOrDefault());
            }

            // In Bl preset mode, null is returned, but only after the product was already reset
            // above.
            if (IstVoreinstellungBl)
            {
                return null;
            }

            return efi;
        }

        /// <summary>
        /// Builds the flag field for calculating with dynamics. In Rentenkompass mode, no field is
        /// built. Instead, the flag is written from the preset inflation setting, where a null or
        /// false value stores false.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<bool?> GetBerechnungMitDynamikEfi(BT_Produkt _lebenProdukt,
                                                                        List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptversicherung == null)
            {
                return null;
            }

            if (IstRentenkompass)
            {
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    BT_DynamikHV.SetDynamikBerechnungJN(_lebenProdukt, true);
                }
                else
                {
                    BT_DynamikHV.SetDynamikBerechnungJN(_lebenProdukt, false);
                }
                return null;
            }


            var berechnungMitDynamikEfi = new BT_ErfassungsfeldInfo<bool?>
            {
                AnzeigeText = "Berechnung mit Dynamik",
                Schluessel = "BerechnungMitDynamik",
                Uid = "berechnungMitDynamik",
                PflichtFeld = true,
                UpdateNoetig = false,
                StandardWert = false
            };

            // The preset overlay runs before the product rules below, so those rules override it.
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(berechnungMitDynamikEfi, _voreinstellungen);

            // Basis pensions always calculate with dynamics: the value is forced to true and
            // cannot be edited.
            if (hauptversicherung.IstBasisRente())
            {
                berechnungMitDynamikEfi.StandardWert = true;
                berechnungMitDynamikEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // Einsteiger BU products default to true, but unlike basis pensions the field stays
            // editable.
            if (_lebenProdukt.IstEinsteigerBU())
            {
                berechnungMitDynamikEfi.StandardWert = true;
            }

            return berechnungMitDynamikEfi;
        }

        #endregion Eingabefelder
    }
}
