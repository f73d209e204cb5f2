/*
 * Partner address type built on the general address base. It can be created empty, through the
 * init flag, or from a data-model address.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[XmlType(TypeName="Partneranschrift", Namespace="http://www.bipro.net/namespace/partner")]
	[System.Runtime.Serialization.DataContract]
	public class BT_Partneranschrift : Allgemein.BT_Adresse
	{
		public BT_Partneranschrift()
		{
		}

		public BT_Partneranschrift(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		public BT_Partneranschrift(SYRIVO.Net.DM.Bipro.Partner.BT_Partneranschrift _anschriftDM)
		{
			// The source is passed to the inherited Initialize without a null check at this level.
			Initialize(_anschriftDM);
		}

		/// <summary>
		/// Sets nothing, so the init-flag constructor adds no address values at this level.
		/// </summary>
		public override void Initialize()
		{
		}
	}
}
