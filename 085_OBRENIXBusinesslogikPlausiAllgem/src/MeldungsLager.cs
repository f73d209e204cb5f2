/*
 * Classifies each plausibility message identifier as an error, warning or hint and pairs it with a
 * localized message text. A private static table, built once when the class is first used, holds
 * the severity for each identifier it lists. The text comes from the assembly's resource file,
 * looked up under the identifier's string form. MeldungsHelferVonId runs both lookups and returns
 * them together as a new MeldungsHelfer. Adding a new message therefore takes both an entry in the
 * table and a matching resource string under the same key.
 */
using SYRIVO.Net.Global.Meldung;
using System.Collections.Generic;
using System.Text;

namespace OBRENIX.Businesslogik.Plausi.Allgemein
{
    /// <summary>
    /// Static class, so there are no instances and no per-call state; its only state is the
    /// severity table, which is private and only read, by MeldungsHelferVonId. Callers therefore
    /// get severities and texts only through that method and cannot change the table at run time.
    /// </summary>
    static class MeldungsLager
    {   
        /// <summary>
        /// Maps each listed identifier to its severity: Fehler for errors, Warnung for warnings and
        /// Hinweis for hints. The collection initializer calls Add for each entry, so listing one
        /// identifier twice throws when the class is initialized, and every later use of the class
        /// then fails with a TypeInitializationException. Severity is taken from this table, not
        /// from the identifier's name. Most prefixes do match: names starting with Fehler map to
        /// Fehler, Warnung to Warnung and Hinweis to Hinweis. Unprefixed names such as
        /// AmtlichesKennzeichenNichtKorrektGeschrieben map to Fehler, while
        /// KfzSaisonkennzeichenFahrleistungGeaendert and ProduktWohneigentumDatenZuLoeschen map to
        /// Hinweis.
        /// </summary>
        private static readonly Dictionary<PlausiMeldungsID, BT_ST_Meldungsart> meldungsDictionary = 
            new Dictionary<PlausiMeldungsID, BT_ST_Meldungsart>
            {
                { PlausiMeldungsID.FehlerAblaufdatumFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerAblaufdatumUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerAmtlichesKennzeichenFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBeginndatum, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBeginndatumFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBeginndatumLiegtInDerVergangenheit, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBeginndatumLiegtZuWeitInDerZukunft, BT_ST_Meldungsart.Fehler },
                                        
                { PlausiMeldungsID.FehlerBeginndatumUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBegleitetesFahren, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerDeckungsartKTFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerDeckungsartKTWirdNichtUnterstützt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerDeckungsartKVFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerDeckungsartKVWirdNichtUnterstützt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerErstzulassungFehlt, BT_ST_Meldungsart.Fehler },
                
                { PlausiMeldungsID.FehlerEZLängerAls20JahreInDerVergangenheitLiegt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerEZLängerAls6MonateNachAktuellemBegdatum, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFahrerschutzBeiKH, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFahrzeugartFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFahrzeugartUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFINFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerFINUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerGAPBeiKV, BT_ST_Meldungsart.Fehler }, 

                { PlausiMeldungsID.FehlerGebdatReihenfolge, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerGewünschteVersicherungsbeginnFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerHerstellernameFehlt, BT_ST_Meldungsart.Fehler },  

                { PlausiMeldungsID.FehlerHerstellernameNichtGefunden, BT_ST_Meldungsart.Fehler }, 
                 
                { PlausiMeldungsID.FehlerHSNFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerHSNTSNUngültig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerHSNUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerHubraumKlasseFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKaskoplusBeiVollkasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKennzeichenUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKilometerklasseBeiSaisonfahrzeug, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKW200, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerMaximalerNeuwert, BT_ST_Meldungsart.Fehler },
                                         
                { PlausiMeldungsID.FehlerNeuwertFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerNutzerAlter, BT_ST_Meldungsart.Fehler },
                
                { PlausiMeldungsID.FehlerPLZFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerPLZoderOrtUngültig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerPLZUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerRabattschutzKHBeiKH, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerRabattschutzKVBeiKV, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerRegKlasseUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSaisonkennzeichenBeginnFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSaisonkennzeichenDauerMax, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSaisonkennzeichenDauerMin, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSaisonkennzeichenEndeFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSchutzbriefBeiKasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSchutzbriefBeiKH, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSelbstbeteiligungUndDeckungsartKT, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSelbstbeteiligungUndDeckungsartKV, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTarifgenerationFehlt, BT_ST_Meldungsart.Fehler },
                                        
                { PlausiMeldungsID.FehlerTarifjahrFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTeilkaskoFahrzeugalter, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTSNFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTypklasseTKGroßerAls30, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTypklasseVKGroßerAls31, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerUnfallHelferBeiKasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerUnfallHilfeBeiKasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerVollkaskoFahrzeugalter, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerVoraussichtlicherZulassungstagFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerZulassungAufHalterFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerZulassungAufHalterVorErstzulassung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.WarnungFahrerschutzBeiKomfort, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungFahrerschutzSFK, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungFahrerschutzSonstAbwHalter, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungKaskoplusBeiKomforttarif, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungKaskoplusNutzeralter, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungKaskoplusSFK, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungKaskoplusSonstAbwHalter, BT_ST_Meldungsart.Warnung },
                
                { PlausiMeldungsID.HinweisKeinWohneigentumsrabattAlterDesFahrers, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.HinweisKeinWohneigentumsrabattSFKKleiner1, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.HinweisKeinWohneigentumsrabattSonstAbwschHalter, BT_ST_Meldungsart.Hinweis },
                
                { PlausiMeldungsID.WarnungRabattschutzKHNutzeralter, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungRabattschutzKHSFK, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungRabattschutzKHSonstAbwHalter, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungRabattschutzKVOhneKH, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungRabattschutzKVSBMin300, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungRabattschutzKVSFK, BT_ST_Meldungsart.Warnung },
                
                { PlausiMeldungsID.WarnungUnfallHelferMitUnfallHilfe, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.WarnungUnfallHilfeMitSchutzbrief, BT_ST_Meldungsart.Warnung },

                { PlausiMeldungsID.FehlerZahlwegFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKeinNutzerkreisAngegeben, BT_ST_Meldungsart.Fehler },
                
                { PlausiMeldungsID.HinweisMehrnutzerSFKKleiner1, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.HinweisMehrnutzerAlterKleiner25, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.FehlerZahlweiseFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFahrzeugVerwendungFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKeinBeitragssatzGefunden, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerKeineHaftpflicht, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerHalterAbwVonVNNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerVNHatKeineAdresse, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerOrtsnameFehlt, BT_ST_Meldungsart.Fehler },   
                                    
                { PlausiMeldungsID.FehlerVollkaskoUndTeilkasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSFKZurEinstufungFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFSDatumUngueltig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerNutzerAlterMindestens17, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerNutzerAlterHochstens81, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerGeburtsdatumLiegtInDerZukunft, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerBeginndatumLiegtMehrAls21TageInDerZukunft, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerGeburtsdatumNichtVorhanden, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTarifdatumUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerPaketUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerLaufzeitJahreUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSelbstbeteiligungUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerLeistungsartBereichPrivatFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerLeistungsartInternetFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerLeistungsartVierPfoten, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerWeitereSparteFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSteuersatzUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerTarifjahrUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSonderZuAbschlagKategorieFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSonderZuAbschlagWerteinheitFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSonderZuAbschlagWertFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerVersichertenkreisFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerSparteFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerGlasrisikoUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerMobiliarverglasungFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerMobiliarUndGebaeudeverglasungFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerGlasrisikoFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerInvaliditätsleistungVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerTodesfallleistungVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerÜbergangsleistungVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerTagegeldVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKrankenhaustagegeldVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKosmetischeOperationenVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerAktivSchadenhilfeVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKinderInvaliditätsschutzBeiKrankheitVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerAlterFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerRenteVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerVersicherungssummeWertFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneWertFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneWertUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneWertFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneWertUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWerteinheitFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWerteinheitUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWertFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWertUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerRückstauSchutzGefahrFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeWertFehlt, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeWertUngueltig, BT_ST_Meldungsart.Fehler },
                { PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerFamilienschutzFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerMobiliarverglasungUndMobiliarUndGebaeudeverglasungFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FehlerVerwaltungsbezirkUngültig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.AmtlichesKennzeichenNichtKorrektGeschrieben, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.AmtlichesKennzeichenNichtUnbekannt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.DAOInternFakBeitragssatzNichtGefundenKV, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ErstzulassungIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FahrerSchutzZusatzVGesperrtEscpektvDeckungsartNichtKomfort, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FahrerschutzNichtMoeglichwegenSFKlasse, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FahrerschutzNichtZulaessig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FahrzeugOhneHpNichtModellierbar, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FinFormatIstFalsch, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.FinIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.HalterAlterKannNichtInDerZukunftLiegen, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.HalterDatumIstNichtflllt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.HerstellernameIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.HerstellernameIstUngueltig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.HubraumIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.INTERNER_FEHLER, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KFZ_RS_VK_1_NutzungDerPKWundAehnlicheExistiertNichtMehr, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusNichtZulaessigWegenAlterdesNutzers, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusNichtZulaessigWegenSHalterAbweichung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusRSNurWennVkSelbstbeteiligung300GroesserUeberschrittenerFreibetrag, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusRabattschutzNichtModellierbarKeinRabattschutzInHaftpflicht, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusSFKlasseZuHoch, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KaskoPlusZusatzVGesperrtEscpektvDeckungsartNichtKomfort, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzHalterNichtSpezifiziert, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzSaisonkennzeichenFahrleistungGeaendert, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.KfzSaisonkennzeichenFehltSaisonkennzeichenBis, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzSaisonkennzeichenFehltSaisonkennzeichenVon, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzSaisonkennzeichenMonateGleich, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzSaisonkennzeichenMonateHaben12MonateAbstand, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzTypenschluesselHsnNichtBelegt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzTypenschluesselTsnNichtBelegt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.KfzVnWohnsitznahmeNichtModellierbar, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NeuesKfzTypenschluesselNichtAuffindbar, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NeuwertIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NeuwertÜberschreitetMaximalenNeuwert, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NurEineKaskoversicherungZulaessig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NurWennSchutzbriefWirdUnfallhilfeAngeboten, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NurWennUnfallhilfeVertraegUnfallhelferZulaessig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NutzerIstUnter17Jahre, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NutzerIstÜber80Jahre, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.NutzerkreisIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEDEEWVertragDarfNichtKuerzerAls7JahreSein, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEDeckungsartTKNichtAZulaessig, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEErstZulassungAufVnOderHalterDatumKleinerAlsErstzulassungFahrzeug, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEErsteZulassungFehlerhaft, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEErstenZulassAufDenVnOderHalterNichtAngegeben, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASELeistungAeberschrittenKeineAnnahme, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASETKNichtVersicherbarDaFahrzeugTypklasse, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASETypklasseUeberschritten, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.OASEVersicherungsbeginnFehlerhaft, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktAnweisungenZuHalterwechselUndWohneigentumNichtZulaessigDatenNichtUebernommen, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.ProduktFehlerErstzulassungNichtAngegeben, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktFehlerErstzulassungZuFrueh, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktFehlerErstzulassungZuSpaet, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktFehlerFahrerGeburtsdatumÄlterJünger, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktInkonsistenzBegleitetesFahreningRating, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKHNichtZulässigOptionSchutzBrief, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKHNichtZulässigOptionUnfallHelferNichtVerfuegbar, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKHNichtZulässigOptionUnfallhilfe, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKTNichtZulässigOptionGAPDeckung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKTNichtZulässigOptionRabattSchutzKVKonflikt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktKindererlaubtnisNichtErteilt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktSfKKeinUebergangNachSF0WennKeiner25, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktSfKZuNiedrigGeneralzustimmung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktUnzulaessigeLeistungArt3, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProduktWohneigentumDatenZuLoeschen, BT_ST_Meldungsart.Hinweis },

                { PlausiMeldungsID.ProduktWohneigentumNichtZugelassenNiedrigeSFKlasse, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProzessUnvollständigFahrzeugverwendung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProzessUnvollständigKeinFahrerNutzerAngegeben, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.ProzessUnvollständigZahlweise, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.RabattSchutzKHNichtMoeglichSAHalter, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.RabattSchutzKHNichtMoeglichWegenSFKlasse, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.RabattschutzNichtMoeglichFahrer25Jahre, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.RegionalklassenNichtBestimmbarKH, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.RegionalklassenNichtBestimmbarKT, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileDeckungsartKasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileDeckungsartVollkasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiKaskodeckung, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiVollkasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileLeistungNichtAngegeben, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileUnbekannteDeckungsartKasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.SHUKRSeMobileUnbekannteDeckungsartVollkasko, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.TarifgenerationIstFalsch, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VersicherungsbeginnIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VersicherungsbeginnIstNichtHeute, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VersicherungsbeginnLiegtNichtInZulässigemBereich, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VersicherungsbeginnTarifgenerationIsteSpäterAlsDreiWochenInDerZukunft, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VerwaltungsbezirkIstFalsch, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VnAdresseOrtFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VnAdressePlzFalsch, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.VnAdressePlzFehlt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.WeitereFahrzeugartIstNichtGesetzt, BT_ST_Meldungsart.Fehler },

                { PlausiMeldungsID.WeitereFahrzeugartNichtPassendZuLeistungsklasseUndHubraumklasse, BT_ST_Meldungsart.Fehler },
            };

