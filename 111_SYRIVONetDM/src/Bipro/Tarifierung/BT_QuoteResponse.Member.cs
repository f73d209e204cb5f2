/*
 * Provides the Initialize override that gives a quote response a new Tarifierung object built
 * through its initializing constructor.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public partial class BT_QuoteResponse
    {
        public override void Initialize()
        {
		  this.Tarifierung	= new BT_Tarifierung(true);


        }	
	}
}
