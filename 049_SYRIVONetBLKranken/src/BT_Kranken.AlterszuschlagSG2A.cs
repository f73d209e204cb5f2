/*
 * Both methods attach a statutory surcharge condition (category Zuschlag, type
 * GesetzlicherZuAbschlag) to health tariffs. ErmittlungAlterszuschlagSG2A either hands the BKV
 * case to BkvErmittlungAlterszuschlagSG2A or averages the 04 contribution percentage of the
 * persons' SG2A tariffs. It then scales that average against a reference amount, snaps the result
 * to a 5-point band and writes the band onto each SG2A tariff. After that it prunes the
 * contribution lists and calls GenTarifBrutto and SumBeitraege in that order. gesetzlZuschlag
 * walks Verkaufsproduktlist instead and, for each surcharge-liable tariff of a full-cover or
 * Beihilfe product, adds a monthly euro condition worth 10 percent of a base taken from the tariff
 * or from the BT_BTRG rate source. The first method reads and then clears the 04 Prozentsatz, so
 * it depends on those values being present when it starts.
 */
namespace SYRIVO.Net.BL.Kranken
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using Datentypen = DM.Bipro.Datentypen;

    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Methode zur Ermittlung der Zuschläge für den Alterszuschlag
        /// </summary>
        public void ErmittlungAlterszuschlagSG2A()
        {
            // schritt is subtracted from the ratio computed below, so a ratio of 1.30 becomes 0.30
            // before it is turned into a percentage.
            int schritt = 1;

            //BKV
            if (TAA.IstBKv())
            {
                // The BKV variant handles that case on its own; none of the averaging, banding or
                // pruning below runs for it.
                BkvErmittlungAlterszuschlagSG2A();
                return;
            }

            // Counts every person with a health product, including those without an SG2A tariff,
            // so such persons still enlarge the divisor of the average.
            int cntVersicherte = 0;

            decimal? tarifBeitrag = 0.0m;
            // Reference amount used as the divisor of the ratio; it is only taken while still
            // below 0.01, so the first SG2A 04 Betrag of at least 0.01 wins and later persons do
            // not overwrite it.
            decimal? intBeitrag_Rabatt = 0.0m;

            // Liste der Pauschalzuschläge: GZZ
            // 0 %
            // 15 %
            // 20 %
            // 25 %
            // 30 %
            // 35 %
            // 40 %
            // 45 %
            // 50 %

            decimal intVarZuschlag = 0;
            // Band code that becomes the Grund of the new condition, from Z00 to Z50.
            string intABCZuschlag = string.Empty;

            foreach (var _person in PartnerListe.OfType<BT_Person>()) // SG 1 Und SG 4
            {
                BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(_person);
                if (krankenProdukt != null)
                {
                    var tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);

                    // SG2 Zuschlag für Alterszuschlag berechnen, schon bekannt = "SG2A"
                    // der einzelbeträge, ohne AW
                    if (tarif != null && tarif.Beitrag != null && tarif.Beitrag.Count > 0)
                    {
                        // Adds the Prozentsatz of the first 04 contribution, or 0 when the tariff
                        // has none.
                        tarifBeitrag += tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04) != null
                                            ? tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Prozentsatz
                                            : 0.0m;
                        if (intBeitrag_Rabatt < 0.01m)
                            intBeitrag_Rabatt = tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04) != null
                                                    ? tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Betrag
                                                    : 0.0m;
                    }
                    //einduetige Versicherte ermitteln
                    cntVersicherte++;
                }
            }

            // With nothing to average the method returns here, skipping the pruning,
            // GenTarifBrutto and SumBeitraege; a nonzero sum means some person was counted, so the
            // division below never divides by zero.
            if (tarifBeitrag == 0.0m) { return; }

            // Example: percentages 50.40 and 58.80 on two persons give 109.20 / 2 = 54.60.
            tarifBeitrag = tarifBeitrag / cntVersicherte;

            // auf 2 Stellen runden
            tarifBeitrag = Math.Round(Convert.ToDecimal(tarifBeitrag), 2);

            intVarZuschlag = 0.0m;

            if (tarifBeitrag > 0)
            {
                // Continuing the example, 54.60 / 8.4 rounds to 6.50.
                tarifBeitrag = tarifBeitrag / 8.4m;

                // Without a positive reference amount intVarZuschlag stays 0 and resolves to Z00;
                // with an amount of 5.00 the example gives 6.50 / 5.00 − 1 = 0.30, rounded to four
                // places and scaled to 30.00.
                tarifBeitrag = Math.Round(Convert.ToDecimal(tarifBeitrag), 2);


                // Behandlung von Rabatt
                // wird in Schritt 1 Abgefragt

                if (intBeitrag_Rabatt > 0)
                {
                    // auf 4 Stellen runden
                    intVarZuschlag = Math.Round(Convert.ToDecimal((tarifBeitrag / intBeitrag_Rabatt) - schritt), 4) * 100;
                }

                // Schritt 1
                // Zuschlag unter 10%
                if (intVarZuschlag < 0 || (intVarZuschlag >= 0 && intVarZuschlag < 10))
                {
                    // Any value below 10, including a negative one from a ratio below 1, means no
                    // surcharge.
                    intVarZuschlag = 0.0m;
                    intABCZuschlag = "Z00";
                    //Zuschlag ist 0
                }
                else if (intVarZuschlag >= 10 && intVarZuschlag < 15)
                {
                    // From 10 upward each band raises the value to its upper limit, so 10.00
                    // becomes 15.
                    intVarZuschlag = 15m;
                    intABCZuschlag = "Z15";
                }
                else if (intVarZuschlag >= 15 && intVarZuschlag < 20)
                {
                    intVarZuschlag = 20m;
                    intABCZuschlag = "Z20";
                }
                else if (intVarZuschlag >= 20 && intVarZuschlag < 25)
                {
                    intVarZuschlag = 25m;
                    intABCZuschlag = "Z25";
                }
                else if (intVarZuschlag >= 25 && intVarZuschlag < 30)
                {
                    intVarZuschlag = 30m;
                    intABCZuschlag = "Z30";
                }
                else if (intVarZuschlag >= 30 && intVarZuschlag < 35)
                {
                    // The worked value 30.00 lands here and becomes 35 with code Z35.
                    intVarZuschlag = 35m;
                    intABCZuschlag = "Z35";
                }
                else if (intVarZuschlag >= 35 && intVarZuschlag < 40)
                {
                    intVarZuschlag = 40m;
                    intABCZuschlag = "Z40";
                }
                else if (intVarZuschlag >= 40 && intVarZuschlag < 45)
                {
                    intVarZuschlag = 45;
                    intABCZuschlag = "Z45";
                }
                else if (intVarZuschlag >= 45 && intVarZuschlag < 50)
                {
                    // Highest band; 50 or more reaches the else branch and throws
                    // NotSupportedException before any tariff is modified.
                    intVarZuschlag = 50m;
                    intABCZuschlag = "Z50";
                }
                else
                    throw new NotSupportedException("Diese Konstellation ist nicht versicherbar!");

                // Zunächst Zuschlag in SG2 speichern
                // hier alle Personen mit SG2 updaten

                // hier Person bekommen die SG2 haben, mit "SG2A"
                foreach (var person in PartnerListe.OfType<BT_Person>())
                {
                    if (person != null)
                    {
                        BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(person);
                        if (krankenProdukt != null)
                        {
                            //Abschnitt Zuschläge
                            var tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);

                            if (tarif != null && tarif.Beitrag != null && tarif.Beitrag.Count > 0 && tarif.Beitrag.Any(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04))
                            {
                                // Only SG2A tariffs that contain a 04 contribution are updated
                                // here; others are skipped. After this the
                                // percentage is cleared, which means this method cannot be
                                // repeated on the same data.
                                tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Prozentsatz = null; //Prozentsatz nach der Berechnung null
                                // The condition list is replaced rather than appended, so
                                // conditions the SG2A tariff carried before are dropped; in the
                                // example a Betrag of 5.00 at 35 percent gives a Wert of 1.75.
                                tarif.Kondition = new BT_List<BT_Kondition>()
                                {
                                    new BT_Kondition()
                                    {
                                        KategorieID = Datentypen.BT_EnumKategorieIDBasis.Zuschlag,
                                        ArtID = Datentypen.BT_EnumKonditionBasis.GesetzlicherZuAbschlag,
                                        Grund = intABCZuschlag,
                                        Wert = Math.Round(Convert.ToDecimal(tarif.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Betrag * (intVarZuschlag / 100)), 2)
                                    }
                                };
                            }
                        }
                    }
                }
            }

            // Pruning also runs when the averaged value was not positive and no band was written,
            // and it covers every health product of every sales product, not only SG2A tariffs.
            foreach (var verkaufsprodukt in TAA.Verkaufsprodukt)
            {
                foreach (var krankenProdukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // Product-level 01 totals are removed here.
                    krankenProdukt.Beitrag.RemoveAll(beitrag => beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                    foreach (var tarif in krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        // Each tariff keeps only its 04 entries, so GenTarifBrutto and
                        // SumBeitraege start from these alone.
                        tarif.Beitrag.RemoveAll(beitrag => beitrag.ArtID != Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04);
                    }
                }
            }


            //Zuschlag in Brutto-Beitrag mit einpflegen
            GenTarifBrutto();
        
            // Summiere Beiträge
            SumBeitraege();

            return;


        }


        /// <summary>
        /// For each liable tariff appends a surcharge of 10 percent of a base; _beitraege is
        /// queried only for tariffs 77 and 79.
        /// </summary>
        protected void gesetzlZuschlag(BT_BTRG _beitraege)
        {
            foreach (BT_Verkaufsprodukt currVPR in Verkaufsproduktlist)
            {
                foreach (BT_Produkt currProd in currVPR.Produkt)
                {
                    BT_KrankenProdukt kp = currProd as BT_KrankenProdukt;
                    if (kp == null)
                    {
                        continue;
                    }

                    // Only full-cover or Beihilfe products qualify.
                    if (!IstVollversicherung(kp) && !IstBeihilfe(kp))
                    {
                        continue;
                    }

                    // A single Beihilfeanwaerter tariff excludes the whole product, not just that
                    // tariff.
                    if (kp.Elementarprodukt.FirstOrDefault(x => x is BT_Tarif && IstBeihilfeanwaertertarif(((BT_Tarif)x).TarifID)) != null)
                        continue;

                    int currAge = 0;

                    //Tarifalter (Eintrittsalter im Geschäftsvorgang) ermitteln
                    BT_Person p = HolePartner(kp.VersichertePerson[0].PartnerID) as BT_Person;
                    // The person comes from the first insured person's PartnerID, while the age is
                    // computed per tariff from its begin date, so tariffs with different begin
                    // dates can yield different ages.
                    foreach (BT_Tarif currTariff in kp.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        currAge = BerechneAlter(p.Geburtsdatum_DateTime, currTariff.Beginn_DateTime, currTariff.TarifID);

                        //Zuschlagspflichtigen Alterstarif feststellen (Tarif des Produktes)
                        if (!IstZuschlagspflichtig(currTariff.TarifID, currAge))
                            continue;

                        // Only tariffs whose AnwartschaftID is null or KeineAnwartschaft_0 get the
                        // surcharge.
                        if (!(currTariff.AnwartschaftID == null || currTariff.AnwartschaftID == Datentypen.BT_ST_Anwartschaft.KeineAnwartschaft_0))
                            continue;

                        BT_Kondition zuschlag = new BT_Kondition();
                        zuschlag.KategorieID = Datentypen.BT_EnumKategorieIDBasis.Zuschlag;
                        zuschlag.ArtID = Datentypen.BT_EnumKonditionBasis.GesetzlicherZuAbschlag;

                        // Both default to 0 and fall back to 0 when the matching condition's Wert
                        // is null; only the first matching condition is used.
                        decimal? abschlag = 0.00m;
                        decimal? risikozuAbschlag = 0.00m;
                        //Bei Senioren- und Standardtarif gibt es keine gesonderte Berechnung, hier ist der gesamte Beitrag zu berücksichtigen
                        if (currTariff.Kondition.Any(_kon =>
                                                     _kon.ArtID == Datentypen.BT_EnumKonditionBasis.Beitragsvorteil
                                                     && _kon.KategorieID == Datentypen.BT_EnumKategorieIDBasis.Abschlag))
                            abschlag = currTariff.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == Datentypen.BT_EnumKonditionBasis.Beitragsvorteil && _kondition.KategorieID == Datentypen.BT_EnumKategorieIDBasis.Abschlag).Wert ?? 0m;
                        // The risk condition counts only when its unit is Prozent_10.
                        if (currTariff.Kondition.Any(_kon => _kon.ArtID == Datentypen.BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == Datentypen.BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == Datentypen.BT_ST_Werteinheit.Prozent_10))
                            risikozuAbschlag = currTariff.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == Datentypen.BT_EnumKonditionBasis.RisikoZuAbschlag && _kondition.KategorieID == Datentypen.BT_EnumKategorieIDBasis.Zuschlag && _kondition.Werteinheit == Datentypen.BT_ST_Werteinheit.Prozent_10).Wert ?? 0m;

                        // Tariffs 77 and 79 take their base from the rate source; the others use
                        // Tarifbeitrag() minus the discount, where 250.25 gives 25.025, rounded
                        // away from zero to 25.03 instead of the banker's 25.02, and a null
                        // difference gives 0.
                        if (currTariff.TarifID == BT_Tarif.KV_TARIFE._77.ToString() ||
                            currTariff.TarifID == BT_Tarif.KV_TARIFE._79.ToString())
                        {
                            /*AZ * ((Brutto mit KEINEM AZ - Abschlag) * Plusfaktor * RisikoZ) 
                             */

                            int mitZuschuss = p.Geschlecht.Value == Datentypen.BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;
                            BT_BTRG.Rabatt istR05Tarif = currTariff.Berechnungsgrundlage == Datentypen.BT_ST_Berechnungsgrundlage.R05
                                                         ? BT_BTRG.Rabatt.Einzel :
                                                               currTariff.Berechnungsgrundlage == Datentypen.BT_ST_Berechnungsgrundlage.No_R99 ? BT_BTRG.Rabatt.Einzel : BT_BTRG.Rabatt.Einzel;

                            // The base uses the "GrundBeitragPlus" entry, with mitZuschuss 0 for
                            // male persons and 1 otherwise.
                            decimal bruttoBeitrag = Convert.ToDecimal(_beitraege.Beitrag(currTariff.TarifID, mitZuschuss, currAge, istR05Tarif, true, null, "GrundBeitragPlus"));
                            // If the base is not positive, Wert is left as a new BT_Kondition has
                            // it and the condition is still added below.
                            if (bruttoBeitrag > 0)
                            {
                                // Hole Plusfaktor und RisikoZuAbschlag
                                decimal plusFaktor = Convert.ToDecimal(_beitraege.Beitrag(currTariff.TarifID, mitZuschuss, currAge, istR05Tarif, true, null, "Plusfaktor"));

                                // Example: base 300, discount 20, plus factor 0.5 and risk 20 give
                                // 280 × (1 + 0.5 × 1.2) = 448.
                                decimal pseudoBumRabatt = (bruttoBeitrag - abschlag.Value) * (1m + (plusFaktor * (1m + (risikozuAbschlag.Value / 100m))));

                                // Ten percent of 448, rounded away from zero, gives 44.80.
                                zuschlag.Wert = Math.Round(pseudoBumRabatt * .1m, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                            zuschlag.Wert = Math.Round(((currTariff.Tarifbeitrag() - abschlag.Value) ?? 0m) * .1m, 2, MidpointRounding.AwayFromZero); // Normal auf Faktor 10 aufteilen

                        zuschlag.Werteinheit = Datentypen.BT_ST_Werteinheit.EuroMonatlich;
                        zuschlag.Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR;
                        // Appended to the tariff's existing conditions, unlike the SG2A path,
                        // which replaces the list.
                        currTariff.Kondition.Add(zuschlag);
                    }
                }
            }
        }
    }
}
