/*
 * Builds the input-field groups for moving a pension commitment to the TALDAZA and RALDATOR
 * routes, and writes some of the entered choices back into the commitment model.
 * GetAngebotsauswahl is the entry point: it always starts with the transfer group, then adds
 * financing, investment and reinsurance groups according to the outsourcing flags, retiree status
 * and occupational status, and closes with a button row. Each group method reads the current
 * values of its fields to decide which follow-on fields to show, so the form's shape follows the
 * user's choices each time it is rebuilt. With pruefen set, error messages are attached to fields
 * instead of only building them.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using DMNvgPartner = SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// BT_AuslagerungRechner vom Typ BT_PensionszusageBasisOF
    /// </summary>
    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {
        #region Felder

        private BT_AuslagerungRechner voreinstellungsBl;
        private BAV.XmlDaten.BT_Rechnungszins rechnungszins;

        #endregion


        /// <summary>
        /// Returns the ordered list of top-level groups for the offer selection; pruefen is passed
        /// on to the balance-sheet TALDAZA group and enables the final cross-field check.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetAngebotsauswahl(bool pruefen)
        {
            var lResult = new List<BT_ErfassungsfeldInfo>();
            var auslagerung = GetAuslagerung(true);
            var produkt = BavProdukt();
            var rentner = VersichertePerson.HatStatusRentner();

            // The transfer group is added before any other, so it is the first entry the
            // validation step below looks at.
            lResult.Add(GetGruppeUebertragung());

            var taldaza = auslagerung.HatAuslagerungTaldaza();
            var raldator = auslagerung.HatAuslagerungRaldator();
            var berufsstatus = VersichertePerson.GetBerufsstatus();
            // Retirees get the separate benefit recipient group instead of the TALDAZA financing group
            // for active and former members.
            if(taldaza && !rentner)
            {
                lResult.Add(GetGruppeFinanzierungTaldaza());
            }
            // RALDATOR financing is offered only to self-employed persons with the given occupational
            // status.
            if(raldator && berufsstatus == DMNvgPartner.BT_ST_Berufsstatus.SelbststaendigeMitFKBeitra)
            {
                lResult.Add(GetGruppeFinanzierungRaldator());
            }

            if(rentner)
            {
                lResult.Add(GetGruppeFinanzierungLeistungsempfaenger());
            }

            // A product can be balance-sheet or insurance-like; if it is neither, no TALDAZA
            // investment group is shown.
            if(taldaza)
            {
                if(produkt.IstTaldazaBilanzfoermig())
                {
                    lResult.Add(GetGruppeTaldazaBilanzfoermig(pruefen));
                }
                else if(produkt.IstTaldazaVersicherungsfoermig())
                {
                    lResult.Add(GetGruppeTaldazaVersicherungsfoermig());
                }
            }

            if(raldator)
            {
                var efi = GetGruppeRueckdeckungRaldator();
                // The RALDATOR reinsurance group can be absent, so null is not added.
                if(efi != null)
                {
                    lResult.Add(efi);
                }
            }

            // The report button is attached after the row is already in the list, so it ends up
            // inside the last group returned.
            var buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, false, false);
            lResult.Add(buttonZeile);
            AddGutachtenButton(buttonZeile, true);

            // Only checked on validation, when the product does not request an TALDAZA transfer and no
            // RALDATOR transfer is set: the error is attached to the first field of the first group,
            // which is always the transfer group.
            if(pruefen && !produkt.IstTaldazaAuslagerungGewuenscht())
            {
                // AuslagerungRaldator is compared with true, so both null and false count as no
                // RALDATOR transfer; for example, with no TALDAZA transfer requested and the flag
                // still null, the error is raised.
                if(auslagerung.AuslagerungRaldator != true && lResult.FirstOrDefault() != null)
                {
                    var pStEfi = lResult.FirstOrDefault().KindInfos.FirstOrDefault();
                    if(pStEfi != null)
                    {
                        pStEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.
                            GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte entweder den Past oder den Future Service auslagern."));
                    }
                }
            }

            return lResult;
        }

        #region Gruppen

        /// <summary>
        /// Builds the transfer group; the past service fields are offered only for non-retirees,
        /// while retirees have the shortening and past service method values cleared on the model
        /// instead.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeUebertragung()
        {
            var produkt = BavProdukt();
            var person = VersichertePerson;
            var berufsstatus = person.GetBerufsstatus();
            var zusage = GetZusage(true);
            var auslagerung = zusage.GetAuslagerung(true);
            var rentner = person.HatStatusRentner();
            var efi = new BT_ErfassungsfeldInfo("GruppeUebertragung", "Übertragung");

            // BAV.Resource.EfiSchluesselAnwartschaftPerHV
            BT_BavEFIs.AnwartschaftPer(person, produkt).AddTo(efi, GetWertEfiPastService);

            if(!rentner)
            {
                // EfiSchluesselKuerzungBeiAusscheidenAuslagerung
                BT_BavEFIs.KuerzungBeiAusscheidenAuslagerung(person, AktuellerBenutzer).
                    AddTo(efi, GetWertEfiPastService, SetWertEfiPastService, true);

                // EfiSchluesselVerfahrenErdienteAnwartschaft
                BT_BavEFIs.VerfahrenErdienteAnwartschaft(AktuellerBenutzer).
                    AddTo (efi, GetWertEfiPastService, SetWertEfiPastService, true);

                // The calculation method field is kept in a variable because its current value
                // drives both the visibility condition and whether the individual past service
                // fields are added.
                var bmEfi = BT_BavEFIs.BerechnungsmethodePastService();
                bmEfi.AddTo(efi, GetWertEfiPastService, SetWertEfiPastService, true);

                // The condition is built to match the current value: when Individuell is selected
                // it tests equality with Individuell, otherwise inequality, so it holds at the
                // moment the form is built in both cases.
                var zutreffendeBedingung = bmEfi.Wert == BT_BerechnungsmethodeInfo.Individuell.Schluessel
                    ? new BT_EfiBedingung(bmEfi.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_BerechnungsmethodeInfo.Individuell.Schluessel)
                    : new BT_EfiBedingung(bmEfi.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_BerechnungsmethodeInfo.Individuell.Schluessel);
                // Two instructions on the Sichtbarkeit property of the method field itself, one
                // setting it to true and one to false, are paired with the condition in that order
                // by the generator below.
                var setzeUnsichtbar = new BT_Anweisung(bmEfi.Schluessel, BT_Zugriff.Sichtbarkeit, BT_Methode.SetzeEigenschaft, true);
                var setzeSichtbar = new BT_Anweisung(bmEfi.Schluessel, BT_Zugriff.Sichtbarkeit, BT_Methode.SetzeEigenschaft, false);
                efi.AddBedingung(new BT_BedingungGenerator(zutreffendeBedingung, setzeUnsichtbar, setzeSichtbar));

                // Individual past service fields for old age, disability and death are added only
                // while Individuell is the chosen method.
                if(bmEfi.Wert == BT_BerechnungsmethodeInfo.Individuell.Schluessel)
                {
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceVers
                    AddEfiPastServiceIndividuell(efi, zusage, BT_ST_Versorgungsart.Alter, rentner);
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceInval
                    AddEfiPastServiceIndividuell(efi, zusage, BT_ST_Versorgungsart.Berufsunfaehigkeit, rentner);
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceHint
                    AddEfiPastServiceIndividuell(efi, zusage, BT_ST_Versorgungsart.Tod, rentner);
                }
            }
            else
            {
                // Writes into the commitment while building the form, so merely showing the form
                // for a retiree changes the model.
                zusage.KuerzungBeiAusscheiden = null;

                // BAVPastService: Die Werte muessen auch in dem Fall geloscht werden, damit nicht nach s. 'KuerzungBeiAusscheiden' auch s. PastService angeboten wird.
                if(auslagerung.PastService != null)
                {
                    auslagerung.PastService.Berechnungsmethode = null;
                    auslagerung.PastService.Verfahren = null;
                }
            }

            // EfiSchluesselUebertragungsvariante
            BT_BavEFIs.Uebertragungsvariante(person, GetPastService(false), AktuellerBenutzer).
                AddTo(efi, GetWertEfiPastService, SetWertEfiPastService, true);
            // The transfer variant decides between individually entered transfers and transfers
            // derived from the person by SetzeUebertragungen in the else branch.
            if(auslagerung.Variante == BT_ST_Uebertragungsvariante.Individuell)
            {
                // EfiSchluesselUebertragungIndividuellPastService
                var aEfi = new BT_ErfassungsfeldInfo
                {
                    Schluessel = "UebertragungIndividuellPastService",
                    AnzeigeText = "PastService",
                    Kennzeichen = BT_Kennzeichen.UnbewerteterFehler
                };

                // Retirees always get the past service subgroup; others get it only when a past
                // service amount exists. For example, an active member with no amount gets no past
                // service subgroup, yet may still get the future service one below.
                if(auslagerung.PastService.HatPastServiceBetrag() || rentner)
                {
                    AddIndividuellUebertragenEfis(aEfi, auslagerung, true);
                    aEfi.AddTo(efi);
                }

                // For retirees the individual past service fields for all three benefit types go
                // into the past service subgroup built above rather than into the transfer group
                // directly.
                if(rentner)
                {
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceVers
                    AddEfiPastServiceIndividuell(aEfi, zusage, BT_ST_Versorgungsart.Alter, rentner);
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceInval
                    AddEfiPastServiceIndividuell(aEfi, zusage, BT_ST_Versorgungsart.Berufsunfaehigkeit, rentner);
                    // BAV.Resource.EfiSchluesselEigenerRdvPastServiceHint
                    AddEfiPastServiceIndividuell(aEfi, zusage, BT_ST_Versorgungsart.Tod, rentner);
                }
                else if(berufsstatus == DMNvgPartner.BT_ST_Berufsstatus.SelbststaendigeMitFKBeitra)
                {
                    // aEfi is reassigned here, so the future service subgroup is a separate
                    // object; the past service subgroup was already added above if its condition
                    // held.
                    aEfi = new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "UebertragungIndividuellFutureService",
                        AnzeigeText = "FutureService",
                        Kennzeichen = BT_Kennzeichen.UnbewerteterFehler
                    };
                    AddIndividuellUebertragenEfis(aEfi, auslagerung, false);
                    aEfi.AddTo(efi);
                }
            }
            else
            {
                // Without an individual variant the transfers are set from the person's data
                // instead of being entered.
                BT_UebertragungsvarianteInfo.SetzeUebertragungen(zusage, person);
            }

            return efi;
        }

        /// <summary>
        /// Builds the TALDAZA financing group for active and former members; its fields read and
        /// write through the TALDAZA financing accessors.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeFinanzierungTaldaza()
        {
            var efi = new BT_ErfassungsfeldInfo("GruppeFinanzierungTaldaza", "Finanzierungstrategie für aktive und ausgeschiedene Anwärter über TALDAZA");
            var zusage = GetZusage(false);
            var auslagerung = GetAuslagerung(false);

            // EfiSchluesselAuslagerungTaldaza
            BT_ErfassungsfeldInfo<string> taldazaAuslagerungEfi = BT_BavEFIs.AuslagerungTaldaza(auslagerung, AktuellerBenutzer);
            // The chosen TALDAZA financing value is read right after the field is added, and it
            // decides whether any follow-on fields appear.
            taldazaAuslagerungEfi.
                AddTo(efi, GetWertEfiFinanzierungTaldaza, SetWertEfiFinanzierungTaldaza, true);

            // The follow-on fields are shown only when an TALDAZA financing other than Keine is
            // chosen.
            if(taldazaAuslagerungEfi.Wert != BT_FinanzierungTaldazaInfo.Keine.Schluessel)
            {
                // EfiSchluesselAltersleistungAuslagerung
                BT_BavEFIs.AltersleistungAuslagerung(auslagerung, false).
                    AddTo(efi, GetWertEfiFinanzierungTaldaza, SetWertEfiFinanzierungTaldaza, true);

                // EfiSchluesselBetrieblicherRdvKollektiv
                BT_ErfassungsfeldInfo<string> taldazaRdvPastService = BT_BavEFIs.FinanzierungPastService(zusage);
                taldazaRdvPastService.AddTo(efi, GetWertEfiFinanzierungTaldaza, SetWertEfiFinanzierungTaldaza, true);
                // Attaches the conditions for the past service financing field to the group; the
                // same helper is used in the benefit recipient group.
                AddBedingungEfiFinanzierungPastService(efi, taldazaRdvPastService);

                // The past service amount field is added only for individual past service
                // financing; with any other selection the group ends after the financing field.
                if(taldazaRdvPastService.Wert == BT_FinanzierungPastServiceInfo.Individuell.Schluessel)
                {
                    // EfiSchluesselBetrieblicherRdvPastServiceBetrag
                    BT_BavEFIs.AltersleistungBetrag(true).AddTo(efi, GetWertEfiFinanzierungTaldaza, SetWertEfiFinanzierungTaldaza, true);
                }
            }

            return efi;
        }

        /// <summary>
        /// Builds the RALDATOR financing group with the commitment type, the ongoing contribution
        /// scope and, for volume-based contributions, a required benefit amount.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeFinanzierungRaldator()
        {
            var auslagerung = GetAuslagerung(false);
            var produkt = BavProdukt();
            var efi = new BT_ErfassungsfeldInfo("GruppeFinanzierungRaldator", "Finanzierungsstrategie für aktive Anwärter über RALDATOR");

            var pznaEfi = BT_BavEFIs.ZusageArt(BT_ZusageArtInfo.
                AuswahllistePzaRaldator(produkt, VersichertePerson, AktuellerBenutzer));
            // The choice list comes from the product, the insured person and the current user, and
            // Leistungszusage is set as the default value.
            pznaEfi.StandardWert = BT_ZusageArtInfo.Leistungszusage.Schluessel;
            // EfiSchluesselZusageArt
            pznaEfi.AddTo(efi, GetWertEfiFinanzierungRaldator, SetWertEfiFinanzierungRaldator, true);

            // EfiSchluesselLaufendeZuwendung
            BT_BavEFIs.FinanzierungLfdZuwendung(auslagerung).
                AddTo(efi, GetWertEfiFinanzierungRaldator, SetWertEfiFinanzierungRaldator, true);

            // Only the Volumen scope makes the benefit amount relevant; there it is marked as a
            // required field before being added.
            if(auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.Volumen)
            {
                // EfiSchluesselAltersleistungBetragRaldator
                var altersleistungAuslagerungEfi = BT_BavEFIs.AltersleistungBetrag(true);
                altersleistungAuslagerungEfi.PflichtFeld = true;
                altersleistungAuslagerungEfi.AddTo(efi, GetWertEfiFinanzierungRaldator, SetWertEfiFinanzierungRaldator, true);
            }

            return efi;
        }


        /// <summary>
        /// Builds the financing group for benefit recipients, used in place of the TALDAZA member
        /// group when the person has retiree status.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeFinanzierungLeistungsempfaenger()
        {
            var zusage = GetZusage(false);
            var auslagerung = GetAuslagerung(false);
            var efi = new BT_ErfassungsfeldInfo (
                "GruppeFinanzierungLeistungsempfaenger",
                //BAV.Resource.FinanzierungStrategieLeistungsempfaenger
                "Finanzierungsstrategie für Leistungsempfänger"
            );

            // EfiSchluesselAuslagerungLeistungsempfaenger
            BT_BavEFIs.AuslagerungLeistungsempfaenger(auslagerung).
                AddTo(efi, GetWertEfiFinanzierungLeistungsempfaenger, SetWertEfiFinanzierungLeistungsempfaenger, true);

            // The commitment type and past service fields make sense only when the benefit
            // recipients are moved to TALDAZA or RALDATOR.
            if(auslagerung != null && (auslagerung.HatAuslagerungTaldaza() || auslagerung.HatAuslagerungRaldator()))
            {
                // The commitment type choice list is derived from the outsourcing itself, unlike
                // the RALDATOR group, which derives it from the product.
                BT_BavEFIs.ZusageArt(BT_ZusageArtInfo.
                    AuswahllistePzaLeistungsempfaenger(auslagerung, VersichertePerson, AktuellerBenutzer)).
                    AddTo(efi, GetWertEfiFinanzierungLeistungsempfaenger, SetWertEfiFinanzierungLeistungsempfaenger, true);

                // Past service financing applies only to the TALDAZA route.
                if (auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Keine)
                {
                    // EfiSchluesselBetrieblicherRdvKollektiv
                    BT_ErfassungsfeldInfo<string> taldazaRdvPastService = BT_BavEFIs.FinanzierungPastService(zusage);
                    taldazaRdvPastService.AddTo(efi, GetWertEfiFinanzierungLeistungsempfaenger,
                                     SetWertEfiFinanzierungLeistungsempfaenger, true);
                    // Auf die Auswahlkombinationen die Bedingung anwenden.
                    AddBedingungEfiFinanzierungPastService(efi, taldazaRdvPastService);

                    // As in the TALDAZA member group, the amount field appears only for individual
                    // past service financing.
                    if (taldazaRdvPastService.Wert == BT_FinanzierungPastServiceInfo.Individuell.Schluessel)
                    {
                        // EfiSchluesselBetrieblicherRdvPastServiceBetrag
                        BT_BavEFIs.AltersleistungBetrag(true).AddTo(efi, GetWertEfiFinanzierungLeistungsempfaenger, SetWertEfiFinanzierungLeistungsempfaenger, true);
                    }
                }
            }
            return efi;
        }


        /// <summary>
        /// Builds the balance-sheet TALDAZA investment group: strategy, tariff, costs, a calculated
        /// interest field bounded by the chosen strategy, and payment and reinsurance fields.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeTaldazaBilanzfoermig(bool pruefen)
        {
            var produkt = BavProdukt();
            // The insured person here comes from the product and the partner list; it feeds the
            // tariff type, the retiree flag for the maximum interest, the partial payment field
            // and the reinsurance fields.
            var person = produkt.GetVersichertePersonHV(PartnerListe);
            var efi = new BT_ErfassungsfeldInfo("GruppeBilanzfoermig", "Kapitalanlagestrategie der TALDAZA (bilanzförmig)");

            // EfiSchluesselAnlagestrategieTaldaza
            BT_ErfassungsfeldInfo<string> taldazaAnlageStrategyEfi = BT_BavEFIs.AnlagestrategieTaldaza(AktuellerBenutzer);
            // Marked UpdateNoetig; its value is read below to look up the investment strategy that
            // bounds the calculated interest.
            taldazaAnlageStrategyEfi.UpdateNoetig = true;
            taldazaAnlageStrategyEfi.AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselTarifArt
            BT_BavEFIs.TarifArtTaldazaBilanz(person, AktuellerBenutzer).
                AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselTarifAuspraegungTaldazaBilanzAuslagerung
            BT_BavEFIs.TarifAuspraegungTaldazaBilanz(produkt, AktuellerBenutzer).
                AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselTarifstufeAuslagerung
            BT_BavEFIs.TarifstufeAuslagerung(BT_TarifstufeInfo.AuswahlTaldazaBilanz(AktuellerBenutzer)).
                AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselAbschlusskosten
            BT_BavEFIs.Abschlusskosten().AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselBetreuungskosten
            BT_ErfassungsfeldInfo<decimal?> betreuungsKostenEfi = BT_BavEFIs.Betreuungskosten(AktuellerBenutzer);
            // Also marked UpdateNoetig; the support cost value is passed to both the minimum and
            // the maximum net interest calculation.
            betreuungsKostenEfi.UpdateNoetig = true;
            betreuungsKostenEfi.AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselKalkulatorischeVerzinsung
            BT_ErfassungsfeldInfo<decimal?> kalkulatorischeVerzinsungAuslagerungEfi =
                BT_BavEFIs.KalkulatorischeVerzinsung();

            // When no strategy matches the selected value, the interest field gets no bounds, no
            // default and no error message.
            var anlagestrategie = BT_AnlagestrategieInfo.GetStrategie(taldazaAnlageStrategyEfi.Wert);
            if(anlagestrategie != null)
            {
                var minZins = Rechnungszins.GetMinNettozins(
                    anlagestrategie, betreuungsKostenEfi.Wert);
                var maxZins = Rechnungszins.GetMaxNettozins(
                    anlagestrategie, betreuungsKostenEfi.Wert, person.HatStatusRentner());
                // Conflicting bounds produce an error on the interest field and clear its maximum
                // without setting a minimum or default. For example, a minimum of 1.5 and a
                // maximum of 1.0 yield the error, while 0.5 and 1.0 set Min 0.5, Max 1.0 and
                // default 1.0.
                if(minZins > maxZins)
                {
                    // The message text depends on whether the support cost field is invisible.
                    var meldung = betreuungsKostenEfi.IstUnsichtbar()
                                      ? BAV.Resource.FehlerZinssatzTaldaza
                                      : BAV.Resource.FehlerZinssatzTaldazaVariableBetreuungskosten;
                    kalkulatorischeVerzinsungAuslagerungEfi.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung));
                    kalkulatorischeVerzinsungAuslagerungEfi.Max = null;
                }
                else
                {
                    kalkulatorischeVerzinsungAuslagerungEfi.Min = minZins;
                    // Users holding the Bav_ZeroGrenzen right get no upper bound, but the default
                    // is still the computed maximum.
                    kalkulatorischeVerzinsungAuslagerungEfi.Max = IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen) ? null : maxZins;
                    kalkulatorischeVerzinsungAuslagerungEfi.StandardWert = maxZins;
                }
            }
            kalkulatorischeVerzinsungAuslagerungEfi.AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // EfiSchluesselNichtbewertung
            BT_BavEFIs.NichtBewertung().AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // Installment payment fields are added for every payment frequency except Einmalig_6.
            if(produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                AddTaldazaBilanzfoermigRatenzahlungEfis(efi, pruefen);
            }

            // EfiSchluesselTeilzahlung
            BT_BavEFIs.Teilzahlung(person).AddTo(efi, GetWertEfiTaldazaBilanzfoermig, SetWertEfiTaldazaBilanzfoermig, true);

            // The reinsurance fields are appended last, after the partial payment field, using the
            // same product-derived person.
            AddTaldazaBilanzfoermigRdvEfis(efi, person);

            return efi;
        }

        #endregion
    }
}
