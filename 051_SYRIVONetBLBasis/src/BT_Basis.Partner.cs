/*
 * Resolves the customer, the insured persons, the children and the current intermediary of the
 * business data, and loads the current user's rights from a login kennung. GetKunde searches
 * analysis data first, then the first sales product of the TAA, and then health modules by name.
 * Only when asked does it create a customer and link it back into the data. The intermediary
 * properties create an empty intermediary on first read, so reading them can change PartnerListe
 * and Daten.Vermittler. SetzeKennung always clears the user's roles, depots, rights, tariffs and
 * ids before loading new ones.
 */
namespace SYRIVO.Net.BL.Basis
{
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.Global.Meldung;
using IBT_Tarif = SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Tarif;

public partial class BT_Basis : SYRIVO.Net.DM.Bipro.Tarifierung.Partial.IBT_BiproTaaService, IBT_BusinesslogikMethoden
	{

		#region BT_BasisEmpire

		/// <summary>
		/// Searches in a fixed order and keeps the first hit: the analysis customer, then the first
		/// sales product (life, health, then SUH composite), then the VN of a KV_ module. With
		/// _anlegen true and analysis data present, a missing customer is created and linked. With
		/// _anlegen false the partner data is never changed, though AnalyseDaten may still be
		/// created.
		/// </summary>
		public SYRIVO.Net.DM.Bipro.Partner.BT_Partner GetKunde(bool _anlegen)
		{
			// Set only on the life-product path, and read again below to link a newly created
			// customer as insured person.
			SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptmitvers = null;
			// Set only when the first sales product has no life product; it decides below whether
			// a new customer becomes the VN.
			SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt krankenprodukt = null;
			SYRIVO.Net.DM.Bipro.Partner.BT_Partner kunde = null;


			if (this.Daten is SYRIVO.Net.DM.Bipro.Analyse.BT_Analyse)
			{
				if (this.AnalyseDaten == null)
				{
					// AnalyseDaten is created even when no customer is found, so the creation
					// branch below can run for analysis data.
					this.AnalyseDaten = new SYRIVO.Net.DM.Bipro.Analyse.BT_AnalyseDaten();
				}

				if (this.AnalyseDaten.Kunde != null)
				{
					kunde = this.Daten.GetPartner(this.AnalyseDaten.Kunde.PartnerID);
				}
			}

			if (this.m_daten is SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA)
			{
				// Looks at the first sales product only; further sales products never decide the
				// customer.
				if (kunde == null && this.TAA != null && this.TAA.Verkaufsprodukt.FirstOrDefault() != null)
				{
					SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = this.TAA.Verkaufsprodukt.First().Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().FirstOrDefault();

					if (produkt != null)
					{
						// Wir haben ein Leben-Produkt
						hauptmitvers = produkt.GetHauptVersicherung();

						// In the bAV case the customer is the insured person of the main
						// insurance, not the VN.
						if (produkt.IstBav())
						{
							// wir haben Versicherungart = Kollektiv bzw. sind bav
							if (hauptmitvers != null && hauptmitvers.VersichertePerson != null)
							{
								kunde = this.Daten.GetPartner(hauptmitvers.VersichertePerson.PartnerID);
							}
						}
						else if (this.TAA.Versicherungsnehmer != null)
						{
							kunde = this.Daten.GetPartner(this.TAA.Versicherungsnehmer.PartnerID);
						}
					}
					else
					{
						// evtl. ist es ein Kranken-Produkt?
						krankenprodukt = this.TAA.Verkaufsprodukt.First().Produkt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt>().FirstOrDefault();
						if (krankenprodukt != null && this.TAA.Versicherungsnehmer != null)
						{
							kunde = this.Daten.GetPartner(this.TAA.Versicherungsnehmer.PartnerID);
						}
						else
						{
							//Evtl haben wir eine Sparte Komposit
							SYRIVO.Net.DM.Bipro.Komposit.BT_SUHVersicherung SUHVers = this.TAA.Verkaufsprodukt.First().Produkt.OfType<SYRIVO.Net.DM.Bipro.Komposit.BT_SUHVersicherung>().FirstOrDefault();

							if (SUHVers != null)
							{
								if (this.Daten is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot)
								{
									// For composite products the VN comes from the offer or
									// application itself; any other data type throws, because no
									// rule exists for it.
									kunde = (this.Daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot).GetVersicherungsnehmer();
								}
								else if (this.Daten is SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag)
								{
									kunde = (this.Daten as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag).GetVersicherungsnehmer();
								}
								else
								{
									throw new Exception("Fehler in Kunde (BLAllgemein): Daten is BT_Angebot oder BT_Antrag nicht erfüllt. Dieser Fall ist noch nicht implementiert!");
								}
							}
						}
					}

				} // if kunde == null
			} // if m_daten is BT.Net.DM.Bipro.Tarifierung.BT_TAA

			// Fallback for module names such as "KV_xyz": the VN is looked up by PartnerID in
			// PersonenListe instead of through Daten.
			if (kunde == null && this.TAA != null && !String.IsNullOrEmpty(this.TAA.Modulname))
			{
				if (this.TAA.Modulname.StartsWith("KV_"))
				{
					if (this.TAA.Versicherungsnehmer != null && !String.IsNullOrEmpty(this.TAA.Versicherungsnehmer.PartnerID))
					{
						kunde = this.PersonenListe.FirstOrDefault(_person => _person.PartnerID == this.TAA.Versicherungsnehmer.PartnerID);
					}
				}
			}

			if (kunde == null)
			{
				if (this.AnalyseDaten != null && _anlegen)
				{
					// Reuses a partner that already carries the analysis customer's ID before a
					// new person is created, so no duplicate is added.
					SYRIVO.Net.DM.Bipro.Partner.BT_Partner vorhandenerKunde = null;
					if (this.AnalyseDaten.Kunde != null)
					{
						vorhandenerKunde = this.Daten.GetPartner(this.AnalyseDaten.Kunde.PartnerID);
					}

					if (vorhandenerKunde != null)
					{
						kunde = vorhandenerKunde;
					}
					else
					{
						kunde = new SYRIVO.Net.DM.Bipro.Partner.BT_Person();
						this.PartnerListe.Add(kunde);
						if (this.AnalyseDaten.Kunde != null)
						{
							kunde.PartnerID = this.AnalyseDaten.Kunde.PartnerID;
						}
						else
						{
							// With no analysis customer yet, a new Guid becomes the ID of both the
							// new person and a new BT_Kunde, which keeps the two linked.
							kunde.PartnerID = Guid.NewGuid().ToString();
							this.AnalyseDaten.Kunde = new SYRIVO.Net.DM.Bipro.Analyse.BT_Kunde() { PartnerID = kunde.PartnerID };
						}
					}

					// Links the customer into the product found above: for life as the insured
					// person of the main insurance, for health as the VN of the TAA.
					if (hauptmitvers != null)
					{
						if (hauptmitvers.VersichertePerson == null)
						{
							hauptmitvers.VersichertePerson = new SYRIVO.Net.DM.Bipro.Leben.BT_VersichertePerson() { PartnerID = kunde.PartnerID };
						}
						else
						{
							hauptmitvers.VersichertePerson.PartnerID = kunde.PartnerID;
						}
					}
					else if (krankenprodukt != null)
					{
						if (this.TAA.Versicherungsnehmer != null)
						{
							this.TAA.Versicherungsnehmer.PartnerID = kunde.PartnerID;
						}
						else
						{
							this.TAA.Versicherungsnehmer = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer() { PartnerID = kunde.PartnerID };
						}
					}
				} // if Analyse etc
			} // if kunde
			return kunde;
		}

