/*
 * Wraps each member of the BT_STE_BauausfuehrungBasis enum as a BT_EnumItem and turns a member's
 * text back into such an item. Each static property builds a new instance on every read. That
 * instance has Wert set to one enum member and EnumTyp set to the enum type. GetEnumItem compares
 * its input with the text of each property's Wert in declaration order. It returns a fresh
 * instance for the first match, or throws a BT_Exception when nothing matches.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	/// <summary>
	/// Eine Spezielle Liste
	/// </summary>
 	[BT_EnumKlasse()]
	public class BT_EnumBauausfuehrungBasis : BT_EnumItem
	{
		/// <summary>
		/// Naturschieferdach oder Kupferdach
		/// </summary>
		public static BT_EnumBauausfuehrungBasis NaturschieferdachKupferdach_001
		{
			// The getter uses an object initializer, so every read allocates a separate object. A
			// caller that changes Wert or EnumTyp on the returned item affects only that object,
			// not later reads of this or any other property.
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.NaturschieferdachKupferdach_001, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		/// <summary>
		/// The remaining properties repeat this pattern; only the enum member stored in Wert
		/// differs.
		/// </summary>
		public static BT_EnumBauausfuehrungBasis NatursteinKeramikaussenwaende_002
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.NatursteinKeramikaussenwaende_002, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis InnausbauMitStuckarbeiten_003
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.InnausbauMitStuckarbeiten_003, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis FussboedenMitNaturstein_004
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.FussboedenMitNaturstein_004, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis LeichtmetallOderHolzsprossenfenster_005
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.LeichtmetallOderHolzsprossenfenster_005, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis Edelholztueren_006
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.Edelholztueren_006, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis HochwertigeSanitaere_007
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.HochwertigeSanitaere_007, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis WaermepumpenheizungUnd_008
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.WaermepumpenheizungUnd_008, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis PhotovolltaikanlagenZur_009
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.PhotovolltaikanlagenZur_009, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis Schwimmbecken_010
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.Schwimmbecken_010, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		/// <summary>
		/// The 5xx and 9xx members are built the same way as the others. Their numeric suffix is
		/// just part of the member name and matters to the lookup only as part of that text.
		/// </summary>
		public static BT_EnumBauausfuehrungBasis PVCBodenAufEstrich_501
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.PVCBodenAufEstrich_501, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis EinfachesFensterglas_502
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.EinfachesFensterglas_502, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis OhneBadDusche_503
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.OhneBadDusche_503, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis Ofenheizung_504
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.Ofenheizung_504, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis EinfacheBausausfuehrung_901
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.EinfacheBausausfuehrung_901, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis NormaleBauausfuehrung_902
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.NormaleBauausfuehrung_902, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		public static BT_EnumBauausfuehrungBasis GehobeneBauausfuehrung_903
		{
			get { return new BT_EnumBauausfuehrungBasis { Wert = BT_STE_BauausfuehrungBasis.GehobeneBauausfuehrung_903, EnumTyp = typeof(BT_STE_BauausfuehrungBasis) }; }
		}

		/// <summary>
		/// Each test reads the property it checks, so a lookup creates one throwaway instance per
		/// member it tests. One more instance is created for the item it returns.
		/// </summary>
		public static BT_EnumItem GetEnumItem(string enumItem)
		{
			// The string == comparison is ordinal and case-sensitive, and ToString on an enum
			// value gives the member name. For example, "Schwimmbecken_010" fails the first nine
			// tests, matches the tenth and returns a new Schwimmbecken_010 item.
			// "schwimmbecken_010" matches nothing and ends at the exception.
			if (enumItem == NaturschieferdachKupferdach_001.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.NaturschieferdachKupferdach_001;

			if (enumItem == NatursteinKeramikaussenwaende_002.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.NatursteinKeramikaussenwaende_002;

			if (enumItem == InnausbauMitStuckarbeiten_003.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.InnausbauMitStuckarbeiten_003;

			if (enumItem == FussboedenMitNaturstein_004.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.FussboedenMitNaturstein_004;

			if (enumItem == LeichtmetallOderHolzsprossenfenster_005.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.LeichtmetallOderHolzsprossenfenster_005;

			if (enumItem == Edelholztueren_006.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.Edelholztueren_006;

			if (enumItem == HochwertigeSanitaere_007.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.HochwertigeSanitaere_007;

			if (enumItem == WaermepumpenheizungUnd_008.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.WaermepumpenheizungUnd_008;

			if (enumItem == PhotovolltaikanlagenZur_009.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.PhotovolltaikanlagenZur_009;

			if (enumItem == Schwimmbecken_010.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.Schwimmbecken_010;

			if (enumItem == PVCBodenAufEstrich_501.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.PVCBodenAufEstrich_501;

			if (enumItem == EinfachesFensterglas_502.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.EinfachesFensterglas_502;

			if (enumItem == OhneBadDusche_503.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.OhneBadDusche_503;

			if (enumItem == Ofenheizung_504.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.Ofenheizung_504;

			if (enumItem == EinfacheBausausfuehrung_901.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.EinfacheBausausfuehrung_901;

			if (enumItem == NormaleBauausfuehrung_902.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.NormaleBauausfuehrung_902;

			if (enumItem == GehobeneBauausfuehrung_903.Wert.ToString())
				return BT_EnumBauausfuehrungBasis.GehobeneBauausfuehrung_903;

			// Reached only when no test succeeds, including for null input, since null never
			// equals the non-null text of an enum value. The message is the
			// EnummemberNichtGefunden resource formatted with the input, passed with the default
			// BT_ST_Meldungsart and a null second argument.
			throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
		}
	}
}
