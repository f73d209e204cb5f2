/*
 * Describes one product line for civil-servant loans, keyed by a tariff code, and maps between a
 * sales product, a display text and that key. Alle yields the single entry, the Create overloads
 * search it, and Liste offers it as a selection entry once the life product has a main insurance.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BeamtendarlehenProduktlinie : BT_InfoMitSchluessel
    {
        public const string TarifFuerBeamte = "N2904CR Konventionelle PrivatRente, Todesfallleistung, Rentengarantiezeit";

        /// <summary>
        /// The key is assigned to Schluessel again after the base constructor runs, so lookups by
        /// Schluessel see the first argument.
        /// </summary>
        public BT_BeamtendarlehenProduktlinie(string _schluessel, string _text)
            : base(_text, _schluessel)
        {
            Schluessel = _schluessel;
        }

        /// <summary>
        /// A new instance is built on every access, so the lookups below compare fields and not
        /// references.
        /// </summary>
        public static BT_BeamtendarlehenProduktlinie Beamte { get { return new BT_BeamtendarlehenProduktlinie(TarifFuerBeamte, "Comfort-Rente mit Todesfallschutz"); } }

        public static IEnumerable<BT_BeamtendarlehenProduktlinie> Alle()
        {
            yield return Beamte;
        }

        public static BT_BeamtendarlehenProduktlinie Create(BT_Verkaufsprodukt _produkt)
        {
            // Gives null when the product's Kurzbeschreibung matches no key.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _produkt.Kurzbeschreibung);
        }

        public static string Create(string _wert)
        {
            BT_BeamtendarlehenProduktlinie info = Alle().FirstOrDefault(_info => _info.Text == _wert);
            return info == null ? null : info.Schluessel;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            // A null product yields one null element rather than an empty sequence, so callers
            // must cope with a null entry.
            if (_lebenProdukt == null)
            {
                yield return null;
                yield break;
            }

            if (_lebenProdukt.GetHauptVersicherung() != null)
                yield return Beamte.AuswahlEintrag();
        }
    }
}
