/*
 * Builds the customer-details and needs-analysis part of a consultation form as a tree of
 * entry-field descriptors, each attached to a parent group with AddTo. AddKundenangaben creates
 * the "Kundenangaben" group, first fills it through AddKundenangabenEfi, adds the tariff and
 * short-consultation fields, and ends by calling AddBedarfsanalyseEfi. AddBedarfsanalyseEfi adds a
 * mandatory selection and then branches on that field's current value: for Gewuenscht it adds the
 * pension amount fields and calculation rules, and for any other value it clears stored analysis
 * data and several kinds of reasons. Most fields read through GetWertEfiKundenangaben, and some
 * also register SetWertKundenangaben. AddEmpfehlungBegruendungKundenentscheidung builds a separate
 * recommendation heading and hands off to two other builders.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        /// <summary>
        /// Creates the customer-details group under the given expander, then fills it with the
        /// fields from AddKundenangabenEfi, this method's own fields and the needs-analysis fields
        /// from AddBedarfsanalyseEfi, in that call order.
        /// </summary>
        void AddKundenangaben(BT_ErfassungsfeldInfo expanderAnBeratungsbogen)
        {
            var gruppe = new BT_ErfassungsfeldInfo("GruppeKundenangaben", "Kundenangaben");
            gruppe.AddTo(expanderAnBeratungsbogen);
            AddKundenangabenEfi(gruppe);

            var tarifvertragName = BT_ErfassungsfeldFabrik.InfoString("TarifvertragName", "Bestehende Tarifbindungen?");
            // Max takes the result of GetMaxFeldlaenge for the matching BT_Unternehmensdaten
            // member, so the entry limit follows that lookup rather than a fixed number.
            tarifvertragName.Max = BT_Basis.GetMaxFeldlaenge("TarifvertragName", typeof(BT_Unternehmensdaten));
            tarifvertragName.AddTo(gruppe, GetWertEfiKundenangaben);

            var arbeitsvertraglicheBindung = BT_ErfassungsfeldFabrik.InfoString("ArbeitsvertraglicheBindung", "Orientieren sich Leistungen im Arbeitsvertrag an einen Tarifvertrag?");
            arbeitsvertraglicheBindung.Max = BT_Basis.GetMaxFeldlaenge("ArbeitsvertraglicheBindung", typeof(BT_Unternehmensdaten));
            arbeitsvertraglicheBindung.AddTo(gruppe, GetWertEfiKundenangaben);

            // Unlike the string fields, these two bool fields also pass SetWertKundenangaben
            // alongside the getter, plus the extra false and true arguments.
            BT_ErfassungsfeldFabrik.InfoBool("VertrautAufgrundBeruf", "Statt einer umfassenden Beratung kann der Kunde verkürzt beraten werden, da er die bAV berufsbedingt kennt.")
                .AddTo(gruppe, GetWertEfiKundenangaben, false, SetWertKundenangaben, true);

            BT_ErfassungsfeldFabrik.InfoBool("DurchSpezialistenAufgeklaert", "Keine umfassende Beratung nötig, da Kunde bereits durch einen Spezialisten aufgeklärt.")
                .AddTo(gruppe, GetWertEfiKundenangaben, false, SetWertKundenangaben, true);

            BT_ErfassungsfeldFabrik.InfoString("BesonderheitBeratung", "Besonderheiten / Hinweise").AddTo(gruppe, GetWertEfiKundenangaben);
            AddBedarfsanalyseEfi(gruppe);
        }

        /// <summary>
        /// Adds family-status, children, optional status and participant fields to the given group;
        /// the status field appears only for pension-fund products.
        /// </summary>
        void AddKundenangabenEfi(BT_ErfassungsfeldInfo gruppe)
        {
            // BavProdukt may return null, which is why the status check below tests for null
            // before calling IstPensionskasse.
            var produkt = BavProdukt();

            // The family-status choices are derived from the insured person through
            // FamilienstaendeGemaessLohnsteuerklasse.
            BT_ErfassungsfeldFabrik.InfoComboBox("Familienstand", "Familienstand", BT_Auswahllisten.FamilienstaendeGemaessLohnsteuerklasse(VersichertePerson)).AddTo(gruppe, GetWertEfiKundenangaben);

            new BT_ErfassungsfeldInfo<int?>("AnzahlKinder", "Anzahl Kinder") { Max = 99 }
            .AddTo(gruppe, GetWertEfiKundenangaben);
            new BT_ErfassungsfeldInfo<string>("AlterKinder", "Alter der Kinder") { Max = BT_Basis.GetMaxFeldlaenge("AlterDerKinder", typeof(BT_Haushalt)) }
            .AddTo(gruppe, GetWertEfiKundenangaben);

            if ((produkt != null) && (produkt.IstPensionskasse()))
            {
                var status = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("Status", "Status", BT_StellungImBetriebInfo.AuswahlTexteBeratungsbogen().ToList());
                // Preselects the employee entry, using its display text as the default value.
                status.StandardWert = BT_StellungImBetriebInfo.Arbeitnehmer.Text;
                status.AddTo(gruppe, GetWertEfiKundenangaben);
            }

            var weitereGespraechsteilnehmer = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechsteilnehmer1", "Weitere Gesprächsteilnehmer");

            // Uses GetMaxFeldLaenge, which yields int? here, so the two lengths can be added. If
            // either lookup gives null, the sum is null and Max becomes an empty string. With
            // lengths 50 and 30, Max is "80".
            int? maxlength1 = BT_Basis.GetMaxFeldLaenge("Name", typeof(BT_Partner));
            int? maxlength2 = BT_Basis.GetMaxFeldLaenge("Namenszusatz3", typeof(BT_Partner));
            weitereGespraechsteilnehmer.Max = (maxlength1 + maxlength2).ToString();
            weitereGespraechsteilnehmer.AddTo(gruppe, GetWertEfiKundenangaben);
        }

        /// <summary>
        /// Adds the needs-analysis fields. Which fields appear depends on the value the selection
        /// field holds when this method runs.
        /// </summary>
        void AddBedarfsanalyseEfi(BT_ErfassungsfeldInfo gruppe)
        {
            // The selection is marked mandatory. Its Wert is read right after AddTo, so the
            // branches below act on whatever value the field holds at that point.
            var efi1 = BT_LebenEfiFactory.AuswahlBedarfsanalyseNichtGewuenschtOderSeparatDurchgefuehrtOderErfolgteUeberEvradorVersicherungsCheckEfi(true);
            efi1.PflichtFeld = true;
            efi1.AddTo(gruppe, GetWertEfiKundenangaben);

            // Choosing NichtGewuenscht adds a mandatory justification. The else branch of the
            // Gewuenscht check below also runs in this case, so the stored analysis data is
            // cleared as well.
            if (efi1.Wert == BT_BedarfsanalyseAuswahlInfo.NichtGewuenscht.Schluessel)
            {
                var begruendung = BT_ErfassungsfeldFabrik.InfoStringPflicht("BedarfsanalyseBegruendung", "Begründung");
                begruendung.SetMaxLaenge("BedarfsanalyseBegruendung", typeof(BT_AnalysePartnerDaten));
                begruendung.AddTo(gruppe, GetWertEfiKundenangaben);
            }

            // Only the Gewuenscht value produces the pension amounts, the sum and gap rules and
            // the optional end-age reasons.
            if (efi1.Wert == BT_BedarfsanalyseAuswahlInfo.Gewuenscht.Schluessel)
            {
                BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("AngabeIstRente", "Bedarfsanalyse zur", BT_AngabeIstRenteInfo.Liste()).AddTo(gruppe, GetWertEfiKundenangaben);

                BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegungPflicht("Bedarfsanalyse", "Bedarfsanalyse erfolgt auf Basis von", BT_BruttoNettoInfo.GetAuswahlliste(), BT_BruttoNettoInfo.Brutto.Schluessel)
                    .AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, aenderungKennzeichenSetzen: true);

                var monatlichesEinkommen = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("MonatlichesEinkommen", "Monatliches Einkommen");
                // "#,##0" shows whole amounts with group separators and no decimals. For example,
                // 2500 is shown with a separator as "2,500" in a culture that uses a comma.
                monatlichesEinkommen.AnzeigeFormat = "#,##0";
                monatlichesEinkommen.SetMaxWert(99999M);

                // Only in the tax-analysis case is the income field flagged RechnenBeiWeiter and
                // prefilled. The flag is added even when no income entry exists.
                if (AnalyseDaten.SteuerlicheAnalyse == true)
                {
                    // Only the first income entry is used. When the list is empty, the field gets
                    // no default.
                    var einkommen = VersichertePerson.Einkommen.FirstOrDefault();
                    monatlichesEinkommen.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                    if (einkommen != null)
                    {
                        monatlichesEinkommen.SetStandardWert(einkommen.Bruttomonatseinkommen);
                    }
                }

                monatlichesEinkommen.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, aenderungKennzeichenSetzen: true);

                var versorgungswunsch = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("Versorgungswunsch", "Versorgungswunsch");
                versorgungswunsch.AnzeigeFormat = "#,##0";
                versorgungswunsch.SetMaxWert(99999M);
                versorgungswunsch.AddTo(gruppe, GetWertEfiKundenangaben);

                var gesetzlicherRentenanspruch = BT_ErfassungsfeldFabrik.InfoDecimalEuro("GesetzlicherRentenanspruch", "Gesetzlicher Rentenanspruch (mtl.)");
                gesetzlicherRentenanspruch.AnzeigeFormat = "#,##0";
                gesetzlicherRentenanspruch.SetMaxWert(99999M);
                gesetzlicherRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, aenderungKennzeichenSetzen: true);

                var quelleGesetzlicherRentenanspruch = BT_ErfassungsfeldFabrik.InfoString("QuelleGesetzlicherRentenanspruch", "Quelle");
                quelleGesetzlicherRentenanspruch.SetMaxLaenge("Beschreibung", typeof(BT_Versorgungsbaustein));
                quelleGesetzlicherRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben);

                var betrieblicherRentenanspruch = BT_ErfassungsfeldFabrik.InfoDecimalEuro("BetrieblicherRentenanspruch", "Betrieblicher Rentenanspruch (mtl.)");
                betrieblicherRentenanspruch.AnzeigeFormat = "#,##0";
                betrieblicherRentenanspruch.SetMaxWert(99999M);
                betrieblicherRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, aenderungKennzeichenSetzen: true);

                var quelleBetrieblicherRentenanspruch = BT_ErfassungsfeldFabrik.InfoString("QuelleBetrieblicherRentenanspruch", "Quelle");
                quelleBetrieblicherRentenanspruch.SetMaxLaenge("Beschreibung", typeof(BT_Versorgungsbaustein));
                quelleBetrieblicherRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben);

                var privaterRentenanspruch = BT_ErfassungsfeldFabrik.InfoDecimalEuro("PrivaterRentenanspruch", "Privater Rentenanspruch (mtl.)");
                privaterRentenanspruch.AnzeigeFormat = "#,##0";
                privaterRentenanspruch.SetMaxWert(99999M);
                privaterRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, aenderungKennzeichenSetzen: true);

                var quellePrivaterRentenanspruch = BT_ErfassungsfeldFabrik.InfoString("QuellePrivaterRentenanspruch", "Quelle");
                quellePrivaterRentenanspruch.SetMaxLaenge("Beschreibung", typeof(BT_Versorgungsbaustein));
                quellePrivaterRentenanspruch.AddTo(gruppe, GetWertEfiKundenangaben);

                // Adds a display-only note with no getter. It carries the text for converting
                // capital amounts into a monthly pension.
                BT_ErfassungsfeldFabrik.InfoOberpunkt("HinweisKapitalInRenteUmrechnen", "Hinweis: Kapitalversicherungen können als Rente näherungsweise wie folgt angegeben werden: 10.000 EUR entsprechen ca. 40 EUR monatliche Rente").AddTo(gruppe);

                var summeVersorgung = BT_ErfassungsfeldFabrik.InfoDecimalEuro("SummeVersorgung", "Summe der Versorgung aufgrund der vorstehenden Kundenangaben (mtl.)");
                summeVersorgung.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                summeVersorgung.AddTo(gruppe, GetWertEfiKundenangaben);
                // These keys must match the keys given at the three pension fields above. Renaming
                // a field without updating them breaks the sum. Example: 1200 + 300 + 150 makes
                // SummeVersorgung 1650.
                var konfigWerte = new string[] {
                    "GesetzlicherRentenanspruch", 
                    "BetrieblicherRentenanspruch",
                    "PrivaterRentenanspruch"
            };
                var bedingungSummeVersorgung = BT_BedingungFabrik.WerteAddieren(summeVersorgung.Schluessel, konfigWerte);
                gruppe.AddBedingung(bedingungSummeVersorgung);

                var versorgungsluecke = BT_ErfassungsfeldFabrik.InfoDecimalEuro("Versorgungsluecke", "Versorgungslücke aufgrund der vorstehenden Kundenangaben (mtl.)");
                versorgungsluecke.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                versorgungsluecke.AddTo(gruppe, GetWertEfiKundenangaben);

                // The tuple holds a condition, the assignment for when it holds and the assignment
                // for when it does not. With a wish of 2500 and a sum of 1650, the gap is 850;
                // with a sum of 2600, the gap is 0, so it never turns negative. The expressions
                // refer to fields by key, so those keys must stay in step with the fields above.
                string bedingung1istWahr = "SummeVersorgung.Wert<Versorgungswunsch.Wert";
                string bedingung1 = "Versorgungsluecke.Wert=Versorgungswunsch.Wert-SummeVersorgung.Wert";
                string bedingung2 = "Versorgungsluecke.Wert=0";
                var bedingung4 = new Tuple<string, string, string>(bedingung1istWahr, bedingung1, bedingung2);
                gruppe.Bedingungen.Add(bedingung4);


                var person = VersichertePerson;
                if (person != null)
                {
                    // The end-age reason block depends on BT_AngabeIstRenteInfo.Create(person),
                    // not on the AngabeIstRente combo added above. It appears only when a person
                    // exists and that result is Alter.
                    if (BT_AngabeIstRenteInfo.Create(person) == BT_ST_Versorgungsart.Alter)
                    {
                        var ueberschrift = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktRentenbeginnVorGesetzlichen", "Begründung, falls das Endalter zur Absicherung der Arbeitskraft vom gesetzlichen Altersrentenbeginn abweicht.");
                        ueberschrift.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        ueberschrift.AddTo(gruppe);

                        // Each of these checkboxes defaults to false and registers the setter with
                        // the trailing true argument. The first three are also marked
                        // Ueberschrift; the MaxEndalter box is not.
                        var hoehereBeitragsaufwendungNichtMoeglich = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("HoehereBeitragsaufwand", "Höherer Beitragsaufwand nicht möglich");
                        hoehereBeitragsaufwendungNichtMoeglich.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        hoehereBeitragsaufwendungNichtMoeglich.SetStandardWert(false);
                        hoehereBeitragsaufwendungNichtMoeglich.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, true);

                        var weiterePersonenHaushaltseinkommen = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("WeiterePersonenHaushaltseinkommen", "Weitere Personen tragen zum Haushaltseinkommen bei");
                        weiterePersonenHaushaltseinkommen.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        weiterePersonenHaushaltseinkommen.SetStandardWert(false);
                        weiterePersonenHaushaltseinkommen.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, true);

                        var weiterePersonenHaushaltseinkommenNichtMoeglich = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("WegfallZukuenftigerVerpflichtungen", "Wegfall zukünftiger finanzieller Verpflichtungen (z.B. Kinder, Finanzierung)");
                        weiterePersonenHaushaltseinkommenNichtMoeglich.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        weiterePersonenHaushaltseinkommenNichtMoeglich.SetStandardWert(false);
                        weiterePersonenHaushaltseinkommenNichtMoeglich.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, true);

                        var maximalATMoeglich = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("MaxEndalter", "Maximal versicherbares Endalter");
                        maximalATMoeglich.SetStandardWert(false);
                        maximalATMoeglich.AddTo(gruppe, GetWertEfiKundenangaben, SetWertKundenangaben, true);

                        var sonstigeGruende = BT_ErfassungsfeldFabrik.InfoString("WeitereGrundContra", "Weitere");
                        // The free-text reason has a fixed limit of "60" instead of a looked-up
                        // field length.
                        sonstigeGruende.Max = "60";
                        sonstigeGruende.AddTo(gruppe, GetWertEfiKundenangaben);
                    }
                }
            }
            else
            {
                // For any value other than Gewuenscht, the stored analysis data is cleared. The
                // analysis partner from GetAnalysePartnerDatenBeratungsbogen is used without a
                // null check, and both of its pension lists are emptied.
                Beratungsdaten.Bedarfsanalyse = null;

                BT_AnalysePartnerDaten analysePartner = GetAnalysePartnerDatenBeratungsbogen();
                analysePartner.GewuenschteVersorgung.Clear();
                analysePartner.VorhandeneVersorgung.Clear();


                // ToList materializes the filtered reasons before the loop changes them. Only the
                // general reason and the four dynamics kinds are reset. Each one loses its consent
                // and its description.
                foreach (var grund in ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Where(x => x.ArtID == BT_ST_GrundContra.Allgemein || x.ArtID == BT_ST_GrundContra.DynamikGrundEntscheidung || x.ArtID == BT_ST_GrundContra.DynamikGrundzweifel || x.ArtID == BT_ST_GrundContra.DynamikGrund || x.ArtID == BT_ST_GrundContra.DynamikGrundContra).ToList())
                {
                    grund.Zustimmung = false;
                    grund.Beschreibung = null;
                }

            }

            // The free-text field is added in every case, after either branch. Its label is
            // replaced here before it is attached.
            BT_ErfassungsfeldInfo<string> freiText = BT_LebenEfiFactory.BedarfsanalyseFreieEingabeEfi;

            freiText.AnzeigeText = "Weitere Hinweise zur Bedarfsanalyse";
            freiText.AddTo(gruppe, GetWertEfiKundenangaben);

        }

        /// <summary>
        /// Builds the recommendation heading and adds the extra-reasons field, the employee
        /// consultation result and the customer decision beneath it. Here fields read through
        /// GetWertEfiBeratungsergebnis, and pruefen is passed on only to
        /// AddKundenentscheidungArbeitnehmerEfi.
        /// </summary>
        void AddEmpfehlungBegruendungKundenentscheidung(BT_ErfassungsfeldInfo expanderAnBeratungsbogen, bool pruefen)
        {
            // This heading also serves as the parent group for every field added in this method.
            var ueberschrift = new BT_ErfassungsfeldInfo("OberpunktBeKuAb", "Empfehlung, Begründung & Kundenentscheidung");
            ueberschrift.AddTo(expanderAnBeratungsbogen);

            var weitereGruende = BT_ErfassungsfeldFabrik.InfoString("WeitereGruendeEmpfehlung1", "Weitere Gründe für die empfohlene Versorgung");
            // The length limit comes from the Beschreibung member of BT_Grund.
            weitereGruende.SetMaxLaenge("Beschreibung", typeof(BT_Grund));
            weitereGruende.AddTo(ueberschrift, GetWertEfiBeratungsergebnis);

            AddBeratungsergebnisArbeitnehmer(ueberschrift);

            AddKundenentscheidungArbeitnehmerEfi(ueberschrift, pruefen);
        }
    }
}
