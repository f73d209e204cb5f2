/*
 * Offers the outsourcing variants as a choice list and turns a chosen variant into the concrete
 * past- and future-service transfer settings of a pension promise. GetAuswahlliste picks the
 * options from the insured person's status, a past-service amount and the user's rights.
 * FuelleBipro stores the selected key's variant on the outsourcing and then runs
 * SetzeUebertragungen. That method decides which parts exist, creating or discarding their
 * transfer objects. It then sets or clears the old-age, invalid and widow targets according to the
 * benefits the promise contains. Lookups search the private Alle sequence, which builds fresh
 * instances on each call.
 */
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;


namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_UebertragungsvarianteInfo : BT_InfoMitSchluessel
    {
        private BT_ST_Uebertragungsvariante variante;

        /// <summary>
        /// Here the first string is the key and the second the display text; they are handed to the
        /// base in swapped order.
        /// </summary>
        private BT_UebertragungsvarianteInfo(string schluessel, string text, BT_ST_Uebertragungsvariante variante)
            : base(text, schluessel)
        {
            Variante = variante;
        }

        private BT_ST_Uebertragungsvariante Variante
        {
            get { return variante; }
            set { variante = value; }
        }

        /// <summary>
        /// Every access builds a new instance.
        /// </summary>
        public static BT_UebertragungsvarianteInfo Vollauslagerung
        {
            get { return new BT_UebertragungsvarianteInfo("Vollauslagerung", "Vollauslagerung des Past/Future Service über TALDAZA und RALDATOR", BT_ST_Uebertragungsvariante.Vollauslagerung); }
        }

        public static BT_UebertragungsvarianteInfo TaldazaVoll
        {
            get { return new BT_UebertragungsvarianteInfo("TaldazaVoll", "Vollauslagerung des Past Service über TALDAZA", BT_ST_Uebertragungsvariante.UebertragungDesKompletten_TALDAZA); }
        }

        public static BT_UebertragungsvarianteInfo RaldatorVollPast
        {
            // RaldatorVollPast and RaldatorVollFuture share the key "RaldatorVoll" and the enum value and differ
            // only in text; lookups by key or value always return the future-service entry listed
            // in Alle.
            get { return new BT_UebertragungsvarianteInfo("RaldatorVoll", "Vollauslagerung des Past Service über RALDATOR", BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR); }
        }


        public static BT_UebertragungsvarianteInfo RaldatorVollFuture
        {
            get { return new BT_UebertragungsvarianteInfo("RaldatorVoll", "Vollauslagerung des Future Service über RALDATOR", BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR); }
        }

        public static BT_UebertragungsvarianteInfo Individuell
        {
            get { return new BT_UebertragungsvarianteInfo("Individuell", "Individuell", BT_ST_Uebertragungsvariante.Individuell); }
        }

        // ------ Sonstige Methoden Members ------

        public static BT_UebertragungsvarianteInfo Create(BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
                return null;
            // Returns null for a null outsourcing or a variant not listed in Alle; the RALDATOR
            // full variant resolves to the future-service entry.
            return Alle().FirstOrDefault(x => x.variante == auslagerung.Variante);
        }

        public static BT_UebertragungsvarianteInfo Create(string schluessel)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        public static void FuelleBipro(string schluessel, BT_Zusage zusage, BT_Person vp)
        {
            BT_Auslagerung auslagerung = zusage.GetAuslagerung(true);
            BT_UebertragungsvarianteInfo info = Create(schluessel);
            // An unknown key leaves the stored variant unchanged, but the transfers are still
            // recomputed below from whatever variant is stored.
            if (info != null)
                auslagerung.Variante = info.variante;
            SetzeUebertragungen(zusage, vp);
        }

        public static void SetzeUebertragungen(BT_Zusage zusage, BT_Person vp)
        {
            BT_Auslagerung auslagerung = zusage.GetAuslagerung(true);
            BT_UebertragungsvarianteInfo info = Create(auslagerung);
            // Example: a non-pensioner with Vollauslagerung gets iststVoll and taldazaVoll, so the
            // past part targets TALDAZA and the future part targets RALDATOR for each benefit
            // present.
            bool individuell = info != null && info.Variante == BT_ST_Uebertragungsvariante.Individuell;
            // "Vollauslagerung" and "TaldazaVoll" both move past service to TALDAZA.
            bool iststVoll = info != null && (info.Variante == BT_ST_Uebertragungsvariante.Vollauslagerung || info.Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_TALDAZA);
            // For a non-pensioner RaldatorVoll means future service to RALDATOR; vp is dereferenced here
            // without a null check once info is set.
            bool taldazaVoll = info != null && (info.Variante == BT_ST_Uebertragungsvariante.Vollauslagerung || (!vp.HatStatusRentner() && info.Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR));
            // For a pensioner RaldatorVoll instead moves past service to RALDATOR, leaving the future part
            // null.
            bool raldatorVollPast = vp != null && vp.HatStatusRentner() && info != null && info.Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR;

            // An existing past object is kept rather than replaced, so targets the user set under
            // Individuell survive; any other variant, or none, discards it.
            if (iststVoll || raldatorVollPast || individuell)
            {
                if (auslagerung.UebertragungPastService == null)
                    auslagerung.UebertragungPastService = new BT_Uebertragung();
            }
            else
                auslagerung.UebertragungPastService = null;
            // A pensioner with the RALDATOR full variant, or a null or unknown variant, ends with
            // no future object.
            if (taldazaVoll || individuell)
            {
                if (auslagerung.UebertragungFutureService == null)
                    auslagerung.UebertragungFutureService = new BT_Uebertragung();
            }
            else
                auslagerung.UebertragungFutureService = null;

            // Only the full variants overwrite targets, and each flag that writes also guarantees
            // its object was created above; Individuell leaves the user's targets as they are.
            // Without the benefit, its target is cleared on whichever part exists.
            if (zusage.HatAltersversorgung())
            {
                if (iststVoll)
                    auslagerung.UebertragungPastService.Alter = BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA;
                else if (raldatorVollPast)
                    auslagerung.UebertragungPastService.Alter = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
                if (taldazaVoll)
                    auslagerung.UebertragungFutureService.Alter = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
            }
            else
            {
                if (auslagerung.UebertragungPastService != null)
                    auslagerung.UebertragungPastService.Alter = null;
                if (auslagerung.UebertragungFutureService != null)
                    auslagerung.UebertragungFutureService.Alter = null;
            }

            // Invalid benefits follow the same rule as old-age benefits.
            if (zusage.HatInvalidenversorgung())
            {
                if (iststVoll)
                    auslagerung.UebertragungPastService.Invaliden = BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA;
                else if (raldatorVollPast)
                    auslagerung.UebertragungPastService.Invaliden = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
                if (taldazaVoll)
                    auslagerung.UebertragungFutureService.Invaliden = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
            }
            else
            {
                if (auslagerung.UebertragungPastService != null)
                    auslagerung.UebertragungPastService.Invaliden = null;
                if (auslagerung.UebertragungFutureService != null)
                    auslagerung.UebertragungFutureService.Invaliden = null;
            }


            // Widow benefits follow the same rule, so after the call every part's targets match
            // the benefits the promise contains.
            if (zusage.HatWitwenversorgung())
            {
                if (iststVoll)
                    auslagerung.UebertragungPastService.Witwen = BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA;
                else if (raldatorVollPast)
                    auslagerung.UebertragungPastService.Witwen = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
                if (taldazaVoll)
                    auslagerung.UebertragungFutureService.Witwen = BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR;
            }
            else
            {
                if (auslagerung.UebertragungPastService != null)
                    auslagerung.UebertragungPastService.Witwen = null;
                if (auslagerung.UebertragungFutureService != null)
                    auslagerung.UebertragungFutureService.Witwen = null;
            }


        }

        /// <summary>
        /// Offers variants by status: pensioners get past-service options incl. RALDATOR, departed
        /// employees TALDAZA only, others future options plus past options only when a past-service
        /// amount exists.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahlliste(BT_Person vp, BT_PastService pastService, IBT_Benutzer benutzer)
        {
            // A null vp counts as neither pensioner nor departed and falls to the last branch; the
            // pensioner check comes first, so it wins if both apply.
            var istRentner = vp != null && vp.HatStatusRentner();
            var istAusgeschiedener = vp != null && vp.IstAusgeschiedener();
            var ergebnis = new List<BT_AuswahlEintrag<string>>();
            if (istRentner)
            {
                ergebnis.Add(TaldazaVoll.AuswahlEintrag());
                ergebnis.Add(RaldatorVollPast.AuswahlEintrag());
                ergebnis.Add(Individuell.AuswahlEintrag());
            }
            else if (istAusgeschiedener)
            {
                ergebnis.Add(TaldazaVoll.AuswahlEintrag());
                ergebnis.Add(Individuell.AuswahlEintrag());
            }
            else 
            {
                // pastService is only dereferenced here, and benutzer only when an amount exists,
                // so both must be non-null for active employees.
                if (pastService.HatPastServiceBetrag())
                {
               // Full outsourcing via TALDAZA and RALDATOR needs the RALDATOR benefit-promise right.
               if (benutzer.IstRechtVorhanden( BT_Rechtezugriff.Bav_AuslagerungRaldatorLeistungszusage))
                        ergebnis.Add(Vollauslagerung.AuswahlEintrag());
                    ergebnis.Add(TaldazaVoll.AuswahlEintrag());
                }
                // Future Service
                ergebnis.Add(RaldatorVollFuture.AuswahlEintrag());
                ergebnis.Add(Individuell.AuswahlEintrag());
            }
            return ergebnis;
        }

        private static IEnumerable<BT_UebertragungsvarianteInfo> Alle()
        {
            // RaldatorVollPast is left out; the shared key and value would make it shadowed by
            // RaldatorVollFuture anyway.
            yield return Vollauslagerung;
            // FirstOrDefault returns the first match in this order.
            yield return TaldazaVoll;
            yield return RaldatorVollFuture;
            yield return Individuell;
        }
    }
}
