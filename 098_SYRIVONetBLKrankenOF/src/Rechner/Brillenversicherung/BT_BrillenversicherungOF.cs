/*
 * Builds and runs a single-step application form for a glasses insurance health product on top of
 * the health-insurance base class. The constructors tie one health product to the customer and set
 * module name, logging and version data. SetWert walks the incoming field tree, moves that product
 * between the customer and a generated person, and sets the start date; GetAntragErfassungsfelder
 * builds the form fields that carry those values back. AktionenVorRechnung fills a missing birth
 * date and start date and records each in TechnischeDaten, and AktionenNachRechnung reads those
 * records to clear the filled values again, so the two must bracket a calculation.
 * SetzeDokumentanforderungen raises the flag that ErzeugeZentatorFuerIS2Druckausgabe checks before
 * it lets printing go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.AnalyseOF;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Brillenversicherung
{
    public sealed class BT_BrillenversicherungOF : BT_KrankenOF
    {
        /// <summary>
        /// The flag is kept in TechnischeDaten under a fixed key, so it is stored with the
        /// application data rather than in this object. The getter only tests whether the key is
        /// present and never reads the stored "True"/"False" text. In this class the setter is only
        /// ever given true, in SetzeDokumentanforderungen.
        /// </summary>
        private bool HatVorschauOderSendenGeklickt
        {
            get { return TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.IstVorschauOderSendenGeklickt.ToString()); }
            set { TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.IstVorschauOderSendenGeklickt.ToString(), value.ToString()); }
        }


        #region KB-WorkFlow-Schritte
        /// <summary>
        /// Diese Funktion lädt die WorkFlowSchritte in eine Liste.
        /// </summary>
        /// <returns></returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // The form has exactly one workflow step, the application page, so there are no preset
            // pages before it.
            var workFlow = new List<WorkFlowSchrittDaten>
            {
                new WorkFlowSchrittDaten() { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Antrag, DisplayName = "Abschluss Brillenversicherung", IstVoreinstellungsSeite = false, EfiName = "Antrag" },
            };

            return workFlow;
        }
        #endregion

        #region Implementierung der initialen Methoden
        //ErzeugeDatenRechner wird nicht implementiert

        /// <summary>
        /// Diese Funktion erzeugt für die jeweiligen Personen ein KrankenProdukt.
        /// </summary>
        /// <param name="_person"></param>
        public override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
        {
            // This guard makes the method idempotent per person. The constructor and both
            // KundeVersichern branches call it, and a second call for the same person adds
            // nothing.
            if (_person.HatKrankenProdukt(TAA))
            {
                return;
            }
            // New product defaults: monthly payment, one insured person linked by partner ID, and
            // one tariff with a fresh ID starting on the first of the current month. The payment
            // mode and both start dates may be overwritten in the steps below.
            var brillenportal = new BT_KrankenProdukt()
            {
                GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                VersichertePerson = { new BT_VersichertePerson() { PartnerID = _person.PartnerID } },
                Elementarprodukt = { new BT_Tarif() { ID = Guid.NewGuid().ToString(), 
                                                        TarifID = Enum.GetName(typeof(BT_Tarif.KV_TARIFE), (int)BT_Tarif.KV_TARIFE.KV_BRILLENVERSICHERUNG), 
                                                        Beginn_DateTime = BT_AllgemeineFunktionen.MonatsErster(),
                                                        Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Monatsbeitrag,
                                                        GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8 } },
                ID   = Guid.NewGuid().ToString(),
                Sparte                   = BT_ST_Sparte.KV_BrillenversicherungOF,
                Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.BT_DAS },
            };

            // A payment mode already chosen on an existing health product is reused for the new
            // one; note it is read from the first sales product and its first health product, not
            // from the product that matched the check, and only when that sales product holds one.
            if (TAA.Verkaufsprodukt.FirstOrDefault(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Count() > 0 && _vp.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.GewuenschteZahlungsweise.HasValue)) != null
                && TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any())
            {
                brillenportal.GewuenschteZahlungsweise = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().GewuenschteZahlungsweise;
            }

            // The product is always attached to the first sales product. One is created with
            // monthly payment when the application has none yet, so the calls that follow never
            // see an empty sales product list.
            BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString(), GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8 };
                TAA.Verkaufsprodukt.Add(verkaufsprodukt);
            }

            // The start date is copied from the sales product, replacing the month-start date from
            // the initializer. The first tariff gets the same value, so the product and its tariff
            // agree.
            brillenportal.SetBeginn(verkaufsprodukt.Beginn);
            brillenportal.Elementarprodukt.ElementAt(0).SetBeginn(verkaufsprodukt.Beginn);
            verkaufsprodukt.Produkt.Add(brillenportal);
        }

        /// <summary>
        /// Diese Funktion berechnet den Antrag und druckt ihn anschließend.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IBT_Meldung> Drucke(string _zielPdfPfad, bool _mitFusszeile = true)
        {
            // The calculation runs before the base class prints, so the PDF reflects current data.
            // The default birth and start dates from AktionenVorRechnung are in place when
            // Berechne runs.
            AktionenVorRechnung();
            Berechne();
            return base.Drucke(_zielPdfPfad, _mitFusszeile);
        }

        /// <summary>
        /// Diese Funktion generiert Kopf-, Body- und Endausgabe zurück an die Seite.
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _id)
        {
            // The screen output is put together in a fixed order: head, body, then end.
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();
            ausgabe.AddRange(ErzeugeBildschirmausgabeKopf());
            ausgabe.AddRange(ErzeugeBildschirmausgabe());
            ausgabe.AddRange(ErzeugeBildschirmausgabeEnde());

            // Pending messages are turned into field infos and copied into a new list. Clearing
            // Meldungen afterwards empties only the message store, not the returned tuple, so each
            // message is delivered exactly once.
            List<BT_ErfassungsfeldInfo> meldung = new List<BT_ErfassungsfeldInfo>();
            if (Meldungen != null && Meldungen.Count > 0)
            {
                meldung.AddRange(BT_BasisOF.MeldungInEfi(Meldungen));
            }

            var tuple = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabe, meldung);
            if (Meldungen != null)
            {
                Meldungen.Clear();
            }

            return tuple;
        }

        /// <summary>
        /// Diese Funktion erstellt die benötigten ErfassungsfeldInfo die im Formular-Acrobat gelesen werden können.
        /// z.B. die Verarbeitungstabelle, SOAP-Anhänge, Kunden-/Vermittlerunterschrift, Texteinblendung usw.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string _zielPDF)
        {
            // The first gate is that SetzeDokumentanforderungen must have run, since it is the
            // only place here that sets the flag. If not, an error built from the resources is
            // returned in place of the print fields, and Meldungen is cleared so the error does
            // not also appear on the next screen output.
            if (!HatVorschauOderSendenGeklickt)
            {
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Properties.Resources.FehlerAlleUnterlagenZurVerfuegungStellen));
                var fehlermeldung = BT_BasisOF.MeldungInEfi(Meldungen);
                Meldungen.Clear();
                return fehlermeldung;
            }

            // The second gate is that the additional information was handed out. Because the test
            // is "!= true", a null value blocks printing just like false does.
            if (Antrag.ZusaetzlicheInformationenAusgehaendigt != true)
            {
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Properties.Resources.FehlerFlyerZurVerfuegungStellen));
                var fehlermeldung = BT_BasisOF.MeldungInEfi(Meldungen);
                Meldungen.Clear();
                return fehlermeldung;
            }

            // Only when both checks pass does the base class build the print fields.
            return base.ErzeugeZentatorFuerIS2Druckausgabe(_zielPDF);
        }
        #endregion

        /// <summary>
        /// The same fixed sender address is returned whatever the type and id arguments are.
        /// </summary>
        public override string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            return "info@kooperationspartner.example";
        }

        public override List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            // The base addresses take precedence. Example: if the base returns an empty list and
            // VvgEmailPartner is null, that empty list is returned, not null. If the base returns
            // an empty list and the partner has an address, a one-element list with it is
            // returned. If the partner exists but has no address, the result is null.
            var adresse = base.GetMailAdresse(_typ, _id);
            if ((adresse != null && adresse.Count > 0) || VvgEmailPartner == null)
            {
                return adresse;
            }
            else if (!string.IsNullOrEmpty(VvgEmailPartner.EMail_VVGSenden()))
            {
                return new List<string>() { VvgEmailPartner.EMail_VVGSenden() };
            }
            return null;
        }

        /// <summary>
        /// For a new application, the customer gets the health product before module name, logging
        /// and version are set, so a fresh application always starts with one product.
        /// </summary>
        public BT_BrillenversicherungOF() : base(new BT_Antrag())
        {
            var person = getKunde();
            ErzeugeKrankenProduktFuerPerson(person);

            Daten.Modulname = Modul.KV_BrillenversicherungOF.ToString();
            SetzeInfoVersionKundenrechner(false);
            Log4BT.Applikation = Daten.Modulname;
            Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_BrillenversicherungOF);
            TAA.ScanAntrag = true;
            BestueckeBTVersionsinformationen();
        }

        /// <summary>
        /// A loaded application keeps its existing products. The module name is written to the
        /// passed TAA directly, and the scan flag is forced on just as it is for a new application.
        /// </summary>
        public BT_BrillenversicherungOF(BT_TAA _taa) : base(_taa)
        {
            _taa.Modulname = Modul.KV_BrillenversicherungOF.ToString();
            SetzeInfoVersionKundenrechner(false);
            Log4BT.Applikation = _taa.Modulname;
            Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_BrillenversicherungOF);
            TAA.ScanAntrag = true;
            BestueckeBTVersionsinformationen();
        }

        /// <summary>
        /// Diese Funktion verarbeitet alle erhaltenen Erfassungsfelder, speichert und verwaltet diese gemäß der gegebenen Struktur.
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // An empty or null list returns early. This also ends the recursion for an expander
            // that has no children.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach(BT_ErfassungsfeldInfo info in _erfassungInfos)
            {
                // Parent and child links are set before each entry is used, so nested infos can
                // reach their parent during the handling below.
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(info);
                switch(info.Schluessel)
                {
                    // The top-level "Antrag" entry is split up by child key. The expander is
                    // handled recursively, so groups nested in it reach this same switch; for
                    // example, a "GruppeAntragAllgemein" inside it arrives at the case below. That
                    // recursive call also runs the generic base handling for that subset.
                    case "Antrag":
                        foreach (var kind in info.KindInfos)
                        {
                            if (kind.Schluessel == "ExpanderModulUeberschrift")
                            {
                                SetWert(kind.KindInfos);
                            }
                            if (kind.Schluessel == "GruppeAntragAllgemein")
                            {
                                VerarbeiteAntragAllgemein(kind);
                            }
                            if (kind.Schluessel == "GruppeAbschlussUndVVG")
                            {
                                // The closing and consumer-information fields are handed to a
                                // separate business object bound to the same TAA, so its changes
                                // land in this application.
                                var blAntragOf = new BT_BLAntragOF();
                                blAntragOf.Daten = TAA;
                                blAntragOf.SetWertAllgAntragsdaten(kind.KindInfos);
                            }
                        }
                        // After its children are processed, the whole "Antrag" entry is passed to
                        // SetWertAntrag as a one-element list.
                        SetWertAntrag(new List<BT_ErfassungsfeldInfo>() { info });
                        break;
                    case "GruppeAntragAllgemein":
                        VerarbeiteAntragAllgemein(info);
                        break;
                }
            }

            // The generic handling runs over the complete list after the product-specific
            // handling. Every field is therefore processed by both layers, with the generic layer
            // last.
            var BaseOfObj = new BT_BasisOF(Daten, AktuellerBenutzer);
            BaseOfObj.SetWert(_erfassungInfos);
        }      

        /// <summary>
        /// "KundeVersichern" can arrive either directly under the customer group or inside
        /// "GruppeAnschrift", and both places apply the same rules. True gives the product to the
        /// customer and removes every product and partner of other persons. Not true, while the
        /// customer holds the product, moves the product to a newly created person.
        /// </summary>
        private void VerarbeiteAntragAllgemein(BT_ErfassungsfeldInfo kind)
        {
            foreach (var kindAllge in kind.KindInfos)
            {
                if (kindAllge.Schluessel == "GruppeAnschriftKunde" || kindAllge.Schluessel == "GruppeKundendaten")
                {
                    foreach (var anschrift in kindAllge.KindInfos)
                    {
                        if (anschrift.Schluessel == "GruppeAnschrift")
                        {
                            foreach (var wohnort in anschrift.KindInfos)
                            {
                                if (wohnort.Schluessel == "KundeVersichern")
                                {
                                    // WertBool is nullable. Null reaches the second branch only
                                    // when the customer already holds the product; if the customer
                                    // holds none and the value is not true, nothing changes.
                                    bool? wohnortSetzen = wohnort.WertBool();
                                    var person = getKunde();
                                    // The break leaves only the innermost loop over the address
                                    // children. The outer loops keep running.
                                    if (person == null)
                                    {
                                        break;
                                    }
                                    if (wohnortSetzen == true && !person.HatKrankenProdukt(TAA))
                                    {
                                        // Kranken-Element zuordnen
                                        ErzeugeKrankenProduktFuerPerson(person);

                                        // After the customer's product is created, any product
                                        // still insured for someone else is looked for. One
                                        // example is the generated person from an earlier "false"
                                        // choice.
                                        if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.VersichertePerson.FirstOrDefault().PartnerID != person.PartnerID))
                                        {
                                            // The partners are collected first and deleted
                                            // afterwards, so no product or partner is removed
                                            // while the product list is still being enumerated.
                                            List<BT_Partner> partnerListeLoeschen = new List<BT_Partner>();
                                            foreach (var produkt in TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>())
                                            {
                                                if (produkt.VersichertePerson.FirstOrDefault().PartnerID != person.PartnerID)
                                                {
                                                    partnerListeLoeschen.Add(PartnerListe.FirstOrDefault(_pers => _pers.PartnerID == produkt.VersichertePerson.FirstOrDefault().PartnerID));
                                                }
                                            }

                                            if (partnerListeLoeschen.Count > 0)
                                            {
                                                foreach (var pers in partnerListeLoeschen)
                                                {
                                                    LoescheKrankenProduktFuerPerson(pers as BT_Person);
                                                    PartnerListe.Remove(pers);
                                                }
                                            }
                                        }
                                    }
                                    else if (wohnortSetzen != true && person.HatKrankenProdukt(TAA))
                                    {
                                        // sonst das KrankenProdukt des Antragstellers löschen und einer neuen Person zuordnen
                                        LoescheKrankenProduktFuerPerson(person);

                                        // The generated person only has a fresh partner ID.
                                        // Example: switching from true to false adds this person
                                        // and gives it a product with the usual defaults.
                                        // Switching back to true gives the customer a product
                                        // again, and because the generated person's partner ID
                                        // differs, its product and partner entry are removed.
                                        BT_Person kundeProdukt = new BT_Person();
                                        kundeProdukt.PartnerID = Guid.NewGuid().ToString();
                                        PartnerListe.Add(kundeProdukt);
                                        ErzeugeKrankenProduktFuerPerson(kundeProdukt);
                                    }
                                }
                            }
                        }
                        else if (anschrift.Schluessel == "KundeVersichern")
                        {
                            // This branch mirrors the one above for a "KundeVersichern" field that
                            // sits directly under the customer group.
                            bool? wohnortSetzen = anschrift.WertBool();
                            var person = getKunde();
                            if (person == null)
                            {
                                break;
                            }
                            if (wohnortSetzen == true && !person.HatKrankenProdukt(TAA))
                            {
                                // Kranken-Element zuordnen
                                ErzeugeKrankenProduktFuerPerson(person);

                                // As above, products still insured for anyone other than the
                                // customer are found here and removed together with their
                                // partners.
                                if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.VersichertePerson.FirstOrDefault().PartnerID != person.PartnerID))
                                {
                                    List<BT_Partner> partnerListeLoeschen = new List<BT_Partner>();
                                    foreach (var produkt in TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>())
                                    {
                                        if (produkt.VersichertePerson.FirstOrDefault().PartnerID != person.PartnerID)
                                        {
                                            partnerListeLoeschen.Add(PartnerListe.FirstOrDefault(_pers => _pers.PartnerID == produkt.VersichertePerson.FirstOrDefault().PartnerID));
                                        }
                                    }

                                    if (partnerListeLoeschen.Count > 0)
                                    {
                                        foreach (var pers in partnerListeLoeschen)
                                        {
                                            LoescheKrankenProduktFuerPerson(pers as BT_Person);
                                            PartnerListe.Remove(pers);
                                        }
                                    }
                                }
                            }
                            else if (wohnortSetzen != true && person.HatKrankenProdukt(TAA))
                            {
                                // sonst das KrankenProdukt des Antragstellers löschen und einer neuen Person zuordnen
                                LoescheKrankenProduktFuerPerson(person);

                                // As above, a person with only a fresh partner ID takes over the
                                // product the customer gave up.
                                BT_Person kundeProdukt = new BT_Person();
                                kundeProdukt.PartnerID = Guid.NewGuid().ToString();
                                PartnerListe.Add(kundeProdukt);
                                ErzeugeKrankenProduktFuerPerson(kundeProdukt);
                            }
                        }
                    }
                }
                else if (kindAllge.Schluessel == "VersBeginn")
                {
                    // The default is the first of the current month built from the local clock.
                    // "naechsterMonat" and "aktMonat" pick the helper dates, and any other text
                    // keeps the default. The result is written to the first sales product and the
                    // first health product, not to every product.
                    var datum = DateTime.Now;
                    DateTime beginn = new DateTime(datum.Year, datum.Month, 1);

                    if(kindAllge.WertText() == "naechsterMonat")
                    {
                        beginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    }
                    else if (kindAllge.WertText() == "aktMonat")
                    {
                        beginn = BT_AllgemeineFunktionen.MonatsErster();
                    }

                    TAA.Verkaufsprodukt.FirstOrDefault().SetBeginn(beginn);
                    TAA.GetKrankenProdukte().FirstOrDefault().SetBeginn(beginn);
                }
            }
        }

        /// <summary>
        /// Diese Funktion setzt den Dokumentstatus und die benötigten Dokumente.
        /// </summary>
        /// <param name="_button"></param>
        public override void SetzeDokumentanforderungen(string _button)
        {
            // Without a button name nothing is changed, so the print gate in
            // ErzeugeZentatorFuerIS2Druckausgabe stays closed.
            if (string.IsNullOrEmpty(_button))
            {
                return;
            }

            // The variable receives the health product's ID, which is used as ProduktID in every
            // requirement. It stays empty when there is no sales product or no health product.
            string partnerID = string.Empty;

            var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt != null)
            {
                var krankenprodukt = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                if (krankenprodukt != null)
                {
                    partnerID = krankenprodukt.ID;
                }
            }

            // The flag is raised before the list is built, which opens the first print check.
            HatVorschauOderSendenGeklickt = true;
            // Any earlier list is replaced by five requirements: terms from the intermediary, the
            // application page as a scan, and three pages as Kopie from the top view.
            Daten.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>()
            {
                new BT_Dokumentanforderung() { ProduktID = partnerID, DokumentID = new BT_List<string>() { BT_ST_DokumentartID.AdditionalTermsAndConditions.ToString() }, Dokumentquelle = BT_ST_Dokumentquelle.Vermittler, ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.AdditionalTermsAndConditions } },
                //Antrag
                new BT_Dokumentanforderung() { ProduktID = partnerID, DokumentID = new BT_List<string>() { BT_Enumerationen.SeitenID.SteuerGgfErbschaftundSchenkung.ToString() }, Dokumentquelle = BT_ST_Dokumentquelle.Antrag, ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Scan } },
                new BT_Dokumentanforderung() { ProduktID = partnerID, DokumentID = new BT_List<string>() { BT_Enumerationen.SeitenID.AllgemeineAngaben.ToString() }, Dokumentquelle = BT_ST_Dokumentquelle.Draufsicht, ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Kopie } },
                new BT_Dokumentanforderung() { ProduktID = partnerID, DokumentID = new BT_List<string>() { BT_Enumerationen.SeitenID.Zahlungsweise.ToString() }, Dokumentquelle = BT_ST_Dokumentquelle.Draufsicht, ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Kopie } },
                new BT_Dokumentanforderung() { ProduktID = partnerID, DokumentID = new BT_List<string>() { BT_Enumerationen.SeitenID.AllgemeineAngabenAnsicht.ToString() }, Dokumentquelle = BT_ST_Dokumentquelle.Draufsicht, ArtID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Kopie } },
            };

            // Auf Massenuser das Beratungsdokumentation auf Signierung entfernen
            if (Environment.MachineName.Contains("massenuser.example"))
            {
                // On machines whose name matches, the three Kopie entries are dropped, which
                // leaves the terms and the scan requirement.
                Daten.Dokumentanforderung.RemoveAll(_dokAnf => _dokAnf.ArtID.Contains(BT_ST_DokumentartID.Kopie));
            }
        }

        /// <summary>
        /// Diese Funktion führt Aktionen, wie z.B. das Setzen des Versicherungsbeginns, vor der Rechnung durch.
        /// </summary>
        /// <param name="_zuschlaegeImmerUebernehmen"></param>
        /// <param name="_aufrufAusBerechnung"></param>
        public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            // The first BT_Person in the partner list is the person used for the calculation. A
            // missing birth date becomes today minus 30 years, and the key is recorded so that
            // AktionenNachRechnung can clear it again.
            var person = PartnerListe.OfType<BT_Person>().FirstOrDefault();
            if (person != null)
            {
                if (!person.Geburtsdatum_DateTime.HasValue)
                {
                    person.Geburtsdatum_DateTime = DateTime.Today.AddYears(-30);
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.GeburtsdatumGesetzt.ToString(), "");
                }

                // This runs only when a person exists. A missing sales product start becomes the
                // first of the current month and is copied to that person's health product and
                // every tariff in it, again with a key recorded for the undo step.
                if (Verkaufsprodukt != null && !Verkaufsprodukt.Beginn_DateTime.HasValue)
                {
                    Verkaufsprodukt.Beginn_DateTime = BT_AllgemeineFunktionen.MonatsErster();
                    TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaufsproduktbeginnGesetzt.ToString(), "");

                    var krankenprodukt = person.HoleKrankenProdukt(TAA);
                    if (krankenprodukt != null)
                    {
                        krankenprodukt.Beginn_DateTime = Verkaufsprodukt.Beginn_DateTime;
                        foreach (var element in krankenprodukt.Elementarprodukt)
                        {
                            element.Beginn_DateTime = Verkaufsprodukt.Beginn_DateTime;
                        }
                    }
                }
            }

            // The base actions run after the defaults, so they already see the filled values.
            base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
        }

        /// <summary>
        /// Diese Funktion führt Aktionen direkt nach der Rechnung aus.
        /// </summary>
        /// <param name="_aufrufAusBerechnung"></param>
        public override void AktionenNachRechnung(bool _aufrufAusBerechnung = false)
        {
            // Only values recorded as filled by AktionenVorRechnung are reset to null. A date the
            // user entered has no record, so it stays untouched.
            var person = PartnerListe.OfType<BT_Person>().FirstOrDefault();
            if (person != null)
            {
                if (TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.GeburtsdatumGesetzt.ToString()))
                {
                    person.Geburtsdatum_DateTime = null;
                }

                if (TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaufsproduktbeginnGesetzt.ToString()) && Verkaufsprodukt != null)
                {
                    Verkaufsprodukt.Beginn_DateTime = null;

                    var krankenprodukt = person.HoleKrankenProdukt(TAA);
                    if (krankenprodukt != null)
                    {
                        krankenprodukt.Beginn_DateTime = null;
                        foreach (var element in krankenprodukt.Elementarprodukt)
                        {
                            element.Beginn_DateTime = null;
                        }
                    }
                }
            }

            // The records are deleted even when no person was found, so they do not carry over
            // into the next calculation.
            if (TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.GeburtsdatumGesetzt.ToString()))
            {
                TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.GeburtsdatumGesetzt.ToString());
            }

            if (TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaufsproduktbeginnGesetzt.ToString()))
            {
                TechnischeDaten.LoescheEintrag(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaufsproduktbeginnGesetzt.ToString());
            }

            base.AktionenNachRechnung();
        }



        //# Produktlogik #
        private BT_ErfassungsfeldInfo GetGruppeKooperationInfo()
        {
            // The result is an expander holding a table: a header row with two column texts and
            // one content row. The table is returned, not the expander, and the expander is
            // reachable as its parent.
            BT_ErfassungsfeldInfo expanderPDV = BT_ErfassungsfeldFabrik.InfoOberpunkt("Kooperation", "");
            expanderPDV.AddKennzeichen(BT_Kennzeichen.Expander);
            BT_ErfassungsfeldInfo tabellePDV = BT_ErfassungsfeldFabrik.InfoOberpunkt("Kooperation", "Tabelle");
            tabellePDV.Typ = BT_Typ.Tabelle;

            BT_ErfassungsfeldInfo tabelleUeber = BT_LebenEfiFactory.TabellenUeberschriftEfi;
            tabellePDV.Add(tabelleUeber);
            // The two header texts are set to not wrap, so each header cell stays on one line.
            BT_ErfassungsfeldInfo<string> UeberschriftSpalte1 = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte1", "Brillenversicherung nach Tarif BV");
            UeberschriftSpalte1.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            UeberschriftSpalte1.Typ = BT_Typ.Stringtyp;
            tabelleUeber.Add(UeberschriftSpalte1);

            BT_ErfassungsfeldInfo<string> UeberschriftSpalte2 = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte2", "in Kooperation mit");
            UeberschriftSpalte2.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            UeberschriftSpalte2.Typ = BT_Typ.Stringtyp;
            tabelleUeber.Add(UeberschriftSpalte2);
            
            // The single content row pairs the benefit text with the logo image.
            tabellePDV.Add(TabelleKooperationZeile1());
            
            expanderPDV.Add(tabellePDV);
            return tabellePDV;
        }

        private BT_ErfassungsfeldInfo TabelleKooperationZeile1()
        {
            // The row gets two cells in order: the left text cell and the image cell.
            BT_ErfassungsfeldInfo tabelleZeile1 = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile1", "zeile1");
            tabelleZeile1.Typ = BT_Typ.Zeile;

            BT_ErfassungsfeldInfo<string> tabelleZeile1_Links = new BT_ErfassungsfeldInfo<string>();

            tabelleZeile1_Links.Schluessel = "Zeile1Links";
            tabelleZeile1_Links.Uid = "Ziele1Links";
            tabelleZeile1_Links.AnzeigeText = "Bei Neuanschaffung einer Brille zum Ausgleich einer Fehlsichtigkeit (Brillengestell und Gläser) werden die Aufwendungen in Höhe von 75 % des Rechnungsbetrags, höchstens jedoch 210,00 EUR, erstattet. Die Leistung "
                                          + "kann erstmalig nach Ablauf einer Wartezeit von 24 Monaten in Anspruch genommen werden. Ein erneuter Leistungsanspruch besteht nach Ablauf von 24 Monaten nach der letzten Brillen-Neubeschaffung "
                                          + "nach Tarif BV. Ändert sich Ihre Sehstärke um mindestens +/- 0,5 Dioptrien in Vergleich zur letzten mit dieser Versicherung bezogenen Brille, haben Sie bereits vor Ablauf der 24-Monatsfristen Leistungsanspruch. "
                                          + "Wird die Versicherungsleistung erst 36 oder mehr Monate nach Versicherungsbeginn bzw. nach der letzten Neubeschaffung der mit dieser Versicherung bezogenen Brille in Anspruch genommen, werden 85 % des "
                                          + " Rechnungsbetrags, höchstens 238,00 EUR, erstattet.";
            // Wert repeats the display text, so the cell has the same content whether its value or
            // its label is read.
            tabelleZeile1_Links.Wert = tabelleZeile1_Links.AnzeigeText;
            tabelleZeile1_Links.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            tabelleZeile1_Links.AddTo(tabelleZeile1);

            KooperationGrafik().AddTo(tabelleZeile1);

            return tabelleZeile1;
        }



        /// <summary>
        /// This uses the same table layout for the contribution. The header row holds the label and
        /// a fixed amount text, there are no content rows, and the table is returned rather than
        /// the expander.
        /// </summary>
        private BT_ErfassungsfeldInfo GetBeitragInfo()
        {
            BT_ErfassungsfeldInfo expanderBeitrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("Beitrag", "");
            expanderBeitrag.AddKennzeichen(BT_Kennzeichen.Expander);
            BT_ErfassungsfeldInfo tabelleBeitrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("Beitrag", "Tabelle");
            tabelleBeitrag.Typ = BT_Typ.Tabelle;

            BT_ErfassungsfeldInfo tabelleUeber = BT_LebenEfiFactory.TabellenUeberschriftEfi;
            tabelleBeitrag.Add(tabelleUeber);
            BT_ErfassungsfeldInfo<string> UeberschriftSpalte1 = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte1", "Gesamtbeitrag monatlich");
            UeberschriftSpalte1.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            UeberschriftSpalte1.Typ = BT_Typ.Stringtyp;
            tabelleUeber.Add(UeberschriftSpalte1);

            BT_ErfassungsfeldInfo<string> UeberschriftSpalte2 = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte2", "7,90 EUR");
            UeberschriftSpalte2.AddKennzeichen(BT_Kennzeichen.KeinZeilenUmbruch);
            UeberschriftSpalte2.Typ = BT_Typ.Stringtyp;
            tabelleUeber.Add(UeberschriftSpalte2);

            expanderBeitrag.Add(tabelleBeitrag);
            return tabelleBeitrag;
        }

        /// <summary>
        /// A new image field is created on each call, with key and Uid set to the same fixed string
        /// and Wert set to a resource path.
        /// </summary>
        private static BT_ErfassungsfeldInfo<string> KooperationGrafik()
        {
            return new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "f6dbbaf2-4bf6-4d0a-88c5-c2d8904b1bbf",
                Uid = "f6dbbaf2-4bf6-4d0a-88c5-c2d8904b1bbf",
                Typ = BT_Typ.Bild,
                Wert = "/res/RechteSeite/KV_LogoBrillenversicherung.png",
            };
        }

        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
        {
            // The base fields are always requested with false; _pruefen is only passed on to the
            // closing fields. The code expects at least one entry, since it blanks the first
            // entry's display text.
            var listeErfaFelder = base.GetAntragErfassungsfelder(false);
            listeErfaFelder[0].AnzeigeText = "";

            // The start-date selector uses the key "VersBeginn", which VerarbeiteAntragAllgemein
            // reads back. Its choices come from Auswahlliste.
            BT_ErfassungsfeldInfo<string> beginn = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "VersBeginn",
                Uid = "Versicherungsbeginn",
                AnzeigeText = "Versicherungsbeginn",
                AuswahlListe = Auswahlliste().ToList(),
                UpdateNoetig = true,
                PflichtFeld = true
            };

            // The current start is preselected by comparing it with the two helper dates. Example:
            // a start on the first of next month gives "naechsterMonat"; a start that matches
            // neither leaves Wert unset.
            if (TAA.Verkaufsprodukt.FirstOrDefault().Beginn != null && TAA.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime == BT_AllgemeineFunktionen.NaechsterMonatsErster())
            {
                beginn.Wert = "naechsterMonat";
            }
            else if (TAA.Verkaufsprodukt.FirstOrDefault().Beginn != null && TAA.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime == BT_AllgemeineFunktionen.MonatsErster())
            {
                beginn.Wert = "aktMonat";
            }

            // "GruppeAntragAllgemein" is looked for among the top-level entries first, then among
            // the first entry's children.
            BT_ErfassungsfeldInfo gruppeAntrag = listeErfaFelder.FirstOrDefault(_efi => _efi.Schluessel == "GruppeAntragAllgemein");
            if (gruppeAntrag == null)
            {
                gruppeAntrag = listeErfaFelder[0].KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeAntragAllgemein");
            }

            // Inserting at index 0 puts the start-date field ahead of the other children of the
            // first entry.
            listeErfaFelder[0].KindInfos.Insert(0, beginn);

            // Antragsnahme im KrankenAntrag
            BT_ErfassungsfeldInfo gruppeAbschlussUndVVG = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeAbschlussUndVVG", "Antrag und Verbraucherinformationen");
            // The closing fields are grouped under "GruppeAbschlussUndVVG", the key SetWert hands
            // to the separate business object.
            List<BT_ErfassungsfeldInfo> allgeAntragsdatenList = GetAbschlussErfassungsfelder(_pruefen);
            gruppeAbschlussUndVVG.KindInfos.AddRange(allgeAntragsdatenList);
            gruppeAntrag.KindInfos.Add(gruppeAbschlussUndVVG);

            // The button row group is removed from the returned fields.
            listeErfaFelder.RemoveAll(_gruppe => _gruppe.Schluessel == "GruppeButtonZeile");

            return listeErfaFelder;
        }

        /// <summary>
        /// The keys "aktMonat" and "naechsterMonat" must match the strings compared in
        /// VerarbeiteAntragAllgemein and GetAntragErfassungsfelder. The displayed texts are the
        /// dates formatted with the current culture.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            List<BT_AuswahlEintrag<string>> auswahl = new List<BT_AuswahlEintrag<string>>();
            BT_AuswahlEintrag<string> aktMonatObj = new BT_AuswahlEintrag<string>("aktMonat", BT_AllgemeineFunktionen.MonatsErster().ToShortDateString());
            auswahl.Add(aktMonatObj);

            BT_AuswahlEintrag<string> naechsterMonatObj = new BT_AuswahlEintrag<string>("naechsterMonat", BT_AllgemeineFunktionen.NaechsterMonatsErster().ToShortDateString());
            auswahl.Add(naechsterMonatObj);

            return auswahl;
        }
    }
}
