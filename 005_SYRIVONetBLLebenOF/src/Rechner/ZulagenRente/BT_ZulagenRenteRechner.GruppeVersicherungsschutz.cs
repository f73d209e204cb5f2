/*
 * Builds the input-field groups (Erfassungsfelder) for a subsidised pension product and the
 * application fields that go with it. GetGruppeVersicherungsschutz adds the coverage fields to one
 * group in a fixed order. Most fields are bound to the product through
 * getWertVersicherungsschutzObj and setWertInVersicherungsschutz, and fields that need a full
 * calculation are skipped while IstVoreinstellungBl is set. GetGruppeAbsicherungArbeitskraft
 * builds the per-person labour-protection group, and MinBeitragBelegungBeiVerrechnungsmodell can
 * raise the contribution minimum after the other limits are set. GetAntragErfassungsfelder passes
 * each TAA to FuegtAntragsexpander, which fetches that TAA's application fields and appends them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
		#region EFI

        /// <summary>
        /// Returns the filled coverage group. _lebenProdukt is passed by ref to every
        /// AddToMitRefLebenProdukt call, so a later step works on whatever product reference an
        /// earlier step left behind. Fields are added in the order shown; the contribution field
        /// depends on the default-value fields being added before it.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe, bool _pruefen)
        {
            // Assigned as the contribution default when the partner is the person eligible for
            // funding.
            const int ConstMonate = 10;
            var efigruppe = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();
            var zulagenRente = _lebenProdukt.GetZulagenRenteHV();

            // Added first, before any other field of the group; the matching message field is
            // added as the very last step.
            GesellschaftEfiHinzufuegen(efigruppe, _lebenProdukt, _voreinstellungenEfiListe);
            #region Versicherungsbegin

            BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginnEfi = GetVersicherungsbeginnEFI(_lebenProdukt);

            if (versicherungsbeginnEfi != null)
            {
                // Versicherungsbeginn, Produktlinie and the later optional fields are added only
                // when their factory returns a field.
                versicherungsbeginnEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            #endregion Versicherungsbegin
            #region Absicherung

            ProduktauswahlGemaessRisikoklasseEfiHinzufuegen(efigruppe, _lebenProdukt, TAA.Versicherungsnehmer);

            #endregion Absicherung

            #region Produktlinie

            var produktlineEfi = GetProduktlinieEfi(_lebenProdukt, _voreinstellungenEfiListe, Voreinstellungsdaten, null);
            if (produktlineEfi != null)
            {
                produktlineEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            #endregion Produktlinie

            #region Sonderkennzeichen

            #region SteuerlicheOptimierung

            // In Voreinstellung mode no optimisation field, default-value fields, contribution
            // field or labour-protection fields are added.
            if (!IstVoreinstellungBl)
            {
                var steuerlichOptimierung = BT_OptimierungZulagenRenteOF.GetOptimierungEfi(_lebenProdukt);
                if (steuerlichOptimierung != null)
                {
                    steuerlichOptimierung.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }

                // With a tax-optimised setup, the product's stored default value is set with null
                // before the contribution field reads it below.
                if (IstZulagenSteuerOptimiert)
                {
                    BT_Vorgabewert.SetVorgabeWert(null, _lebenProdukt);
                }
            }

            #endregion SteuerlicheOptimierung
            #region Steuerrecht

            //Vorgabeefis anlegen
            TarifstufeEfiHinzufuegen(efigruppe, ref _lebenProdukt);
            // Null is passed as the extra argument.
            ZahlweiseEfiHinzufuegen(efigruppe, ref _lebenProdukt, null);

            //VorgabeEfis müssen hier vor der Leistungen Efi berechnet weren, deswegen die Addition beim Partner hier.
            if (!IstVoreinstellungBl)
            {
                VorgabeEfiHinzufuegen(efigruppe, ref _lebenProdukt);
            }

            #endregion Steuerrecht

            #endregion Sonderkennzeichen

            // The field is always created, but it is only configured and added outside
            // Voreinstellung mode.
            var leistungenEfi = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);
            if (!IstVoreinstellungBl)
            {

                // A tax-optimised setup makes the contribution a mandatory field.
                if (IstZulagenSteuerOptimiert)
                {
                    leistungenEfi.Kennzeichen = BT_Kennzeichen.Pflichtfeld;
                }

                 var optiArtInfo = BT_OptimierungZulagenRenteInfo.Create(_lebenProdukt);
                 // The Individuell optimisation variant marks the field as needing an update when
                 // its value changes.
                 if (optiArtInfo != null && optiArtInfo.Schluessel == BT_OptimierungZulagenRenteInfo.Individuell.Schluessel)
                 {
                    leistungenEfi.UpdateNoetig = true;
                 }
            
                // Min and Max come from BT_Vorgabewert for the current tariff limits, user,
                // partners and module.
                var vorgabewert = new BT_Vorgabewert(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                leistungenEfi.Min = vorgabewert.MinWert;
                leistungenEfi.Max = vorgabewert.MaxWert;
                var vorgaberArtInfo = BT_VorgabeArtInfo.Create(_lebenProdukt);
                // Defaults are only set when the default kind is BruttoBeitrag. For other kinds
                // the field keeps its factory default.
                if (vorgaberArtInfo != null && vorgaberArtInfo.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                {
                    if (IstZulagenSteuerOptimiert)
                    {
                        leistungenEfi.StandardWert = GetEigenbeitragMtl();
                    }

                    // In the partner calculation the partner default replaces the own-contribution
                    // default. It applies only when the eligibility text matches
                    // BT_FoerderungsberechtigungInfo.Partner.Text.
                    if (IstPartnerBl)
                    {
                        //Default für den Partner
                        var foerderungsberechtigt = BT_FoerderungsberechtigungInfo.Create(_lebenProdukt);

                        if (foerderungsberechtigt != null && foerderungsberechtigt.Text == BT_FoerderungsberechtigungInfo.Partner.Text)
                        {
                            leistungenEfi.StandardWert = ConstMonate;
                        }
                    }
                    // Raises a default below the minimum to the minimum, e.g. default 10 with Min
                    // 25 becomes 25; if either value is null the comparison is false and nothing
                    // changes. The Verrechnungsmodell minimum is set afterwards and is not part of
                    // this comparison.
                    if (leistungenEfi.StandardWert < leistungenEfi.Min)
                    {
                        leistungenEfi.StandardWert = leistungenEfi.Min;
                    }
                }

                var textVorgabeart = BT_VorgabeArtInfo.VorgabeArtText(_lebenProdukt);

                // Both messages are formatted with the limits as they stand here; the
                // Verrechnungsmodell step rewrites MinFehlerText if it changes Min.
                leistungenEfi.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWert, textVorgabeart, leistungenEfi.Min, leistungenEfi.Einheit);
                leistungenEfi.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, textVorgabeart, leistungenEfi.Max, leistungenEfi.Einheit);
                //Spezialfall Verrechnungsmodell: Belegung von MIN bei Zulagenrente und ZResIV bei allen Tarifen #3019189#
                MinBeitragBelegungBeiVerrechnungsmodell(leistungenEfi, _lebenProdukt);


                // Added only after Min, Max, default and messages are final.
                leistungenEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                if (leistungenEfi != null)
                {
                    // Attaches the tax-funding hint message to the contribution field.
                    leistungenEfi.AddMeldung(HinweisMeldungBeitragSteuerlicheFoerderung());
                }
            }
            #region Rentenbeginn

            BT_ErfassungsfeldInfo rentenbeginnEfi = GetRentenbeginnEfi(_lebenProdukt, VoreinstellungenEfiListe);
            if (rentenbeginnEfi != null)
            {
                rentenbeginnEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            #endregion Rentenbeginn
            #region Rentenlaufzeit

            EintrittsalterVPEfiHinzufuegen(efigruppe, _lebenProdukt);
            var efi = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe, null);
            if (efi != null)
            {
                efi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            //#2567760 Editierung zulassen 
            var dauerEfi = GetDauerEfi(_lebenProdukt, null);
            if (dauerEfi != null)
            {
                // Besides the usual getter and setter, this passes the product's duration in years
                // and false as extra arguments.
                dauerEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, zulagenRente.DauerInJahren(), setWertInVersicherungsschutz, false);
            }
            RentengarantiezeitEfiHinzufuegen(efigruppe, ref _lebenProdukt, _voreinstellungenEfiListe);
            DynamikEfisHinzufuegen(efigruppe, ref _lebenProdukt, VoreinstellungenEfiListe);

            #endregion Rentenlaufzeit
            #region Arbeitskraftabsicherung


            if (!IstVoreinstellungBl)
            {
                var altersvorsorgewirksameLeistungenEfi = BT_LebenEfiFactory.AltersvorsorgewirksameLeistungen;
                if (altersvorsorgewirksameLeistungenEfi != null)
                {
                    altersvorsorgewirksameLeistungenEfi.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }

                // Alle Sonderfahlle am Ende, spezial weit unten, weil ich gesichert Sachen nicht finden konnte.
                var person = KundeZulagenRente;
                // The labour-protection field is created before the permission check so that the
                // check's message can be attached to it.
                var arbeitskraftAbsichert = GetArbeitskraftVersichertEfi(_lebenProdukt, VoreinstellungenEfiListe);

                List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                bool soNichtMachen = false;
                // BuzErlaubtFuerErfassung both decides whether labour protection may be captured
                // and fills meldungen with its reasons.
                if (!BuzErlaubtFuerErfassung(_lebenProdukt, person, meldungen))
                {
                    soNichtMachen = true;
                }
                
                // Only the first collected message is shown on the field.
                if (meldungen.Count() > 0)
                {
                    arbeitskraftAbsichert.AddMeldung(meldungen.FirstOrDefault());
                }

                // When labour protection is not allowed, the field becomes display-only, its value
                // and default become false, and it is not mandatory. Any protection already on the
                // product is removed.
                if (soNichtMachen)
                {
                    arbeitskraftAbsichert.AddNurAnzeigeUndKeinSetter();
                    arbeitskraftAbsichert.Wert = false;
                    arbeitskraftAbsichert.PflichtFeld = false;
                    arbeitskraftAbsichert.StandardWert = false;

                    // The person's profession is set to null only when neither BUZ nor BUZ-C is
                    // allowed for that person.
                    if (!BT_ZVS_Buz.BuzbzwBuzCErlaubt(person))
                    {
                        person.SetBeruf(null);
                    }
                    // The insured person is looked up again from PartnerListe, so the protection
                    // is deleted for that person and not for KundeZulagenRente.
                    var _person = zulagenRente.GetVersichertePerson(PartnerListe);
                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, _person);
                    _lebenProdukt.LoescheVorgabeberechnungenZvs();

                    // Added without a setter, so the forced false value cannot be written back to
                    // the product.
                    arbeitskraftAbsichert.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj);
                }
                else
                {
                    arbeitskraftAbsichert.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            #endregion Arbeitskraftabsicherung
            // The message field is added as the final step, after all other fields.
            MeldungZuGesellschaftEfiHinzufuegen(efigruppe, _lebenProdukt);
            return efigruppe;
        }

        /// <summary>
        /// Builds the labour-protection group for one person. Its values are read and written on
        /// that person's ZVS object.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeAbsicherungArbeitskraft(BT_Person _person)
        {
            var efigruppe = BT_LebenEfiFactory.GruppeAbsicherungArbeitskraftEFI;
            // LebenProdukt is copied into a local because the ref calls below need a variable;
            // they update only this local, not the property.
            var _lebenProdukt = LebenProdukt;
            var arbeitskraftAbsicherungen = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person);
            // With no protection for the person, the group is returned empty instead of throwing.
            if (arbeitskraftAbsicherungen == null || arbeitskraftAbsicherungen.Count < 1)
            {
                //es fehlt einfach die Arbeitskraftabsicherung, macht nichts
                return efigruppe;
            }

            // Only the first protection found is used, for example for the Komfortvariante check
            // on the maximum pension.
            var arbeitskraftAbsicherung = arbeitskraftAbsicherungen.FirstOrDefault();
            if (arbeitskraftAbsicherung != null)
            {
                BT_LebenEfiFactory.EinfacheGesundheitsfragenMitWartzeitEFI.AddToMitRefLebenProdukt(efigruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                var vorgabeListe = BT_VorgabeArtZvsInfo.VorgabeListeLebenZulagenRenteBUZ(_lebenProdukt);
                // The first entry of the list is the combo box's default key.
                if (vorgabeListe.Any())
                {
                    BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("BuzVersicherungsschutzZulagenRente", "Versicherungsschutz", vorgabeListe).AddTo(efigruppe, _person,
                                        GetWertZvsObj, vorgabeListe.FirstOrDefault().Schluessel, SetWertInZvsObj);
                }
                else
                {
                    // With no selectable default kinds, null is passed to FuelleBipro for the
                    // product.
                    BT_VorgabeArtZvsInfo.FuelleBipro(null, _lebenProdukt);
                }
                var zvsVorgabeart = BT_VorgabeArtZvsInfo.VorgabeArtText(_lebenProdukt);
                // The monthly pension field is added only when the ZVS default kind is BuzRente.
                if (zvsVorgabeart != null && zvsVorgabeart== BT_VorgabeArtZvsInfo.BuzRente.Text)
                {

                    var buzMonatsRenteInEuroEFI = BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(_lebenProdukt, _person, AlleBuzAuspraegungen);
                    // The maximum depends on the person's profession and on whether the protection
                    // is the Komfortvariante. The profession-specific message is set only for a
                    // maximum above zero.
                    buzMonatsRenteInEuroEFI.Max = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(_person, arbeitskraftAbsicherung.IstKomfortvariante());
                    if (buzMonatsRenteInEuroEFI.Max != null && buzMonatsRenteInEuroEFI.Max > 0)
                    {
                        buzMonatsRenteInEuroEFI.MaxFehlerText =
                            string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxMonatsrenteBeruf, buzMonatsRenteInEuroEFI.Max,
                                          buzMonatsRenteInEuroEFI.Einheit);
                    }
                    // The minimum monthly amount depends on the product and the current user.
                    buzMonatsRenteInEuroEFI.Min = BT_BuzRenteEurVorgabe.MinMtlSumme(_lebenProdukt, AktuellerBenutzer);
                    buzMonatsRenteInEuroEFI.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWert,
                                                                          buzMonatsRenteInEuroEFI.AnzeigeText,
                                                                          buzMonatsRenteInEuroEFI.Min,
                                                                          buzMonatsRenteInEuroEFI.Einheit);
                    if (buzMonatsRenteInEuroEFI.MaxFehlerText == null)
                    {
                        if (buzMonatsRenteInEuroEFI.Max != null && buzMonatsRenteInEuroEFI.Max > 0)
                        {
                            buzMonatsRenteInEuroEFI.MaxFehlerText =
                                string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, buzMonatsRenteInEuroEFI.AnzeigeText,
                                              buzMonatsRenteInEuroEFI.Max,
                                              buzMonatsRenteInEuroEFI.Einheit);
                        }
                    }

                    buzMonatsRenteInEuroEFI.AddTo(efigruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);
                }

                BuzRenteVersichertBisAlterEfiHinzufuegen(efigruppe, _lebenProdukt, _person, AlleBuzAuspraegungen);

                var anlageUeberschuesselEfi = BT_LebenEfiFactory.AnlageDerUeberschuesseEfi(_lebenProdukt, _person, AlleBuzAuspraegungen, AktuellerBenutzer);
                if (anlageUeberschuesselEfi != null)
                {
                    // This field does not request an update when its value changes.
                    anlageUeberschuesselEfi.UpdateNoetig = false;
                    anlageUeberschuesselEfi.AddTo(efigruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);
                }
            }

            return efigruppe;
        }

        /// <summary>
        /// Applies the Verrechnungsmodell minimum to a contribution field. It leaves the field
        /// unchanged for a null product, a missing pension part or any other model.
        /// </summary>
        public void MinBeitragBelegungBeiVerrechnungsmodell(BT_ErfassungsfeldInfo<decimal?> _beitragEfi, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt != null)
            {
                var zrp = _lebenProdukt.GetZulagenRenteHV();
                // IstVerrechnungsmodell is compared with true, so a null result counts as not a
                // Verrechnungsmodell.
                if (zrp != null && zrp.IstVerrechnungsmodell() == true)
                {
                    // Replaces any earlier minimum and swaps the generic minimum text for the
                    // Verrechnungsmodell message.
                    _beitragEfi.Min = 87.50m;
                    var textVorgabeart = BT_VorgabeArtInfo.VorgabeArtText(_lebenProdukt);
                    _beitragEfi.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWertVerrechnungsmodell, textVorgabeart, _beitragEfi.Min, _beitragEfi.Einheit);
                }
            }
        }
        #endregion

        #region Antrag

	    /// <summary>
	    /// Returns the application fields. With a single TAA the list is flat. With a further TAA
	    /// it is one module heading whose children are the customer and spouse or partner
	    /// expanders.
	    /// </summary>
	    public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen)
        {
            var antragErfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            try
            {
                // The overload used here takes only the list and the check flag.
                if (!TAA.HatWeiterenTAA())
                {
                    FuegtAntragsexpander(antragErfassungsfelder, _pruefen);
                }
                else
                {
                    // The customer expander opens expanded and passes true for the last argument.
                    var expanderModulUeberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten),false);
                    antragErfassungsfelder.Add(expanderModulUeberschrift);
                    FuegtAntragsexpander(expanderModulUeberschrift.KindInfos, _pruefen, TAA, "GruppeAntragAllgemeinKunde", GetUeberschrift("Kunde", KundeAlsPerson), true, true);
                    // Gives the further TAA the same intermediary as the main TAA before its
                    // fields are built.
                    Antrag.WeitereTAAs.FirstOrDefault().Vermittler = TAA.Vermittler; //OF-69
                    var ehePartner = TAA.GetLebenspartnerEhepartner(Kunde.PartnerID);
                    // The heading reads Lebenspartner when any relationship of the partner is of
                    // type Lebenspartner_02, otherwise Ehegatte. The expander starts collapsed,
                    // and its last argument comes from PartnerIstUnmittelbarFoerderberechtigt.
                    FuegtAntragsexpander(expanderModulUeberschrift.KindInfos, _pruefen, Antrag.WeitereTAAs.FirstOrDefault(), "GruppeAntragAllgemeinEhegatte", GetUeberschrift(ehePartner.Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02) ? "Lebenspartner" : "Ehegatte", EhegatteZulagenRenteImPartnerVertrag), false, ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt);
                }

				#region Debug
				// The debug button row is shown with the developer-view right or when the data
				// report the special developer password for the intermediary.
				if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || ((Daten != null) && Daten.HatVermittlerBesonderesPasswortFuerEntwickler()))
				{			
					var expanderDebug = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
					expanderDebug.Typ = BT_Typ.Expander;
					GetDebugButtonsOhneMitErgebnissen(expanderDebug);
					
					if (expanderDebug != null)
					{
                        // The button row goes under the first entry, so the list must already hold
                        // at least one field.
                        antragErfassungsfelder.FirstOrDefault().KindInfos.Add(expanderDebug);
					}
				}
				#endregion Debug
            }
            catch (BT_Exception ex)
            {
                throw ex;
            }

            return antragErfassungsfelder;
        }

        /// <summary>
        /// Builds the application fields for one TAA, with the given key, heading, expansion state
        /// and the value for the _istunmittelbar argument. It then appends them to the caller's
        /// list.
        /// </summary>
        protected void FuegtAntragsexpander(List<BT_ErfassungsfeldInfo> _antragErfassungsfelder, bool _pruefen, BT_TAA _taa, string _schluessel, string _ueberschrift, bool _istaufklappen, bool? _istunmittelbar)
        {
            // The second constructor argument is a flag taken from the current user's rights.
            var antragZulagenRente = new BT_BLAntragLebenOF(_taa, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            antragZulagenRente.AktuellerBenutzer = AktuellerBenutzer;
            var antragErfassungsfelder = antragZulagenRente.GetZulagenAntragErfassungsfelder(_schluessel, _ueberschrift, _istaufklappen, _istunmittelbar, _pruefen);
            
            // The self-employed-since date is checked on the first returned field only when
            // checking is requested.
            if(_pruefen)
            {
                PruefSelbststaendigSeitDatum(antragErfassungsfelder.FirstOrDefault());
            }

            // The advice form fields are added for the policyholder of the TAA passed in, which
            // can be the further TAA.
            FuegtBeratungsbogenFuerAntragHinzu(antragErfassungsfelder, _pruefen, _taa.GetVersicherungsnehmerAlsPerson());

            _antragErfassungsfelder.AddRange(antragErfassungsfelder);
        }
        #endregion Antrag
	}
}
