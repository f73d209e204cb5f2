/*
 * Builds the input-field descriptors for a health-insurance entry screen: one group per insured
 * child, plus occupation, professional-position and Beihilfe fields that depend on the federal
 * state. Each field is obtained from a factory and attached to a parent group with AddTo, using
 * GetWertPersonObj and SetWertPersonObj as value accessors; GetWertPersonObj checks that the bound
 * object is a BT_Person before forwarding. AddBerufEfis and AddBundeslandBesonderheiten do more
 * than build fields. They also change the person's job data and free-care data, TechnischeDaten
 * entries and TAA.Berechnungsmodus, so each call changes state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using SYRIVO.Helper;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region TAA-Kinder

        /// <summary>
        /// Neue Kinder
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetKinderErfassungsfelder()
        {
            // The result list holds at most one entry, the "GruppeKinder" header, and each child
            // hangs below that header rather than in this list.
            List<BT_ErfassungsfeldInfo> _eLi = new List<BT_ErfassungsfeldInfo>();
            List<BT_Partner> _kinderListe = new List<BT_Partner>();

            // A missing partner list leaves _kinderListe null, so the later check skips the header
            // and the method returns an empty list.
            if (this.PartnerListe == null)
            {
                _kinderListe = null;
            }
            else
            {
                // A partner counts as a child when any of its relationships points to the
                // policyholder (VN_ID) with type Kind, Pflegekind or Stiefkind. Relationships with
                // a null type are filtered out before the comparison.
                _kinderListe
                    .AddRange(PartnerListe
                    .Where(_x => _x.Partnerbeziehung
                        .Any(_y => _y.PartnerID.Equals(VN_ID)
                            && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Kind_03
                                || _y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05
                                || _y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04
                                )
                        )
                    )
                );
            }

            // With a partner list that has no matching children, the header is still added but has
            // no entries. Only a null partner list leaves it out.
            if (_kinderListe != null)
            {
                BT_ErfassungsfeldInfo _efiKinderGP;

                _efiKinderGP = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKinder");

                _eLi.Add(_efiKinderGP);

                // Numbering starts at 1 and is post-incremented, so the entries are labelled "Kind
                // 1", "Kind 2" and so on, in partner-list order.
                int _idx = 1;

                foreach (var _kind in _kinderListe)
                {
                    BT_ErfassungsfeldInfo _eInfoKind = this.GetKindErfassungsfelder(_kind, _idx++);

                    _efiKinderGP.Add(_eInfoKind);


                }
            }

            return _eLi;
        }

        /// <summary>
        /// Ein Kind
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetKindErfassungsfelder(BT_Partner pk, int idx)
        {
            // A partner that is not a BT_Person gives null here. The entry is then still built,
            // with an empty birth date and gender.
            var _kind = pk as BT_Person;

            BT_ErfassungsfeldInfo _efiKindEintrag;
            _efiKindEintrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKindEintrag", "Kind " + idx);

            BT_ErfassungsfeldInfo<DateTime?> _infoGebKind;
            // The birth date is a required field with a default lower bound of 1900-01-01. For a
            // child with a health product, that bound is tightened below.
            _infoGebKind = new BT_ErfassungsfeldInfo<DateTime?> ("GebDatKind", "Geburtsdatum")
                {
                    Uid = "GeburtsdatumKind",

                    MinFehlerText = String.Format(Resources.FehlerNichtUeberCalneDexRechenbar, 59),
                    Min = new DateTime(1900, 1, 1),

                    Wert = _kind == null ? null : _kind.Geburtsdatum_DateTime,
                    PflichtFeld = true
                };

            //NVG-Kind
            if (_kind != null && HoleKrankenProdukt(_kind.PartnerID) != null)
            {
                // The reference month is the product's start date, or the first of next month if
                // the product has no start. HoleKrankenProdukt is called again here rather than
                // reusing the earlier check.
                DateTime rechnungsmonat = HoleKrankenProdukt(_kind.PartnerID).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster();
                // Example: a product starting on the first of a month gives a minimum birth date
                // of the second of that month, 71 years earlier, so a child aged exactly 71 at the
                // start is rejected.
                rechnungsmonat = rechnungsmonat.AddYears(-71);
                 _infoGebKind.Min = rechnungsmonat.AddDays(1);
            }

            _efiKindEintrag.KindInfos.Add(_infoGebKind);

            BT_ErfassungsfeldInfo<string> _infoGsltmKind;
            _infoGsltmKind = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("GeschlechtKind"
                , "Geschlecht"
                , BT_Auswahllisten.Geschlechter);

            // The gender enum is stored as its ToString text, so the value has to match the keys
            // in BT_Auswahllisten.Geschlechter.
            _infoGsltmKind.Wert = (_kind == null || _kind.Geschlecht == null) ? 
                null : _kind.Geschlecht.Value.ToString();

            _infoGsltmKind.UpdateNoetig = true;


            _efiKindEintrag.KindInfos.Add(_infoGsltmKind);


            return _efiKindEintrag;
        }

        #endregion





        #region Gruppe Beruf

        /// <summary>
        /// berufliche Daten KV
        /// </summary>
        protected void AddBerufEfis(BT_ErfassungsfeldInfo _gruppe,
            BT_Person _person,
            bool _mitKV = false,
            bool _istBeihilfe = false,
            bool _istPflege = false)
        {
            // A missing group or person returns silently, without adding any field and without
            // touching TechnischeDaten.
            if (_gruppe == null || _person == null) { return; }

            //Beruf
            BT_ErfassungsfeldInfo<string>
                _efiBeruf = BT_KrankenEfiFactory.BerufEfi;

            // The occupation field reads and writes the person through the shared wrappers.
            // GetWertPersonObj throws if the bound object is not a BT_Person.
            _efiBeruf.AddTo(_gruppe,
                                                 _person,
                                                 GetWertPersonObj,
                                                 SetWertPersonObj);

            // The technical-data entry keyed by the partner ID plus "Beruf" is reset to an empty
            // string every time the fields are built.
            TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", "");


            BT_ErfassungsfeldInfo<string> _efiStellung =
                        BT_KrankenEfiFactory.BeruflicheStellungEfi;

            // When both _istPflege and _istBeihilfe are true, the Beihilfe list assigned next
            // replaces the Pflege list.
            if (_istPflege)
            {
                _efiStellung.AuswahlListe =
                    BT_BerufsstandInfo.StellungenKVPflege;
            }


            if (_istBeihilfe)
            {
                // The comparison is by reference, so a person object equal to the customer but not
                // the same instance gets the partner list.
                _efiStellung.AuswahlListe = _person == getKunde()
                    ? BT_BerufsstandInfo.StellungenKVBeihilfeKunde
                    : BT_BerufsstandInfo.StellungenKVBeihilfePartner;

                //AbS-1790 für Minderjährige (nur Anwärter, Polizist, Soldat/BGS/Bundespolizist)
                List<BT_AuswahlEintrag<string>> _stellungenMj = new List<BT_AuswahlEintrag<string>>();
                BT_Person _minderjAw = getMinderjAnwaerter();

                // For the minor trainee, the list is cut down to the trainee-civil-servant, police
                // and soldier/federal-police entries by comparing keys with the enum values' text.
                // If none of these is in the current list, the list ends up empty.
                if (_minderjAw != null && _person.PartnerID == _minderjAw.PartnerID)
                {
                    foreach (BT_AuswahlEintrag<string> _asEintrag in _efiStellung.AuswahlListe)
                    {

                        if (_asEintrag.Schluessel == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString()
                            || _asEintrag.Schluessel == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString()
                                || _asEintrag.Schluessel == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
                        { _stellungenMj.Add(_asEintrag); }
                    }

                    _efiStellung.AuswahlListe = _stellungenMj;
                }

                // The entry-age check runs only for trainee civil servants with a known birth
                // date. The person's age is measured at the product start, or at the first of next
                // month if there is no start.
                if (_person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                {
                    if (_person.Geburtsdatum_DateTime.HasValue)
                    {

                        var _krankenProdukt = KrankenProdukt(_person);
                        var _mundGeburtsdatum = _krankenProdukt != null && _krankenProdukt.Beginn_DateTime.HasValue
                                                    ? _krankenProdukt.Beginn_DateTime
                                                    : BT_AllgemeineFunktionen.NaechsterMonatsErster();

                        var _lebensalter = _person.Lebensalter(_mundGeburtsdatum);
                        // The maximum entry age for the Anwaerter_3 tariff is looked up for the
                        // current user. Exceeding it only attaches a message to the field; the
                        // position field is still added and keeps its value.
                        int _maxEintrittsalter =
                            KrankenEintrittsalter.GetMaxEintrittsalter(this.AktuellerBenutzer,
                                                                BT_Tarif.KV_TARIFE.Anwaerter_3,
                                                                false, false, false); ;

                        if (_lebensalter > _maxEintrittsalter)
                        {
                            _efiStellung.AddMeldung(
                                BT_Singleton<BT_MeldungsFactory>
                                .Instance.GetBT_Meldung(BT_ST_Meldungsart.ST_3001_Allgemein, BT_ST_Meldung.ST_9992, "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                        }
                    }
                }
            }
            // The choice list and any age message are set before the field is attached. Required
            // flags are set after the Beihilfe-specific handling below.
            _efiStellung.AddTo(_gruppe,
                                               _person,
                                               GetWertPersonObj,
                                               SetWertPersonObj);


            // The technical-data entry keyed by the partner ID plus "Stellung" is also reset to an
            // empty string.
            TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Stellung", "");


            if (_istBeihilfe)
            {
                //Polizist
                if (_person.IstPolizist())
                {
                    // A police officer's age is taken on the first of next month, not at the
                    // product start used for the trainee check above.
                    DateTime _rechnungsMonat = BT_AllgemeineFunktionen.NaechsterMonatsErster();

                    BT_ErfassungsfeldInfo<bool?> _efiPolizistInAusb =
                        BT_KrankenEfiFactory.PolizistInAusbildungJNEfi;

                    // A police officer without a birth date is treated as below the age limit.
                    var alterImRM = _person.Geburtsdatum_DateTime.HasValue
                        ? BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _rechnungsMonat)
                        : 0;

                    // From age 34 on, for example 34 on the first of next month, the in-training
                    // flag is forced to false and hidden. Any trainee position or trainee status
                    // on the person is cleared so it cannot conflict with the hidden flag.
                    if (alterImRM > 33)
                    {
                        _efiPolizistInAusb.StandardWert = false;
                        _efiPolizistInAusb.SetWert(false, false);
                        _efiPolizistInAusb.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                        if (_person.Berufstaetigkeit.StellungImBeruf != null
                            && _person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17)
                        {
                            _person.Berufstaetigkeit.StellungImBeruf = null;
                        }
                        if (_person.Berufstaetigkeit.Berufsstatus != null && _person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Auszubildender)
                        {
                            _person.Berufstaetigkeit.Berufsstatus = null;
                        }
                    }

                    _efiPolizistInAusb.AddTo(_gruppe,
                                               _person,
                                               GetWertPersonObj,
                                               SetWertPersonObj);
                    // For police, the flag for less than two and a half years of remaining service
                    // is cleared, because that field is only shown for soldiers.
                    if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null)
                        _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre = null;

                    // Police officers and soldiers/federal police both use the offer-plus
                    // mode.
                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                }
                else if (_person.IstSoldatBgsBundespolizist())
                {
                    // Soldiers and federal police lose any occupational status before the
                    // remaining-service field is added.
                    _person.SetBerufsstatus(null);

                    BT_ErfassungsfeldInfo<bool?> _efi =
                        BT_KrankenEfiFactory.RestdienstzeitEfi;


                    // The brace-less if covers only the AddMeldung call: a remaining service
                    // already marked as under two and a half years attaches the warning, and the
                    // field is added in every case.
                    if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null
                        && _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre == true)

                        _efi.AddMeldung(
                            BT_Singleton<BT_MeldungsFactory>
                            .Instance.GetBT_Meldung(BT_ST_Meldungsart.ST_3001_Allgemein, BT_ST_Meldung.ST_9992
                                                    , Resources.FehlerBeihilfeRestdienstzeit));

                    _efi.AddTo(_gruppe,
                                               _person,
                                               GetWertPersonObj,
                                               SetWertPersonObj);


                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                }
                else
                {
                    // For other civil servants, both the remaining-service flag and the
                    // occupational status are cleared, so no value left from a previous police or
                    // soldier selection survives.
                    if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null)
                        _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre = null;
                    _person.SetBerufsstatus(null);
                }
            }


            // In the care calculator, occupation is optional. The position is required only when
            // the person already has a non-empty health-insurance occupation.
            if (this is Rechner.Pflege.BT_PflegeRechnerOF)
            {
                _efiBeruf.PflichtFeld = false;
                _efiStellung.PflichtFeld = String.IsNullOrEmpty(_person.GetKVBeruf()) ? false : true;
                _efiStellung.UpdateNoetig = false;
            }
            else

                if (_istBeihilfe && _person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Beihilfe_3) == false &&
                    _person.PartnerID == getKunde().PartnerID)
                {
                    // A Beihilfe customer who does not want Beihilfe coverage gets an optional
                    // occupation and a required position. The occupation key gets an "A" suffix,
                    // so it differs from the key used in the other cases.
                    _efiBeruf.PflichtFeld = false;
                    _efiStellung.PflichtFeld = true;
                    _efiStellung.UpdateNoetig = true;
                    _efiBeruf.Schluessel = _efiBeruf.Schluessel + "A";
                }

                else
                {
                    // In the default case both fields are required and flagged for update.
                    _efiBeruf.PflichtFeld = true;
                    _efiBeruf.UpdateNoetig = true;
                    _efiStellung.PflichtFeld = true;
                    _efiStellung.UpdateNoetig = true;
                }

            // This overrides the flags set above: a customer without a health product has neither
            // field required.
            if (KrankenProdukt(getKunde()) == null && _person.PartnerID == getKunde().PartnerID)
            {
                _efiBeruf.PflichtFeld = false;
                _efiStellung.PflichtFeld = false;
            }
            //AbS-1790
            if (_istBeihilfe && (_person.PartnerID == KundeAlsPerson.PartnerID) && KrankenProdukt(KundeAlsPerson) == null)
            {
                // For a Beihilfe customer without a health product, occupation is marked as
                // needing no further input. The position then depends on whether the minor trainee
                // has a product.
                _efiBeruf.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                _efiBeruf.PflichtFeld = false;

                if (KrankenProdukt(getMinderjAnwaerter()) != null)
                {
                    _efiStellung.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                    _efiStellung.PflichtFeld = false;
                }
                else
                {
                    // Example: a Beihilfe customer without a product whose minor trainee also has
                    // no product ends with a required position, even though the earlier step made
                    // it optional.
                    _efiStellung.PflichtFeld = true;
                }

            }

            if (_mitKV && !_istBeihilfe && !_istPflege)
            {
                // The self-employment details are added only for plain health insurance, not for
                // Beihilfe or care.
                AddGruppeAngabenSelbststaendigkeit(_gruppe, _person);
            }
        }

        #endregion

        #region Gruppe DatenBeihilfe

        /// <summary>
        /// DAtenBeihilfe
        /// </summary>
        protected void AddBundeslandBesonderheiten(BT_ErfassungsfeldInfo _efi,
                                                    BT_Person _person,
                                                    bool _istBeihilfe)
        {
            // Outside Beihilfe, and for a person without a federal state, nothing is added.
            if (_istBeihilfe == false) { return; }
            BT_ST_Bundesland? _bundesland = _person.GetBundesland();

            if (_bundesland != null)
            {
                switch (_bundesland)
                {
                    // North Rhine-Westphalia and Saxony add no extra fields. States without a case
                    // label are also skipped.
                    case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    case BT_ST_Bundesland.Sachsen_SC:
                        //nichts
                        break;

                    case BT_ST_Bundesland.Hessen_HES:


                        // This variable is declared in the Hessen section but shares the switch
                        // block's scope, so the Rhineland-Palatinate and Berlin sections reuse it
                        // after assigning it themselves.
                        BT_ErfassungsfeldInfo<bool?> _infoZimBundesland;

                        // The payment field is set up with the state-specific value from
                        // ZuzahlungImBundesland for Hessen.
                        _infoZimBundesland
                               = BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(BT_ST_Bundesland.Hessen_HES));

                        _infoZimBundesland.AddTo(_efi,
                                                 _person,
                                                 GetWertPersonObj,
                                                 SetWertPersonObj);



                        BT_ErfassungsfeldInfo<string> _infoVerbeamtetNachFeb2013;
                        _infoVerbeamtetNachFeb2013 = BT_KrankenEfiFactory.VerbeamtungEfi;

                        // The civil-servant-status field gets a fixed two-entry list. The keys
                        // "vor2013" and "nach2013" are what gets stored, and the Wert texts are
                        // shown.
                        _infoVerbeamtetNachFeb2013.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                                                                        {
                                                                            new BT_AuswahlEintrag<string>
                                                                                        {Schluessel= "vor2013", Wert ="vor 2013"},
                                                                            new BT_AuswahlEintrag<string>
                                                                                        {Schluessel= "nach2013", Wert ="nach 2013"}
                                                                         };

                        _infoVerbeamtetNachFeb2013.AddTo(_efi,
                                                         _person,
                                                         GetWertPersonObj,
                                                         SetWertPersonObj);




                        break;

                    case BT_ST_Bundesland.RheinlandPfalz_RP:

                        // Rhineland-Palatinate adds only the payment field, set up with its own
                        // state value.
                        _infoZimBundesland
                                = BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(BT_ST_Bundesland.RheinlandPfalz_RP));

                        _infoZimBundesland.AddTo(_efi,
                                                 _person,
                                                 GetWertPersonObj,
                                                 SetWertPersonObj);

                        break;



                    case BT_ST_Bundesland.BerlinOst_BLO:
                    case BT_ST_Bundesland.BerlinWest_BLW:
                        // Both Berlin states use the person's actual state value, so East and West
                        // each get their own payment value from ZuzahlungImBundesland.
                        _infoZimBundesland
                                = BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(_bundesland.Value));

                        _infoZimBundesland.AddTo(_efi,
                                                 _person,
                                                 GetWertPersonObj,
                                                 SetWertPersonObj);



                        // Only police officers are asked about free medical care. Everyone else
                        // gets a new free-care record marked not insured, replacing any earlier
                        // record.
                        if (_person.IstPolizist())
                        {
                            BT_ErfassungsfeldInfo<bool?> _infoFreiHeilS
                                                    = BT_KrankenEfiFactory.FreieHeilfuersorgeEfi;



                            _infoFreiHeilS.UpdateNoetig = true;

                            _infoFreiHeilS.AddTo(_efi,
                                                  _person,
                                                  GetWertPersonObj,
                                                  SetWertPersonObj);
                        }
                        else
                        {
                            _person.FreieHeilfuersorge = new BT_FreieHeilfuersorge()
                             {
                                 Versichert = false
                             };
                        }

                        break;
                    // Saxony-Anhalt handles free medical care the same way as Berlin, but adds no
                    // payment field.
                    case BT_ST_Bundesland.SachsenAnhalt_SA:
                        if (_person.IstPolizist())
                        {
                            BT_ErfassungsfeldInfo<bool?> _infoFreiHeilS
                                                    = BT_KrankenEfiFactory.FreieHeilfuersorgeEfi;



                            _infoFreiHeilS.UpdateNoetig = true;

                            _infoFreiHeilS.AddTo(_efi,
                                                  _person,
                                                  GetWertPersonObj,
                                                  SetWertPersonObj);
                        }

                        else
                        {
                            _person.FreieHeilfuersorge = new BT_FreieHeilfuersorge()
                             {
                                 Versichert = false
                             };
                        }
                        




                        break;
                }
            }
        }

        #endregion

        #region Wrapper

        /// <summary> für statisches Objekt
        /// </summary>
        protected internal object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, Object _person)
        {
            // The parameter is typed as object so the method can be passed as the accessor
            // delegate to AddTo. A failed cast gives null here.
            BT_Person _person2 = _person as BT_Person;

            // A null person is passed on to GetWertPerson as null. Only a non-null object that is
            // not a BT_Person is logged and raised as a BT_Exception.
            if (_person != null && _person2 == null)
            {
                BT_Exception _btex
                    = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.ST_3001_Allgemein, null, "GetWertPerson benötigt BT_Person"));

                Log4BT.Fehler(BT_LogBereich.Fake, _btex, "GetWertPerson benötigt BT_Person");

                throw _btex;

            }


            return GetWertPerson(_erfassungsfeldInfo, _person2);
        }

        #endregion

    }
}
