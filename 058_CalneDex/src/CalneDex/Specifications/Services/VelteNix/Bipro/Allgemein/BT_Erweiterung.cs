/*
 * Abstract base type for extension objects, written in XML under the type name Erweiterung and
 * derived from BT_BasisObjekt. It adds no members, so subclasses supply all the content.
 */
using CalneDex.Specifications.Services.VelteNix.Basis;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="Erweiterung", Namespace="http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_Erweiterung : BT_BasisObjekt
    {
        #region constructors
        public BT_Erweiterung()
        {
        }
		
        #endregion
    }
}
