/*
 * Writes values entered in expander fields straight back into the employer recommendation held by
 * the class. For a single field, SetWertEfiBegruendung picks the matching reason or explanation
 * entry by the field's key. It creates that entry in the recommendation's Grund collection when it
 * is absent, then sets either its agreement flag or its description text.
 * SetWertKundenentscheidungArbeitgeber instead walks the child fields of an expander and hands
 * each one to a per-field writer for the customer decision.
 */
using System.Linq;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BavBasis.BT_BavBasis
    {
        #region SetWert /  SetWert EFIBegründung
        /// <summary>
        /// Direkte Rückschreibung der Begründungen zur Empfehlung Arbeitgeber durch den Expander 
        /// </summary>
        private void SetWertEfiBegruendung(DM.Schnittstelle.BT_ErfassungsfeldInfo efi)
        {
            ////////////////////  EfiBegruendung  ////////////////////

            GetBeratungArbeitgeber(true);

            // The key decides which entry type and ArtID are touched, and each case follows the
            // same find-or-create-then-assign pattern, so a repeated call for the same key updates
            // the one entry instead of adding a second.
            switch (efi.Schluessel)
            {
                case "FehlendesDienstverhaeltnis":
                    // Existence is checked on the typed list built from the recommendation, not on
                    // Grund itself; a new entry is appended only when no entry with this ArtID is
                    // found.
                    if (ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundPro.STG_SonstigeBegründungEinerSGL) == false)
                    {
                        // The new entry carries only its ArtID; the flag or text is set by the
                        // assignment below, not here.
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_GrundPro { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundPro.STG_SonstigeBegründungEinerSGL }
                            );
                    }

                    // First throws if the rebuilt list holds no entry with this ArtID, so this
                    // step relies on the entry just added to Grund showing up in a freshly built
                    // list. The boolean field value becomes Zustimmung.
                    ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundPro.STG_SonstigeBegründungEinerSGL).Zustimmung = efi.WertBool();
                    break;

                case "WeitereGruendeEmpfehlung1":
                    if (ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.SonstBegrunErforderl) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                             new DM.Zendelio.Tarifierung.BT_GrundBav
                             { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundBav.SonstBegrunErforderl }
                             );
                    }

                    // Text fields write to Beschreibung rather than Zustimmung, and the value from
                    // WertText replaces any earlier description.
                    ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.SonstBegrunErforderl).Beschreibung = efi.WertText();
                    break;

                // Same pattern as above, but for explanation entries of type BT_Erlaeuterung,
                // which are also stored in Grund.
                case "GeschaeftsfuehrerKeinePersonengesellschafter":
                    if (ErstelleErlaeuterungListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.KeinePersteuerbGesellschaft) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_Erlaeuterung { ArtID = DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.KeinePersteuerbGesellschaft }
                            );
                    }

                    ErstelleErlaeuterungListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.KeinePersteuerbGesellschaft).Zustimmung = efi.WertBool();
                    break;

                // Uses a different explanation ArtID than the previous case; both keys write a
                // boolean Zustimmung.
                case "BeherrschendeGgfKeineInsolvenzsicherung":
                    if (ErstelleErlaeuterungListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.TätigkeitArbeitnehmerähnlich) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_Erlaeuterung { ArtID = DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.TätigkeitArbeitnehmerähnlich }
                            );
                    }

                    ErstelleErlaeuterungListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_Erlaeuterung.TätigkeitArbeitnehmerähnlich).Zustimmung = efi.WertBool();
                    break;

                // Each of the three keys starting with Besonderheiten maps to its own BT_GrundBav
                // ArtID and stores free text.
                case "Besonderheiten":
                    if (ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungBeitragsorientiertenLp) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_GrundBav
                            { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungBeitragsorientiertenLp }
                            );
                    }

                    ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungBeitragsorientiertenLp).Beschreibung = efi.WertText();
                    break;

                case "BesonderheitenEntgeltMischfin":
                    if (ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungVorhandenerMischfinanzierungen) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_GrundBav
                            { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungVorhandenerMischfinanzierungen }
                            );
                    }

                    ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.VerwendungVorhandenerMischfinanzierungen).Beschreibung = efi.WertText();
                    break;

                case "BesonderheitenDurchfuehrungsweg":
                    if (ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.BesondereBeachtungAnsprücheAusDemBAV) == false)
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(
                            new DM.Zendelio.Tarifierung.BT_GrundBav
                            { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundBav.BesondereBeachtungAnsprücheAusDemBAV }
                            );
                    }

                    ErstelleGrundBavListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.BesondereBeachtungAnsprücheAusDemBAV).Beschreibung = efi.WertText();
                    break;
                // Any other key leaves the recommendation unchanged, apart from whatever the call
                // to GetBeratungArbeitgeber before the switch does.
                default: break;
            }

        }

        #endregion SetWert EFIBegründung

        #region SetWert KundenentscheidungArbeitgeber
        /// <summary>
        /// Direkte Rückschreibung von KundenentscheidungArbeitgeber durch den Expander 
        /// </summary>
        private void SetWertKundenentscheidungArbeitgeber(DM.Schnittstelle.BT_ErfassungsfeldInfo expander)
        {
            ////////////////////  SetWertKundenentscheidungArbeitgeber  ////////////////////
            foreach (DM.Schnittstelle.BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                // Children are written in their KindInfos order; an expander with no children
                // writes nothing.
                SetWertEfiKundenentscheidungArbeitgeber(efi);
            }
        }
        #endregion SetWert KundenentscheidungArbeitgeber
    }
}
