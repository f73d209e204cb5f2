/*
 * Writes the fields entered on the health insurance application pages into the application's data
 * objects. SetWert walks the top-level fields, and SetWertAntragKranken routes each one by its
 * key. The health-specific groups are written here. Everything else goes to the general
 * application logic in allgAntragOF, which gets Daten and AktuellerBenutzer before each call and
 * hands Daten back afterwards. Groups for other health and care cover are split by insured person,
 * then passed field by field, depth first, to SetWertSonstigeKrankenversicherung. That method
 * picks a setter by key, and some of those setters depend on values written earlier, so the order
 * of the fields in the tree matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Partner;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;



namespace SYRIVO.Net.BL.AntragKrankenOF
{
	public partial class BT_BLAntragKrankenOF : SYRIVO.Net.BL.AntragKranken.BT_BLAntragKranken, IBT_Oberflaechensteuerung
	{
		/// <summary>
		/// Applies one statutory-cover entry to the person's record. Every case except "HatZalrorix"
		/// writes into GesetzlicheKrankenversicherung, so that object is created first when it is
		/// missing.
		/// </summary>
		public void SetWertGesetzlicheKrankenversicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{
			// Because the record is created before the key is checked, an entry that arrives after
			// an empty "HatZalrorix" answer has removed the record brings it back as insured, with
			// MinValue for both dates.
			if (_person.GesetzlicheKrankenversicherung == null)
			{
				_person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung() { GesetzlichVersichert = true, VersichertSeit_DateTime = DateTime.MinValue, VersichertBis_DateTime = DateTime.MinValue };
			}

			// Keys not listed leave the record as it is, apart from the creation above.
			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "HatZalrorix":
					String _wert1_string = _erfassungsfeldInfo.WertText();
					// A null text is no answer and changes nothing; only the empty string removes
					// the whole record, in the last check below.
					if (_wert1_string != null)
					{ 
						// "nein" replaces the whole object, so a name, dates or arrears entered
						// before are dropped.
						if (_wert1_string == "nein")
							_person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung() { GesetzlichVersichert = false };
						if (_wert1_string == "besteht")
						{
							// A null end date marks cover that still exists. DateTime.MinValue
							// marks cover that has ended but has no end date yet; the "ZalrorixBis"
							// entry replaces it later.
							_person.GesetzlicheKrankenversicherung.VersichertBis_DateTime = null;
							_person.GesetzlicheKrankenversicherung.GesetzlichVersichert = true;
						}
						if (_wert1_string == "bestand")
						{
							_person.GesetzlicheKrankenversicherung.VersichertBis_DateTime = DateTime.MinValue;
							_person.GesetzlicheKrankenversicherung.GesetzlichVersichert = true;
						}
						if (String.IsNullOrEmpty(_wert1_string) == true)
							_person.GesetzlicheKrankenversicherung = null;
					}
					break;
				// The text and date entries below skip null values, so a null never clears a
				// stored name or date.
				case "ZalrorixBei":
					string _wert10_string = _erfassungsfeldInfo.WertText();
					if (_wert10_string != null)
						_person.GesetzlicheKrankenversicherung.ZalrorixName = _wert10_string;
					break;

				// "ZalrorixSeit" and "ZalrorixVon" both write the start date, so whichever is applied last
				// wins.
				case "ZalrorixSeit":
					DateTime? _wert20_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert20_datetime != null)
						_person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = _wert20_datetime;
					break;

				case "ZalrorixVon":
					DateTime? _wert21_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert21_datetime != null)
						_person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = _wert21_datetime;
					break;
				case "ZalrorixBis":
					DateTime? _wert30_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert30_datetime != null)
						_person.GesetzlicheKrankenversicherung.VersichertBis_DateTime = _wert30_datetime;
					break;
				case "HatZalrorixBeitragsrueckstand":
					// A null flag is skipped entirely here, unlike in the private cover setter;
					// false is stored and also clears the arrears start date.
					Boolean? _wert40_bool = _erfassungsfeldInfo.WertBool();
					if (_wert40_bool != null)
					{
						_person.GesetzlicheKrankenversicherung.Beitragsrueckstand = _wert40_bool;
						if ((_wert40_bool == true) != true)
							_person.GesetzlicheKrankenversicherung.BeitragsrueckstandSeit_DateTime = null;
					}
					break;
				case "ZalrorixBeitragsrueckstandSeit":
					DateTime? _wert50_datetime = _erfassungsfeldInfo.WertDatum();
					// The arrears start date is stored only while arrears are flagged true. If
					// this entry is applied before "HatZalrorixBeitragsrueckstand", the date is lost.
					if (_wert50_datetime != null)
						if ((_person.GesetzlicheKrankenversicherung.Beitragsrueckstand == true) == true)
							_person.GesetzlicheKrankenversicherung.BeitragsrueckstandSeit_DateTime = _wert50_datetime;
					break;
			}
		}

		/// <summary>
		/// Applies one free-medical-care entry to the person. This record has no insured flag:
		/// whether it exists, and whether its end date is null or set, carries the answer. "nein"
		/// and an empty answer remove it.
		/// </summary>
		public void SetWertFreieHeilfuersorge(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{
			if ((_person.FreieHeilfuersorge == null))
			{
				_person.FreieHeilfuersorge = new BT_FreieHeilfuersorge() { VersichertSeit_DateTime = DateTime.MinValue, VersichertBis_DateTime = DateTime.MinValue };
			}

			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "HatFreieHeilfuersorge":
					String _wert1_string = _erfassungsfeldInfo.WertText();
					if (_wert1_string != null)
					{
						// The per-partner marker is deleted on every non-null answer and set again
						// only for "nein", so it survives only while the latest answer is "nein".
						TechnischeDaten.LoescheEintrag("HatFreieHeilfuersorgeaufNeingesetzt " + _person.PartnerID);

						if (_wert1_string == "nein" || (String.IsNullOrEmpty(_wert1_string) == true))
						{
							_person.FreieHeilfuersorge = null;

							if (_wert1_string == "nein")
							{
								TechnischeDaten.SetzeWertZuSchluessel("HatFreieHeilfuersorgeaufNeingesetzt " + _person.PartnerID, "true");
							}

							// Leaving the switch here keeps the checks below from using the record
							// that was just set to null.
							break;
						}

						if (_wert1_string == "besteht")
						{
							_person.FreieHeilfuersorge.VersichertBis_DateTime = null;
						}

						if (_wert1_string == "bestand")
						{
							// Unlike the statutory and private setters, "bestand" keeps an end
							// date that was already entered and puts MinValue only in place of
							// null.
							if (_person.FreieHeilfuersorge.VersichertBis_DateTime == null)
							{
								_person.FreieHeilfuersorge.VersichertBis_DateTime = DateTime.MinValue;
							}
						}
					}

					break;
				case "FreieHeilfuersorgeBei":
					String _wert10_string = _erfassungsfeldInfo.WertText();
					if (_wert10_string != null)
					{
						_person.FreieHeilfuersorge.HeilfuersorgeName = _wert10_string;
					}
					break;
				case "FreieHeilfuersorgeSeit":
					DateTime? _wert20_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert20_datetime != null)
					{
						_person.FreieHeilfuersorge.VersichertSeit_DateTime = _wert20_datetime;
					}
					break;
				case "FreieHeilfuersorgeVon":
					DateTime? _wert21_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert21_datetime != null)
					{
						_person.FreieHeilfuersorge.VersichertSeit_DateTime = _wert21_datetime;
					}
					break;
				case "FreieHeilfuersorgeBis":
					DateTime? _wert30_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert30_datetime != null)
					{
						_person.FreieHeilfuersorge.VersichertBis_DateTime = _wert30_datetime;
					}
					break;
			}
		}

		/// <summary>
		/// Applies one private health cover entry. Besides the insured flag, the dates and the
		/// arrears, it keeps the hospital and sickness daily benefits as items of
		/// VersicherungssummeOderLeistung, one item per ArtID.
		/// </summary>
		public void SetWertPrivateKrankenversicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{
			if ((_person.PrivateKrankenversicherung == null))
			{
				_person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung() { VersichertSeit_DateTime = DateTime.MinValue, VersichertBis_DateTime = DateTime.MinValue };
			}

			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "HatPrivateKrankenversicherung":
					String _wert1_string = _erfassungsfeldInfo.WertText();
					if (_wert1_string != null)
					{ if (_wert1_string == "nein")
							_person.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung() { Versichert = false };
						if (_wert1_string == "besteht"){
							_person.PrivateKrankenversicherung.Versichert = true;
							_person.PrivateKrankenversicherung.VersichertBis_DateTime = null;
						}
						if (_wert1_string == "bestand"){
							_person.PrivateKrankenversicherung.Versichert = true;
							_person.PrivateKrankenversicherung.VersichertBis_DateTime = DateTime.MinValue;
						}
						if (String.IsNullOrEmpty(_wert1_string) == true)
							_person.PrivateKrankenversicherung = null;
						}
					break;
				case "PkvBei":
					String _wert10_string = _erfassungsfeldInfo.WertText();
					if (_wert10_string != null)
						_person.PrivateKrankenversicherung.PkvName = _wert10_string;
					break;

				case "PkvSeit":
					DateTime? _wert20_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert20_datetime != null)
						_person.PrivateKrankenversicherung.VersichertSeit_DateTime = _wert20_datetime;
					break;
				case "PkvVon":
					DateTime? _wert21_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert21_datetime != null)
						_person.PrivateKrankenversicherung.VersichertSeit_DateTime = _wert21_datetime;
					break;
				case "PkvBis":
					DateTime? _wert30_datetime = _erfassungsfeldInfo.WertDatum();
					if (_wert30_datetime != null)
						_person.PrivateKrankenversicherung.VersichertBis_DateTime = _wert30_datetime;
					break;
				case "HatPkvBeitragsrueckstand":
					Boolean? _wert40_bool = _erfassungsfeldInfo.WertBool();
					// The flag is stored even when it is null; any value other than true, null
					// included, clears the arrears start date.
					_person.PrivateKrankenversicherung.Beitragsrueckstand = _wert40_bool;
					if ((_wert40_bool == true) != true)
						_person.PrivateKrankenversicherung.BeitragsrueckstandSeit_DateTime = null;
					break;
				case "PkvBeitragsrueckstandSeit":
					DateTime? _wert50_datetime = _erfassungsfeldInfo.WertDatum();
					// The start date is kept only while the arrears flag is true, so it has to
					// come after "HatPkvBeitragsrueckstand".
					if (_wert50_datetime != null)
						if ((_person.PrivateKrankenversicherung.Beitragsrueckstand == true) == true)
							_person.PrivateKrankenversicherung.BeitragsrueckstandSeit_DateTime = _wert50_datetime;
					break;
				case "KrankenhausTagegeld":
					Int32? _wert60_int = _erfassungsfeldInfo.WertZahl();
					if (_wert60_int != null)
					{
						// Finds the existing hospital daily benefit or adds one in euros, so
						// repeated entries update one item instead of adding more. Example:
						// entering 50 and then 60 leaves a single item with Wert 60.
						var _versicherungssummeOderLeistung_Krankenhaus = _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.FirstOrDefault(v => v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld);
						if (_versicherungssummeOderLeistung_Krankenhaus == null)
						{
							_versicherungssummeOderLeistung_Krankenhaus = new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
							_person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.Add(_versicherungssummeOderLeistung_Krankenhaus);
						}

						_versicherungssummeOderLeistung_Krankenhaus.Wert = Convert.ToDecimal(_wert60_int);
					}
					break;
				case "Krankentagegeld":
					Int32? _wert61_int = _erfassungsfeldInfo.WertZahl();
					if (_wert61_int != null)
					{
						// Same find-or-add as above for the sickness daily benefit, keyed by its
						// own ArtID.
						var _versicherungssummeOderLeistung_Krankentagegeld = _person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.FirstOrDefault(v => v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld);
						if (_versicherungssummeOderLeistung_Krankentagegeld == null)
						{
							_versicherungssummeOderLeistung_Krankentagegeld = new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR };
							_person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.Add(_versicherungssummeOderLeistung_Krankentagegeld);
						}

						_versicherungssummeOderLeistung_Krankentagegeld.Wert = Convert.ToDecimal(_wert61_int);
					}
					break;
				case "HatVollkostenversicherung":
					Boolean? _wert70_bool = _erfassungsfeldInfo.WertBool();
					if (_wert70_bool != null)
						_person.PrivateKrankenversicherung.Vollversicherung = _wert70_bool;
					break;
			}
		}

		// SetWertSonstigeKrankenversicherung
		public void SetWertSonstigeKrankenversicherung(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person, BT_Antrag _antrag)
		{
			// Null input and fields marked by IstSetterNichtAufrufen return before any record is
			// created or changed.
			if ((_erfassungsfeldInfo == null) || (_person == null))
			{
				return;
			}
			if (_erfassungsfeldInfo.IstSetterNichtAufrufen() == true)
			{
				return;
			}
			// Only the rejected-application setter also receives the application. Keys not listed,
			// such as the group keys passed in by the recursive walk, do nothing.
			switch (_erfassungsfeldInfo.Schluessel)
			{
				case "HatZalrorix":
				case "ZalrorixBei":
				case "ZalrorixSeit":
				case "ZalrorixVon":
				case "ZalrorixBis":
				case "HatZalrorixBeitragsrueckstand":
				case "ZalrorixBeitragsrueckstandSeit":
					SetWertGesetzlicheKrankenversicherung(_erfassungsfeldInfo, _person);
					break;
				case "HatFreieHeilfuersorge":
				case "FreieHeilfuersorgeBei":
				case "FreieHeilfuersorgeSeit":
				case "FreieHeilfuersorgeVon":
				case "FreieHeilfuersorgeBis":
					SetWertFreieHeilfuersorge(_erfassungsfeldInfo, _person);
					break;
				case "HatPrivateKrankenversicherung":
				case "PkvBei":
				case "PkvSeit":
				case "PkvVon":
				case "PkvBis":
				case "KrankenhausTagegeld":
				case "HatVollkostenversicherung":
				case "Krankentagegeld":
				case "HatPkvBeitragsrueckstand":
				case "PkvBeitragsrueckstandSeit":
					SetWertPrivateKrankenversicherung(_erfassungsfeldInfo, _person);
					break;
				case "HatPrivatePflegeversicherung":
				case "PpvBei":
				case "PpvSeit":
				case "PpvVon":
				case "PpvBis":
				case "Pflegetagegeld":
				case "HatPpvBeitragsrueckstand":
				case "PpvBeitragsrueckstandSeit":
					SetWertPrivatePflegeversicherung(_erfassungsfeldInfo, _person);
					break;
				case "HatabgelehteKv":
				case "BeantragtBei":
				case "AblehnungGrund":
				case "DatumderAblenung":
					SetWertAbgelehteUndBeantragteVersicherung(_erfassungsfeldInfo, _person, _antrag);
					break;
				case "BeitragsbegrenzungBeiPpvFuerEhegatte":
				case "BeitragsfreieBeiPpvFuerSchueler":
				case "HatBerechtigungImStudententarif":
				case "HatPflegepflichtversicherung":
				case "PflegepflichtversicherungBei":
				case "PflegepflichtversicherungSeit":
					SetWertPrivatePflegepflichtversicherung(_erfassungsfeldInfo, _person);
					break;
			}
		}

		#region SetWert
		/// <summary>
		/// Übernimmt die Eingaben der Antragsseiten in die Datenobjekte. Die krankenspezifischen Teile
		/// (sonstige Kranken- und Pflegeversicherungen je versicherter Person, Antragsart, Gesundheitsfragen
		/// und Anlagen zum Antrag) werden hier geschrieben, alle übrigen Gruppen (Kundendaten, Zahlweg,
		/// Gruppentarifklausel, Erklärungen, Abschluss) über die allgemeine Antragslogik.
		/// </summary>
		/// <param name="_erfassungInfos">Erfassungsfelder mit Abhängigkeiten</param>
		public virtual void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
		{
			// With no list, nothing is written.
			if (_erfassungInfos == null)
			{
				return;
			}

			foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
			{
				BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
				// Each top-level field goes through the key routing, which descends into child
				// groups where needed.
				SetWertAntragKranken(efi);
			}
		}

		/// <summary>
		/// Keys this class writes itself, matched exactly as spelled. The default branch of
		/// SetWertAntragKranken uses them to recognise a wrapper that holds such groups.
		/// </summary>
		private static readonly string[] eigeneSchluessel =
		{
			"GruppeAntragAllgemein", "GruppeSonstigeKrankenversicherungen", "GruppeAntragGesundheit", "GruppeAntragAnlagen",
			"GuppeAntragLebenGesundheitErgaenzungPerson", "PosFrageListe", "AnlagenErfassenJN"
		};

		private void SetWertAntragKranken(BT_ErfassungsfeldInfo _efi)
		{
			switch (_efi.Schluessel)
			{
				// These two fields write straight into Antrag, whether they arrive at top level or
				// inside one of the groups below.
				case "PosFrageListe":
				case "AnlagenErfassenJN":
					SetWertAntragObj(_efi, Antrag);
					break;
				case "GruppeSonstigeKrankenversicherungen":
					SetWertSonstigeKrankenversicherungen(_efi);
					break;
				case "GruppeAntragAllgemein":
					// Kundendaten, Zahlweg, Gruppentarifklausel und Erklärungen kennt die allgemeine
					// Antragslogik; die sonstigen Versicherungen übergeht sie und werden hier geschrieben.
					SetWertAllgemein(_efi);
					// Only direct children with this key are picked up; one nested deeper is not
					// reached by this loop.
					foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos.Where(k => k.Schluessel == "GruppeSonstigeKrankenversicherungen"))
					{
						SetWertSonstigeKrankenversicherungen(kind);
					}
					break;
				case "GruppeAntragGesundheit":
				case "GruppeAntragAnlagen":
					// Children other than the two application fields are treated as question or
					// annex groups and go to SetWertRisikofragen.
					foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos)
					{
						if (kind.Schluessel == "PosFrageListe" || kind.Schluessel == "AnlagenErfassenJN")
						{
							SetWertAntragObj(kind, Antrag);
						}
						else
						{
							SetWertRisikofragen(kind);
						}
					}
					break;
				case "GuppeAntragLebenGesundheitErgaenzungPerson":
					// Angaben zur Person (Geschlecht) gehen an die allgemeine Antragslogik, die
					// Antragsart des Zusatz-Kompakt-Moduls steht in derselben Gruppe.
					foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos)
					{
						if (kind.Schluessel == "PosFrageListe")
						{
							SetWertAntragObj(kind, Antrag);
						}
						else
						{
							SetWertAllgemein(kind);
						}
					}
					break;
				default:
					// Eine Hülle (z.B. ein Expander) um eigene Gruppen wird durchlaufen, alles andere
					// schreibt die allgemeine Antragslogik.
					if (_efi.KindInfos.Any(k => eigeneSchluessel.Contains(k.Schluessel)))
					{
						foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos)
						{
							SetWertAntragKranken(kind);
						}
					}
					else
					{
						SetWertAllgemein(_efi);
					}
					break;
			}
		}

		/// <summary>
		/// Gibt das Feld an die allgemeine Antragslogik; sie arbeitet auf den aktuellen Daten, die
		/// danach zurückgenommen werden.
		/// </summary>
		private void SetWertAllgemein(BT_ErfassungsfeldInfo _efi)
		{
			allgAntragOF.Daten = Daten;
			allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;
			allgAntragOF.SetWertAllgAntragsdaten(_efi);
			// Without this copy back, a data object replaced by the helper would not be seen by
			// this class.
			Daten = allgAntragOF.Daten;
		}

		/// <summary>
		/// Bei mehreren versicherten Personen steht je Person eine Gruppe
		/// "GruppeSonstigeKrankenversicherungenVP" + n (n ab 1); bei einer Person stehen die Felder
		/// direkt in der Gruppe.
		/// </summary>
		private void SetWertSonstigeKrankenversicherungen(BT_ErfassungsfeldInfo _gruppe)
		{
			// Example: with three insured persons, the group
			// "GruppeSonstigeKrankenversicherungenVP2" goes to personen[1]. The suffixes "VP0" and
			// "VP4", or one that is not a number, are skipped.
			const string praefix = "GruppeSonstigeKrankenversicherungenVP";
			List<BT_Person> personen = GetVersichertePersonen();
			foreach (BT_ErfassungsfeldInfo kind in _gruppe.KindInfos)
			{
				int index;
				if (kind.Schluessel != null && kind.Schluessel.StartsWith(praefix))
				{
					if (int.TryParse(kind.Schluessel.Substring(praefix.Length), out index) && index >= 1 && index <= personen.Count)
					{
						SetWertSonstigeKrankenversicherungFelder(kind, personen[index - 1]);
					}
				}
				else if (personen.Count > 0)
				{
					// Any child without the prefix belongs to the first insured person; with no
					// insured persons it is dropped.
					SetWertSonstigeKrankenversicherungFelder(kind, personen[0]);
				}
			}
		}

		private void SetWertSonstigeKrankenversicherungFelder(BT_ErfassungsfeldInfo _efi, BT_Person _person)
		{
			// The field itself is applied before its children, all for the same person, so an
			// answer nested above its detail fields is written first, which the arrears date
			// depends on.
			SetWertSonstigeKrankenversicherung(_efi, _person, Antrag);
			foreach (BT_ErfassungsfeldInfo kind in _efi.KindInfos)
			{
				SetWertSonstigeKrankenversicherungFelder(kind, _person);
			}
		}

		/// <summary>
		/// Schreibt die Antworten der Gesundheitsfragen bzw. der Anlagen. Die versicherte Person steht
		/// als Zuordnung ("VP" + n) im Schlüssel jeder Frage; die Anlagen des Versicherungsnehmers, der
		/// nicht versicherte Person ist, tragen keine Zuordnung und gehen an seine eigene Risikoprüfung.
		/// </summary>
		private void SetWertRisikofragen(BT_ErfassungsfeldInfo _efi)
		{
			// The defaults null and empty string are passed on; only the policyholder case below
			// fills in a questionnaire list.
			List<BT_Fragenkomplex> fragenkomplexe = null;
			string zuordnung = "";
			// The cast yields null when the policyholder is not a BT_Person, which skips the case
			// below.
			BT_Person vn = TAA.GetVersicherungsnehmer() as BT_Person;
			// The address group counts as the policyholder's annexes only when the policyholder is
			// not also an insured person. The first health risk assessment is then used, and
			// without one nothing is written.
			if (_efi.Schluessel == "GruppeAnschrift" && vn != null && !GetVersichertePersonen().Any(p => p.PartnerID == vn.PartnerID))
			{
				var risiko = vn.GetKrankenRisikopruefung().FirstOrDefault();
				if (risiko == null)
				{
					return;
				}
				fragenkomplexe = risiko.Fragenkomplex;
			}

			var geaenderteFragen = new List<BT_EinfacheFrage>();
			// Same handover as in SetWertAllgemein: the helper works on the current Daten, and its
			// result is taken back afterwards.
			allgAntragOF.Daten = Daten;
			allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;
			allgAntragOF.SetWertFrageKomplexAusEfi(_efi, ref fragenkomplexe, ref zuordnung, ref geaenderteFragen);
			Daten = allgAntragOF.Daten;
		}
		#endregion SetWert
	}
}
