/*
 * Describes the fixed funeral provision models, each with a key, display text, euro amount and
 * variant, and offers them as selection lists. Every static property builds a fresh instance, and
 * Alle fixes the order Plus, Standard, Classic, Tradition, Individuell. A chosen key is written
 * into the main insurance's BestattungVorsorge entry as a variant plus an amount. The Create
 * overloads and LeseBipro map a key, a variant or a stored entry back to a model.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge
{
    public class BT_BestattungsgeldModellInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// This constructor is private, so only the five models below exist; note that the base
        /// takes the text before the key.
        /// </summary>
        BT_BestattungsgeldModellInfo(string _schluessel, string _text, int? _wert, BT_ST_BestattungVorsorgeVariante _variante) : base(_text, _schluessel)
        {
            Wert = _wert;
            Variante = _variante;
        }

        public int? Wert { get; set; }

        public BT_ST_BestattungVorsorgeVariante Variante { get; set; }

        public static BT_BestattungsgeldModellInfo Standard
        {
            get { return new BT_BestattungsgeldModellInfo("Standard", "Standard", 2500, BT_ST_BestattungVorsorgeVariante.Standard); }
        }

        public static BT_BestattungsgeldModellInfo Classic
        {
            get { return new BT_BestattungsgeldModellInfo("Classic", "Classic", 3500, BT_ST_BestattungVorsorgeVariante.Classic); }
        }

        public static BT_BestattungsgeldModellInfo Tradition
        {
            get { return new BT_BestattungsgeldModellInfo("Tradition", "Tradition", 4500, BT_ST_BestattungVorsorgeVariante.Tradition); }
        }

        public static BT_BestattungsgeldModellInfo Plus
        {
            get { return new BT_BestattungsgeldModellInfo("Plus", "Plus", 6500, BT_ST_BestattungVorsorgeVariante.Plus); }
        }

        /// <summary>
        /// Has no amount, so its selection text is just the name, and writing it stores a null
        /// amount.
        /// </summary>
        public static BT_BestattungsgeldModellInfo Individuell
        {
            get { return new BT_BestattungsgeldModellInfo("Individuell", "Individuell", null, BT_ST_BestattungVorsorgeVariante.Individuell); }
        }

        public static IEnumerable<BT_BestattungsgeldModellInfo> Alle()
        {
            yield return Plus;
            yield return Standard;
            yield return Classic;
            yield return Tradition;
            yield return Individuell;
        }
        
        /// <summary>
        /// When there is an amount, the text gets the German-grouped sum; for example, Standard
        /// shows "Standard 2.500 EUR".
        /// </summary>
        public override BT_AuswahlEintrag<string> AuswahlEintrag()
        {
            var text = Wert == null ? Text : Text + " " + Wert.Value.ToString("00,0", new System.Globalization.CultureInfo("de-DE")) + " EUR";

            return new BT_AuswahlEintrag<string>(Schluessel, text);
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            return Alle().Select(x => x.AuswahlEintrag());
        }

        /// <summary>
        /// Same order as Alle, but without Individuell.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> AuswahllisteAngebotKompakt()
        {
            yield return Plus.AuswahlEintrag();
            yield return Standard.AuswahlEintrag();
            yield return Classic.AuswahlEintrag();
            yield return Tradition.AuswahlEintrag();
        }

        #region Convert
        /// <summary>
        /// An unknown key leaves the product unchanged. Otherwise the first BestattungVorsorge
        /// entry is reused or appended, and both its variant and amount are overwritten.
        /// BT_BestattungsgeldInEurInfo writes its BestattungsgeldInEUR amount to this same entry,
        /// so whichever call runs last decides the stored amount.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_Produkt _produkt)
        {
            var hv = _produkt.GetHauptVersicherung();
            var result = Create(auswahl);
            if (result == null)
            {
                return;
            }

            var vsol = hv.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (vsol == null)
            {
                vsol = new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge };
                hv.VersicherungssummeOderLeistung.Add(vsol);
            }

            vsol.BestattungVorsorgeVariante = result.Variante;
            vsol.Wert = result.Wert;
        }

        /// <summary>
        /// SingleOrDefault gives null for an unknown key; the five keys are distinct, so no key
        /// matches twice.
        /// </summary>
        public static BT_BestattungsgeldModellInfo Create(string _schluessel)
        {
            return Alle().SingleOrDefault(x => x.Schluessel == _schluessel);
        }
        
        /// <summary>
        /// A null variant matches no model and gives null.
        /// </summary>
        public static BT_BestattungsgeldModellInfo Create(BT_ST_BestattungVorsorgeVariante? _variante)
        {
            return Alle().SingleOrDefault(x => x.Variante == _variante);
        }

        /// <summary>
        /// Gives null when there is no BestattungVorsorge entry, or when its variant matches no
        /// model.
        /// </summary>
        public static BT_BestattungsgeldModellInfo Create(BT_Elementarprodukt _hv)
        {
            var vsol = _hv.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (vsol != null)
            {
                return Create(vsol.BestattungVorsorgeVariante);
            }

            return null;
        }

        /// <summary>
        /// Gives the key of the model that matches the stored variant, or null when there is no
        /// entry or no variant.
        /// </summary>
        public static string LeseBipro(BT_Produkt _produkt)
        {
            var vsol = _produkt.GetHauptVersicherung().VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (vsol == null || vsol.BestattungVorsorgeVariante == null)
            {
                return null;
            }

            return Create(vsol.BestattungVorsorgeVariante.Value).Schluessel;
        }
        #endregion
    }
}
