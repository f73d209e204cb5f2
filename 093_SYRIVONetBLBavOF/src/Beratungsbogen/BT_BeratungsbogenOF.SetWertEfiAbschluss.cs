/*
 * Copies values from the entry fields of a counselling form into the employer counselling record
 * and the employer recommendation held by this partial class. Dispatchers walk a group's child
 * fields and send each one, by its key string, to a setter that writes the field's value onto a
 * matching member: reason entries, information entries, free texts, dates or times. Reason and
 * information entries are created when missing and then updated, so a setter can run again for the
 * same key. Keys that no switch case names are ignored. SetWertKundenangaben collects one field
 * during its loop and applies it only after every child has been handled.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    /// <summary>
    /// Zentrale Klasse für Versorgung der Ausgabedatei - xlsm Datei
    /// bzw. der Anbindung an NvG beim Import.
    /// </summary>
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        #region Interface

        #region Setzen der Werte aus dem Beratungsbogen

        /// <summary>
        /// Each case first checks the list built by ErstelleGrundProListe or
        /// ErstelleGrundContraListe for a reason of the matching kind and adds one to Grund if it
        /// is absent. It then finds that reason again with First, which throws if the rebuilt list
        /// still lacks a match.
        /// </summary>
        private void SetWertEfiKundenentscheidungArbeitgeber(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Einverstaendnis":
                    // "Einverstaendnis" and "GegenEmpfehlungDesBeraters" share this Pro reason.
                    // The first writes Zustimmung and the second writes Beschreibung.
                    if (!ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima))
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(new BT_GrundPro() { ArtID = BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima });
                    }
                    // Agreement clears the description. Order matters: if
                    // GegenEmpfehlungDesBeraters is processed after an agreeing Einverstaendnis,
                    // its text stays on the reason.
                    if (BT_DMSchnittstelleErweiterungen.WertBool(efi) == true)
                    {
                        ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima).Beschreibung = null;
                    }
                    // The result of WertBool is written whatever it is, so a later disagreement
                    // overwrites an earlier agreement. When consent is not true, the description
                    // is kept.
                    ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima).Zustimmung = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;
                case "BeitragsbefreiungBu":
                    // Each Contra key has its own reason kind. An entry is added when missing,
                    // then its Zustimmung is set from the field.
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == BT_ST_GrundContra.ArbeitnehmerOhneBu))
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.ArbeitnehmerOhneBu });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundContra.ArbeitnehmerOhneBu).Zustimmung = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;
                case "RenteBu":
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == BT_ST_GrundContra.KeineBuRente))
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.KeineBuRente });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundContra.KeineBuRente).Zustimmung = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;
                case "EinschlussDynamik":
                    if (!ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == BT_ST_GrundContra.AuchNeueVmDynamik))
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.AuchNeueVmDynamik });
                    }
                    ErstelleGrundContraListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundContra.AuchNeueVmDynamik).Zustimmung = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;
                case "GegenEmpfehlungDesBeraters":
                    if (!ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).Any(x => x.ArtID == BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima))
                    {
                        GetEmpfehlungArbeitgeber().Grund.Add(new BT_GrundPro() { ArtID = BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima });
                    }
                    // The text is stored exactly as WertText returns it, with no blank check,
                    // unlike the free-text keys in SetWertEfiAbschluss.
                    ErstelleGrundProListe(GetEmpfehlungArbeitgeber()).First(x => x.ArtID == BT_ST_GrundPro.AnlageeinverstaendnisWesentlicheEntscheidungPrima).Beschreibung = BT_DMSchnittstelleErweiterungen.WertText(efi);
                    break;
            }
        }

        /// <summary>
        /// Only direct children are passed on. Deeper fields reach a setter only through the
        /// "GruppeGespraechVonBis" case.
        /// </summary>
        private void SetWertAbschluss(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efi in expander.KindInfos)
            {
                SetWertEfiAbschluss(efi);
            }
        }

        private void SetWertEfiAbschluss(BT_ErfassungsfeldInfo efi)
        {
            // The record is fetched before the switch for every field, including keys that no case
            // handles.
            BT_BeratungArbeitgeber bera = GetBeratungArbeitgeber(true);

            switch (efi.Schluessel)
            {
                case "EinzufuehrendeBav":
                    // BT_EinzufuehrendeBavInfo.FuelleBipro turns the field's text into data on
                    // bera.
                    BT_EinzufuehrendeBavInfo.FuelleBipro(efi.WertText(), bera);
                    break;
                case "SchriftlicheInformation":
                    // For the three checkbox keys, true adds one entry of that kind if none
                    // exists. Any other value removes all entries of that kind. Example:
                    // "Praesentation" true twice leaves one entry, and a later false removes it.
                    if (efi.WertBool() == true)
                    {
                        if (!bera.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.SchriftlicheInformation))
                            bera.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer() { ArtId = BT_ST_InformationArbeitnehmer.SchriftlicheInformation });
                    }
                    else
                    {
                        bera.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.SchriftlicheInformation);
                    }
                    break;
                case "Praesentation":
                    if (efi.WertBool() == true)
                    {
                        if (!bera.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Praesentation))
                            bera.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer() { ArtId = BT_ST_InformationArbeitnehmer.Praesentation });
                    }
                    else
                    {
                        bera.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.Praesentation);
                    }
                    break;
                case "PersGespraech":
                    if (efi.WertBool() == true)
                    {
                        if (!bera.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech))
                            bera.InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer() { ArtId = BT_ST_InformationArbeitnehmer.Mitarbeitergespraech });
                    }
                    else
                    {
                        bera.InformationArbeitnehmer.RemoveAll(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech);
                    }
                    break;
                case "WeitereVereinbarungen":
                    // Empty or whitespace-only text becomes null. Other text is stored untrimmed,
                    // so " abc" is kept as " abc".
                    if (!String.IsNullOrWhiteSpace(efi.WertText()))
                    {
                        bera.WeitereVereinbarungen = efi.WertText();
                    }
                    else
                    {
                        bera.WeitereVereinbarungen = null;
                    }
                    break;
                case "ZusaetzlicheHinweise":
                    if (!String.IsNullOrWhiteSpace(efi.WertText()))
                    {
                        bera.Hinweise = efi.WertText();
                    }
                    else
                    {
                        bera.Hinweise = null;
                    }
                    break;
                // The selected place and the freely typed place go to separate members, each
                // stored as the raw text.
                case "OrtDerBeratungAuswahl":
                    bera.OrtDerBeratungAuswahl = efi.WertText();
                    break;
                case "OrtDerBeratungFreieEingabe":
                    bera.OrtDerBeratung = efi.WertText();
                    break;
                case "Gespraechsdatum":
                    // The date is stored as returned, with no range or plausibility check.
                    bera.DatumDerBeratung_DateTime = efi.WertDatum();
                    break;
                case "GruppeGespraechVonBis":
                    // Only the children "GespraechBeginn" and "GespraechEnde" are read. If one is
                    // absent, its time on bera keeps its previous value.
                    foreach (BT_ErfassungsfeldInfo kEfi in efi.KindInfos)
                    {
                        if (kEfi.Schluessel == "GespraechBeginn")
                        {
                            // A child without a date clears the stored time instead of leaving the
                            // old one.
                            if (kEfi.WertDatum().HasValue)
                            {
                                bera.GespraechBeginn_DateTime = kEfi.WertDatum();
                            }
                            else
                            {
                                bera.GespraechBeginn_DateTime = null;
                            }
                        }
                        else if (kEfi.Schluessel == "GespraechEnde")
                        {
                            if (kEfi.WertDatum().HasValue)
                            {
                                bera.GespraechEnde_DateTime = kEfi.WertDatum();
                            }
                            else
                            {
                                bera.GespraechEnde_DateTime = null;
                            }
                        }
                    }
                    break;
            }
        }

        #endregion Setzen der Werte aus dem Beratungsbogen

        #region Setzen der Werte aus Beratung

        /// <summary>
        /// Only the two group keys listed below are handled. Other children of the form group are
        /// skipped.
        /// </summary>
        private void SetWertBeratungsbogenArbeitnehmer(BT_ErfassungsfeldInfo expanderBeratungsbogen)
        {
            foreach (BT_ErfassungsfeldInfo efi in expanderBeratungsbogen.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "GruppeKundenangaben":
                        SetWertKundenangaben(efi);
                        break;
                    case "OberpunktBeKuAb":
                        SetWertEmpfehlungBegruendungKundenentscheidung(efi);
                        break;
                }
            }
        }

        /// <summary>
        /// tempBedarfsDB and efiBedarfsanalyse are passed by ref, so the per-field setter can flag
        /// that the analysis data must be filled and hand back the field that carries it.
        /// </summary>
        private void SetWertKundenangaben(BT_ErfassungsfeldInfo expander)
        {
            bool tempBedarfsDB = false;

            // Starts as a new empty record, so the value passed by ref is never null, even if no
            // field replaces it.
            BT_ErfassungsfeldInfo efiBedarfsanalyse = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo();

            // A group without children is treated as a single field. The early return skips the
            // step below, so a flag set in this path has no effect.
            if (expander.KindInfos.Count == 0)
            {
                SetWertEfiKundenangaben(expander, ref tempBedarfsDB, ref efiBedarfsanalyse);
                return;
            }
            else
            {
                foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
                {
                    SetWertEfiKundenangaben(efi, ref tempBedarfsDB, ref efiBedarfsanalyse);
                }
            }

            // This runs only once all children are done. The partner data is filled from the
            // collected field's text first, and LoescheBedarfsanalyseBu is called after that.
            if (tempBedarfsDB == true)
            {
                var analysePartnerDaten = GetAnalysePartnerDatenBeratungsbogen();
                BT_AngabeIstRenteInfo.FuelleBipro(efiBedarfsanalyse.WertText(), analysePartnerDaten);
                LoescheBedarfsanalyseBu();
            }
        }

        #endregion Setzen der Werte aus Beratung

        #endregion Interface
    }
}
