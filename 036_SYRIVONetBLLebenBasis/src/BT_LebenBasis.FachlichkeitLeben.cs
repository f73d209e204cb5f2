using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Fachlichkeit Leben

        #region Mapping

        #region Analyse
        /// <summary>
        /// Liefert die Analysepartnerdaten des Ehegatten bzw. Lebenspartners
        /// </summary>
        public BT_AnalysePartnerDaten AnalysePartnerDatenLebensEhepartner
        {
            get
            {
                if (EhegatteBzwLebenspartner == null)
                    return null;

                // Ensures an analysis data entry exists before reading it, so the getter adds one
                // to the partner's additional data on first access. Reading this property
                // therefore changes the partner.
                if (EhegatteBzwLebenspartner.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Count() < 1)
                    EhegatteBzwLebenspartner.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
                // At this point at least one analysis entry is present, added above if needed.
                return EhegatteBzwLebenspartner.GetAnalysePartnerDaten();
            }
        }
        #endregion Analyse
        #endregion Mapping

        #region API für Fachlichkeit

        /// <summary>
        /// versicherte Person zum LebenHV-Element
        /// </summary>
        public BT_Person VersichertePerson
        {
            get
            {
                // Both getter and setter work on the main insurance element only; without an
                // LebenProdukt or main element the getter returns null and the setter does
                // nothing.
                BT_Elementarprodukt elem = this.LebenElementarProduktHV;
                if (elem == null)
                    return null;

                return elem.GetVersichertePerson(this.PartnerListe);
            }
            set
            {
                BT_Elementarprodukt elem = this.LebenElementarProduktHV;
                if (elem == null)
                    return;
                // Null clears the link on the element but leaves the partner list untouched.
                if (value == null)
                {
                    elem.SetVersichertePerson((string)null);
                    return;
                }
                // es wurde ein neuer Versicherter vergeben
                if (String.IsNullOrWhiteSpace(value.PartnerID))
                {
                    // A person without an ID is treated as new: it gets a fresh GUID and is added
                    // to the partner list, so the element never refers to an ID missing from the
                    // list.
                    value.PartnerID = Guid.NewGuid().ToString();
                    this.PartnerListe.Add(value);
                }
                else  // Versicherter vorhanden, Check: in der PartnerList vorhanden?
                    if (!this.PartnerListe.Any(x => x.PartnerID == value.PartnerID))
                    this.PartnerListe.Add(value);
                // The element stores only the partner ID; the person object itself lives in
                // PartnerListe.
                elem.SetVersichertePerson(value.PartnerID);
            }
        }

        /// <summary>
        /// Mitversicherte Person zum LebenHV-Element
        /// </summary>
        public BT_Person MitVersichertePerson
        {
            get
            {
                BT_Elementarprodukt elem = this.LebenElementarProduktHV;
                if (elem == null)
                    return null;

                return elem.GetMitVersichertePerson(this.PartnerListe);
            }
            set
            {
                // Same rules as VersichertePerson, applied to the co-insured reference of the main
                // element.
                BT_Elementarprodukt elem = this.LebenElementarProduktHV;
                if (elem == null)
                    return;
                if (value == null)
                {
                    elem.SetMitVersichertePerson((string)null);
                    return;
                }
                // es wurde ein neuer Versicherter vergeben
                if (String.IsNullOrWhiteSpace(value.PartnerID))
                {
                    // A new co-insured person gets a GUID and is added, so the stored ID can
                    // always be resolved via PartnerListe.
                    value.PartnerID = Guid.NewGuid().ToString();
                    this.PartnerListe.Add(value);
                }
                else  // Versicherter vorhanden, Check: in der PartnerList vorhanden?
                    if (!this.PartnerListe.Any(x => x.PartnerID == value.PartnerID))
                    this.PartnerListe.Add(value);
                elem.SetMitVersichertePerson(value.PartnerID);
            }
        }

        /// <summary>
        /// Eintrittsalter anhand von Geburtstag und Beratungsdatum oder Beginndatum 
        /// (für Grundfähigkeits-Selektion) anhand von Geburtstag und Versicherungsbeginn
        /// </summary>
        public int EintrittsalterVp(BT_Produkt _lebenProdukt)
        {
            // Unlike most getters here this method throws when product or insured person is
            // missing, because no age can be computed.
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "EintrittsalterVp benötigt gültiges BiPRO-Leben-Produkt");
            BT_Person versichertePerson = _lebenProdukt.GetVersichertePersonHV(PartnerListe);
            if (versichertePerson == null)
                throw new ArgumentNullException("EintrittsalterVp benötigt gültige versicherte Person");
            return BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, versichertePerson);
        }
        #region Basis-Properties

        /// <summary>
        /// Das Verkaufsprodukt
        /// </summary>
        public BT_Verkaufsprodukt VerkaufsProdukt
        {
            get
            {
                if (TAA != null)
                    return TAA.Verkaufsprodukt.FirstOrDefault();
                else
                    return null;
            }
        }
        /// <summary>
        /// Das Leben-Produkt (Tarif)
        /// </summary>
        public BT_Produkt LebenProdukt
        {
            get
            {
                if (TAA != null)
                    return TAA.GetErstesLebenProdukt();
                else
                    return null;
            }
        }
        /// <summary>
        /// Das zweite Leben-Produkt (Tarif) falls LebenProdukt vorh. nur bei Wechsel BU->Basis-Rente
        /// </summary>
        public BT_Produkt LebenProduktMitZweiterHV
        {
            get
            {
                if (TAA != null)
                {
                    // Products of Sparte 42 and 43 are skipped; a second product exists only if
                    // more than one remains, and then the last one is taken.
                    List<BT_Produkt> prodList = TAA.GetLebenProdukte().Where(
                        _prod => (_prod.Sparte != BT_ST_Sparte.Number42  && _prod.Sparte != BT_ST_Sparte.Number43)).ToList();
                    if (prodList.Count > 1)
                        return prodList.Last();
                }
                return null;
            }
        }
        /// <summary>
        /// Die Hauptversicherung
        /// </summary>
        public BT_Elementarprodukt LebenElementarProduktHV
        {
            get
            {
                BT_Produkt prod = LebenProdukt;
                if (prod != null)
                    return prod.GetHauptVersicherung();
                else
                    return null;
            }
        }
        /// <summary>
        /// Die zweite Hauptversicherung (für Wechsel BU->BasisRente)
        /// </summary>
        public BT_Elementarprodukt LebenElementarproduktZweiteHV
        {
            get
            {
                BT_Produkt prod = LebenProduktMitZweiterHV;
                if (prod != null)
                    return prod.GetHauptVersicherung();
                else
                    return null;
            }
        }
        /// <summary>
        /// Wert-Modul des <see cref="LebenProdukt"/> 
        /// </summary>
        public BT_Produkt KompassProdukt
        {
            get
            {
                if (TAA != null)
                {
                    // Selects the product whose ID matches the desired Kompass product; null when
                    // none matches.
                    List<BT_Produkt> prodList = TAA.GetLebenProdukte();
                    if (prodList != null)
                        return prodList.FirstOrDefault(_x => _x.ID == TAA.GewuenschtesKompassProdukt);
                }
                return null;
            }
        }
        #endregion Basis-Properties

        #region Fondsanlage

        /// <summary>
        /// Die Fondsanlage im HauptversicherungsElement des Leben-Produkts 
        /// (BZV oder Kompass)
        /// </summary>
        public BT_Fondsanlage Fondsanlage
        {
            get
            {
                BT_Produkt produkt = LebenProdukt;
                if (produkt != null)
                    return produkt.GetFondsanlage();
                else
                    return null;
            }
        }
        #endregion Fondsanlage

        #region KomfortBuz


        /// <summary>
        /// Den des Produkts "Komfort-BUZ" der Berater-Anwendung gibt es nur max. 1 mal
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> KomfortBuz
        {
            get
            {
                // Throws if LebenProdukt is null, because the cast result is dereferenced without
                // a check. Returns an empty list when no supplementary KomfortBU element exists.
                return LebenProdukt.Elementarprodukt.Cast<BT_Elementarprodukt>().Where(ele => ele is BT_ArbeitskraftAbsicherung && ele.IstHauptversicherung == false && (ele as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU).Select(ele => ele as BT_ArbeitskraftAbsicherung).ToList();
            }
        }

        #endregion KomfortBuz

        #region VorgabeBerechnungArt

        public BT_VorgabeBerechnung VorgabeBerechnung
        {
            get
            {
                 // Throws if LebenProdukt is null; returns null when no VorgabeBerechnung entry
                 // exists.
                 return LebenProdukt.VorgabeBerechnung.FirstOrDefault();
            }
        }
        public string VorgabeArt
        {
            get
            {
                return BT_VorgabeArtInfo.VorgabeArtSchluessel(this.LebenProdukt);
            }
        }
        public string VorgabeArtText
        {
            get
            {
                return BT_VorgabeArtInfo.VorgabeArtText(this.LebenProdukt);
            }
        }
        public BT_EnumVorgabeBerechnungBasis VorgabeBerechnungArt
        {
            // Both accessors throw when VorgabeBerechnung is null, since it is dereferenced
            // unchecked.
            get { return VorgabeBerechnung.ArtID; }

            set { VorgabeBerechnung.ArtID = value; }
        }
        #endregion VorgabeBerechnungArt

        #region Fondsanlage

        /// <summary>
        /// Das InvestmentanlagePortfolio im HauptversicherungsElement des Leben-Produkts 
        /// impliziert, dass es mind. 1 Fonds in der Fondsauswahl gibt (sonst wäre es null).
        /// </summary>
        public static BT_FondsPortfolio GetFondsAuswahl(BT_Elementarprodukt _elementarProdukt)
        {
            // Throws when the element is null; the result is null when there is no investment
            // portfolio.
            return _elementarProdukt.GetInvestmentanlagePortfolio();
        }
        /// <summary>
        /// Die Anzahl der (Nicht-Garantie) Fonds wird ermittelt von: 
        /// Depotfonds bei Profi-Auswahl (falls nicht HinFonds vorh.) oder 
        /// Nichtgpantiefonds. Der 2. Parameter: Garantiefonds werden mitgezählt,
        /// falls true, bei false nur die Nichtgarantiefonds.
        /// </summary>
        /// <param name="_elementarProdukt"></param>
        /// <param name="_mitGarantieFonds">default: false</param>
        /// <returns></returns>
        public static int AnzahlFondsImDepot(BT_Elementarprodukt _elementarProdukt, bool _mitGarantieFonds = false)
        {
            // An empty portfolio list always gives 0.
            if (_elementarProdukt.FondsPortfolio.Any())
            {
                BT_PadInfo padInfo = new BT_PadInfo(_elementarProdukt);
                // With a PAD present the profi-selection depot count is returned and
                // _mitGarantieFonds has no effect.
                if (padInfo.Pad != null)
                {
                    return padInfo.AnzahlProfiAuswahlDepotFonds;
                }
                else
                {
                    BT_FondsPortfolio fondsPortfolio = _elementarProdukt.GetInvestmentanlagePortfolio();
                    if (fondsPortfolio != null)
                    {
                        // Entries without a fund number are never counted; guarantee funds count
                        // only when _mitGarantieFonds is true.
                        if (_mitGarantieFonds)
                            return fondsPortfolio.FondsAnteil.Count(fonds => fonds.Fondsnummer != null); // inkl. Garantiefonds
                        else
                            return fondsPortfolio.FondsAnteil.Count(fonds => fonds.Fondsnummer != null && fonds.Garantiefonds != true); // Nichtgarantiefonds
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// GDV-Wert: Investmentanlage  im HauptversicherungsElement des Leben-Produkts; 
        /// Nummer des Grundinvestmentdepot
        /// </summary>
        public static int? GetInvestmentanlage(BT_Elementarprodukt _elementarProdukt)
        {
            // Returns the depot number of the investment portfolio, or null without one.
            BT_FondsPortfolio fondsPortfolio = _elementarProdukt.GetInvestmentanlagePortfolio();
            if (fondsPortfolio != null)
                return fondsPortfolio.Depotnummer;
            else
                return null;
        }


        #endregion Fondsanlage
        #region für BPErhöhung:
        /// <summary>
        /// Liefert gültiges Zieldatum eines Rabatts BP oder null
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public DateTime? BpDynamikAblauf(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Returns null for every missing input instead of throwing; callers must handle a null
            // date.
            if (_lebenProdukt == null)
                return null;
            BT_Elementarprodukt elemProd = _lebenProdukt.GetHauptVersicherung();
            if (elemProd == null)
                return null;

            BT_ArbeitskraftAbsicherung bpElem = _lebenProdukt.GetBeitragsbefreiungBp(_person);
            if (bpElem == null)
                return null;

            // Without a BP end age or BP expiry there is nothing to derive, so the method returns
            // null rather than a date.
            if (bpElem.Endalter == null) // die Eigenschaften ab Endalter zu: Bereich für SV!
                return null;

            if (bpElem.Ablauf_DateTime == null)
                return null; 

            // The HV expiry is the base for the result, so a missing HV expiry also yields null.
            var hvAblauften = elemProd.Ablauf_DateTime;
            if (hvAblauften == null) 
                return null;

            // das maximale Endalter für die BP (l. 4026ff):
            // dieses wird als Obergrenze für die Dynanisierung des Endalters _und_ des daraus 
            // abgleiteten Ablaufdatums für beide berücksichtigt

            int maxEndalterBp;
            int maxBuzNormal = BT_VersichertBisAlterBuz.GetMaxBuzEndalter(_lebenProdukt, AktuellerBenutzer);
            // The BP end age is capped twice: by the normal BUZ maximum and by one year below the
            // BP element's own end age. Example: BUZ max 67, BP end age 65 gives 64.
            maxEndalterBp = Math.Min(maxBuzNormal, bpElem.Endalter.Value - 1); // 4026ff

            // Erhöhung des max. BP-Endalter wegen Dynamisierung:
            BT_DynamikEndalterHV bpDynEndalter = new BT_DynamikEndalterHV(_lebenProdukt, this.TarifBegrenzungen, this.AktuellerBenutzer, PartnerListe, this.GetModul(TAA));
            // The dynamic end age can only lower the cap, never raise it; when the combined
            // maximum is null the cap from the previous step stays.
            int? maxBpDynEndalter = bpDynEndalter.MaxWertKombiniert;
            if (maxBpDynEndalter.HasValue)
                maxEndalterBp = Math.Min(maxEndalterBp, maxBpDynEndalter.Value);  // 4046ff

            // das HV-Endalter liefert die Differenz:
            int? deltaHvZuBpAlter = elemProd.Endalter - maxEndalterBp;

            // The BP expiry is derived from the HV expiry by moving it back by the gap between HV
            // end age and BP cap. Example: HV ends at age 67 on a given date, cap 64, so the
            // result is that date minus 3 years. If the HV end age is null the delta is null and
            // the HV expiry is returned unchanged.
            if (deltaHvZuBpAlter.HasValue)
                hvAblauften = hvAblauften.Value.AddYears(-deltaHvZuBpAlter.Value);

            return hvAblauften;
        }
        #endregion BPErhöhung


        #region VertragFuerPartnerVorhanden

        /// <summary>
        /// Ist true, wenn es einen weiteren Vertrag für den Ehepartner, bzw. Lebenspartner gibt
        /// </summary>
        public bool VertragFuerPartnerVorhanden
        {
            get
            {
                // True only if TAA exists and has at least one further TAA; the first one is used
                // as partner contract.
                if (TAA != null && TAA.WeitereTAAs.Count > 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Zweiter TAA mit Inhalten des Vertrags für den Ehepartner, bzw. Lebenspartner, 
        /// 
        /// </summary>
        public BT_TAA VertragFuerPartner
        {
            get
            {
                if (TAA != null && TAA.WeitereTAAs.Count > 0)
                    return TAA.WeitereTAAs.FirstOrDefault();
                else
                    return null;
            }
        }
        #endregion VertragFuerPartnerVorhanden

        #region BeginnEndeVersicherung
        /// <summary>
        /// Ermittelt den Versicherungsbeginn/Rentenbeginn zum Leistungsalter 
        /// </summary>
        public static DateTime BeginnLeistung(BT_Produkt _prod)
        {
            if (_prod == null)
                throw new ArgumentNullException("_prod", "interner Fehler: BT_LebenBasis.RentenBeginn benötigt gültiges BiPRO-Leben-Produkt");
            BT_Elementarprodukt elemProdHV = _prod.GetHauptVersicherung();
            // Without an HV expiry the result is DateTime's default value, not null; callers
            // cannot tell this from a real date. A missing HV element throws.
            DateTime retBeginn = new DateTime();
            if (elemProdHV.Ablauf_DateTime.HasValue)
                retBeginn = elemProdHV.Ablauf_DateTime.Value;
            return retBeginn;
        }
        #endregion BeginnEndeVersicherung

        #region Versorgungsrente

        /// <summary>
        /// Versorgungsrente-Stufen von 50 - 100 UND anderen 
        /// </summary>
        public string Stufe(BT_Produkt _lebenProdukt)
        {
            string result = null;

            if (_lebenProdukt == null) return result;
            BT_Elementarprodukt elemProd = _lebenProdukt.GetHauptVersicherung(); // alle Produkte mit HV-Element

            if (elemProd == null) return result;
            // A level is only sought for basis pension, bAV or products with a survivor pension,
            // and is then only set if a survivor pension exists.
            if (_lebenProdukt.IstBasisRente() || _lebenProdukt.IstBav() || elemProd.HatHinterbliebenenrente())
            {
                if (elemProd.HatHinterbliebenenrente())
                {
                    BT_Rente rente = elemProd as BT_Rente;
                    // A directly given value with VorgabeArt 0 takes precedence over the technical
                    // key "hblSt".
                    if (rente != null && /* Besonderheiten für Basisrentenformular!*/
                        rente.Hinterbliebenenversorgung != null && 
                        rente.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Number0 &&
                        rente.Hinterbliebenenversorgung.VorgabeWert != null)
                    {
                        result = rente.Hinterbliebenenversorgung.VorgabeWert.Value.ToString();
                    }
                    else
                    {
                        // Falls back to the stored key value; result stays null if the key or its
                        // value is missing.
                        BT_SchluesselWert schluesselWert = TechnischeDaten.SchluesselWert.FirstOrDefault(x => x.Schluessel == "hblSt");
                        if (schluesselWert != null && schluesselWert.Wert != null)
                        {
                            result = schluesselWert.Wert;
                        }
                    }
                }
            }
            return result;
        }
        #endregion Versorgungsrente
        #region Pflegerente
        // wird auch bei BP-Berechnung benötigt:
        public static DateTime? GetPflegeRenteFolgebeitragBeginn(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return null;
            var pflegeAbsicherung = _lebenProdukt.GetPflegeAbsicherungHV();
            if (pflegeAbsicherung != null)
            {
                // Only the first follow-up premium counts; without it or its collection period the
                // result is null.
                var folgeBeitrag = pflegeAbsicherung.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Folgebeitrag);
                if (folgeBeitrag != null && folgeBeitrag.Erhebung != null)
                    return folgeBeitrag.Erhebung.Von_DateTime;
            }
            return null;
        }
        #endregion Pflegerente

        #region Karenzzeit

        public int? GetKarenzzeit(BT_Produkt _lebenProdukt) 
        {
            // A null product gives null instead of an error.
            if (_lebenProdukt == null)
                return null;
            return BT_PflegeRenteKarenzzeitInfo.Create(_lebenProdukt);
        }

        #endregion Karenzzeit

        #region UeberschussVerwendung bei Bestandcheck, KST-Beratung bzw. GDV-Antrag
        /// <summary>
        /// Default: '0' (null)
        /// </summary>
        /// <param name="_elProd"></param>
        /// <returns></returns>
        public char UeberschussVerwendungNachLeistungKurz(BT_Elementarprodukt _elProd)
        {
            // Unmapped or missing values fall back to '0'.
            if (_elProd != null && _elProd.UeberschussverwendungNachLeistung != null)
            {
                if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                    return 'H';
                else if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                    return 'I';
                else if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                    return 'R';
            }
            return '0';
        }

        public string UeberschussVerwendungNachLeistungAsString( BT_Elementarprodukt _elProd)
        {
            if (_elProd != null && _elProd.UeberschussverwendungNachLeistung != null)
            {
                if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                    return "Dynamische Überschussrente";
                else if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                    return "Teildynamische Bonusrente";
                else if (_elProd.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    // For an immediate annuity with a known guarantee fund the text names the fund
                    // and its depot number, padded to six digits, e.g. 1234 becomes 001234.
                    if (_elProd.IstSofortbeginnendeRente())
                    {
                        // hier Info-Class für Garantie-Fonds holen, damit die folgende Zeile geändert werden kann (Guiltext)
                        BT_GarantiefondsInfo fondsInfo = BT_GarantiefondsInfo.Create(_elProd);
                        if (fondsInfo != null &&  fondsInfo.Fondsnummer != null)
                            return string.Format("Die Investmentanlage erfolgt im {0} (Depotnr. {1})", fondsInfo.GuiText, fondsInfo.Fondsnummer.Value.ToString("000000")); // Bug 2032
                    }
                    return "Investmentorientierte Rente";
                }
            }
            // An empty string, not null, is returned when no text applies.
            return "";
        }

        public BT_EnumUeberschussverwendungBasis UeberschussVerwendungVorLeistung( BT_Elementarprodukt _elProd)
        {
            // Throws when _elProd is null.
            if (_elProd.UeberschussverwendungVorLeistung != null)
                return _elProd.UeberschussverwendungVorLeistung;
            else
                return null;
        }

        public string UeberschussVerwendungVorLeistungAsString( BT_Produkt _lebenProdukt, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null)
        {
            // die Bezeichnung des angewählten Fonds liefert entweder der Fondsnummernservice 
            // oder das DAVIG-Produkt: FondsBezeichnung() prüft, ob beide Datenquellen vorhanden sind und stellt sicher, 
            // dass in die Fusszeile nur die korrekte Fondsbezeichnung befüllt wird (bzw. wird die Fondsnummer angezeigt, falls DAVIG-Produkt und FNS fehlen).
            string fondsBezeichnung = FondsBezeichnung(_lebenProdukt, _elProd, _fondsInfo);
            if (_elProd.UeberschussverwendungVorLeistung != null) // bisher: Todesfall-Entscheidung.
            {
                /* Falls Sicherungskonzept ausgewählt wurde, ist Tod Garantiefonds str. 
                * In dieses Feld sollte "Garantiefonds (ISIN)" in z. B.Spalte 129 Satz Todesfall eingetragen werden: 
                * z. B. Garantiefonds GNI 2012; danach: Weitere Überschussverwendung: Investmentanlage (die freie 
                * Fondsanlage war zuvor nur als Todesfall-Garantiefonds bekannt. Die Weitere Überschussverwendung 
                * wird bei Abschluss ja immer als Investmentanlage vereinbart.
                * Daher kann das ISIN-Feld entfallen.
                */
                if (_elProd.HatSicherungskonzept())
                {
                    // hier Info-Class für Garantie-Fonds holen, damit die folgende Zeile geändert werden kann (Drucktext)
                    BT_GarantiefondsInfo fondsInfo = BT_GarantiefondsInfo.Create(_elProd);
                    if (fondsInfo != null)
                        return string.Format("Garantiefonds {0}. Die freie Fondsanlage erfolgt im {1}", fondsInfo.Drucktext, fondsBezeichnung);
                }
                return UeberschussVerwendungVorLeistungFuerFusszeile(_lebenProdukt, _elProd, _fondsInfo);
            }
            else if (_elProd.IstKonzeptTarif()) // Zusatz für ES20
            {
                return "Schlussbonus";
            }
            else
                return "";
        }
        #endregion UeberschussVerwendung bei Bestandcheck
        
        #endregion API für Fachlichkeit

        #endregion Fachlichkeit Leben
    }
}
