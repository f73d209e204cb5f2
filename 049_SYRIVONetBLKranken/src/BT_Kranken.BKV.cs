/*
 * Calculates the company health insurance (BKV) quote for a list of insured persons.
 * BerechneMitPersonenListe gives each person their own copy of a template product's tariffs and
 * works out an age-based SG2A surcharge from the group's average premium. That surcharge is
 * written as a condition onto every SG2A tariff before BerechneBkv runs. The flag
 * ZuschlagSg2ARechnen limits the surcharge to one calculation per list run. CalcAgAnteil and
 * CalcAgAnteil4Alter split a person's premium into a total and an employer share, per financing
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region BKV

        private void BerechneMitPersonenListe()
        {
            // Re-arms the one-time surcharge calculation and clears the previous result, so
            // BkvErmittlungAlterszuschlagSG2A computes it fresh for this person list.
            ZuschlagSg2ARechnen = true;

            Sg2AZuschlagEuro = 0.0m;
            Sg2AZuschlagProzent = 0.0m;

            List<BT_Person> personsWithKranken = Verkaufsproduktlist.GetBkvVersichertePersonen(PartnerListe, TAA);

            BT_KrankenProdukt produkt = HoleEinKrankenProdukt();

            foreach (var person in personsWithKranken)
            {
                if (!PartnerListe.Contains(person))
                    PartnerListe.Add(person);

                var krankenProdukt = person.HoleKrankenProdukt(TAA);

                if (krankenProdukt == null)
                {
                    ErzeugeKrankenProduktFuerPerson(person);
                    krankenProdukt = person.HoleKrankenProdukt(TAA);

                    // Clones each tariff of the template product, so every new person gets
                    // separate tariff objects rather than references to the template's ones.
                    foreach (var cloned in produkt.Elementarprodukt.Select(element => element.Clone() as BT_Tarif))
                        krankenProdukt.Elementarprodukt.Add(cloned);
                }
            }

            {
                // Droppe BKV-ZKDummy-Kranken-Produkt
                var vkpDummy = Verkaufsproduktlist.SelectMany(vkp => vkp.Produkt.OfType<BT_KrankenProdukt>())
                                                  .Count(kp => kp.VersichertePersonenGruppe != null);
                // The count covers the health products of all sales products, but the removal only
                // takes index 0 of the first sales product's list, once per counted product.
                for (var j = 0; j < vkpDummy; j++)
                    Verkaufsproduktlist[0].Produkt.RemoveAt(0);
            }

            SetVertragsstatusAllerTarife("Gruppe_1");

            // Runs before BerechneBkv, so the SG2A tariffs already carry the surcharge condition
            // when the calculation starts.
            BkvErmittlungAlterszuschlagSG2A();
            BerechneBkv(false, false);
        }

        protected void CalcAgAnteil4Alter(Int32 alter, out Decimal gesamt, out Decimal agAnteil)
        {
            var person = GetDummyPersonFuerAlter(alter);
            if (person == null)
            {
                gesamt = 0.0m;
                agAnteil = 0.0m;
                return;
            }
            // The dummy person is only in PartnerListe for this one calculation; the finally block
            // takes it out again, even when the calculation throws.
            PartnerListe.Add(person);
            try
            {
                var produkt = HoleEinKrankenProduktMitVersichertePersonenGruppe(alter);
                SetVersichertePerson2Produkt(person, produkt);

                CalcAgAnteil(person, out gesamt, out agAnteil);
            }
            finally
            {
                PartnerListe.Remove(person);
            }
        }

        protected void CalcAgAnteil(BT_Person person, out Decimal gesamt, out Decimal agAnteil)
        {
            gesamt = 0.0m;
            agAnteil = 0.0m;

            var krankenProdukt = person.HoleKrankenProdukt(TAA);
            if (krankenProdukt == null)
                return;

            // A missing payment mode falls back to yearly. Tariffs whose FinanzierungID matches no
            // financing entry are not counted in either sum.
            var zahlungsweise = krankenProdukt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Jaehrlich_1;
            foreach (var finanzierung in TAA.Finanzierung)
            {
                var brutto = krankenProdukt.Elementarprodukt.Cast<BT_Tarif>().Where(tarif => finanzierung.FinanzierungID == tarif.FinanzierungID).Sum(tarif => tarif.Get_BruttobeitragGemaessZahlweise());
                var agAnteil2 = BetrieblicheErweiterungen.GetAgAnteil(brutto, finanzierung.FinanzierungID, zahlungsweise, TAA);

                gesamt += brutto;
                agAnteil += agAnteil2;
            }
        }

        private void GesamtBeitrag2Bipro()
        {
            foreach (var vkp in Verkaufsproduktlist)
            {
                var gesamt = vkp.GetBruttobeitragGemaessZahlweise(TAA);
                var zahlweise = vkp.GewuenschteZahlungsweise;

                // Only premium entries in the desired payment mode get the total; entries in other
                // payment modes keep their old amount.
                foreach (var beitrag in vkp.Beitrag.Where(b => b.Zahlungsweise == zahlweise))
                    beitrag.Betrag = gesamt;
            }
        }

        public void BkvErmittlungAlterszuschlagSG2A()
        {
            var gesamt = 0.0m;
            var anzahlDerVersicherten = 0;
            var anzahl = new Dictionary<int, int>();
            var personDieseAltersKategorie = new Dictionary<int, decimal>();

            BT_KrankenProdukt produkt = HoleEinKrankenProdukt();

            if (produkt == null)
                return;

            BT_Tarif sg = produkt.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);

            if (sg == null)
                return;

            // On a later call the stored percentage is applied again without recalculating; the
            // first call clears the flag.
            if (!ZuschlagSg2ARechnen)
            {
                SetzeSg2ACondition();
                return;
            }
            ZuschlagSg2ARechnen = false;

            var beginn = sg.Beginn_DateTime;
            BT_BTRG.Rabatt rabatt = ErmittleRabatt(sg);
            var beitraege = GetBeitraege();

            foreach (var kranker in Verkaufsproduktlist.GetBkvVersichertePersonen(PartnerListe, TAA))
            {
                var alter = BerechneAlter(kranker.Geburtsdatum_DateTime, beginn, sg.TarifID);

                if (anzahl.ContainsKey(alter))
                    anzahl[alter]++;
                else
                    anzahl[alter] = 1;

                // Any gender other than female is priced as male.
                var geb = kranker.Geschlecht != BT_ST_Geschlecht.Weiblich_2 ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2;

                // Premiums are cached by age only, so the gender of the first person of a given
                // age sets the premium for everyone of that age.
                if (!personDieseAltersKategorie.ContainsKey(alter))
                {
                    var beitrag = Convert.ToDecimal(
                       beitraege.Beitrag(sg.TarifID, (int)geb, alter, rabatt, false, sg.Beginn_DateTime)
                           );

                    personDieseAltersKategorie[alter] = beitrag;
                }

                gesamt = gesamt + personDieseAltersKategorie[alter];
                anzahlDerVersicherten++;
            }

            // The reference premium is looked up with gender 0 and age 0.
            var normaltarif = Convert.ToDecimal(beitraege.Beitrag(sg.TarifID, 0, 0, rabatt, false, sg.Beginn_DateTime));

            if (gesamt == 0.0m)
                return;

            // Example: a total of 2000 over 4 persons gives an average of 500.00; 500.00 / 84 =
            // 5.95. With a reference premium of 5.00, delta = round(5.95 / 5.00 - 1, 4) * 100 =
            // 19.00.
            var gesamtMitZuschlag = Math.Round(Math.Round(gesamt / anzahlDerVersicherten, 2) / 84.0m, 2);

            var delta = Math.Round(gesamtMitZuschlag / normaltarif - 1.0m, 4) * 100;

            // The percentage is stored before the exception is thrown, so callers can still read
            // the deviation that was rejected.
            if (delta > 50.0m)
            {
                Sg2AZuschlagProzent = delta;
                throw new NotSupportedException("Diese Konstellation ist nicht versicherbar!");
            }

            var grenzen = new Dictionary<decimal, decimal>
                              {
                                  {10.0m, 0.0m},
                                  {15.0m, 15.0m},
                                  {20.0m, 20.0m},
                                  {25.0m, 25.0m},
                                  {30.0m, 30.0m},
                                  {35.0m, 35.0m},
                                  {40.0m, 40.0m},
                                  {45.0m, 45.0m},
                                  {50.0m, 50.0m},
                              };
            // Takes the first band found whose key is greater than delta. For example, delta 19.00
            // gives 20%, and any delta below 10 gives 0%.
            Sg2AZuschlagProzent = grenzen.FirstOrDefault(z => delta < z.Key).Value;
            // Example: a reference premium of 5.00 at 20% gives 1.00 euro.
            Sg2AZuschlagEuro = Math.Round(normaltarif * Sg2AZuschlagProzent * 0.01m, 2);

            SetzeSg2ACondition();
        }

        private void SetzeSg2ACondition()
        {
            foreach (var vkp in Verkaufsproduktlist)
                foreach (var kp in vkp.Produkt.OfType<BT_KrankenProdukt>())
                {
                    BT_Tarif sg = kp.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);
                    
                    // Replaces the SG2A tariff's whole condition list with this single statutory
                    // surcharge. PadLeft builds the format "00", so 15 becomes the reason code
                    // "Z15" and 0 becomes "Z00".
                    var conditionList = new BT_List<BT_Kondition> 
                        {   
                            new BT_Kondition 
                            { 
                                KategorieID = BT_EnumKategorieIDBasis.Zuschlag, 
                                ArtID = BT_EnumKonditionBasis.GesetzlicherZuAbschlag, 
                                Grund = "Z" + Sg2AZuschlagProzent.ToString("".PadLeft(2, '0')),
                                Werteinheit = BT_ST_Werteinheit.Prozent_10,
                                Wert = Sg2AZuschlagProzent
                            }
                        };

                    sg.Kondition = conditionList;
                }
        }

        #endregion BKV

        public IEnumerable<IBT_Meldung> RechneAngebotOhneDruck()
        {
            // Both flags are passed as false; the method name marks this entry point as a quote
            // calculation without printing.
            return Berechne(false, false);
        }
    }
}
