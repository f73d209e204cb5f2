/*
 * Collects string keys for role-based access options, grouped under section comments. Every
 * field's value is the same text as its field name, including prefix, casing and umlauts. The
 * class only stores text and compares nothing itself. The fields are public static but neither
 * const nor readonly, so any code can reassign them at run time, and every later reader in the
 * process then sees the new value.
 */
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.API;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// An ordinary instance class, so it can be instantiated, but every member is static and an
    /// instance carries no data; members are reached through the class name, for example
    /// BT_Tarifezugriff.NewsAusblenden.
    /// </summary>
    public class BT_Tarifezugriff
    {

        /// <summary>
        /// The field initializers run once, when the type is first used, not per instance, so
        /// creating a new instance never restores a key that was reassigned.
        /// </summary>
        public BT_Tarifezugriff()
        {
        }
        /// <summary>
        /// Ordinary string equality compares these keys exactly, so "KundenrechnerEinblenden" and
        /// "kundenrechnerEinblenden" differ unless a caller picks a case-insensitive comparer.
        /// </summary>
        public static string KundenrechnerEinblenden = "KundenrechnerEinblenden";

        //Dokumentenverwaltung
        public static string Dokumente_SupportAusblenden = "Dokumente_SupportAusblenden";
        /// <summary>
        /// Shares the Dokumente_ prefix with the key above; the prefix is part of the value, so a
        /// lookup must include it in full.
        /// </summary>
        public static string Dokumente_UnterschriftSmartPhoneAusblenden = "Dokumente_UnterschriftSmartPhoneAusblenden";

        //Tiefe Verzweigungen auf Navigationsbaum 
        public static string VorsorgeInfoAusblenden = "VorsorgeInfoAusblenden";

        //Sichtbarkeit einzelner Rechner
        public static string L_BukompassAusblenden = "L_BukompassAusblenden";
        public static string L_RentenkompassAusblenden = "L_RentenkompassAusblenden";
        public static string V_AbgeltungsrechnerAusblenden = "V_AbgeltungsrechnerAusblenden";
        public static string L_LebensplanerAusblenden = "L_LebensplanerAusblenden";
        /// <summary>
        /// The calculator section mixes prefixes (L_, V_, Kompass_ and none), so a key's prefix
        /// alone does not tell which section it belongs to.
        /// </summary>
        public static string Kompass_PflegegeldAusblenden = "Kompass_PflegegeldAusblenden";
        public static string LebensalterRechnerAusblenden = "LebensalterRechnerAusblenden";
        public static string L_GrundfaehigkeitAusblenden = "L_GrundfaehigkeitAusblenden";


        /// <summary>
        /// These two keys follow the calculator section without a heading of their own; the section
        /// comments only group the source and have no effect on the values.
        /// </summary>
        public static string L_KundendatenAusblenden = "L_KundendatenAusblenden";
        public static string L_SchwereErkrankungAusblenden = "L_SchwereErkrankungAusblenden";

        //Lebenstarife
        public static string L_KeineDaxRenteEinmalbeitrag = "L_KeineDaxRenteEinmalbeitrag";
        public static string L_KeineLordatra = "L_KeineLordatra";
        public static string L_TarifeingabeAusblenden = "L_TarifeingabeAusblenden";
        public static string L_BerufsunfaehigkeitAusblenden = "L_BerufsunfaehigkeitAusblenden";
        public static string L_PrivatrenteAusblenden = "L_PrivatrenteAusblenden";
        public static string L_ZulagenrenteAusblenden = "L_ZulagenrenteAusblenden";
        public static string L_BasisrenteAusblenden = "L_BasisrenteAusblenden";
        public static string L_BieneMajaAusblenden = "L_BieneMajaAusblenden";
        public static string L_RisikoAusblenden = "L_RisikoAusblenden";
        public static string L_KapitalAusblenden = "L_KapitalAusblenden";
        public static string L_PflegerenteAusblenden = "L_PflegerenteAusblenden";
        public static string L_BestattungsvorsorgeAusblenden = "L_BestattungsvorsorgeAusblenden";
        public static string L_AktionsprogrammAusblenden = "L_AktionsprogrammAusblenden";
        public static string L_AktionsverwaltungEinblenden = "L_AktionsverwaltungEinblenden";
        public static string L_VorabanfrageAusblenden = "L_VorabanfrageAusblenden";
        public static string L_SerienangebotAusblenden = "L_SerienangebotAusblenden";
        /// <summary>
        /// AnalyseEinblenden and BestandsaktionEinblenden carry no L_ prefix although they sit
        /// among L_ keys; Bav_AnalyseAusblenden further down is a separate key with different text.
        /// </summary>
        public static string AnalyseEinblenden = "AnalyseEinblenden";
        public static string BestandsaktionEinblenden = "BestandsaktionEinblenden";
        /// <summary>
        /// Differs from L_ZulagenrenteAusblenden both in suffix and in the capital R, so a
        /// case-insensitive search for "L_ZulagenrenteEinblenden" finds this key but an ordinal one
        /// does not. L_PflegeRenteEinblenden below relates to L_PflegerenteAusblenden the same way.
        /// </summary>
        public static string L_ZulagenRenteEinblenden = "L_ZulagenRenteEinblenden";
        public static string L_PflegeRenteEinblenden = "L_PflegeRenteEinblenden";
        public static string L_RisikovoranfrageAusblenden = "L_RisikovoranfrageAusblenden";

        //Krankenversicherungstarife  
        public static string KV_AktionAusblenden = "KV_AktionAusblenden";
        /// <summary>
        /// KV_PflegerechnerBestandErlaubt near the end also begins with KV_Pflegerechner, so only
        /// whole-string matching keeps it apart from this key.
        /// </summary>
        public static string KV_PflegerechnerAusblenden = "KV_PflegerechnerAusblenden";
        public static string KV_VollZusatzAusblenden = "KV_VollZusatzAusblenden";
        public static string KV_AuslandsreiseAusblenden = "KV_AuslandsreiseAusblenden";
        public static string KV_BeihilfeAusblenden = "KV_BeihilfeAusblenden";
        public static string KV_ZusatzKompaktAusblenden = "KV_ZusatzKompaktAusblenden";
        public static string KV_ProfiRechnerZusatzAusblenden = "KV_ProfiRechnerZusatzAusblenden";


        //Allfinanztarife
        public static string F_BausparenAusblenden = "F_BausparenAusblenden";
        /// <summary>
        /// F_ is used only by the two keys of this section.
        /// </summary>
        public static string F_BeamtendarlehenAusblenden = "F_BeamtendarlehenAusblenden";

        //Lebensversicherungstarife
        public static string L_KeineDaxRente = "L_KeineDaxRente";
        /// <summary>
        /// L_KeineDaxRente is the leading part of this key and of L_KeineDaxRenteEinmalbeitrag
        /// further up. A StartsWith or Contains test for L_KeineDaxRente would hit all three, and
        /// only whole-string equality keeps them separate.
        /// </summary>
        public static string L_KeineDaxRenteMitPflegeoption = "L_KeineDaxRenteMitPflegeoption";
        public static string L_KeinNFRxx52S = "L_KeinNFRxx52S";
        public static string L_KeineBonusrente = "L_KeineBonusrente";
        public static string L_KeineNbl = "L_KeineNbl";
        public static string L_KeinOptimumGarant = "L_KeinOptimumGarant";
        /// <summary>
        /// Obsolete only adds a build warning carrying the message wherever the field is
        /// referenced; the field and its value stay in place and usable at run time. The same holds
        /// for every field marked Obsolete below.
        /// </summary>
        [Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string L_KeineSofortbeginnenden = "L_KeineSofortbeginnenden";
        [Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string L_Spezialtarife30Erlaubt = "L_Spezialtarife30Erlaubt";
        [Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string L_Spezialtarife40Erlaubt = "L_Spezialtarife40Erlaubt";
        /// <summary>
        /// L_NBRxx01_ZuzahlungenErlaubt and L_KeineZuzahlungen are independent keys; nothing in
        /// this class makes one exclude the other.
        /// </summary>
        public static string L_NBRxx01_ZuzahlungenErlaubt = "L_NBRxx01_ZuzahlungenErlaubt";
        public static string L_KennungAusblenden = "L_KennungAusblenden";
        public static string L_KeineZuzahlungen = "L_KeineZuzahlungen";


        //Berufsunfähigkeit
        public static string L_RenteNurFondsgebunden = "L_RenteNurFondsgebunden";
        /// <summary>
        /// L_KeinBuBasisSchutz writes Bu with a lowercase u, while L_KeinBUStandard and
        /// L_KeinePremiumBU use BU, so code that builds these names from parts must copy each
        /// spelling.
        /// </summary>
        public static string L_KeinBuBasisSchutz = "L_KeinBuBasisSchutz";
        public static string L_KeinKrankentagegeld = "L_KeinKrankentagegeld";
        public static string L_KeineSgu = "L_KeineSgu";
        public static string L_KeinBUStandard = "L_KeinBUStandard";
        public static string L_KeineEinsteigerBU = "L_KeineEinsteigerBU";
        public static string L_KeineRisikoLVmitBUZ = "L_KeineRisikoLVmitBUZ";
        public static string L_KeineRisikoLVmitUBUZ = "L_KeineRisikoLVmitUBUZ";
        public static string L_KeineUnfallKombi = "L_KeineUnfallKombi";
        public static string L_KeinePremiumBU = "L_KeinePremiumBU";
        public static string L_BUNettoEinkommenBlockAusblenden = "L_BUNettoEinkommenBlockAusblenden";


        //Privatrente
        [Obsolete("Tarifstreichung -> siehe Mantis 0261555")]
        public static string L_KeinePrivatRenteGarantieInvest = "L_KeinePrivatRenteGarantieInvest";
        /// <summary>
        /// L_KeinePrivatRenteNFCR below is the leading part of this key, so a prefix test for it
        /// would also match L_KeinePrivatRenteNFCRS.
        /// </summary>
        public static string L_KeinePrivatRenteNFCRS = "L_KeinePrivatRenteNFCRS";
        public static string L_KeinePrivatRenteNFCR = "L_KeinePrivatRenteNFCR";
        public static string L_KeinNCR = "L_KeinNCR";
        public static string L_KeinNRxx02 = "L_KeinNRxx02";
        //Option: PrivatLeben Entfällt = true
        public static string L_Nxx04K3_PrivatLeben_Erlaubt = "L_Nxx04K3_PrivatLeben_Erlaubt";
        public static string L_KeineKonzeptrente = "L_KeineKonzeptrente";
        public static string L_KeinePrivatRenteHinterbliebenenrente = "L_KeinePrivatRenteHinterbliebenenrente";
        public static string L_KeinePrivatRenteDoppelInvest = "L_KeinePrivatRenteDoppelInvest";
        public static string L_KeinePrivatRenteSofortbeginnendDoppelInvest = "L_KeinePrivatRenteSofortbeginnendDoppelInvest";
        public static string L_KeinePrivatRenteFondsgebunden = "L_KeinePrivatRenteFondsgebunden";
        public static string L_KeinePrivatRenteKonzeptRente = "L_KeinePrivatRenteKonzeptRente";
        /// <summary>
        /// L_KeinePrivatRenteKonventionell is the leading part of three more keys in this group:
        /// the VerteilteKosten, MitPflegeoption and Aufgeschoben variants.
        /// </summary>
        public static string L_KeinePrivatRenteKonventionell = "L_KeinePrivatRenteKonventionell";
        public static string L_KeinePrivatRenteKonventionellVerteilteKosten = "L_KeinePrivatRenteKonventionellVerteilteKosten";
        public static string L_KeinePrivatRenteSofortbeginnendKonventionell = "L_KeinePrivatRenteSofortbeginnendKonventionell";
        public static string L_KeinePrivatRenteKonventionellMitPflegeoption = "L_KeinePrivatRenteKonventionellMitPflegeoption";
        public static string L_KeinePrivatRenteFondsgebundenMitPflegeoption = "L_KeinePrivatRenteFondsgebundenMitPflegeoption";
        public static string L_KeinePrivatRenteDoppelInvestMitPflegeoption = "L_KeinePrivatRenteDoppelInvestMitPflegeoption";
        public static string L_KeinePrivatRenteKonventionellAufgeschoben = "L_KeinePrivatRenteKonventionellAufgeschoben";
        public static string L_PrivatRenteNurVorteilsRenten = "L_PrivatRenteNurVorteilsRenten";
        public static string L_KeinePrivatRenteOptimumGarantMitPflegeoption = "L_KeinePrivatRenteOptimumGarantMitPflegeoption";
        public static string L_KeinNRxx03 = "L_KeinNRxx03";
        public static string L_KeinNFRxx78S = "L_KeinNFRxx78S";

        //Zulagenrente
        public static string L_KeineZulagenRenteKonventionell = "L_KeineZulagenRenteKonventionell";
        /// <summary>
        /// This key and each following Zulagenrente key up to L_KeineZulagenRenten3040 are marked
        /// Obsolete; L_KeineZulagenRenteKonventionell is the only key in the group without the
        /// mark.
        /// </summary>
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_ZulagenRenteNurPflegeoption = "L_ZulagenRenteNurPflegeoption";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_KeineZulagenRenteDoppelInvest = "L_KeineZulagenRenteDoppelInvest";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_RiesterNurDoppelInvest = "L_RiesterNurDoppelInvest";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_KeineZulagenRenteFondsgebunden = "L_KeineZulagenRenteFondsgebunden";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_KeineZulagenRenteVorteilsrente = "L_KeineZulagenRenteVorteilsrente";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261616")]
        public static string L_KeineZulagenRenten3040 = "L_KeineZulagenRenten3040";

        //Basisrente
        [Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string L_KeinNRxx10 = "L_KeinNRxx10";
        /// <summary>
        /// With L_KeinNRxx10 above, this key and the next two Basisrente keys are the four marked
        /// Obsolete; the keys from L_KeineBasisRenteKonzept on are not.
        /// </summary>
        [Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string L_KeinBeitragsRueckgewaehrUeberRisikotarif = "L_KeinBeitragsRueckgewaehrUeberRisikotarif";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string L_KeineBasisRenteHinterbliebenenrente = "L_KeineBasisRenteHinterbliebenenrente";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261543")]
        public static string L_KeineBasisRenteKonventionellSofortBeginnend = "L_KeineBasisRenteKonventionellSofortBeginnend";
        public static string L_KeineBasisRenteKonzept = "L_KeineBasisRenteKonzept";
        public static string L_KeineDaxBasisRente = "L_KeineDaxBasisRente";
        public static string L_KeinBeitragsRueckgewaehrUndRentengarantiezeit = "L_KeinBeitragsRueckgewaehrUndRentengarantiezeit";
        public static string L_KeinHinterbliebenenschutzInfoBasisRenteKeiner = "L_KeinHinterbliebenenschutzInfoBasisRenteKeiner";
        /// <summary>
        /// L_KeineBasisRenteDoppelInvest is the leading part of the MitPflegeoption and
        /// SofortBeginnend keys, so it matches them under a prefix test but not under equality.
        /// </summary>
        public static string L_KeineBasisRenteDoppelInvest = "L_KeineBasisRenteDoppelInvest";
        public static string L_KeineBasisRenteDoppelInvestMitPflegeoption = "L_KeineBasisRenteDoppelInvestMitPflegeoption";
        public static string L_KeineBasisrenteBUZLeistungsumfangStandard = "L_KeineBasisrenteBUZLeistungsumfangStandard";
        public static string L_KeineBasisRenteVorteilsrente = "L_KeineBasisRenteVorteilsrente";
        public static string L_KeineBasisRenteFondsgebunden = "L_KeineBasisRenteFondsgebunden";
        public static string L_KeineBasisRenteSteuerfinanziert = "L_KeineBasisRenteSteuerfinanziert";
        public static string L_KeineBasisRenteKonventionellAufgeschoben = "L_KeineBasisRenteKonventionellAufgeschoben";
        public static string L_KeineBasisRenteDoppelInvestSofortBeginnend = "L_KeineBasisRenteDoppelInvestSofortBeginnend";

        /// <summary>
        /// The only key containing BieneMaja that is marked Obsolete; the other BieneMaja keys here
        /// and L_BieneMajaEinmalbeitraegeErlaubt near the end are not.
        /// </summary>
        [Obsolete("Doppel-Invest entfällt zu 01.2017 für BieneMaja. Kann gelöscht werden!")]
        public static string L_KeineBieneMajaDoppelInvest = "L_KeineBieneMajaDoppelInvest";
        public static string L_RenteNurKomfort = "L_RenteNurKomfort";
        public static string L_KeineBieneMajaFondsgebunden = "L_KeineBieneMajaFondsgebunden";
        public static string L_KeineBieneMajaKonventionellEinmalbeitraege = "L_KeineBieneMajaKonventionellEinmalbeitraege";
        public static string L_KeineBieneMajaBeitragserhaltungsgarantie = "L_KeineBieneMajaBeitragserhaltungsgarantie";

        //Pflegerente
        public static string L_KeineKVKombiPEGSG1 = "L_KeineKVKombiPEGSG1";
        public static string L_KeinNFRxx10 = "L_KeinNFRxx10";
        public static string L_KeinNFxx10CR = "L_KeinNFxx10CR";

        //Kapital
        public static string L_KeineVwl = "L_KeineVwl";
        public static string L_KeineKapitaltarifeKonventionell = "L_KeineKapitaltarifeKonventionell";
        public static string L_KeineKapitaltarifeFondsgebunden = "L_KeineKapitaltarifeFondsgebunden";
        public static string L_KeineKonvKLVohneGesundheitsfragen = "L_KeineKonvKLVohneGesundheitsfragen";
        public static string L_KapitalNurLebenslang = "L_KapitalNurLebenslang";
        public static string L_KeineKonvKLVLebenslang = "L_KeineKonvKLVLebenslang";
        /// <summary>
        /// Five Kapital keys, from here to L_KeineKonvKLVVarTod, are marked Obsolete;
        /// L_KeineKonvKLVLebenslang just above is not.
        /// </summary>
        [Obsolete("Kann gelöscht werden -> siehe Mantis 0261577")]
        public static string L_KeineKonvKLVTodErleben = "L_KeineKonvKLVTodErleben";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string L_KeineKonvKLVTeilauszahler = "L_KeineKonvKLVTeilauszahler";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string L_KeineKapitaltarifeKonventionell2VP = "L_KeineKapitaltarifeKonventionell2VP";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string L_KeineKonvKLVVarErleben = "L_KeineKonvKLVVarErleben";
        [Obsolete("Tarifstreichung -> siehe Mantis 0261577")]
        public static string L_KeineKonvKLVVarTod = "L_KeineKonvKLVVarTod";
        public static string L_NBxx01K1_Erlaubt = "L_NBxx01K1_Erlaubt";
        //Option bei fond. LV mit zus. Risikotarif 
        public static string L_KeineLVmitMitversicherterPerson = "L_KeineLVmitMitversicherterPerson";

        //Bestattungsvorsorge
        public static string L_KeineRLVFallendeTodesfallleistung = "L_KeineRLVFallendeTodesfallleistung";
        public static string L_PflegeRenteKeineTodesfallleistungErlaubt = "L_PflegeRenteKeineTodesfallleistungErlaubt";

        //LV Optionen
        public static string L_KeineUBuz = "L_KeineUBuz";
        public static string L_KeineSterbeZusatzversicherung = "L_KeineSterbeZusatzversicherung";
        public static string L_KeineTodesfallZusatzversicherung = "L_KeineTodesfallZusatzversicherung";
        public static string L_KeineUZ = "L_KeineUZ";

        //Aktionsprogramm
        public static string L_NRXX41_Erlaubt = "L_NRXX41_Erlaubt";
        /// <summary>
        /// Of the NRXX41 keys, L_NRXX41E_Erlaubt and L_NRXX41K3_Erlaubt are marked Obsolete, while
        /// L_NRXX41_Erlaubt and L_NRXX41K3E_Erlaubt are not.
        /// </summary>
        [Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string L_NRXX41E_Erlaubt = "L_NRXX41E_Erlaubt";
        [Obsolete("Wird nicht mehr verwendet -> Könnte gelöscht werden")]
        public static string L_NRXX41K3_Erlaubt = "L_NRXX41K3_Erlaubt";
        public static string L_NRXX41K3E_Erlaubt = "L_NRXX41K3E_Erlaubt";
        /// <summary>
        /// L_NRXX43_Erlaubt to L_NRXX46_Erlaubt differ only in their number part; each is a key of
        /// its own.
        /// </summary>
        public static string L_NRXX43_Erlaubt = "L_NRXX43_Erlaubt";
        public static string L_NRXX44_Erlaubt = "L_NRXX44_Erlaubt";
        public static string L_NRXX45_Erlaubt = "L_NRXX45_Erlaubt";
        public static string L_NRXX46_Erlaubt = "L_NRXX46_Erlaubt";

        //bAV
        public static string Bav_UnterschriftNacherfassenAusblenden = "Bav_UnterschriftNacherfassenAusblenden";
        /// <summary>
        /// Uses the L_ prefix although it stands among bAV keys;
        /// baV_Kapitalisierungstarife_Einblenden further down is a different key with its own
        /// prefix and underscore.
        /// </summary>
        public static string L_KapitalisierungstarifeAusblenden = "L_KapitalisierungstarifeAusblenden";

        //Option des Rechttyps Bavo wegen Mantis Nr.:0009015
        public static string bAV_Nxx94K3 = "bAV_Nxx94K3";

        //Optionen des Rechttyps Bav wegen Mantis Nr.:0009016
        public static string bAV_TaldazaBilanzfoermigEinmalbeitragVerboten = "bAV_TaldazaBilanzfoermigEinmalbeitragVerboten";
        /// <summary>
        /// Five of the six Taldaza keys start with bAV_TaldazaBilanzfoermig, and
        /// bAV_TaldazaBilanzfoermigRatentarifVerteilteKosten leads both the Verboten and the K4
        /// key, so lookups must compare whole strings.
        /// </summary>
        public static string bAV_TaldazaBilanzfoermigRabatte = "bAV_TaldazaBilanzfoermigRabatte";
        public static string bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenVerboten = "bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenVerboten";
        public static string bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenK4 = "bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenK4";
        public static string bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten = "bAV_TaldazaBilanzfoermigRatentarifOhneVerteilteKosten";
        public static string bAV_TaldazaVersicherungsfoermigMitTodesfallleistung = "bAV_TaldazaVersicherungsfoermigMitTodesfallleistung";

        //Optionen des Rechttyps Bav wegen Mantis Nr.:0009017
        public static string bAV_RaldatorRenditeMitKonzept = "bAV_RaldatorRenditeMitKonzept";
        /// <summary>
        /// This key and the next share the leading text bAV_AuslagerungRaldator and are told apart
        /// only by what follows.
        /// </summary>
        public static string bAV_AuslagerungRaldatorK3 = "bAV_AuslagerungRaldatorK3";
        public static string bAV_AuslagerungRaldatorLzTeildynamischeBonusrente = "bAV_AuslagerungRaldatorLzTeildynamischeBonusrente";

        //Bav Tarife sperren
        public static string Bav_DirektversicherungAusblenden = "Bav_DirektversicherungAusblenden";
        /// <summary>
        /// Three prefix spellings are in use for this area: Bav_, bAV_ and baV_. Under ordinal
        /// comparison, a key written with the wrong casing of its prefix finds nothing.
        /// </summary>
        public static string Bav_PensionskasseAusblenden = "Bav_PensionskasseAusblenden";
        public static string Bav_UnterstuetzungskasseAusblenden = "Bav_UnterstuetzungskasseAusblenden";
        public static string Bav_PensionsfondsAusblenden = "Bav_PensionsfondsAusblenden";

        public static string Bav_AnalyseAusblenden = "Bav_AnalyseAusblenden";

        public static string Bav_WeitereDurchfuehrungswegeAusblenden = "Bav_WeitereDurchfuehrungswegeAusblenden";
        public static string Bav_PensionszusageAusblenden = "Bav_PensionszusageAusblenden";
        /// <summary>
        /// The Ausblenden key here and the Einblenden key below are independent; this class neither
        /// links them nor makes one exclude the other.
        /// </summary>
        public static string Bav_Auslagerung_PensionszusageAusblenden = "Bav_Auslagerung_PensionszusageAusblenden";
        public static string Bav_Auslagerung_PensionszusageEinblenden = "Bav_Auslagerung_PensionszusageEinblenden";
        public static string Bav_ApothekenArbeitnehmerAusblenden = "Bav_ApothekenArbeitnehmerAusblenden";
        public static string Bav_ApothekenArbeitgeberAusblenden = "Bav_ApothekenArbeitgeberAusblenden";
        public static string Bav_GruppenangebotAusblenden = "Bav_GruppenangebotAusblenden";
        /// <summary>
        /// The lowercase konventionell is part of the value, so bAV_PK_Konventionell would be a
        /// different key under ordinal comparison.
        /// </summary>
        public static string bAV_PK_konventionell = "bAV_PK_konventionell";
        public static string bAV_FirmendatenAusblenden = "bAV_FirmendatenAusblenden";
        /// <summary>
        /// The baV_ casing appears only in this key.
        /// </summary>
        public static string baV_Kapitalisierungstarife_Einblenden = "baV_Kapitalisierungstarife_Einblenden";
        public static string bAV_DV_NBRxx01Einmalbeitrag = "bAV_DV_NBRxx01Einmalbeitrag";
        public static string bAV_Wertkonto_Ausblenden = "bAV_Wertkonto_Ausblenden";

        /// <summary>
        /// From here on, keys appear without section headings and with mixed prefixes: none, V_,
        /// KV_ and L_.
        /// </summary>
        public static string CalneDex_Administration_Einblenden = "CalneDex_Administration_Einblenden";
        public static string V_NICE_Einblenden = "V_NICE_Einblenden";
        public static string AntraegeSendenAusblenden = "AntraegeSendenAusblenden";
        public static string V_MathematischeFunktionenAusblenden = "V_MathematischeFunktionenAusblenden";
        public static string V_Basis2AktionLebenAusblenden = "V_Basis2AktionLebenAusblenden";
        public static string V_FastViewerAusblenden = "V_FastViewerAusblenden";
        public static string Navigationseintrag_OfflineDownload_Ausblenden = "Navigationseintrag_OfflineDownload_Ausblenden";

        /// <summary>
        /// KV_BKVerlaubt and KV_BKVausblenden end in lowercase erlaubt and ausblenden, unlike the
        /// capitalised Erlaubt and Ausblenden used in most other keys.
        /// </summary>
        public static string KV_BKVerlaubt = "KV_BKVerlaubt";
        public static string KV_BKVausblenden = "KV_BKVausblenden";

        public static string KV_PflegerechnerBestandErlaubt = "KV_PflegerechnerBestandErlaubt";
        public static string NewsAusblenden = "NewsAusblenden";
        public static string L_BieneMajaEinmalbeitraegeErlaubt = "L_BieneMajaEinmalbeitraegeErlaubt";
        public static string L_FondsfilterungSperren = "L_FondsfilterungSperren";
        /// <summary>
        /// This key and the next contain ö and ä. Stored or compared text must use the same Unicode
        /// form, because ordinal comparison treats a precomposed ö and an o followed by a combining
        /// mark as different.
        /// </summary>
        public static string L_VermögensverwaltungSperren = "L_VermögensverwaltungSperren";
        public static string L_BasisRenteJährlichesBruttoeinkommenAusblenden = "L_BasisRenteJährlichesBruttoeinkommenAusblenden";
        // Mantis#3242
        public static string L_BasisRenteSteuerdatenExpanderAusblenden = "L_BasisRenteSteuerdatenExpanderAusblenden";
        public static string L_BUHinweistextNikotinkonsumAusblenden = "L_BUHinweistextNikotinkonsumAusblenden";
        public static string L_BUHinweistextBeitragsdepotAusblenden = "L_BUHinweistextBeitragsdepotAusblenden";
        /// <summary>
        /// Spells ae where the two keys above use umlauts, so each key's spelling has to be taken
        /// from its field rather than derived from a pattern.
        /// </summary>
        public static string L_KeineEinmalbeitraege = "L_KeineEinmalbeitraege";

        // #4182
        public static string SteuerlicheBetrachtungGesperrt = "SteuerlicheBetrachtungGesperrt";
    }
}
