using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using InfoVersion = SYRIVO.Net.Global.Version.BT_Version;
namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
	/// <summary>
	/// Kalkulation für die Voll/Zusatz Pakete
	/// </summary>
	public partial class BT_VollZusatzOF : BT_KrankenOF
	{
		#region WertProvider
		/// <summary>
		/// Holds the m_voreinstellung BL
		/// </summary>
		protected BT_VollZusatzOF m_voreinstellungBL;
		#region  Methode GetWertProduktOderVoreinstellungObj
		/// <summary>
		/// Bestimmt den WertProduktOderVoreinstellungObj
		/// </summary>
		/// <param name="_info">Info für Schlüssel wenn Wert ermittelt werden soll</param>
		/// <param name="_prod">Objekt dessen Voreinstellung ermittelt werden soll</param>
		/// <returns>Wert des Schlüssel im Produkt (Wenn nichts gefunden wird zurück null)</returns>
		protected object GetWertProduktOderVoreinstellungObj(BT_ErfassungsfeldInfo _info, object _prod)
		{
			BT_KrankenProdukt kprod = _prod as BT_KrankenProdukt;
			if (kprod == null)
				return null;
			// Only the first insured person counts, and First throws if the product has no insured
			// person. The partner must be a BT_Person, since the age-based naming below needs its
			// birth date.
			BT_Person pers = HolePartner(kprod.VersichertePerson.First().PartnerID) as BT_Person;
			if (pers == null)
				return null;
			// A value already set on the product always wins; the defaults are only read when this
			// returns null.
			object prodWert = GetWertProdukt(_info, kprod);
			if (prodWert != null)
				return prodWert;
			// For each field group whose "AusVoreinstellungen" flag is false, an empty field stays
			// empty instead of taking the default. The daily allowance flags each cover both the
			// tariff key and the rate key.
			if (
				 kprod.ErgaenzungAusVoreinstellungen == false && _info.Schluessel == "AmbulantTarif" ||
				 kprod.StationaerAusVoreinstellungen == false && _info.Schluessel == "StationaerTarif" ||
				 kprod.ZahnzusatzAusVoreinstellungen == false && _info.Schluessel == "ZahnTarif" ||
				 kprod.OptionAusVoreinstellungen == false && _info.Schluessel == "ZusatzOptVoll" ||
				 kprod.TagegeldTaAusVoreinstellungen == false && _info.Schluessel == "TagegeldTaAktiv" ||
				 kprod.TagegeldTaAusVoreinstellungen == false && _info.Schluessel == "TagegeldTaSatz" ||
				 kprod.TagegeldTsAusVoreinstellungen == false && _info.Schluessel == "TagegeldTs1Tarif" ||
				 kprod.TagegeldTsAusVoreinstellungen == false && _info.Schluessel == "TagegeldTs1Satz" ||
				 kprod.TagegeldTsAusVoreinstellungen == false && _info.Schluessel == "TagegeldTs2Tarif" ||
				 kprod.TagegeldTsAusVoreinstellungen == false && _info.Schluessel == "TagegeldTs2Satz" ||
				 kprod.TagegeldKhtAusVoreinstellungen == false && _info.Schluessel == "KrankenhausTagegeldWert"
				)
				return null;
			// With fixed daily rates for long-term care, daily allowance fields never fall back to
			// a default.
			if (this.PflegeDaten.TagessaetzeFestJN == true && IstTagegeldEnum(_info.Schluessel))
				return null;
			// This overwrites the Bezeichnung of the customer's product, so it must run before the
			// default lookup below, which matches on that name.
			this.SetzeBezeichnungNachSchluessel(kprod, _info.Schluessel, pers);
			// Defaults are matched by substring: the product's Bezeichnung, set just above, must
			// contain exactly one default product's Bezeichnung. SingleOrDefault throws if several
			// match, and returns null if none does. For example "ErwachseneMitNulleintrag"
			// contains "Erwachsene" but not "ErwachseneArbeitnehmer".
			BT_KrankenProdukt voreinst = this.VoreinstellungBL.Verkaufsproduktlist.First().Produkt.OfType<BT_KrankenProdukt>().SingleOrDefault(
			   delegate(BT_KrankenProdukt _vprod)
			   {
				   return (kprod.Bezeichnung.Contains(_vprod.Bezeichnung));
			   });
			return this.GetWertProdukt(_info, voreinst);
		}
		#endregion  Methode GetWertProduktOderVoreinstellungObj

		#region  Methode GetWertProdukt
		/// <summary>
		/// Gibt den ElementWert des Produktes zurück, der Schlüssel im ErfaßungsInfo wird ermittelt,
		/// und die enstprechende Eigenschft in den Produkt abgefragt
		/// </summary>
		/// <param name="_erfassungInfo">Parameter beinhaltet unter anderem den Schlüssel der abgefragt werden soll.</param>
		/// <param name="_produkt">Produkt welches die Daten beinhaltet</param>
		/// <returns>Wert des Errfassungsfeld (string, eventuell muß der Wert vom Aufrufer konvertiert werden auf den Werttypen)</returns>
		#endregion  Methode GetWertProdukt
		public override object GetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
		{
			switch (_erfassungInfo.Schluessel)
			{
				case "RisikozuschlaegeGrund":
					BT_Tarif tarif = _produkt.Elementarprodukt.OfType<BT_Tarif>()
						 .FirstOrDefault(delegate(BT_Tarif _tarif)
					{
						return !String.IsNullOrEmpty(_tarif.GetRisikozuschlagGrund());
					});
					if (tarif == null)
						return String.Empty;
					return tarif.GetRisikozuschlagGrund();
			}
			return base.GetWertProdukt(_erfassungInfo, _produkt);
		}

		/// <summary>
		/// Setzt die Produktbezeichnung in den TAA/Geschäftsvorgang, dabei wird der Bezeichnung in dieser Methode das
		/// Mindestalter angehangen, je nachdem wer betroffen ist.
		/// </summary>
		/// <param name="_kprod">Kranken Produkt dessen Bezeichnung angepasst wird</param>
		/// <param name="_schluessel">Schlüsselbezeichnung der gerade angeforderten Voreinstellung</param>
		/// <param name="_pers">Person für die die Voreinstellung gefunden werden soll</param>
		protected void SetzeBezeichnungNachSchluessel(BT_KrankenProdukt _kprod, string _schluessel, BT_Person _pers)
		{
			if (_kprod == null || _pers == null || !_pers.Geburtsdatum_DateTime.HasValue)
				return;
			// Without a start date, the age is taken at the first of the month after next month's
			// first, e.g. on 15 March that is 1 June.
			DateTime beginn = _kprod.Beginn_DateTime.HasValue ? _kprod.Beginn_DateTime.GetValueOrDefault() : BT_AllgemeineFunktionen.NaechsterMonatsErster().AddMonths(2);
			switch (_schluessel)
			{
				case "KrankenhausTagegeld":
				case "KrankenhausTagegeldWert":
					{
						// Hospital daily allowance has three bands: 21 and over adult, 16 to 20
						// youth, under 16 child.
						if (BT_AllgemeineFunktionen.Lebensalter(_pers.Geburtsdatum_DateTime.Value, beginn) >= 21)
							_kprod.Bezeichnung = "ErwachseneMitNulleintrag";
						else if (BT_AllgemeineFunktionen.Lebensalter(_pers.Geburtsdatum_DateTime.Value, beginn) >= 16)
							_kprod.Bezeichnung = "JugendlicheMitNulleintrag";
						else
							_kprod.Bezeichnung = "KinderMitNulleintrag";
					} break;
				case "PflegeTagegeldPTFWert1":
				case "PflegeTagegeldPTFWert2":
				case "PflegeTagegeldPTFWert3":
				case "PflegeTagegeldPTSWert":
				case "PflegeTagessatzFest":
					{
						// Long-term-care keys switch to the adult name from 16 on, not from 21.
						if (BT_AllgemeineFunktionen.Lebensalter(_pers.Geburtsdatum_DateTime.Value, beginn) >= 16)
							_kprod.Bezeichnung = "ErwachseneMitNulleintrag";
						else
							_kprod.Bezeichnung = "JugendlicheMitNulleintrag";
					} break;
				default:
					{
						// All other keys have only two bands, with the cut at 21, so children get
						// the youth name.
						if (BT_AllgemeineFunktionen.Lebensalter(_pers.Geburtsdatum_DateTime.Value, beginn) >= 21)
							_kprod.Bezeichnung = "ErwachseneMitNulleintrag";
						else
							_kprod.Bezeichnung = "JugendlicheMitNulleintrag";
					} break;
			}
		}
		#endregion
		#region Überladungen Konstruktor
		/// <summary>
		/// Initialisiert eine neue Instanz der<see cref="BT_VollZusatzOF"/> Klasse
		/// Konstruktor der neuen Instanz von Voll-Zusatz Pakete-Berechnung
		/// </summary>
		public BT_VollZusatzOF()
			: base(new BT_Antrag())
		{
			this.Initialisiere(this.Daten);
			BT_Person pers = this.getKunde();
			this.SetPersonVersichernJN(true, pers);
			// Two care data blocks are added on purpose. PflegedatenErwachsene reads the first and
			// PflegedatenJugendliche the last, so the order is what tells them apart.
			this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
			this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der<see cref="BT_VollZusatzOF"/> Klasse
		/// Konstruktor der neuen Instanz von Voll-Zusatz Pakete-Berechnung
		/// </summary>
		/// <param name="_taa"></param>
		public BT_VollZusatzOF(BT_TAA _taa)
			: base(_taa)
		{
			this.Initialisiere(_taa);
			// The defaults instance is built lazily on first access to VoreinstellungBL.
			this.m_voreinstellungBL = null;
		}
		#region  Methode Initialisiere
		/// <summary>
		/// Bestimmt den Initialisiere
		/// </summary>
		#endregion  Methode Initialisiere

		private void Initialisiere(BT_Geschaeftsvorgang _gevo)
		{
			this.Erfassungsversion = InfoVersion.GetModulVersion(Modul.KV_VollZusatz);
			_gevo.Modulname = Modul.KV_VollZusatz.ToString();
			Log4BT.Applikation = _gevo.Modulname;
			this.SetzeInfoVersionKundenrechner(false);
		}
		/// <summary>
		/// Getter liefert eine Instanz deren Daten mit Voreinstellungen befüllt sind 
		/// </summary>
		public override BT_KrankenOF VoreinstellungBL
		{
			get
			{
				if (this.m_voreinstellungBL == null)
				{
					// The parameterless constructor is used here, so the defaults instance gets
					// its own TAA and its two care data blocks.
					this.m_voreinstellungBL = new BT_VollZusatzOF();
					// The default product properties read Last() and
					// GetWertProduktOderVoreinstellungObj reads First(), so at least one sales
					// product must exist.
					if (this.m_voreinstellungBL.Verkaufsproduktlist.Count == 0)
						this.m_voreinstellungBL.Verkaufsproduktlist.Add(new BT_Verkaufsprodukt());
					//1.fiktive Person für arbeitnehmer
					BT_Person arbeitnehmerPerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), };
					this.m_voreinstellungBL.PartnerListe.Add(arbeitnehmerPerson);
					this.m_voreinstellungBL.ErzeugeKrankenProduktFuerPerson(arbeitnehmerPerson);
					// Each default product is found later only by this Bezeichnung, so these names
					// must stay in step with the lookups and with the names set in
					// SetzeBezeichnungNachSchluessel.
					this.m_voreinstellungBL.KrankenProdukt(arbeitnehmerPerson).Bezeichnung = "ErwachseneArbeitnehmer";
					//2.fiktive Person für Selbstständige
					BT_Person selbststaendigerPerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), };
					this.m_voreinstellungBL.PartnerListe.Add(selbststaendigerPerson);
					this.m_voreinstellungBL.ErzeugeKrankenProduktFuerPerson(selbststaendigerPerson);
					this.m_voreinstellungBL.KrankenProdukt(selbststaendigerPerson).Bezeichnung = "ErwachseneSelbstständige";
					//3.fiktive Person für Erwachsene
					BT_Person erwachsenerPerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), };
					this.m_voreinstellungBL.PartnerListe.Add(erwachsenerPerson);
					this.m_voreinstellungBL.ErzeugeKrankenProduktFuerPerson(erwachsenerPerson);
					this.m_voreinstellungBL.KrankenProdukt(erwachsenerPerson).Bezeichnung = "Erwachsene";
					// 4.fiktive Person für Jugendliche
					BT_Person jugendlichePerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), };
					this.m_voreinstellungBL.PartnerListe.Add(jugendlichePerson);
					this.m_voreinstellungBL.ErzeugeKrankenProduktFuerPerson(jugendlichePerson);
					this.m_voreinstellungBL.KrankenProdukt(jugendlichePerson).Bezeichnung = "Jugendliche";
					// 5.fiktive Person für Kinder
					BT_Person kindPerson = new BT_Person() { PartnerID = Guid.NewGuid().ToString(), };
					this.m_voreinstellungBL.PartnerListe.Add(kindPerson);
					this.m_voreinstellungBL.ErzeugeKrankenProduktFuerPerson(kindPerson);
					this.m_voreinstellungBL.KrankenProdukt(kindPerson).Bezeichnung = "Kinder";
				}
				return m_voreinstellungBL;
			}
		}
		#region  Methode VoreinstellungProduktErwachseneArbeitnehmer
		/// <summary>
		/// Bestimmt den VoreinstellungProduktErwachseneArbeitnehmer
		/// </summary>
		#endregion  Methode VoreinstellungProduktErwachseneArbeitnehmer

		protected BT_KrankenProdukt VoreinstellungProduktErwachseneArbeitnehmer
		{
			get
			{
				// This returns null if no product has this name or if it is not a
				// BT_KrankenProdukt.
				return this.VoreinstellungBL.Verkaufsproduktlist.Last().Produkt.FirstOrDefault(
					 delegate(BT_Produkt _prod)
					 {
						 return (_prod.Bezeichnung == "ErwachseneArbeitnehmer");
					 }
					 ) as BT_KrankenProdukt;
			}
		}
		#region  Methode VoreinstellungProduktErwachseneSelbststaendige
		/// <summary>
		/// Bestimmt den VoreinstellungProduktErwachseneSelbststaendige
		/// </summary>
		#endregion  Methode VoreinstellungProduktErwachseneSelbststaendige

		protected BT_KrankenProdukt VoreinstellungProduktErwachseneSelbststaendige
		{
			get
			{
				return this.VoreinstellungBL.Verkaufsproduktlist.Last().Produkt.FirstOrDefault(
					 delegate(BT_Produkt _prod)
					 {
						 return (_prod.Bezeichnung == "ErwachseneSelbstständige");
					 }
					 ) as BT_KrankenProdukt;
			}
		}
		#region  Methode VoreinstellungProduktErwachsene
		/// <summary>
		/// Bestimmt den VoreinstellungProduktErwachsene
		/// </summary>
		#endregion  Methode VoreinstellungProduktErwachsene

		protected BT_KrankenProdukt VoreinstellungProduktErwachsene
		{
			get
			{
				return this.VoreinstellungBL.Verkaufsproduktlist.Last().Produkt.FirstOrDefault(
					 delegate(BT_Produkt _prod)
					 {
						 return (_prod.Bezeichnung == "Erwachsene");
					 }
					 ) as BT_KrankenProdukt;
			}
		}
		#region  Methode VoreinstellungProduktJugendliche
		/// <summary>
		/// Bestimmt den VoreinstellungProduktJugendliche
		/// </summary>
		#endregion  Methode VoreinstellungProduktJugendliche

		protected BT_KrankenProdukt VoreinstellungProduktJugendliche
		{
			get
			{
				return this.VoreinstellungBL.Verkaufsproduktlist.Last().Produkt.FirstOrDefault(
					 delegate(BT_Produkt _prod)
					 {
						 return (_prod.Bezeichnung == "Jugendliche");
					 }
					 ) as BT_KrankenProdukt;
			}
		}
		#region  Methode VoreinstellungProduktKinder
		/// <summary>
		/// Bestimmt den VoreinstellungProduktKinder
		/// </summary>
		#endregion  Methode VoreinstellungProduktKinder

		protected BT_KrankenProdukt VoreinstellungProduktKinder
		{
			get
			{
				return this.VoreinstellungBL.Verkaufsproduktlist.Last().Produkt.FirstOrDefault(
					 delegate(BT_Produkt _prod)
					 {
						 return (_prod.Bezeichnung == "Kinder");
					 }
					 ) as BT_KrankenProdukt;
			}
		}
		#region  Methode PflegedatenErwachsene
		/// <summary>
		/// Bestimmt den PflegedatenErwachsene
		/// </summary>
		#endregion  Methode PflegedatenErwachsene

		protected BT_PflegerechnerDaten PflegedatenErwachsene
		{
			get
			{
				return this.VoreinstellungBL.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().FirstOrDefault();
			}
		}
		#region  Methode PflegedatenJugendliche
		/// <summary>
		/// Bestimmt den PflegedatenJugendliche
		/// </summary>
		#endregion  Methode PflegedatenJugendliche

		protected BT_PflegerechnerDaten PflegedatenJugendliche
		{
			get
			{
				return this.VoreinstellungBL.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().LastOrDefault();
			}
		}
		#region  Methode getPflegerechnerDaten
		/// <summary>
		/// Bestimmt den getPflegerechnerDaten
		/// </summary>
		/// <param name="alter"/>
		#endregion  Methode getPflegerechnerDaten
		protected override BT_PflegerechnerDaten getPflegerechnerDaten(int alter)
		{
			// The age threshold comes from the adult block and defaults to 16 when it is not set.
			// At exactly that age the adult data apply.
			if (alter >= this.PflegedatenErwachsene.UebergangsalterKind.GetValueOrDefault(16))
				return this.PflegedatenErwachsene;
			return this.PflegedatenJugendliche;
		}

		#region  Methode AngebotOeffnen
		/// <summary>
		/// Öffnet ein vorhandenes Angebot.
		/// </summary>
		/// <param name="_fs">Datenstrom mit dem Angebot (Datei, Puffer, ...)</param>
		/// <returns>true, falls  Angebot korrekt geladen wurde, ansonsten false</returns>
		#endregion  Methode AngebotOeffnen
		public override bool AngebotOeffnen(Stream _fs)
		{
			// The module name is fixed only after the base class has loaded the offer.
			if (!base.AngebotOeffnen(_fs))
				return false;
			// An offer saved without a module name is marked as Voll/Zusatz, and logging follows
			// it.
			if (this.Daten.Modulname == null)
			{
				this.Daten.Modulname = Modul.KV_VollZusatz.ToString();
				Log4BT.Applikation = this.Daten.Modulname;
			}
			else if (Log4BT.Applikation != null && Log4BT.Applikation != this.Daten.Modulname)
			{
				this.Daten.Modulname = Log4BT.Applikation;
			}
			return true;
		}
		#region  Methode ErzeugeKrankenProduktFuerPerson
		/// <summary>
		/// Erzeugt für die Person ein Kranken-Produkt im TAA, falls noch keines vorhanden ist
		/// </summary>
		/// <param name="_person"></param>
		#endregion  Methode ErzeugeKrankenProduktFuerPerson
		public override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
		{
			// Calling this a second time for the same person does nothing, so each person has at
			// most one health product.
			if (_person.HatKrankenProdukt(this.TAA))
				return;
			BT_KrankenProdukt prod = new BT_KrankenProdukt();
			prod.VersichertePerson.Add(new BT_VersichertePerson() { PartnerID = _person.PartnerID });
			// Each new product starts with exactly one tariff element.
			prod.Elementarprodukt.Add(new BT_Tarif() { ID = Guid.NewGuid().ToString(), });
			prod.ID = Guid.NewGuid().ToString();
			prod.Sparte = BT_ST_Sparte.Kranken;
			prod.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft.Bayerische };
			// All health products share the first sales product, and a new product takes its start
			// date from it.
			BT_Verkaufsprodukt vprod = this.TAA.Verkaufsprodukt.FirstOrDefault();
			if (vprod == null)
			{
				vprod = new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString(), };
				this.TAA.Verkaufsprodukt.Add(vprod);
				// Only a newly created sales product gets next month's first as its start; the
				// sales product itself keeps no start date here.
				prod.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
			}
			else
			{
				prod.SetBeginn(vprod.Beginn_DateTime);
			}
			vprod.Produkt.Add(prod);
		}
		#endregion
	}
}
