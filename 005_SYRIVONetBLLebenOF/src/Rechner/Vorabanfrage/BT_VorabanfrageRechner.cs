/*
 * Supplies the input fields and their current values for a compact calculator screen that handles
 * a preliminary life-insurance enquiry. It extends BT_LebenOF. The "Rechner" tab builds its field
 * tree, and each GetWert method resolves one field's value from its Schluessel, reading the
 * person, the Antrag, the TAA product list or the selection state held in Produktauswahl,
 * ArtDerBearbeitung and ProduktauswahlGDAnfrage. The Obj variants take untyped input, check its
 * type and pass it to the typed overloads. The constructor resets that selection state and gives
 * the enquiry an identifier. In several getters null means "not answered yet", which is different
 * from false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.LebenOF.Rechner;
using System.Xml.Serialization;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        /// <summary>
        /// Maps each preliminary-enquiry product value to a string; it is filled by
        /// setzeProduktzuordnung, the last step of the constructor.
        /// </summary>
        private Dictionary<BT_LebenBasis.BT_EnumProdukteVorabanfrage, string> produktzuordnung;


        #region overrides
        /// <summary>
        /// Gleiche Funktionalität wie GetTabErfassungsfelder, liefert aber ein vollständiges Schnittstellenobjeke
        /// </summary>
        /// <param name="_tabSchluessel"></param>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                // Only the "Rechner" tab produces content; any other key falls through to an empty
                // BT_ErfassungsfeldInfo, so callers never receive null.
                switch (_tabSchluessel)
                {
                    case "Rechner":
                        return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Kompakt", Uid = "Kompakt", KindInfos = GetKompaktErfassungsfelder(_pruefen) };
                }
            }
            catch (Exception e)
            {
                // Any failure while the compact fields are built is wrapped in a BT_Exception
                // under the BERECHNUNG log area, with the original exception kept as the inner
                // one.
                throw new BT_Exception(this.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BERECHNUNG, e), e);
            }
            return new BT_ErfassungsfeldInfo();
        }

      

        protected override object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }
            if (_person == null)
            {
                return null;
            }
            // Only surname and first name are answered here, from Name and Vorname; every other
            // key is resolved by the base class.
            switch (_erfassungInfo.Schluessel)
            {
                case "Nachname":
                    return _person.Name;
                case "Vorname":
                    return _person.Vorname;
                default:
                    return base.GetWertPerson(_erfassungInfo, _person);
            }
        }
        #endregion overrides

        #region fields
        private BT_ErfassungsfeldInfo<string> efiGeschlecht;
        #endregion

        #region function_get
        /// <summary>
        /// Methode holt den Wert der Produktauswahl vier Einstellung
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_produktauswahl"></param>
        /// <returns></returns>
        public object GetWertProduktauswahlObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produktauswahl)
        {
            // Only string input is forwarded; any other type, including null, yields null.
            if (_produktauswahl is string)
            {
                String ProduktAuswahlSelected = (String)_produktauswahl;
                return GetWertProduktauswahl(_erfassungsfeldInfo, ProduktAuswahlSelected);
            }
            return null;
        }
        /// <summary>
        /// Methode holt den Wert der Auswahlfeldes "Art der Voranfrag"
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_auswahl"></param>
        /// <returns></returns>
        public object GetWertAuswahlVoranfrageObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _auswahl)
        {   
            if (_auswahl is string)
            {
                return GetWertAuswahlVoranfrage(_erfassungsfeldInfo, _auswahl as string);
            }
            return null;
        }
        /// <summary>
        /// Methode holt den Wert der Artauswahl vier Einstellung
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_auswahl"></param>
        /// <returns></returns>
        public object GetWertAuswahlVoranfrage(BT_ErfassungsfeldInfo _erfassungsfeldInfo, string _auswahl)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_auswahl == null)
            {
                return null;
            }

            // The value comes from the current ArtDerBearbeitung, not from _auswahl, which is only
            // checked for null; the Schluessel of the first option whose Wert matches is returned,
            // or null if none matches.
            var auswahl = AuswahlArtBearbeitung().FirstOrDefault(_a => _a.Wert == this.ArtDerBearbeitung);
            if (auswahl != null)
            {
                return auswahl.Schluessel;
            }
            return null;
        }
        /// <summary>
        /// Methode holt den Wert der Produktauswahl
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_produktauswahl"></param>
        /// <returns></returns>
        public object GetWertProduktauswahl(BT_ErfassungsfeldInfo _erfassungsfeldInfo, string _produktauswahl)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_produktauswahl == null)
            {
                return null;
            }
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Produktauswahl":

                        // Takes the Pruefergebnis of the first BT_Antragspruefung among the
                        // additional application data; the list of products that may be offered
                        // depends on that result.
                        BT_Pruefergebnis produkttyp = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault().Pruefergebnis;
                        List<BT_LebenBasis.BT_EnumProdukteVorabanfrage> auswahl = ListeFuerAngebotserstellung(produkttyp);
                        // Returns the position of the current Produktauswahl in that list as a
                        // string, comparing by enum name; for example, a match on the third entry
                        // returns "2". Without a match the loop ends at break and the method
                        // returns null.
                        for (int i = 0; i < auswahl.Count; i++)
                        {
                            BT_LebenBasis.BT_EnumProdukteVorabanfrage auswahler = auswahl[i];
                            if(auswahler.ToString() == this.Produktauswahl)
                            {
                                return i.ToString();
                            }
                        }
                    break;

                case "GDAnfrage":

                    BT_ErfassungsfeldInfo<string> erfGdAnfrage = _erfassungsfeldInfo as BT_ErfassungsfeldInfo<string>;
                    for (int i = 0; i < erfGdAnfrage.AuswahlListe.Count; i++)
                    {
                       
                        // Indices 0 and 1 are returned as they are, and every later index is
                        // shifted down by one. For example, i = 3 returns "2", and both i = 1 and
                        // i = 2 return "1".
                        if(erfGdAnfrage.AuswahlListe[i].Wert == ProduktauswahlGDAnfrage)
                        {
                            if(i > 1)
                            {
                                return (i - 1).ToString();
                            }
                            return i.ToString();
                        }
                    }

                    break;

            }
            return null;
        }

        /// <summary>
        /// Methode holt den Wert das Versicherungsschutzfeldes
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_lebenProduktListe"></param>
        /// <returns></returns>
        public object getWertVersicherungsschutzObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _lebenProduktListe)
        {
            // A product list goes to the list overload in this class, and a single product goes to
            // the base implementation; any other input gives null.
            if(_lebenProduktListe is List<BT_Produkt>)
            {
                List<BT_Produkt> BT_ProduktListe = _lebenProduktListe as List<BT_Produkt>;
                return GetWertVersicherungsschutz(_erfassungsfeldInfo, BT_ProduktListe);
            }
            if(_lebenProduktListe is BT_Produkt)
            {
                return base.GetWertVersicherungsschutz(_erfassungsfeldInfo, _lebenProduktListe as BT_Produkt);
            }
            return null;
        }
        /// <summary>
        /// Methode holt den Wert des Antrags
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_antrag"></param>
        /// <returns></returns>
        public object getWertAntragObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _antrag)
        {
            BT_Antrag antrag = _antrag as BT_Antrag;
            // Null input passes through, and the typed overload then returns null. A non-null
            // object that is not a BT_Antrag is logged under BERECHNUNG and thrown.
            if (_antrag != null && antrag == null)
            {
                BT_Exception exception = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertantrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.BERECHNUNG, exception, "getWertantrag benötigt BT_Antrag");
                throw exception;
            }
            return getWertAntrag(_erfassungsfeldInfo, antrag);
        }
        /// <summary>
        /// Methode holt den Wert des Antrags
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_antrag"></param>
        /// <returns></returns>
        public object getWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Antrag _antrag)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }
            if (_antrag == null)
            {
                return null;
            }
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "EMailVermittler":
                    // If the Antrag has no intermediary yet, an empty BT_Vermittler is added to
                    // it, so this getter can change the application.
                    BT_Vermittler vermittler = _antrag.Vermittler.FirstOrDefault();
                    if (vermittler == null)
                    {
                        vermittler = new BT_Vermittler();
                        _antrag.Vermittler.Add(vermittler);
                    }
           
                    // Looks up the intermediary's partner by PartnerID and takes its first
                    // communication entry of type EMailPrivat_51.
                    BT_Kommunikationsverbindung mailFuerVermittler = this.GetPartner(vermittler.PartnerID).Kommunikationsverbindung
                        .Where(_k => _k.ArtID == BT_ST_Kommunikationstyp.EMailPrivat_51).FirstOrDefault();
                    if (mailFuerVermittler != null)
                    {
                        return mailFuerVermittler.Kommunikationsadresse;
                    }
                    // Without such an e-mail entry the method falls through and returns null.
                    break;
                case "UnterlagensEinwilligung":
                        return _antrag.EinwilligungSpeicherungDateiupload;
            }
            return null;
        }
        /// <summary>
        /// Methode holt den Wert des Versicherungsschutzes
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_lebenProduktListe"></param>
        /// <returns></returns>
        public object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, List<BT_Produkt> _lebenProduktListe)
        {
            // The key decides which kind of cover is checked. The product list is then read from
            // TAA.GetLebenProdukte(), which replaces the list that was passed in.
            String objekt = _erfassungInfo.Schluessel;
            _lebenProduktListe = TAA.GetLebenProdukte();
            // Most cases follow one pattern. If no product has the cover and WarSchonAufProdukt is
            // false, null marks the field as unanswered; otherwise a boolean is returned. For
            // example, with no term-life element, null is returned before the product step and
            // false after it.
            switch (objekt)
            {
                case "Berufsunfaehigkeitsversicherung":
                    // Returning null requires that no product has work-ability protection at all.
                    // Otherwise the result is true only if such a product also has an SBU element.
                    if(!_lebenProduktListe.Any(_produkt => _produkt.HatArbeitskraftAbsicherung()))
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.HatArbeitskraftAbsicherung() &&
                        _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_e => _e.IstSbu()).Any());
                case "Krankentagegeldversicherung":
                    // Sick-pay cover can only apply next to a work-ability product with an SBU
                    // element, so without one the answer is false, never null. With one, the
                    // answer follows TAA.HatKranken().
                    if(!_lebenProduktListe.Any(_produkt => _produkt.HatArbeitskraftAbsicherung() &&
                        _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_e => _e.IstSbu()).Any()))
                    {
                        return false;
                    }
                    if(!TAA.HatKranken())
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return TAA.HatKranken();
                case "Ernstfallschutz" :
                    // The presence check looks at product level, but true also needs an elementary
                    // product that is itself NES.
                    if(!_lebenProduktListe.Any(_produkt => _produkt.IstNES()))
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.IstNES() &&
                        _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_e => _e.IstNES()).Any());
                case "Risikoversicherung":
                    // Term-life cover is present if any elementary product is a
                    // BT_TodesfallAbsicherung; the same test decides both the null case and the
                    // result.
                    if(!_lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e is BT_TodesfallAbsicherung).Any()))
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e is BT_TodesfallAbsicherung).Any());
                case "Kapitalversicherung":
                    // Same scheme as for term life, applied to BT_KapitalbildendeVersicherung
                    // elements.
                    if(!_lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e is BT_KapitalbildendeVersicherung).Any()))
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e is BT_KapitalbildendeVersicherung).Any());
                case "Pflegeversicherung":
                    // Care insurance is always reported as not chosen, whatever products exist.
                    return false;
                case "Handwerkerschutz" :
                    // The presence check uses IstSgu. The returned value instead needs a
                    // work-ability element that carries both the NichtZumBeruf and the Unfall
                    // attributes, so the two tests can give different answers.
                    if(!_lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e is BT_ArbeitskraftAbsicherung && _e.IstSgu()).Any()))
                    {
                        if(!WarSchonAufProdukt)
                        {
                            return null;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e =>_e is BT_ArbeitskraftAbsicherung && 
                    (_e as BT_ArbeitskraftAbsicherung).Produktattribut.Contains(BT_ST_Produktattribut.NichtZumBeruf) && 
                    (_e as BT_ArbeitskraftAbsicherung).Produktattribut.Contains(BT_ST_Produktattribut.Unfall)).Any());
                case "KinderVersorgeversicherung" :
                    if(!_lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                        Where(_e => _e.IstJuniorSchutzBriefOhneVersorger()).Any()))
                    {
                        // Unlike the other cases, the unanswered state here yields false, not
                        // null.
                        if(!WarSchonAufProdukt)
                        {
                            return false;
                        }
                    }
                    return _lebenProduktListe.Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().
                    Where(_e => _e.IstJuniorSchutzBriefOhneVersorger()).Any());
            }
            // Keys that are not handled above yield false.
            return false;
        }
        #endregion

        
        #region funcitons
        

        /// <summary>
        /// Methode setzt die Produktzuordnung.
        /// </summary>
        public BT_VorabanfrageRechner()
        {
            // The module name is set first. The identifier step runs only when TAA is available
            // and is skipped when TAA is null.
            this.SetModulName();
            if (this.TAA != null)
            {
                if (string.IsNullOrEmpty(this.TAA.Vorabanfrage))
                {
                    // A new GUID string becomes the enquiry identifier only when none is set yet;
                    // an existing identifier is kept.
                    this.TAA.Vorabanfrage = Guid.NewGuid().ToString(); 
                }
            }
            this.PruefergebnisLoeschen = true;
            this.Produktauswahl = "";
            // The edit mode defaults to the Wert of the first option, so AuswahlArtBearbeitung
            // must return at least one entry.
            this.ArtDerBearbeitung = AuswahlArtBearbeitung()[0].Wert;
            this.ProduktauswahlGDAnfrage = "";
            this.CompassMeldungsText = "";
            this.LoeschenNichtMoeglich = false;
            // The product mapping is built last, after all selection fields have been reset.
            this.setzeProduktzuordnung();
        }
        #endregion funcitons
    }
}
