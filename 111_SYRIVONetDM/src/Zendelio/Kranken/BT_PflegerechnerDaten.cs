/*
 * Adds ten nullable values to BT_ZusaetzlicheGeschaeftsvorgangDaten for XML and data-contract
 * serialization. They are a TagessaetzeFestJN flag, four decimal Tagessatz values, an int
 * UebergangsalterKind and a second set of four decimal Tagessatz values whose names end in Kind.
 * Each property reads and writes its backing field directly with no checks, so any value, negative
 * ones included, is stored as given. Only a parameterless constructor exists and no Initialize
 * override is declared, so all ten values start as null. Nothing in this class links the flag to
 * the amounts or chooses between the two sets of values by UebergangsalterKind.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

		/// <summary>
		/// Objektklasse für PflegerechnerDaten.
		/// </summary>
		[Serializable()]
		[DataContract()]
		[XmlTypeAttribute(Namespace="http://services.versicherer.example/bipro/zendelio-kranken", TypeName="PflegerechnerDaten")]
		public class BT_PflegerechnerDaten : SYRIVO.Net.DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten
		{
			#region private Felder
			/// <summary>
			/// Null, true and false are three separate states. Since the element is declared
			/// IsNullable = true, XmlSerializer writes a null as an element marked xsi:nil.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<bool> m_TagessaetzeFestJN;
			/// <summary>
			/// Decimal keeps an amount such as 12.50 exact, without the binary rounding a double
			/// would bring. No range or sign check is made when a value is assigned.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF1Fest;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF2Fest;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF3Fest;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTSFest;
			/// <summary>
			/// Stored as int? with no bounds. This class neither compares it to anything nor uses
			/// it to select values.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<int> m_UebergangsalterKind;
			/// <summary>
			/// First of the four values with the Kind suffix, which mirror the four fields above
			/// one for one: PTF1, PTF2, PTF3 and PTS.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF1FestKind;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF2FestKind;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTF3FestKind;
			[XmlIgnore()]
			private System.Nullable<decimal> m_TagessatzPTSFestKind;
			#endregion
			//========================================================================
			#region public Eigenschaften
			[DataMember()]
			[XmlElement(ElementName="TagessaetzeFestJN", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<bool> TagessaetzeFestJN
			{
				// Plain pass-through, as in every property of this class. The setter stores the
				// value unchanged, including null.
				get{ return this.m_TagessaetzeFestJN; }
				set{ 
					this.m_TagessaetzeFestJN = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF1Fest", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF1Fest
			{
				get{ return this.m_TagessatzPTF1Fest; }
				set{ 
					this.m_TagessatzPTF1Fest = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF2Fest", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF2Fest
			{
				get{ return this.m_TagessatzPTF2Fest; }
				set{ 
					this.m_TagessatzPTF2Fest = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF3Fest", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF3Fest
			{
				get{ return this.m_TagessatzPTF3Fest; }
				set{ 
					this.m_TagessatzPTF3Fest = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTSFest", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTSFest
			{
				get{ return this.m_TagessatzPTSFest; }
				set{ 
					this.m_TagessatzPTSFest = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="UebergangsalterKind", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<int> UebergangsalterKind
			{
				get{ return this.m_UebergangsalterKind; }
				set{ 
					this.m_UebergangsalterKind = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF1FestKind", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF1FestKind
			{
				get{ return this.m_TagessatzPTF1FestKind; }
				set{ 
					this.m_TagessatzPTF1FestKind = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF2FestKind", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF2FestKind
			{
				get{ return this.m_TagessatzPTF2FestKind; }
				set{ 
					this.m_TagessatzPTF2FestKind = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTF3FestKind", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTF3FestKind
			{
				get{ return this.m_TagessatzPTF3FestKind; }
				set{ 
					this.m_TagessatzPTF3FestKind = value; 
				}
			}

			[DataMember()]
			[XmlElement(ElementName="TagessatzPTSFestKind", Namespace="http://services.versicherer.example/bipro/zendelio-kranken", IsNullable=true)]
			public System.Nullable<decimal> TagessatzPTSFestKind
			{
				get{ return this.m_TagessatzPTSFestKind; }
				set{ 
					this.m_TagessatzPTSFestKind = value; 
				}
			}
			#endregion
			//========================================================================
			#region public Methoden

			public BT_PflegerechnerDaten() { }
			#endregion
			//========================================================================
			#region private Methoden
			#endregion
		}
#pragma warning restore 1591
}
