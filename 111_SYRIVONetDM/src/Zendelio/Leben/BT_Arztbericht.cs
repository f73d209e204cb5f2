/*
 * Holds a report as a serializable data object: a list of examinations, an attached file and two
 * reason texts. The text setters run BT_ST_Text255 or BT_ST_Text100 validators before storing and
 * throw the validator's exception when a value fails. The file reference is stored unchecked.
 * Initialize runs only through the constructor taking true and fills all four members with fixed
 * values.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="Arztbericht", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Arztbericht : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
		
		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Untersuchungen;
		
		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei m_Datei;
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_Grund;
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_KlassifizierungGrund;
		
		/// <summary>
		/// Leaves every field null; XML serialization needs this parameterless constructor.
		/// </summary>
		public BT_Arztbericht() {
		}
		
		/// <summary>
		/// Passes the flag to the base type and calls Initialize only when it is true.
		/// </summary>
		public BT_Arztbericht(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Untersuchungen", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public SYRIVO.Net.DM.Basis.BT_List<string> Untersuchungen {
			// Never returns null: a missing list, including one explicitly set to null, is
			// replaced by a new empty list on first read.
			get {
				if ((this.m_Untersuchungen == null)) {
					this.m_Untersuchungen = new SYRIVO.Net.DM.Basis.BT_List<string>();
				}
				return this.m_Untersuchungen;
			}
			set {
				// Validation runs only for a non-null list other than the current one. Each
				// element goes through BT_ST_Text255.IsValid, and the first failing element
				// throws, leaving the old list in place. Elements added later through the getter
				// never pass through this check.
				if (((m_Untersuchungen != value) 
							&& (value != null))) {
					System.Int32 _temp_i = 0;
					for (; (_temp_i < value.Count); _temp_i = (_temp_i + 1)) {
						if ((!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value[_temp_i], out SYRIVO.Net.Global.Meldung.BT_Exception _exception))) {
							throw _exception;
						}
					}
				}
				this.m_Untersuchungen = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Datei", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei Datei {
			get {
				return this.m_Datei;
			}
			set {
				this.m_Datei = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Grund", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string Grund {
			get {
				return this.m_Grund;
			}
			set {
				// String inequality compares text, so assigning null or the text already held
				// skips the check. For example, Grund = null stores null without calling IsValid.
				if ((((this.m_Grund != value) 
							&& (value != null)) 
							&& (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception _exception)))) {
					throw _exception;
				}
				this.m_Grund = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="KlassifizierungGrund", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="100", MinLaenge="0")]
		public string KlassifizierungGrund {
			get {
				return this.m_KlassifizierungGrund;
			}
			set {
				// Same rule as Grund, but checked by BT_ST_Text100 to match the declared MaxLaenge
				// of 100.
				if ((((this.m_KlassifizierungGrund != value) 
							&& (value != null)) 
							&& (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception _exception)))) {
					throw _exception;
				}
				this.m_KlassifizierungGrund = value;
			}
		}
		
		public override void Initialize() {
			// Assigns a new empty list through the setter and then adds the entry through the
			// getter, so that entry is not validated by the setter.
			this.Untersuchungen = new SYRIVO.Net.DM.Basis.BT_List<string>();
			this.Untersuchungen.Add("Test");
			this.Grund = "Test";
			this.KlassifizierungGrund = "Test";
			this.Datei = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei(true);
		}
	}
}
