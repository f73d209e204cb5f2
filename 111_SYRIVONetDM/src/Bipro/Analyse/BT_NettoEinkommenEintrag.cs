/*
 * Holds one extra net-income item made of a nullable ArtID key and a nullable decimal Wert. Wert
 * goes through a setter that acts only on a changed value and checks non-null amounts with
 * BT_ST_Betrag.IsValid, throwing the returned error on failure. The bool constructor hands the
 * flag to the base class and, when it is true, calls Initialize to put a sample amount in place.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse {
	using System;
	using System.Runtime.Serialization;
	using System.ServiceModel;
	using System.Xml;
	using System.Xml.Serialization;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Basis;
	
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="NettoEinkommenEintrag", Namespace="http://www.bipro.net/namespace/analyse")]
	[Serializable()]
	public class BT_NettoEinkommenEintrag : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {

		#region Instanzvariablen
		
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Analyse.BT_ST_NettoeinkommenEintrag> m_ArtID = null;
		
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Wert = null;
		#endregion
		
		#region Konstruktoren
		/// <summary>
		/// Der parameterlose Standardkonstruktor der Klasse BT_NettoEinkommenEintrag.
		/// </summary>
		public BT_NettoEinkommenEintrag() {
		}
		
		/// <summary>
		/// Der Konstruktor zum initialisieen des Objekts.
		/// </summary>
		/// <param name="_initFlag">Flag, ob das Objekt initialisiert werden soll.</param>
		public BT_NettoEinkommenEintrag(bool _initFlag) : 
				base(_initFlag) {
			// This runs after the base constructor has finished, so Initialize works on an object
			// whose base part is already built.
			if ((_initFlag == true)) {
				this.Initialize();
			}
		}
		#endregion
		
		#region Attribute
		/// <summary>
		/// Der Getter/Setter für das Attribut m_ArtID.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Analyse.BT_ST_NettoeinkommenEintrag> ArtID {
			get {
				return this.m_ArtID;
			}
			set {
				this.m_ArtID = value;
			}
		}
		
		/// <summary>
		/// Der Getter/Setter für das Attribut m_Wert.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Wert", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxWert="9999999999.99", MaxNachkommastellen="2")]
		public System.Nullable<decimal> Wert {
			get {
				return this.m_Wert;
			}
			set {
                decimal? tmp = value;
                BT_Exception err;
                // The check runs only when the new value differs from the stored one, so assigning
                // the same amount again returns without validating or writing anything.
                if (((this.m_Wert == tmp)
                            == false))
                {
                    // Null skips validation and clears the amount. A non-null value that IsValid
                    // rejects raises the returned BT_Exception and leaves m_Wert unchanged.
                    if (((value != null)
                                && (BT_ST_Betrag.IsValid(value, out err) == false)))
                    {
                        throw err;
                    }
                    this.m_Wert = value;
                }
			}
		}
		#endregion
		
		#region Methoden
		/// <summary>
		/// Funktion zum initialisieren des Objekts.
		/// </summary>
		public override void Initialize() {
            // The value is assigned through the property rather than the field, so the sample
            // amount is validated like any other value; ArtID stays null.
            this.Wert = 1.99M;
		}
		#endregion
	}
}
