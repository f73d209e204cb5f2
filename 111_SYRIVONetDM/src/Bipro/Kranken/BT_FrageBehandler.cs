/*
 * Forms a question type derived from BT_Frage that holds one AntwortBehandler for XML and
 * data-contract serialisation. Constructing with true calls Initialize, which builds a
 * BT_AntwortBehandler with true. That in turn builds an initialised BT_Behandler, so one call
 * yields the chain of question, answer and practitioner, with Hausarzt false and Fachrichtung
 * "Test".
 */
using System;
using System.Xml;
using System.Xml.Serialization;


using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kranken {
	[Serializable]
	[DataContract]
	[XmlType (TypeName = "FrageBehandler", Namespace="http://www.bipro.net/namespace/kranken")]
	public class BT_FrageBehandler : SYRIVO.Net.DM.Bipro.Allgemein.BT_Frage
	{
		#region private Attributes
		[XmlIgnore]
    private BT_AntwortBehandler m_AntwortBehandler;
		#endregion private Attributes

		#region Constructors
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; here AntwortBehandler stays
		/// null.
		/// </summary>
		public BT_FrageBehandler()
		{
		}
		public BT_FrageBehandler(bool _initFlag) : base(_initFlag)
	  {
		  if (_initFlag)
		    Initialize();
		}
		#endregion  Constructors

		#region Implementierung: public Accessors
		/// <summary>
		/// When AntwortBehandler is null it is omitted from XML, since IsNullable is false.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="AntwortBehandler", IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
		public BT_AntwortBehandler AntwortBehandler
		{
			set { m_AntwortBehandler = value; }
			get{ return m_AntwortBehandler; }
		}

		#endregion  public Accessors

		#region Implementierung: public Initialization
	  /// <summary>
	  /// Sets only AntwortBehandler and does not call base.Initialize.
	  /// </summary>
	  public override void Initialize() 
	  {
      AntwortBehandler = new BT_AntwortBehandler(true);
	  }
		#endregion public Initialization
	}
}
