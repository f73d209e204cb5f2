/*
 * Builds the case data for one insured person of a life application and returns it as a flat
 * object list. VersichertePersonFactory first fills an attribute node with occupation, marital
 * status, sex, name, nationality, residence, age and fixed signature flags. It then adds the
 * relation from the application to that node, and tariff entries for the elementary products of
 * each selected life product plus extra coverages it builds itself. Through its ref parameter it
 * also appends one module request bound to the node's Id. LandDb resolves a country name through a
 * knowledge-base search and is used here for nationality and residence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_VersichertePerson = SYRIVO.Net.DM.Bipro.Leben.BT_VersichertePerson;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : SYRIVO.Net.BL.Antrag.BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns the objects in this order: the attribute node, any occupation objects, the
        /// application relation, then tariff entries product by product. Entry numbers and node Ids
        /// are derived from _indexVp, which is why callers are expected to pass a distinct index
        /// per insured person.
        /// </summary>
        private List<object> VersichertePersonFactory(string antragsID, int _indexVp,
            string _source, BT_Person _person,
            ref List<PosRequest> _posRequests,
            DateTime? _beginn, bool _voranfrage)
        {
            // Fixed amounts for the coverages built below: the premium and the sum of the death
            // cover, the guaranteed pension of the BU option, and the smaller pension of the
            // NES/TG6/TS6 cover.
            int BUZzusatz = 10;
            int zielZusatz = 10000;
            int rente = 3000;
            int rente2SauKG = 500;
            List<object> _objects = new List<object>();

            // True only when a health product exists, has TG6 or TS6, and its first insured person
            // has this person's PartnerID. The && chain stops at HatKranken, so GetKrankenProdukt
            // is not reached when there is no health product. The value is fixed for the whole
            // call, so every matching life product later gets the TG6/TS6 cover.
            bool IstViaFunnel = TAA.HatKranken() && (TAA.GetKrankenProdukt().HatTG6() || TAA.GetKrankenProdukt().HatTS6()) && TAA.GetKrankenProdukt().VersichertePerson[0].PartnerID == _person.PartnerID;
            // Set inside the product loop and never reset. Once one NES product without BUZ is
            // seen, each later product in the loop also receives the NES_BUZ cover.
            bool hatNES = false;
            CaseObject attrNode = CaseObject.VP;
            // Node Id is "10" followed by the index, e.g. index 1 gives "101". The relation, the
            // tariff entries and the module request all refer to this Id.
            attrNode.Id = "10" + _indexVp.ToString();
            attrNode.CaseAttribute = new List<CaseAttribute>();
            
            string _beruf = "";
            string _berufKey = "";
            string _berufBasis = "";

            // When a key is present, _berufKey stays empty and the given key is passed as the
            // basis value with the extra true flag. Without a key, the text is looked up instead.
            if (_person.Berufstaetigkeit != null && !string.IsNullOrEmpty(_person.Berufstaetigkeit.Beruf))
            {
                _beruf = _person.Berufstaetigkeit.Beruf;
                if (_person.Berufstaetigkeit.Berufsschluessel != null)
                {
                    _berufBasis = _person.Berufstaetigkeit.Berufsschluessel;
                    attrNode.CaseAttribute.Add(new CaseAttribute("erlernter Beruf", "6", _source, _beruf, _berufKey, _berufBasis, true));
                }
                else
                {
                    string BerufCompass, berufKeyCompass, berufBasisCompass;
                    // The lookup's key is discarded, so both the attribute and _berufKey carry
                    // null. The attribute is added only when the returned name equals the input
                    // text exactly. If it does not, no occupation attribute is added, but _beruf
                    // still holds the text.
                    BerufDb(_person.Berufstaetigkeit.Beruf, out BerufCompass, out berufKeyCompass, out berufBasisCompass);
                    berufKeyCompass = null;
                    if (BerufCompass == _beruf)
                    {
                        _berufKey = berufKeyCompass;
                        _beruf = BerufCompass;
                        _berufBasis = berufBasisCompass;
                        attrNode.CaseAttribute.Add(new CaseAttribute("erlernter Beruf", "6", _source, BerufCompass, berufKeyCompass, berufBasisCompass));
                    }
                }
            }

            string familienstandComp, familienstandKey;
            // Marital status and sex are always added, with an empty basis value, whatever the
            // lookups return.
            FamilienstandDb(_person.Familienstand, out familienstandComp,out familienstandKey);
            attrNode.CaseAttribute.Add(new CaseAttribute("Familienstand", "78", _source, familienstandComp, familienstandKey, ""));
            string geschlechtCompAbbr, geschlechtCompKey;
            GeschlechtDb(_person.Geschlecht, out geschlechtCompAbbr, out geschlechtCompKey);
            attrNode.CaseAttribute.Add(new CaseAttribute("Geschlecht", "73", _source, geschlechtCompAbbr, geschlechtCompKey, ""));
            //Nicht alle Namen werden in BiPRO/Compass gesetzt. Es reicht , wenn der Index bzw Antragsteller oder Versicherte Person gesetzt ist.
            if (_person.NamensString(false).Length > 0)
            {
                attrNode.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, CompassNamensString(_person)));
                attrNode.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, _person.PartnerID.Substring(0, Math.Min(_person.PartnerID.Length,20))));
            }
            else
            {
                attrNode.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, _indexVp.ToString() + ". VP"));
                attrNode.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, _person.PartnerID.Substring(0, Math.Min(_person.PartnerID.Length, 20))));
            }
            // Only a nationality other than Germany is looked up here. Nationality and residence
            // use the fixed source "2" rather than _source.
            if (_person.Staatsangehoerigkeit != null && (BT_ST_Laenderkennzeichen.Deutschland_D) != _person.Staatsangehoerigkeit)
            {
                string staatsangehoerigkeiCompAbbr, staatsangehoerigkeiCompKey, staatsangehoerigkeiBasisAbbr;
                StaatsangehoerigkeitDb(_person.Staatsangehoerigkeit, out staatsangehoerigkeiCompAbbr, out staatsangehoerigkeiCompKey ,out staatsangehoerigkeiBasisAbbr);
                attrNode.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", staatsangehoerigkeiCompAbbr, staatsangehoerigkeiCompKey, staatsangehoerigkeiBasisAbbr));
            }
            else
            {
                // The other nationality is considered only when the main one is missing or is
                // Germany.
                if (_person.SonstigeStaatsangehoerigkeit != null)
                {
                    string land, landBasis, landKey;
                    LandDb(_person.SonstigeStaatsangehoerigkeit, out land, out landKey, out landBasis);
                    attrNode.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", land, landKey, landBasis, true));
                }
                else
                {
                    // For a pre-inquiry with no nationality data, Germany is filled in. LandDb
                    // returns its defaults for this input without searching.
                    if (_voranfrage)
                    {
                        string land, landBasis, landKey;
                        LandDb("Deutschland", out land, out landKey, out landBasis);
                        attrNode.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", land, landKey, landBasis));
                    }
                }
            }
            // Only the first address is used. A missing or empty postcode is replaced by a fixed
            // value so that the attribute is always present.
            if (_person.Anschrift != null && _person.Anschrift.FirstOrDefault() != null)
            {
                if (_person.Anschrift.FirstOrDefault().Postleitzahl != null && _person.Anschrift.FirstOrDefault().Postleitzahl .Length>0)
                {
                    attrNode.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source,
                        _person.Anschrift.FirstOrDefault().Postleitzahl));
                }
                else
                {
                    attrNode.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source,
                        "90402"));
                }
                // The country enum is converted to its name text for the lookup, and the match is
                // exact text.
                if (_person.Anschrift.FirstOrDefault().Land != null)
                {
                    string land, landBasis, landKey;
                    LandDb(_person.Anschrift.FirstOrDefault().Land.ToString(), out land,out landKey, out landBasis);
                    attrNode.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2",land,landKey,landBasis));
                }
                else
                {
                    if (_voranfrage)
                    {
                        string land, landBasis, landKey;
                        LandDb("Deutschland", out land, out landKey, out landBasis);
                        attrNode.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", land, landKey, landBasis));
                    }
                }
            }
            else
            {
                // With no address at all, a pre-inquiry still gets a fixed postcode, with an empty
                // source, and German residence. Other requests get neither attribute.
                if (_voranfrage)
                {
                    attrNode.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", "",
                        "90334"));
                    string land, landBasis, landKey;
                    LandDb("Deutschland", out land, out landKey, out landBasis);
                    attrNode.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", land, landKey, landBasis));
                }
            }

            // The age stays 0 when there are no life products, and both age attributes are then
            // left out. The 0 is still passed to every TarifangabeFactory call.
            int vpLebensalter = 0;
            if (TAA.GetLebenProdukte() != null)
            {
                BT_Produkt produkt = TAA.GetErstesLebenProdultVonTAA();
                // Age is taken from birth date to the start of the first life product. A missing
                // date falls back to default(DateTime).
                vpLebensalter = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.GetValueOrDefault(),
                    produkt.Beginn_DateTime.GetValueOrDefault());
                attrNode.CaseAttribute.Add(new CaseAttribute("Prüfungsalter (VP)", "901", _source,
                    vpLebensalter, "Jahr(e)", "16"));
                attrNode.CaseAttribute.Add(new CaseAttribute("Antragstellungsalter", "21", _source,
                    vpLebensalter, "Jahr(e)", "16"));
            }
            // The four signature and KIZV flags are constants, not values read from the
            // application.
            attrNode.CaseAttribute.Add(new CaseAttribute("Unterschrift (j/n)", "81", _source, true));
            attrNode.CaseAttribute.Add(new CaseAttribute("Unterschrift auffällig (j/n)", "189", _source, false));
            attrNode.CaseAttribute.Add(new CaseAttribute("Unterschrift ges. Vertreter (j/n)", "98", _source, true));
            attrNode.CaseAttribute.Add(new CaseAttribute("KIZV Leistungen (j/n)", "52", _source, false));
            _objects.Add(attrNode);

            // Occupation objects are built whenever occupation text exists, even when the lookup
            // above found no exact match; the key and basis are then empty.
            if (_person != null && !string.IsNullOrEmpty(_beruf))
            {
                _objects.AddRange(BerufFactory(false, _indexVp, attrNode.Id, "", _person, _beruf, _berufKey, _berufBasis,
                    ref _posRequests, _beginn));
            }
            CaseObjectRelation attrNodeRelation = CaseObjectRelation.Antrag_hat_VP;
            attrNodeRelation.From = antragsID;
            attrNodeRelation.To = attrNode.Id;
            _objects.Add(attrNodeRelation);
            // Entry numbers start at 10, or at 60 for the second person, so the two persons use
            // separate ranges.
            List<BT_Produkt> produkts = TAA.GetLebenProdukte();
            // Example: person 2 on the second matching product gets nr 70, and its entries are
            // numbered 70, 71 and so on by p.
            int nr = 10 + (_indexVp == 2 ? 50 : 0);
            foreach (BT_Produkt produkt in produkts)
            {
                // A null wish processes every life product; otherwise only the product whose ID
                // matches is processed.
                if (TAA.GewuenschtesKompassProdukt == null || TAA.GewuenschtesKompassProdukt == produkt.ID)
                {
                    int p = 0;
                    // Keeps elements that are not life elementary products (the as-cast yields
                    // null, so the test passes), elements without an insured person, and elements
                    // insured for this PartnerID.
                    IEnumerable<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt> bT_Elementarproduct =
                        produkt.Elementarprodukt.Where(_e => (_e as BT_Elementarprodukt)?.VersichertePerson == null || _person == null || ((_e as BT_Elementarprodukt).VersichertePerson != null && _person != null && (_e as BT_Elementarprodukt).VersichertePerson.PartnerID == _person.PartnerID));
                    // These two attributes are passed by ref to each TarifangabeFactory call for
                    // this product, so one call can leave them set for the next. The death cover
                    // below clones them and needs them non-null by then.
                    CaseAttribute caseAttributes = null;
                    CaseAttribute caseAttributeBasis = null;
                    bool hatBiene = false;
                    foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarProdukt in bT_Elementarproduct)
                    {
                        bool istNebenversicherung = false;
                        // In a Biene Maja product, every element except the labour-capacity cover
                        // counts as secondary and triggers the BU option below.
                        if (produkt.IstBieneMaja() && !(elementarProdukt is BT_ArbeitskraftAbsicherung))
                        {
                            istNebenversicherung = true;
                            hatBiene = true;
                        }
                        if (produkt.IstNES() && !produkt.HatBuz())
                        {
                            hatNES = true;
                        }
                        BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();

                        // Secondary elements are skipped unless the main cover is a single-earner
                        // junior protection letter insuring this very person; the double negation
                        // reads as equality. p++ runs outside the if, so a skipped element still
                        // uses up a number.
                        if (!istNebenversicherung || (hauptVersicherung.IstJuniorSchutzBriefEinVersorger() && !(_person.PartnerID != hauptVersicherung.VersichertePerson.PartnerID)))

                        _objects.AddRange(TarifangabeFactory(antragsID, attrNode.Id, nr + p, _source, vpLebensalter, elementarProdukt,
                            istNebenversicherung, ref caseAttributes, ref caseAttributeBasis, IstViaFunnel));
                        p++;
                    }

                    #region Zieldynamik

                    // Only the first person, and only for a product with a survivors' pension
                    // element, gets a synthetic death cover. It ends at age 65, has a half-yearly
                    // premium of BUZzusatz and a one-off sum of zielZusatz.
                    if (_indexVp == 1 && produkt.Elementarprodukt.Where(_e => (_e is BT_Elementarprodukt ) && (_e as BT_Elementarprodukt).HatHinterbliebenenrente()).Any())
                    {
                        //Zieldynamik
                        BT_TodesfallAbsicherung absicherung = new BT_TodesfallAbsicherung();
                        absicherung.Produktgruppe = BT_ST_Produktgruppe.Todesfallversicherung;
                        absicherung.Bezeichnung = produkt.GetHauptVersicherung().Bezeichnung;
                        absicherung.VersichertePerson = new BT_VersichertePerson();
                        absicherung.VersichertePerson.PartnerID = _person.PartnerID;
                        absicherung.Endalter = 65;
                        absicherung.Beginn_DateTime = produkt.Beginn_DateTime;
                        // The duration must be set from the end age before the expiry date is
                        // updated and before Dauer is copied into the premium and the sum below.
                        absicherung.SetDauerAusEndalter(PartnerListe);
                        absicherung.AblaufDatumAktualisieren();

                        absicherung.IstHauptversicherung = false;
                        BT_Beitrag beitrag = new BT_Beitrag();
                        beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                        beitrag.Betrag = BUZzusatz;
                        beitrag.Dauer = absicherung.Dauer;
                        beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                        absicherung.Beitrag.Add(beitrag);

                        BT_VersicherungssummeOderLeistung vsol = new BT_VersicherungssummeOderLeistung();
                        vsol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme;
                        vsol.Wert = zielZusatz;
                        vsol.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                        vsol.Dauer = absicherung.Dauer;
                        vsol.Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                        // The clones take their names and Ids from the last attributes the factory
                        // left for this product. Only their first value is changed, so the shared
                        // originals stay as they are.
                        CaseAttribute caseAttributeL = caseAttributes.Clone();
                        (caseAttributeL.CaseAttributeValue[0].Item as DBRefValue).Name = "Risikoversicherung";
                        (caseAttributeL.CaseAttributeValue[0].Item as DBRefValue).Id = "8";
                        CaseAttribute caseAttributeR = caseAttributeBasis.Clone();
                        (caseAttributeR.CaseAttributeValue[0].Item as DBRefValue).Name = "Einzelleben";
                        (caseAttributeR.CaseAttributeValue[0].Item as DBRefValue).Id = "3";
                        absicherung.VersicherungssummeOderLeistung.Add(vsol);
                        _objects.AddRange(TarifangabeFactory(antragsID, attrNode.Id, nr + p, _source, vpLebensalter, absicherung,
                            false, ref caseAttributeL, ref caseAttributeR, false));
                        p++;
                    }

                    #endregion

                    #region Erwerbs- und Berufsunfaehigkeit

                    BT_Elementarprodukt hauptVersicherung1 = produkt.GetHauptVersicherung();
                    if (hatBiene)
                    {
                        // This is the reverse of the test at the element loop. When the junior
                        // protection letter insures this person, the secondary elements already
                        // went through, so no BU option is added.
                        if (!hauptVersicherung1.IstJuniorSchutzBriefEinVersorger() || _person.PartnerID != hauptVersicherung1.VersichertePerson.PartnerID)
                        {
                            // Cleared so that the factory starts from fresh attributes instead of
                            // reusing those of the product's last element.
                            caseAttributes = null;
                            caseAttributeBasis = null;
                            BT_ArbeitskraftAbsicherung absicherung = new BT_ArbeitskraftAbsicherung();
                            absicherung.Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung;
                            absicherung.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
                            absicherung.Bezeichnung = "BU-Option ";
                            absicherung.VersichertePerson = new BT_VersichertePerson();
                            absicherung.VersichertePerson.PartnerID = _person.PartnerID;
                            absicherung.Endalter = 65;
                            absicherung.Beginn_DateTime = produkt.Beginn_DateTime;
                            absicherung.SetDauerAusEndalter(PartnerListe);
                            absicherung.AblaufDatumAktualisieren();

                            absicherung.IstHauptversicherung = false;
                            BT_Beitrag beitrag = new BT_Beitrag();
                            beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                            beitrag.Betrag = 0;
                            beitrag.Dauer = absicherung.Dauer;
                            beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                            absicherung.Beitrag.Add(beitrag);

                            BT_VersicherungssummeOderLeistung vsol = new BT_VersicherungssummeOderLeistung();
                            vsol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                            vsol.Wert = rente;
                            vsol.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                            vsol.Dauer = absicherung.Dauer;
                            vsol.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                            absicherung.VersicherungssummeOderLeistung.Add(vsol);
                            _objects.AddRange(TarifangabeFactory(antragsID, attrNode.Id, nr + p, _source, vpLebensalter, absicherung, true,
                                ref caseAttributes, ref caseAttributeBasis, false));
                            p++;
                        }
                    }

                    if (hatNES || IstViaFunnel)
                    {
                        caseAttributes = null;
                        caseAttributeBasis = null;
                        BT_ArbeitskraftAbsicherung absicherung = new BT_ArbeitskraftAbsicherung();
                        absicherung.Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung;
                        absicherung.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
                        // The NES label wins when both flags are set. Otherwise the health product
                        // decides between TG6 and TS6.
                        absicherung.Bezeichnung = hatNES ? "NES_BUZ" : (TAA.GetKrankenProdukt().HatTG6() ? "TG6" : "TS6");
                        absicherung.VersichertePerson = new BT_VersichertePerson();
                        absicherung.VersichertePerson.PartnerID = _person.PartnerID;
                        absicherung.Endalter = 65;
                        absicherung.Beginn_DateTime = produkt.Beginn_DateTime;
                        absicherung.SetDauerAusEndalter(PartnerListe);
                        absicherung.AblaufDatumAktualisieren();

                        absicherung.IstHauptversicherung = false;
                        BT_Beitrag beitrag = new BT_Beitrag();
                        beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                        beitrag.Betrag = 0;
                        beitrag.Dauer = absicherung.Dauer;
                        beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                        absicherung.Beitrag.Add(beitrag);

                        BT_VersicherungssummeOderLeistung vsol = new BT_VersicherungssummeOderLeistung();
                        vsol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                        vsol.Wert = rente2SauKG;
                        vsol.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                        vsol.Dauer = absicherung.Dauer;
                        vsol.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                        absicherung.VersicherungssummeOderLeistung.Add(vsol);
                        _objects.AddRange(TarifangabeFactory(antragsID, attrNode.Id, nr + p, _source, vpLebensalter, absicherung, false,
                            ref caseAttributes, ref caseAttributeBasis, false));
                        p++;
                    }
                    // The base number moves by 10 only for products that passed the filter, so
                    // skipped products leave no gap.
                    nr += 10;
                    #endregion
                }
            }
            // One module request per person is appended to the caller's list, with Id "900"
            // followed by the index and bound to the node Id. Its result status decides whether an
            // inquiry is raised.
            PosRequest posRequestBAV = new PosRequest();
            posRequestBAV.ModuleId = "100000119";
            posRequestBAV.Id = "900" + _indexVp.ToString();
            posRequestBAV.RelatedCaseObject = attrNode.Id;
            posRequestBAV.SuppressedByResult = PosRequestSuppressedByResult.Anfrage_geben_wenn_Status_ungleich_OK;
            posRequestBAV.GeneratedInSource = "2";
            posRequestBAV.ModuleName = "Fin Allgemeines Modul";
            _posRequests.Add(posRequestBAV);
            return _objects;
        }


        /// <summary>
        /// Starts from the German default values. A null input, or any text containing
        /// "Deutschland", keeps them without a search. Otherwise the first search candidate is used
        /// when its text equals the input exactly, and the raw input goes to setLand when it does
        /// not. Callers receive name, Id and short key in that order.
        /// </summary>
        public void LandDb(string _land, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            _dbRefName="Deutschland";
            _dbRefId="0";
            _dbRefIdKey="D";
            if (_land != null && !_land.Contains("Deutschland"))
            {
                List<candidate> candidates = RufeCompassSuche(Wissensdatenbank.Land_DB, _land.ToString());
                if (candidates != null && candidates.Count > 0 && candidates[0].text == _land)
                {
                    setLand(candidates[0], out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
                else
                {
                    setLand(_land, out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
            }
        }
    }
}
