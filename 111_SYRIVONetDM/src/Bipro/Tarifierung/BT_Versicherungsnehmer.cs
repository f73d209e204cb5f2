/*
 * Declares the policyholder as a partner role in the tarifierung namespace with no data members of
 * its own in this declaration. The bool constructor forwards the flag to the base and then runs
 * Initialize, whose override in the companion partial file is empty.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Versicherungsnehmer", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public partial class BT_Versicherungsnehmer : BT_Partnerrolle
    {
        public BT_Versicherungsnehmer()
        {
        }

        public BT_Versicherungsnehmer(bool _initFlag)
            : base(_initFlag)
        {

            if (_initFlag)
                this.Initialize();

        }

    }

}
