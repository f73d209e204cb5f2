/*
 * Decides whether a pension guarantee period (Rentengarantiezeit) may be set on the main pension,
 * works out its allowed range in years, and checks or corrects the captured value against that
 * range. The constructor runs Init, which combines the allowance decision, the tariff limits, user
 * rights and a mean life expectancy computed from mortality tables to fill MinWert and MaxWert.
 * PruefeRentengarantiezeit reports the first violation without changing any data.
 * KorrigiereRentengarantiezeit applies at most one correction per call and returns a hint
 * describing it. Both re-run the allowance decision on every call but compare against MinWert and
 * MaxWert as last set, by Init or through the setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_RentengarantiezeitHV : BT_LebenPruefung
    {
        /// <summary>
        /// Field name inserted into every message this class builds.
        /// </summary>
        private const string
            Feldtext = "Rentengarantiezeit";

        private const BT_ST_Produktattribut
            ProduktattributRGZ = BT_ST_Produktattribut.MitRentengarantiezeit_23;

        /// <summary>
        /// Lower and upper bounds in years, filled by Init only when the period is allowed and
        /// tariff limits exist. A null bound disables its check, because lifted comparisons against
        /// null are false.
        /// </summary>
        public int? MinWert { get; set; }
        public int? MaxWert { get; set; }

        /// <summary>
        /// Error text for exceeding MaxWert, or null when there is no upper bound.
        /// </summary>
        public string MaxFehlertext
        {
            get
            {
                return MaxWert.HasValue
                           ? string.Format(Properties.Resources.FehlerMaxRgz, MaxWert)
                           : null;
            }
        }

        /// <summary>
        /// Error text for falling below MinWert, or null when there is no lower bound.
        /// </summary>
        public string MinFehlertext
        {
            get
            {
                return MinWert.HasValue
                           ? string.Format(Properties.Resources.FehlerMinRgz, MinWert)
                           : null;
            }
        }

        public BT_RentengarantiezeitHV(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen,
                                       IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // Init reads Lebenprodukt, Rente, TarifBegrenzungen and AktuellerBenutzer, so it must
            // run after the base constructor has stored them.
            Init();
        }

        /// <summary>
        /// Convenience overload that drops the reason message. Init uses it.
        /// </summary>
        public bool IstRentengarantiezeitErlaubt()
        {
            IBT_Meldung meldung;
            return IstRentengarantiezeitErlaubt(out meldung);
        }

        /// <summary>
        /// Walks a fixed decision tree. The order of the checks matters because the first matching
        /// product type decides the result. An explicit refusal comes back as false with a hint
        /// message. In several branches the period is allowed only if the pension already carries
        /// the guarantee attribute, and there false comes back with a null message.
        /// </summary>
        public bool IstRentengarantiezeitErlaubt(out IBT_Meldung _meldung)
        {
            if (Lebenprodukt == null)
            {
                _meldung =
                    BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                        string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                      "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }
            BT_Rente rente = Rente;
            if (rente == null)
            {
                _meldung =
                    BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                        string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                      "Nichtvorhandensein einer Hauptversicherung vom Typ Rente"));
                return false;
            }

            // Allowance pensions (Zulagenrente) are decided here alone; only a care option forbids
            // the period.
            if (rente.IstZulagenRente())
            {
                if (rente.HatPflegeoption())
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "ZulagenRente mit PflegeOption"));
                    return false;
                }
                _meldung = null;
                return true;
            }

            // Basis pensions are fully decided inside this block; none of the later checks apply
            // to them.
            if (rente.IstBasisRente())
            {
                if (rente.HatPflegeoption())
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "BasisRente mit PflegeOption"));
                    return false;
                }
                if (rente.HatHinterbliebenenrente())
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "BasisRente mit Hinterbliebenenrente"));
                    return false;
                }
                // For a conventional basis pension, immediate start or the NBR_ZUSAGE attribute
                // forbids the period. Otherwise it is allowed only if the guarantee attribute is
                // already present.
                if (rente.IstKonventionell())
                {
                    if (rente.IstSofortbeginnend())
                    {
                        _meldung =
                            BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                                string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                              "konventioneller sofortbeginnender BasisRente"));
                        return false;
                    }
                    if (rente.Produktattribut.Contains(BT_ST_Produktattribut.NBR_ZUSAGE))
                    {
                        _meldung =
                            BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                                string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                              "konventioneller NBR-BasisRente"));
                        return false;
                    }
                    if (rente.HatRentengarantiezeit())
                    {
                        _meldung = null;
                        return true;
                    }
                    _meldung = null;
                    return false;
                }
                // For a non-conventional basis pension, immediate start allows the period.
                // Otherwise an already present guarantee attribute is required.
                if (rente.IstSofortbeginnend())
                {
                    _meldung = null;
                    return true;
                }
                if (rente.HatRentengarantiezeit())
                {
                    _meldung = null;
                    return true;
                }
                _meldung = null;
                return false;
            }

            if (rente.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NUTZNIESSER_RENTE))
            {
                _meldung =
                    BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                        string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                      "Vorteils-Rente NRP"));
                return false;
            }

            // Pension fund with a defined-benefit commitment (Leistungszusage): a survivor pension
            // forbids the period. Otherwise it depends on the attribute already being set. The
            // condition itself does not test for immediate start.
            if (Lebenprodukt.BAV != null
                &&
                Lebenprodukt.IstPensionsfonds()
                &&
                Lebenprodukt.BAV.Zusageform == BT_ST_Zusageform.Leistungszusage)
            {
                if (rente.HatHinterbliebenenrente())
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "sofortbeginnende Pensionsfonds-Leistungszusage mit Hinterbliebenenrente"));
                    return false;
                }
                if (rente.HatRentengarantiezeit())
                {
                    _meldung = null;
                    return true;
                }
                _meldung = null;
                return false;
            }


            // From here on, a deferred pension with a survivor pension is always refused.
            if (rente.HatHinterbliebenenrente() && !rente.IstSofortbeginnend())
            {
                _meldung =
                    BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                        string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                      "aufgeschobenen Hinterbliebenenrenten"));
                return false;
            }

            // Immediate-start pensions: unit-linked is allowed at once. NBR_ZUSAGE or RVAG refuse
            // it, and anything else is allowed.
            if (rente.IstSofortbeginnend())
            {
                if (rente.IstFondsgebunden())
                {
                    _meldung = null;
                    return true;
                }
                if (rente.Produktattribut.Contains(BT_ST_Produktattribut.NBR_ZUSAGE))
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "sofortbeginndende Beamten-Rente"));
                    return false;
                }
                if (rente.Produktattribut.Contains(BT_ST_Produktattribut.RVAG))
                {
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                            string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                          "sofortbeginndende Rente mit Beitragsrückgewähr"));
                    return false;
                }
                _meldung = null;
                return true;
            }

            // Deferred pensions with the KV attribute are allowed without further conditions.
            if (rente.Produktattribut.Contains(BT_ST_Produktattribut.KV))
            {
                _meldung = null;
                return true;
            }

            // With distributed costs, the period is allowed only if the guarantee attribute is
            // already set.
            if (rente.HatVerteilteKosten())
            {
                if (rente.HatRentengarantiezeit())
                {
                    _meldung = null;
                    return true;
                }
                _meldung = null;
                return false;
            }

            // The remaining deferred pensions need either the RVAG attribute or net-rate execution
            // (NETTOSATZAUSFUEHRUNG). Otherwise they are refused.
            if (!rente.Produktattribut.Contains(BT_ST_Produktattribut.RVAG)
                &&
                !rente.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NETTOSATZAUSFUEHRUNG))
            {
                _meldung =
                    BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(
                        string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext,
                                      "Rente ohne Beitragsrückgewähr"));
                return false;
            }

            _meldung = null;
            return true;
        }

        /// <summary>
        /// Computes MinWert and MaxWert once. Without tariff limits, or when the period is not
        /// allowed, both stay null, so no range checks happen and KorrigiereRentengarantiezeit will
        /// not fill in a missing period.
        /// </summary>
        private void Init()
        {
            if (TarifBegrenzungen == null)
            {
                return;
            }
            var lebenprodukt = Lebenprodukt;
            if (IstRentengarantiezeitErlaubt())
            {
                int? min;
                int? max;
                // Starting bounds come from the tariff limits for the product; either one may come
                // back null.
                TarifBegrenzungen.SucheRentengarantiezeit(lebenprodukt, out min, out max);
                //bei Unterstützungskassen und Auslgerung Pensionszusage
                if (Lebenprodukt.IstUnterstuetzungskasse() && Rente.IstSofortbeginnend() &&
                    Rente.HatRentengarantiezeit() ||
                    Lebenprodukt.IstAuslagerungPensionszusage() || Lebenprodukt.IstPensionskasseMitarbeiter())
                {
                    // The && group binds tighter than the ||. The first alternative needs a
                    // support fund (Unterstuetzungskasse) that starts immediately and already has
                    // the attribute. Any of the three alternatives removes the lower bound.
                    min = 0;
                }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_RgzNull) ||
                    AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen) ||
                    (Lebenprodukt.IstBav() && Lebenprodukt.IstPensionszusage() &&
                     AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_RgzNullPensionszusage)) ||
                    (Lebenprodukt.IstBav() && Lebenprodukt.IstAuslagerungPensionszusage()))
                {
                    // Any of these rights, or a BAV outsourced pension commitment (Auslagerung
                    // Pensionszusage), also lowers the minimum to zero.
                    min = 0;
                }
                //Ausnahme Pensionskasse MA
                if (Lebenprodukt.IstPensionskasseMitarbeiter())
                {
                    // Employee pension fund (Pensionskasse Mitarbeiter): the maximum is forced to
                    // zero. Only the L_RgzMax step below can raise it again.
                    max = 0;
                }
                // Caps the tariff maximum at the floored mean life expectancy. Examples: max 20
                // and maxRgz 17 give 17; max null and maxRgz 17 give 17. When maxRgz is null, max
                // is unchanged because the lifted comparison is false.
                var maxRgz = ErmittleMaxRgzAbhaengigVonMittlererLebenserwartung();
                if (!max.HasValue)
                {
                    if (maxRgz.HasValue)
                    {
                        max = maxRgz.Value;
                    }
                }
                else if (maxRgz < max)
                {
                    max = maxRgz;
                }
                // The L_RgzMax right replaces a smaller maximum with the life-expectancy value.
                // For example, a tariff max of 10 with maxRgz 17 becomes 17, and a forced 0
                // becomes 17. A null max stays null here.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_RgzMax))
                {
                    if (maxRgz > max)
                    {
                        max = maxRgz;
                    }
                }

                MinWert = min;
                MaxWert = max;
            }
        }

        /// <summary>
        /// Returns the mean remaining life expectancy at pension start, floored to whole years, or
        /// null whenever a needed input is missing. Returning null instead of calling into the
        /// table code avoids the exceptions BerechneMittlereLebenserwartung throws on a missing
        /// birth date or sex.
        /// </summary>
        private int? ErmittleMaxRgzAbhaengigVonMittlererLebenserwartung()
        {
            if (Lebenprodukt == null)
            {
                return null;
            }
            BT_Elementarprodukt lebenHv = LebenHv;
            if (lebenHv == null)
            {
                return null;
            }
            // Checked even in the junior protection letter (JuniorSchutzBrief) case, where
            // EndalterMVP is used further down.
            if (EndalterVP == null)
            {
                return null;
            }
            // For a single-provider junior protection letter the life expectancy is taken from
            // MVP; otherwise from VP.
            BT_Person person = lebenHv.IstJuniorSchutzBriefEinVersorger()
                                   ? MVP
                                   : VP;
            if (person == null)
            {
                return null;
            }

            if (!person.Geburtsdatum_DateTime.HasValue)
            {
                return null;
            }
            // Holds an entry age, not a year. It comes from BT_EintrittsalterHV for pension funds
            // and basis pensions and is 0 otherwise. It is passed on as _eintrittsalter and shifts
            // the window of selection factors.
            int schnittGeburtsjahr = 0;
            if (Lebenprodukt.IstPensionskasse() || Lebenprodukt.IstBasisRente())
            {
                schnittGeburtsjahr = BT_EintrittsalterHV.Eintrittsalter(Lebenprodukt, person);
            }
            //eine unmögliche Konstellation Tarifgeneration 2012 + nicht BISEX
            //kann unter Umständen bei Maklern auftreten und würde eine Exception provozieren
            if (lebenHv.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012 ||
                LebenHv.IstBisex())
            {
                if (!person.Geschlecht.HasValue)
                {
                    return null;
                }
            }
            var endalterVp = EndalterVP;
            if (lebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                endalterVp = EndalterMVP;
            }
            if (!endalterVp.HasValue)
            {
                return null;
            }

            // Pension start age is the end age of the chosen person.
            var max = BerechneMittlereLebenserwartung(lebenHv.Produktattribut, lebenHv.Tarifgeneration, person,
                                                      endalterVp,
                                                      schnittGeburtsjahr);
            // For example, a life expectancy of 17.83 gives 17 years.
            int max1 = (int)Math.Floor(max);
            // An immediate-start pension with a survivor pension is limited by the shorter of the
            // two lives. MVP is computed with entry age 0, so its selection factors start at its
            // pension start. For example, VP 17.83 and MVP 21.40 give 17.
            if (lebenHv.IstSofortbeginnend() && lebenHv.HatHinterbliebenenrente())
            {
                if (MVP == null || !MVP.Geburtsdatum_DateTime.HasValue)
                {
                    return null;
                }
                if ((lebenHv.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012 ||
                     LebenHv.IstBisex()) && !MVP.Geschlecht.HasValue)
                {
                    return null;
                }
                if (!EndalterMVP.HasValue)
                {
                    return null;
                }
                var maxMVP = BerechneMittlereLebenserwartung(lebenHv.Produktattribut, lebenHv.Tarifgeneration, MVP,
                                                             EndalterMVP,
                                                             0);
                max1 = (int)Math.Floor(Math.Min(max, maxMVP));
            }
            return max1;
        }

        /// <summary>
        /// Builds a life table from a radix of 1,000,000 and returns the curtate remaining life
        /// expectancy at _rentenBeginnAlter plus half a year, rounded to two decimals.
        /// _rentenBeginnAlter must be set, and _rentenBeginnAlter + 1 must be below Tafeln.Length,
        /// otherwise indexing fails. Arrays are indexed by age i.
        /// </summary>
        private double BerechneMittlereLebenserwartung(IEnumerable<BT_ST_Produktattribut> _produktAttribute,
                                                       BT_EnumTarifgenerationBasis _generation, BT_Person _person,
                                                       int? _rentenBeginnAlter,
                                                       int? _eintrittsalter)
        {
            var anzahlTafeln = Tafeln.Length;
            double[] qx = new double[anzahlTafeln];
            double[] ix = new double[anzahlTafeln];
            double[] spx = new double[anzahlTafeln];
            if (!_person.Geburtsdatum_DateTime.HasValue)
            {
                throw new NullReferenceException(
                    "interner Fehler: Methode BerechneMittlereLebenserwartung benötigt Person mit gültigem Geburtsdatum");
            }
            DateTime birthday = _person.Geburtsdatum_DateTime.Value;
            for (int i = 0; i < anzahlTafeln; i++)
            {
                // Years of mortality trend after 1999 for the calendar year in which the person is
                // aged i. Born 1960 at age 65 gives 2025 - 1999 = 26; born 1930 at age 60 gives
                // 1990, which yields 0.
                var jahre = birthday.Year + i > 1999
                                ? birthday.Year + i - 1999
                                : 0;
                double faktor;
                if (_generation == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012 ||
                    LebenHv.IstBisex())
                {
                    if (!_person.Geschlecht.HasValue)
                    {
                        throw new NullReferenceException(
                            "interner Fehler: Methode BerechneMittlereLebenserwartung benötigt Person mit gültigem Geschlecht");
                    }
                    var gender = _person.Geschlecht.Value;

                    // With the BISEX attribute the male tables are used regardless of the person's
                    // sex.
                    if (_produktAttribute.Contains(BT_ST_Produktattribut.BISEX))
                    {
                        gender = BT_ST_Geschlecht.Maennlich_1;
                    }
                    // F1 applies only at the pension start age and only when the entry age is 0.
                    // F25 covers ages from pension start up to 4 + start - entry age. With start
                    // 65 and entry 0, age 65 gets F1 and ages 66 to 69 get F25. With start 65 and
                    // entry 2, ages 66 and 67 get F25. An entry age above 4 empties the window,
                    // and every age then gets 1.0.
                    if (i == _rentenBeginnAlter && i == (_rentenBeginnAlter - _eintrittsalter))
                    {
                        faktor = Tafeln.F1_R(gender);
                    }
                    else if (i >= _rentenBeginnAlter &&
                             i <= ((4 + _rentenBeginnAlter) - _eintrittsalter))
                    {
                        faktor = Tafeln.F25_R(gender);
                    }
                    else
                    {
                        faktor = 1.0;
                    }
                    // Mortality rate = factor × base rate × trend reduction e^(-jahre×FX). The
                    // trend term is rounded to 12 places, and the result is rounded to 6.
                    qx[i] = Math.Round(faktor*Tafeln.QX_6_1999_R(gender, i)*
                                       Math.Round(Math.Exp(-jahre*Tafeln.FX_A(gender, i)), 12), 6);
                }
                else //UNISEX
                {
                    // Unisex variant of the same factor window, using the 2013 tables chosen by
                    // the product attributes.
                    if (i == _rentenBeginnAlter && i == (_rentenBeginnAlter - _eintrittsalter))
                    {
                        faktor = Tafeln.F1_2013_R(_produktAttribute);
                    }
                    else if (i >= _rentenBeginnAlter &&
                             i <= ((4 + _rentenBeginnAlter) - _eintrittsalter))
                    {
                        faktor = Tafeln.F25_2013_R(_produktAttribute);
                    }
                    else
                    {
                        faktor = 1.0;
                    }
                    qx[i] = Math.Round(faktor*Tafeln.QX_2013_R(_produktAttribute, i)*
                                       Math.Round(Math.Exp(-jahre*Tafeln.FX_2013_R(_produktAttribute, i)), 12), 6);
                }
            }
            // Survivors at each age: each step multiplies by (1 - qx) of the previous age and
            // rounds to cents.
            ix[0] = 1000000;
            for (int i = 1; i < anzahlTafeln; i++)
            {
                ix[i] = Math.Round(ix[i-1]*(1 - qx[i-1]), 2);
            }
            // spx[i] becomes the sum of ix from age i to the end of the table.
            spx[anzahlTafeln - 1] = ix[anzahlTafeln - 1];
            for (int i = anzahlTafeln - 2; i >= 0; i--)
            {
                spx[i] = spx[i + 1] + ix[i];
            }
            // The sum of survivors after the start age divided by survivors at the start age, plus
            // 0.5. For example, ix 1000 at age 65 and a sum of 15000 from age 66 give 15.5.
            return Math.Round(0.5 + (spx[_rentenBeginnAlter.Value + 1]/ix[_rentenBeginnAlter.Value]), 2);
        }

        /// <summary>
        /// Check only, no data is changed. Returns the first error found, or null. When the period
        /// is allowed, the reason message from the allowance check is discarded.
        /// </summary>
        public IBT_Meldung PruefeRentengarantiezeit()
        {
            IBT_Meldung fehlerMeldung = null;
            if (IstRentengarantiezeitErlaubt(out fehlerMeldung))
            {
                var rgz = Rente.GetRentengarantiezeitInJahren();
                // An allowed period must be filled in, and the pension must also carry the
                // guarantee attribute.
                if (!rgz.HasValue)
                {
                    var erseFeldbeschreibung = string.Format(Properties.Resources.FehlerDatenklasseNichtBestueckt,
                                                             Feldtext);
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(erseFeldbeschreibung);
                }
                if (!Rente.HatRentengarantiezeit())
                {
                    var erseFeldbeschreibung = string.Format(Properties.Resources.FehlerProduktattributNichtBestueckt,
                                                             Feldtext,
                                                             BT_ST_Produktattribut.MitRentengarantiezeit_23);
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(erseFeldbeschreibung);
                }
                // Lifted comparisons: a null MinWert or MaxWert never produces an error.
                if (rgz < MinWert)
                {
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertext);
                }
                if (rgz > MaxWert)
                {
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MaxFehlertext);
                }
            }
            else
            {
                // When not allowed, a period of 0 is accepted and any positive period is an error.
                // The attribute is then checked on LebenHv rather than on Rente.
                if (Rente != null)
                {
                    var rgz = Rente.GetRentengarantiezeitInJahren();
                    if (rgz.HasValue && rgz > 0)
                    {
                        var felderegebnissetext =
                            string.Format(Properties.Resources.FehlerDatenklasseBestuecktAberNichtErlaubt, Feldtext);
                        return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(felderegebnissetext);
                    }
                }
                if (LebenHv != null && LebenHv.HatRentengarantiezeit())
                {
                    var felderegebnissetext =
                        string.Format(Properties.Resources.FehlerProduktattributBestuecktAberNichtErlaubt, Feldtext,
                                      BT_ST_Produktattribut.MitRentengarantiezeit_23);
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(felderegebnissetext);
                }
            }
            return null;
        }

        /// <summary>
        /// Corrects one problem per call and returns true with a hint describing it. Callers
        /// needing all problems fixed must call repeatedly until it returns false. On false,
        /// _meldung carries the allowance check's reason, which is null when the period is allowed.
        /// </summary>
        public bool KorrigiereRentengarantiezeit(out IBT_Meldung _meldung)
        {
            IBT_Meldung fehlerMeldung = null;
            if (IstRentengarantiezeitErlaubt(out fehlerMeldung))
            {
                var rgz = Rente.GetRentengarantiezeitInJahren();
                if (!rgz.HasValue && MinWert.HasValue)
                {
                    // A missing period is set to the minimum when limits were found.
                    Rente.SetRentengarantiezeit(MinWert);
                    var korrekturhinweis = string.Format(Properties.Resources.HinweisKorrekturJahre,
                                                         Feldtext,
                                                         MinWert);
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                            korrekturhinweis);
                    return true;
                }
                // Adds the missing guarantee attribute to the pension without touching the years.
                if (!Rente.HatRentengarantiezeit())
                {
                    Rente.ProduktAttributHinzufuegen(
                        BT_ST_Produktattribut.MitRentengarantiezeit_23);
                    var korrekturhinweis = string.Format(Properties.Resources.HinweisFehlendesProduktattribut,
                                                         BT_ST_Produktattribut.MitRentengarantiezeit_23,
                                                         Feldtext);
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                            korrekturhinweis);
                    return true;
                }
                // An out-of-range value is clamped to the nearer bound. For example, 3 years with
                // MinWert 5 becomes 5, and 25 with MaxWert 20 becomes 20. The hint reports the old
                // and new values.
                if (rgz < MinWert)
                {
                    Rente.SetRentengarantiezeit(MinWert);
                    var korrekturhinweis = string.Format(Properties.Resources.HinweisAenderungJahre,
                                                         Feldtext,
                                                         rgz,
                                                         MinWert);
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                            korrekturhinweis);
                    return true;
                }
                if (rgz > MaxWert)
                {
                    Rente.SetRentengarantiezeit(MaxWert);
                    var korrekturhinweis = string.Format(Properties.Resources.HinweisAenderungJahre,
                                                         Feldtext,
                                                         rgz,
                                                         MaxWert);
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                            korrekturhinweis);
                    return true;
                }
            }
            else
            {
                if (Rente != null)
                {
                    var rgz = Rente.GetRentengarantiezeitInJahren();
                    if (rgz.HasValue)
                    {
                        // Any stored period is cleared, including 0. Only a positive period
                        // produces a hint and ends the call; clearing a 0 happens silently and
                        // continues to the attribute step.
                        Rente.SetRentengarantiezeit(null);
                        if (rgz > 0)
                        {
                            var korrekturhinweis =
                                string.Format(Properties.Resources.HinweisFeldNichtErlaubtDatenklasseZurueckgesetzt,
                                              Feldtext);
                            _meldung =
                                BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                                    korrekturhinweis);
                            return true;
                        }
                    }
                }
                if (LebenHv != null && LebenHv.HatRentengarantiezeit())
                {
                    // Removes the guarantee attribute from LebenHv.
                    LebenHv.LoescheProduktAttribut(BT_ST_Produktattribut.MitRentengarantiezeit_23);
                    var korrekturhinweis = string.Format(Properties.Resources.HinweisFeldNichtErlaubtProduktattribut,
                                                         Feldtext,
                                                         BT_ST_Produktattribut.MitRentengarantiezeit_23);
                    _meldung =
                        BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                            korrekturhinweis);
                    return true;
                }
            }
            // Reached when nothing needed correcting; the allowance reason is passed through.
            _meldung = fehlerMeldung;
            return false;
        }
    }
}
