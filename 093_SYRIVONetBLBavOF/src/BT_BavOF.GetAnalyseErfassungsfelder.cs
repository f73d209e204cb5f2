/*
 * Builds the tree of input fields the user interface shows for the bAV tax and contribution
 * analysis, hung under one root group that both return paths hand back as the only list element.
 * In analysis-calculator mode the tax analysis is switched on and analysis data may first be
 * derived from TAA. Otherwise a yes/no question is added whose state decides whether anything else
 * follows, and the method returns early when the analysis is off. Income, existing-bAV and
 * (calculator mode only) desired-bAV groups are filled by helper methods that receive their parent
 * node. Users holding the developer-view right also get hidden debug amounts from
 * BT_BavAnalyseHelper and an extra button-row group.
 */
#region Using-Direktiven
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BavBasis;
using dmb = SYRIVO.Net.DM.Bipro;
using dmbl = SYRIVO.Net.DM.Bipro.Leben;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using Resource = SYRIVO.Net.BL.BAV.Resource;
#endregion

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// BAV-Anwendungsklasse für die Oberflächensteuerung
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region fachliche Methoden

        /// <summary>
        /// Erfassungsfelder zum Erfassen der Analysedaten für die Oberflächeninstanz
        /// </summary>
        /// <returns>
        /// Erfassungsfelder für Analysedaten
        /// </returns>
        public List<BT_ErfassungsfeldInfo> GetAnalyseErfassungsfelder()
        {
            // Root container with an empty display text; every group, question and button row
            // built below is added beneath it.
            BT_ErfassungsfeldInfo anaGruppe = new BT_ErfassungsfeldInfo
                                          {
                                              Schluessel = "GruppeAnalyse",
                                              AnzeigeText = string.Empty
                                          };
            // Calculator mode never shows the yes/no question and forces the tax analysis on, so
            // it always continues to the income group.
            if (IstAnalyseRechner)
            {
                AnalyseDaten.SteuerlicheAnalyse = true;
                // Analysis data is derived from TAA only when no Analyse object exists yet and TAA
                // is present.
                if (Analyse == null
                    && TAA!=null)
                {
                    AnalyseAusTaa();
                }
            }
            else
            {
                dmbl.BT_Produkt lProdukt = BavProdukt();
                bool arbeitgeberFinanziert = false;
                // An employer-financed product switches the analysis off; the local flag remembers
                // this so the question can be hidden and annotated below.
                if (lProdukt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    AnalyseDaten.SteuerlicheAnalyse = false;
                    arbeitgeberFinanziert = true;
                }

                // Mandatory yes/no question defaulting to true; it is created in both
                // non-calculator cases, even when it ends up hidden.
                BT_ErfassungsfeldInfo<bool?> fragenGruppe = new BT_ErfassungsfeldInfo<bool?>
                                          {
                                              Schluessel = "SteuerlicheBetrachtungJN",
                                              AnzeigeText =
                                                  "Betrachtung von Steuern und Abgaben",
                                              PflichtFeld = true,
                                              StandardWert = true,
                                              UpdateNoetig = true
                                          };
                // The question is attached to the root node together with GetWertAnalyseEinkommen,
                // SetWertAnalyseJaNein and its default value.
                fragenGruppe.AddTo(anaGruppe, GetWertAnalyseEinkommen, fragenGruppe.StandardWert, SetWertAnalyseJaNein, true);
                if (arbeitgeberFinanziert)
                {
                    // Employer-financed case: only a hint is added and the field hidden; unlike
                    // the branch below, the field value itself is not set here.
                    fragenGruppe.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                    null,
                                                                                    "Eine arbeitgeberfinanzierte bAV wirkt sich i. d. R. nicht auf das Gehalt aus."));
                    fragenGruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                else if (TAA != null && !BavAnalyseErlaubt(lProdukt))
                {
                    // With TAA present and BavAnalyseErlaubt rejecting the product, the analysis
                    // is turned off, the question is forced to false, hidden and given the
                    // EinkommenZuGeringFuerAnwendung hint.
                    AnalyseDaten.SteuerlicheAnalyse = false;
                    fragenGruppe.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                    BT_ST_Meldung.EinkommenZuGeringFuerAnwendung,
                                                                                    Resource.HinweisSteuerSv));
                    fragenGruppe.Wert = false;
                    fragenGruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                // Comparing with != true also treats an unset (null) flag as off, so e.g. an
                // employer-financed product ends here with the root holding only the hidden
                // question.
                if (AnalyseDaten.SteuerlicheAnalyse != true)
                {
                    return new List<BT_ErfassungsfeldInfo> { anaGruppe };
                }
            }

            // Income group, reached in calculator mode or when the tax analysis is on.
            BT_ErfassungsfeldInfo infoEinkommen = BT_ErfassungsfeldFabrik.InfoOberpunkt("AnalyseEinkommenGruppe",
                                                        "Einkommensdaten/gewünschte bAV");
            // Outside calculator mode the income expander is opened automatically.
            if (!IstAnalyseRechner)
            {
                infoEinkommen.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            }
            anaGruppe.Add(infoEinkommen);
            // The group is filled only after it has been attached to the root node.
            AddAnalyseEinkommenErfassungsfelder(infoEinkommen);
            // == true treats null as no existing bAV to consider.
            if (AnalyseDaten.SteuerlicheAnalyseMitBestehenderBav == true)
            {
                BT_ErfassungsfeldInfo bestehendInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("AnalyseBestehendGruppe",
                                                                                            "Vorhandene bAV");
                anaGruppe.Add(bestehendInfo);
                AddAnalyseBestehendeBavErfassungsfelder(bestehendInfo);
            }
            else if (AnalysePartnerDatenKunde != null)
            {
                // Without existing-bAV consideration, every existing bAV contract is removed from
                // the customer partner data; ToList copies the query result first, so the removals
                // cannot alter the sequence being iterated.
                foreach (BT_LebenVertrag vertrag in AnalysePartnerDatenKunde.AbfrageBestehendeBavVertraege().ToList())
                {
                    AnalysePartnerDatenKunde.BestehenderVertrag.Remove(vertrag);
                }
            }

            if (IstAnalyseRechner)
            {
                // The desired-bAV group is nested inside the income group rather than under the
                // root, and its marker is assigned outright, replacing any earlier markers on it.
                BT_ErfassungsfeldInfo neuInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("AnalyseNeuGruppe",
                                                        "Gewünschte bAV");
                neuInfo.Kennzeichen = BT_Kennzeichen.NachfrageErforderlich;
                infoEinkommen.Add(neuInfo);
                AddAnalyseNeueBavErfassungsfelder(infoEinkommen);
            }

            // Debug values are built only for a logged-in user with the developer-view right and
            // only when customer partner data exists.
            if (AktuellerBenutzer != null
                && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                BT_AnalysePartnerDaten partnerDaten = AnalysePartnerDatenKunde;
                if (partnerDaten != null)
                {
                    decimal bavAn = 0;
                    decimal bavAg = 0;
                    // Yields the yearly totals of existing bAV contributions, split into employee
                    // (bavAn) and employer (bavAg) parts.
                    partnerDaten.GetBestehendeBavBeitragGes(BT_ST_Zahlungsweise.Jaehrlich_1, out bavAn, out bavAg);

                    BT_BavAnalyseHelper hlp = new BT_BavAnalyseHelper(Daten);
                    // Employer share for the new bAV is the helper's employer amount without VWL
                    // minus the existing employer contribution, e.g. 1200 − 400 gives 800 EUR.
                    decimal bavAgNeu = hlp.GetBavAgOhneVwl() - bavAg;
                    BT_ErfassungsfeldInfo debugInfo = new BT_ErfassungsfeldInfo();
                    debugInfo.Schluessel = "DebugInfos";
                    debugInfo.AnzeigeText = "Debug-Infos";
                    anaGruppe.Add(debugInfo);                    
                    // Every debug field is marked invisible and carries the unit EUR, so it holds
                    // values without being displayed.
                    debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                                      {
                                          Schluessel = "DebugBavBestehendAg",
                                          AnzeigeText = "bestehende bAV, Arbeitgeberbeitrag",
                                          Wert = bavAg,
                                          Einheit = "EUR",
                                          Kennzeichen = BT_Kennzeichen.Unsichtbar
                                      });
                    debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "DebugBavNeuAg",
                        AnzeigeText = "abzuschließende bAV, Arbeitgeberbeitrag",
                        Wert = bavAgNeu,
                        Einheit = "EUR",
                        Kennzeichen = BT_Kennzeichen.Unsichtbar
                    });

                    // The next three fields show the employer subsidy components separately: fixed
                    // amount, percentage converted to euros, and the social-insurance saving.
                    decimal bavAgFest = hlp.GetBavAgNeuFest();
                    debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "DebugBavAgFest",
                        AnzeigeText = "Arbeitgeberzuschuss (fest)",
                        Wert = bavAgFest,
                        Einheit = "EUR",
                        Kennzeichen = BT_Kennzeichen.Unsichtbar
                    });

                    decimal bavAgPro = hlp.GetBavAgNeuProzentInEur();
                    debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "DebugBavAgProzent",
                        AnzeigeText = "Arbeitgeberzuschuss (aus Prozent)",
                        Wert = bavAgPro,
                        Einheit = "EUR",
                        Kennzeichen = BT_Kennzeichen.Unsichtbar
                    });


                    decimal bavAgSv = hlp.GetBavAgNeuSvSpar();
                    debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "DebugBavAgSvSpar",
                        AnzeigeText = "Arbeitgeberzuschuss (SV-Ersparnis)",
                        Wert = bavAgSv,
                        Einheit = "EUR",
                        Kennzeichen = BT_Kennzeichen.Unsichtbar
                    });


                    // Without a new bAV in the helper, the employee, VWL and AVWL breakdown is
                    // skipped and only the four employer amounts are shown.
                    if (hlp.NeueBav != null)
                    {
                        // Employee salary-conversion contribution of the new bAV.
                        debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "DebugBavAn",
                            AnzeigeText = "Entgeltumwandlung",
                            Wert = hlp.NeueBav.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag),
                            Einheit = "EUR",
                            Kennzeichen = BT_Kennzeichen.Unsichtbar
                        });
                        // Employee VWL conversion, listed separately because the display text
                        // states it is not contained in the salary conversion above.
                        debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "DebugBavVwlAn",
                            AnzeigeText = "VWL-AN-Umwandlung (nicht in Entgeltumwandlung enthalten)",
                            Wert = hlp.NeueBav.GetBeitrag(BT_EnumBeitragErweitert.VwlAn),
                            Einheit = "EUR",
                            Kennzeichen = BT_Kennzeichen.Unsichtbar
                        });
                        // Employer VWL conversion taken from the VWL share of the gross
                        // contribution.
                        debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "DebugBavVwlAg",
                            AnzeigeText = "VWL-AG-Umwandlung",
                            Wert = hlp.NeueBav.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL),
                            Einheit = "EUR",
                            Kennzeichen = BT_Kennzeichen.Unsichtbar
                        });
                        // AVWL contribution read through its own accessor instead of GetBeitrag.
                        debugInfo.Add(new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "DebugBavAvwl",
                            AnzeigeText = "AVWL-Beitrag",
                            Wert = hlp.NeueBav.GetAvwlBeitrag(),
                            Einheit = "EUR",
                            Kennzeichen = BT_Kennzeichen.Unsichtbar
                        });
                    }
                }
            }
            // The standard button row is appended for every user, after any debug group, so it
            // sits below the analysis fields.
            anaGruppe.Add(BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false));

            if (AktuellerBenutzer != null
                && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                // Second developer-view check adds a separately keyed button row configured by
                // BiproFuerDruckButtonHinzu.
                BT_ErfassungsfeldInfo gruppeDruck = new BT_ErfassungsfeldInfo
                                                  {
                                                      Schluessel = "GruppeButtonZeileDebug",
                                                      AnzeigeText =
                                                          "Button Zeile",
                                                      Typ = BT_Typ.StringFestsetzbar
                                                  };
                BT_BasisOF.BiproFuerDruckButtonHinzu(gruppeDruck);
                anaGruppe.Add(gruppeDruck);
            }

            // The root is returned wrapped in a one-element list, matching the early return for a
            // disabled analysis.
            return new List<BT_ErfassungsfeldInfo> { anaGruppe };
        }

        #endregion
    }
}
