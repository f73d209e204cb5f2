/*
 * Maps a life contract's BiPRO fields (legal form, product attribute, occupational implementation
 * way, company product attribute) to one of ten fixed tariff-type entries, and maps a chosen entry
 * back onto a contract. Each static property builds a fresh entry. Alle yields all ten in a set
 * order, and the two list methods turn subsets of them into selection entries.
 * Create(lebenVertrag) reads a contract and picks the first matching entry. FuelleBipro resolves a
 * selected key through Create(string) and writes that entry's attributes into the contract.
 * Because every lookup uses FirstOrDefault, the order in Alle decides which entry wins when
 * several match.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    /// <summary>
    /// Entries differ by which optional attributes they carry: private products set
    /// Produktattribut, occupational ones set Durchfuehrungsweg and sometimes
    /// Firmenproduktattribut, and BetrieblicheAltersvorsorge sets none, which FuelleBipro handles
    /// as a separate case.
    /// </summary>
    public class BT_TarifartVersorgungInfo : BT_InfoMitSchluessel
    {
        public BT_ST_RechtlicheGestaltung? Recht { get; set; }
        private BT_ST_Produktattribut? Produktattribut { get; set; }
        private BT_ST_Durchfuehrungsweg? Durchfuehrungsweg { get; set; }
        /// <summary>
        /// Set only together with Durchfuehrungsweg and null for Pensionsfonds, Pensionskasse,
        /// Ukasse and Pensionszusage, so those entries match on the way alone.
        /// </summary>
        private BT_ST_FirmenProduktAttribut? Firmenproduktattribut { get; set; }

        /// <summary>
        /// The base constructor receives the text first and the key second, the reverse of this
        /// signature's order.
        /// </summary>
        private BT_TarifartVersorgungInfo(string schluessel, string text, BT_ST_RechtlicheGestaltung? recht)
            : base(text, schluessel)
        {
            Recht = recht;
        }
        private BT_TarifartVersorgungInfo(string schluessel, string text, BT_ST_RechtlicheGestaltung recht,
            BT_ST_Produktattribut? produktattribut)
            : this(schluessel, text, recht)
        {
            Produktattribut = produktattribut;
        }
        private BT_TarifartVersorgungInfo(string schluessel, string text, BT_ST_RechtlicheGestaltung recht,
            BT_ST_Durchfuehrungsweg? durchfuehrungsweg, BT_ST_FirmenProduktAttribut? firmenProduktattribut)
            : this(schluessel, text, recht)
        {
            Durchfuehrungsweg = durchfuehrungsweg;
            Firmenproduktattribut = firmenProduktattribut;
        }

        public static BT_TarifartVersorgungInfo BetrieblicheAltersvorsorge
        {
            // This is the only entry whose key is a literal rather than an enum name and whose
            // Recht is null. It carries no attribute, so Create(lebenVertrag) can never return it
            // and FuelleBipro recognises it by key.
            get { return new BT_TarifartVersorgungInfo("BetrieblicheAltersvorsorge", "Betriebliche Altersvorsorge", null); }
        }
        private static BT_TarifartVersorgungInfo PrivateVerischerung
        {
            get
            {
                // The key is the enum member name, so Create(string) finds this entry by the same
                // string that ToString gives.
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.PrivateVersicherung.ToString(),
                                                     "Private Renten- und Kapitalversicherung",
                                                     BT_ST_RechtlicheGestaltung.PrivateVersicherung,
                                                     BT_ST_Produktattribut.Privat_19);
            }
        }
        private static BT_TarifartVersorgungInfo RiesterRente
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.ZulagenRente.ToString(),
                                                     "Riester-Rente",
                                                     BT_ST_RechtlicheGestaltung.ZulagenRente,
                                                     BT_ST_Produktattribut.Riesterrente_20);
            }
        }
        private static BT_TarifartVersorgungInfo BasisRente
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.BasisRente.ToString(),
                                                     "Rürup-Rente",
                                                     BT_ST_RechtlicheGestaltung.BasisRente,
                                                     BT_ST_Produktattribut.Basisrente_21);
            }
        }
        private static BT_TarifartVersorgungInfo Direktversicherung40b
        {
            get
            {
                // Shares its Durchfuehrungsweg with Direktversicherung3_63; when reading a
                // contract, only the company product attribute tells the two apart.
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Direktversicherung40b.ToString(),
                                                     "Direktversicherung nach § 40b EStG",
                                                     BT_ST_RechtlicheGestaltung.Direktversicherung40b,
                                                     BT_ST_Durchfuehrungsweg.Direktversicherung, BT_ST_FirmenProduktAttribut.Paragraph_40b);
            }
        }
        private static BT_TarifartVersorgungInfo Direktversicherung3_63
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Direktversicherung3_63.ToString(),
                                                     "Direktversicherung nach § 3.63 EStG",
                                                     BT_ST_RechtlicheGestaltung.Direktversicherung3_63,
                                                     BT_ST_Durchfuehrungsweg.Direktversicherung,
                                                     BT_ST_FirmenProduktAttribut.Paragraph_3_63);
            }
        }
        private static BT_TarifartVersorgungInfo Pensionsfonds
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Pensionsfonds.ToString(), "Pensionsfonds",
                                                     BT_ST_RechtlicheGestaltung.Pensionsfonds, BT_ST_Durchfuehrungsweg.Pensionsfonds,
                                                     null);
            }
        }
        private static BT_TarifartVersorgungInfo Pensionskasse
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Pensionskasse.ToString(), "Pensionskasse",
                                                     BT_ST_RechtlicheGestaltung.Pensionskasse, BT_ST_Durchfuehrungsweg.Pensionskasse,
                                                     null);
            }
        }
        private static BT_TarifartVersorgungInfo Ukasse
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Unterstuetzungskasse.ToString(),
                                                     "Unterstützungskasse", BT_ST_RechtlicheGestaltung.Unterstuetzungskasse,
                                                     BT_ST_Durchfuehrungsweg.Unterstuetzungskasse, null);
            }
        }
        private static BT_TarifartVersorgungInfo Pensionszusage
        {
            get
            {
                return new BT_TarifartVersorgungInfo(BT_ST_RechtlicheGestaltung.Pensionszusage.ToString(), "Pensionszusage",
                                                     BT_ST_RechtlicheGestaltung.Pensionszusage,
                                                     BT_ST_Durchfuehrungsweg.Pensionszusage, null);
            }
        }

        /// <summary>
        /// New instances are yielded on every enumeration. The order matters because each lookup
        /// takes the first match: a Direktversicherung contract with no company attribute resolves
        /// to Direktversicherung40b because it comes before Direktversicherung3_63.
        /// </summary>
        private static IEnumerable<BT_TarifartVersorgungInfo> Alle()
        {
            yield return BetrieblicheAltersvorsorge;
            yield return PrivateVerischerung;
            yield return RiesterRente;
            yield return BasisRente;
            yield return Direktversicherung40b;
            yield return Direktversicherung3_63;
            yield return Pensionsfonds;
            yield return Pensionskasse;
            yield return Ukasse;
            yield return Pensionszusage;
        }

        /// <summary>
        /// Selection entries for the six occupational implementation ways, in the same order as
        /// Alle.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBav()
        {
            return new List<BT_AuswahlEintrag<string>>
                {
                    Direktversicherung40b.AuswahlEintrag(),
                    Direktversicherung3_63.AuswahlEintrag(),
                    Pensionsfonds.AuswahlEintrag(),
                    Pensionskasse.AuswahlEintrag(),
                    Ukasse.AuswahlEintrag(),
                    Pensionszusage.AuswahlEintrag()
                };
        }
        /// <summary>
        /// Four entries, including BetrieblicheAltersvorsorge, which FuelleBipro turns into an
        /// empty BAV block rather than into attributes.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePrivatBav()
        {
            return new List<BT_AuswahlEintrag<string>>
                {
                    BetrieblicheAltersvorsorge.AuswahlEintrag(),
                    PrivateVerischerung.AuswahlEintrag(),
                    RiesterRente.AuswahlEintrag(),
                    BasisRente.AuswahlEintrag()
                };
        }

        /// <summary>
        /// Null or empty text and an unknown key both give null.
        /// </summary>
        private static BT_TarifartVersorgungInfo Create(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        public static BT_TarifartVersorgungInfo Create(BT_LebenVertrag lebenVertrag)
        {
            if (lebenVertrag == null)
            {
                return null;
            }

            BT_TarifartVersorgungInfo tarifartVersorgung = null;
            // An occupational contract with a way and at least one company attribute must match
            // both. For example, Direktversicherung plus Paragraph_3_63 yields
            // Direktversicherung3_63; if both paragraphs are present, 40b wins by order.
            if (lebenVertrag.IstBav() &&
                lebenVertrag.BAV.Durchfuehrungsweg != null && lebenVertrag.FirmenProduktAttribut.Any())
            {
                tarifartVersorgung =
                    Alle().FirstOrDefault(x =>
                                          x.Durchfuehrungsweg == lebenVertrag.BAV.Durchfuehrungsweg &&
                                          x.Firmenproduktattribut != null &&
                                          lebenVertrag.FirmenProduktAttribut.Contains(x.Firmenproduktattribut.Value));
            }
            else
            {
                // Reached when the contract has no company attribute, no way, or is not
                // occupational; an occupational contract without a way leaves the result null.
                if (lebenVertrag.IstBav() && lebenVertrag.BAV.Durchfuehrungsweg != null)
                {
                    tarifartVersorgung =
                        Alle().FirstOrDefault(x => x.Durchfuehrungsweg == lebenVertrag.BAV.Durchfuehrungsweg);
                }
                // Non-occupational contracts match on product attribute, and the null check skips
                // every entry that has none, i.e. all occupational ones and
                // BetrieblicheAltersvorsorge.
                if (!lebenVertrag.IstBav())
                {
                    tarifartVersorgung =
                        Alle().FirstOrDefault(x => x.Produktattribut != null && lebenVertrag.Produktattribut.Contains(x.Produktattribut.Value));
                }
            }


            return tarifartVersorgung;
        }
        /// <summary>
        /// Writes a selected key back into the contract's BiPRO fields; a null contract is ignored.
        /// </summary>
        public static void FuelleBipro(string recht, BT_LebenVertrag lebenVertrag)
        {
            if(lebenVertrag == null)
            {
                return;
            }
            // Both attribute lists are cleared before the key is resolved, so an empty or unknown
            // key leaves them empty while BAV stays untouched.
            lebenVertrag.Produktattribut.Clear();
            lebenVertrag.FirmenProduktAttribut.Clear();
            BT_TarifartVersorgungInfo tarifart = Create(recht);
            if (tarifart == null)
            {
                return;
            }
            // Keys are compared because each property returns a new instance.
            // BetrieblicheAltersvorsorge only ensures a BAV block exists and keeps any way already
            // set, with both attribute lists left empty.
            if (tarifart.Schluessel == BetrieblicheAltersvorsorge.Schluessel)
            {
                if(lebenVertrag.BAV == null)
                {
                    lebenVertrag.BAV = new BT_BAV();
                }
                return;
            }
            // For any other key, an existing BAV receives the entry's way; private entries, which
            // have no way, remove the BAV block altogether.
            if (lebenVertrag.BAV != null)
            {
                if (tarifart.Durchfuehrungsweg != null)
                {
                    lebenVertrag.BAV.Durchfuehrungsweg = tarifart.Durchfuehrungsweg;
                }
                else
                {
                    lebenVertrag.BAV = null;
                }
            }
            // At most one attribute of each kind is added; for example, Direktversicherung40b adds
            // Paragraph_40b to FirmenProduktAttribut and nothing to Produktattribut.
            if (tarifart.Produktattribut != null)
            {
                lebenVertrag.Produktattribut.Add(tarifart.Produktattribut.Value);
            }
            if (tarifart.Firmenproduktattribut != null)
            {
                lebenVertrag.FirmenProduktAttribut.Add(tarifart.Firmenproduktattribut.Value);
            }
        }
    }
}
