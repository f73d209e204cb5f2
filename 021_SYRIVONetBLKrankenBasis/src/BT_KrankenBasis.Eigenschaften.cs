/*
 * Works out the effective check result (Pruefergebnis) for the health business object, creates and
 * removes each person's health product (KrankenProdukt) in the first sales product
 * (Verkaufsprodukt) of the TAA, and exposes fixed deadline dates. Flags such as the central or
 * decentral action markers and the marker for estimated transfer values are kept as key entries in
 * TechnischeDaten, and only the presence of a key is read back. The products are created, looked
 * up and removed only in TAA.Verkaufsprodukt[0]. So a product is only found by KrankenProdukt or
 * removed by LoescheKrankenProduktFuerPerson if one of the ErzeugeKrankenProduktFuerPerson
 * overloads, or other code, placed it there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.KrankenBasis
{    
    public partial class BT_KrankenBasis : BT_Basis
    {
        /// <summary>
        /// Returns the check result after capping it. For an accepted supplementary tariff, it
        /// raises the result to Pruefung when a tariff carries too many conditions. It returns the
        /// enum's zero value when the clone has no ArtID.
        /// </summary>
        public BT_ST_ArtPruefergebnis ErgebnisdeckelungPruefergebnis(BT_Pruefergebnis _pruefergebnis, bool _antragsDruck = false)
        {
            // The capping below runs on the object returned by Clone, not directly on the caller's
            // _pruefergebnis.
            BT_Pruefergebnis pruefergebnis = _pruefergebnis.Clone() as BT_Pruefergebnis;
            if (pruefergebnis.ArtID != null)
            {
                // The capping may change ArtID on the clone, so art is read only after this call
                // and reflects the capped value, not the value passed in.
                this.ErgebnisDeckelungWegenZahnangaben(ref pruefergebnis, false);
                BT_ST_ArtPruefergebnis art = (BT_ST_ArtPruefergebnis)pruefergebnis.ArtID;
                if (pruefergebnis.ArtID != null)
                {
                    switch (pruefergebnis.ArtID)
                    {
                        case BT_ST_ArtPruefergebnis.Zusatztarif_angenommen:
                            #region Stichprobe
                            // Only the Zusatztarif_angenommen case is escalated. Every tariff with
                            // that result across all insured persons is checked, and a single one
                            // exceeding the limit switches art to Pruefung for the whole result.
                            foreach (var pruefungJeVP in pruefergebnis.PruefergebnisJeVP)
                            {
                                IEnumerable<BT_PruefergebnisJeTarif> pruefungenJeTarif = pruefungJeVP.PruefergebnisJeTarif.Where(_t => _t.ArtID == BT_ST_ArtPruefergebnis.Zusatztarif_angenommen);
                                if (pruefungenJeTarif.Any())
                                {
                                    foreach (BT_PruefergebnisJeTarif pruefungTarif in pruefungenJeTarif)
                                    {
                                        // The counter is reset for each tariff, so cost-type
                                        // conditions are summed per tariff and never across
                                        // tariffs or persons.
                                        int konditionen = 0;
                                        // More than two conditions on the tariff itself (three or
                                        // more) are enough. In that case the cost-type conditions
                                        // are not counted.
                                        if (pruefungTarif.Kondition.Count > 2)
                                        {
                                            art = BT_ST_ArtPruefergebnis.Pruefung;
                                        }
                                        else
                                        {
                                            if (pruefungTarif.PruefergebnisJeKostenart != null)
                                            {
                                                foreach (var pruefungKostenart in pruefungTarif.PruefergebnisJeKostenart)
                                                {
                                                    if (pruefungKostenart.Kondition != null)
                                                    {
                                                        // Cost types whose Kondition list is null add
                                                        // nothing to the sum.
                                                        konditionen += pruefungKostenart.Kondition.Count;
                                                    }
                                                }
                                                // The tariff-level conditions are not part of this
                                                // sum. Example: the tariff has 1 condition, and its
                                                // cost types have 2, null and 1, so konditionen = 3
                                                // > 2 and art becomes Pruefung. With 1 and 1 the sum
                                                // is 2 and art stays Zusatztarif_angenommen.
                                                if (konditionen > 2)
                                                {
                                                    art = BT_ST_ArtPruefergebnis.Pruefung;
                                                }
                                            }
                                        }
                                    }
                                }
                            }                            
                            #endregion
                            break;
                        default:
                            // Any other result is returned as it came out of the capping.
                            art = (BT_ST_ArtPruefergebnis)pruefergebnis.ArtID;
                            break;
                    }                    
                }
                return art;
            }
            return 0;
        }

        /// <summary>
        /// Maps the name of a Kompass variant enum member to its display text by comparing it with
        /// ToString() of Variante1 to Variante3. Any other string, including null, yields null.
        /// </summary>
        public string GetKompassVarianteString(string _enum)
        {
            if (_enum == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString())
            {
                return "Variante 1";
            }
            if (_enum == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString())
            {
                return "Variante 2";
            }
            if (_enum == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString())
            {
                return "Variante 3";
            }
            return null;
        }

        #region Konstruktoren
        public BT_KrankenBasis()
            : base()
        {
        }

        public BT_KrankenBasis(BT_Geschaeftsvorgang _gevo)
            : base(_gevo)
        {
        }
        #endregion

        #region Eigenschaften
        /// <summary>
        /// The first entry of Verkaufsproduktlist, or null when that list is empty.
        /// </summary>
        public BT_Verkaufsprodukt Verkaufsprodukt { get { return this.Verkaufsproduktlist.FirstOrDefault(); } }

        /// <summary>
        /// Collects the KrankenProdukt entries of every sales product in Verkaufsproduktlist, in
        /// list order. A new list is built on each read, so adding to the result does not change
        /// the sales products.
        /// </summary>
        public IEnumerable<BT_KrankenProdukt> KrankenProdukte
        {
            get
            {
                List<BT_KrankenProdukt> krankenprodukte = new List<BT_KrankenProdukt>();
                foreach (var vp in this.Verkaufsproduktlist)
                {
                    foreach (var krankenprodukt in vp.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        krankenprodukte.Add(krankenprodukt);
                    }
                }
                return krankenprodukte;
            }
        }

        /// <summary>
        /// Searches only the first sales product of the TAA. A product matches when its first
        /// insured person has the same PartnerID as _person. The result is null when there is no
        /// sales product, when _person is null, or when nothing matches.
        /// </summary>
        public BT_KrankenProdukt KrankenProdukt(BT_Person _person)
        {
            if (this.TAA.Verkaufsprodukt.Count > 0)
            {
                foreach (var produkt in this.TAA.Verkaufsprodukt[0].Produkt)
                {
                    if (produkt != null)
                    {
                        if (produkt is BT_KrankenProdukt)
                        {
                            BT_KrankenProdukt krankenprodukt = produkt as BT_KrankenProdukt;
                            if (krankenprodukt != null && _person != null && krankenprodukt.VersichertePerson.Count > 0 && krankenprodukt.VersichertePerson[0].PartnerID == _person.PartnerID)
                            {
                                return krankenprodukt;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Erzeugt ein Krankenprodukt für die gesetze Person und fügt es ins Verkaufsprodukt ein
        /// </summary>
        /// <param name="_person">Person, für die das Krankenprodukt erzeugt wird</param>
        /// <seealso cref="KrankenProdukt"/>
        public virtual void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
        {

            // When HatKrankenProdukt reports an existing product for the person, nothing is
            // created, so repeated calls do not add a second product for the same person.
            if (_person.HatKrankenProdukt(this.TAA))
            {
                return;
            }

            // The new product has exactly one insured person, which is what KrankenProdukt
            // compares against. It also gets one tariff with its own new Guid and a separate Guid
            // for the product itself.
            BT_KrankenProdukt krankenprodukt = new BT_KrankenProdukt()
            {
                VersichertePerson =
                {
                    new BT_VersichertePerson()
                    {
                        PartnerID = _person.PartnerID
                    }
                },
                Elementarprodukt =
                { 
                    new BT_Tarif() 
                    {
                        ID = Guid.NewGuid().ToString()
                    }
                },
                ID = Guid.NewGuid().ToString(),

                Sparte = BT_ST_Sparte.Krankenversicherung_020,
                Versicherungsunternehmen = new BT_Versicherungsunternehmen()
                {
                    Konzerngesellschaft = BT_ST_Konzerngesellschaft.ZendelioVersicherungsAG
                }
            };
            
            // The payment method is copied only if some sales product holds a health product with
            // a payment method set and the first sales product holds any health product. The value
            // is then taken from the first health product of the first sales product, not
            // necessarily from the one that matched the first test.
            if (this.TAA.Verkaufsprodukt.FirstOrDefault(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Count() > 0 && _vp.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.GewuenschteZahlungsweise != null)) != null
                && this.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any())
            {
                krankenprodukt.GewuenschteZahlungsweise = this.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise;
            }

            // Without a sales product, one is created and the product starts on the first of next
            // month. Otherwise the product takes the existing sales product's Beginn_DateTime, so
            // all products added there share one start date.
            BT_Verkaufsprodukt verkaufproduktVorhanden = this.TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufproduktVorhanden == null)
            {
                verkaufproduktVorhanden = new BT_Verkaufsprodukt()
                {
                    ID = Guid.NewGuid().ToString(),
                };
                this.TAA.Verkaufsprodukt.Add(verkaufproduktVorhanden);

                krankenprodukt.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                krankenprodukt.SetBeginn(verkaufproduktVorhanden.Beginn_DateTime);
            }
            // Added to the first sales product, the only one that KrankenProdukt and
            // LoescheKrankenProduktFuerPerson search.
            verkaufproduktVorhanden.Produkt.Add(krankenprodukt);
        }

        /// <summary>
        /// Erzeugt ein Krankenprodukt für die gesetze Person und fügt es ins Verkaufsprodukt ein
        /// </summary>
        /// <param name="_person">Person, für die das Krankenprodukt erzeugt wird</param>
        /// <param name="_tarif">Bezeichnung des einzutragenden Tarifs</param>
        /// <seealso cref="KrankenProdukt"/>
        public virtual void ErzeugeKrankenProduktFuerPerson(BT_Person _person, string _tarif)
        {
            // Same duplicate check as the other overload, so an existing product is kept and
            // _tarif is ignored.
            if (_person.HatKrankenProdukt(this.TAA))
            {
                return;
            }

            BT_KrankenProdukt krankenprodukt = new BT_KrankenProdukt()
            {
                VersichertePerson =
                        {
                            new BT_VersichertePerson()
                            {
                                PartnerID = _person.PartnerID
                            }
                        }
            };
            // Unlike the other overload, the tariff is not an empty BT_Tarif with a Guid but is
            // set from the _tarif name through SetzeOderLoescheTarif with the flag true.
            krankenprodukt.SetzeOderLoescheTarif(_tarif, true);
            krankenprodukt.ID = Guid.NewGuid().ToString();
            krankenprodukt.Sparte = BT_ST_Sparte.Krankenversicherung_020;
            krankenprodukt.Versicherungsunternehmen = new BT_Versicherungsunternehmen()
                                                {
                                                    Konzerngesellschaft = BT_ST_Konzerngesellschaft.ZendelioVersicherungsAG
                                                };
            // Same payment-method copy rule as the other overload, applied after the tariff has
            // been set.
            if (this.TAA.Verkaufsprodukt.FirstOrDefault(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Count() > 0 && _vp.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.GewuenschteZahlungsweise != null)) != null
                && this.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any())
            {
                krankenprodukt.GewuenschteZahlungsweise = this.TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise;
            }

            // Same start-date rule: the first of next month for a newly created sales product,
            // otherwise the start date of the existing first one.
            BT_Verkaufsprodukt verkaufproduktVorhanden = this.TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufproduktVorhanden == null)
            {
                verkaufproduktVorhanden = new BT_Verkaufsprodukt()
                {
                    ID = Guid.NewGuid().ToString()
                };
                this.TAA.Verkaufsprodukt.Add(verkaufproduktVorhanden);

                krankenprodukt.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                krankenprodukt.SetBeginn(verkaufproduktVorhanden.Beginn_DateTime);
            }


            // Appended to the first sales product, where it can be found again by KrankenProdukt.
            verkaufproduktVorhanden.Produkt.Add(krankenprodukt);
        }

        /// <summary>
        /// Löscht das Krankenprodukt für eine Person
        /// </summary> 
        /// <param name="_person">Person, für die das Krankenprodukt gelöscht werden soll</param>
        /// <seealso cref="ErzeugeKrankenProduktFuerPerson(BT_Person)"/>
        /// <seealso cref="KrankenProdukt"/>
        public virtual void LoescheKrankenProduktFuerPerson(BT_Person _person)
        {
            // The lookup goes through KrankenProdukt, so only a product in the first sales product
            // whose first insured person matches is removed. When none is found, the call does
            // nothing.
            BT_KrankenProdukt krankenprodukt = this.KrankenProdukt(_person);
            if (krankenprodukt != null)
            {
                this.TAA.Verkaufsprodukt[0].Produkt.Remove(krankenprodukt);
            }
        }


        /// <summary>
        /// Datum der 1. Prüfstufe des Kompass-Syst.
        /// </summary>
        public DateTime Stichtag
        {
            get
            {
                // Day and month are both 01, so the order of day and month in the parsing culture
                // does not change the result.
                return DateTime.Parse("01.01.2017");
            }
        }

        /// <summary>
        /// Datum ab der die Pflegepflichtversicherung beantragt werden muss
        /// </summary>
        public DateTime StichtagPflegepflicht
        {
            get
            {
                return DateTime.Parse("01.01.2017");
            }
        }

        /// <summary>
        /// Bis wann gilt die "alte" Beitragsermäßigung
        /// </summary>
        public DateTime StichtagBeitragsgarantie
        {
            get
            {
                // This date is built directly from its parts, while the other deadlines are parsed
                // from text.
                return new DateTime(2017, 12, 31);
            }
        }

        /// <summary>
        /// bis wann gilt die "neue" Beitragsermäßigung, sowie bis wann das Kompass-Modell erhalten bleibt
        /// </summary>
        public DateTime StichtagBeitragsanpassung
        {
            get
            {
                return DateTime.Parse("01.01.2018");
            }
        }

        /// <summary>
        /// Reading this property has a side effect: when Daten holds no BT_Beratung yet, an empty
        /// one is added. The getter then returns the first BT_Beratung from that list.
        /// </summary>
        public BT_Beratung Beratungsdaten
        {
            get
            {
                if (!this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Any())
                {
                    this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
                }
                return this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            }
        }


        /// <summary>
        /// Gibt falls es ein Versicherungsnehmer eine Person zurück
        /// </summary>
        public BT_Person VersicherungsNehmerAlsPerson
        {
            get
            {
                // Null when there is no policyholder or when the policyholder is a partner that is
                // not a BT_Person.
                return this.VersicherungsNehmer as BT_Person;
            }
        }

        /// <summary>
        /// Reads and writes the policyholder through the TAA. The getter returns null without a
        /// TAA.
        /// </summary>
        public BT_Partner VersicherungsNehmer
        {
            get
            {
                BT_TAA _tAA = this.TAA;

                if (_tAA != null)
                {
                    return _tAA.GetVersicherungsnehmer();
                }
                return null;
            }
            // Only the PartnerID of value is stored in TAA.Versicherungsnehmer, not the partner
            // object itself. A null value, or a missing TAA, is ignored silently.
            set
            {
                BT_TAA _tAA = this.TAA;

                if (_tAA != null && value != null)
                {
                    if (_tAA.Versicherungsnehmer == null)
                    {
                        _tAA.Versicherungsnehmer = new BT_Versicherungsnehmer();
                    }
                    // A partner without an ID gets a new Guid written into the passed object
                    // itself, so the caller's partner and the TAA reference then share that ID.
                    if (string.IsNullOrWhiteSpace(value.PartnerID))
                    {
                        value.PartnerID = Guid.NewGuid().ToString();
                    }
                    _tAA.Versicherungsnehmer.PartnerID = value.PartnerID;

                }
            }
        }

        

        #region VP Übertragungswerte geschätzt
        /// <summary>
        /// hinterlegt, dass für die Übertragungswerte einer Person Schätzdaten zurück erhalten wurden
        /// </summary>
        /// <param name="personId">die Person null löschen alle Eintrage</param>
        /// <param name="loeschen">lösche den Eintrag für die Person, bzw alle wenn possition null übergeben wird</param>
        /// <returns>gibt true zurück wenn nur abgefragt wird und für die Person Schätzwerte vorhanden sind.</returns>
        public bool UebertagungswertGeschaezt(string personId, bool? loeschen = null)
        {
            //abfragen ob Person VP hat    
            if (loeschen == null)
            {
                // With loeschen null, the method only asks whether a marker exists for the person.
                // The key is the prefix followed by a space and personId, e.g.
                // "UebertagungswertGeschaezt 42" for personId 42.
                return TechnischeDaten.HatEintragMitSchluessel(String.Format("UebertagungswertGeschaezt {0}", personId));
            }

            // Deleting one person's marker returns false, unlike the other writing modes.
            if (loeschen == true && !string.IsNullOrEmpty(personId))
            {
                TechnischeDaten.LoescheEintrag(String.Format("UebertagungswertGeschaezt {0}", personId));
                return false;
            }

            if (loeschen == true && string.IsNullOrEmpty(personId))
            {
                // With an empty personId, every key containing the prefix with its trailing space
                // is removed, i.e. the markers of all persons. The method then falls through and
                // returns true.
                TechnischeDaten.SchluesselWert.RemoveAll(_wert => _wert.Schluessel.Contains("UebertagungswertGeschaezt "));
            }

            if (loeschen == false && !string.IsNullOrEmpty(personId))
            {
                // The value is an empty string because only the presence of the key is checked.
                // With loeschen false and an empty personId, nothing is stored but true is still
                // returned.
                TechnischeDaten.SetzeWertZuSchluessel(String.Format("UebertagungswertGeschaezt {0}", personId), "");
            }
            return true;
        }

        #region Aktionen Kennzeichnung
        /// <summary>
        /// Each action flag below is stored as a key named after the Aktion enum member, and its
        /// value is always empty. Setting true adds the key and setting false deletes it. The
        /// setters are protected, so only this class and derived classes can change the flags.
        /// </summary>
        public bool IstZentraleAktion
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(Aktion.Zentrale.ToString());
            }
            protected set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(Aktion.Zentrale.ToString(), "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(Aktion.Zentrale.ToString());
                }
            }
        }
        /// <summary>
        /// Same key scheme, using the key Aktion.Dezentrale.
        /// </summary>
        public bool IstDezentraleAktion
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(Aktion.Dezentrale.ToString());
            }
            protected set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(Aktion.Dezentrale.ToString(), "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(Aktion.Dezentrale.ToString());
                }
            }
        }
        /// <summary>
        /// Same key scheme, using the key Aktion.ZentatorBkv.
        /// </summary>
        public bool IstZentatorBkv
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(Aktion.ZentatorBkv.ToString());
            }
            protected set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(Aktion.ZentatorBkv.ToString(), "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(Aktion.ZentatorBkv.ToString());
                }
            }
        }

        /// <summary>
        /// Same key scheme, using the key Aktion.Telefonverkauf.
        /// </summary>
        public bool IstTelefonverkauf
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(Aktion.Telefonverkauf.ToString());
            }
            protected set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(Aktion.Telefonverkauf.ToString(), "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(Aktion.Telefonverkauf.ToString());
                }
            }
        }

        /// <summary>
        /// Same key scheme, using the key Aktion.ZentatorBkvSyvizo. It is a separate key from
        /// IstZentatorBkv, so the two flags are independent.
        /// </summary>
        public bool IstZentatorBkvSyvizo
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel(Aktion.ZentatorBkvSyvizo.ToString());
            }
            protected set
            {
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel(Aktion.ZentatorBkvSyvizo.ToString(), "");
                }
                else
                {
                    TechnischeDaten.LoescheEintrag(Aktion.ZentatorBkvSyvizo.ToString());
                }
            }
        }
        #endregion
        #endregion

        protected bool BescheinigungUebertragungswerteVorhanden(BT_Person _person)
        {
            //Hat der Kunde bereits Übertragungswerte von der Gesellschaft erhalten, die ihm geschätzt wurden?
            if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any(_daten => _daten.Uebertragungswerte != null && _daten.Uebertragungswerte.Kranken != null))
            {
                // Health and care transfer values may come from different Partnerdaten entries. It
                // is enough that each one is present somewhere in the person's additional data.
                if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any(daten => daten.Uebertragungswerte != null && daten.Uebertragungswerte.Pflege != null))
                {
                    // Transfer values only count as certified when they are not marked as
                    // estimated. Example: both Kranken and Pflege values present and no marker
                    // gives true. With a "UebertagungswertGeschaezt <PartnerID>" entry, the result
                    // is false.
                    if (!UebertagungswertGeschaezt(_person.PartnerID))
                    {
                        return true;
                    }
                }
            }
            return false; 
        #endregion
        }
    }
}
