using System;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Tarifierung;


namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Die Oberfächensteuerung für die Krankenproudktgruppe
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Druck, IBT_Oberflaechensteuerung
    {

        #region Vordefinierte UI Strings

        /// <summary>
        /// Ausgabebutton Enum
        /// In diese ENUM wird in erster Linie der eigentliche Antrag erstellt.
        /// Daraus ergeben sich dann der Dialog und die Koordinaten des GBVs.
        /// Erst wenn dies erledigt wurden dann, der Druck- bzw. Angebotsdruck
        /// bzw. Neugeschäftstransfer bzw. Wiedervorlage gestarte
        /// </summary>
        protected enum BT_AusgabeButtonEnum
        {
            /// <summary>
            /// brennen
            /// </summary>
            BURN,

            /// <summary>
            /// Abschicken per Neugeschäftstransfer
            /// </summary>
            SEND,

            /// <summary>
            /// VVG-Druck
            /// </summary>
            VVGPrint,

        }

        #endregion

        /// <summary>
        /// Key for a data pair, visible only to this class and classes derived from it. Since this
        /// type is partial, other parts of the class can also use it.
        /// </summary>
        protected enum BT_DatenPaarEnum
        {
            /// <summary>
            /// PartnerID is the first member, so it has the value 0. It is therefore also
            /// default(BT_DatenPaarEnum), which means an unassigned field of this type reads as
            /// PartnerID. A member inserted above it would take over the value 0 and shift every
            /// stored or cast value.
            /// </summary>
            PartnerID 
        }

    }
}
