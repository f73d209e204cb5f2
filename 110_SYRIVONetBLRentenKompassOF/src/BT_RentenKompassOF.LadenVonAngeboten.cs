/*
 * Connects the pension compass analysis to three separate pension calculators (private, basis and
 * allowance pension) and to a general life calculator. Input field values are routed by key to the
 * calculator that owns them. The calculator properties rebuild themselves lazily whenever the
 * product they hold no longer matches the current product. Screen output for the person and demand
 * tabs is built here. The product tab and most print paths go through the calculator returned by
 * BlLebenOF. After printing, the calculated product is written back into the sales product and
 * into every desired contract that references it. Opening an offer also removes tax-funded entries
 * from the basis pension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.RentenKompassOF
{
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        #region Formelle Parameter

        /// <summary>
        /// Returns the current value of an input field by asking the calculator responsible for its
        /// key. The four allowance keys go to ZulagenRechner and the four basis keys go to
        /// BasisRechner. Every other key falls back to PrivatRechner. Throws ArgumentNullException
        /// when no field info is passed.
        /// </summary>
        public object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _efi)
        {
            if(_efi == null)
            {
                throw new ArgumentNullException("GetWertTarifauswahl benötigt EFI");
            }

            switch(_efi.Schluessel)
            {
                case "VersicherungsbeginnRentenkompassZulagenRente":
                case "ProduktlinieZulage":
                case "Rentengarantiezeit":
                case "DynamikEndalterKompassZulagen":
                    // The guarantee period is shown once for all three products, so a value is
                    // returned only when the three calculators agree. For example, 10, 10 and 5
                    // years yields null, while 10, 10 and 10 yields the allowance calculator's 10.
                    if(_efi.Schluessel == "Rentengarantiezeit")
                    {
                        // Reading each property may first recreate that calculator if its product
                        // differs from the current one. Each calculator is then asked with its own
                        // product.
                        int? wertPrivRente = (int?)PrivatRechner.GetWertVersicherungsschutz(_efi, PrivatRechner.LebenProdukt);
                        int? wertBasisRente = (int?)BasisRechner.GetWertVersicherungsschutz(_efi, BasisRechner.LebenProdukt);
                        int? wertZulagenRente = (int?)ZulagenRechner.GetWertVersicherungsschutz(_efi, ZulagenRechner.LebenProdukt);

                        // These are nullable comparisons, where two nulls count as equal. Three
                        // unset values therefore fall through to the allowance calculator rather
                        // than returning null here.
                        if(!(wertPrivRente == wertBasisRente && wertBasisRente == wertZulagenRente))
                        {
                            return null;
                        }
                    }
                    return ZulagenRechner.GetWertVersicherungsschutz(_efi, GetZulagenProdukt());

                case "ProduktlinieBasis":
                case "TodesfallschutzBasis":
                case "TodesfallschutzBasisRente":
                case "DynamikEndalterKompassBasis":
                    return BasisRechner.GetWertVersicherungsschutz(_efi, GetBasisProdukt());

                default:
                    return PrivatRechner.GetWertVersicherungsschutz(_efi, GetPrivatProdukt());
            }
        }
        /// <summary>
        /// Walks the customer's desired contracts in order and returns the amount of the first
        /// contribution found. Contracts without a contribution are skipped. Returns null when none
        /// has one, including when the list is empty.
        /// </summary>
        private decimal? GetVorgabewertNettobeitrag()
        {
            foreach(BT_GewuenschterVertrag gewuenschterVertrag in AnalysePartnerDatenKunde.GewuenschterVertrag)
            {
                BT_Beitrag erwarteterBeitrag = gewuenschterVertrag.Beitrag.FirstOrDefault();
                if(erwarteterBeitrag != null)
                {
                    return erwarteterBeitrag.Betrag;
                }
            }
            return null;
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Builds an instance without a prior analysis. It starts from an empty analysis, applies
        /// the defaults and records that the compass was not opened from an analysis. The
        /// calculators are not created here; the properties create them on first access.
        /// </summary>
        public BT_RentenKompassOF()
            : base()
        {
            Daten = new BT_Analyse();
            Vorbelegungen();
            kommeAusAnalyse = false;
        }

        /// <summary>
        /// Builds on an existing analysis. The three pension calculators are created before the
        /// defaults are applied, and the flag records the analysis origin.
        /// </summary>
        public BT_RentenKompassOF(BT_Analyse _analyse)
            : base(_analyse)
        {
            LegeRentenRechnerAn();
            Vorbelegungen();
            kommeAusAnalyse = true;
        }

        #endregion

        #region Attribute

        /// <summary>
        /// Returns the general life calculator used for the product tab and for printing. Without
        /// an application, it is created once from a newly built application and reused afterwards.
        /// With an application, it is rebuilt on every access: a specialised calculator is chosen
        /// when all life products share one pension type, and the general one is used for mixed
        /// products.
        /// </summary>
        public BT_LebenOF BlLebenOF
        {
            get
            {
                if(Antrag == null)
                {
                    if(blLebenOF == null)
                    {
                        BT_TAA taa = LegeAntragAn();
                        blLebenOF = new BT_LebenOF(taa);
                    }
                }
                else if(Antrag.GetLebenProdukte().All(x => x.IstPrivateRente()))
                {
                    // All returns true for an empty sequence, so an application with no life
                    // products takes this private-pension branch.
                    blLebenOF = new BT_PrivateRenteRechner(Antrag);
                }
                else if(Antrag.GetLebenProdukte().All(x => x.IstBasisRente()))
                {
                    blLebenOF = new BT_BasisRenteRechner(Antrag);
                }
                else if(Antrag.GetLebenProdukte().All(x => x.IstZulagenRente()))
                {
                    blLebenOF = new BT_ZulagenRenteRechner(Antrag);
                }
                else
                {
                    blLebenOF = new BT_LebenOF(Antrag);
                }
                // These assignments run on every access, including when a cached calculator is
                // reused, so the calculator always picks up the current user, tax analysis, module
                // name, extension and cloud settings.
                blLebenOF.AktuellerBenutzer = AktuellerBenutzer;
                blLebenOF.AnalyseDaten.SteuerlicheAnalyse = AnalyseDaten.SteuerlicheAnalyse;
                blLebenOF.IstRentenkompass = true;
                blLebenOF.Daten.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
                blLebenOF.Daten.Erweiterung = Daten.Erweiterung;

                // Einstellungen vom Benutzer holen
                blLebenOF.Programmeinstellung.CloudAntragUebermittelnJN = Programmeinstellung.CloudAntragUebermittelnJN;
                blLebenOF.Programmeinstellung.HinweisCloudAntragAnzeigenJN = Programmeinstellung.HinweisCloudAntragAnzeigenJN;

                return blLebenOF;
            }
        }

        #region Voreinstellungen

        /// <summary>
        /// Liste aller von der Anwendung gesetzten Werte aus der Historisierung.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> VoreinstellungenEfiListe
        {
            get
            {
                // Created lazily as an empty list. The getter never returns null; assigning null
                // through the setter just makes the next read create a fresh empty list.
                if(voreinstellungenEfiListe == null)
                {
                    voreinstellungenEfiListe = new BT_List<BT_ErfassungsfeldInfo>();
                }
                return voreinstellungenEfiListe;
            }
            set { voreinstellungenEfiListe = value; }
        }

        #endregion

        #region Rechneranbindung

        /// <summary>
        /// Die Consumerkomponente für den Rechner der privaten Rente.
        /// </summary>
        public BT_PrivateRenteRechner PrivatRechner
        {
            get
            {
                // Recreated on first access and also whenever the held product no longer matches
                // the current private product from GetPrivatProdukt. Callers therefore always work
                // against the product currently in the analysis.
                if(privatRechner == null || privatRechner.LebenProdukt != GetPrivatProdukt())
                {
                    LegePrivatRechnerAn();
                }
                return privatRechner;
            }
        }

        /// <summary>
        /// Die Consumerkomponente für den Rechner der Zulagen-Rente.
        /// </summary>
        public BT_ZulagenRenteRechner ZulagenRechner
        {
            get
            {
                // Same rebuild rule as PrivatRechner, compared against the current allowance
                // product.
                if(zulagenRechner == null || zulagenRechner.LebenProdukt != GetZulagenProdukt())
                {
                    LegeZulagenRechnerAn();
                }
                return zulagenRechner;
            }
        }

        /// <summary>
        /// Die Consumerkomponente für den Rechner der Basis-Rente (Rürup)
        /// </summary>
        public BT_BasisRenteRechner BasisRechner
        {
            get
            {
                // Same rebuild rule as PrivatRechner, compared against the current basis product.
                if(basisRechner == null || basisRechner.LebenProdukt != GetBasisProdukt())
                {
                    LegeBasisRechnerAn();
                }
                return basisRechner;
            }
        }

        #endregion

        #region Produktauswahl

        /// <summary>
        /// Liefert TRUE, wenn der Benutzer ein Produkt ausgewählt hat.
        /// Das ist immer, wenn es sich um keinen Start der Anwendung handelt, 
        /// ohne dass eine Analyse unserer selbst gestartet wird.
        /// </summary>
        public bool HatBenutzerProduktGewaehlt
        {
            // A choice counts as made whenever the stored value is neither null nor empty. Setting
            // true has no effect; setting false deletes the stored entry from the technical data.
            get { return !string.IsNullOrEmpty(Produktauswahl); }
            set
            {
                if(!value)
                {
                    TechnischeDaten.LoescheEintrag("GruppeProduktauswahl");
                }
            }
        }

        /// <summary>
        /// Liefert das aktuell gewählte Produkt des Benutzers zurück.
        /// Im Falle das der Benutzer keins gewählt hat, wird null zurück geliefert.
        /// </summary>
        public string Produktauswahl
        {
            // The choice lives in the technical data under the key GruppeProduktauswahl.
            // HatBenutzerProduktGewaehlt reads and deletes that same key.
            get { return TechnischeDaten.GetWertZuSchluessel("GruppeProduktauswahl"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("GruppeProduktauswahl", value); }
        }

        #endregion

        #endregion

        #region Laden von Angeboten

        /// <summary>
        /// Opens the offer through the base implementation. Only when that succeeds are tax-funded
        /// entries removed from the basis pension. The base result is returned unchanged.
        /// </summary>
        public override bool AngebotOeffnen(System.IO.Stream _fs)
        {
            bool result = base.AngebotOeffnen(_fs);
            if(result)
            {
                EntferneSteuerfinanziertInBasisrente();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Baut die Ausgabe-EFIs für die Tabs.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // For a civil servant whose employment data lacks pay data for old age, that data is
            // computed first, before any tab output is built.
            BT_Person kunde = KundeAlsPerson;
            if(kunde.IstBeamter() && kunde.Berufstaetigkeit != null && kunde.Berufstaetigkeit.BesoldungsdatenImAlter == null)
            {
                BT_BrainForceRechner brainForce = new BT_BrainForceRechner(Daten);
                brainForce.RufeBrainForceAuf(kunde, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }

            // The person tab yields no output objects, only messages. For civil servants, the
            // part-time years are checked and any resulting message becomes a field info.
            if(_tabSchluessel == "Personen")
            {
                List<BT_ErfassungsfeldInfo> meldungEFIs = new List<BT_ErfassungsfeldInfo>();
                if(kunde.IstBeamter())
                {
                    IBT_Meldung meldung = BT_Teilzeitverwaltung.PruefeTeilzeitJahre(kunde);
                    if(meldung != null)
                    {
                        meldungEFIs.Add(BT_BasisOF.Meldung2Efi(meldung));
                    }
                }
                return (new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), meldungEFIs));
            }

            if(_tabSchluessel == "Bedarf")
            {
                // The demand tab first recalculates the provision and the inflation-adjusted
                // desired age, then builds its output from the updated analysis.
                BT_Versorgungsanalyse versorgungsanalyse = new BT_Versorgungsanalyse(Daten);
                versorgungsanalyse.BerechneVersorgung(null, true);
                versorgungsanalyse.BerechneWunschAlterMitInflation(KundeAlsPerson);

                List<BT_AusgabeObjekt> ergebnisListe = new List<BT_AusgabeObjekt>();
                ergebnisListe.AddRange(ErzeugeAusgabeTabBedarf());

                return (new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ergebnisListe, new List<BT_ErfassungsfeldInfo>()));
            }

            // Any other key, including null, is handled as the product tab. ErzeugeDruckausgabe
            // relies on this when it passes null.
            return RechneTabProdukt();
        }

        /// <summary>
        /// Ruft die OrderFrame-Funktion des Rechners auf.
        /// Dabei wird die Analyse angepasst und hinterher wieder gesetzt.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdfPfad, string _tabSchluessel = null)
        {
            // The demand tab is printed as an analysis. When an application exists, a new analysis
            // is assembled from its partners, additional process data and module name. Otherwise
            // the object's own analysis is used directly.
            if(_tabSchluessel == "Bedarf")
            {
                BT_Analyse analyse;
                if(TAA != null)
                {
                    analyse = new BT_Analyse();
                    analyse.Partner = TAA.Partner;
                    analyse.ZusaetzlicheGeschaeftsvorgangDaten = TAA.ZusaetzlicheGeschaeftsvorgangDaten;
                    analyse.Modulname = TAA.Modulname;
                }
                else
                {
                    analyse = Analyse;
                }
                // The current document requests are copied, then the list is cleared and refilled
                // with the provision-analysis pages only. The finally block puts the copy back.
                BT_List<BT_Dokumentanforderung> originalAnforderung = new BT_List<BT_Dokumentanforderung>();
                originalAnforderung.AddRange(analyse.Dokumentanforderung);
                IEnumerable<IBT_Meldung> _meldungsListe;
                try
                {
                    analyse.Dokumentanforderung.Clear();

                    BT_SeitenAuswahlInfo.Versorgungsanalyse.AktualisiereDokAnforderungen(analyse, true);

                    Modul modul = GetModul(null);
                    _meldungsListe = DruckeAnalyse(analyse, _zielPdfPfad, modul);
                }
                finally
                {
                    // This restores the original requests after printing, also when DruckeAnalyse
                    // throws.
                    analyse.Dokumentanforderung = originalAnforderung;
                }

                return BT_BasisOF.MeldungInEfi(_meldungsListe);
            }

            // For other tabs, when the current product has fewer than five history entries, the
            // product tab is computed first. The calculated flag is reset beforehand so that the
            // calculation actually runs.
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt altesProdukt = LebenProdukt;
            if(altesProdukt != null && altesProdukt.Verlauf.Count < 5)
            {
                HatAktuellGerechnet = false;
                ErzeugeBildschirmausgabe(null);
            }
            // BlLebenOF may hand back a newly built calculator. The product it holds after
            // printing can therefore be a different object from altesProdukt, which is why both
            // are kept.
            BT_LebenOF rechner = BlLebenOF;

            IEnumerable<BT_ErfassungsfeldInfo> ergebnisListe = rechner.ErzeugeDruckausgabe(_zielPdfPfad, _tabSchluessel);

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt newProdukt = rechner.LebenProdukt;
            // The old product is swapped for the calculator's product in the sales product, so the
            // analysis keeps the printed state.
            VerkaufsProdukt.Produkt.Remove(altesProdukt);
            VerkaufsProdukt.Produkt.Add(newProdukt);

            // Every sales product of the desired contracts that contains a product with the new
            // product's ID has its product list replaced. The new list holds only the new product,
            // so other entries in that list are dropped.
            foreach(BT_GewuenschterVertrag gewuenschterVertrag in AnalysePartnerDatenKunde.GewuenschterVertrag)
            {
                foreach(BT_Verkaufsprodukt vp in gewuenschterVertrag.Verkaufprodukt)
                {
                    bool isPrivateRenteEnthalten = false;
                    foreach(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt p in vp.Produkt)
                    {
                        if(p.ID == newProdukt.ID)
                        {
                            isPrivateRenteEnthalten = true;
                            break;
                        }
                    }

                    if(isPrivateRenteEnthalten)
                    {
                        vp.Produkt = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt> { newProdukt };
                    }
                }
            }

            return ergebnisListe;
        }

        /// <summary>
        /// Ruft die OrderFrame-Funktion des Rechners auf.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPdfPfad)
        {
            // Delegates to the calculator from BlLebenOF, which is rebuilt on this access when an
            // application exists.
            return BlLebenOF.ErzeugeZentatorDruckausgabe(_zielPdfPfad);
        }

        /// <summary>
        /// Ruft die OrderFrame-Funktion des Rechners auf.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string _zielPDF)
        {
            // Delegates to the calculator from BlLebenOF, like the Zentator print above.
            return BlLebenOF.ErzeugeZentatorFuerIS2Druckausgabe(_zielPDF);
        }

        /// <summary>
        /// Ruft die VVG-Druckausgabe des Rechners auf.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string _zielPDF, string _tabSchluessel = null, string _button = null)
        {
            // Delegates to the calculator from BlLebenOF, passing the tab key and button through
            // unchanged.
            return BlLebenOF.ErzeugeVvgDruckausgabe(_zielPDF, _tabSchluessel, _button);
        }

        /// <summary>
        /// Handles PDF buttons. Fund info buttons are printed by a temporary general calculator
        /// whose sales product is chosen by the field's parent group: private, basis or allowance
        /// surplus.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            if(_efi.Schluessel == "FondsAnlageIn" || _efi.Schluessel == "GarantieFonds" || _efi.Schluessel == "Portfolioart")
            {
                BT_ErfassungsfeldInfo elternInfo = _efi.ElternInfo;
                // Without a parent group the product cannot be determined. A message is returned
                // instead, and the collected messages are cleared.
                if(elternInfo == null)
                {
                    IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Erfolg, null, "Das Produkt, zu dem die FondsInfo ausgegeben werden soll, kann nicht bestimmt werden.");
                    List<BT_ErfassungsfeldInfo> result = BT_BasisOF.MeldungInEfi(new[] { meldung });

                    Meldungen.Clear();
                    return result;
                }

                // Temporäre Rechneranbindung instanzieren.
                BT_LebenOF rechner = new BT_LebenOF(LegeAntragAn());

                // The parent group's key selects which sales product is placed on the temporary
                // application before printing. Any unknown key returns a message rather than a
                // PDF.
                switch(elternInfo.Schluessel)
                {
                    case "GruppeUeberschussPrivat":
                        rechner.TAA.Verkaufsprodukt = GetPrivatVerkaufsprodukt();
                        return rechner.ErzeugeAusgabePDFButton(_efi, _zielPDF);

                    case "GruppeUeberschussBasis":
                        rechner.TAA.Verkaufsprodukt = GetBasisVerkaufsprodukt();
                        return rechner.ErzeugeAusgabePDFButton(_efi, _zielPDF);

                    case "GruppeUeberschussZulage":
                        rechner.TAA.Verkaufsprodukt = GetZulagenVerkaufsprodukt();
                        return rechner.ErzeugeAusgabePDFButton(_efi, _zielPDF);

                    default:
                        IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Erfolg, null, "Fehler beim Erstellen des PDF-Dokuments (unerwarteter Schlüssel der ElternInfo).");
                        List<BT_ErfassungsfeldInfo> result = BT_BasisOF.MeldungInEfi(new[] { meldung });

                        Meldungen.Clear();
                        return result;
                }
            }

            // These two buttons are printed by a temporary calculator on a newly built
            // application, without choosing a sales product first.
            if(_efi.Schluessel == "BannerSelteNo" || _efi.Schluessel == "HinweistextVVGBrennInformationen")
            {
                // Temporäre Rechneranbindung instanzieren.
                BT_TAA taa = LegeAntragAn();
                BT_LebenOF rechner = new BT_LebenOF(taa);

                return rechner.ErzeugeAusgabePDFButton(_efi, _zielPDF);
            }

            // Every other key gets a fixed message that the function is not yet available, and
            // earlier collected messages are discarded.
            Meldungen.Clear();
            IBT_Meldung standardMeldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Erfolg, null, "Diese Funktionalität ist derzeit noch nicht verfügbar.");
            return new[] { BT_BasisOF.Meldung2Efi(standardMeldung) };
        }


        /// <summary>
        /// Erzeugt einen BiPRO-TAA-String ohne Ergebnisbausteine.
        /// </summary>
        /// <returns>Der serialisierte TAA String.</returns>
        public string HoleBiPROohneErgebnisse(string _tempPfad)
        {
            // Result blocks are removed from all three calculators' applications before the file
            // is written. Reading each property may first recreate a calculator whose product has
            // changed.
            LoescheTAAErgebnis(PrivatRechner.TAA);
            LoescheTAAErgebnis(BasisRechner.TAA);
            LoescheTAAErgebnis(ZulagenRechner.TAA);
            return SchreibeBiproDatei(_tempPfad, "BiPRO_Ohne_Ergebnisse");
        }

        /// <summary>
        /// Erzeugt einen BiPRO-TAA-String mit Ergebnisbausteinen.
        /// </summary>
        /// <returns>Der serialisierte TAA String.</returns>
        public string HoleBiPROMitErgebnissen(string _tempPfad)
        {
            // All three products are calculated first, so the written file contains their results.
            BerechneProdukte(PrivatRechner, BasisRechner, ZulagenRechner);
            return SchreibeBiproDatei(_tempPfad, "BiPRO_Mit_Ergebnissen");
        }

        #region Rechner-Antrag

        /// <summary>
        /// Legt die benötigten Rechner der Renten an.
        /// </summary>
        private void LegeRentenRechnerAn()
        {
            // Creates only the calculators that are still missing. Existing calculators are kept
            // here even when their product has changed; the properties handle that check.
            if(privatRechner == null)
            {
                LegePrivatRechnerAn();
            }

            if(basisRechner == null)
            {
                LegeBasisRechnerAn();
            }

            if(zulagenRechner == null)
            {
                LegeZulagenRechnerAn();
            }
        }

        /// <summary>
        /// Legt den Rechner für die private Rente an.
        /// </summary>
        private void LegePrivatRechnerAn()
        {
            // When the application already is a private pension, the calculator wraps it directly.
            // Otherwise the calculator is built from the analysis: from its existing private sales
            // product if one exists, or else from a factory default.
            if(IstAntragFuerPrivatRente())
            {
                privatRechner = new BT_PrivateRenteRechner(Antrag);
            }
            else
            {
                // Hole Kunden aus der Analyse, erzeuge Antrag und das VP der Rente
                BT_Person kunde = KundeAlsPerson;
                BT_List<BT_Verkaufsprodukt> renteVkp = GetPrivatVerkaufsprodukt();

                // Antrag aufbauen falls wir Analyse von Vorpaketen haben
                if(renteVkp != null)
                {
                    // Erstelle Antrag mit Produkt und Kunden aus Analyse.
                    BT_TAA taa = new BT_Antrag
                                     {
                                         Partner = Daten.Partnerliste() as BT_List<BT_Partner>,
                                         Verkaufsprodukt = renteVkp
                                     };
                    // The analysis customer becomes the policyholder of the newly built
                    // application.
                    taa.SetVersicherungsNehmer(kunde);
                    privatRechner = new BT_PrivateRenteRechner(taa);
                }
                else
                {
                    // Wir haben keine, also initialisieren, austauschen und bereits hinzugefügten Vertrag löschen.
                    privatRechner = BT_LebenFactory.CreatePrivateRente();
                    TauscheVp(privatRechner);
                    AddVerkaufsprodukt(privatRechner.TAA.Verkaufsprodukt);
                }
            }

            // Runs on every path, so each newly created private calculator is flagged as a pension
            // compass and carries the current user, module name and extension.
            privatRechner.IstRentenkompass = true;
            privatRechner.AktuellerBenutzer = AktuellerBenutzer;
            privatRechner.Daten.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
            privatRechner.Daten.Erweiterung = Daten.Erweiterung;
        }

        #endregion
    }
}
