/*
 * Links the position requests of a fetched case to answer questions in the insured persons'
 * question complexes, and provides error handlers for case processing. HolePosRequests loads the
 * case through HoleFalldaten and handles each PosRequest in turn. For each request it walks the
 * case's contract and customer objects, resolves each object's reference value and related person,
 * and searches that person's question complexes for the question that answers for the object. The
 * chosen question gets the request's ModuleId under the technical info "PosRequest". When the case
 * already holds the requested object, the question also gets serialized copies of that object and
 * its relation. Both FehlerfallBehandlung overloads can mark the first application check as not
 * qualified, and then always throw.
 */
namespace SYRIVO.Net.BL.AntragLeben
{
    #region using
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Helper.Common;
    using DM.Bipro.Allgemein;
    using DM.Bipro.Partner;
    using SYRIVO.Net.BL.Compass;           
    using SYRIVO.Net.Global;
    using Global.Meldung;
    using DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Sach;
    #endregion using

    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        // Diese Prozedur bearbeitet die PosRequests aus dem Inforuf. Es wird geprüft, ob die angefragten Data-Responses 
        // bereits von der PotsUslistiung vorhanden sind und diese Angaben anschliessend bearbeitet
        // Dies betrifft erstmal nur die Daten zu bereits vorhandenen Verträgen 
        // Ebenfalls dabei sind mögliche PosRequests zu Versicherungspersonen in Nvg.ErsteAntragspruefung.Pruefergebnis
        // Es werden alle bisher vorhandenen Fragenkomplexe für diese Personen gesucht und die benötigte Datantwort 
        // in die technische Info der Antwortfrage eingetragen 
        // Somit kann die Nvg unterscheiden welche Fragen sich aus der Datenantwort aus dem Inforuf ergeben und welche 
        // durch Nutzereingaben in den Fragenkompnenten entstehen
        public void HolePosRequests(BT_BLCompassSocket _socketLightMode)
        {
            // The insured persons are read once, before any request is handled, and the same list
            // is searched for every request and object.
            List<BT_Person> personen = base.GetVersichertePersonen();
            Case sourceCase = null;
            // sourceCase starts as null and is passed by ref so HoleFalldaten can set it; the
            // check below covers the case where it stays null.
            HoleFalldaten(_socketLightMode, ref sourceCase);
            

            // With no case or no PosRequest list the method returns without changing any question.
            if (sourceCase != null && sourceCase.PosRequest != null)
            {
                // Each request is handled on its own; the only state carried between requests is
                // the technical info already written onto questions, which the checks further down
                // read again.
                foreach (PosRequest _posRequest in sourceCase.PosRequest)
                {
                    // 1. Prüfung vorhandener PosUslisung 
                    var posUslistung = sourceCase.Items.Where(_i => _i is SYRIVO.Net.BL.Compass.CaseObject && (_i as CaseObject).Id == _posRequest.RelatedCaseObject);
                    // Alle CaseObject-Container aus der vorhandenen Falldaten holen 
                    var listePossitionen = sourceCase.Items.Where(_i => _i is SYRIVO.Net.BL.Compass.CaseObject && 
                        ((_i as CaseObject).TypeId == ((int)CaseObjectTypeId.VertragLeben).ToString()
                         || (_i as CaseObject).TypeId == ((int)CaseObjectTypeId.Kunde).ToString()));
                    // True when the case itself holds a CaseObject whose Id equals the request's
                    // RelatedCaseObject; only then are object copies attached to the chosen
                    // question.
                    var verarbeiteteEntry = posUslistung.Any();
                    if (listePossitionen.Any())
                    {
                        // Every contract or customer object is checked against the current
                        // request, so one request can tag questions for several objects.
                        foreach (var item in listePossitionen)
                        {
                            CaseObject ErgaenzungCaseObject = item as CaseObject;
                            // Only objects whose TypeId is "8", "26" or "31" go further; each of
                            // these three ids selects its own attribute type and relation type
                            // below.
                            if (ErgaenzungCaseObject != null && (ErgaenzungCaseObject.TypeId == "8" || ErgaenzungCaseObject.TypeId == "26" || ErgaenzungCaseObject.TypeId == "31"))
                            {
                                string cObjectId = "";
                                CaseAttribute caseAttribute = null;
                                CaseObjectRelation relation = null;
                                // For TypeId "8" the code reads attribute "115" and the first
                                // Vertragsperson relation in the whole case, not one tied to this
                                // object.
                                if (ErgaenzungCaseObject.TypeId == "8")
                                {
                                    caseAttribute = ErgaenzungCaseObject.CaseAttribute.Where(_ca => _ca.TypeId == "115").FirstOrDefault();
                                    relation = sourceCase.Items.Where(_i => _i is CaseObjectRelation && (_i as CaseObjectRelation).TypeId == ((int)CaseObjectRelationTypeId.Vertragsperson).ToString()).FirstOrDefault() as CaseObjectRelation;
                                }
                                else if (ErgaenzungCaseObject.TypeId == "26")
                                {
                                    // TypeId "26" pairs attribute "163" with the first
                                    // Vertragsnehmer relation in the case.
                                    caseAttribute = ErgaenzungCaseObject.CaseAttribute.Where(_ca => _ca.TypeId == "163").FirstOrDefault();
                                    relation = sourceCase.Items.Where(_i => _i is CaseObjectRelation && (_i as CaseObjectRelation).TypeId == ((int)CaseObjectRelationTypeId.Vertragsnehmer).ToString()).FirstOrDefault() as CaseObjectRelation;
                                }
                                else if (ErgaenzungCaseObject.TypeId == "31")
                                {
                                    // TypeId "31" pairs attribute "45" with the first
                                    // Risikovertragsperson relation in the case.
                                    caseAttribute = ErgaenzungCaseObject.CaseAttribute.Where(_ca => _ca.TypeId == "45").FirstOrDefault();
                                    relation = sourceCase.Items.Where(_i => _i is CaseObjectRelation && (_i as CaseObjectRelation).TypeId == ((int)CaseObjectRelationTypeId.Risikovertragsperson).ToString()).FirstOrDefault() as CaseObjectRelation;
                                }
                                // Only the first attribute value is used. If it is missing or is
                                // not a DBRefValue, cObjectId stays "" and the answer search below
                                // runs with an empty string.
                                if (caseAttribute != null && caseAttribute.CaseAttributeValue != null && caseAttribute.CaseAttributeValue.Count > 0)
                                {
                                    DBRefValue _dbRefValue = caseAttribute.CaseAttributeValue[0].Item as DBRefValue;
                                    if (_dbRefValue != null)
                                    {
                                        cObjectId = _dbRefValue.Name;
                                    }
                                }
                                // Without a matching relation the object is skipped for this
                                // request.
                                if (relation != null)
                                {
                                    // The relation's From side must point to a CaseObject of
                                    // TypeId "27". That object supplies the person ID that links
                                    // the case to an insured person.
                                    CaseObject _risikoPerson = sourceCase.Items.Where(_i => _i is CaseObject && (_i as CaseObject).Id == relation.From && (_i as CaseObject).TypeId == "27").FirstOrDefault() as CaseObject;
                                    if (_risikoPerson != null)
                                    {
                                        // The attribute is found by its TypeIdName "Person-ID",
                                        // and only its first value, if it is a StringValue, is
                                        // used.
                                        CaseAttribute _personId = _risikoPerson.CaseAttribute.Where(_ca => _ca.TypeIdName == "Person-ID").FirstOrDefault();
                                        if (_personId != null && _personId.CaseAttributeValue != null && _personId.CaseAttributeValue.Count > 0)
                                        {
                                            StringValue _sValue = _personId.CaseAttributeValue[0].Item as StringValue;
                                            if (_sValue != null)
                                            {
                                                string personId = _sValue.Value;
                                                // The person whose PartnerID contains the case's
                                                // person ID is chosen; if several match, the first
                                                // in list order wins.
                                                BT_Person versPerson = personen.Where(_p => _p.PartnerID.Contains(personId)).FirstOrDefault();
                                                // When no person matches but idAenderungen is set,
                                                // the first insured person is used instead.
                                                if (versPerson == null && idAenderungen != null)
                                                {
                                                    versPerson = personen[0];
                                                }
                                                if (versPerson != null)
                                                {
                                                    // All later searches for this object look only in
                                                    // the question complexes returned for this person.
                                                    List<BT_Fragenkomplex> fragenkomplexeN = SucheErstelleRisikopruefungFuerVP(versPerson);
                                                    BT_EinfacheFrage _antwortFrage = null;
                                                    // The loop stops at the first complex where an
                                                    // answer question is found that also passes the
                                                    // check below.
                                                    for (int _data = 0; _data < fragenkomplexeN.Count && _antwortFrage == null; _data++)
                                                    {
                                                        _antwortFrage = SucheEinfacheFrageAusElementListeMitAntwort(fragenkomplexeN[_data].Element, cObjectId);
                                                        if (_antwortFrage != null)
                                                        {
                                                            // The question must carry ";" plus the object's
                                                            // TypeId in its FachlicheID; for TypeId "26" that is
                                                            // ";26". A found question without it is dropped and
                                                            // the search goes on in the next complex.
                                                            if (!_antwortFrage.FachlicheID.Contains(";" + ErgaenzungCaseObject.TypeId))
                                                            {
                                                                _antwortFrage = null;
                                                            }
                                                        }
                                                    }
                                                    // Second way in: a question tagged on an earlier run
                                                    // with "AddedByPosRequest" whose stored object has
                                                    // the Id this request refers to.
                                                    if (_antwortFrage == null)
                                                    {
                                                        for (int _data = 0; _data < fragenkomplexeN.Count && _antwortFrage == null; _data++)
                                                        {
                                                            BT_Fragenkomplex _fragenkomplex = fragenkomplexeN[_data];
                                                            List<BT_EinfacheFrage> einfacheNachfragen = new List<BT_EinfacheFrage>();
                                                            // The matching questions are gathered into
                                                            // einfacheNachfragen through the ref list; it is
                                                            // created empty for each complex.
                                                            SucheEinfacheFragenAusElementListeTechnischerInfo(_fragenkomplex.Element, "AddedByPosRequest", ref einfacheNachfragen);
                                                            if (einfacheNachfragen.Any())
                                                            {
                                                                foreach (BT_EinfacheFrage frage in einfacheNachfragen)
                                                                {
                                                                    CaseObject hinzugefuegtesObjekt = null;
                                                                    Exception _e = null;
                                                                    // Short-circuit order matters: hinzugefuegtesObjekt is only read
                                                                    // when Deserialize reported success; a failed
                                                                    // deserialize just skips that question.
                                                                    if (EntityBase<CaseObject>.Deserialize(frage.LiefereTechnischeInfo("AddedByPosRequest").Wert, out hinzugefuegtesObjekt, out _e) && hinzugefuegtesObjekt.Id == _posRequest.RelatedCaseObject)
                                                                    {
                                                                        _antwortFrage = frage;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Stays true unless the question is found again by
                                                    // id through a contains search. A false value stops
                                                    // object copies being attached below.
                                                    bool setAntwortFrage = true;
                                                    if (_antwortFrage != null)
                                                    {
                                                        // If the question's FachlicheID does not hold this
                                                        // object's Id, the code tries to map the Id or
                                                        // search for it again.
                                                        if (!_antwortFrage.FachlicheID.Contains(ErgaenzungCaseObject.Id))
                                                        {
                                                            // With idAenderungen, the object's Id is mapped to a
                                                            // new id. If there is no mapping, TryGetValue sets
                                                            // sId to null and the found question is kept.
                                                            if (idAenderungen != null)
                                                            {
                                                                string sId = "";
                                                                idAenderungen.TryGetValue(ErgaenzungCaseObject.Id, out sId);
                                                                // A mapped id that the question's FachlicheID does
                                                                // not contain throws away the current question and
                                                                // starts a new search by that id.
                                                                if (sId != null && !_antwortFrage.FachlicheID.Contains(sId))
                                                                {
                                                                    _antwortFrage = null;
                                                                    for (int _data = 0; _data < fragenkomplexeN.Count && _antwortFrage == null; _data++)
                                                                    {
                                                                        _antwortFrage = SucheEinfacheFrageAusElementListeMitContains(fragenkomplexeN[_data].Element, sId, "", false);
                                                                    }
                                                                    // A question found through the mapped id is tagged
                                                                    // with "PosRequest" below but gets no object copies.
                                                                    // If none is found, nothing is tagged for this
                                                                    // object.
                                                                    if (_antwortFrage != null)
                                                                    {
                                                                        setAntwortFrage = false;
                                                                        // Aus dem Dictionary in der Falldatei die Neue ID ermitteln und prüfen ob die Antwortfrage da dem Risiko bzw. VN entspricht 
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Without idAenderungen the question is searched
                                                                // again by the object's own Id across all complexes.
                                                                // A question found this way gets no object copies.
                                                                _antwortFrage = null;
                                                                for (int _data = 0; _data < fragenkomplexeN.Count && _antwortFrage == null; _data++)
                                                                {
                                                                    _antwortFrage = SucheEinfacheFrageAusElementListeMitContains(fragenkomplexeN[_data].Element, ErgaenzungCaseObject.Id, "", false);
                                                                }
                                                                if (_antwortFrage != null)
                                                                {
                                                                    setAntwortFrage = false;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (_antwortFrage != null)
                                                    {
                                                        // "PosRequest" is added only once per question. If a
                                                        // question already has it, its first ModuleId stays
                                                        // and later requests do not overwrite it.
                                                        if ((_antwortFrage.TechnischeInfo.Where(_wMid => _wMid.ID == "PosRequest")).FirstOrDefault() == null)
                                                        {
                                                            BT_WertMitID _wMidAntwortFrage = new BT_WertMitID()
                                                            {
                                                                ID = "PosRequest",
                                                                Wert = _posRequest.ModuleId
                                                            };
                                                            _antwortFrage.TechnischeInfo.Add(_wMidAntwortFrage);
                                                        }
                                                        // Object copies are added only if the requested
                                                        // object is in the case, the question was not found
                                                        // by a later id search, and it has no
                                                        // "AddedByPosRequest" entry yet. That last check
                                                        // keeps a second run from adding them again.
                                                        if (verarbeiteteEntry && setAntwortFrage && _antwortFrage.LiefereTechnischeInfo("AddedByPosRequest") == null)
                                                        {
                                                            // Every CaseObject the query returns for this
                                                            // request gets its own copy, relation and
                                                            // "AddedByPosRequest" entry on the same question.
                                                            foreach (CaseObject _ergaenzungCaseObject in posUslistung.OfType<CaseObject>())
                                                            {
                                                                // The copy keeps only AddedByPOSRequest, Id, TypeId
                                                                // and, where present, a key value, so the stored
                                                                // text stays small. The deserialize step above reads
                                                                // the Id back from this text.
                                                                CaseObject leereErgaenzung = new CaseObject();
                                                                leereErgaenzung.AddedByPOSRequest = _ergaenzungCaseObject.AddedByPOSRequest;
                                                                leereErgaenzung.Id = _ergaenzungCaseObject.Id;
                                                                leereErgaenzung.TypeId = _ergaenzungCaseObject.TypeId;
                                                                // The key comes from the first DBRefValue of
                                                                // attribute "115" for TypeId "8" or "163" for TypeId
                                                                // "26". Objects of TypeId "31" are stored without a
                                                                // key.
                                                                if (leereErgaenzung.TypeId == "8")
                                                                {
                                                                    CaseAttribute _id = _ergaenzungCaseObject.CaseAttribute.Where(_ca => _ca.TypeId == "115").FirstOrDefault();
                                                                    if (_id != null)
                                                                    {
                                                                        CaseAttributeValue _cav = _id.CaseAttributeValue.Where(_cav0 => _cav0.Item is DBRefValue).FirstOrDefault();
                                                                        if (_cav != null && _cav.Item is DBRefValue)
                                                                        {
                                                                            leereErgaenzung.SchluesselAttributId = (_cav.Item as DBRefValue).Key;
                                                                        }
                                                                    }
                                                                }
                                                                else if (leereErgaenzung.TypeId == "26")
                                                                {
                                                                    CaseAttribute _id = _ergaenzungCaseObject.CaseAttribute.Where(_ca => _ca.TypeId == "163").FirstOrDefault();
                                                                    if (_id != null)
                                                                    {
                                                                        CaseAttributeValue _cav = _id.CaseAttributeValue.Where(_cav0 => _cav0.Item is DBRefValue).FirstOrDefault();
                                                                        if (_cav != null && _cav.Item is DBRefValue)
                                                                        {
                                                                            leereErgaenzung.SchluesselAttributId = (_cav.Item as DBRefValue).Key;
                                                                        }
                                                                    }
                                                                }
                                                                _antwortFrage.AddTechnischeInfo("AddedByPosRequest", leereErgaenzung.Serialize());
                                                                // The first relation in the case whose To side is
                                                                // the copied object's Id is stored next to it. If
                                                                // there is none, only the object is stored.
                                                                CaseObjectRelation _relation = sourceCase.Items.OfType<CaseObjectRelation>().Where(_i => _i.To == leereErgaenzung.Id).FirstOrDefault();
                                                                if (_relation != null)
                                                                {
                                                                    _antwortFrage.AddTechnischeInfo("RelationAddedByPosRequest", _relation.Serialize());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Error path used while sockets are open. It closes them first, can leave the unqualified
        /// result on the application check, and never returns normally.
        /// </summary>
        void FehlerfallBehandlung(BT_BLCompassSocket _socketSearch, Case _sourceCase, BT_BLCompassSocket _socketLightMode, Exception e)
        {
            // Closing comes before the result is written and the exception thrown, so the
            // connections are released even though the method always throws.
            VerbindungenSchliessen(_socketSearch, _socketLightMode);
            // The result is changed only when ersterAufruf is false, and only if the application
            // has a first check.
            if (!ersterAufruf)
            {
                BT_Antragspruefung _ap = this.Antrag.GetErsteAntragspruefung();
                if (_ap != null)
                {
                    // The first check's old result is replaced by a fresh result, so nothing from
                    // the previous result is kept.
                    _ap.Pruefergebnis = new BT_Pruefergebnis();
                    _ap.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.NichtQualifiziert;
                    // The serialized case is stored as the checked data only when there is a case.
                    // Otherwise gepruefteDaten keeps the default of the new result.
                    if (_sourceCase != null) _ap.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(_sourceCase.Serialize());
                }
            }
            // The original exception is wrapped as the inner exception. Its message becomes the
            // text of an Nvg message built by the shared message factory.
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Nvg, null, e.Message), e);
        }

        // Überladung der Fehlerbehandlung 
        void FehlerfallBehandlung(Case _sourceCase, Exception e)
        {
            // Same as the socket overload but without closing connections. Callers that still hold
            // open sockets must close them themselves.
            if (!ersterAufruf)
            {
                BT_Antragspruefung _ap = this.Antrag.GetErsteAntragspruefung();
                if (_ap != null)
                {
                    _ap.Pruefergebnis = new BT_Pruefergebnis();
                    _ap.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.NichtQualifiziert;
                    if (_sourceCase != null) _ap.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(_sourceCase.Serialize());
                }
            }
            // Always throws, so code after a call to this overload is never reached.
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Nvg, null, e.Message), e);
        }
    }
}
