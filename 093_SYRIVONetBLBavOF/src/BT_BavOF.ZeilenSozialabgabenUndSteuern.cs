/*
 * Builds the social-security, tax, net-pay and summary rows of the pay-analysis output table,
 * comparing up to three scenarios: the current state (Ist), a gross raise (GehaltPlus) and the new
 * bAV. Each row method pulls per-scenario values from the BT_BavAnalyseHelper through AddZeile
 * overloads and then formats the row it gets back. The tax and social-security methods also write
 * savings figures into the shared BT_AnalyseGrafikWerte. Detail rows appear only when
 * AnalyseDaten.SteuerlicheAnalyseDetailliert is true. SetzeSpaltenbreiteUndAusrichtung sizes the
 * columns to the number of scenarios: three value columns with GehaltPlus, two with only the new
 * bAV, and one otherwise.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.BL.Leben;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Steuerung der BAV/Lohnanalyse in der Oberfläche.
    /// Stellt alle Funktionen zur Steuerung, Eingabe, Berechnung und Ausgabe für die Lohnanalyse zur Verfügung.
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fügt die Zeile für die Sozialabgaben und ggf. eine Gesamtsumme
        /// für den Arbeitnehmer-Anteil zum Ausgabe-Tabelle hinzu.
        /// </summary>
        /// <param name="tabelle">Tabelle, auf welche die Zeile hinzugefügt werden soll.</param>
        /// <param name="bavAnalyseHelper">Helfer für Datenzugriff bzgl. der Lohnanalyse</param>
        private void AddZeilenSozialabgaben(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper, BT_AnalyseGrafikWerte analyseGrafikWerte)
        {
            // These are the three scenario entries. GehaltPlus may be null, and the code below
            // branches on that.
            BT_Verlaufseintrag nettoIst = bavAnalyseHelper.NettoIst;
            BT_Verlaufseintrag nettoGehaltPlus = bavAnalyseHelper.NettoGehaltPlus;
            BT_Verlaufseintrag nettoNeueBav = bavAnalyseHelper.NettoNeueBav;

            // Each scenario gets a pension (Rente) assessment base and then a health (Krankheit)
            // base. A value is null when the scenario entry is missing or has no insurance of that
            // kind.
            decimal? bemessungsgrlGrvIst = GetSozVersGrvBemessungsgroesse(nettoIst, BT_ST_SozialversicherungArt.Rente);
            decimal? bemessungsgrlGrvGehaltPlus = GetSozVersGrvBemessungsgroesse(nettoGehaltPlus, BT_ST_SozialversicherungArt.Rente);
            decimal? bemessungsgrlGrvNeueBav = GetSozVersGrvBemessungsgroesse(nettoNeueBav, BT_ST_SozialversicherungArt.Rente);

            decimal? bemessungsgrlZalrorixIst = GetSozVersGrvBemessungsgroesse(nettoIst, BT_ST_SozialversicherungArt.Krankheit);
            decimal? bemessungsgrlZalrorixGehaltPlus = GetSozVersGrvBemessungsgroesse(nettoGehaltPlus, BT_ST_SozialversicherungArt.Krankheit);
            decimal? bemessungsgrlZalrorixNeueBav = GetSozVersGrvBemessungsgroesse(nettoNeueBav, BT_ST_SozialversicherungArt.Krankheit);

            // When all three pairs match, one combined row stands for both bases. Two nulls count
            // as equal here, because lifted == on decimal? is true when both sides are null. For
            // example, pension 5000/5000/4800 with health 5000/5000/4800 gives a single
            // "soz.vers.pflichtig" row. A health base of 4500 in any column splits the display
            // into a GRV row and a separate health row.
            bool alleAbgabenEinheitlich = false;
            if (bemessungsgrlGrvIst == bemessungsgrlZalrorixIst && bemessungsgrlGrvGehaltPlus == bemessungsgrlZalrorixGehaltPlus && bemessungsgrlGrvNeueBav == bemessungsgrlZalrorixNeueBav)
            {
                alleAbgabenEinheitlich = true;
            }

            // Only the Ist column decides whether the row is shown. The ?? 0 turns a missing base
            // into zero, so a null or non-positive Ist base hides the row even if other columns
            // have values.
            if ((bemessungsgrlGrvIst ?? 0) > 0)
            {
                string beschriftung = alleAbgabenEinheitlich ? "soz.vers.pflichtig" : "soz.vers.pflichtig (GRV)";
                AddZeile(tabelle, bavAnalyseHelper, beschriftung, bemessungsgrlGrvIst, bemessungsgrlGrvGehaltPlus, bemessungsgrlGrvNeueBav, false);
            }

            // The separate health row is needed only when the bases differ. Like the pension row,
            // it is keyed on the Ist column alone.
            if (!alleAbgabenEinheitlich && (bemessungsgrlZalrorixIst ?? 0) > 0)
            {
                AddZeile(tabelle, bavAnalyseHelper, "soz.vers.pflichtig (ZALRORIX)", bemessungsgrlZalrorixIst, bemessungsgrlZalrorixGehaltPlus, bemessungsgrlZalrorixNeueBav, false);
            }

            // The separator divides the assessment-base rows from the contribution total below.
            BT_TabErweiterungen.AddZeile(tabelle, BT_BildschirmausgabeFabrik.HorizontalTrenner());

            // The lambda picks each scenario's employee share of contributions. The row is bolded
            // only when AddZeile returns one.
            BT_Zeile zeileSozialabgabenAN = AddZeile(tabelle, bavAnalyseHelper, "Sozialabgaben", netto => netto.SozialVersicherungAN(), false);
            if (zeileSozialabgabenAN != null)
            {
                BT_TabErweiterungen.AddFormatierung(zeileSozialabgabenAN, Formatierung.Fett);
            }

            // The baseline for the saving is GehaltPlus when that scenario exists, otherwise Ist.
            // Example: Ist 900 and new bAV 820 give SvSpar 80, so a positive value means lower
            // employee contributions under the bAV.
            if (nettoGehaltPlus != null)
            {
                analyseGrafikWerte.SvSpar = nettoGehaltPlus.SozialVersicherungAN() - nettoNeueBav.SozialVersicherungAN();
            }
            else
            {
                analyseGrafikWerte.SvSpar = nettoIst.SozialVersicherungAN() - nettoNeueBav.SozialVersicherungAN();
            }

            // The KV/RV/AV/PV breakdown follows the bold total.
            AddZeilenSozialabgabenDetailiert(tabelle, bavAnalyseHelper);
        }

        /// <summary>
        /// Reads the assessment base for whichever insurance kind is passed, including Krankheit,
        /// from one scenario entry. It yields null when the entry is null or lacks that insurance.
        /// </summary>
        private decimal? GetSozVersGrvBemessungsgroesse(BT_Verlaufseintrag verlaufseintrag, BT_ST_SozialversicherungArt sozArt)
        {
            if (verlaufseintrag != null)
            {
                BT_Sozialversicherung grv = verlaufseintrag.GetSozialVersicherung(sozArt);
                if (grv != null)
                {
                    return grv.Bemessungsgroesse;
                }
            }
            return null;
        }

        /// <summary>
        /// Ggf. wird eine detaillierte Darstelldung der Sozialversicherungsabgaben
        /// (ganz genau: KV, RV, AV, PV) zur Zeile hinzugefügt.
        /// </summary>
        /// <param name="tabelle">Tabelle, in welche Zeile hinzugefügt werden sollen</param>
        /// <param name="bavAnalyseHelper">Helfer für BAV-Analysezugriffe</param>
        private void AddZeilenSozialabgabenDetailiert(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // Rows are added only when the flag is exactly true; any other value leaves the table
            // unchanged.
            if (AnalyseDaten.SteuerlicheAnalyseDetailliert == true)
            {
                // The detail rows go in a fixed order of pension, unemployment, health and care,
                // each built by AddSozVersZeile.
                AddSozVersZeile(tabelle, bavAnalyseHelper, BT_ST_SozialversicherungArt.Rente, false);
                AddSozVersZeile(tabelle, bavAnalyseHelper, BT_ST_SozialversicherungArt.Arbeitslos, false);
                AddSozVersZeile(tabelle, bavAnalyseHelper, BT_ST_SozialversicherungArt.Krankheit, false);
                AddSozVersZeile(tabelle, bavAnalyseHelper, BT_ST_SozialversicherungArt.Pflege, false);
            }
        }

        /// <summary>
        /// Fügt die Zeilen für die Steuerabgaben und ggf. eine Gesamtsumme
        /// für den Arbeitnehmer-Anteil zum Ausgabe-Tabelle hinzu.
        /// </summary>
        /// <param name="tabelle">Tabelle, auf welche die Zeilen hinzugefügt werden soll.</param>
        /// <param name="bavAnalyseHelper">Helfer für Datenzugriff bzgl. der Lohnanalyse</param>
        private void AddZeilenSteuern(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper, BT_AnalyseGrafikWerte analyseGrafikWerte)
        {
            BT_Verlaufseintrag nettoIst = bavAnalyseHelper.NettoIst;
            BT_Verlaufseintrag nettoGehaltPlus = bavAnalyseHelper.NettoGehaltPlus;
            BT_Verlaufseintrag nettoNeueBav = bavAnalyseHelper.NettoNeueBav;

            // GesamteSteuer supplies each scenario's total tax. As with the contributions, the row
            // is bolded only when one is returned.
            BT_Zeile zeileSteuern = AddZeile(tabelle, bavAnalyseHelper, "Steuern", netto => netto.GesamteSteuer(), false);
            if (zeileSteuern != null)
            {
                BT_TabErweiterungen.AddFormatierung(zeileSteuern, Formatierung.Fett);
            }

            // Uses the same baseline choice as SvSpar: GehaltPlus if present, otherwise Ist, each
            // minus the new-bAV tax.
            if (nettoGehaltPlus != null)
            {
                analyseGrafikWerte.SteuerSpar = nettoGehaltPlus.GesamteSteuer() - nettoNeueBav.GesamteSteuer();
            }
            else
            {
                analyseGrafikWerte.SteuerSpar = nettoIst.GesamteSteuer() - nettoNeueBav.GesamteSteuer();
            }

            // Here the details come before the closing separator, whereas in the social-security
            // block the separator precedes the total.
            AddZeilenSteuerDetailiert(tabelle, bavAnalyseHelper);

            // The separator closes the tax block.
            BT_TabErweiterungen.AddZeile(tabelle, BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        /// <summary>
        /// Ggf. wird eine detaillierte Darstelldung der Steuerabgaben
        /// (ganz genau: LStA, Soli, Kirchensteuer) zur Zeile hinzugefügt.
        /// </summary>
        /// <param name="tabelle">Tabelle, in welche Zeile hinzugefügt werden sollen</param>
        /// <param name="bavAnalyseHelper">Helfer für BAV-Analysezugriffe</param>
        private void AddZeilenSteuerDetailiert(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // Wage tax, solidarity surcharge and church tax are each read straight from the
            // scenario entry.
            if (AnalyseDaten.SteuerlicheAnalyseDetailliert == true)
            {
                // Lohnsteuer
                AddZeile(tabelle, bavAnalyseHelper, "Lohnsteuer", netto => netto.Steuer, false);

                // Soli
                AddZeile(tabelle, bavAnalyseHelper, "Solidaritätszuschlag", netto => netto.Solidaritaetszuschlag, false);

                // Kirchensteuer
                AddZeile(tabelle, bavAnalyseHelper, "Kirchensteuer", netto => netto.Kirchensteuer, false);
            }
        }

        /// <summary>
        /// Fügt eine Zeile mit dem Nettolohn (ohne aus der bAV resultierende Abzüge/Einkünfte)
        /// zum Ausgabetabelle hinzu
        /// </summary>
        private void AddZeileNettolohn(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // This overload hands the lambda the helper plus a scenario selector. The helper
            // computes net pay without bAV effects instead of reading it from an entry. A returned
            // row is bolded and shaded green.
            BT_Zeile zeileNettolohn = AddZeile(tabelle, bavAnalyseHelper, "Nettolohn",
                                               (helper, vorNach) => helper.GetNettoOhneBav(vorNach), false);
            if (zeileNettolohn != null)
            {
                BT_TabErweiterungen.AddFormatierung(zeileNettolohn, Formatierung.Fett);
                zeileNettolohn.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
            }
        }

        /// <summary>
        /// Fügt eine Zeile mit der ausgezahlten VWL
        /// zum Tabelle hinzu
        /// </summary>
        private void AddZeileAusgezahlteVwl(BT_Tabelle tabelle, BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // Uses the same two-argument form and applies no formatting.
            AddZeile(tabelle, bavAnalyseHelper, "ausgezahlte VWL", (helper, vorNach) => helper.GetVwlAusgezahlt(vorNach), false);
        }

        private void AddZeileAuszahlungsbetrag(BT_Tabelle tab, BT_BavAnalyseHelper bavAnalyseHelper)
        {
            // The payout row is bolded when AddZeile returns it.
            BT_Zeile zeileAuszahlungsbtrag = AddZeile(tab, bavAnalyseHelper, "Auszahlungsbetrag", (helper, vorNach) => helper.GetAuszahlung(vorNach), false);
            if (zeileAuszahlungsbtrag != null)
            {
                BT_TabErweiterungen.AddFormatierung(zeileAuszahlungsbtrag, Formatierung.Fett);
            }
        }

        private void AddZeilenZusammenfassung(BT_Tabelle tab,
                                              BT_BavAnalyseHelper bavAnalyseHelper,
                                              BT_AnalyseGrafikWerte analyseGrafikWerte, BT_Verlaufseintrag nettoGehaltPlus)
        {
            // The heading row carries a null value, so only its label shows.
            BT_Zeile zeileGewuenschteBAV = new BT_Zeile("Gewünschte bAV", null);
            BT_TabErweiterungen.AddFormatierung(zeileGewuenschteBAV, Formatierung.Fett);
            BT_TabErweiterungen.AddZeile(tab, zeileGewuenschteBAV);

            // Shows the gross bAV contribution from the graphic values. It gets a bottom margin of
            // 5 and its own background to set it apart from the green rows below.
            BT_Zeile zeileBruttoEmployerContr = BT_BildschirmausgabeFabrik.Zeile(
                "Bruttogesamtbeitrag", analyseGrafikWerte.BavBruttoBeitrag);

            BT_TabErweiterungen.AddFormatierung(zeileBruttoEmployerContr, Formatierung.Fett);
            zeileBruttoEmployerContr.RandUnten = 5;
            zeileBruttoEmployerContr.FarbigHinterlegen = BT_Hintergrundfarbe.Schnittstelle_Persistenz_Aenderung;
            BT_TabErweiterungen.AddZeile(tab, zeileBruttoEmployerContr);


            // The effective employee-cost rows follow directly under the contribution.
            AddZeilenEffektiverAnAufwand(bavAnalyseHelper, analyseGrafikWerte, tab, nettoGehaltPlus);
        }

        private void AddZeilenEffektiverAnAufwand(BT_BavAnalyseHelper bavAnalyseHelper, BT_AnalyseGrafikWerte analyseGrafikWerte,
                                                  BT_Tabelle tab, BT_Verlaufseintrag nettoGehaltPlus)
        {
            // The share is passed into the graphic values before the range check, so that happens
            // even when no rows are written. The rows below read BavAnNettoBeitrag from
            // analyseGrafikWerte, not from anteilNetto.
            BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anteilNetto = bavAnalyseHelper.GetAnAnteil();
            analyseGrafikWerte.Set(anteilNetto);

            // A percentage outside 0 to 100 produces no rows at all, not even the blank line.
            if (anteilNetto.Prozent >= 0 && anteilNetto.Prozent <= 100)
            {
                BT_TabErweiterungen.AddZeile(tab, BT_BildschirmausgabeFabrik.LeerZeile());
                // The Ist and bAV payouts are used only in the GehaltPlus branch.
                decimal? nettoSoll = bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist);
                decimal? nettoNeue = bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav);

                // Without GehaltPlus, the rows use the single-value constructor.
                if (nettoGehaltPlus == null)
                {
                    BT_Zeile zeileNetto = new BT_Zeile("effektiver Arbeitnehmeraufwand (netto)", analyseGrafikWerte.BavAnNettoBeitrag.ToString("N2"));
                    zeileNetto.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                    BT_TabErweiterungen.AddZeile(tab, zeileNetto);

                    if (analyseGrafikWerte.VwlAnUmwandlung > 0)
                    {
                        BT_Zeile zeileVwlStaatsZu = new BT_Zeile("VWL-Umwandlung (Arbeitnehmer)", analyseGrafikWerte.VwlAnUmwandlung.ToString("N2"));
                        zeileVwlStaatsZu.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                        BT_TabErweiterungen.AddZeile(tab, zeileVwlStaatsZu);
                    }

                    BT_Zeile zeilePercent = new BT_Zeile("Arbeitnehmeraufwand am bAV-Gesamtbeitrag", anteilNetto.Prozent.ToString("N0") + " %");
                    zeilePercent.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                    BT_TabErweiterungen.AddZeile(tab, zeilePercent);
                }
                else if (nettoSoll != null && nettoNeue != null)
                {
                    // This branch runs only when both the Ist and bAV payouts are known. Its rows
                    // fill the first two value columns with "---" so the figure lands in the
                    // third, bAV column.
                    decimal? nettoGehaltPlusDezimal = bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.GehaltPlus);
                    BT_Zeile zeileNetto = new BT_Zeile("effektiver Arbeitnehmeraufwand (netto)","---", "---", analyseGrafikWerte.BavAnNettoBeitrag.ToString("N2"));
                    zeileNetto.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                    BT_TabErweiterungen.AddZeile(tab, zeileNetto);

                    if (analyseGrafikWerte.VwlAnUmwandlung > 0)
                    {
                        BT_Zeile zeileVwlStaatsZu = new BT_Zeile("VWL-Umwandlung (Arbeitnehmer)", "---", "---", analyseGrafikWerte.VwlAnUmwandlung.ToString("N2"));
                        zeileVwlStaatsZu.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                        BT_TabErweiterungen.AddZeile(tab, zeileVwlStaatsZu);
                    }

                    // Example: payouts of 2000 (Ist), 2100 (GehaltPlus) and 2050 (bAV) give 100 in
                    // the GehaltPlus column and 50 in the bAV column. A null GehaltPlus payout
                    // counts as 0, which makes the first value negative, here -2000.
                    decimal zeileGehaltMindereinnahme = (nettoGehaltPlusDezimal ?? 0) - nettoSoll.Value;
                    decimal gehaltPlusNeueBav = nettoNeue.Value - nettoSoll.Value;
                    BT_Zeile zeilenGehaltErhoehung;
                    // A bAV payout that is not above Ist shows "---" in the bAV column instead of
                    // zero or a negative figure.
                    if (gehaltPlusNeueBav > 0)
                    {
                        zeilenGehaltErhoehung = new BT_Zeile("Gehaltserhöhung netto", "---", 
                                                             zeileGehaltMindereinnahme.ToString("N2"), gehaltPlusNeueBav.ToString("N2"));
                    }
                    else
                    {
                        zeilenGehaltErhoehung = new BT_Zeile("Gehaltserhöhung netto", "---",
                                                             zeileGehaltMindereinnahme.ToString("N2"), "---");
                    }

                    zeilenGehaltErhoehung.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                    
                    BT_TabErweiterungen.AddZeile(tab, zeilenGehaltErhoehung);

                    // N0 rounds the share to a whole percent before the percent sign is appended.
                    BT_Zeile zeilePercent = new BT_Zeile("Arbeitnehmeranteil am bAV-Gesamtbeitrag", "---", "---", anteilNetto.Prozent.ToString("N0") + " %");
                    zeilePercent.FarbigHinterlegen = BT_Hintergrundfarbe.Gruen;
                    BT_TabErweiterungen.AddZeile(tab, zeilePercent);
                }
            }
        }

        /// <summary>
        /// The label column 0 is set to 2 first. The value columns then depend on the scenarios
        /// present: three columns at 1 each with GehaltPlus, two when only the new bAV exists, or a
        /// single column at 2. All value columns are centered. Callers should pass the same
        /// scenario entries that were used to fill the rows.
        /// </summary>
        private void SetzeSpaltenbreiteUndAusrichtung(BT_Tabelle tab, 
                                                      BT_Verlaufseintrag nettoGehaltPlus, BT_Verlaufseintrag nettoNeueBav)
        {
            BT_TabErweiterungen.SetSpaltenbreite(tab, 2, 0);
            if (nettoGehaltPlus != null)
            {
                BT_TabErweiterungen.SetSpaltenbreite(tab, 1, 1);
                BT_TabErweiterungen.SetSpaltenbreite(tab, 1, 2);
                BT_TabErweiterungen.SetSpaltenbreite(tab, 1, 3);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 1);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 2);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 3);
            }
            else if (nettoNeueBav != null)
            {
                BT_TabErweiterungen.SetSpaltenbreite(tab, 1, 1);
                BT_TabErweiterungen.SetSpaltenbreite(tab, 1, 2);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 1);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 2);
            }
            else
            {
                BT_TabErweiterungen.SetSpaltenbreite(tab, 2, 1);
                BT_TabErweiterungen.SetSpaltenAusrichtung(tab, HorizontaleAusrichtung.Zentriert, 1);
            }
        }
    }
}
