/*
 * Writes one captured form field into the advice data model: the insured person, the consultation
 * record, the analysis partner data or the employee recommendation. The field's key picks the
 * target, and missing sub-objects (household, prior-knowledge block, supply components, contra
 * reasons) are created on first use so later fields for the same target update them. The two ref
 * parameters carry state between calls: an "AngabeIstRente" field is applied only once the flag is
 * already true. The pension-claim cases look up components by the rent indication already stored
 * on the insured person, so field order matters.
 */
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    /// <summary>
    /// Beratungsbogen
    /// </summary>
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        /// <summary>
        /// efi must not be null. setzeAngabeIstRente and efiAngabeIstRente keep their values
        /// between calls that pass the same variables, which is how the deferred handling of the
        /// "AngabeIstRente" field works.
        /// </summary>
        private void SetWertEfiKundenangaben(BT_ErfassungsfeldInfo efi, ref bool setzeAngabeIstRente, ref BT_ErfassungsfeldInfo efiAngabeIstRente)
        {
            // Falls back to creating a consultation, so every case below can use beratung without
            // a null check.
            var beratung = GetBeratung() ?? LegeBeratungAn();
            // ReSharper disable PossibleInvalidOperationException
            BT_AnalysePartnerDaten analysePartner = GetAnalysePartnerDatenBeratungsbogen();
            // Keys are matched as exact, case-sensitive strings. analysePartner is fetched before
            // the switch and used without a null check in the analysis-related cases.
            switch (efi.Schluessel)
            {
                case "Familienstand":
                    BT_FamilienstandInfo.FuelleBiPro(efi.WertText(), VersichertePerson);
                    break;
                case "AnzahlKinder":
                    // The household is created lazily in both child-related cases, so AnzahlKinder
                    // and AlterKinder can arrive in either order and still share one household
                    // object.
                    if (VersichertePerson.Haushalt == null) VersichertePerson.Haushalt = new BT_Haushalt();
                    VersichertePerson.Haushalt.AnzahlKinder = efi.WertZahl();
                    break;
                case "AlterKinder":
                    if (VersichertePerson.Haushalt == null) VersichertePerson.Haushalt = new BT_Haushalt();
                    VersichertePerson.Haushalt.AlterDerKinder = efi.WertText();
                    break;
                case "Status":
                    BT_StellungImBetriebInfo.FuelleBipro(efi.WertText(), VersichertePerson, IstAuslagerung || IstPensionszusage);
                    break;
                case "WeitereGespraechsteilnehmer1":
                    // Only the first conversation partner of type BT_GespraechsPartner is
                    // considered. If there is none, or its PartnerID does not resolve through
                    // Daten.GetPartner, the partner returned by
                    // LegeGespraechspartnerBeratungArbeitnehmerAn receives the name instead.
                    var gp = beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>().FirstOrDefault();
                    BT_Partner person = null;
                    if (gp != null)
                        person = Daten.GetPartner(gp.PartnerID);
                    if (person == null)
                        person = LegeGespraechspartnerBeratungArbeitnehmerAn();
                    person.SetNameLang(efi.WertText());
                    break;
                case "TarifvertragName":
                    VersichertePerson.GetUnternehmensdaten().TarifvertragName = efi.WertText();
                    break;
                case "ArbeitsvertraglicheBindung":
                    VersichertePerson.GetUnternehmensdaten().ArbeitsvertraglicheBindung = efi.WertText();
                    break;
                case "VertrautAufgrundBeruf":
                    // The prior-knowledge block is created on demand here and in the next two
                    // cases, so whichever of these fields comes first sets it up.
                    if (beratung.BeratungVorkenntnisKunde == null) beratung.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
                    var vkk = beratung.BeratungVorkenntnisKunde;
                    vkk.VertrautAufgrundBeruf = efi.WertBool();
                    // BenoetigtUmfassendeBeratung is recomputed whenever either flag is written.
                    // It is true only when both compare equal to false: false/false gives true,
                    // false/true gives false.
                    if (vkk.VertrautAufgrundBeruf == false && vkk.DurchSpezialistenAufgeklaert == false)
                        vkk.BenoetigtUmfassendeBeratung = true;
                    else
                        vkk.BenoetigtUmfassendeBeratung = false;
                    break;
                case "DurchSpezialistenAufgeklaert":
                    if (beratung.BeratungVorkenntnisKunde == null) beratung.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
                    var vkk2 = beratung.BeratungVorkenntnisKunde;
                    vkk2.DurchSpezialistenAufgeklaert = efi.WertBool();
                    // The same rule as in VertrautAufgrundBeruf is repeated, because the two
                    // fields can arrive in either order. The second one to be written decides the
                    // result with both values known.
                    if (vkk2.VertrautAufgrundBeruf == false && vkk2.DurchSpezialistenAufgeklaert == false)
                        vkk2.BenoetigtUmfassendeBeratung = true;
                    else
                        vkk2.BenoetigtUmfassendeBeratung = false;
                    break;
                case "BesonderheitBeratung":
                    if (beratung.BeratungVorkenntnisKunde == null) beratung.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
                    // The free text about special circumstances is stored as VerwendeteInformation
                    // on the prior-knowledge block.
                    beratung.BeratungVorkenntnisKunde.VerwendeteInformation = efi.WertText();
                    break;
                case "BedarfsanalyseAuswahl":
                    BT_BedarfsanalyseAuswahlInfo.FuelleBiPro(efi.WertText(), VersichertePerson);
                    break;
                case "BedarfsanalyseBegruendung":
                    analysePartner.BedarfsanalyseBegruendung = efi.WertText();
                    break;
                case "AngabeIstRente":
                    // With the flag false, the field is only remembered and the flag is raised.
                    // With the flag true, the rent indication is written to analysePartner and
                    // LoescheBedarfsanalyseBu runs. The two lines after this block run in both
                    // cases, so efiAngabeIstRente always ends up holding the latest such field.
                    if (setzeAngabeIstRente)
                    {
                        BT_AngabeIstRenteInfo.FuelleBipro(efi.WertText(), analysePartner);
                        LoescheBedarfsanalyseBu();
                    }
                    setzeAngabeIstRente = true;
                    efiAngabeIstRente = efi;
                    break;
                case "Bedarfsanalyse":
                    BT_BruttoNettoInfo.FuelleBipro(efi.WertText(), beratung);
                    break;
                case "MonatlichesEinkommen":
                    // The gross monthly income goes to the entry that FirstOrNew returns from the
                    // person's income collection.
                    VersichertePerson.Einkommen.FirstOrNew().Bruttomonatseinkommen = efi.WertDezimal();
                    break;
                case "Versorgungswunsch":
                    // Only the first desired-supply entry that is a
                    // BT_GewuenschterVersorgungsbaustein is updated. Any other entries in
                    // GewuenschteVersorgung stay untouched.
                    var vwbaust = analysePartner.GewuenschteVersorgung.FirstOrDefault(x => x is BT_GewuenschterVersorgungsbaustein) as BT_GewuenschterVersorgungsbaustein;
                    if (vwbaust == null)
                    {
                        vwbaust = new BT_GewuenschterVersorgungsbaustein();
                        vwbaust.VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe;
                        vwbaust.Wert = efi.WertDezimal();
                        analysePartner.GewuenschteVersorgung.Add(vwbaust);
                        // return here has the same effect as break, because no code follows the
                        // switch.
                        return;
                    }
                    vwbaust.Wert = efi.WertDezimal();
                    vwbaust.VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe;
                    break;
                case "GesetzlicherRentenanspruch":
                    // ra2 is the type id derived from the rent indication currently stored on the
                    // person, and components are looked up by it. If that indication changes
                    // before this field arrives, a new component is created and the old one stays
                    // in the list.
                    var ra2 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    var ra = analysePartner.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == ra2);
                    if (ra == null)
                    {
                        ra = new BT_GesetzlicherVersorgungsbaustein { VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe, ArtID = ra2, Wert = efi.WertDezimal() };
                        analysePartner.VorhandeneVersorgung.Add(ra);
                        return;
                    }
                    // An existing component keeps its earlier VorgabeArt when the value is
                    // unchanged. For example, with stored 1200 and input 1200 the VorgabeArt is
                    // left as it was, while an input of 1300 marks it Kundeneingabe.
                    if (ra.Wert != efi.WertDezimal())
                        ra.VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe;
                    ra.ArtID = ra2;
                    ra.Wert = efi.WertDezimal();
                    break;
                case "QuelleGesetzlicherRentenanspruch":
                    var ra3 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    var ra1 = analysePartner.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == ra3);
                    if (ra1 == null)
                    {
                        // If the source text arrives before the amount, the component is created
                        // without a Wert. A later GesetzlicherRentenanspruch call finds it again
                        // through the same ArtID and fills in the amount.
                        ra1 = new BT_GesetzlicherVersorgungsbaustein { VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe, ArtID = ra3 };
                        analysePartner.VorhandeneVersorgung.Add(ra1);
                    }
                    ra1.Beschreibung = efi.WertText();
                    break;
                case "BetrieblicherRentenanspruch":
                    var bb2 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    // Components are matched on both RechtlicheGestaltung and ArtID. This keeps
                    // occupational and private entries for the same type id apart within the one
                    // VorhandeneVersorgung list.
                    var bb = analysePartner.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(
                            x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == bb2);
                    if (bb == null)
                    {
                        bb = new BT_VorhandenerVersorgungsbaustein { ArtID = bb2, RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung };
                        analysePartner.VorhandeneVersorgung.Add(bb);
                    }
                    // Unlike the statutory case, the occupational amount is written without
                    // touching VorgabeArt.
                    bb.Wert = efi.WertDezimal();
                    break;
                case "QuelleBetrieblicherRentenanspruch":
                    var bb3 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    var add = analysePartner.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(
                            x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == bb3);
                    if (add == null)
                    {
                        add = new BT_VorhandenerVersorgungsbaustein { ArtID = bb3, RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung };
                        analysePartner.VorhandeneVersorgung.Add(add);
                    }
                    // The occupational source text goes into Beschreibung of the component found
                    // or created with the same key as the amount.
                    add.Beschreibung = efi.WertText();
                    break;
                case "PrivaterRentenanspruch":
                    var prva = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    var art = analysePartner.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(
                            x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == prva);
                    if (art == null)
                    {
                        art = new BT_VorhandenerVersorgungsbaustein { ArtID = prva, RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivatjalveNex };
                        analysePartner.VorhandeneVersorgung.Add(art);
                    }
                    art.Wert = efi.WertDezimal();
                    break;
                case "QuellePrivaterRentenanspruch":
                    var prva2 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson));
                    var bez = analysePartner.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(
                            x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == prva2);
                    if (bez == null)
                    {
                        bez = new BT_VorhandenerVersorgungsbaustein { ArtID = prva2, RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivatjalveNex };
                        analysePartner.VorhandeneVersorgung.Add(bez);
                    }
                    // The private source text shares its component with PrivaterRentenanspruch
                    // through the same RechtlicheGestaltung and ArtID pair.
                    bez.Beschreibung = efi.WertText();
                    break;
                case "HoehereBeitragsaufwand":
                    // Each contra-reason case first adds an entry with its ArtID to the
                    // recommendation's Grund if ErstelleGrundContraListe does not yet list one. It
                    // then sets the value on the entry from that list. This needs the list to
                    // include the entry just added; otherwise First throws
                    // InvalidOperationException.
                    if (
                        !ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                             .Any(x => x.ArtID == BT_ST_GrundContra.HoehererBeitragsaufwandNichtMoeglich)
                        )
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.HoehererBeitragsaufwandNichtMoeglich});

                    // The yes/no answer is stored as Zustimmung on the reason entry.
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                        .First(x => x.ArtID == BT_ST_GrundContra.HoehererBeitragsaufwandNichtMoeglich)
                        .Zustimmung = efi.WertBool();
                    break;
                case "WeiterePersonenHaushaltseinkommen":
                    if (
                        !ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                             .Any(x => x.ArtID == BT_ST_GrundContra.WeiterePersonMitEinkommen)
                        )
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.WeiterePersonMitEinkommen });

                    // The same ensure-then-set pattern applies for another person contributing
                    // household income.
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                        .First(x => x.ArtID == BT_ST_GrundContra.WeiterePersonMitEinkommen)
                        .Zustimmung = efi.WertBool();
                    break;
                case "WegfallZukuenftigerVerpflichtungen":
                    if (
                        !ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                             .Any(x => x.ArtID == BT_ST_GrundContra.WegfallVonBelastungen)
                        )
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.WegfallVonBelastungen });

                    // The same pattern applies for future obligations that will fall away.
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                        .First(x => x.ArtID == BT_ST_GrundContra.WegfallVonBelastungen)
                        .Zustimmung = efi.WertBool();
                    break;
                case "MaxEndalter":
                    if (
                        !ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                             .Any(x => x.ArtID == BT_ST_GrundContra.MaximalVersicherbaresEndalter)
                        )
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.MaximalVersicherbaresEndalter });

                    // The same pattern applies for the maximum insurable end age.
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                        .First(x => x.ArtID == BT_ST_GrundContra.MaximalVersicherbaresEndalter)
                        .Zustimmung = efi.WertBool();
                    break;
                case "WeitereGrundContra":
                    if (
                        !ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                             .Any(x => x.ArtID == BT_ST_GrundContra.WeitereGrundContra)
                        )
                        GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundContra { ArtID = BT_ST_GrundContra.WeitereGrundContra });

                    // For the free-form reason, text is stored in Beschreibung and Zustimmung is
                    // left unchanged.
                    ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer())
                        .First(x => x.ArtID == BT_ST_GrundContra.WeitereGrundContra)
                        .Beschreibung = efi.WertText();
                    break;
                case "BedarfsanalyseFreieEingabe":
                    // The free-text needs-analysis entry is passed with the insured person to its
                    // own helper, separate from the selection handled in BedarfsanalyseAuswahl.
                    BT_BedarfsanalyseAuswahlInfo.FuelleBiProBedarfsanalyseFreieEingabe(efi.WertText(), VersichertePerson);
                    break;
                default:
                    // Keys not listed above leave every object unchanged.
                    return;
            }
            // ReSharper restore PossibleInvalidOperationException
        }
    }
}
