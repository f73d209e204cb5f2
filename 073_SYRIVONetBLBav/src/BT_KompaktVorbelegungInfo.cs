/*
 * Holds a fixed set of named tariff presets. Each preset pairs a display text and a key with the
 * product attribute lists of one BT_TarifAuspraegungInfo entry. Alle fixes the set and its order.
 * ErlaubteVoreinstellungen and Liste filter the presets by Durchfuehrungsweg, and Liste also
 * filters by user rights. Create(string) looks a preset up by key, and Create(BT_Elementarprodukt)
 * finds the preset whose attributes match the product. SetProduktattribute takes a key and writes
 * that preset's attributes into the product.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Falls der Nutzer nichts anderes einstellt, setzt das System intern diese Standardeinstellungen 
    /// (Produktattribute, weterhin Produktattribute) in der BiPRO-XLM-Datei
    /// </summary>
    public class BT_KompaktVorbelegungInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Each key becomes the Schluessel of one preset below. Create(string) compares keys with
        /// ==, which is ordinal and case-sensitive, so "sbu" does not find the SBU preset.
        /// </summary>
        public const string KeyKonzept = "Konzept";
        public const string KeyInvestGarant = "OptimumGarant";
        public const string KeyKlassischeRente = "KlassischeRente";
        public const string KeyVorteilsrente = "VorteilsRente";
        public const string KeyVorteilsrenteInvestGarant = "VorteilsRenteOptimumGarant";
        public const string KeySbu = "SBU";
        public const string KeyDaxrente = "DaxRente";
        public const string KeyDaxVorteilsrente = "DaxVorteilsRente";

        /// <summary>
        /// The constructor is private, so the static fields below are the only instances, and Alle
        /// decides which of them take part in lookups.
        /// </summary>
        private BT_KompaktVorbelegungInfo(string text, string schluessel, IEnumerable<BT_ST_Produktattribut> produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> weitereProduktAttribute)
        : base(text, schluessel)
        {
            // A null list becomes an empty list here. ProduktAttribute and WeitereProduktAttribute
            // are therefore never null, and both Create(BT_Elementarprodukt) and
            // SetProduktattribute rely on that.
            ProduktAttribute = produktAttribute ?? new List<BT_ST_Produktattribut>();
            WeitereProduktAttribute = weitereProduktAttribute ?? new List<BT_ST_WeiteresProduktAttribut>();
        }

        /// <summary>
        /// Objektübergreifende Voreinstellungen für den Zeichner
        /// </summary>
        public IEnumerable<BT_ST_Produktattribut> ProduktAttribute { get; private set; }

        /// <summary>
        /// Objektübergreifende Voreinstellungen für den Zeichner
        /// </summary>
        public IEnumerable<BT_ST_WeiteresProduktAttribut> WeitereProduktAttribute { get; private set; }

        /// <summary>
        /// DAX®-Rente
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo DaxRente = new BT_KompaktVorbelegungInfo("DAX®-Rente", KeyDaxrente, BT_TarifAuspraegungInfo.NIRxx01V.ProduktAttribute, BT_TarifAuspraegungInfo.NIRxx01V.WeitereProduktAttribute);

        /// <summary>
        /// DAx®-Vorteilsrente
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo DaxVorteilsRente = new BT_KompaktVorbelegungInfo("DAX®-Vorteilsrente", KeyDaxVorteilsrente, BT_TarifAuspraegungInfo.NIRPxx01V.ProduktAttribute, BT_TarifAuspraegungInfo.NIRPxx01V.WeitereProduktAttribute);

        /// <summary>
        /// Konzepttarif
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo Konzept = new BT_KompaktVorbelegungInfo("Konzept-Tarif", KeyKonzept, BT_TarifAuspraegungInfo.NRxx61V.ProduktAttribute, BT_TarifAuspraegungInfo.NRxx61V.WeitereProduktAttribute);

        /// <summary>
        /// InvestGarant
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo InvestGarant = new BT_KompaktVorbelegungInfo("InvestGarant", KeyInvestGarant, BT_TarifAuspraegungInfo.NFRxx70VS.ProduktAttribute, BT_TarifAuspraegungInfo.NFRxx70VS.WeitereProduktAttribute);

        /// <summary>
        /// Konventionelle Rentenversicherung
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo KlassischeRente = new BT_KompaktVorbelegungInfo("Konventionelle Rentenversicherung", KeyKlassischeRente, BT_TarifAuspraegungInfo.NRxx01V.ProduktAttribute, BT_TarifAuspraegungInfo.NRxx01V.WeitereProduktAttribute);

        /// <summary>
        /// Vorteilsrente
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo VorteilsRente = new BT_KompaktVorbelegungInfo("VorteilsRente", KeyVorteilsrente, BT_TarifAuspraegungInfo.NRPxx01V.ProduktAttribute, BT_TarifAuspraegungInfo.NRPxx01V.WeitereProduktAttribute);

        /// <summary>
        /// VorteilsRente InvestGarant
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo VorteilsRenteMitInvestGarant = new BT_KompaktVorbelegungInfo("VorteilsRente InvestGarant", KeyVorteilsrenteInvestGarant, BT_TarifAuspraegungInfo.NFRPxx70SV.ProduktAttribute, BT_TarifAuspraegungInfo.NFRPxx70SV.WeitereProduktAttribute);

        /// <summary>
        /// Selbstständige Berufsunfähigkeitsversicherung
        /// </summary>
        public static readonly BT_KompaktVorbelegungInfo SBU = new BT_KompaktVorbelegungInfo("Selbstständige Berufsunfähigkeitsversicherung", KeySbu, BT_TarifAuspraegungInfo.SBUC.ProduktAttribute, BT_TarifAuspraegungInfo.SBUC.WeitereProduktAttribute);

        /// <summary>
        /// Liefert alle Voreinstellungen für die Konzepttarife.
        /// </summary>
        public static IEnumerable<BT_KompaktVorbelegungInfo> Alle()
        {
            // This order is the search order of Create(string) and Create(BT_Elementarprodukt). If
            // two presets carry equal attributes, the one yielded first wins.
            yield return DaxRente;
            yield return DaxVorteilsRente;
            yield return Konzept;
            yield return InvestGarant;
            yield return KlassischeRente;
            yield return VorteilsRente;
            yield return VorteilsRenteMitInvestGarant;
            yield return SBU;
        }

        /// <summary>
        /// Liefert alle Produktattribute, für die es Voreinstellungen gibt.
        /// </summary>
        private static IEnumerable<BT_ST_Produktattribut> AlleProduktAttribute
        {
            // Flattens the attribute lists of all presets. Distinct drops repeats under the type's
            // default equality, so an attribute shared by several presets appears once.
            get { return Alle().SelectMany(x => x.ProduktAttribute).Distinct(); }
        }

        /// <summary>
        /// Liefert alle Weiteren Produktattribute, für die es Voreinstellungen gibt.
        /// </summary>
        private static IEnumerable<BT_ST_WeiteresProduktAttribut> AlleWeiterenProduktAttribute
        {
            get { return Alle().SelectMany(x => x.WeitereProduktAttribute).Distinct(); }
        }

        /// <summary>
        /// Falls der Nutzer eine explizite, gewünschte Einstellung für eine Produktsparte nicht vornimmt kann
        /// wird intern eine sinnvolle Voreinstellung der Produktattributen angenommen
        /// </summary>
        public static List<BT_KompaktVorbelegungInfo> ErlaubteVoreinstellungen(BT_ST_Durchfuehrungsweg? durchfuehrungsweg)
        {
            // A null or unrecognised Durchfuehrungsweg matches none of the branches, so the caller
            // gets an empty list rather than null.
            var res = new List<BT_KompaktVorbelegungInfo>();

            // Direktversicherung allows all eight presets, in the same order as Alle.
            if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
            {
                res.Add(DaxRente);
                res.Add(DaxVorteilsRente);
                res.Add(Konzept);
                res.Add(InvestGarant);
                res.Add(KlassischeRente);
                res.Add(VorteilsRente);
                res.Add(VorteilsRenteMitInvestGarant);
                res.Add(SBU);
            }
            else if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
            {
                // Pensionskasse allows only InvestGarant.
                res.Add(InvestGarant);
            }
            else if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
            {
                // Unterstuetzungskasse allows five presets. InvestGarant,
                // VorteilsRenteMitInvestGarant and SBU are left out.
                res.Add(DaxRente);
                res.Add(DaxVorteilsRente);
                res.Add(Konzept);
                res.Add(KlassischeRente);
                res.Add(VorteilsRente);
            }
            return res;
        }

        /// <summary>
        /// Liefert die Liste der Zeichner-Auswahlen entsprechend Durchfuehrungsweg und Benutzerrechten.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt produkt, IBT_Benutzer benutzer)
        {
            // produkt and benutzer are dereferenced without a check, so both must be non-null. If
            // weg is null, the result is an empty list.
            BT_ST_Durchfuehrungsweg? weg = produkt.GetDurchfuehrungsweg();

            var eintraege = new List<BT_AuswahlEintrag<string>>();

            // Users with the L_WelsazaTarifbezeichnung right get a reduced choice: three entries
            // for Direktversicherung, Konzept alone for Unterstuetzungskasse, and nothing for
            // Pensionskasse.
            if (benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
            {
                // vertriebsspezifische Sicht
                if (weg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                {
                    // The reduced Direktversicherung view offers DaxRente, InvestGarant and SBU,
                    // in that order.
                    eintraege.Add(DaxRente.AuswahlEintrag());
                    eintraege.Add(InvestGarant.AuswahlEintrag());
                    eintraege.Add(SBU.AuswahlEintrag());
                }
                else if (weg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                {
                    // The reduced view offers only Konzept for Unterstuetzungskasse.
                    eintraege.Add(Konzept.AuswahlEintrag());
                }
            }
            else
            {
                // gesamte Sicht
                if (weg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                {
                    eintraege.Add(DaxRente.AuswahlEintrag());
                    eintraege.Add(DaxVorteilsRente.AuswahlEintrag());
                    
                    // The Konzept entry is hidden when the user has the L_KeineKonzeptrente
                    // tariff. Otherwise it keeps its place after the two DAX entries.
                    if (!benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineKonzeptrente))
                        eintraege.Add(Konzept.AuswahlEintrag());

                    eintraege.Add(InvestGarant.AuswahlEintrag());
                    
                    // If the user has L_RenteNurFondsgebunden, both KlassischeRente and
                    // VorteilsRente are skipped. The Direktversicherung list then shrinks from
                    // eight entries to six, or to five if Konzept is hidden too.
                    if (!benutzer.IstRechtVorhanden(BT_Tarifezugriff.L_RenteNurFondsgebunden))
                        eintraege.Add(KlassischeRente.AuswahlEintrag());

                    if (!benutzer.IstRechtVorhanden(BT_Tarifezugriff.L_RenteNurFondsgebunden))
                        eintraege.Add(VorteilsRente.AuswahlEintrag());

                    eintraege.Add(VorteilsRenteMitInvestGarant.AuswahlEintrag());
                    eintraege.Add(SBU.AuswahlEintrag());
                }
                else if (weg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                {
                    // Pensionskasse shows the same single preset in both views, InvestGarant.
                    eintraege.Add(InvestGarant.AuswahlEintrag());

                }

                else if (weg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                {
                    eintraege.Add(DaxRente.AuswahlEintrag());
                    eintraege.Add(DaxVorteilsRente.AuswahlEintrag());
                    eintraege.Add(Konzept.AuswahlEintrag());
                    eintraege.Add(KlassischeRente.AuswahlEintrag());
                    eintraege.Add(VorteilsRente.AuswahlEintrag());

                }
            }
            // The entries keep the order in which they were added, and that order is the display
            // order for the caller.
            return eintraege;
        }

        /// <summary>
        /// Erzeugt die Auswahl zum in der XML-Datei eingestellten Zeichner-Profil.
        /// </summary>
        public static BT_KompaktVorbelegungInfo Create(string schluessel)
        {
            // Returns null for an unknown, empty or null key. SetProduktattribute treats null as
            // "leave the product unchanged".
            return Alle().FirstOrDefault(x => x.Schluessel == schluessel);
        }

        /// <summary>
        /// Liefert die aktuelle Zeichner-Auswahl für ein Elementarprodukt.
        /// </summary>
        public static BT_KompaktVorbelegungInfo Create(BT_Elementarprodukt hv)
        {
            BT_KompaktVorbelegungInfo aktuelleEinstellungen = null;

            // The presets are tested in Alle order. A preset counts as a match only if both its
            // ProduktAttribute and its WeitereProduktAttribute match the product, as judged by
            // HatGleicheWerte.
            foreach (var item in Alle())
            {
                if (BT_AllgemeineFunktionen.HatGleicheWerte(item.ProduktAttribute, hv.Produktattribut)
                    && BT_AllgemeineFunktionen.HatGleicheWerte(item.WeitereProduktAttribute, hv.WeiteresProduktAttribut))
                {
                    aktuelleEinstellungen = item;
                    // Stops at the first match, so later presets with identical attributes are
                    // never returned.
                    break;
                }
            }
            // Null means the product's current attributes match none of the presets, for example
            // after the user has made their own changes.
            return aktuelleEinstellungen;
        }

        /// <summary>
        /// Setzt die Zeichner-Auswahl in ein Elementarprodukt.
        /// </summary>
        public static void SetProduktattribute(BT_Elementarprodukt hv, string aktuelleEinstellungen)
        {
            // An unknown key returns early before anything is cleared, so the product keeps its
            // existing attributes.
            var default_ = Create(aktuelleEinstellungen);
            if (default_ == null)
                return;

            // Both lists are cleared before the preset is added. Without this, old attributes
            // would stay beside the preset's, and Create(BT_Elementarprodukt) would no longer find
            // the preset on the product.
            hv.Produktattribut.Clear();
            hv.WeiteresProduktAttribut.Clear();

            // After these two AddRange calls, hv holds the preset's attribute lists in the
            // preset's order. That makes Create(BT_Elementarprodukt) able to find the same preset
            // again, as far as HatGleicheWerte compares those lists.
            hv.Produktattribut.AddRange(default_.ProduktAttribute);
            hv.WeiteresProduktAttribut.AddRange(default_.WeitereProduktAttribute);
        }
    }
}
