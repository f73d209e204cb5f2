/*
 * Builds the input field group shown as "Versicherungsschutz" for a BAV product, and on the way
 * writes several values straight into the product data. The method takes the product from
 * BavProdukt and its main insurance, then appends fields one after another to a single group. Most
 * fields are bound to GetWertVersicherungsschutz and SetWertVersicherungsschutz, and some first
 * receive preset values through AddEfiMitVorbelegung. Which fields appear and which choices they
 * offer depend on flags such as IstProduktBl, IstSerienangebotBAV, IstAnalyseRechner and
 * IstUKasse, on Durchfuehrungsweg and on checks made on the product itself. The group also
 * receives condition generators that enable fields, set the end age, or change labels and limits
 * when another field takes a given value. Order matters: the main insurance is read again after
 * the tariff type field, and the product is changed before later fields read it.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;
using EFIS = SYRIVO.Net.BL.BavOF.BT_BavEfiSchluessel;
namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// partial Klasse für Oberfläche
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Druck, IBT_Oberflaechensteuerung
    {
        #region Versicherungsschutz

        /// <summary>
        /// Returns the filled group. pruefen only decides whether the end-age check message is
        /// added and is passed on to the job-group scoring questions. voreinstellung is handed to
        /// the tariff characteristic list and to the tariff level field.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetEfisVersicherungsschutz(bool pruefen, string voreinstellung = null)
        {
            // Filled only as out values of GesetzlichesRentenAlter in the branch that fixes the
            // end age when the product is not BL; monateBisVollendung is never read afterwards.
            int altersende;
            int monateBisVollendung;
            // Fixed at 60 and used only as the standard value of the survivor pension amount field
            // when the product IstPensionskasseMitarbeiter.
            int gesetzlichesRenteneintrittsalter = 60;
            BT_Produkt produkt = BavProdukt();
            BT_Elementarprodukt elementarHv = produkt.GetHauptVersicherung();
            // Only on the first visit to a product BL, outside the analysis calculator and series
            // offers, is the preset tariff type consulted. If its key belongs to
            // BT_TarifArtInfo.AlleBU, a new BT_ArbeitskraftAbsicherung takes the place of the main
            // insurance. The new object is not put into produkt here, so it only affects the
            // insured person lookup and the SetPflegeOption call, until the main insurance is read
            // from produkt again.
            if (IstAnalyseRechner == false && IstProduktBl && BLLebenOF.WarSchonAufProdukt == false
                     && IstSerienangebotBAV == false)
            {
                BT_ErfassungsfeldInfo infoV = VoreinstellungsInfos.GetEfiausVersicherungsschutz(EFIS.TarifArt);
                if (BT_TarifArtInfo.AlleBU().Any(x => x.Schluessel == infoV.WertText()))
                {
                    elementarHv = new BT_ArbeitskraftAbsicherung();
                }
            }

            BT_Person versPerson = elementarHv.GetVersichertePerson(PartnerListe);
            BT_ErfassungsfeldInfo gruppeEfi = new BT_ErfassungsfeldInfo(
                EFIS.GruppeVersicherungsSchutz, "Versicherungsschutz");

            // BT_BavEFIs.Gesellschaft may return null, and then no field is added. For a product
            // BL the field gets its preset through AddEfiMitVorbelegung; otherwise it is only
            // bound to the getter and setter.
            var efiGesellschaft = BT_BavEFIs.Gesellschaft(produkt, VersichertePerson, AktuellerBenutzer, IstProduktBl, IstSerienangebotBAV);
            if (efiGesellschaft != null)
            {
                if (IstProduktBl)
                {
                    AddEfiMitVorbelegung(efiGesellschaft, gruppeEfi, GetWertVersicherungsschutz,
                        SetWertVersicherungsschutz);
                }
                else
                {
                    efiGesellschaft.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                }
            }

            // The employee tariff field is skipped for IstPensionskasseMitarbeiter products, and
            // in a series offer also when the product IstAuslagerungPensionszusage. The same
            // series-offer rule guards the option field below.
            if (IstProduktBl && produkt.IstPensionskasseMitarbeiter() == false)
            {
                if (!IstSerienangebotBAV || !produkt.IstAuslagerungPensionszusage())
                {
                    AddEfiMitarbeiterTarif(produkt, gruppeEfi);
                }
            }

            if (IstProduktBl)
            {
                if (!IstSerienangebotBAV || !produkt.IstAuslagerungPensionszusage())
                {
                    var rentenerhoeungsOptionEfi = BT_BavEFIs.Rentenerhoehungsoption(produkt, AktuellerBenutzer);
                    if (rentenerhoeungsOptionEfi != null)
                    {
                        rentenerhoeungsOptionEfi.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                    }
                    else
                    {
                        // When no option field is offered, SetPflegeOption is called with false on
                        // the current main insurance. This can be the substitute object created
                        // above, not the one held by produkt.
                        BLLebenOF.SetPflegeOption(elementarHv, false);
                    }
                }
            }

            // The tariff type field gets its preset only for a product BL outside the analysis
            // calculator and not for IstPensionskasseMitarbeiter; otherwise it is just bound.
            BT_ErfassungsfeldInfo<string> efiTarifArt = GetEfiTarifart(produkt, versPerson);
            if (efiTarifArt != null)
            {
                if (IstProduktBl && !IstAnalyseRechner && !produkt.IstPensionskasseMitarbeiter())
                {
                    AddEfiMitVorbelegung(efiTarifArt, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                }
                else
                {
                    efiTarifArt.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                }
            }

            // Everything below works on the main insurance and insured person held by produkt, not
            // on the substitute object that may have been created for the preset tariff type.
            elementarHv = produkt.GetHauptVersicherung();
            versPerson = elementarHv.GetVersichertePerson(PartnerListe);
            // A tariff characteristic field is built only when a tariff type field exists and has
            // a value; otherwise product attributes are removed in the else branch.
            if (efiTarifArt != null && efiTarifArt.Wert != null)
            {
                List<BT_AuswahlEintrag<string>> tarifAuspraegungsListe;
                // The three list sources are mutually exclusive, and a series offer takes
                // precedence over the IstPensionskasseMitarbeiter check.
                if (IstSerienangebotBAV)
                {
                    tarifAuspraegungsListe = BT_TarifAuspraegungInfo.ListeSerienangebot(produkt, AktuellerBenutzer, versPerson, IstAuslagerung);
                }
                else if (produkt.IstPensionskasseMitarbeiter())
                {
                    tarifAuspraegungsListe = BT_TarifAuspraegungInfo.ListeNpkMitarbeiter(produkt);
                }
                else
                {
                    tarifAuspraegungsListe = BT_TarifAuspraegungInfo.Liste(produkt, AktuellerBenutzer, versPerson, false,  voreinstellung);
                }

                if (elementarHv.IstEinmalbeitrag() && !IstAuslagerung) // Pensionszusage/Auslagerung nur für laufende Beitragszahlung
                {
                    LoescheTarifeOhneEinmalbeitrag(tarifAuspraegungsListe, produkt.BAV, versPerson);
                }

                // With entries, the analysis calculator preselects the first entry, while all
                // other cases use the stored preset for this group and field key as standard
                // value.
                if (tarifAuspraegungsListe.Any())
                {
                    BT_ErfassungsfeldInfo<string> efiTarifAuspraegung = BT_BavEFIs.Tarifauspraegung(tarifAuspraegungsListe);

                    if (IstAnalyseRechner)
                    {
                        efiTarifAuspraegung.AddTo(gruppeEfi, GetWertVersicherungsschutz, tarifAuspraegungsListe.First().Schluessel, SetWertVersicherungsschutz);
                    }
                    else
                    {
                        efiTarifAuspraegung.StandardWert = GetWertVoreinstellung<string>(gruppeEfi.Schluessel, efiTarifAuspraegung.Schluessel);
                        efiTarifAuspraegung.AddTo(gruppeEfi, GetWertVersicherungsschutz, efiTarifAuspraegung.StandardWert, SetWertVersicherungsschutz);

                        // When binding left no value but choices exist, the first choice is
                        // assigned directly. That assignment bypasses SetWertVersicherungsschutz,
                        // so FuelleBipro is called with the chosen key to bring the product data
                        // in line with it.
                        if (efiTarifAuspraegung.Wert == null && efiTarifAuspraegung.AuswahlListe.Count > 0)
                        {
                            efiTarifAuspraegung.Wert = efiTarifAuspraegung.AuswahlListe.First().Schluessel;

                            BT_ErfassungsfeldInfo warnung = null;
                            BT_TarifAuspraegungInfo.FuelleBipro(efiTarifAuspraegung.Wert, produkt, versPerson);
                            if (efiTarifAuspraegung.KindInfos.Any(x => x.Equals(warnung)))
                            {
                                efiTarifAuspraegung.KindInfos.Remove(warnung);
                                MeldungWertGeaendert(efiTarifAuspraegung);
                            }
                        }
                    }

                    // The entry age check of the insured person runs after the value is settled,
                    // and its message is attached to the tariff characteristic field.
                    BT_EintrittsalterHV eintrittsalterService = new BT_EintrittsalterHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    efiTarifAuspraegung.AddMeldung(eintrittsalterService.PruefeEintrittsalterVP());
                }
                else
                {
                    // With an empty list the field is still shown, but read-only, carrying an
                    // error info and added without getter or setter, so no value is bound.
                    BT_ErfassungsfeldInfo<string> efiTarifAuspraegung = BT_BavEFIs.Tarifauspraegung(tarifAuspraegungsListe);
                    efiTarifAuspraegung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    efiTarifAuspraegung.Add(BT_ErfassungsfeldFabrik.InfoFehler("Bei der von Ihnen erfassten Konstellation kann keine gültige Tarifausprägung ermittelt werden."));
                    efiTarifAuspraegung.AddTo(gruppeEfi);
                }
            }
            else
            {
                // Kein Tarif im Service hinterlegt
                if (IstProduktBl)
                {
                    // aus BiPro löschen 
                    IEnumerable<BT_ST_Produktattribut> geaenderteProduktAttribute = BT_TarifAuspraegungInfo.AlleLoeschbarenProduktAttribute();
                    // All three attribute sets come from BT_TarifAuspraegungInfo, which fixes
                    // which attributes are removed when no tariff characteristic applies.
                    IEnumerable<BT_ST_WeiteresProduktAttribut> geaenderteWeitereProduktAttribute = BT_TarifAuspraegungInfo.AlleLoeschbarenWeiterenAttribute();
                    IEnumerable<BT_ST_FirmenProduktAttribut> geaenderteFirmenProduktAttribut = BT_TarifAuspraegungInfo.AlleFirmenAttribute();

                    foreach (BT_ST_Produktattribut attribut in geaenderteProduktAttribute)
                    {
                        elementarHv.Produktattribut.Remove(attribut);
                    }

                    foreach (BT_ST_WeiteresProduktAttribut attribut in geaenderteWeitereProduktAttribute)
                    {
                        elementarHv.WeiteresProduktAttribut.Remove(attribut);
                    }

                    foreach (BT_ST_FirmenProduktAttribut attribut in geaenderteFirmenProduktAttribut)
                    {
                        // Company product attributes can only be removed when the product has a
                        // FirmenProdukt; without one these entries are skipped.
                        if (produkt.FirmenProdukt != null)
                        {
                            produkt.FirmenProdukt.FirmenProduktAttribut.Remove(attribut);
                        }
                    }
                }
            }

            // The guaranteed maturity benefit field is added in every case, whatever tariff type
            // was chosen.
            BLLebenOF.VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(gruppeEfi, produkt);

            // True only for a product BL whose main insurance is a BT_ArbeitskraftAbsicherung and
            // not IstSgu. AddBerufsgruppenEfis receives it by ref and can change it, which then
            // also decides the profession status, profession and scoring fields below.
            bool istBuBelBav = IstProduktBl && elementarHv is BT_ArbeitskraftAbsicherung && !elementarHv.IstSgu();
            if (istBuBelBav)
            {
                BLLebenOF.BuBedingungenEfiHinzufuegen(gruppeEfi, produkt, versPerson, elementarHv as BT_ArbeitskraftAbsicherung);
            }


            // Tariff level choices and value; the list is trimmed or replaced before the field is
            // bound.
            BT_ErfassungsfeldInfo<string> efiTarifstufe = GetEfiTarifstufe(produkt, versPerson, voreinstellung);
            if (efiTarifstufe != null)
            {
                if (IstSerienangebotBAV)
                {
                    // In a series offer, "Umwandlungstarif_U" stays only if the main insurance is
                    // immediate-start and the user holds L_BAVErweiterteGrenzen or
                    // Bav_ZeroGrenzen. For example, a deferred main insurance loses it regardless
                    // of rights.
                    if (!elementarHv.IstSofortbeginnend() || (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)))
                    {
                        efiTarifstufe.AuswahlListe.RemoveAll((x) => x.Schluessel == "Umwandlungstarif_U");
                    }
                }

                // For Mitarbeitertarif_M the list shrinks to the single Mitarbeiter entry, value
                // and standard value are forced, and the field is added without a setter, so
                // nothing entered is written back.
                if (produkt.Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                {
                    efiTarifstufe.AuswahlListe = new List<BT_AuswahlEintrag<string>>() {BT_TarifstufeInfo.Mitarbeiter.AuswahlEintrag()};
                    efiTarifstufe.Wert = efiTarifstufe.StandardWert = BT_TarifstufeInfo.Mitarbeiter.Schluessel;
                    efiTarifstufe.AddTo(gruppeEfi, GetWertVersicherungsschutz);
                }
                else
                {
                    // For a U-Kasse product without a variant, the variant becomes
                    // RabattierterTarif_K2 when Einzeltarif is not among the choices. This happens
                    // before the field is added with its preset.
                    if (IstUKasse && produkt.Variante == null)
                    {
                        if (!efiTarifstufe.AuswahlListe.Any(x => x.Schluessel == BT_TarifstufeInfo.Einzeltarif.Schluessel))
                        {
                            produkt.Variante = BT_EnumVarianteErweitert.RabattierterTarif_K2;
                        }
                    }
                    AddEfiMitVorbelegung(efiTarifstufe, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                }

                if (!IstUKasse)
                {
                    // The check is a substring test, so any tariff level key containing K1 to K5
                    // gets the group tariff clause hint; U-Kasse products never get it.
                    if (efiTarifstufe.Wert != null && (efiTarifstufe.Wert.Contains("K1") || efiTarifstufe.Wert.Contains("K2") || efiTarifstufe.Wert.Contains("K3") || efiTarifstufe.Wert.Contains("K4") || efiTarifstufe.Wert.Contains("K5")))
                    {
                        efiTarifstufe.AddHinweis("Gruppentarif-Klausel muss im Antrag ausgefüllt werden.");
                    }
                }
            }

            // The job group fields are added only for series offers; they may reset istBuBelBav
            // through the ref parameter.
            if (istBuBelBav && IstSerienangebotBAV)
            {
                AddBerufsgruppenEfis(gruppeEfi, ref istBuBelBav);
            }

            if (istBuBelBav)
            {
                AddBerufsstandEfi(gruppeEfi);
            }

            if (IstProduktBl)
            {
                // && binds tighter than ||, so the profession field appears either for a
                // BT_ArbeitskraftAbsicherung with istBuBelBav or for any BT_TodesfallAbsicherung.
                if (elementarHv is BT_ArbeitskraftAbsicherung && istBuBelBav || elementarHv is BT_TodesfallAbsicherung)
                {
                    AddBerufEfi(gruppeEfi, versPerson);
                }
            }

            // These are exclusive: scoring follow-up questions go to the BU case, and only
            // otherwise does a risk or death insurance get the nicotine question.
            if (istBuBelBav)
            {
                BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(gruppeEfi, elementarHv, versPerson, pruefen, true);
            }
            else if (elementarHv.IstRisikoOderTodesfallversicherung())
            {
                BLLebenOF.NikotinkonsumFrageHinzufuegen(gruppeEfi, versPerson);
            }

            // For products BL the start field comes first, then the commitment date is set from
            // the product start.
            if (IstProduktBl)
            {
                AddEfiLvBeginn(produkt, gruppeEfi);

                var istEntgeltUmwandlung = (IstSerienangebotBAV &&
                (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktzusage || Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds || Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rueckdeckungsversicherung)
                && (produkt.IstEntgeltumwandlungBav() || produkt.IstMischfinanzierteBav()));

                // The branch is entered whenever the product IstEntgeltumwandlungBav or
                // IstMischfinanzierteBav.
                if (istEntgeltUmwandlung || produkt.IstEntgeltumwandlungBav() || produkt.IstMischfinanzierteBav())
                {
                    var entgeltUMwandlungsBeginn = BT_EntgeltumwandlungInfo.Liste(produkt);
                    // The choices for the start of the salary conversion come from
                    // BT_EntgeltumwandlungInfo.Liste, and the field is mandatory.
                    var efiZusageBeginn = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = EFIS.ZusageBeginn,
                        AnzeigeText = "Beginn der Entgeltumwandlung",
                        AuswahlListe = entgeltUMwandlungsBeginn.Select(item => item.AuswahlEintrag()).ToList(),
                        PflichtFeld = true
                    };

                    // Stores the year of the first dated entry. As soon as another dated entry
                    // falls in a different calendar year, UpdateNoetig is set and the loop stops.
                    // Entries without a date are ignored, so entries all in one year leave the
                    // flag unset.
                    int? letztesenJahr = null;
                    foreach (var item in entgeltUMwandlungsBeginn.Where(item => item.Datum.HasValue))
                    {
                        if (letztesenJahr != null)
                        {
                            if (letztesenJahr != item.Datum.Value.Year)
                            {
                                efiZusageBeginn.UpdateNoetig = true;
                                break;
                            }
                        }
                        else
                        {
                            letztesenJahr = item.Datum.Value.Year;
                        }
                    }

                    // "EinMonatVorher" is the default choice. With it the commitment date is the
                    // product start minus one month, for example a start on the first of a month
                    // gives the first of the previous month; any other choice uses the start
                    // itself. Both paths need produkt.Beginn_DateTime to have a value and
                    // produkt.BAV to be set.
                    efiZusageBeginn.AddTo(gruppeEfi, GetWertVersicherungsschutz, "EinMonatVorher", SetWertVersicherungsschutz);
                    if (efiZusageBeginn.Wert == "EinMonatVorher")
                    {
                        produkt.BAV.Zusagedatum_DateTime = produkt.Beginn_DateTime.Value.AddMonths(-1);
                    }
                    else
                    {
                        produkt.BAV.Zusagedatum_DateTime = produkt.Beginn_DateTime.Value;
                    }
                }
                else
                {
                    // Outside salary conversion the commitment date simply copies the product
                    // start, including a null start, and only when BAV data exists.
                    if (produkt.BAV != null)
                    {
                        produkt.BAV.Zusagedatum_DateTime = produkt.Beginn_DateTime;
                    }
                }

                // Rule added to the group: when Versicherungsbeginn is set, the ZusageBeginn field
                // gets the Enabled flag.
                var zusageBeginn = new BT_EfiBedingung(EFIS.Versicherungsbeginn, BT_Zugriff.Set, BT_Vergleich.Gleich, BT_Kennzeichen.Enabled);

                BT_Anweisung anweisungBeginn = new BT_Anweisung(EFIS.ZusageBeginn, BT_Zugriff.Set, BT_Methode.Kennzeichen, BT_Kennzeichen.Enabled);
                var anweisungGenerator = new BT_BedingungGenerator(zusageBeginn, anweisungBeginn);
                gruppeEfi.AddBedingung(anweisungGenerator);
            }

            // The end age field is bound with its preset, and when pruefen is set the BU end age
            // check of BT_VersichertBisAlterBuz is run and its message added.
            var efiEndalter = GetEfiEndalter(produkt);
            if (efiEndalter != null)
            {
                AddEfiMitVorbelegung(efiEndalter, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz,
                    false);
                if (pruefen)
                {
                    IBT_Meldung probeMeldung = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer,
                        PartnerListe, GetModul(TAA)).PruefeEndalterBu();
                    MeldungHinzufuegen(probeMeldung);
                }
            }
            else if (elementarHv.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18))
            {
                // keine Zahlungsdauer wählbar
                elementarHv.Dauer = new BT_Dauer {LaufzeitJahre = 0};
                // Runs after the duration has been set to zero years, so the end age is derived
                // from that zero duration.
                EndalterAusDauerSetzen(produkt);
            }

            // BT_GebrochenesVersicherungsjahr decides the pension start choices; Erlaubt must be
            // exactly true, so null counts as not allowed.
            BT_ErfassungsfeldInfo<string> efiRentenbeginn = BT_LebenEfiFactory.RentenbeginnEfi;
            var probeMeldungGebrocheneliVjService = new BT_GebrochenesVersicherungsjahr(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            if (probeMeldungGebrocheneliVjService.Erlaubt == true)
            {
                AddEfiMitVorbelegung(efiRentenbeginn, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
            }
            else
            {
                // Without permission only the whole-year choice remains and is preselected. For a
                // main insurance that is no pension tariff, the field is taken out of the group
                // again right after being added.
                efiRentenbeginn.AuswahlListe.RemoveAll(x => x.Schluessel != BT_RentenbeginnInfo.Ganzjaehrig.Schluessel);
                efiRentenbeginn.AddTo(gruppeEfi, GetWertVersicherungsschutz, BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, SetWertVersicherungsschutz);
                if (elementarHv.IstRententarif() == false)
                {
                    gruppeEfi.KindInfos.Remove(efiRentenbeginn);
                }
            }
            if (efiEndalter != null && elementarHv.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.bitte_waehlen)
            {
                // efiEndalter comes from GetEfiEndalter and is null when the product allows no
                // end age. With no pension-start choice, the end age is fixed at its standard value.
                efiEndalter.AddKennzeichen(BT_Kennzeichen.NurAnzeige); // wir wollen das Standard Endalter
                // A product BL reads the end age through the group getter. Otherwise the statutory
                // retirement age is computed for a birth date twenty years before today, and that
                // age becomes the value.
                if (IstProduktBl)
                {
                    efiEndalter.Wert = GetWertVersicherungsschutz(efiEndalter) as int?;
                }
                else
                {
                    BT_SozVers.GesetzlichesRentenAlter(DateTime.Today.AddYears(-20), out altersende, out monateBisVollendung);
                    efiEndalter.Wert = altersende;
                }
            }

            // The deferral duration block is built only for products BL that are not Wertkonto and
            // whose main insurance lacks the Sofortbeginnend_18 attribute.
            bool istRestlaufzeitEfi = !IstWertkonto && IstProduktBl && !elementarHv.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18);
            if (istRestlaufzeitEfi)
            {
                // A composite read-only display made of a year and a month subfield, both filled
                // from the main insurance duration.
                var aufschubdauer = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = EFIS.Dauer,
                    AnzeigeText = "Aufschubdauer",
                    Einheit = "Jahren und Monaten",
                    Typ = BT_Typ.Jahr_und_Monat
                };

                // When no duration in years is known, it is derived from the end age. If that
                // works and the main insurance is no immediate pension, the premium duration
                // follows. If still unknown for a BU main insurance, the end age comes from the
                // presets and the duration from the product begin and expiry dates.
                var jahreAuswaehlbar = elementarHv.DauerInJahren();
                if(jahreAuswaehlbar == null)
                {
                    elementarHv.SetDauerAusEndalter(PartnerListe);
                    jahreAuswaehlbar = elementarHv.DauerInJahren();
                    if(jahreAuswaehlbar != null)
                    {
                        if (elementarHv.IstSofortbeginnendeRente() == false)
                        {
                            SetBeitragDauer(jahreAuswaehlbar, null, produkt);
                        }
                    }

                    if(jahreAuswaehlbar == null && elementarHv is BT_ArbeitskraftAbsicherung)
                    {
                        elementarHv.Endalter = VoreinstellungsInfos.GetWertAusVersicherungsschutz<int?>( efiEndalter.Schluessel);
                        if(elementarHv.Endalter != null)
                        {
                            elementarHv.Beginn_DateTime = produkt.Beginn_DateTime;
                            elementarHv.Ablauf_DateTime = produkt.Ablauf_DateTime;
                            elementarHv.Dauer = BT_DMErweiterungen.Differenz(elementarHv.Beginn_DateTime, elementarHv.Ablauf_DateTime);
                        }
                    }
                }
                var efiAufschubdauerJahre = new BT_ErfassungsfeldInfo<int?>();
                efiAufschubdauerJahre.Schluessel = EFIS.Jahre;
                efiAufschubdauerJahre.Wert = elementarHv.DauerInJahren();
                efiAufschubdauerJahre.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                var efiAufschubdauerMonate = new BT_ErfassungsfeldInfo<int?> { Schluessel = EFIS.Monate, Wert = elementarHv.DauerInMonate(), Kennzeichen = BT_Kennzeichen.NurAnzeige };

                // A null or zero month part shows the unit as "Jahren" only and deactivates the
                // month subfield; for example 25 years and 0 months is shown as 25 Jahren.
                if((efiAufschubdauerMonate.Wert ?? 0) == 0)
                {
                    aufschubdauer.Einheit = "Jahren";
                    efiAufschubdauerMonate.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }

                // The subfields go into the composite before the composite is added to the group.
                efiAufschubdauerJahre.AddTo(aufschubdauer);
                efiAufschubdauerMonate.AddTo(aufschubdauer);

                aufschubdauer.AddTo(gruppeEfi);

                // End age rules are generated only with a birth date, a product start, a choice
                // list on the deferral field, and a pension start rule other than bitte_waehlen.
                // They read LebenElementarProduktHV and LebenProdukt rather than the local main
                // insurance and product.
                if (versPerson != null && versPerson.Geburtsdatum_DateTime != null && produkt.Beginn_DateTime != null)
                {
                    if (aufschubdauer.AuswahlListe != null)
                    {

                        if (LebenElementarProduktHV.VorgabeRentenbeginn != BT_ST_VorgabeRentenbeginn.bitte_waehlen)
                        {
                            
                            List <BT_EfiBedingung> bedingungen = new List<BT_EfiBedingung>();
                            List <BT_Anweisung> anweisung = new List<BT_Anweisung>();
                            // Each choice gets a pair: a condition on the deferral field key and
                            // an instruction that sets the end age. The key int.MaxValue maps to
                            // the end age maximum; any other key is added to the entry age. For
                            // example, entry age 30 and key 35 give 65, or 66 under
                            // ExaktesVjVorAltersgrenze when the product duration has a non-zero
                            // month part.
                            foreach (var jahr in aufschubdauer.AuswahlListe)
                            {
                                bedingungen.Add(new BT_EfiBedingung(aufschubdauer.Schluessel, BT_Zugriff.Get, BT_Vergleich.Gleich, jahr.Schluessel));

                                int? aufschubDauer = null;
                                if (jahr.Schluessel == int.MaxValue)
                                    aufschubDauer = efiEndalter.Max;
                                else
                                {
                                    int eintrittsAlterVp = EintrittsalterVp(LebenProdukt);
                                    aufschubDauer = eintrittsAlterVp + jahr.Schluessel;

                                    if (LebenElementarProduktHV.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.ExaktesVjVorAltersgrenze)
                                    {
                                        var montagLV = LebenProdukt.Dauer.LaufzeitMonate;
                                        if (montagLV != null && montagLV != 0)
                                            aufschubDauer = aufschubDauer + 1;
                                    }
                                }
                                anweisung.Add(new  BT_Anweisung(
                                    efiEndalter.Schluessel, BT_Zugriff.Get, BT_Methode.KeyValue,aufschubDauer));

                            }
                            // Both lists grow by one entry per choice, so equal indices always
                            // pair a condition with its own instruction.
                            for (var index = 0; index < bedingungen.Count; index++)
                            {
                                gruppeEfi.AddBedingung(new BT_BedingungGenerator(bedingungen[index], anweisung[index]));
                            }
                        }
                    }
                }

                // The premium duration fields are skipped only for single payment; a null payment
                // mode counts as periodic.
                BT_ST_Zahlungsweise? zahlungsweise = elementarHv.GewuenschteZahlungsweise;
                if (zahlungsweise == null || zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    var laufzeitEfiAnzeigen = true;
                    // BT_BeitragszahlungsdauerHV decides whether the duration may be chosen. The
                    // yes/no field is built in any case with that flag and is read-only for
                    // Direktversicherung.
                    var dauerLftk = new BT_BeitragszahlungsdauerHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    if (!dauerLftk.IstErlaubt())
                    {
                        laufzeitEfiAnzeigen = false;
                    }

                    BT_ErfassungsfeldInfo<bool?> efiLafzeit = GetEfiBeitragszahlungsdauerJaNein(produkt, laufzeitEfiAnzeigen);
                    if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                    {
                        if (efiLafzeit != null)
                        {
                            efiLafzeit.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                    }

                    if (efiLafzeit != null)
                    {
                        efiLafzeit.AddTo(gruppeEfi, GetWertVersicherungsschutz, efiLafzeit.StandardWert, SetWertVersicherungsschutz);
                    }

                    // The duration field itself appears only outside Rueckdeckungsversicherung and
                    // when allowed. The yes/no value selects its option mode, and the limits come
                    // from the duration service.
                    if (Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Rueckdeckungsversicherung && laufzeitEfiAnzeigen)
                    {
                        int? minWert = dauerLftk.MinWert;
                        int? maxWert = dauerLftk.MaxWert;
                        bool showLaufzeitOption = false;

                        if (efiLafzeit != null && efiLafzeit.Wert != null)
                            showLaufzeitOption = (bool)efiLafzeit.Wert;
                        var laufzeitEfi = GetEfiBeitragszahlungsdauer(produkt, showLaufzeitOption, maxWert, minWert);
                        if (laufzeitEfi != null)
                        {
                            laufzeitEfi.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                        }
                    }
                }
            }

            // The first matching case decides the payment mode choices: analysis calculator,
            // IstPensionskasseMitarbeiter, liquidation or multiplication products, Pensionsfonds,
            // and finally the general BT_Zahlweise service.
            BT_ErfassungsfeldInfo<string> zahlweiseEfi = BT_BavEFIs.Zahlweise();
            if (IstAnalyseRechner)
            {
                zahlweiseEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>> {BT_ZahlweiseInfo.Monatlich.AuswahlEintrag()};
            }
            else if (produkt.IstPensionskasseMitarbeiter())
            {
                zahlweiseEfi.AuswahlListe = BT_ZahlweiseInfo.ListeNpkMitarbeiter(produkt);
            }
            else if (produkt.IstLiquidationsversicherung() || produkt.IstVervielfaeltigung())
            {
                zahlweiseEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>> {BT_ZahlweiseInfo.Einmalig.AuswahlEintrag()};
            }
            else if (IstPensionsfonds)
            {
                // For Pensionsfonds, entries are added to the list returned by
                // BT_BavEFIs.Zahlweise. A deferred main insurance gets four periodic modes in the
                // Zero version, or yearly only with extended limits; single payment is added in
                // every case.
                if (!elementarHv.IstSofortbeginnend())
                {
                    if (IstZeroVersion)
                    {
                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Monatlich.AuswahlEintrag());
                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Vierteljaehrlich.AuswahlEintrag());
                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Halbjaehrlich.AuswahlEintrag());
                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag());
                    }
                    else if (IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag());
                    }
                }

                zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Einmalig.AuswahlEintrag());
            }
            else
            {
                BT_Zahlweise zahlweise = new BT_Zahlweise(produkt, BLLebenOF.TarifBegrenzungen, BLLebenOF.AktuellerBenutzer, BLLebenOF.PartnerListe, BLLebenOF.GetModul());
                zahlweiseEfi.AuswahlListe = zahlweise.Liste;
                bool zahlweiseAusnahme = false;
                if (IstSerienangebotBAV)
                {
                    // Series-offer exception: Rueckdeckungsversicherung with Auslagerung for an
                    // employee or civil servant aged 59 or more at entry. If the product runs 0
                    // years, or exactly 1 year and 0 months, single payment is added once and the
                    // exception is flagged.
                    if(Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rueckdeckungsversicherung && IstAuslagerung && versPerson.Berufstaetigkeit != null )
                    {
                        if (versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.ArbeitnehmerArbeiter 
                            || versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Beamter)
                        {
                            var eintrittsaltr = versPerson.GetEintrittsalterPerson(elementarHv);
                            if (eintrittsaltr != null && eintrittsaltr.LaufzeitJahre != null && eintrittsaltr.LaufzeitJahre >= 59)
                            {
                                var laufzeit = BT_DMErweiterungen.Differenz(produkt.Beginn_DateTime, produkt.Ablauf_DateTime);
                                if (laufzeit.LaufzeitJahre == 0 || (laufzeit.LaufzeitJahre == 1 && laufzeit.LaufzeitMonate == 0))
                                {
                                    if (!zahlweiseEfi.AuswahlListe.Any(x => x.Schluessel == BT_ZahlweiseInfo.Einmalig.Schluessel))
                                    {
                                        zahlweiseEfi.AuswahlListe.Add(BT_ZahlweiseInfo.Einmalig.AuswahlEintrag());
                                    }
                                    zahlweiseAusnahme = true;
                                }
                            }
                        }
                    }
                    // A second exception covers a conventional U-Kasse main insurance carrying
                    // both semi attributes and the RabattierterTarif_K3 variant.
                    if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse && elementarHv.IstKonventionell() 
                        && elementarHv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.FondsSemi)
                        && elementarHv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.KonventionellSemi) 
                        && elementarHv.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                    {
                        zahlweiseAusnahme = true;
                    }
                }
                // Without an exception and outside U-Kasse, an immediate-start or single-payment
                // main insurance makes the field read-only. Otherwise the single-payment entry is
                // taken out of the choices.
                if (!zahlweiseAusnahme && !IstUKasse)
                {
                    if(elementarHv.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18) || elementarHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        zahlweiseEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    else
                    {
                        zahlweiseEfi.AuswahlListe.Remove(BT_ZahlweiseInfo.Einmalig.AuswahlEintrag());
                    }
                }
            }

            // Products BL with presets take the stored payment mode as standard value; all others
            // use the first entry of the choice list.
            if (IstProduktBl && VoreinstellungsInfos != null)
            {
                zahlweiseEfi.StandardWert = VoreinstellungsInfos.GetWertAusVersicherungsschutz<string>(EFIS.Zahlweise);
            }
            else
            {
                zahlweiseEfi.StandardWert = ErsterEintrag(zahlweiseEfi.AuswahlListe);
            }

            AddEfiMitVorbelegung(zahlweiseEfi, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

            // Both non-IstPensionskasseMitarbeiter branches add the salary conversion field. A
            // mixed-financed product BL also gets the mixed defaults, while every other case calls
            // FuelleBipro on the employer contribution info with null.
            if (produkt.IstPensionskasseMitarbeiter())
            {
                AddVorgabeNpkMitarbeiter(gruppeEfi);
            }
            else
            {
                AddVorgabe(produkt, gruppeEfi, false);
                if (produkt.IstMischfinanzierteBav() && IstProduktBl)
                {
                    AddVwlEntgeltumwandlung(gruppeEfi, produkt, false);
                    AddVorgabeMischfinanziert(gruppeEfi, produkt, false);
                }
                else
                {
                    AddVwlEntgeltumwandlung(gruppeEfi, produkt, false);
                    BT_AgBeitragInfo.FuelleBipro(null, produkt);
                }
            }

            // Survivor pension fields are added only when the main insurance has a survivor
            // pension; IstPensionskasseMitarbeiter products may only choose a percentage.
            if (elementarHv.HatHinterbliebenenrente())
            {
                List<BT_AuswahlEintrag<string>> hinterbliebenenVorgabe = null;
                if (produkt.IstPensionskasseMitarbeiter())
                {
                    hinterbliebenenVorgabe = new List<BT_AuswahlEintrag<string>>
                    {BT_HinterbliebenenVorgabeInfo.Prozent.AuswahlEintrag()};
                }
                else
                {
                    hinterbliebenenVorgabe = BT_HinterbliebenenVorgabeInfo.Liste(produkt);
                }

                BT_ErfassungsfeldInfo<string> efiHinterbliebenenVorgabe = BT_BavEFIs.HinterbliebenenVorgabeArt(hinterbliebenenVorgabe);
                AddEfiMitVorbelegung(efiHinterbliebenenVorgabe, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                // The amount field starts labelled in euro. For IstPensionskasseMitarbeiter its
                // standard value is the fixed 60 from above, shown read-only.
                BT_ErfassungsfeldInfo<decimal?> efiPension = new BT_ErfassungsfeldInfo<decimal?>
                    {Schluessel = "HinterbliebenenRenteWert", AnzeigeText = "In Euro", PflichtFeld = true};
                if (produkt.IstPensionskasseMitarbeiter())
                {
                    efiPension.StandardWert = gesetzlichesRenteneintrittsalter;
                    efiPension.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                efiPension.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                int hinterbliebenenPensionMin = 1;
                int hinterbliebenenPensionMax = 100;
                // When the survivor kind is Prozent, the rule relabels the amount "In Prozent" and
                // limits it to 1 to 100; otherwise it labels it "In Euro" and clears the limits.
                // The same label and limits are applied at once when the current kind is already
                // Prozent.
                BT_BedingungGenerator prozentBedingung = BT_BedingungFabrik.CreateAnzeigeText(efiHinterbliebenenVorgabe.Schluessel, BT_Vergleich.Gleich,
                    BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel, efiPension.Schluessel, "In Prozent", "In Euro");
                prozentBedingung.AnweisungenTrue.AddRange(BT_AnweisungFabrik.SetBegrenzungen(efiPension.Schluessel, hinterbliebenenPensionMin, hinterbliebenenPensionMax));
                prozentBedingung.AnweisungenFalse.AddRange(BT_AnweisungFabrik.SetBegrenzungen(efiPension.Schluessel, null, null));
                gruppeEfi.AddBedingung(prozentBedingung);
                if (efiHinterbliebenenVorgabe.Wert == BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel)
                {
                    efiPension.AnzeigeText = "In Prozent";
                    efiPension.Min = hinterbliebenenPensionMin;
                    efiPension.Max = hinterbliebenenPensionMax;
                }
            }

            // Guarantee period handling applies only to pension main insurances; without a
            // guarantee period, or for Wertkonto, the period on the product is set to null.
            if (elementarHv is BT_Rente)
            {
                BT_Rente rente = elementarHv as BT_Rente;
                if (!IstWertkonto && elementarHv.HatRentengarantiezeit())
                {
                    var rengarantieEfi = BT_BavEFIs.Rentengarantiezeit();
                    // In a series offer with Auslagerung, users without extended limits get a
                    // guarantee period of 0 unless the commitment form is Endgehalt. It is written
                    // both to the field and to the product's Garantiezeit, created if missing. The
                    // field is added without a setter.
                    if (IstSerienangebotBAV && IstAuslagerung)
                    {
                        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) == false 
                            && produkt.BAV.Zusageform != BT_ST_Zusageform.Endgehalt) // ab Endgehalt in allen Grenzen möglich.
                        {
                            rengarantieEfi.StandardWert = rengarantieEfi.Wert = 0;
                            rengarantieEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            if (rente.Garantiezeit == null)
                            {
                                rente.Garantiezeit = new BT_Dauer();
                            }
                            rente.Garantiezeit.LaufzeitJahre = 0;
                        }
                        else
                        {
                            var rengarantieZeitInstance = new BT_RentengarantiezeitHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                            rengarantieEfi.Min = rengarantieZeitInstance.MinWert;
                            rengarantieEfi.Max = rengarantieZeitInstance.MaxWert;
                        }
                        rengarantieEfi.AddTo(gruppeEfi, GetWertVersicherungsschutz);
                    }
                    else
                    {
                        // Outside that case, IstPensionskasseMitarbeiter products also get a fixed
                        // 0. Others take limits from BT_RentengarantiezeitHV, and equal limits
                        // make the field read-only, holding the minimum.
                        if (produkt.IstPensionskasseMitarbeiter())
                        {
                            rengarantieEfi.StandardWert = rengarantieEfi.Wert = 0;
                            rengarantieEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            if (rente.Garantiezeit == null)
                            {
                                rente.Garantiezeit = new BT_Dauer();
                            }
                            rente.Garantiezeit.LaufzeitJahre = 0;
                        }
                        else
                        {
                            var rengarantieZeitInstance = new BT_RentengarantiezeitHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                            rengarantieEfi.Min = rengarantieZeitInstance.MinWert;
                            rengarantieEfi.Max = rengarantieZeitInstance.MaxWert;
                            if (rengarantieEfi.Min != null && rengarantieEfi.Max != null && rengarantieEfi.Min == rengarantieEfi.Max)
                            {
                                rengarantieEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                                var jahre = rente.GetRentengarantiezeitInJahren();
                                // The minimum is written back through the setter when it differs
                                // from the field value or from the product's guarantee years. For
                                // example, limits of 5 and 5 against a product holding 10 set the
                                // value 5.
                                if (rengarantieEfi.Wert != jahre || rengarantieEfi.Min != jahre)
                                {
                                    rengarantieEfi.Wert = rengarantieEfi.Min;
                                    SetWertVersicherungsschutz(rengarantieEfi);
                                }

                            }
                        }
                        AddEfiMitVorbelegung(rengarantieEfi, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                    }
                }
                else
                {
                    rente.Garantiezeit = null;
                }
            }

            // With a permitted pension increase, the field is mandatory, and on the first visit to
            // a product BL the preset value is also written to the product. Otherwise every
            // guaranteed increase and the Rentenerhoehung attribute are removed from the main
            // insurance.
            if (RentensteigerungErlaubt(produkt))
            {
                var efiRentensteigerung = BT_LebenEfiFactory.RentensteigerungEfi;
                efiRentensteigerung.PflichtFeld = true;

                if (IstProduktBl && !BLLebenOF.WarSchonAufProdukt && VoreinstellungsInfos != null)
                {
                    efiRentensteigerung.Wert = efiRentensteigerung.StandardWert = VoreinstellungsInfos.GetWertAusVersicherungsschutz<decimal?>(efiRentensteigerung.Schluessel);
                    BT_RentensteigerungInfo.FuelleBiPro(efiRentensteigerung.Wert, produkt, versPerson, AktuellerBenutzer);
                }

                AddEfiMitVorbelegung(efiRentensteigerung, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
            }
            else
            {
                elementarHv.VersicherungssummeOderLeistung.ForEach(vsol =>
                {
                    vsol.GarantierteErhoehung.Clear();
                });
                elementarHv.Produktattribut.RemoveAll(x => x.Equals( BT_ST_Produktattribut.Rentenerhoehung));
            }

            // Dynamics fields are added only when the product is not IstPensionskasseMitarbeiter
            // and the main insurance is not single payment.
            if (!produkt.IstPensionskasseMitarbeiter())
            {
                if (elementarHv.GewuenschteZahlungsweise == null || elementarHv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    AddDynamikEfis(gruppeEfi);
                }
            }

            return gruppeEfi;
        }
        #endregion
    }
}
