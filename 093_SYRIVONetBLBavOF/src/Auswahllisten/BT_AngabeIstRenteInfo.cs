/*
 * Translates between the string keys of a three-entry selection list (Alter, Tod, Invaliditaet)
 * and BT_ST_Versorgungsart values in the BiPRO analysis data. FuelleBipro turns a chosen key into
 * a Versorgungsart and writes it into the partner's list of existing provision entries. LeseBipro
 * reads an insured person's Versorgungsart through BT_BavBeratungsbogenHelper and turns it back
 * into a key. Both directions search the sequence from Alle, so a value with no entry there maps
 * to null.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.BavBasis;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AngabeIstRenteInfo : BT_InfoMitSchluessel
    {
        #region Felder

        BT_ST_Versorgungsart Versorgungsart { get; set; }

        #endregion

        #region Konstruktion

        private BT_AngabeIstRenteInfo(BT_ST_Versorgungsart versorgung, string text, string schluessel)
            : base(text, schluessel)
        {
            this.Versorgungsart = versorgung;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Each access builds a new instance, so every lookup in this class compares by Schluessel
        /// or Versorgungsart, never by reference.
        /// </summary>
        static BT_AngabeIstRenteInfo Alter
        {
            get { return new BT_AngabeIstRenteInfo(BT_ST_Versorgungsart.Alter, "Altersvorsorge", "Alter"); }
        }
        
        static BT_AngabeIstRenteInfo Tod
        {
            get { return new BT_AngabeIstRenteInfo(BT_ST_Versorgungsart.Tod, "Tod", "Tod"); }
        }

        static BT_AngabeIstRenteInfo Invaliditaet
        {
            // The key Invaliditaet maps to Berufsunfaehigkeit, so reading back Berufsunfaehigkeit
            // yields the key Invaliditaet.
            get { return new BT_AngabeIstRenteInfo(BT_ST_Versorgungsart.Berufsunfaehigkeit, "Absicherung Arbeitskraft", "Invaliditaet"); }
        }

        static IEnumerable<BT_AngabeIstRenteInfo> Alle()
        {
            yield return Alter;
            yield return Tod;
            yield return Invaliditaet;
        }

        BT_AuswahlEintrag<string> Auswahleintrag { get { return new BT_AuswahlEintrag<string>(Schluessel, Text); } }

        /// <summary>
        /// String == is an exact, case-sensitive match: "Tod" gives Tod, while "tod", an unknown
        /// key or null text all give null.
        /// </summary>
        internal static BT_ST_Versorgungsart? Create(string text)
        {
            if (text == null) return null;
            
            BT_ST_Versorgungsart? result = null;
            var bT_ChannelInfo = Alle().FirstOrDefault(x => x.Schluessel == text);
            if (bT_ChannelInfo != null) 
            {
                result = bT_ChannelInfo.Versorgungsart;
            };

            return result; 
        }

        internal static BT_ST_Versorgungsart? Create(BT_Person versichertePerson) 
        {
            if (versichertePerson == null) return null;

            return BT_BavBeratungsbogenHelper.GetVersorgungsart(versichertePerson); 
        }

        /// <summary>
        /// A null argument matches no entry, since every entry is built with a non-null
        /// Versorgungsart.
        /// </summary>
        private static BT_AngabeIstRenteInfo Create(BT_ST_Versorgungsart? versorgungsart)
        {
            return Alle().FirstOrDefault(x => x.Versorgungsart == versorgungsart);
        }

        internal static List<BT_AuswahlEintrag<string>> Liste()
        {
            return new List<BT_AuswahlEintrag<string>>
            {
                Alter.Auswahleintrag,
                Tod.Auswahleintrag,
                Invaliditaet.Auswahleintrag
            };
        }

        internal static void FuelleBipro(string auswahl, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            if (analysePartnerDaten == null) return;

            var neu = Create(auswahl);
            
            // Picks the first non-null entry whose runtime type is none of the six listed
            // subtypes; the selected provision type is stored on that entry.
            var vorhandene = analysePartnerDaten.VorhandeneVersorgung.Find(x =>
                x != null && !(x is BT_GesetzlicherVersorgungsbaustein) && !(x is BT_VorhandenerVersorgungsbaustein) &&
                !(x is BT_VersorgungsSumme) && !(x is BT_PrivaterVersorgungsbaustein) &&
                !(x is BT_GewuenschterVersorgungsbaustein) && !(x is BT_Leistungsbaustein));
            // With no such entry a new BT_Versorgungsbaustein is appended; otherwise its ArtID is
            // overwritten, so an unknown key clears it to null.
            if (vorhandene == null)
            {
                var neuerBaustein = new BT_Versorgungsbaustein();
                neuerBaustein.ArtID = neu;
                analysePartnerDaten.VorhandeneVersorgung.Add(neuerBaustein);
            }
            else vorhandene.ArtID = neu;
        }

        internal static string LeseBipro(BT_Person versichertePerson)
        {
            // Gives null when the helper returns null or a type other than Alter, Tod or
            // Berufsunfaehigkeit.
            var result = Create(BT_BavBeratungsbogenHelper.GetVersorgungsart(versichertePerson));
            return result == null ? null : result.Schluessel;
        }
        #endregion
    }
}
