/*
 * Builds the print data for the care-compass overview page: personal details of the customer, the
 * state name, and care costs, benefits and gaps for care levels 1 to 3, followed by the compass
 * table values of each offered product variant. Variant fields are appended to the class-level
 * werteListe, which this method writes to instead of a local list, as is varWert. For each variant
 * that is not offered, a shared "Absicherung" block collects the table columns to drop. When that
 * block exists, a "Beitrag" block with the same column settings is added as well. The result is
 * the logo entry followed by one group entry holding all variables.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Druckaufbereitung zu Pflegekompass

        /// <summary>
        /// Returns a new list on each call, with the Logos(false) entry first and the filled
        /// BT_DruckInfoGruppen second.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ÜbersichtPflegekompass()
        {
            // With no customer an empty BT_Person is used, so the property reads below never
            // dereference null and the fields simply come out blank or zero.
            BT_Person person = this.getKunde() ?? new BT_Person();
            BT_AnalysePartnerDaten analyseDaten = this.GetAnalysePartnerDaten(person.PartnerID);

            string bundesland;
            // A state recorded in the care-need analysis takes precedence over the state derived
            // from the person; each part of the chain is checked because the analysis data or its
            // care section may be absent.
            if (analyseDaten != null && analyseDaten.PflegeBedarfDaten != null && analyseDaten.PflegeBedarfDaten.PflegeBundesland.HasValue)
            {
                bundesland = GetBundeslandText(analyseDaten.PflegeBedarfDaten.PflegeBundesland.Value);
            }
            else
            {
                // Only this fallback branch turns a null text from GetBundeslandText into an empty
                // string before it is printed.
                bundesland = GetBundeslandText(person.GetBundesland()) ?? String.Empty;
            }

            // Both lookups are read by key below: benefits by care level 1 to 3 and compass texts
            // by BT_KompassTabelleZugriffEnum entry.
            var pflegeleistung = this.PflegeLeistung;
            var kompassTabelle = this.GetWerteFuerKompassTabelle();
            decimal leistung;
            List<BT_DruckInfo> listInfo = new List<BT_DruckInfo>();
            listInfo.Add(this.Logos(false));
            string text;

            werteListe = new List<BT_DruckVarWert>();
            // A blank or whitespace-only name or first name is passed as null, unlike the other
            // fields, which fall back to an empty string; both get a field width of 424.
            varWert = new BT_DruckVarWert("name", !String.IsNullOrWhiteSpace(person.Name) ? person.Name : null) { FeldBreite = 424 };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("vorname", !String.IsNullOrWhiteSpace(person.Vorname) ? person.Vorname : null) { FeldBreite = 424 };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("geburtsdatum", person.Geburtsdatum_Datum ?? String.Empty);
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("geschlecht", BT_EnumToString.Geschlecht(person.Geschlecht) ?? String.Empty);
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("bundesland", bundesland);
            werteListe.Add(varWert);
            // A missing cost value prints as "0"; the format "#,#0" groups thousands and drops
            // decimals with rounding, so 2345.6 becomes 2,346 with the separator of the current
            // culture.
            varWert = new BT_DruckVarWert("kosten_1", (this.GetWertPflegekosten(person, 1) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("kosten_2", (this.GetWertPflegekosten(person, 2) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("kosten_3", (this.GetWertPflegekosten(person, 3) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);
            // The same leistung variable is reused for each level; a failed lookup sets it to its
            // default 0 rather than keeping the previous level's value, so a missing level prints
            // "0".
            pflegeleistung.TryGetValue(1, out leistung);
            varWert = new BT_DruckVarWert("leistung_1", leistung.ToString("#,#0"));
            werteListe.Add(varWert);
            pflegeleistung.TryGetValue(2, out leistung);
            varWert = new BT_DruckVarWert("leistung_2", leistung.ToString("#,#0"));
            werteListe.Add(varWert);
            pflegeleistung.TryGetValue(3, out leistung);
            varWert = new BT_DruckVarWert("leistung_3", leistung.ToString("#,#0"));
            werteListe.Add(varWert);
            // The gap per level comes from BerechnePflegeLuecke and, like the costs, prints "0"
            // when it returns null.
            varWert = new BT_DruckVarWert("lücke_1", (this.BerechnePflegeLuecke(person, 1) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("lücke_2", (this.BerechnePflegeLuecke(person, 2) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("lücke_3", (this.BerechnePflegeLuecke(person, 3) ?? 0M).ToString("#,#0"));
            werteListe.Add(varWert);

            // The group is created with the list that is still being filled; VariablenListe is set
            // again at the end, after all variant fields have been appended.
            BT_DruckInfoGruppen infoGruppen = new BT_DruckInfoGruppen("BT020U000", werteListe) { VariantenNrInReport = 200 };
            // Stays null while every variant is offered; the first variant found missing creates
            // it, and later missing variants add to the same instance through the ?? checks.
            BT_DruckInfoErweitert infoErweitert = null;
            // Each lookup leaves text null when the key is absent, so a missing table entry
            // reaches the print variable as null.
            if (this.KompassVarianteAnbieten(BT_KompassEnum.KompassVariante3Anbieten))
            {
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar3Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_0v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar3Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_1v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar3Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_2v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar3Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_3v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar3Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_0v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar3Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_1v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar3Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_2v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar3Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_3v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar3, out text);
                werteListe.Add(new BT_DruckVarWert("tarif_v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragIndivVar3, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragNPVVar3, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_npv_v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.FoerderungVar3, out text);
                werteListe.Add(new BT_DruckVarWert("förderung_v3", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragGesamtVar3, out text);
                werteListe.Add(new BT_DruckVarWert("gesamtbeitrag_v3", text));
            }
            else
            {
                // Variant 3 not offered: column 5 is registered for deletion, so its part of the
                // table is hidden instead of printing empty fields.
                infoErweitert = infoErweitert ?? new BT_DruckInfoErweitert("Absicherung") { ZusatzInfo = BT_BausteinZusatzInfo.KompassDetailDruck, SpaltenSetzen = true };
                infoErweitert.AddDeleteSpalte(5, 2);
            }
            // Variants are checked in the order 3, 2, 1, so deletions are registered in the order
            // 5, 3, 1.
            if (this.KompassVarianteAnbieten(BT_KompassEnum.KompassVariante2Anbieten))
            {
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar2Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_0v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar2Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_1v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar2Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_2v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar2Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_3v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar2Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_0v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar2Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_1v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar2Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_2v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar2Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_3v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar2, out text);
                werteListe.Add(new BT_DruckVarWert("tarif_v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragIndivVar2, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragNPVVar2, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_npv_v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.FoerderungVar2, out text);
                werteListe.Add(new BT_DruckVarWert("förderung_v2", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragGesamtVar2, out text);
                werteListe.Add(new BT_DruckVarWert("gesamtbeitrag_v2", text));
            }
            else
            {
                infoErweitert = infoErweitert ?? new BT_DruckInfoErweitert("Absicherung") { ZusatzInfo = BT_BausteinZusatzInfo.KompassDetailDruck, SpaltenSetzen = true };
                // Variant 2 not offered: column 3 is registered for deletion.
                infoErweitert.AddDeleteSpalte(3, 2);
            }
            if (this.KompassVarianteAnbieten(BT_KompassEnum.KompassVariante1Anbieten))
            {
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar1Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_0v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar1Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_1v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar1Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_2v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.AmbVar1Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("ambulant_3v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar1Stufe0, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_0v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar1Stufe1, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_1v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar1Stufe2, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_2v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.StatVar1Stufe3, out text);
                werteListe.Add(new BT_DruckVarWert("stationär_3v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar1, out text);
                werteListe.Add(new BT_DruckVarWert("tarif_v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragIndivVar1, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragNPVVar1, out text);
                werteListe.Add(new BT_DruckVarWert("beitrag_npv_v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.FoerderungVar1, out text);
                werteListe.Add(new BT_DruckVarWert("förderung_v1", text));
                kompassTabelle.TryGetValue(BT_KompassTabelleZugriffEnum.BeitragGesamtVar1, out text);
                werteListe.Add(new BT_DruckVarWert("gesamtbeitrag_v1", text));
            }
            else
            {
                infoErweitert = infoErweitert ?? new BT_DruckInfoErweitert("Absicherung") { ZusatzInfo = BT_BausteinZusatzInfo.KompassDetailDruck, SpaltenSetzen = true };
                // Variant 1 not offered: column 1 is registered for deletion.
                infoErweitert.AddDeleteSpalte(1, 2);
            }

            // Only reached when at least one variant is missing; with all variants offered, no
            // extra blocks are added and the template's default layout is used.
            if (infoErweitert != null)
            {
                // The remaining columns are widened according to how many entries AddDeleteSpalte
                // has collected: with two entries, columns 2 and 4 each get 635, and with four
                // entries, column 2 gets 1274. Any other count leaves the widths unchanged, so a
                // different number of missing variants gets no width adjustment.
                if (infoErweitert.DeleteSpalte.Count == 2)
                {
                    infoErweitert.AddListSpaltenBreite(2, 635);
                    infoErweitert.AddListSpaltenBreite(4, 635);
                }
                else if (infoErweitert.DeleteSpalte.Count == 4)
                {
                    infoErweitert.AddListSpaltenBreite(2, 1274);
                }
                infoGruppen.AddGruppeelemente(infoErweitert);
                // The "Beitrag" block is given the same DeleteSpalte and ListSpaltenBreite values
                // as "Absicherung", so both blocks hide and size the same columns. It must be
                // built after the widths above are set to pick them up.
                BT_DruckInfoErweitert zeitraum = new BT_DruckInfoErweitert("Beitrag")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.KompassDetailDruck,
                    SpaltenSetzen = true,
                    DeleteSpalte = infoErweitert.DeleteSpalte,
                    ListSpaltenBreite = infoErweitert.ListSpaltenBreite
                };
                // Blocks are added in this order, "Absicherung" first and then "Beitrag".
                infoGruppen.AddGruppeelemente(zeitraum);
            }

            // Reassigned after every variant field has been added, so the group carries the
            // complete variable list whatever the constructor did with the list it was given.
            infoGruppen.VariablenListe = werteListe;
            listInfo.Add(infoGruppen);

            // The caller receives the logo entry first, followed by the single compass group
            // entry.
            return listInfo;
        }


        #endregion
    }
}
