/*
 * Transfers the values a form has reported into the health-insurance data of the current process;
 * the values arrive as a tree of BT_ErfassungsfeldInfo entries, each with a key and child entries.
 * SetWert works in two phases. First, each entry is dispatched by its key to tab, person, product,
 * tariff or application handlers, and several of these call SetWert again on child entries.
 * Second, the calculator group's children (or the whole list) go to a shared BT_BasisOF and are
 * scanned for address, agent, analysis, offer-output and closing groups. In the tariff groups,
 * care day rates PTF1 to PTF3 are written, and a nonzero sum below a minimum adds an error and
 * raises stage 3.
 */
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using System;
using System.Collections.Generic;
using System.Linq;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    /// <summary>
    /// In diesem Objekt werden alle Daten, die am Schnittstellenobjekt gesetzt wurden, in die entsprechenden KV-spezifischen Eigenschaften im Geschäftsvorgang eingetragen.
    /// </summary>
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// Die am Schnittstellenobjekt gesetzten Werte (Erfassungsfeld-Infos) werden in die BiPRO-Daten geschrieben.
        /// (Also die Werte, die die Oberfläche geändert hat)
        /// </summary>
        /// <param name="_erfassungInfos">Liste der aus der Oberfläche zu lesenden Daten.</param>
        /// <exception cref="BT_Exception">Wenn zu einer Beratungsperson kein Datenpaar mit PartnerID gefunden wird.</exception>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Both a null list and an empty one end the call before any state is touched. Because
            // the method calls itself on child lists, an entry without children stops the
            // recursion here.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) { return; }

            // Customer and partner are looked up once per call and shared by all cases below. Each
            // recursive call creates its own BT_BasisOF on the same Daten and user.
            BT_Person kunde = getKunde();
            BT_Person partner = getPartner();
            BT_BasisOF basisOF = new BT_BasisOF(Daten, AktuellerBenutzer);

            // Every entry is handled in list order. SetElternKindBeziehung runs on each one before
            // its key is inspected, including entries whose key falls through to the default case.
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                string efiSchluessel = efi.Schluessel;
                switch (efiSchluessel)
                {
                    //Tabseiten benennen wie Klassen!:
                    case "Allgemein":
                        SetWertTabAllgemein(efi);
                        break;
                    case "Personen":
                        SetPersonenErfassungsfelder(efi.KindInfos);
                        break;
                    case "Produkt":
                    case "AngebotAngebotPlus":
                        // Outside AngebotPlus, the search covers the whole list passed to this
                        // call, not only this entry's children. A non-null result for
                        // ButtonWeitereEingaben switches the calculation mode to consultation
                        // simulation.
                        if (!TAA.IstAngebotPlus())
                        {
                            if (BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_erfassungInfos, "ButtonWeitereEingaben") != null)
                            {
                                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Beratungssimulation;
                                //Im Zuge einer Beratungssimulation werden die Pflegeversicherungen auf die PFT-Mindesttagessätze gesetzt. Trotzdem sind diese noch in der Stauversion0 enthalten. Damit werden diese ohne Rückfrage aufgenommen.
                                //Deshalb beim Betätigen des Simulationsbuttons die Pflegeversicherung auf JA setzen.
                                foreach (BT_Person item in PartnerListe.OfType<BT_Person>())
                                {
                                    SetTarifGesetztFuerPerson("PflegeVersicherungAbschliessenJN", item.PartnerID, true);
                                }
                            }
                        }
                        // Only the first updated child is followed. For children A (not updated),
                        // B (updated) and C (updated), only B is processed in this case and C is
                        // ignored.
                        BT_ErfassungsfeldInfo x_efiRech = efi.KindInfos.Where(ba => ba.IstAktualisiert()).FirstOrDefault();
                        if (x_efiRech == null)
                        {
                            // With no updated child, the entry itself takes the child's place, so
                            // its own children receive person fields and are dispatched.
                            x_efiRech = efi;
                        }
                        SetPersonenErfassungsfelder(x_efiRech.KindInfos);
                        // An updated child is dispatched again through this method by its own key,
                        // and after that its children are dispatched one level down. Persons are
                        // set first, so the product and tariff handlers find them. The entry itself
                        // (no updated child) is not dispatched again: that would repeat this case
                        // without end.
                        if (x_efiRech != efi)
                            this.SetWert(new List<BT_ErfassungsfeldInfo>() { x_efiRech });
                        SetWert(x_efiRech.KindInfos);
                        break;
                    case "Rechner":
                    case "Kompakt":
                    case "Angebot":
                        // These container tabs need no child selection: person fields are read
                        // from all children first, then every child is dispatched recursively by
                        // its own key.
                        SetPersonenErfassungsfelder(efi.KindInfos);
                        SetWert(efi.KindInfos);
                        break;
                    case "ExpanderModulUeberschrift":
                        foreach (var x_efi in efi.KindInfos)
                        {
                            // Each child is written into the customer's product object, fetched
                            // fresh for every child, before its person fields are handled.
                            this.SetWertProduktObj(x_efi, KrankenProdukt(kunde));
                            if (x_efi.Schluessel == "GruppeTarifA")
                            {
                                // For a GruppeTarifA child, person fields are read from the
                                // expander's own child list, the same list this loop walks. Any
                                // other child has its person fields read two levels down, from
                                // each grandchild's children.
                                SetPersonenErfassungsfelder(efi.KindInfos);
                            }
                            else
                            {
                                foreach (BT_ErfassungsfeldInfo efiKind in x_efi.KindInfos)
                                {
                                    SetPersonenErfassungsfelder(efiKind.KindInfos);
                                }
                            }
                        }
                        break;
                    case "Ausgabe":
                        // This passes the whole list given to this call, not just this entry's
                        // children. When no GruppeRechner entry exists, the same list reaches
                        // basisOF.SetWert again after the loop.
                        basisOF.SetWert(_erfassungInfos);

                        foreach (BT_ErfassungsfeldInfo efiKind in efi.KindInfos)
                        {
                            // Each child of the output tab is written against TAA, one child at a
                            // time.
                            SetWertAngebot(efiKind, TAA);
                        }//foreach efiKind
                        break;
                    case "Antrag"://Träger-Schnittstelle
                    case "Gesundheit":
                    case "Abschluss":
                        // All three tabs hand their complete child list to SetWertAntrag in a
                        // single call.
                        SetWertAntrag(efi.KindInfos);
                        break;
                    case "GruppeTarif":
                    case "GruppeTarifA":
                        //Die Personen müssen in der richtigen Reihenfolge durchnummeriert werden, deshalb muss der gleiche Algorithmus
                        //wie beim Erstellen der Oberfläche zum Einsatz kommen.
                        int partnerNr = 0;
                        // The variable starts as the customer's product but is reassigned in the
                        // partner and child branches. Later sibling entries in this loop therefore
                        // see the last assigned product. For example, a
                        // GruppeManuelleRisikozuschlaege entry after GruppeTarifPartner receives
                        // the partner's product.
                        BT_KrankenProdukt krankenProdukt = KrankenProdukt(kunde);
                        foreach (BT_ErfassungsfeldInfo efi_Variable in efi.KindInfos)
                        {
                            // SetWertProduktObj always gets a freshly fetched customer product,
                            // independent of the krankenProdukt variable.
                            this.SetWertProduktObj(efi_Variable, KrankenProdukt(kunde));
                            switch (efi_Variable.Schluessel)
                            {
                                case "GruppeTarifKunde":
                                case "GruppeTarifKundeA":
                                    foreach (BT_ErfassungsfeldInfo efiKind in efi_Variable.KindInfos)
                                    {
                                        //Pflegetagegeld (nur mehr PTF) verarbeiten
                                        if (krankenProdukt != null)
                                        {
                                            switch (efiKind.Schluessel)
                                            {
                                                case "GruppePflegeversicherung":
                                                    int? p1;
                                                    int? p2;
                                                    int? p3;
                                                    // Stored rates are read first and default to 0 when
                                                    // a stage has no day rate. A field present in the
                                                    // group then replaces the value for its stage.
                                                    p1 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1);
                                                    p1 = p1.HasValue ? p1.Value : 0;
                                                    p2 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2);
                                                    p2 = p2.HasValue ? p2.Value : 0;
                                                    p3 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3);
                                                    p3 = p3.HasValue ? p3.Value : 0;
                                                    //Alt Stufe 15 ersetzt durch PTF
                                                    foreach (BT_ErfassungsfeldInfo efiPflege in efiKind.KindInfos)
                                                    {
                                                        if (efiPflege.Schluessel == "PflegeTagegeldPTFWert1")
                                                        {
                                                            p1 = efiPflege.WertZahl();
                                                            p1 = p1.HasValue ? p1.Value : 0;
                                                            // The raw nullable number is passed on, so an empty
                                                            // field hands null to SetzeOderLoescheTagegeld while
                                                            // the local copy becomes 0.
                                                            krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                        }
                                                        if (efiPflege.Schluessel == "PflegeTagegeldPTFWert2")
                                                        {
                                                            p2 = efiPflege.WertZahl();
                                                            p2 = p2.HasValue ? p2.Value : 0;
                                                            krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                        }
                                                        if (efiPflege.Schluessel == "PflegeTagegeldPTFWert3")
                                                        {
                                                            p3 = efiPflege.WertZahl();
                                                            p3 = p3.HasValue ? p3.Value : 0;
                                                            krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                        }
                                                    }
                                                    break;
                                                case "GruppeKrankenkassenwechsel":
                                                    foreach (BT_ErfassungsfeldInfo efiKrankenkassenwechsel in efiKind.KindInfos)
                                                    {
                                                        // Fields for a change of health insurer are person
                                                        // data, so they are written to the customer rather
                                                        // than to the product.
                                                        SetWertPerson(efiKrankenkassenwechsel, kunde);
                                                    }
                                                    break;
                                                case "GruppeManuelleRisikozuschlaege":
                                                    SetWertManuelleRisikozuschlaege(efiKind, krankenProdukt);
                                                    break;
                                                default:
                                                    break;
                                            }
                                            // Every grandchild, including the care and
                                            // insurer-change groups, also goes to SetWertProdukt
                                            // after its specific handling. This happens only when
                                            // a customer product exists.
                                            SetWertProdukt(efiKind, krankenProdukt);
                                        }
                                    }//foreach efiKind
                                    break;
                                case "GruppePflegeversicherung":
                                    // Without a customer product, the group is skipped entirely:
                                    // no rate is written and no minimum check runs.
                                    if (krankenProdukt == null) { break; }
                                    // The sum starts from the stored rates, so a stage without a
                                    // field in this group still counts. Example: stored PTF2 is 20
                                    // and only a PTF1 field of 10 arrives; the sum is 10 + 20 + 0
                                    // = 30.
                                    int alle1 = (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).Value : 0);
                                    int alle2 = (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).Value : 0);
                                    int alle3 = (krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).Value : 0);
                                    foreach (BT_ErfassungsfeldInfo efiLo in efi_Variable.KindInfos)
                                    {
                                        if (efiLo.Schluessel == "PflegeTagegeldPTFWert1")
                                        {
                                            // An empty field counts as 0 in the sum and is passed
                                            // as null to SetzeOderLoescheTagegeld.
                                            alle1 = efiLo.WertZahl().HasValue ? efiLo.WertZahl().Value : 0;
                                            krankenProdukt.SetzeOderLoescheTagegeld(efiLo.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                        }
                                        if (efiLo.Schluessel == "PflegeTagegeldPTFWert2")
                                        {
                                            alle2 = efiLo.WertZahl().HasValue ? efiLo.WertZahl().Value : 0;
                                            krankenProdukt.SetzeOderLoescheTagegeld(efiLo.WertZahl(), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                        }
                                        if (efiLo.Schluessel == "PflegeTagegeldPTFWert3")
                                        {
                                            alle3 = efiLo.WertZahl().HasValue ? efiLo.WertZahl().Value : 0;
                                            krankenProdukt.SetzeOderLoescheTagegeld(efiLo.WertZahl(), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                        }
                                    }

                                    // A total of 0 means no care cover was chosen and passes
                                    // without a message. Any other total below the minimum raises
                                    // an error and tops up stage 3 so the sum reaches exactly the
                                    // minimum. Example, supposing a minimum of 50: PTF1 10, PTF2 15,
                                    // PTF3 5 gives a sum of 30, so PTF3 becomes 50 - (10 + 15) = 25.
                                    if (alle1 + alle2 + alle3 < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && alle1 + alle2 + alle3 != 0)
                                    {
                                        // The message is formatted with the minimum and followed
                                        // by the adjustment hint on a new line. It is recorded as
                                        // an error, but processing of the remaining entries
                                        // continues.
                                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.NONE, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));
                                        SetzeOderLoescheTarifUndTagegeld(krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, ((BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) - (alle1 + alle2)));
                                    }
                                    break;
                                case "GruppeKrankenkassenwechsel":
                                    foreach (BT_ErfassungsfeldInfo efiKrankenkassenwechsel in efi_Variable.KindInfos)
                                    {
                                        SetWertPerson(efiKrankenkassenwechsel, kunde);
                                    }
                                    break;
                                case "GruppeManuelleRisikozuschlaege":
                                    SetWertManuelleRisikozuschlaege(efi_Variable, krankenProdukt);
                                    break;
                                case "GruppeTarifPartner":
                                case "GruppeTarifPartnerA":
                                    // From here on, the partner's product is used. When none is
                                    // found, the care check is skipped, but SetWertProdukt and the
                                    // switch below still run for every grandchild, unlike the
                                    // customer branch, which skips all handling in that case.
                                    krankenProdukt = KrankenProdukt(partner);
                                    foreach (BT_ErfassungsfeldInfo efiKind in efi_Variable.KindInfos)
                                    {
                                        //Pflegetagegeld (nur mehr PTF) verarbeiten
                                        if ((krankenProdukt != null) && efiKind.Schluessel == "GruppePflegeversicherung")
                                        {
                                            // Same rule as for the customer group: stored rates
                                            // are defaults, fields override them, and a nonzero
                                            // sum below the minimum triggers the error and the
                                            // stage 3 top-up.
                                            int p1 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).Value : 0;
                                            int p2 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).Value : 0;
                                            int p3 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).Value : 0;

                                            foreach (var efiPflege in efiKind.KindInfos)
                                            {
                                                if (efiPflege.Schluessel == "PflegeTagegeldPTFWert1")
                                                {
                                                    p1 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                    krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                }
                                                if (efiPflege.Schluessel == "PflegeTagegeldPTFWert2")
                                                {
                                                    p2 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                    krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                }
                                                if (efiPflege.Schluessel == "PflegeTagegeldPTFWert3")
                                                {
                                                    p3 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                    krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                }
                                            }
                                            // A sum of exactly 0 passes without a message, because
                                            // it means no care day rate is set for the partner at
                                            // all.
                                            if (p1 + p2 + p3 < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && p1 + p2 + p3 != 0)
                                            {
                                                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.NONE, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));
                                                SetzeOderLoescheTarifUndTagegeld(krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, ((BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) - (p1 + p2)));
                                            }
                                        }

                                        // SetWertProdukt runs before the person and surcharge
                                        // handlers for every grandchild, including the care group
                                        // just processed.
                                        SetWertProdukt(efiKind, krankenProdukt);
                                        switch (efiKind.Schluessel)
                                        {
                                            case "GruppeKrankenkassenwechsel":
                                                foreach (BT_ErfassungsfeldInfo _efiKrankenkassenwechsel in efiKind.KindInfos)
                                                {
                                                    // Fields for an insurer change under the partner
                                                    // group go to the partner, not the customer.
                                                    SetWertPerson(_efiKrankenkassenwechsel, partner);
                                                }
                                                break;
                                            case "GruppeManuelleRisikozuschlaege":
                                                SetWertManuelleRisikozuschlaege(efiKind, krankenProdukt);
                                                break;
                                            default:
                                                break;
                                        }
                                    }//foreach efiKind
                                    break;
                                default:
                                    break;
                            }//switch efi_Variable.Schluessel

                            // The check is case-sensitive and runs after the switch. None of the
                            // switch keys above contains "kind", so such entries reached the
                            // default case first.
                            if (efi_Variable.Schluessel.Contains("kind"))
                            {
                                string kindID = efi_Variable.GetDatenPaarWertZuSchluessel(BT_KrankenOF.BT_DatenPaarEnum.PartnerID.ToString());
                                // A PartnerID data pair takes precedence. If it is empty, the
                                // child is chosen by position, so the third child group without an
                                // ID uses GetKind(kunde, 2). If an ID is given but matches no
                                // person, kind is null.
                                BT_Person kind = (string.IsNullOrEmpty(kindID) ? GetKind(kunde, partnerNr) : PersonenListe.FirstOrDefault(k => k.PartnerID == kindID));

                                foreach (BT_ErfassungsfeldInfo efiKind in efi_Variable.KindInfos)
                                {
                                    // The child's product is fetched again for each grandchild and
                                    // stays in krankenProdukt for later sibling entries.
                                    krankenProdukt = KrankenProdukt(kind);


                                    if (krankenProdukt != null && efiKind.Schluessel == "GruppePflegeversicherung")
                                    {
                                        int p1 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1).Value : 0;
                                        int p2 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2).Value : 0;
                                        int p3 = krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).HasValue ? krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3).Value : 0;
                                        foreach (var efiPflege in efiKind.KindInfos)
                                        {
                                            if (efiPflege.Schluessel == "PflegeTagegeldPTFWert1")
                                            {
                                                p1 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                            }
                                            if (efiPflege.Schluessel == "PflegeTagegeldPTFWert2")
                                            {
                                                p2 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                            }
                                            if (efiPflege.Schluessel == "PflegeTagegeldPTFWert3")
                                            {
                                                p3 = efiPflege.WertZahl().HasValue ? efiPflege.WertZahl().Value : 0;
                                                krankenProdukt.SetzeOderLoescheTagegeld(efiPflege.WertZahl(), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                            }
                                        }
                                        // Same minimum rule as for customer and partner, applied
                                        // to this child's product and reported with the same error
                                        // text.
                                        if (p1 + p2 + p3 < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && p1 + p2 + p3 != 0)
                                        {
                                            MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.NONE, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));
                                            SetzeOderLoescheTarifUndTagegeld(krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, ((BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) - (p1 + p2)));
                                        }
                                    }

                                    SetWertProdukt(efiKind, krankenProdukt);
                                    switch (efiKind.Schluessel)
                                    {
                                        case "GruppeKrankenkassenwechsel":
                                            foreach (BT_ErfassungsfeldInfo efiKrankenkassenwechsel in efiKind.KindInfos)
                                            {
                                                // Fields for an insurer change under a child group
                                                // are written to that child.
                                                SetWertPerson(efiKrankenkassenwechsel, kind);
                                            }
                                            break;
                                        case "GruppeManuelleRisikozuschlaege":
                                            SetWertManuelleRisikozuschlaege(efiKind, krankenProdukt);
                                            break;
                                        default:
                                            break;
                                    }
                                }//foreach efiKind
                                // The increment comes after processing, so the first child group
                                // used index 0. It happens whether or not a PartnerID was found,
                                // which keeps the positions aligned with the form's order.
                                partnerNr++;
                            }
                        }//foreach 
                        break;
                    default:  //Gruppe
                        break;
                } // switch
            }//foreach _erfassungInfos

            List<BT_ErfassungsfeldInfo> kindInfos;
            // Only the first entry in GruppeRechner counts; its children replace the list for the
            // rest of the method.
            BT_ErfassungsfeldInfo efiGruppeRechner = _erfassungInfos.FirstOrDefault(efi => efi.IstInGruppe("GruppeRechner"));
            if (efiGruppeRechner != null)
            {
                kindInfos = efiGruppeRechner.KindInfos;
            }
            else
            {
                kindInfos = _erfassungInfos;
            }
            // The basis handler receives these entries after all key dispatching above has
            // finished.
            basisOF.SetWert(kindInfos);

            // The analysis handler is created at the first analysis group of this call and reused
            // for any later one.
            BT_AnalyseOF analyseOF = null;


            foreach (BT_ErfassungsfeldInfo efiGruppeAngebotsausgabe in kindInfos)
            {
                #region Persönliche Daten / Vermittlerdaten


                // The groups form an if/else chain, so each entry is handled only by the first
                // group it belongs to.
                if (efiGruppeAngebotsausgabe.IstInGruppe("GruppeAnschrift"))
                {
                    basisOF.SetWert(efiGruppeAngebotsausgabe.KindInfos);
                    foreach (BT_ErfassungsfeldInfo efi2 in efiGruppeAngebotsausgabe.KindInfos)
                    {
                        if (efi2.Schluessel == "GruppeNameVornamePartner")
                        {
                            foreach (BT_ErfassungsfeldInfo efiPartner in efi2.KindInfos)
                            {
                                // The partner is looked up again for every field of the partner's
                                // name group.
                                BT_Person partner1 = getPartner();
                                SetWertPersonObj(efiPartner, partner1);
                            }
                        }
                        // The child list is rebuilt for each address entry in PersonenListe order;
                        // Daten is passed with an as-cast to BT_Antrag.
                        var personen = PersonenListe.Where(p => p.IstKind(Daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag)).ToList();
                        int anzahlKinder = personen.Count();
                        for (int i = 0; i < anzahlKinder; i++)
                        {
                            // Key suffixes are 1-based. GruppeNameVornameKind2 maps to
                            // personen[1], and a suffix above the number of children matches no
                            // entry.
                            if (efi2.Schluessel == "GruppeNameVornameKind" + (i + 1))
                            {
                                foreach (BT_ErfassungsfeldInfo efiKind in efi2.KindInfos)
                                {
                                    SetWertPersonObj(efiKind, personen[i]);
                                }
                            }
                        }
                    }//foreach

                }
                else if (efiGruppeAngebotsausgabe.IstInGruppe("GruppeVermittler"))
                {
                    //Vermittler und Standort wird neu gesetzt.
                    BT_VermittlerBL.SetWertVermittler(basisOF, efiGruppeAngebotsausgabe);
                }
                #endregion Persönliche Daten / Vermittlerdaten




                else if (efiGruppeAngebotsausgabe.IstInGruppe("GruppeAnalyse")) //A3 -
                {
                    if (analyseOF == null)
                    {
                        #region Antrag übernehmen
                        // The module name read before BT_AnalyseOF is constructed decides the
                        // branch. For MAAG that same name is written back and person fields are
                        // read from the group; any other name is replaced by Kranken.
                        string modulname = Daten.Modulname;
                        analyseOF = new BT_AnalyseOF(Daten);
                        if (modulname == Modul.MAAG.ToString())
                        {
                            Daten.Modulname = modulname;
                            SetPersonenErfassungsfelder(efiGruppeAngebotsausgabe.KindInfos);
                        }
                        else { Daten.Modulname = Modul.Kranken.ToString(); }
                        #endregion Antrag übernehmen

                    }

                    #region Vergleich ohne Fremdangebot? (gekapselt)

                    // This runs for every analysis group in the list, not only the first.
                    LoescheUeberfluessigePersonen();
                    #endregion Vergleich ohne Fremdangebot? (gekapselt)


                    // The analysis handler receives all children of the group before they are
                    // examined one by one below.
                    analyseOF.SetWert(efiGruppeAngebotsausgabe.KindInfos);

                    foreach (BT_ErfassungsfeldInfo efiAktuellerVertrag in efiGruppeAngebotsausgabe.KindInfos)
                    {
                        // GruppeDerzeitigeKV takes no action in this loop. Because it is matched
                        // here, it never reaches the final branch that requires the partner data
                        // pair.
                        if (efiAktuellerVertrag.Schluessel == "GruppeDerzeitigeKV")
                        {
                        }
                        else if (efiAktuellerVertrag.IstInGruppe("GruppeZusatzfragen"))
                        {
                            foreach (BT_ErfassungsfeldInfo efiZusatzfragen in efiAktuellerVertrag.KindInfos)
                            {
                                // Each additional-question entry is written through the shared
                                // basis handler, one entry at a time.
                                BT_ZusatzfragenOF.SetWertZusatzfragen(basisOF, efiZusatzfragen);
                            }
                        }
                        else if (efiAktuellerVertrag.Schluessel == "UeberschriftWeitereThemenbereiche")
                        {
                            // The further-topics section is always attributed to the policyholder,
                            // identified by VN_ID.
                            SetWertBeratungPerson(efiAktuellerVertrag.KindInfos, VN_ID);
                        }
                        else
                        {
                            var itemVsNaaT = efiAktuellerVertrag.DatenPaare.Where(d => d.Schluessel == "SelectIndexVersicherungsnehmerAnspracheTEIL").FirstOrDefault();
                            // Every remaining child must carry this data pair, and its value is
                            // used as the partner ID. A missing pair throws and ends the whole
                            // call, so entries after it are not written.
                            if (itemVsNaaT == null) { throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception, BT_ST_Meldung.NONE, "Datenpaar mit PartnerID nicht gefunden.")); }
                            var vsPartnerID = itemVsNaaT.Wert;
                            SetWertBeratungPerson(efiAktuellerVertrag.KindInfos, vsPartnerID);
                        }
                    }
                }
                else if (efiGruppeAngebotsausgabe.IstInGruppe("GruppeAngebotsausgabe"))
                {
                    foreach (BT_ErfassungsfeldInfo efiAngebotsausgabe in efiGruppeAngebotsausgabe.KindInfos)
                    {
                        // Each child of the offer-output group selects pages through
                        // SetWertFuerSeitenauswahl.
                        SetWertFuerSeitenauswahl(efiAngebotsausgabe);
                    }
                }
                else if (efiGruppeAngebotsausgabe.IstInGruppe("GruppeAbschluss") || efiGruppeAngebotsausgabe.Schluessel == "Abschluss")
                {
                    foreach (BT_ErfassungsfeldInfo efiAbschluss in efiGruppeAngebotsausgabe.KindInfos)
                    {
                        if (efiAbschluss.Schluessel == "GruppeAbschluss")
                        {
                            foreach (BT_ErfassungsfeldInfo efiAnzahl in efiAbschluss.KindInfos)
                            {
                                //Tags prüfen
                                if (!m_wechselAntrag
                                   && !efiAnzahl.IstAktualisiert()
                                   && !efiAnzahl.KindInfos.Any(kind => kind.Typ == BT_Typ.DetailTabelle))
                                {
                                    continue;
                                }
                                // The request list is cleared before each processed entry.
                                // Whatever it holds at that point is removed, including requests
                                // added for an earlier entry in this loop.
                                Daten.Dokumentanforderung.Clear();
                                SetWertFuerSeitenauswahl(efiAnzahl);
                            }
                        }
                    }
                }
            }
        }//SetWert
    }//class BT_VollZusatzOF
}
