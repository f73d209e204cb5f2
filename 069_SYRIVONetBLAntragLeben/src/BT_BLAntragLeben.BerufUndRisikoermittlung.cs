/*
 * Builds occupation and risk-check data for the Compass case interface from the people on a
 * life-insurance application. BerufFactory turns one person's occupation, position, physical-work
 * share and net incomes into a Beruf case object. It links that object to the person and queues a
 * matching PosRequest in the caller's list. BerufDb supplies the occupation lookup that
 * BerufFactory falls back on. ErgaenzeRisikodaten walks each insured person's question groups into
 * the shared Case in a fixed order, then strips placeholder illness and sport objects that hold no
 * real answer.
 */
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
{
        #region Berufsaustübung

        /// <summary>
        /// Liefert ein Objekt des Typs Beruf.
        /// </summary>
        /// <param name="_vn">Gibt an, ob eher was der VN oder der VP hat.</param>
        /// <param name="_indexVp">Index des VP (falls es nicht der VN ist)</param>
        /// <param name="_idPerson">Id des VP oder VN</param>
        /// <param name="_source">Quellensource</param>
        /// <param name="_person">Objekt VP oder VN</param>
        /// <param name="_dbRefName">Bezeichung in Compassdatenbank</param>
        /// <param name="_dbRefId">Id in Compassdatenbank</param>
        /// <param name="_dbRefKey">Key in Compassdatenbank</param>
        private List<object> BerufFactory(Boolean _vn, Int32 _indexVp, String _idPerson, String _source, BT_Person _person,
                                            String _dbRefName, String _dbRefId, String _dbRefKey, ref List<PosRequest> _posRequests, DateTime? _beginn)
        {
            // Collects the results in the order the caller adds them to its case: the Beruf case
            // object first, then the relation from the person to it.
            List<object> compassAttributes = new List<object>();

            // These locals are filled by the out parameters of BerufDb and BerufStellungDb. The
            // fallback branches may overwrite them.
            String dbRefName;
            String dbRefId;
            String dbRefKey;

            CaseObject compassObject_Beruf = CaseObject.Beruf;

            if (_vn == true)
            {
                // The policyholder always gets id "200". An insured person gets "20" followed by
                // its index, so index 3 gives "203". The PosRequest id and the relation target
                // below both reuse this id.
                compassObject_Beruf.Id = "200";
            }
            else
            {
                compassObject_Beruf.Id = "20" + _indexVp;
            }

            // The attribute list is replaced on every call, so attributes added for an earlier
            // person never carry over into this object.
            compassObject_Beruf.CaseAttribute = new List<CaseAttribute>();

            // An occupation is only looked up or passed through when the person has one that is
            // neither null nor empty. Otherwise the else branch stores the fixed fallback
            // occupation.
            if (_person.Berufstaetigkeit != null && !String.IsNullOrEmpty(_person.Berufstaetigkeit.Beruf))
            {
                // Only an exact empty string starts the database lookup. A null _dbRefName goes to
                // the else branch and is passed on unchanged together with _dbRefId and _dbRefKey.
                if (_dbRefName == "")
                {
                    // BerufDb returns empty strings when the search finds nothing. The length
                    // check below relies on that to detect a failed lookup.
                    BerufDb(_person.Berufstaetigkeit.Beruf, out dbRefName, out dbRefId, out dbRefKey);

                    // If the lookup found nothing, the fallback name and id are used. dbRefKey
                    // keeps the empty string that BerufDb set.
                    if (dbRefName.Length == 0)
                    {
                        dbRefName = "Diplom-Ingenieur";
                        dbRefId = "2139";
                    }
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, dbRefName,
                                                                              dbRefId, dbRefKey));
                }
                else
                {
                    // The reference values given by the caller are used as they are, with the
                    // extra true argument that the lookup branch does not pass.
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, _dbRefName,
                                                                             _dbRefId, _dbRefKey, true));
                }
            }
            else
            {
                // dbRefKey must be set here because BerufDb was not called, so the out variable
                // would otherwise be unassigned.
                dbRefName = "Diplom-Ingenieur";
                dbRefId = "2139";
                dbRefKey = "";

                compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Berufs-ID", "209", _source, dbRefName, dbRefId,
                                                                         dbRefKey));
            }

            // The position in the occupation follows the same pattern as the occupation: look it
            // up, and if that yields an empty name, or if there is no position at all, store the
            // fixed "Angestellter" / "11" pair.
            if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null)
            {
                BerufStellungDb(_person.Berufstaetigkeit.StellungImBeruf, out dbRefName, out dbRefId);

                if (dbRefName.Length == 0)
                {
                    dbRefName = "Angestellter";
                    dbRefId = "11";
                }
                compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Berufs-Stellung", "127", _source, dbRefName,
                                                                         dbRefId, ""));
            }
            else
            {
                dbRefName = "Angestellter";
                dbRefId = "11";
                compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Berufs-Stellung", "127", _source, dbRefName,
                                                                         dbRefId, ""));
            }

            // Finds the first work-capacity insurance product whose insured person has this
            // person's PartnerID. The 'as' cast leaves akVN null when there is no such product.
            BT_ArbeitskraftAbsicherung akVN =
                TAA.GetLebenElementarProdukte().Where(_p => _p is BT_ArbeitskraftAbsicherung &&
                    _p.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault() as
                BT_ArbeitskraftAbsicherung;

            if (akVN != null && akVN.Berufsgruppe != null && akVN.Berufsgruppe.ArtID != null &&
                akVN.Berufsgruppe.ArtID.Wert != null)
            {
                // Drops the first character of the occupational group value and parses the rest as
                // a number. For example, a value "B4" becomes "4", which is 4 and reaches the
                // threshold. Remove throws on an empty value, and Convert.ToInt32 throws when the
                // rest is not numeric.
                string berufString = akVN.Berufsgruppe.ArtID.Wert.ToString().Remove(0, 1);

                // From group 4 upward, a fixed 61 percent share of physical manual work is added.
                if (Convert.ToInt32(berufString) >= 4)
                {
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Prozentsatz handwerkliche körperliche Tätigkeit", "617", _source, 61.0, "%", "12"));
                }
            }

            // Each of the three net incomes is taken relative to the start date _beginn. It is
            // added, converted to double, only when the person yields a value for that year, so
            // zero to three income attributes can appear.
            if (_person.Einkommen != null)
            {
                Decimal? einkommen = _person.GetNettoEinkommenLaufendesJahr(_beginn);
                if (einkommen != null)
                {
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen aktuell", "135", _source,
                                                                             Convert.ToDouble(einkommen), "EUR/Jahr", "1"));
                }
                einkommen = _person.GetNettoEinkommenVorjahr(_beginn);
                if (einkommen != null)
                {
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen Vorjahr", "160", _source,
                                                                             Convert.ToDouble(einkommen), "EUR/Jahr", "1"));
                }
                einkommen = _person.GetNettoEinkommenVorVorjahr(_beginn);
                if (einkommen != null)
                {
                    compassObject_Beruf.CaseAttribute.Add(new CaseAttribute("Jahreseinkommen vorletztes Jahr", "171",
                                                                             _source, Convert.ToDouble(einkommen), "EUR/Jahr", "1"));
                }
            }

            // The Beruf object goes into the result before its relation, so the relation never
            // refers to an object that comes later in the list.
            compassAttributes.Add(compassObject_Beruf);

            CaseObjectRelation compassRelationVPBeruf = null;
            // The relation type depends on the role in the same way the object id does: "hat
            // Beruf" for the policyholder, the VP relation otherwise.
            if (_vn == true)
            {
                compassRelationVPBeruf = CaseObjectRelation.VN_hat_Beruf;
            }
            else
            {
                compassRelationVPBeruf = CaseObjectRelation.VP_hat_Beruf;
            }
            // The relation runs from the person's case id, as given by the caller, to the Beruf
            // object id set above.
            compassRelationVPBeruf.From = _idPerson;
            compassRelationVPBeruf.To = compassObject_Beruf.Id;

            compassAttributes.Add(compassRelationVPBeruf);

            // One PosRequest is appended to the caller's list for each call. Its id is "900" plus
            // the Beruf id, so the policyholder gets "900200", and it points back at the Beruf
            // object through RelatedCaseObject.
            PosRequest posRequest = new PosRequest();
            posRequest.ModuleId = "100000131";
            posRequest.Id = "900" + compassObject_Beruf.Id;
            posRequest.RelatedCaseObject = compassObject_Beruf.Id;
            posRequest.SuppressedByResult = PosRequestSuppressedByResult.UNANSWERED;
            posRequest.GeneratedInSource = "2";
            posRequest.ModuleName = "Beruf (allgemein)";
            _posRequests.Add(posRequest);

            return compassAttributes;
        }

        /// <summary>
        /// Liefert einen passenden Beruf aus der Compass-Datenbank.
        /// </summary>
        public void BerufDb(String _beruf, out String _dbRefName, out String _dbRefId, out String _dbRefKey)
        {
            // The outputs start empty so that every caller gets defined strings even when _beruf
            // is null or the search finds no candidate.
            _dbRefName = "";
            _dbRefId = "";
            _dbRefKey = "";

            if (_beruf != null)
            {
                // Searches the occupation knowledge base with the free-text occupation.
                List<candidate> foundCandidateResults = RufeCompassSuche(Wissensdatenbank.Berufe_DB, _beruf.ToString());
                if (foundCandidateResults != null && foundCandidateResults.Count > 0)
                {
                    // Only the first candidate is used, taking its text, key and id. Any further
                    // matches are ignored.
                    _dbRefName = foundCandidateResults[0].text;
                    _dbRefKey = foundCandidateResults[0].key;
                    _dbRefId = foundCandidateResults[0].id;
                }
            }
        }

        #endregion

