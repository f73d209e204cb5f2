/*
 * Builds the input-field groups for a subsidised pension calculator: one block per child, the tax
 * data, the main insurance with its add-ons, and the specification-type choice. Each field takes
 * the value already stored on the person, child or product. Where none is stored, the field falls
 * back to the defaults in VoreinstellungenEfiListe or the field's standard value, and that value
 * is written back through SetWertFuerKindEinEfi or the setter delegates. Which tax fields appear
 * depends on the person's approximation method; values from a method that is no longer chosen are
 * cleared. When the taxable-income route has no value yet, one is computed before its field is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region Kinder

        /// <summary>
        /// Returns the children group: an optional hint about the spouse contract, then for each
        /// index from 0 up to AnzahlKinder a heading with birth date, subsidy-until-age and, when a
        /// partner contract exists, the child assignment. With AnzahlKinder zero, the group holds
        /// at most the hint.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeKinder(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppenEfi = BT_LebenEfiFactory.GruppeKinderEFI;            
            BT_VertragFuerEhegatte vertragFuerEhegatte = BT_VertragFuerEhegatteOF.Create(this);
            // A null spouse-contract object, or any key other than Vorhanden, adds no hint.
            if ((vertragFuerEhegatte != null) && (vertragFuerEhegatte.Schluessel == BT_VertragFuerEhegatte.Vorhanden.Schluessel))
            {
                BT_ErfassungsfeldInfo meldungZuordnung = new BT_ErfassungsfeldInfo("MeldungFuerKinder");               
                gruppenEfi.Add(meldungZuordnung);
                meldungZuordnung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.MitEingaben, "Bitte nur die Kinder angeben, die dem Vertrag des Kunden zugeordnet werden."));
            }            
            for (int i = 0; i < this.AnzahlKinder; i++ )
            {
                BT_ErfassungsfeldInfo gruppeKind = BT_LebenEfiFactory.GruppeKindAlsUeberschriftEFI(i);
                gruppenEfi.Add(gruppeKind);
                        
                BT_ErfassungsfeldInfo<DateTime?> efi1 = BT_BasisEfiFactory.GeburtsdatumEFI;
                DateTime ? geburtsdatum = GetKindGebDat(i);
                // Without a stored birth date the field is added empty and no age check runs.
                if (geburtsdatum.HasValue)
                {
                    efi1.Wert = geburtsdatum;
                    int alter = BT_AllgemeineFunktionen.Lebensalter(geburtsdatum.Value);
                    // Example: if MaxKindAlter returned 25 and the child is 27, the birth-date
                    // field gets a hint formatted with 27 and 25; at exactly 25 no hint appears.
                    if (alter > BT_Steuergroessen.MaxKindAlter())
                    {
                        IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.MitEingaben,
                        String.Format(LebenBasis.Properties.Resources.HinweisMaxAlterKind, alter, BT_Steuergroessen.MaxKindAlter()));
                        efi1.AddMeldung(meldung);
                    }
                }
                gruppeKind.Add(efi1);

                int? foerderungHoechstAlter;

                // The out value is only the age stored for child i, not a default. It stays null
                // when the field was prefilled from defaults.
                BT_ErfassungsfeldInfo<int?> efiKinderzugabeBis = GetKinderzulageBisEfi(i, out foerderungHoechstAlter, VoreinstellungenEfiListe);
                gruppeKind.Add(efiKinderzugabeBis);

                // The end-year check runs only when both a birth date and a stored subsidy age
                // exist, so a value taken only from defaults never triggers this hint.
                if (geburtsdatum.HasValue && foerderungHoechstAlter.HasValue)
                {
                    int? foerderungsEndJahr = GetKindFoerderungEndJahr(i);
                    DateTime? hauptversicherungBeginn = LebenElementarProduktHV.Beginn_DateTime;
                    // The hint appears only when the subsidy end year is strictly earlier than the
                    // main insurance's start year; equal years, or either value missing, give no
                    // hint.
                    if (hauptversicherungBeginn.HasValue && foerderungsEndJahr.HasValue && foerderungsEndJahr < hauptversicherungBeginn.Value.Year)
                    {
                        //25.09.2015 BUG_ID 2106808 erweitert um den Grund des Hinweises
                        IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.MitEingaben,
                            String.Format(LebenBasis.Properties.Resources.HinweisKindGebDatGroesserFoerderung, foerderungsEndJahr));
                        efiKinderzugabeBis.AddMeldung(meldung);
                    }
                }
                // The assignment field is built and valued for every child, even when it is not
                // shown below. This way the else branch still writes the standard value into
                // ZulagenDaten for child i.
                BT_ErfassungsfeldInfo<string> istKind = GetKinderZuordnungEfi(KundeZulagenRente);                
                string istKindZuordnung = GetKindZuordnung(i);                
                if (istKindZuordnung != null)
                {
                    istKind.Wert = istKindZuordnung;
                }
                else
                {
                    istKind.Wert = istKind.StandardWert;
                    SetWertFuerKindEinEfi(istKind, i, ZulagenDaten);
                }                 
                // The assignment field is shown only when a partner contract exists; otherwise it
                // only serves the write-back above.
                if (VertragFuerPartnerVorhanden)
                {
                    gruppeKind.Add(istKind);
                }
            }
            return gruppenEfi;
        }

        /// <summary>
        /// Efi Erstellung für die Kundenangabe bis welchem Alter wird der Kinderzuschuss beantragt
        /// Aufruferseitig sollten die IstKindDesEhepartners-Verlinkungen unterdrückt werden
        /// </summary>
        /// <param name="_i">der i-te Kind in der Statistik</param>
        /// <param name="_aktuellesFoerderungshoechstAlter">das aktuelle Höchstalter für den kind ist ein out Parameter</param>
        /// <param name="_voreinstellungenEfiListe">die Standard-Voreinstellungen Efilist</param>
        /// <returns>das Efi das Alter bis zu dem Kinderzulage erhöht wird oder wurde, mit allen nötigen Verlinkungen </returns>
        /// 10.10.2014 TFS 69438 fängt auch ohne Eingaben auf VorbelegungsEfis an und setzt passende Eingaben als Vorbelegung
        public BT_ErfassungsfeldInfo<int?> GetKinderzulageBisEfi(int _i, out int? _aktuellesFoerderungshoechstAlter, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe = null)
        {
            BT_ErfassungsfeldInfo<int?> efiKindBis = BT_LebenEfiFactory.KinderzulageBisAlterEFI;
            efiKindBis.UpdateNoetig = true;

            // A stored age for child i wins over every default and is not written back.
            _aktuellesFoerderungshoechstAlter = GetKindFoerdHoechstAlter(_i);
            if (_aktuellesFoerderungshoechstAlter.HasValue)
            {
                efiKindBis.Wert = _aktuellesFoerderungshoechstAlter;
            }
            else
            {
                //vorbelegung aus vorhandenen vorbelegungen
                if (_voreinstellungenEfiListe != null)
                {
                    // Find returns null when no default with this key is in the list; then no
                    // default age is taken from it.
                    BT_ErfassungsfeldInfo vorbelegungEfi = _voreinstellungenEfiListe.Find(_efi => _efi.Schluessel == efiKindBis.Schluessel);
                    // Find returns null when no default with this key is in the list. A found
                    // default with no numeric value also leaves StandardWert unchanged.
                    int? anzahl = vorbelegungEfi != null ? vorbelegungEfi.WertZahl() : null;
                    if (anzahl.HasValue)
                    {
                        efiKindBis.StandardWert = anzahl;
                    }
                }
                // The (possibly overridden) standard value becomes the field value and is stored
                // for child i, so later calls see it as the child's own age.
                efiKindBis.Wert = efiKindBis.StandardWert;
                SetWertFuerKindEinEfi(efiKindBis, _i, ZulagenDaten);
            }
            return efiKindBis;
        }

        #endregion

        #region Steuerdaten

        /// <summary>
        /// Builds the tax group for the customer and, in a special case, a second block for the
        /// spouse. The tax-method selector is added on every call.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeSteuerdaten()
        {
            BT_Person kundeSR = KundeZulagenRente;
            BT_Person ehegatteSR = EhegatteZulagenRenteImPartnerVertrag;

            //der Sonderfall, dass die Steuerdaten von 2 Personen erfasst werden müssen
            bool steuerBerechnungMit2Personen = false;
            // Two-person entry needs all three: a partner contract, the customer married or in a
            // registered partnership, and the basic tax table as the calculation method.
            if (VertragFuerPartnerVorhanden)
            {
                if (kundeSR.IstVerheiratet() || kundeSR.IstInEingetragenerLebenspartnerschaft())
                {
                    if (kundeSR.HatSteuerrechnungsartGrundtabelle())
                    {
                        steuerBerechnungMit2Personen = true;
                    }
                }
            }

            BT_ErfassungsfeldInfo gruppenEfi = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSteuerdaten", "Steuerdaten");

            //Steuerberechnungsart immer signalisieren, bestimmt ob andere Efis sichtbar sind
            BT_ErfassungsfeldInfo<string> steuerberechnung = BT_LebenEfiFactory.SteuerberechnungEfi;
            // The choice list and its standard prefill both depend on the customer, so they are
            // rebuilt on each call.
            steuerberechnung.AuswahlListe = BT_SteuerberechnungInfo.ListeZulagenRente(kundeSR).ToList();
            steuerberechnung.AddTo(gruppenEfi, kundeSR,
                getWertPersonObj,
                BT_SteuerberechnungInfo.GetStandardVorbelegungZulagenRente(kundeSR),
                setWertPersonObj);

            // With tax-rate approximation, the person's rate fields replace the income-based
            // fields. SteuerBlockEfisHinzufuegen then adds nothing for this person.
            if (kundeSR.NaeherungsrechnungDurchSteuersatz())
            {
                BT_ErfassungsfeldInfo<int?> steuersatzErfassung = BT_BasisOF.GetSteuersatzAktivenphaseEfi(kundeSR);
                steuersatzErfassung.MinFehlerText = Basis.Properties.Resource.FehlerNegativerWert;
                steuersatzErfassung.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxWert,
                    steuersatzErfassung.AnzeigeText, steuersatzErfassung.Max, steuersatzErfassung.Einheit);
                steuersatzErfassung.AddTo(gruppenEfi, kundeSR,
                    getWertPersonObj,
                    setWertPersonObj);

                BT_ErfassungsfeldInfo<int?> steuerErfassungRente = BT_BasisOF.GetSteuersatzRentenphaseEfi();
                // When GetSteuersatzRentenphaseEfi returns null, only the active-phase rate is
                // offered.
                if (steuerErfassungRente != null)
                {
                    steuerErfassungRente.MinFehlerText = Basis.Properties.Resource.FehlerNegativerWert;
                    steuerErfassungRente.MaxFehlerText = String.Format(LebenBasis.Properties.Resources.FehlerMaxWert,
                        steuerErfassungRente.AnzeigeText, steuerErfassungRente.Max, steuerErfassungRente.Einheit);
                    steuerErfassungRente.AddTo(gruppenEfi, kundeSR,
                        getWertPersonObj,
                        setWertPersonObj);
                }
            }
            else
            {
                //ehemalige Berechnungsgrundlage löschen
                kundeSR.SetGrenzsteuersatz(null);
                kundeSR.SetAngenommenerSteuersatzImAlter(null);
            }

            // The rate check repeats here because with rate approximation the separate customer
            // and spouse headings would stay empty. Such a case falls to the else branch, whose
            // call adds nothing.
            if (steuerBerechnungMit2Personen && (!kundeSR.NaeherungsrechnungDurchSteuersatz()))            
            {
                BT_ErfassungsfeldInfo gruppeDatenKunde = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("SteuerdatenKunde", "Steuerdaten Kunde");
                gruppenEfi.Add(gruppeDatenKunde);
                SteuerBlockEfisHinzufuegen(kundeSR, gruppeDatenKunde);
                //Ehegatte vorbelegen, wenn Vorbelegung sonst angezeigt werden würde
                SetSteuerrechnungDesEhegattenAnhandKunde();
                BT_EhegatteFoerderungsberechtigt BT_EhegatteFoerderungsberechtigt = BT_EhegatteFoerderungsberechtigt.Create(LebenProdukt);
                // The eligibility is matched by its Text against Unmittelbar. Any other value, or
                // null, shows only the customer block under its heading.
                if ((BT_EhegatteFoerderungsberechtigt != null) && (BT_EhegatteFoerderungsberechtigt.Text == BT_EhegatteFoerderungsberechtigt.Unmittelbar.Text))
                {
                    BT_ErfassungsfeldInfo gruppeDatenEhegatte = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("SteuerdatenEhegatte", "Steuerdaten Ehegatte");
                    gruppenEfi.Add(gruppeDatenEhegatte);
                    SteuerBlockEfisHinzufuegen(ehegatteSR, gruppeDatenEhegatte);
                }
            }
            else
            {
                SteuerBlockEfisHinzufuegen(kundeSR, gruppenEfi);
            }
            return gruppenEfi;
        }

              
#endregion
        #region Versicherten-info

        /// <summary>
        /// Adds a person's income-based tax fields to the group, or nothing at all when that
        /// person's tax is approximated by rate.
        /// </summary>
        private void SteuerBlockEfisHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
        {
            if (!_person.NaeherungsrechnungDurchSteuersatz())
            {
                BT_BasisOF.BundeslandEfiHinzufuegen(_gruppe, _person, VoreinstellungenEfiListe);
                
                if (_person.NaeherungsrechnungDurchZve())
                {
                    decimal? zuVerst = _person.Einkommenssteuer.ZuVersteuerndesEinkommen;
                    // When the taxable-income route has no value yet, the defaults are seeded from
                    // the product's start year (null without a start date) for customer and
                    // spouse. The income is then computed, so the field opens prefilled.
                    if (!zuVerst.HasValue)
                    {
                        int? jahr = LebenProdukt.Beginn_DateTime != null ? (int?)LebenProdukt.Beginn_DateTime.Value.Year : null;
                        BT_ZulagenRechner.VorbelegungFuerSteuer(jahr, KundeZulagenRente, EhegatteZulagenRenteImPartnerVertrag);                        
                        new BT_SteuerRechner(Daten).CalcZve(_person);
                    }
                    BT_ErfassungsfeldInfo<decimal?> efiZve = BT_LebenEfiFactory.ZuVersteuerndesEinkommenEFI;
                    // The field becomes mandatory only when a tax view is wanted; otherwise it
                    // keeps the factory's setting.
                    if (IstSteuerlicheBetrachtungGewuenscht)
                    {
                        efiZve.PflichtFeld = true;
                    }
                    efiZve.AddTo(_gruppe, _person,
                                getWertPersonObj,
                                setWertPersonObj);
                }
                else
                {
                    // Leaving the taxable-income route clears both the flag and the stored income,
                    // so an old value does not feed later calculations.
                    _person.SetNaeherungsrechnungDurchZve(null);
                    _person.SetZuVersteuerndesEinkommen(null);
                }

                // The pension-expenses field is added whichever income route applies, as long as
                // no rate approximation is set.
                _gruppe.Add(GetVorsorgeAufwendungen(_person));
            }
        }


#endregion

        /// <summary>
        /// Adds in fixed order: coverage, surplus/investment, additional cover (only when
        /// available), top-up payments, then manual risk surcharges. The product passes by ref, so
        /// every later step uses whatever product an earlier call assigned.
        /// </summary>
        protected internal void AddGruppeHauptversicherung(BT_ErfassungsfeldInfo _gruppenEfi, BT_Produkt _lebenProdukt, bool _pruefen)
        {
            //Hauptversicherung
            _gruppenEfi.Add(GetGruppeVersicherungsschutz(ref _lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            _gruppenEfi.Add(GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungenEfiListe, _pruefen, false, false));
            //23.02.2016 hat die Gruppe Vertragsbausteine und diese nicht komplett
            BT_ErfassungsfeldInfo zusatzversicherungen = GetGruppeZusatzversicherungen(ref _lebenProdukt, _pruefen);
            if (zusatzversicherungen != null)
            {
                _gruppenEfi.Add(zusatzversicherungen);
            }
            //ZUZAHLUNGEN
            BT_ZuzahlungenOF zzOf = new BT_ZuzahlungenOF(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, this.PartnerListe, GetModul(TAA));
            _gruppenEfi.Add(zzOf.GetGruppeZuzahlungen(_pruefen));
            //Risikozuschläge
            FuegeGruppeManuellerRisikozuschlagHinzu(_lebenProdukt, VersichertePerson, _gruppenEfi, _pruefen);
        }

        protected internal BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(ref BT_Produkt _lebenProdukt, bool _pruefen)
        {
            // Returns null when the disability cover is not allowed for this product and customer,
            // or when no work-capacity option exists. The caller then skips the group.
            if (BuzErlaubtFuerErfassung(_lebenProdukt, KundeZulagenRente) &&
                _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, KundeZulagenRente).Any())
            {
                BT_ErfassungsfeldInfo gruppenEfi = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
                // In the partner's BL the group gets its own key, distinct from the customer's
                // group.
                if (IstPartnerBl)
                {
                    gruppenEfi.Schluessel = "GruppeZusaetzlicheAbsicherungPartner";
                }
                gruppenEfi.Add(GetGruppeAbsicherungArbeitskraft(KundeZulagenRente));
                return gruppenEfi;
            }
            return null;
        }

        /// <summary>
        /// Adds the mandatory specification-type combo box when the product offers choices. It is
        /// shown as information only for tax-optimised subsidies or the offset model.
        /// </summary>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            IEnumerable<BT_AuswahlEintrag<string>> bt_AuswahlEintrag = BT_VorgabeArtInfo.VorgabeListeLebenZulagenRente(_produkt);
            BT_ZulagenRente bt_ZulagenRente = _produkt.GetZulagenRenteHV();
            if (bt_AuswahlEintrag.Any())
            {
                BT_ErfassungsfeldInfo<string> vorgabeArtEFI = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("VorgabeArt", "Vorgabe", bt_AuswahlEintrag.ToList());
                if ((IstZulagenSteuerOptimiert) || bt_ZulagenRente.IstVerrechnungsmodell())
                {
                    vorgabeArtEFI.Kennzeichen = BT_Kennzeichen.Information;
                }
                // With no stored value, the first list entry's key serves as the default.
                vorgabeArtEFI.AddToMitRefLebenProdukt(_gruppe, ref _produkt,
                    getWertVersicherungsschutzObj,
                    bt_AuswahlEintrag.FirstOrDefault().Schluessel,
                    setWertInVersicherungsschutz);
            }
            else
            {
                // With an empty choice list no field is shown, and FuelleBipro is called with an
                // empty key for the product.
                BT_VorgabeArtInfo.FuelleBipro("", _produkt);
            }
        }
    }
}
