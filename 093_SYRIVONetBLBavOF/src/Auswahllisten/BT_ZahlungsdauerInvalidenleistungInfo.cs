/*
 * Offers the payout-duration choice for a disability benefit and maps it to and from the
 * Lebenslang flag of the contract's disability provision. GetAuswahlliste narrows the choices by
 * the person's job status and the gleicherBetrag flag. FuelleBipro writes the selected key as
 * true, false or null, and Create turns true or false back into the matching entry. Entries carry
 * Schluessel as their key, which is what FuelleBipro compares against.
 */
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BavOF;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_ZahlungsdauerInvalidenleistungInfo : BT_InfoMitSchluessel
    {
        private BT_ZahlungsdauerInvalidenleistungInfo(string text, string schluessel)
            : base(text, schluessel)
        {
        }

        internal static BT_ZahlungsdauerInvalidenleistungInfo Lebenslaenglich
        {
            // The display text carries an umlaut while the key does not; stored and compared
            // values use the key.
            get { return new BT_ZahlungsdauerInvalidenleistungInfo("Lebenslänglich", "Lebenslaenglich"); }
        }

        internal static BT_ZahlungsdauerInvalidenleistungInfo Rentenbeginn
        {
            get
            {
                return new BT_ZahlungsdauerInvalidenleistungInfo("Bis Altersleistungsbeginn mit anschließender Altersleistung",
                    "Rentenbeginn");
            }
        }

        internal BT_AuswahlEintrag<string> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        /// <summary>
        /// Pensioners get only Lebenslaenglich; everyone else gets Rentenbeginn, with
        /// Lebenslaenglich added in front when gleicherBetrag is false. Trace: not a pensioner and
        /// gleicherBetrag true gives one entry, Rentenbeginn; with false it gives two.
        /// </summary>
        internal static List<BT_AuswahlEintrag<string>> GetAuswahlliste(bool gleicherBetrag, BT_Person person)
        {
            List<BT_AuswahlEintrag<string>> result = new List<BT_AuswahlEintrag<string>>();

            bool istPensionaer = false;
            if (person.GetBerufsstatus() == BT_ST_Berufsstatus.BeamterPensionaer)
                istPensionaer = true;
            if (istPensionaer || !gleicherBetrag)
            {
                result.Add(Lebenslaenglich.Auswahleintrag);
            }
            if (!istPensionaer)
            {
                result.Add(Rentenbeginn.Auswahleintrag);
            }
            return result;
        }

        static internal void FuelleBipro(string auswahl, BT_Zusage zusage)
        {
            if (zusage == null)
                return;
            BT_InvalidenVersorgung invalidenVersorgung = zusage.Versorgung.FirstOrNew<BT_Versorgung, BT_InvalidenVersorgung>();

            // An unknown or null key sets Lebenslang to null, which Create maps to no selection.
            if (auswahl == Lebenslaenglich.Schluessel)
                invalidenVersorgung.Lebenslang = true;
            else if (auswahl == Rentenbeginn.Schluessel)
                invalidenVersorgung.Lebenslang = false;
            else
                invalidenVersorgung.Lebenslang = null;
        }

        static internal BT_ZahlungsdauerInvalidenleistungInfo Create(BT_Zusage zusage)
        {
            // Returns null for a missing contract, an empty provision list, no disability
            // provision, or Lebenslang still null; only an explicit true or false yields an entry.
            if (zusage == null || zusage.Versorgung.Count == 0)
                return null;
            BT_InvalidenVersorgung invalidenVersorgung = zusage.Versorgung.OfType<BT_InvalidenVersorgung>().FirstOrDefault();
            if (invalidenVersorgung != null)
            {
                if (invalidenVersorgung.Lebenslang == true)
                {
                    return Lebenslaenglich;
                }
                else if (invalidenVersorgung.Lebenslang == false)
                {
                    return Rentenbeginn;
                }
            }
            return null;
        }
    }
}
