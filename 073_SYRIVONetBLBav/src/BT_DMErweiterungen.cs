/*
 * Extension methods that keep the contribution entries (BT_Beitrag) of bAV products and desired
 * bAV contracts consistent: the employee share, the employer share in euros or percent, and the
 * derived total. Each setter looks up an entry by ArtID, creates it when missing, writes the value
 * and then triggers a recalculation. SetAnBeitrag recomputes the total through SetGesamtbeitrag,
 * and the employer setters call KorrigiereAnBeitrag. SetBeitragBavAnalyse and GetBeitragBavAnalyse
 * convert between the amount the user sees and the stored employee contribution by subtracting or
 * adding VWL. Further helpers handle the medical surcharge condition, create a new life product,
 * detect error messages and accumulate timeline entries by date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.BAV
{

    #region SYRIVO-DM-Erweiterungen

    // Verschiedene Extension-Methoden für bAV
    public static class BT_DMErweiterungen
    {
        #region Arbeitnehmerbeitrag

        /// <summary>
        /// Does nothing for a null product or a null value, so an existing entry keeps its amount.
        /// Otherwise it reuses the first Arbeitnehmerbeitrag entry or adds a new euro entry, writes
        /// the amount and recomputes the product total.
        /// </summary>
        public static void SetAnBeitrag(this SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt, decimal? wert)
        {
            {
                if (produkt == null || !wert.HasValue)
                    return;

                var AnteilAN = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                if (AnteilAN == null)
                {
                    AnteilAN = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
                    produkt.Beitrag.Add(AnteilAN);
                }

                AnteilAN.Betrag = wert;
                SetGesamtbeitrag(produkt);
            }
        }

        // Setzt den Beitrag des bAV-Vertrags, ggf. abzüglich der VWL-Beträge der Person.
        public static void SetBeitragBavAnalyse(this BT_GewuenschterBavVertrag gewuenschterBavVertrag, decimal? beitrag, BT_Person person)
        {
            // Throws only when a value is given without a contract. A null contract with a null
            // value is silently ignored.
            if (gewuenschterBavVertrag == null && beitrag.HasValue)
                throw new ArgumentNullException("interner Fehler: SetBeitrag benötigt gültigen gewünschten bAV-Vertrag");

            if (gewuenschterBavVertrag != null)
            {
                // korrigiere den Beitrag bzgl. VWL des AN oder einer GS
                if (gewuenschterBavVertrag.VwlVerwenden == BT_ST_VwlVerwenden.Nein && gewuenschterBavVertrag.VorgabeArt != BT_ST_VorgabeAnalyse.ArbeitnehmerbeitragAbzg)
                {
                    // When the contract has an AVWL contribution object, its amount is subtracted.
                    // Otherwise the person's VWL from the tax calculator extension is subtracted.
                    // Example: user amount 200, AVWL 40, so 160 is stored as the employee
                    // contribution.
                    if (gewuenschterBavVertrag.GetAvwlBeitragObjekt() != null)   // Vorgang: ANverz                             
                    {
                        decimal vwlAboe = gewuenschterBavVertrag.GetAvwlBeitrag();
                        // Lifted decimal arithmetic: a null beitrag stays null here.
                        beitrag = beitrag - vwlAboe;
                    }
                    else                                                        // Vorgang: wir
                    {
                        if (person != null)
                        {
                            var p = SteuerRechner.BT_DMErweiterungen.GetVwl(person);
                            // p has already been checked for null, so the ?? fallback never takes
                            // effect.
                            if (p != null)
                                beitrag = beitrag - (p ?? 0M);
                        }
                    }
                }

                gewuenschterBavVertrag.SetBeitrag(beitrag, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

                // Only in the two selbstGetragen modes is the corrected amount also written to the
                // first life product, which recomputes that product's total.
                if (gewuenschterBavVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.selbstGetragenEndbetrag || gewuenschterBavVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.selbstGetragenMitZuschuss)
                {
                    var produkt = gewuenschterBavVertrag.AbfrageLebenProdukt().FirstOrDefault();

                    if (produkt != null)
                        produkt.SetAnBeitrag(beitrag);
                }
            }
        }

        /// <summary>
        /// Returns the amount to display for the desired contract, mirroring SetBeitragBavAnalyse.
        /// Unlike the setter, it adds VWL back whenever VwlVerwenden is Nein, regardless of
        /// VorgabeArt.
        /// </summary>
        public static decimal? GetBeitragBavAnalyse(this BT_GewuenschterBavVertrag gewuenschterBavVertrag, BT_Person person)
        {

            if (gewuenschterBavVertrag == null)
                throw new ArgumentNullException("gewuenschterBavVertrag", "interner Fehler: GetBeitrag(..) benötigt gültige Instanz von GewuenschterBavVertrag");

            decimal? res = null;

            var beitragAN = gewuenschterBavVertrag.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            // With no employee entry, it falls back to the stored total without any VWL
            // correction. With neither entry, it returns null.
            if (beitragAN == null)
            {
                var beitragGes = gewuenschterBavVertrag.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (beitragGes != null)
                    res = beitragGes.Betrag;
            }
            else
            {
                // Example: stored 160 plus AVWL 40 gives the displayed 200. A null stored amount
                // stays null after the additions.
                res = beitragAN.Betrag;
                // wenn VWl des AN verwendet wird, korrigiere den anzuzeigenden Betrag
                if (gewuenschterBavVertrag.VwlVerwenden == BT_ST_VwlVerwenden.Nein)
                {
                    if (gewuenschterBavVertrag.GetAvwlBeitragObjekt() != null)   // Vorgang: ANverz                             
                    {
                        decimal vwlAboe = gewuenschterBavVertrag.GetAvwlBeitrag();
                        res = res + vwlAboe;
                    }
                    else                                                        // Vorgang: wir
                    {
                        if (person != null)
                        {
                            var vwl = SteuerRechner.BT_DMErweiterungen.GetVwl(person);
                            // A person without VWL counts as 0, so the stored amount is returned
                            // unchanged.
                            decimal vwlPers = vwl == null ? 0M : vwl.GetValueOrDefault();
                            res = res + vwlPers;
                        }
                    }
                }
            }
            return res;
        }

        #endregion //Arbeitnehmerbeitrag

        #region Arbeitgeberbeitrag
        /// <summary>
        /// Sets the fixed euro employer contribution. It is identified as the Arbeitgeberbeitrag
        /// entry without a Prozentsatz, so it exists separately from the percent entry. A null
        /// value with no existing entry creates nothing and returns null. A null value on an
        /// existing entry clears its amount and still runs the correction. Otherwise it returns the
        /// message from KorrigiereAnBeitrag.
        /// </summary>
        public static IBT_Meldung SetAgBeitragEur(this SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenProdukt, decimal? wert)
        {
            if (lebenProdukt == null)
            {
                throw new ArgumentNullException("lebenProdukt",
                                                "interner Fehler: SetAgBeitragEur benötigt gültiges BiPRO-Leben-Produkt");
            }
            BT_Beitrag beitrag = lebenProdukt.Beitrag.FirstOrDefault(x =>
                                                                     x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                                     && !x.Prozentsatz.HasValue);

            if (beitrag == null && wert != null)
            {
                beitrag = new BT_Beitrag
                              {
                                  ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag,
                                  Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                              };
                lebenProdukt.Beitrag.Add(beitrag);
            }

            if (beitrag != null)
            {
                beitrag.Betrag = wert;
                return lebenProdukt.KorrigiereAnBeitrag();
            }

            return null;
        }

        /// <summary>
        /// Percent counterpart of SetAgBeitragEur: it targets the Arbeitgeberbeitrag entry that has
        /// a Prozentsatz. If an existing entry's percentage is set to null, later lookups treat
        /// that entry as the euro one.
        /// </summary>
        public static IBT_Meldung SetAgBeitragProzent(this SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenProdukt, decimal? wert)
        {
            if (lebenProdukt == null)
            {
                throw new ArgumentNullException("produkt",
                                                "interner Fehler: SetAgBeitragProzent benötigt gültiges BiPRO-Leben-Produkt");
            }
            BT_Beitrag beitrag = lebenProdukt.Beitrag.FirstOrDefault(x =>
                                                                     x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                                     && x.Prozentsatz.HasValue);

            if (beitrag == null && wert != null)
            {
                // The new entry has no currency. Its Prozentsatz is set just below, which makes it
                // findable as the percent entry from then on.
                beitrag = new BT_Beitrag {ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag};
                lebenProdukt.Beitrag.Add(beitrag);
            }

            if (beitrag != null)
            {
                beitrag.Prozentsatz = wert;
                return lebenProdukt.KorrigiereAnBeitrag();
            }

            return null;
        }
        #endregion //Arbeitgeberbeitrag

        #region Gesamtbeitrag

        /// <summary>
        /// Recomputes the total as employee + VWL + euro employer + percent employer, where the
        /// percentage applies to employee plus VWL. Missing entries or amounts count as 0. Example:
        /// AN 100, VWL 40, AG 20 EUR, AG 15 %: 15 % of 140 is 21.00, so the total is 181.
        /// </summary>
        public static void SetGesamtbeitrag(this BT_Produktbaustein produkt)
        {
            if (produkt == null) return;

            var ag    = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && !btrg.Prozentsatz.HasValue);
            var ag_pr = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && btrg.Prozentsatz.HasValue);
            var an    = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            var vwl   = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);
            var ges   = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

            decimal an_see = 0;
            if (an != null) an_see += an.Betrag ?? 0;
            decimal an_vwl = 0;
            if (vwl != null) an_vwl += vwl.Betrag ?? 0;
            decimal ag_see = 0;
            if (ag != null) ag_see += ag.Betrag ?? 0;
            // Math.Round with two decimals uses the default banker's rounding, so 0.125 becomes
            // 0.12.
            if (ag_pr != null) ag_see += Math.Round((ag_pr.Prozentsatz ?? 0) * (an_see + an_vwl) * 0.01M, 2);

            // Creates the total entry in euros if it is missing, so after any call with a non-null
            // product a total entry exists.
            if (ges == null)
            {
                ges = new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
                produkt.Beitrag.Add(ges);
            }
            ges.Betrag = an_see + an_vwl + ag_see;
        }

        #endregion

        #region Arbeitnehmer- / Arbeitgeberzusage

        /// <summary>
        /// Splits a given total into employee and employer parts, keeping the employer amount as
        /// far as the total allows. A null total changes nothing.
        /// </summary>
        public static void SetAGUndANBeitrag(this BT_Produktbaustein _produkt, decimal? _gesBeitrag)
        {
            if (_produkt == null)
                return;

            // Takes the first employer entry of any kind, euro or percent, and only its Betrag is
            // used.
            var ag = _produkt.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();
            var an = _produkt.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).FirstOrDefault();

            if (_gesBeitrag.HasValue)
            {
                if (ag == null)
                {
                    ag = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag };
                    _produkt.Beitrag.Add(ag);
                }
                if (an == null)
                {
                    an = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag };
                    _produkt.Beitrag.Add(an);
                }
            }
            if (ag != null && an != null && _gesBeitrag.HasValue)
            {
                // The employee part is the remainder, floored at 0. The employer part becomes the
                // total minus that. Example: total 100, AG 30 gives AN 70, AG 30. Total 100, AG
                // 130 gives AN 0, and AG is reduced to 100.
                an.Betrag = Math.Max(_gesBeitrag.Value - (ag.Betrag ?? 0M), 0);
                ag.Betrag = _gesBeitrag.Value - an.Betrag.Value;
                if (!an.Waehrung.HasValue)
                    an.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                if (!ag.Waehrung.HasValue)
                    ag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
            }
        }
        #endregion //Arbeitnehmer- / Arbeitgeberzusage

        #region Medizinischer Zuschlag

        /// <summary>
        /// Not an extension method. It returns the first RisikoZuAbschlag/Zuschlag condition's
        /// value only when it is positive. A missing condition, or a value of zero or less, yields
        /// null.
        /// </summary>
        public static decimal? GetMedizinischerZuschlag(BT_Elementarprodukt _elProdukt)
        {
            if (_elProdukt != null)
            {
                var konditionZuschlag =
                    _elProdukt.Kondition.FirstOrDefault(
                        kondition =>
                        kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                        && kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                if (konditionZuschlag != null && konditionZuschlag.Wert > 0)
                    return konditionZuschlag.Wert;
            }
            return null;
        }

        /// <summary>
        /// A null product or null value changes nothing. A positive value with no matching
        /// condition adds one. Zero removes the first match. Any other value overwrites the first
        /// match's value.
        /// </summary>
        public static void SetMedizinischerZuschlag(this BT_Elementarprodukt _elProdukt, decimal? _wert)
        {
            if (_elProdukt == null || !_wert.HasValue)
                return;

            // Deferred LINQ query, evaluated anew at each Count and FirstOrDefault below.
            var conditions = _elProdukt.Kondition.Where(kondition =>
                                                        kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                        && kondition.KategorieID ==
                                                        BT_EnumKategorieIDBasis.Zuschlag);

            if (conditions.Count() == 0 && _wert > 0)
            {
                // The new surcharge is a percent condition valid from the product's begin date to
                // its expiry date.
                var zuschlag = new BT_Kondition()
                                   {
                                       ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag,
                                       KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
                                       Werteinheit = BT_ST_Werteinheit.Prozent_10,
                                       Wert = _wert,
                                       Gueltigkeit = new BT_Zeitraum()
                                                         {
                                                             Von_DateTime = _elProdukt.Beginn_DateTime,
                                                             Bis_DateTime = _elProdukt.Ablauf_DateTime
                                                         }
                                   };
                _elProdukt.Kondition.Add(zuschlag);
                return;
            }
            if (_wert == 0)
            {
                _elProdukt.Kondition.Remove(conditions.FirstOrDefault());
                return;
            }
            // Reached also for a negative value. Without an existing condition, nothing is stored.
            var vorhanden = conditions.FirstOrDefault();
            if (vorhanden != null)
                vorhanden.Wert = _wert;
        }
        #endregion

        #region sonstiges

        /// <summary>
        /// Creates an empty life product with a new GUID ID and attaches it to the contract's first
        /// sales product. If the contract has no sales product, one is created first.
        /// </summary>
        public static SYRIVO.Net.DM.Bipro.Leben.BT_Produkt NeuesLebenProdukt(this BT_GewuenschterVertrag gewuenschterVertrag, DateTime? beginn)
        {
            if (gewuenschterVertrag == null)
            {
                throw new ArgumentNullException("gewuenschterVertrag");
            }

            if (!gewuenschterVertrag.Verkaufprodukt.Any())
                gewuenschterVertrag.Verkaufprodukt.Add(new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() });

            if (!beginn.HasValue)
            {
                // A missing begin date defaults to the date returned by
                // BT_AllgemeineFunktionen.NaechsterMonatsErster.
                beginn = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.NaechsterMonatsErster();
            }

            var produkt = new SYRIVO.Net.DM.Bipro.Leben.BT_Produkt
                              {
                                  ID = Guid.NewGuid().ToString(),
                                  Beginn_DateTime = beginn
                              };
            gewuenschterVertrag.Verkaufprodukt.First().Produkt.Add(produkt);

            return produkt;
        }

        /// <summary>
        /// A null sequence and null entries count as no error. The result is true as soon as any
        /// message has the type Fehler.
        /// </summary>
        public static bool HatFehler(this IEnumerable<IBT_Meldung> meldungen)
        {
            if (meldungen == null)
                return false;
            if (meldungen.Any(x => x != null && x.ArtID.HasValue && x.ArtID == BT_ST_Meldungsart.Fehler))
                return true;
            return false;
        }

        /// <summary>
        /// Accumulates amounts per date: an entry with an equal Termin_DateTime, including both
        /// null, is reused, otherwise a new one is appended. Example: adding 10 and then 5 for the
        /// same date gives 15.
        /// </summary>
        internal static void AddWert(this List<SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag> list, DateTime? termin, decimal? betrag)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag tmp = list.FirstOrDefault(x => x.Termin_DateTime == termin);

            if (tmp == null)
            {
                tmp = new SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag() { Termin_DateTime = termin };
                list.Add(tmp);
            }
            // A missing stored amount counts as 0, but a null betrag makes the sum null and clears
            // the accumulated value.
            tmp.Betrag = (tmp.Betrag ?? 0) + betrag;
        }

        #endregion

    }

    #endregion  //Bt-DM-Erweiterungen
}
