/*
 * Builds the input-field descriptors for a life-insurance product form: a risk-class product
 * choice, a tariff level, a preset value with limits, an end-age/duration choice, an
 * insured-until-age and duration pair, and a premium payment duration. Most methods return early
 * on a null product or group, or in preset mode (IstVoreinstellungBl). They take a field from a
 * factory or a getter, adjust its limits, defaults, error texts and markers, and then attach it to
 * the group. The attaching call, AddToMitRefLebenProdukt, is passed the product by ref together
 * with the shared getter and setter delegates getWertVersicherungsschutzObj and
 * setWertInVersicherungsschutz.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF
    {
        /// <summary>
        /// Returns true only when the risk-class selection field was added to the group. It returns
        /// false in preset mode, on a null group or product, when the RisikoUndFondsfinder preset
        /// is not true, or when the product is neither a basis pension nor a private pension whose
        /// policyholder has a determined risk class.
        /// </summary>
        public bool ProduktauswahlGemaessRisikoklasseEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Versicherungsnehmer _versicherungsNehmer)
        {
            if (IstVoreinstellungBl)
            {
                return false;
            }
            if (_gruppe == null)
            {
                return false;
            }
            if (_lebenProdukt == null)
            {
                return false;
            }

            // The comparison with true is needed because the setting is a nullable bool, so a null
            // setting counts as switched off.
            if (Voreinstellungsdaten.RisikoUndFondsfinder == true)
            {
                if ((_lebenProdukt.IstBasisRente()) || (_lebenProdukt.IstPrivateRente() && _versicherungsNehmer?.RisikoklasseErmittelt != null))
                {
                    // The parent is a mandatory radio field, and the five bool children below are
                    // its options, one for each of risk classes 1 to 5.
                    var efi = new BT_ErfassungsfeldInfo<bool?>("ProduktauswahlGemaessRisikoklasse", "Produktauswahl gemäß Risikoklasse") { UpdateNoetig = true, Typ = BT_Typ.BoolRadio, PflichtFeld = true };
                    BT_ErfassungsfeldInfo kindEfi1 = BT_ErfassungsfeldFabrik.InfoBool("RisikoklassenfinderAuswahlPunkt1",
                        BT_EnumToString.Risikoklasse(BT_ST_Risikoklasse.Risikoklasse_1));
                    kindEfi1.UpdateNoetig = true;
                    kindEfi1.AddTo(efi);
                    BT_ErfassungsfeldInfo kindEfi2 = BT_ErfassungsfeldFabrik.InfoBool("RisikoklassenfinderAuswahlPunkt2",
                        BT_EnumToString.Risikoklasse(BT_ST_Risikoklasse.Risikoklasse_2));
                    kindEfi2.UpdateNoetig = true;
                    kindEfi2.AddTo(efi);
                    BT_ErfassungsfeldInfo kindEfi3 = BT_ErfassungsfeldFabrik.InfoBool("RisikoklassenfinderAuswahlPunkt3",
                        BT_EnumToString.Risikoklasse(BT_ST_Risikoklasse.Risikoklasse_3));
                    kindEfi3.UpdateNoetig = true;
                    kindEfi3.AddTo(efi);
                    BT_ErfassungsfeldInfo kindEfi4 = BT_ErfassungsfeldFabrik.InfoBool("RisikoklassenfinderAuswahlPunkt4",
                            BT_EnumToString.Risikoklasse(BT_ST_Risikoklasse.Risikoklasse_4));
                    kindEfi4.UpdateNoetig = true;
                    kindEfi4.AddTo(efi);
                    BT_ErfassungsfeldInfo kindEfi5 = BT_ErfassungsfeldFabrik.InfoBool("RisikoklassenfinderAuswahlPunkt5",
                        BT_EnumToString.Risikoklasse(BT_ST_Risikoklasse.Risikoklasse_5));
                    kindEfi5.UpdateNoetig = true;
                    kindEfi5.AddTo(efi);

                    // Preselection reads the policyholder from TAA, not from the
                    // _versicherungsNehmer parameter, which is only used in the product check
                    // above.
                    var versicherungsNehmer = TAA.Versicherungsnehmer;

                    if (versicherungsNehmer != null)
                    {
                        // With nothing chosen yet, the determined class is written into the
                        // policyholder's selected class. Because this changes the policyholder
                        // object itself, later calls keep this choice even if the determined class
                        // changes.
                        if (versicherungsNehmer.RisikoklasseAusgewaehlt == null)
                        {
                            versicherungsNehmer.RisikoklasseAusgewaehlt = versicherungsNehmer.RisikoklasseErmittelt;
                        }
                        if (versicherungsNehmer.RisikoklasseAusgewaehlt != null)
                        {
                            // Only the first child whose key maps to the selected class is set to
                            // true, and the break stops the loop there, so at most one option is
                            // preselected. If no key matches, no option is set.
                            for (var i = 0; i < efi.KindInfos.Count; i++)
                            {
                                BT_ErfassungsfeldInfo kindInfo = efi.KindInfos[i];
                                if (kindInfo != null)
                                {
                                    var risikoklasse = GetRisikoklasseAnhandSchluessel(kindInfo.Schluessel);

                                    if (risikoklasse == versicherungsNehmer.RisikoklasseAusgewaehlt)
                                    {
                                        kindInfo.SetWert(true, false);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // This runs on the finished parent after the children have been added and
                    // preselected, so it sees the final state of the options.
                    BestueckeWertFuerPflichtfeldpruefung(efi);
                    _gruppe.Add(efi);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The tariff level is allowed for private pensions, self-employed BU, Nlv products, and
        /// Nbl products that are also basis pensions, risk life or care pensions. It is false for a
        /// null product and for everything else.
        /// </summary>
        public bool IstTarifstufeEfiErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            if (_lebenProdukt.IstPrivateRente() || _lebenProdukt.IstBUSelbstaendig())
            {
                return true;
            }
            if (_lebenProdukt.IstNlv())
            {
                return true;
            }
            if (_lebenProdukt.IstNbl() && (_lebenProdukt.IstBasisRente() || _lebenProdukt.IstRisikoLebensversicherung() || _lebenProdukt.IstPflegeRente()))
            {
                return true;
            }
            return false;
        }

        public void TarifstufeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            if (IstTarifstufeEfiErlaubt(_lebenProdukt))
            {
                // The field comes from a factory property and is configured here on every call.
                var efi = BT_LebenEfiFactory.TarifstufeEfi;
                efi.PflichtFeld = false;
                efi.UpdateNoetig = true;

                // The selectable levels are the discounts that the tariff limits report for this
                // product.
                efi.AuswahlListe = TarifBegrenzungen.SucheRabatte(_lebenProdukt, true);

                if (IstVoreinstellungBl)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                }

                // For a lifelong capital life main insurance with access to the
                // L_KapitalNurLebenslang tariff, the discount list is replaced by the
                // single-tariff entry. K2 is added only when the right that blocks group tariffs
                // is absent.
                var elementaerprodukt = _lebenProdukt.GetHauptVersicherung();
                if (elementaerprodukt != null
                    && elementaerprodukt.IstLebenslangerKapitallebensTarif()
                    && IstTarifVorhanden(BT_Tarifezugriff.L_KapitalNurLebenslang))
                {
                    // Clear empties the list instance that SucheRabatte returned before a new list
                    // takes its place.
                    efi.AuswahlListe.Clear();
                    efi.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                        {
                            BT_TarifstufeInfo.Einzeltarif.AuswahlEintrag()
                        };
                    if (!IstRechtVorhanden(BT_Rechtezugriff.L_GruppentarifeGesperrt))
                    {
                        efi.AuswahlListe.Add(BT_TarifstufeInfo.K2.AuswahlEintrag());
                    }
                }

                efi.AddToMitRefLebenProdukt(
                    _gruppe,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);

                // The hint is added for any current value containing "K", such as the K2 entry
                // offered above. The check comes after attaching, so it sees whatever value the
                // field holds at that point.
                if (efi.Wert != null)
                    if (efi.Wert.Contains("K"))
                    {
                        efi.AddHinweis("Gruppentarif-Klausel muss im Antrag ausgefüllt werden.");
                    }
            }
            else
            {
                // When no tariff level is allowed, the discount and special tariff on the product
                // are reset to null so no earlier selection remains.
                SetRabatt(_lebenProdukt, null);
                SetSpezialTarif(_lebenProdukt, null);
            }
        }

        /// <summary>
        /// Hook with an empty body; derived classes can override it to add their own preset fields.
        /// </summary>
        protected virtual void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
        }

        /// <summary>
        /// Adds the preset value field. Its limits come from BT_Vorgabewert. For a product with a
        /// working-capacity main insurance, Max is replaced by the maximum monthly BU pension. It
        /// does nothing on a null group, in preset mode or on a null product.
        /// </summary>
        protected virtual void VorgabeWertEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            ref BT_Produkt _lebenProdukt,
            bool _pruefen,
            string _anzeigename = null,
            bool _updateNoetig = false)
        {
            if (_gruppe == null)
            {
                return;
            }
            if (IstVoreinstellungBl)
            {
                return;
            }
            if (_lebenProdukt == null)
            {
                return;
            }

            var efi = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);
            // UpdateNoetig defaults to false, so the field only triggers an update when the caller
            // asks for it.
            efi.UpdateNoetig = _updateNoetig;
            if (!string.IsNullOrEmpty(_anzeigename))
            {
                efi.AnzeigeText = _anzeigename;
            }

            var grenzen = new BT_Vorgabewert(
                _lebenProdukt,
                TarifBegrenzungen,
                AktuellerBenutzer,
                PartnerListe, GetModul(TAA));

            efi.Min = grenzen.MinWert;
            efi.Max = grenzen.MaxWert;

            efi.MinFehlerText = grenzen.MinFehlertext;
            efi.MaxFehlerText = grenzen.MaxFehlertext;

            var buz = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            if (buz != null)
            {
                var maxMtlRente = BT_BuzRenteEurVorgabe.MaxMtlBuRente(VersichertePerson, buz, AktuellerBenutzer);
                // This overwrites the limit from BT_Vorgabewert even when that limit was larger.
                efi.Max = maxMtlRente;

                var vorgabeArt = BT_VorgabeArtInfo.Create(_lebenProdukt);
                // For a guaranteed annual pension the monthly cap is scaled to a year; for
                // example, a monthly maximum of 1500 becomes 18000.
                if (vorgabeArt != null && vorgabeArt.Schluessel == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel)
                {
                    efi.Max = efi.Max * 12;
                }
            }

            // The error texts are rebuilt from the final Min and Max, so they reflect the BU cap.
            // Values are formatted with two decimals and followed by the unit.
            efi.MinFehlerText = string.Format(
               Resources.FehlerMinWert,
                "Der Vorgabewert \"" + VorgabeArtText + "\"",
                efi.Min.KonvertToString(2),
                efi.Einheit);

            efi.MaxFehlerText = string.Format(
                Resources.FehlerMaxWert,
                "Der Vorgabewert \"" + VorgabeArtText + "\"",
                efi.Max.KonvertToString(2),
                efi.Einheit);

            // With a display name given, the texts are built once more using that name in place of
            // the VorgabeArtText wording.
            if (!string.IsNullOrEmpty(_anzeigename))
            {
                FormatiereMinMaxFehlerText(efi, _anzeigename);
            }

            efi.AddToMitRefLebenProdukt(
                _gruppe,
                ref _lebenProdukt,
                getWertVersicherungsschutzObj,
                setWertInVersicherungsschutz);
        }

        /// <summary>
        /// Rewrites the min and max error texts so they quote the given display name. It leaves the
        /// field unchanged for a null field, an empty name or a missing insured person. For a minor
        /// insured person, the max text uses the minor-specific resource instead.
        /// </summary>
        public void FormatiereMinMaxFehlerText(BT_ErfassungsfeldInfo<decimal?> efi, string _anzeigename)
        {
            if (efi == null || string.IsNullOrEmpty(_anzeigename) || VersichertePerson == null)
            {
                return;
            }

            efi.MinFehlerText = string.Format(
                Resources.FehlerMinWert,
                _anzeigename,
                efi.Min.KonvertToString(2),
                efi.Einheit);
            efi.MaxFehlerText = string.Format(
                Resources.FehlerMaxWert,
                _anzeigename,
                efi.Max.KonvertToString(2),
                efi.Einheit);

            if (VersichertePerson.IstMinderjaehrig())
            {
                efi.MaxFehlerText = string.Format(
                    Resources.FehlerMaxWertBeiMinderjaehrig,
                    _anzeigename,
                    efi.Max.KonvertToString(2),
                    efi.Einheit);
            }
        }

        /// <summary>
        /// Adds the end-age/duration choice only when the main insurance allows it. In preset mode
        /// or when invisible, the default is end age and the field is marked Aktualisiert. When
        /// called from a serial offer, the default is end age and the field is marked as display
        /// only. Otherwise the factory settings stand.
        /// </summary>
        protected void VorgabeEndalterDauerEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _unsichtbar = false)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }
            if (BT_EndalterDauerHV.EndalterDauerErlaubt(hauptVersicherung))
            {
                var efi = BT_LebenEfiFactory.VorgabeEndalterDauerEfi;
                if (IstVoreinstellungBl || _unsichtbar)
                {
                    efi.StandardWert = BT_VorgabeEndalterDauerInfo.Endalter.Schluessel;
                    efi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                }
                else if (AufrufAusSerienangebot)
                {
                    efi.StandardWert = BT_VorgabeEndalterDauerInfo.Endalter.Schluessel;
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                efi.AddToMitRefLebenProdukt(
                        _gruppe,
                        ref _lebenProdukt,
                        getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// Adds the insured-until-age field and then the duration field, both only when the main
        /// insurance allows end age or duration. Afterwards each field gets the Aktualisiert marker
        /// when the product presets the other quantity.
        /// </summary>
        protected void VersichertBisAlterUndDauerEfisHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }

            var versichertePerson = hauptVersicherung.GetVersichertePerson(PartnerListe);

            if (BT_EndalterDauerHV.EndalterDauerErlaubt(hauptVersicherung))
            {
                #region Versichert bis Alter

                var efi = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe);

                //bei Kompaktrechner muss die Parameterisierung der Tarife abgefragt werden und Begrenzung ggfs. angepasst auf die ParameterlistenBegrenzung für Endalter
                var buzSelbst = _lebenProdukt.IstBUSelbstaendig() && !hauptVersicherung.IstSgu();

                var compaktRechner = TAA.IstKompaktRechner() && _lebenProdukt.IstBUMitRisikoLV();

                if (buzSelbst || compaktRechner)
                {
                    var buzAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU;
                    // The main insurance is used when it is itself an ArbeitskraftAbsicherung,
                    // otherwise the product's first BUZ. BU_BU is kept when neither exists.
                    var buz = (hauptVersicherung as BT_ArbeitskraftAbsicherung) ?? _lebenProdukt.GetErsteBuz();
                    if (buz != null)
                    {
                        buzAuspraegung = buz.Auspraegung;
                    }
                    // Limits the end age according to the occupation list for the insured person
                    // and this BU variant.
                    MaxEndalterAusBerufelisteZurBestueckungEfi(versichertePerson, buzAuspraegung, efi);
                }

                if (compaktRechner)
                {
                    // Max becomes the smaller of its current value and the calculated maximum end
                    // age, and a null Max takes the calculated value. For example, Max 67 with a
                    // calculated 65 gives 65.
                    var endalterEfi = BT_VersichertBisAlterBuz.GetMaxBuzEndalter(_lebenProdukt, AktuellerBenutzer);
                    //maximales Endalter aus der Kalkulation darf nicht überschritten werden
                    efi.Max = (efi.Max == null || efi.Max > endalterEfi) ? endalterEfi : efi.Max;
                }

                // Preset mode removes both limits, overriding any cap set above.
                if (IstVoreinstellungBl)
                {
                    efi.Min = null;
                    efi.Max = null;
                }

                efi.AddToMitRefLebenProdukt(
                    _gruppe,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);

                #endregion Versichert bis Alter

                #region Versicherungsdauer

                var dauerefi = GetDauerEfi(_lebenProdukt);
                if (dauerefi != null)
                {
                    dauerefi.AddToMitRefLebenProdukt(
                        _gruppe,
                        ref _lebenProdukt,
                        getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                #endregion Versicherungsdauer

                #region kennzeichen setzen

                if (efi != null)
                {
                    // The age field is marked as updated when the product presets the duration,
                    // since the age then follows from it, or in preset mode unless
                    // IstGrundfaehigkeit is set.
                    if (BT_VorgabeEndalterDauerInfo.IstVorgabeDauer(_lebenProdukt) || (IstVoreinstellungBl && !IstGrundfaehigkeit))
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }
                }
                if (dauerefi != null)
                {
                    // The duration field is marked the other way round: when the product presets
                    // the end age, or in any preset mode.
                    if (BT_VorgabeEndalterDauerInfo.IstVorgabeEndalter(_lebenProdukt) || IstVoreinstellungBl)
                    {
                        dauerefi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }
                }

                #endregion kennzeichen setzen
            }
        }

        /// <summary>
        /// Adds the premium payment duration field when a field is returned. If it has no default
        /// yet, the main insurance's term in years becomes its default.
        /// </summary>
        protected void BeitragszahlungsdauerEfisHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var efi = GetBeitragszahlungsdauerEfi(_lebenProdukt);
            if (efi != null)
            {
                var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
                if (efi.StandardWert == null
                    && hauptVersicherung != null
                    && hauptVersicherung.Dauer != null)
                {
                    efi.StandardWert = hauptVersicherung.Dauer.LaufzeitJahre;
                }

                // For BU products called from a serial offer, Ibu products get a display-only
                // field and all other BU products get the updated marker.
                if (_lebenProdukt.IstBerufsunfaehigkeit() && AufrufAusSerienangebot)
                {
                    if (_lebenProdukt.IstIbu())
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    else
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }
                }

                efi.AddToMitRefLebenProdukt(
                    _gruppe,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }
        }
    }
}
