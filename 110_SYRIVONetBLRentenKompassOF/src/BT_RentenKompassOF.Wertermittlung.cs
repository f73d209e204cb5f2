/*
 * Builds the input-field tree for each tab of a pension-planning workflow and answers value
 * requests for single fields by their Schluessel. GetWorkFlow lists the fixed steps, and their
 * EfiName values match the tab keys that GetTabErfassungsfeld switches on. The value getters read
 * from the shared analysis data (AnalysePartnerDatenKunde), the customer person, the preset list
 * and the private, basis and subsidy calculators, and some keys fall through to BlLebenOF. Several
 * reads have side effects: requesting the Bedarf tab marks the analysis as separately performed,
 * and the net-income getters may recompute net income and provision and then clear
 * VersorgungNeuBerechnen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.RentenKompassOF
{
	/// <summary>
	/// BT_RentenKompass mit Oberflächenanbindung
	/// </summary>
	public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
	{
		#region Methoden

		/// <summary>
		/// In der Gruppe Allgemein: <br/>
		/// Besonderheit: Sperrt Gesellschaftsfeld, falls Risikoprofil "Rendite- oder Sicherheitsorientiert" <br/>
		/// Wird Generell immer aufgerufen und Enabled bzw. Disabled Gesellschaftsfeld (alle Mandanten)
		/// </summary>
		/// <param name="_gruppe"></param>
		/// <param name="_risiko"></param>
		/// <param name="_privatProdukt"></param>
		private void SperreAuswahlNBLBeiRenditeUndSicherheitsorientiert(BT_ErfassungsfeldInfo _gruppe, BT_ST_Risikoprofil? _risiko, BT_Produkt _privatProdukt)
		{
			// Only the first child keyed "Gesellschaft" is considered. If the group has no such
			// child, the method neither locks nor unlocks anything and leaves the product
			// untouched.
			var efi = _gruppe.KindInfos.Where(ge => ge.Schluessel == "Gesellschaft").FirstOrDefault();
			if (efi != null)
			{
				// _risiko is nullable, so a missing profile matches neither value and takes the
				// unlock branch.
				if (_risiko == BT_ST_Risikoprofil.Rendite || _risiko == BT_ST_Risikoprofil.Sicher)
				{
					efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
					// Reading the field's default value and writing it back discards the user's
					// company choice, and FuelleBipro then fills the private product from the same
					// standard company (PRITANIX). The private product therefore follows it whenever
					// the profile is return- or safety-oriented.
					efi.SetWert(efi.GetStandardWert(), false); // NBL sperren
					BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, _privatProdukt);
				}
				else
				{
					// Every other profile, including null, makes the field editable again. The
					// value already in the field is kept and is not reset.
					efi.RemoveKennzeichen(BT_Kennzeichen.NurAnzeige);
				}
			}
		}

		/// <summary>
		/// Erfasungsfelder für die Ueberschussgruppe
		/// </summary>
		/// <returns></returns>
		private BT_ErfassungsfeldInfo GetGruppeUeberschuss(BT_Produkt privatProdukt, BT_Produkt basisProdukt, BT_Produkt zulagenProdukt)
		{
			// Builds a parent group holding up to three calculator subgroups, in the order
			// private, subsidy and basis. Each subgroup's key and text are overwritten so the
			// children stay distinguishable inside the parent. The products are passed by ref only
			// into the calculators. Because this method's own parameters are by value, a product
			// the calculator replaces is not visible to this method's caller.
			BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("GruppeUeberschussbeteiligungInvestmentanlage", "Überschussverwendung oder Investmentanlage");
			BT_ErfassungsfeldInfo gruppePrivat = PrivatRechner.GetGruppeUeberschussInvestmentanlage(ref privatProdukt, VoreinstellungenEfiListe);
			gruppePrivat.Schluessel = "GruppeUeberschussPrivat";
			gruppePrivat.AnzeigeText = "PrivatRente";
			gruppe.Add(gruppePrivat);

			// The subsidy subgroup is added only with the Zulagenrente_erlaubt right; without it,
			// zulagenProdukt is not used at all.
			if (IstRechtVorhanden(BT_Rechtezugriff.Zulagenrente_erlaubt))
			{
				BT_ErfassungsfeldInfo gruppeZulage = ZulagenRechner.GetGruppeUeberschussInvestmentanlage(ref zulagenProdukt, VoreinstellungenEfiListe);
				gruppeZulage.Schluessel = "GruppeUeberschussZulage";
				gruppeZulage.AnzeigeText = "ZulagenRente";
				gruppe.Add(gruppeZulage);
			}

			BT_ErfassungsfeldInfo gruppeBasis = BasisRechner.GetGruppeUeberschussInvestmentanlage(ref basisProdukt, VoreinstellungenEfiListe);
			gruppeBasis.Schluessel = "GruppeUeberschussBasis";
			gruppeBasis.AnzeigeText = "BasisRente";
			gruppe.Add(gruppeBasis);
			return gruppe;
		}

		#region Erfassungsfelder

		/// <summary>
		/// Maps a tab key to a root field whose children come from the matching builder, and
		/// returns null for any unknown key. The keys must stay in step with the EfiName values in
		/// GetWorkFlow. _pruefen is passed on to every builder except the Bedarf one.
		/// </summary>
		public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
		{
			BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(_tabSchluessel);
			switch (_tabSchluessel)
			{
				case "Allgemein":
					{
						efi.AnzeigeText = "Einstellungen";
						efi.KindInfos = GetAllgemeinErfassungsfelder(_pruefen);
					}
					break;
				case "Personen":
					{
						efi.AnzeigeText = "Personen";
						efi.KindInfos = GetPersonenErfassungsfelder(_pruefen);
						// SetzeStandardWert is set on Personen, Bedarf and AngebotAngebotPlus,
						// while RechnenBeiWeiter is set only on Bedarf and AngebotAngebotPlus.
						efi.AddKennzeichen(BT_Kennzeichen.SetzeStandardWert);
					}
					break;
				case "Bedarf":
					{
						efi.AnzeigeText = "Bedarf";
						efi.KindInfos = GetBedarfErfassungsfelder();
						// Side effect on the shared analysis data: every request for the Bedarf
						// tab sets SeparatDurchgefuehrt, even if nothing is entered afterwards.
						AnalysePartnerDatenKunde.SeparatDurchgefuehrt = true;
						efi.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
						efi.AddKennzeichen(BT_Kennzeichen.SetzeStandardWert);
					}
					break;
				case "AngebotAngebotPlus":
					{
						efi.AnzeigeText = "AngebotPlus";
						efi.KindInfos = GetProduktErfassungsfelder(_pruefen);
						efi.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
						efi.AddKennzeichen(BT_Kennzeichen.SetzeStandardWert);
					}
					break;
				case "Ausgabe":
					{
						efi.AnzeigeText = "Ausgabe";
						List<BT_ErfassungsfeldInfo> list = BlLebenOF.GetAusgabeErfassungsfelder(_pruefen);

						// A null list is taken to mean that the screen output has not been
						// produced yet, so ErzeugeBildschirmausgabe is run once and the lookup is
						// repeated. A second null result is assigned as it is, without a further
						// retry.
						if (list == null)
						{
							ErzeugeBildschirmausgabe(null);
							list = BlLebenOF.GetAusgabeErfassungsfelder(_pruefen);
						}

						efi.KindInfos = list;
					}
					break;
				case "Antrag":
					{
						efi.AnzeigeText = "Antrag";
						efi.KindInfos = BlLebenOF.GetAntragErfassungsfelder(_pruefen);
					}
					break;
				case "Abschluss":
					{
						efi.AnzeigeText = "Abschluss";
						efi.KindInfos = BlLebenOF.GetAbschlussErfassungsfelder(_pruefen);
					}
					break;
				default:
					return null;
			}
			return efi;
		}

		#endregion

		/// <summary>
		/// Combines the workflow steps with an instruction whose step list is empty. It is virtual,
		/// so derived planners can supply their own frame.
		/// </summary>
		public virtual RahmenKundenrechner GetRahmenKundenrechner()
		{
			RahmenKundenrechner rahmenkundenrechner = new RahmenKundenrechner();
			rahmenkundenrechner.Workflow = GetWorkFlow();
			rahmenkundenrechner.Anleitung = new Anleitung();
			rahmenkundenrechner.Anleitung.Arbeitsschritte = new List<string>() { };
			return rahmenkundenrechner;
		}

		/// <summary>
		/// Returns a new list on each call, so callers may change it freely. Only the first step is
		/// a preset page, and every step starts as NichtsZuTun. The fourth step shows
		/// "AngebotPlus", but its EfiName has to stay "AngebotAngebotPlus" to hit the matching case
		/// in GetTabErfassungsfeld.
		/// </summary>
		public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			return new List<WorkFlowSchrittDaten>()
			{
				new WorkFlowSchrittDaten()
				{
					 DisplayName = "Einstellungen",
					 EfiName = "Allgemein",
					 IstVoreinstellungsSeite = true,
					 WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "Personen",
					EfiName = "Personen",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "Bedarf",
					EfiName = "Bedarf",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "AngebotPlus",
					EfiName = "AngebotAngebotPlus",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "Ausgabe",
					EfiName = "Ausgabe",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "Antrag",
					EfiName = "Antrag",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				},
				new WorkFlowSchrittDaten()
				{
					DisplayName = "Abschluss",
					EfiName = "Abschluss",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.NichtsZuTun
				}
			};
		}

		#region Wertermittlung

		public object GetWertVoreinstellungen(BT_ErfassungsfeldInfo _efi)
		{
			// The checks compare exact runtime types, so a derived field class, or a field of any
			// other T such as a date, falls through to null.
			if (_efi.GetType() == typeof(BT_ErfassungsfeldInfo<string>))
			{
				return GetWertVoreinstellung<string>(_efi.Schluessel);
			}
			if (_efi.GetType() == typeof(BT_ErfassungsfeldInfo<decimal?>))
			{
				return GetWertVoreinstellung<decimal?>(_efi.Schluessel);
			}
			if (_efi.GetType() == typeof(BT_ErfassungsfeldInfo<int?>))
			{
				return GetWertVoreinstellung<int?>(_efi.Schluessel);
			}
			if (_efi.GetType() == typeof(BT_ErfassungsfeldInfo<bool?>))
			{
				return GetWertVoreinstellung<bool?>(_efi.Schluessel);
			}
			return null;
		}

		private T GetWertVoreinstellung<T>(string _schluessel)
		{
			// Takes the first preset whose key matches. If that entry has a different generic
			// type, the as-cast yields null and default(T) is returned, which is null for string
			// and for the nullable types used by the caller.
			BT_ErfassungsfeldInfo<T> efi = VoreinstellungenEfiListe.FirstOrDefault((BT_ErfassungsfeldInfo x) => { return x.Schluessel == _schluessel; }) as BT_ErfassungsfeldInfo<T>;
			if (efi == null)
			{
				return default(T);
			}
			return efi.Wert;
		}

		/// <summary>
		/// ermittelt den Wert des Erfassungsfeldes Programmeinstellungen
		/// </summary>
		/// <param name="_efi">Erfassungsfeld</param>
		/// <returns>Wert des Erfassungsfeldes</returns>
		public object GetWertProgrammeinstellung(BT_ErfassungsfeldInfo _efi)
		{
			// Only these three keys are resolved here; every other key is handed to BlLebenOF.
			switch (_efi.Schluessel)
			{
				case "Inflationsbetrachtung":
					// Returns null rather than throwing when no program settings are loaded.
					return Programmeinstellung != null ? Programmeinstellung.Inflationsbetrachtung : null;
				case "Inflationsrate":
					return AnalysePartnerDatenKunde.Inflationsrate;
				case "SteigerungGrv":
					return AnalysePartnerDatenKunde.SteigerungGrv;
				default:
					return BlLebenOF.GetWertProgrammeinstellungen(_efi);
			}
		}

		/// <summary>
		/// liest die Eigenschaft am Objekt
		/// </summary>
		/// <param name="_efi">Schlüssel der Eigenschaft</param>
		/// <param name="_person">Objekt, das die Eigenschaft hat</param>
		/// <returns></returns>
		public object GetWertPerson(BT_ErfassungsfeldInfo _efi, object _person)
		{
			// GetWertPerson and GetWertSteuerdaten both delegate to the same getWertPersonObj and
			// differ only in the exception text. _person itself is passed on without being
			// checked.
			if (_efi == null)
				throw new ArgumentNullException("_efi", "GetWertPerson benötigt EFI");

			return BlLebenOF.getWertPersonObj(_efi, _person);
		}

		/// <summary>
		/// liest die Steuerdaten am Objekt
		/// </summary>
		/// <param name="_efi">Schlüssel der Steuerdaten</param>
		/// <param name="_person">Steuerdaten-Objekt</param>
		/// <returns></returns>
		public object GetWertSteuerdaten(BT_ErfassungsfeldInfo _efi, object _person)
		{
			if (_efi == null)
				throw new ArgumentNullException("_efi", "GetWertSteuerdaten benötigt EFI");

			return BlLebenOF.getWertPersonObj(_efi, _person);
		}

		/// <summary>
		/// Searches only the first income entry's previous-year list and returns the gross annual
		/// salary recorded for _jahr. It returns null when there is no income, no list or no entry
		/// for that year.
		/// </summary>
		private decimal? GetVorjahresGehalt(BT_Person _kunde, int _jahr)
		{
			if (_kunde.Einkommen != null && _kunde.Einkommen.Any())
			{
				BT_List<BT_VorjahresGehalt> vorjahresGehalt = _kunde.Einkommen.FirstOrDefault().VorjahresGehalt;
				if (vorjahresGehalt != null)
				{
					BT_VorjahresGehalt vjG = vorjahresGehalt.FirstOrDefault((BT_VorjahresGehalt x) => x.Jahr == _jahr);
					if (vjG != null)
						return vjG.BruttoJahresgehalt;
				}
			}
			return null;
		}

		/// <summary>
		/// Resolves the child at _index to "VP1" when it is assigned to the customer, or to "VP2"
		/// when it is assigned to the spouse or partner, checking the customer first. An index past
		/// the end, a null child, a missing assignment or an unmatched PartnerID all yield null.
		/// </summary>
		protected string GetKindZuordnung(BT_ZulagenRenteRechner _zulagenRechner, Int32 _index)
		{
			if ((_zulagenRechner.ZulagenDaten.Kinder != null) && ((_zulagenRechner.ZulagenDaten.Kinder.Count > _index) && (_zulagenRechner.ZulagenDaten.Kinder[_index] != null)) && (_zulagenRechner.ZulagenDaten.Kinder[_index].Zuordnung != null))
			{
				string zuordnung = _zulagenRechner.ZulagenDaten.Kinder[_index].Zuordnung.PartnerID;

				if (KundeAlsPerson != null && KundeAlsPerson.PartnerID == zuordnung)
					return BT_Enumerationen.BT_VP.VP1.ToString();
				if (EhegatteBzwLebenspartner != null && EhegatteBzwLebenspartner.PartnerID == zuordnung)
					return BT_Enumerationen.BT_VP.VP2.ToString();
			}
			return null;
		}

		/// <summary>
		/// ermittelt den Wert des Erfassungsfeldes Bedarfsermittlung
		/// </summary>
		/// <param name="_efi">Erfassungsfeld</param>
		/// <returns>Wert des Erfassungsfeldes</returns>
		public object GetWertBedarfsermittlung(BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new System.ArgumentNullException("_efi", "GetWertBedarfsermittlung benötigt EFI");

			String schluessel = _efi.Schluessel;
			switch (schluessel)
			{
				case "EinkommenBruttoMonat":
					{
						// Uses the tax year from the customer's income-tax data, or null if that
						// data is absent. Zero, negative and null results all return null, because
						// a lifted comparison with null is false. For example, 0m returns null.
						decimal? ret = KundeAlsPerson.GetBruttoMtlOhneVwl(KundeAlsPerson.Einkommenssteuer?.SteuerJahr);
						return ret > 0m ? ret : null;
					}
				case "NettoeinkommenVorgabeArt":
					{
						// The mode is read before the recomputation, and
						// BerechneNettoUndVersorgung runs on every read of this field.
						// VersorgungNeuBerechnen is then cleared because the recomputation has
						// just happened.
						BT_ST_NaeherungErfassung? netVorArt = BT_DMErweiterungen.GetNettoVorgabeArt(KundeAlsPerson);
						BerechneNettoUndVersorgung();
						VersorgungNeuBerechnen = false;
						return netVorArt != null ? netVorArt.ToString() : null;
					}
				case "EinkommenNettoMonat":
					{
						// Net income is computed lazily. It is computed only when none is stored
						// yet and a positive gross monthly income exists, which is the value held
						// in the netto variable. If the gross income is missing or zero, the
						// stored net (possibly null) is returned without any computation.
						if (KundeAlsPerson.GetNettoMtl() == null)
						{
							decimal? netto = BT_DMErweiterungen.GetEinkommenBruttoMonat(KundeAlsPerson);

							if (netto != null && netto > 0m)
							{
								BerechneNettoUndVersorgung();
								VersorgungNeuBerechnen = false;
							}
						}
						return KundeAlsPerson.GetNettoMtl();
					}
				case "EndAlter":
					// The end age comes from the private calculator, based on the current private
					// product.
					return PrivatRechner.GetWertVersicherungsschutz(_efi, GetPrivatProdukt());
				case "VersorgungswunschGesamt":
					// Takes the first desired provision of type Alter. It returns null both when
					// the list is null and when there is no such entry.
					return AnalysePartnerDatenKunde.GewuenschteVersorgung == null ? null : AnalysePartnerDatenKunde.GewuenschteVersorgung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter)?.Wert;
				case "VorgabeArtGrv":
					{
						var gesetzlicheRente = AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
						// Returns null when there is no statutory old-age provision.
						return gesetzlicheRente?.VorgabeArt.ToString();
					}
				case "GesetzlicheRenteInEur":
					return AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
				case "KaufkraftGrv":
					// The same call as for GesetzlicheRenteInEur, except that true is passed as
					// the extra argument.
					return AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter, true);
			}
				// Any key not matched above yields null.
				return null;
		}

		/// <summary>
		/// ermittelt den Wert des Erfassungsfeldes vorhandene Versorgung
		/// </summary>
		/// <param name="_efi">Erfassungsfeld</param>
		/// <returns>Wert des Erfassungsfeldes</returns>
		public object GetWertVorhandeneVersorgung(BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new System.ArgumentNullException("_efi", "GetWertVorhandeneVersorgung benötigt EFI");

			// Each Vorsorge key returns the monthly old-age provision for one legal form.
			// VersorgungslueckeNetto is computed only when a desired-provision list exists;
			// unknown keys yield null.
			switch (_efi.Schluessel)
			{
				//Art Rente -> rechtliche Gestaltung 
				case "VorsorgeDv40b":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Direktversicherung40b);
				case "VorsorgeDv3":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Direktversicherung3_63);
				case "VorsorgePf":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Pensionsfonds);
				case "VorsorgePk":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Pensionskasse);
				case "VorsorgeUk":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Unterstuetzungskasse);
				case "VorsorgePz":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Pensionszusage);
				case "VorsorgePrivat":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateVersicherung);
				case "VorsorgeZulage":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente);
				case "VorsorgeBasis":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente);
				case "VorsorgeWeitereEinkuenfte":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Sonstige);
				case "VorsorgeZusatzversorgungOeD":
					return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
				case "VersorgungslueckeNetto":
					return AnalysePartnerDatenKunde.GewuenschteVersorgung == null ? null : GetNettoRentenLuecke();
			}
			return null;
		}

		/// <summary>
		/// ermittelt den Wert des Erfassungsfeldes Versorgungswunsch
		/// </summary>
		/// <param name="_efi">Erfassungsfeld</param>
		/// <returns>Wert des Erfassungsfeldes</returns>
		public object GetWertVersorgungswunsch(BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
				throw new System.ArgumentNullException("GetWertVersorgungswunsch benötigt EFI");
			String schluessel = _efi.Schluessel;

			switch (schluessel)
			{
				case "Risikoprofil":
					{
						// A single profile is shown only if all three calculators' analysis data
						// agree. For example, with private Rendite and basis Sicher, the result is
						// null. The returned key is built from this planner's own analysis data,
						// not from the calculators' data.
						var privatRisikoProfil = PrivatRechner.AnalysePartnerDatenKunde.Risikoprofil;
						var basisRisikoprofil = BasisRechner.AnalysePartnerDatenKunde.Risikoprofil;
						var zulagenRisikoprofil = ZulagenRechner.AnalysePartnerDatenKunde.Risikoprofil;
						if (privatRisikoProfil == basisRisikoprofil && basisRisikoprofil == zulagenRisikoprofil)
						{
							BT_AnlegerprofilInfo anlegerprofil = BT_AnlegerprofilInfo.Create(AnalysePartnerDatenKunde, false);
							return anlegerprofil != null ? anlegerprofil.Schluessel : null;
						}

						return null;
					}
				case "VorgabeArt":
					{
						// The input mode is derived from the private product, and a missing
						// product or info gives null.
						BT_Produkt privatProdukt = GetPrivatProdukt();
						if (privatProdukt != null)
						{
							BT_VorgabeArtInfo vgInfo = BT_VorgabeArtInfo.Create(privatProdukt); //hier wird bei Privatrente erzeugt, da nicht aus AnalysePartnerdatenkunde abgelesen werden kann
							if (vgInfo != null)
								return vgInfo.Schluessel;
						}
					}
					return null;
				case "VorgabeWert":
					{
						BT_Produkt privatProdukt = GetPrivatProdukt();
						// The value depends on the private product's mode. A total monthly pension
						// gives the net gap, weighted to pension start only when the preset
						// Inflationsbetrachtung is true (null counts as false and gives Ohne). A
						// gross contribution gives the preset net contribution. Any other mode is
						// delegated to the private calculator.
						BT_VorgabeArtInfo vgInfo = privatProdukt == null ? null : BT_VorgabeArtInfo.Create(privatProdukt);
						if (vgInfo == null)
							return null;
						if (vgInfo.VorgabeArt == BT_VorgabeArtInfo.RenteMonatlichGesamt.VorgabeArt)
						{
							// Daten aus der Voreinstellung übernehmen
							if (Voreinstellungsdaten.Inflationsbetrachtung == true)
								return GetNettoRentenLueckeInflation(BT_GewichteterWert.Rentenbeginn);
							else
								return GetNettoRentenLueckeInflation(BT_GewichteterWert.Ohne);
						}

						if (vgInfo.VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.VorgabeArt)
							return GetVorgabewertNettobeitrag();

						return PrivatRechner.GetWertVersicherungsschutz(_efi, GetPrivatProdukt());
					}
			}
			return null;
		}

		/// <summary>
		/// Always returns a bool, never null, and unknown keys give false. The group key is true as
		/// soon as any one of the three pension types is being applied for.
		/// </summary>
		public object GetWertProduktauswahl(BT_ErfassungsfeldInfo _efi)
		{
			switch (_efi.Schluessel)
			{
				case "GruppeProduktauswahl":
					{
						if (IstAntragFuerPrivatRente() || IstAntragFuerBasisRente() || IstAntragFuerZulagenRente())
						{
							return true;
						}
						return false;
					}
				case "AuswahlPrivat":
					{
						if (IstAntragFuerPrivatRente())
							return true;
					}
					return false;
				case "AuswahlBasis":
					{
						if (IstAntragFuerBasisRente())
							return true;
					}
					return false;
				case "AuswahlZulage":
					{
						if (IstAntragFuerZulagenRente())
							return true;
					}
					return false;
				default:
					return false;
			}

		}

		#endregion

		#endregion
	}
}
