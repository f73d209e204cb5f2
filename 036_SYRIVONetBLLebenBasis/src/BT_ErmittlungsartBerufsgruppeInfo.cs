/*
 * Maps the two ways an occupational group can be determined, a flat choice from the occupation
 * database or individual scoring, to display texts, keys and enum values on two fixed instances.
 * All lookups by key or enum go through Alle(). GetKey reads the mode back from a product, and
 * FuelleBipro writes it into the product's labour-force protection parts. When switching mode,
 * FuelleBipro also clears person data that belongs only to the other mode. The selection lists are
 * built from the same two instances, and the GAN list puts scoring first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ErmittlungsartBerufsgruppeInfo : BT_InfoMitSchluessel
    {
        #region EigeneDaten

        /// <summary>
        /// The constructor is private, so these two are the only instances, and each one ties its
        /// key to the enum value of the same name.
        /// </summary>
        public static readonly BT_ErmittlungsartBerufsgruppeInfo BerufeDB = new BT_ErmittlungsartBerufsgruppeInfo("Pauschal per BG-Auswahl", "BerufeDb", BT_ST_ErmittlungsartBerufsgruppe.BerufeDb);
        public static readonly BT_ErmittlungsartBerufsgruppeInfo BgScoring = new BT_ErmittlungsartBerufsgruppeInfo("Individuell per Scoring", "BgScoring", BT_ST_ErmittlungsartBerufsgruppe.BgScoring);

        private BT_ErmittlungsartBerufsgruppeInfo(string text, string schluessel, BT_ST_ErmittlungsartBerufsgruppe ermittlung)
            : base(text, schluessel)
        {
            Ermittlungsart = ermittlung;
        }

        /// <summary>
        /// The setter is public and the instances are shared statics, so assigning to it on
        /// BerufeDB or BgScoring changes what every lookup through Alle() sees.
        /// </summary>
        public BT_ST_ErmittlungsartBerufsgruppe Ermittlungsart { get; set; }

        /// <summary>
        /// The order BerufeDB then BgScoring fixes the order of the complete selection list.
        /// </summary>
        public static IEnumerable<BT_ErmittlungsartBerufsgruppeInfo> Alle()
        {
            yield return BerufeDB;
            yield return BgScoring;
        }

        #endregion

        /// <summary>
        /// Builds a new list on each call, with one entry per instance in Alle() order, so callers
        /// may modify it.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetKompletteAuswahlliste()
        {
            var liste = new List<BT_AuswahlEintrag<string>>();
            foreach (var eintrag in Alle())
            {
                liste.Add(eintrag.AuswahlEintrag());
            }

            return liste;
        }

        /// <summary>
        /// Holds the same two entries as the complete list but in reverse order, with scoring
        /// first.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteGan()
        {
            return new List<BT_AuswahlEintrag<string>>
            {
                BgScoring.AuswahlEintrag(),
                BerufeDB.AuswahlEintrag()
            };
        }

        /// <summary>
        /// Erzeugt Info-Objekt aus Schlüssel
        /// </summary>
        public static BT_ErmittlungsartBerufsgruppeInfo Create(string key)
        {
            // The comparison is exact and case-sensitive, so a null key or "berufedb" matches
            // nothing and the result is null.
            return Alle().FirstOrDefault(x => x.Schluessel == key);
        }

        public static BT_ErmittlungsartBerufsgruppeInfo Create(BT_ST_ErmittlungsartBerufsgruppe? ermittlungsart)
        {
            // Both instances carry a non-null value, so a null argument matches neither of them
            // and gives null.
            return Alle().FirstOrDefault(x => x.Ermittlungsart == ermittlungsart);
        }

        /// <summary>
        /// Ermittelt aus dem Bipro-Produkt den Schluessel fuer die Ermittlungsart
        /// </summary>
        public static string GetKey(BT_Produkt produkt)
        {
            // A null product has no key.
            if (produkt == null)
            {
                return null;
            }

            // Only the first elementary product whose Berufsgruppe has Ermittlung set decides.
            // Later ones are ignored even if they hold a different mode.
            BT_Elementarprodukt elProd = produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault(x => x.Berufsgruppe != null
                                                                                                                    && x.Berufsgruppe.Ermittlung != null);  // Hier reicht es, wenn ein Ermittlungsart irgendwo gesetzt ist

            if (elProd == null)
            {
                return null;
            }

            // Gives null if the stored enum value is neither of the two known modes.
            var info = Create(elProd.Berufsgruppe.Ermittlung);
            return info?.Schluessel;
        }

        /// <summary>
        /// Ermittelt aus dem Schlüssel die entsprechende Ermittlungsart und fuellt damit das Bipro-Produkt direkt aus
        /// </summary>
        public static void FuelleBipro(BT_Produkt produkt, BT_Person vp, string key)
        {
            // An unknown or null key leaves both product and person untouched.
            var info = Create(key);
            if (info == null)
            {
                return;
            }

            FuelleBipro(produkt, vp, info);
        }

        public static void FuelleBipro(BT_Produkt produkt, BT_Person vp, BT_ErmittlungsartBerufsgruppeInfo info)
        {
            // info and produkt must not be null. For BerufeDb a null vp is tolerated because
            // LoescheBgScoringDaten checks it. For BgScoring, vp is dereferenced directly.
            if (info.Ermittlungsart == BT_ST_ErmittlungsartBerufsgruppe.BerufeDb)
            {
                LoescheBgScoringDaten(vp, produkt);
            }
            else if (info.Ermittlungsart == BT_ST_ErmittlungsartBerufsgruppe.BgScoring)
            {
                // Under scoring, a job title that is one of the occupation-database titles is
                // cleared together with its key, so it cannot mix with scored data.
                var beruf = vp.GetBeruf();
                if (BT_BerufsgruppeInfo.GetAlleBgBerufsbezeichnungen().Contains(beruf))   // Wenn BerufeDB-Berufsbezeichnung gesetzt ist (kann bei Migration von alten Daten vorhanden sein), dann loeschen
                {
                    vp.SetBeruf(null);
                    vp.SetBerufsschluessel(null);
                }
            }
            // Only BT_ArbeitskraftAbsicherung parts receive the mode, and other elementary product
            // types stay as they are. A missing Berufsgruppe is created so that the mode has
            // somewhere to be stored.
            foreach (BT_ArbeitskraftAbsicherung elProd in produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                BT_Berufsgruppe berufsgruppe = elProd.Berufsgruppe ?? (elProd.Berufsgruppe = new BT_Berufsgruppe());
                berufsgruppe.Ermittlung = info.Ermittlungsart;
                if (info.Ermittlungsart == BT_ST_ErmittlungsartBerufsgruppe.BgScoring)
                {
                    // The group ID is cleared only for scoring. With BerufeDb an existing ID is
                    // kept.
                    berufsgruppe.ArtID = null;
                }
            }
        }

        /// <summary>
        /// True, wenn im Produkt direkt erfasst. False ganz explizit NICHT bei Scoring-Erfassung
        /// </summary>
        public static bool IstDirektErmittelt(BT_Produkt produkt)
        {
            // An empty product list, or products set only to scoring or to nothing, gives false.
            return produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => IstDirektErmittelt(x));
        }

        public static bool IstDirektErmittelt(BT_Elementarprodukt elProd)
        {
            return elProd != null
                   && elProd.Berufsgruppe != null
                   && elProd.Berufsgruppe.Ermittlung == BT_ST_ErmittlungsartBerufsgruppe.BerufeDb;
        }

        /// <summary>
        /// Prueft, ob grundsätzlich die Erfassung des Berufs (direkt oder per Berufsgruppe) erlaubt ist, da es Firmen und Benutzer geben kann,
        /// die das Feld garnicht dürfen/sollen/müssen
        /// </summary>
        public static bool IstDirekterfassungErlaubt(IBT_Benutzer benutzer)
        {
            return benutzer.IstRechtVorhanden(BT_Rechtezugriff.DirekterfassungBerufsgruppe);
        }

        /// <summary>
        /// Removes the inputs that only scoring uses: occupational status, training, office share,
        /// leadership, highest degree and possibly the non-smoker flag.
        /// </summary>
        private static void LoescheBgScoringDaten(BT_Person vp, BT_Produkt produkt)
        {
            if (vp == null)
            {
                return;
            }

            BT_BerufsstandInfo.FuelleBipro((string)null, vp);

            if (vp.Berufstaetigkeit != null)
            {
                vp.Berufstaetigkeit.BeruflicheAusbildung = null;
                vp.Berufstaetigkeit.Buerotaetigkeit = null;
                vp.Berufstaetigkeit.Leitungsfunktion = null;
            }

            if (vp.Ausbildung != null)
            {
                vp.Ausbildung.HoechsterAbschluss = null;
            }

            // The non-smoker flag is kept when any elementary product is a risk or death-benefit
            // insurance, and it is cleared otherwise.
            bool istRiskoderTodesfall = produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => x.IstRisikoOderTodesfallversicherung());
            if (!istRiskoderTodesfall)
            {
                vp.SetNichtraucher(null);
            }
        }
    }
}
