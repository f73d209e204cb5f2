/*
 * Applies captured input fields to the analysis data model. SetWert first links every field in the
 * list to its parent and child fields, and only then routes each field by key to a tab-specific
 * setter. SetWertPerson applies one field to one person. Group keys forward their child fields,
 * either to itself or to helper classes. Leaf keys write into the person, the person's job record,
 * health insurance or analysis partner data. Along the way it updates shared state such as the
 * partner list, the set of partner IDs whose health insurance type changed, and the print flags.
 * Keys it does not handle go to BlBasisOf.SetWertPersonObj.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AngestellteOed;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Runs in two passes over the same list. The parent-child links must exist for every field
        /// before any setter runs, because setters navigate them through KindInfos, ElternInfo and
        /// IstInGruppe. A key that no case matches is skipped silently; the list is not checked for
        /// null.
        /// </summary>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> tabEfis)
        {
            // ReSharper disable ForCanBeConvertedToForeach
            for (var i = 0; i < tabEfis.Count; i++)
            {
                var erfassungsfeldInfo = tabEfis[i];
                erfassungsfeldInfo.SetElternKindBeziehung();
            }

            // Second pass: each key selects one tab setter, so a key that appears twice in the
            // list is applied twice, in list order.
            for (var i = 0; i < tabEfis.Count; i++)
            {
                var erfassungsfeldInfo = tabEfis[i];
                // ReSharper restore ForCanBeConvertedToForeach
                switch (erfassungsfeldInfo.Schluessel)
                {
                    case "Einwilligungen":
                        SetTabEinwilligungen(erfassungsfeldInfo);
                        break;
                    case "PersoenlicheDaten":
                        SetTabPersoenlicheDaten(erfassungsfeldInfo);
                        break;
                    case "EinnahmenAusgaben":
                        SetTabEinnahmenAusgaben(erfassungsfeldInfo);
                        break;
                    case "GesetzlicheRente":
                        SetTabGesetzlicheRenten(erfassungsfeldInfo);
                        break;
                    case "RundumSchutzMobil":
                        SetTabBlatt06(erfassungsfeldInfo);
                        break;
                    case "SchutzHabUndGut":
                        SetTabHabUndGut(erfassungsfeldInfo);
                        break;
                    case "Gesundheit":
                        SetTabZukunft(erfassungsfeldInfo);
                        break;
                    case "Existenzsicherheit":
                        SetTabExistenzsicherheit(erfassungsfeldInfo);
                        break;
                    case "Abschluss":
                        SetTabAbschluss(erfassungsfeldInfo);
                        break;
                }
            }
        }

        /// <summary>
        /// personObj is cast with "as", so anything that is not a BT_Person gives a null person.
        /// Most leaf cases then break without writing anything. The default case still passes on
        /// the uncast personObj.
        /// </summary>
        protected void SetWertPerson(BT_ErfassungsfeldInfo efi, object personObj)
        {
            var person = personObj as BT_Person;
            var schluessel = efi.Schluessel;
            switch (schluessel)
            {
                case "WeitereEingabePartner":
                    {
                        // Only two combinations act. If the answer is true and no partner exists,
                        // a new person is created and registered through Daten.SetPersonen, and
                        // the method returns at once. If the answer is false and a partner exists,
                        // the partner's hobby text is cleared and the partner is removed. A null
                        // answer, or a state that already matches the answer, changes nothing.
                        var wert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        var oder = EhegatteBzwLebenspartner;
                        if (wert == true && oder == null)
                        {
                            oder = new BT_Person();
                            // Assigning to the local "oder" does not change
                            // EhegatteBzwLebenspartner itself; the new person reaches the data
                            // only through this call.
                            Daten.SetPersonen(null, oder);
                            return;
                        }
                        if (wert == false && oder != null)
                        {
                            AnalyseDaten.SetHobbyText(null, true);
                            // The lambda removes only entries that are not flagged IstKunde and
                            // carry the partner's PartnerID, so a customer entry with the same ID
                            // stays in the list.
                            PartnerListe.RemoveAll(
                                delegate(BT_Partner p) { return !p.IstKunde && p.PartnerID == oder.PartnerID; });
                        }
                        break;
                    }
                case "GrpGehalt":
                    foreach (var efiKind in efi.KindInfos)
                    {
                        // The recursion passes the cast person, so when personObj was not a
                        // BT_Person, child keys that fall to the default case receive null rather
                        // than the original object.
                        SetWertPerson(efiKind, person);
                    }
                    break;
                case "GruppeBesoldung":
                    foreach (var efiKind in efi.KindInfos)
                    {
                        // Besoldung child fields are handled by BT_BeamtenEfis.
                        // SindBeamtendatenGeaendert is only ever set to true here, never reset.
                        BT_BeamtenEfis.SetWertBesoldungsdaten(efiKind, person);
                    }
                    if (efi.IstKindAktualisiert())
                    {
                        SindBeamtendatenGeaendert = true;
                    }
                    break;
                case "GruppeEinkommenAngOeD":
                    foreach (var efiKind in efi.KindInfos)
                    {
                        BT_AngestellteOedOF.SetWertEinkommenAngOeD(efiKind, person);
                    }
                    break;
                case "PersBeruf":
                    if (person == null)
                    {
                        break;
                    }
                    // A job record is created only for non-blank text. If a record already exists,
                    // it is overwritten even with blank text.
                    if (person.Berufstaetigkeit == null && !string.IsNullOrWhiteSpace(efi.WertText()))
                    {
                        person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                    }
                    if (person.Berufstaetigkeit != null)
                    {
                        person.Berufstaetigkeit.Beruf = efi.WertText();
                    }
                    break;
                case "PersFamStand":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetFamilienstand(efi.WertText());
                    break;
                case "PersGebDat":
                    {
                        if (person == null)
                        {
                            break;
                        }
                        // The child benefit answer is read before the birth date is written. When
                        // the date was updated inside the GrpKinder group, that earlier value is
                        // written back, so it survives the date change.
                        var parentEfiIstGruppeKindergeld = efi.IstInGruppe("GrpKinder");
                        bool? kindergeldJaNeinEhemalige = null;
                        if (parentEfiIstGruppeKindergeld)
                        {
                            kindergeldJaNeinEhemalige = person.GetKindergeldJaNein();
                        }
                        person.Geburtsdatum_DateTime = efi.WertDatum();
                        if (efi.IstAktualisiert() && parentEfiIstGruppeKindergeld)
                        {
                            person.SetKindergeldJaNein(kindergeldJaNeinEhemalige);
                        }
                        break;
                    }
                case "PersStellung":
                    {
                        // The value is read before the null check, but it is used only when a
                        // person exists.
                        var wert = efi.WertText();
                        if (person == null)
                        {
                            break;
                        }
                        if (person.Berufstaetigkeit == null && !string.IsNullOrWhiteSpace(wert))
                        {
                            person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        }
                        if (person.Berufstaetigkeit != null)
                        {
                            person.Berufstaetigkeit.SetStellungImBeruf(wert);
                        }
                        // Runs only when this field was updated in the current input.
                        // Self-employed and non-employed persons get the customer-input entry mode
                        // for the statutory pension; everyone else gets the approximation mode.
                        // For the health insurance type, civil servants get the Beihilfe item and
                        // others the Zalrorix compulsory item.
                        if (efi.IstAktualisiert())
                        {
                            if (person.IstSelbststaendig() || person.IstNichtErwerbstaetig())
                            {
                                BT_NaeherungErfassungInfo.FuelleBiproGrv(person.GetAnalysePartnerDaten(),
                                    BT_NaeherungErfassungInfo.Kundeneingabe.Schluessel);
                            }
                            else
                            {
                                BT_NaeherungErfassungInfo.FuelleBiproGrv(person.GetAnalysePartnerDaten(),
                                    BT_NaeherungErfassungInfo.Naeherungsrechnung.Schluessel);
                            }
                            if (person.IstBeamter())
                            {
                                BT_KVInfo.FuelleBipro(BT_KVInfo.BeihilfeItem(BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt).Text,
                                    person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                                // For a civil servant, an existing statutory pension of the kind
                                // BeihilfefreieAblaufRente is always deleted.
                                person.LoescheVorhandeneVersorgung(BT_ST_Versorgungsart.GesetzlicheRenten,
                                    BT_ST_RechtlicheGestaltung.BeihilfefreieAblaufRente);
                            }
                            else
                            {
                                BT_KVInfo.FuelleBipro(
                                    BT_KVInfo.ZalrorixPflichtItem(BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt).Text, person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                                // A missing job record counts as not employed in the public
                                // sector.
                                if (person.Berufstaetigkeit == null || person.Berufstaetigkeit.StellungImBeruf !=
                                    BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23)
                                {
                                    // For others, the same pension is deleted unless the job
                                    // position is the public-sector employee value, so only that
                                    // group keeps it.
                                    person.LoescheVorhandeneVersorgung(BT_ST_Versorgungsart.GesetzlicheRenten,
                                        BT_ST_RechtlicheGestaltung.BeihilfefreieAblaufRente);
                                }
                            }
                        }
                        break;
                    }
                case "PernArbeitgeber":
                    // Uses the Analyse property. If it is null, nothing happens; a null person is
                    // still passed through to SetArbeitgeberName.
                    var analyse = Analyse;
                    if (analyse == null)
                    {
                        break;
                    }
                    analyse.SetArbeitgeberName(person, efi.WertText());
                    break;
                case "PersAnzahlKinder":
                    // An empty number is ignored, so clearing the field leaves the current number
                    // of children unchanged.
                    var anzahlKinder = efi.WertZahl();
                    if (!anzahlKinder.HasValue)
                    {
                        break;
                    }
                    SetKinder(anzahlKinder.Value);
                    break;
                case "PersKindSteuer":
                    // The two trailing flags are the only difference between the tax and Riester
                    // keys: (true, false) here and (false, true) below.
                    BT_KundePartnerInfo.FuelleBipro(efi.WertText(), person, Kunde, EhegatteBzwLebenspartner, Daten,
                        true, false);
                    break;
                case "PersKindRiester":
                    BT_KundePartnerInfo.FuelleBipro(efi.WertText(), person, Kunde, EhegatteBzwLebenspartner, Daten,
                        false, true);
                    break;
                case "GehaltBruttoMtl":
                    if (person == null)
                    {
                        break;
                    }
                    // The salary setters below all follow one pattern: skip when there is no
                    // person, otherwise pass the decimal value on unchanged.
                    person.SetBruttoMtlOhneVwl(efi.WertDezimal());
                    break;
                case "VorgabeArt":
                    BT_NaeherungErfassungInfo.FuelleBiproNettoVorgabeArt(person, efi.WertText());
                    break;
                case "GehaltNettoMtl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetNettoMtl(efi.WertDezimal());
                    break;
                case "GehaltAnzahl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetAnzahlGehaelterImJahr(efi.WertDezimal());
                    break;
                case "GehaltBruttoAnno":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetBruttoAnno(efi.WertDezimal());
                    break;
                case "LstKl":
                    // Takes both the field and the person, so the tax classes of customer and
                    // partner are handled in one place.
                    SetzeSteuerklassenKundeUndPartner(efi, person);
                    break;
                case "GehaltKiSt":
                    // Only a field typed as bool? is used; a field of any other type is ignored. A
                    // null Wert is passed on as null.
                    var nullableBoolEhe = efi as BT_ErfassungsfeldInfo<bool?>;
                    if (nullableBoolEhe == null || person == null)
                    {
                        break;
                    }
                    person.SetKiSt(nullableBoolEhe.Wert);
                    break;
                case "GehaltKVArt":
                    // The insurance type is written before the update check and even when person
                    // is null.
                    BT_KVInfo.FuelleBipro(efi.WertText(), person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                    if (efi.IstAktualisiert())
                    {
                        if (person != null && person.IstPrivatKrankenVersichert())
                        {
                            var analysePD = person.GetAnalysePartnerDaten();
                            // Every existing private supplementary contract is removed from the
                            // analysis partner data. ToList materialises the query first, so the
                            // removal loop does not enumerate a sequence that the removals might
                            // change.
                            foreach (var pkvZusatzVertrag in analysePD.AbfrageBestehendePrivateKrankenZusatzVertraege().ToList())
                            {
                                analysePD.BestehenderVertrag.Remove(pkvZusatzVertrag);
                            }
                        }
                        // Each partner ID is recorded at most once. For example, a second update
                        // for partner 7 finds 7 already in the set and breaks.
                        if (person == null || kvArtWurdeFuerPersonMitIDGeaendert.Contains(person.PartnerID))
                        {
                            break;
                        }
                        kvArtWurdeFuerPersonMitIDGeaendert.Add(person.PartnerID);
                    }
                    break;
                case "GehaltKVUnternehmen":
                    if (person == null)
                    {
                        break;
                    }
                    BT_ZalrorixMitZusatzInfo.FuelleBipro(efi.WertText(), person);
                    break;
                case "GehaltKVBeitragMtl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetVollPkvBeitragMtl(efi.WertDezimal());
                    break;
                case "GehaltPflegeBeitragMtl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetVollPrivaterPflegeBeitragMtl(efi.WertDezimal());
                    break;
                case "GehaltKVSteuerBeitragMtl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetVollPkvBasisBeitragMtl(efi.WertDezimal());
                    break;
                case "GehaltPflegeSteuerBeitragMtl":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetVollPrivaterPflegeBasisBeitragMtl(efi.WertDezimal());
                    break;
                case "GehaltPflegeZusatz":
                    {
                        if (person == null)
                        {
                            break;
                        }
                        // The stored flag is the negation of the answer: true is stored as false.
                        // A yes/no answer also creates the statutory health insurance record if it
                        // is missing, and recomputes the care rate from the tax date and the
                        // partner list.
                        var zusatzKinderUnter23 = efi.WertBool();
                        if (zusatzKinderUnter23.HasValue)
                        {
                            person.SetKennzeichenMitKindernOderUnter23(!zusatzKinderUnter23.Value);
                            if (person.GesetzlicheKrankenversicherung == null)
                            {
                                person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                            }
                            person.GesetzlicheKrankenversicherung.BeitragssatzPflege =
                                BT_SozVers.BeitragssatzPflegeMitKinderlosenzuschlag(person.GetSteuerTermin(),
                                    Daten.Partnerliste(), person.PartnerID);
                        }
                        else
                        {
                            // An empty answer clears the flag but leaves any previously computed
                            // care contribution rate as it is.
                            person.SetKennzeichenMitKindernOderUnter23(null);
                        }
                        break;
                    }
                case "GehaltVwlAG":
                    if (person == null)
                    {
                        break;
                    }
                    person.SetVwlAG(efi.WertDezimal());
                    break;
                case "AnalysePartnerDatenNotiz":
                    if (person == null)
                    {
                        break;
                    }
                    var notiz = efi.WertText();
                    var ap = person.GetAnalysePartnerDaten();
                    // Analysis partner data is created only for a non-blank note. A blank note for
                    // a person without such data is dropped; otherwise it overwrites the existing
                    // note.
                    if (!string.IsNullOrWhiteSpace(notiz) && ap == null)
                    {
                        ap = new BT_AnalysePartnerDaten();
                        person.SetAnalysePartnerDaten(ap);
                    }
                    if (ap == null)
                    {
                        break;
                    }
                    ap.Notiz = notiz;
                    break;
                case "GruppeButtonZeile":
                    foreach (var kind in efi.KindInfos)
                    {
                        // Only the presence of a sign or print button among the children matters;
                        // their values are not read. The parent group key picks the flag. Both
                        // flags are only set to true here.
                        if (kind.Schluessel == "ButtonUnterschreiben" || kind.Schluessel == "ButtonDrucken")
                        {
                            if (efi.ElternInfo != null && efi.ElternInfo.Schluessel == "GruppeAnalyseAuftrag")
                            {
                                AnalyseAuftragDrucken = true;
                            }
                            else if (efi.ElternInfo != null && efi.ElternInfo.Schluessel == "GruppeWerbung")
                            {
                                WerbeeinwilligungDrucken = true;
                            }
                        }
                    }
                    break;
                case "HobbyDesPartners":
                    AnalyseDaten.SetHobbyText(efi.WertText(), true);
                    break;
                case "WeitereEingabe":
                case "WeitereEingabeKind":
                    // Only an explicit true answer adds a child; false and null do nothing.
                    if (efi.WertBool() != true)
                    {
                        break;
                    }
                    // The count grows by one from the current value, for example from 2 to 3. The
                    // expander two levels up is then marked to be expanded.
                    SetKinder(AnzahlKinder + 1, Kunde);
                    if (efi.ElternInfo != null && efi.ElternInfo.ElternInfo != null)
                    {
                        AddAufzuklappenderExpander(efi.ElternInfo.ElternInfo.Schluessel);
                    }
                    break;
                case "GrpBesitzSonstiges":
                    SetWertEfiBesitzSonstiges(efi);
                    break;
                default:
                    // Unhandled keys get the original personObj, not the cast person.
                    BlBasisOf.SetWertPersonObj(efi, personObj);
                    break;
            }
        }
    }
}
