/*
 * Maps the three choices for the employer consultation form to and from the two nullable flags
 * Vorhanden and Beratungsverzicht on BT_BeratungArbeitgeber. GetAuswahlliste builds the choice
 * list from Alle. FuelleBipro writes the flags for a chosen key, and Create reads the flags back
 * into the matching entry. Each property returns a new instance, so entries are matched by key or
 * flag values, not by reference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AgVorhandenInfo : BT_InfoBasis
    {
        private BT_AgVorhandenInfo(string text, bool istVorhanden , bool istBeratungsverzicht) : base(text)
        {
            IstVorhanden = istVorhanden;
            IstBeratungsverzicht = istBeratungsverzicht;
        }

        /// <summary>
        /// The flag pair identifies the entry: (false,false), (true,false) and (false,true);
        /// (true,true) belongs to none.
        /// </summary>
        private bool IstVorhanden { get; set; }
        private bool IstBeratungsverzicht { get; set; }

        public static BT_AgVorhandenInfo NichtVorhandenOderErneuern
        {
            get { return new BT_AgVorhandenInfo("AG-Bogen anzeigen", false , false); }
        }
        public static BT_AgVorhandenInfo Vorhanden
        {
            get { return new BT_AgVorhandenInfo("AG-Bogen ist bereits vorhanden (s. PDF)", true , false); }
        }
        public static BT_AgVorhandenInfo Beratungsverzicht
        {
            get { return new BT_AgVorhandenInfo("Beratungsverzicht AG", false , true); }
        }
        public static IEnumerable<BT_AgVorhandenInfo> Alle()
        {
            yield return NichtVorhandenOderErneuern;
            yield return Vorhanden;
            yield return Beratungsverzicht;
        }

        public static List<BT_AuswahlEintrag<string>> GetAuswahlliste()
        {
            var liste = new List<BT_AuswahlEintrag<string>>();
            foreach (var artDerRueckdeckung in Alle())
                liste.Add(artDerRueckdeckung.AuswahlEintrag());
            return liste;
        }

        /// <summary>
        /// A key that matches no entry, including null, resets both flags to null, so the form
        /// reads as not yet chosen.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_BeratungArbeitgeber beratungAg)
        {
            if(beratungAg == null)
                return;

            var info = Alle().FirstOrDefault(x => x.Schluessel == auswahl);
            if(info == null)
                beratungAg.Vorhanden = beratungAg.Beratungsverzicht = null;
            else
            {
                beratungAg.Vorhanden = info.IstVorhanden;
                beratungAg.Beratungsverzicht = info.IstBeratungsverzicht;
            }
        }
        /// <summary>
        /// Returns null when either flag is still null or the combination matches no entry. For
        /// example, Vorhanden=true with Beratungsverzicht=false gives Vorhanden, while true with
        /// true gives null.
        /// </summary>
        public static BT_AgVorhandenInfo Create(BT_BeratungArbeitgeber beratungAg)
        {
            if ((beratungAg == null) || (!beratungAg.Vorhanden.HasValue) || (!beratungAg.Beratungsverzicht.HasValue))
                return null;

            var item = Alle().FirstOrDefault(x => x.IstVorhanden == beratungAg.Vorhanden.Value && x.IstBeratungsverzicht == beratungAg.Beratungsverzicht.Value);
            return item;
        }
    }
}
