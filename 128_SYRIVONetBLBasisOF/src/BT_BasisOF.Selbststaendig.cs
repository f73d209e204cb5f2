/*
 * Builds the self-employment part of a person's input form and the value conditions that control
 * which of its fields are shown. AddSelbststaendigErfassungsfeldInfo appends field infos to a
 * parent info and flags each one UnsichtbarPflicht from the person's current data. It then creates
 * BT_EfiBedingung chains over other fields' values, such as Berufsstand, HatGewerbeanmeldung and
 * SelbststaendigSeit, and ties them to field keys through
 * AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen. The flags and the conditions are
 * built to agree: for example, GewerbeanmeldungSeit is flagged unless the registration is true,
 * and its condition needs HatGewerbeanmeldung to be neither false nor null. The static
 * AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen merges several conditions into the first
 * one before registering them.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Fields are added to _elternInfo in the order they are created here, and the conditions
        /// at the end refer to them by key. _person.Berufstaetigkeit may be null, and every access
        /// to it in this method checks for that first.
        /// </summary>
        private void AddSelbststaendigErfassungsfeldInfo(BT_Person _person, BT_ErfassungsfeldInfo _elternInfo)
        {
            // Upper bound for each percentage share and for their sum. It is used as Max on both
            // decimal fields and in the over-100 check below.
            int maxProzentsatz = 100;
            #region Selbständigkeit
            bool hatStellungImBeruf = _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null;
            // True unless a StellungImBeruf is set and IstSelbststaendig holds. When
            // Berufstaetigkeit is null or has no StellungImBeruf, most fields of this section are
            // flagged UnsichtbarPflicht.
            bool unsichtbarPflicht = !(hatStellungImBeruf && _person.IstSelbststaendig());

            // Autocomplete field for the learned occupation. Its single data pair has the key
            // SucheKVBeruf and a null value.
            var eFelduebung = BT_ErfassungsfeldFabrik.InfoStringPflicht("ErlernterBeruf", "Erlernter Beruf");
            eFelduebung.DatenPaare = new List<BT_AuswahlEintrag<string>>
                                        {
                                            new BT_AuswahlEintrag<string>
                                                {Schluessel = "SucheKVBeruf", Wert = null}
                                        };
            if (unsichtbarPflicht)
            {
                eFelduebung.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            eFelduebung.Typ = BT_Typ.Autocomplete;
            eFelduebung.AddTo(_elternInfo, _person, GetWertPersonObj);
            var emakl = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("HatGewerbeanmeldung", "Eintragung ins Handelsregister / Gewerbeanmeldung");
            if (unsichtbarPflicht)
            {
                emakl.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            emakl.AddTo(_elternInfo, _person, GetWertPersonObj);
            var eFelduebung2 = BT_ErfassungsfeldFabrik.InfoDatumPflicht("GewerbeanmeldungSeit", "seit");

            // The date is shown only when Gewerbeanmeldung is exactly true; both null and false
            // hide it. This matches the HatGewerbeanmeldung condition registered at the end.
            if (_person.Berufstaetigkeit == null || _person.Berufstaetigkeit.Gewerbeanmeldung != true)
            {
                eFelduebung2.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }

            // A date that is already stored also gets LeerPruefung. This test is separate from the
            // hide rule above, so a stored date with Gewerbeanmeldung false carries both flags.
            if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.GewerbeanmeldungSeit_DateTime != null)
            {
                eFelduebung2.AddKennzeichen(BT_Kennzeichen.LeerPruefung);
            }

            eFelduebung2.AddTo(_elternInfo, _person, GetWertPersonObj);
            var eFelduebung3 = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("AusuebungDerTaetigkeit", "Ausübung der Tätigkeit",
                BT_Auswahllisten.ListeAusuebungDerTaetigkeitKV);
            if (unsichtbarPflicht)
            {
                eFelduebung3.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            eFelduebung3.AddTo(_elternInfo, _person, GetWertPersonObj);

            var eFelduebung4 = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("WeiterfuehrungDesBetriebs", "Wird der Betrieb bei Arbeitsunfähigkeit weitergeführt?");
            if (unsichtbarPflicht)
            {
                eFelduebung4.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            eFelduebung4.AddTo(_elternInfo, _person, GetWertPersonObj);

            // Uses the same unsichtbarPflicht value as the fields around it.
            AddAnzahlMitarbeiterEfi(_person, _elternInfo, unsichtbarPflicht, true);

            // Row field that groups the two percentage inputs: its Wert is its own key, its type
            // is ZeileChecken and its unit is %. It is added without the person and getter. The
            // two decimals below are added under this row instead of under _elternInfo, and they
            // get no hide flag of their own.
            var eFelduebung8 = BT_ErfassungsfeldFabrik
                .InfoString("ZeileTaetigkeit", "Tätigkeit in den Geschäftsräumen / im Außendienst");
            eFelduebung8.Wert = "ZeileTaetigkeit";
            eFelduebung8.Typ = BT_Typ.ZeileChecken;

            if (unsichtbarPflicht)
            {
                eFelduebung8.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }

            eFelduebung8.Einheit = "%";
            eFelduebung8.AddTo(_elternInfo);


            var eFelduebung5 = BT_ErfassungsfeldFabrik.InfoDecimal("InDenGeschaeftsraeumen",
                "Tätigkeit in den Geschäftsräumen");
            // The custom numeric format 000 pads to three digits, so 5 shows as 005. Max caps each
            // share at 100 by itself.
            eFelduebung5.AnzeigeFormat = "000";
            eFelduebung5.Max = maxProzentsatz;
            eFelduebung5.AddTo(eFelduebung8, _person, GetWertPersonObj);




            var eFelduebung6 = BT_ErfassungsfeldFabrik.InfoDecimal("ImAussendienst",
                "Tätigkeit im Außendienst");
            eFelduebung6.AnzeigeFormat = "000";
            eFelduebung6.Max = maxProzentsatz;
            eFelduebung6.AddTo(eFelduebung8, _person, GetWertPersonObj);

            // Checks the sum of both shares, which Max alone does not cover. For example, 60 and
            // 50 each pass Max, but their total of 110 is over 100, so the warning is attached to
            // ImAussendienst and the parent info is flagged to open. If either share is missing,
            // the check is skipped; a total of exactly 100 passes.
            if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.AnteilGeschaeftsraeume != null &&
                _person.Berufstaetigkeit.AnteilAussendienst != null &&
                _person.Berufstaetigkeit.AnteilGeschaeftsraeume +
                _person.Berufstaetigkeit.AnteilAussendienst > maxProzentsatz)
            {
                eFelduebung6.AddMeldung(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Warnung, BT_ST_Meldung.EingabenSummeGroesser100_76, "Summe darf nicht größe als 100 sein."));
                setAufklappenKennzeichenFuerElternInfo(_elternInfo);
            }

            // The two income fields and their conditions are built only when TechnischeDaten holds
            // no BedarfsgerechteAngaben entry; otherwise neither field is added.
            if (!TechnischeDaten.HatEintragMitSchluessel("BedarfsgerechteAngaben"))
            {
                // The begin date is the first sales product's Beginn. If that is null, it falls
                // back to its first product's date, and then to that product's first elementary
                // product's date. Each step uses the result of FirstOrDefault directly, so
                // reaching a step needs that element to exist.
                DateTime? beginnVKProdukt = TAA.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime;
                DateTime? beginnBeginn_wieVKProdukt = beginnVKProdukt ?? TAA.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault().Beginn_DateTime;
                DateTime? beginnTAA = beginnBeginn_wieVKProdukt ?? TAA.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault().Elementarprodukt.FirstOrDefault().Beginn_DateTime;
                // This is null when there is no Berufstaetigkeit or no date. In that case neither
                // date comparison below can hide an income field.
                DateTime? selbststaendigSeit = _person.Berufstaetigkeit?.SelbststaendigSeit_DateTime;

                var eFelduebung7 = BT_ErfassungsfeldFabrik
                    .InfoDecimalEuroPflicht("EinkuenfteImLetztenJahr",
                        "Einkünfte im letzten Kalenderjahr aus Gewerbebetrieb");
                // The cutoff is beginnTAA minus 365 days. A start on or after the cutoff means
                // less than a full year of self-employment, so last year's income is hidden.
                // Example: self-employed since 200 days before the begin puts the date after the
                // cutoff, so this field is flagged; at 400 days before the begin it stays visible.
                if (unsichtbarPflicht || (selbststaendigSeit != null && beginnTAA != null && selbststaendigSeit >= beginnTAA.Value.AddDays(-365)))
                {
                    eFelduebung7.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                }

                eFelduebung7.Einheit = "EUR";
                eFelduebung7.AddTo(_elternInfo, _person, GetWertPersonObj);

                var eFelduebung9 = BT_ErfassungsfeldFabrik
                    .InfoDecimalEuroPflicht("ErwartetesEinkommen", "Welches Jahresnettoeinkommen wird erwartet (bei Neugründung)");
                // This is the exact complement of the test above, so with both dates known exactly
                // one income field is visible; a start 400 days before the begin flags this field.
                // If either date is null, both fields stay visible unless unsichtbarPflicht holds.
                if (unsichtbarPflicht || (selbststaendigSeit != null && beginnTAA != null && selbststaendigSeit < beginnTAA.Value.AddDays(-365)))
                {
                    eFelduebung9.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                }

                eFelduebung9.Einheit = "EUR";
                eFelduebung9.AddTo(_elternInfo, _person, GetWertPersonObj);

                // The value conditions need a concrete cutoff. Without a begin date, the income
                // fields keep only the flags set above.
                if (beginnTAA != null)
                {
                    // Berufsstand must differ from each of the eight Stellung values listed here,
                    // and all tests are joined with Und.
                    var bedingungBerufsstandAushalt = new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Arbeiter_02.Wert.ToString());

                    bedingungBerufsstandAushalt.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())));
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Lehramtsstudent_55.Wert.ToString())));

                    // The date must be present; a null SelbststaendigSeit makes the whole chain
                    // fail.
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("SelbststaendigSeit", BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)));
                    // Kleiner against the cutoff is the value form of the visibility test for
                    // EinkuenfteImLetztenJahr above: that field stays visible only when the start
                    // is before the cutoff.
                    bedingungBerufsstandAushalt.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("SelbststaendigSeit", BT_Zugriff.Wert, BT_Vergleich.Kleiner, beginnTAA.Value.AddDays(-365))));
                    // Ties the combined condition to the EinkuenfteImLetztenJahr key.
                    AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo,
                        bedingungBerufsstandAushalt,
                        "EinkuenfteImLetztenJahr");


                    // Same exclusion list as the previous condition, built as a separate object
                    // because the date test appended below is different.
                    var bedingungBerufsstand = new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Arbeiter_02.Wert.ToString());

                    bedingungBerufsstand.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Lehramtsstudent_55.Wert.ToString())));
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("SelbststaendigSeit", BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)));
                    // Groesser against the moment just before the cutoff includes the cutoff date
                    // itself, as the visibility test treats that date as a recent start. This keeps
                    // the rule in line with the visibility of expected income.
                    bedingungBerufsstand.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                        BT_Verknuepfung.Und, new BT_EfiBedingung("SelbststaendigSeit", BT_Zugriff.Wert, BT_Vergleich.Groesser, beginnTAA.Value.AddDays(-365).AddTicks(-1))));
                    AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo,
                        bedingungBerufsstand,
                        "ErwartetesEinkommen");
                }
            }

            // Berufsstand must equal either of the two self-employed values, joined with Oder.
            // This is an inclusion test, unlike the exclusion lists used elsewhere.
            var bedingung = new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString());

            bedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            bedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Oder,
                new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.ToString())));

            // One call ties this condition to every listed field key, including the row
            // ZeileTaetigkeit. The two income fields and GewerbeanmeldungSeit are not listed,
            // because each gets its own condition.
            AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(
                _elternInfo,
                bedingung,
                "SelbststaendigSeit",
                "ErlernterBeruf",
                "HatGewerbeanmeldung",
                "GewerbeanmeldungSeit",
                "AusuebungDerTaetigkeit",
                "WeiterfuehrungDesBetriebs",
                "AnzahlderMitarbeiter",
                "ZeileTaetigkeit"
                );

            // Same eight-value exclusion on Berufsstand as the income conditions.
            var bedingung2 = new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Arbeiter_02.Wert.ToString());

            bedingung2.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_EnumStellungImBerufErweitert.Lehramtsstudent_55.Wert.ToString())));
            // Together the two Ungleich tests allow only true for HatGewerbeanmeldung. This
            // matches the flag rule above, which shows the date only when Gewerbeanmeldung is
            // true.
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("HatGewerbeanmeldung", BT_Zugriff.Wert, BT_Vergleich.Ungleich, false)));
            bedingung2.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(
                BT_Verknuepfung.Und, new BT_EfiBedingung("HatGewerbeanmeldung", BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)));

            AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, bedingung2, "GewerbeanmeldungSeit");
            #endregion
        }

        /// <summary>
        /// Registers up to two groups of fields: _miteinfacherBedingung gets the first condition on
        /// its own, and _mitkombiBedingungen gets the first condition extended by all the others
        /// using _verknuepfung. Either list may be null to skip its group. Example: conditions A,
        /// B, C with Oder add (Oder, B) and (Oder, C) to A.WeitereBedingungen.
        /// </summary>
        public static void AddKombiBedingungenDelUnsichtPflictSetterNichtAufrufen(BT_ErfassungsfeldInfo _elternInfo, IEnumerable<BT_EfiBedingung> _bedingungen, BT_Verknuepfung _verknuepfung, IEnumerable<string> _miteinfacherBedingung, IEnumerable<string> _mitkombiBedingungen)
        {
            // The simple registration happens before the first condition is extended below.
            // _bedingungen is expected to hold at least one condition.
            var einfacheBedingung = _bedingungen.FirstOrDefault();
            if (_miteinfacherBedingung != null)
            {
                AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, einfacheBedingung, _miteinfacherBedingung);
            }
            if (_mitkombiBedingungen != null)
            {
                var kleinsteBedingung = _bedingungen.FirstOrDefault();

                // Conditions that Equals the first one are skipped, so the first is never chained
                // onto itself. The first condition is changed in place: any WeitereBedingungen it
                // already has are kept, and the new entries are added after them.
                foreach (var bedingung in _bedingungen.Where(_b => !kleinsteBedingung.Equals(_b)))
                {
                    // Created when needed, if the first condition has no chain yet.
                    if (kleinsteBedingung.WeitereBedingungen == null)
                    {
                        kleinsteBedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
                    }
                    kleinsteBedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung,
                        bedingung));
                }
                AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, kleinsteBedingung, _mitkombiBedingungen);
            }
        }
    }
}
