/*
 * Builds the screen-output blocks for a life-insurance product as BT_AusgabeObjekt entries: tariff
 * name, advertising-name heading, policyholder name, a risk and occupation-group line per insured
 * person, and the start and contribution-period lines. It also routes entered amounts for existing
 * old-age provision into a provision analysis. Most Baustein methods append to a list the caller
 * passes in, so the order of calls decides the order on screen. BausteinUeberschriftWerbename and
 * BausteinZusatzZumWerbenamen instead return a single object, or null when the product has no main
 * insurance. Persons are resolved through the inherited PartnerListe, and the analysis is built on
 * the inherited Daten.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.AntragLeben;
    using SYRIVO.Net.BL.AntragLebenOF;
    using SYRIVO.Net.BL.AntragOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.BL.LebenBasis;
    using BT_DMErweiterungen = SYRIVO.Net.BL.Basis.BT_DMErweiterungen;


    /// <summary>
    /// Stellt Logik für Absicherungsprodukte auf Oberflächenebene bereit.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Asks for the work-capacity covers of the insured person with AlleBuzUBuzAuspraegungen
        /// first. Only if that result is not null does it repeat the call with the given variant,
        /// and the second call's return value is not used.
        /// </summary>
        private void SetScoringFragen(BT_Produkt _lebenProdukt, BT_Person _versichertePerson, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung)
        {
            if (_lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzUBuzAuspraegungen, _versichertePerson) != null)
            {
                _lebenProdukt.GetArbeitskraftAbsicherungen(_auspraegung, _versichertePerson);
            }
        }

        /// <summary>
        /// Setzt das Eingabefeld der Vorsorge mit Daten.
        /// </summary>
        public void SetWertVorhandeneVersorgung(BT_ErfassungsfeldInfo _efi, BT_AnalysePartnerDaten _analyseAnalysePartnerDatenKunde)
        {
            // A missing field info is rejected at once, so the switch below can read
            // _efi.Schluessel and its value without further checks.
            if (_efi == null)
            {
                throw new ArgumentNullException("_efi", "SetWertVorhandeneVersorgung benötigt EFI");
            }
            // Maps each field key to one legal form and passes the field's decimal value on, with
            // an empty value becoming 0. For example, "VorsorgePk" with 150 records 150 under
            // Pensionskasse. A key not listed here changes nothing.
            switch (_efi.Schluessel)
            {
                case "VorsorgeDv40b":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Direktversicherung40b, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeDv3":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Direktversicherung3_63, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgePf":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Pensionsfonds, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgePk":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Pensionskasse, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeUk":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Unterstuetzungskasse, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgePz":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Pensionszusage, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgePrivat":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.PrivateVersicherung, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeZulage":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.ZulagenRente, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeBasis":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.BasisRente, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeWeitereEinkuenfte":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.Sonstige, _analyseAnalysePartnerDatenKunde);
                    break;
                case "VorsorgeZusatzversorgungOeD":
                    this.SetVorhandeneAltersVersorgung(_efi.WertDezimal() ?? 0, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, _analyseAnalysePartnerDatenKunde);
                    break;
            }
        }

        /// <summary>
        /// Creates a fresh BT_Versorgungsanalyse over Daten on every call and forwards amount,
        /// legal form and partner data unchanged. Only the kind of need differs between the
        /// branches.
        /// </summary>
        public void SetVorhandeneAltersVersorgung(decimal _wert, BT_ST_RechtlicheGestaltung _rechtlicheGestaltung, BT_AnalysePartnerDaten _analyseAnalysePartnerDatenKunde)
        {
            BT_Versorgungsanalyse VersorgungsanalyseOF = new BT_Versorgungsanalyse(Daten);

            // In the BU-kompass mode the amount counts as disability provision
            // (Berufsunfaehigkeit); otherwise it counts as old-age provision (Alter).
            if (IstBUkompass)
            {

                BT_ST_Versorgungsart Versorgungsbedarf = BT_ST_Versorgungsart.Berufsunfaehigkeit;
                VersorgungsanalyseOF.SetVorhandeneVersorgung(_wert, Versorgungsbedarf, _rechtlicheGestaltung, _analyseAnalysePartnerDatenKunde);
            }
            else
            {
                BT_ST_Versorgungsart Versorgungsbedarf = BT_ST_Versorgungsart.Alter;
                VersorgungsanalyseOF.SetVorhandeneVersorgung(_wert, Versorgungsbedarf, _rechtlicheGestaltung, _analyseAnalysePartnerDatenKunde);
            }
        }

        public void BausteinVersicherungssumme(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv)
        {

            // Adds one table row labelled Versicherungssumme with the sum-insured value of the
            // given elementary product. _hv must not be null, because its method is called
            // directly.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Versicherungssumme", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme), 0, true));
        }

        public string GetTarifBezeichnungFuerBildschirmausgabeMitStufe(BT_Produkt _lebenProdukt, string _praefix = null)
        {
            // The prefix is put in front without a separator, and a null prefix leaves just the
            // tariff name, because string concatenation treats null as empty.
            return _praefix + TarifBezeichnungFuerBildschirmausgabe(_lebenProdukt, PartnerListe);
        }

        public void BausteinTarifbezeichnung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, string _praefix = null, bool _istEingerueckt = true, bool _seitenumbruch = true)
        {
            // The tariff name goes in the label column and the value column stays empty. The
            // page-break flag is passed through to the factory.
            var _object = BT_BildschirmausgabeFabrik.Tabelle1(GetTarifBezeichnungFuerBildschirmausgabeMitStufe(_produkt, _praefix), string.Empty, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, _seitenumbruch);
            // An indented block is given the same height as an expander row, so it lines up with
            // the expander headings.
            _object.GleicheHoeheWieExpander = _istEingerueckt;
            _ausgabeListe.Add(_object);
        }

        public BT_AusgabeObjekt BausteinUeberschriftWerbename(BT_Produkt _lebenProdukt, bool _alsUeberschrift = false)
        {
            // A product without a main insurance yields null instead of a heading, so callers must
            // check the result before adding it.
            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            string _werbename = _lebenProdukt.GetWerbename();

            // _alsUeberschrift picks a plain heading; the default false picks an expander heading.
            return _alsUeberschrift //
                       ? BT_BildschirmausgabeFabrik.Ueberschrift(_werbename)
                       : BT_BildschirmausgabeFabrik.UeberschriftExpander(_werbename);
        }

        public BT_AusgabeObjekt BausteinZusatzZumWerbenamen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            // Same null rule as BausteinUeberschriftWerbename; otherwise the additional text
            // becomes a plain heading.
            return BT_BildschirmausgabeFabrik.Ueberschrift(GetZusatzZumWerbenamen(_lebenProdukt));
        }

        public void BausteinVornameNachnameVN(List<BT_AusgabeObjekt> _ausgabeListe, bool _istEingerueckt = true)
        {
            // Nothing is added when there is no policyholder person or when either name is blank.
            // Otherwise the heading reads "für <Vorname> <Nachname>".
            var _person = VersicherungsNehmerAlsPerson;

            if (_person != null)
            {
                string _vorname = _person.Vorname;
                string _nachname = _person.Name;

                if (!String.IsNullOrWhiteSpace(_vorname) && !String.IsNullOrWhiteSpace(_nachname))
                {
                    var _object = BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("für {0} {1}", _vorname, _nachname));
                    _object.GleicheHoeheWieExpander = _istEingerueckt;
                    _ausgabeListe.Add(_object);
                }
            }
        }

        public void BausteinBerufsgruppe(List<BT_AusgabeObjekt> _ausgabeListe,
            BT_Produkt _produkt)
        {

            // Both persons are resolved from PartnerListe. The insured person's line is added
            // before the co-insured person's line, and a missing person simply adds no line.
            BT_Person _versichertePersonHV = _produkt.GetVersichertePersonHV(PartnerListe);
            BT_Person _mitVersichertePersonHV = _produkt.GetMitVersichertePersonHV(PartnerListe);

            if (_versichertePersonHV != null)
            {
                AusgabeRisikoUndBerufgruppe(_ausgabeListe, _produkt, _versichertePersonHV);
            }

            if (_mitVersichertePersonHV != null)
            {
                AusgabeRisikoUndBerufgruppe(_ausgabeListe, _produkt, _mitVersichertePersonHV);
            }
        }

        private void AusgabeRisikoUndBerufgruppe(List<BT_AusgabeObjekt> _ausgabeListe,
            BT_Produkt _produkt, BT_Person _person)
        {
            // Builds the description in stages. Death cover gives "<VP label>: RG <group>, <smoker
            // text>", and critical-illness cover gives only the smoker text. The occupation group
            // of a matching work-capacity cover is then either appended or used as the whole text.
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();
            string _ueberschrift = string.Empty;
            string _bezeichnung = string.Empty;

            if (_hv is BT_TodesfallAbsicherung)
            {
                string _risikogruppeString = string.Empty;
                // The smoker text is needed only for death cover, but it is read before the branch
                // decides anything. TextRaucherNichtraucher throws if the person has no risks or
                // no smoking status.
                string _raucherNichtraucher = TextRaucherNichtraucher(_person);
                BT_Person _versichtetePersonHV = _hv.GetVersichertePerson(PartnerListe);
                BT_Person _mitVersichertePersonHV = _hv.GetMitVersichertePerson(PartnerListe);

                // The matching is done by PartnerID against the main insurance's insured and
                // co-insured persons. If the person matches neither, label and risk group stay
                // empty but the format string still adds its separators.
                if (_person.PartnerID == _versichtetePersonHV.PartnerID)
                {
                    _ueberschrift = "1. VP";
                    _risikogruppeString = _hv.GetRisikogruppeVp();


                }
                else if (_mitVersichertePersonHV != null && _person.PartnerID == _mitVersichertePersonHV.PartnerID)
                {
                    _ueberschrift = "2. VP";
                    _risikogruppeString = _hv.GetRisikogruppeMvp();


                }

                _bezeichnung = string.Format("{0}: RG {1}, {2}", _ueberschrift, _risikogruppeString, _raucherNichtraucher);
            }

            // This is a separate check, not an else-if. For critical-illness cover the description
            // is replaced by the smoker text alone.
            if (_hv is BT_SchwereErkrankungAbsicherung)
            {
                _bezeichnung = TextRaucherNichtraucher(_person);
            }

            // Takes the first work-capacity element that has an occupation group and whose insured
            // person is this person, so each person gets their own group.
            BT_ArbeitskraftAbsicherung _hvAk = _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(_lep => _lep.Berufsgruppe != null && _lep.VersichertePerson.PartnerID == _person.PartnerID);

            // For SGU products the person's occupation is appended directly to the text, with no
            // separator, and the occupation-group logic below is skipped.
            if (_produkt.IstSgu())
            {
                _bezeichnung += _person.GetBeruf();
            }
            else if (_hvAk != null)
            {
                string _bgk = _hvAk.GetBerufsgruppe();

                if (!string.IsNullOrEmpty(_bgk))
                {
                    string _bgkZahl = _bgk;

                    // An empty description means neither death cover nor critical-illness cover
                    // produced text, so the occupation group becomes the main content.
                    if (string.IsNullOrEmpty(_bezeichnung)) //wenn bisher noch nichts steht -> Berufsgruppe angeben (TD,SU)
                    {




                        if (_hv.VersichertePerson.PartnerID == _person.PartnerID)
                        {
                            // The "1. VP: " label is chosen by the class-level
                            // MitVersichertePerson, not by the product, and self-employed BU
                            // products drop the label. Example: with a co-insured person and group
                            // 3 the text becomes "1. VP: BG 3".
                            _ueberschrift = MitVersichertePerson != null ? "1. VP: " : "VP: ";
                            if (_produkt.IstBUSelbstaendig())
                            {
                                _ueberschrift = "";
                            }
                            _bezeichnung = String.Format(_ueberschrift + "BG {0}", _bgk);
                        }
                        else if (_hv.MitversichertePerson.PartnerID == _person.PartnerID)
                        {
                            _ueberschrift = "2. VP: ";
                            if (_produkt.IstBUSelbstaendig())
                            {
                                _ueberschrift = "";
                            }
                            _bezeichnung = String.Format(_ueberschrift + "BG {0}", _bgk);
                        }
                    }
                    else
                    {
                        // Example: "1. VP: RG <group>, Nichtraucher" becomes "1. VP: RG <group>,
                        // Nichtraucher, BG 3".
                        _bezeichnung = string.Format("{0}, BG {1}", _bezeichnung, _bgkZahl);
                    }
                    // In every non-SGU case with a non-empty group, the occupation follows after a
                    // space. Even an empty description becomes " <Beruf>" and is therefore shown.
                    _bezeichnung = _bezeichnung + " " + _person.GetBeruf();

                }
            }

            // A person without any description produces no output line.
            if (!string.IsNullOrEmpty(_bezeichnung))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(_bezeichnung));
            }
        }

        /// <summary>
        /// Derives the smoking text from the person's life risks. Only the first risk that has a
        /// smoking status set decides the result. A null person, no risks, or no risk with a
        /// smoking status each throw instead of returning a default.
        /// </summary>
        private string TextRaucherNichtraucher(BT_Person _person)
        {
            if (_person == null)
            {
                throw new Exception("Interner Fehler in TextRaucherNichtraucher: " +
                                    "Person ist notwendig.");
            }

            List<BT_Risiko> _risiken = _person.GetLebenRisiken();

            if (_risiken != null && _risiken.Count > 0)
            {
                BT_Risiko _riskoMitNichtraucher = _risiken.FirstOrDefault(_x => _x.Nichtraucher != null);

                if (_riskoMitNichtraucher == null)
                {
                    throw new Exception("Interner Fehler in TextRaucherNichtraucher: " +
                                        "Rauchverhalten nicht erfasst.");
                }

                // Only an explicit true gives "Nichtraucher"; false gives "Raucher".
                if (_riskoMitNichtraucher.Nichtraucher == true)
                {
                    return "Nichtraucher";
                }
                else
                {
                    return "Raucher";
                }
            }
            else
            {
                throw new Exception("Interner Fehler in TextRaucherNichtraucher: " +
                                    "Risiken nicht erfasst.");
            }
        }

        /// <summary>
        /// Returns a format string whose {0} takes an age. Pension products speak of pension start
        /// and others of cover end, and the IstBieneMaja variants relate the age to the insured
        /// child.
        /// </summary>
        private static string TextVersichertBisAlter(BT_Elementarprodukt _hv)
        {
            if (_hv is BT_Rente)
            {
                if (_hv.IstBieneMaja())
                {
                    return "Rentenbeginn im Alter {0} des versicherten Kindes";
                }
                else
                {
                    return "Rentenbeginn im Alter {0}";
                }
            }
            else
            {
                if (_hv.IstBieneMaja())
                {
                    return "versichert bis Alter {0} des versicherten Kindes";
                }
                else
                {
                    return "versichert bis Alter {0}";
                }
            }
        }

        /// <summary>
        /// Holt den Beginn der HV aus dem Produkt.
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public void BausteinDatenBeginn(List<BT_AusgabeObjekt> _ausgabeListe,
            BT_Produkt _lebenProdukt)
        {
            // A missing product or main insurance returns without adding anything, not even the
            // closing blank line.
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return;
            }

            BT_Person _person = _hv.GetVersichertePerson(PartnerListe);
            BT_Person _mitPerson = _hv.GetMitVersichertePerson(PartnerListe);


            // A product that neither starts immediately nor is a capitalisation tariff shows
            // "Versicherungsbeginn". A capitalisation tariff shows "Vertragsbeginn". Other
            // immediate-start products show no date line. A null Beginn_DateTime formats as an
            // empty value.
            if (_hv.IstSofortbeginnend() == false && _hv.IstKapitalisierungstarif() == false)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                      string.Format("Versicherungsbeginn"),
                      String.Format("{0:dd.MM.yyyy}", _hv.Beginn_DateTime)));
            }
            else if (_hv.IstKapitalisierungstarif() == true)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                      string.Format("Vertragsbeginn"),
                      String.Format("{0:dd.MM.yyyy}", _hv.Beginn_DateTime)));
            }

            // Ohne versicherte Person ist keine weitere Ausgabe möglich
            if (_person == null)
            {
                // Any date line already added stays in the list, but the closing blank line is
                // skipped.
                return;
            }

            // The pension-start output is placed directly after the date line.
            BausteinRentenbeginn(_ausgabeListe, _lebenProdukt);


            BT_Person _rentnerOderAdoloeszenten = null;

            // For the junior protection letter with one provider, ages are taken from the
            // co-insured person, which the texts below call the insured child.
            if (_hv.IstJuniorSchutzBriefEinVersorger())
            {
                _rentnerOderAdoloeszenten = _mitPerson;
            }
            else
            {
                _rentnerOderAdoloeszenten = _person;
            }

            int? _beitragszahlungsdauerInJahren = _hv.GetBeitragszahlungsdauerInJahren();
            int? _dauerInJahren = _hv.DauerInJahren();

            // Both branches exclude single payment (Einmalig_6). Apart from care pensions, the
            // line appears when the payment period is positive, differs from the term and a start
            // date exists, or when BT_EndalterDauerHV disallows end age or term. Care pensions
            // drop the "differs" test. Nulls make the > test false and the != test true. Example:
            // payment 20 years, term 30, start set, monthly: shown. Payment 30, term 30: shown
            // only for a care pension or when end age or term is disallowed.
            if ((((_beitragszahlungsdauerInJahren > 0 && _beitragszahlungsdauerInJahren != _dauerInJahren && _hv.Beginn_DateTime != null) || !BT_EndalterDauerHV.EndalterDauerErlaubt(_hv))
                    && _hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && !_hv.IstPflegeRente())
                || (((_beitragszahlungsdauerInJahren > 0 && _hv.Beginn_DateTime != null) || !BT_EndalterDauerHV.EndalterDauerErlaubt(_hv))
                    && _hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && _hv.IstPflegeRente()))
            {
                int? _alter = null;
                // The age at the end of contributions is computed only when a birth date exists.
                // It comes from LaufzeitJahre of the result, and without it no line is added.
                if (_rentnerOderAdoloeszenten != null && _rentnerOderAdoloeszenten.Geburtsdatum_DateTime != null)
                {

                    var _dauer = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen.GetAlterPersonBeiBeitragzahlungsende(_rentnerOderAdoloeszenten, _hv);
                    if (_dauer != null)
                    {
                        if (_dauer.LaufzeitJahre != null)
                        {
                            _alter = _dauer.LaufzeitJahre.Value;
                        }

                    }

                }

                if (_alter != null)
                {
                    if (_hv.IstJuniorSchutzBriefEinVersorger())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("Beitragszahlungsdauer bis Alter {0} des versicherten Kindes", _alter)));
                    }
                    else
                    {
                        // The "der 1. VP" wording depends on the class-level co-insured person,
                        // not on _mitPerson from the main insurance.
                        if ((MitVersichertePerson != null))
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("Beitragszahlungsdauer bis Alter {0} der 1. VP", _alter)));
                        }
                        else
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("Beitragszahlungsdauer bis Alter {0}", _alter)));
                        }
                    }
                }
            }

            // The supply-phase line needs both flags and a transition age of the child in
            // BieneMajaDaten; otherwise it is left out.
            if (_hv.IstBieneMaja() && _hv.IstJuniorSchutzBriefEinVersorger())
            {
                if (_lebenProdukt.BieneMajaDaten != null && _lebenProdukt.BieneMajaDaten.UebergangsalterKind != null)
                {
                    int? _alter = _lebenProdukt.BieneMajaDaten.UebergangsalterKind;
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("Versorgungsphase bis Alter {0} des versicherten Kindes", _alter)));

                }
            }

            // Closes the block with a blank line whenever an insured person exists.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }
    }
}
