/*
 * Chooses the health data builder that matches the runtime type of the customer data and passes
 * both inputs to it. Five data types are mapped; the checks run in the order written and the first
 * match wins.
 */
using System;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    public static class KrankenBuilderFactory
    {
        public static IKrankenDatenBuilder GetKrankenDatenBuilder(BT_Kranken krankenDaten, IDatenBestandsAktion kundenDaten)
        {
            if (kundenDaten is DatenBestandsAktionKranken) 
            {
                return new KrankenMitKvDatenBuilder(krankenDaten, kundenDaten as DatenBestandsAktionKranken);
            }
            if (kundenDaten is DatenBestandsAktionLeben)
            {
                return new KrankenMitLvDatenBuilder(krankenDaten, kundenDaten as DatenBestandsAktionLeben);
            }
            if (kundenDaten is DatenBetrieblicheKranken)
            {
                return new KrankenMitBKvDatenBuilder(krankenDaten, kundenDaten as DatenBetrieblicheKranken);
            }
            if (kundenDaten is DatenTelefonverkaufKranken)
            { 
                return new KrankenTelefonverkaufBuilder(krankenDaten, kundenDaten as DatenTelefonverkaufKranken);
            }
            if (kundenDaten is DatenBetrieblicheKrankenSyvizo)
            {
                return new KrankenZentatorBkvSyvizoBuilder(krankenDaten, kundenDaten as DatenBetrieblicheKrankenSyvizo);
            }
            // Reached for any other type and also for null, because a null reference matches none
            // of the is checks, so callers get NotSupportedException rather than
            // ArgumentNullException.
            throw new NotSupportedException("No Converter defined");
        }
    }
}
