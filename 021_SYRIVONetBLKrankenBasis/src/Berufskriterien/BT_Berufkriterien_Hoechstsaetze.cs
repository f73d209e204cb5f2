/*
 * Builds and reads the per-occupation table of insurability flags and daily-rate limits for the
 * TS, TF and TA sick-pay tariffs. FuelleBerufskriterienAusNormRisk queries NormRisk and writes
 * each answer into a 157-slot string list whose positions mirror ZugriffEnum. It publishes that
 * list as WerteListe only when every expected result set arrives, then probes NormRisk again to
 * decide whether the occupation is insurable for a new business. All readers go through
 * Versicherbar and Wert, which find a slot via EnumListe and GetBegrenzung; the slot is chosen
 * from HatMitarbeiter, IstNeugruendung, the waiting period and full versus supplementary cover. An
 * unreadable maximum means no cap (int.MaxValue), an unreadable minimum or surcharge means 0, and
 * a missing occupation name makes every flag true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBasis.Berufskriterien
{
    public partial class BT_Berufkriterien : BT_KrankenBasis
    {
        /// <summary>
        /// Runs the NormRisk queries for the person's KV occupation and stores the result only when
        /// every expected result set is present. On success the same list goes into both
        /// _werteliste and WerteListe and the method returns true. Any missing key or null result
        /// returns false early and leaves both lists untouched, although BerufsbezeichnungKranken
        /// has already been overwritten by then. EnumListe must already hold the ZugriffEnum
        /// values, because every write finds its slot through EnumListe.IndexOf.
        /// _gruppenvertragspartner must not be null: an empty string selects the single-insurance
        /// answer and any text selects the group answer.
        /// </summary>
        public bool FuelleBerufskriterienAusNormRisk(BT_Person _person, string _gruppenvertragspartner, ref List<string> _werteliste, bool _mitTA = false)
        {
            // The same occupation string is stored on the instance and used as input for both
            // request builders below.
            var beruf = _person.GetKVBeruf();
            // Built locally and published only at the very end, so a run that aborts never leaves
            // a half-filled WerteListe behind.
            var output = new List<string>();
            BerufsbezeichnungKranken = beruf;
            // Seeds the defaults in ZugriffEnum order; without them every indexed write below
            // would fall outside the list and throw.
            InitialisiereWerteListe(output);
            // The helper instance builds the request dictionaries and sends them; both calls below
            // go through it.
            var norm = new BT_BLNormRisk();
            // The request set depends on the occupation and on the group-contract name. Its keys
            // are the same strings that are looked up in resultDic further down.
            var requestDic = norm.GetRequestsFuerBerufskriterien(beruf, _gruppenvertragspartner);
            // The answer maps each request key to its result set. All later lookups compare these
            // keys by plain string equality.
            var resultDic = norm.NormRiskAufruf(requestDic);

            // TA results are requested in a second round, and only when the caller asks for them.
            if (_mitTA)
            {
                // requestDic is reused for the TA request set; the non-TA requests were already
                // sent and answered.
                requestDic = norm.GetRequestsFuerBerufskriterienTA(beruf);
                var resultDicTA = norm.NormRiskAufruf(requestDic);

                // A null TA answer is skipped silently. Unless the main answer already holds the
                // TA key, the TA block further down then fails to find it and the method returns
                // false.
                if (resultDicTA != null)
                {
                    // Gesamtanfrage zusammenbauen
                    foreach (var eintragTA in resultDicTA.Where(_eintragTA => !resultDic.Any(_eintrag => _eintrag.Key == _eintragTA.Key)))
                    {
                        // Only keys missing from the main answer are added, so on a clash the
                        // non-TA result is kept and Add never meets an existing key.
                        resultDic.Add(eintragTA.Key, eintragTA.Value);
                    }
                }
            }

            // The general "Beruf" result set is mandatory; without it nothing else in the answer
            // can be interpreted.
            if (!resultDic.Any(_dic => _dic.Key == BT_BLNormRisk.AnfrageArt.Beruf.ToString()))
            {
                // Nothing has been published yet, so the caller sees the previous WerteListe
                // unchanged.
                return false;
            }

            // The Any check above guarantees that an entry exists, but its Value can still be
            // null, which the next check handles.
            var gesamt = resultDic.FirstOrDefault(_dic => _dic.Key == BT_BLNormRisk.AnfrageArt.Beruf.ToString()).Value;

            //Allgemeines zum Beruf: Versicherbarkeit allgemein
            if (gesamt == null || gesamt.Beruf == null)
            {
                return false;
            }

            // Length is read directly, so a null name throws here; callers pass an empty string to
            // mean no group contract.
            if (_gruppenvertragspartner.Length > 0)
            {
                // For group contracts the Gruppenversicherung part is required; a missing part
                // aborts the whole fill.
                if (gesamt.Beruf.Gruppenversicherung == null)
                {
                    return false;
                }
                else
                {
                    // The flag is stored as the raw string NormRisk delivers; the next check
                    // decides on it before any tariff data is read.
                    output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbar)] = gesamt.Beruf.Gruppenversicherung.Versicherbar;
                }
            }
            else
            {
                // Without a group-contract name the single-insurance part decides on general
                // insurability instead.
                if (gesamt.Beruf.Einzelversicherung == null)
                {
                    return false;
                }
                else
                {
                    // Same slot as in the group case, so later readers cannot tell which part it
                    // came from.
                    output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbar)] = gesamt.Beruf.Einzelversicherung.Versicherbar;
                }
            }

            // Only the exact string "1" opens the detailed path, whereas GetBegrenzung later reads
            // any value containing a 1 as true. Any other value skips all tariff blocks, so their
            // slots keep the defaults of "0" and zeros, and the method goes straight to the
            // new-business check.
            if (output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbar)] == "1")
            {
                //Vollversicherung mit Mitarbeiter, dazu die VPS-Freigaben für die TS- und TF-Tarife
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, true, false))))
                {
                    // Every result set read in this branch is mandatory; a single missing one
                    // discards all values gathered so far.
                    return false;
                }
                // The flag pattern passed to GetDicIndexFuerNormRiskRequest chooses which person
                // result set is read. Each block below uses a different pattern, and the heading
                // comment above each block names the combination it stands for.
                var berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, true, false))).Value;

                // The VPS part holds the partner tariff releases as well as the per-tariff data;
                // without it the fill gives up.
                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // These six flags gate every later block. They are set only from this first result
                // set, so a tariff's data in the other result sets is copied only when this
                // release allows it.
                var vpsTS2 = false;
                var vpsTS3 = false;
                var vpsTS4 = false;
                var vpsTS6 = false;
                var vpsTF3 = false;
                var vpsTF6 = false;

                // With a partner contract, a tariff counts as released only when one of the
                // partner's class names contains the tariff's name.
                if (berufEinzel.VPS.VertragspartnerGV != null)
                {
                    // An empty or missing tariff list leaves all six flags false, so none of the
                    // TS or TF data below is copied.
                    if (berufEinzel.VPS.VertragspartnerGV.Tarif != null && berufEinzel.VPS.VertragspartnerGV.Tarif.Count() > 0)
                    {
                        foreach (var VertragspartnerTarif in berufEinzel.VPS.VertragspartnerGV.Tarif)
                        {
                            // Null class lists are skipped instead of failing the fill.
                            if (VertragspartnerTarif.ClassName != null)
                            {
                                foreach (var VPSKlasse in VertragspartnerTarif.ClassName)
                                {
                                    // Substring test on the enum member name: any class name
                                    // containing "TS2" releases TS2. Because of the else-if chain,
                                    // each class name sets at most one flag.
                                    if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()))
                                    {
                                        vpsTS2 = true;
                                    }
                                    else if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()))
                                    {
                                        vpsTS3 = true;
                                    }
                                    else if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()))
                                    {
                                        vpsTS4 = true;
                                    }
                                    else if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()))
                                    {
                                        vpsTS6 = true;
                                    }
                                    else if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()))
                                    {
                                        vpsTF3 = true;
                                    }
                                    else if (VPSKlasse.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()))
                                    {
                                        vpsTF6 = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a partner contract the four TS tariffs are released outright. vpsTF3
                    // and vpsTF6 stay false, so no TF data is copied in that case.
                    vpsTS2 = true;
                    vpsTS3 = true;
                    vpsTS4 = true;
                    vpsTS6 = true;
                }

                // Full cover with employees is the only block that fills the general Versicherbar
                // flag of each released TS tariff, together with its full-cover maximum. TS1 has
                // no branch, so its own single-tariff slots keep their defaults.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            // Entries without a name are ignored.
                            if (ts.Name != null)
                            {
                                // Each branch needs both the name match and the release flag; the
                                // else-if chain means one tariff entry fills at most one tariff's
                                // slots.
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // Copied as a raw string; GetBegrenzung later reads any
                                        // value containing a 1 as true and otherwise a 0 as false.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_Versicherbar)] = ts.Versicherbar;

                                        // The maximum sits inside the Versicherbar branch, so a
                                        // maximum that arrives without a Versicherbar value is
                                        // dropped.
                                        if (ts.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstVollMitMitarbeiter)] = ts.Hoechstsatz;
                                        }
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // Same rule for TS3: the flag first, then the full-cover
                                        // maximum with employees if present.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_Versicherbar)] = ts.Versicherbar;

                                        if (ts.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstVollMitMitarbeiter)] = ts.Hoechstsatz;
                                        }
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // Same rule for TS4.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_Versicherbar)] = ts.Versicherbar;

                                        if (ts.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstVollMitMitarbeiter)] = ts.Hoechstsatz;
                                        }
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // Same rule for TS6.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_Versicherbar)] = ts.Versicherbar;

                                        if (ts.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstVollMitMitarbeiter)] = ts.Hoechstsatz;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The TS1+TS4 full-cover slot falls back to the TS1+TS6 value when its own
                    // value is empty. That fallback may itself be null, and Wert then returns null
                    // for the slot instead of a number.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    // The TS1+TS6 slot is written only when a value is present; otherwise its
                    // "000" default stays and reads as 0.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstVollMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF data comes from its own VPS section and follows the same pattern as TS, gated
                // by vpsTF3 and vpsTF6.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                // Only TF3 and TF6 are looked for; any other TF name is ignored.
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // As for TS, the TF flag is stored first and the maximum
                                        // only together with it.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_Versicherbar)] = tf.Versicherbar;

                                        if (tf.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstVollMitMitarbeiter)] = tf.Hoechstsatz;
                                        }
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // Same rule for TF6.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_Versicherbar)] = tf.Versicherbar;

                                        if (tf.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstVollMitMitarbeiter)] = tf.Hoechstsatz;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The combined TF3+TF6 maximum is written only when non-empty, so an empty
                    // value keeps the "000" default.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstVollMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Zusatzversicherung mit Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, true, false))))
                {
                    // Supplementary cover with employees is as mandatory as the block before it.
                    return false;
                }
                // berufEinzel is reused for each result set in turn; from here on only maxima and
                // stand-alone flags are taken, never the general Versicherbar flags.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, true, false))).Value;

                // The same null checks apply to every result set.
                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // In the supplementary blocks a maximum is stored only when both Versicherbar and
                // Hoechstsatz are present; the Versicherbar value itself is not stored here.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                // The release flags from the first block still decide which
                                // tariffs are read.
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read later by TSxHoechstZusatzMitMitarb when cover is
                                        // supplementary, the person has employees and the business
                                        // is not new.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstZusatzMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstZusatzMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstZusatzMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstZusatzMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Unlike the full-cover blocks, the fallback to TS1+TS6 applies only when that
                    // value is non-empty, so two empty values leave the "000" default.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    // TS1+TS6 supplementary maximum with employees, written only when present.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstZusatzMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF supplementary maxima with employees follow the same both-present rule.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstZusatzMitMitarb for the matching
                                        // situation.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstZusatzMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstZusatzMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 supplementary maximum with employees.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstZusatzMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Allein mit Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, true, false))))
                {
                    // The stand-alone result set with employees is mandatory too.
                    return false;
                }
                // This result set fills only the AlleinVersicherbar flags; no maxima and no
                // combination values are taken from it.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, true, false))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // Only the Versicherbar string is needed here; Hoechstsatz is ignored.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // TSAlleinVersbar reads this slot for a person with
                                        // employees outside a new business.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_AlleinVersicherbarMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_AlleinVersicherbarMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_AlleinVersicherbarMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_AlleinVersicherbarMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                // Stand-alone TF flags with employees, same pattern.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // TFAlleinVersbar reads this slot for a person with
                                        // employees outside a new business.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_AlleinVersicherbarMitMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_AlleinVersicherbarMitMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                //Vollversicherung ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, false, false))))
                {
                    // Full cover without employees is mandatory as well.
                    return false;
                }
                // Mirrors the first block but stores only maxima; the general Versicherbar flags
                // stay as the first block set them.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, false, false))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // Each maximum needs both Versicherbar and Hoechstsatz here, unlike the first
                // block, where Hoechstsatz alone was checked inside the Versicherbar branch.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstVollOhneMitarb, e.g. for a sole trader
                                        // taking full cover outside a new business.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstVollOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstVollOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstVollOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstVollOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Same unconditional fallback to the TS1+TS6 value as in the first full-cover
                    // block; a null fallback makes Wert return null.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    // TS1+TS6 full-cover maximum without employees, written only when present.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstVollOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF full-cover maxima without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstVollOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstVollOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstVollOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 full-cover maximum without employees.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstVollOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Zusatzversicherung ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, false, false))))
                {
                    // Supplementary cover without employees is required.
                    return false;
                }
                // The result set for supplementary cover without employees; it provides maxima
                // only.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, false, false))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // Both-present rule for each TS maximum.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstZusatzOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstZusatzOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstZusatzOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstZusatzOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstZusatzOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Falls back to TS1+TS6 only when that value is non-empty, as in the other
                    // supplementary blocks.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstZusatzOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF supplementary maxima without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstZusatzOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstZusatzOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstZusatzOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 supplementary maximum without employees.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstZusatzOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Allein ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, false, false))))
                {
                    // The stand-alone result set without employees is required.
                    return false;
                }
                // Fills only the stand-alone flags without employees.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, false, false))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // TSAlleinVersbar reads this slot for a person without
                                        // employees outside a new business.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_AlleinVersicherbarOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_AlleinVersicherbarOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_AlleinVersicherbarOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_AlleinVersicherbarOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                // Stand-alone TF flags without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // TFAlleinVersbar reads this slot in the same situation.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_AlleinVersicherbarOhneMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_AlleinVersicherbarOhneMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                //Vollversicherung bei Neugründung mit Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, true, true))))
                {
                    // The four new-business combinations follow; each of their result sets is also
                    // mandatory.
                    return false;
                }
                // Full cover for a new business with employees; this block stores maxima only.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, true, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                // Both-present rule for the TS maxima.
                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstVollNeugruendungMitMitarb when
                                        // IstNeugruendung and HatMitarbeiter are both true.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstVollNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstVollNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstVollNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstVollNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Unconditional fallback to TS1+TS6, as in the other full-cover blocks.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    // TS1+TS6 full-cover maximum for a new business with employees.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstVollNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF full-cover maxima for a new business with employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstVollNeugruendungMitMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstVollNeugruendungMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstVollNeugruendungMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 value for this case.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstVollNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Zusatzversicherung bei Neugründung mit Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, true, true))))
                {
                    // Supplementary cover for a new business with employees is required.
                    return false;
                }
                // Supplementary maxima for a new business with employees.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, true, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstZusatzNeugruendungMitMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstZusatzNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstZusatzNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstZusatzNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstZusatzNeugruendungMitMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Conditional fallback to TS1+TS6, as in the other supplementary blocks.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstZusatzNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF supplementary maxima for a new business with employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstZusatzNeugruendungMitMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstZusatzNeugruendungMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstZusatzNeugruendungMitMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 value for this case.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstZusatzNeugruendungMitMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Allein bei Neugründung mit Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, true, true))))
                {
                    // The stand-alone set for a new business with employees is required.
                    return false;
                }
                // Only the stand-alone flags for a new business with employees are filled from
                // this set.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, true, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // TSAlleinVersbar reads this slot when both HatMitarbeiter
                                        // and IstNeugruendung are true.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_AlleinVersicherbarNeugruendungMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_AlleinVersicherbarNeugruendungMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_AlleinVersicherbarNeugruendungMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_AlleinVersicherbarNeugruendungMitMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                // Stand-alone TF flags for a new business with employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // TFAlleinVersbar reads this slot in the same situation.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_AlleinVersicherbarNeugruendungMitMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_AlleinVersicherbarNeugruendungMitMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                //Vollversicherung bei Neugründung ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, false, true))))
                {
                    // Full cover for a new business without employees is required.
                    return false;
                }
                // Full-cover maxima for a new business without employees.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, true, false, false, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstVollNeugruendungOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstVollNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstVollNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstVollNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstVollNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Unconditional fallback to TS1+TS6 again, so a null fallback reaches the
                    // slot.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstVollNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstVollNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF full-cover maxima for a new business without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstVollNeugruendungOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstVollNeugruendungOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstVollNeugruendungOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 value for this case.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstVollNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Zusatzversicherung bei Neugründung ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, false, true))))
                {
                    // Supplementary cover for a new business without employees is required.
                    return false;
                }
                // Supplementary maxima for a new business without employees.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, true, false, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        // Read by TSxHoechstZusatzNeugruendungOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_HoechstZusatzNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_HoechstZusatzNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_HoechstZusatzNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null && ts.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_HoechstZusatzNeugruendungOhneMitarbeiter)] = ts.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Conditional fallback to TS1+TS6.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS4))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS4;
                    }
                    else if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }

                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTS1TS6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS1_TS6_HoechstZusatzNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTS1TS6;
                    }
                }

                // TF supplementary maxima for a new business without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        // Read by TFxHoechstZusatzNeugruendungOhneMitarb.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_HoechstZusatzNeugruendungOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null && tf.Hoechstsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_HoechstZusatzNeugruendungOhneMitarbeiter)] = tf.Hoechstsatz;
                                    }
                                }
                            }
                        }
                    }

                    // Combined TF3+TF6 value for this case.
                    if (!string.IsNullOrEmpty(berufEinzel.VPS.HoechstsatzTF3TF6))
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TF3_TF6_HoechstZusatzNeugruendungOhneMitarbeiter)] = berufEinzel.VPS.HoechstsatzTF3TF6;
                    }
                }

                //Allein bei Neugründung ohne Mitarbeiter
                if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, false, true))))
                {
                    // The last of the person result sets; after it, all twelve flag and maximum
                    // combinations have been visited.
                    return false;
                }
                // Stand-alone flags for a new business without employees.
                berufEinzel = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(false, false, false, false, true))).Value;

                if (berufEinzel == null || berufEinzel.VPS == null)
                {
                    return false;
                }

                if (berufEinzel.VPS.TarifeTSxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTSxVersicherbar.Tarife != null)
                    {
                        foreach (var ts in berufEinzel.VPS.TarifeTSxVersicherbar.Tarife)
                        {
                            if (ts.Name != null)
                            {
                                if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS2.ToString()) && vpsTS2)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        // TSAlleinVersbar reads this slot when IstNeugruendung is
                                        // true and HatMitarbeiter is false.
                                        output[EnumListe.IndexOf(ZugriffEnum.TS2_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS3.ToString()) && vpsTS3)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS3_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS4.ToString()) && vpsTS4)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS4_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                                else if (ts.Name.Contains(BT_Tarif.KV_TARIFE.TS6.ToString()) && vpsTS6)
                                {
                                    if (ts.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TS6_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = ts.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                // Stand-alone TF flags for a new business without employees.
                if (berufEinzel.VPS.TarifeTFxVersicherbar != null)
                {
                    if (berufEinzel.VPS.TarifeTFxVersicherbar.Tarife != null)
                    {
                        foreach (var tf in berufEinzel.VPS.TarifeTFxVersicherbar.Tarife)
                        {
                            if (tf.Name != null)
                            {
                                if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF3.ToString()) && vpsTF3)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        // TFAlleinVersbar reads this slot in the same situation.
                                        output[EnumListe.IndexOf(ZugriffEnum.TF3_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                                else if (tf.Name.Contains(BT_Tarif.KV_TARIFE.TF6.ToString()) && vpsTF6)
                                {
                                    if (tf.Versicherbar != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TF6_AlleinVersicherbarNeugruendungOhneMitarbeiter)] = tf.Versicherbar;
                                    }
                                }
                            }
                        }
                    }
                }

                //VPS-TA 6, 13, 26, 52

                if (_mitTA)
                {
                    // Only when TA was requested is the TA result set mandatory; its flag pattern
                    // sets only the first flag.
                    if (!resultDic.Any(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(true, false, false, false, false))))
                    {
                        return false;
                    }
                    // The TA result set lives under the same key scheme as the person result sets.
                    var berufTA = resultDic.FirstOrDefault(_dic => _dic.Key == string.Concat(BT_BLNormRisk.AnfrageArt.Person.ToString(), BT_BLNormRisk.GetDicIndexFuerNormRiskRequest(true, false, false, false, false))).Value;

                    // A missing TA result set or VPS part aborts the fill, just like the non-TA
                    // blocks.
                    if (berufTA == null || berufTA.VPS == null)
                    {
                        return false;
                    }

                    // TA data is not gated by partner release flags; every listed TA tariff is
                    // read.
                    if (berufTA.VPS.TarifeTAxVersicherbar != null && berufTA.VPS.TarifeTAxVersicherbar.Tarife != null)
                    {
                        foreach (var ta in berufTA.VPS.TarifeTAxVersicherbar.Tarife)
                        {
                            if (ta.Name != null)
                            {
                                // TA6 is tested first, then TA13, TA26 and TA52. A name matching
                                // several of them fills only the first match.
                                if (ta.Name.Contains(BT_Tarif.KV_TARIFE.TA6.ToString()))
                                {
                                    if (ta.Versicherbar != null)
                                    {
                                        // Stored as a raw flag string, like the TS and TF flags.
                                        output[EnumListe.IndexOf(ZugriffEnum.TA6_Versicherbar)] = ta.Versicherbar;

                                        if (ta.Hoechstsatz != null)
                                        {
                                            // For TA6 alone, the maximum and minimum go to the
                                            // full or the ZALRORIX field depending on whether the
                                            // tariff name contains "Vollversicherung" or
                                            // "Zusatzversicherung". TA13, TA26 and TA52 write the
                                            // same value to both fields.
                                            if (ta.Name.Contains("Vollversicherung"))
                                            {
                                                output[EnumListe.IndexOf(ZugriffEnum.TA6_Hoechstsatz_Voll)] = ta.Hoechstsatz;
                                            }
                                            else if (ta.Name.Contains("Zusatzversicherung"))
                                            {
                                                output[EnumListe.IndexOf(ZugriffEnum.TA6_Hoechstsatz_ZALRORIX)] = ta.Hoechstsatz;
                                            }
                                        }

                                        // The minimum follows the same Voll/Zusatz split. A TA6
                                        // name with neither word stores only the Versicherbar
                                        // flag.
                                        if (ta.Mindestsatz != null)
                                        {
                                            if (ta.Name.Contains("Vollversicherung"))
                                            {
                                                output[EnumListe.IndexOf(ZugriffEnum.TA6_Mindestsatz_Voll)] = ta.Mindestsatz;
                                            }
                                            else if (ta.Name.Contains("Zusatzversicherung"))
                                            {
                                                output[EnumListe.IndexOf(ZugriffEnum.TA6_Mindestsatz_ZALRORIX)] = ta.Mindestsatz;
                                            }
                                        }
                                    }
                                }
                                else if (ta.Name.Contains(BT_Tarif.KV_TARIFE.TA13.ToString()))
                                {
                                    if (ta.Versicherbar != null)
                                    {
                                        // TA13 stores the flag and then copies its maximum and
                                        // minimum into both slots.
                                        output[EnumListe.IndexOf(ZugriffEnum.TA13_Versicherbar)] = ta.Versicherbar;

                                        if (ta.Hoechstsatz != null)
                                        {
                                            // Because both slots get the same value, TAxHoechst
                                            // returns the same number for TA13 whatever
                                            // _istVollversicherung is.
                                            output[EnumListe.IndexOf(ZugriffEnum.TA13_Hoechstsatz_Voll)] = ta.Hoechstsatz;
                                            output[EnumListe.IndexOf(ZugriffEnum.TA13_Hoechstsatz_ZALRORIX)] = ta.Hoechstsatz;
                                        }

                                        if (ta.Mindestsatz != null)
                                        {
                                            // Likewise TAxMindest gives the same minimum for both
                                            // cover types.
                                            output[EnumListe.IndexOf(ZugriffEnum.TA13_Mindestsatz_Voll)] = ta.Mindestsatz;
                                            output[EnumListe.IndexOf(ZugriffEnum.TA13_Mindestsatz_ZALRORIX)] = ta.Mindestsatz;
                                        }
                                    }
                                }
                                else if (ta.Name.Contains(BT_Tarif.KV_TARIFE.TA26.ToString()))
                                {
                                    if (ta.Versicherbar != null)
                                    {
                                        // TA26 works like TA13.
                                        output[EnumListe.IndexOf(ZugriffEnum.TA26_Versicherbar)] = ta.Versicherbar;

                                        if (ta.Hoechstsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TA26_Hoechstsatz_Voll)] = ta.Hoechstsatz;
                                            output[EnumListe.IndexOf(ZugriffEnum.TA26_Hoechstsatz_ZALRORIX)] = ta.Hoechstsatz;
                                        }

                                        if (ta.Mindestsatz != null)
                                        {
                                            output[EnumListe.IndexOf(ZugriffEnum.TA26_Mindestsatz_Voll)] = ta.Mindestsatz;
                                            output[EnumListe.IndexOf(ZugriffEnum.TA26_Mindestsatz_ZALRORIX)] = ta.Mindestsatz;
                                        }
                                    }
                                }
                                else if (ta.Name.Contains(BT_Tarif.KV_TARIFE.TA52.ToString()) && ta.Versicherbar != null)
                                {
                                    // Here the Versicherbar check is part of the branch condition,
                                    // so a TA52 entry without it writes nothing, and no later
                                    // branch takes it either.
                                    output[EnumListe.IndexOf(ZugriffEnum.TA52_Versicherbar)] = ta.Versicherbar;

                                    if (ta.Hoechstsatz != null)
                                    {
                                        // TA52 maxima fill both cover types, as for TA13 and TA26.
                                        output[EnumListe.IndexOf(ZugriffEnum.TA52_Hoechstsatz_Voll)] = ta.Hoechstsatz;
                                        output[EnumListe.IndexOf(ZugriffEnum.TA52_Hoechstsatz_ZALRORIX)] = ta.Hoechstsatz;
                                    }

                                    if (ta.Mindestsatz != null)
                                    {
                                        output[EnumListe.IndexOf(ZugriffEnum.TA52_Mindestsatz_Voll)] = ta.Mindestsatz;
                                        output[EnumListe.IndexOf(ZugriffEnum.TA52_Mindestsatz_ZALRORIX)] = ta.Mindestsatz;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbarNeugruendung)] = output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbar)];

            // A person without Berufstaetigkeit gets a new, empty one attached here; it stays on
            // the person after the method returns, on every path.
            var berufstaetigkeit = _person.Berufstaetigkeit;
            if (berufstaetigkeit == null)
            {
                _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                berufstaetigkeit = _person.Berufstaetigkeit;
            }
            // The original start date and position are saved so that every exit below can put them
            // back.
            var bestehenderStartDatum = berufstaetigkeit.SelbststaendigSeit_DateTime;
            var bestehdendeStellung = berufstaetigkeit.StellungImBeruf;

            // Yesterday as start date, together with the self-employed position, makes the
            // person's data describe a freshly started business while the checks below run.
            berufstaetigkeit.SelbststaendigSeit_DateTime = DateTime.Now.AddDays(-1);

            // Overwritten only temporarily; every return below restores it.
            berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Selbststaendiger_04;



            // First probe, with both narrowing flags off. null means the NormRisk call or its
            // parsing failed.
            var berufVersicherbarNeugruendung = PruefeVersicherbarkeitUeberNormRisk(beruf, false, false);
            if (berufVersicherbarNeugruendung == null)
            {
                // On failure the saved values go back before returning false; nothing is
                // published.
                berufstaetigkeit.SelbststaendigSeit_DateTime = bestehenderStartDatum;
                berufstaetigkeit.StellungImBeruf = bestehdendeStellung;
                return false;
            }
            else
            {
                // The nullable answer is turned into the "1"/"0" convention used by the rest of
                // the list.
                output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbarNeugruendung)] = berufVersicherbarNeugruendung.Value ? "1" : "0";

                // The two narrower probes run only when the general new-business check passes;
                // otherwise their slots keep "0".
                if (output[EnumListe.IndexOf(ZugriffEnum.BerufVersicherbarNeugruendung)] == "1")
                {
                    // Second probe with _vollversicherung set; its answer goes into the full-cover
                    // new-business flag.
                    berufVersicherbarNeugruendung = PruefeVersicherbarkeitUeberNormRisk(beruf, true, false);
                    if (berufVersicherbarNeugruendung == null)
                    {
                        // A failed second probe aborts like the first, again after restoring the
                        // person.
                        berufstaetigkeit.SelbststaendigSeit_DateTime = bestehenderStartDatum;
                        berufstaetigkeit.StellungImBeruf = bestehdendeStellung;
                        return false;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.VollversicherungFuerBerufVersicherbarNeugruendung)] = berufVersicherbarNeugruendung.Value ? "1" : "0";
                    }

                    // Third probe with _tstf set; its answer fills the TS/TF new-business flag.
                    berufVersicherbarNeugruendung = PruefeVersicherbarkeitUeberNormRisk(beruf, false, true);
                    if (berufVersicherbarNeugruendung == null)
                    {
                        berufstaetigkeit.SelbststaendigSeit_DateTime = bestehenderStartDatum;
                        berufstaetigkeit.StellungImBeruf = bestehdendeStellung;
                        return false;
                    }
                    else
                    {
                        output[EnumListe.IndexOf(ZugriffEnum.TS_TF_FuerBerufVersicherbarNeugruendung)] = berufVersicherbarNeugruendung.Value ? "1" : "0";
                    }
                }
            }

            // Both references point to the same list object, so later edits through either one are
            // visible in the other.
            _werteliste = output;
            WerteListe = output;

            // Restored on the success path too; only the Berufstaetigkeit object created above, if
            // any, remains as a change to the person.
            berufstaetigkeit.SelbststaendigSeit_DateTime = bestehenderStartDatum;
            berufstaetigkeit.StellungImBeruf = bestehdendeStellung;

            // true means the list was published; the caller then treats the values as coming from
            // NormRisk.
            return true;
        }



        /// <summary>
        /// Appends one default per ZugriffEnum member from Berufsbezeichnung through
        /// TS_TF_FuerBerufVersicherbarNeugruendung: 157 entries in declaration order, so
        /// EnumListe.IndexOf(member) equals the list position. TSprozent and the members after it
        /// get no slot, and GetBegrenzung returns false for them because their index lies past the
        /// end. Adding, removing or reordering a line here or in the enum shifts every later slot.
        /// </summary>
        private static void InitialisiereWerteListe(List<string> _werteListe)
        {
            // Name and key stay empty; the NormRisk fill writes neither of them.
            _werteListe.Add(string.Empty); //Beruf in Wortform
            _werteListe.Add(string.Empty); //SapID als Nummer
            // "0" reads as false through ConvertToBool, so anything NormRisk does not confirm
            // stays not insurable.
            _werteListe.Add("0"); //Beruf Versicherbar allgemein
            _werteListe.Add("0"); //TS 1 Versicherbar
            // Stand-alone flags default to not insurable.
            _werteListe.Add("0"); //TS 1 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 1 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TS 1 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 1 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter

            // "000" parses to 0, so an unfilled maximum reads as 0 rather than null. TSxHoechst
            // then returns 0, and TSxVersbar fails its check for a maximum above 0.
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter 
            _werteListe.Add("000"); //TS 1 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // The TS2 group starts with its flag, then four stand-alone flags, a surcharge and
            // eight maxima: fourteen slots, as for TS3, TS4 and TS6.
            _werteListe.Add("0"); //TS 2 Versicherbar
            _werteListe.Add("0"); //TS 2 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 2 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TS 2 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 2 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            // "00000" parses to 0, so TSxZuschlag returns 0 unless a surcharge value is written to
            // this slot.
            _werteListe.Add("00000"); //TS 2 Zusatzbetrag
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 2 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // TS3 repeats the TS2 layout.
            _werteListe.Add("0"); //TS 3 Versicherbar
            _werteListe.Add("0"); //TS 3 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 3 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TS 3 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 3 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            _werteListe.Add("00000"); //TS 3 Zusatzbetrag
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // TS4 repeats the TS2 layout.
            _werteListe.Add("0"); //TS 4 Versicherbar
            _werteListe.Add("0"); //TS 4 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 4 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TS 4 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 4 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            _werteListe.Add("00000"); //TS 4 Zusatzbetrag
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 4  Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // TS6 repeats the TS2 layout.
            _werteListe.Add("0"); //TS 6 Versicherbar
            _werteListe.Add("0"); //TS 6 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 6 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TS 6 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TS 6 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            _werteListe.Add("00000"); //TS 6 Zusatzbetrag
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // Eight TS1+TS4 combination slots follow all single TS tariffs: full cover first, then
            // supplementary, each as without, with, new-business without and new-business with
            // employees.
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+4 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // TS1+TS6 uses the same eight-slot order.
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TS 1+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mitMitarbeiter

            // TA block: seven slots per waiting period, in the order flag, then minimum, maximum
            // and income limit for ZALRORIX, then the same three for Voll.
            _werteListe.Add("0"); //TA 6 Versicherbar
            _werteListe.Add("00000"); //TA 6 Mindestsatz ZALRORIX
            _werteListe.Add("00000"); //TA 6 Höchstsatz ZALRORIX
            // An income limit left at "00000" comes back from TAxEinkommensgrenzeZALRORIX as 0,
            // not int.MaxValue; only a non-numeric slot maps to int.MaxValue.
            _werteListe.Add("00000"); //TA 6 Einkommensgrenze
            _werteListe.Add("00000"); //TA 6 Mindestsatz Voll
            _werteListe.Add("00000"); //TA 6 Höchstsatz Voll
            _werteListe.Add("00000"); //TA 6 Einkommensgrenze
            // TA13 repeats the TA6 layout.
            _werteListe.Add("0"); //TA 13 Versicherbar
            _werteListe.Add("00000"); //TA 13 Mindestsatz ZALRORIX
            _werteListe.Add("00000"); //TA 13 Höchstsatz ZALRORIX
            _werteListe.Add("00000"); //TA 13 Einkommensgrenze
            _werteListe.Add("00000"); //TA 13 Mindestsatz Voll
            _werteListe.Add("00000"); //TA 13 Höchstsatz Voll
            _werteListe.Add("00000"); //TA 13 Einkommensgrenze

            // TA26 repeats the TA6 layout.
            _werteListe.Add("0"); //TA 26 Versicherbar
            _werteListe.Add("00000"); //TA 26 Mindestsatz ZALRORIX
            _werteListe.Add("00000"); //TA 26 Höchstsatz ZALRORIX
            _werteListe.Add("00000"); //TA 26 Einkommensgrenze
            _werteListe.Add("00000"); //TA 26 Mindestsatz Voll
            _werteListe.Add("00000"); //TA 26 Höchstsatz Voll
            _werteListe.Add("00000"); //TA 26 Einkommensgrenze
            // TA52 repeats the TA6 layout.
            _werteListe.Add("0"); //TA 52 Versicherbar
            _werteListe.Add("00000"); //TA 52 Mindestsatz ZALRORIX
            _werteListe.Add("00000"); //TA 52 Höchstsatz ZALRORIX
            _werteListe.Add("00000"); //TA 52 Einkommensgrenze
            _werteListe.Add("00000"); //TA 52 Mindestsatz Voll
            _werteListe.Add("00000"); //TA 52 Höchstsatz Voll
            _werteListe.Add("00000"); //TA 52 Einkommensgrenze
            // The two TA6+TA52 combination slots close the TA block; TAxTAyHoechstsatzZALRORIX and
            // TAxTAyHoechstsatzVoll reach them by building the member name.
            _werteListe.Add("00000"); //TA 6 - 52 Höchstsatz ZALRORIX
            _werteListe.Add("00000"); //TA 6 - 52 Höchstsatz Voll

            // TF3 uses the same fourteen-slot layout as the TS tariffs.
            _werteListe.Add("0"); //TF 3 Versicherbar
            _werteListe.Add("0"); //TF 3 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TF 3 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TF 3 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TF 3 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            _werteListe.Add("00000"); //TF 3 Zusatzbetrag
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // TF6 repeats the TF3 layout.
            _werteListe.Add("0"); //TF 6 Versicherbar
            _werteListe.Add("0"); //TF 6 Version Alleinversicherbar Vollversicherung Tg Ohne Mitarbeiter
            _werteListe.Add("0"); //TF 6 Version Alleinversicherbar Vollversicherung Tg Mit Mitarbeiter
            _werteListe.Add("0"); //TF 6 Version Alleinversicherbar Vollversicherung Tg Neugruendung Ohne Mitarbeiter
            _werteListe.Add("0"); //TF 6 Version Alleinversicherbar Vollversicherung Tg Neugruendung Mit Mitarbeiter
            _werteListe.Add("00000"); //TF 6 Zusatzbetrag
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter
            // Eight TF3+TF6 combination slots in the same order as the TS combinations.
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (gesamt) Vollversicherung  Neugründung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung mit Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung Neugründung ohne Mitarbeiter
            _werteListe.Add("000"); //TF 3+6 Höchstrahmen für Krankentagegeld (Zusatzv.) Vollversicherung  Neugründung mit Mitarbeiter

            // The three new-business flags are the last slots; the fill sets them only after all
            // tariff blocks.
            _werteListe.Add("0"); //BerufVersicherbarNeugruendung
            _werteListe.Add("0"); //VollversicherungFuerBerufVersicherbarNeugruendung
            _werteListe.Add("0"); //TS_TF_FuerBerufVersicherbarNeugruendung
        }

        /// <summary>
        /// Prüft, ob die Person versicherbar im Rahmen einer Neugründung.
        /// </summary>
        /// <param name="_beruf">Die KV-Berufsbezeichnung</param>
        /// <returns></returns>
        public bool? PruefeVersicherbarkeitUeberNormRisk(string _beruf)
        {
            // Shortcut for the general new-business check with both narrowing flags off.
            return PruefeVersicherbarkeitUeberNormRisk(_beruf, false, false);
        }

        /// <summary>
        /// Sends one NormRisk request built by BestueckeNormRiskTechnischeSchnittstelle and
        /// searches its Assessment for a weight-100 reason naming _beruf for a partner with that
        /// occupation. Returns false when such a reason is found, true when none is found or the
        /// answer holds no usable assessment, and null when anything inside the try throws. The
        /// builder receives both dictionaries by ref; personenAusweitungsliste is then used to map
        /// answer addresses back to partner ids.
        /// </summary>
        public bool? PruefeVersicherbarkeitUeberNormRisk(string _beruf, bool _vollversicherung, bool _tstf)
        {
            // Needed only as a ref argument for the builder; its contents are not read in this
            // method.
            var ausgeschlosseneAusweitungsliste = new Dictionary<string, string>();
            // DictionaryItem-Key == Partnerid
            var personenAusweitungsliste = new Dictionary<string, string>();

            // The two flags are passed through unchanged; they are what distinguishes the three
            // probes in the fill.
            var request = BestueckeNormRiskTechnischeSchnittstelle(ref ausgeschlosseneAusweitungsliste, ref personenAusweitungsliste, _vollversicherung, _tstf);

            // These two lines run before the try, so an exception here reaches the caller instead
            // of being turned into null.
            request.DataCollection[1].Ref.Remove(request.DataCollection[1].Ref.Count - 1);
            request.Class = "DemoResult";
            try
            {
                // This is the static single-request call, unlike the dictionary-based instance
                // call used in the fill.
                var result = BT_BLNormRisk.NormRiskAufruf(request);

                // An answer without dialog fields counts as no objection and ends in true.
                if (result != null && result.DialogForm != null && result.DialogForm.Fields != null && result.DialogForm.Fields.Items != null && result.DialogForm.Fields.Items.Count > 0)
                {
                    // The serializer is needed only when an assessment field exists, but it is
                    // created for every non-empty answer.
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Assessment));

                    // The assessment arrives as XML text inside the first display field whose text
                    // contains "Assessment".
                    var assessmentItem = result.DialogForm.Fields.Items.Where(_i => _i is FieldTextDisplay && (_i as FieldTextDisplay).Text.Contains("Assessment")).FirstOrDefault();

                    if (assessmentItem != null)
                    {
                        // DTD processing is ignored and no resolver is set, so parsing the answer
                        // text never fetches external entities.
                        var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };
                        var reader     = System.Xml.XmlReader.Create(new System.IO.StringReader(((FieldTextDisplay)assessmentItem).Text), readerSettings);
                        // A malformed XML text makes Deserialize throw, which the catch below
                        // turns into null.
                        var assessment = (Assessment)serializer.Deserialize(reader);

                        // Only result sets of type "IP" are examined; each one is tied to a person
                        // through its "vps" address.
                        foreach (var resultSet in assessment.Items.Where(_i => _i.Type == "IP"))
                        {
                            var addr = resultSet.Addr.Where(_a => _a.N == "vps").FirstOrDefault();

                            // Reverse lookup: the key is the partner id and the value the address
                            // id. The loop searches the values and keeps the first matching key;
                            // no match leaves an empty id, and that set is skipped.
                            var partnerid = "";
                            foreach (var eintrag in personenAusweitungsliste)
                            {
                                if (eintrag.Value == addr.I)
                                {
                                    partnerid = eintrag.Key;
                                    break;
                                }
                            }

                            if (partnerid.Length > 0)
                            {
                                // Only a person partner whose KV occupation equals _beruf exactly
                                // can produce a rejection; other partners and occupations are
                                // passed over.
                                var partner = HolePartner(partnerid);
                                if (partner is BT_Person)
                                {
                                    var beruf = (partner as BT_Person).Berufstaetigkeit;

                                    if (beruf != null && beruf.KVBeruf == _beruf)
                                    {
                                        // The first PlausiOrTechnic result set holds the reasons
                                        // that are checked.
                                        var isvalue = resultSet.Items.OfType<AssessmentItemsResultSet>().Where(_r => _r.Type == "PlausiOrTechnic").FirstOrDefault();

                                        if (isvalue != null)
                                        {
                                            // Heraussuchen, ob es einen Eintrag im Betreff gibt, der einen Mehrversicherwungsgrund mit Gewichtung 100 enthält.
                                            var isca = isvalue.Items.OfType<ResultSetItemsResultText>().Where(_p => _p.Category != null && _p.Category.Count() > 0 && _p.Category[0].Weight == "100").FirstOrDefault();

                                            // Only the first DueTo entry's addresses are checked.
                                            // A "beruf" address naming the same occupation turns
                                            // the answer into false.
                                            if (isca != null && isca.DueTo != null && isca.DueTo.Count() > 0)
                                            {
                                                foreach (var entry in isca.DueTo[0].Addr)
                                                {
                                                    if (entry.N == "beruf" && entry.Name == _beruf)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while calling or parsing is reported as null; the fill treats null
                // as failure and returns false, separately from a real "not insurable".
                return null;
            }

            // No matching weight-100 reason was found, so the occupation counts as insurable.
            return true;
        }


        /// <summary>
        /// Reads a flag slot. With no KV occupation the answer is true for every slot, so an
        /// unknown occupation never blocks a tariff; otherwise a missing or unreadable slot gives
        /// false. Example: "1" gives true, "000" gives false, and "" makes ConvertToBool return
        /// null, so the result is false.
        /// </summary>
        private bool Versicherbar(ZugriffEnum _zugriffEnum)
        {
            if (BerufsbezeichnungKranken == null)
            {
                return true;
            }
            bool? zugriff;
            // GetBegrenzung already returns false when the value is null, so the next check only
            // guards the cast.
            if (!GetBegrenzung(_zugriffEnum, out zugriff))
            {
                return false;
            }
            if (zugriff == null)
            {
                return false;
            }
            return (bool) zugriff;
        }

        /// <summary>
        /// Reads a numeric slot. It returns null when there is no occupation, the slot is missing
        /// or the text does not parse: "000" gives 0, "" gives null, "12x" gives null. Callers
        /// decide what null means: maxima turn it into int.MaxValue, minima and surcharges into 0,
        /// and the combination getters pass it on.
        /// </summary>
        private int? Wert(ZugriffEnum _zugriffEnum)
        {
            if (BerufsbezeichnungKranken == null)
            {
                return null;
            }
            int? wert;
            // int.TryParse accepts only whole numbers, so a value with a decimal point also gives
            // null.
            if (!GetBegrenzung(_zugriffEnum, out wert))
            {
                return null;
            }
            if (wert == null)
            {
                return null;
            }
            return (int) wert;
        }

        /// <summary>
        /// Looks up a member by its exact, case-sensitive name; an unknown name gives null instead
        /// of throwing. Used for the TA pair slots, whose names are assembled from numbers.
        /// </summary>
        private int? Wert(string _zugriff)
        {
            ZugriffEnum zugriffEnum;
            if (!Enum.TryParse(_zugriff, false, out zugriffEnum))
            {
                return null;
            }
            var result = Wert(zugriffEnum);
            return result;
        }

        /// <summary>
        /// Ist irgendein Tarif TS vollversicherbar ?
        /// </summary>
        /// <returns></returns>
        public bool TSVersbar(bool _istVollversicherung)
        {
            // True as soon as one of 1, 2, 3, 4 or 6 is both flagged insurable and has a maximum
            // above 0 for the current employee and new-business situation. With no occupation set,
            // every flag is true and every maximum is int.MaxValue, so the result is true.
            var result = TSKarenzzeitListe.Any(
                karenzzeit => TSxVersbar(karenzzeit, _istVollversicherung));
            return result;
        }

        /// <summary>
        /// Ist TSx(1, 4 ,6) vollversicherbar ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TSxVersbar(int _x)
        {
            // Only the five TS waiting periods map to a slot; any other number, such as 5, counts
            // as not insurable.
            switch (_x)
            {
                case 1:
                    return Versicherbar(ZugriffEnum.TS1_Versicherbar);
                case 2:
                    return Versicherbar(ZugriffEnum.TS2_Versicherbar);
                case 3:
                    return Versicherbar(ZugriffEnum.TS3_Versicherbar);
                case 4:
                    return Versicherbar(ZugriffEnum.TS4_Versicherbar);
                case 6:
                    return Versicherbar(ZugriffEnum.TS6_Versicherbar);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gibt es überhaupt irgendeinen Tarif (TS1, 2, 4, 6), der vollversicherbar ist mit Tagesatz > 0 ist.
        /// </summary>
        /// <param name="_x">Die Karenzzeit des Tarifs: TS1, 2, 4, 6</param>
        /// <param name="_istVollversicherung">Ist es eine Vollversicherung?</param>
        /// <returns></returns>
        public bool TSxVersbar(int _x, bool _istVollversicherung)
        {
            // Both parts are needed: a flagged tariff whose maximum is 0 still counts as not
            // insurable, while an unreadable maximum becomes int.MaxValue and passes.
            var karenzzeitVersbar = TSxVersbar(_x);
            var hatHoechst = TSxHoechst(_x, _istVollversicherung) > 0;
            return karenzzeitVersbar && hatHoechst;
        }

        /// <summary>
        /// Ist das TS vollversicherbar ?
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <returns></returns>
        private bool TSAlleinVersbar(int _karenzzeit)
        {
            // Chooses one of four stand-alone slots from HatMitarbeiter and IstNeugruendung; both
            // must be set before the call, for example by SetWerteAusPerson or the person-based
            // constructor.
            if (HatMitarbeiter)
            {
                if (IstNeugruendung)
                {
                    return TSxAlleinVersbarNeugruendungMitMitarb(_karenzzeit);
                }
                return TSxAlleinVersbarMitMitarb(_karenzzeit);
            }
            if (IstNeugruendung)
            {
                return TSxAlleinVersbarNeugruendungOhneMitarb(_karenzzeit);
            }
            return TSxAlleinVersbarOhneMitarb(_karenzzeit);
        }

        /// <summary>
        /// Ist TSx(1, 4 ,6) OHNE Mitarbeiter alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TSxAlleinVersbarOhneMitarb(int _x)
        {
            // Same mapping of waiting periods as TSxVersbar, reading the stand-alone flags without
            // employees; an unknown period gives false.
            switch (_x)
            {
                case 1:
                    return Versicherbar(ZugriffEnum.TS1_AlleinVersicherbarOhneMitarbeiter);
                case 2:
                    return Versicherbar(ZugriffEnum.TS2_AlleinVersicherbarOhneMitarbeiter);
                case 3:
                    return Versicherbar(ZugriffEnum.TS3_AlleinVersicherbarOhneMitarbeiter);
                case 4:
                    return Versicherbar(ZugriffEnum.TS4_AlleinVersicherbarOhneMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TS6_AlleinVersicherbarOhneMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TSx(1, 4 ,6) MIT Mitarbeitern alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TSxAlleinVersbarMitMitarb(int _x)
        {
            // Stand-alone flags with employees; unknown periods give false.
            switch (_x)
            {
                case 1:
                    return Versicherbar(ZugriffEnum.TS1_AlleinVersicherbarMitMitarbeiter);
                case 2:
                    return Versicherbar(ZugriffEnum.TS2_AlleinVersicherbarMitMitarbeiter);
                case 3:
                    return Versicherbar(ZugriffEnum.TS3_AlleinVersicherbarMitMitarbeiter);
                case 4:
                    return Versicherbar(ZugriffEnum.TS4_AlleinVersicherbarMitMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TS6_AlleinVersicherbarMitMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TSx(1, 4 ,6) bei Neugründung OHNE Mitarbeitern alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TSxAlleinVersbarNeugruendungOhneMitarb(int _x)
        {
            // Stand-alone flags for a new business without employees.
            switch (_x)
            {
                case 1:
                    return Versicherbar(ZugriffEnum.TS1_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                case 2:
                    return Versicherbar(ZugriffEnum.TS2_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                case 3:
                    return Versicherbar(ZugriffEnum.TS3_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                case 4:
                    return Versicherbar(ZugriffEnum.TS4_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TS6_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TSx(1, 4 ,6) bei Neugründung MIT Mitarbeiter alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TSxAlleinVersbarNeugruendungMitMitarb(int _x)
        {
            // Stand-alone flags for a new business with employees.
            switch (_x)
            {
                case 1:
                    return Versicherbar(ZugriffEnum.TS1_AlleinVersicherbarNeugruendungMitMitarbeiter);
                case 2:
                    return Versicherbar(ZugriffEnum.TS2_AlleinVersicherbarNeugruendungMitMitarbeiter);
                case 3:
                    return Versicherbar(ZugriffEnum.TS3_AlleinVersicherbarNeugruendungMitMitarbeiter);
                case 4:
                    return Versicherbar(ZugriffEnum.TS4_AlleinVersicherbarNeugruendungMitMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TS6_AlleinVersicherbarNeugruendungMitMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TS-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TSxHoechst(int _karenzzeit, bool _istVollversicherung)
        {
            // Eight-way choice: cover type first, then employees, then new business. Example:
            // supplementary cover, with employees, not a new business reads
            // TSx_HoechstZusatzMitMitarbeiter.
            if (_istVollversicherung)
            {
                if (HatMitarbeiter)
                {
                    if (IstNeugruendung)
                    {
                        return TSxHoechstVollNeugruendungMitMitarb(_karenzzeit);
                    }
                    else
                    {
                        return TSxHoechstVollMitMitarb(_karenzzeit);
                    }
                }
                if (IstNeugruendung)
                {
                    return TSxHoechstVollNeugruendungOhneMitarb(_karenzzeit);
                }
                return TSxHoechstVollOhneMitarb(_karenzzeit);
            }
            if (HatMitarbeiter)
            {
                if (IstNeugruendung)
                {
                    return TSxHoechstZusatzNeugruendungMitMitarb(_karenzzeit);
                }
                return TSxHoechstZusatzMitMitarb(_karenzzeit);
            }
            if (IstNeugruendung)
            {
                return TSxHoechstZusatzNeugruendungOhneMitarb(_karenzzeit);
            }
            return TSxHoechstZusatzOhneMitarb(_karenzzeit);
        }
       
        /// <summary>
        /// Ermittelt anhand von TS-Tarif, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TS-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_tarif">Der TS-Tarif</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TSxHoechst(string _tarif, bool _istVollversicherung)
        {
            // The first two characters are dropped and the rest is parsed as the waiting period:
            // "TS4" gives 4, "TS" gives 0 because it is too short, and "TS4A" gives 0 because the
            // parse fails.
            if (string.IsNullOrEmpty(_tarif) || _tarif.Length < 3)
            {
                return 0;
            }
            int karenzzeit;
            if (!int.TryParse(_tarif.Remove(0, 2), out karenzzeit))
            {
                return 0;
            }
            return TSxHoechst(karenzzeit, _istVollversicherung);
        }

        /// <summary>
        /// Ermittelt anhand von TS-Tarif, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TS-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_tarif">Der TS-Tarif</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TSxHoechst(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // Non-TS tariffs give 0; for TS tariffs the waiting period comes from the tariff id.
            if (!_tarif.IstTS())
            {
                return 0;
            }
            return TSxHoechst(_tarif.GetKarenzzeitAusTarifID(), _istVollversicherung);
        }

        /// <summary>
        /// Der Zuschlag ist bei TS1 immer 0, bei den übrigen Karenzzeiten je nach Beruf.
        /// </summary>
        /// <param name="_x">Die Karenzzeit (1, 2, 3, 4, 6) die Versicherung</param>
        /// <returns></returns>
        protected int TSxZuschlag(int _x)
        {
            // TS1 never has a surcharge. Other periods read their slot and treat a missing value
            // as 0, not as unlimited.
            switch (_x)
            {
                case 1:
                    return 0;
                case 2:
                    return Wert(ZugriffEnum.TS2_Zuschlag) ?? 0;
                case 3:
                    return Wert(ZugriffEnum.TS3_Zuschlag) ?? 0;
                case 4:
                    return Wert(ZugriffEnum.TS4_Zuschlag) ?? 0;
                case 6:
                    return Wert(ZugriffEnum.TS6_Zuschlag) ?? 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TS1, TS2, TS3, TS4, TS6 ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstVollOhneMitarb(int _x)
        {
            // Unknown waiting periods give 0 and an unreadable slot gives int.MaxValue: "250"
            // gives 250, "" gives int.MaxValue, and period 5 gives 0.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstVollOhneMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstVollOhneMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstVollOhneMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstVollOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstVollOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            // null means no limit was delivered, so the cap becomes int.MaxValue; an explicit
            // "000" still gives 0.
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TS1, TS2, TS3, TS4, TS6 mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstVollMitMitarb(int _x)
        {
            // Same scheme for full cover with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstVollMitMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstVollMitMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstVollMitMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstVollMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstVollMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            // A missing value again means no cap.
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TS1, TS2, TS3, TS4, TS6 für Neugründung ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstVollNeugruendungOhneMitarb(int _x)
        {
            // Same scheme for full cover in a new business without employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TS1, TS2, TS3, TS4, TS6 für Neugründung mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstVollNeugruendungMitMitarb(int _x)
        {
            // Same scheme for full cover in a new business with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Der Höchstzusatzbetrag bei TS1, TS2, TS4, TS6 ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstZusatzOhneMitarb(int _x)
        {
            // Supplementary maxima without employees use the same 0 / int.MaxValue rules.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstZusatzOhneMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstZusatzOhneMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstZusatzOhneMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstZusatzOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstZusatzOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Der Höchstzusatzbetrag bei TS1, TS2, TS4, TS6 mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstZusatzMitMitarb(int _x)
        {
            // Supplementary maxima with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstZusatzMitMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstZusatzMitMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstZusatzMitMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstZusatzMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstZusatzMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Zusatzversicherung bei TS1, TS2, TS3, TS4, TS6 für Neugründung ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstZusatzNeugruendungOhneMitarb(int _x)
        {
            // Supplementary maxima for a new business without employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Zusatzversicherung bei TS1, TS2, TS3, TS4, TS6 für Neugründung mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TSxHoechstZusatzNeugruendungMitMitarb(int _x)
        {
            // Supplementary maxima for a new business with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 1:
                    hoechstsatz = Wert(ZugriffEnum.TS1_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                case 2:
                    hoechstsatz = Wert(ZugriffEnum.TS2_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TS3_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                case 4:
                    hoechstsatz = Wert(ZugriffEnum.TS4_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TS6_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TS-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int? TSKombi1Bis4Hoechst(bool _istVollversicherung)
        {
            // Uses the same eight-way choice as TSxHoechst, but for the TS1+TS4 slots.
            ZugriffEnum zugriff;
            if (_istVollversicherung)
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS4_HoechstVollNeugruendungMitMitarbeiter : ZugriffEnum.TS1_TS4_HoechstVollMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS4_HoechstVollNeugruendungOhneMitarbeiter : ZugriffEnum.TS1_TS4_HoechstVollOhneMitarbeiter;
                }
            }
            else
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungMitMitarbeiter : ZugriffEnum.TS1_TS4_HoechstZusatzMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS4_HoechstZusatzNeugruendungOhneMitarbeiter : ZugriffEnum.TS1_TS4_HoechstZusatzOhneMitarbeiter;
                }
            }
            // Unlike the single-tariff maxima, the combination returns null when the slot cannot
            // be read, so callers must handle a missing cap themselves.
            return Wert(zugriff);
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TS-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int? TSKombi1Bis6Hoechst(bool _istVollversicherung)
        {
            // Same choice over the TS1+TS6 slots.
            ZugriffEnum zugriff;
            if (_istVollversicherung)
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS6_HoechstVollNeugruendungMitMitarbeiter : ZugriffEnum.TS1_TS6_HoechstVollMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS6_HoechstVollNeugruendungOhneMitarbeiter : ZugriffEnum.TS1_TS6_HoechstVollOhneMitarbeiter;
                }
            }
            else
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS6_HoechstZusatzNeugruendungMitMitarbeiter : ZugriffEnum.TS1_TS6_HoechstZusatzMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TS1_TS6_HoechstZusatzNeugruendungOhneMitarbeiter : ZugriffEnum.TS1_TS6_HoechstZusatzOhneMitarbeiter;
                }
            }
            // Also passes null through instead of turning it into int.MaxValue.
            return Wert(zugriff);
        }

        // --------------------------- TF (Grund- / Vollfähigkeitstarife) ---------------------------------
        
        /// <summary>
        /// Ist irgendein Tarif TF vollversicherbar ?
        /// </summary>
        /// <returns></returns>
        public bool TFVersbar(bool _istVollversicherung)
        {
            // Waiting periods 3 and 6 only, with the same rule as TSVersbar: flagged insurable and
            // a maximum above 0.
            var result = TFKarenzzeitListe.Any(karenzzeit => TFxVersbar(karenzzeit) && TFxHoechst(karenzzeit, _istVollversicherung) > 0);
            return result;
        }

        /// <summary>
        /// Ist TFx(3, 6) vollversicherbar ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TFxVersbar(int _x)
        {
            // Only TF3 and TF6 have slots; any other number gives false.
            switch (_x)
            {
                case 3:
                    return Versicherbar(ZugriffEnum.TF3_Versicherbar);
                case 6:
                    return Versicherbar(ZugriffEnum.TF6_Versicherbar);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist das TF vollversicherbar ?
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <returns></returns>
        private bool TFAlleinVersbar(int _karenzzeit)
        {
            // Same four-way slot choice as TSAlleinVersbar, over the TF stand-alone flags.
            if (HatMitarbeiter)
            {
                if (IstNeugruendung)
                {
                    return TFxAlleinVersbarNeugruendungMitMitarb(_karenzzeit);
                }
                return TFxAlleinVersbarMitMitarb(_karenzzeit);
            }
            if (IstNeugruendung)
            {
                return TFxAlleinVersbarNeugruendungOhneMitarb(_karenzzeit);
            }
            return TFxAlleinVersbarOhneMitarb(_karenzzeit);
        }

        /// <summary>
        /// Ist TFx(3, 6) OHNE Mitarbeiter alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TFxAlleinVersbarOhneMitarb(int _x)
        {
            // Stand-alone TF flags without employees.
            switch (_x)
            {
                case 3:
                    return Versicherbar(ZugriffEnum.TF3_AlleinVersicherbarOhneMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TF6_AlleinVersicherbarOhneMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TFx(3, 6) MIT Mitarbeitern alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TFxAlleinVersbarMitMitarb(int _x)
        {
            // Stand-alone TF flags with employees.
            switch (_x)
            {
                case 3:
                    return Versicherbar(ZugriffEnum.TF3_AlleinVersicherbarMitMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TF6_AlleinVersicherbarMitMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TFx(3, 6) bei Neugründung OHNE Mitarbeitern alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TFxAlleinVersbarNeugruendungOhneMitarb(int _x)
        {
            // Stand-alone TF flags for a new business without employees.
            switch (_x)
            {
                case 3:
                    return Versicherbar(ZugriffEnum.TF3_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TF6_AlleinVersicherbarNeugruendungOhneMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ist TFx(3, 6) bei Neugründung MIT Mitarbeiter alleinversicherbar (und vollversicherbar) ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TFxAlleinVersbarNeugruendungMitMitarb(int _x)
        {
            // Stand-alone TF flags for a new business with employees.
            switch (_x)
            {
                case 3:
                    return Versicherbar(ZugriffEnum.TF3_AlleinVersicherbarNeugruendungMitMitarbeiter);
                case 6:
                    return Versicherbar(ZugriffEnum.TF6_AlleinVersicherbarNeugruendungMitMitarbeiter);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TF-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TFxHoechst(int _karenzzeit, bool _istVollversicherung)
        {
            // Same eight-way choice as TSxHoechst, over the TF slots.
            if (_istVollversicherung)
            {
                if (HatMitarbeiter)
                {
                    if (IstNeugruendung)
                    {
                        return TFxHoechstVollNeugruendungMitMitarb(_karenzzeit);
                    }
                    return TFxHoechstVollMitMitarb(_karenzzeit);
                }
                if (IstNeugruendung)
                {
                    return TFxHoechstVollNeugruendungOhneMitarb(_karenzzeit);
                }
                return TFxHoechstVollOhneMitarb(_karenzzeit);
            }
            if (HatMitarbeiter)
            {
                if (IstNeugruendung)
                {
                    return TFxHoechstZusatzNeugruendungMitMitarb(_karenzzeit);
                }
                return TFxHoechstZusatzMitMitarb(_karenzzeit);
            }
            if (IstNeugruendung)
            {
                return TFxHoechstZusatzNeugruendungOhneMitarb(_karenzzeit);
            }
            return TFxHoechstZusatzOhneMitarb(_karenzzeit);
        }
       
        /// <summary>
        /// Ermittelt anhand von TF-Tarif, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche  TF-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_tarif">Der TF-Tarif</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TFxHoechst(string _tarif, bool _istVollversicherung)
        {
            // Same parsing as the TS variant: "TF6" gives 6, while a short or non-numeric rest
            // gives 0.
            if (string.IsNullOrEmpty(_tarif) || _tarif.Length < 3)
            {
                return 0;
            }
            int karenzzeit;
            if (!int.TryParse(_tarif.Remove(0, 2), out karenzzeit))
            {
                return 0;
            }
            return TFxHoechst(karenzzeit, _istVollversicherung);
        }

        /// <summary>
        /// Ermittelt anhand von TF-Tarif, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TF-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_tarif">Der TF-Tarif</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TFxHoechst(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // Non-TF tariffs give 0; for TF the waiting period comes from the tariff id.
            if (!_tarif.IstTF())
            {
                return 0;
            }
            return TFxHoechst(_tarif.GetKarenzzeitAusTarifID(), _istVollversicherung);
        }

        /// <summary>
        /// Der Zuschlag ist bei TF1 immer 0, bei TF3 und TF6 je nach Beruf.
        /// </summary>
        /// <param name="_x">Die Karenzzeit (1, 3, 6) die Versicherung</param>
        /// <returns></returns>
        protected int TFxZuschlag(int _x)
        {
            // Period 1 returns 0 without reading a slot; 3 and 6 read their surcharge slot, and a
            // missing value gives 0.
            switch (_x)
            {
                case 1:
                    return 0;
                case 3:
                    return Wert(ZugriffEnum.TF3_Zuschlag) ?? 0;
                case 6:
                    return Wert(ZugriffEnum.TF6_Zuschlag) ?? 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TF3, TF6 ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstVollOhneMitarb(int _x)
        {
            // Only 3 and 6 map to a slot; other periods give 0 and an unreadable slot gives
            // int.MaxValue.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstVollOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstVollOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TF3, TF6 mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstVollMitMitarb(int _x)
        {
            // Full cover with employees, same rules.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstVollMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstVollMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TF3, TF6 für Neugründung ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstVollNeugruendungOhneMitarb(int _x)
        {
            // Full cover for a new business without employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstVollNeugruendungOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Vollversicherung bei TF3, TF6 für Neugründung mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstVollNeugruendungMitMitarb(int _x)
        {
            // Full cover for a new business with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstVollNeugruendungMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Der Höchstzusatzbetrag bei TF3, TF6 ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstZusatzOhneMitarb(int _x)
        {
            // Supplementary cover without employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstZusatzOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstZusatzOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Der Höchstzusatzbetrag bei TF3, TF6 mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstZusatzMitMitarb(int _x)
        {
            // Supplementary cover with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstZusatzMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstZusatzMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Zusatzversicherung bei TF3, TF6 für Neugründung ohne Mitarbeiter
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstZusatzNeugruendungOhneMitarb(int _x)
        {
            // Supplementary cover for a new business without employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstZusatzNeugruendungOhneMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Höchstgrenze für die Zusatzversicherung bei TF3, TF6 für Neugründung mit Mitarbeitern
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        protected int TFxHoechstZusatzNeugruendungMitMitarb(int _x)
        {
            // Supplementary cover for a new business with employees.
            int? hoechstsatz;
            switch (_x)
            {
                case 3:
                    hoechstsatz = Wert(ZugriffEnum.TF3_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TF6_HoechstZusatzNeugruendungMitMitarbeiter);
                    break;
                default:
                    return 0;
            }
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TF-Höchstsätze versichert werden können
        /// </summary>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        private int? TFKombiHoechst(bool _istVollversicherung)
        {
            // Selects the TF3+TF6 slot with the same eight-way choice; the public overload first
            // checks the tariff pair.
            ZugriffEnum zugriff;
            if (_istVollversicherung)
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TF3_TF6_HoechstVollNeugruendungMitMitarbeiter : ZugriffEnum.TF3_TF6_HoechstVollMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TF3_TF6_HoechstVollNeugruendungOhneMitarbeiter : ZugriffEnum.TF3_TF6_HoechstVollOhneMitarbeiter;
                }
            }
            else
            {
                if (HatMitarbeiter)
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TF3_TF6_HoechstZusatzNeugruendungMitMitarbeiter : ZugriffEnum.TF3_TF6_HoechstZusatzMitMitarbeiter;
                }
                else
                {
                    zugriff = IstNeugruendung ? ZugriffEnum.TF3_TF6_HoechstZusatzNeugruendungOhneMitarbeiter : ZugriffEnum.TF3_TF6_HoechstZusatzOhneMitarbeiter;
                }
            }
            // A missing combination value stays null.
            return Wert(zugriff);
        }

        /// <summary>
        /// Ermittelt anhand von Karenzzeit, Mitarbeiteranzahl, Neugründung und Versicherungsart, welche TF-Höchstsätze für die Kombination TF3 + TF6 versichert werden können
        /// </summary>
        /// <param name="_istVollversicherung"></param>
        /// <param name="_tarif1"></param>
        /// <param name="_tarif2"></param>
        /// <returns></returns>
        public int? TFKombiHoechst(bool _istVollversicherung, BT_Tarif _tarif1, BT_Tarif _tarif2)
        {
            // Accepts the pair in either order, TF3+TF6 or TF6+TF3; a null tariff or any other
            // pair returns null.
            if (_tarif1 == null || _tarif2 == null || (!_tarif1.IstTF3() || !_tarif2.IstTF6()) && (!_tarif2.IstTF3() || !_tarif1.IstTF6()))
            {
                return null;
            }
            return TFKombiHoechst(_istVollversicherung);
        }

        /// <summary>
        /// Sind TS/TF x versicherbar? Ohne Bedingungen
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_freiberufler"></param>
        /// <returns></returns>
        public bool TFTSxVersbar(int _x, bool _freiberufler)
        {
            // _freiberufler chooses the tariff family: true reads the TF slots and false the TS
            // slots, for the same waiting period number.
            if (!_freiberufler)
            {
                return TSxVersbar(_x);
            }
            return TFxVersbar(_x);
        }

        /// <summary>
        /// Ermitteln der Limits für den TS/TF von x ohne Bedingungen
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_istVollversicherung"></param>
        /// <param name="_freiberufler"></param>
        /// <returns></returns>
        public int TFTSxHoechst(int _x, bool _istVollversicherung, bool _freiberufler)
        {
            // Same family switch for the maxima.
            if (!_freiberufler)
            {
                return TSxHoechst(_x, _istVollversicherung);
            }
            return TFxHoechst(_x, _istVollversicherung);
        }

        /// <summary>
        /// Ermitteln der Limits für den TS/TF von x ohne Bedingungen
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <param name="_freiberufler"></param>
        /// <returns></returns>
        public int TFTSxHoechst(string _tarif, bool _istVollversicherung, bool _freiberufler)
        {
            // The string is parsed as in TSxHoechst before the family switch, so "TS4" and "TF4"
            // both give period 4.
            if (string.IsNullOrEmpty(_tarif) || _tarif.Length < 3)
            {
                return 0;
            }
            int karenzzeit;
            if (!int.TryParse(_tarif.Remove(0, 2), out karenzzeit))
            {
                return 0;
            }
            return TFTSxHoechst(karenzzeit, _istVollversicherung, _freiberufler);
        }

        // --------------------------- TA (Arbeitgeberfinanziertes Krankengeld) ---------------------------------

        /// <summary>
        /// Ist irgendein Tarif TA vollversicherbar ?
        /// </summary>
        /// <returns></returns>
        public bool TAVersbar()
        {
            // True when any of 6, 13, 26 or 52 is flagged insurable; unlike TS and TF, no maximum
            // is checked.
            var result = TAKarenzzeitListe.Any(karenzzeit => TAxVersbar(karenzzeit));
            return result;
        }

        /// <summary>
        /// Ist TAx(6, 13, 26, 52) versicherbar ?
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public bool TAxVersbar(int _x)
        {
            // Only the four TA waiting periods map to a slot.
            switch (_x)
            {
                case 6:
                    return Versicherbar(ZugriffEnum.TA6_Versicherbar);
                case 13:
                    return Versicherbar(ZugriffEnum.TA13_Versicherbar);
                case 26:
                    return Versicherbar(ZugriffEnum.TA26_Versicherbar);
                case 52:
                    return Versicherbar(ZugriffEnum.TA52_Versicherbar);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Die Mindestgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TAxMindest(int _karenzzeit, bool _istVollversicherung)
        {
            // Full cover reads the Voll minimum; anything else reads the ZALRORIX minimum.
            if (_istVollversicherung)
            {
                return TAxMindestsatzVoll(_karenzzeit);
            }
            return TAxMindestsatzZALRORIX(_karenzzeit);
        }

        /// <summary>
        /// Die Mindestgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_tarif">Bsp: TA1346Voll, TA113146Ergaenzung</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TAxMindest(string _tarif, bool _istVollversicherung)
        {
            // "TA13" gives 13 and "TA6" gives 6; any trailing text makes the parse fail and gives
            // 0.
            if (string.IsNullOrEmpty(_tarif) || _tarif.Length < 3)
            {
                return 0;
            }
            int karenzzeit;
            if (!int.TryParse(_tarif.Remove(0, 2), out karenzzeit))
            {
                return 0;
            }
            return TAxMindest(karenzzeit, _istVollversicherung);
        }

        /// <summary>
        /// Die Mindestgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        private int TAxMindest(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // Non-TA tariffs give 0.
            if (!_tarif.IstTA())
            {
                return 0;
            }
            return TAxMindest(_tarif.GetKarenzzeitAusTarifID(), _istVollversicherung);
        }

        /// <summary>
        /// Die Höchstgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_karenzzeit"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        private int TAxHoechst(int _karenzzeit, bool _istVollversicherung)
        {
            // Same Voll/ZALRORIX switch as for the minimum.
            if (_istVollversicherung)
            {
                return TAxHoechstsatzVoll(_karenzzeit);
            }
            return TAxHoechstsatzZALRORIX(_karenzzeit);
        }

        /// <summary>
        /// Die Höchstgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_tarif">Bsp: TA1346Voll, TA113146Ergaenzung</param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int TAxHoechst(string _tarif, bool _istVollversicherung)
        {
            // Same parsing as TAxMindest.
            if (string.IsNullOrEmpty(_tarif) || _tarif.Length < 3)
            {
                return 0;
            }
            int karenzzeit;
            if (!int.TryParse(_tarif.Remove(0, 2), out karenzzeit))
            {
                return 0;
            }
            return TAxHoechst(karenzzeit, _istVollversicherung);
        }

        /// <summary>
        /// Die Höchstgrenze für die TA6, TA13, TA26, TA52
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        private int TAxHoechst(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // Non-TA tariffs give 0.
            if (!_tarif.IstTA())
            {
                return 0;
            }
            return TAxHoechst(_tarif.GetKarenzzeitAusTarifID(), _istVollversicherung);
        }

        /// <summary>
        /// Der Mindestsatz für die TA6ZALRORIX, TA13ZALRORIX, TA26ZALRORIX, TA52ZALRORIX
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        private int TAxMindestsatzZALRORIX(int _x)
        {
            // Only 6, 13, 26 and 52 map to a slot.
            int? mindestsatz;
            switch (_x)
            {
                case 6:
                    mindestsatz = Wert(ZugriffEnum.TA6_Mindestsatz_ZALRORIX);
                    break;
                case 13:
                    mindestsatz = Wert(ZugriffEnum.TA13_Mindestsatz_ZALRORIX);
                    break;
                case 26:
                    mindestsatz = Wert(ZugriffEnum.TA26_Mindestsatz_ZALRORIX);
                    break;
                case 52:
                    mindestsatz = Wert(ZugriffEnum.TA52_Mindestsatz_ZALRORIX);
                    break;
                default:
                    return 0;
            }
            // A missing minimum counts as 0, i.e. no lower bound.
            return mindestsatz ?? 0;
        }

        /// <summary>
        /// Der Höchstsatz für die TA6ZALRORIX, TA13ZALRORIX, TA26ZALRORIX, TA52ZALRORIX
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        private int TAxHoechstsatzZALRORIX(int _x)
        {
            // Same mapping for the ZALRORIX maxima.
            int? hoechstsatz;
            switch (_x)
            {
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TA6_Hoechstsatz_ZALRORIX);
                    break;
                case 13:
                    hoechstsatz = Wert(ZugriffEnum.TA13_Hoechstsatz_ZALRORIX);
                    break;
                case 26:
                    hoechstsatz = Wert(ZugriffEnum.TA26_Hoechstsatz_ZALRORIX);
                    break;
                case 52:
                    hoechstsatz = Wert(ZugriffEnum.TA52_Hoechstsatz_ZALRORIX);
                    break;
                default:
                    return 0;
            }
            // A missing maximum means no cap.
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Einkommensgrenze für TA6ZALRORIX, TA13ZALRORIX, TA26ZALRORIX, TA52ZALRORIX
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public int TAxEinkommensgrenzeZALRORIX(int _x)
        {
            // Same mapping for the ZALRORIX income limits.
            int? einkommensgrenze;
            switch (_x)
            {
                case 6:
                    einkommensgrenze = Wert(ZugriffEnum.TA6_Einkommensgrenze_ZALRORIX);
                    break;
                case 13:
                    einkommensgrenze = Wert(ZugriffEnum.TA13_Einkommensgrenze_ZALRORIX);
                    break;
                case 26:
                    einkommensgrenze = Wert(ZugriffEnum.TA26_Einkommensgrenze_ZALRORIX);
                    break;
                case 52:
                    einkommensgrenze = Wert(ZugriffEnum.TA52_Einkommensgrenze_ZALRORIX);
                    break;
                default:
                    return 0;
            }
            // An unreadable income limit means no limit (int.MaxValue); the NormRisk default
            // "00000" gives 0 instead.
            return einkommensgrenze ?? int.MaxValue;
        }

        /// <summary>
        /// Die Mindestgrenze für die TA6VOLL, TA13VOLL, TA26VOLL, TA52VOLL
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        private int TAxMindestsatzVoll(int _x)
        {
            // Same mapping for the Voll minima.
            int? mindestsatz;
            switch (_x)
            {
                case 6:
                    mindestsatz = Wert(ZugriffEnum.TA6_Mindestsatz_Voll);
                    break;
                case 13:
                    mindestsatz = Wert(ZugriffEnum.TA13_Mindestsatz_Voll);
                    break;
                case 26:
                    mindestsatz = Wert(ZugriffEnum.TA26_Mindestsatz_Voll);
                    break;
                case 52:
                    mindestsatz = Wert(ZugriffEnum.TA52_Mindestsatz_Voll);
                    break;
                default:
                    return 0;
            }
            // A missing Voll minimum also counts as 0.
            return mindestsatz ?? 0;
        }

        /// <summary>
        /// Die Höchstgrenze für die TA6VOLL, TA13VOLL, TA26VOLL, TA52VOLL
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        private int TAxHoechstsatzVoll(int _x)
        {
            // Same mapping for the Voll maxima.
            int? hoechstsatz;
            switch (_x)
            {
                case 6:
                    hoechstsatz = Wert(ZugriffEnum.TA6_Hoechstsatz_Voll);
                    break;
                case 13:
                    hoechstsatz = Wert(ZugriffEnum.TA13_Hoechstsatz_Voll);
                    break;
                case 26:
                    hoechstsatz = Wert(ZugriffEnum.TA26_Hoechstsatz_Voll);
                    break;
                case 52:
                    hoechstsatz = Wert(ZugriffEnum.TA52_Hoechstsatz_Voll);
                    break;
                default:
                    return 0;
            }
            // A missing Voll maximum means no cap.
            return hoechstsatz ?? int.MaxValue;
        }

        /// <summary>
        /// Die Einkommensgrenze für TA6VOLL, TA13VOLL, TA26VOLL, TA52VOLL
        /// </summary>
        /// <param name="_x"></param>
        /// <returns></returns>
        public int TAxEinkommensgrenzeVoll(int _x)
        {
            // Same mapping for the Voll income limits.
            int? einkommensgrenze;
            switch (_x)
            {
                case 6:
                    einkommensgrenze = Wert(ZugriffEnum.TA6_Einkommensgrenze_Voll);
                    break;
                case 13:
                    einkommensgrenze = Wert(ZugriffEnum.TA13_Einkommensgrenze_Voll);
                    break;
                case 26:
                    einkommensgrenze = Wert(ZugriffEnum.TA26_Einkommensgrenze_Voll);
                    break;
                case 52:
                    einkommensgrenze = Wert(ZugriffEnum.TA52_Einkommensgrenze_Voll);
                    break;
                default:
                    return 0;
            }
            // As with ZALRORIX, a missing limit becomes int.MaxValue.
            return einkommensgrenze ?? int.MaxValue;
        }

        /// <summary>
        /// Bsp: TA6TA52 - TA146152Gesamt - Hoechstsatz
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <returns></returns>
        protected int TAxTAyHoechstsatzZALRORIX(int _x, int _y)
        {
            // The enum name is built from the two waiting periods. For example, 6 and 52 give
            // "TA6_TA52_Hoechstsatz_ZALRORIX", and any pair without a member of that name means no cap.
            var result = Wert($"TA{_x}_TA{_y}_Hoechstsatz_ZALRORIX");
            // A pair slot left at "00000" returns 0 here, not int.MaxValue.
            return result ?? int.MaxValue;
        }

        /// <summary>
        /// Bsp: TA6TA52 - TA146152Gesamt - Hoechstsatz
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <returns></returns>
        protected int TAxTAyHoechstsatzVoll(int _x, int _y)
        {
            // Same naming scheme as the ZALRORIX variant with the Voll suffix; for example, 13 and
            // 26 name no member and give int.MaxValue.
            var result = Wert($"TA{_x}_TA{_y}_Hoechstsatz_Voll");
            return result ?? int.MaxValue;
        }

        /// <summary>
        /// Ist der Beruf für den Krankenanbieter versicherbar?
        /// 
        /// Prüft bei einer Neugründung zusätzlich die Versicherbarkeit der Person im Rahmen der Neugründung
        /// </summary>
        /// <param name="_istVollversicherung"></param>
        /// <param name="_ablehnungWegenNeugruendung"></param>
        /// <returns></returns>
        public bool BerufVersicherbar(bool _istVollversicherung, out bool _ablehnungWegenNeugruendung)
        {
            // The general flag must read as true; an unreadable slot and a "0" both reject without
            // blaming the new business.
            bool? versicherbar;
            if (!GetBegrenzung(ZugriffEnum.BerufVersicherbar, out versicherbar) || versicherbar != true)
            {
                _ablehnungWegenNeugruendung = false;
                return false;
            }
            // Only for a new business is the separate check made; its rejection sets the out flag
            // so callers can tell the two reasons apart.
            if (IstNeugruendung)
            {
                if (!PersonVersicherbarNeugruendung(this, false, false))
                {
                    _ablehnungWegenNeugruendung = true;
                    return false;
                }
            }
            // The out value is assigned on every path, as the language requires.
            _ablehnungWegenNeugruendung = false;
            return true;
        }

        /// <summary>
        /// Kann die Person vom Krankenversicherer versichert werden?
        /// 
        /// Nutzt die anderen Methoden und ist deswegen optimiert
        /// Nutzt _istNeugruendung und _hatMitarbeiter aus der Berufsexistenz der Person
        /// Nutzt nicht beruf, kassenbezeichnung, mitarbeiteranzahl, selbststaendigSeit außerhalb von der Methode.
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public bool Versicherbar(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // For TS and TF the result covers all waiting periods of the family, not just the
            // tariff's own. TA ignores the cover type, and any other tariff counts as insurable.
            if (_tarif.IstTS())
            {
                return TSVersbar(_istVollversicherung);
            }
            if (_tarif.IstTF())
            {
                return TFVersbar(_istVollversicherung);
            }
            if (_tarif.IstTA())
            {
                return TAVersbar();
            }
            return true;
        }

        /// <summary>
        /// Kann die Person vom Krankenversicherer alleine versichert werden, d.h. ohne Mitarbeiter?
        /// 
        /// Nutzt die anderen Methoden und ist deswegen optimiert
        /// Nutzt _istNeugruendung und _hatMitarbeiter aus der Berufsexistenz der Person
        /// Nutzt nicht beruf, kassenbezeichnung, mitarbeiteranzahl, selbststaendigSeit außerhalb von der Methode.
        /// </summary>
        /// <param name="_tarif"></param>
        /// <returns></returns>
        public bool AlleinVersicherbar(BT_Tarif _tarif)
        {
            // Stand-alone checks use the tariff's own waiting period, taken from its id; TA and
            // all other tariffs pass.
            if (_tarif.IstTS())
            {
                return TSAlleinVersbar(_tarif.GetKarenzzeitAusTarifID());
            }
            if (_tarif.IstTF())
            {
                return TFAlleinVersbar(_tarif.GetKarenzzeitAusTarifID());
            }
            return true;
        }

        /// <summary>
        /// Hoechsttagessatz eines BerufsTarifs
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int HoechstTagessatz(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // TF is tested before TS and TA; a tariff that belongs to none of these families has a
            // maximum of 0.
            if (_tarif.IstTF())
            {
                return TFxHoechst(_tarif, _istVollversicherung);
            }
            if (_tarif.IstTS())
            {
                return TSxHoechst(_tarif, _istVollversicherung);
            }
            if (_tarif.IstTA())
            {
                return TAxHoechst(_tarif, _istVollversicherung);
            }
            return 0;
        }

        /// <summary>
        /// Mindesttagessatz eines TA-Tarifs
        /// </summary>
        /// <param name="_tarif"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int MindestTagessatz(BT_Tarif _tarif, bool _istVollversicherung)
        {
            // Only TA tariffs have minima; all others return 0.
            if (_tarif.IstTA())
            {
                return TAxMindest(_tarif, _istVollversicherung);
            }
            return 0;
        }

        /// <summary>
        /// Hoechsttagessatz einer Tarifkombination aus 2 TF, bzw 2 TS-Tarifen.
        /// Falls eine andere Tarifkombi übergeben wird, gibt es eine Exception.
        /// </summary>
        /// <param name="_tarif1"></param>
        /// <param name="_tarif2"></param>
        /// <param name="_istVollversicherung"></param>
        /// <returns></returns>
        public int? HoechstTagessatz(BT_Tarif _tarif1, BT_Tarif _tarif2, bool _istVollversicherung)
        {
            // Two TF tariffs go through the pair check and may yield null. Two TS tariffs always
            // read the TS1+TS4 combination slot, whatever their waiting periods.
            if (_tarif1.IstTF() && _tarif2.IstTF())
            {
                return TFKombiHoechst(_istVollversicherung, _tarif1, _tarif2);
            }
            if (_tarif1.IstTS() && _tarif2.IstTS())
            {
                return TSKombi1Bis4Hoechst(_istVollversicherung);
            }
            // Mixed pairs, or pairs outside TS and TF, end in an exception rather than in null.
            throw new Exception("Fehler in HoechstTagessatz(BT_Tarif _tarif1, BT_Tarif _tarif2, bool _istVollversicherung): Die übergebenen Tarif müssen beide TF oder beide TS sein.");
        }
    }
}
