/*
 * Records a consultation's answers about ending an existing insurance, keeps the pro and contra
 * reasons in a person's recommendation, and builds the input-field tree for further topic areas.
 * The two dispatchers send a value either to the policyholder's branch or to a per-partner branch,
 * chosen by comparing the partner ID with getKunde().PartnerID. Both branches write into the first
 * BT_Beratung in Daten.ZusaetzlicheGeschaeftsvorgangDaten and create that entry and its
 * sub-objects lazily. The reason helpers look up the recommendation through EmpfehlungFuerPerson
 * and find or replace entries by their ArtID.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF
    {
        /// <summary>
        /// Routes a yes/no answer by partner: the customer's own ID goes to the policyholder
        /// fields, and any other non-empty ID goes to that partner's own entry. A null or empty ID
        /// or key does nothing. Because the string overload has the same shape, a bare null literal
        /// as the value would be ambiguous at compile time, so callers pass a typed bool? or
        /// string.
        /// </summary>
        private void SetWertBeendigungBestehendeVersicherung(string _partnerID, string _schluessel, bool? _wert)
        {
            if (string.IsNullOrEmpty(_partnerID) || string.IsNullOrEmpty(_schluessel))
            {
                return;
            }
            else if (_partnerID == getKunde().PartnerID)
            {
                SetWertBeendigungBestehendeVersicherungVN(_schluessel, _wert);
            }
            else
            {
                SetWertBeendigungBestehendeVersicherungWeiterePersonen(_partnerID, _schluessel, _wert);
            }
        }

        /// <summary>
        /// Does the same routing for text answers. The string overloads below handle only the
        /// free-text key.
        /// </summary>
        private void SetWertBeendigungBestehendeVersicherung(string _partnerID, string _schluessel, string _wert)
        {
            if (string.IsNullOrEmpty(_partnerID) || string.IsNullOrEmpty(_schluessel))
            {
                return;
            }
            else if (_partnerID == getKunde().PartnerID)
            {
                SetWertBeendigungBestehendeVersicherungVN(_schluessel, _wert);
            }
            else
            {
                SetWertBeendigungBestehendeVersicherungWeiterePersonen(_partnerID, _schluessel, _wert);
            }
        }

        private void SetWertBeendigungBestehendeVersicherungVN(string _schluessel, bool? _wert)
        {
            if (string.IsNullOrEmpty(_schluessel))
            {
                return;
            }
            // Only the first BT_Beratung is used. Any later ones in the collection are never read
            // or written here.
            BT_Beratung _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            if (_beratung == null)
            {
                // A null value with no existing consultation returns early, so clearing an answer
                // never creates the consultation object.
                if (_wert == null)
                {
                    return;
                }
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                // When no BT_Beratung existed, the one just added is the only one, so this lookup
                // returns it.
                _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            }
            // Runs whenever a consultation exists, even for a null value or an unknown key. An
            // existing consultation therefore always ends up with a BeratungBeendigungVersicherung
            // object.
            if (_beratung.BeratungBeendigungVersicherung == null)
            {
                _beratung.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung();
            }
            // A key that matches no case leaves every field unchanged. Any objects created above
            // stay in place anyway. A null value stores null, which clears an earlier answer.
            switch (_schluessel)
            {
                case "BeendigungStorno":
                    _beratung.BeratungBeendigungVersicherung.Stornokosten = _wert;
                    break;
                case "BeendigungVerlustAltersRueckstellung":
                    _beratung.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung = _wert;
                    break;
                case "VerlustAnspruchBeitragsrueckerstattung":
                    _beratung.BeratungBeendigungVersicherung.VerlustAnspruchBeitragsrueckerstattung = _wert;
                    break;
                case "BeendigungBestehendeVersJN":
                    _beratung.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen = _wert;
                    break;
                case "BeendigungWegfallRisiken":
                    _beratung.BeratungBeendigungVersicherung.WegfallVersicherterRisiken = _wert;
                    break;
                case "BeendigungAbschlusskosten":
                    _beratung.BeratungBeendigungVersicherung.NeueAbschlusskosten = _wert;
                    break;
                case "BeendigungGesundheitspruefung":
                    _beratung.BeratungBeendigungVersicherung.NeueGesundheitspruefung = _wert;
                    break;
                case "BeendigungProvision":
                    _beratung.BeratungBeendigungVersicherung.NeueProvisionskosten = _wert;
                    break;
                case "BeendigungHoehererBeitrag":
                    _beratung.BeratungBeendigungVersicherung.HoehererBeitrag = _wert;
                    break;
                case "BeendigungSteuer":
                    _beratung.BeratungBeendigungVersicherung.SteuerlicheAuswirkung = _wert;
                    break;
            }
        }

        /// <summary>
        /// Text counterpart for the policyholder. Only the "BeendigungFreieEingabe" key writes
        /// anything, and a null value there clears NachteilFreieEingabe.
        /// </summary>
        private void SetWertBeendigungBestehendeVersicherungVN(string _schluessel, string _wert)
        {
            if (string.IsNullOrEmpty(_schluessel))
            {
                return;
            }
            BT_Beratung _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            if (_beratung == null)
            {
                if (_wert == null)
                {
                    return;
                }
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            }
            if (_beratung.BeratungBeendigungVersicherung == null)
            {
                _beratung.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung();
            }
            // Other keys pass the creation steps above but then change no field.
            if (_schluessel == "BeendigungFreieEingabe")
            {
                _beratung.BeratungBeendigungVersicherung.NachteilFreieEingabe = _wert;
            }
        }

        /// <summary>
        /// Stores a yes/no answer in the entry for _partnerID inside
        /// BeratungBeendigungVersicherungWeiterePersonen. It creates the consultation, the list,
        /// the entry and its sub-object as needed, in that order, because each step dereferences
        /// the one before it.
        /// </summary>
        private void SetWertBeendigungBestehendeVersicherungWeiterePersonen(string _partnerID, string _schluessel, bool? _wert)
        {
            if (string.IsNullOrEmpty(_schluessel) || string.IsNullOrEmpty(_partnerID))
            {
                return;
            }
            BT_Beratung _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            if (_beratung == null)
            {
                if (_wert == null)
                {
                    return;
                }
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            }
            if (_beratung.BeratungBeendigungVersicherungWeiterePersonen == null)
            {
                _beratung.BeratungBeendigungVersicherungWeiterePersonen = new BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen>();
            }
            // Entries are matched by exact PartnerID equality. If the list holds duplicates, only
            // the first one is read and updated.
            BT_BeratungBeendigungVersicherungWeiterePersonen _eintrag = _beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(_eintrag3 => _eintrag3.PartnerID == _partnerID);
            if (_eintrag == null)
            {
                // Each new entry is created with only its PartnerID set. The lookup that follows
                // returns it, because no entry with that ID existed before.
                _beratung.BeratungBeendigungVersicherungWeiterePersonen.Add(new BT_BeratungBeendigungVersicherungWeiterePersonen { PartnerID = _partnerID });
                _eintrag = _beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(_eintrag3 => _eintrag3.PartnerID == _partnerID);
            }
            // An entry created elsewhere without a sub-object gets one here before any field is
            // assigned.
            if (_eintrag.BeratungBeendigungVersicherung == null)
            {
                _eintrag.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung();
            }
            // The keys and target fields are the same as in the policyholder branch, but they are
            // applied to this partner's entry. Example: ("P2", "BeendigungSteuer", true) sets
            // SteuerlicheAuswirkung to true on the entry with PartnerID "P2".
            switch (_schluessel)
            {
                case "BeendigungStorno":
                    _eintrag.BeratungBeendigungVersicherung.Stornokosten = _wert;
                    break;
                case "BeendigungVerlustAltersRueckstellung":
                    _eintrag.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung = _wert;
                    break;
                case "VerlustAnspruchBeitragsrueckerstattung":
                    _eintrag.BeratungBeendigungVersicherung.VerlustAnspruchBeitragsrueckerstattung = _wert;
                    break;
                case "BeendigungBestehendeVersJN":
                    _eintrag.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen = _wert;
                    break;
                case "BeendigungWegfallRisiken":
                    _eintrag.BeratungBeendigungVersicherung.WegfallVersicherterRisiken = _wert;
                    break;
                case "BeendigungAbschlusskosten":
                    _eintrag.BeratungBeendigungVersicherung.NeueAbschlusskosten = _wert;
                    break;
                case "BeendigungGesundheitspruefung":
                    _eintrag.BeratungBeendigungVersicherung.NeueGesundheitspruefung = _wert;
                    break;
                case "BeendigungProvision":
                    _eintrag.BeratungBeendigungVersicherung.NeueProvisionskosten = _wert;
                    break;
                case "BeendigungHoehererBeitrag":
                    _eintrag.BeratungBeendigungVersicherung.HoehererBeitrag = _wert;
                    break;
                case "BeendigungSteuer":
                    _eintrag.BeratungBeendigungVersicherung.SteuerlicheAuswirkung = _wert;
                    break;
            }
        }

        /// <summary>
        /// Text counterpart for other persons. It finds or creates the partner entry the same way
        /// and writes NachteilFreieEingabe only for the free-text key.
        /// </summary>
        private void SetWertBeendigungBestehendeVersicherungWeiterePersonen(string _partnerID, string _schluessel, string _wert)
        {
            if (string.IsNullOrEmpty(_schluessel) || string.IsNullOrEmpty(_partnerID))
            {
                return;
            }
            BT_Beratung _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            if (_beratung == null)
            {
                if (_wert == null)
                {
                    return;
                }
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                _beratung = ((Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()).FirstOrDefault()); 
            }
            if (_beratung.BeratungBeendigungVersicherungWeiterePersonen == null)
            {
                _beratung.BeratungBeendigungVersicherungWeiterePersonen = new BT_List<BT_BeratungBeendigungVersicherungWeiterePersonen>();
            }
            BT_BeratungBeendigungVersicherungWeiterePersonen _eintrag = _beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(_eintrag3 => _eintrag3.PartnerID == _partnerID);
            if (_eintrag == null)
            {
                _beratung.BeratungBeendigungVersicherungWeiterePersonen.Add(new BT_BeratungBeendigungVersicherungWeiterePersonen { PartnerID = _partnerID });
                _eintrag = _beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(_eintrag3 => _eintrag3.PartnerID == _partnerID);
            }
            if (_eintrag.BeratungBeendigungVersicherung == null)
            {
                _eintrag.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung();
            }
            if (_schluessel == "BeendigungFreieEingabe")
            {
                _eintrag.BeratungBeendigungVersicherung.NachteilFreieEingabe = _wert;
            }
        }

        /// <summary>
        ///  fügt den Grund in Empfehlung ein/entfernt diesen? / aktualisiert den Wert des Grundes
        /// </summary>
        protected void SetGrundProEmpfehlung(BT_ST_GrundPro _grundPro, BT_ErfassungsfeldInfo _erfassungInfo,
            BT_Person _person)
        {
            // With no recommendation for the person, nothing is done.
            BT_Empfehlung _empfehlung = EmpfehlungFuerPerson(_person);
            if (_empfehlung != null)
            {
                // Every pro reason with this ArtID is removed first, so at most one remains
                // afterwards. A null field or a null WertBool result therefore just deletes the
                // reason.
                _empfehlung.Grund.RemoveAll(_grund => _grund is BT_GrundPro && ((BT_GrundPro)_grund).ArtID == _grundPro);
                // WertBool is called only on a non-null field, which prevents a null dereference
                // when the field is absent.
                bool? _wert = _erfassungInfo != null ? _erfassungInfo.WertBool() : null;
                if (_wert != null)
                {
                    // The new reason takes its Zustimmung from the field and its Beschreibung from
                    // the print text looked up by the field's key. Example: a checked field yields
                    // Zustimmung true, and an unchecked one yields false.
                    BT_GrundPro _grund = new BT_GrundPro
                    {
                        ArtID = _grundPro,
                        Zustimmung = _wert,
                        Beschreibung = GetAnzeigeDruckTextFuerBeratungsbogen(_erfassungInfo.Schluessel)
                    };
                    // A fresh reason object is added each time, so earlier references to the
                    // removed entry no longer belong to the recommendation.
                    _empfehlung.Grund.Add(_grund);
                }
            }
        }

        /// <summary>
        ///  aktualisiert die Beschreibung des Grundes in Empfehlung
        /// </summary>
        protected void SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro _grundPro, string _beschreibung,
            BT_Person _person)
        {
            // Changes only a reason that already exists and never adds one. If
            // GetGrundProAusEmpfehlung finds nothing, the call has no effect.
            BT_Grund _grund = GetGrundProAusEmpfehlung(_grundPro, _person);
            if (_grund != null)
            {
                _grund.Beschreibung = _beschreibung;
            }
        }

        /// <summary>
        ///  aktualisiert den Wert des Grundes in Empfehlung
        /// </summary>
        protected void SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro _grundPro, bool? _wert,
            BT_Person _person)
        {
            // Sets Zustimmung on an existing pro reason, including to null. A missing reason is
            // left missing.
            BT_Grund _grund = GetGrundProAusEmpfehlung(_grundPro, _person);
            if (_grund != null)
            {
                _grund.Zustimmung = _wert;
            }
        }

        /// <summary>
        ///  aktualisiert die Beschreibung des Grundes in Empfehlung
        /// </summary>
        protected void SetGrundContraEmpfehlungBeschreibungAktualisierung(BT_ST_GrundContra _grundContra, string _beschreibung,
            BT_Person _person)
        {
            // The contra reason is looked up with GetGrundContraAusEmpfehlung, and only its
            // description changes.
            BT_Grund _grund = GetGrundContraAusEmpfehlung(_grundContra, _person);
            if (_grund != null)
            {
                _grund.Beschreibung = _beschreibung;
            }
        }

        /// <summary>
        ///  aktualisiert den Wert des Grundes in Empfehlung
        /// </summary>
        protected void SetGrundContraEmpfehlungWertAktualisierung(BT_ST_GrundContra _grundContra, bool? _wert,
            BT_Person _person)
        {
            // Changes only Zustimmung on an existing contra reason. Nothing happens if the person
            // has no such reason.
            BT_Grund _grund = GetGrundContraAusEmpfehlung(_grundContra, _person);
            if (_grund != null)
            {
                _grund.Zustimmung = _wert;
            }
        }

        /// <summary>
        ///  fügt den Grund in Empfehlung ein/entfernt diesen? / aktualisiert den Wert des Grundes
        /// </summary>
        protected void SetGrundContraEmpfehlung(BT_ST_GrundContra _grundContra, BT_ErfassungsfeldInfo _erfassungInfo,
            BT_Person _person)
        {
            // A missing field removes every contra reason with this ArtID, provided the
            // recommendation and its Grund list exist.
            if (_erfassungInfo == null)
            {
                // EmpfehlungFuerPerson is evaluated separately for each check and for the removal.
                // The code relies on it returning the same recommendation each time.
                if (EmpfehlungFuerPerson(_person) != null && EmpfehlungFuerPerson(_person).Grund != null)
                {
                    EmpfehlungFuerPerson(_person).Grund.RemoveAll(_grund => _grund is BT_GrundContra && ((BT_GrundContra)_grund).ArtID == _grundContra);
                }
                return;
            }
            // Unlike the pro variant, a field whose value is null removes nothing and changes
            // nothing.
            bool? _wert = _erfassungInfo.WertBool();
            if (_wert != null)
            {
                // GetGrundContraAusEmpfehlung is called again after the add, so the entry that
                // gets its Zustimmung and Beschreibung set is the one that lookup finds. With no
                // recommendation for the person, nothing is changed; an existing recommendation is
                // assumed to have a Grund list.
                if (EmpfehlungFuerPerson(_person) == null)
                {
                    return;
                }
                if (GetGrundContraAusEmpfehlung(_grundContra, _person) == null)
                {
                    // A contra reason is added only when none exists yet. When one is found, it is
                    // updated in place instead of being replaced.
                    EmpfehlungFuerPerson(_person).Grund.Add(new BT_GrundContra { ArtID = _grundContra });
                }
                BT_Grund _grund = GetGrundContraAusEmpfehlung(_grundContra, _person);
                _grund.Zustimmung = _wert;
                _grund.Beschreibung = GetAnzeigeDruckTextFuerBeratungsbogen(_erfassungInfo.Schluessel);
            }
        }

        /// <summary>
        ///  fügt die Weitere Themenbereiche hinzu
        /// </summary>
        public BT_ErfassungsfeldInfo AddWeitereThemenbereiche(object _person, bool? _istantrag = false)
        {
            // Builds the section as a tree. Everything below hangs from this root, which is
            // returned for the caller to insert into its own field structure.
            BT_ErfassungsfeldInfo _ueberschriftWeitereThemenbereiche = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftWeitereThemenbereiche", "Weitere Themenbereiche");

            BT_ErfassungsfeldInfo _ueberschriftAllgemein = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftAllgemein", "Es besteht Interesse an einem Termin zu folgenden Themen");
            // This heading is a child of the root. The input fields that follow are attached to
            // the root through AddTo, not to this heading.
            _ueberschriftWeitereThemenbereiche.KindInfos.Add(_ueberschriftAllgemein);

            // Each interest checkbox is optional and has a null default, so it starts unanswered
            // instead of false. Values are read and written through GetWertBeratungObj and
            // SetWertBeratungObj with the given person object.
            BT_ErfassungsfeldInfo<bool?> _vorsorgen =
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogenNichtVorbelegt("InteresseLv");
            _vorsorgen.AnzeigeText = "Vorsorgeberatung";
            _vorsorgen.StandardWert = null;
            _vorsorgen.PflichtFeld = false;
            _vorsorgen.AddTo(_ueberschriftWeitereThemenbereiche, _person, GetWertBeratungObj, SetWertBeratungObj);

            BT_ErfassungsfeldInfo<bool?> _gesundheitsvorsorge =
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogenNichtVorbelegt("InteresseKv");
            _gesundheitsvorsorge.AnzeigeText = "Gesundheitsvorsorge";
            _gesundheitsvorsorge.PflichtFeld = false;
            _gesundheitsvorsorge.StandardWert = null;
            _gesundheitsvorsorge.AddTo(_ueberschriftWeitereThemenbereiche, _person, GetWertBeratungObj, SetWertBeratungObj);

            BT_ErfassungsfeldInfo<bool?> _hAbUndGut =
                    BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogenNichtVorbelegt("InteresseSchaden");
            _hAbUndGut.AnzeigeText = "Hab und Gut (Schadenversicherung)";
            _hAbUndGut.PflichtFeld = false;
            _hAbUndGut.StandardWert = null;
            _hAbUndGut.AddTo(_ueberschriftWeitereThemenbereiche, _person, GetWertBeratungObj, SetWertBeratungObj);


            // A free-text field for another topic, bound with the same getter, setter and person
            // object as the checkboxes.
            BT_ErfassungsfeldFabrik.InfoString("InteresseSonstigeText", "Weiterer Themenbereich").AddTo(_ueberschriftWeitereThemenbereiche
                        , _person, GetWertBeratungObj, SetWertBeratungObj);


            // The earliest allowed date is set to today's date when the tree is built, not when
            // the value is entered. A date earlier than that minimum shows the resource text
            // FehlerDatumVergangenheit.
            BT_ErfassungsfeldInfo<DateTime?> _datum = new BT_ErfassungsfeldInfo<DateTime?> { AnzeigeText = "Folgetermin", Uid = "Folgetermin", Schluessel = "DatumFolgetermin", UpdateNoetig = false, PflichtFeld = false, Min = DateTime.Today, MinFehlerText = SYRIVO.Net.BL.Basis.Properties.Resource.FehlerDatumVergangenheit };
            _datum.AddTo(_ueberschriftWeitereThemenbereiche, _person, GetWertBeratungObj, SetWertBeratungObj);


            // The shared base sections for participants and duration, and then for the
            // consultation location, are appended after this file's own fields. This order fixes
            // their position in the tree. _istantrag is passed through unchanged and defaults to
            // false.
            BT_BasisOF.AddWeitereTeilnehmerDauerGespraech(_ueberschriftWeitereThemenbereiche, Daten, false, _istantrag);

            BT_BasisOF.AddBeratungOrtEfis(_ueberschriftWeitereThemenbereiche, Daten, _istantrag);

            return _ueberschriftWeitereThemenbereiche;
        }
    }
}
