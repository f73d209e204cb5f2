/*
 * Builds print variant blocks (BT_DruckInfo) for a life insurance document and appends them to the
 * shared m_variantenListe, in the order the blocks are added. AnhaengenBaustein_AZvs1 adds one
 * block when a supplementary insurance uses accumulation or investment as its surplus use.
 * AnhaengenBaustein_AZvs2 picks one of four 2.x variants and may then add a second block that
 * combines a sickness tariff or accident add-on premium with the product premium.
 * LiefereBausteinZuVariable_BT000_Z16 adds a waiting-period block and can also record a hidden
 * table-of-contents entry. Values from TAA, the product and its Beitrag lists become
 * BT_DruckVarWert name/value pairs on each block.
 */
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {




        /// <summary>
        /// Adds A.ZVS1.1 (report number 6000, one-line gap) and returns true when at least one
        /// supplementary insurance has Ansammlung_00 or Investmentanlage_12 as surplus use before
        /// benefit. Otherwise it adds nothing and returns false.
        /// </summary>
        public bool AnhaengenBaustein_AZvs1(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            bool _retVal = false;
            bool _wPoolzuweisungAnsammlung = false
                , _wPoolzuweisungInvest = false;



            // The flags are only ever set, never reset, so one matching element is enough. For
            // example, elements with Ansammlung_00 and Beitragsverrechnung_08 leave
            // _wPoolzuweisungAnsammlung true.
            foreach( DM.Bipro.Leben.BT_Elementarprodukt _elem in _prod.GetZusatzVersicherungen() ) 
            {
                if( _elem.UeberschussverwendungVorLeistung == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Ansammlung_00 )
                {
                    _wPoolzuweisungAnsammlung = true;
                }
                if( _elem.UeberschussverwendungVorLeistung == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Investmentanlage_12 )
                {
                    _wPoolzuweisungInvest = true;
                }
            }

            // Both surplus kinds lead to the same single block; the method does not tell them
            // apart.
            if( _prod.GetZusatzVersicherungen().Count > 0 && ( _wPoolzuweisungAnsammlung || _wPoolzuweisungInvest ) )
            {
                // neuer Variantenblock eintragen
                DM.Druck.BT_DruckInfo _variante = new DM.Druck.BT_DruckInfo( "A.ZVS1.1" ) {
                    VariantenNrInReport = 6000,
                    Abstand = DM.Druck.BT_BausteinAbstand.EineZeile };

                m_variantenListe.Add( _variante );
                return true;
            }


            // Reached only when no block was added, so the result is false.
            return _retVal;
        }

        /// <summary>
        /// Does nothing when the product has no supplementary insurances. Otherwise it adds one 2.x
        /// block. It adds a second A.ZVS2b.1 block when the main insurance is not a
        /// BT_ArbeitskraftAbsicherung and a TG6 tariff or accident add-on was found.
        /// </summary>
        public void AnhaengenBaustein_AZvs2(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            if( _prod.GetZusatzVersicherungen().Count > 0 )
            {
                // Berechnungsgrundlagen
                DM.Bipro.Leben.BT_Elementarprodukt _mainProd = _prod.GetHauptVersicherung();
                DM.Bipro.Kranken.BT_Tarif _tg6 = null;
                DM.Bipro.Tarifierung.BT_Elementarprodukt _unfall = null;
                bool _wPoolzuweisung = false;


                // Tarifdaten Krankenzusatz
                if( TAA.GetKrankenProdukt() != null )
                {
                    // Takes the first BT_Tarif with TarifID "TG6" from the sickness product. It
                    // stays null when there is none.
                    _tg6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<DM.Bipro.Kranken.BT_Tarif>().Where( p => p.TarifID == "TG6" ).FirstOrDefault();
                }

                // Tarifdaten Unfallzusatz
                if( TAA.GetUnfallZusatzProdukt() != null )
                {
                    // nur für Ganzheitsplan ein Sonderfall. Wenn Hauptversicherung, dann den Unfallzusatz anzeigen.
                    if( _mainProd.IstSgu() && !_mainProd.IstBieneMaja() )
                    {
                        // The accident add-on is used only when the main insurance is Sgu and not
                        // BieneMaja. FirstOrDefault leaves _unfall null if the add-on has no
                        // elementary products.
                        _unfall = TAA.GetUnfallZusatzProdukt().Elementarprodukt
                                .FirstOrDefault();
                    }
                }

                // _wPoolzuweisung becomes true if any supplementary insurance offsets surplus
                // against premium (Beitragsverrechnung_08).
                foreach( DM.Bipro.Leben.BT_Elementarprodukt _elem in _prod.GetZusatzVersicherungen() )
                {
                    if( _elem.UeberschussverwendungVorLeistung == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 )
                    {
                        _wPoolzuweisung = true;
                    }
                }


                // Auswahl des Texts /Einschübe...wird im jeweiligen If hinzugefuegt
                DM.Druck.BT_DruckInfo _variante;

                // Ad 2)
                if( _mainProd.UeberschussverwendungVorLeistung == DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || _wPoolzuweisung )
                {
                    // Premium offsetting on the main insurance or on any supplementary insurance
                    // chooses between 2.5 (6004) and 2.1 (6001). 2.5 is used only for a
                    // work-capacity main insurance that has a TG6 tariff or an accident add-on.
                    if( _mainProd is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung
                        && ( _tg6 != null
                            || _unfall != null ) )
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS.2.5" ) {
                            VariantenNrInReport = 6004,
                            Abstand = DM.Druck.BT_BausteinAbstand.ZweiZeilen };
                    }
                    else
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS.2.1" ) {
                            VariantenNrInReport = 6001,
                            Abstand = DM.Druck.BT_BausteinAbstand.ZweiZeilen };
                    }
                }
                else
                {
                    // Without premium offsetting the same test chooses between 2.4 (6003) and 2.3
                    // (6002).
                    if( _mainProd is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung
                        && ( _tg6 != null
                            || _unfall != null ) )
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS.2.4" ) {
                            VariantenNrInReport = 6003,
                            Abstand = DM.Druck.BT_BausteinAbstand.ZweiZeilen };
                    }
                    else
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS.2.3" ) {
                            VariantenNrInReport = 6002,
                            Abstand = DM.Druck.BT_BausteinAbstand.ZweiZeilen };
                    }
                }

                // Variablenbelegung
                List<DM.Druck.BT_DruckVarWert> _variablen = new List<DM.Druck.BT_DruckVarWert> {
                    _prod.GewuenschteZahlungsweise != null
                        ? new DM.Druck.BT_DruckVarWert( "BT000_Z8", BL.Basis.BT_EnumToString.Zahlweise( _prod.GewuenschteZahlungsweise ) )
                        : new DM.Druck.BT_DruckVarWert( "BT000_Z8", "<nicht vorhanden>" )
                };
                // Both amounts come from helpers called with 0; the net premium uses the Antrag
                // scenario. " EUR" is appended to the text each helper returns.
                _variablen.Add( new DM.Druck.BT_DruckVarWert( "ZVS2_Z1", BeitragBruttoGemaessZahlweise( _prod, 0 ) + " EUR" ) );
                _variablen.Add( new DM.Druck.BT_DruckVarWert( "ZVS2_Z2", BeitragNettoGemaessZahlweise( _prod, DM.Bipro.Datentypen.BT_ST_Szenario.Antrag, 0 ) + " EUR" ) );
                // This list stays attached to _variante. For a work-capacity main insurance the
                // later Adds in the TG6 and accident branches land in this same list, so the
                // single 2.x block also carries the KV, Gesamt and Z5 values.
                _variante.VariablenListe = _variablen;


                // ZVS.2b
                if( _tg6 != null )      // und nicht AZVS2 wg. Zuordnung zum Fall if( _mainProd as Bipro.Datentypen.BT_ArbeitskraftAbsicherung == null )
                {
                    // For any other main insurance, the 2.x block is stored first. Then _variante
                    // and _variablen are replaced by a new A.ZVS2b.1 block (6010, five-line gap)
                    // whose list starts with only BT000_Z8, so the later values go to the second
                    // block.
                    if( !( _mainProd is SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung ) )
                    {
                        m_variantenListe.Add( _variante );

                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS2b.1" ) {
                            VariantenNrInReport = 6010,
                            Abstand = DM.Druck.BT_BausteinAbstand.FuenfZeilen };

                        _variablen = new List<DM.Druck.BT_DruckVarWert> {
                            _prod.GewuenschteZahlungsweise != null
                                ? new DM.Druck.BT_DruckVarWert( "BT000_Z8", BL.Basis.BT_EnumToString.Zahlweise( _prod.GewuenschteZahlungsweise ) )
                                : new DM.Druck.BT_DruckVarWert( "BT000_Z8", "<nicht vorhanden>" )
                        };

                        _variante.VariablenListe = _variablen;
                    }

                    decimal? _wGesamtbeitrag = null;


                    // Uses the TG6 tariff's desired payment mode. The product's payment mode is
                    // still in BT000_Z8.
                    _variablen.Add( new DM.Druck.BT_DruckVarWert( "BT000_Z8KV", BL.Basis.BT_EnumToString.Zahlweise( _tg6.GewuenschteZahlungsweise ) ) );

                    // Looks for the tariff's total premium (GesamtbeitragGemaessInkl_01) in the
                    // tariff's own desired payment mode. If there is no such entry or it has no
                    // amount, KV prints "<nicht gefunden>".
                    DM.Bipro.Tarifierung.BT_Beitrag _b = _tg6.Beitrag.Where( p => p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                                                      && p.Zahlungsweise == _tg6.GewuenschteZahlungsweise ).FirstOrDefault();
                    if( _b != null
                        && _b.Betrag != null )
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "KV", _b.Betrag.Value.ToString( "N2" ) + " EUR" ) );
                    }
                    else
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "KV", "<nicht gefunden>" ) );
                    }


                    // Summenbildungen für das niedrigste Level
                    DM.Bipro.Tarifierung.BT_Beitrag _b1 = _prod.Beitrag.Where( _beitr => _beitr.Zahlungsweise == _prod.GetZahlweise()
                                                                       && _beitr.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 ).FirstOrDefault();
                    // The product premium prefers the net amount due (Nettobeitrag_ZuZahlender_02)
                    // in the product's payment mode. If that is missing, it falls back to the
                    // total premium in the same mode.
                    if( _b1 == null )
                    {
                        _b1 = _prod.Beitrag.Where( _beitr => _beitr.Zahlungsweise == _prod.GetZahlweise()
                                                         && _beitr.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 ).FirstOrDefault();
                    }

                    if( _b1 != null
                        && _b != null )
                    {
                        // Nullable addition gives null if either Betrag is null. For example,
                        // 45.10 + 12.40 gives 57.50, which prints as "57.50 EUR" with N2
                        // (separators follow the current culture).
                        _wGesamtbeitrag = _b1.Betrag + _b.Betrag;
                    }

                    if( _wGesamtbeitrag != null )
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "Gesamt", _wGesamtbeitrag.Value.ToString( "N2" ) + " EUR" ) );
                    }
                    else
                    {
                        // Reached when either premium entry is missing or either amount is null.
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "Gesamt", "<Fehler Beitrag>" ) );
                    }

                    // The Z5 label is the only text that marks this as the sickness daily
                    // allowance case.
                    _variablen.Add( new DM.Druck.BT_DruckVarWert( "BT000_ZVS.Z5", "Krankentagegeld" ) );
                    m_variantenListe.Add( _variante );

                }

                // ZVS.2b
                else if( _unfall != null )      // und nicht AZVS2 wg. Zuordnung zum Fall if( _mainProd as Bipro.Datentypen.BT_ArbeitskraftAbsicherung == null )
                {
                    if( !( _mainProd is SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung ) )
                    {
                        m_variantenListe.Add( _variante );

                        // Uses the same block name as the TG6 case but a different report number,
                        // 6020.
                        _variante = new DM.Druck.BT_DruckInfo( "A.ZVS2b.1" ) {
                            VariantenNrInReport = 6020,
                            Abstand = DM.Druck.BT_BausteinAbstand.FuenfZeilen };

                        _variablen = new List<DM.Druck.BT_DruckVarWert> {
                            _prod.GewuenschteZahlungsweise != null
                                ? new DM.Druck.BT_DruckVarWert( "BT000_Z8", BL.Basis.BT_EnumToString.Zahlweise( _prod.GewuenschteZahlungsweise ) )
                                : new DM.Druck.BT_DruckVarWert( "BT000_Z8", "<nicht vorhanden>" )
                        };

                        _variante.VariablenListe = _variablen;
                    }

                    // Uses the accident product's GetZahlweise(), where the TG6 branch reads
                    // GewuenschteZahlungsweise directly.
                    _variablen.Add( new DM.Druck.BT_DruckVarWert( "BT000_Z8KV", BL.Basis.BT_EnumToString.Zahlweise( _unfall.GetZahlweise() ) ) );

                    decimal? _wGesamtbeitrag = null;

                    // wg Betrag des Buendels kann der Beitrag für Unfall nicht herangezogen werden. Daher nach Basis suchen
                    DM.Bipro.Tarifierung.BT_Beitrag _b = _unfall.Beitrag.Where( p => p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                                                      && p.Zahlungsweise == _unfall.GetZahlweise() ).FirstOrDefault();
                    // "<nicht gefunden>" covers both a missing entry and an entry with no amount.
                    if( _b != null
                        && _b.Betrag != null )
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "KV", _b.Betrag.Value.ToString( "N2" ) + " EUR" ) );
                    }
                    else
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "KV", "<nicht gefunden>" ) );
                    }


                    // Summenbildungen für das niedrigste Level
                    DM.Bipro.Tarifierung.BT_Beitrag _b1 = _prod.Beitrag.Where( _beitr => _beitr.Zahlungsweise == _prod.GetZahlweise()
                                                                       && _beitr.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 ).FirstOrDefault();
                    // Same product premium lookup and fallback as in the TG6 branch.
                    if( _b1 == null )
                    {
                        _b1 = _prod.Beitrag.Where( _beitr => _beitr.Zahlungsweise == _prod.GetZahlweise()
                                                         && _beitr.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 ).FirstOrDefault();
                    }

                    if( _b1 != null
                        && _b != null )
                    {
                        // Example: product 30.00 plus accident 8.25 gives 38.25. A null on either
                        // side leads to "<Fehler Beitrag>".
                        _wGesamtbeitrag = _b1.Betrag + _b.Betrag;
                    }

                    if( _wGesamtbeitrag != null )
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "Gesamt", _wGesamtbeitrag.Value.ToString( "N2" ) + " EUR" ) );
                    }
                    else
                    {
                        _variablen.Add( new DM.Druck.BT_DruckVarWert( "Gesamt", "<Fehler Beitrag>" ) );
                    }


                    // The Z5 label marks the accident/basic capability case.
                    _variablen.Add( new DM.Druck.BT_DruckVarWert( "BT000_ZVS.Z5", "Grundfähigkeit-UnfallSchutz" ) );
                    m_variantenListe.Add( _variante );

                }

                else
                {
                    // With neither tariff, only the 2.x block is added, carrying BT000_Z8, ZVS2_Z1
                    // and ZVS2_Z2.
                    m_variantenListe.Add( _variante );
                }

            }
        }

        /// <summary>
        /// Adds at most one B000Z16.1 waiting-period block. It checks, in this order, a care main
        /// insurance, a work-capacity main insurance, and then the disability-type add-ons for
        /// _person. _elmevex 'A' selects report number 5200 in the first two branches. A non-null
        /// _schriftgroesse sets the font size. A non-null _mInhaltsverzeichnis receives a hidden
        /// entry; the list reference itself is never reassigned.
        /// </summary>
        private void LiefereBausteinZuVariable_BT000_Z16(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, 
            ref List<DM.Druck.BT_Inhaltsverzeichnis> _mInhaltsverzeichnis, char _elmevex = 'B', int? _schriftgroesse = null)
        {
            // Berechnungen
            bool _wBUR = false;

            // The pupil disability check is passed PersonenListe rather than _person. The flag
            // matters only when the main insurance is neither care nor work-capacity.
            if( _prod.HatBuz( _person ) 
                || _prod.HatBuzC( _person )
                || _prod.HatSchuelerBU( PersonenListe )
                || _prod.HatEuz( _person )
                || _prod.HatBaz( _person ) )
            {
                _wBUR = true;
            }

            DM.Druck.BT_DruckInfo _variante = null;
            List<DM.Druck.BT_DruckVarWert> _wVariablen;
            DM.Druck.BT_Inhaltsverzeichnis _wInhaltsverzeichnis;


            // P-Produkt, Pflege-Karenz
            if( _prod.GetHauptVersicherung().IstPflegeTarif() )
            {
                DM.Bipro.Leben.BT_PflegeAbsicherung _mPflege = _prod.GetHauptVersicherung() as DM.Bipro.Leben.BT_PflegeAbsicherung;
                // Requires a waiting period longer than 0 months. A null or zero duration adds
                // nothing.
                if( _mPflege != null
                    && _mPflege.Karrenzzeit != null
                    && ( _mPflege.Karrenzzeit.GetDauerInMonaten() ?? 0 ) > 0 )
                {
                    // Report number 5200 for _elmevex 'A'; every other character uses 1505.
                    if ( _elmevex == 'A' )
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "B000Z16.1" ) {
                            VariantenNrInReport = 5200,
                            Abstand = DM.Druck.BT_BausteinAbstand.EineZeile };
                    }
                    else
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "B000Z16.1" ) {
                            VariantenNrInReport = 1505,
                            Abstand = DM.Druck.BT_BausteinAbstand.EineZeile };
                    }

                    // A duration of 3 prints as "3 Monaten". The null text cannot appear here
                    // because the condition above already required a positive value.
                    _wVariablen = new List<DM.Druck.BT_DruckVarWert>() {
                        new DM.Druck.BT_DruckVarWert("Karenzzeit", _mPflege.Karrenzzeit.GetDauerInMonaten()==null?"<keine Karenzzeit>"
                                                                            :_mPflege.Karrenzzeit.GetDauerInMonaten().ToString() + " Monaten")
                    };

                    _variante.VariablenListe = _wVariablen;
                    // The font settings are set only when a size is passed. The block is then
                    // marked SchriftsetzenFuerIStream.
                    if(_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse??8;
                        _variante.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.SchriftsetzenFuerIStream;
                    }

                    if( _mPflege.Karrenzzeit.GetDauerInMonaten() != null)
                    {
                        if(_mInhaltsverzeichnis != null)
                        {
                            // The chained assignment stores one new entry (EintragAnzeigen false)
                            // both on the block and in the caller's list, so both refer to the
                            // same object.
                            _mInhaltsverzeichnis.Add( _variante.Inhaltsverzeichnis = _wInhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis() { EintragAnzeigen = false } );
                        }
                        m_variantenListe.Add( _variante );
                    }
                }
            }
            else if( _prod.GetHauptVersicherung() is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung )
            {
                // AK-Karenz
                DM.Bipro.Leben.BT_ArbeitskraftAbsicherung _mArbeitskraft = _prod.GetHauptVersicherung() as DM.Bipro.Leben.BT_ArbeitskraftAbsicherung;
                // Either a positive year count or a positive month count qualifies. For example, 0
                // years and 6 months passes, but 0 and null does not.
                if( _mArbeitskraft != null
                    && _mArbeitskraft.Karenzzeit != null
                    && ( ( _mArbeitskraft.Karenzzeit.LaufzeitJahre ?? 0 ) > 0
                            || ( _mArbeitskraft.Karenzzeit.LaufzeitMonate ?? 0 ) > 0 ) )
                {
                    // 'A' gives 5200. Any other character gives 1504, where the care branch uses
                    // 1505.
                    if( _elmevex == 'A' )
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "B000Z16.1" ) {
                            VariantenNrInReport = 5200,
                            Abstand = DM.Druck.BT_BausteinAbstand.EineZeile
                        };
                    }
                    else
                    {
                        _variante = new DM.Druck.BT_DruckInfo( "B000Z16.1" ) {
                            VariantenNrInReport = 1504,
                            Abstand = DM.Druck.BT_BausteinAbstand.EineZeile
                        };
                    }
                    
                    // The value is added to the list of the newly built block rather than assigned
                    // as a new list. An "n" is appended to the helper's text, which the disability
                    // branch below does not do.
                    _variante.VariablenListe.Add( new DM.Druck.BT_DruckVarWert( "Karenzzeit", LiefereTextVariableBT000_BU_Z3( _mArbeitskraft ) + "n" ) );
                    if(_schriftgroesse != null)
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        _variante.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.SchriftsetzenFuerIStream;
                    }

                    if(_mInhaltsverzeichnis != null)
                    {
                        // As in the care branch, the same entry is stored on the block and in the
                        // caller's list.
                        _mInhaltsverzeichnis.Add( _variante.Inhaltsverzeichnis= _wInhaltsverzeichnis = new DM.Druck.BT_Inhaltsverzeichnis() { EintragAnzeigen = false } );
                    }

                    m_variantenListe.Add( _variante );
                }
            }
            // Berufsunfähigkeitsversicherung
            else if( _wBUR )
            {
                // Takes the first non-null of R, Ra, Rd, RR and accident pension UR, so this order
                // sets the priority when several exist. Each getter is called once to test and
                // once to assign.
                DM.Bipro.Leben.BT_ArbeitskraftAbsicherung _mArbeitskraft = null;
                if( _prod.GetBuzRenteR( _person ) != null)
                {
                    _mArbeitskraft = _prod.GetBuzRenteR( _person );
                }
                else if( _prod.GetBuzRenteRa( _person ) != null )
                {
                    _mArbeitskraft = _prod.GetBuzRenteRa( _person );
                }
                else if( _prod.GetBuzRenteRd( _person ) != null )
                {
                    _mArbeitskraft = _prod.GetBuzRenteRd( _person );
                }
                else if(_prod.GetBuzRenteRR( _person ) != null )
                {
                    _mArbeitskraft = _prod.GetBuzRenteRR( _person );
                }
                else if( _prod.GetUnfallrenteUR( _person ) != null )
                {
                    _mArbeitskraft = _prod.GetUnfallrenteUR( _person );
                }

                // Same positive-duration rule as the work-capacity branch.
                if( _mArbeitskraft != null
                    && _mArbeitskraft.Karenzzeit != null 
                    && ( ( _mArbeitskraft.Karenzzeit.LaufzeitJahre ?? 0 ) > 0
                            || ( _mArbeitskraft.Karenzzeit.LaufzeitMonate ?? 0 ) > 0 ) )
                {
                    // Always report number 5200 here, regardless of _elmevex.
                    _variante = new DM.Druck.BT_DruckInfo( "B000Z16.1" ) {
                        VariantenNrInReport = 5200,
                        Abstand = DM.Druck.BT_BausteinAbstand.EineZeile };

                    // The helper text is used without a suffix here.
                    _variante.VariablenListe.Add( new DM.Druck.BT_DruckVarWert( "Karenzzeit", LiefereTextVariableBT000_BU_Z3( _mArbeitskraft )) );
                    if( _schriftgroesse != null )
                    {
                        _variante.SchriftsetzenJa = true;
                        _variante.Schriftgroesse = _schriftgroesse ?? 8;
                        _variante.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.SchriftsetzenFuerIStream;
                    }

                    if( _mInhaltsverzeichnis != null )
                    {
                        // The new entry goes only into the caller's list.
                        // _variante.Inhaltsverzeichnis is not set in this branch, unlike the two
                        // branches above.
                        _mInhaltsverzeichnis.Add( new DM.Druck.BT_Inhaltsverzeichnis() { EintragAnzeigen = false } );
                    }


                    // This branch does not depend on _elmevex; it always uses report number 5200.
                    m_variantenListe.Add( _variante );
                }
            }
        }

    }
}
