/*
 * Applies one captured input field to the health-insurance sale held by this object.
 * SetWertProdukt switches on the field's key and writes the field's text, number or yes/no value
 * into one of several places: the passed product and its tariffs, the shared TechnischeDaten key
 * store, person data, or settings of this object. Many tariff choices go through a FuelleBipro
 * helper of an info class together with a list of allowed options. Others go through
 * SetzeOderLoescheTarifUndTagegeld for a tariff plus its daily rate. Group and slider fields
 * recurse into their child fields with the same product. Presets chosen in the general block are
 * kept in TechnischeDaten and reused by later calls.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Steuerung

        #region SetWertProdukt

        /// <summary>
        /// Expects one field per call, and _krankenProdukt is the product that field belongs to.
        /// VersBeginn, the two contract-status keys, Versicherungsart and TarifNPVJN check the
        /// product for null. The product-specific keys use it directly, so they expect a product to
        /// be passed. Some cases end with return instead of break. No code follows the switch, so
        /// both leave the method the same way.
        /// </summary>
        public virtual void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _krankenProdukt)
        {
            // These are the lower and upper bounds of the total PTF daily rate.
            // PflegeGesamtTagessatzPTF clamps its input into 16..80, and PflegeGesamtbeitragPTF
            // compares its rescaled daily value against the same pair.
            int _nursingTagMin = 16;
            int _nursingTagMax = 80;

            // A field sent back unchanged (SetterNichtAufrufen) is not applied again, as in
            // SetWertBeratung: the insurance type's setter would clear all tariffs.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            // Keys are matched as exact, case-sensitive strings. A key with no matching case falls
            // out of the switch and changes nothing.
            switch (_erfassungInfo.Schluessel)
            {
                #region Allgemein

                case "VersicherungGewuenscht":

                    // The person is found from the expander the field sits in. With no matching
                    // person the field is dropped; otherwise SetWertPerson applies it to that
                    // person.
                    BT_Person person = HolePersonZuExpander(_erfassungInfo);
                    if (person != null)
                    {
                        SetWertPerson(_erfassungInfo, person);
                    }

                    break;

                case "VersBeginn":

                    // WertDatum may be null. The date, or null, goes to every kranken product of
                    // the sale, not just the passed one.
                    DateTime? versicherungsbeginn = _erfassungInfo.WertDatum();
                    this.SetVersicherungsbeginnAlleKrankenProdukte(versicherungsbeginn);

                    // When the passed product carries NPV, its daily rate is set again to the NPV
                    // minimum through SetzeOderLoescheTagegeld after the start date has changed.
                    if (_krankenProdukt != null && _krankenProdukt.HatNPV())
                    {
                        _krankenProdukt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.NPV, BT_KrankenBegrenzungen.MinTagessatzNPV, 1);
                    }

                    break;

                case "Vertragsstatus":
                case "VertragsstatusMitTechnischeDaten":

                    // The same status text is written to every tariff before the per-person steps
                    // below run.
                    var vS = _erfassungInfo.WertText();
                    this.SetVertragsstatusAllerTarife(vS);

                    // For each non-null person, WarSchonAufProduktFuerPerson is called with true
                    // under two conditions: the passed product holds any of the six employee
                    // tariffs, and the person works as a freelancer or is self-employed. Null
                    // entries in PersonenListe are skipped.
                    foreach (var person1 in this.PersonenListe)
                    {
                        if (person1 != null)
                        {
                            if (_krankenProdukt != null)
                            {
                                // HatTarife takes the keys as strings, hence ToString on each enum
                                // value.
                                List<string> tarifeArbeitnehmer = new List<string>()
                                {
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TA1.ToString(),
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TA2.ToString(),
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TA.ToString(),
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TN1.ToString(),
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TN2.ToString(),
                                    BT_Tarif.KV_TARIFE.KV_Arbeitnehmer_TN.ToString()
                                };

                                // Example: a self-employed person (Selbststaendiger_04) on a
                                // product with KV_Arbeitnehmer_TA1 is flagged. An employed person
                                // on the same product is not flagged, and neither is any person
                                // when none of the listed tariffs is present.
                                if (_krankenProdukt.HatTarife(tarifeArbeitnehmer) && person1.Berufstaetigkeit != null && (person1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 || person1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04))
                                {
                                    WarSchonAufProduktFuerPerson(person1.PartnerID, true);
                                }

                            }

                            // The group-contract partner is removed for every non-null person on
                            // each status change, also when no product was passed.
                            LoescheGruppenvertragspartnerFuerPerson(person1);
                        }
                    }

                    // Only the MitTechnischeDaten key also mirrors the status into TechnischeDaten
                    // under the Vertragsstatus key. Both keys share all steps above.
                    if (_erfassungInfo.Schluessel == "VertragsstatusMitTechnischeDaten")
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(BT_TechnischeDatenEnum.Vertragsstatus.ToString(), vS);
                    }

                    break;

                case "GruppenvertragBei":

                    var gruppenvertrag = _erfassungInfo.WertText();

                    // OfType keeps only persons, so other partner kinds in PartnerListe get no
                    // group-contract entry. Each person receives the same text.
                    foreach (var person2 in PartnerListe.OfType<BT_Person>())
                    {
                        BT_GruppenvertragspartnerInfo.FuelleBipro(person2, gruppenvertrag);
                    }

                    break;

                case "Versicherungsart":

                    if (_krankenProdukt != null)
                    {

                        // vA holds the insurance type before the change. Further down it is
                        // compared with the new type to decide whether the health question block
                        // and the application check are reset.
                        var vA = BT_VersicherungsartInfo.Create(_krankenProdukt);
                        // Writes the new type into the product. Every Create call after this line
                        // reads the new value.
                        BT_VersicherungsartInfo.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt);

                        // A change of insurance type discards all consultation entries
                        // (BT_Beratung) of the business case.
                        Daten.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(_daten => _daten is BT_Beratung);

                        // Only the first insured person of the product is flagged via
                        // WarSchonAufProduktFuerPerson.
                        var r = _krankenProdukt.VersichertePerson.FirstOrDefault();
                        if (r != null)
                        {
                            WarSchonAufProduktFuerPerson(r.PartnerID, true);
                        }

                        // p is the insured person resolved against PartnerListe. The risk-check
                        // step below reads and extends p's partner data.
                        var p = _krankenProdukt.GetVersichertePerson(PartnerListe);

                        if (TechnischeDaten.SchluesselWert != null)
                        {
                            // StartsWith removes every key built from the VersicherungsartPartner
                            // prefix, for example one entry per partner, rather than a single
                            // exact key.
                            TechnischeDaten.SchluesselWert.RemoveAll(sW => sW.Schluessel.StartsWith(BT_TechnischeDatenEnum.VersicherungsartPartner.ToString()));
                        }

                        // The waiting-period entry is keyed as Anwartschaft plus the PartnerID of
                        // the first insured person. Full insurance stores the text of
                        // KeineAnwartschaft. Any other type, or a cleared field with null text,
                        // deletes the entry.
                        if (_erfassungInfo.WertText() != null)
                        {
                            if (BT_VersicherungsartInfo.Create(_krankenProdukt) == BT_VersicherungsartInfo.Vollversicherung)
                            {
                                var versichertePerson = _krankenProdukt.VersichertePerson.FirstOrDefault();
                                if (versichertePerson != null)
                                {
                                    TechnischeDaten.SetzeWertZuSchluessel(BT_TechnischeDatenEnum.Anwartschaft + versichertePerson.PartnerID, BT_AnwartschaftInfo.KeineAnwartschaft.Text);
                                }
                            }
                            else
                            {
                                var versichertePerson = _krankenProdukt.VersichertePerson.FirstOrDefault();
                                if (versichertePerson != null)
                                {
                                    TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.Anwartschaft + versichertePerson.PartnerID);
                                }
                            }
                        }
                        else
                        {
                            var versichertePerson = _krankenProdukt.VersichertePerson.FirstOrDefault();
                            if (versichertePerson != null)
                            {
                                TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.Anwartschaft + versichertePerson.PartnerID);
                            }
                        }


                        // vart is the type now on the product. For OptionVollversicherung, the
                        // OptionZahn entry of this product is deleted; its key is OptionZahn, an
                        // underscore and the product ID.
                        BT_AuswahlEintrag<string> vart = BT_VersicherungsartInfo.Create(_krankenProdukt);
                        if (vart == BT_VersicherungsartInfo.OptionVollversicherung)
                        {
                            TechnischeDaten.LoescheEintrag(BT_TechnischeDatenEnum.OptionZahn + "_" + _krankenProdukt.ID);
                        }

                        // Runs only when both the old and the new type are known and differ. A
                        // first selection (vA null) or re-selecting the same type skips the whole
                        // block.
                        if (vart != null && vA != null && vart != vA)
                        {
                            BT_Risikopruefung pruefung;
                            List<BT_Risikopruefung> rku;
                            // Reuses the first existing risk check of p. If
                            // GetKrankenRisikopruefung returns null or an empty list, a new
                            // BT_Risikopruefung is created and appended to p's
                            // ZusaetzlichePartnerdaten.
                            pruefung = (rku = p.GetKrankenRisikopruefung()) == null || rku.Count == 0 ? new BT_Risikopruefung() : rku[0];
                            if (rku == null || rku.Count == 0)
                            {
                                p.ZusaetzlichePartnerdaten.Add(pruefung);
                            }
                            var items = pruefung.Fragenkomplex;
                            // Only the health question block is touched. Without one, break leaves
                            // the case, and the application check below stays as it is.
                            var q = items.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);
                            if (q == null)
                            {
                                break;
                            }

                            items.Remove(q);

                            // This runs when the business case is a BT_Antrag with a standard
                            // application check whose first result has a type set. In that case
                            // FragenAmPOS is cleared and AnzahlPruefungen is set to 0 on that
                            // check. Any missing link in that chain leaves the application
                            // untouched.
                            BT_Antrag krankenAntrag = TAA as BT_Antrag;
                            if (krankenAntrag != null)
                            {
                                if (krankenAntrag.ZusaetzlicheAntragsdaten != null && krankenAntrag.ZusaetzlicheAntragsdaten.Count > 0)
                                {
                                    BT_Antrag antrag = TAA as BT_Antrag;
                                    var antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.Standard);
                                    if (antragspruefung != null && antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0)
                                    {
                                        BT_ST_ArtPruefergebnis? artPruefergebnis = antragspruefung.Pruefergebnis[0].ArtID;
                                        if (artPruefergebnis != null)
                                        {
                                            antragspruefung.FragenAmPOS = null;
                                            antragspruefung.AnzahlPruefungen = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    break;

                case "Auslandsreiseversicherung":

                    // The text and the product go to the info class, which does the mapping. This
                    // case adds no checks of its own.
                    BT_AuslandsreiseversicherungInfo.FuelleBiPro(_erfassungInfo.WertText(), _krankenProdukt);

                    break;

                case "Zahlweise":

                    // Changing the payment mode turns on company health insurance when
                    // IstZentatorBkvSyvizo is set. Any other value leaves the flag unchanged.
                    if (this.IstZentatorBkvSyvizo)
                    {
                        this.BetrieblicheKrankenversicherung = true;
                    }

                    var zahlweise = _erfassungInfo.WertText();
                    // The payment mode text is written to every kranken product of the sale.
                    this.SetZahlweiseAlleKrankenProdukte(zahlweise);

                    break;

                case "ZahlweiseInVerkaufsprodukt":

                    // Unlike Zahlweise, this key targets the sales product (Verkaufsprodukt), not
                    // the kranken products.
                    BT_ZahlweiseInfo.FuelleBiPro(_erfassungInfo.WertText(), this.Verkaufsprodukt);

                    break;

                case "Rabattstufe":

                    // The discount basis needs a tariff to sit on. When the product has no
                    // BT_Tarif among its elementary products, a new one with a fresh GUID as ID is
                    // added, read back and marked non-substitutive.
                    BT_Tarif ersterTarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();

                    if (ersterTarif == null)
                    {
                        _krankenProdukt.Elementarprodukt.Add(new BT_Tarif() { ID = Guid.NewGuid().ToString() });
                        ersterTarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();

                        if (ersterTarif != null)
                        {
                            ersterTarif.Substitutiv = false;
                        }
                    }

                    #region Auswertung Ergänzer-Info-Felder

                    // A null discount text leaves the tariff basis, the product basis and the
                    // company-insurance flag unchanged. The new tariff above may still have been
                    // added.
                    var rabattstufe = _erfassungInfo.WertText();

                    if (rabattstufe != null)
                    {
                        //Hier werden nur die BKV-Felder voreingestellt
                        //Alle anderen reagieren direkt auf den gewählten Rabatt
                        if (rabattstufe == "Gruppenversicherung")
                        {
                            if (ersterTarif != null)
                            {
                                ersterTarif.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Gruppe_1;
                            }
                            _krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Gruppe_1;
                            this.BetrieblicheKrankenversicherung = false;
                        }
                        else if (rabattstufe == "betriebliche Krankenversicherung")
                        {
                            if (ersterTarif != null)
                            {
                                ersterTarif.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Gruppe_1;
                            }
                            _krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Gruppe_1;
                            this.BetrieblicheKrankenversicherung = true;
                        }
                        else
                        {
                            if (ersterTarif != null)
                            {
                                ersterTarif.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                            }
                            _krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                            this.BetrieblicheKrankenversicherung = false;
                        }
                    }

                    #endregion

                    break;

                case "BeihilfeTarif":

                    // The selected text picks the Beihilfe tariff from BT_BeihilfeInfo.Alle() for
                    // the product. The next three keys repeat this call with their own info class
                    // and option list.
                    var _beihilfeT = _erfassungInfo.WertText();

                    BT_InfoTarifBasis<BT_BeihilfeInfo>.FuelleBipro(_beihilfeT, _krankenProdukt, BT_BeihilfeInfo.Alle(), null, false);

                    break;

                case "BeihilfeStationaer":

                    var _beihilfeStat = _erfassungInfo.WertText();

                    BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.FuelleBipro(_beihilfeStat, _krankenProdukt, BT_BeihilfeStationaerInfo.Alle(), null, false);

                    break;

                case "BeihilfeErgaenzung":

                    var _beihilfeEg = _erfassungInfo.WertText();

                    BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.FuelleBipro(_beihilfeEg, _krankenProdukt, BT_BeihilfeErgaenzungsInfo.Alle(), null, false);

                    break;

                case "VollversicherungTarif":

                    var _VollT = _erfassungInfo.WertText();

                    BT_InfoTarifBasis<BT_VollInfo>.FuelleBipro(_VollT, _krankenProdukt, BT_VollInfo.Alle(), null, false);

                    break;

                case "AuslandsreiseversicherungJN":

                    // A checked box passes the Auslandsreise tariff key. Unchecked or null passes
                    // null, so the call receives no selection.
                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        BT_InfoTarifBasis<BT_AuslandsreiseInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.Auslandsreise.ToString(), _krankenProdukt, BT_AuslandsreiseInfo.Alle(), null, false);
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_AuslandsreiseInfo>.FuelleBipro(null, _krankenProdukt, BT_AuslandsreiseInfo.Alle(), null, false);
                    }
                    break;

                case "PflegepflichtversicherungVoreinstellungJN":

                    // Same pattern for long-term care: true yields the PVN key, while false or
                    // null yields null.
                    string tarifPflicht = (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true ? BT_Tarif.KV_TARIFE.PVN.ToString() : null);

                    BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(tarifPflicht, _krankenProdukt, BT_PflegePflichtVInfo.Alle(), null, false);

                    break;

                case "PflegePflichtVersicherungAuswahl":

                    BT_Person person3;

                    // Runs only for non-null text. The person is the one whose PartnerID equals
                    // the product's PersonID. If none matches, null is passed on as the person.
                    if (_erfassungInfo.WertText() != null)
                    {
                        person3 = PersonenListe.FirstOrDefault(_p => _p.PartnerID == _krankenProdukt.PersonID);
                        BT_PflegePflichtInfo.FuelleBipro(_krankenProdukt, person3, _erfassungInfo.WertText());
                    }

                    break;

                case "BeihilfePflegePflichtVersicherungAuswahl":

                    if (_erfassungInfo.WertText() != null)
                    {
                        BT_Person person5;
                        // Same lookup as PflegePflichtVersicherungAuswahl, handed to the Beihilfe
                        // variant.
                        person5 = PersonenListe.FirstOrDefault(_p => _p.PartnerID == _krankenProdukt.PersonID);
                        BT_BeihilfePflegePflichtInfo.FuelleBipro(_krankenProdukt, person5, _erfassungInfo.WertText());
                    }

                    break;

                case "BeitragsentlastungBeihilfe":
                case "BeitragsentlastungJN":

                    // True adds BET via FuelleBipro and then marks BET for the insured person.
                    // False marks BET first and then calls FuelleBipro with null. Null calls only
                    // FuelleBipro with null and leaves the person's BET marker untouched. The
                    // Beihilfe and JN keys behave the same.
                    if (_erfassungInfo.WertBool() == true)
                    {
                        BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.BET.ToString(), _krankenProdukt, BT_BeitragsentlastungInfo.Alle(), null, false);

                        BT_Person person6 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                        SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BET, person6, false);
                    }
                    else
                    {
                        if (_erfassungInfo.WertBool() == false)
                        {
                            BT_Person person7 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                            SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BET, person7, false);
                        }

                        BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.FuelleBipro(null, _krankenProdukt, BT_BeitragsentlastungInfo.Alle(), null, false);
                    }

                    break;

                case "BeitragsentlastungsArt":

                    if (_erfassungInfo.WertText() != null)
                    {
                        // The relief kind is stored on the BET tariff only. Without BET on the
                        // product, the choice is dropped.
                        BT_Tarif tarifBAk = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BET);

                        if (tarifBAk != null)
                        {
                            BT_BeitragsentlastungArtInfo.FuelleBipro(tarifBAk, _erfassungInfo.WertText());
                        }
                    }

                    break;

                case "BeitragsentlastungsBetrag":

                    // Three situations leave everything unchanged: a null amount, a product
                    // without BET, or a BET tariff whose relief kind Create cannot determine.
                    var betrag = _erfassungInfo.WertZahl();

                    if (betrag != null)
                    {
                        BT_Tarif tarifBA = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BET);

                        if (tarifBA != null)
                        {

                            BT_BeitragsentlastungArtInfo artInfo = BT_BeitragsentlastungArtInfo.Create(tarifBA);

                            if (artInfo != null)
                            {
                                // For relief in old age, the entered amount is stored as a monthly
                                // relief benefit. For a desired premium, it is stored as a
                                // Wunschbeitrag on the BET tariff. In both cases an
                                // existing entry is updated and a missing one is added.
                                if (artInfo.SchluesselWert == BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
                                {
                                    // All returns true on an empty list, so the first amount on a
                                    // fresh BET tariff is added as a new monthly relief entry.
                                    if (tarifBA.VersicherungssummeOderLeistung.All(_vs => _vs.ArtID != BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung))
                                    {
                                        tarifBA.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung()
                                        {
                                            ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung,
                                            Wert = _erfassungInfo.WertZahl() != null ? (decimal)_erfassungInfo.WertZahl() : (decimal?)null
                                        });

                                        // Return rather than break. Nothing follows the switch, so
                                        // the effect is the same.
                                        return;
                                    }
                                    else
                                    {
                                        BT_VersicherungssummeOderLeistung summeOderLeistung;
                                        // When entries exist, the first MonatlicheEntlastung entry
                                        // receives the amount. Further entries of that kind are
                                        // left as they are.
                                        summeOderLeistung = tarifBA.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
                                        if (summeOderLeistung != null)
                                        {
                                            summeOderLeistung.Wert = _erfassungInfo.WertZahl() != null ? (decimal)_erfassungInfo.WertZahl() : (decimal?)null;
                                        }
                                    }
                                }
                                else
                                {
                                    // Any relief kind other than these two stores nothing.
                                    if (artInfo.SchluesselWert == BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
                                    {
                                        // Example: with no Wunschbeitrag yet, an input of 120 adds
                                        // one with Betrag 120. A second input of 150 then
                                        // overwrites that same entry instead of adding another.
                                        if (tarifBA.Beitrag.All(_beitrag => _beitrag.ArtID != BT_EnumBeitragErweitert.Wunschbeitrag))
                                        {
                                            BT_Beitrag m_Beitrag;
                                            tarifBA.Beitrag.Add(m_Beitrag = new BT_Beitrag()
                                            {
                                                ArtID = BT_EnumBeitragErweitert.Wunschbeitrag,
                                                Betrag = _erfassungInfo.WertZahl() != null ? (decimal)_erfassungInfo.WertZahl() : (decimal?)null
                                            });

                                        }
                                        else
                                        {
                                            BT_Beitrag meinBeitrag;
                                            meinBeitrag = tarifBA.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);

                                            if (meinBeitrag != null)
                                            {
                                                meinBeitrag.Betrag = _erfassungInfo.WertZahl() != null ? (decimal)_erfassungInfo.WertZahl() : (decimal?)null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }



                    break;

                #endregion

                #region JF_GD

                #region Ambulant

                case "AmbulantTarif":

                    // Walks up the parent chain to the top field. The root key tells whether this
                    // field lives in the general (Allgemein) block or in a dedicated Ambulant
                    // block.
                    BT_ErfassungsfeldInfo wurzelAmbulant = _erfassungInfo;
                    while (wurzelAmbulant.ElternInfo != null)
                    {
                        wurzelAmbulant = wurzelAmbulant.ElternInfo;
                    }

                    if (wurzelAmbulant.Schluessel == "Allgemein")
                    {
                        // Eingabestatus hineinschreiben (ohne Bildanzeigesteuerung)
                        if (_erfassungInfo.IstAktualisiert())
                        {
                            // Only a field changed in this round stores its text under
                            // VoreintsellungAmbulantGeaendert, so the choice outlives this call
                            // and later calls find it.
                            TechnischeDaten.SetzeWertZuSchluessel("VoreintsellungAmbulantGeaendert", _erfassungInfo.WertText());
                        }

                        // If the field has no data pair with that key and nothing is stored, the
                        // user never chose, and the product gets INFORMSUH from AlleNeuen.
                        if (!_erfassungInfo.DatenPaare.Any(_dp => _dp.Schluessel == "VoreintsellungAmbulantGeaendert") && !TechnischeDaten.HatEintragMitSchluessel("VoreintsellungAmbulantGeaendert"))
                        {
                            //Vorbelegung Ambulant Block aus Allgemein Block
                            BT_InfoTarifBasis<BT_AmbulantInfo>.FuelleBipro("INFORMSUH", _krankenProdukt, BT_AmbulantInfo.AlleNeuen(), null, false);
                        }
                        else
                        {
                            string ambulantB;

                            // A stored preset wins over the field's own text. The text is used
                            // only when no entry exists yet.
                            if (TechnischeDaten.HatEintragMitSchluessel("VoreintsellungAmbulantGeaendert"))
                            {
                                ambulantB = TechnischeDaten.GetWertZuSchluessel("VoreintsellungAmbulantGeaendert");
                            }
                            else
                            {
                                ambulantB = _erfassungInfo.WertText();
                            }

                            // In the general block the product's InstanzID is set to the key name
                            // before filling. The branch for other blocks does not touch
                            // InstanzID.
                            _krankenProdukt.InstanzID = "VoreintsellungAmbulantGeaendert";
                            BT_InfoTarifBasis<BT_AmbulantInfo>.FuelleBipro(ambulantB, _krankenProdukt, BT_AmbulantInfo.AlleNeuen(), null, false);
                        }
                    }
                    else
                    {
                        // Outside the general block a stored preset also wins. Example: the
                        // general block stored X and an Ambulant field now sends Y. X is applied,
                        // and Y would be applied only if nothing were stored.
                        string ambulantB;

                        if (TechnischeDaten.HatEintragMitSchluessel("VoreintsellungAmbulantGeaendert"))
                        {
                            ambulantB = TechnischeDaten.GetWertZuSchluessel("VoreintsellungAmbulantGeaendert");
                        }
                        else
                        {
                            ambulantB = _erfassungInfo.WertText();
                        }

                        BT_InfoTarifBasis<BT_AmbulantInfo>.FuelleBipro(ambulantB, _krankenProdukt, BT_AmbulantInfo.AlleNeuen(), null, false);
                    }

                    break;

                #endregion

                #region Stationaer

                case "StationaerTarifVoll":
                case "StationaerTarif":

                    // Adult employee or self-employed products and full-cover products use the
                    // full-insurance tariff list. All others use the general list.
                    if (_krankenProdukt.Versicherungsart == BT_ST_KVVersicherungart.Vollversicherung || _krankenProdukt.Bezeichnung == "ErwachseneArbeitnehmer" || _krankenProdukt.Bezeichnung == "ErwachseneSelbstständige")
                    {
                        BT_InfoTarifBasis<BT_StationaerInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_StationaerInfo.AlleVoll(), null, false);
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_StationaerInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_StationaerInfo.Alle(), null, false);
                    }

                    break;

                #endregion

                #region Zahn

                case "ZahnTarifBeihilfe":

                    // The Beihilfe dental choice uses ListeBeihilfe. A non-empty text also marks
                    // Zahn as set for the insured person; an empty or null text does not.
                    BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_ZahnInfo.ListeBeihilfe(), null, false);

                    if (!string.IsNullOrEmpty(_erfassungInfo.WertText()))
                        SetTarifGesetztFuerPerson("Zahn", _krankenProdukt.GetVersichertePerson(PartnerListe), false);

                    break;

                case "ZahnTarifVoll":

                    // Full-cover products and adult employee or self-employed products pick from
                    // the full list, and all others from the general list. This is the same test
                    // as StationaerTarif.
                    if (_krankenProdukt.Versicherungsart == BT_ST_KVVersicherungart.Vollversicherung || _krankenProdukt.Bezeichnung == "ErwachseneArbeitnehmer" || _krankenProdukt.Bezeichnung == "ErwachseneSelbstständige")
                    {
                        BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_ZahnInfo.AlleVoll(), null, false);
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_ZahnInfo.Alle(), null, false);
                    }

                    if (!string.IsNullOrEmpty(_erfassungInfo.WertText()))
                        SetTarifGesetztFuerPerson("Zahn", _krankenProdukt.GetVersichertePerson(PartnerListe), false);

                    break;

                case "ZahnTarif":

                    // Same root walk as AmbulantTarif, here for the dental preset key
                    // VoreintsellungZahnTarifGeaendert.
                    BT_ErfassungsfeldInfo wurzelZahn = _erfassungInfo;
                    while (wurzelZahn.ElternInfo != null)
                    {
                        wurzelZahn = wurzelZahn.ElternInfo;
                    }

                    // noten stays empty on the default path below, so the Zahn marker at the end
                    // is set only when a stored or entered tariff was applied.
                    string noten = "";
                    if (wurzelZahn.Schluessel == "Allgemein")
                    {
                        // Eingabestatus hineinschreiben (ohne Bildanzeigesteuerung)
                        if (_erfassungInfo.IstAktualisiert())
                        {
                            // A field changed in this round stores its text as the dental preset
                            // for later calls.
                            TechnischeDaten.SetzeWertZuSchluessel("VoreintsellungZahnTarifGeaendert", _erfassungInfo.WertText());
                        }

                        if (!_erfassungInfo.DatenPaare.Any(_dp => _dp.Schluessel == "VoreintsellungZahnTarifGeaendert") && !TechnischeDaten.HatEintragMitSchluessel("VoreintsellungZahnTarifGeaendert"))
                        {
                            // Default when the user made no choice: AbzlA_30 products and adult
                            // employee or self-employed products get ZV from the full list, and
                            // all others get ZEP80ZV from the general list. This test uses
                            // AbzlA_30 where ZahnTarifVoll uses Vollversicherung.
                            if (_krankenProdukt.Versicherungsart == BT_ST_KVVersicherungart.AbzlA_30 || _krankenProdukt.Bezeichnung == "ErwachseneArbeitnehmer" || _krankenProdukt.Bezeichnung == "ErwachseneSelbstständige")
                            {
                                //Vorbelegung Zahn Block aus Allgemein Block
                                BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro("ZV", _krankenProdukt, BT_ZahnInfo.AlleVoll(), null, false);
                            }
                            else
                            {
                                BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro("ZEP80ZV", _krankenProdukt, BT_ZahnInfo.Alle(), null, false);
                            }
                        }
                        else
                        {

                            // Stored preset first and field text as fallback, as in the Ambulant
                            // case.
                            if (TechnischeDaten.HatEintragMitSchluessel("VoreintsellungZahnTarifGeaendert"))
                            {
                                noten = TechnischeDaten.GetWertZuSchluessel("VoreintsellungZahnTarifGeaendert");
                            }
                            else
                            {
                                noten = _erfassungInfo.WertText();
                            }

                            // InstanzID is set to the dental key name only in this general-block
                            // branch.
                            _krankenProdukt.InstanzID = "VoreintsellungZahnTarifGeaendert";

                            if (_krankenProdukt.Versicherungsart == BT_ST_KVVersicherungart.AbzlA_30 || _krankenProdukt.Bezeichnung == "ErwachseneArbeitnehmer" || _krankenProdukt.Bezeichnung == "ErwachseneSelbstständige")
                            {
                                BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(noten, _krankenProdukt, BT_ZahnInfo.AlleVoll(), null, false);
                            }
                            else
                            {
                                BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(noten, _krankenProdukt, BT_ZahnInfo.Alle(), null, false);
                            }
                        }
                    }
                    else
                    {
                        // Outside the general block the stored preset still overrides the field's
                        // text.
                        if (TechnischeDaten.HatEintragMitSchluessel("VoreintsellungZahnTarifGeaendert"))
                        {
                            noten = TechnischeDaten.GetWertZuSchluessel("VoreintsellungZahnTarifGeaendert");
                        }
                        else
                        {
                            noten = _erfassungInfo.WertText();
                        }

                        if (_krankenProdukt.Versicherungsart == BT_ST_KVVersicherungart.AbzlA_30 || _krankenProdukt.Bezeichnung == "ErwachseneArbeitnehmer" || _krankenProdukt.Bezeichnung == "ErwachseneSelbstständige")
                        {
                            BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(noten, _krankenProdukt, BT_ZahnInfo.AlleVoll(), null, false);
                        }
                        else
                        {
                            BT_InfoTarifBasis<BT_ZahnInfo>.FuelleBipro(noten, _krankenProdukt, BT_ZahnInfo.Alle(), null, false);
                        }
                    }

                    // Example: a stored preset of ZV puts ZV into noten and sets the Zahn marker.
                    // The default branch leaves noten empty and sets no marker.
                    if (!string.IsNullOrEmpty(noten))
                        SetTarifGesetztFuerPerson("Zahn", _krankenProdukt.GetVersichertePerson(PartnerListe), false);

                    break;

                    #endregion

                #endregion

                #region Tagegeld

                #region Krankentagegeld

                case "KrankenTagegeldWert6":

                    // Example: 50 adds TA6 if missing and sets its daily rate to 50 via
                    // SetzeTagegeld. Zero, a negative value or null passes the text Kein to
                    // FuelleBipro instead.
                    var wertKTG = _erfassungInfo.WertZahl();

                    if (wertKTG != null && wertKTG > 0)
                    {
                        if (!_krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TA6.ToString()))
                        {
                            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA6.ToString(), _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);
                        }

                        BT_TagegeldArbeiterInfo.SetzeTagegeld(wertKTG, _krankenProdukt, BT_TagegeldArbeiterInfo.Alle());
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro("Kein", _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);
                    }

                    break;

                case "KrankenFuerLebenTagegeldWert6":
                    // Same flow as KrankenTagegeldWert6, but with TG6 and the AlleFuerBu list in
                    // all three calls.
                    var wertKTGfL = _erfassungInfo.WertZahl();

                    if (wertKTGfL != null && wertKTGfL > 0)
                    {
                        if (!_krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TG6.ToString()))
                        {
                            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TG6.ToString(), _krankenProdukt, BT_TagegeldArbeiterInfo.AlleFuerBu(), null, false);
                        }

                        BT_TagegeldArbeiterInfo.SetzeTagegeld(wertKTGfL, _krankenProdukt, BT_TagegeldArbeiterInfo.AlleFuerBu());
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro("Kein", _krankenProdukt, BT_TagegeldArbeiterInfo.AlleFuerBu(), null, false);
                    }

                    break;

                case "TagegeldTaTarif":
                    {
                        // The chosen TA tariff is applied only when the product already holds TA6,
                        // TA13, TA26 or TA52. Otherwise the text is ignored, so a TA tariff has to
                        // be present from an earlier step such as TagegeldTaAktiv.
                        if (_krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TA6.ToString()) ||
                           _krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TA13.ToString()) ||
                           _krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TA26.ToString()) ||
                           _krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.TA52.ToString()))
                        {
                            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);
                        }
                    }
                    break;

                case "TagegeldTaSatz":

                    {
                            // The number, null included, goes straight to SetzeTagegeld with the
                            // worker option list. No range check happens here.
                            BT_TagegeldArbeiterInfo.SetzeTagegeld(_erfassungInfo.WertZahl(), _krankenProdukt, BT_TagegeldArbeiterInfo.Alle());
                    }

                    break;

                case "TagegeldTs1Tarif":

                    {
                        // The self-employed tariff is applied only when the product has a TS or TF
                        // tariff. Ts1 passes 1 and Ts2 passes 2 as the fourth argument, and both
                        // pass true as the fifth.
                        if (_krankenProdukt.HatTS() || _krankenProdukt.HatTF())
                        {
                            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_TagegeldSelbststInfo.Alle(), 1, true);
                        }
                    }

                    break;

                case "TagegeldTs2Tarif":

                    {
                        if (_krankenProdukt.HatTS() || _krankenProdukt.HatTF())
                        {
                            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(_erfassungInfo.WertText(), _krankenProdukt, BT_TagegeldSelbststInfo.Alle(), 2, true);
                        }
                    }

                    break;

                case "TagegeldTs1Satz":

                    // Ts1's rate goes to SetzeTagegeldKleineren and Ts2's to
                    // SetzeTagegeldGroesseren. Null is passed on unchanged in both cases.
                    BT_TagegeldSelbststInfo.SetzeTagegeldKleineren(_erfassungInfo.WertZahl(), _krankenProdukt);

                    break;

                case "TagegeldTs2Satz":

                    BT_TagegeldSelbststInfo.SetzeTagegeldGroesseren(_erfassungInfo.WertZahl(), _krankenProdukt);

                    break;

                case "ZusatzOptVoll":

                    // True adds OPT when it is missing; false or null removes it. The
                    // Krankentagegeld marker for the insured person is set only for a non-null
                    // value.
                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        if (!_krankenProdukt.HatTarif("OPT"))
                        {
                            _krankenProdukt.SetzeOderLoescheTarif("OPT", true);
                        }
                    }
                    else
                    {
                        _krankenProdukt.SetzeOderLoescheTarif("OPT", false);
                    }

                    if (_erfassungInfo.WertBool() != null)
                    {
                        BT_Person person13 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                        SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.KV_Krankentagegeld, person13, false);
                    }

                    break;

                case "VoreinstellungenTagegeldTaAktiv":
                case "TagegeldTaAktiv":

                    // With true and no TA tariff yet, the first TA period the person's occupation
                    // allows is added, checked in the order 6, 13, 26, 52. Example: if
                    // TAxVersbar(6) is false and TAxVersbar(13) is true, TA13 is added. If no
                    // period is allowed, nothing is added, and an existing TA tariff is kept as it
                    // is. False or null passes Kein.
                    if (_erfassungInfo.WertBool() == true)
                    {
                        if (!_krankenProdukt.HatTA())
                        {
                            BT_Person person14 = _krankenProdukt.GetVersichertePerson(PartnerListe);

                            // Without an insured person there are no occupation criteria to check,
                            // so TA6 is added directly.
                            if (person14 == null)
                            {
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA6.ToString(),
                                    _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);

                                return;
                            }

                            // The occupation criteria come from the business data for this person,
                            // with false as the third argument.
                            BT_Berufkriterien berufkriterien = GetBerufkriterien(Daten, person14, false);

                            if (berufkriterien.TAxVersbar(6))
                            {
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA6.ToString(),
                                    _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);

                                return;
                            }

                            if (berufkriterien.TAxVersbar(13))
                            {
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA13.ToString(),
                                    _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);

                                return;
                            }

                            if (berufkriterien.TAxVersbar(26))
                            {
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA26.ToString(),
                                    _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);

                                return;
                            }

                            if (berufkriterien.TAxVersbar(52))
                            {
                                BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_Tarif.KV_TARIFE.TA52.ToString(),
                                    _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);

                                return;
                            }
                        }
                    }
                    else
                    {
                        BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro("Kein", _krankenProdukt, BT_TagegeldArbeiterInfo.Alle(), null, false);
                    }

                    break;

                #endregion

                #region Krankenhaustagegeld

                case "KrankenhaustagegeldKinderJN":
                case "KrankenhaustagegeldJN":
                case "VoreinstellungenKrankenhaustagegeldJN":

                    // True adds KHT and marks it for the person only when KHT is missing; an
                    // existing KHT is left alone. False or null removes KHT and marks it for the
                    // person.
                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        if (!_krankenProdukt.HatTarif("KHT"))
                        {
                            _krankenProdukt.SetzeOderLoescheTarif("KHT", true);

                            BT_Person person15 = _krankenProdukt.GetVersichertePerson(PartnerListe);

                            SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.KHT, person15, false);
                        }
                    }
                    else
                    {
                        _krankenProdukt.SetzeOderLoescheTarif("KHT", false);

                        BT_Person person16 = _krankenProdukt.GetVersichertePerson(PartnerListe);

                        SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.KHT, person16, false);
                    }

                    break;


                case "VoreinstellungFreiberuflerTarifeVerwenden":

                    // Null is ignored, so a blank field keeps the previous preset value.
                    if (_erfassungInfo.WertBool() != null)
                    {
                        VoreinstellungFreiberuflerTarife = _erfassungInfo.WertBool();
                    }

                    break;

                case "FreiberuflerTarifeVerwenden":

                    if (_erfassungInfo.WertBool() != null)
                    {
                        // The cast is reached only after the null check, so it cannot fail on a
                        // missing value.
                        FreiberuflerTarife = (bool)_erfassungInfo.WertBool();
                    }

                    break;

                #endregion

                #region Pflege

                // VorgabePflege Block
                case "PflegeTagessatzFest":

                    // "Kompakt" and "Standard" each set their own mode. Any other text leaves the
                    // previous mode unchanged.
                    if (_erfassungInfo.WertText() == "Kompakt")
                    {
                        this.m_pflegeVorgabe = BT_ST_Berechnungsmodus.VorgabePflegeKompakt;
                    }
                    else if (_erfassungInfo.WertText() == "Standard")
                    {
                        this.m_pflegeVorgabe = BT_ST_Berechnungsmodus.Standard;
                    }

                    break;

                case "SchiebereglerTriple":

                    // Each child field of the slider group runs through this method in KindInfos
                    // order with the same product. The slider cases read the PTF rates left by
                    // earlier children, so the order affects the result.
                    foreach (BT_ErfassungsfeldInfo info in _erfassungInfo.KindInfos)
                    {
                        this.SetWertProdukt(info, _krankenProdukt);
                    }

                    break;

                //Gesamtübersicht
                case "AmbulantePflegeGewuenscht":

                    // A null checkbox counts as false.
                    AmbulantePflegeGewuenscht = _erfassungInfo.WertBool() ?? false;

                    break;

                case "PflegeVersicherungAbschliessenJN":

                    bool? wert = _erfassungInfo.WertBool();

                    List<string> pflegeSchluessel = new List<string>() { "PTF1", "PTF2", "PTF3", "PTS", "NPV" };

                    // The insured person is resolved once and reused for every marker call in this
                    // case.
                    BT_Person pflegePerson = _krankenProdukt.GetVersichertePerson(PartnerListe);

                    foreach (string schluessel in pflegeSchluessel)
                    {
                        // Setze gesetzte Tarife auf alle Optionen für die Person
                        this.SetTarifGesetztFuerPerson(schluessel, pflegePerson, true);
                    }

                    // For every value the five care tariffs end up removed: true removes them
                    // here, and null or false removes them in the block below. Only true then
                    // calls SetPflegeTagegeldVoreinstellung for the person. Only a non-null value
                    // records the wish per product and marks PflegeVersicherungAbschliessenJN for
                    // the person.
                    if (wert != null)
                    {
                        this.PflegeabsicherungGewuenschtFuerProdukt(_krankenProdukt.ID, wert);

                        if (wert == true)
                        {
                            foreach (var schluessel in pflegeSchluessel)
                            {
                                _krankenProdukt.SetzeOderLoescheTarif(schluessel, false);
                            }

                            this.SetPflegeTagegeldVoreinstellung(pflegePerson, null);
                        }

                        this.SetTarifGesetztFuerPerson("PflegeVersicherungAbschliessenJN", pflegePerson, false);

                    }

                    if (wert == null || wert == false)
                    {
                        //Pflege-Tarife werden wieder entfernt
                        foreach (string schluessel in pflegeSchluessel)
                        {
                            _krankenProdukt.SetzeOderLoescheTarif(schluessel, false);
                        }

                    }

                    break;

                case "FoerderPflege":

                    BT_Tarif.KV_TARIFE vTarif = BT_KrankenBasis.KV_TarifID(_erfassungInfo.WertText());

                    // Any recognised tariff adds NPV at rate 20. An unrecognised value
                    // removes the Kein_Tarif entry.
                    if (vTarif != BT_Tarif.KV_TARIFE.Kein_Tarif)
                    {
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.NPV, 20, 1, true);
                    }
                    else
                    {
                        // Removes the entry for the Kein_Tarif key. A previously set NPV tariff is
                        // left in place.
                        _krankenProdukt.SetzeOderLoescheTarif(vTarif.ToString(), false);
                    }

                    break;

                case "TarifNPVJN":

                    bool? _wert = _erfassungInfo.WertBool();

                    // The value is read before the null check. A missing product ends the method
                    // without any change.
                    if (_krankenProdukt == null) return;

                    // True adds NPV with a daily rate of 20. False or null removes NPV and marks
                    // NPV for the insured person.
                    if (_wert != null && _wert == true)
                    {
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.NPV, 20, 1, true);
                    }
                    else
                    {
                        _krankenProdukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.NPV, false);

                        BT_Person person9 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                        SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.NPV, person9, false);
                    }

                    break;

                //Pflegetagegeld NPV
                case "PflegeTagegeldNPVWert":

                    // The entered number, null included, is passed on as the NPV rate with true as
                    // the last argument.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.NPV, _erfassungInfo.WertZahl(), 1, true);
                    break;

                //Gesamtbeitrag PTF
                case "PflegeGesamtbeitragPTF":

                    decimal beitrag = 0;

                    //überprüft ob Beitragsart angelegt ist
                    if (!_krankenProdukt.Beitrag.Any(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag))
                    {
                        // A newly created desired premium starts as 0.00 EUR, paid monthly.
                        _krankenProdukt.Beitrag.Add(new BT_Beitrag()
                        {
                            ArtID = BT_EnumBeitragErweitert.Wunschbeitrag,
                            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                            Betrag = 0.00M

                        });
                    }

                    //holt Beitragsart
                    var myBeitrag = _krankenProdukt.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);

                    // Wenn Betrag == null, dann setzt BT_Beitrag.Betrag auf 0.0m
                    if (myBeitrag.Betrag == null)
                    {
                        myBeitrag.Betrag = 0.00m;
                    }

                    // beitrag is the desired premium before this input, or 0 for a fresh entry. It
                    // is the divisor for the rescaling below.
                    beitrag = myBeitrag.Betrag != null ? (decimal)myBeitrag.Betrag : 0;

                    // The new premium is stored only when the product's mode is Bruttobeitrag.
                    // With any other mode the input is dropped.
                    if (_krankenProdukt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {
                        myBeitrag.Betrag = _erfassungInfo.WertDezimal();
                    }

                    // Rescaling happens only when an earlier premium above 0 exists, so the first
                    // entry just stores the amount. The first VersicherungssummeOderLeistung entry
                    // must exist; PflegeGesamtTagessatzPTF creates it.
                    if (beitrag > 0 && _krankenProdukt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {
                        // Example: an old premium of 40 and a new one of 60 give a ratio of 1.5,
                        // so a total daily rate of 30 becomes 45. With a new premium of 50 the
                        // ratio is 1.25, and 37.5 rounds away from zero to 38. A null input gives
                        // a ratio of 0 and a daily value of 0.
                        decimal? VerhaeltnisTarife = (_erfassungInfo.WertDezimal() ?? 0) / beitrag;

                        _krankenProdukt.VersicherungssummeOderLeistung[0].Wert = Math.Round(((_krankenProdukt.VersicherungssummeOderLeistung[0].Wert ?? 0m) * (VerhaeltnisTarife ?? 0m)), 0, MidpointRounding.AwayFromZero);

                        bool drunter = _krankenProdukt.VersicherungssummeOderLeistung[0].Wert < _nursingTagMin;
                        bool drueber = _krankenProdukt.VersicherungssummeOderLeistung[0].Wert > _nursingTagMax;

                        // Each PTF tariff gets the rate that BerechneTagessatzPTF computes from
                        // the product after the total has been rescaled.
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF1), 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF2), 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF3), 1, true);
                    }

                    break;

                // Gesamttagessatz PTF
                case "PflegeGesamtTagessatzPTF":

                    // Example: 10 is raised to 16 and 95 is lowered to 80, and both results are
                    // written back into the field with SetWert, while 40 stays as it is. The value
                    // is re-read after the first step, so the second check sees the clamped
                    // number.
                    int? wertP = _erfassungInfo.WertZahl();

                    if (wertP != null)
                    {
                        BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung();

                        int? wP = _erfassungInfo.WertZahl();

                        if (wP != null && wP < _nursingTagMin)
                        {
                            _erfassungInfo.SetWert(_nursingTagMin, false);
                        }

                        wP = _erfassungInfo.WertZahl();
                        if (wP != null && wP > _nursingTagMax)
                        {
                            _erfassungInfo.SetWert(_nursingTagMax, false);
                        }

                        versicherungssummeOderLeistung.Wert = _erfassungInfo.WertZahl() != null ? (decimal)_erfassungInfo.WertZahl() : (decimal?)null;
                        versicherungssummeOderLeistung.Werteinheit = BT_ST_Werteinheit.Tagessatz;
                        // The product's list is replaced, not extended. Afterwards it holds
                        // exactly this one Tagessatz entry, which PflegeGesamtbeitragPTF reads at
                        // index 0.
                        _krankenProdukt.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
                        _krankenProdukt.VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);


                        // The three PTF rates are recomputed from the new total. A null input
                        // instead passes null for all three tariffs.
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF1), 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF2), 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _krankenProdukt.BerechneTagessatzPTF(BT_Tarif.KV_TARIFE.PTF3), 1, true);
                    }
                    else
                    {
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, null, 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, null, 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, null, 1, true);
                    }

                    break;

                // Vorgabeart
                case "PflegeVorgabe":

                    // Tagessatz maps to Tagessaetze and Beitrag to Bruttobeitrag. Null and any
                    // other text clear the mode, which also turns off the premium path of
                    // PflegeGesamtbeitragPTF.
                    if (_erfassungInfo.WertText() == null)
                    {
                        _krankenProdukt.VorgabeArt = null;
                    }
                    else if (_erfassungInfo.WertText() == "Tagessatz")
                    {
                        _krankenProdukt.VorgabeArt = BT_EnumVorgabeBerechnungErweitert.Tagessaetze;
                    }
                    else if (_erfassungInfo.WertText() == "Beitrag")
                    {
                        _krankenProdukt.VorgabeArt = BT_EnumVorgabeBerechnungBasis.Bruttobeitrag;
                    }
                    else
                    {
                        _krankenProdukt.VorgabeArt = null;
                    }
                    break;

                //JNCheckboxen
                //--------------------------------------------------------------------------------------------//

                case "PtfJNCheckBox":

                    // Null or false removes all PTF tariffs. The option entry per person (the key
                    // GetPtfJN reads) is removed for null and stored as "True"/"False" otherwise.
                    if (_erfassungInfo.WertBool() == null || _erfassungInfo.WertBool() == false)
                    {
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, null, 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, null, 1, true);
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, null, 1, true);
                    }

                    if (_erfassungInfo.WertBool() == null)
                    {
                        // The key is built from PTF and the insured person's PartnerID, so that
                        // person must resolve here.
                        TechnischeDaten.LoescheEintrag(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _krankenProdukt.GetVersichertePerson(PartnerListe).PartnerID));
                    }
                    else
                    {
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _krankenProdukt.GetVersichertePerson(PartnerListe).PartnerID), _erfassungInfo.WertBool().ToString());
                    }

                    break;

                //Ambulant Block
                //--------------------------------------------------------------------------------------------//


                case "VoreinstellungPflegeTagegeldPTFWert1":
                    // The preset fields pass true as the last argument. The PflegeTagegeld fields
                    // below pass the person's marker from GetTarifGesetztFuerPerson instead.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTFWert1":
                case "PflegeTagegeldPTFWert1A":

                    // Only products whose Erweiterung is a BT_KrankenProduktErweiterung take these
                    // values. For any other product the method ends unchanged.
                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    BT_Person person24 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                    // The last argument is the insured person's PTF1 marker, so the tariff flag
                    // follows what was recorded for that person.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, _erfassungInfo.WertZahl(), 1, GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF1, person24));

                    break;

                case "AktionenPflegeTagegeldPTFWert1":

                    // The Aktionen keys need the same product extension but pass true as the last
                    // argument in each PTF case.
                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF1, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "VoreinstellungPflegeTagegeldPTFWert2":

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTFWert2":
                case "PflegeTagegeldPTFWert2A":

                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    BT_Person person22 = _krankenProdukt.GetVersichertePerson(PartnerListe);
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, _erfassungInfo.WertZahl(), 1, GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF2, person22));

                    break;

                case "AktionenPflegeTagegeldPTFWert2":

                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF2, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "VoreinstellungPflegeTagegeldPTFWert3":

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTFWert3":
                case "PflegeTagegeldPTFWert3A":

                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    BT_Person person23 = _krankenProdukt.GetVersichertePerson(PartnerListe);

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _erfassungInfo.WertZahl(), 1, GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.PTF3, person23));
                    break;

                case "AktionenPflegeTagegeldPTFWert3":

                    if (!(_krankenProdukt.Erweiterung is BT_KrankenProduktErweiterung))
                        return;

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _erfassungInfo.WertZahl(), 1, true);
                    break;

                //Schieberegler
                //--------------------------------------------------------------------------------------------//

                case "SchiebereglerPTFWert1":

                    //Überprüft ob Tarifeinstellungen vorhanden sind
                    int wertPTF1 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                    // Example: PTF1 20, PTF2 30 and PTF3 50 give wertGesamt 50 and a total of 100.
                    // Moving slider 1 to 35 stores PTF1 35, PTF2 50 - 35 = 15 and PTF3 100 - 35 -
                    // 15 = 50. Only PTF1 and PTF2 trade value, and the total stays 100.
                    int wertPTF2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                    int wertPTF3 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                    int wertGesamt = wertPTF1 + wertPTF2;

                    int gesamtbeitragsatz = wertGesamt + wertPTF3;

                    _krankenProdukt.SetzeOderLoescheTagegeld(_erfassungInfo.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());

                    // Rates are read back after each write, so the next subtraction uses the value
                    // the product actually holds.
                    wertPTF1 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;

                    _krankenProdukt.SetzeOderLoescheTagegeld(wertGesamt - wertPTF1, BT_Tarif.KV_TARIFE.PTF2.ToString());

                    wertPTF2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, gesamtbeitragsatz - wertPTF1 - wertPTF2, 1, true);

                    // Kennzeichen on the slider field is cleared after each redistribution, as in
                    // the other two slider cases.
                    _erfassungInfo.Kennzeichen = null;

                    break;

                case "SchiebereglerPTFWert2":
                    //Überprüft ob Tarifeinstellungen vorhanden sind
                    int wertPTF1_2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                    int wertPTF2_2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
                    int wertPTF3_2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

                    // Slider 2 sends a cumulative position, so PTF2 becomes the position minus
                    // PTF1. Example with 20/30/50: position 70 gives PTF2 50 and PTF3 100 - 20 -
                    // 50 = 30, and the total stays 100.
                    int gesamtbeitragsatz2 = wertPTF1_2 + wertPTF2_2 + wertPTF3_2;

                    // A null position makes the int? subtraction null, which is passed on as
                    // PTF2's rate.
                    _krankenProdukt.SetzeOderLoescheTagegeld(_erfassungInfo.WertZahl() - wertPTF1_2, BT_Tarif.KV_TARIFE.PTF2.ToString());

                    wertPTF2_2 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, gesamtbeitragsatz2 - wertPTF1_2 - wertPTF2_2, 1, true);

                    _erfassungInfo.Kennzeichen = null;
                    break;

                case "SchiebereglerPTFWert3":
                    //Überprüft ob Tarifeinstellungen vorhanden sind
                    int wertPTF1_3 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
                    int wertPTF2_3 = _krankenProdukt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;

                    // Slider 3 also sends a cumulative position, so PTF3 is the position minus
                    // PTF1 minus PTF2. Example: position 100 with PTF1 20 and PTF2 50 gives PTF3
                    // 30. A null position yields null.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTF3, _erfassungInfo.WertZahl() - wertPTF1_3 - wertPTF2_3, 1, true);

                    _erfassungInfo.Kennzeichen = null;
                    break;

                //Pflegetagegeld PTS Block
                //--------------------------------------------------------------------------------------------//

                case "VoreinstellungPflegeTagegeldPTS":

                    // The four PTS keys share one call: the number, null included, is passed as
                    // the PTS rate with true.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTS, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTSWert":

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTS, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTSWertA":

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTS, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "AktionenPflegeTagegeldPTSWert":

                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.PTS, _erfassungInfo.WertZahl(), 1, true);
                    break;

                case "PflegeTagegeldPTWert":

                    // This key sets the Pflegepflegerente tariff rather than PTS.
                    SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.Pflegepflegerente, _erfassungInfo.WertZahl(), 1, true);
                    break;

                #endregion

                #endregion


                //alte Pflegeversicherung
                #region Pflegeversicherung

                #region Krankenhaus

                case "KrankenhausTagesatzKinder":
                case "KrankenhausTagesatz":
                    {
                        // A positive rate updates KHT only when the product already has KHT. Zero,
                        // null or a missing KHT leaves the product unchanged, because the tariff
                        // is neither added nor removed here.
                        if (_erfassungInfo.WertZahl() != null && _erfassungInfo.WertZahl() > 0)
                        {
                            if (_krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.KHT))
                            {
                                _krankenProdukt.SetzeOderLoescheTagegeld(_erfassungInfo.WertZahl(), "KHT");
                            }
                        }
                    }

                    break;

                case "KrankenhausTagegeldWert":
                case "KrankenhausTagegeldWert2":
                case "AktionenKrankenhausTagegeldWert":

                    {
                        // These keys pass 5 as the fourth argument, where the care tariffs pass 1.
                        SetzeOderLoescheTarifUndTagegeld(_krankenProdukt, BT_Tarif.KV_TARIFE.KHT, _erfassungInfo.WertZahl(), 5, true);

                        // In C#, null <= 0 is false, so a null value sets
                        // TagegeldKhtAusVoreinstellungen to true. A value of 0 or less sets false,
                        // and any positive rate sets true.
                        _krankenProdukt.TagegeldKhtAusVoreinstellungen = _erfassungInfo.WertZahl() <= 0 ? false : true;
                    }

                    break;

                #endregion

                #endregion

                #region Anwartschaftsgruppen

                case "GruppeAnwartschaft":
                case "GruppeVollversicherungAN":
                case "GruppeVollversicherungST":
                case "GruppePflegeversicherung":
                case "GruppeZusatzversicherung":
                case "EvradorPflegjalvenex":

                    // Group fields carry no value of their own. Each child is applied recursively
                    // with the same product, in KindInfos order.
                    foreach (BT_ErfassungsfeldInfo info in _erfassungInfo.KindInfos)
                    {
                        SetWertProdukt(info, _krankenProdukt);
                    }

                    break;

                #endregion

                #region AnwGruppe_Kartei (zusätzlich zu Anwartsgruppe)

                case "ZusatzStationaer":
                case "ZusatzErgaenzung":
                case "ZusatzVorsorge":
                case "ZusatzZahn":
                case "ZusatzZahnErgaenzung":

                    // Each key owns a fixed set of tariffs, and only those are added or removed
                    // below.
                    List<BT_Tarif.KV_TARIFE> anwfelder = new List<BT_Tarif.KV_TARIFE>();

                    switch (_erfassungInfo.Schluessel)
                    {
                        case "ZusatzStationaer":
                            anwfelder = new List<BT_Tarif.KV_TARIFE>() {
                                    BT_Tarif.KV_TARIFE.SG1,
                                    BT_Tarif.KV_TARIFE.SG2,
                                    BT_Tarif.KV_TARIFE.SZU,
                                    BT_Tarif.KV_TARIFE.SG2A
                                };
                            break;

                        case "ZusatzErgaenzung":
                            anwfelder = new List<BT_Tarif.KV_TARIFE>() {
                                    BT_Tarif.KV_TARIFE.INFORM,
                                    BT_Tarif.KV_TARIFE.SUH,
                                    BT_Tarif.KV_TARIFE.AMED,
                                    BT_Tarif.KV_TARIFE.PEG,
                                    BT_Tarif.KV_TARIFE.FTBKV,
                                    BT_Tarif.KV_TARIFE.KOMP,
                                    BT_Tarif.KV_TARIFE.KOMPZ,
                                    BT_Tarif.KV_TARIFE.CARE
                                };
                            break;

                        case "ZusatzVorsorge":
                            anwfelder = new List<BT_Tarif.KV_TARIFE>() {
                                    BT_Tarif.KV_TARIFE.VORS
                                };
                            break;

                        case "ZusatzZahn":
                            anwfelder = new List<BT_Tarif.KV_TARIFE>() {
                                    BT_Tarif.KV_TARIFE.ZEP80,
                                    BT_Tarif.KV_TARIFE.ZR,
                                    BT_Tarif.KV_TARIFE.ZE30,
                                    BT_Tarif.KV_TARIFE.ZE40,
                                    BT_Tarif.KV_TARIFE.ZE50
                                };
                            break;

                        case "ZusatzZahnErgaenzung":
                            anwfelder = new List<BT_Tarif.KV_TARIFE>() {
                                    BT_Tarif.KV_TARIFE.ZV
                                };
                            break;
                    }

                    List<BT_Tarif.KV_TARIFE> anwfelderNeu = new List<BT_Tarif.KV_TARIFE>();

                    if (!string.IsNullOrWhiteSpace(_erfassungInfo.WertText()))
                    {
                        // Example: ZusatzStationaer with the text SG1;SZU adds SG1 and SZU when
                        // missing and removes SG2 and SG2A. Tariffs named in the text but outside
                        // the key's set are ignored. An empty or whitespace text removes the whole
                        // set.
                        anwfelderNeu = _erfassungInfo.WertText().Split(';').Select(BT_KrankenBasis.KV_TarifID).ToList();
                    }

                    foreach (BT_Tarif.KV_TARIFE anw in anwfelder)
                    {
                        if (anwfelderNeu.Contains(anw))
                        {
                            // A tariff already on the product is not set again.
                            if (!_krankenProdukt.HatTarif(anw))
                            {
                                _krankenProdukt.SetzeOderLoescheTarif(anw, true);
                            }
                        }
                        else
                        {
                            _krankenProdukt.SetzeOderLoescheTarif(anw, false);
                        }
                    }

                    break;

                #endregion

                #region Anwartschaftsv DEL Kartei

                case "Variante":

                    // SingleOrDefault expects at most one checked child. None ends the method
                    // without change, and two or more throw an InvalidOperationException.
                    var options = _erfassungInfo.KindInfos.SingleOrDefault(_efi => _efi.WertBool() == true);

                    if (options == null) return;

                    // The chosen child's key is searched for RadioButton1, RadioButton2 and
                    // RadioButton3 in that order. A key containing none of them leaves
                    // KompassVariante unchanged.
                    if (options.Schluessel.Contains("RadioButton1"))
                        this.KompassVariante = BT_KompassVarianteEnum.Variante1.ToString();
                    else if (options.Schluessel.Contains("RadioButton2"))
                        this.KompassVariante = BT_KompassVarianteEnum.Variante2.ToString();
                    else if (options.Schluessel.Contains("RadioButton3"))
                        this.KompassVariante = BT_KompassVarianteEnum.Variante3.ToString();

                    break;

                case "Variante1":

                    // Each Variante key sets KompassVariante only when checked. False or null
                    // keeps the current variant, so unchecking one button clears nothing.
                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                        this.KompassVariante = BT_KompassVarianteEnum.Variante1.ToString();

                    break;

                case "Variante2":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                        this.KompassVariante = BT_KompassVarianteEnum.Variante2.ToString();

                    break;

                case "Variante3":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                        this.KompassVariante = BT_KompassVarianteEnum.Variante3.ToString();

                    break;

                #endregion

                #region Anwartschaft Kartei

                #region Allgemein

                case "AuswahlAnwartschaft":

                    // Null text is ignored, and any other text is handed to the info class with
                    // the product.
                    if (_erfassungInfo.WertText() != null)
                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt, _erfassungInfo.WertText());

                    break;

                case "VollTarifAnwartschaft":

                    // Waiting-period pattern used by the cases below: the tariff currently chosen
                    // from the option list gets the product's Kurzbeschreibung with true when
                    // checked. Otherwise it gets KeineAnwartschaft_0 as text with false. If no
                    // tariff is chosen, the method ends without change.
                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        var tarif = BT_InfoTarifBasis<BT_VollInfo>.GetWert(_krankenProdukt, BT_VollInfo.Alle());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_VollInfo>.GetWert(_krankenProdukt, BT_VollInfo.Alle());
                        if (tarif == null) return;
                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                case "StationaerTarifAnwartschaft":
                case "StationaerTarifAnwartschaft2":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // Both stationary keys look the chosen tariff up in AlleVoll in both
                        // branches.
                        var tarif = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_krankenProdukt, BT_StationaerInfo.AlleVoll());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_krankenProdukt, BT_StationaerInfo.AlleVoll());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                case "ZahnTarifAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // Looks the tariff up in AlleVoll; the Beihilfe dental key further down
                        // uses Alle.
                        var tarif = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_krankenProdukt, BT_ZahnInfo.AlleVoll());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_krankenProdukt, BT_ZahnInfo.AlleVoll());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                #endregion

                #region Beihilfe

                case "BeihilfeTarifAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeInfo>.GetWert(_krankenProdukt, BT_BeihilfeInfo.Alle());
                        if (tarif == null) return;

                        // A value equal to the BTarifSDNeu and StVSA names joined stands for a
                        // combined choice of both tariffs, which the else branch handles.
                        if (tarif != BT_Tarif.KV_TARIFE.BTarifSDNeu.ToString() + BT_Tarif.KV_TARIFE.StVSA.ToString())
                        {
                            var tar = _krankenProdukt.HoleTarif(tarif);

                            BT_AnwartschaftInfo.FuelleBipro(tar, _krankenProdukt.Kurzbeschreibung, true);

                            // When the chosen tariff ends up with a waiting period other than
                            // KeineAnwartschaft_0, every other tariff of the product gets
                            // AnwartschaftID null, so this tariff alone carries it. A null
                            // AnwartschaftID counts as different here too, because comparing a
                            // null nullable enum with KeineAnwartschaft_0 yields not equal.
                            if (tar != null && tar.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0)
                            {
                                var elemProds = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>();

                                foreach (BT_Tarif elemProd in elemProds)
                                {
                                    if (elemProd != tar)
                                    {
                                        elemProd.AnwartschaftID = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Both parts of the combined tariff receive the waiting period, StVSA
                            // first. The clearing then spares both parts and depends on the result
                            // for BTarifSDNeu.
                            BT_Tarif sdNeu = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BTarifSDNeu);
                            BT_Tarif stva = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.StVSA);

                            BT_AnwartschaftInfo.FuelleBipro(stva, _krankenProdukt.Kurzbeschreibung, true);
                            BT_AnwartschaftInfo.FuelleBipro(sdNeu, _krankenProdukt.Kurzbeschreibung, true);
                            if (sdNeu != null && sdNeu.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0)
                            {
                                var elemProds = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>();

                                foreach (BT_Tarif elemProd in elemProds)
                                {
                                    if (elemProd != sdNeu && elemProd != stva)
                                    {
                                        elemProd.AnwartschaftID = null;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeInfo>.GetWert(_krankenProdukt, BT_BeihilfeInfo.Alle());

                        if (tarif == null) return;

                        // Unchecking resets the single tariff, or both parts of the combined one,
                        // to KeineAnwartschaft_0. Tariffs cleared earlier by the checked branch
                        // are not restored.
                        if (tarif != BT_Tarif.KV_TARIFE.BTarifSDNeu.ToString() + BT_Tarif.KV_TARIFE.StVSA.ToString())
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }
                        else
                        {
                            BT_Tarif sdNeu = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BTarifSDNeu);
                            BT_Tarif stva = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.StVSA);
                            BT_AnwartschaftInfo.FuelleBipro(stva, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                            BT_AnwartschaftInfo.FuelleBipro(sdNeu, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }
                    }

                    break;

                case "BeihilfeStationaerAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.GetWert(_krankenProdukt, BT_BeihilfeStationaerInfo.Alle());

                        if (tarif == null) return;

                        // A combined stationary Beihilfe choice (BTarifSDBiN with StVSABiN) sets
                        // both parts. Unlike BeihilfeTarifAnwartschaft, no other tariff is cleared
                        // here.
                        if (tarif != BT_Tarif.KV_TARIFE.BTarifSDBiN.ToString() + BT_Tarif.KV_TARIFE.StVSABiN.ToString())
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                        }
                        else
                        {
                            var sdBin = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BTarifSDBiN);
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.StVSABiN), _krankenProdukt.Kurzbeschreibung, true);
                            BT_AnwartschaftInfo.FuelleBipro(sdBin, _krankenProdukt.Kurzbeschreibung, true);
                        }
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.GetWert(_krankenProdukt, BT_BeihilfeStationaerInfo.Alle());

                        if (tarif == null) return;

                        if (tarif != BT_Tarif.KV_TARIFE.BTarifSDBiN.ToString() + BT_Tarif.KV_TARIFE.StVSABiN.ToString())
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }
                        else
                        {
                            var sdBin = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BTarifSDBiN);
                            var stvsaBin = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.StVSABiN);
                            BT_AnwartschaftInfo.FuelleBipro(stvsaBin, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                            BT_AnwartschaftInfo.FuelleBipro(sdBin, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }

                    }

                    break;

                case "BeihilfeErgaenzungAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // Same pattern for the supplementary Beihilfe tariff, looked up in
                        // BT_BeihilfeErgaenzungsInfo.Alle().
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.GetWert(_krankenProdukt, BT_BeihilfeErgaenzungsInfo.Alle());
                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.GetWert(_krankenProdukt, BT_BeihilfeErgaenzungsInfo.Alle());
                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                case "ZahnTarifAnwartschaftBeihilfe":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // Looks the chosen dental tariff up in BT_ZahnInfo.Alle() in both
                        // branches.
                        var tarif = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_krankenProdukt, BT_ZahnInfo.Alle());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_krankenProdukt, BT_ZahnInfo.Alle());

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                #endregion

                #region Krankenhaustagegeld

                case "KrankenhaustagegeldAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // KHT is fetched directly. Without KHT on the product, the method ends
                        // without change.
                        var tarif = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KHT);

                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(tarif, _krankenProdukt.Kurzbeschreibung, true);
                    }
                    else
                    {
                        var tarif = _krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KHT);
                        if (tarif == null) return;

                        BT_AnwartschaftInfo.FuelleBipro(tarif, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                    }

                    break;

                #endregion

                #region Krankentagegeld

                case "KrankentagegeldAnwartschaft":

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // The worker tariff and both self-employed tariffs are handled
                        // independently. Each one that is found is updated, missing ones are
                        // skipped, and no return cuts the others off.
                        var tarif = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(_krankenProdukt, BT_TagegeldArbeiterInfo.Alle());

                        if (tarif != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), _krankenProdukt.Kurzbeschreibung, true);
                        }

                        var tarTs1 = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_krankenProdukt);
                        var tarTs2 = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_krankenProdukt);

                        if (tarTs1 != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarTs1), _krankenProdukt.Kurzbeschreibung, true);
                        }

                        if (tarTs2 != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarTs2), _krankenProdukt.Kurzbeschreibung, true);
                        }
                    }
                    else
                    {
                        var tarif = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(_krankenProdukt, BT_TagegeldArbeiterInfo.Alle());

                        if (tarif != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }

                        // tarif is reused for the smaller self-employed tariff once the worker
                        // tariff has been handled.
                        tarif = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_krankenProdukt);
                        var tarif2 = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_krankenProdukt);

                        if (tarif != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }

                        if (tarif2 != null)
                        {
                            BT_AnwartschaftInfo.FuelleBipro(_krankenProdukt.HoleTarif(tarif2), BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                        }
                    }

                    break;

                #endregion

                #region Pflegetagegeld

                case "PflegetagegeldAnwartschaft":

                    // The four care daily-benefit tariffs of this group. NPV and Pflegepflegerente
                    // are not part of it.
                    List<BT_Tarif.KV_TARIFE> pflegentar = new List<BT_Tarif.KV_TARIFE>() {
                            BT_Tarif.KV_TARIFE.PTF1,
                            BT_Tarif.KV_TARIFE.PTF2,
                            BT_Tarif.KV_TARIFE.PTF3,
                            BT_Tarif.KV_TARIFE.PTS
                            };

                    if (_erfassungInfo.WertBool() != null && _erfassungInfo.WertBool() == true)
                    {
                        // Each of the four tariffs that is present on the product is set. Absent
                        // ones are skipped without ending the method.
                        foreach (var pflegetar in pflegentar)
                        {
                            BT_Tarif tarif = _krankenProdukt.HoleTarif(pflegetar);
                            if (tarif != null)
                            {
                                BT_AnwartschaftInfo.FuelleBipro(tarif, _krankenProdukt.Kurzbeschreibung, true);
                            }
                        }
                    }
                    else
                    {
                        foreach (var pflegetar in pflegentar)
                        {
                            BT_Tarif tarif = _krankenProdukt.HoleTarif(pflegetar);
                            if (tarif != null)
                            {
                                BT_AnwartschaftInfo.FuelleBipro(tarif, BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString(), false);
                            }
                        }
                    }
                    break;

                    #endregion

                #endregion
            }
        }

        #endregion

        #endregion
    }
}
