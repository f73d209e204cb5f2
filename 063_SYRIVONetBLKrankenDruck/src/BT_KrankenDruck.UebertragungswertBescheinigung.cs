/*
 * Turns the transfer values stored on insured persons into print data for a certificate, and
 * offers two helpers that gather the distinct tariffs of the health products. For each qualifying
 * product, UebertragungswertBescheinigung adds a logo entry and then three blocks in a fixed
 * order: a header with the number and the person's identifiers, health amounts, and care amounts.
 * Each block is built in the class-level werteListe, varWert and druckInf, which are reassigned
 * for every block. The helpers keep only products whose first insured person resolves to a
 * BT_Person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {

        /// <summary>
        /// Returns each non-blank tariff ID once, in the order first seen across the filtered
        /// products. For example, tariffs A, B, A yield [A, B].
        /// </summary>
        private List<string> HoleAlleTarifIDs()
        {
            List<string> tarifIDs = new List<string>();
            
            // Only the first insured person is checked. A product whose first entry is null or
            // resolves to a non-person partner is skipped, even if later entries are persons.
            foreach (BT_KrankenProdukt kProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                // OfType drops null entries and elementary products that are not tariffs. Blank
                // IDs are skipped so they never become entries.
                foreach (BT_Tarif tarif in kProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID)))
                {
                    if (!tarifIDs.Contains(tarif.TarifID))
                    {
                        tarifIDs.Add(tarif.TarifID);
                    }
                }
            }

            return tarifIDs;
        }

        /// <summary>
        /// Same filter as HoleAlleTarifIDs, but it returns tariff objects. For each ID, only the
        /// first tariff encountered is kept, and later tariffs with that ID are dropped even if
        /// their other data differs.
        /// </summary>
        private IEnumerable<BT_Tarif> HoleAlleTarife()
        {
            IList<BT_Tarif> tarifListe = new List<BT_Tarif>();

            foreach (BT_KrankenProdukt kProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                foreach (BT_Tarif tarif in kProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID)))
                {
                    // Duplicates are detected by exact, case-sensitive string equality of TarifID.
                    if (!tarifListe.Any(t => t.TarifID == tarif.TarifID))
                    {
                        tarifListe.Add(tarif);
                    }
                }
            }

            return tarifListe;
        }

        /// <summary>
        /// Produces the certificate print entries. This filter differs from the helpers: a product
        /// qualifies if it has any tariff, and the insured person used is the first one with a
        /// non-blank PartnerID, not simply the first. The result is empty when no person yields
        /// transfer values.
        /// </summary>
        private IEnumerable<BT_DruckInfo> UebertragungswertBescheinigung()
        {
            var drw = new List<BT_DruckInfo>();

            // Counts only certificates actually emitted. Products skipped for missing data do not
            // consume a number, so printed numbers stay 1, 2, 3 without gaps.
            int i = 0;

            foreach (BT_KrankenProdukt krKOP in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
            {
                BT_VersichertePerson versPerson = krKOP.VersichertePerson.FirstOrDefault(vp => vp != null && !string.IsNullOrWhiteSpace(vp.PartnerID));
                if (versPerson == null)
                {
                    continue;
                }

                // The as cast yields null when the partner is not a BT_Person, and that null is
                // passed on to HatÜbertragungswerte.
                BT_Person person = HolePartner(versPerson.PartnerID) as BT_Person;

                if (HatÜbertragungswerte(person))
                {
                    BT_Uebertragungswerte uebwerte = null;
                    // Only the first BT_Partnerdaten entry is consulted. Transfer values on any
                    // further entries are ignored.
                    BT_Partnerdaten pData = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                    if (pData != null)
                    {
                        uebwerte = pData.Uebertragungswerte;
                    }

                    if (uebwerte != null)
                    {
                        // The logo is added only after transfer values are confirmed, so a logo
                        // never appears without its certificate blocks.
                        drw.Add(Logos(false));
                        ++i;

                        string nr = i.ToString();
                        // When both name parts are null, the format yields a single space. That
                        // counts as whitespace, so the customer description from
                        // GetKundenbezeichnung is used instead.
                        string name = string.Format("{0} {1}", person.Vorname ?? string.Empty, person.Name ?? string.Empty);
                        if (string.IsNullOrWhiteSpace(name))
                        {
                            name = GetKundenbezeichnung(person, true, 0, true);
                        }

                        
                        // Baustein 0
                        werteListe = new List<BT_DruckVarWert>();
                        
                        varWert = new BT_DruckVarWert("Nr", nr);
                        werteListe.Add(varWert);
                        
                        varWert = new BT_DruckVarWert("Name", name);
                        werteListe.Add(varWert);

                        // Each nested value is null-checked, so a missing insurer or policy number
                        // prints as empty text instead of failing.
                        varWert = new BT_DruckVarWert("VU_Nummer", uebwerte.Versicherungsunternehmen == null ? string.Empty : uebwerte.Versicherungsunternehmen.Nummer ?? string.Empty);
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Vers_Nummer", uebwerte.Versicherungsscheinnummer == null ? string.Empty : uebwerte.Versicherungsscheinnummer.Versicherungsscheinnummer ?? string.Empty);
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Pers_Nummer", uebwerte.PersonNummer ?? string.Empty);
                        werteListe.Add(varWert);
                        
                        varWert = new BT_DruckVarWert("KV_Nummer", uebwerte.KVNr ?? string.Empty);
                        werteListe.Add(varWert);

                        // The header block uses report variant 100 and spacing before the block.
                        druckInf = new BT_DruckInfo("BT010U000", werteListe);
                        druckInf.VariantenNrInReport = 100;
                        druckInf.Abstand = BT_BausteinAbstand._6_VOR6pt;

                        drw.Add(druckInf);

                        // Baustein 1
                        BT_UebertragungswertKranken uebwertKr = uebwerte.Kranken;
                        // A fresh list is started so the header fields do not carry into this
                        // block.
                        werteListe = new List<BT_DruckVarWert>();

                        // When the health part is missing, every field in this block is empty
                        // text.
                        varWert = new BT_DruckVarWert("Ende_Dat", uebwertKr == null ? string.Empty : uebwertKr.Datum_Datum ?? string.Empty);
                        werteListe.Add(varWert);

                        // The "#,##.##" format prints nothing for 0, so a null amount (mapped to
                        // 0) and a zero amount both appear blank. For example, 1234.5 prints as
                        // 1,234.5 with the current culture's separators, and 0.5 prints as .5.
                        varWert = new BT_DruckVarWert("Tat_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.Hoehe ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Subst_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.SubstitutiveKVAusNeubestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("4a_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.MittelAusGZNeubestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("2a_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.BeitragsstabilisierendEingesetztNeubestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Subst_alt_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.SubstitutiveKVAusAltbestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("4a_alt_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.MittelAusGZAltbestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("2a_alt_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.BeitragsstabilisierendEingesetztAltbestand ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        // This value is printed with its default ToString and is empty when
                        // absent.
                        varWert = new BT_DruckVarWert("Hist_str", uebwertKr == null || !uebwertKr.HistorischerVerlauf.HasValue ? string.Empty : uebwertKr.HistorischerVerlauf.Value.ToString());
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Sonst_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.SonstigerAbzug ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Beginn_Dat", uebwertKr == null ? string.Empty : uebwertKr.BeginndatumSBStufe_Datum ?? string.Empty);
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("SB_Btrg", uebwertKr == null ? string.Empty : (uebwertKr.HoeheSBStufe ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        // Variant 110 with no spacing, so this block follows the header directly.
                        druckInf = new BT_DruckInfo("BT011U000", werteListe);
                        druckInf.VariantenNrInReport = 110;
                        druckInf.Abstand = BT_BausteinAbstand._1_AbstandOhne;

                        drw.Add(druckInf);

                        // Baustein 2
                        BT_UebertragungswertPflege uebwertPfl = uebwerte.Pflege;
                        // The care block gets its own list, for the same reason as the health
                        // block.
                        werteListe = new List<BT_DruckVarWert>();

                        // When the care part is missing, every care field prints empty.
                        varWert = new BT_DruckVarWert("Ende_Dat", uebwertPfl == null ? string.Empty : uebwertPfl.Datum_Datum ?? string.Empty);
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Tat_Btrg", uebwertPfl == null ? string.Empty : (uebwertPfl.Hoehe ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("PPV_Btrg", uebwertPfl == null ? string.Empty : (uebwertPfl.Referenzwert ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Sonst_Btrg", uebwertPfl == null ? string.Empty : (uebwertPfl.SonstigerAbzug ?? 0).ToString("#,##.##"));
                        werteListe.Add(varWert);

                        varWert = new BT_DruckVarWert("Beginn_Dat", uebwertPfl == null ? string.Empty : uebwertPfl.Beginn_Datum ?? string.Empty);
                        werteListe.Add(varWert);

                        // The check code is read from the overall transfer values, not from the
                        // care part, so it still prints when the care part is null.
                        varWert = new BT_DruckVarWert("Pruef", uebwerte == null ? string.Empty : uebwerte.Pruefcode ?? string.Empty);
                        werteListe.Add(varWert);

                        // Variant 120 with no spacing completes the three-block sequence for this
                        // person.
                        druckInf = new BT_DruckInfo("BT012U000", werteListe);
                        druckInf.VariantenNrInReport = 120;
                        druckInf.Abstand = BT_BausteinAbstand._1_AbstandOhne;

                        drw.Add(druckInf);
                    }
                }
            }

            // Entries come in groups of four per certificate: logo, header, health and care.
            return drw;
        }

    }
}
