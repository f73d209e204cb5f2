/*
 * Prepares a health-insurance offer for premium calculation by editing its sales products, tariffs
 * and partners in place. When called from the calculation, tariff IDs are first rewritten through
 * TarifIdFuerBerechnung. Next, non-policyholder persons whose relationships point to no other
 * listed partner are removed along with their health products. Each sales product then gets its
 * name, start date, payment mode, group company and ID. Each health product gets its tariffs,
 * calculation basis, surcharges, names and NPV values set. Occupation keys are set for the
 * remaining persons last.
 */
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Transactions;
using SYRIVO.Net.DM.Schnittstelle;
using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Reset to false at the start of every AktionenVorRechnung run and set to true only when
        /// the _aufrufAusBerechnung pass rewrote at least one TarifID.
        /// </summary>
        private bool TarifIDModifiziert
        {
            get;
            set;
        }

        /// <summary>
        /// Works on the whole object graph in place. _aufrufAusBerechnung turns on the tariff ID
        /// remapping, and _zuschlaegeImmerUebernehmen is only passed on to
        /// UebernehmeZuschlaegeAusRisikopruefung. The method can be run again on the same offer,
        /// since IDs and short descriptions are only filled when empty.
        /// </summary>
        public virtual void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            // Converts a daily NPV amount into a monthly one, for example 20 €/day × 30 = 600
            // €/month.
            var NPVTagessatz = 30; //Faktor für Umrechnung der NPV-VSL von €/Tag auf €/Monat
            // Reset here so the flag describes only this run, not an earlier call.
            TarifIDModifiziert = false;

            if (_aufrufAusBerechnung)
            {
                foreach (var verkauf in Verkaufsproduktlist)
                {
                    foreach (var krProdukt in verkauf.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        foreach (var ep in krProdukt.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            var neueTarifID = TarifIdFuerBerechnung(ep.TarifID);
                            // The ID is replaced only when the mapped value differs and is not
                            // UNDEFINED. An UNDEFINED result keeps the stored ID, which the later
                            // cleanup may then remove.
                            if (neueTarifID.ToString() != ep.TarifID && neueTarifID != KV_TARIFE.UNDEFINED)
                            {
                                ep.TarifID = neueTarifID.ToString();
                                TarifIDModifiziert = true;
                            }
                        }
                    }
                }
            }

            if (this.PartnerListe != null)
            {
                // Cleanup only runs when the list holds at least one BT_Person.
                if (this.PartnerListe.Any(_partner => _partner is BT_Person))
                {
                    // A snapshot is iterated because PartnerListe is shrunk inside the loop.
                    // Removed persons stay in the snapshot, so they still count as relationship
                    // targets for persons checked later.
                    List<BT_Partner> personenListe = this.PartnerListe.ToList();

                    // The policyholder (VN_ID) is never removed here.
                    foreach (BT_Partner person in personenListe.Where(_person => _person.PartnerID != VN_ID))
                    {
                        // Persons with no relationships at all are kept.
                        if (
                            person is BT_Person &&
                            person.Partnerbeziehung != null &&
                            person.Partnerbeziehung.Count > 0)
                        {
                            // A person is dropped when none of its relationships points to a
                            // different partner in the snapshot. A relationship to the person
                            // itself does not count.
                            if (
                                !person.Partnerbeziehung.Any(_partnerBez =>
                                    personenListe.Any(_person => _person.PartnerID != person.PartnerID && _person.PartnerID == _partnerBez.PartnerID)))
                            {
                                // The person's health products are deleted before the partner
                                // entry, while the person object is still at hand.
                                LoescheKrankenProduktFuerPerson(person as BT_Person);
                                PartnerListe.RemoveAll(_partner => _partner.PartnerID == person.PartnerID);
                            }
                        }
                    }
                }
            }

            foreach (var verkauf in this.Verkaufsproduktlist)
            {
                // Naming rule: life plus health becomes the combined name. No life product, or an
                // empty name, becomes "Krankenversicherung". A life-only product that already has
                // a name keeps it.
                if (verkauf.HatLebenProdukt() && verkauf.HatKrankenProdukt())
                {
                    verkauf.Bezeichnung = "Kombi Leben/Kranken";
                }
                else if (!verkauf.HatLebenProdukt() || String.IsNullOrEmpty(verkauf.Bezeichnung))
                {
                    verkauf.Bezeichnung = "Krankenversicherung";
                }
                SetzeBeginnDatum(verkauf);
                // An unset payment mode is taken from the first health product of this sales
                // product.
                if (!verkauf.GewuenschteZahlungsweise.HasValue && verkauf.HatKrankenProdukt())
                {
                    verkauf.GewuenschteZahlungsweise = verkauf.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise;
                }

                // The group company is overwritten on every run, whatever was set before.
                verkauf.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.Allemex.ToString());
                // New GUIDs are only assigned to empty IDs, so IDs stay stable across repeated
                // calls.
                if (string.IsNullOrEmpty(verkauf.ID))
                {
                    verkauf.ID = Guid.NewGuid().ToString();
                }

                foreach (var produkt in verkauf.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // Fetched once per product and used later when NPV premiums have to be
                    // recalculated.
                    BT_Person pers = produkt.GetVersichertePerson(this.PartnerListe);
                    // Tariffs without an ID or with the UNDEFINED ID are dropped before any other
                    // per-tariff step sees them.
                    produkt.Elementarprodukt.RemoveAll(_tarif =>
                        _tarif is BT_Tarif && (string.IsNullOrEmpty((_tarif as BT_Tarif).TarifID) || (_tarif as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.UNDEFINED.ToString()));

                    SetzeZahlweiseInAlleTarife(produkt);

                    // A product with no basis borrows one from its siblings. The first sibling
                    // with Berechnungsgrundlage is preferred; WeitereBerechnungsgrundlage is only
                    // copied if no sibling has the first. If no sibling has either, the product
                    // stays without a basis.
                    if (produkt.Berechnungsgrundlage == null &&
                        produkt.WeitereBerechnungsgrundlage == null)
                    {
                        var berechnungsgrundlageBaustein = verkauf.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(_produkt => _produkt.Berechnungsgrundlage.HasValue);
                        if (berechnungsgrundlageBaustein != null)
                        {
                            produkt.Berechnungsgrundlage = berechnungsgrundlageBaustein.Berechnungsgrundlage;
                        }
                        else
                        {
                            var weitereBerechnungsgrundlageBaustein = verkauf.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(_produkt => _produkt.WeitereBerechnungsgrundlage.HasValue);
                            if (weitereBerechnungsgrundlageBaustein != null)
                            {
                                produkt.WeitereBerechnungsgrundlage = weitereBerechnungsgrundlageBaustein.WeitereBerechnungsgrundlage;
                            }
                        }
                    }

                    UebernehmeZuschlaegeAusRisikopruefung(produkt, _zuschlaegeImmerUebernehmen);

                    if (string.IsNullOrEmpty(produkt.ID))
                    {
                        produkt.ID = Guid.NewGuid().ToString();
                    }

                    // Each tariff receives the product's basis, with Berechnungsgrundlage taking
                    // precedence over WeitereBerechnungsgrundlage.
                    foreach (BT_Tarif ep in produkt.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        if (produkt.Berechnungsgrundlage != null)
                        {
                            ep.SetzeBerechnungsgrundlage(produkt.Berechnungsgrundlage);
                        }
                        else if (produkt.WeitereBerechnungsgrundlage != null)
                        {
                            ep.SetzeBerechnungsgrundlage(produkt.WeitereBerechnungsgrundlage);
                        }

                        // Tarifgeneration ermitteln
                        SetzeTarifgeneration(ep);
                        SetzeKarenzzeit(ep);

                        if (string.IsNullOrEmpty(ep.ID))
                        {
                            ep.ID = Guid.NewGuid().ToString();
                        }

                        // The display name is rebuilt from the TarifID on every run, so manual
                        // changes to it are overwritten.
                        ep.Bezeichnung = TarifIdFuerAusgabe(KV_TarifID(ep.TarifID));
                    }

                    // Products without a line of business default to health insurance.
                    if (!produkt.Sparte.HasValue)
                    {
                        produkt.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                    }

                    //Fuer Privat-Vollversicherte oder Beihilfe-Kunden
                    //gibt es immer eine Anwartschaft und der Empfehlungstext muss verändert werden (siehe SDI-1498)
                    if (produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstVollversicherungsTarif()) || produkt.IstBeihilfe())
                    {
                        // Only an empty short description is filled, so an existing value is kept.
                        if (string.IsNullOrEmpty(produkt.Kurzbeschreibung))
                        {
                            produkt.Kurzbeschreibung = BT_ST_Anwartschaft.mitAnwartschaft.ToString();
                        }
                    }

                    if (produkt == null)
                    {
                        return;
                    }

                    // Bezeichnung des Produkts ermitteln
                    produkt.Bezeichnung =
                        EmpfehlungsText(produkt.VersichertePerson != null && produkt.VersichertePerson.Any() ?
                            produkt.VersichertePerson.FirstOrDefault().PartnerID : string.Empty, false);

                    //SNR-5 Problems 2016
                    //Ist der Baustein NPV so muss es auch einen Tarif mit einer Versicherungssumme oder Leistung von ArtID NPV geben.
                    var tarifNpv = produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.IstNPV());
                    // The first NPV tariff must carry two Pflegetagegeld entries: a daily amount
                    // (no payout mode) and a monthly payout (Monatlich_8). Either entry is created
                    // when missing.
                    if (tarifNpv != null)
                    {
                        BT_VersicherungssummeOderLeistung versicherungssumme = tarifNpv.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vsol.Auszahlungsweise == null);
                        BT_VersicherungssummeOderLeistung leistung = tarifNpv.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                        // A newly created daily entry has no Wert, so it is filled by the step
                        // below.
                        if (versicherungssumme == null)
                        {
                            versicherungssumme = new BT_VersicherungssummeOderLeistung()
                            {
                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld,
                                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                            };
                            tarifNpv.VersicherungssummeOderLeistung.Add(versicherungssumme);
                        }
                        if (leistung == null)
                        {
                            leistung = new BT_VersicherungssummeOderLeistung()
                            {
                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld,
                                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                            };
                            tarifNpv.VersicherungssummeOderLeistung.Add(leistung);
                        }
                        // A missing daily amount defaults to the NPV minimum. Premiums are
                        // recalculated only in this case, because the insured amount changed here.
                        if (!versicherungssumme.Wert.HasValue)
                        {
                            versicherungssumme.Wert = BT_KrankenBegrenzungen.MinTagessatzNPV;
                            //die Beiträge müssen nach der Änderung NEU berechnet werden
                            BestueckeTarifBeitraege(tarifNpv, pers, false, false);
                        }
                        // The monthly payout is always derived from the daily amount, for example
                        // 10 €/day gives 300 €/month.
                        leistung.Wert = versicherungssumme.Wert * NPVTagessatz;
                    }
                    //TagegeldHG finden -> wenn wert 0 dann Eintrag löschen!
                    foreach (BT_Tarif ep in produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => _tarif.IstTagegeld()).ToList())
                    {
                        // A daily-allowance tariff with a value of 0 or none has its allowance
                        // cleared through SetzeOderLoescheTagegeld. The loop runs over a copied
                        // list in case that call changes Elementarprodukt.
                        if (ep.HoleTagegeld() == 0 || ep.HoleTagegeld() == null)
                        {
                            produkt.SetzeOderLoescheTagegeld(null, ep.TarifID);
                        }
                    }

                    //NPV-Werte in allen Tarifen, die Werte im Gesamt-Produkt sind
                    //NPV-Werten in allen Tarifen voneinander unabhängig
                    foreach (var ep in produkt.Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => _tarif.IstPTF() || _tarif.IstNPV() || _tarif.IstPTS()))
                    {
                        // Each PTF, NPV or PTS tariff is brought into line on its own. This covers
                        // every NPV tariff, not just the first one handled above. Tariffs without
                        // a daily value are skipped.
                        var versicherungssumme = ep.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vsol.Auszahlungsweise == null);

                        if (versicherungssumme != null && versicherungssumme.Wert != null)
                        {
                            var leistung = ep.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                            // The monthly entry is created when missing, or corrected only when it
                            // differs from daily × 30.
                            if (leistung == null)
                            {
                                ep.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld, Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Wert = versicherungssumme.Wert * NPVTagessatz, Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR });
                            }
                            else if (leistung.Wert != (versicherungssumme.Wert * NPVTagessatz))
                            {
                                leistung.Wert = versicherungssumme.Wert * NPVTagessatz;
                            }
                        }
                    }

                    var tarifPWV = produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.TarifID == KV_TARIFE.PWW.ToString());
                    // The PWW short description is derived only when empty. A MonatlicheEntlastung
                    // amount wins over a Wunschbeitrag premium, and with neither the field stays
                    // empty.
                    if (tarifPWV != null && string.IsNullOrEmpty(tarifPWV.Kurzbeschreibung))
                    {
                        if (tarifPWV.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID != null && _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung) != null)
                        {
                            tarifPWV.Kurzbeschreibung = BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert;
                        }
                        else if (tarifPWV.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag) != null)
                        {
                            tarifPWV.Kurzbeschreibung = BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert;
                        }
                    }
                }
            }
            //Berufsschlüssel aktuell setzen
            if (this.PartnerListe != null)
            {
                // Runs after all removals, so only the persons still in PartnerListe get their
                // occupation key.
                foreach (BT_Person person in this.PartnerListe.OfType<BT_Person>())
                {
                    this.SetKVBerufsschluessel(person);
                }
            }
        }
    }
}
