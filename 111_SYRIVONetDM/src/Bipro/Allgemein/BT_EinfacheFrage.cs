/*
 * Abstract base for simple questions, derived from BT_Frage, which adds a business ID, a technical
 * ID, the question text and a nullable flag for whether free text is allowed. Only the technical
 * ID is validated, and the other members store whatever they are given. Serialization goes through
 * the public properties, with the backing fields hidden from XML. The init-flag constructor fills
 * placeholder values through Initialize.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Serialization.Advanced;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;


[assembly:SYRIVO.Net.Global.Serialisierung.BT_NamespaceAlias("bt", "http://www.bipro.net/namespace/allgemein")]

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Basistyp für alle einfachen Fragen
    /// </summary>
	[Serializable]
	[DataContract()]
	[XmlTypeAttribute(TypeName="EinfacheFrage", Namespace="http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_EinfacheFrage : BT_Frage
	{
		
		/// <summary>
		/// Fields are hidden from XML, and the properties carry the element names.
		/// </summary>
		[XmlIgnoreAttribute()]
		private string m_FachlicheID;
		
		[XmlIgnoreAttribute()]
		private string m_TechnischeID;
		
		[XmlIgnoreAttribute()]
		private string m_Text;
		
		[XmlIgnoreAttribute()]
		private bool? m_FreitextErlaubt;
		
		/// <summary>
		/// Initialisierung der Klasse.
		/// </summary>
		public BT_EinfacheFrage() : 
				base()
		{
		}
		
		/// <summary>
		/// Initialisierung der Klasse.
		/// </summary>
        /// <param name="_initFlag">Gibt an, ob die Instanzvariablen im Konstruktor initialisiert werden sollen.</param>
		public BT_EinfacheFrage(bool _initFlag) : 
				base(_initFlag)
		{
            // Initialize is virtual, so with the flag set, any subclass override runs here, before
            // the subclass's own constructor body.
            if (_initFlag) Initialize();
		}
		
		#region Properties
		
		#region FachlicheID
		[DataMember()]
		[XmlElementAttribute(ElementName="FachlicheID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
		public string FachlicheID
		{
			get
			{
				return this.m_FachlicheID;
			}
			// Stored without any check, unlike TechnischeID.
			set
			{
				this.m_FachlicheID = value;
			}
		}
		#endregion
		
		#region TechnischeID
		[DataMember()]
		[XmlElementAttribute(ElementName="TechnischeID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MinLaenge="1")]
		public string TechnischeID
		{
			get
			{
				return this.m_TechnischeID;
			}
			set
			{
				// Validates only changed non-null values with the ID validator, so null clears the
				// field unchecked and a failed check throws before the assignment.
				if (this.m_TechnischeID != value && (value != null))
				{
					#region Validierung
					BT_Exception ex;
					if (!BT_ST_ID.IsValid(value, out ex)) throw ex;
					#endregion
				}
				this.m_TechnischeID = value;
			}
		}
		#endregion
		
		#region Text
		[DataMember()]
		[XmlElementAttribute(ElementName="Text", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
		public string Text
		{
			get
			{
				return this.m_Text;
			}
			set
			{
				this.m_Text = value;
			}
		}
		#endregion
		
		#region FreitextErlaubt
		/// <summary>
		/// IsNullable=true, so an unset flag is written as a nil element.
		/// </summary>
		[DataMember()]
		[XmlElementAttribute(ElementName="FreitextErlaubt", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
		public bool? FreitextErlaubt
		{
			get
			{
				return this.m_FreitextErlaubt;
			}
			set
			{
				this.m_FreitextErlaubt = value;
			}
		}
		#endregion
		#endregion

        /// <summary>
        /// Test
        /// </summary>
        public override void Initialize() 
        {
            // Placeholder values for all four members, with TechnischeID still passing through its
            // validator.
            FachlicheID = "Test";
            TechnischeID = "Test";
            Text = "Test";
            FreitextErlaubt = false;
        }
    }
}
