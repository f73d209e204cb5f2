/*
 * Manages one existing contract of a person in an analysis. LoescheVertag removes the contract
 * from the person's analysis partner data. Only when that removal succeeds does it lower
 * NummerImVersicherungscheck on the contracts that BT_AnalyseOF.GetZuAenderndeVertraege returns.
 * The static helpers compute the next free number or renumber a list from zero.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_VertragVerwaltung
    {
        private BT_Person person;
        public BT_Person Person
        {
            get { return person; }
            set { person = value; }
        }

        private BT_BestehenderVertrag vertrag;
        public BT_BestehenderVertrag Vertrag
        {
            get { return vertrag; }
            set { vertrag = value; }
        }

        private BT_Geschaeftsvorgang daten;
        public BT_Geschaeftsvorgang Daten
        {
            get { return daten; }
            set { daten = value; }
        }

        private readonly bool istAnalyse;
        public bool IstAnalyse
        {
            get { return istAnalyse; }
        }

        public BT_VertragVerwaltung(BT_Person person, BT_BestehenderVertrag bestehenderVertrag, bool istAnalyse)
        {
            Person = person;
            Vertrag = bestehenderVertrag;
            this.istAnalyse = istAnalyse;
        }

        /// <summary>
        /// Always returns null. Nothing happens when the person, its partner data or the contract
        /// is missing, and because Remove must report success, a repeated call shifts no numbers.
        /// </summary>
        public BT_VertragVerwaltung LoescheVertag(BT_Geschaeftsvorgang daten)
        {
            if (person != null)
            {
                BT_AnalysePartnerDaten ap = person.GetAnalysePartnerDaten();

                if (ap != null)
                {
                    if (ap.BestehenderVertrag.Remove(Vertrag))
                    {
                        AendereNummerImVersicherungscheck(daten);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Builds BT_AnalyseOF from the daten argument, not the Daten property. Each returned
        /// number drops by one (3 becomes 2); a null number stays null.
        /// </summary>
        private void AendereNummerImVersicherungscheck(BT_Geschaeftsvorgang daten)
        {
            BT_AnalyseOF o = new BT_AnalyseOF(daten);
            var zuAendern = o.GetZuAenderndeVertraege(Vertrag, IstAnalyse);

            foreach (var v in zuAendern)
            {
                v.NummerImVersicherungscheck= v.NummerImVersicherungscheck - 1;
            }
        }

        /// <summary>
        /// Max skips null numbers and yields null for an empty or all-null list; null + 1 stays
        /// null, so ?? gives 0. Numbers 0, 1, 4 give 5.
        /// </summary>
        public static int BestimmeNaechsteNummerImVersicherungscheck(IEnumerable<BT_BestehenderVertrag> vertraege)
        {
            int naechsteNummer = (vertraege.Max(x => x.NummerImVersicherungscheck) + 1) ?? 0;

            return naechsteNummer;
        }

        /// <summary>
        /// Numbers 0, 1, 2, … follow enumeration order, so the list's order decides the result.
        /// </summary>
        public static void SetzeNummerImVersicherungscheck(IEnumerable<BT_BestehenderVertrag> vertraege)
        {
            int naechsteNummer = 0;

            foreach (var v in vertraege)
            {
                v.NummerImVersicherungscheck = naechsteNummer;
                naechsteNummer = naechsteNummer + 1;
            }
        }
    }
}
