using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.AnalyseOF
{
	/// <summary>
	/// Liste der möglichen Arten von Krediten, die in der Ausgaben-Tabelle angezeigt werden aus Bipro-Sicht.
	/// </summary>
	public class BT_KreditArtInfo : BT_InfoMitSchluessel
	{
		/// <summary>
		/// Each getter builds a new instance, so instances are compared by key or AusgabeArt, never
		/// by reference.
		/// </summary>
		private static BT_KreditArtInfo Darlehen
		{
			get
			{
				return new BT_KreditArtInfo("Darlehen", BT_ST_Ausgabe.DarlehenAndere);
			}
		}
				
		private static BT_KreditArtInfo Baufinanzierung
		{
			get
			{
				return new BT_KreditArtInfo("Baufinanzierung", BT_ST_Ausgabe.Kredit);
			}
		}

		private static BT_KreditArtInfo KfzFinanzierung
		{
			get
			{
				return new BT_KreditArtInfo("Kfz-Finanzierung", BT_ST_Ausgabe.KfzFinanzierung);
			}
		}
				
		
		private static BT_KreditArtInfo KfzLeasing
		{
			get
			{
				return new BT_KreditArtInfo("Kfz-Leasing", BT_ST_Ausgabe.KfzLeasing);
			}
		}

		private static BT_KreditArtInfo Konsumentenkredit
		{
			get
			{
				// The consumer loan entry is stored under the credit card expense type, so reading
				// a Kreditkarte expense shows it as Konsumentenkredit.
				return new BT_KreditArtInfo("Konsumentenkredit", BT_ST_Ausgabe.Kreditkarte);
			}
		}

		private static BT_KreditArtInfo SonstigerKredit
		{
			get
			{
				return new BT_KreditArtInfo("Sonstiger Kredit", BT_ST_Ausgabe.SonstigerKredit);
			}
		}

		/// <summary>
		/// Die Ausgabeart des Kredits in der Bipro-Definition.
		/// </summary>
		public BT_ST_Ausgabe AusgabeArt { get; set; }

		/// <summary>
		/// The key passed to the base is the enum name, which is the value stored in the selection
		/// entries and matched again in FuelleBirpo.
		/// </summary>
		private BT_KreditArtInfo(string text, BT_ST_Ausgabe ausgabe)
			: base(text, ausgabe.ToString())
		{
			AusgabeArt = ausgabe;
		}

		/// <summary>
		/// Liefert eine Datenstruktur Alle, die diese BT_KreditArtInfo-Strukturen enthält.
		/// </summary>
		/// <returns>Eine Aufzählung aller bekannten BT_KreditArtInfo.</returns>
		private static IEnumerable<BT_KreditArtInfo> Alle()
		{
			yield return Darlehen;
			yield return Baufinanzierung;
			yield return KfzFinanzierung;
			yield return KfzLeasing;
			yield return Konsumentenkredit;
			yield return SonstigerKredit;
		}

		/// <summary>
		/// Diese Liste dient zum Befüllen der <see cref="BT_AuswahlEintrag{T}"/>-Felder.
		/// </summary>
		/// <returns></returns>
		public static List<BT_AuswahlEintrag<string>> Liste()
		{
			// Keep this order in step with Alle so the selection list and the lookups offer the
			// same credit types.
			return new List<BT_AuswahlEintrag<string>>(){
                Darlehen.AuswahlEintrag(),   
                Baufinanzierung.AuswahlEintrag(),
                KfzFinanzierung.AuswahlEintrag(),
                KfzLeasing.AuswahlEintrag(),
                Konsumentenkredit.AuswahlEintrag(),
                SonstigerKredit.AuswahlEintrag()
            };
		}

		/// <summary>
		/// Zu einer bestehenden Ausgabe wird die passende Kredit-Info erzeugt. Die Schlüssel sind einfach die in Bipro verwendeten Aufzählungswerte.
		/// </summary>
		/// <param name="kredit">Die Ausgabe, von der man wissen will, welche Kreditart ihr zugeordnet ist.</param>
		/// <returns>Die passende Kredit-Info, die man im Maskendesigner verwenden kann.</returns>
		public static BT_KreditArtInfo Create(BT_Ausgabe kredit)
		{
			// Returns null when the expense type is not a credit type; kredit must not be null.
			return Alle().FirstOrDefault(x => x.AusgabeArt == kredit.ArtID);
		}

		/// <summary>
		/// Schreibt den im <see cref="BT_AuswahlEintrag{T}"/> hinterlegten Wert (Schlüssel) in die passende Ausgabeart. 
		/// </summary>
		/// <param name="analysePartnerDaten">Die Ausgabe wird der Analyse des Partners zugeordnet.</param>
		/// <param name="kredit">Der zu befüllende Kredit; fehlt er, wird eine neue Ausgabe angelegt.</param>
		/// <param name="text">Der Text im Schlüssel enthält einen Aufzählungswert (auch Bipro) für die Art des zu exportierenden Kredits.</param>
		public static void FuelleBirpo(BT_AnalysePartnerDaten analysePartnerDaten, BT_Ausgabe kredit, string text)
		{
			// The lookup is done before a missing expense is created, so an unknown text still
			// adds a new expense, only without setting its type.
			BT_KreditArtInfo info = Alle().FirstOrDefault(x => x.Schluessel == text);
			if (kredit == null)
			{
				kredit = new BT_Ausgabe();
				// The new expense is added to the partner's list before its type is set, so it is
				// always stored even when the text matches nothing.
				analysePartnerDaten.Ausgabe.Add(kredit);
			}

			if (info != null)
			{
				kredit.ArtID = info.AusgabeArt;
			}
		}
	}
}
