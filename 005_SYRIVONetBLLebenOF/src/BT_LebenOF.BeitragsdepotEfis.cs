/*
 * Builds the input-field descriptors for a life product: the contribution deposit and its
 * dependent fields, the pension guarantee period, the entry ages of VP and MVP, and the dynamic
 * increase fields. Each field goes into the given group and is bound to the product through
 * getWertVersicherungsschutzObj and setWertInVersicherungsschutz by
 * BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt. That call takes the product by ref, so
 * the deposit, pension guarantee and dynamic methods pass it by ref too. Several fields depend on
 * ones added earlier in the same method, so the order of steps inside each method matters. One
 * flag on BT_Beitragsdepotrechner is shared: it is read here and then reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Adds the deposit switch and, when the product has a deposit, the option, payment,
        /// interest and withdrawal duration fields. Rejected deposits clear the product's deposit
        /// but still show the switch as display-only.
        /// </summary>
        protected void BeitragsdepotEfisHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            ref BT_Produkt _lebenProdukt)
        {
            // Series-offer calls and preset mode get no deposit fields at all, and the product's
            // deposit is left as it is.
            if (AufrufAusSerienangebot || IstVoreinstellungBl)
                return;
            if (IstBUkompass)
                return;

            BT_ErfassungsfeldInfo<bool?> _beitragsDepotPar = BT_LebenEfiFactory.BeitragsdepotEfi;
            List<IBT_Meldung> iblistMeldung = new List<IBT_Meldung>();
            // BeitragsdepotErlaubt fills iblistMeldung with its reasons; only the first reason is
            // ever shown on the field.
            if (!BeitragsdepotErlaubt(_lebenProdukt, iblistMeldung))
            {
                _lebenProdukt.Beitragsdepot = null;
                if (iblistMeldung.Count > 0)
                {
                    // The hint is suppressed only when the tariff
                    // L_BUHinweistextBeitragsdepotAusblenden is present for the user and the
                    // product IstBerufsunfaehigkeit; in every other case it is attached.
                    if (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BUHinweistextBeitragsdepotAusblenden, AktuellerBenutzer) == false 
                        || (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BUHinweistextBeitragsdepotAusblenden, AktuellerBenutzer)
                            && _lebenProdukt.IstBerufsunfaehigkeit() == false))
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(_beitragsDepotPar, iblistMeldung.FirstOrDefault());
                    }
                }
                _beitragsDepotPar.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // When the Vorgabeart is Beitragsdepot, a missing deposit is created and the switch
            // becomes display-only and optional, so the user cannot turn it off.
            if (BT_VorgabeArtInfo.IstVorgabeArtBeitragsdepot(_lebenProdukt))
            {
                if (_lebenProdukt.Beitragsdepot == null)
                    _lebenProdukt.Beitragsdepot = new BT_Beitragsdepot();
                _beitragsDepotPar.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                _beitragsDepotPar.PflichtFeld = false;
            }
            // The switch is added on every path that reaches here, allowed or not; the read-only
            // marks set above decide whether it can be edited.
            BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_beitragsDepotPar, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

            // The dependent fields are built only while the product reports a deposit; otherwise
            // the method ends after the switch.
            if (_lebenProdukt.HatBeitragsdepot())
            {
                BT_ErfassungsfeldInfo<string> _efiVorgabeBeitragsdepot = BT_LebenEfiFactory.VorgabeBeitragsdepot;
                _efiVorgabeBeitragsdepot.AuswahlListe = BT_VorgabeBeitragsdepotInfo.ListeVorgabeBeitragsdepot().ToList();
                // The default option is the Schluessel of the first entry in
                // ListeVorgabeBeitragsdepot.
                _efiVorgabeBeitragsdepot.StandardWert = _efiVorgabeBeitragsdepot.AuswahlListe.FirstOrDefault().Schluessel;
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_efiVorgabeBeitragsdepot, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                
                // Same rule as for the switch: a deposit forced by the Vorgabeart also locks the
                // option field.
                if (BT_VorgabeArtInfo.IstVorgabeArtBeitragsdepot(_lebenProdukt))
                {
                    _efiVorgabeBeitragsdepot.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                BT_ErfassungsfeldInfo<decimal?> _efiBeitragsdepoteinzahlung = BT_LebenEfiFactory.BeitragsdepoteinzahlungEfi(AktuellerBenutzer);
                // When an option is set and the option field's Wert is betrag, the payment field
                // is hidden and gets no setter; the withdrawal duration check below works the same
                // way for beitrag.
                if (_lebenProdukt.Beitragsdepot.Vorgabe.HasValue)
                {
                    if (_efiVorgabeBeitragsdepot.Wert == BT_ST_VorgabeBeitragsdepot.betrag.ToString())
                        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(_efiBeitragsdepoteinzahlung);
                }
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_efiBeitragsdepoteinzahlung, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                BT_ErfassungsfeldInfo<decimal?> _efiBeitragsdepotZins = BT_LebenEfiFactory.BeitragsdepotzinsEfi;
                BT_Elementarprodukt el = _lebenProdukt.GetHauptVersicherung();
                var _bDepot = _lebenProdukt.Beitragsdepot;
                // The main insurance's start date picks the interest rules. From the cutoff on,
                // the field gets Max 1.75 and default 0.9. A stored rate above 0.9 and up to 1.75
                // then gets a hint naming 0.9 with two decimals: 1.2 triggers it, while 0.9 or 2.0
                // do not.
                if (el.Beginn_DateTime >= new DateTime(2017, 4, 1))
                {
                    _efiBeitragsdepotZins.Max = Math.Max(0, (decimal)1.75);
                    _efiBeitragsdepotZins.StandardWert = (decimal)0.9;
                    if (_bDepot != null)
                    {
                        if (_bDepot.Zinssatz != null && _bDepot.Zinssatz > (decimal)0.9 && _bDepot.Zinssatz <= (decimal)1.75)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(_efiBeitragsdepotZins, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BeitragsdepotZins, "Der Beitragsdepotzinssatz in % beträgt aktuell " + BT_AllgemeineFunktionen.KonvertToString(0.9M, 2)));
                        }
                    }
                }
                else
                {
                    // Before the cutoff no Max or default is set here, and the hint names 1.25 for
                    // stored rates above 1.25 and up to 2.25; 2.0 triggers it, 1.25 does not.
                    if (_bDepot != null)
                    {
                        if (_bDepot.Zinssatz != null && _bDepot.Zinssatz > (decimal)1.25 && _bDepot.Zinssatz <= (decimal)2.25)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(_efiBeitragsdepotZins, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BeitragsdepotZins, "Der Beitragsdepotzinssatz in % beträgt aktuell " + BT_AllgemeineFunktionen.KonvertToString(1.25M, 2)));
                        }
                    }
                }

                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_efiBeitragsdepotZins, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                BT_ErfassungsfeldInfo<int?> _efiBeitragsdepotentnahmedauer = BT_LebenEfiFactory.BeitragsdepotentnahmedauerEfi(_lebenProdukt);
                if (_lebenProdukt.Beitragsdepot.Vorgabe.HasValue)
                {
                    if (_efiVorgabeBeitragsdepot.Wert == BT_ST_VorgabeBeitragsdepot.beitrag.ToString())
                        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(_efiBeitragsdepotentnahmedauer);
                }

                // The flag lives on BT_Beitragsdepotrechner, not on this instance. It is cleared
                // right after being read, so the withdrawal-duration hint appears on one build of
                // the fields only, until the flag is set again.
                if(BT_Beitragsdepotrechner.AnpassungEntnahmedauer)
                    BT_DMSchnittstelleErweiterungen.AddMeldung(_efiBeitragsdepotentnahmedauer, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BeitragsdepotZins, "Die Entnahmedauer musste aufgrund der max. Beitragsdepoteinzahlung von 100.000,00 EUR angepasst werden."));
                BT_Beitragsdepotrechner.AnpassungEntnahmedauer = false;

                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_efiBeitragsdepotentnahmedauer, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
        }

        /// <summary>
        /// Adds the pension guarantee period field built by GetRentengarantiezeitEfi from the
        /// product and the preset list; when that returns null, nothing is added.
        /// </summary>
        protected void RentengarantiezeitEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt,
            List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
        {
            if (_lebenProdukt == null)
                return;
            BT_ErfassungsfeldInfo<int?> _efiRentengarantiezeit = GetRentengarantiezeitEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (_efiRentengarantiezeit != null)
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_efiRentengarantiezeit, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        /// <summary>
        /// Adds a display-only field with the VP entry age. Its value, limits, label and error
        /// texts all come from BT_EintrittsalterHV. Returns false without adding when the group or
        /// product is null, in preset mode, or when the helper has no VP.
        /// </summary>
        public bool EintrittsalterVPEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (_gruppe == null)
                return false;
            if (IstVoreinstellungBl)
                return false;
            if (_lebenProdukt == null)
                return false;

            BT_ErfassungsfeldInfo<int?> _efiEintrittsalter;

            // The factory creates a mandatory int field, which is then made optional, display-only
            // and free of update triggers.
            _efiEintrittsalter = BT_ErfassungsfeldFabrik.InfoIntPflicht("EintrittsalterVP", "Eintrittsalter VP");
            _efiEintrittsalter.Einheit = "Jahren";
            _efiEintrittsalter.UpdateNoetig = false;
            _efiEintrittsalter.PflichtFeld = false;
            _efiEintrittsalter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            var _eintrittsalterKI = new BT_EintrittsalterHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            _efiEintrittsalter.AnzeigeText = _eintrittsalterKI.GuiTextVP;
            _efiEintrittsalter.Min = _eintrittsalterKI.MinWertVP;
            _efiEintrittsalter.Max = _eintrittsalterKI.MaxWertVP;
            _efiEintrittsalter.MinFehlerText = _eintrittsalterKI.MinFehlertextVP;
            _efiEintrittsalter.MaxFehlerText = _eintrittsalterKI.MaxFehlertextVP;

            _efiEintrittsalter.Wert = _eintrittsalterKI.EintrittsalterVP;
            // The field is fully built before this check, so without a VP it is discarded and the
            // caller gets false.
            if (_eintrittsalterKI.VP == null)
                return false;
            _gruppe.Add(_efiEintrittsalter);
            return true;
        }

       /// <summary>
       /// Same as EintrittsalterVPEfiHinzufuegen but reads the MVP values of BT_EintrittsalterHV
       /// and returns false when it has no MVP.
       /// </summary>
       public bool EintrittsalterMVPEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (_gruppe == null)
                return false;
            if (IstVoreinstellungBl)
                return false;
            if (_lebenProdukt == null)
                return false;

            BT_ErfassungsfeldInfo<int?> _efiEintrittsalter;

            _efiEintrittsalter = BT_ErfassungsfeldFabrik.InfoIntPflicht("EintrittsalterMVP", "Eintrittsalter MVP");
            _efiEintrittsalter.Einheit = "Jahren";
            _efiEintrittsalter.UpdateNoetig = false;
            _efiEintrittsalter.PflichtFeld = false;
            _efiEintrittsalter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            var _eintrittsalterKI = new BT_EintrittsalterHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            _efiEintrittsalter.AnzeigeText = _eintrittsalterKI.GuiTextMVP;
            _efiEintrittsalter.Min = _eintrittsalterKI.MinWertMVP;
            _efiEintrittsalter.Max = _eintrittsalterKI.MaxWertMVP;
            _efiEintrittsalter.MinFehlerText = _eintrittsalterKI.MinFehlertextMVP;
            _efiEintrittsalter.MaxFehlerText = _eintrittsalterKI.MaxFehlertextMVP;

            _efiEintrittsalter.Wert = _eintrittsalterKI.EintrittsalterMVP;
            if (_eintrittsalterKI.MVP == null)
                return false;
            _gruppe.Add(_efiEintrittsalter);
            return true;
        }

        /// <summary>
        /// Adds the dynamic variant field and, when a dynamic is possible and chosen, the
        /// percentage, end age and calculation-with-dynamic fields. When no dynamic is possible, it
        /// resets the product to no dynamic instead.
        /// </summary>
        public void DynamikEfisHinzufuegen(
           BT_ErfassungsfeldInfo _gruppe,
           ref BT_Produkt _lebenProdukt,
           List<BT_ErfassungsfeldInfo> _voreinstellungen = null,
           bool _automatischeKorrektur = false)
        {
            // A missing group is ignored silently, but a missing product throws
            // ArgumentNullException.
            if (_gruppe == null)
                return;
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "DynamikEfisHinzufuegen benötigt gültiges BiPRO-Leben-Produkt");

            var _antragshauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (_antragshauptversicherung == null)
                return;

            // The payment duration on the product is corrected before the dynamic check and the
            // fields below read the product.
            BT_BeitragszahlungsdauerHV.KorrigiereBeitragszahlungsdauer(_lebenProdukt);

            List<IBT_Meldung> _dynamikErlaubtHinweis = new List<IBT_Meldung>();
            bool _dynamikMoeglich = new BT_DynamikHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).DynamikErlaubt(_dynamikErlaubtHinweis);
            // For IstRentenkompass a dynamic also needs Inflationsbetrachtung. False disables it
            // with a hint; true calls FuelleBipro with null; null changes neither.
            if (IstRentenkompass & _dynamikMoeglich)
            {
                if (Voreinstellungsdaten.Inflationsbetrachtung == false)
                {
                    _dynamikMoeglich = false;
                    string _meldungsText = "Zum Einschluss einer Beitragsdynamik bitte im Reiter Einstellungen Berechnung mit Inflation - Ja wählen.";
                    _dynamikErlaubtHinweis.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, _meldungsText));
                }
                else if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    BT_DynamikAuswahl.FuelleBipro(null, _lebenProdukt);
                }
            }

            // The variant field receives whether a dynamic is possible and the collected hints,
            // and may be null, in which case it is not added.
            BT_ErfassungsfeldInfo<string> _auswahlListeDynamik = GetDynamikVarianteEfi(
                _lebenProdukt,
                _voreinstellungen,
                _automatischeKorrektur,
                _dynamikMoeglich,
                _dynamikErlaubtHinweis);

            if (_auswahlListeDynamik != null)
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_auswahlListeDynamik, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

            if (_dynamikMoeglich)
            {
                BT_DynamikAuswahl _dynamikAuswahl = BT_DynamikAuswahl.Create(_lebenProdukt);
                // Sub-fields appear only when the product's current selection is something other
                // than KeineDynamik.
                if (_dynamikAuswahl != null && _dynamikAuswahl.Schluessel != BT_DynamikAuswahl.KeineDynamik.Schluessel)
                {
                    BT_ErfassungsfeldInfo<int?> _dynamikprozentsatz = GetDynamikProzentsatzEfi(_lebenProdukt, _voreinstellungen);
                    if (_dynamikprozentsatz != null)
                        BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_dynamikprozentsatz, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                    BT_ErfassungsfeldInfo<int?> _dynamikendalter = GetDynamikEndalterEfi(_lebenProdukt, _voreinstellungen);

                    //Für Serie Dynamik-Endalter immer Update notwendig
                    if (AufrufAusSerienangebot && _dynamikendalter != null)
                        _dynamikendalter.UpdateNoetig = true;

                    // The end age is adjusted and added only when both the percentage and the end
                    // age fields exist. The percentage field is added on its own above.
                    if (_dynamikendalter != null && _dynamikprozentsatz != null)
                    {
                        // Automatic correction clamps a stored end age above the field's Max. With
                        // a preset end age the result is min(Max, preset): stored 70, Max 67 and
                        // preset 65 give 65, while preset 68 gives 67. Without presets, or without
                        // a preset value, the result is Max. A null Max makes the comparison
                        // false, so nothing is clamped.
                        if (_automatischeKorrektur)
                        {
                            if (BT_DynamikEndalterHV.GetDynamikEndalter(_lebenProdukt.GetHauptVersicherung(), PartnerListe).HasValue)
                            {
                                if (BT_DynamikEndalterHV.GetDynamikEndalter(_lebenProdukt.GetHauptVersicherung(), PartnerListe) > _dynamikendalter.Max)
                                {
                                    if(_voreinstellungen != null)
                                    {
                                        int? _endAlterVorgabe = BT_DMSchnittstelleErweiterungen.WertZahl(_voreinstellungen.Find(_efi => _efi.Schluessel == _dynamikendalter.Schluessel));
                                        if(_endAlterVorgabe.HasValue)
                                        {
                                            if (_dynamikendalter.Max.HasValue)
                                            {
                                                int _endalterWert = Math.Min(_dynamikendalter.Max.Value, _endAlterVorgabe.Value);
                                                BT_DynamikEndalterHV.SetDynamikEndalterHv(_lebenProdukt.GetHauptVersicherung(), _endalterWert);
                                            }
                                        }
                                        else
                                        {
                                            BT_DynamikEndalterHV.SetDynamikEndalterHv(_lebenProdukt.GetHauptVersicherung(), _dynamikendalter.Max);
                                        }
                                    }
                                    else
                                    {
                                        BT_DynamikEndalterHV.SetDynamikEndalterHv(_lebenProdukt.GetHauptVersicherung(), _dynamikendalter.Max);
                                    }
                                }
                            }
                        }
                        // For a basis pension without the MusterPIB right, the end age is set to
                        // Max whether or not automatic correction ran.
                        if (_dynamikAuswahl.Schluessel != BT_DynamikAuswahl.KeineDynamik.Schluessel && _antragshauptversicherung.IstBasisRente() &&
                            IstRechtVorhanden(BT_Rechtezugriff.MusterPIB) == false)
                            BT_DynamikEndalterHV.SetDynamikEndalterHv(_lebenProdukt.GetHauptVersicherung(), _dynamikendalter.Max);

                        BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_dynamikendalter, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                    }

                    // The calculation-with-dynamic field is added independently of the end age
                    // block, whenever its getter returns one.
                    BT_ErfassungsfeldInfo<bool?> _berechnungMitDynamik = GetBerechnungMitDynamikEfi(_lebenProdukt, _voreinstellungen);
                    if (_berechnungMitDynamik != null)
                        BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(_berechnungMitDynamik, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            else
            {
                // This path also covers IstRentenkompass without inflation: the product is written
                // back as KeineDynamik and the main insurance's end age is cleared.
                BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, _lebenProdukt);
                //Bei AP, wo Dynamik Endalter nicht mehr im Produkt gesetzt wird, blinkende Voreinstellung entfernen
                BT_DynamikEndalterHV.SetDynamikEndalterHv(_antragshauptversicherung, null);
            }                                
        }
    }
}
