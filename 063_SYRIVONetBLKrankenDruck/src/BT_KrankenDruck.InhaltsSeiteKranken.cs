/*
 * Builds the ordered list of print blocks for two health-insurance contents pages by appending
 * BT_DruckInfo entries to m_variantenListe, whose order is the order in which the blocks are
 * added. inhaltsSeiteKranken adds the policyholder address block, a product headline chosen by
 * insurance type, one contents row per print piece with computed page ranges, and either a fixed
 * block or an intermediary contact block. inhaltVVGSeiteKranken adds header variants and one row
 * per print piece with its number, version and title. Both methods reuse the instance fields
 * werteListe, varWert and druckInf as scratch, so every block with values gets a new werteListe
 * before it is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : KrankenBasis.BT_KrankenBasis

    {
        /// <summary>
        /// Appends the blocks of the contents page in page order: logos, address, headline, product
        /// note, fixed block BT006I000, contents rows, then the closing block.
        /// </summary>
        private void inhaltsSeiteKranken()
        {
            m_variantenListe.Add(Logos(true));
            werteListe = new List<BT_DruckVarWert>();
            // anrede is only looked up when the name is not blank, so a policyholder without a
            // name gets no salutation line either; null values become empty strings below.
            string anrede = null, name = null;

            if (VN != null)
            {
                name = VN.NamensString(true);
                if (!String.IsNullOrWhiteSpace(name))
                {
                    anrede = VN.Anrede.Anrede();
                }
            }
            varWert = new BT_DruckVarWert("BT002I000_Z01", anrede ?? String.Empty);
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("BT002I000_Z02", name ?? String.Empty);
            werteListe.Add(varWert);
            // If VN is null, the street and postcode fields are set to empty strings, so the block
            // always carries all four values.
            varWert = new BT_DruckVarWert("BT002I000_Z03", VN != null ? VN.StrasseMitHausnummer() : String.Empty);
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("BT002I000_Z04", VN != null ? VN.PLZMitOrt() : String.Empty);
            werteListe.Add(varWert);
            druckInf = new BT_DruckInfo("BT002I000", werteListe)
            {
                VariantenNrInReport = 200,
                Abstand = BT_BausteinAbstand.DazuZweiMm_Code_3,
                ElmevexName = @"BT_Kranken_Inhalt.elmevex"
            };
            m_variantenListe.Add(druckInf);

            // For BKv the headline is a fixed block without values; every other case fills
            // BT003I000 with a product title.
            if (IstBKv())
            {
                druckInf = new BT_DruckInfo("BT003I001") { VariantenNrInReport = 301, Abstand = BT_BausteinAbstand.DazuZweiMm_Code_3 };
            }
            else
            {
                // The first check that is true wins. For example, when both travel and nursing
                // flags are set, the travel title is used. The same order is repeated below for
                // the BT005 block.
                werteListe = new List<BT_DruckVarWert>();
                string txt;
                if (_istAuslandsreise)
                {
                    txt = "Private Auslandsreisekrankenversicherung";
                }
                else if (_istPflegeversicherung)
                {
                    txt = "Private Pflegezusatzversicherung";
                }
                else if (IstZusatzversicherung())
                {
                    txt = "Private Krankenzusatzversicherung";
                }
                else if (IstVollversicherung())
                {
                    txt = "Private Krankenvollversicherung";
                }
                else if (IstBeihilfeversicherung())
                {
                    txt = "Beihilfeversicherung";
                }
                else
                {
                    txt = "Private Krankenversicherung";
                }
                varWert = new BT_DruckVarWert("BT003I000_Z01", txt);
                werteListe.Add(varWert);
                // The prefix "Kurzdarstellung " includes its trailing space. It is set only for
                // nursing insurance when Dokumentenauswahl is not null and contains
                // "Kurzdarstellung".
                varWert = new BT_DruckVarWert("BT003I000_Z02", _istPflegeversicherung && Daten.Dokumentenauswahl != null && Daten.Dokumentenauswahl.Contains("Kurzdarstellung") ? "Kurzdarstellung " : String.Empty);
                werteListe.Add(varWert);
                druckInf = new BT_DruckInfo("BT003I000", werteListe)
                {
                    VariantenNrInReport = 300,
                    Abstand = BT_BausteinAbstand.DazuZweiMm_Code_3
                };
            }

            m_variantenListe.Add(druckInf);

            // The product note uses the same precedence as the headline and is left out for BKv.
            // The fallback case uses variant 507.
            if (!IstBKv())
            {
                if (_istAuslandsreise)
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I002") { VariantenNrInReport = 502 });
                }
                else if (_istPflegeversicherung)
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I005") { VariantenNrInReport = 505 });
                }
                else if (IstZusatzversicherung())
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I000") { VariantenNrInReport = 500 });
                }
                else if (IstVollversicherung())
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I001") { VariantenNrInReport = 501 });
                }
                else if (IstBeihilfeversicherung())
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I003") { VariantenNrInReport = 503 });
                }
                else
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT005I007") { VariantenNrInReport = 507 });
                }
            }

            druckInf = new BT_DruckInfo("BT006I000") { VariantenNrInReport = 600, Abstand = BT_BausteinAbstand.DazuZweiMm_Code_3 };

            m_variantenListe.Add(druckInf);

            // seite is the first page of the current print piece, and bisSeite is its last page.
            // Numbering starts at 1 and runs across all pieces in list order.
            BT_List<BT_Druckstueck> dsl = Daten.GetDruckstuecke();
            int seite = 1;
            int bisSeite = 0;
            if (dsl != null)
            {
                // A piece whose SeitenAnzahl is null counts as one page, both in this total and in
                // the page range below.
                int summeSeiten = dsl.OfType<BT_Druckstueck>().Sum(l => l.SeitenAnzahl ?? 1);
                foreach (BT_Druckstueck ds in dsl.OfType<BT_Druckstueck>())
                {
                    werteListe = new List<BT_DruckVarWert>();
                    varWert = new BT_DruckVarWert("BT007I000_Z01", ds.LangBezeichnung);
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("BT007I000_Z02", seite.ToString());
                    werteListe.Add(varWert);
                    // Example: with seite 1 and SeitenAnzahl 3, bisSeite is 3 and the next piece
                    // starts at 4. With SeitenAnzahl null, bisSeite equals seite.
                    bisSeite = seite + (ds.SeitenAnzahl??1) - 1;
                    varWert = new BT_DruckVarWert("BT007I000_Z03", bisSeite.ToString());
                    werteListe.Add(varWert);
                    seite = bisSeite + 1;

                    // The variant depends only on the total page count, so every row uses the same
                    // one: BT007I001 (701) below 100 pages, BT007I000 (700) from 100 pages on.
                    druckInf = (summeSeiten < 100 ? new BT_DruckInfo("BT007I001", werteListe) { VariantenNrInReport = 701 } : new BT_DruckInfo("BT007I000", werteListe) { VariantenNrInReport = 700 });
                    druckInf.Abstand = BT_BausteinAbstand.DazuVierMm_Code_5;
                    m_variantenListe.Add(druckInf);
                }
            }

            // This case gets a fixed closing block without values instead of the intermediary
            // contact details.
            if (IstBKKGildemeister())
            {
                druckInf = new BT_DruckInfo("BT008I001") { VariantenNrInReport = 801, Abstand = BT_BausteinAbstand.DazuDreiMm_Code_4 };
                m_variantenListe.Add(druckInf);
            }
            else
            {
                // If no intermediary partner is found, no closing block is added at all.
                BT_Partner partner = AktuellerVermittlerAlsPartner();
                if (partner != null)
                {
                    werteListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT008I000_Z01",partner.Partnername(true))
                    };
                    // The ", " separator is added only when a street was written first. With an
                    // empty street, the line holds just the postcode and place.
                    StringBuilder text = new StringBuilder();
                    text.Append(partner.StrasseMitHausnummer());
                    if (!String.IsNullOrWhiteSpace(partner.PLZMitOrt()))
                    {
                        text.Append(text.Length > 0 ? ", " : String.Empty).Append(partner.PLZMitOrt());
                    }
                    werteListe.Add(new BT_DruckVarWert("BT008I000_Z02", text.ToString()));
                    text.Clear();
                    // Builds "Tel: …, Fax: …". Each part is skipped when empty, and the line is
                    // empty when both are missing.
                    if (!String.IsNullOrEmpty(partner.Telefon1()))
                    {
                        text.Append("Tel: ").Append(partner.Telefon1());
                    }
                    if (!String.IsNullOrEmpty(partner.Fax()))
                    {
                        text.Append(text.Length > 0 ? ", " : String.Empty).Append("Fax: ").Append(partner.Fax());
                    }
                    werteListe.Add(new BT_DruckVarWert("BT008I000_Z03", text.ToString()));
                    text.Clear();
                    // text was cleared just before, so its length is 0 here and no separator is
                    // prepended. The line is either "E-Mail: …" or empty.
                    if (!String.IsNullOrEmpty(partner.EMail()))
                    {
                        text.Append(text.Length > 0 ? ", " : String.Empty).Append("E-Mail: ").Append(partner.EMail());
                    }
                    werteListe.Add(new BT_DruckVarWert("BT008I000_Z04", text.ToString()));

                    // The fifth value is always written as an empty string.
                    werteListe.Add(new BT_DruckVarWert("BT008I000_Z05", String.Empty));
                    druckInf = new BT_DruckInfo("BT008I000", werteListe) { VariantenNrInReport = 800, Abstand = BT_BausteinAbstand.DazuDreiMm_Code_4 };
                    m_variantenListe.Add(druckInf);
                }
            }
        }

        /// <summary>
        /// Appends the blocks of the VVG contents page: logos, a header chosen by tariff, a second
        /// header chosen by product, then one row per print piece.
        /// </summary>
        private void inhaltVVGSeiteKranken()
        {
            m_variantenListe.Add(Logos(false));

            // The Pflegjalvenex NPV check comes before the general NPV tariff check, so it takes
            // precedence when both are true.
            if (IstPflegjalvenexNPV())
            {
                druckInf = new BT_DruckInfo("BT001V002") { VariantenNrInReport = 102 };
            }
            else if (_hatTarifNpv)
            {
                druckInf = new BT_DruckInfo("BT001V001") { VariantenNrInReport = 101 };
            }
            else
            {
                druckInf = new BT_DruckInfo("BT001V000") { VariantenNrInReport = 100 };
            }
            druckInf.ElmevexName = @"BT_Kranken_InhaltVVG.elmevex";
            druckInf.Abstand = BT_BausteinAbstand.DazuZweiMm_Code_3;
            m_variantenListe.Add(druckInf);

            // These use the Hat… checks, not the Ist… checks used on the other page. Full or
            // Beihilfe insurance selects variant 201; everything else selects 200.
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                druckInf = new BT_DruckInfo("BT002V001") { VariantenNrInReport = 201 };
            }
            else
            {
                druckInf = new BT_DruckInfo("BT002V000") { VariantenNrInReport = 200 };
            }
            druckInf.Abstand = BT_BausteinAbstand.DazuVierMm_Code_5;
            m_variantenListe.Add(druckInf);



            // Each print piece becomes one BT003V000 row with number, version and title. This loop
            // iterates dsl directly without OfType and writes no page numbers.
            BT_List<BT_Druckstueck> dsl = Daten.GetDruckstuecke();
            if (dsl != null)
            {
                foreach (BT_Druckstueck ds in dsl)
                {
                    werteListe = new List<BT_DruckVarWert>();
                    varWert = new BT_DruckVarWert("BT003V000_Z01", ds.DruckstueckNummer);
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("BT003V000_Z02", ds.Version);
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("BT003V000_Z03", ds.LangBezeichnung);
                    werteListe.Add(varWert);
                    druckInf = new BT_DruckInfo("BT003V000", werteListe);
                    druckInf.Abstand = BT_BausteinAbstand.DazuVierMm_Code_5;
                    druckInf.VariantenNrInReport = 300;
                    m_variantenListe.Add(druckInf);
                }
            }
        }
    }
}