		public SYRIVO.Net.DM.Bipro.Partner.BT_Person EhegatteBzwLebenspartner
		{
			get
			{
				SYRIVO.Net.DM.Bipro.Partner.BT_Person result = null;

				// Passes false, so reading this property never creates a customer.
				SYRIVO.Net.DM.Bipro.Partner.BT_Partner kunde = this.GetKunde(false);
				if (kunde != null && kunde.PartnerID != null)
				{
					result = this.Daten.GetLebenspartnerEhepartner(kunde.PartnerID,false);
				}
				return result;
			}
		}




		/// <summary>
		/// liefert das Partner-Objekt zurück, das dazu gehört
		/// Es muss sich um ein gültiges BiPRO-Daten-Objekt handeln.
		/// </summary>
		public SYRIVO.Net.DM.Bipro.Partner.BT_Partner GetPartner(string _partnerid)
		{
			// Throws instead of returning null, so callers can tell missing data from an unknown
			// ID.
			if (m_daten == null)
			{
				throw new NullReferenceException("GetPartner benötigt gültige BiPRO-Daten");
			}

			return m_daten.GetPartner(_partnerid);
		}


		public SYRIVO.Net.DM.Bipro.Partner.BT_Person VersicherungsNehmerAlsPerson
		{
			get
			{
				// Null when there is no VN or when the VN is not a BT_Person, for example a legal
				// person.
				return this.VersicherungsNehmer as SYRIVO.Net.DM.Bipro.Partner.BT_Person;
			}
		}


