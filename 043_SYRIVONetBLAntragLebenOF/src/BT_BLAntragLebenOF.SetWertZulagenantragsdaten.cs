/*
 * Copies values from form field infos (BT_ErfassungsfeldInfo) into a BT_TAA model for Zulagen
 * application data. SetWertZulagenantragsdaten routes each field by its Schluessel to setters for
 * the Versicherungsnehmer, the partner, the ZustaendigesFinanzamt, the VorjahresGehalt and the
 * children, which fall back to SetWertKinderzulagen. The Bezugsrecht helpers look up an entry on
 * the first Verkaufsprodukt of Daten or on a given BT_Produkt, and append a new one when none
 * matches. Missing required inputs make those helpers throw a logged BT_Exception, while the
 * setters return quietly on null. Check flags for a person are written to TechnischeDaten under
 * keys that start with the PartnerID.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BlAntLeben = SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLeben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : SYRIVO.Net.BL.AntragLeben.BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {

        /// <summary>
        /// Finds the Bezugsrecht for the Leistungsfall on the first Verkaufsprodukt of Daten. If
        /// none exists, it adds a new one that has only Leistungsfall set. The returned object is
        /// always held in the product's Bezugsrecht list, so changes to it stay in the model.
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht GetBezug(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Leistungsfall _leistungsfall)
        {

            // Daten must be a BT_TAA. Null or any other type goes to the logged exception below.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA taa = Daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA;

            if (taa == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertBezug benötigt BT_TAA"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "getWertBezug benötigt BT_TAA");
                throw ex;
            }

            // Only the first Verkaufsprodukt is used. Any further products are never searched or
            // changed.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt verkaufsprodukt = taa.Verkaufsprodukt.FirstOrDefault();

            if (verkaufsprodukt == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertBezug benötigt Verkaufsprodukt"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "getWertBezug benötigt Verkaufsprodukt");
                throw ex;
            }

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht bezug = verkaufsprodukt.GetBezugsrecht(_leistungsfall);

            if (bezug == null)
            {
                // The new entry goes into the list before it is returned, so a later call for the
                // same Leistungsfall can find it through GetBezugsrecht instead of making a second
                // one.
                bezug = new BT_Bezugsrecht() { Leistungsfall = _leistungsfall };
                verkaufsprodukt.Bezugsrecht.Add(bezug);
            }
            return bezug;
        }

        /// <summary>
        /// Works like GetBezug, but the lookup also matches the person's PartnerID. This keeps one
        /// Bezugsrecht per person and Leistungsfall.
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht GetBezugfuerVersorger(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Leistungsfall _leistungsfall, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA taa = Daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA;

            if (taa == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugfuerVersorger benötigt BT_TAA"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugfuerVersorger benötigt BT_TAA");
                throw ex;
            }

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt verkaufsprodukt = taa.Verkaufsprodukt.FirstOrDefault();

            if (verkaufsprodukt == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugfuerVersorger benötigt Verkaufsprodukt"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugfuerVersorger benötigt Verkaufsprodukt");
                throw ex;
            }

            // The person is checked after the TAA and the product. With several inputs missing,
            // the TAA error is reported first.
            if (_person == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugfuerVersorger benötigt Versorger"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugfuerVersorger benötigt Versorger");
                throw ex;
            }

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht bezug = verkaufsprodukt.GetBezugsrecht(_leistungsfall, _person.PartnerID);

            if (bezug == null)
            {
                // The new entry gets a VersichertePersonLeistungsfall with the person's PartnerID,
                // which is the key that the lookup above uses for this person.
                bezug = new BT_Bezugsrecht() { Leistungsfall = _leistungsfall, VersichertePersonLeistungsfall = new BT_VersichertePersonLeistungsfall() { PartnerID = _person.PartnerID } };
                verkaufsprodukt.Bezugsrecht.Add(bezug);
            }
            return bezug;
        }

        /// <summary>
        /// Turns the Bezugsberechtigter of a Bezugsrecht into the full partner by finding its
        /// PartnerID in TAA.Partnerliste(). It returns null when the Bezugsrecht is null, when it
        /// has no Bezugsberechtigter, or when no partner has that ID.
        /// </summary>
        private BT_Partner GetBezugsberechtigter(BT_Bezugsrecht _bezug)
        {
            if (_bezug == null) return null;

            BT_Partner partner = null;

            if (_bezug.Bezugsberechtigter != null)
                partner = TAA.Partnerliste().FirstOrDefault(p => p.PartnerID == _bezug.Bezugsberechtigter.PartnerID);
            return partner;

        }



        /// <summary>
        /// Static version of GetBezug that works on the given BT_Produkt rather than on Daten. A
        /// missing entry is created and added to that product's Bezugsrecht list.
        /// </summary>
        private static SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht GetBezugausLebenProdukt(BT_ST_Leistungsfall _leistungsfall, BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugausLebenProdukt benötigt Lebenprodukt"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugausLebenProdukt benötigt Lebenprodukt");
                throw ex;
            }

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht bezug = _produkt.GetBezugsrecht(_leistungsfall);

            if (bezug == null)
            {
                bezug = new BT_Bezugsrecht() { Leistungsfall = _leistungsfall };
                _produkt.Bezugsrecht.Add(bezug);
            }
            return bezug;
        }

        /// <summary>
        /// Static version of GetBezugfuerVersorger for a given BT_Produkt. The product is checked
        /// before the person, and a new entry carries the person's PartnerID in
        /// VersichertePersonLeistungsfall.
        /// </summary>
        private static SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht GetBezugausLebenProduktfuerVersorger(BT_ST_Leistungsfall _leistungsfall, BT_Produkt _produkt, BT_Person _person)
        {

            if (_produkt == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugausLebenProduktfuerVersorger benötigt Lebenprodukt"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugausLebenProduktfuerVersorger benötigt Lebenprodukt");
                throw ex;
            }

            if (_person == null)
            {
                //Fehler
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetBezugausLebenProduktfuerVersorger benötigt Versorger"));
                Log4BT.Fehler(BT_LogBereich.BL, ex, "GetBezugausLebenProduktfuerVersorger benötigt Versorger");
                throw ex;
            }

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Bezugsrecht bezug = _produkt.GetBezugsrecht(_leistungsfall, _person.PartnerID);

            if (bezug == null)
            {
                bezug = new BT_Bezugsrecht() { Leistungsfall = _leistungsfall, VersichertePersonLeistungsfall = new BT_VersichertePersonLeistungsfall() { PartnerID = _person.PartnerID } };
                _produkt.Bezugsrecht.Add(bezug);
            }
            return bezug;
        }

        /// <summary>
        /// Sets a "true" flag for each filled child field of the person. For example, PartnerID
        /// "P1" with a filled Beruf stores key "P1BerufPruefung". Berufsstand is stored under the
        /// suffix "StellungPruefung".
        /// </summary>
        private void SetztTechnischeDatenFuerPruefung(BT_ErfassungsfeldInfo _efi, BT_Person _person)
        {

            if (_efi.KindInfos.Any(k => k.Schluessel == "Geschlecht" && k.HatWert()))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "GeschlechtPruefung", "true");
            }
            if (_efi.KindInfos.Any(k => k.Schluessel == "Beruf" && k.HatWert()))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "BerufPruefung", "true");
            }
            if (_efi.KindInfos.Any(k => k.Schluessel == "Berufsstand" && k.HatWert()))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "StellungPruefung", "true");
            }
            if (_efi.KindInfos.Any(k => k.Schluessel == "Staatsangehoerigkeit" && k.HatWert()))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "StaatsangehoerigkeitPruefung", "true");
            }
            if (_efi.KindInfos.Any(k => k.Schluessel == "Laenderkuerzel" && k.HatWert()))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "LaenderkuerzelPruefung", "true");
            }
            // The two SonstigeStaatsangehoerigkeit checks look only at whether the key is present,
            // not at HatWert.
            if (_efi.KindInfos.Any(k => k.Schluessel == "SonstigeStaatsangehoerigkeitCombobox"))
            {
                TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "StaatsangehoerigkeitCombo", "true");
            }
            // This runs after the Combobox check. When both keys are present, the Combo flag set
            // just above is removed again, so the removal wins.
            if (_efi.KindInfos.Any(k => k.Schluessel == "SonstigeStaatsangehoerigkeit"))
            {
                TechnischeDaten.LoescheEintrag(_person.PartnerID + "StaatsangehoerigkeitCombo");
            }
        }
        /// <summary>
        /// Does nothing when the field info or the TAA is null, when the setter is marked as not to
        /// be called, or when the partner ID is null or empty.
        /// </summary>
        private void SetWertZulagenantragsdaten(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa, string _partnerID)
        {
            if (_erfassungsfeldInfo == null) return;

           if (_taa == null) return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo)) return;

            if (string.IsNullOrEmpty(_partnerID)) return;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Dauerantraggewuenscht":
                     // First throws if no elementary life product has IstHauptversicherung set.
                     // The as cast passes null when that product is not a BT_ZulagenRente.
                     SetWertZulagenrente(_erfassungsfeldInfo, _taa.GetLebenElementarProdukte().First(p => p.IstHauptversicherung == true) as BT_ZulagenRente);
                    break;
                case "GruppeDauerantragsteller_Kunde":
                    // Inside the group, only zustaendigesFinanzamt goes to the tax office setter.
                    // Every other child field is a person field of the Versicherungsnehmer.
                    foreach (var subefi in _erfassungsfeldInfo.KindInfos)
                    {
                        if (subefi.Schluessel == "zustaendigesFinanzamt")
                        {
                            SetWertZustaendigesFinanzamt(subefi, _taa, _taa.GetVersicherungsnehmerAlsPerson());
                        }
                        else
                        {
                            SYRIVO.Net.BL.BasisOF.BT_BasisOF.SetWertPerson(subefi, _taa.GetVersicherungsnehmerAlsPerson());
                        }
                    }
                    break;
                case "GruppeDauerantragsteller_Partner":
                    foreach (var subefi in _erfassungsfeldInfo.KindInfos)
                    {
                        SYRIVO.Net.BL.BasisOF.BT_BasisOF.SetWertPerson(subefi, _taa.GetVersicherungsnehmerAlsPerson());
                    }
                    break;
                case "GruppeDauerantragFuerPartner":
                    foreach (var subefi in _erfassungsfeldInfo.KindInfos)
                    {
                        // The Lebenspartner or Ehepartner of the Versicherungsnehmer is looked up
                        // again for every child field, and the result is passed on without a null
                        // check.
                        BT_Person person = _taa.GetLebenspartnerEhepartner(_taa.GetVersicherungsnehmerAlsPerson().PartnerID, false);
                       
                            SYRIVO.Net.BL.BasisOF.BT_BasisOF.SetWertPerson(subefi, person);
                        
                    }
                    break;
                case "GruppeBeitragsjahr_Kunde":
                    foreach (var subefi in _erfassungsfeldInfo.KindInfos)
                    {
                        // HatAuslaendischeEinnahme is passed to LoeschAuslaendischesEinkommen. All
                        // other child fields are treated as VorjahresGehalt fields.
                        if (subefi.Schluessel == "HatAuslaendischeEinnahme")
                        {
                            LoeschAuslaendischesEinkommen(subefi, _taa.GetVersicherungsnehmerAlsPerson());
                        }
                        else
                        {
                            SetWertVorjahresGehalt(subefi, _taa.GetVersicherungsnehmerAlsPerson());
                        }
                    }
                    break;
                case "GruppeBeitragsjahr_Partner":
                    // The partner group uses the customer from GetKundeAusWeiterenTAA. If that is
                    // null, SetWertVorjahresGehalt returns without writing anything.
                    BT_Person bv = _taa.GetKundeAusWeiterenTAA();

                    foreach (var subefi in _erfassungsfeldInfo.KindInfos)
                    {
                        if (subefi.Schluessel == "HatAuslaendischeEinnahme")
                        {
                            LoeschAuslaendischesEinkommen(subefi, bv);
                        }
                        else
                        {
                            SetWertVorjahresGehalt(subefi, bv);
                        }
                    }
                    break;
                default:
                    // Every other key lands here. SetWertKinderzulagen ignores keys that do not
                    // contain "GruppeKinderanlage", so unknown fields are dropped without notice.
                    SetWertKinderzulagen(_erfassungsfeldInfo, _taa, _partnerID);
                    break;
            }



        }

        /// <summary>
        /// Writes the field text as the Name of the person's tax office. If the person has no tax
        /// office reference, or the referenced partner is not in the TAA, a new
        /// BT_JuristischePerson is created and linked instead.
        /// </summary>
        public static void SetWertZustaendigesFinanzamt(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa, BT_Person _person)
        {
            if (_erfassungsfeldInfo == null) return;

            if (_person == null) return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo)) return;

            var text = BT_DMSchnittstelleErweiterungen.WertText(_erfassungsfeldInfo);

            // A null text leaves everything unchanged. An empty string is still written as the
            // name.
            if(text == null) return;

            if(_person.ZustaendigesFinanzamt != null)
            {
                var finanzamtJP = _taa.GetPartner(_person.ZustaendigesFinanzamt);

                if (finanzamtJP != null)
                {
                    finanzamtJP.Name = text;
                    return;
                }
            }

            // The new partner comes from the TAA itself, so its PartnerID is what the reference
            // below points to.
            BT_JuristischePerson neuesFinanzamt =  _taa.ErstelleNeueJuristischePerson();

            neuesFinanzamt.Name = text;
            
            // This replaces any earlier reference whose partner could not be found. An existing
            // named tax office is renamed instead of being replaced.
            _person.ZustaendigesFinanzamt = new BT_ZustaendigesFinanzamt(true) { PartnerID = neuesFinanzamt.PartnerID };


        }

        /// <summary>
        /// Gets the BT_VorjahresGehalt entry for the key from GetundAddVorjahresGehalt. If that
        /// returns null, nothing is written, and group children are not visited either.
        /// </summary>
        public static void SetWertVorjahresGehalt(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        {

            if (_erfassungsfeldInfo == null) return;
            
            if (_person == null) return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo)) return;

            BT_VorjahresGehalt vjerg = GetundAddVorjahresGehalt(_erfassungsfeldInfo.Schluessel, _person);

            if (vjerg != null)
            {
                // Group keys call this method again for each child with the same person.
                // Afterwards the group key itself still runs through the checks below, so its own
                // value reaches the decimal branch unless the key contains Von, Bis or Waehrung.
                if (_erfassungsfeldInfo.Schluessel.Contains("Gruppe"))
                {
                    foreach (var subinfo in _erfassungsfeldInfo.KindInfos)
                    {
                        SetWertVorjahresGehalt(subinfo, _person);
                    }
                }


                // The checks use substrings and run in this order. A key containing both "Von" and
                // "Bis" sets only Von_DateTime, and a key such as "EinkommenVon" is read as a
                // date, not as an amount.
                if (_erfassungsfeldInfo.Schluessel.Contains("Von"))
                {
                    DateTime? datum = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungsfeldInfo);
                    
                    if (datum.HasValue)
                    {
                        vjerg.Von_DateTime = datum;
                    }
                }
                else if (_erfassungsfeldInfo.Schluessel.Contains("Bis"))
                {
                    DateTime? datum = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungsfeldInfo);
                    
                    if (datum.HasValue)
                    {
                        vjerg.Bis_DateTime = datum;
                    }
                }
                else if (_erfassungsfeldInfo.Schluessel.Contains("Waehrung"))
                {
                    var text = BT_DMSchnittstelleErweiterungen.WertText(_erfassungsfeldInfo);

                    if(text !=null)
                    {
                    // The text is converted to BT_ST_Waehrungsschluessel by GetEnumAusText.
                    vjerg.Waehrung = BT_DatenAllgemein.GetEnumAusText<BT_ST_Waehrungsschluessel>(text);
                    }
                }
                else  if (_erfassungsfeldInfo.Schluessel == "EuRenteLandwirtMitgliedsnummerderAlterskasse" )
                {
                    var text = BT_DMSchnittstelleErweiterungen.WertText(_erfassungsfeldInfo);

                    if (text != null)
                    {
                        vjerg.NummerAlterskasse = text;
                    }
                }

                else
                {
                    // Any key not matched above is read as a decimal and stored as
                    // BruttoJahresgehalt. A missing value leaves the old amount in place.
                    decimal? wert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungsfeldInfo);
                    if (wert.HasValue)
                    {
                        vjerg.BruttoJahresgehalt = wert;
                    }
                }
            }
        }

        /// <summary>
        /// The key is "GruppeKinderanlage" followed by a zero-based index. For example,
        /// "GruppeKinderanlage2" fills the third child in the list returned by GetZugeordneteKinder
        /// for this parent.
        /// </summary>
        public void SetWertKinderzulagen(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa, string _elternID)
        {

            // The field info is not checked for null here, and its Schluessel must not be null.
            if (!_erfassungsfeldInfo.Schluessel.Contains("GruppeKinderanlage"))
                return;

            if (_taa == null) return;

            #region nur Hut

            // Only the first life product and its GetZulagenRenteHV are used. Without either one,
            // the method does nothing.
            if (_taa.GetLebenProdukte().FirstOrDefault() != null && _taa.GetLebenProdukte().FirstOrDefault().GetZulagenRenteHV() != null)
            {
                // The children come from the ZulagenDaten of that Zulagenrente together with the
                // TAA property, filtered by _elternID.
                List<BT_Person> kinder = GetZugeordneteKinder(_taa.GetLebenProdukte().FirstOrDefault().GetZulagenRenteHV().ZulagenDaten, _elternID, TAA);
                int kinderNummer;
                // If the suffix is not a number, TryParse leaves kinderNummer at 0, so the first
                // child is used.
                int.TryParse(_erfassungsfeldInfo.Schluessel.Replace("GruppeKinderanlage", ""), out kinderNummer);
                // An index equal to or above the number of children changes nothing. For example,
                // with two children, "GruppeKinderanlage2" is skipped.
                if (kinderNummer < kinder.Count)
                {
                    foreach (BT_ErfassungsfeldInfo efikind in _erfassungsfeldInfo.KindInfos)
                    {
                        // Each child field of the group is written to the same selected child.
                        SetWertKindzulagendaten(efikind, kinder[kinderNummer], _taa);
                    }
                }
            }
            #endregion


        }

    }

}
