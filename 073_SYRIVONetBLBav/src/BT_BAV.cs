using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Businesslogik für pickBAV
    /// </summary>
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice
    {
        private BT_Leben blLeben;
        private BT_UmwandlungKapitalRente kapitalWandler;

        /// <summary>
        /// die Businesslogik für den Bereich Leben.
        /// 
        /// Wird genutzt für bestehende Angebote und für die Rechnung im 
        /// BankenPurist -> Taa
        /// </summary>
        protected BT_Leben BlLeben
        {
            get
            {
                // wird für bestehende Angebote und im BankenPurist -> Taa genutzt
                var taa = TAA;
                if (blLeben == null && taa != null)
                    blLeben = new BT_Leben(taa) { AktuellerBenutzer = AktuellerBenutzer, DatenGetOrder = DatenGetOrder, DatenGetOffer = DatenGetOffer };
                return blLeben;
            }

            set
            {
                blLeben = value;
            }
        }


        /// <summary>
        /// Unsicher, ob das stimmt.
        /// </summary>
        /// <returns></returns>
        public List<BT_GewuenschterBavVertrag> GetAlleNeueBav()
        {
            var liste = new List<BT_GewuenschterBavVertrag>();

            // The application branch is taken only when application data exists and the runtime
            // type is not the analysis calculator. A derived class with that exact type name
            // always reads the desired contracts from the analysis partner data instead.
            if (Antrag != null && GetType().Name != "BT_AnalyseRechner")
            {
                // Da suche ich im Business-Objekt
                // nach dem was Frontend-mässig als Neuer-Vertrag geführt wird:
                // - aus einer Einladung kommt da aber immer ggf nur ein nicht leere Antragsprodukt
                // - Analysen immer ein leeres Antragsprodukt
                var lebProd = LebenProdukt;

                // A missing or blank product ID is replaced with a new GUID, which changes the
                // product itself and not only the returned contract.
                if (string.IsNullOrWhiteSpace(lebProd.ID))
                    lebProd.ID = Guid.NewGuid().ToString();

                var neuerVertrag = new BT_GewuenschterBavVertrag()
                    {
                        Verkaufprodukt = Antrag.Verkaufsprodukt,
                        VorgabeArt = BT_ST_VorgabeAnalyse.NichtBekannt,
                        AgSvErsparnisErhoehtBeitrag = false,
                    };

                var an_beitrag = BavBasis.BT_DMErweiterungen.GetANBeitrag(lebProd);

                // Only one main contribution is taken over: the employee contribution when it is
                // positive, otherwise the employer contribution when that is positive. Both are
                // never added together.
                if (an_beitrag > 0)
                {
                    neuerVertrag.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, Betrag = an_beitrag });
                }
                else
                {
                    var ag_beitrag = lebProd.GetAgBeitragEur();
                    if (ag_beitrag > 0)
                    {
                        neuerVertrag.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Betrag = ag_beitrag });
                    }
                }
                
                var vwl = lebProd.GetBavVwlAn();
                if (vwl > 0)
                {
                    neuerVertrag.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.VwlAn, Betrag = vwl });
                }

                var vwl_ag = lebProd.GetBavVwlAg();
                if (vwl_ag > 0)
                {
                    neuerVertrag.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL, Betrag = vwl_ag });
                }

                var avwl_beitrag = lebProd.GetAvwlBeitrag();
                if (avwl_beitrag > 0)
                {
                    neuerVertrag.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL, Betrag = avwl_beitrag });
                }

                // VWL use is switched on as soon as any of the three VWL parts is positive. If all
                // three are zero, the default setting of the contract stays.
                if ((vwl + vwl_ag + avwl_beitrag) > 0)
                {
                    neuerVertrag.VwlVerwenden = BT_ST_VwlVerwenden.MitVwlBruttobasiertGefoerdert;
                }


                liste.Add(neuerVertrag);
            }
            else
            {
                BT_Person vp = VP1(BavElementarProdukt());

                if (vp != null)
                {
                    // und im Analyserechner mit den schon vorhanden
                    // - aus einer Analyse/Ergänzung die erste bav, falls vorhanden
                    BT_AnalysePartnerDaten pd = vp.GetAnalysePartnerDaten();

                    if (pd != null)
                    {
                        // Only desired contracts of the pension type are returned, in their stored
                        // order. Without analysis partner data the list stays empty.
                        List<BT_GewuenschterBavVertrag> neueBav = pd.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().ToList();

                        liste.AddRange(neueBav);
                    }
                }
            }

            return liste;

        }

        public BT_GewuenschterBavVertrag GetNeueBav()
        {
            // Returns null when no desired pension contract exists.
            return GetAlleNeueBav().FirstOrDefault();
        }

        /// <summary>
        /// Im Rahmen von Ki-1999 ausführlicher getestet:
        /// Zahlungsform/Zahlweise SingleBeitrag/+TesT ohne = Bav-Single und kann
        /// nicht - auch nicht indirekt - gerechnet werden. (Auch nicht in Führungsprodukt!)
        /// </summary>
        /// <param name="_produkt"></param>
        /// <returns></returns>
        public static bool BavAnalyseErlaubt(BT_Produkt _produkt)
        {
            if (_produkt == null)
                throw new ArgumentNullException("_produkt", "interner Fehler: BavAnalyseErlaubt benötigt gültiges BiPRO-Leben-Produkt");

            // Only monthly payment is allowed. A product financed by the employer is always
            // refused, whatever its payment mode.
            var zahlweise = _produkt.GetZahlweise();
            if (zahlweise != BT_ST_Zahlungsweise.Monatlich_8 || _produkt.IstArbeitgeberfinanzierteBav())
                return false;

            return true;
        }

        // Plain-Ctoren im Ursprungsprogramm nötig,
        // aber anscheinend nicht doppelt
        public BT_BAV()
            : base()
        { }

        public BT_BAV(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        { }



        /// <summary>
        /// Der BAV-Rechner kann im Rahmen der Analysephase auch als Analyserechner laufen
        /// könnte man im Kontext der steuerlichen BU auch Berechnungen des VPL in DNP-VBU laufen lassen,
        /// wobei die BT_BAV-Instanz dann nicht alleine auftritt! Das ist aber nicht vorgesehen.
        /// </summary>
        public virtual bool IstAnalyseRechner
        {
            get
            {
                return false;
            }
        }

        public override BT_Partner VvgEmailPartner
        {
            get
            {
                // In the analysis calculator the customer is used, otherwise the insured person. A
                // null person throws here before the employer lookup.
                var p = IstAnalyseRechner ? KundeAlsPerson : VersichertePerson;
                
                // The first employer found for that partner is used, or null when there is none.
                return Daten.GetArbeitgeber(p.PartnerID).FirstOrDefault();
            }
        }


        /// <summary>
        /// wird auf dem Schnittstellenabruf gesetzt und entweder goNextpage/verwendet oder
        /// navigiert sofort auf die ngPage.
        /// </summary>
        public bool WarSchonAufAnalyse
        {
            get
            {
                // Only whether the key exists counts. The stored value is always the empty string.
                return TechnischeDaten.HatEintragMitSchluessel("WarSchonAufAnalyse");
            }

            set
            {
                if (value)
                    TechnischeDaten.SetzeWertZuSchluessel("WarSchonAufAnalyse", "");
                else
                    TechnischeDaten.LoescheEintrag("WarSchonAufAnalyse");
            }
        }


        /// <summary>
        /// Wurden im Rahmen der Beitragszahlungsdauer-Ausweitung .. dann I6-2199 ja/nein ausgewählt?
        /// 
        /// Immer eindeutig, da Vorbelegung und immer sofort beantwortet.
        /// </summary>
        public bool BeitragszahldauerGewuenscht
        {
            get
            {
                var wert = TechnischeDaten.GetWertZuSchluessel("btzd_jaNein");
                // Anything other than the exact text "True", including a missing key, reads as
                // false.
                return wert == "True";
            }

            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("btzd_jaNein", value.ToString());
            }
        }

        /// <summary>
        /// Hierüber lässt sich auf Webseiten der Kompaktrechner aufrufen 
        /// wobei bestimmte Vorbelegungen der Felder sinnvollerweise eingestellt sind.
        /// 
        /// <see cref="CBavKompakt.vorbelege"/>
        /// 
        /// Default ist der Leerstring!
        /// </summary>
        public string Kompaktvorbelegung
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("KompaktVorbelegung");
            }

            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("KompaktVorbelegung", value);
            }
        }


        /// <summary>
        /// 
        /// <see cref="TechnischeDaten"/>
        /// </summary>
        public decimal? HinterbliebenenStufe
        {
            get
            {
                var hblSt = TechnischeDaten.GetWertZuSchluessel("hblSt");
                if (!string.IsNullOrEmpty(hblSt))
                {
                    // Convert.ToDecimal uses the current culture, so the stored text must match
                    // the format written by the setter under that culture.
                    return Convert.ToDecimal(hblSt);
                }

                return null;
            }
            set
            {
                // A null value stores the empty string, and the getter turns that back into null.
                TechnischeDaten.SetzeWertZuSchluessel("hblSt", value.ToString());
            }
        }



        public bool KompaktrechnerMussVorbelegtWerden
        {
            get
            {
                // Only the exact text "False" turns this off. A missing key reads as true, so the
                // default is to fill in the defaults.
                return TechnischeDaten.GetWertZuSchluessel("kompVorbel") != "False";
            }

            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("kompVorbel", value.ToString());
            }
        }




        /// <summary>
        /// Hartkodiert... bei Änderungen nicht vergessen, dass es in Benutzerverwaltung
        /// 
        /// - erfragt und in Versicherter gemapped wird.
        /// - in Anlagen/Anhänge zu Produktübersicht/Zusammenfassung in BT_AngebotBavPages fest eingebaut ist (Berufsbeschreibung_1, Berufsbeschreibung_2))
        /// </summary>
        /// <param name="produkt"></param>
        /// <returns></returns>
        public static bool IstBerufTarifierungsrelevant(BT_Produkt produkt)
        {
            // The occupation matters for pricing only when the product covers loss of working
            // ability or death.
            if (produkt.HatArbeitskraftAbsicherung() || produkt.HatTodesfallAbsicherung())
                return true;

            return false;
        }

        public override bool AngebotOeffnen(Stream stream)
        {
            // zurücksetzen, damit er dann korrekt aufgebaut wird (sollte im Leben eigentlich...)
            BlLeben = null;

            // The steps after loading depend on the loaded data, so they must run after the base
            // call.
            var ergebnis = base.AngebotOeffnen(stream);

            // Sonderbehandlungen wie Backup-HS setzen
            if (BlLeben != null)
                BlLeben.SonderbehandlungenBeimEinladen();

            var bavProdukt = BavProdukt();

            SetModulname();
            LoescheKarenzzeit(bavProdukt);
            LoescheAbrufphase(bavProdukt);


            LoescheWarSchonAufBeratungsbogen();

            KorrigiereBeratungsbogen();

            return ergebnis;
        }


        public override bool AngebotSpeichern(Stream stream)
        {
            // Results are removed first so that the saved file never contains them.
            LoescheErgebnis();
            return base.AngebotSpeichern(stream);
        }


        /// <summary>
        /// Überschrieben, da Businesslogik-LEBEN (genutzt für die Rechnung für die
        /// Baustein-Auswahl des Kunden) aufgebaut und mit den TAA-Daten versehen wird.
        /// </summary>
        /// <param name="_stream"></param>
        /// <returns></returns>
        public override IBT_Meldung LadeDaten(Stream _stream)
        {
            IBT_Meldung ladeMeldung = base.LadeDaten(_stream);

            // ok?
            if (ladeMeldung != null)
                return ladeMeldung;

            // After loading without a message, the cached life logic is dropped so it gets rebuilt
            // from the new application data.
            blLeben = null;
            return null;
        }

        /// <summary>
        /// 
        /// <see cref="IBT_BiproWebservice.HoleBipro(bool)"/>
        /// </summary>
        /// <param name="_mitErgebnissen"></param>
        /// <returns></returns>
        public string HoleBipro(bool _mitErgebnissen)
        {
            if (_mitErgebnissen)
            {
                // und Rechnung starten
                if (IstSteuerlicheBetrachtungGewuenscht)
                {
                    // Which calculation runs depends on whether a tax view is wanted. Either one
                    // has to finish before the data is saved, so that the file contains its
                    // results.
                    RechneAnalyse(angebotRechnen: true, mitPdf: false);
                }
                else
                {
                    RechneAngebot();
                }

                // A new GUID in the file name keeps parallel exports from overwriting each other.
                // The caller gets the path to the file.
                string tmpFile = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("BiproMitErgOUT{0}.xml", Guid.NewGuid()));

                // Danach raus mit den Ergebnissen im AusgabeBipro
                Daten.Speichern(tmpFile);

                return tmpFile;
            }

            // Without results, the call is passed on to the life logic before calculation.
            return getBlLebenVorRechnung().HoleBipro(_mitErgebnissen);
        }


        /// <summary>
        /// 
        /// </summary>
        protected virtual void SetModulname()
        {
        }


        /// <summary>
        /// Legt einen neuen gewünschten Bav-Vertrag an und hängt diese an die Liste der gewünschten Verträgen dran.
        /// </summary>
        /// <param name="stufe">Kalkulations-Stufe, falls vorhanden. Sonst NULL</param>
        /// <returns>Dier neu angelegte gewüschte Rente</returns>
        protected BT_GewuenschterBavVertrag NeuerGewuenschterBavVertrag(int? stufe = null)
        {
            var _pd = AnalysePartnerDatenKunde;

            var gewVertrag = new BT_GewuenschterBavVertrag()
            {
                Stufe = stufe
            };

            // The new contract is added to the customer's analysis partner data. If those data are
            // missing, this throws.
            _pd.GewuenschterVertrag.Add(gewVertrag);

            return gewVertrag;
        }

        /// <summary>
        /// Nach einer ANALYSE wird der Rechner als ANGEBOTS-RECHNER aufgerufen.
        /// Dabei wird aus der Analyse der TAA-Teil im Business-Objekt "vorbelegt".
        /// 
        /// Die Daten der ersten INFO gehören der erste MRLG.
        /// </summary>
        protected void AntragAusAnalyse()
        {
            // This does nothing when application data already exist, so calling it more than once
            // is harmless.
            if (TAA != null)
                return;

            var _da = Analyse;

            if (_da == null)
            {
                BT_Exception be = new BT_Exception(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                           BT_ST_Meldung.Fehler_Allgemein,
                                                                                           "keine Analyse vorhanden"));
                Log4BT.Fehler(BT_LogBereich.BT, be);
                // The error is logged before it is thrown, so callers still get the exception.
                throw be;
            }

            var tAA = new BT_Antrag();

            // The desired contract and the customer are read while the data are still the
            // analysis. After the replacement below they may no longer be reachable.
            var gewVertrag = GetGewuenschterBavVertrag();
            var _kundePerson = KundeAlsPerson;

            if (_da.TechnischeAntragsdaten != null)
            {
                KopiereAntragsdaten(_da.TechnischeAntragsdaten, tAA);
            }

            tAA.Partner = _da.Partner;
            tAA.Gegenstand = _da.Gegenstand;
            tAA.ZusaetzlicheGeschaeftsvorgangDaten = _da.ZusaetzlicheGeschaeftsvorgangDaten;
            tAA.Erweiterung = _da.Erweiterung;
            // A new application always starts in the fixed-savings-amount calculation mode.
            tAA.Berechnungsmodus = BT_ST_Berechnungsmodus.FixerSparbetrag;
            tAA.Vermittler = _da.Vermittler;
            tAA.Modulname = _da.Modulname;
            tAA.Dokumentanforderung = _da.Dokumentanforderung;

            // From here on the object holds application data, and the cached life logic built on
            // the analysis is no longer valid.
            this.Daten = tAA;

            blLeben = null;

            if (gewVertrag != null)
            {
                // The products of the desired contract must be added first, because the product
                // accessed next is read from them.
                foreach (BT_Verkaufsprodukt vp in gewVertrag.Verkaufprodukt)
                {
                    Antrag.Verkaufsprodukt.Add(vp);
                }

                var lebProdukt = LebenProdukt;

                // Contribution entries whose amount and percentage are both null or zero are
                // removed, so only parts that carry a value reach the application product.
                lebProdukt.Beitrag.RemoveAll(btrg =>
                    (btrg.Betrag ?? 0m)==0 && (btrg.Prozentsatz ?? 0m) == 0
                );


                if (lebProdukt.Beginn_DateTime.HasValue && lebProdukt.BAV != null)
                {
                    // falls nicht angegeben 1. Tag des Bezugsmonats
                    if (! lebProdukt.BAV.Zusagedatum_DateTime.HasValue)
                        lebProdukt.BAV.Zusagedatum_DateTime = lebProdukt.Beginn_DateTime;

                }
                var neueBavElementarRente = BavElementarProdukt();

                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, lebProdukt);

                if (neueBavElementarRente.VersichertePerson == null && _kundePerson != null)
                {
                    neueBavElementarRente.VersichertePerson = new BT_VersichertePerson()
                        {
                            PartnerID = _kundePerson.PartnerID
                        };
                }

                if (IstAnalyseRechner)
                {
                    // In the analysis calculator the products are removed from the desired
                    // contract after they were copied, so they are not kept twice.
                    gewVertrag.Verkaufprodukt.Clear();
                }
            }
        }


        /// <summary>
        /// Im abschliessenden Beratungsverfahren öffnet der Kunde die Rechnung und klickt auf Speichern.
        /// 
        /// Da das Applikationskonzept im endlosen Wandel ist, gibt es eben nur Analyse- und offer-DMs, also Bipros.
        /// 
        /// Zuerst also aus TAA
        /// </summary>
        protected void AnalyseAusTaa()
        {
            // This does nothing without application data. It is the reverse of AntragAusAnalyse.
            if (TAA == null)
                return;

            var _analyse = new BT_Analyse();

            var gewVertrag = GetGewuenschterBavVertrag();

            // wir müssen den Partner und den Gegenstand erhalten, aber auch Daten für zB FTank
            _analyse.Partner = TAA.Partner;
            _analyse.Gegenstand = TAA.Gegenstand;
            _analyse.ZusaetzlicheGeschaeftsvorgangDaten = TAA.ZusaetzlicheGeschaeftsvorgangDaten;
            _analyse.Erweiterung = TAA.Erweiterung;
            _analyse.Vermittler = TAA.Vermittler;
            _analyse.Dokumentanforderung = TAA.Dokumentanforderung;

            if (gewVertrag != null)
            {
                // The application products move into the desired contract. Without a desired
                // contract they are not carried over into the analysis.
                gewVertrag.Verkaufprodukt.AddRange(TAA.Verkaufsprodukt);
            }

            var antrag = Antrag;

            if (antrag != null)
            {
                _analyse.TechnischeAntragsdaten = new BT_Antrag();

                KopiereAntragsdaten(antrag, _analyse.TechnischeAntragsdaten);
            }

            Daten = _analyse;

            // The data changed to the analysis, so the cached life logic has to be built again.
            blLeben = null;
        }


        /// <summary>
        /// private, da nur innerhalb BT_Bav verwendet!
        /// </summary>
        /// <param name="quelle"></param>
        /// <param name="ziel"></param>
        private static void KopiereAntragsdaten(BT_Antrag quelle, BT_Antrag ziel)
        {
            if (quelle == null)
                throw new ArgumentNullException("quelle", "interner Fehler: BAV.KopiereAntragsdaten benötigt gültige Antrags-Quell-Daten");

            if (ziel == null)
                throw new ArgumentNullException("ziel", "interner Fehler: BAV.KopiereAntragsdaten benötigt gültige Antrags-Ziel-Daten");

            ziel.Zahlungsart = quelle.Zahlungsart;
            ziel.Hauptfaelligkeit_DateTime = quelle.Hauptfaelligkeit_DateTime;
            ziel.Aktionskennzeichen = quelle.Aktionskennzeichen;
            ziel.Antragsdatum_DateTime = quelle.Antragsdatum_DateTime;
            ziel.BedingungenZurKenntnisGenommen = quelle.BedingungenZurKenntnisGenommen;
            ziel.TelefonwerbungErwuenscht = quelle.TelefonwerbungErwuenscht;
            ziel.MailwerbungErwuenscht = quelle.MailwerbungErwuenscht;
            ziel.BesondereVereinbarungen = quelle.BesondereVereinbarungen;
            ziel.AktenzeichenVM = quelle.AktenzeichenVM;
            ziel.AktenzeichenVN = quelle.AktenzeichenVN;
            ziel.EinwilligungInformationsanfrage = quelle.EinwilligungInformationsanfrage;
            ziel.VVGBeratungsverzicht = quelle.VVGBeratungsverzicht;
            ziel.AntragUnterschrieben = quelle.AntragUnterschrieben;
            ziel.ZustimmungFinanzdienstleister = quelle.ZustimmungFinanzdienstleister;
            ziel.DatenschutzerklaerungUnterschrieben = quelle.DatenschutzerklaerungUnterschrieben;
            ziel.Abschlussmodell = quelle.Abschlussmodell;
            ziel.ArtDerBeratung = quelle.ArtDerBeratung;
            ziel.BedingungUebergabeform = quelle.BedingungUebergabeform;
            ziel.Unterschriftsverfahren = quelle.Unterschriftsverfahren;
            ziel.DatenschutzerklaerungKenntnisnahme = quelle.DatenschutzerklaerungKenntnisnahme;
            ziel.Antragsart = quelle.Antragsart;
            ziel.Vertragsnummer = quelle.Vertragsnummer;
            ziel.Beitragszahler = quelle.Beitragszahler;

            // Additional entries are added to the ones already in the target, not replacing them.
            // Copying twice gives duplicates.
            foreach (var zusätzliche in  quelle.ZusaetzlicheAntragsdaten)
            {
                ziel.ZusaetzlicheAntragsdaten.Add(zusätzliche);
            }

            ziel.Erweiterung = quelle.Erweiterung;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected BT_LebenVertrag NeueBestehendeBavFuerKunde()
        {
            // Kunden-BP bzw Bp im Falle der Z-App 
            var _pd = AnalysePartnerDatenKunde;

            if (_pd == null)
                return null;

            var besteht = new BT_LebenVertrag()
            {
                BAV = new DM.Bipro.Leben.BT_BAV() { Firmennummer = " " }
            };

            _pd.BestehenderVertrag.Add(besteht);

            return besteht;
        }


        /// <summary>
        /// Bzgl. des Berufes wird die Eingabe übernommen, falls Flag gesetzt,
        /// sonst nicht(!!!).
        /// </summary>
        /// <param name="vp">versicherte Person</param>
        /// <returns></returns>
        protected bool IstAngebotMitBerufseingabe(BT_Person vp)
        {
            // The person argument is not used. Only the setting in the preset data decides, and
            // missing preset data count as false.
            return Voreinstellungsdaten != null && Voreinstellungsdaten.AngebotMitBerufseingabe == true;
        }

        /// <summary>
        /// Gesamt-Anteil vermögenswirksame Leistungen
        /// </summary>
        protected void SetVwlInProduktUndEinkommen(BT_Produkt produkt, decimal? vwlGesAnteil)
        {
            BT_Person vp = produkt.GetHauptVersicherung().GetVersichertePerson(PartnerListe);

            decimal vwlAn = produkt.GetBavVwlAn();

            // Example: a total VWL share of 40 with an employee VWL of 26 leaves 14 as the
            // employer share. If the total is not above the employee share, the employer keeps the
            // whole total and the employee share passed on becomes 0.
            if (vwlGesAnteil > vwlAn)
                vwlGesAnteil = vwlGesAnteil - vwlAn;
            else
                vwlAn = 0m;

            BavBasis.BT_DMErweiterungen.SetBavVwlAg(
                produkt,
                vwlGesAnteil
            );

            BL.SteuerRechner.BT_DMErweiterungen.SetVwl(
                vp,
                vwlGesAnteil,
                vwlAn
            );
        }

        /// <summary>
        /// Abweichend von üblichen Dynamikangabe mit Monatsbetrag <see cref="BT_ST_Dynamikart"/>
        /// ist die Dynamikart im BAV-Fall immer <see cref="BT_EnumDynamikBasis.ProgressiveDynamik_01"/>.
        /// 
        /// Also in den Konstruktionsdaten oder in den Bezugsbeginndaten ...
        /// In BiPro eindeutig genug, oder?
        /// </summary>
        /// <returns></returns>
        protected BT_EnumDynamikBasis GetDynamikArt()
        {
            // Only support funds and pension commitments use progressive dynamics. All other forms
            // use contribution-ceiling dynamics.
            if (IstUKasse || IstPensionszusage)
            {
                return BT_EnumDynamikBasis.ProgressiveDynamik_01;
            }

            return BT_EnumDynamikErweitert.BBGDynamik_50;
        }        

    }
}
