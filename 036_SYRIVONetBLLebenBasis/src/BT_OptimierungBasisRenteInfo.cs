/*
 * Maps a basic pension (Basisrente) product's contribution type to one of two selectable entries,
 * and writes a chosen entry back. Each entry's key is the name of its BT_ST_Steuerfinanziert
 * value. Create and FuelleBipro use that key to translate between entries and
 * BasisRenteDaten.Beitragsart in opposite directions, and IstSteuerfinanziert builds on Create.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
	{
	/// <summary>
	/// A selectable entry that pairs a display text and key with the contribution type it stands
	/// for.
	/// </summary>
	public class BT_OptimierungBasisRenteInfo : BT_InfoMitSchluessel
		{
		#region Construktor

		private BT_OptimierungBasisRenteInfo(string _text, string _schluessel, BT_ST_Steuerfinanziert _steuerfinanziert)
			: base(_text, _schluessel)
			{
			Steuerfinanziert = _steuerfinanziert;
			}

		#endregion Construktor

		#region Properties

		public BT_ST_Steuerfinanziert Steuerfinanziert { get; set; }

		#region statische Bereiche

		/// <summary>
		/// Alle Einträge.
		/// </summary>
		public static IEnumerable<BT_OptimierungBasisRenteInfo> Alle()
			{
			yield return IndividuelleVorgabe;
			yield return SteuerfinanzierteVorgabe;
			}

		public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
			{
			yield return IndividuelleVorgabe.AuswahlEintrag();
			yield return SteuerfinanzierteVorgabe.AuswahlEintrag();
			}

		/// <summary>
		/// Each access builds a new instance, so entries are compared by Schluessel and never by
		/// reference.
		/// </summary>
		public static BT_OptimierungBasisRenteInfo SteuerfinanzierteVorgabe
			{
			get { return new BT_OptimierungBasisRenteInfo("Steuerfinanziert", BT_ST_Steuerfinanziert.Steuerfinanziert.ToString(), BT_ST_Steuerfinanziert.Steuerfinanziert); }
			}

		public static BT_OptimierungBasisRenteInfo IndividuelleVorgabe
			{
			get { return new BT_OptimierungBasisRenteInfo("Individuelle Vorgabe", BT_ST_Steuerfinanziert.NichtSteuerfinanziert.ToString(), BT_ST_Steuerfinanziert.NichtSteuerfinanziert); }
			}

		#endregion statische Bereiche
		#endregion Proprties

		#region statische Factory-Methoden

		public static BT_OptimierungBasisRenteInfo Create(string _schluessel)
			{
			// A null, empty or whitespace key yields null, and so does a key matching no entry.
			return string.IsNullOrWhiteSpace(_schluessel)
					? null
					: Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
			}

		public static BT_OptimierungBasisRenteInfo Create(BT_Elementarprodukt _lebenElementarprodukt)
			{
			if (_lebenElementarprodukt == null)
				return null;
			var rente = _lebenElementarprodukt as BT_Rente;
			if (rente == null || !rente.IstBasisRente())
				return null;
			// A basic pension without BasisRenteDaten counts as individually set, while data whose
			// Beitragsart is null yields null.
			if (rente.BasisRenteDaten == null)
				return IndividuelleVorgabe;
			BT_ST_Steuerfinanziert? beitragsart = rente.BasisRenteDaten.Beitragsart;
			// The enum name serves as the key, so Steuerfinanziert resolves to
			// SteuerfinanzierteVorgabe through Create(string).
			return !beitragsart.HasValue ? null : Create(beitragsart.ToString());
			}

		public static bool IstSteuerfinanziert(BT_Elementarprodukt _hv)
			{
			BT_OptimierungBasisRenteInfo info = Create(_hv);
			// False for null, non-rente and non-basic products and for an unset Beitragsart,
			// because Create then returns null or IndividuelleVorgabe.
			return info != null && info.Schluessel == SteuerfinanzierteVorgabe.Schluessel;
			}

		public static void FuelleBipro(string _schluessel, BT_Elementarprodukt _lebenElementarprodukt)
			{
			if (_lebenElementarprodukt == null)
				return;
			var rente = _lebenElementarprodukt as BT_Rente;
			if (rente == null || !rente.IstBasisRente())
				return;
			// BasisRenteDaten is created before the key is checked, so it exists afterwards even
			// when the key is empty or unknown.
			if ((rente.BasisRenteDaten == null) && (rente.BasisRenteDaten == null))
				rente.BasisRenteDaten = new BT_BasisRenteDaten();

			// Only a null or empty key clears Beitragsart; a whitespace key goes on to the lookup,
			// finds no entry and leaves Beitragsart unchanged.
			if (string.IsNullOrEmpty(_schluessel))
				{
				rente.BasisRenteDaten.Beitragsart = null;
				return;
				}
			BT_OptimierungBasisRenteInfo optimierungInfo = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
			if (optimierungInfo == null)
				return;
			rente.BasisRenteDaten.Beitragsart = optimierungInfo.Steuerfinanziert;
			}

		#endregion statische Factory-Methoden
		}
	}
