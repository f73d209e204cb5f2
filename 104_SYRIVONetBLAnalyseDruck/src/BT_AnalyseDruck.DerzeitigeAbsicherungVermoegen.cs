/*
 * Turns one savings or insurance contract into the named values and block descriptor that fill a
 * report block, and offers a check on the ages of the customer's children. Both fill methods
 * return their results through out parameters: a BT_DruckInfoErweitert that picks the block and
 * its report variant, and a list of BT_DruckVarWert pairs keyed by placeholder name. A null
 * contract switches to the "KeinAbsic" block, variant 91, with an empty value list. When data is
 * missing, a placeholder gets an empty string or the block gets an AddDeleteZeile request, so the
 * template can drop the lines concerned.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Für die Erstellung von Druckbausteinen für die Analyse
    /// </summary>
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Bausteine AbsichVer

        /// <summary>
        /// Fills the "AbsichVer" block, variant 207, for a savings or asset contract. Labels for
        /// the sum and the contract number follow the contract's ArtID. A positive _mehrereTabs
        /// adds one more AddDeleteZeile request, on either branch.
        /// </summary>
        public void FuelleDerzeitigeAbsicherungVermoegen(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_KapitalVertrag _vertrag, int _mehrereTabs)
        {
            // Created before the null check so the out parameter is assigned on both paths; the
            // null branch then assigns a fresh empty list again.
            _werteListe = new List<BT_DruckVarWert>();
            if (_vertrag != null)
            {
                _druckInf = new BT_DruckInfoErweitert("AbsichVer")
                {
                    VariantenNrInReport = 207,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    ZusatzInfo = BT_BausteinZusatzInfo.OhneLeereLinien
                };

                // GetBruttoNettoBeitragWert is nullable, and a null value compares as not greater
                // than 0, so null, zero and negative amounts all give "". Separators come from the
                // current culture: 1234.5 prints as "1.234,50 EUR" under German culture.
                _werteListe.Add(_vertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", _vertrag.GetBruttoNettoBeitragWert().Value.ToString("#,###,##0.00") + " EUR") : new BT_DruckVarWert("KBeitrag", ""));
                var bausteinBeitrag = _vertrag.GetBruttoNettoBeitrag();
                // The payment-frequency text is read only from a premium block that exists;
                // without one the placeholder stays empty.
                _werteListe.Add(bausteinBeitrag != null ? new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(bausteinBeitrag.Zahlungsweise)) : new BT_DruckVarWert("KZahlweise", ""));
                // "dd.MM.yyyy" keeps the dots as literal characters, so 1 March 2020 prints as
                // "01.03.2020"; a missing date prints as "".
                _werteListe.Add(_vertrag.Beginn_DateTime.HasValue ? new BT_DruckVarWert("KBeginn", _vertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KBeginn", ""));
                _werteListe.Add(_vertrag.Ablauf_DateTime.HasValue ? new BT_DruckVarWert("KEnde", _vertrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KEnde", ""));

                // A true flag prints a fixed company text; false or null both use the insurer's
                // Name, and a missing insurer or empty name gives "".
                if (_vertrag.BeiEvradorDranetra.HasValue)
                {
                    if (_vertrag.BeiEvradorDranetra.Value)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "SÜDSTERN"));
                    }
                    else
                    {
                        if (_vertrag.Versicherungsunternehmen != null && !string.IsNullOrEmpty(_vertrag.Versicherungsunternehmen.Name))
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Versicherungsunternehmen.Name));
                        }
                        else
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                        }
                    }
                }
                else
                {
                    if (_vertrag.Versicherungsunternehmen != null && !string.IsNullOrEmpty(_vertrag.Versicherungsunternehmen.Name))
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Versicherungsunternehmen.Name));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                }

                // Unlike KBeitrag, a present sum of 0 is printed ("0,00 EUR" under German
                // culture); only a null sum leaves the value empty.
                _werteListe.Add(_vertrag.Vertragssumme.HasValue ? new BT_DruckVarWert("KVSumme", _vertrag.Vertragssumme.Value.ToString("N2") + " EUR") : new BT_DruckVarWert("KVSumme", ""));

                // KNotiz is added only when a note exists; otherwise the block is told to delete
                // lines instead, so the placeholder never appears empty.
                if (!string.IsNullOrEmpty(_vertrag.Notiz))
                {
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _vertrag.Notiz));
                }
                else
                {
                    _druckInf.AddDeleteZeile(17, 2);
                }

                // The policy number needs both the Vertragsnummer object and a non-empty
                // Versicherungsscheinnummer; otherwise lines are deleted instead of printing an
                // empty KVSNR.
                if (_vertrag.Vertragsnummer != null && !string.IsNullOrEmpty(_vertrag.Vertragsnummer.Versicherungsscheinnummer))
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _vertrag.Vertragsnummer.Versicherungsscheinnummer));
                }
                else
                {
                    _druckInf.AddDeleteZeile(5, 2);
                }

                // Without an ArtID neither SumText nor VertragsnummerTxt is added, so both labels
                // are absent from the list.
                if (_vertrag.ArtID.HasValue)
                {
                    // Only Bausparvertrag gets "Bausparsumme"; every other contract type uses
                    // "Anlagesumme".
                    if (_vertrag.ArtID.Value == BT_ST_Anlageform.Bausparvertrag)
                    {
                        _werteListe.Add(new BT_DruckVarWert("SumText", "Bausparsumme"));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("SumText", "Anlagesumme"));
                    }

                    // Picks the label printed beside the contract number; any type not listed
                    // falls through to the generic "Vertragsnummer".
                    switch (_vertrag.ArtID.Value)
                    {
                        case BT_ST_Anlageform.Bausparvertrag:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Bausparnummer"));
                            break;
                        case BT_ST_Anlageform.Fondssparplan:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Konto-/Vertragsnummer"));
                            break;
                        case BT_ST_Anlageform.SonstigeVersicherung:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Versicherungsschein-Nummer"));
                            break;
                        default:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Vertragsnummer"));
                            break;
                    }
                }
            }
            else
            {
                // The replacement block has no ZusatzInfo, unlike the "AbsichVer" block.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic")
                {
                    VariantenNrInReport = 91,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                _werteListe = new List<BT_DruckVarWert>();
            }

            // Runs after both branches, so a null contract with a positive tab count also gets the
            // request; zero or negative counts leave the block unchanged.
            if (_mehrereTabs > 0)
            {
                _druckInf.AddDeleteZeile(0, 2);
            }
        }

        /// <summary>
        /// Fills the same "AbsichVer" block, variant 207, as the method above. Here the sum label
        /// is fixed to "Versicherungssumme", and _mehrereTabs triggers no line deletion. The values
        /// are appended in a different order: the number label, then SumText, then KVSNR last.
        /// </summary>
        public void FuelleDerzeitigeAbsicherungSonstigeVersicherungen(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_KapitalVertrag _vertrag, int _mehrereTabs)
        {
            // Assigned before the null check so the out parameter is set on every path.
            _werteListe = new List<BT_DruckVarWert>();
            if (_vertrag != null)
            {
                _druckInf = new BT_DruckInfoErweitert("AbsichVer")
                {
                    VariantenNrInReport = 207,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    ZusatzInfo = BT_BausteinZusatzInfo.OhneLeereLinien
                };

                // Null, zero and negative premiums all leave KBeitrag empty, because a null
                // nullable compared with 0 is false.
                _werteListe.Add(_vertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", _vertrag.GetBruttoNettoBeitragWert().Value.ToString("#,###,##0.00") + " EUR") : new BT_DruckVarWert("KBeitrag", ""));
                var bausteinBeitrag = _vertrag.GetBruttoNettoBeitrag();
                _werteListe.Add(bausteinBeitrag != null ? new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(bausteinBeitrag.Zahlungsweise)) : new BT_DruckVarWert("KZahlweise", ""));
                _werteListe.Add(_vertrag.Beginn_DateTime.HasValue ? new BT_DruckVarWert("KBeginn", _vertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KBeginn", ""));
                _werteListe.Add(_vertrag.Ablauf_DateTime.HasValue ? new BT_DruckVarWert("KEnde", _vertrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KEnde", ""));

                // Same company choice as above: a true flag prints the fixed text, otherwise the
                // insurer's Name or "".
                if (_vertrag.BeiEvradorDranetra.HasValue)
                {
                    if (_vertrag.BeiEvradorDranetra.Value)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "SÜDSTERN"));
                    }
                    else
                    {
                        if (_vertrag.Versicherungsunternehmen != null && !string.IsNullOrEmpty(_vertrag.Versicherungsunternehmen.Name))
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Versicherungsunternehmen.Name));
                        }
                        else
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                        }
                    }
                }
                else
                {
                    if (_vertrag.Versicherungsunternehmen != null && !string.IsNullOrEmpty(_vertrag.Versicherungsunternehmen.Name))
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Versicherungsunternehmen.Name));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                }

                _werteListe.Add(_vertrag.Vertragssumme.HasValue ? new BT_DruckVarWert("KVSumme", _vertrag.Vertragssumme.Value.ToString("N2") + " EUR") : new BT_DruckVarWert("KVSumme", ""));

                // A missing note removes lines from the block rather than printing an empty
                // KNotiz.
                if (!string.IsNullOrEmpty(_vertrag.Notiz))
                {
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _vertrag.Notiz));
                }
                else
                {
                    _druckInf.AddDeleteZeile(17, 2);
                }

                // A contract without an ArtID gets no VertragsnummerTxt, but SumText below is
                // still added.
                if (_vertrag.ArtID.HasValue)
                {
                    switch (_vertrag.ArtID.Value)
                    {
                        case BT_ST_Anlageform.Bausparvertrag:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Bausparnummer"));
                            break;
                        case BT_ST_Anlageform.Fondssparplan:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Konto-/Vertragsnummer"));
                            break;
                        case BT_ST_Anlageform.SonstigeVersicherung:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Versicherungsschein-Nummer"));
                            break;
                        default:
                            _werteListe.Add(new BT_DruckVarWert("VertragsnummerTxt", "Vertragsnummer"));
                            break;
                    }
                }

                // Added without any condition, so every non-null contract carries this sum label
                // whatever its type.
                _werteListe.Add(new BT_DruckVarWert("SumText", "Versicherungssumme"));

                if (_vertrag.Vertragsnummer != null && !string.IsNullOrEmpty(_vertrag.Vertragsnummer.Versicherungsscheinnummer))
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _vertrag.Vertragsnummer.Versicherungsscheinnummer));
                }
                else
                {
                    // A missing or empty policy number deletes lines instead of adding KVSNR.
                    _druckInf.AddDeleteZeile(5, 2);
                }
            }
            else
            {
                // A null contract yields the "KeinAbsic" block with no placeholder values.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic")
                {
                    VariantenNrInReport = 91,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
                _werteListe = new List<BT_DruckVarWert>();
            }
        }

        #endregion

        #region Helperfunktionen

        /// <summary>
        /// Returns true as soon as one child of the current customer, as returned by
        /// Analyse.GetKinder, is younger than 28 on today's date; no children yields false. For
        /// example, ages 30 and 27 return true at the second child, while a child of exactly 28
        /// does not count.
        /// </summary>
        public bool HatKinderUnter28Jahre()
        {
            var kinder = Analyse.GetKinder(Kunde.PartnerID);
            // An empty list skips the loop and reaches the final false.
            if (kinder.Count > 0)
            {
                foreach (var p in kinder)
                {
                    // Age is measured against DateTime.Now, so the result can change between runs
                    // as a child passes a birthday.
                    if ((p as BT_Person).Lebensalter(DateTime.Now) < 28)
                    {
                        // Mind. 1 Person ist zu jung
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
