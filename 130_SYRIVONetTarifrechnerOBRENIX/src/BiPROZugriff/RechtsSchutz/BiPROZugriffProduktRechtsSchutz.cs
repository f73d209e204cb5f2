/*
 * Wraps one legal-protection insurance product and answers tariff questions about it, such as
 * which coverage areas, packages and optional modules are booked and what building data belongs to
 * an insured object. The first constructor walks the product's elementary products once and
 * records every area, traffic type, property type and service type it finds in private flags. Most
 * of the boolean getters then combine these flags with the package and product property read from
 * the product data. Building-related getters look up an object by its ID in the offer data and
 * read its extension or influence-factor records. The setters write discounts and the rounded net
 * premium back through inherited helpers.
 */
#region Using-Direktiven
using System.Collections.Generic;

using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Sachen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using BT_VersichertesObjekt = SYRIVO.Net.DM.Zendelio.Rechtsschutz.BT_VersichertesObjekt;
#endregion Using-Direktiven

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz
{
	internal class BiPROZugriffProduktRechtsSchutz : BiPROZugriffProdukt
	{
		/// <summary>
		/// Typed view of the inherited product data. The constructor assigns it only when the
		/// product has an elementary-product list, so in every other case it stays null.
		/// </summary>
		public BT_Rechtsschutzversicherung ProduktdatenRechtsschutz;
		
		/// <summary>
		/// Flags filled only by the constructor and never reset afterwards. Each one becomes true
		/// as soon as any single elementary product or service type matches, so duplicate entries
		/// change nothing.
		/// </summary>
		private bool istArtImmobiliensschutzMieterUndEigentümerVorhanden = false;
		private bool istArtImmobiliensschutzVermieterVorhanden = false;
		private bool istArtVerkehrsrechtsschutzAllePKWVersicherungsnehmerVorhanden = false;
		private bool istArtVerkehrsrechtsschutzEinzelneFahrzeugeVorhanden = false;
		private bool istArtVerkehrsrechtsschutzFahrerVorhanden = false;
		private bool istArtVerkehrsrechtsschutzFamilieVorhanden = false;
		private bool istArtVerkehrsrechtsschutzTorraniaVorhanden = false;
		private bool istLeistungsartArbeitsrechtsschutzVorhanden = false;
		private bool istLeistungsartBereichBerufVorhanden = false;
		private bool istLeistungsartBereichImmobilieVorhanden = false;
		private bool istLeistungsartBereichPrivatVorhanden = false;
		private bool istLeistungsartBereichVerkehrVorhanden = false;
		private bool istLeistungsartBerufsrechtsschutzVorhanden = false;
		private bool istLeistungsartBreichStrafVorhanden = false;
		private bool istLeistungsartVerkehrsrechtsschutzVorhanden = false;

		/// <summary>
		/// Scans every elementary product that is a coverage area (BT_LeistungsartBereich) and sets
		/// the matching flags; other elementary-product types are skipped. If the list is null, the
		/// typed product field and every flag keep their defaults, all false.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public BiPROZugriffProduktRechtsSchutz(BT_Produkt produktDaten) : base (produktDaten)
		{
			if (produktDaten.Elementarprodukt != null)
			{
				// Casts the inherited Produktdaten rather than the parameter. The cast throws
				// InvalidCastException if the product is not a BT_Rechtsschutzversicherung.
				ProduktdatenRechtsschutz = (BT_Rechtsschutzversicherung)Produktdaten;

				foreach (BT_Elementarprodukt elementarProdukt in produktDaten.Elementarprodukt)
				{
					BT_LeistungsartBereich aktuellerLeistungsartBereich = elementarProdukt as BT_LeistungsartBereich;

					if (aktuellerLeistungsartBereich != null)
					{
						// Reads the service types of this area before its own flags are set. The
						// three service flags therefore collect matches from all areas, whatever
						// the area's type is.
						LeseLeistungsarten(aktuellerLeistungsartBereich);

						// An area carries one area type, so at most one of these five checks fires
						// for each element. A product with a Privat and a Verkehr element sets
						// both flags.
						if (aktuellerLeistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Privat)
						{
							istLeistungsartBereichPrivatVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Verkehr)
						{
							istLeistungsartBereichVerkehrVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Immobilie)
						{
							istLeistungsartBereichImmobilieVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Beruf)
						{
							istLeistungsartBereichBerufVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Straf)
						{
							istLeistungsartBreichStrafVorhanden = true;
						}

						// The traffic-type and property-type checks run on every area element,
						// independent of the area type checked above.
						if (aktuellerLeistungsartBereich.ArtVerkehrsrechtsschutz == BT_ST_ArtVerkehrsrechtsschutz.Fahrer)
						{
							istArtVerkehrsrechtsschutzFahrerVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.ArtVerkehrsrechtsschutz == BT_ST_ArtVerkehrsrechtsschutz.Fahrzeug)
						{
							istArtVerkehrsrechtsschutzEinzelneFahrzeugeVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.ArtVerkehrsrechtsschutz == BT_ST_ArtVerkehrsrechtsschutz.VerkehrsRechtsschutzFuer_PKWVN)
						{
							istArtVerkehrsrechtsschutzFamilieVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.ArtVerkehrsrechtsschutz == BT_ST_ArtVerkehrsrechtsschutz.Familie)
						{
							istArtVerkehrsrechtsschutzAllePKWVersicherungsnehmerVorhanden = true;
						}

						// The Sportschützen_Rechtsschutz traffic type is stored in the Torrania
						// flag.
						if (aktuellerLeistungsartBereich.ArtVerkehrsrechtsschutz == BT_ST_ArtVerkehrsrechtsschutz.Sportschützen_Rechtsschutz)
						{
							istArtVerkehrsrechtsschutzTorraniaVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.ArtImmobilienrechtsschutz == BT_ST_ArtImmobilienrechtsschutz.MieterUndEigentuemer)
						{
							istArtImmobiliensschutzMieterUndEigentümerVorhanden = true;
						}

						if (aktuellerLeistungsartBereich.ArtImmobilienrechtsschutz == BT_ST_ArtImmobilienrechtsschutz.Vermieter)
						{
							istArtImmobiliensschutzVermieterVorhanden = true;
						}
					}
				}
			}//if (produktDaten.Elementarprodukt != null)
		}//public BiPROZugriffProduktRechtsSchutz(BT_Produkt produktDaten) : base (produktDaten)

		/// <summary>
		/// Konstruktor für Upgrade von BiPROZugriffProdukt
		/// </summary>
		public BiPROZugriffProduktRechtsSchutz(BiPROZugriffProdukt alterZugriff) :
			this(alterZugriff.Produktdaten)
		{
			Angebotsdaten = alterZugriff.Angebotsdaten;
		}//public BiPROZugriffProduktRechtsSchutz(BiPROZugriffProdukt alterZugriff)		

		#region Öffentliche Methoden
		/// <summary>
		/// Delegates to the inherited condition check with the All-In condition key.
		/// </summary>
		public bool GetAllInNachlassWirdGewährt()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.AllIn);
		}// public bool GetAllInNachlassWirdGewährt()

		/// <summary>
		/// Only the first insured object is looked at, because the loop returns on its first pass.
		/// A missing count gives 0, while an empty list gives null. Example: objects with counts 3
		/// and 5 give 3.
		/// </summary>
		public int? GetAnzahlMotorräder()
		{
			foreach (BT_VersichertesObjekt aktuellesObjekt in ProduktdatenRechtsschutz.VersichertesObjekt)
			{
				if (aktuellesObjekt.AnzahlGleichartigerObjekte == null)
				{
					return 0;
				}
				else
				{
					return (int)aktuellesObjekt.AnzahlGleichartigerObjekte;
				}
			}

			return null;
		}//public int? GetAnzahlMotorräder()

		/// <summary>
		/// Decides ownership only from the building extension's tenant and owner lists. Tenants 2
		/// and owners 0 gives rented-out, tenants 0 and owners 1 gives the policyholder. If both
		/// lists are filled, both are empty, the ID is null, or the object is not a building with
		/// that extension, the result is null.
		/// </summary>
		public BT_ST_Gebaeudeeigentum? GetBesitzverhältnis(string gegenstandsID)
		{
			if (gegenstandsID != null)
			{
				// The "as" cast gives null for a missing object or a non-building, and the
				// null-conditional then also nulls the extension.
				BT_Gebaeude aktuellesGebäude = Angebotsdaten.GetGegenstandMitId(gegenstandsID) as BT_Gebaeude;
				BT_GebaeudeErweiterung aktuelleGebäudeErweiterung = aktuellesGebäude?.Erweiterung as BT_GebaeudeErweiterung;

				if (aktuellesGebäude != null && aktuelleGebäudeErweiterung != null)
				{
					if ((aktuelleGebäudeErweiterung.Mieter.Count > 0) && (aktuelleGebäudeErweiterung.Eigentuemer.Count == 0))
					{
						return BT_ST_Gebaeudeeigentum.ZurVermietungBestimmt_und_nicht_eigen_genutzt;
					}

					if ((aktuelleGebäudeErweiterung.Eigentuemer.Count > 0) && (aktuelleGebäudeErweiterung.Mieter.Count == 0))
					{
						return BT_ST_Gebaeudeeigentum.Versicherungsnehmer;
					}
				}
			}

			return null;
		}

		public bool GetCrossSellingNachlassWirdGewährt()
		{
			return IstKonditionVorhanden(BT_EnumKonditionErweitert.CrossSelling);
		}// public bool GetCrossSellingNachlassWirdGewährt()

		/// <summary>
		/// Returns the area only when the object with this ID is a plot (BT_Grundstueck). Any other
		/// object type yields null.
		/// </summary>
		public decimal? GetFlächeUnbebautesGrundstück(string gegenstandsID)
		{
			BT_Gegenstand aktuellerGegenstand = Angebotsdaten.GetGegenstandMitId(gegenstandsID);
			
			BT_Grundstueck aktuellesGrundstück = aktuellerGegenstand as BT_Grundstueck;
				
			return aktuellesGrundstück?.Flaeche;
		}

		/// <summary>
		/// Reads the ownership value from the building influence factors found by
		/// GetGebäudeEinflussfaktoren. The result is null when no such record exists.
		/// </summary>
		public BT_ST_Gebaeudeeigentum? GetGebäudeeigentumWohnsitz(string gegenstandsID)
		{
			BT_GebaeudeEinflussfaktoren einflussFaktorenWohnsitz = GetGebäudeEinflussfaktoren(gegenstandsID);

			return einflussFaktorenWohnsitz?.Gebaeudeeigentum;
		}//public BT_ST_Gebaeudeeigentum? GetGebäudeeigentumWohnsitz(string gegenstandsID)

		/// <summary>
		/// Returns the first influence-factor record in the object's additional data. For a null
		/// ID, or when no record of that type is present, it returns null.
		/// </summary>
		public BT_GebaeudeEinflussfaktoren GetGebäudeEinflussfaktoren(string gegenstandsID)
		{
			if (gegenstandsID != null)
			{
				// In den zusätzlichen Gegenstandsdaten wird regelmäßig nach dem Typ iterieren, nachdem das Gebäude gefunden wurde.
				// Grund ist, dass nur für Wohngebäude der Rechtsschutz angeboten wird und andere Erweiterungstypen also irrelevant sind.
				foreach (BT_ZusaetzlicheGegenstandsdaten aktuelleZusatzinfo in
						Angebotsdaten.GetGegenstandMitId(gegenstandsID).ZusaetzlicheGegenstandsdaten)
				{
					BT_GebaeudeEinflussfaktoren einflussFaktoren = aktuelleZusatzinfo as BT_GebaeudeEinflussfaktoren;
					if (einflussFaktoren != null) // Annahme: Das ist die Info zum WS und ist genau 1x vorhanden
					{
						return einflussFaktoren;
					}
				}
			}
			return null;
		}//public BT_GebaeudeEinflussfaktoren GetGebäudeEinflussfaktoren(string gegenstandsID)

		/// <summary>
		/// The lifted comparison is false when no influence factors are found, so that case also
		/// falls through to null. Only the type of the first building unit is returned, even if
		/// there are several.
		/// </summary>
		public BT_ST_Gebaeudeeinheit? GetGebäudeeinheitWohnsitz(string gegenstandsID)
		{
			BT_GebaeudeEinflussfaktoren einflussFaktoren = GetGebäudeEinflussfaktoren(gegenstandsID);

			if (einflussFaktoren?.Gebaeudeeinheit.Count > 0)
			{
				return einflussFaktoren?.Gebaeudeeinheit[0]?.ArtID;
			}
			else
			{ 
				return null;
			}
		}//public BT_ST_Gebaeudeeinheit? GetGebäudeeinheitWohnsitz(string gegenstandsID)

		/// <summary>
		/// The Beitrag variants in this group need product property Beitrag. The XXL module
		/// variants further down check the same flags with BedingungsartenUnabhaengig, so for one
		/// product at most one of each pair is true.
		/// </summary>
		public bool GetIstAllePKWVersicherungsnehmerVerkehrsRechtsschutzVorhanden()
		{
			return istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzAllePKWVersicherungsnehmerVorhanden &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}// public bool GetIstAllePKWVersicherungsnehmerVerkehrsRechtsschutzVorhanden ()

		public bool GetIstEinzelfahrzeugeVerkehrsRechtsschutzVorhanden()
		{
			return istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzEinzelneFahrzeugeVorhanden &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}// public bool GetIstEinzelfahrzeugeVerkehrsRechtsschutzVorhanden ()

		/// <summary>
		/// Needs no product-property check, unlike the neighbouring traffic getters.
		/// </summary>
		public bool GetIstFahrerRechtsschutzVorhanden()
		{
			return istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzFahrerVorhanden;
		}//public bool GetIstFahrerRechtsschutzVorhanden()

		/// <summary>
		/// The FA variant accepts a pure traffic product only: traffic must be present, occupation
		/// and private must be absent, and the package must be NRVPlus.
		/// </summary>
		public bool GetIstFamilieVerkehrsRechtsschutzFAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichVerkehrVorhanden && !istLeistungsartBereichBerufVorhanden &&
				   !istLeistungsartBereichPrivatVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.NRVPlus;
		}//public bool GetIstFamilieVerkehrsRechtsschutzFAVorhanden()

		public bool GetIstFamilieVerkehrsRechtsschutzVorhanden()
		{
			return istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzFamilieVorhanden &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}//public bool GetIstFamilieVerkehrsRechtsschutzVorhanden()

		/// <summary>
		/// Searches for the Internet service type inside Privat areas only, so an Internet entry
		/// under another area does not count.
		/// </summary>
		public bool GetIstInternetRechtsSchutzFAVorhanden()
		{
			return IstFAProdukt() && IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Internet, BT_ST_LeistungsartBereich.Privat);
		}//public bool GetIstInternetRechtsSchutzFAVorhanden()

		/// <summary>
		/// Requires both the occupation and the private area together with package Ab50 and product
		/// property Beitrag.
		/// </summary>
		public bool GetIstPrivatBerufsRechtsschutzAb50Vorhanden()
		{
			return istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden && 
				   Produktdaten.Paket == BT_EnumPaketErweitert.Ab50 && ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}//public bool GetIstPrivatBerufsRechtsschutzAb50Vorhanden()

		/// <summary>
		/// Differs from GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden only by requiring traffic
		/// to be absent. With identical flags, at most one of the two is true.
		/// </summary>
		public bool GetIstPrivatBerufsRechtsschutzFAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   !istLeistungsartBereichVerkehrVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.NRVPlus;
		}//public bool GetIstPrivatBerufsRechtsschutzFAVorhanden()

		public bool GetIstPrivatBerufsRechtsschutzVorhanden()
		{
			return istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   Produktdaten.Paket == BT_EnumPaketErweitert.NRVPlus && ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}//public bool GetIstPrivatBerufsRechtsschutzVorhanden()

		/// <summary>
		/// ECO and TOP are told apart only by the package value, and both need all three areas plus
		/// property Beitrag.
		/// </summary>
		public bool GetIstPrivatBerufsVerkehrsRechtsschutzECOVorhanden()
		{
			return istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden && istLeistungsartBereichVerkehrVorhanden && 
				   Produktdaten.Paket == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}// public bool GetIstPrivatBerufsVerkehrsRechtsschutzECOVorhanden()

		public bool GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   istLeistungsartBereichVerkehrVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.NRVPlus;
		}// public bool GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden()

		public bool GetIstPrivatBerufsVerkehrsRechtsschutzTOPVorhanden()
		{
			return istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden && istLeistungsartBereichVerkehrVorhanden && 
				   Produktdaten.Paket == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.Beitrag;
		}// public bool GetIstPrivatBerufsVerkehrsRechtsschutzTOPVorhanden()

		/// <summary>
		/// Checks only the private area and package Ab50 besides the FA test, so any extra
		/// occupation or traffic area does not change the result.
		/// </summary>
		public bool GetIstPrivatRechtsschutzAb50FAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichPrivatVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.Ab50;
		}// public bool GetIstPrivatRechtsschutzAb50FAVorhanden()

		/// <summary>
		/// Combines the traffic area flag with the Sportschützen_Rechtsschutz type flag set in the
		/// constructor.
		/// </summary>
		public bool GetIstTorraniaVerkehrsRechtsschutzVorhanden()
		{
			return istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzTorraniaVorhanden;
		}// public bool GetIstTorraniaVerkehrsRechtsschutzVorhanden()

		/// <summary>
		/// Looks for the general criminal-law service type inside Privat areas.
		/// GetIstStrafRechtsschutzVorhanden instead checks for a separate Straf area.
		/// </summary>
		public bool GetIstStrafRechtsschutzFAVorhanden()
		{ 
			return IstFAProdukt() && IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.AllgemeinerStrafRechtsschutz_68, BT_ST_LeistungsartBereich.Privat);
		}//public bool GetIstStrafRechtsschutzFAVorhanden()

		/// <summary>
		/// True only when an area of type Straf exists, with no package or property condition.
		/// </summary>
		public bool GetIstStrafRechtsschutzVorhanden()
		{
			return istLeistungsartBreichStrafVorhanden;
		}//public bool GetIstStrafRechtsschutzVorhanden()

		/// <summary>
		/// Needs an Immobilie area and a Vermieter property type, which may come from the same or
		/// from different area elements.
		/// </summary>
		public bool GetIstVermieterRechtsschutzVorhanden()
		{
			return istLeistungsartBereichImmobilieVorhanden && istArtImmobiliensschutzVermieterVorhanden;
		}//public bool GetIstVermieterRechtsschutzVorhanden()

		public bool GetIstVierPfotenRechtsSchutzFAVorhanden()
		{
			return IstFAProdukt() && IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.VierPfoten, BT_ST_LeistungsartBereich.Privat);
		}// public bool GetIstVierPfotenRechtsSchutzFAVorhanden()

		/// <summary>
		/// Searches for the residential and property service type inside Immobilie areas only.
		/// </summary>
		public bool GetIstWohnGrundstücksRechtsschutzFAVorhanden()
		{
			return IstFAProdukt() && IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.WohnungsUndGrundstuecks_81, BT_ST_LeistungsartBereich.Immobilie);
		}// public bool GetIstWohnGrundstücksRechtsschutzFAVorhanden()

		/// <summary>
		/// The XXL FA getters add one condition to a base getter: the Berufsrechtsschutz service
		/// type inside the area named in the second argument.
		/// </summary>
		public bool GetIstXxlPrivatAb50FAVorhanden()
		{
			return GetIstPrivatRechtsschutzAb50FAVorhanden() &&
				   IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Berufsrechtsschutz, BT_ST_LeistungsartBereich.Privat);
		}//public bool GetIstXxlPrivatAb50FAVorhanden()

		public bool GetIstXxlPrivatBerufFAVorhanden()
		{
			return GetIstPrivatBerufsRechtsschutzFAVorhanden() && 
				   IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Berufsrechtsschutz, BT_ST_LeistungsartBereich.Privat);
		}//public bool GetIstXxlPrivatBerufFAVorhanden()

		public bool GetIstXxlPrivatBerufVerkehrFAVorhanden()
		{
			return GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden() && 
				   IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Berufsrechtsschutz, BT_ST_LeistungsartBereich.Privat);
		}//public bool GetIstXxlPrivatBerufVerkehrFAVorhanden()

		/// <summary>
		/// Builds on the private Ab50 FA check but searches for Berufsrechtsschutz in a Verkehr
		/// area, not a Privat area.
		/// </summary>
		public bool GetIstXxlVerkehrAb50FAVorhanden()
		{
			return GetIstPrivatRechtsschutzAb50FAVorhanden() &&
				   IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Berufsrechtsschutz, BT_ST_LeistungsartBereich.Verkehr);
		}//public bool GetIstXxlVerkehrAb50FAVorhanden()

		public bool GetIstXxlVerkehrFürFamilieFAVorhanden()
		{
			
			return GetIstFamilieVerkehrsRechtsschutzFAVorhanden() && 
				   IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Berufsrechtsschutz, BT_ST_LeistungsartBereich.Verkehr);
		}//public bool GetIstXxlVerkehrFürFamilieFAVorhanden()

		/// <summary>
		/// The two additional-module Ab50 FA checks test only their own area flag with package
		/// Ab50. They can be true together with GetIstPrivatRechtsschutzAb50FAVorhanden.
		/// </summary>
		public bool GetIstZusatzBerufsRechtsschutzAb50FAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichBerufVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.Ab50;
		}//public bool GetIstZusatzBerufsRechtsschutzAb50FAVorhanden()

		public bool GetIstZusatzVerkehrsRechtsschutzAb50FAVorhanden()
		{
			return IstFAProdukt() && istLeistungsartBereichVerkehrVorhanden && Produktdaten.Paket == BT_EnumPaketErweitert.Ab50;
		}//public bool GetIstZusatzVerkehrsRechtsschutzAb50FAVorhanden()

		/// <summary>
		/// Returns the rental value from the building influence factors, or null when the ID or the
		/// record is missing.
		/// </summary>
		public decimal? GetJahresBruttoMietwert(string gegenstandsID)
		{
			BT_GebaeudeEinflussfaktoren einflussFaktorenGebäudes = GetGebäudeEinflussfaktoren(gegenstandsID);

			return einflussFaktorenGebäudes?.Mietwert;
		}//public decimal? GetJahresBruttoMietwert(string gegenstandsID)

		/// <summary>
		/// Joins the names of all areas in list order with no separator. Example: a Privat element
		/// and then a Verkehr element give "PrivatVerkehr". Repeated areas repeat their name,
		/// Gewerbe is included here although it has no flag, and with no areas the result is an
		/// empty string.
		/// </summary>
		public string GetLeistungsartBereichBezeichnung()
		{
			string retStr = "";

			foreach (BT_Elementarprodukt aktuellerLeistungsartBereich in Produktdaten.Elementarprodukt)
			{
				BT_LeistungsartBereich leistungsartBereich = aktuellerLeistungsartBereich as BT_LeistungsartBereich;

				if (leistungsartBereich != null)
				{
					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Beruf)
					{
						retStr = retStr + "Beruf";
					}

					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Gewerbe)
					{
						retStr = retStr + "Gewerbe";
					}

					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Immobilie)
					{
						retStr = retStr + "Immobilie";
					}

					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Privat)
					{
						retStr = retStr + "Privat";
					}

					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Straf)
					{
						retStr = retStr + "Straf";
					}

					if (leistungsartBereich.LeistungsartBereich == BT_ST_LeistungsartBereich.Verkehr)
					{
						retStr = retStr + "Verkehr";
					}
				}
			}

			return retStr;
		}// public string GetLeistungsartBereichBezeichnung()

		/// <summary>
		/// The "WirdDazuGewählt" getters use property BedingungsartenAbhaengig, and the XXL module
		/// getters use BedingungsartenUnabhaengig, for the same flag pair.
		/// </summary>
		public bool GetMieterUndEigentümerRechtsschutzWirdDazuGewählt()
		{
			return istLeistungsartBereichImmobilieVorhanden && istArtImmobiliensschutzMieterUndEigentümerVorhanden &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenAbhaengig;
		}//public bool GetMieterUndEigentümerRechtsschutzWirdDazuGewählt()

		public bool GetMieterUndEigentümerXXLBausteinWirdGewählt()
		{
			return istLeistungsartBereichImmobilieVorhanden && istArtImmobiliensschutzMieterUndEigentümerVorhanden &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig;
		}//public bool GetMieterUndEigentümerXXLBausteinWirdGewählt()

		public BT_ST_Nutzungszweck? GetNutzungszweckVermieteteWohneinheit(string gegenstandsID)
		{
			BT_GebaeudeEinflussfaktoren einflussFaktorenMietobjekt = GetGebäudeEinflussfaktoren(gegenstandsID);

			return einflussFaktorenMietobjekt?.Nutzungszweck;
		}//public BT_ST_Nutzungszweck? GetNutzungszweckVermieteteWohneinheit(string gegenstandsID)

		/// <summary>
		/// This getter and GetPrivatBerufVerkehrAb50XXLBausteinWirdGewählt share every condition
		/// except the Verkehrsrechtsschutz service flag. If the rest matches, exactly one of them
		/// is true.
		/// </summary>
		public bool GetPrivatBerufAb50XXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   (Produktdaten.Paket == BT_EnumPaketErweitert.Ab50) && ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig &&
				   !GetZusatzleistungVerkehrWirdGewählt());
		}//public bool GetPrivatBerufAb50XXLBausteinWirdGewählt()

		public bool GetPrivatBerufVerkehrAb50XXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   (Produktdaten.Paket == BT_EnumPaketErweitert.Ab50) && ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig &&
				   GetZusatzleistungVerkehrWirdGewählt());
		}//public bool GetPrivatBerufVerkehrAb50XXLBausteinWirdGewählt()

		/// <summary>
		/// ECO and TOP XXL modules need all three areas and are told apart only by the package.
		/// </summary>
		public bool GetPrivatBerufVerkehrECOXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden && istLeistungsartBereichVerkehrVorhanden &&
				   (Produktdaten.Paket == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO) &&
				    ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}//public bool GetPrivatBerufVerkehrECOXXLBausteinWirdGewählt()

		public bool GetPrivatBerufVerkehrTOPXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden && istLeistungsartBereichVerkehrVorhanden &&
				   (Produktdaten.Paket == BT_EnumPaketErweitert.PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP) &&
					ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}//public bool GetPrivatBerufVerkehrTOPXXLBausteinWirdGewählt()

		/// <summary>
		/// Unlike the Ab50 pair, the NRVPlus XXL module does not look at the traffic service flag.
		/// </summary>
		public bool GetPrivatBerufXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichBerufVorhanden && istLeistungsartBereichPrivatVorhanden &&
				   (Produktdaten.Paket == BT_EnumPaketErweitert.NRVPlus) &&
				   ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}//public bool GetPrivatBerufXXLBausteinWirdGewählt()

		public BT_ST_Produkteigenschaft? GetProdukteigenschaft()
		{
			return ProduktdatenRechtsschutz.Produkteigenschaft;
		}// public BT_ST_Produkteigenschaft? GetProdukteigenschaft()

		/// <summary>
		/// Combines the Straf area flag with the condition-dependent product property.
		/// </summary>
		public bool GetStrafRechtsschutzWirdDazuGewählt()
		{
			return GetIstStrafRechtsschutzVorhanden() &&
				   GetProdukteigenschaft() == BT_ST_Produkteigenschaft.BedingungsartenAbhaengig;
		}//public bool GetStrafRechtsschutzWirdDazuGewählt()

		/// <summary>
		/// These three traffic XXL modules each pair the traffic area flag with one traffic type
		/// flag and property BedingungsartenUnabhaengig.
		/// </summary>
		public bool GetVerkehrsrechtsschutzAllePKWVersicherungsnehmerXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzAllePKWVersicherungsnehmerVorhanden &&
					ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}// public bool GetVerkehrsrechtsschutzAllePKWVersicherungsnehmerXXLBausteinWirdGewählt()

		public bool GetVerkehrsrechtsschutzEinzelfahrzeugeXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzEinzelneFahrzeugeVorhanden &&
					ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}// public bool GetVerkehrsrechtsschutzEinzelfahrzeugeXXLBausteinWirdGewählt()

		public bool GetVerkehrsrechtsschutzFamilieXXLBausteinWirdGewählt()
		{
			return (istLeistungsartBereichVerkehrVorhanden && istArtVerkehrsrechtsschutzFamilieVorhanden &&
					ProduktdatenRechtsschutz.Produkteigenschaft == BT_ST_Produkteigenschaft.BedingungsartenUnabhaengig);
		}// public bool GetVerkehrsrechtsschutzFamilieXXLBausteinWirdGewählt()

		public BT_ST_Versichertenkreis? GetVersichertenkreis()
		{
			return ProduktdatenRechtsschutz.Versichertenkreis;
		}// public BT_ST_Versichertenkreis? GetVersichertenkreis()

		/// <summary>
		/// Returns the value of the first deductible only, because the loop returns on its first
		/// pass. With an empty list the result is null.
		/// </summary>
		public decimal? GetWertSelbstbeteiligung()
		{ 
			foreach(BT_Selbstbeteiligung aktuelleSelbstbeteiligung in ProduktdatenRechtsschutz.Selbstbeteiligung)
			{
				return aktuelleSelbstbeteiligung.Wert;
			}

			return null;
		}//public decimal? GetWertSelbstbeteiligung()

		public BT_ST_Wohnsitz? GetWohnsitz(string gegenstandsID)
		{
			BT_GebaeudeEinflussfaktoren einflussFaktorenWohnsitz = GetGebäudeEinflussfaktoren(gegenstandsID);

			return einflussFaktorenWohnsitz?.Wohnsitz;
		}// public BT_ST_Wohnsitz? GetWohnsitz(string gegenstandsID)

		/// <summary>
		/// The three Zusatzleistung getters return the service-type flags collected by
		/// LeseLeistungsarten across all areas.
		/// </summary>
		public bool GetZusatzleistungArbeitWirdGewählt()
		{
			return istLeistungsartArbeitsrechtsschutzVorhanden;
		}// public bool GetZusatzleistungArbeitWirdGewählt()

		public bool GetZusatzleistungBerufWirdGewählt()
		{
			return istLeistungsartBerufsrechtsschutzVorhanden;
		}// public bool GetZusatzleistungBerufWirdGewählt()

		public bool GetZusatzleistungVerkehrWirdGewählt()
		{
			return istLeistungsartVerkehrsrechtsschutzVorhanden;
		}// public bool GetZusatzleistungVerkehrWirdGewählt()
		#endregion Öffentliche Methoden

		#region Interne Methoden
		/// <summary>
		/// A lazy iterator: nothing is read until the caller enumerates it, and each enumeration
		/// wraps every service type of every area in a new access object. It reads Produktdaten at
		/// enumeration time, not the flags.
		/// </summary>
		internal IEnumerable<BiPROZugriffProduktRechtsschutzLeistungsart> GetAlleLeistungsarten()
		{
			foreach (BT_Elementarprodukt elementarProdukt in Produktdaten.Elementarprodukt)
			{
				BT_LeistungsartBereich aktuellerLeistungsartBereich = elementarProdukt as BT_LeistungsartBereich;

				if (aktuellerLeistungsartBereich != null)
				{
					foreach (BT_Leistungsart leistungsart in aktuellerLeistungsartBereich.Leistungsart)
					{
						yield return new BiPROZugriffProduktRechtsschutzLeistungsart(leistungsart);
					}
				}
			}
		}//internal IEnumerable<BiPROZugriffProduktRechtsschutzLeistungsart> GetAlleLeistungsarten()

		/// <summary>
		/// Interne Methode um Nachlass All-In einzutragen
		/// </summary>
		/// <param name="wert">Betrag in Euro</param>
		internal void SetAllInNachlassInEuro(decimal wert)
		{
			// The Euro and percent setters pass the same condition key and differ only in the
			// value unit handed to the inherited SetWertEinerKondition.
			SetWertEinerKondition(wert, BT_EnumKonditionErweitert.AllIn, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
		}//internal void SetAllInNachlassInEuro(decimal wert)

		/// <summary>
		/// Interne Methode um Nachlass All-In einzutragen
		/// </summary>
		/// <param name="wert">Betrag in Prozent</param>
		internal void SetAllInNachlassInProzent(decimal wert)
		{
			SetWertEinerKondition(wert, BT_EnumKonditionErweitert.AllIn, BT_ST_Werteinheit.Prozent_10);
		}//internal void SetAllInNachlassInProzent(decimal wert)

		/// <summary>
		/// Interne Methode um Nachlass Cross-Selling einzutragen
		/// </summary>
		/// <param name="wert">Betrag in Euro</param>
		internal void SetCrossSellingNachlassInEuro(decimal wert)
		{
			SetWertEinerKondition(wert, BT_EnumKonditionErweitert.CrossSelling, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
		}//internal void SetCrossSellingNachlassInEuro(decimal wert)

		/// <summary>
		/// Interne Methode um Nachlass Cross-Selling einzutragen
		/// </summary>
		/// <param name="wert">Betrag in Prozent</param>
		internal void SetCrossSellingNachlassInProzent(decimal wert)
		{
			SetWertEinerKondition(wert, BT_EnumKonditionErweitert.CrossSelling, BT_ST_Werteinheit.Prozent_10);
		}//internal void SetCrossSellingNachlassInProzent(decimal wert)

		/// <summary>
		/// Stellt für den ersten LeistungsartenBereich den Beitrag (Netto) ein. Verwendet IMMER
		/// das Rundungsverfahren für Beträge
		/// </summary>
		/// <param name="beitrag">Der gewünschte Betrag in EURO</param>
		internal void SetLeistungsartBereichBeitrag(decimal beitrag)
		{
			// Rounds the amount with the standard calculation module's rounding mode before
			// storing it. Callers therefore pass the raw amount and do not round it themselves.
			beitrag = Rechner.Allgemein.StandardRechenmodul.RundeGemäßRundungsart(beitrag);

			SetNettoBeitrag(beitrag);
		}//internal void SetLeistungsartBereichBeitrag(decimal beitrag)
		#endregion Interne Methoden

		#region Private Hilfsmethoden
		/// <summary>
		/// Returns true at the first service type with the given ID inside any area of the given
		/// type. It returns false when the list is empty, when no area of that type exists, or when
		/// no such service type is found.
		/// </summary>
		private bool IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart leistungsartArtId, BT_ST_LeistungsartBereich leistungsartBereichArtId)
		{
			if (ProduktdatenRechtsschutz.Elementarprodukt.Count > 0)
			{
				foreach (BT_Elementarprodukt aktuellesElementar in ProduktdatenRechtsschutz.Elementarprodukt)
				{
					BT_LeistungsartBereich leistungsartBereich = aktuellesElementar as BT_LeistungsartBereich;
					if (leistungsartBereich != null && leistungsartBereich.LeistungsartBereich == leistungsartBereichArtId)
					{
						foreach (BT_Leistungsart leistungsart in leistungsartBereich.Leistungsart)
						{
							if (leistungsart.ArtID == leistungsartArtId)
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}//private bool IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart leistungsartArtId, BT_ST_LeistungsartBereich leistungsartBereichArtId)

		/// <summary>
		/// Only three service types set flags here, and all others are ignored. Flags are only ever
		/// set to true, so calling this once per area collects the union over all areas.
		/// </summary>
		private void LeseLeistungsarten(BT_LeistungsartBereich leistungsartBereich)
		{
			foreach (BT_Leistungsart aktuelleLeistungsart in leistungsartBereich.Leistungsart)
			{
				if (aktuelleLeistungsart.ArtID == BT_ST_Leistungsart.Berufsrechtsschutz)
				{
					istLeistungsartBerufsrechtsschutzVorhanden = true;
				}

				if (aktuelleLeistungsart.ArtID == BT_ST_Leistungsart.Verkehrsrechtsschutz)
				{
					istLeistungsartVerkehrsrechtsschutzVorhanden = true;
				}

				if (aktuelleLeistungsart.ArtID == BT_ST_Leistungsart.ArbeitsrechtsschutzZusatzleistung_62)
				{
					istLeistungsartArbeitsrechtsschutzVorhanden = true;
				}
			}
		}
		#endregion Private Hilfsmethoden
	}//internal class BiPROZugriffProduktRechtsSchutz 
}//namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz
