/*
 * Builds text for a life insurance product: a table that pairs tariff labels with Bestandsgruppe
 * entries, a list of short descriptions for the main insurance and its riders, and helpers that
 * add phrases to a list and join lists into one line. erstelleBestandsgruppenTabelle fills two
 * parallel output lists row by row from the product's main insurance (GetHauptVersicherung). Each
 * main-insurance row gets its text from liefereBestandsgruppeTxt, which tries the DI, DII and DIII
 * checks and then the LV checks in a fixed order and takes the first match of each. Every check
 * reads the product again and none of them share state, so they can be called in any order. The
 * Zusatz helpers append phrases to a list the caller passes in, and TrennerEinfuegen or
 * FormatierungBAV can then join that list.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    #region "using..."
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;

    #endregion

    /// <summary>
    /// SYRIVO Lebenbasis.
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        #region "Erstelling tabelle"

        /// <summary>
        /// The zusatz vertragswert und rentengarantiezeit oder rentengarantiezeit.
        /// </summary>
        /// <param name="_hv">
        /// The _hv.
        /// </param>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        private static void ZusatzVertragswertUndRentengarantiezeitOderRentengarantiezeit(BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // Adds at most one phrase, and only when a pension guarantee period exists.
            // IstZulagenRente and IstBasisRente products get the combined phrase. Other products
            // get the short phrase only if the inner check finds no death benefit, premium refund
            // or survivor pension; otherwise nothing is added.
            if (_hv.HatRentengarantiezeit())
            {
                if (_hv.IstZulagenRente() || _hv.IstBasisRente())
                {
                    _zusatzListe.Add("Vertragswert und Rentengarantiezeit");
                }
                else
                {
                    //// bei Rentengarantiezeit in Kombination mit Todesfallleistung bzw. Rückgewähr-Beitrag (BU?) dürfen nicht in Vertragswert zusammengesetzt werden
                    if (!(_hv.HatTodesfallleistung() || _hv.HatBeitragsRueckgewaehr() || _hv.HatHinterbliebenenrente()))
                    {
                        _zusatzListe.Add("Rentengarantiezeit");
                    }
                }    
            }
        }

        /// <summary>
        /// The zusatz beitragserhaltungs garantie.
        /// </summary>
        /// <param name="_lebenProdukt">
        /// The _leben produkt.
        /// </param>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        private static void ZusatzBeitragserhaltungsGarantie(BT_Produkt _lebenProdukt, List<string> _zusatzListe)
        {
            // The main insurance is used without a null check, so the product must have one. The
            // phrase is added only for a product that is not IstBav and whose main insurance has
            // the guarantee but is not IstInvestGarant. An IstInvestGarant product gets
            // "garantierte Erlebensfallleistung" from ZusatzGarantierteErlebensfallleistung
            // instead.
            var hauptVers = _lebenProdukt.GetHauptVersicherung();

            // Fall: bav
            if (_lebenProdukt.IstBav() && hauptVers.HatBeitragserhaltungsgarantie())
            {
                // An IstBav product with the guarantee leaves the list unchanged. Because of this
                // early return, the check below is reached only for products that are not IstBav
                // or that have no guarantee.
                return;
            }
            
            // Fall: nicht bAV
            if (!_lebenProdukt.IstBav() && hauptVers.HatBeitragserhaltungsgarantie() && !hauptVers.IstInvestGarant())
            {
                _zusatzListe.Add("Beitragserhaltungs-Garantie");
            }
        }

        /// <summary>
        /// The zusatz garantierte erlebensfallleistung.
        /// </summary>
        /// <param name="_lebenProdukt">
        /// The _leben produkt.
        /// </param>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        private static void ZusatzGarantierteErlebensfallleistung(BT_Produkt _lebenProdukt, List<string> _zusatzListe)
        {
            // Both branches add the same phrase, but under different conditions. Under IstBav only
            // IstInvestGarant without IstVorteilsRente qualifies; otherwise IstDaxRente or
            // IstInvestGarant is enough. The main insurance is used without a null check.
            var hauptVers = _lebenProdukt.GetHauptVersicherung();

            // Fall: bav
            if (_lebenProdukt.IstBav())
            {
                if (hauptVers.IstInvestGarant() && !hauptVers.IstVorteilsRente())
                {
                    _zusatzListe.Add("garantierte Erlebensfallleistung");    
                }
            }
            else
            {
                // Fall Nicht bav
                if (hauptVers.IstDaxRente() || hauptVers.IstInvestGarant())
                {
                    _zusatzListe.Add("garantierte Erlebensfallleistung");
                }       
            }
        }

        /// <summary>
        /// The zusatz wertsicherung.
        /// </summary>
        /// <param name="_lebenProdukt">
        /// The _leben produkt.
        /// </param>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        private static void ZusatzWertsicherung(BT_Produkt _lebenProdukt, List<string> _zusatzListe)
        {
            // The phrase goes to any main insurance with Wertsicherung except the single
            // combination IstBav together with IstVorteilsRente, which is what the negated OR
            // below excludes.
            var hauptVers = _lebenProdukt.GetHauptVersicherung();
            if (hauptVers.HatWertsicherung())
            {
                if (!_lebenProdukt.IstBav() || !hauptVers.IstVorteilsRente())
                {
                    _zusatzListe.Add("Wertsicherung");
                }
            }
        }

        /// <summary>
        /// The zusatz todesfallleistung.
        /// </summary>
        /// <param name="_hv">
        /// The _hv.
        /// </param>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        private static void ZusatzTodesfallleistung(BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // IstVorteilsRente and IstBestattungsvorsorge products get no death benefit phrase at
            // all, not even the "ohne" phrase from the else branch.
            if (_hv.IstVorteilsRente() || _hv.IstBestattungsvorsorge())
            {
                return;
            }

            if (_hv.HatTodesfallleistung())
            {
                // text starts as null. When none of the three shape checks below match, the later
                // concatenation still works, because C# treats a null string operand as empty; the
                // result is then plain "Todesfallleistung".
                string text = null;

                // Ohne Gesundheitsfragen
                if (_hv.IstOhneGesundheitsfragen())
                {
                    // This fixed text skips the shape prefix and the Erlebensfallleistung
                    // replacement. It can still receive the guarantee period suffix further down.
                    text = "Todesfallleistung, ohne Gesundheitsfragen (mit Wartezeit)";
                }
                else
                {
                    // A Tarifstufe of exactly 100 blocks the rising and falling prefixes and
                    // reaches "konstante " through the third check, even when the product reports
                    // a rising or falling benefit. For example, rising with Tarifstufe 50 gives
                    // "steigende ", while rising with Tarifstufe 100 gives "konstante ". A null
                    // Tarifstufe counts as not 100.
                    if (_hv.HatTodesfallleistungSteigend() 
                        && (!_hv.Tarifstufe.HasValue || _hv.Tarifstufe != 100))
                    {
                        text = "steigende ";
                    }
                    else if (_hv.HatTodesfallleistungFallend() 
                        && (!_hv.Tarifstufe.HasValue || _hv.Tarifstufe != 100))
                    {
                        text = "fallende ";
                    }
                    else if (_hv.HatTodesfallleistungKonstant() 
                        || (_hv.Tarifstufe.HasValue && _hv.Tarifstufe == 100))
                    {
                        text = "konstante ";
                    }

                    // For IstBieneMaja and IstPflegeRente the prefix chosen above is dropped and
                    // the bare word is used.
                    if (_hv.IstBieneMaja() || _hv.IstPflegeRente())
                    {
                        text = "Todesfallleistung";
                    }
                    else
                    {
                        text += "Todesfallleistung";
                    }

                    // For an IstPrivateRente with HatErlebensfallleistung40, the whole text built
                    // so far is replaced. Tarifstufe 100 selects the "gleich hohe" wording; any
                    // other or missing value selects "unterschiedliche".
                    if (_hv.IstPrivateRente() && _hv.HatErlebensfallleistung40() && _hv.HatTodesfallleistung())
                    {
                        if (_hv.Tarifstufe.HasValue && _hv.Tarifstufe == 100)
                        {
                            text = "gleich hohe Todes- und Erlebensfallleistung";
                        }
                        else
                        {
                            text = "unterschiedliche Todes- und Erlebensfallleistung";
                        }
                    }
                }

                // The suffix depends on the product. IstBieneMaja joins it with " und",
                // IstPrivateRente with a comma, and any other product gets no suffix. For example,
                // a rising IstPrivateRente with Tarifstufe 50, no HatErlebensfallleistung40 and a
                // guarantee period ends as "steigende Todesfallleistung, Rentengarantiezeit".
                if (_hv.HatRentengarantiezeit())
                {
                    if (_hv.IstBieneMaja())
                    {
                        text += " und Rentengarantiezeit";
                    }
                    else if (_hv.IstPrivateRente())
                    {
                        text += ", Rentengarantiezeit";
                    }
                }

                _zusatzListe.Add(text);
            }
            else
            {
                // Without a death benefit, the negative phrase is added only for a conventional
                // IstPrivateRente that is a BT_Rente. Its BT_TodesfallschutzInfo must also be
                // created and carry the same Schluessel as BT_TodesfallschutzInfo.Keiner. Any
                // other case adds nothing.
                if (!_hv.HatTodesfallleistung() && _hv.IstPrivateRente() && _hv is BT_Rente && _hv.IstKonventionell())
                {
                    var t = BT_TodesfallschutzInfo.Create(_hv);
                    if (t != null && t.Schluessel == BT_TodesfallschutzInfo.Keiner.Schluessel)
                    {
                        _zusatzListe.Add("ohne Todesfallleistung");
                    }
                }
            }
        }

        /// <summary>
        /// The trenner einfuegen.
        /// </summary>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string TrennerEinfuegen(List<string> _zusatzListe)
        {
            // Joins the entries with ", " and puts no separator after the last one. ["A", "B",
            // "C"] gives "A, B, C", a single entry comes back unchanged, and an empty list gives
            // an empty string. The list itself is not modified.
            string s = string.Empty;

            for (int i = 0; i < _zusatzListe.Count; i++)
            {
                string l = _zusatzListe[i];
                if (i == (_zusatzListe.Count - 1))
                {
                    s += l;  
                }
                else
                {
                    s += l + ", ";
                }
            }

            return s;
        }

        /// <summary>
        /// Formatierung von Texten mit Komma und UND
        /// </summary>
        /// <param name="_zusatzListe">
        /// The _zusatz liste.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string FormatierungBAV(List<string> _zusatzListe)
        {
            // Joins all but the last two entries with ", ", adds the second-to-last with " und ",
            // then appends the last; i carries the position across the three steps. For ["A", "B",
            // "C"] the loop leaves "A, " with i = 1, the next step gives "A, B und " with i = 2,
            // and the last gives "A, B und C". Two entries give "A und B". One entry gives "A",
            // because the loop and the second check are skipped. An empty list gives an empty
            // string.
            string werte = string.Empty;
            int i = 0;
            while (i < _zusatzListe.Count - 2)
            {
                string s = _zusatzListe[i++];
                werte += s + ", ";
            }

            if (_zusatzListe.Count > 1)
            {
                string l = _zusatzListe[i++];
                werte += l + " und ";
            }

            if (_zusatzListe.Count > 0)
            {
                string l = _zusatzListe[i];
                werte += l;
            }

            return werte;
        }
        
        /// <summary>
        /// Fills TarifnamenListe and BestandsgruppenListe in lock step, adding one entry to each
        /// per row, so entry i of one list labels entry i of the other and both lists end with
        /// equal length. Both lists are always created, and they stay empty when the product or its
        /// main insurance is null.
        /// </summary>
        public void erstelleBestandsgruppenTabelle(out List<string> TarifnamenListe, out List<string> BestandsgruppenListe, BT_Produkt _lebenProdukt)
        {
            TarifnamenListe = new List<string>();
            BestandsgruppenListe = new List<string>();

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return;
            }

            // This label is row 0 in both branches below. In the split case it pairs with an empty
            // entry as a heading; otherwise it pairs with the main insurance text computed for
            // before pension start.
            TarifnamenListe.Add("Hauptversicherung:");
            
            // Splits into rows for before and after pension start. This applies to pension tariffs
            // that are IstFondsgebunden (except IstDoppelInvestSofortRente), or IstKonzeptTarif
            // products that are neither IstEinzelTarif nor IstHonorartarif. The two rows can
            // differ because some checks read _nachBeginnRentenzahlung. For example, LV131 and
            // LV135 match only before pension start, and LV113 and LV117 take the same cases after
            // it.
            if (hv.IstRententarif() && ((hv.IstFondsgebunden() && !hv.IstDoppelInvestSofortRente()) || (hv.IstKonzeptTarif() && !_lebenProdukt.IstEinzelTarif() && !hv.IstHonorartarif())))
            {
                // This empty entry keeps the two lists aligned with the heading row.
                BestandsgruppenListe.Add("");

                TarifnamenListe.Add("vor Rentenbeginn:");

                BestandsgruppenListe.Add(liefereBestandsgruppeTxt(_lebenProdukt, false));

                TarifnamenListe.Add("nach Rentenbeginn:");

                BestandsgruppenListe.Add(liefereBestandsgruppeTxt(_lebenProdukt, true));
            }
            else
            {
                BestandsgruppenListe.Add(liefereBestandsgruppeTxt(_lebenProdukt, false));
            }

            // IstIbu main insurances get an extra row that pairs Bestandsgruppe.DIII with LV135
            // for IstZulagenRente and with LV131 otherwise. The two parts are joined by a line
            // break, as in the main rows.
            if (hv.IstIbu())
            {
                TarifnamenListe.Add("Fondsanteile:");

                string s = Bestandsgruppe.DIII + System.Environment.NewLine;

                if (hv.IstZulagenRente())
                {
                    s += Bestandsgruppe.LV135;
                }
                else
                {
                    s += Bestandsgruppe.LV131;
                }

                BestandsgruppenListe.Add(s);
            }

            // Only the first rider of each kind gets a row, in the fixed order GetErsteBuz,
            // GetErsteSHBoderSHR, GetErsteSH, GetErsteUBuz. Labels come from
            // ZVSTarifnameFuerBestandsgruppe with a colon appended. The texts are fixed constants,
            // and the SH rider uses Bestandsgruppe.wieHV instead of the DI and LV114 pair.
            if (_lebenProdukt.HatZusatzversicherungen())
            {
                var buz = _lebenProdukt.GetErsteBuz();
                if (buz != null)
                {
                    // A Bezeichnung that ZVSTarifnameFuerBestandsgruppe does not list yields an
                    // empty name, so the label is just ":".
                    string zvsTarifnmae = this.ZVSTarifnameFuerBestandsgruppe(_lebenProdukt, buz);
                    TarifnamenListe.Add(zvsTarifnmae + ":");
                    BestandsgruppenListe.Add(Bestandsgruppe.DI + System.Environment.NewLine + Bestandsgruppe.LV114);
                }

                var shb = _lebenProdukt.GetErsteSHBoderSHR();
                if (shb != null)
                {
                    string zvsTarifnmae = this.ZVSTarifnameFuerBestandsgruppe(_lebenProdukt, shb);
                    TarifnamenListe.Add(zvsTarifnmae + ":");
                    BestandsgruppenListe.Add(Bestandsgruppe.DI + System.Environment.NewLine + Bestandsgruppe.LV114);
                }

                var sh = _lebenProdukt.GetErsteSH();
                if (sh != null)
                {
                    string zvsTarifnmae = this.ZVSTarifnameFuerBestandsgruppe(_lebenProdukt, sh);
                    TarifnamenListe.Add(zvsTarifnmae + ":");
                    BestandsgruppenListe.Add(Bestandsgruppe.wieHV);
                }

                var ubr = _lebenProdukt.GetErsteUBuz();
                if (ubr != null)
                {
                    string zvsTarifnmae = this.ZVSTarifnameFuerBestandsgruppe(_lebenProdukt, ubr);
                    TarifnamenListe.Add(zvsTarifnmae + ":");
                    BestandsgruppenListe.Add(Bestandsgruppe.DI + System.Environment.NewLine + Bestandsgruppe.LV114);
                }
            }

            // Adds one Invest-Bonus row if any BT_Elementarprodukt in Elementarprodukt has the
            // bonus, however many do. OfType skips elements of other types as well as null
            // elements.
            if (_lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => x.HatInvestBonus()))
            {
                TarifnamenListe.Add("Invest-Bonus:");
                string s = Bestandsgruppe.DIII + System.Environment.NewLine + Bestandsgruppe.LV131;
                BestandsgruppenListe.Add(s);
            }
        }

        /// <summary>
        /// True when any of LV111 to LV117 matches. These are the same checks, in the same order,
        /// as the first seven LV checks in liefereBestandsgruppeTxt. So whenever DI is chosen
        /// there, the LV line is one of these seven.
        /// </summary>
        private bool DI(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (LV111(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV112(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV113(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV114(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV115(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV116(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV117(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Consulted only after DI fails, so when DII is chosen the LV line is LV121, LV125 or
        /// LV126. All three checks require IstGruppenTarif or IstMitarbeiterTarif.
        /// </summary>
        private bool DII(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (LV121(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV125(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV126(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Consulted last. When DIII is chosen, every earlier LV check has already failed, so the
        /// LV line comes from the checks combined here.
        /// </summary>
        private bool DIII(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (LV131(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV132(_lebenProdukt, _nachBeginnRentenzahlung)
                || LV134(_lebenProdukt, _nachBeginnRentenzahlung)
                ||LV135(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires an IstEinzelTarif or IstHonorartarif product with a conventional main
        /// insurance, plus one of three cases. The first is an IstKapitalLebensversicherung product
        /// whose main insurance is neither IstLebenslangerKapitallebensTarif nor a lifelong IstN
        /// tariff; the second is an IstNV product; the third is an IstKonzeptTarif death-benefit
        /// tariff. The lifelong IstN case is left to LV112, which is checked next.
        /// </summary>
        private bool LV111(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            if ((_lebenProdukt.IstEinzelTarif() || _hv.IstHonorartarif()) && 
                    _hv.IstKonventionell() && 
                    ((_lebenProdukt.IstKapitalLebensversicherung() && 
                      !_hv.IstLebenslangerKapitallebensTarif() &&
                      (!_hv.IstN() ||
                       !(_hv.IstKonventionell() && _hv.IstLebenslangerTarif()))) ||
                     _lebenProdukt.IstNV() ||
                     (_hv.IstTodesfallversicherung() && _hv.IstKonzeptTarif())))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches IstEinzelTarif or IstHonorartarif products that are risk life products,
        /// conventional lifelong IstN tariffs or IstNES tariffs. Because &amp;&amp; binds tighter
        /// than ||, the IstN term needs all three of its conditions. LV121 uses these kinds, plus
        /// all IstKapitalLebensversicherung products, for IstGruppenTarif or IstMitarbeiterTarif
        /// products.
        /// </summary>
        private bool LV112(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            if ((_lebenProdukt.IstEinzelTarif() 
                || _hv.IstHonorartarif()) 
                    && (
                        _lebenProdukt.IstRisikoLebensversicherung() 
                        || _hv.IstN() && _hv.IstKonventionell() && _hv.IstLebenslangerTarif() 
                        || _hv.IstNES()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Has three alternatives, since &amp;&amp; binds tighter than ||. First: IstEinzelTarif,
        /// IstUmwandlungsTarif or IstHonorartarif products with an IstNCR, IstNRP or
        /// non-IstZulagenRente IstNR main insurance. Second, only after pension start: the IstNFCR,
        /// IstNFR and IstNFRP cases that LV131 takes before it. Third: IstKonzeptTarif pension
        /// tariffs sold as IstEinzelTarif or IstHonorartarif, or any such tariff after pension
        /// start.
        /// </summary>
        private bool LV113(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            if ((_lebenProdukt.IstEinzelTarif() 
                    || _lebenProdukt.IstUmwandlungsTarif() 
                    || _hv.IstHonorartarif()) 
                        && (_hv.IstNCR()
                            || (_hv.IstNR() && !_hv.IstZulagenRente()) 
                            || _hv.IstNRP()) 
                || (_nachBeginnRentenzahlung && 
                        (_hv.IstNFCR()
                            || ((_hv.IstNFR() || _hv.IstNFRP()) && !_hv.IstZulagenRente())))
                || ((_lebenProdukt.IstEinzelTarif() || _hv.IstHonorartarif() || _nachBeginnRentenzahlung) 
                    && _hv.IstRententarif() && _hv.IstKonzeptTarif()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Depends only on the kind of main insurance and ignores _nachBeginnRentenzahlung. IstIbu,
        /// IstSbu and IstSgu main insurances therefore get this LV line in both phases, unless an
        /// earlier check matches.
        /// </summary>
        private bool LV114(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            if (_hv.IstIbu() || _hv.IstSbu() || _hv.IstSgu())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks the product itself rather than its main insurance, so unlike most checks here it
        /// does not return false when GetHauptVersicherung yields null.
        /// </summary>
        private bool LV115(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
         
            if (_lebenProdukt.IstPflegeRente())
            {
                return true;
            }

            return false;
        }

        private bool LV116(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            return false;
        }

        private bool LV117(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            // Covers the IstZulagenRente IstNR cases that LV113 excludes, for IstEinzelTarif,
            // IstHonorartarif, or IstUmwandlungsTarif products that are not IstGruppenTarif. After
            // pension start it also takes IstFondsgebunden IstZulagenRente main insurances, which
            // LV135 matches before it.
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            if ((_lebenProdukt.IstEinzelTarif() 
                    || _hv.IstHonorartarif() 
                    || (_lebenProdukt.IstUmwandlungsTarif() && !_lebenProdukt.IstGruppenTarif())) 
                        && _hv.IstNR() && _hv.IstZulagenRente() 
                || (_nachBeginnRentenzahlung && _hv.IstFondsgebunden() && _hv.IstZulagenRente()))
            {
                return true;
            }

            return false;
        }

        private bool LV121(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            // Matched cases land in DII, because LV111 to LV117 are checked first.
            if ((_lebenProdukt.IstGruppenTarif() || _lebenProdukt.IstMitarbeiterTarif()) 
                && 
                (_lebenProdukt.IstKapitalLebensversicherung() 
                || _lebenProdukt.IstRisikoLebensversicherung()
                || (_hv.IstN() && _hv.IstKonventionell() && _hv.IstLebenslangerTarif()) 
                || _hv.IstNES()))
            {
                return true;
            }

            return false;
        }

        private bool LV125(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            // Uses the same main insurance kinds as the first alternative of LV113, but for
            // IstGruppenTarif or IstMitarbeiterTarif products and regardless of pension start.
            if ((_lebenProdukt.IstGruppenTarif() || _lebenProdukt.IstMitarbeiterTarif()) 
                && (_hv.IstNCR()
                    || (_hv.IstNR() && !_hv.IstZulagenRente()) 
                    || _hv.IstNRP()))
            {
                return true;
            }

            return false;
        }

        private bool LV126(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            // Checked after LV125, whose IstNR case excludes IstZulagenRente; conventional
            // IstZulagenRente group and employee products land here instead.
            if ((_lebenProdukt.IstGruppenTarif() || _lebenProdukt.IstMitarbeiterTarif()) 
                && (_hv.IstZulagenRente() && _hv.IstKonventionell()))
            {
                return true;
            }

            return false;
        }

        private bool LV131(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            // IstFLV and IstNRP match in both phases. IstNRP products that are IstEinzelTarif,
            // IstUmwandlungsTarif, IstHonorartarif, IstGruppenTarif or IstMitarbeiterTarif are
            // already taken earlier by LV113 or LV125. The IstNFCR, IstNFR and IstNFRP cases match
            // here only before pension start.
            if (_hv.IstFLV()
                || _hv.IstNRP() 
                || (!_nachBeginnRentenzahlung 
                    && (
                        _hv.IstNFCR() 
                        || (
                            (_hv.IstNFR() || _hv.IstNFRP()) 
                                && !_hv.IstZulagenRente()))))          
            {
                return true;
            }

            return false;
        }

        private bool LV132(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            return false;
        }

        private bool LV134(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // Depends only on the product's IstKapitalisierungsTarif, not on the main insurance or
            // the phase.
            if (_lebenProdukt.IstKapitalisierungsTarif())
            {
                return true;
            }

            return false;  
        }

        private bool LV135(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv == null)
            {
                return false;
            }

            // Matches only before pension start; after it, the same main insurance falls to LV117.
            if (!_nachBeginnRentenzahlung && _hv.IstZulagenRente() && _hv.IstFondsgebunden())
            {
                return true;
            }

            return false;
        }

        private string liefereBestandsgruppeTxt(BT_Produkt _lebenProdukt, bool _nachBeginnRentenzahlung)
        {
            // Builds a two-line text. The first line is the group constant of the first matching
            // DI, DII or DIII check; the second is the LV constant of the first matching check in
            // the order below. The two orders agree, so the lines always fit together. When
            // nothing matches, the result is only a line break.
            string s = string.Empty;

            if (DI(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s = Bestandsgruppe.DI; 
            }
            else if (DII(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s = Bestandsgruppe.DII;
            }
            else if (DIII(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s = Bestandsgruppe.DIII;
            }

            // The line break is added even when no group matched, so the LV constant always sits
            // on the second line.
            s += System.Environment.NewLine;

            if (LV111(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV111;
            }
            else if (LV112(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV112;
            }
            else if (LV113(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV113;
            }
            else if (LV114(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV114;
            }
            else if (LV115(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV115;
            }
            else if (LV116(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV116;
            }
            else if (LV117(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV117;
            }
            else if (LV121(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV121;
            }
            else if (LV125(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV125;
            }
            else if (LV126(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV126;
            }
            else if (LV131(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV131;
            }
            else if (LV132(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV132;
            }
            else if (LV134(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV134;
            }
            else if (LV135(_lebenProdukt, _nachBeginnRentenzahlung))
            {
                s += Bestandsgruppe.LV135;
            }

            return s;
        }

        private string ZVSTarifnameFuerBestandsgruppe(BT_Produkt _lebenProdukt, BT_Elementarprodukt _ep)
        {
            // Returns an empty string for a null product or rider, and for any Bezeichnung not
            // listed below. The comparisons are exact and case-sensitive.
            if (_lebenProdukt == null)
            {
                return string.Empty;
            }
            if (_ep == null)
            {
                return string.Empty;
            }

            string result = string.Empty;

            string bez = _ep.Bezeichnung;
            string tarifgenGenerationStr = string.Empty;
            tarifgenGenerationStr = _ep.TarifgenerationJahrAlsString();

            #region "Behandlung BU und ZV....Tarife"

            // Name parts are joined in this order: bAV path prefix (NPK/TALDAZA), then BAZ or BUZ,
            // then the generation year, then C, A (allowance or basic pension) and BIV. For
            // example, a BUZ-C rider in an allowance pension without bAV gives "BUZ" + year +
            // "CA".
            if (bez == "B" || bez == "Bp" || bez == "R" || bez == "Ra" || bez == "Rd" || bez == "RR")
            {
                // The prefix is added only when BAV is set and its Durchfuehrungsweg has one of
                // the two listed values; any other value adds nothing.
                if (_lebenProdukt.BAV != null)
                {
                    if (_lebenProdukt.BAV.Durchfuehrungsweg.HasValue && _lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.BAV_NPK)
                    {
                        result += "NPK";
                    }
                    else if (_lebenProdukt.BAV.Durchfuehrungsweg.HasValue && _lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.BAV_TALDAZA)
                    {
                        result += "TALDAZA";
                    }
                }
                // A rider that is neither IstBaz nor a BUZ kind gets no name stem, so the year
                // follows the prefix directly or starts the name.
                if (_ep.IstBaz())
                {
                    result += "BAZ";
                }
                else if (_ep.IstBuzStandard() || _ep.IstBuzC())
                {
                    result += "BUZ";
                }
                result += tarifgenGenerationStr;

                if (_ep.IstBuzC())
                {
                    result += "C";
                }

                // The A suffix depends on the product, not on the rider, while C and BIV depend on
                // the rider.
                if (_lebenProdukt.IstZulagenRente() || _lebenProdukt.IstBasisRente())
                {
                    result += "A";
                }

                if (_ep.IstBisex())
                {
                    result += "BIV";
                }
            }
            else if (bez == "UR")
            {
                result += "UBUZ" + tarifgenGenerationStr;
            }
            else if (bez == "SHB" || bez == "SHR")
            {
                // SHB and SHR riders both get the same SHRZ name, so the table label does not show
                // which of the two it is.
                result += "SHRZ" + tarifgenGenerationStr;
            }
            else if (bez == "SH")
            {
                result += bez + tarifgenGenerationStr;
            }

            #endregion

            return result;
        }
        #endregion


        #region "Erstelling Tabelle Papier-Alt"

        #region "Punkt 1"

        public void erstelleSummaryTextTabellePunkt1(out List<string> SummaryTextListe, BT_Produkt _lebenProdukt)
        {
            // Always creates the list, which stays empty for a null product or main insurance. The
            // first entry is the main insurance's Kurzbeschreibung followed by the HVTarifBez
            // result in parentheses, for example "X (Y)". A null value is replaced by a visible
            // placeholder text rather than skipped.
            SummaryTextListe = new List<string>();

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return;
            }

            string sumtextHauptVers = hv.Kurzbeschreibung ?? "<HV-SummaryText fehlt>";
            string bezHV = this.HVTarifBez(_lebenProdukt) ?? "<HV-Tarifbezeichnung fehlt>";

            SummaryTextListe.Add(sumtextHauptVers + " (" + bezHV + ")");

            // Without riders, only the main insurance entry is returned.
            if (!_lebenProdukt.HatZusatzversicherungen())
            {
                return;
            }

            // Each rider kind contributes at most its first instance, in the fixed order below.
            // Each null Kurzbeschreibung is replaced by a placeholder naming that kind. Unlike the
            // Bestandsgruppe table, SHB and SHR get separate entries here.
            var b = _lebenProdukt.GetErsteBeitragsbefreiung();
            if (b != null)
            {
                string sumtextB = b.Kurzbeschreibung ?? "<SummaryText B fehlt>";
                SummaryTextListe.Add(sumtextB);
            }

            var r = _lebenProdukt.GetErsteBuzRente();
            if (r != null)
            {
                string sumtextR = r.Kurzbeschreibung ?? "<SummaryText R fehlt>";
                SummaryTextListe.Add(sumtextR);
            }

            var ubr = _lebenProdukt.GetErsteUB();
            if (ubr != null)
            {
                string sumtextUbr = ubr.Kurzbeschreibung ?? "<SummaryText UB fehlt>";
                SummaryTextListe.Add(sumtextUbr);
            }

            var ur = _lebenProdukt.GetErsteUR();
            if (ur != null)
            {
                string sumtextUr = ur.Kurzbeschreibung ?? "<SummaryText UR fehlt>";
                SummaryTextListe.Add(sumtextUr);
            }

            var shb = _lebenProdukt.GetErsteSHB();
            if (shb != null)
            {
                string sumtextShb = shb.Kurzbeschreibung ?? "<SummaryText SHB fehlt>";
                SummaryTextListe.Add(sumtextShb);
            }

            var shr = _lebenProdukt.GetErsteSHR();
            if (shr != null)
            {
                string sumtextShr = shr.Kurzbeschreibung ?? "<SummaryText SHR fehlt>";
                SummaryTextListe.Add(sumtextShr);
            }

            var sh = _lebenProdukt.GetErsteSH();
            if (sh != null)
            {
                string sumtextSh = sh.Kurzbeschreibung ?? "<SummaryText SH fehlt>";
                SummaryTextListe.Add(sumtextSh);
            }
        }

        #endregion
        #endregion
    }
}
