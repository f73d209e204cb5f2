/*
 * Turns key/value entry fields from an app into a company-pension calculation and returns the
 * results as entry fields again. Create builds a minimal analysis structure holding one customer
 * person and one desired pension contract, whose product has one main pension insurance. It then
 * writes each field into that structure and derives the financing form. Rechnen requires a risk
 * profile, fills fixed customer and product defaults, runs the analysis, the application step and
 * the offer, and returns either error fields or result fields. All steps share the inherited Daten
 * structure, reached through helpers such as GetNeueBav and KundeAlsPerson, so Init must run
 * before anything else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_DMErweiterungen = SYRIVO.Net.BL.BAV.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavApp
{
    /// <summary>
    /// The base class is written fully qualified because the alias BT_BAV above points to the
    /// data-model type of the same name.
    /// </summary>
    public class BT_BavApp : global::SYRIVO.Net.BL.BAV.BT_BAV
    {
        #region Vorbelegung

        /// <summary>
        /// Built on every read by asking the base method for the default start, using a throwaway
        /// BT_Rente of the current tariff generation.
        /// </summary>
        private DateTime VorbelegungBeginn
        {
            get
            {
                BT_Rente rente = new BT_Rente { Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration };
                return GetVorbelegungVersicherungsbeginn(rente);
            }
        }

        /// <summary>
        /// Monthly payment mode, written onto every contribution, the product and the main
        /// insurance.
        /// </summary>
        private BT_ST_Zahlungsweise VorbelegungZahlweise
        {
            get { return BT_ST_Zahlungsweise.Monatlich_8; }
        }

        private BT_ST_Durchfuehrungsweg VorbelegungDurchfuehrungsweg
        {
            get { return BT_ST_Durchfuehrungsweg.Direktversicherung; }
        }

        /// <summary>
        /// Projection rate that SetzeHvDaten applies to the main insurance unless the risk profile
        /// is kapitalmarktorientiert.
        /// </summary>
        private decimal VorbelegungWertsteigerung
        {
            get { return 5.0m; }
        }

        /// <summary>
        /// Pension guarantee period, applied only when the main insurance is a BT_Rente.
        /// </summary>
        private int VorbelegungRgz
        {
            get { return 10; }
        }

        /// <summary>
        /// Surplus use after benefit start, written onto the main insurance.
        /// </summary>
        private BT_EnumUeberschussverwendungBasis VorbelegungUeberschussverwendungNachLeistung
        {
            get { return BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15; }
        }
        #endregion


        #region Init

        /// <summary>
        /// The order is required: Init creates the structure that SetWert writes into, and
        /// SetFinanzierungsform runs last because it needs the product and reads three fields
        /// together.
        /// </summary>
        public static BT_BavApp Create(IEnumerable<BT_ErfassungsfeldInfoApp> _appEfis)
        {
            var app = new BT_BavApp();

            app.Init();

            foreach (var appEfi in _appEfis)
            {
                app.SetWert(appEfi);
            }

            app.SetFinanzierungsform(_appEfis);

            return app;
        }

        /// <summary>
        /// Each stage runs only if the stage before it produced no errors. The first error list
        /// found is returned instead of results.
        /// </summary>
        public List<BT_ErfassungsfeldInfoApp> Rechnen()
        {
            // Without a risk profile SetzeTarif would pick no tariff, so a single error field is
            // returned before anything is changed.
            if (AnalysePartnerDatenKunde.Risikoprofil == null)
            {
                return new List<BT_ErfassungsfeldInfoApp> {
                    BT_ErfassungsfeldInfoApp.CreateFehler("Anlagestrategie nicht belegt.")};
            }

            ErgaenzeKundendaten();

            ErgaenzeProduktdaten();

            // Null means the analysis was skipped, which happens for the employer-financed case. A
            // non-null list may also hold messages that are not errors, and GetFehlerEfis drops
            // those.
            IEnumerable<IBT_Meldung> fehlerMeldungen = BerechneAnalyse();

            if (fehlerMeldungen != null)
            {
                List<BT_ErfassungsfeldInfoApp> fehlerEfis = GetFehlerEfis(fehlerMeldungen);
                if (fehlerEfis != null && fehlerEfis.Any())
                {
                    return fehlerEfis;
                }
            }

            // Reached only when the analysis returned null or a list without errors.
            AntragAusAnalyse();

            // The offer's messages decide in GetErgebnis whether errors or calculated values come
            // back.
            var meldungen = RechneAngebot();

            return GetErgebnis(meldungen);
        }

        /// <summary>
        /// Initialiseiert die bipro Datenstruktur.
        /// </summary>
        private void Init()
        {
            // The chain built here is analysis, partner person, desired contract, sales product,
            // product, main insurance. GetBavProdukt and GetHauptVersicherung walk this same
            // chain.
            var analyse = new BT_Analyse();
            Daten = analyse;

            var person = new BT_Person {PartnerID = Guid.NewGuid().ToString()};
            analyse.Partner.Add(person);

            // The customer refers to the person only by PartnerID, so both must carry the same
            // generated GUID.
            AnalyseDaten.Kunde = new BT_Kunde { PartnerID = person.PartnerID };

            var gbav = NeuerGewuenschterBavVertrag();
            // The desired contract is set up with the gross contribution as its given value.
            gbav.VorgabeArt = BT_ST_VorgabeAnalyse.BruttoBeitrag;

            var verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
            gbav.Verkaufprodukt.Add(verkaufsprodukt);

            var produkt = new BT_Produkt
                          {
                              ID = Guid.NewGuid().ToString(),
                              BAV = new BT_BAV { Durchfuehrungsweg = VorbelegungDurchfuehrungsweg }
                          };
            // The product starts with the default direct-insurance route.
            verkaufsprodukt.Produkt.Add(produkt);

            // The main insurance is the only elementary product and insures the customer person.
            var hv = new BT_Rente { ID = Guid.NewGuid().ToString(), IstHauptversicherung = true };
            hv.SetVersichertePerson(person);
            produkt.Elementarprodukt.Add(hv);
        }

        /// <summary>
        /// Writes one field into the structure by its key. Unknown keys and a null field are
        /// ignored. If a key appears twice, the later field overwrites the earlier one.
        /// </summary>
        private void SetWert(BT_ErfassungsfeldInfoApp efi)
        {
            if (efi == null)
            {
                return;
            }

            switch (efi.Schluessel)
            {
                case "Einkommen":
                    {
                        // A point is turned into a comma before WertDecimal reads the value, so
                        // "2500.50" becomes "2500,50".
                        efi.Wert = efi.Wert.Replace('.', ',');
                        KundeAlsPerson.SetEinkommenBruttoMonat(efi.WertDecimal()); break;
                    }


                case "Geburtsdatum":
                    {
                        KundeAlsPerson.SetGeburtsdatum(efi.Wert); break;
                    }


                case "AnzahlKinder":
                    {
                        // A missing or unreadable count is treated as zero children.
                        SetKinder(efi.WertZahl() ?? 0, Kunde); break;
                    }


                case "Lohnsteuerklasse":
                    {
                        string steuerklasse = GetSteuerklasseAusInt(efi.WertZahl());
                        if (KundeAlsPerson != null)
                        {
                            BT_SteuerklasseInfo.FuelleBipro(steuerklasse, KundeAlsPerson);
                        }

                        break;
                    }


                case "Bundesland":
                    {
                        string bundesland = GetBundeslandAusInt(efi.WertZahl());
                        // Values 0 to 16 give a state name. Any other value passes null on.
                        KundeAlsPerson.SetBundesland(bundesland); break;
                    }


                case "Kirchensteuer":
                    {
                        KundeAlsPerson.SetKirchensteuerPflicht(efi.WertBool()); break;
                    }


                case "Endalter":
                    {
                        // Written directly on the main insurance. SetzeHvDaten later hands it to
                        // AktualisiereEndalterDerHV.
                        GetBavProdukt().GetHauptVersicherung().Endalter = efi.WertZahl(); break;
                    }


                case "Nettobeitrag":
                    {
                        // The existing employee contribution entry is reused, so a repeated field
                        // replaces the amount instead of adding a second entry.
                        BT_GewuenschterBavVertrag gbav = GetNeueBav();
                        BT_Beitrag beitrag = gbav.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                        if (beitrag == null)
                        {
                            beitrag = new BT_Beitrag
                                      {
                                          ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag
                                      };
                            gbav.Beitrag.Add(beitrag);
                        }

                        efi.Wert = efi.Wert.Replace('.', ',');
                        beitrag.Betrag = efi.WertDecimal();
                        beitrag.Zahlungsweise = VorbelegungZahlweise;
                        break;
                    }


                case "VwlBeitrag":
                    {
                        efi.Wert = efi.Wert.Replace('.', ',');
                        decimal? vwlBeitrag = efi.WertDecimal();
                        if (KundeAlsPerson != null)
                        {
                            // The VWL amount is stored on the person even when it is zero or null.
                            KundeAlsPerson.SetVwlAG(vwlBeitrag);
                        }

                        // The nullable comparison is false for null, zero or negative amounts, so
                        // VwlVerwenden is set only for a positive amount such as 40.
                        // BerechneAnalyse relies on this flag.
                        if (vwlBeitrag > 0)
                        {
                            GetNeueBav().VwlVerwenden = BT_ST_VwlVerwenden.Ja; break;
                        }

                        break;
                    }


                case "AgBeitrag":
                    {
                        // Same pattern as the net contribution, but for the employer contribution
                        // entry.
                        BT_GewuenschterBavVertrag gbav = GetNeueBav();
                        BT_Beitrag beitrag = gbav.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                        if (beitrag == null)
                        {
                            beitrag = new BT_Beitrag
                                      {
                                          ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                      };
                            gbav.Beitrag.Add(beitrag);
                        }

                        efi.Wert = efi.Wert.Replace('.', ',');
                        beitrag.Betrag = efi.WertDecimal();
                        beitrag.Zahlungsweise = VorbelegungZahlweise;
                        break;
                    }


                case "Anlagestrategie":
                    {
                        // 0, 1 and 2 pick a profile. Any other value stores null, and Rechnen then
                        // stops with its error field.
                        BT_ST_Risikoprofil? strategie = GetAnlagestrategieAusInt(efi.WertZahl());
                        AnalysePartnerDatenKunde.Risikoprofil = strategie; break;
                    }
            }
        }

        /// <summary>
        /// Decides the financing form from the raw employer, net and VWL fields, not from the
        /// structure. For example, employer 100 and net 0 with no VWL gives Arbeitgeberfinanziert,
        /// while employer 100 with net 50 gives Mischfinanziert.
        /// </summary>
        private void SetFinanzierungsform(IEnumerable<BT_ErfassungsfeldInfoApp> efis)
        {
            if (efis == null || !efis.Any())
            {
                return;
            }

            BT_Produkt produkt = GetBavProdukt();

            BT_ErfassungsfeldInfoApp nEfi = efis.FirstOrDefault(x => x.Schluessel == "Nettobeitrag");
            BT_ErfassungsfeldInfoApp vEfi = efis.FirstOrDefault(x => x.Schluessel == "VwlBeitrag");
            BT_ErfassungsfeldInfoApp aEfi = efis.FirstOrDefault(x => x.Schluessel == "AgBeitrag");

            // With no employer amount, or an amount of zero, the form is Entgeldumwandlung,
            // whatever the net and VWL fields hold.
            if (aEfi == null || (aEfi.WertDecimal() ?? 0) == 0)
            {
                produkt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Entgeldumwandlung;
                return;
            }

            // The employer pays, and neither net nor VWL holds a nonzero amount.
            if ((nEfi == null || (nEfi.WertDecimal() ?? 0) == 0) && (vEfi == null || (vEfi.WertDecimal() ?? 0) == 0))
            {
                produkt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Arbeitgeberfinanziert;
                return;
            }

            produkt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Mischfinanziert;
        }

        /// <summary>
        /// Follows the first sales product to its first product. Returns null if there is no sales
        /// product or if that product is not a BT_Product.
        /// </summary>
        private BT_Produkt GetBavProdukt()
        {
            BT_Verkaufsprodukt verkaufsprodukt = GetNeueBav().Verkaufprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                return null;
            }

            return verkaufsprodukt.Produkt.FirstOrDefault() as BT_Produkt;
        }

        /// <summary>
        /// Fills fixed tax and health-insurance defaults that the app does not ask for. The tax
        /// date and the contribution rate follow the default start date.
        /// </summary>
        private void ErgaenzeKundendaten()
        {
            var person = KundeAlsPerson;
            var vorbelegungBeginn = VorbelegungBeginn;

            person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            person.Einkommenssteuer.SetSteuerTermin(vorbelegungBeginn);

            person.SetGesetzlichKrankenVersichert(true);
            person.SetKrankenkasse("BKK 24");
            // The rate is looked up for the month and year of the default start.
            person.SetZalrorixBeitragssatz(BT_SozVers.BeitragssatzKVMitSonderbeitrag(vorbelegungBeginn.Month,
                                                                                                                                       vorbelegungBeginn.Year));
            person.SetZalrorixZusatzBeitragProzent(
                BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault);
        }

        /// <summary>
        /// Product-level defaults are set first, then the main insurance defaults.
        /// </summary>
        private void ErgaenzeProduktdaten()
        {
            var lebenProdukt = GetBavProdukt();
            SetzeProduktDaten(lebenProdukt);
            SetzeHvDaten(lebenProdukt);
        }

        private void SetzeProduktDaten(BT_Produkt lebenProdukt)
        {
            // Product start and commitment date both take the default start.
            lebenProdukt.Beginn_DateTime = VorbelegungBeginn;

            // A newly created BAV block carries only the default route. No financing form is set
            // on it here.
            if (lebenProdukt.BAV == null)
            {
                lebenProdukt.BAV = new BT_BAV { Durchfuehrungsweg = VorbelegungDurchfuehrungsweg };
            }

            lebenProdukt.BAV.Zusagedatum_DateTime = VorbelegungBeginn;

            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, lebenProdukt);

            // Every existing product contribution is switched to the default payment mode.
            foreach (var beitrag in lebenProdukt.Beitrag)
            {
                beitrag.Zahlungsweise = VorbelegungZahlweise;
            }

            lebenProdukt.GewuenschteZahlungsweise = VorbelegungZahlweise;
        }

        /// <summary>
        /// The end age is refreshed first, then the tariff is set, and then funds are set.
        /// SetzeFonds decides by hv.IstFondsgebunden() whether to add a portfolio or clear it.
        /// </summary>
        private void SetzeHvDaten(BT_Produkt lebenProdukt)
        {
            var hv = lebenProdukt.GetHauptVersicherung();

            // Null when the main insurance is not a BT_Rente. In that case only the
            // guarantee-period step is skipped.
            var rente = hv as BT_Rente;

            hv.Beginn_DateTime = VorbelegungBeginn;

            AktualisiereEndalterDerHV(hv.Endalter, lebenProdukt);

            SetzeTarif(lebenProdukt);

            SetzeFonds(hv);

            hv.GewuenschteZahlungsweise = VorbelegungZahlweise;

            hv.UeberschussverwendungNachLeistung = VorbelegungUeberschussverwendungNachLeistung;

            // Wertsteigerung Höchststand setzen
            if (AnalysePartnerDatenKunde.Risikoprofil != BT_ST_Risikoprofil.kapitalmarktorientiert)
            {
                // Applies to sicherheitsorientiert, fondsgebunden and a null profile. The
                // capital-market profile keeps its existing rate.
                hv.Hochrechnungszins = VorbelegungWertsteigerung;
            }

            if (rente != null)
            {
                rente.SetRentengarantiezeit(VorbelegungRgz);
            }

            foreach (var beitrag in hv.Beitrag)
            {
                beitrag.Zahlungsweise = VorbelegungZahlweise;
            }
        }

        /// <summary>
        /// Picks the tariff variant from the risk profile. Only sicherheitsorientiert sets a
        /// guaranteed benefit target, and the other two profiles clear it. A profile outside these
        /// cases leaves tariff and target unchanged.
        /// </summary>
        private void SetzeTarif(BT_Produkt lebenProdukt)
        {
            var hv = lebenProdukt.GetHauptVersicherung();

            switch (AnalysePartnerDatenKunde.Risikoprofil)
            {
                case BT_ST_Risikoprofil.kapitalmarktorientiert:
                    {
                        BT_TarifAuspraegungInfo.FuelleBipro(BT_TarifAuspraegungInfo.NRxx01V, lebenProdukt);
                        // Only the capital-market tariff also gets a surplus setting.
                        BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Kapitalbonus.Schluessel, hv);
                        hv.VorgabeGarantierteErlebensfallleistung = null;
                        break;
                    }


                case BT_ST_Risikoprofil.fondsgebunden:
                    {
                        BT_TarifAuspraegungInfo.FuelleBipro(BT_TarifAuspraegungInfo.NRxx61V, lebenProdukt);
                        hv.VorgabeGarantierteErlebensfallleistung = null;
                        break;
                    }


                case BT_ST_Risikoprofil.sicherheitsorientiert:
                    {
                        BT_TarifAuspraegungInfo.FuelleBipro(BT_TarifAuspraegungInfo.NFRxx70VS, lebenProdukt);
                        hv.VorgabeGarantierteErlebensfallleistung =
                            BT_ST_VorgabeGarantierteErlebensfallleistung.Rentengarantiefaktor;
                        break;
                    }
            }
        }

        /// <summary>
        /// A fund-linked main insurance gets one portfolio entry, with a depot looked up by name
        /// and a high-water mark of 80, plus a guarantee fund. Otherwise the portfolio is emptied.
        /// </summary>
        private static void SetzeFonds(BT_Elementarprodukt hv)
        {
            const int hoechststand = 80;

            if (hv.IstFondsgebunden())
            {
                // The depot number is resolved from its display name through a BT_FondsInfo
                // created with null.
                int depotnummer = new BT_FondsInfo(null).DepotName2DepotNummer("EVRIDEX Depot Wachstum");

                hv.FondsPortfolio.Add(new BT_FondsPortfolio
                {
                    Depotnummer = depotnummer,
                    Hoechststandsicherung = hoechststand
                });

                BT_GarantiefondsInfo.SetGarantieFonds(BT_GarantiefondsInfo.Dax80Garant.Fondsnummer, hv);
            }
            else
            {
                hv.FondsPortfolio.Clear();
            }
        }
        #endregion


        #region Eigentliche Berechnung
        /// <summary>
        /// An employer-financed product skips the analysis: the employer's gross contribution is
        /// copied onto the product and null is returned. Otherwise the net investment is checked,
        /// and then RechneAnalyse(false) runs.
        /// </summary>
        private IEnumerable<IBT_Meldung> BerechneAnalyse()
        {
            BT_Produkt produkt = GetBavProdukt();
            BT_GewuenschterBavVertrag gbav = GetNeueBav();

            if (produkt != null && produkt.BAV != null)
            {
                if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    BT_DMErweiterungen.SetAgBeitragEur(produkt, gbav.GetBruttoBeitragAg());
                    return null;
                }
            }

            var nettoLohninvestition = BT_DMErweiterungen.GetBeitragBavAnalyse(gbav, KundeAlsPerson);
            // A null or zero net investment is acceptable only when VwlVerwenden is set. SetWert
            // sets that flag only for a positive VWL amount, so net 0 with no VWL ends with this
            // error.
            if (!nettoLohninvestition.HasValue || nettoLohninvestition == 0)
            {
                if (!gbav.VwlVerwenden.HasValue)
                {
                    return new[] { BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null,
                    "Bitte Nettolohninvestition oder Umwandlungsbetrag der vermögenswirksamen Leistungen erfassen.")};
                }
            }

            return RechneAnalyse(false);
        }

        /// <summary>
        /// Keeps only messages of type Fehler and turns each text into an error field. The result
        /// is an empty list when there are none.
        /// </summary>
        private static List<BT_ErfassungsfeldInfoApp> GetFehlerEfis(IEnumerable<IBT_Meldung> meldungen)
        {
            var fehlerEfis = new List<BT_ErfassungsfeldInfoApp>();

            foreach (var meldung in meldungen.Where(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                fehlerEfis.Add(BT_ErfassungsfeldInfoApp.CreateFehler(meldung.Text));
            }

            return fehlerEfis;
        }


        /// <summary>
        /// Error fields take priority. Results are read only when the offer produced no error.
        /// </summary>
        private List<BT_ErfassungsfeldInfoApp> GetErgebnis(IEnumerable<IBT_Meldung> meldungen)
        {
            List<BT_ErfassungsfeldInfoApp> fehlerEfis = GetFehlerEfis(meldungen);
            if (fehlerEfis.Any())
            {
                return fehlerEfis;
            }

            return LeseErgebnisseAusBipro();
        }

        private List<BT_ErfassungsfeldInfoApp> LeseErgebnisseAusBipro()
        {
            var erg = new List<BT_ErfassungsfeldInfoApp>();

            // Hier brauchen wir den *geliehenen* Vertrag! 
            // Es kann nämlich sein, dass nur ein teilweises Angebot gemacht werden kann.
            BT_Produkt leiheProdukt = LebenProdukt;
            var hv = leiheProdukt.GetHauptVersicherung();

            // The helper works on the whole Daten structure, not only on the product.
            var ah = new BT_BavAnalyseHelper(Daten);

            decimal beitrag;
            decimal netto;
            decimal foerderung;
            decimal ersparnis;

            // For employer financing the contribution is the employer's amount, and net, subsidy
            // and saving are reported as zero.
            if (leiheProdukt.IstArbeitgeberfinanzierteBav())
            {
                beitrag = leiheProdukt.GetAgBeitrag() ?? 0;

                netto = 0m;
                foerderung = 0m;
                ersparnis = 0m;
            }
            else
            {
                beitrag = leiheProdukt.GetBruttoNettoBeitragWert() ?? 0;

                decimal foerderquote;
                // The subsidy is the return value and the net contribution comes back through the
                // out parameter. The quota out value is not used.
                foerderung = ah.GetFoerderQuote(out netto, out foerderquote);

                // The saving is the social-insurance saving plus the tax saving.
                ersparnis = ah.GetSozVersSparAn() + ah.GetSteuerSparAn();
            }

            // A missing guaranteed pension is reported as 0.
            var rente = SucheBetragDecimal(leiheProdukt, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3) ?? 0;
            // The total pension is read for the scenario returned by GetSzenario. A missing value
            // is reported as 0.
            var gesamtRente = SucheBetragDecimal(leiheProdukt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, GetSzenario()) ?? 0;

            // The app reads these fields by key, so each key string here must match what the app
            // expects.
            erg.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue("Tarifbezeichnung", hv.Bezeichnung));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("Bruttobeitrag", beitrag));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("Nettobeitrag", netto));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("Ersparnis", ersparnis));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("Foerderquote", foerderung));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("GarantierteRente", rente));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("GesamtRente", gesamtRente));
            // Net and gross-with-VWL incomes are taken for the state with the pension.
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("Nettoeinkommen", ah.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav)));
            erg.Add(BT_ErfassungsfeldInfoApp.CreateNK2("BruttoeinkommenInklVwl", ah.GetBruttoMitVwl(BT_BavAnalyseHelper.BT_VorNach.Bav)));

            return erg;
        }
        #endregion


        /// <summary>
        /// Maps 1 to 6 to the Roman tax class. Null or any other value gives null.
        /// </summary>
        private static string GetSteuerklasseAusInt(int? steuerklasse)
        {
            switch (steuerklasse)
            {
                case 1:
                    return "I";
                case 2:
                    return "II";
                case 3:
                    return "III";
                case 4:
                    return "IV";
                case 5:
                    return "V";
                case 6:
                    return "VI";
            }

            return null;
        }


        /// <summary>
        /// Maps 0 to 16 to a state name. Berlin has two entries, 2 for east and 3 for west. Null or
        /// any other value gives null.
        /// </summary>
        private static string GetBundeslandAusInt(int? bundesland)
        {
            switch (bundesland)
            {
                case 0:
                    return "Baden-Württemberg";
                case 1:
                    return "Bayern";
                case 2:
                    return "Berlin (Ost)";
                case 3:
                    return "Berlin (West)";
                case 4:
                    return "Brandenburg";
                case 5:
                    return "Bremen";
                case 6:
                    return "Hamburg";
                case 7:
                    return "Hessen";
                case 8:
                    return "Mecklenburg-Vorpommern";
                case 9:
                    return "Niedersachsen";
                case 10:
                    return "Nordrhein-Westfalen";
                case 11:
                    return "Rheinland-Pfalz";
                case 12:
                    return "Saarland";
                case 13:
                    return "Sachsen";
                case 14:
                    return "Sachsen-Anhalt";
                case 15:
                    return "Schleswig-Holstein";
                case 16:
                    return "Thüringen";
            }

            return null;
        }

        /// <summary>
        /// 1 is sicherheitsorientiert and 2 is fondsgebunden, so the codes do not follow the order
        /// of the cases in SetzeTarif.
        /// </summary>
        private static BT_ST_Risikoprofil? GetAnlagestrategieAusInt(int? strategie)
        {
            switch (strategie)
            {
                case 0:
                    return BT_ST_Risikoprofil.kapitalmarktorientiert;
                case 1:
                    return BT_ST_Risikoprofil.sicherheitsorientiert;
                case 2:
                    return BT_ST_Risikoprofil.fondsgebunden;
            }

            return null;
        }
    }
}
