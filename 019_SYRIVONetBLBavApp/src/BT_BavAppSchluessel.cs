/*
 * Holds a fixed set of string constants used as keys, with no logic or state. Each value repeats
 * its member name exactly, apart from one.
 */
namespace SYRIVO.Net.BL.BavApp
{
	using SYRIVO.Net.DM;
	using SYRIVO.Net.DM.Schnittstelle;

	using SYRIVO.Net.BL.BAV;
	using SYRIVO.Net.BL.BasisOF;
	using SYRIVO.Net.BL.SteuerRechner;


	/// <summary>
	/// Being const, these values are copied into any compiled code that references them. A changed
	/// value reaches other assemblies only after they are recompiled.
	/// </summary>
	public static class BT_BavAppSchluessel{
		/// <summary>
		/// All twenty-two values are distinct, so no two members stand for the same key.
		/// </summary>
		public const string Einkommen                 = "Einkommen"                 ;
		public const string Geburtsdatum              = "Geburtsdatum"              ;
		public const string AnzahlKinder              = "AnzahlKinder"              ;
		public const string Lohnsteuerklasse          = "Lohnsteuerklasse"          ;
		public const string Bundesland                = "Bundesland"                ;
		public const string Kirchensteuer             = "Kirchensteuer"             ;
		public const string Endalter                  = "Endalter"                  ;
		public const string Nettobeitrag              = "Nettobeitrag"              ;
		public const string VwlBeitrag                = "VwlBeitrag"                ;
		public const string AgBeitrag                 = "AgBeitrag"                 ;
		public const string Ersparnis                 = "Ersparnis"                 ;
		public const string Tarifbezeichnung          = "Tarifbezeichnung"          ;
		public const string Bruttobeitrag             = "Bruttobeitrag"             ;
		public const string Foerderquote              = "Foerderquote"              ;
		public const string GarantierteRente          = "GarantierteRente"          ;
		public const string GesamtRente               = "GesamtRente"               ;
		public const string BruttoeinkommenInklVwl    = "BruttoeinkommenInklVwl"    ;
		public const string Nettoeinkommen            = "Nettoeinkommen"            ;
		public const string Anlagestrategie           = "Anlagestrategie"           ;
		/// <summary>
		/// Unlike its neighbours, this member's value is not its own name. A lookup using the text
		/// "AnlageSicher" will not match it, while "AnlageSicherheit" will.
		/// </summary>
		public const string AnlageSicher              = "AnlageSicherheit"           ;
		public const string AnlageRendite             = "AnlageRendite"             ;
		public const string AnlageBalance             = "AnlageBalance"             ;
	}
}
