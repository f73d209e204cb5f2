/*
 * Connects the life-insurance portfolio action to a matching calculator and builds the input
 * fields of its general tab. Each Erstelle…Rechner method sets aktuelleRechnerInstanz in one of
 * two ways. If the current product already is of the right kind, the calculator is built around
 * the existing TAA. Otherwise a factory calculator is created and its product is copied into
 * TAA.Verkaufsprodukt[0]. ReiterAllgemein collects the field groups of the tab, and the
 * sum/contribution and end-age groups bind each child field to a getter/setter pair. These pairs
 * read from and write back to AktuelleBestandsaktionDaten or the
 * ZusaetzlicheGeschaeftsvorgangDaten of Daten, the state all these members share.
 */
#region Using-Direktiven

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#endregion Using-Direktiven

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Oberflächen Funktionalität von OBeletage Bestandsaktionen
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        #region Methoden

        #region Grün BiPro -> Bestandsaktion -> Rechner

        /// <summary>
        /// Erstellt KindervorsorgeRechner und fügt in wenn nötig ein neues Produkt hinzu. Ausgehend vom BiPro-Datencontainer
        /// </summary>
        private void ErstelleKindervorsorgeRechner()
        {
            try
            {
                // Product and action data are read before the calculator is swapped, so that on
                // the factory path the action data captured here can be written back after TAA has
                // received the new product.
                var produkt = LebenProdukt;
                var bestandsaktionDaten = AktuelleBestandsaktionDaten;
                // An existing product whose main insurance reports IstBieneMaja gets a calculator
                // around the current TAA, and the method returns at once. The restore of the
                // action data and the Daten assignment after the if/else therefore run only on the
                // factory path.
                if (produkt != null && produkt.GetHauptVersicherung() != null
                    && produkt.GetHauptVersicherung().IstBieneMaja())
                {
                    // The as-cast gives null when Daten is not a BT_TAA, and the calculator then
                    // receives null.
                    aktuelleRechnerInstanz = new LebenOF.Rechner.BieneMaja.BT_BieneMajaRechner(Daten as DM.Bipro.Tarifierung.BT_TAA);
                    return;
                }
                else
                {
                    //ACHTUNG: an dieser Stelle kommen wir nur rein, wenn noch kein Produkt im DM ist. daher müssen wir es leider hinzufügen!
                    aktuelleRechnerInstanz = BT_LebenFactory.CreateBieneMajaRechnerRente();
                    // The product built by the factory lives in the calculator's own TAA and is
                    // moved into the first sales product of this TAA. That entry must already
                    // exist, otherwise the exception is logged and passed on below.
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;

                    // remember: Daten dürfen nicht von aktuelleRechnerInstanz samt Datamanager zu übernehmen sein sondern
                    //           müssen von Daten bezogen werden (sonst kommen keine änderungenan)
                    DM.Bipro.Partner.BT_Person versichertePerson =
                        TAA.NeuePersonErstellenUndHinzufuegen();
                    // The person is first created and added inside this TAA, then filled by
                    // reference, so the insured person of the main elementary product is the
                    // instance held by this TAA.
                    BestueckeMusterVersichertePersonBieneMaja(ref versichertePerson);
                    LebenElementarProduktHV.SetVersichertePerson(versichertePerson);

                    // A new product starts with VersorgerMitversichern set to false.
                    LebenProdukt.BieneMajaDaten = new BT_BieneMajaDaten
                    {
                        VersorgerMitversichern = false
                    };

                    // A second person is created in the same TAA and filled as the policyholder,
                    // so insured person and policyholder are separate entries.
                    DM.Bipro.Partner.BT_Person versicherungnehmer = TAA.
                        NeuePersonErstellenUndHinzufuegen();
                    BestueckeMusterVersicherungsnehmerBieneMaja(ref versicherungnehmer);
                    TAA.SetVersicherungsNehmer(versicherungnehmer);
                }
                // Writes back the action data captured at the start, after the product in TAA has
                // been replaced.
                AktuelleBestandsaktionDaten = bestandsaktionDaten;
                // The calculator is pointed at this instance's Daten, so changes made through the
                // calculator end up in the same container, as the remark above demands.
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                // Logs the error with the method name appended and passes the exception on to the
                // caller.
                Log4BT.Fehler(BT_LogBereich.Applikation, ex, FehlerHinweis + " "
                    + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Erstellt BestattungskostenvorsorgeRechner und fügt in wenn nötig ein neues Produkt hinzu. Ausgehend vom BiPro-Datencontainer
        /// </summary>
        private void ErstelleBestattungsvorsorgeRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                // The insured person is captured before the swap because its PartnerID is copied
                // onto the new product's insured person on the factory path. If this is null
                // there, the copy throws.
                var versPerson = VersichertePerson; //Sicherung
                var bestandsaktionDaten = AktuelleBestandsaktionDaten;
                // Here the match is IstBestattungsvorsorge on the main insurance. On this path the
                // method returns before the restore steps after the if/else.
                if (produkt != null && produkt.GetHauptVersicherung() != null
                    && produkt.GetHauptVersicherung().IstBestattungsvorsorge())
                {
                    var bestattungsRechner = new LebenOF.Rechner.Bestattungsvorsorge.BT_BestattungsvorsorgeRechner(Daten as DM.Bipro.Tarifierung.BT_TAA);
                    // IstProduktBl is set to true on both paths before the calculator becomes the
                    // current instance.
                    bestattungsRechner.IstProduktBl = true;
                    aktuelleRechnerInstanz = bestattungsRechner;
                    // Reads VersichertePerson afresh here rather than the versPerson captured
                    // above.
                    aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson); // Mit ID!
                    return;
                }
                else
                {
                    //ACHTUNG: an dieser Stelle kommen wir nur rein, wenn noch kein Produkt im DM ist. daher müssen wir es leider hinzufügen!
                    var rechner = BT_LebenFactory.CreateBestattungsvorsorge();
                    // Factory path: same flag as on the other path, then the new product is moved
                    // into this TAA.
                    rechner.IstProduktBl = true;
                    aktuelleRechnerInstanz = rechner;
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
                    // Only the PartnerID is copied. The rest of the insured person stays as the
                    // factory built it.
                    LebenElementarProduktHV.VersichertePerson.PartnerID = versPerson.PartnerID;  // damit im Rechner der selbe Partner wie im TAA ist
                }
                AktuelleBestandsaktionDaten = bestandsaktionDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex, FehlerHinweis + " "
                    + MethodBase.GetCurrentMethod().Name);
                // Logs with the method name and passes the exception on.
                throw ex;
            }
        }

        /// <summary>
        /// Marks the extension of Daten for display by setting BeratungsbogenJN to true. A null
        /// extension, or one of another type, leaves everything unchanged.
        /// </summary>
        private void SetBeratungsbogen()
        {
            if (this.Daten.Erweiterung != null)
            {
                // The as-cast gives null for any other extension type, and the check below then
                // skips the assignment.
                var oldErweiterung = this.Daten.Erweiterung as SYRIVO.Net.DM.Zendelio.Allgemein.BT_GeschaeftsvorgangErweiterung;
                if (oldErweiterung != null)
                {
                    // Anzeige im BRB erwünscht
                    oldErweiterung.BeratungsbogenJN = true;
                }
            }
        }

        /// <summary>
        /// Erstellt ZulagenRenteRechner und fügt in wenn nötig ein neues Produkt hinzu. Ausgehend vom BiPro-Datencontainer
        /// </summary>
        private void ErstelleZulagenRenteRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                // Captured for the PartnerID copy on the factory path.
                var versPerson = VersichertePerson; //Sicherung
                var bestandsaktionDaten = AktuelleBestandsaktionDaten;
                // Unlike the Kindervorsorge and Bestattungsvorsorge methods, the match uses
                // IstZulagenRente on the product itself, not on its main insurance.
                if (produkt != null && produkt.IstZulagenRente())
                {
                    aktuelleRechnerInstanz = new LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner(Daten as DM.Bipro.Tarifierung.BT_TAA);
                    aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson); // Mit ID!
                    return;
                }
                else
                {
                    //ACHTUNG: an dieser Stelle kommen wir nur rein, wenn noch kein Produkt im DM ist. daher müssen wir es leider hinzufügen!
                    aktuelleRechnerInstanz = BT_LebenFactory.CreateZulagenRente();
                    // Moves the factory product into the first sales product of this TAA, as in
                    // the other builders.
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
                    LebenElementarProduktHV.VersichertePerson.PartnerID = versPerson.PartnerID;  // damit im Rechner der selbe Partner wie im TAA ist
                }
                // Reached only on the factory path, because the other branch returns.
                AktuelleBestandsaktionDaten = bestandsaktionDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex, FehlerHinweis + " "
                    + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Erstellt BUZRechner und fügt in wenn nötig ein neues Produkt hinzu. Ausgehend vom BiPro-Datencontainer
        /// </summary>
        private void ErstelleBUZRechner()
        {
            try
            {
                var produkt = LebenProdukt;
                // Captured for the PartnerID copy on the factory path.
                var versPerson = VersichertePerson; //Sicherung
                var bestandsaktionDaten = AktuelleBestandsaktionDaten;
                // The match uses IstBerufsunfaehigkeit on the product itself. On a match the
                // existing TAA is wrapped and the method returns early.
                if (produkt != null && produkt.IstBerufsunfaehigkeit())
                {
                    aktuelleRechnerInstanz = new LebenOF.Rechner.BU.BT_BerufsunfaehigkeitRechner(Daten as DM.Bipro.Tarifierung.BT_TAA);
                    aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson); // Mit ID!
                    return;
                }
                else
                {
                    //ACHTUNG: an dieser Stelle kommen wir nur rein, wenn noch kein Produkt im DM ist. daher müssen wir es leider hinzufügen!
                    aktuelleRechnerInstanz = BT_LebenFactory.CreateBerufsunfaehigkeit();
                    // Moves the factory product into this TAA and aligns the insured person's
                    // PartnerID with the one captured above.
                    TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
                    LebenElementarProduktHV.VersichertePerson.PartnerID = versPerson.PartnerID;  // damit im Rechner der selbe Partner wie im TAA ist
                }
                // Reached only on the factory path.
                AktuelleBestandsaktionDaten = bestandsaktionDaten;
                aktuelleRechnerInstanz.Daten = Daten;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex, FehlerHinweis + " "
                    + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #endregion Grün BiPro -> Bestandsaktion -> Rechner

        #region IBT_Oberflaechensteuerung Member

        /// <summary>
        /// Entspricht der Tab-Reiter im Geschäftsprozess Bestandsaktion Leben.
        /// </summary>
        /// <returns></returns>
        private List<DM.Schnittstelle.BT_ErfassungsfeldInfo> ReiterAllgemein()
        {
            try
            {
                // Groups are added in a fixed order. Any builder may return null, which just
                // leaves that group out, so the list can come back empty but never null.
                List<DM.Schnittstelle.BT_ErfassungsfeldInfo> erfassungsfelder = new List<DM.Schnittstelle.BT_ErfassungsfeldInfo>();
                DM.Schnittstelle.BT_ErfassungsfeldInfo groupAllegemein = GruppeAllgemein();
                if (groupAllegemein != null)
                    erfassungsfelder.Add(groupAllegemein);
                DM.Schnittstelle.BT_ErfassungsfeldInfo gruppeFlexAktionsterminvorgabe = FlexiblerAktionsTerminvorgabe();
                if (gruppeFlexAktionsterminvorgabe != null)
                    erfassungsfelder.Add(gruppeFlexAktionsterminvorgabe);
                // Null in the removal context and in the no-reference case described at
                // SummenUndBeitragsVorgabe.
                DM.Schnittstelle.BT_ErfassungsfeldInfo summenUndBeitragsVorgabe = SummenUndBeitragsVorgabe();
                if (summenUndBeitragsVorgabe != null)
                    erfassungsfelder.Add(summenUndBeitragsVorgabe);
                DM.Schnittstelle.BT_ErfassungsfeldInfo endaltervorgabe = Endaltervorgabe();
                if (endaltervorgabe != null)
                    erfassungsfelder.Add(endaltervorgabe);
                DM.Schnittstelle.BT_ErfassungsfeldInfo freiTexte = FreiTexte();
                if (freiTexte != null)
                    erfassungsfelder.Add(freiTexte);
                DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo_voen = Vorvertragsdaten();
                if (erfassungsfeldInfo_voen != null)
                    erfassungsfelder.Add(erfassungsfeldInfo_voen);
                DM.Schnittstelle.BT_ErfassungsfeldInfo professionGroup = Berufsvorgabe();
                if (professionGroup != null)
                    erfassungsfelder.Add(professionGroup);
                DM.Schnittstelle.BT_ErfassungsfeldInfo pdfExportNamenskonventionen = PDFExportNamenskonventionen();
                if (pdfExportNamenskonventionen != null)
                    erfassungsfelder.Add(pdfExportNamenskonventionen);

                return erfassungsfelder;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex, FehlerHinweis + " "
                    + MethodBase.GetCurrentMethod().Name);
                // Logs with the method name and rethrows the caught exception.
                throw;
            }
        }

        /// <summary>
        /// Bearbeitungskontext der Daten aus dem BiPRO-Datencontainer.
        /// </summary>
        public BT_ST_BestandsaktionBearbeitungskontext BearbeitungsKontextAusBiPRO
        {
            // Computed from Daten on every read. SummenUndBeitragsVorgabe and Endaltervorgabe each
            // read it up to four times.
            get { return BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit.LiefereBearbeitungskontext(Daten); }
        }

        #region Summen- und BeitragsVorgabe

        /// <summary>
        /// Summen- und Beitragsvorgabe
        /// </summary>
        /// <returns></returns>
        private DM.Schnittstelle.BT_ErfassungsfeldInfo SummenUndBeitragsVorgabe()
        {
            try
            {
                // In the three contexts that work from an existing or reference action, the group
                // is hidden when action data exist but carry no Referenzaktion. For example,
                // BearbeitungBestehenderAktion with Referenzaktion "" returns null. If the action
                // data are null, this check does not hide the group.
                if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion
                    || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion
                    || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                {
                    if (AktuelleBestandsaktionDaten != null &&
                        String.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                    {
                        return null;
                    }
                }

                // In the removal context the group is never built, whatever Referenzaktion holds.
                if (BearbeitungsKontextAusBiPRO != BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                {
                    DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo_SummenUndBeitrag =
                        BT_BestandsaktionLebenEFIFactory.SummeUndBeitragsVorgabeOberpunkt();

                    if (erfassungsfeldInfo_SummenUndBeitrag != null)
                    {
                        // The choice list is created from a value read from Daten and is bound to
                        // the getter/setter pair that converts between the selected text and the
                        // stored choice.
                        DM.Schnittstelle.BT_ErfassungsfeldInfo<string> erfassungsfeldInfo_WertEvrador =
                            BT_BestandsaktionLebenEFIFactory.SummeUndBeitragsVorgabeAuswahlliste(
                            GetWertEvradorBestandsaktionAusBiPRO(Daten));

                        if (erfassungsfeldInfo_WertEvrador != null)
                            erfassungsfeldInfo_WertEvrador.AddTo(erfassungsfeldInfo_SummenUndBeitrag,
                                GetWertSummenUndBeitragsVorgabe,
                                SetWertSummenUndBeitragsVorgabe, true);

                        // The choice currently stored in Daten decides which amount field is
                        // added. An empty value adds none, leaving only the choice list.
                        string wert = BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.Create(Daten);
                        if (!string.IsNullOrEmpty(wert))
                        {
                            // Both increase-contribution choices get the same Erhoehungsbeitrag
                            // field.
                            if (wert ==
                                BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.
                                    VorgabeErhoehungsbeitragWert
                                || wert ==
                                BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.
                                    VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag)
                            {
                                // Every amount field added here binds to
                                // GetWertSummenUndBeitrag/SetWertSummenUndBeitrag, so they all
                                // show and store one shared decimal value.
                                BT_BestandsaktionLebenEFIFactory.Erhoehungsbeitrag().AddTo(
                                    erfassungsfeldInfo_SummenUndBeitrag,
                                    GetWertSummenUndBeitrag,
                                    SetWertSummenUndBeitrag, true);
                            }
                            if (wert ==
                                BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.
                                    VorgabeErhoehungssummeProzentualWert)
                            {
                                BT_BestandsaktionLebenEFIFactory.VorgabewerterhoehungsSummeProzentual().AddTo(
                                    erfassungsfeldInfo_SummenUndBeitrag,
                                    GetWertSummenUndBeitrag,
                                    SetWertSummenUndBeitrag, true);
                            }
                            if (wert ==
                                BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.
                                    VorgabeSummenvorgabeMitMindestbeitragWert)
                            {
                                BT_BestandsaktionLebenEFIFactory.VorgabewertMindestbeitrag().AddTo(
                                    erfassungsfeldInfo_SummenUndBeitrag,
                                    GetWertSummenUndBeitrag,
                                    SetWertSummenUndBeitrag, true);
                            }
                        }

                        // Returned with whatever children were added, possibly only the choice
                        // list.
                        return erfassungsfeldInfo_SummenUndBeitrag;
                    }
                }
                // Reached in the removal context or when the factory returned no group.
                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Holt Wert, der angezeigt werden soll.
        /// aus dem BiPRO.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        /// <returns></returns>
        private object GetWertSummenUndBeitragsVorgabe(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // Without a life product the field shows an empty string instead of a choice read
                // from Daten.
                if (LebenProdukt != null)
                    return BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.Create(this.Daten);
                return String.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt den eingetippten Wert.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        private void SetWertSummenUndBeitragsVorgabe(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The text of the field is passed on. A null field info stores nothing.
                if (erfassungsfeldInfo != null)
                {
                    var daten = this.Daten;
                    this.SetWertSummenUndBeitragsVorgabeBiPRO(daten, erfassungsfeldInfo
                        .WertText());
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt den Wert im BiPRO.
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="daten"></param>
        private void SetWertSummenUndBeitragsVorgabeBiPRO(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten, string wert)
        {
            try
            {
                if (daten != null)
                {
                    //wenn auf etwas anderes umgestellt wird, als zuvor, muss der abweichende Wert nuller gesetzt werden
                    BT_ST_SummeUndBeitragsVorgabe summeUndBeitragVorgabeNeu;
                    // When the text parses to a choice that differs from the stored one, the
                    // stored amount is cleared first, so a value entered for one choice does not
                    // carry over to another. If the text does not parse, or no old choice is
                    // stored, the amount is kept.
                    if (BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.TryParseSummeUndBeitragVorgabe(wert,
                        out summeUndBeitragVorgabeNeu))
                    {
                        var summeUndBeitragVorgabeAlt = BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.LiefereSummeUndBeitragVorgabe(daten);
                        if (summeUndBeitragVorgabeAlt.HasValue && summeUndBeitragVorgabeNeu != summeUndBeitragVorgabeAlt.Value)
                        {
                            // The amount is cleared through the same setter the amount fields use,
                            // so it lands in the same ZusaetzlicheGeschaeftsvorgangDaten entry.
                            this.SetWertSummenUndBeitragBiPRO(null, daten);
                        }
                    }

                    // Runs whether or not parsing succeeded, so the new text is always handed to
                    // FuelleBiPro.
                    BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Holt den Wert der angezeigt werden soll
        /// aus dem BiPRO-Datencontainer.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        /// <returns></returns>
        private object GetWertSummenUndBeitrag(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // Reads through AktuelleBestandsaktionDaten, while the setter writes into the
                // container passed to it. The stored decimal? may be null. An empty string is
                // returned when product or action data are missing.
                if (LebenProdukt != null
                    && AktuelleBestandsaktionDaten != null)
                {
                    return AktuelleBestandsaktionDaten.SummeUndBeitragsVorgabeWert;
                }
                return String.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt den Wert aus der Oberfläche.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        private void SetWertSummenUndBeitrag(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // No try/catch here, so exceptions from WertDezimal or the setter reach the caller
            // without being logged in this method.
            if (erfassungsfeldInfo != null)
            {
                var daten = this.Daten;
                this.SetWertSummenUndBeitragBiPRO(erfassungsfeldInfo.WertDezimal(), daten);
            }
        }

        /// <summary>
        /// Setzt Wert im BiPRO-Datencontainer.
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="daten"></param>
        private void SetWertSummenUndBeitragBiPRO(decimal? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            try
            {
                // Looks up the first BT_BestandsaktionDaten in the extra data of the given
                // container. If there is none, one is created, given the value and appended, so
                // later calls update that same entry instead of adding duplicates. A null daten
                // throws, and the exception is logged and passed on.
                var erweiterung = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                if (erweiterung == null)
                {
                    erweiterung = new BT_BestandsaktionDaten();
                    if (erweiterung is BT_BestandsaktionDaten)
                        (erweiterung as BT_BestandsaktionDaten).SummeUndBeitragsVorgabeWert = wert;
                    daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(erweiterung);
                }
                else
                {
                    (erweiterung as BT_BestandsaktionDaten).SummeUndBeitragsVorgabeWert = wert;
                }
            }
            catch (Exception ex)
            {
                // Logs without the method name and passes the exception on.
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        #endregion Summen- und BeitragsVorgabe

        #region Endalteranpassung

        /// <summary>
        /// Endaltervorgabe
        /// </summary>
        /// <returns></returns>
        private DM.Schnittstelle.BT_ErfassungsfeldInfo Endaltervorgabe()
        {
            try
            {
                // Same hiding rule as the sum/contribution group: with action data present and no
                // Referenzaktion, the three reference contexts show no end-age group.
                if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion
                    || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion
                    || BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                {
                    if (AktuelleBestandsaktionDaten != null &&
                        String.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                    {
                        return null;
                    }
                }
                // The removal context never gets this group.
                if (BearbeitungsKontextAusBiPRO != BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                {
                    DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo_Endaltervorgabe = BT_BestandsaktionLebenEFIFactory.EndalteranpassungOberpunkt();

                    if (erfassungsfeldInfo_Endaltervorgabe != null)
                    {
                        // Two independent yes/no fields, one for the main insurance and one for
                        // the supplementary insurances, each bound to its own getter/setter pair.
                        DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> erfassungsfeldInfo_temp_Endaltervorgabe_Hauptversicherung =
                            BT_BestandsaktionLebenEFIFactory.EndalteranpassungHauptversicherung();

                        if (erfassungsfeldInfo_temp_Endaltervorgabe_Hauptversicherung != null)
                            erfassungsfeldInfo_temp_Endaltervorgabe_Hauptversicherung.AddTo(erfassungsfeldInfo_Endaltervorgabe, GetWertEndalteranpassungHauptversicherung, SetWertEndalteranpassungHauptversicherung, true);

                        DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> erfassungsfeldInfo_temp_Endaltervorgabe_Zusatzversicherungen =
                            BT_BestandsaktionLebenEFIFactory.EndalteranpassungZusatzversicherungen();

                        if (erfassungsfeldInfo_temp_Endaltervorgabe_Zusatzversicherungen != null)
                            erfassungsfeldInfo_temp_Endaltervorgabe_Zusatzversicherungen.AddTo(erfassungsfeldInfo_Endaltervorgabe, GetWertEndalteranpassungZusatzversicherungen, SetWertEndalteranpassungZusatzversicherungen, true);
                    }

                    // Returned even if neither child field could be added, and null when the
                    // factory returned no group.
                    return erfassungsfeldInfo_Endaltervorgabe;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Holt Wert, der angezeigt werden soll.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        /// <returns></returns>
        private object GetWertEndalteranpassungHauptversicherung(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The bool is boxed for the field. Missing action data or an unset value shows as
                // false.
                return GetWertEndalteranpassungHauptversicherungAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert den Wert der Endalteranpassung der Hauptversicherung aus dem BiPRO-Datencontainer.
        /// </summary>
        /// <returns></returns>
        private bool GetWertEndalteranpassungHauptversicherungAusBiPRO()
        {
            try
            {
                // Both a null container and a null value fall through to false, so the field
                // cannot show an unset state.
                if (AktuelleBestandsaktionDaten != null)
                {
                    if (AktuelleBestandsaktionDaten.EndalteranpassungHauptversicherung.HasValue)
                        return AktuelleBestandsaktionDaten.EndalteranpassungHauptversicherung.Value;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt Wert der Endalteranpassung der Hauptversicherung im BiPRO-Datencontainer.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        private void SetWertEndalteranpassungHauptversicherung(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    // WertBool gives a bool?, which is stored as is, null included.
                    SetWertEndalteranpassungHauptversicherungBiPRO(erfassungsfeldInfo.WertBool());
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt Wert der Endalteranpassung der Hauptversicherung im BiPRO-Datencontainer.
        /// </summary>
        /// <param name="wert"></param>
        private void SetWertEndalteranpassungHauptversicherungBiPRO(bool? wert)
        {
            try
            {
                // On the first write without action data, a new container is created and assigned
                // before the value is set.
                if (AktuelleBestandsaktionDaten == null)
                {
                    AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                }
                // A null stored here is later read back as false by the getter.
                AktuelleBestandsaktionDaten.EndalteranpassungHauptversicherung =
                    wert;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Holt Wert, der angezeigt werden soll.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        /// <returns></returns>
        private object GetWertEndalteranpassungZusatzversicherungen(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                var geschaeftsvorgang = this.Daten;
                // Delegates to the reader below, which uses AktuelleBestandsaktionDaten rather
                // than a value from Daten.
                return GetWertEndalteranpassungZusatzversicherungenAusBiPRO();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert den Wert der Endalteranpassung der Zusatzversicherungen aus dem BiPRO-Datencontainer.
        /// </summary>
        /// <returns></returns>
        private bool GetWertEndalteranpassungZusatzversicherungenAusBiPRO()
        {
            try
            {
                if (AktuelleBestandsaktionDaten != null)
                {
                    // As for the main insurance, a missing container or an unset value reads as
                    // false.
                    if (AktuelleBestandsaktionDaten.EndalteranpassungZusatzversicherung.HasValue)
                        return AktuelleBestandsaktionDaten.EndalteranpassungZusatzversicherung.Value;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt Wert der Endalteranpassung der Zusatzversicherungen im BiPRO-Datencontainer.
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        private void SetWertEndalteranpassungZusatzversicherungen(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    // Passes the nullable bool from the field unchanged to the writer below.
                    SetWertEndalteranpassungZusatzversicherungenBiPRO(erfassungsfeldInfo.WertBool());
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setzt Wert der Endalteranpassung der Zusatzversicherungen im BiPRO-Datencontainer.
        /// </summary>
        /// <param name="wert"></param>
        private void SetWertEndalteranpassungZusatzversicherungenBiPRO(bool? wert)
        {
            try
            {
                // Creates the action data on the first write, just like the main-insurance writer.
                if (AktuelleBestandsaktionDaten == null)
                {
                    AktuelleBestandsaktionDaten = new BT_BestandsaktionDaten();
                }
                AktuelleBestandsaktionDaten.EndalteranpassungZusatzversicherung =
                    wert;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Applikation, ex);
                throw ex;
            }
        }

        #endregion Endalteranpassung

        #endregion Oberflächen OF

        /// <summary>
        /// Bei der Fachlichennummer muss ein spezieller Prüfalgorithmus ausgeführt werden.
        /// </summary>
        public bool FachlicheAktionNrAufEindeutigkeitPruefen
        {
            // A plain read of fachlicheAktionNrAufEindeutigkeitPruefen, with no checks and no side
            // effects.
            get
            {
                return fachlicheAktionNrAufEindeutigkeitPruefen;
            }
            set
            {
                // Stored without validation. Only the flag itself changes.
                fachlicheAktionNrAufEindeutigkeitPruefen = value;
            }
        }

        #endregion Methoden
    }
}
