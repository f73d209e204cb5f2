/*
 * Writes the current calculation data as an XML file with a unique name into the given folder and
 * returns that file name. HoleBiPROFuerDruck first saves the document requests and recalculates
 * offer and tax. It then rebuilds the product state and puts the saved requests back before
 * writing. When debug series keys are set, it writes only the matching series: the product's
 * series lists are emptied for the write and refilled in a finally block. Otherwise it removes the
 * digital cover sheet request and writes everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.IO;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {



        public string HoleBiPROFuerDruck(string tempPfad)
        {
            AktionenFuerDebug();

            // The copy is taken before the calculation steps and assigned back afterwards, so the
            // document requests in effect for writing are the ones from before those steps.
            var backupDokAnforderung = new BT_List<BT_Dokumentanforderung>();
            backupDokAnforderung.AddRange(Daten.Dokumentanforderung);

            var prod = BavProdukt();

            var bph = new BT_List<BT_Verlauf>();
            bph.AddRange(prod.Verlauf);

            // Berechnung, um die tarifierten Anbieter zu belegen
            List<IBT_Meldung> meldungen;
            List<IBT_Meldung> antworten;
            RechneAngebotUndSteuer(out antworten, out meldungen);

            // The product is fetched again so the following steps and the write use the product
            // present after the calculation, not the earlier reference.
            prod = BavProdukt();

            //von alten Rechnungen auf das aktuelle Produkt übertragen (gendert werden soll nur das aktuelle)
            alteWerteLoeschen();

            BeitragszahldauernSetzen();

            SozVersProduktErstellen();

            Daten.Dokumentanforderung = backupDokAnforderung;

            BlLeben.AktionenVorDruck();

            string fileName = null; ;

            //Verläufe nach Schlüssel auswählen:
            if (debugVerlaeufe != null)
            {
                //Debughilfe: biPROs mit Ergebnissen werden nicht erfolgversprechend in TOP reingeworfen. BiPROs mit Verläufen schon.
                var hauptVS = prod.GetHauptVersicherung();

                // This product is looked up by ID and its main insurance is read unconditionally,
                // so it must exist here even when its series are not hidden.
                var prod2 = VerkaufsProdukt.Produkt.FirstOrDefault(x => x.ID == SOZIALVERSICHERUNG) as BT_Produkt;
                var hauptVS2 = prod2.GetHauptVersicherung();

                var gewuenschteVerlaeufe = new List<BT_Verlauf>();

                // This keeps a reference to the original list object. The property is assigned a
                // new list below, so the original stays intact as the source for filtering and for
                // restoring.
                var backupProdVerlaueft = prod.Verlauf;
                List<BT_Verlauf> backupHV = null;
                List<BT_Verlauf> backupProd2 = null;
                List<BT_Verlauf> backupHV2 = null;

                // Backups are taken only for the flags that are set, so only those lists are
                // emptied and refilled later.
                if (hvVerlaeufeAusblenden)
                {
                    // Diese beiden Verläufe müssen ebenfalls entfernt werden, (ist aber Debughilfe)
                    // ansonsten zu viele Sonderfälle durch das Digitale Deckblatt
                    backupHV = hauptVS.Verlauf;

                }
                if (prod2VerlaeufeAusblenden)
                    backupProd2 = prod2.Verlauf;
                if (hv2VerlaeufeAusblenden)
                    backupHV2 = hauptVS2.Verlauf;

                prod.Verlauf = new BT_List<BT_Verlauf>();

                if (hvVerlaeufeAusblenden)
                {
                    // Diese beiden Verläufe müssen ebenfalls entfernt werden, (ist aber Debughilfe)
                    // ansonsten zu viele Sonderfälle durch das Digitale Deckblatt
                    hauptVS.Verlauf = new BT_List<BT_Verlauf>();
                }
                if (prod2VerlaeufeAusblenden)
                {
                    prod2.Verlauf = new BT_List<BT_Verlauf>();
                }
                if (hv2VerlaeufeAusblenden)
                {
                    hauptVS2.Verlauf = new BT_List<BT_Verlauf>();
                }

                // Take the number after the last '_' of each series ArtID, so "X_12" gives 12. IDs
                // whose last part is not a number add nothing. Only series whose number appears in
                // the debug key list are written to this file.
                for (int i = 0; i < backupProdVerlaueft.Count; i++)
                {
                    int nummer;
                    string nummernString = backupProdVerlaueft[i].ArtID.Wert.ToString().Split('_').LastOrDefault();

                    // A part that does not parse, such as the whole ID when it has no underscore
                    // and is not numeric, is skipped.
                    if (int.TryParse(nummernString, out nummer) && debugVerlaeufe.Any(x => x == nummer))
                    {
                        gewuenschteVerlaeufe.Add(backupProdVerlaueft[i]);
                    }
                }

                // übertragen der gewünschten Verläufe
                prod.Verlauf.AddRange(gewuenschteVerlaeufe);

                // The new Guid keeps repeated calls in the same folder from overwriting each
                // other's files.
                fileName = string.Format("BiPRO_Ohne_Ergebnisse_{0}.xml", Guid.NewGuid());
                try
                {
                    base.XmlSchreiben(Path.Combine(tempPfad, fileName));
                }
                catch (Exception ex)
                {
                    // Any write failure is rethrown as a BT_Exception carrying message BT_L0249,
                    // with the resource text followed by the original exception message.
                    throw (new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_L0249, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message))));
                }
                finally
                {
                    // This runs even when writing fails. The contents of the original list are
                    // copied back into the list now on the product, not the original list object
                    // itself.
                    prod.Verlauf.Clear();
                    prod.Verlauf.AddRange(backupProdVerlaueft);

                    if (hvVerlaeufeAusblenden)
                    {
                        // The hidden list was replaced with an empty one, so adding the backup
                        // restores exactly the earlier entries.
                        hauptVS.Verlauf.AddRange(backupHV);
                    }
                    if (prod2VerlaeufeAusblenden)
                    {
                        prod2.Verlauf.AddRange(backupProd2);
                    }
                    if (hv2VerlaeufeAusblenden)
                    {
                        hauptVS2.Verlauf.AddRange(backupHV2);
                    }
                }
            }
            else
            {
                fileName = string.Format("BiPRO_Mit_ErgebnissenOhneInhaltsverzeichnis_{0}.xml", Guid.NewGuid());
                string file = Path.Combine(tempPfad, fileName);
                try
                {
                    // Only the first request whose first DokumentID matches the cover sheet is
                    // removed. The removal is not undone after writing, so it stays in Daten.
                    var deckblatt = Daten.Dokumentanforderung.Find(dokAnf => dokAnf.DokumentID.FirstOrDefault() == BT_Enumerationen.SeitenID.digitalesDeckblattBAV.ToString());
                    if (deckblatt != null)
                    {
                        Daten.Dokumentanforderung.Remove(deckblatt);
                    }

                    base.XmlSchreiben(file);
                }
                catch (Exception ex)
                {
                    throw (new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_L0249, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message))));
                }
            }

            // Only the bare file name is returned, not the combined path, so the caller needs
            // tempPfad to locate the file.
            return fileName;
        }


        /// <summary>
        /// Wraps a single field info in a one-element list so the list overload handles it.
        /// </summary>
        private void SetWert(BT_ErfassungsfeldInfo efi)
        {
            SetWert(new List<BT_ErfassungsfeldInfo>() { efi });
        }
    }
}
