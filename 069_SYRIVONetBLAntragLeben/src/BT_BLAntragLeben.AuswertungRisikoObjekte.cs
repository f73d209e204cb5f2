/*
 * Converts the risk-assessment Result, whose Items hold CaseRisk, RiskCaseObjectRelation, Benefit
 * and CaseObject objects linked by Id, into entries of a BT_Pruefergebnis. The entries are
 * surcharge conditions, clauses, forms, doctor's-report requests, queries and referrals, each
 * tagged with product and insured person where these can be resolved. AuswertungRisikoObjekte
 * handles top-level risks of five type codes. For each, it resolves the product through relation,
 * benefit and tariff name, then evaluates the case results of the risks whose Id extends the
 * parent's Id, branching on ResultTypeId. The entry list is changed in place, so later results
 * merge into, or are suppressed by, entries already present. Every risk is also written to a text
 * trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable

    {

        /// <summary>
        /// _risikoObjekte serves twice: as the top-level risks walked here and as the pool searched
        /// for sub-risks and suppression links. _pruefergebnis is extended in place and its ArtID
        /// may be overwritten; _text is only appended to. _nurFormulare true stops result type 18
        /// from becoming a surcharge and disables both the clause path and the type-12 path.
        /// _vorabanfrage changes how a 'BU-Option' tariff name is read and whether certain
        /// referrals are raised. _caseObjekte is scanned for classification keys.
        /// </summary>
        private void AuswertungRisikoObjekte(bool _nurFormulare, IEnumerable<object> _risikoObjekte, Result _result, ref BT_Pruefergebnis _pruefergebnis, ref String _text, Boolean _vorabanfrage, IEnumerable<object> _caseObjekte)
        {
            // Declared outside the loop but recreated for each qualifying top-level risk. It works
            // as a template: its ProduktID and BetroffenePerson are copied into every entry built
            // for that risk's sub-risks, and it is itself added to the list only in the type-36
            // handling further down.
            BT_DetailPruefergebnis detailPruefergebnis = null;
            // Risks are handled in list order, and entries merge with whatever earlier risks
            // already added, so reordering _risikoObjekte can change merged reasons and which of
            // two similar entries survives.
            foreach (object objRisikoobjekt in _risikoObjekte)
            {
                // The element is used as a CaseRisk without a type check, so the list is expected
                // to hold CaseRisk objects only; the sub-risk search further down does check the
                // type.
                CaseRisk caseRisk = objRisikoobjekt as CaseRisk;
                // The risk type name is written to the trace before the type filter, so _text
                // lists every risk, including those that produce no entries at all.
                _text += caseRisk.RiskTypeIdName + "->";
                    // Only these five type codes get product resolution, sub-risk evaluation and
                    // entries; code 36 additionally sets the tariff verdict further down. Any
                    // other risk reaches only the trace section at the end of the loop.
                    if (caseRisk.RiskTypeId == "36" || caseRisk.RiskTypeId == "22" || caseRisk.RiskTypeId == "23" || caseRisk.RiskTypeId == "25" || caseRisk.RiskTypeId == "12")
                {
                    // A fresh template per qualifying risk. If no product or person is found
                    // below, ProduktID and BetroffenePerson stay null, and the derived entries
                    // carry no product and an empty person object.
                    detailPruefergebnis = new BT_DetailPruefergebnis();
                    // Hier wird das Produkt ermittelt über welches die Entscheidung getroffen wurde: RiksCaseRelation -> Benefit -> CaseAttr: Tarif-Name -> StringValue

                    object oProduktRelation = _result.Items.OfType<RiskCaseObjectRelation>().Where(_r => _r.From == caseRisk.Id).FirstOrDefault();
                    // Only the first relation starting at this risk is tried for the benefit. When
                    // it points at something other than a Benefit, the product stays unresolved,
                    // except for type 25, which searches further.
                    if (oProduktRelation != null)
                    {
                        // Relations link by Id: From holds the risk Id, To the target's Id.
                        // Searching the Benefit items for that To value finds the benefit the
                        // decision was made for.
                        object oBenefit = _result.Items.OfType<Benefit>().Where(_r => _r.Id == (oProduktRelation as RiskCaseObjectRelation).To).FirstOrDefault();
                        // evtl mehrere Relations möglich, also alle durchsehen nach relevanten Benefit
                        if (oBenefit == null && caseRisk.RiskTypeId == "25")
                        {
                            // For type 25, each relation from this risk is tried in turn until one
                            // points to a Benefit. The first hit wins, so the order of relations
                            // in _result.Items decides which product is used.
                            foreach (object oProduktRelationXX in _result.Items.OfType<RiskCaseObjectRelation>().Where(_r => _r.From == caseRisk.Id))
                            {
                                oBenefit = _result.Items.OfType<Benefit>().Where(_r => _r.Id == (oProduktRelationXX as RiskCaseObjectRelation).To).FirstOrDefault();
                                if (oBenefit != null) break;
                            }
                        }
                        if (oBenefit != null)
                        {
                            // The product name comes from the benefit's attribute whose TypeIdName
                            // is 'Tarif-Name'. Only its first value is read, and only when that
                            // value is a StringValue; otherwise ProduktID stays null.
                            CaseAttribute caProduktBez = (oBenefit as Benefit).CaseAttribute.Where(_c => _c.TypeIdName == "Tarif-Name").FirstOrDefault();
                            if (caProduktBez != null && caProduktBez.CaseAttributeValue.Count > 0)
                            {
                                object produktBezValue = caProduktBez.CaseAttributeValue[0].Item;
                                if (produktBezValue is StringValue)
                                {
                                    StringValue bezeichnung = produktBezValue as StringValue;
                                    if (bezeichnung != null)
                                    {
                                        // The raw tariff text, e.g. 'BU-Option XYZ' or 'ABC*2', is
                                        // normalised and then matched in a fixed order. The order
                                        // is: life elementary products, the special name NES_BUZ,
                                        // the pre-inquiry BUZPlus name, then health elementary
                                        // products. The first match decides ProduktID.
                                        String produktTarifText = bezeichnung.Value;
                                        // Option entfernen
                                        if (produktTarifText.Contains("BU-Option "))
                                        {
                                            // Outside a pre-inquiry, the first ten characters are
                                            // removed; that is the length of 'BU-Option ', so
                                            // 'BU-Option XYZ' becomes 'XYZ'. In a pre-inquiry the
                                            // whole name is replaced by the BUZPlus enum name,
                                            // which is matched further down.
                                            produktTarifText = !_vorabanfrage ? produktTarifText.Remove(0, 10) : BT_LebenBasis.BT_EnumProdukteVorabanfrage.BUZPlus.ToString();
                                        }
                                        // A match by Bezeichnung among the life elementary
                                        // products takes ProduktID straight from the normalised
                                        // tariff text.
                                        if (base.TAA.GetLebenElementarProdukte()
                                                .Where(_e => _e.Bezeichnung == produktTarifText)
                                                .FirstOrDefault() != null)
                                        {
                                            detailPruefergebnis.ProduktID = produktTarifText;
                                            // Everything from the first '*' on is cut off, so
                                            // 'ABC*2' becomes ProduktID 'ABC'. The same trim is
                                            // applied in the NES_BUZ and health branches.
                                            if (detailPruefergebnis.ProduktID.Contains("*"))
                                            {
                                                detailPruefergebnis.ProduktID = detailPruefergebnis.ProduktID.Substring(0, detailPruefergebnis.ProduktID.IndexOf("*"));
                                            }
                                        }
                                        else if (produktTarifText == "NES_BUZ")
                                        {
                                            // The tariff name NES_BUZ is not matched by name. The
                                            // first elementary product of type
                                            // BT_SchwereErkrankungAbsicherung is used instead, and
                                            // its own Bezeichnung becomes the ProduktID.
                                            BT_Elementarprodukt elementarprodukt = base.TAA.GetLebenElementarProdukte()
                                                .Where(_e => _e is BT_SchwereErkrankungAbsicherung)
                                                .FirstOrDefault();
                                            // Without such a product, ProduktID stays null for
                                            // this risk and its entries carry no product.
                                            if (elementarprodukt != null)
                                            {
                                                detailPruefergebnis.ProduktID = elementarprodukt.Bezeichnung;
                                                if (detailPruefergebnis.ProduktID.Contains("*"))
                                                {
                                                    detailPruefergebnis.ProduktID = detailPruefergebnis.ProduktID.Substring(0, detailPruefergebnis.ProduktID.IndexOf("*"));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The BUZPlus name set above becomes the product only
                                            // when the check itself is of type Voranfrage.
                                            // Otherwise the text falls through to the health
                                            // product lookup.
                                            if (produktTarifText == BT_LebenBasis.BT_EnumProdukteVorabanfrage.BUZPlus.ToString() && _pruefergebnis.ArtRisikopruefung == BT_ST_ArtRisikopruefung.Voranfrage)
                                            {
                                               detailPruefergebnis.ProduktID = produktTarifText;
                                            }
                                        else if (base.TAA.GetKrankenElementarProdukte()
                                                .Where(_e => _e.Bezeichnung == produktTarifText || _e.TarifID == produktTarifText)
                                                .FirstOrDefault() != null)
                                            {
                                                // Health products match on Bezeichnung or TarifID.
                                                // If neither matches, ProduktID stays null.
                                                detailPruefergebnis.ProduktID = produktTarifText;
                                                if (detailPruefergebnis.ProduktID.Contains("*"))
                                                {
                                                    detailPruefergebnis.ProduktID = detailPruefergebnis.ProduktID.Substring(0, detailPruefergebnis.ProduktID.IndexOf("*"));
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // Collects the sub-risks: every CaseRisk whose Id is longer than this risk's
                    // Id and begins with it. With Id 'A1', the ids 'A1.1' and 'A12' both qualify,
                    // while 'A1' itself does not.
                    List<CaseRisk> unterrisiken = new List<CaseRisk>();
                    foreach (object o in _risikoObjekte)
                    {
                        if (o is CaseRisk)
                        {
                            String id = (o as CaseRisk).Id;
                            // The length test keeps the risk itself out, since an equal Id is not
                            // longer. It also keeps Substring from being called with a length
                            // beyond a shorter Id.
                            if (id.Length > caseRisk.Id.Length)
                            {
                                id = id.Substring(0, caseRisk.Id.Length);
                                if (id == caseRisk.Id)
                                {
                                    // Sub-risks keep their list order here; the sorting happens
                                    // when they are processed.
                                    unterrisiken.Add(o as CaseRisk);
                                }
                            }
                        }
                    }
                    // Sub-risks are processed in ascending string order of ResultLevelId, so '10'
                    // would sort before '2'. The order matters: merged reasons keep the earlier
                    // text first, and the existing-entry checks let the first occurrence win.
                    // Without sub-risks, the template gets no person and only the type-36 part
                    // uses it.
                    if (unterrisiken.Any())
                    {
                        // ResultLevel aufsteigend nach Rot, Gelb, Grün
                        foreach (CaseRisk zug in unterrisiken.OrderBy(zug => zug.ResultLevelId))
                        {
                            // A sub-risk without case results is skipped entirely, including the
                            // person lookup, so the template keeps the person found for an earlier
                            // sibling, if any.
                            if (zug.CaseResult.Count > 0)
                            {
                                // Caseobjekt finden
                                // das zweite Element muss die CaseObjektId des CaseObjektes sein, wessen Risiko es ist
                                // Basis-CaseResult
                                IEnumerable<object> oCaseRisikoObjectRelations = _result.Items.Where(_r => _r is RiskCaseObjectRelation && (_r as RiskCaseObjectRelation).From == zug.Id);
                                // Relations from this sub-risk are tried one by one until one
                                // points to a CaseObject of TypeId '27'; that object identifies
                                // whose risk this is. Without such a relation no person is set for
                                // this sub-risk.
                                if (oCaseRisikoObjectRelations.Any())
                                {
                                    CaseObject caseObject = null;
                                    // ElementAt re-enumerates the lazy query for each index. The
                                    // loop condition stops as soon as caseObject is found, so the
                                    // first matching relation in item order wins.
                                    for (int i = 0; i < oCaseRisikoObjectRelations.Count() && caseObject == null; i++)
                                    {
                                        object relation = oCaseRisikoObjectRelations.ElementAt(i);
                                        object oCaseObj = _result.Items.Where(_r => _r is CaseObject && (_r as CaseObject).Id == (relation as RiskCaseObjectRelation).To).FirstOrDefault();
                                        if (oCaseObj != null)
                                        {
                                            if ((oCaseObj as CaseObject).TypeId == "27")
                                            {
                                                caseObject = oCaseObj as CaseObject;
                                            }
                                        }
                                    }
                                    // The person is set on the shared template, so it stays for
                                    // following sub-risks of the same parent even if those have no
                                    // person relation of their own.
                                    if (caseObject != null)
                                    {
                                        // die Person finden wessen Risiko es ist, dann die entsprechenden Bedingungen anlegen
                                        detailPruefergebnis.BetroffenePerson = new BT_BetroffenePerson();
                                        // The person reference is the attribute with TypeId '307';
                                        // its first value is read as a StringValue.
                                        CaseAttribute caseAttributePersonId = (caseObject.CaseAttribute.Where(_c => _c.TypeId == "307").FirstOrDefault());
                                        if (caseAttributePersonId != null)
                                        {
                                            // An insured person matches when their PartnerID
                                            // contains that string, not only when it equals it.
                                            // The first match in the order returned by
                                            // GetVersichertePersonen is used.
                                            BT_Person versichertePerson = (from _p in GetVersichertePersonen()
                                                                           where _p.PartnerID.Contains((caseAttributePersonId.CaseAttributeValue[0].Item as StringValue).Value)
                                                                           select _p).FirstOrDefault();
                                            // Only a found partner sets PartnerID; otherwise the
                                            // person object created above stays without one, and
                                            // entries copy that empty PartnerID.
                                            if (versichertePerson != null) detailPruefergebnis.BetroffenePerson.PartnerID = versichertePerson.PartnerID;

                                        }
                                    }
                                }
                                    // Each case result is handled on its own; the entries already
                                    // in _pruefergebnis are the only memory between results, risks
                                    // and calls. A result suppressed by a related result, with
                                    // SuppressedByType RelatedId and a SuppressedById, is skipped.
                                    // Result types 35, 18 and 46 are the exception and are
                                    // evaluated even when suppressed.
                                    foreach (CaseResult caseResult in zug.CaseResult)
                                {
                                    // wir nehmen unterdrückte Ergebnisse nicht mit. Ist eine Kollision mit einer anderen Entscheidung (zB Gesperrt)
                                    if (
                                        caseResult.SuppressedByType == CaseResultSuppressedByType.RelatedId
                                        && caseResult.SuppressedById != null
                                        && caseResult.ResultTypeId != "35" && caseResult.ResultTypeId != "18" && caseResult.ResultTypeId != "46"
                                        )
                                    {
                                    }
                                    else
                                    {
                                        // By operator precedence this reads: the product is
                                        // neither TG6 nor TS6, or the reason category derived from
                                        // the sub-risk type is Gesundheit or Beruf. So for TG6 and
                                        // TS6, only health and occupation risks go on; every other
                                        // case result of theirs is dropped without any entry, not
                                        // even the unknown-result referral.
                                        if (detailPruefergebnis.ProduktID != "TG6" && detailPruefergebnis.ProduktID != "TS6" || (ErmittleArtIDGrund(zug.RiskTypeId) == BT_EnumFragenkomplexArtBasis.Gesundheit || ErmittleArtIDGrund(zug.RiskTypeId) == BT_EnumFragenkomplexArtBasis.Beruf))
                                        {
                                            //2 = korrigierter Antrag, 18 = AnnahmeMitKlausel
                                            if (((!_nurFormulare && (caseResult.ResultTypeId == "18")) || caseResult.ResultTypeId == "35" || caseResult.ResultTypeId == "2"))
                                            {
                                                // Reached for result type 35 or 2, and for 18 only
                                                // when _nurFormulare is false. A new surcharge
                                                // condition starts with category Zuschlag and ArtID
                                                // RisikoZuAbschlag. The reason category comes from
                                                // the sub-risk type via ErmittleArtIDGrund.
                                                BT_Kondition kondition = new BT_Kondition();
                                                kondition.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                                kondition.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                                kondition.ArtIDGrund = ErmittleArtIDGrund(zug.RiskTypeId);
                                                // Type '2' gets the Hobby reason category and skips
                                                // the reason-text switch. Its Grund therefore stays
                                                // null unless it is filled from suppressed risks
                                                // further down.
                                                if (zug.RiskTypeId == "2")
                                                {
                                                    kondition.ArtIDGrund = BT_EnumFragenkomplexArtBasis.Hobby;
                                                }
                                                else if (zug.RiskText != null)
                                                {
                                                    // The switch runs only when the sub-risk has text.
                                                    // Types not listed keep Grund null, which later
                                                    // sends the entry into the search for a reason among
                                                    // suppressed risks.
                                                    switch (zug.RiskTypeId
                                                    )
                                                    {
                                                        case "0":      //Vorerkrankung Relais
                                                        case "6":       // Besondere Gefahren
                                                        case "4":       // Sport
                                                        case "15":      // Auslandsreisen bipAntrag
                                                        case "20":      // "Gesundheit - Wo ist der Arzt"
                                                        case "25":      // "Gesundheit - Suspekter Befund"
                                                        case "27":      // "Gesundheit - Vorhandene Weitere Beitragsvariante (BU) hat Vorerkrankung" bipAntrag ZGUTIL
                                                        case "40":      // Krankschreibpraxiscodes bipAntrag  XUGR
                                                        case "45":      // Mutter/Vater minderjährig bipAntrag
                                                        case "46":      // Relation minderjährig bipAntrag
                                                        case "48":      // Prüfung auf Dauergrund
                                                        case "49":      // "Aufnahme SB-Fortführung"
                                                        case "53":      // Vorherige Ablehnungen ARGEBU, ARGE SBE
                                                        case "54":      // Vorhandene Weitere Sozialversicherung
                                                            // For these types the reason is the risk text with
                                                            // 'Erkrankung ' and 'Sport ' removed, e.g. 'Sport
                                                            // Tauchen' becomes 'Tauchen'. Replace removes them
                                                            // anywhere in the text, not only at the start.
                                                            kondition.Grund = zug.RiskText;
                                                            kondition.Grund = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                            break;
                                                        case "32":      // Beruf
                                                        case "50":      // "Nichtannahme Vorgang Relais", Achtung Konstante aus XmlInterne ist falsch
                                                        case "51":      // "Ablehnung Vorgang Relais"
                                                        case "55":      // "Gesundheit/Beruf - Antragstellung nach Nachfrage ungenügend beantwortet" bipAntrag ZGESAEND
                                                        case "56":      //  "Gesundheit - Unstimmigkeiten bei Erkrankungsraten" bipAntrag ZGESRAET
                                                            // These types do not start a separate surcharge. The
                                                            // first existing entry whose condition is a
                                                            // RisikoZuAbschlag or BUZZuschlagAntragsfragen, for
                                                            // any product or person, is taken out of the list.
                                                            // Its condition object replaces the new one and is
                                                            // later re-added under this sub-risk's product and
                                                            // person if the duplicate checks allow.
                                                            BT_DetailPruefergebnis vorhandenerRisikoZuschlag = _pruefergebnis.DetailPruefergebnis.Where(_pe => _pe.Kondition != null && (_pe.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag || _pe.Kondition.ArtID == BT_EnumKonditionErweitert.BUZZuschlagAntragsfragen)).FirstOrDefault();
                                                            if (vorhandenerRisikoZuschlag != null)
                                                            {
                                                                _pruefergebnis.DetailPruefergebnis.Remove(vorhandenerRisikoZuschlag);
                                                                // Reusing the removed entry's condition means its
                                                                // KategorieID, ArtID, reason category and value
                                                                // replace the ones set for this sub-risk above.
                                                                kondition = vorhandenerRisikoZuschlag.Kondition;
                                                            }
                                                            // The stripped text is appended with ' / ' unless it
                                                            // is already contained. Example: existing Grund
                                                            // 'Dachdecker' and RiskText 'Erkrankung Asthma' give
                                                            // 'Dachdecker / Asthma'; a second 'Asthma' adds
                                                            // nothing. An empty existing Grund takes the text
                                                            // without separator.
                                                            if (kondition.Grund != null && !kondition.Grund.Contains(zug.RiskText.Replace("Erkrankung ", "").Replace("Sport ", "")))
                                                            {
                                                                if (kondition.Grund.Length > 0)
                                                                    kondition.Grund += " / ";
                                                                kondition.Grund += zug.RiskText.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                            }
                                                            else if (kondition.Grund == null)
                                                            {
                                                                // With no reused condition, or one without reason,
                                                                // the stripped text becomes the reason, as in the
                                                                // first group.
                                                                kondition.Grund = zug.RiskText;
                                                                kondition.Grund = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                            }
                                                            break;
                                                        // Same prefix stripping as the first group, kept as
                                                        // its own case; like that group, these types do not
                                                        // merge with existing surcharges.
                                                        case "8":       // "Reisetätigkeit"
                                                        case "14":      // Extremsport ARGEANT
                                                        case "35":      // BK/KFB/ZK_DEUTSCH ARGE
                                                            kondition.Grund = zug.RiskText; // Hier ist schon der gekürzte Text angehängt
                                                            kondition.Grund = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                            break;
                                                        // Type 43 keeps the raw risk text without prefix
                                                        // stripping. It switches the condition to
                                                        // BerufsZuschlagAbschlag, which keeps it apart from
                                                        // RisikoZuAbschlag entries in the exact-duplicate
                                                        // check below.
                                                        case "43":      // Prüfung auf Berufsfestgrenze
                                                            kondition.Grund = zug.RiskText;
                                                            kondition.ArtID = BT_EnumKonditionErweitert.BerufsZuschlagAbschlag;
                                                            break;
                                                    }
                                                }

                                                // For a risk text containing 'Erkrankung', the
                                                // classification key comes from the case objects of
                                                // TypeId '8'. The first such object with an
                                                // attribute holding a DBRefValue supplies that
                                                // DBRefValue's Key. The search does not depend on
                                                // the sub-risk, so within one call every
                                                // disease-related entry gets the same key. The
                                                // lookup is repeated for clauses, forms, referrals
                                                // and doctor's reports.
                                                if (zug.RiskText != null && zug.RiskText.Contains("Erkrankung"))
                                                {
                                                    // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                    // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                    // KlassifizierungGrund wiederholt den Text
                                                    IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                    if (rels.Any())
                                                    {
                                                        foreach (object o in rels)
                                                        {
                                                            // An attribute qualifies if any of its values is a
                                                            // DBRefValue; that first DBRefValue, not necessarily
                                                            // the first value, provides the key.
                                                            CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                            if (caseAttributeRisikoGrund != null)
                                                            {
                                                                CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                {
                                                                    return _cav.Item is DBRefValue;
                                                                }).FirstOrDefault();
                                                                if (caseAttributeValue != null)
                                                                {
                                                                    DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                    kondition.KlassifizierungGrund = dbRef.Key;
                                                                    // The break ends the search after the first key
                                                                    // found, so later TypeId '8' objects are not read.
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Type '2' and any type with text reach the value
                                                // extraction and entry creation; 25, 9 and 13 reach
                                                // it even without text. Other types without text
                                                // produce no surcharge entry at all.
                                                if (zug.RiskTypeId == "2" || zug.RiskTypeId == "25" || zug.RiskTypeId == "9" || zug.RiskTypeId == "13" || zug.RiskText != null)
                                                {
                                                    //Hier im BT_Pruefergebnis wird der Wert wenn er vorgegeben wird überschrieben
                                                    IEnumerable<object> resultItems = caseResult.Items.Where(_i => _i is CaseResultAttribute);
                                                    if (resultItems != null)
                                                    {
                                                        // A condition without a value, or with zero, takes
                                                        // the surcharge from the first CaseResultAttribute
                                                        // whose value is a SingleValue and whose type name
                                                        // contains 'Zuschlag'. The number is parsed with
                                                        // en-US culture, so '12.5' gives 12.5 whatever the
                                                        // server locale. Unit '12' maps to Prozent_10; any
                                                        // other unit maps to the currency unit.
                                                        if (kondition.Wert == null || kondition.Wert == 0)
                                                        {
                                                            SingleValue sv = (resultItems.Where(_z => ((_z as CaseResultAttribute).AttributeValue.Item is SingleValue) && (_z as CaseResultAttribute).ResultAttributeTypeIdName.Contains("Zuschlag")).FirstOrDefault() as CaseResultAttribute).AttributeValue.Item as SingleValue;
                                                            if (sv != null)
                                                            {
                                                                kondition.Wert = Convert.ToDecimal(sv.Value, new System.Globalization.CultureInfo("en-US"));
                                                                if (sv.Unit == "12")
                                                                {
                                                                    kondition.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                                                }
                                                                else
                                                                {
                                                                    kondition.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // wenn bereits ein Wert vorhanden ist darf der nur höher sein als der vom CompassResultset gelieferte Wert
                                                            SingleValue sv = (resultItems.Where(_z => ((_z as CaseResultAttribute).AttributeValue.Item is SingleValue) && (_z as CaseResultAttribute).ResultAttributeTypeIdName.Contains("Zuschlag")).FirstOrDefault() as CaseResultAttribute).AttributeValue.Item as SingleValue;
                                                            if (sv != null)
                                                            {
                                                                // A condition reused from an earlier surcharge
                                                                // already has a value, and the larger one wins.
                                                                // Existing 25 and delivered 15 keep 25; delivered 40
                                                                // replaces it with 40.
                                                                kondition.Wert = Math.Max(kondition.Wert.Value, Convert.ToDecimal(sv.Value, new System.Globalization.CultureInfo("en-US")));
                                                                if (sv.Unit == "12")
                                                                {
                                                                    kondition.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                                                }
                                                                else
                                                                {
                                                                    kondition.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The entry copies product and person from the
                                                    // template. Even without a known person it gets a
                                                    // person object, so the PartnerID comparisons below
                                                    // can read it on this side.
                                                    BT_DetailPruefergebnis detailKondition = new BT_DetailPruefergebnis();
                                                    detailKondition.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        // EntsprechendePerson is set only when the template
                                                        // has a person object, and then carries the same
                                                        // PartnerID as the entry.
                                                        detailKondition.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        kondition.EntsprechendePerson = new BT_EntsprechendePerson();
                                                        kondition.EntsprechendePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailKondition.ProduktID = detailPruefergebnis.ProduktID;
                                                    }
                                                    detailKondition.Kondition = kondition;

                                                    // Exact duplicate check on reason, reason category,
                                                    // ArtID, PartnerID and product; an identical
                                                    // surcharge is not added again. Otherwise a clone is
                                                    // prepared as a possible second, base entry, and
                                                    // both are checked once more below with a looser
                                                    // rule.
                                                    if (!_pruefergebnis.DetailPruefergebnis.Where(_p => ((_p.Kondition != null) && _p.Kondition.Grund == detailKondition.Kondition.Grund && _p.Kondition.ArtIDGrund == detailKondition.Kondition.ArtIDGrund && _p.Kondition.ArtID == detailKondition.Kondition.ArtID && (_p.BetroffenePerson.PartnerID == detailKondition.BetroffenePerson.PartnerID) && _p.ProduktID == detailKondition.ProduktID)).Any())
                                                    {
                                                        // genau gleicher Vorgang bereits vorhanden? 
                                                        // Metastasen in der Lunge und Lungenerkrankung
                                                        // Beides gibt die MMB an
                                                        // 1. vorhandenen grundlosen RisikoZuschlag suchen:

                                                        BT_DetailPruefergebnis basisDetail = detailKondition.Clone() as BT_DetailPruefergebnis;
                                                        // 2. Grund ermitteln
                                                        if (detailKondition.Kondition.Grund == null || detailKondition.Kondition.Grund == "")
                                                        {
                                                            // im caserisiko den RiskText benutzen
                                                            // die untergeordneten Risiken beachten ( "AntikoagulantienTest")

                                                            // Risiken mit CaseResult, SuppressedByType == 0 (RelatedId) und SuppressById == CaseResult.Id
                                                            IEnumerable<object> nextRiskObjekts = _risikoObjekte.Where(_r => _r is CaseRisk && (_r as CaseRisk).CaseResult.Where(_cr => _cr.SuppressedById != null && _cr.SuppressedByType == CaseResultSuppressedByType.RelatedId && _cr.SuppressedById == caseResult.Id).Any());
                                                            // Without its own reason, the reason is taken from
                                                            // the risks whose case results point to this case
                                                            // result through SuppressedById with type RelatedId.
                                                            if (nextRiskObjekts.Any())
                                                            {
                                                                foreach (object o in nextRiskObjekts)
                                                                {
                                                                    // Fallunterscheidung - nur bestimmte risikotypen sind wirklich geeignet
                                                                    if (o != null)
                                                                    {
                                                                        CaseRisk cr = o as CaseRisk;
                                                                        // Types 32, 43 and 0 fill the separate base entry.
                                                                        // The clone takes that risk's text, its ArtID
                                                                        // (BerufsZuschlagAbschlag for 43, otherwise
                                                                        // RisikoZuAbschlag) and its reason category. The
                                                                        // main entry keeps no reason, so only the base entry
                                                                        // survives unless another suppressed risk supplies
                                                                        // text.
                                                                        if (cr.RiskTypeId == "32" || cr.RiskTypeId == "43" || cr.RiskTypeId == "0" )      // Risikotyp VerletzungsGefahren, Unterrisiko von Beruf
                                                                        {
                                                                            basisDetail.Kondition.Grund = cr.RiskText;
                                                                            if (cr.RiskTypeId == "43")
                                                                            {
                                                                                basisDetail.Kondition.ArtID = BT_EnumKonditionErweitert.BerufsZuschlagAbschlag;
                                                                            }
                                                                            else
                                                                            {
                                                                                basisDetail.Kondition.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                                                            }
                                                                            basisDetail.Kondition.ArtIDGrund = ErmittleArtIDGrund(cr.RiskTypeId);
                                                                            // hier noch den Wert auflösen
                                                                            IEnumerable<object> results = cr.CaseResult[0].Items.Where(_i => _i is CaseResultAttribute);
                                                                            // The base surcharge is read from the suppressed
                                                                            // risk's first case result, using the same
                                                                            // 'Zuschlag' rule. When found, it is subtracted from
                                                                            // the main entry: main 50 and base 20 leave main 30
                                                                            // and base 20. Without such a value, the base entry
                                                                            // is added at once with the cloned value.
                                                                            if (results != null)
                                                                            {
                                                                                object sv = (results.Where(_z => ((_z as CaseResultAttribute).AttributeValue.Item is SingleValue && (_z as CaseResultAttribute).ResultAttributeTypeIdName.Contains("Zuschlag"))).FirstOrDefault());
                                                                                if (sv != null)
                                                                                {
                                                                                    SingleValue sv2 = (sv as CaseResultAttribute).AttributeValue.Item as SingleValue;
                                                                                    if (sv2 != null)
                                                                                    {
                                                                                        basisDetail.Kondition.Wert = Convert.ToDecimal(sv2.Value, new System.Globalization.CultureInfo("en-US"));
                                                                                        // Wert is nullable, so if the main value was null
                                                                                        // the difference stays null.
                                                                                        detailKondition.Kondition.Wert = detailKondition.Kondition.Wert - basisDetail.Kondition.Wert;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // und das Detail hier wird auch eingefügt
                                                                                    _pruefergebnis.DetailPruefergebnis.Add(basisDetail);
                                                                                }
                                                                            }
                                                                        }
                                                                        else {
                                                                            // Other suppressed risks append their text to the
                                                                            // main reason, separated by ', ', and set the reason
                                                                            // category. Two such risks give e.g. 'Asthma,
                                                                            // Allergie' with the category of the last one that
                                                                            // had text.
                                                                            if (!String.IsNullOrEmpty(detailKondition.Kondition.Grund))
                                                                                detailKondition.Kondition.Grund += ", ";
                                                                            if (!String.IsNullOrEmpty(cr.RiskText))
                                                                            {
                                                                                detailKondition.Kondition.Grund += cr.RiskText;
                                                                                detailKondition.Kondition.ArtIDGrund = ErmittleArtIDGrund(cr.RiskTypeId);
                                                                            }
                                                                            else
                                                                            {
                                                                                // Im CaseRisk ist der Text nicht vorhanden - hier wird versucht über nächste Ebene nach dem RiskText zu suchen
                                                                                object oRiskBeruf = _risikoObjekte.Where(_r => _r is CaseRisk && (_r as CaseRisk).CaseResult.Where(_cr => _cr.SuppressedById != null && _cr.SuppressedByType == CaseResultSuppressedByType.RelatedId && _cr.SuppressedById == cr.CaseResult[0].Id).Any()).FirstOrDefault();
                                                                                // A suppressed risk without text is looked through
                                                                                // one level further. The first risk suppressed by
                                                                                // its first case result supplies text and category.
                                                                                if (oRiskBeruf != null)
                                                                                {
                                                                                    detailKondition.Kondition.Grund += (oRiskBeruf as CaseRisk).RiskText;
                                                                                    detailKondition.Kondition.ArtIDGrund = ErmittleArtIDGrund((oRiskBeruf as CaseRisk).RiskTypeId);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                            }
                                                        }
                                                        // The main entry is added only with a reason, and
                                                        // only when no entry for the same person and product
                                                        // has a reason that contains it or is contained in
                                                        // it. So 'Asthma' and 'Asthma bronchiale' count as
                                                        // the same, which catches a reason reported twice
                                                        // under different risk types.
                                                        if (!String.IsNullOrEmpty(detailKondition.Kondition.Grund) && !_pruefergebnis.DetailPruefergebnis.Where(_p => _p.Kondition != null && (_p.Kondition.Grund.Contains(detailKondition.Kondition.Grund) || detailKondition.Kondition.Grund.Contains(_p.Kondition.Grund)) && _p.BetroffenePerson.PartnerID == detailKondition.BetroffenePerson.PartnerID && _p.ProduktID == detailKondition.ProduktID).Any())
                                                        {
                                                            _pruefergebnis.DetailPruefergebnis.Add(detailKondition);
                                                        }
                                                        // Same containment check for the base entry. A base
                                                        // clone still carrying the main reason matches the
                                                        // main entry just added and is dropped. A base entry
                                                        // already added above matches itself, so it is not
                                                        // added twice.
                                                        if (!String.IsNullOrEmpty(basisDetail.Kondition.Grund) && !_pruefergebnis.DetailPruefergebnis.Where(_p => _p.Kondition != null && ((_p.Kondition.Grund.Contains(basisDetail.Kondition.Grund) || basisDetail.Kondition.Grund.Contains(_p.Kondition.Grund)) && _p.BetroffenePerson.PartnerID == basisDetail.BetroffenePerson.PartnerID && _p.ProduktID == basisDetail.ProduktID)).Any())
                                                        {
                                                            _pruefergebnis.DetailPruefergebnis.Add(basisDetail);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (!_nurFormulare && caseResult.ResultTypeId == "12" && caseRisk.RiskTypeId == "25")      // auf dieser Ebene ist die Einstufung FormularNachErkrankung(12) wenn medzinische Fragen vorhanden sind.
                                            {
                                                // Reached when the surcharge branch did not apply,
                                                // _nurFormulare is false, the result type is 12 and
                                                // the top-level risk, not the sub-risk, is of type
                                                // 25. Only the first reason group of the switch is
                                                // used; other types keep Grund null and produce no
                                                // entry.
                                                BT_Kondition kondition = new BT_Kondition();
                                                kondition.KategorieID = BT_EnumKategorieIDBasis.Zuschlag;
                                                kondition.ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag;
                                                kondition.ArtIDGrund = ErmittleArtIDGrund(zug.RiskTypeId);
                                                if (zug.RiskText != null)
                                                {
                                                    switch (zug.RiskTypeId
                                                    )
                                                    {
                                                        case "0":      //Vorerkrankung Relais
                                                        case "6":       // Besondere Gefahren
                                                        case "4":       // Sport
                                                        case "15":      // Auslandsreisen bipAntrag
                                                        case "20":      // "Gesundheit - Wo ist der Arzt"
                                                        case "25":      // "Gesundheit - Suspekter Befund"
                                                        case "27":      // "Gesundheit - Vorhandene Weitere Beitragsvariante (BU) hat Vorerkrankung" bipAntrag ZGUTIL
                                                        case "40":      // Krankschreibpraxiscodes bipAntrag  XUGR
                                                        case "45":      // Mutter/Vater minderjährig bipAntrag
                                                        case "46":      // Relation minderjährig bipAntrag
                                                        case "48":      // Prüfung auf Dauergrund
                                                        case "49":      // "Aufnahme SB-Fortführung"
                                                        case "53":      // Vorherige Ablehnungen ARGEBU, ARGE SBE
                                                        case "54":      // Vorhandene Weitere Sozialversicherung
                                                            kondition.Grund = zug.RiskText;
                                                            kondition.Grund = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                            break;
                                                    }
                                                    if (zug.RiskTypeId == "2" || zug.RiskTypeId == "25" || zug.RiskText != null)
                                                    {
                                                        // The value is read from the first case result of
                                                        // the top-level risk, not from the current sub-risk
                                                        // result, with the same 'Zuschlag' rule as above. No
                                                        // maximum is taken, because this new condition has
                                                        // no value yet.
                                                        IEnumerable<object> resultItems  = caseRisk.CaseResult[0].Items.Where(_i => _i is CaseResultAttribute);
                                                        if (resultItems != null)
                                                        {
                                                            if (kondition.Wert == null || kondition.Wert == 0)
                                                            {
                                                                SingleValue sv = (resultItems.Where(_z => ((_z as CaseResultAttribute).AttributeValue.Item is SingleValue) && (_z as CaseResultAttribute).ResultAttributeTypeIdName.Contains("Zuschlag")).FirstOrDefault() as CaseResultAttribute).AttributeValue.Item as SingleValue;
                                                                if (sv != null)
                                                                {
                                                                    kondition.Wert = Convert.ToDecimal(sv.Value, new System.Globalization.CultureInfo("en-US"));
                                                                    if (sv.Unit == "12")
                                                                    {
                                                                        kondition.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                                                                    }
                                                                    else
                                                                    {
                                                                        kondition.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Entry built as in the surcharge branch, with
                                                        // product and person copied from the template.
                                                        BT_DetailPruefergebnis detailKondition = new BT_DetailPruefergebnis();
                                                        detailKondition.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            detailKondition.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                            kondition.EntsprechendePerson = new BT_EntsprechendePerson();
                                                            kondition.EntsprechendePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            detailKondition.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        detailKondition.Kondition = kondition;
                                                        // Added only when no identical condition exists and
                                                        // a reason was set; there is no search among
                                                        // suppressed risks in this path.
                                                        if (!_pruefergebnis.DetailPruefergebnis.Where(_p => _p.Kondition != null && _p.Kondition.Grund == detailKondition.Kondition.Grund && _p.Kondition.ArtIDGrund == detailKondition.Kondition.ArtIDGrund && _p.Kondition.ArtID == detailKondition.Kondition.ArtID && (_p.BetroffenePerson.PartnerID == detailKondition.BetroffenePerson.PartnerID) && _p.ProduktID == detailKondition.ProduktID).Any() && (detailKondition.Kondition.Grund != null))
                                                        {
                                                            _pruefergebnis.DetailPruefergebnis.Add(detailKondition);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Clause handling is off when only forms are wanted.
                                                // In that case result types 11, 26 and 237 fall
                                                // through to the chain below and, matching none of
                                                // its codes, end up as an 'unbekanntes Ergebnis'
                                                // referral.
                                                if (!_nurFormulare)
                                                {
                                                    if (caseResult.ResultTypeId == "11" || caseResult.ResultTypeId == "26" || caseResult.ResultTypeId == "237")
                                                    {       //11 = AnnahmeMitKlausel, 26 = FormularVorErkrankungMedizinisch, 237 = Obstruktive Schlafapnoe

                                                        // Only the first CaseResultAttribute is read.
                                                        // Without one, continue moves on to the next case
                                                        // result and nothing is recorded.
                                                        object oCaseResultAttribute = caseResult.Items.Where(_i => _i is CaseResultAttribute).FirstOrDefault();
                                                        if (oCaseResultAttribute == null)  continue;

                                                        CaseResultAttribute caseResultAttribute = oCaseResultAttribute as CaseResultAttribute;
                                                        if (caseResultAttribute != null)
                                                        {

                                                            // The clause name may hold a short and a long part
                                                            // separated by ' - '. 'K12 - Rücken' gives short
                                                            // 'K12' and long 'Rücken'. A name without ' - ' is
                                                            // used for both, and 'K12 - ' with nothing after the
                                                            // separator keeps the full name as long text.
                                                            DBRefValue klausel = caseResultAttribute.AttributeValue.Item as DBRefValue;
                                                            // das DBRefValue enthält ggf auch noch weitere Angaben
                                                            String klauselText = klausel.Name;
                                                            String klauselTextLang = klausel.Name;
                                                            if (klausel.Name.Contains(" - "))
                                                            {
                                                                klauselText = klausel.Name.Substring(0, klausel.Name.IndexOf(" - "));
                                                                if (klausel.Name.IndexOf(" - ") + 3 < klausel.Name.Count())
                                                                {
                                                                    klauselTextLang = klausel.Name.Substring(klausel.Name.IndexOf(" - ") + 3);
                                                                }
                                                            }
                                                            // The short text is capped at 100 characters, so a
                                                            // 130-character short part keeps its first 100.
                                                            if (klauselText.Count() > 100) klauselText = klauselText.Substring(0, 100);
                                                            BT_Kondition kondition = null;

                                                            kondition = new BT_Kondition();
                                                            // Result type 237 becomes an exclusion of a coverage
                                                            // element; 11 and 26 become a clause. Unlike
                                                            // surcharges, the reason is the full risk text with
                                                            // the prefixes kept. The classification key is
                                                            // looked up as for surcharges.
                                                            kondition.ArtID = caseResult.ResultTypeId == "237" ? BT_EnumKonditionErweitert.AusschlussDeckungselement : BT_EnumKonditionErweitert.Klausel;     //11 = AnnahmeMitKlausel, 26 = FormularVorErkrankungMedizinisch 
                                                            kondition.Grund = zug.RiskText; // es wird der gesamte Text des Risikotypen angegeben
                                                            if (kondition.Grund != null && kondition.Grund.Contains("Erkrankung"))
                                                            {
                                                                // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                                // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                                // KlassifizierungGrund wiederholt den Text
                                                                IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                                if (rels.Any())
                                                                {
                                                                    foreach (object o in rels)
                                                                    {
                                                                        CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                                        if (caseAttributeRisikoGrund != null)
                                                                        {
                                                                            CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                            {
                                                                                return _cav.Item is DBRefValue;
                                                                            }).FirstOrDefault();
                                                                            if (caseAttributeValue != null)
                                                                            {
                                                                                DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                                kondition.KlassifizierungGrund = dbRef.Key;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            kondition.ArtIDGrund = ErmittleArtIDGrund(zug.RiskTypeId);

                                                            // Both clause texts are stored so the
                                                            // existing-clause check below can compare them.
                                                            kondition.KlauselTextKurz = klauselText;     //11 = AnnahmeMitKlausel, 26 = FormularVorErkrankungMedizinisch 
                                                            kondition.KlauselTextLang = klauselTextLang; //11 = AnnahmeMitKlausel, 26 = FormularVorErkrankungMedizinisch 

                                                            // Entry built like the others, with product and
                                                            // person from the template.
                                                            BT_DetailPruefergebnis detailKondition = new BT_DetailPruefergebnis();
                                                            detailKondition.BetroffenePerson = new BT_BetroffenePerson();
                                                            if (detailPruefergebnis.BetroffenePerson != null)
                                                            {
                                                                detailKondition.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                                kondition.EntsprechendePerson = new BT_EntsprechendePerson();
                                                                kondition.EntsprechendePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                            }

                                                            if (detailPruefergebnis.ProduktID != null)
                                                            {
                                                                detailKondition.ProduktID = detailPruefergebnis.ProduktID;
                                                            }
                                                            detailKondition.Kondition = kondition;

                                                            // prüfen ob die Klausel schon im Antrag vorhanden ist - wenn ja, dann nix tun
                                                            BT_DetailPruefergebnis bestehendeKondition = _pruefergebnis.DetailPruefergebnis.Where(_p => _p.Kondition != null && _p.Kondition.KlauselTextKurz == klauselText &&
                                                                _p.Kondition.KlauselTextLang == klauselTextLang && _p.BetroffenePerson.PartnerID == detailKondition.BetroffenePerson.PartnerID).FirstOrDefault();
                                                            // An existing clause is one with the same short and
                                                            // long text for the same person. Product is not
                                                            // compared, so the same clause for two products of
                                                            // one person is recorded once. A new clause is
                                                            // added; an existing one only gains reasons.
                                                            if (bestehendeKondition == null)
                                                            {
                                                                // An empty reason is filled from the risks that
                                                                // point to this case result through SuppressedById.
                                                                // With several such risks, each one with text
                                                                // overwrites the previous, so the last in list order
                                                                // wins.
                                                                if (kondition.Grund == null || kondition.Grund == "")
                                                                {
                                                                    // im caserisiko den RiskText benutzen
                                                                    // die untergeordneten Risiken beachten ( "AntikoagulantienTest")

                                                                    // Risiken mit CaseResult, SuppressedByType == 0 (RelatedId) und SuppressById == CaseResult.Id
                                                                    IEnumerable<object> oRiskHobby = _risikoObjekte.Where(_r => _r is CaseRisk && (_r as CaseRisk).CaseResult.Where(_cr => _cr.SuppressedById != null && _cr.SuppressedByType == CaseResultSuppressedByType.RelatedId && _cr.SuppressedById == caseResult.Id).Any());
                                                                    if (oRiskHobby != null)
                                                                    {
                                                                        if (oRiskHobby.Any())
                                                                        {
                                                                            foreach (object o in oRiskHobby)
                                                                            {
                                                                                if ((o as CaseRisk).RiskText != null)
                                                                                {
                                                                                    kondition.Grund = (o as CaseRisk).RiskText;
                                                                                    kondition.Grund = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                                                };
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                BT_DetailPruefergebnis vorhandeneKlausel = null;
                                                                // Clauses whose short text contains 'BU-Option' are
                                                                // gathered on one entry, so that entry's reason
                                                                // lists the reasons of all of them.
                                                                if (kondition.KlauselTextKurz.Contains("BU-Option"))
                                                                {
                                                                    // die einzelnen Klausel-Texte zusammenführen und an einem Eintrag hängen
                                                                    vorhandeneKlausel = _pruefergebnis.DetailPruefergebnis.Where(_d => _d.Kondition != null && _d.Kondition.KlauselTextKurz != null && _d.Kondition.KlauselTextKurz.Contains("BU-Option")).FirstOrDefault();
                                                                    // With no BU-Option entry yet, this one is added,
                                                                    // and any other BU-Option entries whose reason
                                                                    // differs are folded into it. They are removed only
                                                                    // after the loop, because klauseln is a lazy query
                                                                    // over the same list and must not see it change
                                                                    // while being enumerated.
                                                                    if (vorhandeneKlausel == null)
                                                                    {
                                                                        _pruefergebnis.DetailPruefergebnis.Add(detailKondition);
                                                                        // The filter compares reasons with the new one,
                                                                        // which keeps the entry just added, and any entry
                                                                        // with the same reason, out of its own merge.
                                                                        IEnumerable<BT_DetailPruefergebnis> klauseln = _pruefergebnis.DetailPruefergebnis.Where(_d => _d.Kondition != null && _d.Kondition.KlauselTextKurz != null && _d.Kondition.KlauselTextKurz.Contains("BU-Option") && _d.Kondition.Grund != kondition.Grund);
                                                                        if (klauseln.Any())
                                                                        {
                                                                            List<BT_DetailPruefergebnis> klauselnZumLoesch = new List<BT_DetailPruefergebnis>();
                                                                            foreach (BT_DetailPruefergebnis t in klauseln)
                                                                            {
                                                                                if (!string.IsNullOrEmpty(detailKondition.Kondition.Grund))
                                                                                {
                                                                                    // Each folded reason is stripped of the two prefixes
                                                                                    // and appended with ', ' unless already contained:
                                                                                    // 'Asthma' plus 'Erkrankung Allergie' gives 'Asthma,
                                                                                    // Allergie'.
                                                                                    String grund = t.Kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                                                    if (!detailKondition.Kondition.Grund.Contains(grund))
                                                                                        detailKondition.Kondition.Grund += ", " + grund;
                                                                                }
                                                                                else
                                                                                {
                                                                                    detailKondition.Kondition.Grund = t.Kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                                                }
                                                                                klauselnZumLoesch.Add(t);
                                                                            }
                                                                            foreach (BT_DetailPruefergebnis t in klauselnZumLoesch)
                                                                            {
                                                                                _pruefergebnis.DetailPruefergebnis.Remove(t);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // For an existing BU-Option entry, the new reason is
                                                                // appended with ', ' without a containment check; an
                                                                // empty existing reason is simply replaced.
                                                                if (vorhandeneKlausel != null)
                                                                {
                                                                    if (!string.IsNullOrEmpty(vorhandeneKlausel.Kondition.Grund))
                                                                        vorhandeneKlausel.Kondition.Grund += ", " + kondition.Grund;
                                                                    else
                                                                        vorhandeneKlausel.Kondition.Grund = kondition.Grund;
                                                                }
                                                                else
                                                                {
                                                                    // Reached whenever no earlier BU-Option entry was
                                                                    // found.
                                                                    _pruefergebnis.DetailPruefergebnis.Add(detailKondition);
                                                                    BT_LebenBasis lebenBasis = new BT_LebenBasis(Daten);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // For an existing clause with a different reason,
                                                                // the new reason is stripped of the prefixes and
                                                                // appended with ', '. If it is already contained,
                                                                // continue skips to the next case result.
                                                                if (bestehendeKondition.Kondition != null && !string.IsNullOrEmpty(bestehendeKondition.Kondition.Grund) && !string.IsNullOrEmpty(kondition.Grund) && bestehendeKondition.Kondition.Grund != kondition.Grund)
                                                                {
                                                                    String kUnterstrich = kondition.Grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                                    if (bestehendeKondition.Kondition.Grund.Contains(kUnterstrich))
                                                                        continue;
                                                                    bestehendeKondition.Kondition.Grund += ", " + kUnterstrich;
                                                                }
                                                                else
                                                                {
                                                                    // If the existing clause has no reason or the same
                                                                    // one, a non-empty new reason ends the handling.
                                                                    // Only an empty new reason leads to collecting texts
                                                                    // from suppressed risks, each appended when not yet
                                                                    // contained.
                                                                    if (kondition.Grund != null && kondition.Grund != "")
                                                                        continue;
                                                                    {
                                                                        // im caserisiko den RiskText benutzen
                                                                        // die untergeordneten Risiken beachten ( "AntikoagulantienTest")

                                                                        // Risiken mit CaseResult, SuppressedByType == 0 (RelatedId) und SuppressById == CaseResult.Id
                                                                        IEnumerable<object> oRiskVorhErkrankung = _risikoObjekte.Where(_r => _r is CaseRisk && (_r as CaseRisk).CaseResult.Where(_cr => _cr.SuppressedById != null && _cr.SuppressedByType == CaseResultSuppressedByType.RelatedId && _cr.SuppressedById == caseResult.Id).Any());
                                                                        if (oRiskVorhErkrankung != null)
                                                                        {
                                                                            if (oRiskVorhErkrankung.Any())
                                                                            {
                                                                                foreach (object o in oRiskVorhErkrankung)
                                                                                {
                                                                                    if ((o as CaseRisk).RiskText != null)
                                                                                    {
                                                                                        String grund = (o as CaseRisk).RiskText;
                                                                                        grund = grund.Replace("Erkrankung ", "").Replace("Sport ", "");
                                                                                        if (!bestehendeKondition.Kondition.Grund.Contains(grund))
                                                                                            bestehendeKondition.Kondition.Grund += ", " + grund;
                                                                                    };
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Every clause result ends here, so with
                                                        // _nurFormulare false the result-type chain below is
                                                        // not reached for 11, 26 and 237.
                                                        continue;
                                                    }
                                                }
                                                // The chain below runs for the remaining result
                                                // types whatever _nurFormulare says; the first
                                                // matching code decides the kind of entry.
                                                if (caseResult.ResultTypeId == "0")      // 0 = Annahme
                                                {
                                                    // Only the first CaseResultAttribute is read, and
                                                    // its value is used as a DBRefValue name. A name
                                                    // such as 'F100 - Fragebogen' becomes a form; a name
                                                    // without ' - ' becomes a referral carrying that
                                                    // name as its text.
                                                    object oCaseResultAttribute = caseResult.Items.Where(_i => _i is CaseResultAttribute).FirstOrDefault();
                                                    if (oCaseResultAttribute != null)
                                                    {
                                                        // hier sollen nur die Formularbeschreibungen zugeordnet werden
                                                        // alles andere (Deckungssummen etc.) sollen als Weiterleitungen gekennzeichnet werden
                                                        String fileName = ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name;
                                                        if (fileName.Contains(" - "))
                                                        {
                                                            // The form is marked as a ZIP-compressed form file,
                                                            // with the full attribute name as file name.
                                                            BT_FormularPruefergebnis formular = new BT_FormularPruefergebnis();
                                                            formular.Dateiname = fileName;
                                                            formular.Komprimierungstyp = BT_ST_Komprimierungstyp.ZIP_ZIP;
                                                            formular.Dateityp = BT_ST_Dateityp.Formular;
                                                            if (formular.Dateiname.IndexOf(" - ") >= 0)
                                                            {
                                                                String formularname = formular.Dateiname.Substring(0, formular.Dateiname.IndexOf(" - "));
                                                            }
                                                            // Form entry with product and person from the
                                                            // template; the form object itself holds no person.
                                                            BT_DetailPruefergebnis detailFormular = new BT_DetailPruefergebnis();
                                                            detailFormular.BetroffenePerson = new BT_BetroffenePerson();
                                                            if (detailPruefergebnis.BetroffenePerson != null)
                                                            {
                                                                detailFormular.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                            }
                                                            if (detailPruefergebnis.ProduktID != null)
                                                            {
                                                                detailFormular.ProduktID = detailPruefergebnis.ProduktID;
                                                            }
                                                            detailFormular.Formular = formular;
                                                            // Disease-related risks give the form the
                                                            // classification key and the full risk text as
                                                            // reason; when no key is found, the reason stays
                                                            // unset too.
                                                            if (zug.RiskText != null && zug.RiskText.Contains("Erkrankung"))
                                                            {
                                                                // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                                // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                                // KlassifizierungGrund wiederholt den Text
                                                                IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                                if (rels.Any())
                                                                {
                                                                    foreach (object o in rels)
                                                                    {
                                                                        CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                                        if (caseAttributeRisikoGrund != null)
                                                                        {
                                                                            CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                            {
                                                                                return _cav.Item is DBRefValue;
                                                                            }).FirstOrDefault();
                                                                            if (caseAttributeValue != null)
                                                                            {
                                                                                DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                                detailFormular.Formular.KlassifizierungGrund = dbRef.Key;
                                                                                detailFormular.Formular.Grund = zug.RiskText;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Forms from result type 0 are added without
                                                            // checking for an identical form already listed.
                                                            _pruefergebnis.DetailPruefergebnis.Add(detailFormular);
                                                        }
                                                        else
                                                        {
                                                            // The referral reason is the sub-risk text; the
                                                            // referral text is the attribute name.
                                                            BT_Weiterleitung weiterleitung = null;
                                                            weiterleitung = new BT_Weiterleitung();
                                                            weiterleitung.Grund = zug.RiskText;
                                                            weiterleitung.Text = fileName;

                                                            // Klassifizierung Grund aus CaseObject 8 wenn vorhanden
                                                            if (zug.RiskText != null && zug.RiskText.Contains("Erkrankung"))
                                                            {
                                                                // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                                // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                                // KlassifizierungGrund wiederholt den Text
                                                                IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                                if (rels.Any())
                                                                {
                                                                    foreach (object o in rels)
                                                                    {
                                                                        CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                                        if (caseAttributeRisikoGrund != null)
                                                                        {
                                                                            CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                            {
                                                                                return _cav.Item is DBRefValue;
                                                                            }).FirstOrDefault();
                                                                            if (caseAttributeValue != null)
                                                                            {
                                                                                DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                                weiterleitung.KlassifizierungGrund = dbRef.Key;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Outside a pre-inquiry, a text mentioning
                                                            // 'minderjährig' gets a note appended saying the
                                                            // chosen constellation is acceptable.
                                                            if (weiterleitung.Text.Contains("minderjährig") && !_vorabanfrage)
                                                            {
                                                                weiterleitung.Text += " (in der gewählten Konstellation in Ordnung)";
                                                            }
                                                            BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                            detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                            if (detailPruefergebnis.BetroffenePerson != null)
                                                            {
                                                                detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                            }
                                                            if (detailPruefergebnis.ProduktID != null)
                                                            {
                                                                detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                            }
                                                            detailWeiterleitung.Weiterleitung = weiterleitung;
                                                            // A referral is skipped when the same product and
                                                            // person already have one with an equal, non-null
                                                            // reason; referrals without a reason are not treated
                                                            // as duplicates.
                                                            if (!_pruefergebnis.DetailPruefergebnis.Any(erg => erg.Weiterleitung != null && erg.ProduktID == detailWeiterleitung.ProduktID && erg.BetroffenePerson != null && detailWeiterleitung.BetroffenePerson != null && erg.BetroffenePerson.PartnerID == detailWeiterleitung.BetroffenePerson.PartnerID && erg.Weiterleitung.Grund != null && detailWeiterleitung.Weiterleitung.Grund != null && erg.Weiterleitung.Grund == detailWeiterleitung.Weiterleitung.Grund))
                                                            {
                                                                _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "38" || caseResult.ResultTypeId == "70" || caseResult.ResultTypeId == "9") // 38 = RiskTypMAntragOhneBearbKenntnis, 70 = ZusatzFormularDirScan ?
                                                {
                                                    // Result types 38, 70 and 9 produce a form entry.
                                                    // Its file name comes from the attribute of type '9'
                                                    // when that attribute's value is a DBRefValue.
                                                    BT_DetailPruefergebnis detailFormular = new BT_DetailPruefergebnis();
                                                    detailFormular.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        detailFormular.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailFormular.ProduktID = detailPruefergebnis.ProduktID;
                                                    }
                                                    detailFormular.Formular = new BT_FormularPruefergebnis();
                                                    detailFormular.Formular.Komprimierungstyp = BT_ST_Komprimierungstyp.ZIP_ZIP;
                                                    object oCaseResultAttribute = caseResult.Items.Where(_i => _i is CaseResultAttribute && (_i as CaseResultAttribute).ResultAttributeTypeId == "9").FirstOrDefault();
                                                    if (oCaseResultAttribute is CaseResultAttribute)
                                                    {
                                                        if ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item is DBRefValue)
                                                        {
                                                            detailFormular.Formular.Dateiname = ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name;
                                                        }
                                                        detailFormular.Formular.Dateityp = BT_ST_Dateityp.Formular;
                                                        if (detailFormular.Formular.Dateiname.IndexOf(" - ") >= 0)
                                                        {
                                                            String formularname = detailFormular.Formular.Dateiname.Substring(0, detailFormular.Formular.Dateiname.IndexOf(" - "));
                                                        }
                                                    }
                                                    if (zug.RiskText != null && zug.RiskText.Contains("Erkrankung"))
                                                    {
                                                        // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                        // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                        // KlassifizierungGrund wiederholt den Text
                                                        IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                        if (rels.Any())
                                                        {
                                                            foreach (object o in rels)
                                                            {
                                                                CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                                if (caseAttributeRisikoGrund != null)
                                                                {
                                                                    CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                    {
                                                                        return _cav.Item is DBRefValue;
                                                                    }).FirstOrDefault();
                                                                    if (caseAttributeValue != null)
                                                                    {
                                                                        DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                        detailFormular.Formular.KlassifizierungGrund = dbRef.Key;
                                                                        detailFormular.Formular.Grund = zug.RiskText;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Forms of these types are deduplicated by file
                                                    // name, person and product, so the same form
                                                    // requested by two sub-risks is listed once.
                                                    if (!_pruefergebnis.DetailPruefergebnis.Where(_p => (_p.Formular != null && (_p.Formular.Dateiname == detailFormular.Formular.Dateiname) && _p.BetroffenePerson.PartnerID == detailFormular.BetroffenePerson.PartnerID && _p.ProduktID == detailFormular.ProduktID)).Any())
                                                    {

                                                        _pruefergebnis.DetailPruefergebnis.Add(detailFormular);
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "39" || caseResult.ResultTypeId == "49") //39 = FormularArztrechnung
                                                {
                                                    // Doctor's-report requests are collected in one
                                                    // entry per product and person. An existing entry is
                                                    // reused; otherwise a new one is created and added
                                                    // at once, so later results for the same pair extend
                                                    // it.
                                                    BT_DetailPruefergebnis arztbericht = _pruefergebnis.DetailPruefergebnis.Where(_pr => _pr.ProduktID == detailPruefergebnis.ProduktID && _pr.BetroffenePerson != null && _pr.BetroffenePerson.PartnerID == detailPruefergebnis.BetroffenePerson.PartnerID && _pr.Arztbericht != null).FirstOrDefault();
                                                    if (arztbericht == null)
                                                    {
                                                        arztbericht = new BT_DetailPruefergebnis();
                                                        arztbericht.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            arztbericht.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            arztbericht.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        // A new report carries the classification key and
                                                        // the risk text for disease-related risks, found as
                                                        // for the other entry types.
                                                        arztbericht.Arztbericht = new BT_Arztbericht();
                                                        // im CaseRisk befindet sich auch der RiskText, aber der hier wurde im Service-Aufruf geliefert
                                                        if (zug.RiskText != null && zug.RiskText.Contains("Erkrankung"))
                                                        {
                                                            // ein Object, CaseObjectRelation zu CaseObject - suchen auf CaseObject.Id, 2. auf TypeId = 8
                                                            // im CaseObject CaseAttribute mit TypeId = 955, CaseAttributeValue 1 = DBRef
                                                            // KlassifizierungGrund wiederholt den Text
                                                            IEnumerable<object> rels = _caseObjekte.Where(_c => (_c as CaseObject).TypeId == "8"); //  IEnumerable muss groß!
                                                            if (rels.Any())
                                                            {
                                                                foreach (object o in rels)
                                                                {
                                                                    CaseAttribute caseAttributeRisikoGrund = (o as CaseObject).CaseAttribute.Where(_ca => _ca.CaseAttributeValue.Any(_cav => _cav.Item is DBRefValue)).FirstOrDefault();
                                                                    if (caseAttributeRisikoGrund != null)
                                                                    {
                                                                        CaseAttributeValue caseAttributeValue = caseAttributeRisikoGrund.CaseAttributeValue.Where(delegate (CaseAttributeValue _cav)
                                                                        {
                                                                            return _cav.Item is DBRefValue;
                                                                        }).FirstOrDefault();
                                                                        if (caseAttributeValue != null)
                                                                        {
                                                                            DBRefValue dbRef = caseAttributeValue.Item as DBRefValue;
                                                                            arztbericht.Arztbericht.KlassifizierungGrund = dbRef.Key;
                                                                            arztbericht.Arztbericht.Grund = zug.RiskText;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        _pruefergebnis.DetailPruefergebnis.Add(arztbericht);
                                                    }
                                                    {
                                                        // The report object is filled in place, so the
                                                        // changes reach the entry already in the list.
                                                        BT_Arztbericht arztberichtBasic = arztbericht.Arztbericht;
                                                        // The first attribute of type '1' or '10' describes
                                                        // what is requested. A name with neither
                                                        // 'allgemeiner Arztbericht' nor ' - ' is an
                                                        // examination added to Untersuchungen. 'allgemeiner
                                                        // Arztbericht' sets allgemeinArztbericht, and a name
                                                        // containing ' - ' sets istArztarztbericht.
                                                        object oCaseResultAttribute = caseResult.Items.Where(_i => _i is CaseResultAttribute && ((_i as CaseResultAttribute).ResultAttributeTypeId == "1" || (_i as CaseResultAttribute).ResultAttributeTypeId == "10")).FirstOrDefault();
                                                        if (oCaseResultAttribute is CaseResultAttribute)
                                                        {
                                                            bool allgemeinArztbericht = false;
                                                            bool istArztarztbericht = false;
                                                            if ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item is DBRefValue && !((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name.Contains("allgemeiner Arztbericht") && !((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name.Contains(" - "))
                                                            {
                                                                // Untersuchung
                                                                if (arztberichtBasic.Untersuchungen == null)
                                                                {
                                                                    // The examination list is created on first use and
                                                                    // grows with every request for the same product and
                                                                    // person; repeated names are added again.
                                                                    arztberichtBasic.Untersuchungen = new BT_List<String>();
                                                                }

                                                                arztberichtBasic.Untersuchungen.Add(((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name);
                                                            }
                                                            else if (((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name.Contains("allgemeiner Arztbericht"))
                                                            {
                                                                allgemeinArztbericht = true;
                                                            }
                                                            else if (((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name.Contains(" - "))
                                                            {
                                                                istArztarztbericht = true;
                                                            }
                                                            // The report's file is created once, from the first
                                                            // qualifying attribute, and named by the attribute's
                                                            // type name. Later attributes leave it as it is
                                                            // unless one of the flags below renames it.
                                                            if ((oCaseResultAttribute as CaseResultAttribute).ResultAttributeTypeId == "10" || (oCaseResultAttribute as CaseResultAttribute).ResultAttributeTypeId == "1")
                                                            {
                                                                if (arztberichtBasic.Datei == null)
                                                                {
                                                                    arztberichtBasic.Datei = new BT_Datei();
                                                                    arztberichtBasic.Datei.Dateiname = (oCaseResultAttribute as CaseResultAttribute).ResultAttributeTypeIdName;
                                                                    arztberichtBasic.Datei.Dateityp = BT_ST_Dateityp.Formular;
                                                                    arztberichtBasic.Datei.Komprimierungstyp = BT_ST_Komprimierungstyp.ZIP_ZIP;
                                                                    if (arztberichtBasic.Datei.Dateiname.IndexOf(" - ") >= 0 && String.IsNullOrEmpty(arztberichtBasic.Datei.Datenlink))
                                                                    {
                                                                        String formularname = arztberichtBasic.Datei.Dateiname.Substring(0, arztberichtBasic.Datei.Dateiname.IndexOf(" - "));
                                                                    }
                                                                }
                                                            }
        
                                                            // A flagged name replaces the file name: a ' - '
                                                            // name is used in full, and a general report gets
                                                            // the fixed name 'allgemeiner Arztbericht'. An
                                                            // examination name leaves the file name unchanged.
                                                            if (istArztarztbericht && arztberichtBasic.Datei != null)
                                                            {
                                                                arztberichtBasic.Datei.Dateiname = ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name;
                                                                String formularname = arztberichtBasic.Datei.Dateiname.Substring(0, arztberichtBasic.Datei.Dateiname.IndexOf(" - "));
                                                            }
                                                            else if (allgemeinArztbericht && arztberichtBasic.Datei != null)
                                                            {
                                                                arztberichtBasic.Datei.Dateiname = "allgemeiner Arztbericht";
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "59")   // AnforderungAerztlicheBerichteLv
                                                {
                                                    // Result type 59 reads the attribute of type '0',
                                                    // and its name decides as for type 0: with ' - ' it
                                                    // becomes a form entry, otherwise a query. Without
                                                    // the attribute the text stays empty, and a query
                                                    // with empty text is recorded.
                                                    object oCaseResultAttribute = caseResult.Items.Where(_item => _item is CaseResultAttribute && (_item as CaseResultAttribute).ResultAttributeTypeId == "0").FirstOrDefault();
                                                    String klauselText = "";
                                                    if (oCaseResultAttribute != null)
                                                    {
                                                        klauselText = ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name;
                                                    }
                                                    // analog zu 0
                                                    // hier sollen nur die Formularbeschreibungen zugeordnet werden
                                                    // alles andere (Deckungssummen etc.) sollen als Weiterleitungen gekennzeichnet werden

                                                    if (klauselText.Contains(" - "))
                                                    {
                                                        BT_DetailPruefergebnis detailFormular = new BT_DetailPruefergebnis();
                                                        detailFormular.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            detailFormular.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            detailFormular.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        detailFormular.Formular = new BT_FormularPruefergebnis();
                                                        detailFormular.Formular.Dateiname = klauselText;
                                                        detailFormular.Formular.Komprimierungstyp = BT_ST_Komprimierungstyp.ZIP_ZIP;
                                                        detailFormular.Formular.Dateityp = BT_ST_Dateityp.Formular;
                                                        if (detailFormular.Formular.Dateiname.IndexOf(" - ") >= 0)
                                                        {
                                                            String formularname = detailFormular.Formular.Dateiname.Substring(0, detailFormular.Formular.Dateiname.IndexOf(" - "));
                                                        }
                                                        // Forms of type 59 are added without a duplicate
                                                        // check.
                                                        _pruefergebnis.DetailPruefergebnis.Add(detailFormular);
                                                    }
                                                    else
                                                    {
                                                        BT_DetailPruefergebnis detailKlausel = new BT_DetailPruefergebnis();
                                                        detailKlausel.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            detailKlausel.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            detailKlausel.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        // The query's question comes from the attribute of
                                                        // type '25', and its text is the type-0 name.
                                                        // Queries of this type are not checked for
                                                        // duplicates either.
                                                        BT_Nachfrage nachfrage = new BT_Nachfrage();
                                                        oCaseResultAttribute = caseResult.Items.Where(_item => _item is CaseResultAttribute && (_item as CaseResultAttribute).ResultAttributeTypeId == "25").FirstOrDefault();
                                                        if (oCaseResultAttribute != null)
                                                        {
                                                            nachfrage.Frage = ((oCaseResultAttribute as CaseResultAttribute).AttributeValue.Item as DBRefValue).Name;
                                                        }
                                                        nachfrage.Text = klauselText;
                                                        detailKlausel.Nachfrage = nachfrage;
                                                        _pruefergebnis.DetailPruefergebnis.Add(detailKlausel);
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "46")      // Missing Info
                                                {
                                                    // Result type 46 creates one query per MissingInfo
                                                    // item; the question defaults to the sub-risk text.
                                                    foreach (MissingInfo missinginfo in caseResult.Items.OfType<MissingInfo>())
                                                    {
                                                        BT_DetailPruefergebnis detailNachfrage = new BT_DetailPruefergebnis();
                                                        detailNachfrage.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            detailNachfrage.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            detailNachfrage.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        BT_Nachfrage nachfrage = new BT_Nachfrage();
                                                        if (missinginfo != null)
                                                        {
                                                            nachfrage.Frage = zug.RiskText;
                                                            // Without a risk text, the question falls back to
                                                            // the 'Erkrankungs-ID' attribute's DBRefValue name.
                                                            // That attribute is read from the case object the
                                                            // MissingInfo refers to, found by Id in
                                                            // _result.Items.
                                                            if (String.IsNullOrEmpty(nachfrage.Frage) && !String.IsNullOrEmpty(missinginfo.CaseObject))
                                                            {
                                                                CaseObject caseObject = _result.Items.FirstOrDefault(i => i is CaseObject && (i as CaseObject).Id == missinginfo.CaseObject) as CaseObject;
                                                                if (caseObject != null)
                                                                {
                                                                    CaseAttribute caseAttributeKrankheitsId = caseObject.CaseAttribute.FirstOrDefault(ca => ca.TypeIdName == "Erkrankungs-ID");
                                                                    if (caseAttributeKrankheitsId != null)
                                                                    {
                                                                        CaseAttributeValue caseAttributeValue = caseAttributeKrankheitsId.CaseAttributeValue.FirstOrDefault(cav => cav.Item is DBRefValue);
                                                                        if (caseAttributeValue != null)
                                                                        {
                                                                            nachfrage.Frage = (caseAttributeValue.Item as DBRefValue).Name;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The query text is the missing attribute's type
                                                        // name. A query with the same product, person,
                                                        // question and text is not added again.
                                                        nachfrage.Text = missinginfo.CaseAttributeTypeIdName;
                                                        detailNachfrage.Nachfrage = nachfrage;
                                                        if (!_pruefergebnis.DetailPruefergebnis.Any(dp => dp.ProduktID == detailNachfrage.ProduktID && dp.BetroffenePerson != null && dp.BetroffenePerson.PartnerID == detailNachfrage.BetroffenePerson.PartnerID && dp.Nachfrage != null && dp.Nachfrage.Frage == detailNachfrage.Nachfrage.Frage && dp.Nachfrage.Text == detailNachfrage.Nachfrage.Text))
                                                        {
                                                            _pruefergebnis.DetailPruefergebnis.Add(detailNachfrage);
                                                        }
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "30")      // Sperrung
                                                {
                                                    BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                    detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                    }
                                                    // A blocking result leads to a referral only at
                                                    // result level '5'; at other levels nothing is
                                                    // recorded for it. Unlike result type 20 and unknown
                                                    // codes, it leaves the overall ArtID unchanged.
                                                    if (caseResult.ResultLevelId == "5")
                                                    {
                                                        // Rot
                                                        BT_Weiterleitung weiterleitung = new BT_Weiterleitung();
                                                        // The reason comes from the attribute of type '14'
                                                        // and the text from the attribute of type '0';
                                                        // either may be missing, leaving the reason null or
                                                        // the text empty.
                                                        CaseResultAttribute cra = caseResult.Items.Where(i => i is CaseResultAttribute && (i as CaseResultAttribute).ResultAttributeTypeId == "14" /* Thema*/).FirstOrDefault() as CaseResultAttribute;
                                                        if (cra != null)
                                                        {
                                                            weiterleitung.Grund = (cra.AttributeValue.Item as DBRefValue).Name;
                                                        }

                                                        String text = "";
                                                        CaseResultAttribute crafehlendeInfo = caseResult.Items.Where(i => i is CaseResultAttribute && (i as CaseResultAttribute).ResultAttributeTypeId == "0" /*Info amtlich*/).FirstOrDefault() as CaseResultAttribute;
                                                        if (crafehlendeInfo != null)
                                                        {
                                                            text += (crafehlendeInfo.AttributeValue.Item as DBRefValue).Name;
                                                        }
                                                        weiterleitung.Text = text;
                                                        detailWeiterleitung.Weiterleitung = weiterleitung;
                                                        // Added without a duplicate check, so two level-5
                                                        // blocking results give two referrals.
                                                        _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "14")   //14 = RiskResultTypeWeiterleitung
                                                {
                                                    // Result type 14 is handled only when an attribute
                                                    // of type '14' exists; its name is the referral
                                                    // reason.
                                                    CaseResultAttribute cra = caseResult.Items.Where(i => i is CaseResultAttribute && (i as CaseResultAttribute).ResultAttributeTypeId == "14" /*Weiterleitung aus*/).FirstOrDefault() as CaseResultAttribute;
                                                    if (cra != null)
                                                    {
                                                        String weiterleitungsgrund = (cra.AttributeValue.Item as DBRefValue).Name; //"HandelnsBedarfDeckung", "HandelnsBedarfBeitragssumme", "WeiterleitungEO", "WeiterleitungErmittlerVerbraucherVorschriften"
                                                        BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                        detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                        if (detailPruefergebnis.BetroffenePerson != null)
                                                        {
                                                            detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                        }
                                                        if (detailPruefergebnis.ProduktID != null)
                                                        {
                                                            detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                        }
                                                        // hier muss auf Vorabfrage unterschieden werden - im Fall der Vorabfrage kommt Weiterleitung Bedarfsermittlung _vor_ dem neg. Ergebnis!
                                                        // nach Rücksprache mit BU-Team kommt Weiterleitung Bedarfsermittlung auch bei neg. Ergebnis
                                                        if ((weiterleitungsgrund == "Bedarfsermittlung" || weiterleitungsgrund == "Berufsfestgrenze") && !_vorabanfrage)
                                                        {
                                                            // This applies to 'Bedarfsermittlung' or
                                                            // 'Berufsfestgrenze' outside a pre-inquiry. If the
                                                            // overall result level is '6' and a risk of type 43
                                                            // exists, the entry is added with neither referral
                                                            // nor condition, so the blocked occupation decides.
                                                            // Otherwise it becomes a referral and the whole
                                                            // check is marked WeiterleitungErforderlich.
                                                            if (_result.ResultLevelId == "6" && _risikoObjekte.Where(_ro => _ro is CaseRisk && (_ro as CaseRisk).RiskTypeId == "43").FirstOrDefault() != null)
                                                            {
                                                                // Abweichung von Standardvorgehen: 
                                                                // (fast) schon abgelehnt, aber Berufswechsel!
                                                                // Nichtannahmegrund wird bestehen bleiben, Weiterleitung Sachbearbeiter wird leer!
                                                            }
                                                            else
                                                            {
                                                                BT_Weiterleitung weiterleitung = new BT_Weiterleitung();
                                                                weiterleitung.Grund = weiterleitungsgrund;
                                                                detailWeiterleitung.Weiterleitung = weiterleitung;
                                                                _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.WeiterleitungErforderlich;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Other reasons, and these two in a pre-inquiry, are
                                                            // recorded as a condition carrying only the reason
                                                            // rather than as a referral, and the overall ArtID
                                                            // stays as it is.
                                                            BT_Kondition kondition = new BT_Kondition();
                                                            if (cra != null)
                                                            {
                                                                kondition.Grund = weiterleitungsgrund;
                                                            }
                                                            detailWeiterleitung.Kondition = kondition;
                                                        }
                                                        // The entry is added in each case of this branch,
                                                        // holding a referral, a condition or neither.
                                                        _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                    }
                                                }
                                                else if (caseResult.ResultTypeId == "20")// Kein Antrag
                                                {
                                                    // A 'Kein Antrag' result is dropped in the same
                                                    // level-6 situation with a type-43 risk. Otherwise
                                                    // it becomes a referral with a fixed reason and
                                                    // marks the check as WeiterleitungErforderlich.
                                                    if (_result.ResultLevelId == "6" && _risikoObjekte.Where(_ro => _ro is CaseRisk && (_ro as CaseRisk).RiskTypeId == "43").FirstOrDefault() != null)
                                                    {
                                                        // Abweichung von Standardvorgehen: 
                                                        // (fast) schon abgelehnt, aber Berufswechsel!
                                                        continue;
                                                    }
                                                    BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                    detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                    }

                                                    BT_Weiterleitung weiterleitung = new BT_Weiterleitung();
                                                    weiterleitung.Grund = "Detailsangaben prüfen";
                                                    detailWeiterleitung.Weiterleitung = weiterleitung;
                                                    _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.WeiterleitungErforderlich;
                                                    _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                }
                                                else if (caseResult.ResultTypeId == "29" || caseResult.ResultTypeId == "21" || caseResult.ResultTypeId == "24")      // Vertrag ?, Annahme, Annahme mit Nachfrage, Ablehnung, NichtÜberfällig, Zeitlich Unbegrenzt, Annahme oder Weiterleitung (Grenzprüfung)
                                                {
                                                }
                                                else if (caseResult.ResultTypeId == "71")   // RPS.AnfrageDokumente, BOAnforderungZusatzdoks,Missing Info
                                                {
                                                    // Result types 29, 21 and 24 just above record
                                                    // nothing. Type 71 becomes a referral built like the
                                                    // level-5 blocking case but without the level
                                                    // condition, reading its reason from attribute '14'
                                                    // and its text from attribute '0'. The overall ArtID
                                                    // is left unchanged.
                                                    BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                    detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                    }
                                                    BT_Weiterleitung weiterleitung = new BT_Weiterleitung();
                                                    CaseResultAttribute cra = caseResult.Items.Where(i => i is CaseResultAttribute && (i as CaseResultAttribute).ResultAttributeTypeId == "14" /* Weiterleitungsgrund*/).FirstOrDefault() as CaseResultAttribute;
                                                    if (cra != null)
                                                    {
                                                        weiterleitung.Grund = (cra.AttributeValue.Item as DBRefValue).Name;
                                                    }

                                                    String text = "";
                                                    CaseResultAttribute crafehlendeInfo = caseResult.Items.Where(i => i is CaseResultAttribute && (i as CaseResultAttribute).ResultAttributeTypeId == "0" /* info */).FirstOrDefault() as CaseResultAttribute;
                                                    if (crafehlendeInfo != null)
                                                    {
                                                        text += (crafehlendeInfo.AttributeValue.Item as DBRefValue).Name;
                                                    }
                                                    weiterleitung.Text = text;
                                                    detailWeiterleitung.Weiterleitung = weiterleitung;
                                                    _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                }
                                                else
                                                {
                                                    // Any other result type becomes a referral naming
                                                    // the internal result type number, e.g. 'interne
                                                    // Prüf-ID: Nummer 99', and forces
                                                    // WeiterleitungErforderlich. A new result code
                                                    // therefore surfaces as a referral until it gets its
                                                    // own branch above this one.
                                                    BT_DetailPruefergebnis detailWeiterleitung = new BT_DetailPruefergebnis();
                                                    detailWeiterleitung.BetroffenePerson = new BT_BetroffenePerson();
                                                    if (detailPruefergebnis.BetroffenePerson != null)
                                                    {
                                                        detailWeiterleitung.BetroffenePerson.PartnerID = detailPruefergebnis.BetroffenePerson.PartnerID;
                                                    }
                                                    if (detailPruefergebnis.ProduktID != null)
                                                    {
                                                        detailWeiterleitung.ProduktID = detailPruefergebnis.ProduktID;
                                                    }
                                                    BT_Weiterleitung weiterleitung = new BT_Weiterleitung();
                                                    weiterleitung.Grund = "interne Prüf-ID: Nummer " + caseResult.ResultTypeId;
                                                    weiterleitung.Text = "unbekanntes Ergebnis";
                                                    detailWeiterleitung.Weiterleitung = weiterleitung;
                                                    _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.WeiterleitungErforderlich;
                                                    _pruefergebnis.DetailPruefergebnis.Add(detailWeiterleitung);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Type 36 carries the verdict for the whole application. Its level is mapped
                    // to a verdict, which is then written into the TarifergebnisArtID of the
                    // entries.
                    if (caseRisk.RiskTypeId == "36")    //36 = Antragsart
                    {
                        // Levels '1' and '4' give Normal, '0' gives Ablehnung, and '3' gives
                        // Entscheidungsvorschlag. Failing those, a level of '5' or an overall
                        // result level of '2' or '6' gives WeiterleitungErforderlich. That test
                        // comes before the '7' test, so level '7' yields WeiterleitungErforderlich
                        // when the overall level is '2' or '6', else Entscheidungsvorschlag. Any
                        // other level stays Normal.
                        BT_ST_ArtPruefergebnis art = BT_ST_ArtPruefergebnis.Normal;
                        if (caseRisk.ResultLevelId == "1") // Gruen
                        {
                            art = BT_ST_ArtPruefergebnis.Normal;
                        }
                        else if (caseRisk.ResultLevelId == "4") // White
                        {
                            art = BT_ST_ArtPruefergebnis.Normal;
                        }
                        else if (caseRisk.ResultLevelId == "0") // Rot
                        {
                            art = BT_ST_ArtPruefergebnis.Ablehnung;
                        }
                        else if (caseRisk.ResultLevelId == "3") // Gelb
                        {
                            art = BT_ST_ArtPruefergebnis.Entscheidungsvorschlag;
                        }
                        else if (caseRisk.ResultLevelId == "5" || _result.ResultLevelId == "2" || _result.ResultLevelId == "6") // Gelb
                        {
                            // At overall level '6', unless the product is 'Dread Disease', the
                            // verdict becomes Gesperrt when no life product reports IstNES and a
                            // risk of type 43 exists.
                            art = BT_ST_ArtPruefergebnis.WeiterleitungErforderlich;
                            // Wenn Bedarfsermittlung, kommt sie Weiterleitung.Grund durch, wenn auch Beruf gesperrt ist, dann die Weiterleitung entfernen
                            // in dem spez. Fall soll der gesperrte Beruf im Vorgrund stehen
                            if (_result.ResultLevelId == "6" && (detailPruefergebnis.ProduktID != "Dread Disease"))
                            {
                                // nur im Fall Dread Disease lassen wir weitere Dread Disease Details wie die Invaliditätssumme zu
                                bool nesFound = base.TAA.GetLebenProdukte()
                                    .Where(lp => lp.IstNES())
                                    .Any();
                                if (!nesFound)
                                {
                                    object oRiskBeruf = _risikoObjekte.Where(_ro => _ro is CaseRisk && (_ro as CaseRisk).RiskTypeId == "43").FirstOrDefault();
                                    if (oRiskBeruf != null)
                                    {
                                        // The template then carries a referral reading '<text of
                                        // the type-43 risk> ist nicht versicherbar' and is added
                                        // to the list together with that new referral.
                                        art = BT_ST_ArtPruefergebnis.Gesperrt;
                                        object oRisiko = (from object _ro
                                                          in _risikoObjekte
                                                          where _ro is CaseRisk && (_ro as CaseRisk).RiskTypeId == "43"
                                                          select _ro).FirstOrDefault();
                                        if (oRisiko != null)
                                        {
                                            if (detailPruefergebnis.Weiterleitung == null)
                                            {
                                                detailPruefergebnis.Weiterleitung = new BT_Weiterleitung();
                                                _pruefergebnis.DetailPruefergebnis.Add(detailPruefergebnis);
                                            }
                                            detailPruefergebnis.Weiterleitung.Grund = (oRisiko as CaseRisk).RiskText + " ist nicht versicherbar";
                                        }
                                    }
                                }
                            }
                        }
                        else if (caseRisk.ResultLevelId == "7") // Grau
                        {
                            art = BT_ST_ArtPruefergebnis.Entscheidungsvorschlag;
                        }

                        // The verdict is written into every entry whose TarifergebnisArtID is
                        // unset, Normal or Gesperrt, so earlier Ablehnung, Entscheidungsvorschlag
                        // or WeiterleitungErforderlich verdicts are kept. Example: one entry at
                        // Normal and one at Ablehnung, with verdict Entscheidungsvorschlag: only
                        // the first changes.
                        IEnumerable<BT_DetailPruefergebnis> detailErgebnissePasstHier = _pruefergebnis.DetailPruefergebnis.Where(_de => _de.TarifergebnisArtID == null || _de.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Normal || _de.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Gesperrt);
                        if (detailErgebnissePasstHier.Any())
                        {
                            // alle Details auf vorhandenes Ergebnis setzen wenn keins existiert oder ich noch die beste Entscheidung habe
                            foreach (BT_DetailPruefergebnis bdp in detailErgebnissePasstHier)
                            {
                                bdp.TarifergebnisArtID = art;
                            }
                            // eine BEdingung für Produkt BUZ+Plus, das muss Weiterleitung bleiben bis kein Risiko mehr vorliegt
                            if (!String.IsNullOrEmpty(detailPruefergebnis.ProduktID) && detailPruefergebnis.ProduktID.Contains("Berufsunfähigkeit"))
                            {
                                // For a product name containing 'Berufsunfähigkeit', entries at
                                // WeiterleitungErforderlich are overwritten as well. For example,
                                // a Normal verdict turns an earlier WeiterleitungErforderlich
                                // entry back into Normal.
                                foreach (BT_DetailPruefergebnis bdp in _pruefergebnis.DetailPruefergebnis.Where(_de => _de.TarifergebnisArtID == null || _de.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Normal || _de.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Gesperrt || _de.TarifergebnisArtID == BT_ST_ArtPruefergebnis.WeiterleitungErforderlich))
                                {
                                    bdp.TarifergebnisArtID = art;
                                }
                            }
                        }
                        else
                        {
                            // With no entry able to take the verdict, the template itself is added
                            // carrying it. So once a type-36 risk is processed, the list holds at
                            // least one entry.
                            detailPruefergebnis.TarifergebnisArtID = art;
                            _pruefergebnis.DetailPruefergebnis.Add(detailPruefergebnis);
                        }
                    }
                }
                // The trace runs for every risk, qualifying or not, and appends the result type
                // name, attribute names and values, explanations and missing information to _text.
                if (caseRisk.CaseResult != null)
                {
                    //! CompassErgebnis
                    foreach (CaseResult caseResult in caseRisk.CaseResult)
                    {
                        // The result type name starts each result's part of the trace, followed by
                        // '->'.
                        _text += caseResult.ResultTypeIdName + "->"; //Form: CaseError, Price, Risk, Case

                        foreach (object o in caseResult.Items)
                        {
                            if (o is CaseResultAttribute)  // Form: CaseResultAttribute 
                            {
                                CaseResultAttribute cra = o as CaseResultAttribute;
                                // _text already holds at least '->' from the risk type name at
                                // this point, so the attribute name is written for every
                                // attribute.
                                if (!String.IsNullOrEmpty(_text))
                                {
                                    _text += cra.ResultAttributeTypeIdName + ": ";
                                }

                                // A single value is written with its unit name directly after it,
                                // with no space between; a database reference contributes its
                                // name, and other value kinds write a placeholder text.
                                if (cra.AttributeValue.Item is SingleValue) // Form: SingleValue
                                {
                                    SingleValue sv = cra.AttributeValue.Item as SingleValue;
                                    _text += sv.Value;
                                    _text += sv.UnitName;
                                }
                                else if (cra.AttributeValue.Item is DBRefValue) // Form: DBRefValue
                                {
                                    DBRefValue dbv = cra.AttributeValue.Item as DBRefValue;
                                    _text += dbv.Name;
                                }
                                else
                                {
                                    _text += "<Datentyp wird noch nicht ausgewertet>";
                                }
                            }
                            else
                            {    // auf Explanation auswerten wegen Detaillierungsgrad
                                // Items that are neither attributes nor explanations are read as
                                // MissingInfo. Explanations get the prefix 'Erklärung: ' and
                                // missing information ' Fehlende Information: '. Successive items
                                // of one result follow each other without a separator.
                                if (o is Explanation)
                                {
                                    Explanation e = o as Explanation;
                                    _text += "Erklärung: " + e.Text;
                                }
                                else
                                {

                                    MissingInfo mi = o as MissingInfo;
                                    _text += " Fehlende Information: " + mi.CaseAttributeTypeIdName;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
