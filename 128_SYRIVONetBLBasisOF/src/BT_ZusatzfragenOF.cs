/*
 * Builds the "Zusatzfragen" group of input fields from the consultation records (BT_Beratung) kept
 * among a case's additional data, and writes edited values back into them.
 * GetZusatzfragenErfassungsfelder reads those records into one parent field holding nine keyed
 * child fields. SetWertZusatzfragen takes one edited field and stores its value, chosen by key, in
 * the last BT_Beratung, creating one first if none exists. The keys given to the factory when
 * building must match the switch cases when writing back, or edits for that field are dropped.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_ErfassungsfeldCI = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo;

namespace SYRIVO.Net.BL.BasisOF
{
	public static class BT_ZusatzfragenOF
	{
		public static BT_ErfassungsfeldCI GetZusatzfragenErfassungsfelder(this BT_BasisOF _allg)
		{
			BT_ErfassungsfeldCI infoOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusatzfragen", "Zusatzfragen");

			BT_ErfassungsfeldInfo<bool?> tmpI_1 = BT_ErfassungsfeldFabrik.InfoBool("InteresseLeben", "Lebensversicherung");
			// The flag is true if any BT_Beratung has this interest set to true; if no record
			// does, or none exist, it is false, so the field is never left null.
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).InteresseTerminLeben == true))
			{
				tmpI_1.Wert = true;
			}
			else
			{
				tmpI_1.Wert = false;
			}
			infoOberpunkt.Add(tmpI_1);

			BT_ErfassungsfeldInfo<bool?> tmpI_2 = BT_ErfassungsfeldFabrik.InfoBool("InteresseKranken", "Krankenversicherung");
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).InteresseTerminKranken == true))
			{
				tmpI_2.Wert = true;
			}
			else
			{
				tmpI_2.Wert = false;
			}
			infoOberpunkt.Add(tmpI_2);

			BT_ErfassungsfeldInfo<bool?> tmpI_3 = BT_ErfassungsfeldFabrik.InfoBool("InteresseSchaden", "Schadenversicherung");
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).InteresseTerminSchaden == true))
			{
				tmpI_3.Wert = true;
			}
			else
			{
				tmpI_3.Wert = false;
			}
			infoOberpunkt.Add(tmpI_3);

			BT_ErfassungsfeldInfo<bool?> tmpI_4 = BT_ErfassungsfeldFabrik.InfoBool("Interesse", "sonstiges");
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).InteresseTermin == true))
			{
				tmpI_4.Wert = true;
			}
			else
			{
				tmpI_4.Wert = false;
			}
			infoOberpunkt.Add(tmpI_4);

			BT_ErfassungsfeldInfo<string> tmpI_5 = BT_ErfassungsfeldFabrik.InfoString("InteresseText", "");
			// Text comes from the first record with a non-empty description; if there is none, the
			// value stays as the factory created it.
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && !string.IsNullOrEmpty((_z as BT_Beratung).InteresseTerminBeschreibung)))
			{
				tmpI_5.Wert = (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.First(_z => _z is BT_Beratung && !string.IsNullOrEmpty((_z as BT_Beratung).InteresseTerminBeschreibung)) as BT_Beratung).InteresseTerminBeschreibung;
			}
			infoOberpunkt.Add(tmpI_5);

			BT_ErfassungsfeldInfo<DateTime?> tmpI_6 = BT_ErfassungsfeldFabrik.InfoDatum("Folgetermin", "Datum eines Folgetermins zu den genannten Themenbereichen");
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).FolgeTermin_DateTime.HasValue))
			{
				tmpI_6.Wert = (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.First(_z => _z is BT_Beratung && (_z as BT_Beratung).FolgeTermin_DateTime.HasValue) as BT_Beratung).FolgeTermin_DateTime;
			}
			infoOberpunkt.Add(tmpI_6);

			BT_ErfassungsfeldInfo<string> tmpI_7 = BT_ErfassungsfeldFabrik.InfoString("WeitereGespraechTeilnehmer", "weitere Gesprächsteilnehmer");
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_Beratung && (_z as BT_Beratung).WeitereGespraechsTeilnehmer.Count > 0))
			{
				// Each participant becomes the partner's name when HolePartner finds the partner,
				// otherwise the raw PartnerID, and only the last one is kept: with three
				// participants, only the third is shown.
				tmpI_7.Wert = (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.First(_z => _z is BT_Beratung && (_z as BT_Beratung).WeitereGespraechsTeilnehmer.Count > 0)
				                            as BT_Beratung).WeitereGespraechsTeilnehmer.Select(_wg => _allg.HolePartner(_wg.PartnerID) != null ? _allg.HolePartner(_wg.PartnerID).NamensString(false) : _wg.PartnerID).Last();
			}
			infoOberpunkt.Add(tmpI_7);

			// Both duration fields read from the last record, which is the one SetWertZusatzfragen
			// writes to; with no record, both prefills are null.
			BT_Beratung beratung = _allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();
			BT_ErfassungsfeldInfo<DateTime?> tmpI_8 = BT_ErfassungsfeldFabrik.InfoMitVorbelegung("DauerGespraechVon", "Dauer des Gesprächs von", beratung?.GespraechBeginn_DateTime);
			tmpI_8.UpdateNoetig = true;
			infoOberpunkt.Add(tmpI_8);

			var ende = beratung?.GespraechEnde_DateTime;
			BT_ErfassungsfeldInfo<DateTime?> tmpI_9 = BT_ErfassungsfeldFabrik.InfoMitVorbelegung("DauerGespraechBis", "bis", ende);
			tmpI_9.UpdateNoetig = true;
			// A lifted comparison: if either time is null, it is false and no warning is added.
			// Equal times also warn, e.g. begin 10:00 and end 10:00.
			if (ende <= beratung?.GespraechBeginn_DateTime)
			{
				tmpI_9.Add(BT_ErfassungsfeldFabrik.InfoWarnung("Bitte Gesprächsdauer überprüfen"));
			}
			infoOberpunkt.Add(tmpI_9);

			return infoOberpunkt;
		}

		public static void SetWertZusatzfragen(this BT_BasisOF _allg, BT_ErfassungsfeldCI _info)
		{
			// Ensures at least one record exists, so that Last() below does not throw on an empty
			// sequence.
			if (_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
			{
				_allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
			}
			// Writes always go to the last record, while the flag, text, date and participant
			// fields shown by GetZusatzfragenErfassungsfelder may come from an earlier record.
			var item = _allg.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Last();
			// An unknown key matches no case and changes nothing, though an empty BT_Beratung may
			// already have been added above.
			switch (_info.Schluessel)
			{
				case "Interesse":
					{
						item.InteresseTermin = _info.WertBool();
						break;
					}
				case "InteresseLeben":
					{
						item.InteresseTerminLeben = _info.WertBool();
						break;
					}
				case "InteresseKranken":
					{
						item.InteresseTerminKranken = _info.WertBool();
						break;
					}
				case "InteresseSchaden":
					{
						item.InteresseTerminSchaden = _info.WertBool();
						break;
					}
				case "InteresseText":
					{
						item.InteresseTerminBeschreibung = _info.WertText();
						break;
					}
				case "Folgetermin":
					{
						item.FolgeTermin_DateTime = _info.WertDatum();
						break;
					}
				case "WeitereGespraechTeilnehmer":
					{
						// The participant is passed as text together with the case's partner list,
						// not stored directly on the record.
						item.GespraechspartnerAnlegen(_info.WertText(), _allg.Daten.Partnerliste());
						break;
					}
				case "DauerGespraechVon":
					{
						item.GespraechBeginn_DateTime = _info.WertDatum();

						break;
					}
				case "DauerGespraechBis":
					{
						item.GespraechEnde_DateTime = _info.WertDatum();
						break;
					}
			}
		}
	}
}
