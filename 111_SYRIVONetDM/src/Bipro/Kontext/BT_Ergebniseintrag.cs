/*
 * Abstract base for result entries in the BiPRO kontext XML namespace; it adds no data of its own
 * to BT_Objekt, and BT_Kontext keeps a list of these entries. The bool constructor lets the base
 * constructor run first and then calls Initialize. Initialize is empty here, so a derived class
 * that overrides it sets its own defaults there.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kontext
{
    /// <summary>
    /// Klasse für die Kapselung des Bipro-Geschäftsmodells
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Ergebniseintrag", Namespace = "http://www.bipro.net/namespace/kontext")]
    public abstract class BT_Ergebniseintrag :
        SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region -------------------- Variablendeklaration --------------------
        #endregion

        #region -------------------- Konstruktoren --------------------
        public BT_Ergebniseintrag()
            : base()
        {
        }

        public BT_Ergebniseintrag(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag) Initialize();
        }
        #endregion

        #region -------------------- Properties --------------------
        #endregion

        public override void Initialize()
        {
        }
    }
}
