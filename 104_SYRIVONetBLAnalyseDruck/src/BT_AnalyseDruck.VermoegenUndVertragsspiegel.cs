/*
 * Builds the print blocks for the asset section and the contract overview of the analysis report.
 * The blocks go into the shared m_variantenListe, and the asset section's contents entries also go
 * into m_inhaltsverzeichnis; items are appended in the order they are created, so the order of
 * calls fixes their order in both lists. btAnalyseVermoegen groups the customer's existing capital
 * contracts by investment form. It emits a banner, then for each group that has contracts a
 * heading with a numbered contents entry, then one detail block per contract filled by
 * FuelleDerzeitigeAbsicherungVermoegen. btAnalyseVertragsspiegel gathers customer, spouse or
 * partner and children, collects string rows per insurance category through the VertragsSpiegel
 * methods, and turns each category into blocks through the Erzeuge methods.
 * ErzeugeVertragsspiegelRisikoanalyse maps such string rows onto table-row blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BL.VersorgungBasis.BT_VersorgungBasis
    {



        private void btAnalyseVermoegen()
        {
            // Enumerable.Last throws InvalidOperationException on an empty list, so an earlier
            // section must already have added a contents entry. The asset section takes the next
            // top-level number: if the last Nummer1 is 4, this section becomes 5.
            int nInhaltsVerzNr1 = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Second-level counter. It is raised once for each investment form that has contracts,
            // and once for each "Sonstige" contract, so subsection numbers have no gaps when some
            // forms are absent.
            int nInhaltsVerzNr2 = 0;

            // The banner starts a new page and shows the section number with a trailing dot, for
            // example "5.".
            BT_DruckInfoErweitert druckInfoE = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true
            };
            List<BT_DruckVarWert> parameterListe = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "."), 
                new BT_DruckVarWert("Text", "Vermögen")
            };
            druckInfoE.VariablenListe = parameterListe;
            druckInfoE.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
                Nummer1 = nInhaltsVerzNr1,
                Inhalt = "Vermögen"
            };
            // The banner's entry is added before any subsection entries, so in the contents the
            // top-level entry precedes its children.
            m_inhaltsverzeichnis.Add(druckInfoE.Inhaltsverzeichnis);

            m_variantenListe.Add(druckInfoE);
            // druckInfoE is reused for a block without variables. Later it is overwritten through
            // the out parameter of FuelleDerzeitigeAbsicherungVermoegen, and each such call leaves
            // a separate block in the list.
            druckInfoE = new BT_DruckInfoErweitert("Vermoegen")
            {
                VariantenNrInReport = 206
            };
            m_variantenListe.Add(druckInfoE);

            // Daten Sparbuch und Tagesgeld
            BT_DruckInfoErweitert druckInfoErw2 = null;
            // kvListe is a lazy query over the customer's existing contracts. Each Where, Count
            // and foreach below enumerates it again.
            IEnumerable<SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag> kvListe = AnalysePartnerDatenKunde.BestehenderVertrag.OfType<SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag>();
            // Third-level counter that numbers the tables inside one subsection. It starts at 0
            // here for the Sparbuch group, and each later group resets it.
            int nTabNummer = 0;
            IEnumerable<BT_KapitalVertrag> kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.Sparbuch);
            // An investment form without contracts gets no heading, no contents entry and no
            // subsection number.
            if (kvResultListe.Count() > 0)
            {
                druckInfoErw2 = new BT_DruckInfoErweitert("Sparbuch")
                {
                    VariantenNrInReport = 200,
                    Abstand = BT_BausteinAbstand.Unten
                };
                ++nInhaltsVerzNr2;
                parameterListe = new List<BT_DruckVarWert>();
                // Pre-increment inside the concatenation gives, for Nummer1 = 5 as the first
                // present group, "Nummer" = "5.1" and "Nummer2" = "5.1.1", and leaves nTabNummer
                // at 1.
                parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                druckInfoErw2.VariablenListe = parameterListe;
                druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = nInhaltsVerzNr1,
                    Nummer2 = nInhaltsVerzNr2,
                    Inhalt = "Sparbuch, Tagegeld"
                };

                // Only the heading adds a contents entry. The detail blocks below point to this
                // same object instead of adding their own entry.
                m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfoErw2);
                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    // Both out values are new objects from the helper, which also receives the
                    // contract's position within the group.
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, nI);
                    // Only the first contract in the group gets a "Nummer" value: the next table
                    // number, "5.1.2" in the example above. Later contracts get no "Nummer" from
                    // here.
                    if (nI == 0) parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    // The detail block shares the heading's contents entry object, so all blocks
                    // of this group refer to the same subsection.
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
            }


            // Daten Fonds
            kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.Fondssparplan);
            if (kvResultListe.Count() > 0)
            {
                druckInfoErw2 = new BT_DruckInfoErweitert("Fondsspar")
                {
                    VariantenNrInReport = 201,
                    Abstand = BT_BausteinAbstand.Unten
                };
                ++nInhaltsVerzNr2;

                // The reset makes each group's table numbers restart. If this is the second
                // present group, the heading gets "5.2" and "5.2.1", and the first contract gets
                // "5.2.2".
                nTabNummer = 0;
                parameterListe = new List<BT_DruckVarWert>();
                parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                druckInfoErw2.VariablenListe = parameterListe;
                druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = nInhaltsVerzNr1,
                    Nummer2 = nInhaltsVerzNr2,
                    Inhalt = "Fondssparplan"
                };
                m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfoErw2);

                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, nI);
                    if (nI == 0) parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
            }

            // Daten Banksparplan
            kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.Banksparplan);
            // Same pattern as the groups above, with the block name "Bankspar" and variant 202.
            // The subsection number depends only on how many earlier groups had contracts.
            if (kvResultListe.Count() > 0)
            {
                druckInfoErw2 = new BT_DruckInfoErweitert("Bankspar")
                {
                    VariantenNrInReport = 202,
                    Abstand = BT_BausteinAbstand.Unten
                };
                ++nInhaltsVerzNr2;

                nTabNummer = 0;
                parameterListe = new List<BT_DruckVarWert>();
                parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                druckInfoErw2.VariablenListe = parameterListe;
                druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = nInhaltsVerzNr1,
                    Nummer2 = nInhaltsVerzNr2,
                    Inhalt = "Banksparplan"
                };
                m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfoErw2);

                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, nI);
                    if (nI == 0) parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
            }

            // Daten Bauspar
            kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.Bausparvertrag);
            // Same pattern for building savings contracts, using block name "Bauspar" and variant
            // 203.
            if (kvResultListe.Count() > 0)
            {
                druckInfoErw2 = new BT_DruckInfoErweitert("Bauspar")
                {
                    VariantenNrInReport = 203,
                    Abstand = BT_BausteinAbstand.Unten
                };
                ++nInhaltsVerzNr2;

                nTabNummer = 0;
                parameterListe = new List<BT_DruckVarWert>();
                parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                druckInfoErw2.VariablenListe = parameterListe;
                druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = nInhaltsVerzNr1,
                    Nummer2 = nInhaltsVerzNr2,
                    Inhalt = "Bausparvertrag"
                };
                m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfoErw2);

                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, nI);
                    if (nI == 0) parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
            }

            // Daten VWL
            kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.VermoegenswirksameLeistungen_VWL);
            // Same pattern for capital-forming payments, using block name "VWLspar" and variant
            // 204.
            if (kvResultListe.Count() > 0)
            {
                druckInfoErw2 = new BT_DruckInfoErweitert("VWLspar")
                {
                    VariantenNrInReport = 204,
                    Abstand = BT_BausteinAbstand.Unten
                };
                ++nInhaltsVerzNr2;

                nTabNummer = 0;
                parameterListe = new List<BT_DruckVarWert>();
                parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                druckInfoErw2.VariablenListe = parameterListe;
                druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = nInhaltsVerzNr1,
                    Nummer2 = nInhaltsVerzNr2,
                    Inhalt = "Vermögenswirksame Leistungen"
                };
                m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                m_variantenListe.Add(druckInfoErw2);

                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, nI);
                    if (nI == 0) parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
                
            }

            // Daten Sonstige Vermoegensbildung
            kvResultListe = kvListe.Where(_p => _p.ArtID == BT_ST_Anlageform.Sonstige);
            // Unlike the other forms, each "Sonstige" contract gets a subsection of its own: a
            // heading and contents entry titled with kv.Bezeichnung, followed by a single detail
            // block.
            if (kvResultListe.Count() > 0)
            {
                int nI = 0;
                foreach (SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag kv in kvResultListe)
                {
                    druckInfoErw2 = new BT_DruckInfoErweitert("SoVermoe")
                    {
                        VariantenNrInReport = 211,
                        Abstand = BT_BausteinAbstand.Unten
                    };
                    // Raised for every contract, so with only Sparbuch present before them, two
                    // "Sonstige" contracts become 5.2 and 5.3.
                    ++nInhaltsVerzNr2;

                    nTabNummer = 0;
                    parameterListe = new List<BT_DruckVarWert>();
                    parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2));
                    parameterListe.Add(new BT_DruckVarWert("Nummer2", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    parameterListe.Add(new BT_DruckVarWert("Text", kv.Bezeichnung));
                    druckInfoErw2.VariablenListe = parameterListe;
                    druckInfoErw2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Nummer1 = nInhaltsVerzNr1,
                        Nummer2 = nInhaltsVerzNr2,
                        Inhalt = kv.Bezeichnung
                    };
                    m_inhaltsverzeichnis.Add(druckInfoErw2.Inhaltsverzeichnis);

                    m_variantenListe.Add(druckInfoErw2);

                    // Index 0 is always passed because each contract is the only one in its
                    // subsection. For the same reason the next line adds "Nummer" without a
                    // condition, for example "5.2.2".
                    FuelleDerzeitigeAbsicherungVermoegen(out druckInfoE, out parameterListe, kv, 0);
                    parameterListe.Add(new BT_DruckVarWert("Nummer", nInhaltsVerzNr1 + "." + nInhaltsVerzNr2 + "." + ++nTabNummer));
                    druckInfoE.VariablenListe = parameterListe;
                    druckInfoE.Inhaltsverzeichnis = druckInfoErw2.Inhaltsverzeichnis;
                    m_variantenListe.Add(druckInfoE);
                    ++nI;
                }
            }
        }


        private void btAnalyseVertragsspiegel()
        {

            // Überschrift einfügen
            List<BT_DruckVarWert> parameterListe = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("Nummer", ""), 
                new BT_DruckVarWert("Text", "Vertragsspiegel")
            };
            // The heading has an empty "Nummer" and no contents entry, so the contract overview is
            // not numbered in the contents, unlike the asset section.
            BT_DruckInfo druckInfoE = new BT_DruckInfo("BannerQue", parameterListe)
            {
                VariantenNrInReport = 19, 
                BausteinAufNeuerSeite = true
            };
            m_variantenListe.Add(druckInfoE);
           

            // Alle Patner sammeln
            List<DM.Bipro.Partner.BT_Partner> listeKunden = new List<DM.Bipro.Partner.BT_Partner>();
            // Null partners are skipped. The customer comes first, then the partner, then the
            // children, and this order sets the order of rows within each category.
            if (Kunde != null) listeKunden.Add(Kunde);
            if (EhegatteBzwLebenspartner != null) listeKunden.Add(EhegatteBzwLebenspartner);

            // Children are only looked up when the customer has a PartnerID that is not blank. A
            // null result from GetKinderZuPerson adds nobody.
            if (Kunde != null && !string.IsNullOrWhiteSpace(Kunde.PartnerID))
            {
                IEnumerable<DM.Bipro.Partner.BT_Person> pListe = Daten.GetKinderZuPerson(Kunde.PartnerID);
                // AddRange accepts the BT_Person sequence through covariance of IEnumerable, which
                // needs BT_Person to derive from BT_Partner.
                if (pListe != null) listeKunden.AddRange(pListe);
            }

            // One row list per category. Each row is a List<string> of column values, and rows
            // from all persons go into the same list, so each category prints as a single table.
            List<List<string>> dzKV = new List<List<string>>();
            List<List<string>> dzUN = new List<List<string>>();
            List<List<string>> dzRS = new List<List<string>>();
            List<List<string>> efsRentenInv = new List<List<string>>();
            List<List<string>> efsKTG = new List<List<string>>();
            List<List<string>> efsBU = new List<List<string>>();
            List<List<string>> efsPflege = new List<List<string>>();
            List<List<string>> efsTotTod = new List<List<string>>();
            List<List<string>> hugZukunftAlter = new List<List<string>>();
            List<List<string>> bav = new List<List<string>>();
            List<List<string>> zkuKV = new List<List<string>>();
            List<List<string>> zkuVermoegen = new List<List<string>>();

            foreach (DM.Bipro.Partner.BT_Partner part in listeKunden)
            {

                dzKV.AddRange(VertragsSpiegelRundumSchutzKfz(part));
                dzUN.AddRange(VertragsSpiegelRundumSchutzUnfall(part));
                dzRS.AddRange(VertragsSpiegelRundumSchutzRechtsschutz(part));
     
                efsRentenInv.AddRange(VertragsSpiegelExistenzsicherheitRisikoSparte(part));
                efsKTG.AddRange(VertragsSpiegelExistenzsicherheitKTG(part));
                efsBU.AddRange(VertragsSpiegelExistenzsicherheitBU(part));
                efsPflege.AddRange(VertragsSpiegeExistenzsicherheitPflege(part));
                efsTotTod.AddRange(VertragsSpiegelExistenzsicherheitTod(part));
                
                hugZukunftAlter.AddRange(VertragsSpiegelHabUndGutRisikoSparte(part));

                bav.AddRange(VertragsSpiegelBav(part));
                // Company pension rows and private provision rows share the bav list and are
                // printed together by ErzeugeVertragsspiegelZufunftssicherheitRenten.
                bav.AddRange(VertragsSpiegelPrivateVersorgung(part));
                zkuKV.AddRange(VertragsSpiegelZukunftssicherheitKV(part));
                zkuVermoegen.AddRange(VertragsSpiegelZukunftssicherheitVermoegen(part));

            }


            // ab jetzt die Werte übertragens
            bool bUeberschrift;

            // The flag is passed by ref, so a generator can change it for the generators that
            // follow it in the same group. Setting it to true before each of the four groups gives
            // every group the same starting value.
            bUeberschrift = true;
            m_variantenListe.AddRange(erzeugeVertragsspiegelRundumSchutzKFZ(dzKV, ref bUeberschrift));
            m_variantenListe.AddRange(erzeugeVertragsspiegelRundumSchutzUnfall(dzUN, ref bUeberschrift));
            m_variantenListe.AddRange(erzeugeVertragsspiegelRundumSchutzRechtsschutz(dzRS, ref bUeberschrift));


            bUeberschrift = true;
            m_variantenListe.AddRange(ErzeugeVertragsspiegelExistenzsicherheitRisikoSparte(efsRentenInv, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelExistenzsicherheitKTG(efsKTG, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelExistenzsicherheitBU(efsBU, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelExistenzsicherheitPflege(efsPflege, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelExistenzsicherheitTod(efsTotTod, ref bUeberschrift));

            bUeberschrift = true;
            m_variantenListe.AddRange(ErzeugeVertragsspiegelHabUndGutRisikoSparte(hugZukunftAlter, ref bUeberschrift));

            bUeberschrift = true;
            m_variantenListe.AddRange(ErzeugeVertragsspiegelZufunftssicherheitRenten(bav, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelZukunftssicherheitKV(zkuKV, ref bUeberschrift));
            m_variantenListe.AddRange(ErzeugeVertragsspiegelZukunftssicherheitVermögen(zkuVermoegen, ref bUeberschrift));
        }



        /// <summary>
        /// Turns string rows into "Spiegel4" table-row blocks (variant 173), one per row, in input
        /// order. Columns map by index: 0 Was, 1 Traeger, 2 Summe, 3 Selbst, 4 ZW, 5 Beitrag, 6
        /// Beginn, 7 Ablauf; a missing index yields "". A null or empty input returns an empty
        /// list.
        /// </summary>
        private static IEnumerable<DM.Druck.BT_DruckInfo> ErzeugeVertragsspiegelRisikoanalyse(IEnumerable<List<string>> listeRDaten, bool ueberschriftJn = true)
        {
            List<BT_DruckInfo> listeDruckInfo = new List<BT_DruckInfo>();

            if (listeRDaten != null && listeRDaten.Any())
            {
                int nI = 0;
                // Built once before the loop, while nI is still 0, so its Abstand is always Oben.
                // Every row block after the first refers to this same header block.
                BT_DruckInfoErweitert tabKopfZeile = new BT_DruckInfoErweitert("Spiegel4")
                {
                    VariantenNrInReport = 173,
                    Abstand = (nI == 0 ? BT_BausteinAbstand.Oben : BT_BausteinAbstand.KeinAbstand),
                    ZusatzInfo = BT_BausteinZusatzInfo.KopfWiederholen
                };
                tabKopfZeile.AddDeleteZeile(3, 2);


                foreach (List<string> iZw in listeRDaten)
                {
                    // Only the first row block gets space above it; every later row gets
                    // KeinAbstand.
                    BT_DruckInfoErweitert druckInfoE = new BT_DruckInfoErweitert("Spiegel4")
                    {
                        VariantenNrInReport = 173,
                        ZusatzInfo = BT_BausteinZusatzInfo.KopfWiederholen,
                        Abstand = (nI == 0 ? BT_BausteinAbstand.Oben : BT_BausteinAbstand.KeinAbstand)
                    };

                    List<DM.Druck.BT_DruckVarWert> parameterListe = new List<DM.Druck.BT_DruckVarWert>()
                    {
                        iZw.Count > 0 ? new BT_DruckVarWert("Was", iZw[0]) : new BT_DruckVarWert("Was", ""),
                        iZw.Count > 1 ? new BT_DruckVarWert("Traeger", iZw[1]) : new BT_DruckVarWert("Traeger", ""),
                        iZw.Count > 3 ? new BT_DruckVarWert("Selbst", iZw[3]) : new BT_DruckVarWert("Selbst", ""),
                        iZw.Count > 4 ? new BT_DruckVarWert("ZW", iZw[4]) : new BT_DruckVarWert("ZW", ""),
                        iZw.Count > 5 ? new BT_DruckVarWert("Beitrag", iZw[5]) : new BT_DruckVarWert("Beitrag", ""),
                        iZw.Count > 6 ? new BT_DruckVarWert("Beginn", iZw[6]) : new BT_DruckVarWert("Beginn", ""),
                        iZw.Count > 7 ? new BT_DruckVarWert("Ablauf", iZw[7]) : new BT_DruckVarWert("Ablauf", "")
                    };
                    // Any Summe text containing "-1" is printed as "unbegrenzt": "-1" becomes
                    // "unbegrenzt", while "50000" passes through unchanged. A null value at index
                    // 2 is passed on as null.
                    if (iZw.Count > 2)
                    {
                        if (iZw[2] != null && iZw[2].Contains("-1"))
                        {
                            parameterListe.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            parameterListe.Add(new BT_DruckVarWert("Summe", iZw[2]));
                        }
                    }
                    else
                    {
                        parameterListe.Add(new BT_DruckVarWert("Summe", ""));
                    }

                    druckInfoE.VariablenListe = parameterListe;

                    // Rows after the first call AddDeleteZeile(0, 3) and share tabKopfZeile as
                    // TabellenKopf. When ueberschriftJn is false, the first row calls
                    // AddDeleteZeile(0, 1) instead. With the default of true, the first row gets
                    // neither call.
                    if (nI > 0)
                    {
                        druckInfoE.AddDeleteZeile(0, 3);
                        druckInfoE.TabellenKopf = tabKopfZeile;

                    }
                    else if (!ueberschriftJn)
                    {
                        druckInfoE.AddDeleteZeile(0, 1);
                    }

                    listeDruckInfo.Add(druckInfoE);
                    ++nI;

                }
            }

            return listeDruckInfo;
        }

    }
}
