/*
 * Transfers values entered in a GUI form tree of BT_ErfassungsfeldInfo nodes onto the
 * policyholder, an optional partner, the children and their health products in this care-insurance
 * calculator. GetEfi walks a path of group keys down the KindInfos tree. The three entry methods
 * use it to find the group for the policyholder, the partner or the children, then pass that
 * group's child fields to SetPersonErfassungsfelder. That method dispatches on each field key to
 * change the person, insurance flags, product start, payment mode, civil-servant tariffs or daily
 * allowances. Some fields reach beyond the person: they create or delete the partner, create a
 * child for a policyholder under 18, or reset tariffs for civil servants. Across calls it keeps
 * m_vorgabeGeaendert, the per-person birth-date-changed flags and PartnerVersichernOffenlassen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_MeldungsID = SYRIVO.Net.BL.Kranken.BT_Kranken.BT_MeldungsID;

namespace SYRIVO.Net.BL.KrankenOF
{
    namespace Rechner.Pflege
    {
        /// <summary>
        /// Implementierung BT_PflegeRechnerOF für Ableitung der Produktbausteine und Tarife für die 3-stufige,
        /// monatliche Pflegeversicherung gemäß Produktionsanforderung
        /// </summary>
        public partial class BT_PflegeRechnerOF : BT_KrankenOF
        {
            /// <summary>
            /// Returns the first node matching condition after descending through the nodes named
            /// in _parentKeys, one tree level per key. Example: with the keys
            /// ExpanderModulUeberschrift and GruppeAllePersonen it finds the top-level node with
            /// the first key, then the node with the second key among that node's KindInfos, and
            /// finally tests condition against the KindInfos of that second node. A null list gives
            /// null, and a null or empty key path tests condition on the top level only.
            /// </summary>
            private static BT_ErfassungsfeldInfo GetEfi(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo, IEnumerable<string> _parentKeys, Func<BT_ErfassungsfeldInfo, bool> condition)
            {
                if (_erfassungsfeldInfo == null)
                {
                    return null;
                }

                if (_parentKeys == null)
                {
                    return _erfassungsfeldInfo.FirstOrDefault(condition);
                }

                // efiCurrent moves one level down per key; if any key along the path is missing,
                // the lookup returns null instead of searching elsewhere.
                List<BT_ErfassungsfeldInfo> efiCurrent = _erfassungsfeldInfo;
                foreach (string parentKey in _parentKeys)
                {
                    BT_ErfassungsfeldInfo efi = efiCurrent.FirstOrDefault(_x => _x.Schluessel == parentKey);
                    if (efi == null)
                    {
                        return null;
                    }
                    efiCurrent = efi.KindInfos;
                }

                // condition is applied only at the last level reached, never to the path nodes
                // themselves.
                return efiCurrent.FirstOrDefault(condition);
            }

            /// <summary>
            /// Zuordnung der gelieferten Infos zu Produkt
            /// </summary>
            /// <param name="_erfassungsfeldInfo">Von GUI gelieferte InfoEingabeFelder</param>
            public void SetKundeErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
            {
                // In Angebot Plus mode the policyholder group sits one level deeper, under
                // GruppeAllePersonen; otherwise it lies directly under the expander node.
                List<string> parentKeys = new List<string> { "ExpanderModulUeberschrift" };
                if (TAA.IstAngebotPlus())
                {
                    parentKeys.Add("GruppeAllePersonen");
                }

                // Matched by prefix, so any key beginning with GruppeVN qualifies, and the first
                // such node in list order wins.
                BT_ErfassungsfeldInfo gruppeVNEfi = GetEfi(_erfassungsfeldInfo, parentKeys, efi => efi.Schluessel.StartsWith("GruppeVN"));
                if (gruppeVNEfi == null)
                {
                    // Without a matching group the customer is left unchanged.
                    return;
                }
                BT_Person vn = getKunde();
                SetPersonErfassungsfelder(vn, gruppeVNEfi.KindInfos);
            }

            /// <summary>
            /// Finds GruppePartner under the expander and GruppeAllePersonen and applies its fields
            /// to the existing partner. Nothing happens if the group or the partner is missing, so
            /// this path never creates a partner; only the PartnerVersichernJN field does that.
            /// </summary>
            public void SetPartnerErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
            {
                BT_ErfassungsfeldInfo gruppePartnerEfi = GetEfi(_erfassungsfeldInfo, new[] { "ExpanderModulUeberschrift", "GruppeAllePersonen" }, 
                                                                efi => efi.Schluessel == "GruppePartner");
                if (gruppePartnerEfi == null)
                {
                    return;
                }
                BT_Person partner = getPartner();
                if (partner == null)
                {
                    return;
                }
                SetPersonErfassungsfelder(partner, gruppePartnerEfi.KindInfos);
            }


            /// <summary>
            /// Zuordnung der Infos zu allen Kindern
            /// </summary>
            /// <param name="_erfassungsfeldInfo">Von GUI gelieferte InfoEingabeFelder</param>
            private void SetKinderErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
            {
                BT_ErfassungsfeldInfo gruppeKinderEfi = GetEfi(_erfassungsfeldInfo, new[] { "ExpanderModulUeberschrift", "GruppeAllePersonen" }, efi => efi.Schluessel == "GruppeKinder");
                if (gruppeKinderEfi == null)
                {
                    return;
                }

                // With exactly one child, the group's own child fields describe that child
                // directly, and GetKind(0) receives them without any per-child subgroup.
                if (AnzahlKinder == 1)
                {
                    BT_Person kind = GetKind(0);
                    if (kind == null)
                    {
                        return;
                    }

                    SetPersonErfassungsfelder(kind, gruppeKinderEfi.KindInfos);
                    return;
                }

                // Otherwise each subgroup whose key starts with kind carries the fields of one
                // child.
                foreach (BT_ErfassungsfeldInfo efi in gruppeKinderEfi.KindInfos.Where(_efi => _efi.Schluessel.StartsWith("kind")))
                {
                    int index;
                    // Every character except digits and dots is stripped and the remainder is
                    // parsed as the index passed to GetKind, e.g. kind2 gives 2. A key with no
                    // digits, or one with a dot such as kind1.5, fails to parse and ends the whole
                    // loop. An index for which GetKind returns null also ends it, so later
                    // subgroups are skipped.
                    if (!int.TryParse(Regex.Replace(efi.Schluessel, "[^0-9.]", ""), out index))
                    {
                        return;
                    }

                    BT_Person kind = GetKind(index);
                    if (kind == null)
                    {
                        return;
                    }

                    SetPersonErfassungsfelder(kind, efi.KindInfos);
                }
            }

            /// <summary>
            /// Applies one person's field nodes in list order. The catch turns any exception into
            /// an error message Wertbildung_004 and stops processing the fields that follow.
            /// </summary>
            private void SetPersonErfassungsfelder(BT_Person _person, IEnumerable<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
            {
                try
                {
                    foreach (BT_ErfassungsfeldInfo efield in _erfassungsfeldInfo)
                    {
                        var efiSchluessel = efield.Schluessel;
                        // The customer and partner are fetched again for every field, so a partner
                        // created or deleted by an earlier field is seen by later ones.
                        BT_Person vn = getKunde();
                        BT_Person pa = getPartner();

                        // Any key starting with Geburtsdatum takes this branch; all other keys go
                        // through the else branch below.
                        if (efiSchluessel.StartsWith("Geburtsdatum"))
                        {
                            // das Geburtsdatum aus dem ErfassungsfeldInfo wird mit den Daten der Klasse BT_Person
                            // bzw.der relevanten Klassen fuer den Unterteil synchronisiert.
                            DateTime? gebdat = BT_DMSchnittstelleErweiterungen.WertDatum(efield);
                            _person.SetGeburtsdatum(gebdat.ToString());
                            // The map is created on first use and kept on the instance across
                            // calls.
                            if (m_vorgabeGeaendert == null)
                            {
                                m_vorgabeGeaendert = new Dictionary<string, bool>();
                            }
                            // A person gets an entry only once, the first time they have a birth
                            // date; later calls never change or remove it.
                            if (m_vorgabeGeaendert.All(_w => _w.Key != _person.PartnerID))
                            {

                                if (_person.Geburtsdatum_DateTime.HasValue)
                                {
                                    m_vorgabeGeaendert.Add(_person.PartnerID, true);
                                };
                            };

                            // Only a field reported as changed resets NPV to its minimum daily
                            // rate and records which person's birth date changed.
                            if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(efield))
                            {
                                SetNPVAufMinTagessatz(_person);

                                //NETCTRLKV-1578
                                // merken, ob das Geburtsdatum der Person geändert ist.
                                //die Prüfung ist nur bis zum zweiten Kind möglich
                                if (_person.PartnerID == vn.PartnerID)
                                {
                                    gebDatVNGeaendert = true;
                                }
                                else
                                {
                                    if (pa != null && _person.PartnerID == pa.PartnerID)
                                    {
                                        gebDatPartnerGeaendert = true;
                                    }
                                    else
                                    {
                                        // Children are ranked in the order
                                        // GetKinderZuPerson(VN_ID) returns them, counting from 1,
                                        // and only the first two set a flag; a change for the
                                        // third child sets none.
                                        List<BT_Person> kinder = Daten.GetKinderZuPerson(VN_ID).ToList();
                                        if (kinder.Any())
                                        {
                                            int k = 1;
                                            foreach (BT_Person kind in kinder)
                                            {
                                                if (kind.PartnerID == _person.PartnerID)
                                                {
                                                    if (k == 1)
                                                    {
                                                        gebDatK1Geaendert = true;
                                                    }
                                                    if (k == 2)
                                                    {
                                                        gebDatK2Geaendert = true;
                                                    }
                                                }

                                                k++;
                                            }
                                        }
                                    }


                                }
                            }

                            // The under-18 check applies only to the policyholder, and it runs
                            // whether or not the birth-date field was changed.
                            if (_person.PartnerID == vn.PartnerID)
                            {
                                if (_person.Geburtsdatum_DateTime.HasValue)
                                {
                                    // Age is taken on the first day of the next month. Example: a
                                    // policyholder who turns 18 only after that date counts as 17
                                    // and takes the branch below.
                                    DateTime stichtag = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                                    if (BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, stichtag) < 18)
                                    {
                                        // Besides blocking the calculation, the policyholder's
                                        // product is removed and they are marked as not insured,
                                        // so only children can carry a tariff.
                                        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.keinTarif_3;    //gerechnet wird nicht für VN unter18
                                        LoescheKrankenProduktFuerPerson(_person);
                                        SetPersonVersichernJN(false, _person);    //VN und op nicht mitversichern

                                        // When no child exists yet, one is created so that someone
                                        // remains to be insured.
                                        if (AnzahlKinder == 0)
                                        {
                                            SetAnzahlKinder(1);    //lege Kind an, nur beitragspflichtig
                                            //suche Kind mit Verwendung, dazu stehen max. 2 zur Verfügung
                                            List<BT_Partner> kinderVerwendung = new List<BT_Partner>();
                                            if (PartnerListe != null)    
                                            {
                                                // Collects every partner linked to the policyholder
                                                // as Kind_03, Pflegekind_05 or Stiefkind_04.
                                                kinderVerwendung.AddRange(PartnerListe.Where(_x => _x.Partnerbeziehung.Any(_y => _y.PartnerID.Equals(VN_ID) && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))));
                                            }

                                            if (kinderVerwendung != null && kinderVerwendung.Count > 0)
                                            {
                                                // Each of these gets the policyholder's birth date
                                                // and sex.
                                                foreach (BT_Person kindV in kinderVerwendung.Select(kind => kind as BT_Person))
                                                {
                                                    kindV.SetGeburtsdatum(_person.Geburtsdatum_Datum);
                                                    kindV.Geschlecht = _person.Geschlecht;
                                                }
                                            }
                                        }
                                    }


                                }
                            }
                        }

                        
                        else
                        {
                            // These two prefix checks run before the switch and use continue, so
                            // such keys never reach the switch cases.
                            if (efield.Schluessel.StartsWith("Geschlecht"))
                            {
                                _person.SetGeschlecht(BT_DMSchnittstelleErweiterungen.WertText(efield));
                                continue;
                            }

                            if (efield.Schluessel.StartsWith("BedarfBundesland"))
                            {
                                SetWertBedarfBundesland(efield, _person);
                                continue;
                            }

                            //Berufstätigkeit der VN und op
                            switch (efiSchluessel)
                            {
                                // PartnerVersichernOffenlassen becomes true only when the
                                // policyholder is newly set to not insured while there is no
                                // partner and no child. It becomes false when the policyholder is
                                // insured or children exist. Example: an answer of no while a
                                // partner exists leaves the flag unchanged.
                                case "KundeVersichern":
                                    bool? kundeVersichern = BT_DMSchnittstelleErweiterungen.WertBool(efield);
                                    SetPersonVersichernJN(kundeVersichern, _person);
                                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(efield) && kundeVersichern == false && getPartner() == null && AnzahlKinder == 0)
                                    {
                                       PartnerVersichernOffenlassen = true;
                                    }
                                    if (kundeVersichern == true || AnzahlKinder > 0)
                                    {
                                        PartnerVersichernOffenlassen = false;
                                    }
                                    break;


    
                                // Both keys are handled alike: the text becomes the person's job,
                                // and the derived job key is set from it.
                                case "BerufVNA":
                                case "BerufVN":
                                    string berufVN = BT_DMSchnittstelleErweiterungen.WertText(efield);
                                    _person.SetKVBeruf(berufVN);
                                    SetKVBerufsschluessel(_person);
                                    break;


                                // The new position is stored first, so IstBeamter already sees it.
                                case "StellungBeruf":
                                    _person.SetStellungImBeruf(BT_DMSchnittstelleErweiterungen.WertText(efield));
                                    // For a civil servant the daily-allowance preset is cleared,
                                    // any NPV tariff is removed and the three standard daily
                                    // allowances are set to 0. Only after that is the
                                    // civil-servant daily-allowance tariff set.
                                    if (_person.IstBeamter())
                                    {
                                        //NETCTRLKV-1860-PTF
                                        //wenn Person als Beamter kalkuliert wird, dann Erstattung löschen auf NULL setzen
                                        //NETCTRLKV-1973 letzte Ergänzung in dieser Änderung, NETKONF-8758, NETKONF-8800
                                        //wird das hier nicht erfasst kommt es zum abbruch oder zu Meldungen bei der pruefung tester()
                                        //weil Tarif und verwendung nicht übereinstimmen
                                        SetPflegeTagegeldVoreinstellung(_person, null);    //neuer Wert nach Berufsstatus ist Beamten
                                                                                           //NETKONF-11252
                                        //war erfasst Tarifstufe NPV, wenn NPV dann Tarif löschen
                                        if (HoleKrankenProdukt(_person).HatNPV())
                                        {
                                            HoleKrankenProdukt(_person).SetzeOderLoescheTarif(KV_TARIFE.NPV_VN.ToString(), false);
                                        }
                                        HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(0, KV_TARIFE.PflegeTagegeld_1.ToString());
                                        HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(0, KV_TARIFE.PflegeTagegeld_2.ToString());
                                        HoleKrankenProdukt(_person).SetzeOderLoescheTagegeld(0, KV_TARIFE.PflegeTagegeld_3.ToString());
                                        SetTarifGesetztFuerPerson(KV_TARIFE.PflegeTagegeld_Beamte.ToString(), _person, true);
                                    }
                                    break;

                                //hier Partner kontrollieren
                                case "PartnerVersichernJN":
                                    // Any change to this field closes the open partner decision.
                                    BT_Person partner = getPartner();
                                    if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(efield))
                                    {
                                        PartnerVersichernOffenlassen = false;
                                    }
                                    bool? partnerVersichern = BT_DMSchnittstelleErweiterungen.WertBool(efield);
                                   
                                    // A yes without a partner creates one.
                                    if (partnerVersichern == true && partner == null)
                                    {
                                        ErzeugePartner();
                                        partner = getPartner();
                                        //kein Vertragspartner gesetzt, dann setze von existierendem Partner
                                        if (partner.Gruppenvertragspartner == null)
                                        {
                                            // A new partner without a group contract partner takes
                                            // it from the first person in PartnerListe that has
                                            // one.
                                            if (PartnerListe.OfType<BT_Person>().Any(p => p.Gruppenvertragspartner != null))
                                            {
                                                partner.Gruppenvertragspartner = PartnerListe.OfType<BT_Person>().FirstOrDefault(p => p.Gruppenvertragspartner != null).Gruppenvertragspartner; ;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A no with an existing partner deletes the partner's
                                        // product and the partner itself.
                                        if (partnerVersichern == false && partner != null)
                                        {
                                            this.LoescheKrankenProduktFuerPerson(partner);
                                            LoeschePartner();
                                            // This return leaves the whole method, so any later
                                            // fields of this person are not applied.
                                            return;
                                        }
                                    }
                                    if (partner == null)
                                    {
                                        // No partner to insure: the person's remaining fields
                                        // (start, payment mode, discount level, tariffs) still
                                        // apply.
                                        continue;
                                    }
                                    // A null answer with an existing partner also reaches here; as
                                    // it is not false, the partner is marked as already on the
                                    // product.
                                    SetPersonVersichernJN(partnerVersichern, partner);
                                    if (partnerVersichern == false)
                                    {
                                        this.LoescheKrankenProduktFuerPerson(partner);
                                    }
                                    else
                                    {
                                        WarSchonAufProduktFuerPerson(partner.PartnerID, true);
                                    }
                                    break;

                                case "AnzahlKinder":
                                    // A missing count is passed through, and because null > 0 is
                                    // false it never marks the person.
                                    int? anzahlKinder = BT_DMSchnittstelleErweiterungen.WertZahl(efield);
                                    SetAnzahlKinder(anzahlKinder);
                                    if (anzahlKinder > 0)
                                    {
                                        WarSchonAufProduktFuerPerson(_person.PartnerID, true);
                                    }
                                    break;

                                case "BerufKind":
                                    // A yes maps to Angestellter_01, and a no or a missing value
                                    // maps to UnbeschaeftigerNicht_14.
                                    _person.SetStellungImBeruf(BT_DMSchnittstelleErweiterungen.WertBool(efield) == true ? BT_EnumStellungImBerufBasis.Angestellter_01 : BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                                    break;

                                case "StellungBerufKind":
                                    _person.SetStellungImBeruf(BT_DMSchnittstelleErweiterungen.WertText(efield));
                                    break;

                                case "VersBeginn":
                                    // The start date, possibly null, is written only to the first
                                    // sales product and the first health product, not to every
                                    // product.
                                    DateTime? versBeginn = BT_DMSchnittstelleErweiterungen.WertDatum(efield);

                                    BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
                                    if (verkaufsprodukt != null)
                                    {
                                        verkaufsprodukt.SetBeginn(versBeginn);
                                    }

                                    BT_KrankenProdukt produkt = TAA.GetKrankenProdukte().FirstOrDefault();
                                    if (produkt != null)
                                    {
                                        produkt.SetBeginn(versBeginn);
                                    }
                                    break;

                                case "Zahlweise":     //NETKONF-13770
                                    string zahlweise = BT_DMSchnittstelleErweiterungen.WertText(efield);
                                    // The payment mode is applied to every health product, not
                                    // only to this person's.
                                    SetZahlweiseAlleKrankenProdukte(zahlweise);
                                    break;

                                case "EinkommenBeihilfe":
                                    // wurde bewusst BT_Person.GetBundesland() genommen, weil die Beihilfe bzgl. Bundesland immer am Wohnort prüft. (KNV-30946)
                                    BT_ST_Bundesland? bundesland = _person.GetBundesland();
                                    // The income limit is looked up from the residence state, the
                                    // civil-service-before-cutoff value and three fixed false
                                    // flags, and is stored together with the entered income text.
                                    BT_EinkommenInfo.FuelleBipro(_person,
                                        BT_DMSchnittstelleErweiterungen.WertText(efield),
                                        BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(bundesland,
                                            GetVerbeamtungVorStichtagFuerBeihilfe(_person),
                                            false, false, false));
                                    break;

                                case "Restdienstzeit":
                                    bool? restdienstzeitKleinerZweiEinhalb = BT_DMSchnittstelleErweiterungen.WertBool(efield);
                                    // Acts only when an answer is given and occupation data
                                    // exists. Missing Besoldungsdaten are created holding just
                                    // this value; otherwise only this value is overwritten.
                                    if (restdienstzeitKleinerZweiEinhalb.HasValue && _person.Berufstaetigkeit != null)
                                    {
                                        // Fall bei NeuanlageProspekt
                                        if (_person.Berufstaetigkeit.Besoldungsdaten == null)
                                        {
                                            _person.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten
                                            {
                                                RestdienstzeitKleinerZweiEinhalbJahre =
                                                    BT_DMSchnittstelleErweiterungen.WertBool(efield)
                                            };
                                        }
                                        else
                                        {
                                            _person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre =
                                                BT_DMSchnittstelleErweiterungen.WertBool(efield);
                                        }                                       
                                    }
                                    break;

                                case "BeruecksichtigungsfaehigeKinder":
                                    SetBeruecksichtigungsfaehigeKinder(_person, BT_DMSchnittstelleErweiterungen.WertZahl(efield));
                                    break;

                                case "GruppeDerzeitigeKV":
                                    // Each nested field of the current-insurance group is applied
                                    // to the person.
                                    foreach (BT_ErfassungsfeldInfo kranken_PflegeInfo in efield.KindInfos)
                                    {
                                        SetWertPerson(kranken_PflegeInfo, _person);                                        
                                    }
                                    break;


                                // Both tariff-group keys and GruppePartner are handled alike for
                                // the current person.
                                case "GruppeTarifKunde":
                                case "GruppeTarifKundeA":
                                    SetProduktErfassungsfelderTarifKundePTF(_person, efield); // g2021
                                    break;

                                case "GruppePartner":
                                    SetProduktErfassungsfelderTarifKundePTF(_person, efield); // g2021
                                    break;

                                default:
                                    // Every other key is written to the policyholder's product,
                                    // even when _person is the partner or a child.
                                    BT_KrankenProdukt product = HoleKrankenProdukt(VN_ID);
                                    SetWertProdukt(efield, product);
                                    break;
                            }       // end_Switch 
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message text is a fixed prefix followed by the exception message.
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.
                        GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Wertbildung_004, "Fehler in SetProduktErfassungsfelder: " + e.Message));
                }
            }

        // 2021 für Pflege-GUI Finanzdaten 24.02.2021++++++++++++++++++++++++++

            private void SetProduktErfassungsfelderTarifKundePTF(BT_Person person, BT_ErfassungsfeldInfo tabGruppeEfi)
            {
                // Each child field of the tariff group goes first to the product and then to the
                // person. The null check comes only after this loop, and the three daily-allowance
                // fields are then applied again below.
                BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(person);

                foreach (BT_ErfassungsfeldInfo efield in tabGruppeEfi.KindInfos)
                {
                    SetWertProdukt(efield, krankenProdukt);     // OF-Basisklasse Kranken
                    SetWertPerson(efield, person);
                }
                if (krankenProdukt == null)
                {
                    return;
                }

                //NETCTRLKV-1801 113775_116274
                int ptf1 = krankenProdukt.HoleTagegeld(KV_TARIFE.PflegeTagegeld_1) ?? 0;
                int ptf2 = krankenProdukt.HoleTagegeld(KV_TARIFE.PflegeTagegeld_2) ?? 0;
                int ptf3 = krankenProdukt.HoleTagegeld(KV_TARIFE.PflegeTagegeld_3) ?? 0;
                foreach (BT_ErfassungsfeldInfo efield in tabGruppeEfi.KindInfos)
                {
                    if (efield.Schluessel == "PflegeTagegeldPTFWert1")
                    { 
                        // A level's value is written only if Meldungen holds no message with the
                        // matching Pflegestufe_PTF id, so an existing message for that level keeps
                        // the current daily allowance. A missing number is passed on to
                        // SetzeOderLoescheTagegeld as null.
                        if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_MeldungsID.Pflegestufe_PTF_1.ToString()))
                        {
                            //NETKONF-11608, NETCTRLKV-1801 gab es schon auf dem entwicklungszweig, Integration aus dem Feature-Zweig
                            ptf1 = BT_DMSchnittstelleErweiterungen.WertZahl(efield) ?? 0;
                            krankenProdukt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efield), KV_TARIFE.PflegeTagegeld_1.ToString());    //neuer Wert wird im Makler gesetzt
                        }
                    }
                    if (efield.Schluessel == "PflegeTagegeldPTFWert2")
                    { 
                        // The same rule applies to level 2, checked against the message id
                        // Pflegestufe_PTF_2.
                        if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_MeldungsID.Pflegestufe_PTF_2.ToString()))
                        {
                            ptf2 = BT_DMSchnittstelleErweiterungen.WertZahl(efield) ?? 0;
                            krankenProdukt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efield), KV_TARIFE.PflegeTagegeld_2.ToString());    //neuer Wert wird im Makler gesetzt
                        }
                    }
                    if (efield.Schluessel == "PflegeTagegeldPTFWert3")
                    { 
                        // The same rule applies to level 3, checked against the message id
                        // Pflegestufe_PTF_3.
                        if (Meldungen.All(meldung => meldung.Identifikationsnummer != BT_MeldungsID.Pflegestufe_PTF_3.ToString()))
                        {
                            ptf3 = BT_DMSchnittstelleErweiterungen.WertZahl(efield) ?? 0;
                            krankenProdukt.SetzeOderLoescheTagegeld(BT_DMSchnittstelleErweiterungen.WertZahl(efield), KV_TARIFE.PflegeTagegeld_3.ToString());    //neuer Wert wird im Makler gesetzt
                        }
                    }
                }
            }

            //...+++ 2021 für Pflege-GUI Finanzdaten 24.02.2021 end+++++++++++

        }
    }
}
