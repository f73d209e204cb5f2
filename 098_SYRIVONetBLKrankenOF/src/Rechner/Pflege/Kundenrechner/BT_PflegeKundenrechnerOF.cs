/*
 * Drives a customer calculator for a care insurance product that pays a daily benefit. It sets up
 * an application with one customer and one care product, describes the calculator page's input
 * fields, writes user input back to the product, and renders a compact result table. Input flows
 * from SetWert, which dispatches by page key, through SetWertTabRechner to SetWertRechner.
 * SetWertRechner sends birth-date input to SetWertPerson and care-mode and slider input to
 * SetWertProdukt. The product's Kurzbeschreibung holds the chosen care mode, which decides whether
 * the slider amount above the NPV entry tariff goes into PTS (care home) or is split across PTF1
 * to PTF3 (home and care home). The slider amount is also kept under the key SchiebereglerWert in
 * TechnischeDaten, where the getters test or read it and SetWertProdukt lowers it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kundenrechner
{
    /// <summary>
    /// Calculator for the module named by Modul.KrankenkassenPflegetagegeld; both constructors
    /// store that name as the module name and as the logging application.
    /// </summary>
    public class BT_PflegeKundenrechnerOF : BT_KrankenOF
    {
        /// <summary>
        /// Builds a fresh application: one sales product with a new ID, and a customer with a new
        /// PartnerID who is registered as policyholder and partner and gets a care product. Daten
        /// is assigned before the logging setup, which reads Daten.Modulname.
        /// </summary>
        public BT_PflegeKundenrechnerOF()
        {
            base.Daten = new BT_Antrag
                             {
                                 Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt> { new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() } },
                                 Modulname = Modul.KrankenkassenPflegetagegeld.ToString()
                             };
            SetzeInfoVersionKundenrechner();
            Log4BT.Applikation = Daten.Modulname;
            BT_Person _kunde = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
            TAA.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = _kunde.PartnerID };
            // The relationship kind depends on what IstVerheiratet reports for the person just
            // created: Ehepartner_01 if married, otherwise Lebenspartner_02.
            _kunde.Partnerbeziehung = new BT_List<BT_Partnerbeziehung>
                                          {
                                              new BT_Partnerbeziehung()
                                                  {Art = _kunde.IstVerheiratet() ? BT_EnumPartnerbeziehungBasis.Ehepartner_01 : BT_EnumPartnerbeziehungBasis.Lebenspartner_02}
                                          };

            TAA.Partner.Add(_kunde);

            // Runs only after the customer is in TAA.Partner; the product goes into the first
            // sales product of TAA.
            ErzeugeKrankenProduktFuerPerson(_kunde);
        }

        /// <summary>
        /// Wraps an existing application; this constructor itself creates no customer or product
        /// and only sets the module name, version info and logging application.
        /// </summary>
        public BT_PflegeKundenrechnerOF(BT_TAA _taa) : base(_taa)
        {
            _taa.Modulname = Modul.KrankenkassenPflegetagegeld.ToString();
            SetzeInfoVersionKundenrechner();
            Log4BT.Applikation = _taa.Modulname;
        }

        #region Hilfsmethoden

        /// <summary>
        /// Sealed, so the call from the parameterless constructor cannot reach a further override.
        /// </summary>
        public sealed override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
        {
            // Returns without change when the person already has a care product in TAA, so
            // repeated calls add no duplicate product.
            if (_person.HatKrankenProdukt(TAA)) return;

            // The new product insures only this person and starts with one empty tariff entry;
            // concrete tariffs such as NPV are set later through SetzeOderLoescheTarifUndTagegeld.
            var _prod = new BT_KrankenProdukt();
            _prod.VersichertePerson.Add(new BT_VersichertePerson {PartnerID = _person.PartnerID});
            _prod.Elementarprodukt.Add(new BT_Tarif());
            _prod.Versicherungsart = BT_ST_KVVersicherungart.Unbestimmt_5;
            _prod.ID = Guid.NewGuid().ToString();
            _prod.Sparte = BT_ST_Sparte.CareKranken_42;
            _prod.Versicherungsunternehmen =
                new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.Krankenversicherung_8 };

            // With no sales product, one is created and the product starts on the next first of
            // the month. If the sales product has no begin date, that date is first written onto
            // the sales product, so every product added later gets the same begin.
            var _vp = TAA.Verkaufsprodukt.FirstOrDefault();
            if (_vp==null)
            {
                _vp = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(_vp);
                _prod.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                if(!_vp.Beginn_DateTime.HasValue)
                    _vp.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                _prod.SetBeginn(_vp.Beginn_DateTime);
            }
            _vp.Produkt.Add(_prod);
        }

        /// <summary>
        /// The calculator has a single workflow step: the Person step, shown on the Rechner page
        /// and not marked as a preset page.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return new List<WorkFlowSchrittDaten>
                       {
                           new WorkFlowSchrittDaten
                               {
                                    WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Person
                                   , DisplayName = "Pflegjalvenex"
                                   , EfiName = BT_UIKonstanten.SEITE_Rechner
                                   , IstVoreinstellungsSeite = false
                               }
                       };
        }

        /// <summary>
        /// Returns null for no person and true when no birth date is known. Otherwise only calendar
        /// years are compared: the year of the next first of the month minus the birth year must
        /// exceed 18. A difference of 18 gives false and 19 gives true, whatever the month of
        /// birth.
        /// </summary>
        public bool? IstKindErwachsen(BT_Person _person)
        {
            if (_person == null) return null;
            return
                _person.Geburtsdatum_DateTime.HasValue ?
                    BT_AllgemeineFunktionen.NaechsterMonatsErster().Year - _person.Geburtsdatum_DateTime.Value.Year > 18
                    : true;
        }

        /// <summary>
        /// Gibt den Wert einer Erfassungsfeldes im Rahmen von GetWert zurück
        /// </summary>
        /// <param name="_erfassungInfo">Die Erfassungsinfos des aktuellen Feldes</param>
        /// <returns>Der bestimmte Wert zum Erfassungsfeld. Wenn der Wert nicht bestimmt werden kann, null.</returns>
        public override object GetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
        {
            // Each mode key answers whether Kurzbeschreibung holds that mode, or null when no mode
            // is set. The slider key returns the mode-specific monthly sum, with missing benefits
            // counted as 0; for example, NPV 600 plus PTS 900 gives 1500 in care-home mode. An
            // unmatched slider case breaks to null, and all other keys go to the base class.
            switch (_erfassungInfo.Schluessel)
            {
                case "PflegeImHeim":
                    if (_produkt.Kurzbeschreibung != null)
                    {
                        return _produkt.Kurzbeschreibung == "PflegeImHeim";
                    }
                    break;
                case "PflegeImHaus":
                    if (_produkt.Kurzbeschreibung != null)
                    {
                        return _produkt.Kurzbeschreibung == "PflegeImHaus";
                    }
                    break;
                case "SchiebeReglerKundenrechner":
                    // In care-home mode the slider shows NPV plus PTS. The stored slider value
                    // alone is enough to enter this branch before PTS exists, and then the result
                    // is NPV by itself.
                    if (_produkt.HatTarif("PTS") || TechnischeDaten.HatEintragMitSchluessel("SchiebereglerWert"))
                    {
                        if (_produkt.Kurzbeschreibung == "PflegeImHeim")
                        {
                            return (_produkt.HoleTagegeldImMonat("NPV") ?? 0) + (_produkt.HoleTagegeldImMonat("PTS") ?? 0);
                        }
                    }
                    // In home-and-home mode the slider shows NPV plus the three PTF benefits.
                    var _ptfSchlüssel = new List<string> {"PTF1", "PTF2", "PTF3"};
                    if (_produkt.HatTarife(_ptfSchlüssel) || TechnischeDaten.HatEintragMitSchluessel("SchiebereglerWert"))
                    {
                        if (_produkt.Kurzbeschreibung == "PflegeImHaus")
                        {
                            return (_produkt.HoleTagegeldImMonat("NPV") ?? 0) + (_produkt.HoleTagegeldImMonat("PTF1") ?? 0) + (_produkt.HoleTagegeldImMonat("PTF2") ?? 0) + (_produkt.HoleTagegeldImMonat("PTF3") ?? 0);
                        }
                    }
                    break;
                default:
                    return base.GetWertProdukt(_erfassungInfo, _produkt);
            }
            return null;
        }

        /// <summary>
        /// Gibt den Wert einer Erfassungsfeldes bezogen auf die Person zurück
        /// </summary>
        /// <param name="_erfassungInfo">Die Erfassungsinfos des aktuellen Feldes</param>
        /// <param name="_person">Die Person, auf die sich der Wert bezieht</param>
        /// <returns>Der bestimmte Wert zum Erfassungsfeld. Wenn der Wert nicht bestimmt werden kann, null.</returns>
        protected override object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Fetched for every key, although only the Geburtsdatum case uses it.
            var _krankenProdukt = HoleKrankenProdukt(_person);

            switch (_erfassungInfo.Schluessel)
            {
                case "Geburtsdatum":
                {
                    // Reading the birth date has side effects. When a date is present and NPV is
                    // missing, NPV is set with a daily benefit of 20 and its contributions are
                    // filled in for this person. The care-need state is also set to
                    // Mecklenburg-Vorpommern, and care costs for levels 1 to 3 are copied from the
                    // PflegeKosten row of the state read back.
                    if (_person.Geburtsdatum_DateTime.HasValue)
                    {
                        if (!_krankenProdukt.HatTarif(KV_TARIFE.NPV.ToString()))
                        {
                            // Einsteigertarif setzen
                            SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.NPV, 20);

                            var _tarif = _krankenProdukt.HoleTarif(KV_TARIFE.NPV);
                            if (_tarif != null)
                                BestueckeTarifBeitraege(_tarif, _person, false, false);
                            SetWertBedarfBundesland(_person, BT_ST_Bundesland.MecklenburgVorpommern_MV.ToString());
                            var bundesland = GetBedarfBundesland(_person);
                            // GetBedarfBundesland may give null, and then the care costs are left
                            // untouched.
                            if (bundesland != null)
                            {
                                SetWertPflegekosten(_person, 1, PflegeKosten[bundesland.Value][1]);
                                SetWertPflegekosten(_person, 2, PflegeKosten[bundesland.Value][2]);
                                SetWertPflegekosten(_person, 3, PflegeKosten[bundesland.Value][3]);
                            }
                        }

                        return _person.Geburtsdatum_DateTime;
                    }
                    return null;
                }
                default:
                    return base.GetWertPerson(_erfassungInfo, _person);
            }
        }

        /// <summary>
        /// Setzt die Werte der Erfassungsfelder der einzelnen Seiten
        /// </summary>
        /// <param name="_erfassungInfos">Die Erfassungsinfos des aktuellen Feldes</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Top-level infos are page groups; each matched page hands its children to a
            // page-specific setter. Kompakt, Rechner and Angebot share one handler, and unknown
            // page keys are ignored.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            foreach (var _erfassungInfo in _erfassungInfos)
            {
                // SetElternKindBeziehung is called on each info before its children are walked,
                // here and in the three page setters.
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    case BT_UIKonstanten.SEITE_Kompakt:
                    case BT_UIKonstanten.SEITE_Rechner:
                    case BT_UIKonstanten.SEITE_Angebot:
                    {
                        SetWertTabRechner(_erfassungInfo.KindInfos);
                        break;
                    }
                    case BT_UIKonstanten.SEITE_Antrag:
                    {
                        SetWertTabAntrag(_erfassungInfo.KindInfos);
                        break;
                    }
                    case BT_UIKonstanten.SEITE_Abschluss:
                    {
                        SetWertTabAbschluss(_erfassungInfo.KindInfos);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the calculator page tree. Inside GruppePflegjalvenex every child is applied, and
        /// two groups are descended: GruppeErhoehungDerAbsicherung down to the children of
        /// LeistungErhoehenFuer, and the button row. A GruppeErhoehungDerAbsicherung at top level
        /// is applied only one level deep.
        /// </summary>
        private void SetWertTabRechner(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count() < 1) return;
            foreach (var _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    case "GruppePflegjalvenex":
                    {
                        foreach (var _ki in _erfassungInfo.KindInfos)
                        {
                            SetWertRechner(_ki);
                            if (_ki.Schluessel == "GruppeErhoehungDerAbsicherung")
                                foreach (var _kiko in _ki.KindInfos)
                                {
                                    SetWertRechner(_kiko);
                                    if (_kiko.Schluessel=="LeistungErhoehenFuer")
                                        foreach (var _kikoki in _kiko.KindInfos)
                                        {
                                            SetWertRechner(_kikoki);
                                        }
                                }
                            // The output flags follow which button key appears among the row's
                            // children, not any entered value. Each key sets its flag and clears
                            // the other, so when both appear the later one in the list wins.
                            if (_ki.Schluessel == "GruppeButtonZeile2")
                            foreach (var _kiko in _ki.KindInfos)
                            {
                                if (_kiko.Schluessel == "ButtonAntrag")
                                {
                                    AusgabeAngebot = false;
                                    AusgabeAntrag = true;
                                }
                                if (_kiko.Schluessel == "ButtonAngebot")
                                {
                                    AusgabeAntrag = false;
                                    AusgabeAngebot = true;
                                }
                            }
                        }
                        break;
                    }
                    case "GruppeErhoehungDerAbsicherung":
                    {
                        foreach (var _ki in _erfassungInfo.KindInfos)
                        {
                            SetWertRechner(_ki);
                        }
                        break;
                    }
                }
            }
        }

        private void SetWertTabAntrag(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count() < 1) return;
            foreach (var _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    case "GruppeAntragAllgemein":
                    {
                        // General application data is applied through a BT_BLAntragOF that works
                        // on TAA as its Daten.
                        var _aof = new BT_BLAntragOF() {Daten = TAA};
                        _aof.SetWertAllgAntragsdaten(_erfassungInfo);
                        break;
                    }
                }
            }
        }

        private void SetWertTabAbschluss(IEnumerable<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count() < 1) return;
            foreach (var _erfassungInfo in _erfassungInfos)
            {
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {
                    case "GruppeAbschluss":
                    {
                        foreach (var _ki in _erfassungInfo.KindInfos)
                        {
                            // A child is handled only when it or one of its direct children was
                            // updated. Dokumentanforderung is cleared before each handled child,
                            // so anything added for an earlier child is removed again.
                            if ((!_ki.IstAktualisiert()) && (!_ki.KindInfos.Any(_ki2 => _ki2.IstAktualisiert()))) continue;
                            Daten.Dokumentanforderung.Clear();
                            SetWertFuerSeitenauswahl(_ki);
                        }
                        break;
                    }
                }
            }
        }

        private void SetWertRechner(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Fields flagged to skip their setter are ignored, and nothing is applied when the
            // customer has no care product.
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            var _kunde = getKunde();
            var _krankenProdukt = KrankenProdukt(_kunde);

            if (_krankenProdukt == null) return;

            switch (_erfassungInfo.Schluessel)
            {
                // Begin date, both care-mode checkboxes and the slider are product values.
                case "VersBeginn":
                case "PflegeImHeim":
                case "PflegeImHaus":
                case "SchiebeReglerKundenrechner":
                {
                    SetWertProdukt(_erfassungInfo, _krankenProdukt);
                    break;
                }
                case "Geburtsdatum":
                {
                    // All tariffs are reset here, so a changed birth date always starts again from
                    // the NPV entry tariff at 20. Mode-specific tariffs then have to be
                    // recalculated through the slider.
                    _krankenProdukt.SetzeOderLoescheTarif(null, false);
                    if (_krankenProdukt.HoleTarif(KV_TARIFE.NPV) == null)
                    {
                        // Einsteigertarif setzen
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.NPV, 20);
                    }
                    // SetWertPerson has to run after NPV exists, because it fills in NPV's
                    // contributions for the new birth date.
                    SetWertPerson(_erfassungInfo, _kunde);
                    break;
                }
            }
        }

        public override void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _krankenProdukt)
        {
            var _wert = _erfassungInfo.WertZahl();

            switch (_erfassungInfo.Schluessel)
            {
                // Each checkbox writes its mode when ticked and sets Kurzbeschreibung to null when
                // unticked, whichever mode was set. The value left over therefore depends on the
                // order in which the two fields are applied.
                case "PflegeImHeim":
                {
                    _krankenProdukt.Kurzbeschreibung = _erfassungInfo.WertBool() == true ? "PflegeImHeim" : null;
                    break;
                }
                case "PflegeImHaus":
                {
                    _krankenProdukt.Kurzbeschreibung = _erfassungInfo.WertBool() == true ? "PflegeImHaus" : null;
                    break;
                }
                case "SchiebeReglerKundenrechner":
                {
                    // The flag is set even when the slider has no number; in that case no tariff
                    // changes and only the base call follows.
                    SchiebereglerWert = true;
                    if (_erfassungInfo.WertZahl() == null)
                        break;
                    // The raw slider amount is stored first; the branches below can only lower it
                    // to what the tariffs cover.
                    TechnischeDaten.SetzeWertZuSchluessel("SchiebereglerWert", _erfassungInfo.WertZahl().ToString());
                    if (_krankenProdukt.Kurzbeschreibung == "PflegeImHeim")
                    {
                        var _npv = _krankenProdukt.HoleTagegeldImMonat("NPV");
                        // PTS gets the monthly amount above NPV as a daily rate: slider 1500 with
                        // NPV 600 gives (1500 - 600) / 30 = 30. With no slider value or no NPV
                        // benefit, PTS is passed null.
                        var tagegeldPTS = _erfassungInfo.WertZahl() != null && _npv != null ? (_erfassungInfo.WertZahl() - _npv) / 30 : null;
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.PTS, tagegeldPTS);
                        // The stored value is lowered to NPV plus the PTS rate, rounded to a whole
                        // number, times 30. A stored value that is smaller or equal stays.
                        if (System.Convert.ToInt32(TechnischeDaten.GetWertZuSchluessel("SchiebereglerWert")) > System.Convert.ToInt32(_npv) + (System.Convert.ToInt32(tagegeldPTS) * 30))
                            TechnischeDaten.SetzeWertZuSchluessel("SchiebereglerWert", (System.Convert.ToInt32(_npv) + (System.Convert.ToInt32(tagegeldPTS) * 30)).ToString());
                        // Care-home mode removes any PTF tariffs, so only this mode's add-on
                        // tariff remains.
                        var _ptfSchlüssel = new List<string> { "PTF1", "PTF2", "PTF3" };
                        if (_krankenProdukt.HatTarife(_ptfSchlüssel))
                        {
                            foreach (var _schlüssel in _ptfSchlüssel)
                            {
                                _krankenProdukt.SetzeOderLoescheTarif(_schlüssel, false);
                            }
                        }
                    }
                    if (_krankenProdukt.Kurzbeschreibung == "PflegeImHaus")
                    {
                        // Home mode splits the amount above NPV into three daily rates, each
                        // rounded up. PTF1 takes 20 %, PTF2 tops the total up to 30 %, and PTF3
                        // takes the rest. Example with slider 3000 and NPV 600: the difference is
                        // 2400, PTF1 = ceil(480 / 30) = 16, PTF2 = ceil((720 - 480) / 30) = 8,
                        // PTF3 = ceil((2400 - 480 - 240) / 30) = 56. Together that is 80 a day, or
                        // 2400 a month.
                        var _gesamt = Convert.ToDecimal(_erfassungInfo.WertZahl());
                        var _npv = Convert.ToDecimal(_krankenProdukt.HoleTagegeldImMonat("NPV"));
                        var tagegeldPTF1 = (int)Math.Ceiling(((_gesamt - _npv)*new decimal(0.2))/30);
                        var tagegeldPTF2 = (int)Math.Ceiling(((_gesamt - _npv)*new decimal(0.3) - (tagegeldPTF1*30))/30);
                        var tagegeldPTF3 = (int)Math.Ceiling((_gesamt - _npv - (tagegeldPTF1*30) - (tagegeldPTF2*30))/30);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.PTF1, tagegeldPTF1);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.PTF2, tagegeldPTF2);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, KV_TARIFE.PTF3, tagegeldPTF3);
                        // Rounding up can make the tariffs cover more than the slider asks. Slider
                        // 1100 with NPV 600 gives rates 4, 1 and 12, so 600 + 510 = 1110; the
                        // stored value is lowered only when it exceeds the covered sum, so 1100
                        // stays.
                        if (System.Convert.ToInt32(TechnischeDaten.GetWertZuSchluessel("SchiebereglerWert")) > System.Convert.ToInt32(_npv) + (tagegeldPTF1*30) + (tagegeldPTF2*30) + (tagegeldPTF3*30))
                            TechnischeDaten.SetzeWertZuSchluessel("SchiebereglerWert", (System.Convert.ToInt32(_npv) + (tagegeldPTF1 * 30) + (tagegeldPTF2 * 30) + (tagegeldPTF3 * 30)).ToString());
                        // Home mode in turn removes PTS.
                        if (_krankenProdukt.HatTarif("PTS"))
                        {
                            _krankenProdukt.SetzeOderLoescheTarif("PTS", false);
                        }
                    }
                    // Any numeric slider value sets the calculation basis to Einzel_0, in either
                    // mode.
                    _krankenProdukt.SetzeBerechnungsgrundlage(BT_ST_Berechnungsgrundlage.Einzel_0);
                    break;
                }
            }
            // The base class still receives every key, including the ones handled here.
            base.SetWertProdukt(_erfassungInfo, _krankenProdukt);
        }
        protected override void SetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {

            switch (_erfassungInfo.Schluessel)
            {
                case "Geburtsdatum":
                {
                    // The entered date passes through its string form. When that yields no birth
                    // date, the method returns before the base setter runs.
                    var _guid = _erfassungInfo.WertDatum();
                    _person.SetGeburtsdatum(_guid.ToString());
                    if (_person.Geburtsdatum_DateTime == null) return;
                    // Refreshes NPV contributions for the new date, then applies the same state
                    // and care-cost defaults as the birth-date getter, here without any NPV
                    // condition.
                    var _krankenProdukt = HoleKrankenProdukt(_person.PartnerID);

                    if (_krankenProdukt != null)
                    {
                        var _tarif = _krankenProdukt.HoleTarif(KV_TARIFE.NPV);
                        if (_tarif != null)
                            BestueckeTarifBeitraege(_tarif, _person, false, false);
                    }
                    SetWertBedarfBundesland(_person, BT_ST_Bundesland.MecklenburgVorpommern_MV.ToString());
                    var bundesland = GetBedarfBundesland(_person);
                    if (bundesland != null)
                    {
                        SetWertPflegekosten(_person, 1, PflegeKosten[bundesland.Value][1]);
                        SetWertPflegekosten(_person, 2, PflegeKosten[bundesland.Value][2]);
                        SetWertPflegekosten(_person, 3, PflegeKosten[bundesland.Value][3]);
                    }
                    break;
                }
            }
            base.SetWertPerson(_erfassungInfo, _person);
        }

        public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            // Every care product, and each of its tariffs, that has no requested payment mode is
            // set to monthly before the base preparation runs.
            foreach (var _prod in Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
            {
                if (_prod.GewuenschteZahlungsweise == null)
                    _prod.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                foreach (var _tarif in _prod.Elementarprodukt.OfType<BT_Tarif>())
                {
                    if (_tarif.GewuenschteZahlungsweise == null)
                        _tarif.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                }
            }

            base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
        }

        public override List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen)
        {
            // Closing-page fields come from the application logic for the line CareKranken_42,
            // working on TAA.
            var _ftam = new BT_BLAntragOF() {Daten = TAA};
            return _ftam.GetAbschlussErfassungsfeldInfo(BT_ST_Sparte.CareKranken_42, _pruefen);
        }
        /// <summary>
        /// Gibt die Erfassungsfelder der Antragsseite dieses Tarifierungsmoduls zurück
        /// </summary>
        /// <returns>Liste der Erfassungsfelder, üblicherweise der Gruppe</returns>
        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
        {
            // The application page shows exactly the fields of the health-insurance application
            // logic gathered in GetGruppeAntrag.
            var _ergebnis = new List<BT_ErfassungsfeldInfo>();
            _ergebnis.AddRange(GetGruppeAntrag(_pruefen));

            return _ergebnis;
        }

        IEnumerable<BT_ErfassungsfeldInfo> GetGruppeAntrag(bool _pruefen = false)
        {
            var _ergebnis = new List<BT_ErfassungsfeldInfo>();
            try
            {
                // Built on Daten with the current user; a BT_Exception reaches the caller
                // unchanged.
                var _bl = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                _ergebnis.AddRange(_bl.GetAntragErfassungsfelder(_pruefen));
            }
            catch (BT_Exception)
            {
                throw;
            }
            return _ergebnis;
        }

        /// <summary>
        /// Füllt die Ausgabeliste für die Kompaktseite
        /// </summary>
        /// <returns>Liste der Kompaktsseiten Ausgabe</returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompakt()
        {
            // Runs a full calculation first. If it reports any message of kind Fehler, only the
            // error block is returned; other message kinds do not block. Otherwise the output
            // flags set by the button keys prepare full or offer output. Null is returned when the
            // customer has no care product.
            var _kurzAusgabe = new List<BT_AusgabeObjekt>();
            var _meldungen = Berechne(false, false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler);
            if (_meldungen != null && _meldungen.Count() > 0)
            {
                _kurzAusgabe.AddRange(BausteinFehlerBerechnung(_meldungen));
                return _kurzAusgabe;
            }

            if (AusgabeAntrag)
            {
                SetzeAusgabeVollstaendigGemaessVVG();
            }

            if (AusgabeAngebot)
            {
                SetzeKurzausgabeFuerAngebot();
            }

            var _person = getKunde();
            var _produkt = KrankenProdukt(_person);
            if (_produkt == null) return null;

            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The first row shows the monthly tariff contribution without the statutory part, and
            // the second subtracts BT_KrankenBegrenzungen.FoerderungNPV. The bold amount to pay is
            // a separately read total contribution and is not computed from these two rows.
            var gesamtbeitrag =  _produkt.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).FirstOrDefault();
            var beitrag = _produkt.GetBeitrag( BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("monatlicher Beitrag", gesamtbeitrag, true));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("abzüglich staatlicher Zulage", -BT_KrankenBegrenzungen.FoerderungNPV, true));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Für Sie zu zahlender Beitrag monatlich", beitrag, true));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Care gaps for levels 1 to 3 and the monthly benefit of each tariff, with missing
            // benefits counted as 0.
            var pflegeluecke1 = BerechnePflegeLuecke(_person, 1);
            var pflegeluecke2 = BerechnePflegeLuecke(_person, 2);
            var pflegeluecke3 = BerechnePflegeLuecke(_person, 3);
            var npv = _produkt.HoleTagegeldImMonat("NPV") ?? 0;
            var pts = _produkt.HoleTagegeldImMonat("PTS") ?? 0;
            var ptf1 = _produkt.HoleTagegeldImMonat("PTF1") ?? 0;
            var ptf2 = _produkt.HoleTagegeldImMonat("PTF2") ?? 0;
            var ptf3 = _produkt.HoleTagegeldImMonat("PTF3") ?? 0;
            int pfl0 = 0, pfl1 = 0, pfl2 = 0, pfl3 = 0;

            // Benefits per level are fractions of the monthly NPV benefit. In care-home mode they
            // are 10 %, 20 %, 30 % and 100 % for levels 0 to 3, so NPV 600 gives 60, 120, 180 and
            // 600. In home mode, level 0 adds 20 % of each PTF benefit, level 1 all of PTF1, level
            // 2 PTF1 and PTF2, and level 3 all three. Without NPV benefit or without a mode, every
            // level shows 0.
            if (npv > 0)
            {
                if (_produkt.Kurzbeschreibung == "PflegeImHeim")
                {
                    pfl0 = System.Convert.ToInt32(npv*0.1);
                    pfl1 = System.Convert.ToInt32(npv*0.2);
                    pfl2 = System.Convert.ToInt32(npv*0.3);
                    pfl3 = System.Convert.ToInt32(npv);
                }
                else if (_produkt.Kurzbeschreibung == "PflegeImHaus")
                {
                    pfl0 = System.Convert.ToInt32(npv * 0.1 + ptf1 * 0.2 + ptf2 * 0.2 + ptf3 * 0.2);
                    pfl1 = System.Convert.ToInt32(npv * 0.2 + ptf1);
                    pfl2 = System.Convert.ToInt32(npv * 0.3 + ptf1 + ptf2);
                    pfl3 = System.Convert.ToInt16(npv + ptf1 + ptf2 + ptf3);
                }
            }

            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Übersicht über die Versorgung"));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("", "Versorgungslücke bei Pflege im Heim", "Leistung bei Pflege im Heim", "Leistung bei häuslicher Pflege", false, true, false, true));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.WeißFürSeitenhintergrund2;
            // Columns are label, gap in the home, benefit in the home and benefit at home. In
            // care-home mode PTS is added to the care-home column for levels 1 to 3 only. Level 0
            // shows no gap and the same value in both benefit columns.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegestufe 0 (Demenz)", string.Empty, pfl0.ToString(), pfl0.ToString(), true, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegestufe 1", pflegeluecke1.KonvertToString(0), (pfl1 + (_produkt.Kurzbeschreibung == "PflegeImHeim" ? pts : 0)).ToString(), pfl1.ToString(), true, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegestufe 2", pflegeluecke2.KonvertToString(0), (pfl2 + (_produkt.Kurzbeschreibung == "PflegeImHeim" ? pts : 0)).ToString(), pfl2.ToString(), true, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegestufe 3", pflegeluecke3.KonvertToString(0), (pfl3 + (_produkt.Kurzbeschreibung == "PflegeImHeim" ? pts : 0)).ToString(), pfl3.ToString(), true, false, false, false));
            return _kurzAusgabe;
        }

        /// <summary>
        /// Appends a bold header row captioned with the payment mode, a divider, and a bold row
        /// with the tariff name and its contribution.
        /// </summary>
        static void BausteinTarifBeitrag(List<BT_AusgabeObjekt> _kurzAusgabe, BT_KrankenProdukt _produkt, string _tarifArt, decimal? _beitrag)
        {
            _kurzAusgabe.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Fett("Tarif",
                                                        "Beitrag " + ZahlweiseString(_produkt),
                                                        false,
                                                        true)
                );
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            _kurzAusgabe.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Fett(
                    _tarifArt,
                    _beitrag));
        }

        /// <summary>
        /// Appends a blank line, a bold total row captioned with the payment mode, and two
        /// dividers.
        /// </summary>
        static void BausteinGesamtbeitrag(List<BT_AusgabeObjekt> _kurzAusgabe, BT_KrankenProdukt _produkt, decimal? _gesBeitrag)
        {
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Fett(
                    "Gesamtbeitrag " + ZahlweiseString(_produkt),
                    _gesBeitrag));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        /// <summary>
        /// The compact page has a single group, the calculator fields. The offer/application
        /// buttons and the debug buttons are appended to it when their getters return one, and then
        /// WarSchonAufProdukt is set.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetKompaktErfassungsfelder(bool _pruefen)
        {
            var _ergebnis = new List<BT_ErfassungsfeldInfo>();

            var _gruppeVariabelStaffelung = GetRechnerErfassungsfelderPerson();
            _ergebnis.Add(_gruppeVariabelStaffelung);

            var _buttons = GetAngebotAntragButtonsFuerPflegeBahr();
            if (_buttons != null) _gruppeVariabelStaffelung.Add(_buttons);

            var _testbuttons = GetDebugButtonsFuerRechnerseite();
            if (_testbuttons != null) _gruppeVariabelStaffelung.Add(_testbuttons);

            WarSchonAufProdukt = true;

            return _ergebnis;
        }

        /// <summary>
        /// Builds the calculator group: begin date, the customer's birth date, and under the
        /// absicherung group the two care-mode checkboxes plus the slider, which is added only once
        /// the product has NPV.
        /// </summary>
        public BT_ErfassungsfeldInfo GetRechnerErfassungsfelderPerson()
        {
            // Despite the names, Min is 2400 and Max 600. Max serves as the slider's lower bound
            // when NPV has no monthly benefit. The upper bound is that lower bound plus 2400.
            int zielbeitragMin = 2400, zielbeitragMax = 600;
            var _kunde = getKunde();
            var _krankenProd = KrankenProdukt(_kunde);
            // With no product yet, one is created for KundeAlsPerson and fetched again, so the
            // field bindings below have a product to work on.
            if (_krankenProd == null)
            {
                ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                _krankenProd = HoleKrankenProdukt(KundeAlsPerson);
            }

            var _grVsg = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegjalvenex", "Pflegjalvenex");

            // Versicherungsbeginn
            GetVersicherungsbeginnEfi(_krankenProd)
                .AddTo(_grVsg, _krankenProd, GetWertProduktObj, SetWertProduktObj, false);

            // VN
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeVN", "Kunde")
                .AddTo(_grVsg);
            // The birth-date range follows NPV's entry ages: the earliest allowed date is today
            // minus the maximum age and the latest is today minus the minimum age, each with its
            // own error text.
            var maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, KV_TARIFE.NPV);
            var minEintrittsalter = KrankenEintrittsalter.GetMinEintrittsalter(KV_TARIFE.NPV);
            var _geb = BT_ErfassungsfeldFabrik.InfoDatumPflicht("Geburtsdatum", "Geburtsdatum");

            _geb.Min = DateTime.Today.AddYears(-maxEintrittsalter);
            _geb.MinFehlerText = string.Format(Resources.FehlerAlterVNZuHoch, maxEintrittsalter);
            _geb.Max = DateTime.Today.AddYears(-minEintrittsalter);
            _geb.MaxFehlerText = string.Format(Resources.FehlerAlterVNZuNiedrig, minEintrittsalter);
            _geb.UpdateNoetig = true;
            _geb.DatenPaare = new List<BT_AuswahlEintrag<string>>
                               {new BT_AuswahlEintrag<string> {Schluessel = "RechneMich", Wert = "RechneMich"}};
            _geb.AddTo(_grVsg, _kunde, GetWertPersonObj, SetWertPersonObj, false);

            var _gr3 = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeErhoehungDerAbsicherung", "Erhöhung der Absicherung");
            _gr3.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            _gr3.AddTo(_grVsg);

            var _grLET = BT_ErfassungsfeldFabrik.InfoOberpunkt("LeistungErhoehenFuer", "Leistung erhöhen für");
            _grLET.UpdateNoetig = false;
            _grLET.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            _grLET.Typ = BT_Typ.Summe;
            _grLET.AddTo(_gr3);

            // Care home is the default mode. Both checkboxes are bound to the product, so their
            // input ends in SetWertProdukt and Kurzbeschreibung.
            var _pih = BT_ErfassungsfeldFabrik.InfoBool("PflegeImHeim", "Pflege im Heim");
            _pih.StandardWert = true;
            _pih.UpdateNoetig = true;
            _pih.DatenPaare = new List<BT_AuswahlEintrag<string>>
                               {new BT_AuswahlEintrag<string> {Schluessel = "RechneMich", Wert = "RechneMich"}};
            _pih.AddTo(_grLET, _krankenProd, GetWertProduktObj, SetWertProduktObj, false);

            var _pia = BT_ErfassungsfeldFabrik.InfoBool("PflegeImHaus", "häusliche Pflege und Pflege im Heim");
            _pia.DatenPaare = new List<BT_AuswahlEintrag<string>>
                               {new BT_AuswahlEintrag<string> {Schluessel = "RechneMich", Wert = "RechneMich"}};
            _pia.UpdateNoetig = true;
            _pia.AddTo(_grLET, _krankenProd, GetWertProduktObj, SetWertProduktObj, false);

            // Schieberegler monatliche Leistung in Pflegestufe III
            #region Berechnung von Max & Min in Schiebereglerleiste

            if (_krankenProd.HatTarif(KV_TARIFE.NPV))
            {
                var _ptfTarif = _krankenProd.HoleTarif(KV_TARIFE.NPV);
                decimal? _versicherungssumme = zielbeitragMin;
                decimal? _versicherungssummeWenn = zielbeitragMax;
                if (_ptfTarif != null)
                {
                    // The lower bound is NPV's monthly care-allowance benefit. Example: NPV at
                    // 20 a day pays 600 a month, so the slider runs from 600 to 3000.
                    _versicherungssummeWenn =
                        _ptfTarif.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8) != null ?
                            _ptfTarif.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).Wert
                                : _versicherungssummeWenn;
                    _versicherungssumme = _versicherungssummeWenn == null
                        ? _versicherungssumme
                        : _versicherungssummeWenn + _versicherungssumme;
                }

                // Heading shown above the slider inside the absicherung group.
                var _gr31 = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextPTFUeberschrift", "Monatliche Leistung in Pflegestufe III");
                _gr3.Add(_gr31);

                // A missing stored value converts to 0. The slider's default uses the stored value
                // only when it is positive and not below the lower bound; for example, stored 400
                // with a lower bound of 600 starts at 600.
                var gespeicherterWert = System.Convert.ToInt32(TechnischeDaten.GetWertZuSchluessel("SchiebereglerWert"));

                // The slider moves in steps of 500 counted from the lower bound, so with NPV 600
                // the steps are 600, 1100, 1600 and so on.
                var schiebereglerWert = new BT_ErfassungsfeldInfo<int?>
                                            {
                                                Schluessel = "SchiebeReglerKundenrechner",
                                                AnzeigeText = "Monatliche Leistung in Pflegestufe III",
                                                Uid = "monatlicheLeistungPflegestufeIII",
                                                PflichtFeld = true,
                                                Min = System.Convert.ToInt32(_versicherungssummeWenn),
                                                Max = System.Convert.ToInt32(_versicherungssumme),
                                                Einheit = "EUR",
                                                Typ = BT_Typ.Zahl,
                                                UpdateNoetig = true,
                                                StandardWert = gespeicherterWert > 0 && gespeicherterWert >= System.Convert.ToInt32(_versicherungssummeWenn) ? gespeicherterWert : System.Convert.ToInt32(_versicherungssummeWenn),
                                                DatenPaare =
                                new List<BT_AuswahlEintrag<string>>
                                    {
                                        new BT_AuswahlEintrag<string>("Step", "500"),
                                        new BT_AuswahlEintrag<string>("StepStart", _versicherungssummeWenn.ToString()),
                                        new BT_AuswahlEintrag<string>("StepValue", "500"),
                                        new BT_AuswahlEintrag<string>
                                            {
                                                Schluessel = "RechneMich",
                                                Wert = "RechneMich"
                                            }
                                    }
                                            };

                schiebereglerWert.AddTo(_gr3, _krankenProd, GetWertProduktObj, schiebereglerWert.StandardWert, SetWertProduktObj, false);
            }
            #endregion
            // Marks the customer's product as visited once all fields are built.
            WarSchonAufProduktFuerPerson(_kunde.PartnerID);
            return _grVsg;
        }
    }
}

#endregion
