/*
 * Builds the input-form field trees (BT_ErfassungsfeldInfo) for a product's consumer information
 * pages, customer information documents, application attachments and supplementary declarations,
 * with separate consumer-information variants for health and accident products. Each group method
 * creates a container node through BT_ErfassungsfeldFabrik and then either adds page selections
 * with SeitenAuswahlEfiHinzufuegen or fills its KindInfos from a helper method. Most of these
 * methods return null instead of an empty group when nothing applies. A document checkbox is
 * preset true when Daten holds matching document requests, which are first passed to
 * SortiereDokumente. Attachment checkboxes are built by a BT_BasisOF helper that shares Daten and
 * the sorted and unsorted document lists, and are then ordered by display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Leben-bezogene Erstellung von OF-Erfassungsfeldinfoklassen
    /// </summary>
    public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Die Verbraucherinformationen sind im 02er Format generell als Datei anzuhängen.
        /// Die derzeitigen Seitenauswahl ist nicht zugänglich!
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="istZweiteHv"></param>
        /// <returns></returns>
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeVerbraucherinformationenGemaeßVVG(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, bool istZweiteHv = false)
        {
            // A null product yields null rather than an empty group, so callers have to check the
            // result before adding it to a tree.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // The main insurance is resolved once because most page checks below take it instead
            // of the whole product. The effective-costs, general-information, X17x and GN193_002
            // checks take the product itself.
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            // The flag changes only the key and the label. The pages added below are chosen the
            // same way for both cases and depend only on the product.
            string schluessel = istZweiteHv ? "GruppeVerbraucherInformationenZweiteHauptversicherung" : "GruppeVerbraucherInformationen";
            string anzeigeText = istZweiteHv ? "Verbraucherinformationen gemäß VVG zur 2. HV" : "Verbraucherinformationen gemäß VVG";

            // The group is a boolean info typed ANW_BGB and marked invisible. Here it only serves
            // as the container for the page selections added below.
            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gvgVVG = BT_ErfassungsfeldFabrik.InfoBool(schluessel, anzeigeText);
            gvgVVG.Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.ANW_BGB;
            gvgVVG.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

            // These three pages are added for every non-null product. All later pages depend on a
            // check, except Vertragsbedingungen, which is always added after the product-specific
            // information pages.
            SeitenAuswahlEfiHinzufuegen(gvgVVG, "VVGInhaltsverzeichnis", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis, _lebenProdukt, true);
            SeitenAuswahlEfiHinzufuegen(gvgVVG, "Produktinformationsblatt", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Produktinformationsblatt, _lebenProdukt, true);
            SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineVertragsdaten", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineVertragsdaten, _lebenProdukt, true);

            // Each of the next optional pages is gated by its own predicate on the main insurance,
            // so a page appears only when that predicate allows it.
            if(IstGarantierteTodesfallleistungenSeiteErlaubt(hv)) {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "GarantierteTodesfallleistungen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.GarantierteTodesfallleistungen, _lebenProdukt, true);
            }

            if (IstGarantiewerteSeiteErlaubt(hv))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "Garantiewerte", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Garantiewerte, _lebenProdukt, true);
            }

            if (IstModellrechnungSeiteErlaubt(hv))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "Modellrechnung", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Modellrechnung, _lebenProdukt, true);
            }

            // The key comes from the Schluessel of the info object itself rather than a literal
            // string. The same pattern is used for GN193_002.
            if (IstEffektivkostenSeiteErlaubt(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Effektivkosten.Schluessel, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Effektivkosten, _lebenProdukt, true);
            }

            if (IstInfoZurPflegeoptionSeiteErlaubt(hv))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "Information_Pflegeoption", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.InformationZurPflegeoption(_lebenProdukt), _lebenProdukt, true);
            }

            if (IstZusatzInformationInvestmentorientierteRenteSeiteErlaubt(hv))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "ZusatzinformationInvestmentorientierteRentenphase", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.ZusatzinformationInvestmentrente, _lebenProdukt, true);
            }

            // Even when the check passes, nothing is added unless the product is NLV or NBL. The
            // NLV branch takes precedence if both apply.
            if (IstAllgemeineUndZusaetzlicheInformationenSeiteErlaubt(_lebenProdukt))
            {
                if (_lebenProdukt.IstNlv())
                {
                    SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(_lebenProdukt), _lebenProdukt, true);
                }
                else if (_lebenProdukt.IstNbl())
                {
                    SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNBL(_lebenProdukt), _lebenProdukt, true);
                }
            }                

            // This block and the blocks before and after it all use the key
            // "AllgemeineUndZusaetzlicheInformationen". If more than one check passes,
            // SeitenAuswahlEfiHinzufuegen is called several times with that same key and different
            // info objects.
            if (IstAllgemeineUndZusaetzlicheInformationenNPKSeiteErlaubt(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNPK(_lebenProdukt), _lebenProdukt, true);
            }

            // This is the Kapitalisierungstarif variant, with the same NLV-before-NBL choice as
            // above. A product that is neither NLV nor NBL gets no page from this block.
            if (IstAllgemeineUndZusaetzlicheInformationenSeiteKapitalisierungstarifErlaubt(_lebenProdukt))
            {
                if (_lebenProdukt.IstNlv())
                {
                    SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNLV(_lebenProdukt), _lebenProdukt, true);
                }
                else if (_lebenProdukt.IstNbl())
                {
                    SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNBL(_lebenProdukt), _lebenProdukt, true);
                }
            }

            SeitenAuswahlEfiHinzufuegen(gvgVVG, "Vertragsbedingungen", SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.Vertragsbedingungen, _lebenProdukt, true);

            // X171 to X178 each have their own predicate on the product and use the overload
            // without an explicit key string. They are checked in ascending order.
            if (X171Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X171, _lebenProdukt, true);
            }

            if (X172Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X172, _lebenProdukt, true);
            }

            if (X173Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X173, _lebenProdukt, true);
            }

            if (X174Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X174, _lebenProdukt, true);
            }

            if (X175Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X175, _lebenProdukt, true);
            }

            if (X176Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X176, _lebenProdukt, true);
            }

            if (X177Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X177, _lebenProdukt, true);
            }

            if (X178Zusteuern(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.X178, _lebenProdukt, true);
            }

            if (IstGN193_002Erlaubt(_lebenProdukt))
            {
                SeitenAuswahlEfiHinzufuegen(gvgVVG, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.GN193_002.Schluessel, SYRIVO.Net.BL.Basis.BT_SeitenAuswahlInfo.GN193_002, _lebenProdukt, true);
            }

            // The group is always returned for a non-null product, because at least the four
            // unconditional pages are present.
            return gvgVVG;
        }

        

        /// <summary>
        /// Die Verbraucherinformationen sind im 02er Format generell als Datei anzuhängen.
        /// Die derzeitigen Seitenauswahl ist nicht zugänglich!
        /// </summary>
        /// <param name="_krankenProdukt"></param>
        /// <returns></returns>
        private SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeVerbraucherinformationenGemaeßVVGKranken(SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _krankenProdukt)
        {
            // A null product gives null. Otherwise the same four fixed pages are added without any
            // condition, and the product is passed through to each selection.
            if (_krankenProdukt != null)
            {
                // Key and label are fixed. Unlike the life variant, there is no switch for a
                // second main insurance.
                SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gvgVVG = BT_ErfassungsfeldFabrik.InfoBool("GruppeVerbraucherInformationenKrankenZusatz", "Verbraucherinformationen für die Krankenversicherung gemäß VVG");
                gvgVVG.Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.ANW_BGB;
                gvgVVG.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                SeitenAuswahlEfiHinzufuegen(gvgVVG, "VVGInhaltsverzeichnis", BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisKranken, _krankenProdukt, true);
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "Produktinformationsblatt", BT_SeitenAuswahlInfo.ProduktinformationsblattKranken, _krankenProdukt, true);
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "AllgemeineUndZusaetzlicheInformationen", BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKranken, _krankenProdukt, true);
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "Vertragsbedingungen", BT_SeitenAuswahlInfo.VertragsbedingungenKranken, _krankenProdukt, true);

                return gvgVVG;
            }
            return null;
        }

        /// <summary>
        /// Die Verbraucherinformationen Unfall sind im 02er Format generell als Datei anzuhängen.
        /// Die derzeitigen Seitenauswahl ist nicht zugänglich!
        /// </summary>
        /// <param name="_unfallProdukt"></param>
        /// <returns></returns>
        private SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeVerbraucherinformationenGemaeßVVGUnfall(SYRIVO.Net.DM.Bipro.Komposit.BT_SUHVersicherung _unfallProdukt)
        {
            // A null product gives null. Otherwise exactly two fixed pages are added, with product
            // information and contract conditions combined into a single selection.
            if (_unfallProdukt != null)
            {
                SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gvgVVG = BT_ErfassungsfeldFabrik.InfoBool("GruppeVerbraucherInformationenUnfallZusatz", "Verbraucherinformationen für die Unfallversicherung gemäß VVG");
                gvgVVG.Typ = SYRIVO.Net.DM.Schnittstelle.BT_Typ.ANW_BGB;
                gvgVVG.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                SeitenAuswahlEfiHinzufuegen(gvgVVG, "VVGInhaltsverzeichnis", BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisUnfall, _unfallProdukt, true);
                SeitenAuswahlEfiHinzufuegen(gvgVVG, "ProduktinformationsblattUndVertragsbedingungen", BT_SeitenAuswahlInfo.ProduktinformationsblattUndVertragsbedingungenUnfall, _unfallProdukt, true);

                return gvgVVG;
            }
            return null;
        }

        /// <summary>
        /// Legt die Gruppe Kundeninformationen-Gruppe an, fügt die einzelnen Dokumente ein, sofern es welche gibt
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeKundenInformationenEfi(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt = null)
        {
            // When no product is passed, the compass product is used if IstBUkompass is set,
            // otherwise LebenProdukt.
            if(_lebenProdukt == null)
            {
                _lebenProdukt = IstBUkompass ? KompassProdukt : LebenProdukt;
            }

            // gruppen/oberpunkt
            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gKundenInformationen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKundeninformationen", "Kundeninformationen");

            // GetKundenInformationenEfis returns a list on every path, possibly empty, so an empty
            // result ends up in the null branch below.
            IEnumerable<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> kundenInformationenEfis = GetKundenInformationenEfis(_lebenProdukt);

            // An empty group is never returned: no documents means null, so the caller can leave
            // the node out entirely.
            if (kundenInformationenEfis != null && kundenInformationenEfis.Count() > 0)
            {
                gKundenInformationen.KindInfos.AddRange(kundenInformationenEfis);
                return gKundenInformationen;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns an empty list, never null, for a null product or a product without a main
        /// insurance. Otherwise it returns one checkbox per non-null entry from
        /// GetAlleBenoetigtenKundenInformationen, in that method's order.
        /// </summary>
        protected IEnumerable<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetKundenInformationenEfis(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> kundenInformationenEfis = new List<BT_ErfassungsfeldInfo>();

            if (_lebenProdukt == null)
            {
                return kundenInformationenEfis;
            }

            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return kundenInformationenEfis;
            }

            IEnumerable<SYRIVO.Net.BL.Basis.BT_KundeninformationenInfo> kundenInformationen = GetAlleBenoetigtenKundenInformationen(_lebenProdukt);

            if (kundenInformationen != null)
            {
                foreach (SYRIVO.Net.BL.Basis.BT_KundeninformationenInfo kundenInformation in kundenInformationen)
                {
                    if (kundenInformation != null)
                    {
                        // DruckstueckNummer serves as the checkbox key and, through
                        // GetEfiFuerKundenInfo, also as the prefix of its label. The product is
                        // passed on so the fallback there is not used.
                        kundenInformationenEfis.Add(GetEfiFuerKundenInfo(kundenInformation.DruckstueckNummer, kundenInformation.Text, _lebenProdukt));
                    }
                }
            }
            return kundenInformationenEfis;
        }

        /// <summary>
        /// Create EFI Hinweisseiten
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        private SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> GetHinweisseitenCheckbox(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, string _schluessel)
        {
            // Returns null for a null product and also when GetHinweisseitenListe yields null or
            // no entries. An empty notice-page checkbox is never created.
            if (_lebenProdukt == null)
            {
                return null;
            }

            List<string> liste = this.GetHinweisseitenListe(_lebenProdukt, Antrag);

            if(liste != null && liste.Count > 0)
            {
                string kundenInfoString = "Hinweisseiten (";
                string dokumentenListeString = string.Empty;

                // Joins the entries with ", " and adds no separator after the last one. For
                // example, ["A","B","C"] becomes "Hinweisseiten (A, B, C)", and a single entry "A"
                // becomes "Hinweisseiten (A)".
                for (int i = 0; i < liste.Count; i++)
			    {
                    string dok = liste[i];

                    if (i < liste.Count - 1)
                    {
                        dok += ", ";
                    }

                    dokumentenListeString += dok;
			    }

                kundenInfoString += dokumentenListeString + ")";

                SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> infoEvtl = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(_schluessel, kundenInfoString, false);
                // A request matches only if all three conditions hold: any of its DokumentIDs is
                // in the notice list, its source is ABART, and its ProduktID equals the product's
                // ID.
                List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> dokumentAnforderungen =  Daten.Dokumentanforderung.Where(_dokanf => (
                    (
                        _dokanf.DokumentID.Any(_x => liste.Contains(_x))
                        && 
                        _dokanf.Dokumentquelle == BT_ST_Dokumentquelle.ABART
                    )
                    &&
                    _dokanf.ProduktID.Equals(_lebenProdukt.ID)
                )).ToList();

                SortiereDokumente(dokumentAnforderungen);

                // The checkbox starts as false from the factory and is switched to true only if at
                // least one matching request exists.
                infoEvtl.Wert = dokumentAnforderungen.Any();

                return infoEvtl;
            }

            return null;
        }

        /// <summary>
        /// Gibt für ein Dokument welches gedruckt werden soll ein EFI zurück.
        /// </summary>
        /// <param name="_kundenInfoString">Schlüssel des Druckstücks</param>
        /// <param name="_anzeigeText">Anzeigetext des Druckstücks</param>
        /// <param name="_produkt"></param>
        /// <returns></returns>
        protected SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> GetEfiFuerKundenInfo(string _kundenInfoString, string _anzeigeText, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt = null)
        {
            // This is the same fallback as in GetGruppeKundenInformationenEfi: the compass product
            // when IstBUkompass is set, otherwise LebenProdukt.
            if(_produkt == null)
            {
                _produkt = this.IstBUkompass ? KompassProdukt : LebenProdukt;
            }

            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung(_kundenInfoString, _anzeigeText, false);
            // The label is prefixed with the key. For example, key "K1" and text "Info" give "K1
            // Info".
            efi.AnzeigeText = string.Format("{0} {1}", efi.Schluessel, efi.AnzeigeText);
            // ToList materialises the requests once, so SortiereDokumente and the Any check below
            // operate on the same collection.
            IEnumerable<BT_Dokumentanforderung> dokumentAnforderungen = Daten.Dokumentanforderungen(_kundenInfoString, _produkt.ID).ToList();

            SortiereDokumente(dokumentAnforderungen);

            // The checkbox is preset true only when Daten holds at least one request for this
            // print-piece number and product ID.
            efi.Wert = dokumentAnforderungen.Any();            

            return efi;
        }

        /// <summary>
        /// Create EFIs Anlagen
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        protected List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetAnlagenZumAntragEfis(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person vp)
        {
            // A null product returns an empty list, not null, so GetGruppeAnlagenZumAntragLebenEfi
            // can rely on Count.
            List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> anlagenZumAntragEfis = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();

            if (_lebenProdukt == null)
            {
                return anlagenZumAntragEfis;
            }

            string consumerID = this.ConsumerId;
            List<SYRIVO.Net.BL.Basis.BT_AnlagenZumAntragInfo> alleAnlagenZumAntrag;
            // bAV products take their full attachment list from AnlagenZumAntragBav, using the
            // insured person, TAA and whether health questions are needed. All other products use
            // AnlagenZumAntragImmer with TAA and the consumer ID.
            if (_lebenProdukt.IstBav())
            {
                alleAnlagenZumAntrag = BT_AnlagenZumAntragInfo.AnlagenZumAntragBav(_lebenProdukt, vp, TAA, GesundheitsfragenNoetig()).ToList();
            }
            else
            {
                alleAnlagenZumAntrag = BT_AnlagenZumAntragInfo.AnlagenZumAntragImmer(_lebenProdukt, this.TAA, consumerID).ToList();
            }
            // ermittle alle benötigten Antragsanlagen
            IEnumerable<SYRIVO.Net.BL.Basis.BT_AnlagenZumAntragInfo> benoetigteAnlagen = GetAlleBenoetigtenAnlagenZumAntrag(_lebenProdukt, TAA);

            // entferne die benötigten Antragsanlagen aus der Gesamtliste
            foreach (SYRIVO.Net.BL.Basis.BT_AnlagenZumAntragInfo benoetigt in benoetigteAnlagen)
            {
                // Removes every entry whose DruckstueckNummer matches a required attachment,
                // duplicates included. For example, a full list {A, B, C} with {B} required leaves
                // {A, C}, so this method yields only the attachments outside the required set.
                alleAnlagenZumAntrag.RemoveAll(_anlage => _anlage.DruckstueckNummer == benoetigt.DruckstueckNummer);
            }

            // A single BT_BasisOF helper is created per call and shares Daten with both document
            // lists, so every attachment checkbox is built against the same document state.
            SYRIVO.Net.BL.BasisOF.BT_BasisOF basisOF = new BT_BasisOF(Daten, SortierteDokumente, UnsortierteDokumente);

            // Erstelle die EFIs
            if (alleAnlagenZumAntrag != null)
            {
                foreach (SYRIVO.Net.BL.Basis.BT_AnlagenZumAntragInfo anlageZumAntrag in alleAnlagenZumAntrag)
                {
                    // Each remaining attachment becomes one checkbox. The same false argument is
                    // passed here and in GetBenoetigteAnlagenZumAntragEfis.
                    anlagenZumAntragEfis.Add(basisOF.GetEfiAnlageZumAntrag(anlageZumAntrag, _lebenProdukt, false));
                }
            }

            // Sorting by display text replaces the order that came from the source lists.
            anlagenZumAntragEfis.Sort(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo.VergleicheAnzeigeText);

            return anlagenZumAntragEfis;
        }

        /// <summary>
        /// Counterpart of GetAnlagenZumAntragEfis for the required attachments only. It uses the
        /// TAA passed in rather than the TAA property, and returns an empty list for a null product
        /// or one without a main insurance.
        /// </summary>
        protected List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetBenoetigteAnlagenZumAntragEfis(SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA _taa, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> anlagenZumAntragEfis = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();

            if (_lebenProdukt == null)
            {
                return anlagenZumAntragEfis;
            }

            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return anlagenZumAntragEfis;
            }            

            // Erstelle die Anlagen zum Antrag, die benötigt werden
            List<SYRIVO.Net.BL.Basis.BT_AnlagenZumAntragInfo> anlagenZumAntrag = GetAlleBenoetigtenAnlagenZumAntrag(_lebenProdukt, _taa);

            // The helper is created only when at least one required attachment exists. With none,
            // the empty list is sorted and returned.
            if (anlagenZumAntrag.Count > 0)
            {
                SYRIVO.Net.BL.BasisOF.BT_BasisOF basisOF = new BT_BasisOF(Daten, SortierteDokumente, UnsortierteDokumente);

                foreach (BT_AnlagenZumAntragInfo anlageZumAntrag in anlagenZumAntrag)
                {
                    SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> info = basisOF.GetEfiAnlageZumAntrag(anlageZumAntrag, _lebenProdukt, false);

                    anlagenZumAntragEfis.Add(info);
                }
            }

            // Ordered by display text, the same way as the list of non-required attachments, so
            // both lists share one ordering rule.
            anlagenZumAntragEfis.Sort(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo.VergleicheAnzeigeText);

            return anlagenZumAntragEfis;
        }

        /// <summary>
        /// Create EFI
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeAnlagenZumAntragLebenEfi(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            // VersichertePerson is the person passed on for the bAV attachment list. The group
            // therefore contains only attachments outside the required set.
            List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> efis = GetAnlagenZumAntragEfis(_lebenProdukt, VersichertePerson);

            // An empty list yields null, so no empty attachment group is shown.
            if (efis == null || efis.Count == 0)
            {
                return null;
            }

            // For an Unterstuetzungskasse product only the label changes, to "Anlagen zur
            // Anmeldung". The key "GruppeAnlagenZumAntrag" stays the same.
            string anzeigeText = (_lebenProdukt != null && _lebenProdukt.IstUnterstuetzungskasse()) ? "Anlagen zur Anmeldung" : "Anlagen zum Antrag";

            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo anlageZumAntragInfo = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnlagenZumAntrag", anzeigeText);

            anlageZumAntragInfo.KindInfos.AddRange(efis);

            return anlageZumAntragInfo;
        }

        /// <summary>
        /// Returns null when the product has no main insurance or when the main insurance is a
        /// funeral provision. Otherwise it wraps the results of GetZusaetzlicheErklaerungenEfis in
        /// a "Zusatzerklärungen" group.
        /// </summary>
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetGruppeZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            if (_lebenProdukt.GetHauptVersicherung().IstBestattungsversorgung())
            {
                return null;
            }

            List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> zusaetzlicheErklaerungenZuDenGesundheitsfragenEfis = GetZusaetzlicheErklaerungenEfis(_lebenProdukt);

            // If there are no supplementary declarations, the method falls through to null rather
            // than returning an empty group.
            if (zusaetzlicheErklaerungenZuDenGesundheitsfragenEfis != null && zusaetzlicheErklaerungenZuDenGesundheitsfragenEfis.Count > 0)
            {
                SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo gZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusatzerklaerungen", "Zusatzerklärungen");

                gZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi.KindInfos.AddRange(zusaetzlicheErklaerungenZuDenGesundheitsfragenEfis);

                return gZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi;
            }
            return null;
        }
    }
}
