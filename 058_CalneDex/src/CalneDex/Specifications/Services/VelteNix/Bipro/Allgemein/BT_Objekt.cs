/*
 * Base for the BiPRO transfer objects: it holds one optional extension object, Erweiterung, which
 * subclasses read through typed accessors, and offers an Initialize hook for default values.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Objekt", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_Objekt : BT_BasisObjekt
	{
		[XmlIgnore]
		private BT_Erweiterung m_Erweiterung;

		#region public BT_Objekt()
		public BT_Objekt()
		{ }
		#endregion

		#region public BT_Objekt(bool _initFlag)
		public BT_Objekt(bool _initFlag)
		{
			if (_initFlag)
			{
				// Initialize is virtual and called from this constructor, so a subclass override
				// runs before that subclass's own constructor body.
				Initialize();
			}
		} 
		#endregion

		#region public BT_Erweiterung Erweiterung
		[DataMember]
		[XmlElement(ElementName = "Erweiterung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_Erweiterung Erweiterung
		{
			get { return m_Erweiterung; }
			set { m_Erweiterung = value; }
		} 
		#endregion

		#region public virtual void Initialize()
		/// <summary>
		/// Set Defaults Properties.
		/// </summary>
		public virtual void Initialize ()
		{
		}
		#endregion
	}
}
