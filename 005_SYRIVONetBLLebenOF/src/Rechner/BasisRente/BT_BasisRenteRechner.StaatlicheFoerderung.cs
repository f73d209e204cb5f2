/*
 * Builds the screen output for a basic pension calculation and keeps product data consistent
 * before the calculation runs. It also derives tax-related premium figures through
 * BT_SteuerRechnerBasis. SteuerfinanziertenVorgabewertSetzen calls
 * SteuerfinanziertenBeitragErmitteln, writes the result into the stored default value and into the
 * entry field, and then raises that value to the tariff minimum.
 * ExpanderStaatlicheFoerderungBasisRente uses GrvAbzugBeruecksichtigen to decide both whether the
 * GRV row is shown and how the net sum is computed. PruefeFoerderfaehigenHoechstbeitragBasisRente
 * checks the default value against the ceiling from FoerderfaehigerHoechstbeitragBasisRente. All
 * of these read shared class state such as LebenProdukt, VersichertePerson, Daten and
 * IstSteuerlicheBetrachtungGewuenscht.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        #region Oberflächen-Ausgabe (Excel & Bildschirm-Ausgabe)

        /// <summary>
        /// Hintergrund =Kalkulation
        /// </summary>
        /// <returns></returns>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeKonzeptAusgabe()
        {
            // Items are appended in a fixed order, so the order of the Add and Baustein calls
            // below is the order of the returned sequence.
            List<BT_AusgabeObjekt> ausgabeListe = new List<BT_AusgabeObjekt>();

            // Product and main insurance are read once into locals, so every building block below
            // receives the same instances.
            BT_Produkt lebenProdukt = LebenProdukt;
            BT_Elementarprodukt lebenElementarProduktHV = LebenElementarProduktHV;

            // Precondition: LebenElementarProduktHV must be non-null, because it is dereferenced
            // here without a check.
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Jahresrente",
                lebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, default(BT_ST_Zahlungsweise)), 2, true));

            // The label is built from the desired payment mode of the main insurance. The amount
            // comes from the product-level gross premium for that payment mode. The label is
            // left-aligned and the value right-aligned.
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag " +
                BT_EnumToString.Zahlweise(lebenElementarProduktHV.GewuenschteZahlungsweise),
                BeitragBruttoGemaessZahlweise(lebenProdukt), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));

            BausteinBeitragNettoGemaessZahlweise(ausgabeListe, lebenProdukt);
            BausteinZVSBeitrag(ausgabeListe);
            BausteinDynamik(ausgabeListe, lebenElementarProduktHV);
            BausteinFuerOptimumGarant(ausgabeListe, lebenProdukt);
            // This is the same flag that gates ExpanderStaatlicheFoerderungBasisRente, whose tax
            // relief heading carries superscript 1. The footnote count 2 is passed only while that
            // legend is shown; otherwise the method's default applies.
            if (LegendeSteuerlicheAuswirkungenAnzeigen)
            {
                BausteinUeberschriftErleben(ausgabeListe, lebenProdukt, _fussNoteCount: 2);
            }
            else
            {
                BausteinUeberschriftErleben(ausgabeListe, lebenProdukt);
            }
            // Survivor pension and death benefit blocks come last, after the heading for the
            // survival case.
            BausteinHinterbliebenenRente(ausgabeListe, lebenProdukt);
            BausteinTodesfallleistung(ausgabeListe, lebenProdukt, lebenElementarProduktHV);
            return ausgabeListe;
        }

        #endregion

        #region Wertgruppe TodesfallschutzBasisRente

        /// <summary>
        /// Exposes the death cover option as its key and returns null when no option can be created
        /// from VerkaufsProdukt.
        /// </summary>
        public String TodesfallschutzBasisRente
        {
            get
            {
                BT_TodesfallschutzBasisRente todesfallschutz = BT_TodesfallschutzBasisRente.Create(VerkaufsProdukt);
                return (todesfallschutz == null) ? null : todesfallschutz.Schluessel;
            }
            set
            {
                // Each assignment stores the option first and then clears the co-insured person of
                // the main insurance. This happens for any value, even one equal to the current
                // option.
                BT_TodesfallschutzBasisRente.FuelleBipro(value, VerkaufsProdukt);
                LebenElementarProduktHV.SetMitVersichertePerson(String.Empty);
            }
        }

        #endregion

        #region Partherdaten (Ehegatte or Lebenspartner)

        /// <summary>
        /// Überprüfung(Prüfung auf Regel 53001052 und Korr.), ob Ehegatte bzw. Lebenspartner für Partnerbeziehung benoetigt wird
        /// </summary>
        /// <param name="_person"></param>
        public void PruefeObEhegatteBzwLebenspartnerVorhanden(BT_Person _person)
        {
            // A null person leaves all partner data unchanged.
            if (_person == null)
            {
                return;
            }
            // Only married persons or persons in a registered partnership are handled. For anyone
            // else an existing partner is neither created nor removed.
            if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
            {
                // A partner is created only when none exists, so repeated calls do not add a
                // second person.
                if (EhegatteBzwLebenspartner == null)
                {
                    TAA.ErstelleEhegattenOderLebenspartner(_person);
                    // The property is read again after creation, because the creation call may
                    // still leave it null.
                    if (EhegatteBzwLebenspartner != null)
                    {
                        // Die neue Person bekommt die PB der versicherten Person und auch den gleichen Familienstand
                        _person.SetPartnerBeziehungAbhängigVomFamilienstand(EhegatteBzwLebenspartner);
                        // The family status is copied after the partner relationship is set, so
                        // both persons end up with the same value.
                        EhegatteBzwLebenspartner.Familienstand = _person.Familienstand;
                    }
                }
            }
        }

        #endregion

        #region prüfen, ob AngebotPlus

        protected List<IBT_Meldung> AngebotPlusNotwendig()
        {
            // The list stays empty unless the risk and fund finder preset is active.
            List<IBT_Meldung> meldungsListe = new List<IBT_Meldung>();

            if (Voreinstellungsdaten.RisikoUndFondsfinder == true)
            {
                // The message quotes the field's display text, so it names the field as the user
                // sees it.
                String efiText = BT_LebenEfiFactory.VoreinstellungRisikoklassenFondsfinderEfi.AnzeigeText;

                //  AngebotPlus ist notwendig.
                meldungsListe.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.AngefordertDurchInputValidierung,
                    "Das Feld \"" + efiText + "\" ist aktiv. Daher ist nur der Einstieg mit AngebotPlus möglich."));
                // Besides the error message, the calculation mode is switched to expert for TAA.
                // Both effects happen together.
                SetzeBerechnungsmodusAufExperte(TAA);
            }

           // Called in every case, even with an empty list or the single error added above.
           MehrereMeldungenZuEinerMeldungUmwandeln(meldungsListe);

            return meldungsListe;
        }

        #endregion

        #region Aktionen vor der Rechnung

        public override void AktionenVorRechnung()
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            // Each of the three early returns also skips base.AktionenVorRechnung. Base
            // pre-calculation steps therefore run only when product, main insurance and insured
            // person all exist.
            if (lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt lebenElementarProduktHV = lebenProdukt.GetHauptVersicherung();
            if (lebenElementarProduktHV == null)
            {
                return;
            }
            BT_Person versichertePerson = VersichertePerson;
            if (versichertePerson == null)
            {
                return;
            }
            // Vorgabeart ermitteln
            BT_VorgabeArtInfo vorgabeArtInfo = BT_VorgabeArtInfo.Create(lebenProdukt);
            if (vorgabeArtInfo != null)
            {
                // When the preset type is BURente, the stored default value is cleared to null.
                if (vorgabeArtInfo.Schluessel == BT_VorgabeArtInfo.BURente.Schluessel)
                {
                    BT_Vorgabewert.SetVorgabeWert(null, lebenProdukt);
                }
            }

            // For concept tariffs, the surplus use before benefit is reset to null.
            if (lebenElementarProduktHV.IstKonzeptTarif())
            {
                lebenElementarProduktHV.UeberschussverwendungVorLeistung = null;
            }

            // Sonderregel für die BR
            BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = lebenProdukt.GetBeitragsbefreiung(versichertePerson);
            // Only the premium waiver linked to the insured person is adjusted. If there is none,
            // the step is skipped.
            if (arbeitskraftAbsicherung != null)
            {
                // Diese Sonderregel kann nur nach der Rechnung stattfinden (durchgeführt als Vorrechnung auch nach der Rechnung)
                if (arbeitskraftAbsicherung.UeberschussverwendungVorLeistung == null ||
                    arbeitskraftAbsicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    // Example: null or Bonusrente_10 becomes Beitragsverrechnung_08. Any other
                    // surplus use is kept.
                    arbeitskraftAbsicherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                }
            }
            // The base step runs last, so it sees the values adjusted above.
            base.AktionenVorRechnung();
        }

        #endregion

        /// <summary>
        ///     Das ist der Beurgerliche Beitrag, der nötig ist, damit man nach Steuerliche Betrachung
        ///     auf den gewünschter Vertragswert kommt
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        private decimal? SteuerfinanziertenBeitragErmitteln(BT_Person _person, BT_Produkt _lebenProdukt, BT_SteuerRechnerBasis _steuerRechnerBasis)
        {
                // Any exception is logged and ends in null, the same result as missing input.
                // Callers cannot tell the two apart.
                try
                {
                    if ((_lebenProdukt == null) || (_person == null))
                    {
                        return null;
                    }

                    // Without a requested tax view, no tax-financed premium is computed.
                    if (!IstSteuerlicheBetrachtungGewuenscht)
                    {
                        return null;
                    }

                    // Birth date, occupation, annual gross income and family status are all
                    // required. If any one is missing, the result is null.
                    if ((_person.Geburtsdatum == null)
                        || (_person.Berufstaetigkeit == null)
                        || ((_person.HatJahresBruttoeinkommen() == false) || (_person.Familienstand == null)))
                    {
                        return null;
                    }
                    BT_Elementarprodukt lebenHv = _lebenProdukt.GetHauptVersicherung();
                    if (lebenHv != null)
                    {
                        // The end age of the main insurance is synchronised before the tax
                        // calculation. If there is no main insurance, this step is skipped but the
                        // calculation still runs.
                        AktualisiereEndalterDerHV(lebenHv.Endalter, _lebenProdukt);
                    }

                    // min only receives the out value. It is discarded, and only the premium is
                    // returned.
                    decimal min = 0.0m;
                    decimal? resBeitrag = _steuerRechnerBasis.CalcBeitragSteuerFinBasisRente(_lebenProdukt.ID, out min);

                    return resBeitrag;

                }
                catch (Exception ex)
                {
                    Log4BT.Fehler(BT_LogBereich.Applikation, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                }

                return null;
        }


        private void SteuerfinanziertenVorgabewertSetzen(BT_ErfassungsfeldInfo<decimal?> _vorgabeWertEfi)
        {

            // The tax-financed premium is computed only for a tax-financed basis pension outside
            // the preset mode. The minimum check further down runs in every case.
            if (IstSteuerfinanzierteBasisRente && !IstVoreinstellungBl)
            {
                try
                {

                    // A fresh calculator is built from Daten and initialised with the contract
                    // start before SteuerfinanziertenBeitragErmitteln uses it.
                    BT_SteuerRechnerBasis rechnerBasis = new BT_SteuerRechnerBasis(Daten);
                    rechnerBasis.VorbelegungKorrekturBasisRechner(LebenProdukt.Beginn_DateTime);

                    decimal? resBeitrag = SteuerfinanziertenBeitragErmitteln(VersichertePerson, LebenProdukt, rechnerBasis);

                    // The result, which may be null, goes into the stored default value and into
                    // both the standard and the current value of the field. A null result clears
                    // all three.
                    BT_Vorgabewert.SetVorgabeWert(resBeitrag, LebenProdukt);
                    _vorgabeWertEfi.StandardWert = _vorgabeWertEfi.Wert = resBeitrag;
                }
                catch (Exception ex)
                {
                    // After logging, execution continues with the minimum check below.
                    Log4BT.Fehler(BT_LogBereich.Applikation, ex,
                        "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                }
            }

            // The default value is read back after the possible update above, so the check uses
            // the newest stored value.
            decimal? vorgabeWertAnfangsWert = BT_Vorgabewert.GetVorgabeWert(LebenProdukt);

            BT_Vorgabewert vorgabewert = new BT_Vorgabewert(LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            //Sonderregel ohne Goldfaktor, da eine Profilveränderung angezeigt wird
            //ansonsten wird ein MinBetrag angezeigt, der zu diesem Produkt gar nicht möglich ist
            //Das geht nur, wenn Wert = Min ist
            if (vorgabeWertAnfangsWert <= vorgabewert.MinWert)
            {
                BT_Vorgabewert.SetVorgabeWert(vorgabewert.MinWert, LebenProdukt);
                _vorgabeWertEfi.StandardWert = _vorgabeWertEfi.Wert = vorgabewert.MinWert;
            }
        }

        /// <summary>
        /// Erzeugung der Ausgabe
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_ExpanderObjekt ExpanderStaatlicheFoerderungBasisRente(BT_Produkt _lebenProdukt)
        {
            // Returns null when the tax legend is not shown, so callers must handle a missing
            // expander.
            if (LegendeSteuerlicheAuswirkungenAnzeigen)
            {
                BT_SteuerRechnerBasis steuerRechnerBasis = new BT_SteuerRechnerBasis(Daten);
                // The Erg values read below are filled by this call for the product ID.
                steuerRechnerBasis.BelegeErgebnis(_lebenProdukt.ID);

                //Es wird mit dem Wert aus der Datenbank gerechnet, so das Änderungen beim Beitragstausch nicht einfließen
                BT_ExpanderObjekt expanderObjekt = new BT_ExpanderObjekt();

                expanderObjekt.AnzeigeText = "Staatliche Förderung in EUR";
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

                // Row order: total premium, separator, tax relief heading with footnote 1,
                // optional GRV row, basis pension row, net amount, then the tax effects block.
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitragsaufwand über die gesamte Laufzeit", steuerRechnerBasis.ErgBeitragsSumme, false));
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Steuerentlastung " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")"));

                //Berufliche Stellung des Kunden
                var beruflicheStellungVP = BT_BerufsstandInfo.Create(VersichertePerson);

                // One decision drives both the optional GRV row and the net sum, which keeps the
                // shown rows and the total consistent.
                bool grvAbzugBeruecksichtigen = GrvAbzugBeruecksichtigen(_lebenProdukt, beruflicheStellungVP);
                if (grvAbzugBeruecksichtigen)
                {
                   expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                   //Die Version mti Angestellt soll nur für Angestellte kommen, Sebstständige sehen den stadndard Text
                   if (VersichertePerson.IstAngestellt())
                   {
                     expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("- aus GRV",
                         steuerRechnerBasis.ErgSteuerSparGrvSumme));
                    }
                    else
                   {
                     expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("- aus GRV bzw. Versorgungswerk",
                         steuerRechnerBasis.ErgSteuerSparGrvSumme));
                   }
               }

                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("- aus Basisrente",
                    steuerRechnerBasis.ErgSteuerSparBasisRenteSumme));

                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

                // The net sum includes the GRV deduction only when grvAbzugBeruecksichtigen is
                // true, and it is formatted as text with two decimals.
                var nettoSum = BT_AllgemeineFunktionen.KonvertToString(
                    steuerRechnerBasis.GetErgNettoBeitragSumme(grvAbzugBeruecksichtigen), 2);
                // A single premium gets the short label. Regular premiums get the label that
                // refers to the whole term.
                if (_lebenProdukt.IstEinmalbeitrag())
                {
                    expanderObjekt.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1FettNormal("Nettoaufwand", string.Empty, nettoSum, false, false, true));
                }
                else
                {
                    expanderObjekt.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1FettNormal("Nettoaufwand über gesamte Laufzeit",
                            string.Empty, nettoSum, false, false, true));
                }

                // Die Beurgerliche Beitrag kann im DB nach ein Tarifwechsel wechseln, darum die Darstellung hier in der Ausgabe
                BausteinSteuerlicheAuswirkungen(expanderObjekt.KindAusgabeObjekte);
                return expanderObjekt;
            }
            return null;
        }

        /// <summary>
        /// Todesfallleistung
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenElementarProduktHV"></param>        
        public void BausteinBasisRenteTodesfallleistung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _lebenElementarProduktHV)
        {
            // The block is shown when there is a death benefit and the product is not a
            // double-invest immediate annuity, or when it is a Vorteilsrente. A Vorteilsrente
            // shows it even without a death benefit.
            if ((_lebenElementarProduktHV.HatTodesfallleistung() && (!_lebenElementarProduktHV.IstDoppelInvestSofortRente())) || _lebenElementarProduktHV.IstVorteilsRente())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Todesfallleistung:"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Der vorhandene Vertragswert wird in eine Hinterbliebenenrente umgerechnet."));
            }
        }

        /// <summary>
        /// Risikotarif
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public void BausteinBasisRenteRisikotarif(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            // The guards below limit this block to products whose main insurance is a basis
            // pension.
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt lebenElementarProduktHV = _lebenProdukt.GetHauptVersicherung();
            if (lebenElementarProduktHV == null)
            {
                return;
            }
            if (!lebenElementarProduktHV.IstBasisRente())
            {
                return;
            }

            BT_Elementarprodukt mitzuEhePers = LebenElementarproduktZweiteHV;
            BT_Produkt mitzuEhePers_LebenProdukt = LebenProduktMitZweiterHV;
            // Only the second main insurance element is checked. The product holding it is passed
            // on to the tariff label call without its own null check.
            if (mitzuEhePers == null)
            {
                return;
            }
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("für Beitragsrückgewähr", " " + GetTarifBezeichnungFuerBildschirmausgabeMitStufe(mitzuEhePers_LebenProdukt) + " zusätzlich"));

            // The note about civil servants appears only for Nbl products whose main insurance
            // payment mode is not Halbjaehrlich_2.
            if (_lebenProdukt.IstNbl())
            {
                if (lebenElementarProduktHV.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Halbjaehrlich_2)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Nur für Beamte und Öffentl. Dienst versicherbar", string.Empty));
                }
            }
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // A single premium shows one premium row and returns early. The death-during-deferral
            // rows below therefore appear only for regular premiums.
            if (lebenElementarProduktHV.IstEinmalbeitrag())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag einmalig", mitzuEhePers.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)[0] + ""));
                return;
            }
            else
            {
                // The label uses the second element's own payment mode, not the desired mode of
                // the main insurance. If the premium list is empty, the text NULL is shown.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag " + BT_EnumToString.Zahlweise(mitzuEhePers.GetZahlweise()),
                    (mitzuEhePers.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Count > 0)
                        ? mitzuEhePers.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)[0] + ""
                        : "NULL", true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
                // The net amount to be paid follows the gross row and also falls back to the text
                // NULL when no value exists.
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("zu zahlender Beitrag",
                    (mitzuEhePers.GetBeitrag(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02).Count > 0)
                        ? mitzuEhePers.GetBeitrag(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)[0] + ""
                        : "NULL", true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
            }
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod während der Aufschubdauer"));
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // The guaranteed death benefit of the second element is shown per contribution year.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("pro Beitragsjahr",
                mitzuEhePers.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung)));

        }

        /// <summary>
        /// Graw Abzug beruecksichtigen
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_beruflicheStellungVP"></param>
        /// <returns></returns>
        public bool GrvAbzugBeruecksichtigen(BT_Produkt _lebenProdukt, BT_BerufsstandInfo _beruflicheStellungVP)
        {
            // False results: null product, no main insurance, not tax-financed, payment mode
            // Halbjaehrlich_2, or a null professional status.
            if (_lebenProdukt == null)
            {
                return false;
            }
            BT_Elementarprodukt lebenElementarProduktHV = _lebenProdukt.GetHauptVersicherung();
            // VersichertePerson is read before the main insurance check, so it must be non-null
            // even on paths that later return false.
            var isAngestellt = VersichertePerson.IstAngestellt();
            if (lebenElementarProduktHV == null)
            {
                return false;
            }
            if (lebenElementarProduktHV.IstSteuerfinanzierteBasisRente())
            {
                if (_lebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Halbjaehrlich_2)
                {
                    if ( _beruflicheStellungVP != null)
                    {
                        // Example: an employee with a tax-financed basis pension and a
                        // non-half-yearly payment mode gets true whatever the status key is, as
                        // long as the status object is non-null.
                        if (((_beruflicheStellungVP.Schluessel == BT_BerufsstandInfo.SelbststaendigerGrvPflichtig.Schluessel) ||
                            (_beruflicheStellungVP.Schluessel == BT_BerufsstandInfo.SelbststaendigerVersorgungswerk.Schluessel)) || isAngestellt)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public IBT_Meldung PruefeFoerderfaehigenHoechstbeitragBasisRente(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            // The ceiling and the default value are both read before the preset type check, but
            // they are compared only for gross premium presets.
            decimal? foerderFaehigerHoechstbeitragBasisRente = FoerderfaehigerHoechstbeitragBasisRente(_lebenProdukt);
            decimal? vorgabeWert = BT_Vorgabewert.GetVorgabeWert(_lebenProdukt);
            if (VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Text)
            {
                // All three conditions must hold, and a null on either side makes the lifted
                // comparisons false. Example: a ceiling of 2000 with a value of 2500 yields the
                // error. A ceiling of 0 or a value of 0 yields no message.
                if ((foerderFaehigerHoechstbeitragBasisRente > 0) && (vorgabeWert > 0) && (vorgabeWert > foerderFaehigerHoechstbeitragBasisRente))
                {
                    // {0:n} formats the ceiling using the number format of the current culture.
                    string meldungsText = String.Format("Der Beitrag überschreitet den förderfähigen Höchstbeitrag von {0:n} EUR.", foerderFaehigerHoechstbeitragBasisRente);
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.AngefordertDurchInputValidierung, meldungsText);
                }
            }
            return null;
        }

        public decimal? FoerderfaehigerHoechstbeitragBasisRente(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }
            // Without a tax view the result is null. With one, it is a number that stays 0 when no
            // income exists or the start date or payment mode is missing.
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                BT_SteuerRechnerBasis steuerRechner = new BT_SteuerRechnerBasis(Daten);

                decimal foerderFaehigerHoechstbeitragBasisRente = 0m;

                BT_Person ehegatteBzwLebenspartner = EhegatteBzwLebenspartner;
                BT_Person kunde = KundeAlsPerson;
                // A partner with income takes precedence and uses MaxBasisBeitrag. A partner
                // without income falls through to the customer branch, which uses the limit
                // without a partner.
                if ((ehegatteBzwLebenspartner != null) && (ehegatteBzwLebenspartner.Einkommen.Count > 0))
                {
                    if (_lebenProdukt.Beginn_DateTime.HasValue)
                    {
                        if (_lebenProdukt.GewuenschteZahlungsweise != null)
                        {
                            // The calendar year of the contract start and the desired payment mode
                            // select the ceiling.
                            foerderFaehigerHoechstbeitragBasisRente = steuerRechner.MaxBasisBeitrag(_lebenProdukt.GewuenschteZahlungsweise.Value,
                                                                                    _lebenProdukt.Beginn_DateTime.Value.Year);
                        }
                    }
                }
                else if ((kunde != null) && (kunde.Einkommen.Count > 0))
                {
                    if (_lebenProdukt.Beginn_DateTime.HasValue)
                    {
                        if (_lebenProdukt.GewuenschteZahlungsweise != null)
                        {
                            foerderFaehigerHoechstbeitragBasisRente = steuerRechner.MaxBasisBeitragOhnePartner(_lebenProdukt.GewuenschteZahlungsweise.Value,
                                                                                    _lebenProdukt.Beginn_DateTime.Value.Year);
                        }
                    }
                }

                // A returned 0 means no ceiling was determined.
                // PruefeFoerderfaehigenHoechstbeitragBasisRente then reports nothing, because it
                // requires a value above 0.
                return foerderFaehigerHoechstbeitragBasisRente;
            }
            return null;
        }
    }
}
