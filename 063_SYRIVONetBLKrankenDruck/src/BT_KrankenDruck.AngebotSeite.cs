/*
 * Assembles the ordered list of print blocks for an insurance offer page; each block names a
 * template code and carries named print values and layout flags. ErzeugeAngebotSeite walks the
 * sales product's products and fills three separate lists: person data groups (built by
 * ErzeugePersonendatenAngebot), contribution table rows per insured person, and deduplicated
 * tariff hints. It then splices these into one result in a fixed order. Group boundaries come only
 * from ErsterBausteinInGruppe, LetzterBausteinInGruppe and AnGruppeAnhaengen, so the order in
 * which blocks are added and which block is flagged last decide the grouping. Table layout
 * variants depend on _istAuslandsreise, full or allowance insurance, and transfer values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// Returns the page in print order: BT002 title, person blocks, BT008, optional BT009,
        /// BT010, the table blocks ending in BT020, the BT039 heading with its hints, and the BT600
        /// image group unless _istAuslandsreise is set. Without a Verkaufsprodukt no table or hints
        /// are built, so only the title, an optional customer block, BT008, optional BT009, BT010
        /// and the image group remain.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeAngebotSeite()
        {
            // Final result. The lists below are filled during the product loop and appended only
            // afterwards, which lets all person data print before the table even though both come
            // from the same loop.
            List<BT_DruckInfo> gruppen = new List<BT_DruckInfo>();
            // Scratch reference that gets a fresh list before each block is filled, so blocks
            // created earlier keep their own values and are not changed by later additions.
            List<BT_DruckVarWert> uebergabeVarWerte = null;

            // Seitentitel immer da, sonst Problem beim die Einrücktiefe der ersten Textgruppe
            gruppen.Add(new BT_DruckInfo("BT002A000") { VariantenNrInReport = 20, BausteinAufNeuerSeite = true });

            // Person data groups, one per insured person; the customer's block may later be
            // inserted at index 0.
            List<BT_DruckInfo> personenBloecke = new List<BT_DruckInfo>();
            // Table blocks for all insured persons in print order, closed by the BT020 total.
            List<BT_DruckInfo> vp = new List<BT_DruckInfo>();
            // Tariff hint blocks, emitted at most once per distinct tariff key (see tarifStrings).
            List<BT_DruckInfo> hinweisGruppen = new List<BT_DruckInfo>();
            // Keys already turned into hints. HashSet.Add returns false for a repeat, so a tariff
            // held by two persons yields its hint only once.
            HashSet<string> tarifStrings = new HashSet<string>();

            // Calculation basis text of the first qualifying product only. It stays empty when no
            // product qualifies and is then printed empty in BT010.
            string swrabatt = string.Empty;

            // Set when any insured person is the policyholder (PartnerID equals VN_ID). It decides
            // below whether the customer also gets a full personal data block.
            bool kundeIstVersichertePerson = false;

            if (Verkaufsprodukt != null)
            {
                // Only enters when at least one product has elementary products and its first
                // insured person with a PartnerID resolves to a BT_Person. A product without such
                // an insured person is skipped.
                if (KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && HolePartner(kp.VersichertePerson.FirstOrDefault(vp1 => vp1 != null && !string.IsNullOrWhiteSpace(vp1.PartnerID))?.PartnerID) is BT_Person).Any())
                {
                    // Running 1-based count of qualifying products. It numbers persons in BT004
                    // and BT014 and marks the first pass; for example, three qualifying products
                    // print as 1, 2 and 3 even if unqualified products lie between them.
                    int vpNr = 0;

                    // Zahlweise
                    uebergabeVarWerte = new List<BT_DruckVarWert>();
                    uebergabeVarWerte.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty));

                    // Column header for the chosen table variant, later used as TabellenKopf for
                    // the second and later persons. The same four-way choice recurs for
                    // tabKopfZusatzVp1 and for each tariff row, and all three must stay in step:
                    // travel abroad gives 131, full or allowance insurance without transfer values
                    // gives 132, with transfer values 133, and otherwise 130.
                    BT_DruckInfo tabKopf = null;
                    if (_istAuslandsreise)
                    {
                        tabKopf = new BT_DruckInfo("BT013A001", uebergabeVarWerte) { VariantenNrInReport = 131 };
                    }
                    else if (HatVollversicherung() || HatBeihilfeversicherung())
                    {
                        if (!HatÜbertragungswerte())
                        {
                            tabKopf = new BT_DruckInfo("BT013A002", uebergabeVarWerte) { VariantenNrInReport = 132 };
                        }
                        else
                        {
                            tabKopf = new BT_DruckInfo("BT013A003", uebergabeVarWerte) { VariantenNrInReport = 133 };
                        }
                    }
                    else
                    {
                        tabKopf = new BT_DruckInfo("BT013A000", uebergabeVarWerte) { VariantenNrInReport = 130 };
                    }

                    // Gruppe BT020
                    uebergabeVarWerte = new List<BT_DruckVarWert>();
                    uebergabeVarWerte.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty));
                    uebergabeVarWerte.Add(new BT_DruckVarWert("Gesamt", Verkaufsprodukt.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00")));
                    // Total line for the whole sales product: gross contribution per payment mode,
                    // with two decimals and culture-dependent separators (1234.5 becomes
                    // "1,234.50" under invariant culture). It is created here but appended only
                    // after the last person, where it closes that person's group.
                    BT_DruckInfoGruppen gruppePruefung = new BT_DruckInfoGruppen("BT020A000", uebergabeVarWerte) { VariantenNrInReport = 200, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.nach };

                    // Alle Tarif-IDs zusammenstellen
                    List<string> tarifStringIDs = HoleAlleTarifIDs();

                    BT_Person person = null;
                    BT_DruckInfo tabKopfZusatzVp1 = null;
                    // The Where predicate assigns person as a side effect. Because foreach pulls
                    // elements lazily, person holds the current product's partner when the body
                    // runs; materialising the query first (for example with ToList) would leave
                    // every pass with the last product's partner. The predicate matches the Any
                    // check above, so at least one pass happens.
                    foreach (BT_KrankenProdukt kp in KrankenProdukte.Where(kp2 => kp2 != null && kp2.Elementarprodukt.Count > 0 &&
                                                                                  (person = HolePartner(kp2.VersichertePerson.FirstOrDefault(vp2 => vp2 != null && !string.IsNullOrWhiteSpace(vp2.PartnerID))?.PartnerID) as BT_Person) != null))
                    {
                        vpNr++;
                        string nr = vpNr.ToString();

                        if (vpNr == 1)
                        {
                            swrabatt = BT_EnumToString.Berechnungsgrundlage(kp.Berechnungsgrundlage) ?? BT_EnumToString.WeitereBerechnungsgrundlage(kp.WeitereBerechnungsgrundlage) ?? string.Empty;

                            // uebergabeVarWerte wurde am Anfang schon definiert
                            uebergabeVarWerte = new List<BT_DruckVarWert>();
                            uebergabeVarWerte.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty));

                            if (_istAuslandsreise)
                            {
                                tabKopfZusatzVp1 = new BT_DruckInfo("BT013A001", uebergabeVarWerte) { VariantenNrInReport = 131 };
                            }
                            else if (HatVollversicherung() || HatBeihilfeversicherung())
                            {
                                if (!HatÜbertragungswerte())
                                {
                                    tabKopfZusatzVp1 = new BT_DruckInfo("BT013A002", uebergabeVarWerte) { VariantenNrInReport = 132 };
                                }
                                    else
                                {
                                    tabKopfZusatzVp1 = new BT_DruckInfo("BT013A003", uebergabeVarWerte) { VariantenNrInReport = 133 };
                                }
                            }
                            else
                            {
                                tabKopfZusatzVp1 = new BT_DruckInfo("BT013A000", uebergabeVarWerte) { VariantenNrInReport = 130 };
                            }

                            // Unlike tabKopf, this header opens and attaches the first person's
                            // group itself, so the first person's BT014 row needs no TabellenKopf.
                            tabKopfZusatzVp1.ErsterBausteinInGruppe = true;
                            tabKopfZusatzVp1.AnGruppeAnhaengen = true;
                            vp.Add(tabKopfZusatzVp1);
                        }

                        // Person kann einen Vorsatz haben - deshalb an dieser Stelle gespeichert
                        string name = person.NamensString();
                        if (person.PartnerID == VN_ID)
                        {
                            kundeIstVersichertePerson = true;
                        }

                        // Uses the product's own allowance flag, so BT007 (federal state) appears
                        // only for persons whose product is an allowance product.
                        personenBloecke.AddRange(ErzeugePersonendatenAngebot(person, nr, name, kp.IstBeihilfe()));

                        // Gruppe BT014
                        uebergabeVarWerte = new List<BT_DruckVarWert>();
                        uebergabeVarWerte.Add(new BT_DruckVarWert("Nr", nr));
                        // For a blank name, the fallback calls GetKundenbezeichnung with true as
                        // its second argument, unlike the person data block, which passes false.
                        uebergabeVarWerte.Add(new BT_DruckVarWert("Name", !string.IsNullOrWhiteSpace(name) ? name : GetKundenbezeichnung(person, true, 0, true)));
                        // Person heading row. From here baustein tracks the last block added for
                        // this person, so the person's group can be closed after the tariff rows.
                        BT_DruckInfo baustein = new BT_DruckInfo("BT014A000", uebergabeVarWerte) { VariantenNrInReport = 140, Abstand = BT_BausteinAbstand.nach, AnGruppeAnhaengen = true };

                        // Bei zweiter oder nächster Person TabKopf mit Monatsbeitrag ausgeben
                        if (vpNr > 1)
                        {
                            // For the second and later persons the heading starts a new group
                            // carrying the repeated column header. For the first person,
                            // tabKopfZusatzVp1 has already opened the group.
                            baustein.ErsterBausteinInGruppe = true;
                            baustein.TabellenKopf = tabKopf;
                        }

                        vp.Add(baustein);

                        // Both values are per person: the NPV note and the surcharge reason each
                        // print once, after that person's tariff rows.
                        bool canShowNpvHint = false;
                        string risikogrund = "";

                        // Tarife der VP ammelm
                        foreach (BT_Tarif tarif in kp.Elementarprodukt.OfType<BT_Tarif>().Where(t => !string.IsNullOrWhiteSpace(t.TarifID)))
                        {
                            if (tarif.TarifID == KV_TarifID(KV_TARIFE.HB) && kp.HatTarif(KV_TARIFE.WB))
                            {
                                // Übersprungen, weil Wahltarif vorhanden und im Abergebnis online der WB verschlüsselt wird. HB ist dann schon beim WB angekreuzt worden.
                                continue;
                            }

                            if (tarif.TarifID == KV_TarifID(KV_TARIFE.HB_NPV) && kp.HatTarif(KV_TARIFE.WB_NPV))
                            {
                                // Übersprungen, weil Wahltarif vorhanden und im Abergebnis online der WB verschlüsselt wird. HB ist dann schon beim WB angekreuzt worden.
                                continue;
                            }

                            // Family insurance marks a co-insured row: the tariff text gets the
                            // "mitversichert " prefix, and both the monthly and the total
                            // contribution cells stay empty.
                            bool mitversicherterEhepartner = kp.Versichertengruppe != null && kp.Versichertengruppe == BT_ST_KVEinzelFamilie.Familienversicherung;

                            // Gruppe BT015
                            uebergabeVarWerte = new List<BT_DruckVarWert>();
                            // A PEG tariff on an allowance product gets a fixed description
                            // instead of the catalogue short text.
                            uebergabeVarWerte.Add(new BT_DruckVarWert("TarifBeschreibung", tarif.IstPEG() && kp.IstBeihilfe() ? "Premium Ergänzung bei Heilfürsorge" : KVTarifInfos.KurzText(tarif)));
                            uebergabeVarWerte.Add(new BT_DruckVarWert("AWV", ErzeugeAnwartschaftText(tarif)));
                            uebergabeVarWerte.Add(new BT_DruckVarWert("Tarif", string.Format("{0}{1}", mitversicherterEhepartner ? "mitversichert " : string.Empty, TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID)))));
                            // BET tariffs put the monthly relief into the Tagessatz cell and set
                            // its label. Other tariffs show the daily allowance with an empty
                            // label. Null or zero prints empty, and NPV tariffs append a footnote
                            // marker, so 50 prints as "50 ¹)".
                            if (tarif.IstBET())
                            {
                                uebergabeVarWerte.Add(new BT_DruckVarWert("MtlEntlastung", "monatliche Entlastung"));
                                int? pta = tarif.HoleMonatlicheEntlastung();
                                uebergabeVarWerte.Add(new BT_DruckVarWert("Tagessatz", pta != null && pta > 0 ? pta.Value.ToString("#,##") : string.Empty));
                            }
                            else
                            {
                                uebergabeVarWerte.Add(new BT_DruckVarWert("MtlEntlastung", string.Empty));
                                int? pta = tarif.HoleTagegeld();
                                uebergabeVarWerte.Add(new BT_DruckVarWert("Tagessatz", pta != null && pta > 0 ? (!tarif.IstNPV() ? pta.Value.ToString("#,##") : pta.Value.ToString("#,## ¹)")) : string.Empty));
                            }

                            // Der umstellungsrabatt wird immer berchnet, da er auch im Standardtarif erwünscht ist, auch bei Heilfürsorge
                            decimal standardrabatt = tarif.UmstellRabatt();
                            // Zero or negative prints empty; otherwise two decimals, so 12.5
                            // prints as "12.50".
                            uebergabeVarWerte.Add(new BT_DruckVarWert("UmstellRabatt", standardrabatt > 0 ? standardrabatt.ToString("#,##0.00") : string.Empty));

                            // Empty for co-insured rows and travel-abroad products. A missing
                            // contribution prints as "0.00", and NPV rows add the literal "
                            // brutto", so 89.9 prints as "89.90 brutto".
                            uebergabeVarWerte.Add(new BT_DruckVarWert("BeitragMtl", !mitversicherterEhepartner && !kp.IstAuslandsreise() ? (!tarif.IstNPV() ? (tarif.Tarifbeitrag() ?? 0).ToString("#,##0.00") : (tarif.Tarifbeitrag() ?? 0).ToString("#,##0.00 brutto")) : string.Empty));

                            decimal ges = tarif.GesetzlZuschlag();
                            uebergabeVarWerte.Add(new BT_DruckVarWert("GesZuschlag", ges > 0 ? ges.ToString("#,##0.00") : string.Empty));

                            decimal risZuschlag = tarif.GetMonatlichenRisikozuschlagEuro() ?? 0.0M;
                            // Overwritten by each tariff with a positive surcharge and kept by all
                            // others, so BT017 shows the reason of this person's last surcharged
                            // tariff.
                            risikogrund = risZuschlag > 0 ? tarif.GetRisikozuschlagGrund() : risikogrund;
                            uebergabeVarWerte.Add(new BT_DruckVarWert("RisZuschlag", risZuschlag > 0 ? risZuschlag.ToString("#,##0.00") : string.Empty));
                            // Total per payment mode. NPV rows are marked "netto ²)", and
                            // co-insured rows stay empty.
                            uebergabeVarWerte.Add(new BT_DruckVarWert("GesamtMtl", mitversicherterEhepartner ? string.Empty : (tarif.IstNPV() ? tarif.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00 netto ²)") : tarif.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00"))));

                            // Same variant choice as tabKopf: row variants 150 to 153 mirror
                            // header variants 130 to 133.
                            BT_DruckInfo tabelle2 = null;
                            if (_istAuslandsreise)
                            {
                                tabelle2 = new BT_DruckInfo("BT015A001", uebergabeVarWerte) { VariantenNrInReport = 151 };
                            }
                            else if (HatVollversicherung() || HatBeihilfeversicherung())
                            {
                                if (!HatÜbertragungswerte())
                                {
                                    tabelle2 = new BT_DruckInfo("BT015A002", uebergabeVarWerte) { VariantenNrInReport = 152 };
                                }
                                else
                                {
                                    tabelle2 = new BT_DruckInfo("BT015A003", uebergabeVarWerte) { VariantenNrInReport = 153 };
                                }
                            }
                            else
                            {
                                tabelle2 = new BT_DruckInfo("BT015A000", uebergabeVarWerte) { VariantenNrInReport = 150 };
                            }

                            tabelle2.AnGruppeAnhaengen = true;
                            tabelle2.Abstand = BT_BausteinAbstand.nach;
                            vp.Add(tabelle2);
                            // Moves baustein to the newest row, so the group closing below marks
                            // the right block.
                            baustein = tabelle2;

                            // Bei der Hinweisserie die Tarife zusammenfassen
                            string pruefkey = ErzeugeTarifstring(tarif);

                            // Only the first occurrence of a key produces hints. The seven listed
                            // keys get a grouped hint covering all tariff IDs; any other key gets
                            // a hint built from this single tariff and person.
                            if (tarifStrings.Add(pruefkey))
                            {
                                if (pruefkey == "TA" || pruefkey == "TF" || pruefkey == "TS" || pruefkey == "PT" || pruefkey == "BK/BAK" || pruefkey == "BS/BAS" || pruefkey == "BE/BAE")
                                {
                                    hinweisGruppen.AddRange(ErzeugeTarifhinweisGruppen(pruefkey, tarifStringIDs));
                                }
                                else
                                {
                                    hinweisGruppen.AddRange(ErzeugeTarifhinweis(pruefkey, tarif, person));
                                }
                            }

                            // Hinweis auf NPV-Serie
                            if (tarif.IstNPV())
                            {
                                canShowNpvHint = true;
                            }
                        }

                        // BT017 follows the tariff rows and becomes the person's last block when
                        // it is added.
                        if (!string.IsNullOrWhiteSpace(risikogrund))
                        {
                            uebergabeVarWerte = new List<BT_DruckVarWert>();
                            uebergabeVarWerte.Add(new BT_DruckVarWert("ZuschlagGrund", risikogrund));
                            baustein = new BT_DruckInfo("BT017A000", uebergabeVarWerte) { VariantenNrInReport = 170, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.nach };
                            vp.Add(baustein);
                        }

                        // Shows the monthly benefit of the NPV tariff, where a missing value
                        // prints as "0". It is added after BT017, so it is the last block whenever
                        // present.
                        if (canShowNpvHint)
                        {
                            // Gruppe BT016
                            uebergabeVarWerte = new List<BT_DruckVarWert>();
                            uebergabeVarWerte.Add(new BT_DruckVarWert("leistung_mtl", (kp.HoleTagegeldImMonat(KV_TarifID(KV_TARIFE.NPV)) ?? 0).ToString("#,##0")));
                            baustein = new BT_DruckInfo("BT016A000", uebergabeVarWerte) { VariantenNrInReport = 160, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.nach };
                            vp.Add(baustein);
                        }

                        // Closes this person's group on whichever block came last: the final
                        // tariff row, BT017 or BT016, or the BT014 heading when no tariff passed
                        // the filters.
                        baustein.LetzterBausteinInGruppe = true;
                    }

                    // Gruppe Pruefung hinzufügen
                    if (vp.Count > 0)
                    {
                        // Reopens the last person's group, so that BT020, which carries
                        // LetzterBausteinInGruppe itself, becomes its closing block.
                        vp.Last().LetzterBausteinInGruppe = false;
                    }

                    vp.Add(gruppePruefung);
                }
            }

            if (KundeAlsPerson != null)
            {
                // Auch wenn ersten VP angekreuzt ist, wird die Kundenperson in der PDF Ausgae aufgelistet
                if (IstBeihilfeversicherung() && !kundeIstVersichertePerson)
                {
                    // With allowance insurance where the customer is not an insured person, the
                    // customer gets a full data block ahead of the insured persons: no number,
                    // kunde set, and the state line forced on by passing true.
                    personenBloecke.InsertRange(0, ErzeugePersonendatenAngebot(KundeAlsPerson, string.Empty, KundeAlsPerson.NamensString(), true, true));
                }
                else
                {
                    // Wenn der Kunde bereits als Vp enthalten ist (sonst dann nicht anzeigen)
                    string name = KundeAlsPerson.NamensString(true);

                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        string send = BT_EnumToString.Anrede(VN.Anrede);
                        if (!string.IsNullOrWhiteSpace(send))
                        {
                            name = string.Format("{0} {1}", send, name);
                        }

                        uebergabeVarWerte = new List<BT_DruckVarWert>();
                        uebergabeVarWerte.Add(new BT_DruckVarWert("name", name));
                        personenBloecke.Insert(0, new BT_DruckInfo("BT004A000", uebergabeVarWerte) { VariantenNrInReport = 40 });
                    }
                }
            }

            // Sicherstellen, dass bei jedem Gang Zeilenumbruch in der Überschrift für die Personen geschieht, auch wenn Fixierung im Blatt liegt
            if (personenBloecke.Count > 0)
            {
                // This spacing lands on whichever block is first: the customer line or the first
                // insured person's header.
                personenBloecke.First().Abstand = BT_BausteinAbstand.nachNormalemText;

                // Derzeit ist immer ein PersonenVertrag enthalten - man lässt das aber so für einen evtl. Familienvertrag
                gruppen.AddRange(personenBloecke);
            }

            // Gruppe BT008 mit BT009, BT010 und den Teilgruppen BT014, BT015, BT016, BT017 einfügen
            gruppen.Add(new BT_DruckInfo("BT008A000") { VariantenNrInReport = 80, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true });

            // Gruppe BT009
            BT_BausteinAbstand vorgBaustein = BT_BausteinAbstand.nachNormalemText;
            if (VN != null && VN.Gruppenvertragspartner != null)
            {
                uebergabeVarWerte = new List<BT_DruckVarWert>();
                uebergabeVarWerte.Add(new BT_DruckVarWert("vertragspartner", VN.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner ?? string.Empty));
                gruppen.Add(new BT_DruckInfo("BT009A000", uebergabeVarWerte) { VariantenNrInReport = 90, AnGruppeAnhaengen = true, Abstand = vorgBaustein });
                vorgBaustein = BT_BausteinAbstand.nachMiddlemText;
            }

            // Beitragszahlweise
            string beginn = string.Empty;
            if (Verkaufsprodukt != null)
            {
                if (Verkaufsprodukt.Beginn_DateTime != null)
                {
                    // Short date pattern of the current culture; stays empty without a product or
                    // a begin date.
                    beginn = string.Format("{0:d}", Verkaufsprodukt.Beginn_DateTime.Value);
                }
            }

            uebergabeVarWerte = new List<BT_DruckVarWert>();
            uebergabeVarWerte.Add(new BT_DruckVarWert("rabattstufe", swrabatt));
            uebergabeVarWerte.Add(new BT_DruckVarWert("beginn", beginn));
            // Gruppe BT010
            gruppen.Add(new BT_DruckInfo("BT010A000", uebergabeVarWerte) { VariantenNrInReport = 100, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = vorgBaustein });

            // Gruppen BT012 ff. (in Liste hinzugefügt) einfügen, hier vor BT011
            if (vp.Count > 0)
            {
                // vp starts with the first person's header, so the contribution table follows
                // BT010 directly.
                gruppen.AddRange(vp);
            }

            //Hinweise (Gruppen F1 bis F6) einfügen
            if (hinweisGruppen.Count > 0)
            {
                gruppen.Add(new BT_DruckInfo("BT039A000") { VariantenNrInReport = 390, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true });
                // Fits the first non-null hint to the heading. A hint that opens its own group
                // loses that flag and so continues the heading's group; any other hint is attached
                // and closes the heading's group on its own.
                BT_DruckInfo erster = hinweisGruppen.Find(hinweis => hinweis != null);
                if (erster != null)
                {
                    if (erster.ErsterBausteinInGruppe == true)
                    {
                        erster.ErsterBausteinInGruppe = false;
                    }
                    else
                    {
                        erster.AnGruppeAnhaengen = true;
                        erster.LetzterBausteinInGruppe = true;
                    }
                }

                gruppen.AddRange(hinweisGruppen);
            }

            //Gruppe BT600
            if (!_istAuslandsreise)
            {
                // The general rating image always comes first. Allowance insurance adds the top
                // protection image, plus the civil servants image when any product has BAK;
                // otherwise the classic and inpatient images depend on Top3 and SG2. Each branch
                // yields one to three names.
                List<string> imgPfadFocusRating = new List<string> { "TOP_PKV.jpg" };

                if (IstBeihilfeversicherung())
                {
                    imgPfadFocusRating.Add("TOP PKV Top Schutz-01.jpg");
                    if (KrankenProdukte.Any(kp => kp.HatBAK()))
                    {
                        imgPfadFocusRating.Add("TOP PKV Beamte-01.jpg");
                    }
                }
                else
                {
                    if (KrankenProdukte.Any(kp => kp.HatTop3()))
                    {
                        imgPfadFocusRating.Add("TOP PKV klassik-01.jpg");
                    }

                    if (KrankenProdukte.Any(kp => kp.HatSG2()))
                    {
                        imgPfadFocusRating.Add("TOP PKV stationaer-01.jpg");
                    }
                }

                // Pads the list to three entries, so every case produces exactly three slots. For
                // example, a non-allowance offer with only Top3 gets TOP_PKV.jpg, the classic
                // image and one empty slot.
                while (imgPfadFocusRating.Count < 3)
                {
                    imgPfadFocusRating.Add(string.Empty);
                }

                BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("BT600A001") { VariantenNrInReport = 6001 };

                // Slot names run FocusRating1, FocusRating2, FocusRating3 in list order.
                int focusNr = 1;
                foreach (string path in imgPfadFocusRating)
                {
                    if (string.IsNullOrWhiteSpace(path))
                    {
                        // An empty slot gets no picture; its object is flagged for deletion
                        // instead.
                        gruppe.AddGruppeelemente(new BT_DruckInfoErweitert("FocusRating" + focusNr) { ZusatzInfo = BT_BausteinZusatzInfo.Image, DeleteObj = true });
                    }
                    else
                    {
                        // Paramter bildwert wird durch aufrufende Anwendung gesetzt
                        gruppe.AddGruppeelemente(new BT_DruckInfoErweitert("FocusRating" + focusNr) { ZusatzInfo = BT_BausteinZusatzInfo.Image, PfadFuerBilderSetzen = Path.Combine(_pfadImages ?? string.Empty, path) });
                    }

                    focusNr++;
                }

                gruppen.Add(gruppe);
            }

            return gruppen;
        }

        /// <summary>
        /// Builds one person's data group: header line, then birth date and gender, then occupation
        /// and federal state when applicable. With kunde set, the header uses the variant without a
        /// number and vpNrText is ignored. The first block opens the group and the last one added
        /// closes it, so the result holds two to four blocks.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendatenAngebot(BT_Person person, string vpNrText, string name, bool istBeihilfe, bool kunde = false)
        {
            List<BT_DruckInfo> rueckgabe = new List<BT_DruckInfo>();
            BT_DruckInfo baustein;

            List<BT_DruckVarWert> zeilenWert = new List<BT_DruckVarWert>();

            if (!kunde)
            {
                zeilenWert.Add(new BT_DruckVarWert("nr", vpNrText));
            }

            // For a blank name, the fallback passes false as the second argument, unlike the BT014
            // row in the caller.
            zeilenWert.Add(new BT_DruckVarWert("name", !string.IsNullOrWhiteSpace(name) ? name : GetKundenbezeichnung(person, false, 0, true)));

            if (!kunde)
            {
                baustein = new BT_DruckInfo("BT004A001", zeilenWert) { VariantenNrInReport = 41, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            }
            else
            {
                baustein = new BT_DruckInfo("BT004A000", zeilenWert) { VariantenNrInReport = 40, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
            }

            rueckgabe.Add(baustein);

            zeilenWert = new List<BT_DruckVarWert>();
            zeilenWert.Add(new BT_DruckVarWert("geburtsdatum", person.Geburtsdatum_Datum));
            zeilenWert.Add(new BT_DruckVarWert("geschlecht", BT_EnumToString.Geschlecht(person.Geschlecht)));

            baustein = new BT_DruckInfo("BT005A000", zeilenWert) { VariantenNrInReport = 50, Abstand = BT_BausteinAbstand.nach, AnGruppeAnhaengen = true };
            rueckgabe.Add(baustein);

            // Gruppe BT006
            if (person.Berufstaetigkeit != null)
            {
                // Occupation block only when occupation data exists; otherwise the group ends at
                // BT005 or BT007.
                zeilenWert = new List<BT_DruckVarWert>();
                zeilenWert.Add(new BT_DruckVarWert("beruf", person.GetKVBeruf()));

                string stellung = BT_EnumToString.StellungImBeruf_NachBipro(person.Berufstaetigkeit.StellungImBeruf);
                // Only police officers (Polizist_51) who are trainees get " in Ausbildung"
                // appended, and only to a non-blank position text.
                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && person.IstAzubi() && !string.IsNullOrWhiteSpace(stellung))
                {
                    stellung = stellung + " in Ausbildung";
                }

                zeilenWert.Add(new BT_DruckVarWert("stellung", stellung));
                baustein = new BT_DruckInfo("BT006A000", zeilenWert) { VariantenNrInReport = 60, Abstand = BT_BausteinAbstand.nach, AnGruppeAnhaengen = true };
                rueckgabe.Add(baustein);
            }

            // Gruppe BT007
            if (istBeihilfe)
            {
                zeilenWert = new List<BT_DruckVarWert>();
                // Federal state derived from the person; a null text prints empty.
                zeilenWert.Add(new BT_DruckVarWert("bundesland", GetBundeslandText(Bundesland(person)) ?? string.Empty));

                baustein = new BT_DruckInfo("BT007A000", zeilenWert) { VariantenNrInReport = 70, Abstand = BT_BausteinAbstand.nach, AnGruppeAnhaengen = true };
                rueckgabe.Add(baustein);
            }

            // Letzter Baustein in Gruppe
            baustein.LetzterBausteinInGruppe = true;

            return rueckgabe;
        }
    }
}
