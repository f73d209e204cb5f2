/*
 * Moves settings between a tree of input-field infos and the calculator's preset products and
 * care-data objects, in both directions. SetEinstellungErfassungsfelder walks the incoming tree by
 * group key and routes each field to SetWertProdukt, SetWertPerson, SetWertVoreinstellungen or
 * direct assignments. Those direct assignments go to the shared care data in base.PflegeDaten,
 * PflegedatenErwachsene and PflegedatenJugendliche, after which the whole list is handed to the
 * base class. SetWertProdukt handles two self-employed daily-allowance switches by filling a
 * product with a tariff code and passes every other key to the base.
 * GetEinstellungenErfassungsfelder builds the outgoing tree, first applying the standard presets
 * when all four preset products are still unset.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        #region overrides

        /// <summary>
        /// Applies one field value to the given product; only the two Selbststaendige
        /// daily-allowance keys are handled here, and every other key goes to the base
        /// implementation.
        /// </summary>
        public override void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo,
                                            BT_KrankenProdukt _krankenProdukt)
        {
            // A field sent back unchanged (SetterNichtAufrufen) is not applied again, as in the base.
            if (_erfassungInfo.IstSetterNichtAufrufen()) return;
            switch (_erfassungInfo.Schluessel)
            {
                // WertBool() is nullable, so only true selects "TS3"; false and null both fill the
                // product with "Kein".
                case "VoreinstellungenKrankenTagegeldSelbststaendigeJN":
                    if (_erfassungInfo.WertBool() == true)
                        BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("TS3", _krankenProdukt,
                                                                               BT_TagegeldSelbststInfo.Alle());
                    else
                        BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _krankenProdukt,
                                                                               BT_TagegeldSelbststInfo.Alle());
                    break;
                case "KrankenTagegeldSelbststaendigeJN":
                    if (_erfassungInfo.WertBool() == true)
                    {
                        // When the switch is on, the code to use depends on the product's
                        // Berechnungsgrundlage and on the value GetKleinerenWert derives from the
                        // self-employed preset product, which may be null.
                        string kleinerenWert = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(
                            VoreinstellungProduktErwachseneSelbststaendige);

                        // Choice order: a product whose basis is TF3 always gets "TF3"; any other
                        // product gets kleinerenWert when it is non-null, else "TS3". A switch
                        // that is off or null gives "Kein" regardless of basis.
                        if (kleinerenWert != null && _krankenProdukt.Berechnungsgrundlage !=
                            BT_ST_Berechnungsgrundlage.TF3)
                            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(kleinerenWert, _krankenProdukt,
                                                                                 BT_TagegeldSelbststInfo.Alle());
                        else if (_krankenProdukt.Berechnungsgrundlage != BT_ST_Berechnungsgrundlage.TF3)
                            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("TS3", _krankenProdukt,
                                                                                 BT_TagegeldSelbststInfo.Alle());
                        else
                            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("TF3", _krankenProdukt,
                                                                                 BT_TagegeldSelbststInfo.Alle());
                    }
                    else
                        BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _krankenProdukt,
                                                                                 BT_TagegeldSelbststInfo.Alle());
                    break;
                // All remaining keys, including any not known here, are handled by the base class.
                default:
                    base.SetWertProdukt(_erfassungInfo, _krankenProdukt);
                    break;
            }
        }

        /// <summary>
        /// Removes duplicate person entries from Daten's partner list, keeping entries that carry a
        /// Berufstaetigkeit; non-person partners are never touched, and a null Daten or empty list
        /// does nothing.
        /// </summary>
        private void LoescheUeberfluessigePersonen()
        {
            if (Daten != null && Daten.Partnerliste().Count > 0)
            {
                // Iterates a ToList() snapshot because entries are removed from the list returned
                // by Partnerliste() inside the loop, which would otherwise invalidate the
                // enumerator.
                foreach (BT_Partner p in Daten.Partnerliste().ToList())
                {
                    if (p is BT_Person)
                    {
                        BT_Partner _pers1 = p;
                        // The duplicate count is read again for each entry, so earlier removals
                        // are taken into account: three persons sharing one PartnerID and none
                        // with a Berufstaetigkeit see counts 3, 2 and 1, so the first two are
                        // removed and the third is kept.
                        if (Daten.Partnerliste().Where((_pers) => (_pers.PartnerID == _pers1.PartnerID)).Count() > 1)
                        {
                            if (((BT_Person)p).Berufstaetigkeit == null)
                                Daten.Partnerliste().Remove(p);
                        }
                    }
                }
            }
        }
        #endregion

        #region Erfassungsfelder

        /// <summary>
        /// Reads the settings tree back into the calculator's presets: group keys decide which
        /// preset product or care-data object each child field is written to, and keys not matched
        /// at a level are skipped at that level.
        /// </summary>
        public override void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _liste)
        {
            foreach (BT_ErfassungsfeldInfo inf in _liste)
            {
                switch (inf.Schluessel)
                {
                    // Program settings are applied field by field from the group's direct
                    // children.
                    case "GruppeProgrammeinstellungen":
                        foreach (var _inf in inf.KindInfos)
                        {
                            SetWertProgrammeinstellungen(_inf);
                        }
                        break;
                    // Adult settings are nested one level deeper: each child is a subgroup whose
                    // own children hold the field values.
                    case "GruppeErwachsene":
                        foreach (var _inf in inf.KindInfos)
                            {
                                switch (_inf.Schluessel)
                                {
                                    // Employee and self-employed full-cover subgroups write into
                                    // their own preset products, so the same key can hold
                                    // different values for the two.
                                    case "GruppeVollversicherungAN":
                                        foreach (var _inf2 in _inf.KindInfos)
                                        {
                                            SetWertProdukt(_inf2, VoreinstellungProduktErwachseneArbeitnehmer);
                                        }
                                        break;
                                    case "GruppeVollversicherungST":
                                        foreach (var _inf2 in _inf.KindInfos)
                                        {
                                            SetWertProdukt(_inf2, VoreinstellungProduktErwachseneSelbststaendige);
                                        }
                                        break;
                                    // The three subgroups share one handler; fields are matched by
                                    // key regardless of which of them they came from.
                                    case "GruppeZusatzversicherung":
                                    case "GruppePflegeversicherung":
                                    case "GruppeVoreinstellungenRisikozuschlaege":
                                        foreach (var _inf2 in _inf.KindInfos)
                                        {
                                            switch (_inf2.Schluessel)
                                            {
                                                case "VoreinstellungPflegeTagegeldPTFWert1":
                                                    // WertZahl() gives an int? that is converted to
                                                    // decimal? for the fixed rate; for example 30
                                                    // becomes 30m, and null clears the rate.
                                                    int? wert11 = _inf2.WertZahl();

                                                    // The same rate is written to the base care data and
                                                    // to both the adult and youth care data, keeping all
                                                    // three in step for adults.
                                                    base.PflegeDaten.TagessatzPTF1Fest = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF1Fest = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF1Fest = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTFWert2":
                                                    int? wert21 = _inf2.WertZahl();

                                                    base.PflegeDaten.TagessatzPTF2Fest = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF2Fest = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF2Fest = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTFWert3":
                                                    int? wert31 = _inf2.WertZahl();

                                                    base.PflegeDaten.TagessatzPTF3Fest = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF3Fest = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF3Fest = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTS":
                                                    int? wert41 = _inf2.WertZahl();

                                                    base.PflegeDaten.TagessatzPTSFest = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTSFest = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTSFest = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    break;
                                                case "PflegeTagessatzFest":
                                                    // The adult care data receives the flag first, and
                                                    // the base care data then takes a copy of it, so
                                                    // both end up with the same TagessaetzeFestJN.
                                                    SetWertVoreinstellungen(_inf2, PflegedatenErwachsene);
                                                    base.PflegeDaten.TagessaetzeFestJN = PflegedatenErwachsene.TagessaetzeFestJN;
                                                    
                                                    break;
                                                case "TarifNPVJN":
                                                    // Together with the general call after this switch,
                                                    // TarifNPVJN reaches SetWertProdukt for the adult
                                                    // product twice.
                                                    SetWertProdukt(_inf2, VoreinstellungProduktErwachsene);
                                                    break;
                                                case "BedarfBundesland":
                                                    // The federal-state field belongs to the person
                                                    // insured by the adult preset product, looked up in
                                                    // the preset partner list, rather than to the
                                                    // product.
                                                    var _pers = VoreinstellungProduktErwachsene.GetVersichertePerson(VoreinstellungBL.PartnerListe);
                                                    SetWertPerson(_inf2, _pers);
                                                    break;
                                            }
                                            // Every field in these subgroups, including those
                                            // handled in the switch above, is also offered to
                                            // SetWertProdukt for the adult preset product.
                                            SetWertProdukt(_inf2, VoreinstellungProduktErwachsene);
                                        }
                                        break;
                                }
                            }
                        break;
                    // Youth and child settings sit two levels below this group; fields are read
                    // from the grandchildren, and PTF/PTS values one level further down.
                    case "GruppeJugendlicheKinder":
                        foreach (var _inf in inf.KindInfos)
                        {
                            foreach (var _inf2 in _inf.KindInfos)
                            {
                                switch (_inf2.Schluessel)
                                {
                                    case "KrankenhaustagegeldKinderJN":
                                    case "KrankenhausTagesatzKinder":
                                        // Hospital daily-allowance fields for children go to the
                                        // child preset product, and through the call after this
                                        // switch also to the youth product.
                                        SetWertProdukt(_inf2, VoreinstellungProduktKinder);
                                        break;
                                    case "TextPTFUeberschrift":
                                    case "TextPTSUeberschrift":
                                        // The PTF/PTS headings carry the actual value fields as
                                        // their children; each field is first applied to the youth
                                        // product, then the fixed child rates are set.
                                        foreach (var _inf3 in _inf2.KindInfos)
                                        {
                                            SetWertProdukt(_inf3, VoreinstellungProduktJugendliche);
                                            switch (_inf3.Schluessel)
                                            {
                                                case "VoreinstellungPflegeTagegeldPTFWert1":
                                                    int? wert11 = _inf3.WertZahl();

                                                    // Child rates go into the ...Kind properties of all
                                                    // three care-data objects, separate from the adult
                                                    // rates set in the adult branch.
                                                    base.PflegeDaten.TagessatzPTF1FestKind = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF1FestKind = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF1FestKind = wert11 != null ? (decimal)wert11 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTFWert2":
                                                    int? wert21 = _inf3.WertZahl();

                                                    base.PflegeDaten.TagessatzPTF2FestKind = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF2FestKind = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF2FestKind = wert21 != null ? (decimal)wert21 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTFWert3":
                                                    int? wert31 = _inf3.WertZahl();

                                                    base.PflegeDaten.TagessatzPTF3FestKind = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTF3FestKind = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTF3FestKind = wert31 != null ? (decimal)wert31 : (decimal?)null;
                                                    break;
                                                case "VoreinstellungPflegeTagegeldPTS":
                                                    int? wert41 = _inf3.WertZahl();

                                                    base.PflegeDaten.TagessatzPTSFestKind = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    PflegedatenErwachsene.TagessatzPTSFestKind = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    PflegedatenJugendliche.TagessatzPTSFestKind = wert41 != null ? (decimal)wert41 : (decimal?)null;
                                                    break;
                                            }                                            
                                        }
                                        break;
                                    case "PflegeTagessatzFest":
                                        // Unlike the adult branch, the youth flag is not copied
                                        // into the base care data.
                                        SetWertVoreinstellungen(_inf2, PflegedatenJugendliche);
                                        break;
                                    case "BedarfBundesland":
                                        // The federal-state field is written to the person insured
                                        // by the youth preset product.
                                        var _pers = VoreinstellungProduktJugendliche.GetVersichertePerson(VoreinstellungBL.PartnerListe);
                                        SetWertPerson(_inf2, _pers);
                                        break;
                                }
                                // Every grandchild of this group is also offered to SetWertProdukt
                                // for the youth preset product.
                                SetWertProdukt(_inf2, VoreinstellungProduktJugendliche);
                            }
                        }
                        break;
                    // At the top level only RisikozuschlaegeJN is handled here; other fields of
                    // this group are left to the base pass.
                    case "GruppeVoreinstellungenRisikozuschlaege":
                        foreach (var _inf2 in inf.KindInfos)
                        {
                            switch (_inf2.Schluessel)
                            {
                                case "RisikozuschlaegeJN":
                                    SetVoreinstellungManuelleRisikozuschlaege(_inf2);
                                    break;
                            }
                        }
                        break;
                }
            }

            // After the groups above are applied, the base class gets the same full list, so its
            // handling runs last on every field.
            base.SetEinstellungErfassungsfelder(_liste);
        }

        /// <summary>
        /// Sets the fixed-rate flag on a care-data object from a field's text value: "Kompakt" and
        /// "Standard" both give true, and any other text, including null, gives null, so false is
        /// never set.
        /// </summary>
        protected override void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _inf, object _biproObj)
        {
            // Falls back to this calculator's PflegeDaten when the passed object is not a
            // BT_PflegerechnerDaten, including when it is null.
            BT_PflegerechnerDaten pflegeDaten = _biproObj as BT_PflegerechnerDaten ?? PflegeDaten;

            switch (_inf.WertText())
            {
                case "Kompakt":
                    pflegeDaten.TagessaetzeFestJN = true;
                    break;
                case "Standard":
                    pflegeDaten.TagessaetzeFestJN = true;
                    break;
                default:
                    pflegeDaten.TagessaetzeFestJN = null;
                    break;
            }
        }

        /// <summary>
        /// Builds the settings tree for display: a single start group holding program settings
        /// followed by the preset groups, returned as a one-element list.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder()
        {
            var startInfo = BT_BasisOF.GetStartModulGruppe();
            var retlist = new List<BT_ErfassungsfeldInfo>();
            var vkGruppe = new List<BT_ErfassungsfeldInfo>();
            // KvGruppeProgSettings gets this calculator and supplies the program-settings group,
            // which is added first.
            var kvGruppeProgrammeinstellungen = new KvGruppeProgSettings(this);
            vkGruppe.Add(kvGruppeProgrammeinstellungen.GetGruppeEfis());

            // Standard presets are applied only when every one of the four preset products is
            // unset: either no elementary products, or exactly one that is a BT_Tarif with a null
            // TarifID. For example, one adult tariff with an ID set skips the defaults for all
            // four.
            if (new List<BT_KrankenProdukt>() { VoreinstellungProduktErwachsene, VoreinstellungProduktJugendliche, VoreinstellungProduktErwachseneArbeitnehmer, VoreinstellungProduktErwachseneSelbststaendige }.All(kp => kp.Elementarprodukt.Count == 0 || (kp.Elementarprodukt.Count == 1 && kp.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.TarifID == null))))
                SetzeStandardVorbelegung();

            // Preset groups are built after the optional standard presets, so they show the
            // defaulted values.
            vkGruppe.AddRange(GetGruppeVoreinstellungen(false));

            // All collected groups become children of the start group, which is the only top-level
            // entry returned.
            startInfo.KindInfos.AddRange(vkGruppe);
            retlist.Add(startInfo);

            return retlist;
        }

        #endregion
    }
}
