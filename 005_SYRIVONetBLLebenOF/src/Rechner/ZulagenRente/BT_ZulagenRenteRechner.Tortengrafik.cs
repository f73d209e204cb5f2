/*
 * Builds the pie-chart content and its surrounding texts for the allowance pension calculation, as
 * well as a contribution hint and the settings field tree. The segment builder returns
 * label-to-amount pairs whose footnote markers (1), 2), 3)) must match the footer text, which
 * numbers its notes by the same income check. The bonus segment and the bonus footnote both appear
 * only when the notional career-starter bonus is positive. The headline switches on whether part
 * of the own contribution is still unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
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
        /// <summary>
        /// erstellt die Tortengrafik-Anteile des aktuellen ZulagenRente-Berechnungszyklus
        /// hier wird noch nicht das Layout der Segmente festgelegt
        /// </summary>
        public Dictionary<string, string> TortengrafikInhalte()
        {
            // The main product component's start date and payment mode drive the maximum
            // career-starter bonus below.
            BT_Elementarprodukt elp = LebenElementarProduktHV;
            Dictionary<string, string> dict = new Dictionary<string, string>();

            string grundzulageName = "Grundzulage";
            string kinderzulageName = "Kinderzulage";

            // A reduction on either the customer's or the partner's side marks both the basic and
            // child allowance labels as reduced.
            bool gekuerzt = GrundKinderZulageGekuerztKunde || GrundKinderZulageGekuerztPartner;
            bool hatBonusGesamt = false;
            if (KundeZulagenRente != null)
            {
                // A known gross annual income shifts the footnote numbering: the own contribution
                // gets markers 1)/2), and the bonus moves to 3).
                hatBonusGesamt = KundeZulagenRente.HatJahresBruttoeinkommen();
            }
            if (gekuerzt)
            {
                kinderzulageName += "(gekürzt)";
                grundzulageName += "(gekürzt)";
            }

            string ebName;
            string noch_ner_EbName;

            if (hatBonusGesamt)
            {
                ebName = "Eigenbeitrag 1)/2)";
                noch_ner_EbName = "noch nicht ausgeschöpfter Eigenbeitrag 2)";
            }
            else
            {
                ebName = "Eigenbeitrag 1)";
                noch_ner_EbName = "noch nicht ausgeschöpfter Eigenbeitrag";
            }

            //Berufseinsteiger-Bonus (fiktiv)
            decimal fiktiverBeb = FiktiverBerufseinsteigerBonus;
            string bebName = null;
            if (fiktiverBeb > 0)
            {
                decimal maxBEB = 0;
                // maxBEB stays 0 without a start date or birth date. Then a positive bonus is
                // never below it, and the label only shows "reduced" when the allowances are
                // reduced.
                if (elp.Beginn_DateTime.HasValue && KundeZulagenRente != null)
                {
                    if (KundeZulagenRente.Geburtsdatum_DateTime.HasValue)
                    {
                        // The start year is passed as both year arguments, with eligibility fixed
                        // to selbst.
                        maxBEB = BT_ZulagenGroessen.MaxBerufsEinsteigerBonus(elp.Beginn_DateTime.Value.Year,
                                elp.Beginn_DateTime.Value.Year,
                                KundeZulagenRente.Geburtsdatum_DateTime.Value,
                                BT_ST_Foerderungsberechtigung.selbst,
                                elp.GewuenschteZahlungsweise.GetValueOrDefault());
                    }
                }

                string verSatz = " 3)";
                if (!hatBonusGesamt)
                {
                    verSatz = " 2)";
                }

                // Example: a bonus of 100 against a maximum of 200 gets the reduced label; 200
                // against 200 does not, unless allowances are reduced.
                if (gekuerzt || fiktiverBeb < maxBEB)
                {
                    bebName = "Berufseinsteigerbonus(gekürzt)" + verSatz;
                }
                else
                {
                    bebName = "Berufseinsteigerbonus" + verSatz;
                }
            }
            //Dem DiagrammCtrl wird bei BEB immer ein namentlich festgelegter
            //Tortenanteil, mit einem über BerechnungRV ermittelten Wert,
            //geliefert.
            if (fiktiverBeb > 0 && bebName != null)
            {
                // Labels are dictionary keys, and Add throws on duplicates, so every label built
                // here must stay distinct.
                dict.Add(bebName, BT_AllgemeineFunktionen.KonvertToString(fiktiverBeb, 0) + " EUR");
            }

            //Kinderzulagen
            decimal kinderzulagen = FiktiveKinderzulagen;
            // Child and basic allowances are always added, even at zero, so these segments are
            // always present.
            dict.Add(kinderzulageName, BT_AllgemeineFunktionen.KonvertToString(kinderzulagen, 0) + " EUR");

            //Grundzulage
            decimal grundzulage = FiktiveGrundzulagenJahr;
            dict.Add(grundzulageName, BT_AllgemeineFunktionen.KonvertToString(grundzulage, 0) + " EUR");

            //noch nicht Ausgeschöpft
            decimal noch_ner = 0;
            // Negative remaining amounts are clamped to 0 for the chart.
            if (NochNichtAusgeschoepfterEigenbeitragJahr > 0)
            {
                noch_ner = NochNichtAusgeschoepfterEigenbeitragJahr;
            }
            dict.Add(noch_ner_EbName, BT_AllgemeineFunktionen.KonvertToString(noch_ner, 0) + " EUR");

            //Eigenbeitrag
            decimal ebBetrag = EigenbeitragKundeJahrHochgerechnet;
            // The own contribution is the customer's contribution projected to a full year, which
            // is what footnote 1) explains.
            dict.Add(ebName, BT_AllgemeineFunktionen.KonvertToString(ebBetrag, 0) + " EUR");

            return dict;
        }

        /// <summary>
        /// erstellt den Text, der oberhalb der Grafik erscheinen soll
        /// </summary>
        public string UeberschriftFuerGrafik()
        {
            // A positive unused own contribution switches the headline to the "maximum support not
            // yet reached" message.
            if (NochNichtAusgeschoepfterEigenbeitragJahr > 0)
            {
                return "Maximale Förderung ist noch nicht vollständig ausgeschöpft:";
            }
            return "Zusammensetzung des Gesamtbeitrags:";
        }

        /// <summary>
        /// erstellt den Text, der unterhalb der Grafik erscheinen soll
        /// </summary>
        public string TextFuerFußTortenGrafik()
        {
            // The bonus sentence is prefixed with 3) or 2) below, matching the marker on the bonus
            // segment label.
            string bonusText = "Der Berufseinsteigerbonus (200 EUR) wird nur einmalig gewährt.";
            string fussText = null;
            string textSpeziell = null;

            // The additional-payments note is placed before the numbered footnotes in both
            // branches.
            if (LebenProdukt.HatZuzahlungen())
            {
                textSpeziell = "Zuzahlungen werden in der Grafik nicht berücksichtigt.";
            }

            // With a known gross income, notes 1) and 2) are used and the bonus becomes 3);
            // otherwise full allowance support is assumed and the bonus becomes 2).
            if (KundeZulagenRente != null && KundeAlsPerson.HatJahresBruttoeinkommen())
            {
                if (textSpeziell != null)
                {
                    fussText = textSpeziell + Environment.NewLine + "1) Eigenbeitrag nach Zahlweise wird auf ein Jahr hochgerechnet." + Environment.NewLine + "2) Evtl. steuerliche Vorteile aus dem „noch nicht ausgeschöpften Eigenbeitrag“ und „Eigenbeitrag“ sind in dieser Grafik nicht berücksichtigt.";
                }
                else
                {
                    fussText = "1) Eigenbeitrag nach Zahlweise wird auf ein Jahr hochgerechnet." + Environment.NewLine + "2) Evtl. steuerliche Vorteile aus dem „noch nicht ausgeschöpften Eigenbeitrag“ und „Eigenbeitrag“ sind in dieser Grafik nicht berücksichtigt.";
                }
                bonusText = string.Format("3) {0}", bonusText);
            }
            else
            {
                if (textSpeziell != null)
                {
                    fussText = "Annahme einer vollen Zulagenförderung." + Environment.NewLine + textSpeziell + Environment.NewLine + "1) Eigenbeitrag nach Zahlweise wird auf ein Jahr hochgerechnet.";
                }
                else
                {
                    fussText = "Annahme einer vollen Zulagenförderung." + Environment.NewLine + "1) Eigenbeitrag nach Zahlweise wird auf ein Jahr hochgerechnet.";
                }
                bonusText = string.Format("2) {0}", bonusText);
            }
            // The bonus note is only appended when the chart shows a bonus segment.
            if (FiktiverBerufseinsteigerBonus > 0)
            {
                fussText += (Environment.NewLine + bonusText);
            }
            return fussText;
        }

        /// <summary>
        /// Hinweismeldung
        /// </summary>
        /// <returns></returns>
        public IBT_Meldung HinweisMeldungBeitragSteuerlicheFoerderung()
        {
            // The preset value may be null; then the comparison below is false and no hint is
            // returned.
            decimal? vw = BT_Vorgabewert.GetVorgabeWert(LebenProdukt, false);
            BT_VorgabeArtInfo vai = BT_VorgabeArtInfo.Create(LebenProdukt);

            // The check applies only when the preset type is the gross contribution.
            if (vai != null && vai.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                decimal maxw = GetMaxWertFuerSlidermarkierung();
                // Exceeding the slider's maximum gives a hint, not an error, with the maximum
                // filled into the resource text.
                if (vw > maxw)
                {
                    string meldung = string.Format(LebenBasis.Properties.Resources.FehlerMaxBeitragSteuerlicheFoerderungProdukt, maxw);
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.LebenOF_Beitrag_ueber_Max_76, meldung);
                }
            }
            return null;
        }

        /// <summary>
        /// Pflegt die Erfassungsfelder ins Modul ein
        /// </summary>
        /// <param name="_pruefen">Cockpit-Prüfungen?</param>
        /// <returns>Liste aller Erfassungsfeldinfos</returns>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            // The first element of the module heading list receives both groups; the user-control
            // group carries the program settings nested inside it.
            List<BT_ErfassungsfeldInfo> erfassungsfelder = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetGruppeBenutzersteuerung();
            gruppe.Add(GetGruppeProgrammeinstellungen(_pruefen));

            List<BT_ErfassungsfeldInfo> infos = new List<BT_ErfassungsfeldInfo>()
            {
                gruppe,
                GetGruppeVoreinstellungen(_pruefen)
                
            };
            erfassungsfelder.FirstOrDefault().KindInfos.AddRange(infos);

            // Debug buttons are appended only when the helper returns a field.
            BT_ErfassungsfeldInfo feldInfo = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (feldInfo != null)
            {
                erfassungsfelder.FirstOrDefault().Add(feldInfo);
            }

            return erfassungsfelder;
        }
    }
}
