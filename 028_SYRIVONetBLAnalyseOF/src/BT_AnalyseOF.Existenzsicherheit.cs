/*
 * Builds the "Existenzsicherheit" input section of an analysis screen and writes values entered
 * there back into the customer's statutory health insurance data. AddEfisExistenzsicherheit
 * assembles expanders for liability, optional sick-pay, income protection, care and risk cover,
 * then a button row. Each contract expander adds one field group per existing contract, sorted by
 * its number in the insurance check, or a single placeholder group when there are none. Only the
 * last group gets the "another contract?" prompt. When the income-protection module switch was
 * pressed, WechselInBuKompass turns the analysis data into an application, serializes it into a
 * file and attaches that file to the switch button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Routes one edited field to the person's data by its key. Keys that match no case are
        /// ignored. Most cases do nothing when person is null.
        /// </summary>
        public void SetWertZalrorix(BT_ErfassungsfeldInfo info, BT_Person person)
        {
            // Fields marked not to call the setter are left alone, so nothing below touches the
            // person.
            if (info.IstSetterNichtAufrufen())
            {
                return;
            }

            string schluessel = info.Schluessel;

            switch (schluessel)
            {
                case "ZalrorixSeit":
                    if (person != null)
                    {
                        var versichertSeit = info.WertDatum();
                        // The insurance object is created only when a date was entered. Clearing
                        // the date on a person without one creates nothing, while an existing
                        // object gets null written into it.
                        if (person.GesetzlicheKrankenversicherung == null && versichertSeit.HasValue)
                        {
                            person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        }

                        if (person.GesetzlicheKrankenversicherung != null)
                        {
                            person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = versichertSeit;
                        }
                    }

                    break;

                case "ZalrorixJN":
                    if (person != null)
                    {
                        person.SetGesetzlichKrankenVersichert(info.WertBool());
                    }

                    // This check does not depend on person. When the yes/no field was updated and
                    // has a parent, the sibling "GehaltKVArt" field is flagged RechnenBeiWeiter,
                    // so the KV type is recalculated after the answer changes.
                    if (info.IstAktualisiert() && info.ElternInfo != null)
                    {
                        var kvartInfo = info.ElternInfo.KindInfos.FirstOrDefault(
                            _infoKVArt => _infoKVArt.Schluessel == "GehaltKVArt");
                        if (kvartInfo != null)
                        {
                            kvartInfo.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
                        }   
                    }
                    break;

                case "ZalrorixBeitragssatz":
                    if (person != null)
                    {
                        person.SetZalrorixBeitragssatz(info.WertDezimal());
                    }

                    break;

                case "GpvBeitragssatz":
                    if (person != null)
                    {
                        var beitragssatzPflege = info.WertDezimal();
                        // Same lazy creation as the date case: a null rate never creates the
                        // insurance object but does overwrite the rate on an existing one.
                        if (person.GesetzlicheKrankenversicherung == null && beitragssatzPflege.HasValue)
                        {
                            person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        }

                        if (person.GesetzlicheKrankenversicherung != null)
                        {
                            person.GesetzlicheKrankenversicherung.BeitragssatzPflege = beitragssatzPflege;
                        }
                    }

                    break;

                case "ZalrorixZusatzBeitrag":
                    // Like the other cases, the value is set only when a person exists.
                    if (person != null)
                    {
                        person.SetZalrorixZusatzBeitragProzent(info.WertDezimal());
                    }

                    break;

                case "GehaltPflegeZusatz":
                    // Delegated without a null check on person. SetWertPerson receives the person
                    // as passed.
                    SetWertPerson(info, person);
                    break;

                case "GehaltKVUnternehmen":
                    if (person != null)
                    {
                        // The field text is handed to FuelleBipro, which fills the person from it.
                        BT_ZalrorixMitZusatzInfo.FuelleBipro(info.WertText(), person);
                    }

                    break;

                case "GehaltKVArt":
                    // Unlike most cases, this call runs without the person null check, using the
                    // AnalyseGehalt variant.
                    BT_KVInfo.FuelleBipro(info.WertText(), person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The expanders are added in a fixed order: liability, sick pay when allowed, income
        /// protection, care, risk, then the button row. pruefen turns on validation messages in the
        /// groups that support them.
        /// </summary>
        public BT_ErfassungsfeldInfo AddEfisExistenzsicherheit(bool pruefen)
        {
            // The quick-check flag is read for the liability/accident part but is passed to every
            // expander below.
            var istSchnellCheck = AnalyseDaten.IstSchnellCheck(BT_ST_TeilanalyseArt.HaftpflichtunfallRisiko);

            var expander = new BT_ErfassungsfeldInfo("Existenzsicherheit");
            expander.Add(GetExpanderHaftpflicht(pruefen, istSchnellCheck));

            // Sick pay is offered only when IstKrankentagegeldErlaubt finds someone it applies to.
            // For a civil-servant customer with no partner and no children, this expander is left
            // out.
            if (IstKrankentagegeldErlaubt())
            {
                expander.Add(GetExpanderKrankentagegeld(pruefen, istSchnellCheck));
            }

            expander.Add(GetExpanderArbeitskraftabsicherung(pruefen, istSchnellCheck));
            expander.Add(GetExpanderPflegeversicherung(pruefen, istSchnellCheck));
            expander.Add(GetExpanderRisikoversicherung(pruefen, istSchnellCheck));

            var buttonZeile = BT_AnalyseEfiFactory.ButtonZeile;
            BT_AnalyseEfiFactory.AddButtonBerechnen(buttonZeile, "Berechnen");
            BT_AnalyseEfiFactory.AddButtonModulwechselBuKompass(buttonZeile);
            // This must follow AddButtonModulwechselBuKompass, because WechselInBuKompass looks
            // the switch button up in this row by its key.
            if (this.ModulWechselButtonBuKompassGedrueckt)
            {
                WechselInBuKompass(buttonZeile);
            }
            expander.Add(buttonZeile);

            // The extra button is added to buttonZeile after that row was added to the expander,
            // so it lands in the same row.
            if (istSchnellCheck)
            {
                BT_AnalyseEfiFactory.AddButtonWeitereEingabe(buttonZeile, IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht));
            }

            return expander;
        }

        /// <summary>
        /// Builds an application from the current analysis, adds one main income-protection element
        /// per life product with the customer as insured person, applies the calculator defaults,
        /// serializes the result into a file and loads it into the switch button's data pairs.
        /// </summary>
        private void WechselInBuKompass(
            BT_ErfassungsfeldInfo buttonZeile)
        {
            // The "as" cast yields null when the key is missing or the field is not a bool? field.
            var wechselButton =
                buttonZeile.KindInfos.FirstOrDefault(
                    x => x.Schluessel == "ButtonModulBUKompassWechsel") as
                BT_ErfassungsfeldInfo<bool?>;

            var analyse = Analyse;
            var antrag = new BT_Antrag
                             {
                                 Partner = analyse.Partner,
                                 Gegenstand = analyse.Gegenstand,
                                 ZusaetzlicheGeschaeftsvorgangDaten = analyse.ZusaetzlicheGeschaeftsvorgangDaten,
                                 Erweiterung = analyse.Erweiterung,
                                 Vermittler = analyse.Vermittler,
                             };
            // Creates the sales and life products that GetLebenProdukte iterates next.
            antrag.NeuesVerkaufsproduktUndLebenProdukt();
            var kunde = KundeAlsPerson;
            foreach (var produkt in antrag.GetLebenProdukte())
            {
                var baUebernommene = new BT_ArbeitskraftAbsicherung
                                         {
                                             IstHauptversicherung = true,
                                             Bezeichnung = "NULL"
                                         };
                var baTemp = baUebernommene;
                baTemp.SetVersichertePerson(kunde);
                produkt.Elementarprodukt.Add(baTemp);
            }
            // Last() throws if the application has no sales product.
            antrag.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
            var rechner = new BT_KompassArbeitskraftRechner(antrag);
            rechner.Antrag = antrag;
            rechner.Vorbelegungen();
            // These assignments come after Vorbelegungen, so the serialized application keeps this
            // partner, policyholder and insured-person ID whatever the defaults set.
            rechner.Antrag.Partner = Analyse.Partner;
            rechner.Antrag.Versicherungsnehmer = new BT_Versicherungsnehmer()
                                                     {
                                                         PartnerID = kunde.PartnerID
                                                     };
            foreach (var vp in rechner.Antrag.Verkaufsprodukt)
            {
                foreach (var bp in vp.Produkt)
                {
                    // Only life elementary products get the customer's partner ID. Elements of
                    // other types are skipped.
                    foreach (var ep in bp.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt>())
                    {
                        ep.VersichertePerson.PartnerID = kunde.PartnerID;
                    }
                }
            }

            var moduleName = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(SYRIVO.Net.Global.Version.Modul.Leben);
            var calnedexGenerator = new CalneDexDateiGenerator();
            byte[] calnedexDateiFuerSessionstate;
            string calnedexId;
            // The serialized application, the fixed ID string and the Leben module name go to the
            // generator. The file is attached to the button only when generation reports success;
            // otherwise the button is left unchanged.
            var hatSpeichereGeklappt = calnedexGenerator.TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(rechner.Antrag), "00000000-0000-0000-0000-000000000000", moduleName, null, out calnedexDateiFuerSessionstate, out calnedexId);
            if (hatSpeichereGeklappt)
            {
                BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(wechselButton, calnedexDateiFuerSessionstate);
            }
        }

        /// <summary>
        /// Returns true if any one of three conditions holds: a customer who is not a civil
        /// servant, a spouse or partner who is not a civil servant, or a customer with children. A
        /// missing customer or partner counts as not meeting its condition.
        /// </summary>
        private bool IstKrankentagegeldErlaubt()
        {
            var kunde = KundeAlsPerson;
            var ehegatte = EhegatteBzwLebenspartner;
            if ((kunde != null && !kunde.IstBeamter()) ||
                (ehegatte != null && !ehegatte.IstBeamter()) ||
                BT_Basis.HatKinder(kunde, Daten))
            {
                return true;
            }
            return false;
        }

        private BT_ErfassungsfeldInfo GetExpanderHaftpflicht(bool pruefen, bool istSchnellCheck)
        {
            var egEfi = new BT_ErfassungsfeldInfo("GrpHaftpflicht", "Haftpflichtversicherung");
            // Ensures analysis partner data exist before the liability contracts are read from
            // them on the next line.
            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            List<BT_KompositVertrag> listKompositVertraege = GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.Haftpflicht);
            listKompositVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            if (listKompositVertraege.Count == 0)
            {
                // With no contracts, a single placeholder group is built with count 0 and index 0.
                // It only asks whether a contract exists.
                egEfi.Add(GetGruppeHaftpflicht(null, 0, 0, pruefen, istSchnellCheck));
            }
            else
            {
                int zaehler = 0;
                foreach (BT_KompositVertrag kVertrag in listKompositVertraege)
                {
                    // zaehler gives each group a distinct key suffix. For three contracts, the
                    // keys end in 0, 1 and 2, and only index 2 satisfies idx + 1 == anzahl for the
                    // follow-up prompt.
                    egEfi.Add(GetGruppeHaftpflicht(kVertrag, listKompositVertraege.Count, zaehler, pruefen, istSchnellCheck));
                    zaehler++;
                }
            }
            // The last group is passed with the section key. At least one group is always added
            // above, so it is never null here.
            ExpanderAufklappen(egEfi.KindInfos.LastOrDefault(), egEfi.Schluessel);
            return egEfi;
        }

        private BT_ErfassungsfeldInfo GetGruppeHaftpflicht(BT_KompositVertrag vertrag, int anzahl, int idx, bool pruefen, bool istSchnellCheck)
        {

            var para = new BT_Analyseparameter
                           {
                               Person = this.KundeAlsPerson,
                               Vertrag = vertrag,
                           };
            // The key is suffixed with the index, so each contract's group in this expander has a
            // distinct key.
            var gruppeHaftpflicht = new BT_ErfassungsfeldInfo("GrpKundeVersorgungRisiko" + idx);
            if (vertrag == null)
            {
                CreateEfiAnzeigeText(gruppeHaftpflicht, BT_GruppeRisikoSparte.Haftpflicht);
                // Placeholder path: a display text for the line of business plus the question
                // whether a contract exists, read through GetWertBestehenderVertragObj.
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(gruppeHaftpflicht, para, GetWertBestehenderVertragObj);
            }
            else
            {
                CreateEfiAnzeigeText(gruppeHaftpflicht, vertrag);
                // Groups for real contracts are marked Aktualisiert.
                gruppeHaftpflicht.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                BT_AnalyseEfiFactory.HaftpflichtVersicherungsart.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                AddEfiAbfrageEvradorUndGesellschaft(gruppeHaftpflicht, para);
                BT_AnalyseEfiFactory.Vsnr.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                // Quick check shows only the end date. The full view adds start, sum, deductible,
                // premium, payment mode and notes.
                if (istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    // Kept in a variable so the date-order error below can be attached to this
                    // field.
                    var vertragEnde = BT_AnalyseEfiFactory.VertragEnde;
                    vertragEnde.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    var vertragSumme = BT_AnalyseEfiFactory.VertragSumme;
                    // The display text is changed for this liability group only after taking the
                    // field from the factory.
                    vertragSumme.AnzeigeText = "Versicherungssumme";
                    vertragSumme.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    BT_AnalyseEfiFactory.SbWert.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                    BT_AnalyseEfiFactory.Notiz.AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);

                    if (vertrag != null && pruefen)
                    {
                        // With validation on, an end date before the start date produces an error
                        // message on the end-date field. This check exists only in the full view.
                        if (IstAblaufdatumVorBeginndatum(vertrag))
                        {
                            var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_00004, "Das Ablaufdatum muss nach dem Beginn liegen.");
                            vertragEnde.AddMeldung(meldung);
                        }
                    }
                }

                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);

                // True only for the last contract. For example, with anzahl 2, idx 1 gives 1 + 1
                // == 2.
                if (idx + 1 == anzahl || vertrag == null)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(gruppeHaftpflicht, para, GetWertKompositVertraege);
                }
            }
            return gruppeHaftpflicht;
        }


        private BT_ErfassungsfeldInfo GetExpanderKrankentagegeld(bool pruefen, bool istSchnellCheck)
        {
            var kvErfassungsfeldinfo = new BT_ErfassungsfeldInfo("GrpKrankentagegeld", "Krankentagegeld");
            // The sick-pay contracts are sorted by their number in the insurance check, and the
            // last one after sorting receives the follow-up prompt.
            var listVertraegePkv = GetKrankentagegeldVersicherung();
            listVertraegePkv.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            BT_PkvVertrag vertragLetzter = listVertraegePkv.LastOrDefault();

            // An empty list gets one placeholder group flagged as last, with no contract.
            if (listVertraegePkv.Count == 0)
            {
                kvErfassungsfeldinfo.Add(
                    GetGruppeKrankentagegeld(null, true, pruefen, istSchnellCheck));
            }
            else
            {
                foreach (BT_PkvVertrag pkvVertrag in listVertraegePkv)
                {
                    bool istLetzterVertrag = false;
                    // Each contract is compared with the last one using ==. For two contracts,
                    // only the second gets istLetzterVertrag true.
                    if (vertragLetzter != null)
                    {
                        if (pkvVertrag == vertragLetzter)
                        {
                            istLetzterVertrag = true;
                        }
                    }
                    kvErfassungsfeldinfo.Add(
                        GetGruppeKrankentagegeld(pkvVertrag, istLetzterVertrag, pruefen, istSchnellCheck));
                }
            }
            ExpanderAufklappen(kvErfassungsfeldinfo.KindInfos.LastOrDefault(), kvErfassungsfeldinfo.Schluessel);
            return kvErfassungsfeldinfo;
        }

        private BT_ErfassungsfeldInfo GetGruppeKrankentagegeld(BT_PkvVertrag vertrag, bool istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            // Called even when vertrag is null. The result becomes the person in the parameters
            // for every field in this group.
            var vertragsPerson = GetVersichertePersonVersicherungscheck(vertrag);
            var para = new BT_Analyseparameter
                           {
                               Person = vertragsPerson,
                               Vertrag = vertrag,
                           };
            var gruppeKt = new BT_ErfassungsfeldInfo();
            if (vertrag != null)
            {
                // A contract numbered 3 gets the key "GrpPkvAlleLeistungen3" and a title with the
                // insured person's name. Without a number, the key ends in 0, the same key the
                // placeholder group uses.
                if (vertrag.NummerImVersicherungscheck.HasValue)
                {
                    gruppeKt.Schluessel =
                        "GrpPkvAlleLeistungen" +
                        vertrag.NummerImVersicherungscheck;
                    gruppeKt.AnzeigeText = "Krankentagegeld " + GetAnzeigenameDerPerson(vertragsPerson, String.Empty);
                }
                else
                {
                    gruppeKt.Schluessel =
                        "GrpPkvAlleLeistungen" +
                        0;
                    gruppeKt.AnzeigeText = "Krankentagegeld";
                }
            }
            else
            {
                gruppeKt.Schluessel =
                    "GrpPkvAlleLeistungen" +
                    0;
                gruppeKt.AnzeigeText = "Krankentagegeld";
            }

            // Without a contract, the group only asks whether one exists. Otherwise the full field
            // set follows.
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(gruppeKt, para, GetWertBestehenderVertragObj);
            }
            else
            {
                gruppeKt.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                // The insured-person field is created from the customer, while para.Person holds
                // the person found for the contract.
                CreateEfiVersichertePerson(KundeAlsPerson, false, false, true).AddTo(
                    gruppeKt, para, GetWertExistenzsicherheit);
                AddEfiAbfrageEvradorUndGesellschaft(gruppeKt, para);
                BT_AnalyseEfiFactory.Vsnr.AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                // Quick check shows only the end date. The full view adds start, sick-pay details,
                // premium, payment mode and notes.
                if (istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                    AddEfiKrankentagegeld(gruppeKt, para);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Notiz.AddTo(gruppeKt, para, GetWertExistenzsicherheit); 
                }
                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(gruppeKt, para, GetWertExistenzsicherheit);

                // Only the last sorted contract asks whether another contract should be entered.
                if (istLetzterVertrag)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(gruppeKt, para, GetWertExistenzsicherheit);
                }
            }
            return gruppeKt;
        }

        private BT_ErfassungsfeldInfo GetExpanderArbeitskraftabsicherung(bool pruefen, bool istSchnellCheck)
        {
            var baErfassungsfeldinfo = new BT_ErfassungsfeldInfo("BedarfGrpBU", "Einkommenssicherung");
            // Income-protection contracts are sorted the same way as the other sections, so the
            // last one after sorting gets the follow-up prompt.
            var listVertraegeBu = GetBuVertraegeNvc();
            listVertraegeBu.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            BT_BuVertrag vertragLetzter = listVertraegeBu.LastOrDefault();

            if (listVertraegeBu.Count == 0)
            {
                // An empty list yields one placeholder group with index 0, flagged as last.
                baErfassungsfeldinfo.Add(
                    GetGruppeArbeitskraftabsicherung(null, 0, true, pruefen, istSchnellCheck));
            }
            else
            {
                // idx counts the contracts in sorted order and is passed with the last-contract
                // flag to each group.
                int idx = 0;
                foreach (BT_BuVertrag buVertrag in listVertraegeBu)
                {
                    bool istLetzterVertrag = false;
                    if (vertragLetzter != null)
                    {
                        if (buVertrag == vertragLetzter)
                        {
                            istLetzterVertrag = true;
                        }
                    }
                    baErfassungsfeldinfo.Add(
                        GetGruppeArbeitskraftabsicherung(buVertrag, idx, istLetzterVertrag, pruefen, istSchnellCheck));
                    idx++;
                }
            }
            // Receives the last group added. The list or the placeholder always supplies one.
            ExpanderAufklappen(baErfassungsfeldinfo.KindInfos.LastOrDefault(), baErfassungsfeldinfo.Schluessel);
            return baErfassungsfeldinfo;
        }
    }
}
