/*
 * Builds the entry fields for the children to be insured, one block per child up to
 * of.AnzahlKinder. Each child is looked up by index among the customer's children, and among the
 * partner's if the customer has none at that index. With exactly one child, the child's fields go
 * straight into the group node. With more, each child gets its own node named by its position.
 * Gender, birth date and the Beihilfe assignment get the child index appended to their keys so the
 * fields of different children stay apart. SetBeruf does more than build fields: for children
 * under 15 or without a birth date it also writes a neutral occupation back onto the person.
 */
using System;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using System.Collections.Generic;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Tabs.Personen
{
    public class KvGruppeKinder : KvGruppePerson
    {
        public KvGruppeKinder(BT_KrankenOF _of)
            : base(_of)
        { }

        public override BT_ErfassungsfeldInfo GetGruppeEfis()
        {
            BT_Person person = of.getKunde();
            BT_ErfassungsfeldInfo erfassungsfeldInfo_ = BT_KrankenEfiFactory.GruppeKinderEfi;

            // With zero children the label stays as the factory sets it, the loop does not run,
            // and the group comes back without child nodes.
            if(of.AnzahlKinder != 0)
            erfassungsfeldInfo_.AnzeigeText = 
                of.AnzahlKinder == 1 ? "Zu versicherndes Kind" : "Zu versichernde Kinder";
            for(int i = 0; i < of.AnzahlKinder; i++)
            {
                BT_Person personKind = 
                            of.GetKind(of.getKunde(), i) ?? of.GetKind(of.getPartner(), i);
                BT_ErfassungsfeldInfo efi_ =
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("kind"+i, (i+1)+". Kind");
                // Example: one child gives the node key kind0A and makes it mandatory; three
                // children give kind0, kind1 and kind2, labelled 1. Kind to 3. Kind.
                if(of.AnzahlKinder == 1) 
                {
                    efi_.Schluessel = "kind" + i + "A";
                    efi_.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                }
                erfassungsfeldInfo_.Add(efi_);

                // Target for the child's fields: its own node when there are several children,
                // otherwise the group node itself.
                BT_ErfassungsfeldInfo efiTemp =
                    of.AnzahlKinder > 1 ? 
                            efi_ :
                            erfassungsfeldInfo_;
                BT_Person partner = of.getPartner();
                ZuordungFuerBeihilfe(efiTemp, personKind, person, partner);
                SetGeschlecht(efiTemp, personKind, i);
                SetGeburtsdatum(efiTemp, personKind, i);
                SetBeruf(efiTemp, personKind, i);
            }
            return erfassungsfeldInfo_;
        }

        #region SetElemente
        protected void ZuordungFuerBeihilfe(BT_ErfassungsfeldInfo efi,
                                            BT_Person personKind,
                                            BT_Person kunde, BT_Person partner)
        {
            // The assignment field appears only when both customer and partner exist, both are
            // civil servants, and the group is not for care insurance.
            if (kunde == null || partner == null ||
                    !kunde.IstBeamter() || !partner.IstBeamter() || istPflege) return;

            BT_ErfassungsfeldInfo<string> erfassungsfeldInfo_
                = BT_KrankenEfiFactory.ZuordnungKindEfi;
            // Options are rebuilt on each call: 1.VP if the customer has at least one child to be
            // considered, 2.VP if the partner does. If neither has one, the field is still added
            // with an empty list.
            erfassungsfeldInfo_.AuswahlListe = new List<BT_AuswahlEintrag<string>>();
            if (BeruecksichtigungsfaehigeKinder(kunde) > 0)
                erfassungsfeldInfo_.AuswahlListe.
                                        Add(new BT_AuswahlEintrag<string>
                                            (BT_BeihilfeTarife.BT_EnumPersonArt.Kunde.ToString(), "1.VP"));
            if (BeruecksichtigungsfaehigeKinder(partner) > 0)
                erfassungsfeldInfo_.AuswahlListe.
                                        Add(new BT_AuswahlEintrag<string>
                                            (BT_BeihilfeTarife.BT_EnumPersonArt.Partner.ToString(), "2.VP"));
            erfassungsfeldInfo_.AddTo(efi, personKind, of.GetWertPersonObj,
                                of.SetWertPersonObj);
        }

        protected void SetGeschlecht(BT_ErfassungsfeldInfo efi, BT_Person personKind, int i)
        {
            if (istPflege) return;

            BT_ErfassungsfeldInfo<string> erfassungsfeldInfo_ = BT_KrankenEfiFactory.GeschlechtEfi;
            BT_ST_Geschlecht? geschlecht =
                        of.GetKindGeschlecht(i);
            // The stored gender for child i is preset as its enum name, or null if none is stored.
            erfassungsfeldInfo_.Wert =
                (geschlecht == null ? null : geschlecht.ToString());
            erfassungsfeldInfo_.Schluessel += i;

            erfassungsfeldInfo_.AddTo(efi, personKind, of.GetWertPersonObj,
                                of.SetWertPersonObj);
        }

        protected void SetGeburtsdatum(BT_ErfassungsfeldInfo efi, BT_Person personKind, int i)
        {
            BT_ErfassungsfeldInfo<DateTime?> erfassungsfeldInfo_
                = BT_KrankenEfiFactory.GeburtsdatumEfi(personKind, of.AktuellerBenutzer);
            erfassungsfeldInfo_.UpdateNoetig = true;
            erfassungsfeldInfo_.Schluessel += i;
            // The preset is the stored birth date of child i, read by index and not from
            // personKind.
            erfassungsfeldInfo_.Wert = of.GetKindGebDat(i);
            if (istPflege)
                erfassungsfeldInfo_.
                DatenPaare = new List<BT_AuswahlEintrag<string>> {
                    new BT_AuswahlEintrag<string> {
                        Schluessel = "RechneMich",
                        Wert = "RechneMich"} };
            erfassungsfeldInfo_.AddTo(efi, personKind, of.GetWertPersonObj,
                                of.SetWertPersonObj);
        }

        protected void SetBeruf(BT_ErfassungsfeldInfo efi, BT_Person personKind, int i)
        {
            DateTime? gebDat = of.GetKindGebDat(i);

            // Aged at least 15 means born on or before this date minus 15 years; a child born
            // exactly 15 years ago today qualifies. A missing birth date takes the else branch.
            if (gebDat != null && gebDat <= DateTime.Today.AddYears(-15))
            {
                BT_ErfassungsfeldInfo<bool?> erfassungsfeldInfo_
                    = BT_ErfassungsfeldFabrik.InfoBool("BerufKind", "Berufstätig");
                erfassungsfeldInfo_.UpdateNoetig = true;
                // The checkbox is ticked only for Angestellter_01; any other status leaves it null
                // (unanswered), not false.
                if (personKind.Berufstaetigkeit != null &&
                        personKind.Berufstaetigkeit.StellungImBeruf
                            == BT_EnumStellungImBerufBasis.Angestellter_01)
                    erfassungsfeldInfo_.Wert = true;
                else
                    erfassungsfeldInfo_.Wert = null;
                erfassungsfeldInfo_.AddTo(efi, personKind, of.GetWertPersonObj,
                                    of.SetWertPersonObj);

                // Occupation and position fields appear only once a status other than
                // UnbeschaeftigerNicht_14 is recorded.
                if (personKind.Berufstaetigkeit != null &&
                    personKind.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
                {
                    BT_KrankenEfiFactory.BerufEfi.
                        AddTo(efi, personKind, of.GetWertPersonObj,
                        of.SetWertPersonObj);
                    BT_ErfassungsfeldInfo<string> erfassungsfeldInfoStellungKind =
                        BT_KrankenEfiFactory.BeruflicheStellungEfi;
                    erfassungsfeldInfoStellungKind.Schluessel = "StellungBerufKind";
                    erfassungsfeldInfoStellungKind.UpdateNoetig = true;
                    // The position choices are limited to the list for health and care insurance.
                    erfassungsfeldInfoStellungKind.AuswahlListe =
                        BT_BerufsstandInfo.StellungenKVPflege;
                    erfassungsfeldInfoStellungKind.AddTo(efi,
                        personKind, of.GetWertPersonObj,
                        of.SetWertPersonObj);
                }
            }
            else
            {
                // This changes the person data: younger or undated children lose any KVBeruf and
                // are set to UnbeschaeftigerNicht_14 each time the fields are built.
                if (personKind.Berufstaetigkeit != null)
                    personKind.Berufstaetigkeit.KVBeruf = null;
                personKind.SetStellungImBeruf(BT_EnumStellungImBerufBasis.
                                        UnbeschaeftigerNicht_14);
            }
        }

        protected void SetBundesland(BT_ErfassungsfeldInfo efi,
                                        BT_Person kunde, BT_Person personKind, int i)
        {
            // The federal-state field is skipped entirely in the TARIF module.
            if (of.Daten.Modulname != SYRIVO.Net.Global.Version.Modul.TARIF.ToString())
            {
                // When the state is flagged as a preset, no preset list is passed to the factory.
                BT_ErfassungsfeldInfo<string> erfassungsfeldInfo_
                    = BT_KrankenEfiFactory.BundeslandPflegeEfi(
                            of.IstVoreinstellungBl ? null :
                                of.VoreinstellungenEfiListe);

                erfassungsfeldInfo_.UpdateNoetig = true;
                erfassungsfeldInfo_.Schluessel += i;
                // Only without a factory default is the customer's own state used as the default,
                // and only then can care data with fixed daily rates (TagessaetzeFestJN null or
                // true) make the field optional.
                if (erfassungsfeldInfo_.StandardWert == null)
                {
                    erfassungsfeldInfo_.StandardWert =
                        (kunde.Berufstaetigkeit == null ?
                            null : kunde.Berufstaetigkeit.Bundesland).
                                 ToString();
                    if (pflegeDaten != null && 
                            (pflegeDaten.TagessaetzeFestJN == null ||
                            pflegeDaten.TagessaetzeFestJN == true))
                        erfassungsfeldInfo_.PflichtFeld = false;
                }
                if (istBeihilfe) erfassungsfeldInfo_.AnzeigeText = "Bundesland";
                erfassungsfeldInfo_.AddTo(efi, personKind, of.GetWertPersonObj,
                                erfassungsfeldInfo_.StandardWert,
                                of.SetWertPersonObj);
            }
        }
        #endregion SetElemente

        public override void SetBestehendeKV(BT_ErfassungsfeldInfo efi, BT_Person personKind)
        {
            BT_GeschaeftsvorgangErweiterung gvErw
                = of.Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
            // Existing health cover is asked for Beihilfe, or when health cover is included, the
            // advice form is marked yes and the group is not for care insurance.
            if ((mitKV && gvErw != null && 
                gvErw.BeratungsbogenJN == true && !istPflege) ||
                istBeihilfe)
            {
                BT_ErfassungsfeldInfo erfassungsfeldInfo_ =
                        of.GetGruppeBestehendeKV(personKind, false,
                                            istBeihilfe, 0);
                // The block becomes mandatory for Beihilfe or the TARIF module, but never for an
                // Angebot Plus offer; a null block is neither marked nor added.
                if (istBeihilfe || of.Daten.Modulname == SYRIVO.Net.Global.Version.Modul.TARIF.ToString())
                {
                    if (!of.TAA.IstAngebotPlus() && erfassungsfeldInfo_ != null)
                        erfassungsfeldInfo_.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                }
                if (erfassungsfeldInfo_ != null) efi.Add(erfassungsfeldInfo_);
            }
        }

        /// <summary>
        /// The value is mapped to the customer's children by position: true sets Angestellter_01,
        /// while false, null or a non-bool value sets UnbeschaeftigerNicht_14.
        /// </summary>
        protected void SetKindBeruf(object _berufParam, int _anStelle)
        {
            bool? berufstaetig = _berufParam as bool?;
            BT_Person kunde = of.getKunde();
            // Positions at or beyond AnzahlKinder are ignored.
            if (_anStelle >= of.AnzahlKinder) return;
            // The array is used only to find the PartnerID at the position; the loop then updates
            // every listed child with that PartnerID.
            BT_Person[] kinder = of.Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
            foreach (BT_Person eintrag in of.Daten.GetKinderZuPerson(kunde.PartnerID))
            {
                if (eintrag.PartnerID == kinder[_anStelle].PartnerID)
                    eintrag.SetStellungImBeruf(
                        berufstaetig == true ? BT_EnumStellungImBerufBasis.Angestellter_01 :
                                               BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
            }
        }
    }
}
