/*
 * Builds an error message and writes it to the BavOF log area, optionally appending the keys of a
 * list of capture fields. The static Logging helpers create the message from an exception or a
 * given text and log it together with the exception. FehlerLoggen(Exception) marks the exception's
 * Data with "Logging", so the same exception is written only once even if several catch blocks up
 * the call chain pass it on.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.BavOF
{
	/// <summary>
	/// Hilfsklasse zum Logging von Exceptions und anderen kritischen, dem Endanwender 
	/// nicht mitgeteilten Fehlern.
	/// </summary>
	internal class BT_Fehler
	{
		internal enum BT_Anweisung
		{
			SchluesselAusgeben,
		}
		private String nachricht = "";
		internal BT_Fehler()
		{

		}
		internal BT_Fehler(String nachricht)
		{
			this.nachricht = nachricht;
		}
		internal BT_Fehler(List<BT_ErfassungsfeldInfo> efis, BT_Anweisung anweisung)
		{
			AnweisungAusfuehren(anweisung, efis);
		}
		/// <summary>
		/// The message starts with the stack trace only, not the exception message; the field keys
		/// follow after a line break.
		/// </summary>
		internal BT_Fehler(List<BT_ErfassungsfeldInfo> efis, Exception ex, BT_Anweisung anweisung)
		{
			nachricht = "Art der Exception: " + ex.StackTrace.ToString() + "\n";
			AnweisungAusfuehren(anweisung, efis);
		}
		internal String Nachricht
		{
			get { return nachricht; }
			set { nachricht = value; }
		}
		private void AnweisungAusfuehren(BT_Anweisung anweisung, List<BT_ErfassungsfeldInfo> efis)
		{
			switch (anweisung)
			{
				case BT_Anweisung.SchluesselAusgeben:
					nachricht += schluesselListeGenerieren(efis);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Loggt die nachricht
		/// </summary>
		internal void FehlerLoggen()
		{
			Log4BT.Fehler(BT_LogBereich.BavOF, nachricht);
		}
		internal void FehlerLoggen(Exception ex)
		{
			// The marker is added after the log call, so the first logging of an exception writes
			// it and every later call returns here.
			if (ex.Data.Contains("Logging"))
			{
				return;
			}
			Log4BT.Fehler(BT_LogBereich.BavOF, ex, nachricht);
			ex.Data.Add("Logging", true);
		}
		/// <summary>
		/// A null list yields a note instead of keys. Otherwise each key gets its own line,
		/// numbered from 0, for example "Knoten 0:Jahre".
		/// </summary>
		private string schluesselListeGenerieren(List<BT_ErfassungsfeldInfo> efis)
		{
			String ausgabe = "";
			if(efis == null)
			{
				ausgabe = "Die Efi-Liste ist null";
			}
			else
			{
				ausgabe = "Efi-Schlüssel:\n";
				for (int i = 0; i < efis.Count; i++)
				{
					ausgabe += "Knoten " + i + ":" + efis[i].Schluessel + "\n";
				}
			}

			return ausgabe;
		}
		internal static void Logging(Exception ex)
		{
			BT_Fehler fehler = new BT_Fehler(ex.Message + "\nStacktrace:\n" + ex.StackTrace);
			fehler.FehlerLoggen(ex);
		}
		internal static void Logging(string nachricht, Exception ex)
		{
			BT_Fehler fehler = new BT_Fehler(nachricht);
			fehler.FehlerLoggen(ex);
		}
		/// <summary>
		/// When no instruction is given, the field keys are listed by default.
		/// </summary>
		internal static void Logging(List<BT_ErfassungsfeldInfo> efis, Exception ex, BT_Anweisung? anweisung = null)
		{
			BT_Fehler fehler = new BT_Fehler(efis, ex, anweisung ?? BT_Anweisung.SchluesselAusgeben);
			fehler.FehlerLoggen(ex);
		}
	}
}
