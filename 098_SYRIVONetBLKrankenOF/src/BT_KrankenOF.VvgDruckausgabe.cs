/*
 * Produces the print output of the health insurance screen controller: customer calculator offers
 * and applications, Zentator/IS2 applications, VVG documents and additional forms as PDFs. It also
 * sorts an individual page selection, caches per-partner insurability and keeps flags in
 * TechnischeDaten. Each print path empties Daten.Dokumentanforderung, lets a selection setter
 * refill it, and calls Drucke or DruckeMitMeldungen with a target file. It then checks the
 * returned messages for the kinds Fehler or Forderung. Most paths return null on success and
 * otherwise turn the messages into BT_ErfassungsfeldInfo entries via MeldungInEfi, then clear
 * Meldungen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Oberflaechensteuerung für das kranken Produkt für den BT_KrankenBearbeiten.
    /// Hier wird nur auf dieser Flaeche relevanter Code ausgeführt.
    /// (Ansonsten sollte hier wenig aber nur flaechenspezifischer Code stehen)
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Oberflächenlogik


        #region Kundenrechner

        /// <summary>
        /// kundenrechner Angebot/Antrag drucken
        /// </summary>
        /// <param name="_zielPDF">Dateiname des Pdfs.</param>
        /// <param name="_vvgPDF">Dateiname (inkl. Pfad) des VVG-PDFs, oder "", wenn kein VVG-PDF erzeugt werden soll.</param>
        /// <returns></returns>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeKundenrechnerDruckausgabe(string _zielPDF, string _vvgPDF = "")
        {
            // Printing only starts when no error messages are pending; otherwise control falls
            // through to the signature error built below.
            if (!this.FehlerMeldungen.Any())
            {
                // The request list is emptied before a selection setter fills it, so documents
                // from an earlier print are not printed again.
                Daten.BeratungsbogenJN = false;
                Daten.Dokumentanforderung.Clear();
                // VvgButtonGedrueckt decides whether the main PDF gets the VVG page selection or
                // the PC application output.
                if (this.VvgButtonGedrueckt)
                    this.SetzeKundenrechnerSeitenauswahlVVG();
                else
                    this.SetzeAusgabePcAntrag();
                List<IBT_Meldung> druckMeldungen = Drucke(_zielPDF).ToList();
                // Only Fehler and Forderung count as failure; null entries and other message kinds
                // are ignored, so warnings alone still let printing go on.
                if (!druckMeldungen.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
                {
                    // The empty default for _vvgPDF skips the second PDF. When it runs,
                    // druckMeldungen is replaced by that run's messages, so null is returned only
                    // if the VVG run is also free of errors.
                    if (!string.IsNullOrEmpty(_vvgPDF))
                    {
                        Daten.Dokumentanforderung.Clear();
                        this.SetzeKundenrechnerSeitenauswahlVVG();
                        druckMeldungen = Drucke(_vvgPDF).ToList();
                    }
                    if (!druckMeldungen.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
                    {
                        return null;
                    }
                }
                else if (!string.IsNullOrEmpty(_vvgPDF))
                {
                    Daten.Dokumentanforderung.Clear();
                    this.SetzeKundenrechnerSeitenauswahlVVG();
                    druckMeldungen.AddRange(Drucke(_vvgPDF));
                }
                
				// Any failure ends here; Meldungen is cleared after conversion so the same
				// messages are not reported again on the next call.
				var erg = BT_BasisOF.MeldungInEfi(druckMeldungen);
                Meldungen.Clear();
                return erg;
            }

            // Pending errors produce one signature error, whose resource text is formatted with an
            // empty argument, and it is returned together with all other collected messages.
            var fehler = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.AngemeldetAlsAnderenAlsLetzter,
                string.Format(SYRIVO.Net.BL.Basis.Properties.Resource.FehlerUnterschreiben, ""));
            this.MeldungHinzufuegen(fehler);
            var efis = BT_BasisOF.MeldungInEfi(this.Meldungen);
            Meldungen.Clear();
            return efis;
        }
        #endregion

        /// <summary>
        /// Resets the encrypted offer and runs a risk check, then prints the application with a
        /// Zentator signature on a Windows pad, returning null on success or the error fields.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string _zielPDF)
        {
            // Runs before the error check, so the reset happens even when printing is later
            // refused.
            BT_BasisOF.AngebotVerschluesselnFuerAntragUndAbschlussZuruecksetzen(this.Antrag);
            if (!this.FehlerMeldungen.Any())
            {
                var antragLogik = new AntragKrankenOF.BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);

                try
                {
                    // Exceptions from the risk check are swallowed so that the print still
                    // proceeds; its effects on Daten are whatever the check left behind.
                    antragLogik.RisikoPruefung(true, AktuellerBenutzer, false, false, true, false, false);
                }
                catch (Exception)
                {
                }

                // The request list is cleared before SetzeAusgabePcAntrag fills it with the
                // application pages.
                Daten.Dokumentanforderung.Clear();
                this.SetzeAusgabePcAntrag();
                this.SetUnterschriftsverfahrenZentator();
                // Set after the signature procedure, so the pad type ends up fixed no matter what
                // SetUnterschriftsverfahrenZentator chose.
                Antrag.ElektronischeUnterschriftArt = BT_ST_ElektronischeUnterschriftArt.PadWindows;
                var druckMeldungen = Drucke(_zielPDF).ToList();
                                
                // On success, the second risk check runs with different flags; any exception it
                // throws is ignored and null is returned either way.
                if (!druckMeldungen.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
                {
                    // Ansonsten kann später die Risikoprüfung zum Fehlermelden nicht mehr erneut durchgeführt werden
                    try
                    {
                        antragLogik.RisikoPruefung(false, AktuellerBenutzer, false, false, false, false, false);
                    }
                    catch (Exception)
                    {
                    }
                    return null;
                }

                // A failed print returns its messages as fields, leaving the second risk check
                // unrun.
                var erg = BT_BasisOF.MeldungInEfi(druckMeldungen);
                Meldungen.Clear();
                return erg;
            }

            var fehler = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.AngemeldetAlsAnderenAlsLetzter,
                string.Format(SYRIVO.Net.BL.Basis.Properties.Resource.FehlerUnterschreiben, ""));
            this.MeldungHinzufuegen(fehler);
            var efis = BT_BasisOF.MeldungInEfi(this.Meldungen);
            Meldungen.Clear();
            return efis;
        }

        #region IBT_Druck

        /// <summary>
        /// VVG Druckausgabe
        /// </summary>
        /// <returns>Erfassungsfelder</returns>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string _zielPDF, string _tabSchluessel = null, string _button = null)
        {
            // Dokumentenauswahl is a string compared with enum names via ToString, so a value that
            // matches no name clears the request list and adds nothing.
            var umfangAusgabe = this.Daten.Dokumentenauswahl;


            if (!string.IsNullOrEmpty(umfangAusgabe))
            {
                Daten.Dokumentanforderung.Clear();

                // This first test is not part of the else chain below, but a single value can
                // match only one name, so exactly one branch applies; VvgAngebot, VvgAntrag and
                // VvgAntragsdokumentKrankenschein all request just the offer entry.
                if (umfangAusgabe == BT_Enumerationen.BT_UmfangAusgabe.VvgAngebot.ToString())
                    SetSeitenAuswahlEintrag("Angebot", true, false);

                if (umfangAusgabe == BT_Enumerationen.BT_UmfangAusgabe.VvgAntrag.ToString())
                    SetSeitenAuswahlEintrag("Angebot", true, false);
                else if (umfangAusgabe == BT_Enumerationen.BT_UmfangAusgabe.Vvg.ToString())
                    SetzeVollständigeSeitenauswahl();
                else if (umfangAusgabe == BT_Enumerationen.BT_UmfangAusgabe.VvgAntragsdokumentKrankenschein.ToString())
                    SetSeitenAuswahlEintrag("Angebot", true, false);
                else if (umfangAusgabe == BT_Enumerationen.BT_UmfangAusgabe.VvgAntragZentator.ToString())
                    SetzeAusgabeFuerAntrag();
            }
            else
            {
                // Without a selection, glasses insurance delegates to the overridable
                // SetzeDokumentanforderungen, while the customer calculator prints at once and
                // returns here.
                if (TAA.IstBrilleVersicherung())
                {
                    SetzeDokumentanforderungen(_button);
                }
                else if (TAA.IstKundenrechner())
                {
                    Daten.Dokumentanforderung.Clear();

                    SetzeKundenrechnerSeitenauswahlVVG();
                    var druckMeldungen = Drucke(_zielPDF).ToList();
                    if (druckMeldungen.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
                    {
                        var rueckgabe = BT_BasisOF.MeldungInEfi(druckMeldungen);
                        Meldungen.Clear();
                        return rueckgabe;
                    }
                    // Success on this path yields an empty list, not null as on the other paths.
                    return new BT_List<BT_ErfassungsfeldInfo>();
                }
            }

			// Checked after the selection was set up, so pending errors stop the print and are
			// returned as fields.
			if (this.FehlerMeldungen.Any())
			{
				var rueckgabe = BT_BasisOF.MeldungInEfi(this.FehlerMeldungen);
				Meldungen.Clear();
				return rueckgabe;
			}

           
            // Load
            bool load = _tabSchluessel == "Abschluss" || _tabSchluessel == "Antrag";
			// Die Drucke GUI dreht durch wenn sie an den Efi nicht erwartet wird!
	        var druckMeldungenVvg = ErzeugeVvgDruckausgabeMitMeldungen(_zielPDF, load, _button).ToList();
	        // The flag load is true only for the tabs "Abschluss" and "Antrag"; on success the
	        // method returns null, otherwise the failing messages as fields.
	        if (druckMeldungenVvg.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
				{
                    var rueckgabe = BT_BasisOF.MeldungInEfi(druckMeldungenVvg);
					Meldungen.Clear();
					return rueckgabe;
				}
				return null;
		}

        /// <summary>
        /// Hook for the glasses insurance case of ErzeugeVvgDruckausgabe; it does nothing in this
        /// class.
        /// </summary>
        public virtual void SetzeDokumentanforderungen(string _button)
        {
            
        }

        /// <summary>
        /// ErzeugeZusatzformulareFuerAntrag
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZusatzformulareFuerAntrag(string _zielPdfPfad, BT_Partner _empfaenger)
        {
            // For delivery by e-mail the recipient address must be non-empty and contain '@'; a
            // failure adds an error field but the forms are still printed.
            var formVersand = BT_FormDerAushaendigungZusatzformulare.Create(Antrag);
            var ausgabe = new List<BT_ErfassungsfeldInfo>();

            if (formVersand != null && formVersand.Schluessel == BT_FormDerAushaendigungZusatzformulare.Email.Schluessel)
            {
                var email = _empfaenger.EMail();
                if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                {
                    ausgabe.Add(new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "Fehler",
                        Uid = "Fehler",
                        AnzeigeText = "Bitte geben Sie eine gültige E-Mail-Adresse des Empfängers an.",
                    });
                }
            }

            
            // Dokumente zurücksetzen
            this.LoescheDateienUndDokAnforderungen(this.Antrag);
            // Existing documents and requests are discarded first, then the attachments needed for
            // the first health product are requested.
            this.SetzeAlleBenoetigteAnlagenZumAntrag(KrankenProdukte.FirstOrDefault());


            // Printing goes to a random temporary file, which is copied to the target and then
            // deleted. File.Copy without an overwrite flag throws if _zielPdfPfad already exists.
            var quellPdf = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_erzeugeZusatzformulare_tmp_quellPdf_");
            var druckMeldungen = DruckeMitMeldungen(quellPdf).ToList();
            if (druckMeldungen.Any(o => o != null && (o.ArtID == BT_ST_Meldungsart.Fehler || o.ArtID == BT_ST_Meldungsart.Forderung)))
                ausgabe.AddRange(BT_BasisOF.MeldungInEfi(druckMeldungen));
            if (File.Exists(quellPdf))
            {
                File.Copy(quellPdf, _zielPdfPfad);
                File.Delete(quellPdf);
            }
            
            
            // The array is empty when the address was valid and printing reported no Fehler or
            // Forderung.
            return ausgabe.ToArray();
        }
        #endregion

        /// <summary>
        /// Reorders the requested documents only in the individual output mode, inserting a
        /// Beihefter or user information document after the first-consultation documents.
        /// </summary>
        public void IndividuelleSeitenauswahlSortieren()
        {
            var modus = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
            if (modus == null || modus.Schluessel != BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                return;

            /// 
            /// Dokumente nach gültigkeitsende sortieren
            /// gültigkeitsende für alle Dokumente bis auf Beiheft unten angefügt, für Beiheft Aussonderung notwendig,
            /// ansonsten würden zwei Beihefte pdfs enthalten sein.
            UnsortierteDokumente = new List<BT_Dokumentanforderung>();

            var beiHeffer = new List<BT_Dokumentanforderung>();
            var benutzerInfo = new List<BT_Dokumentanforderung>();

            // Each request is kept in UnsortierteDokumente, and Beihefter 2015 and user
            // information entries are set aside, identified by their first DokumentID.
            foreach (var x in Daten.Dokumentanforderung)
            {
                UnsortierteDokumente.Add(x);

                if (x.DokumentID[0] == BT_Enumerationen.SeitenID.SteuernBeihefter2015.ToString())
                    beiHeffer.Add(x);

                if (x.DokumentID[0] == BT_Enumerationen.SeitenID.SteuernBenutzerinfo.ToString())
                    benutzerInfo.Add(x);
            }

            SortierteDokumente = new List<BT_Dokumentanforderung>();
            // SortierteDokumente starts empty before GetSeitenAuswahlErfassungsfelder(false), and
            // the request list is rebuilt below purely from what SortierteDokumente then holds.
            GetSeitenAuswahlErfassungsfelder(false);
            Daten.Dokumentanforderung.Clear();

            // If the sorted documents already contain a Beihefter (substring match on the first
            // DokumentID), anlage turns false so no second Beiheft is added.
            var anlage = true;
            foreach (var d in SortierteDokumente)
                if (d.ArtID != null)
                    if (d.DokumentID[0].Contains(BT_Enumerationen.SeitenID.SteuernBeihefter2015.ToString()))
                        anlage = false;

            ///
            ///Beiheft unten anfügen falls verlangt
            foreach (var x in SortierteDokumente)
            {
                Daten.Dokumentanforderung.Add(x);
                // After every first-consultation document, the first collected Beihefter is
                // inserted for full or Beihilfe products. Other products get the first user
                // information entry instead, except for the customer calculator or telephone
                // sales.
                if (anlage && x.ArtID != null && x.ArtID[0] == BT_ST_DokumentartID.DokumentErstberatung && TAA.Verkaufsprodukt != null &&
                    TAA.Verkaufsprodukt.Count > 0)
                {
                    // Each product of the first sales product is cast to BT_KrankenProdukt for the
                    // test.
                    if (TAA.Verkaufsprodukt[0].Produkt.Any(p => ((BT_KrankenProdukt)p).IstVollversicherung() || ((BT_KrankenProdukt)p).IstVollversicherung()) ||
                        TAA.Verkaufsprodukt[0].Produkt.Any(p => ((BT_KrankenProdukt)p).IstBeihilfe() || ((BT_KrankenProdukt)p).IstBeihilfe()))
                    {
                        if (beiHeffer.Count > 0)
                            Daten.Dokumentanforderung.Add(beiHeffer[0]);
                    }
                    else
                    {
                        if (!TAA.IstKundenrechner() && !IstTelefonverkauf)
                        {
                            if (benutzerInfo.Count > 0)
                                Daten.Dokumentanforderung.Add(benutzerInfo[0]);
                        }
                    }
                    
                }
            }


            /// clear lists
            SortierteDokumente = null;
            // Both helper lists are set back to null once the request list has been rebuilt.
            UnsortierteDokumente = null;
        }

        /// <summary>
        /// Read by ErzeugeKundenrechnerDruckausgabe to choose the VVG page selection for the main
        /// PDF.
        /// </summary>
        protected bool VvgButtonGedrueckt { get; set; }

        #endregion
        #region Property
        /// <summary>
        /// Returns null in this class; derived classes may override it.
        /// </summary>
        public virtual BT_KrankenOF VoreinstellungBL
        {
            get { return null; }
        }

      

        /// <summary>
        /// Cachen, nachdem das Problem bereits auf der OF aufgetreten ist.
        /// Und nach der Öffnung der Dialoge, welche die Person hinzugefügt haben, wurde auch bereits die BL abgefragt.
        /// Es ist auch kein Zugriff auf die OF vorhanden.
        /// 
        /// ACHTUNG: Diese OF ist _nicht_ zwingend die des TAA. Der Key im internen Dictionary bezieht sich auf den PartnerIDs des TAA, verwendet aber die OF des TAA mit.
        /// 
        /// Diese OF muss bei Veränderungen am TAA aktualisiert werden, da die o.g. Key-Problematik besteht.
        /// </summary>
        protected void SetPersonAllgemeinVersicherbar(string _partnerID, bool? _wert, bool _ablehnungWegenNeugruendung)
        {
            // An empty partner ID is ignored and nothing is cached.
            if (string.IsNullOrEmpty(_partnerID))
                return;

            if (m_personAllgemeinVersicherbar == null)
                m_personAllgemeinVersicherbar = new List<Tuple<string, bool, bool>>();

            // The old entry is removed first, so each partner has at most one entry; a null _wert
            // only removes it, which makes the getter compute the value again next time.
            m_personAllgemeinVersicherbar.RemoveAll(_tuple => _tuple.Item1 == _partnerID);
            if (_wert.HasValue)
                m_personAllgemeinVersicherbar.Add(new Tuple<string, bool, bool>(_partnerID, _wert == true, _ablehnungWegenNeugruendung));
        }

        /// <summary>
        ///     
        /// Wichtig: Siehe SetPersonAllgemeinVersicherbar.
        /// </summary>
        protected bool? GetPersonAllgemeinVersicherbar(string _partnerID, out bool _ablehnungWegenNeugruendung)
        {
            // The out value defaults to false for every path that returns null.
            _ablehnungWegenNeugruendung = false;

            if (string.IsNullOrEmpty(_partnerID))
                return null;

            /// Problem bzw. Anwendungszweck dieser OF-Logik: In der OF werden die Personen im TarifierungDialog hinzugefügt.
            /// Anschliessend wird die BL abgefragt. Da wir in diesem (Mehrheits)Fall aber wissen, dass welche Person
            /// es war, und die BL die einzige Stelle ist, die das abspeichern könnte, machen wir das in der OF.
            /// (Beim Anlegen eines Vertrages als verwaltender Benutzer greift eine andere Logik)
            if (m_personAllgemeinVersicherbar == null || m_personAllgemeinVersicherbar.All(_eintrag => _eintrag.Item1 != _partnerID))
            {
                // On a cache miss, the person is looked up in PartnerListe and
                // PersonAllgemeinVersicherbar is computed and stored; a missing person or a null
                // result leaves no entry.
                var person = PartnerListe.OfType<BT_Person>().FirstOrDefault(_partner => _partner.PartnerID == _partnerID);
                if (person != null)
                    SetPersonAllgemeinVersicherbar(_partnerID, PersonAllgemeinVersicherbar(person, out _ablehnungWegenNeugruendung), _ablehnungWegenNeugruendung);

                // The list is still null when nothing could ever be stored.
                if (m_personAllgemeinVersicherbar == null)
                    return null;
            }

            // A null tuple here means the partner has no cached value, so the result is null with
            // the out value false.
            var tuple = m_personAllgemeinVersicherbar.FirstOrDefault(_tuple => _tuple.Item1 == _partnerID);
            if (tuple == null)
                return null;

            _ablehnungWegenNeugruendung = tuple.Item3;
            return tuple.Item2;
        }

        #endregion





        #region Konstruktor
        /// <summary>
        /// Sets only m_indivAnschr and Daten; the fields the parameterless constructor initialises
        /// are left at their defaults.
        /// </summary>
        public BT_KrankenOF(BT_TAA _taa)
        {
            m_indivAnschr = false;
            Daten = _taa;
        }

        public BT_KrankenOF()
        {
            m_indivAnschr = false;
            m_wechselAntrag = false;
            m_wechselAngebot = false;
            // This constructor starts with an empty message dictionary and leaves Daten unset.
            m_meldungenListe = new Dictionary<string, BT_ErfassungsfeldInfo>();
        }
        #endregion

        public virtual BT_KrankenOF RechnerFuerVoreinstellungen { get; set; }

        public List<BT_ErfassungsfeldInfo> VoreinstellungenEfiListe
        {
            // Created lazily on first read, so the getter never returns null unless null was
            // assigned through the setter.
            get { return m_voreinstellungenEfiListe ?? (m_voreinstellungenEfiListe = new BT_List<BT_ErfassungsfeldInfo>()); }
            set { m_voreinstellungenEfiListe = value; }
        }

        public bool IstVoreinstellungBl { get; set; }




        #region TechnDaten
        /// <summary>
        /// True if either the product-shown or the health-questionnaire-completed key exists in
        /// TechnischeDaten.
        /// </summary>
        public bool WarSchonAufProdukt
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(BT_Kranken.BT_TechnischeDatenEnum.ProduktSchonAngezeigt.ToString()) ||
                       TechnischeDaten.HatEintragMitSchluessel(BT_Kranken.BT_TechnischeDatenEnum.GesundheitsabfrageWurdeAbgeschlossen.ToString());
            }
            // Only the health-questionnaire key is written or deleted, so setting false still
            // leaves the getter true while the product-shown key exists.
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(BT_Kranken.BT_TechnischeDatenEnum.GesundheitsabfrageWurdeAbgeschlossen.ToString(), "");    
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(BT_Kranken.BT_TechnischeDatenEnum.GesundheitsabfrageWurdeAbgeschlossen.ToString());    
                }
                
            }
        }

        /// <summary>
        /// Bei Auswahl dieser Angabe wurde direkt das Ergebnis der Risikoprüfung übergeben und der IS2-Vorgang mit Ergebnis abgeschlossen. 
        /// </summary>
        public bool PartnerVersichernOffenlassen
        {
            get
            {
                // The flag is the mere presence of the key; the stored value is an empty string.
                return TechnischeDaten.HatEintragMitSchluessel("PartnerVersichernGeklickt");
            }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("PartnerVersichernGeklickt", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("PartnerVersichernGeklickt");
                }
            }
        }

        /// <summary>
        /// Bei Auswahl dieser Angabe wird an den Versicherungstäger signalisiert, dass es sich um einen Anwartschaftsvertrag handelt.
        /// </summary>
        public bool Anwartschaft
        {
            // Stored like the other flags: presence of the key means true, removing it means
            // false.
            get { return TechnischeDaten.HatEintragMitSchluessel("Anwartschaft"); }
            set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("Anwartschaft", "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("Anwartschaft");
                }
            }
        }
        #endregion
    }
}
