/*
 * Builds the ordered list of print blocks for one person's prior and parallel cover: statutory
 * insurance, free medical care, private health insurance, private compulsory long-term care
 * insurance, pending private applications and rejected private applications. Each int? flag
 * controls one block: null includes it with both date columns and every optional row, 1 includes
 * it with a layout chosen from the person's data, and any other value skips it. Each step
 * overwrites the class members werteListe, varWert and druckInf, then appends the block to a local
 * list. The local ersterInGruppe flag carries group state from block to block, so every block
 * after the first closed group opens a new group and carries a repeated table head.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary> 
    /// BT_KrankenDruck stellt Daten für den Service Druck für alle Sparten bereit.
    /// </summary>
    public partial class BT_KrankenDruck : SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis
    {
        #region Attribute
        #endregion
        #region Methoden private
        /// <summary>
        /// liefert die Daten der Vorversicherungen und Zusatzangaben mit den jeweiligen Bausteinen für den BoDruck
        /// </summary>
        /// <param name="person">Person, Versicherter, WAKABest, Interessent oder Versicherungsnehmer</param>
        /// <param name="vpNrText">gibt den Suffix für die Nummer des Versicherten bzw. Beteiligten zurück falls der Versicherungsvertrag mehrere Personen enthält; null falls im Vertrag nur eine Person enthalten ist.</param>
        /// <param name="nameVp">Versicherter, falls die Gesundheitsfragen in der Selbstauskunft einer Person nicht unter der Person angegeben werden</param>
        /// <param name="checkZalrorix">1 = gesetzlich versichert, wenn null alle gesetzlich versicherten Personen oder für eine bestimmte Person</param>
        /// <param name="checkHeil">1 = freie Heilfürsorge, wenn null alle freie Heilfürsorgen oder für eine bestimmte Person</param>
        /// <param name="checkPkv">1 = private Krankenversicherung, wenn null alle pkv-Vers. oder für eine bestimmte Person</param>
        /// <param name="checkPvs">1 = private Pflege-Pflicht-Versicherung, wenn null alle PPV oder für eine bestimmte Person</param>
        /// <param name="checkPpv">1 = private Pflegeversicherung, wenn null alle PP-Vers. oder für eine bestimmte Person</param>
        /// <param name="checkPkvBeantragt">1 = private Krankenversicherung beantragt, wenn null alle beantragt oder für eine bestimmte Person</param>
        /// <param name="checkPkvAbgelehnt">1 = private Krankenversicherung abgelehnt, wenn null alle abgelehnt oder für eine bestimmte Person</param>
        /// <returns>Vorversicherungen und Zusatzangaben mit Bausteinen</returns>
        IEnumerable<BT_DruckInfo> ErzeugeVorvertragsfragenZusatzangabenLang(BT_Person person, string vpNrText,
             string nameVp, int? checkZalrorix, int? checkHeil, int? checkPkv, int? checkPvs, int? checkPpv,
             int? checkPkvBeantragt, int? checkPkvAbgelehnt)
        {
            // Blocks are appended in print order and returned unchanged, with no sorting or
            // filtering afterwards.
            List<BT_DruckInfo> druckInfos = new List<BT_DruckInfo>();
            // Starts false and becomes true once a block has closed a group. The first block that
            // actually runs therefore joins the group opened by the BT020T000 head instead of
            // starting its own. Example: checkZalrorix 0 and checkHeil 1 leave the flag false, so
            // the Heil row gets neither ErsterBausteinInGruppe nor a TabellenKopf.
            bool ersterInGruppe = false;
            // Tabellenkopf ZA
            werteListe = new List<BT_DruckVarWert>()
                {
                       new BT_DruckVarWert("Nr", vpNrText),
                       new BT_DruckVarWert("Name", nameVp),
                };
            // This head is never added to druckInfos itself; it is only attached as TabellenKopf
            // to rows of later groups. It shares its werteListe instance with the BT020T000 head.
            // That sharing is harmless because every later step assigns a fresh list to werteListe
            // instead of adding to this one.
            BT_DruckInfo tabellenKopf = new BT_DruckInfo("BT050T003", werteListe)
            {
                VariantenNrInReport = 503,
            };
            // Tabellenkopf Vorverträge
            druckInf = new BT_DruckInfo("BT020T000", werteListe)
            {
                VariantenNrInReport = 200,
                Abstand = BT_BausteinAbstand.ohne,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true,
            };
            // Opens the first group. The statutory block never marks itself as first, so its rows
            // continue this group. If every flag skips its block, this head is the only element
            // returned and nothing is marked LetzterBausteinInGruppe.
            druckInfos.Add(druckInf);

            // Block gesetzliche Krankenversicherung
            if (checkZalrorix == null || checkZalrorix == 1)
            {
                // With the flag null both date columns are always shown; with 1 the bis column
                // appears only when an end date exists. With the flag 1,
                // person.GesetzlicheKrankenversicherung is read here without a null check, so it
                // must be set. The later null guards matter only when the flag is null.
                bool bisJetzt = (checkZalrorix == null || (checkZalrorix == 1 && person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != null));

                // BT021T000 is the layout with von and bis columns, BT021T001 the one with a
                // single seit column. The same choice, widths and variants recur in the next three
                // blocks.
                string spaltenKopf = bisJetzt ? "BT021T000" : "BT021T001";   // Versicherer + Name, + seit bis
                werteListe = new List<BT_DruckVarWert>()
                {
                       new BT_DruckVarWert("kv",  "Eine gesetzliche Kranken- und Pflegepflichtversicherung" ),
                };
                // The name field is narrower (570) when two date columns share the row and widens
                // to 740 when only one follows. FeldName joins template, column and vpNrText:
                // BT021T000 and "2" give "BT021T000zalrorix_2". A null vpNrText is formatted as an
                // empty string, giving "BT021T000zalrorix_".
                varWert = new BT_DruckVarWert("zalrorix",
                    person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.ZalrorixName : null)
                {
                    FeldBreite = bisJetzt ? 570 : 740,
                    FeldName = String.Format("{0}zalrorix_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                if (bisJetzt)
                {
                    // With the flag null and no statutory record, both von and bis are passed as
                    // null and stay empty on the form.
                    varWert = new BT_DruckVarWert("von_zalrorix",
                        person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}von_zalrorix_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("bis_zalrorix",
                         person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.VersichertBis_Datum : null)
                    {
                        FeldName = String.Format("{0}bis_zalrorix_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                else
                {
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_zalrorix_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                // Variant 210 belongs to BT021T000 and 211 to BT021T001, so template and variant
                // must always follow bisJetzt together.
                druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                {
                    VariantenNrInReport = (bisJetzt ? 210 : 211),  // mit |bis 
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true,
                };
                druckInfos.Add(druckInf);


                // The arrears row is added when the flag is null, or when Beitragsrueckstand is
                // not explicitly false; a null answer counts as possible arrears. As above, flag 1
                // requires a non-null GesetzlicheKrankenversicherung.
                if (checkZalrorix == null || (checkZalrorix == 1 && (person.GesetzlicheKrankenversicherung.Beitragsrueckstand == null || person.GesetzlicheKrankenversicherung.Beitragsrueckstand == true)))
                {
                    // Beitragsrückstand
                    werteListe = new List<BT_DruckVarWert>();
                    spaltenKopf = "BT021T004";
                    werteListe.Add(new BT_DruckVarWert("vs", "gesetzliche Kranken- und Pflegepflichtversicherung"));
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.BeitragsrueckstandSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_zalrorix_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    // All three arrears rows use the shared BT021T004 template with variant 214.
                    // Only the vs text and the FeldName suffix tell them apart.
                    druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                    {
                        VariantenNrInReport = 214,  // seit 1|2|3
                        Abstand = BT_BausteinAbstand.gross,
                        AnGruppeAnhaengen = true,
                    };
                    druckInfos.Add(druckInf);
                }

                // druckInf is whatever was added last: the arrears row if present, otherwise the
                // main row. The group therefore always ends on its final element. Setting
                // ersterInGruppe afterwards makes every following block open a new group.
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // Block freie Heilfürsorge
            if (checkHeil == null || checkHeil == 1)
            {
                bool bisJetzt = (checkHeil == null || (checkHeil == 1 && person.FreieHeilfuersorge.VersichertBis_DateTime != null));
                string spaltenKopf = bisJetzt ? "BT021T000" : "BT021T001";   // Dienstherr + Name, + seit bis
                werteListe = new List<BT_DruckVarWert>()
                {
                       new BT_DruckVarWert("kv",  "Anspruch auf freie Heilfürsorge" ),
                };
                // A blank or whitespace-only name is passed as null rather than as the blank
                // string. The column keys keep the zalrorix names of the shared template, while
                // FeldName uses heil_ so these field names differ from the statutory block's.
                varWert = new BT_DruckVarWert("zalrorix",
                    person.FreieHeilfuersorge != null && !String.IsNullOrWhiteSpace(person.FreieHeilfuersorge.HeilfuersorgeName) ? person.FreieHeilfuersorge.HeilfuersorgeName : null)
                {
                    FeldBreite = bisJetzt ? 570 : 740,
                    FeldName = String.Format("{0}heil_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                if (bisJetzt)
                {
                    varWert = new BT_DruckVarWert("von_zalrorix",
                        person.FreieHeilfuersorge != null ? person.FreieHeilfuersorge.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}von_heil_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("bis_zalrorix",
                         person.FreieHeilfuersorge != null ? person.FreieHeilfuersorge.VersichertBis_Datum : null)
                    {
                        FeldName = String.Format("{0}bis_heil_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                else
                {
                    // No null guard is needed here. The else branch is reached only with checkHeil
                    // 1, where FreieHeilfuersorge was already dereferenced when bisJetzt was
                    // computed.
                    varWert = new BT_DruckVarWert("seit_zalrorix", person.FreieHeilfuersorge.VersichertSeit_Datum)
                    {
                        FeldName = String.Format("{0}seit_heil_{1}", spaltenKopf, vpNrText),
                    };
                    werteListe.Add(varWert);
                }
                druckInf = new BT_DruckInfo(spaltenKopf, werteListe);
                druckInf.VariantenNrInReport = (bisJetzt ? 210 : 211);  // mit |bis 
                druckInf.Abstand = BT_BausteinAbstand.gross;
                druckInf.AnGruppeAnhaengen = true;
                // The single Heil row is both first and last of its group, so it carries the
                // repeated head itself.
                if (ersterInGruppe)
                {
                    druckInf.ErsterBausteinInGruppe = true;
                    druckInf.TabellenKopf = tabellenKopf;
                }
                druckInfos.Add(druckInf);
                // Setting this after Add still takes effect, because the list holds a reference to
                // the same object.
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // Block private Krankenversicherungen
            if (checkPkv == null || checkPkv == 1)
            {
                bool bisJetzt = (checkPkv == null || (checkPkv == 1 && person.PrivateKrankenversicherung.VersichertBis_DateTime != null));
                string spaltenKopf = bisJetzt ? "BT021T000" : "BT021T001";   // Versicherer + Name, + seit bis
                werteListe = new List<BT_DruckVarWert>()
                {
                       new BT_DruckVarWert("kv",  "Eine private Krankenversicherung" ),
                };
                varWert = new BT_DruckVarWert("zalrorix",
                    person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.PkvName : null)
                {
                    FeldBreite = bisJetzt ? 570 : 740,
                    FeldName = String.Format("{0}pkv_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                if (bisJetzt)
                {
                    varWert = new BT_DruckVarWert("von_zalrorix",
                        person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}von_pkv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("bis_zalrorix",
                         person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersichertBis_Datum : null)
                    {
                        FeldName = String.Format("{0}bis_pkv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                else
                {
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_pkv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                {
                    VariantenNrInReport = (bisJetzt ? 210 : 211),  // mit |bis 
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true
                };
                // Only the main row is marked first. The repeated head is attached further down to
                // the group's last row, unlike in the single-row blocks.
                if (ersterInGruppe)
                {
                    druckInf.ErsterBausteinInGruppe = true;
                }
                druckInfos.Add(druckInf);

                // Krankenhaustagegeld und Krankentagegeld
                werteListe = new List<BT_DruckVarWert>();
                spaltenKopf = "BT021T003";
                // Takes the first entry whose ArtID is Krankenhaustagegeld and formats its value
                // with "N0": grouped digits, no decimals, current culture. For example, 1500
                // prints as "1.500" under German settings. A missing entry or a null Wert yields
                // null through the ?. chain.
                varWert = new BT_DruckVarWert("kht_pkv",
                    person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersicherungssummeOderLeistung
                        .Find(v => v != null && v.ArtID != null && v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld)?.Wert?.ToString("N0") : null)
                {
                    FeldName = String.Format("{0}kht_pkv_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                // Same lookup for Krankentagegeld. The two lookups are independent, so either
                // value may be null while the other is printed.
                varWert = new BT_DruckVarWert("ta_pkv",
                    person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersicherungssummeOderLeistung
                        .Find(v => v != null && v.ArtID != null && v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld)?.Wert?.ToString("N0") : null)
                {
                    FeldName = String.Format("{0}ta_pkv_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                // The extended type is used so that AddDeleteZeile can be called on this row
                // below. ZusatzInfo combines both VorlageZeileLoeschen flags.
                druckInf = new BT_DruckInfoErweitert(spaltenKopf, werteListe)
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.VorlageZeileLoeschen1 | BT_BausteinZusatzInfo.VorlageZeileLoeschen2,
                    VariantenNrInReport = 213,
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true
                };
                druckInfos.Add(druckInf);

                // Same arrears rule as the statutory block. AddDeleteZeile must run before
                // druckInf is reassigned: once the arrears row replaces it, the as cast yields
                // null and the call throws. The arguments differ only by whether an arrears row
                // follows: 2,1 with one, 1,1 without.
                if (checkPkv == null || (checkPkv == 1 && (person.PrivateKrankenversicherung.Beitragsrueckstand == null || person.PrivateKrankenversicherung.Beitragsrueckstand == true)))
                {
                    ((druckInf as BT_DruckInfoErweitert)).AddDeleteZeile(2, 1);
                    // Beitragsrückstand
                    werteListe = new List<BT_DruckVarWert>();
                    spaltenKopf = "BT021T004";
                    werteListe.Add(new BT_DruckVarWert("vs", "private Krankenversicherung"));
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.BeitragsrueckstandSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_pkv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                    {
                        VariantenNrInReport = 214,  // seit 1|2|3
                        Abstand = BT_BausteinAbstand.gross,
                        AnGruppeAnhaengen = true,
                    };
                    druckInfos.Add(druckInf);
                }
                else
                {
                    ((druckInf as BT_DruckInfoErweitert)).AddDeleteZeile(1, 1);
                }
                // druckInf now refers to the arrears row or to the Tagegeld row. The head and the
                // LetzterBausteinInGruppe mark therefore both go on the last row of this group.
                if (ersterInGruppe)
                {
                    druckInf.TabellenKopf = tabellenKopf;
                }
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // Block private Pflegepflichtversicherungen
            if (checkPvs == null || checkPvs == 1)
            {
                bool bisJetzt = (checkPvs == null || (checkPvs == 1 && person.PrivatePflegeversicherung.VersichertBis_DateTime != null));
                string spaltenKopf = bisJetzt ? "BT021T000" : "BT021T001";   // Versicherer + Name, + seit bis
                // The hyphenated label goes with the two-date layout, the unhyphenated one with
                // the single seit column.
                werteListe = new List<BT_DruckVarWert>()
                {
                       new BT_DruckVarWert("kv",  
                           bisJetzt ? "Eine private Pflegepflicht-versicherung" : "Eine private Pflegepflichtversicherung")
                };
                varWert = new BT_DruckVarWert("zalrorix",
                    person.PrivatePflegeversicherung != null ? person.PrivatePflegeversicherung.PpvName : null)
                {
                    FeldBreite = bisJetzt ? 570 : 740,
                    FeldName = String.Format("{0}ppv_{1}", spaltenKopf, vpNrText)
                };
                werteListe.Add(varWert);
                if (bisJetzt)
                {
                    varWert = new BT_DruckVarWert("von_zalrorix",
                        person.PrivatePflegeversicherung != null ? person.PrivatePflegeversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}von_ppv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("bis_zalrorix",
                         person.PrivatePflegeversicherung != null ? person.PrivatePflegeversicherung.VersichertBis_Datum : null)
                    {
                        FeldName = String.Format("{0}bis_ppv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                else
                {
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.PrivatePflegeversicherung != null ? person.PrivatePflegeversicherung.VersichertSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_ppv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                }
                druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                {
                    VariantenNrInReport = (bisJetzt ? 210 : 211),  // mit |bis 
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true
                };
                if (ersterInGruppe)
                {
                    druckInf.ErsterBausteinInGruppe = true;
                }
                druckInfos.Add(druckInf);

                // Same arrears rule. With the flag 1, PrivatePflegeversicherung must be non-null
                // here, as in the bisJetzt test.
                if (checkPvs == null || (checkPvs == 1 && (person.PrivatePflegeversicherung.Beitragsrueckstand == null || person.PrivatePflegeversicherung.Beitragsrueckstand == true)))
                {
                    // Beitragsrückstand
                    werteListe = new List<BT_DruckVarWert>();
                    spaltenKopf = "BT021T004";
                    werteListe.Add(new BT_DruckVarWert("vs", "private Pflegepflichtversicherung"));
                    varWert = new BT_DruckVarWert("seit_zalrorix",
                        person.PrivatePflegeversicherung != null ? person.PrivatePflegeversicherung.BeitragsrueckstandSeit_Datum : null)
                    {
                        FeldName = String.Format("{0}seit_ppv_{1}", spaltenKopf, vpNrText)
                    };
                    werteListe.Add(varWert);
                    druckInf = new BT_DruckInfo(spaltenKopf, werteListe)
                    {
                        VariantenNrInReport = 214,  // seit 1|2|3
                        Abstand = BT_BausteinAbstand.gross,
                        AnGruppeAnhaengen = true,
                    };
                    druckInfos.Add(druckInf);
                }
                // As in the private health block, the head goes on the group's final row, which is
                // the arrears row when one was added. This block has no Tagegeld row.
                if (ersterInGruppe)
                {
                    druckInf.TabellenKopf = tabellenKopf;
                }
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // Block Anträge an private Krankenversicherungen
            if (checkPkvBeantragt == null || checkPkvBeantragt == 1)
            {
                werteListe = new List<BT_DruckVarWert>();
                // With no Antrag, vno is null and the insurer name is passed as null. This block
                // has no date columns, so its layout does not depend on any bisJetzt test.
                BT_VorNebenVersicherung vno = this.Antrag?.GetVorNebenVersicherung(person.PartnerID);
                varWert = new BT_DruckVarWert("pkv",
                    vno?.Versicherungsunternehmen?.Name)
                {
                    FeldBreite = 860,
                    FeldName = String.Format("{0}pkv_{1}", "BT021T005", vpNrText)
                };
                werteListe.Add(varWert);
                druckInf = new BT_DruckInfo("BT021T005", werteListe)
                {
                    VariantenNrInReport = 215,
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true,
                };
                // The block has a single row. Whenever an earlier block has run, that row is
                // first, last and head carrier at once.
                if (ersterInGruppe)
                {
                    druckInf.ErsterBausteinInGruppe = true;
                    druckInf.TabellenKopf = tabellenKopf;
                }
                druckInfos.Add(druckInf);
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // Block abgelehnte Anträge an private Krankenversicherungen
            if (checkPkvAbgelehnt == null || checkPkvAbgelehnt == 1)
            {
                werteListe = new List<BT_DruckVarWert>();
                // Fetches the same record as the application block, through the same call with the
                // same PartnerID. Its termination date and rejection reason fill the remaining
                // columns.
                BT_VorNebenVersicherung vno = this.Antrag?.GetVorNebenVersicherung(person.PartnerID);
                varWert = new BT_DruckVarWert("pkv",
                     vno?.Versicherungsunternehmen?.Name)
                {
                    FeldBreite = 580,
                    FeldName = String.Format("{0}pkv_{1}", "BT021T006", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("am_pkv",
                    vno?.GekuendigtZum_Datum)
                {
                    FeldName = String.Format("{0}am_pkv_{1}", "BT021T006", vpNrText)
                };
                werteListe.Add(varWert);
                // A whitespace-only reason is passed as null, matching the Heil name handling.
                // vno.Ablehnungsgrund is read only after the ?. test found a non-blank value, so a
                // null vno is never dereferenced here.
                varWert = new BT_DruckVarWert("grund_pkv",
                    !String.IsNullOrWhiteSpace(vno?.Ablehnungsgrund) ? vno.Ablehnungsgrund : null)
                {
                    FeldBreite = 1160,
                    FeldName = String.Format("{0}grund_pkv_{1}", "BT021T006", vpNrText)
                };
                werteListe.Add(varWert);
                druckInf = new BT_DruckInfo("BT021T006", werteListe)
                {
                    VariantenNrInReport = 216,
                    Abstand = BT_BausteinAbstand.gross,
                    AnGruppeAnhaengen = true,
                };
                if (ersterInGruppe)
                {
                    druckInf.ErsterBausteinInGruppe = true;
                    druckInf.TabellenKopf = tabellenKopf;
                }
                druckInfos.Add(druckInf);
                druckInf.LetzterBausteinInGruppe = true;
                ersterInGruppe = true;
            }

            // The result holds, in build order, the BT020T000 head followed by the rows of each
            // included block.
            return druckInfos;
        }
        #endregion
    }
}
