/*
 * Sets tariffs, daily allowance and insured sums across every health product of an application,
 * keeps health products per person group, and calculates company health insurance premiums.
 * BerechneBetrieblicheDaten chooses the path. With no SonstigeTarife it first rebuilds one product
 * per person group if none exists, then runs the age distribution; otherwise it calls
 * BerechneMitPersonenListe. The age distribution adds one dummy person per group to PartnerListe,
 * attaches it to that group's product, runs BerechneBkv and then removes the dummies again. TAA,
 * Verkaufsproduktlist, PartnerListe, Meldungen and the Sg2A surcharge properties are the state
 * these steps share.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DB;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using mg = SYRIVO.Net.Global.Meldung;
using krankenBasis = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;


#endregion

namespace SYRIVO.Net.BL.Kranken
{
	/// <summary>
	/// Zusammenfassung für BT_Kranken.
	/// </summary>
	public partial class BT_Kranken : BT_KrankenBasis
	{
        #region Attribute

        private String m_Gruppenversicherungspartner;

        protected Dictionary<String, List<BT_Pflegevertrag>> m_vertragListe;

        #endregion Attribute

        #region Properties

        /// <summary>
        /// Gibt an, ob der Zuschlag für Alter in diesem Antrag berechnet wird.
        /// </summary>
        public bool ZuschlagSg2ARechnen
        {
            // BerechneMitAltersVerteilung sets this to true only when the person groups have at
            // least one member in total.
            get;
            set;
        }

        /// <summary>
        /// BerechneMitAltersVerteilung resets this and Sg2AZuschlagProzent to zero before
        /// BkvErmittlungAlterszuschlagSG2A runs, so values from an earlier run are not carried
        /// over.
        /// </summary>
        public Decimal Sg2AZuschlagEuro
        {
            get;
            set;
        }
                
        public Decimal Sg2AZuschlagProzent
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Setzt oder löscht einen Tarif für alle Krankenprodukte dieses Antrags.
        /// </summary>
        /// <param name="tarif"></param>
        /// <param name="setzen"></param>
        protected void SetzeOderLoescheTarifAlleKrankenProdukte(String tarif, bool? setzen)
        {
            // SelectMany flattens the products of all sales products, and OfType keeps only health
            // products, so other product types are never touched; setzen is passed on unchanged.
            foreach (BT_KrankenProdukt krankenprodukt in Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()))
            {
                krankenprodukt.SetzeOderLoescheTarif(tarif, setzen);
            }
        }

        /// <summary>
        /// Setzt oder löscht das Tagegeld für alle Krankenprodukte dieses Antrags.
        /// </summary>
        /// <param name="wert"></param>
        protected void SetzeOderLoescheTagegeldAlleKrankenProdukte(int? wert, String tarif)
        {
            // Same reach as the SelectMany loops: every health product in every sales product
            // receives the same value and tariff.
            foreach (BT_Verkaufsprodukt vkp in Verkaufsproduktlist)
            {
                foreach (BT_KrankenProdukt krankenprodukt in vkp.Produkt.OfType<BT_KrankenProdukt>())
                {
                    krankenprodukt.SetzeOderLoescheTagegeld(wert, tarif);
                }
            }
        }

        /// <summary>
        /// Setzt oder löscht den Tarif für alle Krankenprodukte dieses Antrags.
        /// </summary>
        /// <param name="tarif"></param>
        /// <param name="wert"></param>
        protected void SetzeOderLoescheTarifUndTagegeldAlleKrankenProdukte(krankenBasis tarif, int? wert = null, int schrittweite = 1, bool mitMeldung = true)
        {
            // Each health product is handled by SetzeOderLoescheTarifUndTagegeld with the same
            // value, step width (default 1) and message flag (default true).
            foreach (BT_KrankenProdukt krankenprodukt in Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()))
            {
                SetzeOderLoescheTarifUndTagegeld(krankenprodukt, tarif, wert, schrittweite, mitMeldung);
            }
        }

        /// <summary>
        /// Setzt die Versicherungssumme oder Leistung bei allen Krankenprodukten
        /// </summary>
        /// <param name="summe"></param>
        protected void SetzeVersicherungssummeOderLeistungAlleProdukte(BT_VersicherungssummeOderLeistung summe)
        {
            foreach (BT_KrankenProdukt krankenprodukt in Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()))
            {
                // Any existing list is replaced, so afterwards each product holds exactly this one
                // entry, and all products share the same summe instance.
                krankenprodukt.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
                krankenprodukt.VersicherungssummeOderLeistung.Add(summe);
            }
        }
 
        /// <summary>
        /// Gibt an, ob in diesem Antrag die Produkte personengruppenbezogenen sind.
        /// </summary>
        /// <returns></returns>
        protected bool HatProdukteMitPersonengruppen()
        {
            // Returns true as soon as one health product reports a person group, and false when
            // there are no health products.
            return
                Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()).
                    Any(produkt => produkt.HatPersonengruppe());
        }

        /// <summary>
        /// Erzeugt ein einfaches Kranken-Produkt für eine Personengruppe.
        /// </summary>
        /// <returns></returns>
        protected BT_KrankenProdukt ErzeugeKrankenProdukt4Persongruppe(BT_Personengruppe persongruppe)
        {

            // Returns null when the first sales product already has a health product for this
            // group's ID, so callers must expect null.
            if (HatKrankenProdukt(TAA, persongruppe))
            {
                return null;
            }

            // The new product is linked to its group only through PersonengruppenID and gets a
            // fresh Guid as ID.
            BT_KrankenProdukt produkt = new BT_KrankenProdukt
            {
                ID = Guid.NewGuid().ToString(),
                VersichertePersonenGruppe =
                    new BT_VersichertePersonenGruppe { PersonengruppenID = persongruppe.PersonengruppenID },
                Sparte = BT_ST_Sparte.Krankenversicherung_020,
                Versicherungsunternehmen = new BT_Versicherungsunternehmen
                {
                    Konzerngesellschaft = BT_ST_Konzerngesellschaft.BT_Net
                }
            };

            // Products are attached to the first sales product, the same one that
            // HatKrankenProdukt and HoleKrankenProdukt4Personengruppe search; one is created when
            // TAA has none.
            BT_Verkaufsprodukt vkp = TAA.Verkaufsprodukt.FirstOrDefault();

            if (vkp == null)
            {
                vkp = new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(vkp);
            }

            vkp.Produkt.Add(produkt);

            return produkt;
        }

        /// <summary>
        /// Restaurierung der originalen KV-Personengruppe, vorher Duplizierung Kranken-Produktes je Personengruppe.
        /// </summary>
        protected void RestauriereKrankenProdukteMitPersongruppe()
        {
            // Restoring only makes sense while no product is bound to a group yet; once one is,
            // nothing is changed.
            if (HatProdukteMitPersonengruppen())
            {
                return;
            }

            // The first health product acts as the template whose tariffs, begin and payment mode
            // are copied into every group product.
            var produkt1 = HoleEinKrankenProdukt();
            if (produkt1 == null)
            {
                return;
            }

            // ToList takes a snapshot before the group products are created, so only the products
            // that existed before are removed below, never the new per-group ones.
            var produkte2Del = Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()).ToList();
            if (!produkte2Del.Any())
            {
                return;
            }

            // Each non-null group in TAA gets its own product, so three groups give three products
            // built from the same template.
            foreach (BT_Personengruppe persongruppe in TAA.Personengruppen)
            {
                if (persongruppe == null)
                {
                    continue;
                }

                var produkt2 = ErzeugeKrankenProdukt4Persongruppe(persongruppe);

                foreach (var element in produkt1.Elementarprodukt.Select(element => element.Clone() as BT_Tarif))
                {
                    produkt2.Elementarprodukt.Add(element);
                }

                // Begin and payment mode are copied so every group product is rated from the same
                // start and with the same payment frequency.
                produkt2.Beginn_DateTime = produkt1.Beginn_DateTime;
                produkt2.GewuenschteZahlungsweise = produkt1.GewuenschteZahlungsweise;
            }

            // The old products are removed from every sales product, because the template may sit
            // in a different sales product from the one the new products were added to.
            foreach (var delProdukt in produkte2Del)
            {
                foreach (var vertrag in Verkaufsproduktlist)
                {
                    vertrag.Produkt.Remove(delProdukt);
                }
            }

            // Once the products are rebuilt, all tariffs receive the contract status "Gruppe_1".
            SetVertragsstatusAllerTarife("Gruppe_1");
        }

        /// <summary>
        /// Holt Kranken-Produkt, nicht in Bezug auf Personengruppen.
        /// </summary>
        /// <returns></returns>
        protected BT_KrankenProdukt HoleEinKrankenProdukt()
        {
            // Takes the first health product across all sales products, whatever group it belongs
            // to, or null when there is none.
            return Verkaufsproduktlist
                .SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>()).FirstOrDefault();
        }

        /// <summary>
        /// Holt die versicherte Personengruppe.
        /// Teilung alle Elementarprodukte je Personengruppe über Alter.
        /// </summary>
        /// <param name="alter"></param>
        /// <returns></returns>
        protected BT_KrankenProdukt HoleEinKrankenProduktMitVersichertePersonenGruppe(int alter)
        {
            // With groups 20–29 and 30–39, age 30 matches only the second group and its product is
            // returned; overlapping bounds such as 20–30 and 30–40 match twice and give null. A
            // group without AlterAb never matches, because a lifted comparison with null is false.
            var gruppen = TAA.Personengruppen.Where(pg => pg.AlterAb <= alter && alter <= pg.AlterBis).ToList();
            if (gruppen.Count != 1)
            {
                return null;
            }

            return HoleKrankenProdukt4Personengruppe(TAA, gruppen[0]);
        }

        /// <summary>
        /// Holt ein Kranken-Produkt für eine Personengruppe.
        /// </summary>
        /// <returns></returns>
        protected BT_KrankenProdukt HoleKrankenProdukt4Personengruppe(BT_TAA taa, BT_Personengruppe persongruppe)
        {
            // Like HatKrankenProdukt, only the first sales product of taa is searched.
            if (!HatKrankenProdukt(taa, persongruppe))
            {
                return null;
            }

            var vkp = taa.Verkaufsprodukt.FirstOrDefault();
            if (vkp == null || vkp.Produkt == null)
            {
                return null;
            }

            return vkp.Produkt.OfType<BT_KrankenProdukt>()
                .FirstOrDefault(produkt => produkt.VersichertePersonenGruppe != null
                    && produkt.VersichertePersonenGruppe.PersonengruppenID == persongruppe.PersonengruppenID);
        }

        /// <summary>
        /// Hat der TAA bereits ein Kranken-Produkt.
        /// </summary>
        /// <param name="taa"></param>
        /// <param name="persongruppe"></param>
        /// <returns></returns>
        protected static bool HatKrankenProdukt(BT_TAA taa, BT_Personengruppe persongruppe)
        {
            // A missing taa or sales product list means no product; persongruppe is dereferenced,
            // so callers must pass a group.
            if (taa == null || taa.Verkaufsprodukt == null)
            {
                return false;
            }

            var vkp = taa.Verkaufsprodukt.FirstOrDefault();
            if (vkp == null || vkp.Produkt == null)
            {
                return false;
            }

            return vkp.Produkt.OfType<BT_KrankenProdukt>()
                .Any(produkt => produkt.VersichertePersonenGruppe != null
                    && produkt.VersichertePersonenGruppe.PersonengruppenID == persongruppe.PersonengruppenID);
        }

        /// <summary>
        /// Gibt an, ob im Antrag SonstigeTarife enthalten sind.
        /// </summary>
        /// <returns></returns>
        protected bool HatSonstigeTarife()
        {
            // Only the first health product is passed on, and it is null when the application has
            // no health product.
            return BetrieblicheErweiterungen.HatSonstigeTarife(HoleEinKrankenProdukt());
        }

        /// <summary>
        /// Setzt die VersichertePerson (bzw. dummy) in den Kranken-Tarif.
        /// </summary>
        /// <param name="person"></param>
        /// <param name="kprodukt"></param>
        private static void SetVersichertePerson2Produkt(BT_Person person, BT_KrankenProdukt kprodukt)
        {
            // Without a birth date, a product or a product start, the person is not attached, so an
            // existing product is rated without an insured person.
            if (person.Geburtsdatum_DateTime == null)
            {
                return;
            }

            if (kprodukt == null || kprodukt.Beginn_DateTime == null)
            {
                return;
            }

            // Replaces any earlier insured persons with one entry that links the person by
            // PartnerID only.
            kprodukt.VersichertePerson = new BT_List<BT_VersichertePerson>
            {new BT_VersichertePerson {PartnerID = person.PartnerID}};
        }

        /// <summary>
        /// Dummy-Person für eine Personengruppe.
        /// </summary>
        /// <param name="alter"></param>
        /// <returns></returns>
        private BT_Person GetDummyPersonFuerAlter(int alter)
        {
            // The first health product's begin is the reference date; that product must exist,
            // because it is dereferenced here.
            var produkt = HoleEinKrankenProdukt();
            if (produkt.Beginn_DateTime == null)
            {
                return null;
            }

            // The birth date is 1 January, alter years before the current year. If Lebensalter at
            // the product begin comes out higher, for example 31 for alter 30 with a begin in the
            // next year, the birth year moves one year later.
            var geburtsDat = new DateTime(DateTime.Now.Year - alter, 1, 1);
            int lebensalterBeginn =
                BT_AllgemeineFunktionen.Lebensalter(geburtsDat, (DateTime)produkt.Beginn_DateTime);
            if (alter < lebensalterBeginn)
            {
                geburtsDat = new DateTime(DateTime.Now.Year - alter + 1, 1, 1);
            }

            // A fresh PartnerID keeps the dummy apart from real partners, and the name carries the
            // age, for example "Dummy_30".
            BT_Person person = new BT_Person
            {
                PartnerID = Guid.NewGuid().ToString(),
                Geburtsdatum_DateTime = geburtsDat,
                Name = "Dummy_" + alter,
            };

            return person;
        }

        /// <summary>
        /// Berechnet die Beiträge zum angegebenen BKV-Aufruf
        /// </summary>
        /// <param name="ohnePruefungMitZuschlagAusGp"></param>
        /// <param name="ohnePruefungTarifKombi"></param>
        /// <returns></returns>
        public IEnumerable<IBT_Meldung> BerechneBkv(bool ohnePruefungMitZuschlagAusGp = false, bool ohnePruefungTarifKombi = false)
        {
            // Pre-calculation actions run first; any errors they produce show up in
            // FehlerMeldungen, which is checked below.
            AktionenVorRechnung(ohnePruefungMitZuschlagAusGp, true);

            // Meldungen must exist before the calculation, because both MeldungHinzufuegen and the
            // return value use it.
            if (Meldungen == null)
            {
                Meldungen = new BT_List<IBT_Meldung>();
            }

            // When pre-calculation errors exist, only they are returned and no premiums are
            // touched.
            if (FehlerMeldungen.Any())
            {
                return FehlerMeldungen;
            }

            try
            {
                // Premiums are fetched before EntferneBeitraege clears the existing ones. After
                // that come the tariff premiums, the statutory surcharge, brutto values, sums and
                // the total written back, in that order.
                var beitraege = GetBeitraege();
                EntferneBeitraege();

                BestueckeTarifBeitraege(beitraege);

                gesetzlZuschlag(beitraege);

                GenTarifBrutto();
                SumBeitraege();
                GesamtBeitrag2Bipro();
            }
            catch (Exception ex)
            {
                // Any exception becomes an error message carrying ex.ToString(), so callers get a
                // list and never the exception; steps finished before the failure stay applied.
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.GlobaleBerechnungsfunktionKv, ex.ToString()));
            }

            return Meldungen;
        }

        /// <summary>
        /// Chooses between rebuilding products per person group, the age distribution and the
        /// person-list calculation; an empty or missing Verkaufsproduktlist ends it without
        /// calculating.
        /// </summary>
        protected void BerechneBetrieblicheDaten()
        {
            if (Verkaufsproduktlist == null 
                || !Verkaufsproduktlist.Any())
            {
                return;
            }

            // Products are rebuilt only when there are neither SonstigeTarife nor group products;
            // the next check evaluates again, so a successful rebuild leads straight into the age
            // distribution.
            if (!HatSonstigeTarife() && !HatProdukteMitPersonengruppen())
            {
                RestauriereKrankenProdukteMitPersongruppe();
            }

            if (!HatSonstigeTarife() && HatProdukteMitPersonengruppen())
            {
                BerechneMitAltersVerteilung();
                return;
            }

            // Reached when SonstigeTarife exist or when no group products could be created.
            BerechneMitPersonenListe();
        }

        /// <summary>
        /// Teilung alle Elementarprodukte je Personengruppe über Alter.
        /// </summary>
        private void BerechneMitAltersVerteilung()
        {
            // Every group's Mitglieder list is dereferenced, so it must exist; a total of zero
            // switches the Sg2A surcharge off.
            int mitgliederGesamt = TAA.Personengruppen.Select(gruppe => gruppe.Mitglieder.Count).Sum();
            ZuschlagSg2ARechnen = mitgliederGesamt > 0;
            Sg2AZuschlagEuro = 0.0m;
            Sg2AZuschlagProzent = 0.0m;

            // The map records every dummy added to PartnerListe, so the finally block can remove
            // them even when a step throws; a group listed twice would make Add throw.
            var map = new Dictionary<BT_Personengruppe, BT_Person>();
            try
            {
                foreach (var gruppe in TAA.Personengruppen)
                {
                    if (!gruppe.AlterAb.HasValue)
                    {
                        continue;
                    }

                    // Groups without AlterAb are skipped, and so are groups where no dummy could
                    // be made because the product has no begin.
                    var person = GetDummyPersonFuerAlter(gruppe.AlterAb.Value);
                    if (person == null)
                    {
                        continue;
                    }

                    map.Add(gruppe, person);

                    PartnerListe.Add(person);

                    var kprodukt = HoleEinKrankenProduktMitVersichertePersonenGruppe(gruppe.AlterAb.Value);
                    // kprodukt can be null when the age does not fall into exactly one group; then
                    // nothing is attached.
                    SetVersichertePerson2Produkt(person, kprodukt);
                }

                // The age surcharge is determined before BerechneBkv, which runs with default
                // flags; its returned messages are not used here, and results stay in the object's
                // state.
                BkvErmittlungAlterszuschlagSG2A();

                BerechneBkv();
            }
            finally
            {
                foreach (var p in map)
                {
                    PartnerListe.Remove(p.Value);
                }
            }
        }
        #endregion
    }
}
