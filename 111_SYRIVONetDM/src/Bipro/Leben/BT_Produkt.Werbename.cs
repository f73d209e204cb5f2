/*
 * Extends the life-insurance BT_Produkt partial class with serialized properties
 * (Tarifbezeichnung, BAV, Verlauf) and query helpers over the inherited Elementarprodukt, Beitrag,
 * VorgabeBerechnung and Kondition collections. Most helpers start from GetHauptVersicherung and
 * then filter elementary products by subtype, by the nullable IstHauptversicherung flag, or by the
 * PartnerID of the insured or co-insured person. GetWerbename and GetRechtlicheGestaltung are
 * ordered cascades of checks in which the first match wins, so reordering branches changes
 * results. The list-returning helpers build a new list on each call, so callers may change it
 * without touching the product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// Hinweise zur Anpassung:
	/// - zusätzliche Properties wurden mit Methoden implementiert
	/// </summary>
	public partial class BT_Produkt : Tarifierung.BT_Produkt
	{
		[XmlIgnore]
		private BT_EnumTarifbezeichnungBasis m_Tarifbezeichnung;

		/// <summary>
		/// IsNullable = true makes XmlSerializer write a null value as an xsi:nil element rather
		/// than leaving it out, unlike BAV and Verlauf, which are simply omitted when null.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Tarifbezeichnung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public BT_EnumTarifbezeichnungBasis Tarifbezeichnung
		{
			get { return m_Tarifbezeichnung; }
			set { m_Tarifbezeichnung = value; }
		}


		#region Property BAV

		[XmlIgnore]
		private BT_BAV m_BAV;
		/// <summary>
		/// May be null; GetRechtlicheGestaltung and GetDurchfuehrungsweg both test for null before
		/// reading Durchfuehrungsweg.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "BAV", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public BT_BAV BAV
		{
			get { return m_BAV; }
			set { m_BAV = value; }
		}

		#endregion



		#region Property Verlauf

		[XmlIgnore]
		private BT_List<BT_Verlauf> m_Verlauf;
		[DataMember]
		[XmlElement(ElementName = "Verlauf", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public BT_List<BT_Verlauf> Verlauf
		{
			// Lazy creation means the getter never returns null, even after the setter has been
			// given null, so GetVerlaeufe and other callers can enumerate it without a check.
			get
			{

				if (m_Verlauf == null)
				{
					m_Verlauf = new BT_List<BT_Verlauf>();
				}
				return m_Verlauf;
			}
			set { m_Verlauf = value; }
		}

		#endregion


		#region Konstruktoren

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; this one leaves every field at
		/// its default and does not call Initialize.
		/// </summary>
		public BT_Produkt()
		{
		}

		/// <summary>
		/// The base constructor runs first with the same flag, and Initialize runs only when the
		/// flag is true.
		/// </summary>
		public BT_Produkt(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion

		#region Methode GetPflegeabsicherungZvs

		/// <summary>
		/// Gibt Liste von ZVS vom Typ Pflegeabsicherung mit HF = ja und entspr. Person zurück, 
		/// der Typ ist durch Abruf der Liste leicht herzustellen
		/// </summary>
		public List<BT_PflegeAbsicherung> GetPflegeabsicherungZvs(BT_Person person)
		{
			// Keeps only BT_PflegeAbsicherung entries whose insured person has the given PartnerID
			// and whose IstHauptversicherung is exactly true; a null flag counts as not matching.
			// A null person argument throws on person.PartnerID.
			var _zvsList = new List<BT_PflegeAbsicherung>();
			foreach (var _ep in (Elementarprodukt.OfType<BT_PflegeAbsicherung>()))
			{
				if (_ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID.Equals(person.PartnerID))
				{
					if (_ep.IstHauptversicherung == true)
					{
						_zvsList.Add(_ep);
					}
				}
			}
			return _zvsList;
		}
		#endregion

		/// <summary>
		/// Pruefe ob ein Produkt mind. 1 ZVS hat die eine Verzinsliche Ansammlung hat
		/// </summary>
		public bool HatZvsMitVerzinslicherAnsammlung()
		{
			// Any stops at the first match; the null checks let supplementary insurances without a
			// surplus-use setting count as not matching instead of throwing.
			return GetZusatzVersicherungen().Any(_zvs => _zvs.UeberschussverwendungVorLeistung != null &&
				_zvs.UeberschussverwendungVorLeistung.Wert != null &&
				_zvs.UeberschussverwendungVorLeistung.Wert.Equals(BT_STE_UeberschussverwendungBasis.Ansammlung_00));
		}

		/// <summary>
		/// Pruefe ob ein Produkt mind. 1 ZVS hat welche Hauptversicherung = Nein hat
		/// </summary>
		public bool HatZvs()
		{
			// Only an explicit false counts, so entries whose IstHauptversicherung is null make
			// neither this nor GetPflegeabsicherungZvs match.
			return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstHauptversicherung == false);
		}

		public List<BT_Verlauf> GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragBasis _typ)
		{
			// Reads through the Verlauf property, so an unset list yields an empty result instead
			// of an exception.
			return Verlauf.Where(_verlauf => _verlauf.ArtID == _typ).ToList();
		}

		public List<BT_Beitrag> GetBeitraegeEntsprechendVorgabe()
		{
			// IDs of every calculation target; premiums are matched against this list by their
			// ObjektID.
			var _vorgabeIDs = VorgabeBerechnung.Select(_vorgabe => _vorgabe.ReferenzAufObjektID).ToList();
			// A premium belongs to a target through its ObjektID (the target's ReferenzAufObjektID, as
			// BT_VorgabeArtInfo links them); the product's own premiums come first in the result.
			var _beitragsListe = Beitrag.Where(_beitrag => _vorgabeIDs.Contains(_beitrag.ObjektID)).ToList();

			// Beiträge dazu holen
			foreach (var _ep in this.Elementarprodukt)
			{
				// The filtered premiums are copied with ToList before the loop and appended after
				// the product-level ones, in Elementarprodukt order; elementary products without
				// matching premiums add nothing.
				foreach (var _beitrag in _ep.Beitrag.Where(_beitrag => _vorgabeIDs.Contains(_beitrag.ObjektID)).ToList())
				{
					_beitragsListe.Add(_beitrag);
				}
			}

			return _beitragsListe;
		}

		/// <summary>
		/// Same match as the first half of GetBeitraegeEntsprechendVorgabe, but limited to the
		/// product's own premiums and leaving out those of the elementary products.
		/// </summary>
		public List<BT_Beitrag> GetBeitragsobjekteEntsprechendVorgabeberechnung()
		{
			var _vorgabeIDs = VorgabeBerechnung.Select(_vorgabe => _vorgabe.ReferenzAufObjektID).ToList();
			return Beitrag.Where(_beitrag => _vorgabeIDs.Contains(_beitrag.ObjektID)).ToList();
		}

		/// <summary>
		/// Derives the final age of premium payment from GetEndalterHV. With term premiums on the
		/// main insurance and a product Dauer, it shifts the end age by the longest premium term:
		/// end age 67, product term 30, longest premium term 25 gives 67 - 30 + 25 = 62. Otherwise
		/// it subtracts the drawdown phase of a BT_Rente, for example 67 - 5 = 62. A null end age
		/// gives null.
		/// </summary>
		public int? GetEndalterBeitragszahlung()
		{
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			if (_ep_hv == null)
			{
				// Missing main insurance is reported by throwing rather than by returning null,
				// unlike most other helpers here.
				throw new NullReferenceException("GetEndalterBeitragszahlung benötigt gültige Haupt-Versicherung");
			}

			int? _endalterMitversicherterVersorger = GetEndalterHV();
			if (!_ep_hv.Beitrag.Any(_b => _b.Dauer != null) || Dauer == null)
			{
				// Haupt-VS ist BUZ oder Rente
				var _hvRente = _ep_hv as BT_Rente;
				// Main insurances other than BT_Rente, and a drawdown phase without LaufzeitJahre,
				// both subtract 0.
				int _abrufDauer = (_hvRente != null && _hvRente.Abrufphase != null) ? _hvRente.Abrufphase.LaufzeitJahre ?? 0 : 0;
				return _endalterMitversicherterVersorger - _abrufDauer;
			}
			else
			{
				var _maxBeitragsdauerZV = _ep_hv.Beitrag.Where(_beitrag => _beitrag.Dauer != null).Max(_b => _b.Dauer.LaufzeitJahre);
				return (_endalterMitversicherterVersorger - Dauer.LaufzeitJahre) + _maxBeitragsdauerZV;
			}
		}

		#region Methode GetRechtlicheGestaltung

		/// <summary>
		/// Leitet aus Informationen der Tarifierung die rechtliche Gestaltung ab
		/// </summary>
		public BT_ST_RechtlicheGestaltung? GetRechtlicheGestaltung()
		{
			// The main-insurance checks come first, so a basic or subsidised pension wins over any
			// BAV setting.
			BT_Elementarprodukt _ep_hv = this.GetHauptVersicherung();
			if (_ep_hv != null)
			{
				if (_ep_hv.IstBasisRente())
				{
					return BT_ST_RechtlicheGestaltung.BasisRente;
				}
				else if (_ep_hv.IstZulagenRente())
				{
					return BT_ST_RechtlicheGestaltung.ZulagenRente;
				}
			}

			if (this.BAV != null && this.BAV.Durchfuehrungsweg != null)
			{
				// Durchfuehrungsweg values not listed in the switch fall through to the Wertkonto
				// check.
				switch (this.BAV.Durchfuehrungsweg)
				{
					// Direktversicherung is split by the company-product attribute: Paragraph_40b
					// gives the 40b form, while any other case, including a null FirmenProdukt,
					// gives 3_63.
					case BT_ST_Durchfuehrungsweg.Direktversicherung:
						// Wert aus FIPS
						if (FirmenProdukt != null && FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
						{
							return BT_ST_RechtlicheGestaltung.Direktversicherung40b;
						}
						else
						{
							return BT_ST_RechtlicheGestaltung.Direktversicherung3_63;
						}
					case BT_ST_Durchfuehrungsweg.Pensionskasse:
						return BT_ST_RechtlicheGestaltung.Pensionskasse;
					case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
						return BT_ST_RechtlicheGestaltung.Unterstuetzungskasse;
					case BT_ST_Durchfuehrungsweg.Pensionsfonds:
						return BT_ST_RechtlicheGestaltung.Pensionsfonds;
					case BT_ST_Durchfuehrungsweg.Pensionszusage:
						return BT_ST_RechtlicheGestaltung.Pensionszusage;
				}
			}

			if (this.IstWertkonto())
			{
				return BT_ST_RechtlicheGestaltung.Wertkonto;
			}

			// Null means no legal form could be derived from the main insurance, the BAV data or
			// the value-account check.
			return null;
		}

		#endregion GetRechtlicheGestaltung()

		#region Methode GetDurchfuehrungsweg

		/// <summary>
		/// Durchführungsweg siehe Produkt.BAV
		/// </summary>
		public BT_ST_Durchfuehrungsweg? GetDurchfuehrungsweg()
		{
			if (this.BAV != null)
			{
				// Passed through as stored, so the result is also null when BAV exists without a
				// Durchfuehrungsweg.
				return this.BAV.Durchfuehrungsweg;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// gemeinsam versicherte Person der Hauptversicherung
		/// </summary>
		public List<BT_Elementarprodukt> GetElementarProdukteVersichertePerson()
		{
			// Returns null, not an empty list, when there is no main insurance or it has no
			// insured person; otherwise the main insurance itself is always included, because it
			// matches its own PartnerID.
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			if (_ep_hv != null && _ep_hv.VersichertePerson != null)
			{
				var _partnerID = _ep_hv.VersichertePerson.PartnerID;
				return Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_lep => _lep.VersichertePerson != null && _lep.VersichertePerson.PartnerID == _partnerID).ToList();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// gemeinsam versicherte Person des Elementarprodukt mit der HV versichert ist
		/// </summary>
		public List<BT_Elementarprodukt> GetElementarProdukteMitVersichertePerson()
		{
			// An elementary product matches when the main insurance's co-insured partner is its
			// co-insured or its insured person; null is returned under the same conditions as for
			// the insured-person variant.
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			if (_ep_hv != null && _ep_hv.MitversichertePerson != null)
			{
				var _partnerID = _ep_hv.MitversichertePerson.PartnerID;
				return Elementarprodukt.OfType<BT_Elementarprodukt>().
					Where(_lep => (_lep.MitversichertePerson != null && _lep.MitversichertePerson.PartnerID == _partnerID)
						|| (_lep.VersichertePerson != null && _lep.VersichertePerson.PartnerID == _partnerID)).ToList();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Liefert Tupel bezogen auf das EP aus Ortsangabe in _ep, Person und Art
		/// </summary>
		public object GetElementarProduktKondition(Tarifierung.BT_Elementarprodukt _ep, BT_Person _person, BT_EnumKonditionBasis _artID)
		{
			// Null elementary product or null person yields null, the same result as "no matching
			// condition".
			if (_ep == null)
			{
				return null;
			}

			if (_person == null)
			{
				return null;
			}

			// Only the first condition with matching person and ArtID is used; any further matches
			// are ignored.
			var _kondition = _ep.Kondition.FirstOrDefault(x => x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == _person.PartnerID && x.ArtID == _artID);
			if (_kondition != null)
			{
				if (_kondition.Wert.HasValue)
				{
					var _wert = _kondition.Wert;
					// Promille_11 shows "‰"; every other unit, including none, shows "%".
					var _wertEinheit = _kondition.Werteinheit == BT_ST_Werteinheit.Promille_11 ? "‰" : "%";
					var _konditionsText = String.Empty;

					// Risk surcharges are reported only when entered manually; calculated ones
					// return null.
					if (_artID == BT_EnumKonditionBasis.RisikoZuAbschlag)
					{
						if (_kondition.ManuelleErfassung != true)
						{
							// ist nur für manuelle Erfassung
							return null;
						}
						_konditionsText = "manuell erfasster Risikozuschlag ";
					}
					else if (_artID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
					{
						_konditionsText = "Berufszuschlag ";
					}

					// The text ends with "Hauptversicherung" for an explicit main insurance and
					// with the product's Bezeichnung otherwise.
					if (_ep is Leben.BT_Elementarprodukt)
					{
						var _ep_hv = _ep as Leben.BT_Elementarprodukt;
						if (_ep_hv.IstHauptversicherung == true)
						{
							_konditionsText += "Hauptversicherung";
						}
						else
						{
							_konditionsText += _ep.Bezeichnung;
						}
					}
					else
					{
						_konditionsText += _ep.Bezeichnung;
					}
					// Returned as object, so callers must cast to Tuple<String, String>. Example:
					// a manual RisikoZuAbschlag of 25 in percent on the main insurance gives
					// ("manuell erfasster Risikozuschlag Hauptversicherung", "25 %").
					return new Tuple<String, String>(_konditionsText, _wert + " " + _wertEinheit);
				}
			}

			return null;
		}

		/// <summary>
		/// Maps the main insurance to a marketing name through checks in a fixed order; the first
		/// matching branch returns.
		/// </summary>
		public override String GetWerbename()
		{
			{
				var _ep_hv = GetHauptVersicherung();
				if (_ep_hv == null)
				{
					// Signals a missing main insurance by returning a message text rather than
					// throwing, so callers cannot tell it from a real name by type alone.
					return "GetWerbename() benötigt HV";
				}

				// The BU names apply only outside the IstBieneMaja products; if none of the four
				// inner checks hold, evaluation continues with the later checks.
				if (_ep_hv.IstBerufsunfaehigkeit() && !_ep_hv.IstBieneMaja())
				{
					if (_ep_hv.IstIbu())
					{
						return "Selbstständige Investment-BU";
					}
					else if (_ep_hv.IstEinsteigerBU())
					{
						return "Einsteiger-BU";
					}
					else if (_ep_hv.IstSbu())
					{
						return "Selbstständige BU";
					}
					else if (IstBUMitRisikoLV())
					{
						return "Risikoversicherung mit BU";
					}
				}
				if (_ep_hv.IstSgu())
				{
					return "Grundfähigkeits-Versicherung";
				}
				// If the subsidised pension is neither konventionell nor fondsgebunden, no name is
				// returned here and the later checks run.
				if (_ep_hv.IstZulagenRente())
				{
					if (_ep_hv.HatReduzierteKosten40())
					{
						if (_ep_hv.IstKonventionell())
						{
							return "Spezialtarif konventionelle ZulagenRente";
						}
						if (_ep_hv.IstFondsgebunden())
						{
							if (_ep_hv.HatSicherungskonzept())
							{
								return "Spezialtarif ZulagenRente Doppel-Invest";
							}
							return "Spezialtarif fondsgebundene ZulagenRente";
						}
					}
					else
					{
						if (_ep_hv.IstKonventionell())
						{
							return "Konventionelle ZulagenRente";
						}
						if (_ep_hv.IstFondsgebunden())
						{
							if (_ep_hv.IstInvestGarant())
							{
								return "ZulagenRente InvestGarant";
							}
							else if (_ep_hv.HatSicherungskonzept())
							{
								if (_ep_hv.IstVorteilsRente())
								{
									return "Vorteils-ZulagenRente Doppel-Invest";
								}
								return "ZulagenRente Doppel-Invest";
							}
							return "Fondsgebundene ZulagenRente";
						}
					}
				}
				if (_ep_hv.IstBasisRente())
				{
					if (_ep_hv.IstFondsgebunden())
					{
						if (_ep_hv.IstInvestGarant() && _ep_hv.HatPflegeoption())
						{
							return "Vorteils-BasisRente InvestGarant";
						}
						return "Fondsgebundene BasisRente";
					}
					if (_ep_hv.IstKonventionell())
					{

						if (_ep_hv.HatNiedrigenGarantiezins())
						{
							return "Konzept-BasisRente";
						}
						if (_ep_hv.IstDaxRente())
						{
							return "DAX®-BasisRente";
						}
						return "Konventionelle BasisRente";
					}
				}
				if (_ep_hv.IstPrivateRente())
				{
					if (_ep_hv.IstFondsgebunden())
					{
						if (_ep_hv.IstSofortbeginnend())
						{
							return "Sofortbeginnende PrivatRente Doppel-Invest";
						}
						// Within unit-linked private pensions, IstSofortbeginnend is checked
						// before IstBav, so an immediate company pension gets the private
						// immediate name.
						if (IstBav())
						{
							if (_ep_hv.IstInvestGarant())
							{
								if (_ep_hv.IstVorteilsRente())
								{
									return "Betriebliche VorteilsRente InvestGarant";
								}
								return "BetriebsRente InvestGarant";
							}
							else if (_ep_hv.HatSicherungskonzept())
							{
								return "Fondsgebundene BetriebsRente Doppel-Invest";
							}
							if (_ep_hv.IstGTarif())
							{
								return "Rente Garantie-Invest";
							}
							return "Fondsgebundene BetriebsRente";
						}

						if (_ep_hv.IstInvestGarant())
						{
							if (_ep_hv.IstVorteilsRente())
							{
								return "VorteilsRente InvestGarant";
							}
							return "PrivatRente InvestGarant";
						}

						else if (_ep_hv.HatSicherungskonzept())
						{
							if (_ep_hv.IstVorteilsRente())
							{
								return "VorteilsRente Doppel-Invest";
							}
							return "PrivatRente Doppel-Invest";
						}
						else if (_ep_hv.IstGTarif())
						{
							return "PrivatRente Garantie-Invest";
						}
						if (_ep_hv.IstVorteilsRente())
						{
							return "Fondsgebundene VorteilsRente";
						}
						return "Fondsgebundene PrivatRente";
					}
					if (_ep_hv.IstKonventionell())
					{
						if (_ep_hv.IstDaxRente())
						{
							if (_ep_hv.IstVorteilsRente())
							{
								return "DAX®-VorteilsRente";
							}
							return "DAX®-Rente";
						}
						if (IstBav())
						{
							// The public-service attribute is checked first, so such products keep
							// the default company-pension name even with Pflegeoption or Konzept
							// flags.
							if (_ep_hv.Produktattribut.Contains(BT_ST_Produktattribut.OeffentlicherDienst_49))
							{
								return "Konventionelle BetriebsRente";
							}
							if (_ep_hv.HatPflegeoption())
							{
								return "Betriebliche VorteilsRente";
							}
							else if (_ep_hv.IstSofortbeginnend())
							{
								return "Sofortbeginnende konventionelle BetriebsRente";
							}
							else if (_ep_hv.IstKonzeptTarif())
							{
								return "Konzept-BetriebsRente";
							}
							else if (_ep_hv.IstHonorartarif())
							{
								return "NettoRente";
							}
							return "Konventionelle BetriebsRente";
						}
						if (_ep_hv.IstSofortbeginnend())
						{
							return "Sofortbeginnende konventionelle PrivatRente";
						}
						else if (_ep_hv.IstKonzeptTarif())
						{
							return "Konzept-PrivatRente";
						}
						if (_ep_hv.IstVorteilsRente())
						{
							return "VorteilsRente";
						}
						return "Konventionelle PrivatRente";
					}
				}
				if (_ep_hv.IstPflegeRente())
				{
					return "PflegeRente";
				}

				if (_ep_hv.IstBestattungsvorsorge())
				{
					return "Bestattungsvorsorge";
				}
				if (_ep_hv.IstSterbegeld())
				{
					return "Sterbegeldversicherung";
				}
				// The name is built up here instead of returned at once, because a carer suffix
				// may be appended below.
				if (_ep_hv.IstBieneMaja())
				{
					var _bieneMajaWerbename = string.Empty;
					if (_ep_hv.IstSchuelerSchutzBrief())
					{
						_bieneMajaWerbename = "Schüler Schutz Brief";
					}
					else if (_ep_hv.IstJuniorSchutzBriefEinVersorger() || _ep_hv.IstJuniorSchutzBriefOhneVersorger())
					{
						// If both flags hold, the konventionell text overwrites the fund-linked
						// one; if neither holds, the base name stays empty.
						if (_ep_hv.IstFondsgebunden())
						{
							_bieneMajaWerbename = "Fondsgebundener Junior Schutz Brief";
						}
						if (_ep_hv.IstKonventionell())
						{
							_bieneMajaWerbename = "Konventioneller Junior Schutz Brief";
						}
					}
					// The suffix is added only for a BT_Rente main insurance with an explicit
					// VersorgerMitversichern; for example "Konventioneller Junior Schutz Brief,
					// mit Versorger".
					if (BieneMajaDaten != null)
					{
						if (_ep_hv is BT_Rente)
						{
							if (BieneMajaDaten.VersorgerMitversichern == false)
							{
								_bieneMajaWerbename += ", ohne Versorger";
							}
							else if (BieneMajaDaten.VersorgerMitversichern == true)
							{
								_bieneMajaWerbename += ", mit Versorger";
							}
						}
					}
					return _bieneMajaWerbename;
				}
				if (_ep_hv.IstKapitalisierungstarif())
				{
					return "Leistungsdepot";
				}

				if (_ep_hv.IstRisikoKapitalOderVwltarif())
				{
					if (_ep_hv.IstKonventionell() && _ep_hv.IstLebenslangerTarif())
					{
						return "Konventionelle lebenslange Todesfallversicherung";
					}

					if (_ep_hv.IstKonzeptTarif())
					{
						return "Konzept-Lebensversicherung";
					}

					if (_ep_hv.IstRisikoOderTodesfallversicherung())
					{
						if (_ep_hv.IstKonzeptTarif())
						{
							return "Konzept-Lebensversicherung";
						}
						else if (_ep_hv.HatVerbundeneLeben())
						{
							return "Risikoleben, 2 verbundene Leben";
						}
						return "Risikoleben";
					}
					if (_ep_hv.IstKapitallebensTarif())
					{
						// A fund-linked VWL tariff without Sicherungskonzept gets no VWL name and
						// falls through to the general capital-insurance names.
						if (_ep_hv.IstVWL())
						{
							if (_ep_hv.IstFondsgebunden())
							{
								if (_ep_hv.HatSicherungskonzept())
								{
									return "Vermögenswirksame fondsgebundene Leben Doppel-Invest";
								}
							}

							if (_ep_hv.IstKonventionell())
							{
								return "Vermögenswirksame konventionelle Leben";
							}
						}

						if (_ep_hv.IstKonventionell())
						{
							return "Kapitalversicherung konventionell";
						}

						if (_ep_hv.IstFondsgebunden())
						{
							if (_ep_hv.HatBeitragserhaltungsgarantie())
							{
								return "Kapitalversicherung Garantie-Invest";
							}

							return "Kapitalversicherung fondsgebunden";
						}

					}
				}

				if (_ep_hv.IstNES())
				{
					return "ErnstfallSchutz";
				}


				// An empty string means no branch matched, which differs from the text returned
				// for a missing main insurance.
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the person of versichertePerson of HV
		/// </summary>
		public BT_Person GetVersichertePersonHV(IEnumerable<BT_Partner> _partnerListe)
		{
			// Null when there is no main insurance; otherwise the person is resolved from the
			// given partner list.
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			if (_ep_hv != null)
			{
				return _ep_hv.GetVersichertePerson(_partnerListe);
			}
			return null;
		}

		/// <summary>
		/// Gets the person of mitVersichertePerson of HV
		/// </summary>
		public BT_Person GetMitVersichertePersonHV(IEnumerable<BT_Partner> _partnerListe)
		{
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			if (_ep_hv != null)
			{
				return _ep_hv.GetMitVersichertePerson(_partnerListe);
			}
			return null;
		}

		public int? GetEndalterMitversicherterVersorger(IEnumerable<BT_Partner> _partnerListe)
		{
			BT_Elementarprodukt _ep_hv = GetHauptVersicherung();
			var _versichertePerson = _ep_hv.GetVersichertePerson(_partnerListe);
			var _mitversichertePerson = _ep_hv.GetMitVersichertePerson(_partnerListe);

			// Every listed value must be present; if any is missing, or the co-insured person's
			// age cannot be computed, the result is null.
			if (_ep_hv.IstJuniorSchutzBriefEinVersorger() && BieneMajaDaten != null && BieneMajaDaten.UebergangsalterKind != null
				&& _versichertePerson != null && _versichertePerson.Geburtsdatum_DateTime != null && _ep_hv.Beginn_DateTime != null
				&& _mitversichertePerson != null)
			{
				// Example: co-insured person aged 40 at start and transition age 67 moves the date
				// 27 years ahead; an insured child aged 5 at start is then about 32.
				int? _lebensalterMitversichertePerson = _mitversichertePerson.Lebensalter(_ep_hv.Beginn_DateTime.Value);
				if (_lebensalterMitversichertePerson != null)
				{
					// nun berechne, wann das Lebensalter dem Übergangsalter für das Kind erreicht
					// oder einfacher: zum Zeitpunkt X + (ÜÜ - Lebensalter L bei Zeitpunkt X) soll Mitversicherte Person das Lebensalter von ÜÜ haben
					return _versichertePerson.Lebensalter(_ep_hv.Beginn_DateTime.Value.AddYears(BieneMajaDaten.UebergangsalterKind.Value - _lebensalterMitversichertePerson.Value));
				}
			}
			return null;
		}

		#region Method GetUZ

		public List<BT_UnfallAbsicherung> GetUZ()
		{
			// A new list of accident elementary products passing the UZ check, empty when none
			// match.
			return Elementarprodukt.OfType<BT_UnfallAbsicherung>().Where(_uz => _uz.IstUnfallZusatzVersicherungUZ()).ToList();
		}

		#endregion GetUZ()

		#region Method GetTZ

		public List<BT_TodesfallAbsicherung> GetTZ()
		{
			// Same pattern as GetUZ, over death-benefit elementary products that pass the TZ
			// check.
			return Elementarprodukt.OfType<BT_TodesfallAbsicherung>().Where(_tz => _tz.IstTodesfallZusatzAbsicherungTZ()).ToList();
		}

		#endregion GetTZ()

		#region Method GetRZ

		public List<BT_TodesfallAbsicherung> GetRZ()
		{
			// Also filters BT_TodesfallAbsicherung entries, but keeps those that pass the RZ
			// check.
			return Elementarprodukt.OfType<BT_TodesfallAbsicherung>().Where(_rz => _rz.IstRentenZusatzVersicherungRZ()).ToList();
		}

		#endregion GetRZ()

	}
}
