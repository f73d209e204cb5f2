/*
 * Builds the reinsurance screen output and the input-field trees for a pension-commitment
 * calculator: settings, tariff-optimization presets and tariff selection. The output methods add
 * expander groups to a list the caller supplies, and each BT_PzBildschirmausgabe appends its own
 * rows to them. Tariff selection gathers the allowed tariff keys of four categories into one list.
 * That list is then used to prefill or prune the TarifAuswahl of the shared BT_TarifOptimierung,
 * which this code changes in place. Each category group has a "show all" checkbox whose condition
 * sets its child checkboxes true or false. A DEBUG-only method runs the print helper and reports
 * its exceptions into the error list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavBasis.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Pensionszusage;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using static SYRIVO.Net.BL.BavOF.Auswahllisten.BT_TarifauswahlInfo;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Datenklassen;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        // Methoden für Rechner

        private void AddExpanderRueckdeckung(List<BT_AusgabeObjekt> ausgabeObjekte, List<BT_PzBildschirmausgabe> ausgaben,
            BT_Zusage zusage, BT_Person vp)
        {
            // top may be null; in that case the art, goal and horizon rows further down are left
            // out.
            BT_TarifOptimierung top = GetTarifOptimierung(false);

            // The expander is added to the output list before it is filled; because the list holds
            // the object, children added later still appear in it.
            BT_ExpanderObjekt gruppeRueckdeckung = new BT_ExpanderObjekt() { AnzeigeText = "Rückdeckung" };
            ausgabeObjekte.Add(gruppeRueckdeckung);

            gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Gewünschter Ausfinanzierungsgrad"));
            // Each output object appends its own rows, so the order of ausgaben sets the row order
            // under the heading.
            foreach (BT_PzBildschirmausgabe ausgabe in ausgaben)
            {
                ausgabe.AddAusgabeAusfinanzierungsgrad(gruppeRueckdeckung);
            }
            gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // With no zusage, no "Bisherige Rückdeckung" row is written at all. A null list and an
            // empty list both give "Nein".
            if (zusage != null)
            {
                if (zusage.BisherigeRueckdeckung == null || zusage.BisherigeRueckdeckung.Count == 0)
                {
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Bisherige Rückdeckung", "Nein"));
                }
                else
                {
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Bisherige Rückdeckung", "Ja"));
                    // The per-output details of the existing reinsurance are listed only in the
                    // "Ja" case.
                    foreach (BT_PzBildschirmausgabe ausgabe in ausgaben)
                    {
                        ausgabe.AddAusgabeBisherigeRueckdeckung(gruppeRueckdeckung);
                    }
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            }

            if (top != null)
            {
                // Each Create may return null, and its row is then skipped, so zero to three rows
                // can follow.
                BT_ArtDerRueckdeckungInfo infoArt = BT_ArtDerRueckdeckungInfo.Create(top);
                if (infoArt != null)
                {
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Art der Rückdeckung", infoArt.Text));
                }

                // With no insured person, the ?. operator passes a null occupational status to
                // Create.
                BT_AusfinanzierungArtInfo infoFin = BT_AusfinanzierungArtInfo.Create(top, vp?.GetBerufsstatus());
                if (infoFin != null)
                {
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Primäres Ziel der Rückdeckung ", infoFin.Text));
                }

                BT_AblaufRueckdeckungInfo infoZeit = BT_AblaufRueckdeckungInfo.Create(top);
                if (infoZeit != null)
                {
                    gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Zeithorizont der Rückdeckung", infoZeit.Text));
                }
            }

            // The closing blank line is added whether or not top produced any rows.
            gruppeRueckdeckung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        /// <summary>
        /// istBolz changes the expander title and adds a note that surpluses raise the listed
        /// benefits.
        /// </summary>
        private void AddExpanderRueckzudeckendeLeistungskomponenten(List<BT_AusgabeObjekt> ausgabeObjekte, List<BT_PzBildschirmausgabe> ausgaben, bool istBolz)
        {
            BT_ExpanderObjekt gruppeLeistung = new BT_ExpanderObjekt()
            {
                AnzeigeText = istBolz ? "Versorgungsverpflichtung des Arbeitgebers" : "Rückzudeckende Leistungskomponenten"
            };
            ausgabeObjekte.Add(gruppeLeistung);

            foreach (BT_PzBildschirmausgabe ausgabe in ausgaben)
            {
                ausgabe.AddAusgabeLeistung(gruppeLeistung);
            }

            gruppeLeistung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            if (istBolz)
            {
                gruppeLeistung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die o. g. Leistungen erhöhen sich im Leistungsfall durch die fälligen Überschüsse der jeweiligen Rückdeckungsversicherung."));
                gruppeLeistung.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
        }


        // Tarifauswahl

        private void AddExpanderTarifausgabe(List<BT_AusgabeObjekt> ausgabeObjekte, bool istAusfinanziert)
        {
            // When istAusfinanziert is true, only a notice is shown and no tariff output is built.
            BT_ExpanderObjekt gewaehlteTarife = new BT_ExpanderObjekt() { AnzeigeText = "Rückdeckung der Leistungskomponenten mit Tarif" };
            ausgabeObjekte.Add(gewaehlteTarife);

            if (istAusfinanziert)
            {
                gewaehlteTarife.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Pensionszusage ist gemäß o. a. Vorgaben ausfinanziert. Ein Tarifangebot wird daher nicht erstellt."));
            }
            else
            {
                // Takes the life-insurance screen output and removes its placeholder objects. It
                // then drops the first two remaining entries: five entries left after removal add
                // three children here.
                List<BT_AusgabeObjekt> ausgabeObjekteTarife = BLLebenOF.ErzeugeBildschirmausgabe();
                ausgabeObjekteTarife.RemoveAll(x => x is BT_PlatzhalterObjekt); // Liste wird erst nach der Produkt-ID Übergabe erweitert
                gewaehlteTarife.KindAusgabeObjekte.AddRange(ausgabeObjekteTarife.Skip(2));
            }
        }


        /// <summary>
        /// With Conditional("DEBUG"), calls to this method are removed in non-DEBUG builds,
        /// including the evaluation of their arguments.
        /// </summary>
        [Conditional("DEBUG")]
        private void TesteDruckhelper(BT_Produkt produkt, List<BT_ErfassungsfeldInfo> fehler,
            Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ergebnis)
        {
            // Runs only for a pension commitment and only when no error entry keyed "Fehler" is
            // present yet.
            if (IstPensionszusage && !fehler.Any(x => x.Schluessel == "Fehler"))
            {
                try
                {
                    BT_PzuDruckHelper rechner = new BT_PzuDruckHelper(TAA);
                    rechner.WerteFuerSteuerbilanz();
                    rechner.WerteFuerHandelsbilanz();
                    rechner.BerechneZusammenfassung();
                    rechner.GetAlteUndNeueAktivwerte();

                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    // Reading each public property calls its getter, so a getter that throws also
                    // lands in the catch block.
                    foreach (var x in rechner.GetType().GetProperties())
                    {
                        string key = x.Name;
                        object value = x.GetValue(rechner, null);
                        dictionary.Add(key, value);
                    }

                    if (produkt.HatBolz() && produkt.IstEntgeltumwandlungBav())
                    {
                        rechner.WerteBilmogRenteEntgeltumwandlung();
                    }
                }
                catch (Exception e)
                {
                    // The message text holds the exception's full string form, stack trace
                    // included.
                    var meldung = SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler in DruckHelper: " + e);
                    // fehler is changed in place, so the caller sees the new entry. Because of the
                    // check above, no entry is keyed "Fehler" here. A non-empty list therefore
                    // gives index 0 and the message goes to the front; an empty list gives -1 and
                    // the message is appended.
                    int index = fehler.FindIndex(x => x.Schluessel != "Fehler");
                    if (index < 0)
                        fehler.AddRange(BT_BasisOF.MeldungInEfi(new[] { meldung }));
                    else
                        fehler.InsertRange(index, BT_BasisOF.MeldungInEfi(new[] { meldung }));
                    ergebnis = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ergebnis.Item1, fehler);
                }
            }
        }


        /// <summary>
        /// Builds the settings tree: the user-control group with program settings, then
        /// "Voreinstellungen" with HGB parameters, the optional tariff-optimization settings and an
        /// optional reset row. pruefen is only passed on.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder(bool pruefen)
        {
            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo gruppeGlobaleEinstellungen = BT_BasisOF.GetGruppeBenutzersteuerung();
            gruppeGlobaleEinstellungen.Add(GetProgrammeinstellung());
            erfassungsfelder.Add(gruppeGlobaleEinstellungen);

            BT_ErfassungsfeldInfo gruppeVoreinstellung = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");
            erfassungsfelder.Add(gruppeVoreinstellung);
            gruppeVoreinstellung.Add(VoreinstellungsBl.GetGruppeHgbParameter());

            // A null result leaves the tariff-optimization settings out of the presets group.
            BT_ErfassungsfeldInfo tarifTop = VoreinstellungsBl.GetEfisTarifoptimierungEinstellung(false, pruefen);
            if (tarifTop != null)
            {
                gruppeVoreinstellung.Add(tarifTop);
            }

            // The reset row is added last, after the optional tariff settings.
            BT_ErfassungsfeldInfo button = BT_LebenOF.GetButtonzeileZuruecksetzen();
            if (button != null)
            {
                gruppeVoreinstellung.Add(button);
            }

            return erfassungsfelder;
        }

        private BT_ErfassungsfeldInfo GetProgrammeinstellung()
        {
            BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("GruppeProgrammeinstellungen", "Programmeinstellungen");
            // Both consultation-form preset fields use the same getter and setter. The second is
            // created from the group after the first has been added to it, so this order must
            // stay.
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
                .AddTo(gruppe, GetWertEfiProgrammeinstellungen, SetWertEfiProgrammeinstellungen, true);
            BT_BasisEfiFactory.GetZweitesBeratungsbogenVoreinstellungsEfi(gruppe)
                .AddTo(gruppe, GetWertEfiProgrammeinstellungen, SetWertEfiProgrammeinstellungen, true);

            return gruppe;
        }

        private BT_ErfassungsfeldInfo GetEfisTarifauswahl()
        {
            // The selection is written back into this top object, so the changes below persist in
            // it.
            BT_TarifOptimierung top = GetTarifOptimierung(true);
            BT_Person vp = VersichertePerson;
            BT_ErfassungsfeldInfo gruppeTarifauswahl = new BT_ErfassungsfeldInfo("GruppeTopTarifauswahl", "Tarifauswahl");

            // Filled in the order capital, annuity, fund, BU. Only categories with at least one
            // tariff add a group and keys.
            List<string> erlaubteTarife = new List<string>();
            AddAuswahlKapitaltarife(gruppeTarifauswahl, top, vp, erlaubteTarife);
            AddAuswahlRententarife(gruppeTarifauswahl, top, vp, erlaubteTarife);
            AddAuswahlFondstarife(gruppeTarifauswahl, top, erlaubteTarife);
            AddAuswahlButarife(gruppeTarifauswahl, top, vp, erlaubteTarife);

            // With no allowed tariff, a notice replaces the checkboxes and any earlier selection
            // is cleared.
            if (erlaubteTarife.Count == 0)
            {
                gruppeTarifauswahl.Add(BT_ErfassungsfeldFabrik.InfoOberpunkt("KeinTarif", "Zu den eingestellten Tarifoptimierungsparametern gibt es keinen Tarif."));
                top.TarifAuswahl.Clear();
            }
            else if (TarifauswahlVorbelegen || top.TarifAuswahl.Count == 0)
            {
                // Prefill happens when the flag is set or nothing is selected. The flag is reset,
                // so a forced prefill happens once. Every bool field in the new tree is set true,
                // and the selection becomes all allowed IDs: allowed [K1, R1] gives a selection of
                // K1 and R1.
                TarifauswahlVorbelegen = false;
                top.TarifAuswahl.Clear();
                SetBoolWert(gruppeTarifauswahl);
                foreach (string id in erlaubteTarife)
                {
                    top.TarifAuswahl.Add(new BT_TarifArt() { ArtID = id });
                }
            }

            // Auswahl bereinigen, damit bei Wechsel zwischen Unisex- und Bisex-Tarifen keine Auswahl geblieben ist.
            List<BT_TarifArt> zuLoeschende = new List<BT_TarifArt>();
            // Pruning keeps an ID that is not allowed only if it is a bisex key whose unisex
            // counterpart is allowed. For a selected bisex B whose unisex key U is allowed, B
            // stays; if U is not allowed, or B has no pair, B is removed.
            List<BT_BisexUnisex> bisexUnisexTarife = BT_TarifAuspraegungInfo.BisexUnisexTarife;
            foreach (var gewaehlterTarif in top.TarifAuswahl)
            {
                if (!erlaubteTarife.Contains(gewaehlterTarif.ArtID))
                {
                    var auspraegung = bisexUnisexTarife.FirstOrDefault((x) => x.SchluesselBisex == gewaehlterTarif.ArtID);
                    if (auspraegung == null || !erlaubteTarife.Contains(auspraegung.SchluesselUnisex))
                        zuLoeschende.Add(gewaehlterTarif);
                }
            }
            // Removal runs after the loop, because changing TarifAuswahl while enumerating it with
            // foreach would throw.
            foreach (var loeschen in zuLoeschende)
            {
                top.TarifAuswahl.Remove(loeschen);
            }
            return gruppeTarifauswahl;
        }

        private BT_ErfassungsfeldInfo GetEfisTarifoptimierungEinstellung(bool istRueckdeckung, bool pruefen)
        {
            // Builds the tariff-optimization group: the current top and, for Produkt-BL, the
            // preset top from the preset BL are passed to each section builder.
            BT_TarifOptimierung top = GetTarifOptimierung(true);
            BT_Produkt tmpProdukt = ErstelleTmpProdukt();  // für Berechnung von Todesfallrenten nötig

            BT_TarifOptimierung topVoreinstellung = null;
            // Outside Produkt-BL, topVoreinstellung stays null for all section builders.
            if (IstProduktBl)
            {
                // Bei Produkt-BL wird die alte Top übergeben. Der Pz-Rechner zum Vergleich stammt aber vom
                // der gleichen Instanz wie der Beitragsrechner, d.h. in der normalen OF-Arbeitsweise per Event-Aufruf 
                // ist der Ablageplatz der TOP derselbe. Die alte Top muss daher zur Sicherung in einer mehrmals
                // verwendeten Oberklasse gespeichert werden. Der Einfachheit halber wird dazu der Rechner-BL genutzt.
                // Alternativ könnte die alte Top wegen des Tarifauswahl-Platzhalters auch wieder aus dem uiProdukt gelesen werden.
                topVoreinstellung = VoreinstellungsBl.GetTarifOptimierung(false);
            }

            BT_ErfassungsfeldInfo gruppeTop = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTopVoreinstellung", "Tarifoptimierung");
            // istRueckdeckung changes only the display text, not the key.
            if (istRueckdeckung)
            {
                gruppeTop.AnzeigeText = "Einstellungen Tarifoptimierung";
            }

            GetEfisVoreinstellungenUeberschuesse(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenTodesfallleistung(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenKonzepttarife(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenDaxRente(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenInvestBonus(gruppeTop, top, topVoreinstellung);
            // Only the fund and BU sections get the temporary product, and only the fund section
            // gets pruefen.
            GetEfisVoreinstellungenFondstarife(gruppeTop, top, topVoreinstellung, tmpProdukt, pruefen);
            GetEfisVoreinstellungenGarantiefonds(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenWertsicherung(gruppeTop, top, topVoreinstellung);
            GetEfisVoreinstellungenAblaufmanagement(gruppeTop, top, topVoreinstellung);
            // The annuity section is the only one built without the preset top.
            GetEfisVoreinstellungenVerrentung(gruppeTop, top);
            GetEfisVoreinstellungenBerufsunfaehigkeit(gruppeTop, top, topVoreinstellung, tmpProdukt);

            return gruppeTop;
        }

        /// <summary>
        /// The four AddAuswahl methods share one pattern: fetch the entries, and if there are any,
        /// add a checkbox group and append their keys to erlaubteTarife. An empty category adds
        /// neither.
        /// </summary>
        private void AddAuswahlKapitaltarife(BT_ErfassungsfeldInfo gruppeTarifauswahl, BT_TarifOptimierung top, BT_Person vp, List<string> erlaubteTarife)
        {
            List<BT_AuswahlEintrag<string>> tarife = BT_TarifauswahlInfo.Kapitaltarife(top, vp);
            if (tarife.Count > 0)
            {
                AddEfisTarifauswahl(gruppeTarifauswahl, tarife, "GruppeTopKapitalAuswahl", "Kapitaltarife");
                erlaubteTarife.AddRange(tarife.Select(x => x.Schluessel));
            }
        }

        private void AddAuswahlRententarife(BT_ErfassungsfeldInfo gruppeTarifauswahl, BT_TarifOptimierung top, BT_Person vp, List<string> erlaubteTarife)
        {
            List<BT_AuswahlEintrag<string>> tarife = BT_TarifauswahlInfo.Rententarife(top, vp);
            if (tarife.Count > 0)
            {
                AddEfisTarifauswahl(gruppeTarifauswahl, tarife, "GruppeTopRenteAuswahl", "Rententarife");
                erlaubteTarife.AddRange(tarife.Select(x => x.Schluessel));
            }
        }

        private void AddAuswahlFondstarife(BT_ErfassungsfeldInfo gruppeTarifauswahl, BT_TarifOptimierung top, List<string> erlaubteTarife)
        {
            // Fund tariffs are fetched without the insured person, unlike the other three
            // categories.
            List<BT_AuswahlEintrag<string>> tarife = BT_TarifauswahlInfo.Fondstarife(top);
            if (tarife.Count > 0)
            {
                AddEfisTarifauswahl(gruppeTarifauswahl, tarife, "GruppeTopFondsAuswahl", "Fondstarife");
                erlaubteTarife.AddRange(tarife.Select(x => x.Schluessel));
            }
        }

        private void AddAuswahlButarife(BT_ErfassungsfeldInfo gruppeTarifauswahl, BT_TarifOptimierung top, BT_Person vp, List<string> erlaubteTarife)
        {
            List<BT_AuswahlEintrag<string>> tarife = BT_TarifauswahlInfo.BuTarife(top, vp);
            if (tarife.Count > 0)
            {
                AddEfisTarifauswahl(gruppeTarifauswahl, tarife, "GruppeTopBuAuswahl", "BU-Tarife");
                erlaubteTarife.AddRange(tarife.Select(x => x.Schluessel));
            }
        }

        /// <summary>
        /// Adds a category group with a "show all" bool field. Each tariff becomes a checkbox
        /// nested under that field, keyed by the tariff's Schluessel and labelled with its Wert.
        /// </summary>
        private void AddEfisTarifauswahl(BT_ErfassungsfeldInfo gruppeTarifauswahl,
            List<BT_AuswahlEintrag<string>> tarife, string gruppeKey, string gruppeText)
        {
            BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo(gruppeKey, gruppeText);
            gruppeTarifauswahl.Add(gruppe);
            // In Produkt-BL the group is still built and its keys still count as allowed, but it
            // is marked invisible.
            if (IstProduktBl)
            {
                gruppe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            BT_ErfassungsfeldInfo<bool?> gruppeAnzeige = BT_BavEFIs.AlleAnzeigen();
            gruppeAnzeige.AddTo(gruppe, GetWertEfiTarifauswahl);

            List<BT_Anweisung> anweisungenWahr = new List<BT_Anweisung>();
            List<BT_Anweisung> anweisungenFalsch = new List<BT_Anweisung>();

            foreach (var tarif in tarife)
            {
                BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik
                    .InfoBoolCheckBoxLabel(tarif.Schluessel, tarif.Wert);
                efi.AddTo(gruppeAnzeige, GetWertEfiTarifauswahl);

                // The target is addressed as parent key, dot, child key. A parent key "A" and a
                // tariff "T1" give "A.T1", so the child key must not be changed apart from the
                // instruction.
                anweisungenWahr.Add(new BT_Anweisung(
                    gruppeAnzeige.Schluessel + "." + efi.Schluessel,
                    BT_Zugriff.Wert, BT_Methode.Zuweisen, true));
                anweisungenFalsch.Add(new BT_Anweisung(
                    gruppeAnzeige.Schluessel + "." + efi.Schluessel,
                    BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
            }

            // When the show-all value equals true, the "true" list assigns true to every tariff
            // checkbox of this group; otherwise the "false" list sets them all to false.
            BT_BedingungGenerator gen = new BT_BedingungGenerator(
                new BT_EfiBedingung(gruppeAnzeige.Schluessel, BT_Zugriff.Wert,
                    BT_Vergleich.Gleich, true), anweisungenWahr, anweisungenFalsch);

            gruppe.AddBedingung(gen);
        }

        /// <summary>
        /// Walks the tree depth first. Only nodes typed as bool? get true; all other nodes are just
        /// passed through to reach their children.
        /// </summary>
        private void SetBoolWert(BT_ErfassungsfeldInfo efi)
        {
            var efiBool = efi as BT_ErfassungsfeldInfo<bool?>;
            if (efiBool != null)
            {
                efiBool.Wert = true;
            }

            foreach (var kindEfi in efi.KindInfos)
            {
                SetBoolWert(kindEfi);
            }
        }

    }
}
