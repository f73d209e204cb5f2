/*
 * Prunes a life-insurance application's risk-assessment data (Risikopruefung) so that it matches
 * what the navigation screens and the product still call for, and resets derived results. The two
 * Suche… methods walk the navigation item tree and collect matching items into a caller-supplied
 * list. The Loescht… methods each check the main product, the person's Risikopruefung and whether
 * a given screen ID is reachable in the navigation, then remove a Gliederungspunkt, an element or
 * a whole Fragenkomplex. LoeschePruefergebnisse clears the check result and product conditions,
 * then always removes the "rechneMich" markers through LoescheRechneMich.
 * LoescheFragenkomplexeOhneElemente removes Fragenkomplexe left empty by this pruning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BL.Antrag.BT_BLAntrag, IDisposable
    {
        #region Navigation
        /// <summary>
        /// Collects every child item with a non-empty fixedID into _screen, skipping any whose name
        /// and fixedID pair is already there. On the first call with _navigation true, only
        /// top-level items whose name contains "Navigation" are entered, and recursion goes only
        /// into their "Navigation" children. Every deeper call passes false, so from then on all
        /// items pass the check and all children are searched.
        /// </summary>
        private void SucheAlleInkonsistentenNavigationsItems(List<BL.Compass.item> _items, bool _navigation, string _vpname, ref List<BL.Compass.item> _screen)
        {
            for (int i = 0; i < _items.Count(); i++)
            {
                var elternItem = _items.ElementAt(i);
                if (elternItem.name.Contains("Navigation") || !_navigation)
                {
                    var hitem = elternItem.item1.Where(_i => _i.fixedID != null && _i.fixedID != "");
                    if (hitem.Any())
                    {
                        foreach (var item in hitem)
                        {
                            // The duplicate check is on name plus fixedID, so two items with the
                            // same name but different fixedIDs are both kept.
                            if (!_screen.Where(_s => _s.name == item.name && _s.fixedID == item.fixedID).Any())
                            {
                                _screen.Add(item);
                            }
                        }
                    }
                    SucheAlleInkonsistentenNavigationsItems(_navigation ? elternItem.item1.Where(_s => _s.name.Contains("Navigation")).ToList() : elternItem.item1, false, _vpname, ref _screen);
                }
            }
        }

        /// <summary>
        /// Works like SucheAlleInkonsistentenNavigationsItems, but a child matches when its name
        /// contains _name or its objekt contains _objekt. Recursion always goes into all children
        /// with _navigation false.
        /// </summary>
        private void SucheAlleNavigationsItemsZuName(List<BL.Compass.item> _items, bool _navigation, string _name, string _objekt, ref List<BL.Compass.item> _screen)
        {
            for (int i = 0; i < _items.Count(); i++)
            {
                var elternItem = _items.ElementAt(i);
                if (elternItem.name.Contains("Navigation") || !_navigation)
                {
                    var hitem = elternItem.item1.Where(_i => _i.name != null && _i.name.Contains(_name) || _i.objekt != null && _i.objekt.Contains(_objekt));
                    if (hitem.Any())
                    {
                        foreach (var item in hitem)
                        {
                            // Deduplicates by name only, so a second item with the same name is
                            // dropped even if its fixedID differs.
                            if (!_screen.Where(_s => _s.name == item.name).Any())
                            {
                                _screen.Add(item);
                            }
                        }
                    }
                    SucheAlleNavigationsItemsZuName(elternItem.item1, false, _name, _objekt, ref _screen);
                }
            }
        }
        #endregion

        #region Bereinige Antrag beim Navigieren
        /// <summary>
        /// Removes the "Zweck" Gliederungspunkt from the Versicherung Fragenkomplex when purpose
        /// questions are not needed. It applies only when the main insurance is a risk, capital or
        /// Vwl tariff, the person has a Risikopruefung with Fragenkomplexe, and question
        /// "_100000713" exists in block "27".
        /// </summary>
        private void LoeschtVersicherungsZweckExpander(BT_Person _person, DM.Bipro.Tarifierung.BT_Antrag _antrag, BL.Compass.screen _screen, string _vpName)
        {
            var ep = _antrag.GetLebenElementarProdukte().FirstOrDefault(_ep => _ep.IstHauptversicherung == true);
            if (!ep.IstRisikoKapitalOderVwltarif())
            {
                return;
            }
            var risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<DM.Bipro.Leben.BT_Risikopruefung>().FirstOrDefault();
            if (risikopruefung == null || risikopruefung.Fragenkomplex.Count == 0)
            {
                return;
            }
            if (SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "_100000713", false) == null)
            {
                return;
            }
            // Zweck
            if (_screen != null && _screen.navigation != null)
            {
                // With navigation present, the block is kept only while screen "9029" is still
                // reachable in the navigation tree.
                if (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, "9029", true, _vpName)))
                {
                    LoeschtGliderungspunktAusRisikopruefung(risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Versicherung, "Zweck");
                }
            }
            else
            {
                // Without navigation, the insured sum decides. If the Versicherungssumme is 0, the
                // Beitragssumme is used instead.
                decimal dvs = ep.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                if (dvs == 0)
                {
                    dvs = ep.GetVersicherungssummeOderLeistungWert(DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                }
                // The block is kept only for sums from 250000 to 500000 inclusive. For example,
                // 300000 keeps it, while 600000 removes it, and so does 0 when both values are 0.
                if (dvs < 250000 || dvs > 500000)
                {
                    LoeschtGliderungspunktAusRisikopruefung(risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Versicherung, "Zweck");
                }
            }
        }

        /// <summary>
        /// Only the first Fragenkomplex with the given ArtID is changed. Within it, every
        /// Gliederungspunkt whose Text contains _text is removed, not just the first.
        /// </summary>
        private void LoeschtGliderungspunktAusRisikopruefung(DM.Bipro.Leben.BT_Risikopruefung _risikopruefung, DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis _artId, string _text)
        {
            var rFragenkomplex = _risikopruefung.Fragenkomplex.FirstOrDefault(f => f.ArtID == _artId);
            if (rFragenkomplex != null)
            {
                rFragenkomplex.Element.RemoveAll(e => e is DM.Bipro.Allgemein.BT_Gliederungspunkt && (e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text.Contains(_text));
            }
        }

        /// <summary>
        /// Returns true when the caller should remove the income expander. That holds only if the
        /// Einkommen screen is missing from the navigation and block "27" contains one of the
        /// questions "_135", "_160" or "_171" as a BT_FrageZahlMitEinheit. Every other path returns
        /// false.
        /// </summary>
        private bool LoeschtEinkommenExpander(BT_Person _person, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag _antrag, BL.Compass.screen _screen, string _vpName)
        {
            var rp = _person.GetRisikopruefung();
            var risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<DM.Bipro.Leben.BT_Risikopruefung>().FirstOrDefault();
            if (risikopruefung.Fragenkomplex.Count == 0)
            {
                return false;
            }
            // Returns false unless some Risikopruefung of the person has an Einkommen
            // Fragenkomplex.
            if (!rp.Any(_ris => _ris.Fragenkomplex != null && _ris.Fragenkomplex.Any(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Einkommen)))
            {
                return false;
            }
            if (_screen != null && _screen.navigation != null)
            {
                // The Einkommen screen has a different navigation ID when any life product is an
                // NES product: "17927" instead of "9019".
                string id = _antrag.GetLebenProdukte().Any(lp => lp.IstNES()) ? "17927" : "9019";

                if (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, id, true, _vpName)))
                {
                    // The "is" test is false when the search returns null, so a missing question
                    // falls through to the next check.
                    if (SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "_135", false) is DM.Zendelio.Allgemein.BT_FrageZahlMitEinheit)
                    {
                        return true;
                    }
                    if (SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "_160", false) is DM.Zendelio.Allgemein.BT_FrageZahlMitEinheit)
                    {
                        return true;
                    }
                    if (SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "_171", false) is DM.Zendelio.Allgemein.BT_FrageZahlMitEinheit)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the attachment Gliederungspunkt from the Sonstige Fragenkomplex when neither
        /// attachment screen "8490" nor "16563" can be reached. The element is the first one whose
        /// Text contains "GS004_001" or "LV100_820".
        /// </summary>
        private void LoeschtEinkommenFormular(BT_Person _person, BL.Compass.screen _screen, string _vpName)
        {
            var risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<DM.Bipro.Leben.BT_Risikopruefung>().FirstOrDefault();
            if (risikopruefung.Fragenkomplex.Count == 0)
            {
                return;
            }
            var rFragenkomplex = risikopruefung.Fragenkomplex.FirstOrDefault(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige);
            if (rFragenkomplex == null)
            {
                return;
            }
            // Anlage
            var rElement = rFragenkomplex.Element.FirstOrDefault(e => e is DM.Bipro.Allgemein.BT_Gliederungspunkt && (((e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text != null && (e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text.Contains("GS004_001")) || ((e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text != null && (e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text.Contains("LV100_820"))));
            if (rElement == null)
            {
                return;
            }
            // Nothing is removed while the current screen is itself one of the two attachment
            // screens, or when no navigation is available.
            if (_screen != null && _screen.navigation != null && _screen.fixedID != "8490" && _screen.fixedID != "16563")
            {
                if (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, "8490", true, _vpName)) && (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_screen.navigation.item, "16563", true, _vpName))))
                {
                    rFragenkomplex.Element.Remove(rElement);
                }
            }
        }
        /// <summary>
        /// Overload that searches a given navigation item list. It also requires the Sonstige
        /// Fragenkomplex to have a Bezeichnung containing "Anlagen".
        /// </summary>
        private void LoeschtEinkommenFormular(BT_Person _person, DM.Bipro.Tarifierung.BT_Antrag _antrag, List<BL.Compass.item> _nav, string _vpName)
        {
            var risikopruefung = _person.ZusaetzlichePartnerdaten.OfType<DM.Bipro.Leben.BT_Risikopruefung>().FirstOrDefault();
            if (risikopruefung.Fragenkomplex.Count == 0)
            {
                return;
            }
            var rFragenkomplex = risikopruefung.Fragenkomplex.FirstOrDefault(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung.Contains("Anlagen"));
            if (rFragenkomplex == null)
            {
                return;
            }
            // Anlage
            var rElement = rFragenkomplex.Element.FirstOrDefault(e=>e is DM.Bipro.Allgemein.BT_Gliederungspunkt && (((e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text != null && (e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text.Contains("GS004_001")) || ((e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text != null && (e as DM.Bipro.Allgemein.BT_Gliederungspunkt).Text.Contains("LV100_820"))));
            if (rElement == null)
            {
                return;
            }
            if (_nav != null)
            {
                // Only the top level of _nav is checked here. SucheScreenInNavigationsItems then
                // searches for both attachment screens before the element is removed.
                if (!_nav.Any(_a=>_a.fixedID=="8490" || _a.fixedID=="16563"))
                {
                    if (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_nav, "8490", true, _vpName)) && (String.IsNullOrEmpty(SucheScreenInNavigationsItems(_nav, "16563", true, _vpName))))
                    {
                        rFragenkomplex.Element.Remove(rElement);
                    }
                }
            }
            // Runs even when _nav is null. If the "Anlagen" complex has no elements left, every
            // Sonstige complex named "Anlagen" is removed from the Risikopruefung.
            if (rFragenkomplex.Element.Count == 0)
            {
                risikopruefung.Fragenkomplex.RemoveAll(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung.Contains("Anlagen"));
            }
        }
        #endregion

        #region Loeschen von Technischen Daten

        /// <summary>
        /// Static helper that empties the technischeDaten string of the application's first
        /// Antragspruefung. It does nothing when the application, the check or the data is absent.
        /// </summary>
        public static void LoescheTechnischeCompassDaten(DM.Bipro.Tarifierung.BT_Antrag _antrag)
        {
            if (_antrag != null)
            {
                var pruefung = _antrag.GetErsteAntragspruefung();
                if (pruefung != null)
                {
                    if (!String.IsNullOrEmpty(pruefung.technischeDaten))
                    {
                        pruefung.technischeDaten = "";
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Drops the stored check result and, in the same step, the Kondition of the sales product
        /// and of all life and health products at both levels, since conditions belong to that
        /// result. LoescheRechneMich runs whether or not a result existed.
        /// </summary>
        public void LoeschePruefergebnisse()
        {
            var pruefung = Antrag.GetErsteAntragspruefung();
            if (pruefung != null)
            {
                if (pruefung.Pruefergebnis != null)
                {
                    pruefung.Pruefergebnis = null;
                    LoeschtKondition(TAA.Verkaufsprodukt);
                    LoeschtKondition(TAA.GetLebenProdukte());
                    LoeschtKondition(TAA.GetLebenElementarProdukte());
                    LoeschtKondition(TAA.GetKrankenProdukte());
                    LoeschtKondition(TAA.GetKrankenElementarProdukte());
                }
            }
            LoescheRechneMich();
        }

        #region rechne mich
        /// <summary>
        /// For every insured person and every Risikopruefung among the person's
        /// ZusaetzlichePartnerdaten, removes the "rechneMich" technical info. That info is only on
        /// the first element of each Fragenkomplex. With _loescheSperrenFlag set,
        /// LoescheSperrenFlag also runs on each of those Fragenkomplex lists.
        /// </summary>
        public void LoescheRechneMich(bool _loescheSperrenFlag = false)
        {
            foreach (var person in GetVersichertePersonen())
            {
                for (int i = 0; i < person.ZusaetzlichePartnerdaten.Count; i++)
                {
                    // ZusaetzlichePartnerdaten holds other data types too, so entries that are not
                    // a Risikopruefung are skipped.
                    var risikopruefung = person.ZusaetzlichePartnerdaten[i] as DM.Bipro.Leben.BT_Risikopruefung;
                    if (risikopruefung == null)
                    {
                        continue;
                    }
                    foreach (var rFragenkomplex in risikopruefung.Fragenkomplex)
                    {
                        if (rFragenkomplex.Element.Count > 0)
                        {
                            rFragenkomplex.Element[0].RemoveTechnischeInfo("rechneMich");
                        }
                    }
                    if (_loescheSperrenFlag)
                    {
                        LoescheSperrenFlag(risikopruefung.Fragenkomplex);
                    }
                }
            }
        }
        #endregion

        #region Produkt Bearbeitung

        /// <summary>
        /// Sets Kondition to null on every product building block passed in. An empty sequence
        /// leaves everything unchanged.
        /// </summary>
        public static void LoeschtKondition(IEnumerable<DM.Bipro.Tarifierung.BT_Produktbaustein> _produkte)
        {
            foreach (var produkt in _produkte)
            {
                produkt.Kondition = null;
            }
        }

        #endregion
        /// <summary>
        /// Removes empty Fragenkomplexe of the kinds Beruf, Hobby, Ausland, Versicherung, Einkommen
        /// and Gesundheit from the list. For Einkommen, it may also reset the OK button. Non-empty
        /// complexes are kept.
        /// </summary>
        public void LoescheFragenkomplexeOhneElemente(List<DM.Bipro.Allgemein.BT_Fragenkomplex> _risikopruefung)
        {
            var fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Beruf);
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                }
            }
            fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Hobby);
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                }
            }
            fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Ausland);
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                }
            }
            
            // Risikopruefung Fragenblock Versicherung
            fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Versicherung);
            // After one empty Versicherung complex is removed, the lookup repeats once, so up to
            // two empty Versicherung complexes are removed in one call.
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                    fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Versicherung);
                    if (fragenkomplex != null)
                    {
                        if (fragenkomplex.Element.Count == 0)
                        {
                            _risikopruefung.Remove(fragenkomplex);
                        }
                    }
                }
            }
            // Risikopruefung Fragenblock Einkommen
            fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Einkommen);
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                }
                else
                {
                    // OK Button resetten
                    var element = fragenkomplex.Element[0] as DM.Bipro.Allgemein.BT_Gliederungspunkt;
                    // The OK-button info is only looked for on the first element, and only when
                    // that element is a Gliederungspunkt.
                    if (element != null)
                    {
                        // Only the mandatory simple questions count. If any of them lacks an
                        // answer, okbutton stays false and the "OKButton" info is kept.
                        var list = element.Element.Where(_e => _e is DM.Bipro.Allgemein.BT_EinfacheFrage && (_e as DM.Bipro.Allgemein.BT_EinfacheFrage).Optional == false);
                        bool okbutton = true;
                        foreach (var item in list)
                        {
                            if (!FrageHatAntwort(item as DM.Bipro.Allgemein.BT_EinfacheFrage))
                            {
                                okbutton = false;
                                break;
                            }
                        }
                        var oBTD1 = element.LiefereTechnischeInfo("OKButton");
                        // When every mandatory question is answered (or there are none), the
                        // "OKButton" technical info is removed from the first element.
                        if (oBTD1 != null && okbutton)
                        {
                            fragenkomplex.Element[0].TechnischeInfo.Remove(oBTD1);
                        }
                    }
                }
            }
            // Risikopruefung Fragenblock Gesundheit
            fragenkomplex = SucheFragenkomplex(_risikopruefung, DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis.Gesundheit);
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _risikopruefung.Remove(fragenkomplex);
                }
            }
        }
    }
}
