/*
 * Builds the choice list for where one part of an individual outsourcing sends its benefits, and
 * maps list keys or transfer targets back to one of three options: none, TALDAZA or RALDATOR.
 * GetAuswahlliste reads the insured person's occupational status, the pension type and the
 * existing past- or future-service transfer settings. It consults the user's rights only for
 * statuses other than employed, departed and pensioner. It creates missing transfer objects on the
 * outsourcing before reading them. Create searches the private Alle sequence, which rebuilds the
 * three options on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_UebertragungIndividuellInfo : BT_InfoMitSchluessel
    {
        private BT_ST_Uebertragung uebertragungAuf;

        private BT_UebertragungIndividuellInfo(string text, string schluessel, BT_ST_Uebertragung uebertragungAuf)
            : base(text, schluessel)
        {
            UebertragungAuf = uebertragungAuf;
        }

        public BT_ST_Uebertragung UebertragungAuf
        {
            get { return uebertragungAuf; }
            private set { uebertragungAuf = value; }
        }

        public static BT_UebertragungIndividuellInfo Keine
        {
            // Each access builds a new instance rather than returning a shared one.
            get { return new BT_UebertragungIndividuellInfo("Keine Auslagerung", "Keine", BT_ST_Uebertragung.Keine); }
        }

        public static BT_UebertragungIndividuellInfo AufTaldaza
        {
            get { return new BT_UebertragungIndividuellInfo("Übertragung auf TALDAZA", "TALDAZA", BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA); }
        }

        public static BT_UebertragungIndividuellInfo AufRaldator
        {
            get { return new BT_UebertragungIndividuellInfo("Übertragung auf RALDATOR", "RALDATOR", BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR); }
        }

        public static BT_UebertragungIndividuellInfo Create(string schluessel)
        {
            // Returns null for a null or unknown key.
            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        internal static BT_UebertragungIndividuellInfo Create(BT_ST_Uebertragung? wohin)
        {
            // UebertragungAuf is never null, so a null target matches nothing and yields null.
            return Alle().FirstOrDefault(x => x.UebertragungAuf == wohin);
        }

        public static List<BT_AuswahlEintrag<String>> GetAuswahlliste(BT_Person vp, BT_ST_Versorgungsart art, BT_Auslagerung auslagerung, bool istPastService, IBT_Benutzer benutzer)
        {
            var liste = new List<BT_AuswahlEintrag<String>>();

            // vp and auslagerung are dereferenced unconditionally and must not be null; benutzer
            // is only used in the final branch.
            BT_ST_Berufsstatus? berufsstatus = vp.GetBerufsstatus();
            // Both parts are created on the caller's outsourcing when missing, so the method
            // changes its argument, and the later read of UebertragungFutureService.Alter cannot
            // hit null.
            if (auslagerung.UebertragungPastService == null)
                auslagerung.UebertragungPastService = new BT_Uebertragung();
            if (auslagerung.UebertragungFutureService == null)
                auslagerung.UebertragungFutureService = new BT_Uebertragung();

            BT_Uebertragung uebertragung = istPastService ? auslagerung.UebertragungPastService : auslagerung.UebertragungFutureService;
            // alterJa marks the future-service part and lets RALDATOR through below in several
            // cases without any rights check.
            bool alterJa = !istPastService;

            // The flags read the chosen part's current targets, so a choice already made keeps its
            // option on offer.
            bool alterAlter = uebertragung != null && uebertragung.Alter == BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA;
            bool alterInvalide = uebertragung != null && uebertragung.Alter == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
            bool invalideAlter = uebertragung != null && uebertragung.Invaliden == BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA;
            bool invalideInvalide = uebertragung != null && uebertragung.Invaliden == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;

            // A null status matches none of the three checks and falls through to the final
            // branch.
            if (berufsstatus == BT_ST_Berufsstatus.im_Beruf)
            {
                if (art == BT_ST_Versorgungsart.Future || alterAlter)
                    liste.Add(AufTaldaza.AuswahlEintrag());
            }
            else if (berufsstatus == BT_ST_Berufsstatus.Ausgeschiedener)
            {
                // For a departed employee the invalid-benefit TALDAZA setting, not the old-age one,
                // keeps TALDAZA on offer.
                if (art == BT_ST_Versorgungsart.Past || invalideAlter)
                    liste.Add(AufTaldaza.AuswahlEintrag());
            }
            else if (berufsstatus == BT_ST_Berufsstatus.Rentner_5)
            {
                // Pensioners are offered TALDAZA regardless of pension type or current settings.
                liste.Add(AufTaldaza.AuswahlEintrag());
            }
            else
            {
                // Example: with an unset status, art Past, the past part and old-age already on
                // TALDAZA, the list is TALDAZA, then RALDATOR only with both rights and future
                // old-age on RALDATOR, then Keine.
                var istRaldatorRecht = benutzer.IstRechtVorhanden( BT_Rechtezugriff.Bav_AuslagerungRaldatorLeistungszusage); 
                if (art == BT_ST_Versorgungsart.Future)
                {
                    if (istPastService)
                        liste.Add(AufTaldaza.AuswahlEintrag());
                    // For future benefits RALDATOR is offered for the future part, or for the past part
                    // only with both RALDATOR rights.
                    if (alterJa || (istRaldatorRecht && benutzer.IstRechtVorhanden( BT_Rechtezugriff.bAV_AuslagerungPastServiceAufRaldator)))
                        liste.Add(AufRaldator.AuswahlEintrag());
                }
                else if (alterJa && alterInvalide)
                    liste.Add(AufRaldator.AuswahlEintrag());
                else if (istPastService && alterAlter)
                {
                    liste.Add(AufTaldaza.AuswahlEintrag());
                    // Past service may also go to RALDATOR only when the future part already sends
                    // old-age benefits to RALDATOR and the user holds both rights.
                    if(istRaldatorRecht && auslagerung.UebertragungFutureService.Alter == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR && benutzer.IstRechtVorhanden( BT_Rechtezugriff.bAV_AuslagerungPastServiceAufRaldator))
                        liste.Add(AufRaldator.AuswahlEintrag());
                }
                else if (alterAlter)
                    liste.Add(AufTaldaza.AuswahlEintrag());
                else if (alterInvalide && (alterJa || istRaldatorRecht))
                    liste.Add(AufRaldator.AuswahlEintrag());
                
            }

            // Keine is appended last in every case, so the list is never empty.
            liste.Add(Keine.AuswahlEintrag());
            return liste;
        }

        /// <summary>
        /// The order is Keine, TALDAZA, RALDATOR, and FirstOrDefault stops at the first match; each
        /// yield calls a getter, so Create returns a newly built object.
        /// </summary>
        private static IEnumerable<BT_UebertragungIndividuellInfo> Alle()
        {
            yield return Keine;
            yield return AufTaldaza;
            yield return AufRaldator;
        }
    }
}
