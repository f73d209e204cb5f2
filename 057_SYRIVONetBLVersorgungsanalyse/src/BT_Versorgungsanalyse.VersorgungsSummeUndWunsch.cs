/*
 * Keeps the per-person provision data of an analysis up to date and uses it for a few related
 * tasks. SetVersorgungsSumme creates or updates the gross sum for one Versorgungsart in the
 * person's BT_AnalysePartnerDaten, creating that data if needed. SetNettoVersorgungsSumme then
 * reads that sum, so it must run afterwards, and stores a net value. BelegeWunsch fills default
 * wishes through SetWunsch from the incomes of the customer and partner. The remaining methods run
 * the gap calculation before saving, and map existing contracts to insured persons, labels and
 * later-numbered contracts of the same kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Win32;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// A null argument leaves the matching stored value unchanged, so a caller can update one
        /// of the three gross values without resending the others.
        /// </summary>
        public void SetVersorgungsSumme(BT_Person person, BT_ST_Versorgungsart versorgungsArt, decimal? bruttoWert, decimal? gewichteterBruttoWertHeute, decimal? gewichteterBruttoWertRentenBeginn, BT_ST_Zahlungsweise zahlweise)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "interner Fehler: Versorgungsanalyse.VersorgungsSumme benötigt gültige BiPRO-Person");
            }

            // Only monthly or one-time payment is accepted, and any other Zahlungsweise throws
            // before the person's data is touched.
            if (zahlweise != BT_ST_Zahlungsweise.Monatlich_8 && zahlweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                throw new ArgumentException("interner Fehler in Versorgungsanlayse.SetVersorgungsSumme: nur monatliche oder einmalige Zahlweise erlaubt");
            }

            BT_AnalysePartnerDaten personenDaten = person.GetAnalysePartnerDaten();
            // The partner data is created on demand and attached to the person, so later lookups
            // on the same person find it.
            if (personenDaten == null)
            {
                personenDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(personenDaten);
            }

            BT_VersorgungsSumme vorhandeneVersorgung;
            // The lookup and the add happen under one lock on the list, so two calls running at
            // the same time for one Versorgungsart add only one entry, as long as other writers
            // lock the same list.
            lock (personenDaten.VorhandeneVersorgung)
            {
                vorhandeneVersorgung = personenDaten.GetVersorgungsSumme(versorgungsArt);
                if (vorhandeneVersorgung == null)
                {
                    vorhandeneVersorgung = new BT_VersorgungsSumme();
                    personenDaten.VorhandeneVersorgung.Add(vorhandeneVersorgung);
                }
                else
                {
                    // Without this reset, SetNettoVersorgungsSumme would subtract tax and social
                    // insurance computed for the previous gross value.
                    vorhandeneVersorgung.NettoBerechnungsDaten = null;  // alte, ungültige Berechnung löschen
                }
            }

            vorhandeneVersorgung.ArtID = versorgungsArt;
            vorhandeneVersorgung.Auszahlungsweise = zahlweise;
            // The currency is set to Euro on every call, whatever it was before.
            vorhandeneVersorgung.Waehrung = BT_ST_Waehrungsschluessel.Euro;

            if (bruttoWert.HasValue)
            {
                vorhandeneVersorgung.Wert = bruttoWert;
            }

            if (gewichteterBruttoWertHeute.HasValue)
            {
                vorhandeneVersorgung.GewichteterWertHeute = gewichteterBruttoWertHeute;
            }

            if (gewichteterBruttoWertRentenBeginn.HasValue)
            {
                vorhandeneVersorgung.GewichteterWertRentenBeginn = gewichteterBruttoWertRentenBeginn;
            }
        }
        /// <summary>
        /// The sum for versorgungsArt must already exist, for example from SetVersorgungsSumme, or
        /// this throws. The chosen gross base, minus any stored deductions, is written to one of
        /// three net fields. The result never drops below zero.
        /// </summary>
        public void SetNettoVersorgungsSumme(BT_Person person, BT_ST_Versorgungsart versorgungsArt, BT_GewichteterWert artGewichteterWert)
        {
            if (person == null)
            {
                throw new ArgumentNullException("_person", "interner Fehler: Versorgungsanalyse.SetNettoVersorgungsSumme(..) benötigt gültige BiPRO-Person");
            }

            BT_VersorgungsSumme vorhandeneVersorgungSumme = null;
            BT_AnalysePartnerDaten personenDaten = person.GetAnalysePartnerDaten();
            if (personenDaten != null)
            {
                vorhandeneVersorgungSumme = personenDaten.GetVersorgungsSumme(versorgungsArt);
            }

            if (vorhandeneVersorgungSumme == null)
            {
                throw new NullReferenceException("interner Fehler: Versorgungsanalyse.SetNettoVersorgungsSumme(..) benötigt gültige BiPRO-Versorgungssumme");
            }

            decimal bruttoBasis;
            // The gross base falls back from the weighted value to Wert and then to zero. Example:
            // with GewichteterWertHeute null and Wert 1500, Heute uses 1500.
            switch (artGewichteterWert)
            {
                case BT_GewichteterWert.Heute:
                    bruttoBasis = vorhandeneVersorgungSumme.GewichteterWertHeute ?? vorhandeneVersorgungSumme.Wert ?? decimal.Zero;
                    break;

                case BT_GewichteterWert.Rentenbeginn:
                    bruttoBasis = vorhandeneVersorgungSumme.GewichteterWertRentenBeginn ?? vorhandeneVersorgungSumme.Wert ?? decimal.Zero;
                    break;

                default:
                    bruttoBasis = vorhandeneVersorgungSumme.Wert ?? decimal.Zero;
                    break;
            }

            // Deductions apply only when net calculation data is attached. Example: base 1500,
            // Steuer 200, social insurance 300 gives 1000. With Steuer 900 and social insurance
            // 800 the result is -200, which is stored as 0.
            if (vorhandeneVersorgungSumme.NettoBerechnungsDaten != null)
            {
                bruttoBasis = bruttoBasis - (vorhandeneVersorgungSumme.NettoBerechnungsDaten.Steuer ?? decimal.Zero) - vorhandeneVersorgungSumme.NettoBerechnungsDaten.GesamteSozialVersicherung();
            }

            // The same artGewichteterWert picks the target field, so Heute reads and writes the
            // Heute pair and any other value uses Wert and NettoWert.
            switch (artGewichteterWert)
            {
                case BT_GewichteterWert.Heute:
                    vorhandeneVersorgungSumme.GewichteterNettoWertHeute = Math.Max(decimal.Zero, bruttoBasis);
                    break;

                case BT_GewichteterWert.Rentenbeginn:
                    vorhandeneVersorgungSumme.GewichteterNettoWertRentenBeginn = Math.Max(decimal.Zero, bruttoBasis);
                    break;

                default:
                    vorhandeneVersorgungSumme.NettoWert = Math.Max(decimal.Zero, bruttoBasis);
                    break;
            }
        }
        /// <summary>
        /// Fills default wishes for the customer and, if present, the partner from their incomes.
        /// The order of the blocks matters because the BU wish update reads the entries as they
        /// stand at that point.
        /// </summary>
        public void BelegeWunsch()
        {
            BT_AnalyseDaten analyseDaten = this.AnalyseDaten;
            BT_Person kunde = this.KundeAlsPerson;
            BT_Person ehegatte = this.EhegatteBzwLebenspartner;
            BT_AnalysePartnerDaten nichtBerufsdemKunde = this.AnalysePartnerDatenKunde;

            // Monthly net income is computed once here and reused for the customer's Tod,
            // Todesfallkapital, Scheidung and BU wishes.
            decimal kundenNettoeinkommen = kunde.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);

            // A Kapitalbedarf wish is set only when no Sterbegeld part-analysis capture exists. It
            // is five times the annual gross income, rounded to a whole number. Example: 40000 a
            // year gives 200000. Math.Round with no digits rounds halves to the even neighbour.
            if (analyseDaten != null && analyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Sterbegeld) == null)
            {
                decimal kundenBruttoeinkommen = BT_DMErweiterungen.SummeBruttoeinkommen(kunde, BT_ST_Zahlungsweise.Jaehrlich_1, null);
                SetWunsch(kunde, BT_ST_Versorgungsart.Kapitalbedarf, Math.Round((new decimal(5)) * kundenBruttoeinkommen), BT_ST_Zahlungsweise.Einmalig_6);
            }

            // The capture result is compared with true, so null and false both go to the else
            // branch.
            if (analyseDaten != null && analyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
            {
                // Kunde
                SetWunsch(kunde, BT_ST_Versorgungsart.Tod, kundenNettoeinkommen, BT_ST_Zahlungsweise.Monatlich_8);
                SetWunsch(kunde, BT_ST_Versorgungsart.Todesfallkapital, kundenNettoeinkommen, BT_ST_Zahlungsweise.Monatlich_8);
                // Bestattungskosten is set to a fixed amount, independent of income.
                SetWunsch(kunde, BT_ST_Versorgungsart.Bestattungskosten, new decimal(3252), BT_ST_Zahlungsweise.Monatlich_8);
                // The stored percentage is turned into a fraction. Example: 60 becomes 0.6, and
                // with a net income of 2000 the Scheidung wish is 1200.00, rounded to two
                // decimals.
                decimal kundenTodWunschprozentsatz = this.GetTodWunschProzentsatz(kunde) / (new decimal(100));
                SetWunsch(kunde, BT_ST_Versorgungsart.Scheidung, Math.Round(kundenNettoeinkommen * kundenTodWunschprozentsatz, 2), BT_ST_Zahlungsweise.Monatlich_8);

                // The partner's wishes use the same values computed from the partner's own monthly
                // net income.
                if (ehegatte != null)
                {
                    decimal ehegattenNettoeinkommen = ehegatte.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);
                    SetWunsch(ehegatte, BT_ST_Versorgungsart.Tod, ehegattenNettoeinkommen, BT_ST_Zahlungsweise.Monatlich_8);
                    SetWunsch(ehegatte, BT_ST_Versorgungsart.Todesfallkapital, ehegattenNettoeinkommen, BT_ST_Zahlungsweise.Monatlich_8);
                    SetWunsch(ehegatte, BT_ST_Versorgungsart.Bestattungskosten, new decimal(3252), BT_ST_Zahlungsweise.Monatlich_8);
                    decimal ehegatteTodWunschprozentsatz = this.GetTodWunschProzentsatz(ehegatte) / (new decimal(100));
                    SetWunsch(ehegatte, BT_ST_Versorgungsart.Scheidung, Math.Round(ehegattenNettoeinkommen * ehegatteTodWunschprozentsatz, 2), BT_ST_Zahlungsweise.Monatlich_8);
                }
            }
            else if (nichtBerufsdemKunde != null)
            {
                if (nichtBerufsdemKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.Hausfrau || nichtBerufsdemKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.Schueler)
                {
                    BT_VersorgungsSumme gewuenschteTodfallAbsicherung = nichtBerufsdemKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Todesfallkapital) as BT_VersorgungsSumme;
                    BT_VersorgungsSumme gewuenschteSterbeGeldAbsicherung = nichtBerufsdemKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Sterbegeld) as BT_VersorgungsSumme;

                    // Sterbegeld is adjusted only when the Todesfallkapital wish has a net value
                    // above zero. A missing or zero NettoWert leaves any Sterbegeld wish as it is.
                    if (gewuenschteTodfallAbsicherung != null && (gewuenschteTodfallAbsicherung.NettoWert ?? decimal.Zero) > decimal.Zero)
                    {
                        // Todesfallkapital auf das Sterbegeld synchronisieren, wenn eines da ist
                        if (gewuenschteSterbeGeldAbsicherung == null)
                        {
                            // A missing Sterbegeld wish is created as a clone of the
                            // Todesfallkapital wish with its ArtID changed, so it also carries the
                            // other values of the clone source. An existing one receives only the
                            // net value.
                            gewuenschteSterbeGeldAbsicherung = gewuenschteTodfallAbsicherung.Clone() as BT_VersorgungsSumme;
                            gewuenschteSterbeGeldAbsicherung.ArtID = BT_ST_Versorgungsart.Sterbegeld;
                            nichtBerufsdemKunde.GewuenschteVersorgung.Add(gewuenschteSterbeGeldAbsicherung);
                        }
                        else
                        {
                            gewuenschteSterbeGeldAbsicherung.NettoWert = gewuenschteTodfallAbsicherung.NettoWert.Value;
                        }
                    }
                }
                else
                {
                    // alle Sterbegeldwünsche löschen
                    nichtBerufsdemKunde.GewuenschteVersorgung.RemoveAll(vers => vers.ArtID == BT_ST_Versorgungsart.Sterbegeld);
                }
            }

            // The BU wish is refreshed only when a BU entry already exists. No new entry is
            // created here.
            if (analyseDaten != null && analyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
            {
                BT_GewuenschterVersorgungsbaustein gewuenschteBuRente = null;
                if (nichtBerufsdemKunde != null)
                {
                    gewuenschteBuRente = nichtBerufsdemKunde.GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                }

                if (gewuenschteBuRente != null)
                {
                    // Entries marked Naeherung keep their entered value, and all others are
                    // overwritten with the current monthly net income.
                    if (gewuenschteBuRente.VorgabeArt != BT_ST_NaeherungErfassung.Naeherung)
                    {
                        gewuenschteBuRente.Wert = kundenNettoeinkommen;
                    }
                }

                // The partner's monthly net income is computed again here because the earlier
                // variable exists only inside the first block.
                if (ehegatte != null)
                {
                    decimal ehegattenNettoeinkommen = ehegatte.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8);
                    BT_AnalysePartnerDaten ehegattenPartnerdaten = ehegatte.GetAnalysePartnerDaten();

                    BT_GewuenschterVersorgungsbaustein ehegatteVersorgung = null;
                    if (ehegattenPartnerdaten != null)
                    {
                        ehegatteVersorgung = ehegattenPartnerdaten.GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                    }

                    if (ehegatteVersorgung != null)
                    {
                        if (ehegatteVersorgung.VorgabeArt != BT_ST_NaeherungErfassung.Naeherung)
                        {
                            ehegatteVersorgung.Wert = ehegattenNettoeinkommen;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// One wish entry is kept per Versorgungsart. Repeated calls update that entry instead of
        /// adding a second one.
        /// </summary>
        public void SetWunsch(BT_Person person, BT_ST_Versorgungsart versorgungsArt, decimal wunsch, BT_ST_Zahlungsweise zahlweise)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "interner Fehler: SetWunsch benötigt gültige BiPRO-Person");
            }

            BT_AnalysePartnerDaten personenDaten = person.GetAnalysePartnerDaten();
            // As in SetVersorgungsSumme, missing partner data is created and attached before the
            // wish list is used.
            if (personenDaten == null)
            {
                personenDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(personenDaten);
            }

            BT_Versorgungsbaustein gewuenschterVersorgungsbaustein = personenDaten.GetGewuenschteVersorgung(versorgungsArt);
            if (gewuenschterVersorgungsbaustein == null)
            {
                // New entries are created as BT_GewuenschterVersorgungsbaustein, so the Naeherung
                // test below can apply to them on later calls.
                gewuenschterVersorgungsbaustein = new BT_GewuenschterVersorgungsbaustein { ArtID = versorgungsArt };
                personenDaten.GewuenschteVersorgung.Add(gewuenschterVersorgungsbaustein);
            }

            gewuenschterVersorgungsbaustein.Auszahlungsweise = zahlweise;
            gewuenschterVersorgungsbaustein.Waehrung = BT_ST_Waehrungsschluessel.Euro;

            // When the entry is that derived type and marked Naeherung, the value is written
            // through the derived type. Otherwise it is written through the base type.
            BT_GewuenschterVersorgungsbaustein speziellerWunsch = gewuenschterVersorgungsbaustein as BT_GewuenschterVersorgungsbaustein;
            if (speziellerWunsch != null && speziellerWunsch.VorgabeArt == BT_ST_NaeherungErfassung.Naeherung)
            {
                speziellerWunsch.Wert = wunsch;
            }
            else
            {
                gewuenschterVersorgungsbaustein.Wert = wunsch;
            }
        }
        /// <summary>
        /// The finally block saves the analysis even if the gap calculation throws. The exception
        /// then still reaches the caller after saving.
        /// </summary>
        public void SpeichernMitErgebnis(Stream stream)
        {
            try
            {
                VersorgungsLueckenBerechnungAnalyse(null);
            }
            finally
            {
                this.Analyse.Speichern(stream);
            }
        }

        /// <summary>
        /// Searches the customer's contracts, then the partner's, then those of each of the
        /// customer's children, and returns the first person whose list holds the contract when
        /// compared with ==. Returns null if no one holds it.
        /// </summary>
        public BT_Person GetVersichertePersonVersicherungscheck(BT_BestehenderVertrag vertrag)
        {
            BT_AnalysePartnerDaten kundenPartnerdaten = this.AnalysePartnerDatenKunde;
            if (kundenPartnerdaten != null && kundenPartnerdaten.BestehenderVertrag.Any(v => v == vertrag))
            {
                return this.KundeAlsPerson;
            }

            BT_AnalysePartnerDaten ehePartnerPartnerdaten = this.AnalysePartnerDatenLebensEhepartner;
            if (ehePartnerPartnerdaten != null && ehePartnerPartnerdaten.BestehenderVertrag.Any(v => v == vertrag))
            {
                return this.EhegatteBzwLebenspartner;
            }

            foreach (BT_Person kind in this.Daten.GetKinderZuPerson(this.Kunde.PartnerID))
            {
                BT_AnalysePartnerDaten kindPartnerdaten = kind.GetAnalysePartnerDaten();
                if (kindPartnerdaten != null && kindPartnerdaten.BestehenderVertrag.Any(v => v == vertrag))
                {
                    return kind;
                }
            }

            return null;
        }
        /// <summary>
        /// Maps a person to "Kunde", "Partner" or "Kind" plus a zero-based index in the order
        /// GetKinderZuPerson yields the children. Example: the third child gives "Kind2". Returns
        /// null for anyone else.
        /// </summary>
        protected string GetVersichertePersonVersicherungscheck(BT_Person person)
        {
            if (person == this.KundeAlsPerson)
            {
                return "Kunde";
            }
            // The null check keeps a null person from matching a missing partner and being
            // labelled "Partner".
            if (this.EhegatteBzwLebenspartner != null && person == this.EhegatteBzwLebenspartner)
            {
                return "Partner";
            }

            IEnumerable<BT_Person> kinder = this.Daten.GetKinderZuPerson(this.Kunde.PartnerID);
            int kindTextindex = 0;
            foreach (BT_Person kind in kinder)
            {
                if (person == kind)
                {
                    return "Kind" + kindTextindex;
                }
                kindTextindex++;
            }

            return null;
        }

        /// <summary>
        /// Returns the contracts of the same kind whose NummerImVersicherungscheck is higher than
        /// that of the given contract. Example: number 3 with others numbered 2, 4 and 5 returns 4
        /// and 5.
        /// </summary>
        public List<BT_BestehenderVertrag> GetZuAenderndeVertraege(BT_BestehenderVertrag bestehenderVertrag, bool istAnalyse)
        {
            List<BT_BestehenderVertrag> returnValue = new List<BT_BestehenderVertrag>();
		    // The comparisons below use int?, so a null number on either side makes them false. A
		    // contract without a number therefore yields an empty list.
		    int? nummer = bestehenderVertrag.NummerImVersicherungscheck;

            // The first matching type test decides which list is searched. A contract matching
            // none of these types gives an empty list.
            if (bestehenderVertrag is BT_UnfallVertrag)
            {
                IEnumerable<BT_UnfallVertrag> zuAendern = this.GetUnfallvertraege().Where(x => x.NummerImVersicherungscheck > nummer);
                returnValue.AddRange(zuAendern);
            }
            else if (bestehenderVertrag is BT_BuVertrag)
            {
                IEnumerable<BT_BuVertrag> bVertraege = this.GetBuVertraegeNvc();
			
                returnValue.AddRange(bVertraege.Where(x => x.NummerImVersicherungscheck > nummer));
            }
            else if (bestehenderVertrag is BT_RisikoVertrag)
            {
                IEnumerable<BT_RisikoVertrag> risikoVertraege = this.GetAlleRisikovertraege();
			
                returnValue.AddRange(risikoVertraege.Where(x => x.NummerImVersicherungscheck > nummer));
            }
            else if (bestehenderVertrag is BT_LebenVertrag)
            {
                IEnumerable<BT_LebenVertrag> lebenVertraege = this.GetVertraege();
			
                returnValue.AddRange(lebenVertraege.Where(x => x.NummerImVersicherungscheck > nummer));
            }
            else if (bestehenderVertrag is BT_KapitalVertrag)
            {
                IEnumerable<BT_KapitalVertrag> zuAendern = this.GetAlleKapitalVertraege().Where(x => x.NummerImVersicherungscheck > nummer);
                returnValue.AddRange(zuAendern);
            }
            return returnValue;
        }
    }
}
