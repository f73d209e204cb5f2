/*
 * Declares a partner role type for the fahrzeug XML namespace that adds no members beyond
 * BT_Partnerrolle. It serializes under the type name Sicherungsglaeubiger, carrying only inherited
 * data.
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
	[XmlType(TypeName = "Sicherungsglaeubiger", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Sicherungsglaeubiger : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{

		#region Attribute


		#endregion
		#region Konstruktoren


		
		public BT_Sicherungsglaeubiger()
			: base()
		{
		
		}
		
		public BT_Sicherungsglaeubiger(bool _initFlag) : base(_initFlag)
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
		/// BT_Sicherungsglaeubiger(true) gets no starting values from this method.
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion

		#region INotifyPropertyChanged

		#endregion
	
	}
}
