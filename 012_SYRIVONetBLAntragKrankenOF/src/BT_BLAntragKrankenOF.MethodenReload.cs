/*
 * Copies single captured form-field values, chosen by their Schluessel, onto a person's private
 * care insurance, compulsory care insurance and the application's prior or other insurance
 * records. Missing records are created before the value is applied, and the record is removed
 * again when the answer is "nein" or empty. An explicit "nein" also leaves a marker in
 * TechnischeDaten, keyed by a fixed prefix plus the PartnerID; any older marker is deleted first.
 * Field values that come back null leave the model unchanged. A recursive search finds the first
 * mandatory field whose key contains "OK" within a nested field tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;


namespace SYRIVO.Net.BL.AntragKrankenOF
{
	public partial class BT_BLAntragKrankenOF : BL.AntragKranken.BT_BLAntragKranken, Basis.IBT_Oberflaechensteuerung
	{
		#region METHODEN RELOAD

		#region METHODEN RELOAD PRIVATE PERSON

		/// <summary>
		/// Each call handles exactly one field. The insurance record is created first with both
		/// dates at DateTime.MinValue so every case can write to it. After a "nein" has set it to
		/// null, the next call for any key recreates it.
		/// </summary>
		public void SetWertPrivatePflegeversicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{ 
			if (_person.PrivatePflegeversicherung == null)
			{
				_person.PrivatePflegeversicherung = new BT_PrivatePflegeversicherung() { VersichertSeit_DateTime = DateTime.MinValue, VersichertBis_DateTime = DateTime.MinValue };
			}

			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "PpvSeit":
					DateTime? SEITDATUM = _erfassungsfeldInfo.WertDatum();
					if (SEITDATUM != null)
					{
						_person.PrivatePflegeversicherung.VersichertSeit_DateTime = SEITDATUM;
					}
					break;
				case "PpvBei":
					string wertBei = _erfassungsfeldInfo.WertText();
					if (wertBei != null)
					{
						_person.PrivatePflegeversicherung.PpvName = wertBei;
					}
					break;
				case "HatPrivatePflegeversicherung":
					string wert = _erfassungsfeldInfo.WertText();
					if (wert != null)
					{
						// The marker is removed before the answer is evaluated, so only a current
						// "nein" leaves it set. An empty answer also drops the insurance but
						// writes no marker.
						this.TechnischeDaten.LoescheEintrag("HatPpvaufNeingesetzt " + _person.PartnerID);
						if (wert == "nein" || string.IsNullOrEmpty(wert))
						{
							_person.PrivatePflegeversicherung = null;
							if (wert == "nein")
							{
								this.TechnischeDaten.SetzeWertZuSchluessel("HatPpvaufNeingesetzt " + _person.PartnerID, "true");
							}
						}
						else if (wert == "besteht")
						{
							// "besteht" means the insurance is still running, so any end date is
							// cleared.
							_person.PrivatePflegeversicherung.VersichertBis_DateTime = null;
						}
						else if (wert == "bestand")
						{
							// "bestand" puts in the MinValue placeholder only when no end date
							// exists, so a date already entered through PpvBis is kept.
							if (_person.PrivatePflegeversicherung.VersichertBis_DateTime == null)
							{
								_person.PrivatePflegeversicherung.VersichertBis_DateTime = DateTime.MinValue;
							}
						}
					}									
					break;
				case "PpvBis":
					DateTime? BISDATUM = _erfassungsfeldInfo.WertDatum();
					if (BISDATUM != null)
					{
						_person.PrivatePflegeversicherung.VersichertBis_DateTime = BISDATUM;
					}
					break;
				// PpvVon writes the same start date as PpvSeit, so whichever of the two fields is
				// applied last wins.
				case "PpvVon":
					DateTime? VONDATUM = _erfassungsfeldInfo.WertDatum();
					if (VONDATUM != null)
					{
						_person.PrivatePflegeversicherung.VersichertSeit_DateTime = VONDATUM;
					}
					break;
				case "Pflegetagegeld":
					decimal? wertBeitrag = _erfassungsfeldInfo.WertDezimal();
					if (wertBeitrag != null)
					{
						// The benefit record is created once as a daily care allowance in euros;
						// later calls only replace its Wert.
						if (_person.PrivatePflegeversicherung.VersicherungssummeOderLeistung == null)
						{
							_person.PrivatePflegeversicherung.VersicherungssummeOderLeistung = new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
						}
						_person.PrivatePflegeversicherung.VersicherungssummeOderLeistung.Wert = wertBeitrag;
					}
					break;
				case "HatPpvBeitragsrueckstand":
					// Unlike the other cases, a null bool is stored as well. Any value other than
					// true, whether false or null, also clears the arrears date.
					bool? wertBool = _erfassungsfeldInfo.WertBool();
					_person.PrivatePflegeversicherung.Beitragsrueckstand = wertBool;
					if (wertBool != true)
					{
						_person.PrivatePflegeversicherung.BeitragsrueckstandSeit_DateTime = null;
					}
					break;
				case "PpvBeitragsrueckstandSeit":
					DateTime? BRseit = _erfassungsfeldInfo.WertDatum();
					// The arrears start date is accepted only while Beitragsrueckstand is already
					// true. HatPpvBeitragsrueckstand must therefore be applied before this field
					// for the date to be kept.
					if (BRseit != null && _person.PrivatePflegeversicherung.Beitragsrueckstand == true)
					{
						_person.PrivatePflegeversicherung.BeitragsrueckstandSeit_DateTime = BRseit;
					}
					break;
			}
		}

		/// <summary>
		/// Static variant for the compulsory care insurance. It creates an empty record on demand
		/// and applies one field per call in the same way.
		/// </summary>
		public static void SetWertPrivatePflegepflichtversicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{
			if (_person.PrivatePflegepflichtversicherung == null)
			{
				_person.PrivatePflegepflichtversicherung = new BT_PrivatePflegepflichtversicherung();
			}

			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "BeitragsbegrenzungBeiPpvFuerEhegatte":
					string wertBegrenzung = _erfassungsfeldInfo.WertText();
					if (wertBegrenzung != null)
					{
						// The text is turned into the enum value through
						// BT_DatenAllgemein.GetEnumAusText.
						_person.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung = BT_DatenAllgemein.GetEnumAusText<BT_ST_BeitragsbegrenzungPflegeversicherung>(wertBegrenzung);
					}
					break;
				case "BeitragsfreieBeiPpvFuerSchueler":
					string wertBeitragsfrei = _erfassungsfeldInfo.WertText();
					if (wertBeitragsfrei != null)
					{
						_person.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung = BT_DatenAllgemein.GetEnumAusText<BT_ST_BeitragsfreiheitPflegeversicherung>(wertBeitragsfrei);
					}
					break;
				case "HatBerechtigungImStudententarif":
					bool? wertStudent = _erfassungsfeldInfo.WertBool();
					if (wertStudent != null)
					{
						_person.PrivatePflegepflichtversicherung.StudententarifPflegeversicherung = wertStudent;
					}
					break;
				case "HatPflegepflichtversicherung":
					string wert = _erfassungsfeldInfo.WertText();
					if (wert != null)
					{
						// "nein" and "besteht" set Versichert to false or true, and an empty
						// string removes the whole record. Any other non-null text leaves the
						// record unchanged.
						if (wert == "nein")
						{
							_person.PrivatePflegepflichtversicherung.Versichert = false;
						}
						else if (wert == "besteht")
						{
							_person.PrivatePflegepflichtversicherung.Versichert = true;
						}
						else if (string.IsNullOrEmpty(wert))
						{
							_person.PrivatePflegepflichtversicherung = null;
						}
					}
					break;
				case "PflegepflichtversicherungBei":
					string wertBei = _erfassungsfeldInfo.WertText();
					if (wertBei != null)
					{
						_person.PrivatePflegepflichtversicherung.VersichertBei = wertBei;
					}
					break;
				case "PflegepflichtversicherungSeit":
					DateTime? SEITDATUM = _erfassungsfeldInfo.WertDatum();
					if (SEITDATUM != null)
					{
						_person.PrivatePflegepflichtversicherung.VersichertSeit_DateTime = SEITDATUM;
					}
					break;
			}
		}
		#endregion

		#region METHODEN RELOAD ANTRAG

		/// <summary>
		/// setzt den Wert des Übergebenen Erfassungsfelds
		/// </summary>
		public void SetWertAbgelehteUndBeantragteVersicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person, BT_Antrag _antrag)
		{
			// The person's record is looked up by PartnerID. If none exists, a new one linked
			// through GekuendigtVon is appended before the switch, so the entry exists even when
			// the field value turns out null.
			var antragvor = _antrag.GetVorNebenVersicherung(_person.PartnerID);
			if (antragvor == null)
			{
				antragvor = new BT_VorNebenVersicherung();
				antragvor.GekuendigtVon = new BT_GekuendigtVon() { PartnerID = _person.PartnerID };
				_antrag.VorNebenVersicherung.Add(antragvor);
			}
			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "AblehnungGrund":
					string grund = _erfassungsfeldInfo.WertText();
					if (grund != null)
					{
						antragvor.Ablehnungsgrund = grund;
					}
					break;
				case "DatumderAblenung":
					DateTime? datumAbl = _erfassungsfeldInfo.WertDatum();
					if (datumAbl != null)
					{
						// The rejection date is kept in GekuendigtZum_DateTime.
						antragvor.GekuendigtZum_DateTime = datumAbl;
					}
					break;
				case "HatabgelehteKv":
					string wertHatAblehnung = _erfassungsfeldInfo.WertText();
					if (wertHatAblehnung != null)
					{
						this.TechnischeDaten.LoescheEintrag("abgelehteKVaufNeingesetzt " + _person.PartnerID);

						// "nein" or an empty answer removes this person's record from the list.
						// "beantragt" keeps the record but clears the rejection reason and date.
						// The marker follows the same delete-then-set rule as for the care
						// insurance.
						if (wertHatAblehnung == "nein" || string.IsNullOrEmpty(wertHatAblehnung))
						{
							_antrag.VorNebenVersicherung.Remove(antragvor);
							if (wertHatAblehnung == "nein")
							{
								this.TechnischeDaten.SetzeWertZuSchluessel("abgelehteKVaufNeingesetzt " + _person.PartnerID, "true");
							}
						}
						else if (wertHatAblehnung == "beantragt")
						{
							antragvor.Ablehnungsgrund = null;
							antragvor.GekuendigtZum_DateTime = null;
						}
					}
					break;
				case "BeantragtBei":
					string wert = _erfassungsfeldInfo.WertText();
					if (wert != null)
					{
						// A new insurer object is built from the raw text, replacing any earlier
						// one.
						antragvor.Versicherungsunternehmen = new BT_Versicherungsunternehmen(wert);
					}
					break;
			}
		}

		private void SetztFrageAmPosAufFalse(BT_Antrag _antrag)
		{

			// Fetches or creates the norm-risk check, sets FragenAmPOS to false and replaces any
			// previous results with a list holding one empty Pruefergebnis.
			BT_Antragspruefung antraspruef = this.SucheErstelleAntragspruefung(BT_ST_ArtAntragspruefung.Normrisikopruefung);
			antraspruef.FragenAmPOS = false;
			antraspruef.Pruefergebnis = new BT_List<BT_Pruefergebnis>();
			antraspruef.Pruefergebnis.Add(new BT_Pruefergebnis());


		}
		#endregion
		#endregion


		#region METHODEN UEBERNAHME
		/// <summary>
		/// Überprüft ob der Übernehmen Button angeklickt werden kann oder nicht
		/// </summary>
		private BT_ErfassungsfeldInfo UebernehmenButtonAktualisiert(List<BT_ErfassungsfeldInfo> _efiListe)
		{
			// An empty list yields null; this also ends the recursion at leaf fields.
			if (_efiListe.Count == 0)
			{
				return null;
			}
			// The current level is searched before any children. The first match is a field whose
			// key contains "OK", case-sensitively, and that carries the Pflichtfeld flag.
			var efi = _efiListe.Find(_efi => _efi.Schluessel.Contains("OK") && _efi.BesitztKennzeichen(BT_Kennzeichen.Pflichtfeld));
			if (efi == null)
			{
				// Children are searched depth-first in list order, and the first hit is returned.
				// For example, if the second field's children hold a mandatory "AntragOK" and the
				// third field's children hold another, the second field's match is returned.
				foreach (BT_ErfassungsfeldInfo _efiFt in _efiListe)
				{
					// Fields with null or empty KindInfos are skipped.
					if (_efiFt.KindInfos != null)
					{
						if (_efiFt.KindInfos.Count > 0)
						{
							var aktualisiert = this.UebernehmenButtonAktualisiert(_efiFt.KindInfos);
							if (aktualisiert != null)
							{
								return aktualisiert;
							}
						}
					}
				}
			}
			else
			{
				return efi;
			}
			return null;

		}

        #endregion
    }
}
