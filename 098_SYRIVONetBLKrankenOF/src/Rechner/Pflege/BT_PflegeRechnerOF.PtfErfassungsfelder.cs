/*
 * Adds the input fields for the PTF care daily allowance to a field group and binds each one to
 * the person's health product through GetWertProduktObj and SetWertProduktObj. A checkbox picks
 * the path. When it is checked, a choice between daily rate and premium decides which of the total
 * rate and total premium fields is required, and three tariff rate fields for PTF, PTF2 and PTF3
 * follow. When it is unchecked, the product's preset kind, its first sum entry and all three PTF
 * rates and tariffs are cleared. Birth-date change flags kept on the class cause fixed presets to
 * be written for the matching person, and are reset after the third tariff field.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.BL.KrankenBasis;

    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
       
        #region PtfErfassungsfelder

        /// <summary>
        /// Returns without adding anything when gruppe, person or the person's product is null.
        /// With versicherungGewuenscht false the heading and the three tariff fields are still
        /// added but hidden, the tariff values are nulled, and the final preset call is skipped.
        /// </summary>
        protected void AddPtfErfassungsfelder( BT_ErfassungsfeldInfo gruppe, BT_Person person, bool versicherungGewuenscht = true)
        {
            // MINA and MAXA are used only in the premium limits below: the first sum entry must
            // lie between them, inclusive, and the current premium is scaled by MINA and by MAXA
            // over that entry to give the premium's Min and Max.
            int MINA = 16;
            int MAXA = 80;

            if ((gruppe == null) || (person == null))
                return;

            BT_KrankenProdukt produkt = HoleKrankenProdukt(person);
            if (produkt == null)
                return;
            // An extension of any other type, or none, is replaced by a new empty one; an
            // extension of this type is kept as it is.
            if (!(produkt.Erweiterung is DM.Zendelio.Kranken.BT_KrankenProduktErweiterung))
                produkt.Erweiterung = new DM.Zendelio.Kranken.BT_KrankenProduktErweiterung();

            var ueberschriftPTFefi = BT_KrankenEfiFactory.UeberschriftPTFEfi;
            gruppe.Add(ueberschriftPTFefi);
            // The heading is added to the group before it is hidden, so it stays in the field
            // order even when no insurance is wanted.
            if (!versicherungGewuenscht)
                ueberschriftPTFefi.AddUnsichtbarUndKeinSetter();

            //Abruf EFI's

            var abrufPTF = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("PtfJNCheckBox", "Pflegetagegeld ambulant / stationär (PTF)", false);
            abrufPTF.UpdateNoetig = true;
            abrufPTF.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            // Each of the checkbox, the preset choice, the total rate and the total premium fields
            // gets one data pair with key and value RechneMich.
            var abrufPTFuser = new BT_AuswahlEintrag<string>() {Schluessel = "RechneMich", 
                                                          Wert = "RechneMich"};
            // The default handed to AddTo below is this StandardWert of true, not the false given
            // to the factory call.
            abrufPTF.StandardWert = true;
            abrufPTF.DatenPaare = new List<BT_AuswahlEintrag<String>>() { abrufPTFuser };
        
            abrufPTF.AddTo(gruppe, produkt, GetWertProduktObj, abrufPTF.StandardWert, SetWertProduktObj, false);

           
            // The value is read after AddTo, so the branch follows what the field holds once bound
            // to the product.
            if (abrufPTF.WertBool() == true)
            {
                var PflegeVorgabeEFI = BT_KrankenEfiFactory.PflegeVorgabeEFI;
                var beitragAbfrage = produkt.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                // The preset choice is marked Aktualisiert when the product has no Wunschbeitrag
                // entry or its amount is null or zero.
                if (beitragAbfrage == null || beitragAbfrage.Betrag == null || beitragAbfrage.Betrag == 0)
                {
                PflegeVorgabeEFI.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                }
                PflegeVorgabeEFI.DatenPaare = new List<BT_AuswahlEintrag<String>>() { new BT_AuswahlEintrag<string>() {Schluessel = "RechneMich", 
                                                          Wert = "RechneMich"} };
                
                PflegeVorgabeEFI.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), "Mit der Vorgabe von einem Gesamttagessatz von 60 EUR erzielen Sie eine bedarfsgerechte Absicherung"));
                // The text Tagessatz is the default this choice gets when bound.
                PflegeVorgabeEFI.AddTo(gruppe, produkt, GetWertProduktObj, "Tagessatz", SetWertProduktObj, false);
             
                // On a birth-date change for this person the choice is forced to Tagessatz after
                // binding and written to the product, replacing what AddTo loaded.
                if ((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID  //VN-Geburtsdatum  (VN = Versicherungsnehmer; VP = Versicherungsperson);
                        || (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID)// Partner-/VP-Geburtsdatum
                        || (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) //Kind-/VP1-Geburtsdatum
                        || (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))//Kind-/VP2-Geburtsdatum
                {
                    PflegeVorgabeEFI.Wert = "Tagessatz"; //vorbelegen
                    SetWertProduktObj(PflegeVorgabeEFI, produkt);
                }

            var PflegeGesamtTagessatzPTFefi = BT_KrankenEfiFactory.PflegeGesamtTagessatzPTFefi;
            PflegeGesamtTagessatzPTFefi.Einheit = "EUR";
            PflegeGesamtTagessatzPTFefi.UpdateNoetig = true;
            PflegeGesamtTagessatzPTFefi.PflichtFeld = false;
            PflegeGesamtTagessatzPTFefi.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            PflegeGesamtTagessatzPTFefi.DatenPaare = new List<BT_AuswahlEintrag<String>>() { new BT_AuswahlEintrag<string>() {Schluessel = "RechneMich", 
                                                          Wert = "RechneMich"} };

            // The two checks are complementary. With Tagessatz the total rate gets Min 16, becomes
            // required and defaults to 60. With any other choice it is optional, defaults to 0 and
            // is marked Aktualisiert.
            if (PflegeVorgabeEFI.WertText() == "Tagessatz")
                    {
                PflegeGesamtTagessatzPTFefi.Min = 16;
                PflegeGesamtTagessatzPTFefi.PflichtFeld = true;
                PflegeGesamtTagessatzPTFefi.StandardWert = 60;
                    }
            if (PflegeVorgabeEFI.WertText() != "Tagessatz")
                    {
                PflegeGesamtTagessatzPTFefi.PflichtFeld = false;
                PflegeGesamtTagessatzPTFefi.StandardWert = 0;
                PflegeGesamtTagessatzPTFefi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }

            // With a PTS tariff the total rate's Max is lowered to the combined cap minus the PTS
            // rate, and only when that is below the current Max; a missing PTS rate counts as 0.
            // For example, with a cap of 100 and a PTS rate of 40, Max becomes 60 and both error
            // lines name these amounts.
            if (produkt.HatPTS())
                {
                int? tagessatzPTS = produkt.HoleTagegeld(BT_TarifTagegeld.PTS) ?? 0;
                if (BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tagessatzPTS < PflegeGesamtTagessatzPTFefi.Max)
                  {
                  PflegeGesamtTagessatzPTFefi.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - tagessatzPTS;
                  PflegeGesamtTagessatzPTFefi.MaxFehlerText = String.Format("Der Gesamtsatz für die Tarife PTF beträgt max. {0} EUR.", PflegeGesamtTagessatzPTFefi.Max)
                      + "\n" + String.Format("In einer Kombination aus den Tarifen PTF und PTS darf die Summe der Tagessätze max. {0} EUR betragen.", BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS);
                  }
                }

            // The default passed is the StandardWert chosen above, 60 or 0.
            PflegeGesamtTagessatzPTFefi.AddTo(gruppe, produkt, GetWertProduktObj, PflegeGesamtTagessatzPTFefi.StandardWert, SetWertProduktObj, false);

		// On a birth-date change for this person the total rate is set to 60 after binding and
		// stored.
		if ((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID  //VN-Geburtsdatum  (VN = Versicherungsnehmer; VP = Versicherungsperson);
			|| (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID)// Partner-/VP-Geburtsdatum
			|| (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) //Kind-/VP1-Geburtsdatum
			|| (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))//Kind-/VP2-Geburtsdatum
		{
                        PflegeGesamtTagessatzPTFefi.Wert = 60;
                        SetWertProduktObj(PflegeGesamtTagessatzPTFefi, produkt);
		}

            // Under the Tagessatz choice a total rate of 0 after binding is replaced by 60,
            // stored, and the product's preset kind is set to Tagessaetze.
            if (PflegeVorgabeEFI.WertText() == "Tagessatz")
                {
                if (PflegeGesamtTagessatzPTFefi.WertZahl() == 0)
                  {
                  produkt.VorgabeArt = DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert.Tagessaetze;
                  PflegeGesamtTagessatzPTFefi.Wert = 60;
                  SetWertProduktObj(PflegeGesamtTagessatzPTFefi, produkt);
                  }
                }

            // The total premium field is set up like the total rate field; which of the two is
            // required depends on the preset choice.
            var PflegeGesamtbeitragPTFefi = BT_KrankenEfiFactory.PflegeGesamtbeitragPTFefi;
            PflegeGesamtbeitragPTFefi.Einheit = "EUR";
            PflegeGesamtbeitragPTFefi.UpdateNoetig = true;
            PflegeGesamtbeitragPTFefi.PflichtFeld = false;
            PflegeGesamtbeitragPTFefi.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
            var gesamtbeitragAbrufPTF = new BT_AuswahlEintrag<string>() {Schluessel = "RechneMich", 
                                                          Wert = "RechneMich"};
            PflegeGesamtbeitragPTFefi.DatenPaare = new List<BT_AuswahlEintrag<String>>() { gesamtbeitragAbrufPTF };
        
            // With Beitrag the premium becomes required, the total rate becomes optional and
            // carries the premium hint. Any other choice leaves the premium optional with default
            // 0 and marks it Aktualisiert.
            if (PflegeVorgabeEFI.WertText() == "Beitrag")
                    {
                PflegeGesamtbeitragPTFefi.PflichtFeld = true;
                PflegeGesamtTagessatzPTFefi.PflichtFeld = false;
            PflegeGesamtTagessatzPTFefi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            PflegeGesamtTagessatzPTFefi.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, default(BT_ST_Meldung), String.Format(KrankenBasis.Properties.Resources.HinweisGesamtbeitragPTF, "")));
                    }
            if (PflegeVorgabeEFI.WertText() != "Beitrag")
                    {
                PflegeGesamtbeitragPTFefi.StandardWert = 0;
                PflegeGesamtbeitragPTFefi.PflichtFeld = false;
                PflegeGesamtbeitragPTFefi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }

            // Unlike the other AddTo calls, this one passes no default value.
            PflegeGesamtbeitragPTFefi.AddTo(gruppe, produkt, GetWertProduktObj, SetWertProduktObj, false);

             // Premium limits are only set when a first sum entry exists, its value is between
             // MINA and MAXA and the bound premium is above 0. Both are rounded to two places,
             // midpoints away from zero. For example, an entry of 40 and a premium of 50 give Min
             // 16 × 50 / 40 = 20.00 and Max 80 × 50 / 40 = 100.00.
             if (produkt.VersicherungssummeOderLeistung != null && produkt.VersicherungssummeOderLeistung.Any())
                {
                if (((List<BT_VersicherungssummeOderLeistung>)produkt.VersicherungssummeOderLeistung)[0].Wert >= MINA && ((List<BT_VersicherungssummeOderLeistung>)produkt.VersicherungssummeOderLeistung)[0].Wert <= MAXA)
                  {
                  if (PflegeGesamtbeitragPTFefi.WertDezimal() > 0)
                     {    
                          PflegeGesamtbeitragPTFefi.Min = Math.Round(MINA * (PflegeGesamtbeitragPTFefi.WertDezimal() ?? 0) / (((List<BT_VersicherungssummeOderLeistung>)produkt.VersicherungssummeOderLeistung)[0].Wert ?? 1), 2, MidpointRounding.AwayFromZero);
         				  PflegeGesamtbeitragPTFefi.MinFehlerText = "Der Gesamtbeitrag für die Tarife PTF muss mindestens " + PflegeGesamtbeitragPTFefi.Min + " EUR betragen.";
                                }
             		if (PflegeGesamtbeitragPTFefi.WertDezimal() > 0)
                                {  
                          PflegeGesamtbeitragPTFefi.Max = Math.Round(MAXA * (PflegeGesamtbeitragPTFefi.WertDezimal() ?? 0) / (((List<BT_VersicherungssummeOderLeistung>)produkt.VersicherungssummeOderLeistung)[0].Wert ?? 1), 2, MidpointRounding.AwayFromZero);
				  PflegeGesamtbeitragPTFefi.MaxFehlerText = "Der Gesamtbeitrag für die Tarife PTF darf maximal " + PflegeGesamtbeitragPTFefi.Max + " EUR betragen.";
				}
		}
                }   
            

            //PTF1
            var PflegestufeIEfi = BT_KrankenEfiFactory.PflegestufeIEfi;
            PflegestufeIEfi.AnzeigeText = "Tarif PTF1, Tagessatz";
            PflegestufeIEfi.Einheit = "EUR";
            // Each tariff's default comes from GetStandardwertPflegetagegeld for its own tariff
            // kind.
            PflegestufeIEfi.StandardWert = GetStandardwertPflegetagegeld(produkt, BT_TarifTagegeld.PTF);
            PflegestufeIEfi.UpdateNoetig = true;
            PflegestufeIEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            if (abrufPTF.WertBool() != true)
            {
                PflegestufeIEfi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            }           
           
           	// Without a wanted insurance the field is hidden, gets no setter and its value is
           	// cleared before the age check and binding.
           	if (!versicherungGewuenscht)
                {
			PflegestufeIEfi.AddUnsichtbarUndKeinSetter();
			PflegestufeIEfi.Wert = null;
                }
               
            // The entry-age check runs before AddTo, so whatever it sets on the field is in place
            // when the field is bound.
            PruefeEintrittsalter(PflegestufeIEfi, produkt, BT_TarifTagegeld.PTF);
            PflegestufeIEfi.AddTo(gruppe, produkt, GetWertProduktObj, PflegestufeIEfi.StandardWert, SetWertProduktObj, false);

		// The same person test as above; on a match the PTF1 rate is overwritten after binding and
		// written to the product.
		if ((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID  //VN-Geburtsdatum  (VN = Versicherungsnehmer; VP = Versicherungsperson);
			|| (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID)// Partner-/VP-Geburtsdatum
			|| (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) //Kind-/VP1-Geburtsdatum
			|| (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))//Kind-/VP2-Geburtsdatum
		{                 
                        PflegestufeIEfi.Wert = 18;//18 € pauschal (besonders mind AVBs);
                        SetWertProduktObj(PflegestufeIEfi, produkt);                        
		}

            //PTF2
            var PflegestufeIIEfi = BT_KrankenEfiFactory.PflegestufeIIEfi;
            // PTF2 repeats the PTF1 steps with its own label, tariff kind and preset value.
            PflegestufeIIEfi.AnzeigeText = "Tarif PTF2, Tagessatz";
            PflegestufeIIEfi.Einheit = "EUR";
            PflegestufeIIEfi.StandardWert = GetStandardwertPflegetagegeld(produkt, BT_TarifTagegeld.PTF2);
            PflegestufeIIEfi.UpdateNoetig = true;
            PflegestufeIIEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
             if (abrufPTF.WertBool() != true)
            {
                PflegestufeIIEfi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            }           
                    
           	if (!versicherungGewuenscht)
           	{
			PflegestufeIIEfi.AddUnsichtbarUndKeinSetter();
			PflegestufeIIEfi.Wert = null;
                }
           	PruefeEintrittsalter(PflegestufeIIEfi, produkt, BT_TarifTagegeld.PTF2);
                PflegestufeIIEfi.AddTo(gruppe, produkt, GetWertProduktObj, PflegestufeIIEfi.StandardWert, SetWertProduktObj, false);

		if ((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID  //VN-Geburtsdatum  (VN = Versicherungsnehmer; VP = Versicherungsperson);
			|| (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID)// Partner-/VP-Geburtsdatum
			|| (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) //Kind-/VP1-Geburtsdatum
			|| (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))//Kind-/VP2-Geburtsdatum
		{   
 			// The PTF2 preset differs from those of PTF1 and PTF3.
 			PflegestufeIIEfi.Wert = 24;//24 € pauschal (besonders mind AVBs);
                    SetWertProduktObj(PflegestufeIIEfi, produkt);                        
		}

          

            //PTF3
            var PflegestufeIIIEfi = BT_KrankenEfiFactory.PflegestufeIIIEfi;
            // PTF3 repeats the same steps for its tariff kind; its block is the last preset block
            // and also resets the flags.
            PflegestufeIIIEfi.AnzeigeText = "Tarif PTF3, Tagessatz";
            PflegestufeIIIEfi.Einheit = "EUR";
            PflegestufeIIIEfi.StandardWert = GetStandardwertPflegetagegeld(produkt, BT_TarifTagegeld.PTF3);
            PflegestufeIIIEfi.UpdateNoetig = true;
            PflegestufeIIIEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
              if (abrufPTF.WertBool() != true)
            {
                PflegestufeIIIEfi.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            }           
                     
           	if (!versicherungGewuenscht)
           	{
			PflegestufeIIIEfi.AddUnsichtbarUndKeinSetter();
			PflegestufeIIIEfi.Wert = null;
                }
           	PruefeEintrittsalter(PflegestufeIIIEfi, produkt, BT_TarifTagegeld.PTF3);
                PflegestufeIIIEfi.AddTo(gruppe, produkt, GetWertProduktObj, PflegestufeIIIEfi.StandardWert, SetWertProduktObj, false);

 		if ((gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID  //VN-Geburtsdatum  (VN = Versicherungsnehmer; VP = Versicherungsperson);
			|| (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID)// Partner-/VP-Geburtsdatum
			|| (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) //Kind-/VP1-Geburtsdatum
			|| (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID)))//Kind-/VP2-Geburtsdatum
		{
			PflegestufeIIIEfi.Wert = 18;//18 € pauschal (besonders mind AVBs);
                    SetWertProduktObj(PflegestufeIIIEfi, produkt);                        
			// The birth-date flag of this person is cleared only here, after the last of the four
			// preset blocks. Clearing it earlier would skip the later presets. Flags of other
			// persons stay set for their own calls.
			if (gebDatVNGeaendert && person.PartnerID == KundeAlsPerson.PartnerID) gebDatVNGeaendert = false;
			if (gebDatPartnerGeaendert && person.PartnerID == getPartner().PartnerID) gebDatPartnerGeaendert = false;
			if (gebDatK1Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 0).PartnerID) gebDatK1Geaendert = false;
			if (gebDatK2Geaendert && person.PartnerID == GetKind(KundeAlsPerson, 1).PartnerID) gebDatK2Geaendert = false;
		}

                // The person's care allowance presets are applied only after all three tariff
                // fields are bound, and only when insurance is wanted.
                if(versicherungGewuenscht)
                    SetPflegeTagegeldVoreinstellung(person);
            }
            else
            {
            // With the checkbox unchecked no further fields are added; the product's PTF data is
            // cleared instead.
            produkt.VorgabeArt = null;
            // The first sum or benefit entry, if there is one, has its value cleared.
            var vArtPN = produkt.VersicherungssummeOderLeistung == null ? null : produkt.VersicherungssummeOderLeistung.OfType<BT_VersicherungssummeOderLeistung>().FirstOrDefault();
            if (vArtPN != null)
                vArtPN.Wert = null;
            // Each of PTF, PTF2 and PTF3 gets its daily rate set to 0 and then its tariff removed,
            // in the same order for each kind.
            produkt.SetzeOderLoescheTagegeld(BT_TarifTagegeld.PTF, 0, 1);
            produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_TarifTagegeld.PTF), false);
            produkt.SetzeOderLoescheTagegeld(BT_TarifTagegeld.PTF2, 0, 1);
            produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_TarifTagegeld.PTF2), false);
            produkt.SetzeOderLoescheTagegeld(BT_TarifTagegeld.PTF3, 0, 1);
            produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_TarifTagegeld.PTF3), false);
            
                  }

        }
        #endregion PtfErfassungsfelder



   }
}
