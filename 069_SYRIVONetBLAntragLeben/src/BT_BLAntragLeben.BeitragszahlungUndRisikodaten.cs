/*
 * Converts contribution data into a payment object linked to an insured benefit, and writes each
 * insured person's risk-assessment answers into a Compass case. BeitragszahlungFactory returns a
 * list with the new Payment followed by its relation, or an empty list when the contribution is
 * not of the expected kind. ErgaenzeRisikodaten walks the insured persons and hands each question
 * complex, in a fixed order, to FuegeAntwortenInCompassSchnittstelleEin. That call shares
 * _sourceCase, _socketSearch and _idPosRequest by reference across all calls. Once every person
 * succeeds, it prunes case objects of TypeId "8" and "26" that lack a required attribute, together
 * with the relations pointing to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;



namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {

        #region BeitragszahlungFactory

        /// <summary>
        /// Returns either an empty list or exactly two items: the Payment at position 0 and the
        /// relation from _leistungId to it at position 1. Callers that add the result to a case
        /// therefore get nothing for contributions of another kind.
        /// </summary>
        private List<Object> BeitragszahlungFactory(string _leistungId, string _source, int _indexBeitragszahlung, BT_Beitrag _beitrag)
        {
            List<Object> retList = new List<Object>();

            // Multipliers that turn a single instalment into a yearly amount: four instalments for
            // quarterly payment and two for half-yearly payment.
            const int lheJahreszahlwert = 4;
            const int lhhJahreszahlwert = 2;

            Payment coBeitrag = new Payment();
            coBeitrag.TypeId = "0";
            coBeitrag.TypeIdName = "Beitragszahlung";
            // The id is built by string concatenation, not by addition. Index 3 gives "503" and
            // index 12 gives "5012". The same id is reused below as the relation target.
            coBeitrag.Id = "50" + _indexBeitragszahlung;
            coBeitrag.CaseAttribute = new List<CaseAttribute>();

            // Only a contribution whose ArtID is present and equals GesamtbeitragGemaessInkl_01
            // produces a payment. A null ArtID or any other kind falls through to the else branch
            // and returns the empty list.
            if (_beitrag.ArtID != null && (BT_STE_BeitragBasis)_beitrag.ArtID.Wert == BT_STE_BeitragBasis.GesamtbeitragGemaessInkl_01)
            {
                // With a null Zahlungsweise, neither the single nor the running contribution is
                // added. The payment then carries only the two surcharge attributes set after this
                // block.
                if (_beitrag.Zahlungsweise != null)
                {

                    // A single payment puts the whole amount into Einmalbeitrag and a zero running
                    // contribution in EUR/Monat. No duration attribute is added in this case.
                    if (_beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        coBeitrag.CaseAttribute.Add(new CaseAttribute("Einmalbeitrag", "15", _source, Convert.ToDouble(_beitrag.Betrag), "EUR", "14"));
                        coBeitrag.CaseAttribute.Add(new CaseAttribute("laufender Beitrag", "354", _source, Convert.ToDouble(0), "EUR/Monat", "3"));
                    }
                    else
                    {
                        // For every non-single payment method the single contribution is zero. The
                        // running amount depends on the payment interval.
                        coBeitrag.CaseAttribute.Add(new CaseAttribute("Einmalbeitrag", "15", _source, 0, "EUR", "14"));

                        // A monthly amount is passed on unchanged in EUR/Monat. Every other
                        // interval is converted to a yearly figure in EUR/Jahr.
                        if (_beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            coBeitrag.CaseAttribute.Add(new CaseAttribute("laufender Beitrag", "354", _source, Convert.ToDouble(_beitrag.Betrag), "EUR/Monat", "3"));
                        }
                        else if (_beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                        {
                            // A quarterly amount of 150 becomes 150 * 4 = 600 EUR/Jahr.
                            coBeitrag.CaseAttribute.Add(new CaseAttribute("laufender Beitrag", "354", _source, Convert.ToDouble(_beitrag.Betrag * lheJahreszahlwert), "EUR/Jahr", "1"));
                        }
                        else if (_beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                        {
                            // A half-yearly amount of 300 becomes 300 * 2 = 600 EUR/Jahr.
                            coBeitrag.CaseAttribute.Add(new CaseAttribute("laufender Beitrag", "354", _source, Convert.ToDouble(_beitrag.Betrag * lhhJahreszahlwert), "EUR/Jahr", "1"));
                        }
                        else if (_beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                        {
                            // A yearly amount is already in EUR/Jahr and is passed on as is. Any
                            // payment method not matched by these branches gets no
                            // running-contribution attribute at all.
                            coBeitrag.CaseAttribute.Add(new CaseAttribute("laufender Beitrag", "354", _source, Convert.ToDouble(_beitrag.Betrag), "EUR/Jahr", "1"));
                        }

                        // The payment duration in years is only written for recurring payments
                        // that have a Dauer.
                        if (_beitrag.Dauer != null)
                        {
                            coBeitrag.CaseAttribute.Add(new CaseAttribute("Beitragszahlungsdauer", "41", _source, Convert.ToDouble(_beitrag.Dauer.LaufzeitJahre), "Jahr(e)", "16"));
                        }
                    }
                }

                // Both surcharge attributes are always written as zero, both per mille and
                // percent. They are written whenever the contribution kind matches, whatever the
                // payment method.
                coBeitrag.CaseAttribute.Add(new CaseAttribute("enthaltenener Zuschlag Promille", "77", _source, 0, "%o", "9"));
                coBeitrag.CaseAttribute.Add(new CaseAttribute("enthaltenener Zuschlag Prozent", "12", _source, 0, "%", "12"));
            }
            else
            {
                return retList;
            }

            retList.Add(coBeitrag);

            // Beitragszahlung	

            CaseObjectRelation c = CaseObjectRelation.BeantragteVersicherungsleistung_hat_Beitragszahlung;
            // From and To are set on the instance returned by the static member. The relation
            // links the benefit id to the payment id built above.
            c.From = _leistungId;
            c.To = coBeitrag.Id;
            retList.Add(c);
            return retList;
        }
        #endregion


        #region ErgaenzeRisikodaten
        /// <summary>
        /// Returns true once every insured person's question complexes have been written and the
        /// case has been pruned. When a complex cannot be written, it throws if
        /// _pruefeVollstaendigkeit is set and otherwise returns false. In that case the pruning
        /// step is skipped, and answers already written for earlier complexes stay in _sourceCase.
        /// </summary>
        public bool ErgaenzeRisikodaten(ref Case _sourceCase, bool _pruefeVollstaendigkeit, bool _nurVerarbeiteteFragen, ref BT_BLCompassSocket _socketSearch, ref int _idPosRequest, bool _equot, bool _vorabanfrage)
        {
            List<BT_Person> lstPersonen = GetVersichertePersonen();

            // The loop index is one-based and serves only to read lstPersonen[index - 1]. With no
            // insured persons, the loop is skipped and only the pruning runs.
            for (int index = 1; index <= lstPersonen.Count; index++)
            {
                BT_Person person = lstPersonen[index - 1];

                BT_Risikopruefung risikopruefungPerson = null;
                // Only the first risk assessment of a person is used. Persons without one are
                // skipped without error.
                if (person.GetRisikopruefung() != null && person.GetRisikopruefung().Count > 0)
                {
                    risikopruefungPerson = person.GetRisikopruefung()[0];


                    // Fragenkomplex Beruf

                    BT_Fragenkomplex fragenkomplexBerufBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Beruf);
                    // A missing complex is simply skipped. A present complex whose answers cannot
                    // be written stops the whole method at this point, so later complexes and
                    // persons are not processed. The same pattern repeats for each complex below,
                    // in the order Beruf, Hobby, Ausland, Versicherung, Einkommen, Sonstige,
                    // Gesundheit.
                    if (fragenkomplexBerufBasis != null && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexBerufBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zum Berufsrisiko sind möglicherweise unvollständig oder nicht eindeutig.");
                        }

                        return false;
                    }

                    // Fragenkomplex Hobby

                    BT_Fragenkomplex fragenkomplexHobbByBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Hobby);
                    if (fragenkomplexHobbByBasis != null && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexHobbByBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zum Freizeitrisiko sind möglicherweise unvollständig oder nicht eindeutig.");
                        }

                        return false;
                    }

                    // Fragenkomplex Ausland

                    BT_Fragenkomplex fragenkomplexAuslandBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Ausland);
                    if (fragenkomplexAuslandBasis != null && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexAuslandBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zu Auslandsaufenthalten sind möglicherweise unvollständig oder nicht eindeutig.");
                        }

                        return false;
                    }

                    // Fragenkomplex Versicherung

                    BT_Fragenkomplex fragenkomplexVersicherungBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Versicherung);
                    if (fragenkomplexVersicherungBasis != null && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexVersicherungBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zum Gesamtversicherungsschutz sind möglicherweise unvollständig oder nicht eindeutig.");
                        }

                        return false;
                    }

                    // Fragenkomplex Einkommen

                    BT_Fragenkomplex fragenkomplexKKVersicherungBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Einkommen);
                    // Unlike the other complexes, the income complex is also skipped when its
                    // Element list is null or empty. The writer is then not called at all.
                    if (fragenkomplexKKVersicherungBasis != null && fragenkomplexKKVersicherungBasis.Element != null && fragenkomplexKKVersicherungBasis.Element.Count > 0 && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexKKVersicherungBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zum Einkommen sind möglicherweise unvollständig oder nicht eindeutig.");
                        }

                        return false;
                    }

                    // Fragenkomplex Sonstige (nur bei Vorabanfrage)

                    if (_vorabanfrage)
                    {
                        // This complex is only considered for a preliminary inquiry. It is only
                        // written when its Bezeichnung matches one of the two texts exactly, a
                        // case-sensitive comparison. With any other Bezeichnung, it is ignored
                        // without failure.
                        BT_Fragenkomplex fragenkomplexSonstigeVersicherungBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Sonstige);
                        if ((fragenkomplexSonstigeVersicherungBasis != null) && (fragenkomplexSonstigeVersicherungBasis.Bezeichnung != null))
                        {
                            if ((fragenkomplexSonstigeVersicherungBasis.Bezeichnung == "Gesundheit und Risiko") ||
                                (fragenkomplexSonstigeVersicherungBasis.Bezeichnung == "Inhaus"))
                            { 
                                 if (!FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexSonstigeVersicherungBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                                 {
                                     if (_pruefeVollstaendigkeit)
                                     {
                                        throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zu den Gesundheitsfragen sind möglicherweise unvollständig.");
                                     }
                        
                                     return false;
                                }
                            }
                        }
                    }

                    // Fragenkomplex Gesundheit
                    
                    BT_Fragenkomplex fragenkomplexGesundheitsfragenVersicherungBasis = SucheFragenkomplex(risikopruefungPerson.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Gesundheit);
                    // The health complex is handled last for each person, after the optional
                    // complex above.
                    if (fragenkomplexGesundheitsfragenVersicherungBasis != null && !FuegeAntwortenInCompassSchnittstelleEin(fragenkomplexGesundheitsfragenVersicherungBasis.Element, ref _sourceCase, _nurVerarbeiteteFragen, ref _socketSearch, ref _idPosRequest, _equot))
                    {
                        if (_pruefeVollstaendigkeit)
                        {
                            throw new Exception("Es ist keine Risikoprüfung möglich. Die Angaben zu den Gesundheitsfragen sind möglicherweise unvollständig.");
                        }

                        return false;
                    }
                }
            }

            // Erkrankungs- und Sportobjekte ohne Leitsymptom werden samt ihren Relationen entfernt.

            List<CaseObject> lstCaseObjRemove = new List<CaseObject>();
            // Objects and relations are first collected and only removed after all queries have
            // run. This way _sourceCase.Items is not changed while the LINQ queries over it are
            // still being enumerated.
            List<CaseObjectRelation> lstCaseObjRelRemove = new List<CaseObjectRelation>();
            var kragenkomplexKrankheit = from _i in _sourceCase.Items
                                         where _i is CaseObject && (_i as CaseObject).TypeId == "8"
                                         select _i;
            if (kragenkomplexKrankheit.Any())
            {
                foreach (var _o in kragenkomplexKrankheit)
                {
                    CaseObject erkrankungobj = _o as CaseObject;
                    if (erkrankungobj != null)
                    {
                        // An object is kept when at least one of its attributes has TypeId "115".
                        // Only the first match is looked up, so duplicates make no difference.
                        var leitsymptom = erkrankungobj.CaseAttribute.Where(_ca => _ca.TypeId == "115").FirstOrDefault();
                        if (leitsymptom == null)
                        {
                            // Only relations whose To equals the removed object's id are
                            // collected. Relations that have this object as From stay in the case.
                            lstCaseObjRemove.Add(_o as  CaseObject );
                            var lstCaseObjRel = from _i in _sourceCase.Items
                                                where _i is CaseObjectRelation && (_i as CaseObjectRelation).To == erkrankungobj.Id
                                                select _i;
                            if (lstCaseObjRel.Any())
                            {
                                foreach (var _rel in lstCaseObjRel)
                                {
                                    lstCaseObjRelRemove.Add(_rel as CaseObjectRelation);
                                }
                            }
                        }
                    }
                }
            }

            var kragenkomplexSport = from _i in _sourceCase.Items
                                     where _i is CaseObject && (_i as CaseObject).TypeId == "26"
                                     select _i;
            if (kragenkomplexSport.Any())
            {
                foreach (var _o in kragenkomplexSport)
                {
                    CaseObject sportobj = _o as CaseObject;
                    if (sportobj != null)
                    {
                        // The same rule applies to TypeId "26" objects, with attribute TypeId
                        // "163" deciding whether the object is kept.
                        var leitsymptom = sportobj.CaseAttribute.Where(_ca => _ca.TypeId == "163").FirstOrDefault();
                        if (leitsymptom == null)
                        {
                            lstCaseObjRemove.Add(_o as CaseObject);
                            var lstCaseObjRel = from _i in _sourceCase.Items
                                                where _i is CaseObjectRelation && (_i as CaseObjectRelation).To == sportobj.Id
                                                select _i;
                            if (lstCaseObjRel.Any())
                            {
                                foreach (var _rel in lstCaseObjRel)
                                {
                                    lstCaseObjRelRemove.Add(_rel as CaseObjectRelation);
                                }
                            }
                        }
                    }
                }
            }

            // Objects are removed before their relations. Each entry collected above is removed
            // once, by reference.
            foreach (var _co in lstCaseObjRemove)
            {
                _sourceCase.Items.Remove(_co);
            }

            foreach (var _rel in lstCaseObjRelRemove)
            {
                _sourceCase.Items.Remove(_rel);
            }

            // Reaching this point means no complex failed for any person, and the case has been
            // pruned.
            return true;
        }

        #endregion
    }
}