        /// <summary>
        /// Builds the message for one identifier from two independent sources: the text from the
        /// resource manager and the severity from the table above. Example: for
        /// PlausiMeldungsID.WarnungKaskoplusSFK the key is "WarnungKaskoplusSFK", the text is
        /// whatever the resources hold under that key, and the severity is Warnung. For
        /// KfzSaisonkennzeichenFahrleistungGeaendert the severity is Hinweis, even though the name
        /// has no hint prefix. The two lookups fail differently. A missing resource string still
        /// gives a result, with a null text. A missing table entry throws, so no result is returned
        /// at all.
        /// </summary>
        public static MeldungsHelfer MeldungsHelferVonId(PlausiMeldungsID id)
        {
            // The identifier's string form serves as the resource key. For an enum member this is
            // the member name, so renaming an identifier also requires renaming its resource
            // entry, or the text lookup stops finding it.
            string key = id.ToString();

            // ResourceManager.GetString resolves the key for the current UI culture and falls back
            // to the neutral resources when that culture has no entry. It returns null when no
            // resource with this key exists at all. The text can therefore be null even for an
            // identifier that does have a severity.
            string txt = OBRENIX.Businesslogik.Plausi.Resources.Resource.ResourceManager.GetString(key);
            // The dictionary indexer throws KeyNotFoundException when the identifier has no entry.
            // Any identifier passed here must therefore be listed in the table. Because this
            // lookup comes after the text lookup, the resource access has already been done when
            // the exception is raised.
            BT_ST_Meldungsart art = meldungsDictionary[id];

            // A new MeldungsHelfer is created on each call, set through an object initializer, so
            // callers can change the returned object without affecting other callers. FehlerText
            // holds the resource text, which may be null, and MeldungsArt holds the severity taken
            // from the table.
            return new MeldungsHelfer { FehlerText = txt, MeldungsArt = art };
        }
    }
}
