/*
 * Builds the print blocks (BT_DruckInfo) for a health-insurance printout: notes on contributions
 * by age group, and tariff-specific notes. ErzeugeAltersgruppenHinweis uses IstBKv to pick one of
 * two static builders. Both read the tarif's age bands and emit a header block, one block per band
 * and a closing payment-mode block, chained into one group through the group flags.
 * ErzeugeTarifhinweisGruppen picks a fixed set of blocks from a tariff-ID string. For some IDs it
 * trims a shared karenzzeit element, or adds blocks, depending on which tariffs are in the passed
 * ID collection. Each method returns a new list, which is empty when nothing applies.
 */
namespace SYRIVO.Net.BL.KrankenDruck
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Kranken;

    /// <summary>
    /// Komplette Logik für den Krankenveriscuerungsdruck.
    /// </summary>
    /// <seealso cref="SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis" />
    public partial class BT_KrankenDruck : BL.KrankenBasis.BT_KrankenBasis
    {
        /// <summary>
        /// Erzeugt den Hinweis auf Altersgruppe.
        /// </summary>
        /// <param name="tarif">Der Tarif.</param>
        /// <returns>Eine Aufzählung der Bausteine.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeAltersgruppenHinweis(BT_Tarif tarif)
        {
            // The BKV variant prints every complete age band under a header without variables. The
            // standard variant drops the first band and lists the starting ages in its header.
            if (!this.IstBKv())
            {
                return ErzeugeAltersgruppenHinweisStandard(tarif);
            }
            else
            {
                return ErzeugeAltersgruppenHinweisBkv(tarif);
            }
        }

        /// <summary>
        /// Erzeugt den Hinweis auf Altersgruppe.
        /// </summary>
        /// <param name="tarif">Der Tarif.</param>
        /// <returns>Eine Aufzählung der Bausteine.</returns>
        private static IEnumerable<BT_DruckInfo> ErzeugeAltersgruppenHinweisStandard(BT_Tarif tarif)
        {
            // A null tarif or no usable band leaves this list empty, so the caller gets no blocks
            // at all rather than a header without rows.
            List<BT_DruckInfo> liste = new List<BT_DruckInfo>();
            IEnumerable<BT_BeitragNachAltersgruppe> altersgruppen = null;
            if (tarif != null)
            {
                // Skip(1) drops the first entry before the completeness filter runs, so that entry
                // is left out even when it is complete. The query is lazy and is evaluated again
                // by each Any, Count, Take, Skip and Last below.
                altersgruppen = tarif.BeitragNachAltersgruppe.OfType<BT_BeitragNachAltersgruppe>().Skip(1);
                // Only bands with start age, end age and amount all set are kept, so the Value
                // accesses on Betrag below always find a value.
                altersgruppen = altersgruppen.Where(ag => ag.AlterVon.HasValue && ag.AlterBis.HasValue && ag.Betrag.HasValue);
            }

            if ((altersgruppen != null) && altersgruppen.Any())
            {
                List<BT_DruckVarWert> vws = new List<BT_DruckVarWert>();
                StringBuilder st = new StringBuilder();
                // The header variable "von" lists the starting ages of all kept bands, joined by
                // ", " and a final " bzw. ".
                if (altersgruppen.Count() > 1)
                {
                    // Example: starting ages 21, 30 and 40 give Count 3. Take(1) appends "21., ",
                    // then the last two give "30. bzw. 40", so the text reads "21., 30. bzw. 40".
                    // With exactly two bands Take(0) appends nothing.
                    foreach (BT_BeitragNachAltersgruppe altAg in altersgruppen.Take(altersgruppen.Count() - 2))
                    {
                        st.Append(altAg.AlterVon).Append("., ");
                    }

                    var letztenZwei = altersgruppen.Skip(altersgruppen.Count() - 2);
                    st.Append(letztenZwei.First().AlterVon).Append(". bzw. ").Append(letztenZwei.Last().AlterVon);
                }
                else
                {
                    // A single band yields just its start age, e.g. "21", without the trailing
                    // period used in the list form.
                    st.Append(altersgruppen.First().AlterVon);
                }

                vws.Add(new BT_DruckVarWert("von", st.ToString()));
                // This header opens the group (ErsterBausteinInGruppe), and every following block
                // sets AnGruppeAnhaengen so it is attached to the same group.
                BT_DruckInfo info = new BT_DruckInfo("BT082A000", vws) { VariantenNrInReport = 820, Abstand = BT_BausteinAbstand.mit2Leerzeilen, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                liste.Add(info);
                // All bands but the last print as a closed range with von, bis and the amount. The
                // amount uses the pattern #,##0.00 with the current culture's separators, e.g.
                // 1234.5 becomes 1,234.50 under an English culture. With one band this loop runs
                // zero times.
                foreach (BT_BeitragNachAltersgruppe altAg in altersgruppen.Take(altersgruppen.Count() - 1))
                {
                    vws = new List<BT_DruckVarWert>();
                    vws.Add(new BT_DruckVarWert("von", altAg.AlterVon.ToString()));
                    vws.Add(new BT_DruckVarWert("bis", altAg.AlterBis.ToString()));
                    vws.Add(new BT_DruckVarWert("beitrag", altAg.Betrag.Value.ToString("#,##0.00")));
                    liste.Add(new BT_DruckInfo("BT083A000", vws) { VariantenNrInReport = 830, Abstand = BT_BausteinAbstand.kompakt, AnGruppeAnhaengen = true });
                }

                // The last band uses BT083A001, which carries no bis value, so the highest band is
                // printed with its start age and amount only.
                var letzter = altersgruppen.Last();
                vws = new List<BT_DruckVarWert>();
                vws.Add(new BT_DruckVarWert("von", letzter.AlterVon.ToString()));
                vws.Add(new BT_DruckVarWert("beitrag", letzter.Betrag.Value.ToString("#,##0.00")));
                liste.Add(new BT_DruckInfo("BT083A001", vws) { VariantenNrInReport = 831, Abstand = BT_BausteinAbstand.kompakt, AnGruppeAnhaengen = true });
                vws = new List<BT_DruckVarWert>();
                // A null result from BT_EnumToString.Zahlweise is replaced by an empty string so
                // the variable is always set. This block closes the group through
                // LetzterBausteinInGruppe.
                vws.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(tarif.GewuenschteZahlungsweise) ?? string.Empty));
                liste.Add(new BT_DruckInfo("BT084A000", vws) { VariantenNrInReport = 840, Abstand = BT_BausteinAbstand.minimal, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }

            return liste;
        }

        /// <summary>
        /// Erzeugt den Hinweis auf Altersgruppe für BKV.
        /// </summary>
        /// <param name="tarif">Der Tarif.</param>
        /// <returns>Eine Aufzählung der Bausteine.</returns>
        private static IEnumerable<BT_DruckInfo> ErzeugeAltersgruppenHinweisBkv(BT_Tarif tarif)
        {
            List<BT_DruckInfo> liste = new List<BT_DruckInfo>();
            IEnumerable<BT_BeitragNachAltersgruppe> altersgruppen = null;
            if (tarif != null)
            {
                // Unlike the standard variant, no entry is skipped here, so the first complete
                // band is printed as a row.
                altersgruppen = tarif.BeitragNachAltersgruppe.OfType<BT_BeitragNachAltersgruppe>();
                altersgruppen = altersgruppen.Where(ag => ag.AlterVon.HasValue && ag.AlterBis.HasValue && ag.Betrag.HasValue);
            }

            if ((altersgruppen != null) && altersgruppen.Any())
            {
                List<BT_DruckVarWert> vws;

                BT_DruckInfo info;
                // The BKV header has no variables, so no list of starting ages is built. The rows
                // and the closing block below match the standard variant.
                info = new BT_DruckInfo("BT082A001") { VariantenNrInReport = 821, Abstand = BT_BausteinAbstand.mit2Leerzeilen, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                liste.Add(info);
                // Every band but the last becomes a closed range row. A single band produces no
                // row here, only the open-ended row below.
                foreach (BT_BeitragNachAltersgruppe altAg in altersgruppen.Take(altersgruppen.Count() - 1))
                {
                    vws = new List<BT_DruckVarWert>();
                    vws.Add(new BT_DruckVarWert("von", altAg.AlterVon.ToString()));
                    vws.Add(new BT_DruckVarWert("bis", altAg.AlterBis.ToString()));
                    vws.Add(new BT_DruckVarWert("beitrag", altAg.Betrag.Value.ToString("#,##0.00")));
                    liste.Add(new BT_DruckInfo("BT083A000", vws) { VariantenNrInReport = 830, Abstand = BT_BausteinAbstand.kompakt, AnGruppeAnhaengen = true });
                }

                var letzter = altersgruppen.Last();
                vws = new List<BT_DruckVarWert>();
                vws.Add(new BT_DruckVarWert("von", letzter.AlterVon.ToString()));
                vws.Add(new BT_DruckVarWert("beitrag", letzter.Betrag.Value.ToString("#,##0.00")));
                liste.Add(new BT_DruckInfo("BT083A001", vws) { VariantenNrInReport = 831, Abstand = BT_BausteinAbstand.kompakt, AnGruppeAnhaengen = true });
                vws = new List<BT_DruckVarWert>();
                // As in the standard variant, a missing payment-mode text becomes an empty string,
                // and this block closes the group.
                vws.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(tarif.GewuenschteZahlungsweise) ?? string.Empty));
                liste.Add(new BT_DruckInfo("BT084A000", vws) { VariantenNrInReport = 840, Abstand = BT_BausteinAbstand.minimal, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }

            return liste;
        }

        /// <summary>
        /// Erzeuge Tarifhinweis für die angegebenen Tarif-ID und Tarif-IDs.
        /// </summary>
        /// <param name="tarifID">Die Tarif-ID.</param>
        /// <param name="tarifIDs">Die Tarif-IDs.</param>
        /// <returns>Die Bausteine.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeTarifhinweisGruppen(string tarifID, ICollection<string> tarifIDs)
        {
            List<BT_DruckInfo> liste = new List<BT_DruckInfo>();
            BT_DruckInfoGruppen bausteinGruppe;
            // This karenzzeit element is shared by the TA, TS and TF branches, which register
            // AddDeleteZeile entries on it and attach it to their group. In the other branches it
            // is created but not used.
            BT_DruckInfoErweitert lhbst = new BT_DruckInfoErweitert("karenzzeit") { ZusatzInfo = BT_BausteinZusatzInfo.deleteGanzeZeileWenn0 };
            List<BT_DruckVarWert> vws = null;
            // tarifID is matched with case-sensitive ordinal string equality, and an ID matching
            // no branch returns an empty list. tarifIDs must not be null in the TA, TS, TF and PT
            // branches because Contains is called on it.
            if (tarifID == "TA")
            {
                // Stationär mit Chefarzt, Wahlarzt, Zweibett, Privat
                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Stationäre_Krankheitenzusatzversicherung_KK_WahlA_ZweiBett_Privat)))
                {
                    // Each stationary tariff missing from tarifIDs adds one AddDeleteZeile entry,
                    // with 7, 6, 5 and 4 in that order. When none of the four is booked, all four
                    // entries are added.
                    lhbst.AddDeleteZeile(7, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Stationäre_Krankheitenzusatzversicherung_KK_WahlA_ZweiBett)))
                {
                    lhbst.AddDeleteZeile(6, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Stationäre_Krankheitenzusatzversicherung_KK_WahlA)))
                {
                    lhbst.AddDeleteZeile(5, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Stationäre_Krankheitenzusatzversicherung_KK_ZweiBett_Privat)))
                {
                    lhbst.AddDeleteZeile(4, 1);
                }

                vws = new List<BT_DruckVarWert>();
                // AWV is set to an empty string; the same is done for BT110A000 and BT150A000
                // below.
                vws.Add(new BT_DruckVarWert("AWV", string.Empty));
                bausteinGruppe = new BT_DruckInfoGruppen("BT090A000", vws) { VariantenNrInReport = 900, Abstand = BT_BausteinAbstand.minimal };
                // The karenzzeit element is attached to the group only after all AddDeleteZeile
                // calls for this branch have been made on it.
                bausteinGruppe.AddGruppeelemente(lhbst);
                liste.Add(bausteinGruppe);
            }
            else if (tarifID == "TS")
            {
                // ambulant Zahn
                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zahnzusatzversicherung_KK_plus)))
                {
                    // The four dental tariffs map to 8, 7, 6 and 5; each one not in tarifIDs adds
                    // its entry.
                    lhbst.AddDeleteZeile(8, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zahnzusatzversicherung_KK_vollpro)))
                {
                    lhbst.AddDeleteZeile(7, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zahnzusatzversicherung_KK_gut)))
                {
                    lhbst.AddDeleteZeile(6, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zahnzusatzversicherung_KK_gut_)))
                {
                    lhbst.AddDeleteZeile(5, 1);
                }

                vws = new List<BT_DruckVarWert>();
                vws.Add(new BT_DruckVarWert("AWV", string.Empty));
                bausteinGruppe = new BT_DruckInfoGruppen("BT110A000", vws) { VariantenNrInReport = 1100, Abstand = BT_BausteinAbstand.minimal };
                bausteinGruppe.AddGruppeelemente(lhbst);
                liste.Add(bausteinGruppe);
            }
            else if (tarifID == "TF")
            {
                // weltweit
                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zusatzversicherung_KK_AU_plus)))
                {
                    // The worldwide branch checks only two tariffs, adding entries 5 and 4 for
                    // those not booked.
                    lhbst.AddDeleteZeile(5, 1);
                }

                if (!tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.ambulante_Zusatzversicherung_KK_AU)))
                {
                    lhbst.AddDeleteZeile(4, 1);
                }

                vws = new List<BT_DruckVarWert>();
                vws.Add(new BT_DruckVarWert("AWV", string.Empty));
                bausteinGruppe = new BT_DruckInfoGruppen("BT150A000", vws) { VariantenNrInReport = 1500, Abstand = BT_BausteinAbstand.minimal };
                bausteinGruppe.AddGruppeelemente(lhbst);
                liste.Add(bausteinGruppe);
            }
            else if (tarifID == "PT")
            {
                // The care overview blocks come first. The blocks after them are appended in the
                // order 2100, 1900/1910, 2000/2010, which differs from the order of their
                // VariantenNrInReport values.
                IEnumerable<BT_DruckInfo> uebersichtListe = ErzeugeÜbersichtPflegeabsicherung();
                liste.AddRange(uebersichtListe);
                if (tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegezusatzversicherung_PZV_Basis)))
                {
                    liste.Add(new BT_DruckInfoGruppen("BT210A000") { VariantenNrInReport = 2100, Abstand = BT_BausteinAbstand.minimal });
                }

                // Any of the three PTV_SE tariffs adds the pair BT190A000 and BT191A000 once,
                // however many of them are booked.
                if (tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegetagegeldversicherung_PTV_SE_PG1)) ||
                    tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegetagegeldversicherung_PTV_SE_PG2)) ||
                    tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegetagegeldversicherung_PTV_SE_PG3)))
                {
                    bausteinGruppe = new BT_DruckInfoGruppen("BT190A000") { VariantenNrInReport = 1900, Abstand = BT_BausteinAbstand.minimal };
                    liste.Add(bausteinGruppe);
                    bausteinGruppe = new BT_DruckInfoGruppen("BT191A000") { VariantenNrInReport = 1910, Abstand = BT_BausteinAbstand.mit2Leerzeilen };
                    liste.Add(bausteinGruppe);
                }

                // The care cost tariff adds its own pair, independent of the other checks, so all
                // three conditions can add blocks together.
                if (tarifIDs.Contains(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegekostenversicherung_PKV_ST_PG45)))
                {
                    liste.Add(new BT_DruckInfoGruppen("BT200A000") { VariantenNrInReport = 2000, Abstand = BT_BausteinAbstand.minimal });
                    liste.Add(new BT_DruckInfoGruppen("BT201A000") { Abstand = BT_BausteinAbstand.mit2Leerzeilen, VariantenNrInReport = 2010 });
                }
            }
            else if (tarifID == "BK/BAK")
            {
                liste.Add(new BT_DruckInfoGruppen("BT300A000") { VariantenNrInReport = 3000, Abstand = BT_BausteinAbstand.minimal });
                liste.Add(new BT_DruckInfoGruppen("BT301A000") { VariantenNrInReport = 3010, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
                liste.Add(new BT_DruckInfoGruppen("BT302A000") { VariantenNrInReport = 3020, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
                // BT303A000 gets a fixed German hint text as its hinweis variable.
                vws = new List<BT_DruckVarWert>() { new BT_DruckVarWert("hinweis", "Die Leistungen werden jeweils in Höhe des Erstattungsprozentsatzes gewährt.") };
                liste.Add(new BT_DruckInfoGruppen("BT303A000", vws) { VariantenNrInReport = 3030, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
                // KrankenProdukte is read once and scanned twice. The two checks are independent,
                // so BT304A000 and BT305A000 are both added when there are products with HatBK and
                // products with HatBAK.
                var produkte = KrankenProdukte;
                if (produkte.Any(kp => kp.HatBK()))
                {
                    liste.Add(new BT_DruckInfoGruppen("BT304A000") { VariantenNrInReport = 3040, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
                }

                if (produkte.Any(kp => kp.HatBAK()))
                {
                    liste.Add(new BT_DruckInfoGruppen("BT305A000") { VariantenNrInReport = 3050, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
                }
            }
            else if (tarifID == "BS/BAS")
            {
                // BS/BAS produces a single block with no variables and no conditions.
                liste.Add(new BT_DruckInfoGruppen("BT310A000") { VariantenNrInReport = 3100, Abstand = BT_BausteinAbstand.minimal });
            }
            else if (tarifID == "BE/BAE")
            {
                // BE/BAE always produces these two blocks, the second with two blank lines of
                // spacing.
                liste.Add(new BT_DruckInfoGruppen("BT330A000") { VariantenNrInReport = 3300, Abstand = BT_BausteinAbstand.minimal });
                liste.Add(new BT_DruckInfoGruppen("BT331A000") { VariantenNrInReport = 3310, Abstand = BT_BausteinAbstand.mit2Leerzeilen });
            }

            return liste;
        }
    }
}
