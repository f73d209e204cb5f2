using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
 
 namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns true when the income expander for this insured person still has to be created or
        /// shown. With no risk assessment, or an empty one, the result is always false, so no
        /// placeholder assessment is forced.
        /// </summary>
        private bool NurEinkommenExpanderNeuErstellen(BT_Person _person, BT_Antrag _antrag, screen _screen, string _vpName)
        {
            //Wenn der Antrag bereits vorliegt, kann dieser kopiert werden. 
            BT_Elementarprodukt _eh = _antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
            // This holds every risk assessment of the person, while _risikopruefung below is only
            // the first one in the extra partner data. The final check over all products looks at
            // the whole list.
            List<BT_Risikopruefung> _risikopruefungen = _person.GetRisikopruefung();

            //Um nicht in jedem Fall eine Dummyrisikoprüfung zu erzwingen, die per EDM gesendet wird,
            //wird hier geprüft ob in der Liste überhaupt eine Risikoprüfung enthalten ist, die
            //vor dem eigentlichen speichern ggf. umgewandelt wird.
            BT_Risikopruefung _risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();

            //Nur wenn eine Risikoprüfung vorhanden ist, ist die Anzeige notwendig.
            if (_risikopruefung == null || _risikopruefung.Fragenkomplex.Count == 0) { return false; }

            // _eh is the first main insurance. If the application has none, this dereference
            // throws instead of returning false.
            if (_eh.IstBerufsunfaehigkeit() || _eh.IstNES())
            {
                //Sind Expander vorhanden, lässt sich nicht auf das Einkommen schließen, da die einzelnen
                //Fragen auch einzeln beantwortet werden können. In diesem Fall zeigen wir nur an, wenn noch 
                //ein Einkommensexpander angezeigt werden muss, nicht aber, dass keiner mehr angezeigt werden soll.
                if (_screen != null && _screen.navigation != null)
                {
                    //Da für diese Produkte nur die Expander für 2007, 2016 und 2017 gültig sind, können wir
                    //hard kodiert testen ob nach deren Beantwortung eine Anzeige noch notwendig ist.
                    if (!String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, _antrag.GetLebenProdukte().Any(lp => lp.IstNES()) ? "17927" : "9019", true, _vpName)))
                    {
                        // The expander screen is still present, so all three income answers must
                        // exist as numbers; any missing one keeps the expander. If all three
                        // exist, the decision falls through to the general income checks below.
                        if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_135") is BT_FrageZahlMitEinheit)) { return true; }
                        if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_160") is BT_FrageZahlMitEinheit)) { return true; }
                        if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_171") is BT_FrageZahlMitEinheit)) { return true; }
                    }
                }
                else
                {
                    // Without navigation data, the shown code only asks income questions for
                    // disability cover with a guaranteed pension from 20000 to 30000 inclusive.
                    // For example, 19999 or 30001 returns false, while 25000 continues.
                    if (_eh.IstBerufsunfaehigkeit())
                    {
                        decimal _value = _eh.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, 0);
                        if (_value < 20000 ||  _value > 30000)
                        {
                            return false;
                        }
                    }
                    // For the NES case, a quarterly insured sum of 50000 or less needs no income
                    // questions; only sums above 50000 continue.
                    if (_eh.IstNES() && _eh.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, BT_ST_Zahlungsweise.Vierteljaehrlich_4) <= 50000)
                    {
                        return false;
                    }

                    //Wenn die Einkommensfragen schon einmal beantwortet wurden, lässt durch ein einfaches Kopieren kein Entscheidung darüber zu ob per EDM angezeigt wird oder nicht.
                    if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_135") is BT_FrageZahlMitEinheit)) { return true; }
                    // The outcome is the same as in the navigation branch: any income answer that
                    // is not numeric keeps the expander.
                    if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_160") is BT_FrageZahlMitEinheit)) { return true; }
                    if (!(SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_171") is BT_FrageZahlMitEinheit)) { return true; }
                }
            }

            //wenn nur der Einkommenexpander vorhanden sein muss, wird geschaut ob bereits Eingaben zu diesem Thema vorliegen.
            if (!_risikopruefungen.Any(rp => rp.Fragenkomplex.Any()))
            {
                //Liegen noch keine Fragen vor, ist kein Expander notwendig.
                return false;
            }

            //Wenn bereits eine Risikoprüfung vorliegt, muss ggf. noch ein Einkommensexpander erstellt werden.
            //Da er aber wegen eines anderen Produkts, ggf. aber auch einem anderen Datum wegen nicht gebraucht wird dieser durch eine Prüfung aussortiert.
            DateTime? _beginn = _eh.Beginn_DateTime;

            // Despite its name, _brutto holds the rounded net income from the Nettoeinkommen
            // getters; it is reused for all three years, so each later year must reset it to null
            // when no value exists, or the previous year's figure would be compared again.
            decimal? _brutto = null;
            //Einkommen laufendes Jahr
            if (_person.GetNettoEinkommenLaufendesJahr(_beginn) != null)
            {
                // Rounding goes through double and Math.Round with zero digits, which uses
                // banker's rounding: 41234.5 becomes 41234 and 41235.5 becomes 41236. The stored
                // answer must match this whole number exactly, or the expander is shown again.
                _brutto = Convert.ToDecimal(Math.Round(Convert.ToDouble(_person.GetNettoEinkommenLaufendesJahr(_beginn)), 0));
            }
            BT_FrageZahlMitEinheit _eFrageAlt = SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_135") as BT_FrageZahlMitEinheit;
            // The expander is needed again when an income is known but no numeric answer for the
            // current year exists or its number differs from the rounded income. With no known
            // income this year, the check is skipped and the next year decides.
            if (_brutto != null && (_eFrageAlt == null || _eFrageAlt.AntwortZahlMitEinheit == null || _eFrageAlt.AntwortZahlMitEinheit.Zahl != _brutto))
            { return true; }
            
            //Einkommen laufendes Jahr minus 1
            if (_person.GetNettoEinkommenVorjahr(_beginn) != null)
            {
                _brutto = Convert.ToDecimal(Math.Round(Convert.ToDouble(_person.GetNettoEinkommenVorjahr(_beginn)), 0));
            }
            else
            {
                // Reset so that a missing prior-year income does not reuse the current-year value
                // from above.
                _brutto = null;
            }
            _eFrageAlt = SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_160") as BT_FrageZahlMitEinheit;
            if (_brutto != null && (_eFrageAlt == null || _eFrageAlt.AntwortZahlMitEinheit == null || _eFrageAlt.AntwortZahlMitEinheit.Zahl != _brutto))
            { return true; }

            //Einkommen laufendes Jahr minus 2
            if (_person.GetNettoEinkommenVorVorjahr(_beginn) != null)
            {
                _brutto = Convert.ToDecimal(Math.Round(Convert.ToDouble(_person.GetNettoEinkommenVorVorjahr(_beginn)), 0));
            }
            else
            {
                // Same reset as for the prior year, for the year before it.
                _brutto = null;
            }
            _eFrageAlt = SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_171") as BT_FrageZahlMitEinheit;
            if (_brutto != null && (_eFrageAlt == null || _eFrageAlt.AntwortZahlMitEinheit == null || _eFrageAlt.AntwortZahlMitEinheit.Zahl != _brutto))
            { return true; }

            //Schauen ob an mind. einem Produkt das Einkommensexpander für diese VP noch nicht angezeigt wurde
            foreach (BT_Produkt prod in TAA.GetLebenProdukte())
	        { 
		        // Reaching this loop means every known income already matches its stored answer.
		        // Only products that require annual net income, and for which no assessment yet
		        // holds an income question set, still force the expander.
		        if(BT_Basis.JahresNettoNoetig(prod, _person, AktuellerBenutzer ))
                {
                    //Achtung prinzipiell ist es nötig für jedes Produkt zu prüfen ob die person ob jahresnetto schon angegeben wurde
                    if (!_risikopruefungen.Any(_ris => _ris.Fragenkomplex != null && _ris.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen)))
                    {
                        return true;
                    }
                }
	        }
            // The expander is not needed if no product requires annual net income, or if an income
            // question set already exists.
            return false;
        }

        /// <summary>
        /// Returns true when the insurance-purpose expander is still needed. It is false without a
        /// risk assessment or once a purpose answer already exists.
        /// </summary>
        private bool NurVersicherungsZweckExpanderNeuErstellen(BT_Person _person, BT_Antrag _antrag, screen _screen, string _vpName)
        {
            // As in the income check, a missing main insurance causes an exception in the else
            // branch below.
            BT_Elementarprodukt _eh = _antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
            //Um nicht in jedem Fall eine Dummyrisikoprüfung zu erzwingen, die per EDM gesendet wird,
            //wird hier geprüft ob in der Liste überhaupt eine Risikoprüfung enthalten ist, die
            //vor dem eigentlichen speichern ggf. umgewandelt wird.
            BT_Risikopruefung _risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();

            //Nur wenn eine Risikoprüfung vorhanden ist, ist die Anzeige notwendig.
            if (_risikopruefung == null || _risikopruefung.Fragenkomplex.Count == 0) { return false; }

            //Wenn bereits der Zweck vorliegt, muss für diesen Client/Broker kein eigener Zweck mehr erfragt werden..
            if (SucheEinfacheFrageMitContains(_risikopruefung.Fragenkomplex, "27", "_100000713") != null)
            {
                return false;
            }

            //Sind Expander vorhanden, lässt sich nicht auf das Einkommen schließen, da die einzelnen Fragen auch einzeln beantwortet werden können.         
            if (_screen != null && _screen.navigation != null)
            {
                // With navigation data, the purpose expander is needed only while its screen is
                // still in the navigation for this person.
                if (!String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, "9029", true, _vpName)))
                {
                    return true;
                }
            }
            else
            {
                // Without navigation data, the expander is needed only for an insured sum above
                // 250000 and up to 500000. For example, 250000 gives false and 500000 gives true.
                decimal _value = _eh.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                if (250000 < _value && _value <= 500000)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// String-keyed form of BezugsrechtListeLeben; the key is the enum name from ToString.
        /// </summary>
        public List<BT_AuswahlEintrag<string>> BezugsrechtLeben()
        {
            return BezugsrechtListeLeben().Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// The list is empty when there is no main insurance. Riester or basic pension products
        /// always offer only the policyholder.
        /// </summary>
        public List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> BezugsrechtListeLeben()
        {
            List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> _liste = new List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>>();
            BT_Elementarprodukt _leben = Antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
            if (_leben != null)
            {
                if (Daten.HatRiesterOderBasis())
                {
                    _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                }
                else if (_leben.IstBieneMaja())
                {
                    if (_leben.IstJuniorSchutzBriefOhneVersorger())
                    {
                        // Junior products without a provider get the revocable right for the
                        // child, while a single provider gets the irrevocable one.
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.VersichertePerson_2, "versichertes Kind"));
                    }
                    else if (_leben.IstJuniorSchutzBriefEinVersorger())
                    {
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherte_Person_unwiderruflich_bezugsberechtigt, "versichertes Kind"));
                    }
                    else
                    {
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.VersichertePerson_2, "versichertes Kind"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                }
                else
                {
                    if (_leben.IstNES())
                    {
                        if (!GetVersichertePersonen().Any(vp => vp.PartnerID == VersicherungsNehmer.PartnerID)) //wenn der VN keine vp ist
                        {
                            // A child under 7 counts as one whose seventh birthday is still after
                            // today. That case ends the method early with a single entry, so no
                            // other rights are offered.
                            if (GetVersichertePersonen().Any(vp => vp.Geburtsdatum_DateTime.HasValue && vp.Geburtsdatum_DateTime.Value.AddYears(7) > DateTime.Today)) //Wenn kind unter 7J auf vp
                            {
                                // The entry is keyed revocable even though its label says
                                // irrevocable.
                                _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.VersichertePerson_2, "versicherte Person unwiderruflich"));
                                return _liste;
                            }
                        }
                    }
                    if (_leben.HatVerbundeneLeben())
                    {
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.VersichertePerson_2, "Hauptversicherte Person"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                    else if (_leben.IstLeistungsdepot()) //Bedingt um Bestand zu unterstützen. Aktuell kein LD im AngebotNV.
                    {
                        // Only one entry is offered here and for value accounts, keyed as
                        // policyholder under another label.
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Vertragspartner"));
                    }
                    else if (_leben.IstWertkonto())
                    {
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Arbeitgeber"));
                    }
                    else
                    {
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.VersichertePerson_2, "versicherte Person"));
                        _liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                }
            }
            return _liste;
        }

        /// <summary>
        /// Dient der Zurverfügungstellung der Vertragspartner in einem Format, das der BT_CompassView zurverfügungstellt. 
        /// </summary>
        /// <returns></returns> 
        public List<BT_AuswahlEintrag<string>> Vertragspartner(BT_Produkt _produkt)
        {
            return LebenVertragspartnerListe(_produkt).Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Dient der Zurverfügungstellung der Vertragspartner für das Combobox Control
        /// </summary>
        /// <returns></returns> 
        public List<BT_AuswahlEintrag<string>> LebenVertragspartnerListe(BT_Produkt _produkt)
        {
            // The individual contract partner always comes first, so the list is never empty.
            List<BT_AuswahlEintrag<string>> _liste = new List<BT_AuswahlEintrag<string>>();
            BT_Produkt _p = _produkt;

            _liste.Add(new BT_AuswahlEintrag<string>("Individueller Vertragspartner", "Individueller Vertragspartner"));

            if (_p != null && _p.GetHauptVersicherung() != null)
            {
                // Funeral-provision and death-benefit products offer only the individual partner
                // plus one fixed association, and return before the product-type checks.
                if (_p.GetHauptVersicherung().IstBestattungsvorsorge() || _p.GetHauptVersicherung().IstSterbegeld())
                {
                    _liste.Add(new BT_AuswahlEintrag<string>("Kuratorium", "Kuratorium Deutsche Bestattungskultur e. V."));
                    return _liste;
                }
            }

            // This line dereferences _produkt without a null check, even though _p was checked
            // above, so a null product throws here.
            if (_produkt.IstNbl())
            {
                _liste.Add(new BT_AuswahlEintrag<string>("UFB:UMU", "UFB:UMU"));
                _liste.Add(new BT_AuswahlEintrag<string>("BAF", "BAF"));
                // Client entries are inserted in the middle of the list, so the order is fixed and
                // the VDU entry always comes last.
                AddVertragspartnerClientEV(_liste, _produkt);
                _liste.Add(new BT_AuswahlEintrag<string>("VDU", "VDU"));
            }
            else if (_produkt.IstNlv())
            {
                _liste.Add(new BT_AuswahlEintrag<string>("UFB:UMU", "UFB:UMU"));
                _liste.Add(new BT_AuswahlEintrag<string>("BAF", "BAF"));
                // Client entries sit between BAF and the regional associations, and the order is
                // kept as added.
                AddVertragspartnerClientEV(_liste, _produkt);
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Baden-Württemberg", "KFZ-Verband Baden-Württemberg"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Bayern", "KFZ-Verband Bayern"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Berlin-Brandenburg", "KFZ-Verband Berlin-Brandenburg"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Hamburg", "KFZ-Verband Hamburg"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Hessen", "KFZ-Verband Hessen"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Mecklenburg-Vorpommern", "KFZ-Verband Mecklenburg-Vorpommern"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Niedersachsen-Bremen", "KFZ-Verband Niedersachsen-Bremen"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Nordrheinwestfalen", "KFZ-Verband Nordrheinwestfalen"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Pfalz", "KFZ-Verband Pfalz"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Rheinland", "KFZ-Verband Rheinland"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Saarland", "KFZ-Verband Saarland"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Sachsen", "KFZ-Verband Sachsen"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Sachsen-Anhalt", "KFZ-Verband Sachsen-Anhalt"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Schleswig-Holstein", "KFZ-Verband Schleswig-Holstein"));
                _liste.Add(new BT_AuswahlEintrag<string>("KFZ-Verband Thüringen", "KFZ-Verband Thüringen"));
                _liste.Add(new BT_AuswahlEintrag<string>("RALDATOR e.V.", "RALDATOR e.V."));
                _liste.Add(new BT_AuswahlEintrag<string>("VDU", "VDU"));
            }

            return _liste;
        }
 
    }

}
