/*
 * Maps a payout method (monthly pension or lump sum) between the enum value stored on a contract's
 * benefit module and display text from a fixed option list. Each Create overload ends in either
 * the enum-based or the text-based path. Both paths look up entries from the parameterless
 * Liste(), which holds only Monatlich_8 and Einmalig_6. FuelleBipro goes the other way and writes
 * a chosen text back onto the benefit module matching a coverage type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_AuszahlungInfo : BT_InfoBasis
    {
        public BT_ST_Zahlungsweise Auszahlungsweise { get; private set; }

        BT_AuszahlungInfo(string text, BT_ST_Zahlungsweise auszahlungsweise)
            : base(text)
        {
            Auszahlungsweise = auszahlungsweise;
        }

        /// <summary>
        /// Only enum values that appear in Liste() produce an instance, with the list's label as
        /// text; any other value or null yields null.
        /// </summary>
        public static BT_AuszahlungInfo Create(BT_ST_Zahlungsweise? auszahlungsweise)
        {
            if (auszahlungsweise == null)
                return null;
            var beste = Liste().FirstOrDefault(x => x.Schluessel == auszahlungsweise.Value.ToString());
            return beste != null ? new BT_AuszahlungInfo(beste.Wert, auszahlungsweise.Value) : null;
        }

        /// <summary>
        /// A display label such as "Kapital" is first turned into its key "Einmalig_6" and then
        /// parsed. Text that matches no label is tried directly as an enum member name,
        /// case-sensitively, so any member of the enum is accepted here. Unlike the enum overload,
        /// the resulting instance carries the key, not the label, as its text.
        /// </summary>
        public static BT_AuszahlungInfo Create(string text)
        {
            if (String.IsNullOrEmpty(text))
                return null;

            var mit = Liste().FirstOrDefault(x => x.Wert == text);
            if (mit != null)
                text = mit.Schluessel;

            // ReSharper disable PossibleNullReferenceException
            if (Enum.GetNames(typeof (BT_ST_Zahlungsweise)).Contains(text))
            {
                var erg = (BT_ST_Zahlungsweise) Enum.Parse(typeof (BT_ST_Zahlungsweise), text);
                return new BT_AuszahlungInfo(text, erg);
            }
            return null;
            // ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// Picks the first benefit module whose ArtID equals the given coverage type; modules with
        /// no ArtID are skipped.
        /// </summary>
        public static BT_AuszahlungInfo Create(BT_BestehenderVertrag bestehenderVertrag, BT_ST_Versorgungsart versorgungsart)
        {
            if (bestehenderVertrag == null)
                return null;
            var leistung = bestehenderVertrag.Leistung.FirstOrDefault(x => x.ArtID.HasValue && x.ArtID.Value == versorgungsart);
            if (leistung == null)
                return null;
            return Create(leistung.Auszahlungsweise);
        }

        /// <summary>
        /// A new benefit module is added only when the text is recognized and none exists for the
        /// coverage type. An existing module gets its payout method cleared when the text is empty
        /// or unrecognized.
        /// </summary>
        public static void FuelleBipro(string auszahlungsArt, BT_ST_Versorgungsart versorgungsart, BT_BestehenderVertrag bestehenderVertrag)
        {
            if (bestehenderVertrag == null)
                return;
            var auszahlungsInfo = Create(auszahlungsArt);
            var leistung = bestehenderVertrag.Leistung.FirstOrDefault(x => x.ArtID.HasValue && x.ArtID.Value == versorgungsart);
            if (auszahlungsInfo != null && leistung == null)
            {
                leistung = new BT_Leistungsbaustein(){ArtID = versorgungsart};
                bestehenderVertrag.Leistung.Add(leistung);
            }
            if (leistung != null)
                leistung.Auszahlungsweise = auszahlungsInfo != null ? auszahlungsInfo.Auszahlungsweise : (BT_ST_Zahlungsweise?) null;
        }

        /// <summary>
        /// The lump-sum entry is offered only for dread disease, with a different label than in the
        /// parameterless list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(bool istDreadDisease)
        {
            var erg = new List<BT_AuswahlEintrag<string>>
                {
                    new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Monatlich_8.ToString(), "Rente mtl.")
                };
            
            if (istDreadDisease)
                erg.Add(new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Einmalig_6.ToString(), "Einmalige Leistung"));

            return erg;
        }

        /// <summary>
        /// Serves as the lookup table for both Create paths, so label changes here change which
        /// texts are recognized.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            return new List<BT_AuswahlEintrag<string>>
                {
                    new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Monatlich_8.ToString(), "Rente mtl."),
                    new BT_AuswahlEintrag<string>(BT_ST_Zahlungsweise.Einmalig_6.ToString(), "Kapital")
                };
        }
    }
}
