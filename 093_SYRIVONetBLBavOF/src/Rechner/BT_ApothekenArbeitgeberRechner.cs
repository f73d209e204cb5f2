/*
 * Sets up an employer-funded bAV pharmacy calculator on top of BT_ApothekenOF. InitKonkret fixes
 * the heading, the financing form, a beneficiary entry, the product attributes, the tariff variant
 * and the surplus usage on the bAV product and its main insurance. The one input field,
 * "BeitragMonatlich", offers four fixed monthly employer contributions of 27.5, 22.5, 15 and 10
 * EUR under the keys Beitrag1 to Beitrag4. GetEfiKonkret describes that field, SetWertKonkret
 * stores the chosen amount through beitragSetzen, and GetWertKonkret maps the stored employer
 * contribution back to its key. DruckstueckNotwendig picks the print pieces, and the product
 * details come from BLLebenOF.ErzeugeNRAusgabe.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    ///<summary>Die Klasse ist für die Spezifikation des Apothekenrechners bAV für AG zuständig.</summary>
    public class BT_ApothekenArbeitgeberRechner : BT_ApothekenOF
    {
        public BT_ApothekenArbeitgeberRechner(BT_Geschaeftsvorgang daten) : base(daten)
        {
        }

        public BT_ApothekenArbeitgeberRechner()
        {
        }

        /// <summary>
        /// Initialisiert den Geschaeftsvorgang da wo es nicht assemblyübergreifend geht.
        /// </summary>
        protected override void InitKonkret()
        {
            var vp = VerkaufsProdukt;
            BT_Produkt produkt = BavProdukt();
            var ep = produkt.GetHauptVersicherung();
            Ueberschrift = "bAV-Apothekenrechner für Arbeitgeber";
            produkt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Einzel;
            // Appends a revocable beneficiary entry marked as employer share, and leaves any
            // entries already in the list in place.
            vp.Bezugsrecht.Add(new BT_Bezugsrecht
            {
                UnwiderruflichesBezugsrecht = false,
                AGAnteil = true
            });
            ep.Produktattribut.Add(BT_ST_Produktattribut.ExterneAltersrente);
            ep.Produktattribut.Add(BT_ST_Produktattribut.ExterneEM);
            ep.Produktattribut.Add(BT_ST_Produktattribut.ExterneHI);
            ep.Produktattribut.Add(BT_ST_Produktattribut.Versorgungsausgleich);
            ep.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.WM4);
            // The same variant is written to both the main insurance and the product so that the
            // two agree.
            ep.Variante = BT_EnumVarianteErweitert.RabattierterTarif_K5;
            produkt.Variante = BT_EnumVarianteErweitert.RabattierterTarif_K5;

            ep.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Bonusrente_10;
        }

        protected override IEnumerable<BT_AusgabeObjekt> Produktdetails(BT_Produkt prod)
        {
            // The output ignores prod and is built entirely by BLLebenOF.ErzeugeNRAusgabe.
            return BLLebenOF.ErzeugeNRAusgabe();
        }

        protected override bool DruckstueckNotwendig(string druckstueck)
        {
            // A piece is needed if the general rule accepts it or its key equals one of the listed
            // keys. The NLV information key depends on the current product, so BavProdukt() is
            // evaluated only when the earlier comparisons have all failed.
            return DruckstueckeAllgemeinBenoetigt(druckstueck)
                   || druckstueck == BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.Schluessel
                   || druckstueck == BT_SeitenAuswahlInfo.Produktinformationsblatt.Schluessel
                   || druckstueck == BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel
                   || druckstueck == BT_SeitenAuswahlInfo.Garantiewerte.Schluessel
                   || druckstueck == BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(BavProdukt()).Schluessel
                   || druckstueck == BT_SeitenAuswahlInfo.Vertragsbedingungen.Schluessel;
        }

        /// <summary>
        /// This calculator adds no footnotes, so the list is left unchanged.
        /// </summary>
        protected override void FussnoteKonkret(List<BT_AusgabeObjekt> ausgabeObjekte)
        {

        }
        protected override void SetWertKonkret(BT_ErfassungsfeldInfo efi)
        {
            var prod = BavProdukt();
            var pem = LebenElementarProduktHV;
            // Only "BeitragMonatlich" is handled. Its value is cast to the string-typed field from
            // GetEfiKonkret, so any other field type under that key raises an
            // InvalidCastException.
            switch (efi.Schluessel)
            {
                case "BeitragMonatlich":
                    // For example, "Beitrag2" sets an employer contribution of 22.5. Unknown keys
                    // leave the contribution as it is.
                    switch (((BT_ErfassungsfeldInfo<string>)efi).Wert)
                    {
                        case "Beitrag1":
                            beitragSetzen(Convert.ToDecimal(27.5), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            break;
                        case "Beitrag2":
                            beitragSetzen(Convert.ToDecimal(22.5), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            break;
                        case "Beitrag3":
                            beitragSetzen(Convert.ToDecimal(15), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            break;
                        case "Beitrag4":
                            beitragSetzen(Convert.ToDecimal(10), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        protected override object GetWertKonkret(string schluessel)
        {
            // The "BeitragMonatlich" branch dereferences pem, so it needs the main insurance to be
            // a BT_Rente.
            var pem = LebenElementarProduktHV as BT_Rente;
            switch (schluessel)
            {
                case "BeitragMonatlich":
                    // Takes the first employer contribution and compares it exactly as a decimal.
                    // An amount of 27.5 gives "Beitrag1", while an amount such as 20, or no
                    // employer contribution, gives null.
                    var beitragKap = pem.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    if (beitragKap != null)
                    {
                        if (beitragKap.Betrag == Convert.ToDecimal(27.5)) return "Beitrag1";
                        if (beitragKap.Betrag == Convert.ToDecimal(22.5)) return "Beitrag2";
                        if (beitragKap.Betrag == Convert.ToDecimal(15)) return "Beitrag3";
                        if (beitragKap.Betrag == Convert.ToDecimal(10)) return "Beitrag4";
                    }
                    return null;
                default:
                    return null;
            }
        }
        protected override BT_ErfassungsfeldInfo GetEfiKonkret(string schluessel)
        {
            switch (schluessel)
            {
                case "BeitragMonatlich":
                    // Each choice displays its decimal amount through ToString(), which follows
                    // the current culture (27.5 shows as "27,5" under German settings). The
                    // default "Beitrag1" corresponds to the 27.5 amount that SetWertKonkret
                    // writes. Any other key returns null.
                    return new BT_ErfassungsfeldInfo<string>()
                    {
                        Schluessel = "BeitragMonatlich",
                        AnzeigeText = "Monatlicher Beitrag",
                        Einheit = "EUR",
                        AuswahlListe = new List<BT_AuswahlEintrag<String>>()
                        {
                            new BT_AuswahlEintrag<String>("Beitrag1", ((decimal)27.5).ToString()),
                            new BT_AuswahlEintrag<String>("Beitrag2", ((decimal)22.5).ToString()),
                            new BT_AuswahlEintrag<String>("Beitrag3", ((decimal)15).ToString()),
                            new BT_AuswahlEintrag<String>("Beitrag4", ((decimal)10).ToString())
                        },
                        PflichtFeld = true,
                        StandardWert = "Beitrag1"
                    };
                default:
                    return null;
            }
        }
    }
}
