/*
 * Initialize sets both rate and amount to 1.99M, and the amount goes through the Betrag property
 * setter and its validation.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Allgemein;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public partial class BT_Steuer
    {
        public override void Initialize()
        {
		  this.Satz	= 1.99M;


		  this.Betrag	= 1.99M;


        }	
	}
}
