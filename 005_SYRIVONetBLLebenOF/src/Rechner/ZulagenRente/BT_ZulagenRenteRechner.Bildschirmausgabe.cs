/*
 * Builds the screen output for the subsidised pension calculator. The tab-based
 * ErzeugeBildschirmausgabe puts header rows, a state-subsidy table, the base class's output, and
 * the contribution and broker expanders into one list, and pairs it with field infos that carry
 * validation messages. When a partner contract exists, the partner calculator in BLPartnerVertrag
 * builds its own output. That output is appended, and its messages get a spouse or civil-partner
 * prefix. Private helpers add the customer/partner heading, the 'bei Erleben' heading with its
 * growth rate, the disability-pension block and a consultation-form group inserted into the
 * capture fields. Messages are saved first for the partner calculator, because the method clears
 * Meldungen for every tab except Kundenprofil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region private
        /// <summary>
        /// Fügt die Fehler aufgrund der Prüfung hinzu
        /// </summary>
        /// <param name="_erfassungsinfos">Fehler</param>
        /// <param name="_pruefen">Gibt an, ob geprüft werden muss</param>
        /// <param name="_person">Gibt die BT_Person zurück</param>
        private void FuegtBeratungsbogenFuerAntragHinzu(List<BT_ErfassungsfeldInfo> _erfassungsinfos, bool _pruefen, BT_Person _person)
        {
            // Runs only when the first capture info exists, has at least two children (Count - 1 >
            // 0) and the consultation-form flag equals true; otherwise the list is left untouched.
            if (_erfassungsinfos.FirstOrDefault() != null && _erfassungsinfos.FirstOrDefault().KindInfos.Count - 1 > 0 && Daten.BeratungsbogenJN == true)
            {
                // Obsolete recommendation reasons are removed from this product, and from the
                // partner product when a partner calculator exists, before the consultation result
                // is built.
                LoescheNichtMehrVerwendeteGrundProEmpfehlungen(LebenProdukt);
                if (BLPartnerVertrag != null)
                    BLPartnerVertrag.LoescheNichtMehrVerwendeteGrundProEmpfehlungen(BLPartnerVertrag.LebenProdukt);

                // One group object from the factory is filled by whichever calculator handles the
                // person, then relabelled and inserted below.
                var efiGruppeAngebotMitBeratungsbogenEfi = BT_LebenEfiFactory.GruppeAngebotMitBeratungsbogenEfi;
                // When the given person is the spouse held in the partner contract, the partner
                // calculator builds the result for its own customer rather than for _person; every
                // other case, including a null person, uses this calculator.
                if (EhegatteZulagenRenteImPartnerVertrag != null && _person != null && EhegatteZulagenRenteImPartnerVertrag.PartnerID == _person.PartnerID && BLPartnerVertrag != null)
                {
                        var kunde = BLPartnerVertrag.KundeZulagenRente;
                        BLPartnerVertrag.GetBeratungsergebnisFuerKundeEhegatte(efiGruppeAngebotMitBeratungsbogenEfi, kunde, true, true);
                }
                else
                {
                    GetBeratungsergebnisFuerKundeEhegatte(efiGruppeAngebotMitBeratungsbogenEfi, _person,false,true);
                }

                if (efiGruppeAngebotMitBeratungsbogenEfi != null)
                {
                    // Display text and key are set after filling, so the group always shows as
                    // 'Beratungsbogen' with key 'GruppeBeratungsbogen'.
                    efiGruppeAngebotMitBeratungsbogenEfi.AnzeigeText = "Beratungsbogen";
                    efiGruppeAngebotMitBeratungsbogenEfi.Schluessel = "GruppeBeratungsbogen";
                    // Inserted before the last child: with children [A, B, C] the index is 3 - 1 =
                    // 2, giving [A, B, group, C]; the result of SetPflichtfeldUndBedingungen with
                    // _pruefen is what gets inserted.
                    _erfassungsinfos.FirstOrDefault().KindInfos.Insert(_erfassungsinfos.FirstOrDefault().KindInfos.Count - 1, SetPflichtfeldUndBedingungen(efiGruppeAngebotMitBeratungsbogenEfi, _pruefen));
                }
            }
        }

        /// <summary>
        /// Erstellung der Bildschirmausgabe (Überschrift) für Kunde und Ehegatte
        /// </summary>
        /// <param name="_lebenProdukt">BLPartnerVertrag.LebenProdukt</param>
        /// <param name="_kurzAusgabe">Kurzausgabe</param>
        private void KopfBildschirmausgabeFuerKundeUndEhegatte(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Row order is expander heading, customer tariff line, optional partner tariff line,
            // then the placeholder.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("ZulagenRente"));

            BausteinTarifbezeichnung(_kurzAusgabe, _lebenProdukt, "Kunde: ", true);

            // The partner line appears only when both the partner calculator and its product
            // exist; a registered partnership of the customer switches the label from 'Ehegatte: '
            // to 'Lebenspartner: '.
            if (BLPartnerVertrag != null && BLPartnerVertrag.LebenProdukt != null)
            {
                string meldungString = "Ehegatte: ";
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                    meldungString = "Lebenspartner: ";
                BLPartnerVertrag.BausteinTarifbezeichnung(_kurzAusgabe, BLPartnerVertrag.LebenProdukt, meldungString, true);
            }
            // An empty placeholder with ID 'Risikopruefung' marks the position after the tariff
            // lines; this method puts no content into it.
            var platzhalterObjekt = new BT_PlatzhalterObjekt { ID = "Risikopruefung" };
            _kurzAusgabe.Add(platzhalterObjekt);
        }

        /// <summary>
        /// Liefert den Expander
        /// </summary>
        /// <param name="_hv">BT_Elementarprodukt</param>
        /// <returns>Gibt den Expander zurück</returns>
        protected BT_ExpanderObjekt ExpanderStaatlicheFoerderungZulagenRente(BT_Elementarprodukt _hv)
        {
            // Returns null for the partner calculator, and also when neither the tax view is
            // wanted nor the compact calculator is used.
            if (!IstPartnerBl)
            {
                if (IstSteuerlicheBetrachtungGewuenscht || TAA.IstKompaktRechner())
                {
                    // The year comes from the main insurance's start date; if that date is
                    // missing, both calls below pass null and the column heading becomes 'in '
                    // with no year.
                    int? jahr = null;
                    if (_hv.Beginn_DateTime.HasValue)
                        jahr = _hv.Beginn_DateTime.Value.Year;
                    var zulagenRechner = new BT_ZulagenRechner(TAA);
                    decimal grzGrund = 0;
                    decimal grzBonus = 0;
                    decimal eigenbeitragGrundLaufend = 0;
                    decimal eigenbeitragBonusLaufend = 0;
                    decimal? steuerersparnisLaufend;
                    decimal? zulagenFoerderungProzentLaufend;
                    // First call: values for the start year, written into the ...Laufend variables
                    // and shown in the year column.
                    zulagenRechner.GetZulagenWerte(jahr, LebenProdukt.ID, out grzGrund, out grzBonus, out eigenbeitragGrundLaufend, out eigenbeitragBonusLaufend, out steuerersparnisLaufend, out zulagenFoerderungProzentLaufend);

                    decimal grzGrundEinmal = 0;
                    decimal grzBonusEinmal = 0;
                    decimal eigenbeitragGrundEinmal = 0;
                    decimal eigenbeitragBonusEinmal = 0;
                    decimal? steuerersparnisEinmal;
                    decimal? zulagenFoerderungProzentEinmal;
                    // Second call passes null as the year; its results fill the ...Einmal
                    // variables shown in the 'Gesamt' column.
                    zulagenRechner.GetZulagenWerte(null, LebenProdukt.ID, out grzGrundEinmal, out grzBonusEinmal, out eigenbeitragGrundEinmal, out eigenbeitragBonusEinmal, out steuerersparnisEinmal, out zulagenFoerderungProzentEinmal);

                    var expanderZulagenRente = new BT_ExpanderObjekt
                    {
                        AnzeigeText = "Staatliche Förderung in EUR",
                    };
                    // Three columns: an empty label cell, the year column and 'Gesamt'.
                    expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3OhneEUR(string.Empty, string.Format("in {0}", jahr), "Gesamt"));
                    expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

                    // Each sum adds the Grund and Bonus parts of one call, e.g. own contributions
                    // 100 + 60 give 160 in the year column.
                    var eigenbeitragLaufend = eigenbeitragGrundLaufend + eigenbeitragBonusLaufend;
                    var eigenbeitragEinmal = eigenbeitragGrundEinmal + eigenbeitragBonusEinmal;
                    expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3("Eigenbeitrag", eigenbeitragLaufend, eigenbeitragEinmal, false));

                    expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                    // grundLaufendUndEinmal holds the year-call allowances and
                    // bonusLaufendUndEinmal the null-year allowances; together they fill the two
                    // columns of the 'Zulagen' row.
                    var grundLaufendUndEinmal = grzGrund + grzBonus;
                    var bonusLaufendUndEinmal = grzGrundEinmal + grzBonusEinmal;
                    expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3("Zulagen", grundLaufendUndEinmal, bonusLaufendUndEinmal, false));

                    // Tax rows need both a tax saving for the year and the tax view itself; with
                    // only the compact calculator the table ends after 'Zulagen'.
                    if (steuerersparnisLaufend.HasValue && IstSteuerlicheBetrachtungGewuenscht)
                    {
                        expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3("Steuerersparnis", steuerersparnisLaufend, steuerersparnisEinmal, false));
                        expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                        // Adding a decimal to a decimal? gives a decimal?: allowances 475 plus tax
                        // saving 200 give 675, while a null one-time tax saving makes the 'Gesamt'
                        // sum null.
                        var fördersumme = grundLaufendUndEinmal + steuerersparnisLaufend;
                        var fördersummeEinmal = bonusLaufendUndEinmal + steuerersparnisEinmal;
                        expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("Fördersumme gesamt", fördersumme, fördersummeEinmal, false));
                        // The percentages are passed through exactly as the zulagen calculator
                        // returned them.
                        expanderZulagenRente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("Förderung in % ", zulagenFoerderungProzentLaufend, zulagenFoerderungProzentEinmal, false));
                    }
                    return expanderZulagenRente;
                }
            }
            return null;
        }

        /// <summary>
        /// Fügt die Über-Schrift bei "Erleben" hinzu
        /// </summary>
        /// <param name="_ausgabeListe">Ausgabeliste</param>
        /// <param name="_lebenProdukt">BLPartnerVertrag.LebenProdukt</param>
        private void BausteinUeberschriftBeiErleben(List<BT_AusgabeObjekt> _ausgabeListe,
            BT_Produkt _lebenProdukt)
        {
            // The main insurance drives both the growth rate and the choice of footnote below.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            // A blank line and the Optimum Garant block come before the heading.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            //Leistung für Optimum Garant
            BausteinFuerOptimumGarant(_ausgabeListe, _lebenProdukt);

            //Über-Schrift für Erleben
            string ueberschriftErleben = " mit Wertsteigerung ";
            // The growth rate is cast to int?, so a fractional rate loses its fraction (2.5 would
            // show as 2); a null rate leaves ' mit Wertsteigerung  %'.
            var wertsteigerung = (int?)BT_WertsteigerungInfo.Wertsteigerung(hv);
            ueberschriftErleben += wertsteigerung + " %";
            //hochgestellt '1'
            if (hv.IstDynamischeUeberschussrente_H() || hv.IstTeildynamischeBonusrente_I())
            {
                ueberschriftErleben += " " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
            }
            else if (hv.IstInvestmentorientierteRente_R())
            {
                // Investment-oriented pensions get 'vor Rentenbeginn' before the marker; any other
                // kind of main insurance gets no marker.
                ueberschriftErleben += " vor Rentenbeginn " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
            }
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", ueberschriftErleben));
        }

        /// <summary>
        /// Fügt den Bausteine für Zulagenrente im Risk as Retirement
        /// </summary>
        /// <param name="_ausgabeListe">Klasse BT_AusgabeObjekt</param>
        public void BausteinZulagenRenteRR(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            BT_Person vp = VersichertePerson;

            // Only the first capability protection for the insured person is shown; with none,
            // nothing at all is added.
            BT_ArbeitskraftAbsicherung aa = lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, vp).FirstOrDefault();
            if (aa != null)
            {
                string ueberschrift;
                // A Dienstunfaehigkeit value of true selects the combined occupational/service
                // heading; false or null gives the occupational one.
                if (aa.Dienstunfaehigkeit == true)
                    ueberschrift = "bei Berufs-/Dienstunfähigkeit";
                else
                {
                    ueberschrift = "bei Berufsunfähigkeit ";
                }
                // Starts as null; += on a null string yields just the right operand, so the first
                // append gives '(mit Wartezeit ' or '(ohne Wartezeit '.
                string ueberschriftZusatz = null;

                // mit/ ohne Wartezeit-Anzeige
                if (lebenProdukt.GetEinfacheGesundheitsfragenGewuenscht())
                    ueberschriftZusatz += "(mit Wartezeit ";
                else
                    ueberschriftZusatz += "(ohne Wartezeit ";

                // Tarifbezeichnung
                if (aa.Auspraegung != null && aa.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                {
                    // For the comfort variant the tariff name goes inside the brackets, e.g.
                    // '(ohne Wartezeit Comfort - Schutz) '; the L_WelsazaTarifbezeichnung right
                    // switches the name to 'business plus'.
                    string komfortBU = "Comfort - Schutz";
                    if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    {
                        komfortBU = "business plus";
                    }

                    // The comfort variant closes the parenthesis after its tariff name.
                    ueberschriftZusatz += komfortBU + ") ";
                }
                else
                    ueberschriftZusatz = ueberschriftZusatz.TrimEnd() + ") ";
                // For other variants the trailing space was trimmed before ')' above, giving '(mit
                // Wartezeit) '; a blank line then precedes the heading.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(ueberschrift, ueberschriftZusatz));

                // A separate waiting-period line appears only for a positive number of years, e.g.
                // 'Wartezeit 3 Jahre'.
                if (aa.Wartezeit != null && aa.Wartezeit.LaufzeitJahre != null && aa.Wartezeit.LaufzeitJahre > 0)
                {
                    var wartezeitUeberschrift = string.Format("Wartezeit {0} Jahre", aa.Wartezeit.LaufzeitJahre);
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(wartezeitUeberschrift));
                }

                // With an end age the label reads e.g. 'monatliche Rente bis Alter 67'; without
                // one it ends at 'Alter'.
                string text = "monatliche Rente bis Alter";
                if (aa.Endalter != null)
                { text = string.Format("{0} {1}", text, aa.Endalter.Value); }
                // The guaranteed pension is requested for monthly payment, matching the
                // 'monatliche Rente' label.
                var wert = aa.GetVersicherungssummeOderLeistungWert(
                BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                BT_ST_Zahlungsweise.Monatlich_8);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(text, wert, 2, true));

                // A bonus pension row follows only when the protection has one; the value block
                // for the start of cover closes the section.
                if (aa.HatBonusRente())
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("+ Bonusrente", Bonusrente(aa), true));
                }
                BausteinWertIhrerAbsicherungBeiBeginn(_ausgabeListe, aa);


            }
        }

        /// <summary>
        /// Gibt die Bildschirmausgaben aus
        /// </summary>
        /// <param name="_tabSchluessel">Tab-Schlüssel</param>
        /// <returns>Liefert die Ausgaben und die Prüffehler zurück</returns>
        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // Saved only for the partner calculator and before Meldungen is cleared below, so its
            // earlier customer-profile messages survive and can be returned as field infos.
            BT_List<IBT_Meldung> savedMeldungen = null;

            // Kunden-Profil-Fehler (aus der Vorgängeklasse) sichern, da der Umsetzungsassistent die Methode immer neu aufruft 
            // -> anschliessend wieder zuweisen, da Meldungen sonst verloren gehen würden
            if (IstPartnerBl)
            {
                savedMeldungen = new BT_List<IBT_Meldung>();
                savedMeldungen.AddRange(Meldungen);
            }

            // The customer-profile tab is handed entirely to the base class and keeps Meldungen;
            // every other tab starts with an empty message list.
            if (_tabSchluessel == "Kundenprofil")
            {
                return base.ErzeugeBildschirmausgabe(_tabSchluessel);
            }
            else
            {
                Meldungen?.Clear();
            }

            //return-Stuktur
            var kurzAusgabe = new List<BT_AusgabeObjekt>();

            BT_Produkt lebenProdukt = LebenProdukt;
            // The main insurance is needed by the state-subsidy expander in the first and third
            // branches.
            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();

            //Kunde und Ehegatte
            if (!VertragFuerPartnerVorhanden && !IstPartnerBl)
            {

                // Single contract without partner: the header comes first, then the base run that
                // produces output and validation messages.
                KopfBildschirmausgabe(lebenProdukt, kurzAusgabe);

                // Prüffehler
                var ausgabeMeldungen = base.ErzeugeBildschirmausgabe(_tabSchluessel);
                // staatliche Förderung
                var expanderStaatlicheFoerderung = ExpanderStaatlicheFoerderungZulagenRente(hv);
                // The subsidy expander is added before the base class's output objects, so it
                // appears right after the header.
                if (expanderStaatlicheFoerderung != null)
                    kurzAusgabe.Add(expanderStaatlicheFoerderung);

                if (ausgabeMeldungen != null && ausgabeMeldungen.Item1 != null && ausgabeMeldungen.Item1.Count() > 0)
                {
                    kurzAusgabe.AddRange(ausgabeMeldungen.Item1);
                }
                ExpanderBeitragszusammensetzung(TAA, kurzAusgabe);
                ExpanderVermittlerInfo(TAA, kurzAusgabe);
                // A null base result gives (null, null) even though header rows were built;
                // otherwise the base field infos are returned unchanged.
                if (ausgabeMeldungen != null && kurzAusgabe.Count > 0)
                {
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(kurzAusgabe, ausgabeMeldungen.Item2);
                }
                else
                {
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, null);
                }
            }
            else if (!VertragFuerPartnerVorhanden && IstPartnerBl)
            {
                // Partner calculator without its own partner contract: the base output is passed
                // through and the saved messages are added as field infos.
                var ausgabeMeldungen = base.ErzeugeBildschirmausgabe(_tabSchluessel);
                if (ausgabeMeldungen != null)
                {
                    var meldungenAlsEFI = new List<BT_ErfassungsfeldInfo>();
                    if (savedMeldungen != null)
                    {
                        foreach (var meldung in savedMeldungen)
                        {
                            var efi = BT_BasisOF.Meldung2Efi(meldung);
                            meldungenAlsEFI.Add(efi);
                        }
                    }
                    // Union removes duplicates by the field infos' equality, so a saved message
                    // equal to one from the base run appears only once, after the base infos.
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeMeldungen.Item1, ausgabeMeldungen.Item2.Union(meldungenAlsEFI));
                }
                else
                {
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, null);
                }
            }

            else if (VertragFuerPartnerVorhanden)
            {
                #region Kunde

                // Customer part: a heading with both tariff lines, then the customer's base run.
                KopfBildschirmausgabeFuerKundeUndEhegatte(lebenProdukt, kurzAusgabe);

                // Prüffehler
                var meldungenKunde = new List<BT_ErfassungsfeldInfo>();
                var ausgabeMeldungen = base.ErzeugeBildschirmausgabe(_tabSchluessel);

                // Unlike the first branch, the subsidy expander is built only when the base run
                // returned something.
                if (ausgabeMeldungen != null)
                {
                    // staatliche Förderung
                    var expanderStaatlicheFoerderung = ExpanderStaatlicheFoerderungZulagenRente(hv);
                    if (expanderStaatlicheFoerderung != null)
                        kurzAusgabe.Add(expanderStaatlicheFoerderung);

                    if (ausgabeMeldungen.Item1 != null && ausgabeMeldungen.Item1.Count() > 0)
                    {
                        kurzAusgabe.AddRange(ausgabeMeldungen.Item1);
                    }

                    if (ausgabeMeldungen.Item2 != null)
                    {
                        foreach (var efi in ausgabeMeldungen.Item2)
                        {
                            // The labels are changed on the returned field info objects
                            // themselves, e.g. 'Beitrag' becomes 'Kunde: Beitrag'.
                            efi.AnzeigeText = "Kunde: " + efi.AnzeigeText;
                        }

                        if (ausgabeMeldungen.Item2.Count() > 0)
                        {
                            meldungenKunde.AddRange(ausgabeMeldungen.Item2);
                        }
                    }
                }
                #endregion

                #region Ehegatte

                // The partner calculator's own tables and messages are appended after the
                // customer's; its messages get the spouse or civil-partner prefix, chosen from the
                // customer as in the heading.
                var ausgabeMeldungenFuerPartnerVertrag = BLPartnerVertrag.ErzeugeBildschirmausgabe(_tabSchluessel);
                if (ausgabeMeldungenFuerPartnerVertrag != null)
                {
                    if (ausgabeMeldungenFuerPartnerVertrag.Item1 != null)
                    {
                        kurzAusgabe.AddRange(ausgabeMeldungenFuerPartnerVertrag.Item1);
                    }
                    if (ausgabeMeldungenFuerPartnerVertrag.Item2 != null)
                    {
                        string meldungString = "Ehegatte: ";
                        if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                            meldungString = "Lebenspartner: ";
                        foreach (var efi in ausgabeMeldungenFuerPartnerVertrag.Item2)
                        {
                            efi.AnzeigeText = meldungString + efi.AnzeigeText;
                        }

                        if (ausgabeMeldungenFuerPartnerVertrag.Item2.Count() > 0)
                        {
                            meldungenKunde.AddRange(ausgabeMeldungenFuerPartnerVertrag.Item2);
                        }
                    }
                    // Links the partner's TAA as the first additional TAA and copies its analysis
                    // data to the spouse before the two expanders below read TAA; WeitereTAAs
                    // needs at least one slot.
                    TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(BLPartnerVertrag.AnalysePartnerDatenKunde);
                }
                #endregion
                ExpanderBeitragszusammensetzung(TAA, kurzAusgabe);
                ExpanderVermittlerInfo(TAA, kurzAusgabe);

                // wenn irgendein Fehler oder Meldung abstüzt, keine Ausgaben
                if (ausgabeMeldungen != null && ausgabeMeldungen.Item2 != null)
                {
                    // Any field info keyed 'Fehler' from either calculator empties the whole
                    // output list, but all messages are still returned so the errors can be shown.
                    if (ausgabeMeldungen.Item2.Any(_meldung => _meldung.Schluessel == "Fehler"))
                        kurzAusgabe.Clear();
                }
                if (ausgabeMeldungenFuerPartnerVertrag != null && ausgabeMeldungenFuerPartnerVertrag.Item2 != null)
                {
                    if (ausgabeMeldungenFuerPartnerVertrag.Item2.Any(_meldung => _meldung.Schluessel == "Fehler"))
                        kurzAusgabe.Clear();
                }

                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(kurzAusgabe,
                    meldungenKunde);
            }
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, null);
        }


        /// <summary>
        /// Parameterless overload: returns only the product-details expander, or an empty list when
        /// that expander is null; no messages are produced here.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            var kurzAusgabe = new List<BT_AusgabeObjekt>();
            BT_Produkt lebenProdukt = LebenProdukt;
            var expanderProduktdetails = ExpanderProduktdetails(lebenProdukt);
            if (expanderProduktdetails != null)
            {
                kurzAusgabe.Add(expanderProduktdetails);
            }
            return kurzAusgabe;
        }
        #endregion
    }
}
