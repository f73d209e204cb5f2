/*
 * Collects clause texts from the application's stored check result for one product. Every method
 * takes the first BT_Antragspruefung in TAA.ZusaetzlicheAntragsdaten and walks its
 * Pruefergebnis.DetailPruefergebnis. It keeps entries whose ProduktID equals a key derived from
 * the argument and whose Kondition has a non-empty KlauselTextLang, and returns those long texts
 * in their original order. The overloads differ in the key (the first Elementarprodukt's name, the
 * fixed "TG6", an elementary product's name, or an enum name) and in the Kondition filter (health
 * exclusions, health clauses, or sport reasons). TAA is the shared input; when its
 * ZusaetzlicheAntragsdaten is null or holds no BT_Antragspruefung, the result is an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;

using System.Runtime.Caching;


using SYRIVO.Net.BL.SteuerRechner;


using SYRIVO.Net.BL.BerufsgruppenScoring;

using SYRIVO.Net.DM.Bipro.Datentypen;
using DM = SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns the long texts of health-related coverage-element exclusions for the product.
        /// Duplicates are kept, because this overload has no duplicate check, unlike the
        /// Vorabanfrage overloads. The result is an empty list, not null, when nothing matches.
        /// </summary>
        public List<string> AusschlussDeckungselementVoranfrage(DM.Bipro.Tarifierung.BT_Produkt _produkt)
        {
            List<string> returnValue = new List<string>();


            string selPro = "";
            // The type test only checks the runtime type. A Leben BT_Produkt is keyed by its first
            // Elementarprodukt's Bezeichnung, so that list must hold at least one entry. Any other
            // product type falls back to the fixed key "TG6".
            if (_produkt is DM.Bipro.Leben.BT_Produkt)
            {
                selPro = _produkt.Elementarprodukt[0].Bezeichnung;
            }
            else
            {
                selPro = "TG6";
            }

            // TAA is null-checked here, so a missing application gives an empty list. The cast to
            // BT_Antrag expects TAA to be of that type once it has additional data.
            if (TAA != null
                    && TAA.ZusaetzlicheAntragsdaten != null
                    && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                // Only the first check object is used; any further BT_Antragspruefung entries are
                // ignored.
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {

                    // An entry must match the key by exact, case-sensitive string equality and be
                    // of kind AusschlussDeckungselement with reason Gesundheit. Entries without a
                    // Kondition or with an empty long text are rejected before the kind is read.
                    IEnumerable<BT_DetailPruefergebnis> ausschlussList = pruef.Pruefergebnis.DetailPruefergebnis
                        .Where(_d => _d.ProduktID == selPro
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0
                            && _d.Kondition.ArtID != null
                            && _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement
                            && _d.Kondition.ArtIDGrund != null
                            && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);

                    if (ausschlussList.Any())
                    {
                        foreach (BT_DetailPruefergebnis ausschluss in ausschlussList)
                        {
                            returnValue.Add(ausschluss.Kondition.KlauselTextLang);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the health clauses for the product and reports two side results through the ref
        /// parameters. _awdText receives the part of a clause that starts at "Abweichend".
        /// _buOption is set to true when a clause's short text is exactly "Ausschluss BU-Option".
        /// The method never sets _buOption back to false, so the caller's value stays when no such
        /// clause exists.
        /// </summary>
        public List<string> KlauselnGesundheitVorabanfrage(DM.Bipro.Tarifierung.BT_Produkt _produkt, ref string _awdText, ref bool _buOption)
        {
            List<string> returnValue = new List<string>();

            // Cleared first, so text from a previous call is not returned when no clause contains
            // "Abweichend".
            _awdText = "";

            // TAA is dereferenced without a null check, so it must be set before this method is
            // called.
            if (TAA.ZusaetzlicheAntragsdaten != null
                    && TAA.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruefergebnis = pruef.Pruefergebnis;
                    string pid = "";

                    if (_produkt is DM.Bipro.Leben.BT_Produkt)
                    {
                        pid = _produkt.Elementarprodukt[0].Bezeichnung;
                    }
                    else
                    {
                        pid = "TG6";
                    }

                   
                    // The query is lazy: it is only defined here. It runs at Any() and again at
                    // foreach, after the children case below may have replaced it.
                    IEnumerable<BT_DetailPruefergebnis> klauselList = pruefergebnis.DetailPruefergebnis
                            .Where(_d => _d.ProduktID == pid
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0
                            && _d.Kondition.ArtIDGrund != null
                                && _d.Kondition.ArtID != null
                                    && _d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel
                                    && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);

                    // For a key containing "Kinder", the kind and reason filters are dropped.
                    // Every entry for that product with a non-empty long text is taken, whatever
                    // its ArtID or ArtIDGrund.
                    if (pid.Contains("Kinder"))
                    {
                        klauselList = pruefergebnis.DetailPruefergebnis
                            .Where(_d => _d.ProduktID == pid
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0);
                    }

                    if (klauselList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauselList)
                        {
                            // This test runs before the duplicate test, so a repeated clause still
                            // sets the flag.
                            if (klausel.Kondition.KlauselTextKurz == "Ausschluss BU-Option")
                            {
                                _buOption = true;
                            }

                            // Duplicate test on the long text. Filtering already made
                            // KlauselTextLang non-null, so a null result means this text is not in
                            // the list yet.
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                // A clause containing "Abweichend" is split. The tail from that
                                // word onwards becomes _awdText and overwrites any earlier one, so
                                // the last such clause wins. Only the head is added to the list.
                                if (klausel.Kondition.KlauselTextLang.Contains("Abweichend"))
                                {
                                    _awdText = klausel.Kondition.KlauselTextLang.Substring(klausel.Kondition.KlauselTextLang.IndexOf("Abweichend"));
                                    // The head ends two characters before "Abweichend" to drop the
                                    // separator. Example: in "Ausschluss X. Abweichend gilt Y",
                                    // "Abweichend" starts at index 14, so the head is the first 12
                                    // characters, "Ausschluss X". Math.Max keeps the length at
                                    // zero when the word starts at index 0 or 1, which adds an
                                    // empty entry.
                                    string beschreibung = klausel.Kondition.KlauselTextLang.Substring(0, Math.Max(0, klausel.Kondition.KlauselTextLang.IndexOf("Abweichend") - 2));
                                    returnValue.Add(beschreibung);
                                }
                                else
                                {
                                    returnValue.Add(klausel.Kondition.KlauselTextLang);
                                }

                            }
                        }
                    }

                }

            }

            return returnValue;
        }

        /// <summary>
        /// Applies the same health exclusion filter as AusschlussDeckungselementVoranfrage, but
        /// lists each long text once. TAA is not null-checked here.
        /// </summary>
        public List<string> AusschlussDeckungselementVorabanfrage(DM.Bipro.Tarifierung.BT_Produkt _produkt)
        {
            List<string> returnValue = new List<string>();


            if (TAA.ZusaetzlicheAntragsdaten != null
                    && TAA.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruefergebnis = pruef.Pruefergebnis;
                    string pid = "";

                    if (_produkt is DM.Bipro.Leben.BT_Produkt)
                    {
                        pid = _produkt.Elementarprodukt[0].Bezeichnung;
                    }
                    else
                    {
                        pid = "TG6";
                    }

                    // Entries must be of kind AusschlussDeckungselement with reason Gesundheit and
                    // have a non-empty long text. The key comes from the branch above, so "TG6"
                    // applies to non-Leben products.
                    IEnumerable<BT_DetailPruefergebnis> ausschlussList = pruefergebnis.DetailPruefergebnis
                                .Where(_d => _d.ProduktID == pid
                                && _d.Kondition != null
                                && _d.Kondition.KlauselTextLang != null
                                && _d.Kondition.KlauselTextLang.Length > 0
                                && _d.Kondition.ArtIDGrund != null
                                && _d.Kondition.ArtID != null
                                && _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement
                                && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);

                    if (ausschlussList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in ausschlussList)
                        {
                            // Keeps only the first occurrence of each text, so the output order
                            // follows first appearance in DetailPruefergebnis.
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                returnValue.Add(klausel.Kondition.KlauselTextLang);
                            }
                        }
                    }

                }

            }

            return returnValue;
        }

       

        /// <summary>
        /// Overload for a Tarifierung elementary product. The key is its Bezeichnung directly, with
        /// no "TG6" fallback. A null TAA gives an empty list here.
        /// </summary>
        public List<string> AusschlussDeckungselementVorabanfrage(DM.Bipro.Tarifierung.BT_Elementarprodukt _produkt)
        {
            List<string> returnValue = new List<string>();


            if (TAA != null && TAA.ZusaetzlicheAntragsdaten != null
                    && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruefergebnis = pruef.Pruefergebnis;
                    string pid = "";
                    // String equality treats two nulls as equal, so a null Bezeichnung matches
                    // only entries whose ProduktID is also null.
                    pid = _produkt.Bezeichnung;

                    IEnumerable<BT_DetailPruefergebnis> ausschlussList = pruefergebnis.DetailPruefergebnis
                                .Where(_d => _d.ProduktID == pid
                                && _d.Kondition != null
                                && _d.Kondition.KlauselTextLang != null
                                && _d.Kondition.KlauselTextLang.Length > 0
                                && _d.Kondition.ArtIDGrund != null
                                && _d.Kondition.ArtID != null
                                && _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement
                                && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);

                    if (ausschlussList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in ausschlussList)
                        {
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                returnValue.Add(klausel.Kondition.KlauselTextLang);
                            }
                        }
                    }

                }

            }

            return returnValue;
        }


        /// <summary>
        /// Sport clauses keyed by an enum value. ProduktID must equal the member name that
        /// ToString() returns for _produkt.
        /// </summary>
        public List<string> KlauselnSportVorabanfrage(BT_EnumProdukteVorabanfrage _produkt)
        {
            List<string> returnValue = new List<string>();
            if (TAA.ZusaetzlicheAntragsdaten != null
                    && TAA.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    // Sport clauses are chosen by a case-sensitive "Sport" substring in
                    // Kondition.Grund. There is no ArtID or ArtIDGrund filter, so any condition
                    // kind qualifies.
                    IEnumerable<BT_DetailPruefergebnis> klauselList = pruef.Pruefergebnis.DetailPruefergebnis
                            .Where(_d => _d.ProduktID == _produkt.ToString()
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0
                            && _d.Kondition.Grund != null
                            && _d.Kondition.Grund.Contains("Sport"));

                    if (klauselList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauselList)
                        {
                            // Each long text is listed once, in order of first appearance.
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                    returnValue.Add(klausel.Kondition.KlauselTextLang);

                            }
                        }
                    }

                }

            }

            return returnValue;
        }

        /// <summary>
        /// Same sport filter, keyed like the product overloads: the first Elementarprodukt name for
        /// a Leben product, otherwise "TG6".
        /// </summary>
        public List<string> KlauselnSportVorabanfrage(DM.Bipro.Tarifierung.BT_Produkt _produkt)
        {
            List<string> returnValue = new List<string>();


            if (TAA.ZusaetzlicheAntragsdaten != null
                    && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruefergebnis = pruef.Pruefergebnis;
                    string pid = "";

                    if (_produkt is DM.Bipro.Leben.BT_Produkt)
                    {
                        pid = _produkt.Elementarprodukt[0].Bezeichnung;
                    }
                    else
                    {
                        pid = "TG6";
                    }

                    IEnumerable<BT_DetailPruefergebnis> klauselList = pruefergebnis.DetailPruefergebnis
                            .Where(_d => _d.ProduktID == pid
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0
                            && _d.Kondition.Grund != null
                            && _d.Kondition.Grund.Contains("Sport"));

                    if (klauselList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauselList)
                        {
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                            {
                                    returnValue.Add(klausel.Kondition.KlauselTextLang);

                            }
                        }
                    }

                }

            }

            return returnValue;
        }

        /// <summary>
        /// This BT_Elementarprodukt is the Leben type named by the alias at the top, not the
        /// Tarifierung type taken by the exclusion overload. The two elementary-product overloads
        /// therefore accept different classes.
        /// </summary>
        public List<string> KlauselnSportVorabanfrage(BT_Elementarprodukt _produkt)
        {
            List<string> returnValue = new List<string>();


            // Like the other overloads that check TAA for null, this one returns an empty list
            // when no application is set.
            if (TAA != null && TAA.ZusaetzlicheAntragsdaten != null
                    && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis pruefergebnis = pruef.Pruefergebnis;

                    string pid = "";
                    pid = _produkt.Bezeichnung;

                    IEnumerable<BT_DetailPruefergebnis> klauselList = pruefergebnis.DetailPruefergebnis
                            .Where(_d => _d.ProduktID == pid
                            && _d.Kondition != null
                            && _d.Kondition.KlauselTextLang != null
                            && _d.Kondition.KlauselTextLang.Length > 0
                            && _d.Kondition.Grund != null
                            && _d.Kondition.Grund.Contains("Sport"));

                    if (klauselList.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauselList)
                        {
                            // Duplicate texts are skipped, and first-appearance order is kept.
                            if (returnValue.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                                {
                                    returnValue.Add(klausel.Kondition.KlauselTextLang);

                                }
                        }
                    }

                }

            }

            return returnValue;
        }
    }
}
