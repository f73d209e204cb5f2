/*
 * Builds the screen output of the bAV gross-salary-conversion analysis as table and graphic
 * objects. AusgabeAnalyse first returns an empty list if a bAV product exists that does not allow
 * analysis. On the "Analyse" tab with a desired variant it builds three expanders, one per
 * variant; otherwise it builds a single table and graphic. AddAusgabeAnalyseTabelle creates one
 * BT_BavAnalyseHelper per table and adds the rows in a fixed order. While doing so it fills a
 * BT_AnalyseGrafikWerte, which is then handed to the graphic builder, so the table must always be
 * built before its graphic.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using Formatierung = SYRIVO.Net.DM.Schnittstelle.Ausgabe.Formatierung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Erzeugt eine Instanz der Oberflächensteuerung für bAV
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Konstanten

        private const bool VERSION_MIT_VOREINSTELLUNGEN = true;
        private const string KeyGutachtenButton = "GutachtenButton";
        private const string SteuerSvAnalyse = "Steuer- und SV-Analyse";
        #endregion
        
        private bool SBU_neu_erstellt;
        private bool Daxrente_neu_erstellt;
        private bool DaxVorteilsrente_neu_erstellt;
        private BT_Voreinstellungen voreinstellungen;
        private bool voreinstellungsBlMussNeuErzeugtWerden;
        private BT_BasisOF basisOF;
        private bool buzEndalterVorbelegen;
        private BT_Berufkriterien aktBerufskriterien;


        #region Analyseausgabe

        /// <summary>
        /// Fertigt die Analyseausgabe.
        /// 
        /// Fertigt die textuelle und grafische Seite der Bruttoentgeltumwandlung und gibt sie zurück.
        /// </summary>
        /// <param name="tabSchluessel">Tab-Schlüssel</param>
        public List<BT_AusgabeObjekt> AusgabeAnalyse(string tabSchluessel)
        {
            // This list is returned empty when analysis is not allowed for the bAV product.
            var schnittstellenAuflistung = new List<BT_AusgabeObjekt>();


            // A null product does not block the analysis; only an existing product for which
            // BavAnalyseErlaubt is false stops it early.
            var bavProdukt = BavProdukt();
            if (bavProdukt != null &&
                !BavAnalyseErlaubt(bavProdukt))
                return schnittstellenAuflistung;

            // Takes the Stufe of the first desired bAV contract whose StufeIstGewuenscht is
            // exactly true. It is null when there is no such contract, which selects the
            // single-table branch below.
            var variante =
                (from x in AnalysePartnerDatenKunde.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>() where x.StufeIstGewuenscht == true select x.Stufe).FirstOrDefault();

            if (tabSchluessel == "Analyse" &&
                variante != null)
            {
                // Exactly three expanders are always produced, regardless of how many variants
                // have data. For example, with variante 2 the result is "Variante 1" (closed),
                // "Variante 2 (Wunsch)" (open) and "Variante 3" (closed).
                for (int i = 1; i <= 3; i++)
                {
                    var expander = GetAusgabeExpanderVariante(i, i == variante);
                    schnittstellenAuflistung.Add(expander);
                }
            }
            else
            {
                // The table call runs first and its returned graphic values feed the graphic. A
                // null variant is passed to both calls, so the helper works without a variant.
                AddAusgabeAnalyseGrafik(schnittstellenAuflistung, 
                    AddAusgabeAnalyseTabelle(schnittstellenAuflistung, null), 
                    null);   
            }

            return schnittstellenAuflistung;
        }

        /// <summary>
        /// Wraps the table and graphic for one variant in an HTML expander. Only the desired
        /// variant starts open and gets the "(Wunsch)" suffix on its label.
        /// </summary>
        private BT_ExpanderObjekt GetAusgabeExpanderVariante(int variante, bool istWunsch)
        {
            var expander = new BT_ExpanderObjekt
            {
                AnzeigeText = "Variante " + variante,
                AusgabeTyp = BT_AusgabeTyp.html,
                ExpanderZu = !istWunsch
            };

            if (istWunsch) expander.AnzeigeText += " (Wunsch)";

            // The table must be built before the graphic, because the graphic reads the values the
            // table rows store in grafikWerte.
            var grafikWerte = AddAusgabeAnalyseTabelle(expander.KindAusgabeObjekte, variante);
            AddAusgabeAnalyseGrafik(expander.KindAusgabeObjekte, grafikWerte, variante);
            return expander;
        }

        /// <summary>
        /// Fertigt die textuelle Analyse-Ausgabe.
        /// 
        /// Fertigt die textuelle Seite der Bruttoentgeltumwandlung und gibt sie zurück.
        /// </summary>
        /// <param name="ausgabe">Beinhaltet die textuelle Analyse-Ausgabe</param>
        private BT_AnalyseGrafikWerte AddAusgabeAnalyseTabelle(List<BT_AusgabeObjekt> ausgabe, int? variante)
        {
            var grafikWerte = new BT_AnalyseGrafikWerte();

            // A fresh helper is created for each table, so each variant's figures come from a
            // helper bound to that variant number.
            var analyseHelper = new BT_BavAnalyseHelper(Daten, variante);
            BT_Verlaufseintrag nettoGehaltPlus = analyseHelper.NettoGehaltPlus;            
            BT_Verlaufseintrag nettoNeueBav = analyseHelper.NettoNeueBav;

            // VwlAgUmwandlung and Avwl are set before any row is added, because AddZeilenVwlIst
            // and AddZeilenVwlNeueBav decide which rows to show from these two values.
            grafikWerte.VwlAgUmwandlung = analyseHelper.GetVwlAgUmgewandelt();
            grafikWerte.Avwl = analyseHelper.GetAvwl();

            var tabelle = new BT_Tabelle();
            ausgabe.Add(tabelle);

            var tabellenKopf = GetTabellenKopf(nettoGehaltPlus, nettoNeueBav);
            // The first header cell is the empty label column, so subtracting one gives the number
            // of value columns. For example, four header cells give 3, which is passed as
            // anzahlWerte to repeat a single amount across every value column.
            var columnIndex = tabellenKopf.WortgruppenListe.Count - 1;
            tabelle.AddZeile(tabellenKopf);
            tabelle.AddZeile(BT_BildschirmausgabeFabrik.HorizontalTrenner());

            // The order of these calls is the row order of the table. Several calls also store
            // values in grafikWerte that later steps and the graphic read.
            AddZeileBruttolohn(tabelle, analyseHelper);
            AddZeilenVwlIst(tabelle, analyseHelper, nettoGehaltPlus, grafikWerte, columnIndex);
            AddZeilenVorhandeneBav(tabelle, analyseHelper, columnIndex);
            AddZeilenGewuenschteBav(tabelle, analyseHelper, grafikWerte, nettoGehaltPlus);
            AddZeilenVwlNeueBav(tabelle, analyseHelper, grafikWerte, nettoGehaltPlus);
            AddZeileSteuerpflichtigesBrutto(tabelle, analyseHelper);
            AddZeilenSozialabgaben(tabelle, analyseHelper, grafikWerte);
            AddZeilenSteuern(tabelle, analyseHelper, grafikWerte);
            AddZeileNettolohn(tabelle, analyseHelper);
            AddZeileAusgezahlteVwl(tabelle, analyseHelper);
            AddZeileAuszahlungsbetrag(tabelle, analyseHelper);

            tabelle.AddZeile(BT_BildschirmausgabeFabrik.LeerZeile());

            // The summary comes after the blank row and is called last, so it receives grafikWerte
            // after all the row methods above have filled it.
            AddZeilenZusammenfassung(tabelle, analyseHelper, grafikWerte, nettoGehaltPlus);
            SetzeSpaltenbreiteUndAusrichtung(tabelle, nettoGehaltPlus, nettoNeueBav);

            return grafikWerte;
        }

        /// <summary>
        /// The column set depends on which entries exist. Without a new-bAV entry only the current
        /// column is shown. With both entries there are three value columns, and with only the
        /// new-bAV entry there are two. nettoGehaltPlus is only considered when nettoNeueBav is
        /// present.
        /// </summary>
        private BT_Zeile GetTabellenKopf(
            BT_Verlaufseintrag nettoGehaltPlus,
            BT_Verlaufseintrag nettoNeueBav)
        {
            BT_Zeile tabellenKopf;
            if (nettoNeueBav == null) 
                tabellenKopf = new BT_Zeile(new string[] { null, "derzeit in EUR" });
            else if (nettoGehaltPlus != null)
                tabellenKopf = new BT_Zeile(new string[] { null, "derzeit in EUR", "mit Gehaltsplus in EUR", "mit bAV in EUR" });
            else 
                tabellenKopf = new BT_Zeile(new string[] { null, "derzeit in EUR", "mit bAV in EUR" });

            tabellenKopf.AddFormatierung(Formatierung.Standard);
            tabellenKopf.SetUmbruch(true);
            return tabellenKopf;
        }

        private void AddZeileBruttolohn(
            BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // The lambda receives the helper and the before/after selector, so the shared AddZeile
            // can ask for the gross salary without VWL for each column.
            var bruttolohn = AddZeile(tabelle, bavAnalyseHelper, "Bruttolohn", (analyseHelper, vorNach) => 
                analyseHelper.GetBruttoOhneVwl(vorNach), false);

            // AddZeile can return null, so formatting and the grey background are applied only
            // when a row was produced.
            if (bruttolohn != null)
            {
                bruttolohn.AddFormatierung(Formatierung.Standard);
                bruttolohn.FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;
            }
        }

        private void AddZeilenVwlIst(BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper,
            BT_Verlaufseintrag nettoGehaltPlus,
            BT_AnalyseGrafikWerte analyseGrafikWerte,
            int anzahlWerte)
        {
            // The current employer VWL is fetched once and reused for the current and Gehaltsplus
            // columns in every branch below.
            var vwlIst = bavAnalyseHelper.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
            // Without AVWL, the current employer VWL is shown only when positive. If it is converted
            // into the bAV, the bAV column shows 0. If there is neither conversion nor AVWL, the same
            // amount is repeated in every value column.
            if (vwlIst > 0 && analyseGrafikWerte.Avwl == 0)
            {
                // The explicit arrays must match the header width. With Gehaltsplus the result is
                // three values (current, current, 0), otherwise two (current, 0).
                if (analyseGrafikWerte.VwlAgUmwandlung > 0)
                {
                    if (nettoGehaltPlus != null)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Arbeitgeberanteil", new[] { vwlIst, vwlIst, 0m }));
                    else
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Arbeitgeberanteil", new[] { vwlIst, 0m }));
                } 
                else
                {
                    // Without conversion or AVWL, the overload taking anzahlWerte repeats vwlIst
                    // in each value column.
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Arbeitgeberanteil", vwlIst, anzahlWerte));
                }
            }

            // With AVWL the employer VWL moves into the bAV as well, so the bAV column shows 0.
            // When conversion and AVWL both apply, only this block adds the VWL row.
            if (analyseGrafikWerte.Avwl > 0)
            {
                if (nettoGehaltPlus != null)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Arbeitgeberanteil", new[] { vwlIst, vwlIst, 0m }));
                else
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Arbeitgeberanteil", new[] { vwlIst, 0m }));
            }
            // The separator is added even when no VWL row was written, so it always closes the VWL
            // section.
            tabelle.AddZeile(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        private void AddZeilenVorhandeneBav(BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper,
            int anzahlWerte)
        {
            var analysePartnerDaten = bavAnalyseHelper.AnalysePartnerDaten;
            // Existing bAV contributions are summed per funding route. Direktversicherung is split
            // by tax attribute, §3.63 and §40b. The other routes are queried without an attribute.
            var dv = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Direktversicherung, BT_ST_FirmenProduktAttribut.Paragraph_3_63);
            var dv40B = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Direktversicherung, BT_ST_FirmenProduktAttribut.Paragraph_40b);
            var pk = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Pensionskasse);
            var pf = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Pensionsfonds);
            var uk = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Unterstuetzungskasse);
            var pz = analysePartnerDaten.GetBestehendeBavBeitragGes(BT_ST_Durchfuehrungsweg.Direktzusage);

            var bestehende = dv + dv40B + pk + pf + uk + pz;
            // The total row and any detail rows appear only when the summed existing contributions
            // are positive. Each amount is repeated across all value columns, because existing bAV
            // is the same in every scenario.
            if (bestehende > 0)
            {
                var zeile = BT_BildschirmausgabeFabrik.Zeile("Vorhandene bAV", bestehende, anzahlWerte);
                if (zeile != null)
                    zeile.AddFormatierung(Formatierung.Standard);

                tabelle.AddZeile(zeile);

                // SteuerlicheAnalyseDetailliert is compared with true, so a null value is treated
                // as not detailed and only the total row is shown.
                if (AnalyseDaten.SteuerlicheAnalyseDetailliert == true)
                {
                    // Each component gets its own row only when it is positive, so zero routes do
                    // not appear in the breakdown.
                    if (dv > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandene DV 3.63", dv, anzahlWerte));
                    if (dv40B > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandene DV 40b", dv40B, anzahlWerte));
                    if (pk > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandene PK", pk, anzahlWerte));
                    if (pf > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandener PF 3.63", pf, anzahlWerte));
                    if (uk > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandene UK", uk, anzahlWerte));
                    if (pz > 0)
                        tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Vorhandene PZ", pz, anzahlWerte));

                    // The last row gets a bottom margin of 5 to set the breakdown apart from the
                    // next block. This is the last detail row, or the total row if no component
                    // was added.
                    tabelle.ZeilenListe.Last().RandUnten = 5;
                }
            }
        }

        private void AddZeilenGewuenschteBav(
            BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper,
            BT_AnalyseGrafikWerte analyseGrafikWerte, 
            BT_Verlaufseintrag nettoGehaltPlus)
        {
            // The desired gross bAV contribution is stored for the graphic and shown only in the
            // bAV column. The current and Gehaltsplus columns show 0.
            analyseGrafikWerte.BavBruttoBeitrag = bavAnalyseHelper.GetBavNeu(BT_BavAnalyseHelper.BT_VorNach.Bav);
            BT_Zeile bavGewuenscht;
            if (nettoGehaltPlus != null)
                bavGewuenscht = BT_BildschirmausgabeFabrik.Zeile("Gewünschte bAV",
                    new[] { 0m, 0m, analyseGrafikWerte.BavBruttoBeitrag });
            else
                bavGewuenscht = BT_BildschirmausgabeFabrik.Zeile("Gewünschte bAV",
                    new[] { 0m, analyseGrafikWerte.BavBruttoBeitrag });

            bavGewuenscht.AddFormatierung(Formatierung.Standard);
            tabelle.AddZeile(bavGewuenscht);
            tabelle.AddZeile(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        /// <summary>
        /// Fügt die Zeilen zur Vwl bei Neu-Bav der Tabelle hinzu
        /// </summary>
        /// <param name="tabelle">Tabelle, der die Zeilen hinzugefügt werden</param>
        private void AddZeilenVwlNeueBav(
            BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper,
            BT_AnalyseGrafikWerte analyseGrafikWerte,
            BT_Verlaufseintrag nettoGehaltPlus)
        {
            // The employee conversion includes VWL and is computed with existing bAV taken into
            // account, for the bAV scenario.
            var bavAnMitVwl = bavAnalyseHelper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav);

            // The employer contribution without VWL is stored in grafikWerte, so the graphic and
            // later steps can use it. It is shown only when positive.
            analyseGrafikWerte.BavAgBeitragOhneVwl = bavAnalyseHelper.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav);

            if (nettoGehaltPlus == null)
            {
                tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Entgeltumwandlung", new[] { 0m, bavAnMitVwl }));
                // AVWL takes precedence over employer VWL conversion, so at most one of these two
                // rows appears. This matches the VWL handling in AddZeilenVwlIst.
                if (analyseGrafikWerte.Avwl > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("AVWL-Anteil", new[] { 0m, analyseGrafikWerte.Avwl }));
                else if (analyseGrafikWerte.VwlAgUmwandlung > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Umwandlung (Arbeitgeber)", new[] { 0m, analyseGrafikWerte.VwlAgUmwandlung }));
                if (analyseGrafikWerte.BavAgBeitragOhneVwl > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Arbeitgeberbeitrag", new[] { 0m, analyseGrafikWerte.BavAgBeitragOhneVwl }));
            }
            else
            {
                // Same rows as above, with an extra 0 for the Gehaltsplus column so the row
                // matches the three-column header.
                tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Entgeltumwandlung", new[] { 0m, 0m, bavAnMitVwl }));
                if (analyseGrafikWerte.Avwl > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("AVWL-Anteil", new[] { 0m, 0m, analyseGrafikWerte.Avwl }));
                else if (analyseGrafikWerte.VwlAgUmwandlung > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("VWL-Umwandlung (Arbeitgeber)", new[] { 0m, 0m, analyseGrafikWerte.VwlAgUmwandlung }));
                if (analyseGrafikWerte.BavAgBeitragOhneVwl > 0)
                    tabelle.AddZeile(BT_BildschirmausgabeFabrik.Zeile("Arbeitgeberbeitrag", new[] { 0m, 0m, analyseGrafikWerte.BavAgBeitragOhneVwl }));
            }

            tabelle.AddZeile(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        private void AddZeileSteuerpflichtigesBrutto(BT_Tabelle tabelle,
            BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // This single-argument overload of AddZeile passes a net-salary entry to the lambda,
            // which reads the monthly taxable gross from it.
            AddZeile(tabelle, bavAnalyseHelper, "steuerpflichtiges Brutto",
                nettoEintrag => nettoEintrag.GetSteuerBruttoMtl(), false);
        }
        #endregion
    }
}
