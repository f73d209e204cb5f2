/*
 * Collects the life-insurance print building blocks D7 to D11 for one product into two lists. Each
 * Anhaengen method checks the product's flags and returns early when its block does not apply.
 * Otherwise it creates one or more print entries, each naming a template, its variant number, its
 * spacing and any placeholder values. Each entry is added both to m_variantenListe and, as a
 * table-of-contents entry, to the list passed in. The order of the calls is the order the parts
 * are stacked in the report.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Der Drucker verwaltet die zu druckenden Bausteine, die als DocX-Vorlagen hinterlegt sind.
    /// Der Drucker erhält eine Aufstellung der im Report zu druckenden Bausteine und stellt diese der Reihenfolge nach
    /// zusammen. Bestimmte Bausteine werden in Abhängigkeit von der Konfiguration automatisch hinzugefügt. Ebenfalls
    /// werden die im Report verwendeten Platzhalter ersetzt.
    /// </summary>
    public partial class BT_LebenDruck
        : BT_LebenBasis
    {
        #region Methoden

        #region Variantenauswertung

        /// <summary>
        /// D7 ist abhängig von der Gruppe. Außerdem von der Variante (spezifische Hinweise zur Rabattierung FB63 D7.2). Zudem von der Berufsunfähigkeitszusatz.
        /// </summary>
        public void AnhaengenBausteinD7(BT_Produkt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // D7.1 Grundsätze für eine Deckung nach Gruppentarifen
            if (!GruppenTarif(_elProd))
                return; // Wenn es kein Gruppentarif Produkt ist, muss D7 nicht angehängt werden.
            // Den Baustein D7 nicht bei betrieblicher Gruppe (Unterstützungskassen) hinzufügen.
            if (_elProd.IstUnterstuetzungskasse())
                return;

            // One variable is reused for every part. This is harmless because each new entry is
            // already stored in both lists before the variable is overwritten.
            BT_DruckInfo druckInfo;
            // Capitalization tariffs take their own D7.1.3 sequence and return at its end. Every
            // other group tariff gets the D7.1.1 sequence below.
            if (_elProd.IstKapitalisierungsTarif())
            {
                // Baustein D7.1.3a anhängen
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_3a)
                {
                    VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_3A,
                    Abstand = BT_BausteinAbstand.Zwei
                };
                // The assignment inside Add sets the same contents object on the print entry and
                // in the list, so both refer to one instance. Only this first part of the group
                // shows a visible heading and uses spacing Zwei.
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Grundsätze für den Abschluss von Kapitalisierungsverträgen nach Gruppentarifen",
                    EintragAnzeigen = true
                });
                // Parts are appended to m_variantenListe in the order they must appear in the
                // report, so moving a block changes the printed order.
                m_variantenListe.Add(druckInfo);

                // Baustein D7.1.3b anhängen

                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_3b)
                {
                    VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_3B,
                    Abstand = BT_BausteinAbstand.Eins
                };
                // Follow-up parts still get a contents entry, but with EintragAnzeigen false, so
                // each part in m_variantenListe has a matching entry without adding a visible
                // heading.
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // Baustein D7.1.3c anhängen
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_3c)
                {
                    VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_3C,
                    Abstand = BT_BausteinAbstand.Eins
                };
                // The placeholder is added after the entry is built. It could also come after the
                // contents line, because only the object reference is stored.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z58, LiefereTextVariableBt000_Z58(_elProd)));
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // Baustein D7.1.3d anhängen
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_3d)
                {
                    VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_3D,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                // Every variant except RabattierterTarif_K1 gets D7a.1. This block uses a literal
                // template name and the literal variant number 74 instead of the enum used by the
                // surrounding parts.
                if (_elProd.Variante != BT_EnumVarianteErweitert.RabattierterTarif_K1)
                {
                    // D7a.1 anhängen
                    druckInfo = new BT_DruckInfo("0_D7a.1")
                    {
                        VariantenNrInReport = 74,
                        Abstand = BT_BausteinAbstand.Eins
                    };
                    _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                }
                // On this capitalization path only K3 adds D7b.1. K4 and K5 get no extra variant
                // block here. For example, K3 yields a, b, c, d, D7a.1, D7b.1 and e, which is
                // seven parts, while K1 yields five.
                if (_elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                {
                    // D7b.1 anhängen
                    druckInfo = new BT_DruckInfo("0_D7b.1")
                    {
                        VariantenNrInReport = 75,
                        Abstand = BT_BausteinAbstand.Eins
                    };
                    _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                }


                // D7.1.3e anhängen
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_3e)
                {
                    VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_3E,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // The return is required; without it a capitalization tariff would also receive
                // the complete D7.1.1 sequence below.
                return;
            }

            // D7.1.1a anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1a)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1A,
                Abstand = BT_BausteinAbstand.Zwei
            };
            // This is the only visible heading of the standard group-tariff sequence. All later
            // D7.1.1 parts and the variant blocks are added with hidden entries.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Grundsätze für den Abschluss von Versicherungen nach Gruppentarifen",
                EintragAnzeigen = true
            });
            m_variantenListe.Add(druckInfo);
            // D7.1.1b anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1b)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1B,
                Abstand = BT_BausteinAbstand.Eins
            };
            // D7.1.1b is the only part here with three placeholders; the values Z57 and Z62 come
            // from helper methods of this class.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z57, LiefereTextVariableBt000_Z57(_elProd)));
            druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z62, LiefereTextVariableBt000_Z62(_elProd)));
            // For a pension fund the Z64 placeholder is replaced by an empty string, so the
            // inserted phrase disappears from the template. Otherwise the text begins with a comma
            // so it continues the preceding wording.
            if (_elProd.IstPensionskasse())
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z64, String.Empty));
            else
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z64, ", Familienangehörige"));
            // The entry is stored only after all its placeholder values are added, although the
            // list reference would also reflect later additions.
            m_variantenListe.Add(druckInfo);

            // D7.1.1c anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1c)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1C,
                Abstand = BT_BausteinAbstand.Eins
            };
            // D7.1.1c receives the same Z58 value as D7.1.3c on the capitalization path.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z58, LiefereTextVariableBt000_Z58(_elProd)));
            m_variantenListe.Add(druckInfo);

            // D7.1.1d anhängen    
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1d)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1D,
                Abstand = BT_BausteinAbstand.Eins
            };
            // Parts a to d are always added in this order before any variant-specific blocks.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);

            // Same rule as on the capitalization path: every variant except K1 gets D7a.1 with
            // number 74.
            if (_elProd.Variante != BT_EnumVarianteErweitert.RabattierterTarif_K1)
            {
                // D7a.1 anhängen
                druckInfo = new BT_DruckInfo("0_D7a.1")
                {
                    VariantenNrInReport = 74,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
            }

            // Varianten speziefische Bausteine
            if (_elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3 || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
            {
                // D7b.1 anhängen
                druckInfo = new BT_DruckInfo("0_D7b.1")
                {
                    VariantenNrInReport = 75,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
            }

            // Varianten speziefische Bausteine 4
            if (_elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4)
            {
                // D7c.1 anhängen
                druckInfo = new BT_DruckInfo("0_D7c.1")
                {
                    VariantenNrInReport = 76,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
            }

            // Varianten speziefische Bausteine
            if (_elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
            {
                // D7d.1 anhängen
                druckInfo = new BT_DruckInfo("0_D7d.1")
                {
                    VariantenNrInReport = 77,
                    Abstand = BT_BausteinAbstand.Eins
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
            }


            // D7.1.1e anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1e)
                                {
                                    VariantenNrInReport = (int)BT_EnumBausteinvarianten.D7_1_1E,
                                    Abstand = BT_BausteinAbstand.Eins
                                };
            // Parts e to h follow the variant blocks for every variant, so the variant text always
            // sits between d and e.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);

            // D7.1.1f anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1f)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1F,
                Abstand = BT_BausteinAbstand.Eins
            };
            // A pension fund blanks the Z65 placeholder; other products insert the disability
            // phrase with its trailing comma and space.
            if (_elProd.IstPensionskasse())
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z65, String.Empty));
            else
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z65, "Berufsunfähigkeits-Versicherung, "));
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);

            // D7.1.1g anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1g)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1G,
                Abstand = BT_BausteinAbstand.Eins
            };
            // The Z66 placeholder follows the same rule: empty for a pension fund, otherwise the
            // inserted text ending in a space.
            if (_elProd.IstPensionskasse())
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z66, String.Empty));
            else
                druckInfo.VariablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z66, "Kapital- und "));
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);

            // D7.1.1h anhängen
            druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D7_1_1h)
            {
                VariantenNrInReport = (int) BT_EnumBausteinvarianten.D7_1_1H,
                Abstand = BT_BausteinAbstand.Eins
            };
            // D7.1.1h closes the standard sequence and carries no placeholders.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Anhängen des Bausteins D8 (Überzahlung).
        /// </summary>
        public void AnhaengenBausteinD8(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Only a result whose BeitragUebersteigtLeistung is exactly true continues; a missing
            // result or any other value adds nothing.
            if (_prod.Ergebnis == null || _prod.Ergebnis.BeitragUebersteigtLeistung != true)
                return;

            // Sofortbeginnende Rente: D8 nicht hinzufügen. Fachlicher Hinweis!!!
            if (_prod.GetHauptVersicherung().IstSofortbeginnendeRente())
                return;

            // The checks run in order and the first match wins. A conventional annuity tariff gets
            // D8.1 even if it is also lifelong.
            if (_prod.IstRententarif() && _prod.GetHauptVersicherung().IstKonventionell())
            {
                // D8 entries set the visible heading inside the initializer instead of in an
                // assignment expression. The same object is then added to the contents list on the
                // next line.
                BT_DruckInfo druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D8_1)
                                             {
                                                 VariantenNrInReport = (int) BT_EnumBausteinvarianten.D8_1,
                                                 Inhaltsverzeichnis = new BT_Inhaltsverzeichnis {Inhalt = "Überzahlung", EintragAnzeigen = true}
                                             };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
                return;
            }

            // This case is reached only by conventional products that failed the annuity check. A
            // lifelong main insurance gets D8.4.
            if (_prod.GetHauptVersicherung().IstKonventionell() && _prod.GetHauptVersicherung().IstLebenslangerTarif())
            {
                BT_DruckInfo druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D8_4)
                {
                    VariantenNrInReport = (int)BT_EnumBausteinvarianten.D8_4,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Überzahlung", EintragAnzeigen = true }
                };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
                return;
            }

            // The remaining conventional products get D8.3 if they are neither annuity nor risk
            // tariffs. Non-conventional products and conventional risk tariffs that are not
            // lifelong fall through and add nothing.
            if (_prod.GetHauptVersicherung().IstKonventionell() && !_prod.IstRententarif() && !_prod.IstRisikoTarif())
            {
                BT_DruckInfo druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D8_3)
                                             {
                                                 VariantenNrInReport = (int) BT_EnumBausteinvarianten.D8_3,
                                                 Inhaltsverzeichnis = new BT_Inhaltsverzeichnis {Inhalt = "Überzahlung", EintragAnzeigen = true}
                                             };
                _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(druckInfo);
                return;
            }
        }

        /// <summary>
        /// Anhängen des Bausteins D9 (zur Wertsicherung).
        /// </summary>
        public void AnhaengenBausteinD9(BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Falls keine Wertsicherung erlaubt ist, immer
            // verlassen.
            if (!_elProd.IstWertsicherungErlaubt())
                return;

            // Falls die Wertsicherung NULL ist, verlasse Funktion. Dann auch kein Subbaustein.
            if (_elProd.getWertsicherungGanzzahl() <= 0)
                return;

            // Anhängen des Bausteins D9.1 oder D9.3
            BT_DruckInfo druckInfo = null;
            // Annuity tariffs use D9.1 and all others use D9.3. Both templates receive the same
            // placeholder values below.
            if (_elProd.IstRententarif())
            {
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D9_1) { VariantenNrInReport = (int) BT_EnumBausteinvarianten.D9_1 };
            }
            else // Baustein D9.3
            {
                druckInfo = new BT_DruckInfo(BT_Vorlagennamen.D9_3) { VariantenNrInReport = (int) BT_EnumBausteinvarianten.D9_3 };
            }

            // The Wertsic placeholder holds the integer returned by getWertsicherungGanzzahl as
            // text; a value of 80, for example, is printed as "80". The guard above ensures it is
            // greater than zero.
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>
                                               {
                                                   new BT_DruckVarWert(BT_Konstanten.Wertsic, _elProd.getWertsicherungGanzzahl().ToString())
                                               };
            // Z59 is always set, either to the call-off phase phrase or to an empty string, so the
            // placeholder never remains unreplaced in the template.
            if (AbrufphaseJn(_elProd))
                variablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z59, " bzw. zu Beginn der Abrufphase"));
            else
                variablenListe.Add(new BT_DruckVarWert(BT_Konstanten.Bt000Z59, String.Empty));

            // The variable list of the entry is replaced as a whole here, instead of adding to it
            // as the D7 blocks do.
            druckInfo.VariablenListe = variablenListe;

            // D9 is a single part, so its only contents entry is visible.
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Informationen zur Wertsicherung", EintragAnzeigen = true });

            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Anhängen des Bausteins D10 (Rebalancing).
        /// </summary>
        public void AnhaengenBausteinD10(BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Only products with rebalancing get this block; it has no placeholders.
            if (!_elProd.IstRebalancing())
                return;

            // A single part with a visible heading, appended after whatever blocks were added
            // earlier.
            BT_DruckInfo druckInfo = new BT_DruckInfo(BT_Vorlagennamen.B000D10_1) { VariantenNrInReport = (int) BT_EnumBausteinvarianten.D10_1 };
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                                { Inhalt = "Informationen zum Rebalancing", EintragAnzeigen = true });
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Adds a single print entry with a visible heading, but only for products that are pension
        /// commitments.
        /// </summary>
        public void AnhaengenBausteinD11(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Products that are not pension commitments return without changing either list.
            if (!_prod.IstPensionszusage())
                return;

            // This call uses the same template name and variant number as AnhaengenBausteinD10.
            BT_DruckInfo druckInfo = new BT_DruckInfo(BT_Vorlagennamen.B000D10_1) { VariantenNrInReport = (int)BT_EnumBausteinvarianten.D10_1 };
            _mInhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            { Inhalt = "Informationen zum Rebalancing", EintragAnzeigen = true });
            // Like every other block, the entry goes into m_variantenListe right after its
            // contents entry, keeping both lists in the same order.
            m_variantenListe.Add(druckInfo);

        }
        #endregion

        #endregion
    }
}
