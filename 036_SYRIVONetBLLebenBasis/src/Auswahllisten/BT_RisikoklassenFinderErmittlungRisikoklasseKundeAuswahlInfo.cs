using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis.Auswahllisten
{
	/// <summary>
	/// Eine der moeglichen Antworten der Frage:
	/// "Wurde die Ermittlung der Risikoklasse in separater Routine durchgefuehrt?"
	/// </summary>
	public class BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo : BT_InfoBasis
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo"/> class.
		/// </summary>
		/// <param name="_schluessel">The identifier.</param>
		/// <param name="_text">The text.</param>
		public BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo(string _schluessel, string _text):
			base(_text)
		{
			Schluessel = _schluessel;
		}

		/// <summary>
		/// Baut die Antwort "Wird nicht gewuenscht"
		/// </summary>
		public static BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo NichtGewuenscht
		{
			// Each access builds a new instance, so compare answers by Schluessel rather than by
			// reference.
			get { return new BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo("SchluesselErmittlungRisikoklasseNichtGewuenscht", "wird nicht gewünscht"); }
		}

		/// <summary>
		/// Baut die Antwort "wurde separat durchgefuehrt"
		/// </summary>
		public static BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo SeparatDurchgefuehrt
		{
			get { return new BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo("SchluesselErmittlungRisikoklasseSeparatDurchgefuehrt", "wurde separat durchgeführt"); }
		}


		/// <summary>
		/// Auswahleintrag passend zur Info
		/// </summary>
		public BT_AuswahlEintrag<string> AuswahlEintrag
		{
			get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
		}

		/// <summary>
		/// Der Schluessel, mit dem wir arbeiten wollen
		/// </summary>
		public string Schluessel { get; set; }

		/// <summary>
		/// Baut alle Infos
		/// </summary>
		public static IEnumerable<BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo> Alle()
		{
			// Alle and ListeFuerErfassung must list the answers in the same order so that entries
			// and infos line up.
			yield return NichtGewuenscht;
			yield return SeparatDurchgefuehrt;
		}

		/// <summary>
		/// Baut Auswahleintrag fuer Erfassung
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerErfassung()
		{
			yield return NichtGewuenscht.AuswahlEintrag;
			yield return SeparatDurchgefuehrt.AuswahlEintrag;
		}

		/// <summary>
		/// Erzeugt passend zu dem Abfrageergebnis eine neue Info fuer die Anwendung
		/// 
		/// Die Methode sollte nur aufgerufen werden, wenn der Partner anders keine Info bekommt, weil z.B. zum Antrag
		/// keine Info geladen werden kann. Ansonsten hat die vor BiPro infozurueck.Risiko liegende Info natuerlich den
		/// Vorrang und sollte immer abgefragt werden, wenn verfuegbar.
		/// 
		/// </summary>
		public static BT_RisikoklassenFinderErmittlungRisikoklasseKundeAuswahlInfo Create(BT_Partner _person)
		{
			if (_person == null)
				return null;

			var analysePartnerDaten = _person.GetAnalysePartnerDaten();
			if (analysePartnerDaten != null)
			{
				// Exactly one flag may be true while the other is null; any other combination,
				// including both true or one false, yields no answer.
				if (analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht == true &&
					analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt == null)
					return NichtGewuenscht;
				else if (analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt == true &&
					analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht == null)
					return SeparatDurchgefuehrt;
			}

			// Null also covers a partner without analysis data, so callers must handle a missing
			// answer.
			return null;
		}

		/// <summary>
		/// Schreibt den Antragswert in BiPro
		/// </summary>
		public static void FuelleBiPro(string _wert, BT_Partner _person)
		{
			if (_person != null)
			{
				var analysePartnerDaten = _person.GetAnalysePartnerDaten();
				if (analysePartnerDaten != null)
				{
					// Keys are compared by string value; an unknown, empty or null value changes
					// nothing.
					if (_wert == NichtGewuenscht.Schluessel)
					{
						analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = true;
						// The opposite flag is cleared so that Create can read the stored answer
						// back unambiguously.
						analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = null;
					}
					else if (_wert == SeparatDurchgefuehrt.Schluessel)
					{
						analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = true;
						analysePartnerDaten.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = null;
					}
				}
				else
				{
					// Analysis data is created only when the value matches a known key, so an
					// unknown value never attaches an empty record to the partner.
					var analysePartnerDatenNeu = new BT_AnalysePartnerDaten();
					bool datenVorhanden = false;

					if (_wert == NichtGewuenscht.Schluessel)
					{
						analysePartnerDatenNeu.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = true;
						analysePartnerDatenNeu.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = null;
						datenVorhanden = true;
					}
					else if (_wert == SeparatDurchgefuehrt.Schluessel)
					{
						analysePartnerDatenNeu.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt = true;
						analysePartnerDatenNeu.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht = null;
						datenVorhanden = true;
					}

					if (datenVorhanden)
						_person.SetAnalysePartnerDaten(analysePartnerDatenNeu);
				}
			}
		}
	}
}
