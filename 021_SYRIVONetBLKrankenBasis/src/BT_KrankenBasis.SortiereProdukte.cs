/*
 * Reorders the health insurance data of an application into fixed display sequences and checks it
 * against per-person limits. SortiereTarife rebuilds a health product's tariff list in the order
 * from AnzeigereihenfolgeTarife. SortiereProdukte rebuilds each sales product's product list by
 * the role of the insured person, and GetSortiertePersonenListe returns people in a role order,
 * optionally only those with a health product. Both sorting methods clear and refill the existing
 * lists in place, so entries that match no slot in the new order are not re-added.
 */
namespace SYRIVO.Net.BL.KrankenBasis
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class BT_KrankenBasis : BT_Basis
    {
        protected void SortiereTarife(BT_KrankenProdukt _produkt)
        {
            if ((_produkt == null) || (_produkt.Elementarprodukt == null))
            {
                return;
            }
            // A single tariff needs no ordering, so the method returns here before the null-ID
            // handling and the validation below run.
            if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Count<BT_Tarif>() < 2)
            {
                return;
            }
            // Any tariff still lacking a TarifID makes the method call SetzeOderLoescheTarif(null,
            // false) on the product before the order check.
            if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Any<BT_Tarif>(_tar => _tar.TarifID == null))
            {
                _produkt.SetzeOderLoescheTarif(null, false);
            }
            // base.GetType() reports the runtime type, so the order flag is true only when the
            // instance is exactly BT_ZusatzKompaktOF. UNBZ is exempt here, but every other tariff
            // ID must appear in that order, or the method throws a BT_Exception of kind
            // FehlerBearbeitbar.
            if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Any<BT_Tarif>(_tarif => (_tarif.TarifID != BT_Tarif.KV_TARIFE.UNBZ.ToString()) && !AnzeigereihenfolgeTarife(base.GetType().Name.Equals("BT_ZusatzKompaktOF")).Any<BT_Tarif.KV_TARIFE>(_eintrag => _eintrag.ToString().Equals(_tarif.TarifID))))
            {
                // The same predicate is run again to find the first offending tariff, so that its
                // ID can go into the message.
                BT_Tarif fehlenderTarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault<BT_Tarif>(_tarif => (_tarif.TarifID != BT_Tarif.KV_TARIFE.UNBZ.ToString()) && !AnzeigereihenfolgeTarife(base.GetType().Name.Equals("BT_ZusatzKompaktOF")).Any<BT_Tarif.KV_TARIFE>(_eintrag => _eintrag.ToString().Equals(_tarif.TarifID)));
                if (fehlenderTarif != null)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBearbeitbar, 0, "Fehler in SortiereTarife(): Der Tarif " + fehlenderTarif.TarifID + " ist nicht in AnzeigereihenfolgeTarife enthalten."));
                }
            }
            // The new list is filled in sequence order. For example, with the order [A, B, C] and
            // a product holding C and A, the result is [A, C].
            List<BT_Elementarprodukt> collection = new List<BT_Elementarprodukt>();
            foreach (BT_Tarif.KV_TARIFE kv_tarife in AnzeigereihenfolgeTarife(base.GetType().Name.Equals("BT_ZusatzKompaktOF")))
            {
                BT_Tarif.KV_TARIFE iD = kv_tarife;
                if (_produkt.HatTarif(iD))
                {
                    collection.Add(_produkt.HoleTarif(iD));
                }
            }
            // Clearing and refilling keeps the same list instance. Elements not returned by
            // HoleTarif for an entry of the order are dropped, including UNBZ if the order lacks
            // it.
            _produkt.Elementarprodukt.Clear();
            _produkt.Elementarprodukt.AddRange(collection);
        }

        /// <summary>
        /// For each sales product the list becomes: the product of VN_ID, then that of the single
        /// spouse or life partner, then that of the single SonstigerVerwandter_12 person, then one
        /// for each Kind_03 person in PersonenListe order, then that of the first person whose
        /// relationship list is empty.
        /// </summary>
        public void SortiereProdukte()
        {
            foreach (BT_Verkaufsprodukt verkaufsprodukt in base.TAA.Verkaufsprodukt)
            {
                List<BT_Produkt> list = new List<BT_Produkt>();
                // Only health products are candidates, so any other product type in Produkt is not
                // carried into the rebuilt list.
                List<BT_KrankenProdukt> productsBezVN = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().ToList<BT_KrankenProdukt>();
                // A product belongs to a person when any of its insured persons carries that
                // person's PartnerID.
                List<BT_KrankenProdukt> xProductBezVN = productsBezVN.Where<BT_KrankenProdukt>(_produkt => (_produkt.VersichertePerson != null) && _produkt.VersichertePerson.Any<BT_VersichertePerson>(_vp => _vp.PartnerID == VN_ID)).ToList<BT_KrankenProdukt>();
                // More than one product for the same person is rejected rather than ordered.
                if (xProductBezVN.Count<BT_KrankenProdukt>() > 1)
                {
                    throw new NotSupportedException("Für eine Person darf nur ein Krankenprodukt angelegt werden!");
                }
                if (xProductBezVN.Count > 0)
                {
                    list.Add(xProductBezVN.FirstOrDefault<BT_KrankenProdukt>());
                }
                // The policyholder is excluded, so a VN record with such a relationship is not
                // treated as the partner.
                IEnumerable<BT_Person> partner = from _person in base.PersonenListe where (((_person.Partnerbeziehung != null) && _person.Partnerbeziehung.Any<BT_Partnerbeziehung>(_beziehung => (_beziehung.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02) || (_beziehung.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01))) && _person.PartnerID != VN_ID) select _person;
                if (partner.Count<BT_Person>() > 1)
                {
                    throw new NotSupportedException("Es darf nur ein Partner versichert werden!");
                }
                if (partner.Count<BT_Person>() > 0)
                {
                    xProductBezVN = (from _produkt in productsBezVN
                                     where (_produkt.VersichertePerson != null) && _produkt.VersichertePerson.Any<BT_VersichertePerson>(_vp => _vp.PartnerID == partner.FirstOrDefault<BT_Person>().PartnerID)
                                     select _produkt).ToList<BT_KrankenProdukt>();
                    if (xProductBezVN.Count<BT_KrankenProdukt>() > 1)
                    {
                        throw new NotSupportedException("Für eine Person darf nur ein Krankenprodukt angelegt werden!");
                    }
                    if (xProductBezVN.Count > 0)
                    {
                        list.Add(xProductBezVN.FirstOrDefault<BT_KrankenProdukt>());
                    }
                }
                // Unlike the partner query, this one does not exclude VN_ID.
                IEnumerable<BT_Person> minderjAnwaerter = from _person in base.PersonenListe where (_person.Partnerbeziehung != null) && _person.Partnerbeziehung.Any<BT_Partnerbeziehung>(_beziehung => _beziehung.Art == BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12) select _person;
                if (minderjAnwaerter.Count<BT_Person>() > 1)
                {
                    throw new NotSupportedException("Es darf nur ein minderjähriger Anwerter versichert werden!");
                }
                if (minderjAnwaerter.Count<BT_Person>() > 0)
                {
                    xProductBezVN = (from _produkt in productsBezVN
                                     where (_produkt.VersichertePerson != null) && _produkt.VersichertePerson.Any<BT_VersichertePerson>(_vp => _vp.PartnerID == minderjAnwaerter.FirstOrDefault<BT_Person>().PartnerID)
                                     select _produkt).ToList<BT_KrankenProdukt>();
                    if (xProductBezVN.Count<BT_KrankenProdukt>() > 1)
                    {
                        throw new NotSupportedException("Für eine Person darf nur ein Krankenprodukt angelegt werden!");
                    }
                    if (xProductBezVN.Count > 0)
                    {
                        list.Add(xProductBezVN.FirstOrDefault<BT_KrankenProdukt>());
                    }
                }
                // Children have no count limit. Each child's product is appended in the order the
                // children appear in PersonenListe.
                foreach (BT_Person person in from _person in base.PersonenListe where (_person.Partnerbeziehung != null) && _person.Partnerbeziehung.Any<BT_Partnerbeziehung>(_beziehung => _beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03) select _person)
                {
                    xProductBezVN = (from _produkt in productsBezVN
                                     where (_produkt.VersichertePerson != null) && _produkt.VersichertePerson.Any<BT_VersichertePerson>(_vp => _vp.PartnerID == person.PartnerID)
                                     select _produkt).ToList<BT_KrankenProdukt>();
                    if (xProductBezVN.Count<BT_KrankenProdukt>() > 1)
                    {
                        throw new NotSupportedException("Für eine Person darf nur ein Krankenprodukt angelegt werden!");
                    }
                    if (xProductBezVN.Count > 0)
                    {
                        list.Add(xProductBezVN.FirstOrDefault<BT_KrankenProdukt>());
                    }
                }
                // Persons with a null Partnerbeziehung do not qualify, only those with an empty
                // list. If several qualify, only the first one's product is kept.
                IEnumerable<BT_Person> personOhneBeziehung = from _person in base.PersonenListe where ((_person.Partnerbeziehung != null) && (_person.Partnerbeziehung.Count == 0)) && (_person.PartnerID != VN_ID) select _person;
                if (personOhneBeziehung.Count<BT_Person>() > 0)
                {
                    xProductBezVN = (from _produkt in productsBezVN
                                     where (_produkt.VersichertePerson != null) && _produkt.VersichertePerson.Any<BT_VersichertePerson>(_vp => _vp.PartnerID == personOhneBeziehung.FirstOrDefault<BT_Person>().PartnerID)
                                     select _produkt).ToList<BT_KrankenProdukt>();
                    if (xProductBezVN.Count<BT_KrankenProdukt>() > 1)
                    {
                        throw new NotSupportedException("Für eine Person darf nur ein Krankenprodukt angelegt werden!");
                    }
                    if (xProductBezVN.Count > 0)
                    {
                        list.Add(xProductBezVN.FirstOrDefault<BT_KrankenProdukt>());
                    }
                }
                // Example: VN, one child and one unrelated person, each with a product, give [VN
                // product, child product, unrelated product]. Products of persons who fill no slot
                // are lost.
                verkaufsprodukt.Produkt.Clear();
                verkaufsprodukt.Produkt.AddRange(list);
            }
        }

        /// <summary>
        /// With _nurPersonenMitProdukt false the order is customer, partner, Kind_03 persons, then
        /// the minor applicant. With true, the minor applicant comes before the children, and each
        /// person needs a non-null HoleKrankenProdukt result.
        /// </summary>
        public List<BT_Person> GetSortiertePersonenListe(bool _nurPersonenMitProdukt)
        {
            List<BT_Person> list = new List<BT_Person>();
            BT_Person item = getKunde();
            BT_Person person2 = getPartner();
            BT_Person person3 = getMinderjAnwaerter();
            if (!_nurPersonenMitProdukt)
            {
                if (item != null)
                {
                    list.Add(item);
                }
                if (person2 != null)
                {
                    list.Add(person2);
                }
                // Children are taken from PartnerListe rather than PersonenListe, keeping only
                // BT_Person entries.
                list.AddRange(from _partner in base.PartnerListe.OfType<BT_Person>() where (_partner.Partnerbeziehung != null) && _partner.Partnerbeziehung.Any<BT_Partnerbeziehung>(_partnerBez => _partnerBez.Art == BT_EnumPartnerbeziehungBasis.Kind_03) select _partner);
                if (person3 != null)
                {
                    list.Add(person3);
                }
                return list;
            }
            if ((item != null) && (HoleKrankenProdukt(item) != null))
            {
                list.Add(item);
            }
            if ((person2 != null) && (HoleKrankenProdukt(person2) != null))
            {
                list.Add(person2);
            }
            if ((person3 != null) && (HoleKrankenProdukt(person3) != null))
            {
                list.Add(person3);
            }
            list.AddRange(from _partner in base.PartnerListe.OfType<BT_Person>() where (HoleKrankenProdukt(_partner) != null) && ((_partner.Partnerbeziehung != null) && _partner.Partnerbeziehung.Any<BT_Partnerbeziehung>(_partnerBez => _partnerBez.Art == BT_EnumPartnerbeziehungBasis.Kind_03)) select _partner);
            return list;
        }

        /// <summary>
        /// True when HoleTarifeMitAngepasstenBeitrag returns text that is not null, empty or
        /// whitespace.
        /// </summary>
        public bool HatTarifeMitAngepasstenBeitrag() => 
            !string.IsNullOrWhiteSpace(HoleTarifeMitAngepasstenBeitrag());
    }
}
