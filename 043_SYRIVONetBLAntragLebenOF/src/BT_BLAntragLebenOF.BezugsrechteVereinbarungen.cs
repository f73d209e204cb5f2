/*
 * Builds the input-field descriptors for the beneficiary-rights and agreements section of a
 * life-insurance application, all hung under one group node that is the single entry of the
 * returned list. The main branch depends on whether any life product is a company pension (BAV);
 * otherwise the survival and death cases are built from the main insurance's features, such as
 * Basisrente, Leistungsdepot, junior protection letter and Bestattungsvorsorge. Fields are bound
 * to model objects through getter and setter delegates. When a needed BT_Bezugsrecht record is
 * missing, it is created and added to the first Verkaufsprodukt before binding, so calling this
 * method changes the application. Runtime show, hide and enable rules are attached as
 * BT_BedingungGenerator conditions that refer to fields by their Schluessel strings, so a key
 * renamed in a field must also be renamed in every condition that names it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLebenOF

{
    /// <summary>
    /// Bietet Methoden, die für die Bereitstellung (in Ballungsraum-Anwendungen) der Benutzeroberflächen im
    /// Antragsbereich Leben benötigt werden.
    /// </summary>

    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Stellt Informationen zu den Bezugsrechten und Vereinbarungen des Antrags bereit.
        /// </summary>
        /// <param name="_pruefen">
        /// wird an die untergeordneten Erfassungsfeldinfos weitergegeben
        /// </param>
        /// <returns>
        /// die Liste der ErfassungsFeldInfos
        /// </returns>
        public List<BT_ErfassungsfeldInfo> GetBezugsrechteVereinbarungenErfassungsfeldInfo(bool _pruefen)
        {
            // Shared scratch value that serves as the default handed to several AddTo calls. Each
            // branch overwrites it before use, but a field later in the same path can receive the
            // value left by an earlier assignment.
            string wert = "";
            // Only the group node created below is added here; every field, hint and condition
            // becomes a child of that node, so the list has one entry.
            List<BT_ErfassungsfeldInfo> lErfassungsfeldListe = new List<BT_ErfassungsfeldInfo>();
            // First elementary product flagged as main insurance, or null when no product carries
            // that flag.
            BT_Elementarprodukt hauptversicherung = TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
            // Any Unterstützungskasse product switches the group caption to the "Begünstigung"
            // wording; otherwise the standard caption is used.
            string anzeigetext = TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse()) ? "Begünstigung, Vereinbarungen" : "Bezugsrechte, Vereinbarungen";

            // Group node that receives every field, message and condition built in this method.
            BT_ErfassungsfeldInfo bezugsrechterfassungsfeldinfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragLebenBezug", anzeigetext);
            lErfassungsfeldListe.Add(bezugsrechterfassungsfeldinfo);

            // The BAV branch applies as soon as any life product of the application is a company
            // pension; all other products take the LV and Risiko-LV branch.
            if (Antrag.GetLebenProdukte().Any(lp => lp.IstBav()))
            {
                #region BAV
                //********************************************************************************
                //           BAV
                //********************************************************************************

                BT_Bezugsrecht bezug = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(br => br.Leistungsfall == (BT_ST_Leistungsfall.Erlebensfall) && br.AGAnteil != true);

                // The employee-side survival-case right is the one that is not marked as employer
                // share. If none exists, one is created and stored on the first Verkaufsprodukt so
                // the field below always has an object to bind to.
                if (bezug == null)
                {
                    // AGAnteil is left unset on purpose: the lookup above matches AGAnteil !=
                    // true, so this record is found again on the next call instead of a duplicate
                    // being created.
                    bezug = new BT_Bezugsrecht() { Leistungsfall = BT_ST_Leistungsfall.Erlebensfall };
                    TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.Add(bezug);
                }

                // BezugsrechtListeLebenBav returns the options and also fills wert through ref, so
                // wert already holds its default by the time AddTo runs. The caption switches to
                // the "versorgungsberechtigte Person" wording for Unterstützungskasse.
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BezugLebenBav",
                    AnzeigeText = (Antrag.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse())) ? "Solange die (haupt-)versorgungsberechtigte Person lebt" : "Solange die versicherte Person lebt",
                    AuswahlListe = BT_BLAntragLeben.BezugsrechtListeLebenBav(lebenProdukt, ref wert)

                }.AddTo(bezugsrechterfassungsfeldinfo, bezug, GetWertBezug, wert, SetWertBezug);

                // Mixed-financed BAV gets a second survival-case right for the employer's share.
                // The AGAnteil flag is what keeps it apart from the employee record.
                if (Antrag.GetLebenProdukte().Any(lp => lp.IstMischfinanzierteBav()))
                {
                    BT_Bezugsrecht bezugag = TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.FirstOrDefault(br => br.Leistungsfall == (BT_ST_Leistungsfall.Erlebensfall) && br.AGAnteil == true);

                    if (bezugag == null)
                    {
                        // Setting AGAnteil = true lets the lookup above find this record on later
                        // calls, so it is only added once.
                        bezugag = new BT_Bezugsrecht() { Leistungsfall = BT_ST_Leistungsfall.Erlebensfall, AGAnteil = true };
                        TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.Add(bezugag);
                    }
                    // Bound to the employer-share record with only a getter: no default value and
                    // no setter are passed, unlike the employee field.
                    new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "BezugLebenArbeitgeberAnteil",
                        AnzeigeText = "Arbeitgeber-Anteil bei Erleben",
                        AuswahlListe = BezugsrechtListeAgAnteilLebenBav()
                    }.AddTo(bezugsrechterfassungsfeldinfo, bezugag, GetWertBezug);

                }
                // Death-case right shared by both sub-branches below. Its IndexBerechtigter
                // decides which hints and initial flags apply.
                BT_Bezugsrecht bezugberechtigter = GetBezug(BT_ST_Leistungsfall.Todesfall);

                // Direct insurance under §40b has its own death-case field key, so the conditions
                // below refer to "BezugTodBavDirektversicherungNach40B" rather than "BezugTodBav".
                if (lebenProdukt.IstDirektversicherungNach40B())
                {
                    BT_ErfassungsfeldInfo<string> erfassungsfeldBezugTodBavNach40B = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "BezugTodBavDirektversicherungNach40B",
                        AnzeigeText = "Nach deren Tod (siehe auch „Tarifbedingungen“)",
                        AuswahlListe = BT_BLAntragLeben.BezugsrechtListeTodBav(lebenProdukt) 
                    };
                    // The assignment inside the argument sets wert to the enum name of
                    // Widerruflich before it is passed as default. wert keeps that string
                    // afterwards.
                    erfassungsfeldBezugTodBavNach40B.AddTo(bezugsrechterfassungsfeldinfo, bezugberechtigter, GetWertBezug, wert = BT_ST_Bezugsrecht.Widerruflich.ToString(), SetWertBezug);

                    // If no beneficiary is chosen (keinBezugsrecht), a hint message about the
                    // death-benefit entitlement is attached to the selection field.
                    if (bezugberechtigter.IndexBerechtigter == BT_ST_Bezugsrecht.keinBezugsrecht)
                        BT_DMSchnittstelleErweiterungen.AddMeldung(erfassungsfeldBezugTodBavNach40B, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BezugsberechtigungBav, SYRIVO.Net.BL.Basis.Properties.Resource.HinweisSterbgeldBerechtigungBav));

                    // Free-text field for an individual beneficiary statement. Its maximum length
                    // comes from the model's limit for Individualabzug on BT_Bezugsrecht.
                    BT_ErfassungsfeldInfo<string> erfassungsfeldErklaerung = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "BezugTodErklaerung",
                        Max = BT_Basis.GetMaxFeldlaenge("Individualabzug", typeof(BT_Bezugsrecht)),
                        PflichtFeld = true,
                        AnzeigeText = "individuelle Angabe"
                    };

                    // Initial state matches the runtime rule below: the text field is hidden and
                    // disabled unless the current selection is keinBezugsrecht.
                    if (bezugberechtigter.IndexBerechtigter != BT_ST_Bezugsrecht.keinBezugsrecht)
                    {
                        erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    }

                    erfassungsfeldErklaerung.AddTo(bezugsrechterfassungsfeldinfo, bezugberechtigter, GetWertBezug);

                    // The condition compares the selection field with keinBezugsrecht. The two
                    // added instructions remove Deaktiviert when the comparison is true and add it
                    // back when false, so the field is editable only while keinBezugsrecht is
                    // selected.
                    BT_BedingungGenerator bedingungBezugTodErklaerung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("BezugTodBavDirektversicherungNach40B", BT_Vergleich.Gleich, BT_ST_Bezugsrecht.keinBezugsrecht.ToString(), "BezugTodErklaerung");
                    bedingungBezugTodErklaerung.AnweisungenTrue.Add(new BT_Anweisung("BezugTodErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                    bedingungBezugTodErklaerung.AnweisungenFalse.Add(new BT_Anweisung("BezugTodErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                    BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, bedingungBezugTodErklaerung);
                }
                else // alle anderen BAV
                {
                    // All other BAV products use key "BezugTodBav" and set UpdateNoetig on the
                    // field.
                    BT_ErfassungsfeldInfo<string> erfassungsfeldBezugTodBav = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "BezugTodBav",
                        AnzeigeText = "Nach deren Tod (siehe auch „Tarifbedingungen“)",
                        AuswahlListe = BT_BLAntragLeben.BezugsrechtListeTodBav(lebenProdukt),
                        UpdateNoetig = true
                    };
                    // Default rule: a single option becomes the default through its Schluessel.
                    // With several options, Widerruflich is the default, except for
                    // Unterstützungskasse, where wert is null and nothing is preselected. Example:
                    // options [A] give wert = "A"; options [A, B] on a non-UK product give
                    // "Widerruflich".
                    if (erfassungsfeldBezugTodBav.AuswahlListe.Count == 1)
                        wert = erfassungsfeldBezugTodBav.AuswahlListe.FirstOrDefault().Schluessel;
                    else
                        wert = !Antrag.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse()) ? BT_ST_Bezugsrecht.Widerruflich.ToString() : null;

                    // Same hint rule as in the §40b branch, applied to this field.
                    erfassungsfeldBezugTodBav.AddTo(bezugsrechterfassungsfeldinfo, bezugberechtigter, GetWertBezug, wert, SetWertBezug);
                    if (bezugberechtigter.IndexBerechtigter == BT_ST_Bezugsrecht.keinBezugsrecht)
                        BT_DMSchnittstelleErweiterungen.AddMeldung(erfassungsfeldBezugTodBav, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BezugsberechtigungBav, SYRIVO.Net.BL.Basis.Properties.Resource.HinweisSterbgeldBerechtigungBav));

                    // A partner behind the death-case right adds a caption plus person, address
                    // and birth-date fields. Without a partner, these fields are left out.
                    BT_Partner bezugsberechtigter = GetBezugsberechtigter(bezugberechtigter);

                    if (bezugsberechtigter != null)
                    {

                        // The caption text comes from the right's Sterbegeldberechtigt flag: true
                        // gives "Sterbegeldberechtigter", anything else gives "Lebensgefährte".
                        string labelbez = bezugberechtigter.Sterbegeldberechtigt == true ? "Sterbegeldberechtigter" : "Lebensgefährte";
                        BT_ErfassungsfeldInfo<string> erfassungsfeldLabelbezugsberechtigter = BT_ErfassungsfeldFabrik.InfoString("Labelbezugsberechtigter", labelbez);
                        erfassungsfeldLabelbezugsberechtigter.Typ = BT_Typ.Label;
                        erfassungsfeldLabelbezugsberechtigter.Kennzeichen = BT_Kennzeichen.AnzeigeFett;
                        erfassungsfeldLabelbezugsberechtigter.AddTo(bezugsrechterfassungsfeldinfo);

                        // Person and address fields are delegated to a new BT_BasisOF over the
                        // same TAA. The as-cast passes null when the partner is not a BT_Person.
                        new BT_BasisOF(TAA).AddPersonAnschriftErfassungsfeldInfo(bezugsberechtigter as BT_Person, bezugsrechterfassungsfeldinfo, true, _pruefen);

                        // Birth date is required and bound to the partner through
                        // GetWertPersonObj, with no setter passed.
                        new BT_ErfassungsfeldInfo<DateTime?>
                        {
                            Schluessel = "Geburtsdatum",
                            PflichtFeld = true,
                            AnzeigeText = "Geburtsdatum"
                        }.AddTo(bezugsrechterfassungsfeldinfo, bezugsberechtigter, GetWertPersonObj);
                    }
                }
                #endregion
            }
            else
            {
                #region Lv und Risikolv

                // With Bestattungsvorsorge, the whole survival-case block is skipped and the
                // death-case field switches to its Bestattung variant further down.
                bool hatbestattungsvorsorge = hatBestattungsvorsorge();

                //***********************************************************************************
                //                 Erlebenfall-Bezug 
                //************************************************************************************           
                if (!hatbestattungsvorsorge)
                {
                    BT_Bezugsrecht Bezug; // lv-Erlebensfall

                    // Survival-case right of the application, bound to the "BezugLeben" field and
                    // its free-text companion.
                    Bezug = GetBezug(BT_ST_Leistungsfall.Erlebensfall);

                    // More than one insured person turns the caption into "hauptversicherte".
                    // Example: two persons give "Solange die hauptversicherte Person lebt"; one
                    // person gives "versicherte".
                    string haupt = base.GetVersichertePersonen().Count > 1 ? "haupt" : "";
                    BT_ErfassungsfeldInfo<string> erfassungsfeldinfo_Basisrente = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "BezugLeben",
                        AuswahlListe = base.BezugsrechtLeben(),
                        PflichtFeld = true,
                        AnzeigeText = "Solange die " + haupt + "versicherte Person lebt"
                    };

                    // A single survival-case option becomes the default through the entry's
                    // ToString; with several options the default is empty and the user must
                    // choose.
                    wert = base.BezugsrechtLeben().Count == 1 ? base.BezugsrechtLeben().FirstOrDefault().ToString() : "";
                    // For a Leistungsdepot, the same field covers all contract benefits, so only
                    // its caption changes.
                    if(hauptversicherung.IstLeistungsdepot())
                    {
                        erfassungsfeldinfo_Basisrente.AnzeigeText = "für alle Vertragsleistungen";
                    }

                    erfassungsfeldinfo_Basisrente.AddTo(bezugsrechterfassungsfeldinfo, Bezug, GetWertBezug, wert, SetWertBezug);

                    // Neither junior protection letter variant gets the free-text field for the
                    // survival case.
                    if (!hauptversicherung.IstJuniorSchutzBriefEinVersorger() && !hauptversicherung.IstJuniorSchutzBriefOhneVersorger())
                    {
                        BT_ErfassungsfeldInfo<string> erfassungsfeldLebenErklaerung = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "BezugLebenErklaerung",
                            AnzeigeText = "individuelle Angabe",
                            PflichtFeld = true,
                            Max = BT_Basis.GetMaxFeldlaenge("Individualabzug", typeof(BT_Bezugsrecht))
                        };

                        // Same initial rule as for the death case: hidden and disabled unless
                        // keinBezugsrecht is selected.
                        if (Bezug.IndexBerechtigter != BT_ST_Bezugsrecht.keinBezugsrecht)
                        {
                            erfassungsfeldLebenErklaerung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            erfassungsfeldLebenErklaerung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                        }

                        erfassungsfeldLebenErklaerung.AddTo(bezugsrechterfassungsfeldinfo, Bezug, GetWertBezug);

                        // The runtime counterpart watches "BezugLeben" and toggles Deaktiviert on
                        // "BezugLebenErklaerung" in step with the initial flags above.
                        BT_BedingungGenerator bedingungBezugLebenErklaerung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("BezugLeben", BT_Vergleich.Gleich, BT_ST_Bezugsrecht.keinBezugsrecht.ToString(), "BezugLebenErklaerung");
                        bedingungBezugLebenErklaerung.AnweisungenTrue.Add(new BT_Anweisung("BezugLebenErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                        bedingungBezugLebenErklaerung.AnweisungenFalse.Add(new BT_Anweisung("BezugLebenErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                        BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, bedingungBezugLebenErklaerung);
                    }
                }

                // Every death-case field needs a main insurance; without one, only the agreements
                // section below is built.
                if (hauptversicherung != null)
                {
                    //***********************************************************************************
                    //                 Todesfall-Bezug
                    //          bei Basisrente nur wenn hinterbliebenenrenten gewählt wurden
                    //************************************************************************************ 
                    if (!hauptversicherung.IstBasisRente() || hatHinterbliebeneBezugsrecht(hauptversicherung))
                    {
                        // A Leistungsdepot was already covered by the "all contract benefits"
                        // survival field, so no death-case field is added.
                        if (!hauptversicherung.IstLeistungsdepot())
                        {
                            // Bestattungsvorsorge switches the key to "BezugTodBestattung", the
                            // option list to BezugsrechtTodBestattung and turns on UpdateNoetig.
                            bool hatbestattungvorsorgatodbestattung = hatBestattungsvorsorge();

                            BT_Bezugsrecht bezugtod = GetBezug(BT_ST_Leistungsfall.Todesfall);
                            BT_ErfassungsfeldInfo<string> erfassungsfeldbezugnachdeme = new BT_ErfassungsfeldInfo<string>
                                                                                        {
                                                                                            Schluessel = hatbestattungvorsorgatodbestattung ? "BezugTodBestattung" : "BezugTod",
                                                                                            AuswahlListe = hatbestattungvorsorgatodbestattung ? base.BezugsrechtTodBestattung() : base.BezugsrechtTod(),
                                                                                            PflichtFeld = true,
                                                                                            AnzeigeText = hauptversicherung.IstJuniorSchutzBriefEinVersorger() ? "Bei Ableben des versicherten Kindes" : "Nach deren Tod",
                                                                                            UpdateNoetig = hatbestattungvorsorgatodbestattung
                                                                                        };
                            // The default comes from BezugsrechtTod(): exactly one entry gives its
                            // ToString, otherwise an empty string.
                            wert = base.BezugsrechtTod().Count == 1 ? base.BezugsrechtTod().FirstOrDefault().ToString() : "";

                            erfassungsfeldbezugnachdeme.AddTo(bezugsrechterfassungsfeldinfo, bezugtod, GetWertBezug, wert, SetWertBezug);

                            // The free-text death-case field exists only without
                            // Bestattungsvorsorge and outside both junior protection letter
                            // variants.
                            if (!hatbestattungsvorsorge && !hauptversicherung.IstJuniorSchutzBriefEinVersorger() && !hauptversicherung.IstJuniorSchutzBriefOhneVersorger())
                            {
                                BT_ErfassungsfeldInfo<string> erfassungsfeldErklaerung = new BT_ErfassungsfeldInfo<string>
                                                                                         {
                                                                                             Schluessel = "BezugTodErklaerung",
                                                                                             Max = BT_Basis.GetMaxFeldlaenge("Individualabzug", typeof(BT_Bezugsrecht)),
                                                                                             PflichtFeld = true,
                                                                                             AnzeigeText = "individuelle Angabe"
                                                                                         };

                                // Basisrente always starts with the field hidden and disabled and
                                // preset to the fixed survivor wording. The condition below still
                                // reveals it if keinBezugsrecht is selected.
                                if (bezugtod.IndexBerechtigter != BT_ST_Bezugsrecht.keinBezugsrecht || 
                                           hauptversicherung.IstBasisRente())
                                {
                                    erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                    erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

                                    if (hauptversicherung.IstBasisRente())
                                    {
                                        erfassungsfeldErklaerung.Wert = "Hinterbliebene im Sinne von § 1 der Tarifbedingungen";
                                    }
                                }

                                erfassungsfeldErklaerung.AddTo(bezugsrechterfassungsfeldinfo, bezugtod, GetWertBezug);

                                // Runtime rule on "BezugTod" mirroring the initial state:
                                // keinBezugsrecht enables "BezugTodErklaerung", any other
                                // selection disables it.
                                BT_BedingungGenerator bedingungBezugTodErklaerung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("BezugTod", BT_Vergleich.Gleich, BT_ST_Bezugsrecht.keinBezugsrecht.ToString(), "BezugTodErklaerung");
                                bedingungBezugTodErklaerung.AnweisungenTrue.Add(new BT_Anweisung("BezugTodErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                                bedingungBezugTodErklaerung.AnweisungenFalse.Add(new BT_Anweisung("BezugTodErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                                BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, bedingungBezugTodErklaerung);
                            }
                            else if (hatbestattungsvorsorge)
                                erfassungsfeldbezugnachdeme.UpdateNoetig = true;

                            // The single-provider junior protection letter needs a second
                            // death-case right for the provider's death, on top of the child's.
                            if (hauptversicherung.IstJuniorSchutzBriefEinVersorger())
                            {
                                // hier muss der Tod des Versorgers verarbeitet werden

                                BT_Person versor = hauptversicherung.GetVersichertePerson(base.PartnerListe);

                                if (versor != null)
                                {
                                    // A right bound to the provider. Its only option is Sonstige,
                                    // shown as "versichertes Kind", and the default passed is the
                                    // wert set from BezugsrechtTod() above.
                                    BT_Bezugsrecht bezugsversor = GetBezugfuerVersorger(BT_ST_Leistungsfall.Todesfall, versor);
                                    List<BT_AuswahlEintrag<string>> versorgerauswahlliste = new List<BT_AuswahlEintrag<string>>
                                                                                            {
                                                                                                new BT_AuswahlEintrag<string>(BT_ST_Bezugsrecht.Sonstige.ToString(), "versichertes Kind")
                                                                                            };

                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "BezugAblebendesVersorgers",
                                        AuswahlListe = versorgerauswahlliste,
                                        PflichtFeld = true,
                                        AnzeigeText = "Bei Ableben des Versorgers"
                                    }.AddTo(bezugsrechterfassungsfeldinfo, bezugsversor, GetWertBezug, wert, SetWertBezug);

                                }
                            }

                            //*************************************************
                            //        Gewünschter Bestatter
                            //*************************************************
                            if (hatbestattungvorsorgatodbestattung)
                            {
                                // Undertaker fields are shown only when keinBezugsrecht is
                                // selected and a beneficiary partner is already attached to the
                                // death-case right.
                                if (bezugtod.IndexBerechtigter == BT_ST_Bezugsrecht.keinBezugsrecht && bezugtod.Bezugsberechtigter != null)
                                {
                                    allgAntragOF.GetGewuenschterBestatterErfassungsfeldInfo(bezugsrechterfassungsfeldinfo, _pruefen);
                                }
                            }
                        }
                    }
                }

                var lebensprodukte = Antrag.GetLebenProdukte();

                // Extra fields are needed only when the application holds more than one life
                // product.
                if (lebensprodukte.Count() > 1)
                {
                    foreach (var produkt in lebensprodukte)
                    {
                        // A risk tariff next to a Basisrente main insurance gets its own optional
                        // death-case right.
                        if (produkt.IstRisikoTarif() && hauptversicherung.IstBasisRente())
                        {
                            // The lookup uses the death case and the customer's PartnerID. A
                            // missing record is created with that same PartnerID in
                            // VersichertePersonLeistungsfall and added, so the field always has a
                            // target.
                            BT_Bezugsrecht bezugrisikolv = TAA.Verkaufsprodukt.FirstOrDefault().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall, Kunde.PartnerID);

                            if (bezugrisikolv == null)
                            {
                                bezugrisikolv = new BT_Bezugsrecht()
                                {
                                    Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                                    VersichertePersonLeistungsfall = new BT_VersichertePersonLeistungsfall { PartnerID = Kunde.PartnerID }
                                };
                                TAA.Verkaufsprodukt.FirstOrDefault().Bezugsrecht.Add(bezugrisikolv);
                            }

                            #region Optionale Begünstigte bei Basisrente
                            // Bound with only a getter; the options come from
                            // BezugsrechtTodRisikoBasisrente.
                            new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "BezugTodRisikolv",
                                AuswahlListe = base.BezugsrechtTodRisikoBasisrente(),
                                PflichtFeld = true,
                                AnzeigeText = "Nach deren Tod bei Risiko-LV"
                            }.AddTo(bezugsrechterfassungsfeldinfo, bezugrisikolv, GetWertBezug);

                            BT_ErfassungsfeldInfo<string> erfassungsfeldErklaerung = new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "BezugTodRisikolvErklaerung",
                                Max = BT_Basis.GetMaxFeldlaenge("Individualabzug", typeof(BT_Bezugsrecht)),
                                PflichtFeld = true,
                                AnzeigeText = "individuelle Angabe"
                            };

                            // Same hidden/disabled start as the other free-text fields, unless
                            // keinBezugsrecht is already selected.
                            if (bezugrisikolv.IndexBerechtigter != BT_ST_Bezugsrecht.keinBezugsrecht)
                            {
                                erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                erfassungsfeldErklaerung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                            }

                            erfassungsfeldErklaerung.AddTo(bezugsrechterfassungsfeldinfo, bezugrisikolv, GetWertBezug);

                            // Runtime rule on "BezugTodRisikolv" toggling Deaktiviert on its
                            // free-text field. It is added once per matching product, so several
                            // risk tariffs add several identically keyed fields and conditions.
                            BT_BedingungGenerator bedingungRisikolvErklaerung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("BezugTodRisikolv", BT_Vergleich.Gleich, BT_ST_Bezugsrecht.keinBezugsrecht.ToString(), "BezugTodRisikolvErklaerung");
                            bedingungRisikolvErklaerung.AnweisungenTrue.Add(new BT_Anweisung("BezugTodRisikolvErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                            bedingungRisikolvErklaerung.AnweisungenFalse.Add(new BT_Anweisung("BezugTodRisikolvErklaerung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                            BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, bedingungRisikolvErklaerung);

                            #endregion
                        }
                    }

                }

                #endregion
            }

            // The first application-check record among the additional data, or null when there is
            // none.
            BT_Antragspruefung antragspruefung1 = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            // True only when all of these hold: a check record exists, fragenAmPOS is true, a
            // result with an ArtID is present, and that ArtID is not Ablehnung. The
            // null-conditional keeps a missing Pruefergebnis from throwing.
            bool kennzeichensonstvermerken = antragspruefung1 != null && antragspruefung1.fragenAmPOS == true && antragspruefung1.Pruefergebnis?.ArtID != null && antragspruefung1.Pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.Ablehnung;

            if (kennzeichensonstvermerken)
            {
                // The agreement values are cleared before the fields are bound, so the
                // display-only fields below show them as empty.
                Antrag.BesondereVereinbarung = null;
                Antrag.BesondereVereinbarungen = null;
                Antrag.BesondereVereinbarungText = null;
            }
            // Maximum length comes from the model's limit for BesondereVereinbarungen on
            // BT_Antrag.
            BT_ErfassungsfeldInfo<string> erfassungsfeldinfo_SonstigeVereinbarungen = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "SonstigeVereinbarungen",
                Max = BT_Basis.GetMaxFeldlaenge("BesondereVereinbarungen", typeof(BT_Antrag)),
                AnzeigeText = "Sonstige Vereinbarungen"
            };

            if (kennzeichensonstvermerken)
                erfassungsfeldinfo_SonstigeVereinbarungen.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            // Bound to TAA through GetWertAntragObj, with no default value or setter passed.
            erfassungsfeldinfo_SonstigeVereinbarungen.AddTo(bezugsrechterfassungsfeldinfo, TAA, GetWertAntragObj);

            //***************
            //   Erfassung Besondere Voraussetzungen
            //***************

            BT_ErfassungsfeldInfo<bool?> erfassungsfeldinfo_BesondereVoraussetzungen = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "BesondereVoraussetzungen",
                AnzeigeText = "Besondere Voraussetzungen"
            };

            // Same display-only rule as for the other agreements field.
            if (kennzeichensonstvermerken)
            {
                erfassungsfeldinfo_BesondereVoraussetzungen.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            erfassungsfeldinfo_BesondereVoraussetzungen.AddTo(bezugsrechterfassungsfeldinfo, TAA, GetWertAntragObj);

            // Required free text for the special conditions. Its length limit comes from
            // BesondereVereinbarungText.
            var erfassungsfeldinfo_BesondereVoraussetzungenText = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BesondereVoraussetzungenText",
                Max = BT_Basis.GetMaxFeldlaenge("BesondereVereinbarungText", typeof(BT_Antrag)), 
                AnzeigeText = "Besondere Voraussetzungen",
                PflichtFeld = true
            };

            erfassungsfeldinfo_BesondereVoraussetzungenText.AddTo(bezugsrechterfassungsfeldinfo, TAA, GetWertAntragObj);


            // The initial hiding only applies when TAA is a BT_Antrag. If BesondereVereinbarung is
            // not true (false or null), the text field starts hidden.
            if (TAA is BT_Antrag)
            {
                if ((TAA as BT_Antrag).BesondereVereinbarung != true)
                    erfassungsfeldinfo_BesondereVoraussetzungenText.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // The condition compares the checkbox with bool true and governs the text field at
            // runtime.
            BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, BT_BedingungFabrik.DelUnsichtbarPflichtfeld("BesondereVoraussetzungen", BT_Vergleich.Gleich, true, "BesondereVoraussetzungenText"));

            // && binds tighter than ||, so this reads as (Unterstützungskasse and
            // Entgeltumwandlung) or pension-promise outsourcing. Either case shows the insolvency
            // field.
            if (base.TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() && lp.IstEntgeltumwandlungBav() || lp.IstAuslagerungPensionszusage()))
            {
                // The same UK payer options feed both combo boxes below.
                var auswahlen = BT_BLAntragLeben.BeitragstraegerListeUk();

                // The fees field is narrower than the outer check: outsourcing only counts when
                // HatWeiterenTAA is true.
                if (base.TAA.GetLebenProdukte().Any(lp => (lp.IstUnterstuetzungskasse() && lp.IstEntgeltumwandlungBav()) || (lp.IstAuslagerungPensionszusage() && base.TAA.HatWeiterenTAA())))
                {
                    var wertmitgliedsbeitraege = BT_ErfassungsfeldFabrik.InfoComboBox("MitgliedsbeitraegeZurUk", "Verwaltungsgebühren zur UK trägt der", auswahlen);

                    // Default payer is Arbeitgeberfinanziert when the options contain it,
                    // otherwise an empty string.
                    if (auswahlen.Any(p => p.Schluessel == BT_ST_Finanzierungsform.Arbeitgeberfinanziert.ToString()))
                    {
                        wert = auswahlen.FirstOrDefault(p => p.Schluessel == BT_ST_Finanzierungsform.Arbeitgeberfinanziert.ToString()).Schluessel;
                    }
                    else
                    {
                        wert = string.Empty;
                    }

                    // The fees combo box is bound to the application with both the default and a
                    // setter.
                    wertmitgliedsbeitraege.AddTo(bezugsrechterfassungsfeldinfo, TAA, GetWertAntragObj, wert, SetWertAntragObj);
                }

                // The insolvency combo box is added with getter only, in both outer cases.
                BT_ErfassungsfeldFabrik.InfoComboBox("BeitraegeZurInsolvenzsicherung", "Beiträge zur Insolvenzsicherung trägt der", auswahlen).AddTo(bezugsrechterfassungsfeldinfo, TAA, GetWertAntragObj);
            }

            // The group-tariff clause applies only to a non-UK product. The variant comes from the
            // product itself or, failing that, from its main insurance.
            if (lebenProdukt != null && !lebenProdukt.IstUnterstuetzungskasse())
            {
                var variante = (lebenProdukt.Variante ?? (lebenProdukt.GetHauptVersicherung()?.Variante));

                if (variante != null && allgAntragOF.CheckGruppenTariffuerLeben(variante))
                {
                    bool hatbeststerbegeld = hatBestattungsvorsorgeOderSterbegeld();

                    // The returned node replaces the local group reference, so every condition
                    // added below goes onto whatever node this call returns.
                    bezugsrechterfassungsfeldinfo = allgAntragOF.GetGruppentarifKlauselErfassungsfeldInfo(bezugsrechterfassungsfeldinfo, Vertragspartner(lebenProdukt), hatbeststerbegeld, false);

                    // The condition compares "Gruppenvertragspartner" with "Individueller
                    // Vertragspartner" and acts on "VertragspartnerSonstige" and
                    // "SonstigeGruppenvertragsnummer".
                    BT_BedingungGenerator gruppenkonstellationbedingung = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(
                        "Gruppenvertragspartner",
                        BT_Vergleich.Gleich,
                        "Individueller Vertragspartner",
                        new[]
                        {
                            "VertragspartnerSonstige",
                            "SonstigeGruppenvertragsnummer"
                        });

        
                    // Registers a further group-number condition before this one is customised and
                    // added.
                    AddBedingungGruppenvertragsnummer(bezugsrechterfassungsfeldinfo, lebenProdukt);
                       

                    //Pflichtfeld

                    gruppenkonstellationbedingung.AnweisungenTrue.RemoveAll(anw => anw.Wert.Equals(BT_Kennzeichen.Pflichtfeld));
                    // Every instruction whose value is Pflichtfeld is removed from both lists, so
                    // this condition never changes the mandatory flag; the lines below then add
                    // control of "Gruppenvertragsnummer".
                    gruppenkonstellationbedingung.AnweisungenFalse.RemoveAll(anw => anw.Wert.Equals(BT_Kennzeichen.Pflichtfeld));
                    // When the comparison is true, "Gruppenvertragsnummer" loses Unsichtbar and
                    // Deaktiviert and its value is set to true. When false, both flags are added
                    // and the value is set to false.
                    gruppenkonstellationbedingung.AnweisungenTrue.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar));
                    gruppenkonstellationbedingung.AnweisungenFalse.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Unsichtbar));

                    gruppenkonstellationbedingung.AnweisungenTrue.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                    gruppenkonstellationbedingung.AnweisungenFalse.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                    gruppenkonstellationbedingung.AnweisungenTrue.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Wert, BT_Methode.Zuweisen, true));
                    gruppenkonstellationbedingung.AnweisungenFalse.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));

                    // The condition is registered only after its instruction lists are final, so
                    // the changes above take effect.
                    BT_DMSchnittstelleErweiterungen.AddBedingung(bezugsrechterfassungsfeldinfo, gruppenkonstellationbedingung);

                }
            }

            // Returns the one-entry list; callers reach the fields through the group node's
            // children.
            return lErfassungsfeldListe;

        }


    }
}