#region Risikoermittlung

        /// <summary>
        /// Hier werden die zur Risikoprüfung erforderlichen Attribute der Compass-Schnittstelle erzeugt. Alle benötigten Informationen
        /// stehen als Teil der Risikoprüfung des VP's beim XPath "/VU/Vorgang/VPn/Risikoprüfung" zur Verfügung
        /// </summary>
        public Boolean ErgaenzeRisikodaten(ref Case _sourceCase, Boolean _pruefeVollstaendigkeit,
                                            Boolean _nurVerarbeiteteFragen, ref int _idPosRequest, Boolean _equot, Boolean _vorabanfrage)
        {
            // Persons are visited in the order this list returns them. The loop counter is 1-based
            // and is only used to index the list.
            List<BT_Person> personen = GetVersichertePersonen();

            for (int p = 1; p <= personen.Count; p++)
            {
                BT_Person person = personen[p - 1];

                BT_Risikopruefung risikoPruefung = null;

                // A person with no risk check is skipped. When there are several, only the first
                // one is evaluated.
                if (person.GetRisikopruefung() != null && person.GetRisikopruefung().Count > 0)
                {
                    risikoPruefung = person.GetRisikopruefung()[0];
                    // The question groups are always added in this order: Beruf, Hobby, Ausland,
                    // Versicherung, Einkommen, optionally Sonstige, and Gesundheit. Each group
                    // that is missing is skipped without error.
                    BT_Fragenkomplex fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Beruf);

#region Beruf

                    if (fragenkomplex != null)
                    {
                        // Every failed insertion ends the whole method. With
                        // _pruefeVollstaendigkeit it throws an exception whose message names the
                        // group, and otherwise it returns false. In both cases the answers already
                        // written stay in _sourceCase, the remaining persons are not processed,
                        // and the placeholder cleanup below does not run.
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                      _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot,
                                                                      null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zum Berufsrisiko sind möglicherweise unvollständig oder nicht eindeutig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
#endregion

#region Hobby

                    // Hobby answers follow the same insert-or-abort rule as the occupation
                    // answers.
                    fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Hobby);
                    if (fragenkomplex != null)
                    {
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                      _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot,
                                                                      null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zum Freizeitrisiko sind möglicherweise unvollständig oder nicht eindeutig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
#endregion

#region Ausland

                    // The foreign-stay group is searched with the extended question-group kind,
                    // not the basic one.
                    fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex,
                                                        BT_EnumFragenkomplexArtErweitert.Ausland);
                    if (fragenkomplex != null)
                    {
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                      _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot,
                                                                      null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zu Auslandsaufenthalten sind möglicherweise unvollständig oder nicht eindeutig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
#endregion

#region Versicherung

                    // The group on the person's other insurance cover is handled in the same way.
                    fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex,
                                                        BT_EnumFragenkomplexArtErweitert.Versicherung);
                    if (fragenkomplex != null)
                    {
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                      _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot,
                                                                      null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zum Gesamtversicherungsschutz sind möglicherweise unvollständig oder nicht eindeutig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
#endregion

#region Einkommen

                    fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex,
                                                        BT_EnumFragenkomplexArtErweitert.Einkommen);

                    // Unlike the other groups, the income group is also skipped when its Element
                    // list is null or empty, so an empty group never reaches the insertion call or
                    // an abort.
                    if (fragenkomplex != null && fragenkomplex.Element != null && fragenkomplex.Element.Count > 0)
                    {
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot, null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zum Einkommen sind möglicherweise unvollständig oder nicht eindeutig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

#endregion

                    // The additional questions are only added for a preliminary request. Even
                    // then, only a Sonstige group named exactly "Gesundheit und Risiko" or
                    // "Inhaus" is added, and any other name is skipped without error.
                    if (_vorabanfrage == true)
                    {
#region Ggf. Zusatzfragen
                        fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex,
                                                        BT_EnumFragenkomplexArtErweitert.Sonstige);

                        if (fragenkomplex != null && fragenkomplex.Bezeichnung != null)
                        {
                            if (fragenkomplex.Bezeichnung == "Gesundheit und Risiko" || fragenkomplex.Bezeichnung == "Inhaus")
                            {
                                if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                            _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                            _equot,
                                                                            null))
                                {
                                    if (_pruefeVollstaendigkeit)
                                    {
                                        throw new Exception(
                                            "Es ist keine Risikoprüfung möglich. Die Angaben zu den Gesundheitsfragen sind möglicherweise unvollständig.");
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
#endregion
                    }

#region Risiko und Gesundheitsfragen

                    // The health questions are added last for each person, after the optional
                    // additional questions.
                    fragenkomplex = SucheFragenkomplex(risikoPruefung.Fragenkomplex,
                                                        BT_EnumFragenkomplexArtBasis.Gesundheit);

                    if (fragenkomplex != null)
                    {
                        if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplex.Element, ref _sourceCase,
                                                                      _nurVerarbeiteteFragen, ref _idPosRequest,
                                                                      _equot,
                                                                      null))
                        {
                            if (_pruefeVollstaendigkeit)
                            {
                                throw new Exception(
                                    "Es ist keine Risikoprüfung möglich. Die Angaben zu den Gesundheitsfragen sind möglicherweise unvollständig.");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
#endregion
                }
            }

            /* Entfernen der Dummy-Erkrankung bzw. -Sport (wenn die entsprechenden Fragenkomplexe eingefügt wurden, ist ggf. der Dummy im CaseManager vorhanden, da sich bei der Erfassung die entsprechenden Radiobuttons aktiviert haben.
             */
            List<CaseObject> dummyObjects = new List<CaseObject>();
            // Relations that point at a removed placeholder are collected as well, so that no
            // relation is left whose target object no longer exists.
            List<CaseObjectRelation> dummyRelations = new List<CaseObjectRelation>();

            // Case objects of type "8" count as a placeholder illness when they have no attribute
            // of type "115".
            IEnumerable<Object> collDummyErkrankung =
                _sourceCase.Items.Where(_i => _i is CaseObject && (_i as CaseObject).TypeId == "8");

            if (collDummyErkrankung.Any())
            {
                foreach (Object erkrankung in collDummyErkrankung)
                {
                    if ((erkrankung as CaseObject).CaseAttribute.Where(_ca=>_ca.TypeId == "115").FirstOrDefault() == null)
                    {
                        dummyObjects.Add(erkrankung as CaseObject);

                        // Every relation whose To matches the placeholder's id is collected,
                        // whatever its From is.
                        IEnumerable<Object> cr = _sourceCase.Items.Where(_i => _i is CaseObjectRelation && (_i as CaseObjectRelation).To == (erkrankung as CaseObject).Id);

                        if (cr.Any())
                        {
                            foreach(Object collection in cr)
                            {
                                dummyRelations.Add(collection as CaseObjectRelation);
                            }
                        }
                    }
                }
            }

            // Case objects of type "26" are handled the same way, and count as a placeholder sport
            // when they lack an attribute of type "163".
            IEnumerable<Object> collDummySport =
                _sourceCase.Items.Where(_i => _i is CaseObject && (_i as CaseObject).TypeId == "26");

            if (collDummySport.Any())
            {
                foreach (Object sport in collDummySport)
                {
                    if ((sport as CaseObject).CaseAttribute.Where(ca=>ca.TypeId == "163").FirstOrDefault() == null)
                    {
                        dummyObjects.Add(sport as CaseObject);

                        IEnumerable<Object> cr = _sourceCase.Items.Where(_i => _i is CaseObjectRelation && (_i as CaseObjectRelation).To == (sport as CaseObject).Id);

                        if (cr.Any())
                        {
                            foreach (Object collection in cr)
                            {
                                dummyRelations.Add(collection as CaseObjectRelation);
                            }
                        }
                    }
                }
            }

            // Removal starts only after both scans, so the lazy queries on _sourceCase.Items never
            // run while that collection is being changed.
            foreach (CaseObject dummy in dummyObjects)
            {
                _sourceCase.Items.Remove(dummy);
            }

            foreach (CaseObjectRelation relation in dummyRelations)
            {
                _sourceCase.Items.Remove(relation);
            }

            // True is returned only after every person has been processed and the placeholders
            // have been removed.
            return true;
        }
#endregion
    }
}
