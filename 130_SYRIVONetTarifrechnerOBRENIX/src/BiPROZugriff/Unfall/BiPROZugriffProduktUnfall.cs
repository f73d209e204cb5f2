/*
 * Reads and writes accident-insurance tariff data held in a BiPRO product object and its offer
 * data, on top of the shared BiPROZugriffProdukt base class. Getters look up a coverage (Deckung)
 * by its type id and return its insured sum, its free amount or whether it exists. Writers push
 * premiums into those coverages through the base class. Premiums and conditions per insured person
 * live in BT_UnfallVersicherungJeVP entries in the product's UnfallVersicherungJe list; these are
 * matched by the insured person's PartnerID and created on first write. Helpers with FA in their
 * name take the insured person from the first coverage in the product, so coverage order matters
 * for them.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Collections.Generic;
using System.Linq;
using BT_EnumDeckungErweitert = SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumDeckungErweitert;
using BT_EnumBeitragErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall
{
	/// <summary>
	/// Produktdaten and Angebotsdaten come from the base class and are read or changed by nearly
	/// every member; the product data are expected to be a BT_SUHVersicherung wherever per-person
	/// entries are used.
	/// </summary>
	internal class BiPROZugriffProduktUnfall :
		BiPROZugriffProdukt
	{
		public BiPROZugriffProduktUnfall(BT_Produkt produktDaten) :
			base(produktDaten)
		{
		}

		/// <summary>
		/// Re-wraps an existing access object for the accident-specific methods: the old object's
		/// product data go to the base constructor, then its offer data are taken over as well.
		/// </summary>
		public BiPROZugriffProduktUnfall(BiPROZugriffProdukt alterZugriff) :
			this(alterZugriff?.Produktdaten)
		{
			this.Angebotsdaten = alterZugriff.Angebotsdaten;
		}

		/// <summary>
		/// Removes the coverage that GetDeckungMitArtId returns for the child invalidity type from
		/// the element product list; nothing happens when it returns null.
		/// </summary>
		internal void EntferneKinderInvaliditätsschutzBeiKrankheit()
		{
			var deckung = this.GetDeckungMitArtId( BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 );

			if(null != deckung)
			{
				this.Produktdaten.Elementarprodukt.Remove( deckung );
			}			
		}

		/// <summary>
		/// Stores a rounded-down subtotal for one insured object. The person's entry is found or
		/// created, then the Zwischensumme premium for this payment mode and index is found or
		/// created, so a second call with the same index overwrites the amount instead of adding
		/// one.
		/// </summary>
		internal void FügeZwischensummeHinzu( decimal betrag,
										int index,
										string objektId,
										BT_ST_Zahlungsweise zahlweise = BT_ST_Zahlungsweise.Sonstiges_5)
		{
			var beiträgeFürVersichertePersonAktivSchadenshilfe = this.FinderOderErstelleBeitragsdatenFürVersichertePerson( objektId );

			// The index becomes a text key formatted with AllgemeinesPrüfungsModul.Kultur, e.g. 3
			// becomes "3", and tells several subtotals of one person apart.
			var zwischensumme = FindeOderErstelleNeuenBeitragInListe( beiträgeFürVersichertePersonAktivSchadenshilfe.Beitrag,
																		  zahlweise,
																		  BT_EnumBeitragErweitert.Zwischensumme,
																		  index.ToString( AllgemeinesPrüfungsModul.Kultur ) );

			var aktivSchadenhilfeRabattiert =
				StandardRechenmodul.RundeGemäßRundungsart( betrag, ERundungsart.Abrunden ) ;

			zwischensumme.Betrag = aktivSchadenhilfeRabattiert;
		}

		/// <summary>
		/// Returns the insured sum of the assistance coverage, not a premium.
		/// </summary>
		internal decimal? GetAktivSchadenhilfe()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallAssistance_0308 );
		}

		/// <summary>
		/// Lazily yields a new wrapper for each element product that is a BT_Deckung, in list
		/// order; other element product types are skipped, and every enumeration creates fresh
		/// wrapper objects.
		/// </summary>
		internal IEnumerable<BiPROZugriffDeckungUnfall> GetAlleDeckungen()
		{
			foreach (var elementarProdukt in this.Produktdaten.Elementarprodukt)
			{
				var aktuellesElementarProdukt =  elementarProdukt as BT_Deckung;

				if (null != aktuellesElementarProdukt)
				{
					yield return new BiPROZugriffDeckungUnfall( aktuellesElementarProdukt );
				}
			}
		}

		internal IEnumerable<BT_Person> GetAllePersonen()
		{
			return this.Angebotsdaten.GetAllePersonen();
		}

		internal IEnumerable<BT_Tier> GetAllePferde()
		{
			return this.Angebotsdaten.GetAlleTiereEinerArt(BT_ST_Tierart.Pferd_002);
		}

		/// <summary>
		/// Keeps only the offer's objects (Gegenstand) that are sport boats; no boats give an empty
		/// sequence.
		/// </summary>
		internal IEnumerable<BT_Sportboot> GetAlleSportboote()
		{
			return this.Angebotsdaten.Angebotsdaten.Gegenstand.Where(boot => boot is BT_Sportboot).Cast<BT_Sportboot>();
		}

		/// <summary>
		/// The age comes from the offer's person record for the first coverage's insured person;
		/// the result is null when no such person is found.
		/// </summary>
		internal int? GetAlterDerVersichertenPersonFürFA()
		{
			return GetAlterEinerVersichertenPerson( this.GetVersichertePersonFürFA()?.PartnerID );
		}

		internal int? GetAlterEinerVersichertenPerson( string idDerPerson )
		{
			var person = this.GetPersonendaten( idDerPerson );

			return person?.Alter;
		}

		/// <summary>
		/// These age-class getters read the extension of the first coverage's insured person and
		/// return null when there is no coverage or the extension is not a
		/// BT_VersichertePersonErweiterung.
		/// </summary>
		internal int? GetAltersklasseAktuell()
		{
			var erweiterung = this.GetPersonenErweiterungFürFA();

			return erweiterung?.AltersklasseAktuell;
		}

		internal int? GetAltersklasseBeiEintritt()
		{
			var erweiterung = this.GetPersonenErweiterungFürFA();

			return erweiterung?.AltersklasseEintritt;
		}

		internal int? GetAltersklasseVorUmstellung()
		{
			var erweiterung = GetPersonenErweiterungFürFA();

			return erweiterung?.AltersklasseVorUmstellung;
		}

		/// <summary>
		/// Returns null when the person has no entry; otherwise FindeBeitragInListe searches the
		/// entry's premiums, with the optional index passed as a culture-formatted key or as null.
		/// </summary>
		internal BT_Beitrag GetBeitragEinerVersichertenPerson(
				string personenId, 
				BT_ST_Zahlungsweise zahlweise,
				BT_EnumBeitragBasis beitragsArt,
				int? index = null)
		{
			var beiträgeFürVersichertePerson = this.GetBeitragsdatenFürVersichertePerson( personenId );

			if (null != beiträgeFürVersichertePerson)
			{
				return FindeBeitragInListe( beiträgeFürVersichertePerson.Beitrag, 
												                 zahlweise, 
												                 beitragsArt, 
												                 index?.ToString( AllgemeinesPrüfungsModul.Kultur ) );
			}

			return null;
		}

		/// <summary>
		/// Linear search returning the first BT_UnfallVersicherungJeVP whose insured person's
		/// PartnerID equals the id; entries of other types are skipped. It never creates an entry
		/// and returns null when nothing matches.
		/// </summary>
		internal BT_UnfallVersicherungJeVP GetBeitragsdatenFürVersichertePerson( string personenId )
		{
			var produkt = Produktdaten as BT_SUHVersicherung;

			BT_UnfallVersicherungJeVP versichertePerson = null;

			foreach(var daten in produkt.UnfallVersicherungJe)
			{
				versichertePerson = daten as BT_UnfallVersicherungJeVP;

				if (versichertePerson != null && versichertePerson.VersichertePerson.PartnerID == personenId )
				{
					return versichertePerson;
				}
			}

			return null;
		}

		internal BT_Gegenstand GetGegenstandsdaten(string id)
		{
			return this.Angebotsdaten.GetGegenstandMitId( id );
		}

		/// <summary>
		/// Picks the first person, in partner order, whose Alter is above 64 and below 80 and who
		/// is insured under at least one coverage. Example: partners aged 70 (not insured), 72
		/// (insured) and 66 (insured) give the 72-year-old's id; null when no one qualifies.
		/// </summary>
		internal string GetIdDerErstenVersichertenPerson()
		{
			var personen = Angebotsdaten.Angebotsdaten.Partner
											.Where( partner => partner is BT_Person )
											.Cast<BT_Person>()
											.AsEnumerable();

			var kandidaten = personen.Where( person => person.Alter > 64 && person.Alter < 80 )
									 .ToList() as IList<BT_Person>;

			// Built once as a set so each candidate check is a single lookup.
			var vp = this.GetIdsDerVersichertenPersonen();

			foreach(var kandidat in kandidaten)
			{
				if(vp.Contains(kandidat.PartnerID))
				{
					return kandidat.PartnerID;
				}
			}

			return null;
		}

		/// <summary>
		/// Reads the free amount (FreiBetrag) of the invalidity coverage's sum entry, as opposed to
		/// the sum itself read below.
		/// </summary>
		internal decimal? GetInvaliditätsleistungBeitragsfrei()
		{
			return this.GetFreibetragAusDeckung( BT_EnumDeckungBasis.UnfallInvaliditaet_0301 );
		}

		internal decimal? GetInvaliditätsleistungVersicherungssumme()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallInvaliditaet_0301 );
		}

		internal decimal? GetKinderInvaliditätsschutzBeiKrankheit()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 );
		}

		internal decimal? GetKosmetischeOperationen()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306 );
		}

		internal decimal? GetKrankenhaustagegeld()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303 );
		}

		internal BT_Person GetPersonendaten(string id)
		{
			return this.Angebotsdaten.GetPersonMitId(id);
		}

		/// <summary>
		/// Reads the person's Reiter condition in percent; null when the person has no entry.
		/// </summary>
		internal decimal? GetReiterzuschlag(string personenId)
		{
			return GetPersonenbezogeneKondition( personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Reiter, BT_ST_Werteinheit.Prozent_10 );
		}

		internal decimal? GetRenteBeitragsfrei()
		{
			return this.GetFreibetragAusDeckung( BT_EnumDeckungErweitert.UnfallRente_0310 );
		}

		internal decimal? GetRenteVersicherungssumme()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungErweitert.UnfallRente_0310 );
		}

		internal decimal? GetRisikozuschlag( string personenId )
		{
			return GetPersonenbezogeneKondition( personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Risiko, BT_ST_Werteinheit.Prozent_10 );
		}

		/// <summary>
		/// Yields one signed percentage per SonderZuAbschlag condition on the product: the value as
		/// it is when the category is Zuschlag, negated for any other category, and 0 when no value
		/// is set. Example: a Zuschlag of 5 yields 5, any other category with 5 yields -5.
		/// </summary>
		internal IEnumerable<decimal>GetSonderZuAbschlagInProzent()
		{
			foreach (var kondition in this.Produktdaten.Kondition)
			{
				if (kondition.ArtID== DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.SonderZuAbschlag)
				{
					if (kondition.Wert != null)
					{
						yield return kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag?
									 kondition.Wert.Value:
									 kondition.Wert.Value * -1m;
					}
					else
					{
						yield return 0m;
					}
				}
			}
		}

		internal decimal? GetTagegeld()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallKrankentagegeld_0304);
		}

		internal decimal? GetTodesfallleistung()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallTod_0302 );
		}

		internal decimal? GetÜbergangsleistung()
		{
			return this.GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis.UnfallUebergangsleistung_0305 );
		}

		/// <summary>
		/// Builds a display name for an id. Persons give "Name, Vorname" in
		/// AllgemeinesPrüfungsModul.Kultur, sport boats their boat name and animals their name.
		/// Persons are checked first, so an id matching both a person and an object returns the
		/// person's name. Objects of other types and unknown ids yield an empty string.
		/// </summary>
		internal string GetVollenNamen(string objektId)
		{
			if (null != GetPersonendaten( objektId ))
			{
				return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0}, {1}", GetPersonendaten( objektId ).Name, GetPersonendaten( objektId ).Vorname);
			}

			if (null != GetGegenstandsdaten( objektId ))
			{
				if (GetGegenstandsdaten( objektId ) is BT_Sportboot boot)
				{
					return boot.Bootsname;
				}

				if (GetGegenstandsdaten( objektId ) is BT_Tier tier)
				{ 
					return tier.Name;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads a condition value from the person's entry; null when the person has no entry.
		/// </summary>
		internal decimal? GetWerteinerKonditionEinerVersichertenPerson(string personenId, BT_EnumKonditionBasis artId, BT_ST_Werteinheit werteinheit)
		{
			var dateienFürVersichertePerson = this.GetBeitragsdatenFürVersichertePerson( personenId );

			return  dateienFürVersichertePerson?.Kondition.GetWertEinerKondition( artId, werteinheit);
		}

		/// <summary>
		/// These methods wrap whatever GetDeckungMitArtId returns in a new
		/// BiPROZugriffDeckungUnfall; the result is passed on as it is, without a check here.
		/// </summary>
		internal BiPROZugriffDeckungUnfall GetZugriffAufDeckungKrankenhaustagegeld()
		{
			return new BiPROZugriffDeckungUnfall( this.GetDeckungMitArtId( BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303 ) );
		}

		internal BiPROZugriffDeckungUnfall GetZugriffAufDeckungRente()
		{
			return new BiPROZugriffDeckungUnfall( this.GetDeckungMitArtId( BT_EnumDeckungErweitert.UnfallRente_0310 ) );
		}

		internal BiPROZugriffDeckungUnfall GetZugriffAufDeckungTagegeld()
		{
			return new BiPROZugriffDeckungUnfall( this.GetDeckungMitArtId( BT_EnumDeckungBasis.UnfallKrankentagegeld_0304 ) );
		}

		internal BiPROZugriffDeckungUnfall GetZugriffAufDeckungUnfallSchutzbrief()
		{
			return new BiPROZugriffDeckungUnfall( this.GetDeckungMitArtId( BT_EnumDeckungErweitert.UnfallSchutzbrief_0311 ) );
		}

		/// <summary>
		/// True when a Heilberuf condition value is found for the person; the lookup is called with
		/// null as the unit. Also false when the person has no entry.
		/// </summary>
		internal bool GetZuschlagHeilberufe( string personenId )
		{
			return null != GetPersonenbezogeneKondition( personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Heilberuf, null );
		}

		internal bool IstFamilienSchutzbriefAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.FamilienSchutzBrief_0317 );
		}

		internal bool IstKomfortPlusAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.KomfortPlus_0322 );
		}

		internal bool IstKomplettSchutzAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.KomplettSchutz );
		}

		/// <summary>
		/// True when the hospital daily allowance coverage carries a sum or benefit entry of type
		/// KrankenhaustagegeldMitGenesungsgeld.
		/// </summary>
		internal bool IstKrankenhaustagegeldMitGenesungsgeld()
		{
			var deckung = this.GetDeckungMitArtId( BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303 );

			return null != FindeVersicherungssummeOderLeistung( deckung, BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld );
		}

		internal bool IstOberschenkelhalsbruchAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungBasis.BauherrenEigenleistung_0409 );
		}

		internal bool IstRehaPlusAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.UnfallRehaPlus_0314 );
		}

		internal bool IstSofortServiceUnfallAbgeschlossen()
		{
			return this.IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.SofortServiceUnfall_0316 );
		}

		internal bool IstUnfallSchutzbriefAbgeschlossen()
		{
			return IstDeckungMitArtIdVorhanden( BT_EnumDeckungErweitert.UnfallSchutzbrief_0311 );
		}

		internal bool IstVerletzungsgeldAbgeschlossen()
		{
			return this.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratAquarien_1307);
		}

		/// <summary>
		/// Recomputes the first insured person on every call. When no one qualifies, that gives
		/// null, so a null personenId then returns true.
		/// </summary>
		internal bool PersonIstErsteVersichertePerson(string personenId)
		{
			return GetIdDerErstenVersichertenPerson() == personenId;
		}

		/// <summary>
		/// Each SchreibeBeitragInFADeckung method writes a premium into one fixed coverage type
		/// through SchreibeDeckungsbeitragFürFANachBiPRO. Variants with a rate default its unit to
		/// percent, and the others pass only the amount.
		/// </summary>
		internal void SchreibeBeitragInFADeckungAktivSchadenhilfe( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallAssistance_0308, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungFamilienSchutzbrief( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungErweitert.FamilienSchutzBrief_0317, beitrag );
		}

		internal void SchreibeBeitragInFADeckungInvaliditätsleistung( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			this.SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungBasis.UnfallInvaliditaet_0301, beitrag, beitragssatz, berechnungseinheit);
		}

		internal void SchreibeBeitragInFADeckungKinderInvalitätsschutzBeiKrankheit( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungKomfortPlus( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungErweitert.KomfortPlus_0322, beitrag );
		}

		internal void SchreibeBeitragInFADeckungKomplettSchutz( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungErweitert.KomplettSchutz, beitrag );
		}

		internal void SchreibeBeitragInFADeckungKosmetischeOperationen( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungKrankenhaustagegeld( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungOberschenkelhalsbruch( decimal betrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.BauherrenEigenleistung_0409, betrag );
		}

		internal void SchreibeBeitragInFADeckungRehaPlus( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungErweitert.UnfallRehaPlus_0314, beitrag );
		}

		internal void SchreibeBeitragInFADeckungRente( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungErweitert.UnfallRente_0310, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungSofortService( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungErweitert.SofortServiceUnfall_0316, beitrag);
		}

		internal void SchreibeBeitragInFADeckungTagegeld( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallKrankentagegeld_0304, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungTodesfallleistung( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallTod_0302, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungÜbergangsleistung( decimal beitrag, decimal beitragssatz, BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Prozent_10 )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.UnfallUebergangsleistung_0305, beitrag, beitragssatz, berechnungseinheit );
		}

		internal void SchreibeBeitragInFADeckungUnfallSchutzbrief( decimal beitrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungErweitert.UnfallSchutzbrief_0311, beitrag );
		}

		internal void SchreibeBeitragInFADeckungVerletzungsgeld( decimal betrag )
		{
			SchreibeDeckungsbeitragFürFANachBiPRO( BT_EnumDeckungBasis.HausratAquarien_1307, betrag );
		}

		/// <summary>
		/// Writes the age onto the offer's person record for the first coverage's insured person;
		/// nothing is written when no such person is found.
		/// </summary>
		internal void SetAlterDerVersichertenPersonFürFA(int alter)
		{
			var person  = this.GetPersonendaten(this.GetVersichertePersonFürFA()?.PartnerID);

			if (null != person)
			{
				person.Alter = alter;
			}
		}

		/// <summary>
		/// ZentaTor and EEV discounts are product-level conditions written through
		/// SetWertEinerKondition with rounding down; the euro and percent variants differ only in
		/// the unit passed.
		/// </summary>
		internal void SetZentaTorNachlassInEuro(decimal wert)
		{
			this.SetWertEinerKondition( wert, DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.ZentaTor, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, Rechner.Allgemein.ERundungsart.Abrunden );
		}

		internal void SetZentaTorNachlassInProzent(decimal wert)
		{
			this.SetWertEinerKondition(wert, DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.ZentaTor, BT_ST_Werteinheit.Prozent_10, Rechner.Allgemein.ERundungsart.Abrunden);
		}

		internal void SetElektronischesEinzugsverfahrenEEVNachlassInEuro(decimal wert)
		{
			this.SetWertEinerKondition(wert, DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.NachlassBeiBankeinzug_EEV, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, Rechner.Allgemein.ERundungsart.Abrunden);
		}

		internal void SetElektronischesEinzugsverfahrenEEVNachlassInProzent(decimal prozentwert)
		{
			this.SetWertEinerKondition(prozentwert, DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.NachlassBeiBankeinzug_EEV, BT_ST_Werteinheit.Prozent_10, Rechner.Allgemein.ERundungsart.Abrunden);
		}

		/// <summary>
		/// Person-level surcharges are written in euros on the person's entry, which is created if
		/// missing; GetReiterzuschlag and GetRisikozuschlag read these condition types with the
		/// percent unit.
		/// </summary>
		internal void SetReiterzuschlagInEuro( decimal betrag, string personenId )
		{
			SetKonditionEinerVersichertenPerson( betrag, personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Reiter, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 );
		}

		internal void SetRisikozuschlagInEuro(decimal betrag, string personenId)
		{
			SetKonditionEinerVersichertenPerson(betrag, personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Risiko, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
		}

		/// <summary>
		/// Finds or creates both the person's entry and the premium for this type and payment mode,
		/// then overwrites its amount; a null betrag is stored as null.
		/// </summary>
		internal void SetzeBeitragFürVersichertePerson(BT_EnumBeitragBasis beitragsArt, string personenId, decimal? betrag, BT_ST_Zahlungsweise zahlweise)
		{
			var daten =  this.FinderOderErstelleBeitragsdatenFürVersichertePerson( personenId);

			BT_Beitrag beitrag = FindeOderErstelleNeuenBeitragInListe(daten.Beitrag, zahlweise, beitragsArt);

			beitrag.Betrag = betrag;
		}

		/// <summary>
		/// Writes two Heilberuf conditions for the same person, one in euros and one in percent.
		/// </summary>
		internal void SetZuschlagHeilberufe(decimal betrag, decimal prozentsatz, string personenId)
		{
			this.SetKonditionEinerVersichertenPerson( betrag, personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Heilberuf, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 );
			this.SetKonditionEinerVersichertenPerson( prozentsatz, personenId, SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumKonditionErweitert.Heilberuf, BT_ST_Werteinheit.Prozent_10 );
		}

		/// <summary>
		/// Checks only that an EEV condition exists on the product, not its value.
		/// </summary>
		internal bool SollNachlassFürElektronischesEinzugsverfahrenGerechnetWerden()
		{
			return this.IstKonditionVorhanden( DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.NachlassBeiBankeinzug_EEV );
		}

		/// <summary>
		/// Returns the existing entry for the id or appends a new one that carries only the
		/// PartnerID. After the append, GetBeitragsdatenFürVersichertePerson finds it, so later
		/// writes for the same id reuse it.
		/// </summary>
		private BT_UnfallVersicherungJeVP FinderOderErstelleBeitragsdatenFürVersichertePerson(string personenId)
		{
			var beiträgeFürVersichertePerson = GetBeitragsdatenFürVersichertePerson( personenId );

			if ( null != beiträgeFürVersichertePerson )
			{
				return beiträgeFürVersichertePerson;
			}
			else
			{
				var neueBeiträge = new BT_UnfallVersicherungJeVP();

				var versichertePerson  = new BT_VersichertePerson { PartnerID =  personenId };

				neueBeiträge.VersichertePerson  = versichertePerson;

				var produkt = this.Produktdaten as BT_SUHVersicherung;

				produkt.UnfallVersicherungJe.Add( neueBeiträge );

				return neueBeiträge;
			}
		}

		/// <summary>
		/// Reads FreiBetrag from the coverage's Versicherungssumme entry; null when no such entry
		/// is found.
		/// </summary>
		private decimal? GetFreibetragAusDeckung( BT_EnumDeckungBasis deckungsArtId )
		{
			var deckung = this.GetDeckungMitArtId( deckungsArtId );

			return FindeVersicherungssummeOderLeistung( deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme )?.FreiBetrag;
		}

		/// <summary>
		/// Collects the insured-person id of every coverage; the set drops duplicates when several
		/// coverages insure the same person.
		/// </summary>
		private HashSet<string> GetIdsDerVersichertenPersonen()
		{
			HashSet<string> personenIds = new HashSet<string>();

			foreach(var deckung in this.GetAlleDeckungen())
			{
				personenIds.Add( deckung.GetIdDerVersichertenPerson() );
			}

			return personenIds;
		}

		/// <summary>
		/// Same lookup as GetWerteinerKonditionEinerVersichertenPerson, but the unit may be null;
		/// returns null when the person has no entry.
		/// </summary>
		private decimal? GetPersonenbezogeneKondition( string personenId, BT_EnumKonditionBasis artId, BT_ST_Werteinheit? werteinheit)
		{
			var dateienFürVersichertePerson = this.GetBeitragsdatenFürVersichertePerson( personenId );

			return dateienFürVersichertePerson?.Kondition.GetWertEinerKondition( artId, werteinheit );
		}

		private BT_VersichertePersonErweiterung GetPersonenErweiterungFürFA()
		{
			var versichertePerson = this.GetVersichertePersonFürFA();

			return versichertePerson?.Erweiterung as BT_VersichertePersonErweiterung;
		}

		/// <summary>
		/// The first BT_Deckung in element product order defines the insured person for all FA
		/// helpers; null when the product has no coverage.
		/// </summary>
		private BT_VersichertePerson GetVersichertePersonFürFA()
		{
			var erste = this.GetAlleDeckungen().FirstOrDefault();

			return erste?.GetVersichertePerson();
		}

		/// <summary>
		/// Takes the value of the coverage's Versicherungssumme entry through
		/// HoleWertAusVersicherungssummeOderLeistung; GetFreibetragAusDeckung reads FreiBetrag from
		/// the same entry instead.
		/// </summary>
		private decimal? GetVersicherungssummeAusDeckung( BT_EnumDeckungBasis artIdDeckung )
		{
			var deckung = this.GetDeckungMitArtId( artIdDeckung );

			return HoleWertAusVersicherungssummeOderLeistung( deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme );
		}

		/// <summary>
		/// Creates the person's entry before writing if needed, so setting a condition for a new id
		/// adds an entry to UnfallVersicherungJe.
		/// </summary>
		private void SetKonditionEinerVersichertenPerson(decimal betrag, string personenId, BT_EnumKonditionBasis artId, BT_ST_Werteinheit werteinheit)
		{
			var dateienFürVersichertePerson = this.FinderOderErstelleBeitragsdatenFürVersichertePerson(personenId);

			dateienFürVersichertePerson.Kondition.SetWertEinerKondition(betrag, artId, werteinheit);
		}
	}
}
