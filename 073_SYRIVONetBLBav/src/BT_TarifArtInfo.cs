/*
 * Defines a fixed set of tariff-type descriptors. Each one pairs a display text and key with an
 * expected main-insurance class, a product group and the attribute sets that identify that tariff
 * type on a BiPRO life product or a tariff optimization. A product matches a descriptor when its
 * main insurance carries exactly the descriptor's attributes, judged against the union of
 * attributes used by the standard descriptors. Create uses this to recognize a product's tariff
 * type, and FuelleBipro writes a chosen key back by swapping the main-insurance class and
 * rewriting those attributes. The Auswahl methods build the selectable entries from the
 * implementation path, contract flags and user rights. FuelleBipro later looks up the keys of
 * those entries. Standard and Top descriptors are kept in separate lists: product methods search
 * Alle(), and tariff-optimization methods search AlleTop().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BAV.Datenklassen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// The base constructor receives the display text and Schluessel. Because the constructor below
    /// is private, the static fields here are the only instances.
    /// </summary>
    public class BT_TarifArtInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The standard descriptors run from here to KlassischeKapital. Each array lists the
        /// attributes a matching main insurance must carry. Every other attribute collected by
        /// AlleProduktAttribute must be absent.
        /// </summary>
        public static readonly BT_TarifArtInfo FondsRente =
            new BT_TarifArtInfo("Fondsgebundene Rentenversicherung", "FondsRente", typeof(BT_Rente),
                                BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.konventionell,
                                        BT_ST_Produktattribut.Fondsgebunden_01
                                    }, null);

        public static readonly BT_TarifArtInfo KonzeptRente =
            new BT_TarifArtInfo("Konzept-Rentenversicherung", "KonzeptRente", typeof(BT_Rente),
                                BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.FlexibleAlternativeRente,
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.Fondsgebunden_01
                                    }, null);

        public static readonly BT_TarifArtInfo KonventionelleComfortRente =
            new BT_TarifArtInfo("Konventionelle Comfort-Rentenversicherung", "KonventionelleComfortRente",
                                typeof(BT_Rente), BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.ClassicUeberschuss
                                    }, null);

        /// <summary>
        /// KlassischeRente and DaxRente carry the same two product attributes. Only DaxGebunden in
        /// the further attributes tells them apart when matching.
        /// </summary>
        public static readonly BT_TarifArtInfo KlassischeRente =
            new BT_TarifArtInfo("Konventionelle Rentenversicherung", "KlassischeRente", typeof(BT_Rente),
                                BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.Fondsgebunden_01
                                    }, null);

        public static readonly BT_TarifArtInfo DaxRente =
            new BT_TarifArtInfo("DAX®-Rentenversicherung", "DAX-Rente", typeof(BT_Rente),
                                BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.Fondsgebunden_01
                                    }, new[] {BT_ST_WeiteresProduktAttribut.DaxGebunden});

        /// <summary>
        /// Worked example: a BT_TodesfallAbsicherung main insurance matches Risiko only if
        /// HybridUeberschuss is its sole attribute out of the seven collected by
        /// AlleProduktAttribute.
        /// </summary>
        public static readonly BT_TarifArtInfo Risiko =
            new BT_TarifArtInfo("Risikoversicherung", "Risiko", typeof(BT_TodesfallAbsicherung),
                                BT_ST_Produktgruppe.Risikoversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss
                                    }, null);

        public static readonly BT_TarifArtInfo KlassischeKapital =
            new BT_TarifArtInfo("Konventionelle Kapitalversicherung", "KlassischeKapital",
                                typeof(BT_KapitalbildendeVersicherung), BT_ST_Produktgruppe.Kapitallebensversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss
                                    }, null);

        public static readonly BT_TarifArtInfo IBU =
            new BT_TarifArtInfo("Investment-Berufsunfähigkeitsversicherung", "IBU", typeof(BT_ArbeitskraftAbsicherung),
                                BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.konventionell,
                                        BT_ST_Produktattribut.Fondsgebunden_01,
                                        BT_ST_Produktattribut.Rente
                                    }, null);

        public static readonly BT_TarifArtInfo SBU =
            new BT_TarifArtInfo("Selbstständige Berufsunfähigkeitsversicherung", "SBU",
                                typeof(BT_ArbeitskraftAbsicherung), BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.Fondsgebunden_01,
                                        BT_ST_Produktattribut.Rente
                                    }, null);

        /// <summary>
        /// SGU shares its element type with IBU and SBU but uses a different product group, which
        /// FuelleBipro writes onto the main insurance.
        /// </summary>
        public static readonly BT_TarifArtInfo SGU =
            new BT_TarifArtInfo("Grundfähigkeits-Versicherung", "SGU", typeof(BT_ArbeitskraftAbsicherung),
                                BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.A41_Dread_Disease_oder_SGU
                                    }, null);

        /// <summary>
        /// Top descriptors pass null as element type, and GetType() on an object never returns
        /// null, so Equals(BT_Produkt) can never match them. They are reached only through AlleTop
        /// and the BT_TarifOptimierung overloads.
        /// </summary>
        public static readonly BT_TarifArtInfo TopKonventionell =
            new BT_TarifArtInfo("Konventionell", "TopKonventionell", null, BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                    }, null);

        /// <summary>
        /// The attribute list has one element, the enum's default value, and is neither empty nor
        /// null. Create(BT_TarifOptimierung) compares this list with the optimization's attributes,
        /// and FuelleBipro copies it over.
        /// </summary>
        public static readonly BT_TarifArtInfo TopFondsgebundenOhneGarantie =
            new BT_TarifArtInfo("Fondsgebunden ohne Garantie", "TopFondsgebundenOhneGarantie", null,
                                BT_ST_Produktgruppe.Rentenversicherung, new[]
                                    {
                                        default(BT_ST_Produktattribut)
                                    }, null);

        /// <summary>
        /// This descriptor has the same product attribute list as TopFondsgebundenOhneGarantie and
        /// differs from it only by the two further attributes.
        /// </summary>
        public static readonly BT_TarifArtInfo TopFondsgebundenInvestGarant =
            new BT_TarifArtInfo("Fondsgebunden InvestGarant", "TopFondsgebundenInvestGarant", null,
                                BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        default(BT_ST_Produktattribut)
                                    },
                                new[]
                                    {
                                        BT_ST_WeiteresProduktAttribut.InvestGarant,
                                        BT_ST_WeiteresProduktAttribut.InvestGarantV2
                                    });

        public static readonly BT_TarifArtInfo TopKonzept =
            new BT_TarifArtInfo("Konzeptversicherungen", "TopKonzept", null, BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.FlexibleAlternativeRente,
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                    }, null);

        public static readonly BT_TarifArtInfo TopDaxRente =
            new BT_TarifArtInfo("DAX®-Rente", "TopDaxRente", null, BT_ST_Produktgruppe.Rentenversicherung,
                                new[]
                                    {
                                        BT_ST_Produktattribut.HybridUeberschuss,
                                        BT_ST_Produktattribut.Fondsgebunden_01
                                    }, new[] { BT_ST_WeiteresProduktAttribut.DaxGebunden });

        /// <summary>
        /// The arrays are stored as passed, without copying. A null for either attribute list is
        /// allowed and is handled by the null checks in the collection and fill methods.
        /// </summary>
        private BT_TarifArtInfo(string text, string schluessel, Type elementarProduktTyp, BT_ST_Produktgruppe produktGruppe, IEnumerable<BT_ST_Produktattribut> produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> weitereProduktAttribute) : base(text, schluessel)
        {
            ElementarProduktTyp = elementarProduktTyp;
            ProduktGruppe = produktGruppe;
            ProduktAttribute = produktAttribute;
            WeitereProduktAttribute = weitereProduktAttribute;
        }

        /// <summary>
        /// Equals compares this with the exact runtime type of the main insurance. FuelleBipro uses
        /// it as the target type when it converts the main insurance.
        /// </summary>
        public Type ElementarProduktTyp { get; private set; }

        public IEnumerable<BT_ST_Produktattribut> ProduktAttribute { get; private set; }

        /// <summary>
        /// This is null for most descriptors. Null means no further attribute is required, and
        /// matching then demands that none of the collected further attributes is present.
        /// </summary>
        public IEnumerable<BT_ST_WeiteresProduktAttribut> WeitereProduktAttribute { get; private set; }

        public BT_ST_Produktgruppe ProduktGruppe { get; private set; }

        /// <summary>
        /// Holds the ten standard descriptors, without the Top ones. The order decides which
        /// descriptor Create returns first. This list is also the only source for
        /// AlleProduktAttribute and AlleWeiterenProduktAttribute.
        /// </summary>
        public static IEnumerable<BT_TarifArtInfo> Alle()
        {
            yield return FondsRente;
            yield return KonzeptRente;
            yield return KlassischeRente;
            yield return DaxRente;
            yield return Risiko;
            yield return IBU;
            yield return SBU;
            yield return SGU;
            yield return KonventionelleComfortRente;
            yield return KlassischeKapital;
        }

        /// <summary>
        /// Every descriptor returned here has BT_ArbeitskraftAbsicherung as element type.
        /// </summary>
        public static IEnumerable<BT_TarifArtInfo> AlleBU()
        {
            yield return IBU;
            yield return SBU;
            yield return SGU;
        }

        public static IEnumerable<BT_TarifArtInfo> AlleTop()
        {
            yield return TopKonventionell;
            yield return TopKonzept;
            yield return TopDaxRente;
            yield return TopFondsgebundenInvestGarant;
            yield return TopFondsgebundenOhneGarantie;
        }

        /// <summary>
        /// The two descriptors that CreateAuslagerungRaldator is allowed to recognize.
        /// </summary>
        public static IEnumerable<BT_TarifArtInfo> AlleAuslagerungRaldator()
        {
            yield return KlassischeRente;
            yield return KonzeptRente;
        }

        /// <summary>
        /// The union over Alle() comes to seven distinct values: konventionell, Fondsgebunden_01,
        /// FlexibleAlternativeRente, HybridUeberschuss, Rente, A41_Dread_Disease_oder_SGU and
        /// ClassicUeberschuss. Attributes used only by Top descriptors, such as the default value,
        /// are not part of it.
        /// </summary>
        public static IEnumerable<BT_ST_Produktattribut> AlleProduktAttribute()
        {
            return Alle().Where(info => info.ProduktAttribute != null).SelectMany(info => info.ProduktAttribute).Distinct();
        }

        /// <summary>
        /// Within Alle() only DaxRente has further attributes, so this yields just DaxGebunden.
        /// InvestGarant and InvestGarantV2 of the Top descriptors are not included.
        /// </summary>
        public static IEnumerable<BT_ST_WeiteresProduktAttribut> AlleWeiterenProduktAttribute()
        {
            return Alle().Where(x => x.WeitereProduktAttribute != null).SelectMany(x => x.WeitereProduktAttribute).Distinct();
        }

        /// <summary>
        /// The complement of this descriptor's attributes within the collected set. The LINQ query
        /// is deferred, so it is evaluated anew each time a caller enumerates it.
        /// </summary>
        private IEnumerable<BT_ST_Produktattribut> NichtGewaehlteProduktAttribute
        {
            get
            {
                var alle = AlleProduktAttribute();
                if (ProduktAttribute == null)
                {
                    return alle;
                }
                return alle.Where(attribut => !ProduktAttribute.Contains(attribut));
            }
        }

        /// <summary>
        /// For every standard descriptor except DaxRente this is {DaxGebunden}, and for DaxRente it
        /// is empty. This lets the check in Equals keep KlassischeRente and DaxRente apart.
        /// </summary>
        private IEnumerable<BT_ST_WeiteresProduktAttribut> NichtGewaehlteWeitereProduktAttribute
        {
            get
            {
                var alle = AlleWeiterenProduktAttribute();
                if (WeitereProduktAttribute == null)
                {
                    return alle;
                }
                return alle.Where(x => !WeitereProduktAttribute.Contains(x));
            }
        }

        /// <summary>
        /// Returns null for a null product or when no standard descriptor matches. If more than one
        /// would match, the first in Alle() order wins.
        /// </summary>
        public static BT_TarifArtInfo Create(BT_Produkt produkt)
        {
            if (produkt == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Equals(produkt));
        }

        /// <summary>
        /// Only KlassischeRente and KonzeptRente are tried. A product that would match FondsRente,
        /// for example, yields null here.
        /// </summary>
        public static BT_TarifArtInfo CreateAuslagerungRaldator(BT_Produkt produkt)
        {
            if (produkt == null)
            {
                return null;
            }

            return AlleAuslagerungRaldator().FirstOrDefault(x => x.Equals(produkt));
        }

        /// <summary>
        /// Top descriptors are matched on their two attribute lists alone. Element type and product
        /// group play no part.
        /// </summary>
        public static BT_TarifArtInfo Create(BT_TarifOptimierung top)
        {
            if (top == null)
            {
                return null;
            }

            return AlleTop().FirstOrDefault(x => x.Equals(top));
        }

        /// <summary>
        /// Checks in order: the main insurance exists, its type is exactly ElementarProduktTyp, it
        /// has all own attributes and none of the other collected ones, and the same two tests pass
        /// for further attributes. Example: a KlassischeRente-shaped main insurance that also
        /// carries DaxGebunden fails the last test and matches DaxRente instead.
        /// </summary>
        public bool Equals(BT_Produkt produkt)
        {
            if (produkt == null)
            {
                return false;
            }
            var hauptVersicherung = produkt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return false;
            }
            // This is an exact type comparison, so an instance of a subclass of the expected type
            // does not match.
            if (hauptVersicherung.GetType() != ElementarProduktTyp)
            {
                return false;
            }
            if (!hauptVersicherung.HatAlleProduktAttribute(ProduktAttribute) ||
                !hauptVersicherung.HatKeinProduktAttribut(NichtGewaehlteProduktAttribute))
            {
                return false;
            }
            if (!hauptVersicherung.HatAlleWeiterenProduktAttribute(WeitereProduktAttribute) ||
                !hauptVersicherung.HatKeineWeiterenProduktAttribute(NichtGewaehlteWeitereProduktAttribute))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A private overload. Inside the class, the lambda in Create(BT_TarifOptimierung) binds to
        /// it because the argument is a BT_TarifOptimierung.
        /// </summary>
        private bool Equals(BT_TarifOptimierung top)
        {
            if (top == null)
            {
                return false;
            }
            if (!BT_AllgemeineFunktionen.HatGleicheWerte(ProduktAttribute, top.Produktattribut))
            {
                return false;
            }
            if (!BT_AllgemeineFunktionen.HatGleicheWerte(WeitereProduktAttribute, top.WeiteresProduktAttribut))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies a standard descriptor chosen by key to the product's main insurance. It may
        /// replace the main insurance with a copy of another class. It then rewrites the collected
        /// attributes, the surplus usage, the index settings and the product group.
        /// </summary>
        public static void FuelleBipro(string auswahlEintrag, BT_Produkt lebenProdukt)
        {
            if (lebenProdukt == null)
            {
                throw new ArgumentNullException("lebenProdukt", "interner Fehler, TarifArtInfo.FülleBipro benötigt gültiges BiPRO-Leben-Produkt");
            }

            // The key is looked up before the main insurance is checked. An unknown key, a null
            // key or a Top key finds nothing, because only Alle() is searched.
            var info = Alle().FirstOrDefault(x => x.Schluessel == auswahlEintrag);
            var elementarprodukt = lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt == null)
            {
                throw new ArgumentException("interner Fehler, TarifArtInfo.FülleBipro benötigt gültiges BiPRO-Leben-Produkt (mit HV)", "lebenProdukt");
            }
            // The reset removes only attributes from the collected sets and keeps any others on
            // the main insurance. It clears Bezeichnung on both the main insurance and the
            // product.
            if (info == null)
            {
                // entfernen aller Attribute falls nicht gueltige Auswahl auftaucht (sollte nicht passieren)
                foreach (var attribut in AlleProduktAttribute())
                {
                    elementarprodukt.Produktattribut.Remove(attribut);
                }
                foreach (var weiteresProduktAttribut in AlleWeiterenProduktAttribute())
                {
                    elementarprodukt.WeiteresProduktAttribut.Remove(weiteresProduktAttribut);
                }
                elementarprodukt.Bezeichnung = null;
                lebenProdukt.Bezeichnung = null;
                return;
            }

            // Hauptversicherung anpassen nach Auswahl
            if (elementarprodukt.GetType() != info.ElementarProduktTyp)
            {
                // Defaults that belong to the main insurance, except those in the Produkt context,
                // are dropped before the main insurance is replaced. ToList takes a snapshot so
                // that removing from VorgabeBerechnung inside the loop does not disturb the
                // enumeration.
                foreach (var vorgabeBerechnung in lebenProdukt.VorgabeBerechnung.Where(v => v.IstHvVorgabe(lebenProdukt) && v.Kontext != BT_EnumVorgabeBerechnungKontextBasis.Produkt).ToList())
                {
                    lebenProdukt.VorgabeBerechnung.Remove(vorgabeBerechnung);
                }
                lebenProdukt.Elementarprodukt.Remove(elementarprodukt);
                // The old main insurance is removed first. Its copy in the descriptor's class then
                // replaces it in the product's Elementarprodukt collection.
                elementarprodukt = BT_ProduktAttributInfo.KopiereElementarprodukt(elementarprodukt, info.ElementarProduktTyp);

                // bei (BAV)-BU müssen Berufsgruppe gesetzt werden, sonst kommt BiPRO_Validator-Fehler
                if (!(elementarprodukt is BT_ArbeitskraftAbsicherung))
                {
                    // Only a BT_ArbeitskraftAbsicherung copy keeps its Berufsgruppe. Every other
                    // converted type has it cleared.
                    elementarprodukt.Berufsgruppe = null;
                }

                // When the class already matches, this block is skipped, and the existing main
                // insurance is changed in place by the steps below.
                lebenProdukt.Elementarprodukt.Add(elementarprodukt);
            }

            // für BAV-BU wird die Art auf Rente gesetzt
            if (elementarprodukt is BT_ArbeitskraftAbsicherung)
            {
                ((BT_ArbeitskraftAbsicherung) elementarprodukt).Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
            }

            // überschreiben der Produktattribute in der HV
            foreach (var attribut in AlleProduktAttribute())
            {
                // Example: switching from FondsRente to Risiko removes konventionell and
                // Fondsgebunden_01, then adds HybridUeberschuss. Attributes outside the collected
                // set survive the switch.
                elementarprodukt.Produktattribut.Remove(attribut);
            }
            if (info.ProduktAttribute != null)
            {
                elementarprodukt.Produktattribut.AddRange(info.ProduktAttribute);
            }

            // überschreiben der weiteren Produktattribute in der HV
            foreach (var attribut in AlleWeiterenProduktAttribute())
            {
                elementarprodukt.WeiteresProduktAttribut.Remove(attribut);
            }
            if (info.WeitereProduktAttribute != null)
            {
                elementarprodukt.WeiteresProduktAttribut.AddRange(info.WeitereProduktAttribute);
            }

            // spezialfall Fondsgebundene Rentenversicherung
            if (info.Schluessel == KonzeptRente.Schluessel)
            {
                // Only KonzeptRente and FondsRente touch this field. For every other tariff type
                // it keeps whatever value the main insurance already had.
                elementarprodukt.UeberschussverwendungVorLeistung = null;
            }
            else if (info.Schluessel == FondsRente.Schluessel)
            {
                elementarprodukt.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
            }

            // DAX-Rente-spezifisch
            if (info.Schluessel == DaxRente.Schluessel)
            {
                // DaxRente takes the key of the first Indexstichtag entry. Every other tariff type
                // passes null to BT_IndexstichtagInfo.FuelleBipro.
                BT_IndexstichtagInfo.FuelleBipro(BT_IndexstichtagInfo.Alle().First().Schluessel, elementarprodukt);
            }
            else
            {
                BT_IndexstichtagInfo.FuelleBipro(null, elementarprodukt);
            }

            // Ergänzen der Produktgruppe in der HV
            elementarprodukt.Produktgruppe = info.ProduktGruppe;
        }

        /// <summary>
        /// A null optimization is a no-op. Both lists are cleared before the lookup, so an unknown
        /// key leaves the optimization with no attributes at all.
        /// </summary>
        public static void FuelleBipro(string auswahlEintrag, BT_TarifOptimierung top)
        {
            if (top == null)
            {
                return;
            }
            top.Produktattribut.Clear();
            top.WeiteresProduktAttribut.Clear();
            var info = AlleTop().FirstOrDefault(_info => _info.Schluessel == auswahlEintrag);
            if (info != null)
            {
                if (info.ProduktAttribute != null)
                {
                    top.Produktattribut.AddRange(info.ProduktAttribute);
                }
                if (info.WeitereProduktAttribute != null)
                {
                    top.WeiteresProduktAttribut.AddRange(info.WeitereProduktAttribute);
                }
            }
        }

        /// <summary>
        /// TopKonventionell is always offered, and it is the only entry when the product is null.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AuswahlPensionszusageTop(BT_Produkt produkt, BT_Person vp)
        {
            var result = new List<BT_AuswahlEintrag<string>> { TopKonventionell.AuswahlEintrag() };

            if (produkt == null)
            {
                return result;
            }

            // The group company comes from the product unless a tariff optimization exists, in
            // which case the optimization's Konzern overrides it.
            var konzern = produkt.GetKonzernGesellschaft();
            if (produkt.HatTarifoptimierung())
            {
                konzern = produkt.BAV.Zusage.TarifOptimierung.Konzern;
            }

            // Trace: a pensioner gets one entry. A non-pensioner gets two entries
            // (TopKonventionell and TopFondsgebundenOhneGarantie) when the company equals the
            // value tested below, and five entries otherwise.
            if (!vp.HatStatusRentner())
            {
                if (konzern != BT_ST_Konzerngesellschaft.Basler)
                {
                    result.Add(TopKonzept.AuswahlEintrag());
                    result.Add(TopDaxRente.AuswahlEintrag());
                    result.Add(TopFondsgebundenInvestGarant.AuswahlEintrag());
                }

                result.Add(TopFondsgebundenOhneGarantie.AuswahlEintrag());
            }

            return result;
        }

        public static List<BT_AuswahlEintrag<string>> AuswahlAuslagerung(BT_Produkt produkt)
        {
            var result = new List<BT_AuswahlEintrag<string>> { KlassischeRente.AuswahlEintrag() };

            // Here vp holds the main insurance, not a person. Because vp is non-null only when
            // produkt is non-null, produkt.HatBolz() is reached only with a product.
            var vp = (produkt == null) ? null : produkt.GetHauptVersicherung();
            // KlassischeRente is always offered. An immediately starting main insurance, a null
            // product or a product without a main insurance gets nothing more.
            if (vp != null && !vp.IstSofortbeginnend())
            {
                if (produkt.HatBolz())
                {
                    result.Add(KonzeptRente.AuswahlEintrag());
                }
                else
                {
                    var auslagerung = produkt.GetAuslagerung();
                    // Without Bolz, KonzeptRente requires a support fund product whose Auslagerung
                    // has FinanzierungRaldator with FKB_Anlagestrategie as Rueckdeckungsvariante.
                    // Every null link in that chain leaves only KlassischeRente.
                    if (auslagerung != null && auslagerung.FinanzierungRaldator != null && auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.FKB_Anlagestrategie && produkt.IstUnterstuetzungskasse())
                    {
                        result.Add(KonzeptRente.AuswahlEintrag());
                    }
                }
            }

            return result;
        }

        public static List<BT_AuswahlEintrag<string>> AuswahlEintraegeSerienangebot(BT_Produkt produkt, IBT_Benutzer benutzer, bool istAuslagerung, BT_Person vp)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            // The outsourcing case offers at most KlassischeRente and KonzeptRente. The other case
            // delegates entirely to AuswahlEintraege.
            if (istAuslagerung)
            {
                result.Add(KlassischeRente.AuswahlEintrag());

                // KonzeptRente needs a support fund product, either the extended-limits right or
                // Bolz, and an insured person who is not a pensioner.
                if (produkt.IstUnterstuetzungskasse() && (benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) || produkt.HatBolz()) && !vp.HatStatusRentner())
                {
                    result.Add(KonzeptRente.AuswahlEintrag());
                }
            }
            else
            {
                result = AuswahlEintraege(produkt, vp, benutzer);
            }
            return result;
        }

        // Achtung: Aenderungen auch in BT_ProduktAttributInfo.AuswahlEintraege aufnehmen!
        public static List<BT_AuswahlEintrag<string>> AuswahlEintraege(BT_Produkt produkt, BT_Person vp, IBT_Benutzer benutzer)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            // A product with Bzml gets only FondsRente, and BT_TarifArtDaten is not built at all.
            if (produkt.HatBzml())
            {
                result.Add(FondsRente.AuswahlEintrag());
            }
            else
            {
                var daten = new BT_TarifArtDaten(produkt, vp, benutzer);

                // Each path appends to the same list. A Durchfuehrungsweg outside these four cases
                // leaves the result empty.
                switch (daten.Durchfuehrungsweg)
                {
                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                        {
                            if (produkt.IstLiquidationsversicherung())
                            {
                                AddAuswahlLiquidationsversicherung(result, daten);
                            }
                            else
                            {
                                AddAuswahlDirektversicherung(result, daten);
                            }
                        }
                        break;
                    case BT_ST_Durchfuehrungsweg.Pensionskasse:
                        {
                            AddAuswahlPensionskasse(result, daten, benutzer);
                        }
                        break;
                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                        {
                            AddAuswahlUkasse(result, daten);
                        }
                        break;
                    case BT_ST_Durchfuehrungsweg.Pensionszusage:
                        {
                            AddAuswahlPensionszusage(result, daten, benutzer);
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Trace: with no flags and DaxRente not blocked, the result is KlassischeRente,
        /// KonzeptRente, DaxRente, FondsRente, KonventionelleComfortRente and Risiko. With
        /// Hinterbliebenenrente it is KlassischeRente alone. With only Pflegeoption it is
        /// KlassischeRente, DaxRente and FondsRente.
        /// </summary>
        private static void AddAuswahlLiquidationsversicherung(List<BT_AuswahlEintrag<string>> auswahlEintraege, BT_TarifArtDaten daten)
        {
            auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());

            if (!daten.HatPflegeoption && !daten.HatHinterbliebenenrente)
            {
                auswahlEintraege.Add(KonzeptRente.AuswahlEintrag());
            }
            if (!daten.HatHinterbliebenenrente)
            {
                if (!daten.IstDaxRenteGesperrt())
                {
                    auswahlEintraege.Add(DaxRente.AuswahlEintrag());
                }
                auswahlEintraege.Add(FondsRente.AuswahlEintrag());
                if (!daten.HatPflegeoption)
                {
                    auswahlEintraege.Add(KonventionelleComfortRente.AuswahlEintrag());
                    auswahlEintraege.Add(Risiko.AuswahlEintrag());
                }
            }
        }

        private static void AddAuswahlDirektversicherung(List<BT_AuswahlEintrag<string>> auswahlEintraege, BT_TarifArtDaten daten)
        {
            // When IstNbl is set, none of the pension tariffs in this block are offered, and only
            // the BU block below can add entries.
            if (!daten.IstNbl)
            {
                if (!daten.IstDaxRenteGesperrt() && !daten.HatHinterbliebenenrente)
                {
                    auswahlEintraege.Add(DaxRente.AuswahlEintrag());
                }
                // RenteNurFondsgebunden removes KonzeptRente and KlassischeRente but leaves
                // DaxRente and FondsRente.
                if (!daten.RenteNurFondsgebunden && !daten.HatPflegeoption && !daten.HatHinterbliebenenrente)
                {
                    auswahlEintraege.Add(KonzeptRente.AuswahlEintrag());
                }
                if (!daten.HatHinterbliebenenrente)
                {
                    auswahlEintraege.Add(FondsRente.AuswahlEintrag());
                }
                if (!daten.RenteNurFondsgebunden)
                {
                    auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());
                }
            }

            // The BU tariffs require a regular premium and neither Pflegeoption nor
            // Hinterbliebenenrente. Under IstNbl only SBU remains, so an NBL case with a regular
            // premium and no options yields just [SBU].
            if (!daten.IstEinmalbeitrag && !daten.HatPflegeoption && !daten.HatHinterbliebenenrente)
            {
                if (!daten.IstNbl)
                {
                    auswahlEintraege.Add(IBU.AuswahlEintrag());
                }
                auswahlEintraege.Add(SBU.AuswahlEintrag());
                if (!daten.IstNbl && daten.IstSguErlaubt())
                {
                    auswahlEintraege.Add(SGU.AuswahlEintrag());
                }
            }
        }

        private static void AddAuswahlPensionskasse(List<BT_AuswahlEintrag<string>> auswahlEintraege, BT_TarifArtDaten daten, IBT_Benutzer benutzer)
        {
            // A staff tariff short-circuits to KlassischeRente alone.
            if (daten.IstMitarbeitertarif)
            {
                auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());
                return;
            }

            if (!daten.HatHinterbliebenenrente && !daten.IstEinmalbeitrag)
            {
                auswahlEintraege.Add(FondsRente.AuswahlEintrag());
            }

            // KlassischeRente also needs the user's tariff right for conventional pension-fund
            // tariffs. With Hinterbliebenenrente and RenteNurFondsgebunden together the list stays
            // empty.
            if (!daten.RenteNurFondsgebunden
                && benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_PK_konventionell)
            )
            {
                auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());
            }
        }

        private static void AddAuswahlUkasse(List<BT_AuswahlEintrag<string>> auswahlEintraege, BT_TarifArtDaten daten)
        {
            // With no product in the data, the support fund path adds nothing.
            if (daten.Produkt != null)
            {
                if (!daten.IstNbl)
                {
                    if (!daten.IstDaxRenteGesperrt() && !daten.HatHinterbliebenenrente)
                    {
                        auswahlEintraege.Add(DaxRente.AuswahlEintrag());
                    }
                    if (!daten.HatPflegeoption && !daten.IstKonzeptRenteGesperrt() && !daten.HatHinterbliebenenrente)
                    {
                        auswahlEintraege.Add(KonzeptRente.AuswahlEintrag());
                    }
                }

                if (!daten.RenteNurFondsgebunden && !daten.IstNbl)
                {
                    auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());
                }

                // The wish data is read through the insured person's analysis partner data. Each
                // missing link leaves gewuenschterBavVertrag null, which counts as no stage
                // recorded.
                BT_AnalysePartnerDaten anpa = null;
                if (daten.Vp != null)
                {
                    anpa = daten.Vp.GetAnalysePartnerDaten();
                }
                BT_GewuenschterBavVertrag gewuenschterBavVertrag = null;
                if (anpa != null)
                {
                    gewuenschterBavVertrag = anpa.GetGewuenschterBavVertrag();
                }

                if (!daten.KeineKonventionellenKapitaltarife()
                    && !daten.HatPflegeoption && !daten.HatHinterbliebenenrente)
                {
                    // Risiko is offered only when no desired bAV contract exists or it has no
                    // Stufe.
                    if (gewuenschterBavVertrag == null || gewuenschterBavVertrag.Stufe == null)
                    {
                        auswahlEintraege.Add(Risiko.AuswahlEintrag());
                    }
                }
            }
        }

        private static void AddAuswahlPensionszusage(List<BT_AuswahlEintrag<string>> auswahlEintraege, BT_TarifArtDaten daten, IBT_Benutzer benutzer)
        {
            // Both flags stay false unless the product has Bolz. For other products the
            // single-premium limits on FondsRente, KlassischeKapital, Risiko and SBU do not apply,
            // while IBU checks daten.IstEinmalbeitrag directly.
            bool istEinmalbeitrag = false;
            bool istArrondierung = false;
            if (daten.Produkt.HatBolz())
            {
                if (daten.IstEinmalbeitrag)
                {
                    istEinmalbeitrag = true;
                }
                if ((daten.Produkt.BAV.Zusage != null) &&
                    (daten.Produkt.BAV.Zusage.GetVersorgung<BT_AltersVersorgung>(false) != null) &&
                    (daten.Produkt.BAV.Zusage.GetVersorgung<BT_AltersVersorgung>(false).Auszahlungsweise == BT_ST_Zahlungsweise.EinmalzahlungMitArrondierung))
                {
                    istArrondierung = true;
                }
            }
            // A pensioner gets only KlassischeRente. This check comes before the IstNbl test, so
            // it also holds in the NBL case.
            if ((daten.Vp != null) && daten.Vp.HatStatusRentner())
            {
                auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());
                return;
            }

            if (!daten.IstNbl)
            {
                if (!daten.IstDaxRenteGesperrt())
                {
                    auswahlEintraege.Add(DaxRente.AuswahlEintrag());
                }
                if (!daten.HatPflegeoption && !daten.IstKonzeptRenteGesperrt())
                {
                    auswahlEintraege.Add(KonzeptRente.AuswahlEintrag());
                }
                if (!istEinmalbeitrag || (!daten.IstNbl))
                {
                    auswahlEintraege.Add(FondsRente.AuswahlEintrag());
                }

                auswahlEintraege.Add(KlassischeRente.AuswahlEintrag());

                // A lump-sum payout with rounding (Arrondierung) or a Pflegeoption suppresses both
                // KlassischeKapital and Risiko. KlassischeKapital also needs the user's tariff
                // right.
                if (!istArrondierung && !daten.HatPflegeoption)
                {
                    if (!daten.IstNbl && !istEinmalbeitrag && benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_Nxx94K3))
                    {
                        auswahlEintraege.Add(KlassischeKapital.AuswahlEintrag());
                    }
                    if (!istEinmalbeitrag || (!daten.IstNbl))
                    {
                        auswahlEintraege.Add(Risiko.AuswahlEintrag());
                    }
                }

                if (!daten.IstNbl && !daten.HatPflegeoption && !daten.IstEinmalbeitrag)
                {
                    auswahlEintraege.Add(IBU.AuswahlEintrag());
                }
            }

            // SBU sits outside the IstNbl block. Trace: an NBL product without Bolz or
            // Pflegeoption, for a non-pensioner, yields [SBU].
            if (!istEinmalbeitrag && !daten.HatPflegeoption)
            {
                auswahlEintraege.Add(SBU.AuswahlEintrag());
            }
        }
    }
}
