/*
 * Models the three selectable variants (levels 1 to 3) of a new bAV and connects them to the
 * wanted contracts in the analysis data. Create reads back which variant is currently chosen,
 * taking the first BT_GewuenschterBavVertrag whose StufeIstGewuenscht is true and mapping its
 * Stufe to a variant. FuelleBipro writes a chosen key back. It clears the product results of one
 * contract, sets each level's StufeIstGewuenscht, and copies that contract's first sales product
 * into every other level.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    /// <summary>
    /// Information zu den gewünschten Varianten einer neuen bAV.
    /// </summary>
    public class BT_GewuenschteVarianteNeueBav : BT_InfoMitSchluessel
    {
        #region Konstruktor / Properties

        /// <summary>
        /// Level number of the variant, compared with BT_GewuenschterBavVertrag.Stufe in both
        /// Create and FuelleBipro.
        /// </summary>
        public int Stufe { get; set; }

        /// <summary>
        /// These fields must stay above Liste, because Liste's initializer calls Alle() and static
        /// initializers run in text order; declared later, Alle() would yield nulls and
        /// AuswahlEintrag() would fail.
        /// </summary>
        public static readonly BT_GewuenschteVarianteNeueBav Variante1 = new BT_GewuenschteVarianteNeueBav(1, "Variante 1");
        public static readonly BT_GewuenschteVarianteNeueBav Variante2 = new BT_GewuenschteVarianteNeueBav(2, "Variante 2");
        public static readonly BT_GewuenschteVarianteNeueBav Variante3 = new BT_GewuenschteVarianteNeueBav(3, "Variante 3");
        /// <summary>
        /// Alle bekannten Einträge.
        /// </summary>
        public static readonly List<BT_AuswahlEintrag<string>> Liste = Alle().Select(i => i.AuswahlEintrag())
            .ToList();
        
        /// <summary>
        /// The key is the level as a string, for example "2" for level 2, and FuelleBipro matches
        /// the incoming key against it.
        /// </summary>
        private BT_GewuenschteVarianteNeueBav(int stufe, string text)
            : base(text, stufe.ToString()) 
        { 
            Stufe = stufe;
        }

        #endregion
        #region Statische Methoden

        /// <summary>
        /// Yields the shared instances in level order 1, 2, 3, which also sets the order of Liste.
        /// </summary>
        public static IEnumerable<BT_GewuenschteVarianteNeueBav> Alle()
        {
            yield return Variante1;
            yield return Variante2;
            yield return Variante3;
        }

        /// <summary>
        /// Returns null when the partner data is null or no contract is flagged wanted.
        /// StufeIstGewuenscht is compared with true, so both null and false are skipped. A flagged
        /// level with no variant, such as 4, also gives null.
        /// </summary>
        public static BT_GewuenschteVarianteNeueBav Create(BT_AnalysePartnerDaten analysePartnerDaten)
        {
            if (analysePartnerDaten == null)
            {
                return null;
            }
            BT_GewuenschterBavVertrag gewuenschteStufe =
                analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault(v => v.StufeIstGewuenscht == true);
            if (gewuenschteStufe != null)
            {
                return Alle().FirstOrDefault<BT_GewuenschteVarianteNeueBav>(x => x.Stufe == gewuenschteStufe.Stufe);
            }
            return null;
        }


        /// <summary>
        /// An unknown or null key leaves t null, and then every bAV level's StufeIstGewuenscht is
        /// reset to null.
        /// </summary>
        public static void FuelleBipro(string schlussel, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            var t = Alle().FirstOrDefault<BT_GewuenschteVarianteNeueBav>(x => x.Schluessel == schlussel);
            // Only a recognised key without data throws; an unknown key with null data just
            // returns.
            if (t != null && analysePartnerDaten == null)
            {
                throw new System.ArgumentNullException("analysePartnerDaten", "interner Fehler in BT_VorgabeNeueBavInfo.FuelleBipro: BiPRO-Daten notwendig");
            }
            if (analysePartnerDaten == null)
            {
                return;
            }

            // Read before the loop changes any flags, so this contract and its first sales product
            // are the copy source for the other levels.
            var gewuenschterVertrag = analysePartnerDaten.GetGewuenschterBavVertrag();
            var vp = gewuenschterVertrag?.Verkaufprodukt.FirstOrDefault();
            if (vp != null)
            {
                // Ergebnisse der Produkte löschen.
                foreach (BT_Produkt produkt in vp.GetLebenProdukte())
                {
                    // Clears the stored results of each Leben product in the source sales product
                    // before it is copied.
                    BT_Basis.LoescheProduktErgebnisMitId(produkt);
                }
            }
            foreach (BT_GewuenschterBavVertrag gv in analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>())
            {
                // Auswahl gefunden?
                if (t != null)
                {
                    // Ziel BAV-Stufe gefunden?
                    if (gv.Stufe == t.Stufe)
                    {
                        // Both branches below copy the sales product in the same way, so every
                        // level except the source level gets a fresh copy whatever its flag. For
                        // example, with source level 1 and variant 3 chosen, level 3 becomes true,
                        // level 2 false, and both get copies. Level 1 becomes false and keeps its
                        // original products.
                        gv.StufeIstGewuenscht = true;
                        // VK-Produkt in diese Stufe kopieren?
                        if (vp != null && gv.Stufe != gewuenschterVertrag.Stufe)
                        {
                            // Existing products of the target level are dropped, and the clone
                            // receives its own id via SetId.
                            gv.Verkaufprodukt.Clear();
                            var vpNeu = vp.Clone() as BT_Verkaufsprodukt;
                            vpNeu.SetId();
                            gv.Verkaufprodukt.Add(vpNeu);
                        }
                    }
                    // BAV-Stufe nicht gefunden?
                    else
                    {
                        // Stufe als nicht gewünscht einstellen.
                        gv.StufeIstGewuenscht = false;
                        // VK-Produkt in diese Stufe kopieren?
                        if (vp != null && gv.Stufe != gewuenschterVertrag.Stufe)
                        {
                            gv.Verkaufprodukt.Clear();
                            var vpNeu = vp.Clone() as BT_Verkaufsprodukt;
                            vpNeu.SetId();
                            gv.Verkaufprodukt.Add(vpNeu);
                        }
                    }
                }
                // Keine Stufe ausgewählt?
                else
                {
                    // Without a selection the levels are neither marked nor given copies; only the
                    // product results cleared above are affected.
                    gv.StufeIstGewuenscht = null;
                }
            }
        }

        #endregion
    }
}
