#region using directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

#endregion

// ReSharper disable CheckNamespace
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Insured person role. It adds no members of its own and gives the XML a distinct type name in
    /// the rechtsschutz namespace.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.Xml.Serialization.XmlType(TypeName = "VersichertePerson", Namespace = "http://services.versicherer.example/bipro/rechtsschutz")]
    public class BT_VersichertePerson : BT_Partnerrolle
    {
         #region Fields

        #endregion

        #region Constructors ...

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_VersichertePerson">BT_VersichertePerson</see> class.
        /// </summary>
        public BT_VersichertePerson()
        {
            // default Konstruktor ohne Initialisierung
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_VersichertePerson">BT_VersichertePerson</see> class.
        /// </summary>
        /// <param name="_initFlag">Steuert ob die Initialisierung ausgeführt wird oder nicht.</param>
        public BT_VersichertePerson(bool _initFlag) : base(_initFlag)
        {
            // Initialize is empty here, so the flag only has an effect through the base
            // constructor.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Public Properties ...

        #endregion


        #region Methods ...

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion
    }
}
