/*
 * Defines the selectable payout variants of a capital life tariff as bundles of product attributes
 * and applies them to a product's main insurance. Each static property, and the Lebenslang method,
 * builds a fresh instance with a display text and an attribute set. Alle enumerates the four
 * variants, and both Create overloads search that sequence. GetStandardWert and GetListe choose
 * variants from the kind of main insurance, and GetListe can also drop an option based on the
 * user's tariff access. FuelleBipro writes the chosen variant's attributes into the main
 * insurance, or strips every variant's attributes on an empty value, and then adjusts Tarifstufe.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
	using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

	public class BT_KapitaltarifeVarianteInfo : BT_ProduktAttributInfo
	{
		#region Konstruktor

		/// <summary>
		/// Protected, so instances come only from the static members below; every one of them
		/// passes null for the further attributes.
		/// </summary>
		protected BT_KapitaltarifeVarianteInfo( string _text,
			                                    IEnumerable<BT_ST_Produktattribut> _attritute, 
												IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereAttritute )
			: base( _text, _attritute, _weitereAttritute )
		{
		}

		#endregion Konstruktor

		#region Statische Infos

		/// <summary>
		/// Each get builds a new instance, so the code below matches variants by Schluessel, not by
		/// reference.
		/// </summary>
		public static BT_KapitaltarifeVarianteInfo MitFestemAuszahlungstermin
		{
			get
			{
				return new BT_KapitaltarifeVarianteInfo( "mit festem Auszahlungstermin", new[] { BT_ST_Produktattribut.Schnittstelle_Kapitaltarife, 
					                                                                             BT_ST_Produktattribut.Rentenlaufzeit_lebenslang, 
																								 BT_ST_Produktattribut.Rentenbeginn_mit_Alter_67,
																								 BT_ST_Produktattribut.harte_Garantieleistung }, null );
			}
		}

		public static BT_KapitaltarifeVarianteInfo OhneGesundheitsfragen
		{
			get
			{
				return new BT_KapitaltarifeVarianteInfo( "ohne Gesundheitsfragen", new[] { BT_ST_Produktattribut.harte_Garantieleistung, 
					                                                                       BT_ST_Produktattribut.vereinfachte_Gesundheitspruefung, 
																						   BT_ST_Produktattribut.Renten_Steigerung_fest, 
																						   BT_ST_Produktattribut.Rentenbeginn_mit_Alter_67 }, null );
			}
		}

		/// <summary>
		/// Unlike its siblings this is a method, but it likewise returns a new instance on every
		/// call.
		/// </summary>
		public static BT_KapitaltarifeVarianteInfo Lebenslang()
		{
				return new BT_KapitaltarifeVarianteInfo( "lebenslang", new[] { BT_ST_Produktattribut.harte_Garantieleistung, 
					                                                           BT_ST_Produktattribut.Todesfallleistung_unbegrenzt, 
																			   BT_ST_Produktattribut.Renten_Steigerung_fest }, null );
		}

		public static BT_KapitaltarifeVarianteInfo VermögenswirksameFondsgebunden
		{
			get
			{
				return new BT_KapitaltarifeVarianteInfo( "Mindest-Todesfallschutz 50 % der Beitragssumme", new[] { BT_ST_Produktattribut.harte_Garantieleistung, 
					                                                                                               BT_ST_Produktattribut.Mindesttodesfallschutz,
																											   BT_ST_Produktattribut.Renten_Steigerung_fest }, null );
			}
		}
		#endregion Statische Infos

		#region Statische Methoden

		/// <summary>
		/// The checks run in a fixed order: VWL, then fund-linked, then conventional. A product
		/// that is both VWL and fund-linked therefore gets the VermögenswirksameFondsgebunden key.
		/// Returns null when there is no main insurance or when no check matches.
		/// </summary>
		public static string GetStandardWert( BT_Produkt _lebenProdukt )
		{
			var hauptProd = _lebenProdukt.GetHauptVersicherung();
			if ( null != hauptProd )
			{
				if (hauptProd.IstVWL())
				{
					return VermögenswirksameFondsgebunden.Schluessel;
				}
				if (hauptProd.IstFondsgebunden())
				{
					return Lebenslang().Schluessel;
				}
				if (hauptProd.IstKonventionell())
				{
					return MitFestemAuszahlungstermin.Schluessel;
				}
			}
			return null;
		}

		/// <summary>
		/// A null product yields a single null element rather than an empty sequence, which is why
		/// Create filters out nulls. Otherwise the four variants come in a fixed order, and
		/// FirstOrDefault callers take the first match.
		/// </summary>
		public static IEnumerable<BT_KapitaltarifeVarianteInfo> Alle( BT_Produkt _lebenProdukt )
		{
			if ( null ==  _lebenProdukt )
			{
				yield return null;
				yield break;
			}
			yield return MitFestemAuszahlungstermin;
			yield return Lebenslang();
			yield return OhneGesundheitsfragen;
			yield return VermögenswirksameFondsgebunden;
		}

		public static BT_KapitaltarifeVarianteInfo Create( string _tarifSchluessel, BT_Produkt _produkt )
		{
			// A blank or whitespace key returns null without scanning the variants.
			if ( string.IsNullOrWhiteSpace( _tarifSchluessel ) )
			{
				return null;
			}
			return Alle( _produkt ).FirstOrDefault( _info => _info != null && _info.Schluessel == _tarifSchluessel );
		}

		public static BT_KapitaltarifeVarianteInfo Create( BT_Produkt _produkt )
		{
			if ( null == _produkt )
			{
				return null;
			}
			var hv = _produkt.GetHauptVersicherung();
			if ( null == hv )
			{
				return null;
			}
			// The match is decided by the base Equals overload, which receives the full variant
			// list and the main insurance. The first variant in Alle order that matches wins; if
			// none matches, the result is null.
			return Alle( _produkt ).FirstOrDefault( _info => _info.Equals( Alle( _produkt ), hv ) );
		}

		public static void FuelleBipro( string _wert, ref BT_Produkt _lebenProdukt )
		{
			if ( null == _lebenProdukt )
			{
				return;
			}
			// An empty value means no variant. Every attribute that any variant could have set is
			// removed from the main insurance, so a previously applied variant leaves nothing
			// behind. Distinct avoids repeated removals for attributes shared by several variants,
			// such as harte_Garantieleistung.
			if ( string.IsNullOrEmpty( _wert ) )
			{
				if ( null == _lebenProdukt.GetHauptVersicherung() )
				{
					return;
				}
				{
					// Alle Attribute, die wir gesetzt haben herausfiltern.
					foreach ( var attribut in Alle( _lebenProdukt ).Where( _info => _info.ProduktAttribute != null ).SelectMany( _info => _info.ProduktAttribute ).Distinct() )
					{
						_lebenProdukt.GetHauptVersicherung().Produktattribut.RemoveAll( _a => _a == attribut );
					}
				}
				{
					// Alle weiteren Attribute, die wir gesetzt haben herausfiltern.
					foreach ( var attribut in Alle( _lebenProdukt ).Where( _info => _info.WeitereProduktAttribute != null ).SelectMany( _info => _info.WeitereProduktAttribute ).Distinct() )
					{
						_lebenProdukt.GetHauptVersicherung().WeiteresProduktAttribut.RemoveAll( _a => _a == attribut );
					}
				}
				return;
			}
			// An unknown key leaves the product unchanged.
			var info = Create( _wert, _lebenProdukt );
			if (null == info)
			{
				return;
			}
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (null == hauptVersicherung)
			{
				return;
			}
			// The variant's attributes are applied before BT_StufeHV is built and asked whether a
			// tier is needed.
			info.FuelleBiproProduktAttribut( Alle( _lebenProdukt ), hauptVersicherung );
			var stufe = new BT_StufeHV( _lebenProdukt );
			// When a tier is needed, it is set only for a main insurance with a death benefit: 50
			// if it is VWL and fund-linked, otherwise 10 if it is a capital life tariff and
			// fund-linked. All other cases keep their current Tarifstufe. When no tier is needed,
			// Tarifstufe is cleared to null.
			if (stufe.IstStufeNoetig())
			{
				if (hauptVersicherung.HatTodesfallleistung())
				{
					if (hauptVersicherung.IstVWL() && hauptVersicherung.IstFondsgebunden())
					{
						hauptVersicherung.Tarifstufe = 50;
					}
					else if (hauptVersicherung.IstKapitallebensTarif() && hauptVersicherung.IstFondsgebunden())
					{
						hauptVersicherung.Tarifstufe = 10;
					}
				}
			}
			else
			{
				hauptVersicherung.Tarifstufe = null;
			}
		}

		/// <summary>
		/// As in Alle, a null product yields one null element. A product without a main insurance
		/// yields an empty list.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> GetListe( BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer )
		{
			if ( null ==  _lebenProdukt )
			{
				yield return null;
				yield break;
			}
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if ( null == hauptVersicherung )
			{
				yield break;
			}

			bool darfNichtOhneGesund = false;
			bool darfNichtLebensl = false;
			// Without a user both flags stay false, so the ohne Gesundheitsfragen option is not
			// suppressed.
			if ( _aktuellerBenutzer != null )
			{
				darfNichtOhneGesund = _aktuellerBenutzer.IstTarifVorhanden( SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Tarifezugriff.L_KeineKonvKLVohneGesundheitsfragen ); 
				darfNichtLebensl = _aktuellerBenutzer.IstTarifVorhanden( SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Tarifezugriff.L_KeineKonvKLVLebenslang );
			}


			// Only one branch applies. NFV offers only VermögenswirksameFondsgebunden, and
			// fund-linked non-VWL offers only lebenslang. Conventional offers the fixed-date
			// variant, plus ohne Gesundheitsfragen unless the user has the
			// L_KeineKonvKLVohneGesundheitsfragen access entry. Any other kind yields an empty
			// list.
			if ( hauptVersicherung.IstNFV() )
			{
				yield return VermögenswirksameFondsgebunden.AuswahlEintrag();
			}
			else if ( hauptVersicherung.IstFondsgebunden() && !hauptVersicherung.IstVWL() )
			{
				yield return Lebenslang().AuswahlEintrag();
			}
			else if ( hauptVersicherung.IstKonventionell() )
			{
				yield return MitFestemAuszahlungstermin.AuswahlEintrag();
				if ( !darfNichtOhneGesund )
					yield return OhneGesundheitsfragen.AuswahlEintrag();
			}
		}

		#endregion Statische Methoden
	}
}
