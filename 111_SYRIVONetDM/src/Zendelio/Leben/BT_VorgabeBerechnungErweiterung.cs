/*
 * Extends BT_Erweiterung with two optional values: ReferenzAufObjektID, a text validated by
 * BT_ST_ID.IsValid whenever it changes to a non-null value, and Optimierung, a nullable
 * BT_ST_Optimierungsart stored without a check.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Bipro.Allgemein;

	#endregion

	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName="VorgabeBerechnungErweiterung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_VorgabeBerechnungErweiterung : BT_Erweiterung
	{
        #region private Felder
        
        [XmlIgnore]
        private String m_ReferenzAufObjektID = null;
        
        [XmlIgnore]
        private BT_ST_Optimierungsart? m_Optimierung = null;
        
        #endregion

		
		#region Konstruktoren

		public BT_VorgabeBerechnungErweiterung()
			: base()
		{
		}
		
		public BT_VorgabeBerechnungErweiterung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}

		}
		#endregion

		#region Properties

		[DataMemberAttribute()]
		[XmlElement(ElementName="ReferenzAufObjektID", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_ValidAttribute(MinLaenge="1")]
		public String ReferenzAufObjektID
		{
		    get
		    {
		        return m_ReferenzAufObjektID;
		    }
		    // Null and an unchanged value skip the check; otherwise a failed BT_ST_ID.IsValid
		    // throws the exception it returned and the previous ID is kept. The attribute declares
		    // a minimum length of 1.
		    set
		    {
		        BT_Exception _extemp;
		        if (m_ReferenzAufObjektID != value &&
		        	 value != null && 
		        	 !BT_ST_ID.IsValid(value, out _extemp))
		        	throw _extemp;

		        m_ReferenzAufObjektID = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Optimierung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public BT_ST_Optimierungsart? Optimierung
		{
		    get
		    {
		        return m_Optimierung;
		    }
		    set
		    {
		        m_Optimierung = value;
		    }
		}
		
		#endregion

        /// <summary>
        /// Only the ID is set, through the validating setter, so a rejected "Test" would throw
        /// here; Optimierung stays null and, with IsNullable true, is written as xsi:nil.
        /// </summary>
        public override void Initialize()
        {
          ReferenzAufObjektID = "Test";
        }

	}


}
