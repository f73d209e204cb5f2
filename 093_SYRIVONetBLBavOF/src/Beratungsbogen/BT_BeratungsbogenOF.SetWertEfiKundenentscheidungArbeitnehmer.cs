/*
 * Copies values from input fields into the advisory data model.
 * SetWertEfiKundenentscheidungArbeitnehmer dispatches on each field's Schluessel. Consent and
 * checkbox keys become reason entries in the employee recommendation's Grund collection, keyed by
 * ArtID. Note, place, time and date keys write directly to the advisory record, which is fetched
 * or created first. SetWertBeratungsbogenVorschau hands each direct child of a preview container
 * to SetWertEfiBeratungsbogenVorschau, which reacts only to the output-scope key; other keys in
 * either switch change nothing.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Xsl;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    #region class BT_BeratungsbogenOF

    /// <since>19.12.2011 12:13:23</since>
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {

        #region Überschrieben

        #region SetWertEfi


        #region SetWertEfiKundenentscheidungArbeitnehmer

        /// <summary>
        /// Setzt die einzelnen Felder der Arbeitnehmerentscheidung
        /// </summary>
        /// <param name="efi">das Erfassungsfeld</param>
        /// <since>11.05.2012</since>
        private void SetWertEfiKundenentscheidungArbeitnehmer(BT_ErfassungsfeldInfo efi)
        {
            // The advisory record is obtained before the switch, and created through
            // LegeBeratungAn when GetBeratung returns null, so every branch that writes to Tmp_B
            // can use it without a null check. The record is fetched or created even for keys that
            // touch only the recommendation or match no case.
            BT_Beratung Tmp_B = GetBeratung();
            if (Tmp_B == null)
            {
                Tmp_B = LegeBeratungAn();
            }

            switch (efi.Schluessel)
            {
                #region Grundprofil
                case "Einverstaendnis": // Dieser Zweig ist für das Grundprofil
                    // Get-or-add pattern: a BAV pro entry is added to Grund only if the rebuilt
                    // pro list has none, so repeated calls add no second entry. The list is built
                    // again before First, which throws if the rebuilt list does not contain the
                    // entry just added to Grund.
                    if (!ErstelleGrundProListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundPro.Bav)) //Das soll es nur pro Beratungsbogen geben!
                    {
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundPro() { ArtID = BT_ST_GrundPro.Bav });
                    }
                    ErstelleGrundProListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundPro.Bav).Zustimmung = efi.WertBool();
                    break;
                #endregion Grundprofil

                #region BeitragsbefreiungBu
                case "BeitragsbefreiungBu": // Dieser Zweig ist für die Checkbox Beitragsbefreiung
                    // Same get-or-add pattern for contra reasons. This branch and the next two
                    // differ only in the ArtID they look up. Because entries are keyed by ArtID,
                    // ticking both Dynamik and BU protection yields two separate contra entries,
                    // each with its own Zustimmung.
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung))
                    {
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.Beitragsbefreiung });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung).Zustimmung = efi.WertBool();
                    break;
                #endregion BeitragsbefreiungBu

                #region RenteBu
                case "RenteBu": // Dieser Zweig ist für die Checkbox Renten BU
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundContra.BUSchutz))
                    {
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.BUSchutz });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundContra.BUSchutz).Zustimmung = efi.WertBool();
                    break;
                #endregion RenteBu

                #region EinschlussDynamik
                case "EinschlussDynamik": // Dieser Zweig ist für die Checkbox Dynamik 
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundContra.Dynamik))
                    {
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.Dynamik });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundContra.Dynamik).Zustimmung = efi.WertBool();
                    break;
                #endregion EinschlussDynamik

                #region GegenEmpfehlungDesBeraters
                case "GegenEmpfehlungDesBeraters": // Dieser Zweig ist für die Checkbqox Gegenempfehlung
                    // Shares the single BAV pro entry with the consent branch. This branch sets
                    // Beschreibung while that one sets Zustimmung, so both values end up on the
                    // same entry whichever key is processed first.
                    if (!ErstelleGrundProListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundPro.Bav))
                    {
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundPro() { ArtID = BT_ST_GrundPro.Bav});
                    }
                    ErstelleGrundProListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundPro.Bav).Beschreibung = efi.WertText();
                    break;
                #endregion GegenEmpfehlungDesBeraters

                #region ZusaetzlicheHinweiseAn
                case "ZusaetzlicheHinweiseAn": // Dieser Zweig ist für die zusätzlichen Bemerkungen an den Kunden
                    // Empty or whitespace-only text is stored as null instead of the raw value.
                    // For example, "   " leaves Hinweise null, while "Bitte Unterlagen
                    // nachreichen" is stored as typed.
                    if (!String.IsNullOrWhiteSpace(efi.WertText()))
                    {
                        Tmp_B.Hinweise = efi.WertText();
                    }
                    else
                    {
                        Tmp_B.Hinweise = null;
                    }
                    break;
                #endregion ZusaetzlicheHinweiseAn

                #region OrtDerBeratungAuswahl
                case "OrtDerBeratungAuswahl": // Dieser Zweig ist für den Dropdown Ort der Beratung
                    // The dropdown choice and the free-text place go to separate properties,
                    // OrtDerBeratungAuswahl and OrtDerBeratung. Setting one never clears the
                    // other.
                    Tmp_B.OrtDerBeratungAuswahl = efi.WertText();
                    break;
                #endregion OrtDerBeratungAuswahl

                #region OrtDerBeratungFreieEingabe
                case "OrtDerBeratungFreieEingabe":
                    Tmp_B.OrtDerBeratung = efi.WertText();
                    break;
                #endregion OrtDerBeratungFreieEingabe

                case "GruppeGespraechVonBis":
                    // The group field carries begin and end times as child fields. Each child
                    // updates only its own property, children with other keys are ignored, and a
                    // child without a date clears the stored time.
                    foreach (BT_ErfassungsfeldInfo efiChild in efi.KindInfos)
                    {
                        if (efiChild.Schluessel == "GespraechBeginn")
                        {
                            if (efiChild.WertDatum() != null)
                            {
                                Tmp_B.GespraechBeginn_DateTime = efiChild.WertDatum();
                            }
                            else
                            {
                                Tmp_B.GespraechBeginn_DateTime = null;
                            }
                        }
                        else if (efiChild.Schluessel == "GespraechEnde")
                        {
                            if (efiChild.WertDatum() != null)
                            {
                                Tmp_B.GespraechEnde_DateTime = efiChild.WertDatum();
                            }
                            else
                            {
                                Tmp_B.GespraechEnde_DateTime = null;
                            }
                        }
                    }
                    break;

                #region Gespraechsdatum
                case "Gespraechsdatum": // Dieser Zweig ist für das Gespraechsdatum
                    // Assigned without a check, so a field with no date clears any date stored
                    // before.
                    Tmp_B.DatumDerBeratung_DateTime = efi.WertDatum();
                    break;
                #endregion Gespraechsdatum

                default:
                    break;
            }
        }
        #endregion SetWertEfiKundenentscheidungArbeitnehmer

        #region SetWertBeratungsbogenVorschau
        /// <summary>
        /// Setzen der Werte aller Kindelemente
        /// </summary>
        /// <param name="expander">Expander</param>
        /// <since>11.08.2014</since>
        private void SetWertBeratungsbogenVorschau(BT_ErfassungsfeldInfo expander)
        {
            // Visits only the direct children of the container. SetWertEfiBeratungsbogenVorschau
            // does not descend further, so deeper nested fields are not handled.
            foreach (BT_ErfassungsfeldInfo kind in expander.KindInfos)
            {
                SetWertEfiBeratungsbogenVorschau(kind);
            }
        }
        #endregion SetWertBeratungsbogenVorschau

        #region SetWertEfiBeratungsbogenVorschau

        /// <summary>
        /// Setzen des DM_Beratungsbogens mit den Werten aus dem Customvorschau Efi
        /// </summary>
        /// <param name="efi">Efi</param>
        /// <since>07.08.2014</since>
        private void SetWertEfiBeratungsbogenVorschau(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                #region Umfang
                case "UmfangAusgabe":
                    // The selected output scope, as text, is passed together with this.Daten to
                    // BT_BBVorschauInfo.FuelleBipro, which fills the data from it.
                    BT_BBVorschauInfo.FuelleBipro(efi.WertText(), this.Daten);
                    break;
                #endregion Umfang
                default:
                    break;
            }
        }
        #endregion SetWertEfiBeratungsbogenVorschau

        #endregion SetWertEfi
        #endregion Überschrieben
   }
    #endregion class BT_BeratungsbogenOF
}
