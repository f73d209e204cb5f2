/*
 * Builds the explanation and notes pages of a life-insurance printout by appending print blocks
 * (BT_DruckInfo) to the shared list m_variantenListe and, for blocks with a heading, their
 * table-of-contents entry to m_inhaltsverzeichnis. erlaeuterungSeitePrivatLeben only calls helpers
 * in a fixed order. hinweisSeitePrivatLeben opens a new page with a heading block and then adds
 * blocks based on the main elementary product _elProdHv, its tariff ending and flags on _hvProd.
 * Blocks land in the list in call order. The D6 grouping edits whichever block was appended last,
 * so reordering calls changes the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

using SYRIVO.Net.BL;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
         : BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Each C helper gets the table of contents by ref, so it can add its own entries after
        /// those already in the list.
        /// </summary>
        public void erlaeuterungSeitePrivatLeben()
        {
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinC4(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
        }

        public void hinweisSeitePrivatLeben()
        {
            // The value compared below against 1, 2, 11, 12, 31 and 41 comes from TarifEndung with
            // argument 2. If it is null, none of these equality checks match, so the blocks that
            // depend on it are skipped.
            Int32? laufzeit = TarifEndung(_elProdHv, 2);

            #region BT000D001
            // Only this block sets BausteinAufNeuerSeite to true and Nummer1 in its entry, so the
            // notes section starts on a fresh page under a numbered heading.
            BT_DruckInfo bt000d001 = new BT_DruckInfo("BT000D001")
            {
                VariantenNrInReport = 1,
                BausteinAufNeuerSeite = true,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Wichtige Hinweise",
                    Nummer1 = 1,
                    EintragAnzeigen = true,
                },
                ElmevexName = "BT_Leben_D.elmevex"
            };
            // The entry added to the table of contents is the same object the print block holds.
            m_inhaltsverzeichnis.Add(bt000d001.Inhaltsverzeichnis);
            m_variantenListe.Add(bt000d001);
            #endregion

            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

            BT_DruckInfo info;
            #region bt004d1.1
            // Example: a TodesfallAbsicherung with ending 41 gets both D1.1 and D2.1, and with
            // ending 31 only D1.1. Under an Unterstuetzungskasse, ending 41 still gets D2.1,
            // because D2.1 has no such check.
            if (_elProdHv is BT_TodesfallAbsicherung)
            {
                if (laufzeit == 31 || laufzeit == 41)
                {
                    if (!_hvProd.IstUnterstuetzungskasse())
                    {
                        info = new BT_DruckInfo("BT004D1.1")
                        {
                            VariantenNrInReport = 400,
                            BausteinAufNeuerSeite = false,
                            Abstand = BT_BausteinAbstand.Mittel,

                            Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                            {
                                Inhalt = "Umwandlungsoption",
                                EintragAnzeigen = true
                            }
                        };
                        m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
                        m_variantenListe.Add(info);
                    }
                }
            }
            #endregion

            #region bt004d2.1
            if (_elProdHv is BT_TodesfallAbsicherung)
            {
                if (laufzeit == 41)
                {
                    info = new BT_DruckInfo("BT004D2.1")
                    {
                        VariantenNrInReport = 401,
                        BausteinAufNeuerSeite = false,
                        Abstand = BT_BausteinAbstand.Mittel,

                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "Weiterführungsoption",
                            EintragAnzeigen = true
                        }
                    };
                    m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
                    m_variantenListe.Add(info);
                }
            }
            #endregion

            // This helper works on the main insurance of _hvProd found by GetHauptVersicherung,
            // not on _elProdHv.
            AnhaengenBausteinBT004_D3(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinDBuz2(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinDBuz1(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinDNESZ1(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinDZvs1(_hvProd, ref m_inhaltsverzeichnis);

            #region bt000d002
            // The tax heading is always appended. It is the block that the D6 logic below takes as
            // the last list entry.
            BT_DruckInfo bt000d002 = new BT_DruckInfo("BT000D002")
            {
                VariantenNrInReport = 5,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Inhalt = "Steuerrechtliche Hinweise",
                    EintragAnzeigen = true
                }
            };
            m_inhaltsverzeichnis.Add(bt000d002.Inhaltsverzeichnis);
            m_variantenListe.Add(bt000d002);
            #endregion

            #region bt004d6
            // D6 texts apply only to products that are not risk life insurance and have no BAV
            // data.
            if (!_hvProd.IstRisikoLebensversicherung())
            {
                if (_hvProd.BAV == null)
                {
                    // The "== true" comparison sends a null result down the else branch. So an
                    // unknown minimum-cover result, or no Ergebnis from the engine (optional, as
                    // BT_LebenDruck.BausteineD7bisD11.cs reads it), prints the D6.2 variant, just as a failed one
                    // does.
                    if (_hvProd.Ergebnis?.MinTodesfallschutzErfuellt == true)
                    {
                        // If the cover check passes but Endalter is 62 or more, nothing is
                        // appended and the last entry is left unchanged.
                        if (_elProdHv.Endalter < 62)
                        {
                            // Between the tax heading and this point nothing else is appended, so
                            // Last() is BT000D002. The list is never empty here, because BT000D001
                            // was added first. It opens the group and the D6 block closes it, so
                            // both print together.
                            m_variantenListe.Last().ErsterBausteinInGruppe = true;
                            m_variantenListe.Last().AnGruppeAnhaengen = true;

                            // Example: a duration of 11 years picks D6.1 and 12 picks D6.4. Both
                            // share report variant 405.
                            if (_elProdHv.DauerInJahren() < 12)
                            {
                                info = new BT_DruckInfo("BT004D6.1")
                                {
                                    VariantenNrInReport = 405,
                                    Abstand = BT_BausteinAbstand.Klein,
                                    AnGruppeAnhaengen = true,
                                    LetzterBausteinInGruppe = true,
                                };
                            }
                            else
                            {
                                info = new BT_DruckInfo("BT004D6.4")
                                {
                                    VariantenNrInReport = 405,
                                    Abstand = BT_BausteinAbstand.Klein,
                                    AnGruppeAnhaengen = true,
                                    LetzterBausteinInGruppe = true,
                                };
                            }
                            m_variantenListe.Add(info);
                        }
                    }
                    else
                    {
                        // Same grouping as above, with the D6.2 text under its own variant number
                        // 406.
                        m_variantenListe.Last().ErsterBausteinInGruppe = true;
                        m_variantenListe.Last().AnGruppeAnhaengen = true;

                        info = new BT_DruckInfo("BT004D6.2")
                        {
                            VariantenNrInReport = 406,
                            Abstand = BT_BausteinAbstand.Klein,
                            AnGruppeAnhaengen = true,
                            LetzterBausteinInGruppe = true,
                        };
                        m_variantenListe.Add(info);
                    }
                }
            }
            #endregion

            // The remaining D helpers are called in this order, so D10 lands before D8 and D7 in
            // the list.
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD10(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD8(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD13(_hvProd, ref m_inhaltsverzeichnis);
        }

        /// <summary>
        /// Adds the smoker/non-smoker block. Its entry goes to the list passed by ref, while the
        /// block itself goes straight into the m_variantenListe field.
        /// </summary>
        public void AnhaengenBausteinBT004_D3
            (BT_Produkt _prod,
            ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis
            )
        {
            #region bt004d3.1
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();
            Int32? laufzeit = TarifEndung(_hv, 2);

            // Either branch is enough. Example: a TodesfallAbsicherung with ending 12 qualifies,
            // while ending 31 qualifies only when IstNES is true, and an NES product qualifies
            // whatever its main insurance type.
            if ((_hv is BT_TodesfallAbsicherung
                 && (laufzeit == 1 || laufzeit == 2 || laufzeit == 11 || laufzeit == 12))
                || _prod.IstNES())
            {
                BT_DruckInfo info = new BT_DruckInfo("BT004D3.1")
                {
                    VariantenNrInReport = 402,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Mittel,

                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "Wer ist Nichtraucher/Raucher?",
                        EintragAnzeigen = true
                    }
                };
                _mInhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
                m_variantenListe.Add(info);
            }
            #endregion
        }
    }
}
