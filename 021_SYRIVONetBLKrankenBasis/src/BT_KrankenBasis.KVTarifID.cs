/*
 * Supports health-insurance advice data. It finds or creates a recommendation per person and sets
 * start dates across sales products. It converts KV_TARIFE values to and from strings for display
 * and calculation, reading the kvtarife array by enum value. It also finds the health products
 * that insure a person, and resolves customer, partner, minor applicant, policyholder and payer.
 * From these it builds labels such as "Kunde VP1". getKunde may create a person and policyholder
 * when none exists, so getPartner, getMinderjAnwaerter and GetKundenbezeichnung can change the
 * data they read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.KrankenBasis
{
	public partial class BT_KrankenBasis : BT_Basis
	{
		/// <summary>
		/// Returns the recommendation whose EmpfehlungFuer.PartnerID matches the person, first
		/// adding an empty one for that PartnerID if none matches. So whenever Beratungsdaten is
		/// set the result is not null; without Beratungsdaten the result is null and nothing is
		/// added.
		/// </summary>
		public BT_Empfehlung EmpfehlungFuerPerson(BT_Person _person)
		{
			if (this.Beratungsdaten != null)
			{
				if (Beratungsdaten.Empfehlung.Count < 1 || Beratungsdaten.Empfehlung.FirstOrDefault(emp => emp.EmpfehlungFuer != null && emp.EmpfehlungFuer.PartnerID == _person.PartnerID) == null)
				{
					Beratungsdaten.Empfehlung.Add(new BT_Empfehlung { EmpfehlungFuer = new BT_EmpfehlungFuer { PartnerID = _person.PartnerID } });
				}
				return Beratungsdaten.Empfehlung.FirstOrDefault(emp => emp.EmpfehlungFuer != null && emp.EmpfehlungFuer.PartnerID == _person.PartnerID);
			}
			return null;
		}

		/// <summary>
		/// Requires Beratungsdaten to be set, because EmpfehlungFuerPerson returns null otherwise
		/// and the member call on its result would throw.
		/// </summary>
		public BT_Grund GetGrundProAusEmpfehlung(BT_ST_GrundPro _grundPro, BT_Person _person)
		{
			return EmpfehlungFuerPerson(_person).GetGrundProAusEmpfehlung(_grundPro);
		}

		/// <summary>
		/// Same precondition as the pro variant: Beratungsdaten must be set.
		/// </summary>
		public BT_Grund GetGrundContraAusEmpfehlung(BT_ST_GrundContra _grundContra, BT_Person _person)
		{
			return EmpfehlungFuerPerson(_person).GetGrundContraAusEmpfehlung(_grundContra);
		}

		/// <summary>
		/// Applies the start date to every health product in each sales product of TAA and to the
		/// sales product itself; other product types keep their dates. Passing null clears all
		/// these dates.
		/// </summary>
		public void SetVersicherungsbeginnAlleKrankenProdukte(DateTime? _beginn)
		{
			foreach (BT_Verkaufsprodukt vp in TAA.Verkaufsprodukt)
			{
				foreach (BT_KrankenProdukt produkt in vp.Produkt.OfType<BT_KrankenProdukt>())
				{
					produkt.SetBeginn(_beginn);
				}
				vp.Beginn_DateTime = _beginn;
			}
		}

		/// <summary>
		/// Lists every tariff name except UNDEFINED, in Enum.GetValues order (by underlying value),
		/// with "PLUS" turned into "+", so TOP3PLUS yields "TOP3+".
		/// </summary>
		private static List<string> ConvertToListAllKV_TARIFE()
		{
			List<string> list = new List<string>();
			BT_Tarif.KV_TARIFE[] values = (BT_Tarif.KV_TARIFE[])Enum.GetValues(typeof(BT_Tarif.KV_TARIFE));
			BT_Tarif.KV_TARIFE[] array = values;
			for (int i = 0; i < array.Length; i++)
			{
				BT_Tarif.KV_TARIFE kV_TARIFE = array[i];
				if (kV_TARIFE != BT_Tarif.KV_TARIFE.UNDEFINED)
				{
					list.Add(kV_TARIFE.ToString().Replace("PLUS", "+"));
				}
			}
			return list;
		}

		/// <summary>
		/// Looks for an exact, case-sensitive match in kvtarife and returns its index cast to the
		/// enum, so kvtarife[i] must name enum value i. Only when nothing matches are the literal
		/// names below tried, e.g. "inForm" gives INFORM. A null or unknown string ends as
		/// UNDEFINED.
		/// </summary>
		public static BT_Tarif.KV_TARIFE KV_TarifID(string _tarif)
		{
			if (_tarif != null)
			{
				for (int i = 0; i < BT_KrankenBasis.kvtarife.Length; i++)
				{
					if (BT_KrankenBasis.kvtarife[i].Equals(_tarif))
					{
						return (BT_Tarif.KV_TARIFE)i;
					}
				}
			}
			if (_tarif == "TOP3PLUS")
			{
				return BT_Tarif.KV_TARIFE.TOP3PLUS;
			}
			if (_tarif == "TOP6PLUS")
			{
				return BT_Tarif.KV_TARIFE.TOP6PLUS;
			}
			if (_tarif == "SuH")
			{
				return BT_Tarif.KV_TARIFE.SUH;
			}
			if (_tarif == "inForm")
			{
				return BT_Tarif.KV_TARIFE.INFORM;
			}
			if (_tarif == "AMed")
			{
				return BT_Tarif.KV_TARIFE.AMED;
			}
			if (_tarif == "FTbKV")
			{
				return BT_Tarif.KV_TARIFE.FTBKV;
			}
			return BT_Tarif.KV_TARIFE.UNDEFINED;
		}

		/// <summary>
		/// Gives the display form: the six special values get the "+" or mixed-case spelling, e.g.
		/// TOP6PLUS becomes "TOP6+". Any other defined value is read from kvtarife by its numeric
		/// value, and UNDEFINED becomes "&lt;leer&gt;".
		/// </summary>
		public static string TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE _tarifid)
		{
			if (_tarifid == BT_Tarif.KV_TARIFE.TOP3PLUS)
			{
				return "TOP3+";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.TOP6PLUS)
			{
				return "TOP6+";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.SUH)
			{
				return "SuH";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.INFORM)
			{
				return "inForm";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.AMED)
			{
				return "AMed";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.FTBKV)
			{
				return "FTbKV";
			}
			if (_tarifid != BT_Tarif.KV_TARIFE.UNDEFINED)
			{
				return BT_KrankenBasis.kvtarife[(int)_tarifid];
			}
			return "<leer>";
		}

		/// <summary>
		/// Accepts display spellings such as "TOP3+". Null or empty gives UNDEFINED. Anything not
		/// matched here goes to KV_TarifID(string), which also handles "FTbKV", enum-style names
		/// such as "TOP3PLUS", and the kvtarife entries.
		/// </summary>
		public static BT_Tarif.KV_TARIFE TarifIdFuerBerechnung(string _tarifID)
		{
			if (string.IsNullOrEmpty(_tarifID))
			{
				return BT_Tarif.KV_TARIFE.UNDEFINED;
			}
			if (_tarifID == "TOP3+")
			{
				return BT_Tarif.KV_TARIFE.TOP3PLUS;
			}
			if (_tarifID == "TOP6+")
			{
				return BT_Tarif.KV_TARIFE.TOP6PLUS;
			}
			if (_tarifID == "SuH")
			{
				return BT_Tarif.KV_TARIFE.SUH;
			}
			if (_tarifID == "inForm")
			{
				return BT_Tarif.KV_TARIFE.INFORM;
			}
			if (_tarifID == "AMed")
			{
				return BT_Tarif.KV_TARIFE.AMED;
			}
			return BT_KrankenBasis.KV_TarifID(_tarifID);
		}

		/// <summary>
		/// Unlike TarifIdFuerAusgabe, this returns the enum-style names "TOP3PLUS" and "TOP6PLUS",
		/// which KV_TarifID(string) maps back through its fallback checks. UNDEFINED again gives
		/// "&lt;leer&gt;".
		/// </summary>
		public static string KV_TarifID(BT_Tarif.KV_TARIFE _tarifid)
		{
			if (_tarifid == BT_Tarif.KV_TARIFE.TOP3PLUS)
			{
				return "TOP3PLUS";
			}
			if (_tarifid == BT_Tarif.KV_TARIFE.TOP6PLUS)
			{
				return "TOP6PLUS";
			}
			if (_tarifid != BT_Tarif.KV_TARIFE.UNDEFINED)
			{
				return BT_KrankenBasis.kvtarife[(int)_tarifid];
			}
			return "<leer>";
		}

		/// <summary>
		/// Returns the first health product, in Verkaufsproduktlist order, that insures the given
		/// PartnerID. When _kompassBezeichnung is given, products whose Produktvariante is set and
		/// differs are skipped. Products with a null Produktvariante still qualify.
		/// </summary>
		public BT_KrankenProdukt HoleKrankenProdukt(string _id, string _kompassBezeichnung = null)
		{
			if (string.IsNullOrEmpty(_id))
			{
				return null;
			}

			foreach (BT_Verkaufsprodukt vp in this.Verkaufsproduktlist)
			{
				foreach (BT_KrankenProdukt kp in vp.Produkt.OfType<BT_KrankenProdukt>())
				{
					if (_kompassBezeichnung != null && kp.Produktvariante != null && kp.Produktvariante != _kompassBezeichnung)
					{
						continue;
					}
					foreach (BT_VersichertePerson person in kp.VersichertePerson)
					{
						if (_id.Equals(person.PartnerID))
						{
							return kp;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Compares the exact runtime type, so subclasses of BT_KrankenProdukt are not found here,
		/// whereas the string overload uses OfType and includes them.
		/// </summary>
		public BT_KrankenProdukt HoleKrankenProdukt(BT_Person _person)
		{
			if (_person == null || string.IsNullOrEmpty(_person.PartnerID))
			{
				return null;
			}

			foreach (BT_Verkaufsprodukt vp in this.Verkaufsproduktlist)
			{
				foreach (BT_Produkt p in vp.Produkt)
				{
					if (p.GetType() == typeof(BT_KrankenProdukt))
					{
						foreach (BT_VersichertePerson person in ((BT_KrankenProdukt)p).VersichertePerson)
						{
							if (_person.PartnerID.Equals(person.PartnerID))
							{
								return (BT_KrankenProdukt)p;
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Always returns a list, which is empty for a null person or empty PartnerID.
		/// </summary>
		public List<BT_KrankenProdukt> HoleKrankenProduktListe(BT_Person _person)
		{
			List<BT_KrankenProdukt> liste = new List<BT_KrankenProdukt>();
			if (_person == null || string.IsNullOrEmpty(_person.PartnerID))
			{
				return liste;
			}

			foreach (BT_Verkaufsprodukt vp in this.Verkaufsproduktlist)
			{
				foreach (BT_KrankenProdukt kp in vp.Produkt.OfType<BT_KrankenProdukt>())
				{
					foreach (BT_VersichertePerson person in kp.VersichertePerson)
					{
						if (_person.PartnerID.Equals(person.PartnerID))
						{
							liste.Add(kp);
							// Stops scanning this product's insured persons, so a product is added
							// at most once even if the person is listed in it twice.
							break;
						}
					}
				}
			}

			return liste;
		}

		/// <summary>
		/// Returns the policyholder person from TAA, or null when Daten is null. If TAA has no
		/// policyholder person, a new person is created, or as a fallback a bare one with a GUID
		/// PartnerID is added to TAA.Partner. An existing Versicherungsnehmer is then kept only
		/// when IstBKv is true; otherwise it is pointed at the new person. The new person also gets
		/// analysis data with DauerPflegebeduerftigkeit 8.
		/// </summary>
		public BT_Person getKunde()
		{
			if (this.Daten == null)
			{
				return null;
			}
			BT_Person bt_Person = this.TAA.GetVersicherungsnehmerAlsPerson();
			if (bt_Person == null)
			{
				bt_Person = this.TAA.NeuePersonErstellenUndHinzufuegen();
				if (bt_Person == null)
				{
					bt_Person = new BT_Person
					{
						PartnerID = Guid.NewGuid().ToString()
					};
					this.TAA.Partner.Add(bt_Person);
				}
				if (this.TAA.Versicherungsnehmer == null || !this.TAA.IstBKv())
				{
					this.TAA.Versicherungsnehmer = new BT_Versicherungsnehmer
					{
						PartnerID = bt_Person.PartnerID
					};
				}
				bt_Person.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten
				{
					PflegeBedarfDaten = new BT_PflegeBedarfDaten
					{
						DauerPflegebeduerftigkeit = 8
					}
				});
			}
			// Runs for existing and new persons alike: the tax data object is created if missing,
			// and a missing tax year defaults to 2013.
			if (bt_Person.Einkommenssteuer == null)
			{
				bt_Person.Einkommenssteuer = new BT_Einkommenssteuer();
			}
			if (!bt_Person.Einkommenssteuer.SteuerJahr.HasValue)
			{
				bt_Person.Einkommenssteuer.SteuerJahr = 2013;
			}
			return bt_Person;
		}

		/// <summary>
		/// Asks Daten first. If that finds nothing, the fallback takes the first partner with a
		/// spouse (Ehepartner_01) or life partner (Lebenspartner_02) relation pointing at VN_ID; a
		/// match that is not a BT_Person becomes null through the as cast.
		/// </summary>
		public BT_Person getPartner()
		{
			BT_Person result = null;
			BT_Person bt_Person = this.getKunde();
			if (bt_Person != null)
			{
				result = this.Daten.GetLebenspartnerEhepartner(bt_Person.PartnerID, false);
				if (result == null)
				{
					result = (this.PartnerListe.FirstOrDefault((BT_Partner _x) => _x.Partnerbeziehung.Any((BT_Partnerbeziehung _y) => _y.PartnerID != null && _y.PartnerID.Equals(this.VN_ID) && _y.Art != null && (_y.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01 || _y.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02))) as BT_Person);
				}
			}
			return result;
		}

		/// <summary>
		/// Same two-step search as getPartner, but for the SonstigerVerwandter_12 relation.
		/// </summary>
		public BT_Person getMinderjAnwaerter()
		{
			BT_Person result = null;
			BT_Person bt_Person = this.getKunde();
			if (bt_Person != null)
			{
				result = this.Daten.GetSonstigenVerwandten(bt_Person.PartnerID);
				if (result == null)
				{
					result = (this.PartnerListe.FirstOrDefault((BT_Partner _x) => _x.Partnerbeziehung.Any((BT_Partnerbeziehung _y) => _y.PartnerID != null && _y.PartnerID.Equals(this.VN_ID) && _y.Art != null && _y.Art == BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12)) as BT_Person);
				}
			}
			return result;
		}

		public BT_Partner VN
		{
			get
			{
				return this.HolePartner(this.VN_ID);
			}
		}

		/// <summary>
		/// Only Daten of exact type BT_Angebot or BT_Antrag carries a payer. BT_Tarifierung, other
		/// types and a missing Beitragszahler give null.
		/// </summary>
		public string m_beitragzahlerID
		{
			get
			{
				if (this.Daten == null)
				{
					return null;
				}
				if (this.Daten.GetType() == typeof(BT_Tarifierung))
				{
					return null;
				}
				BT_Beitragszahler bt_Beitragszahler = null;
				if (this.Daten.GetType() == typeof(BT_Angebot))
				{
					bt_Beitragszahler = ((BT_Angebot)this.Daten).Beitragszahler;
				}
				if (this.Daten.GetType() == typeof(BT_Antrag))
				{
					bt_Beitragszahler = ((BT_Antrag)this.Daten).Beitragszahler;
				}
				if (bt_Beitragszahler != null)
				{
					return bt_Beitragszahler.PartnerID;
				}
				return null;
			}
			// Creates the Beitragszahler if it is missing before storing the ID. For Daten of any
			// other type, or null Daten, the value is dropped.
			set
			{
				if (this.Daten == null)
				{
					return;
				}
				if (this.Daten.GetType() == typeof(BT_Angebot))
				{
					if (((BT_Angebot)this.Daten).Beitragszahler == null)
					{
						((BT_Angebot)this.Daten).Beitragszahler = new BT_Beitragszahler();
					}
					((BT_Angebot)this.Daten).Beitragszahler.PartnerID = value;
					return;
				}
				if (this.Daten.GetType() == typeof(BT_Antrag))
				{
					if (((BT_Antrag)this.Daten).Beitragszahler == null)
					{
						((BT_Antrag)this.Daten).Beitragszahler = new BT_Beitragszahler();
					}
					((BT_Antrag)this.Daten).Beitragszahler.PartnerID = value;
				}
			}
		}

		public BT_Partner Beitragszahler
		{
			get
			{
				return this.HolePartner(this.m_beitragzahlerID);
			}
		}

		/// <summary>
		/// Checks the person in this order: customer, partner, glasses insurance, minor applicant,
		/// then child. The VP number counts the earlier persons that have a health product.
		/// _fuerDruckausgabe drops the VP suffix for customer, partner and minor applicant, but not
		/// for children.
		/// </summary>
		public string GetKundenbezeichnung(BT_Person _person, bool _gebDat = false, int _idx = 0, bool _fuerDruckausgabe = false)
		{
			string text;
			if (_person.PartnerID == this.VN_ID)
			{
				text = "Kunde";
				if (!_fuerDruckausgabe)
				{
					text += " VP1";
				}
				if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
				{
					text = text + " geb. " + _person.Geburtsdatum_Datum;
				}
			}
			else if (this.getPartner() != null && _person.PartnerID == this.getPartner().PartnerID)
			{
				text = "Partner";
				// The partner is VP1 when the customer has no health product, otherwise VP2.
				if (this.KrankenProdukt(this.getKunde()) == null)
				{
					if (!_fuerDruckausgabe)
					{
						text += " VP1";
					}
					if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
					{
						text = text + " geb. " + _person.Geburtsdatum_Datum;
					}
				}
				else
				{
					if (!_fuerDruckausgabe)
					{
						text += " VP2";
					}
					if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
					{
						text = text + " geb. " + _person.Geburtsdatum_Datum;
					}
				}
			}
			else if (this.Antrag.IstBrilleVersicherung())
			{
				// Under glasses insurance every person other than customer and partner gets this
				// label, with no VP number.
				text = "Partner/Kind";
				if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
				{
					text = text + " geb. " + _person.Geburtsdatum_Datum;
				}
			}
			else if (this.getMinderjAnwaerter() != null && _person.PartnerID == this.getMinderjAnwaerter().PartnerID)
			{
				text = "minderjähriger Anwärter";
				// The minor applicant is numbered after whichever of customer and partner have
				// health products: VP1 with neither, VP2 with one, VP3 with both.
				if (this.KrankenProdukt(this.getKunde()) == null)
				{
					if (this.KrankenProdukt(this.getPartner()) == null)
					{
						if (!_fuerDruckausgabe)
						{
							text += " VP1";
						}
						if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
						{
							text = text + " geb. " + _person.Geburtsdatum_Datum;
						}
					}
					else
					{
						if (!_fuerDruckausgabe)
						{
							text += " VP2";
						}
						if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
						{
							text = text + " geb. " + _person.Geburtsdatum_Datum;
						}
					}
				}
				else if (this.KrankenProdukt(this.getPartner()) == null)
				{
					if (!_fuerDruckausgabe)
					{
						text += " VP2";
					}
					if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
					{
						text = text + " geb. " + _person.Geburtsdatum_Datum;
					}
				}
				else
				{
					if (!_fuerDruckausgabe)
					{
						text += " VP3";
					}
					if (_person.Geburtsdatum_DateTime.HasValue && _gebDat)
					{
						text = text + " geb. " + _person.Geburtsdatum_Datum;
					}
				}
			}
			else
			{
				text = "Kind";
				// A child with _idx 0 gets no VP number.
				if (_idx > 0)
				{
					// _idx is offset by the number of customer, partner and minor applicant
					// holding health products. Example: _idx 1, with customer and partner insured
					// and the minor applicant not, gives VP3; if all three are insured, it gives
					// VP4.
					if (this.KrankenProdukt(this.getMinderjAnwaerter()) == null)
					{
						if (this.KrankenProdukt(this.getKunde()) != null)
						{
							if (this.KrankenProdukt(this.getPartner()) != null)
							{
								text += string.Format(" VP{0}", _idx + 2);
							}
							else
							{
								text += string.Format(" VP{0}", _idx + 1);
							}
						}
						else if (this.KrankenProdukt(this.getPartner()) != null)
						{
							text += string.Format(" VP{0}", _idx + 1);
						}
						else
						{
							text += string.Format(" VP{0}", _idx);
						}
					}
					else if (this.KrankenProdukt(this.getKunde()) != null)
					{
						if (this.KrankenProdukt(this.getPartner()) != null)
						{
							text += string.Format(" VP{0}", _idx + 3);
						}
						else
						{
							text += string.Format(" VP{0}", _idx + 2);
						}
					}
					else if (this.KrankenProdukt(this.getPartner()) != null)
					{
						text += string.Format(" VP{0}", _idx + 2);
					}
					else
					{
						text += string.Format(" VP{0}", _idx + 1);
					}
				}
				if (_gebDat)
				{
					if (_person.Geburtsdatum_DateTime.HasValue)
					{
						// Children get their birth date as dd.MM.yyyy, while the other branches
						// append Geburtsdatum_Datum.
						text = text + " geb. " + _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
					}
				}
			}
			return text;
		}
	}
}
