/*
 * Offers four income choices for a selection list and converts between a chosen display text and a
 * person's income and statutory health insurance data. Each choice carries a text, a marker income
 * value and an optional compulsory-insurance flag, all derived from a federal income limit, so the
 * same limit must be passed when reading and when writing. Create maps either a text or a person
 * back to a choice, FuelleBipro writes a chosen text into a person, and Liste builds the entries
 * with the limit taken from BT_KrankenBasis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_EinkommenInfo : BT_InfoBasis
    {
        public BT_EinkommenInfo(string _text, int _einkommen, bool? _pflichtversichert)
            : base(_text)
        {
            Einkommen = _einkommen;
            Pflichtversichert = _pflichtversichert;
        }

        /// <summary>
        /// Not a real income but a marker compared against the person's gross annual income: 0, one
        /// below the limit or one above it.
        /// </summary>
        public int Einkommen { get; set; }
        /// <summary>
        /// Null only for the no-income choice, which makes FuelleBipro leave the statutory
        /// insurance untouched.
        /// </summary>
        public bool? Pflichtversichert { get; set; }

        public static BT_EinkommenInfo OhneEinkommen
        {
            get { return new BT_EinkommenInfo("ohne Einkommen", 0, null); }
        }

        public static BT_EinkommenInfo EinkommenUnterGrenzwertPflichtversichert(int _einkommensgrenzeBund)
        {
            // With a limit of 60000 the income is 59999, which Create(int, BT_Person) later
            // matches exactly; the number in the text is grouped per the current culture.
            return new BT_EinkommenInfo(string.Format("EK <= {0:0,0} EUR im Vorvorjahr pflichtversichert", _einkommensgrenzeBund), _einkommensgrenzeBund - 1, true);
        }

        public static BT_EinkommenInfo EinkommenUnterGrenzwertNichtPflichtversichert(int _einkommensgrenzeBund)
        {
            return new BT_EinkommenInfo(string.Format("EK <= {0:0,0} EUR im Vorvorjahr nicht pflichtversichert", _einkommensgrenzeBund), _einkommensgrenzeBund - 1, false);
        }

        public static BT_EinkommenInfo EinkommenUeberGrenzwert(int _einkommensgrenzeBund)
        {
            // The over-limit choice is flagged not compulsory, so writing it also sets Pflichtig
            // to false.
            return new BT_EinkommenInfo("EK über dem Grenzwert", _einkommensgrenzeBund + 1, false);
        }

        /// <summary>
        /// Create takes the first match, so this order decides which entry wins when values
        /// coincide.
        /// </summary>
        public static IEnumerable<BT_EinkommenInfo> Alle(int _einkommensgrenzeBund)
        {
            yield return OhneEinkommen;
            yield return EinkommenUnterGrenzwertNichtPflichtversichert(_einkommensgrenzeBund);
            yield return EinkommenUnterGrenzwertPflichtversichert(_einkommensgrenzeBund);
            yield return EinkommenUeberGrenzwert(_einkommensgrenzeBund);
        }

        public static BT_EinkommenInfo Create(string _text, int _einkommensgrenzeBund)
        {
            // A text matches only when built with the same limit, because the under-limit texts
            // embed the formatted number; empty or unknown text yields null.
            if (string.IsNullOrEmpty(_text))
            {
                return null;
            }

            return Alle(_einkommensgrenzeBund)
                .FirstOrDefault(_info => _info.Text == _text);
        }

        public static BT_EinkommenInfo Create(int _einkommensgrenzeBund, BT_Person _person)
        {
            if (_person == null)
            {
                return null;
            }

            // Only the first income entry counts, converted with Convert.ToInt32; 59999 with
            // Pflichtig true gives the compulsory under-limit choice, while an income not equal to
            // 0 or the limit plus or minus one gives null.
            if (_person.Einkommen.Count > 0 && _person.GesetzlicheKrankenversicherung != null)
            {
                return Alle(_einkommensgrenzeBund)
                    .FirstOrDefault(_info => _info.Einkommen == Convert.ToInt32(_person.Einkommen.FirstOrDefault().Bruttojahreseinkommen)
                                             && _info.Pflichtversichert == _person.GesetzlicheKrankenversicherung.Pflichtig);
            }

            // Without statutory data, choices flagged true are skipped, so 59999 maps to the
            // non-compulsory under-limit entry.
            if (_person.Einkommen.Count > 0 && _person.GesetzlicheKrankenversicherung == null)
            {
                return Alle(_einkommensgrenzeBund)
                 .FirstOrDefault(_info => _info.Einkommen == Convert.ToInt32(_person.Einkommen.FirstOrDefault().Bruttojahreseinkommen)
                                          && !(_info.Pflichtversichert == true));
            }

            // An empty income list maps to the no-income choice.
            if (_person.Einkommen.Count == 0)
            {
                return Alle(_einkommensgrenzeBund)
                 .FirstOrDefault(_info => _info.Einkommen == 0);
            }

            return null;
        }

        public static void FuelleBipro(BT_Person _person, string _text, int _einkommenBund)
        {
            if (_person == null)
            {
                return;
            }

            BT_EinkommenInfo _info = Create(_text, _einkommenBund);
            if (_info == null)
            {
                return;
            }

            // Positive markers go into the first income entry, creating the list and the entry as
            // needed; the no-income choice clears the list instead.
            if (_info.Einkommen > 0)
            {
                if (_person.Einkommen == null)
                {
                    _person.Einkommen = new DM.Basis.BT_List<BT_Einkommen>();
                }

                if (_person.Einkommen.Count == 0)
                {
                    _person.Einkommen.Add(new BT_Einkommen());
                }

                _person.Einkommen.FirstOrDefault().Bruttojahreseinkommen = _info.Einkommen;
            }
            else if (_info.Einkommen == 0 && _person.Einkommen != null)
            {
                _person.Einkommen.Clear();
            }
            
            if(_info.Pflichtversichert != null)
            {
                if(_person.GesetzlicheKrankenversicherung == null)
                {
                    _person.GesetzlicheKrankenversicherung = new DM.Bipro.Partner.BT_GesetzlicheKrankenversicherung();
                }
                _person.GesetzlicheKrankenversicherung.Pflichtig = _info.Pflichtversichert;
            }
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_ST_Bundesland? _bundesland, bool? _verbeamtungVorStichtag)
        {
            // The limit is looked up for the given state and the _verbeamtungVorStichtag flag, so
            // entry texts and values change with them.
            int _einkommensgrenzeBund = BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(_bundesland, _verbeamtungVorStichtag, false, false, false);
            yield return OhneEinkommen.AuswahlEintrag();
            yield return EinkommenUnterGrenzwertNichtPflichtversichert(_einkommensgrenzeBund).AuswahlEintrag();
            yield return EinkommenUnterGrenzwertPflichtversichert(_einkommensgrenzeBund).AuswahlEintrag();
            yield return EinkommenUeberGrenzwert(_einkommensgrenzeBund).AuswahlEintrag();
        } 
    }
}
