/*
 * Copies a customer-side value from a capture field into the advice data, choosing the target by
 * the field's key. Keys about disadvantages of ending an insurance go to static BT_LebenOF helpers
 * together with the current Beratung. Explanation and reason keys update entries in the Grund
 * collection of the employee recommendation, adding a missing entry first. The second method hands
 * each child field of a grouping field to a per-child setter.
 */
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenTOP;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
	public partial class BT_BeratungsbogenOF : BT_BavBasis
	{
		private void SetWertEfiBeratungKunde(BT_ErfassungsfeldInfo efi)
		{
			// A Beratung is fetched or created before the switch, so even keys that never use it,
			// or keys matching no case, leave one created.
			BT_Beratung beratung = GetBeratung() ?? LegeBeratungAn();

			switch (efi.Schluessel)
			{
				case "NachteilNeueAbschlusskosten":
				case "NachteilNeueProvisionskosten":
				case "NachteilStornokosten":
				case "NachteilVerlustGarantieverzinsung":
				case "NachteilWegfallVersicherterRisiken":
				case "NachteilNeueGesundheitspruefung":
				case "NachteilHoehererBeitrag":
				case "NachteilSteuerlicheAuswirkungen":
					{
						BT_LebenOF.SetWertBeendigungVersicherung(efi, beratung);
						break;
					}
				case "SollenVersicherungenWeiterbestehen":
					{
						// The field asks whether the insurances should continue, so its boolean is
						// negated before it is stored as the termination setting; true is stored
						// as false.
						BT_LebenOF.SetBeendigungVersicherung(efi.Schluessel, !efi.WertBool(), beratung);
						break;
					}
				case "NachteilFreieEingabe":
					{
						BT_LebenOF.SetBeendigungVersicherungText(efi.Schluessel, efi.WertText(), beratung);
						break;
					}
				case "Versorgungsluecke":
					{
						// An entry of this kind is added to Grund only if the rebuilt list has
						// none, so repeated calls keep a single entry, and the First call below
						// relies on finding the entry just added.
						if (ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_Erlaeuterung.DauerhafteVersorgungsluecke) == false)
						{
							GetEmpfehlungArbeitnehmer().Grund.Add(new BT_Erlaeuterung { ArtID = BT_ST_Erlaeuterung.DauerhafteVersorgungsluecke });
						}

						ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_Erlaeuterung.DauerhafteVersorgungsluecke).Zustimmung = efi.WertBool();

						break;
					}
				case "GehaltOberhalbBbg":
					{
						if (ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_Erlaeuterung.GehaltOberhalbBbgKeineSvErsparnis) == false)
						{
							GetEmpfehlungArbeitnehmer().Grund.Add(new BT_Erlaeuterung { ArtID = BT_ST_Erlaeuterung.GehaltOberhalbBbgKeineSvErsparnis });
						}

						ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_Erlaeuterung.GehaltOberhalbBbgKeineSvErsparnis).Zustimmung = efi.WertBool();

						break;
					}
				case "KvPflichtgrenzeUnterschritten":
					{
						if (ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_Erlaeuterung.UnterschreitungEntgeltgrenzeMoeglich) == false)
						{
							GetEmpfehlungArbeitnehmer().Grund.Add(new BT_Erlaeuterung { ArtID = BT_ST_Erlaeuterung.UnterschreitungEntgeltgrenzeMoeglich });
						}

						ErstelleErlaeuterungListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_Erlaeuterung.UnterschreitungEntgeltgrenzeMoeglich).Zustimmung = efi.WertBool();

						break;
					}
				case "Besonderheiten":
					{
						// This follows the same pattern as above, but for reason entries whose
						// description text, not a consent flag, receives the field value.
						if (ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundBav.Besonderheiten) == false)
						{
							GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundBav { ArtID = BT_ST_GrundBav.Besonderheiten });
						}

						ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundBav.Besonderheiten).Beschreibung = efi.WertText();

						break;
					}
				case "BesonderheitenDurchfuehrungsweg":
					{
						if (ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == BT_ST_GrundBav.BesonderheitenBAVDurchfuehrungsweg) == false)
						{
							GetEmpfehlungArbeitnehmer().Grund.Add(new BT_GrundBav { ArtID = BT_ST_GrundBav.BesonderheitenBAVDurchfuehrungsweg });
						}

						ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == BT_ST_GrundBav.BesonderheitenBAVDurchfuehrungsweg).Beschreibung = efi.WertText();

						break;
					}
			}
		}

		private void SetWertKundenentscheidungArbeitnehmer(BT_ErfassungsfeldInfo expander)
		{
			// Each child is handled on its own, and an expander with no children changes nothing.
			foreach (BT_ErfassungsfeldInfo childEfi in expander.KindInfos)
			{
				SetWertEfiKundenentscheidungArbeitnehmer(childEfi);
			}
		}
	}
}
