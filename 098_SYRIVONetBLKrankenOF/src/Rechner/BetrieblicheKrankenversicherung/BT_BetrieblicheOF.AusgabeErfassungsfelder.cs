/*
 * Builds the calculator for company health insurance and the input and output fields for its
 * company data. The constructor creates a new application and the policyholder company. It also
 * creates five age-band person groups and one employee group per person group, which points at it
 * by ID. It then creates a product for each employee group. Imported CSV rows first become persons
 * in the partner list, keyed by fresh IDs. A second pass sorts those IDs into the age bands, using
 * each person's age at the health product's start date. The output-field methods build a tree of
 * input fields under one start group, bound to the company through GetWertFirma and SetWertFirma.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        /// <summary>
        /// The order of steps matters here. Daten is set before the version info, and the person
        /// groups exist before the company's employee groups copy their IDs.
        /// InitProdukt4PersonenGruppen runs only after both lists are filled, because it matches
        /// one list against the other.
        /// </summary>
        public BT_BetrieblicheOF()
            : base()
        {
            var antrag = new BT_Antrag();

            // The sales product starts with a fresh GUID as its ID and no other values set.
            antrag.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>()
                                         {
                                             new BT_Verkaufsprodukt()
                                                 {
                                                     ID = Guid.NewGuid().ToString()
                                                 }
                                         };

            antrag.Modulname = Modul.KV_Betriebliche.ToString();
            // The logger takes the same module name that is stored on the application.
            Log4BT.Applikation = antrag.Modulname;
            Daten = antrag;

            base.SetzeInfoVersionKundenrechner(false);

            TAA.Personengruppen = new BT_List<BT_Personengruppe>();
            // The five bands are 0–15, 16–20, 21–40, 41–60 and 61–150. They touch without gaps or
            // overlap, so any whole age from 0 to 150 fits exactly one group. For example, age 40
            // goes to the third group and age 41 to the fourth.
            for (var i = 0; i < 5; i++)
            {
                // Each group starts empty, with zero persons and an empty member list. Its GUID is
                // the key that employee groups and the CSV sorting look it up by.
                var gruppe = new BT_Personengruppe
                {
                    PersonengruppenID = Guid.NewGuid().ToString(),
                    AnzahlPersonen = 0,
                    Mitglieder = new BT_List<DM.Zendelio.Partner.BT_Mitglieder>()
                };
                TAA.Personengruppen.Add(gruppe);

                switch (i)
                {
                    case 0:
                        gruppe.AlterAb = 0;
                        gruppe.AlterBis = 15;
                        break;
                    case 1:
                        gruppe.AlterAb = 16;
                        gruppe.AlterBis = 20;
                        break;
                    case 2:
                        gruppe.AlterAb = 21;
                        gruppe.AlterBis = 40;
                        break;
                    case 3:
                        gruppe.AlterAb = 41;
                        gruppe.AlterBis = 60;
                        break;
                    case 4:
                        gruppe.AlterAb = 61;
                        gruppe.AlterBis = 150;
                        break;
                }
            }

            ZuschlagSg2ARechnen = false;

            // The company is a legal person with salutation Firma_3. It starts with one employee
            // group per person group, linked only by PersonengruppenID.
            _firma = new BT_JuristischePerson()
            {
                PartnerID = Guid.NewGuid().ToString(),
                Mitarbeitergruppe = new BT_List<BT_Mitarbeitergruppe>(),
                Anrede = BT_ST_Anredeschluessel.Firma_3

            };
            foreach (var personengruppe in TAA.Personengruppen)
            {
                _firma.Mitarbeitergruppe.Add(new BT_Mitarbeitergruppe { PersonengruppenID = personengruppe.PersonengruppenID });
            }

            // The same company object is both in the partner list and set as policyholder, so
            // edits through either reference reach the same instance.
            PartnerListe.Add(_firma);
            VersicherungsNehmer = _firma;

            // A product is only created for employee groups whose ID still matches an existing
            // person group.
            InitProdukt4PersonenGruppen();

            // Personengruppen Tarifstatus auf Vorbelegt setzen
            SetVertragsstatusAllerTarife("Gruppe_1");

            TechnischeDaten.SetzeWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.TechnischeDatenSchluessel.ToString(), "");

            // The application starts with a single financing entry, set to instalment payment.
            TAA.Finanzierung = new BT_List<BT_Finanzierung>
                                   {
                                       new BT_Finanzierung
                                           {
                                               FinanzierungID = Guid.NewGuid().ToString(),
                                               FinanzierungArt = BT_ST_Finanzierungsform.Ratenzahlend
                                           }
                                   };
        }

        /// <summary>
        /// Both workflow steps use the same workflow-step value. They differ only in display name
        /// and field-group name.
        /// </summary>
        public override List<Basis.WorkFlowSchrittDaten> GetWorkFlow()
        {
            return new List<Basis.WorkFlowSchrittDaten>
            {
                new Basis.WorkFlowSchrittDaten
                {
                    DisplayName = "Angebot",
                    EfiName = "AngebotAngebotPlus",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.SeitenauswahlVersicherungsnehmer
                },
                new Basis.WorkFlowSchrittDaten
                {
                    DisplayName = "Ausgabe",
                    EfiName = "Ausgabe",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.SeitenauswahlVersicherungsnehmer
                }
            };
        }

        /// <summary>
        /// Returns the first contact person stored for the company's partner ID. It returns null
        /// when the lookup gives null or an empty list.
        /// </summary>
        BT_Person Ansprechpartner
        {
            get
            {
                var _ansprechpartnerliste = TAA.GetAnsprechpartner(_firma.PartnerID);
                if (_ansprechpartnerliste == null || !_ansprechpartnerliste.Any())
                {
                    return null;
                }

                return _ansprechpartnerliste[0];
            }
        }

        #region Erzeugen der Produktdaten nd Initialisieren der Gesamtberechnung

        /// <summary>
        /// An employee group whose ID matches no person group is skipped, so no product is created
        /// for it.
        /// </summary>
        private void InitProdukt4PersonenGruppen()
        {
            foreach (var mitarbeiterGruppe in _firma.Mitarbeitergruppe)
            {
                // evtl. ist für diese Gruppenid keine Gruppe hinterlegt (z. B. nach Ändern der Gruppen) => Produkt wird nicht erzeugt
                var personengruppe = TAA.Personengruppen.FirstOrDefault(
                    item => item.PersonengruppenID == mitarbeiterGruppe.PersonengruppenID);

                if (personengruppe != null)
                {
                    ErzeugeKrankenProdukt4Persongruppe(personengruppe);
                }
            }
        }
        #endregion

        #region CSV-Daten

        private void LoescheCsvPersonen()
        {
            // Removes every insured person that GetBkvVersichertePersonen finds from the partner
            // list. The company entry is not touched here.
            var partners = BetrieblicheErweiterungen.GetBkvVersichertePersonen(Verkaufsproduktlist, PartnerListe, TAA);
            foreach (var person in partners)
            {
                PartnerListe.Remove(person);
            }
        }

        /// <summary>
        /// Resets every age band to zero persons and replaces its member list with a new empty one,
        /// so it can be filled again from scratch.
        /// </summary>
        private void LeereAltersgruppen()
        {
            foreach (var personengruppe in TAA.Personengruppen)
            {
                personengruppe.AnzahlPersonen = 0;
                personengruppe.Mitglieder = new BT_List<BT_Mitglieder>();
            }
        }
        /// <summary>
        /// Each CSV row becomes a new person with a fresh GUID. That ID is also appended to
        /// importIdList, which the caller can pass on to InsertCsvDatenInPersonenAltergruppen for
        /// sorting. A row without a birth date gets no Geburtsdatum.
        /// </summary>
        private void InsertCsvDatenInPartnerListe(IList<DatenBestandsAktionKranken> importCsvData, IList<string> importIdList)
        {
            // es soll alles in der Gruppe1 erfasst werden
            if (Beitragsberechnung == "EAG")
            {
                return;
            }

            // Die einzelnen Personen nur in die Partnerliste eingetragen, die korrekte Zuordnung auf die Gruppen erfolgt später!
            foreach (var kundeCsvData in importCsvData)
            {
                var person = new BT_Person()
                {
                    PartnerID = Guid.NewGuid().ToString(),
                    Name = kundeCsvData.Name,
                    Vorname = kundeCsvData.Vorname,
                    Anrede = kundeCsvData.Anrede
                };
                if (kundeCsvData.Geburtsdatum != null)
                {
                    // The birth date is stored as text in year-month-day form, for example
                    // 1980-03-07.
                    person.Geburtsdatum = kundeCsvData.Geburtsdatum.Value.ToString("yyyy-MM-dd");
                }

                PartnerListe.Add(person);
                importIdList.Add(person.PartnerID);
            }
        }
        /// <summary>
        /// Sorts persons into age bands by their age at the health product's start. A missing or
        /// empty importIdList makes the method re-sort every current group member instead.
        /// </summary>
        private void InsertCsvDatenInPersonenAltergruppen(IList<string> importIdList = null)
        {
            // es soll alles in der Gruppe1 erfasst werden
            if (Beitragsberechnung == "EAG")
            {
                return;
            }

            // The member IDs must be collected before the groups are emptied below, because
            // emptying them throws the IDs away.
            if (importIdList == null || !importIdList.Any())
            {
                // wenn importIdList nicht angegeben wird, werden alle Mitglieder aus den Personengruppen verarbeitet
                importIdList = TAA.Personengruppen.SelectMany(gruppe => gruppe.Mitglieder,
                                                                (gruppe, person) => person.PartnerID).ToList();
            }

            // Da die Mitglieder evt. nicht in der Reihenfolge in die Partnerliste eingetragen werden, 
            // wie sie auch in der CSV in der Inputdatei vorkommen, muss das Gruppen Array zunächst geleert werden
            LeereAltersgruppen();

            // Vorgang heraussuchen, in welchem das Produkteintrittsdatum des Produktbausteins drinsteht
            // Es wird immer nur ein Vorgang in Kranken als Bestand verarbeitet 
            var vorgang = Verkaufsproduktlist.FirstOrDefault(v => v.Produkt.FirstOrDefault(prod => prod is BT_KrankenProdukt) != null);
            // If no sales product holds a health product, or that product has no start date, the
            // method returns with all groups already emptied.
            if (vorgang == null)
            {
                return;
            }
            var krankenProdukt = vorgang.Produkt.FirstOrDefault(prod => prod is BT_KrankenProdukt) as BT_KrankenProdukt;
            if (krankenProdukt == null || krankenProdukt.Beginn_DateTime == null)
            {
                return;
            }
            // An ID with no matching person in the partner list is skipped, and so is a partner
            // that is not a BT_Person.
            foreach (var id in importIdList)
            {
                // A person without a birth date keeps age -1. No band starts below 0, so such a
                // person joins no group, and the same is true of any age above 150.
                var alter = -1; //-1 bedeutet KEIN Lebensalter vorhanden, ansonsten ist das hier das Alter

                // den zur Id gehörenden Partnerobjekt holen
                var partner = PartnerListe.FirstOrDefault(p => p.PartnerID == id) as BT_Person;

                if (partner != null)
                {
                    if (partner.Geburtsdatum_DateTime != null)
                    {
                        alter = BT_AllgemeineFunktionen.Lebensalter(partner.Geburtsdatum_DateTime.Value, krankenProdukt.Beginn_DateTime.Value);
                    }
                    // per Alter die richtige Personengruppe bestimmen
                    var personengruppe = TAA.Personengruppen.FirstOrDefault(gruppe => gruppe.AlterAb <= alter && gruppe.AlterBis >= alter);
                    // Only the first matching band is used. Since the bands do not overlap, that
                    // is the only band that can match.
                    if (personengruppe != null)
                    {
                        personengruppe.Mitglieder.Add(new BT_Mitglieder { PartnerID = partner.PartnerID });

                        // AnzahlPersonen is counted up alongside the member list, so the two stay
                        // equal as long as both are only changed through this method and
                        // LeereAltersgruppen.
                        personengruppe.AnzahlPersonen += 1;
                    }
                }
            }
        }
        #endregion

        #region Erfassungsfelder Ausgabedaten

        /// <summary>
        /// Returns a list with one entry, the start group. Company data, the page selection and the
        /// debug buttons are all nested under it, in that order.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAusgabeErfassungsfelder(bool pruefen)
        {
            var returnEfiListe = new List<BT_ErfassungsfeldInfo>();
            var startGruppeEfi = BT_BasisOF.GetStartModulGruppe();
            returnEfiListe.Add(startGruppeEfi);

            // An empty application is put in place so the BT_BasisOF instances built below always
            // receive a non-null Daten.
            if (Daten == null)
            {
                Daten = new BT_Antrag();
            }

            // Unternehmensdaten
            var unternehmensdaten = GetUnternehmensdatenErfassungsfelder(_firma, "GruppeAnschrift", "Unternehmensdaten");
            var kommunikationsdatenGruppe = GetKommunikationsdatenErfassungsfeldInfo(_firma);
            unternehmensdaten.Add(kommunikationsdatenGruppe);
            startGruppeEfi.Add(unternehmensdaten);

            // The page selection is first passed to GetGruppeAusgabeVerschluesseln together with
            // Kunde, Antrag and the pruefen flag. Only after that is it added to the tree.
            var seitenAuswahl = GetSeitenAuswahlErfassungsfelder(false);
            if (seitenAuswahl != null)
            {
                var basisOF = new BT_BasisOF(Daten);
                basisOF.GetGruppeAusgabeVerschluesseln(Kunde, Antrag, pruefen, seitenAuswahl);

                startGruppeEfi.Add(seitenAuswahl);
            }

            // Erfassungsfelder zum Testen bzw. zur Anzeige von Zusatzinfos
            var debugButtons = GetDebugButtonsFuerAngebotsseite();
            // The debug group is added only when one is returned.
            if (debugButtons != null)
            {
                startGruppeEfi.Add(debugButtons);
            }

            return returnEfiListe;
        }

        /// <summary>
        /// The policyholder may have been swapped for a different legal person. In that case _firma
        /// and the partner argument are both switched to it first, so that every later field,
        /// including the Kommunikationsdaten built next from _firma, binds to the current
        /// policyholder.
        /// </summary>
        BT_ErfassungsfeldInfo GetUnternehmensdatenErfassungsfelder(BT_Partner partner, string gruppeAnschrift, string ueberschrift)
        {
            if (_firma.PartnerID != VersicherungsNehmer.PartnerID && VersicherungsNehmer is BT_JuristischePerson)
            {
                _firma = (BT_JuristischePerson)VersicherungsNehmer;
                partner = _firma;
            }

            var efiUnternehmensdatenGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(gruppeAnschrift, ueberschrift);
            // The name, industry and street fields are read and written through GetWertFirma and
            // SetWertFirma. For them, the partner argument only matters for the country, postcode
            // and town fields added at the end.
            BT_ErfassungsfeldFabrik.InfoString("NameFirma", "Firmenname").AddTo(efiUnternehmensdatenGruppe, GetWertFirma, SetWertFirma);

            var efiBrancheOberbegriff = BT_BasisOF.ErstelleBrancheOberbegriffEfi();
            efiBrancheOberbegriff.AddTo(efiUnternehmensdatenGruppe, GetWertFirma, SetWertFirma);
            // The industry field is marked as required only after it has been added to the group.
            efiBrancheOberbegriff.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);

            // A horizontal subgroup that puts street and house number side by side in one row. It
            // is filled first and then attached to the company group.
            var efiStrasseHausnummerUnterGruppe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "StrasseHausnummer",
                AnzeigeText = "Straße Hausnummer",
                Typ = BT_Typ.talGruppeHorizontal,
                Wert = "StrasseHausnummer"
            };
            BT_ErfassungsfeldFabrik.InfoString("Strasse", "Straße").AddTo(efiStrasseHausnummerUnterGruppe, GetWertFirma, SetWertFirma);
            BT_ErfassungsfeldFabrik.InfoString("Hausnummer", "Hausnummer").AddTo(efiStrasseHausnummerUnterGruppe, GetWertFirma, SetWertFirma);

            efiStrasseHausnummerUnterGruppe.AddTo(efiUnternehmensdatenGruppe, GetWertFirma, SetWertFirma);

            if (Daten == null)
            {
                Daten = new BT_Antrag();
            }

            new BT_BasisOF(Daten).LandPlzOrtEfisHinzufuegen(partner, efiUnternehmensdatenGruppe);

            return efiUnternehmensdatenGruppe;
        }

        /// <summary>
        /// With a null company, the caller gets only the empty heading group.
        /// </summary>
        BT_ErfassungsfeldInfo GetKommunikationsdatenErfassungsfeldInfo(BT_JuristischePerson jp)
        {
            var efiKommunikationsdatenGruppe = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("", "Kommunikationsdaten");
            if (jp == null)
            {
                return efiKommunikationsdatenGruppe;
            }
            // Ansprechpartner, Funktion

            var maxVornameText = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
            var maxNameText = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person));
            int maxVorname;
            int maxName;
            // The contact field holds first name and last name together, so its maximum is both
            // lengths plus one character when both parse as numbers. For example, 30 and 30 give
            // 61.
            var kaEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ArbeitgeberAnsprechpartner",
                AnzeigeText = "Ansprechpartner",
                Max = int.TryParse(maxVornameText, out maxVorname) && int.TryParse(maxNameText, out maxName)
                    ? (maxVorname + maxName + 1).ToString()
                    : maxVornameText + maxNameText + 1
            };
            kaEfi.AddTo(efiKommunikationsdatenGruppe, GetWertFirma, SetWertFirma);

            var kfEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "FunktionDesAnsprechpartners",
                AnzeigeText = "Funktion",
                Max = BT_Basis.GetMaxFeldlaenge("Funktion", typeof(BT_Person))
            };
            kfEfi.AddTo(efiKommunikationsdatenGruppe, GetWertFirma, SetWertFirma);

            // Telefon

            var kvTelefon = BT_BasisOF.GetTelefonKommunikationsverbindung(_firma, 0);
            // Makes sure the company has a phone connection to bind to. If none is found, an empty
            // phone entry is created and added to the company's connection list, so it is stored
            // with the company.
            if (kvTelefon == null)
            {
                kvTelefon = new BT_Kommunikationsverbindung { ArtID = BT_ST_Kommunikationstyp.Telefon, Kommunikationsadresse = "" };
                _firma.Kommunikationsverbindung.Add(kvTelefon);
            }

            // A combined row holding the phone type selection and the number. The row as a whole
            // is marked as required.
            var zeile1TelefontypEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ZeileTelefontypnummer1",
                AnzeigeText = "Telefon",
                Typ = BT_Typ.Kombination
            };
            zeile1TelefontypEfi.AddTo(efiKommunikationsdatenGruppe, GetWertFirma, SetWertFirma);
            zeile1TelefontypEfi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);

            var auswahlTypEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Auswahl",
                AuswahlListe = BT_Auswahllisten.Telefonnummertyp(_firma),
                Uid = "kundeTelefonTyp"
            };
            // The phone type selection binds to the connection object itself rather than to the
            // company getter and setter. Its choices come from the company.
            auswahlTypEfi.AddTo(zeile1TelefontypEfi, kvTelefon, GetWertTelefonnummerObj);

            var telefonEfi = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Telefon",
                AnzeigeText = "Telefon",
                Uid = "kundeTelefon1",
                Typ = BT_Typ.Telefonnummer,
                Max = "15"
            };
            // The number field allows at most 15 characters.
            telefonEfi.AddTo(zeile1TelefontypEfi, GetWertFirma, SetWertFirma);

            // E-Mail

            var mailEfi = BT_ErfassungsfeldFabrik.InfoString("EMail", "E-Mail");
            // The e-mail field is flagged as needing an update when its value changes.
            mailEfi.UpdateNoetig = true;
            mailEfi.AddTo(efiKommunikationsdatenGruppe, GetWertFirma, SetWertFirma);

            // Homepage

            var homepageEfi = BT_ErfassungsfeldFabrik.InfoString("Homepage", "Homepage");
            homepageEfi.AddTo(efiKommunikationsdatenGruppe, GetWertFirma, SetWertFirma);

            return efiKommunikationsdatenGruppe;
        }
        #endregion
    }
}
