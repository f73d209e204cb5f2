/*
 * Extension methods that turn existing insurance contracts into rows of display strings, and that
 * keep a person's desired pension start and existing health-cover entries in their analysis data.
 * LeistungText picks one positive benefit of a given kind and formats it. Each VertragsSpiegel
 * overload builds a list of strings for one contract type, and most overloads call LeistungText
 * for their benefit columns. The pension-start methods write GewuenschterRentenbeginn_DateTime and
 * GewuenschtesRentenbeginnAlter on the person's analysis data, creating that data first where
 * needed. The health-cover methods add or remove BT_PkvVertrag entries in BestehenderVertrag and
 * sum the monthly amounts those entries carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.VersorgungBasis {
	public static class BT_DMErweiterung {
		/// <summary>
		/// Rückgabe der Beträge zu vorhandener Versorgung<ARG NAME="_vertrag">vorhandener Vertrag</ARG>
		/// <ARG NAME="_art">dessen abgefragte Art</ARG>
		/// <ARG NAME="_ausZw">ausgewählte Zahlungsweise</ARG>
		/// <ARG NAME="_mitWaehrungOhneUmbruch">Separator kein Umbruch einfügen mit Währung</ARG>
		/// </summary>
		public static string LeistungText ( this SYRIVO.Net.DM.Bipro.Analyse.BT_BestehenderVertrag _vertrag, SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart _art,
				SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? _ausZw, bool _mitWaehrungOhneUmbruch = false ) {
			// One flag drives two options: true gives currency and a space after the payment mode,
			// false gives no currency and a line break. For example, a monthly benefit of 500
			// gives the payment mode text and "500.00" on separate lines when the flag is false,
			// and the mode, the amount and the currency on one line when it is true.
			return LeistungText ( _vertrag, _art, _ausZw, _mitWaehrungOhneUmbruch, !_mitWaehrungOhneUmbruch );
		}
		/// <summary>
		/// Rückgabe der Beträge von bestehender/urspr. Versorgung<ARG NAME="_vertrag">zu analysierender Vertrag</ARG>
		/// <ARG NAME="_art">abzufragende Leistungsart (!Monatl.)</ARG>
		/// <ARG NAME="_ausZw">ausgewählte Zahlungsweise</ARG>
		/// <ARG NAME="_mitWaehrung">Währung anfügen</ARG>
		/// <ARG NAME="_mitUmbruch">Nach Zahlungsweise einen Umbruch einbauen</ARG>
		/// <RET>ermittelter Baustein gefunden ? Text : null</RET>
		/// </summary>
		public static string LeistungText ( this SYRIVO.Net.DM.Bipro.Analyse.BT_BestehenderVertrag _vertrag, SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart _art,
				SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? _ausZw, bool _mitWaehrung, bool _mitUmbruch ) {
			// Only benefits of the requested kind with a positive value are kept. A null Wert
			// counts as 0 and is dropped, so Wert.Value further down cannot be null.
			var lFiltLeist = _vertrag.Leistung
				.Where ( _leist => (_leist.ArtID == _art) && ((_leist.Wert ?? 0.0m) > 0.0m) );

			// With a payment mode given, only a benefit paid that way qualifies. Without one, the
			// first remaining benefit is taken whatever its mode. If nothing qualifies, the method
			// returns null.
			var lLeist = _ausZw.HasValue
				? lFiltLeist
					.FirstOrDefault ( _leist => _leist.Auszahlungsweise == _ausZw )
				: lFiltLeist
					.FirstOrDefault ();

			if ( null != lLeist ) {
				var lBld = new System.Text.StringBuilder ();

				// The payment-mode text is placed before the amount. If it is empty, neither the
				// text nor its separator is written.
				var lZPWAnzg = lLeist.Auszahlungsweise.Zahlweise ();
				if ( false == string.IsNullOrEmpty ( lZPWAnzg ) ) {
					lBld.Append ( lZPWAnzg );
					lBld.Append ( _mitUmbruch ? "\n" : " " );
				}

				// One-off benefits are shown without decimals ("N0") and all others with two
				// ("N2"). For example, 25000.4 paid once gives "25,000" in an invariant culture,
				// while 312.5 paid monthly gives "312.50".
				lBld.Append ( lLeist.Wert.Value.ToString( lLeist.Auszahlungsweise==DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6?"N0":"N2"));

				if ( _mitWaehrung ) {
					// When no currency is set, " EUR" is appended. When a currency is set but its
					// text is empty, nothing is appended.
					if ( lLeist.Waehrung.HasValue ) {
						var lWhgAnzg = lLeist.Waehrung.Waehrung ();
						if ( false == string.IsNullOrEmpty ( lWhgAnzg ) )
							lBld.Append ( " " ).Append ( lWhgAnzg );
					}
					else
						lBld.Append ( " EUR" );
				}

				return lBld.ToString ();
			}

			return null;
		}

		/// <summary>
		/// Rückgabe der Versorgungsdaten eines Vertrages<ARG NAME="_lebenVertrag">Lebensversicherung</ARG>
		/// <ARG NAME="vp">gewünschter VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_LebenVertrag _lebenVertrag, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp=null ) {
			// The position of each entry in the list matters. Missing values are added as null
			// rather than skipped, so the columns stay aligned. A null contract gives an empty
			// list.
			var rC = new System.Collections.Generic.List<string> ();
			if ( null != _lebenVertrag ) {
				// Without BAV data the first column comes from the product attributes, with the
				// Riester attribute checked before the basic-pension one. With BAV data it comes
				// from the BAV's own description.
				if ( null == _lebenVertrag.BAV ) {
					if ( _lebenVertrag.Produktattribut.Contains ( DM.Bipro.Datentypen.BT_ST_Produktattribut.Riesterrente_20 ) )
						rC.Add ( "Riester-Rente" );
					else if ( _lebenVertrag.Produktattribut.Contains ( DM.Bipro.Datentypen.BT_ST_Produktattribut.Basisrente_21 ) )
						rC.Add ( "Rürup-Rente" );
					else
						rC.Add ( "private Versicherung" );
				}
				else
					rC.Add ( _lebenVertrag.BAV.DurchfuehrungswegMitFinanzierung () );

				// When BeiEvradorDranetra is true, a fixed insurer name takes priority over the
				// contract's Versicherungsunternehmen.
				if ( true == _lebenVertrag.BeiEvradorDranetra )
					rC.Add ( "NÜRNBERGER" );
				else if ( null != _lebenVertrag.Versicherungsunternehmen )
					rC.Add ( _lebenVertrag.Versicherungsunternehmen.GetName() );
				else
					rC.Add ( null );
				// The age, disability and death columns each pass null as the payment mode, so the
				// first positive benefit of that kind is shown whatever its mode. Currency is
				// shown and no line break is used.
				rC.Add ( _lebenVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Alter, null, false ) );
				rC.Add ( _lebenVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Berufsunfaehigkeit, null, false ) );
				rC.Add ( _lebenVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Tod, null, false ) );
				// The total contribution entry comes first. Employee and employer shares are only
				// looked at when no total is recorded.
				var lg = _lebenVertrag.Beitrag			// erhalte gezielt GesBeitrag
					.Where ( _btrg => _btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
					.FirstOrDefault ();
				if ( null == lg ) {
					var lgAg = _lebenVertrag.Beitrag		// Summe AN+AG
						.Where ( _btrg => _btrg.ArtID==DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitnehmerbeitrag )
						.FirstOrDefault ();
					var lgArg = _lebenVertrag.Beitrag	
						.Where ( _btrg => _btrg.ArtID==DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag )
						.FirstOrDefault ();
					// A share is used on its own when the other share is missing or not positive.
					// For example, employee 50 and employer 0 gives the employee entry. A null
					// Betrag counts as zero here.
					if ( (null!=lgAg) && ((null==lgArg)||(decimal.Zero>=(lgArg.Betrag??decimal.Zero))) )
						lg = lgAg;
					else if ( (null!=lgArg) && ((null==lgAg)||(decimal.Zero>=(lgAg.Betrag??decimal.Zero))) )
						lg = lgArg;
					else if ( (null!=lgAg)&&(null!=lgArg) ) {
						// Both shares are positive here, and they are only added together when
						// they use the same payment mode. For example, 50 plus 30 monthly gives
						// one monthly contribution of 80. Different modes leave lg null, so the
						// two contribution columns become null.
						if ( lgAg.Zahlungsweise==lgArg.Zahlungsweise ) { // gleiche ZahlWeisen
							var lgArgAgBtrg = new DM.Bipro.Tarifierung.BT_Beitrag { Betrag = lgAg.Betrag + lgArg.Betrag, Zahlungsweise = lgAg.Zahlungsweise };
							lg = lgArgAgBtrg;
							// The combined contribution takes a currency only when both shares
							// agree on one. Otherwise its currency stays unset.
							if ( lgAg.Waehrung==lgArg.Waehrung )
								lg.Waehrung = lgAg.Waehrung;
						}
					}
				}
				// Two nulls fill the contribution columns when no contribution was found.
				if ( null != lg )
					rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
				else {
					rC.Add ( null );
					rC.Add ( null );
				}

				// Start and end dates come next, followed by the insured person's first name in
				// parentheses as the last column, or null when there is none.
				rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( _lebenVertrag ) );

				if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
					rC.Add ( "("+vp.Vorname+")" );
				else
					rC.Add ( null );
			}
			return rC;
		}

		/// <summary>
		/// Rückgabe der Versorgungsdaten eines Vertrages<ARG NAME="_sonstigerVertrag">vorhandener Versorgungsvertrag</ARG>
		/// <ARG NAME="vp">dessen VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_SonstigerVertrag _sonstigerVertrag, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp=null ) {
			// Same column order as the life-contract row. Entries that do not apply here stay null
			// so the columns remain aligned.
			var rC = new System.Collections.Generic.List<string> ();
			if ( null != _sonstigerVertrag ) {
				// Contracts used as Versorgung get an insurer column, contribution columns and
				// date columns. All other contracts leave those null.
				var lIstAltersversorgung = _sonstigerVertrag.Verwendung==SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Verwendung.Versorgung;

				rC.Add ( _sonstigerVertrag.Bezeichnung );
				if ( lIstAltersversorgung )
					rC.Add ( true == _sonstigerVertrag.BeiEvradorDranetra ? "NÜRNBERGER" : (null != _sonstigerVertrag.Versicherungsunternehmen ? _sonstigerVertrag.Versicherungsunternehmen.GetName () : null) );
				else
					rC.Add ( null );
				// For Versorgung contracts the third column shows the monthly disability benefit.
				// Other contracts show the age benefit with no fixed payment mode.
				if ( lIstAltersversorgung )
					rC.Add ( _sonstigerVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Berufsunfaehigkeit, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8, false ) );
				else
					rC.Add ( _sonstigerVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Alter, null, false ) );
				// For Versorgung contracts only a one-off disability benefit qualifies. Other
				// contracts take the first positive disability benefit of any mode.
				rC.Add ( _sonstigerVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Berufsunfaehigkeit, lIstAltersversorgung ? DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6 : (DM.Bipro.Datentypen.BT_ST_Zahlungsweise?)null, false ) );
				rC.Add ( _sonstigerVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Tod, null, false ) );
				if ( lIstAltersversorgung ) {
					// Null entries are skipped when looking for the total contribution. When no
					// total matches, FirstOrDefault passes null to BT_AnalyseTools.Text.
					rC.AddRange ( BT_AnalyseTools.Text ( _sonstigerVertrag.Beitrag.Where ( _btrg => _btrg!=null && _btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 ).FirstOrDefault (), false ) );
					rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( _sonstigerVertrag ) );
				}
				else
					rC.AddRange ( new List<string> { null, null, null, null } );

				if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
					rC.Add ( "("+vp.Vorname+")" );
				else
					rC.Add ( null );
			}
			return rC;
		}

		/// <summary>
		/// Daten aus Unfall-/UnfallBAV-Vertrag ermitteln
		/// <ARG NAME="unfallVertrag">Die zu verwendende Ermittlungsformel je nach Vertragstyp</ARG>
		/// <ARG NAME="vp">gewünschter VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_UnfallVertrag unfallVertrag, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp ) {
			// Unlike the other overloads, the first column here is the insurer, not a contract
			// type.
			var rC = new System.Collections.Generic.List<string> ();
			if ( null != unfallVertrag ) {
				if ( true == unfallVertrag.BeiEvradorDranetra )
					rC.Add ( "NÜRNBERGER" );
				else if ( null != unfallVertrag.Versicherungsunternehmen )
					rC.Add ( unfallVertrag.Versicherungsunternehmen.GetName() );
				else
					rC.Add ( null );
				// Three benefit columns follow: a one-off accident benefit, the first positive
				// monthly invalidity benefit of any mode, and a monthly accident benefit. Each is
				// null when no positive match exists.
				rC.Add ( unfallVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Unfall, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6, false ) );
				rC.Add ( unfallVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.InvaliditaetsLeistungMonatlich, null, false ) );
				rC.Add ( unfallVertrag.LeistungText ( DM.Bipro.Analyse.BT_ST_Versorgungsart.Unfall, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8, false ) );
				// Only the total contribution entry is used. There is no fallback to employee or
				// employer shares here.
				var lg = unfallVertrag.Beitrag
					.Where ( _btrg => _btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
					.FirstOrDefault ();
				if ( null != lg )
					rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
				else {
					rC.Add ( null );
					rC.Add ( null );
				}
				// Start and end dates follow, and the person's first name in parentheses or null
				// is added as the last column.
				rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( unfallVertrag ) );

				if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
					rC.Add ( "("+vp.Vorname+")" );
				else
					rC.Add ( null );
			}
			return rC;
		}

		/// <summary>
		/// Daten aus Kapital-Vertrag ermitteln
		/// <ARG NAME="kapitalVertrag">Kapitalvertrag</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_KapitalVertrag _kapitalVertrag ) {
			// This row has no person column. It ends with the start and end dates.
			var rC = new System.Collections.Generic.List<string> ();
			if ( null != _kapitalVertrag ) {
				// Both fund-policy kinds show the contract's own Bezeichnung. The capital-forming
				// benefits kind gets a fixed German label. Any other set kind shows its enum name
				// through ToString, and an unset kind gives null.
				if ( (_kapitalVertrag.ArtID==DM.Bipro.Analyse.BT_ST_Anlageform.FondspolizeBasis1) || (_kapitalVertrag.ArtID==DM.Bipro.Analyse.BT_ST_Anlageform.FondspolizeBasis2) )
					rC.Add ( _kapitalVertrag.Bezeichnung );
				else if ( _kapitalVertrag.ArtID==DM.Bipro.Analyse.BT_ST_Anlageform.VermoegenswirksameLeistungen_VWL )
					rC.Add ( "vermögenswirksame Leistungen" );
				else if ( _kapitalVertrag.ArtID.HasValue )
					rC.Add ( _kapitalVertrag.ArtID.Value.ToString () );
				else
					rC.Add ( null );

				if ( null != _kapitalVertrag.Versicherungsunternehmen )
					rC.Add ( _kapitalVertrag.Versicherungsunternehmen.GetName () );
				else
					rC.Add ( null );
				// The contract sum is shown without decimals, or null when it is not set.
				rC.Add ( _kapitalVertrag.Vertragssumme.HasValue ? _kapitalVertrag.Vertragssumme.Value.ToString( "N0" ) : null );
				var lg = _kapitalVertrag.Beitrag
					.Where ( _btrg => _btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
					.FirstOrDefault ();
				// Two nulls fill the contribution columns when no total contribution exists.
				if ( null != lg )
					rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
				else {
					rC.Add ( null );
					rC.Add ( null );
				}

				rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( _kapitalVertrag ) );
			}
			return rC;
		}

		/// <summary>
		/// Rückgabe der Versorgungsdaten eines Vertrages<ARG NAME="_pkv">vorhandener Versorgungsvertrag</ARG>
		/// <ARG NAME="vp">dessen VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_PkvVertrag pkv, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp=null ) {
			// A null contract gives an empty list, not a row of nulls.
			var rC = new System.Collections.Generic.List<string> ();
			if ( null==pkv )
				return rC;
			// A daily sickness allowance tariff in the contract overrides the contract kind in the
			// first column.
			var lKrankentagegeldPriv = null != pkv.Tarifart.FirstOrDefault ( kvId => kvId.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld );
			if ( lKrankentagegeldPriv )
				rC.Add ( "Krankentagegeld" );
			else
				rC.Add ( pkv.ArtID.KVArt () );
			if ( true==pkv.BeiEvradorDranetra )
				rC.Add ( "NÜRNBERGER" );
			else if ( null != pkv.Versicherungsunternehmen )
				rC.Add ( pkv.Versicherungsunternehmen.GetName() );
			else
				rC.Add ( null );
			// Full cover with tariffs fills the third column with either the sickness allowance
			// amount or a comma-separated list of all tariff attributes. The fourth column holds
			// the week the allowance starts when there is one, and "" otherwise.
			if ( (pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung) && pkv.Tarifart.Any () ) {
				System.Text.StringBuilder lArtSB = null;
				var lTagegeldBetragText = "";
				if ( pkv.Tarifart.FirstOrDefault ( kvId => kvId.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld ) != null ) {
					if ( lArtSB==null )
						lArtSB = new System.Text.StringBuilder ();
					// The amount is written with decimal's default ToString plus " EUR". A missing
					// allowance shows as 0 EUR.
					lArtSB.Append ( pkv.GetTagegeld ( SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld ) ?? 0.0m ).Append ( " EUR" );
					lTagegeldBetragText = pkv.GetTagegeldAbWoche ( SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld ).ToString();
				}
				else {
					// Tariffs without an ArtID are skipped. A separator is added before every
					// entry except the first. If all tariffs are skipped, the third column is
					// null.
					foreach ( var lKViD in pkv.Tarifart.Where ( kvId => kvId.ArtID!=null ) ) {
						if ( lArtSB==null )
							lArtSB = new System.Text.StringBuilder ();
						else
							lArtSB.Append ( ", " );
						lArtSB.Append ( lKViD.ArtID.KVZusatzProduktAttribut () );
					}
				}
				rC.Add ( lArtSB==null?null:lArtSB.ToString () );
				rC.Add ( lTagegeldBetragText );
			}
			else if ( pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Pflegeversicherung ) {
				var lKVi = pkv.Tarifart
					.FirstOrDefault ( kvId => kvId.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld );
				// The care daily allowance and the care pension are each shown only when positive,
				// with a line break between them when both are. When neither is positive, the
				// column is an empty string rather than null.
				if ( lKVi!=null ) {
					var lPflegeBetrag = string.Empty;
					if ( (lKVi.Tagessatz??0.0m) > 0.0m )
						lPflegeBetrag = "Pflegetagegeld " + lKVi.Tagessatz.Value.ToString( "N2" ) + " EUR";
					if ( (lKVi.Monatsrente??0.0m) > 0.0m ) {
						if ( false == string.IsNullOrEmpty ( lPflegeBetrag ) )
							lPflegeBetrag += Environment.NewLine;
						lPflegeBetrag += "Pflegerente " + lKVi.Monatsrente.Value.ToString( "N2" ) + " EUR";
					}
					rC.Add ( lPflegeBetrag );
				}
				else
					rC.Add ( null );
				var lPflegeWoche = pkv.GetTagegeldAbWoche ( SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld );
				// The starting week is shown only when it is positive. Otherwise the column is "".
				if ( (lPflegeWoche??0)>0 )
					rC.Add ( (lPflegeWoche??0).ToString () );
				else
					rC.Add ( "" );
			}
			else {
				// Any other cover kind shows its Bezeichnung and an empty fourth column.
				rC.Add ( pkv.Bezeichnung );
				rC.Add ( "" );
			}
			// From here on the row matches the other overloads: total contribution or two nulls,
			// start and end dates, then the person's first name in parentheses or null.
			var lg = pkv.Beitrag
				.Where ( btrg => btrg.ArtID==SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
				.FirstOrDefault ();
			if ( null != lg )
				rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
			else {
				rC.Add ( null );
				rC.Add ( null );
			}

			rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( pkv ) );

			if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
				rC.Add ( "("+vp.Vorname+")" );
			else
				rC.Add ( null );
			return rC;
		}

		/// <summary>
		/// Rückgabe der Versorgungsdaten eines Vertrages<ARG NAME="_buv">vorhandener Versorgungsvertrag</ARG>
		/// <ARG NAME="vp">dessen VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_BuVertrag buv, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp=null ) {
			var rC = new System.Collections.Generic.List<string> ();
			if ( null==buv )
				return rC;
			// Only the first benefit is looked at, both for the type label and for the amounts.
			var lBuErsteLeistung = buv.Leistung.FirstOrDefault ();
			var lBuArtAnz = null != lBuErsteLeistung ? lBuErsteLeistung.BuArtID.BUArt () : null;
			// Unless the label contains "Dread", "s-Versicherung" is appended to it. For example,
			// a label X becomes "Xs-Versicherung".
			if ( (null != lBuArtAnz) && (lBuArtAnz.Contains ( "Dread" ) == false) )
				lBuArtAnz += "s-Versicherung";
			rC.Add ( lBuArtAnz );
			if ( true==buv.BeiEvradorDranetra )
				rC.Add ( "NÜRNBERGER" );
			else if ( null != buv.Versicherungsunternehmen )
				rC.Add ( buv.Versicherungsunternehmen.GetName() );
			else
				rC.Add ( null );
			var lLeistung = buv.Leistung
				.FirstOrDefault ();
			if ( null != lLeistung ) {
				// A positive possible monthly pension takes priority. Otherwise a monthly
				// benefit's Wert is shown. Both use two decimals.
				if ( (lLeistung.MoeglicheMonatlicheRente??0) > 0 )
					rC.Add ( (lLeistung.MoeglicheMonatlicheRente ?? 0.0m).ToString( "N2" ) );
				else if ( lLeistung.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8 )
					rC.Add ( (lLeistung.Wert ?? 0.0m).ToString( "N2" ) );
				else
					rC.Add ( null );
				// The lump sum is shown only for one-off benefits and without decimals. So a
				// single benefit fills at most one of the two amount columns unless a possible
				// monthly pension is set.
				if ( lLeistung.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6 )
					rC.Add ( (lLeistung.Wert ?? 0.0m).ToString( "N0" ) );
				else
					rC.Add ( null );
			}
			else {
				// The two amount columns are null when the contract has no benefit.
				rC.Add ( null );
				rC.Add ( null );
			}

			// The contribution, date and person columns follow the same pattern as the other
			// overloads.
			var lg = buv.Beitrag
				.Where ( btrg => btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
				.FirstOrDefault ();
			if ( null != lg )
				rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
			else {
				rC.Add ( null );
				rC.Add ( null );
			}

			rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( buv ) );

			if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
				rC.Add ( "("+vp.Vorname+")" );
			else
				rC.Add ( null );
			return rC;
		}

		/// <summary>
		/// Daten aus Risiko-Lebensversicherung-Vertrag ermitteln
		/// <ARG NAME="tod">Die zu verwendende ToD</ARG>
		/// <ARG NAME="vp">gewünschter VP</ARG>
		/// </summary>
		public static System.Collections.Generic.List<string> VertragsSpiegel ( this SYRIVO.Net.DM.Bipro.Analyse.BT_RisikoVertrag tod, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp ) {
			var rC = new System.Collections.Generic.List<string> ();
			if ( null==tod )
				return rC;
			// The first column is the text for the risk kind, whatever it returns, including null.
			var lVarAnz = tod.RisikoArt.TodArt ();
			rC.Add ( lVarAnz );
			if ( true==tod.BeiEvradorDranetra )
				rC.Add ( "NÜRNBERGER" );
			else if ( null != tod.Versicherungsunternehmen )
				rC.Add ( tod.Versicherungsunternehmen.GetName() );
			else
				rC.Add ( null );
			var lLeistung = tod.Leistung
				.FirstOrDefault ();
			// The benefit is shown as its payment-mode text, a space and its value. Values paid
			// once get no decimals and all others get two, and a null Wert shows as 0.
			if ( null != lLeistung )		// bei var.Leistung ist Wert direkt!
				rC.Add ( lLeistung.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6 ? lLeistung.Auszahlungsweise.Zahlweise () + " " + (lLeistung.Wert??0.0m).ToString ( "N0" ) : lLeistung.Auszahlungsweise.Zahlweise () + " " + (lLeistung.Wert??0.0m).ToString ( "N2" ) );
			else
				rC.Add ( null );

			// Only the total contribution is used, or two nulls when it is missing.
			var lg = tod.Beitrag
				.Where ( btrg => btrg.ArtID==DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 )
				.FirstOrDefault ();
			if ( null != lg )
				rC.AddRange ( BT_AnalyseTools.Text ( lg, false ) );	// einschließlich AN/AG-Aufteilung
			else {
				rC.Add ( null );
				rC.Add ( null );
			}

			rC.AddRange ( BT_AnalyseTools.BeginnAblaufText ( tod ) );

			if ( (null!=vp) && (false==string.IsNullOrWhiteSpace(vp.Vorname)) )
				rC.Add ( "("+vp.Vorname+")" );
			else
				rC.Add ( null );
			return rC;
		}
		/// <summary>
		/// vorgebbares Rentenbeginn-Alter und Datum ermitteln
		/// </summary>
		public static void BerechneGewuenschtesRentenBeginnAlter ( this SYRIVO.Net.DM.Bipro.Partner.BT_Person _person ) {
			// Nothing changes without a person, a birth date, analysis data and a desired start
			// date. In that case any age stored earlier is left as it is.
			if ( (null == _person)||(false==_person.Geburtsdatum_DateTime.HasValue) )
				return;
			var lAnalyse = _person.GetAnalysePartnerDaten ();
			if ( null == lAnalyse )
				return;
			// The age is derived from the birth date and the desired start date through
			// Lebensalter and overwrites the stored age.
			if ( lAnalyse.GewuenschterRentenbeginn_DateTime.HasValue )
				lAnalyse.GewuenschtesRentenbeginnAlter = _person.Geburtsdatum_DateTime.Value.Lebensalter ( lAnalyse.GewuenschterRentenbeginn_DateTime.Value );
		}
		/// <summary>
		/// Rentenbeginn-Datum anhand der im Analyseprozess getroffenen Einstellungen ermitteln und belegen
		/// im Fall BT_ST_RentenBeginn.GrvRegelalter somit auch BT_AnalysePartnerDaten.GewuenschtesRentenbeginnAlter ergänzen
		/// </summary>
		public static void BelegeGewuenschtenRentenBeginn ( this SYRIVO.Net.DM.Bipro.Partner.BT_Person _person ) {
			// Without a person or birth date nothing is written, so the analysis data is not
			// created in that case.
			if ( (null == _person)||(null==_person.Geburtsdatum_DateTime)||(null==_person.Geburtsdatum_DateTime) )
				return;
			var lAnalyse = _person.GetAnalysePartnerDaten ();
			// Analysis data is created and attached on first use, so a later call to
			// GetAnalysePartnerDaten finds the same object.
			if ( null == lAnalyse )	// erstimaliges Füllen
				_person.SetAnalysePartnerDaten ( lAnalyse = new BT_AnalysePartnerDaten() );
			// A missing start rule defaults to the statutory standard age. Because of this the
			// HasValue check that follows always holds.
			if ( false == lAnalyse.GewuenschterRentenbeginnVorgabe.HasValue )
				lAnalyse.GewuenschterRentenbeginnVorgabe = BT_ST_RentenBeginn.GrvRegelalter;
			if ( lAnalyse.GewuenschterRentenbeginnVorgabe.HasValue ) {
				switch ( lAnalyse.GewuenschterRentenbeginnVorgabe.Value ) {
				// The date is set before the age is worked out, because
				// BerechneGewuenschtesRentenBeginnAlter reads the desired date back from the
				// analysis data.
				case DM.Bipro.Analyse.BT_ST_RentenBeginn.GrvRegelalter :
					lAnalyse.GewuenschterRentenbeginn_DateTime = SYRIVO.Net.BL.SteuerRechner.BT_SozVers.GesetzlicherRentenBeginn ( _person.Geburtsdatum_DateTime.Value);
					_person.BerechneGewuenschtesRentenBeginnAlter ();
					return;
				case DM.Bipro.Analyse.BT_ST_RentenBeginn.FruehstmoeglicheGrv :
					// The earliest start defaults to age 63. For a civil servant with besoldung
					// result ages, the smallest AlterJahre among them is used instead. For
					// example, results of 62 and 65 give 62.
					var lAlter = (int?)63;
					if ( _person.IstBeamter () && (null != _person.Berufstaetigkeit) && (null != _person.Berufstaetigkeit.Besoldungsdaten) && _person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Any () )
						lAlter = _person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Min ( x => x.AlterJahre );
					lAnalyse.GewuenschtesRentenbeginnAlter = lAlter;
					// The age is stored first, and BerechneGewuenschterRentenBeginnAusAlter is
					// called after it to fill the date.
					_person.BerechneGewuenschterRentenBeginnAusAlter ();
					return;
				}
			}
			// Other start rules keep whatever date is stored and only refresh the age from it.
			if ( lAnalyse.GewuenschterRentenbeginn_DateTime.HasValue )
				lAnalyse.GewuenschtesRentenbeginnAlter = _person.Geburtsdatum_DateTime.Value.Lebensalter ( lAnalyse.GewuenschterRentenbeginn_DateTime.Value );
		}

		/// <summary>
		/// ermittle, ob in aktuell eingestelltem Rentenbeginn-Datum Frührvorruhestand und somit fremdfinanziert berücksichtigt werden muss
		/// </summary>
		public static bool IstRentenbeginnVorgezogen ( this SYRIVO.Net.DM.Bipro.Partner.BT_Person _person ) {
			// A null person throws. Missing analysis data counts as not brought forward.
			if ( null == _person )
				throw new ArgumentNullException ( "_person", "IstRentenbeginnVorgezogen benötigt gültige BiPRO-Person" );
			var lAnalyse = _person.GetAnalysePartnerDaten ();
			if ( null == lAnalyse )
				return false;
			// Two rules decide on their own without comparing dates: the statutory standard age is
			// never early, and the earliest statutory start always is.
			if ( lAnalyse.GewuenschterRentenbeginnVorgabe.HasValue ) {
				switch ( lAnalyse.GewuenschterRentenbeginnVorgabe.Value ) {
				case BT_ST_RentenBeginn.GrvRegelalter :
					return false;
				case BT_ST_RentenBeginn.FruehstmoeglicheGrv :
					return true;
				}
			}
			if ( _person.Geburtsdatum_DateTime.HasValue ) {
				if ( lAnalyse.GewuenschterRentenbeginn_DateTime.HasValue ) {
					// Other rules count as early only when a desired date exists and lies strictly
					// before the statutory start for the birth date. Equal dates give false.
					var lGes = SYRIVO.Net.BL.SteuerRechner.BT_SozVers.GesetzlicherRentenBeginn ( _person.Geburtsdatum_DateTime.Value);
					if ( lAnalyse.GewuenschterRentenbeginn_DateTime.Value < lGes )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Bestehenden-PKV-Vertrag an Person (AnalysePartnerDaten) antragen
		/// </summary>
		public static void SetBestehendePkv ( this SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, bool? _pkvJN = true ) {
			// The constant is always true, so the first branch depends only on
			// IstGesetzlichKrankenVersichert.
			const bool cJN = true;

			// A null answer leaves everything unchanged and does not even create analysis data.
			if ( (null==_person)||(false==_pkvJN.HasValue) )
				return;
			var lAnalyse = _person.GetAnalysePartnerDaten ();
			if ( null == lAnalyse ) // erstimaliges Füllen
				_person.SetAnalysePartnerDaten ( lAnalyse = new BT_AnalysePartnerDaten() );
			// Only true reaches the first case, since null returned earlier. False ends up in the
			// default case.
			switch ( _pkvJN ) {
			case true:
				if ( cJN && (true==_person.IstGesetzlichKrankenVersichert ()) ) {
					// entferne ggf. vorhandenen K-Vertrag
					var lPkv = lAnalyse.BestehenderVertrag
						.OfType<BT_PkvVertrag> ()
						.Where ( _pkv => _pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.gesetzlicheKrankenVersicherung )
						.FirstOrDefault ();
					// Matching entries are removed one at a time, with a fresh lookup after each
					// removal, so every duplicate goes and the list is never changed while it is
					// being enumerated.
					while ( null!=lPkv ) {
						lAnalyse.BestehenderVertrag.Remove ( lPkv );
						lPkv = lAnalyse.BestehenderVertrag
							.OfType<BT_PkvVertrag> ()
							.Where ( _pkv => _pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.gesetzlicheKrankenVersicherung )
							.FirstOrDefault ();
					}

					// A full-cover entry is added only if none exists, so repeated calls do not
					// create duplicates.
					if ( false == lAnalyse.BestehenderVertrag.OfType<BT_PkvVertrag> ().Any ( _pkv => _pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung ) )
						lAnalyse.BestehenderVertrag.Add ( new BT_PkvVertrag { ArtID=SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung } );
				}
				else {
					// entferne ggf. vorhandenen P-Vertrag
					var lPkv = lAnalyse.BestehenderVertrag
						.OfType<BT_PkvVertrag> ()
						.Where ( _pkv => _pkv.ArtID == SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung )
						.FirstOrDefault ();
					// Every full-cover entry is removed the same way, one at a time with a fresh
					// lookup each round.
					while ( null != lPkv ) {
						lAnalyse.BestehenderVertrag.Remove ( lPkv );
						lPkv = lAnalyse.BestehenderVertrag
							.OfType<BT_PkvVertrag> ()
							.Where ( _pkv => _pkv.ArtID == SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.Vollversicherung )
							.FirstOrDefault ();
					}

					// A statutory-cover entry is added only if none is present yet.
					if ( false == lAnalyse.BestehenderVertrag.OfType<BT_PkvVertrag> ().Any ( _pkv => _pkv.ArtID==SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.gesetzlicheKrankenVersicherung ) )
						lAnalyse.BestehenderVertrag.Add ( new BT_PkvVertrag { ArtID=SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVVersicherungart.gesetzlicheKrankenVersicherung } );
				}
				break;
			default:
				// With false, every BT_PkvVertrag is removed, whatever its kind, and other
				// contract types stay.
				var lEntf = lAnalyse.BestehenderVertrag.OfType<BT_PkvVertrag> ().FirstOrDefault ();
				while ( null != lEntf ) {
					lAnalyse.BestehenderVertrag.Remove ( lEntf );
					lEntf = lAnalyse.BestehenderVertrag.OfType<BT_PkvVertrag> ().FirstOrDefault ();
				}
				break;
			}
		}
		/// <summary>
		/// ermittle ZALRORIX-Versicherungstyp<ARG NAME="_analyse">Analyseprozessdaten des Partners<RET name="true">bestehender KV-Vertrag vom Typ GesetzlicheKrankenVersicherung vorhanden</RET></ARG>
		/// <ARG NAME="_kvZusatzAttribut">optional bestimmtes ZusatzAttribut, sonst einfach nur KVVArt</ARG>
		/// </summary>
		public static bool? HatBestehendePkv ( this SYRIVO.Net.DM.Bipro.Analyse.BT_AnalysePartnerDaten _analyse, SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut? _kvZusatzAttribut ) {
			// Null analysis data gives null, which tells it apart from a definite false. The
			// attribute test itself, including what a null attribute means, is left to
			// HatKVZusatzProduktAttribut.
			if ( null == _analyse )
				return null;
			return _analyse.BestehenderVertrag.OfType<SYRIVO.Net.DM.Bipro.Analyse.BT_PkvVertrag> ()
				.Any ( _pkv => _pkv.HatKVZusatzProduktAttribut ( _kvZusatzAttribut ) );
		}

		/// <summary>
		/// Ermittle bestehendes Krankentagegeld und PflegeRente für den Analysepartner
		/// </summary>
		public static void BestehendeKrankenLeistungProMonat ( this SYRIVO.Net.DM.Bipro.Analyse.BT_AnalysePartnerDaten _analysePartner, out decimal _krankenTagegeldProMonat, out decimal _pflegeRenteProMonat ) {
			// Both totals start at zero, so a null partner yields 0 and 0.
			_krankenTagegeldProMonat = default(decimal);
			_pflegeRenteProMonat = default(decimal);
			if ( null == _analysePartner )
				return;
			var lPKV = _analysePartner.BestehendePrivateKrankenVertraege ();
			// Monthly amounts of every sickness allowance tariff across all private contracts are
			// added up. A null Monatsrente counts as zero. For example, tariffs of 300 and 200
			// give 500.
			foreach ( var kVOrt in lPKV.SelectMany ( _vertrag => _vertrag.Tarifart.Where ( _art => _art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld ) ) )
				_krankenTagegeldProMonat += kVOrt.Monatsrente ?? 0.0m;
			// Care allowance tariffs are summed into the care pension the same way, using
			// Monatsrente rather than a daily rate.
			foreach ( var kVOrt in lPKV.SelectMany ( _vertrag => _vertrag.Tarifart.Where ( _art => _art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld ) ) )
				_pflegeRenteProMonat += kVOrt.Monatsrente ?? 0.0m;
		}
		/// <summary>
		/// Ermittle bestehendes Krankentagegeld und PflegeRente für den Analysepartner
		/// </summary>
		public static void SetBestehendeKrankenLeistungProMonat ( this SYRIVO.Net.DM.Bipro.Analyse.BT_AnalysePartnerDaten _analysePartner, decimal? _krankenTagegeldProMonat, decimal? _pflegeRenteProMonat ) {
			// A null partner is accepted only when both amounts equal zero. A null amount does not
			// compare equal to 0.0m, so a null partner with a null amount throws.
			if ( (null==_analysePartner)&&( _krankenTagegeldProMonat==0.0m ) && (_pflegeRenteProMonat==0.0m) )
				return;
			if ( null == _analysePartner )
				throw new ArgumentNullException ( "_analysePartner", "interne rFehler: SetBestehendesKrankenTagegeldProMonat benötigt gültige BiPRO-Partner-Daten" );

			// entferne ggf. vorhandene K-Vertragteile
			var lPKV = _analysePartner.BestehendePrivateKrankenVertraege ();
			if ( lPKV.Any () ) {
				var lSammler = new List<BT_PkvVertrag> ();
				foreach ( var lPKvK in lPKV ) {
					BT_KVTarifart lPKvKtg = null;
					// Which tariff is removed depends on which amounts were passed. With both set,
					// the first tariff of either kind goes. Only one tariff is removed per
					// contract.
					if ( _krankenTagegeldProMonat.HasValue && _pflegeRenteProMonat.HasValue )
						lPKvKtg = lPKvK.Tarifart.FirstOrDefault ( _art => (_art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld) || (_art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld) );
					else if ( _krankenTagegeldProMonat.HasValue )
						lPKvKtg = lPKvK.Tarifart.FirstOrDefault ( _art => _art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld );
					else if ( _pflegeRenteProMonat.HasValue )
						lPKvKtg = lPKvK.Tarifart.FirstOrDefault ( _art => _art.ArtID==DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld );
					// A contract whose only tariff is the match is collected for removal as a
					// whole. Otherwise just that tariff is dropped from the contract.
					if ( null != lPKvKtg ) {
						if ( lPKvK.Tarifart.Count == 1 )
							lSammler.Add ( lPKvK );
						else
							lPKvK.Tarifart.Remove ( lPKvKtg );
					}
				}
				// Whole contracts are removed only after the loop, so BestehenderVertrag is not
				// changed while lPKV is being walked.
				foreach ( var lEntf in lSammler )
					_analysePartner.BestehenderVertrag.Remove ( lEntf );
			}

			// ergänze P-Vertrag
			if ( (_krankenTagegeldProMonat??0.0m) > 0.0m ) {
				_analysePartner.BestehenderVertrag.Add ( new SYRIVO.Net.DM.Bipro.Analyse.BT_PkvVertrag {
										Tarifart = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_KVTarifart> { new SYRIVO.Net.DM.Bipro.Analyse.BT_KVTarifart { ArtID = DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld, Monatsrente=_krankenTagegeldProMonat } }
					}
				);
			}
			// Care pension works the same way in its own separate contract. A positive amount adds
			// it, and 0 or null adds nothing.
			if ( (_pflegeRenteProMonat??0.0m) > 0.0m ) {
				_analysePartner.BestehenderVertrag.Add ( new SYRIVO.Net.DM.Bipro.Analyse.BT_PkvVertrag {
										Tarifart = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_KVTarifart> { new SYRIVO.Net.DM.Bipro.Analyse.BT_KVTarifart { ArtID = DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld, Monatsrente=_pflegeRenteProMonat } }
					}
				);
			}
		}
	}
}