		public SYRIVO.Net.DM.Bipro.Partner.BT_Partner VersicherungsNehmer
		{
			get
			{
				SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA t = this.TAA;
				if (t != null)
				{
					return t.GetVersicherungsnehmer();
				}
				else
				{
					return null;
				}
			}
		}


		/// <summary>
		/// Liste der Partner, die als Vermittler fungieren. 
		/// </summary>
		public List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Vermittler
		{
			get
			{
				// Passed straight through to the data object; there is no null check on m_daten
				// here.
				return this.m_daten.GetVermittler();
			}
		}

		/// <summary>
		/// öffentliche Methode um den aktuellen Vermittler zu setzen. 
		/// lässt sich im AktuellenVermittler nicht mehr verwenden, da sonst der Vermittler ausgetauscht wird.
		/// </summary>
		/// <param name="_vermittler"></param>
		public void SetzeAktuellenVermitter(SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler _vermittler, SYRIVO.Net.DM.Bipro.Partner.BT_Partner _zugehoerigerPartner)
		{
			// Acts only when both objects carry the same PartnerID; otherwise the call changes
			// nothing.
			if (_vermittler != null && _vermittler.PartnerID.Equals(_zugehoerigerPartner.PartnerID))
			{
				if (!string.IsNullOrEmpty(_vermittler.VermittlernummerVU))
				{
					// Removes all spaces from the numbers, e.g. "12 345" becomes "12345".
					_vermittler.VermittlernummerVU = _vermittler.VermittlernummerVU.Replace(" ", "");
				}
				if (_vermittler.Niederlassungsdaten != null && !string.IsNullOrEmpty(_vermittler.Niederlassungsdaten.Betreuung))
				{
					_vermittler.Niederlassungsdaten.Betreuung = _vermittler.Niederlassungsdaten.Betreuung.Replace(" ", "");
				}
				if (_vermittler.Niederlassungsdaten != null && !string.IsNullOrEmpty(_vermittler.Niederlassungsdaten.Inkasso))
				{
					_vermittler.Niederlassungsdaten.Inkasso = _vermittler.Niederlassungsdaten.Inkasso.Replace(" ", "");
				}
				// Inserting at index 0 makes this the intermediary that AktuellerVermittler
				// returns; earlier ones stay behind it.
				this.Daten.Vermittler.Insert(0, _vermittler);
				// The partner is added only if its PartnerID is not already in PartnerListe, so a
				// repeated call does not duplicate it.
				if (!this.PartnerListe.Any(_partner => _partner.PartnerID.Equals(_zugehoerigerPartner.PartnerID)))
				{
					this.PartnerListe.Add(_zugehoerigerPartner);
				}
			}
		}

		/// <summary>
		/// liefert den aktuellen Vermittler als BT_JuristischePerson
		/// sofern ein Vermittler mir eine juristische Person als Partner vorhanden ist.
		/// ansonsten wird null ausgegeben.
		/// </summary>
		public SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson AktuellerVermittlerAlsJurPerson
		{
			get
			{
				if (this.Daten == null)
				{
					return null;
				}
				// Like AktuellerVermittler, this read creates an empty intermediary when none
				// exists.
				if (this.Daten.Vermittler.Count < 1)
				{
					this.VermittlerNeu();
				}

				if (this.PartnerListe.Count == 0)
				{
					return null;
				}

				SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler ersterVermittler = this.Daten.Vermittler.FirstOrDefault();
				if (ersterVermittler == null)
				{
					return null;
				}

				// Null when the first intermediary's partner is missing or is not a legal person.
				return this.PartnerListe.FirstOrDefault(_partner => _partner.PartnerID == ersterVermittler.PartnerID) as SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson;
			}
		}


