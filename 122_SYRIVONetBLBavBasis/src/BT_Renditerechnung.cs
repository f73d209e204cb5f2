using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.BavBasis
{
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Ein Ergebnis der Renditerechnung zu einem Steuersatz im Ruhestand.
    /// </summary>
    //---------------------------------------------------------------------------------
    public class BT_RenditeErgebnis
    {
        /// <summary>
        /// Persönlicher Steuersatz im Ruhestand in Prozent (0 = vor Steuern).
        /// </summary>
        public decimal Steuersatz { get; internal set; }

        /// <summary>
        /// Leistung (monatliche Rente bzw. Kapital) nach Abzug der Steuer zum Steuersatz.
        /// </summary>
        public decimal BetragMitSteuern { get; internal set; }

        /// <summary>
        /// Rendite p.a. in Prozent, die der monatliche Nettoaufwand bis zum Leistungsbeginn
        /// erzielt, gemessen am Kapital nach Steuern.
        /// </summary>
        public decimal Rendite { get; internal set; }
    }

    //---------------------------------------------------------------------------------
    /// <summary>
    /// Renditerechnung der neuen BAV nach Steuern. Die Leistungen der BAV werden im Ruhestand
    /// voll versteuert (nachgelagerte Besteuerung). Index 0 der Ergebnisse ist die Leistung vor
    /// Steuern, Index 1 bis 4 die Leistung nach den Steuersätzen in <see cref="Steuersaetze"/>.
    /// Der Nettoaufwand ist der Beitrag abzüglich der Steuer- und SV-Ersparnis und der
    /// Zuschüsse des Arbeitgebers, wie ihn die Ergebnisseite ausweist.
    /// </summary>
    //---------------------------------------------------------------------------------
    public class BT_Renditerechnung
    {
        /// <summary>
        /// Steuersätze im Ruhestand in Prozent, zu denen die Leistung nach Steuern gerechnet wird.
        /// </summary>
        public static readonly decimal[] Steuersaetze = { 0m, 15m, 25m, 35m, 42m };

        private readonly BT_BavAnalyseHelper m_analyse;

        public BT_Renditerechnung(BT_Geschaeftsvorgang daten)
        {
            m_analyse = new BT_BavAnalyseHelper(daten);
        }

        /// <summary>
        /// Monatliche Gesamtrente der neuen BAV vor und nach Steuern.
        /// </summary>
        public List<BT_RenditeErgebnis> ErgebnisseRenteBerechnen()
        {
            var hv = Hauptversicherung();
            decimal rente = hv == null ? 0m : hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8);
            return Berechnen(rente);
        }

        /// <summary>
        /// Gesamte Ablaufleistung (Kapital) der neuen BAV vor und nach Steuern.
        /// </summary>
        public List<BT_RenditeErgebnis> ErgebnisseKapitalBerechnen()
        {
            return Berechnen(GesamtesKapital());
        }

        private BT_Elementarprodukt Hauptversicherung()
        {
            return m_analyse.NeuesLebenProdukt == null ? null : m_analyse.NeuesLebenProdukt.GetHauptVersicherung();
        }

        private decimal GesamtesKapital()
        {
            var hv = Hauptversicherung();
            return hv == null ? 0m : hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung);
        }

        private List<BT_RenditeErgebnis> Berechnen(decimal leistungVorSteuern)
        {
            var ergebnisse = new List<BT_RenditeErgebnis>();
            // Without a new contract there is nothing to compute; the print shows empty fields.
            if (Hauptversicherung() == null)
                return ergebnisse;

            decimal nettoaufwand = Nettoaufwand();
            int monate = MonateBisLeistungsbeginn();
            decimal kapital = GesamtesKapital();

            foreach (decimal steuersatz in Steuersaetze)
            {
                decimal faktor = 1m - steuersatz / 100m;
                ergebnisse.Add(new BT_RenditeErgebnis
                {
                    Steuersatz = steuersatz,
                    BetragMitSteuern = Math.Round(leistungVorSteuern * faktor, 2),
                    Rendite = Rendite(nettoaufwand, monate, kapital * faktor)
                });
            }
            return ergebnisse;
        }

        /// <summary>
        /// Monatlicher Nettoaufwand: Beitrag abzüglich Lohnsteuer- und SV-Ersparnis des
        /// Arbeitnehmers und der Zuschüsse des Arbeitgebers (VWL und fester Zuschuss). Bei Vorgabe
        /// "BruttoMehr" ist die Vergleichsbasis das Netto mit Gehalt+.
        /// </summary>
        private decimal Nettoaufwand()
        {
            var ist = m_analyse.NettoIst;
            var neu = m_analyse.NettoNeueBav;
            if (m_analyse.NeueBav != null && m_analyse.NeueBav.VorgabeArt == BT_ST_VorgabeAnalyse.BruttoMehr)
                ist = m_analyse.NettoGehaltPlus;

            decimal aufwand = m_analyse.GetBavNeu() - m_analyse.GetVwlAgUmgewandelt() - m_analyse.GetAvwl() - m_analyse.GetBavAgOhneVwl();
            if (ist != null && neu != null)
                aufwand -= (ist.GesamteSteuer() - neu.GesamteSteuer()) + (ist.SozialVersicherungAN() - neu.SozialVersicherungAN());
            return aufwand;
        }

        private int MonateBisLeistungsbeginn()
        {
            var hv = Hauptversicherung();
            if (hv == null || !hv.Beginn_DateTime.HasValue)
                return 0;
            DateTime beginn = hv.Beginn_DateTime.Value;
            DateTime leistung = BT_LebenBasis.BeginnLeistung(m_analyse.NeuesLebenProdukt);
            return Math.Max(0, (leistung.Year - beginn.Year) * 12 + leistung.Month - beginn.Month);
        }

        /// <summary>
        /// Jahresrendite in Prozent, mit der <paramref name="monate"/> vorschüssige Monatszahlungen
        /// von <paramref name="aufwand"/> auf <paramref name="kapital"/> anwachsen (Bisektion).
        /// Ohne positiven Aufwand, Laufzeit oder Kapital ist keine Rendite bestimmbar: 0.
        /// </summary>
        private static decimal Rendite(decimal aufwand, int monate, decimal kapital)
        {
            if (aufwand <= 0m || monate <= 0 || kapital <= 0m)
                return 0m;

            double c = (double)aufwand, k = (double)kapital;
            double unten = -0.99, oben = 1.0;
            for (int schritt = 0; schritt < 200; schritt++)
            {
                double mitte = (unten + oben) / 2;
                if (Endwert(c, monate, mitte) < k)
                    unten = mitte;
                else
                    oben = mitte;
            }
            return Math.Round((decimal)((unten + oben) / 2 * 100), 2);
        }

        private static double Endwert(double zahlung, int monate, double jahreszins)
        {
            double i = Math.Pow(1 + jahreszins, 1.0 / 12) - 1;
            if (Math.Abs(i) < 1e-12)
                return zahlung * monate;
            return zahlung * (Math.Pow(1 + i, monate) - 1) / i * (1 + i);
        }
    }
}
