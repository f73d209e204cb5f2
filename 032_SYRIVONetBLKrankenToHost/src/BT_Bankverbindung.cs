/*
 * Holds one bank-details record, with default id "B", entirely as strings. It carries account data
 * both as Kontonummer and Bankleitzahl and as IBAN and BIC, plus direct-debit mandate fields. The
 * constructor assigns the Bank description to Dic, then calls Initialisierung.
 */
namespace SYRIVO.Net.BL.KrankenToHost
{
	/// <summary>
	/// Satzart: KRK_P.wdt.net.B
	/// </summary>
	internal class BT_Bankverbindung:BT_KrankenHostdaten
	{
		public string Verwendung { get; set; }

		public string Kontonummer { get; set; }

		public string Bankleitzahl { get; set; }

		public string Institut_Ort { get; set; }
        
		/// <summary>
		/// KontoinhaberID is only a string. This class does not check it against any person record.
		/// </summary>
		public string KontoinhaberID { get; set; }
		public string DUMMY { get; set; }
		
		public string BIC { get; set; }
        
		public string IBAN { get; set; }
        
		public string MandatVorhanden { get; set; }

		public string KombiMandatJN { get; set; }

		public string MandatsArt { get; set; }

		public string MandatGueltigAb { get; set; }
		public string MandatGueltigBis { get; set; }
		public string MandatUnterschriftsdatum { get; set; }
		public string GlaeubigerID { get; set; }
		public string Mandatsreferenz { get; set; }


		public BT_Bankverbindung(string _satzid = "B")
		{
			Dic = BT_BeschreibungKVHostSchnittstelle.Bank;
			Initialisierung(_satzid, 0);
		}
	}
}
