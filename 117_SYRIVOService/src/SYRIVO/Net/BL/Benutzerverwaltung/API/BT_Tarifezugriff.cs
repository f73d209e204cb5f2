/*
 * Holds a flat set of public static string keys, each set to text identical to its own field name,
 * so callers can refer to a key through a checked member instead of retyping the literal. The
 * class never reads, compares or groups these values; a key's effect is decided wherever it is
 * looked up. The fields are static and neither const nor readonly, so readers get the current
 * value at run time, and an assignment to one is seen by every later reader in the same
 * application domain. Obsolete members still build and keep their values; naming one only draws a
 * warning.
 */
namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// The area prefixes (L_, KV_, F_, V_, bAV_, Bav_, baV_) are part of each stored text, not
    /// separate data, so a key is matched only by its full text. Under an ordinal, case-sensitive
    /// comparison, the three casings of bav_ are different prefixes.
    /// </summary>
    public class BT_Tarifezugriff
    {
        /// <summary>
        /// Sets no state: every member is static, so reading a key never needs an instance, and an
        /// instance exposes nothing beyond what the type name already gives.
        /// </summary>
        public BT_Tarifezugriff()
        {
        }

        /// <summary>
        /// Each field's text repeats its name exactly, so nameof(KundenrechnerEinblenden) yields
        /// the same string as the field. A new key that follows this pattern can be referenced
        /// either way; one whose text drifts from its name loses that equivalence.
        /// </summary>
        public static string        KundenrechnerEinblenden                           = "KundenrechnerEinblenden";
        public static string        Dokumente_SupportAusblenden                       = "Dokumente_SupportAusblenden";
        public static string        Dokumente_UnterschriftSmartPhoneAusblenden        = "Dokumente_UnterschriftSmartPhoneAusblenden";
        public static string        VorsorgeInfoAusblenden                            = "VorsorgeInfoAusblenden";
        public static string        L_BukompassAusblenden                             = "L_BukompassAusblenden";
        public static string        L_RentenkompassAusblenden                         = "L_RentenkompassAusblenden";
        public static string        V_AbgeltungsrechnerAusblenden                     = "V_AbgeltungsrechnerAusblenden";
        public static string        L_LebensplanerAusblenden                          = "L_LebensplanerAusblenden";
        public static string        Kompass_PflegegeldAusblenden                      = "Kompass_PflegegeldAusblenden";
        public static string        LebensalterRechnerAusblenden                      = "LebensalterRechnerAusblenden";
        public static string        L_GrundfaehigkeitAusblenden                       = "L_GrundfaehigkeitAusblenden";
        public static string        L_KundendatenAusblenden                           = "L_KundendatenAusblenden";
        public static string        L_SchwereErkrankungAusblenden                     = "L_SchwereErkrankungAusblenden";
        /// <summary>
        /// L_KeineDaxRente further down is a leading substring of this key and of
        /// L_KeineDaxRenteMitPflegeoption. A StartsWith or Contains test for L_KeineDaxRente
        /// therefore also hits both longer keys, and only whole-string equality separates the
        /// three.
        /// </summary>
        public static string        L_KeineDaxRenteEinmalbeitrag                      = "L_KeineDaxRenteEinmalbeitrag";
        public static string        L_TarifeingabeAusblenden                          = "L_TarifeingabeAusblenden";
        public static string        L_BerufsunfaehigkeitAusblenden                    = "L_BerufsunfaehigkeitAusblenden";
        public static string        L_PrivatrenteAusblenden                           = "L_PrivatrenteAusblenden";
        public static string        L_ZulagenrenteAusblenden                          = "L_ZulagenrenteAusblenden";
        public static string        L_BasisrenteAusblenden                            = "L_BasisrenteAusblenden";
        public static string        L_BieneMajaAusblenden                             = "L_BieneMajaAusblenden";
        public static string        L_RisikoAusblenden                                = "L_RisikoAusblenden";
        public static string        L_KapitalAusblenden                               = "L_KapitalAusblenden";
        public static string        L_PflegerenteAusblenden                           = "L_PflegerenteAusblenden";
        public static string        L_BestattungsvorsorgeAusblenden                   = "L_BestattungsvorsorgeAusblenden";
        public static string        L_AktionsprogrammAusblenden                       = "L_AktionsprogrammAusblenden";
        /// <summary>
        /// One of the few Einblenden keys in this run of Ausblenden ones. The suffix is ordinary
        /// text, so a filter on the ending, such as EndsWith("Ausblenden"), leaves it out.
        /// </summary>
        public static string        L_AktionsverwaltungEinblenden                     = "L_AktionsverwaltungEinblenden";
        public static string        L_VorabanfrageAusblenden                          = "L_VorabanfrageAusblenden";
        public static string        L_SerienangebotAusblenden                         = "L_SerienangebotAusblenden";
        public static string        AnalyseEinblenden                                 = "AnalyseEinblenden";
        public static string        BestandsaktionEinblenden                          = "BestandsaktionEinblenden";
        /// <summary>
        /// Capitalises 'Rente', whereas L_ZulagenrenteAusblenden and L_PflegerenteAusblenden above
        /// do not. Swapping only the suffix turns this key into L_ZulagenRenteAusblenden, a text no
        /// field here holds, so the Einblenden and Ausblenden keys for the same area cannot be
        /// derived from one another by suffix alone.
        /// </summary>
        public static string        L_ZulagenRenteEinblenden                          = "L_ZulagenRenteEinblenden";
        public static string        L_PflegeRenteEinblenden                           = "L_PflegeRenteEinblenden";
        public static string        L_RisikovoranfrageAusblenden                      = "L_RisikovoranfrageAusblenden";

        /// <summary>
        /// KV_ keys start here, all seven ending in Ausblenden. KV_BKVerlaubt, KV_BKVausblenden and
        /// KV_PflegerechnerBestandErlaubt appear further down, so the KV_ keys are not contiguous
        /// and a search by prefix has to cover the whole class.
        /// </summary>
        public static string        KV_AktionAusblenden                               = "KV_AktionAusblenden";
        public static string        KV_PflegerechnerAusblenden                        = "KV_PflegerechnerAusblenden";
        public static string        KV_VollZusatzAusblenden                           = "KV_VollZusatzAusblenden";
        public static string        KV_AuslandsreiseAusblenden                        = "KV_AuslandsreiseAusblenden";
        public static string        KV_BeihilfeAusblenden                             = "KV_BeihilfeAusblenden";
        public static string        KV_ZusatzKompaktAusblenden                        = "KV_ZusatzKompaktAusblenden";
        public static string        KV_ProfiRechnerZusatzAusblenden                   = "KV_ProfiRechnerZusatzAusblenden";

        /// <summary>
        /// These two are the only F_ keys in the class.
        /// </summary>
        public static string        F_BausparenAusblenden                             = "F_BausparenAusblenden";
        public static string        F_BeamtendarlehenAusblenden                       = "F_BeamtendarlehenAusblenden";

        /// <summary>
        /// A lone L_ key between the F_ and bAV_ runs; the order of declarations carries no
        /// meaning, only each field's name and text do.
        /// </summary>
        public static string        L_KeinNFRxx52S                                    = "L_KeinNFRxx52S";

       
        /// <summary>
        /// The bAV_ run begins with this casing. The Bav_ keys below and
        /// baV_Kapitalisierungstarife_Einblenden use two other casings of the same letters, so a
        /// case-sensitive StartsWith("bAV_") finds neither of them, while a case-insensitive one
        /// finds all three groups.
        /// </summary>
        public static string        bAV_PK_konventionell                              = "bAV_PK_konventionell";
        public static string        bAV_FirmendatenAusblenden                         = "bAV_FirmendatenAusblenden";
        public static string        baV_Kapitalisierungstarife_Einblenden             = "baV_Kapitalisierungstarife_Einblenden";
        public static string        bAV_DV_NBRxx01Einmalbeitrag                       = "bAV_DV_NBRxx01Einmalbeitrag";
        public static string        bAV_Wertkonto_Ausblenden                          = "bAV_Wertkonto_Ausblenden";

        public static string        Bav_DirektversicherungAusblenden                  = "Bav_DirektversicherungAusblenden";
        public static string        Bav_PensionskasseAusblenden                       = "Bav_PensionskasseAusblenden";
        public static string        Bav_UnterstuetzungskasseAusblenden                = "Bav_UnterstuetzungskasseAusblenden";
        public static string        Bav_PensionsfondsAusblenden                       = "Bav_PensionsfondsAusblenden";
        public static string        Bav_AnalyseAusblenden                             = "Bav_AnalyseAusblenden";
        public static string        Bav_WeitereDurchfuehrungswegeAusblenden           = "Bav_WeitereDurchfuehrungswegeAusblenden";
        public static string        Bav_PensionszusageAusblenden                      = "Bav_PensionszusageAusblenden";
        /// <summary>
        /// This key and Bav_Auslagerung_PensionszusageEinblenden on the next line differ only in
        /// the suffix. They are independent strings: nothing here stops a list from holding both,
        /// and which one wins is left to the code that reads them.
        /// </summary>
        public static string        Bav_Auslagerung_PensionszusageAusblenden           = "Bav_Auslagerung_PensionszusageAusblenden";
        public static string        Bav_Auslagerung_PensionszusageEinblenden           = "Bav_Auslagerung_PensionszusageEinblenden";
        public static string        Bav_ApothekenArbeitnehmerAusblenden               = "Bav_ApothekenArbeitnehmerAusblenden";
        public static string        Bav_ApothekenArbeitgeberAusblenden                = "Bav_ApothekenArbeitgeberAusblenden";
        public static string        Bav_GruppenangebotAusblenden                      = "Bav_GruppenangebotAusblenden";

        public static string        CalneDex_Administration_Einblenden                   = "CalneDex_Administration_Einblenden";
        public static string        V_NICE_Einblenden                                 = "V_NICE_Einblenden";


        public static string        AntraegeSendenAusblenden                          = "AntraegeSendenAusblenden";
        public static string        V_MathematischeFunktionenAusblenden               = "V_MathematischeFunktionenAusblenden";
        public static string        V_Basis2AktionLebenAusblenden                     = "V_Basis2AktionLebenAusblenden";
        public static string        V_FastViewerAusblenden                            = "V_FastViewerAusblenden";

        /// <summary>
        /// Like NewsAusblenden a few lines down and the keys at the top of the class, this key has
        /// no area prefix, so any grouping by prefix places it outside every area.
        /// </summary>
        public static string        Navigationseintrag_OfflineDownload_Ausblenden     = "Navigationseintrag_OfflineDownload_Ausblenden";
        /// <summary>
        /// Both BKV keys use a lower-case suffix, 'erlaubt' and 'ausblenden', where most keys spell
        /// Erlaubt and Ausblenden. A case-sensitive EndsWith("Ausblenden") misses KV_BKVausblenden.
        /// </summary>
        public static string        KV_BKVerlaubt                                     = "KV_BKVerlaubt";
        public static string        KV_BKVausblenden                                  = "KV_BKVausblenden";
        public static string        KV_PflegerechnerBestandErlaubt                    = "KV_PflegerechnerBestandErlaubt";
        public static string        NewsAusblenden                                    = "NewsAusblenden";
        public static string        L_BieneMajaEinmalbeitraegeErlaubt                 = "L_BieneMajaEinmalbeitraegeErlaubt";

        /// <summary>
        /// The ö in L_VermögensverwaltungSperren, and the ä in
        /// L_BasisRenteJährlichesBruttoeinkommenAusblenden below, are non-ASCII. A stored copy
        /// spelled with oe, or with o plus a combining diaeresis instead of the precomposed
        /// character, is not equal under ordinal comparison. The file encoding and every store
        /// holding these texts must therefore keep the characters unchanged.
        /// </summary>
        public static string        L_FondsfilterungSperren                           = "L_FondsfilterungSperren";
        public static string        L_VermögensverwaltungSperren                      = "L_VermögensverwaltungSperren";

        public static string        L_BasisRenteJährlichesBruttoeinkommenAusblenden   = "L_BasisRenteJährlichesBruttoeinkommenAusblenden";
        public static string        L_BasisRenteSteuerdatenExpanderAusblenden         = "L_BasisRenteSteuerdatenExpanderAusblenden";
        public static string        L_BUHinweistextNikotinkonsumAusblenden            = "L_BUHinweistextNikotinkonsumAusblenden";
        public static string        L_BUHinweistextBeitragsdepotAusblenden            = "L_BUHinweistextBeitragsdepotAusblenden";

        /// <summary>
        /// From here many L_ keys read L_Kein… or L_Keine…. The negation lives in the text rather
        /// than in a separate flag, so each key is looked up as one whole string, with no positive
        /// twin to fall back on.
        /// </summary>
        public static string        L_KeineEinmalbeitraege                            = "L_KeineEinmalbeitraege";
        public static string        SteuerlicheBetrachtungGesperrt                    = "SteuerlicheBetrachtungGesperrt";
        public static string        L_KeineDaxRenteMitPflegeoption                    = "L_KeineDaxRenteMitPflegeoption";
        public static string        L_KeineDaxRente                                   = "L_KeineDaxRente";
        public static string        L_KeineBonusrente                                 = "L_KeineBonusrente";
        public static string        L_KeineNbl                                        = "L_KeineNbl";
        public static string        L_KeinOptimumGarant                               = "L_KeinOptimumGarant";
        /// <summary>
        /// Obsolete without the error argument: code that still names this field builds with a
        /// warning, and the field keeps its value and stays assignable. The attribute changes
        /// nothing for a list that already holds this text.
        /// </summary>
        [System.Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string        L_KeineSofortbeginnenden                          = "L_KeineSofortbeginnenden";
        [System.Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string        L_Spezialtarife30Erlaubt                          = "L_Spezialtarife30Erlaubt";
        [System.Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string        L_Spezialtarife40Erlaubt                          = "L_Spezialtarife40Erlaubt";
        /// <summary>
        /// This key and L_KeineZuzahlungen two lines down word the same topic in opposite
        /// directions. They are separate keys, and when both are present the outcome rests entirely
        /// on the reader's checks.
        /// </summary>
        public static string        L_NBRxx01_ZuzahlungenErlaubt                      = "L_NBRxx01_ZuzahlungenErlaubt";
        public static string        L_KennungAusblenden                               = "L_KennungAusblenden";
        public static string        L_KeineZuzahlungen                                = "L_KeineZuzahlungen";
        public static string        L_RenteNurFondsgebunden                           = "L_RenteNurFondsgebunden";
        public static string        L_KeinBuBasisSchutz                               = "L_KeinBuBasisSchutz";
        public static string        L_KeinKrankentagegeld                             = "L_KeinKrankentagegeld";
        public static string        L_KeineSgu                                        = "L_KeineSgu";
        public static string        L_KeinBUStandard                                  = "L_KeinBUStandard";
        public static string        L_KeineEinsteigerBU                               = "L_KeineEinsteigerBU";
        public static string        L_KeineRisikoLVmitBUZ                             = "L_KeineRisikoLVmitBUZ";
        public static string        L_KeineRisikoLVmitUBUZ                            = "L_KeineRisikoLVmitUBUZ";
        public static string        L_KeineUnfallKombi                                = "L_KeineUnfallKombi";
        public static string        L_KeinePremiumBU                                  = "L_KeinePremiumBU";
        public static string        L_BUNettoEinkommenBlockAusblenden                 = "L_BUNettoEinkommenBlockAusblenden";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261555")]
        public static string        L_KeinePrivatRenteGarantieInvest                  = "L_KeinePrivatRenteGarantieInvest";
        public static string        L_KeinePrivatRenteNFCRS                           = "L_KeinePrivatRenteNFCRS";
        /// <summary>
        /// L_KeinePrivatRenteNFCR is a leading substring of L_KeinePrivatRenteNFCRS on the line
        /// above, so a prefix match on the shorter key also hits the longer one.
        /// </summary>
        public static string        L_KeinePrivatRenteNFCR                            = "L_KeinePrivatRenteNFCR";
        public static string        L_KeinNCR                                         = "L_KeinNCR";
        public static string        L_KeinNRxx02                                      = "L_KeinNRxx02";
        public static string        L_Nxx04K3_PrivatLeben_Erlaubt                     = "L_Nxx04K3_PrivatLeben_Erlaubt";
        public static string        L_KeineKonzeptrente                               = "L_KeineKonzeptrente";
        public static string        L_KeinePrivatRenteHinterbliebenenrente            = "L_KeinePrivatRenteHinterbliebenenrente";
        /// <summary>
        /// L_KeinePrivatRenteDoppelInvest opens L_KeinePrivatRenteDoppelInvestMitPflegeoption, and
        /// L_KeinePrivatRenteFondsgebunden two lines down opens its MitPflegeoption counterpart;
        /// exact comparison keeps each pair apart.
        /// </summary>
        public static string        L_KeinePrivatRenteDoppelInvest                    = "L_KeinePrivatRenteDoppelInvest";
        public static string        L_KeinePrivatRenteSofortbeginnendDoppelInvest     = "L_KeinePrivatRenteSofortbeginnendDoppelInvest";
        public static string        L_KeinePrivatRenteFondsgebunden                   = "L_KeinePrivatRenteFondsgebunden";
        public static string        L_KeinePrivatRenteKonzeptRente                    = "L_KeinePrivatRenteKonzeptRente";
        /// <summary>
        /// Three longer keys begin with this exact text (…VerteilteKosten, …MitPflegeoption,
        /// …Aufgeschoben). L_KeinePrivatRenteSofortbeginnendKonventionell only ends with
        /// 'Konventionell', so a prefix test does not match it.
        /// </summary>
        public static string        L_KeinePrivatRenteKonventionell                   = "L_KeinePrivatRenteKonventionell";
        public static string        L_KeinePrivatRenteKonventionellVerteilteKosten    = "L_KeinePrivatRenteKonventionellVerteilteKosten";
        public static string        L_KeinePrivatRenteSofortbeginnendKonventionell    = "L_KeinePrivatRenteSofortbeginnendKonventionell";
        public static string        L_KeinePrivatRenteKonventionellMitPflegeoption    = "L_KeinePrivatRenteKonventionellMitPflegeoption";
        public static string        L_KeinePrivatRenteFondsgebundenMitPflegeoption    = "L_KeinePrivatRenteFondsgebundenMitPflegeoption";
        public static string        L_KeinePrivatRenteDoppelInvestMitPflegeoption     = "L_KeinePrivatRenteDoppelInvestMitPflegeoption";
        public static string        L_KeinePrivatRenteKonventionellAufgeschoben       = "L_KeinePrivatRenteKonventionellAufgeschoben";
        public static string        L_PrivatRenteNurVorteilsRenten                    = "L_PrivatRenteNurVorteilsRenten";
        public static string        L_KeinePrivatRenteOptimumGarantMitPflegeoption    = "L_KeinePrivatRenteOptimumGarantMitPflegeoption";
        //ZulagenRente
        public static string        L_KeinNRxx03                                      = "L_KeinNRxx03";
        public static string        L_KeinNFRxx78S                                    = "L_KeinNFRxx78S";
        public static string        L_KeineZulagenRenteKonventionell                  = "L_KeineZulagenRenteKonventionell";
        /// <summary>
        /// This and the next five ZulagenRente fields carry the same Obsolete attribute; the three
        /// keys above them under the heading are not marked.
        /// </summary>
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_ZulagenRenteNurPflegeoption                     = "L_ZulagenRenteNurPflegeoption";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_KeineZulagenRenteDoppelInvest                   = "L_KeineZulagenRenteDoppelInvest";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_RiesterNurDoppelInvest                          = "L_RiesterNurDoppelInvest";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_KeineZulagenRenteFondsgebunden                  = "L_KeineZulagenRenteFondsgebunden";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_KeineZulagenRenteVorteilsrente                  = "L_KeineZulagenRenteVorteilsrente";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string        L_KeineZulagenRenten3040                          = "L_KeineZulagenRenten3040";
        //BasisRente
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string        L_KeinNRxx10                                      = "L_KeinNRxx10";
        /// <summary>
        /// With L_KeinNRxx10 above, this and the next two fields make four obsolete BasisRente
        /// keys. The keys from L_KeineBasisRenteKonzept through
        /// L_KeineBasisRenteDoppelInvestSofortBeginnend are not marked.
        /// </summary>
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string        L_KeinBeitragsRueckgewaehrUeberRisikotarif        = "L_KeinBeitragsRueckgewaehrUeberRisikotarif";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string        L_KeineBasisRenteHinterbliebenenrente             = "L_KeineBasisRenteHinterbliebenenrente";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string        L_KeineBasisRenteKonventionellSofortBeginnend     = "L_KeineBasisRenteKonventionellSofortBeginnend";
        public static string        L_KeineBasisRenteKonzept                          = "L_KeineBasisRenteKonzept";
        public static string        L_KeineDaxBasisRente                              = "L_KeineDaxBasisRente";
        public static string        L_KeinBeitragsRueckgewaehrUndRentengarantiezeit   = "L_KeinBeitragsRueckgewaehrUndRentengarantiezeit";
        public static string        L_KeinHinterbliebenenschutzInfoBasisRenteKeiner   = "L_KeinHinterbliebenenschutzInfoBasisRenteKeiner";
        /// <summary>
        /// Leading substring of L_KeineBasisRenteDoppelInvestMitPflegeoption and
        /// L_KeineBasisRenteDoppelInvestSofortBeginnend, so only equality, not StartsWith, singles
        /// out this key.
        /// </summary>
        public static string        L_KeineBasisRenteDoppelInvest                     = "L_KeineBasisRenteDoppelInvest";
        public static string        L_KeineBasisRenteDoppelInvestMitPflegeoption      = "L_KeineBasisRenteDoppelInvestMitPflegeoption";
        public static string        L_KeineBasisrenteBUZLeistungsumfangStandard       = "L_KeineBasisrenteBUZLeistungsumfangStandard";
        public static string        L_KeineBasisRenteVorteilsrente                    = "L_KeineBasisRenteVorteilsrente";
        public static string        L_KeineBasisRenteFondsgebunden                    = "L_KeineBasisRenteFondsgebunden";
        public static string        L_KeineBasisRenteSteuerfinanziert                 = "L_KeineBasisRenteSteuerfinanziert";
        public static string        L_KeineBasisRenteKonventionellAufgeschoben        = "L_KeineBasisRenteKonventionellAufgeschoben";
        public static string        L_KeineBasisRenteDoppelInvestSofortBeginnend      = "L_KeineBasisRenteDoppelInvestSofortBeginnend";
        /// <summary>
        /// Unlike the other BieneMaja keys, this one is obsolete. The L_KeineBieneMaja… keys below,
        /// and L_BieneMajaAusblenden and L_BieneMajaEinmalbeitraegeErlaubt further up, remain
        /// unmarked.
        /// </summary>
        [System.Obsolete("Doppel-Invest entfällt zu 01.2017 für BieneMaja. Kann gelöscht werden!")]
        public static string        L_KeineBieneMajaDoppelInvest                      = "L_KeineBieneMajaDoppelInvest";
        public static string        L_RenteNurKomfort                                 = "L_RenteNurKomfort";
        public static string        L_KeineBieneMajaFondsgebunden                     = "L_KeineBieneMajaFondsgebunden";
        public static string        L_KeineBieneMajaKonventionellEinmalbeitraege      = "L_KeineBieneMajaKonventionellEinmalbeitraege";
        public static string        L_KeineBieneMajaBeitragserhaltungsgarantie        = "L_KeineBieneMajaBeitragserhaltungsgarantie";

        /// <summary>
        /// Contains KV but starts with L_, so a StartsWith("KV_") search does not find it.
        /// </summary>
        public static string        L_KeineKVKombiPEGSG1                              = "L_KeineKVKombiPEGSG1";
        

        
        
        //Kapitalisierungstarife
        public static string        L_KeinNFRxx10                                     = "L_KeinNFRxx10";
        /// <summary>
        /// Differs from L_KeinNFRxx10 just above by the missing R and the CR suffix. Neither is a
        /// prefix of the other, so both prefix and equality tests tell them apart.
        /// </summary>
        public static string        L_KeinNFxx10CR                                    = "L_KeinNFxx10CR";
        public static string        L_KeineVwl                                        = "L_KeineVwl";
        /// <summary>
        /// Leading substring of L_KeineKapitaltarifeKonventionell2VP further down, which is
        /// obsolete; a prefix test on this key would still match that text if it occurs in a list.
        /// </summary>
        public static string        L_KeineKapitaltarifeKonventionell                 = "L_KeineKapitaltarifeKonventionell";
        public static string        L_KeineKapitaltarifeFondsgebunden                 = "L_KeineKapitaltarifeFondsgebunden";
        public static string        L_KeineKonvKLVohneGesundheitsfragen               = "L_KeineKonvKLVohneGesundheitsfragen";
        public static string        L_KapitalNurLebenslang                            = "L_KapitalNurLebenslang";
        public static string        L_KeineKonvKLVLebenslang                          = "L_KeineKonvKLVLebenslang";
        /// <summary>
        /// This and the next four fields are marked obsolete; L_KeineKonvKLVohneGesundheitsfragen
        /// and L_KeineKonvKLVLebenslang just above are not.
        /// </summary>
        [System.Obsolete("Kann gelöscht werden -> siehe Mantis 0261577")]
        public static string        L_KeineKonvKLVTodErleben                          = "L_KeineKonvKLVTodErleben";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string        L_KeineKonvKLVTeilauszahler                       = "L_KeineKonvKLVTeilauszahler";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string        L_KeineKapitaltarifeKonventionell2VP               = "L_KeineKapitaltarifeKonventionell2VP";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string        L_KeineKonvKLVVarErleben                          = "L_KeineKonvKLVVarErleben";
        [System.Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string        L_KeineKonvKLVVarTod                              = "L_KeineKonvKLVVarTod";
        /// <summary>
        /// Keys ending in _Erlaubt read in the opposite direction to the L_Kein… keys around them.
        /// The class marks the difference only in the text, so a reader must know each key's
        /// direction.
        /// </summary>
        public static string        L_NBxx01K1_Erlaubt                                = "L_NBxx01K1_Erlaubt";
        public static string        L_KeineLVmitMitversicherterPerson                 = "L_KeineLVmitMitversicherterPerson";
        public static string        L_KeineRLVFallendeTodesfallleistung               = "L_KeineRLVFallendeTodesfallleistung";
        public static string        L_PflegeRenteKeineTodesfallleistungErlaubt        = "L_PflegeRenteKeineTodesfallleistungErlaubt";
        public static string        L_KeineUBuz                                       = "L_KeineUBuz";
        public static string        L_KeineSterbeZusatzversicherung                   = "L_KeineSterbeZusatzversicherung";
        public static string        L_KeineTodesfallZusatzversicherung                = "L_KeineTodesfallZusatzversicherung";
        public static string        L_KeineUZ                                         = "L_KeineUZ";
        
        /// <summary>
        /// 'L_NRXX41' begins all four NRXX41 keys, yet L_NRXX41_Erlaubt is not a prefix of the E,
        /// K3 or K3E variants because its underscore comes earlier. The upper-case XX here also
        /// differs from the lower-case xx in keys such as L_KeinNRxx02, so a case-sensitive search
        /// for one form misses the other.
        /// </summary>
        public static string        L_NRXX41_Erlaubt                                  = "L_NRXX41_Erlaubt";
        [System.Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string        L_NRXX41E_Erlaubt                                 = "L_NRXX41E_Erlaubt";
        [System.Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string        L_NRXX41K3_Erlaubt                                = "L_NRXX41K3_Erlaubt";
        public static string        L_NRXX41K3E_Erlaubt                               = "L_NRXX41K3E_Erlaubt";
        public static string        L_NRXX43_Erlaubt                                  = "L_NRXX43_Erlaubt";
        public static string        L_NRXX44_Erlaubt                                  = "L_NRXX44_Erlaubt";
        public static string        L_NRXX45_Erlaubt                                  = "L_NRXX45_Erlaubt";
        public static string        L_NRXX46_Erlaubt                                  = "L_NRXX46_Erlaubt";

        //BAV
        public static string        Bav_UnterschriftNacherfassenAusblenden            = "Bav_UnterschriftNacherfassenAusblenden";
        /// <summary>
        /// Listed under the BAV heading but prefixed L_, so it groups with the L_ keys in any
        /// prefix-based handling. It is also a different text from
        /// baV_Kapitalisierungstarife_Einblenden, which differs in prefix, casing, underscore and
        /// suffix.
        /// </summary>
        public static string        L_KapitalisierungstarifeAusblenden                = "L_KapitalisierungstarifeAusblenden";

        public static string        bAV_Nxx94K3                                       = "bAV_Nxx94K3";
        public static string        bAV_TaldazaBilanzfoermigEinmalbeitragVerboten         = "bAV_TaldazaBilanzfoermigEinmalbeitragVerboten";
        public static string        bAV_TaldazaBilanzfoermigRabatte                       = "bAV_TaldazaBilanzfoermigRabatte";
        /// <summary>
        /// This key and the K4 key below share all their text through VerteilteKosten and end
        /// differently, so neither is a prefix of the other.
        /// bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten splits off earlier, at Ohne.
        /// </summary>
        public static string        bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenVerboten = "bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenVerboten";
        public static string        bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenK4   = "bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenK4";
        public static string        bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten = "bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten";

        public static string        bAV_TaldazaVersicherungsfoermigMitTodesfallleistung   = "bAV_TaldazaVersicherungsfoermigMitTodesfallleistung";
        public static string        bAV_RaldatorRenditeMitKonzept                          = "bAV_RaldatorRenditeMitKonzept";

        /// <summary>
        /// The class ends with these two bAV_AuslagerungRaldator keys; a key added after them keeps
        /// the pattern only if its text repeats its field name exactly.
        /// </summary>
        public static string        bAV_AuslagerungRaldatorK3                              = "bAV_AuslagerungRaldatorK3";
        public static string        bAV_AuslagerungRaldatorLzTeildynamischeBonusrente      = "bAV_AuslagerungRaldatorLzTeildynamischeBonusrente";
    }

}
