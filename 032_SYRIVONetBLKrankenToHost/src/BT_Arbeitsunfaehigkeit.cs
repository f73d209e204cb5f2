/*
 * Holds one record with default id "U" for a person, identified by PersonID, with the string
 * fields AU_Grund, AU_von and AU_bis. The constructor sets the Arbeitsunfaehigkeit description
 * before calling Initialisierung.
 */
namespace SYRIVO.Net.BL.KrankenToHost
{
	internal class BT_Arbeitsunfaehigkeit:BT_KrankenHostdaten
	{
		public string PersonID { get; set; }
		public string AU_Grund { get; set; }
		public string AU_von { get; set; }
		public string AU_bis { get; set; }
		
		public BT_Arbeitsunfaehigkeit(string _satzid = "U")
		{
			Dic = BT_BeschreibungKVHostSchnittstelle.Arbeitsunfaehigkeit;
			Initialisierung(_satzid, 0);
		}
	}
}
