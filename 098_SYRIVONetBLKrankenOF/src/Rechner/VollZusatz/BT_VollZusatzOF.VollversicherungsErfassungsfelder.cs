/*
 * Builds the data-entry field tree for a person's private full health insurance in the combined
 * full/supplementary calculator, and also writes some tariffs directly into the person's product.
 * The method first resolves the person's product, the policyholder's product and the group
 * contract number. It then derives the age at insurance start and picks a preset product and group
 * key based on self-employment. With these it adds fields in a fixed order: main full tariff,
 * inpatient supplement, dental supplement, daily allowance for employees (TA) and for the
 * self-employed (TS/TF), hospital daily allowance, compulsory care insurance and the care
 * insurance switch. Which tariff lists are offered depends on the group contract number and on
 * whether the product is calculated in net mode. Finally the product's payment mode is copied to
 * all health products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using KrankenProperties = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// Requires a birth date and a start date in either the person's product or the
        /// policyholder's product, otherwise a BT_Exception is thrown. Most fields go under
        /// oberGruppe; the care insurance detail fields go into _gruppe itself.
        /// </summary>
        private void AddVollversicherungsErfassungsfelder(BT_ErfassungsfeldInfo _gruppe, BT_Person person,
            BT_Berufkriterien berufkriterien)
        {
            // Stays 0 when there is no group partner or the number is not numeric, because
            // int.TryParse writes 0 on failure; for example "12A" gives 0. Every
            // GruppenvertragTarife lookup below uses this value.
            int vnGruppe = 0;
            if (person.Gruppenvertragspartner != null)
            {
                int.TryParse(person.Gruppenvertragspartner.Gruppenvertragsnummer, out vnGruppe);
            }

            var produkt = HoleKrankenProdukt(person);
            var probas = HoleKrankenProdukt(VN_ID, null);

            // This nullable age is only passed to the hospital daily rate field factory; the age
            // checks below use lebensalter1.
            int? lebensalter = person.Lebensalter(produkt.Beginn_DateTime);
            if (person.Geburtsdatum_DateTime == null)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.CheckBestandsteuerungBeitrag_nicht_gepr_ft,
                                                                            "Fehler in AddVollversicherungsErfassungsfelder: Geburtsdatum fehlt."));
            }
            if (produkt.Beginn_DateTime == null && probas.Beginn_DateTime == null)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.CheckBestandsteuerungBeitrag_nicht_gepr_ft,
                                                                            "Fehler in AddVollversicherungsErfassungsfelder: Beginn fehlt in Produkt und ProduktVN."));
            }
            // Age at the product's start date, or at the policyholder product's start date when
            // the product has none. It selects the hospital daily rate limits (>= 21) and the
            // adult or youth care presets (> 20); for integer ages both thresholds split at the
            // same point, so age 20 counts as youth and 21 as adult in both places.
            int lebensalter1 = Basis.BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value,
                produkt.Beginn_DateTime ?? probas.Beginn_DateTime.Value);
            BT_KrankenProdukt produktVoreinstellung;

            string _auswahlGruppe;
            if (person.IstSelbststaendig())
            {
                produktVoreinstellung = VoreinstellungProduktErwachseneSelbststaendige;
                _auswahlGruppe = "GruppeVollversicherungST";
            }
            else
            {
                produktVoreinstellung = VoreinstellungProduktErwachseneArbeitnehmer;
                _auswahlGruppe = "GruppeVollversicherungAN";
            }

            // The heading node is only attached in AngebotPlus mode; otherwise oberGruppe is
            // replaced by _gruppe, so all fields land directly in the caller's group and this
            // heading object is dropped.
            BT_ErfassungsfeldInfo oberGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(_auswahlGruppe,
                "Private Krankheitskostenvollversicherung");
            oberGruppe.Uid = "PrivateKrankheitskostenvollversicherung";
            oberGruppe.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
            if (TAA.IstAngebotPlus())
            {
                _gruppe.Add(oberGruppe);
            }
            else
            {
                oberGruppe = _gruppe;
            }

            IEnumerable<BT_InfoTarifBasis<BT_VollInfo>> auswahlListeProduktVolltarif;
            // Net calculation mode switches to the net tariff lists of the group contract; the
            // same mode check is repeated for the inpatient, hospital daily allowance and care
            // blocks.
            if (produkt.WeitereBerechnungsgrundlage !=
                BT_ST_WeitereBerechnungsgrundlage.VermittlerprovisionberuecksichtigungNetto)
            {
                auswahlListeProduktVolltarif =
                    GruppenvertragTarife.VollKostenTarife(vnGruppe);
            }
            else
            {
                auswahlListeProduktVolltarif =
                    GruppenvertragTarife.VollKostenTarifeNetto(vnGruppe);
            }

            var efi = BT_KrankenEfiFactory.VollversicherungstarifEfi;
            // The selection list is built from the group contract's full tariffs together with the
            // current product.
            efi.AuswahlListe = BT_InfoTarifBasis<BT_VollInfo>.AuswahlListe(produkt, auswahlListeProduktVolltarif).ToList();

            // Users with the net tariff right always get L933 as the default; everyone else gets
            // the preset product's value taken from all BT_VollInfo entries.
            efi.StandardWert = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_NettotarifeErlaubt)
                ? KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.L933)
                : BT_InfoTarifBasis<BT_VollInfo>.GetWert(produktVoreinstellung, BT_VollInfo.Alle());
            // Fallback when the preset yields no main tariff: employees get L124 and the
            // self-employed get L123. _auswahlGruppe only ever holds these two keys, so one case
            // always applies.
            if (efi.StandardWert == null)
            {
                switch (_auswahlGruppe)
                {
                    case "GruppeVollversicherungAN":
                        efi.StandardWert = KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.L124);
                        break;
                    case "GruppeVollversicherungST":
                        efi.StandardWert = KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.L123);
                        break;
                }

            }

            // Registers the field under oberGruppe, reading and writing produkt through
            // GetWertProduktObj and SetWertProduktObj, with the resolved default.
            efi.AddTo(oberGruppe, produkt, GetWertProduktObj, efi.StandardWert,
                SetWertProduktObj, false);

            //Stationäre Ergänzungsvollversicherung
            IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> auswahlListeProduktStationaer;
            if (produkt.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.VermittlerprovisionberuecksichtigungNetto)
            {
                auswahlListeProduktStationaer = GruppenvertragTarife.VollStationaer(vnGruppe);
            }
            else
            {
                auswahlListeProduktStationaer = GruppenvertragTarife.VollStationaerNetto(vnGruppe);
            }

            var stationaereEfi = BT_KrankenEfiFactory.StationaereErgaenzungsEfi;
            // The key is set explicitly, so the inpatient field is stored under
            // "StationaerTarifVoll".
            stationaereEfi.Schluessel = "StationaerTarifVoll";
            // The default comes from the preset product, matched against the full-insurance
            // inpatient variants.
            stationaereEfi.StandardWert = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(produktVoreinstellung,
                                                                                       BT_StationaerInfo.AlleVoll());

            //Auswahlfeld Stationaerversicherung
            stationaereEfi.AuswahlListe =
                BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(produkt, auswahlListeProduktStationaer).ToList();
            // Added under the same parent as the main tariff, using the same getter/setter pair.
            stationaereEfi.AddTo(oberGruppe, produkt, GetWertProduktObj,
                                 stationaereEfi.StandardWert, SetWertProduktObj, false);


            var zahnEfi = BT_KrankenEfiFactory.ZahnersatzErgaenzungEfi;
            // Clears the invisible flag, so the dental field is shown even if the factory marked
            // it hidden.
            zahnEfi.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            //Setze Schlüssel auf ZahnTarifVoll um mit TA-Formular übereinzustimmen
            zahnEfi.Schluessel = "ZahnTarifVoll";
            zahnEfi.StandardWert = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(produktVoreinstellung,
                                                                          BT_ZahnInfo.AlleVoll());
            // When the product holds L123, the dental choices are limited to AlleVollFuerHat6 and
            // an info notice is attached; otherwise the group contract's dental list is offered.
            if (!produkt.HatTarif(KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.L123)))
            {
                IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> auswahlListeProduktZahn = GruppenvertragTarife.VollZahn(vnGruppe);
                zahnEfi.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(produkt, auswahlListeProduktZahn).ToList();
            }
            else
            {
                // This restricted list does not depend on vnGruppe.
                zahnEfi.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(produkt,
                    BT_ZahnInfo.AlleVollFuerHat6()).ToList();
                var liste =
                    new List<IBT_Meldung>
                        {
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info,
                                                                                    BT_ST_Meldung.HinweisKV_Zahnergaenzungstarife_nicht_mit_KX_kombinierbar,
                                                                                    String.Format(KrankenProperties.HinweisZahnergaenzungstarifeNichtMitXKombinierbar, BT_Tarif.KV_TARIFE.L123))
                        };
                // The list holds exactly one notice, so FirstOrDefault attaches that notice.
                zahnEfi.AddMeldung(liste.FirstOrDefault());
            }
            // If the preset has no dental value, the first entry's key becomes the default; with
            // an empty selection list the default stays null.
            if (zahnEfi.StandardWert == null)
            {
                var firstEfi = zahnEfi.AuswahlListe.FirstOrDefault();
                if (firstEfi != null)
                {
                    zahnEfi.StandardWert = firstEfi.Schluessel;
                }
            }
            zahnEfi.AddTo(oberGruppe, produkt, GetWertProduktObj, zahnEfi.StandardWert,
                          SetWertProduktObj, false);

            // Daily allowance for employees, only if the group contract allows it. Employees get a
            // preset prefill plus the TA fields, and non-employees have any TA selection reset.
            if (GruppenvertragTarife.IstTaVersicherbar(vnGruppe))
            {
                if (person.IstAngestellt())
                {
                    // The prefill is skipped once StellungBerufAktualisiert is set, so it does not
                    // overwrite a selection made after the occupation changed.
                    if (!StellungBerufAktualisiert)
                    {
                        // Only when HatTarife reports false for the TA6/TA13/TA26/TA52 set is the
                        // preset's daily allowance written into the product before the fields are
                        // built.
                        if (
                            !produkt.HatTarife(new List<string>
                                                   {
                                                       KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                           BT_Tarif.KV_TARIFE.TA6),
                                                       KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                           BT_Tarif.KV_TARIFE.TA13),
                                                       KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                           BT_Tarif.KV_TARIFE.TA26),
                                                       KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                           BT_Tarif.KV_TARIFE.TA52)
                                                   }))
                        {
                            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(produktVoreinstellung,
                                                                                   BT_TagegeldArbeiterInfo.Alle()),
                                                                                   produkt,
                                                                                   BT_TagegeldArbeiterInfo.Alle());
                        }
                    }
                    // Runs for every employee, whether or not the prefill above happened.
                    AddTAErfassungsfelder(oberGruppe, produkt, produktVoreinstellung, berufkriterien, false, person);
                }
                else
                {
                    // For non-employees who still hold TA tariffs, writes the "Kein" selection so
                    // the employee daily allowance is reset.
                    if (
                        produkt.HatTarife(new List<string>
                                              {
                                                  KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                      BT_Tarif.KV_TARIFE.TA6),
                                                  KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                      BT_Tarif.KV_TARIFE.TA13),
                                                  KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                      BT_Tarif.KV_TARIFE.TA26),
                                                  KrankenBasis.BT_KrankenBasis.KV_TarifID(
                                                      BT_Tarif.KV_TARIFE.TA52)
                                              }))
                    {
                        BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro("Kein", produkt,
                                                                               BT_TagegeldArbeiterInfo.Alle());
                    }
                }
            }

            //TSA/TFA
            if (GruppenvertragTarife.IstTsVersicherbar(vnGruppe) ||
                GruppenvertragTarife.IstTfVersicherbar(vnGruppe))
            {
                // The self-employed get the TS/TF fields. For everyone else, TFA/TSA tariffs found
                // on the product are reset with "Kein".
                if (person.IstSelbststaendig())
                {
                    AddTSErfassungsfelder(oberGruppe, produkt, produktVoreinstellung, berufkriterien, person);
                }
                else
                {
                    if (produkt.HatTarife(new List<string>
                        {
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFA_ARTG),
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFA_500_ARBR),
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFA_510_1000),
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TSA_ARTG),
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TSA_1_500_ARBR),
                            KrankenBasis.BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TSA_510_1000)
                        }))
                    {
                        // The reset is written twice, once with argument 1 and once with 2, each
                        // with the final flag true.
                        BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", produkt,
                                                                               BT_TagegeldSelbststInfo.Alle(), 1, true);
                        
                        BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", produkt,
                                                                               BT_TagegeldSelbststInfo.Alle(), 2, true);
                    }
                }
            }
            //Krankenhaustagegeldversicherung
            if (produkt.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.VermittlerprovisionberuecksichtigungNetto)
            {
                // Hospital daily allowance is offered only in gross mode and only if L930 is
                // insurable in the group contract.
                if (GruppenvertragTarife.IstTarifVersicherbar(vnGruppe, BT_Tarif.KV_TARIFE.L930))
                {
                    var efiKhtMitKhe = BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
                    // The switch defaults to whether the preset product has hospital daily
                    // allowance.
                    efiKhtMitKhe.StandardWert = produktVoreinstellung.HatKHT();
                    int? lebensalter2 = person.Lebensalter(produkt.Beginn_DateTime);
                    // Checks the entry age for L930 against this field before it is added, so any
                    // result is already on the field when it is registered.
                    PruefeEintrittsalter(efiKhtMitKhe, produkt, BT_Tarif.KV_TARIFE.L930, "", "");

                    efiKhtMitKhe.AddTo(oberGruppe, produkt, GetWertProduktObj,
                                       efiKhtMitKhe.StandardWert, SetWertProduktObj, false);

                    // The daily rate field is only built when the product has hospital daily
                    // allowance when this method runs.
                    if (produkt.HatKHT())
                    {
                        BT_ErfassungsfeldInfo<int?> khtSatzEfi =
                            BT_KrankenEfiFactory.KrankenhausTagessatzEfi(lebensalter);
                        // Age 21 or older uses MaxTagessatzKHT and age 20 or younger uses the
                        // child/youth maximum. The error texts are formatted after Max and Min are
                        // set, so they show the limits actually in force.
                        khtSatzEfi.Max = lebensalter1 >= 21
                                             ? BT_KrankenBegrenzungen.MaxTagessatzKHT
                                             : BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
                        khtSatzEfi.MaxFehlerText = String.Format(KrankenProperties.FehlerMaxTagessatz, khtSatzEfi.Max);

                        khtSatzEfi.Min = BT_KrankenBegrenzungen.MinTagessatzKHT;
                        khtSatzEfi.MinFehlerText = String.Format(KrankenProperties.FehlerMinTagessatz, khtSatzEfi.Min);

                            // Uses the preset's L930 daily rate, or 50 when the preset has none.
                            khtSatzEfi.StandardWert = produktVoreinstellung.HoleTagegeld(BT_Tarif.KV_TARIFE.L930)??50;
                        

                        khtSatzEfi.AddTo(oberGruppe, produkt, GetWertProduktObj,
                                         khtSatzEfi.StandardWert, SetWertProduktObj, false);
                    }
                }
            }

            if (GruppenvertragTarife.IstPflegePflichtVersicherbar(vnGruppe))
            {
                BT_ErfassungsfeldInfo<string> pflegeEfi = BT_KrankenEfiFactory.PflegepflichtversicherungEfi;

                // Whether the preset includes compulsory care insurance decides between a paying
                // option and KeineAbsicherung as the default.
                bool pflegePflichtUebernehmen = produktVoreinstellung.HatPVN();

                if (person.Partnerbeziehung != null)
                {
                    // A child, foster child or stepchild relationship selects the child list,
                    // whose paying default is contribution-free. A null relationship list is
                    // handled the same as a list with no child entries.
                    if (person.Partnerbeziehung.Any(
                        _beziehung => (_beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03
                                    || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05
                                    || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)))
                    {
                        pflegeEfi.AuswahlListe = BT_PflegePflichtInfo.ListeKind().ToList();
                        pflegeEfi.StandardWert = pflegePflichtUebernehmen
                            ? BT_PflegePflichtInfo.BeitragsfreiKind.Text
                            : BT_PflegePflichtInfo.KeineAbsicherung.Text;
                    }
                    else
                    {
                        pflegeEfi.AuswahlListe = BT_PflegePflichtInfo.Liste().ToList();
                        pflegeEfi.StandardWert = pflegePflichtUebernehmen
                            ? BT_PflegePflichtInfo.VollerBeitrag.Text
                            : BT_PflegePflichtInfo.KeineAbsicherung.Text;
                    }
                }
                else
                {
                    pflegeEfi.AuswahlListe = BT_PflegePflichtInfo.Liste().ToList();
                    pflegeEfi.StandardWert = pflegePflichtUebernehmen
                        ? BT_PflegePflichtInfo.VollerBeitrag.Text
                        : BT_PflegePflichtInfo.KeineAbsicherung.Text;
                }
                // A missing start date falls back to the first of next month before it is compared
                // with the earliest allowed care start.
                var date = produkt.Beginn_DateTime ?? Basis.BT_AllgemeineFunktionen.NaechsterMonatsErster();

                // A start before MinVersicherungsBeginnPflege adds an info notice, defaults to no
                // cover, turns the field into a switch and removes PFLEGEPFLICHT_WEGEN_SONST from
                // the product. It also marks the field as needing an update and makes it optional.
                if (date  < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
                {
                    pflegeEfi.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info,
                                                                                BT_ST_Meldung.
                                                                                    CheckBestandsteuerungBeitrag_nicht_gepr_ft,
                                                                                String.Format(
                                                                                    KrankenProperties.
                                                                                        FehlerVersicherungsbeginnTarifErstAb,
                                                                                    BT_Tarif.KV_TARIFE.PFLEGEPFLICHT_WEGEN_SONST.ToString(),
                                                                                    BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege.
                                                                                        ToShortDateString())));
                    pflegeEfi.StandardWert = BT_PflegePflichtInfo.KeineAbsicherung.Text;
                    pflegeEfi.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
                    produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PFLEGEPFLICHT_WEGEN_SONST.ToString(), false);
                    pflegeEfi.UpdateNoetig = true;
                    pflegeEfi.PflichtFeld = false;
                }
                pflegeEfi.AddTo(oberGruppe, produkt, GetWertProduktObj, pflegeEfi.StandardWert,
                                SetWertProduktObj, false);
                // Runs after AddTo, so the field value is KeineAbsicherung even if the product
                // supplied something else when it was registered.
                if (date < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
                {
                    pflegeEfi.SetWert(BT_PflegePflichtInfo.KeineAbsicherung.Text);
                }
            }

            //Pflegeversicherungen
            if (produkt.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.VermittlerprovisionberuecksichtigungNetto)
            {
                //Pflegestationär
                if (GruppenvertragTarife.IstTarifVersicherbar(vnGruppe, BT_Tarif.KV_TARIFE.L810))
                {
                    // Adds the inpatient care (BET) fields when L810 is insurable in the group
                    // contract.
                    AddBETErfassungsfelder(oberGruppe, produkt, produktVoreinstellung, false);
                }
                
                // Age 21 or older uses the adult care data and presets, and age 20 or younger uses
                // the youth ones.
                var pflegedaten = lebensalter1 > 20 ? PflegedatenErwachsene : PflegedatenJugendliche;
                var produktVoreinstellungPV = lebensalter1 > 20
                                                  ? VoreinstellungProduktErwachsene
                                                  : VoreinstellungProduktJugendliche;

                var pfgAbschlJNEfi = BT_KrankenEfiFactory.PflegeVersicherungAbschliessenJN;
                // The switch defaults to true if the age-matched preset has NPV or the preset's
                // fixed daily rates flag has any value, even false.
                if (produktVoreinstellungPV.HatNPV() ||
                    VoreinstellungBL.PflegeDaten.TagessaetzeFestJN.HasValue)
                {
                    pfgAbschlJNEfi.StandardWert = true;
                }
                else
                {
                    pfgAbschlJNEfi.StandardWert = false;
                }

                bool DisableTarife = false;
                //Profirechner Zusatz frisst den Pflegerechner
                DisableTarife = true;

                // When DisableTarife is set, care cover is marked as not wanted for this product
                // and the switch is shown with a notice pointing to the other calculators.
                if (DisableTarife)
                {
                    PflegeabsicherungGewuenschtFuerProdukt(produkt.ID, false);
                    pfgAbschlJNEfi.AddKennzeichen(BT_Kennzeichen.AlsSchalter);
                    pfgAbschlJNEfi.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
                    pfgAbschlJNEfi.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info,
                                                                                BT_ST_Meldung.
                                                                                    CheckBestandsteuerungBeitrag_nicht_gepr_ft,
                                                                                "Bitte führen Sie die Berechnung einer Pflegeversicherung im  Profirechner-Zusatz bzw. im Pflegerechner aus"));
                }
                // Outside AngebotPlus the care switch is hidden.
                if (!TAA.IstAngebotPlus())
                {
                    pfgAbschlJNEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                // In this branch the care switch is forced to false. The pflegerechner handover
                // entry keyed "PflegerechnerUebergabe_<product ID>" is deleted both before and
                // after AddTo, so none remains for this product once the field is registered.
                if (TAA.IstAngebotPlus() == false || DisableTarife)
                {
                    //Weder im Angebot noch im Antrag soll PV erfasst werden
                    PflegeabsicherungGewuenschtFuerProdukt(produkt.ID, false);
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.PflegerechnerUebergabe + "_" +
                                                   produkt.ID);
                    pfgAbschlJNEfi.StandardWert = false;
                    pfgAbschlJNEfi.AddTo(oberGruppe, produkt, GetWertProduktObj,
                                         SetWertProduktObj, false);
                    TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.PflegerechnerUebergabe + "_" +
                                                   produkt.ID);
                    // Care tariffs are removed only when the group contract makes them insurable:
                    // the PTF tariffs, L811 and TAR_060.
                    if (GruppenvertragTarife.IstPtfVersicherbar(vnGruppe))
                    {
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF_15, false);
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF_54, false);
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF_54_PFLEGE_KUS, false);
                    }
                    if (GruppenvertragTarife.IstTarifVersicherbar(vnGruppe, BT_Tarif.KV_TARIFE.L811))
                    {
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.L811, false);
                    }
                    if (GruppenvertragTarife.IstTarifVersicherbar(vnGruppe, BT_Tarif.KV_TARIFE.TAR_060))
                    {
                        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TAR_060, false);
                    }

                }
                else
                {
                    // Only here is the switch added with its computed default. The care detail
                    // fields follow only if care cover is wanted for this product, and they go
                    // into _gruppe rather than oberGruppe.
                    pfgAbschlJNEfi.AddTo(oberGruppe, produkt, GetWertProduktObj, pfgAbschlJNEfi.StandardWert, SetWertProduktObj, false);
                    if (PflegeabsicherungGewuenschtFuerProdukt(produkt.ID))
                    {
                        AddPflegeVersicherungEfis(_gruppe, produkt, produktVoreinstellungPV, person, pflegedaten);
                    }
                }
            }
            else
            {
                // In net mode care cover is marked as not wanted, and the product's elementary
                // products are reduced to the net tariffs.
                PflegeabsicherungGewuenschtFuerProdukt(produkt.ID, false);
                // ToList copies the matches before Clear empties the collection, so the loop can
                // re-add them; entries that are not BT_Tarif are dropped as well.
                var elementarprodukteLoesung = produkt.Elementarprodukt
                                                      .OfType<BT_Tarif>()
                                                      .Where(tarif =>
                                                             BT_Kranken.IstNettotarif(KrankenBasis.BT_KrankenBasis.KV_TarifID(tarif.TarifID)))
                                                      .ToList();
                
                
                produkt.Elementarprodukt.Clear();
                foreach (BT_Tarif tarif in elementarprodukteLoesung)
                {
                     produkt.Elementarprodukt.Add(tarif);
                }
            }
            // A desired payment mode on this product is applied, as text, to every health product.
            if (produkt.GewuenschteZahlungsweise != null)
            {
                SetZahlweiseAlleKrankenProdukte(produkt.GewuenschteZahlungsweise.ToString());
            }
        }
    }
}
