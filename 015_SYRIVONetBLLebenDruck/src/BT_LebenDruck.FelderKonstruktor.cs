/*
 * Builds the print state for a life insurance offer or application. The constructor picks the main
 * product and its main elementary product. For some document requests it also picks a separate
 * death-protection product. It then reads the stock action from the business process data, resets
 * surpluses and fills the variant list. Which product is taken depends on whether TAA exists,
 * whether any document was requested, and on the ID of the first requested document. The two
 * public methods later replace the variant list, set another template file name and fill a single
 * content section.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    #region Using-Anweisungen
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    #endregion Using-Anweisungen

    /// <summary>
    /// Klasse zur Generierung des Lebenangebotes.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Name of the .elmevex template to print. The constructor sets it only on the
        /// OnlineAbschlussCL and Vorabanfrage paths, and the two public methods below overwrite it.
        /// </summary>
        private string m_elmevexDateiName;

        /// <summary>
        /// The nfi.
        /// </summary>
        private NumberFormatInfo m_nfi;

        /// <summary>
        /// The variantenliste.
        /// </summary>
        private List<BT_DruckInfo> m_variantenListe;

        /// <summary>
        /// The inhaltsverzeichnis.
        /// </summary>
        private List<BT_Inhaltsverzeichnis> m_inhaltsverzeichnis;

        /// <summary>
        /// Enthält alle relevanten Produktinformationen des Altersvorsorgeprogrammes
        /// </summary>
        private BT_Produkt _hvProd;

        /// <summary>
        /// Das Hauptelementarprodukt zum Hauptvertrag
        /// </summary>
        private BT_Elementarprodukt _elProdHv;

        /// <summary>
        /// BT_Produkt des Todesfallschutzes
        /// </summary>
        private readonly BT_Produkt _todProd;

        /// <summary>
        /// Elementarprodukt des Todesfallproduktes
        /// </summary>
        private BT_Elementarprodukt _elProdTod;

        /// <summary>
        /// Versicherte Person
        /// </summary>
        private BT_Person insuredPerson;

        /// <summary>
        /// Mitversicherte Person
        /// </summary>
        private BT_Person mitversicherterPerson;

        /// <summary>
        /// Marker,wann neu berechnet werden soll (0:Beginn, 1-4: Satz1-4)
        /// </summary>
        private readonly string _mStandUeberschuss;

        //Bestandsaktionen
        private bool _aktion103;
        /// <summary>
        /// Like the flag above, each of these flags is true only when the last stock action's
        /// FachlicheNummer equals its digits. At most one of them is true, and all stay false
        /// without a stock action.
        /// </summary>
        private bool _aktion104;
        private bool _aktion107;
        private bool _aktion201;
        private bool _aktion202;
        private bool _aktion204;
        private bool _aktion206;
        private bool _aktion208;
        private bool _aktion301;
        private bool _aktion302;
        private bool _aktion110;
        private bool _aktion210;

        /// <summary>
        /// Marker, ob der Antrag geheftet wird (0) oder über Cloud verschickt (1)
        /// </summary>
        private bool _antragCloud;

        /// <summary>
        /// Die Variable ist für den Barcode von der Service-Goldkarte vorgesehen 
        /// </summary>
        private string _barcode;

        /// <summary>
        /// When _ohneDaten is true, the body is skipped entirely: the lists, the number format, the
        /// products and the persons keep their default null, and the cloud flag and barcode are not
        /// stored. The other path requires a base class that supplies TAA, Daten, Analyse,
        /// PartnerListe and AktuellerBenutzer.
        /// </summary>
        public BT_LebenDruck( BT_Geschaeftsvorgang _gevo, bool _ohneDaten, string _barcodeFuerAntrag = "", bool _antragFuerCloud = false )
                : base( _gevo )
        {
            #region Code

            // All initialisation and product selection happens only when data is to be loaded.
            if ( !_ohneDaten )
            {
                m_variantenListe = new List<BT_DruckInfo>( );
                m_inhaltsverzeichnis = new List<BT_Inhaltsverzeichnis>( );
                // German number format, with a comma as decimal separator and a period as group
                // separator, for formatting amounts.
                m_nfi = new CultureInfo( "de-DE" ).NumberFormat;
                _antragCloud = _antragFuerCloud;
                _barcode = _barcodeFuerAntrag;
                _hvProd = null;
                // _todProd is readonly, so every assignment to it, including the later selection
                // of a death-protection product, has to happen inside this constructor.
                _todProd = null;
                _elProdHv = null;
                _elProdTod = null;

                // Without transaction data, there are no products to search, so a minimal product
                // is built from the customer of the analysis.
                if ( TAA == null )
                {
                    #region Keine Transaktionsnummer vorhanden


                    insuredPerson = Analyse.GetKunde( );

                    // The built product holds a single BT_Rente marked as main insurance for the
                    // customer's PartnerID. _elProdHv is not set on this path and stays null, and
                    // no surpluses are reset.
                    _hvProd = new BT_Produkt
                                  {
                                      Elementarprodukt =
                                       {
                                           new BT_Rente
                                               {
                                                   IstHauptversicherung = true,
                                                   VersichertePerson = new BT_VersichertePerson
                                                                           {
                                                                               PartnerID = insuredPerson.PartnerID
                                                                           }
                                               }
                                       }
                                  };

                    // For module "bAV-Analyse", the variant list stays empty.
                    if ( Daten.Modulname != "bAV-Analyse" )
                    {
                        variantenListeBelegen( );
                    }

                    #endregion Keine Transaktionsnummer vorhanden
                }
                else if ( Daten.Dokumentanforderung.Count == 0 )
                {
                    #region Keine Doc-Anforderung un keine Analyse

                    // Transaction data without any document request: the first life product that
                    // has a main insurance is taken. If there is none, _hvProd is null, the rest
                    // is skipped, and the persons stay unset.
                    var prodZeile =
                        TAA.GetLebenProdukte( )
                            .Where( _prod => _prod.GetHauptVersicherung( ) != null )
                            .FirstOrDefault( );

                    _hvProd = prodZeile;
                    if ( _hvProd != null )
                    {
                        _elProdHv = _hvProd.GetHauptVersicherung( );
                        // Both the surpluses and the top-up surpluses are reset.
                        // _mStandUeberschuss is marked as Beginn, so recalculation starts at the
                        // beginning.
                        ResetUeberschuesse( _hvProd );
                        ResetUeberschuesseZuzahlung( _hvProd );
                        _mStandUeberschuss = Ueberschuesse.Beginn;

                        insuredPerson = _hvProd.GetVersichertePersonHV( PartnerListe );
                        mitversicherterPerson = _hvProd.GetMitVersichertePersonHV( PartnerListe );

                        // User rights are set from the BiPRO transaction before the variant list
                        // is built.
                        BT_Basis.SetAktuelleBenutzerRechteAusBiPRO( TAA, AktuellerBenutzer );
                        // Company pension (bAV) products get no variant list.
                        if ( !_hvProd.IstBav( ) )
                        {
                            variantenListeBelegen( );
                        }
                    }

                    #endregion Keine Doc-Anforderung un keine Analyse
                }
                else
                {
                    #region Biene Maja aufbauen, 115 gelöscht, 57 old

                    // Document requests exist: first look for Biene Maja products. The query is
                    // deferred, so each Count() and each later Where runs it again over
                    // GetLebenProdukte().
                    var prodBienenMaja =
                        TAA.GetLebenProdukte( )
                            .Where(
                                   _prod =>
                                   _prod.GetHauptVersicherung( ) != null
                                   && _prod.GetHauptVersicherung( )
                                           .IstBieneMaja( ) );

                    if ( prodBienenMaja.Count( ) != 0 )
                    {
                        // bei der Biene Maja sind immer 2 Rententarife vorhanden
                        // es ist ein Rententarif mit dem Attribut "Hauptversicherung" enthalten
                        // es ist ein Rententarif mit dem Attribut "Rentenoption" enthalten
                        // ermittle das Rentendeckungskapital, d.h. den 2 Rententarif
                        _hvProd =
                            prodBienenMaja.Where(
                                                 _prod =>
                                                 _prod.GetHauptVersicherung( ).IstRententarif( ) ||
                                                 _prod.GetHauptVersicherung( ).IstIbu( ) ||
                                                 _prod.GetHauptVersicherung( ).IstSbu( ) ).FirstOrDefault( );

                        // The main elementary product is the first entry of type
                        // BT_Elementarprodukt flagged IstHauptversicherung. If none is flagged, it
                        // stays null.
                        if ( _hvProd != null )
                        {
                            _elProdHv =
                                _hvProd.Elementarprodukt.OfType<BT_Elementarprodukt>( )
                                       .Where( _lep => _lep.IstHauptversicherung == true )
                                       .FirstOrDefault( );
                        }

                        // ermittle die Todesfallabsicherung aus dem zwiten Produkt
                        prodBienenMaja =
                            TAA.GetLebenProdukte( )
                               .Where(
                                      _prod =>
                                      _prod.GetHauptVersicherung( ) != null && _prod.IstRisikoTarif( ) );

                        // The risk products here are searched across all life products, not only
                        // the Biene Maja ones. With none, _todProd stays null. With more than one,
                        // construction aborts with an interface error.
                        if ( prodBienenMaja.Count( ) != 0 )
                        {
                            if ( prodBienenMaja.Count( ) > 1 )
                            {
                                throw new BT_Exception(
                                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                                                            BT_ST_Meldungsart.
                                                                                                FehlerSchnittstelle,
                                                                                            null,
                                                                                            "Es ist mehr als ein Risikoprodukt bei Biene Maja vorhanden" ),
                                    null );
                            }

                            // Only a risk product whose main insurance is a
                            // BT_TodesfallAbsicherung is used. If the single risk product is of
                            // another type, _todProd stays null.
                            _todProd = prodBienenMaja.Where(
                                                            _prod =>
                                                            _prod.GetHauptVersicherung( ) is
                                                            BT_TodesfallAbsicherung )
                                                     .FirstOrDefault( );

                            if ( _todProd != null )
                            {
                                _elProdTod =
                                    _todProd.Elementarprodukt.OfType<BT_Elementarprodukt>( )
                                            .Where( _lep => _lep.IstHauptversicherung == true )
                                            .FirstOrDefault( );
                            }
                        }
                    }

                    #endregion Biene Maja aufbauen, 115 gelöscht, 57 old

                    else
                    {
                        #region aktuell nur 119 Basis-Rente

                        if ( Daten.Dokumentanforderung.Count > 0 )
                        {
                            // The first DokumentID of the first document request decides the path.
                            // Basis pension afternoon and unit-linked pension pages use the base
                            // pension selection. This requires at least one DokumentID entry.
                            if ( Daten.Dokumentanforderung[ 0 ].DokumentID[ 0 ].Equals(
                                                                                       BT_Enumerationen.SeitenID.
                                                                                           LebenBasisRenteNachmittag
                                                                                           .ToString( ) ) ||
                                 Daten.Dokumentanforderung[ 0 ].DokumentID[ 0 ].Equals(
                                                                                       BT_Enumerationen.SeitenID.
                                                                                           LebenFondsgebundeneRentenversicherung
                                                                                           .ToString( ) ) )
                            {
                                #region BasisRente

                                prodBienenMaja = TAA.GetLebenProdukte( ).Where( _prod => _prod.GetHauptVersicherung( ) != null );

                                // With two or more products that have a main insurance, the base
                                // pension product is taken together with a possible
                                // death-protection product. Otherwise the product is looked up by
                                // the requested ProduktID.
                                if ( prodBienenMaja.Count( ) >= 2 )
                                {
                                    _hvProd = prodBienenMaja.Where(
                                                                   _prod =>
                                                                   _prod.GetHauptVersicherung( )
                                                                        .IstBasisRente( ) ).FirstOrDefault( );

                                    if ( _hvProd != null )
                                    {
                                        _elProdHv =
                                            _hvProd.Elementarprodukt.OfType<BT_Elementarprodukt>( )
                                                   .Where(
                                                          _lep =>
                                                          _lep.IstHauptversicherung == true )
                                                   .FirstOrDefault( );

                                        // Death-protection candidates are the products whose main
                                        // insurance is of type BT_TodesfallAbsicherung. As with
                                        // Biene Maja, more than one candidate is an error.
                                        prodBienenMaja =
                                            TAA.GetLebenProdukte( )
                                               .Where(
                                                      _prod =>
                                                      _prod.GetHauptVersicherung( ) != null &&
                                                      _prod.GetHauptVersicherung( ) is
                                                      BT_TodesfallAbsicherung );

                                        if ( prodBienenMaja.Count( ) != 0 )
                                        {
                                            if ( prodBienenMaja.Count( ) > 1 )
                                            {
                                                throw new BT_Exception(
                                                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                                                                            BT_ST_Meldungsart.
                                                                                                                FehlerSchnittstelle,
                                                                                                            null,
                                                                                                            "Es ist mehr als ein Risikoprodukt bei BasisRente vorhanden" ),
                                                    null );
                                            }

                                            // The candidate is further filtered by
                                            // IstRisikoOderTodesfallversicherung, so a candidate
                                            // failing that check leaves _todProd null.
                                            _todProd = prodBienenMaja.Where(
                                                                            _prod =>
                                                                            _prod.GetHauptVersicherung( ).
                                                                                  IstRisikoOderTodesfallversicherung( ) ).
                                                                     FirstOrDefault( );

                                            if ( _todProd != null )
                                            {
                                                _elProdTod =
                                                    _todProd.Elementarprodukt.OfType<BT_Elementarprodukt>( )
                                                            .Where(
                                                                   _lep =>
                                                                   _lep.IstHauptversicherung == true )
                                                            .FirstOrDefault( );
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No base pension product was among the products, so fall
                                        // back to the product whose ID equals the ProduktID of the
                                        // first document request.
                                        string _prodIdDokumentanforderung = Daten.Dokumentanforderung[ 0 ].ProduktID;

                                        _hvProd = TAA.GetLebenProdukte( )
                                                     .Where(
                                                            _prod =>
                                                            _prod.GetHauptVersicherung( ) != null &&
                                                            _prod.ID == _prodIdDokumentanforderung )
                                                     .FirstOrDefault( );

                                        if ( _hvProd != null )
                                        {
                                            _elProdHv = _hvProd.GetHauptVersicherung( );
                                        }
                                    }
                                }
                                else
                                {
                                    string _prodIdDokumentanforderung = Daten.Dokumentanforderung[ 0 ].ProduktID;

                                    _hvProd = TAA.GetLebenProdukte( )
                                                 .Where(
                                                        _prod =>
                                                        _prod.GetHauptVersicherung( ) != null &&
                                                        _prod.ID == _prodIdDokumentanforderung )
                                                 .FirstOrDefault( );

                                    if ( _hvProd != null )
                                    {
                                        _elProdHv = _hvProd.GetHauptVersicherung( );
                                    }
                                }

                                #endregion BasisRente
                            }
                            else
                            {
                                #region Rente

                                // For any other first document ID, the product is the one whose ID
                                // matches the requested ProduktID. Unlike the paths above,
                                // _elProdHv comes from GetHauptVersicherung().
                                string _prodIdDokumentanforderung = Daten.Dokumentanforderung[ 0 ].ProduktID;

                                _hvProd = TAA.GetLebenProdukte( )
                                             .Where(
                                                    _prod =>
                                                    _prod.GetHauptVersicherung( ) != null &&
                                                    _prod.ID == _prodIdDokumentanforderung ).FirstOrDefault( );

                                if ( _hvProd != null )
                                {
                                    _elProdHv = _hvProd.GetHauptVersicherung( );
                                }

                                #endregion Rente
                            }
                        }
                        else
                        {
                            #region FLV für Vertragsunterlagen

                            string _prodIdDokumentanforderung = Daten.Dokumentanforderung[ 0 ].ProduktID;

                            _hvProd = TAA.GetLebenProdukte( )
                                         .Where(
                                                _prod =>
                                                _prod.GetHauptVersicherung( ) != null &&
                                                _prod.ID == _prodIdDokumentanforderung ).FirstOrDefault( );

                            if ( _hvProd != null )
                            {
                                _elProdHv = _hvProd.GetHauptVersicherung( );
                            }

                            #endregion FLV für Vertragsunterlagen
                        }

                        #endregion aktuell nur 119 Basis-Rente
                    }


                    // If several stock action entries exist, only the last one counts.
                    var dmBestand =
                        Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>( ).LastOrDefault( );

                    if ( dmBestand != null )
                    {
                        // Example: FachlicheNummer "204" sets only _aktion204 to true. A number
                        // not listed here, such as "105", leaves all flags false.
                        _aktion103 = dmBestand.FachlicheNummer == "103";
                        _aktion104 = dmBestand.FachlicheNummer == "104";
                        _aktion107 = dmBestand.FachlicheNummer == "107";
                        _aktion201 = dmBestand.FachlicheNummer == "201";
                        _aktion202 = dmBestand.FachlicheNummer == "202";
                        _aktion204 = dmBestand.FachlicheNummer == "204";
                        _aktion206 = dmBestand.FachlicheNummer == "206";
                        _aktion208 = dmBestand.FachlicheNummer == "208";
                        _aktion301 = dmBestand.FachlicheNummer == "301";
                        _aktion302 = dmBestand.FachlicheNummer == "302";
                        _aktion110 = dmBestand.FachlicheNummer == "110";
                        _aktion210 = dmBestand.FachlicheNummer == "210";
                    }

                    if ( _hvProd != null )
                    {
                        // Surpluses are reset unless the stock action is a cancellation (Storno).
                        // A missing action or a missing Aktionsart counts as not Storno. With
                        // Storno, _mStandUeberschuss is never assigned and stays null.
                        if ( dmBestand == null ||
                             ( dmBestand != null &&
                               ( !dmBestand.Aktionsart.HasValue ||
                                 dmBestand.Aktionsart != BT_ST_BestandsaktionAktionsArt.Storno ) ) )
                        {
                            // No reset happens without a main elementary product, or when its
                            // Bezeichnung is the literal text "NULL".
                            if ( _elProdHv != null && _elProdHv.Bezeichnung != "NULL" )
                            {
                                ResetUeberschuesse( _hvProd );
                                ResetUeberschuesseZuzahlung( _hvProd );
                                _mStandUeberschuss = Ueberschuesse.Beginn;
                            }
                        }

                        // The insured and co-insured persons are resolved against PartnerListe
                        // from the chosen product's main insurance.
                        insuredPerson = _hvProd.GetVersichertePersonHV( PartnerListe );
                        mitversicherterPerson = _hvProd.GetMitVersichertePersonHV( PartnerListe );

                        BT_Basis.SetAktuelleBenutzerRechteAusBiPRO( TAA, AktuellerBenutzer );
                        if ( !_hvProd.IstBav( ) )
                        {
                            variantenListeBelegen( );
                        }
                    }
                    else
                    {
                        string _prodIdDokumentanforderung = Daten.Dokumentanforderung[ 0 ].ProduktID;

                        // No product matched. The first document ID then decides whether an
                        // online-closing page or a preliminary enquiry (Vorabanfrage) is prepared.
                        // Any other ID leaves the template name unset.
                        if ( Daten.Dokumentanforderung[ 0 ].DokumentID[ 0 ].Equals(
                                                                                   BT_Enumerationen.SeitenID.OnlineAbschlussCL
                                                                                   .ToString( ) ) )
                        {
                            m_elmevexDateiName = "BT_Leben_VVG.elmevex";

                            // The table of contents for the VVG accident section is filled only
                            // when the requested product exists and belongs to an accident-linked
                            // or accident supplementary tariff line (Sparte).
                            var produkt =
                                TAA.GetProdukt( Daten.Dokumentanforderung[ 0 ].ProduktID );

                            if ( produkt != null &&
                                 ( produkt.Sparte == BT_ST_Sparte.UnfallVerbundenerTarif ||
                                   produkt.Sparte == BT_ST_Sparte.UnfallZusatzTarif ) )
                            {
                                inhaltsVerzeichnisVVG_KVUnfall_Belegen( );
                            }
                        }
                        else if ( Daten.Dokumentanforderung[ 0 ].DokumentID[ 0 ].Equals(
                                                                                        BT_Enumerationen.SeitenID.Vorabanfrage.
                                                                                                 ToString( ) ) )
                        {
                            m_elmevexDateiName = "Vorabanfrage.elmevex";
                            // The template name is set before Vorabanfrage() runs.
                            Vorabanfrage( );
                        }
                    }
                }
            }

            #endregion Code
        }

        /// <summary>
        /// Belegt den Inhaltsverzeichnis für Verlaufswerte.elmevex und generiert einen Verlaufswert.
        /// </summary>
        public void VariantenListeInhaltsverzeichnisVerlaufswerte( )
        {
            // A new list replaces any variants filled in the constructor, so only the
            // development-values content added next remains.
            m_variantenListe = new List<BT_DruckInfo>( );
            m_elmevexDateiName = "BT_Leben_B.elmevex";

            angebotSeiteVerlaufswerteInhalt( );
        }

        /// <summary>
        /// Methode belegt den Inhaltsverzeichnis für Erlöterungen.elmevex.
        /// </summary>
        public void VariantenListeInhaltsverzeichnisErlaeuterungenUndHinweiseBelegen( )
        {
            // A new list drops earlier variants, so the list then holds only the explanations and
            // notes content.
            m_variantenListe = new List<BT_DruckInfo>( );
            m_elmevexDateiName = "BT_Leben_C.elmevex";

            angebotSeiteErlauterungenInhalt( );
        }

    }
}
