using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenBasis
{
    /// <summary>
    /// Klasse mit dem Kenntnis bzgl. Krankenbasis
    /// </summary>
    public partial class BT_KrankenBasis:BT_Basis
    {
	    /// <summary>
        ///  Prüft, ob bei diesem Antrag mit diesem Beruf eine Neugründung in der Vollversicherung zustande kommen darf´
        ///  </summary>
	    /// <param name="_berufKriterien">Die Berufskriterien</param>
	    /// <returns>true, wenn die Neugruendung zulaessig ist</returns>
	    protected bool PersonVersicherbarNeugruendung(BT_Berufkriterien _berufKriterien, bool _istVollversicherung, bool _mitMeldung = true)
        {
            string berufsBezeichnungKranken = _berufKriterien.BerufsbezeichnungKranken;
            // Without a health occupation title no restriction can be looked up, so the person
            // counts as insurable.
            if(berufsBezeichnungKranken == null)
            {
                return true;
            }

            bool? neugruendungMoeglich;
            // A restriction blocks only when it exists and is explicitly false; a missing or null
            // value allows the new contract.
            if(_berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.BerufVersicherbarNeugruendung, out neugruendungMoeglich) 
                && neugruendungMoeglich == false)
            {
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.MIBENIX_RegelVerletzung, string.Format(Properties.Resources.FehlerBerufNichtErlaubtNeugruendung, berufsBezeichnungKranken)));
                return false;
            }

            // The full-insurance restriction is checked only after the general one passed, so at
            // most one warning is added per call.
            if (_istVollversicherung == true)
            {
                if (_berufKriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.VollversicherungFuerBerufVersicherbarNeugruendung, out neugruendungMoeglich)
                    && neugruendungMoeglich == false)
                {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.MIBENIX_RegelVerletzung, string.Format(Properties.Resources.FehlerBerufNichtVersicherbarNeugruendungVollVersicherung, berufsBezeichnungKranken)));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob der Antrag mit Unterschrift exportiert werden darf
        /// </summary>
	    public bool UnterschriftErlaubt(ref string _fehlermeldung)
	    {
	        BT_Antrag taa = TAA as BT_Antrag;
	        if(taa != null)
	        {
                // Eyewear insurance is exempt from the "Geprueft" entry in the technical data;
                // every other application must carry it first.
                if (!TAA.IstBrilleVersicherung() && !TechnischeDaten.HatEintragMitSchluessel("Geprueft"))
                {
	                _fehlermeldung = Resource.HinweisDarfNichtUnterschreibenWegenPruefung;
                    return false;
                }

	            // Die Einwilligung und die Entbindung dürfen nicht verweigert sein
                if (taa.EntbindungSchweigepflicht == false || taa.EinwilligungDatenschutz == BT_ST_Widerspruchsmoeglichkeit.Nein || taa.ErklaerungTodesfall == BT_ST_Widerspruchsmoeglichkeit.Nein)
                {
                    _fehlermeldung = Resource.HinweisDarfNichtUnterschreibenWegenEinwilligung;
                    return false;
                }

                // Prüfungen der Zulagenberechtigung
	            if (taa.ZulageberechtigungPflegetarif == false)
	            {
                    _fehlermeldung = ", da ohne Vorliegen der Voraussetzungen für die Zulagenberechtigung und ohne Vollmacht zur Beantragung der Zulage der Abschluss des Vertrag nicht möglich ist";
                    _fehlermeldung = string.Format(Resource.FehlerUnterschreiben, _fehlermeldung);
	                return false;
	            }
                // Sofern keine Gesundheitsfragen nötig sind, ist die Prüfung abgeschlossen
                if (GesundheitsfragenNoetig() == false)
                {
                    return true;
                }

                // Wenn gescannt wurde, muss es korrekt und vollständig gescannt worden sein
	            if(taa.ScanAntrag == true)
	            {
                    // Prüfung auf Vollständigkeit der Daten
	                foreach (BT_Person person in GetVersichertePersonen())
	                {
	                    // Only the first health check of each person is examined. A person without
	                    // one counts as not completely answered.
	                    BT_Risikopruefung risikopruefung = person.GetKrankenRisikopruefung().FirstOrDefault();
	                    if(SindAlleGesundheitsfrageVollstaendigGeantwortet(risikopruefung) == false)
	                    {
                            _fehlermeldung = ", da die Gesundhietsfragen nicht vollständig geantwortet wurden";
                            _fehlermeldung = string.Format(Resource.FehlerUnterschreiben, _fehlermeldung);
                            return false;
	                    }
	                }
                    return true;
	            }

	            BT_Antragspruefung antragspruefung = taa.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z=>_z.ArtID==BT_ST_ArtAntragspruefung.Normrisikopruefung);
                if (antragspruefung != null && antragspruefung.FragenAmPOS == true)
                {
                    // The result list is read as sorted best first, so only the first entry is
                    // checked; if even the best is "not insurable", signing is refused.
                    if (GesundheitspruefungErlaubt() == true
                        && antragspruefung.Pruefergebnis != null
                        && antragspruefung.Pruefergebnis.Count > 0 
                        // das erste Prüfergebnis ist das beste  
                        && antragspruefung.Pruefergebnis[0].ArtID == BT_ST_ArtPruefergebnis.NichtVersicherbar)
                    {
                        _fehlermeldung = ", da die gewünschte Absicherung nicht versicherbar ist";
                        _fehlermeldung = string.Format(Resource.FehlerUnterschreibenOhneHinweisAufAusdrucken, _fehlermeldung);
                        return false;
                    }
                    // Questions asked at the point of sale are accepted without checking each
                    // answer for completeness.
                    return true;
                }

                // Reached when health questions are needed, the application was not scanned, and
                // no point-of-sale check with asked questions exists.
                _fehlermeldung = ", da die Gesundheitsfragen nicht vollständig erfasst wurden";
                _fehlermeldung = string.Format(Resource.FehlerUnterschreiben, _fehlermeldung);
	            return false;
	        }

	        // Any TAA that is not a BT_Antrag is never allowed to be signed.
	        return false;
	    }

	    /// <summary>
	    /// Verwaltet die vo.a. Liste des Schlüssels im Aufruf
	    /// </summary>
	    public bool HatBlankoPkv(string partnerId)
	    {
			// Gibt es den Schlüssel in der Liste?
			// wenn nein:
			//  .. Im Antrag nachsehen, ob Beratungsbogen nicht mit 'JA' beantwortet ist
			if (TechnischeDaten.GetWertZuSchluessel(PrefixPkvEntscheidungHatPkvAufNeinGesetzt + " " + partnerId) != "true")
			{
				var bera = Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
				if (bera != null)
				{
					var answ = bera.BeratungsbogenJN;
					// A missing answer on the advice form is treated like "no", so the decision
					// counts as open.
					if (answ == false || answ == null)
						return true;
				}
			}
			return false;
	    }
        /// <summary>
        /// Testet, ob eigene Entscheidung zu PKV für die Person abgegeben wurde
        /// </summary>
	    public bool HatBlankoPkv(BT_Person _person)
        {
            // Migration
            if (_person.PrivateKrankenversicherung == null && TechnischeDaten.GetWertZuSchluessel(PrefixPkvEntscheidungHatPkvAufNeinGesetzt + " " + _person.PartnerID) != "true")
            {
                var bera = Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
                if (bera != null)
                {
                    var answ = bera.BeratungsbogenJN;
                    if (answ == false || answ == null)
                        return true;
                }
            }
            return false;
	    }

        public bool HatBlankoFreieHeilfuersorge(string partnerId)
        {
            return TechnischeDaten.GetWertZuSchluessel(PrefixFreieHeifuersorgeHatFH + " " + partnerId) != "true";
	    }

        public bool HatBlankoFreieHeilfuersorge(BT_Person _person)
        {
            // Open only if neither a stored entry nor the "true" key exists for this partner.
            return _person.FreieHeilfuersorge == null && TechnischeDaten.GetWertZuSchluessel(PrefixFreieHeifuersorgeHatFH + " " + _person.PartnerID) != "true";
	    }

        /// <summary>
        /// Verwaltet die vo.a. Liste des Schlüssels im Aufruf
        /// </summary>
	    public bool HatBlankoPpv(string partnerId)
	    {
	        return TechnischeDaten.GetWertZuSchluessel(PrefixPpvEntscheidungHatPpvAufNeinGesetzt+" " + partnerId) != "true";
	    }

        /// <summary>
        /// Testet, ob eigene Entscheidung zu PPV für diese Person abgegeben wurde
        /// </summary>
	    public bool HatBlankoPpv(BT_Person _person)
        {
            return (_person.PrivatePflegeversicherung == null) && (TechnischeDaten.GetWertZuSchluessel(PrefixPpvEntscheidungHatPpvAufNeinGesetzt + " " + _person.PartnerID) != "true");
	    }

	    public bool HatBlankoAbgelehteKVAntrag(string partnerId)
	    {
	        return TechnischeDaten.GetWertZuSchluessel(PrefixKVEntscheidungAbgelehnt+" " + partnerId) != "true";
	    }

	    public bool HatBlankoAbgelehteKVAntrag(BT_Antrag _antrag, BT_Person _person)
	    {
	        // Open only if no prior or secondary insurance is stored for the person and no
	        // rejection key is set.
	        return (_antrag.GetVorNebenVersicherung(_person.PartnerID) == null) &&
	               TechnischeDaten.GetWertZuSchluessel(PrefixKVEntscheidungAbgelehnt + " " + _person.PartnerID) != "true";
	    }

	    /// <summary>
	    /// Liefert heraus, ob eine Gesundheitspruefung erlaubt ist.
	    /// </summary>
	    protected internal bool GesundheitspruefungErlaubt()
	    {
	        if (AnzeigeOriginalNormRiskErgebnisseErlaubt())
	            return true;
	        // Health checks are allowed without the NormRisk right only when no product is full
	        // insurance, allowance-related, or has an OPT tariff.
	        if (!KrankenProdukte.Where(p => p.IstVollversicherung() || p.IstBeihilfe() || p.HatOPT()).Any())
	            return true;
	        return false;
	    }

        /// <summary>
        /// Liefert heraus, ob eine Gesundheitspruefung erlaubt ist.
        /// </summary>
        public bool GesundheitspruefungErlaubt(IBT_Benutzer _benutzer)
        {
            // Without a user the check is never allowed.
            if (_benutzer != null)
            {
                if (AnzeigeOriginalNormRiskErgebnisseErlaubt(_benutzer))
                    return true;
                foreach (BT_Verkaufsprodukt verkaufsprodukt in Verkaufsproduktlist)
                {
                    foreach (BT_KrankenProdukt krankenprodukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        // Any health or care insurance type, or any OPT tariff, forbids the check
                        // for users without the NormRisk right.
                        if (krankenprodukt.Versicherungsart == BT_ST_KVVersicherungart.BT_Versicherungsart_Kranken
                            || krankenprodukt.Versicherungsart == BT_ST_KVVersicherungart.BT_Versicherungsart_Pflege)
                            return false;                      
                        foreach (BT_Tarif tarif in krankenprodukt.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            if (tarif.IstOPT())
                                return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Liefert heraus, ob die Nvg-Daten, die vom NormRisk (https://www.normrisk.de) verwendet werden angezeigt werden dürfen.
        /// </summary>
        protected internal bool AnzeigeOriginalNormRiskErgebnisseErlaubt()
        {
            return (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    || (IstRechtVorhanden(BT_Rechtezugriff.KV_NormriskErgebnisse));
        }

        /// <summary>
        /// Liefert heraus, ob die Nvg-Daten, die vom NormRisk (https://www.normrisk.de) verwendet werden angezeigt werden dürfen.
        /// </summary>
        public bool AnzeigeOriginalNormRiskErgebnisseErlaubt(IBT_Benutzer _benutzer)
        {
            if (_benutzer != null)
            {
                if ((_benutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    || (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_NormriskErgebnisse)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Liefert heraus, ob die alle Gesundheitsfragen vollständig beantwortet sind. Wenn auch nur eine unvollständig anwortete
        /// Gesundheitsfrage gefunden wird, so wird false zurückgeliefert.
        /// </summary>
        private bool SindAlleGesundheitsfrageVollstaendigGeantwortet(BT_Risikopruefung _risikopruefung)
        {
            BT_List<BT_Fragenkomplex> fragenkomplexListe = _risikopruefung?.Fragenkomplex;
            if (fragenkomplexListe == null || fragenkomplexListe.Count == 0)
            {
                // A missing risk check, or an empty or missing question list, counts as not
                // answered, so a scanned application without recorded questions cannot be signed.
                return false;
            }
            foreach (BT_Fragenkomplex item in fragenkomplexListe)
            {
                BT_List<BT_Element> elementliste = item.Element;
                if (SindAlleElementeVollstaendigGeantwortet(elementliste) == false)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Liefert heraus, ob alle Elemente (meist Fragen und Gliederungspunkte) vollständig beantwortet sind. Wenn auch nur ein unvollständig anwortetes
        /// Element gefunden wird, so wird false zurückgeliefert.
        /// </summary>
        private bool SindAlleElementeVollstaendigGeantwortet(List<BT_Element> _elementliste)
        {
            foreach (BT_Element elem in _elementliste)
            {
                BT_FrageJaNein frageJaNein = elem as BT_FrageJaNein;
                BT_Gliederungspunkt gliederungspunkt = elem as BT_Gliederungspunkt;
                BT_FrageZahl frageZahl = elem as BT_FrageZahl;
                // Only yes/no and number questions count as answerable; any other element type
                // passes without a check.
                if (frageJaNein != null)
                {
                    if (frageJaNein.AntwortJaNein != null)
                    {
                        // A yes/no question counts as answered only if it has an answer object and
                        // that answer carries a decision.
                        if (frageJaNein.AntwortJaNein.Entscheidung == null)
                            return false;
                    }
                    else // gar keine Antwort vorhanden
                    {
                        return false;
                    }
                }
                else if (frageZahl != null)
                {
                    if (frageZahl.AntwortZahl != null)
                    {
                        if (frageZahl.AntwortZahl.Zahl == null)
                            return false;
                    }
                    else // gar keine Antwort vorhanden
                    {
                        return false;
                    }
                }
                else if(gliederungspunkt != null)
                {
                    // Sections titled "Hausarzt" are not checked, so unanswered questions below
                    // them do not block signing. All other sections are checked recursively, to
                    // any depth.
                    if(gliederungspunkt.Text != "Hausarzt" && SindAlleElementeVollstaendigGeantwortet(gliederungspunkt.Element) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// prüft ob Gesundheitsfragen nötig sind
        /// </summary>
        /// <returns>true wenn für mindestens eine Person Fragen nötig sind</returns>
        public bool GesundheitsfragenNoetig()
        {
            foreach (BT_Person person in GetVersichertePersonen())
            {
                if (GesundheitsfragenNoetig(person))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft ob die Person Gesundheitsfragen für ihren Tarif zu beantworten hat
        /// </summary>
        public bool GesundheitsfragenNoetig(BT_Person _person)
        {
            // Products are matched to the person by partner ID; a person with no products needs no
            // questions.
            IEnumerable<BT_KrankenProdukt> prods =
                TAA.GetKrankenProdukte().Where(_p => _p.GetVersichertePerson(PartnerListe).PartnerID == _person.PartnerID);
            if (prods.Any())
            {
                foreach (var prod in prods)
                {
                    // Full insurance, allowance products and OPT tariffs always need health
                    // questions, whatever their tariff IDs.
                    if (prod.IstVollversicherung() || prod.IstBeihilfe() || prod.Elementarprodukt.OfType<BT_Tarif>().Any(t=> t.IstOPT()))
                    {
                        return true;
                    }
                    foreach (var tarifPos in prod.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        if (tarifPos.TarifID != null)
                        {
                            // These tariff IDs never require health questions on their own; the
                            // loop goes on to the next tariff of the same product instead of
                            // deciding.
                            if (tarifPos.TarifID == "SZU"
                                || tarifPos.TarifID == "AKE"
                                || tarifPos.TarifID == "AKF"
                                || tarifPos.TarifID == "NPV"
                                || tarifPos.TarifID == "PRO"
                                || tarifPos.TarifID == "VORS"
                                || tarifPos.TarifID == "SUH"
                                || tarifPos.TarifID == "BV")
                            {
                                continue;
                            }
                            if (tarifPos.TarifID == "ZR" || tarifPos.TarifID == "ZEP80" || tarifPos.TarifID == "ZV")
                            {
                                // The age limit of 4 is checked against the product start date,
                                // not today; a child aged 3 at start needs no health questions for
                                // these tariffs, aged 4 or more it does. Value is dereferenced
                                // without a check, so both dates must be set.
                                if (BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, prod.Beginn_DateTime.Value) >= 4)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                // Any other tariff with a non-null ID requires health questions;
                                // tariffs with a null ID are skipped.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        // ReSharper disable InconsistentNaming
        private static readonly string[] kvtarife = ConvertToListAllKV_TARIFE().ToArray();
        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Bestimmt bei der Krankenversicherung anhand der ID die Dokumentquelle
        /// </summary>
        /// <param name="_artDesDokuments">Id um den Dokumenttyp zu bestimmen</param>
        /// <param name="_zusatzBeiSonstigemDokument">BB-Sparte in der SD199_001 fuer GeldWerte tritt.</param>
        /// <returns>Rückgabewert ist die Dokumentquelle</returns>
        public override BT_ST_Dokumentquelle GetDokumentQuelle(BT_ST_DokumentartID _artDesDokuments, string _zusatzBeiSonstigemDokument = null)
        {
            switch (_artDesDokuments)
            {
                case BT_ST_DokumentartID.Antrag:
                case BT_ST_DokumentartID.EEAntrag:
                    return BT_ST_Dokumentquelle.Anbieter;
                case BT_ST_DokumentartID.Poststueck:
                    return BT_ST_Dokumentquelle.Antragsteller;
                case BT_ST_DokumentartID.BeratungsdokumentationMedizin:
                    return BT_ST_Dokumentquelle.Sonstige;
                case BT_ST_DokumentartID.Sonstige:
                    // These two supplementary codes mark policy documents that count as other
                    // sources; every other "Sonstige" document counts as coming from the provider.
                    if (_zusatzBeiSonstigemDokument == "GN100_006" ||       // WS_Police
                        _zusatzBeiSonstigemDokument == "GN100_021")         // Natpolice
                    {
                        return BT_ST_Dokumentquelle.Sonstige;
                    }
                    return BT_ST_Dokumentquelle.Anbieter;
                // Unlisted document types (offer pages and the other pages of the health print)
                // are laid out by the print steering: Printware.
                default:
                    return BT_ST_Dokumentquelle.Printware;
            }
        }

        /// <summary>
        /// Liefert alle für den TAA relevanten Anlagen zum Antrag für die Krankenversicherung heraus.
        /// </summary>
        /// <param name="_produkt">Angebotenes Produkt, für welches evtl. benötigte Anlagen ermittelt werden sollen.</param>
        /// <param name="_taa">Taa, für den die Ermittlung erfolgt. </param>
        public override List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(BT_Produkt _produkt, BT_TAA _taa)
        {
            List<BT_AnlagenZumAntragInfo> zielliste = new List<BT_AnlagenZumAntragInfo>();
            // Non-health products get an empty list, never null.
            if (_produkt == null)
                return zielliste;
            BT_KrankenProdukt krankenProdukt = _produkt as BT_KrankenProdukt;
            if (krankenProdukt == null)
                return zielliste;

            IEnumerable<BT_AnlagenZumAntragInfo> alleBenoetigtenAnlagenZumAntrag = BT_AnlagenZumAntragInfo.AlleBenoetigtenAnlagenZumAntrag(krankenProdukt, _taa);
            if (alleBenoetigtenAnlagenZumAntrag != null && alleBenoetigtenAnlagenZumAntrag.Count() > 0)
            {
                zielliste.AddRange(alleBenoetigtenAnlagenZumAntrag);
            }
            // Forms required by the health application check are added on top of the standard
            // attachments.
            List<string> einzureichendeFormulare = GetEinzureichendeFormulareAusKrankenAntragspruefung(false);
            if (einzureichendeFormulare != null && einzureichendeFormulare.Count > 0)
            {
                // wurde vom BA ein Formular eingereicht, dann sollte es auch in der ziellisste landen !
                foreach (var formularAusTAA in einzureichendeFormulare.Where(_formular=>String.IsNullOrEmpty(_formular) == false))
                {
                    // formular sieht wie folgt aus GB997_047 Beginn xx
                    string dateinameBisLeerzeichen = formularAusTAA.Split(' ')[0];
                    if (!string.IsNullOrWhiteSpace(dateinameBisLeerzeichen))
                    {
                        BT_AnlagenZumAntragInfo anlageZumAntragPos = BT_AnlagenZumAntragInfo.Alle(krankenProdukt, _taa).FirstOrDefault(
                            _anlage => dateinameBisLeerzeichen.StartsWith(_anlage.DruckstueckNummer));
                        if (anlageZumAntragPos != null)
                        {
                            // Wenn es das Formular noch nicht in der ziel-liste gibt, dann fuege es hinzu
                            if (zielliste.TrueForAll(_anlage => _anlage.DruckstueckNummer != anlageZumAntragPos.DruckstueckNummer))
                            {
                                zielliste.Add(anlageZumAntragPos);
                            }
                        }
                    }
                }
            }
            return zielliste;
        }
	}
}
