/*
 * Builds the list of input-field descriptors for a person's first health-question page from the
 * question complexes of the person's risk-check record: occupation, hobby, abroad, insurance,
 * income and health. Each complex is converted through allgAntragOF. The ref flag _pruefenButton
 * is only ever set to true here and is never reset. If the person has no risk-check record, an
 * empty one is added to the person's additional data first. A non-empty expander text is then
 * attached to every collected group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    /// <summary>
    /// Das ist ein paralleles BLL für Leben
    /// </summary>
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Returned entries follow the lookup order: occupation, hobby, abroad, insurance, income,
        /// health. Hobby entries may be folded into the first entry instead of being appended.
        /// </summary>
        List<BT_ErfassungsfeldInfo> GetGesundheitsFrage1ErfassungsfeldInfo(BT_Person vp, string _zuordnung, ref bool _pruefenButton,
                                                                            bool _scanAntrag, string _expanderinfo)
        {

            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();

            // hole fragenkomplex für Beruf 
            BT_Risikopruefung rp = null;
            // The new record is added to the person, so it is kept and reused by later calls.
            if (vp.GetRisikopruefung() == null || vp.GetRisikopruefung().Count <= 0)
            {
                rp = new BT_Risikopruefung();
                vp.ZusaetzlichePartnerdaten.Add(rp);
            }
            else rp = vp.GetRisikopruefung()[0];

            var bf = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Beruf);

            if (bf != null)
            {
                // For occupation the flag depends on the raw element count, even if the conversion
                // returns no descriptors.
                if (bf.Element.Count > 0)
                {
                    _pruefenButton = true;
                }
                erfassungsfeldInfos.AddRange(allgAntragOF.GetEfiAusFragekomplex(bf, _zuordnung, _scanAntrag, false, false, true));
            }

            // hole fragenkomplex für Hobby
            var bf2 = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Hobby);

            if (bf2 != null)
            {
                var hobbyListE = allgAntragOF.GetEfiAusFragekomplex(bf2, _zuordnung, _scanAntrag, false, false, true);
                if (hobbyListE.Count > 0)
                {
                    _pruefenButton = true;
                    // Hobby children and conditions are merged into the first collected
                    // descriptor, normally the occupation group, rather than forming their own
                    // groups. Example: an occupation group with 3 children and two hobby groups
                    // with 2 children each give one group with 7 children.
                    if (erfassungsfeldInfos.Count > 0)
                    {
                        // If nothing has been collected yet, the hobby descriptors are added
                        // unchanged in the else branch.
                        foreach (var hobby in hobbyListE)
                        {
                            erfassungsfeldInfos[0].KindInfos.AddRange(hobby.KindInfos);
                            erfassungsfeldInfos[0].Bedingungen.AddRange(hobby.Bedingungen);
                        }
                    }
                    else erfassungsfeldInfos.AddRange(hobbyListE);
                }
            }

            // hole fragenkomplex für Ausland
            var bf3 = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Ausland);

            if (bf3 != null)
            {
                var aeE = allgAntragOF.GetEfiAusFragekomplex(bf3, _zuordnung, _scanAntrag, false, false, true);
                if (aeE.Count > 0)
                {
                    _pruefenButton = true;
                    erfassungsfeldInfos.AddRange(aeE);
                }
            }

            // hole fragenkomplex für Versicherung 
            var bf4 = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Versicherung);

            if (bf4 != null)
            {
                var listVE = allgAntragOF.GetEfiAusFragekomplex(bf4, _zuordnung, _scanAntrag, false, false, true);
                if (listVE.Count > 0)
                {
                    _pruefenButton = true;
                    // Children titled "Zweck der Risiko-Versicherung" are looked up in the first
                    // insurance descriptor. The first one found is taken out of it, and the
                    // matches are appended after the insurance list as top-level entries.
                    var znaE = listVE.FirstOrDefault().KindInfos
                        .Where(k => k.AnzeigeText == "Zweck der Risiko-Versicherung").ToList();
                    if (znaE.Count() != 0)
                    {
                        listVE.FirstOrDefault().KindInfos.Remove(znaE.FirstOrDefault());
                    }

                    erfassungsfeldInfos.AddRange(listVE);
                    erfassungsfeldInfos.AddRange(znaE);
                }
            }

            // hole fragenkomplex für Einkommen

            var bf5 = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Einkommen);

            if (bf5 != null)
            {
                if (bf5.Element.Count > 0)
                {
                    _pruefenButton = true;
                }

                foreach (var element in bf5.Element)
                {
                    // The calculation flag is read from the first element's technical info for
                    // every element, not from the current element.
                    bool hatRechneBeinhaltet = bf5.Element[0].TechnischeInfo.Where(_t => _t.ID == "rechneMich").Any();

                    // Each income element is converted separately under the fixed label
                    // "Einkommen".
                    var knE = allgAntragOF.GetEfiAusGliederungspunkt(element as BT_Gliederungspunkt, "Einkommen", _zuordnung,
                        hatRechneBeinhaltet, _scanAntrag, false, false, true);

                    erfassungsfeldInfos.AddRange(knE);
                }
            }

            var bf6 = SucheFragenkomplex(rp.Fragenkomplex, BT_EnumFragenkomplexArtBasis.Gesundheit);

            if (bf6 != null)
            {
                // The counter rises for every element, including those that are not outline
                // points. The label index is therefore the element's 1-based position: a point at
                // the third position gets "Gesundheit[3]".
                int gpFragenKomplexZaehler = 0;
                if (bf6.Element.Count > 0)
                {
                    _pruefenButton = true;
                }
                foreach (var element in bf6.Element)
                {
                    gpFragenKomplexZaehler += 1;
                    if (element is BT_Gliederungspunkt)
                    {
                        string gpFragenKomplexZaehlerText = "Gesundheit[" + gpFragenKomplexZaehler.ToString() + "]";
                        bool hatRechneBeinhaltet = bf6.Element[0].TechnischeInfo.Where(_t => _t.ID == "rechneMich").Any();

                        bool rechneMich = hatRechneBeinhaltet;
                        // Points whose text mentions "Hausarzt" but not "Allgemein" are converted
                        // with the calculation flag off, whatever the first element says.
                        if(!string.IsNullOrEmpty((element as BT_Gliederungspunkt).Text) &&
                            (element as BT_Gliederungspunkt).Text.Contains("Hausarzt") &&
                            !(element as BT_Gliederungspunkt).Text.Contains("Allgemein")) {
                       
                            rechneMich = false;
                        }
                        var gpefi = allgAntragOF.GetEfiAusGliederungspunkt(element as BT_Gliederungspunkt,
                                    gpFragenKomplexZaehlerText, _zuordnung, rechneMich, _scanAntrag, false, false, true);

                        erfassungsfeldInfos.AddRange(gpefi);
                    }
                    else if (element is BT_EinfacheFrage)
                    {
                        // A simple question converts the whole complex in one call and ends the
                        // loop. Outline points before it have already been added by then.
                        var gefi = allgAntragOF.GetEfiAusFragekomplex(bf6, _zuordnung, _scanAntrag, false, false, true);
                        erfassungsfeldInfos.AddRange(gefi);
                        break;
                    }
                }
            }

            // An empty or null expander text leaves the descriptors unchanged.
            if (!string.IsNullOrEmpty(_expanderinfo)) {
                foreach (BT_ErfassungsfeldInfo gruppeEfi in erfassungsfeldInfos) {
                    fuegtExpanderInfoein(gruppeEfi, new BT_AuswahlEintrag<string>("ExpanderInfo", _expanderinfo));
                }
            }
            return erfassungsfeldInfos;
        }

        /// <summary>
        /// The same entry instance is added to the group itself. It is also added, recursively, to
        /// each child that has children of its own and a null Typ. Leaf children and typed children
        /// do not receive it, and neither do their descendants.
        /// </summary>
        static void fuegtExpanderInfoein(BT_ErfassungsfeldInfo gruppeEfi, BT_AuswahlEintrag<string> _wert) {

            gruppeEfi.DatenPaare.Add(_wert);
            foreach (var kindInfo in gruppeEfi.KindInfos) {


                if (kindInfo.KindInfos != null && kindInfo.KindInfos.Any()) {
                    if (kindInfo.Typ == null) {
                        fuegtExpanderInfoein(kindInfo, _wert);
                    }
                }

            }
        }
    }

}
