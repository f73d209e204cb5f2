/*
 * Computes an integer premium-relief amount for a person in a health-insurance product, either a
 * maximum (default) or a minimum value, using the premium tables returned by GetBeitraege. For the
 * maximum, each tariff of the product is priced in turn from age, discount, gender column and its
 * conditions, and the first positive result ends the search. The kind of relief derived from the
 * passed tariff decides how that price becomes the result. The minimum branch only yields a value
 * for the desired-premium kind and is otherwise 0.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.Kranken
{
	public partial class BT_Kranken : BL.KrankenBasis.BT_KrankenBasis
	{
		#region Properties

		#endregion

        #region Methods

        /// <summary>
        /// Returns 0 when the relief kind matches neither key, when no tariff produces a positive
        /// amount, or in the minimum branch for any kind other than the desired premium. In the
        /// maximum branch _tarif only selects the relief kind; the figures come from the product's
        /// own tariffs.
        /// </summary>
        public int BerechneMinMaxMoeglicheBeitragsentlastung(BT_KrankenProdukt _produkt, BT_Person _person, BT_Tarif _tarif, bool _max = true)
        {
            int beitrag = 0;
            // One table object serves every lookup below; the string key passed to Beitrag selects
            // which value is read (base premium, plus factor, share value or the regular premium).
            BT_BTRG livo = GetBeitraege();
            var info = BT_BeitragsentlastungArtInfo.Create(_tarif);
            if (_max)
            {
                // Tariffs are tried in product order; a tariff that gives 0 is skipped, so the
                // result comes from the first one that yields a positive amount.
                foreach (BT_Tarif tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
                {
                    double localBeitrag = 0.0;
                    DateTime? produktDate = _produkt.Beginn_DateTime;
                    // Age is computed at product start per tariff, so different tariffs can yield
                    // different ages and discounts for the same person.
                    int alter = BerechneAlter(_person.Geburtsdatum_DateTime, produktDate, tarif.TarifID);
                    BT_BTRG.Rabatt rabatt = ErmittleRabatt(tarif);

                    // Column index for the premium tables: 0 for male, 1 for all other values.
                    int geschlechtIndex = _person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;

                    // Share of the premium that counts toward the relief; every surcharge and
                    // advantage is scaled by it as well.
                    double anteilBeitrag;

                    if (tarif.IstVollversicherungsTarif())
                    {
                        anteilBeitrag = 1.0;
                        double abschlag = 0;
                        double zuschlag = 0;
                        // Plus tariffs are priced from a base amount and a plus factor; all other
                        // comprehensive tariffs use the regular premium reduced by their share
                        // value.
                        switch (BT_KrankenBasis.KV_TarifID(tarif.TarifID))
                        {
                            case BT_Tarif.KV_TARIFE.AZVtoPlus:
                            case BT_Tarif.KV_TARIFE.AZVwPlus:
                                abschlag = 0;
                                zuschlag = 0;
                                // The Any check guarantees that the FirstOrDefault below finds a
                                // condition, so Wert is read from a non-null object.
                                if (tarif.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                                {
                                    abschlag = Convert.ToDouble(tarif.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert);
                                }
                                // Only a risk surcharge given in percent is taken; surcharges in
                                // other units leave zuschlag at 0.
                                if (tarif.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10))
                                {
                                    zuschlag = Convert.ToDouble(tarif.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kondition.Werteinheit == BT_ST_Werteinheit.Prozent_10).Wert);
                                }
                                // Multiplikation mit Plusbausteintarifmerkmal
                                double grundbetrag = livo.Beitrag(tarif.TarifID, geschlechtIndex, alter, rabatt, true, _schluessel: "GrundBeitragPlus");
                                // A base amount of 0 leaves localBeitrag at 0, so this tariff
                                // cannot end the loop.
                                if (grundbetrag > 0)
                                {
                                    double plusbaustein = livo.Beitrag(tarif.TarifID, geschlechtIndex, alter, rabatt, true, _schluessel: "Plusfaktor");
                                    // Worked example: grundbetrag 500, abschlag 20, plusbaustein
                                    // 0.1, zuschlag 50 gives (500 - 20) * (1 + 0.1 * 1.5) = 480 *
                                    // 1.15 = 552.00.
                                    localBeitrag = Math.Round((grundbetrag - abschlag) * (1 + plusbaustein * (1 + (zuschlag / 100))), 2);
                                }
                                break;
                            default:
                                // A share value of 0.3 gives anteilBeitrag 0.7, so only 70 % of
                                // the premium, surcharge and advantage is counted.
                                anteilBeitrag = 1.00 - livo.Beitrag(tarif.TarifID, geschlechtIndex, alter, rabatt, true, _schluessel: "AnteilTarifwert");
                                localBeitrag = livo.Beitrag(tarif.TarifID, geschlechtIndex, alter, rabatt, true, _versbeginn: tarif.Beginn_DateTime) * anteilBeitrag;
                                // The statutory surcharge condition is only added when the tariff
                                // is surcharge-liable at this age; a missing condition or a null
                                // value adds 0.
                                if (IstZuschlagspflichtig(tarif.TarifID, alter))
                                {
                                    var konAZVtoZuschlag = tarif.Kondition.FirstOrDefault(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag);
                                    decimal zuschlagAZVto = konAZVtoZuschlag == null ? 0 : konAZVtoZuschlag.Wert ?? 0;
                                    if (zuschlagAZVto != null)
                                    {
                                        localBeitrag += (double)zuschlagAZVto * anteilBeitrag;
                                    }
                                }
                                break;
                        }
                        // This deduction runs for every comprehensive tariff except the plus
                        // tariffs, whose advantage was already subtracted from the base amount
                        // inside the switch.
                        if (tarif.Kondition != null && tarif.Kondition.Count > 0
                            && BT_KrankenBasis.KV_TarifID(tarif.TarifID) != BT_Tarif.KV_TARIFE.AZVtoPlus
                            && BT_KrankenBasis.KV_TarifID(tarif.TarifID) != BT_Tarif.KV_TARIFE.AZVwPlus)
                        {
                            if (tarif.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                            {
                                double vorteil = Convert.ToDouble(tarif.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert);
                                localBeitrag = vorteil > 0 ? localBeitrag - vorteil * anteilBeitrag : localBeitrag;
                            }
                        }
                        // Cents are dropped here, so 552.99 becomes 552 and the integer conversion
                        // below does not round up.
                        localBeitrag = Math.Floor(localBeitrag);
                    }
                    else
                    {
                        // Other tariffs are not priced on their own; instead the premiums of all
                        // twelve bonus deductible variants present in the product are summed. Age
                        // and discount still come from the current loop tariff.
                        List<string> tarifIDs = new List<string>()
                        {
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus3Selbstbeteiligung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus3SelbstbeteiligungPlus),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus3SelbstbeteiligungPraxisvermittlung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus3SelbstbeteiligungPraxisvermittlungPlus),

                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus5Selbstbeteiligung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus5SelbstbeteiligungPlus),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus5SelbstbeteiligungPraxisvermittlung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus5SelbstbeteiligungPraxisvermittlungPlus),

                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus7Selbstbeteiligung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus7SelbstbeteiligungPlus),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus7SelbstbeteiligungPraxisvermittlung),
                            BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Bonus7SelbstbeteiligungPraxisvermittlungPlus),
                        };
                        foreach (string tarifID in tarifIDs)
                        {
                            // Variants that the product does not contain are skipped, and a
                            // product without any of them leaves localBeitrag at 0.
                            BT_Tarif elTarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_el => _el.TarifID == tarifID);
                            if (elTarif != null)
                            {
                                // Each variant applies its own share value to its premium,
                                // surcharge and advantage, exactly as the comprehensive default
                                // case does for a single tariff.
                                double anteil = 1.0 - livo.Beitrag(elTarif.TarifID, geschlechtIndex, alter, rabatt, true, _schluessel: "AnteilTarifwert");
                                localBeitrag += livo.Beitrag(elTarif.TarifID, geschlechtIndex, alter, rabatt, true, _versbeginn: elTarif.Beginn_DateTime) * anteil;
                                if (IstZuschlagspflichtig(elTarif.TarifID, alter))
                                {
                                    var konAZVtoZuschlag = elTarif.Kondition.FirstOrDefault(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag);
                                    decimal zuschlagAZVto = konAZVtoZuschlag == null ? 0 : konAZVtoZuschlag.Wert ?? 0;
                                    if (zuschlagAZVto != null)
                                    {
                                        localBeitrag += (double)zuschlagAZVto * anteil;
                                    }
                                }
                                // Unlike the comprehensive path, no plus exclusion applies here,
                                // so the advantage is deducted for every bonus variant that
                                // carries one.
                                if (elTarif.Kondition != null && elTarif.Kondition.Count > 0)
                                {
                                    if (elTarif.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                                    {
                                        double vorteil = Convert.ToDouble(elTarif.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert);
                                        if (vorteil > 0)
                                        {
                                            localBeitrag -= vorteil * anteil;
                                        }
                                    }
                                }
                            }
                        }
                        localBeitrag = Math.Floor(localBeitrag);
                    }
                    // For relief in old age the floored monthly amount itself is the result.
                    if (info.SchluesselWert == BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
                    {
                        beitrag = Convert.ToInt32(localBeitrag);
                    }
                    else if (info.SchluesselWert == BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
                    {
                        // The rate is always read for the Bonus7 deductible tariff, looked up by
                        // the enum member's name, whichever tariff is being priced.
                        double beitragsSatz = livo.Beitrag(BT_Tarif.KV_TARIFE.Bonus7Selbstbeteiligung.ToString(), geschlechtIndex, alter, rabatt, true, _versbeginn: tarif.Beginn_DateTime);
                        // Ten percent of the amount times the rate, rounded up. Example:
                        // localBeitrag 552 and rate 2.0 give 55.2 * 2.0 = 110.4, so 111.
                        beitrag = Convert.ToInt16(Math.Ceiling((localBeitrag * 0.10) * beitragsSatz));
                    }
                    // When the relief kind matches neither key, beitrag stays 0 and every tariff
                    // of the product is tried.
                    if (beitrag > 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                // The minimum is only defined for the desired-premium kind; for old-age relief the
                // minimum stays 0.
                if (info.SchluesselWert == BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
                {
                    DateTime? produktDate = _produkt.Beginn_DateTime;
                    // Age, discount and gender column are taken from _tarif here, not from the
                    // product's tariffs.
                    int alter = BerechneAlter(_person.Geburtsdatum_DateTime, produktDate, _tarif.TarifID);
                    BT_BTRG.Rabatt rabatt = ErmittleRabatt(_tarif);
                    int geschlechtIndex = _person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;
                    double beitragsSatz = livo.Beitrag(BT_Tarif.KV_TARIFE.Bonus7Selbstbeteiligung.ToString(), geschlechtIndex, alter, rabatt, true, _versbeginn: _tarif.Beginn_DateTime);
                    // A fixed factor of 2.5 replaces the computed amount: a rate of 2.0 gives
                    // Math.Ceiling(5.0) = 5, and a rate of 2.1 gives Math.Ceiling(5.25) = 6.
                    beitrag = Convert.ToInt16(Math.Ceiling(2.5 * beitragsSatz));
                }
            }
            // Holds the value from the first tariff that produced a positive amount, the minimum
            // value, or 0.
            return beitrag;
        }

        #endregion
	}
}
