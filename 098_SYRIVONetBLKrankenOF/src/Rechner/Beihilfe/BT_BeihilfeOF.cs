/*
 * Beihilfe health-insurance calculator that stamps the module name KV_Beihilfe onto its data and
 * builds the input screens for that module. Both constructors and AngebotOeffnen set the module
 * name, the logging application name and the capture version. GetWorkFlow,
 * GetEinstellungenErfassungsfelder and GetPersonenErfassungsfelder return freshly built page and
 * field trees on each call. GetWertPerson answers the ZuordnungKind key by matching a child's
 * Kind_03 relationship against the customer and partner, and passes every other key to the base
 * class. A lazily created second instance with the presets flag set and the same current user
 * serves as the presets calculator.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen;
using static SYRIVO.Net.BL.Kranken.Plausibilitäten.BT_BeihilfeTarife;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
	public partial class BT_BeihilfeOF : BT_KrankenOF
	{
		/// <summary>
		/// Backing field for RechnerFuerVoreinstellungen; it stays null until the getter first
		/// runs.
		/// </summary>
		private BT_BeihilfeOF m_rechnerFuerVoreinstellungen;

		protected override object GetWertPerson(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
		{
			if (_erfassungInfo == null)
			{
				return null;
			}
			string schluessel = _erfassungInfo.Schluessel;
			// Only ZuordnungKind is handled here. Example: the child's first Kind_03 relationship
			// has PartnerID 7 and the customer's PartnerID is 7, so "Kunde" is returned. The
			// customer is tested before the partner. Null is returned when there is no such
			// relationship or neither ID matches.
			if (schluessel == "ZuordnungKind")
			{
				BT_Person kunde = getKunde();
				BT_Person partner = getPartner();
				BT_Partnerbeziehung bT_Partnerbeziehung = _person.Partnerbeziehung.FirstOrDefault((BT_Partnerbeziehung _bez) => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03);
				if (bT_Partnerbeziehung != null && bT_Partnerbeziehung.PartnerID == kunde.PartnerID)
				{
					return BT_EnumPersonArt.Kunde.ToString();
				}
				if (bT_Partnerbeziehung != null && bT_Partnerbeziehung.PartnerID == partner.PartnerID)
				{
					return BT_EnumPersonArt.Partner.ToString();
				}
				return null;
			}
			return base.GetWertPerson(_erfassungInfo, _person);
		}

		/// <summary>
		/// Creates a new empty BT_Antrag for the base class. It then sets the module name, the
		/// logging application name and the capture version for KV_Beihilfe.
		/// </summary>
		public BT_BeihilfeOF()
			: base(new BT_Antrag())
		{
			base.Daten.Modulname = Modul.KV_Beihilfe.ToString();
			SetzeInfoVersionKundenrechner(false);
			Log4BT.Applikation = base.Daten.Modulname;
			base.Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_Beihilfe);
		}

		/// <summary>
		/// Same setup as the default constructor, but the module name is written to the supplied
		/// TAA.
		/// </summary>
		public BT_BeihilfeOF(BT_TAA _taa)
			: base(_taa)
		{
			_taa.Modulname = Modul.KV_Beihilfe.ToString();
			SetzeInfoVersionKundenrechner(false);
			Log4BT.Applikation = _taa.Modulname;
			base.Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_Beihilfe);
		}

		public BT_BeihilfeOF RechnerFuerVoreinstellungen
		{
			get
			{
				// The assignment goes through the setter, so the new instance gets
				// IstVoreinstellungBl = true. It also takes over this instance's current user.
				if (m_rechnerFuerVoreinstellungen == null)
				{
					RechnerFuerVoreinstellungen = new BT_BeihilfeOF
					{
						AktuellerBenutzer = AktuellerBenutzer
					};
					RechnerFuerVoreinstellungen.TAA.Modulname = Modul.KV_Beihilfe.ToString();
				}
				return m_rechnerFuerVoreinstellungen;
			}
			set
			{
				m_rechnerFuerVoreinstellungen = value;
				// Every instance assigned here is marked as a presets calculator, including one
				// set from outside.
				m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
			}
		}

		public override bool AngebotOeffnen(Stream _fs)
		{
			if (!base.AngebotOeffnen(_fs))
			{
				return false;
			}
			// Runs only after a successful base load, and overwrites whatever module name the
			// loaded data set.
			base.Daten.Modulname = Modul.KV_Beihilfe.ToString();
			return true;
		}

		/// <summary>
		/// Six steps, all with Kalkulierung_01; only the first is the presets page. The second
		/// step's display name depends on TAA.IstAngebotPlus() at the time of the call.
		/// </summary>
		public override List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			return new List<WorkFlowSchrittDaten>
			{
				new WorkFlowSchrittDaten
				{
					DisplayName = "Einstellungen",
					EfiName = "Allgemein",
					IstVoreinstellungsSeite = true,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				},
				new WorkFlowSchrittDaten
				{
					DisplayName = (TAA.IstAngebotPlus() ? "AngebotPlus" : "Angebot"),
					EfiName = "AngebotAngebotPlus",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				},
				new WorkFlowSchrittDaten
				{
					DisplayName = "Ausgabe",
					EfiName = "Ausgabe",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				},
				new WorkFlowSchrittDaten
				{
					DisplayName = "Prüfung",
					EfiName = "Gesundheit",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				},
				new WorkFlowSchrittDaten
				{
					DisplayName = "Antrag",
					EfiName = "Antrag",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				},
				new WorkFlowSchrittDaten
				{
					DisplayName = "Abschluss",
					EfiName = "Abschluss",
					IstVoreinstellungsSeite = false,
					WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Kalkulierung_01
				}
			};
		}

		/// <summary>
		/// Returns a single start-module group. Its children are the program-settings group and a
		/// "GruppeVoreinstellungen" node, which holds the offer-output settings and the reset
		/// button row if there is one.
		/// </summary>
		public override List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder()
		{
			SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo startModulGruppe = BT_BasisOF.GetStartModulGruppe();
			List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> list = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();
			List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> kindGruppen = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();
			KvGruppeProgSettings kvGruppeProgSettings = new KvGruppeProgSettings(this);
			kindGruppen.Add(kvGruppeProgSettings.GetGruppeEfis());
			SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");
			kindGruppen.Add(bT_ErfassungsfeldInfo);
			KvGruppeAngebotsAusgabeSettings kvGruppeAngebotsAusgabeSettings = new KvGruppeAngebotsAusgabeSettings(this);
			bT_ErfassungsfeldInfo.Add(kvGruppeAngebotsAusgabeSettings.GetGruppeEfis());
			SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo buttonZeileZuruecksetzen = GetButtonZeileZuruecksetzen();
			if (buttonZeileZuruecksetzen != null)
			{
				bT_ErfassungsfeldInfo.Add(buttonZeileZuruecksetzen);
			}
			startModulGruppe.KindInfos.AddRange(kindGruppen);
			list.Add(startModulGruppe);
			return list;
		}

		public override List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder()
		{
			List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> list = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();
			// The customer group is always added first. The message lookup below depends on that
			// order when it calls list.FirstOrDefault().
			SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gruppeKunde = GetGruppeKunde(true, true, true, null, true, false, false, false);
			list.Add(gruppeKunde);
			// The partner group is shown only when the partner has a Kranken product.
			bool hatPartnerProdukt = base.KrankenProdukt(getPartner()) != null;
			if (hatPartnerProdukt)
			{
				list.Add(GetGruppePartner(true, null, true, true, false));
			}
			if (base.AnzahlKinder > 0)
			{
				list.Add(GetGruppeKinder(null, true, true, false));
			}
			else if (base.KrankenProdukt(getKunde()) == null && base.KrankenProdukt(getPartner()) == null && AnzahlKinder == 0)
			{
				// Any exception here is swallowed, for example when the KundeVersichern field is
				// missing or of another type. The page is then built without the message.
				try
				{
					SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> kundeVersichern = list.FirstOrDefault().KindInfos.FirstOrDefault((SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _efi) => _efi.Schluessel == "KundeVersichern") as SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?>;
					kundeVersichern.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.InfoMeldung, BT_ST_Meldung.Keine, SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerVPEingeben));
				}
				catch
				{
				}
			}
			// Debug buttons are appended last, and only when the helper returns a group.
			SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo debugButtonsFuerProduktseite = GetDebugButtonsFuerProduktseite();
			if (debugButtonsFuerProduktseite != null)
			{
				list.Add(debugButtonsFuerProduktseite);
			}
			return list;
		}
	}
}
