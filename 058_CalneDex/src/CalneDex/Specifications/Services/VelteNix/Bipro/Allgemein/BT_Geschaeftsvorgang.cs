/*
 * Converts a business transaction from the SYRIVO.Net.DM data model into this serializable BiPRO
 * form. It holds a VU transaction number plus lists of brokers, files and document requests.
 * Initialize copies the number through its validating setter and wraps each source list item in
 * the matching converted type, appending it to the list. The list getters create empty lists on
 * first read, so callers never see null. As a BT_Objekt it also carries that class's Erweiterung.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[Serializable, DataContract]
	[XmlType(TypeName = "Geschaeftsvorgang", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_Geschaeftsvorgang : BT_Objekt
	{
		#region Member
		[XmlIgnore]
		private string m_VorgangsnummerVU;
		#endregion

		[XmlIgnore]
		private BT_List<BT_Vermittler> m_Vermittler;

		[XmlIgnore]
		private BT_List<BT_Dokumentanforderung> m_Dokumentanforderung;


		[XmlIgnore]
		private BT_List<BT_Datei> m_Datei;

		#region public BT_Geschaeftsvorgang() : base()
		public BT_Geschaeftsvorgang()
		{
		} 
		#endregion

		#region public BT_Geschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgangDM)
		/// <summary>
		/// Building from a data model uses the parameterless base constructor, so BT_Objekt's
		/// Initialize hook is not run. A null model leaves every member empty.
		/// </summary>
		public BT_Geschaeftsvorgang(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _geschaeftsvorgangDM)
		{
			Initialize(_geschaeftsvorgangDM);
		} 
		#endregion

		#region public void Initialize(BT_Geschaeftsvorgang _geschaeftsvorgangDM)
		public void Initialize(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _geschaeftsvorgangDM)
		{
			if (_geschaeftsvorgangDM == null)
				return;

			// Assigned through the property, so a non-null value that differs from the current one
			// is checked by BT_ST_Text017. A failure throws a BT_Exception before any list is
			// touched.
			this.VorgangsnummerVU = _geschaeftsvorgangDM.VorgangsnummerVU;

			// Init Liste Vermittler
			if (_geschaeftsvorgangDM.Vermittler != null)
			{
				// The getter creates the list lazily, so items are appended to any entries already
				// present; running Initialize twice on the same object adds every broker again.
				if (this.Vermittler == null)
					this.Vermittler = new BT_List<BT_Vermittler>();

				foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler vermi in _geschaeftsvorgangDM.Vermittler)
				{
					this.Vermittler.Add(new BT_Vermittler(vermi));
				}
			}

			// A null source list leaves the current list as it is rather than clearing it; the
			// same holds for the document requests below.
			if (_geschaeftsvorgangDM.Datei != null)
			{
				if (this.Datei == null)
					this.Datei = new BT_List<BT_Datei>();

				foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei dokumentanforderung in _geschaeftsvorgangDM.Datei)
				{
					this.Datei.Add(new BT_Datei(dokumentanforderung));
				}
			}

			if (_geschaeftsvorgangDM.Dokumentanforderung != null)
			{
				if (this.Dokumentanforderung == null)
					this.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();

				foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung dokumentanforderung in _geschaeftsvorgangDM.Dokumentanforderung)
				{
					this.Dokumentanforderung.Add(new BT_Dokumentanforderung(dokumentanforderung));
				}
			}
		} 
		#endregion


		#region public string VorgangsnummerVU
		[DataMember]
		[XmlElement(ElementName = "VorgangsnummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "17")]
		public string VorgangsnummerVU
		{
			get { return m_VorgangsnummerVU; }
			set
			{
				BT_Exception be;
				// Validation is skipped when the value is unchanged or null, so null can always be
				// assigned. On failure the exception comes from IsValid and the field keeps its
				// old value.
				if (m_VorgangsnummerVU != value && value != null && !BT_ST_Text017.IsValid(value, out be))
				{
					throw be;
				}
				m_VorgangsnummerVU = value;
			}
		} 
		#endregion

		#region public List<BT_Vermittler> Vermittler
		[DataMember]
		[XmlElement(ElementName = "Vermittler", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<BT_Vermittler> Vermittler
		{
			get
			{
				// Because of lazy creation the getter never returns null; assigning null only
				// drops the list until the next read creates a fresh empty one.
				if (m_Vermittler == null)
					m_Vermittler = new BT_List<BT_Vermittler>();

				return m_Vermittler;
			}
			set { m_Vermittler = value; }
		} 
		#endregion

		#region public BT_List<BT_Dokumentanforderung> Dokumentanforderung
		[DataMember]
		[XmlElement(ElementName = "Dokumentanforderung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<BT_Dokumentanforderung> Dokumentanforderung
		{
			get
			{
				if (m_Dokumentanforderung == null)
					m_Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();

				return m_Dokumentanforderung;
			}
			set { m_Dokumentanforderung = value; }
		} 
		#endregion

		#region public BT_List<BT_Datei> Datei
		[DataMember]
		[XmlElement(ElementName = "Datei", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<BT_Datei> Datei
		{
			get
			{
				if (m_Datei == null)
					m_Datei = new BT_List<BT_Datei>();

				return m_Datei;
			}
			set { m_Datei = value; }
		} 
		#endregion
	}
}
