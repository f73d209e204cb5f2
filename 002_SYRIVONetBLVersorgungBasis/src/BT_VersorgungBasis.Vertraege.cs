/*
 * Gathers the existing contracts of a household and filters them by contract class or tariff type.
 * The household is the client, an optional spouse or life partner, and the children found under
 * the client's PartnerID. Each collector appends in a fixed order (client, then partner, then
 * children), so callers see that order in the result. Most collectors first attach a new empty
 * BT_AnalysePartnerDaten to any person who has none, so calling them changes those persons; the
 * sick pay and supplementary collectors skip such persons instead. Lists are concatenated without
 * removing duplicates, and one contract can appear in several of these lists.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis : BT_Basis
    {
        /// <summary>
        /// Returns the BT_KapitalVertrag entries of client, partner and children; OfType also keeps
        /// subclasses and drops every other contract kind, so a person holding only other kinds
        /// adds nothing.
        /// </summary>
        public List<BT_KapitalVertrag> GetAlleKapitalVertraege()
        {
            List<BT_KapitalVertrag> kapitalVertragListe = new List<BT_KapitalVertrag>();
            // When the client has no analysis data, an empty record is attached; the read below
            // goes through AnalysePartnerDatenKunde again and expects it to return this record
            // rather than null.
            if (AnalysePartnerDatenKunde == null)
            {
                BT_AnalysePartnerDaten tmpAnaysePartnerDaten = new BT_AnalysePartnerDaten();
                Kunde.SetAnalysePartnerDaten(tmpAnaysePartnerDaten);
            }

            List<BT_KapitalVertrag> tmpKapVertragListeKunde = AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>().ToList();
            kapitalVertragListe.AddRange(tmpKapVertragListeKunde);
            // A missing partner is skipped entirely; a partner without analysis data gets an empty
            // record, just as the client does.
            if (EhegatteBzwLebenspartner != null)
            {
                if (AnalysePartnerDatenLebensEhepartner == null)
                {
                    BT_AnalysePartnerDaten tmpAnaysePartnerDaten = new BT_AnalysePartnerDaten();
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(tmpAnaysePartnerDaten);
                }
                List<BT_KapitalVertrag> tmpKapVertragListeLE = AnalysePartnerDatenLebensEhepartner.BestehenderVertrag.OfType<BT_KapitalVertrag>().ToList();
                kapitalVertragListe.AddRange(tmpKapVertragListeLE);
            }

            // Children are looked up by the client's PartnerID only; a child lacking data gets an
            // empty record, which then yields no contracts.
            foreach (BT_Person tmpKind in Daten.GetKinderZuPerson(Kunde.PartnerID))
            {
                if (tmpKind.GetAnalysePartnerDaten() == null)
                {
                    BT_AnalysePartnerDaten tmpAnaysePartnerDaten = new BT_AnalysePartnerDaten();
                    tmpKind.SetAnalysePartnerDaten(tmpAnaysePartnerDaten);
                }
                List<BT_KapitalVertrag> tmpKapVertragListeKind = tmpKind.GetAnalysePartnerDaten().BestehenderVertrag.OfType<BT_KapitalVertrag>().ToList();
                kapitalVertragListe.AddRange(tmpKapVertragListeKind);
            }

            // The list is built fresh on each call, so adding or removing items does not touch the
            // persons' own contract lists, though the contract objects are the same instances.
            return kapitalVertragListe;
        }

        protected List<BT_UnfallVertrag> GetUnfallvertraege()
        {
            // Local copies are taken once, so the null test and the later calls work on the same
            // partner object.
            var KundeAlsPerson = this.KundeAlsPerson;
            var EhegatteBzwLebenspartner = this.EhegatteBzwLebenspartner;
            List<BT_UnfallVertrag> bestehendeUnfall = new List<BT_UnfallVertrag>();

            if (AnalysePartnerDatenKunde == null)
            {
                KundeAlsPerson.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            // AbfrageBestehendeUnfallVertraege does the selection of accident contracts; no type
            // filter is applied in this method itself.
            bestehendeUnfall.AddRange(AnalysePartnerDatenKunde.AbfrageBestehendeUnfallVertraege());

            if (EhegatteBzwLebenspartner != null)
            {
                if (this.AnalysePartnerDatenLebensEhepartner == null){
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendeUnfall.AddRange(this.AnalysePartnerDatenLebensEhepartner.AbfrageBestehendeUnfallVertraege());
            }

            List<BT_Person> kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
            foreach (BT_Person item in kinder )
            {
                BT_AnalysePartnerDaten analysePartnerDaten = item.GetAnalysePartnerDaten();
                if (analysePartnerDaten == null)
                {
                    item.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                    // The record is read back after it is set, so the query below runs on what the
                    // person now holds instead of the null read above.
                    analysePartnerDaten = item.GetAnalysePartnerDaten();
                }


                    bestehendeUnfall.AddRange(analysePartnerDaten.AbfrageBestehendeUnfallVertraege());
            }

            return bestehendeUnfall;
        }

        /// <summary>
        /// Sick pay contracts of client, partner and children. Persons without
        /// analysis data add nothing, and no record is created for them.
        /// </summary>
        protected List<BT_PkvVertrag> GetKrankentagegeldVersicherung()
        {
            var KundeAlsPerson = this.KundeAlsPerson;
            var EhegatteBzwLebenspartner = this.EhegatteBzwLebenspartner;

            List<BT_PkvVertrag> bestehendeKrankentagegeldVertraege = new List<BT_PkvVertrag>();
            bestehendeKrankentagegeldVertraege.AddRange(this.GetKrankentagegeld(KundeAlsPerson));
            if (EhegatteBzwLebenspartner != null)
            {
                bestehendeKrankentagegeldVertraege.AddRange(this.GetKrankentagegeld(EhegatteBzwLebenspartner));
            }

            // Children without analysis data are passed in unchanged; GetKrankentagegeld returns
            // an empty list for them.
            var kinder = this.Daten.GetKinderZuPerson(KundeAlsPerson.PartnerID);
            foreach (BT_Person item in kinder)
            {
                bestehendeKrankentagegeldVertraege.AddRange(this.GetKrankentagegeld(item));
            }

            return bestehendeKrankentagegeldVertraege;
        }

        protected List<BT_PkvVertrag> GetKrankentagegeld(BT_Person person)
        {
            List<BT_PkvVertrag> rueckgabeList = new List<BT_PkvVertrag>();

            if (person != null)
            {
                if (person.GetAnalysePartnerDaten() != null)
                {
                    // A supplementary contract counts as sick pay when one Tarifart entry is
                    // Krankentagegeld, or when it has no Tarifart entries at all; so do the
                    // contracts of type Krankentagegeld that the analysis creates.
                    // Contracts without a tariff type therefore also appear in
                    // GetZusatzversicherungen.
                    rueckgabeList = person.GetAnalysePartnerDaten().AbfrageBestehendePrivateKrankenZusatzVertraege().ToList().Where(y => y.Tarifart.Any(x => x.ArtID == BT_ST_KVZusatzProduktattribut.Krankentagegeld) || !y.Tarifart.Any())
                        .Concat(person.GetAnalysePartnerDaten().AbfrageBestehendePrivateKrankenVertraege(BT_ST_KVVersicherungart.Krankentagegeld, null)).ToList();
                }
            }

            // An empty list, not null, comes back for a null person or one without analysis data,
            // so callers can pass the result straight to AddRange.
            return rueckgabeList;
        }

        /// <summary>
        /// Gathers supplementary health contracts for the household; as with sick pay, persons
        /// without analysis data add nothing and receive no new record.
        /// </summary>
        protected List<BT_PkvVertrag> GetPrivateZusatzversicherungen()
        {
            BT_Person KundeAlsPerson = this.KundeAlsPerson;
            BT_Person EhegatteBzwLebenspartner = this.EhegatteBzwLebenspartner;

            List<BT_PkvVertrag> rueckgabe = new List<BT_PkvVertrag>();

            rueckgabe.AddRange(GetZusatzversicherungen(KundeAlsPerson));
            if (EhegatteBzwLebenspartner != null)
            {
                rueckgabe.AddRange(GetZusatzversicherungen(EhegatteBzwLebenspartner));
            }
            List<BT_Person> kinder = Daten.GetKinderZuPerson(KundeAlsPerson.PartnerID);
            foreach (BT_Person kind in kinder)
            {
                rueckgabe.AddRange(GetZusatzversicherungen(kind));
            }

            return rueckgabe;
        }

        protected List<BT_PkvVertrag> GetZusatzversicherungen(BT_Person person)
        {
            List<BT_PkvVertrag> rueckgabeList = new List<BT_PkvVertrag>();

            if (person != null)
            {
                if (person.GetAnalysePartnerDaten() != null)
                {
                    // A contract qualifies when any Tarifart entry has one of the seven listed
                    // types, or when it has no entries. Krankentagegeld is among them, so every
                    // supplementary contract that GetKrankentagegeld picks up also appears here,
                    // but the Krankentagegeld-type contracts it concatenates do not. Example: a
                    // contract with entries Zahnersatz plus an unlisted type is kept once; one
                    // with only the unlisted type is dropped.
                    rueckgabeList = person.GetAnalysePartnerDaten().AbfrageBestehendePrivateKrankenZusatzVertraege().ToList().Where(y => (y.Tarifart.Any(x => x.ArtID == BT_ST_KVZusatzProduktattribut.Krankentagegeld
                        || x.ArtID == BT_ST_KVZusatzProduktattribut.Pflegerentenversicherung || x.ArtID == BT_ST_KVZusatzProduktattribut.Krankenzusatzversicherung || x.ArtID == BT_ST_KVZusatzProduktattribut.Arbeitsunfaehigkeitszusatzversicherung || x.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld || x.ArtID == BT_ST_KVZusatzProduktattribut.Zahnersatz || x.ArtID == BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung)) || !y.Tarifart.Any()).ToList();
                }
            }

            return rueckgabeList;
        }

        protected List<BT_LebenVertrag> GetVertraege()
        {
            List<BT_BestehenderVertrag> bestehendeLebensLeistung = new List<BT_BestehenderVertrag>();
            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            // Contracts are taken unfiltered at this point; the type filter runs once at the end
            // over the combined list.
            bestehendeLebensLeistung.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag);
            if (EhegatteBzwLebenspartner != null)
            {
                if (AnalysePartnerDatenLebensEhepartner == null)
                {
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendeLebensLeistung.AddRange(AnalysePartnerDatenLebensEhepartner.BestehenderVertrag);
            }

            List<BT_Person> kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
            foreach (BT_Person item in kinder)
            {
                if (item.GetAnalysePartnerDaten() == null)
                {
                    item.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendeLebensLeistung.AddRange(item.GetAnalysePartnerDaten().BestehenderVertrag);

            }

            // Only BT_LebenVertrag instances are kept, minus those that are BT_BuVertrag or
            // BT_RisikoVertrag; the is checks also exclude any subclasses of those two.
            return bestehendeLebensLeistung.OfType<BT_LebenVertrag>().Where(x => !(x is BT_BuVertrag) && !(x is BT_RisikoVertrag)).ToList();
        }

        public List<BT_LebenVertrag> GetVertraege(BT_ST_Versorgungsart? versorgungsart)
        {
            List<BT_LebenVertrag> list = this.GetVertraege();

            // A contract is kept when at least one Leistung entry has ArtID equal to
            // versorgungsart; a contract with two matching entries still appears once, because
            // FindAll tests each contract once. Each call rebuilds the whole list and may attach
            // empty records, as the overload does.
            return list.FindAll(x => (x).Leistung.Any(y => (y).ArtID == versorgungsart));
        }

        /// <summary>
        /// Reads the client only; partner and children are ignored, unlike GetBuVertraegeNvc.
        /// </summary>
        public List<BT_BuVertrag> GetBuVertaegeKunde()
        {
            List<BT_BestehenderVertrag> bestehendeLebensLeistung = new List<BT_BestehenderVertrag>();
            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

            }
            bestehendeLebensLeistung.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag);
            return bestehendeLebensLeistung.OfType<BT_BuVertrag>().ToList();
        }

        /// <summary>
        /// Applies the same BT_BuVertrag filter as GetBuVertaegeKunde, but over client, partner and
        /// children in that order.
        /// </summary>
        public List<BT_BuVertrag> GetBuVertraegeNvc()
        {
            List<BT_BestehenderVertrag> bestehendeLebensLeistung = new List<BT_BestehenderVertrag>();
            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

            }
            bestehendeLebensLeistung.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag);

            if (EhegatteBzwLebenspartner != null)
            {
                if (AnalysePartnerDatenLebensEhepartner == null)
                {
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendeLebensLeistung.AddRange(AnalysePartnerDatenLebensEhepartner.BestehenderVertrag);
            }

            List<BT_Person> kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
            foreach (BT_Person item in kinder)
            {
                if (item.GetAnalysePartnerDaten() == null)
                {
                    item.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendeLebensLeistung.AddRange(item.GetAnalysePartnerDaten().BestehenderVertrag);

            }

            return bestehendeLebensLeistung.OfType<BT_BuVertrag>().ToList();
        }

        /// <summary>
        /// Keeps BT_PkvVertrag entries whose ArtID is Zusatzversicherung and that carry at least
        /// one Pflegetagegeld tariff entry. Unlike GetZusatzversicherungen, a contract with no
        /// Tarifart entries fails Any and is dropped.
        /// </summary>
        protected List<BT_PkvVertrag> GetAllePflegeVertraege()
        {
            List<BT_PkvVertrag> bestehendePflegeVertraege = new List<BT_PkvVertrag>();

            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }

            // Example: a Zusatzversicherung contract with tariff entries Zahnersatz and
            // Pflegetagegeld is kept; one with Zahnersatz alone is dropped, and so is a contract
            // of another ArtID that carries Pflegetagegeld.
            bestehendePflegeVertraege.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_PkvVertrag>().ToList().FindAll(x => x.ArtID == BT_ST_KVVersicherungart.Zusatzversicherung && x.Tarifart.Any(y => y.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)));
            if (EhegatteBzwLebenspartner != null)
            {

                if (AnalysePartnerDatenLebensEhepartner == null)
                {
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendePflegeVertraege.AddRange(AnalysePartnerDatenLebensEhepartner.BestehenderVertrag.OfType<BT_PkvVertrag>().ToList().FindAll(x => x.ArtID == BT_ST_KVVersicherungart.Zusatzversicherung && x.Tarifart.Any(y => y.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)));
            }
            // Children again come from the client's PartnerID, and the same filter is repeated for
            // each child, after an empty record is attached where data is missing.
            List<BT_Person> kinder = Daten.GetKinderZuPerson(Kunde.PartnerID);
            foreach (BT_Person item in kinder)
            {
                if (item.GetAnalysePartnerDaten() == null)
                {
                    item.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                bestehendePflegeVertraege.AddRange(item.GetAnalysePartnerDaten().BestehenderVertrag.OfType<BT_PkvVertrag>().ToList().FindAll(x => x.ArtID == BT_ST_KVVersicherungart.Zusatzversicherung && x.Tarifart.Any(y => y.ArtID == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)));

            }

            return bestehendePflegeVertraege;
        }
    }
}
