/*
 * Holds the data model of a tariff calculation request (offer or application) and answers queries
 * about it. Partners, activities, objects, prior insurances and a three-level product tree
 * (Verkaufsprodukt, then Produkt, then Elementarprodukt) are kept in lazily created lists. The
 * policyholder, the payer and partner relations refer to partners only through PartnerID strings,
 * so lookups match IDs against the Partner list. Most queries walk the product tree and filter by
 * runtime type or Sparte. Fields that are not part of the BIPRO schema are read from and written
 * to a BT_TAAErweiterung object, which is created on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Haftpflicht;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    /// <summary>
    /// Abstract base for the concrete transactions, BT_Angebot and BT_Antrag. Several members test
    /// for these two subclasses at runtime to reach their own Beitragszahler or
    /// ZusaetzlicheAntragsdaten. The XmlType places the element in the tarifierung namespace.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "TAA", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public abstract class BT_TAA : BT_Geschaeftsvorgang
    {
        #region BIPRO

        /// <summary>
        /// Backing fields are XmlIgnore because serialization goes through the public properties
        /// further down. Those properties carry the element names and the namespace.
        /// </summary>
        [XmlIgnore]
        private BT_ST_Zahlungsart? m_Zahlungsart;

        [XmlIgnore]
        private BT_List<Bipro.Partner.BT_Partner> m_Partner;

        [XmlIgnore]
        private BT_Versicherungsnehmer m_Versicherungsnehmer;

        [XmlIgnore]
        private BT_List<BT_Verkaufsprodukt> m_Verkaufsprodukt;

        [XmlIgnore]
        private BT_List<BT_Aktivitaet> m_Aktivitaet;

        [XmlIgnore]
        private BT_List<BT_Gegenstand> m_Gegenstand;

        [XmlIgnore]
        private BT_List<BT_VorNebenVersicherung> m_VorNebenVersicherung;

        /// <summary>
        /// Zusätzliche Antragsdaten: nur ein Antrag (<see cref="BT_Antrag"/>) trägt sie, für jeden
        /// anderen Geschäftsvorfall ist der Wert null. Nicht serialisiert; der Antrag serialisiert
        /// seine eigene Liste.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public BT_List<BT_ZusaetzlicheAntragsdaten> ZusaetzlicheAntragsdaten => (this as BT_Antrag)?.ZusaetzlicheAntragsdaten;

        /// <summary>
        /// Appends a new Verkaufsprodukt with a fresh GUID ID and puts one Leben product into it. A
        /// call with no arguments binds to this overload rather than the one with an optional
        /// count, because C# prefers the candidate that needs no default value.
        /// </summary>
        public void NeuesVerkaufsproduktUndLebenProdukt()
        {
            this.Verkaufsprodukt.Add(new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() });
            // Last() is the Verkaufsprodukt added on the line above, so the product always goes
            // into the new entry.
            this.Verkaufsprodukt.Last().Produkt.Add(new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt()
            {
                ID = Guid.NewGuid().ToString(),
                Sparte = BT_ST_Sparte.Leben_010,
                DynamikAusVoreinstellungen = true,
            });
        }

        /// <summary>
        /// Same as the parameterless overload, but adds _anzahlLebenProdukte products built by
        /// GetNeuesLebenProdukt. Each product gets its own GUID. A count of 0 or less leaves the
        /// new Verkaufsprodukt empty.
        /// </summary>
        public void NeuesVerkaufsproduktUndLebenProdukt(int _anzahlLebenProdukte = 1)
        {
            this.Verkaufsprodukt.Add(new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() });
            for (int a = 0; a < _anzahlLebenProdukte; a++)
            {
                this.Verkaufsprodukt.Last().Produkt.Add(GetNeuesLebenProdukt());
            }
        }

        /// <summary>
        /// Builds an unattached Leben product with a new GUID ID, Sparte Leben_010 and dynamics
        /// taken from the defaults. The caller must add it to a Verkaufsprodukt.
        /// </summary>
        public static SYRIVO.Net.DM.Bipro.Leben.BT_Produkt GetNeuesLebenProdukt()
        {
            return (new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt()
            {
                ID = Guid.NewGuid().ToString(),
                Sparte = BT_ST_Sparte.Leben_010,
                DynamikAusVoreinstellungen = true,
            });
        }

        /// <summary>
        /// Es wird eine neue Person erstellt und zur Partnerliste hinzugefügt
        /// </summary>
        /// <returns>das Personenobjekt</returns>
        public Bipro.Partner.BT_Person NeuePersonErstellenUndHinzufuegen()
        {
            // The GUID PartnerID is the key that Versicherungsnehmer, Beitragszahler and
            // Partnerbeziehung entries use to find this person later.
            Bipro.Partner.BT_Person person = new Bipro.Partner.BT_Person() { PartnerID = Guid.NewGuid().ToString() };
            Partner.Add(person);
            return person;
        }

        /// <summary>
        /// Es wird eine Person in Partnerliste hinzugefügt
        /// Als Ehegatte oder Lebenspartner richtet sich nach der hinterlegten Partnerbeziehung der die man anlegen will
        /// </summary>
        /// <param name="_person"> Person die den Ehegatten entspricht</param>
        /// <returns>Versicherungsnehmer</returns>
        public Bipro.Partner.BT_Person ErstelleEhegattenOderLebenspartner(Bipro.Partner.BT_Person _person)
        {
            // With no reference person there is no one to link, so nothing is created and null is
            // returned.
            if (_person == null)
            {
                return null;
            }

            // The relation kind defaults to spouse and switches to partner when the reference
            // person is in a registered partnership. Example: a person for whom
            // IstInEingetragenerLebenspartnerschaft is true gets a Lebenspartner_02 partner.
            BT_EnumPartnerbeziehungBasis partnerBeziehung = BT_EnumPartnerbeziehungBasis.Ehepartner_01;
            if (_person.IstInEingetragenerLebenspartnerschaft())
            {
                partnerBeziehung = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
            }

            // The new person gets a fresh ID and a relation pointing back at the reference person.
            // This makes the link two-way once the reference side is set below.
            var eg = new Bipro.Partner.BT_Person
            {
                PartnerID = Guid.NewGuid().ToString(),
                Partnerbeziehung = new BT_List<BT_Partnerbeziehung>() { new BT_Partnerbeziehung() { Art = partnerBeziehung, PartnerID = _person.PartnerID } }
            };
            // The marital status is copied from the reference person, so both sides agree.
            eg.Familienstand = _person.Familienstand;
            Partner.Add(eg);
            // An existing relation of the same kind on the reference person is redirected to the
            // new partner instead of adding a second one. The reference person therefore keeps at
            // most one relation of that kind that this method manages. A previously linked partner
            // stays in the Partner list but is no longer referenced from this side.
            var relation = _person.Partnerbeziehung.FirstOrDefault(_bez => _bez.Art == partnerBeziehung);
            if (relation == null)
            {
                relation = new BT_Partnerbeziehung() { Art = partnerBeziehung, PartnerID = eg.PartnerID };
                _person.Partnerbeziehung.Add(relation);
            }
            else
            {
                relation.PartnerID = eg.PartnerID;
            }

            return eg;
        }

        /// <summary>
        /// Points the policyholder at the given partner. An existing BT_Versicherungsnehmer is
        /// reused, so its other fields such as the risk classes are kept. A null partner, or one
        /// without a PartnerID, removes the policyholder altogether.
        /// </summary>
        public void SetVersicherungsNehmer(Bipro.Partner.BT_Partner _partner)
        {
            if (_partner != null && _partner.PartnerID != null)
            {
                if (Versicherungsnehmer == null)
                {
                    Versicherungsnehmer = new BT_Versicherungsnehmer();
                }

                Versicherungsnehmer.PartnerID = _partner.PartnerID;
            }
            else
            {
                Versicherungsnehmer = null;
            }
        }

        /// <summary>
        /// Unlike SetVersicherungsNehmer, this never clears the policyholder. A null or unknown ID
        /// is stored as given, and the object is created if missing.
        /// </summary>
        public void SetVersicherungsNehmerUeberPartnerID(string _partnerId)
        {
            if (Versicherungsnehmer == null)
            {
                Versicherungsnehmer = new BT_Versicherungsnehmer();
            }
            Versicherungsnehmer.PartnerID = _partnerId;
        }

        /// <summary>
        /// Gibt den Partner aus der Partnerliste zurück auf den im Versicherungsnehmer verwiesen wird
        /// </summary>
        /// <returns>Ein Partnerobjekt</returns>
        public Bipro.Partner.BT_Partner GetVersicherungsnehmer()
        {
            // Resolves the stored PartnerID through GetPartner. The result is null when there is
            // no policyholder, and may also be null when no partner in the list has that ID.
            if (Versicherungsnehmer != null)
            {
                return GetPartner(Versicherungsnehmer.PartnerID);
            }
            return null;
        }

        /// <summary>
        /// Returns null both when no policyholder is found and when the policyholder is not a
        /// BT_Person, for example a BT_JuristischePerson, because of the as cast.
        /// </summary>
        public Bipro.Partner.BT_Person GetVersicherungsnehmerAlsPerson()
        {
            Bipro.Partner.BT_Partner vn = GetVersicherungsnehmer();
            if (vn != null)
            {
                return vn as Bipro.Partner.BT_Person;
            }
            return null;
        }
        /// <summary>
        /// GetBeitragszahler can create a payer on the fly. When an offer or application has no
        /// payer yet, this check first makes the policyholder the payer and then compares the IDs.
        /// That usually yields true as a side effect of merely asking.
        /// </summary>
        public virtual bool IstVersicherungsnehmerBeitragszahler()
        {
            var zahler = GetBeitragszahler();
            if (Versicherungsnehmer != null && zahler != null)
            {
                if (Versicherungsnehmer.PartnerID == zahler.PartnerID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Man gibt einen Partner mit und prüft ob dieser Partner der Versicherungsnehmer ist.
        /// </summary>
        public virtual bool IstVersicherungsnehmer(Bipro.Partner.BT_Person _person)
        {
            // Compares by PartnerID only, not by reference. A copy of the policyholder's person
            // object with the same ID also counts.
            if (Versicherungsnehmer != null && _person != null)
            {
                if (Versicherungsnehmer.PartnerID == _person.PartnerID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same ID comparison as the BT_Person overload, for any partner type. The overloads are
        /// chosen at compile time by the static argument type.
        /// </summary>
        public virtual bool IstVersicherungsnehmer(Bipro.Partner.BT_Partner _partner)
        {
            if (Versicherungsnehmer != null && _partner != null)
            {
                if (Versicherungsnehmer.PartnerID == _partner.PartnerID)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion BIPRO

        /// <summary>
        /// Prüft ob dieses TAA im Kompaktrechner erstellt wurde.
        /// </summary>
        /// <returns></returns>
        public bool IstKompaktRechner()
        {
            // Reading Berechnungsmodus goes through TAAErweiterung, so even this check creates an
            // empty extension if none exists. A null mode makes both this and IstAngebotPlus
            // false.
            return Berechnungsmodus == BT_ST_Berechnungsmodus.Kompakt;
        }

        public bool IstAngebotPlus()
        {
            return Berechnungsmodus == BT_ST_Berechnungsmodus.Experte;
        }

        /// <summary>
        /// Kontrolliert ob die einzuholenden gesundheitsfragen entsprechend der Risikoklasse abgesenkt werden können
        /// </summary>
        /// <returns></returns>
        public bool SollEntsprechendDerRisikoklasseEingeschraenktWerden()
        {
            // Health questions may only be reduced when the policyholder has both a determined and
            // a selected risk class. If either is null, or there is no policyholder, the result is
            // false.
            var vn = Versicherungsnehmer;
            bool einschraenken = false;
            if (vn != null)
            {
                if (vn.RisikoklasseErmittelt != null)
                {
                    if (vn.RisikoklasseAusgewaehlt != null)
                    {
                        einschraenken = true;
                    }
                }
            }
            return einschraenken;
        }

        /// <summary>
        /// Finds the payer partner. It prefers a payer already stored on a BT_Angebot or BT_Antrag.
        /// If none is stored, the policyholder becomes the payer. For other subclasses, and when
        /// there is no policyholder and no stored payer, the result is null.
        /// </summary>
        public virtual Bipro.Partner.BT_Partner GetBeitragszahler()
        {
            BT_Beitragszahler beitragsZahler = (this as BT_Angebot)?.Beitragszahler;
            if (beitragsZahler == null)
                beitragsZahler = (this as BT_Antrag)?.Beitragszahler;
            if (beitragsZahler == null)
            {
                // The new payer is stored only on a BT_Angebot or BT_Antrag. For any other
                // subclass it exists just for this call, so the same defaulting repeats on every
                // call.
                beitragsZahler = new BT_Beitragszahler();
                if (Versicherungsnehmer == null)
                {
                    return null;
                }
                beitragsZahler.PartnerID = Versicherungsnehmer.PartnerID;
                if (this is BT_Angebot)
                    (this as BT_Angebot).Beitragszahler = beitragsZahler;
                else if (this is BT_Antrag)
                    (this as BT_Antrag).Beitragszahler = beitragsZahler;

                // The payer partner gets a premium payment account (Praemienzahlungskonto_01) when
                // it has no bank details at all. Existing bank details are left untouched. This
                // changes the partner data as a side effect of reading the payer.
                Bipro.Partner.BT_Partner zahlerPartner = this.GetPartner(beitragsZahler);
                if (zahlerPartner.Bankverbindung.Count == 0)
                {
                    zahlerPartner.Bankverbindung.Add(new Bipro.Partner.BT_Bankverbindung() { Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01 });
                }
            }
            // The payer is looked up by ID again, so the stored payer's current partner object is
            // returned.
            return this.GetPartner(beitragsZahler.PartnerID);
        }

        /// <summary>
        /// Finds a numeric product ID that no product or elementary product in this TAA uses yet.
        /// It starts at the product count of the given Verkaufsprodukt and counts up. Example: with
        /// 2 products and ID "2" already taken, "2" is skipped and "3" is returned if it is free.
        /// </summary>
        public string GetGueltigeProduktID(BT_Verkaufsprodukt _vkp)
        {
            int anzProdukte = _vkp.Produkt.Count();
            while (GetProdukt(anzProdukte.ToString()) != null)
                anzProdukte++;
            return anzProdukte.ToString();
        }

        /// <summary>
        /// Resolves an object role to its object by GegenstandID. A null role gives null.
        /// </summary>
        public BT_Gegenstand GetGegenstand(BT_Gegenstandsrolle _rolle)
        {
            if (_rolle != null)
                return GetGegenstand(_rolle.GegenstandID);
            return null;
        }

        /// <summary>
        /// Decides by the runtime type of the elementary products, not by Sparte. A Leben product
        /// without any Leben elementary product does not count. The namespace setup in
        /// GetXmlNamespaces depends on this result.
        /// </summary>
        public override bool HatLeben()
        {
            foreach (BT_Verkaufsprodukt vp in Verkaufsprodukt)
            {
                foreach (BT_Produkt p in vp.Produkt)
                {
                    foreach (BT_Elementarprodukt ep in p.Elementarprodukt)
                    {
                        if (ep is Bipro.Leben.BT_Elementarprodukt)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks at product level, through GetLebenProdukte and each product's own IstBav. An empty
        /// product tree gives false.
        /// </summary>
        public override bool HatBav()
        {
            if (GetLebenProdukte().Any(lProd => lProd.IstBav()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wenn weitere TAAs vorhanden sind wird true zurückgegeben
        /// </summary>
        /// <returns>Wenn weitere TAAs vorhanden sind wird true zurückgegeben, </returns>
        public bool HatWeiterenTAA()
        {
            // Reading WeitereTAAs goes through TAAErweiterung, so this creates the extension if it
            // is missing.
            return WeitereTAAs.Any();
        }

        public bool HatLebenUndKranken()
        {
            return HatKranken() && HatLeben();
        }

        /// <summary>
        /// A Komposit cover is recognised only by an elementary product of type Komposit
        /// BT_Deckung, whatever the product's Sparte is.
        /// </summary>
        public override bool HatKomposit()
        {
            foreach (BT_Verkaufsprodukt vp in Verkaufsprodukt)
            {
                foreach (BT_Produkt p in vp.Produkt)
                {
                    if (p.Elementarprodukt.Any(_prod => _prod is Bipro.Komposit.BT_Deckung))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when a Haftpflicht_040 product has a cover whose insured risk refers, by
        /// AktivitaetID, to a liability activity with Privat set. A private liability activity that
        /// no cover references does not count, and neither does a cover that references an activity
        /// without Privat.
        /// </summary>
        public bool HatPhv()
        {
            foreach (BT_Verkaufsprodukt vp in Verkaufsprodukt)
            {
                foreach (BT_Produkt p in vp.Produkt.Where(_prod => _prod.Sparte == BT_ST_Sparte.Haftpflicht_040))
                {
                    foreach (Bipro.Komposit.BT_Deckung ep in p.Elementarprodukt.OfType<Bipro.Komposit.BT_Deckung>())
                    {
                        foreach (BT_VersichertesWagnis vw in ep.VersichertesWagnis)
                        {
                            foreach (BT_Haftpflichtwagnis ak in Aktivitaet.OfType<BT_Haftpflichtwagnis>())
                            {
                                if (ak.Privat != null)
                                {
                                    if (ak.AktivitaetID == vw.AktivitaetID)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Aktivitaet filtered to liability activities. The sequence is lazy, so it reflects later
        /// changes to the list until it is enumerated.
        /// </summary>
        public IEnumerable<BT_Haftpflichtwagnis> GetPhvWagnisse()
        {
            if (Aktivitaet == null)
                return null;
            return Aktivitaet.OfType<BT_Haftpflichtwagnis>();
        }

        /// <summary>
        /// Only the first liability activity is used. Every HatPhvWagnis… check below therefore
        /// looks at the first one and ignores any further ones.
        /// </summary>
        public BT_Haftpflichtwagnis GetPhvWagnis()
        {
            return this.GetPhvWagnisse().FirstOrDefault();
        }

        public bool HatPhvWagnis()
        {
            // True as soon as any single risk kind is present in the first liability activity. The
            // checks stop at the first true result.
            return HatPhvWagnisPrivat()
                   || HatPhvWagnisTierhalter()
                   || HatPhvWagnisHausUndGrundbesitzer()
                   || HatPhvWagnisGewaesserschaden()
                   || HatPhvWagnisVermoegensschaden()
                   || HatPhvWagnisDienst()
                   || HatPhvWagnisBauherren()
                   || HatPhvWagnisWassersport()
                   || HatPhvWagnisJagd();
        }

        /// <summary>
        /// With no liability activity the result is false. Otherwise it is true only if the Privat
        /// part is set.
        /// </summary>
        public bool HatPhvWagnisPrivat()
        {
            BT_Haftpflichtwagnis aktivitaet = GetPhvWagnis();
            if (aktivitaet == null)
            {
                return false;
            }
            if (aktivitaet.Privat != null)
            {
                return true;
            }
            return false;
        }

        public bool HatPhvWagnisTierhalter()
        {
            // The type pattern also fails when GetPhvWagnis returns null, so no separate null
            // check is needed. The same pattern is used by the checks that follow.
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.Tierhalter != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HatPhvWagnisHausUndGrundbesitzer()
        {
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.HausUndGrundbesitzer != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HatPhvWagnisGewaesserschaden()
        {
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.Gewaesserschaden != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives false for every TAA, whatever the activities contain.
        /// </summary>
        public bool HatPhvWagnisVermoegensschaden()
        {
            // Uns ist im Moment keine Aktivität bei Haftpflicht dieser Art bekannt
            var aktivitaet = GetPhvWagnis();

            return false;
        }

        /// <summary>
        /// Gives false for every TAA, like HatPhvWagnisVermoegensschaden.
        /// </summary>
        public bool HatPhvWagnisDienst()
        {
            // Uns ist im Moment keine Aktivität bei Haftpflicht dieser Art bekannt
            var aktivitaet = GetPhvWagnis();

            return false;
        }
        public bool HatPhvWagnisBauherren()
        {
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.Bauherren != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HatPhvWagnisWassersport()
        {
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.Wassersport != null)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HatPhvWagnisJagd()
        {
            if (GetPhvWagnis() is BT_Haftpflichtwagnis aktivitaet)
            {
                if (aktivitaet.Jagd != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides at product level, by the type BT_KrankenProdukt. This differs from HatLeben and
        /// HatKomposit, which look at elementary products.
        /// </summary>
        public override bool HatKranken()
        {
            return Verkaufsprodukt.Any(v => v.Produkt.OfType<BT_KrankenProdukt>().Any());
        }

        /// <summary>
        /// Gibt ein spezielles Verkaufsprodukt anhand seiner Identifikation zurück
        /// </summary>
        /// <param name="_verkaufsProduktId">Umgebendes Verkaufsprodukt</param>
        /// <returns>Das Verkaufsprodukt oder null</returns>		
        public BT_Verkaufsprodukt GetVerkaufsProdukt(string _verkaufsProduktId)
        {
            // The ID is searched at three levels in turn: Verkaufsprodukt, Produkt and
            // Elementarprodukt. A hit at a lower level returns the enclosing Verkaufsprodukt.
            // Example: passing the ID of an elementary product returns the Verkaufsprodukt that
            // contains it.
            BT_Produktbaustein gefunden = GetProduktAllg(_verkaufsProduktId, Verkaufsprodukt.Cast<BT_Produktbaustein>().ToList());
            if (gefunden != null)
            {
                return gefunden as BT_Verkaufsprodukt;
            }

            foreach (BT_Verkaufsprodukt vkp in Verkaufsprodukt)
            {
                // Each level uses GetProduktAllg, which only counts a match when exactly one entry
                // in that single list has the ID. An ID used twice in the same list is treated as
                // not found at that level.
                if (GetProduktAllg(_verkaufsProduktId, vkp.Produkt.Cast<BT_Produktbaustein>().ToList()) != null)
                {
                    return vkp;
                }
                foreach (BT_Produkt p in vkp.Produkt)
                {
                    if (GetProduktAllg(_verkaufsProduktId, p.Elementarprodukt.Cast<BT_Produktbaustein>().ToList()) != null)
                    {
                        return vkp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert anhand der Produkt-ID das Produkt selbst oder <c>null</c> sofern nicht vorhanden
        /// </summary>
        /// <param name="_produktId">ID des Produktes</param>
        /// <returns>Das gefundene Produkt oder <c>null</c></returns>
        public BT_Produkt GetProdukt(string _produktId)
        {
            // Returns the product whose own ID matches. If an elementary product matches instead,
            // its parent product is returned. So an elementary product ID also leads to the
            // product that contains it.
            foreach (BT_Verkaufsprodukt vkp in Verkaufsprodukt)
            {
                BT_Produktbaustein gefunden = GetProduktAllg(_produktId, vkp.Produkt.Cast<BT_Produktbaustein>().ToList());
                if (gefunden != null)
                {
                    return gefunden as BT_Produkt;
                }
                foreach (BT_Produkt p in vkp.Produkt)
                {
                    if (GetProduktAllg(_produktId, p.Elementarprodukt.Cast<BT_Produktbaustein>().ToList()) != null)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert eine Produktbaustein anhand der Produkt-ID des weiteren TAAs das Produkt selbst oder <c>null</c> sofern nicht vorhanden
        /// </summary>
        /// <param name="_produktId">ID des Produktes</param>
        /// <returns>Das gefundene Produkt oder <c>null</c></returns>
        public BT_Produkt GetWeiteresProdukt(string _produktId)
        {
            // Same search as GetProdukt, but in every TAA of WeitereTAAs, in list order. This
            // TAA's own products are not searched.
            foreach (BT_TAA weiteresTaa in WeitereTAAs)
            {
                foreach (BT_Verkaufsprodukt vkp in weiteresTaa.Verkaufsprodukt)
                {
                    BT_Produktbaustein gefunden = GetProduktAllg(_produktId, vkp.Produkt.Cast<BT_Produktbaustein>().ToList());
                    if (gefunden != null)
                    {
                        return gefunden as BT_Produkt;
                    }
                    foreach (BT_Produkt p in vkp.Produkt)
                    {
                        if (GetProduktAllg(_produktId, p.Elementarprodukt.Cast<BT_Produktbaustein>().ToList()) != null)
                        {
                            return p;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Liefert anhand der Produkt-ID das Elementarprodukt selbst oder <c>null</c> sofern nicht vorhanden
        /// </summary>
        /// <param name="_elementarProduktId">ID des Elementarprodukts</param>
        /// <returns>Das gefundene Elementarprodukt oder <c>null</c></returns>
        public BT_Elementarprodukt GetElementarProdukt(string _elementarProduktId)
        {
            // Only elementary products are searched. IDs of Verkaufsprodukt or Produkt entries
            // never match here.
            foreach (BT_Verkaufsprodukt vkp in Verkaufsprodukt)
            {
                foreach (BT_Produkt p in vkp.Produkt)
                {
                    BT_Produktbaustein gefunden = GetProduktAllg(_elementarProduktId, p.Elementarprodukt.Cast<BT_Produktbaustein>().ToList());
                    if (gefunden != null)
                    {
                        return gefunden as BT_Elementarprodukt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert eine Liste der Elementarprodukte in dieser TAA
        /// </summary>
        /// <returns></returns>
        public List<BT_Elementarprodukt> GetElementarProdukt()
        {
            // Flattens the whole tree into a new list. Adding or removing entries in it does not
            // change the TAA, but the elements are the same objects.
            var elementarProdukt = new List<BT_Elementarprodukt>();
            foreach (BT_Verkaufsprodukt verkaufsprodukt in Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprodukt.Produkt)
                {
                    elementarProdukt.AddRange(produkt.Elementarprodukt);
                }
            }
            return elementarProdukt;
        }

        /// <summary>
        /// Collects every product whose runtime type is the Leben BT_Produkt, in tree order.
        /// Products of other lines are skipped.
        /// </summary>
        public List<DM.Bipro.Leben.BT_Produkt> GetLebenProdukte()
        {
            var produkte = new List<DM.Bipro.Leben.BT_Produkt>();
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod = null;
            foreach (var vp in Verkaufsprodukt)
            {
                foreach (var p in vp.Produkt)
                {
                    prod = p as Bipro.Leben.BT_Produkt;
                    if (prod != null)
                    {
                        produkte.Add(prod);
                    }
                }
            }

            return produkte;
        }

        /// <summary>
        /// All products of all Verkaufsprodukte, flattened into a new list in tree order.
        /// </summary>
        public List<BT_Produkt> GetProdukt()
        {
            var produkte = new List<BT_Produkt>();
            foreach (var vp in Verkaufsprodukt)
            {
                produkte.AddRange(vp.Produkt);
            }
            return produkte;
        }

        /// <summary>
        /// Liefert das erste Verkaufsprodukt
        /// </summary>
        /// <returns>Ein Verkaufsprodukt</returns>
        public BT_Verkaufsprodukt GetErstesVerkaufsProdukt()
        {
            return Verkaufsprodukt.FirstOrDefault();
        }

        /// <summary>
        /// Liefert das erste Leben Produkt
        /// </summary>
        /// <returns>Ein Lebenprodukt</returns>
        public Bipro.Leben.BT_Produkt GetErstesLebenProdukt()
        {
            // GetLebenProdukte always returns a list, so an empty list leads to null here.
            var lebenProdukte = GetLebenProdukte();
            if (lebenProdukte != null)
            {
                if (lebenProdukte.Count > 0)
                {
                    return lebenProdukte.FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// If a Kompass product is chosen, only the Leben product with that ID is returned, and
        /// null if there is none, with no fallback to the first one. Only a blank or whitespace
        /// choice falls back to the first Leben product.
        /// </summary>
        public Bipro.Leben.BT_Produkt GetErstesLebenProdultVonTAA()
        {
            if (string.IsNullOrWhiteSpace(GewuenschtesKompassProdukt))
            {
                return GetLebenProdukte().FirstOrDefault();
            }
            return GetLebenProdukte().FirstOrDefault(lp => lp.ID == GewuenschtesKompassProdukt);
        }

        /// <summary>
        /// Same collection as GetLebenProdukte, for BT_KrankenProdukt.
        /// </summary>
        public List<Bipro.Kranken.BT_KrankenProdukt> GetKrankenProdukte()
        {
            var produkte = new List<Bipro.Kranken.BT_KrankenProdukt>();
            Bipro.Kranken.BT_KrankenProdukt prod = null;
            foreach (var vp in Verkaufsprodukt)
            {
                foreach (var p in vp.Produkt)
                {
                    prod = p as Bipro.Kranken.BT_KrankenProdukt;
                    if (prod != null)
                    {
                        produkte.Add(prod);
                    }
                }
            }

            return produkte;
        }

        /// <summary>
        /// Liefert das erste Kranken Produkt.
        /// </summary>
        /// <returns>Kranken Produkt</returns>
        public Bipro.Kranken.BT_KrankenProdukt GetErstesKrankenProdukt(string _partnerId)
        {
            // Returns the first health product in tree order that lists the given partner among
            // its insured persons.
            foreach (var pr in GetKrankenProdukte())
            {
                if (pr != null)
                {
                    if (pr.VersichertePerson != null)
                    {
                        if (pr.VersichertePerson.Any(_vp => _vp.PartnerID == _partnerId))
                            return pr;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first health product whose VersichertePerson list exists, even if that list
        /// is empty.
        /// </summary>
        public Bipro.Kranken.BT_KrankenProdukt GetErstesKrankenProdukt()
        {
            foreach (var pr in GetKrankenProdukte())
            {
                if (pr != null)
                {
                    if (pr.VersichertePerson != null)
                    {
                        return pr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the products of type BT_SUHVersicherung in tree order, whatever their Sparte.
        /// </summary>
        public List<BT_SUHVersicherung> GetUnfallProdukte()
        {
            var produkte = new List<BT_SUHVersicherung>();
            BT_SUHVersicherung prod = null;
            foreach (var vp in Verkaufsprodukt)
            {
                foreach (var p in vp.Produkt)
                {
                    prod = p as BT_SUHVersicherung;
                    if (prod != null)
                    {
                        produkte.Add(prod);
                    }
                }
            }

            return produkte;
        }

        /// <summary>
        /// Liefert die Summe aller Lebenversicherungsprodukte.
        /// </summary>
        public decimal? GetLebenSummeBruttobeitrag()
        {
            // Enumerable.Sum over decimal? skips null values and returns 0, not null, for an empty
            // list. Example: premiums 10, null and 5 sum to 15, and no Leben products give 0.
            return GetLebenProdukte().Sum(_unfall => _unfall.GetBruttobeitragWert());
        }

        /// <summary>
        /// Liefert die Summe aller Lebenversicherungsprodukte.
        /// </summary>
        public decimal? GetLebenSummeNettobeitrag()
        {
            return GetLebenProdukte().Sum(_unfall => _unfall.GetNettobeitragWert());
        }

        /// <summary>
        /// The desired payment method is passed to each product, so the premiums are summed for
        /// that method. Nulls are skipped as in the other sums.
        /// </summary>
        public decimal? GetKrankenSummeBruttobeitrag(BT_ST_Zahlungsweise? _gewuenschteZahlungsweise)
        {
            return GetKrankenProdukte().Sum(_kranken => _kranken.GetBruttobeitragWert(_gewuenschteZahlungsweise));
        }

        /// <summary>
        /// Liefert die Summe aller Unfallprodukte.
        /// </summary>
        public decimal? GetUnfallSummeBruttobeitrag()
        {
            return GetUnfallProdukte().Sum(_unfall => _unfall.GetBruttobeitragWert());
        }

        /// <summary>
        /// Returns the main insurance of the first Leben product, or null when there is no Leben
        /// product.
        /// </summary>
        public Bipro.Leben.BT_Elementarprodukt GetErsteLebenHauptversicherung()
        {
            var prod = GetErstesLebenProdukt();
            if (prod != null)
            {
                return prod.GetHauptVersicherung();
            }
            return null;
        }

        /// <summary>
        /// Liefert eine Liste der Leben Elementarprodukte in dieser TAA
        /// </summary>
        /// <returns></returns>
        public List<Bipro.Leben.BT_Elementarprodukt> GetLebenElementarProdukte()
        {
            // Collects the Leben elementary products across the whole tree, chosen by runtime
            // type.
            var elementarProdukt = new List<Bipro.Leben.BT_Elementarprodukt>();
            Bipro.Leben.BT_Elementarprodukt prod = null;
            foreach (BT_Verkaufsprodukt verkaufsprodukt in Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprodukt.Produkt)
                {
                    foreach (BT_Elementarprodukt elem in produkt.Elementarprodukt)
                    {
                        prod = elem as Bipro.Leben.BT_Elementarprodukt;
                        if (prod != null)
                        {
                            elementarProdukt.Add(prod);
                        }
                    }
                }
            }
            return elementarProdukt;
        }

        /// <summary>
        /// Liefert eine Liste der Leben Elementarprodukte in dieser TAA
        /// </summary>
        /// <returns></returns>
        public List<Bipro.Leben.BT_Elementarprodukt> GetLebenElementarProdukte(Bipro.Partner.BT_Person _person)
        {
            // A null person gives an empty list rather than null. Otherwise only Leben elementary
            // products for which IstVersichertePerson is true for this person are kept.
            var elementarProdukt = new List<Bipro.Leben.BT_Elementarprodukt>();
            if (_person == null)
            {
                return elementarProdukt;
            }
            Bipro.Leben.BT_Elementarprodukt prod = null;
            foreach (BT_Verkaufsprodukt verkaufsprodukt in Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprodukt.Produkt)
                {
                    foreach (BT_Elementarprodukt elem in produkt.Elementarprodukt)
                    {
                        prod = elem as Bipro.Leben.BT_Elementarprodukt;
                        if (prod != null && prod.IstVersichertePerson(_person))
                        {
                            elementarProdukt.Add(prod);
                        }
                    }
                }
            }
            return elementarProdukt;
        }

        /// <summary>
        /// Liefert eine Liste der Kranken Elementarprodukte in dieser TAA
        /// </summary>
        /// <returns></returns>
        public List<Bipro.Kranken.BT_Tarif> GetKrankenElementarProdukte()
        {
            // Collects the health tariffs (Kranken BT_Tarif) across the whole tree, chosen by
            // runtime type.
            var elementarProdukt = new List<Bipro.Kranken.BT_Tarif>();
            Bipro.Kranken.BT_Tarif prod = null;
            foreach (BT_Verkaufsprodukt verkaufsprodukt in Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprodukt.Produkt)
                {
                    foreach (BT_Elementarprodukt elem in produkt.Elementarprodukt)
                    {
                        prod = elem as Bipro.Kranken.BT_Tarif;
                        if (prod != null)
                        {
                            elementarProdukt.Add(prod);
                        }
                    }
                }
            }
            return elementarProdukt;
        }


        /// <summary>
        /// Maps a free text to a payment method by substring match. The checks do not stop at a
        /// match, so when several keywords occur the last matching one wins. Example: a text
        /// containing both "Abbuchung" and "Depot" gives Depot_4. A text with no keyword leaves
        /// Zahlungsart unchanged, and _s must not be null.
        /// </summary>
        public void SetzeZahlungsart(string _s)
        {
            if (_s.Contains("Abbuchung"))
            {
                Zahlungsart = (BT_ST_Zahlungsart.Lastschrift_1);
            }
            // The search term has no first letter, so it matches the word whether it is written
            // with an umlaut or with "Ue".
            if (_s.Contains("berweisung"))
            {
                Zahlungsart = (BT_ST_Zahlungsart.RechnungUeberweisung_2);
            }
            if (_s.Contains("Dauerauftrag"))
            {
                Zahlungsart = (BT_ST_Zahlungsart.Dauerauftrag_3);
            }
            if (_s.Contains("Depot"))
            {
                Zahlungsart = (BT_ST_Zahlungsart.Depot_4);
            }
            if (_s.Contains("Gehaltsabzug"))
            {
                Zahlungsart = (BT_ST_Zahlungsart.Gehaltsabzug_5);
            }
        }

        /// <summary>
        /// Gibt den Wirtschaftlich berechtigen zurück.
        /// </summary>
        /// <returns>Ein Partner</returns>
        public Bipro.Partner.BT_Partner GetWirtschaftlichBerechtigten()
        {
            // Reads Versicherungsnehmer.PartnerID directly, so a policyholder must be set.
            // SingleOrDefault throws InvalidOperationException when more than one partner has the
            // same ID, so partner IDs must be unique.
            var vn = Partner.SingleOrDefault(_p => _p.PartnerID == Versicherungsnehmer.PartnerID);
            if (vn == null)
            {
                return null;
            }
            if (vn.HandeltAufRechnungVon == null)
            {
                return null;
            }
            // The beneficial owner is the partner named in the policyholder's
            // HandeltAufRechnungVon. It is null when that partner is not in the list.
            return Partner.SingleOrDefault(_p => _p.PartnerID == vn.HandeltAufRechnungVon.PartnerID);

        }

        /// <summary>
        /// Gibt die Partner ID des Wirtschaftlich berechtigen zurück.
        /// </summary>
        /// <returns>Eine Partner ID em Format <see cref="String"/></returns>
        public string GetPartnerIDVonWirtschaftlichBerechtigten()
        {
            // Null entries in the Partner list are skipped here, unlike in
            // GetWirtschaftlichBerechtigten.
            var vn = Partner.SingleOrDefault(_p => _p != null && _p.PartnerID == Versicherungsnehmer.PartnerID);
            if (vn == null)
            {
                return null;
            }
            Bipro.Partner.BT_Partner beitragszahler = null;
            // Without HandeltAufRechnungVon, the result depends on the type. For a BT_Antrag with
            // a payer set, the policyholder's own ID is returned. In every other case the result
            // is null.
            if (vn.HandeltAufRechnungVon == null)
            {
                if (!(this is BT_Antrag antrag) || antrag.Beitragszahler == null)
                {
                    return null;
                }
                beitragszahler = vn;
            }
            else
            {
                // With HandeltAufRechnungVon set, the ID of the referenced partner is returned, or
                // null if that partner is not in the list.
                beitragszahler = Partner.SingleOrDefault(_p => _p != null && _p.PartnerID == vn.HandeltAufRechnungVon.PartnerID);
            }

            return beitragszahler?.PartnerID;
        }

        /// <summary>
        /// Zählt aus dem TAA die Zahlweisen aus
        /// Für den Controller
        /// </summary>
        /// <returns>Zahlweisen</returns>
        public List<BT_ST_Zahlungsweise?> HoleZahlweisen()
        {
            // One entry per product in tree order, including null values and repeated values. The
            // list length therefore equals the number of products, not the number of distinct
            // payment methods.
            return Verkaufsprodukt.SelectMany(_vp => _vp.Produkt).Select(_p => _p.GewuenschteZahlungsweise).ToList();
        }

        /// <summary>
        /// Sucht das Produkt tiefenrekursiv mit zu hilfenahme der eindeutigen Produkt-ID
        /// </summary>
        /// <param name="_produktId">Eindeutige Produkt-ID</param>
        /// <param name="_produktListe">Eine Liste von Produkten (Verkaufsprodukte, Produkte, Elementarprodukte)</param>
        /// <returns>Das Produkt</returns>
        public static BT_Produktbaustein GetProduktAllg(string _produktId, IList<BT_Produktbaustein> _produktListe)
        {
            // Searches one flat list only, without descending into children, despite the summary.
            // A result comes back only when exactly one entry has the ID. A null list, no match or
            // two or more matches all give null. Entries with a null ID never match.
            if (_produktListe != null)
            {
                var gefunden = from produkt in _produktListe where produkt.ID != null && produkt.ID == _produktId select produkt;
                if (gefunden.Count() == 1)
                    return gefunden.Single();
            }
            return null;
        }

        #region Namespacebehandlung

        /// <summary>
        /// Adds the Leben prefixes to the base namespaces only when HatLeben finds a Leben
        /// elementary product. A TAA without one is serialized without these prefixes.
        /// </summary>
        protected override XmlNamespaceManager GetXmlNamespaces()
        {
            XmlNamespaceManager ns = base.GetXmlNamespaces();

            if (HatLeben())
            {
                ns.AddNamespace("leben", "http://www.bipro.net/namespace/leben");		//Leben
                ns.AddNamespace("zendelio-leben", "http://services.versicherer.example/bipro/erweiterung-leben");
            }
            return ns;
        }
        #endregion Namespacebehandlung



        /// <summary>
        ///  prüft ob ein oder mehrere Schülerpersonen vorhanden sind.
        /// </summary>
        /// <returns></returns>
        public bool HatSchueler()
        {
            // Count() enumerates all students; any entry is enough for true.
            return AlleSchueler().Count() > 0;
        }

        /// <summary>
        /// Liefert alle Schüler die vorhanden sind.
        /// </summary>
        /// <returns>Eine Liste aller Kunden mit der der Partnerrolle "Schüler"</returns>
        public IEnumerable<Bipro.Partner.BT_Person> AlleSchueler()
        {
            // Filters only BT_Person partners by IstSchueler. Legal entities are never included.
            return Partner.OfType<Bipro.Partner.BT_Person>().Where(_person => _person.IstSchueler());
        }

        /// <summary>
        /// Liefert alle Partner zurück die in diesem Geschäftsvorgang verzeichnet sind
        /// </summary>
        /// <returns>Partnerliste</returns>
        public override List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partnerliste()
        {
            // Returns the live Partner list, not a copy, so the caller's changes affect this TAA.
            // The getter guarantees the list is not null.
            return this.Partner;
        }

        /// <summary>
        /// Liefert alle Gegenstände zurück die in diesem Geschäftsvorgang verzeichnet sind
        /// </summary>
        /// <returns>Gegenstandsliste</returns>
        public override List<BT_Gegenstand> Gegenstandsliste()
        {
            // Returns the live Gegenstand list, which the getter creates if it is missing.
            return this.Gegenstand;
        }

        /// <summary>
        /// Prüft ob vom Kunden Versicherungsschutz im ersten Verkaufsprodukt besteht.
        /// </summary>
        /// <param name="_partnerID">Zu überprüfende PartnerID des Kunden</param>
        /// <returns>True wenn ein Versicherungsschutz im ersten Vekaufsprodukt besteht, ansonsten False</returns>
        public bool PersonIstErsteVP(string _partnerID)
        {
            // Only the first product of the first Verkaufsprodukt is asked. A partner insured only
            // in later products or Verkaufsprodukte gives false.
            BT_Verkaufsprodukt vkProdukt = Verkaufsprodukt.FirstOrDefault();
            if (vkProdukt == null)
            {
                return false;
            }
            BT_Produkt produkt = vkProdukt.Produkt.FirstOrDefault();
            if (produkt != null)
            {
                return produkt.PersonIstErsteVP(_partnerID);
            }
            return false;
        }

        /// <summary>
        /// Liefert den Versicherungsnehmer als Person für die Weitere TAA Angebote zurück
        /// </summary>
        /// <returns>Der Versicherungsnehmer aus dem Weiteren TAA</returns>
        public Bipro.Partner.BT_Person GetKundeAusWeiterenTAA()
        {
            // Only the first further TAA is used. The result is null when there is none or when
            // its policyholder is not a BT_Person.
            BT_TAA weiteresTAA = WeitereTAAs.FirstOrDefault();
            if (weiteresTAA != null)
            {
                Bipro.Partner.BT_Person vn = weiteresTAA.GetVersicherungsnehmerAlsPerson();
                if (vn != null)
                {
                    return vn;
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert eine Vornebenversicherung anhand der Partner-ID falls vorhanden, ansonsten null
        /// </summary>
        /// <param name="_partnerID">Gesuchte Partner-ID</param>
        /// <returns>Vornebenversicherung oder null</returns>
        public BT_VorNebenVersicherung GetVorNebenVersicherung(string _partnerID)
        {
            // Returns the first prior or parallel insurance cancelled by the given partner. An
            // empty list gives null. Each entry needs a GekuendigtVon, since its PartnerID is read
            // directly.
            return VorNebenVersicherung.Count > 0 ? VorNebenVersicherung.FirstOrDefault(v => v.GekuendigtVon.PartnerID == _partnerID) : null;
        }

        /// <summary>
        /// Employers are legal entities that carry at least one relation of kind Arbeitgeber_19.
        /// Natural persons with such a relation are not included.
        /// </summary>
        public List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> GetArbeitgeberListe()
        {
            return
                this.Partner.Where(
                    p =>
                    p is Bipro.Partner.BT_JuristischePerson &&
                    p.Partnerbeziehung.Any(pb => (pb.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19))
                    ).ToList();
        }

        /// <summary>
        /// Only the last Verkaufsprodukt is looked at. Last() throws InvalidOperationException when
        /// there is none, so at least one Verkaufsprodukt must exist. A match needs type
        /// BT_SUHVersicherung and Sparte Unfall_030.
        /// </summary>
        public bool HatUnfallZusatzVersicherung()
        {
            return
                Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>()
                    .Where(_prod => _prod.Sparte == BT_ST_Sparte.Unfall_030)
                    .Any();
        }

        /// <summary>
        /// Uses the same last-Verkaufsprodukt filter as HatUnfallZusatzVersicherung and returns the
        /// first match, or null.
        /// </summary>
        public BT_SUHVersicherung GetUnfallZusatzProdukt()
        {
            if (HatUnfallZusatzVersicherung())
            {
                return
                   Verkaufsprodukt.Last().Produkt.OfType<BT_SUHVersicherung>()
                       .Where(_prod => _prod.Sparte == BT_ST_Sparte.Unfall_030)
                       .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Returns the first BT_KrankenProdukt with Sparte Krankenversicherung_020 in the last
        /// Verkaufsprodukt, or null. Like the accident checks, it needs at least one
        /// Verkaufsprodukt.
        /// </summary>
        public BT_KrankenProdukt GetKrankenProdukt()
        {
            if (HatKrankenVersicherung())
            {
                return
                   Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>()
                       .Where(_produkt => _produkt.Sparte == BT_ST_Sparte.Krankenversicherung_020)
                       .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Checks the last Verkaufsprodukt only, requiring both the health type and Sparte
        /// Krankenversicherung_020.
        /// </summary>
        public bool HatKrankenVersicherung()
        {
            return
                Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>()
                    .Where(_produkt => _produkt.Sparte == BT_ST_Sparte.Krankenversicherung_020)
                    .Any();
        }

        /// <summary>
        /// A tariff counts as included when its TarifID contains the given text as a substring.
        /// Example: "ZB" also matches a TarifID "ZB2". Every elementary product of these products
        /// is cast to BT_Tarif, which throws InvalidCastException for any other type.
        /// </summary>
        public bool KrankenZusatzEingeschlossen(string _tarifBezeichnung)
        {
            if (HatKrankenVersicherung())
            {
                foreach (BT_KrankenProdukt produkt in Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Krankenversicherung_020))
                {
                    foreach (BT_Elementarprodukt elemprod in produkt.Elementarprodukt)
                    {
                        if (((BT_Tarif)elemprod).TarifID.Contains(_tarifBezeichnung))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Like the overload above, but only products that list the person among their insured
        /// persons are searched. _person must not be null, because its PartnerID is read inside the
        /// filter.
        /// </summary>
        public bool KrankenZusatzEingeschlossen(string _tarifBezeichnung, Bipro.Partner.BT_Person _person)
        {
            if (HatKrankenVersicherung())
            {
                foreach (BT_KrankenProdukt produkt in Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Krankenversicherung_020))
                {
                    if (produkt.VersichertePerson != null)
                    {
                        if (produkt.VersichertePerson.Any(_vp => _vp.PartnerID == _person.PartnerID))
                        {
                            foreach (BT_Elementarprodukt elemprod in produkt.Elementarprodukt)
                            {
                                if (((BT_Tarif)elemprod).TarifID.Contains(_tarifBezeichnung))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        #region Konstruktoren
        /// <summary>
        /// Leaves every list unset. The property getters then create empty lists on first access.
        /// </summary>
        public BT_TAA()
        { }

        /// <summary>
        /// With _initFlag true, Initialize fills in the default structure after the base
        /// constructor has run.
        /// </summary>
        public BT_TAA(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion Konstruktoren

        #region Eigenschaften

        /// <summary>
        /// Zahlungsart
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zahlungsart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_ST_Zahlungsart? Zahlungsart
        {
            // A null value means no payment method. SetzeZahlungsart only sets this when a keyword
            // matches.
            get { return m_Zahlungsart; }
            set { m_Zahlungsart = value; }
        }

        /// <summary>
        /// Partner
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Partner", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<Bipro.Partner.BT_Partner> Partner
        {
            get
            {
                // Created on first read, so callers can always Add without a null check. Setting
                // null only makes the next read create a new empty list.
                return m_Partner ?? (m_Partner = new BT_List<Bipro.Partner.BT_Partner>());
            }
            set { m_Partner = value; }
        }

        /// <summary>
        /// Versicherungsnehmer
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Versicherungsnehmer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_Versicherungsnehmer Versicherungsnehmer
        {
            // Not created on demand, unlike the lists. Null means no policyholder, and most
            // policyholder queries then return null or false.
            get { return m_Versicherungsnehmer; }
            set { m_Versicherungsnehmer = value; }
        }

        /// <summary>
        /// Verkaufsprodukt
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Verkaufsprodukt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Verkaufsprodukt> Verkaufsprodukt
        {
            get
            {
                // The root of the product tree. Every search and collection method in this class
                // starts here. It is created on demand like Partner.
                return m_Verkaufsprodukt ?? (m_Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>());
            }
            set { m_Verkaufsprodukt = value; }
        }

        /// <summary>
        /// Aktivitaet
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Aktivitaet", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Aktivitaet> Aktivitaet
        {
            get
            {
                // The liability risks come from here through GetPhvWagnisse. It is created on
                // demand.
                return m_Aktivitaet ?? (m_Aktivitaet = new BT_List<BT_Aktivitaet>());
            }
            set { m_Aktivitaet = value; }
        }

        /// <summary>
        /// Gegenstand
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Gegenstand", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Gegenstand> Gegenstand
        {
            get
            {
                // Objects referred to by GegenstandID. It is created on demand.
                return m_Gegenstand ?? (m_Gegenstand = new BT_List<BT_Gegenstand>());
            }
            set { m_Gegenstand = value; }
        }

        /// <summary>
        /// VorNebenVersicherung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorNebenVersicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_VorNebenVersicherung> VorNebenVersicherung
        {
            get
            {
                // Created on demand. GetVorNebenVersicherung searches it by the cancelling
                // partner.
                return m_VorNebenVersicherung ?? (m_VorNebenVersicherung = new BT_List<BT_VorNebenVersicherung>());
            }
            set { m_VorNebenVersicherung = value; }
        }
        #endregion

        #region Erweiterungen

        /// <summary>
        /// Interne Get-Eigenschaft für die Tarifierungserweiterung
        /// </summary>
        [XmlIgnore()]
        BT_TAAErweiterung TAAErweiterung
        {
            // The non-BIPRO data of a TAA lives in this extension, and every extension property
            // below goes through this getter. Reading any of them creates the extension if it is
            // missing.
            get
            {
                if (Erweiterung == null)
                {
                    Erweiterung = new BT_TAAErweiterung();
                }

                // An extension of another type is converted with ErweiterungUmwandeln. If that
                // also fails, a BT_Exception with an error message naming the actual type is
                // thrown.
                BT_TAAErweiterung tae = Erweiterung as BT_TAAErweiterung;
                if (tae == null)
                {
                    tae = ErweiterungUmwandeln<BT_TAAErweiterung>();
                }

                if (tae == null)
                {
                    string message = string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, message));
                }

                return tae;
            }
        }
        /// <summary>
        /// Eigenschaft für den ausgewählten Berechnungsmodus (Angebot, Kompakt, Experte)
        /// </summary>
        [XmlIgnore()]
        public BT_ST_Berechnungsmodus? Berechnungsmodus
        {
            // Stored in the extension, not in the BIPRO elements, hence XmlIgnore.
            // IstKompaktRechner and IstAngebotPlus depend on this value.
            get { return TAAErweiterung.Berechnungsmodus; }
            set { TAAErweiterung.Berechnungsmodus = value; }

        }

        /// <summary>
        /// Eigenschaft für eine sonstige Zahlungsart (String)
        /// </summary>
        [XmlIgnore()]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string SonstigeZahlungsart
        {
            // BT_Valid limits the text to 0 to 30 characters.
            get { return TAAErweiterung.SonstigeZahlungsart; }
            set { TAAErweiterung.SonstigeZahlungsart = value; }
        }

        /// <summary>
        /// Eigenschaft für die Einreichung des Antrages als Scan
        /// </summary>
        [XmlIgnore()]
        public bool? ScanAntrag
        {
            get { return TAAErweiterung.ScanAntrag; }
            set { TAAErweiterung.ScanAntrag = value; }

        }

        /// <summary>
        /// Eigenschaft für einen manuellen Risikozuschlag
        /// </summary>
        [XmlIgnore()]
        public bool? ManuellerRisikozuschlag
        {
            get { return TAAErweiterung.ManuellerRisikozuschlag; }
            set { TAAErweiterung.ManuellerRisikozuschlag = value; }

        }

        [XmlIgnore()]
        [BT_Valid(MinLaenge = "1")]
        public string GewuenschtesKompassProdukt
        {
            // The ID of the Leben product the Kompass choice refers to.
            // GetErstesLebenProdultVonTAA uses it to choose the product. BT_Valid requires at
            // least 1 character.
            get { return TAAErweiterung.GewuenschtesKompassProdukt; }
            set { TAAErweiterung.GewuenschtesKompassProdukt = value; }
        }

        /// <summary>
        /// Eigendchaft für wenn ein Antrag aus NCC heraus erstellt wird... return true
        /// </summary>
        [XmlIgnore()]
        public bool? ErstelltVonNCC
        {
            // A nullable flag stored in the extension.
            get { return TAAErweiterung.ErstelltVonNCC; }
            set { TAAErweiterung.ErstelltVonNCC = value; }
        }

        [XmlIgnore()]
        public BT_List<BT_TAA> WeitereTAAs
        {
            // The further TAAs searched by GetWeiteresProdukt and read by GetKundeAusWeiterenTAA.
            // They are held in the extension.
            get { return TAAErweiterung.WeitereTAAs; }
            set { TAAErweiterung.WeitereTAAs = value; }
        }

        [XmlIgnore()]
        public BT_List<BT_Finanzierung> Finanzierung
        {
            // Financing data is held only in the extension.
            get { return TAAErweiterung.Finanzierung; }
            set { TAAErweiterung.Finanzierung = value; }
        }

        [XmlIgnore]
        public BT_List<BT_Personengruppe> Personengruppen
        {
            // Person groups are held only in the extension.
            get { return TAAErweiterung.Personengruppen; }
            set { TAAErweiterung.Personengruppen = value; }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Initialisiert einige Eigenschaften.
        /// WICHTIG: Diese Methode KANN in von dieser Klasse abgeleiteten Klassen überschrieben werden.
        /// Die überschriebene Methode MUSS die GLEICHE Funktionalität besitzen.
        /// </summary>
        public override void Initialize()
        {
            // Replaces every existing list with a new default structure. Calling this on a filled
            // TAA therefore discards its partners, products and prior insurances. The policyholder
            // object is created but not linked to the added legal entity, so its PartnerID depends
            // on the BT_Versicherungsnehmer constructor.
            Versicherungsnehmer = new BT_Versicherungsnehmer(true);

            this.Partner = new BT_List<Bipro.Partner.BT_Partner>();
            // One default-initialised legal entity is added as the first partner.
            this.Partner.Add(new Bipro.Partner.BT_JuristischePerson(true));

            VorNebenVersicherung = new BT_List<BT_VorNebenVersicherung>();
            VorNebenVersicherung.Add(new BT_VorNebenVersicherung(true));

            Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
            // One default-initialised Verkaufsprodukt is added. The checks that use
            // Verkaufsprodukt.Last() therefore have an entry to work on after initialisation.
            Verkaufsprodukt.Add(new BT_Verkaufsprodukt(true));
        }
        #endregion Methoden
    }
}
