/*
 * Converts an applicant's salutation, gender, occupation, position in work and marital status into
 * reference name and ID strings, and builds the occupation case data for a person. The mapping
 * methods return their results through out parameters, and several of them leave empty strings
 * when no mapping applies. BerufFactory combines these mappings into one occupation case object
 * and a relation from the person to it. It also looks up an occupation text through BerufDb, which
 * calls the Compass search on "Berufe-DB" via the socket passed in by reference. As a side effect,
 * BerufFactory appends a PosRequest to the caller's list, so callers must pass the list they later
 * send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        #region Methods

        /// <summary>
        /// Maps a salutation to a gender reference: Herr gives "2"/"männlich", Frau and Mrs_Ms give
        /// "3"/"weiblich", Firma gives "1"/"Firma". Any other non-null value leaves both outputs
        /// empty.
        /// </summary>
        public void GeschlechtDb(BT_ST_Anredeschluessel? _anredeschluessel, out string _dbRefName, out string _dbRefId)
        {
            // Out parameters must be assigned on every path, so both start empty; an empty name is
            // the "no mapping" signal.
            _dbRefName = "";
            _dbRefId = "";

            if (_anredeschluessel != null)
                switch (_anredeschluessel)
                {
                    case BT_ST_Anredeschluessel.Herr_1:
                        _dbRefId = "2";
                        _dbRefName = "männlich";
                        break;
                    case BT_ST_Anredeschluessel.Firma_3:
                        _dbRefId = "1";
                        _dbRefName = "Firma";
                        break;
                    case BT_ST_Anredeschluessel.Frau_2:
                    case BT_ST_Anredeschluessel.Mrs_Ms:
                        _dbRefId = "3";
                        _dbRefName = "weiblich";
                        break;
                }
            else
            {
                // A missing salutation is treated as a company, so null yields "1"/"Firma" rather
                // than empty strings, unlike the gender overload below.
                _dbRefId = "1";
                _dbRefName = "Firma";
            }
        }

        /// <summary>
        /// Uses the same IDs as the salutation overload ("2" male, "3" female). Null, unbestimmt
        /// and any other value leave both outputs empty.
        /// </summary>
        public void GeschlechtDb(BT_ST_Geschlecht? _geschlecht, out string _dbRefName, out string _dbRefId)
        {
            _dbRefName = "";
            _dbRefId = "";

            if (_geschlecht != null)
                switch (_geschlecht)
                {
                    case BT_ST_Geschlecht.Maennlich_1:
                        _dbRefId = "2";
                        _dbRefName = "männlich";
                        break;
                    case BT_ST_Geschlecht.Weiblich_2:
                        _dbRefId = "3";
                        _dbRefName = "weiblich";
                        break;
                    case BT_ST_Geschlecht.unbestimmt:
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Returns the occupation case object followed by its relation, in that order. The object
        /// ID is "200" for the policyholder (_vn true); otherwise it is "20" plus the index, so
        /// index 1 gives "201" and index 12 gives "2012".
        /// </summary>
        private List<object> BerufFactory(ref BT_BLCompassSocket _socketSearch, bool _vn, int _indexVp, string _idPerson, string _source, BT_Person _person, string _dbRefName, string _dbRefId, string _dbRefKey, ref List<PosRequest> _posRequests, DateTime? _beginn)
        {
            List<Object> caseObjects = new List<Object>();
            CaseObject caseBeruf;
            string dbRefName, dbRefId, dbRefKey;
            caseBeruf = CaseObject.Beruf;
            if (_vn)
                caseBeruf.Id = "200";
            else
                caseBeruf.Id = "20" + _indexVp;
            // Assigning a new list means only the attributes added below end up on this case
            // object.
            caseBeruf.CaseAttribute = new List<CaseAttribute>();

            if (_person.Berufstaetigkeit != null && !string.IsNullOrEmpty(_person.Berufstaetigkeit.Beruf))
            {
                // An empty preset name means the caller supplied no reference, so the occupation
                // text is searched. Otherwise the caller's name, ID and key are used with the
                // extra flag set to true.
                if (_dbRefName == "")
                {
                    BerufDb(ref _socketSearch, _person.Berufstaetigkeit.Beruf, out dbRefName, out dbRefId, out dbRefKey);
                    // A search with no hit falls back to "Diplom-Ingenieur"/"2139", so attribute
                    // 209 is always added whenever an occupation text exists.
                    if (dbRefName.Length == 0)
                    {
                        dbRefName = "Diplom-Ingenieur";
                        dbRefId = "2139";
                    }
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, dbRefName, dbRefId, dbRefKey));
                }
                else
                {
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, _dbRefName, _dbRefId, _dbRefKey, true));
                }
            }
            else
            {
                // With no occupation data at all, the same fallback is used with an empty key, so
                // every case object carries a "Berufs-ID" attribute.
                dbRefName = "Diplom-Ingenieur";
                dbRefId = "2139";
                dbRefKey = "";
                caseBeruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, dbRefName, dbRefId, dbRefKey));
            }

            if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null)
            {
                // BerufStellungDb returns an empty name for positions it does not map; those
                // positions and a missing position both end up as "Angestellter"/"11".
                BerufStellungDb(_person.Berufstaetigkeit.StellungImBeruf, out dbRefName, out dbRefId);
                if (dbRefName.Length == 0)
                {
                    dbRefName = "Angestellter";
                    dbRefId = "11";
                }
                caseBeruf.CaseAttribute.Add(new CaseAttribute("Berufs-Stellung", "127", _source, dbRefName, dbRefId, ""));
            }
            else
            {
                dbRefName = "Angestellter";
                dbRefId = "11";
                caseBeruf.CaseAttribute.Add(new CaseAttribute("Berufs-Stellung", "127", _source, dbRefName, dbRefId, ""));
            }

            // Takes the first work-capacity elementary product whose insured person has this
            // person's PartnerID. The cast of a FirstOrDefault null stays null, which the check
            // below handles.
            BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = ((BT_ArbeitskraftAbsicherung)TAA.GetLebenElementarProdukte().Where(_p => _p is BT_ArbeitskraftAbsicherung && _p.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault());
            if (arbeitskraftAbsicherung != null && arbeitskraftAbsicherung.Berufsgruppe != null && arbeitskraftAbsicherung.Berufsgruppe.ArtID != null && arbeitskraftAbsicherung.Berufsgruppe.ArtID.Wert != null)
            {
                // Drops the first character of the occupation group value and parses the rest. For
                // example, a value whose string form is "X5" gives 5, which is at least 4, so
                // attribute 617 is added with 61.0 %. A non-numeric remainder makes
                // Convert.ToInt32 throw.
                String berufsgruppe = arbeitskraftAbsicherung.Berufsgruppe.ArtID.Wert.ToString().Remove(0, 1);
                Int32 berufsgruppeNum = Convert.ToInt32(arbeitskraftAbsicherung.Berufsgruppe.ArtID.Wert.ToString().Remove(0, 1));
                if (berufsgruppeNum >= 4)
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Prozentsatz handwerkliche körperliche Tätigkeit", "617", _source, 61.0, "%", "12"));
            }

            // Each income attribute is added only when the matching getter returns a value for the
            // year relative to _beginn; the decimal is converted to double for the attribute.
            if (_person.Einkommen != null)
            {
                Decimal? einkommenAktuell = _person.GetNettoEinkommenLaufendesJahr(_beginn);
                if (einkommenAktuell != null)
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen aktuell", "135", _source, Convert.ToDouble(einkommenAktuell.Value), "EUR/Jahr", "1"));
                einkommenAktuell = _person.GetNettoEinkommenVorjahr(_beginn);
                if (einkommenAktuell != null)
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen Vorjahr", "160", _source, Convert.ToDouble(einkommenAktuell.Value), "EUR/Jahr", "1"));
                einkommenAktuell = _person.GetNettoEinkommenVorVorjahr(_beginn);
                if (einkommenAktuell != null)
                    caseBeruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen vorletztes Jahr", "171", _source, Convert.ToDouble(einkommenAktuell.Value), "EUR/Jahr", "1"));
            }

            // The case object must precede its relation in the returned list; the relation points
            // From the person ID To the occupation object's ID.
            caseObjects.Add(caseBeruf);
            CaseObjectRelation objectRelation = null;
            // The relation type depends on the role: VN_hat_Beruf for the policyholder,
            // VP_hat_Beruf for an insured person.
            if (_vn)
                objectRelation = CaseObjectRelation.VN_hat_Beruf;
            else
                objectRelation = CaseObjectRelation.VP_hat_Beruf;
            objectRelation.From = _idPerson;
            objectRelation.To = caseBeruf.Id;
            caseObjects.Add(objectRelation);

            // The request ID is "900" plus the case object ID, so it is "900200" for the
            // policyholder and "900201" for insured person index 1. RelatedCaseObject ties the
            // request to that object.
            PosRequest beruf = new PosRequest();
            beruf.ModuleId = "100000131";
            beruf.Id = "900" + caseBeruf.Id;
            beruf.RelatedCaseObject = caseBeruf.Id;
            beruf.SuppressedByResult = PosRequestSuppressedByResult.Herrings;
            beruf.GeneratedInSource = "2";
            beruf.ModuleName = "Beruf (allgemein)";
            _posRequests.Add(beruf);

            return caseObjects;
        }

        /// <summary>
        /// Outputs stay empty when _beruf is null, when the search returns null, or when it returns
        /// an empty list. Otherwise only the first candidate's text, key and ID are used.
        /// </summary>
        public void BerufDb(ref BT_BLCompassSocket _socketSearch, string _beruf, out string _dbRefName, out string _dbRefId, out string _dbRefKey)
        {
            _dbRefName = "";
            _dbRefId = "";
            _dbRefKey = "";

            if (_beruf != null)
            {
                List<candidate> suchergebnisse = RufeCompassSuche(ref _socketSearch, "Berufe-DB", _beruf.ToString());
                if (suchergebnisse != null)
                {
                    if (suchergebnisse.Count > 0)
                    {
                        _dbRefName = suchergebnisse[0].text;
                        _dbRefKey = suchergebnisse[0].key;
                        _dbRefId = suchergebnisse[0].id;
                    }
                }
            }
        }

        /// <summary>
        /// The enum type's name decides how Wert is read: names containing "Basis" use the basic
        /// position list, and every other type is cast to the extended list. BerufFactory only
        /// calls this with a non-null position.
        /// </summary>
        public void BerufStellungDb(BT_EnumStellungImBerufBasis _stellung, out string _dbRefName, out string _dbRefId)
        {
            _dbRefName = "";
            _dbRefId = "";

            if (_stellung.EnumTyp.Name.Contains("Basis"))
            {
                switch (((BT_STE_StellungImBerufBasis)_stellung.Wert))
                {
                    // These positions deliberately produce empty outputs, so BerufFactory
                    // substitutes "Angestellter"/"11" for them.
                    case BT_STE_StellungImBerufBasis.Sonstiges_99:
                    case BT_STE_StellungImBerufBasis.Arbeitsloser_09:
                    case BT_STE_StellungImBerufBasis.Wehrpflichtiger_18:
                    case BT_STE_StellungImBerufBasis.Geschaeftsfuehrer:
                    case BT_STE_StellungImBerufBasis.Geringfuegige_Beschaeftigung_519:
                    case BT_STE_StellungImBerufBasis.InWeiterbildung_13:
                    case BT_STE_StellungImBerufBasis.Behinderte_in_einer_Werkstatt:
                        break;
                    case BT_STE_StellungImBerufBasis.Angestellter_01:
                    case BT_STE_StellungImBerufBasis.Aushilfe:
                    case BT_STE_StellungImBerufBasis.LeitenderAngestellter:
                    case BT_STE_StellungImBerufBasis.ArbeitnehmerhnelicheTatigkeit:
                    case BT_STE_StellungImBerufBasis.Bundeswehrbeschaeftigter_10:
                        _dbRefName = "Angestellter";
                        _dbRefId = "11";
                        break;
                    case BT_STE_StellungImBerufBasis.Arbeiter_02:
                        _dbRefName = "Arbeiter";
                        _dbRefId = "4";
                        break;
                    // Public-service employees get their own ID "12", separate from ordinary
                    // employees with "11".
                    case BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23:
                        _dbRefName = "Angestellter im Öffentlichen Dienst";
                        _dbRefId = "12";
                        break;
                    // Both welfare recipients and unemployment benefit II recipients are reported
                    // with the same reference as the unemployed, ID "0".
                    case BT_STE_StellungImBerufBasis.Sozialhilfeempfaenger:
                    case BT_STE_StellungImBerufBasis.ArbeitsLosengeldIIEmpfaenger:
                        _dbRefName = "Arbeitsloser";
                        _dbRefId = "0";
                        break;
                    // A civil-service candidate maps to "Beamter auf Probe"/"8", while the
                    // extended list below maps probationary and revocable civil servants to
                    // "Beamter"/"10".
                    case BT_STE_StellungImBerufBasis.Beamtenanwaerter_20:
                        _dbRefName = "Beamter auf Probe";
                        _dbRefId = "8";
                        break;
                    case BT_STE_StellungImBerufBasis.Beamter_03:
                        _dbRefName = "Beamter";
                        _dbRefId = "10";
                        break;
                    case BT_STE_StellungImBerufBasis.Selbststaendiger_04:
                    case BT_STE_StellungImBerufBasis.Mitarbeitender_Ehepartner:
                    case BT_STE_StellungImBerufBasis.Freiberufler_05:
                        _dbRefName = "Selbständiger";
                        _dbRefId = "3";
                        break;
                    case BT_STE_StellungImBerufBasis.HausfrauMann_08:
                        _dbRefName = "Hausfrau";
                        _dbRefId = "6";
                        break;
                    case BT_STE_StellungImBerufBasis.RentnerPensionaer_06:
                        _dbRefName = "Rentner";
                        _dbRefId = "7";
                        break;
                    case BT_STE_StellungImBerufBasis.Auszubildender_17:
                    case BT_STE_StellungImBerufBasis.Schueler_07:
                        _dbRefName = "Schüler/Student";
                        _dbRefId = "5";
                        break;
                    default:
                        break;
                }
            }
            else
                switch (((BT_STE_StellungImBerufErweitert)_stellung.Wert))
                {
                    // Only the extended values listed here are mapped; every other extended value
                    // leaves both outputs empty.
                    case BT_STE_StellungImBerufErweitert.SelbststaendigGRVPflichtig_53:
                    case BT_STE_StellungImBerufErweitert.SelbststaendigVersorgungswerk_54:
                        _dbRefName = "Selbständiger";
                        _dbRefId = "3";
                        break;
                    case BT_STE_StellungImBerufErweitert.BeamterAufWiderruf_61:
                    case BT_STE_StellungImBerufErweitert.BeamterAufProbe_60:
                        _dbRefName = "Beamter";
                        _dbRefId = "10";
                        break;
                    case BT_STE_StellungImBerufErweitert.Lehramtsstudent_55:
                    case BT_STE_StellungImBerufErweitert.Auszubildender:
                        _dbRefName = "Schüler/Student";
                        _dbRefId = "5";
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Returns "ledig"/"1" for null and for every status except Verheiratet_2, which gives
        /// "verheiratet"/"0". Divorced or widowed values therefore also report "ledig".
        /// </summary>
        public void FamilienstandDb(BT_ST_Familienstand? _familienstand, out string _dbRefName, out string _dbRefId)
        {
            _dbRefName = "ledig";
            _dbRefId = "1";

            if (_familienstand != null)
                switch (_familienstand)
                {
                    case BT_ST_Familienstand.Verheiratet_2:
                        _dbRefName = "verheiratet";
                        _dbRefId = "0";
                        break;
                }
        }

        #endregion Methods
    }
}
