/*
 * Part of the health-insurance class that copies values entered in the form into the person model
 * and keeps dependent data consistent. Capture fields are dispatched by key prefix to the
 * per-child setters, each of which finds its child by zero-based position among the customer's
 * children and updates every entry with that child's PartnerID. Changing the child count creates
 * new child persons, each with a relationship, product and coverage status, or removes children
 * from the highest position down. A changed birth date triggers a reset of the minimum daily rate
 * in the negative premium variant tariff, and the analysis and care-need containers are created on
 * demand before values are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.KrankenOF {
    public partial class BT_KrankenOF : SYRIVO.Net.BL.Kranken.BT_Kranken, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck {
        #region Helferfunktionen

        /// <summary>
        /// Sets the number of eligible children on the person's first additional partner data entry
        /// of this type, or adds a new entry holding the count if none exists. Any further entries
        /// of the same type are left unchanged, and a null count is stored as it is.
        /// </summary>
        public static void SetBeruecksichtigungsfaehigeKinder(BT_Person _person, int? _anzahl) {
            if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any() == false) {
                _person.ZusaetzlichePartnerdaten.Add(new DM.Bipro.Kranken.BT_Partnerdaten() { AnzahlBeruecksichtigungsfaehigerKinder = _anzahl });
            } else {
                BT_Partnerdaten Daten = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
                if (Daten != null) {
                    Daten.AnzahlBeruecksichtigungsfaehigerKinder = _anzahl;
                }
            }
        }

        /// <summary>
        /// Stellt sicher, dass Tarif "negative Prämienvariante" den Mindesttagessatz (MindestTsNpv) enthält.
        /// </summary>
        /// <param name="_person"></param>
        protected void SetNPVAufMinTagessatz(BT_Person _person) {
            if (null == _person) { return; }

            // Both a null person and a missing product list end the method without any change.
            List<BT_KrankenProdukt> KLP = HoleKrankenProduktListe(_person);
            if (null == KLP) { return; }

            foreach (BT_KrankenProdukt KP in KLP.Where(_produkt => _produkt.HatNPV())) {
                BT_Tarif T = KP.HoleTarif(BT_Tarif.KV_TARIFE.NEGATIVER_PRAEMIENBAUSTEIN_TARIF);
                if (null != T) {
                    // Only the first entry that is a care daily allowance in euros with a monthly
                    // unit and a payout mode other than IUE is overwritten; any other matching
                    // entries keep their value.
                    BT_VersicherungssummeOderLeistung VsSgl = T.VersicherungssummeOderLeistung.FirstOrDefault(_vs => {
                        return _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld &&
                                _vs.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR &&
                                _vs.Werteinheit == BT_ST_Werteinheit.MON &&
                                _vs.Auszahlungsweise != BT_ST_Zahlungsweise.IUE;
                    });
                    if (null != VsSgl) {
                        // The value is replaced unconditionally, so a higher amount the user
                        // entered is also reset to the minimum.
                        VsSgl.Wert = BT_KrankenBegrenzungen.MinTagessatzNPV;
                    }
                }
            }
        }


        #endregion

        #region Set Methoden

        /// <summary>
        /// Setze den Wert für PflegeBedarfBundesland.
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_wert">BT_ST_Bundesland</param>
        public void SetWertBedarfBundesland(BT_Person _person, string _wert) {
            if (null == _person) { return; }

            // The analysis data and the care-need data are created if missing, even though the
            // state value itself is written to the employment data below.
            if (null == _person.GetAnalysePartnerDaten()) {
                _person.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }

            BT_AnalysePartnerDaten APD = _person.GetAnalysePartnerDaten();
            if (null == APD.PflegeBedarfDaten) {
                APD.PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            }

            // "IND", null and the empty string all clear the state rather than set one.
            if (("IND" == _wert) || (string.IsNullOrEmpty(_wert) == true)) {
                if (_person.Berufstaetigkeit != null) {
                    _person.Berufstaetigkeit.Bundesland = null;
                }
            } else {
                // Enum.Parse expects a member name of BT_ST_Bundesland and throws
                // ArgumentException for any other text. When the person has no employment data,
                // the parsed value is discarded.
                BT_ST_Bundesland Blw = (BT_ST_Bundesland)Enum.Parse(typeof(BT_ST_Bundesland), _wert);
                if (_person.Berufstaetigkeit != null) {
                    if (_person.Berufstaetigkeit.Bundesland != Blw) {
                        _person.Berufstaetigkeit.Bundesland = (BT_ST_Bundesland)Enum.Parse(typeof(BT_ST_Bundesland), _wert);
                    }
                }
            }
        }

        /// <summary>
        /// Setze die Dauer der Pflegebedürftigkeit in den Pflegebedarfsdaten der Person.
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_wert"></param>
        public void SetWertPflegeBedarfDauer(BT_Person _person, int? _wert) {
            // Uses the same on-demand creation of analysis and care-need data as the state setter;
            // a null duration is stored as null.
            if (null == _person) { return; }

            if (null == _person.GetAnalysePartnerDaten()) {
                _person.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }

            BT_AnalysePartnerDaten APD = _person.GetAnalysePartnerDaten();
            if (null == APD.PflegeBedarfDaten) {
                APD.PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            }

            APD.PflegeBedarfDaten.DauerPflegebeduerftigkeit = _wert;
        }

        /// <summary>
        /// Each field whose key contains lowercase "kind" is treated as a group of child fields,
        /// and the field itself is also checked against the same key prefixes. The match is
        /// case-sensitive, so "BerufKind3" does not count as a group key.
        /// </summary>
        protected virtual void SetWertFuerKind(List<BT_ErfassungsfeldInfo> _erfassungInfo) {
            foreach (BT_ErfassungsfeldInfo erfInfo in _erfassungInfo) {
                if (erfInfo.Schluessel.Contains("kind") && erfInfo.KindInfos.Count > 0) {
                    // Reads only the single character at index 4 as the child number, so a key
                    // such as "kind2" gives 2. The key must be at least five characters long and
                    // that character must be a digit, otherwise Substring or int.Parse throws.
                    int kindVergleich = int.Parse(erfInfo.Schluessel.Substring(4, 1));
                    foreach (BT_ErfassungsfeldInfo kindErfInfo in erfInfo.KindInfos) {
                        if (kindErfInfo.Schluessel.StartsWith("Geschlecht")) {
                            object wert = kindErfInfo.GetWert();
                            // The digits after the prefix give the zero-based child position;
                            // "Geschlecht1" yields 1, the second child. A non-numeric suffix makes
                            // int.Parse throw.
                            int anStelle = int.Parse(kindErfInfo.Schluessel.Substring("Geschlecht".Length));
                            SetKindGeschlecht(wert, anStelle);
                        } else if (kindErfInfo.Schluessel.StartsWith("Geburtsdatum")) {
                            object wert = kindErfInfo.GetWert();
                            int anStelle = int.Parse(kindErfInfo.Schluessel.Substring("Geburtsdatum".Length));
                            SetKindGebDat(wert, anStelle);

                            // The rate refresh runs only when the field reports a change, and only
                            // after the new date has been stored.
                            if (kindErfInfo.IstAktualisiert()) {
                                BT_Person kunde = getKunde();
                                IEnumerable<BT_Person> kinder = Daten.GetKinderZuPerson(kunde.PartnerID);

                                if ((kinder != null) && (kinder.Any())) {
                                    // Es kann auch sein, das gar kein Kind angelegt worden ist.
                                    // Das passiert dann, wenn das Feld Kinderkrankengeld nicht beantragt gesetzt ist.

                                    BT_Person kindElement = GetKind(kunde, anStelle);
                                    if (null != kindElement) {
                                        // Geburtsdatum hat sich geändert -> min Tagessatz NPV aktualisieren.
                                        SetNPVAufMinTagessatz(kindElement);
                                    }
                                }
                            }


                        } else if (kindErfInfo.Schluessel.StartsWith("BerufKind")) {
                            object wert = kindErfInfo.GetWert();
                            int anStelle = int.Parse(kindErfInfo.Schluessel.Substring("BerufKind".Length));
                            SetKindBeruf(wert, anStelle);
                        } else if (kindErfInfo.Schluessel.StartsWith("BedarfBundesland")) {
                            object wert = kindErfInfo.GetWert();
                            int anStelle = int.Parse(kindErfInfo.Schluessel.Substring("BedarfBundesland".Length));
                            SetKindBundesland(wert, anStelle);
                        } else if (kindErfInfo.Schluessel == "GruppeDerzeitigeKV") {
                            #region KV-Abfrage aktuell Erwachsene und Kinder
                            // Each sub-field is applied to the child at the group's number. The
                            // child list falls back to the partner's children only when the
                            // customer's list is null, yet the child is still looked up through
                            // the customer.
                            foreach (BT_ErfassungsfeldInfo einErfInfo in kindErfInfo.KindInfos) {
                                BT_Person kunde = getKunde();
                                IEnumerable<BT_Person> kinder = Daten.GetKinderZuPerson(kunde.PartnerID);
                                if (null == kinder) {
                                    BT_Person partner = getPartner();
                                    if (null != partner) {
                                        kinder = Daten.GetKinderZuPerson(partner.PartnerID);
                                    }
                                }

                                if ((null != kinder) && (kinder.Any())) {
                                    // Es kann auch sein, das gar kein Kind angelegt worden ist.
                                    // Das passiert dann, wenn das Feld Kinderkrankengeld nicht beantragt gesetzt ist.

                                    BT_Person kindElement = GetKind(kunde, kindVergleich);
                                    if (null != kindElement) {
                                        SetWertPerson(einErfInfo, kindElement);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                // Same dispatch as for group children, applied to fields that are not nested
                // inside a "kind" group.
                if (erfInfo.Schluessel.StartsWith("Geschlecht")) {
                    object wert = erfInfo.GetWert();
                    int anStelle = int.Parse(erfInfo.Schluessel.Substring("Geschlecht".Length));
                    SetKindGeschlecht(wert, anStelle);
                } else if (erfInfo.Schluessel.StartsWith("Geburtsdatum")) {
                    object wert = erfInfo.GetWert();
                    int anStelle = int.Parse(erfInfo.Schluessel.Substring("Geburtsdatum".Length));
                    SetKindGebDat(wert, anStelle);

                    if (erfInfo.IstAktualisiert()) {
                        BT_Person kunde = getKunde();
                        IEnumerable<BT_Person> kinder = Daten.GetKinderZuPerson(kunde.PartnerID);

                        if ((kinder != null) && (kinder.Any())) {
                            // Es kann auch sein, das gar kein Kind angelegt worden ist.
                            // Das passiert dann, wenn das Feld Kinderkrankengeld nicht beantragt gesetzt ist.

                            BT_Person kindElement = GetKind(kunde, anStelle);
                            if (null != kindElement) {
                                // Geburtsdatum hat sich geändert -> min Tagessatz NPV aktualisieren.
                                SetNPVAufMinTagessatz(kindElement);
                            }
                        }
                    }
                } else if (erfInfo.Schluessel.StartsWith("BerufKind")) {
                    object wert = erfInfo.GetWert();
                    int anStelle = int.Parse(erfInfo.Schluessel.Substring("BerufKind".Length));
                    SetKindBeruf(wert, anStelle);
                } else if (erfInfo.Schluessel.StartsWith("BedarfBundesland")) {
                    object wert = erfInfo.GetWert();
                    int anStelle = int.Parse(erfInfo.Schluessel.Substring("BedarfBundesland".Length));
                    SetKindBundesland(wert, anStelle);
                } else if (erfInfo.Schluessel == "GruppeDerzeitigeKV") {
                    #region KV-Abfrage Kind
                    // Unlike the nested variant, this writes each sub-field into the customer's
                    // first child, whatever that child's position is.
                    foreach (var kindErfInfo in erfInfo.KindInfos) {
                        BT_Person kunde = getKunde();
                        IEnumerable<BT_Person> kinder = Daten.GetKinderZuPerson(kunde.PartnerID);
                        if (null != kinder) {
                            SetWertPerson(kindErfInfo, kinder.FirstOrDefault());
                        }
                    }
                    #endregion
                }
            }
        }

        protected void SetKindBundesland(object _bundeslandParam, int _anStelle) {
            BT_Person kunde = getKunde();

            // A value that is not a string, or an empty one, leaves the child unchanged.
            string bundesland = _bundeslandParam as string;
            if (string.IsNullOrEmpty(bundesland)) {
                return;
            }

            // The position is zero-based and must be below AnzahlKinder and the customer's own
            // child count, since the array further down holds only the customer's children.
            if (!IstKindPosition(_anStelle, kunde)) {
                return;
            }

            // The array fixes the target by position, and the loop then updates every child whose
            // PartnerID matches that target.
            BT_Person[] zuBearbeitendesKind = Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
            foreach (BT_Person ktkarte in Daten.GetKinderZuPerson(kunde.PartnerID)) {
                if (ktkarte.PartnerID == zuBearbeitendesKind[_anStelle].PartnerID) {
                    // Bundesland wird für Kind festgelegt.
                    SetWertBedarfBundesland(ktkarte, bundesland);

                    // Eingesetzten Pflegetagegeldvorschlag entsprechend des Pflegebedarfs aktualisieren.
                    SetPflegeTagegeldVoreinstellung(ktkarte);
                }
            }
        }

        protected void SetKindGebDat(object _gebDatParam, int _anStelle) {
            // A value that is not a DateTime gives null through the "as" cast and is ignored, just
            // like a null value.
            DateTime? gebDat = _gebDatParam as DateTime?;
            BT_Person kunde = getKunde();

            if (!gebDat.HasValue) {
                return;
            }

            if (!IstKindPosition(_anStelle, kunde)) {
                return;
            }

            BT_Person[] zuBearbeitendesKind = Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
            foreach (BT_Person ktkarte in Daten.GetKinderZuPerson(kunde.PartnerID)) {
                if (ktkarte.PartnerID == zuBearbeitendesKind[_anStelle].PartnerID) {
                    ktkarte.Geburtsdatum_DateTime = gebDat;
                }
            }
        }

        protected void SetKindGeschlecht(object _geschlechtParam, int _anStelle) {
            // The initial value is only a placeholder; it is used only after one of the two
            // comparisons has matched and overwritten it.
            BT_ST_Geschlecht? geschlecht = BT_ST_Geschlecht.Maennlich_1;
            BT_Person kunde = getKunde();

            bool vorhanden = false;
            // The comparison is against the enum member names as text, so both an enum value and
            // its name string are accepted. Any other value leaves the child's gender untouched.
            if (_geschlechtParam.ToString() == BT_ST_Geschlecht.Maennlich_1.ToString()) {
                geschlecht = BT_ST_Geschlecht.Maennlich_1;
                vorhanden = true;
            } else if (_geschlechtParam.ToString() == BT_ST_Geschlecht.Weiblich_2.ToString()) {
                geschlecht = BT_ST_Geschlecht.Weiblich_2;
                vorhanden = true;
            }

            if (vorhanden && IstKindPosition(_anStelle, kunde)) {
                BT_Person[] zuBearbeitendesKind = Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
                foreach (BT_Person ktkarte in Daten.GetKinderZuPerson(kunde.PartnerID)) {
                    if (ktkarte.PartnerID == zuBearbeitendesKind[_anStelle].PartnerID) {
                        ktkarte.Geschlecht = geschlecht;
                    }
                }

            }
        }

        protected void SetKindBeruf(object _berufParam, int _anStelle) {
            // Null or a non-bool value counts as false, so the child is set to not employed; only
            // true sets employed.
            bool? beruf = _berufParam as bool?;
            BT_Person kunde = getKunde();

            if (IstKindPosition(_anStelle, kunde)) {
                BT_Person[] zuBearbeitendesKind = Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
                foreach (BT_Person ktkarte in Daten.GetKinderZuPerson(kunde.PartnerID)) {
                    if (ktkarte.PartnerID == zuBearbeitendesKind[_anStelle].PartnerID) {
                        ktkarte.SetStellungImBeruf((beruf ?? false) == true ? BT_EnumStellungImBerufBasis.Angestellter_01 : BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                    }
                }
            }
        }


        /// <summary>
        /// Setze Geschlecht und Anrede für Person.
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_person"></param>
        protected virtual void SetGeschlechtFuerPerson(string _wert, BT_Person _person) {
            // Gender and salutation are both derived from the same text. A null value or person
            // makes the call do nothing.
            if ((_wert != null) && (_person != null)) {
                _person.SetGeschlecht(_wert);
                _person.SetAnrede(_wert);
            }
        }

        /// <summary>Anzahl der Kinder setzen</summary>
        /// <param name="_anzahlNeu">Anzahl</param>
        public virtual void SetAnzahlKinder(int? _anzahlNeu) {
            // Null or negative counts are ignored, and an unchanged count returns without work.
            if ((_anzahlNeu == null) || (_anzahlNeu < 0)) {
                return;
            }

            // If the current count is null, neither the greater-than nor the less-than comparison
            // holds, so nothing is created or removed.
            int? AlteKinderAnzahl = AnzahlKinder;
            if (_anzahlNeu == AlteKinderAnzahl) {
                return;
            }

            if (_anzahlNeu > AlteKinderAnzahl) {
                // Creates one child per missing position; going from 1 to 3 runs i = 1 and i = 2
                // and adds two children.
                for (int i = AlteKinderAnzahl.Value; i < _anzahlNeu; ++i) {
                    // #### weitere Kinder anlegen

                    // BT_Partnerbeziehung erzeugen und eintragen
                    BT_Partnerbeziehung PB = new BT_Partnerbeziehung() {
                        Art = BT_EnumPartnerbeziehungBasis.Kind_03,
                        PartnerID = getKunde().PartnerID,
                    };

                    // Each new child gets a fresh GUID as PartnerID, which the per-child setters
                    // later match on.
                    BT_Person NeuePerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString() };
                    if (null == NeuePerson.Gruppenvertragspartner) {
                        // Die Zuordnung Gruppenvertrag muss geschrieben werden -> das Gruppenvertragsobjekt muss
                        // aus einem anderen PartnerOBJ genommen werden.
                        if (this.PartnerListe.OfType<BT_Person>().Any(_pers => _pers.Gruppenvertragspartner != null)) {
                            BT_Person Pers = this.PartnerListe.OfType<BT_Person>().FirstOrDefault(_pers => _pers.Gruppenvertragspartner != null);
                            if (null != Pers) {
                                NeuePerson.Gruppenvertragspartner = Pers.Gruppenvertragspartner;
                            }
                        }
                    }

                    NeuePerson.Partnerbeziehung.Add(PB);

                    // Before the child enters the partner list, it gets its relationship, a health
                    // product and the coverage status; the wish for coverage type K_01 is set
                    // afterwards.
                    ErzeugeKrankenProduktFuerPerson(NeuePerson);

                    SetzeAbsicherungsstatusFuerPerson(NeuePerson, true);

                    PartnerListe.Add(NeuePerson);
                    NeuePerson.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.K_01, true);
                }
            } else if (_anzahlNeu < AlteKinderAnzahl) {
                // Removes children from the highest position down; going from 3 to 1 runs i = 3
                // and i = 2, removing positions 2 and then 1.
                for (int i = AlteKinderAnzahl.Value; i > _anzahlNeu; --i) {
                    // The child's product is deleted before the child is removed from the partner
                    // list, and the child is looked up again by position for each of the two
                    // calls.
                    LoescheKrankenProduktFuerPerson(GetKind(getKunde(), i - 1));
                    PartnerListe.Remove(GetKind(getKunde(), i - 1));
                }
            }
        }
        #endregion
    }
}
