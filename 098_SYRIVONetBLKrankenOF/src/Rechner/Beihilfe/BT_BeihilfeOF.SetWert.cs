/*
 * Applies a tree of entry-field infos from the input screen to the persons, health products and
 * offer object of a beihilfe offer calculator. SetWert walks the top-level groups and dispatches
 * each one by its key to a handler: general, person, product, output, tariff or application. A
 * product group whose first child is a header triggers a nested SetWert pass. Inside the tariff
 * groups, each insured person's care daily allowances are read, written back and topped up to a
 * minimum when their sum is too low. After that, the product fields and beihilfe rates are set.
 * The overridden SetWertPerson and SetWertFuerKind assign children to a parent and map insurance
 * status before passing fields on to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
	public partial class BT_BeihilfeOF : BT_KrankenOF
	{
        /// <summary>
        /// Entry point for one batch of infos. It calls itself again for the children of a product
        /// header group, so the same dispatch serves both the top level and that nested level.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // A null or empty list ends the call at once. This also ends the nested call from the
            // product case when the header group has no children.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            // The three persons are looked up once and reused for every group in the loop. Any of
            // them may be null; the care allowance blocks below run only when KrankenProdukt
            // returns a product.
            BT_Person kunde = getKunde();
            BT_Person partner = getPartner();
            BT_Person minderjAnwaerter = getMinderjAnwaerter();

            // Groups are handled in list order, so a later group sees changes made by an earlier
            // one, such as the calculation mode set on TAA in a product group.
            foreach (BT_ErfassungsfeldInfo info in _erfassungInfos)
            {
                // Every top-level info goes through SetElternKindBeziehung before its key is
                // examined, so each handler below works on the info as that call leaves it.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(info);

                // The comparison is exact and case-sensitive. Keys not listed here fall through
                // the switch and are ignored.
                switch (info.Schluessel)
                {
                    case "Allgemein":
                        SetWertTabAllgemein(info);
                        break;

                    case "Personen":
                        // The tariff branches of this call use the persons fetched before the
                        // loop, not fresh lookups made after this group has been applied.
                        SetPersonenErfassungsfelder(info.KindInfos);
                        break;
                    case "Produkt":
                    case "AngebotAngebotPlus":

                        // Switches to the offer-plus mode only when no offer-plus is active
                        // and a "ButtonWeitereEingaben" field is found anywhere in the full input
                        // list, not just in this group.
                        if (!TAA.IstAngebotPlus() && BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_erfassungInfos, "ButtonWeitereEingaben", false) != null)
                        {
                            // TAA's mode is changed before the nested pass below, so that pass and
                            // all later groups of this batch already see the expert mode.
                            TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                        }
                        // Only the first child is checked. When it is an expander header, its
                        // children hold the actual person and tariff groups.
                        if (info.KindInfos != null && info.KindInfos.Count > 0 &&
                            info.KindInfos[0].Schluessel == "ExpanderModulUeberschrift")
                        {
                            SetPersonenErfassungsfelder(info.KindInfos[0].KindInfos);
                            // The header's children are used twice: first as person fields, then
                            // through a full nested SetWert, which dispatches the tariff and other
                            // groups under the header with the same switch.
                            SetWert(info.KindInfos[0].KindInfos);
                        }

                        break;

                    case "Ausgabe":
                        // A separate BT_BasisOF on the same Daten and user receives the whole
                        // input list, not just this group, so it sees every group of the batch
                        // before the offer values below are set.
                        BT_BasisOF basisSetter = new BT_BasisOF(this.Daten, this.AktuellerBenutzer);
                        basisSetter.SetWert(_erfassungInfos);

                        // This loop requires KindInfos to be set, whereas the product case checks
                        // for null first. Each direct child of the output group is applied to the
                        // offer object TAA.
                        foreach (BT_ErfassungsfeldInfo gruppeInfo in info.KindInfos)
                        {
                            SetWertAngebot(gruppeInfo, TAA);
                        }

                        break;

                    case "GruppeTarif":
                    case "GruppeTarifA":
                          // Tarifgruppe Kunde
                          foreach (BT_ErfassungsfeldInfo gruppeInfo in info.KindInfos)
                          {
                                // Every tariff subgroup, including the partner, minor and child
                                // groups, is first applied to the customer's product. The
                                // person-specific handling follows in the switch.
                                SetWertProduktObj(gruppeInfo, KrankenProdukt(kunde));

                                // Keys with and without the trailing A are handled alike. A
                                // subgroup that matches none of these cases still reaches the
                                // child check further down.
                                switch (gruppeInfo.Schluessel)
                                {

                                case "GruppeVN":
                                case "GruppeVNA":
                                case "GruppeTarifKunde":
                                case "GruppeTarifKundeA":
                                    // Versicherte Person

                                    // Summe aus den alten Tagegeldern ermitteln, damit diese nach dem aktualisieren nicht verloren geht
                                    // falls durch neue Werte die geltende Summe unterschritten wird
                                    foreach (BT_ErfassungsfeldInfo gruppeVNInfo in gruppeInfo.KindInfos)
                                    {
                                        // The product is fetched anew for each subgroup rather
                                        // than once before the loop, so each subgroup works on
                                        // whatever product the customer holds at that moment.
                                        BT_KrankenProdukt produkt = KrankenProdukt(kunde);
                                        if (produkt != null && gruppeVNInfo.Schluessel == "GruppePflegeversicherung")
                                        {
                                            // Starting values come from the stored product, so a
                                            // level whose field is missing from the input still
                                            // counts in the sum with its stored allowance. A level
                                            // with no stored allowance counts as 0.
                                            int tagegeldwert1 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                                            int tagegeldwert2 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                                            int tagegeldwert3 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                                            foreach (BT_ErfassungsfeldInfo tzInfo in gruppeVNInfo.KindInfos)
                                            {
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert1")
                                                {
                                                    // A field that is present but holds no number counts
                                                    // as 0 in the sum. The raw nullable value, possibly
                                                    // null, is what gets written to the product for that
                                                    // level.
                                                    tagegeldwert1 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert2")
                                                {
                                                    tagegeldwert2 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert3")
                                                {
                                                    tagegeldwert3 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                }
                                            }

                                            // Pflegehöchsttagessatz muss >= Mindesttagegeld sein
                                            if ((tagegeldwert1 + tagegeldwert2 + tagegeldwert3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 &&
                                                (tagegeldwert1 + tagegeldwert2 + tagegeldwert3) != 0)
                                            {
                                                // A sum of zero skips this block, so clearing all
                                                // three levels raises no error. Any positive sum
                                                // below MinAbsicherungPTFStufe3 adds an error
                                                // message with that minimum formatted into it.
                                                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                    BT_ST_Meldungsart.Fehler,
                                                    BT_ST_Meldung.wird_ausgefuehrt,
                                                    String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));

                                                // PTF3 is overwritten to close the gap. Assuming a
                                                // minimum of 50 and inputs of 10, 20 and 5, the sum
                                                // of 35 is too low, so PTF3 becomes 50 - (10 + 20) =
                                                // 20 and the levels total exactly 50. The entered
                                                // PTF3 value is dropped.
                                                this.SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.PTF3,
                                                    BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (tagegeldwert1 + tagegeldwert2), 1, true);
                                            }
                                        }

                                        // Product fields are applied after the allowance
                                        // correction, for every subgroup including the care group
                                        // itself.
                                        SetWertProdukt(gruppeVNInfo, produkt);

                                        // Health insurer change fields belong to the person rather
                                        // than the product, so each one goes through this class's
                                        // SetWertPerson with the customer.
                                        if(gruppeVNInfo.Schluessel == "GruppeKrankenkassenwechsel")
                                        {
                                            foreach (BT_ErfassungsfeldInfo wechselInfo in gruppeVNInfo.KindInfos)
                                            {
                                                SetWertPerson(wechselInfo, kunde);
                                            }
                                        }
                                        else if(gruppeVNInfo.Schluessel == "GruppeManuelleRisikozuschlaege")
                                        {
                                            // Manual risk surcharges go through the static base
                                            // helper, after SetWertProdukt has already been given
                                            // the same group.
                                            BT_KrankenOF.SetWertManuelleRisikozuschlaege(gruppeVNInfo, produkt);
                                        }
                                    }

                                    // Beihilfe rates are set once, after all subgroups, so they
                                    // reflect the customer's product as the whole group leaves it.
                                    SetzeBeihilfesaetze(KrankenProdukt(kunde));

                                    break;


                                // The partner branch repeats the customer steps with the partner's
                                // person and product, including the same minimum correction for
                                // the care allowances.
                                case "GruppeTarifPartner":
                                case "GruppeTarifPartnerA":

                                    foreach (BT_ErfassungsfeldInfo gruppeVNInfo in gruppeInfo.KindInfos)
                                    {
                                        BT_KrankenProdukt produkt = KrankenProdukt(partner);
                                        if (produkt != null && gruppeVNInfo.Schluessel == "GruppePflegeversicherung")
                                        {
                                            int tagegeldwert1 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                                            int tagegeldwert2 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                                            int tagegeldwert3 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                                            foreach (BT_ErfassungsfeldInfo tzInfo in gruppeVNInfo.KindInfos)
                                            {
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert1")
                                                {
                                                    tagegeldwert1 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert2")
                                                {
                                                    tagegeldwert2 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert3")
                                                {
                                                    tagegeldwert3 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                }
                                            }

                                            // Pflegehöchsttagessatz muss >= Mindesttagegeld sein
                                            if ((tagegeldwert1 + tagegeldwert2 + tagegeldwert3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 &&
                                                (tagegeldwert1 + tagegeldwert2 + tagegeldwert3) != 0)
                                            {
                                                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                    BT_ST_Meldungsart.Fehler,
                                                    BT_ST_Meldung.wird_ausgefuehrt,
                                                    String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));

                                                this.SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.PTF3,
                                                    BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (tagegeldwert1 + tagegeldwert2), 1, true);
                                            }
                                        }

                                        SetWertProdukt(gruppeVNInfo, produkt);

                                        if (gruppeVNInfo.Schluessel == "GruppeKrankenkassenwechsel")
                                        {
                                            foreach (BT_ErfassungsfeldInfo wechselInfo in gruppeVNInfo.KindInfos)
                                            {
                                                SetWertPerson(wechselInfo, partner);
                                            }
                                        }
                                        else if (gruppeVNInfo.Schluessel == "GruppeManuelleRisikozuschlaege")
                                        {
                                            BT_KrankenOF.SetWertManuelleRisikozuschlaege(gruppeVNInfo, produkt);
                                        }
                                    }

                                    // As for the customer, the partner's beihilfe rates are set
                                    // only after all of the partner's subgroups have been applied.
                                    SetzeBeihilfesaetze(KrankenProdukt(partner));

                                    break;

                                // The minor applicant branch mirrors the customer and partner
                                // branches, using minderjAnwaerter for the product, the insurer
                                // change fields and the beihilfe rates.
                                case "GruppeTarifMinderjAnwaerter":
                                case "GruppeTarifMinderjAnwaerterA":
                                    foreach (BT_ErfassungsfeldInfo gruppeVNInfo in gruppeInfo.KindInfos)
                                    {
                                        BT_KrankenProdukt produkt = KrankenProdukt(minderjAnwaerter);
                                        if (produkt != null && gruppeVNInfo.Schluessel == "GruppePflegeversicherung")
                                        {
                                            int tagegeldwert1 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                                            int tagegeldwert2 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                                            int tagegeldwert3 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                                            foreach (BT_ErfassungsfeldInfo tzInfo in gruppeVNInfo.KindInfos)
                                            {
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert1")
                                                {
                                                    tagegeldwert1 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert2")
                                                {
                                                    tagegeldwert2 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                }
                                                if (tzInfo.Schluessel == "PflegeTagegeldPTFWert3")
                                                {
                                                    tagegeldwert3 = BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(tzInfo), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                }
                                            }

                                            // Pflegehöchsttagessatz muss >= Mindesttagegeld sein
                                            if ((tagegeldwert1 + tagegeldwert2 + tagegeldwert3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 &&
                                                (tagegeldwert1 + tagegeldwert2 + tagegeldwert3) != 0)
                                            {
                                                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                    BT_ST_Meldungsart.Fehler,
                                                    BT_ST_Meldung.wird_ausgefuehrt,
                                                    String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));

                                                this.SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.PTF3,
                                                    BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (tagegeldwert1 + tagegeldwert2), 1, true);
                                            }
                                        }

                                        SetWertProdukt(gruppeVNInfo, produkt);

                                        if (gruppeVNInfo.Schluessel == "GruppeKrankenkassenwechsel")
                                        {
                                            foreach (BT_ErfassungsfeldInfo wechselInfo in gruppeVNInfo.KindInfos)
                                            {
                                                SetWertPerson(wechselInfo, minderjAnwaerter);
                                            }
                                        }
                                        else if (gruppeVNInfo.Schluessel == "GruppeManuelleRisikozuschlaege")
                                        {
                                            BT_KrankenOF.SetWertManuelleRisikozuschlaege(gruppeVNInfo, produkt);
                                        }
                                    }

                                    // The minor applicant's rates likewise follow all of that
                                    // person's subgroups.
                                    SetzeBeihilfesaetze(KrankenProdukt(minderjAnwaerter));

                                    break;

                                }

                                // Sonderfall Kinder
                                if (gruppeInfo.Schluessel.Contains("kind"))
                                {
                                    // A key beginning with "kindA" loses every "kindA", and any
                                    // other key loses every "kind", so "kindA_12" gives "_12". The
                                    // lookup below drops the first character and takes the first
                                    // person whose PartnerID starts with "12" and who has a
                                    // Kind_03 relationship. The key needs at least one character
                                    // after the marker, or Substring throws. Only a lowercase
                                    // "kind" enters this block, so "GruppeKinder" does not.
                                    string kindName = gruppeInfo.Schluessel.Replace(gruppeInfo.Schluessel.StartsWith("kindA") ? "kindA" : "kind", string.Empty);

                                    // alle versicherbaren Kinder des Kunden
                                    BT_Person kind = this.PersonenListe.FirstOrDefault(_pers => _pers.PartnerID.StartsWith(kindName.Substring(1)) 
                                        && _pers.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03));

                                    // im Stadt "lowBind" wird das Kind Partner des Kunden
                                    if (this.HoleKrankenProdukt(this.getKunde()) == null && this.HoleKrankenProdukt(this.getPartner()) == null && AnzahlKinder == 1)
                                    {
                                        // Here two leading characters are dropped instead of one,
                                        // so "_12" searches for PartnerIDs starting with "2". If
                                        // nobody matches, kind becomes null.
                                        kind = this.PersonenListe.FirstOrDefault(_pers => _pers.PartnerID.StartsWith(kindName.Substring(2))
                                        && _pers.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03));
                                    }

                                    // Unlike the adult branches, child subgroups get no health
                                    // insurer change handling. Only the care allowances, product
                                    // fields and manual surcharges are applied.
                                    foreach (BT_ErfassungsfeldInfo gruppeKindInfo in gruppeInfo.KindInfos)
                                    {
                                        BT_KrankenProdukt produkt = KrankenProdukt(kind);

                                        if (produkt != null && gruppeKindInfo.Schluessel == "GruppePflegeversicherung")
                                        {
                                            int tagegeldwert1 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0; ;
                                            int tagegeldwert2 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0; ;
                                            int tagegeldwert3 = produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0; ;

                                            foreach (BT_ErfassungsfeldInfo fsInfo in gruppeKindInfo.KindInfos)
                                            {
                                                if (fsInfo.Schluessel == "PflegeTagegeldPTFWert1")
                                                {
                                                    tagegeldwert1 = BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo), BT_Tarif.KV_TARIFE.PTF1.ToString());
                                                }
                                                if (fsInfo.Schluessel == "PflegeTagegeldPTFWert2")
                                                {
                                                    tagegeldwert2 = BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo), BT_Tarif.KV_TARIFE.PTF2.ToString());
                                                }
                                                if (fsInfo.Schluessel == "PflegeTagegeldPTFWert3")
                                                {
                                                    tagegeldwert3 = BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo) ?? 0;
                                                    produkt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(fsInfo), BT_Tarif.KV_TARIFE.PTF3.ToString());
                                                }
                                            }



                                            // Pflegehöchsttagessatz muss >= Mindesttagegeld sein
                                            if ((tagegeldwert1 + tagegeldwert2 + tagegeldwert3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 &&
                                                (tagegeldwert1 + tagegeldwert2 + tagegeldwert3) != 0)
                                            {
                                                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                    BT_ST_Meldungsart.Fehler,
                                                    BT_ST_Meldung.wird_ausgefuehrt,
                                                    String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTF, BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));
                                                
                                                this.SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.PTF3,
                                                    BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (tagegeldwert1 + tagegeldwert2), 1, true);
                                            }
                                        }

                                        SetWertProdukt(gruppeKindInfo, produkt);

                                        if (gruppeKindInfo.Schluessel == "GruppeManuelleRisikozuschlaege")
                                        {
                                            BT_KrankenOF.SetWertManuelleRisikozuschlaege(gruppeKindInfo, produkt);
                                        }
                                    }

                                    // As for the adults, the child's beihilfe rates follow after
                                    // all of its subgroups.
                                    SetzeBeihilfesaetze(KrankenProdukt(kind));
                                }
                            }
                        break;

                    // The application, health and closing groups share one handler, which receives
                    // only the group's children.
                    case "Antrag":
                    case "Gesundheit":
                    case "Abschluss":
                        SetWertAntrag(info.KindInfos);
                        break;
                }
            }
        }  // End SetWert


        #region überschriebene Methoden

        /// <summary>
        /// Adds beihilfe-specific handling for two kinds of keys, then hands every field to the
        /// base implementation, so those keys are processed by both.
        /// </summary>
        protected override void SetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // A null field or null person ends the call before the base implementation runs.
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            if (_erfassungInfo.Schluessel == "ZuordnungKind")
            {
                // Only the person's first Kind_03 relationship is moved. A person without one is
                // left unchanged.
                BT_Partnerbeziehung bezKind = _person.Partnerbeziehung.FirstOrDefault(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03);

                // The entered text is compared with the enum member names Kunde and Partner, and
                // the relationship's PartnerID is set to that parent. Any other text, or a missing
                // parent, leaves the relationship as it is.
                if (BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo) == BT_BeihilfeTarife.BT_EnumPersonArt.Kunde.ToString() && this.getKunde() != null)
                {
                    if (bezKind != null)
                    {
                        bezKind.PartnerID = this.getKunde().PartnerID;
                    }
                }
                else if (BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo) == BT_BeihilfeTarife.BT_EnumPersonArt.Partner.ToString() && this.getPartner() != null)
                {
                    if (this.getPartner() != null && bezKind != null)
                    {
                        bezKind.PartnerID = this.getPartner().PartnerID;
                    }
                }
            }

            // Any key that starts with Versicherungsstatus, not only the exact key, is mapped onto
            // the person's Bipro data here before the base call sees it.
            if (_erfassungInfo.Schluessel.StartsWith("Versicherungsstatus"))
            {
                // falls alte Auswahllisten sowie Kopien der ESchnittstelle übergeben werden
                BT_VersicherungsstatusInfo.FuelleBipro(_person, BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo));
            }

            base.SetWertPerson(_erfassungInfo, _person);
        }

        #endregion

        /// <summary>
        /// Überträgt die Erfassungswerte auf die Kinder.
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        protected override void SetWertFuerKind(List<BT_ErfassungsfeldInfo> _erfassungInfo)
        {
            // Walks the child entries recursively, and the list must not be null. Each entry,
            // group entries included, is skipped unless its PartnerID data pair names a person in
            // PersonenListe.
            foreach (BT_ErfassungsfeldInfo info in _erfassungInfo)
            {
                string kindID = info.GetDatenPaarWertZuSchluessel(BT_DatenPaarEnum.PartnerID.ToString());
                BT_Person person = !string.IsNullOrEmpty(kindID) ? PersonenListe.FirstOrDefault(_person => _person.PartnerID == kindID) : null;

                if (person != null)
                {
                    // Group entries recurse into their children, and each child entry is matched
                    // again by its own PartnerID. The group's own person only decides whether the
                    // recursion happens.
                    if (info.Schluessel == "GruppeKinder" || info.Schluessel.StartsWith("GruppeKind"))
                    {
                        SetWertFuerKind(info.KindInfos);
                    }
                    else
                    {
                        switch (info.Schluessel)
                        {
                            // The checkbox picks the occupation: true gives Angestellter_01, while
                            // false or no value gives UnbeschaeftigerNicht_14.
                            case "BerufKind":
                                person.SetStellungImBeruf(BT_DMSchnittstelleErweiterungen.WertBool (info) == true
                                ? BT_EnumStellungImBerufBasis.Angestellter_01
                                : BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                                break;
                            case "StellungBerufKind":
                                // The text is passed on as entered, so its mapping to an
                                // occupation is left to SetStellungImBeruf.
                                person.SetStellungImBeruf(BT_DMSchnittstelleErweiterungen.WertText(info));
                                break;
                            // Only the exact key lands here, and it never reaches SetWertPerson.
                            // Keys that merely start with Versicherungsstatus fall to the default
                            // branch instead, where the overridden SetWertPerson maps them and the
                            // base class also receives them.
                            case "Versicherungsstatus":
                                // falls alte Auswahllisten sowie Kopien der ESchnittstelle übergeben werden
                                BT_VersicherungsstatusInfo.FuelleBipro (person, BT_DMSchnittstelleErweiterungen.WertText(info));
                                break;

                            // Each field of the current health insurance group is applied to this
                            // child, one by one, through the overridden SetWertPerson.
                            case "GruppeDerzeitigeKV":
                                foreach (BT_ErfassungsfeldInfo subInfo in info.KindInfos)
                                {
                                    this.SetWertPerson(subInfo, person);
                                }
                                break;

                            // This goes through the overridden SetWertPerson, so a ZuordnungKind
                            // field reaches the parent assignment there before the base
                            // implementation runs.
                            default:
                                // alle anderen Werte kommen unverändert in die Bipro
                                // "ManuelleRisikozuschlaege" wird für Kind nicht erhoben
                                this.SetWertPerson(info, person);
                                break;
                        }
                    }
                }
            }
        }
    }
}
