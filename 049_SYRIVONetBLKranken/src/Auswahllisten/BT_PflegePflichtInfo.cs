/*
 * Translates a person's long-term care contribution choice between display texts, stored PPV data
 * and the product's PVN tariff. The static properties each build one option, pairing a text with a
 * nullable contribution type, where null stands for no cover. The text-based Create resolves a
 * selected text against the option set for children or for others. The product-based Create reads
 * the stored state back into an option. FuelleBipro uses the text-based Create and then either
 * removes the PVN tariff data and PPV entries or sets the tariff and stores the type.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// One option of the care contribution list; a null Beitragsart marks the no-cover option.
    /// </summary>
    public class BT_PflegePflichtInfo : BT_InfoBasis
    {
        public BT_PflegePflichtInfo(string _text,
                                   BT_ST_PPVHoechstbeitrag? _beitragsart)
            : base(_text)
        {
            this.Beitragsart = _beitragsart;
        }

        /// <summary>
        /// Holds the value written to PPV.Beitragsbegrenzung and compared when reading it back;
        /// null means no cover.
        /// </summary>
        public BT_ST_PPVHoechstbeitrag? Beitragsart { get; set; }

        /// <summary>
        /// Every getter builds a new instance, so two reads are never the same object; all lookups
        /// compare Text or Beitragsart instead of references.
        /// </summary>
        public static BT_PflegePflichtInfo VollerBeitrag
        {
            get { return new BT_PflegePflichtInfo("voller Beitrag", BT_ST_PPVHoechstbeitrag.Tarifbeitrag_0); }
        }
        /// <summary>
        /// Beitragslimitierung is not yielded by AlleKind or AlleSonstige, so only the reading
        /// Create overload returns it.
        /// </summary>
        public static BT_PflegePflichtInfo Beitragslimitierung
        {
            get { return new BT_PflegePflichtInfo("Beitragslimitierung", BT_ST_PPVHoechstbeitrag.Hoechstbeitrag_1); }
        }
        public static BT_PflegePflichtInfo BeitragsfreiKind
        {
            // Shares the text "beitragsfrei" with BeitragsfreiSonstige, so a text alone cannot
            // tell them apart; only the group chosen in the text-based Create does.
            get { return new BT_PflegePflichtInfo("beitragsfrei", BT_ST_PPVHoechstbeitrag.BeitragsfreiesKind_2); }
        }
        public static BT_PflegePflichtInfo BeitragsfreiSonstige
        {
            get { return new BT_PflegePflichtInfo("beitragsfrei", BT_ST_PPVHoechstbeitrag.BeitragsfreieSonstigeZB_5); }
        }

        public static BT_PflegePflichtInfo KeineAbsicherung
        {
            // The null type is what makes FuelleBipro take the removal branch instead of storing a
            // value.
            get { return new BT_PflegePflichtInfo("<nicht absichern>", null); }
        }

        /// <summary>
        /// Holds all five options, so any stored type from the tariff enum that none of them
        /// carries yields null in the reading Create.
        /// </summary>
        public static IEnumerable<BT_PflegePflichtInfo> Alle()
        {
            yield return VollerBeitrag;
            yield return Beitragslimitierung;
            yield return BeitragsfreiKind;
            yield return BeitragsfreiSonstige;
            yield return KeineAbsicherung;
        }

        public static IEnumerable<BT_PflegePflichtInfo> AlleKind()
        {
            yield return VollerBeitrag;
            yield return BeitragsfreiKind;
            yield return KeineAbsicherung;
        }

        public static IEnumerable<BT_PflegePflichtInfo> AlleSonstige()
        {
            yield return VollerBeitrag;
            yield return BeitragsfreiSonstige;
            yield return KeineAbsicherung;
        }

        /// <summary>
        /// Resolves a selected text to an option; which of the two "beitragsfrei" options comes
        /// back depends on whether the person counts as a child.
        /// </summary>
        public static BT_PflegePflichtInfo Create(BT_Person _person,
                                                  string _text)
        {
            if(_person == null)
            {
                return null;
            }

            // A person counts as a child if any partner relation is Kind_03, Pflegekind_05 or
            // Stiefkind_04; a null relation list falls to the other group.
            if(_person.Partnerbeziehung != null
                && _person.Partnerbeziehung.Any(beziehung
                                                => beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03
                                                || beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05
                                                || beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))
            {
                // An unknown text returns null here, and FuelleBipro then changes nothing.
                return AlleKind().FirstOrDefault(_info => _info.Text == _text);
            }
            else
            {
                return AlleSonstige().FirstOrDefault(_info => _info.Text == _text);
            }
        }

        /// <summary>
        /// Reads the current choice: the stored contribution type when the product has the PVN
        /// tariff and the first BT_Partnerdaten carries PPV data; "no cover" when the person was
        /// already on the product without that tariff; otherwise null.
        /// </summary>
        public static BT_PflegePflichtInfo Create(BT_Person _person,
                                                  BT_KrankenProdukt _produkt,
                                                  bool _warSchonAufProdukt)
        {
            if(_produkt == null
                || _person == null)
            {
                return null;
            }

            // All four conditions must hold; without PVN on the product any stored PPV data is
            // ignored.
            if(_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVN))
                && _person.ZusaetzlichePartnerdaten != null
                && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0
                && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV != null)
            {
                BT_ST_PPVHoechstbeitrag? beitragsart = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV.Beitragsbegrenzung;
                // A stored null Beitragsbegrenzung equals the null of KeineAbsicherung, so it
                // reads back as no cover; for example Hoechstbeitrag_1 reads back as
                // Beitragslimitierung.
                return Alle().FirstOrDefault(_info => _info.Beitragsart == beitragsart);
            }
            else if (_warSchonAufProdukt && !_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVN)))
            {
                return KeineAbsicherung;
            }
            return null;
        }

        /// <summary>
        /// Writes the option selected by text into the product and the person; a null product,
        /// person or unmatched text leaves both untouched.
        /// </summary>
        public static void FuelleBipro(BT_KrankenProdukt _produkt,
                                       BT_Person _person,
                                       string _text)
        {
            if(_produkt == null
                || _person == null)
            {
                return;
            }
            BT_PflegePflichtInfo info = Create(_person, _text);
            if(info != null)
            {
                if(!info.Beitragsart.HasValue)
                {
                    // Passes null as the tariff id where the other branch passes the PVN id.
                    BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(null,
                                                                         _produkt,
                                                                         BT_PflegePflichtVInfo.Alle(),
                                                                         null,
                                                                         false);
                    // Clears PPV on every BT_Partnerdaten entry, not only the first, so that none
                    // keeps an old contribution type.
                    if (_person.ZusaetzlichePartnerdaten != null && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                    {
                        foreach (BT_Partnerdaten partnerdaten in _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                        {
                            partnerdaten.PPV = null;
                        }
                    }
                }
                else
                {
                    // The PVN tariff is set before the type is stored, because the reading
                    // Create overload only looks at PPV data when the product has that tariff.
                    BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVN),
                                                                               _produkt,
                                                                               BT_PflegePflichtVInfo.Alle(),
                                                                               null,
                                                                               false);
                    // Creates the list and the first BT_Partnerdaten and PPV if they are missing,
                    // so that the assignment below has a target; only the first entry gets the
                    // value, matching the entry the reading Create looks at.
                    if(_person.ZusaetzlichePartnerdaten == null)
                    {
                        _person.ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
                    }
                    if(_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() == 0)
                    {
                        _person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten());
                    }
                    if(_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV == null)
                    {
                        _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV = new BT_PPV();
                    }
                    _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV.Beitragsbegrenzung = info.Beitragsart;
                }
            }
        }

        /// <summary>
        /// Offers only the no-cover entry.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeMitAnwartschaft()
        {
            yield return KeineAbsicherung.AuswahlEintrag();
        }

        /// <summary>
        /// Its texts resolve through the child group of the text-based Create; for a non-child
        /// person "beitragsfrei" resolves to BeitragsfreiSonstige instead.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeKind()
        {
            yield return VollerBeitrag.AuswahlEintrag();
            yield return BeitragsfreiKind.AuswahlEintrag();
            yield return KeineAbsicherung.AuswahlEintrag();
        }

        /// <summary>
        /// Both texts exist in both groups, so they resolve the same for every person.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return VollerBeitrag.AuswahlEintrag();
            yield return KeineAbsicherung.AuswahlEintrag();
        }
    }
}
