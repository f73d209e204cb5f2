/*
 * Occupation data whose only public value, the VUMitarbeiter flag, lives in an Nvg extension
 * object held in the inherited Erweiterung property. A private accessor creates or converts that
 * extension on demand. Both the flag and the data-model constructor go through that accessor.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Berufstaetigkeit", Namespace="http://www.bipro.net/namespace/partner")]
	public class BT_Berufstaetigkeit : Allgemein.BT_Objekt
	{
		[XmlIgnore]
		private CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung BerufstaetigkeitErweiterung
		{
			get
			{
				// Any access creates an empty extension if none exists, so even reading
				// VUMitarbeiter on a fresh object sets Erweiterung.
				if (Erweiterung == null)
				{
					Erweiterung = new CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung();
				}
				CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung bT_BerufstaetigkeitErweiterung = Erweiterung as CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung;
				// An extension of another type is cloned into the Nvg type and replaces the
				// original. If no clone results, a BT_Exception of kind Fehler naming the type
				// that was found is thrown.
				if (bT_BerufstaetigkeitErweiterung == null)
				{
					bT_BerufstaetigkeitErweiterung = (CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung)Erweiterung.Clone(typeof(CalneDex.Specifications.Services.VelteNix.Nvg.Partner.BT_BerufstaetigkeitErweiterung));
					if (bT_BerufstaetigkeitErweiterung != null)
					{
						Erweiterung = bT_BerufstaetigkeitErweiterung;
					}
				}
				if (bT_BerufstaetigkeitErweiterung == null)
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, string.Format("FalscheErweiterung {0}", Erweiterung.GetType().Name)));
				}
				return bT_BerufstaetigkeitErweiterung;
			}
		}

		/// <summary>
		/// XmlIgnore keeps this property out of the XML as its own element. Its value is stored
		/// only in the extension.
		/// </summary>
		[XmlIgnore]
		public bool? VUMitarbeiter
		{
			get
			{
				return BerufstaetigkeitErweiterung.VUMitarbeiter;
			}
			set
			{
				BerufstaetigkeitErweiterung.VUMitarbeiter = value;
			}
		}

		public BT_Berufstaetigkeit()
		{
		}

		public BT_Berufstaetigkeit(SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit _berufstaetigkeitDM)
		{
			if (_berufstaetigkeitDM != null)
			{
				// Copying from the data model is delegated entirely to the extension's Initialize.
				BerufstaetigkeitErweiterung.Initialize(_berufstaetigkeitDM);
			}
		}
	}
}
