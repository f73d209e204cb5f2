/*
 * Builds the input-field descriptions (BT_ErfassungsfeldInfo trees) for the care-insurance part of
 * the health-insurance pages. These cover the header button rows, the developer debug buttons, the
 * Pflege-BAHR offer/application row, and the NPV and care daily-allowance fields.
 * AddPflegeVersicherungEfis is the main path. It resolves the group contract number and stops if
 * the contract allows no care supplement. Otherwise it fills one group with the NPV fields
 * (through AddNPVErfassungsfelder), the PTF care-level fields and the inpatient PTS field. Along
 * the way it writes back into the product and the person: it sets or removes tariffs and daily
 * rates and fills in missing analysis data. The fields are then bound to that product state
 * through GetWertProduktObj and SetWertProduktObj.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Kranken.Gruppenversicherung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Webseiten

        /// <summary>
        /// Die Methode liefert die Info für den Berechnen Button in der Kopfzeile
        /// </summary>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo GetButtonZeileBerechnenVorschau()
        {
            // The row is a group node typed as Button. The print and calculate fields are added to
            // it as children, with print first.
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            buttonZeile.Typ = BT_Typ.Button;

            var buttonDrucken = BT_ErfassungsfeldFabrik.InfoBool("ButtonDrucken", "PDF anzeigen");

            // The print button opens a new page (NeueSeite), while Berechnen stays on the current
            // page (AktuelleSeite). Both start with Wert false.
            buttonDrucken.Typ = BT_Typ.NeueSeite;
            buttonDrucken.Wert = false;
            buttonZeile.Add(buttonDrucken);

            // The button is created through the mandatory-field factory and then made optional.
            // Its flag is assigned through Kennzeichen, whereas other flags in this file are added
            // with AddKennzeichen.
            var buttonBerechnen = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBerechnen", "Berechnen");
            buttonBerechnen.PflichtFeld = false;
            buttonBerechnen.Typ = BT_Typ.AktuelleSeite;
            buttonBerechnen.Wert = false;
            buttonBerechnen.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
            // The PDF button stays display-only until BildschirmausgabeWurdeErzeugt is true. The
            // calculate button is never restricted this way.
            if (!BildschirmausgabeWurdeErzeugt)
            {
                buttonDrucken.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            buttonZeile.Add(buttonBerechnen);
            return buttonZeile;
        }

        /// <summary>
        /// Die Methode liefert die Info für den Produktseite Debug-Buttons
        /// </summary>
        /// <returns></returns>
        public virtual BT_ErfassungsfeldInfo GetDebugButtonsFuerProduktseite()
        {
            // Returns null when there is no current user or the user lacks the EntwicklerSicht
            // right, so callers must accept a null row.
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                return null;
            }
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
            buttonZeile.Typ = BT_Typ.Button;
            // getDebugButtonsOhneMitErgebnissen fills in the debug buttons shared with the rechner
            // page. The product page then appends one more button.
            getDebugButtonsOhneMitErgebnissen(buttonZeile);

            // This is the only button the product page has beyond the rechner page. It is typed
            // NachPDF and carries a BiproFuerDruck data pair with an empty value.
            var buttonBiproFuerDruck = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROFuerDruck", "BiPRO für Druck");
            buttonBiproFuerDruck.Typ = BT_Typ.NachPDF;
            buttonBiproFuerDruck.Wert = false;
            buttonBiproFuerDruck.AddDatenPaar("BiproFuerDruck", "");

            buttonZeile.Add(buttonBiproFuerDruck);
            return buttonZeile;
        }

        /// <summary>
        /// Die Methode liefert die Info für die Rechnerseite Debug-Buttons
        /// </summary>
        /// <returns></returns>
        public virtual BT_ErfassungsfeldInfo GetDebugButtonsFuerRechnerseite()
        {
            // Uses the same rights check as the product page, but this row gets only the shared
            // debug buttons.
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                return null;
            }
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
            buttonZeile.Typ = BT_Typ.Button;
            getDebugButtonsOhneMitErgebnissen(buttonZeile);

            return buttonZeile;
        }

        /// <summary>
        /// Liefert die Antrag- und Angebot-Buttons für Pflege-BAHR, Überschreibung in der jeweiligen OF
        /// </summary>
        /// <returns></returns>
        public virtual BT_ErfassungsfeldInfo GetAngebotAntragButtonsFuerPflegeBahr()
        {
            // Uses the key GruppeButtonZeile2, while the other rows in this file use
            // GruppeButtonZeile.
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "Button Zeile");
            buttonZeile.Typ = BT_Typ.Button;

            var buttonAntrag = BT_ErfassungsfeldFabrik.InfoBool("ButtonAntrag", "Antrag");
            buttonAntrag.Typ = BT_Typ.NeueSeite;
            // The Antrag and Angebot buttons carry the same RechneMich data pair and both open a
            // new page. Only their keys and labels differ.
            buttonAntrag.DatenPaare = new List<BT_AuswahlEintrag<string>>()
                        {
                            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
                        };
            buttonAntrag.Wert = false;
            buttonZeile.Add(buttonAntrag);

            var buttonAngebot = BT_ErfassungsfeldFabrik.InfoBool("ButtonAngebot", "Angebot");
            buttonAngebot.Typ = BT_Typ.NeueSeite;
            buttonAngebot.DatenPaare = new List<BT_AuswahlEintrag<string>>()
                        {
                            new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" }
                        };
            buttonAngebot.Wert = false;
            buttonZeile.Add(buttonAngebot);

            return buttonZeile;
        }

        #endregion

        /// <summary>
        /// Fügt die Erfassungsfelder für den Tarif NPL der Gruppe hinzu.
        /// Wird "efiFuerVoreinstellungen" true übergeben, werden bei einer anderen als der monatlichen Zahlungsweise keine Hinweise angezeigt
        /// </summary>
        /// <param name="gruppe"></param>
        /// <param name="produkt"></param>
        /// <param name="efiFuerVoreinstellungen"></param>
        /// <param name="standardWert">Standardwert des Erfassungsfeldes</param>
        /// <param name="updateNoetig">Kennzeichen, ob das Erfassungsfeld eine Aktualisierung auslöst</param>
        protected void AddNPVErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, bool efiFuerVoreinstellungen = false, bool standardWert = false, bool updateNoetig = false)
        {
            // Without a group or a product, nothing is added and the product is left unchanged.
            if (gruppe == null || produkt == null)
            {
                return;
            }

            // person may be null. In that case the insurability check is skipped, but the
            // payment-frequency and start-date checks below still run.
            var person = produkt.GetVersichertePerson(PartnerListe);

            var ueberschriftNpvEfi = BT_KrankenEfiFactory.UeberschriftNPVEfi;
            ueberschriftNpvEfi.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            // The thin header line is always added. VorschauOhnePruefung is added only for
            // care-insurance products.
            if (produkt.IstPflegeversicherung())
            {
                ueberschriftNpvEfi.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
            }
            gruppe.Add(ueberschriftNpvEfi);

            var npvJNEfi = BT_KrankenEfiFactory.TarifNPVJNEfi;
            // For a person who is not generally insurable, NPV is locked and a hint names the
            // occupation; the out value nurNPV chooses which of the two hint texts is shown.
            if (person != null && GetPersonAllgemeinVersicherbar(person.PartnerID, out bool nurNPV) == false)
            {
                npvJNEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                if (!nurNPV)
                {
                    // The occupation from person.GetKVBeruf is inserted into the resource text
                    // with string.Format. The field has already been made display-only above.
                    npvJNEfi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Hinweis,
                        BT_ST_Meldung.Allgemein,
                        string.Format(Resources.HinweisBerufNurNPV, person.GetKVBeruf())));
                }
                else
                {
                    npvJNEfi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(
                       BT_ST_Meldungsart.Hinweis,
                       BT_ST_Meldung.Allgemein,
                       string.Format(Resources.HinweisBerufNurNPVFuerNeugruender, person.GetKVBeruf())));
                }
            }
            // Both values come from the caller. AddPflegeVersicherungEfis passes true for
            // updateNoetig and uses the default product's NPV state as the standard value.
            npvJNEfi.UpdateNoetig = updateNoetig;
            npvJNEfi.StandardWert = standardWert;

            // NPV is only offered with monthly payment: with any other frequency the field is
            // locked and the NPV tariff is removed from the product. For defaults
            // (efiFuerVoreinstellungen) this check is skipped and the entry age is checked
            // instead.
            if (produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8 && !efiFuerVoreinstellungen)
            {
                npvJNEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                // The hint is formatted with the tariff name NPV and the word "monatlicher" as the
                // payment-frequency placeholder.
                npvJNEfi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis,
                    BT_ST_Meldung.Allgemein,
                    string.Format(Resources.HinweisTarifXnurBeiZahlweiseY,
                                  KV_TARIFE.NPV, "monatlicher")));
                // This changes the product itself before the field is bound. Later HatNPV checks
                // in AddPflegeVersicherungEfis therefore read the product after this removal.
                produkt.SetzeOderLoescheTarif(KV_TARIFE.NPV.ToString(), false);
            }
            else
            {
                // This branch runs for monthly payment, and always when building defaults.
                // PruefeEintrittsalter then checks the NPV entry age against this field and
                // product.
                PruefeEintrittsalter(npvJNEfi, produkt, KV_TARIFE.NPV);
            }

            // Example: if no start date is set, the first day of the following month is compared
            // with MinVersicherungsBeginnPflege instead.
            var beginn = produkt.Beginn_DateTime;
            if (!produkt.Beginn_DateTime.HasValue)
            {
                beginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            }
            // A start before the minimum care start date locks NPV and removes the tariff, even if
            // it passed the entry-age check.
            if (beginn < BT_KrankenBegrenzungen.MinVersicherungsBeginnPflege)
            {
                npvJNEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                produkt.SetzeOderLoescheTarif(KV_TARIFE.NPV.ToString(), false);
            }
            // The field is bound last, after all flags and tariff changes. It reads and writes the
            // product through GetWertProduktObj and SetWertProduktObj, with StandardWert as the
            // default.
            npvJNEfi.AddTo(gruppe, produkt, GetWertProduktObj, npvJNEfi.StandardWert, SetWertProduktObj);
        }

        /// <summary>
        /// Builds the care-supplement group for one person and product and appends it to gruppe.
        /// pflegedaten.TagessaetzeFestJN chooses the path: false proposes daily rates and writes
        /// them into the product, true applies preset rates instead.
        /// </summary>
        protected void AddPflegeVersicherungEfis(
            BT_ErfassungsfeldInfo gruppe,
            BT_KrankenProdukt produkt,
            BT_KrankenProdukt produktVoreinstellung,
            BT_Person person,
            BT_PflegerechnerDaten pflegedaten)
        {

            // Stays 0 when the person has no group partner or the number does not parse as an
            // integer. The group-contract checks then receive 0.
            var gruppenvertragsnummer = 0;

            // person and pflegedaten are dereferenced without null checks, so both must be set by
            // the caller.
            if (person.Gruppenvertragspartner != null)
            {
                int.TryParse(person.Gruppenvertragspartner.Gruppenvertragsnummer, out gruppenvertragsnummer);
            }

            // If the group contract allows no care supplement, nothing is added to gruppe and the
            // product is not modified.
            if (!GruppenvertragTarife.IstPflegeZusatzVersicherbar(gruppenvertragsnummer))
            {
                return;
            }

            var pflegeAbsicherungGruppeEfi = BT_KrankenEfiFactory.GruppenPflegeversicherungEfi;
            // The display text is set here, replacing whatever text the factory supplied.
            pflegeAbsicherungGruppeEfi.AnzeigeText = "Ergänzungen zur gesetzlichen Pflegeversicherung";

            // The NPV fields and the PTF heading are only built when care cover is wanted for this
            // product; the group is still added to the page further down either way.
            if (PflegeabsicherungGewuenschtFuerProdukt(produkt.ID))
            {
                // NPV fields are added only when the group contract covers NPV. Their standard
                // value is true only if a default product exists and has NPV.
                if (GruppenvertragTarife.IstTarifVersicherbar(gruppenvertragsnummer, KV_TARIFE.NPV))
                {
                    AddNPVErfassungsfelder(
                        pflegeAbsicherungGruppeEfi,
                        produkt,
                        false,
                        (produktVoreinstellung != null) && produktVoreinstellung.HatNPV(),
                        true);
                }

                var ueberschriftPtfEfi = BT_KrankenEfiFactory.UeberschriftPTFEfi;
                ueberschriftPtfEfi.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                ueberschriftPtfEfi.AddTo(pflegeAbsicherungGruppeEfi);
            }
            // When false, proposals from GetVorschlag are written into the product. When true,
            // SetPflegeTagegeldVoreinstellung applies preset rates and the calculation is marked
            // as not wanted.
            if (pflegedaten.TagessaetzeFestJN == false)
            {
                //-----------------------------------------------------------
                // wenn im PersonenObjekt kein AnalysePartnerDaten Objekt gesetzt ist,
                // wird das Objekt inkl. Unterobjekt initialisiert.
                //-----------------------------------------------------------
                if (person.GetAnalysePartnerDaten() == null)
                {
                    person.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                if (person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht == null)
                {
                    // A null flag becomes false. An existing value, whether true or false, is
                    // kept.
                    person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht = false;
                }
                if (person.GetAnalysePartnerDaten().PflegeBedarfDaten == null)
                {
                    person.GetAnalysePartnerDaten().PflegeBedarfDaten = new BT_PflegeBedarfDaten();
                }
                // wenn kein Bundesland gesetzt ist
                if (!person.Berufstaetigkeit.Bundesland.HasValue)
                {
                    // Outside the Einzelberatung module, a missing state is filled with
                    // KeinBundesland. Inside that module it stays empty.
                    if (Daten.Modulname != Modul.Einzelberatung.ToString())
                    {
                        person.Berufstaetigkeit.Bundesland = BT_ST_Bundesland.KeinBundesland;
                    }
                }

                // Each rate stays 0 when there is no proposal or the proposal lacks that tariff. A
                // 0 is later passed to the set-or-remove calls below.
                var pflegeTagegeldIVorGesetzt = 0;
                var pflegeTagegeldIIVorGesetzt = 0;
                var pflegeTagegeldIIIVorGesetzt = 0;
                var pflegeTagegeldStationaerVorGesetzt = 0;

                var tarife = new List<string>() { KV_TARIFE.PTF1.ToString(), KV_TARIFE.PTF2.ToString(), KV_TARIFE.PTF3.ToString(), KV_TARIFE.PTS.ToString() };
                // Proposals apply only when none of the four tariffs is set for the person. In
                // addition, either the person was never on a product before, or the product fails
                // HatTarife for this list.
                if (!tarife.Any(t => GetTarifGesetztFuerPerson(t, person.PartnerID)) && (!WarSchonAufProduktFuerPerson(person.PartnerID, null) || !produkt.HatTarife(tarife)))
                {
                    // GetVorschlag may return null, in which case all four rates stay 0.
                    var hashVorschlag = GetVorschlag(person, pflegedaten);
                    if (hashVorschlag != null)
                    {
                        hashVorschlag.TryGetValue(KV_TARIFE.PTF1, out pflegeTagegeldIVorGesetzt);
                        hashVorschlag.TryGetValue(KV_TARIFE.PTF2, out pflegeTagegeldIIVorGesetzt);
                        hashVorschlag.TryGetValue(KV_TARIFE.PTF3, out pflegeTagegeldIIIVorGesetzt);
                        hashVorschlag.TryGetValue(KV_TARIFE.PTS, out pflegeTagegeldStationaerVorGesetzt);
                    }

                    // A tariff is added only when it is missing and its proposed rate is above 0.
                    // Example: a proposal of PTF1 = 30 and PTF2 = 0 adds only PTF1.
                    if (!produkt.HatPTF1() && pflegeTagegeldIVorGesetzt > 0)
                    {
                        produkt.SetzeTarif(KV_TARIFE.PTF1);
                    }

                    if (!produkt.HatPTF2() && pflegeTagegeldIIVorGesetzt > 0)
                    {
                        produkt.SetzeTarif(KV_TARIFE.PTF2);
                    }

                    if (!produkt.HatPTF3() && pflegeTagegeldIIIVorGesetzt > 0)
                    {
                        produkt.SetzeTarif(KV_TARIFE.PTF3);
                    }

                    if (!produkt.HatPTS() && pflegeTagegeldStationaerVorGesetzt > 0)
                    {
                        produkt.SetzeTarif(KV_TARIFE.PTS);
                    }

                    // alle Tagessätze zurücksetzen (auch die, die vielleicht wieder zu 0schalen sind)

                    produkt.SetzeOderLoescheTagegeld(KV_TARIFE.PTF1, pflegeTagegeldIVorGesetzt, 1);
                    produkt.SetzeOderLoescheTagegeld(KV_TARIFE.PTF2, pflegeTagegeldIIVorGesetzt, 1);
                    produkt.SetzeOderLoescheTagegeld(KV_TARIFE.PTF3, pflegeTagegeldIIIVorGesetzt, 1);
                    produkt.SetzeOderLoescheTagegeld(KV_TARIFE.PTS, pflegeTagegeldStationaerVorGesetzt, 1);
                    // All four tariffs are passed to SetzeOderLoescheTarifUndTagegeld even when
                    // their rate is 0. Tariffs without a proposal therefore go through the same
                    // set-or-remove path as those with one.
                    SetzeOderLoescheTarifUndTagegeld(produkt, KV_TARIFE.PTF1, pflegeTagegeldIVorGesetzt, 1, true);
                    SetzeOderLoescheTarifUndTagegeld(produkt, KV_TARIFE.PTF2, pflegeTagegeldIIVorGesetzt, 1, true);
                    SetzeOderLoescheTarifUndTagegeld(produkt, KV_TARIFE.PTF3, pflegeTagegeldIIIVorGesetzt, 1, true);
                    SetzeOderLoescheTarifUndTagegeld(produkt, KV_TARIFE.PTS, pflegeTagegeldStationaerVorGesetzt, 1, true);
                }
            }
            else
            {
                // Preset rates are applied first. BerechnungNichtGewuenscht is then switched to
                // true only if it already holds a value; a null stays null.
                SetPflegeTagegeldVoreinstellung(person, pflegedaten);
                if (person.GetAnalysePartnerDaten() != null)
                {
                    if (person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht.HasValue)
                    {
                        person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht = true;
                    }
                }
            }

            gruppe.Add(pflegeAbsicherungGruppeEfi);
            // Same condition as the NPV block above: the care-level fields are built only when
            // care cover is wanted for this product.
            if (PflegeabsicherungGewuenschtFuerProdukt(produkt.ID))
            {
                var pflegestufenIEfi = BT_KrankenEfiFactory.PflegestufeIEfi;
                pflegestufenIEfi.UpdateNoetig = false;
                if (GruppenvertragTarife.IstTarifVersicherbar(gruppenvertragsnummer, KV_TARIFE.NPV) && produkt.HatNPV())
                {
                    pflegestufenIEfi.PflichtFeld = false;
                    // The "A" suffix gives the field a different key when NPV is chosen, so the
                    // field is no longer mandatory and is addressed under its own key.
                    pflegestufenIEfi.Schluessel = pflegestufenIEfi.Schluessel + "A";
                }

                if (GruppenvertragTarife.IstPtfVersicherbar(gruppenvertragsnummer))
                {
                    // The standard value is computed per tariff from the person, the default
                    // product and the care data, and is then passed in as the binding default.
                    pflegestufenIEfi.StandardWert = GetStandardwertTagegeld(KV_TARIFE.PTF1, person, produktVoreinstellung, pflegedaten);
                    pflegestufenIEfi.AddTo(pflegeAbsicherungGruppeEfi, produkt, GetWertProduktObj, pflegestufenIEfi.StandardWert, SetWertProduktObj);

                    var pflegestufenIIEfi = BT_KrankenEfiFactory.PflegestufeIIEfi;
                    pflegestufenIIEfi.UpdateNoetig = false;
                    // Unlike care level I, levels II and III and the inpatient field switch to the
                    // optional "A" key whenever the product has NPV, without checking the group
                    // contract for NPV.
                    if (produkt.HatNPV())
                    {
                        pflegestufenIIEfi.PflichtFeld = false;
                        pflegestufenIIEfi.Schluessel = pflegestufenIIEfi.Schluessel + "A";
                    }
                    pflegestufenIIEfi.StandardWert = GetStandardwertTagegeld(KV_TARIFE.PTF2, person, produktVoreinstellung, pflegedaten);
                    pflegestufenIIEfi.AddTo(pflegeAbsicherungGruppeEfi, produkt, GetWertProduktObj, pflegestufenIIEfi.StandardWert, SetWertProduktObj);

                    var pflegestufenIIIEfi = BT_KrankenEfiFactory.PflegestufeIIIEfi;
                    pflegestufenIIIEfi.UpdateNoetig = false;
                    if (produkt.HatNPV())
                    {
                        pflegestufenIIIEfi.PflichtFeld = false;
                        pflegestufenIIIEfi.Schluessel = pflegestufenIIIEfi.Schluessel + "A";
                    }
                    pflegestufenIIIEfi.StandardWert = GetStandardwertTagegeld(KV_TARIFE.PTF3, person, produktVoreinstellung, pflegedaten);
                    pflegestufenIIIEfi.AddTo(pflegeAbsicherungGruppeEfi, produkt, GetWertProduktObj, pflegestufenIIIEfi.StandardWert, SetWertProduktObj);
                }

                // PTS has its own group-contract check, independent of the PTF levels. It can
                // therefore appear even when the PTF fields do not.
                if (GruppenvertragTarife.IstTarifVersicherbar(gruppenvertragsnummer, KV_TARIFE.PTS))
                {
                    var ptsBeginnUeberschriftEfi = BT_KrankenEfiFactory.PflegebeduerftigkeitStationaerEfi;
                    ptsBeginnUeberschriftEfi.AnzeigeText = "Pflegetagegeld für stationäre Pflegebedürftigkeit";
                    ptsBeginnUeberschriftEfi.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                    ptsBeginnUeberschriftEfi.AddTo(pflegeAbsicherungGruppeEfi);

                    // With no start date set, the age on the first day of next month is used, the
                    // same fallback start that the NPV check uses.
                    var pflegestufePtSEfi = BT_KrankenEfiFactory.PflegestufePTSEfi(person.Lebensalter(produkt.Beginn_DateTime) ?? person.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster()));
                    if (produkt.HatNPV())
                    {
                        pflegestufePtSEfi.PflichtFeld = false;
                        pflegestufePtSEfi.Schluessel = pflegestufePtSEfi.Schluessel + "A";
                    }
                    // Like the PTF fields, PTS is bound to the product, with its computed standard
                    // value as the default.
                    pflegestufePtSEfi.StandardWert = GetStandardwertTagegeld(KV_TARIFE.PTS, person, produktVoreinstellung, pflegedaten);
                    pflegestufePtSEfi.AddTo(pflegeAbsicherungGruppeEfi, produkt, GetWertProduktObj, pflegestufePtSEfi.StandardWert, SetWertProduktObj);
                }
            }
        }
    }
}
