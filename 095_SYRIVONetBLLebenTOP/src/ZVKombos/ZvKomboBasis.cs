/*
 * Builds the disability-income rider (BUZ) and the premium-waiver rider of a BT_Leben contract
 * from one Versicherungsdaten input. The constructor creates three GUID object IDs and three
 * BT_VorgabeBerechnung presets, each pointing at its own ID through ReferenzAufObjektID. The
 * BelegeWerteBuz methods add a guaranteed-rent benefit tagged with ObjectIdBuz to the product and
 * add VorgabeBerechnungBuz beside it, so the shared ID links preset and benefit. The
 * Leistungsunabhaengig methods first create riders through the BT_ZVS_* factories, then look them
 * up again and copy fields from BuDaten, Zahlweisen and Personen onto them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos
{
	/// <summary>
	/// Fills one contract's riders; the IDs and presets are fixed per instance, so every product
	/// filled through the same instance receives the same IDs and preset objects.
	/// </summary>
	internal class ZvKomboBasis
	{
		#region felder

		/// <summary>
		/// Input read by every filling method; set once in the constructor and never replaced.
		/// </summary>
		private readonly Vorgabe.Daten.Versicherungsdaten _daten;

		/// <summary>
		/// Written into the ObjektID of the BUZ benefit and into the ReferenzAufObjektID of
		/// VorgabeBerechnungBuz, which is how the preset finds its benefit.
		/// </summary>
		public string ObjectIdBuz { get; private set; }

		/// <summary>
		/// Referenced here only by VorgabeBerechnungTz.
		/// </summary>
		public string ObjectIdTz { get; private set; }

		/// <summary>
		/// Referenced here only by VorgabeBerechnungRz.
		/// </summary>
		public string ObjectIdRz { get; private set; }

		/// <summary>
		/// The same instance is added to produkt.VorgabeBerechnung on each BelegeWerteBuz call.
		/// </summary>
		public BT_VorgabeBerechnung VorgabeBerechnungBuz { get; private set; }

		public BT_VorgabeBerechnung VorgabeBerechnungTz { get; private set; }

		public BT_VorgabeBerechnung VorgabeBerechnungRz { get; private set; }

		#endregion felder

		#region konstruktor

		public ZvKomboBasis(Vorgabe.Daten.Versicherungsdaten daten)
		{
			_daten = daten;
			// Must run in the constructor so the IDs exist before any BelegeWerteBuz call reads
			// ObjectIdBuz.
			BelegeVorgabeBerechnung();
		}

		#endregion konstruktor

		#region methoden

		#region

		/// <summary>
		/// Adds a fixed guaranteed monthly BUZ rent of 1000 euros and the matching BUZ calculation
		/// preset.
		/// </summary>
		public void BelegeWerteBuzDefault(BT_Leben leben)
		{
			const int garantierteRente = 1000;

			BT_Produkt produkt = leben.LebenProdukt;
			BT_Person person = leben.VersichertePerson;

			// Target rider when the rent is not dynamic; replaced in the dynamic branch below.
			BT_ArbeitskraftAbsicherung bt_arbeitskraftAbsicherung = produkt.GetBuzRenteR(person);

			var erweiterung = new BT_VersicherungssummeOderLeistungErweiterung
								{
									ObjektID = ObjectIdBuz
								};

			var btVersicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung
				{
					ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
					Wert = garantierteRente,
					Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
					Waehrung = BT_ST_Waehrungsschluessel.Euro,
					Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
					Erweiterung = erweiterung
				};

			//Wenn angeklickt
			if (_daten.Tarifauswahl.GarantierteRentensteigerungBuz)
			{
				// Progressive yearly increase at Rentensteigerungssatz, e.g. a rate of 3 raises
				// the rent every year by that rate.
				var garantierteErhoehung = new BT_Dynamik
					{
						ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
						Frequenz = BT_EnumFrequenzBasis.jaehrlich,
						Wert = _daten.Tarifauswahl.Rentensteigerungssatz
					};
				btVersicherungssummeOderLeistung.GarantierteErhoehung.Add(garantierteErhoehung);

				List<BT_ArbeitskraftAbsicherung> _arbeitskraftAbsicherung = new BT_List<BT_ArbeitskraftAbsicherung>();
				// Collects all BT_ArbeitskraftAbsicherung entries of the product in list order;
				// the Select is an identity projection.
				_arbeitskraftAbsicherung.AddRange(produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Select(btArbeitskraftAbsicherung => btArbeitskraftAbsicherung));

				// In the dynamic case the rent goes to the last work-capacity entry; with no such
				// entry, index -1 makes List indexing throw ArgumentOutOfRangeException.
				bt_arbeitskraftAbsicherung = _arbeitskraftAbsicherung[_arbeitskraftAbsicherung.Count - 1];

				// Returning here adds neither the benefit nor the preset.
				if (bt_arbeitskraftAbsicherung == null)
				{
					return;
				}
			}

			bt_arbeitskraftAbsicherung.VersicherungssummeOderLeistung.Add(btVersicherungssummeOderLeistung);

			// Pairs the preset with the benefit just added through ObjectIdBuz.
			produkt.VorgabeBerechnung.Add(VorgabeBerechnungBuz);
		}

		/// <summary>
		/// Same as BelegeWerteBuzDefault, but the rent is prozentBuz in percent (Prozent_10)
		/// instead of a currency amount; a null prozentBuz is stored as the Wert unchanged.
		/// </summary>
		public void BelegeWerteBuzNeu(BT_Leben leben, decimal? prozentBuz)
		{
			BT_Produkt produkt = leben.LebenProdukt;
			BT_Person person = leben.VersichertePerson;

			BT_ArbeitskraftAbsicherung bt_arbeitskraftAbsicherung = produkt.GetBuzRenteR(person);

			var erweiterung = new BT_VersicherungssummeOderLeistungErweiterung
			{
				ObjektID = ObjectIdBuz
			};

			var btVersicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung
			{
				ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
				Wert = prozentBuz,
				Werteinheit = BT_ST_Werteinheit.Prozent_10,
				Waehrung = BT_ST_Waehrungsschluessel.Euro,
				Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
				Erweiterung = erweiterung
			};

			//Wenn angeklickt
			if (_daten.Tarifauswahl.GarantierteRentensteigerungBuz)
			{
				var garantierteErhoehung = new BT_Dynamik
				{
					ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
					Frequenz = BT_EnumFrequenzBasis.jaehrlich,
					Wert = _daten.Tarifauswahl.Rentensteigerungssatz
				};
				btVersicherungssummeOderLeistung.GarantierteErhoehung.Add(garantierteErhoehung);

				List<BT_ArbeitskraftAbsicherung> _arbeitskraftAbsicherung = new BT_List<BT_ArbeitskraftAbsicherung>();
				_arbeitskraftAbsicherung.AddRange(produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Select(btArbeitskraftAbsicherung => btArbeitskraftAbsicherung));

				// Same last-entry rule as in BelegeWerteBuzDefault, with the same failure on an
				// empty list.
				bt_arbeitskraftAbsicherung = _arbeitskraftAbsicherung[_arbeitskraftAbsicherung.Count - 1];

				if (bt_arbeitskraftAbsicherung == null)
				{
					return;
				}
			}

			bt_arbeitskraftAbsicherung.VersicherungssummeOderLeistung.Add(btVersicherungssummeOderLeistung);

			produkt.VorgabeBerechnung.Add(VorgabeBerechnungBuz);
		}

		/// <summary>
		/// BU_Rente
		/// Beitragsbefreiung auf der Rente
		/// keine Karenzzeit
		/// Zeitrentenderivat 
		/// </summary>
		public void BelegeBeitragsbefreiungsDatenLeistungsunabhaengig(BT_Leben leben)
		{
			// The waiver rider is created only when BuDaten.Beitragsbefreiung is set and there is
			// no single premium.
			if (_daten.BuDaten.Beitragsbefreiung && !_daten.Zahlweisen.Einmalbeitrag)
			{
				BelegeBeitragsbefreiungLeistungsunabhaengig(leben);
			}
		}

		/// <summary>
		/// BUZ
		/// 
		/// Für diese Daten gibt es einen Test
		/// ZV\Testdaten_A\41_001\Input\st_ZEL_BP_V_BULebenNvg_ParalleleKurzhaftung.xml
		/// 
		/// </summary>
		public void BelegeBuzDatenLeistungsunabhaengig(BT_Leben leben)
		{
			// Here the waiver is added for every recurring-premium contract, without checking
			// BuDaten.Beitragsbefreiung.
			if (!_daten.Zahlweisen.Einmalbeitrag)
			{
				BelegeBeitragsbefreiungLeistungsunabhaengig(leben);
			}
			// The rent rider is created after the waiver, so it follows it in the product's
			// element list.
			BelegeBuRenteLeistungsunabhaengig(leben);
		}

		#endregion
		#endregion methoden

		#region private Members

		/// <summary>
		/// NEU: 
		/// 
		/// Für die Vorgabeberechnung gibt es hard-codierte Regeln, die erst übersprungen werden,
		/// wenn der Test sie explizit aufruft
		/// </summary>
		private void BelegeVorgabeBerechnung()
		{
			// Fresh GUIDs per instance keep references from different instances apart.
			ObjectIdTz = Guid.NewGuid().ToString();
			ObjectIdBuz = Guid.NewGuid().ToString();
			ObjectIdRz = Guid.NewGuid().ToString();

			// Guaranteed maturity benefit in the death-cover context.
			VorgabeBerechnungTz = new BT_VorgabeBerechnung
			{
				ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung,
				Kontext = BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung,
			};

			var erweiterungTz = new BT_VorgabeBerechnungErweiterung
									{
										ReferenzAufObjektID = ObjectIdTz
									};

			VorgabeBerechnungTz.Erweiterung = erweiterungTz;


			// Guaranteed rent in the work-capacity context, matching the benefit type set in
			// BelegeWerteBuz.
			VorgabeBerechnungBuz = new BT_VorgabeBerechnung
			{
				ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
				Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
			};

			var erweiterungBuz = new BT_VorgabeBerechnungErweiterung
									{
										ReferenzAufObjektID = ObjectIdBuz
									};

			VorgabeBerechnungBuz.Erweiterung = erweiterungBuz;


			// Guaranteed rent, but in the death-cover context.
			VorgabeBerechnungRz = new BT_VorgabeBerechnung
			{
				ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
				Kontext = BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung,
			};

			var erweiterungRz = new BT_VorgabeBerechnungErweiterung
			{
				ReferenzAufObjektID = ObjectIdRz
			};

			VorgabeBerechnungRz.Erweiterung = erweiterungRz;
		}

		private void BelegeBuRenteLeistungsunabhaengig(BT_Leben leben)
		{
			BT_Produkt produkt = leben.LebenProdukt;
			BT_Person person = leben.VersichertePerson;

			//Wenn angeklickt
			if (_daten.Tarifauswahl.GarantierteRentensteigerungBuz)
			{
				// The dynamic-rent factory variant is chosen when the yearly guaranteed rent
				// increase is selected; GetBuzRenteZv below assumes it appended the rider last.
				BT_ZVS_BuzRd.ErzeugeBuzRd(produkt, person);
			}
			else
			{
				BT_ZVS_BuzR.ErzeugeBuzR(produkt, person);
			}

			// The rider is fetched after creation; the lookup rule must match the factory used
			// above.
			BT_ArbeitskraftAbsicherung zusatzversicherung = GetBuzRenteZv(produkt, person);

			BelegeAllgemeineZvDaten(produkt, zusatzversicherung); 

			BelegeKarenzzeit(zusatzversicherung);

			BelegeBuAuspraegung(zusatzversicherung);

			// The same BuDauer object becomes the rider's term and, next line, the premium's term,
			// so both share one instance.
			BelegeDauer(zusatzversicherung, _daten.BuDaten.BuDauer);

			BelegeBeitrag(zusatzversicherung, _daten.BuDaten.BuDauer);

			BelegeStaffel(zusatzversicherung, produkt, person, _daten.BuDaten.Staffel);

			zusatzversicherung.Endalter = (_daten.BuDaten.BuEndalter);
		}

		/// <summary>
		/// Bei Beitragsbefreiung 
		/// </summary>
		/// <param name="leben"> </param>
		private void BelegeBeitragsbefreiungLeistungsunabhaengig(BT_Leben leben)
		{
			BT_Produkt produkt = leben.LebenProdukt;
			BT_Person person = leben.VersichertePerson;
			// Creates the waiver rider first; GetBeitragsbefreiungB then retrieves it from the
			// product for filling.
			BT_ZVS_BuzB.ErzeugeBuzB(produkt, person);

			BT_ArbeitskraftAbsicherung zusatzversicherung = produkt.GetBeitragsbefreiungB(person);

			BelegeAllgemeineZvDaten(produkt, zusatzversicherung);

			BelegeKarenzzeit(zusatzversicherung);

			BelegeBuAuspraegung(zusatzversicherung);

			BelegeDauer(zusatzversicherung, _daten.BuDaten.BuDauer);

			BelegeBeitrag(zusatzversicherung, _daten.BuDaten.BuDauer);

			BelegeStaffel(zusatzversicherung, produkt, person, _daten.BuDaten.Staffel);

			zusatzversicherung.Endalter = (_daten.BuDaten.BuEndalter);
		}

		private void BelegeAllgemeineZvDaten(BT_Produkt produkt, BT_Elementarprodukt zusatzversicherung)
		{
			// With a single premium the surplus is accumulated; otherwise it is offset against the
			// running premiums.
			zusatzversicherung.UeberschussverwendungVorLeistung = 
				_daten.Zahlweisen.Einmalbeitrag 
					? BT_EnumUeberschussverwendungBasis.Ansammlung_00 
					: BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;

			BT_Berufsgruppe berufsgruppe = new BT_Berufsgruppe
				{
					ArtID = _daten.Personen.Berufsgruppe
				};
			zusatzversicherung.Berufsgruppe = berufsgruppe;

			// The rider inherits the main product's tariff generation.
			zusatzversicherung.Tarifgeneration = produkt.Tarifgeneration;
		}

		/// <summary>
		/// Appends a new premium entry that carries only a term in whole years.
		/// </summary>
		private static void BelegeBeitragsDauer(BT_TodesfallAbsicherung zusatzversicherung, int laufzeit)
		{
			var beitrag = new BT_Beitrag();
			var dauer = new BT_Dauer
				{
					LaufzeitJahre = laufzeit
				};
			beitrag.Dauer = dauer;
			zusatzversicherung.Beitrag.Add(beitrag);

		}

		/// <summary>
		/// Appends rather than replaces, so each call adds one more premium entry using the
		/// contract's payment frequency.
		/// </summary>
		private void BelegeBeitrag(BT_Elementarprodukt zusatzversicherung, BT_Dauer dauer)
		{
			var beitrag = new BT_Beitrag
				{
					Dauer = dauer,
					Zahlungsweise = _daten.Zahlweisen.Zahlweise
				};
			zusatzversicherung.Beitrag.Add(beitrag);
		}

		private static void BelegeDauer(BT_Elementarprodukt zusatzversicherung, BT_Dauer dauer)
		{
			zusatzversicherung.Dauer = dauer;
		}

		/// <summary>
		/// Diese Methode muss für GDV nicht belegt werden
		/// </summary>
		/// <param name="zusatzversicherung"> </param>
		/// <param name="produkt"> </param>
		/// <param name="person"> </param>
		/// <param name="staffel"> </param>
		private static void BelegeStaffel(BT_ArbeitskraftAbsicherung zusatzversicherung, BT_Produkt produkt,
		                                  BT_Person person, BT_ST_BUStaffel? staffel)
		{
			if (zusatzversicherung != null)
			{
				zusatzversicherung.Staffel = staffel;
			}

		}

		/// <summary>
		/// Waiting period copied unchanged from the BU input.
		/// </summary>
		private void BelegeKarenzzeit(BT_ArbeitskraftAbsicherung zusatzversicherung)
		{
			zusatzversicherung.Karenzzeit = _daten.BuDaten.Karenzzeit;
		}

		/// <summary>
		/// BU form copied unchanged from the BU input.
		/// </summary>
		private void BelegeBuAuspraegung(BT_ArbeitskraftAbsicherung zusatzversicherung)
		{
			zusatzversicherung.Auspraegung = _daten.BuDaten.BuAuspraegung;
		}


		/// <summary>
		/// NEU: Wenn GarantierteRente dynamisch ist,
		/// dann liegt die Rente im letzten Produkt
		/// </summary>
		/// <param name="produkt"> </param>
		/// <param name="person"> </param>
		/// <returns></returns>
		private BT_ArbeitskraftAbsicherung GetBuzRenteZv(BT_Produkt produkt, BT_Person person)
		{
			//Wenn Rente nicht dynamisch
			if (!_daten.Tarifauswahl.GarantierteRentensteigerungBuz)
			{
				return produkt.GetBuzRenteR(person);
			}

			return produkt.Elementarprodukt[produkt.Elementarprodukt.Count - 1] as BT_ArbeitskraftAbsicherung;


		}

		#endregion private Members
	}
}
