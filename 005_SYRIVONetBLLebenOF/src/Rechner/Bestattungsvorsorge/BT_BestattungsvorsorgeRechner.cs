/*
 * Drives a burial-provision life insurance calculator. It builds the input field trees for the
 * compact offer, the AngebotPlus offer, the settings tab and the advice form, and it writes user
 * input back into the shared LebenProdukt through setWertInVersicherungsschutz. It also renders
 * screen output expanders from the stored product. Writing a model or any burial amount ends in
 * SetVorgabeVersicherungssumme, which sums the burial parts into the main insurance sum and checks
 * that sum against a cap cached in GrenzeGesamtSumme. Settings are edited on a second, lazily
 * created calculator, so preset values never land in the live product. GetWorkFlow lists the tabs,
 * and GetTabErfassungsfeld and SetWert dispatch on the same tab keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner.BestattungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
namespace SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge
{
	public class BT_BestattungsvorsorgeRechner : BT_BestattungBasis
	{
		/// <summary>
		/// Message text added when the summed burial amounts exceed GrenzeGesamtSumme. The format
		/// {0:0,0} groups thousands, so a cap of 12000 prints with a group separator that depends
		/// on the current culture.
		/// </summary>
		private const string FehlerTextGesamtSumme = "Die gesamte Versicherungssumme (Bestattungsvorsorge + Zusatzpakete) darf {0:0,0} EUR nicht überschreiten.";

		/// <summary>
		/// Cap for the total sum, taken from BT_Vorgabewert.MaxWert by whichever runs first:
		/// GetGesamteVersicherungssummeEfi, one of the two add-on field getters, or
		/// SetVorgabeVersicherungssumme. Once it has a value it is reused for the life of this
		/// instance. Null means the cap has not been loaded yet.
		/// </summary>
		private decimal? GrenzeGesamtSumme;

		/// <summary>
		/// Backing field for RechnerFuerVoreinstellungen. It stays null until the getter first
		/// creates the settings calculator.
		/// </summary>
		private BT_BestattungsvorsorgeRechner m_rechnerFuerVoreinstellungen;

		/// <summary>
		/// Builds the compact-offer tab: one field group, plus debug buttons when the base supplies
		/// them. VarianteBestuecken runs after the group is built. Inside that build,
		/// AddGruppeDetailsFuerAngebotKompaktReiterTeilEins has already called
		/// VarianteZuruecksetzen, so the reset always comes before the refill.
		/// </summary>
		public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
		{
			List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();
			result.Add(GetGruppeAngebotKompakt(base.LebenProdukt, _pruefen));
			BT_ErfassungsfeldInfo buttonsFuerEinstellungenAngebotPlus = GetDebugButtonsFuerEinstellungenAngebotPlus();
			if (buttonsFuerEinstellungenAngebotPlus != null)
			{
				result.Add(buttonsFuerEinstellungenAngebotPlus);
			}
			BT_BestattungBasis.VarianteBestuecken(base.LebenProdukt);
			return result;
		}

		/// <summary>
		/// Assembles the compact group in a fixed order: customer details with payment mode, birth
		/// date, insurance start, model choice, the fees add-on, the grave-care add-on, and finally
		/// the button row. Each optional field is added only when its getter returns non-null. For
		/// the add-on getters that happens only when a main insurance exists.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeAngebotKompakt(BT_Produkt _lebenProdukt, bool _pruefen)
		{
			BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(base.Daten), false, base.KundeAlsPerson);
			AddGruppeDetailsFuerAngebotKompaktReiterTeilEins(gruppe, _lebenProdukt);
			GeburtsdatumEfiHinzufuegen(gruppe, base.VersichertePerson);
			// The return value of GeburtsdatumEfiHinzufuegen is not used here. Instead the field
			// is found again by its key "GebDat" among the group's children and given the Uid
			// "geburtsdatumVp1", the same Uid used by the person groups below.
			BT_ErfassungsfeldInfo geburtsdatumEfi = gruppe.KindInfos.Find((BT_ErfassungsfeldInfo efi) => efi.Schluessel == "GebDat");
			if (geburtsdatumEfi != null)
			{
				geburtsdatumEfi.Uid = "geburtsdatumVp1";
				geburtsdatumEfi.AddDatenPaar("RechneMich", "RechneMich");
			}
			BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginnEFI = GetVersicherungsbeginnEFI(_lebenProdukt);
			if (versicherungsbeginnEFI != null)
			{
				// The product is passed by ref together with a getter/setter delegate pair. Every
				// product field in this class uses the same pair, so writes go through
				// setWertInVersicherungsschutz and its switch on the field key.
				versicherungsbeginnEFI.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
				versicherungsbeginnEFI.AddDatenPaar("RechneMich", "RechneMich");
			}
			BT_ErfassungsfeldInfo<string> bestattungsgeldModelleEfi = GetBestattungsgeldModelleEfi(_lebenProdukt);
			if (bestattungsgeldModelleEfi != null)
			{
				bestattungsgeldModelleEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}
			BT_ErfassungsfeldInfo<int?> zusatzleistungGebuehrenEfi = GetZusatzleistungGebuehrenEfi(_lebenProdukt);
			if (zusatzleistungGebuehrenEfi != null)
			{
				zusatzleistungGebuehrenEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}
			BT_ErfassungsfeldInfo<int?> zusatzleistungGrabpflegeEfi = GetZusatzleistungGrabpflegeEfi(_lebenProdukt);
			if (zusatzleistungGrabpflegeEfi != null)
			{
				zusatzleistungGrabpflegeEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}
			// The third argument of GetButtonZeile is true exactly when the calculation mode is
			// not Experte. The same builder therefore gets a different flag in compact mode than
			// in expert mode.
			IBT_Benutzer aktuellerBenutzer = base.AktuellerBenutzer;
			bool istSpracheButtonZeileVorhanden = true;
			BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(aktuellerBenutzer, istSpracheButtonZeileVorhanden, base.TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte);
			if (buttonZeile != null)
			{
				gruppe.Add(buttonZeile);
			}
			return gruppe;
		}

		/// <summary>
		/// Adds the customer-details group, labelled as part one, with only the payment mode field
		/// inside it. The variant reset runs before ZahlweiseEfiHinzufuegen, so the payment field
		/// is built against the reset state.
		/// </summary>
		private void AddGruppeDetailsFuerAngebotKompaktReiterTeilEins(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
		{
			BT_ErfassungsfeldInfo gruppeDetailsKunde = BT_LebenEfiFactory.GruppeDetailsKunde;
			gruppeDetailsKunde.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
			gruppeDetailsKunde.AnzeigeText += " Teil 1";
			BT_BestattungBasis.VarianteZuruecksetzen(_lebenProdukt);
			ZahlweiseEfiHinzufuegen(gruppeDetailsKunde, ref _lebenProdukt, null);
			_gruppe.Add(gruppeDetailsKunde);
			// Called after the group has been attached to _gruppe, with the live product and the
			// flag true.
			GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetailsKunde, _lebenProdukt, true);
		}

		/// <summary>
		/// Builds the AngebotPlus tab. Messages in base.Meldungen are cleared first, so only
		/// messages raised during this build remain, and LoescheTechnischeCompassDaten runs on the
		/// Antrag before any field is built. The debug buttons go into the returned list as a
		/// sibling of the main group, not inside it.
		/// </summary>
		public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
		{
			base.Meldungen.Clear();
			BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);
			List<BT_ErfassungsfeldInfo> list = new List<BT_ErfassungsfeldInfo>();
			BT_ErfassungsfeldInfo gruppeAngebotPlus = GetGruppeAngebotPlus(_pruefen);
			list.Add(gruppeAngebotPlus);
			bool istSpracheButtonZeileVorhanden = true;
			// For a call from a serial offer the language flag passed to GetButtonZeile becomes
			// false; otherwise it stays true.
			if (base.AufrufAusSerienangebot)
			{
				istSpracheButtonZeileVorhanden = false;
			}
			BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(base.AktuellerBenutzer, istSpracheButtonZeileVorhanden, false);
			if (buttonZeile != null)
			{
				gruppeAngebotPlus.Add(buttonZeile);
			}
			BT_ErfassungsfeldInfo debugButtonsFuerAngebotPlusReiter = GetDebugButtonsFuerAngebotPlusReiter();
			if (debugButtonsFuerAngebotPlusReiter != null)
			{
				list.Add(debugButtonsFuerAngebotPlusReiter);
			}
			return list;
		}

		/// <summary>
		/// The AngebotPlus group holds the person fields, then the product fields. The product
		/// fields are built on the live product with the live preset list VoreinstellungenEfiListe.
		/// </summary>
		private BT_ErfassungsfeldInfo GetGruppeAngebotPlus(bool _pruefen)
		{
			BT_Produkt lebenProdukt = base.LebenProdukt;
			BT_ErfassungsfeldInfo gruppeAngebotPlus = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(base.Daten), false, base.KundeAlsPerson);
			gruppeAngebotPlus.Add(GetPersonenEfis(_pruefen));
			gruppeAngebotPlus.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
			return gruppeAngebotPlus;
		}

		/// <summary>
		/// Wraps the insured-person group in the person-data expander. Debug buttons for the
		/// settings are appended inside the same expander when available.
		/// </summary>
		public BT_ErfassungsfeldInfo GetPersonenEfis(bool _pruefen)
		{
			// The discarded read only evaluates the LebenElementarProduktHV getter; its value is
			// not used.
			_ = base.LebenElementarProduktHV;
			BT_ErfassungsfeldInfo personendaten = BT_LebenEfiFactory.PersonendatenExpander;
			personendaten.Add(GetGruppeVersichertePerson(_pruefen));
			BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerEinstellungenAngebotPlus();
			if (debugButtons != null)
			{
				personendaten.Add(debugButtons);
			}
			return personendaten;
		}

		/// <summary>
		/// Customer group without an expander. The birth date field gets the shared Uid
		/// "geburtsdatumVp1". The occupation field is added only when all three hold: a main
		/// insurance exists, the customer is its insured person, and the call is not from a serial
		/// offer.
		/// </summary>
		protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
		{
			BT_ErfassungsfeldInfo gruppeKundeEFI = BT_LebenEfiFactory.GruppeKundeEFI;
			gruppeKundeEFI.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
			gruppeKundeEFI.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
			BT_Person kundeAlsPerson = base.KundeAlsPerson;
			BT_Elementarprodukt lebenElementarProduktHV = base.LebenElementarProduktHV;
			GeburtsdatumEfiHinzufuegen(gruppeKundeEFI, kundeAlsPerson);
			BT_ErfassungsfeldInfo geburtsdatumEfi = gruppeKundeEFI.KindInfos.Find((BT_ErfassungsfeldInfo efi) => efi.Schluessel == "GebDat");
			if (geburtsdatumEfi != null)
			{
				geburtsdatumEfi.Uid = "geburtsdatumVp1";
			}
			if (lebenElementarProduktHV != null && lebenElementarProduktHV.IstVersichertePerson(kundeAlsPerson) && !base.AufrufAusSerienangebot)
			{
				BerufsstandEfiHinzufuegen(gruppeKundeEFI, kundeAlsPerson);
			}
			return gruppeKundeEFI;
		}

		/// <summary>
		/// Insured-person group without an expander. Its birth date field gets the shared Uid and
		/// the data pair "RechneMich". Occupation and activity fields are skipped for serial
		/// offers. The guardianship field is added in every case.
		/// </summary>
		protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
		{
			BT_Person vp = base.VersichertePerson;
			BT_ErfassungsfeldInfo gruppeVersichertePersonEFI = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(vp);
			gruppeVersichertePersonEFI.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
			gruppeVersichertePersonEFI.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
			BT_ErfassungsfeldInfo<DateTime?> geburtsdatumEfi = GeburtsdatumEfiHinzufuegen(gruppeVersichertePersonEFI, vp);
			if (geburtsdatumEfi != null)
			{
				geburtsdatumEfi.Uid = "geburtsdatumVp1";
				geburtsdatumEfi.AddDatenPaar("RechneMich", "RechneMich");
			}
			if (!base.AufrufAusSerienangebot)
			{
				BerufsstandEfiHinzufuegen(gruppeVersichertePersonEFI, vp);
				AusgebuebteTaetigkeitEfiHinzufuegen(gruppeVersichertePersonEFI, vp, base.VerkaufsProdukt, base.AktuellerBenutzer, null, false, _pruefen);
			}
			BetreuungEfiHinzufuegen(gruppeVersichertePersonEFI, vp);
			return gruppeVersichertePersonEFI;
		}

		/// <summary>
		/// Adds a mandatory yes/no field for legal guardianship, with default false, that reads and
		/// writes the person through the person delegates.
		/// </summary>
		private void BetreuungEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _vp)
		{
			BT_ErfassungsfeldInfo<bool?> betreuungEfi = new BT_ErfassungsfeldInfo<bool?>
			{
				Schluessel = "BetreuungVP",
				AnzeigeText = "Liegt eine Betreuung vor?",
				PflichtFeld = true,
				UpdateNoetig = true,
				StandardWert = false,
				Uid = "BetreuungVP"
			};
			betreuungEfi.AddTo(_gruppe, _vp, getWertPersonObj, setWertPersonObj);
			// The check reads the value already stored on the person, not the value entered in the
			// current round. If GesetzlichBetreut is true, the field carries an error message.
			// Null or false adds nothing.
			if (_vp.GesetzlichBetreut.HasValue && _vp.GesetzlichBetreut.Value)
			{
				betreuungEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BesonderheitBetreuung76, "Betreute VP werden nicht versichert."));
			}
		}

		/// <summary>
		/// Builds the coverage group for two callers: the live AngebotPlus tab, and the settings
		/// calculator with a null preset list. The steps run in this order: membership and start
		/// date, both only when IstProduktBl; entry age; variant reset; payment mode; model choice;
		/// for Individuell, the free amount; both add-ons; for Individuell, the total-sum field;
		/// variant refill. The Individuell-only fields depend on the model field's current Wert, so
		/// changing the model changes which fields appear on the next build.
		/// </summary>
		protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe, bool _pruefen)
		{
			BT_ErfassungsfeldInfo gruppeVersicherungsschutz = new BT_ErfassungsfeldInfo("GruppeVersicherungsschutz", "Versicherungsschutz");
			gruppeVersicherungsschutz.Uid = "versicherungsschutzExpander";
			if (IstProduktBl)
			{
				MitgliedschaftImKuratoriumEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt);
			}
			if (IstProduktBl)
			{
				BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginnEFI = GetVersicherungsbeginnEFI(base.LebenProdukt);
				if (versicherungsbeginnEFI != null)
				{
					versicherungsbeginnEFI.AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
					versicherungsbeginnEFI.AddDatenPaar("RechneMich", "RechneMich");
				}
			}
			EintrittsalterVPEfiHinzufuegen(gruppeVersicherungsschutz, _lebenProdukt);
			BT_BestattungBasis.VarianteZuruecksetzen(_lebenProdukt);
			ZahlweiseEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt, null);
			BT_ErfassungsfeldInfo<string> bestattungsgeldModelleEfi = GetBestattungsgeldModelleEfi(_lebenProdukt);
			if (bestattungsgeldModelleEfi != null)
			{
				bestattungsgeldModelleEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}
			// BestattungModellIndividuell reads the model field's Wert as it stands after it was
			// bound to the product. When that field is null the method returns false, so the
			// free-amount field is not added.
			if (BestattungModellIndividuell(bestattungsgeldModelleEfi))
			{
				BT_ErfassungsfeldInfo<int?> bestattungsgeldInEurEfi = GetBestattungsgeldInEurEfi(_lebenProdukt);
				if (bestattungsgeldInEurEfi != null)
				{
					bestattungsgeldInEurEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
				}
			}
			// In this group both add-on fields are added for every model; neither depends on the
			// Individuell choice.
			GetZusatzleistungGebuehrenEfi(_lebenProdukt).AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			GetZusatzleistungGrabpflegeEfi(_lebenProdukt).AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			// The total-sum field appears only for the Individuell model, where the user sets the
			// amounts freely. The fixed models carry their sum in the model itself.
			if (BestattungModellIndividuell(bestattungsgeldModelleEfi))
			{
				BT_ErfassungsfeldInfo<int?> gesamteVersicherungssummeEfi = GetGesamteVersicherungssummeEfi(_lebenProdukt);
				if (gesamteVersicherungssummeEfi != null)
				{
					gesamteVersicherungssummeEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
				}
			}
			BT_BestattungBasis.VarianteBestuecken(_lebenProdukt);
			return gruppeVersicherungsschutz;
		}

		/// <summary>
		/// Total-sum field for the Individuell model, with a default of 10000 EUR. Its bounds and
		/// error texts come from BT_Vorgabewert for the current product and module. As a side
		/// effect it fills GrenzeGesamtSumme when no cap is cached yet. It returns null when there
		/// is no main insurance.
		/// </summary>
		private BT_ErfassungsfeldInfo<int?> GetGesamteVersicherungssummeEfi(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ErfassungsfeldInfo<int?> gesamtsummeEfi = new BT_ErfassungsfeldInfo<int?>
			{
				AnzeigeText = "Gesamte Versicherungssumme",
				Schluessel = "BestattungVersicherungssummeEUR",
				StandardWert = 10000,
				PflichtFeld = true,
				UpdateNoetig = true,
				Uid = "BestattungVersicherungssummeEUR",
				Kennzeichen = BT_Kennzeichen.Number,
				Einheit = "EUR"
			};
			BT_Vorgabewert vorgabewert = new BT_Vorgabewert(_lebenProdukt, base.TarifBegrenzungen, base.AktuellerBenutzer, base.PartnerListe, GetModul(base.TAA));
			if (!GrenzeGesamtSumme.HasValue)
			{
				GrenzeGesamtSumme = vorgabewert.MaxWert;
			}
			// The explicit cast from decimal? to int? truncates toward zero (12000.75 becomes
			// 12000), and null stays null. The same bound values are formatted into the resource
			// error texts below.
			gesamtsummeEfi.Max = (int?)vorgabewert.MaxWert;
			gesamtsummeEfi.Min = (int?)vorgabewert.MinWert;
			gesamtsummeEfi.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerBestattungsvorsorgeModellHöchstsumme, gesamtsummeEfi.Max);
			gesamtsummeEfi.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerBestattungsvorsorgeModellMindestsumme, gesamtsummeEfi.Min);
			return gesamtsummeEfi;
		}

		/// <summary>
		/// Returns true only when the field exists and its Wert equals the Individuell key. A null
		/// field or any other model gives false.
		/// </summary>
		private bool BestattungModellIndividuell(BT_ErfassungsfeldInfo<string> efiBestattungsgeldModelle)
		{
			if (efiBestattungsgeldModelle != null)
			{
				return efiBestattungsgeldModelle.Wert == BT_BestattungsgeldModellInfo.Individuell.Schluessel;
			}
			return false;
		}

		/// <summary>
		/// Adds the membership yes/no field from the factory, bound through the same product
		/// delegates, but only when the factory returns a field.
		/// </summary>
		private void MitgliedschaftImKuratoriumEfiHinzufuegen(BT_ErfassungsfeldInfo expanderVersicherungsschutz, ref BT_Produkt _lebenProdukt)
		{
			BT_ErfassungsfeldInfo<bool?> mitgliedschaftImKuratoriumEfi = BT_LebenEfiFactory.MitgliedschaftImKuratoriumEfi;
			if (mitgliedschaftImKuratoriumEfi != null)
			{
				mitgliedschaftImKuratoriumEfi.AddToMitRefLebenProdukt(expanderVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}
		}

		/// <summary>
		/// Renders the output screen from KompassProdukt when IstBUkompass is set, otherwise from
		/// LebenProdukt. The expanders come in this order: burial summary, product details,
		/// membership, then one variant expander, then agent info.
		/// </summary>
		public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			BT_Produkt produkt = (base.IstBUkompass ? base.KompassProdukt : base.LebenProdukt);
			BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = produkt.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
			BT_ExpanderObjekt expanderBestattung = ExpanderBestattung(produkt);
			list.Add(expanderBestattung);
			BT_ExpanderObjekt expanderProduktDetails = ExpanderProduktDetails(produkt);
			list.Add(expanderProduktDetails);
			list.Add(ExpanderMitgliedschaft(produkt));
			// At most one variant expander is added, chosen by the stored
			// BestattungVorsorgeVariante. A missing BestattungVorsorge entry, a null variant or a
			// value matching none of the five branches adds none.
			if (versicherungssummeOderLeistung != null)
			{
				BT_ST_BestattungVorsorgeVariante? variante = versicherungssummeOderLeistung.BestattungVorsorgeVariante;
				if (variante == BT_ST_BestattungVorsorgeVariante.Plus)
				{
					list.Add(ExpanderPlus(produkt));
				}
				else if (variante == BT_ST_BestattungVorsorgeVariante.Standard)
				{
					list.Add(ExpanderStandard(produkt));
				}
				else if (variante == BT_ST_BestattungVorsorgeVariante.Classic)
				{
					list.Add(ExpanderClassic(produkt));
				}
				else if (variante == BT_ST_BestattungVorsorgeVariante.Tradition)
				{
					list.Add(ExpanderTradition(produkt));
				}
				else if (variante == BT_ST_BestattungVorsorgeVariante.Individuell)
				{
					list.Add(ExpanderIndividuell(produkt));
				}
			}
			ExpanderVermittlerInfo(TAA, list);
			return list;
		}

		/// <summary>
		/// The heading of the Classic expander carries a fixed amount written into the text, not
		/// read from the product. It returns null for a null product.
		/// </summary>
		private BT_ExpanderObjekt ExpanderClassic(BT_Produkt lebenProdukt)
		{
			if (lebenProdukt == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge Classic in Höhe von 3.500 EUR"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeClassicBildschirmausgabe(lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Unlike the fixed-variant headings, the Individuell heading reads the stored
		/// BestattungVorsorge amount and converts it with zero decimals. It returns null when the
		/// product or the main insurance is missing.
		/// </summary>
		private BT_ExpanderObjekt ExpanderIndividuell(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (hauptVersicherung == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge Individuell in Höhe von " + BT_AllgemeineFunktionen.KonvertToString(hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge), 0) + " EUR"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeIndividuellBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// The Standard expander also returns null when the main insurance is missing. Classic,
		/// Tradition and Plus check only the product itself.
		/// </summary>
		private BT_ExpanderObjekt ExpanderStandard(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			if (_lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge Standard in Höhe von 2.500 EUR"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeStandardBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Tradition heading with its amount fixed in the text. The body comes from
		/// ErzeugeTraditionBildschirmausgabe.
		/// </summary>
		private BT_ExpanderObjekt ExpanderTradition(BT_Produkt lebenProdukt)
		{
			if (lebenProdukt == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge Tradition in Höhe von 4.500 EUR"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeTraditionBildschirmausgabe(lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Plus heading with its amount fixed in the text. The body comes from
		/// ErzeugePlusBildschirmausgabe.
		/// </summary>
		private BT_ExpanderObjekt ExpanderPlus(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge Plus in Höhe von 6.500 EUR"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugePlusBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Membership expander. Its body ends with the line that introduces the model, and
		/// ErzeugeBildschirmausgabe adds the variant expander right after it.
		/// </summary>
		private BT_ExpanderObjekt ExpanderMitgliedschaft(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			if (_lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Mitgliedschaft / Assistance-Leistungen / Bestattungsvorsorge-Modelle"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeMitgliedschaftBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Product-details expander. It returns null when the product or its main insurance is
		/// missing.
		/// </summary>
		private BT_ExpanderObjekt ExpanderProduktDetails(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			if (_lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Produktdetails"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeProduktDetailBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Burial summary expander, the first one on the output screen. It returns null in the same
		/// cases as the other guarded expanders.
		/// </summary>
		private BT_ExpanderObjekt ExpanderBestattung(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}
			if (_lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ExpanderObjekt expander = new BT_ExpanderObjekt
			{
				AnzeigeText = "Bestattungsvorsorge"
			};
			expander.KindAusgabeObjekte.AddRange(ErzeugeBestattungDetailBildschirmausgabe(_lebenProdukt));
			return expander;
		}

		/// <summary>
		/// Individuell body: one fixed heading, a blank line, then the add-on block. There is no
		/// fixed benefit list and no closing disclaimer.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeIndividuellBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Leistungen können Sie nach Ihren Vorstellungen gemeinsam mit dem Bestattungsinstitut gestalten und festlegen."));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			ZusatzLeistungenHinzufuegen(list, _lebenProdukt);
			return list;
		}

		/// <summary>
		/// Classic body. Fixed benefit lines, a blank line, the add-on block (which may add
		/// nothing), another blank line, and a bold disclaimer that costs differ by region.
		/// Standard, Tradition and Plus follow the same layout.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeClassicBildschirmausgabe(BT_Produkt lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das EVRIDEX Bestattungsvorsorge-Modell Classic dient zur Absicherung einer klassischen Bestattung."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Beratung und Organisation einer klassischen Erd-, Feuer- oder Seebestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e. V."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Massiver Sarg mit passender Innenausstattung, wertige Schmuckurne"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Bekleidung und hygienische Versorgung des Verstorbenen"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- 2 Überführungen im Stadtkreis und zum Krematorium"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Erledigen der Formalitäten"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Abschiednahme im Kreis der Familie mit Trauerfeier, Trauerkarten und Blumendekoration des Sargs"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Kosten für Friedhof, Krematorium und Seebestattungsreederei bis max. 400 EUR. Höhere Gebühren kann der Vorsorgende über das Gebührenpaket absichern."));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			ZusatzLeistungenHinzufuegen(list, lebenProdukt);
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			list.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Die tatsächlichen Kosten einer Bestattung unterscheiden sich regional. Daher sind die beschriebenen Leistungen des Bestattungsvorsorge-Modells beispielhaft zu sehen."));
			return list;
		}

		/// <summary>
		/// Tradition body, with the same layout as Classic but different fixed benefit lines.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeTraditionBildschirmausgabe(BT_Produkt lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das EVRIDEX Bestattungsvorsorge-Modell Tradition dient zur Absicherung einer traditionellen Bestattung."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Beratung und Organisation einer traditionellen Bestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e. V."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Massiver, hochwertiger Sarg mit passender Innenausstattung, hochwertige Urne"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Bekleidung und hygienische Versorgung des Verstorbenen"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- 2 Überführungen im Stadtkreis und zum Krematorium"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Erledigen der Formalitäten"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Abschiednahme im Kreis der Familie mit Trauerfeier; Kerzen, Orgelspiel, Trauerkarten und Blumenschmuck des Sargs"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Kosten für Friedhof, Krematorium und Seebestattungsreederei bis max. 400 EUR. Höhere Gebühren kann der Vorsorgende über das Gebührenpaket absichern."));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			ZusatzLeistungenHinzufuegen(list, lebenProdukt);
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			list.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Die tatsächlichen Kosten einer Bestattung unterscheiden sich regional. Daher sind die beschriebenen Leistungen des Bestattungsvorsorge-Modells beispielhaft zu sehen."));
			return list;
		}

		/// <summary>
		/// Plus body, with the same layout as Classic and its own fixed benefit lines.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugePlusBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			// The result of this call is not used.
			_lebenProdukt.GetHauptVersicherung();
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das EVRIDEX Bestattungsvorsorge-Modell Plus dient zur Absicherung einer exklusiven Bestattung."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Beratung und Organisation einer exklusiven Bestattung mit Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e. V."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Edler Sarg oder Truhe mit entsprechender Innenausstattung, exquisite Schmuckurne"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Bekleidung und hygienische Versorgung des Verstorbenen"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- 2 Überführungen im Stadtkreis"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Erledigen der Formalitäten"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Aufbahren zur Abschiednahme im Kreis der Familie und Betreuung auf dem Friedhof zur gehobenen Trauerfeier mit Kerzen und Orgelspiel"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Blumendekoration der Kapelle, großer Blumenschmuck des Sargs mit passendem Kranz, Trauerkarten, Anzeige in der Tageszeitung, Danksagungen"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Kosten für Friedhof, Krematorium und Seebestattungsreederei bis max. 400 EUR. Höhere Gebühren kann der Vorsorgende über das Gebührenpaket absichern."));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			ZusatzLeistungenHinzufuegen(list, _lebenProdukt);
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			list.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Die tatsächlichen Kosten einer Bestattung unterscheiden sich regional. Daher sind die beschriebenen Leistungen des Bestattungsvorsorge-Modells beispielhaft zu sehen."));
			return list;
		}

		/// <summary>
		/// Standard body, with the same layout as Classic and its own fixed benefit lines.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeStandardBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das EVRIDEX Bestattungsvorsorge-Modell Standard dient zur Absicherung einer schlichten Bestattung."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Beratung und Organisation einer schlichten Erd-, Feuer- oder Seebestattung ohne Trauerfeier durch ein Partnerinstitut des Kuratoriums Deutsche Bestattungskultur e. V."));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Einfacher Sarg mit Innenausstattung, Urne"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Bekleidung und hygienische Versorgung des Verstorbenen"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Überführung im Stadtkreis und zum Krematorium"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Erledigung der Formalitäten"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Abschiednahme im Kreis der Familie ohne Trauerfeier"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Kosten für Friedhof, Krematorium und Seebestattungsreederei bis max. 400 EUR. Höhere Gebühren kann der Vorsorgende über das Gebührenpaket absichern."));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			ZusatzLeistungenHinzufuegen(list, _lebenProdukt);
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			list.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Die tatsächlichen Kosten einer Bestattung unterscheiden sich regional. Daher sind die beschriebenen Leistungen des Bestattungsvorsorge-Modells beispielhaft zu sehen."));
			return list;
		}

		/// <summary>
		/// Membership text. The two membership paragraphs appear only when the tariff label from
		/// TarifBezeichnungFuerBildschirmausgabe is exactly "N2923" or "N2923E". Every other label
		/// gets only the insurer sentence and the closing lead-in line.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeMitgliedschaftBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			string tarifBezeichnung = TarifBezeichnungFuerBildschirmausgabe(_lebenProdukt, base.PartnerListe);
			// The result of this call is not used.
			hauptVersicherung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
			if (tarifBezeichnung == "N2923" || tarifBezeichnung == "N2923E")
			{
				list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Sie haben sich für die Mitgliedschaft im Kuratorium Deutsche Bestattungskultur e. V. entschieden. Damit sind zurzeit zahlreiche werthaltige Assistance-Leistungen verbunden."));
				list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die EVRIDEX Lebensversicherung AG sichert die Bestattungskosten durch den gewählten Versicherungstarif ab."));
			if (tarifBezeichnung == "N2923" || tarifBezeichnung == "N2923E")
			{
				list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Durch die Mitgliedschaft im Kuratorium Deutsche Bestattungskultur e. V. profitieren Sie von vielen weiteren Leistungen wie z. B. weltweite Auslandsrückholungsgarantie."));
				list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			}
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Sie haben sich für folgendes Bestattungsvorsorge-Modell entschieden:"));
			return list;
		}

		/// <summary>
		/// Product-detail rows, in order: tariff label (short form), start date, birth date, entry
		/// age, total sum, an optional payment-duration line, premium for the chosen payment mode,
		/// and the surplus use.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeProduktDetailBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			BausteinTarifbezeichnung(list, _lebenProdukt);
			// A null start date formats to an empty string, because string.Format renders a null
			// argument as empty.
			list.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versicherungsbeginn", string.Format("{0:dd.MM.yyyy}", hauptVersicherung.Beginn_DateTime), false, false));
			list.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Geburtsdatum der VP", base.VersichertePerson.Geburtsdatum_Datum, false, false));
			list.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Eintrittsalter der VP", "Alter " + hauptVersicherung.GetEintrittsalterVP(base.PartnerListe), false, false));
			list.Add(BT_BildschirmausgabeFabrik.Tabelle1("Versicherungssumme", hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme)));
			// The payment-duration line uses dauer.LaufzeitJahre as the age. It is shown only when
			// that value exists and the payment mode is not Einmalig_6. A null dauer or a null
			// LaufzeitJahre skips the line.
			BT_Dauer dauer = base.VersichertePerson.GetAlterPersonBeiBeitragzahlungsende(hauptVersicherung);
			int? alterBeiBeitragszahlungsende = null;
			hauptVersicherung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
			if (dauer != null && dauer.LaufzeitJahre.HasValue)
			{
				alterBeiBeitragszahlungsende = dauer.LaufzeitJahre;
			}
			if (alterBeiBeitragszahlungsende.HasValue)
			{
				if (hauptVersicherung.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
				{
					list.Add(BT_BildschirmausgabeFabrik.Ueberschrift($"Beitragszahlungsdauer bis Alter {alterBeiBeitragszahlungsende}"));
				}
			}
			// The label is "Beitrag" followed by the text for the chosen payment mode. The amount
			// shown next to it is the gross premium for that mode.
			string beitragText = $"Beitrag {BT_EnumToString.Zahlweise(hauptVersicherung.GewuenschteZahlungsweise)}";
			list.Add(BT_BildschirmausgabeFabrik.Tabelle1(beitragText, BeitragBruttoGemaessZahlweise(_lebenProdukt)));
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			list.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Überschussverwendung"));
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("verzinsliche Ansammlung"));
			return list;
		}

		/// <summary>
		/// Summary rows: the model, the fees row and the grave-care row. The membership lines
		/// follow only for the labels "N2923" and "N2923E". After that come a blank line, the
		/// tariff heading in its long form, and a fixed line for the product kind.
		/// </summary>
		private IEnumerable<BT_AusgabeObjekt> ErzeugeBestattungDetailBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>();
			// The result of this call is not used.
			_lebenProdukt.GetHauptVersicherung();
			string tarifBezeichnung = TarifBezeichnungFuerBildschirmausgabe(_lebenProdukt, base.PartnerListe);
			BausteineBestattungsmodell(list, _lebenProdukt);
			BausteineZusatzleistungGebuehren(list, _lebenProdukt);
			BausteineZusatzleistungGrabpflege(list, _lebenProdukt);
			if (tarifBezeichnung == "N2923" || tarifBezeichnung == "N2923E")
			{
				list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
				list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Mitgliedschaft im Kuratorium Deutsche Bestattungskultur e. V."));
				list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("verbunden mit zahlreichen werthaltigen Assistance-Leistungen"));
			}
			list.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			BausteinTarifbezeichnung(list, _lebenProdukt, false);
			list.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kapitalversicherung auf den Todesfall - Lebenslange Todesfallabsicherung"));
			return list;
		}

		/// <summary>
		/// Heading with the tariff label including its level. The short form shows only the label.
		/// The long form prefixes "Bestattungsvorsorge-Versicherung nach Tarif", so a label "X 1"
		/// becomes "Bestattungsvorsorge-Versicherung nach Tarif X 1". _istEingerueckt sets
		/// GleicheHoeheWieExpander on the heading.
		/// </summary>
		public void BausteinTarifbezeichnung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, bool kurzfassung = true, string _praefix = null, bool _istEingerueckt = true)
		{
			string tarifBezeichnungFuerBildschirmausgabeMitStufe = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(_produkt, _praefix);
			string vorText = "Bestattungsvorsorge-Versicherung nach Tarif";
			string ueberschrift = (kurzfassung ? tarifBezeichnungFuerBildschirmausgabeMitStufe : $"{vorText} {tarifBezeichnungFuerBildschirmausgabeMitStufe}");
			BT_AusgabeObjekt ausgabeObjekt = BT_BildschirmausgabeFabrik.Ueberschrift(ueberschrift);
			ausgabeObjekt.GleicheHoeheWieExpander = _istEingerueckt;
			_ausgabeListe.Add(ausgabeObjekt);
		}

		/// <summary>
		/// Fees row. It reads the stored amount under its key. Null or 0 shows "Ohne", and any
		/// other value shows the amount with zero decimals. The row is skipped when the product or
		/// its main insurance is missing.
		/// </summary>
		private void BausteineZusatzleistungGebuehren(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return;
			}
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (hauptVersicherung == null)
			{
				return;
			}
			int? gebuehren = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGebuehrenInEUR");
			if (!gebuehren.HasValue || gebuehren == 0)
			{
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zusatzleistung für Gebühren:", "Ohne", false, false));
			}
			else
			{
				// The implicit conversion from int? to decimal? selects the numeric overload of
				// Tabelle1Normal.
				decimal? betrag = gebuehren;
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zusatzleistung für Gebühren:", betrag, 0));
			}
		}

		/// <summary>
		/// Grave-care row with the same rules as the fees row: null or 0 shows "Ohne", anything
		/// else shows the amount.
		/// </summary>
		private void BausteineZusatzleistungGrabpflege(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return;
			}
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (hauptVersicherung == null)
			{
				return;
			}
			int? grabpflege = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGrabpflegeInEUR");
			if (!grabpflege.HasValue || grabpflege == 0)
			{
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zusatzleistung für Grabpflege:", "Ohne", false, false));
			}
			else
			{
				decimal? betrag = grabpflege;
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zusatzleistung für Grabpflege:", betrag, 0));
			}
		}

		/// <summary>
		/// Model row. Each fixed variant maps to its name and its amount as text. Individuell
		/// appends the stored amount with zero decimals. A missing entry or a null variant leaves
		/// the text empty, and the row is still added with an empty value.
		/// </summary>
		private void BausteineBestattungsmodell(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return;
			}
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (hauptVersicherung == null)
			{
				return;
			}
			BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = hauptVersicherung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
			string vorText = "";
			if (versicherungssummeOderLeistung != null)
			{
				BT_ST_BestattungVorsorgeVariante? bestattungVorsorgeVariante = versicherungssummeOderLeistung.BestattungVorsorgeVariante;
				if (bestattungVorsorgeVariante.HasValue)
				{
					switch (bestattungVorsorgeVariante.Value)
					{
					case BT_ST_BestattungVorsorgeVariante.Standard:
						vorText = "Standard 2.500";
						break;
					case BT_ST_BestattungVorsorgeVariante.Classic:
						vorText = "Classic 3.500";
						break;
					case BT_ST_BestattungVorsorgeVariante.Tradition:
						vorText = "Tradition 4.500";
						break;
					case BT_ST_BestattungVorsorgeVariante.Plus:
						vorText = "Plus 6.500";
						break;
					case BT_ST_BestattungVorsorgeVariante.Individuell:
						vorText = "Individuell " + BT_AllgemeineFunktionen.KonvertToString(versicherungssummeOderLeistung.Wert, 0);
						break;
					}
				}
			}
			_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Bestattungsvorsorge-Modell:", vorText, true, false));
		}

		/// <summary>
		/// This calculator adds no entries to the product-details output; the override returns an
		/// empty list.
		/// </summary>
		public override List<BT_AusgabeObjekt> ErzeugeProduktdetailsBildschirmausgabe(BT_Produkt _lebenProdukt)
		{
			return new List<BT_AusgabeObjekt>();
		}

		/// <summary>
		/// An empty override, so this calculator adds nothing to the tariff palette.
		/// </summary>
		public override void TarifpaletteHinzufuegen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _listeAusgabeObjekte)
		{
		}

		/// <summary>
		/// Add-on block. It returns without adding anything when both amounts are null or 0.
		/// Otherwise it adds a heading and then one bold row for each non-zero amount. Example:
		/// fees 800 and grave care null give the heading and the fees row only.
		/// </summary>
		private void ZusatzLeistungenHinzufuegen(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt)
		{
			BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();
			int? gebuehren = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGebuehrenInEUR");
			int? grabpflege = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGrabpflegeInEUR");
			if ((!gebuehren.HasValue || gebuehren == 0) && (!grabpflege.HasValue || grabpflege == 0))
			{
				return;
			}
			ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Außerdem haben Sie folgendes Zusatzpaket gewählt:"));
			if (gebuehren.HasValue && gebuehren != 0)
			{
				decimal? betragGebuehren = gebuehren;
				ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Zusatzleistung für Gebühren:", betragGebuehren));
			}
			if (grabpflege.HasValue && grabpflege != 0)
			{
				decimal? betragGrabpflege = grabpflege;
				ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Zusatzleistung für Grabpflege:", betragGrabpflege));
			}
		}

		/// <summary>
		/// The main elementary product cast with as. It is null when that product is not a
		/// BT_KapitalbildendeVersicherung.
		/// </summary>
		private BT_KapitalbildendeVersicherung Bestattungsvorsorge => base.LebenElementarProduktHV as BT_KapitalbildendeVersicherung;

		/// <summary>
		/// Resolves the chosen undertaker. The first burial application entry whose Wunschbestatter
		/// has a PartnerID supplies the ID, and the partner with that ID is taken from
		/// PartnerListe. The result is null when no entry qualifies, when no partner matches, or
		/// when the match is not a BT_JuristischePerson.
		/// </summary>
		protected BT_JuristischePerson Wunschbestatter
		{
			get
			{
				BT_AntragBestattung antragWunschbestatter = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung>().FirstOrDefault((BT_AntragBestattung x) => x.Wunschbestatter != null && x.Wunschbestatter.PartnerID != null);
				if (antragWunschbestatter == null)
				{
					return null;
				}
				return base.PartnerListe.FirstOrDefault((BT_Partner x) => x.PartnerID == antragWunschbestatter.Wunschbestatter.PartnerID) as BT_JuristischePerson;
			}
		}

		/// <summary>
		/// When the preset model is Individuell, this adds a warning and switches the TAA to
		/// Experte mode. Any messages are merged into one before the list is returned.
		/// GetAllgemeinErfassungsfelder calls it, so building the settings tab can change the
		/// calculation mode.
		/// </summary>
		protected List<IBT_Meldung> AngebotPlusNotwendig()
		{
			List<IBT_Meldung> list = new List<IBT_Meldung>();
			if (GetWertVoreinstellung<string>("BestattungsgeldModelle") == BT_BestattungsgeldModellInfo.Individuell.Schluessel)
			{
				list.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BesonderheitBetreuung76, "Aufgrund des gewählten Bestattungsvorsorge-Modells ist nur der Einstieg mit AngebotPlus möglich."));
			}
			if (list.Count > 0)
			{
				SetzeBerechnungsmodusAufExperte(TAA);
			}
			BT_LebenOF.MehrereMeldungenZuEinerMeldungUmwandeln(list);
			return list;
		}

		/// <summary>
		/// Settings calculator, created on first read by the factory with IstProduktBl false and
		/// the current user copied over. It has its own LebenProdukt, so preset edits stay apart
		/// from the live product.
		/// </summary>
		public BT_BestattungsvorsorgeRechner RechnerFuerVoreinstellungen
		{
			get
			{
				if (m_rechnerFuerVoreinstellungen == null)
				{
					// The assignment goes through the property setter, not the field, so the new
					// instance also gets IstVoreinstellungBl = true.
					RechnerFuerVoreinstellungen = BT_LebenFactory.CreateBestattungsvorsorge();
					RechnerFuerVoreinstellungen.IstProduktBl = false;
					RechnerFuerVoreinstellungen.AktuellerBenutzer = base.AktuellerBenutzer;
				}
				return m_rechnerFuerVoreinstellungen;
			}
			set
			{
				// The value must not be null, because the setter writes IstVoreinstellungBl on it
				// straight away.
				m_rechnerFuerVoreinstellungen = value;
				m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
			}
		}

		/// <summary>
		/// The base constructor must leave a BT_KapitalbildendeVersicherung as the main elementary
		/// product; otherwise Bestattungsvorsorge is null and the assignments below throw. The
		/// constructor sets the module name for the TAA and the logger. It then marks the product
		/// as main insurance in the burial product group, with six fixed attributes, accumulation
		/// as surplus use and the capital sum preset.
		/// </summary>
		public BT_BestattungsvorsorgeRechner(BT_TAA _taa)
			: base(_taa)
		{
			_taa.Modulname = Modul.LV_Bestattungsvorsorge.ToString();
			Log4BT.Applikation = _taa.Modulname;
			BT_Elementarprodukt bestattungsvorsorge = Bestattungsvorsorge;
			// Sets the group company on the live product from an enum value turned into text.
			base.LebenProdukt.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.Evrador.ToString());
			bestattungsvorsorge.IstHauptversicherung = true;
			bestattungsvorsorge.Produktgruppe = BT_ST_Produktgruppe.Bestattung0;
			bestattungsvorsorge.Produktattribut.AddRange(new BT_ST_Produktattribut[6]
			{
				BT_ST_Produktattribut.Einmalbeitrag,
				BT_ST_Produktattribut.ArbeitunfähigkeitNichtEinschliessbar15,
				BT_ST_Produktattribut.BeitragsfreistellungNichtZulaessig33,
				BT_ST_Produktattribut.Beratungspflicht35,
				BT_ST_Produktattribut.RisikolebensversicherungUnzulaessig49,
				BT_ST_Produktattribut.UnfallzusatzversicherungNichtEinschliessbar50
			});
			bestattungsvorsorge.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
			BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.VersicherungssummeKapital, base.LebenProdukt);
		}

		/// <summary>
		/// Returns four or five steps. "Einstellungen" is included only for users without
		/// FA_SonderbehandlungenFamilienschutz. Next comes either "AngebotPlus" or "Angebot", then
		/// Ausgabe, Antrag and Abschluss. Both offer variants use EfiName "AngebotAngebotPlus", so
		/// SetWert handles them in one branch.
		/// </summary>
		public override List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			List<WorkFlowSchrittDaten> list = new List<WorkFlowSchrittDaten>();
			WorkFlowSchrittDaten schrittEinstellungen = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
				DisplayName = "Einstellungen",
				IstVoreinstellungsSeite = true,
				EfiName = "Allgemein"
			};
			if (!base.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				list.Add(schrittEinstellungen);
			}
			// Building the workflow also sets the advice-form flag to true when the form is
			// mandatory. It never sets the flag to false here.
			if (BT_Basis.IstBeratungsbogenVerpflichtend(base.AktuellerVermittler, base.AktuellerBenutzer))
			{
				SetBeratungsbogenJN(true);
			}
			if (base.TAA.IstAngebotPlus())
			{
				WorkFlowSchrittDaten schrittAngebotPlus = new WorkFlowSchrittDaten
				{
					WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
					DisplayName = "AngebotPlus",
					IstVoreinstellungsSeite = false,
					EfiName = "AngebotAngebotPlus"
				};
				list.Add(schrittAngebotPlus);
			}
			else
			{
				WorkFlowSchrittDaten schrittAngebot = new WorkFlowSchrittDaten
				{
					WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
					DisplayName = "Angebot",
					IstVoreinstellungsSeite = false,
					EfiName = "AngebotAngebotPlus"
				};
				list.Add(schrittAngebot);
			}
			WorkFlowSchrittDaten schrittAusgabe = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
				DisplayName = "Ausgabe",
				IstVoreinstellungsSeite = false,
				EfiName = "Ausgabe"
			};
			list.Add(schrittAusgabe);
			WorkFlowSchrittDaten schrittAntrag = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
				DisplayName = "Antrag",
				IstVoreinstellungsSeite = false,
				EfiName = "Antrag"
			};
			list.Add(schrittAntrag);
			WorkFlowSchrittDaten schrittAbschluss = new WorkFlowSchrittDaten
			{
				WorkFlowSchritt = BT_WorkFlowSchritt.Nichts,
				DisplayName = "Abschluss",
				IstVoreinstellungsSeite = false,
				EfiName = "Abschluss"
			};
			list.Add(schrittAbschluss);
			return list;
		}

		/// <summary>
		/// Dispatches a tab key to its field builder. Ausgabe, Antrag and Abschluss first call
		/// SetzeKuraAgenturnummer, so the agent numbers are adjusted before those fields are built.
		/// Unknown keys go to the base.
		/// </summary>
		public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
		{
			try
			{
				BT_ErfassungsfeldInfo tab = null;
				switch (_tabSchluessel)
				{
				case "Allgemein":
					tab = new BT_ErfassungsfeldInfo
					{
						Schluessel = _tabSchluessel,
						AnzeigeText = "Einstellungen",
						KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
					};
					break;
				case "Ausgabe":
					SetzeKuraAgenturnummer();
					tab = new BT_ErfassungsfeldInfo
					{
						Schluessel = _tabSchluessel,
						AnzeigeText = "Ausgabe",
						KindInfos = GetAusgabeErfassungsfelder(_pruefen)
					};
					break;
				case "Antrag":
					SetzeKuraAgenturnummer();
					tab = new BT_ErfassungsfeldInfo
					{
						Schluessel = _tabSchluessel,
						AnzeigeText = "Antrag",
						Kennzeichen = BT_Kennzeichen.PruefenBeiWeiter,
						KindInfos = GetAntragErfassungsfelder(_pruefen)
					};
					break;
				case "Abschluss":
					SetzeKuraAgenturnummer();
					tab = new BT_ErfassungsfeldInfo
					{
						Schluessel = _tabSchluessel,
						AnzeigeText = "Abschluss",
						KindInfos = GetAbschlussErfassungsfelder(_pruefen)
					};
					break;
				default:
					tab = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
					break;
				}
				// A null tab, such as an unknown key the base does not handle, throws
				// ArgumentException inside the try. The catch below then wraps it like every other
				// failure.
				if (tab == null)
				{
					throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
				}
				return tab;
			}
			catch (Exception ex)
			{
				// Each exception is logged in the data area and rethrown as ApplicationException
				// with the original as inner exception. Callers therefore see only
				// ApplicationException from this method.
				FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Daten, ex);
				throw new ApplicationException("Es ist ein unerwarteter Fehler in der Methode GetTabErfassungsfeld aufgetreten.", ex);
			}
		}

		/// <summary>
		/// Reads product fields by key. The model comes from the product. All five amount keys are
		/// read from the main insurance under their own key. Other keys go to the base.
		/// </summary>
		public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _efi, BT_Produkt _produkt)
		{
			string schluessel = _efi.Schluessel;
			switch (schluessel)
			{
			case "BestattungsgeldModelle":
				return BT_BestattungsgeldModellInfo.LeseBipro(_produkt);
			case "ZusatzgeldGebuehrenInEUR":
			case "ZusatzgeldGrabpflegeInEUR":
			case "ZusatzgeldGrabmalInEUR":
			case "BestattungVersicherungssummeEUR":
			case "BestattungsgeldInEUR":
				return BT_BestattungsgeldInEurInfo.LeseBipro(_produkt.GetHauptVersicherung(), _efi.Schluessel);
			// Three-state answer for the undertaker field. It is null when no burial application
			// entry exists, false when none has an undertaker with a PartnerID, and true
			// otherwise. SetWunschbestatter maps these three values back to clear, create and
			// remove.
			case "Wunschbestatter":
			{
				IEnumerable<BT_AntragBestattung> antraegeBestattung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung>();
				if (antraegeBestattung == null || antraegeBestattung.Count() == 0)
				{
					return null;
				}
				BT_AntragBestattung antragMitWunschbestatter = antraegeBestattung.FirstOrDefault((BT_AntragBestattung x) => x.Wunschbestatter != null && x.Wunschbestatter.PartnerID != null);
				if (antragMitWunschbestatter == null)
				{
					return false;
				}
				return true;
			}
			default:
				return base.GetWertVersicherungsschutz(_efi, _produkt);
			}
		}

		/// <summary>
		/// For a fixed model this returns the model's own Wert. For Individuell it returns the free
		/// amount stored under "BestattungsgeldInEUR" on _hv. _modellInfo must not be null.
		/// </summary>
		public static int? GetBestatterleistung(BT_BestattungsgeldModellInfo _modellInfo, BT_Elementarprodukt _hv)
		{
			if (!(_modellInfo.Schluessel == BT_BestattungsgeldModellInfo.Individuell.Schluessel))
			{
				return _modellInfo.Wert;
			}
			return BT_BestattungsgeldInEurInfo.LeseBipro(_hv, "BestattungsgeldInEUR");
		}

		/// <summary>
		/// Model selection field. Outside AngebotPlus and outside the settings calculator, the
		/// choice is limited to the compact list. On the settings calculator the default is the
		/// first entry of the full list. RechnenBeiWeiter is added only when IstProduktBl. The
		/// preset step runs last, so whatever default it sets replaces the ones set above.
		/// </summary>
		protected BT_ErfassungsfeldInfo<string> GetBestattungsgeldModelleEfi(BT_Produkt lebenProdukt)
		{
			BT_ErfassungsfeldInfo<string> result = BT_LebenEfiFactory.BestattungsvorsorgeModellEfi;
			if (!base.TAA.IstAngebotPlus() && !IstVoreinstellungBl)
			{
				result.AuswahlListe = BT_BestattungsgeldModellInfo.AuswahllisteAngebotKompakt().ToList();
			}
			if (IstVoreinstellungBl && BT_BestattungsgeldModellInfo.Auswahlliste() != null && BT_BestattungsgeldModellInfo.Auswahlliste().Any())
			{
				result.StandardWert = BT_BestattungsgeldModellInfo.Auswahlliste().FirstOrDefault().Schluessel;
			}
			if (IstProduktBl)
			{
				result.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
			}
			BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(result, VoreinstellungenEfiListe);
			return result;
		}

		/// <summary>
		/// Free-amount field for Individuell. It returns null when there is no main insurance. The
		/// preset is used as default only when it has a value, and the unit is set to EUR.
		/// </summary>
		protected BT_ErfassungsfeldInfo<int?> GetBestattungsgeldInEurEfi(BT_Produkt lebenProdukt)
		{
			BT_ErfassungsfeldInfo<int?> result = BT_LebenEfiFactory.BestattungsvorsorgeInEurEfi;
			if (lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			if (GetWertVoreinstellung<int?>(result.Schluessel).HasValue)
			{
				result.StandardWert = GetWertVoreinstellung<int?>(result.Schluessel);
			}
			result.Einheit = "EUR";
			return result;
		}

		/// <summary>
		/// Fees add-on field. It returns null without a main insurance, so no cap is loaded on that
		/// path. Otherwise it also fills GrenzeGesamtSumme if no cap is cached yet.
		/// </summary>
		protected BT_ErfassungsfeldInfo<int?> GetZusatzleistungGebuehrenEfi(BT_Produkt lebenProdukt)
		{
			if (lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ErfassungsfeldInfo<int?> result = BT_LebenEfiFactory.ZusatzleistungGebuehrenInEurEfi;
			// A missing preset gives a default of 0, which the output shows as "Ohne".
			result.StandardWert = GetWertVoreinstellung<int?>(result.Schluessel) ?? 0;
			if (!GrenzeGesamtSumme.HasValue)
			{
				BT_Vorgabewert vorgabewert = new BT_Vorgabewert(lebenProdukt, base.TarifBegrenzungen, base.AktuellerBenutzer, base.PartnerListe, GetModul(base.TAA));
				GrenzeGesamtSumme = vorgabewert.MaxWert;
			}
			return result;
		}

		/// <summary>
		/// Grave-care add-on field with the same default and cap handling as the fees field.
		/// </summary>
		protected BT_ErfassungsfeldInfo<int?> GetZusatzleistungGrabpflegeEfi(BT_Produkt lebenProdukt)
		{
			if (lebenProdukt.GetHauptVersicherung() == null)
			{
				return null;
			}
			BT_ErfassungsfeldInfo<int?> result = BT_LebenEfiFactory.ZusatzleistungGrabpflegeInEurEfi;
			result.StandardWert = GetWertVoreinstellung<int?>(result.Schluessel) ?? 0;
			if (!GrenzeGesamtSumme.HasValue)
			{
				BT_Vorgabewert vorgabewert = new BT_Vorgabewert(lebenProdukt, base.TarifBegrenzungen, base.AktuellerBenutzer, base.PartnerListe, GetModul(base.TAA));
				GrenzeGesamtSumme = vorgabewert.MaxWert;
			}
			return result;
		}

		/// <summary>
		/// Adjusts the current agent's numbers in place, and only when an agent exists. With the
		/// right L_Kura_Agenturnummern, three fixed numbers are written. Otherwise, if any
		/// partner's group contract number matches "5214769" after its dots are removed, only
		/// Inkasso is overwritten. Repeated calls write the same values again.
		/// </summary>
		public void SetzeKuraAgenturnummer()
		{
			if (base.AktuellerVermittler != null && IstRechtVorhanden(BT_Rechtezugriff.L_Kura_Agenturnummern))
			{
				base.AktuellerVermittler.VermittlernummerVU = "615023077";
				base.AktuellerVermittler.Niederlassungsdaten.Inkasso = "610010174";
				base.AktuellerVermittler.Niederlassungsdaten.Betreuung = "615023077";
			}
			else if (base.AktuellerVermittler != null && Antrag.Partner.Any((BT_Partner p) => p.Gruppenvertragspartner != null && p.Gruppenvertragspartner.Gruppenvertragsnummer != null && p.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "5214769"))
			{
				base.AktuellerVermittler.Niederlassungsdaten.Inkasso = "610010174";
			}
		}

		/// <summary>
		/// Writes every tab back. It first links parents and children, then dispatches on the tab
		/// key. Once all tabs are done, basisOF.SetWert runs over the whole list with the live
		/// product. Allgemein and Ausgabe read the children of their first child, so those tabs
		/// must have at least one child.
		/// </summary>
		public override void SetWert(List<BT_ErfassungsfeldInfo> _tabInfos)
		{
			BT_BasisOF basisOF = new BT_BasisOF(base.Daten);
			foreach (BT_ErfassungsfeldInfo _tabInfo in _tabInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(_tabInfo);
				switch (_tabInfo.Schluessel)
				{
				case "Allgemein":
					SetWertAllgemein(_tabInfo.KindInfos.FirstOrDefault().KindInfos);
					break;
				default:
					base.SetWert(new List<BT_ErfassungsfeldInfo> { _tabInfo });
					break;
				case "AngebotAngebotPlus":
				{
					// In a non-expert mode, a pressed "ButtonWeitereEingaben" anywhere in the tabs
					// switches to Experte after the compact values have been written, so the
					// compact input is kept. Because the mode is now Experte, the compact branch
					// below is skipped and the AngebotPlus setter also runs. Without the button,
					// only the compact setter runs; in Experte mode, only the AngebotPlus setter
					// runs.
					if (base.TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte && BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_tabInfos, "ButtonWeitereEingaben", false) != null)
					{
						SetzeBerechnungsmodusAufExperte(base.TAA);
						foreach (BT_ErfassungsfeldInfo kindInfo in _tabInfo.KindInfos)
						{
							SetWertTabAngebotKompakt(kindInfo.KindInfos);
						}
					}
					if (base.TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte)
					{
						foreach (BT_ErfassungsfeldInfo kindInfo in _tabInfo.KindInfos)
						{
							SetWertTabAngebotKompakt(kindInfo.KindInfos);
						}
						break;
					}
					foreach (BT_ErfassungsfeldInfo kindInfo in _tabInfo.KindInfos)
					{
						SetWertTabAngebotPlus(kindInfo.KindInfos);
					}
					break;
				}
				case "Ausgabe":
					SetWertTabAusgabe(_tabInfo.KindInfos.FirstOrDefault().KindInfos);
					break;
				}
			}
			basisOF.SetWert(_tabInfos, base.LebenProdukt);
		}

		/// <summary>
		/// Settings setter. Programme settings handle three keys through
		/// SetWertProgrammeinstellungen. For the groups "GruppeBenutzer", "nld_varx1" and
		/// "GruppeVoreinstellungen", each child goes to setWertVoreinstellungen. Any other key is
		/// ignored.
		/// </summary>
		public override void SetWertAllgemein(List<BT_ErfassungsfeldInfo> _expanderInfos)
		{
			foreach (BT_ErfassungsfeldInfo _expanderInfo in _expanderInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(_expanderInfo);
				string schluessel = _expanderInfo.Schluessel;
				switch (schluessel)
				{
				case "GruppeProgrammeinstellungen":
					foreach (BT_ErfassungsfeldInfo programmeinstellungEfi in _expanderInfo.KindInfos)
					{
						if (programmeinstellungEfi.Schluessel == "EinstiegAngebotPlusJN")
						{
							SetWertProgrammeinstellungen(programmeinstellungEfi);
						}
						if (programmeinstellungEfi.Schluessel == "BeratungsbogenVoreinstellungTabAllgemein")
						{
							SetWertProgrammeinstellungen(programmeinstellungEfi);
						}
						if (programmeinstellungEfi.Schluessel == "ScanAntraegeVoreinstellung")
						{
							SetWertProgrammeinstellungen(programmeinstellungEfi);
						}
					}
					break;
				case "GruppeBenutzer":
				case "nld_varx1":
				case "GruppeVoreinstellungen":
					foreach (BT_ErfassungsfeldInfo kindInfo in _expanderInfo.KindInfos)
					{
						setWertVoreinstellungen(kindInfo);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Compact setter. "GebDat" goes through the handling for minors, then the person setter,
		/// then the payment-duration update. The five product keys fall through to
		/// setWertInVersicherungsschutz. Every other key is skipped by continue. The person and
		/// product locals are read again from base on each pass.
		/// </summary>
		public void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
		{
			foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
			{
				BT_Person kunde = base.KundeAlsPerson;
				BT_Person versichertePerson = base.VersichertePerson;
				BT_Produkt lebenProdukt = base.LebenProdukt;
				switch (_erfassungInfo.Schluessel)
				{
				case "GebDat":
					SonderbehandlungBeiMinderjaehrigemVP(_erfassungInfo, ref versichertePerson, ref kunde);
					setWertPerson(_erfassungInfo, versichertePerson);
					SetBeitragszahlungsDauer(versichertePerson, lebenProdukt);
					continue;
				case "Versicherungsbeginn":
				case "BestattungsgeldModelle":
				case "ZusatzgeldGebuehrenInEUR":
				case "ZusatzgeldGrabpflegeInEUR":
				case "DynamikProzent":
					break;
				default:
					continue;
				}
				setWertInVersicherungsschutz(_erfassungInfo, ref lebenProdukt);
			}
		}

		/// <summary>
		/// Each matching entry passes the whole efiGruppe, not the single entry, to the group
		/// setter. A list holding two person keys therefore runs the person setter over the list
		/// twice.
		/// </summary>
		public void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> efiGruppe)
		{
			foreach (BT_ErfassungsfeldInfo efi in efiGruppe)
			{
				if (efi.Schluessel == "PersonendatenExpander" || efi.Schluessel == "GruppeKunde" || efi.Schluessel == "GruppeVersichertePerson")
				{
					SetWertTabAngebotPlusGruppePersonen(efiGruppe);
				}
				if (efi.Schluessel == "GruppeVersicherungsschutz")
				{
					SetWertTabAngebotPlusGruppeProdukt(efiGruppe);
				}
			}
		}

		/// <summary>
		/// For "GruppeKunde", the customer fields are written and the payment duration is
		/// recomputed. For a nested "GruppeVersichertePerson", the handling for minors runs field
		/// by field on local references. The person setter and the duration update that follow read
		/// base.VersichertePerson again.
		/// </summary>
		public void SetWertTabAngebotPlusGruppePersonen(List<BT_ErfassungsfeldInfo> _expanderInfos)
		{
			foreach (BT_ErfassungsfeldInfo _expanderInfo in _expanderInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(_expanderInfo);
				if (_expanderInfo.Schluessel == "GruppeKunde")
				{
					SetWertFuerPerson(_expanderInfo, base.KundeAlsPerson);
					SetBeitragszahlungsDauer(base.VersichertePerson, base.LebenProdukt);
				}
				foreach (BT_ErfassungsfeldInfo kindInfo in _expanderInfo.KindInfos)
				{
					if (kindInfo.Schluessel == "GruppeVersichertePerson")
					{
						BT_Person versichertePerson = base.VersichertePerson;
						BT_Person kunde = base.KundeAlsPerson;
						foreach (BT_ErfassungsfeldInfo personEfi in kindInfo.KindInfos)
						{
							SonderbehandlungBeiMinderjaehrigemVP(personEfi, ref versichertePerson, ref kunde);
						}
						SetWertFuerPerson(kindInfo, base.VersichertePerson);
						SetBeitragszahlungsDauer(base.VersichertePerson, base.LebenProdukt);
					}
				}
			}
		}

		/// <summary>
		/// Writes each coverage field into the live product. The payment duration is recomputed
		/// after every single field, so it always reflects the latest change.
		/// </summary>
		public void SetWertTabAngebotPlusGruppeProdukt(List<BT_ErfassungsfeldInfo> _expanderInfos)
		{
			foreach (BT_ErfassungsfeldInfo _expanderInfo in _expanderInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(_expanderInfo);
				BT_Produkt lebenProdukt = base.LebenProdukt;
				string schluessel = _expanderInfo.Schluessel;
				if (schluessel == "GruppeVersicherungsschutz")
				{
					foreach (BT_ErfassungsfeldInfo kindInfo in _expanderInfo.KindInfos)
					{
						setWertInVersicherungsschutz(kindInfo, ref lebenProdukt);
						SetBeitragszahlungsDauer(base.VersichertePerson, base.LebenProdukt);
					}
				}
			}
		}

		/// <summary>
		/// Product writer. It does nothing when IstSetterNichtAufrufen flags the field. Model and
		/// amount keys are written and then followed by SetVorgabeVersicherungssumme, which keeps
		/// the total sum equal to its parts after every change. "Wunschbestatter" goes to
		/// SetWunschbestatter, and other keys go to the base.
		/// </summary>
		public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _efi, ref BT_Produkt _lebenProdukt)
		{
			if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_efi))
			{
				return;
			}
			string schluessel = _efi.Schluessel;
			switch (schluessel)
			{
			case "BestattungsgeldModelle":
				BT_BestattungsgeldModellInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_efi), _lebenProdukt);
				SetVorgabeVersicherungssumme(_lebenProdukt);
				break;
			case "ZusatzgeldGebuehrenInEUR":
			case "ZusatzgeldGrabpflegeInEUR":
			case "ZusatzgeldGrabmalInEUR":
			case "BestattungVersicherungssummeEUR":
			case "BestattungsgeldInEUR":
				BT_BestattungsgeldInEurInfo.FuelleBipro(_lebenProdukt, _efi.Schluessel, BT_DMSchnittstelleErweiterungen.WertZahl(_efi));
				SetVorgabeVersicherungssumme(_lebenProdukt);
				break;
			case "Wunschbestatter":
				SetWunschbestatter(_efi);
				break;
			default:
				base.setWertInVersicherungsschutz(_efi, ref _lebenProdukt);
				break;
			}
		}

		/// <summary>
		/// Finds the Versicherungssumme entry, or creates and adds one, and collects the entries of
		/// the four burial kinds. If any exist, it writes their sum in EUR into the total, points
		/// each part's ObjektID at the total, and adds an error when the sum exceeds the cap.
		/// Example: 4500 + 1000 fees + 2000 grave care = 7500, which raises no message under a cap
		/// of 10000 but does under 7000. When no parts exist, the total is left unchanged.
		/// </summary>
		private void SetVorgabeVersicherungssumme(BT_Produkt _produkt)
		{
			BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();
			BT_VersicherungssummeOderLeistung versicherungssumme = hauptVersicherung.VersicherungssummeOderLeistung.FirstOrDefault((BT_VersicherungssummeOderLeistung x) => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
			if (versicherungssumme == null)
			{
				versicherungssumme = new BT_VersicherungssummeOderLeistung
				{
					ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme
				};
				hauptVersicherung.VersicherungssummeOderLeistung.Add(versicherungssumme);
			}
			IEnumerable<BT_VersicherungssummeOderLeistung> bestattungsSummen = hauptVersicherung.VersicherungssummeOderLeistung.Where((BT_VersicherungssummeOderLeistung x) => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge || x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr || x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege || x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette);
			if (bestattungsSummen.Any())
			{
				if (!GrenzeGesamtSumme.HasValue)
				{
					BT_Vorgabewert vorgabewert = new BT_Vorgabewert(_produkt, base.TarifBegrenzungen, base.AktuellerBenutzer, base.PartnerListe, GetModul(base.TAA));
					GrenzeGesamtSumme = vorgabewert.MaxWert;
				}
				// Sum over decimal? skips null values and gives 0 when every value is null.
				decimal? gesamtSumme = bestattungsSummen.Sum((BT_VersicherungssummeOderLeistung x) => x.Wert);
				versicherungssumme.Wert = gesamtSumme;
				versicherungssumme.Werteinheit = BT_ST_Werteinheit.Waehrung;
				versicherungssumme.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
				foreach (BT_VersicherungssummeOderLeistung bestattungsSumme in bestattungsSummen)
				{
					bestattungsSumme.ObjektID = versicherungssumme.ObjektID;
				}
				// This is a lifted comparison: it is false when either side is null, so a missing
				// cap never raises the message.
				if (gesamtSumme > GrenzeGesamtSumme)
				{
					MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(FehlerTextGesamtSumme, GrenzeGesamtSumme)));
				}
			}
		}

		/// <summary>
		/// Maps the field value to an action: true creates the undertaker, false clears it, and
		/// null removes the burial application data. These mirror the three states that
		/// GetWertVersicherungsschutz returns.
		/// </summary>
		private void SetWunschbestatter(BT_ErfassungsfeldInfo _efi)
		{
			bool? wunschbestatterGewuenscht = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
			if (wunschbestatterGewuenscht == true)
			{
				LegeWunschbestatterAn();
				return;
			}
			if (wunschbestatterGewuenscht == false)
			{
				LoescheWunschbestatter();
			}
			else
			{
				LoescheAntragBestattung();
			}
		}

		/// <summary>
		/// Makes sure a burial application entry exists, then clears the undertaker on the first
		/// one. OfType is evaluated lazily, so FirstOrDefault runs after the Add and sees the newly
		/// added entry.
		/// </summary>
		private void LoescheWunschbestatter()
		{
			IEnumerable<BT_AntragBestattung> antraegeBestattung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung>();
			if (antraegeBestattung == null || antraegeBestattung.Count() == 0)
			{
				Antrag.ZusaetzlicheAntragsdaten.Add(new BT_AntragBestattung());
			}
			antraegeBestattung.FirstOrDefault().Wunschbestatter = null;
		}

		/// <summary>
		/// Output-tab setter. In the address group, the customer-insurance flag and the customer
		/// address go to the customer, and the undertaker address fields go to the resolved
		/// Wunschbestatter. The insured person's address comes next, followed by the address
		/// takeover from the customer. The advice and output groups have their own setters, and any
		/// other key goes to SetWertAngebot.
		/// </summary>
		public void SetWertTabAusgabe(List<BT_ErfassungsfeldInfo> _expanderInfos)
		{
			foreach (BT_ErfassungsfeldInfo _expanderInfo in _expanderInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(_expanderInfo);
				switch (_expanderInfo.Schluessel)
				{
				case "GruppeAnschrift":
					{
						foreach (BT_ErfassungsfeldInfo kindInfo in _expanderInfo.KindInfos)
						{
							if (kindInfo.Schluessel == "KundeVersichern")
							{
								setWertPerson(kindInfo, base.KundeAlsPerson);
							}
							if (kindInfo.Schluessel == "GruppeAnschriftKunde")
							{
								SetterFuerKindInfoPerson(kindInfo, base.KundeAlsPerson);
							}
							if (kindInfo.Schluessel == "GruppeAnschriftWunschbestatter")
							{
								foreach (BT_ErfassungsfeldInfo wunschbestatterEfi in kindInfo.KindInfos)
								{
									BT_BasisOF.SetWertPerson(wunschbestatterEfi, Wunschbestatter, null);
								}
							}
							if (kindInfo.Schluessel == "GruppeAnschriftVP")
							{
								SetterFuerKindInfoPerson(kindInfo, base.VersichertePerson);
								SetAdresseUebernehmen(kindInfo, base.KundeAlsPerson, base.VersichertePerson);
							}
						}
						break;
					}
				case "GruppeAngebotMitBeratungsbogen":
					{
						foreach (BT_ErfassungsfeldInfo beratungEfi in _expanderInfo.KindInfos)
						{
							SetWertBeratung(beratungEfi, base.KundeAlsPerson);
						}
						break;
					}
				case "GruppeAngebotsausgabe":
					{
						foreach (BT_ErfassungsfeldInfo ausgabeEfi in _expanderInfo.KindInfos)
						{
							SetWertFuerAngebotsausgabe(ausgabeEfi, base.LebenProdukt, TAA);
						}
						break;
					}
				default:
					SetWertAngebot(_expanderInfo);
					break;
				}
			}
		}

		/// <summary>
		/// Settings-group setter. It ignores null. The output group first fills the preset list,
		/// then applies its fields against the settings calculator's product and TAA. For every
		/// non-null group, matched or not, SetWertVoreinstellung runs afterwards with the settings
		/// calculator.
		/// </summary>
		protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _expander)
		{
			if (_expander == null)
			{
				return;
			}
			string schluessel = _expander.Schluessel;
			switch (schluessel)
			{
			case "GruppeProgrammeinstellungen":
				foreach (BT_ErfassungsfeldInfo kindInfo in _expander.KindInfos)
				{
					if (kindInfo.Schluessel == "EinstiegAngebotPlusJN")
					{
						SetWertProgrammeinstellungen(kindInfo);
					}
					if (kindInfo.Schluessel == "BeratungsbogenVoreinstellungTabAllgemein")
					{
						SetWertProgrammeinstellungen(kindInfo);
					}
					if (kindInfo.Schluessel == "ScanAntraegeVoreinstellung")
					{
						SetWertProgrammeinstellungen(kindInfo);
					}
				}
				break;
			case "GruppeAngebotsausgabe":
				VoreinstellungslisteBefuellen(_expander);
				foreach (BT_ErfassungsfeldInfo ausgabeEFI in _expander.KindInfos)
				{
					SetWertFuerAngebotsausgabe(ausgabeEFI, RechnerFuerVoreinstellungen.LebenProdukt, RechnerFuerVoreinstellungen.TAA);
				}
				break;
			}
			SetWertVoreinstellung(_expander, RechnerFuerVoreinstellungen);
		}

		/// <summary>
		/// Settings tab. The programme-settings group gets the AngebotPlus-entry field, carrying
		/// the first message from AngebotPlusNotwendig, plus the advice-form preset, the scan
		/// preset and the block for incomplete application data. It sits inside the user-control
		/// group, and the preset group follows. Everything is appended to the children of the first
		/// module heading.
		/// </summary>
		public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
		{
			List<BT_ErfassungsfeldInfo> list = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(base.Daten));
			List<BT_ErfassungsfeldInfo> gruppen = new List<BT_ErfassungsfeldInfo>();
			BT_ErfassungsfeldInfo gruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;
			BT_ErfassungsfeldInfo<bool?> einstiegAngebotPlusEfi = BT_LebenEfiFactory.EinstiegAngebotPlusEFI(base.AktuellerBenutzer, base.TAA);
			List<IBT_Meldung> meldungen = AngebotPlusNotwendig();
			if (meldungen != null)
			{
				einstiegAngebotPlusEfi.AddMeldung(meldungen.FirstOrDefault());
			}
			einstiegAngebotPlusEfi.AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
			BT_ErfassungsfeldInfo gruppeBenutzersteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();
			// The programme group is attached before its last fields are added. It is the same
			// object, so fields added later still appear inside it.
			gruppeBenutzersteuerung.Add(gruppeProgrammeinstellungen);
			gruppen.Add(gruppeBenutzersteuerung);
			BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(base.Daten, base.AktuellerBenutzer, base.AktuellerVermittler).AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
			BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(base.AktuellerVermittlerEmailadresse, base.Voreinstellungsdaten, base.Programmeinstellung).AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
			BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungen, base.Programmeinstellung, base.TAA);
			gruppen.Add(GetGruppeVoreinstellungen(_pruefen));
			list.FirstOrDefault().KindInfos.AddRange(gruppen);
			return list;
		}

		/// <summary>
		/// Preset group. The coverage fields and the output fields are both built on the settings
		/// calculator, the coverage fields with its own product and a null preset list. A reset
		/// button row is appended when one is available.
		/// </summary>
		protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
		{
			BT_ErfassungsfeldInfo gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVoreinstellungen;
			BT_BestattungsvorsorgeRechner rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;
			BT_Produkt lebenProdukt = rechnerFuerVoreinstellungen.LebenProdukt;
			gruppeVoreinstellungen.Add(rechnerFuerVoreinstellungen.GetGruppeVersicherungsschutz(ref lebenProdukt, null, _pruefen));
			gruppeVoreinstellungen.Add(GetGruppeAngebotsausgabe(rechnerFuerVoreinstellungen, null, "Allgemein"));
			BT_ErfassungsfeldInfo buttonZeileZuruecksetzen = BT_LebenOF.GetButtonZeileZuruecksetzen();
			if (buttonZeileZuruecksetzen != null)
			{
				gruppeVoreinstellungen.KindInfos.Add(buttonZeileZuruecksetzen);
			}
			return gruppeVoreinstellungen;
		}

		/// <summary>
		/// Returns null when the advice form is off for this TAA. Otherwise it builds the result
		/// and analysis headings, followed by the sections in a fixed order from desired coverage
		/// to additional notes.
		/// </summary>
		public override BT_ErfassungsfeldInfo GetAngebotMitBeratungsbogenErfassungsfelder(BT_Person _person, bool _pruefen, bool _fuerAntragReiter = false)
		{
			if (!GetBeratungsbogenJn(TAA))
			{
				return null;
			}
			BT_ErfassungsfeldInfo gruppeBeratungsbogen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotMitBeratungsbogen", "Angebot mit Beratungsbogen");
			BT_ErfassungsfeldInfo beratungsergebnis = BT_ErfassungsfeldFabrik.InfoOberpunkt("Beratungsergebnis", "Beratungsergebnis");
			beratungsergebnis.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
			gruppeBeratungsbogen.Add(beratungsergebnis);
			BT_ErfassungsfeldInfo bedarfsanalyse = BT_ErfassungsfeldFabrik.InfoOberpunkt("Bedarfsanalyse", "Bedarfs- und Produktanalyse");
			bedarfsanalyse.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
			bedarfsanalyse.AddTo(gruppeBeratungsbogen);
			AddGewuenschteAbsicherung(gruppeBeratungsbogen);
			AddVorkenntnisseKunde(gruppeBeratungsbogen, _person, _fuerAntragReiter);
			AddGruendeProEfis(gruppeBeratungsbogen, _person, base.LebenProdukt);
			AddGruendeContraEfis(gruppeBeratungsbogen, _person, base.LebenProdukt);
			AddBeendigungBestehenderVersicherungen(gruppeBeratungsbogen, _person, _fuerAntragReiter);
			AddWeitereThemenbereiche(gruppeBeratungsbogen, _person);
			BT_BasisOF.AddWeitereTeilnehmerDauerGespraech(gruppeBeratungsbogen, base.Daten, _fuerAntragReiter, false);
			BT_BasisOF.AddBeratungOrtEfis(gruppeBeratungsbogen, base.Daten, false);
			AddZusaetzlicheHinweise(gruppeBeratungsbogen, _person);
			return gruppeBeratungsbogen;
		}

		/// <summary>
		/// Desired-coverage section. It throws when no model can be derived from the main
		/// insurance. The model line shows its key and the amount from GetBestatterleistung with a
		/// culture-dependent thousands separator, and a null amount prints empty. The add-on lines
		/// are shown only when greater than 0; a null amount compares false.
		/// </summary>
		private void AddGewuenschteAbsicherung(BT_ErfassungsfeldInfo _gruppe)
		{
			BT_Elementarprodukt hauptVersicherung = base.LebenProdukt.GetHauptVersicherung();
			BT_BestattungsgeldModellInfo modellInfo = BT_BestattungsgeldModellInfo.Create(hauptVersicherung);
			if (modellInfo == null)
			{
				throw new Exception("Bestatterleistung konnte nicht ermittelt werden.");
			}
			int? bestatterleistung = GetBestatterleistung(modellInfo, hauptVersicherung);
			new BT_ErfassungsfeldInfo
			{
				Schluessel = "BestattungsgeldModelle",
				AnzeigeText = $"Bestattungsvorsorge {modellInfo.Schluessel} {bestatterleistung:0,0} EUR",
				Kennzeichen = BT_Kennzeichen.Number
			}.AddTo(_gruppe);
			int? gebuehren = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGebuehrenInEUR");
			if (gebuehren > 0)
			{
				new BT_ErfassungsfeldInfo
				{
					Schluessel = "ZusatzgeldGebuehrenInEUR",
					AnzeigeText = $"Zusatzleistung für Gebühren {gebuehren:0,0} EUR",
					Kennzeichen = BT_Kennzeichen.Number
				}.AddTo(_gruppe);
			}
			int? grabpflege = BT_BestattungsgeldInEurInfo.LeseBipro(hauptVersicherung, "ZusatzgeldGrabpflegeInEUR");
			if (grabpflege > 0)
			{
				new BT_ErfassungsfeldInfo
				{
					Schluessel = "ZusatzgeldGrabpflegeInEUR",
					AnzeigeText = $"Zusatzleistung für Grabpflege {grabpflege:0,0} EUR",
					Kennzeichen = BT_Kennzeichen.Number
				}.AddTo(_gruppe);
			}
			BT_ErfassungsfeldInfo<string> bedarfsanalyseFreieEingabeEfi = BT_LebenEfiFactory.BedarfsanalyseFreieEingabeEfi;
			// Free-text analysis field. When the customer has no analysis data, an empty record is
			// created first and the field is added. Otherwise the field is added only when
			// NichtGewuenscht and SeparatDurchgefuehrt are each null or true; for example,
			// NichtGewuenscht false hides it.
			BT_AnalysePartnerDaten analysePartnerDaten = base.KundeAlsPerson.GetAnalysePartnerDaten();
			if (analysePartnerDaten == null)
			{
				base.KundeAlsPerson.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
				bedarfsanalyseFreieEingabeEfi.AddTo(_gruppe, base.KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
				return;
			}
			bool? nichtGewuenscht = analysePartnerDaten.NichtGewuenscht;
			bool? separatDurchgefuehrt = analysePartnerDaten.SeparatDurchgefuehrt;
			if ((!nichtGewuenscht.HasValue || nichtGewuenscht.Value) && (!separatDurchgefuehrt.HasValue || separatDurchgefuehrt.Value))
			{
				bedarfsanalyseFreieEingabeEfi.AddTo(_gruppe, base.KundeAlsPerson, GetWertBeratungObj, SetWertBeratungObj);
			}
		}
	}
}
