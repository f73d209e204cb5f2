/*
 * Appends an ordered chain of print-block descriptors for the "0_A29" group to m_variantenListe.
 * The blocks describe premiums for a life product, an optional second product passed as _todProd,
 * the health tariffs TG6, SG1 and PEG, and the accident add-on read through TAA. The method first
 * derives flags: surplus use Beitragsverrechnung_08 for each product, and which tariffs are
 * present. It then adds the head block, one premium block per product, an optional single-payment
 * note, the health and accident blocks, a total block and an optional trailing multiplier note.
 * Running gross and net totals build up across these steps and are printed in the total block. The
 * head block opens the group and exactly one of the last two blocks closes it, so the order of
 * additions matters.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using System.Linq;
using BT_Bipro = SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Tarifierung = SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse für die Business-Funktionen des Leben-Moduls zum Druck konkreter Produkte
    /// </summary>
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// Builds the A29 blocks for _prod and, if given, _todProd. When _schriftgroesse is set, it
        /// switches on an explicit font size and can widen the spacing of the first detail block.
        /// _prod must not be null, since it is dereferenced directly.
        /// </summary>
        public void AnhaengenBausteinBT000_A29(
BT_Produkt _prod,
BT_Produkt _todProd = null,
int? _schriftgroesse = null)
        {
            BT_Elementarprodukt _hauptVersi = _prod.GetHauptVersicherung();
            BT_Tarif _tg6 = null;
            BT_Tarif _peg = null;
            BT_Tarif _sg1 = null;

            // Each health tariff is found by its TarifID among the health product's elementary
            // products. A missing tariff leaves its variable null, and these nulls decide which
            // health and single-payment blocks are added later.
            if (TAA.GetKrankenProdukt() != null)
            {
                _tg6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
                _peg = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault();
                _sg1 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault();

            }
            // _tgb holds the first elementary product of the accident add-on product, or stays
            // null when there is none. Its presence selects the accident block variants, the
            // accident premium line and possibly the trailing multiplier note.
            BT_Tarifierung.BT_Elementarprodukt _tgb = null;

            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                var _suh = TAA.GetUnfallZusatzProdukt();
                if (_suh != null)
                {
                    _tgb = _suh.Elementarprodukt.FirstOrDefault();
                }
            }

            // The flag becomes true when the main insurance or any add-on insurance of _prod uses
            // surplus mode Beitragsverrechnung_08 before benefit. It switches the later blocks to
            // their alternative variants (a.1 added, b.2, c.2, d.4/d.5, e.3).
            bool _ueberschussBeitragsverrechnung = false;
            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                foreach (var _zusatzvers in _prod.GetZusatzVersicherungen())
                {
                    if (_zusatzvers.UeberschussverwendungVorLeistung == BT_Bipro.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        _ueberschussBeitragsverrechnung = true;
                    }
                }
            }

            if (_hauptVersi != null)
            {
                if (_hauptVersi.UeberschussverwendungVorLeistung == BT_Bipro.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    _ueberschussBeitragsverrechnung = true;
                }
            }

            // The same test for the second product is kept as a separate flag. The premium block
            // of _todProd picks its variant from this flag alone, while the shared blocks react to
            // either flag.
            bool _ueberschussBeitragsverrechnung_TOD = false;
            if (_todProd != null)
            {
                if (_todProd.GetZusatzVersicherungen().Count > 0)
                {
                    foreach (var _zusatzvers in _todProd.GetZusatzVersicherungen())
                    {
                        if (_zusatzvers.UeberschussverwendungVorLeistung == BT_Bipro.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            _ueberschussBeitragsverrechnung_TOD = true;
                        }
                    }
                }

                if (_todProd.GetHauptVersicherung().UeberschussverwendungVorLeistung == BT_Bipro.BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    _ueberschussBeitragsverrechnung_TOD = true;
                }
            }

            // Head block of the group. It opens the group through ErsterBausteinInGruppe and
            // carries _prod's payment-mode text in BT000_Z8.
            var _druckInfo = new BT_DruckInfoErweitert("0_A29");
            _druckInfo.VariantenNrInReport = 230;
            _druckInfo.Abstand = BT_BausteinAbstand.Abstand2;

            _druckInfo.ErsterBausteinInGruppe = true;
            _druckInfo.AnGruppeAnhaengen = true;
            _druckInfo.ElmevexName = "BT_Leben_A.elmevex";
            _druckInfo.ZusatzInfo = DM.Druck.BT_BausteinZusatzInfo.Seitenwechsel90P;

            // Spacing for the first detail block after the head. It starts at Abstand1, becomes
            // Abstand6 for a font size below 14, and is reset to Abstand5 once block a.1 has used
            // it. Examples: size 12 gives Abstand6, size 14 keeps Abstand1, and null sets no font
            // and keeps Abstand1.
            var _abstandStart = BT_BausteinAbstand.Abstand1;
            if (_schriftgroesse!=null)
            {
                _druckInfo.SchriftsetzenJa = true;
                _druckInfo.Schriftgroesse = _schriftgroesse ?? 14;
                //Wenn die Schriftgröße kleiner als 14 eingestellt ist, wird der Abstand bei der Variante 230 größer (exemplarischer Ansatz)
                if ((_schriftgroesse ?? 0) < 14)
                {
                    _abstandStart = BT_BausteinAbstand.Abstand6;
                }
            }

            _druckInfo.AddDeleteSpalte(1, 1);

            // Because && binds tighter than ||, BT000_Z49 gets "Anfänglicher " when either surplus
            // flag is true. It also gets that text when _prod is not single-payment and the main
            // insurance reports DynamikHochrechung. In all other cases the variable is empty.
            if (_prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6 && _hauptVersi != null && _hauptVersi.DynamikHochrechung() || _ueberschussBeitragsverrechnung || _ueberschussBeitragsverrechnung_TOD)
            {
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z49", "Anfänglicher "));
            }
            else
            {
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z49", ""));
            }
            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", _prod.GetZahlweise().Zahlweise()));


            m_variantenListe.Add(_druckInfo);

            // Block a.1 appears only when either product uses surplus offsetting. It consumes the
            // start spacing, so the following premium block of _prod then gets Abstand5 instead.
            if (_ueberschussBeitragsverrechnung || _ueberschussBeitragsverrechnung_TOD)
            {
                _druckInfo = new BT_DruckInfoErweitert("0_A29a.1");
                _druckInfo.VariantenNrInReport = 231;
                _druckInfo.Abstand = _abstandStart;
                _abstandStart = BT_BausteinAbstand.Abstand5;
                _druckInfo.AnGruppeAnhaengen = true;
                m_variantenListe.Add(_druckInfo);
            }

            // The variant of _prod's own premium block depends only on _prod's flag, not on the
            // second product's flag.
            if (!_ueberschussBeitragsverrechnung)
            {
                _druckInfo = new BT_DruckInfoErweitert("0_A29b.1");
                _druckInfo.VariantenNrInReport = 232;
            }
            else
            {
                _druckInfo = new BT_DruckInfoErweitert("0_A29b.2");
                _druckInfo.VariantenNrInReport = 233;
            }

            _druckInfo.Abstand = _abstandStart;
            _druckInfo.AnGruppeAnhaengen = true;
            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48",
                BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_prod, TAA)));

            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_prod) + " EUR"));
            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Netto", BeitragNettoGemaessZahlweise(_prod) + " EUR"));

            m_variantenListe.Add(_druckInfo);
            // The running totals start from _prod's premium records at its payment mode:
            // GesamtbeitragGemaessInkl_01 for gross and Nettobeitrag_ZuZahlender_02 for net. If no
            // such record or amount exists, the total stays null. Lifted decimal addition with
            // null yields null, so every later addition keeps it null and the total block prints
            // 0.00.
            var _beitrag = _prod.Beitrag.FirstOrDefault(
                            _beitr =>
                                _beitr.Zahlungsweise == _prod.GetZahlweise() &&
                                _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            decimal? _sumBrutto = null;
            if (_beitrag != null && _beitrag.Betrag != null)
            {
                _sumBrutto = _beitrag.Betrag;
            }

            _beitrag = _prod.Beitrag.FirstOrDefault(
                            _beitr =>
                                _beitr.Zahlungsweise == _prod.GetZahlweise() &&
                                _beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            decimal? _sumNetto = null;
            if (_beitrag != null && _beitrag.Betrag != null)
            {
                _sumNetto = _beitrag.Betrag;
            };


            // The second product gets its own premium block, always with Abstand5. Its amounts are
            // printed there but are not added to the running totals.
            if (_todProd != null)
            {
                if (!_ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29b.1");
                    _druckInfo.VariantenNrInReport = 232;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29b.2");
                    _druckInfo.VariantenNrInReport = 233;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }

                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48",
                    BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_todProd, TAA)));

                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", BeitragBruttoGemaessZahlweise(_todProd) + " EUR"));
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Netto", BeitragNettoGemaessZahlweise(_todProd) + " EUR"));

                m_variantenListe.Add(_druckInfo);
            }

            // For a single-payment main insurance a note block is added. It is h.2 when at least
            // one of TG6, SG1 or PEG exists and the accident product exists. It is h.1 when only
            // one of those two kinds exists, and no block is added otherwise.
            if (_hauptVersi.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
            {
                if ((_tg6 != null || _sg1 != null || _peg != null) && _tgb != null)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29h.2");
                    _druckInfo.VariantenNrInReport = 242;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;


                    m_variantenListe.Add(_druckInfo);
                }
                else if (_tg6 != null || _sg1 != null || _peg != null || _tgb != null)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29h.1");
                    _druckInfo.VariantenNrInReport = 241;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;


                    m_variantenListe.Add(_druckInfo);
                }
            }


            // At most one health block is added. TG6 takes precedence; SG1 and PEG are shown
            // together, and only when both exist and TG6 does not.
            if (_tg6 != null)
            {
                if (!_ueberschussBeitragsverrechnung && !_ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29c.1");
                    _druckInfo.VariantenNrInReport = 243;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29c.2");
                    _druckInfo.VariantenNrInReport = 234;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                if (_tg6 != null)
                {
                    // The TG6 premium is looked up at the tariff's own GewuenschteZahlungsweise,
                    // not at _prod's payment mode. When found, the same amount goes into both
                    // totals. For example, totals of 100.00 and 90.00 with a TG6 premium of 20.00
                    // become 120.00 and 110.00.
                    _beitrag = _tg6.Beitrag.Where(
                        p =>
                            p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                             p.Zahlungsweise == _tg6.GewuenschteZahlungsweise).FirstOrDefault();
                }
                if (_beitrag != null && _beitrag.Betrag != null)
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", _beitrag.Betrag.Value.ToString("N2") + " EUR"));
                    _sumBrutto = _sumBrutto + _beitrag.Betrag;
                    _sumNetto = _sumNetto + _beitrag.Betrag;
                }
                else
                {
                    // A missing TG6 amount prints the placeholder and leaves the totals unchanged.
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", "<nicht gefunden>"));
                }

                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", "zur Krankentagegeld-Versicherung"));

                m_variantenListe.Add(_druckInfo);

            }

            else if (_sg1 != null && _peg != null)
            {
                if (!_ueberschussBeitragsverrechnung && !_ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29c.1");
                    _druckInfo.VariantenNrInReport = 243;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29c.2");
                    _druckInfo.VariantenNrInReport = 234;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }

                // The SG1 and PEG amounts are summed into one Brutto value. A missing amount
                // counts as 0 here, so this block always shows a number, and the sum is added to
                // both totals.
                decimal _sum = 0;

                _beitrag = _sg1.Beitrag.Where(
                        p =>
                            p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                            p.Zahlungsweise == _sg1.GewuenschteZahlungsweise).FirstOrDefault();
                if (_beitrag != null && _beitrag.Betrag != null)
                {
                    _sum = _sum + (_beitrag.Betrag ?? 0);
                }

                _beitrag = _peg.Beitrag.Where(
                        p =>
                            p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                            p.Zahlungsweise == _peg.GewuenschteZahlungsweise).FirstOrDefault();
                if (_beitrag != null && _beitrag.Betrag != null)
                {
                    _sum = _sum + (_beitrag.Betrag ?? 0);
                }

                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", _sum.ToString("N2") + " EUR"));
                _sumBrutto = _sumBrutto + _sum;
                _sumNetto = _sumNetto + _sum;

                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", "zur Kranken-Zusatzversicherung"));

                m_variantenListe.Add(_druckInfo);
            }

            // Marker for the trailing f block: 4, 2 or 12, or 0 when no such block is needed. It
            // is set only when an accident premium was found and _prod pays half-yearly, quarterly
            // or monthly.
            int _zahlenZweierOderDreier = 0;

            // Variants d.3/d.5 are chosen for an accident add-on with recurring payment by _prod,
            // and d.1/d.4 otherwise. The chosen block is appended only when _tgb exists. Without
            // the accident add-on, the d block is dropped and replaced by the total block.
            if (_tgb != null    &&
                _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6 &&
                _prod.GetZahlweise() != BT_ST_Zahlungsweise.Rente)
            {
                if (!_ueberschussBeitragsverrechnung && !_ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29d.3");
                    _druckInfo.VariantenNrInReport = 239;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29d.5");
                    _druckInfo.VariantenNrInReport = 245;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                
            }
            else
            {
                if (!_ueberschussBeitragsverrechnung && !_ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29d.1");
                    _druckInfo.VariantenNrInReport = 235;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29d.4");
                    _druckInfo.VariantenNrInReport = 244;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }                
            }

            
            if (_tgb != null)
            {
                // The accident premium is taken at the accident product's own payment mode and
                // then scaled by _prod's payment mode. Half-yearly multiplies by 3 (marker 4),
                // quarterly by 6 (marker 2) and monthly by 12 (marker 12). Any other mode leaves
                // both the amount and the marker unchanged. Example: a monthly _prod with an
                // accident amount of 5.00 prints 60.00 and adds 60.00 to both totals.
                var _elementSUH = TAA.GetUnfallZusatzProdukt().Elementarprodukt.FirstOrDefault();

                if (_elementSUH != null)
                {
                    var _beitragSUH = _elementSUH.Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                        p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise()).FirstOrDefault();

                    if (_beitragSUH != null && _beitragSUH.Betrag != null)
                    {
                        var _betrag = _beitragSUH.Betrag.Value;

                        if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                        {
                            _betrag = _betrag * 3;
                            _zahlenZweierOderDreier = 4;
                        }
                        else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                        {
                            _betrag = _betrag * 6;
                            _zahlenZweierOderDreier = 2;
                        }
                        else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            _betrag = _betrag * 12;
                            _zahlenZweierOderDreier = 12;
                        }

                        _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", _betrag.ToString("N2") + " EUR"));

                        _sumBrutto = _sumBrutto + _betrag;
                        _sumNetto = _sumNetto + _betrag;
                    }
                }

                // The Z48 text of the accident block depends on IstBieneMaja of the main
                // insurance.
                if (_hauptVersi.IstBieneMaja())
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", "zum Biene Maja UnfallSchutz"));
                }
                else
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_Z48", "zum Grundfähigkeit-UnfallSchutz"));
                }

                m_variantenListe.Add(_druckInfo);
            }


            // Total block: e.3 or e.2, by the surplus flags, when anything beyond _prod is shown
            // and _prod is not single-payment; otherwise e.1. It prints the accumulated totals,
            // with a null total shown as 0.00.
            if ((_todProd != null || _tg6 != null || _sg1 != null || _peg != null || _tgb != null) &&
                _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (_ueberschussBeitragsverrechnung || _ueberschussBeitragsverrechnung_TOD)
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29e.3");
                    _druckInfo.VariantenNrInReport = 238;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }
                else
                {
                    _druckInfo = new BT_DruckInfoErweitert("0_A29e.2");
                    _druckInfo.VariantenNrInReport = 237;
                    _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                    _druckInfo.AnGruppeAnhaengen = true;
                }

            }
            else
            {
                _druckInfo = new BT_DruckInfoErweitert("0_A29e.1");
                _druckInfo.VariantenNrInReport = 236;
                _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                _druckInfo.AnGruppeAnhaengen = true;
            }

            // The total block closes the group unless a multiplier note follows; in that case the
            // f block carries LetzterBausteinInGruppe instead, so exactly one block ends the
            // group.
            if (_zahlenZweierOderDreier == 0)
            {
                _druckInfo.LetzterBausteinInGruppe = true;
            }

            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Brutto", (_sumBrutto ?? 0).ToString("N2") + " EUR"));
            _druckInfo.VariablenListe.Add(new BT_DruckVarWert("Netto", (_sumNetto ?? 0).ToString("N2") + " EUR"));

            m_variantenListe.Add(_druckInfo);

            if (_zahlenZweierOderDreier > 0)
            {
                _druckInfo = new BT_DruckInfoErweitert("0_A29f.1");
                _druckInfo.VariantenNrInReport = 240;
                _druckInfo.Abstand = BT_BausteinAbstand.Abstand5;
                _druckInfo.AnGruppeAnhaengen = true;

                _druckInfo.LetzterBausteinInGruppe = true;
                // Maps the marker to the printed word: 12 gives "zwölffacher", 4 gives
                // "dreifacher" and 2 gives "sechsfacher".
                if (_zahlenZweierOderDreier == 12)
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("welcher", "zwölffacher"));
                }
                else if (_zahlenZweierOderDreier == 4)
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("welcher", "dreifacher"));
                }
                else if (_zahlenZweierOderDreier == 2)
                {
                    _druckInfo.VariablenListe.Add(new BT_DruckVarWert("welcher", "sechsfacher"));
                }
                m_variantenListe.Add(_druckInfo);
            }

        }
    }
}
