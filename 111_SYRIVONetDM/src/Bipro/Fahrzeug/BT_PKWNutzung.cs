/*
 * Adds two nullable flags, BegleitetesFahrenVN and BegleitetesFahrenNutzer, to
 * BT_FahrzeugnutzungErweitert and serializes them as elements in the fahrzeug XML namespace. Both
 * setters store any value without checks, and null leaves a flag unset; IsNullable = true writes
 * that null as a nil element. The bool constructor runs Initialize only when passed true, and
 * BT_PKW.Initialize uses it that way.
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
	[XmlType(TypeName = "PKWNutzung", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_PKWNutzung : BT_FahrzeugnutzungErweitert
	{

		#region Attribute
		[XmlIgnore()]
		private bool? m_BegleitetesFahrenVN;

		[XmlIgnore()]
		private bool? m_BegleitetesFahrenNutzer;

		#endregion
		#region Konstruktoren


		
		public BT_PKWNutzung()
			: base()
		{
		
		}
		
		public BT_PKWNutzung(bool _initFlag) : base(_initFlag)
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
		[DataMember]
		[XmlElement(ElementName = "BegleitetesFahrenVN", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public bool? BegleitetesFahrenVN 
		{
			get 
			{
				return this.m_BegleitetesFahrenVN;
			}
			set 
			{
				this.m_BegleitetesFahrenVN = value;
			}
		}
		[DataMember]
		[XmlElement(ElementName = "BegleitetesFahrenNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public bool? BegleitetesFahrenNutzer 
		{
			get 
			{
				return this.m_BegleitetesFahrenNutzer;
			}
			set 
			{
				this.m_BegleitetesFahrenNutzer = value;
			}
		}

		#endregion
		#region Funktionen
		#endregion

		

		#region Überschriebene Methoden
		/// <summary>
		/// Sets only the two flags declared here to false. It does not call base.Initialize, so
		/// this method gives inherited members no starting values.
		/// </summary>
		public override void Initialize()
		{
			BegleitetesFahrenVN = false;
			BegleitetesFahrenNutzer = false;
		}
		#endregion

		#region INotifyPropertyChanged

		#endregion
	
	}
}
