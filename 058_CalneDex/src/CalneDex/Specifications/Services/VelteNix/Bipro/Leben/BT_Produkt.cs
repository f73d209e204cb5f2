/*
 * Builds a Leben product from its data-model counterpart. It wraps an optional BAV, then picks the
 * source's elementary products by concrete type and appends a matching wrapper for each to the
 * inherited Elementarprodukt list. Finally it hands the source to the inherited Initialize. The
 * wrappers are appended grouped by type in a fixed order, not in source order: a source list of
 * Rente followed by Pflege is appended as Pflege, then Rente.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[System.Runtime.Serialization.DataContract]
	[XmlType(TypeName="Produkt", Namespace="http://www.bipro.net/namespace/leben")]
	public class BT_Produkt : Tarifierung.BT_Produkt
	{
		[XmlIgnore]
		private BT_BAV m_BAV;

		[System.Runtime.Serialization.DataMember]
		[XmlElement(ElementName="BAV", IsNullable=false, Namespace="http://www.bipro.net/namespace/leben")]
		public BT_BAV BAV
		{
			get
			{
				return m_BAV;
			}
			set
			{
				m_BAV = value;
			}
		}

		public BT_Produkt()
		{
		}

		public BT_Produkt(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produktDM)
		{
			// A null source yields an empty product, and even the base Initialize is skipped.
			if (_produktDM == null)
			{
				return;
			}
			// BAV stays null when the source has none, so it is left out of the XML because
			// IsNullable is false.
			if (_produktDM.BAV != null)
			{
				BAV = new BT_BAV(_produktDM.BAV);
			}
			// Severe-illness items are taken from the Zendelio data model and wrapped by the Nvg
			// Leben type, not by a Bipro one.
			foreach (SYRIVO.Net.DM.Zendelio.Leben.BT_SchwereErkrankungAbsicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_SchwereErkrankungAbsicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new CalneDex.Specifications.Services.VelteNix.Nvg.Leben.BT_SchwereErkrankungAbsicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_KapitalbildendeVersicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_KapitalbildendeVersicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_KapitalbildendeVersicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_PflegeAbsicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_PflegeAbsicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_PflegeAbsicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_TodesfallAbsicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_TodesfallAbsicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_TodesfallAbsicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_UnfallAbsicherung item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_UnfallAbsicherung>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_UnfallAbsicherung(item));
			}
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente item in from child in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente>()
				select child)
			{
				base.Elementarprodukt.Add(new BT_ZulagenRente(item));
			}
			// ZulagenRente items already got their own wrapper above. Filtering them out here
			// keeps any such item from also being added as a plain BT_Rente.
			foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Rente item in from _ep in _produktDM.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Rente>()
				where !(_ep is SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente)
				select _ep)
			{
				base.Elementarprodukt.Add(new BT_Rente(item));
			}
			// Base-class initialization runs only after all wrapped children have been appended.
			Initialize(_produktDM);
		}
	}
}
