/*
 * Provides the Versicherungsnehmer type of the evb XML namespace and adds nothing to
 * BT_Partnerrolle. Its Initialize override is empty, so constructing it with true does only what
 * the base constructor does, and no member of this class is given a default value.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;


namespace SYRIVO.Net.DM.Bipro.Evb
{
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="Versicherungsnehmer", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_Versicherungsnehmer : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		#endregion
		#region Konstruktoren
		public BT_Versicherungsnehmer()
		{
		}
		public BT_Versicherungsnehmer(bool _initFlag)
			:base(_initFlag)
		{
			// Vorbelegung aller nicht optionalen Elemente der Klasse mit Default Werten
			if(_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
	
		#region Properties
		#endregion
		#region Initialization
		public override void Initialize()
		{
		}
	}
	#endregion
} //end of root class BT_Versicherungsnehmer
