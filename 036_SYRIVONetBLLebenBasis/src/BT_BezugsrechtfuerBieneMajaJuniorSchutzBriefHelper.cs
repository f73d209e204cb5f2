/*
 * Derives beneficiary texts for a JuniorSchutzBrief application from its first sales product. The
 * constructor validates the application, then keeps its first sales product and the first product.
 * It resolves the insured provider person only when that product's main insurance reports
 * IstJuniorSchutzBriefEinVersorger. The four getters then ask the stored sales product for the
 * benefit right of one benefit case each. They map the result to a fixed display text, an
 * Individualabzug text, or null.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;


namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper
    {
        private readonly BT_Verkaufsprodukt m_verkaufsprodukt;

        private readonly BT_Produkt m_ersterprodukt;

        private readonly BT_Person m_ersterversorger;

        public BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper(BT_Antrag _antrag)
        {
            if (_antrag == null)
            {
                // Each failed precondition is built as a BT_Exception, logged under BT_Anwendung
                // and then thrown, so no helper is created from incomplete data.
                var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance
                                                                              .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt BT_Antrag")
                                              , null);
                Log4BT.Fehler(BT_LogBereich.BT_Anwendung, meldung, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt BT_Antrag");
                throw meldung;
            }
            if (_antrag.Verkaufsprodukt.Count == 0)
            {
                var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance
                                                                              .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt Verkaufsprodukt")
                                              , null);
                Log4BT.Fehler(BT_LogBereich.BT_Anwendung, meldung, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt Verkaufsprodukt");
                throw meldung;
            }

            // Only the first sales product is used; any further sales products are ignored by
            // every getter.
            m_verkaufsprodukt = _antrag.Verkaufsprodukt.FirstOrDefault();

            if (_antrag.Verkaufsprodukt.FirstOrDefault().Produkt.Count == 0)
            {
                var meldung = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance
                                                                              .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt Produkt")
                                              , null);
                Log4BT.Fehler(BT_LogBereich.BT_Anwendung, meldung, "BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper benötigt Produkt");
                throw meldung;
            }

            // The as-cast leaves m_ersterprodukt null when the first product is not a Leben
            // BT_Produkt; then no provider is looked up and m_ersterversorger stays null.
            m_ersterprodukt = _antrag.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault() as BT_Produkt;
            if (m_ersterprodukt != null && m_ersterprodukt.GetHauptVersicherung().IstJuniorSchutzBriefEinVersorger())
            {
                // The provider is found in the application's partner list;
                // GetBezugsrechtFuerTodesfallDesErstenVersichertenVersorgers relies on this field.
                m_ersterversorger = m_ersterprodukt.GetHauptVersicherung().GetVersichertePerson(_antrag.Partnerliste());
            }
            

        }

        /// <summary>
        /// Only the existence of an Erlebensfall benefit right is checked; its content is not read.
        /// </summary>
        public string GetBezugsrechtFuerErlebensfall()
        {
            if(m_verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Erlebensfall) != null)
            {
                return "versichertes Kind";
            }

            return null;
        }

        /// <summary>
        /// Returns the Individualabzug text only for a deviating beneficiary on death after
        /// contract start; any other beneficiary kind, or no right at all, gives null.
        /// </summary>
        public string GetAbweichendeBezugsrechtigung()
        {
            BT_Bezugsrecht bezugrecht = m_verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.TodesfallNachVertragsbeginn);
            if (bezugrecht != null)
            {
                if (bezugrecht.IndexBerechtigter == BT_ST_Bezugsrecht.abweichendeBezugsberechtigung)
                {
                    return bezugrecht.Individualabzug;
                }
            }

            return null;
        }

        public string GetBezugsrechtFuerTodesfallDesVersichertenKindes()
        {
            // Three beneficiary kinds map to fixed texts or the Individualabzug; a missing right
            // gives null.
            BT_Bezugsrecht bezugrecht = m_verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.TodesfallVersicherteKinder);
            if (bezugrecht != null)
            {
                if (bezugrecht.IndexBerechtigter == BT_ST_Bezugsrecht.abweichendeBezugsberechtigung)
                {
                    return bezugrecht.Individualabzug;
                }
                else if(bezugrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Versicherungsnehmer_1)
                {
                    return "versicherter Versorger";
                }
                else if (bezugrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Familienangehoerige_FA)
                {
                    return "Eltern des versicherten kindes";
                }
                else
                {
                    // Any other beneficiary kind falls back to the enum member's name, so the
                    // caller sees its identifier rather than a display text.
                    return bezugrecht.IndexBerechtigter.ToString();
                }

            }

            return null;
        }

        /// <summary>
        /// Returns null whenever the constructor found no single-provider product; otherwise it
        /// checks for a TodesfallVersicherteKinder right tied to the provider's PartnerID.
        /// </summary>
        public string GetBezugsrechtFuerTodesfallDesErstenVersichertenVersorgers()
        {
            if(m_ersterversorger != null)
            {
                if (m_verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.TodesfallVersicherteKinder, m_ersterversorger.PartnerID) != null)
                {
                    return "versichertes Kind";
                }
            }

            return null;
        }
    }
}
