/*
 * Copies single input-field values from the consultation form into the employer consultation
 * model, choosing the target by the field's Schluessel and ignoring any key not listed in a
 * switch. Checkbox fields for how employees were informed add or remove one entry of a given ArtId
 * in BestehendeBav.InformationArbeitnehmer, and the free-text field keeps a Sonstiges entry and
 * sets its Form. Contract fields write onto the object returned by GetBestehenderBavVertrag.
 * LoeschenBisherigerBav empties the existing BestehendeBav, and the wish fields insert or update
 * BT_Wunsch entries keyed by ArtId.
 */
using System.Linq;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragOF;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        /// <summary>
        /// Keeps InformationArbeitnehmer in step with one form field: each checkbox maps to its own
        /// ArtId, and WeitereInformationsform maps to Sonstiges together with its Form text.
        /// </summary>
        private void SetWertEfiArtDerInformationsweitergabe(BT_ErfassungsfeldInfo efi, BT_BestehendeBav bestehendeBav)
        {
            switch(efi.Schluessel)
            {
                case "Mitarbeitergespraech":

                    // Only a result equal to true adds the entry; any other result from WertBool
                    // takes the removal branch.
                    if (efi.WertBool() == true)
                    {
                        // The Any check keeps this path from adding a second Mitarbeitergespraech
                        // entry when the same checked value is applied again.
                        if(bestehendeBav.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech) == false)
                        {
                            bestehendeBav.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer
                            {
                                ArtId = BT_ST_InformationArbeitnehmer.Mitarbeitergespraech
                            });
                        }

                    }
                    else
                    {
                        // RemoveAll clears every matching entry, so duplicates added by other code
                        // are removed as well.
                        bestehendeBav.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech);
                    }

                    break;
                case "Betriebsversammlung":
                    // Same add-or-remove pattern as Mitarbeitergespraech, for the
                    // Betriebsversammlung kind.
                    if (efi.WertBool() == true)
                    {
                        if (bestehendeBav.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Betriebsversammlung) == false)
                        {
                            bestehendeBav.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer() 
                            {
                                ArtId = BT_ST_InformationArbeitnehmer.Betriebsversammlung
                            });
                        }
                    }
                    else
                    {
                        bestehendeBav.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.Betriebsversammlung);
                    }

                    break;
                case "Aushang":
                    // Same add-or-remove pattern, for the Aushang kind.
                    if (efi.WertBool() == true)
                    {
                        if(bestehendeBav.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Aushang) == false)
                        {
                            bestehendeBav.InformationArbeitnehmer.Add( new BT_InformationArbeitnehmer() 
                            {
                                ArtId = BT_ST_InformationArbeitnehmer.Aushang
                            });
                        }
                    }
                    else
                    {
                        bestehendeBav.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.Aushang);
                    }

                    break;
                case "WeitereInformationsform":

                    // Text that is only whitespace counts as empty, so "  " goes to the else
                    // branch.
                    if (string.IsNullOrWhiteSpace(efi.WertText()) == false)
                    {
                        // The entry is created with Form already set, so the assignment below only
                        // changes something when the entry existed before.
                        if(bestehendeBav.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Sonstiges) == false)
                        {
                            bestehendeBav.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer() 
                            {
                                ArtId = BT_ST_InformationArbeitnehmer.Sonstiges,
                                Form = efi.WertText()
                            });
                        }

                        // FirstOrDefault cannot return null here, because the block above has just
                        // made sure a Sonstiges entry exists; if several exist, only the first
                        // gets the new text.
                        bestehendeBav.InformationArbeitnehmer.FirstOrDefault(x => x.ArtId == BT_ST_InformationArbeitnehmer.Sonstiges).Form = efi.WertText();
                    }
                    else
                    {
                        // Unlike the checkbox cases, empty text keeps the Sonstiges entry in the
                        // list and only sets its Form to null.
                        var sonstiges = bestehendeBav.InformationArbeitnehmer.FirstOrDefault(x => x.ArtId == BT_ST_InformationArbeitnehmer.Sonstiges);

                        if (sonstiges != null)
                        {
                            sonstiges.Form = null;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Sends each contract-related field to a property of the existing-contract object; several
        /// fields write WertText() straight through, so an empty field overwrites an earlier value.
        /// </summary>
        private void SetWertEfiBestehenderBavVertrag(BT_ErfassungsfeldInfo efi)
        {
            // The contract is fetched with true on every call, before the key is checked, so even
            // an unmatched key triggers this call.
            BT_BestehenderBavVertrag bestehenderBavVertrag = GetBestehenderBavVertrag(true);
            switch(efi.Schluessel)
            {
                case "Durchfuehrungsweg":
                    bestehenderBavVertrag.DurchfuehrungswegText = efi.WertText();
                    break;
                case "BavVertragWeitereAngaben":
                    bestehenderBavVertrag.WeitereAngaben = efi.WertText();
                    break;
                case "Finanzierungsform":
                    // FuelleBipro fills the contract from the selected text before
                    // SetBetragBavBeratungsbogen runs, so the amount step works on the contract as
                    // just filled.
                    BT_FinanzierungInfo.FuelleBipro(efi.WertText(), bestehenderBavVertrag);
                    SetBetragBavBeratungsbogen(bestehenderBavVertrag, true);
                    break;
                case "StellungImBeruf":
                    // The text selection is passed to BT_StellungImBerufBavInfo.FuelleBipro, which
                    // fills the contract; no amount step follows here, unlike Finanzierungsform.
                    BT_StellungImBerufBavInfo.FuelleBipro(efi.WertText(), bestehenderBavVertrag);
                    break;
                case "Anbieter":
                    bestehenderBavVertrag.Anbieter = efi.WertText();
                    break;
                case "HinweisBestehendeBav":
                    bestehenderBavVertrag.WeitereInformationen = efi.WertText();
                    break;
            }
        }
        /// <summary>
        /// Resets the existing-BAV data in place: scalar values become null and lists are emptied,
        /// while the BestehendeBav object itself stays attached to the consultation.
        /// </summary>
        private void LoeschenBisherigerBav()
        {
            // Called with false, and the null checks below show this can yield null, in which case
            // there is nothing to reset.
            BT_BeratungArbeitgeber beratungArbeitgeber = GetBeratungArbeitgeber(false);

            if(beratungArbeitgeber == null)
            {
                return;
            }

            if(beratungArbeitgeber.BestehendeBav == null)
            {
                return;
            }

            BT_BestehendeBav bestehendeBav = beratungArbeitgeber.BestehendeBav;

            bestehendeBav.GruppenVertragVorhanden = null;
            bestehendeBav.GruppenVertragBei = null;
            // Lists are emptied with Clear rather than replaced, so code that holds a reference to
            // these lists sees them empty.
            bestehendeBav.RegelungBav.Clear();
            bestehendeBav.ArbeitgeberbeitragAufgrundTarifvertrag = null;
            bestehendeBav.AnzahlEntgeltumwandlungen = null;
            bestehendeBav.InformationArbeitnehmer.Clear();
            bestehendeBav.AufklaerungDokumentiert = null;
            bestehendeBav.LetzteInformierung_DateTime = null;
            bestehendeBav.UmwandlungVwlInBav = null;
            bestehendeBav.UmwandlungSonderzahlungInBav = null;
            bestehendeBav.WeitereInformationen = null;
            // Removes all existing contracts, including the one that
            // SetWertEfiBestehenderBavVertrag writes to.
            bestehendeBav.BestehenderBavVertrag.Clear();
        }
        /// <summary>
        /// Applies every child field of the expander in order; a child with an unknown key changes
        /// nothing.
        /// </summary>
        private void SetWertWeitereWunesche(BT_ErfassungsfeldInfo expander)
        {
            foreach(BT_ErfassungsfeldInfo kindInfo in expander.KindInfos)
            {
                SetWertEfiWeitereWunesche(kindInfo);
            }
        }
        /// <summary>
        /// Upserts one BT_Wunsch per ArtId: when an entry with that ArtId exists, its value is
        /// overwritten; otherwise a new entry is appended.
        /// </summary>
        private void SetWertEfiWeitereWunesche(BT_ErfassungsfeldInfo efi)
        {
            // Fetched with true before the switch, so each child of the expander triggers this
            // call again.
            var beratungArbeitgeber = GetBeratungArbeitgeber(true);
            switch(efi.Schluessel)
            {
                case "BeratungsgespreachMitAnUndDoku":
                    // Only the first entry with this ArtId is updated; later duplicates keep their
                    // old Zustimmung.
                    var zusage = beratungArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.BeratungsgespraechMitAnUndDoku);

                    if(zusage == null)
                    {
                        beratungArbeitgeber.Wunsch.Add(new BT_Wunsch()
                        {
                            ArtId = BT_ST_Wunsch.BeratungsgespraechMitAnUndDoku,
                            Zustimmung = efi.WertBool()
                        });
                        // Each branch ends with its own break, as C# does not allow one case to
                        // fall through into the next.
                        break;
                    }
                    else
                    {
                        zusage.Zustimmung = efi.WertBool();
                        break;
                    }
                case "HoehereBeitraege":
                    // Same upsert, for the HoeherenBeitragErmoeglichen wish.
                    var wunschBeitraege = beratungArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.HoeherenBeitragErmoeglichen);

                    if(wunschBeitraege == null)
                    {
                        beratungArbeitgeber.Wunsch.Add(new BT_Wunsch()
                        {
                            ArtId = BT_ST_Wunsch.HoeherenBeitragErmoeglichen,
                            Zustimmung = efi.WertBool()
                        });
                        break;
                    }
                    else
                    {
                        wunschBeitraege.Zustimmung = efi.WertBool();
                        break;
                    }
                case "TarifvertraglicheAltersversorgung":
                    // Same upsert, for the TarifvertraglicheAltersversorgung wish.
                    var wunschTariflicheAltersversorgung = beratungArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.TarifvertraglicheAltersversorgung);

                    if (wunschTariflicheAltersversorgung == null)
                    {
                        beratungArbeitgeber.Wunsch.Add(new BT_Wunsch()
                        {
                            ArtId = BT_ST_Wunsch.TarifvertraglicheAltersversorgung,
                            Zustimmung = efi.WertBool()
                        });
                        break;
                    }
                    else
                    {
                        wunschTariflicheAltersversorgung.Zustimmung = efi.WertBool();
                        break;
                    }
                case "AuswahlKonservativRenditeorientiert":
                    // Same upsert, for the AuswahlKonservativRenditeorientiert wish; it stores a
                    // single Zustimmung value for this choice.
                    var wunschKonservativ = beratungArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.AuswahlKonservativRenditeorientiert);

                    if (wunschKonservativ == null)
                    {
                        beratungArbeitgeber.Wunsch.Add(new BT_Wunsch()
                        {
                            ArtId = BT_ST_Wunsch.AuswahlKonservativRenditeorientiert,
                            Zustimmung = efi.WertBool()
                        });
                        break;
                    }
                    else
                    {
                        wunschKonservativ.Zustimmung = efi.WertBool();
                        break;
                    }
                case "TextfeldWeitereWuenscheBeduerfnisse":
                    // The free-text wish stores its value in Beschreibung instead of Zustimmung.
                    // Unlike WeitereInformationsform, there is no whitespace check, so empty text
                    // is stored as given.
                    var wunschBeduerfnisse = beratungArbeitgeber.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.Weitere);

                    if(wunschBeduerfnisse == null)
                    {
                        beratungArbeitgeber.Wunsch.Add(new BT_Wunsch()
                        {
                            ArtId = BT_ST_Wunsch.Weitere,
                            Beschreibung = efi.WertText()
                        });
                        break;
                    }
                    else
                    {
                        wunschBeduerfnisse.Beschreibung = efi.WertText();
                        break;
                    }
            }
        }
    }
}
