/*
 * Builds version strings for the program and its modules from a configuration object read once
 * into a static field. GetModulVersion maps each module to one configured version string, with
 * several modules sharing one, and returns null for modules not listed. GetVersion and
 * ServicePackVersion then fall back to the main version. ServicePackVersion and HotfixVersion cut
 * service-pack and hotfix numbers out of such a string, while GetBtplusVersion and NurHauptversion
 * format other configured values.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.Global.Version
{
    ///<summary>
	/// Verwaltungsklasse für alle Versionsnummern
	///</summary>
	public static class BT_Version
	{
		/// <summary>
		/// Die Konfigurationsdatei, die die Versionsnummern enthält
		/// </summary>
		private static BT_VersionKonfiguration VersionKonfiguration = BT_Konfiguration.GetKonfiguration<BT_VersionKonfiguration>("BT_Version");

		/// <summary>
		/// Gibt gesamte Btplus-Version eines Moduls zurück
		/// </summary>
		public static string GetBtplusVersion() {
			String _version = VersionKonfiguration.BT_Plus_Version;
			String _sp_version = VersionKonfiguration.BT_Plus_SP_Version;

			// Example: version 5.2 with SP 3 gives 5.2-3; an SP value that is null, empty or "0"
			// leaves just 5.2.
			if (String.IsNullOrEmpty(_sp_version) || _sp_version == "0") {
				return _version;
			} else {
				return _version + "-" + _sp_version;
			}
		}

		/// <summary>
		/// Gibt das Anwendungsziel zurück
		/// </summary>
		public static AnwendungsTyp GetBTAnwendungsTyp(){
			return VersionKonfiguration.BT_AnwendungsTyp;
		}
		
		/// <summary>
		/// Gibt die angestrebte Hauptversionsnummer & Sparte zurück
		/// </summary>
		public static string GetMainVersion()
		{
			return VersionKonfiguration.BT_Hauptversion + " " + Sparten.MAIN;
		}

		/// <summary>
		/// Gibt nur die angestrebte Hauptversionsnummer zurück
		/// </summary>
		public static string NurHauptversion()
		{
			// Returns the text before the first space, e.g. "12.3 ENTW" gives "12.3". A version
			// without a space, or with nothing before its first space, is returned whole. Without
			// configuration or with an empty version, the placeholder xx.xxxx comes back.
			if(VersionKonfiguration != null )
			{
				string version = VersionKonfiguration.BT_Hauptversion;
				if (version.Length > 0)
				{
					string[] parts = version.Split(' ');
					if (parts.Count() > 1)
					{
						string hauptversion = parts.FirstOrDefault();
						if (!String.IsNullOrWhiteSpace(hauptversion))
							return hauptversion;
					}
					return version;
				}
			}
			return "xx.xxxx";
        }

        public static string HotfixVersion(Modul _modul)
        {
            // Returns what follows the first dot of the service-pack string, e.g. 02.05 gives 05;
            // with no dot the whole string comes back, and null stays null.
            string temp = ServicePackVersion(_modul);
            if(temp != null)
                return temp.Substring(temp.IndexOf(".") + 1);

            return null;
        }

        /// <summary>
        /// Gibt die angestrebte ServicePackVersionsnummer zurück
        /// </summary>
        public static string ServicePackVersion(Modul _modul)
        {
            // A null or empty module version falls back to the main version.
            string _modulversion = GetModulVersion(_modul);
            if (String.IsNullOrEmpty(_modulversion))
            {
                _modulversion = VersionKonfiguration.BT_Hauptversion;
            }

            if (!String.IsNullOrWhiteSpace(_modulversion))
            {
                // Example: "12.3 SP2-5" splits into 12, 3, SP2 and 5. The last part containing SP
                // gives the service pack as digits only, here 2.
                string[] parts = _modulversion.Split(' ', '.', '-');
                // A string without separators, or without any part containing SP, gives null.
                if (parts.Count() > 1)
                {
                    string hotfixversion = parts.LastOrDefault(_eintrag => _eintrag.Contains("SP"));
                    if (!String.IsNullOrWhiteSpace(hotfixversion))
                    {
                        if (!String.IsNullOrWhiteSpace(hotfixversion))
                            hotfixversion = Regex.Replace(hotfixversion, @"[\D]", "");
                        string lastPart = parts.LastOrDefault();
                        // A trailing part without SP is the hotfix. Each number with one digit is
                        // padded to two, so the example gives 02.05; longer numbers are kept as
                        // they are.
                        if (lastPart != null && !lastPart.Contains("SP"))
                        {
                            string spInhalt = null;
                            string hfInhalt = null;

                            if (hotfixversion.Length == 1)
                                spInhalt = string.Format("0{0}", hotfixversion);
                            else
                                spInhalt = string.Format("{0}", hotfixversion);
                            if (lastPart.Length == 1)
                                hfInhalt = string.Format("0{0}", lastPart);
                            else
                                hfInhalt = string.Format("{0}", lastPart);

                            return string.Format("{0}.{1}", spInhalt, hfInhalt);
                        }

                        // When the SP part is last there is no hotfix: "12.3 SP4" gives 04.00 and
                        // "12.3 SP11" gives 11.00.
                        if (hotfixversion.Length == 1)
                            return string.Format("0{0}.00", hotfixversion);
                        else
                            return string.Format("{0}.00", hotfixversion);
                    }
                }
            }
            return null;
        }


		/// <summary>
		/// Gibt die aktuelle Versionsnummer im Format "LV V#.ENTW" + Sparte zurück
		/// </summary>
		public static string GetVersion(Sparten _sparte, Modul _modul, bool _mitSparte = true)
		{
			string modulversion = string.Empty;
			string hauptversion = VersionKonfiguration.BT_Hauptversion;

			// Null or empty module versions use the main version; _sparte is then appended after a
			// space in its string form when _mitSparte is true.
			string versionString = GetModulVersion(_modul);
			if (String.IsNullOrEmpty(versionString))
			{
				modulversion = hauptversion;
			}
			else
			{
				modulversion = versionString;
			}

			if (_mitSparte)
			{
				modulversion += " " + _sparte;
			}

			return modulversion;
		}

		/// <summary>
		/// Gibt die jeweilige VersionsKonfiguration zurück
		/// </summary>
		public static string GetModulVersion(Modul _modul)
		{
			// Several modules share one value: the KV full and supplementary modules with Kranken,
			// both Auslandsreise modules, Analyse with Versicherungscheck, Bestattungsvorsorge
			// with Sterbegeld, and all listed BAV modules. LV_KompassAltersvorsorge reads the
			// Rentenkompass value.
			switch (_modul)
			{
				//LV Versionsnummern
				case Modul.MAIN:
					return VersionKonfiguration.BT_Hauptversion;
				case Modul.LV_Produktsuche:
					return VersionKonfiguration.BT_LV_Produktsuche_Version;
				case Modul.LV_Risikovoranfrage:
					return VersionKonfiguration.BT_LV_Risikovoranfrage_Version;
				case Modul.LV_Berufsunfähigkeit:
					return VersionKonfiguration.BT_LV_Berufsunfähigkeit_Version;
				case Modul.LV_Grundfähigkeit:
					return VersionKonfiguration.BT_LV_Grundfähigkeit_Version;
                case Modul.LV_DreadDisease:
                    return VersionKonfiguration.BT_LV_DreadDisease_Version;
				case Modul.LV_PrivatRente:
					return VersionKonfiguration.BT_LV_PrivatRente_Version;
				case Modul.LV_ZulagenRente :
					return VersionKonfiguration.BT_LV_ZulagenRente_Version;
				case Modul.LV_BasisRente:
					return VersionKonfiguration.BT_LV_BasisRente_Version;
				case Modul.LV_BieneMaja:
					return VersionKonfiguration.BT_LV_BieneMaja_Version;
				case Modul.LV_Kapitaltarife:
					return VersionKonfiguration.BT_LV_Kapitaltarife_Version;
				case Modul.LV_Risikotarife:
					return VersionKonfiguration.BT_LV_Risikotarife_Version;
				case Modul.LV_PflegeRente:
					return VersionKonfiguration.BT_LV_PflegeRente_Version;
				case Modul.LV_Bestattungsvorsorge:	
				case Modul.LV_Sterbegeld:
					return VersionKonfiguration.BT_LV_Bestattungsvorsorge_Version;
				case Modul.LV_Kapitalisierung:
					return VersionKonfiguration.BT_LV_Kapitalisierung_Version;
				case Modul.LV_VorsorgeInfo:
					return VersionKonfiguration.BT_LV_VorsorgeInfo_Version;
                case Modul.LV_KompassAltersvorsorge:
                    return VersionKonfiguration.BT_LV_Rentenkompass_Version;
                case Modul.LV_KompassArbeitskraft:
                    return VersionKonfiguration.BT_LV_KompassArbeitskraft_Version;
                case Modul.LV_Aktion:
                    return VersionKonfiguration.BT_LV_Aktion_Version;

				//KV Versionsnumern
				case Modul.KV_VollZusatz:
				case Modul.KV_ZusatzKompakt:
				case Modul.KV_Vollversicherung:
				case Modul.KV_Zusatzversicherung:
				case Modul.KV_KundenrechnerSportlertarif:
				case Modul.Kranken:
					return VersionKonfiguration.BT_KV_VollZusatz_Version;
				case Modul.KV_Pflege:
					return VersionKonfiguration.BT_KV_Pflege_Version;
				case Modul.KV_Auslandsreise:
				case Modul.KV_AuslandsreiseKundenrechner:
					return VersionKonfiguration.BT_KV_Auslandsreise_Version;
                case Modul.KV_Aktion:
                    return VersionKonfiguration.BT_KV_Aktion_Version;
				case Modul.KV_Beihilfe:
					return VersionKonfiguration.BT_KV_Beihilfe_Version;
                case Modul.KV_Brillenversicherung:
                    return VersionKonfiguration.BT_KV_Brillenversicherung_Version;

				//LV-Fonds Versionsnummern
				case Modul.LV_AbgeltungssteuerRechner:
					return VersionKonfiguration.BT_LV_AbgeltungssteuerRechner_Version;
				case Modul.LV_BeamtenDarlehen:
					return VersionKonfiguration.BT_LV_BeamtenDarlehen_Version;

				//Analyse
				case Modul.Analyse:
				case Modul.Versicherungscheck:
					return VersionKonfiguration.BT_Analyse_Version;

				//Matherechnungen
				case Modul.MatheFunktionen:
					return VersionKonfiguration.BT_MatheFunktionen_Version;

				//Serienangebot
				case Modul.LV_Serienangebot:
					return VersionKonfiguration.BT_LV_Serienangebot_Version;

				//Webservice
				case Modul.LV_WebService:
					return VersionKonfiguration.BT_LV_Webservice_Version;

                //BAV
                case Modul.BAV_ApothekenrechnerAN:
                case Modul.BAV_Analyse:
				case Modul.BAV_Direktversicherung:
				case Modul.BAV_Pensionskasse:
				case Modul.BAV_Unterstützungskasse:
				case Modul.BAV_Pensionszusage:
				case Modul.BAV_Auslagerung:
				case Modul.BAV_Gruppenangebot:
                case Modul.BAV_Wertkonto:
                case Modul.BAV_PensionskasseMitarbeiter:
                case Modul.BAV_ApothekenrechnerAG:

                    return VersionKonfiguration.BT_BAV_Version;

				default:
					// GetVersion and ServicePackVersion treat this null like an empty value and
					// use the main version instead.
					return null;
			}
		}
	}
}