		/// <summary>
		/// Eigenschaft wird zum Verwalten des aktuellen Vermittlers verwendet. 
		/// wird der Vermittler nicht tatsächlich gehalten, wird ein neuer Vermittler alls eine juristische Person
		/// gespeichert. Über diesen Wert kann nur DataBinding verwendet werden. 
		/// An dieser Stelle nicht mehr manuell den Vermittler tauschen. 
		/// </summary>
		public SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler AktuellerVermittler
		{
			get
			{
				// On the first read with no intermediary, an empty one is created and stored, so
				// the getter never returns null once Daten is set.
				if (!this.Daten.Vermittler.Any())
				{
					this.VermittlerNeu();
				}
				return this.Daten.Vermittler.FirstOrDefault();
			}
		}


		public string AktuellerVermittlerEmailadresse
		{
			get
			{
				if (this.AktuellerVermittler != null)
				{
					// Reads AktuellerVermittler again inside the lambda; after the read above it
					// returns the same first entry.
					SYRIVO.Net.DM.Bipro.Partner.BT_Partner vermPartner = this.PartnerListe.Find(_partner => _partner.PartnerID == this.AktuellerVermittler.PartnerID);
					if (vermPartner != null)
					{
						return vermPartner.EMail();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// legt die VermittlerID und die PartnerID für eine neue Unternehmensrolle mit Partner an. 
		/// beide IDs sind immer identisch. 
		/// </summary>
		private void VermittlerNeu()
		{
			// The shared Guid makes the ID check in SetzeAktuellenVermitter pass, so both objects
			// are stored.
			string neuePartnerId = Guid.NewGuid().ToString();

			SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler neu = new BT_Vermittler() { PartnerID = neuePartnerId };
			SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson aktjurperson = new BT_JuristischePerson() { PartnerID = neuePartnerId };

			this.SetzeAktuellenVermitter(neu, aktjurperson);
		}




		/// <summary>
		/// stellt sicher, dass die Anzahl der Kinder in _daten _anzahlKinder entspricht:
		/// überzählige Kinder werden entfernt, fehlende als leere Kinder eingefügt.
		/// Benutzt die Property Kunde, um die Eltern zu ermitteln.
		/// </summary>
		/// <param name="_anzahlKinder"></param>
		public void SetKinder(int _anzahlKinder)
		{
			this.SetKinder(_anzahlKinder, Kunde);
		}


		/// <summary>
		/// stellt sicher, dass die Anzahl der Kinder von _person in _daten _anzahlKinder entspricht:
		/// überzählige Kinder werden entfernt, fehlende als leere Kinder eingefügt.
		/// </summary>
		/// <param name="_anzahlKinder"></param>
		public void SetKinder(int _anzahlKinder, SYRIVO.Net.DM.Bipro.Partner.BT_Partner _person)
		{
			// Children are counted and removed in the order GetKinderZuPerson returns them.
			IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> aktKinder = Daten.GetKinderZuPerson(_person.PartnerID);

			if (_anzahlKinder < aktKinder.Count())
			{
				// wir löschen Kinderpartner, aber nur direkt aus dem PartnerListe
				int counter = 1;
				// The first _anzahlKinder children are kept. Example: 3 children and _anzahlKinder
				// 1 removes the second and third from PartnerListe.
				foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Person kind in aktKinder)
				{
					if (counter > _anzahlKinder)
					{
						PartnerListe.Remove(kind);		// dies regelt die Beziehungsübersicht allerd. nicht korrekt (eltern lassen sich dann auch nicht mehr löschen)
					}
					counter++;
				}
			}
			else if (_anzahlKinder > aktKinder.Count())
			{
				List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> lNeueKinder = new List<SYRIVO.Net.DM.Bipro.Partner.BT_Person>();
				// Only the missing count is created. Example: 2 existing and _anzahlKinder 4 adds
				// two empty persons; an equal count changes nothing.
				for (int i = aktKinder.Count(); i < _anzahlKinder; i++)
				{
					lNeueKinder.Add(new SYRIVO.Net.DM.Bipro.Partner.BT_Person());
				}
				this.Daten.SetKinder(_person, lNeueKinder);


			}
		}


		/// <summary>
		/// gibt das Partner-Objekt für eine gegebene id zurück oder null, falls keines vorhanden ist.
		/// </summary>
		/// <param name="_id"></param>
		/// <returns></returns>
		public SYRIVO.Net.DM.Bipro.Partner.BT_Partner HolePartner(string _id)
		{
			if (string.IsNullOrEmpty(_id))
			{
				return null;
			}


			// Returns the first partner whose PartnerID is exactly equal (case-sensitive); an
			// empty or null ID returns null.
			foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Partner partner in PartnerListe)
			{
				if (_id.Equals(partner.PartnerID))
				{
					return partner;
				}
			}
			return null;
		}




		/// <summary>
		/// liefert das anStelle-te Kind von _person falls vorhanden
		/// </summary>
		/// <param name="_person"></param>
		/// <param name="_anStelle"></param>
		/// <returns></returns>
		public SYRIVO.Net.DM.Bipro.Partner.BT_Person GetKind(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, int? _anStelle)
		{
			if (_person == null)
			{
				return null;
			}

			if (!_anStelle.HasValue)
			{
				return null;
			}

			SYRIVO.Net.DM.Bipro.Partner.BT_Person[] kinder = Daten.GetKinderZuPerson(_person.PartnerID).ToArray();

			// _anStelle is zero-based. Example: with three children, 1 returns the second child
			// and 3 returns null.
			if (_anStelle < kinder.Count())
			{
				int index = _anStelle.Value;

				// The loop returns the first child whose PartnerID equals that of kinder[index].
				foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Person kind in kinder)
				{
					if ((index < kinder.Count()) && (kinder[index] != null) &&
						(kind.PartnerID == kinder[index].PartnerID))
					{
						return kind;
					}
				}
			}

			return null;
		}

		public virtual int AnzahlKinder
		{
			get
			{
				if (this.Kunde != null && this.Kunde.PartnerID != null)
				{
					// TAA data uses GetKinderZuPerson and analysis data uses GetKinder; with
					// neither, or with no customer ID, the count is 0.
					if (this.TAA != null)
					{
						return Daten.GetKinderZuPerson(this.Kunde.PartnerID).Count();
					}
					else if (this.Analyse != null)
					{
						return Daten.GetKinder(this.Kunde.PartnerID).Count();
					}
				}
				return 0;

			}
		}

		/// <summary>
		/// liefert die AnzahlKinder für eine gegebene, gültige BT_Person
		/// </summary>
		/// <param name="_person"></param>
		/// <returns></returns>
		public static int GetAnzahlKinder(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _daten)
		{
			if (_person == null)
			{
				throw new ArgumentNullException("Person darf nicht null sein");
			}
			if (string.IsNullOrEmpty(_person.PartnerID))
			{
				throw new ArgumentException("Person hat keine Partner-ID.");
			}

			// A null result from the data object counts as no children.
			IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> aktKinder = _daten.GetKinderZuPerson(_person.PartnerID);
			if (aktKinder != null)
			{
				return aktKinder.Count();
			}
			else
			{
				return 0;
			}
		}

		public static bool HatKinder(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang _daten)
		{
			if (_person == null)
			{
				throw new ArgumentNullException("Person darf nicht null sein");
			}
			if (string.IsNullOrEmpty(_person.PartnerID))
			{
				throw new ArgumentException("Person hat keine Partner-ID.");
			}
			// Repeats the checks so that HatKinder throws the same exceptions as GetAnzahlKinder.
			return GetAnzahlKinder(_person, _daten) > 0;
		}


		/// <summary>
		/// liefert den VN und alle weiteren versicherten Personen des Angebots/Antrags.
		/// </summary>
		/// <returns></returns>
		public virtual List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> GetPersonenFuerAntrag()
		{
			List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> lPersonen = new List<SYRIVO.Net.DM.Bipro.Partner.BT_Person>();

			// Needs TAA to be set, since TAA.Versicherungsnehmer is read without a check. The VN
			// comes first in the list.
			if (this.TAA.Versicherungsnehmer != null && this.HolePartner(this.TAA.Versicherungsnehmer.PartnerID) != null)
			{
				lPersonen.Add(this.HolePartner(this.TAA.Versicherungsnehmer.PartnerID) as SYRIVO.Net.DM.Bipro.Partner.BT_Person);
			}

			// Insured persons follow the VN; the VN is skipped here so it appears only once.
			// Example: VN A, insured A and B gives [A, B].
			foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Person persist in this.GetVersichertePersonen())
			{
				if (this.TAA.Versicherungsnehmer == null || persist.PartnerID != this.TAA.Versicherungsnehmer.PartnerID)
				{
					lPersonen.Add(persist);
				}
			}

			return lPersonen;
		}

