/*
 * Controls which consultation forms are produced: the employer's, the employee's, or both.
 * GetAuswahlliste offers only the options whose forms can be printed. FuelleBipro stores the
 * chosen key in DokumentenauswahlBeratung, and Create reads it back from a BT_TAA.
 * SetzeDokumentandorderungen then uses the stored key and the consultation records on the
 * transaction to rebuild the document requests. The keys are the names of the
 * BT_UmfangAusgabeBeratung values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_BBVorschauInfo : BT_InfoMitSchluessel
    {
        private BT_BBVorschauInfo(string text, string schluessel) : base(text, schluessel)
        {
        }
        public static BT_BBVorschauInfo Beide
        {
            get { return new BT_BBVorschauInfo("Beide", BT_UmfangAusgabeBeratung.Beide.ToString()); }
        }
        public static BT_BBVorschauInfo Arbeitnehmer
        {
            get { return new BT_BBVorschauInfo("Arbeitnehmer", BT_UmfangAusgabeBeratung.Arbeitnehmer.ToString()); }
        }
        public static BT_BBVorschauInfo Arbeitgeber
        {
            get { return new BT_BBVorschauInfo("Arbeitgeber", BT_UmfangAusgabeBeratung.Arbeitgeber.ToString()); }
        }
        /// <summary>
        /// Lookup order for Create. Keys are unique, so the order only matters for enumeration.
        /// </summary>
        private static IEnumerable<BT_BBVorschauInfo> Alle()
        {
            yield return Beide;
            yield return Arbeitgeber;
            yield return Arbeitnehmer;
        }
        /// <summary>
        /// Both printable gives Beide, Arbeitgeber, Arbeitnehmer in that order. Only one printable
        /// gives just that entry, and neither gives an empty list. The &amp; is a plain logical AND
        /// on two bools.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahlliste(bool istAgBbDruckbar, bool istAnBbDruckbar)
        {
            //Wenn AG- und AN-BB druckbar ist: Eintrag "Beide"
            var liste = new List<BT_AuswahlEintrag<string>>();
            if(istAgBbDruckbar & istAnBbDruckbar)
            {
                liste.Add(Beide.AuswahlEintrag());
            }
            if(istAgBbDruckbar)
            {
                liste.Add(Arbeitgeber.AuswahlEintrag());
            }
            if(istAnBbDruckbar)
            {
                liste.Add(Arbeitnehmer.AuswahlEintrag());
            }
            return liste;
        }
        /// <summary>
        /// Any value other than the three keys, including null, clears DokumentenauswahlBeratung.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_Geschaeftsvorgang daten)
        {
            if(daten == null)
                return;

            BT_BBVorschauInfo felder = null;
            if(auswahl == Beide.Schluessel)
            {
                felder = Beide;
            }
            else if(auswahl == Arbeitnehmer.Schluessel)
            {
                felder = Arbeitnehmer;
            }
            else if(auswahl == Arbeitgeber.Schluessel)
            {
                felder = Arbeitgeber;
            }

            daten.DokumentenauswahlBeratung = felder != null ? felder.Schluessel : null;
        }
        /// <summary>
        /// Returns null for a null taa or an unknown stored key.
        /// </summary>
        public static BT_BBVorschauInfo Create(BT_TAA taa)
        {
            if(taa == null)
                return null;

            var felder = Alle().FirstOrDefault(x => x.Schluessel == taa.DokumentenauswahlBeratung);
            if(felder != null)
                return felder;

            return null;
        }
        /// <summary>
        /// Needs daten and its ZusaetzlicheGeschaeftsvorgangDaten to be non-null. produkt is
        /// dereferenced only when at least one form is printable. The existing requests are
        /// discarded and rebuilt, so calling this again after the selection changes replaces the
        /// old requests instead of adding more.
        /// </summary>
        public static void SetzeDokumentandorderungen(BT_Geschaeftsvorgang daten, BT_Produkt produkt)
        {
            //die Beratungen AG und AN
            var beraterAg = daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().FirstOrDefault();
            // A plain OfType<BT_Beratung> would also return the employer record, so it is excluded
            // here to get the employee consultation.
            var beraterAn = daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault(x => !(x is BT_BeratungArbeitgeber));

            //ist das BB druckbar?
            bool istAgBbDruckbar = beraterAg != null && (daten.DokumentenauswahlBeratung == Arbeitgeber.Schluessel || daten.DokumentenauswahlBeratung == Beide.Schluessel);
            // A side counts as printable only if its consultation record exists and the stored key
            // names that side or Beide. For example, key Beide with no employee record prints only
            // the employer side.
            bool istAnBbDruckbar = beraterAn != null && (daten.DokumentenauswahlBeratung == Arbeitnehmer.Schluessel || daten.DokumentenauswahlBeratung == Beide.Schluessel);

            //Dokumentanforderungen aktualisieren
            daten.Dokumentanforderung.Clear();

            // Employer requests are added before employee requests, so the order in
            // Dokumentanforderung follows this sequence.
            if(istAgBbDruckbar)
            {
                //Im sonderlichen Fall 5 "Beratungsverzicht AG" soll nur das BB/AN ausgedruckt werden
                if(beraterAg.Beratungsverzicht == true)
                {
                    // Beratungsverzicht is nullable, so only an explicit true takes this branch;
                    // null or false falls through to the regular form. In this case one own-source
                    // request for the extensive protocol replaces the employer form.
                    daten.Dokumentanforderung.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = new BT_List<string> { BT_Zusatzinfo.BeratungsprotokollUmfangreich.ToString() },
                        Dokumentquelle = BT_ST_Dokumentquelle.Eigen,
                        ProduktID = produkt.ID,
                    });
                }
                
                //Ansonsten gibt es für AG immer das BB
                else
                    BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitgeber.AktualisiereDokAnforderungen(produkt, daten, true);
            }

            // Same rule for the employee side: an explicit waiver adds the extensive protocol
            // request, otherwise the regular employee form's requests are updated.
            if (istAnBbDruckbar)
            {
                //Im sonderlichen Fall 5 "Beratungsverzicht" soll nur das BB/AN ausgedruckt werden
                if(beraterAn.Beratungsverzicht == true && istAnBbDruckbar)
                {
                    daten.Dokumentanforderung.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = new BT_List<string> { BT_Zusatzinfo.BeratungsprotokollUmfangreich.ToString() },
                        Dokumentquelle = BT_ST_Dokumentquelle.Eigen,
                        ProduktID = produkt.ID,
                    });
                }
                else
                    BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitnehmer.AktualisiereDokAnforderungen(produkt, daten, true);
            }
        }
    }
}
