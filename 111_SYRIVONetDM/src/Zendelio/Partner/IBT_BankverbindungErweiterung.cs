/*
 * Declares three optional bank-related members. In each, null means no value was given, which is
 * distinct from false or an empty string.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System;
    
    
    public interface IBT_BankverbindungErweiterung
    {

        bool? SEPAMandat
        {
            get; set;
        }

        DateTime? SEPAMandatGueltigAb_DateTime
        {
            get; set;
        }

        string InternationaleIBAN
        {
            get; set;
        }
    }
}