		/// <summary>
		/// ermittelt die versicherten Personen zu einem bestehenden Angebot/Antrag
		/// </summary>
		/// <returns></returns>
		public List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> GetVersichertePersonen()
		{
			List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> lPartner = new List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner>();
			if (this.TAA != null)
			{
				// Life takes precedence: when the TAA has life, health products are not read at
				// all.
				if (this.TAA.HatLeben())
				{
					foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt vkp in this.TAA.Verkaufsprodukt)
					{
						foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt in vkp.Produkt)
						{
							foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ep in produkt.Elementarprodukt)
							{
								if (ep is SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt)
								{
									SYRIVO.Net.DM.Bipro.Leben.BT_VersichertePerson vers = (ep as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt).VersichertePerson;
									if (vers != null)
									{
										// Failed lookups are skipped quietly, so one bad PartnerID
										// does not stop the list.
										try
										{
											SYRIVO.Net.DM.Bipro.Partner.BT_Partner versPartner = this.TAA.GetPartner(vers.PartnerID);
											// An insured person appears only once per PartnerID,
											// even when it is insured in several elementary
											// products.
											if (versPartner != null && lPartner.Where(_e => _e.PartnerID == vers.PartnerID).FirstOrDefault() == null)
											{
												lPartner.Add(versPartner);
											}
										}
										catch { }
									}

									SYRIVO.Net.DM.Bipro.Leben.BT_MitversichertePerson mitvers = (ep as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt).MitversichertePerson;
									if (mitvers != null)
									{
										try
										{
											SYRIVO.Net.DM.Bipro.Partner.BT_Partner mitversPartner = this.TAA.GetPartner(mitvers.PartnerID);
											if (mitversPartner != null)
											{
												lPartner.Add(mitversPartner);
											}
										}
										catch { }
									}
								}
							}
						}
					}
				}
				else if (this.TAA.HatKranken())
				{
					foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt vkp in this.TAA.Verkaufsprodukt)
					{
						foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt in vkp.Produkt)
						{
							if (produkt is SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt)
							{
								List<SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson> versPers = (produkt as SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt).VersichertePerson;

								foreach (SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson vp in versPers)
								{
									SYRIVO.Net.DM.Bipro.Partner.BT_Partner p = this.TAA.GetPartner(vp.PartnerID);
									if (p != null)
									{
										lPartner.Add(p);
									}
								}
							}
						}
					}
				}
			}

			List<SYRIVO.Net.DM.Bipro.Partner.BT_Person> lPersonen = new List<SYRIVO.Net.DM.Bipro.Partner.BT_Person>();
			foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Partner p in lPartner)
			{
				// Partners that are not a BT_Person become null entries, so the list keeps one
				// entry per partner found.
				lPersonen.Add(p as SYRIVO.Net.DM.Bipro.Partner.BT_Person);
			}

			return lPersonen;
		}


		public virtual SYRIVO.Net.DM.Bipro.Partner.BT_Partner VvgEmailPartner
		{
			get
			{
				// Virtual so that subclasses can choose a different recipient; by default it is
				// the customer.
				return this.Kunde;
			}
		}
		#endregion

		#region Benutzerkennung
		/// <summary>
		/// liefert die Benutzerkennung oder null falls nicht vorhanden
		/// </summary>
		public string Benutzerkennung
		{
			// Null when there is no user or the user has no Kennung object.
			get { return this.m_benutzer != null && this.m_benutzer.Kennung != null ? this.m_benutzer.Kennung.Kennung : null; }
		}

		/// <summary>
		/// setzt Rollen, Depots, Rechte, Tarife und Ids des aktuellen Benutzers anhand von _kennung neu;
		/// bei leerer Kennung werden sie nur zurückgesetzt.
		/// </summary>
		/// <param name="_kennung"></param>
		public void SetzeKennung(string _kennung)
		{
			try
			{
				// With no current user, neither branch runs and the call does nothing.
				if (string.IsNullOrWhiteSpace(_kennung) && AktuellerBenutzer != null)
				{

					// The old data is cleared first in both branches, so rights from an earlier
					// login never remain.
					this.AktuellerBenutzer.Rollen.Clear();
					this.AktuellerBenutzer.Depots.Clear();
					this.AktuellerBenutzer.Rechte.Clear();
					this.AktuellerBenutzer.Tarife.Clear();
					this.AktuellerBenutzer.BTplusIds.Clear();
					this.AktuellerBenutzer.SetzeKennung(null);

				}
				else if (!String.IsNullOrWhiteSpace(_kennung) && this.AktuellerBenutzer != null)
				{

					this.AktuellerBenutzer.Rollen.Clear();
					this.AktuellerBenutzer.Depots.Clear();
					this.AktuellerBenutzer.Rechte.Clear();
					this.AktuellerBenutzer.Tarife.Clear();
					this.AktuellerBenutzer.BTplusIds.Clear();
					this.AktuellerBenutzer.SetzeKennung(null);

					BT_Benutzerverwaltung api = new BT_Benutzerverwaltung();
					// For this one fixed kennung, all rights and all depots of the API are loaded;
					// roles, tariffs and ids stay empty and the user's kennung stays unset.
					if (_kennung == "<MASTER_KENNUNG>")
					{
						foreach (IBT_Recht recht in api.HoleAlleRechte())
						{
							this.AktuellerBenutzer.Rechte.Add(recht);
						}
						foreach (IBT_Depot depot in api.HoleAlleDepots())
						{
							this.AktuellerBenutzer.Depots.Add(depot);
						}
					}
					else
					{
						// For an unknown kennung the user stays cleared and without kennung, and
						// an error message is added.
						IBT_Benutzer benutzer = api.HoleBenutzerZuKennung(_kennung);
						if (benutzer != null)
						{
							foreach (IBT_Rolle rolle in benutzer.Rollen)
							{
								this.AktuellerBenutzer.Rollen.Add(rolle);
							}
							foreach (IBT_Depot depot in benutzer.Depots)
							{
								this.AktuellerBenutzer.Depots.Add(depot);
							}
							foreach (IBT_Recht recht in benutzer.Rechte)
							{
								this.AktuellerBenutzer.Rechte.Add(recht);
							}
							foreach (IBT_Tarif tarif in benutzer.Tarife)
							{
								this.AktuellerBenutzer.Tarife.Add(tarif);
							}
							foreach (int id in benutzer.BTplusIds)
							{
								this.AktuellerBenutzer.BTplusIds.Add(id);
							}
							// Runs after all lists are filled and before the kennung is set on the
							// user.
							TrySetzteEntwicklerRecht(this.AktuellerBenutzer);
							this.AktuellerBenutzer.SetzeKennung(benutzer.Kennung);
						}
						else
						{
							MeldungHinzufuegen(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ValidierungFehlgeschlagen, "Kein Benutzer mit diesem Passwort gefunden!"));
						}
					}
				}
			}
			catch (Exception _e)
			{
				// An exception does not leave the method; it becomes an error message and is
				// logged, and the lists may be partly filled.
				MeldungHinzufuegen(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ValidierungFehlgeschlagen, _e.Message));

				SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.System, _e.Message);
			}
		}

		#endregion

	}
}
