/*
 * Offers three choices for how the Rückdeckung's Ablauf relates to the (Alters-)Leistungsbeginn.
 * Each choice pairs a display text, a string key and a BT_ST_AblaufRueckdeckung value. GetListe
 * decides which choices fit a person and a Zusage. The Create overloads turn a stored enum value
 * or a key back into a choice. FuelleBipro writes a chosen key's enum value into the Zusage's
 * TarifOptimierung.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavBasis.Auswahllisten
{
    public class BT_AblaufRueckdeckungInfo : BL.Basis.BT_InfoMitSchluessel
    {

        /// <summary>
        /// Private, so the three static properties below are the only source of instances.
        /// </summary>
        private BT_AblaufRueckdeckungInfo(string text, string schluessel, BT_ST_AblaufRueckdeckung ablauf) : base(text, schluessel)
        {
            Ablauf=ablauf;
        }

        #region property
        public BT_ST_AblaufRueckdeckung Ablauf { get; set; }
        #endregion

        #region Create

        /// <summary>
        /// Each access builds a new instance, so code must match by Ablauf or Schluessel, not by
        /// reference.
        /// </summary>
        public static BT_AblaufRueckdeckungInfo Gleich
        {
            get { return new BT_AblaufRueckdeckungInfo("Gleich (Alters-)Leistungsbeginn","Gleich",BT_ST_AblaufRueckdeckung.GleichLeistungsbeginn); }
        }

        public static BT_AblaufRueckdeckungInfo Spaetestens
        {
            get { return new BT_AblaufRueckdeckungInfo("Spätestens (Alters-)Leistungsbeginn","Spaetestens",BT_ST_AblaufRueckdeckung.SpaetestensLeistungsbeginn); }
        }

        public static BT_AblaufRueckdeckungInfo Fruehestens
        {
            get { return new BT_AblaufRueckdeckungInfo("Frühestens (Alters-)Leistungsbeginn","Fruehestens",BT_ST_AblaufRueckdeckung.FruehestensLeistungsbeginn); }
        }

        #endregion
       
        public BT_AuswahlEintrag<string> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<string>(Schluessel,Text); }
        }

        /// <summary>
        /// person is dereferenced without a null check. A Rentner gets only Fruehestens. A
        /// fixed-date Rentenbeginn, an Einmalig_6 premium, or a paid Witwenversorgung with
        /// Einmalig_6 payout removes Gleich. Otherwise, including a null zusage, all three are
        /// offered.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetListe(BT_Person person, BT_Zusage zusage)
        {
            if (person.HatStatusRentner())
            {
                return new List<BT_AuswahlEintrag<string>>() {Fruehestens.Auswahleintrag};
            }

            if (zusage!=null)
            {
                BT_WitwenVersorgung wv = zusage.GetVersorgung<BT_WitwenVersorgung>(false);

                //Rentenbeginn
                if (zusage.AltersleistungsBeginn!=null && zusage.AltersleistungsBeginn.ArtID==BT_ST_VorgabeRentenbeginn.FestesDatum)
                {
                    return new List<BT_AuswahlEintrag<string>>() { Spaetestens.Auswahleintrag, Fruehestens.Auswahleintrag };
                }
                //Einmalbeitrag
                if (zusage.TarifOptimierung!=null && zusage.TarifOptimierung.Beitrag!=null && zusage.TarifOptimierung.Beitrag.Zahlungsweise==BT_ST_Zahlungsweise.Einmalig_6)
                {
                    return new List<BT_AuswahlEintrag<string>>() { Spaetestens.Auswahleintrag, Fruehestens.Auswahleintrag };
                }
                // Missing values count as 0, so Betrag null with Prozentsatz 5 still qualifies,
                // while both null or both 0 do not.
                if (wv!=null && wv.Auszahlungsweise==BT_ST_Zahlungsweise.Einmalig_6 && ((wv.Betrag??0)>0 || (wv.Prozentsatz??0)>0))
                {
                    return new List<BT_AuswahlEintrag<string>>() { Spaetestens.Auswahleintrag, Fruehestens.Auswahleintrag };
                }
            }

            return new List<BT_AuswahlEintrag<string>>() {Gleich.Auswahleintrag, Spaetestens.Auswahleintrag, Fruehestens.Auswahleintrag};

        }

        public static IEnumerable<BT_AblaufRueckdeckungInfo> Alle()
        {
            yield return Gleich;
            yield return Spaetestens;
            yield return Fruehestens;
        }

        public static string GetSchluessel(BT_TarifOptimierung top)
        {
            BT_AblaufRueckdeckungInfo info = Create(top);
            return info!=null ? info.Schluessel : null;
        }

        public static BT_AblaufRueckdeckungInfo Create(BT_TarifOptimierung top)
        {
            if (top == null || top.AblaufDerRueckdeckung==null) return null;

            // Returns null when the stored value matches none of the three choices.
            return Alle().FirstOrDefault(x => x.Ablauf == top.AblaufDerRueckdeckung);
        }

        public static BT_AblaufRueckdeckungInfo Create(string schluessel)
        {
            if (string.IsNullOrWhiteSpace(schluessel)) return null;

            // Exact, case-sensitive comparison against "Gleich", "Spaetestens" and "Fruehestens".
            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        public static void FuelleBipro(string schluessel, BT_Zusage zusage)
        {
            // An unknown key makes Create return null, and the other overload then leaves zusage
            // unchanged.
            if (string.IsNullOrEmpty(schluessel) || zusage==null) return;
            FuelleBipro(Create(schluessel), zusage);
        }

        public static void FuelleBipro(BT_AblaufRueckdeckungInfo info, BT_Zusage zusage)
        {
            if (info == null || zusage == null) return;

            // Creates the TarifOptimierung only when it is missing, so an existing one keeps all
            // its other fields.
            if (zusage.TarifOptimierung==null) zusage.TarifOptimierung=new BT_TarifOptimierung();
            zusage.TarifOptimierung.AblaufDerRueckdeckung = info.Ablauf;
        }
    }
}
