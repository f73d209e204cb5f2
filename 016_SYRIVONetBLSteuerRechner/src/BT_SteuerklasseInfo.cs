/*
 * Provides six shared instances, each pairing a display text with a wage-tax class value, and
 * looks them up by class value, by text or from a person. Selection lists are built from them.
 * Liste and ListjalveNexInfo ask BT_SteuerRechner.ErlaubteLohnsteuerklassen for the allowed
 * classes and map each one back to its instance through Create. ListeBavBeratungsbogen filters the
 * full set by product type. FuelleBipro writes a chosen text back into a person.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// E-FI Version 2.5.0.9 »Lohnsteuerklasse«
    /// </summary>
    public class BT_SteuerklasseInfo : BT_InfoBasis
    {
        public const string EfiSchluessel = "LstKl";

        /// <summary>
        /// The constructor is private, so these six are the only instances, and every lookup
        /// returns one of them or null.
        /// </summary>
        public static readonly BT_SteuerklasseInfo I = new BT_SteuerklasseInfo("I", BT_ST_Lohnsteuerklasse.I);
        public static readonly BT_SteuerklasseInfo II = new BT_SteuerklasseInfo("II", BT_ST_Lohnsteuerklasse.II);
        public static readonly BT_SteuerklasseInfo III = new BT_SteuerklasseInfo("III", BT_ST_Lohnsteuerklasse.III);
        public static readonly BT_SteuerklasseInfo IV = new BT_SteuerklasseInfo("IV", BT_ST_Lohnsteuerklasse.IV);
        public static readonly BT_SteuerklasseInfo V = new BT_SteuerklasseInfo("V", BT_ST_Lohnsteuerklasse.V);
        public static readonly BT_SteuerklasseInfo VI = new BT_SteuerklasseInfo("VI", BT_ST_Lohnsteuerklasse.VI);

        private BT_SteuerklasseInfo(string text, BT_ST_Lohnsteuerklasse steuerklasse)
            : base(text)
        {
            this.Steuerklasse = steuerklasse;
        }

        public BT_ST_Lohnsteuerklasse Steuerklasse
        {
            get;
            set;
        }

        public static IEnumerable<BT_SteuerklasseInfo> Alle
        {
            get
            {
                yield return I;
                yield return II;
                yield return III;
                yield return IV;
                yield return V;
                yield return VI;
            }
        }

        /// <summary>
        /// The key is the enum member name and the label is the constructor text: for class III,
        /// both are "III".
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag()
        {
            return new BT_AuswahlEintrag<string>(this.Steuerklasse.ToString(), this.Text);
        }

        /// <summary>
        /// Returns null for a null argument or for a value that matches none of the six instances.
        /// </summary>
        public static BT_SteuerklasseInfo Create(BT_ST_Lohnsteuerklasse? steuerklasse)
        {
            BT_SteuerklasseInfo ergebniss = null;
            if (steuerklasse != null)
            {
                ergebniss = Alle.FirstOrDefault(item => item.Steuerklasse == steuerklasse.Value);
            }

            return ergebniss;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "iii" or " III" gives null.
        /// </summary>
        public static BT_SteuerklasseInfo Create(string steuerklasseText)
        {
            return Alle.FirstOrDefault(item => item.Text == steuerklasseText);
        }

        /// <summary>
        /// A null person gives null, and so does a person whose GetSteuerklasse yields null,
        /// through the enum overload.
        /// </summary>
        public static BT_SteuerklasseInfo Create(BT_Person person)
        {
            if (person == null)
            {
                return null;
            }

            BT_ST_Lohnsteuerklasse? klasse = person.GetSteuerklasse();
            return Create(klasse);
        }

        public static List<BT_AuswahlEintrag<string>> ListeMitDreiVierFuenf(BT_Person person, BT_Person partner, bool? mitKindern, bool nurErstesArbeitsverhaeltnis)
        {
            return Liste(person, null, mitKindern, nurErstesArbeitsverhaeltnis);
        }

        public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person, BT_Person partner, bool? mitKindern, bool nurErstesArbeitsverhaeltnis)
        {
            // Only the monthly wage-tax view yields a list; a missing person, missing income tax data
            // or any other payment interval gives an empty list.
            if (person == null || person.Einkommenssteuer == null || (person.Einkommenssteuer.Betrachtungsweise != BT_ST_Zahlungsweise.Monatlich_8))
            {
                return new List<BT_AuswahlEintrag<string>>();
            }

            // Each allowed class is mapped back to its shared instance, so the entries keep the
            // calculator's order.
            return BT_SteuerRechner.ErlaubteLohnsteuerklassen(person, partner, mitKindern, nurErstesArbeitsverhaeltnis).Select(item => Create(item).AuswahlEintrag()).ToList();
        }

        public static List<BT_AuswahlEintrag<string>> ListjalveNexInfo(int? anzahlKinder)
        {
            // A bare person with the monthly wage-tax view is built so the calculator returns the
            // classes of a person without further data.
            BT_Person person = new BT_Person(); 
            person.Einkommenssteuer = new BT_Einkommenssteuer() { Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8 };
            // A null or zero child count makes the lifted comparison false; a count of 2 gives
            // true.
            return BT_SteuerRechner.ErlaubteLohnsteuerklassen(person, null, anzahlKinder > 0, true).Select(item => Create(item).AuswahlEintrag()).ToList();
        }

        /// <summary>
        /// Die Steuerklasse VI wird für Direktversicherung, Pensionskasse und Pensionsfonds nicht aufgeführt.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBavBeratungsbogen(BT_Produkt produkt)
        {
            bool reduziert = false;
            if (produkt.IstDirektversicherung() || produkt.IstPensionskasse() || produkt.IstPensionsfonds())
            {
                reduziert = true;
            }

            List<BT_AuswahlEintrag<string>> ergebniss = new List<BT_AuswahlEintrag<string>>();
            foreach (BT_SteuerklasseInfo klasse in Alle)
            {
                if (!reduziert || klasse.Steuerklasse != BT_ST_Lohnsteuerklasse.VI)
                {
                    ergebniss.Add(klasse.AuswahlEintrag());
                }
            }

            return ergebniss;
        }

        public static void FuelleBipro(string steuerKlasse, BT_Person person)
        {
            if (person != null)
            {
                // A null person is ignored, and the text is passed on without being checked
                // against the six texts.
                person.SetSteuerklasse(steuerKlasse);
            }
        }
    }
}
