using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// KompositVertrag
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "KompositVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_KompositVertrag : BT_BestehenderVertrag
	{
		#region Definition KompositVertrag

		/// <summary>
		/// ArtID
		/// </summary>
		[XmlIgnore]
				private System.Nullable<BT_ST_RisikoSparte> m_ArtID;
		
		/// <summary>
		/// Selbstbeteiligung
		/// </summary>
		[XmlIgnore]
		private System.Nullable<decimal> m_Selbstbeteiligung;

		/// <summary>
		/// UnbegrenzteDeckung
		/// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_UnbegrenzteDeckung;

		/// <summary>
		/// VersichertesObjekt
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_VersichertesObjekt> m_VersichertesObjekt;
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor der Klasse BT_KompositVertrag
		/// </summary>
		public BT_KompositVertrag()
		{
		}

		/// <summary>
		/// Konstruktor der Klasse BT_KompositVertrag
		/// </summary>
		/// <param name="_initFlag">Struktur wird mit Beispielhaften Anfangswerten belegt</param>
		public BT_KompositVertrag(bool _initFlag) : base(_initFlag)
		{
			// Runs after BT_BestehenderVertrag's constructor; on a BT_KfzVertrag this resolves to
			// the most derived Initialize, not this class's.
			if (_initFlag) { Initialize(); };
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// ArtID
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/analyse")]
		public System.Nullable<BT_ST_RisikoSparte> ArtID
		{
			get{return this.m_ArtID;}
			set{this.m_ArtID = value;}
		}

		/// <summary>
		/// Selbstbeteiligung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "Selbstbeteiligung", Namespace = "http://www.bipro.net/namespace/analyse")]
		[Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		public System.Nullable<decimal> Selbstbeteiligung
		{
			get{return this.m_Selbstbeteiligung;}
			set
			{
				if (((this.m_Selbstbeteiligung != value) && (value != null)))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception _exception;
					if (!BT_ST_Betrag.IsValid(value, out _exception))
					{
						throw _exception;
					}
				}
				this.m_Selbstbeteiligung = value;
			}
		}

		/// <summary>
		/// UnbegrenzteDeckung
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=true, ElementName = "UnbegrenzteDeckung", Namespace = "http://www.bipro.net/namespace/analyse")]
		public bool? UnbegrenzteDeckung
		{
			get{return this.m_UnbegrenzteDeckung;}
			set{this.m_UnbegrenzteDeckung = value;}
		}

		/// <summary>
		/// VersichertesObjekt
		/// </summary>
		[DataMemberAttribute]
		[XmlElementAttribute(IsNullable=false, ElementName = "VersichertesObjekt", Namespace = "http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_VersichertesObjekt> VersichertesObjekt
		{
			get { if (this.m_VersichertesObjekt == null) { this.m_VersichertesObjekt = new BT_List<BT_VersichertesObjekt>(); }; return this.m_VersichertesObjekt;}
			set{this.m_VersichertesObjekt = value;}
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert das Objekt mit Testwerten
		/// </summary>
		public override void Initialize()
		{
			this.Selbstbeteiligung = 1.99M;
			this.UnbegrenzteDeckung = false;
			// A fresh list replaces any existing one, so repeated Initialize calls leave exactly
			// one sample object.
			this.VersichertesObjekt = new BT_List<BT_VersichertesObjekt>();
			this.VersichertesObjekt.Add(new BT_VersichertesObjekt(true));
		}

		/// <summary>
		/// Gibt JALVELIN Rechtsschutz AG zurück wenn es sich um eine Rechtsschutz-
		/// Sparte handelt und Vertrag JALVELIN zugeordnet ist.
		/// </summary>
		public new string Gesellschaft()
		{
			// Order matters: the legal-protection case must be tested before the general
			// BeiEvradorDranetra case, which would otherwise win.
			if ((this.BeiEvradorDranetra == true) && (this.IstRechtsschutz()))
				return "JALVELIN Rechtsschutz AG";
			if (this.BeiEvradorDranetra == true)
				return "NÜRNBERGER";
			// A false or null BeiEvradorDranetra falls through to the base result.
			return base.Gesellschaft();
		}


		/// <summary>
		/// Prüft, ob Rechtsschutz
		/// </summary>
		/// <returns>True, wenn Rechtsschutz</returns>
		public bool IstRechtsschutz()
		{
			if (this.ArtID == BT_ST_RisikoSparte.Rechtschutz)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.RechtsschutzGrundstueckMiete)
				return true;
			if (this.ArtID == BT_ST_RisikoSparte.RechtsschutzVerkehr)
				return true;
			// Repeats the first comparison, so it never changes the result.
			if (this.ArtID == BT_ST_RisikoSparte.Rechtschutz)
				return true;
			return false;
		}


		/// <summary>
		/// Prüft, ob Deckung wenn Rechtsschutz unbegrenzt
		/// </summary>
		/// <returns>True wenn Unbegrenzte Deckung, null wenn nicht Rechtsschutz</returns>
		public bool? IstDeckungUnbegrenzt()
		{
			// -1 in Vertragssumme marks unlimited cover; any other sum, including null, yields
			// false.
			Int32 minus = -1;
			if (IstRechtsschutz() == true)
			{
				if (this.Vertragssumme == minus)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			// Null, not false, signals that the contract is not legal protection, so callers must
			// distinguish the two.
			return null;
		}


		#endregion
	} // End Class BT_KompositVertrag
} // End Namespace SYRIVO.Net.DM.Bipro.Analyse
