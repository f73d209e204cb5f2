/*
 * Builds the tariff entry fields for one insured person and binds each field to that person's
 * health product. It first loads the person's product and the policyholder's product, works out
 * the person's age at the start date and gets default values from BestimmeVoreinstellungen. It
 * then adds fields for outpatient, inpatient and dental modules, daily allowances, hospital daily
 * allowance, option 1 and long-term care. The person's group contract number decides which tariffs
 * each field offers. Each field takes its choices and default from the group-contract lists and
 * the default product, and is attached through GetWertProduktObj and SetWertProduktObj. Finally
 * the product's requested payment frequency is copied to all health products.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using SYRIVO.Net.Global;

#endregion

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// wird wird von diversen Methoden aufgerufen (AddGruppeMeinMix, usw)
        /// Hier ist die Kernfunktionalität des Tarifierungs-Dialogs implementiert.
        /// </summary>
        /// <param name="gruppe"></param>
        /// <param name="berufkriterien"></param>
        protected override void AddTarifErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_Berufkriterien berufkriterien = null)
        {
            // The policyholder's product is loaded as well because its start date is the fallback
            // when the person's own product has none.
            BT_KrankenProdukt produkt = HoleKrankenProdukt(person.PartnerID);
            BT_KrankenProdukt produktVN = HoleKrankenProdukt(VN_ID);

            // This age uses only the person's own product start date, which may be null. It is
            // passed to the dental and hospital daily rate lookups, while vsJahre below uses the
            // fallback start date.
            int? lebensalter = person.Lebensalter(produkt.Beginn_DateTime);
            if (person.Geburtsdatum_DateTime == null)
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "Fehler in AddTarifErfassungsfelder: Geburtsdatum fehlt."));

            // The method only fails when both start dates are missing. If only the person's
            // product lacks one, the policyholder's start date is used.
            if(produkt.Beginn_DateTime == null)
            {
                if (produktVN.Beginn_DateTime == null)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                        "Fehler in AddTarifErfassungsfelder: Beginn fehlt in Produkt und ProduktVN."));
                }
            }
            // vsJahre is the age at the effective start date. It drives every age threshold below:
            // up to 15 for the dental default swap, up to 16 for child presets, from 21 for the
            // adult hospital maximum, and above 20 for the adult care preset.
            int vsJahre = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, (produkt.Beginn_DateTime ?? produktVN.Beginn_DateTime).Value);
            BT_KrankenProdukt standardwertprodukt;
            BT_PflegerechnerDaten pflegedaten;
            BT_ErfassungsfeldInfo errorMeldung;
            // Fills the default product and the care data used as default sources by all of the
            // fields below.
            BestimmeVoreinstellungen(vsJahre, out standardwertprodukt, out pflegedaten, out errorMeldung);
            SetzeBezeichnung(produkt, person.PartnerID);

            #region Ergänzungen
            // In Angebot Plus mode the modules go into a separate subgroup inside gruppe.
            // Otherwise eergaenzungen becomes gruppe itself. Every later AddTo targets
            // eergaenzungen, so this choice decides where all module fields appear.
            BT_ErfassungsfeldInfo eergaenzungen = BT_KrankenEfiFactory.GruppenZusatzversicherungEfi;
            eergaenzungen.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
            eergaenzungen.AnzeigeText = "Ergänzungen zur gesetzlichen Krankenversicherung";

            if (TAA.IstAngebotPlus()) {
                gruppe.Add(eergaenzungen);
            } else {
                eergaenzungen = gruppe;
            }

            // The group number stays 0 when there is no group partner. TryParse also writes 0 when
            // the number is not numeric. This value is passed to every GruppenvertragTarife query.
            int fVvGruppennummer = 0;
            if (person.Gruppenvertragspartner != null) {
                int.TryParse(person.Gruppenvertragspartner.Gruppenvertragsnummer, out fVvGruppennummer);
            }
            #region ambulant
            BT_ErfassungsfeldInfo<string> eambulant = BT_KrankenEfiFactory.AmbulanteErgaenzungsEfi;
            eambulant.AnzeigeText = "Ambulante Zusatzbausteine";
            eambulant.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
            // If the entry-age check for ASM returns false, the choices and default are limited to
            // the AlleAb60 set.
            if (PruefeEintrittsalter(eambulant, produkt, BT_Tarif.KV_TARIFE.ASM, "", "SuH bzw. AMed"))
            {
                // When the E_A check returns false, the full new list without sport is offered and
                // HG5 is removed. When it returns true, only the group-contract list is offered.
                // In both cases the default is taken from the group-contract list.
                bool amEA = PruefeEintrittsalter(eambulant, produkt, BT_Tarif.KV_TARIFE.E_A,
                    SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisEinschraenkungWegenAlter);
                List<BT_InfoTarifBasis<BT_AmbulantInfo>> ams = GruppenvertragTarife.AmbulanteErgaenzung(fVvGruppennummer);
                if (!amEA)
                {
                    eambulant.AuswahlListe = BT_InfoTarifBasis<BT_AmbulantInfo>.AuswahlListe(produkt,
                        BT_AmbulantInfo.AlleNeuenOhneSport()).ToList();
                    eambulant.RemoveKennzeichen(BT_Kennzeichen.HG5);
                    eambulant.StandardWert = BT_InfoTarifBasis<BT_AmbulantInfo>.GetWert(standardwertprodukt, ams);
                }
                else
                {
                    eambulant.AuswahlListe = BT_InfoTarifBasis<BT_AmbulantInfo>.AuswahlListe(
                        produkt, ams).ToList();
                    eambulant.StandardWert = BT_InfoTarifBasis<BT_AmbulantInfo>.GetWert(standardwertprodukt, ams);
                }
            }
            else
            {
                eambulant.AuswahlListe = BT_InfoTarifBasis<BT_AmbulantInfo>.AuswahlListe(
            produkt, BT_AmbulantInfo.AlleAb60()).ToList();
                eambulant.StandardWert = BT_InfoTarifBasis<BT_AmbulantInfo>.GetWert(standardwertprodukt,
                    BT_AmbulantInfo.AlleAb60());
            }
            // Example: with vsJahre 12 and a default containing E_A, the default becomes E_FB. At
            // 16 the default is kept.
            if (vsJahre <= 15 && eambulant.StandardWert != null && eambulant.StandardWert.Contains(BT_Tarif.KV_TARIFE.E_A.ToString()))
                eambulant.StandardWert =  BT_Tarif.KV_TARIFE.E_FB.ToString();
            // The field is bound to the product, with the computed value passed as its default.
            eambulant.AddTo(eergaenzungen, produkt, GetWertProduktObj, eambulant.StandardWert, SetWertProduktObj);

            #endregion
            #region Stationär

            BT_ErfassungsfeldInfo<string> estationaer = BT_KrankenEfiFactory.StationaereErgaenzungsEfi;
            estationaer.AnzeigeText = "Stationäre Zusatzbausteine";
            estationaer.Kennzeichen = BT_Kennzeichen.AnzeigeFett;
            // A product with Inform gets only the "none" choice. An information message says that
            // SP, S_S or S_A cannot be combined with E_A.
            if (produkt.HatInform())
            {
                estationaer.AuswahlListe =
                    BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(produkt, BT_StationaerInfo.KeineAuswahl()).ToList();
                estationaer.StandardWert = BT_StationaerInfo.Kein.Schluessel;
                estationaer.Wert = BT_StationaerInfo.Kein.Text;
                estationaer.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, null, 
                    string.Format(BL.KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar, 
                    BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SP) + ", " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.S_S)
                    + " oder " + BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.S_A), BT_KrankenBasis.TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.E_A))));
            }
            else
            {
                // If the SP entry-age check returns false, the AlleAb60 list is offered. HG5 is
                // removed only when there is more than one choice and the default contains none of
                // SG1, SG2 or kein. The comparison is case-sensitive.
                if (!PruefeEintrittsalter(estationaer, produkt, BT_Tarif.KV_TARIFE.SP, "", "SG1 bzw. SG2"))
                {
                    estationaer.AuswahlListe = BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(
                        produkt, BT_StationaerInfo.AlleAb60()).ToList();
                    estationaer.StandardWert = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(standardwertprodukt, BT_StationaerInfo.AlleAb60());
                    if (estationaer.AuswahlListe.Count > 1 && estationaer.StandardWert != null
                        && !estationaer.StandardWert.Contains("SG1")
                        && !estationaer.StandardWert.Contains("SG2")
                        && !estationaer.StandardWert.Contains("kein"))
                        estationaer.RemoveKennzeichen(BT_Kennzeichen.HG5);
                }
                else
                {
                    // If the check returns true, both the choices and the default come from the
                    // group-contract inpatient list.
                    List<BT_InfoTarifBasis<BT_StationaerInfo>> ss = GruppenvertragTarife.StationaereErgaenzung(fVvGruppennummer);
                    estationaer.AuswahlListe = BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(produkt, ss).ToList();
                    estationaer.StandardWert = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(standardwertprodukt, ss);
                }
            }

            estationaer.AddTo(eergaenzungen, produkt, GetWertProduktObj, estationaer.StandardWert, SetWertProduktObj);
            // This runs after binding, so it only fills the displayed value when the binding left
            // it null.
            if (estationaer.Wert == null)
                estationaer.Wert = "Kein";
            #endregion
            #region Zahn
            BT_ErfassungsfeldInfo<string> ezahn = BT_KrankenEfiFactory.ZahnersatzErgaenzungEfi;
            ezahn.AnzeigeText = "Zahn-Zusatzbausteine";
            // The dental field is shown in bold only for a supplementary insurance product. For
            // any other product the bold flag is removed.
            if (produkt.IstZusatzversicherung())
                ezahn.Kennzeichen = BT_Kennzeichen.AnzeigeFett;
            else
                ezahn.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);

            // The entry-age check runs only when the group list has more than one entry. It tests
            // the first entry's first tariff, and the message names its first one or two tariffs.
            // This indexing assumes the first entry holds at least one tariff.
            List<BT_InfoTarifBasis<BT_ZahnInfo>> zahnsGruppenvertrag = GruppenvertragTarife.ZahnersatzErgaenzung(fVvGruppennummer, produkt, lebensalter).ToList();
            if (zahnsGruppenvertrag.Count > 1)
            {
                if (zahnsGruppenvertrag[0].Tarife.Count > 1)
                {
                    PruefeEintrittsalter(ezahn, produkt, zahnsGruppenvertrag[0].Tarife[0], "", zahnsGruppenvertrag[0].Tarife[0].ToString() + " bzw. " + zahnsGruppenvertrag[0].Tarife[1].ToString());
                }
                else
                {
                    PruefeEintrittsalter(ezahn, produkt, zahnsGruppenvertrag[0].Tarife[0], "", zahnsGruppenvertrag[0].Tarife[0].ToString());
                }
            }
            // The default is looked up among all dental tariffs, while the choices come only from
            // the group-contract list.
            ezahn.StandardWert = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(standardwertprodukt, BT_ZahnInfo.Alle());
            ezahn.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(produkt, zahnsGruppenvertrag).ToList();
            ezahn.AddTo(eergaenzungen, produkt, GetWertProduktObj, ezahn.StandardWert, SetWertProduktObj);
            #endregion
            #endregion

            #region TS
            // Self-employed persons whose group allows TS or TF get the self-employed daily
            // allowance fields. For everyone else, any existing TS or TF on the product is reset
            // to "Kein" for both positions, 1 and 2.
            if (person.IstSelbststaendig()
                && (GruppenvertragTarife.IstTsVersicherbar(fVvGruppennummer)
                || GruppenvertragTarife.IstTfVersicherbar(fVvGruppennummer)))
                AddTSErfassungsfelder(eergaenzungen, produkt, standardwertprodukt, berufkriterien, person);
            else
            {
                if (produkt.HatTS() || produkt.HatTF())
                {
                    BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", produkt, BT_TagegeldSelbststInfo.Alle(), 1, true);
                    BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", produkt, BT_TagegeldSelbststInfo.Alle(), 2, true);
                }
                #region TA
                // Employees, or any person outside Angebot Plus, get the TA fields if the group
                // allows TA. Otherwise an existing TA is reset to "Kein" in the branch below.
                if ((person.IstAngestellt() || !TAA.IstAngebotPlus())
                    && GruppenvertragTarife.IstTaVersicherbar(fVvGruppennummer))
                {
                    // TA is preset on the product only when the job status has not been updated,
                    // the product has no TA yet and the person has not been on this product
                    // before. It takes the default id, or "Kein" when that id is empty.
                    if (!this.StellungBerufAktualisiert && !produkt.HatTA())
                    {
                        if (!WarSchonAufProduktFuerPerson(person.PartnerID, null))
                        {
                            string id = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(standardwertprodukt, BT_TagegeldArbeiterInfo.Alle());
                            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(!string.IsNullOrEmpty(id) ? id : "Kein", produkt, BT_TagegeldArbeiterInfo.Alle());
                        }
                    }
                    AddTAErfassungsfelder(eergaenzungen, produkt, standardwertprodukt, berufkriterien, false, person);
                }
                else if (produkt.HatTA())
                    BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro("Kein", produkt, BT_TagegeldArbeiterInfo.Alle());
                #endregion
            }
            #endregion
            #region KHT 
            // The checkbox default comes from the child preset for vsJahre up to 16 and from the
            // default product otherwise.
            if (GruppenvertragTarife.IstTarifVersicherbar(fVvGruppennummer, BT_Tarif.KV_TARIFE.KHT))
            {
                BT_ErfassungsfeldInfo<bool?> ekhh = BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
                ekhh.StandardWert =
                     (vsJahre <= 16) ? VoreinstellungProduktKinder.HatKHT() : standardwertprodukt.HatKHT();
                PruefeEintrittsalter(ekhh, produkt, BT_Tarif.KV_TARIFE.KHT);
                ekhh.AddTo(eergaenzungen, produkt, GetWertProduktObj, ekhh.StandardWert, SetWertProduktObj);

                // The daily rate field is added only when the product already has KHT. Example:
                // with vsJahre 18 the child and youth maximum applies, and from 21 the general
                // maximum applies. A preset without a KHT rate gives a default of 0.
                if (produkt.HatKHT())
                {
                    BT_ErfassungsfeldInfo<int?> ekhth = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(lebensalter);
                    ekhth.Max = (vsJahre >= 21) ?
                        BT_KrankenBegrenzungen.MaxTagessatzKHT : BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
                    ekhth.MaxFehlerText = string.Format(BL.KrankenBasis.Properties.Resources.FehlerMaxTagessatz, ekhth.Max);
                    ekhth.Min = BT_KrankenBegrenzungen.MinTagessatzKHT;
                    ekhth.MinFehlerText = string.Format(BL.KrankenBasis.Properties.Resources.FehlerMinTagessatz, ekhth.Min);
                    ekhth.StandardWert =
                        (vsJahre <= 16) ? VoreinstellungProduktKinder.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT) ?? 0 :
                        standardwertprodukt.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT) ?? 0;
                    PruefeEintrittsalter(ekhth, produkt, BT_Tarif.KV_TARIFE.KHT);
                    ekhth.AddTo(eergaenzungen, produkt, GetWertProduktObj, ekhth.StandardWert, SetWertProduktObj);
                }
            }
            #endregion
            #region Option 1  Vollversicherung
            // The entry-age check always runs. The field is added only when there is no current
            // user or the user lacks the KV_BKKGS right. This overload passes no explicit default.
            if (GruppenvertragTarife.IstTarifVersicherbar(fVvGruppennummer, BT_Tarif.KV_TARIFE.Opt1))
            {
                BT_ErfassungsfeldInfo<bool?> efi_op1_vollvJN
                    = BT_KrankenEfiFactory.OptionVollversicherungJNEfi;
                PruefeEintrittsalter(efi_op1_vollvJN, produkt, BT_Tarif.KV_TARIFE.Opt1);

                if (AktuellerBenutzer == null
                    || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS))
                    efi_op1_vollvJN.AddTo(eergaenzungen, produkt, GetWertProduktObj, SetWertProduktObj);
            }
            #endregion

            #region Option 2  PflegeEr
            // The care default is true when the default product has NPV or the care data marks
            // fixed daily rates. Outside Angebot Plus it is forced to false and the field is
            // disabled.
            if (GruppenvertragTarife.IstPflegeZusatzVersicherbar(fVvGruppennummer))
            {
                BT_ErfassungsfeldInfo<bool?> ppflegeer = BT_KrankenEfiFactory.PflegeVersicherungAbschliessenJN;
                ppflegeer.StandardWert = (standardwertprodukt.HatNPV() || pflegedaten.TagessaetzeFestJN == true) ? true : false;

                if (TAA.IstAngebotPlus() == false)
                {
                    ppflegeer.StandardWert = false;
                    ppflegeer.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }

                // Erneuter Hack für SchlüsselId 87728. TeamWiki-Referenz: 1001
                bool zusatzVorhandenNichtBisPflegegradVier = false;
                // The flag is set to true here, so the block below runs. It marks care protection
                // as not wanted for this product, applies HG5, removes bold and adds a hint that
                // points to the other calculators.
                zusatzVorhandenNichtBisPflegegradVier = true;
                if (zusatzVorhandenNichtBisPflegegradVier)
                {
                    base.PflegeabsicherungGewuenschtFuerProdukt(produkt.ID, false);
                    ppflegeer.AddKennzeichen(BT_Kennzeichen.HG5);
                    ppflegeer.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
                    ppflegeer.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, null,
                        "Bitte führen Sie die Berechnung einer Pflegeversicherung im  Profirechner-Zusatz bzw. im Pflegerechner aus"));
                }
                // The field is attached after its flags and message are set, so they are bound
                // with it.
                ppflegeer.AddTo(eergaenzungen, produkt, GetWertProduktObj, SetWertProduktObj);

                // Erneuter Hack für SchlüsselId 87728. TeamWiki-Referenz: 1001
                if (!TAA.IstAngebotPlus() || zusatzVorhandenNichtBisPflegegradVier)
                {

                    // technische Daten des Produktes löschen
                    base.TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.EingabeListePflege + "_" + produkt.ID);

                    // After the product's care input list in the technical data is deleted, PTF,
                    // PZB and PZF are removed. PB and EM are also removed, each only where the
                    // group contract allows that tariff.
                    if (GruppenvertragTarife.IstPtfVersicherbar(fVvGruppennummer))
                    {
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF, false);
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PZB, false);
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PZF, false);
                    }
                    if (GruppenvertragTarife.IstTarifVersicherbar(fVvGruppennummer, BT_Tarif.KV_TARIFE.PB))
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PB, false);
                    if (GruppenvertragTarife.IstTarifVersicherbar(fVvGruppennummer, BT_Tarif.KV_TARIFE.EM))
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.EM, false);
                }
                else
                {
                    // In this branch a person over 20 uses the adult preset and anyone else uses
                    // the youth preset. The care fields are added to gruppe rather than to
                    // eergaenzungen, and only when care protection is wanted for this product.
                    BT_KrankenProdukt avsProdukt =
                        vsJahre > 20 ? VoreinstellungProduktErwachsene : VoreinstellungProduktJugendliche;
                    if (base.PflegeabsicherungGewuenschtFuerProdukt(produkt.ID))
                    {
                        AddPflegeVersicherungEfis(gruppe, produkt, avsProdukt, person, pflegedaten);
                    }
                }
            }
            #endregion
            // The product's requested payment frequency is applied to every health product, so all
            // of them share one frequency.
            if (produkt.GewuenschteZahlungsweise != null)
            {
                SetZahlweiseAlleKrankenProdukte(produkt.GewuenschteZahlungsweise.ToString());
            }
        }
    }
}
