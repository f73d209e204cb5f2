using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.SteuerRechner;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_ST_Beitragsbestandteil = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis;


namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BeitragszahlungsdauerHV : BT_LebenPruefung
    {
        private const string Feldtext = "Beitragszahlungsdauer";
        public int? MinWert { get; set; }
        public int? MaxWert { get; set; }
        public string GrundTextFuerMinBegrenzung { get; set; }

        public string MaxFehlertext
        {
            get
            {
                string xRueckgabe = null;
                if (MaxWert.HasValue)
                {
                    xRueckgabe = string.Format(Properties.Resources.FehlerMaxBzd, MaxWert);
                }
                return xRueckgabe;
            }
        }

        public string MinFehlertext
        {
            get
            {
                string xRueckgabe = null;
                if (MinWert.HasValue)
                {
                    xRueckgabe = string.Format(Properties.Resources.FehlerMinBzd, MinWert);
                }
                if (!string.IsNullOrWhiteSpace(GrundTextFuerMinBegrenzung))
                {
                    xRueckgabe = xRueckgabe + " (" + GrundTextFuerMinBegrenzung + ")";
                }

                return xRueckgabe;
            }
        }
        public BT_BeitragszahlungsdauerHV(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            Init();
        }

        public bool IstErlaubt()
        {
            IBT_Meldung xDummy;
            return IstErlaubt(out xDummy);
        }

        /// <summary>
        /// The reasons are checked in this order, and only the first one is reported. A null
        /// message means the duration is allowed.
        /// </summary>
        public bool IstErlaubt(out IBT_Meldung _meldung)
        {
            if (Lebenprodukt == null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Lebensversicherung, "Beitragszahlungsdauer nicht erlaubt, da kein Lebenprodukt vorhanden ist.");
                return false;
            }

            var xLebenHV = LebenHv;
            if (xLebenHV == null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Lebensversicherung, "Beitragszahlungsdauer nicht erlaubt, da kein Lebenelementarprodukt vorhanden ist.");
                return false;
            }

            if (xLebenHV.IstEinmalbeitrag())
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Lebensversicherung, "Beitragszahlungsdauer bei Einmalbeitrag nicht erlaubt.");
                return false;
            }
            if (xLebenHV.IstSofortbeginnend())
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Lebensversicherung, "Beitragszahlungsdauer bei sofortbeginnenden Tarifen nicht erlaubt.");
                return false;
            }
            if (!AbgekuerzteBzdErlaubt())
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Lebensversicherung, "Abgekürzte Beitragszahlungsdauer nicht erlaubt.");
                return false;
            }
            _meldung = null;
            return true;
        }

        /// <summary>
        /// Sets MinWert and MaxWert once, in the constructor. Later changes to the product do not
        /// update them. Without tariff limits both stay null and the range checks never fire.
        /// </summary>
        private void Init()
        {
            if (TarifBegrenzungen == null)
            {
                return;
            }

            var xLebenProdukt = Lebenprodukt;

            if (LebenHv != null)
            {
                int? xHvBzd;
                int? xHvMaxBzd;
                if (LebenHv.IstRisikoOderTodesfallversicherung() && LebenHv.HatTodesfallleistungFallend())
                {
                    var xDauer = LebenHv.DauerInJahren(); // Beitragszahlungs- und Versicherungsdauer sind hier immer identisch
                    if (xDauer != null)
                    {
                        // For falling death benefit the payment duration is fixed at 45% of the
                        // term, rounded down, so min and max are equal. Example: 30 years gives
                        // 13.5, stored as 13.
                        double? xTodesfallSchutzBzd = xDauer * 0.45;
                        if (xTodesfallSchutzBzd != null)
                        {
                            // Floor weil auf- oder abrunden ja nach Geschmack ging:
                            var xBzdIntVal = (int)(Math.Floor(xTodesfallSchutzBzd.Value));
                            MinWert = xBzdIntVal;
                            MaxWert = xBzdIntVal;
                        }
                    }
                }
                else
                {
                    TarifBegrenzungen.SucheBeitragszahlungsdauer(xLebenProdukt, out xHvBzd, out xHvMaxBzd);
                    // Both limits equal to -1 mean the tariff allows no separate payment duration;
                    // they are kept as they are, and AbgekuerzteBzdErlaubt then returns false.
                    if (xHvBzd == -1 && xHvMaxBzd == -1)
                    {
                        MinWert = xHvBzd;
                        MaxWert = xHvMaxBzd;
                    }
                    else
                    {
                        MinWert = xHvBzd;
                        // In module LV_K only the minimum is set and MaxWert stays null, so no
                        // maximum check takes effect there.
                        if (Modul != Modul.LV_K)
                        {
                            int? xMaxLaufzeit;
                            // With no positive term, 99 years serves as the upper bound before the
                            // end-age and retrieval-phase limits apply.
                            if (LebenHv.Dauer?.LaufzeitJahre > 0)
                            {
                                xMaxLaufzeit = LebenHv.Dauer.LaufzeitJahre;
                            }
                            else
                            {
                                xMaxLaufzeit = 99;
                            }

                            MaxWert = xMaxLaufzeit;

                            var xIstInvestGarant = LebenHv.IstInvestGarant();
                            var xEintrittsalter = EintrittsalterVP;

                            if (xEintrittsalter != null)
                            {
                                if (xIstInvestGarant)
                                {
                                    BT_EndalterDauerHV xEndalterDauerImHV_Dauer = new BT_EndalterDauerHV(Lebenprodukt, TarifBegrenzungen,AktuellerBenutzer, PartnerListe, Modul);
                                    int? xMaxEndalter = xEndalterDauerImHV_Dauer.MaxEndalter;
                                    if (LebenHv.IstJuniorSchutzBriefEinVersorger())
                                    {
                                        int? xEintrittsalterKind = EintrittsalterKind;
                                        // The child's age plus the duration may not exceed the
                                        // maximum end age. Example: child aged 5, maximum end age
                                        // 25, MaxWert 30 gives a new MaxWert of 20.
                                        var xTemp = xEintrittsalterKind + MaxWert;
                                        if (xTemp > xMaxEndalter)
                                        {
                                            xMaxEndalter = (xMaxEndalter - xEintrittsalterKind);
                                            MaxWert = xMaxEndalter;
                                        }
                                    }
                                    else
                                    {
                                        var xTemp = xEintrittsalter + MaxWert;
                                        if (xTemp > xMaxEndalter)
                                        {
                                            xMaxEndalter = (xMaxEndalter - xEintrittsalter);
                                            MaxWert = xMaxEndalter;
                                        }
                                    }
                                }
                                // KLV: DSK-3530: Die Abrufphase / Aufgeschobene Option muss auf die maximale alle Bzd draufgerechnet werden (C2B-R19)
                                else if (LebenHv is BT_KapitalbildendeVersicherung)
                                {
                                    if (LebenHv.IstLebenslangerTarif())
                                    {
                                        xHvBzd = 85;
                                        var eintrittsalterDifferenz = xEintrittsalter;
                                        var xMaxDifferenz = xHvBzd - eintrittsalterDifferenz;
                                        // The lifelong end age is 85, so the maximum is 85 minus
                                        // entry age. Example: entry age 40 gives 45, capped at the
                                        // tariff maximum. At a difference of 2 or less the default
                                        // maximum stays, because a later check rejects it anyway.
                                        if (xMaxDifferenz > 2) // Mindestdauer ist zwei Jahre, d.h. darunter schlägt die Prüfung im weiteren Verlauf sowieso an
                                        {
                                            MaxWert = xMaxDifferenz;
                                            if (MaxWert > xHvMaxBzd)
                                            {
                                                MaxWert = xHvMaxBzd;
                                            }
                                        }
                                    }
                                    else if (LebenHv.HatVerbundeneLeben())
                                    {
                                        int? xEintritsAlterMaxPerson = EintrittsalterMVP;
                                        // Da im Falle einer min Person der andere Partner (max Partner) mehr Jahre zur Beitragszahlungsdauer zuzählt behandeln wir ab jetzt alles wie bei der "max" Person
                                        var xEintrittsalterToUse = (xEintritsAlterMaxPerson > xEintrittsalter) ? xEintritsAlterMaxPerson : xEintrittsalter;
                                        var eintrittsalterDifferenz = xEintrittsalterToUse;
                                        xHvBzd = 85;
                                        int? xBzdRest = xHvBzd - eintrittsalterDifferenz;
                                        MaxWert = xBzdRest;
                                    }
                                }
                            }
                            // The retrieval phase is taken off every maximum except InvestGarant.
                            // Example: maximum 30 with 5 years retrieval phase gives 25. This also
                            // runs when the entry age is null.
                            if (!xIstInvestGarant)
                            {
                                // Abrufphase raus rechnen
                                int xAufgeschobeneOption = LebenHv.GetAbrufphaseJahre() ?? 0;
                                xHvBzd = MaxWert - xAufgeschobeneOption;
                                MaxWert = xHvBzd;
                            }

                            if (xLebenProdukt.IstPensionsfonds())
                            {
                                // DSK-9138 : Bei einmaliger Zahlungsweise Bav nicht auf 10 Jahre begrenzen
                                // SYRIVO.45b: Reaktivierung mit Anpassung: im Benutzerprofil (Benutzergruppe bis GMD im SYRIVO.45b) können auch die Rechte gesetzt werden
                                // Ggf. das neue Bav-Recht "Bav_ZeroGrenzen" beim gewählten Benutzer deaktivieren (gilt dann auch für Nicht-Offline-Scorer).
                                if (LebenHv.GewuenschteZahlungsweise == default(BT_ST_Zahlungsweise) && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
                                {
                                    MaxWert = Math.Min(MaxWert.Value, 10);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Prüfung ob abgekürzte Beitragszahlungsdauer erlaubt ist. 
        /// </summary>
        private bool AbgekuerzteBzdErlaubt()
        {
            // The -1/-1 marker from Init forbids a shortened duration before any product rule is
            // looked at.
            if ((MinWert == -1) && (MaxWert == -1))
            {
                return false;
            }

            var xLebenProdukt = Lebenprodukt;
            if (xLebenProdukt == null)
            {
                return false;
            }
            if (xLebenProdukt.IstUnterstuetzungskasse())
            {
                return false;
            }

            var xLebenHV = LebenHv;
            if (xLebenHV == null)
            {
                return false;
            }
            if (xLebenHV.IstSbu() || xLebenHV.IstSgu())
            {
                return false;
            }

            // --- spezielle Prüfungen der Beitragshöhen ---

            if (xLebenHV.IstBasisRente())
            {
                return true;
            }

            if (xLebenHV.IstRisikoversicherung())
            {
                // DSK-376, Fonds-Comfort-Rente, C1B-R1, C1B-R15, DSK-392 und DSK-393: Reineinzahung ist immer erlaubt für Todesfallkapitalanteil (Premiumbaustein)
                if (xLebenHV.IstRisikoOderTodesfallversicherung() && xLebenHV.HatTodesfallleistungFallend())
                {
                    return true;
                }
                return false;
            }
            if (xLebenHV.IstNFCR() || xLebenHV.IstFLV())
            {
                // "Reineinzahlung" hat als csv-SCHLUESSEL-Texteintrag synonym das Produktattribut
                // FondsRenteInvestGarantReinePatchEinzahlung der Bipro-Produktschnittstelle erhalten
                if (xLebenHV.Produktattribut.Contains(BT_ST_Produktattribut.FondsRenteInvestGarantReinePatchEinzahlung))
                {
                    return true;
                }
            }
            if (xLebenHV.IstLebenslangerKapitallebensTarif())
            {
                return true;
            }
            if (xLebenHV.IstComfortRente() || (xLebenHV.IstKapitallebensTarif() && xLebenHV.IstFondsgebunden()))
            {
                // Comfort pension and unit-linked endowment allow a shortened duration only at
                // tariff levels 60 and 100.
                if (xLebenHV.Tarifstufe != 60 && xLebenHV.Tarifstufe != 100)
                {
                    return false;
                }
            }
            // DSK-7942, 7946, 7950 Sonderregelung für ILP-KLV Biene Maja
            // Todesfallleistung 0 oder 2.000 Euro = sehr kleiner Risikoschutz - mehr als Bzd 45% Versicherungsdauer kLV ist nicht zugelässig
            if (xLebenProdukt.IstHauptversicherungBieneMaja())
            {
                if (xLebenHV.IstJuniorSchutzBriefOhneVersorger())
                {
                    if (xLebenHV.HatTodesfallleistung())
                    {
                        var xInfo = BT_HoeheTodesfallLeistungInfo.Create(xLebenProdukt);
                        if (xInfo != null && (xInfo.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallSchutz60.Schluessel || xInfo.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallSchutz100.Schluessel))
                        {
                            return true;
                        }
                        return false;
                    }
                    return true;
                }
                if (xLebenHV.IstJuniorSchutzBriefEinVersorger())
                {
                    var xInfo = BT_HoeheTodesfallLeistungInfo.Create(xLebenProdukt);
                    if (xInfo != null && xInfo.Schluessel == BT_HoeheTodesfallLeistungInfo.TodesfallSchutz60.Schluessel)
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Anything not ruled out above allows a shortened duration.
            return true;
        }

        public IBT_Meldung PruefeBeitragszahlungsdauer()
        {
            // LebenHV und Lebenprodukt.
            if (Lebenprodukt == null)
            {
                return null;
            }

            if (LebenHv == null)
            {
                return null;
            }

            // If no duration is allowed, nothing is checked and null is returned. Comparisons with
            // a null MinWert or MaxWert are false, so a missing limit never raises an error.
            if (IstErlaubt())
            {
                var xBeitragszahlungsdauer = LebenHv.GetBeitragszahlungsdauerInJahren() ?? 0;

                // Zero covers both a missing value and an explicit zero; either one is reported as
                // an unfilled field.
                if (xBeitragszahlungsdauer == 0)
                {
                    string xMeldungsText = string.Format(Properties.Resources.FehlerDatenklasseNichtBestueckt, Feldtext);
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(xMeldungsText);
                }

                if (xBeitragszahlungsdauer < MinWert)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(string.Format(Properties.Resources.FehlerMinBzd, MinWert));
                }
                if (xBeitragszahlungsdauer > MaxWert)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(string.Format(Properties.Resources.FehlerMaxBzd, MaxWert));
                }
            }

            return null;
        }

        public IBT_Meldung PruefeAbgekuerzteBzdErlaubt()
        {
            if (Lebenprodukt == null)
            {
                return null;
            }

            bool xAbgeKuerzteBzdNichtErlaubt = true;
            if (IstErlaubt())
            {
                xAbgeKuerzteBzdNichtErlaubt = false;
            }

            var xIstAufgeschobeneOption = false;
            var xIstTodesfallSchutzKomplettOderAufgeschoben = false;

            var xLebenHV = LebenHv;
            if (xLebenHV != null)
            {
                var xVersDauerJahre = LebenHv.DauerInJahren() ?? 0;
                var xBzdInJahre = LebenHv.GetBeitragszahlungsdauerInJahren() ?? 0;
                var xAbrufPhaseJahre = LebenHv.GetAbrufphaseJahre() ?? 0;
                // The shortened duration counts as a deferred option when the gap between term and
                // payment duration equals exactly the retrieval phase. Example: term 30, duration
                // 25, retrieval phase 5.
                xIstAufgeschobeneOption = ((xVersDauerJahre - xBzdInJahre) == xAbrufPhaseJahre);
                if (xLebenHV.IstRisikoOderTodesfallversicherung() && xLebenHV.Produktgruppe == BT_ST_Produktgruppe.ZusatzBausteinRisiko && xLebenHV.Produktattribut.Contains(BT_ST_Produktattribut.Familie))
                {
                    xIstTodesfallSchutzKomplettOderAufgeschoben = true;
                }
            }

            // An error is raised only when all exclusions fail and IstErlaubt returned false.
            // LebenHv is only dereferenced here when it is present.
            if (!Lebenprodukt.IstEinmalbeitrag() && !xIstAufgeschobeneOption && !xIstTodesfallSchutzKomplettOderAufgeschoben && xLebenHV != null && xLebenHV.IstBeitragszahlungsdauerAbgekuerzt() && xAbgeKuerzteBzdNichtErlaubt)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Abgekürzte Beitragszahlungsdauer ist für diesen Tarif nicht zugelassen.");
            }

            return null;
        }

        /// <summary>
        /// Methode setzt die Beitragzahlungsdauer am LebenProdukt für alle Beiträge.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_bzdJahre"></param>
        /// <param name="_bzdMonate"></param>
        public static void SetBeitragszahlungsDauer(BT_Produkt _lebenProdukt, int? _bzdJahre, int? _bzdMonate = null)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            var xHauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (xHauptversicherung == null)
            {
                return;
            }
            // Nur echte Beiträge (keine Zuzahlung)
            IEnumerable<BT_Beitrag> xHVBeiträge = xHauptversicherung.Beitrag.Where(
                (_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung));
            IEnumerable<BT_Beitrag> xZusatzversicherungBeiträge = _lebenProdukt.Beitrag.Where(
                (_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung));

            // A null year count clears the duration on all non-top-up premiums and adds no
            // premiums.
            if (!_bzdJahre.HasValue)
            {
                foreach (BT_Beitrag xBeitrag in xHVBeiträge)
                {
                    xBeitrag.Dauer = null;
                }
                foreach (BT_Beitrag xBeitrag in xZusatzversicherungBeiträge)
                {
                    xBeitrag.Dauer = null;
                }
                return;
            }

            // At least one premium is ensured on both the main insurance and the product so the
            // duration has a place to go.
            if (!xHVBeiträge.Any())
            {
                xHauptversicherung.Beitrag.Add(new BT_Beitrag()
                {
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                });
            }
            if (!xZusatzversicherungBeiträge.Any())
            {
                _lebenProdukt.Beitrag.Add(new BT_Beitrag()
                {
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                });
            }

            var xAbrufphaseJahre = xHauptversicherung.GetAbrufphaseJahre() ?? 0;

            int xMaxBzdInJahren;
            if (_lebenProdukt.IstBav() && xHauptversicherung.IstInvestGarant())
            {
                // dort gibt es eine spez. Investierungsphase, diese ist aber nicht in den anderen GRID-Elementen zu finden
                xMaxBzdInJahren = xHauptversicherung.DauerInJahren() ?? 0;
            }
            else
            {
                // The maximum is the term minus the retrieval phase. BAV InvestGarant keeps the
                // full term because its investment phase is kept elsewhere. Example: 35 years with
                // 5 years retrieval phase gives 30.
                xMaxBzdInJahren = (xHauptversicherung.DauerInJahren() ?? 0) - xAbrufphaseJahre;
            }

            if (!xHauptversicherung.IstLebenslangerTarif())
            {
                // For a term-limited tariff, the duration is capped at the maximum. A bonus
                // pension (Zulagenrente) always gets the maximum. A care pension is only changed
                // when the maximum is positive.
                if ((_bzdJahre > xMaxBzdInJahren) || xHauptversicherung.IstZulagenRente())
                {
                    // x.cLRF4:	Zulagenrente (DSK-7805)
                    if (xHauptversicherung.IstPflegeRente())
                    {
                        if (xMaxBzdInJahren > 0)
                        {
                            // Bei x.cRUR1 + x.cRU12 ist keine Bzd möglich
                            _bzdJahre = xMaxBzdInJahren;
                        }
                    }
                    else
                    {
                        _bzdJahre = xMaxBzdInJahren;
                    }
                }
            }

            // Erst die HV-Beiträge
            // Dann alle ZVB-Beiträge
            IEnumerable<BT_Beitrag> xBeiträge = xHVBeiträge.Union(xZusatzversicherungBeiträge);
            foreach (BT_Beitrag xBeitrag in xBeiträge)
            {
                // Anfangsbeitrag ignorieren!
                if (xBeitrag.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag)
                {
                    // Bei Einmalbeitrag keine Bzd setzen
                    if (_lebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        xBeitrag.SetDauer(_bzdJahre, _bzdMonate);
                    }
                }
            }

            foreach (BT_Elementarprodukt xZvb in _lebenProdukt.GetZusatzVersicherungen())
            {
                if (!xZvb.Beitrag.Any())
                {
                    xZvb.Beitrag.Add(new BT_Beitrag());
                }
                foreach (BT_Beitrag xZvbBeitrag in xZvb.Beitrag)
                {
                    var xTempBzdJahre = _bzdJahre;
                    var xTempBzdMonate = _bzdMonate;

                    // Es kann sein, dass die BZD zu groß ist und in der PruefeBeitragszahlungsdauer abgewiesen wird
                    // Solche Zvb-Dauern blockieren die MDI-Berechnung später -> also an die HV-Dauer runterkappen
                    // Bei Zvb-Dauern > 31 kappt aber BT_ElementarprodukteKorrektur.KorrigiereMaxDauer evtl. die Zvb-Dauer auf 31.
                    // Wird keine Dauer gesetzt, dann gibt es dort keine Probleme
                    if (xZvb.Dauer != null)
                    {
                        var xLaufzeit = xZvb.Dauer.LaufzeitJahre ?? 0;
                        var xLaufzeitMonate = xZvb.Dauer.LaufzeitMonate ?? 0;
                        var xBZD = (_bzdJahre ?? 0) * 12;
                        // The comparison is done in months. Example: 20 years against a rider term
                        // of 15 years and 6 months, that is 240 > 186, so the rider keeps its own
                        // term.
                        if (xBZD + (_bzdMonate ?? 0) > (xLaufzeit * 12 + xLaufzeitMonate))
                        {
                            xTempBzdJahre = xZvb.Dauer.LaufzeitJahre;
                            xTempBzdMonate = xZvb.Dauer.LaufzeitMonate;
                        }
                    }
                    xZvbBeitrag.SetDauer(xTempBzdJahre, xTempBzdMonate);
                }
            }
        }

        /// <summary>
        /// Prüft ob die entferntwortlichen Dauern an den Beiträgen aktualisiert werden müssen:
        /// - Es gibt noch keine Dauer
        /// - Beitragszahlungsdauer hat sich geändert
        /// - Welche werden nach einem Wechsel auf einen Tarif mit anderer max. kLV-Dauer angepasst (z.B. B61-70)
        /// </summary>
        /// <param name="_alteDauer"></param>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public static bool MussBzdAngepasstWerden(BT_Dauer _alteDauer, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // Die Beiträge des Produkts "können" an Zvb-Elementarprodukten, deren Dauer ersetzt werden sollen, auch NULL sein

            var xHauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (xHauptversicherung == null)
            {
                return false;
            }
            // With no previous duration, an update is always needed.
            if (_alteDauer == null)
            {
                return true;
            }

            BT_Dauer xBeitragszahlungsDauer = new BT_Dauer();

            if (_lebenProdukt.Dauer != null)
            {
                // The expected payment duration is the product term minus the retrieval phase,
                // with the months carried over unchanged.
                xBeitragszahlungsDauer.LaufzeitJahre = _lebenProdukt.Dauer.LaufzeitJahre - (xHauptversicherung.GetAbrufphaseJahre() ?? 0);
                xBeitragszahlungsDauer.LaufzeitMonate = _lebenProdukt.Dauer.LaufzeitMonate;
            }

            // Es kann sein, dass beim Zvb alle Beiträge löscht wurden. Der Zvb ist aber noch vorhanden.
            IEnumerable<BT_Beitrag> alleBeitraegeInKLVundZvb = _lebenProdukt.Beitrag.Union(xHauptversicherung.Beitrag);
            if (alleBeitraegeInKLVundZvb.Count() == 0)
            {
                return true;
            }

            // Hat noch kein Beitrag eine Dauer, dann muss sie gesetzt werden
            if (!alleBeitraegeInKLVundZvb.Any(_beitrag => _beitrag.Dauer != null))
            {
                return true;
            }

            // Die Dauer muss sich geändert haben
            foreach (var xBeitrag in alleBeitraegeInKLVundZvb)
            {
                if (xBeitrag.Dauer != null)
                {
                    // Einmalbeiträge und einmalige Zuzahlungen haben keine Dauer (sofern sie nicht bereits aus ex. Verträgen mit Dauer befüllt sind)
                    // dann wird der Wert mit Default True überschrieben. Ticket BSTPRO-953
                    if (xBeitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        // Die alte BeitragszahlungsDauer ist nicht die Abrufphase, also einfach prüfen
                        if ((xBeitrag.Dauer > xBeitragszahlungsDauer) || xBeitrag.Dauer.Equals(_alteDauer))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Methode korrigiert Beitragszahlungsdauer am LebenProdukt.
        /// Der zulaessige Wert wird in <see cref="BT_Produktbaustein.GetBeitragszahlungsdauerInJahren"/> abgefragt.
        /// Bei fehlendem Wert oder Wert gleich Null wird der berechnete Wert gesetzt.
        /// </summary>
        public static void KorrigiereBeitragszahlungsdauer(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            var xLebenHV = _lebenProdukt.GetHauptVersicherung();
            if (xLebenHV == null)
            {
                return;
            }

            // A single payment clears the dynamic values and sets the duration to 0 years and 0
            // months on all premiums.
            if (_lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // V72 Einmalbeitrag bei KLV Dynamik: wenn die kLV mit der kLVKD gefüllt wurde, dann muss die Dyn-Einmalbeitrag-Werte an der HV gelöscht werden
                // hier im Dll um die VorhandeneHauptversicherung leichter darauf zugreifen zu können
                BT_DynamikAuswahl.FuelleBipro(null, _lebenProdukt);

                // JIRA-593: bei Einmalzahlung die Beitragszahlungsdauer auf Null setzen!
                SetBeitragszahlungsDauer(_lebenProdukt, 0, 0);
                return;
            }

            int? xBeitragszahlungsdauer = xLebenHV.GetBeitragszahlungsdauerInJahren();
            // DSK-911: Dadurch wird _nur_ bei Ansparphasen beim RV-Zulagenmodell die Versicherungsdauer als BZD übernommen. Bei den richtigen Zulagentarifen des RV (C1B-R12 + C1B-R15 (DSK-3869)) wird die überhaupt nicht angeboten.
            if (_lebenProdukt.IstZulagenRente() || (((xBeitragszahlungsdauer == null) || (xBeitragszahlungsdauer == 0)) && (_lebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6) && !_lebenProdukt.IstWertkonto()))
            {
                int? xJahreMaxBzd = xLebenHV.DauerInJahren() - (xLebenHV.GetAbrufphaseJahre() ?? 0);
                int? xMonateMaxBzd = xLebenHV.DauerInMonate();
                SetBeitragszahlungsDauer(_lebenProdukt, xJahreMaxBzd, xMonateMaxBzd);
            }
            else
            {
                if (xLebenHV.Dauer != null && (xLebenHV.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && !_lebenProdukt.IstKapitalisierungsTarif()))
                {
                    int? xVersicherungsdauerInJahren = xLebenHV.DauerInJahren();
                    if (xVersicherungsdauerInJahren != null)
                    {
                        int? xDauerInMonaten = xLebenHV.Dauer.LaufzeitMonate;

                        // HV-Beiträge und Zusatzversicherungs-Beiträge Dauern korrigieren
                        // ACHTUNG: Wechseln wir den Tarif im SYRIVO.16 im Angebotsbaum auf die Rente, dann wird die alte BZD nicht
                        // 							in Bez. mit dem neuen Endalter gesetzt. BT_DynamikAuswahl.UpdatePanelImFRV wird aufgerufen und damit
                        // 							fürs FRV haben wir die neue BZD. An der HV haben wir aber immer noch die alte BZD.
                        //							Die Korrektur der EA/Endalter erfolgte aber noch bevor die SYRIVO.Net.GUI.BT587BT_DynamikAuswahl auf dem Panel
                        //							neu aufgerufen wurde. HIER siehe auch die Extra-Korrektur bei der KLV-Dynamik (_fuerDynamik = false)
                        IEnumerable<BT_Beitrag> xBeitraegeDerZusatzversicherungen = _lebenProdukt.Beitrag.Where(
                            (_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung));
                        foreach (BT_Beitrag xBeitrag in xBeitraegeDerZusatzversicherungen)
                        {
                            BT_VersicherungsdauerHV.KorrigiereDauer(xBeitrag, xVersicherungsdauerInJahren, xDauerInMonaten,
                                _lebenProdukt.Beginn_DateTime, true);
                        }
                        IEnumerable<BT_Beitrag> xHauptVerBeitraege = xLebenHV.Beitrag.Where(
                            (_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag));
                        foreach (var xBeitrag in xHauptVerBeitraege)
                        {
                            BT_VersicherungsdauerHV.KorrigiereDauer(xBeitrag, xVersicherungsdauerInJahren, xDauerInMonaten,
                                _lebenProdukt.Beginn_DateTime, true);
                        }
                    }
                }
            }
        }

        public bool KorrigiereBZD(out IBT_Meldung _meldung)
        {
            if (Lebenprodukt == null || LebenHv == null)
            {
                _meldung = null;
                return false;
            }

            var xIstEinmalbeitrag = LebenHv.IstEinmalbeitrag();
            var xIstSofortbeginnend = LebenHv.IstSofortbeginnend();

            var xBzdInPrdJahren = LebenHv.GetBeitragsZahlungsDauerJahre();
            var xBzdInPrdMonaten = LebenHv.GetBeitragsZahlungsDauerMonate();

            int? xMaxVersDauerInJahren = LebenHv.DauerInJahren() - (LebenHv.GetAbrufphaseJahre() ?? 0);
            int? xMaxVersDauerInMonaten = LebenHv.DauerInMonate();

            // For single payment or immediate start the duration is cleared only if it is
            // non-zero. If it is already zero, nothing is reported.
            if (xIstEinmalbeitrag || xIstSofortbeginnend)
            {
                // SSP-2254** DSK-3828: nur im Zweifel auf 0 setzen, d.h. wenn Beitragszahlungsdauer <> 0 ist
                // Es war vorher so, dass ein erzwungener Wechsel auf Einmalbeitrag dazu führte, dass alle Beiträge auf 1 Jahr BZD gesetzt wurden!
                // Was aber fachlich unsinnig ist.
                if (xBzdInPrdJahren > 0 || xBzdInPrdMonaten > 0)
                {
                    var xMeldungsPrefix = xIstEinmalbeitrag ? "Beitragszahlungsdauer ist bei Tarifen gegen Einmalbeitrag nicht erlaubt." : "Beitragszahlungsdauer ist bei sofortbeginnenden Tarifen nicht erlaubt.";
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(xMeldungsPrefix);
                    SetBeitragszahlungsDauer(Lebenprodukt, 0, 0);

                    return true;
                }
                _meldung = null;
                return false;
            }

            if (!AbgekuerzteBzdErlaubt())
            {
                // Weichen die Beitragszahlungsdauern von den Werten ab wird die maximale Dauer gesetzt (im Zweifel besser als auf den kleinsten Wert zu setzen).
                if (((xMaxVersDauerInJahren.HasValue && xMaxVersDauerInJahren != xBzdInPrdJahren) || (xMaxVersDauerInMonaten.HasValue && xMaxVersDauerInMonaten != xBzdInPrdMonaten)))
                {
                    // DSK-3868: Meldungstext für UKasse
                    if (Lebenprodukt.IstUnterstuetzungskasse())
                    {
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(Properties.Resources.FehlerKeineAbweichendeBzdUkasse, xMaxVersDauerInJahren));
                    }
                    else
                    {
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(Properties.Resources.FehlerKeineAbweichendeBzdTarif);
                    }
                    SetBeitragszahlungsDauer(Lebenprodukt, xMaxVersDauerInJahren, xMaxVersDauerInMonaten);

                    return true;
                }
            }

            // BZD unter Min
            if (MinWert > 0 && (xBzdInPrdJahren < MinWert))
            {
                // Bzd komplett nicht angegeben?
                if (xBzdInPrdJahren == 0 && xBzdInPrdMonaten == 0 && xMaxVersDauerInJahren != null)
                {
                    string xMeldungsText = "Bei diesem Tarif muss die Beitragszahlungsdauer vorgegeben werden. Sie wurde auf ";

                    int? xTempBzdJahre = xMaxVersDauerInJahren;
                    var xTempBzdMonate = xMaxVersDauerInMonaten;

                    // When the duration has months, one year is taken off so the whole does not
                    // exceed MaxWert. Example: MaxWert 20 with 6 months set gives 19 years and 6
                    // months.
                    if ((xMaxVersDauerInJahren > MaxWert) || (((xMaxVersDauerInJahren == MaxWert) && (xMaxVersDauerInMonaten > 0))))
                    {
                        xTempBzdJahre = MaxWert;
                        if (xTempBzdMonate > 0)
                        {
                            xTempBzdJahre--;
                        }
                    }

                    if (xTempBzdMonate > 0)
                    {
                        xMeldungsText += xTempBzdJahre + " Jahre und " + xTempBzdMonate + " Monate gesetzt.";
                    }
                    else
                    {
                        xMeldungsText += xTempBzdJahre + " Jahre gesetzt.";
                    }
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(xMeldungsText);
                    SetBeitragszahlungsDauer(Lebenprodukt, xTempBzdJahre, xTempBzdMonate);

                    return true;
                }
                // Ansonsten Min gesetzt setzen
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen("Die Beitragszahlungsdauer muss mindestens " + MinWert + " Jahre betragen.");
                // The minimum in years is set together with the months of the term.
                SetBeitragszahlungsDauer(Lebenprodukt, MinWert, xMaxVersDauerInMonaten);

                return true;
            }

            // BZD über Max
            if ((MaxWert > 0) && (xBzdInPrdJahren > MaxWert))
            {
                string xMeldungsText;

                // Max Dauer
                var xGesetzteJahre = MaxWert;
                int? xGesetzteMonate = xBzdInPrdMonaten;

                // Input months take one year off the maximum, so years plus months stay within
                // MaxWert. Example: 25 years 3 months with maximum 20 gives 19 years 3 months.
                if (xBzdInPrdMonaten > 0)
                {
                    // Keine Monate addieren, wenn Monate in EingabeBZD 0 ist, DSK-7465
                    xGesetzteJahre--;
                }

                // If the result would still be longer than the term minus the retrieval phase,
                // that limit is used instead.
                if ((xGesetzteJahre > xMaxVersDauerInJahren)
                    || ((xGesetzteJahre == xMaxVersDauerInJahren) && (xBzdInPrdMonaten > xMaxVersDauerInMonaten)))
                {
                    // ... fallback
                    xGesetzteJahre = xMaxVersDauerInJahren;
                    xGesetzteMonate = xMaxVersDauerInMonaten;
                    xMeldungsText =
                        "Die Beitragszahlungsdauer darf nicht länger als die Dauer (bis zum Beginn der Abrufphase) sein.";
                }
                else if (xBzdInPrdMonaten > 0)
                {
                    xMeldungsText = "Die Beitragszahlungsdauer darf nicht länger als " + xGesetzteJahre + " Jahre und " +
                                    xGesetzteMonate + " Monate sein.";
                }
                else
                {
                    xMeldungsText = "Die Beitragszahlungsdauer musste auf " + xGesetzteJahre + " Jahre angepasst werden.";
                }
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(xMeldungsText);
                SetBeitragszahlungsDauer(Lebenprodukt, xGesetzteJahre, xGesetzteMonate);

                return true;
            }

            // BZD gleich Dauer (Fallback ist Max (da ist oben schon das Korrigieren der Dauer inkl Dialog passiert)
            if ((xBzdInPrdJahren > xMaxVersDauerInJahren) && (xMaxVersDauerInJahren > 0)
                || ((xBzdInPrdJahren == xMaxVersDauerInJahren) && (xBzdInPrdMonaten > xMaxVersDauerInMonaten) && (xMaxVersDauerInMonaten > 0)))
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen("Die Beitragszahlungsdauer darf nicht länger als die Dauer (bis zum Beginn der Abrufphase) sein.");
                SetBeitragszahlungsDauer(Lebenprodukt, xMaxVersDauerInJahren, xMaxVersDauerInMonaten);

                return true;
            }

            _meldung = null;
            return false;
        }
    }
}
