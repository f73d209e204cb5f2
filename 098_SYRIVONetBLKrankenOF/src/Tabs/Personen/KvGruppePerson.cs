/*
 * Builds the input fields for one person on a health-insurance offer's person tab. Each Set method
 * takes a field template from BT_KrankenEfiFactory and adjusts it by the mode switches
 * (istBeihilfe, istPflege, mitKV and others) and by the offer's state: mandatory flags, limits,
 * choice lists, messages and flags. It then attaches the field to a parent group through the
 * getter and setter delegates of the shared BT_KrankenOF object. Some steps also change person
 * data directly, such as clearing a birth date, creating a statutory-insurance record or deleting
 * the partner. Fields share state across calls. SetGeschlecht must run before SetGeburtsDatum if
 * the birth-date rules are to reach the gender field. The fertig flag, set by CheckAnwaerter,
 * stops SetBundesland from adding the state field a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Helper.Common;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;


namespace SYRIVO.Net.BL.KrankenOF.Tabs.Personen
{
    /// <summary>
    /// Subclasses build the group through GetGruppeEfis and set the public mode switches after
    /// construction; those switches decide which branch each Set method takes.
    /// </summary>
    public abstract class KvGruppePerson
    {
		/// <summary>
		/// Becomes true once CheckAnwaerter has already attached the state field with its age
		/// error; SetBundesland checks it right before its own AddTo so the field is not added
		/// twice.
		/// </summary>
		protected bool fertig;

		/// <summary>
		/// Offer object shared by every method; it supplies person data, module name, rights,
		/// technical data and the GetWertPersonObj/SetWertPersonObj pair passed to each AddTo.
		/// </summary>
		protected readonly BT_KrankenOF of;

        /// <summary>
        /// Holds the gender field created by SetGeschlecht so SetGeburtsDatum can empty it or make
        /// it optional; it stays null when no gender field has been created yet, for example in
        /// care mode.
        /// </summary>
        private BT_ErfassungsfeldInfo<string> efiGeschlecht;

        public abstract BT_ErfassungsfeldInfo GetGruppeEfis();

		public bool mitEinkommensdaten { get; set; }

		public bool pruefePersonVorhanden { get; set; }

		public bool mitKV { get; set; }

        public BT_PflegerechnerDaten pflegeDaten { get; set; }

		public bool istBeihilfe { get; set; }

        public bool istPflege { get; set; }

	    public bool istVollversicherung { get; set; }

        public bool istZusatzversicherung { get; set; }

        /// <summary>
        /// The flag lives in the offer's technical data: only the presence of the key counts, so
        /// true writes the key and false deletes it. The value goes to the factory for the partner
        /// and candidate fields.
        /// </summary>
        public bool PartnerVersichernOffenlassen
        {
            get
            {
                return of.TechnischeDaten.HatEintragMitSchluessel("PartnerVersichernGeklickt");
            }
            set
            {
                if (value)
                {
                    of.TechnischeDaten.SetzeWertZuSchluessel("PartnerVersichernGeklickt", "");
                }
                else
                {
                    of.TechnischeDaten.LoescheEintrag("PartnerVersichernGeklickt");
                }
            }
        }
        

		/// <summary>
		/// Defaults: income data and the person check are on, all insurance modes are off and there
		/// is no care calculator data until a subclass sets them.
		/// </summary>
		protected KvGruppePerson(BT_KrankenOF _of)
        {
			fertig = false;
			of = _of;
			mitEinkommensdaten = true;
			pruefePersonVorhanden = true;
			mitKV = false;
		    pflegeDaten = null;
			istBeihilfe = false;
            istPflege = false;
		    istVollversicherung = false;
		    istZusatzversicherung = false;
        }

		/// <summary>
		/// If the person wants health coverage but has no health product yet, they are first marked
		/// as to be insured, so the field shows that state when it is added.
		/// </summary>
		protected void SetPersonVersichernJN(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            if (person != null)
            {
                if (person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Gesundheitsversicherung))
                {
					if (of.KrankenProdukt(person) == null)
                    {
						of.SetPersonVersichernJN(true, person);
                    }
                }  
            }
            BT_ErfassungsfeldInfo<bool?> efiVersichernJN = BT_KrankenEfiFactory.KundeVersichernJNEfi;
            // In Beihilfe mode, or when the offer is not Angebot Plus, the field gets the
            // SetterNichtAufrufen flag.
            if (istBeihilfe || !of.TAA.IstAngebotPlus())
            {
                efiVersichernJN.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
			efiVersichernJN.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);
		}

		protected void SetGeschlecht(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            // Care mode adds no gender field and leaves efiGeschlecht as it was.
            if(istPflege) return;
			efiGeschlecht = BT_KrankenEfiFactory.GeschlechtEfi;
		    efiGeschlecht.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj); 
        }

        protected void SetGeburtsDatum(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
			BT_ErfassungsfeldInfo<DateTime?> efiGeburtsdatum = BT_KrankenEfiFactory.GeburtsdatumEfi(person, of.AktuellerBenutzer);
			efiGeburtsdatum.UpdateNoetig = true;

            if (person != null && person.Geburtsdatum_DateTime.HasValue)
            {
                // Age is measured at the date NaechsterMonatsErster returns. A person who is still
                // 17 on that date has their birth date cleared and their gender/salutation reset,
                // and the birth-date field becomes mandatory. The gender field, if present, is
                // emptied and made optional.
                if (BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, BT_AllgemeineFunktionen.NaechsterMonatsErster()) < 18)
                {
                    // der übernommene Wert ist kleiner als 18 Jahre
                    // GeburtsdatumEfi entsprecht nicht dem client -> hier wird der gewünschte Wert gesetzt: das Geb. wird gelöscht + Meldung
                    person.SetGeburtsdatum(null);
                    efiGeburtsdatum.PflichtFeld = true;
                    person.SetGeschlechtUndAnrede("nix");

                    if (efiGeschlecht != null)
                    {
					    efiGeschlecht.Wert = null;
					    efiGeschlecht.PflichtFeld = false;
                    }
                }
            } 
            else
                if (of.KrankenProdukt(person) == null && of.AnzahlKinder > 0)
                {
					if (efiGeschlecht != null)
					{
						efiGeschlecht.PflichtFeld = false;
					}
					efiGeburtsdatum.PflichtFeld = true;
				}
           
            if (istBeihilfe)
            {
				// Soldat/Polizei: Eintrittsalter
				int maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(of.AktuellerBenutzer, BT_Tarif.KV_TARIFE.Beihilfe_43);
				// For example, a maximum entry age of 40 makes the earliest accepted birth date 40
				// years before the date MonatsErster returns. Older persons get the error text,
				// which is formatted with that maximum.
				efiGeburtsdatum.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-maxEintrittsalter);

				efiGeburtsdatum.MinFehlerText = string.Format(KrankenBasis.Properties.Resources.FehlerTarifNichtUeberCalneDexRechenbar, maxEintrittsalter);
		    }

            if (istPflege)
            {
                // In care mode the field carries one choice pair whose key and value are both
                // "RechneMich".
                efiGeburtsdatum.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } };
            }
			efiGeburtsdatum.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);
		}

		protected void SetBeruf(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            // A job field is only built for an existing person who wants health coverage or is in
            // Beihilfe mode, and only for Angebot Plus offers.
            if(person == null || (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Gesundheitsversicherung) && !istBeihilfe))
                return;
            if(!of.TAA.IstAngebotPlus()) return;
			AddBerufEfis(efi, person);
		}

        protected virtual void SetBundesland(BT_ErfassungsfeldInfo efi, BT_Person person)
		{
			if (person == null)
				return;

            // Without a coverage wish outside Beihilfe, the stored state requirement is set to an
            // empty string and no field is built.
            if (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Gesundheitsversicherung) && !istBeihilfe)
            {
				of.SetWertBedarfBundesland(person, String.Empty);
				return;
			}

            // The Pflegezusatz and PflegeAmbulant modules get no state field at all.
            if (of.Daten.Modulname != Modul.Pflegezusatz.ToString() && of.Daten.Modulname != Modul.PflegeAmbulant.ToString())
            {
                // The presettings list is passed only when IstVoreinstellungBl is false.
                BT_ErfassungsfeldInfo<string> efiBundesland = BT_KrankenEfiFactory.BundeslandPflegeEfi(!of.IstVoreinstellungBl ? of.VoreinstellungenEfiListe : null);
                efiBundesland.UpdateNoetig = true;

                // Fixed daily rates, or the KV_Pflege_Zusatzversicherung module, make the field
                // hidden and optional.
                if (of.PflegeDaten.TagessaetzeFestJN == true || of.Daten.Modulname == Modul.KV_Pflege_Zusatzversicherung.ToString())
                {
                    efiBundesland.AddUnsichtbarUndKeinPflichtfeld();
                }

                // With no default value and care data whose TagessaetzeFestJN is true or unset,
                // the field is not mandatory.
                if (efiBundesland.StandardWert == null && pflegeDaten != null && pflegeDaten.TagessaetzeFestJN != false)
                {
                    efiBundesland.PflichtFeld = false;
                }

                if (istBeihilfe)
                {
                    efiBundesland.AnzeigeText = "Bundesland";
                    // Soldiers and federal police get a list with only the Bund entry. Police lose
                    // the Bund entry, and trainees are then checked by CheckAnwaerter, which may
                    // attach the field itself.
                    if (person.GetBerufsstand() == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
                    {
                        efiBundesland.AuswahlListe.Clear();
                        efiBundesland.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(), "Bund"));  

                    } else if(person.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())
                    {

                        efiBundesland.AuswahlListe.RemoveAll(eintrag => eintrag.Schluessel == BT_ST_Bundesland.Bund_BUN.ToString());
                        if (person.IstAzubi()) 
                        {
                            CheckAnwaerter(efi, efiBundesland, person);
                        }
                    }
                }

			// When CheckAnwaerter has already attached the field and set fertig, stop here. This
			// avoids a second copy and skips the state-specific fields.
			if (fertig)
				return;

                efiBundesland.AddTo(efi, person, of.GetWertPersonObj, efiBundesland.StandardWert, of.SetWertPersonObj);
                // Outside care mode the state-specific fields follow; AddBundeslandBesonderheiten
                // itself does nothing outside Beihilfe.
                if (!istPflege)
                {
                    AddBundeslandBesonderheiten(efi, person);
                }
            }
		}

		protected void SetFreieHeilfuersorge(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            if (person == null || (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Gesundheitsversicherung) && !istBeihilfe)) return;
            var bundesland = person.GetBundesland();
            // Only Beihilfe police who are not trainees and live in Saarland get this field. It
            // passes true where other calls pass the field's StandardWert.
            if (istBeihilfe && person.IstPolizist() && !person.IstAzubi() && bundesland != null && bundesland == BT_ST_Bundesland.Saarland_SL)
            {
                BT_KrankenEfiFactory.FreieHeilfuersorgeEfi.AddTo(efi, person, of.GetWertPersonObj, true, of.SetWertPersonObj);
            }
		}

        protected virtual void SetBerueckKinder(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            // Shown only in Beihilfe mode outside care mode.
            if (!istBeihilfe || istPflege) return;
			BT_KrankenEfiFactory.BeruecksichtigungsfaehigeKinderEfi.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);
		}

		protected void SetVerheiratet(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            if (!istBeihilfe || istPflege) return;
			BT_ErfassungsfeldInfo<bool?> efiVerheiratetJN = BT_KrankenEfiFactory.VerheiratetJNEfi;
            // Outside Angebot Plus the marital-status field gets the SetterNichtAufrufen flag.
            if (!of.TAA.IstAngebotPlus())
            {
                efiVerheiratetJN.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
			efiVerheiratetJN.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);
		}

        protected void SetMinderjAnwaerterVersichern(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            // The field is bound to the person returned by getMinderjAnwaerter, not to the person
            // argument.
            BT_ErfassungsfeldInfo<bool?> efiAnwaerterJN = BT_KrankenEfiFactory.AnwaerterVersichernJNEfi(PartnerVersichernOffenlassen);
            var anwaerter = of.getMinderjAnwaerter(); 
            if (!istBeihilfe || !of.TAA.IstAngebotPlus())
            {
                efiAnwaerterJN.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
            efiAnwaerterJN.AddTo(efi, anwaerter, of.GetWertPersonObj, efiAnwaerterJN.StandardWert, of.SetWertPersonObj);
        }

        protected void SetPartnerVersichern(BT_ErfassungsfeldInfo efi, BT_Person person)
		{
			BT_ErfassungsfeldInfo<bool?> efiPartnerVersichernJN = BT_KrankenEfiFactory.PartnerVersicherJNEfi(PartnerVersichernOffenlassen);

		    // The partner field reads and writes on the partner object returned by getPartner.
		    var efiPartner = of.getPartner();
		    if (istBeihilfe && person != null)
		    {
                efiPartnerVersichernJN.AnzeigeText = "Ehegatte versichern";
		        // In Beihilfe mode the partner's income is classified against the limit for the
		        // person's state and the partner's pre-deadline civil-service status. Partner
		        // income combined with an existing health product for the person yields an error
		        // on the field.
		        BT_EinkommenInfo einkommen = BT_EinkommenInfo.Create(BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(person.GetBundesland(),
		                                                                                                of.GetVerbeamtungVorStichtagFuerBeihilfe(efiPartner)), efiPartner);
		        if (einkommen != null && einkommen.Schluessel != BT_EinkommenInfo.OhneEinkommen.Schluessel && of.KrankenProdukt(person) != null)
		        {
                    // bereits existierender KV-Tarif
                    efiPartnerVersichernJN.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler_CalneDex, BT_ST_Meldung.Kein_ST_Zugeordnet, string.Format(KrankenBasis.Properties.Resources.FehlerBeihilfeVersicherungsanspruch, "Der Partner")));
		        }
		    }

            if(!of.TAA.IstAngebotPlus())
            {
                efiPartnerVersichernJN.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
            // For Beihilfe customers in Sachsen or Nordrhein-Westfalen the flag is removed again,
            // so the setter stays active even outside Angebot Plus.
            if (istBeihilfe && of.KundeAlsPerson.GetBundesland().HasValue && (of.KundeAlsPerson.GetBundesland().Value == BT_ST_Bundesland.Sachsen_SC || of.KundeAlsPerson.GetBundesland().Value == BT_ST_Bundesland.NordrheinWestfalen_NW))
            {
                // SN und NRW
                efiPartnerVersichernJN.RemoveKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
			efiPartnerVersichernJN.AddTo(efi, efiPartner, of.GetWertPersonObj, efiPartnerVersichernJN.StandardWert, of.SetWertPersonObj);
		}

		protected void SetAnzahlVersicherndeKinder(BT_ErfassungsfeldInfo efi, BT_Person person, BT_Person personPartner)
		{
			BT_ErfassungsfeldInfo<int?> efiAnzahlKinderVersichern = BT_KrankenEfiFactory.AnzahlKinderEfi;
            // If neither person nor partner has a health product, at least one child must be
            // entered, so someone is insured.
            if(pruefePersonVorhanden && of.KrankenProdukt(person) == null && of.KrankenProdukt(personPartner) == null)
            {
                efiAnzahlKinderVersichern.Min = 1;
                efiAnzahlKinderVersichern.MinFehlerText = KrankenBasis.Properties.Resources.FehlerVPEingeben;
            }

            // By operator precedence this reads ((Beihilfe or Pflegezusatz) and not Plus) or (care
            // and not Plus). So any of the three cases without Angebot Plus adds the flag.
            if ( (istBeihilfe || of.Daten.Modulname == Modul.Pflegezusatz.ToString()) && !of.TAA.IstAngebotPlus() || (istPflege && !of.TAA.IstAngebotPlus()))
            {
                efiAnzahlKinderVersichern.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
            efiAnzahlKinderVersichern.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

            if (istBeihilfe && person != null)
            {
                // When neither spouse brings eligible children, the field is hidden and optional,
                // and the stored child count is forced to 0.
                if (BeruecksichtigungsfaehigeKinder(person) == 0 && BeruecksichtigungsfaehigeKinder(personPartner) == 0)
                {
					// Ehegatte bringt  auch keine Kinder mit -> Kinder nachwievor nicht Versicherbar, nicht Pflichtfeld
					efiAnzahlKinderVersichern.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                    of.SetAnzahlKinder(0);
                }
                // Any Familienstand other than EingetrageneLebensgemeinschaft_7 hides a partner
                // field from the factory and deletes the partner together with the partner's
                // health product.
                if (person.Familienstand != BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7)
                {
                    BT_KrankenEfiFactory.PartnerVersicherJNEfi(PartnerVersichernOffenlassen).AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
					// Familienstand nicht verheiratet -> Ehegatte ist nicht Versicherbar, nicht Pflichtfeld
                    of.LoescheKrankenProduktFuerPerson(personPartner);
                    of.LoeschePartner();
                }

                // The maximum is the sum of both persons' eligible children. For example, counts
                // of 2 and 1 allow at most 3, and the error text is formatted with 3.
                efiAnzahlKinderVersichern.Max = BeruecksichtigungsfaehigeKinder(person);
                if (personPartner != null)
                {
                    efiAnzahlKinderVersichern.Max += BeruecksichtigungsfaehigeKinder(personPartner);
                }
                
				efiAnzahlKinderVersichern.MaxFehlerText = string.Format(KrankenBasis.Properties.Resources.FehlerMaxAnzahlKinder, efiAnzahlKinderVersichern.Max);
			}

            // These key lists name the fields that the conditions below act on.
            var gruppeKunde = new List<string> { "AnzahlKinder" }; 
            var gruppePartner = new List<string> { "PartnerVersichernJN" };
            
			// Hides the child count, stops its setter and drops its mandatory state whenever
			// BeruecksichtigungsfaehigeKinder equals 0.
			efi.AddBedingung(BT_BedingungFabrik
                                 .AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("BeruecksichtigungsfaehigeKinder", BT_Vergleich.Gleich, 0, gruppeKunde));

			// Bundeslaender mit Bedingung für sichtbar (andere, als KV-Taba)
            if (!istBeihilfe || (!person.GetBundesland().HasValue || (person.GetBundesland().Value != BT_ST_Bundesland.Sachsen_SC && person.GetBundesland().Value != BT_ST_Bundesland.NordrheinWestfalen_NW)))
            {
                // nicht EheGatte wird versichert,wenn Familienstand == "verheiratet"
                efi.AddBedingung(BT_BedingungFabrik
                                     .AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("VerheiratetJN", BT_Vergleich.Gleich, false.ToString(),
                                                                                                 gruppePartner));
            }
		}

        protected virtual void SetEinkommen(BT_ErfassungsfeldInfo efi, BT_Person person)
		{
            // schon bei der Partnervorbelegung erledigt
            if (istBeihilfe || istPflege) return;

			BT_ErfassungsfeldInfo<bool?> efiEinkommenJN = BT_KrankenEfiFactory.AngabenEinkommenEfi(person);
            // In the Pflegezusatz module outside Angebot Plus the income choice gets the
            // SetterNichtAufrufen flag.
            if (of.Daten.Modulname == Modul.Pflegezusatz.ToString() && !of.TAA.IstAngebotPlus())
            {
                efiEinkommenJN.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
            efiEinkommenJN.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

			if (mitEinkommensdaten)
			{
				// The detailed income group is appended only when mitEinkommensdaten is on and
				// BedarfsgerechteAngaben holds for the person's PartnerID.
				if (of.BedarfsgerechteAngaben(person.PartnerID))
				{
					efi.KindInfos.AddRange(of.GruppeEinkommensdaten(person));
				}
			}
		}

        public virtual void SetBestehendeKV(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            var geO = of.Daten.Erweiterung as BT_GeschaeftsvorgangErweiterung;
            // Beihilfe mode always continues. Otherwise the group needs mitKV, a
            // BT_GeschaeftsvorgangErweiterung with BeratungsbogenJN true, and no care mode.
            if ((!mitKV || geO == null || geO.BeratungsbogenJN != true || istPflege) && !istBeihilfe)
            {
                return;
            }

            // The group may come back null; it is flagged and added only when present.
            BT_ErfassungsfeldInfo gruppeKV = of.GetGruppeBestehendeKV(person, false, istBeihilfe);
            if (istBeihilfe || of.Daten.Modulname == Modul.Pflegezusatz.ToString())
            {
                if (!of.TAA.IstAngebotPlus() && gruppeKV != null)
                {
                    gruppeKV.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                }
            }

            if (gruppeKV != null )
            {
                efi.Add(gruppeKV);
            }
        }

        // 40345 Gildemeister Kassennamen 
	    protected void CheckGildeMeister(BT_Person person, BT_Person partner)
	    {
	        // The user right decides whether a missing statutory-insurance record is filled in
	        // with a default.
	        var zalrorixAddieren = of.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS);

            if (person != null)
	        {
                // Only a person without any statutory record gets a new one, marked statutorily
                // insured with a fixed fund name; an existing record is left unchanged.
                if(person.GesetzlicheKrankenversicherung == null)
                {
                    if (zalrorixAddieren)
                    {
                        person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung
                                                                    {GesetzlichVersichert = true, ZalrorixName = "BKK GILDEMEISTER SEIDENSTICKER"};
                    }
                }	            
	        }
            // The partner gets the same treatment as the person.
            if (partner != null)
            {
                if(partner.GesetzlicheKrankenversicherung == null)
                {
                    if (zalrorixAddieren)
                    {
                        partner.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung
                                                                     {GesetzlichVersichert = true, ZalrorixName = "BKK GILDEMEISTER SEIDENSTICKER"};
                    }
                }
            }
	    }

        protected void CheckAnwaerter(BT_ErfassungsfeldInfo efi, BT_ErfassungsfeldInfo<string> efiBundesland, BT_Person person)
        {
            // Without a birth date no age check is possible, so nothing happens.
            if (person.Geburtsdatum_DateTime == null)
            {
                return;
            }

            // Under 34 nothing happens. At 34 or older in one of the six states listed below, the
            // error is shown.
            if (BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value) < 34)
            {
                return;
            }

            BT_ST_Bundesland? bundesland = person.GetBundesland();
            if (bundesland != null)
            {
                switch (bundesland.Value)
                {
                case BT_ST_Bundesland.Bremen_BR:
                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                case BT_ST_Bundesland.Niedersachsen_NDS:
                case BT_ST_Bundesland.RheinlandPfalz_RP:
                case BT_ST_Bundesland.SachsenAnhalt_SA:
                case BT_ST_Bundesland.Thueringen_TH:

                        // The error is attached, then the field is added here, and fertig makes
                        // SetBundesland skip its own AddTo.
                        efiBundesland.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler_CalneDex, BT_ST_Meldung.Kein_ST_Zugeordnet, "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                        efiBundesland.AddTo(efi, person, of.GetWertPersonObj, efiBundesland.StandardWert, of.SetWertPersonObj);
                        fertig = true;

                        return;
                }
            }
        }

	    protected void AddBerufEfis(BT_ErfassungsfeldInfo gruppe, BT_Person person)
	    {
	        // Missing group or person adds nothing.
	        if (gruppe == null || person == null) return;

			BT_ErfassungsfeldInfo<string> efiBeruf = BT_KrankenEfiFactory.BerufEfi;

			efiBeruf.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);

			BT_ErfassungsfeldInfo<string> efiStellungBeruf = BT_KrankenEfiFactory.BeruflicheStellungEfi;
            if (istPflege)
            {
                // Care mode swaps in the care list of job positions and asks for an update.
                efiStellungBeruf.AuswahlListe = BT_BerufsstandInfo.StellungenKVPflege;
                efiStellungBeruf.UpdateNoetig = true;
            }
			if (istBeihilfe)
			{

                // A reference comparison with getKunde picks the customer list or the partner
                // list.
                efiStellungBeruf.AuswahlListe = (person == of.getKunde()) ? BT_BerufsstandInfo.StellungenKVBeihilfeKunde : BT_BerufsstandInfo.StellungenKVBeihilfePartner;

				if (person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
				{
					// Older than 33 means 34 or more, the same threshold CheckAnwaerter uses for
					// the six listed states.
					if (person.Geburtsdatum_DateTime.HasValue && BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value) > 33)
                    {
						efiStellungBeruf.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler_CalneDex, BT_ST_Meldung.Kein_ST_Zugeordnet, "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
					}
				}
			}

			efiStellungBeruf.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);


			if (istBeihilfe)
			{
				// Police get the in-training question, their remaining-service answer is cleared
				// and the offer's calculation mode becomes Schweregrad.
				if (person.IstPolizist())
				{
					BT_KrankenEfiFactory.PolizistInAusbildungJNEfi.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);

                    if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Besoldungsdaten != null)
                    {
                        person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre = null;
                    }
                    of.TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Schweregrad;
				}
				else if (person.IstSoldatBgsBundespolizist())
				{
					// Soldiers and federal police lose their job status. If remaining service
					// under two and a half years is answered true, they get an error. The mode
					// also becomes Schweregrad.
					person.SetBerufsstatus(null);

                    BT_ErfassungsfeldInfo<bool?> efiRDZ = BT_KrankenEfiFactory.RestdienstzeitEfi;
                    if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Besoldungsdaten != null && 
                        person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre == true)
                    {
                        efiRDZ.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler_CalneDex, BT_ST_Meldung.Kein_ST_Zugeordnet,
                                                                      KrankenBasis.Properties.Resources.FehlerBeihilfeRestdienstzeit));
                    }
					efiRDZ.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);

					of.TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Schweregrad;
				}
				else
				{
                    // Other Beihilfe persons lose both the remaining-service answer and the job
                    // status.
                    if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Besoldungsdaten != null)
                    {
                        person.Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre = null;
                    }
                    person.SetBerufsstatus(null);
				}
			}

			// In the care calculator, job is optional and position is mandatory only once a
			// health-insurance job is stored.
			if (of is BT_PflegeRechnerOF)
			{
				efiBeruf.PflichtFeld = false;
				efiStellungBeruf.PflichtFeld = !String.IsNullOrEmpty(person.GetKVBeruf());
				efiStellungBeruf.UpdateNoetig = true;
			}
            else if (istBeihilfe && !person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Gesundheitsversicherung) && person.PartnerID == of.getKunde().PartnerID)
            {
                // beihilfe und ich will ja nicht abschliessen aber ich bin der Kunde -> benötige trotzdem bei Updates die Daten
                efiBeruf.PflichtFeld = false;
                // The Beihilfe customer without a coverage wish still has to give a position so
                // updates have data.
                efiStellungBeruf.PflichtFeld = true;
                efiStellungBeruf.UpdateNoetig = true;
                // The suffix gives this job field a key different from the normal job field's key.
                efiBeruf.Schluessel = efiBeruf.Schluessel + "A"; // damit der gelesene Wert darunter läuft (eingebissen)
            }
			else
			{
				efiBeruf.PflichtFeld = true;
				efiBeruf.UpdateNoetig = true;
				efiStellungBeruf.PflichtFeld = true;
				efiStellungBeruf.UpdateNoetig = true;
			}




		    // Self-employment details are only asked with mitKV outside Beihilfe and care modes.
		    if (mitKV && !istBeihilfe && !istPflege)
			{
				AddGruppeAngabenSelbststaendigkeit(gruppe, person);
			}
	    }

		protected void AddGruppeAngabenSelbststaendigkeit(BT_ErfassungsfeldInfo gruppe, BT_Person person)
		{
			BT_ErfassungsfeldInfo<DateTime?> efiSelbststaendigSeit = BT_KrankenEfiFactory.SelbstaendigSeitEfi;
			efiSelbststaendigSeit.UpdateNoetig = true;

			if (person.Geburtsdatum_DateTime.HasValue)
			{
				// The start of self-employment must be at least sixteen years after the birth
				// date; earlier entries get the plausibility error.
				efiSelbststaendigSeit.Min = person.Geburtsdatum_DateTime.Value.AddYears(16);
				efiSelbststaendigSeit.MinFehlerText = KrankenBasis.Properties.Resources.FehlerDatumNichtPlausibel;
			}

            efiSelbststaendigSeit.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);

            BT_ErfassungsfeldInfo<int?> efiAnzahlMitarbeiter = BT_KrankenEfiFactory.AnzahlMitarbeiterEfi;
			efiAnzahlMitarbeiter.AddTo(gruppe, person, of.GetWertPersonObj, of.SetWertPersonObj);

			// Anyone other than self-employed or freelancer gets both fields hidden, without
			// setter, and emptied.
			if (person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() &&
						person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString())
			{
				efiSelbststaendigSeit.AddUnsichtbarUndKeinSetter();
				efiSelbststaendigSeit.Wert = null;

				efiAnzahlMitarbeiter.AddUnsichtbarUndKeinSetter();
				efiAnzahlMitarbeiter.Wert = null;
			}

			// The condition hides both fields whenever StellungBeruf differs from
			// Selbststaendiger_04.
			List<string> gruppe2 = new List<string> { efiSelbststaendigSeit.Schluessel, efiAnzahlMitarbeiter.Schluessel };
			gruppe.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("StellungBeruf", BT_Vergleich.UngleichGesamt, BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString(), gruppe2));
		}

		protected void AddBundeslandBesonderheiten(BT_ErfassungsfeldInfo efi, BT_Person person)
		{
			// State-specific fields exist only in Beihilfe mode.
			if (!istBeihilfe)
			{
				return;
			}

			BT_ST_Bundesland? bundesland = person.GetBundesland();
			if (bundesland.HasValue)
			{
				switch (bundesland.Value)
				{
				case BT_ST_Bundesland.Bremen_BR:

					// Bremen gets the surcharge field and a civil-service-start choice with two
					// fixed entries.
					BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(BT_ST_Bundesland.Bremen_BR)).AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

					BT_ErfassungsfeldInfo<string> efiVerbeamtung = BT_KrankenEfiFactory.VerbeamtungEfi;
					efiVerbeamtung.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "vor2013", Wert = "vor 2013" }, new BT_AuswahlEintrag<string> { Schluessel = "nach2013", Wert = "nach 2013" } };
					efiVerbeamtung.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

					break;

				case BT_ST_Bundesland.RheinlandPfalz_RP:

					// Rheinland-Pfalz gets only the surcharge field.
					BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(BT_ST_Bundesland.RheinlandPfalz_RP)).AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

					break;

				case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    BT_ErfassungsfeldInfo<bool?> efiErgWL = BT_KrankenEfiFactory.ZahlungImBundeslandEfi(BT_KrankenBasis.ZuzahlungImBundesland(BT_ST_Bundesland.NordrheinWestfalen_NW));
                    var beihilfeDaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault(kdata => kdata is BT_Partnerdaten);
					// Police trainees in Nordrhein-Westfalen have the supplementary-benefits
					// answer forced to false. This is done in the field and in the stored
					// BT_Partnerdaten, and the setter is blocked.
					if (person.IstPolizist() && person.IstAzubi())
					{
						efiErgWL.SetWert(false, false);
						efiErgWL.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);

                        if (beihilfeDaten != null)
						{
                            if (beihilfeDaten.ErgaenzungWahlleistungen == null)
                            {
                                person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().ErgaenzungWahlleistungen = false;   
                            }
                            else
                            {
					            beihilfeDaten.ErgaenzungWahlleistungen = false;
                            }
						}
					}
					efiErgWL.AddTo(efi, person, of.GetWertPersonObj, of.SetWertPersonObj);

					break;
				}
			}
		}

        /// <summary>
        /// Reads the count from the first BT_Partnerdaten entry of the person's extra data. It
        /// returns 0 when there is no such entry or the count is unset; a stored count of 2 returns
        /// 2.
        /// </summary>
        public int BeruecksichtigungsfaehigeKinder(BT_Person person)
		{
			BT_Partnerdaten partnerdaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
            if(partnerdaten == null) return 0;
            if(!person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()) return 0;
            return partnerdaten.AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
		}
    }
}
