/*
 * Derives pre-check (Vorabanfrage) results for a life-insurance application from the first
 * BT_Antragspruefung found in the ZusaetzlicheAntragsdaten of TAA taken as BT_Antrag. Each method
 * walks the same path: TAA, then the additional data, then the first Antragspruefung, then its
 * Pruefergebnis, and then the DetailPruefergebnis entries, mostly filtered by ProduktID. From
 * there the methods answer whether the risk check is "keine", build a German decision text with a
 * hint, collect surcharge conditions, or list health clauses. None of the shown methods write
 * class fields; results come back through return values and out/ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM.Zendelio;

using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.BL.LebenBasis {
    /// <summary>
    /// Basisklasse für alle Leben-Businesslayer
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis {
        /// <summary>
        /// Returns true only when the first Antragspruefung has a Pruefergebnis whose
        /// ArtRisikopruefung is keine. A null TAA, no Antragspruefung, a null Pruefergebnis or a
        /// null or other ArtRisikopruefung all give false. TAA is cast directly here, so a TAA of
        /// another type throws InvalidCastException rather than returning false.
        /// </summary>
        public bool HatPruefergebnisVorabanfrage()
        {
            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag) TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                if (TAA != null)
                {
                    // Only the first Antragspruefung in the list is looked at; any later ones are
                    // ignored.
                    BT_Antragspruefung Antragspruefung = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (Antragspruefung != null && Antragspruefung.Pruefergebnis != null)
                    {
                        BT_Pruefergebnis Pruefergebnis = Antragspruefung.Pruefergebnis;
                        if (Pruefergebnis.ArtRisikopruefung != null && Pruefergebnis.ArtRisikopruefung == BT_ST_ArtRisikopruefung.keine)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Fills _text, _hinweis and _pruefergebnisNormal for the given product. If TAA is not a
        /// BT_Antrag or holds no usable Pruefergebnis, the method returns with _text empty, the
        /// default hint and _pruefergebnisNormal false.
        /// </summary>
        public void PruefergebnisVorabanfrage(BT_Produkt _produkt, out string _text, out string _hinweis, out bool _pruefergebnisNormal)
        {
            // Set when the product has no usable name; it then also lets detail results with
            // ProduktID "TG6" match in the filter below.
            bool tg6 = false;
            _pruefergebnisNormal = false;
            // Index 0 is read only when the Elementarprodukt list has an entry. An empty list is
            // treated like an empty name, and the later "Count > 0" tests pick the text form.
            string produkt = _produkt.Elementarprodukt.Count > 0 ? _produkt.Elementarprodukt[0].Bezeichnung : "";
            // Example: with an empty Elementarprodukt list, produkt becomes
            // "Krankentagegeldversicherung (TG6)" and tg6 is true. So whenever Count is 0, every
            // "Eine " + produkt text below names this fallback label.
            if (String.IsNullOrEmpty(produkt))
            {
                produkt = "Krankentagegeldversicherung (TG6)";
                tg6 = true;
            }            

            _text = "";
            // The default hint stays unless a branch replaces it:
            // RisikopruefungerforderlichMitRuecksprache swaps it for another note, and
            // nurUmAntragspruefung and nichtAmtrag clear it.
            _hinweis = "In Einzelfällen kann eine hiervon abweichende Entscheidung durch die Generaldirektion erforderlich werden, z.B. aufgrund der Annahmerichtlinien oder Erkenntnissen aus einer Vorversicherung.";

            // Uses as, so a TAA of another type gives null and leads to the early-return defaults
            // instead of an exception.
            BT_Antrag antrag = TAA as BT_Antrag;

            if (antrag != null && antrag.ZusaetzlicheAntragsdaten != null && antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung Antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (Antragspruefung != null && Antragspruefung.Pruefergebnis != null)
                {
                    BT_Pruefergebnis Pruefergebnis = Antragspruefung.Pruefergebnis;

                    BT_List<BT_DetailPruefergebnis> DetailPruefergebnisse = new BT_List<BT_DetailPruefergebnis>();
                                        
                    // With exactly one Elementarprodukt, only detail results for its name are
                    // kept, plus those with ProduktID "TG6" when tg6 is set. With zero or several
                    // Elementarprodukte, every detail result of the Pruefergebnis is used
                    // unfiltered.
                    if (_produkt.Elementarprodukt.Count == 1)
                    {
                        DetailPruefergebnisse.AddRange(Pruefergebnis.DetailPruefergebnis.Where(_d => 
                            _d.ProduktID == _produkt.Elementarprodukt[0].Bezeichnung || (tg6 == true && _d.ProduktID == "TG6")).ToList<BT_DetailPruefergebnis>());
                    }
                    else
                    {
                        DetailPruefergebnisse = Pruefergebnis.DetailPruefergebnis;
                    }

                    if (DetailPruefergebnisse.Any())
                    {
                        // Only the first remaining detail result picks the branch: its
                        // TarifergebnisArtID, or the overall Pruefergebnis.ArtID when that is
                        // null. Example: the first detail has TarifergebnisArtID null and ArtID is
                        // Normal, so the Normal branch runs.
                        BT_ST_ArtPruefergebnis? ArtPruefergebnis = DetailPruefergebnisse.First().TarifergebnisArtID ?? Pruefergebnis.ArtID;
                        if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.Normal)
                        {
                            // This and the no-detail-result case below are the only places that
                            // set _pruefergebnisNormal to true.
                            _pruefergebnisNormal = true;

                            if (_produkt.Elementarprodukt.Count > 0)
                            {
                                _text = "Der Antrag kann zu normalen Bedingungen angenommen werden.";
                            }
                            else
                                {
                            _text = "Eine " + produkt + " kann zu normalen Bedingungen angenommen werden.";
                        }


                        }
                        else if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.PruefungTechnisch)
                        {
                            // _text is still empty here, so the result is just this sentence;
                            // _pruefergebnisNormal stays false and the default hint is kept.
                            _text = _text + "Leider ist die Risikoprüfung aus technischen Gründen nicht möglich. Deshalb ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                            
                        }
                        else
                        {
                            // Unlike the branch choice, these flags look at all remaining detail
                            // results, not only the first. Zuschlag means some condition is a risk
                            // or occupational surcharge.
                            bool Zuschlag = DetailPruefergebnisse.Where(_d => _d.Kondition != null && (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag ||
                                _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)).Any();

                            bool Klausel = false;
                            // Clauses are ignored entirely when the product name contains "Dread"
                            // (case-sensitive), so Klausel stays false for such products.
                            if (!produkt.Contains("Dread"))
                            {
                                Klausel = DetailPruefergebnisse.Where(_d => _d.Kondition != null &&
                            _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel).Any();
                            }
                                

                            // Computed regardless of the "Dread" test, so a BU-option exclusion is
                            // still found for those products.
                            bool AusschlussBUOption = DetailPruefergebnisse.Where(_d => _d.Kondition != null &&
                                _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel && _d.Kondition.KlauselTextKurz == "Ausschluss BU-Option").Any();

                            bool AusschlussDeckungselement = DetailPruefergebnisse.Where(_d => _d.Kondition != null && ((_d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement)
                                        )).Any();

                            // Precedence for normalUmZuschlag: Zuschlag first, then
                            // AusschlussBUOption, then Klausel, then AusschlussDeckungselement,
                            // and otherwise a normal-terms text. In that last case
                            // _pruefergebnisNormal stays false.
                            if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.normalUmZuschlag)
                            {
                                if (Zuschlag)
                                {
                                    if (_produkt.Elementarprodukt.Count > 0)
                                    {
                                        _text = "Der Antrag kann mit Zuschlag ";
                                    }
                                    else
                                        {
                                    _text = "Eine " + produkt + " kann mit Zuschlag ";
                                }

                                    // Example: Zuschlag, Klausel and AusschlussDeckungselement all
                                    // true with one Elementarprodukt give "Der Antrag kann mit
                                    // Zuschlag , Klausel und Ausschluss Deckungselement angenommen
                                    // werden." With only Zuschlag the result is "Der Antrag kann
                                    // mit Zuschlag angenommen werden."
                                    if (Klausel)
                                    {
                                    if (AusschlussDeckungselement)
                                    {
                                        _text = _text + ", Klausel ";
                                    }
                                    else
                                        {
                                        _text = _text + "und Klausel ";
                                    }
                                }
                                if (AusschlussDeckungselement)
                                    {
                                    _text = _text + "und Ausschluss Deckungselement ";
                                }
                                    _text = _text + "angenommen werden.";
                                }
                                else if (AusschlussBUOption)
                                {

                                    // Replaces the whole text and drops any clause or exclusion
                                    // wording; this branch comes before Klausel, so a BU-option
                                    // clause never produces the generic clause sentence.
                                    _text = "Die BU-Option wird ausgeschlossen.";
                                }
                                else if (Klausel)
                                {
                                    if (_produkt.Elementarprodukt.Count > 0)
                                    {
                                        _text = "Der Antrag ";
                                    }
                                    else
                                    {
                                        _text = "Eine " + produkt + " ";
                                    }

                                    if (AusschlussDeckungselement)
                                    {
                                        _text = _text + "kann mit Klausel und Ausschluss Deckungselement angenommen werden.";
                                    }
                                    else
                                    {
                                        _text = _text + "kann mit Klausel angenommen werden.";
                                    }

                                }   
                                else if (AusschlussDeckungselement)
                                {
                                    // Always uses the "Der Antrag" form, whatever the
                                    // Elementarprodukt count, and keeps a trailing space.
                                    _text = "Der Antrag kann mit Ausschluss Deckungselement angenommen werden. ";
                                }
                                else
                                {
                                    // Always uses the product name form, even when
                                    // Elementarprodukte exist.
                                    _text = "Eine " + produkt + " kann zu normalen Bedingungen angenommen werden.";
                                }
                            }
                            else if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.RisikopruefungerforderlichMitRuecksprache)
                            {
                            
                            if (_produkt.Elementarprodukt.Count > 0)
                            {
                                _text = "Für den Antrag sind weiterführende Informationen erforderlich.";
                            }
                            else
                            {
                                _text = "Für eine " + produkt + " sind weiterführende Informationen erforderlich.";
                            }
                                
                                // Replaces the default hint, because acceptance here depends on
                                // the final check in the general directorate.
                                _hinweis = "Die Annahme des Antrags ist abhängig von der abschließenden Risikoprüfung in der Generaldirektion.";
                            }
                            else if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.nurUmAntragspruefung)
                            {
                                if (_produkt.Elementarprodukt.Count > 0)
                                {
                                    _text = "Für den Antrag ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                                }
                                else
                                {
                                    _text = "Für eine " + produkt + " ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                                }

                                // The hint is cleared, since the text itself already names the
                                // check in the general directorate.
                                _hinweis = "";
                            }
                            else if (ArtPruefergebnis == BT_ST_ArtPruefergebnis.nichtAmtrag)
                            {
                                if (_produkt.Elementarprodukt.Count > 0)
                                {
                                    _text = "Der Antrag kann nicht angenommen werden.";
                                }
                                else
                                {
                                    _text = "Eine " + produkt + " kann nicht angenommen werden.";
                                }

                                _hinweis = "";
                            }
                            
                        }
                    }
                    else
                    {
                        // No detail result matched the product, which is read as acceptance on
                        // normal terms. Note the trailing space in the "Der Antrag" form.
                        if (_produkt.Elementarprodukt.Count > 0)
                        {
                            _pruefergebnisNormal = true;
                            _text = "Der Antrag kann zu normalen Bedingungen angenommen werden. ";
                        }
                        else
                        {
                            _pruefergebnisNormal = true;
                            _text = "Eine " + produkt + " kann zu normalen Bedingungen angenommen werden.";
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Collects the Kondition of every detail result whose ProduktID matches the product and
        /// whose condition is a risk or occupational surcharge. It keeps their order and does not
        /// drop duplicates. It returns an empty list, never null, when TAA, the Antragspruefung or
        /// the Pruefergebnis is missing or nothing matches.
        /// </summary>
        public List<BT_Kondition> ZuschlaegeVorabanfrage(BT_Produkt _produkt)
        {
            List<BT_Kondition> _kondition = new List<BT_Kondition>();

            if (TAA != null)
            {
                if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                {
                    BT_Antragspruefung Antragspruefung = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (Antragspruefung != null && Antragspruefung.Pruefergebnis != null)
                    {
                        BT_Pruefergebnis Pruefergebnis = Antragspruefung.Pruefergebnis;
                        string bezeichnung = "";

                        // A product whose runtime type is the Leben BT_Produkt is matched by the
                        // name of its first Elementarprodukt, which must exist; any other product
                        // type is matched against "TG6".
                        if (_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt)
                        {
                            bezeichnung = _produkt.Elementarprodukt[0].Bezeichnung;
                        }
                       else
                        {
                            bezeichnung = "TG6";
                        }

                        var DetailPruefergebnisse = Pruefergebnis.DetailPruefergebnis.Where(_d =>
                            _d.ProduktID == bezeichnung && (_d.Kondition != null && (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag ||
                        _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)));

                        // The query is lazy, so Any() and the foreach each run the filter over
                        // DetailPruefergebnis.
                        if (DetailPruefergebnisse.Any())
                        {
                            foreach (BT_DetailPruefergebnis Kondition_ in DetailPruefergebnisse)
                            {
                                _kondition.Add(Kondition_.Kondition);
                            }
                            
                        }
                    }
                }
            }
            return _kondition;
        }
        /// <summary>
        /// Same lookup as the BT_Produkt overload, but it matches directly on the given
        /// Elementarprodukt's Bezeichnung with no "TG6" fallback.
        /// </summary>
        public List<BT_Kondition> ZuschlaegeVorabanfrage(BT_Elementarprodukt _produkt)
        {
            List<BT_Kondition> _kondition = new List<BT_Kondition>();

            if (TAA != null)
            {
                if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                {
                    BT_Antragspruefung Antragspruefung = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (Antragspruefung != null && Antragspruefung.Pruefergebnis != null)
                    {
                        BT_Pruefergebnis Pruefergebnis = Antragspruefung.Pruefergebnis;
                        string bezeichnung = "";

                        bezeichnung = _produkt.Bezeichnung;
                        

                        var DetailPruefergebnisse = Pruefergebnis.DetailPruefergebnis.Where(_d =>
                            _d.ProduktID == bezeichnung && (_d.Kondition != null && (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag ||
                        _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)));

                        if (DetailPruefergebnisse.Any())
                        {
                            foreach (BT_DetailPruefergebnis Kondition_ in DetailPruefergebnisse)
                            {
                                _kondition.Add(Kondition_.Kondition);
                            }

                        }
                    }
                }
            }
            return _kondition;
        }
        /// <summary>
        /// Returns the long texts of health clauses for the Elementarprodukt. These are conditions
        /// of ArtID Klausel with ArtIDGrund Gesundheit and a non-empty KlauselTextLang. _awdText is
        /// reset at the start, but _buOption is only ever set to true here and never cleared, so
        /// the caller's starting value carries through when no BU-option exclusion is found.
        /// </summary>
        public List<string> KlauselnGesundheitVorabanfrage(BT_Elementarprodukt _produkt, ref string _awdText, ref bool _buOption)
        {
            List<string> klauseln = new List<string>();

            _awdText = "";

            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                if (TAA != null)
                {
                    BT_Antragspruefung antragspruefung = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    if (antragspruefung != null && antragspruefung.Pruefergebnis != null)
                    {
                        BT_Pruefergebnis Pruefergebnis = antragspruefung.Pruefergebnis;
                        string bezeichnung = "";

                        bezeichnung = _produkt.Bezeichnung;

                        // The null and length checks in the filter ensure KlauselTextLang is
                        // non-empty for every result, which the Contains and IndexOf calls below
                        // rely on.
                        var DetailPruefergebnisse = Pruefergebnis.DetailPruefergebnis.Where(_d =>
                                _d.ProduktID == bezeichnung && (_d.Kondition != null && _d.Kondition.KlauselTextLang != null &&  _d.Kondition.KlauselTextLang.Length > 0 && _d.Kondition.ArtIDGrund != null && _d.Kondition.ArtID != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel &&
                                _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit));

                        if (DetailPruefergebnisse.Any())
                        {
                                foreach (BT_DetailPruefergebnis klausel in DetailPruefergebnisse)
                                {

                                    // Skips a clause whose long text was already seen in an
                                    // earlier detail result, so two detail results with the same
                                    // text are listed once, also when the clause is stored in its
                                    // shortened form after a split at "Abweichend".
                                    if (!DetailPruefergebnisse.TakeWhile(_d => _d != klausel).Any(_d => _d.Kondition.KlauselTextLang == klausel.Kondition.KlauselTextLang))
                                    {
                                        // Only the first occurrence of a given long text is
                                        // checked here, so a later duplicate with this short text
                                        // does not set _buOption.
                                        if (klausel.Kondition.KlauselTextKurz == "Ausschluss BU-Option")
                                        {
                                            _buOption = true;
                                        }

                                        // If several clauses contain "Abweichend", each one
                                        // overwrites _awdText, so only the tail of the last one is
                                        // kept.
                                        if (klausel.Kondition.KlauselTextLang.Contains("Abweichend"))
                                        {
                                            // Splits a health clause at the first "Abweichend":
                                            // the tail from that word onward goes to _awdText, and
                                            // the part before it, minus the two characters just
                                            // ahead of the word, joins the clause list. For "X.
                                            // Abweichend Y", the list gets "X" and _awdText gets
                                            // "Abweichend Y". If "Abweichend" sits at index 0 or
                                            // 1, the part before it is taken as empty.
                                            _awdText = klausel.Kondition.KlauselTextLang.Substring(klausel.Kondition.KlauselTextLang.IndexOf("Abweichend"));
                                            string lang = klausel.Kondition.KlauselTextLang.Substring(0, Math.Max(0, klausel.Kondition.KlauselTextLang.IndexOf("Abweichend") - 2));
                                            klauseln.Add(lang);
                                        } else
                                        {
                                            klauseln.Add(klausel.Kondition.KlauselTextLang);
                                        }
                                        
                                    }
                                }
                        }
                    }
                }
            }
            // Empty when nothing matched or any link in the lookup was missing.
            return klauseln;
        }
    }
}
