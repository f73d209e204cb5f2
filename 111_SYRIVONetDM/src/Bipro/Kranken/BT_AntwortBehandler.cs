/*
 * Wraps a single Behandler element in an answer type derived from BT_Antwort, so it can be written
 * as the XML type AntwortBehandler or as a data contract. Passing true to the constructor runs the
 * base constructor with true and then Initialize, which fills Behandler with a freshly initialised
 * BT_Behandler.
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
	[XmlType (TypeName = "AntwortBehandler", Namespace="http://www.bipro.net/namespace/kranken")]
	public class BT_AntwortBehandler : SYRIVO.Net.DM.Bipro.Allgemein.BT_Antwort
	{
		#region private Attributes
		/// <summary>
		/// Backing field for Behandler; it stays null unless a caller sets it or Initialize fills
		/// it.
		/// </summary>
		[XmlIgnore]
    private BT_Behandler m_Behandler;
		#endregion private Attributes

		#region Constructors
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; here Behandler is left null.
		/// </summary>
		public BT_AntwortBehandler()
		{
		}
		public BT_AntwortBehandler(bool _initFlag) : base(_initFlag)
	  {
		  if (_initFlag)
		    Initialize();
		}
		#endregion  Constructors

		#region Implementierung: public Accessors
		/// <summary>
		/// Because IsNullable is false, XmlSerializer leaves the element out when Behandler is null
		/// instead of writing an xsi:nil element.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Behandler", IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
		public BT_Behandler Behandler
		{
			set { m_Behandler = value; }
			get{ return m_Behandler; }
		}

		#endregion  public Accessors

		#region Implementierung: public Initialization
	  /// <summary>
	  /// Overrides the base Initialize and sets only Behandler, without calling base.Initialize.
	  /// </summary>
	  public override void Initialize() 
	  {
      Behandler = new BT_Behandler(true);
	  }
		#endregion public Initialization
	}
}
