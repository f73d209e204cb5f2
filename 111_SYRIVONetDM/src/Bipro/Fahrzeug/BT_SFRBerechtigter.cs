/*
 * Declares a partner role type for the fahrzeug XML namespace that adds no members beyond
 * BT_Partnerrolle. It serializes under the type name SFRBerechtigter, carrying only base data.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Linq.Expressions;
// Benötigt Global
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;



namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "SFRBerechtigter", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_SFRBerechtigter : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{

		#region Attribute


		#endregion
		#region Konstruktoren


		
		public BT_SFRBerechtigter()
			: base()
		{
		
		}
		
		public BT_SFRBerechtigter(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
				this.Initialize();
		}
		#endregion
		#region Operatoren


		#endregion
		#region Methoden



		#endregion
		#region Properties 

		#endregion
		#region Funktionen
		#endregion

		

		#region Überschriebene Methoden
		/// <summary>
		/// This override is empty and does not call base.Initialize, so new
		/// BT_SFRBerechtigter(true) gets no starting values from this method.
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion

		#region INotifyPropertyChanged

		#endregion
	
	}
}
