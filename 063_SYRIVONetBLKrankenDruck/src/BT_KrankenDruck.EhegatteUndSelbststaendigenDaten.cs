/*
 * Builds the print blocks (BT_DruckInfo) for a spouse's personal, marital, occupation and income
 * data, and for a self-employed person's business data. Each block has a code string such as
 * "BT129T000" and a list of BT_DruckVarWert values. Each value's FeldName is made from that code,
 * a field part and the vpNrText suffix. Checkbox values are nullable ints: 1 ticked, 0 unticked,
 * null when the source data is missing. All three methods share the instance fields werteListe,
 * varWert and druckInf, and assign a new werteListe before filling each block so that one block's
 * values are not added to another's list.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;


namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {

        /// <summary>
        /// Returns the spouse blocks in print order: gender and birth date (BT129T000, which opens
        /// the group), a marital-status group (BT123T000), an occupation group (BT124T000) and, for
        /// non-civil-servants, the income block. All of them have AnGruppeAnhaengen set. At least
        /// three blocks are always added, so the later daten.Last() call has an element to mark as
        /// the group's last block.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeEhegatteDaten(BT_Person person, string vpNrText)
        {
            var daten = new List<BT_DruckInfo>();
            var nr = "BT129T000";
            werteListe = new List<BT_DruckVarWert>();

            // Stays null when Geschlecht is unknown, so both gender boxes get null rather than 0.
            // Example: Weiblich_2 gives mann 0 and frau 1, and a value that is neither male nor
            // female gives 0 for both. The two boxes share one FeldName and differ only in their
            // variable name.
            int? istMann = null;
            if (person.Geschlecht != null)
                istMann = person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 1 : 0;
            varWert = new BT_DruckVarWert("mann", istMann) { FeldName = string.Format("{0}geschlecht_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istFrau = null;
            if (person.Geschlecht != null)
                istFrau = person.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;
            varWert = new BT_DruckVarWert("frau", istFrau) { FeldName = string.Format("{0}geschlecht_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("GebDat", person.Geburtsdatum_Datum) { FeldName = string.Format("{0}GebDat_{1}", nr, vpNrText) };
            werteListe.Add(varWert);

            // First block of the group, printed with no spacing (Abstand _0) and report variant
            // 1290.
            daten.Add(new BT_DruckInfo(nr, werteListe)
            {
                VariantenNrInReport = 1290,
                Abstand = BT_BausteinAbstand._0,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            });

            nr = "BT123T000";
            werteListe = new List<BT_DruckVarWert>();

            int? verheiratet = null;
            if (person.Familienstand != null)
                verheiratet = person.Familienstand == BT_ST_Familienstand.Verheiratet_2 ? 1 : 0;
            varWert = new BT_DruckVarWert("verheiratetJa", verheiratet) { FeldName = string.Format("{0}familienstand_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // The "no" box is the inverse of the "yes" box, and null stays null. Example:
            // Verheiratet_2 gives verheiratetJa 1 and verheiratetNein 0, while any other known
            // Familienstand gives 0 and 1.
            this.varWert = new BT_DruckVarWert("verheiratetNein", verheiratet == null ? verheiratet : verheiratet == 0 ? 1 : 0) { FeldName = string.Format("{0}familienstand_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // The group carries extra elements besides its values: the Familienstand line with
            // AddDeleteZeile(2, 2), and the Telefon and Mail objects with DeleteObj set. All three
            // use ZusatzInfo AutoObjekt_3.
            var gruppe = new BT_DruckInfoGruppen(nr, werteListe) { VariantenNrInReport = 1230, Abstand = BT_BausteinAbstand._5, AnGruppeAnhaengen = true };
            var zeile = new BT_DruckInfoErweitert("Familienstand") { ZusatzInfo = BT_BausteinZusatzInfo.AutoObjekt_3 };
            zeile.AddDeleteZeile(2, 2);
            gruppe.AddGruppeelemente(zeile);
            gruppe.AddGruppeelemente(new BT_DruckInfoErweitert("Telefon") { ZusatzInfo = BT_BausteinZusatzInfo.AutoObjekt_3, DeleteObj = true });
            gruppe.AddGruppeelemente(new BT_DruckInfoErweitert("Mail") { ZusatzInfo = BT_BausteinZusatzInfo.AutoObjekt_3, DeleteObj = true });
            daten.Add(gruppe);

            nr = "BT124T000";
            werteListe = new List<BT_DruckVarWert>();

            varWert = new BT_DruckVarWert("Beruf", person.GetKVBeruf()) { FeldName = string.Format("{0}Beruf_{1}", nr, vpNrText) };
            werteListe.Add(varWert);

            // Every occupation checkbox repeats the same null test on Berufstaetigkeit and
            // StellungImBeruf, and all of them share the FeldName suffix "ist_". For a known
            // position the box matching the enum value gets 1 and the rest get 0; for example,
            // Beamter_03 ticks only "Beamter". If the position is unknown, all boxes get null.
            int? istAngestellter = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istAngestellter = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01 ? 1 : 0;
            varWert = new BT_DruckVarWert("Angestellter", istAngestellter) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istSelbststaendig = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istSelbststaendig = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ? 1 : 0;
            varWert = new BT_DruckVarWert("selbststaendig", istSelbststaendig) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istFreiberufler = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istFreiberufler = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ? 1 : 0;
            varWert = new BT_DruckVarWert("Freiberufler", istFreiberufler) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istNichtBerufstaetig = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istNichtBerufstaetig = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14 ? 1 : 0;
            werteListe.Add(new BT_DruckVarWert("NichtBeruf", istNichtBerufstaetig) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true });

            int? istBeamter = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istBeamter = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03 ? 1 : 0;
            varWert = new BT_DruckVarWert("Beamter", istBeamter) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istAnwaerter = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istAnwaerter = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20 ? 1 : 0;
            varWert = new BT_DruckVarWert("Anwärter", istAnwaerter) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istPolizist = null;
            // Polizist_51 is split across two boxes by IstAzubi(): a non-trainee ticks "Polizist"
            // and a trainee ticks "PolizistInAusb". Any other position gives 0 for both.
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istPolizist = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && !person.IstAzubi() ? 1 : 0;
            varWert = new BT_DruckVarWert("Polizist", istPolizist) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istPolizistInAusb = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istPolizistInAusb = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && person.IstAzubi() ? 1 : 0;
            varWert = new BT_DruckVarWert("PolizistInAusb", istPolizistInAusb) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? istSoldat = null;
            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf != null)
                istSoldat = person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52 ? 1 : 0;
            varWert = new BT_DruckVarWert("Soldat", istSoldat) { FeldName = string.Format("{0}ist_{1}", nr, vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // The occupation group attaches a "Beruf" line with AddDeleteZeile(4, 4) and uses
            // report variant 1240.
            gruppe = new BT_DruckInfoGruppen(nr, werteListe) { VariantenNrInReport = 1240, Abstand = BT_BausteinAbstand._5, AnGruppeAnhaengen = true };
            zeile = new BT_DruckInfoErweitert("Beruf") { ZusatzInfo = BT_BausteinZusatzInfo.AutoObjekt_3 };
            zeile.AddDeleteZeile(4, 4);
            gruppe.AddGruppeelemente(zeile);
            daten.Add(gruppe);

            // The income block is skipped for civil servants. This call must stay after the
            // occupation group is built, because ErzeugePersonEinkommendaten replaces the shared
            // werteListe.
            if (!person.IstBeamter())
            {
                var druckInfo = ErzeugePersonEinkommendaten(person);
                if (druckInfo != null)
                {
                    druckInfo.AnGruppeAnhaengen = true;
                    daten.Add(druckInfo);
                }
            }

            // Letzter Baustein in der Gruppe setzen
            daten.Last().LetzterBausteinInGruppe = true;
            return daten;
        }

        /// <summary>
        /// Classifies the first BT_Einkommen's gross yearly income against a limit. The limit comes
        /// from GetEinkommensgrenzeBundeslandBeihilfe, using the Bundesland of VN and whether the
        /// person became a civil servant before the cut-off date. Example with limit 60000: income
        /// 0 ticks einkommenN; 45000 ticks einkommenPflicht or einkommenPflichtN, depending on
        /// compulsory statutory insurance; 70000 ticks einkommenGrenze. A negative income ticks
        /// none of the four boxes.
        /// </summary>
        private BT_DruckInfo ErzeugePersonEinkommendaten(BT_Person person)
        {
            werteListe = new List<BT_DruckVarWert>();

            var grenzwert = GetEinkommensgrenzeBundeslandBeihilfe(Bundesland(VN), GetVerbeamtungVorStichtagFuerBeihilfe(person));

            // Only the first entry of type BT_Einkommen counts, and a missing entry or missing
            // amount becomes 0. The int cast drops the fraction (45000.99 becomes 45000), and an
            // amount beyond the int range throws OverflowException.
            var einkommen = person.Einkommen.OfType<BT_Einkommen>().FirstOrDefault();
            var istN = (int)(einkommen?.Bruttojahreseinkommen ?? 0m);

            // The "#,#" format inserts the current culture's group separator (64350 prints as
            // "64,350" or "64.350"). A limit of 0 prints as an empty string.
            varWert = new BT_DruckVarWert("grenzwert", grenzwert.ToString("#,#"));
            werteListe.Add(varWert);

            // Ticked when there is no income entry, no amount, or an amount that truncates to 0.
            this.varWert = new BT_DruckVarWert("einkommenN", istN == 0 ? 1 : 0) { Checkbox = true };
            werteListe.Add(varWert);

            var istPflicht = person.GesetzlicheKrankenversicherung?.Pflichtig == true;

            // Income above zero and up to the limit ticks one of two boxes, chosen by whether
            // statutory health insurance is compulsory. A missing GesetzlicheKrankenversicherung
            // counts as not compulsory.
            this.varWert = new BT_DruckVarWert("einkommenPflichtN", istN > 0 && istN <= grenzwert && !istPflicht ? 1 : 0) { Checkbox = true };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("einkommenPflicht", istN > 0 && istN <= grenzwert && istPflicht ? 1 : 0) { Checkbox = true };
            werteListe.Add(varWert);

            // Ticked only when the income exceeds the limit; an income equal to the limit falls
            // under the two boxes above.
            this.varWert = new BT_DruckVarWert("einkommenGrenze", istN > 0 && istN > grenzwert ? 1 : 0) { Checkbox = true };
            werteListe.Add(varWert);

            // No group flags are set here; ErzeugeEhegatteDaten sets AnGruppeAnhaengen after the
            // call.
            return new BT_DruckInfo("BT128T000", werteListe)
            {
                VariantenNrInReport = 1280,
                Abstand = BT_BausteinAbstand._5,
            };
        }

        /// <summary>
        /// Builds the self-employment block BT007T005, whose field names all use the same
        /// "BT007T005" prefix and vpNrText suffix. With vn set, a header block BT012T001 is added
        /// first to open a group, Person holds nameVP alone, and the detail block closes the group.
        /// Otherwise Person reads, for example, "2. VP " followed by the name when vpNrText is "2".
        /// person.Berufstaetigkeit is read without a null check, so it must be set.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeSelbststaendigenDaten(BT_Person person, string vpNrText, string nameVP, bool vn = false)
        {
            var daten = new List<BT_DruckInfo>();

            if (vn)
            {
                druckInf = new BT_DruckInfo("BT012T001");
                druckInf.VariantenNrInReport = 121;
                druckInf.ErsterBausteinInGruppe = true;
                druckInf.AnGruppeAnhaengen = true;
                druckInf.Abstand = BT_BausteinAbstand._1;
                daten.Add(druckInf);

                werteListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("Person", nameVP)
                };
            }
            else
            {
                werteListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("Person", string.Format("{0}. VP {1}", vpNrText, nameVP)),
                };
            }

            // Empty or whitespace-only text becomes null, so blank input and missing input produce
            // the same field value.
            varWert = new BT_DruckVarWert("Erlernter_Beruf",
                                          !string.IsNullOrWhiteSpace(person.Berufstaetigkeit.ErlernterBeruf)
                                            ? person.Berufstaetigkeit.ErlernterBeruf
                                            : null);
            varWert.FeldName = string.Format("{0}Erlernter_Beruf_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 825;
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Selbststaendig_seit",
                                          !string.IsNullOrWhiteSpace(person.Berufstaetigkeit.SelbststaendigSeit_Datum)
                                            ? person.Berufstaetigkeit.SelbststaendigSeit_Datum
                                            : null);
            varWert.FeldName = string.Format("{0}Selbststaendig_seit_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 210;
            werteListe.Add(varWert);

            // Gewerbeanmeldung fills a nein/ja pair: false ticks "nein_Handeslregister", true
            // ticks "ja_Handeslregister", and null leaves both null.
            int? keinHandeslregister = null;
            if (person.Berufstaetigkeit.Gewerbeanmeldung != null)
                keinHandeslregister = person.Berufstaetigkeit.Gewerbeanmeldung == false ? 1 : 0;
            varWert = new BT_DruckVarWert("nein_Handeslregister", keinHandeslregister) { FeldName = string.Format("{0}Handeslregister_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? jaHandeslregister = null;
            if (person.Berufstaetigkeit.Gewerbeanmeldung != null)
                jaHandeslregister = person.Berufstaetigkeit.Gewerbeanmeldung == true ? 1 : 0;
            varWert = new BT_DruckVarWert("ja_Handeslregister", jaHandeslregister) { FeldName = string.Format("{0}Handeslregister_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Eintragung_HR_seit",
                                          !string.IsNullOrWhiteSpace(person.Berufstaetigkeit.GewerbeanmeldungSeit_Datum)
                                            ? person.Berufstaetigkeit.GewerbeanmeldungSeit_Datum
                                            : null);
            varWert.FeldName = string.Format("{0}Eintragung_HR_seit_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 210;
            werteListe.Add(varWert);

            int? aufsichtsfuehrend = null;
            if (person.Berufstaetigkeit.StellungImBetrieb != null)
                aufsichtsfuehrend = person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Aufsichtsführend ? 1 : 0;
            varWert = new BT_DruckVarWert("aufsichtsfuehrend", aufsichtsfuehrend) { FeldName = string.Format("{0}Ausuebung_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // mitarbeitend is the complement of aufsichtsfuehrend: any known StellungImBetrieb
            // other than Aufsichtsführend ticks it.
            int? mitarbeitend = null;
            if (person.Berufstaetigkeit.StellungImBetrieb != null)
                if (person.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Aufsichtsführend)
                    mitarbeitend = 0;
                else
                    mitarbeitend = 1;
            varWert = new BT_DruckVarWert("mitarbeitend", mitarbeitend) { FeldName = string.Format("{0}Ausuebung_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // Uses the same false-means-"nein", true-means-"ja" pairing as the register fields
            // above.
            int? weiterfuehrung = null;
            if (person.Berufstaetigkeit.WeiterfuehrungDesBetriebsBeiBU != null)
                weiterfuehrung = person.Berufstaetigkeit.WeiterfuehrungDesBetriebsBeiBU == false ? 1 : 0;
            varWert = new BT_DruckVarWert("nein_Weiterfuehrung", weiterfuehrung) { FeldName = string.Format("{0}Weiterfuehrung_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            int? jaWeiterfuehrung = null;
            if (person.Berufstaetigkeit.WeiterfuehrungDesBetriebsBeiBU != null)
                jaWeiterfuehrung = person.Berufstaetigkeit.WeiterfuehrungDesBetriebsBeiBU == true ? 1 : 0;
            varWert = new BT_DruckVarWert("ja_Weiterfuehrung", jaWeiterfuehrung) { FeldName = string.Format("{0}Weiterfuehrung_{1}", "BT007T005", vpNrText), Checkbox = true };
            werteListe.Add(varWert);

            // The employee count is printed with default int formatting, and a missing count gives
            // null.
            varWert = new BT_DruckVarWert("Anzahl_der_Mitarbeiter", person.Berufstaetigkeit.Mitarbeiteranzahl.HasValue ? person.Berufstaetigkeit.Mitarbeiteranzahl.Value.ToString() : null);
            varWert.FeldName = string.Format("{0}Anzahl_der_Mitarbeiter_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 210;
            werteListe.Add(varWert);

            // Missing shares give null; present values are formatted by ToStringN0 with its flag
            // set to true.
            varWert = new BT_DruckVarWert("Taetigkeiten_Geschaeft", person.Berufstaetigkeit.AnteilGeschaeftsraeume.HasValue ? ToStringN0(person.Berufstaetigkeit.AnteilGeschaeftsraeume.Value, true) : null);
            varWert.FeldName = string.Format("{0}Taetigkeiten_Geschaeft_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 50;
            werteListe.Add(varWert);

            varWert = new BT_DruckVarWert("Taetigkeiten_Aussen", person.Berufstaetigkeit.AnteilAussendienst.HasValue ? ToStringN0(person.Berufstaetigkeit.AnteilAussendienst.Value, true) : null);
            varWert.FeldName = string.Format("{0}Taetigkeiten_Aussen_{1}", "BT007T005", vpNrText);
            varWert.FeldBreite = 50;
            werteListe.Add(varWert);

            // Unlike ErzeugePersonEinkommendaten, this takes the first non-null income of any
            // type, and prints the amount with default decimal formatting rather than truncating
            // it.
            var einkommen = person.Einkommen.FirstOrDefault(e => e != null);
            string gesamteinkommen = null;
            if (einkommen != null)
            {
                if (einkommen.Bruttojahreseinkommen.HasValue)
                {
                    gesamteinkommen = einkommen.Bruttojahreseinkommen.Value.ToString();
                }
            }

            if (gesamteinkommen != null)
            {
                // The cut-off is NaechsterMonatsErster() plus two months, minus one year, minus
                // one day. If that method returns the first of month M, the cut-off is the last
                // day of month M+1 one year earlier. A person who became self-employed after the
                // cut-off gets last year's income printed as "0" and the known amount shown as
                // expected income.
                if (person.Berufstaetigkeit.SelbststaendigSeit_DateTime > BT_AllgemeineFunktionen.NaechsterMonatsErster().AddMonths(2).AddYears(-1).AddDays(-1))
                {
                    varWert = new BT_DruckVarWert("Einkuenfte_letztes_Jahr", "0");
                }
                else
                {
                    varWert = new BT_DruckVarWert("Einkuenfte_letztes_Jahr", gesamteinkommen);
                }

                varWert.FeldName = string.Format("{0}Einkuenfte_letztes_Jahr_{1}", "BT007T005", vpNrText);
                werteListe.Add(varWert);

                // Same test as above, with the branches reversed, so exactly one of the two income
                // fields carries the amount and the other carries "0".
                if (person.Berufstaetigkeit.SelbststaendigSeit_DateTime > BT_AllgemeineFunktionen.NaechsterMonatsErster().AddMonths(2).AddYears(-1).AddDays(-1))
                {
                    varWert = new BT_DruckVarWert("erwartetes_Jahresnettoeinkommen", gesamteinkommen);
                }
                else
                {
                    varWert = new BT_DruckVarWert("erwartetes_Jahresnettoeinkommen", "0");
                }

                varWert.FeldName = string.Format("{0}erwartetes_Jahresnettoeinkommen_{1}", "BT007T005", vpNrText);
                werteListe.Add(varWert);
            }
            else
            {
                // Without an income amount, both fields are printed empty with width 210. The
                // branch above sets no FeldBreite.
                varWert = new BT_DruckVarWert("Einkuenfte_letztes_Jahr", null);

                varWert.FeldName = string.Format("{0}Einkuenfte_letztes_Jahr_{1}", "BT007T005", vpNrText);
                varWert.FeldBreite = 210;
                werteListe.Add(varWert);

                varWert = new BT_DruckVarWert("erwartetes_Jahresnettoeinkommen", null);

                varWert.FeldName = string.Format("{0}erwartetes_Jahresnettoeinkommen_{1}", "BT007T005", vpNrText);
                varWert.FeldBreite = 210;
                werteListe.Add(varWert);
            }

            // The detail block uses report variant 75 and no spacing. Group flags are set only in
            // the vn case, where this block closes the group opened by BT012T001.
            druckInf = new BT_DruckInfo("BT007T005", werteListe);
            druckInf.VariantenNrInReport = 75;
            druckInf.Abstand = BT_BausteinAbstand._0;

            if (vn)
            {
                druckInf.LetzterBausteinInGruppe = true;
                druckInf.AnGruppeAnhaengen = true;
            }
            daten.Add(druckInf);

            return daten;
        }
    }

}
