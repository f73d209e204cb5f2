/*
 * Marks an object's role as the insured vehicle in the kraftfahrt namespace and adds no fields to
 * BT_Gegenstandsrolle; it only gives the base role its own XML type name. The bool constructor
 * lets the base constructor run and then calls Initialize, which sets nothing here.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    /// <summary>
    /// Klasse für die Kapselung des Bipro-Geschäftsmodells
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "VersichertesFahrzeug", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_VersichertesFahrzeug :
        SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle
    {
        #region -------------------- Variablendeklaration --------------------
        #endregion

        #region -------------------- Konstruktoren --------------------
        public BT_VersichertesFahrzeug()
            : base()
        {
        }

        public BT_VersichertesFahrzeug(bool _initFlag)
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
