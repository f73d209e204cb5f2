namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
	public struct Declarations
	{
		/// <summary>
		/// Despite its name, this holds the request namespace URI, not a version number.
		/// </summary>
		public const string SchemaVersion = "http://www.munichre.com/normrisk/request";

		/// <summary>
		/// Namespace URI of the engine's answers.
		/// </summary>
		public const string ResultNamespace = "http://www.munichre.com/normrisk/result";
	}
}
