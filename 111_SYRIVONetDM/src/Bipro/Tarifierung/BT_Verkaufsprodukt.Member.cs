/*
 * Adds behavior to a sales product: type filters over its Produkt list, lookups of the main
 * death-benefit component, and methods that push updates down the product tree.
 * AblaufDatumAktualisieren and SetId first act on the base and then on each product.
 * SetTarifgeneration sets the header value and then reaches each product and each of its
 * Elementarprodukt entries. Initialize replaces the list with a new one that holds a single
 * initialized BT_Produkt.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Leben;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    public partial class BT_Verkaufsprodukt
	{
        /// <summary>
        /// PartnerID of the person insured by this sales product: the first insured person of its
        /// health products; null when it has none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string VersichertePersonID
        {
            // OfType skips products that are not health products, and FirstOrDefault yields null
            // when no insured person exists. For example, products [life, health(persons A, B)]
            // give A's PartnerID.
            get { return Produkt.OfType<Kranken.BT_KrankenProdukt>().SelectMany(_produkt => _produkt.VersichertePerson).Select(_person => _person.PartnerID).FirstOrDefault(); }
        }

        public override void Initialize()
        {
		
		  // Writes the field directly, so any existing list is discarded instead of being reused
		  // through the getter.
		  this.m_Produkt	= new BT_List<BT_Produkt>();


		  this.m_Produkt.Add(new BT_Produkt(true));
	
        }		

		public override void AblaufDatumAktualisieren()
		{
			base.AblaufDatumAktualisieren();

			foreach(BT_Produkt prod in Produkt)
			{
				prod.AblaufDatumAktualisieren();
			}
		}

		/// <summary>
		/// Considers only life products and returns the first one that has a
		/// BT_TodesfallAbsicherung whose IstHauptversicherung equals true; a null flag does not
		/// count.
		/// </summary>
		public Leben.BT_Produkt HoleRisikoproduktMitHv()
		{ 
			foreach (var produkt in Produkt.OfType<Leben.BT_Produkt>())
			{
				if ( produkt.Elementarprodukt.OfType<BT_TodesfallAbsicherung>().Any(_elProdukt => _elProdukt.IstHauptversicherung == true) )
				{
					return produkt;
				}
			}
			return null;
			
		}

		/// <summary>
		/// Returns the matching component itself and scans every product in Produkt, not only life
		/// products. The inner break ends the scan of one product, and the outer break stops at the
		/// first match; with no match the result is null.
		/// </summary>
		public BT_TodesfallAbsicherung HoleRisikoHv()
		{ 
			BT_Elementarprodukt elementarprodukt = null;

			for (int i = 0; i < Produkt.Count; i++)
			{
				for (int j = 0; j < Produkt[i].Elementarprodukt.Count; j++)
					if (Produkt[i].Elementarprodukt[j] is BT_TodesfallAbsicherung)
					{
						if (((BT_TodesfallAbsicherung)Produkt[i].Elementarprodukt[j]).IstHauptversicherung == true)
						{
							elementarprodukt = Produkt[i].Elementarprodukt[j];
							break;
						}
					}

				if (elementarprodukt != null)
					break;
			}

			return elementarprodukt as BT_TodesfallAbsicherung;
		}

		public bool HatSchuelerBU(System.Collections.Generic.IList<BT_Person> _personenListe)
		{
			return Produkt.OfType<Leben.BT_Produkt>().Any(_produkt => _produkt.HatSchuelerBU(_personenListe));
		}

		public bool HatLebenProdukt()
		{
			return Produkt.OfType<Leben.BT_Produkt>().Any();
		}

        public bool HatKrankenProdukt()
        {
            return Produkt.OfType<Kranken.BT_KrankenProdukt>().Any();
        }

		public bool HatSUHProdukt()
		{
			return Produkt.OfType<Komposit.BT_SUHVersicherung>().Any();
		}

		/// <summary>
		/// A null generation leaves the header Tarifgeneration unchanged, but it is still passed to
		/// every product and elementary product.
		/// </summary>
		public void SetTarifgeneration(Datentypen.BT_EnumTarifgenerationBasis _enumTarifgenerationBasis)
		{
			// Kopftarifgenernation
			if(_enumTarifgenerationBasis != null)
				this.Tarifgeneration = _enumTarifgenerationBasis;

			// Produktebene Tarifgeneration setzen
			foreach (BT_Produkt produkt in Produkt)
			{
				produkt.SetTarifgeneration(_enumTarifgenerationBasis);

				// Elementarprodukt Tarifgeneration setzen
				foreach (BT_Elementarprodukt el in produkt.Elementarprodukt)
				{
					el.SetTarifgeneration(_enumTarifgenerationBasis);
				}
			}
		
		}

		public System.Collections.Generic.List<Leben.BT_Produkt> GetLebenProdukte()
		{
			System.Collections.Generic.List<Leben.BT_Produkt> _produktList = new System.Collections.Generic.List<Leben.BT_Produkt>();
			Leben.BT_Produkt _produkt = null;

			foreach (BT_Produkt prod in this.Produkt)
			{
				if ((_produkt = prod as Leben.BT_Produkt) != null)
				{
					_produktList.Add(_produkt);
				}
			}

			return _produktList;
		}

		public void SetId()
		{
			base.SetId();

			foreach (BT_Produkt produkt in Produkt)
			{
				produkt.SetId();
			}
		
		}

	}

}
