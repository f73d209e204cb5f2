/*
 * Adds a product chosen from a list to the current life-insurance pre-enquiry, or builds a
 * calculation-module file from it. The product attributes for the selected list entry drive
 * everything that follows. Without a module change, the method creates a typed elementary product
 * and inserts or reuses a BT_Produkt at a fixed position in the last sales product of Antrag. It
 * then fills default sums with linked calculation targets, surplus use, end age, term, payment
 * mode and a premium, and attaches the insured person; this path returns null. With a module
 * change, it clears postal codes, clones the application template of the matching calculator from
 * BT_LebenFactory, and moves the customer and insured person into it. It then serialises that
 * template through the file generator and returns the generated bytes, or null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    /// <summary>
    /// Rechner für Vorabanfrage
    /// </summary>
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        /// <summary>
        /// Inhalt der Vorabanfrage erzeugen
        /// </summary>
        /// <param name="_ausgewaehlterListeneintrag">Modulname</param>
        /// <param name="_modulWechsel">True Modulwechsel, false kein Modulwechsel</param>
        /// <returns>Inhalt der CalneDex-Datei bei Modulwechsel, sonst null</returns>
        public byte[] BiproBestuecken(string _ausgewaehlterListeneintrag, bool _modulWechsel = false)
        {

            //Standardwerte
            const int Versicherungssumme1000 = 1000;
            // Default values for the new elementary product. 1000 EUR is the guaranteed pension
            // for the disability, basic-ability and care variants. 50000 EUR is the severe-illness
            // sum and 30000 EUR the term-life and endowment sum. 40 and 100 are the care-level
            // pension percentages, and 50 is the single premium amount.
            const int Versicherungssumme50000 = 50000;
            const int Versicherungssumme30000 = 30000;
            const int Versicherungssumme40 = 40;
            const int Versicherungssumme100 = 100;
            const int Beitrag50 = 50;

            //Hinzufügen bzw. aktualisieren der VP
            BT_Person _vp = this.VersichertePerson ?? this.KundeAlsPerson;
            // The attributes returned here decide the elementary-product type, product group,
            // company and payment mode, and on a module change the module name. A null result
            // sends the no-change path to the Krankentagegeld test instead of creating a product.
            var _prodattr = BT_LebenBasis.GetProduktattribute(_ausgewaehlterListeneintrag);

            // Without a module change, the application is edited in place and every path ends with
            // null. Only the else branch at the end produces a byte array.
            if (_modulWechsel == false)
            {
                // A product is built only for list entries that have product attributes. Entries
                // without attributes fall through to the Krankentagegeld branch below.
                if (_prodattr != null)
                {
                    BT_Elementarprodukt neuesElementarprodukt = null;
                    // The type name from the attributes picks the elementary-product class, and
                    // every case marks it as main insurance. A type name not listed leaves
                    // neuesElementarprodukt null. In that case no product is inserted or changed,
                    // and only the person defaults further down run.
                    switch (_prodattr.Elementarprodukttyp)
                    {

                        case "BT_Rente":
                            neuesElementarprodukt = new BT_Rente { IstHauptversicherung = true };
                            break;
                        case "BT_ArbeitskraftAbsicherung":
                            // Work-capacity cover is always created with Art Rente. IstSbu later
                            // decides whether it is named as disability or as basic-ability
                            // insurance.
                            neuesElementarprodukt = new BT_ArbeitskraftAbsicherung
                            {
                                IstHauptversicherung = true,
                                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                            };
                            break;
                        case "BT_SchwereErkrankungAbsicherung":
                            neuesElementarprodukt = new BT_SchwereErkrankungAbsicherung { IstHauptversicherung = true };
                            break;
                        case "BT_TodesfallAbsicherung":
                            neuesElementarprodukt = new BT_TodesfallAbsicherung { IstHauptversicherung = true, };
                            break;
                        case "BT_KapitalbildendeVersicherung":
                            neuesElementarprodukt = new BT_KapitalbildendeVersicherung { IstHauptversicherung = true, };
                            break;
                        case "BT_PflegeAbsicherung":
                            neuesElementarprodukt = new BT_PflegeAbsicherung { IstHauptversicherung = true, };
                            break;
                    }
                    //Produktgruppe wird außerhalb des Switch gesetzt, da es sonst null sein würde
                    string produktgruppe = _prodattr.Produktgruppe;
                    if (produktgruppe != null && neuesElementarprodukt != null)
                    {
                        neuesElementarprodukt.SetProduktgruppe(produktgruppe);
                    }
                    // Both attribute lists are appended through the null-conditional operator, so
                    // nothing happens for an unrecognised type.
                    neuesElementarprodukt?.Produktattribut.AddRange(_prodattr.ListeProduktattribute);
                    neuesElementarprodukt?.WeiteresProduktAttribut.AddRange(_prodattr.ListeWeitereProduktattribute);

                    // produktNeuAngelegt records whether this call inserted produkt into the sales
                    // product. The duplicate check further down uses it to take that product out
                    // again.
                    BT_Produkt produkt = null;
                    bool produktNeuAngelegt = false;

                    // The rest of this block requires a recognised type. Afterwards produkt is
                    // either a newly inserted product or the first product of the last sales
                    // product.
                    if (neuesElementarprodukt != null)
                    {
                        // A new product is created when the last sales product has a null or empty
                        // product list, or when none of its products has a null or empty
                        // elementary-product list. Because of this test, every product the
                        // placement loops read has an Elementarprodukt[0]. Otherwise a product
                        // with an empty list exists, and the else branch reuses the first product.
                        if (Antrag.Verkaufsprodukt.Last().Produkt == null || Antrag.Verkaufsprodukt.Last().Produkt.Count == 0 ||
                        Antrag.Verkaufsprodukt.Last().Produkt.Where(_p => _p.Elementarprodukt == null ||
                            _p.Elementarprodukt.Count == 0).FirstOrDefault() == null)
                        {
                            // New products get a fresh GUID as ID, the life line Leben_010, and
                            // dynamics taken from the presets.
                            produkt = new BT_Produkt
                            {
                                ID = Guid.NewGuid().ToString(),
                                Sparte = BT_ST_Sparte.Leben_010,
                                DynamikAusVoreinstellungen = true
                            };
                            produktNeuAngelegt = true;

                            // The list entry's text picks the placement, and the branches are
                            // tested in this order. An entry containing both SBU and Risiko is
                            // therefore placed as SBU. SBU always goes to position 0, ahead of
                            // everything already present.
                            if (_ausgewaehlterListeneintrag.Contains("SBU"))
                            {
                                Antrag.Verkaufsprodukt.Last().Produkt.Insert(0, produkt);
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("Dread"))
                            {
                                // Dread goes right behind the first product named SBU or
                                // Berufsunfähigkeitsversicherung, or one slot further when the
                                // sales product has a Krankenprodukt. The names matched in all
                                // these loops are the Bezeichnung values the defaults block below
                                // assigns, so changing those strings changes placement.
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();

                                //schaue nach aus welche anderen Produkten das Verkaufsprodukt besteht
                                //füge das neue Produkt in der richtigen Reihenfolge ein
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    // Only the first SBU match counts, because both outcomes of
                                    // the Kranken test leave the loop. Example: [SBU, Risiko]
                                    // without Kranken gives index 0 and an insert at 1, so [SBU,
                                    // Dread, Risiko]. [SBU, Kranken, Risiko] with Kranken gives
                                    // index 1 and an insert at 2.
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") || verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        //Falls ein Krankenprodukt existiert muss das einfügen des Produktes anschließend ans Krankenprodukt erfolgen
                                        if (!verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            index++;
                                        }

                                        break;
                                    }
                                }

                                // When index + 1 equals Count, the anchor is the last product and
                                // Add appends. The Count == 0 test covers an empty list, where
                                // index + 1 is 1. Otherwise the product goes right behind the
                                // anchor. Without any SBU match the index stays 0, so with two or
                                // more products Dread lands at position 1.
                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("Risiko"))
                            {
                                //schaue nach aus welche anderen Produkten das Verkaufsprodukt besteht
                                //falls kein Risiko bzw. Kapital vorhanden füge das Produkt ans Ende
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();
                                // This scan covers the whole list. Every SBU product moves the
                                // anchor to itself, or one past itself when a Krankenprodukt
                                // exists, and the first Dread product sets the anchor and stops
                                // the scan.
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") ||
                                        verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        // Example: [SBU, Dread, Kapital] without Kranken gives
                                        // index 0, then Dread gives index 1 and a break. 1 + 1 is
                                        // not 3, so Risiko is inserted at 2, giving [SBU, Dread,
                                        // Risiko, Kapital].
                                        if (verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            index++;
                                        }
                                    }
                                    else if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Dread"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("Kapital"))
                            {
                                //schaue nach aus welche anderen Produkten das Verkaufsprodukt besteht
                                //falls kein Risikoprodukt vorhanden füge das Produkt ans Ende
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();

                                // This scan places Kapital behind SBU, Kranken, Dread and Risiko.
                                // SBU sets the anchor, and with a Krankenprodukt the anchor moves
                                // one past SBU while i++ also skips the entry after SBU. Dread
                                // moves the anchor without stopping, and the first Risiko product
                                // sets it and ends the scan.
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") ||
                                        verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        // Example with a Krankenprodukt, [SBU, Kranken, Risiko]: i
                                        // = 0 gives index 1, and the two increments continue at i
                                        // = 2. Risiko gives index 2 and a break. 2 + 1 equals
                                        // Count 3, so Kapital is appended.
                                        if (verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            index++;
                                            i++;
                                            continue;
                                        }
                                    }
                                    
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Dread"))
                                    {
                                        index = i;
                                    }
                                    
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Risiko"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("Pflege"))
                            {
                                //schaue nach aus welche anderen Produkten das Verkaufsprodukt besteht
                                //falls kein Risikoprodukt vorhanden füge das Produkt ans Ende
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();

                                // This scan is the same as the Kapital scan with one more kind.
                                // Risiko now only moves the anchor, and the first Kapital product
                                // fixes it and ends the scan. Example: [SBU, Risiko, Kapital]
                                // without Kranken ends with index 2, which is the last slot, so
                                // Pflege is appended.
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") ||
                                        verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        if (verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            index++;
                                            i++;
                                            continue;
                                        }
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Dread"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Risiko"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Kapital"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("SGU"))
                            {
                                //schaue nach aus welche anderen Produkten das Verkaufsprodukt besteht
                                //falls kein Risikoprodukt vorhanden füge das Produkt ans Ende
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();

                                // This scan goes one kind further again. SBU, Dread, Risiko and
                                // Kapital products each move the anchor, and the first Pflege
                                // product fixes it and ends the scan. The new product therefore
                                // follows the last of these kinds seen up to the first Pflege
                                // product.
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") ||
                                        verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        if (verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            index++;
                                            i++;
                                            continue;
                                        }
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Dread"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Risiko"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Kapital"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Pflege"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else if (_ausgewaehlterListeneintrag.Contains("Biene Maja"))
                            {
                                //Biene Maja Produkt muss am Ende stehen damit der Rechner richtig funktioniert
                                BT_Verkaufsprodukt verkaufsprodukt = Antrag.Verkaufsprodukt.Last();

                                // This branch uses exactly the same scan as the SGU branch and
                                // stops at the first Pflege product. With no Pflege product, the
                                // anchor ends at the last SBU, Dread, Risiko or Kapital product
                                // found.
                                int index = 0;
                                for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
                                {
                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("SBU") ||
                                        verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Berufsunfähigkeitsversicherung"))
                                    {
                                        index = i;
                                        if (verkaufsprodukt.HatKrankenProdukt())
                                        {
                                            index++;
                                            i++;
                                            continue;
                                        }
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Dread"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Risiko"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Kapital"))
                                    {
                                        index = i;
                                    }

                                    if (verkaufsprodukt.Produkt[i].Elementarprodukt[0].Bezeichnung.Contains("Pflege"))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                if ((index + 1) == verkaufsprodukt.Produkt.Count || verkaufsprodukt.Produkt.Count == 0)
                                {
                                    verkaufsprodukt.Produkt.Add(produkt);
                                }
                                else
                                {
                                    verkaufsprodukt.Produkt.Insert(index + 1, produkt);
                                }
                            }
                            else
                            {
                                // Any other list entry appends the new product at the end of the
                                // last sales product.
                                Antrag.Verkaufsprodukt.Last().Produkt.Add(produkt);
                            }
                        }
                        else
                        {
                            // No product is created here. The new elementary product will be
                            // attached to this existing first product, and produktNeuAngelegt
                            // stays false.
                            produkt = Antrag.Verkaufsprodukt.Last().Produkt[0] as BT_Produkt;
                        }

                        #region Standardwerte

   
                        // Defaults block. It fills company data, one or more sums per product
                        // kind, each with a calculation target, and the surplus use, end age,
                        // term, payment mode and a single premium entry.
                        if (_modulWechsel == false)
                        {
                            // Gesellschaft
                            string gesellschaft = _prodattr.Gesellschaft;
                            // Company data is written onto the product only when the attributes
                            // name a company.
                            if (gesellschaft != null)
                            {
                                BT_GesellschaftInfo.FuelleBipro(gesellschaft, produkt);
                            }

                            //Bei SBU und SGU muss die Grundfähigkeit zwingend angelegt werden
                            if (neuesElementarprodukt is BT_ArbeitskraftAbsicherung)
                            {
                                // Both variants get a 1000 EUR guaranteed pension paid monthly.
                                // The sum and its VorgabeBerechnung share one fresh GUID, as
                                // ObjektID on the sum and ReferenzAufObjektID on the target, which
                                // is how the target points at the value to calculate.
                                if (neuesElementarprodukt.IstSbu())
                                {
                                    string uuid = Guid.NewGuid().ToString();

                                    neuesElementarprodukt.Bezeichnung = "Berufsunfähigkeitsversicherung";
                                    neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                        new BT_VersicherungssummeOderLeistung
                                        {
                                            ObjektID = uuid,
                                            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                            Wert = Versicherungssumme1000,
                                            Werteinheit = BT_ST_Werteinheit.EURO,
                                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                                        });

                                    produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                    {
                                        ReferenzAufObjektID = uuid,
                                        ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung
                                    });
                                }
                                else
                                {
                                    // The basic-ability variant differs only in its Bezeichnung.
                                    // Its sum, pension type and calculation target match the
                                    // disability branch.
                                    neuesElementarprodukt.Bezeichnung = "Grundfähigkeitsversicherung";

                                    string uuid = Guid.NewGuid().ToString();
                                    neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                        new BT_VersicherungssummeOderLeistung
                                        {
                                            ObjektID = uuid,
                                            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                            Wert = Versicherungssumme1000,
                                            Werteinheit = BT_ST_Werteinheit.EURO,
                                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                                        });

                                    produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                    {
                                        ReferenzAufObjektID = uuid,
                                        ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung
                                    });
                                }
                            }

                            //Bei Dread Disease muss eine Leistung angelegt werden
                            if (neuesElementarprodukt.IstNES())
                            {
                                // A product matching IstNES gets a 50000 EUR insured sum with no
                                // payout mode. Its target uses the SchwereErkrankungAbsicherung
                                // context from the extended context enum, unlike the other targets
                                // here.
                                string uuid = Guid.NewGuid().ToString();

                                neuesElementarprodukt.Bezeichnung = "Dread Disease";
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                        Wert = Versicherungssumme50000,
                                        Werteinheit = BT_ST_Werteinheit.EURO
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                    Kontext =
                                              BT_EnumVorgabeBerechnungKontextErweitert.SchwereErkrankungAbsicherung
                                });
                            }

                            //Bei Risiko muss eine Leistung angelegt werden
                            if (neuesElementarprodukt is BT_TodesfallAbsicherung)
                            {
                                // Term life gets a 30000 EUR sum paid yearly, linked by GUID to a
                                // Versicherungssumme target in the TodesfallAbsicherung context.
                                neuesElementarprodukt.Bezeichnung = "Risikoversicherung";

                                string uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                        Wert = Versicherungssumme30000,
                                        Werteinheit = BT_ST_Werteinheit.EURO,
                                        Auszahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung
                                });

                                //Risiko braucht Risikoklasse
                                if (KundeAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().Count() == 0)
                                {
                                    // The customer's additional partner data must hold a BT_Risiko
                                    // entry. One marked as non-smoker is added when none exists.
                                    KundeAlsPerson.ZusaetzlichePartnerdaten.Add(new BT_Risiko { Nichtraucher = true });
                                }
                                else
                                {
                                    // Count is non-zero on this path, so FirstOrDefault finds an
                                    // entry, and only that first entry is set to non-smoker.
                                    KundeAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault().Nichtraucher = true;
                                }
                            }

                            //Kapital muss eine Leistung angelegt werden
                            if (neuesElementarprodukt is BT_KapitalbildendeVersicherung)
                            {
                                // Endowment gets the same defaults as term life except for its
                                // Bezeichnung and the KapitalbildendeVersicherung context. It also
                                // ensures the non-smoker risk entry on the customer.
                                neuesElementarprodukt.Bezeichnung = "Kapitalversicherung";

                                string uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                        Wert = Versicherungssumme30000,
                                        Werteinheit = BT_ST_Werteinheit.EURO,
                                        Auszahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung
                                });

                                //Kapital braucht Risikoklasse
                                if (KundeAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().Count() == 0)
                                {
                                    KundeAlsPerson.ZusaetzlichePartnerdaten.Add(new BT_Risiko { Nichtraucher = true });
                                }
                                else
                                {
                                    KundeAlsPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault().Nichtraucher = true;
                                }
                            }

                            //Pflege muss zwingend Daten angelegt werden
                            if (neuesElementarprodukt is BT_PflegeAbsicherung)
                            {
                                // Care cover receives four values, each with its own GUID and
                                // target. They are a 1000 EUR guaranteed pension with single
                                // payment, and care-level pensions of 40, 40 and 100 percent for
                                // levels 1 to 3.
                                neuesElementarprodukt.Bezeichnung = "Pflegeversicherung";

                                string uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                                        Wert = Versicherungssumme1000,
                                        Werteinheit = BT_ST_Werteinheit.EURO,
                                        Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung
                                });

                                // uuid is reassigned before each further value, so every sum has a
                                // distinct ObjektID and each target references exactly one sum.
                                uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1,
                                        Wert = Versicherungssumme40,
                                        Werteinheit = BT_ST_Werteinheit.Prozent_10
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe1,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung
                                });

                                uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2,
                                        Wert = Versicherungssumme40,
                                        Werteinheit = BT_ST_Werteinheit.Prozent_10
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe2,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung
                                });

                                uuid = Guid.NewGuid().ToString();
                                neuesElementarprodukt.VersicherungssummeOderLeistung.Add(
                                    new BT_VersicherungssummeOderLeistung
                                    {
                                        ObjektID = uuid,
                                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,
                                        Wert = Versicherungssumme100,
                                        Werteinheit = BT_ST_Werteinheit.Prozent_10
                                    });

                                produkt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                {
                                    ReferenzAufObjektID = uuid,
                                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe3,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung
                                });
                            }

                            //Bezeichnung hängt von Versicherung ab, daher wird es separat gesetzt
                            if (neuesElementarprodukt.IstJuniorSchutzBriefOhneVersorger())
                            {
                                // This test runs after the Bezeichnung assignments above, so on a
                                // match it replaces whatever name was set there.
                                neuesElementarprodukt.Bezeichnung = "NF2910CR";
                            }

                            //Bei IBA muss eine Ueberschussverwendung vor Leistung vorhanden sein
                            if (neuesElementarprodukt.IstIba())
                            {
                                // Surplus use before benefit is Investmentanlage_12 for products
                                // matching IstIba and Ansammlung_00 for all others. Surplus use
                                // after benefit is set to TeildynamischeBonusrente_15 in every
                                // case.
                                neuesElementarprodukt.UeberschussverwendungVorLeistung =
                                    BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
                            }
                            else
                            {
                                neuesElementarprodukt.UeberschussverwendungVorLeistung =
                                    BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                            }

                            neuesElementarprodukt.UeberschussverwendungNachLeistung =
                                BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;

                            // End age 65 also drives the term: LaufzeitJahre is 65 minus the age
                            // that Lebensalter returns for the birth date and product start.
                            // Example: age 40 at Beginn gives 25 years.
                            neuesElementarprodukt.Endalter = 65;

                            //Berechne Laufzeiten
                            if (_vp.Geburtsdatum_DateTime.HasValue && neuesElementarprodukt.Beginn != null)
                            {
                                // If Beginn is still null here, this block is skipped, and the
                                // same computation runs again after SetVersicherungsbeginn further
                                // down. A Dauer that already exists is never overwritten.
                                var zaehler = 65 - BT_AllgemeineFunktionen.Lebensalter(_vp.Geburtsdatum_DateTime.Value,
                                                    neuesElementarprodukt.Beginn_DateTime.Value);
                                if (neuesElementarprodukt.Dauer == null)
                                {
                                    neuesElementarprodukt.Dauer = new BT_Dauer { LaufzeitJahre = zaehler };
                                }
                            }

                            // Zahlweise hole ich auf Produktebene, da die Zahlweise nur auf Beitragsebene steht und die SYRIVO-Module noch nicht auf Beitragsebene arbeiten.
                            var zahlweis = BT_EnumToString.Zahlweise(_prodattr.Zahlweise);
                            // Zahlweise returns a nullable value, and when the attribute text maps
                            // to none, no payment mode is written. Otherwise its text form is
                            // passed to FuelleBipro together with produkt by reference and the
                            // last sales product of TAA.
                            if (zahlweis.HasValue)
                            {
                                BT_ZahlweiseInfo.FuelleBipro(zahlweis.ToString(), ref produkt, TAA.Verkaufsprodukt.Last());
                            }

                            //Beitrag
                            neuesElementarprodukt.Beitrag.Add(new BT_Beitrag());
                            // The premium is added as a new entry and then set through index 0,
                            // which is that entry when the new elementary product starts with an
                            // empty Beitrag list. It is a total premium with single payment and
                            // amount 50. Beitrag[0] is also the entry whose duration is set at the
                            // end.
                            neuesElementarprodukt.Beitrag[0].ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                            neuesElementarprodukt.Beitrag[0].Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                            neuesElementarprodukt.Beitrag[0].Betrag = Beitrag50;
                        }
                        #endregion

                        // Duplicate check by Bezeichnung across all products of VerkaufsProdukt.
                        // If an elementary product there already carries the same name, the new
                        // one is not attached. Example: choosing the term-life entry a second time
                        // yields another Risikoversicherung, which is rejected.
                        if (!(this.VerkaufsProdukt.Produkt).Any(p => p.Elementarprodukt.Any(ep => ep.Bezeichnung == neuesElementarprodukt.Bezeichnung)))
                        {
                            produkt.Elementarprodukt.Add(neuesElementarprodukt);
                        }
                        else
                        {
                            // A product created by this call is removed again so no empty product
                            // remains. The method returns before the tariff generation, start
                            // date, term or insured person are set.
                            if (produktNeuAngelegt)
                            {
                                VerkaufsProdukt.Produkt.Remove(produkt);
                            }
                            return null;
                        }

                        // The current tariff generation is set on the last sales product of TAA
                        // only after the elementary product has been attached.
                        TAA.Verkaufsprodukt.Last().SetTarifgeneration(AktuelleTarifgeneration);

                        //Hole den orakeltechnischen Beginn und setzte ihn als Standardbeginn
                        SetVersicherungsbeginn(GetVorbelegungVersicherungsbeginn(produkt.GetHauptVersicherung()), produkt);

                        // This runs after the start date has been set from the preset for the
                        // product's main insurance, so the term can be computed now if the first
                        // attempt found no Beginn.
                        if (_vp.Geburtsdatum_DateTime.HasValue)
                        {
                            //Lege Endalter fest
                            if (neuesElementarprodukt.Beginn != null)
                            {
                                var zaehler = 65 - BT_AllgemeineFunktionen.Lebensalter(_vp.Geburtsdatum_DateTime.Value,
                                                    neuesElementarprodukt.Beginn_DateTime.Value);
                                if (neuesElementarprodukt.Dauer == null)
                                {
                                    neuesElementarprodukt.Dauer = new BT_Dauer { LaufzeitJahre = zaehler };
                                }

                                // The premium duration gets the same number of years unless it is
                                // 0. Example: age 65 at the start gives 0, and SetDauer is
                                // skipped.
                                if (zaehler != 0)
                                {
                                    neuesElementarprodukt.Beitrag[0].SetDauer(zaehler);
                                }
                            }
                        }
                        else
                        {
                            // Without a birth date, the premium duration is fixed at 30 years and
                            // no Dauer is created.
                            neuesElementarprodukt.Beitrag[0].SetDauer(30);
                        }
                    }

                    //Versicherte Person auf Elementarprodukt setzen
                    var vp = (VersichertePerson ?? KundeAlsPerson) ?? TAA.NeuePersonErstellenUndHinzufuegen();
                    // The person given defaults falls back to a newly created and added person
                    // when neither insured person nor customer exists. The elementary product
                    // itself is given _vp, read at the start of the method.
                    StandardWertFuerPersonBestuecken(vp);
                    neuesElementarprodukt?.SetVersichertePerson(_vp);
                }
                else if (_ausgewaehlterListeneintrag.Contains("Krankentagegeld"))
                {
                    // This branch is reached only when no product attributes exist for the entry.
                    // A daily-sickness product is created only if the application has none, using
                    // the TG6 tariff id, the customer and the start of the first life product.
                    // Otherwise the application is left unchanged.
                    if (!TAA.HatKranken())
                    {
                        BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), KundeAlsPerson,
                            TAA.GetErstesLebenProdukt().Beginn_DateTime, 1);
                    }
                }
            }
            else
            {
                //Die Postleitzahl muss an der Kundenanschrift rausgenommen werden, damit das CalneDex-Modul gestartet wird
                var _kundenAnschrift = this.KundeAlsPerson.Anschrift.Where(_a => !string.IsNullOrEmpty(_a.Postleitzahl)).FirstOrDefault();

                // Only the first customer address with a non-empty postal code is cleared, and
                // further addresses keep theirs.
                if (_kundenAnschrift != null)
                {
                    _kundenAnschrift.Postleitzahl = null;
                }

                // The same clearing is done for a separate insured person, and only when one is
                // set.
                if (VersichertePerson != null)
                {
                    //Die Postleitzahl muss an der VPAnschrift rausgenommen werden, damit das CalneDex-Modul gestartet wird
                    var _vpAnschrift = VersichertePerson.Anschrift.Where(_a => !string.IsNullOrEmpty(_a.Postleitzahl)).FirstOrDefault();

                    if (_vpAnschrift != null)
                    {
                        _vpAnschrift.Postleitzahl = null;
                    }
                }

                //Modulnamen durch die gewünschte Modulversion ersetzen
                var _modulversion = Modul.BT_BUPro;
                var _modulname = _prodattr.Modulname;
                BT_Antrag bTAntrag = new BT_Antrag();
                // Modulname selects both the module version used for the file name and the
                // template application. Each case clones TAA from the matching calculator created
                // by BT_LebenFactory. An unmatched name keeps BT_BUPro and the empty BT_Antrag
                // created before the switch.
                switch (_modulname)
                {
                    case "Berufsunfähigkeit":
                        _modulversion = Modul.BT_BUPro;
                        bTAntrag = BT_LebenFactory.CreateBerufsunfaehigkeit().TAA.Clone() as BT_Antrag;
                        break;
                    case "Grundfähigkeit":
                        _modulversion = Modul.BT_GFPro;
                        bTAntrag = BT_LebenFactory.CreateGrundfaehigkeit().TAA.Clone() as BT_Antrag;
                        break;
                    case "DreadDisease":
                        _modulversion = Modul.BT_NESPro;
                        bTAntrag = BT_LebenFactory.ErstelleDreadDiseaseRechner().TAA.Clone() as BT_Antrag;
                        break;
                    case "PrivatRente":
                        _modulversion = Modul.BT_NVGPro;
                        bTAntrag = BT_LebenFactory.CreatePrivateRente().TAA.Clone() as BT_Antrag;
                        break;
                    case "ZulagenRente":
                        _modulversion = Modul.BT_NVGPro2;
                        bTAntrag = BT_LebenFactory.CreateZulagenRente().TAA.Clone() as BT_Antrag;
                        break;
                    case "BasisRente":
                        _modulversion = Modul.BT_RVPro;
                        bTAntrag = BT_LebenFactory.CreateBasisRente().TAA.Clone() as BT_Antrag;
                        break;
                    case "Kindervorsorge":
                        _modulversion = Modul.BT_BieneMajaPro;
                        bTAntrag = BT_LebenFactory.CreateBieneMajaRechnerRente().TAA.Clone() as BT_Antrag;
                        break;
                    case "Risiko- und Kapitaltarife":
                    // Both the risk-and-capital name and the pure risk name map to the same
                    // risk-tariff module and template.
                    case "Risikotarife":
                        _modulversion = Modul.BT_RTPro;
                        bTAntrag = BT_LebenFactory.CreateRisikotarifeRechner().TAA.Clone() as BT_Antrag;
                        break;
                    case "Kapitaltarife":
                        _modulversion = Modul.BT_KTPro;
                        bTAntrag = BT_LebenFactory.CreateKapitaltarifeRechner().TAA.Clone() as BT_Antrag;
                        break;
                    case "PflegeRente":
                        _modulversion = Modul.BT_PVPro;
                        bTAntrag = BT_LebenFactory.CreatePflegeRente().TAA.Clone() as BT_Antrag;
                        break;
                    case "Bestattungsvorsorge":
                        _modulversion = Modul.BT_BTPro;
                        bTAntrag = BT_LebenFactory.CreateBestattungsvorsorge().TAA.Clone() as BT_Antrag;
                        break;
                    case "Kapitalisierungstarife":
                        _modulversion = Modul.BT_BAPro;
                        bTAntrag = BT_LebenFactory.CreateKapitalisierungstarif().TAA.Clone() as BT_Antrag;
                        break;
                }

                //Füge Kunde zum SYRIVO-Modul hinzu
                BT_Person kunde = this.KundeAlsPerson;

                //StandardWert(en) des Kunden muss aufgehoben werden, damit das SYRIVO-Net Modul läuft
                StandardWertFuerPersonLoeschen(kunde);
                // The customer object itself is added to the template's partners after its
                // defaults are cleared, and the next call makes it policyholder as well.
                bTAntrag.Partner.Add(kunde);

                //Setze Kunden auch als Versicherungsnehmer
                bTAntrag.SetVersicherungsNehmer(kunde);
                   
                //Setze versicherte Person auf Elementarproduktebene
                foreach (var vp in bTAntrag.Verkaufsprodukt)
                {
                    // Every elementary product of every product in every sales product of the
                    // template gets its insured person here. The choice depends on whether
                    // VersichertePerson is already among the template's partners.
                    foreach (var produkt in vp.Produkt)
                    {
                        foreach (var elVP in produkt.Elementarprodukt)
                        {
                            if (!bTAntrag.Partner.Contains(VersichertePerson))
                            {
                                //Person ist keine versicherte Person
                                //Entweder VP nochmal als Person anlegen, wenn diese minderjährig ist
                                //oder VP als KundeAlsPerson legen
                                if (VersichertePerson != null && VersichertePerson.IstMinderjaehrig())
                                {
                                    // A minor insured person is added as a partner of its own
                                    // after its defaults are cleared. The calculation mode is
                                    // switched to Experte before the elementary product is linked
                                    // to that person.
                                    StandardWertFuerPersonLoeschen(VersichertePerson);
                                    bTAntrag.Partner.Add(VersichertePerson);

                                    //Wir wollen kein minderjährige versicherte Person haben, daher setzen wir den BM auf Experte
                                    SetzeBerechnungsmodusAufExperte(bTAntrag);

                                    (elVP as BT_Elementarprodukt).SetVersichertePerson(VersichertePerson);
                                }
                                else
                                {
                                    //Die KundeAlsPerson existiert schon aber VP ist nur die KundeAlsPerson, daher die "falsche" Kunde als Person löschen die es nicht gibt...

                                    BT_VersichertePerson vp1 = (elVP as BT_Elementarprodukt).VersichertePerson;
                                    // This removes the template partner whose PartnerID matches
                                    // the elementary product's current insured person, so that
                                    // placeholder does not remain beside the customer. The
                                    // customer is then linked as insured person.
                                    BT_Partner falsch = bTAntrag.Partner.FirstOrDefault(_p => _p.PartnerID == vp1.PartnerID);
                                    if (falsch != null)
                                    {
                                        bTAntrag.Partner.Remove(falsch);
                                    }
                                    (elVP as BT_Elementarprodukt).SetVersichertePerson(kunde);
                                }
                            }
                            else
                            {
                                //Person ist auch die versicherte Person, daher muss der Kunde nochmal gelöscht werden
                                BT_VersichertePerson vp2 = (elVP as BT_Elementarprodukt).VersichertePerson;
                                // This is the same removal as above. The partner matching the
                                // elementary product's current insured person is dropped, and the
                                // customer becomes the insured person.
                                BT_Partner falsch = bTAntrag.Partner.FirstOrDefault(_p => _p.PartnerID == vp2.PartnerID);
                                if (falsch != null)
                                {
                                    bTAntrag.Partner.Remove(falsch);
                                }
                                (elVP as BT_Elementarprodukt).SetVersichertePerson(kunde);
                            }
                        }
                    }
                }

                //Übernimm die Einstellung Zusatzformulare ausfüllen aus dem Antrag, da ansonsten die Versicherungsnehmererklärung NIENA bei Antragsende ausgelöst wird
                bTAntrag.ZusatzFormulareAusfuellenJN = (this.TAA as BT_Antrag).ZusatzFormulareAusfuellenJN;

                // The module version is turned into the name the file generator expects. No
                // configuration string is passed, so _konfigurationsString stays null.
                var _friendlyname = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(_modulversion);
                string _modulName;
                string _konfigurationsString = null;
                byte[] bytes;
                // The template is serialised with BT_Basis.ToByteArray and handed to the generator
                // together with the name. The module name the generator returns in _modulName is
                // not read afterwards. A failed generation returns null, the same value every path
                // without a module change returns.
                if (!new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(bTAntrag), "00000000-0000-0000-0000-000000000000", _friendlyname, _konfigurationsString, out bytes, out _modulName))
                {
                    return null;
                }

                // On success, the generated file content is returned to the caller.
                return bytes;
         
            }

            // Every path without a module change ends here with null, including a successful
            // insertion and the Krankentagegeld branch.
            return null;
        }
    }
}
