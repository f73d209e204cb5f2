/*
 * Turns a partner's recorded provision components into contract objects for the insurance check,
 * and decides which tax person a child belongs to. The two life methods keep only the three
 * pension legal forms and life components. They build at most one contract per legal form, found
 * again by its product attributes, and fold components of the same benefit kind into one benefit
 * entry by adding values. PrivateVersorgung then numbers its contracts by list position, and a
 * comparison helper orders contracts by that number. The accident method gathers all accident
 * components into a single contract, and the child methods compare a tax assignment's partner ID
 * with the customer or the spouse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.BL.VersorgungBasis {
    public partial class BT_VersorgungBasis : SYRIVO.Net.BL.Basis.BT_Basis {

        /// <summary>
        /// Baut eine BT_LebenVertrag-Liste mit BT_LebenVertrag-Einträgen für Basis, einem für Zulagenbegünstigt (Produktattribut 19)
        /// und einem für Zulagenunbegünstigt (Produktattribut 20).
        /// </summary>
        /// <param name="partner">der zu untersuchende Kunde</param>
        /// <returns>die so gebaute BT_LebenVertrag-Liste</returns>
        public static List<BT_LebenVertrag> BasisRiesterVersicherungen(BT_Partner partner) {
            // Keeps only components of the three pension legal forms; the query is lazy and runs
            // when the loop below enumerates it, after the extra life-component filter.
            var _versorgungsbausteine = from x
                    in partner.GetAnalysePartnerDaten().VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                                      where x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisRente
                                      || x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZulagenRente
                                      || x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZulagenunbegünstigteRente select x;

            List<BT_LebenVertrag> _ergebnis = new List<BT_LebenVertrag>(); ;

            // Each component finds or creates its group contract, so the result holds one contract
            // per legal form met, in the order each form first appears; for example components
            // Basis, Zulagen, Basis yield two contracts, Basis first.
            foreach (BT_VorhandenerVersorgungsbaustein baustein in _versorgungsbausteine.Where(x => x.IstLebenBaustein())) {
                BT_LebenVertrag _lebenVertrag = null;
                switch (baustein.RechtlicheGestaltung) {
                    case BT_ST_RechtlicheGestaltung.BasisRente:
                        // Reuses a non-BAV contract that carries neither subsidy
                        // attribute. A contract made here gets no attributes, so it is never
                        // confused with the two subsidy groups.
                        _lebenVertrag = _ergebnis.Where(x => x.BAV == null &&
                            !x.Produktattribut.Intersect(new[] { BT_ST_Produktattribut.Riester_Zulagenbegünstigt ,
                                            BT_ST_Produktattribut.Riester_Zulagenunbegünstigt }).Any()).FirstOrDefault();
                        if (_lebenVertrag == null) {
                            _lebenVertrag = new BT_LebenVertrag();
                            _ergebnis.Add(_lebenVertrag);
                        }
                        break;
                    // Subsidised components share the contract carrying the Zulagenbegünstigt
                    // attribute; the first one creates it with that attribute so that later ones
                    // find it again.
                    case BT_ST_RechtlicheGestaltung.ZulagenRente:
                        _lebenVertrag = _ergebnis.Where(x => x.BAV == null && x.Produktattribut.Contains(BT_ST_Produktattribut.Riester_Zulagenbegünstigt)).FirstOrDefault();
                        if (_lebenVertrag == null) {
                            _lebenVertrag = new BT_LebenVertrag();
                            _lebenVertrag.Produktattribut.Add(BT_ST_Produktattribut.Riester_Zulagenbegünstigt);
                            _ergebnis.Add(_lebenVertrag);
                        }
                        break;
                    // Same grouping for unsubsidised components, keyed by the Zulagenunbegünstigt
                    // attribute.
                    case BT_ST_RechtlicheGestaltung.ZulagenunbegünstigteRente:
                        _lebenVertrag = _ergebnis.Where(x => x.BAV == null && x.Produktattribut.Contains(BT_ST_Produktattribut.Riester_Zulagenunbegünstigt)).FirstOrDefault();
                        if (_lebenVertrag == null) {
                            _lebenVertrag = new BT_LebenVertrag();
                            _lebenVertrag.Produktattribut.Add(BT_ST_Produktattribut.Riester_Zulagenunbegünstigt);
                            _ergebnis.Add(_lebenVertrag);
                        }
                        break;
                    default:
                        break;
                }
                // Folds the component into its group's benefits. A benefit kind seen for the first
                // time is copied with its currency, payout mode and value. Later components of the
                // same ArtID only add their value, so their currency and payout mode are not
                // compared. Example: two Basis components of one kind with 100 and 50 give one
                // benefit of 150.
                if (_lebenVertrag != null) {
                    var _absicherung = _lebenVertrag.Leistung.Where(_leistung => _leistung.ArtID == baustein.ArtID).FirstOrDefault();
                    if (_absicherung == null) {
                        _absicherung = new BT_Leistungsbaustein {
                            ArtID = baustein.ArtID,
                            Waehrung = baustein.Waehrung,
                            Auszahlungsweise = baustein.Auszahlungsweise,
                            Wert = baustein.Wert
                        };
                        _lebenVertrag.Leistung.Add(_absicherung);
                    } else {
                        // A component without a value leaves the running sum unchanged.
                        if (baustein.Wert.HasValue) {
                            _absicherung.Wert = _absicherung.Wert + baustein.Wert.Value;
                        }
                    }
                }

            }
            // The list is empty when the partner has no matching life components.
            return _ergebnis;
        }

        /// <summary>
        /// Groups like BasisRiesterVersicherungen, except that the Basis group is created and found
        /// by the Riester attribute. Afterwards every contract gets its list position as
        /// NummerImVersicherungscheck.
        /// </summary>
        public static List<BT_LebenVertrag> PrivateVersorgung(BT_Partner partner) {
            var _versorgungsbausteine = from x
                    in partner.GetAnalysePartnerDaten().VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                                        where x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisRente
                                        || x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZulagenRente
                                        || x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZulagenunbegünstigteRente select x;

            List<BT_LebenVertrag> _ergebnis = new List<BT_LebenVertrag>(); ;
            {
                foreach (BT_VorhandenerVersorgungsbaustein baustein in _versorgungsbausteine.Where(x => x.IstLebenBaustein())) {
                    BT_LebenVertrag _lebenVertrag = null;
                    switch (baustein.RechtlicheGestaltung) {
                        case BT_ST_RechtlicheGestaltung.BasisRente:
                            // Basis components are matched by the Riester attribute rather than by
                            // the absence of the subsidy attributes, and a new Basis contract is
                            // marked with it so that later Basis components reuse it.
                            _lebenVertrag = _ergebnis.Where(x => x.BAV == null && x.Produktattribut.Contains(BT_ST_Produktattribut.Riester)).FirstOrDefault();
                            if (_lebenVertrag == null) {
                                _lebenVertrag = new BT_LebenVertrag();
                                _lebenVertrag.Produktattribut.Add(BT_ST_Produktattribut.Riester);
                                _ergebnis.Add(_lebenVertrag);
                            }
                            break;
                        case BT_ST_RechtlicheGestaltung.ZulagenRente:
                            _lebenVertrag = _ergebnis.Where(x => x.BAV == null && x.Produktattribut.Contains(BT_ST_Produktattribut.Riester_Zulagenbegünstigt)).FirstOrDefault();
                            if (_lebenVertrag == null) {
                                _lebenVertrag = new BT_LebenVertrag();
                                _lebenVertrag.Produktattribut.Add(BT_ST_Produktattribut.Riester_Zulagenbegünstigt);
                                _ergebnis.Add(_lebenVertrag);
                            }
                            break;
                        case BT_ST_RechtlicheGestaltung.ZulagenunbegünstigteRente:
                            _lebenVertrag = _ergebnis.Where(x => x.BAV == null && x.Produktattribut.Contains(BT_ST_Produktattribut.Riester_Zulagenunbegünstigt)).FirstOrDefault();
                            if (_lebenVertrag == null) {
                                _lebenVertrag = new BT_LebenVertrag();
                                _lebenVertrag.Produktattribut.Add(BT_ST_Produktattribut.Riester_Zulagenunbegünstigt);
                                _ergebnis.Add(_lebenVertrag);
                            }
                            break;
                        default:
                            break;
                    }
                    // Same merge rule as above: the first component of an ArtID is copied, and
                    // later ones only add a present value.
                    if (_lebenVertrag != null) {
                        var _absicherung = _lebenVertrag.Leistung.Where(_leistung => _leistung.ArtID == baustein.ArtID).FirstOrDefault();
                        if (_absicherung == null) {
                            _absicherung = new BT_Leistungsbaustein {
                                ArtID = baustein.ArtID,
                                Waehrung = baustein.Waehrung,
                                Auszahlungsweise = baustein.Auszahlungsweise,
                                Wert = baustein.Wert
                            };
                            _lebenVertrag.Leistung.Add(_absicherung);
                        } else {
                            if (baustein.Wert.HasValue) {
                                _absicherung.Wert = _absicherung.Wert + baustein.Wert.Value;
                            }
                        }
                    }

                }
            }
            // Numbers contracts from zero in creation order; for example components Zulagen,
            // Basis, Zulagen give the Zulagen contract 0 and the Basis contract 1. On an empty
            // result nothing is numbered.
            if (_ergebnis.Any()) {
                for (int _i = 0; _i < _ergebnis.Count; _i++) {
                    _ergebnis.ElementAt(_i).NummerImVersicherungscheck = _i;
                }
            }
            return _ergebnis;
        }
        /// <summary>
        /// Collects every accident component of the partner into one accident contract; with no
        /// such component the returned list is empty and no contract is made.
        /// </summary>
        public static List<BT_UnfallVertrag> UnfallVersicherungen(BT_Partner partner) {
            BT_AnalysePartnerDaten _analysePartnerdaten = partner.GetAnalysePartnerDaten();
            List<BT_UnfallVertrag> _ergebnis = new List<BT_UnfallVertrag>();
            var _versorgungsbausteine = from x
                    in _analysePartnerdaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                                        where x.IstUnfallBaustein()
                                        select x;
            if (_versorgungsbausteine.Any()) {
                BT_UnfallVertrag _unfallVertrag = new BT_UnfallVertrag();
                _unfallVertrag.ErfassungDerLeistung = false;
                _ergebnis.Add(_unfallVertrag);
                foreach (BT_VorhandenerVersorgungsbaustein baustein in _versorgungsbausteine) {
                    // Unlike the life groupings, benefits merge only when both ArtID and payout
                    // mode match, so the same kind paid out two ways stays as two entries whose
                    // values are summed separately.
                    var _absicherung = _unfallVertrag.Leistung.Where(x => x.ArtID == baustein.ArtID && x.Auszahlungsweise == baustein.Auszahlungsweise).FirstOrDefault();
                    if (_absicherung == null) {
                        _absicherung = new BT_Leistungsbaustein {
                            ArtID = baustein.ArtID,
                            Waehrung = baustein.Waehrung,
                            Auszahlungsweise = baustein.Auszahlungsweise,
                            Wert = baustein.Wert
                        };
                        _unfallVertrag.Leistung.Add(_absicherung);
                    } else {
                        if (baustein.Wert.HasValue) {
                            _absicherung.Wert = _absicherung.Wert + baustein.Wert.Value;
                        }
                    }
                }
            }
            return _ergebnis;
        }

        /// <summary>
        /// Checks the child's tax assignment against Kunde; riester chooses which assignment is
        /// tried first.
        /// </summary>
        public bool GehoertKindSteuerlichZuKunde(BT_Partner _kind, bool _riester) {
            return GehoertKindSteuerlichZurPerson(_kind, Kunde, _riester);
        }

        /// <summary>
        /// Returns true only when the chosen assignment's PartnerID equals that of bezugsperson. A
        /// null child, a child without tax data, no assignment at all or a null bezugsperson each
        /// give false.
        /// </summary>
        public bool GehoertKindSteuerlichZurPerson(BT_Partner kind, BT_Partner bezugsperson, bool riester) {
            if (kind != null) {
                BT_SteuerlichesKind _steuerlichesKind = kind.GetSteuerlichesKind();
                BT_SteuerlicheZuordnungKind _zuordnung = null;
                if (_steuerlichesKind != null) {
                    // With riester the Riester assignment is preferred and the general one is the
                    // fallback; without riester the order is reversed. Either call therefore finds
                    // an assignment if the child has one of the two.
                    if (riester) {
                        _zuordnung = _steuerlichesKind.ZuordnungRiester;
                    }
                    if (_zuordnung == null) {
                        _zuordnung = _steuerlichesKind.Zuordnung;
                    }
                    if (!riester && _zuordnung == null) {
                        _zuordnung = _steuerlichesKind.ZuordnungRiester;
                    }
                }
                if (_zuordnung != null && bezugsperson != null
                    && _zuordnung.PartnerID == bezugsperson.PartnerID) {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Same check against EhegatteBzwLebenspartner.
        /// </summary>
        public bool GehoertKindSteuerlichZuPartner(BT_Partner _kind, bool _riester) {
            return GehoertKindSteuerlichZurPerson(_kind, EhegatteBzwLebenspartner, _riester);
        }

        /// <summary>
        /// Comparison for sorting contracts by NummerImVersicherungscheck. A null contract or one
        /// without a number sorts before any numbered one, and two such count as equal. Numbered
        /// contracts compare by value; for example (no number, 3) gives -1, and (2, 5) gives a
        /// negative result.
        /// </summary>
        protected static int CompareNummerImVersicherungscheck(BT_BestehenderVertrag vetrag1, BT_BestehenderVertrag vetrag2) {
            if (vetrag1 == null || !vetrag1.NummerImVersicherungscheck.HasValue) {
                if (vetrag2 == null || !vetrag2.NummerImVersicherungscheck.HasValue) {
                    return 0;
                } else {
                    return -1;
                }
            } else {
                if (vetrag2 == null || !vetrag2.NummerImVersicherungscheck.HasValue) {
                    return 1;
                } else {

                    return vetrag1.NummerImVersicherungscheck.Value.CompareTo(vetrag2.NummerImVersicherungscheck.Value);
                }
            }
        }
        /// <summary>
        /// Returns the module version for printing; any exception while reading it yields a fixed
        /// fallback text instead of propagating.
        /// </summary>
        public static string GetVersionFuerDruck() {
            try {
                return Global.Version.BT_Version.GetModulVersion(Global.Version.Modul.VersorgungBasis);
            } catch {
                return "Auf Tint kommt die Version";
            }
        }
    }
}
