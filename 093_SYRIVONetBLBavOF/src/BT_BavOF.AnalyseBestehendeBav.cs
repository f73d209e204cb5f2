/*
 * Connects the advisory surface to an application's data for sending and for analysing existing
 * company pension (bAV) contracts. GetMailFromAdresse overrides the sender address for two send
 * actions with the first intermediary's address. DateiHochladen stores an uploaded PDF and sends
 * the application, recording the outcome as flags in TechnischeDaten. The analysis part builds one
 * group of input fields per existing contract of the first insured person. Each field is bound to
 * its contract through GetWertAnalyseBestehendeBav and SetWertAnalyseBestehendeBav, which dispatch
 * on the field's Schluessel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using Resource = SYRIVO.Net.BL.BAV.Resource;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Antrag prüfen

        /// <summary>
        /// Starts from the base address and replaces it only for the pairs
        /// VorabanfragenSenden/"VorabanfrageSenden" and DokumenteSenden/"SendAbschluss"; for any
        /// other type or id the base result is returned unchanged.
        /// </summary>
        public override String GetMailFromAdresse( BT_Typ? _typ, String _id )
        {
            String mail = base.GetMailFromAdresse( _typ, _id );

            if ( ( _typ == BT_Typ.VorabanfragenSenden && _id == "VorabanfrageSenden" ) ||
                 ( _typ == BT_Typ.DokumenteSenden && _id == "SendAbschluss" ) )
            {
                // Only the first intermediary of the application is considered; with none, the
                // base address stays.
                var vermittler = Antrag.Vermittler.FirstOrDefault();
                if ( vermittler != null )
                {
                    var vm = GetPartner( vermittler.PartnerID );
                    // The final dispatch uses the VVG-specific address, the pre-enquiry uses the
                    // general one; an empty or null result keeps the base address.
                    String s = _typ == BT_Typ.DokumenteSenden && _id == "SendAbschluss" ? vm.EMail_VVGSenden() : vm.EMail();
                    if ( !String.IsNullOrEmpty( s ) )
                    {
                        mail = s;
                    }
                }
            }
            return mail;
        }
        #endregion


        private void Reset()
        {
            BlLeben = null;
            basisOF = null;
        }

        #region Antrag Senden

        /// <summary>
        /// Stores the decoded upload as the application PDF in the download folder, then sends the
        /// application and deletes the XML file derived from the same target name. Errors from
        /// sending are collected in Meldungen instead of being thrown, and the result is recorded
        /// as a flag.
        /// </summary>
        public override void DateiHochladen( String _base64, String _name, String _id )
        {
            // The target name comes from the application's first life product; the XML path swaps
            // ".pdf" for ".sss.xml", e.g. "X.pdf" becomes "X.sss.xml".
            String zielDateiname = DownloadFolder() + new BT_Leben( Antrag ).GeneriereZielPdfDateiname( Antrag.GetErstesLebenProdultVonTAA() );
            String pfad = zielDateiname.Replace( ".pdf", ".sss.xml" );

            // Runs outside the try block, so an invalid base64 string makes
            // Convert.FromBase64String throw a FormatException to the caller before anything is
            // sent.
            new BT_Druckausgabesteuerung(Daten).SpeichertHochgeladenePdfDatei( Convert.FromBase64String( _base64 ), _name, TAA, zielDateiname, false );

            var basis = new BT_Basis();
            try
            {
	            // Both flags are removed first so that the flag set below reflects only this send
	            // attempt.
	            TechnischeDaten.LoescheEintrag( "FehlerScanAntrag" );
	            TechnischeDaten.LoescheEintrag( "SchonAusgefuehrt" );
                basis.AntragSenden( pfad, false );

                // Reached only when AntragSenden returns normally; after an exception the XML file
                // is not deleted.
                System.IO.File.Delete( pfad );
            }
            catch (Exception ex)
            {
                // Any exception is turned into an error message carrying its text, so the outcome
                // check below sees it.
                Meldungen.Add(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Standard, "Technischer Fehler beim Antragsversand: " + ex.Message));
            }
           

            // Any entry in Meldungen marks the scan as failed; only an empty list sets
            // SchonAusgefuehrt.
            if (Meldungen.Count() > 0)
                TechnischeDaten.SetzeWertZuSchluessel("FehlerScanAntrag", "true");
            else
            {
                TechnischeDaten.SetzeWertZuSchluessel("SchonAusgefuehrt", "true");
                // The decoded bytes are mailed only in the online version and only after a send
                // without messages.
                if (BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
                {
                    SendMailNachScanantrag(Convert.FromBase64String(_base64));
                }
                    
                
            }
                
        }
        #endregion

        #region Leben Schnittstellensteuerung
        #region Analyse

        /// <summary>
        /// Adds one numbered group per existing bAV contract of the first insured person, then a
        /// checkbox for adding another contract. When there is no partner data or no contract, one
        /// group bound to a null contract is added, so the section always shows at least one group.
        /// </summary>
        private void AddAnalyseBestehendeBavErfassungsfelder( BT_ErfassungsfeldInfo _expanderBestehendeBav )
        {
            BT_Person vp = VP1( BavElementarProdukt() );
            var ap = vp?.GetAnalysePartnerDaten();

            // Serves as the key suffix and ends one above the number of groups; e.g. two contracts
            // produce AnalyseBestehendEintrag1 and 2 and leave count at 3.
            int count = 1;
            if ( ap != null )
            {
                foreach ( var bav in ap.AbfrageBestehendeBavVertraege() )
                {
                    AddAnalyseBestehendeBavErfassungsfelder( _expanderBestehendeBav, bav, count );
                    count++;
                }
            }

            // Noch ein Eintrag
            if ( count == 1 )
            {
                AddAnalyseBestehendeBavErfassungsfelder( _expanderBestehendeBav, null, count );
            }

            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Typ = BT_Typ.CheckBoxLabel,
                AnzeigeText = "Vertrag hinzufügen",
                Schluessel = "AnalyseWeitereBestehendeBav",
                UpdateNoetig = true,
            };
            efi.AddTo(_expanderBestehendeBav);
        }

        /// <summary>
        /// Builds the field group for one contract under the given parent and does nothing when the
        /// parent is null. Every field gets the contract as bound object plus the shared getter and
        /// setter.
        /// </summary>
        private void AddAnalyseBestehendeBavErfassungsfelder( BT_ErfassungsfeldInfo _elternInfo, BT_LebenVertrag _bav, int _idx )
        {
            if ( _elternInfo == null )
            {
                return;
            }

            // The index suffix keeps the group keys distinct; the title is built from the
            // contract's Durchführungsweg and financing.
            BT_ErfassungsfeldInfo efi = BT_ErfassungsfeldFabrik.InfoOberpunkt( string.Concat( "AnalyseBestehendEintrag", _idx ), GeneriereInfoOberpunktText( _bav ) );
            efi.Kennzeichen =  BT_Kennzeichen.ExpanderStandard;
            _elternInfo.Add( efi );

            var durchfuehrungsweg = new BT_ErfassungsfeldInfo<String>{
                Schluessel = "AnalyseBestehendDurchfuehrungsweg",
                AnzeigeText = "Durchführungsweg",
                AuswahlListe = BT_DurchfuehrungswegInfo.ListeBestehendeBav().ToList(),
                UpdateNoetig = true,
            };
            durchfuehrungsweg.AddTo( efi, _bav, GetWertAnalyseBestehendeBav, durchfuehrungsweg.StandardWert, SetWertAnalyseBestehendeBav );

            // Read after the Durchführungsweg field is registered; together with the financing
            // form it decides which further fields follow.
            BT_ST_Durchfuehrungsweg? dw = _bav.GetDurchfuehrungsweg();
            var finanzierung = new BT_ErfassungsfeldInfo<String>{
                Schluessel = "AnalyseBestehendFinanzierung",
                AnzeigeText = "Finanzierung",
                AuswahlListe = BT_FinanzierungInfo.Liste( _bav ),
                PflichtFeld = false,
                UpdateNoetig = true,
            };
            finanzierung.AddTo( efi, _bav, GetWertAnalyseBestehendeBav, finanzierung.StandardWert, SetWertAnalyseBestehendeBav );

            BT_ST_Finanzierungsform? ff = _bav.GetFinanzierungsform();
            // An employer-financed reinsurance gets no payment-frequency or contribution fields;
            // its Zahlweise is cleared and the combined contribution set to 0.
            if ( dw == BT_ST_Durchfuehrungsweg.Rueckdeckungsversicherung &&
                ff == BT_ST_Finanzierungsform.Arbeitgeberfinanziert )
            {
                _bav.SetZahlweise( null );
                _bav.SetAGUndANBeitrag( 0 );
            }
            else
            {
                // The payment-frequency field appears only when its list has entries, defaulting
                // to the first one.
                List<BT_AuswahlEintrag<String>> awl = BT_ZahlweiseAlteBavInfo.Liste( _bav );
                if ( awl.Any() )
                    new BT_ErfassungsfeldInfo<String>{
                        Schluessel = "AnalyseBestehendZahlweise",
                        AnzeigeText = "Zahlweise",
                        AuswahlListe = awl,
                    }.AddTo( efi, _bav, GetWertAnalyseBestehendeBav, ErsterEintrag( awl ), SetWertAnalyseBestehendeBav );


                var beitrag = new BT_ErfassungsfeldInfo<decimal?>{
                    Schluessel = "AnalyseBestehendBeitrag",
                    AnzeigeText = "Beitrag",
                    UpdateNoetig = true,
                    Einheit = "EUR",
                    Min = 0,
                };
                beitrag.AddTo( efi, _bav, GetWertAnalyseBestehendeBav, beitrag.StandardWert, SetWertAnalyseBestehendeBav );
                // The null-conditional call skips the reorganisation for the placeholder group
                // with no contract.
                _bav?.ReorgBeitrag();

                // Only mixed financing adds a separate employer-share field.
                if ( ff == BT_ST_Finanzierungsform.Mischfinanziert )
                {
                    // The range keeps both shares positive: a total of 200 allows 0.01 to 199.99;
                    // a null total makes the lifted subtraction yield null.
                    BT_ErfassungsfeldInfo<decimal?> ak = new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "AnalyseBestehendAGBeitrag",
                        AnzeigeText = "davon Arbeitgeberanteil",
                        UpdateNoetig = true,
                        Einheit = "EUR",
                        Max = _bav.GetAgAnVwlBeitrag() - 0.01M,
                        MaxFehlerText = Resource.FehlerAGBeitragMax,
                        Min = 0.01M,
                        MinFehlerText = Resource.FehlerAGBeitragMin,
                    };

                    BT_Person pp1 = VP1( BavElementarProdukt() );
                    // When both the social-insurance and tax monthly gross are of kind Zwingend,
                    // UpdateNoetig is switched off for the employer-share field.
                    if ( pp1.GetSVBruttoMtlVorgabeArt()  == BT_ST_NaeherungErfassung.Zwingend
                        && pp1.GetSteuerBruttoMtlVorgabeArt() == BT_ST_NaeherungErfassung.Zwingend )
                        ak.UpdateNoetig = false;
                    ak.AddTo( efi, _bav, GetWertAnalyseBestehendeBav, ak.StandardWert, SetWertAnalyseBestehendeBav );
                }
            }
        }

        /// <summary>
        /// Falls back to "Weitere vorhandene bAV" without contract or Durchführungsweg text and
        /// returns the plain text when no financing form is set. Entgeldumwandlung gives
        /// "&lt;text&gt; durch Entgeltumwandlung"; other forms prefix the enum name with "e", e.g.
        /// Mischfinanziert gives "Mischfinanzierte &lt;text&gt;".
        /// </summary>
        private String GeneriereInfoOberpunktText( BT_LebenVertrag _bav )
        {
            if ( _bav == null ||
                _bav.BavDurchfuehrungswegText() == null )
            {
                return "Weitere vorhandene bAV";
            }

            String durchfuehrung = _bav.BavDurchfuehrungswegText();
            BT_ST_Finanzierungsform? ff = _bav.GetFinanzierungsform();
            if ( !ff.HasValue )
            {
                return durchfuehrung;
            }

            if ( _bav.GetFinanzierungsform() == BT_ST_Finanzierungsform.Entgeldumwandlung )
                return String.Format( "{0} durch {1}", durchfuehrung, "Entgeltumwandlung" );

            return String.Format( "{0}e {1}", _bav.GetFinanzierungsform().ToString(), durchfuehrung );
        }

        /// <summary>
        /// Maps a field key to the value shown: selection fields return the Text of the matching
        /// info object or the financing enum name, contribution fields return decimals. Unknown
        /// keys and unresolved info objects yield null.
        /// </summary>
        private Object GetWertAnalyseBestehendeBav( BT_ErfassungsfeldInfo feld, Object bipro )
        {
            if ( bipro == null )
            {
                return null;
            }

            // The bound object is cast directly, so anything other than a BT_LebenVertrag throws
            // InvalidCastException.
            BT_LebenVertrag bav = (BT_LebenVertrag)bipro;

            switch ( feld.Schluessel )
            {
                case "AnalyseBestehendDurchfuehrungsweg":
                    {
                        BT_DurchfuehrungswegInfo i = BT_DurchfuehrungswegInfo.Create( bav );
                        if ( i != null )
                        {
                            return i.Text;
                        }
                        break;
                    }
                case "AnalyseBestehendFinanzierung":
                    {
                        BT_ST_Finanzierungsform? ff = bav.GetFinanzierungsform();
                        if ( ff.HasValue )
                            return ff.ToString();
                        break;
                    }
                case "AnalyseBestehendZahlweise":
                    {
                        BT_ZahlweiseAlteBavInfo i = BT_ZahlweiseAlteBavInfo.Create( bav );
                        if ( i != null )
                        {
                            return i.Text;
                        }
                        break;
                    }
                case "AnalyseBestehendBeitrag":
                    {
                        // The contribution field shows the combined total, the employer-share
                        // field only the employer part.
                        return bav.GetAgAnVwlBeitrag();
                    }
                case "AnalyseBestehendAGBeitrag":
                    {
                        return bav.GetAgBeitragEur();
                    }

            }

            return null;
        }
        /// <summary>
        /// Writes a field's value back to its contract, unless the field is null or
        /// IstSetterNichtAufrufen reports true. Selection fields are parsed by the matching
        /// FuelleBipro; they are skipped when the field is not string-typed.
        /// </summary>
        private static void SetWertAnalyseBestehendeBav( BT_ErfassungsfeldInfo _efi, Object bipro )
        {
            if ( _efi == null ||
                _efi.IstSetterNichtAufrufen() )
            {
                return;
            }

            BT_LebenVertrag bav = (BT_LebenVertrag)bipro;
            // The as-cast yields null for non-string fields such as the decimal contribution
            // fields, which use WertDezimal instead.
            var erfassungsfeldString = _efi as BT_ErfassungsfeldInfo<String>;
            switch ( _efi.Schluessel )
            {
                case "AnalyseBestehendDurchfuehrungsweg":
                {
                    if ( erfassungsfeldString == null )
                        break;
                            BT_DurchfuehrungswegInfo.FuelleBipro( erfassungsfeldString.Wert, bav );
                    break;
                }
                case "AnalyseBestehendFinanzierung":
                {
                    if ( erfassungsfeldString == null )
                        break;
                    BT_FinanzierungInfo.FuelleBipro(erfassungsfeldString.Wert, bav);
                    break;
                }
                case "AnalyseBestehendZahlweise":
                {
                            if ( erfassungsfeldString == null )
                                break;
                            BT_ZahlweiseAlteBavInfo.FuelleBipro( erfassungsfeldString.Wert, bav );
                    break;
                }
                    case "AnalyseBestehendBeitrag":
                        {
                        decimal? wert = _efi.WertDezimal();
                        BT_ST_Finanzierungsform? ff = bav.GetFinanzierungsform();
                        // An empty input leaves the contract unchanged.
                        if ( bav !=  null &&
                            wert.HasValue )
                        {
                            // Distribution by financing: mixed sets only the total;
                            // Entgeltumwandlung puts the whole amount on the employee and 0 on the
                            // employer, e.g. 150 gives 150 and 0; employer-financed sets the
                            // employer contribution and the total to the same value; no financing
                            // form sets only the employee contribution. All use the contract's
                            // current Zahlweise.
                            if( ff.Equals(BT_ST_Finanzierungsform.Mischfinanziert) )
                            {
                                bav.SetAGUndANBeitrag( wert );
                            }
                            else if( ff.Equals( BT_ST_Finanzierungsform.Entgeldumwandlung ) )
                            {
                                bav.SetBeitrag( wert, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, bav.GetZahlweise() );
                                bav.SetBeitrag( 0, BT_EnumBeitragErweitert.Arbeitgeberbeitrag, bav.GetZahlweise() );
                            }
                            else if( ff.Equals( BT_ST_Finanzierungsform.Arbeitgeberfinanziert ) )
                            {
                                bav.SetBeitrag( wert, BT_EnumBeitragErweitert.Arbeitgeberbeitrag, bav.GetZahlweise() );
                                bav.SetAGUndANBeitrag( wert );
                            }
                            else if( !ff.HasValue )
                            {
                                bav.SetBeitrag( wert, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, bav.GetZahlweise() );
                            }
                        }
                        break;
                    }
                    case "AnalyseBestehendAGBeitrag":
                    {
                        // The total is read before the employer share changes and set again
                        // afterwards, so with total 200 and input 50 the employer part becomes 50
                        // and the total stays 200; this happens only for mixed financing with both
                        // values present.
                        decimal? ges = bav.GetAgAnVwlBeitrag();
                        decimal? wert = _efi.WertDezimal();
                        BT_ST_Finanzierungsform? ff = bav.GetFinanzierungsform();
                        if ( bav != null &&
                            wert.HasValue && ges.HasValue )
                        {
                            if( ff.Equals( BT_ST_Finanzierungsform.Mischfinanziert ) )
                            {
                                bav.SetBeitrag( wert, BT_EnumBeitragErweitert.Arbeitgeberbeitrag, bav.GetZahlweise() );
                                bav.SetAGUndANBeitrag( ges );
                            }
                        }
                        break;
                    }
            }
        }

        #endregion
        #endregion

    }
}
