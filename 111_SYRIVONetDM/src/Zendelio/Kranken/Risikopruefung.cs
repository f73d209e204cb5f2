/*
 * Two interfaces add a nullable AufenthaltBis date and a work-permit object to risk-check data;
 * the permit itself holds a nullable validity flag and end date, so either may be absent.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    public interface IBT_Arbeitsgenehmigung
    {
        bool? GueltigeArbeitsgenehmigung
        {
            get;
            set;
        }

        DateTime? GueltigBis_DateTime
        {
            get;
            set;
        }
    }

    public interface IBT_RisikopruefungErweiterung
    {
        DateTime? AufenthaltBis_DateTime
        {
            get;
            set;
        }

        BT_Arbeitsgenehmigung Arbeitsgenehmigung
        {
            get;
            set;
        }
    }
}
