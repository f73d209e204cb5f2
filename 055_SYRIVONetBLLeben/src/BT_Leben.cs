using System.Xml.XPath;
using System.ServiceModel;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.Versorgungsanalyse;
using Unfall;
using CloudAntrag;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Helper.Common;


namespace SYRIVO.Net.BL.Leben
{
	public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice    // Leben-Businesslogik vor Pool auf Basis Datenbank
	{
		private const string BTLVS210EXE = "btLVS210.exe";				// Auswertung der GDV-Datei
		/// <summary>
		/// 180000 ms is 3 minutes, the upper limit each web service call may run before it is
		/// treated as timed out.
		/// </summary>
		private const int PROCESSTIMEOUT = 180000;                   // max 3 min pro Webservice zulässig
		
		/// <summary>
		/// Null means no survivor amount has been set yet.
		/// </summary>
		private decimal? hinterbliebenenEuro = null;								// Hilfsvariable Hinterbliebene für allge Berechnung
		/// <summary>
		/// Counts the actions called before a calculation so repeated web service calls can be
		/// tracked; starts at zero.
		/// </summary>
		private int AnzahlAufrufeAktionenVorRechnung = 0;						// wird für mehrfachen Webservice-Call benutzt
	}
}
