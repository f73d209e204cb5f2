/*
 * Sets up the allowance application form and reads values for its fields. It registers display
 * texts and comparison conditions that link the customer's address data to the
 * standing-application sections, with an extra set for a spouse when one is present. The value
 * getters read the prior-year salary, the responsible tax office's name and the
 * standing-application flag from partner and allowance objects, choosing what to return by the
 * field key. Prior-year salary entries are found by matching enum names inside the field key; one
 * variant only reads them and another creates missing entries.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.AntragOF;

namespace SYRIVO.Net.BL.AntragLebenOF
{
	public partial class BT_BLAntragLebenOF : AntragLeben.BT_BLAntragLeben, Basis.IBT_Oberflaechensteuerung
	{
		/// <summary>
		/// Adds conditions and display texts to the given form node, keyed by dotted paths of group
		/// keys such as "GruppeAnschriftKunde.Vorname". The spouse part runs only when the
		/// application has further TAAs and the form has the expected groups.
		/// </summary>
		private void SetBedingungenfuerZulagenantrag(BT_ErfassungsfeldInfo antrag)
		{
			// Each path prefix ends in a dot so a field key can be appended directly, e.g.
			// kundeName + "Geburtsort" gives "GruppeAnschriftKunde.Geburtsort".
			string kundeName = "GruppeAnschriftKunde" + ".";
			string kundeEhegatteName = "GruppeDauerantragKunde" + "." + "GruppeDauerantragsteller_Kunde" + ".";
			
			#region Anzeigetext
			// The label is built from literal text pieces (key null) and field references (text
			// null), giving e.g. "Antragsteller/in (Vorname Nachname)".
			BT_BedingungFabrik.CreateAnzeigeText("GruppeDauerantragKunde" + "." + "GruppeDauerantragsteller_Kunde",
				new[] {
				new Tuple<string, object>(null, "Antragsteller/in ("),
				new Tuple<string, object>(kundeName + "Vorname", null),
				new Tuple<string, object>(null, " "),
				new Tuple<string, object>(kundeName + "Nachname", null),
				new Tuple<string, object>(null, ")") });
			#endregion
			
			#region Bedingungen setzen
			// Links the customer's birthplace to the birthplace field in the standing-application
			// customer section.
			BT_BedingungGenerator bg = BT_BedingungFabrik.Wert(kundeName + "Geburtsort", BT_Vergleich.Ungleich, "", kundeEhegatteName + "Geburtsort",
                      new[] { new Tuple<string, object>(kundeName + "Geburtsort", null) });
			antrag.AddBedingung(bg);
			#endregion
			
			#region Wenn der Kunde einen Ehegatten hat
			// Each guard below protects a lookup that follows, so removing one can cause a null
			// reference or an index out of range.
			if (TAA.WeitereTAAs.Count > 0)
			{
				if (antrag.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeKundendaten") != null)
				{
					// Requires at least two child groups, because the spouse's data group is read
					// at index 1.
					if (antrag.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeKundendaten").KindInfos.Count > 1)
					{
						if (antrag.KindInfos.Any(k => k.Schluessel == "GruppeDauerantragEhegatte"))
						{
							// Takes the key of the second child as the spouse's data group, e.g.
							// "GruppeKundendaten.<key>.".
							string kundendatenEhegatteName = "GruppeKundendaten" + "." + antrag.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeKundendaten").KindInfos[1].Schluessel + ".";
							string ehegatteteilName = "GruppeDauerantragEhegatte" + "." + "GruppeDauerantragsteller_Kunde" + ".";
							bg = BT_BedingungFabrik.Wert(kundendatenEhegatteName + "Geburtsort", BT_Vergleich.Ungleich, "", ehegatteteilName + "Geburtsort",
							                             new[] { new Tuple<string, object>(kundendatenEhegatteName + "Geburtsort", null) });
							antrag.AddBedingung(bg);
							
							var ehegatteEFI = antrag.KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeDauerantragEhegatte").KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeDauerantragsteller_Partner");
							if (ehegatteEFI != null)
							{
								// The key matched above, so this path is always
								// "GruppeDauerantragEhegatte.GruppeDauerantragsteller_Partner.".
								string kundendatenEhegatte2Name = "GruppeDauerantragEhegatte" + "." + ehegatteEFI.Schluessel + ".";
								// The five conditions below tie the customer's name, nationality,
								// birthplace and birth date to the same fields in the spouse's
								// standing-application section.
								BT_BedingungGenerator bgname1 = BT_BedingungFabrik.Wert(kundeName + "Nachname", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "Nachname",
								                                                        new[] { new Tuple<string, object>(kundeName + "Nachname", null) });
								BT_BedingungGenerator bgname2 = BT_BedingungFabrik.Wert(kundeName + "Vorname", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "Vorname",
								                                                        new[] { new Tuple<string, object>(kundeName + "Vorname", null) });
								BT_BedingungGenerator bgstaats = BT_BedingungFabrik.Wert(kundeName + "Staatsangehoerigkeit", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "Staatsangehoerigkeit",
								                                                         new[] { new Tuple<string, object>(kundeName + "Staatsangehoerigkeit", null) });
								BT_BedingungGenerator bgort = BT_BedingungFabrik.Wert(kundeName + "Geburtsort", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "Geburtsort",
								                                                      new[] { new Tuple<string, object>(kundeName + "Geburtsort", null) });
								BT_BedingungGenerator bgdat = BT_BedingungFabrik.Wert(kundeName + "Geburtsdatum", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "Geburtsdatum",
								                                                      new[] { new Tuple<string, object>(kundeName + "Geburtsdatum", null) });
								BT_BedingungGenerator bgsteuer = null;
								// The && chain short-circuits, so each FirstOrDefault runs only
								// after the matching Any has succeeded. The tax ID condition is
								// built only when a SteuerID node exists under
								// GruppeKundendaten.GruppeAnschrift and has no children of its
								// own.
								if (antrag.KindInfos.Any(k => k.Schluessel == "GruppeKundendaten") &&
								    antrag.KindInfos.Where(k => k.Schluessel == "GruppeKundendaten").FirstOrDefault().KindInfos.Any(k => k.Schluessel == "GruppeAnschrift") &&
								    antrag.KindInfos.Where(k => k.Schluessel == "GruppeKundendaten").FirstOrDefault().KindInfos.Where(k => k.Schluessel == "GruppeAnschrift").FirstOrDefault().KindInfos.Any(k => k.Schluessel == "SteuerID") &&
								    antrag.KindInfos.Where(k => k.Schluessel == "GruppeKundendaten").FirstOrDefault().KindInfos.Where(k => k.Schluessel == "GruppeAnschrift").FirstOrDefault().KindInfos.Where(k => k.Schluessel == "SteuerID").FirstOrDefault().KindInfos.Count == 0)
								{
									bgsteuer = BT_BedingungFabrik.Wert(kundeName + "SteuerID", BT_Vergleich.Ungleich, "", kundendatenEhegatte2Name + "SteuerID",
									                                   new[] { new Tuple<string, object>(kundeName + "SteuerID", null) });
								}
								
								// Two labels share one target key. The first uses the customer's
								// names and the second uses the names from the spouse section.
								Tuple<string, string, string> ehegatteBz = BT_BedingungFabrik.CreateAnzeigeText("GruppeDauerantragEhegatte" + "." + ehegatteEFI.Schluessel,
								                                                                                new[] {
								                                                                                new Tuple<string, object>(null, "Antragsteller/in (Ehegatte "),
								                                                                                new Tuple<string, object>(kundeName + "Vorname", null),
								                                                                                new Tuple<string, object>(null, " "),
								                                                                                new Tuple<string, object>(kundeName + "Nachname", null),
								                                                                                new Tuple<string, object>(null, ")") });
								Tuple<string, string, string> ehegatte2Bz = BT_BedingungFabrik.CreateAnzeigeText("GruppeDauerantragEhegatte" + "." + ehegatteEFI.Schluessel,
								                                                                                 new[] {
								                                                                                 new Tuple<string, object>(null, "Antragsteller/in (Ehegatte "),
								                                                                                 new Tuple<string, object>(kundendatenEhegatte2Name + "Vorname", null),
								                                                                                 new Tuple<string, object>(null, " "),
								                                                                                 new Tuple<string, object>(kundendatenEhegatte2Name + "Nachname", null),
								                                                                                 new Tuple<string, object>(null, ")") });

								antrag.AddBedingung(bgname1);
								antrag.AddBedingung(bgname2);
								// The conditions are registered only after all of them have been
								// built, and bgsteuer is the only one that can be missing.
								antrag.AddBedingung(bgstaats);
								antrag.AddBedingung(bgort);
								antrag.AddBedingung(bgdat);
								if (bgsteuer != null)
								{
									antrag.AddBedingung(bgsteuer);
								}
								// The labels go straight into Bedingungen and do not pass through
								// AddBedingung like the generators above.
								antrag.Bedingungen.Add(ehegatteBz);
								antrag.Bedingungen.Add(ehegatte2Bz);								
							}							
						}
					}
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Builds a normal date field, then switches its type to the month/year format.
		/// </summary>
		private BT_ErfassungsfeldInfo<DateTime?> GetMMJJJJDatumEfi(string _schluessel, string _anzeigetext)
		{
			var efi = BT_ErfassungsfeldFabrik.InfoDatum(_schluessel, _anzeigetext);
			efi.Typ = BT_Typ.DatumMMJJJJ;
			return efi;
		}
		
		/// <summary>
		/// Returns the name of the person's responsible tax office, or null if the partner is not a
		/// BT_Person, has no tax office, or the office cannot be resolved.
		/// </summary>
		public object GetWertZustaendigesFinanzamtName(BT_ErfassungsfeldInfo _erfassungsInfo, object _partner)
		{
			BT_Person kunde = _partner as BT_Person;
			if (kunde != null)
			{
				if (kunde.ZustaendigesFinanzamt != null)
				{
					// Searches the main TAA first, then the first further TAA. If there is no
					// further TAA, the ?. operator turns that second lookup into null.
					BT_Partner finanzamt = TAA.GetPartner(kunde.ZustaendigesFinanzamt) ?? TAA.WeitereTAAs.FirstOrDefault()?.GetPartner(kunde.ZustaendigesFinanzamt);
					if (finanzamt != null)
					{
						return finanzamt.Name;
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Gets the value of Vorjahresgehalt.
		/// </summary>
		/// <param name="_erfassungsInfo">Erfassungsfeld.</param>
		/// <param name="_partner">Person.</param>
		public object GetWertVorjahresGehaltObj(BT_ErfassungsfeldInfo _erfassungsInfo, object _partner)
		{
			if (_erfassungsInfo == null)
				return null;
			
			var Person = (_partner as BT_Person);
			
			if (Person != null)
			{
				return GetWertVorjahresGehalt(_erfassungsInfo, Person);
			}
			
			return null;
		}
		
		/// <summary>
		/// Finds the prior-year salary entry for the field key, then picks the property to return
		/// based on the same key.
		/// </summary>
		public object GetWertVorjahresGehalt(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
		{
			BT_VorjahresGehalt vgem = GetVorjahresGehalt(_erfassungsfeldInfo.Schluessel, _person);

			// This key returns a bool that says whether a matching entry exists. It never returns
			// a property value.
			if (_erfassungsfeldInfo.Schluessel == "HatAuslaendischeEinnahme")
			{
				return vgem != null;
			}

			if (vgem != null)
			{
				// These are substring tests, checked in order, so a key containing both "Von" and
				// "Bis" returns Von_DateTime.
				if (_erfassungsfeldInfo.Schluessel.Contains("Von"))
					return vgem.Von_DateTime;
				if (_erfassungsfeldInfo.Schluessel.Contains("Bis"))
					return vgem.Bis_DateTime;

				if (_erfassungsfeldInfo.Schluessel.Contains("Waehrung"))
				{
					if (vgem.Waehrung == null) return null;
					// Returns the currency as a string through the nullable value's ToString.
					return vgem.Waehrung.Value.ToString();
				}

				if (_erfassungsfeldInfo.Schluessel == "EuRenteLandwirtMitgliedsnummerderAlterskasse")
				{
					return vgem.NummerAlterskasse;
				}

				// Any other key with a match falls back to the gross annual salary.
				return vgem.BruttoJahresgehalt;
			}

			return null;
		}
		
		/// <summary>
		/// Holt einen Wert aus der Objekthierarchie auf dem angegebenen Objekt.
		/// </summary>
		/// <param name="_erfassungsInfo">Erfassungsinfo.</param>
		/// <param name="_zulagen">Objekt.</param>
		/// <returns>Wert der Eigenschaft.</returns>
		public object GetWertZulagenrenteObj(BT_ErfassungsfeldInfo _erfassungsInfo, object _zulagen)
		{
			if (_erfassungsInfo == null)
				return null;

			var zulagenrente = _zulagen as BT_ZulagenRente;

			if (zulagenrente != null)
			{
				return GetWertZulagenrente(_erfassungsInfo, zulagenrente);
			}

			return null;
		}
		
		/// <summary>
		/// Gets the value of zulagenrente.
		/// </summary>
		/// <returns>The value of zulagenrente.</returns>
		/// <param name="_erfassungsInfo">Erfassungs info.</param>
		/// <param name="_zulagenrente">Zulagenrente.</param>
		public static object GetWertZulagenrente(BT_ErfassungsfeldInfo _erfassungsInfo, BT_ZulagenRente _zulagenrente)
		{
			string schl = _erfassungsInfo.Schluessel;
			var BTZulagenDaten = _zulagenrente.ZulagenDaten;
			
			if (BTZulagenDaten == null)
			{
				return null;				
			}

			if (schl == "Dauerantraggewuenscht")
			{
				return BTZulagenDaten.DauerantragGewuenscht;
			}
			
			return null;
		}

		/// <summary>
		/// Read-only lookup that returns the first entry of the matching type from the first income
		/// that has one. It does not create anything.
		/// </summary>
		private static BT_VorjahresGehalt GetVorjahresGehalt(string _efischluessel, BT_Person _person)
		{
			BT_ST_GehaltArt? passendenum = GetPassendeEnum(_efischluessel);

			if (passendenum == null) return null;
			if (_person.Einkommen.Count == 0) return null;
			var eink = _person.Einkommen.FirstOrDefault(ek => ek.VorjahresGehalt.Any(vg => vg.ArtID == passendenum));
			if (eink == null) return null;

			return eink.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == passendenum);
		}
		
		/// <summary>
		/// Get-or-create variant. If there is no income, a new one is added to hold the entry. If
		/// no income has an entry of this type, the new entry goes into the first income that
		/// already has prior-year salaries, or else into the first income. An existing entry is
		/// returned unchanged.
		/// </summary>
		private static BT_VorjahresGehalt GetundAddVorjahresGehalt(string _efischluessel, BT_Person _person)
		{
			var passendenum = GetPassendeEnum(_efischluessel);
			
			if (passendenum == null) return null;
			BT_Einkommen eink;
			
			if(_person.Einkommen.Count == 0)
			{
				eink = new BT_Einkommen();
				_person.Einkommen.Add(eink);
				return AddneuesVorjahresGehalt(eink , passendenum);
			}
			
			eink = _person.Einkommen.FirstOrDefault(ek =>ek.VorjahresGehalt.Any( vg => vg.ArtID == passendenum));
			
			if(eink == null)
			{
				eink = _person.Einkommen.FirstOrDefault(ek =>ek.VorjahresGehalt.Any());
				if(eink == null)
					eink = _person.Einkommen.FirstOrDefault();
				
				return AddneuesVorjahresGehalt(eink, passendenum);
			}
			
			return eink.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == passendenum);
		}
		
		/// <summary>
		/// Scans every BT_ST_GehaltArt name for an ordinal substring of the key. No match returns
		/// null, one match returns that value, and a second match returns Sonstiges straight away.
		/// For example, a key that contains two different enum names yields Sonstiges.
		/// </summary>
		private static BT_ST_GehaltArt? GetPassendeEnum(string _efischluessel)
		{
			Array enumValues = Enum.GetValues(typeof(BT_ST_GehaltArt));
			// -1 marks that no match has been found yet.
			int posintenum = -1;

			foreach (var item in enumValues)
			{
				string name = Enum.GetName(typeof(BT_ST_GehaltArt), item);
				if (_efischluessel.Contains(name))
				{
					if (posintenum != -1)
					{
						return BT_ST_GehaltArt.Sonstiges;
					}
					posintenum = (int)item;
				}
			}

			if (posintenum == -1) return null;
			return (BT_ST_GehaltArt)posintenum;
		}
		
		private static BT_VorjahresGehalt AddneuesVorjahresGehalt(BT_Einkommen _einkommen, BT_ST_GehaltArt? _gehaltart)
		{
			// The new entry carries only its type and is appended to the given income, which must
			// not be null.
			BT_VorjahresGehalt newVG = new BT_VorjahresGehalt { ArtID = _gehaltart };
			_einkommen.VorjahresGehalt.Add(newVG);			
			return newVG;
		}
		
		/// <summary>
		/// Returns the person's first BT_SteuerlichesKind data, adding a new one if there is none,
		/// so repeated calls return the same instance.
		/// </summary>
		private static BT_SteuerlichesKind GetSteuerlichesKind(BT_Person _kind)
		{
			var SK = _kind.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();			
			if (SK == null)
			{
				SK = new BT_SteuerlichesKind();
				_kind.ZusaetzlichePartnerdaten.Add(SK);
			}
			
			return SK;
		}
	}
}
