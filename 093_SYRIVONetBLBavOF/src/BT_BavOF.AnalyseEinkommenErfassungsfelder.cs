/*
 * Builds the income input fields for a company-pension analysis and appends them, in a fixed
 * order, to the expander passed in. It also reads and sometimes writes values on the insured
 * partner. Most fields are registered with the shared GetWertAnalyseEinkommen and
 * SetWertAnalyseEinkommen accessors. Which fields appear depends on the product, on whether this
 * is the analysis calculator, and on the partner's tax, social-insurance, health-insurance and VWL
 * data. Later fields often depend on earlier ones: the VWL total takes its minimum from the
 * employer share, and conditions link the tax class and children fields to the fields they
 * control.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Registers every income field for the first partner, so nothing is added when there is no
        /// partner. Some steps change partner data directly instead of adding a field: the period
        /// is filled from the pledge date, SV exemption is cleared for workers and trainees, the
        /// child allowance count is reset, VWL NeuGewaehrt is cleared, and the gross entry modes
        /// are reset.
        /// </summary>
        void AddAnalyseEinkommenErfassungsfelder(BT_ErfassungsfeldInfo expanderEinkommen)
        {            
            // minSteuerfrei (1) serves two purposes: it is the minimum number of salaries per
            // year, and it is both the cap and the default of the spouse factor.
            const int minSteuerfrei = 1;
            const int maxGesBrMtl = 9999;
            const int maxGes = 9999999;
            const int minGehaelter = 12;
            const int maxGehaelter = 20;
            const int maxAG_VWL = 999;
            var analyse = Analyse;
            var produkt = BavProdukt();
            var elementarprodukt = BavElementarProdukt();
            var partner = VP1(elementarprodukt);
            // Without a partner from VP1, nothing is added at all, including the employee name
            // fields below.
            if (partner == null) return;
            AddNamenArbeitnehmerEfi(expanderEinkommen);
            DateTime? zusagedatum = null;
            // The pledge date is only taken when the product, its BAV part and the date are all
            // present; otherwise it stays null.
            if(produkt != null && produkt.BAV != null && produkt.BAV.Zusagedatum_DateTime.HasValue)
                zusagedatum = produkt.BAV.Zusagedatum_DateTime.Value;
            // Outside the analysis calculator, a known pledge date fills the period on the partner
            // directly and no period field is shown. In every other case the user picks the month
            // and year.
            if (!IstAnalyseRechner && zusagedatum.HasValue)
                BT_AnalyseZeitraumInfo.FuelleBipro(zusagedatum.Value, partner);
            else
            {
                // Supplies the default key for the period field below; the choice list itself
                // comes from Liste with the pledge date, which may be null.
                var analyseZeitraumInfo = BT_AnalyseZeitraumInfo.Create(produkt);
                
                // Betrachtungszeitpunkt (Monat/Jahr)
                var erfassungsfeldInfo = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "AnalyseZeitraum",
                    AnzeigeText = "Betrachtungs-Monat / -Jahr",
                    AuswahlListe = BT_AnalyseZeitraumInfo.Liste(zusagedatum).ToList(),
                    PflichtFeld = true,
                };
                // The period is a required field whose default is the key computed from the
                // product.
                erfassungsfeldInfo.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, analyseZeitraumInfo.Schluessel,
                    SetWertAnalyseEinkommen);
            }

            // The payment mode list holds only monthly; its first entry becomes the default of a
            // field that is never shown.
            var auswahlListeZahlungsweise = BT_Auswahllisten.ZahlungsweisenNurMtl;
            var rechnungsweise = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AnalyseRechnungsweise",
                AnzeigeText = "Betrachtungsweise",
                AuswahlListe = auswahlListeZahlungsweise,
                StandardWert = auswahlListeZahlungsweise[0].Schluessel,
                Kennzeichen = BT_Kennzeichen.Unsichtbar,
            };
            rechnungsweise.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, rechnungsweise.StandardWert,
                SetWertAnalyseEinkommen);
            
            // The flag is set by the product flags for direct insurance, pension fund and
            // Pensionskasse. Without those, it is set only when an analysis exists and the chosen
            // contract's route is one of the three listed.
            var svUmwandlungsGrundlage = false;
            if (IstDirektversicherung || IstPensionskasse || IstPensionsfonds)
                svUmwandlungsGrundlage = true;
            else if (analyse != null)
            {
                // A missing contract gives a null route, which matches none of the three values,
                // so the flag stays false.
                var bavVertrag = GetGewuenschterBavVertrag();
                var durchfuehrungsweg = (bavVertrag != null) ? bavVertrag.GetDurchfuehrungsweg() : null;
                if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.DirektversicherungPauschaleSte_182
                    || durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsfondsLebDirektversicherung
                    || durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionskasseLebDirektversicherung)
                    svUmwandlungsGrundlage = true;
            }

            // Steuerklasse Arbeitnehmer
            var lohnsteuerklasseBak = partner.Familienstand;
            // Marital status is cleared while the tax class list is built, so the list is computed
            // as though none were recorded, and it is restored right afterwards.
            partner.Familienstand = null;
            // The list is built for the partner alone, with no second person, and the conversion
            // flag is passed in.
            var steuerklassen = BT_SteuerklasseInfo.Liste(partner, default(BT_Person), true, svUmwandlungsGrundlage);
            partner.Familienstand = lohnsteuerklasseBak;
            BT_ErfassungsfeldInfo<string> erfSteuerklasse = null;
            if (steuerklassen.Any())
            {
                // The tax class field exists only when the list has entries; its first entry is
                // the default.
                erfSteuerklasse = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "Steuerklasse",
                    Schluessel = "LstKl",
                    PflichtFeld = true,
                    AuswahlListe = steuerklassen
                };
                // UpdateNoetig is set only when there is no conversion basis. The factor branch
                // below depends on this, because it runs only when UpdateNoetig is false.
                if (!svUmwandlungsGrundlage)
                    erfSteuerklasse.UpdateNoetig = true;
                erfSteuerklasse.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, steuerklassen[0].Schluessel, SetWertAnalyseEinkommen);                
            }

            // The spouse factor is capped at minSteuerfrei (1) and shown with three decimals, for
            // example 0.945.
            var erfFaktorStKlV = new BT_ErfassungsfeldInfo<decimal?>
            {
                AnzeigeText = "Ehegattenfaktor",
                Schluessel = "LstFaktor",
                AnzeigeFormat = "#,##0.000",
                Max = minSteuerfrei,
            };
            // When the stored tax class is IV with factor, the field is visible and defaults to 1.
            // If the tax class field exists without UpdateNoetig, the factor field is hidden and a
            // condition on the tax class value "IV" controls it. Otherwise no factor field is
            // added.
            if (partner.Einkommenssteuer != null && partner.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.IV5_49_1_Satz_5)
            {
                erfFaktorStKlV.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, minSteuerfrei, SetWertAnalyseEinkommen);
            }
            else if (erfSteuerklasse != null && !erfSteuerklasse.UpdateNoetig)
            {
                // The hidden flag must be set before AddTo, which here receives no accessors or
                // default.
                erfFaktorStKlV.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                erfFaktorStKlV.AddTo(expanderEinkommen);
                BT_DMSchnittstelleErweiterungen.AddBedingung(expanderEinkommen,
                    BT_BedingungFabrik.AddUnsichtbar(erfSteuerklasse.Schluessel, BT_Vergleich.Gleich,
                        "IV",
                        new[] { erfFaktorStKlV.Schluessel }));
            }

            // Kirchensteuer Bundesland
            var steuertabelle = BT_BavEFIs.Steuertabelle(partner, true);
            // The tax table field is optional and is added only when the helper returns one, with
            // its own default.
            if (steuertabelle != null)
                steuertabelle.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                    steuertabelle.StandardWert, SetWertAnalyseEinkommen);
            AddKistBundeslandEfis(expanderEinkommen);

            // Zusage Berufsgruppe
            var efiBerufsgruppe = BT_BasisEfiFactory.BerufsstandEFI;
            // The list is replaced, and the field is marked required and update-triggering, on the
            // shared factory instance before it is added.
            efiBerufsgruppe.AuswahlListe = BT_BerufsstandInfo.ListeBav();
            efiBerufsgruppe.PflichtFeld = true;
            efiBerufsgruppe.UpdateNoetig = true;
            if (!IstAnalyseRechner && produkt != null)
            {
                // Outside the analysis calculator, a product that contains any work-capacity
                // protection element makes the occupation group display-only, fixed at employee.
                if (produkt.Elementarprodukt.Any(elProdukt => elProdukt is BT_ArbeitskraftAbsicherung))
                    efiBerufsgruppe.Kennzeichen = BT_Kennzeichen.NurAnzeige; // Berufsstand Angestellter
            }
            // The default is the employee occupation key.
            efiBerufsgruppe.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                BT_BerufsstandInfo.Angestellter.Schluessel, SetWertAnalyseEinkommen);
            
            // Workers and trainees get no exemption field, and any stored exemption is cleared.
            // All other partners must answer it, with false as the default.
            if (partner.Berufstaetigkeit != null
                && (partner.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Arbeiter_02
                    || partner.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17))
                partner.Berufstaetigkeit.SozVersBefreit = null;
            else
                new BT_ErfassungsfeldInfo<bool?>
                    {
                        // The key is the setter's name, and this field uses its own SvBefreit
                        // getter and setter rather than the shared ones.
                        Schluessel = nameof(SetWertSvBefreit) 
                        , AnzeigeText = "Von der SV-Pflicht befreit"
                        , PflichtFeld = true
                    }
                    .AddTo(expanderEinkommen, GetWertSvBefreit, false, SetWertSvBefreit);


            // The default comes from the tax calculator, which checks the partner's ID for
            // children or an age under 23.
            var kinderOderUnter23 = new BT_SteuerRechner(Daten)
                .MitKindernOderUnter23(partner.PartnerID);
            var wertAnalyseKinderOderUnter23 = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "AnalyseKinderOderUnter23",
                AnzeigeText = "AN hat Kinder oder ist jünger als 23 Jahre"
            };
            wertAnalyseKinderOderUnter23.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, kinderOderUnter23,
                SetWertAnalyseEinkommen);
            // The default is the number of children linked to the partner, so two children give
            // 2.0.
            var wertAnalyseAnzahlKinderfreibetraege = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "AnalyseNSteuerKinder",
                AnzeigeText = "Anzahl der Kinderfreibeträge",
                AuswahlListe = Auswahllisten.BT_AnzahlKinderInfo.Liste(),
                UpdateNoetig = true,
                AnzeigeFormat = "###0.0",
                StandardWert = Daten.GetKinderZuPerson(partner.PartnerID).Count()
            };
            wertAnalyseAnzahlKinderfreibetraege.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                wertAnalyseAnzahlKinderfreibetraege.StandardWert, SetWertAnalyseEinkommen);
            // Modal
            var bedingung = BT_BedingungFabrik.AddKennzeichen(
                wertAnalyseKinderOderUnter23.Schluessel,
                BT_Vergleich.Gleich, true,
                new[] { wertAnalyseAnzahlKinderfreibetraege.Schluessel },
                new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SpeichernAlsDialog });
            // On the true branch the write-protect flag of the count is ANDed with false, and on
            // the false branch with true.
            bedingung.AnweisungenTrue.Add(
                new BT_Anweisung(wertAnalyseAnzahlKinderfreibetraege.Schluessel,
                    BT_Zugriff.Kennzeichen_Schreibgeschuetzt,
                    BT_Methode.And,
                    false));
            bedingung.AnweisungenFalse.Add(
                new BT_Anweisung(wertAnalyseAnzahlKinderfreibetraege.Schluessel,
                    BT_Zugriff.Kennzeichen_Schreibgeschuetzt,
                    BT_Methode.And,
                    true));
            // The condition is stored on the expander, so the count follows later changes to the
            // flag without rebuilding the fields.
            BT_DMSchnittstelleErweiterungen.AddBedingung(expanderEinkommen, bedingung);
            // A flag that is false or null hides the count, removes its setter and makes it
            // optional. A positive stored count is then reset to 0 on the partner, so a hidden
            // count never affects tax.
            if (wertAnalyseKinderOderUnter23.Wert != true)
            {
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(
                    wertAnalyseAnzahlKinderfreibetraege);
                if ((wertAnalyseAnzahlKinderfreibetraege.Wert ?? 0) > 0)
                    partner.SetAnzahlKinderfreibetrag(0);
            }
            
            // Arbeitsstaette Bundesland
            var wertAnalyseBundesland = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AnalyseBundeslandArbeit",
                AnzeigeText = "Bundesland Arbeitsstätte",
                AuswahlListe = BT_Auswahllisten.Bundeslaender,
                PflichtFeld = true,
            };
            // The default comes from the preset values; a result that is not a string turns into
            // null, leaving the field empty.
            var standardWertArbeitBundesland = GetWertVoreinstellungen(wertAnalyseBundesland) as string;
            wertAnalyseBundesland.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, standardWertArbeitBundesland,
                SetWertAnalyseEinkommen);
            
            // The health insurance type appears only when the BAV list has entries. Its first
            // entry is the prefilled default of a required, update-triggering combo box.
            var lstKvArten = BT_KVInfo.Liste(partner, BT_KVInfo.BT_KVAuspraegung.BAV);
            if (lstKvArten.Any())
            {
                var standardwert = lstKvArten[0].Schluessel;
                var kverfi = BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegungPflichtUpdate(
                    "AnalyseKVArt", "Krankenversicherung", lstKvArten, standardwert);
                kverfi.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, kverfi.StandardWert, SetWertAnalyseEinkommen);
            }

            // The result is nullable, and only true leads to the statutory fund fields. Otherwise
            // the private check decides, and a partner who is neither gets no insurer or premium
            // fields.
            var zalrorix = partner.IstGesetzlichKrankenVersichert();
            if (zalrorix == true)
            {
                new BT_ErfassungsfeldInfo<string>
                {
                    // The fund choice is optional and is added without a setter or default; only
                    // the additional contribution field gets a setter.
                    Schluessel = "AnalyseKrankenKasse",
                    AnzeigeText = "Gesetzliche Krankenversicherung",
                    AuswahlListe = BT_ZalrorixMitZusatzInfo.Liste,
                    UpdateNoetig = true,
                    PflichtFeld = false,
                }.AddTo(expanderEinkommen, GetWertAnalyseEinkommen);
                BT_BavEFIs.ZalrorixZusatzBeitrag().AddTo(expanderEinkommen, GetWertAnalyseEinkommen, SetWertAnalyseEinkommen);
            }
            else if (partner.IstPrivatKrankenVersichert())
            {
                // All three private premiums are required monthly EUR amounts from 0 to 9999 and
                // default to 0.
                var efKVPraemiePkvMtl = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AnalysePkvBeitragMtl",
                    AnzeigeText = "Prämie PKV mtl.",
                    StandardWert = 0,
                    Min = 0,
                    Max = maxGesBrMtl,
                    Einheit = "EUR",
                    PflichtFeld = true,
                };
                efKVPraemiePkvMtl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, SetWertAnalyseEinkommen);
                var efKVPraemiePflegeMtl = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AnalysePflegeBeitragMtl",
                    AnzeigeText = "Prämie Pflegevers. mtl.",
                    StandardWert = 0,
                    Min = 0,
                    Max = maxGesBrMtl,
                    Einheit = "EUR",
                    PflichtFeld = true,
                };
                efKVPraemiePflegeMtl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, SetWertAnalyseEinkommen);
                var efPkvBasisMtl = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AnalysePkvBasisBeitragMtl",
                    AnzeigeText = "Basisprämie PKV mtl.",
                    StandardWert = 0,
                    Min = 0,
                    Max = maxGesBrMtl,
                    Einheit = "EUR",
                    PflichtFeld = true,
                };
                efPkvBasisMtl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, SetWertAnalyseEinkommen);
            }

            // With an annual view, the label says the amount is per month times a count; that
            // count field is added below.
            var zahlungsweise = BT_DMErweiterungen.GetSteuerBetrachtungsweise(partner);
            var erfAnalyseGesBruttoMtl = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "AnalyseGesBruttoMtl",
                AnzeigeText =
                    zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1 ? "Gesamtbrutto mtl. / Anzahl" : "Gesamtbrutto mtl.",
                Min = 0,
                MinFehlerText = "Kein negatives mtl. Gesamtbrutto erlaubt.",
                Max = maxGes,
                Einheit = "EUR",
                PflichtFeld = true,
            };
            // When the product is a Pensionskasse employee contribution, the gross becomes
            // display-only.
            if (produkt != null && produkt.IstPensionskasseMitarbeiter())
                erfAnalyseGesBruttoMtl.AddKennzeichen(
                    BT_Kennzeichen.NurAnzeige); // Kein AG-Anteil im Fall Mitarbeiterbeitrag
            erfAnalyseGesBruttoMtl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, erfAnalyseGesBruttoMtl.StandardWert,
                SetWertAnalyseEinkommen);
            // The view is read again rather than reused, so it reflects whatever the partner holds
            // after the gross field was registered.
            zahlungsweise = BT_DMErweiterungen.GetSteuerBetrachtungsweise(partner);
            if (zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                // Number of monthly salaries: default 12, allowed range 1 to 20, for example 12
                // regular months plus two bonuses gives 14.
                var erfAnalyseNBruttoMtl = new BT_ErfassungsfeldInfo<decimal?>
                    ("AnalyseNBruttoMtl")
                    {
                        StandardWert = minGehaelter,
                        Min = minSteuerfrei,
                        MinFehlerText = "Mindestens ein Monatsgehalt muss pro Jahr gezahlt werden.",
                        Max = maxGehaelter,
                        MaxFehlerText = "Maximal 20 Monatsgehälter dürfen pro Jahr gezahlt werden.",
                        PflichtFeld = true,
                    };
                erfAnalyseNBruttoMtl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, erfAnalyseNBruttoMtl.StandardWert,
                    SetWertAnalyseEinkommen);
            }

            // The employer VWL share runs from 0 to 999 EUR, defaults to 0 and triggers an update.
            var wertAnalyseAGanteil = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "AnalyseVwlAG",
                AnzeigeText = "Zzgl. VWL-Arbeitgeberanteil",
                StandardWert = 0,
                Min = 0,
                Max = maxAG_VWL,
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true,
            };
            wertAnalyseAGanteil.AddTo(expanderEinkommen, GetWertAnalyseEinkommen, wertAnalyseAGanteil.StandardWert,
                SetWertAnalyseEinkommen);
            // The total VWL may not be less than the employer share already entered, so a share of
            // 40 means the total must be at least 40.
            var erfAnalyseGesAnteilVwl = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "AnalyseVwl",
                AnzeigeText = "Gesamte VWL",
                StandardWert = 0,
                Min = wertAnalyseAGanteil.Wert ?? 0,
                Max = maxAG_VWL,
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true,
            };

            // Only the partner's first income record is used; with no records it is null, and the
            // VWL defaults are skipped.
            var knueller = partner.Einkommen.FirstOrDefault();
            // The default total is the employer share plus the employee share, for example 26.59 +
            // 13.41 = 40.00.
            if (knueller?.VermoegenswirksameLeistung != null)
                erfAnalyseGesAnteilVwl.StandardWert = knueller.VermoegenswirksameLeistung.Arbeitgeberanteil +
                                                      knueller.VermoegenswirksameLeistung
                                                          .Arbeitnehmeranteil;
            // Outside the analysis calculator, a product with its own VWL employer amount fixes
            // the total, which becomes display-only and not required.
            if (!IstAnalyseRechner && produkt != null &&
                (produkt.GetBavVwlAg() > 0)) // Pauschvolumen bzw. Mitarbeiterbeitrag
            {
                erfAnalyseGesAnteilVwl.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                erfAnalyseGesAnteilVwl.PflichtFeld = false;
            }

            erfAnalyseGesAnteilVwl.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                erfAnalyseGesAnteilVwl.StandardWert, SetWertAnalyseEinkommen);
            // A positive total with no employer share gets a hint on the employer share field.
            if ((erfAnalyseGesAnteilVwl.Wert ?? 0) > 0 && (wertAnalyseAGanteil.Wert ?? 0) == 0)
                BT_DMSchnittstelleErweiterungen.AddHinweis(wertAnalyseAGanteil,
                    "Der AG-Anteil zur VWL beträgt 0,00 EUR.");

            // Because && binds tighter than ||, this reads as (total > 0 and analysis calculator)
            // or (product VWL amount > 0). A product amount of 50 therefore shows the field even
            // when the total is 0.
            if ((erfAnalyseGesAnteilVwl.Wert ?? 0) > 0 && IstAnalyseRechner
                || (produkt != null && produkt.GetBavVwlAg() > 0))
            // Pauschvolumen bzw. Mitarbeiterbeitrag
            {
                var erfAnalyseVwlZahlung = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "VWL-Zahlung",
                    Schluessel = "VwlZahlung",
                    AuswahlListe = BT_VwlZahlungInfo.Liste(partner,
                        partner.Einkommenssteuer?.SteuerJahr),
                    PflichtFeld = true,
                    UpdateNoetig = true,
                };
                // The default is the first entry of the payment list, so the list must have at
                // least one entry.
                erfAnalyseVwlZahlung.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                    erfAnalyseVwlZahlung.AuswahlListe[0].Schluessel, SetWertAnalyseEinkommen);
            }
            else if (knueller?.VermoegenswirksameLeistung != null)
            {
                // Without a payment field, any stored new-grant marker on the first income's VWL
                // is cleared.
                knueller.VermoegenswirksameLeistung.NeuGewaehrt = null;
            }
            
            
            
            // Only an explicit true enables detailed entry; false and null both take the reset
            // branch.
            if (AnalyseDaten.SteuerlicheAnalyseErfassungDetailliert == true)
            {
                // Erfassungsmethodik folgt Gehaltsabrechnung:
                erfAnalyseGesBruttoMtl.UpdateNoetig = true;
                // Both gross modes default to KeineAngabe, and the user can switch to an
                // approximation.
                var wertAnalyseSteuerBruttoVorgabeArt = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "AnalyseSteuerBruttoVorgabeArt",
                    AnzeigeText = "Steuerpflichtiges Brutto",
                    AuswahlListe = BT_NaeherungErfassungInfo.Liste(),
                    PflichtFeld = true,
                    UpdateNoetig = true,
                };
                wertAnalyseSteuerBruttoVorgabeArt.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                    BT_ST_NaeherungErfassung
                        .KeineAngabe.ToString(),
                    SetWertAnalyseEinkommen);

                // The tax gross defaults to the monthly gross without VWL for the tax year, and is
                // only set when tax data exist.
                var erfAnalyseSteuerBrutto = new BT_ErfassungsfeldInfo<decimal?>
                    { Schluessel = "AnalyseSteuerBrutto", Min = 0, Einheit = "EUR", PflichtFeld = true };
                if (partner.Einkommenssteuer != null)
                    erfAnalyseSteuerBrutto.StandardWert = partner.GetBruttoMtlOhneVwl(partner.Einkommenssteuer.SteuerJahr);
                // The amount can be edited only when the stored mode is approximation; any other
                // mode makes it display-only.
                if (BT_DMErweiterungen.GetSteuerBruttoMtlVorgabeArt(partner) !=
                    BT_ST_NaeherungErfassung.Naeherungsrechnung)
                    erfAnalyseSteuerBrutto.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                erfAnalyseSteuerBrutto.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                    erfAnalyseSteuerBrutto.StandardWert, SetWertAnalyseEinkommen);

                // wenn SV-pflichtiges Brutto != steuerpflichtiges Brutto
                var erfAnalyseSVBrutto = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AnalyseSVBrutto",
                    Min = 0,
                    StandardWert = partner.GetBruttoMtlMitVwl(partner.Einkommenssteuer?.SteuerJahr),
                    Max = maxGes,
                    Einheit = "EUR",
                    PflichtFeld = true,
                };
                // Both SV gross fields are skipped when the partner counts as SV-free; null counts
                // as not free.
                if (BT_DMErweiterungen.IstSVFrei(partner) != true)
                {
                    var wertAnalyseSVBruttoVorgabeArt = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "AnalyseSVBruttoVorgabeArt",
                        AnzeigeText = "SV-pflichtiges Brutto",
                        AuswahlListe = BT_NaeherungErfassungInfo.Liste(),
                        UpdateNoetig = true,
                    };
                    wertAnalyseSVBruttoVorgabeArt.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                        BT_ST_NaeherungErfassung
                            .KeineAngabe.ToString(),
                        SetWertAnalyseEinkommen);
                    // The SV gross follows the same rule as the tax gross: it is editable only in
                    // approximation mode.
                    if (BT_DMErweiterungen.GetSVBruttoMtlVorgabeArt(partner) !=
                        BT_ST_NaeherungErfassung.Naeherungsrechnung)
                        erfAnalyseSVBrutto.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    erfAnalyseSVBrutto.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                        erfAnalyseSVBrutto.StandardWert, SetWertAnalyseEinkommen);
                }
            }
            else
            {
                // When detailed entry is off, both modes are reset on the partner so that values
                // from an earlier detailed entry are not kept.
                BT_DMErweiterungen.SetSteuerBruttoMtlVorgabeArt(partner,
                    BT_ST_NaeherungErfassung.KeineAngabe);
                BT_DMErweiterungen.SetSVBruttoMtlVorgabeArt(partner,
                    BT_ST_NaeherungErfassung.KeineAngabe);
            }

            // The view is read once more before the spouse fields, which only make sense for an
            // annual view with splitting.
            zahlungsweise = BT_DMErweiterungen.GetSteuerBetrachtungsweise(partner);
            if (zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                if (BT_DMErweiterungen.GetVeranlagung(partner) == BT_ST_Veranlagung.Splittingtabelle)
                {
                    // The spouse's monthly gross defaults to 0 and is optional, unlike the
                    // spouse's salary count below, which is required.
                    var erfAnalyseBruttoMtlPartner = new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "AnalyseBruttoMtlPartner",
                        AnzeigeText = "Ehegattengehalt mtl. brutto / Anzahl",
                        StandardWert = 0,
                        Min = 0,
                        MinFehlerText = "Kein negatives mtl. Ehegattengehalt erlaubt.",
                        Max = maxGes,
                        Einheit = "EUR"
                    };
                    erfAnalyseBruttoMtlPartner.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                        erfAnalyseBruttoMtlPartner.StandardWert, SetWertAnalyseEinkommen);
                    // Same rules as the employee's count: default 12, range 1 to 20.
                    var erfAnalyseNBruttoMtlP = new BT_ErfassungsfeldInfo<decimal?>("AnalyseNBruttoMtlPartner")
                        {
                            StandardWert = minGehaelter,
                            Min = minSteuerfrei,
                            MinFehlerText = "Mindestens ein Partner-Monatsgehalt muss pro Jahr gezahlt werden.",
                            Max = maxGehaelter,
                            MaxFehlerText = "Maximal 20 Partner-Monatsgehälter dürfen pro Jahr gezahlt werden.",
                            PflichtFeld = true
                        };
                    erfAnalyseNBruttoMtlP.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                        erfAnalyseNBruttoMtlP.StandardWert, SetWertAnalyseEinkommen);
                    // Spouse civil servant flag, prefilled with false.
                    var erfAnalyseBeamterPartner = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                        "AnalyseBeamterPartner", "Ehegatte ist Beamter", false);
                    erfAnalyseBeamterPartner.AddTo(expanderEinkommen, GetWertAnalyseEinkommen,
                        erfAnalyseBeamterPartner.StandardWert, SetWertAnalyseEinkommen);
                }
        }
    }
}
