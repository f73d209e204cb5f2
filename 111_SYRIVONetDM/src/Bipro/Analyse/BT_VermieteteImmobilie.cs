/*
 * Models a rented property as a role derived from BT_Gegenstandsrolle, with no data of its own.
 * Both constructors defer to the base, and with the flag set they call an Initialize that sets
 * nothing here.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Klasse:  VermieteteImmobilie
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "VermieteteImmobilie", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_VermieteteImmobilie : BT_Gegenstandsrolle
    {
        #region "Constructor(s)"

        public BT_VermieteteImmobilie()
            : base()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="_initFlag">Objekt mit Default-Werten initialisiern</param>
        public BT_VermieteteImmobilie(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Overrides without calling the base, so this class adds no defaults when the flag is set.
        /// </summary>
        public override void Initialize()
        {
        }
    }
}
