/*
 * Writes the value of one edited capture field into the existing contract carried by the analysis
 * parameters, choosing what to change by the field's key. Guards first return early when the
 * field, the parameters, the person or the person's analysis partner data are missing, or when the
 * field is flagged to skip its setter. Basic contract data is written here directly. Keys for
 * specific lines of business are handed to setter methods of this class, some of which get only
 * the contract and others the whole parameter list.
 */
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.AnalyseOF
{
	public partial class BT_AnalyseOF : SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
	{
				#region Getter-, Setter-, GetKosten- und Validierungsdelegate

		/// <summary>
		/// Keys that no case matches are ignored, so a new capture field changes nothing until a
		/// case is added for it.
		/// </summary>
		public void SetWertBestehenderVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
		{
			int ki = -1;

			// The skip flag is checked before anything else, so a field marked by a sibling (see
			// the "VtrgNbgJN" case) leaves the contract untouched.
			if (efi == null || parameterliste == null || parameterliste.Person == null || efi.IstSetterNichtAufrufen())
			{
				return;
			}

			BT_AnalysePartnerDaten analysePartnerDaten = null;
			BT_BestehenderVertrag vertrag = parameterliste.Vertrag;
			BT_Person person = parameterliste.Person;
			BT_Analyse analyse = parameterliste.Analyse;

			if (person != null)
			{
				analysePartnerDaten = person.GetAnalysePartnerDaten();
			}

			// Without partner data the field has no analysis to belong to, so the value is dropped
			// silently.
			if (analysePartnerDaten == null)
			{
				return;
			}

			// A missing contract halts in the debugger only when one is attached; otherwise it
			// returns with no trace.
			if (vertrag == null)
			{
				if (System.Diagnostics.Debugger.IsAttached)
				{
					System.Diagnostics.Debugger.Break();
				}
				return;
			}

			switch (efi.Schluessel)
            {
				#region Basiserfassung

				case "VersichertePerson":
					{
						// The text value names the target; the base class moves the contract
						// between persons based on it.
						base.VerschiebenBestehenderVertrag(efi.WertText(), person, vertrag);
						break;
					}
				case "VtrgNbgJN":
					{
						bool? wertBool = efi.WertBool();
						vertrag.SetBeiEvradorDranetra(wertBool);

						// Only on an actual update to "yes" is the sibling company field flagged,
						// which makes its own call of this method return at the guard above.
						if (efi.IstAktualisiert() && wertBool == true)
						{
							efi.SetGeschwisterInfoSetterNichtAufrufen("VtrgGesellschaft");
						}
						break;
					}
				case "VtrgGesellschaft":
					{
						string wertText = efi.WertText();
						// A company object is created only for non-blank text, but an existing one
						// always takes the text, so clearing the field blanks the name and keeps
						// the object.
						if (!string.IsNullOrWhiteSpace(wertText) && vertrag.Versicherungsunternehmen == null)
						{
							vertrag.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
						}
						if (vertrag.Versicherungsunternehmen != null)
						{
							vertrag.Versicherungsunternehmen.Name = wertText;
						}
						break;
					}
				case "VtrgBezeichnung":
					{
						string wertText = efi.WertText();
						vertrag.Bezeichnung = wertText;
						break;
					}
				case "VtrgVsnr":
					{
						string wertText = efi.WertText();
						// Same pattern as the company: the number object is created only for
						// non-blank text, but an existing one is overwritten even with a blank
						// value.
						if (!string.IsNullOrWhiteSpace(wertText) && vertrag.Vertragsnummer == null)
						{
							vertrag.Vertragsnummer = new BT_Vertragsnummer();
						}
						if (vertrag.Vertragsnummer != null)
						{
							vertrag.Vertragsnummer.Versicherungsscheinnummer = wertText;
						}

						break;
					}
				case "VtrgBeginn":
					{
						vertrag.Beginn_DateTime = efi.WertDatum();
						break;
					}
				case "VtrgEnde":
					{
						vertrag.Ablauf_DateTime = efi.WertDatum();
						// Every benefit module's date is kept equal to the contract end date.
						foreach (BT_Leistungsbaustein leistung in vertrag.Leistung)
						{
							leistung.Termin_DateTime = vertrag.Ablauf_DateTime;
						}

						break;
					}
				case "VtrgSummeUnbegrenzt":
					{
						bool? wertBool = efi.WertBool();

						// Checking sets the sum to -1. Unchecking clears it only while it still
						// holds -1, so a sum of 50000 entered after checking survives when the box
						// is later unchecked.
						if (wertBool == true)
						{
							vertrag.Vertragssumme = ki;
						}
						else if (wertBool == false && vertrag.Vertragssumme == ki)
						{
							vertrag.Vertragssumme = null;
						}

						break;
					}
				case "VtrgSumme":
					{
						// Overwrites whatever is stored, including the -1 unlimited sentinel.
						vertrag.Vertragssumme = efi.WertDezimal();
						break;
					}
				case "VtrgZw":
					{
						BT_ZahlweiseInfo.FuelleBipro(efi.WertText(), vertrag);
						break;
					}
				case "VtrgBeitrag":
					{
						// For a life contract whose company pension uses the matching financing
						// form, the amount is also stored as the employer contribution, then
						// always stored as the total contribution below.
						BT_LebenVertrag lebenVertrag = vertrag as BT_LebenVertrag;
						if (lebenVertrag != null)
						{
							if (lebenVertrag.BAV != null)
							{
								if (lebenVertrag.BAV.Finanzierungsform == BT_ST_Finanzierungsform.EntgeltumwandlungArbeitgeberfinanziert)
								{
									vertrag.SetBeitrag(efi.WertDezimal(), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
								}
							}
						}

						if( vertrag != null )
						{
							vertrag.SetBeitrag(efi.WertDezimal(), BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
						}

						break;
					}
				case "VtrgNotiz":
					{
						vertrag.Notiz = efi.WertText();
						break;
					}
				case "Wiedervorlage":
					{
						bool? wertBool = efi.WertBool();

						// A null answer leaves the current reminder setting unchanged.
						if (wertBool == true)
						{
							vertrag.TerminErinnerung = BT_ST_TerminErinnerung.Gewuenscht;
						}
						else if (wertBool == false)
						{
							vertrag.TerminErinnerung = BT_ST_TerminErinnerung.KeineErinnerung;
						}
						break;
					}
                #endregion

                #region Leben
                // Life keys get only the contract; the pension keys below need the whole parameter
                // list.
                case "VertragBuArt":
                case "VtrgBuAuszahlungsweise":
                case "VtrgBUWert":
                case "VtrgBUEnde":
                case "DreadDiseaseBaustein":
                case "DreadDiseaseLeistung":
                case "VertragAlterArt":
                case "VertragAlterWert":
                case "VtrgAlterEnde":
                case "VtrgTodArt":
                case "VtrgTodWert":
                case "VtrgTodEnde":
                case "RisikoVorgabeArt":
                case "RisikoLeistung":
                case "RisikoArt":
					{
						SetWertLebenVertrag(efi, vertrag);
						break;
					}
				case "VtrgSparte":
					{ 
						// Receives the whole parameter list rather than the contract.
						BT_RisikoSparteInfo.FuelleBipro(efi.WertText(), parameterliste);
						break;
					}
				case "VtrgTarifArt":
				case "VtrgDurchfuehrungsweg":
				case "VtrgFinanzForm":
				case "VtrgAGBeitrag":
					{
						SetWertLebenBavVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Kapital
				case "VtrgVermoegenArt":
				case "SonstigeTxt":
					{
						SetWertKapitalVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Unfall
				case "VtrgGrundsumme":
				case "VtrgHoechsstumme":
				case "VtrgRente":
                case "VtrgAssistance":
                case "VtrgUnfalltagegeld":
                case "VtrgUnfallAbTag":
				case "VtrgKrankenhaustagegeld":
				case "VtrgKosmetischeOp":
				case "VertragUebergangsleistung":
					{
						SetWertUnfallVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Krankenzusatz & Pflege
				case "VtrgZalrorixErgaenzungJN":
				case "VtrgZahnersatzJN":
				case "VtrgStationaerJN":
				case "VtrgStationaerAnzahlBetten":
				case "VtrgVorsorgeJN":
				case "VtrgKrankenhausTagegeldJN":
				case "VtrgKrankenhausTagegeldEur":
				case "VtrgPflegeTagEur":
				case "VtrgPflegeMonatEur":
				case "VtrgPflegeBahr":
                case "VtrgKrankentagegeldAnJN":
				case "VtrgKrankentagegeldANEur":
				case "VtrgKrankentagegeldAb":
				case "VtrgKrankenAuslandJN":
				case "VtrgTarif":
				case "Bkv":
					{
						SetWertKrankenzusatzPflegeVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region KFZ
				// Deductible keys for all contract types share one setter that takes only the
				// contract.
				case "VtrgSelbstbeteiligungJN":
				case "VtrgSelbstbeteiligungWert":
				case "VtrgSelbstbeteiligungKfzTk":
				case "VtrgSelbstbeteiligungKfzVk":
					{
						SetSelbstbeteiligung(efi, vertrag);
						break;
					}
				case "VtrgKfzKennzeichen":
				case "VtrgHsn":
				case "VtrgTsn":
				case "VtrgSfKfzHaftpflicht":
				case "VtrgSfVollkasko":
				case "VtrgKmProJahr":
				case "VtrgErstzulassung":
				case "VtrgErstzulassungVN":
				case "VertragGapDeckung":
				case "VtrgKasko":
					{
						SetWertKfzVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Recht
				// The remaining regions each forward their keys, with the parameter list, to one
				// setter per line of business.
				case "RisikoSparteVerkehr":
				case "RisikoSparteBeruf":
				case "RisikoSpartePrivat":
				case "RisikoSparteGrundstueckMiete":
				case "RisikoSparteStrafrecht":
					{
						SetWertRechtsschutzVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Sachgebaeude
				case "VersicherteGefahrenFeuer":
				case "VersicherteGefahrenLeitungswasser":
				case "VersicherteGefahrenSturm":
				case "VersicherteGefahrenElementar":
					{
						SetWertGebaeudeVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Sachhausrat
				case "VersicherteGefahrenElementarHausrat":
				case "VersicherteGefahrenUeberspannung":
				case "VersicherteGefahrenFahrrad":
				case "VersicherteGefahrenRueckstau":
				case "VersicherteGefahrenElektronik":
					{
						SetWertHausratVertrag(efi, parameterliste);
						break;
					}
				#endregion

				#region Sachimmobilie
				case "WohnenGebaeudeWertTyp":
				case "WohnenGebaeudeWert":
				case "WohnenBaujahr":
				case "WohnenFlaeche":
					{
						SetWertImmobilie(efi, parameterliste);
						break;
					}
				#endregion
			}
		}
		#endregion
	}
}
