/*
 * Builds screen output for a health-insurance business object. It produces a three-column table of
 * tariff, contribution and Lebenswert, with a sum row, and a tax-hint heading based on the
 * deductible amount. It also adds a right-side heading chosen by product kind.
 * ErzeugeBildschirmausgabe picks which output to assemble from a view id, attaches pending
 * messages as field infos and then empties the message list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.BasisOF;
using Bildschirmausgabe = SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF:BT_Kranken,IBT_Oberflaechensteuerung,IBT_Druck
    {
        /// <summary>
        /// Reads the first sales product of TAA and starts with a header row. It adds the tariff
        /// rows of every health product, then at most one sum row. With several health products the
        /// sum row uses the sales product's contributions and Lebenswert; with exactly one it uses
        /// that product's own. With no health product the result is only the header and the
        /// trailing blank line.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelle(BT_TAA _taa)
        {
            var ausgabe = new List<BT_AusgabeObjekt>() { Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal("Tarif", "Beitrag", "Lebenswert") };
             
            if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Count() > 1)
            {
                foreach (var bt_KrankenProdukt in TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>())
                {
                    //Informationen aus den Produkten holen
                    ausgabe.AddRange(ErzeugtLebenswertTabelleAusKrankenProdukt(bt_KrankenProdukt));
                }                
                // The preferred sum is the tariff contribution without the statutory part, and it
                // is used only when it is positive and a Lebenswert exists.
                var bt_Beitrag = TAA.Verkaufsprodukt.FirstOrDefault().Beitrag.FirstOrDefault(delegate(BT_Beitrag _beitrag) { return _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04; });
                if (bt_Beitrag != null && bt_Beitrag.Betrag.HasValue && bt_Beitrag.Betrag.Value > 0 && TAA.Verkaufsprodukt.FirstOrDefault().Lebenswert.HasValue)
                    ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal("Summe", bt_Beitrag.Betrag, TAA.Verkaufsprodukt.FirstOrDefault().Lebenswert, 2));
                else if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.HatAKF() || _prod.HatAKE()))
                {
                    // The fallback uses the total contribution of kind GesamtbeitragGemaessInkl_01
                    // with yearly payment. If that is also missing, no sum row is written.
                    bt_Beitrag = TAA.Verkaufsprodukt.FirstOrDefault().Beitrag.FirstOrDefault(delegate(BT_Beitrag _beitrag)
                    {
                        return _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                            _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1;
                    });
                    // Unlike the first branch, this one does not require the amount to be
                    // positive.
                    if (bt_Beitrag != null && bt_Beitrag.Betrag.HasValue && TAA.Verkaufsprodukt.FirstOrDefault().Lebenswert.HasValue)
                        ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal("Summe", bt_Beitrag.Betrag, TAA.Verkaufsprodukt.FirstOrDefault().Lebenswert, 2));
                }
            }
            else if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Count() == 1)
            {
                
                var bt_KrankenProdukt = TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                ausgabe.AddRange(ErzeugtLebenswertTabelleAusKrankenProdukt(bt_KrankenProdukt));

                // This repeats the multi-product sum logic, but on the single product's own
                // contributions and Lebenswert.
                var bt_Beitrag = bt_KrankenProdukt.Beitrag.FirstOrDefault(delegate(BT_Beitrag _beitrag) { return _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04; });
                if (bt_Beitrag != null && bt_Beitrag.Betrag.HasValue && bt_Beitrag.Betrag.Value > 0 && bt_KrankenProdukt.Lebenswert.HasValue)
                    ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal("Summe", bt_Beitrag.Betrag, bt_KrankenProdukt.Lebenswert, 2));
                else if (bt_KrankenProdukt.HatAKE() || bt_KrankenProdukt.HatAKF())
                {
                    bt_Beitrag = bt_KrankenProdukt.Beitrag.FirstOrDefault(delegate(BT_Beitrag _beitrag)
                    {
                        return _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                            _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1;
                    });
                    if (bt_Beitrag != null && bt_Beitrag.Betrag.HasValue && bt_KrankenProdukt.Lebenswert.HasValue)
                        ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal("Summe", bt_Beitrag.Betrag, bt_KrankenProdukt.Lebenswert, 2));
                }
            }
            // The blank spacer line is appended in every case, including when no rows were
            // produced.
            ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            return ausgabe.ToArray();
        }

        /// <summary>
        /// Produces one row per BT_Tarif among the product's elementary products. A tariff is
        /// skipped when it has no TarifbeitragOhneGesetzlichen_04 contribution with a value.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtLebenswertTabelleAusKrankenProdukt(BT_KrankenProdukt _produkt)
        {
            var ausgabe = new List<BT_AusgabeObjekt>();
            foreach (var _tarif in _produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                var bt_Beitrag = _tarif.Beitrag.FirstOrDefault(delegate(BT_Beitrag _beitrag) { return _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04; });
                // In the displayed tariff ID, "PLUS" becomes "+", so "XPLUS" shows as "X+". A
                // missing tariff Lebenswert is shown as 0 rather than left empty.
                if (bt_Beitrag != null && bt_Beitrag.Betrag.HasValue)
                    ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle3Normal(_tarif.TarifID.Contains("PLUS") ? _tarif.TarifID.Replace("PLUS", "+") : _tarif.TarifID, bt_Beitrag.Betrag, _tarif.Lebenswert.HasValue ? _tarif.Lebenswert.GetValueOrDefault() : 0, 2));                
            }
            return ausgabe.ToArray();
        }

        /// <summary>
        /// Adds at most one heading line to _kursausgabe, and the text depends on the amount from
        /// GetAbsetzbarenBetrag. A positive amount is formatted into one of two resource texts,
        /// depending on whether the person is self-employed. A negative amount adds nothing.
        /// </summary>
        public void BausteinHinweisBuergerentlastungsgesetz(List<BT_AusgabeObjekt> _kursausgabe, BT_Verkaufsprodukt _verkaufsprodukt,
                                                            bool _selbststaendig)
        {
            string hinweis = "";
            var betrag = GetAbsetzbarenBetrag(_verkaufsprodukt);
            if (betrag > 0)
            {
                if (!_selbststaendig)
                {
                    hinweis = string.Format(Resources.HinweisBuergerentlastungsgesetz, betrag);
                }
                else
                {
                    hinweis = string.Format(Resources.HinweisBuergerentlastungsgesetzSelbststaendige,
                                            betrag);
                }
            }
            else if (betrag == 0)
            {
                // With an amount of zero, a hint is added only when a full-coverage product lacks
                // the ZK tariff and some product has a tariff with Anwartschaft. These two checks
                // may be satisfied by different products.
                if (_verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.IstVollversicherung() && !_prod.HatTarif(BT_Tarif.KV_TARIFE.ZK)))
                {
                    if (_verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().Any(_prod => _prod.HatTarifMitAnwartschaft()))
                    {
                        hinweis = Resources.HinweisBuergerentlastungsgesetzAnwartschaft;
                    }
                }
            }
            // When no branch set a text, the list stays unchanged.
            if (!string.IsNullOrEmpty(hinweis))
                _kursausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift(hinweis));
        }


        /// <summary>
        /// The checks run in sequence without else, so a later match overwrites an earlier one. For
        /// example, a product that counts as both Vollversicherung and Pflegeversicherung gets the
        /// care heading. The glasses check looks at Antrag, not at the product, so it overrides
        /// everything else whenever it is true.
        /// </summary>
        private void UeberschriftRechteSeite(ICollection<BT_AusgabeObjekt> ausgabe, BT_KrankenProdukt produkt)
        {
            var ueberschrift = "";
            if (produkt.IstBeihilfe() || produkt.IstVollversicherung() ||
                produkt.IstZusatzversicherung())
            {
                ueberschrift = "Tarifauswahl";
            }
            if (produkt.IstAuslandsreise())
            {
                ueberschrift = "Auslandsreiseversicherung";
            }
            if (produkt.IstPflegeversicherung())
            {
                // The care heading depends on whether the module name of TAA equals the string
                // form of Modul.EvradorPflege.
                ueberschrift = TAA.Modulname == Global.Version.Modul.EvradorPflege.ToString()
                                   ? "EVRIDEX Pflegjalvenex"
                                   : "Pflegeabsicherung";
            }
            if (Antrag.IstBrilleVersicherung())
            {
                ueberschrift = "Brillenversicherung";
            }
            // If no kind matched, no heading and no blank line are added.
            if (!string.IsNullOrEmpty(ueberschrift))
            {
                UeberschriftRechteSeite(ausgabe, ueberschrift);
            }
        }

        /// <summary>
        /// Wraps the text in one word group inside a line of type Ueberschrift, then appends a
        /// blank line after it.
        /// </summary>
        protected void UeberschriftRechteSeite(ICollection<BT_AusgabeObjekt> ausgabe, string ueberschrift)
        {
            var wortgruppe = new BT_Wortgruppe();
            wortgruppe.WortListe.Add(new BT_Wort { Text = ueberschrift });
            var zeile = new BT_Zeile { AusgabeTyp = BT_AusgabeTyp.Ueberschrift };
            zeile.WortgruppenListe.Add(wortgruppe);
            ausgabe.Add(zeile);
            ausgabe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());   
        }


        public virtual Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _id)
        {
            IEnumerable<BT_AusgabeObjekt> o_ausgabe;
            // The ids "Produkt", "AngebotAngebotPlus" and "Ausgabe" get the header followed by the
            // full output. The ids "Kompakt", "Rechner" and "Angebot" get the header followed by
            // the compact output. "Kompass" gets only its own output, and any other id gets the
            // full output without a header.
            switch (_id)
            {
                case "Produkt":
                case "AngebotAngebotPlus":
                case "Ausgabe":
                    // The header list is extended in place, so the body rows follow the header
                    // rows.
                    var lll = ErzeugeBildschirmausgabeKopf();
                    lll.AddRange(ErzeugeBildschirmausgabe());
                    o_ausgabe = lll;
                    break;
                case "Kompakt":
                case "Rechner":
                case "Angebot":
                    var ll = ErzeugeBildschirmausgabeKopf();
                    ll.AddRange(ErzeugeBildschirmausgabeKompakt());
                    o_ausgabe = ll;
                    break;
                case "Kompass":
                    o_ausgabe = ErzeugeBildschirmausgabeKompass();
                    break;
                default:
                    var l = new List<BT_AusgabeObjekt>();
                    l.AddRange(ErzeugeBildschirmausgabe());
                    o_ausgabe = l;
                    break;
            }

            var efis = new List<BT_ErfassungsfeldInfo>();

            // Pending messages become input-field infos. AddRange fills efis fully before the
            // messages are cleared below, so clearing cannot empty the returned list.
            if (Meldungen != null && Meldungen.Count > 0)
            {
                efis.AddRange(BT_BasisOF.MeldungInEfi(Meldungen));
            }
            var result = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(o_ausgabe, efis);
          
            // Clearing means each message is reported once; a second call without new messages
            // returns an empty info list.
            if (Meldungen != null)
                Meldungen.Clear();

            return result;
        }
        
    }
}
