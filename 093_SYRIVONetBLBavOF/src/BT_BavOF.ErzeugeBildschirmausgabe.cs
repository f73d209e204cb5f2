namespace SYRIVO.Net.BL.BavOF
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenOF;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Meldung;
    using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

    #endregion

    #region Definitionen

    /// <summary>
    /// Die BT_BavOF Klasse ist zuständig für die Rückgabe der Ergebnisse an Oberflächenebene
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Methods

        /// <summary>
        ///   Erstellt die Ausgabe (der Tabs mit der Angebotsrechnung und/oder der Analyse
        /// </summary>
        /// <param name="tabSchluessel">Key des Tabs, der angezeigt werden soll und für den eine spezielle Berechnung erforderlich ist
        /// </param>
        /// <returns>Ausgabeobjekte und Erfassungsfeldinformationen zu den Meldungen</returns>
        public virtual Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string tabSchluessel)
        {
            // Wenn ein Fehler aufgetreten ist, gibts nix zum Rückgeben
            if (FehlerMeldungen.Any())
            {
                // Existing error messages stop all calculation; the message list is cleared after
                // conversion so the same messages are not returned again.
                var fehlerFelder = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
                Meldungen.Clear();
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, fehlerFelder);
            }

            // es wird nur beim Analyse oder der Gesundheitsprüfung eine Risikoberechnung benötigt.
            if (tabSchluessel != string.Empty && tabSchluessel != "Gesundheit" && tabSchluessel != "Antrag" && tabSchluessel != "Abschluss")
            {
                // Risk-check results are discarded on every tab except empty, health, application
                // and closing, so those tabs keep them.
                BT_LebenBasis.LoescheErgebnisRisikopruefung(Antrag);
            }

            try
            {
                // With a tax analysis on the analysis tab, an analysis calculator only needs the
                // tax share, while other calculators get the full combined output.
                if ((tabSchluessel == "Analyse") && ((AnalyseDaten.SteuerlicheAnalyse == true)))
                {
                    var ganzeAnalyse = true;
                    if (IstAnalyseRechner)
                    {
                        // vor AnalyseRechner muss lediglich der Steueranteil über die Gesamtanalyse ermittelt werden
                        ganzeAnalyse = false;
                    }

                    var meldungen2 = RechneAnalyse(ganzeAnalyse);
                    if (meldungen2 == null || !meldungen2.Any())
                    {
                        if (ganzeAnalyse)
                        {
                            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErstelleKombinierteAusgabe(tabSchluessel), new List<BT_ErfassungsfeldInfo>());
                        }

                        return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(AusgabeAnalyse(tabSchluessel), new List<BT_ErfassungsfeldInfo>());
                    }

                    var errorField = BT_BasisOF.MeldungInEfi(meldungen2);
                    Meldungen.Clear();
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, errorField);
                }

                IEnumerable<IBT_Meldung> meldungen = null;
                IEnumerable<BT_AusgabeObjekt> ausgabe = null;

                // An analysis calculator has no offer object, so the analysis is always run; the
                // output depends on whether an analysis or a tax-and-levy calculator is present,
                // and stays null if neither is. A product the analysis refuses (employer-financed, not
                // monthly) is priced as an offer below.
                if (IstAnalyseRechner && (BavProdukt() == null || BavAnalyseErlaubt(BavProdukt())))
                {
                    // einen AnalyseRechner hat kein class member BT_Angebot, auch wenn das in der Basis eigentlich mitläuft, s.a BT_Basis.rechneAlleEinzelberecnungen(false);
                    meldungen = RechneAnalyse(true); // es wird eine Analyse durchgeführt, es ist an der Stelle egal, ob die BW Analyse oder die steuerliche Analyse aktiv ist
                    if (meldungen == null || !meldungen.Any())
                    {
                        if (Analyse != null)
                        {
                            // ist ein Analyse Rechner
                            ausgabe = AusgabeAnalyse(tabSchluessel); // mit BAV speziellen Sachen 
                        }
                        else if (TAA != null)
                        {
                            // ist ein Steuer und Abgabenrechner
                            ausgabe = ErstelleKombinierteAusgabe(tabSchluessel); // mit BAV speziellen Sachen 
                        }
                    }
                }
                else
                {
                    // Angebotsrechner wird ausgehend von der Analyse durchgeführt oder aber im anderen fall direkt mit Einmalwerten
                    var produkt = BavProdukt();

                    // Only mixed-financed pension-fund products for employees get preset gross,
                    // employee and employer contributions before the calculation.
                    if (produkt.IstPensionskasseMitarbeiter() && produkt.IstMischfinanzierteBav())
                    {
                        // bei Beitragszusage der Pensionkasse ist Brutto gewünscht
                        SetzeVorgabeBerechnungNpkMitarbeiter(produkt);
                    }

                    // rechneAngebotUndSteuer setzt den Antrag auf Serienangebot. 
                    // im Falle BAV muss der wieder auf false gesetzt werden, damit die Kosten später berechnet werden können
                    RALDATORGebuehrenSerienangebot(true);
                    List<IBT_Meldung> fehlerVorschlag;
                    List<IBT_Meldung> fehlerAnalyse;
                    // The series-offer flag must be on during this call and switched off
                    // afterwards so that costs can be calculated later; keep both calls around it.
                    RechneAngebotUndSteuer(out fehlerVorschlag, out fehlerAnalyse);
                    RALDATORGebuehrenSerienangebot(false);

                    // For the product and calculator tabs only proposal messages count; on other
                    // tabs analysis messages come first, then proposal messages.
                    if (tabSchluessel != "Produkt" && tabSchluessel != "Rechner")
                    {
                        // Bei Produkt und Rechner (EZB) wird nur der Vorschlag ausgegeben, ansonsten die Analyse?
                       meldungen = fehlerAnalyse.Concat(fehlerVorschlag);
                    }
                    else
                    {
                        meldungen = fehlerVorschlag;
                    }

                    // Any error-type message replaces the result with a single empty row, so no
                    // partial result is shown.
                    if (meldungen.Where(meld => meld.ArtID == BT_ST_Meldungsart.Fehler).Any())
                    {
                        ausgabe = new List<BT_AusgabeObjekt>
                                               {
                                                   new BT_Zeile()
                                               }; // leerausgabe wegen Fehler; 
                    }
                    else
                    {
                        // The combined output is used only when a tax view is wanted, the analysis
                        // tab was already visited, the product allows it and the analysis brought
                        // no errors; otherwise ausgabe stays null and the plain life output is
                        // used.
                        if (IstSteuerlicheBetrachtungGewuenscht && WarSchonAufAnalyse && BavAnalyseErlaubt(produkt))
                        {
                            // steuerlicher Betrachtung
                            if (!fehlerAnalyse.Any(meld => meld.ArtID == BT_ST_Meldungsart.Fehler))
                            {
                                // und die neuen Rechnungen haben keine Fehler ergeben
                                ausgabe = ErstelleKombinierteAusgabe(tabSchluessel);
                            }
                        }

                        // wenn keine steuerliche Analyse, AL-BW-Analyse oder alle seit der letzten BW-Analyse Betrachtung in den Zeilen davor ausgeführt wurde
                        if (ausgabe == null)
                        {
                            ausgabe = BLLebenOF.ErzeugeBildschirmausgabe();
                        }
                    }
                }

                // meldungen is null only if the analysis returned null; then no field information
                // is returned.
                var errorList = meldungen == null ? null : BT_BasisOF.MeldungInEfi(meldungen);
                Meldungen.Clear();
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabe, errorList);
            }
            catch (Exception e)
            {
                BT_Fehler.Logging(e);
                // Stops in the debugger only during development; the exception is logged and
                // rethrown in every case.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                throw;
            }
        }

        private List<BT_AusgabeObjekt> ErstelleKombinierteAusgabe(string tabSchluessel)
        {
            var ausgabe = BLLebenOF.ErzeugeBildschirmausgabe().ToList();

            if(tabSchluessel == "Analyse")
            {
                if ((AnalyseDaten.SteuerlicheAnalyse == true))
                {
                    // In a tax analysis the first expander of the life output is collapsed so the
                    // tax section below stands out.
                    var expander = ausgabe.OfType<BT_ExpanderObjekt>().FirstOrDefault();
                    if (expander != null)
                    {
                        expander.ExpanderZu = true;
                    }
                }
            }

            var expanderTax = new BT_ExpanderObjekt { AnzeigeText = "Steuern und Abgaben" };
            expanderTax.KindAusgabeObjekte.AddRange(AusgabeAnalyse(tabSchluessel));
            expanderTax.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // When the broker-info expander is shown it stays last, so the tax expander goes in
            // right before it; this assumes that expander is the last element of the output.
            if (BLLebenOF.ExpanderVermittlerInfoAnzeigen(TAA))
            {
                ausgabe.Insert(ausgabe.Count - 1, expanderTax);
            }
            else
            {
                ausgabe.Add(expanderTax);
            }

            return ausgabe;
        }

        /// <summary>
        /// in Mitarbeiterfinanzierter BAV ist der Beitrag des AG auch brutto (vorausgesetzt des WUNSCH des Mitarbeiters)
        /// </summary>
        /// <param name="produkt"></param>
        private void SetzeVorgabeBerechnungNpkMitarbeiter(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt)
        {
            var oldvorgabe = produkt.VorgabeBerechnung.FirstOrDefault(v => v.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente && v.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung);

            // All existing presets are dropped so that the gross contribution becomes the only
            // calculation target; only a guaranteed pension for earning-capacity cover may be
            // restored below.
            produkt.VorgabeBerechnung.Clear();
            var vorgabe = new BT_VorgabeBerechnung { ArtID = BT_EnumVorgabeBerechnungBasis.Bruttobeitrag, Kontext = BT_EnumVorgabeBerechnungKontextBasis.Produkt, ReferenzAufObjektID = Guid.NewGuid().ToString() };
            produkt.VorgabeBerechnung.Add(vorgabe);

            if (oldvorgabe != null)
            {
                // in der Analyse kann eine VSG in der BU hinterlegt sein.
                if (produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                {
                    // The old guaranteed-pension preset is kept only if the product still has an
                    // earning-capacity cover paying a pension; otherwise it would point at
                    // nothing.
                    produkt.VorgabeBerechnung.Add(oldvorgabe);
                }
            }

            // The ceiling year comes from the pledge date; without a BAV part or pledge date it is
            // null and the year choice is left to GetBruttoMtlOhneVwl.
            var rvBbg = produkt.BAV == null || !produkt.BAV.Zusagedatum_DateTime.HasValue ? default(int?) : produkt.BAV.Zusagedatum_DateTime.Value.Year;

            var bruttoMtl = VersichertePerson.GetBruttoMtlOhneVwl(rvBbg);

            var maxarbeitnehmer = 0M; // bw-seitig ist das angedacht, m.E. aber nicht zutreffend.
            var info = Auswahllisten.BT_UmwandlungsprozentsatzInfo.Create(produkt);
            if (info != null)
            {
                // Caps the employee share at the conversion percentage of monthly gross pay, e.g.
                // 3000.00 gross at 4 percent gives 120.00; stays 0 when no percentage info exists
                // for the product.
                maxarbeitnehmer = Math.Round(bruttoMtl.Value / 100 * info.Prozentwert, 2);
            }

            var maxZusagedatum = DateTime.Now; // laufenden Jahr
            if(produkt.BAV != null)
            {
                if (produkt.BAV.Zusagedatum_DateTime.HasValue)
                {
                    maxZusagedatum = produkt.BAV.Zusagedatum_DateTime.Value;
                }
            }


            // A second cap of 1.5 percent of the monthly western pension assessment ceiling, taken
            // for the pledge year or the current date; for a ceiling of 7000.00 this gives 105.00.
            var rvBbgWert = Math.Round(BT_SozVers.BbgRenteWest(maxZusagedatum, BT_ST_Zahlungsweise.Monatlich_8) * (decimal)0.015, 2);
            if (maxarbeitnehmer > rvBbgWert)
            {
                maxarbeitnehmer = rvBbgWert;
            }

            var brutto = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

            if (brutto == null)
            {
                brutto = new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 };
                produkt.Beitrag.Add(brutto);
            }

            // Employer and employee each pay the capped amount, so the gross total is twice it,
            // e.g. 105.00 each gives 210.00 gross.
            brutto.Betrag = maxarbeitnehmer * 2;
            brutto.Zahlungsweise = produkt.GewuenschteZahlungsweise;
            // Links the gross contribution to the gross-contribution preset created above through
            // the shared generated reference ID.
            brutto.ObjektID = vorgabe.ReferenzAufObjektID;

            var anbeitnehmer = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            if (anbeitnehmer == null)
            {
                anbeitnehmer = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag };
                produkt.Beitrag.Add(anbeitnehmer);
            }

            anbeitnehmer.Betrag = maxarbeitnehmer;
            anbeitnehmer.Zahlungsweise = produkt.GewuenschteZahlungsweise;

            var anbgeber = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

            if (anbgeber == null)
            {
                anbgeber = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag };
                produkt.Beitrag.Add(anbgeber);
            }

            anbgeber.Betrag = maxarbeitnehmer;
            anbgeber.Zahlungsweise = produkt.GewuenschteZahlungsweise;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Richtet sich der Rechen nach der Angebotserstellung für Produkt-BLs
        /// </summary>
        public bool IstProduktBl
        {
            get
            {
                // Counts as a product BL when preset values exist or a BAV series offer is being
                // made.
                return Voreinstellungen != null || IstSerienangebotBAV;
            }
        }

        #endregion
    }

    #endregion
}
