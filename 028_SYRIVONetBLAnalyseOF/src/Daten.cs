/*
 * Maps payment mode and desired pension start between enum values, selection-list text and the
 * BiPRO data model. BT_ZahlweiseInfo resolves a payment mode from its enum or from text via
 * BT_Auswahllisten.Zahlungsweisen, and FuelleBipro writes it to a product module.
 * BT_RentenBeginnInfo pairs a pension start kind with whether the person is a civil servant. It
 * reads that choice from a person's analysis partner data, writes it back, and offers the
 * selection list that matches the person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.VersorgungBasis;


namespace SYRIVO.Net.BL.AnalyseOF
{

    public class BT_ZahlweiseInfo : BT_InfoBasis
    {

        private readonly BT_ST_Zahlungsweise zahlungsweise;

        private BT_ZahlweiseInfo(string text, BT_ST_Zahlungsweise zw)
            : base(text)
        {
            zahlungsweise = zw;
        }

        public BT_ST_Zahlungsweise Zahlungsweise
        {
            get { return zahlungsweise; }
        }

        /// <summary>
        /// Returns null for a missing value or when no selection entry has the enum name as its
        /// Schluessel; otherwise the entry's Wert becomes the text.
        /// </summary>
        public static BT_ZahlweiseInfo Create(BT_ST_Zahlungsweise? zahlungsweise)
        {
            if (!zahlungsweise.HasValue)
            {
                return null;
            }

            var e = BT_Auswahllisten.Zahlungsweisen.FirstOrDefault(x => x.Schluessel == zahlungsweise.Value.ToString());

            return e != null ? new BT_ZahlweiseInfo(e.Wert, zahlungsweise.Value) : null;
        }

        /// <summary>
        /// Accepts either display text or key. If the text matches an entry's Wert, it is swapped
        /// for that entry's Schluessel before parsing. For example, a Wert whose entry has key K
        /// parses K and keeps the Wert as text.
        /// </summary>
        public static BT_ZahlweiseInfo Create(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return null;
            }

            var eintrag = BT_Auswahllisten.Zahlungsweisen.FirstOrDefault(x => x.Wert == text);
            if (eintrag != null)
            {
                text = eintrag.Schluessel;
            }

            BT_ST_Zahlungsweise zw;

            // Enum.TryParse also accepts numeric strings, and text not found in the list is kept
            // unchanged as the display text.
            return Enum.TryParse(text, out zw) ? new BT_ZahlweiseInfo(eintrag != null ? eintrag.Wert : text, zw) : null;
        }

        /// <summary>
        /// A null module is ignored; empty or unparseable text sets the payment mode to null.
        /// </summary>
        public static void FuelleBipro(string zahlweise, BT_Produktbaustein vertrag)
        {
            if (vertrag == null)
            {
                return;
            }

            var zahlweiseInfo = Create(zahlweise);
            vertrag.SetZahlweise(zahlweiseInfo != null ? zahlweiseInfo.Zahlungsweise : default(BT_ST_Zahlungsweise?));
        }
    }


    /// <summary>
    /// Six variants combine three start kinds with the civil-servant flag, and each pension variant
    /// has the same RentenBeginnArt as its GRV counterpart.
    /// </summary>
    public class BT_RentenBeginnInfo : BT_InfoBasis
    {

        public BT_ST_RentenBeginn RentenBeginnArt { get; private set; }

        public bool? IstBeamter { get; private set; }

        /// <summary>
        /// Only the start kind forms the key, so a pension variant and its GRV counterpart share
        /// one Schluessel.
        /// </summary>
        public override string Schluessel
        {
            get { return RentenBeginnArt.ToString(); }
        }

        private BT_RentenBeginnInfo(string text, BT_ST_RentenBeginn rentenBeginnArt, bool? istBeamter)
            : base(text)
        {
            RentenBeginnArt = rentenBeginnArt;
            IstBeamter = istBeamter;
        }

        /// <summary>
        /// Each accessor builds a new instance on every call; lookups compare field values, not
        /// references.
        /// </summary>
        private static BT_RentenBeginnInfo GrvRegelalter
        {
            get { return new BT_RentenBeginnInfo("Beginn der GRV-Regelaltersrente", BT_ST_RentenBeginn.GrvRegelalter, false); }
        }

        public static BT_RentenBeginnInfo PensionRegelalter
        {
            get { return new BT_RentenBeginnInfo("Beginn der Regel-Pension", BT_ST_RentenBeginn.GrvRegelalter, true); }
        }

        static public BT_RentenBeginnInfo PensionFruehestMoeglich
        {
            get { return new BT_RentenBeginnInfo("Frühstmöglicher Pension-Beginn", BT_ST_RentenBeginn.FruehstmoeglicheGrv, true); }
        }

        private static BT_RentenBeginnInfo GrvFruehestMoeglich
        {
            get { return new BT_RentenBeginnInfo("Frühstmöglicher GRV-Rentenbeginn", BT_ST_RentenBeginn.FruehstmoeglicheGrv, false); }
        }

        private static BT_RentenBeginnInfo PensionIndividuell
        {
            get { return new BT_RentenBeginnInfo("Gewünschter Pension-Beginn", BT_ST_RentenBeginn.Individuell, true); }
        }

        private static BT_RentenBeginnInfo Individuell
        {
            get { return new BT_RentenBeginnInfo("Gewünschter Rentenbeginn", BT_ST_RentenBeginn.Individuell, false); }
        }

        /// <summary>
        /// For each start kind the non-civil-servant variant is yielded first, so a lookup by key
        /// alone returns that variant.
        /// </summary>
        private static IEnumerable<BT_RentenBeginnInfo> Alle()
        {
            yield return GrvRegelalter;
            yield return PensionRegelalter;
            yield return GrvFruehestMoeglich;
            yield return PensionFruehestMoeglich;
            yield return Individuell;
            yield return PensionIndividuell;
        }

        /// <summary>
        /// Lifted comparison means a null start kind or a null flag matches nothing and yields
        /// null.
        /// </summary>
        private static BT_RentenBeginnInfo Create(BT_ST_RentenBeginn? rentenBeginnArt, bool? istBeamter)
        {
            return Alle().FirstOrDefault(x => (x.RentenBeginnArt == rentenBeginnArt) && (x.IstBeamter == istBeamter));
        }

        /// <summary>
        /// Unknown or null text yields null; because keys are shared, only RentenBeginnArt of the
        /// result is meaningful to callers.
        /// </summary>
        private static BT_RentenBeginnInfo Create(string text)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Returns null when the person or its analysis partner data is missing or the stored
        /// combination has no variant.
        /// </summary>
        public static BT_RentenBeginnInfo Create(BT_Person person)
        {
            BT_RentenBeginnInfo rbi = null;
            BT_AnalysePartnerDaten apd = person != null ? person.GetAnalysePartnerDaten() : null;

            if (apd != null)
            {
                rbi = Create(apd.GewuenschterRentenbeginnVorgabe, person.IstBeamter());
            }

            return rbi;
        }

        /// <summary>
        /// A null person throws ArgumentNullException. An unknown key clears an existing setting
        /// but never creates partner data. A known key stores the start kind first, then calls
        /// BelegeGewuenschtenRentenBeginn with the person.
        /// </summary>
        public static void FuelleBipro(string rentenBeginnVorgabeArt, BT_Person person)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "RentenBeginnInfo.FuelleBipro benötigt gültige BiPRO-Person");
            }

            var rbi = Create(rentenBeginnVorgabeArt);

            var apd = person.GetAnalysePartnerDaten();
            if (apd == null && rbi != null)
            {
                apd = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(apd);
            }

            if (apd != null)
            {
                if (rbi == null)
                {
                    apd.GewuenschterRentenbeginnVorgabe = null;
                }
                else
                {
                    apd.GewuenschterRentenbeginnVorgabe = rbi.RentenBeginnArt;
                    BT_DMErweiterung.BelegeGewuenschtenRentenBeginn(person);
                }
            }
        }

        /// <summary>
        /// A null person or a non-civil servant gets the three GRV entries; a civil servant gets
        /// the three pension entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person)
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            if ((person != null) && person.IstBeamter())
            {
                result.Add(PensionRegelalter.AuswahlEintrag());
                result.Add(PensionFruehestMoeglich.AuswahlEintrag());
                result.Add(PensionIndividuell.AuswahlEintrag());
            }
            else
            {
                result.Add(GrvRegelalter.AuswahlEintrag());
                result.Add(GrvFruehestMoeglich.AuswahlEintrag());
                result.Add(Individuell.AuswahlEintrag());
            }

            return result;
        }
    }
}
