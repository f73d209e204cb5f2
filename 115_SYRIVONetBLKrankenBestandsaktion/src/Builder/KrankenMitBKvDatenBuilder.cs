/*
 * Takes one set of company health insurance (BKV) form data to a validated, priced, printed and
 * sent application. The constructor wraps the form data in a helper, and all validation, agent and
 * person mapping reads values through it; results, messages and file names are written straight
 * back onto the form data. SetErgebnisse fills in anything only after SetVersichertePersonen or
 * AddVersichertePerson has recorded a person. SetZentaTor builds its XML path from a .pdf path
 * such as the one SetDruck returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// BKV
    /// </summary>
    internal sealed class KrankenMitBKvDatenBuilder : IKrankenDatenBuilder
    {
        /// <summary>
        /// The contract that the methods below validate, price, print and extend in place;
        /// GetKrankenDaten returns the same instance.
        /// </summary>
        private BT_Kranken KrankenDaten { get; set; }
        
        /// <summary>
        /// Set only by SetVersichertePerson; while it is null, SetErgebnisse leaves the form
        /// results untouched.
        /// </summary>
        private BT_Person VersichertePerson { get; set; }

        private DatenBetrieblicheKranken KundenDaten { get; set; }

        /// <summary>
        /// Built once in the constructor from KundenDaten; the checks, the agent numbers and the
        /// person mapping all read form values through it.
        /// </summary>
        private DatenBetrieblicheKrankenHelper KundenDatenHelper { get; set; }
        
        public KrankenMitBKvDatenBuilder(BT_Kranken krankenDaten, DatenBetrieblicheKranken kundenDaten)
        {
            // Both arguments are required, so the other methods can use the properties without
            // checking them for null.
            if (krankenDaten == null) {
                throw new ArgumentNullException("krankenDaten");
            }
            if (kundenDaten == null) {
                throw new ArgumentNullException("kundenDaten");
            }
            this.KrankenDaten = krankenDaten;
            this.KundenDaten = kundenDaten;
            this.KundenDatenHelper = new DatenBetrieblicheKrankenHelper(this.KundenDaten);
        }

        public void SetPrüfungDatenAllgemein()
        {
            // Collects every failed check so that one exception reports all problems, not only the
            // first.
            var errorBuilder = new System.Text.StringBuilder();
            if (!KundenDatenHelper.GetFirmeneintritt().HasValue)
            {
                errorBuilder.AppendLine("Bitte den Firmeneintritt ausfüllen.");
            }

            // Matches a single digit anywhere, so "Anna2" is rejected, while an empty or null name
            // passes this check.
            var hasNumberRegex = new System.Text.RegularExpressions.Regex(@"\d");
            if (hasNumberRegex.IsMatch(KundenDatenHelper.GetName() ?? string.Empty))
            {
                errorBuilder.AppendLine("Der Name darf keine Zahlen enthalten.");
            }
            if (hasNumberRegex.IsMatch(KundenDatenHelper.GetVorname() ?? string.Empty))
            {
                errorBuilder.AppendLine("Der Vorname darf keine Zahlen enthalten.");
            }

            // Anchored to exactly five digits: "12345" passes, while "1234", "123456" and null
            // (tested as empty) fail.
            var postleitzahlRegex = new System.Text.RegularExpressions.Regex(@"^\d{5}$");
            if (!postleitzahlRegex.IsMatch(KundenDatenHelper.GetPostleitzahl() ?? string.Empty))
            {
                errorBuilder.AppendLine("Die Postleitzahl ist ungültig.");
            }

            // Both agent numbers must be exactly nine digits, for example "123456789". Each
            // failing field adds the same message, so two bad numbers produce two identical lines.
            var agenturnummerRegex = new System.Text.RegularExpressions.Regex(@"^\d{9}$");
            if (!agenturnummerRegex.IsMatch(KundenDatenHelper.GetAbschlussagentur() ?? string.Empty))
            {
                errorBuilder.AppendLine("Ungültiges Agenturnummernformat.");
            }
            if (!agenturnummerRegex.IsMatch(KundenDatenHelper.GetBetreuungsagentur() ?? string.Empty))
            {
                errorBuilder.AppendLine("Ungültiges Agenturnummernformat.");
            }
            // The exception is thrown before the start date is applied, so invalid input leaves
            // KrankenDaten unchanged by this method.
            if (errorBuilder.Length > 0)
            {
                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, global::SYRIVO.Net.Global.Meldung.BT_ST_Meldung.Technisch_Allgemeiner_Fehler, errorBuilder.ToString()));
            }
            // Without a start date, the products keep whatever start date they already have.
            if (KundenDatenHelper.GetVersicherungsbeginn().HasValue)
            {
                KrankenDaten.SetVersicherungsbeginnAlleKrankenProdukte(KundenDatenHelper.GetVersicherungsbeginn());
            }
        }

        /// <summary>
        /// Setzt für BKV die Standarddaten
        /// </summary>
        public void SetMusterKundenDaten()
        {
            // Fills the form with fixed sample values. The postcode and both agent numbers fit the
            // formats checked in SetPrüfungDatenAllgemein, and the dates are set.
            KundenDaten.Pos = 1;
            KundenDaten.Anrede = global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Herr_1;
            KundenDaten.Titel = "Doktor";
            KundenDaten.Nachname = "Mustermann";
            KundenDaten.Vorname = "Max";
            KundenDaten.Straße = "Musterstrasse";
            KundenDaten.Hausnummer = "1";
            KundenDaten.Plz = "12345";
            KundenDaten.Wohnort = "Musterhausen";
            KundenDaten.Geburtsdatum = new DateTime(1970, 1, 1);
            KundenDaten.Firmeneintritt = new DateTime(2015, 10, 1);
            KundenDaten.Personalnummer = "123456";
            KundenDaten.Versicherungsbeginn = new DateTime(2015, 10, 1);
            KundenDaten.Abschlussagentur = "123456789";
            KundenDaten.Betreuungsagentur = "123456789";
        }

        public void SetMusterKundenDatenMeltenex() {
            // Same sample as SetMusterKundenDaten, except for an empty title and different name
            // fields.
            KundenDaten.Pos = 1;
            KundenDaten.Anrede = global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Herr_1;
            KundenDaten.Titel = "";
            KundenDaten.Nachname = "_Allgemeine";
            KundenDaten.Vorname = "Versicherungsbedingungen";
            KundenDaten.Straße = "Musterstrasse";
            KundenDaten.Hausnummer = "1";
            KundenDaten.Plz = "12345";
            KundenDaten.Wohnort = "Musterhausen";
            KundenDaten.Geburtsdatum = new DateTime(1970, 1, 1);
            KundenDaten.Firmeneintritt = new DateTime(2015, 10, 1);
            KundenDaten.Personalnummer = "123456";
            KundenDaten.Versicherungsbeginn = new DateTime(2015, 10, 1);
            KundenDaten.Abschlussagentur = "123456789";
            KundenDaten.Betreuungsagentur = "123456789";
        }

        /// <summary>
        /// Setzt für BKV die Dokumentanforderungen
        /// </summary>
        public void SetDokumentanforderungenMeltenex()
        {
            KrankenDatenUtil.SetDokumentanforderungenMeltenex(this.KrankenDaten);
        }

        public void SetVersichertePersonen()
        {
            // A null list is treated as empty. Only the first insured person is mapped from the
            // form; any others stay as they are.
            var person = (KrankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault();
            if (person != null)
            {
                SetVersichertePerson(person);
            }
        }

        public void SetVermittler()
        {
            if (KrankenDaten.Antrag != null)
            {
                // Only the first agent receives the closing agency number and the support office.
                // With no agent, nothing changes.
                var vermittler = KrankenDaten.Antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    vermittler.VermittlernummerVU = KundenDatenHelper.GetAbschlussagentur();
                    vermittler.SetBetreuungsstelle(KundenDatenHelper.GetBetreuungsagentur());
                }
            }
        }

        public void SetTarifdaten()
        {
        }

        public void SetRechnung()
        {
            // Any message returned by the calculation stops the step, and only the first message
            // is thrown.
            var meldungen = KrankenDaten.Berechne(false, true);
            if (meldungen != null && meldungen.Count() > 0)
            {
                throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(meldungen.FirstOrDefault());
            }
        }

        public void SetErgebnisse()
        {
            if (VersichertePerson != null)
            {
                // Looks up the product of the person mapped earlier. Without such a product, the
                // form keeps its previous results.
                var altesProdukt = KrankenDaten.HoleKrankenProdukt(VersichertePerson);
                if (altesProdukt != null)
                {
                    SetErgebnisse(altesProdukt);
                }
            }
        }

        public string SetDruck(bool zentatorAktiviert)
        {
            // Missing name parts become empty, and a new GUID keeps repeated prints apart. For
            // example, "Mustermann_Max_betrieblicheKV_<guid>.pdf" is produced before illegal
            // characters are stripped.
            var dateiname = string.Format("{0}_{1}_{2}_{3}.pdf", KundenDaten.Nachname ?? string.Empty, KundenDaten.Vorname ?? string.Empty, "betrieblicheKV", Guid.NewGuid());
            dateiname = KrankenDatenUtil.GetPfadOhneIllegaleZeichen(dateiname); 
            var zielpfad = System.IO.Path.Combine(global::SYRIVO.Net.Global.IO.DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname);
            
            // The temp directory is created when needed so that Drucke has a place to write to.
            if (!System.IO.Directory.Exists(global::SYRIVO.Net.Global.IO.DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                System.IO.Directory.CreateDirectory(global::SYRIVO.Net.Global.IO.DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }

            // This has to run before Drucke so the printout reflects the changed signature
            // procedure.
            if (zentatorAktiviert)
            {
                KrankenDaten.SetUnterschriftsverfahrenZentatorOhneUnterschrift();
            }
            
            // The path is passed by ref, so the returned value is whatever Drucke leaves in it.
            // PdfDateiName keeps the cleaned file name computed above, without the directory.
            KrankenDaten.Drucke(ref zielpfad);
            KundenDaten.PdfDateiName = dateiname;

            return zielpfad;
        }

        public string SetZentaTor(string zielPdfPfad)
        {
            if (zielPdfPfad == null) {
                throw new ArgumentNullException("zielPdfPfad");
            }
            // Returned after a caught failure; it stays empty if the error occurs before the XML
            // path is derived.
            var sssPfad = string.Empty;
            var sendeAntrag = false;
            try
            {
                var basis = new global::SYRIVO.Net.BL.Basis.BT_Basis();
                // The XML file sits next to the PDF: "C:\tmp\a.pdf" becomes "C:\tmp\a.sss.xml".
                // Every ".pdf" in the string is replaced, not only the extension.
                sssPfad = zielPdfPfad.Replace(".pdf", ".sss.xml");
                basis.AntragSenden(sssPfad, false);
                KundenDaten.Info = "Antrag wurde erfolgreich versandt.";
                if (!sendeAntrag)
                {
                    // After a successful send, both files are deleted and null is returned. Delete
                    // errors are swallowed so they cannot turn a sent application into a failure.
                    try
                    {
                        System.IO.File.Delete(zielPdfPfad);
                    }
                    catch (Exception)
                    {        
                    }
                    try
                    {
                        System.IO.File.Delete(sssPfad);
                    }
                    catch (Exception)
                    {        
                    }
                    return null;
                }
            }
            catch (global::SYRIVO.Net.Global.Meldung.BT_Exception ex)
            {
                // Only BT_Exception is caught here, and other exceptions propagate. The generated
                // ID appears both in the form info and in the warning log, so the user message can
                // be matched to the log entry.
                var eventId = string.Format("(ID: {0})", Guid.NewGuid());
                this.KundenDaten.SetInfo(string.Format("{0} {1}", ex.Message, eventId));
                global::SYRIVO.Net.Global.Logging.Log4BT.Warnung(global::SYRIVO.Net.Global.Logging.BT_LogBereich.DAL, string.Format("Fehler beim Senden des Antrags. {0}\n{1}", eventId, ex.ToString()));
            }
            // Reached only after a caught send failure, so a non-null result means the application
            // was not sent.
            return sssPfad;
        }

        public void AddVersichertePerson()
        {
            // A fresh GUID as partner ID is what links this person to the product copy created in
            // AddVersichertePerson.
            var newPerson = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
            KrankenDaten.PartnerListe.Add(newPerson);
            this.AddVersichertePerson(newPerson);
        }

        public void SetAlterszuschlag()
        {
        }

        public global::SYRIVO.Net.BL.Kranken.BT_Kranken GetKrankenDaten()
        {
            return this.KrankenDaten;
        }

        public IDatenBestandsAktion GetKundenDaten()
        {
            return this.KundenDaten;
        }

        /// <summary>
        /// A tariff that the product lacks leaves its form field unchanged rather than clearing it.
        /// Most fields take the gross premium for the payment mode. SG2A is split into base
        /// premium, statutory surcharge and surcharge reason, and PTS and TA6 also carry their
        /// daily rate.
        /// </summary>
        private void SetErgebnisse(global::SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt krankenProdukt)
        {
            if (krankenProdukt == null)
            {
                throw new ArgumentNullException("krankenProdukt");
            }
            KundenDaten.Gesamtbeitrag = krankenProdukt.Get_BruttobeitragGemaessZahlweise();
            var tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.SZU);
            if (tarif != null)
            {
                KundenDaten.SZU = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.SG2A);
            if (tarif != null)
            {
                KundenDaten.SG2A = tarif.Tarifbeitrag();
                KundenDaten.AlterszuschlagSG2A = tarif.GesetzlZuschlag();
                KundenDaten.AlterszuschlagSG2ABezeichnung = tarif.GesetzlZuschlagGrund();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.SUH);
            if (tarif != null)
            {
                KundenDaten.SuH = tarif.Get_BruttobeitragGemaessZahlweise();   
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.AMED);
            if (tarif != null)
            {
                KundenDaten.AMed = tarif.Get_BruttobeitragGemaessZahlweise();   
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.FTBKV);
            if (tarif != null)
            {
                KundenDaten.FTBKV = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.KOMP);
            if (tarif != null)
            {
                KundenDaten.KOMP = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.KOMPZ);
            if (tarif != null)
            {
                KundenDaten.KOMPZ = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.VORS);
            if (tarif != null)
            {
                KundenDaten.VORS = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZR);
            if (tarif != null)
            {
                KundenDaten.ZR = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZEP80);
            if (tarif != null)
            {
                KundenDaten.ZEP80 = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZE30);
            if (tarif != null)
            {
                KundenDaten.ZE30 = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZE40);
            if (tarif != null)
            {
                KundenDaten.ZE40 = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZE50);
            if (tarif != null)
            {
                KundenDaten.ZE50 = tarif.Get_BruttobeitragGemaessZahlweise();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.PTS);
            if (tarif != null)
            {
                KundenDaten.PTS = tarif.Get_BruttobeitragGemaessZahlweise();
                KundenDaten.TagessatzPTS = tarif.HoleTagegeld();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.TA6);
            if (tarif != null)
            {
                KundenDaten.TA6 = tarif.Get_BruttobeitragGemaessZahlweise();
                KundenDaten.TagessatzTA6 = tarif.HoleTagegeld();
            }
            tarif = krankenProdukt.HoleTarif(global::SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.ZV);
            if (tarif != null)
            {
                KundenDaten.ZV = tarif.Get_BruttobeitragGemaessZahlweise();
            }
        }

        private void SetVersichertePerson(BT_Person person)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person");
            }
            // Recording the person here is what later allows SetErgebnisse to find the product.
            VersichertePerson = person;
            person.Anrede = KundenDatenHelper.GetAnrede();
            person.Geschlecht = KundenDatenHelper.GetGeschlecht();
            person.Titel = KundenDatenHelper.GetTitel();
            person.Geburtsdatum_DateTime = KundenDatenHelper.GetGeburtsdatum();
            person.Name = KundenDatenHelper.GetName();
            person.Ordnungsnummer = KundenDatenHelper.GetPosition();
            person.Vorname = KundenDatenHelper.GetVorname();
            // The address is appended, so mapping the same person twice adds the address twice.
            person.Anschrift.Add(KundenDatenHelper.GetPartneranschrift());
            person.Staatsangehoerigkeit = KundenDatenHelper.GetStaatsangehoerigkeit();
            // An existing occupation is kept; only the staff number and the company entry date
            // below are overwritten on it.
            if (person.Berufstaetigkeit == null)
            {
                person.Berufstaetigkeit = KundenDatenHelper.GetBeruf();
            }
            person.Berufstaetigkeit.Personalnummer = KundenDatenHelper.GetPersonalnummer();
            person.Berufstaetigkeit.Betriebseintritt_DateTime = KundenDatenHelper.GetFirmeneintritt();
        }

        private void AddVersichertePerson(BT_Person person)
        {
            if (person == null) {
                throw new ArgumentNullException("person");
            }
            SetVersichertePerson(person);
            // Without a first product there is nothing to copy, and the new person stays in the
            // partner list without a product.
            if (KrankenDaten.KrankenProdukte.Count() > 0 && KrankenDaten.KrankenProdukte.First() != null)
            {
                // If Clone does not yield a BT_KrankenProdukt, the cast gives null and no product
                // is added.
                var neuesProdukt = KrankenDaten.KrankenProdukte.First().Clone() as global::SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt;
                if (neuesProdukt != null)
                {
                    // The copy is narrowed to the new person alone and gets new IDs for itself and
                    // for each element product, so it shares no IDs with its source.
                    neuesProdukt.VersichertePerson.Clear();
                    neuesProdukt.VersichertePerson.Add(new global::SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson { PartnerID = person.PartnerID });
                    neuesProdukt.ID = Guid.NewGuid().ToString();

                    neuesProdukt.Elementarprodukt.ForEach(e => e.ID = Guid.NewGuid().ToString());

                    // The copy is added to the product list of the first sales product.
                    this.KrankenDaten.Verkaufsproduktlist.First().Produkt.Add(neuesProdukt);
                }
            }
        }
    }
}
