/*
 * Represents an insurance company in BiPRO form. Its only data, the group company
 * (Konzerngesellschaft), is kept in a BT_VersicherungsunternehmenErweiterung stored in the
 * inherited Erweiterung. The private accessor creates that extension on first use, or converts
 * another extension type by Clone, and throws a BT_Exception when conversion fails. The data-model
 * constructor hands the whole model to the extension's Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Versicherungsunternehmen", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Versicherungsunternehmen : BT_Objekt
	{
		#region public BT_Versicherungsunternehmen() : base()
		public BT_Versicherungsunternehmen()
		{

		} 
		#endregion

		#region public BT_Versicherungsunternehmen(BT_Versicherungsunternehmen _versicherungsunternehmenDM)
		public BT_Versicherungsunternehmen(SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen _versicherungsunternehmenDM)
		{
			if (_versicherungsunternehmenDM == null)
				return;

			// Going through the accessor creates the extension first, so a non-null model always
			// leaves a typed Erweiterung behind.
			this.VersicherungsunternehmenErweiterung.Initialize(_versicherungsunternehmenDM);

		} 
		#endregion

		#region private BT_VersicherungsunternehmenErweiterung VersicherungsunternehmenErweiterung
		[XmlIgnore]
		private BT_VersicherungsunternehmenErweiterung VersicherungsunternehmenErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
				{
					this.Erweiterung = new BT_VersicherungsunternehmenErweiterung();
				}

				BT_VersicherungsunternehmenErweiterung returnValue = this.Erweiterung as BT_VersicherungsunternehmenErweiterung;
				if (returnValue == null)
				{
					// Clone is asked for the target type, and a non-null result replaces the
					// stored extension so the conversion happens only once.
					returnValue = (BT_VersicherungsunternehmenErweiterung)this.Erweiterung.Clone(typeof(BT_VersicherungsunternehmenErweiterung));
					if (returnValue != null)
						this.Erweiterung = returnValue;
				}

				if (returnValue == null)
				{
					IBT_Meldung bt_Meldung = SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
																												   string.Format("FalscheErweiterung {0}", Erweiterung.GetType().Name));
					throw new BT_Exception(bt_Meldung);
				}
				return returnValue;
			}
		} 
		#endregion

		#region public Nullable<BT_ST_Konzerngesellschaft> Konzerngesellschaft
		[XmlIgnore]
		public Nullable<BT_ST_Konzerngesellschaft> Konzerngesellschaft
		{
			get { return this.VersicherungsunternehmenErweiterung.Konzerngesellschaft; }
			set { this.VersicherungsunternehmenErweiterung.Konzerngesellschaft = value; }
		} 
		#endregion
	}
}
