/*
 * Supplies the stored value for each field in the closing section of the consultation form. A
 * field descriptor's key selects one of two sources: an entry from the reason lists of the
 * employer recommendation, or a property of the employer consultation record. Both sources are
 * fetched once per call, before the key is examined, and either may be absent. A missing source, a
 * missing list entry and an unknown key all yield null, so callers cannot tell these cases apart.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using System.Windows;

using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        /// <summary>
        /// Returns object so one method can serve check boxes, text fields, selections and dates.
        /// The type of the result depends only on the key: InformationArbeitnehmer keys give a
        /// boxed bool, reason-list keys give the matching entry's Zustimmung or Beschreibung, and
        /// the remaining keys give a record property as stored.
        /// </summary>
        private Object GetWertEfiBegruendungKundenentscheidungAbschluss(BT_ErfassungsfeldInfo efi)
        {
            // The consultation record may come back null. Every case that reads i checks it first,
            // except EinzufuehrendeBav, which hands i to LeseBipro as fetched.
            BT_BeratungArbeitgeber i = GetBeratungArbeitgeber(false);

            //CheckBoxen (BegruendungKundenentscheidung_Abschluss)
            BT_Empfehlung s = GetEmpfehlungArbeitgeber();
            // Keys are compared as exact, case-sensitive strings, so a key differing only in
            // letter case reaches default and yields null.
            switch (efi.Schluessel)
            {
                case "FehlendesDienstverhaeltnis":
                    if (s != null)
                    {
                        // Any is checked before FirstOrDefault so the member access below only
                        // runs when a match exists. The list is built again by
                        // ErstelleGrundProListe for that second lookup. Example: if the list has
                        // no FehlendesDienstverhaeltnis entry, the case returns null.
                        if (ErstelleGrundProListe(s).Any(x => x.ArtID == BT_ST_GrundPro.FehlendesDienstverhaeltnis))
                        {
                            return ErstelleGrundProListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundPro.FehlendesDienstverhaeltnis).Zustimmung;
                        }
                    }
                    return null;

                case "WeitereGruendeEmpfehlung1":
                    if (s != null)
                    {
                        // Reads the free-text Beschreibung of the SonstigeContra entry, not a
                        // Zustimmung flag.
                        if (ErstelleGrundBavListe(s).Any(x => x.ArtID == BT_ST_GrundBav.SonstigeContra))
                        {
                            return ErstelleGrundBavListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.SonstigeContra).Beschreibung;
                        }
                    }
                    return null;

                case "GeschaeftsfuehrerKeinePersonengesellschafter":
                    if (s != null)
                    {
                        // This key is served by the explanation-list entry JahresEinkQ1 and
                        // returns its Zustimmung.
                        if (ErstelleErlaeuterungListe(s).Any(x => x.ArtID == BT_ST_Erlaeuterung.JahresEinkQ1))
                        {
                            return ErstelleErlaeuterungListe(s).FirstOrDefault(x => x.ArtID == BT_ST_Erlaeuterung.JahresEinkQ1).Zustimmung;
                        }
                    }
                    return null;

                case "BeherrschendeGgfKeineInsolvenzsicherung":
                    if (s != null)
                    {
                        // This key is served by the explanation-list entry BeteiligungenQ1.
                        if (ErstelleErlaeuterungListe(s).Any(x => x.ArtID == BT_ST_Erlaeuterung.BeteiligungenQ1))
                        {
                            return ErstelleErlaeuterungListe(s).FirstOrDefault(x => x.ArtID == BT_ST_Erlaeuterung.BeteiligungenQ1).Zustimmung;
                        }
                    }
                    return null;

                case "Besonderheiten":
                    if (s != null)
                    {
                        if (ErstelleGrundBavListe(s).Any(x => x.ArtID == BT_ST_GrundBav.SonstigeBesonderheiten))
                        {
                            return ErstelleGrundBavListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.SonstigeBesonderheiten).Beschreibung;
                        }
                    }
                    return null;

                case "BesonderheitenEntgeltMischfin":
                    if (s != null)
                    {
                        // The key BesonderheitenEntgeltMischfin is filled from the
                        // KEVariabeleEntgelte entry's Beschreibung.
                        if (ErstelleGrundBavListe(s).Any(x => x.ArtID == BT_ST_GrundBav.KEVariabeleEntgelte))
                        {
                            return ErstelleGrundBavListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.KEVariabeleEntgelte).Beschreibung;
                        }
                    }
                    return null;

                case "BesonderheitenDurchfuehrungsweg":
                    if (s != null)
                    {
                        // The key BesonderheitenDurchfuehrungsweg is filled from the
                        // MitteleAArbeitnehmer entry's Beschreibung.
                        if (ErstelleGrundBavListe(s).Any(x => x.ArtID == BT_ST_GrundBav.MitteleAArbeitnehmer))
                        {
                            return ErstelleGrundBavListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.MitteleAArbeitnehmer).Beschreibung;
                        }
                    }
                    return null;

                case "Einverstaendnis":
                    if (s != null)
                    {
                        // Shares the Einverstaendnis entry with GegenEmpfehlungDesBeraters: this
                        // case returns its Zustimmung, that one its Beschreibung.
                        if (ErstelleGrundProListe(s).Any(x => x.ArtID == BT_ST_GrundPro.Einverstaendnis))
                        {
                            return ErstelleGrundProListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundPro.Einverstaendnis).Zustimmung;
                        }
                    }
                    return null;

                case "BeitragsbefreiungBu":
                    if (s != null)
                    {
                        // BeitragsbefreiungBu and RenteBu read the contra list rather than the pro
                        // or bAV lists.
                        if (ErstelleGrundContraListe(s).Any(x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung))
                        {
                            return ErstelleGrundContraListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung).Zustimmung;
                        }
                    }
                    return null;

                case "RenteBu":
                    if (s != null)
                    {
                        if (ErstelleGrundContraListe(s).Any(x => x.ArtID == BT_ST_GrundContra.BUSchutz))
                        {
                            return ErstelleGrundContraListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.BUSchutz).Zustimmung;
                        }
                    }
                    return null;

                case "GegenEmpfehlungDesBeraters":
                    if (s != null)
                    {
                        if (ErstelleGrundProListe(s).Any(x => x.ArtID == BT_ST_GrundPro.Einverstaendnis))
                        {
                            // Same entry as the Einverstaendnis case, but this returns the text
                            // Beschreibung instead of Zustimmung.
                            return ErstelleGrundProListe(s).FirstOrDefault(x => x.ArtID == BT_ST_GrundPro.Einverstaendnis).Beschreibung;
                        }
                    }
                    return null;

                case "EinzufuehrendeBav":
                    // Delegates entirely to BT_EinzufuehrendeBavInfo.LeseBipro, passing the
                    // consultation record as fetched.
                    return BT_EinzufuehrendeBavInfo.LeseBipro(i);
                case "SchriftlicheInformation":
                    if (i != null)
                    {
                        // Gives true or false when the record exists and null when it does not, so
                        // the check box has three states. Example: a record whose
                        // InformationArbeitnehmer holds only a Praesentation entry gives false
                        // here and true for Praesentation.
                        return i.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.SchriftlicheInformation);
                    }
                    return null;

                case "Praesentation":
                    if (i != null)
                    {
                        return i.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Praesentation);
                    }
                    return null;
                
                case "PersGespraech":
                    if (i != null)
                    {
                        // The key PersGespraech matches the Mitarbeitergespraech entry type.
                        return i.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech);
                    }
                    return null;

                case "WeitereVereinbarungen":
                    if (i != null)
                    {
                        return i.WeitereVereinbarungen;
                    }
                    return null;

                case "ZusaetzlicheHinweise":
                    if (i != null)
                    {
                        return i.Hinweise;
                    }
                    return null;

                case "OrtDerBeratungAuswahl":
                    if (i != null)
                    {
                        // The place of consultation has two fields: this selection and the free
                        // text OrtDerBeratung below.
                        return i.OrtDerBeratungAuswahl;
                    }
                    return null;

                case "OrtDerBeratungFreieEingabe":
                    if (i != null)
                    {
                        return i.OrtDerBeratung;
                    }
                    return null;

                case "GespraechBeginn":
                    if (i != null)
                    {
                        // The _DateTime properties are returned here, as with GespraechEnde and
                        // DatumDerBeratung below.
                        return i.GespraechBeginn_DateTime;
                    }
                    return null;

                case "GespraechEnde":
                    if (i != null)
                    {
                        return i.GespraechEnde_DateTime;
                    }
                    return null;

                case "Gespraechsdatum":
                    if (i != null)
                    {
                        return i.DatumDerBeratung_DateTime;
                    }
                    return null;

                // An unknown key returns null, just as a known key with no data does.
                default:
                    return null;
            }
        }
    }
}
