/*
 * Maps the Anlageform of an asset contract to display entries and back, using the enum member name
 * as the key. Alle builds eight fresh entries, and the two Create overloads look one up by enum
 * value or by key. Liste offers the entries for selection, and FuelleBiPro stores a chosen key
 * into a contract, creating that contract when needed.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public class BT_VermoegenArtInfo : BT_InfoBasis
    {
        public BT_ST_Anlageform Anlageform { get; set; }

        private BT_VermoegenArtInfo(string text, BT_ST_Anlageform anlageform)
            : base(text)
        {
            Anlageform = anlageform;
        }
        /// <summary>
        /// Computed from Anlageform rather than stored, so the key always follows the enum name;
        /// the base class receives only the text.
        /// </summary>
        private string Schluessel()
        {
            return Anlageform.ToString();
        }

        private static BT_VermoegenArtInfo SparbuchTagegeld
        {
            get { return new BT_VermoegenArtInfo("Sparbuch, Tagegeld", BT_ST_Anlageform.Sparbuch); }
        }
        private static BT_VermoegenArtInfo Fondssparplan
        {
            get { return new BT_VermoegenArtInfo("Fondssparplan", BT_ST_Anlageform.Fondssparplan); }
        }
        private static BT_VermoegenArtInfo Banksparplan
        {
            get { return new BT_VermoegenArtInfo("Banksparplan", BT_ST_Anlageform.Banksparplan); }
        }
        private static BT_VermoegenArtInfo Bausparvertrag
        {
            get { return new BT_VermoegenArtInfo("Bausparvertrag", BT_ST_Anlageform.Bausparvertrag); }
        }
        private static BT_VermoegenArtInfo Vwl
        {
            get { return new BT_VermoegenArtInfo("Vermögenswirksame Leistungen", BT_ST_Anlageform.VermoegenswirksameLeistungen_VWL); }
        }
        internal static BT_VermoegenArtInfo SonstigesVermoegen
        {
            get
            {
                return new BT_VermoegenArtInfo("Sonstige Vermögensanlage",
                                               BT_ST_Anlageform.Sonstige);
            }
        }
        internal static BT_VermoegenArtInfo SonstigeVersicherung
        {
            get
            {
                return new BT_VermoegenArtInfo("Sonstige Versicherung", BT_ST_Anlageform.SonstigeVersicherung);
            }
        }
        internal static BT_VermoegenArtInfo Immobilie
        {
            get { return new BT_VermoegenArtInfo("Immobilie", BT_ST_Anlageform.Immobilie); }
        }


        /// <summary>
        /// Returns a new array of new instances on each access, and its order sets the order of
        /// Liste.
        /// </summary>
        private static IEnumerable<BT_VermoegenArtInfo> Alle
        {
            get
            {
                return new[]
                    {
                        SparbuchTagegeld, Fondssparplan, Banksparplan, Bausparvertrag, Vwl, SonstigesVermoegen,
                        SonstigeVersicherung, Immobilie
                    };
            }
        }
        /// <summary>
        /// A null contract, or one whose ArtID is null or matches no entry, gives null.
        /// </summary>
        internal static BT_VermoegenArtInfo Create(BT_KapitalVertrag kapitalVertrag)
        {
            if(kapitalVertrag == null)
            {
                return null;
            }
            return Alle.FirstOrDefault(x => x.Anlageform == kapitalVertrag.ArtID);
        }
        public static string ComboBoxEintrag(BT_KapitalVertrag kapitalVertrag)
        {
            BT_VermoegenArtInfo art = Create(kapitalVertrag);
            // Null when the contract is null or its type is unknown.
            return art?.Schluessel();
        }
        public static BT_VermoegenArtInfo Create(string text)
        {
            if(string.IsNullOrEmpty(text))
            {
                return null;
            }
            return Alle.FirstOrDefault(x => x.Schluessel() == text);
        }
        /// <summary>
        /// A new contract is created and added to BestehenderVertrag only when the text resolves,
        /// no contract is passed and partner data exists; the created contract is not handed back
        /// to the caller.
        /// </summary>
        public static void FuelleBiPro(string anlageFormText, BT_KapitalVertrag kapitalVertrag, BT_AnalysePartnerDaten analysePartnerDaten)
        {
            BT_VermoegenArtInfo anlageForm = Create(anlageFormText);
            if (anlageForm != null && kapitalVertrag == null && analysePartnerDaten != null)
            {
                kapitalVertrag = new BT_KapitalVertrag();
                analysePartnerDaten.BestehenderVertrag.Add(kapitalVertrag);
            }
            // Text that cannot be resolved sets ArtID to null on an existing contract, clearing
            // its asset type.
            if (kapitalVertrag != null)
            {
                kapitalVertrag.ArtID = anlageForm?.Anlageform;
            }
        }
        public static List<BT_AuswahlEintrag<string>> Liste
        {
            // Each entry pairs the enum-name key with the display text; for example, Vwl becomes
            // key VermoegenswirksameLeistungen_VWL with text Vermögenswirksame Leistungen.
            get { return Alle.Select(x => new BT_AuswahlEintrag<string>(x.Schluessel(), x.Text)).ToList(); }
        }
    }

}
