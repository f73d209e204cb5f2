using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Anlagestrategie Info
    /// </summary>
    public class BT_AnlagestrategieInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="schluessel"></param>
        /// <param name="text"></param>
        /// <param name="strategie"></param>
        private BT_AnlagestrategieInfo(string schluessel, string text, BT_ST_Anlagestrategie strategie, string gutachtenText)
            : base(text, schluessel)
        {
            Strategie = strategie;
            GutachtenText = gutachtenText;
        }

        /// <summary>
        /// Type des Gutachtenstextes
        /// </summary>
        public BT_ST_Anlagestrategie Strategie { get; set; }

        /// <summary>
        /// Text für Gutachten
        /// </summary>
        public string GutachtenText { get; set; }

        /// <summary>
        /// Sicherheit
        /// </summary>
        public static BT_AnlagestrategieInfo Sicherheit
        {
            get { return new BT_AnlagestrategieInfo("S", "S - Sicherheit", BT_ST_Anlagestrategie.Sicherheit, "Sicherheit"); }
        }

        /// <summary>
        /// Balance
        /// </summary>
        public static BT_AnlagestrategieInfo Balance
        {
            get { return new BT_AnlagestrategieInfo("B", "B - Balance", BT_ST_Anlagestrategie.Balance, "Balance"); }
        }

        /// <summary>
        /// Rendite
        /// </summary>
        public static BT_AnlagestrategieInfo Rendite
        {
            get { return new BT_AnlagestrategieInfo("R", "R - Rendite", BT_ST_Anlagestrategie.Rendite, "Rendite"); }
        }

        /// <summary>
        /// RenditePlus
        /// </summary>
        public static BT_AnlagestrategieInfo RenditePlus
        {
            get { return new BT_AnlagestrategieInfo("Rplus", "R+ - Rendite plus", BT_ST_Anlagestrategie.RenditePlus, "Rendite Plus"); }
        }

        /// <summary>
        /// Wachstum
        /// </summary>
        public static BT_AnlagestrategieInfo Wachstum
        {
            get { return new BT_AnlagestrategieInfo("W", "W - Wachstum", BT_ST_Anlagestrategie.Wachstum, "Wachstum"); }
        }

        /// <summary>
        /// RenditeKonzept
        /// </summary>
        public static BT_AnlagestrategieInfo RenditeKonzept
        {
            get { return new BT_AnlagestrategieInfo("RK", "RK - Rendite mit Konzept", BT_ST_Anlagestrategie.RenditeGestüzt, "NichtDefiniert"); }
        }

        /// <summary>
        /// RenditeInvest
        /// </summary>
        public static BT_AnlagestrategieInfo RenditeInvest
        {
            get { return new BT_AnlagestrategieInfo("KRI", "KRI - Rendite plus", BT_ST_Anlagestrategie.RenditeInvest, "NichtDefiniert"); }
        }

        /// <summary>
        /// Investment
        /// </summary>
        public static BT_AnlagestrategieInfo Investment
        {
            get { return new BT_AnlagestrategieInfo("KI", "KI - Investmentorientiert", BT_ST_Anlagestrategie.Investment, "NichtDefiniert"); }
        }

        /// <summary>
        /// Offen
        /// </summary>
        public static BT_AnlagestrategieInfo Offen
        {
            get { return new BT_AnlagestrategieInfo("Offen", "Offen", BT_ST_Anlagestrategie.Offen, "Offen"); }
        }

        /// <summary>
        /// Auswahleintrag zu der Anlagestrategie
        /// </summary>
        /// <returns></returns>
        public BT_AuswahlEintrag<string> AuswahlEintrag(string text)
        {
            return new BT_AuswahlEintrag<string>(Schluessel, text);
        }

        /// <summary>
        /// Gibt eine Liste mit alle bAV-reservefähigen Anlagestrategien zurück
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AnlagestrategieInfo> Alle()
        {
            yield return Sicherheit;
            yield return Balance;
            yield return Rendite;
            yield return RenditePlus;
            yield return RenditeInvest;
            yield return RenditeKonzept;
            yield return Investment;
            yield return Wachstum;
            yield return Offen;
        }

        /// <summary>
        /// Gibt eine Liste der anwendbaren Anlagestrategien zurück.
        /// abhängig von Versorgungsleistung (wird hier TALDAZA als Gebersicht geshen) 
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> ListeTaldazaBilanz(IBT_Benutzer benutzer)
        {
            // Each call builds a new list from fresh Info instances, so callers may add to or
            // change it without touching other callers.
            List<BT_AuswahlEintrag<string>> anlagestrategien = new List<BT_AuswahlEintrag<string>>()
            {
                Sicherheit.AuswahlEintrag(),
                Balance.AuswahlEintrag(),
                Rendite.AuswahlEintrag(),
                RenditePlus.AuswahlEintrag(),
                Wachstum.AuswahlEintrag()
            };

            // Offen is offered only to users with this right, and it is always appended after the
            // five fixed strategies.
            if (benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_TaldazaBilanzfoermigAnlagestrategieOffen))
            {
                anlagestrategien.Add(Offen.AuswahlEintrag());
            }

            return anlagestrategien;
        }

        /// <summary>
        /// Gibt eine Liste der anwendbaren Anlagestrategien zurück.
        /// abhängig von Versorgungsleistung (wird hier TALDAZA als Gebersicht geshen) 
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> ListeRaldator(BT_Produkt produkt, BT_Person vp, IBT_Benutzer benutzer)
        {
            var anlagestrategien = new List<BT_AuswahlEintrag<string>>();

            // A product with a benefit promise, or a person who has left, gets real strategies; a
            // null product and a null person both fall through to the single empty entry.
            if ((produkt != null && produkt.HatLeistungszusage()) || (vp != null && vp.IstAusgeschiedener()))
            {
                // For a pensioner only one strategy is offered, chosen by the surplus use after
                // benefit start; any other surplus use yields an empty list.
                if (vp != null && vp.HatStatusRentner())
                {
                    // This branch dereferences the product, so a pensioner reaching it through the
                    // left-employee condition needs a non-null product with a main insurance.
                    var p = produkt.GetHauptVersicherung();
                    if (p.UeberschussverwendungNachLeistung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                    {
                        anlagestrategien.Add(Sicherheit.AuswahlEintrag());
                    }
                    else if (p.UeberschussverwendungNachLeistung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                    {
                        anlagestrategien.Add(Rendite.AuswahlEintrag());
                    }
                }
                else
                {
                    anlagestrategien.Add(Sicherheit.AuswahlEintrag());
                    anlagestrategien.Add(Rendite.AuswahlEintrag());
                    anlagestrategien.Add(Balance.AuswahlEintrag());
                    // Rendite mit Konzept depends on a tariff right rather than a user right, and
                    // it is always listed last.
                    if (benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_RaldatorRenditeMitKonzept))
                    {
                        anlagestrategien.Add(RenditeKonzept.AuswahlEintrag());
                    }
                }
            }
            else
            {
                // The entry with null key and null text acts as the blank choice when neither
                // condition holds.
                anlagestrategien.Add(new BT_AuswahlEintrag<string>(null, null));
            }

            return anlagestrategien;
        }

        public static List<BT_AuswahlEintrag<string>> ListeTaldazaVers(BT_Person vp)
        {
            List<BT_AuswahlEintrag<string>> anlagestrategien = new List<BT_AuswahlEintrag<string>>();
            // These entries keep the keys S, R and KRI but carry their own texts, so the lookup by
            // key still resolves them.
            anlagestrategien.Add(Sicherheit.AuswahlEintrag("KS - sicherheitsorientiert"));

            // Pensioners get only the safety strategy. The person must not be null here, because
            // it is dereferenced without a check.
            if (vp.HatStatusRentner() == false)
            {
                anlagestrategien.Add(Rendite.AuswahlEintrag("KR - renditeorientiert"));
                anlagestrategien.Add(RenditeInvest.AuswahlEintrag("KRI - renditeorientiert mit Investmentanlage"));
            }

            return anlagestrategien;
        }

        /// <summary>
        /// Gibt eine Info auf Basis der Anlagestrategie zurück
        /// </summary>
        /// <param name="schluessel"></param>
        /// <returns></returns>
        public static BT_AnlagestrategieInfo Create(string schluessel)
        {
            // SingleOrDefault throws if two strategies ever share a key, so keys in Alle must stay
            // unique. An unknown or null key gives null.
            BT_AnlagestrategieInfo info = Alle().SingleOrDefault(x => x.Schluessel == schluessel);
            return info;
        }

        /// <summary>
        /// Gibt eine Info auf Basis der Anlagestrategie zurück
        /// </summary>
        /// <param name="taldaza"></param>
        /// <returns></returns>
        public static BT_AnlagestrategieInfo Create(BT_FinanzierungTaldaza taldaza)
        {
            // RenditePlus and Offen are the only entries whose enum values differ from the others.
            // Giving two entries the same enum would make this lookup throw.
            BT_AnlagestrategieInfo info = Alle().SingleOrDefault(x => x.Strategie == taldaza.Kapitalanlagestrategie);
            return info;
        }

        /// <summary>
        /// Gibt eine Info auf Basis der Anlagestrategie zurück
        /// </summary>
        /// <param name="raldator"></param>
        /// <returns></returns>
        public static BT_AnlagestrategieInfo Create(BT_FinanzierungRaldator raldator)
        {
            BT_AnlagestrategieInfo info = Alle().SingleOrDefault(x => x.Strategie == raldator.Rueckdeckungsvariante);
            return info;
        }

        /// <summary>
        /// Übergibt den Text auf bipro
        /// </summary>
        /// <param name="schluessel"></param>
        /// <param name="auslagerung"></param>
        public static BT_ST_Anlagestrategie? FuelleBiproTaldaza(string schluessel, BT_Auslagerung auslagerung)
        {
            // With no Auslagerung nothing is written and null is returned, the same as for an
            // unknown key.
            if (auslagerung == null)
            {
                return null;
            }
            BT_ST_Anlagestrategie? rueckgabewert = null;
            BT_AnlagestrategieInfo info = Create(schluessel);
            if (info != null)
            {
                // The TALDAZA financing block is created only when there is a valid key to store. An
                // invalid key never creates it and only clears a block that already exists.
                if (auslagerung.FinanzierungTaldaza == null)
                {
                    auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                }
                auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie = info.Strategie;
                rueckgabewert = auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie;
            }
            else if (auslagerung.FinanzierungTaldaza != null)
            {
                auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie = null;
            }
            return rueckgabewert;
        }

        /// <summary>
        /// Übergibt den Text auf bipro
        /// </summary>
        /// <param name="schluessel"></param>
        /// <param name="auslagerung"></param>
        public static void FuelleBiproRaldator(string schluessel, BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
            {
                return;
            }

            // This follows the TALDAZA rule: a known key creates the block if needed and sets it,
            // while an unknown key clears the value without creating anything.
            BT_AnlagestrategieInfo info = Create(schluessel);
            if (info != null)
            {
                if (auslagerung.FinanzierungRaldator == null)
                {
                    auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();
                }
                auslagerung.FinanzierungRaldator.Rueckdeckungsvariante = info.Strategie;
            }
            else if (auslagerung.FinanzierungRaldator != null)
            {
                auslagerung.FinanzierungRaldator.Rueckdeckungsvariante = null;
            }
        }

        /// <summary>
        /// Gibt einen gültigen Wert für die Anlagestrategie im TALDAZA zurück
        /// </summary>
        /// <param name="schluessel"></param>
        /// <returns></returns>
        public static BT_ST_Anlagestrategie? GetStrategie(string schluessel)
        {
            BT_AnlagestrategieInfo info = Create(schluessel);
            // The result is null for an unknown key; otherwise it wraps the strategy enum without
            // touching any contract data.
            return info == null ? null : new BT_ST_Anlagestrategie?(info.Strategie);
        }
    }
}
