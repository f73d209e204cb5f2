/*
 * Reads and writes occupation settings for a life-insurance stock action. It keeps them on the
 * first BT_BestandsaktionDaten entry in the ZusaetzlicheGeschaeftsvorgangDaten list of a
 * BT_Geschaeftsvorgang, and the setters create that entry when it is missing. Most settings come
 * in pairs: a getter or setter taking a BT_ErfassungsfeldInfo reads the Daten property and hands
 * it to a matching ...BiPRO method that does the work on the given transaction. The occupations to
 * overwrite are held in a list padded to ten slots, one per entry-field key. A separate method
 * builds the entry-field tree for the PDF output file-name format. Most failures are logged and
 * rethrown.
 */
using System;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        /// <summary>
        /// Writes the text of one entry field into the matching slot of
        /// BerufsvorgabeZuErsetzenderBeruf. It first makes sure the BT_BestandsaktionDaten entry
        /// exists and that its list has at least ten slots. A null field returns without touching
        /// the transaction.
        /// </summary>
        private void SetZuUeberschreibenderBerufInBiPro(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Geschaeftsvorgang daten)
        {
            // Any exception, including one from a null daten or a null list on it, is logged with
            // FehlerHinweis and the method name, then rethrown.
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    // Only the first entry of type BT_BestandsaktionDaten is used. The other
                    // setters and getters look it up the same way, so all settings end up on that
                    // one shared entry.
                    var zusatz = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    // When there is no entry yet, it is created and appended. This lets later
                    // lookups by type find the same object.
                    if (zusatz == null)
                    {
                        zusatz = new BT_BestandsaktionDaten();
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusatz);
                    }

                    // A null or empty list is replaced by ten fresh empty slots, so the padding
                    // step below does not need to handle null.
                    if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf == null || (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count==0)
                    {
                        (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf = InitialisierteBerufstaetigkeitListe();
                    }
                    // A list with one to nine entries is widened to ten, keeping its entries in
                    // place. For example, three stored occupations become slots 0 to 2 of a new
                    // ten-slot list, and slots 3 to 9 have an empty Beruf. A list with ten or more
                    // entries is left as it is.
                    if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count < 10)
                    {
                        // Fresh ten-slot list. Existing entries overwrite its first positions by
                        // index.
                        BT_List<BT_Berufstaetigkeit> berufsvorgabeZuErsetzenderBeruf = InitialisierteBerufstaetigkeitListe();
                        for (int i = 0; i < (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count; i++)
                        {
                            // Copies the entry reference itself, not a new object, so the old and
                            // new lists share these entries.
                            berufsvorgabeZuErsetzenderBeruf[i] = (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[i];
                        }

                        (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf = berufsvorgabeZuErsetzenderBeruf;
                    }

                    // An empty or null value changes nothing, so the slot keeps whatever
                    // occupation it held before.
                    if (!String.IsNullOrEmpty(erfassungsfeldInfo.WertText()))
                    {
                        // Each key from ...Beruf1 to ...Beruf10 maps to list index key number
                        // minus one; for example, ...Beruf3 writes index 2. Any other key leaves
                        // the list unchanged.
                        switch (erfassungsfeldInfo.Schluessel)
                        {
                            // After the padding above, the list has at least ten entries, so each
                            // of these count checks is met.
                            case "BerufsvorgabeZuUeberschreibenderBeruf1":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 1)
                                {
                                    // The slot gets a new BT_Berufstaetigkeit with only Beruf set.
                                    // Any other data on the entry previously in that slot is
                                    // dropped.
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[0] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 1.
                            case "BerufsvorgabeZuUeberschreibenderBeruf2":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 2)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[1] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 2.
                            case "BerufsvorgabeZuUeberschreibenderBeruf3":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 3)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[2] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 3.
                            case "BerufsvorgabeZuUeberschreibenderBeruf4":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 4)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[3] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 4.
                            case "BerufsvorgabeZuUeberschreibenderBeruf5":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 5)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[4] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 5.
                            case "BerufsvorgabeZuUeberschreibenderBeruf6":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 6)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[5] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 6.
                            case "BerufsvorgabeZuUeberschreibenderBeruf7":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 7)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[6] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 7.
                            case "BerufsvorgabeZuUeberschreibenderBeruf8":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 8)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[7] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 8.
                            case "BerufsvorgabeZuUeberschreibenderBeruf9":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 9)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[8] = berufstaetigkeit;
                                }
                                break;
                            // Same pattern for slot index 9, the last slot the keys address.
                            case "BerufsvorgabeZuUeberschreibenderBeruf10":
                                if ((zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf != null
                                    && (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf.Count >= 10)
                                {
                                    BT_Berufstaetigkeit berufstaetigkeit = new BT_Berufstaetigkeit();
                                    berufstaetigkeit.Beruf = erfassungsfeldInfo.WertText();
                                    (zusatz as BT_BestandsaktionDaten).BerufsvorgabeZuErsetzenderBeruf[9] = berufstaetigkeit;
                                }
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The log text joins FehlerHinweis and the current method name with a space.
                Log4BT.Fehler(BT_LogBereich.BL, ex, FehlerHinweis + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Returns a new list of ten BT_Berufstaetigkeit entries, each with an empty Beruf. Each
        /// call creates its own instances, so lists from separate calls share no entries. The ten
        /// slots match the ten entry-field keys handled above.
        /// </summary>
        private BT_List<BT_Berufstaetigkeit> InitialisierteBerufstaetigkeitListe()
        {
            BT_List<BT_Berufstaetigkeit> berufstaetigkeiten = new BT_List<BT_Berufstaetigkeit>();
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });
            berufstaetigkeiten.Add(new BT_Berufstaetigkeit { Beruf = string.Empty });

            return berufstaetigkeiten;
        }

        /// <summary>
        /// Getter for the occupation-preset field. It returns the stored Berufsvorgabe as a boxed
        /// bool? when Daten is set, otherwise null.
        /// </summary>
        private object GetWertBerufvorgeben(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                BT_Geschaeftsvorgang daten = Daten;

                if (daten != null)
                {
                    // The result is null both when no BT_BestandsaktionDaten entry exists and when
                    // one exists with Berufsvorgabe unset.
                    return GetWertBerufvorgebenAusBiPRO(daten);
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the shared BT_BestandsaktionDaten entry without creating it, so reading never
        /// changes the transaction.
        /// </summary>
        private bool? GetWertBerufvorgebenAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Same first-by-type lookup that the setters use, so this reads the value they
                    // wrote.
                    var zusatz = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();

                    if (zusatz != null)
                    {
                        return (zusatz as BT_BestandsaktionDaten).Berufsvorgabe;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Only a field that has a value is written. A field without a value leaves the stored
        /// Berufsvorgabe unchanged instead of clearing it.
        /// </summary>
        private void SetBerufvorgeben(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null && erfassungsfeldInfo.HatWert())
                {
                    BT_Geschaeftsvorgang daten = Daten;
                    // WertBool returns a nullable bool, which is stored as is.
                    SetBerufvorgebenBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stores the occupation-preset flag on the shared entry. When the entry is missing, it is
        /// created with the flag already set and then appended to the list. A null daten does
        /// nothing.
        /// </summary>
        private void SetBerufvorgebenBiPRO(bool? wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    var zusatz = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();

                    if (zusatz == null)
                    {
                        zusatz = new BT_BestandsaktionDaten();
                        (zusatz as BT_BestandsaktionDaten).Berufsvorgabe = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusatz);
                    }
                    else
                    {
                        (zusatz as BT_BestandsaktionDaten).Berufsvorgabe = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Getter for the overwrite-all-occupations field. It has the same shape as
        /// GetWertBerufvorgeben but reads AlleBerufeUeberschreiben: null without Daten, otherwise
        /// the stored nullable flag.
        /// </summary>
        private object GetWertAlleBerufeUeberschreiben(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                BT_Geschaeftsvorgang daten = Daten;

                if (daten != null)
                {
                    return GetWertAlleBerufeUeberschreibenAusBiPRO(daten);
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Read-only lookup of AlleBerufeUeberschreiben. It returns null when the transaction or
        /// the BT_BestandsaktionDaten entry is absent.
        /// </summary>
        private bool? GetWertAlleBerufeUeberschreibenAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    var zusatz = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();

                    if (zusatz != null)
                    {
                        return (zusatz as BT_BestandsaktionDaten).AlleBerufeUeberschreiben;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the overwrite-all flag only when the field has a value. Otherwise the stored flag
        /// stays as it was.
        /// </summary>
        private void SetAlleBerufeUeberschreiben(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null && erfassungsfeldInfo.HatWert())
                {
                    BT_Geschaeftsvorgang daten = Daten;
                    SetAlleBerufeUeberschreibenBiPRO(erfassungsfeldInfo.WertBool(), daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stores AlleBerufeUeberschreiben on the shared entry, creating and appending the entry
        /// when it is missing. Because the entry is shared, creating it here also makes it visible
        /// to the occupation-preset and slot methods.
        /// </summary>
        private void SetAlleBerufeUeberschreibenBiPRO(bool? wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    var zusatz = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();

                    if (zusatz == null)
                    {
                        zusatz = new BT_BestandsaktionDaten();
                        (zusatz as BT_BestandsaktionDaten).AlleBerufeUeberschreiben = wert;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusatz);
                    }
                    else
                    {
                        (zusatz as BT_BestandsaktionDaten).AlleBerufeUeberschreiben = wert;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the parent entry field for the PDF file-name conventions, with the
        /// output-file-name format choice list under it. Returns null when the field should not
        /// appear. Unlike the other methods, it logs a failure and returns null instead of
        /// rethrowing.
        /// </summary>
        private BT_ErfassungsfeldInfo PDFExportNamenskonventionen()
        {
            try
            {
                // In these three editing contexts the field is hidden when current stock-action
                // data exists but its Referenzaktion is empty. If AktuelleBestandsaktionDaten is
                // null, this check is skipped and the field is built.
                if (BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                    BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                    BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                {
                    if (AktuelleBestandsaktionDaten != null && String.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                    {
                        return null;
                    }
                }

                // If the factory returns no parent field, null is returned and no choice list is
                // attached.
                BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_BestandsaktionLebenEFIFactory.PDFNamenskonventionOberpunkt();

                if (erfassungsfeldInfo != null)
                {
                    // The choice list is built from the current Daten. If the factory returns
                    // null, the parent field is returned without a child.
                    var e = BT_BestandsaktionLebenEFIFactory.AusgabeDateiNameFormatAuswahlliste(Daten);
                    if (e != null)
                    {
                        // Attaches the choice list to the parent. GetWertAusgabeDateiNameVorgabe
                        // and SetWertAusgabeDateiNameVorgabe are wired in as its value getter and
                        // setter.
                        e.AddTo(erfassungsfeldInfo, GetWertAusgabeDateiNameVorgabe, SetWertAusgabeDateiNameVorgabe, true);
                    }
                }

                return erfassungsfeldInfo;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                // Any failure while building the tree yields null, so the caller gets no field
                // rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// Value getter for the output file-name format field. It returns an object created from
        /// Daten when LebenProdukt is set, and an empty string otherwise, so callers can receive
        /// either type.
        /// </summary>
        private object GetWertAusgabeDateiNameVorgabe(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (LebenProdukt != null)
                {
                    // A new object is created from Daten on every call, not cached.
                    return BT_BestandsaktionLebenAuswahllisteAusgabeDateiNameFormat.Create(Daten);
                }

                return String.Empty;
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown to the caller of the getter.
                Log4BT.Fehler(BT_LogBereich.BL, ex);
                throw ex;
            }
        }
    }
}
