/*
 * Supplies the construction, file-open migration and screen-building helpers of the analysis front
 * end. Both constructors run Init, which stamps the module name into the data and logging and
 * fills in missing tax defaults for the customer. AngebotOeffnen loads a saved case through the
 * base class and then runs a fixed chain of conversion and cleanup steps on it. GetWorkFlow builds
 * the ordered step list from the enabled sub-analyses. The two print flags and the expander key
 * list hold state that later screen builds read and consume.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Druckausgabesteuerung;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Calls to this method are dropped by the compiler unless the DEBUG symbol is defined, so
        /// release builds never show this group. It appends a "DEBUG-Ergebnisse" group to the
        /// output fields and fills it with read-only text fields for child benefit, insurance
        /// contributions, allowances, bAV and widow pensions, and the current user's rights.
        /// </summary>
        [Conditional("DEBUG")]
        internal void AddDebugErgebnisse(BT_ErfassungsfeldInfo ausgabeEfis)
        {
            // The group is added to the output first, and each value field below is then attached
            // to this group instance.
            var debugErgebnisse = new BT_ErfassungsfeldInfo {Schluessel = "DebugErgebnisse", AnzeigeText = "DEBUG-Ergebnisse"};
            ausgabeEfis.Add(debugErgebnisse);

            var pKunde = KundeAlsPerson;
            var analyseKunde = pKunde.GetAnalysePartnerDaten();
            // Only the customer's first income entry is read; with no entries this is null and the
            // placeholder text further down is shown instead.
            var einkommenKunde = pKunde.Einkommen.FirstOrDefault();
            var pPartner = EhegatteBzwLebenspartner;
            var kinder = Analyse.GetKinder(Kunde.PartnerID);

            var efiKG = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "DebugKindergeldKunde",
                AnzeigeText = "mtl. Kindergeld (Kunde): ",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
            };
            if(einkommenKunde != null)
            {
                // "{0:N2}" gives two decimals with group separators in the current culture, e.g.
                // 1234.5 becomes "1,234.50 EUR" in English or "1.234,50 EUR" in German.
                efiKG.Wert = string.Format("{0:N2} EUR", einkommenKunde.KindergeldProMonat);
            }
            else
            {
                efiKG.Wert = "WERT (EinkommenKunde) FEHLT";
            }
            efiKG.AddTo(debugErgebnisse);
            // The partner is optional; unlike the customer, a missing partner or partner income
            // adds no field at all rather than a placeholder.
            if(pPartner != null)
            {
                var einkommenPartner = pPartner.Einkommen.FirstOrDefault();
                if(einkommenPartner != null)
                {
                    new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "DebugKindergeldPartner",
                        AnzeigeText = "mtl. Kindergeld (Partner): ",
                        Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                        Wert = string.Format("{0:N2} EUR", einkommenPartner.KindergeldProMonat),
                    }.AddTo(debugErgebnisse);
                }
            }
            // Beiträge
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BeitragKunde",
                AnzeigeText = "mtl. Vers-Beitrag (Kunde): ",
                Einheit = "EUR",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                Wert = string.Format("{0:N2} EUR", pKunde.SummeMonatlicheVersicherungsbeitraege()),
            }.AddTo(debugErgebnisse);
            // Like the block above, the partner's contributions are only listed when a partner is
            // present.
            if(pPartner != null)
            {
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeitragPartner",
                    AnzeigeText = "mtl. Vers-Beitrag (Partner): ",
                    Einheit = "EUR",
                    Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                    Wert = string.Format("{0:N2} EUR", pPartner.SummeMonatlicheVersicherungsbeitraege()),
                }.AddTo(debugErgebnisse);
            }
            // Numbering starts at 1, so the first child gets the key "BeitragKind1" and the label
            // "Kind 1".
            int i = 1;
            // Only entries that are BT_Person are listed, and skipped entries do not use up a
            // number, so the numbers stay consecutive.
            foreach(var kind in kinder.OfType<BT_Person>())
            {
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeitragKind" + i,
                    AnzeigeText = $"mtl. Vers-Beitrag (Kind {i}): ",
                    Einheit = "EUR",
                    Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                    Wert = string.Format("{0:N2} EUR", kind.SummeMonatlicheVersicherungsbeitraege()),
                }.AddTo(debugErgebnisse);
                i++;
            }
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Zulagen",
                AnzeigeText = "max. Zulagen (gesamte Dauer): ",
                Einheit = "EUR",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                Wert = string.Format("{0:N2} EUR", MaxZulagenGesamteDauer()),
            }.AddTo(debugErgebnisse);

            // bAV
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BavRente",
                AnzeigeText = "bAV im Alter (Brutto)",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                Wert = string.Format("{0:N2} EUR", analyseKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.bAV)),
            }.AddTo(debugErgebnisse);

            // Hinterbliebenenrenten
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "GrosseWitwenRente",
                AnzeigeText = "Große Witwen-Rente (Brutto)",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                Wert = string.Format("{0:N2} EUR", MtlGesetzlicheGrosseWitwenRenteKunde()),
            }.AddTo(debugErgebnisse);
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "KleineWitwenRente",
                AnzeigeText = "Kleine Witwen-Rente (Brutto)",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
                Wert = string.Format("{0:N2} EUR", MtlGesetzlicheKleineWitwenRenteKunde()),
            }.AddTo(debugErgebnisse);

            // Rechtezugriff
            var efiRechtSicht = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "DebugRechte",
                AnzeigeText = "Rechte",
                Kennzeichen = BT_Kennzeichen.Vereinnahmung,
            };
            // The rights text collects each held right followed by "; ", e.g. "Entwickler;
            // KundenDB_erlaubt; " when both are present, or an empty string when neither is.
            var sb = new StringBuilder();
            if(IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                sb.Append("Entwickler; ");
            }
            if(IstRechtVorhanden(BT_Rechtezugriff.KundenDB_erlaubt))
            {
                sb.Append("KundenDB_erlaubt; ");
            }
            efiRechtSicht.Wert = sb.ToString();
            efiRechtSicht.AddTo(debugErgebnisse);
        }

        /// <summary>
        /// Adds the yes/no question for an existing contract and the company field to the given
        /// group, both bound through GetWertBestehenderVertragObj, and then adds a condition that
        /// links the company field "VtrgGesellschaft" to the yes/no field "VtrgNbgJN" being equal
        /// to true.
        /// </summary>
        public void AddEfiAbfrageEvradorUndGesellschaft(BT_ErfassungsfeldInfo efiGruppe, BT_Analyseparameter parameterliste)
        {
            var efiEvradorVorhanden = BT_AnalyseEfiFactory.EvradorVertragJaNein(parameterliste);
            efiEvradorVorhanden.AddTo(efiGruppe, parameterliste,
                                          GetWertBestehenderVertragObj);

            var efiGesellschaft = BT_AnalyseEfiFactory.Gesellschaft;
            // The value is read after AddTo, so it is whatever the yes/no field holds once it has
            // been attached with the parameter list.
            var wert = efiEvradorVorhanden.Wert;
            // The company field is marked as fulfilled only when the answer is exactly true; any
            // other value leaves the mark off.
            if(wert == true)
            {
                efiGesellschaft.AddKennzeichen(BT_Kennzeichen.erfuellt);
            }
            efiGesellschaft.AddTo(efiGruppe, parameterliste,
                                  GetWertBestehenderVertragObj);
            efiGruppe.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("VtrgNbgJN", BT_Vergleich.Gleich, true,
                                                                    "VtrgGesellschaft"));
        }

        /// <summary>
        /// Lazily creates the BT_BasisOF wrapper and rebuilds it whenever Daten no longer matches
        /// the data it was built with. This keeps it in line after a new case has been loaded, at
        /// the cost of creating a fresh instance on each change.
        /// </summary>
        public BT_BasisOF BlBasisOf
        {
            get
            {
                if (blBasisOf == null
                    || blBasisOf.Daten != Daten)
                {
                    blBasisOf = new BT_BasisOF(Daten, AktuellerBenutzer);
                }

                return blBasisOf;
            }
        }

        /// <summary>
        /// Keys of expanders that should open on the next screen build; the list is created on
        /// first access, so callers never see null.
        /// </summary>
        public List<string> AufzuklappendeExpander
        {
            get { return aufzuklappendeExpander ?? (aufzuklappendeExpander = new List<string>()); }
        }

        /// <summary>
        /// Opens an expander once: if its key is pending, the group gets the ExpanderAufklappen
        /// mark and the key is removed, so later rebuilds leave it as the user set it. A null group
        /// returns early and leaves the key pending.
        /// </summary>
        protected void ExpanderAufklappen(BT_ErfassungsfeldInfo aufzuklappendeGruppe, string abfrageSchluessel)
        {
            if (aufzuklappendeGruppe == null)
            {
                return;
            }

            if (AufzuklappendeExpander.Contains(abfrageSchluessel))
            {
                aufzuklappendeGruppe.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
                AufzuklappendeExpander.Remove(abfrageSchluessel);
            }
        }

        /// <summary>
        /// Null, empty or whitespace keys are ignored, and a key already pending is not added
        /// again, so the single Remove in ExpanderAufklappen is enough to clear it.
        /// </summary>
        public void AddAufzuklappenderExpander(string schluessel)
        {
            if (!string.IsNullOrWhiteSpace(schluessel))
            {
                if (!AufzuklappendeExpander.Contains(schluessel))
                {
                    AufzuklappendeExpander.Add(schluessel);
                }
            }
        }

        /// <summary>
        /// Set to true after every AngebotOeffnen call.
        /// </summary>
        protected bool SindBeamtendatenGeaendert { get; set; }

        /// <summary>
        /// The flag is stored only as the presence of the "AnalyseAuftragDrucken" key in
        /// TechnischeDaten, with an empty string as the value, so it is saved along with the case
        /// data.
        /// </summary>
        internal bool AnalyseAuftragDrucken
        {
            get { return TechnischeDaten.HatEintragMitSchluessel("AnalyseAuftragDrucken"); }
            set
            {
                if(value == true)
                {
                    // The two print flags are mutually exclusive: turning one on turns the other
                    // off. This runs only the other setter's false branch, which deletes its key
                    // and never calls back here, so the pair cannot recurse.
                    WerbeeinwilligungDrucken = false;
                    TechnischeDaten.SetzeWertZuSchluessel("AnalyseAuftragDrucken", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("AnalyseAuftragDrucken");
                }
            }
        }

        public bool WerbeeinwilligungDrucken
        {
            get { return TechnischeDaten.HatEintragMitSchluessel("WerbeeinwilligungDrucken"); }
            set
            {
                if(value == true)
                {
                    // Mirror of the rule in AnalyseAuftragDrucken: turning this on clears that
                    // key, and that clearing branch never calls back into this setter.
                    AnalyseAuftragDrucken = false;
                    TechnischeDaten.SetzeWertZuSchluessel("WerbeeinwilligungDrucken", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("WerbeeinwilligungDrucken");
                }
            }
        }

        private bool ModulWechselButtonRentenkompassGedrueckt { get; set; }
        private bool ModulWechselButtonBuKompassGedrueckt { get; set; }

        /// <summary>
        /// A new, empty BT_Analyse must be assigned before Init, because Init writes the module
        /// name into Daten and reads the customer through it.
        /// </summary>
        public BT_AnalyseOF()
        {
            Daten = new BT_Analyse();
            Init();
        }

        /// <summary>
        /// Works on the given business case, which is handed to the base class, and then applies
        /// the same initialization as for a new case.
        /// </summary>
        public BT_AnalyseOF(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
            Init();
        }

        /// <summary>
        /// Only fills in missing values: an existing tax object, viewing mode or tax date is left
        /// as it is, apart from SetDefaultSteuerTermin.
        /// </summary>
        private void Init()
        {
            Daten.Modulname = Global.Version.Modul.Analyse.ToString();
            // The logging application name follows the module name, so log entries from this point
            // on are tagged with the analysis module.
            Log4BT.Applikation = Daten.Modulname;

            // Starts each instance with an empty list of person IDs whose KV type has changed.
            kvArtWurdeFuerPersonMitIDGeaendert = new List<string>();
            var pKunde = KundeAlsPerson;
            if (pKunde.Einkommenssteuer == null)
            {
                pKunde.Einkommenssteuer = new BT_Einkommenssteuer();
            }
            if (pKunde.Einkommenssteuer.Betrachtungsweise == null)
            {
                pKunde.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            }
            pKunde.SetDefaultSteuerTermin();
        }

        /// <summary>
        /// Combines the step list from GetWorkFlow with an instruction object whose list of work
        /// steps starts empty.
        /// </summary>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            var rahmen = new RahmenKundenrechner();
            rahmen.Workflow = GetWorkFlow();

            rahmen.Anleitung = new Anleitung();
            rahmen.Anleitung.Arbeitsschritte = new List<string>();
            return rahmen;
        }

        /// <summary>
        /// List order is display order: four fixed steps, then one step for each sub-analysis that
        /// is switched on, and always "Ausgabe" last. If AnalyseDaten is null, each `?.` check
        /// yields null, which is not true, so only the five fixed steps remain. For example, with
        /// only HabUndGut and Gesundheit on, the list has seven steps: the four fixed ones, "Hab
        /// und Gut", "Zukunft" and "Ausgabe".
        /// </summary>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            var analyseDaten = AnalyseDaten;

            var dtLinkeSpalte = new List<WorkFlowSchrittDaten>();
            dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Einwilligung",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "Einwilligungen"
                                    });
            dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Personen",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "PersoenlicheDaten"
                                    });
            dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Einkommen",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "EinnahmenAusgaben"
                                    });
            dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Rente/Pension",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "GesetzlicheRente"
                                    });
            if (analyseDaten?.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
            {
                var workFlowSchrittDaten = new WorkFlowSchrittDaten
                    {
                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                        DisplayName = "Mobil",
                        IstVoreinstellungsSeite = false,
                        EfiName = "RundumSchutzMobil"
                    };
                dtLinkeSpalte.Add(workFlowSchrittDaten);
            }
            if (analyseDaten?.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
            {
                dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Existenz",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "Existenzsicherheit"
                                    });
            }
            if (analyseDaten?.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
            {
                dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Hab und Gut",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "SchutzHabUndGut"
                                    });
            }
            // The Gesundheit sub-analysis is shown under the display name "Zukunft", while its
            // field group keeps the name "Gesundheit".
            if (analyseDaten?.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Gesundheit) == true)
            {
                dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Zukunft",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "Gesundheit"
                                    });
            }
            dtLinkeSpalte.Add(new WorkFlowSchrittDaten
                                    {
                                        WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Keiner,
                                        DisplayName = "Ausgabe",
                                        IstVoreinstellungsSeite = false,
                                        EfiName = "Abschluss"
                                    });
            return dtLinkeSpalte;
        }

        /// <summary>
        /// The method body is empty, so the passed string is not read and no state changes.
        /// </summary>
        public void SetExterneDaten(string externeInformationenBase64codiert)
        {
        }

        /// <summary>
        /// Every conversion step below runs after the base load whatever the base call returned,
        /// and that result is returned unchanged at the end. The module name and log name are set
        /// again because the loaded data replaces the values Init wrote.
        /// </summary>
        public override bool AngebotOeffnen(System.IO.Stream fs)
        {
            var ergebnis = base.AngebotOeffnen(fs);
            Daten.Modulname = Global.Version.Modul.Analyse.ToString();
            Log4BT.Applikation = Daten.Modulname;
            SetzeAnredeAusGeschlecht();
            UmwandlungVertraege();
            LoescheAnalyseVermittler();
            WandleAlteRechtsschutzVertraege();
            WandleAlteHausratVertraege();
            WandleAltePrivathaftpflichVertraege();
            WandleSportbootkaskoInWassersportkasko();
            AufteilenVonPkvVertrag();
            VerschiebeVerbindlichkeiten();
            SetzeNummerImVersicherungsCheck();
            LoescheNamenszusatz();
            LoescheDruckanforderung();
            SetzeTeilanalysen();
            SetzeDefaultSteuerTermin();
            KorrigiereAltersleistung();

            // A stored "AnalyseDrucken" entry from the saved file is dropped on every open.
            if (TechnischeDaten.HatEintragMitSchluessel("AnalyseDrucken"))
            {
                TechnischeDaten.LoescheEintrag("AnalyseDrucken");
            }
            SindBeamtendatenGeaendert = true;
            return ergebnis;
        }

        /// <summary>
        /// The parameterless form always passes true to the overload.
        /// </summary>
        public override BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden()
        {
            return LiefereGeschaeftsvorgangMitKunden(true);
        }

        /// <summary>
        /// Fills in a missing salutation from the gender: female gives Frau_2, male gives Herr_1,
        /// and any other gender or an existing salutation leaves it unchanged. The enum name itself
        /// is stored as the text.
        /// </summary>
        private void SetzeAnredeAusGeschlecht()
        {
            if (Kunde.Anrede == null)
            {
                if (KundeAlsPerson.Geschlecht != null)
                {
                    var person = KundeAlsPerson;
                    if (person.IstWeiblich() == true)
                    {
                        Kunde.SetAnrede(BT_ST_Anredeschluessel.Frau_2.ToString());
                    }
                    else if (person.IstMännlich() == true)
                    {
                        Kunde.SetAnrede(BT_ST_Anredeschluessel.Herr_1.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Moves legacy provisions into the contract list, separately for bAV, private life and
        /// accident. Each category is converted only when the customer has no contract of that kind
        /// yet, so opening a case again does not duplicate it. Numbering in the insurance check
        /// restarts at 0 for each category: two bAV items become 0 and 1, and the first life item
        /// becomes 0 again. Without partner data nothing happens.
        /// </summary>
        private void UmwandlungVertraege()
        {
            var kunde = Kunde;
            var analysePartner = AnalysePartnerDatenKunde;
            if (analysePartner != null)
            {
                if(!analysePartner.HatBestehendenBavVertrag())
                {
                    var analyse = BT_VersorgungBasis.BavVersorgungen(kunde);
                    for(var i = 0; i < analyse.Count; i++)
                    {
                        analyse.ElementAt(i).NummerImVersicherungscheck = i;
                    }
                    analysePartner.BestehenderVertrag.AddRange(analyse);
                    // After copying, every bAV component is removed from the existing provisions
                    // so it is not held twice.
                    analysePartner.VorhandeneVersorgung.RemoveAll(x => (x is BT_VorhandenerVersorgungsbaustein) && ((BT_VorhandenerVersorgungsbaustein) x).IstBav());
                }
                if (!analysePartner.HatBestehendenPrivatenLebenVertrag())
                {
                    var umwandlung = BT_VersorgungBasis.PrivateVersorgung(kunde);
                    for (var i = 0; i < umwandlung.Count; i++)
                    {
                        umwandlung.ElementAt(i).NummerImVersicherungscheck = i;
                    }
                    analysePartner.BestehenderVertrag.AddRange(umwandlung);

                    // Removes only life components that are not bAV; bAV components are handled by
                    // the branch above.
                    analysePartner.VorhandeneVersorgung.RemoveAll(x => (x is BT_VorhandenerVersorgungsbaustein)
                                                                && !((BT_VorhandenerVersorgungsbaustein)x).IstBav()
                                                                && ((BT_VorhandenerVersorgungsbaustein)x).IstLebenBaustein());
                }
                if (!analysePartner.AbfrageBestehendeUnfallVertraege().Any())
                {
                    var versorgungGesetzlvert = BT_VersorgungBasis.UnfallVersicherungen(kunde);
                    for (var i = 0; i < versorgungGesetzlvert.Count; i++)
                    {
                        versorgungGesetzlvert.ElementAt(i).NummerImVersicherungscheck = i;
                    }
                    analysePartner.BestehenderVertrag.AddRange(versorgungGesetzlvert);

                    // Clears accident components from the existing provisions once they have been
                    // copied into the contract list.
                    analysePartner.VorhandeneVersorgung.RemoveAll(x => x.IstUnfallBaustein());
                }
            }
        }

        private void LoescheAnalyseVermittler()
        {
            // Runs through BlBasisOf, whose getter rebuilds the wrapper when Daten has changed, so
            // after AngebotOeffnen the analysis agent is cleared on the wrapper for the newly
            // loaded data.
            BlBasisOf.Analyse.VermittlerAnalyse = null;
        }

    }
}
