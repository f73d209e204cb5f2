/*
 * Offers the choices for how statutory provision for the BU compass is set: an approximated full
 * or half Erwerbsminderungsrente, none, or customer input. It maps these choices to and from the
 * VorgabeArt of provision modules in BT_AnalysePartnerDaten. CreateGrvAlterBU and CreateGrv read a
 * stored VorgabeArt back into an entry through Create(BT_ST_NaeherungErfassung?). The FuelleBipro
 * methods resolve a list key with Create(string) and write its NaeherungErfassung onto existing or
 * newly added modules. Both lookups scan Alle in a fixed order, so that order decides which entry
 * wins when several match.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
	{
	/// <summary>
	/// The key is not always a NaeherungErfassung name: the two approximations use Versorgungsart
	/// names, and the no-pension entry uses "keine".
	/// </summary>
	public class BT_VorgabeBedarfBUKompass : BT_InfoMitSchluessel
		{
		#region Construktor

		/// <summary>
		/// Null only for KeineErwerbsminderungsrente, which lets Create(null) find that entry.
		/// </summary>
		private readonly BT_ST_NaeherungErfassung? naeherungErfassung;

		private BT_VorgabeBedarfBUKompass(string _schluessel, string _text, BT_ST_NaeherungErfassung? _naeherungErfassung)
			: base(_text, _schluessel)
			{
			naeherungErfassung = _naeherungErfassung;
			}

		#endregion Construktor

		#region Properties

		public BT_ST_NaeherungErfassung? NaeherungErfassung
			{
			get { return naeherungErfassung; }
			}

		#region statische Bereiche

		/// <summary>
		/// Each access returns a new instance, so entries are compared by key or by
		/// NaeherungErfassung.
		/// </summary>
		public static BT_VorgabeBedarfBUKompass VolleErwerbsminderungsrenteNaeherung
			{
			get { return new BT_VorgabeBedarfBUKompass(BT_ST_Versorgungsart.VolleErwerbsminderung.ToString(), "volle Erwerbsminderungsrente (Näherung)", BT_ST_NaeherungErfassung.Naeherung); }
			}

		public static BT_VorgabeBedarfBUKompass HalbeErwerbsminderungsrenteNaeherung
			{
			get { return new BT_VorgabeBedarfBUKompass(BT_ST_Versorgungsart.TeilweiseErwerbsminderung.ToString(), "halbe Erwerbsminderungsrente (Näherung)", BT_ST_NaeherungErfassung.Naeherung); }
			}

		public static BT_VorgabeBedarfBUKompass KeineErwerbsminderungsrente
			{
			get { return new BT_VorgabeBedarfBUKompass("keine", "keine Erwerbsminderungsrente", null); }
			}

		public static BT_VorgabeBedarfBUKompass Kundeneingabe
			{
			get { return new BT_VorgabeBedarfBUKompass(BT_ST_NaeherungErfassung.Kundeneingabe.ToString(), "Vorgabe Kunde", BT_ST_NaeherungErfassung.Kundeneingabe); }
			}

		/// <summary>
		/// Alle Einträge.
		/// </summary>
		private static IEnumerable<BT_VorgabeBedarfBUKompass> Alle()
			{
			yield return VolleErwerbsminderungsrenteNaeherung;
			yield return HalbeErwerbsminderungsrenteNaeherung;
			yield return KeineErwerbsminderungsrente;
			yield return Kundeneingabe;
			}

		public static List<BT_AuswahlEintrag<string>> Liste()
			{
			return new List<BT_AuswahlEintrag<string>>
				{
				VolleErwerbsminderungsrenteNaeherung.AuswahlEintrag(),
				HalbeErwerbsminderungsrenteNaeherung.AuswahlEintrag(),
				KeineErwerbsminderungsrente.AuswahlEintrag(),
				Kundeneingabe.AuswahlEintrag()
				};
			}

		#endregion statische Bereiche
		#endregion Properties

		#region statische Factory-Methoden

		public static BT_VorgabeBedarfBUKompass Create(BT_ST_NaeherungErfassung? _naeherungErfassung)
			{
			// Full and half both carry Naeherung, so Naeherung always returns the full entry,
			// which comes first in Alle. Null returns KeineErwerbsminderungsrente, and
			// Kundeneingabe returns the Kundeneingabe entry.
			return Alle().FirstOrDefault(_info => _info.NaeherungErfassung == _naeherungErfassung);
			}

		public static BT_VorgabeBedarfBUKompass Create(string _naeherungErfassungText)
			{
			return Alle().FirstOrDefault(_info => _info.Schluessel == _naeherungErfassungText);
			}

		public static BT_VorgabeBedarfBUKompass CreateGrvAlterBU(BT_AnalysePartnerDaten _analysePartnerDaten)
			{
			if (_analysePartnerDaten == null)
				return null;
			IEnumerable<BT_GesetzlicherVersorgungsbaustein> bausteine = _analysePartnerDaten.AbfrageGrvAlterBu();
			BT_ST_NaeherungErfassung? vorgabeArt = null;
			BT_ST_NaeherungErfassung? gesetzteVorgabeArt = null;
			foreach (BT_GesetzlicherVersorgungsbaustein baustein in bausteine)
				{
				// Two modules with different set values conflict, so no single entry fits and null
				// is returned.
				if (baustein.VorgabeArt.HasValue && gesetzteVorgabeArt.HasValue && gesetzteVorgabeArt.Value != baustein.VorgabeArt.Value)
					return null;
				if (baustein.VorgabeArt.HasValue)
					gesetzteVorgabeArt = baustein.VorgabeArt;
				// vorgabeArt keeps the last module's value even when it is unset. For example,
				// [Kundeneingabe, unset] ends with null and gives KeineErwerbsminderungsrente; an
				// empty sequence gives the same result.
				vorgabeArt = baustein.VorgabeArt;
				}
			return Create(vorgabeArt);
			}

		public static BT_VorgabeBedarfBUKompass CreateGrv(BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Versorgungsart _versArt)
			{
			if (_analysePartnerDaten == null)
				return null;
			BT_GesetzlicherVersorgungsbaustein baustein = _analysePartnerDaten.GetGesetzlicheVersorgung(_versArt);
			BT_ST_NaeherungErfassung? vorgabeArt = null;
			// Without a module for the requested type, the null lookup gives
			// KeineErwerbsminderungsrente, not null.
			if (baustein != null)
				vorgabeArt = baustein.VorgabeArt;
			return Create(vorgabeArt);
			}

		public static void FuelleBiproGrv(BT_AnalysePartnerDaten _analysePartnerDaten, string _vorgabeArt)
			{
			if (_analysePartnerDaten == null)
				return;
			BT_ST_Versorgungsart versArt = BT_ST_Versorgungsart.Berufsunfaehigkeit;
			BT_VorgabeBedarfBUKompass vorgabe = Create(_vorgabeArt);
			// An unknown key changes nothing, while "keine" is a known key and writes a null
			// VorgabeArt.
			if (vorgabe == null)
				return;
			// Reading and changing the existing provision list both happen under one lock on that
			// list. Checking for modules and adding one therefore run as a single step for other
			// code that locks the same list.
			lock (_analysePartnerDaten.VorhandeneVersorgung)
				{
				IEnumerable<BT_GesetzlicherVersorgungsbaustein> bausteine = _analysePartnerDaten.AbfrageGrvAlterBuTod();
				// Every module from AbfrageGrvAlterBuTod gets the value; only when there is none
				// is a single new Berufsunfaehigkeit module added.
				if (bausteine.Any())
					{
					foreach (BT_GesetzlicherVersorgungsbaustein baustein in bausteine)
						baustein.VorgabeArt = vorgabe.NaeherungErfassung;
					return;
					}
				var neuerBaustein = new BT_GesetzlicherVersorgungsbaustein
					{
					ArtID = versArt,
					VorgabeArt = vorgabe.NaeherungErfassung
					};
				_analysePartnerDaten.VorhandeneVersorgung.Add(neuerBaustein);
				}
			}

		public static void FuelleBiproTodWunsch(BT_AnalysePartnerDaten _analysePartnerDaten, string _vorgabeArt)
			{
			if (_analysePartnerDaten == null)
				return;
			BT_VorgabeBedarfBUKompass vorgabe = Create(_vorgabeArt);
			var baustein = _analysePartnerDaten.GewuenschteVersorgung
				.Where(_vers => _vers.ArtID == BT_ST_Versorgungsart.Tod)
				.FirstOrDefault() as BT_GewuenschterVersorgungsbaustein;
			// A Tod wish module is added only for a known key; an unknown key instead sets an
			// existing module's VorgabeArt to null.
			if (baustein == null && vorgabe != null)
				{
				baustein = new BT_GewuenschterVersorgungsbaustein { ArtID = BT_ST_Versorgungsart.Tod };
				_analysePartnerDaten.GewuenschteVersorgung.Add(baustein);
				}
			if (baustein != null)
				baustein.VorgabeArt = vorgabe != null ? vorgabe.NaeherungErfassung : null;
			}

		public static void FuelleBiproGesetzlicheVersorgung(BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Versorgungsart _versArt, string _vorgabeArt)
			{
			if (_analysePartnerDaten == null)
				return;
			BT_VorgabeBedarfBUKompass vorgabe = Create(_vorgabeArt);
			if (vorgabe == null)
				return;
			lock (_analysePartnerDaten.VorhandeneVersorgung)
				{
				// Updates the existing module of the given type or else adds one with that type;
				// an unknown key has already returned above without any change.
				BT_GesetzlicherVersorgungsbaustein baustein = _analysePartnerDaten.GetGesetzlicheVersorgung(_versArt);
				if (baustein != null)
					{
					baustein.VorgabeArt = vorgabe.NaeherungErfassung;
					return;
					}
				baustein = new BT_GesetzlicherVersorgungsbaustein
					{
					ArtID = _versArt,
					VorgabeArt = vorgabe.NaeherungErfassung
					};
				_analysePartnerDaten.VorhandeneVersorgung.Add(baustein);
				}
			}

		#endregion statische Factory-Methoden
		}
	}
