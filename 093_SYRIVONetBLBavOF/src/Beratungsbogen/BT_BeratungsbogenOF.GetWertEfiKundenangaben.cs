/*
 * Looks up the value for one form field, chosen by the field's key, and returns it as an object,
 * with null meaning no value. It returns null at once when no consultation is available. Otherwise
 * it takes the value from one of these sources: the insured person, the consultation, the partner
 * analysis data, or the contra-reason list built from the employee recommendation. The eight
 * pension-entitlement keys are handed on to GetWertEfiRentenversorgung. Any key not listed falls
 * through to null.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen {
    public partial class BT_BeratungsbogenOF : BT_BavBasis {
        private Object GetWertEfiKundenangaben(BT_ErfassungsfeldInfo efi) {
            BT_Beratung beratung = GetBeratung();
            if (beratung == null) {
                return null;
            }

            // Fetched once before the switch. Only the BedarfsanalyseBegruendung and
            // Versorgungswunsch cases read it.
            BT_AnalysePartnerDaten analyse = GetAnalysePartnerDatenBeratungsbogen();

            switch (efi.Schluessel) {
                case "Familienstand":
                    // The status is nullable. When set, its name string from ToString is returned
                    // rather than the raw value.
                    return VersichertePerson.Familienstand.HasValue
                        ? VersichertePerson.Familienstand.ToString()
                        : null;
                case "AnzahlKinder":
                    // The child count and the children's ages both come from the household record,
                    // and each is null when that record is absent.
                    return VersichertePerson.Haushalt == null
                        ? null
                        : VersichertePerson.Haushalt.AnzahlKinder;
                case "AlterKinder":
                    return VersichertePerson.Haushalt == null
                        ? null
                        : VersichertePerson.Haushalt.AlterDerKinder;
                case "Status":
                    // The status text depends on the person and on one flag that is true for
                    // either outsourcing or a pension promise. The entry's Text is returned, or
                    // null when Create yields nothing.
                    BT_StellungImBetriebInfo stellungImBetrieb = BT_StellungImBetriebInfo.Create(VersichertePerson,
                                                                                                 IstAuslagerung ||
                                                                                                 IstPensionszusage);
                    return stellungImBetrieb == null ? null : stellungImBetrieb.Text;
                case "WeitereGespraechsteilnehmer1":
                    // Only the first participant of type BT_GespraechsPartner is used, and entries
                    // of other types are skipped. Its PartnerID is resolved through Daten, and the
                    // long name is returned. The result is null when there is no such participant
                    // or the lookup finds no partner.
                    BT_GespraechsPartner partner =
                        beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>().FirstOrDefault();

                    BT_Partner part = null;
                    if (partner != null) {
                        part = Daten.GetPartner(partner.PartnerID);
                        if (part != null) {
                            return part.GetNameLang();
                        }
                    }

                    return null;
                case "TarifvertragName":
                    // Company data is read directly from the insured person, with no null guard in
                    // these two cases.
                    return VersichertePerson.GetUnternehmensdaten().TarifvertragName;
                case "ArbeitsvertraglicheBindung":
                    return VersichertePerson.GetUnternehmensdaten().ArbeitsvertraglicheBindung;
                case "VertrautAufgrundBeruf":
                    // These three cases read the customer's prior-knowledge record and return null
                    // when the consultation has none. BesonderheitBeratung maps to
                    // VerwendeteInformation.
                    return beratung.BeratungVorkenntnisKunde == null
                        ? null
                        : beratung.BeratungVorkenntnisKunde.VertrautAufgrundBeruf;
                case "DurchSpezialistenAufgeklaert":
                    return beratung.BeratungVorkenntnisKunde == null
                        ? null
                        : beratung.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert;
                case "BesonderheitBeratung":
                    return beratung.BeratungVorkenntnisKunde == null
                        ? null
                        : beratung.BeratungVorkenntnisKunde.VerwendeteInformation;
                case "BedarfsanalyseAuswahl":
                    BT_BedarfsanalyseAuswahlInfo bedarfsAnalyse =
                        BT_BedarfsanalyseAuswahlInfo.Create(VersichertePerson);
                    // Returns the selection's key, not its display text.
                    return bedarfsAnalyse == null ? null : bedarfsAnalyse.Schluessel;
                case "BedarfsanalyseBegruendung":
                    return analyse.BedarfsanalyseBegruendung;
                case "AngabeIstRente":
                    return (VersichertePerson == null)
                        ? null
                        : BT_AngabeIstRenteInfo.LeseBipro(VersichertePerson);
                case "Bedarfsanalyse":
                    return BT_BruttoNettoInfo.LeseBipro(beratung);
                case "MonatlichesEinkommen":
                    // The Count check ensures FirstOrDefault finds an entry, so only the first
                    // income record's gross monthly income is reported.
                    return (VersichertePerson.Einkommen.Count == 0)
                        ? null
                        : VersichertePerson.Einkommen.FirstOrDefault().Bruttomonatseinkommen;
                case "Versorgungswunsch":
                    // Picks the first wished-for provision of type
                    // BT_GewuenschterVersorgungsbaustein and returns its Wert. The result is null
                    // when there is none.
                    var vw = analyse.GewuenschteVersorgung.FirstOrDefault(x => x is BT_GewuenschterVersorgungsbaustein)
                             as BT_GewuenschterVersorgungsbaustein;
                    return vw != null ? vw.Wert : null;
                case "GesetzlicherRentenanspruch":
                case "QuelleGesetzlicherRentenanspruch":
                case "BetrieblicherRentenanspruch":
                case "QuelleBetrieblicherRentenanspruch":
                case "PrivaterRentenanspruch":
                case "QuellePrivaterRentenanspruch":
                case "SummeVersorgung":
                case "Versorgungsluecke":
                    // All eight pension keys go to one shared method, which receives the same
                    // field info and branches on its key.
                    return GetWertEfiRentenversorgung(efi);
                case "HoehereBeitragsaufwand":
                    // The contra list is built from the employee recommendation twice: once to
                    // test for the entry type and once to fetch it. The first matching entry's
                    // Zustimmung is returned, or null when that type is absent. The next three
                    // cases follow the same pattern with other type IDs.
                    return
                        // ReSharper disable once PossibleNullReferenceException
                        ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundContra.HoehererBeitragsaufwandNichtMoeglich)
                            ? ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).FirstOrDefault(
                                x => x.ArtID == BT_ST_GrundContra.HoehererBeitragsaufwandNichtMoeglich).Zustimmung
                            : null;
                case "WeiterePersonenHaushaltseinkommen":
                    return
                        ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(
                            x => x.ArtID == BT_ST_GrundContra.WeiterePersonMitEinkommen)
                            ? ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).FirstOrDefault(
                                x => x.ArtID == BT_ST_GrundContra.WeiterePersonMitEinkommen).Zustimmung
                            : null;
                case "WegfallZukuenftigerVerpflichtungen":
                    return
                        ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(
                            x => x.ArtID == BT_ST_GrundContra.WegfallVonBelastungen)
                            ? ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).FirstOrDefault(
                                x => x.ArtID == BT_ST_GrundContra.WegfallVonBelastungen)
                                .Zustimmung
                            : null;
                case "MaxEndalter":
                    return
                        ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(
                            x => x.ArtID == BT_ST_GrundContra.MaximalVersicherbaresEndalter)
                            ? ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).FirstOrDefault(
                                x => x.ArtID == BT_ST_GrundContra.MaximalVersicherbaresEndalter).Zustimmung
                            : null;
                // Unlike the cases above, this returns the entry's Beschreibung text rather than
                // its Zustimmung.
                case "WeitereGrundContra":
                    return
                        ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(
                            x => x.ArtID == BT_ST_GrundContra.WeitereGrundContra)
                            ? ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).FirstOrDefault(
                                x => x.ArtID == BT_ST_GrundContra.WeitereGrundContra).Beschreibung
                            : null;
                case "BedarfsanalyseFreieEingabe":
                    // Returns whatever free-text analysis entry the helper builds for the insured
                    // person.
                    return BT_BedarfsanalyseAuswahlInfo.CreateBedarfsanalyseFreieEingabe(VersichertePerson);
            }
            // Reached for any key no case handles.
            return null;
        }
    }
}
