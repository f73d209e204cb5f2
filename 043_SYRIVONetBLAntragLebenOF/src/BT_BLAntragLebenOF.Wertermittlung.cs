/*
 * Supplies the Leben application screen with field values and field conditions. GetWertAntrag and
 * GetWertBezug are getter callbacks: each receives a field info and a data object, switches on the
 * field's Schluessel and returns a bool, a string or null, with null for unknown keys or missing
 * data. getIndividuelleAngabefuerJuniorSchutzBeriefBezugsrecht registers a yes/no field and a text
 * field on a parent info, with GetWertBezug as the getter for both.
 * AddBedingungGruppenvertragsnummer adds one condition per partner/number pair, taken from a table
 * chosen by product type. GetTabErfassungsfeld builds the root info for a tab, and the two hat
 * helpers inspect the first main insurance of the current Antrag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using BT_ST_Sparte = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        #region Methoden

        #region Erfassungsfelder

        #region Tab-Gesundheit

        /// <summary>
        /// Adds a pair of fields to _elterinfo for one Bezugsrecht: a checkbox under _schluesselhat
        /// and a required text field under _schluesseltexte. A condition then links the two fields.
        /// Both keys must be cases of GetWertBezug, or the fields read back as null.
        /// </summary>
        private void getIndividuelleAngabefuerJuniorSchutzBeriefBezugsrecht(BT_ErfassungsfeldInfo _elterinfo, string _schluesselhat, string _schluesseltexte, DM.Bipro.Tarifierung.BT_Bezugsrecht _bezug)
        {
            // The checkbox gets both a getter and SetWertBezug as its setter. The text field below
            // is added with a getter only.
            new BT_ErfassungsfeldInfo<Boolean?>
            {
                Schluessel = _schluesselhat,
                AnzeigeText = "Abweichende Bezugsberechtigung",
            }.AddTo(_elterinfo, _bezug, GetWertBezug, false, SetWertBezug, false);

            var info = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = _schluesseltexte,
                AnzeigeText = "",
                PflichtFeld = true,
                Max = BT_Basis.GetMaxFeldlaenge("Individualabzug", typeof(DM.Bipro.Tarifierung.BT_Bezugsrecht))
            };

            // This test is the negation of the one GetWertBezug uses for the
            // hatabweichendeBezugsberechtigung keys. The text field therefore gets
            // ExpanderStandard exactly when the checkbox would read false. Example:
            // IndexBerechtigter Individuell_9 with an empty Individualabzug still gets the marker.
            if (_bezug.IndexBerechtigter != DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9 || string.IsNullOrEmpty(_bezug.Individualabzug))
            {
                info.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);
            }

            // The info is added only after the marker decision, so the Kennzeichen is already set
            // when it joins the parent.
            info.AddTo(_elterinfo, _bezug, GetWertBezug);

            // Registers a condition on the parent that compares the checkbox key with true and
            // names the text field's key as its target. It must follow both AddTo calls so that
            // both keys exist on the parent.
            _elterinfo.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld(_schluesselhat, BT_Vergleich.Gleich, true, _schluesseltexte));
        }

        /// <summary>
        /// Returns true when the product's Bezeichnung contains any of seven patterns built around
        /// TarifgenerationKurz. Example: if that value is 5, the patterns include "NR508T" and
        /// "NBR509". A null or empty Bezeichnung returns false.
        /// </summary>
        private static bool hatHinterbliebeneBezugsrecht(DM.Bipro.Tarifierung.BT_Elementarprodukt _hv)
        {
            int tArifgenerationKurz = _hv.TarifgenerationKurz();
            // The match is a substring test, so a pattern such as "NR509" also matches any longer
            // Bezeichnung that contains it.
            foreach (string partgruppe in new[] { "NR" + tArifgenerationKurz + "08T", "NR" + tArifgenerationKurz + "09", "NR" + tArifgenerationKurz + "68T", "NR" + tArifgenerationKurz + "69", "NBR" + tArifgenerationKurz + "09", "NFR" + tArifgenerationKurz + "08T", "NBFR" + tArifgenerationKurz + "08T",})
            {
                if (!string.IsNullOrEmpty(_hv.Bezeichnung) && _hv.Bezeichnung.Contains(partgruppe))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns a partner/number table into conditions on _erfassungsfeldInfo. If none of the
        /// three product checks holds, the list stays empty and no condition is added.
        /// </summary>
        private static void AddBedingungGruppenvertragsnummer(BT_ErfassungsfeldInfo _erfassungsfeldInfo, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
        {
            var gruppenvertragsnummern = new List<Tuple<string, string>>();
            // The order of the checks matters. Lordatra wins first. Pritanix is only used when the
            // product is not also SYLAVEL, so a product that is both gets the Sylavel table.
            if (_produkt.IstLordatra())
            {
                AddBedingungGruppenvertragsnummerfuerLordatra(gruppenvertragsnummern);
            }
            else if (_produkt.IstPritanix() && !_produkt.IstSYLAVEL())
            {
                AddBedingungGruppenvertragsnummerfuerPritanix(gruppenvertragsnummern);
            }
            else if (_produkt.IstSYLAVEL())
            {
                AddBedingungGruppenvertragsnummerfuerSylavel(gruppenvertragsnummern);
            }
            // One condition per pair, added in table order. Each compares the field
            // Gruppenvertragspartner with the partner name in Item1 and supplies Item2 as the
            // value for Gruppenvertragsnummer, paired with a null key.
            foreach (var liste in gruppenvertragsnummern)
            {
                // The partner names must match the Gruppenvertragspartner values exactly, since
                // each one is passed as the comparison value with BT_Vergleich.Gleich.
                _erfassungsfeldInfo.AddBedingung(BT_BedingungFabrik.Wert("Gruppenvertragspartner", BT_Vergleich.Gleich, liste.Item1, "Gruppenvertragsnummer", new[] { new Tuple<string, object>(null, liste.Item2), }));
            }
        }

        /// <summary>
        /// Five pairs are used when IstLordatra holds. Two of the names reappear in the other
        /// tables with the same numbers, while UFB:UMU, BAF and VDU carry numbers of their own
        /// here.
        /// </summary>
        private static void AddBedingungGruppenvertragsnummerfuerLordatra(List<Tuple<string, string>> _liste)
        {
            _liste.Add(new Tuple<string, string>("UFB:UMU", "4349268"));
            _liste.Add(new Tuple<string, string>("BAF", "4176656"));
            _liste.Add(new Tuple<string, string>("Kuratorium Deutsche Bestattungskultur e. V.", "5214769"));
            _liste.Add(new Tuple<string, string>("VDU", "6349268"));
            _liste.Add(new Tuple<string, string>("Client e.V.", "5507006"));
        }

        /// <summary>
        /// Twenty-one pairs are used when IstPritanix holds and IstSYLAVEL does not. Every name
        /// appears at most once, so each partner value yields one condition.
        /// </summary>
        private static void AddBedingungGruppenvertragsnummerfuerPritanix(List<Tuple<string, string>> _liste)
        {
            _liste.Add(new Tuple<string, string>("UFB:UMU", "4939808"));
            _liste.Add(new Tuple<string, string>("BAF", "4349276"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Baden-Württemberg", "3750648"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Bayern", "3835238"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Berlin-Brandenburg", "4096878"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Hamburg", "4172818"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Hessen", "3993748"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Mecklenburg-Vorpommern", "4803958"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Niedersachsen-Bremen", "4474988"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Nordrheinwestfalen", "4011768"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Pfalz", "4093158"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Rheinland", "3997218"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Saarland", "4200698"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Sachsen", "4097508"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Sachsen-Anhalt", "4127608"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Schleswig-Holstein", "4014468"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Thüringen", "4102838"));
            _liste.Add(new Tuple<string, string>("RALDATOR e.V.", "4495298"));
            _liste.Add(new Tuple<string, string>("Kuratorium Deutsche Bestattungskultur e. V.", "5214769"));
            _liste.Add(new Tuple<string, string>("VDU", "6939808"));
            _liste.Add(new Tuple<string, string>("Client e.V.", "5507006"));
        }

        /// <summary>
        /// This table holds the same partners as the Pritanix table. Only the VDU number differs, so
        /// edits to one table must be checked against the other.
        /// </summary>
        private static void AddBedingungGruppenvertragsnummerfuerSylavel(List<Tuple<string, string>> _liste)
        {
            _liste.Add(new Tuple<string, string>("UFB:UMU", "4939808"));
            _liste.Add(new Tuple<string, string>("BAF", "4349276"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Baden-Württemberg", "3750648"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Bayern", "3835238"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Berlin-Brandenburg", "4096878"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Hamburg", "4172818"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Hessen", "3993748"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Mecklenburg-Vorpommern", "4803958"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Niedersachsen-Bremen", "4474988"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Nordrheinwestfalen", "4011768"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Pfalz", "4093158"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Rheinland", "3997218"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Saarland", "4200698"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Sachsen", "4097508"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Sachsen-Anhalt", "4127608"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Schleswig-Holstein", "4014468"));
            _liste.Add(new Tuple<string, string>("KFZ-Verband Thüringen", "4102838"));
            _liste.Add(new Tuple<string, string>("RALDATOR e.V.", "4495298"));
            _liste.Add(new Tuple<string, string>("Kuratorium Deutsche Bestattungskultur e. V.", "5214769"));
            _liste.Add(new Tuple<string, string>("VDU", "6939800"));
            _liste.Add(new Tuple<string, string>("Client e.V.", "5507006"));
        }

        #endregion

        #region Wertermittlung

        /// <summary>
        /// Getter callback for fields backed by the Antrag. A null info or a null Antrag returns
        /// null before the key is read. Keys that are not listed, or listed cases that find no
        /// value, also return null.
        /// </summary>
        private static object GetWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, DM.Bipro.Tarifierung.BT_Antrag _antrag)
        {

            if (_erfassungsfeldInfo == null) return null;

            if (_antrag == null) return null;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "SonstigeVereinbarungen":
                    return _antrag.BesondereVereinbarungen;
                case "BesondereVoraussetzungen":
                    return _antrag.BesondereVereinbarung;
                case "BesondereVoraussetzungenText":
                    return _antrag.BesondereVereinbarungText;
                case "MitScanAntrag":
                    // Only the first BT_Antragspruefung in ZusaetzlicheAntragsdaten is read, even
                    // if there are several.
                    if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.OfType<DM.Zendelio.Leben.BT_Antragspruefung>().Count() > 0)
                    {
                        var antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
                        if (antragspruefung != null)
                        {
                            // This returns a tri-state value: true or false when ScanAntrag is
                            // set, and null when it is unset or no check record exists.
                            if (antragspruefung.ScanAntrag.HasValue && antragspruefung.ScanAntrag.Value == true) //ja
                            {
                                return true;
                            }
                            if (antragspruefung.ScanAntrag.HasValue && antragspruefung.ScanAntrag.Value == false) // nein
                            {
                                return false;
                            }
                        }
                    }
                    return null;

                case "PosFrageListe":
                    if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.OfType<DM.Zendelio.Leben.BT_Antragspruefung>().Count() > 0)
                    {
                        var antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
                        if (antragspruefung != null)
                        {
                            // The order of these tests sets precedence. Example: fragenAmPOS true,
                            // ScanAntrag false and Voranfrage true gives "mitVoranfrage", not
                            // "mitRisikopruefen". "ohneRisikopruefen" needs both flags explicitly
                            // false. A null ScanAntrag matches neither true nor false.
                            if (antragspruefung.fragenAmPOS == true && antragspruefung.ScanAntrag == true)
                            {
                                return "ScanAntrag";
                            }
                            if (antragspruefung.Voranfrage == true)
                            {
                                return "mitVoranfrage";
                            }
                            if (antragspruefung.fragenAmPOS == false && antragspruefung.ScanAntrag == false)
                            {
                                return "ohneRisikopruefen";
                            }
                            if (antragspruefung.fragenAmPOS == true)
                            {
                                return "mitRisikopruefen";
                            }
                        }
                    }
                    return null;

                case "MitgliedsbeitraegeZurUk":
                    // The first partner that carries any BT_BavAntragsdaten is used. The value is
                    // returned as its ToString text, not as a number.
                    var partner = _antrag.Partner.FirstOrDefault(p => p.ZusaetzlichePartnerdaten.OfType<DM.Zendelio.Leben.BT_BavAntragsdaten>().Any());
                    if (partner != null)
                    {
                        var bavulk = partner.ZusaetzlichePartnerdaten.OfType<DM.Zendelio.Leben.BT_BavAntragsdaten>().FirstOrDefault();
                        if (bavulk != null && bavulk.MitgliedsbeitraegeZurUK.HasValue)
                        {
                            return bavulk.MitgliedsbeitraegeZurUK.Value.ToString();
                        }
                    }
                    break;
                case "BeitraegeZurInsolvenzsicherung":
                    // Same partner lookup as the case above, reading the insolvency contribution
                    // instead.
                    var partner2 = _antrag.Partner.FirstOrDefault(p => p.ZusaetzlichePartnerdaten.OfType<DM.Zendelio.Leben.BT_BavAntragsdaten>().Any());
                    if (partner2 != null)
                    {
                        var bavbe = partner2.ZusaetzlichePartnerdaten.OfType<DM.Zendelio.Leben.BT_BavAntragsdaten>().FirstOrDefault();
                        if (bavbe != null && bavbe.BeitraegeZurInsolvenzversicherung.HasValue)
                        {
                            return bavbe.BeitraegeZurInsolvenzversicherung.Value.ToString();
                        }
                    }
                    break;
                case "AnlagenErfassenJN":
                    return _antrag.ZusatzFormulareAusfuellenJN;
                case "UnterlagensEinwilligung":
                    return _antrag.EinwilligungSpeicherungDateiupload;
                case "EMailVermittler":
                    // Reading this field has a side effect. If the Antrag has no Vermittler, an
                    // empty one is created and added to _antrag.Vermittler before the lookup.
                    var vermittler = _antrag.Vermittler.FirstOrDefault();
                    if (vermittler == null)
                    {
                        vermittler = new DM.Bipro.Allgemein.BT_Vermittler();
                        _antrag.Vermittler.Add(vermittler);
                    }
                    // Only the first communication entry of type EMail_50 is used. If there is
                    // none, the case breaks and the method returns null.
                    var kommVerbindung = _antrag.GetPartner(vermittler.PartnerID).Kommunikationsverbindung.Where(_k => _k.ArtID == DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.EMail_50).FirstOrDefault();
                    if (kommVerbindung != null)
                    {
                        return kommVerbindung.Kommunikationsadresse;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Getter callback for Bezugsrecht fields. Dropdown keys get the enum member name or a
        /// fixed code string. Text keys get Individualabzug, and the two hatabweichende keys get a
        /// bool.
        /// </summary>
        private static object GetWertBezug(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _bezugsrecht)
        {

            var bezug = _bezugsrecht as DM.Bipro.Tarifierung.BT_Bezugsrecht;
            // A record that has only BezugsrechtBav passes this guard, so the cases below check
            // IndexBerechtigter.HasValue before reading Value.
            if (_erfassungsfeldInfo == null || _bezugsrecht == null || bezug == null || (!bezug.IndexBerechtigter.HasValue && !bezug.BezugsrechtBav.HasValue)) return null;
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "BezugLeben":
                case "BezugTod":
                case "BezugErlebenRisikoLebensversicherung":
                case "BezugAblebendesVersorgers":
                case "BezugAblebendeserstenVersorgers":
                case "BezugTodRisikolv":
                    // Returns the enum member name, such as "Individuell_9", which the dropdown
                    // values must match.
                    if ((_bezugsrecht as DM.Bipro.Tarifierung.BT_Bezugsrecht).IndexBerechtigter.HasValue) return bezug.IndexBerechtigter.Value.ToString();
                    break;

                case "BezugLebenErklaerung":
                case "BezugTodErklaerung":
                case "BezugAblebendeserstenVersorgersErklaerung":
                case "BezugTodRisikolvErklaerung":
                case "TexteabweichendeBezugsberechtigung":
                case "TexteabweichendeBezugsberechtigungfuerRisikotarife":
                    {
                        // The six text keys share this single value. The same string therefore
                        // appears in every explanation field bound to this record.
                        return bezug.Individualabzug;
                    }

                case "BezugTodBestattung":
                    // Individuell_9 is split by whether a text exists. Example: Individuell_9 with
                    // text "X" gives "IndividuellKuraturium", and with an empty text gives
                    // "IndividuellBestatter". Any other beneficiary breaks and returns null.
                    if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9)
                    {
                        if (!string.IsNullOrEmpty(bezug.Individualabzug))
                        {
                            return "IndividuellKuraturium";
                        }
                        else
                        {
                            return "IndividuellBestatter";
                        }
                    }

                    break;

                case "hatabweichendeBezugsberechtigung":
                    // True only for Individuell_9 with a non-empty text. The following key uses
                    // the identical rule.
                    return bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9 && !string.IsNullOrEmpty(bezug.Individualabzug);

                case "hatabweichendeBezugsberechtigungfuerRisikotarife":
                    return bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9 && !string.IsNullOrEmpty(bezug.Individualabzug);

                case "BezugLebenBav":
                    // Versicherungsnehmer_1 is split by revocability. A null
                    // UnwiderruflichesBezugsrecht counts as revocable, so only an explicit true
                    // gives "Vpunwiderruflich".
                    if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_oder_versicherte_Person)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_oder_versicherte_Person.ToString();
                    }
                    else if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_1)
                    {
                        if (bezug.UnwiderruflichesBezugsrecht != true)
                        {
                            return "Vpwiderruflich";
                        }
                        else
                        {
                            return "Vpunwiderruflich";
                        }
                    }
                    break;

                case "BezugLebenArbeitgeberAnteil":
                    // Same revocability split as BezugLebenBav, but with no branch for
                    // Versicherungsnehmer_oder_versicherte_Person, so that value returns null
                    // here.
                    if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_1)
                    {
                        if (bezug.UnwiderruflichesBezugsrecht != true)
                        {
                            return "Vpwiderruflich";
                        }
                        else
                        {
                            return "Vpunwiderruflich";
                        }
                    }
                    break;

                case "BezugTodBav":
                    // The first match in this chain wins. Individuell_9 counts only when
                    // Sterbegeldberechtigt is true. Otherwise the code falls back to
                    // BezugsrechtBav. Example: IndexBerechtigter null and BezugsrechtBav set
                    // returns the BezugsrechtBav name.
                    if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_oder_versicherte_Person)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Versicherungsnehmer_oder_versicherte_Person.ToString();
                    }
                    else if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Nicht_rueckkaufsfaehig)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Nicht_rueckkaufsfaehig.ToString();
                    }
                    else if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Rueckkaufsfaehig)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Rueckkaufsfaehig.ToString();
                    }
                    else if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9 && bezug.Sterbegeldberechtigt == true)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9.ToString();
                    }
                    else
                        if (bezug.BezugsrechtBav != null)
                        {
                            return bezug.BezugsrechtBav.Value.ToString();
                        }
                    break;
                case "BezugTodBavDirektversicherungNach40B":
                    // Only Nicht_rueckkaufsfaehig and Individuell_9 are recognised here. Every
                    // other value returns null.
                    if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Nicht_rueckkaufsfaehig)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Nicht_rueckkaufsfaehig.ToString();
                    }
                    else if (bezug.IndexBerechtigter == DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9)
                    {
                        return DM.Bipro.Datentypen.BT_ST_Bezugsrecht.Individuell_9.ToString();
                    }

                    break;
            }

            return null;
        }
        #endregion

        #endregion

        #region IBT_Oberflaechensteuerung Member

        /// <summary>
        /// Builds the root info for one tab, named by _tabSchluessel. Its children come from the
        /// tab's field builder, and _pruefen is passed through to that builder. An unknown key
        /// returns an info that carries only the key, with no display text and no children.
        /// </summary>
        public DM.Schnittstelle.BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            var rueckgabe = new BT_ErfassungsfeldInfo(_tabSchluessel);

            switch (_tabSchluessel)
            {
                case "Antrag":
                    rueckgabe.AnzeigeText = "Antrag";
                    rueckgabe.KindInfos.AddRange(GetAntragErfassungsfelder(_pruefen));
                    break;
                case "Gesundheit":
                    rueckgabe.AnzeigeText = "Gesundheit";
                    // The second argument is passed as false for this tab.
                    var fragen = GetGesundheitErfassungsfelder(_pruefen, false);
                    rueckgabe.KindInfos.AddRange(fragen);
                    break;
                case "Abschluss":
                    rueckgabe.AnzeigeText = "Abschluss";
                    // Abschluss fields come from allgAntragOF, with Leben_010 as the Sparte.
                    rueckgabe.KindInfos.AddRange(allgAntragOF.GetAbschlussErfassungsfeldInfo(BT_ST_Sparte.Leben_010, _pruefen));
                    break;
            }

            return rueckgabe;
        }

        #endregion
        #region Hilfsmethoden

        /// <summary>
        /// The main insurance is the first Leben elementary product with IstHauptversicherung true.
        /// The result is false when there is no Antrag or no such product.
        /// </summary>
        private Boolean hatBestattungsvorsorgeOderSterbegeld()
        {
            if (Antrag != null)
            {
                var vers = Antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
                if (vers != null)
                {
                    return vers.IstBestattungsvorsorge() || vers.IstSterbegeld();
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same main-insurance lookup as the method above, but accepts only
        /// Bestattungsvorsorge, so a Sterbegeld product returns false here.
        /// </summary>
        private Boolean hatBestattungsvorsorge()
        {
            if (Antrag != null)
            {
                var vers = Antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);
                if (vers != null)
                {
                    return vers.IstBestattungsvorsorge();
                }
            }
            return false;
        }

        #endregion
        #endregion
    }
}
