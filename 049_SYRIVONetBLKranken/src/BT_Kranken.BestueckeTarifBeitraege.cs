/*
 * Calculates one contribution for a tariff and an insured person, appends it to the tariff's
 * contribution list and adjusts the tariff's conditions along the way. GetBeitraege supplies the
 * rate table. The gender index, discount and age derived from the person and tariff feed every
 * rate lookup. An optional conversion discount is added as a condition before the tariff-specific
 * amount is chosen. The amount is then zeroed for contribution-free care cases or family
 * co-insurance, scaled by the daily allowance and finally by the waiting-entitlement percentage.
 * The order of these steps matters because each one rewrites the previous amount.
 */
#region Using-Direktiven
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
#endregion

// ReSharper disable PossibleInvalidOperationException
namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>Business Logic von BT_Kranken, einem Produktbaustein in der Sparte Krankenversicherung..</summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region Tarifierung

        /// <summary>Ermittelt den Beitrag des Tarifs für die Person und fügt ihn dem Tarif hinzu.</summary>
        /// <param name="_tar">Der verwendete Tarif.</param>
        /// <param name="_pers">Die versicherte Person.</param>
        /// <param name="_vollvers">Bei Vollversicherung wird der maximale Rabatt gewährt</param>
        /// <param name="_istMitversicherungInFamilienversicherung">Sonderregel zur Mitversicherung in der Familienversicherung</param>
        public virtual void BestueckeTarifBeitraege(BT_Tarif _tar, BT_Person _pers, bool _vollvers = false, bool _istMitversicherungInFamilienversicherung = false)
        {
            BT_BTRG btrg = GetBeitraege();
            // Gender index passed to every rate lookup below: 1 for female, 0 for male or unknown.
            int _gsex = _pers.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;           //  Geschlecht männlich oder unbekannt

            // Defaulting here means the waiting-entitlement checks at the end always compare
            // against a value.
            if (!_tar.AnwartschaftID.HasValue)
                _tar.AnwartschaftID = BT_ST_Anwartschaft.KeineAnwartschaft_0;

            BT_Beitrag beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };

            // Only travel health tariffs keep the requested payment mode. GetValueOrDefault yields
            // the enum's default when none was requested.
            if (IstAuslandsreisekranken(_tar.TarifID))
                beitrag.Zahlungsweise = _tar.GewuenschteZahlungsweise.GetValueOrDefault();
            else
                beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;

            BT_BTRG.Rabatt rabatt = ErmittleRabatt(_tar);
            DateTime? beginn = _tar.Beginn_DateTime;
            // Age from the tariff-specific calculation. The percentage case below overwrites it
            // with a plain year difference.
            int alter = BerechneAlter(_pers.Geburtsdatum_DateTime, beginn, _tar.TarifID);

            #region Umstellungsrabatt
            BT_Partnerdaten paDa = _pers.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

            if (paDa != null && paDa.Uebertragungswerte != null && paDa.Uebertragungswerte.Kranken != null)
            {
                // A conversion discount is added only when the person carries health transfer
                // values and they are not estimated. Because it is added before the switch, the
                // GrundPlus case picks it up as an existing discount condition.
                if (!base.UebertagungswertGeschaezt(_pers.PartnerID, null))
                {
                    decimal umstellungsRabatt = BerechneUmstellungsRabatt(btrg, _pers, rabatt, _gsex, _tar, false, 0.0m);
                    if (umstellungsRabatt > 0)
                        _tar.Kondition.Add(new BT_Kondition() { ArtID = BT_EnumKonditionBasis.Beitragsvorteil, KategorieID = BT_EnumKategorieIDBasis.Abschlag, Wert = umstellungsRabatt });
                }
            }
            #endregion

            #region Beitrag je Tarif
            switch (BT_KrankenBasis.KV_TarifID(_tar.TarifID))
            {
                case BT_Tarif.KV_TARIFE.Prozentual:
                    {
                        // The amount is looked up with age 0 and the percentage with the year
                        // difference. For a birth on Dec 31 and a start on Jan 1 of a year 44
                        // years later, this age is 44, although only 43 full years have passed.
                        // Both Beginn_DateTime and Geburtsdatum_DateTime must be set, or Value
                        // throws.
                        beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, 0, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                        alter = beginn.Value.Year - _pers.Geburtsdatum_DateTime.Value.Year;
                        beitrag.Prozentsatz = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));

                        // A percentage statutory surcharge is turned into a currency amount. For
                        // example, Betrag 200 and Wert 10 give 20.00. Switching the unit to
                        // currency means a later run no longer matches the Prozent_10 filter.
                        BT_Kondition gesetzlicherZuschlag = _tar.Kondition.OfType<BT_Kondition>().FirstOrDefault(k => k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && k.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag && k.Werteinheit == BT_ST_Werteinheit.Prozent_10);
                        if (gesetzlicherZuschlag != null)
                        {
                            gesetzlicherZuschlag.Wert = Math.Round(Convert.ToDecimal(beitrag.Betrag * (gesetzlicherZuschlag.Wert / 100m)), 2);
                            gesetzlicherZuschlag.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                            gesetzlicherZuschlag.Waehrung = beitrag.Waehrung;
                        }
                        break;
                    }
                case BT_Tarif.KV_TARIFE.BE:
                    beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                    // BerechneBeitragsentlastung receives the contribution after its amount is set
                    // and adjusts it for this tariff.
                    BerechneBeitragsentlastung(beitrag, _tar);
                    break;
                case BT_Tarif.KV_TARIFE.PVN:
                    // If allowed, the regular rate is used and a care conversion discount may be
                    // added. Otherwise the rate is read under the tariff ID with "1" appended.
                    if (PVNErlaubt(_pers))
                    {
                        beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                        decimal rabattPflege = BerechneUmstellungsRabattPflegePflicht(btrg, _pers, rabatt, _gsex, _tar, alter);
                        if (rabattPflege > 0)
                            _tar.Kondition.Add(new BT_Kondition() { ArtID = BT_EnumKonditionBasis.Beitragsvorteil, KategorieID = BT_EnumKategorieIDBasis.Abschlag, Wert = rabattPflege });
                    }
                    else
                    {
                        beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID + "1", _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                    }
                    break;
                case BT_Tarif.KV_TARIFE.PVB:
                    // As for PVN, but the regular rate also applies to any start before the cutoff
                    // date, whatever PVBErlaubt says. A null start compares as false.
                    if (PVBErlaubt(_pers) || _tar.Beginn_DateTime < new DateTime(2015, 1, 1))
                    {
                        beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                        decimal rabattPflege = BerechneUmstellungsRabattPflegePflicht(btrg, _pers, rabatt, _gsex, _tar, alter);
                        if (rabattPflege > 0)
                            _tar.Kondition.Add(new BT_Kondition() { ArtID = BT_EnumKonditionBasis.Beitragsvorteil, KategorieID = BT_EnumKategorieIDBasis.Abschlag, Wert = rabattPflege });
                    }
                    else
                    {
                        beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID + "1", _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                    }
                    break;
                case BT_Tarif.KV_TARIFE.GrundPlus:
                case BT_Tarif.KV_TARIFE.GrundPlus100:
                    {
                        // Both values default to 0 when the condition is missing or its Wert is
                        // null. Only the first matching condition counts.
                        decimal beitragsvorteil = 0;
                        decimal risikozuschlag = 0;

                        if (_tar.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                        {
                            beitragsvorteil = _tar.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert ?? 0;
                        }

                        if (_tar.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10))
                        {
                            risikozuschlag = _tar.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10).Wert ?? 0;
                        }

                        // These lookups use the named columns, always with the full-insurance flag
                        // set and no start date. If the base is not above 0, Betrag stays unset.
                        decimal grundBeitragPlus = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, true, null, "GrundBeitragPlus"));
                        if (grundBeitragPlus > 0)
                        {
                            decimal plusfaktor = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, true, null, "Plusfaktor"));
                            // Example: base 300, advantage 20, factor 0.1, risk 50 percent give
                            // 280 × (1 + 0.1 × 1.5) = 322.00.
                            beitrag.Betrag = Math.Round((grundBeitragPlus - beitragsvorteil) * (1 + plusfaktor * (1 + risikozuschlag / 100)), 2);
                        }
                        break;
                    }
                default:
                    // All other tariffs use the plain rate lookup with the computed age.
                    beitrag.Betrag = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, null));
                    break;
            }
            #endregion

            #region PPV Beitragsbegrenzung
            // Care tariffs become free for the two contribution-free statuses, read from the
            // person's first BT_Partnerdaten.
            if (BT_KrankenBasis.KV_TarifID(_tar.TarifID) == BT_Tarif.KV_TARIFE.PVN || BT_KrankenBasis.KV_TarifID(_tar.TarifID) == BT_Tarif.KV_TARIFE.PVB)
            {
                BT_Partnerdaten paDaPPV = (BT_Partnerdaten)_pers.ZusaetzlichePartnerdaten.FirstOrDefault(_x => _x is BT_Partnerdaten);
                if (paDaPPV != null && paDaPPV.PPV != null &&
                    (paDaPPV.PPV.Beitragsbegrenzung == BT_ST_PPVHoechstbeitrag.BeitragsfreieSonstigeZB_5 || paDaPPV.PPV.Beitragsbegrenzung == BT_ST_PPVHoechstbeitrag.BeitragsfreiesKind_2))
                {
                    beitrag.Betrag = 0;
                }
            }
            #endregion

            // Es greift die Sonderregel zur Mitversicherung in der Familienversicherung
            if ((_tar.TarifID == BT_Tarif.KV_TARIFE.Kurz.ToString() || _tar.TarifID == BT_Tarif.KV_TARIFE.Einfach.ToString()) && _istMitversicherungInFamilienversicherung)
            {
                // Runs after the care rule, so either rule alone is enough to zero the amount.
                beitrag.Betrag = 0;
            }

            #region Tagegeld
            // Without a daily allowance the amount is left as is. With one, it is scaled relative
            // to Tagegeldbasis.
            int? tagegeld = _tar.HoleTagegeld();
            if (tagegeld.HasValue)
            {
                if (_tar.TarifID == BT_Tarif.KV_TARIFE.NPV.ToString())
                {
                    // The whole condition list is replaced, so any discounts or surcharges added
                    // earlier are dropped for NPV.
                    _tar.Kondition = new BT_List<BT_Kondition>() { new BT_Kondition() { KategorieID = BT_EnumKategorieIDBasis.Abschlag, ArtID = BT_EnumKonditionBasis.GesetzlicherZuAbschlag, Wert = 5 } };

                    // PruefeTagessatzNPV may return a different daily rate for this amount. Both a
                    // daily and a monthly Pflegetagegeld entry must exist, because Wert is set on
                    // each without a null check.
                    int? tagessatz = PruefeTagessatzNPV(beitrag.Betrag.Value, tagegeld);
                    if (tagessatz != tagegeld)
                    {
                        BT_VersicherungssummeOderLeistung tagegeldTaeglich = _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vs.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR && _vs.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _vs.Auszahlungsweise != BT_ST_Zahlungsweise.Monatlich_8);
                        tagegeldTaeglich.Wert = tagessatz;

                        BT_VersicherungssummeOderLeistung tagegeldMonatlich = _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld && _vs.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR && _vs.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                        // The monthly entry is kept at 30 times the daily rate, for example 40 a
                        // day gives 1200.
                        tagegeldMonatlich.Wert = tagessatz * 30;

                        // Scaling below then uses the adjusted rate, not the requested one.
                        tagegeld = tagessatz;
                    }
                }

                // Midpoint values round away from zero. An allowance equal to Tagegeldbasis leaves
                // the amount unchanged.
                beitrag.Betrag = Math.Round(beitrag.Betrag.Value * tagegeld.Value / BT_BTRG.Tagegeldbasis, 2, MidpointRounding.AwayFromZero);
            }
            #endregion

            #region Anwartschaft
            if (_tar.AnwartschaftID == BT_ST_Anwartschaft.GrosseAnwartschaft_2)
            {
                // A large waiting entitlement reads its percentage from the "Anwartschaft" column.
                // A small one uses a fixed factor of 0.05.
                beitrag.Prozentsatz = Convert.ToDecimal(btrg.Beitrag(_tar.TarifID, _gsex, alter, rabatt, _vollvers, _tar.Beginn_DateTime, "Anwartschaft"));
            }
            else if (_tar.AnwartschaftID == BT_ST_Anwartschaft.KleineAnwartschaft_1)
            {
                beitrag.Prozentsatz = 0.05m;
            }

            if (_tar.AnwartschaftID.HasValue && _tar.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0)
            {
                // The amount becomes the entitlement share, for example 400.00 × 0.05 = 20.00.
                // Prozentsatz is then cleared, so only tariffs without an entitlement keep a
                // percentage, such as the percentage case.
                beitrag.Betrag = Math.Round(beitrag.Betrag.Value * beitrag.Prozentsatz.Value, 2, MidpointRounding.AwayFromZero);
                beitrag.Prozentsatz = null;
            }
            #endregion

            // Appends rather than replaces, so each call adds another contribution entry to the
            // tariff.
            _tar.Beitrag.Add(beitrag);
        }

        #endregion
    }
}
