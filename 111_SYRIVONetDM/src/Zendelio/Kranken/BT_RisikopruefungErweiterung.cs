/*
 * Extends BT_Erweiterung with an AufenthaltBis date and a BT_Arbeitsgenehmigung. The date is
 * stored once and exposed in three ways: AufenthaltBis_DateTime directly, AufenthaltBis as
 * year-month-day text, and AufenthaltBis_Datum as day.month.year text. Only AufenthaltBis is
 * serialized. The constructor taking true runs Initialize after the base constructor, which sets a
 * fixed date and creates an Arbeitsgenehmigung.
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
using SYRIVO.Net.DM.Bipro.Allgemein;
namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

		/// <summary>
		/// Objektklasse für RisikopruefungErweiterung.
		/// </summary>
		[Serializable()]
		[DataContract()]
		[XmlTypeAttribute(Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", TypeName = "RisikopruefungErweiterung")]
		public class BT_RisikopruefungErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
		{
			#region private Felder
			/// <summary>
			/// Sole storage for the date. AufenthaltBis and AufenthaltBis_Datum both read and write
			/// this field, so setting any of the three properties changes what all of them return.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<System.DateTime> m_AufenthaltBis_DateTime;
			[XmlIgnore()]
			private BT_Arbeitsgenehmigung m_Arbeitsgenehmigung;
			#endregion
			//========================================================================
			#region public Eigenschaften
			[XmlIgnore()]
			public System.Nullable<System.DateTime> AufenthaltBis_DateTime
			{
				// The property is marked XmlIgnore and has no DataMember, so the date reaches
				// serialized output only through the AufenthaltBis text.
				get { return this.m_AufenthaltBis_DateTime; }
				set { this.m_AufenthaltBis_DateTime = value; }
			}

			[DataMember()]
			[XmlElement(ElementName = "AufenthaltBis", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			public System.String AufenthaltBis
			{
				get
				{
					// A null date gives null. Since the element is IsNullable = false,
					// XmlSerializer then omits AufenthaltBis from the output.
					if (m_AufenthaltBis_DateTime.HasValue)
					{
						System.DateTime __value = m_AufenthaltBis_DateTime.Value;
						// The custom pattern yields a four-digit year, a two-digit month and a
						// two-digit day joined by hyphens, independent of the current culture's
						// usual date format.
						return m_AufenthaltBis_DateTime.Value.ToString(@"yyyy-MM-dd");
					}
					else
					{
						return null;
					}
				}
				set
				{
					System.DateTime __value;
					// Non-null text is first checked by BT_ST_Datum.IsValid. If that check fails,
					// its exception is thrown and the stored date stays as it was.
					if (value != null)
					{
						BT_Exception ex;
						if (!BT_ST_Datum.IsValid(value, out ex))
						{
							throw ex;
						}
					}
					// Assigning null leaves the stored date unchanged. Only setting
					// AufenthaltBis_DateTime to null clears it.
					if (value == null)
					{
						// -> OK, aber nix zu tun.
					}
					else
					{
						__value = new System.DateTime();
						// This overload parses with the current thread culture, unlike the de-DE
						// parse in AufenthaltBis_Datum. If parsing fails, the exception below is
						// thrown and the field keeps its old value.
						bool __ret = System.DateTime.TryParse(value, out __value);
						if (__ret)
						{
							this.m_AufenthaltBis_DateTime = __value;

						}
						else
						{
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
						}
					}
				}
			}

			[XmlIgnore()]
			public System.String AufenthaltBis_Datum
			{
				get
				{
					if (m_AufenthaltBis_DateTime.HasValue)
					{
						System.DateTime __value = m_AufenthaltBis_DateTime.Value;
						// Gives the day first with dots, the form the setter below accepts. A
						// value read here can be written back unchanged.
						return m_AufenthaltBis_DateTime.Value.ToString(@"dd.MM.yyyy");
					}
					else
					{
						return null;
					}
				}
				set
				{
					// The pattern is not anchored and its dots match any character, so text merely
					// containing something like "01.01.2000" passes; input that does not match is
					// ignored silently, with no exception, and a null value is ignored as well.
					System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
					if (value != null && re.IsMatch(value))
					{
						System.DateTime __value;
						__value = new System.DateTime();
						// TryParse uses the German culture, so the text is read day first regardless
						// of the thread's culture settings.
						bool __ret = System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out __value);
						// Reached only for text the pattern accepted. For example, "39.19.2000"
						// fits the pattern but fails the de-DE parse, so it ends in the exception
						// below.
						if (__ret)
						{
							this.m_AufenthaltBis_DateTime = __value;
						}
						else
						{
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
						}
					}
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Arbeitsgenehmigung", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			[BT_NichtOeffentlich()]
			public BT_Arbeitsgenehmigung Arbeitsgenehmigung
			{
				get
				{
					// No lazy creation here: the value is null until assigned or until Initialize
					// has run.
					return this.m_Arbeitsgenehmigung;
				}
				set { this.m_Arbeitsgenehmigung = value; }
			}
			#endregion
			//========================================================================
			#region public Methoden

			public BT_RisikopruefungErweiterung() { }

			/// <summary>
			/// With true, Initialize runs after the base constructor. Otherwise both fields of this
			/// class stay null.
			/// </summary>
			public BT_RisikopruefungErweiterung(bool _initFlag): base(_initFlag)
			{
				if (_initFlag)
				{
					Initialize();
				}
			}

			public override void Initialize()
			{
				// Only this class's fields are set, and base.Initialize is not called. Assigning
				// through AufenthaltBis_DateTime bypasses the text checks done by the two string
				// setters.
				this.AufenthaltBis_DateTime = new DateTime(2000,1,1);
				this.Arbeitsgenehmigung = new BT_Arbeitsgenehmigung(true);
			}
			#endregion
			//========================================================================
			#region private Methoden
			#endregion
		}
#pragma warning restore 1591
}
