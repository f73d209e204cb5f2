/*
 * Offers four valuation options, each with a key, a display text and a set of provision kinds that
 * are excluded from valuation. Every option is a static property that builds a fresh instance on
 * each read. Both Create overloads take the first match from Alle, so the order in which Alle
 * yields the options matters. FuelleBipro writes the exclusions for a chosen key into a
 * BT_TaldazaBilanzfoermig, and the public Create reads them back into an option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_BewertungInfo : BT_InfoMitSchluessel
    {
        #region Eigenschaften

        private IEnumerable<BT_ST_Versorgungsart> nichtBewerteteZusagen;

        /// <summary>
        /// When the field is null, the getter replaces it with an empty list, so readers never see
        /// null. Komplett passes no extra arguments and so stores an empty array, which means
        /// nothing is excluded.
        /// </summary>
        private IEnumerable<BT_ST_Versorgungsart> NichtBewerteteZusagen
        {
            get
            {
                if (nichtBewerteteZusagen == null)
                    nichtBewerteteZusagen = new List<BT_ST_Versorgungsart>();
                return nichtBewerteteZusagen;
            }
            set { nichtBewerteteZusagen = value; }
        }

        #endregion

        #region Konstruktoren

        private BT_BewertungInfo(string schluessel, string text, params BT_ST_Versorgungsart[] arten) : base(text, schluessel)
        {
            NichtBewerteteZusagen = arten;
        }

        #endregion

        #region öffentliche Methoden

        public static BT_BewertungInfo Komplett
        {
            get { return new BT_BewertungInfo("Komplett", "Komplett"); }
        }

        public static BT_BewertungInfo OhneInvaliden
        {
            get { return new BT_BewertungInfo("OhneInvalide", "Ohne Invalidenversorgung", BT_ST_Versorgungsart.Berufsunfaehigkeit); }
        }

        public static BT_BewertungInfo OhneHinterblieben
        {
            get { return new BT_BewertungInfo("OhneHinterblieben", "Ohne Hinterbliebenenversorgung", BT_ST_Versorgungsart.Tod); }
        }

        public static BT_BewertungInfo OhneInvalidenUndHinterblieben
        {
            get { return new BT_BewertungInfo("OhneInvUndHibli", "Ohne Invaliden- und Hinterbliebenenversorgung", 
            BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Versorgungsart.Tod); }
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Each lookup calls this again, so every call builds four new instances.
        /// </summary>
        static public IEnumerable<BT_BewertungInfo> Alle()
        {
            yield return Komplett;
            yield return OhneInvaliden;
            yield return OhneHinterblieben;
            yield return OhneInvalidenUndHinterblieben;
        }

        /// <summary>
        /// Die Liste wird nicht gefiltert. Die Auswahl der Optionen ist nicht von der zu bewertenden Zusage abhängig.
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            var liste = new List<BT_AuswahlEintrag<string>>
                            {
                                Komplett.AuswahlEintrag(),
                                OhneInvaliden.AuswahlEintrag(),
                                OhneHinterblieben.AuswahlEintrag(),
                                OhneInvalidenUndHinterblieben.AuswahlEintrag()
                            };
            return liste;
        }

        public static void FuelleBipro(String schluessel, BT_TaldazaBilanzfoermig taldazaBilanz)
        {
            // The list is cleared first so that an unknown key leaves no exclusions behind. For
            // example, the key of OhneInvalidenUndHinterblieben leaves NichtBewertung holding
            // Berufsunfaehigkeit and Tod, while an unmatched key leaves it empty.
            taldazaBilanz.NichtBewertung.Clear();
            var info = Create(schluessel);
            if (info != null)
                taldazaBilanz.NichtBewertung.AddRange(info.NichtBewerteteZusagen);
        }

        /// <summary>
        /// Die Info liefert die zur Art der mTaldaza nicht zu bewertenden Zusagen.
        /// </summary>
        /// <param name="taldazaBilanz"></param>
        /// <returns></returns>
        public static BT_BewertungInfo Create(BT_TaldazaBilanzfoermig taldazaBilanz)
        {
            // Returns the first option whose exclusion set BT_AllgemeineFunktionen.HatGleicheWerte
            // reports as equal to the balance's NichtBewertung, or null if none does.
            // taldazaBilanz must not be null.
            return Alle().FirstOrDefault(x => BT_AllgemeineFunktionen.HatGleicheWerte(x.NichtBewerteteZusagen,taldazaBilanz.NichtBewertung));
        }

        private static BT_BewertungInfo Create(string schluessel)
        {
            // Uses an exact, case-sensitive string comparison against each option's key; an
            // unknown key returns null.
            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        #endregion
    }
}
