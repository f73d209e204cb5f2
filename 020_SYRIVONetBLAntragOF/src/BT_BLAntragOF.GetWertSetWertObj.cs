/*
 * Most members adapt untyped object arguments from the capture-field layer into calls on typed
 * get/set logic for a BT_ErfassungsfeldInfo. The typical wrapper casts the argument and, when a
 * non-null argument has the wrong type, logs a BT_Exception under the XPath log area and throws
 * it. A null argument is usually passed on as a typed null, but the guardian and
 * policyholder-relation setters reject null too. Two setters add their own logic: one creates and
 * links a new person for a member's name, and one checks an entered occupation against the health
 * and life lists. GetEfiAusFragekomplex builds one header field, with child fields and conditions,
 * from a question complex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Suche;
using BT_Berufkriterien = SYRIVO.Net.BL.KrankenBasis.Berufskriterien.BT_Berufkriterien;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Acts only on the key "NamedesMitglieds" and returns silently when any argument or the
        /// entered text is null. A new person is created only when the statutory health insurance
        /// exists and its member has no PartnerID yet. If a PartnerID is already set, the entered
        /// text is not written anywhere.
        /// </summary>
        public void SetWertNamedesMitglieds(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person,
                                            BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
            {
                return;
            }
            if (_person == null)
            {
                return;
            }
            if (_taa == null)
            {
                return;
            }
            if (_erfassungsfeldInfo.Schluessel == "NamedesMitglieds")
            {
                var x = _erfassungsfeldInfo.WertText();
                if (x == null)
                {
                    return;
                }
                var kv = _person.GesetzlicheKrankenversicherung;
                if (kv != null)
                {
                    var mitglied = kv.Mitglied;
                    if (mitglied == null)
                    {
                        // The member is created on demand so that the PartnerID check below always
                        // has an object to read.
                        kv.Mitglied = new BT_Mitglied();
                        mitglied = kv.Mitglied;
                    }
                    if (string.IsNullOrEmpty(mitglied.PartnerID))
                    {
                        // The new person is added to the TAA first, and its PartnerID is then read
                        // and stored on the member, which links the two by ID.
                        var neuekv = _taa.NeuePersonErstellenUndHinzufuegen();
                        neuekv.SetNameLang(x);
                        mitglied.PartnerID = neuekv.PartnerID;
                    }                   
                }                
            }
        }

        /// <summary>
        /// A null person reaches BT_BasisOF.GetWertPerson as a null BT_Partner. Unlike the
        /// account-holder getter, this call also passes Daten.
        /// </summary>
        public object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            var tmpPerson = _person as BT_Partner;
            if (_person != null && tmpPerson == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "getWertPerson benötigt BT_Parnter"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "getWertPerson benötigt BT_Parnter");
                throw ex;
            }
            return BT_BasisOF.GetWertPerson(_erfassungsfeldInfo, tmpPerson, Daten);
        }

        /// <summary>
        /// The key "Kontoinhaber" goes to GetWertKontoinhaber. Every other key falls back to the
        /// generic person getter, which is called here without Daten.
        /// </summary>
        private object GetWertKontoinhaberObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            var tmpPerson = _person as BT_Partner;
            if (_person != null && tmpPerson == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "getWertKontoinhaber benötigt BT_Partner"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "getWertKontoinhaber benötigt BT_Partner");
                throw ex;
            }
            if (_erfassungsfeldInfo.Schluessel == "Kontoinhaber")
            {
                return GetWertKontoinhaber(_erfassungsfeldInfo, tmpPerson);
            }
            return BT_BasisOF.GetWertPerson(_erfassungsfeldInfo, tmpPerson);
        }

        /// <summary>
        /// Plain delegation: any type check on the bank account object is left to AllgemeinOF.
        /// </summary>
        public object GetWertBankverbindungObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo,
                                               object _bankverbindung)
        {
            return AllgemeinOF.GetWertBankverbindungObj(_erfassungsfeldInfo, _bankverbindung);
        }

        /// <summary>
        /// Plain delegation to AllgemeinOF, with no cast or type check here.
        /// </summary>
        public object GetWertTAAObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _taa)
        {
            return AllgemeinOF.GetWertTAAObj(_erfassungsfeldInfo, _taa);
        }

        /// <summary>
        /// The argument must be a BT_TAA or null. A null is passed on to GetWertAbschluss as a
        /// typed null.
        /// </summary>
        public object GetWertAbschlussObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _taa)
        {
            var tmpTAA = _taa as BT_TAA;
            if (_taa != null && tmpTAA == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "getWertAbschluss benötigt BT_TAA"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "getWertAbschluss benötigt BT_TAA");
                throw ex;
            }
            return GetWertAbschluss(_erfassungsfeldInfo, tmpTAA);
        }

        /// <summary>
        /// The argument must be a BT_Antrag or null. A null is passed on to GetWertAntrag as a
        /// typed null.
        /// </summary>
        public object GetWertAntragObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _antrag)
        {
            var tmpAntrag = _antrag as BT_Antrag;
            if (_antrag != null && tmpAntrag == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "getWertantrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "getWertantrag benötigt BT_Antrag");
                throw ex;
            }
            return GetWertAntrag(_erfassungsfeldInfo, tmpAntrag);
        }

        /// <summary>
        /// Unlike the other wrappers, null is rejected here too. Every insured child is linked to
        /// the passed adult.
        /// </summary>
        public void SetWertIstErziehungsberechtigtObj(BT_ErfassungsfeldInfo _erfassungsfeldinfo, object _erwachsen)
        {
            var erz = _erwachsen as BT_Person;
            if (erz == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "SetWertIstErziehungsberechtigtObj benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "SetWertIstErziehungsberechtigtObj benötigt BT_Person");
                throw ex;
            }
            // Which persons count as children depends on the current Antrag. If there are no
            // children, the loop does nothing and no error is raised.
            var alleKinder = GetVersichertePersonen().Where(vp => vp.IstKind(Antrag));
            foreach (var kind in alleKinder)
            {
                AllgemeinOF.SetWertIstErziehungsberechtigt(_erfassungsfeldinfo, erz, kind);
            }
        }

        /// <summary>
        /// With a null person, SetWertPerson still runs; because the "is BT_Person" test then
        /// fails, the call goes to the generic setter.
        /// </summary>
        public void SetWertPersonObj(BT_ErfassungsfeldInfo _info, object _person)
        {
            var tmpPartner = _person as BT_Partner;
            if (_person != null && tmpPartner == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "setWertPerson benötigt BT_Partner"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "setWertPerson benötigt BT_Partner");
                throw ex;
            }
            SetWertPerson(_info, tmpPartner);
        }

        /// <summary>
        /// The key "KvBeruf" on a natural person stores the entered text only if the health
        /// occupation list has at least one match for it. In that case the text is stored verbatim,
        /// together with the key from BT_Berufkriterien; otherwise both are cleared. The life
        /// occupation is set to the first match's Treffer, so it can differ from the entered text.
        /// With null text both lookups are skipped, and all three values are set to null. Any other
        /// key, and any non-person partner, goes to the generic setter.
        /// </summary>
        public void SetWertPerson(BT_ErfassungsfeldInfo _info, BT_Partner _partner)
        {
            if (_info.Schluessel == "KvBeruf" && _partner is BT_Person)
            {
                var p = _partner as BT_Person;
                var berufText = _info.WertText();
                var berufListeKv = berufText != null
                                       ? BT_BerufeSucheKV.GetKrankenBerufOhneIndex(berufText)
                                       : null;
                if (berufListeKv != null && berufListeKv.Count() > 0)
                {
                    p.SetKVBeruf(berufText);
                    p.SetKVBerufsschluessel(BT_Berufkriterien.GetBerufsschluessel(berufText));
                }
                else
                {
                    p.SetKVBeruf(null);
                    p.SetKVBerufsschluessel(null);
                }
                var berufListeLeben = berufText != null
                                          ? BT_BerufeSucheKV.GetLebenBerufOhneIndex(berufText)
                                          : null;
                if (berufListeLeben != null && berufListeLeben.Count() > 0)
                {
                    // FirstOrDefault cannot return null here, because the list was checked to have
                    // at least one entry.
                    p.SetBeruf(berufListeLeben.FirstOrDefault().Treffer);
                }
                else
                {
                    p.SetBeruf(null);
                }
            }
            else
            {
                BT_BasisOF.SetWertPerson(_info, _partner);
            }
        }

        /// <summary>
        /// This requires a BT_Person, which is stricter than the getter side, where any BT_Partner
        /// is accepted. A null is passed on to either branch.
        /// </summary>
        private void SetWertKontoinhaberObj(BT_ErfassungsfeldInfo _info, object _person)
        {
            var tmpPerson = _person as BT_Person;
            if (_person != null && tmpPerson == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "setWertKontoinhaber benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "setWertKontoinhaber benötigt BT_Person");
                throw ex;
            }
            if (_info.Schluessel != "Kontoinhaber")
            {
                BT_BasisOF.SetWertPerson(_info, tmpPerson); // schlüssel muss ungleich Kontoinhaber sein
            }
            else
            {
                SetWertKontoinhaber(_info, tmpPerson);
            }
        }

        /// <summary>
        /// The argument must be a BT_TAA or null before it is handed to AllgemeinOF.SetWertTAA.
        /// </summary>
        public void SetWertTAAObj(BT_ErfassungsfeldInfo _info, object _taa)
        {
            var tmpTAA = _taa as BT_TAA;
            if (_taa != null && tmpTAA == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "setWertTAA benötigt BT_TAA"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "setWertTAA benötigt BT_TAA");
                throw ex;
            }
            AllgemeinOF.SetWertTAA(_info, tmpTAA);
        }

        /// <summary>
        /// The argument must be a BT_Antrag or null. A null is passed on to SetWertAntrag.
        /// </summary>
        public void SetWertAntragObj(BT_ErfassungsfeldInfo _info, object _antrag)
        {
            var tmpAntrag = _antrag as BT_Antrag;
            if (_antrag != null && tmpAntrag == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "setWertAntrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "setWertAntrag benötigt BT_Antrag");
                throw ex;
            }
            SetWertAntrag(_info, tmpAntrag);            
        }

        /// <summary>
        /// Only a legal person (BT_JuristischePerson) or null is accepted. The class's own TAA is
        /// passed as the third argument.
        /// </summary>
        private void SetWertAnsprechparnterObj(BT_ErfassungsfeldInfo _info, object _partner)
        {
            var tmpPartner = _partner as BT_JuristischePerson;
            if (_partner != null && tmpPartner == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                   BT_ST_Meldungsart.Fehler, null, "SetWertAnsprechparter benötigt BT_JuristischePerson"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "SetWertAnsprechparter benötigt BT_JuristischePerson");
                throw ex;
            }
            SetWertAnsprechparnter(_info, tmpPartner, TAA);
        }

        /// <summary>
        /// Despite the parameter name, this expects a BT_TAA or null and hands it to
        /// SetWertAbschluss.
        /// </summary>
        public void SetWertAbschlussObj(BT_ErfassungsfeldInfo _info, object _antrag)
        {
            var tmpTAA = _antrag as BT_TAA;
            if (_antrag != null && tmpTAA == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                   BT_ST_Meldungsart.Fehler, null, "setWertAntrag benötigt BT_TAA"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "setWertAntrag benötigt BT_TAA");
                throw ex;
            }
            SetWertAbschluss(_info, tmpTAA);
        }

        /// <summary>
        /// Plain delegation: AllgemeinOF handles the untyped bank account object.
        /// </summary>
        public void SetWertBankverbindungObj(BT_ErfassungsfeldInfo _info, object _bankverbindung)
        {
            AllgemeinOF.SetWertBankverbindungObj(_info, _bankverbindung);
        }

        /// <summary>
        /// Null is rejected here too. The relation is set against the policyholder that Antrag
        /// currently returns, so Antrag must already have one.
        /// </summary>
        public void SetWertPartnerBeziehungZuVnObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _partner)
        {
            var pBezVN = _partner as BT_Partner;
            if (pBezVN == null)
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, null, "SetWertPartnerBeziehungZuVnObj benötigt BT_Partner"), null);
                Log4BT.Fehler(BT_LogBereich.XPath, ex, "SetWertPartnerBeziehungZuVnObj benötigt BT_Partner");
                throw ex;
            }
            BT_BasisOF.SetWertPartnerBeziehungZuVn(_erfassungsfeldInfo, pBezVN, Antrag.GetVersicherungsnehmer());
        }

        /// <summary>
        /// This calls the full builder with every flag false. That includes _seitenTeilung2zu1,
        /// which defaults to true in the full builder.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetEfiAusFragekomplexKundenrechner(BT_Fragenkomplex _fragenKomplex,
                                                                          string _zuordnung)
        {
            return GetEfiAusFragekomplex(_fragenKomplex, _zuordnung, false, false, false, false);
        }

        /// <summary>
        /// The method returns a list with at most one header field. The header title comes from
        /// Bezeichnung, else from the text of the matching outline point, else it is empty. The
        /// header key joins the assignment (hyphens become underscores) with "CCCFragenkomplex="
        /// and the complex's ArtID. For example, "VP-1" with ArtID 12 gives
        /// "VP_1CCCFragenkomplex=12" before it is cleaned up.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetEfiAusFragekomplex(BT_Fragenkomplex _fragenKomplex,
                                                              string _zuordnung, bool _nieUpdate = false,
                                                              bool _immerUpdate = false, bool _felderNieSperren = false,
                                                              bool _seitenTeilung2zu1 = true)
        {
            var retListe = new List<BT_ErfassungsfeldInfo>();
            // _zuordnung must not be null, because Replace is called on it directly.
            var zuordnung = _zuordnung.Replace("-", "_");
            BT_ErfassungsfeldInfo efiFK = null;
            if (!string.IsNullOrEmpty(_fragenKomplex.Bezeichnung))
            {
                efiFK = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, _fragenKomplex.Bezeichnung);
            }
            else
            {
                var gl = SucheGliederungspunkt(_fragenKomplex);
                if (gl != null)
                {
                    efiFK = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, gl.Text);
                }
                else
                {
                    efiFK = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, "");
                }
            }
            var schluesFKTMP = "";
            if (efiFK != null)
            {
                efiFK.Schluessel = zuordnung + "CCCFragenkomplex=" + _fragenKomplex.ArtID.Wert;
                // The uncleaned key is kept here and passed to the element builder, so child keys
                // are derived from the raw form rather than the cleaned one.
                schluesFKTMP = efiFK.Schluessel;
                efiFK.Schluessel = efiSchluesselBereinigen(efiFK.Schluessel);
                ErzeugeUidAusEfiAnzeigeText(efiFK);
            }
            // These accumulators are passed by ref through the element processing, so state found
            // in one element carries over to later ones. Only the condition generators are read
            // again in this method.
            var bedGenerators = new List<BT_BedingungGenerator>();
            BT_ErfassungsfeldInfo<string> tmpEntweder = null;
            BT_ErfassungsfeldInfo<string> tmpVersicherungsfall = null;
            BT_ErfassungsfeldInfo<string> tmpAutomatisch = null;
            BT_ErfassungsfeldInfo<string> tmpNegativ = null;
            BT_ErfassungsfeldInfo<string> tmpDynAntrTariftext = null;
            var istdynAntrBerechnungElement5Kopf = false;
            // Only the first element's technical info is checked for the ID "rechneMich". The flag
            // stays false for an empty element list.
            if (_fragenKomplex.Element.Count > 0)
            {
                istdynAntrBerechnungElement5Kopf =
                    _fragenKomplex.Element[0].TechnischeInfo.Where(_t => _t.ID == "rechneMich").Any();
            }
            var einzelfrage3V2 = false;
            efiFK.KindInfos.AddRange(GetEfisAusElementListe(_fragenKomplex.Element, schluesFKTMP,
                                                            istdynAntrBerechnungElement5Kopf,
                                                            ref bedGenerators, ref tmpEntweder,
                                                            ref tmpVersicherungsfall, ref tmpAutomatisch,
                                                            ref tmpNegativ, ref tmpDynAntrTariftext,
                                                            ref einzelfrage3V2, _nieUpdate,
                                                            _immerUpdate, _felderNieSperren, _seitenTeilung2zu1));
            //füge BedingungsBlock (falls nötig) hinzu
            if (bedGenerators.Count > 0)
            {
                // Conditions are attached after the children are built, because the generators are
                // collected while the elements are processed.
                foreach (var bg in bedGenerators)
                {
                    efiFK.AddBedingung(bg);
                }
            }
            // A complex that yields no child fields returns an empty list rather than a header on
            // its own.
            if (efiFK.KindInfos.Count > 0)
            {
                retListe.Add(efiFK);
            }
            return retListe;
        }
    }
}
