/*
 * Builds the surplus and projected-values section of a life insurance offer printout for one
 * product. It appends print blocks (BT_DruckInfo) to the shared m_variantenListe and their
 * table-of-contents entries to the caller's list. The single method first turns every surplus rate
 * it may need into text. It then walks fixed sections in print order: an intro block, the C.1
 * notes with helper calls, C.8.1, the C.2.a header, C.2.b to C.2.f, rider (ZVS) blocks and the C.7
 * valuation-reserve block. In most sections an if/else chain is used, so the first matching tariff
 * test picks the block and its variables, and reordering the tests changes which text is printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    { 

        /// <summary>
        /// Appends to _inhaltsverzeichnis and m_variantenListe, and passes the list by ref to the
        /// helpers it calls. It also reads instance state it does not set: _hvProd, _elProdHv,
        /// _mStandUeberschuss, Ueberschuesse, PartnerListe, PersonenListe and AktuellerBenutzer.
        /// The order of the Add calls is the print order, so moving a block moves its text in the
        /// document. Each visible table entry is added at the point where its block is queued, so
        /// the table follows the same order.
        /// </summary>
        public void AnhaengenBausteineC_Verlaufswerte_Ueberschuss(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {

            // Sign factor used in only one place. It turns a negative final-surplus value positive
            // for the Schlussbonus2 variable of the concept-tariff C.2.b block, for example -0.40
            // × -1 = 0.40.
            Int32 bzp = -1;

            // Basisdaten
            Boolean bIstJaehrlFaelligeZahlweise = true;

            // Every tariff test in the method is asked of this main insurance. Without one the
            // method returns before any reset or append, so neither the print list nor the table
            // of contents changes.
            BT_Elementarprodukt element = _prod.GetHauptVersicherung();
            if (element == null)
            {
                return;
            }            

            // The insured person of the main insurance supplies the gender for the risk surplus
            // rate. The same person is the key for every rider lookup in the ZVS part, such as
            // RJn, BpJn, UBJn and GetBuzRenteR.
            BT_Person _hvPerson = _prod.GetVersichertePersonHV(PartnerListe);
            // A null payment mode fails HasValue, so the product is treated as recurring and the
            // flag keeps its default of true.
            if (element.GewuenschteZahlungsweise.HasValue && element.GewuenschteZahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
            {
                bIstJaehrlFaelligeZahlweise = false;
            }

            // _offen is the fallback when the person has no gender stored, so
            // RisikoUeberschussBtrg always receives a concrete enum value.
            BT_ST_Geschlecht geschlecht = BT_ST_Geschlecht._offen;
            if (_hvPerson.Geschlecht.HasValue)
            {
                geschlecht = _hvPerson.Geschlecht.Value;
            }

            // The rate getters below take no product argument, so they read instance state. Both
            // resets are called with _prod before any getter is queried; moving them after the
            // getters would change which values the text is built from.
            ResetUeberschuesse(_prod);            

            ResetUeberschuesseZuzahlung(_prod);

            // Every rate text below follows one pattern. The getter is called once for the null
            // test and again for the value. The result is stored as either the literal "<nicht
            // gegeben>" or the value formatted with N2. N2 uses the current culture, so 3.5 prints
            // as "3,50" under German culture and "3.50" under the invariant culture. Later blocks
            // receive these strings, not numbers.
            StringBuilder _mZinsSatzUeberschuss = new StringBuilder();
            if (Ansammlungszins(false) == null)
            {
                _mZinsSatzUeberschuss.Append("<nicht gegeben>");
            }
            else
            {
                _mZinsSatzUeberschuss.Append(Ansammlungszins(false).GetValueOrDefault().ToString("N2"));
            }

            // This value feeds two texts. It is the Z5 and Z3 text of several C.2.b blocks, and
            // for recurring payment it is also reused as the accrued-interest text built further
            // down.
            StringBuilder _mLaufenderUb = new StringBuilder();
            if (LaufenderUeberschussBfr() == null)
            {
                _mLaufenderUb.Append("<nicht gegeben>");
            }
            else
            {
                _mLaufenderUb.Append(LaufenderUeberschussBfr().GetValueOrDefault().ToString("N2"));
            }
            

            // Uses the gender fixed above. The text becomes Z1 in most C.2.b blocks that show a
            // risk surplus rate.
            StringBuilder _mRisikoUbSatz = new StringBuilder();
            if (RisikoUeberschussBtrg(geschlecht) == null)
            {
                _mRisikoUbSatz.Append("<nicht gegeben>");
            }
            else
            {
                _mRisikoUbSatz.Append(RisikoUeberschussBtrg(geschlecht).GetValueOrDefault().ToString("N2"));
            }

            // Read with the payment flag only. The text is used solely by C.2.c bonus blocks, as
            // the variable BonusImBonus.
            StringBuilder _mBonusAufBonus = new StringBuilder();
            if (BonusAufBonus(bIstJaehrlFaelligeZahlweise) == null)
            {
                _mBonusAufBonus.Append("<nicht gegeben>");
            }
            else
            {
                _mBonusAufBonus.Append(BonusAufBonus(bIstJaehrlFaelligeZahlweise).GetValueOrDefault().ToString("N2"));
            }

            // Becomes Z2 in the C.2.b blocks that print a risk surplus sum next to the risk
            // surplus rate.
            StringBuilder _mRisikoUeberschussSumme = new StringBuilder();
            if (RisikoUeberschussSumme() == null)
            {
                _mRisikoUeberschussSumme.Append("<nicht gegeben>");
            }
            else
            {
                _mRisikoUeberschussSumme.Append(RisikoUeberschussSumme().GetValueOrDefault().ToString("N2")); 
            }

            // The null test always passes false as the second argument, but the printed value
            // passes true when the Y4 text is not blank. If the false variant has a value and the
            // true variant is null, GetValueOrDefault prints 0 formatted as N2.
            StringBuilder _mLaufenderUeberschuss = new StringBuilder();
            if (LaufenderUeberschuss(bIstJaehrlFaelligeZahlweise, false) == null)
            {
                _mLaufenderUeberschuss.Append("<nicht gegeben>");
            }
            else
            {
                // LiefereTextBT000_Y4 is only used here to choose the getter argument. Its text is
                // not printed in this block.
                if (String.IsNullOrWhiteSpace(LiefereTextBT000_Y4(_prod, false, false)))
                {
                    _mLaufenderUeberschuss.Append(LaufenderUeberschuss(bIstJaehrlFaelligeZahlweise, false).GetValueOrDefault().ToString("N2"));
                }
                else
                {
                    _mLaufenderUeberschuss.Append(LaufenderUeberschuss(bIstJaehrlFaelligeZahlweise, true).GetValueOrDefault().ToString("N2"));
                }
            }

            StringBuilder _mRisikoUbRt = new StringBuilder();
            if (RisikoUeberschussRente() == null)
            {
                _mRisikoUbRt.Append("<nicht gegeben>");
            }
            else
            {
                _mRisikoUbRt.Append(RisikoUeberschussRente().GetValueOrDefault().ToString("N2"));
            }

            // The interest surplus text is used in many C.2.b blocks. For a DAX rent it is printed
            // as ZinsUebNaechstesJahr.
            StringBuilder _mZinsUeberschuss = new StringBuilder();
            if (ZinsUeberschuss(bIstJaehrlFaelligeZahlweise, false) == null)
            {
                _mZinsUeberschuss.Append("<nicht gegeben>");
            }
            else
            {
                _mZinsUeberschuss.Append(ZinsUeberschuss(bIstJaehrlFaelligeZahlweise, false).GetValueOrDefault().ToString("N2"));
            }

            // The final surplus text goes into C.2.b blocks and into the C.2.d block of
            // conventional Zulagen rents. The concept-tariff branch reads the raw value again
            // instead of this text.
            StringBuilder _mSchlussUeberschuss = new StringBuilder();
            if (SchlussUeberschuss() == null)
            {
                _mSchlussUeberschuss.Append("<nicht gegeben>");
            }
            else
            {
                _mSchlussUeberschuss.Append(SchlussUeberschuss().GetValueOrDefault().ToString("N2"));
            }

            // Used only by the two C.2.c blocks for fund products with a security concept.
            StringBuilder _mKostenUeberschussGf = new StringBuilder();
            if (KostenUeberschussGarantiefonds() == null)
            {
                _mKostenUeberschussGf.Append("<nicht gegeben>");
            }
            else
            {
                _mKostenUeberschussGf.Append(KostenUeberschussGarantiefonds().GetValueOrDefault().ToString("N2"));
            }

            // Used by the C.2.c blocks for fund products with a kickback claim.
            StringBuilder _mKostenUeberschuss = new StringBuilder();
            if (KostenUeberschuss() == null)
            {
                _mKostenUeberschuss.Append("<nicht gegeben>");
            }
            else
            {
                _mKostenUeberschuss.Append(KostenUeberschuss().GetValueOrDefault().ToString("N2"));
            }

            // Becomes Z2 of the C.2.e blocks for immediate fund rents and investment-oriented
            // rents.
            StringBuilder _mKostenUeberschussRente = new StringBuilder();
            if (KostenUeberschussRentenbezug() == null)
            {
                _mKostenUeberschussRente.Append("<nicht gegeben>");
            }
            else
            {
                _mKostenUeberschussRente.Append(KostenUeberschussRentenbezug().GetValueOrDefault().ToString("N2"));
            }

            // Becomes Z1 of the C.2.e blocks for partly dynamic bonus rents.
            StringBuilder _mBonusRente = new StringBuilder();
            if (BonusRente() == null)
            {
                _mBonusRente.Append("<nicht gegeben>");
            }
            else
            {
                _mBonusRente.Append(BonusRente().GetValueOrDefault().ToString("N2"));
            }

            // Printed in the C.2.e blocks for investment-oriented and dynamic surplus rents, and
            // as DynRente for care tariffs.
            StringBuilder _mUberschussRente = new StringBuilder();
            if (UeberschussRente() == null)
            {
                _mUberschussRente.Append("<nicht gegeben>");
            }
            else
            {
                _mUberschussRente.Append(UeberschussRente().GetValueOrDefault().ToString("N2"));
            }

            // Printed twice, as Z3 and Z4, in the partly dynamic bonus rent block of C.2.e.
            StringBuilder _mGarantierteAnsammlungszinsenTeildyn = new StringBuilder();
            if (AnsammlungszinsTeildyn(false) == null)
            {
                _mGarantierteAnsammlungszinsenTeildyn.Append("<nicht gegeben>");
            }
            else
            {
                _mGarantierteAnsammlungszinsenTeildyn.Append(AnsammlungszinsTeildyn(false).GetValueOrDefault().ToString("N2"));
            }

            // Added as an extra variable only in the C.2.b fund-rent blocks that print a survival
            // risk rate.
            StringBuilder _mRisikoUbSatzErl = new StringBuilder();
            if (Erlebensfallrisikoueberschussanteil() == null)
            {
                _mRisikoUbSatzErl.Append("<nicht gegeben>");
            }
            else
            {
                _mRisikoUbSatzErl.Append(Erlebensfallrisikoueberschussanteil().GetValueOrDefault().ToString("N2"));
            }

            // A payment mode of null makes the == comparison false, so such products take the
            // recurring path and reuse the LaufenderUeberschussBfr text. For single premium the
            // flag above is already false, so ZinsUeberschuss(false, false) reads what
            // ZinsUeberschuss(bIstJaehrlFaelligeZahlweise, false) would read.
            StringBuilder _mZinsUeberschussAufgelaufen = new StringBuilder();
            if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (ZinsUeberschuss(false, false) == null)
                {
                    _mZinsUeberschussAufgelaufen.Append("<nicht gegeben>");
                }
                else
                {
                    _mZinsUeberschussAufgelaufen.Append(ZinsUeberschuss(false, false).GetValueOrDefault().ToString("N2"));
                }
            }
            else
            {
                if (LaufenderUeberschussBfr() == null)
                {
                    _mZinsUeberschussAufgelaufen.Append("<nicht gegeben>");
                }
                else
                {
                    _mZinsUeberschussAufgelaufen.Append(LaufenderUeberschussBfr().GetValueOrDefault().ToString("N2"));
                }
            }

            // Printed only in the C.2.f blocks, where the null test is repeated to choose between
            // this text and "<nicht vorhanden>".
            StringBuilder _mUeberschussImLeistungsbez = new StringBuilder();
            if (UeberschussImLeistungsbezug() == null)
            {
                _mUeberschussImLeistungsbez.Append("<nicht gegeben>");
            }
            else
            {
                _mUeberschussImLeistungsbez.Append(UeberschussImLeistungsbezug().GetValueOrDefault().ToString("N2"));
            }
            

            // Reports whether C.2.b produced a real block. It is set again just before the
            // placeholder decision, so its value up to there plays no part.
            Boolean bBausteinUeberschussAngehaengt = false;
            // A scratch slot reused for every block. Each branch assigns a new instance before
            // changing it, so blocks already queued are not changed by later assignments.
            BT_DruckInfo _baustein = new BT_DruckInfo();
            BT_DruckInfo _baustein_4b = new BT_DruckInfo();
            // Header of the current group. In C.1 it is passed to the helpers. After C.2.a its
            // table entry is copied onto the closing C.2.b block, so both point to the same entry.
            BT_DruckInfo _bausteinKopf = null;
            List<BT_DruckVarWert> _variablenliste = new List<BT_DruckVarWert>();           

            // First match wins. A Zulagen rent that also counts as a rent tariff gets BT001C102,
            // because the Zulagen test comes before the general rent test. Anything matching none
            // of the five tests gets BT004C102.
            if (element.IstZulagenRente())
            {
                _baustein_4b = new BT_DruckInfo("BT001C102") { VariantenNrInReport = 1004 };
            }
            else if (element.IstBasisRente())
            {
                _baustein_4b = new BT_DruckInfo("BT002C102") { VariantenNrInReport = 1104 };
            }
            else if (element.IstRententarif())
            {
                _baustein_4b = new BT_DruckInfo("BT003C102") { VariantenNrInReport = 1150 };
            }
            else if (_prod.IstIbu() || _prod.IstSbu() || element.IstSgu())
            {
                _baustein_4b = new BT_DruckInfo("BT005C102") { VariantenNrInReport = 1170 };
            }
            else if (element.IstKapitalisierungstarif())
            {
                _baustein_4b = new BT_DruckInfo("BT010A104") { VariantenNrInReport = 2000 };
            }
            else
            {
                _baustein_4b = new BT_DruckInfo("BT004C102") { VariantenNrInReport = 1200 };
            }


            // Only a risk tariff with the Betriebshaftpflicht_5 attribute gets a non-empty
            // Versorger variable and its own heading. Every other branch sets Versorger to an
            // empty string, so the variable always exists for the layout.
            if (_prod.IstRisikoTarif() && element.Produktattribut.Contains(BT_ST_Produktattribut.Betriebshaftpflicht_5))
            {
                _baustein_4b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Erläuterungen zum Angebot Absicherung der Versorger", Nummer1 = 1, EintragAnzeigen=true};
                _baustein_4b.VariablenListe.Add(new BT_DruckVarWert("Versorger", "Absicherung der Versorger"));
            }
            else if (element.IstKapitalisierungstarif())
            {
                _baustein_4b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Erläuterungen und Hinweise zu Ihrem Angebot", Nummer1 = 1, EintragAnzeigen=true};
                _baustein_4b.VariablenListe.Add(new BT_DruckVarWert("Versorger", ""));
            }
            else if (_prod.IstIbu() || _prod.IstSbu() || element.IstSgu() || _prod.IstRententarif())
            {
                _baustein_4b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Erläuterungen zum Angebot", Nummer1 = 1, EintragAnzeigen=true};
                _baustein_4b.VariablenListe.Add(new BT_DruckVarWert("Versorger", ""));
            }
            else
            {
                _baustein_4b.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Erläuterungen zum Angebot", Nummer1 = 1, EintragAnzeigen=true};
                _baustein_4b.VariablenListe.Add(new BT_DruckVarWert("Versorger", ""));
            }
            // The Z70 text is taken from the field _hvProd rather than the _prod argument. The
            // same text later becomes the heading of several C.1 header blocks.
            _baustein_4b.VariablenListe.Add(new BT_DruckVarWert("BT000_Z70", LiefereTextBT000_Z70(_hvProd)));
            // The intro block starts on a new page and uses its own layout file. Its visible table
            // entry is numbered 1 and is registered before the block is queued.
            _baustein_4b.ElmevexName = "BT_Leben_C.elmevex";
            _baustein_4b.BausteinAufNeuerSeite = true;
            _inhaltsverzeichnis.Add(_baustein_4b.Inhaltsverzeichnis);
            m_variantenListe.Add(_baustein_4b);

            // Each C.1 variant has the same shape. A header block with a visible table entry comes
            // first. Helper calls that receive the header are interleaved with continuation blocks
            // whose table entries are hidden. Moving a helper call moves its text between the
            // continuation blocks.
            if (element.IstDaxRente())
            {
                // Daxrente
                _bausteinKopf = new BT_DruckInfo("000C1a.9a") { VariantenNrInReport = 35 };
                _bausteinKopf.BausteinAufNeuerSeite = false;
                _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den Verlaufswerten", EintragAnzeigen=true};
                _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                m_variantenListe.Add(_bausteinKopf);

                // Baustein C.1.b.
                AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                // Baustein C.1.c.
                AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                _baustein = new BT_DruckInfo("000C1a.9b") { VariantenNrInReport = 36 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                // The assignment expression sets the block's entry and adds the same object to the
                // table in one step. EintragAnzeigen=false keeps continuation blocks out of the
                // visible contents.
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);

                // Baustein C.1.d.
                AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                _baustein = new BT_DruckInfo("000C1a.9c") { VariantenNrInReport = 37 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);

                // Baustein C.1.e.
                AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                _baustein = new BT_DruckInfo("000C1a.9d") { VariantenNrInReport = 38 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
                // Baustein C.1.g.
                AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
            }
            else if (element.IstKapitalisierungstarif())
            {
                // Capitalisation tariffs get a single notice block with no helper calls, and
                // _bausteinKopf stays null.
                _baustein = new BT_DruckInfo("000C1a.8a") { VariantenNrInReport = 33 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zur Unverbindlichkeit der beispielhaft dargestellten Leistungen", EintragAnzeigen=true};
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis);
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstSofortbeginnendeRente())
            {
                _baustein = new BT_DruckInfo("000C1a.4a") { VariantenNrInReport = 20 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den Verlaufswerten", EintragAnzeigen=true};
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis);
                m_variantenListe.Add(_baustein);

                // Baustein C.1.e.
                AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _baustein);

                _baustein = new BT_DruckInfo("000C1a.4b") { VariantenNrInReport = 21 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);

            }
            else if ((element.IstSbu() || element.IstSgu() || element.IstNES()) && (element.HatBeitragsverrechnung() || element.HatBonusRente()) || element.IstRisikoversicherung() && (element.HatBeitragsverrechnung() || element.HatTodesfallbonus()))
            {
                _bausteinKopf = new BT_DruckInfo("000C1a.5a") { VariantenNrInReport = 22 };
                _bausteinKopf.BausteinAufNeuerSeite = false;
                _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt= LiefereTextBT000_Z70(_hvProd), EintragAnzeigen=true};
                _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                m_variantenListe.Add(_bausteinKopf);

                // Baustein C.1.c.
                AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                _baustein = new BT_DruckInfo("000C1a.5b") { VariantenNrInReport = 23 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);

                // Baustein C.1.d.
                AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                _baustein = new BT_DruckInfo("000C1a.5c") { VariantenNrInReport = 24 };
                _baustein.BausteinAufNeuerSeite = false;
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);

                // Baustein C.1.f.
                AnhaengenBausteinC1F(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
            }
            else
            {
                // Reached only when none of the earlier groups matched. The inner chain again
                // takes the first match. A risk insurance with neither invest bonus nor
                // interest-bearing accumulation that is also neither fund-linked, IBU nor concept
                // gets no C.1 block.
                if ((element.IstSgu() || element.IstNES() || element.IstRisikoversicherung()) && element.HatInvestBonus())
                {
                    _bausteinKopf = new BT_DruckInfo("000C1a.6a") { VariantenNrInReport = 25 };
                    _bausteinKopf.BausteinAufNeuerSeite = false;
                    _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                    _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = LiefereTextBT000_Z70(_hvProd), EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                    m_variantenListe.Add(_bausteinKopf);

                    // Baustein C.1.b.
                    AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.c.
                    AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);


                    _baustein = new BT_DruckInfo("000C1a.6b") { VariantenNrInReport = 26 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.d.
                    AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.6c") { VariantenNrInReport = 27 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.e.
                    AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.f. und Baustein C.1.g.
                    AnhaengenBausteinC1F(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                    AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                }
                else if ((element.IstSgu() || element.IstNES() || element.IstRisikoversicherung()) && element.HatVerzinslicheAnsammlung())
                {
                    _bausteinKopf = new BT_DruckInfo("000C1a.7a") { VariantenNrInReport = 29 };
                    _bausteinKopf.BausteinAufNeuerSeite = false;
                    _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                    _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = LiefereTextBT000_Z70(_hvProd), EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                    m_variantenListe.Add(_bausteinKopf);

                    // Baustein C.1.b.
                    AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.c.
                    AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);


                    _baustein = new BT_DruckInfo("000C1a.7b") { VariantenNrInReport = 30 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.d.
                    AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.7c") { VariantenNrInReport = 31 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.e.
                    AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.f. und Baustein C.1.g.
                    AnhaengenBausteinC1F(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                    AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                }
                else if (element.IstFondsgebunden() || element.IstIbu())
                {
                    _bausteinKopf = new BT_DruckInfo("000C1a.2a") { VariantenNrInReport = 13 };
                    _bausteinKopf.BausteinAufNeuerSeite = false;
                    _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                    _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den Verlaufswerten", EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                    m_variantenListe.Add(_bausteinKopf);

                    // Baustein C.1.b.
                    AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.c.
                    AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);


                    _baustein = new BT_DruckInfo("000C1a.2b") { VariantenNrInReport = 14 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.d.
                    AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.2c") { VariantenNrInReport = 15 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.e.
                    AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.2d") { VariantenNrInReport = 16 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.g
                    AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                }
                else if (element.IstKonzeptTarif())
                {
                    _bausteinKopf = new BT_DruckInfo("000C1a.3a") { VariantenNrInReport = 17 };
                    _bausteinKopf.BausteinAufNeuerSeite = false;
                    _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                    _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den Verlaufswerten", EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                    m_variantenListe.Add(_bausteinKopf);

                    // Baustein C.1.b.
                    AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.c.
                    AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);


                    _baustein = new BT_DruckInfo("000C1a.3b") { VariantenNrInReport = 15 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.e.
                    AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.3c") { VariantenNrInReport = 18 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.g
                    AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                }
                else if (!element.IstKonzeptTarif() && !element.IstFondsgebunden() && !(element.IstRisikoversicherung()))
                {
                    _bausteinKopf = new BT_DruckInfo("000C1a.1a") { VariantenNrInReport = 10 };
                    _bausteinKopf.BausteinAufNeuerSeite = false;
                    _bausteinKopf.Abstand = BT_BausteinAbstand.Halb;
                    _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den Verlaufswerten", EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);
                    m_variantenListe.Add(_bausteinKopf);


                    // Baustein C.1.b.
                    AnhaengenBausteinC1B(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.c.
                    AnhaengenBausteinC1C(_prod, ref _inhaltsverzeichnis, _bausteinKopf);


                    _baustein = new BT_DruckInfo("000C1a.1b") { VariantenNrInReport = 11 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.d.
                    AnhaengenBausteinC1D(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    _baustein = new BT_DruckInfo("000C1a.1c") { VariantenNrInReport = 12 };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // Baustein C.1.e.
                    AnhaengenBausteinC1E(_prod, ref _inhaltsverzeichnis, _bausteinKopf);

                    // Baustein C.1.f. und Baustein C.1.g.
                    AnhaengenBausteinC1F(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                    AnhaengenBausteinC1G(_prod, ref _inhaltsverzeichnis, _bausteinKopf);
                }
            }
            // Precedence here is Konventionell OR Konzept OR (fund-linked AND (security concept OR
            // G tariff)). Basis rents, Zulagen rents and immediate rents are then excluded before
            // the C.8.1 rent notice is appended.
            if (_prod.IstRententarif())
            {
                if (element.IstKonventionell() || element.IstKonzeptTarif() || element.IstFondsgebunden() && (element.HatSicherungskonzept() || element.IstGTarif()))
                {
                    if (!_prod.IstBasisRente() && !_prod.IstZulagenRente() && !element.IstSofortbeginnendeRente())
                    {
                        //Baustein C.8.1
                        _baustein = new BT_DruckInfo("0_C8.1") { VariantenNrInReport = 930 };
                        _baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Hinweise zu den in den Verlaufswerten dargestellten Renten", EintragAnzeigen=true};
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis);
                        m_variantenListe.Add(_baustein);
                    }
                }
            }

            // Built once from the product and the current user. It is reused by every
            // FondsBezeichnung and FondsSchwerpunkt call in C.2.c and in the ZVS part.
            BT_FondsInfo _fi = new BT_FondsInfo(_prod, AktuellerBenutzer);

            // Clears the C.1 header so that, if no C.2.a header is chosen, the closing C.2.b block
            // does not take over the table entry of a C.1 block.
            _bausteinKopf = null;
            if (element.IstDaxRente())
            {
                // The C.2.a header is chosen by a first-match chain. DAX rents come first, and
                // their block depends on single versus recurring payment.
                _bausteinKopf = element.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 ? new BT_DruckInfo("000C2a.31") { VariantenNrInReport = 230 } : new BT_DruckInfo("000C2a.30") { VariantenNrInReport = 229 };
            }
            else if (element.IstKapitalisierungstarif())
            {
                _bausteinKopf = new BT_DruckInfo("000C2a.29") { VariantenNrInReport = 228 };
            }
            else if (element.IstSofortbeginnendeRente())
            {
                _bausteinKopf = new BT_DruckInfo("B000C2a.7") { VariantenNrInReport = 206 };
            }
            else if (element.IstRententarif())
            {
                if (element.IstFondsgebunden())
                {
                    if (element.IstZulagenRente())
                    {
                        _bausteinKopf = new BT_DruckInfo("B000C2a.2") { VariantenNrInReport = 201 };
                    }
                    else if (element.HatSicherungskonzept())
                    {
                        _bausteinKopf = new BT_DruckInfo("B000C2a.4") { VariantenNrInReport = 203 };
                    }
                    else
                    {
                        _bausteinKopf = new BT_DruckInfo("B000C2a.3") { VariantenNrInReport = 202 };
                    }
                }
                else if (element.IstKonzeptTarif())
                {
                    _bausteinKopf = new BT_DruckInfo("B000C2a.5") { VariantenNrInReport = 204 };
                }
                else
                {
                    _bausteinKopf = element.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 ? new BT_DruckInfo("B000C2a.6") { VariantenNrInReport = 205 } : new BT_DruckInfo("B000C2a.1") { VariantenNrInReport = 200 };
                }
            }
            else if (element.IstIbu())
            {
                // For IBU products the SchuelerBU check on the whole person list selects between
                // two headers.
                if (!_prod.HatSchuelerBU(PersonenListe))
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.16") { VariantenNrInReport = 215 };
                }
                else
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.17") { VariantenNrInReport = 216 };
                }
            }
            else if (element.IstNES())
            {
                _bausteinKopf = new BT_DruckInfo("000C2a.32") { VariantenNrInReport = 231 };
            }
            else if ((element.IstSbu() && element.HatBeitragsverrechnung()))
            {
                // For SBU with premium offsetting, the Nbl check wins over the SchuelerBU check.
                // An SBU that has neither premium offsetting nor bonus rent falls through to the
                // later tests.
                if (_prod.IstNbl())
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.21") { VariantenNrInReport = 220 };
                }
                else if (_prod.HatSchuelerBU(PersonenListe))
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.20") { VariantenNrInReport = 219 };
                }
                else
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.19") { VariantenNrInReport = 218 };
                }
            }
            else if (element.IstSbu() && element.HatBonusRente())
            {
                if (_prod.IstNbl())
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.26") { VariantenNrInReport = 225 };
                }
                else if (_prod.HatSchuelerBU(PersonenListe))
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.25") { VariantenNrInReport = 224 };
                }
                else
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.24") { VariantenNrInReport = 223 };
                }
            }
            else if (element.IstSgu())
            {
                if (element.HatBonusRente())
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.28") { VariantenNrInReport = 227 };
                }
                else
                {
                    _bausteinKopf = new BT_DruckInfo("000C2a.27") { VariantenNrInReport = 226 };
                }
            }
            else if (element.IstPflegeTarif())
            {
                // The care-tariff header depends only on whether TarifEndung(element, 2) returns
                // 14.
                _bausteinKopf = TarifEndung(element, 2) == 14 ? new BT_DruckInfo("000C2a.23") { VariantenNrInReport = 222 } : new BT_DruckInfo("000C2a.22") { VariantenNrInReport = 221 };
            }
            else if (element.IstFondsgebunden())
            {
                _bausteinKopf = (element.IstGTarif() || element.IstVWL()) ? new BT_DruckInfo("000C2a.12") { VariantenNrInReport = 211 } : new BT_DruckInfo("000C2a.11") { VariantenNrInReport = 210 };
            }
            else if (element.IstKonzeptTarif())
            {
                _bausteinKopf = new BT_DruckInfo("000C2a.13") { VariantenNrInReport = 212 };
            }
            else if (element.IstLebenslangerTarif() && element.IstKonventionell())
            {
                _bausteinKopf = new BT_DruckInfo("000C2a.15") { VariantenNrInReport = 214 };
            }
            else if (element is BT_TodesfallAbsicherung)
            {
                // A death-cover product with no surplus use set gets no header, so the C.2.a block
                // and its table entry are skipped and _bausteinKopf stays null.
                if (element.UeberschussverwendungVorLeistung != null)
                {
                    _bausteinKopf = element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05 ? new BT_DruckInfo("000C2a.14") { VariantenNrInReport = 213 } : new BT_DruckInfo("000C2a.10") { VariantenNrInReport = 209 };
                }
            }
            else
            {
                // The fallback for every other tariff tests GewuenschteZahlungsweise, while other
                // branches call GetZahlweise().
                _bausteinKopf = element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? new BT_DruckInfo("B000C2a.9") { VariantenNrInReport = 208 } : new BT_DruckInfo("B000C2a.8") { VariantenNrInReport = 207 };                
            }

            // The header variables are a fresh list that replaces the block's own list at the end.
            // BT000C2a_Z1 carries the surplus stand text, prefixed for one capitalisation variant.
            if (_bausteinKopf != null)
            {
                _variablenliste = new List<BT_DruckVarWert>();
                if (element.IstKapitalisierungstarif())
                {
                    // When TarifEndung(element, 2) returns 5, the stand text "X" becomes "4.
                    // Quartal X". Otherwise it is printed unchanged.
                    if (TarifEndung(element, 2) == 5)
                    {
                        _variablenliste.Add(new BT_DruckVarWert("BT000C2a_Z1", "4. Quartal " + _mStandUeberschuss));
                    }
                    else
                    {
                        _variablenliste.Add(new BT_DruckVarWert("BT000C2a_Z1", _mStandUeberschuss));
                    }
                }
                else
                {
                    _variablenliste.Add(new BT_DruckVarWert("BT000C2a_Z1", _mStandUeberschuss));
                }

                // Jahr2 is the stand plus one. TryParse leaves 0 when the text is not a plain
                // integer, so "41" gives "42" while a text such as "Q4" gives "1".
                Int32 _iStand = 0;
                Int32.TryParse(_mStandUeberschuss, out _iStand);
                _variablenliste.Add(new BT_DruckVarWert("Jahr2", (_iStand + 1).ToString()));

                // The death bonus is always added, either as N2 text or as the visible marker
                // "<Fehler VBUES>" when the getter returns null.
                if (TodesfallBonus() != null)
                {
                    _variablenliste.Add(new BT_DruckVarWert("Todesfallbonus", TodesfallBonus().GetValueOrDefault().ToString("N2")));
                }
                else
                {
                    _variablenliste.Add(new BT_DruckVarWert("Todesfallbonus", "<Fehler VBUES>"));
                }

                // Every C.2.a header gets the same visible heading. The header opens a group that
                // the C.2.b slot below closes.
                _bausteinKopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Höhe der derzeitigen Überschusssätze und Überschussverwendung", EintragAnzeigen=true};
                _inhaltsverzeichnis.Add(_bausteinKopf.Inhaltsverzeichnis);

                _bausteinKopf.ErsterBausteinInGruppe = true;
                _bausteinKopf.AnGruppeAnhaengen = true;
                _bausteinKopf.VariablenListe = _variablenliste;
                m_variantenListe.Add(_bausteinKopf);
            }

            // Baustein C.2.b
            _baustein = null;
            // Both scratch slots are cleared, so a C.2.b branch that assigns nothing leaves
            // _baustein null, which triggers the placeholder further down.
            _variablenliste = null;
            // DAX rents choose between two blocks by GetZahlweise, and both get the same five
            // variables.
            if (element.IstDaxRente())
            {
                if (element.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    _baustein = new BT_DruckInfo("000C2b.34") { VariantenNrInReport = 331 };
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2b.33") { VariantenNrInReport = 330 };
                }

                // Z1 uses GetValueOrDefault directly, so a null current-year interest surplus
                // prints as 0 in N2 format rather than "<nicht gegeben>". The next-year value
                // reuses the prepared text.
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", ZinsUeberschussAktjahr(bIstJaehrlFaelligeZahlweise, false).GetValueOrDefault().ToString("N2")), new BT_DruckVarWert("ZinsUebNaechstesJahr", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mSchlussUeberschuss.ToString()) };
                _variablenliste.Add(new BT_DruckVarWert("Jahr1", _mStandUeberschuss));
                Int32 _iStand = 0;
                Int32.TryParse(_mStandUeberschuss, out _iStand);
                _variablenliste.Add(new BT_DruckVarWert("Jahr2", (_iStand + 1).ToString()));
            }
            else if (element.IstKapitalisierungstarif())
            {
                // Capitalisation tariffs print the interest surplus, the final surplus and the
                // accumulation rate.
                _baustein = new BT_DruckInfo("000C2b.31") { VariantenNrInReport = 329 };
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mZinsSatzUeberschuss.ToString()) };
            }
            else if (element.IstKonzeptTarif())
            {
                // A final surplus that is null or negative selects the 26 variant. Only a value of
                // zero or more selects the 10 variant.
                if ((SchlussUeberschuss() != null) && (SchlussUeberschuss() >= 0))
                {
                    _baustein = new BT_DruckInfo("000C2b.10") { VariantenNrInReport = 309 };
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2b.26") { VariantenNrInReport = 324 };
                }

                // Proz1 to Proz3 come from the pessimistic, medium and optimistic fund scenarios.
                // Jahre and WertSt are fixed strings passed to the layout unchanged.
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Stand", _mStandUeberschuss), new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioPessimistischeFonds_0)), new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMittlereFonds_1)), new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioOptimistischeFonds_2)), new BT_DruckVarWert("Jahre", "15"), new BT_DruckVarWert("WertSt", "6,17") };

                // SchlussBonus is the absolute gap between the final surplus and the technical
                // interest rate. With 1.50 and 2.25 the difference is -0.75, which is negated to
                // 0.75 and printed as N2. Both values must be present, otherwise neither bonus
                // variable is added.
                if ((SchlussUeberschuss() != null) && (RechnungsZins() != null))
                {
                    Decimal r_1 = SchlussUeberschuss().Value;
                    Decimal r_2 = RechnungsZins().Value;

                    Decimal? rueckwert = (r_1 - r_2);

                    if (rueckwert < 0)
                    {
                        rueckwert = rueckwert * -1;
                    }

                    _variablenliste.Add(new BT_DruckVarWert("SchlussBonus", rueckwert.Value.ToString("N2")));

                    // Schlussbonus2 is the final surplus with its sign removed through bzp, so
                    // -0.40 becomes 0.40 while 0.40 stays 0.40.
                    Decimal? Page_C = SchlussUeberschuss();
                    if (Page_C < 0)
                    {
                        Page_C = Page_C * bzp;
                    }

                    _variablenliste.Add(new BT_DruckVarWert("Schlussbonus2", Page_C.Value.ToString("N2")));
                }
            }
            else if (!element.IstSofortbeginnendeRente() && element.IstRententarif())
            {
                if (element.IstFondsgebunden())
                {
                    // Both Zulagen fund rents print only the interest surplus. The security
                    // concept only chooses between two layouts.
                    if (element.IstZulagenRente())
                    {
                        if (element.HatSicherungskonzept())
                        {
                            _baustein = new BT_DruckInfo("B000C2b.8") { VariantenNrInReport = 307 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mZinsUeberschuss.ToString()) };
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("B000C2b.9") { VariantenNrInReport = 308 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mZinsUeberschuss.ToString()) };
                        }
                    }
                    else
                    {
                        // The three-part test (IstNFCR, TarifEndung(element, 1) == 6,
                        // IstBieneMaja) selects the four-variable block that also shows the
                        // survival risk rate.
                        if (element.IstNFCR() && TarifEndung(element, 1) == 6 && element.IstBieneMaja())
                        {
                            _baustein = new BT_DruckInfo("B000C2b.4") { VariantenNrInReport = 303 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mRisikoUbSatzErl.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mZinsUeberschuss.ToString()) };
                        }
                        else if (element.HatSicherungskonzept())
                        {
                            // (Basis AND T tariff) OR not Basis equals not Basis OR T tariff. Only
                            // a basis rent without T tariff falls to the other block, which adds
                            // the survival risk rate.
                            if ((element.IstBasisRente() && _prod.IstTTarif()) || !element.IstBasisRente())
                            {
                                _baustein = new BT_DruckInfo("B000C2b.3") { VariantenNrInReport = 302 };
                                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()) };
                            }
                            else
                            {
                                _baustein = new BT_DruckInfo("B000C2b.4") { VariantenNrInReport = 303 };
                                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mRisikoUbSatzErl.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mZinsUeberschuss.ToString()) };
                            }
                        }
                        else if (element.IstGTarif())
                        {
                            _baustein = new BT_DruckInfo("B000C2b.5") { VariantenNrInReport = 304 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()) };
                        }
                        else
                        {
                            if ((element.IstBasisRente() && _prod.IstTTarif()) || !element.IstBasisRente())
                            {
                                _baustein = new BT_DruckInfo("B000C2b.6") { VariantenNrInReport = 305 };
                                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()) };
                            }
                            else
                            {
                                _baustein = new BT_DruckInfo("B000C2b.7") { VariantenNrInReport = 306 };
                                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mRisikoUbSatzErl.ToString()) };
                            }
                        }
                    }
                }
                else if (element.IstKonventionell() || element.IstZulagenRente())
                {
                    // && binds tighter than ||. This reads as (single premium, not immediate, not
                    // Comfort) OR any Zulagen rent. The immediate-rent test is already false
                    // inside this branch, so it never decides the result here.
                    if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && ((!element.IstSofortbeginnendeRente()) && (!element.IstComfortRente())) || element.IstZulagenRente())
                    {
                        _baustein = new BT_DruckInfo("B000C2b.2") { VariantenNrInReport = 301 };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()) };
                    }
                    else
                    {
                        // With a care option, the Abrufphase check picks the block. Both blocks
                        // print the current surplus, the final surplus and the accumulation rate.
                        if (element.HatPflegeoption())
                        {
                            _baustein = AbrufphaseJn(element) ? new BT_DruckInfo("000C2b.28") { VariantenNrInReport = 326 } : new BT_DruckInfo("000C2b.27") { VariantenNrInReport = 325 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mZinsSatzUeberschuss.ToString()) };
                        }
                        else if (element.IstComfortRente())
                        {
                            // Comfort rents with single premium print only the current surplus
                            // text.
                            if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                _baustein = new BT_DruckInfo("000C2b.13") { VariantenNrInReport = 312 };
                                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()) };
                            }
                            else
                            {
                                // For recurring Comfort rents, the drawdown phase and the surplus
                                // use give four blocks. Premium offsetting or accumulation adds
                                // the accumulation rate as Z7 (with drawdown phase) or Z6
                                // (without).
                                if (AbrufphaseJn(element))
                                {
                                    if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                                    {
                                        _baustein = new BT_DruckInfo("000C2b.20") { VariantenNrInReport = 318 };
                                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mZinsSatzUeberschuss.ToString()) };
                                    }
                                    else
                                    {
                                        _baustein = new BT_DruckInfo("000C2b.12") { VariantenNrInReport = 311 };
                                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsUeberschussAufgelaufen.ToString()) };
                                    }
                                }
                                else
                                {
                                    if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                                    {
                                        _baustein = new BT_DruckInfo("000C2b.19") { VariantenNrInReport = 317 };
                                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsSatzUeberschuss.ToString()) };
                                    }
                                    else
                                    {
                                        _baustein = new BT_DruckInfo("000C2b.11") { VariantenNrInReport = 310 };
                                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()) };
                                    }
                                }
                            }
                        }
                        else
                        {


                            // The remaining conventional rents take B000C2b.1 without a drawdown
                            // phase and 000C2b.15 with one. Both get the same two variables.
                            _baustein = !AbrufphaseJn(element) ? new BT_DruckInfo("B000C2b.1") { VariantenNrInReport = 300 } : new BT_DruckInfo("000C2b.15") { VariantenNrInReport = 313 };

                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mSchlussUeberschuss.ToString()) };
                        }
                    }
                }
            }
            else if (element.IstLebenslangerTarif() && element.IstKonventionell())
            {
                // Lifelong conventional tariffs with single premium print only the interest
                // surplus, as Z5.
                if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    _baustein = new BT_DruckInfo("000C2b.21") { VariantenNrInReport = 319 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschuss.ToString()) };
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2b.22") { VariantenNrInReport = 320 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
            }
            else if (element is BT_TodesfallAbsicherung)
            {
                // Premium offsetting over the full payment period takes the 17 block. A shortened
                // payment period drops to the payment-mode tests below.
                if ((element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08) && (!element.IstBeitragszahlungsdauerAbgekuerzt()))
                {
                    _baustein = new BT_DruckInfo("000C2b.17") { VariantenNrInReport = 315 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
                else
                {
                    if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        _baustein = new BT_DruckInfo("000C2b.18") { VariantenNrInReport = 316 };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z3", _mZinsSatzUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                    }
                    else if (!element.HatTodesfallbonus())
                    {
                        // A recurring death cover that has a death bonus matches neither inner
                        // branch and leaves _baustein null, so the placeholder is queued.
                        _baustein = new BT_DruckInfo("000C2b.16") { VariantenNrInReport = 314 };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsSatzUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                    }                    
                }
            }
            else if (element.IstNES())
            {
                // An NES product without premium deduction, interest-bearing accumulation or
                // invest bonus gets no C.2.b block.
                if (element.HatBeitragsabzug())
                {
                    _baustein = new BT_DruckInfo("000C2b.17") { VariantenNrInReport = 315 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
                else if (element.HatVerzinslicheAnsammlung() || element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2b.16") { VariantenNrInReport = 314 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsSatzUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
            }
            else if (element.IstIbu())
            {
                // For IBU the current surplus text is passed as Z3, not Z5 as in most other
                // blocks.
                _baustein = new BT_DruckInfo("000C2b.23") { VariantenNrInReport = 321 };
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mLaufenderUb.ToString()) };
            }
            else if (element.IstSgu())
            {
                if (element.HatBonusRente())
                {
                    _baustein = new BT_DruckInfo("000C2b.24") { VariantenNrInReport = 322 };
                    _variablenliste = new List<BT_DruckVarWert>();
                    // Takes the first bonus-rent entry that has a value and is given in
                    // Prozent_10, and prints it as N2.
                    IEnumerable<BT_VersicherungssummeOderLeistung> _versSum = element.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10));                    
                    if (_versSum.Count() > 0)
                    {
                        _variablenliste.Add(new BT_DruckVarWert("BonRente", _versSum.FirstOrDefault().Wert.Value.ToString("N2")));
                    }
                    else
                    {
                        // With no matching entry a fixed fraction text is printed instead.
                        _variablenliste.Add(new BT_DruckVarWert("BonRente", "33 1/3"));
                    }
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2b.30") { VariantenNrInReport = 328 };
                    _variablenliste = new List<BT_DruckVarWert>();
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mZinsSatzUeberschuss.ToString()) };
                }

            }
            else if (element.IstSbu())
            {
                if (element.HatBonusRente())
                {

                    _baustein = new BT_DruckInfo("000C2b.24") { VariantenNrInReport = 322 };
                    _variablenliste = new List<BT_DruckVarWert>();
                    IEnumerable<BT_VersicherungssummeOderLeistung> _versSum = element.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10)); if (_versSum.Count() > 0)
                    {
                        _variablenliste.Add(new BT_DruckVarWert("BonRente", _versSum.FirstOrDefault().Wert.Value.ToString("N2")));
                    }
                    else
                    {
                        _variablenliste.Add(new BT_DruckVarWert("BonRente", "33 1/3"));
                    }
                }
                else
                {
                    // An SBU without bonus rent uses the same block and variables as death cover
                    // with premium offsetting.
                    _baustein = new BT_DruckInfo("000C2b.17") { VariantenNrInReport = 315 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mLaufenderUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
            }

            else if (element.IstFondsgebunden() && !(element.IstRententarif()))
            {
                // Non-rent fund products reuse the rent blocks B000C2b.5 and .6, except VWL
                // tariffs, which have their own block.
                if (element.IstVWL())
                {
                    _baustein = new BT_DruckInfo("000C2b.29") { VariantenNrInReport = 327 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()) };
                }
                else if (element.IstGTarif())
                {
                    _baustein = new BT_DruckInfo("B000C2b.5") { VariantenNrInReport = 304 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()) };
                }
                else
                {
                    _baustein = new BT_DruckInfo("B000C2b.6") { VariantenNrInReport = 305 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()) };
                }
            }
            else if (element.IstPflegeTarif())
            {
                // Care tariffs print the risk rate, the interest surplus and the final surplus.
                _baustein = new BT_DruckInfo("000C2b.25") { VariantenNrInReport = 323 };
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()) };
            }
            else if (element.IstKonventionell() && !element.IstRententarif())
            {
                // Single premium uses the same block as the lifelong branch, but passes the
                // current-surplus text as Z5 where that branch passes the interest-surplus text.
                if (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    _baustein = new BT_DruckInfo("000C2b.21") { VariantenNrInReport = 319 };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z5", _mLaufenderUb.ToString()) };
                }
                else
                {
                    // Recurring payment repeats the four-way choice of the Comfort rents: drawdown
                    // phase and surplus use select the block, and premium offsetting or
                    // accumulation adds the accumulation rate.
                    if (AbrufphaseJn(element))
                    {
                        if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        {
                            _baustein = new BT_DruckInfo("000C2b.20") { VariantenNrInReport = 318 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z7", _mZinsSatzUeberschuss.ToString()) };
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("000C2b.12") { VariantenNrInReport = 311 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsUeberschussAufgelaufen.ToString()) };
                        }
                    }
                    else
                    {
                        if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        {
                            _baustein = new BT_DruckInfo("000C2b.19") { VariantenNrInReport = 317 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()), new BT_DruckVarWert("BT000C2b_Z6", _mZinsSatzUeberschuss.ToString()) };
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("000C2b.11") { VariantenNrInReport = 310 };
                            _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2b_Z1", _mRisikoUbSatz.ToString()), new BT_DruckVarWert("BT000C2b_Z2", _mRisikoUeberschussSumme.ToString()), new BT_DruckVarWert("BT000C2b_Z3", _mZinsUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z4", _mSchlussUeberschuss.ToString()), new BT_DruckVarWert("BT000C2b_Z5", _mZinsUeberschussAufgelaufen.ToString()) };
                        }
                    }
                }
            }
            // The flag is set only when the real block is queued. Each call therefore appends
            // exactly one C.2.b entry, either the block or the placeholder.
            bBausteinUeberschussAngehaengt = false;
            
            // Baustein einhängen
            if (_baustein != null)
            {
                // Marking the block as the last in the group closes the group opened by the C.2.a
                // header, which was marked as first.
                _baustein.Abstand = BT_BausteinAbstand.Halb;
                _baustein.AnGruppeAnhaengen = true;
                _baustein.LetzterBausteinInGruppe = true;
                bBausteinUeberschussAngehaengt = true;
                _baustein.VariablenListe = _variablenliste;
                // The closing block shares the header's table entry and adds none of its own.
                // Without a header its entry is left unchanged.
                if (_bausteinKopf != null)
                    _baustein.Inhaltsverzeichnis = _bausteinKopf.Inhaltsverzeichnis;
                m_variantenListe.Add(_baustein);
            }
            // Platzhalter einhängen ?
            if (bBausteinUeberschussAngehaengt == false)
            {
                // The placeholder carries no variables but keeps the group closed with a last
                // member. It also takes the header's table entry when there is one.
                _baustein = new BT_DruckInfo("LeerBaust") { VariantenNrInReport = 99999, Abstand = BT_BausteinAbstand.anderthalb_5 };
                _baustein.AnGruppeAnhaengen = true;
                _baustein.LetzterBausteinInGruppe = true;
                if (_bausteinKopf != null)
                    _baustein.Inhaltsverzeichnis = _bausteinKopf.Inhaltsverzeichnis;
                m_variantenListe.Add(_baustein);
            }


            // Baustein C.2.c

            _baustein = null;
            // _baustein is null again here, which the NES and SGU branches rely on when none of
            // their own tests matches. DAX rents print the selected index entry as IndexAm.
            if (element.IstDaxRente())
            {
                _baustein = new BT_DruckInfo("000C2c.30") { VariantenNrInReport = 428, Abstand = BT_BausteinAbstand.Halb };
                string _dyn = BT_IndexInfo.Create(element).AuswahlEintrag().Wert;
                _baustein.VariablenListe.Add(new BT_DruckVarWert("IndexAm", _dyn));
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstFondsgebunden() && !element.IstIbu() && !element.IstSbu() && !element.IstDoppelInvestSofortRente())
            {
                // Garantiefonds-Baustein bei fondsgebundenen Produkten
                if (KickBackAnspruch(element))
                {
                    // For fund products with a kickback claim, the security concept adds the
                    // guarantee-fund cost text and the guarantee-fund print text. Missing values
                    // print a visible error text instead of a number.
                    if (element.HatSicherungskonzept())
                    {
                        _baustein = new BT_DruckInfo("B000C2c.2") { VariantenNrInReport = 401, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>();
                        if (KostenUeberschussGarantiefonds() != null)
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z1", _mKostenUeberschussGf.ToString()));
                        else
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z1", "Fehler Baustein 61 Kostenüberschuss"));
                        
                        _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z2", BT_GarantiefondsInfo.GetDrucktext(element)));
                        if (KostenUeberschuss() != null)
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z3", _mKostenUeberschuss.ToString()));
                        else
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z3", "Fehler Baustein 61 Kostenüberschuss")); 

                        // The fund name is resolved only when the portfolio has at least one fund.
                        // Otherwise a question text marks the gap.
                        if (element.FondsPortfolio.Any())
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z4", FondsBezeichnung(_prod, element, _fi)));
                        else
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z4", "kein Fonds ausgewählt?"));

                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else
                    {
                        // Without a security concept only the cost surplus and the fund name are
                        // printed.
                        _baustein = new BT_DruckInfo("B000C2c.1") { VariantenNrInReport = 400, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>();
                        if (KostenUeberschuss() != null)
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z1", _mKostenUeberschuss.ToString()));
                        else
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z1", "Fehler Baustein 61 Kostenüberschuss"));

                        if (element.FondsPortfolio.Any())
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z4", FondsBezeichnung(_prod, element, _fi)));
                        else
                            _variablenliste.Add(new BT_DruckVarWert("BT000C2c_Z4", "kein Fonds ausgewählt?"));

                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                }
                else
                {
                    // Without a kickback claim the security-concept block gets the guarantee-fund
                    // cost text unchecked, which already reads "<nicht gegeben>" when the getter
                    // returned null. The other block has no variables.
                    if (element.HatSicherungskonzept())
                    {
                        _baustein = new BT_DruckInfo("B000C2c.4") { VariantenNrInReport = 403, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2c_Z1", _mKostenUeberschussGf.ToString()), new BT_DruckVarWert("BT000C2c_Z2", BT_GarantiefondsInfo.GetDrucktext(element)) };
                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("B000C2c.3") { VariantenNrInReport = 402, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                }
            }
            else if (element.IstRententarif() && !element.IstSofortbeginnendeRente())
            {
                // Only conventional deferred rents are handled here. Other deferred rents that
                // were not caught by the fund test get no C.2.c block.
                if (element.IstKonventionell())
                {
                    if (element.HatInvestBonus())
                    {
                        // The invest bonus wins over every surplus-use test. The fund name and
                        // focus fall back to a question text and an empty string when no fund is
                        // chosen.
                        _baustein = new BT_DruckInfo("B000C2c.5") { VariantenNrInReport = 404, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>() 
                        { 
                            element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"),
                            element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", "")
                        };
                        _variablenliste.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));                        
                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else if (UeberschussVerwendungVorLeistung(element) != null && UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        // Premium offsetting takes the plain block without variables.
                        _baustein = new BT_DruckInfo("000C2c.11") { VariantenNrInReport = 410, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else if (UeberschussVerwendungVorLeistung(element) != null && UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungBasis.Ansammlung_00 && element.IstComfortRente())
                    {
                        _baustein = new BT_DruckInfo("000C2c.7") { VariantenNrInReport = 406, Abstand = BT_BausteinAbstand.Halb };
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else if (element.IstBasisRente() && (UeberschussVerwendungVorLeistung(element) != null) && (UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107))
                    {
                        // A basis rent with capital bonus is tested before the general
                        // capital-bonus case, so it gets B000C2c.8 even if it is not a Comfort
                        // rent.
                        _baustein = new BT_DruckInfo("B000C2c.8") { VariantenNrInReport = 407, Abstand = BT_BausteinAbstand.Halb };
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusImBonus", _mBonusAufBonus.ToString()));
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else if ((UeberschussVerwendungVorLeistung(element) != null) && (UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107) && !element.IstComfortRente())
                    {
                        // A non-Comfort rent with capital bonus prints the Y4 text and the
                        // bonus-on-bonus rate.
                        _baustein = new BT_DruckInfo("000C2c.7a") { VariantenNrInReport = 427, Abstand = BT_BausteinAbstand.Halb };
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusImBonus", _mBonusAufBonus.ToString()));
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else if ((UeberschussVerwendungVorLeistung(element) != null) && (UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07) && element.IstComfortRente())
                    {
                        // Comfortrente
                        if (AbrufphaseJn(element))
                        {
                            // Comfort rents with death-and-survival bonus differ only by drawdown
                            // phase. The variant without it also prints the Y4 text.
                            _baustein = new BT_DruckInfo("000C2c.29") { VariantenNrInReport = 426, Abstand = BT_BausteinAbstand.Halb };
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusImBonus", _mBonusAufBonus.ToString()));
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("000C2c.28") { VariantenNrInReport = 425, Abstand = BT_BausteinAbstand.Halb };
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                            _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusImBonus", _mBonusAufBonus.ToString()));
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                    }
                }
            }
            else if (element.IstNES())
            {
                // The first matching surplus use picks the NES block. The fund name, fund focus
                // and Y4 text are added to whichever block was chosen.
                if (element.HatVerzinslicheAnsammlung())
                {
                    _baustein = new BT_DruckInfo("000C2c.26") { VariantenNrInReport = 424 };
                }
                else if (element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2c.25") { VariantenNrInReport = 423 };
                }
                else if (element.HatBeitragsverrechnung())
                {
                    _baustein = new BT_DruckInfo("000C2c.18") { VariantenNrInReport = 416 };
                }
                // An NES product with none of the three surplus uses gets no C.2.c block.
                if (_baustein != null)
                {
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _baustein.VariablenListe.Add(element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"));
                    _baustein.VariablenListe.Add(element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", ""));
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (element.IstSgu())
            {
                // SGU uses the same three blocks and variables as NES, in the same order of
                // precedence.
                if (element.HatVerzinslicheAnsammlung())
                {
                    _baustein = new BT_DruckInfo("000C2c.26") { VariantenNrInReport = 424 };
                }
                else if (element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2c.25") { VariantenNrInReport = 423 };
                }
                else if (element.HatBeitragsverrechnung())
                {
                    _baustein = new BT_DruckInfo("000C2c.18") { VariantenNrInReport = 416 };
                }
                if (_baustein != null)
                {
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    _baustein.VariablenListe.Add(element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"));
                    _baustein.VariablenListe.Add(element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", ""));
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (element.IstSbu() && !element.HatBonusRente())
            {
                // An SBU without bonus rent gets a block only for premium offsetting.
                if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    _baustein = new BT_DruckInfo("000C2c.18") { VariantenNrInReport = 416, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (element.IstIbu())
            {
                // IBU always gets a fund block, with the same fallback texts for an empty
                // portfolio.
                _baustein = new BT_DruckInfo("000C2c.21") { VariantenNrInReport = 419, Abstand = BT_BausteinAbstand.Halb };
                _variablenliste = new List<BT_DruckVarWert>() { element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"), element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", "") };
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstPflegeTarif())
            {
                // Care tariffs check the invest bonus first, then accumulation. Anything else gets
                // the 23 block.
                if (element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2c.22") { VariantenNrInReport = 420, Abstand = BT_BausteinAbstand.Halb };
                    _variablenliste = new List<BT_DruckVarWert>() { element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"), element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", "") };
                    _baustein.VariablenListe = _variablenliste;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    _baustein = new BT_DruckInfo("000C2c.24") { VariantenNrInReport = 422, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2c.23") { VariantenNrInReport = 421, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (element.IstLebenslangerTarif() && element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
            {
                // Lifelong tariffs with premium offsetting are handled before the death-cover
                // test, so a lifelong death cover takes this block.
                _baustein = new BT_DruckInfo("000C2c.20") { VariantenNrInReport = 418, Abstand = BT_BausteinAbstand.Halb };
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element is BT_TodesfallAbsicherung)
            {
                // The invest bonus takes precedence. Premium offsetting then splits on a shortened
                // payment period, and accumulation adds the Y4 text.
                if (element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2c.16") { VariantenNrInReport = 415, Abstand = BT_BausteinAbstand.Halb };
                    _variablenliste = new List<BT_DruckVarWert>() { element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"), element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", "") };
                    _baustein.VariablenListe = _variablenliste;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    if (element.IstBeitragszahlungsdauerAbgekuerzt())
                    {
                        _baustein = new BT_DruckInfo("000C2c.19") { VariantenNrInReport = 417, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("000C2c.18") { VariantenNrInReport = 416, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    _baustein = new BT_DruckInfo("000C2c.13") { VariantenNrInReport = 412, Abstand = BT_BausteinAbstand.Halb };
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", LiefereTextBT000_Y4(_prod, false, true)));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (!element.IstSgu() && !element.IstSbu())
            {
                // The catch-all for products that are neither SGU nor SBU. The accumulation block
                // here gets no Y4 variable, unlike the death-cover variant.
                if (element.HatInvestBonus())
                {
                    _baustein = new BT_DruckInfo("000C2c.12") { VariantenNrInReport = 411, Abstand = BT_BausteinAbstand.Halb };
                    _variablenliste = new List<BT_DruckVarWert>() { element.FondsPortfolio.Any() ? new BT_DruckVarWert("BT000C2c_Z1", FondsBezeichnung(_prod, element, _fi)) : new BT_DruckVarWert("BT000C2c_Z1", "Kein Fonds ausgewählt?"), element.FondsPortfolio.Any() ? new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) : new BT_DruckVarWert("FondsArt", "") };
                    _baustein.VariablenListe = _variablenliste;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if ((UeberschussVerwendungVorLeistung(element) != null) && (UeberschussVerwendungVorLeistung(element) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                {
                    _baustein = new BT_DruckInfo("000C2c.11") { VariantenNrInReport = 410, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    _baustein = new BT_DruckInfo("000C2c.13") { VariantenNrInReport = 412, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06)
                {
                    _baustein = new BT_DruckInfo("000C2c.14") { VariantenNrInReport = 413, Abstand = BT_BausteinAbstand.Halb };
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07)
                {
                    // The death-and-survival bonus block prints the Z67 text for the element and
                    // the bonus-on-bonus rate.
                    _baustein = new BT_DruckInfo("000C2c.15") { VariantenNrInReport = 414, Abstand = BT_BausteinAbstand.Halb };
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_Z67", LiefereTextBT000_Z67(element)));
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusImBonus", _mBonusAufBonus.ToString()));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            

            // Baustein C.2.d
            if (element.IstZulagenRente() && element.IstKonventionell())
            {
                // C.2.d prints the final surplus for conventional Zulagen rents.
                _baustein = new BT_DruckInfo("B000C2d.3") { VariantenNrInReport = 501, Abstand = BT_BausteinAbstand.Halb };
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2d_Z1", _mSchlussUeberschuss.ToString()) };
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstRententarif() && element.IstFondsgebunden() && !element.IstInvestmentorientierteRente_R() && !element.IstInvestGarant() && !element.IstGTarif() && !element.HatSicherungskonzept())
            {
                // Fund rents get the rent factor block unless they are investment-oriented R,
                // InvestGarant, G tariffs or have a security concept.
                _baustein = new BT_DruckInfo("B000C2d.1") { VariantenNrInReport = 500, Abstand = BT_BausteinAbstand.Halb };
                String _r = "";
                String _rfgt = "";
                if (element.HatAbrufphase())
                {
                    // With a drawdown phase, the factors are looked up in the projection at year
                    // (duration − drawdown years), treating null as 0. For example 30 − 5 gives
                    // year 25. The value is printed with six decimals and followed by the
                    // end-of-phase factor in N6.
                    _r += BT_AllgemeineFunktionen.KonvertToString(SucheBetragMit6NK(_prod, (element.DauerInJahren() ?? 0) - (element.GetAbrufphaseJahre() ?? 0), BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierterRentenfaktor_139), 6);
                    _r += " (zum Beginn der flexiblen Abrufphase, zum Ende der flexiblen Abrufphase ist der Rentenfaktor ";
                    _r += element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6");
                    _r += ")";
                    _rfgt += BT_AllgemeineFunktionen.KonvertToString(SucheBetragMit6NK(_prod, (element.DauerInJahren() ?? 0) - (element.GetAbrufphaseJahre() ?? 0), BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterRentenfaktorIn_140), 6);
                    _rfgt += " (zum Beginn der flexiblen Abrufphase, zum Ende der flexiblen Abrufphase ist der Rentenfaktor ";
                    _rfgt += element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt).ToString("N6");
                    _rfgt += ")";
                }
                else
                {
                    // Without a drawdown phase only the stored factors are printed in N6. For
                    // example 0.0321 gives "0.032100", with the current culture's separator.
                    _r += element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6");
                    _rfgt += element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt).ToString("N6");
                }
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000_Z22", LiefereTextVariableBt000_Z22(_prod)), new BT_DruckVarWert("BT000C2d_Z2", _r), new BT_DruckVarWert("BT000C2d_Z3", _rfgt) };
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }

            // Baustein C.2.e
            if (element.IstSofortbeginnendeRente() && element.IstFondsgebunden())
            {
                // Immediate fund rents print the current surplus, with "<nicht vorhanden>" when it
                // is null, the rent cost surplus, the guarantee-fund text and the smoothing
                // factor.
                _baustein = new BT_DruckInfo("B000C2e.4") { VariantenNrInReport = 553, Abstand = BT_BausteinAbstand.Halb };                
                List<BT_DruckVarWert> _v = new List<BT_DruckVarWert>();
                if (LaufenderUeberschuss(bIstJaehrlFaelligeZahlweise, false) != null)
                    _v.Add(new BT_DruckVarWert("BT000C2e_Z1", _mLaufenderUeberschuss.ToString()));
                else
                    _v.Add(new BT_DruckVarWert("BT000C2e_Z1", "<nicht vorhanden>"));

                _v.Add(new BT_DruckVarWert("BT000C2e_Z2", _mKostenUeberschussRente.ToString()));
                _v.Add(new BT_DruckVarWert("BT000C2e_Z3", BT_GarantiefondsInfo.GetDrucktext(element)));
                _v.Add(new BT_DruckVarWert("BT000C2e_Z5", element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2")));
                // The maximum reduction of the starting rent is read from the field _elProdHv, not
                // from element.
                _v.Add(new BT_DruckVarWert("BT000C2e_Z4", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente).ToString("N2")));
                _baustein.VariablenListe = _v;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstRententarif())
            {
                if (element.IstInvestmentorientierteRente_R())
                {
                    // Investment-oriented rents print the rent surplus, cost surplus and smoothing
                    // factor. Without a security concept the literal "Garantiefonds" replaces the
                    // guarantee-fund text.
                    _baustein = new BT_DruckInfo("B000C2e.1") { VariantenNrInReport = 550, Abstand = BT_BausteinAbstand.Halb };
                    List<BT_DruckVarWert> _v = new List<BT_DruckVarWert>();
                    if (LaufenderUeberschuss(bIstJaehrlFaelligeZahlweise, false) != null)
                        _v.Add(new BT_DruckVarWert("BT000C2e_Z1", _mUberschussRente.ToString()));
                    else
                        _v.Add(new BT_DruckVarWert("BT000C2e_Z1", "<nicht vorhanden>"));
                    _v.Add(new BT_DruckVarWert("BT000C2e_Z2", _mKostenUeberschussRente.ToString()));
                    _v.Add(new BT_DruckVarWert("BT000C2e_Z4", element.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2")));
                    if (element.HatSicherungskonzept())
                        _v.Add(new BT_DruckVarWert("BT000C2e_Z3", BT_GarantiefondsInfo.GetDrucktext(element)));
                    else
                        _v.Add(new BT_DruckVarWert("BT000C2e_Z3", "Garantiefonds"));

                    _baustein.VariablenListe = _v;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.IstTeildynamischeBonusrente_I())
                {
                    // Partly dynamic bonus rents with a care option or basis rent take the 7
                    // variant. Immediate rents take 8, and all others take 2.
                    if (element.HatPflegeoption() || element.IstBasisRente())
                    {
                        _baustein = new BT_DruckInfo("B000C2e.7") { VariantenNrInReport = 555 };
                    }
                    else if (element.IstSofortbeginnendeRente())
                    {
                        _baustein = new BT_DruckInfo("B000C2e.8") { VariantenNrInReport = 556 };
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("B000C2e.2") { VariantenNrInReport = 551 };
                    }
                    _baustein.Abstand = BT_BausteinAbstand.Halb;
                    // Z3 and Z4 both carry the partly dynamic accumulation rate. Z2 is the surplus
                    // stand.
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2e.2_Z1", _mBonusRente.ToString()), new BT_DruckVarWert("BT000C2e.2_Z2", _mStandUeberschuss), new BT_DruckVarWert("BT000C2e.2_Z3", _mGarantierteAnsammlungszinsenTeildyn.ToString()), new BT_DruckVarWert("BT000C2e.2_Z4", _mGarantierteAnsammlungszinsenTeildyn.ToString()) };
                    _baustein.VariablenListe = _variablenliste;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else if (element.IstDynamischeUeberschussrente_H())
                {
                    // Dynamic surplus rents print only the rent surplus.
                    _baustein = new BT_DruckInfo("B000C2e.3") { VariantenNrInReport = 552, Abstand = BT_BausteinAbstand.Halb };
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000C2e.3_Z1", _mUberschussRente.ToString()) };
                    _baustein.VariablenListe = _variablenliste;
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
            }
            else if (element.IstPflegeTarif())
            {
                // Care tariffs print the rent surplus as DynRente.
                _baustein = new BT_DruckInfo("B000C2e.6") { VariantenNrInReport = 554 };
                _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("DynRente", _mUberschussRente.ToString()) };
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }            

            // Baustein C.2.z: Zusatzversicherungen
            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                // The rider part runs only when the product has riders. A Zulagen rent with an RR
                // rider and surplus-use code 'G' gets a single block with the RR rider's
                // bonus-rent percentage and skips all other rider blocks.
                if (_prod.IstZulagenRente() && _prod.RrJn(_hvPerson) && UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'G')
                {
                    _baustein = new BT_DruckInfo("ZVS1.3") { VariantenNrInReport = 5050, Abstand = BT_BausteinAbstand.Halb };
                    _baustein.BausteinAufNeuerSeite = false;
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonRente", _prod.GetBuzRenteRR(_hvPerson).VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10)).FirstOrDefault().Wert.Value.ToString("N2")));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);
                }
                else
                {
                    // Set when at least one rider has single-premium payment mode. It selects the
                    // 1.4a pair instead of the 1.1a pair, for both the opening and the closing
                    // rider block.
                    Boolean bPflege = false;
                    foreach (BT_Elementarprodukt _versOPList in _prod.GetZusatzVersicherungen())
                    {
                        if (_versOPList.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            bPflege = true;
                            break;
                        }
                    }
                    if (bPflege)
                    {
                        _baustein = new BT_DruckInfo("ZVS1.4a.a") { VariantenNrInReport = 5036, Abstand = BT_BausteinAbstand.Halb };
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("ZVS1.1a.a") { VariantenNrInReport = 5000, Abstand = BT_BausteinAbstand.Halb };
                    }
                    // The opening rider block gets the surplus start from Ueberschuesse.Beginn as
                    // Stand.
                    _baustein.VariablenListe.Add(new BT_DruckVarWert("Stand", Ueberschuesse.Beginn));
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                    m_variantenListe.Add(_baustein);

                    // 1.1.b
                    if ((_prod.RraRdRrJn(_hvPerson) || _prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson)) && !(_prod.HatBaz(_hvPerson) || _prod.HatEuz(_hvPerson)))
                    {
                        // 1.1.b.3
                        if (element.IstZulagenRente())
                        {
                            // For Zulagen rents the rate always comes from the BaRRd rider type.
                            // Single premium is taken from the main insurance.
                            _baustein = new BT_DruckInfo("ZVS1.1b.3") { VariantenNrInReport = 5012 };
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                            Boolean _mBeitragseinmalzahlung = (element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false);
                            _variablenliste = new List<BT_DruckVarWert> { new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRRd, _mBeitragseinmalzahlung).ToString()) };
                            _baustein.VariablenListe = _variablenliste;
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                        else
                        {
                            // Tarif names the premium waiver rider: "Bp " wins over "B ",
                            // otherwise it is empty.
                            _baustein = new BT_DruckInfo("ZVS1.1b.1") { VariantenNrInReport = 5002 };
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                            _variablenliste = new List<BT_DruckVarWert>();
                            if (_prod.BpJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", "Bp "));
                            }
                            else if (_prod.BJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", "B "));
                            }
                            else
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", ""));
                            }
                            // Tarif2 joins a rent rider code and BUZKlammerText. With code not
                            // 'G', Bp and an Rd rider, Tarif is "Bp ", und is "und " and Tarif2
                            // starts with "Rd ". With code 'G' and a Bp rider, und is empty and
                            // Tarif2 holds only BUZKlammerText.
                            StringBuilder _helper = new StringBuilder();
                            if (UeberschussVerwendungVorLeistungZvsKurz(_prod) != 'G')
                            {
                                if ((_prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson)) && _prod.RRaRdJn(_hvPerson))
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", "und "));
                                }
                                else
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", ""));
                                }
                                if (_prod.RdJn(_hvPerson))
                                {
                                    _helper.Append("Rd ");
                                }
                                else if (_prod.RaJn(_hvPerson))
                                {
                                    _helper.Append("Ra ");
                                }
                                else if (_prod.RJn(_hvPerson))
                                {
                                    _helper.Append("R ");
                                }
                            }
                            else if (!_prod.BpJn(_hvPerson) && !_prod.BJn(_hvPerson) && _prod.RRaRdJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("und", ""));

                                if (_prod.RdJn(_hvPerson))
                                {
                                    _helper.Append("Rd ");
                                }
                                else if (_prod.RaJn(_hvPerson))
                                {
                                    _helper.Append("Ra ");
                                }
                                else if (_prod.RJn(_hvPerson))
                                {
                                    _helper.Append("R ");
                                }
                            }
                            else
                            {
                                _variablenliste.Add(new BT_DruckVarWert("und", ""));
                            }

                            _helper.Append(BUZKlammerText(_prod, _hvPerson));
                            _variablenliste.Add(new BT_DruckVarWert("Tarif2", _helper.ToString()));

                            // The rate source follows the priority R, Ra, Rd, Bp, B, and falls
                            // back to BaRRd when none of these checks holds. The rate is printed
                            // with its default ToString, not N2.
                            if (_prod.RJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRenteR, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.RaJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRenteRa, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.RdJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRenteRd, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.BpJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaBp, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.BJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaB, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRRd, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            _baustein.VariablenListe = _variablenliste;
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                    }

                    // 1.1.d
                    if (_prod.GetSchnellHilfeSH(_hvPerson) != null)
                    {
                        // The SH rider block prints its current surplus rate, looked up by the
                        // main insurance's payment mode.
                        _baustein = new BT_DruckInfo("ZVS1.1d.1") { VariantenNrInReport = 5004 };
                        _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                        _baustein.VariablenListe.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaSH, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // 1.1.j
                    if (_prod.UBJn(_hvPerson) || _prod.URJn(_hvPerson))
                    {
                        // A UB rider gets j.4 when the code is 'G' and j.2 otherwise. A product
                        // with only a UR rider gets j.1, but nothing at all when the code is 'G'.
                        _baustein = null;
                        if (_prod.UBJn(_hvPerson))
                        {
                            if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'G')
                            {
                                _baustein = new BT_DruckInfo("ZVS1.1j.4") { VariantenNrInReport = 5038 };
                            }
                            else if (!_prod.UBJn(_hvPerson))
                            {
                                _baustein = new BT_DruckInfo("ZVS1.1j.1") { VariantenNrInReport = 5024 };
                            }
                            else
                            {
                                _baustein = new BT_DruckInfo("ZVS1.1j.2") { VariantenNrInReport = 5025 };
                            }
                        }
                        else
                        {
                            if (UeberschussVerwendungVorLeistungZvsKurz(_prod) != 'G')
                            {
                                _baustein = new BT_DruckInfo("ZVS1.1j.1") { VariantenNrInReport = 5024 };
                            }
                        }
                        if (_baustein != null)
                        {
                            // The UB rate is preferred when both UB and UR exist.
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                            if (_prod.UBJn(_hvPerson))
                            {
                                _baustein.VariablenListe.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.UB, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.URJn(_hvPerson))
                            {
                                _baustein.VariablenListe.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.UR, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                    }

                    // 1.1.k
                    if (_prod.SHBJn(_hvPerson) || _prod.SHRJn(_hvPerson))
                    {
                        // SHB and SHR share one block chosen by the code. The rate comes from BSH
                        // when SHB exists, otherwise from RSH.
                        if (UeberschussVerwendungVorLeistungZvsKurz(_prod) != 'G')
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1k.1") { VariantenNrInReport = 5026 };
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1k.3") { VariantenNrInReport = 5039 };
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                        }
                        _variablenliste = new List<BT_DruckVarWert>();
                        if (_prod.SHBJn(_hvPerson))
                        {
                            _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BSH, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                        }
                        else if (_prod.SHRJn(_hvPerson))
                        {
                            _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.RSH, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                        }
                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // 1.1.l
                    if (_prod.RRaRdJn(_hvPerson) || _prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson))
                    {
                        // The BAZ block is only appended when HatBaz holds. It is the counterpart
                        // of the 1.1.b block, which excludes BAZ products.
                        if (_prod.HatBaz(_hvPerson))
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1l.1") { VariantenNrInReport = 5029 };
                            _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                            _variablenliste = new List<BT_DruckVarWert>();
                            if (_prod.BpJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", "Bp "));
                            }
                            else if (_prod.BJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", "B "));
                            }
                            else
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Tarif", ""));
                            }
                            // Unlike 1.1.b, only a plain R rider adds "R " when the code is not
                            // 'G'. With code 'G', "R " is added only when there is no Bp or B
                            // rider and some R-type rider exists.
                            StringBuilder _helper = new StringBuilder();
                            if (UeberschussVerwendungVorLeistungZvsKurz(_prod) != 'G')
                            {
                                if ((_prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson)) && _prod.RRaRdJn(_hvPerson))
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", "und "));
                                }
                                else
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", ""));
                                }
                                if (_prod.RJn(_hvPerson))
                                {
                                    _helper.Append("R ");
                                }
                            }
                            else
                            {
                                if (!(_prod.BpJn(_hvPerson)) && !(_prod.BJn(_hvPerson)) && _prod.RRaRdJn(_hvPerson))
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", ""));
                                    _helper.Append("R ");
                                }
                                else
                                {
                                    _variablenliste.Add(new BT_DruckVarWert("und", ""));
                                }
                            }
                            _helper.Append(BUZKlammerText(_prod, _hvPerson));
                            _variablenliste.Add(new BT_DruckVarWert("Tarif2", _helper.ToString()));

                            // Beginn BuzRente bzw. Beitragsbefreiung
                            if (_prod.BJn(_hvPerson))
                            {
                                // The priority is B, Bp, R, the reverse of 1.1.b. With only an Ra
                                // or Rd rider no Proz variable is added.
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaB, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.BpJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaBp, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            else if (_prod.RJn(_hvPerson))
                            {
                                _variablenliste.Add(new BT_DruckVarWert("Proz", LaufenderUeberschussZVS(BT_ZVSInfo.BT_Zusatzversicherungen.BaRenteR, element.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 ? true : false).ToString()));
                            }
                            // Ende BuzRente bzw. Beitragsbefreiung
                            _baustein.VariablenListe = _variablenliste;
                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                    }

                    // NESZ riders add a fixed block without variables.
                    if (_prod.HatNESZ())
                    {
                        _baustein = new BT_DruckInfo("ZVS1.1o.1") { VariantenNrInReport = 5047, Abstand = BT_BausteinAbstand.anderthalb_5 };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // The closing rider block matches the opening one through the same bPflege
                    // choice.
                    if (_prod.GetZusatzVersicherungen().Any())
                    {
                        if (bPflege)
                        {
                            _baustein = new BT_DruckInfo("ZVS1.4a.b") { VariantenNrInReport = 5037 };
                        }
                        else
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1a.b") { VariantenNrInReport = 5001 };
                        }
                        _baustein.Abstand = BT_BausteinAbstand.anderthalb_5;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // 1.1.h.1
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'F' && _prod.GetZusatzVersicherungen().Count > 0)
                    {
                        // The surplus-use code selects extra blocks. 'F' gets a block without
                        // variables.
                        _baustein = new BT_DruckInfo("ZVS1.1h.1") { VariantenNrInReport = 5008, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // 1.1.h.2
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'J' && _prod.GetZusatzVersicherungen().Count > 0)
                    {
                        // Code 'J' prints the accumulation rate together with the fund name and
                        // fund focus of the main insurance.
                        _baustein = new BT_DruckInfo("ZVS1.1h.2") { VariantenNrInReport = 5009, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Ansammlungszins", _mZinsSatzUeberschuss.ToString()), new BT_DruckVarWert("Fondsdepotname", FondsBezeichnung(_prod, element, _fi)), new BT_DruckVarWert("FondsArt", FondsSchwerpunkt(element, _fi)) };
                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }

                    // 1.1.h.3
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'G' && _prod.GetZusatzVersicherungen().Count > 0)
                    {
                        // Code 'G' adds a notice and then one example block chosen by first match:
                        // UB or UR (m.5 when R-type, Bp or B riders also exist, else m.4), then
                        // BAZ, then pupil or student BU, then R-type, Bp or B riders. Otherwise no
                        // example is added.
                        _baustein = new BT_DruckInfo("ZVS1.1h.3") { VariantenNrInReport = 5010, Abstand = BT_BausteinAbstand.Halb };
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);

                        // 1.1.m. - Anwendungsbeispiele
                        if (_prod.UBJn(_hvPerson) || _prod.URJn(_hvPerson))
                        {
                            if (_prod.RRaRdJn(_hvPerson) || _prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson))
                            { _baustein = new BT_DruckInfo("ZVS1.1m.5") { VariantenNrInReport = 5044, Abstand = BT_BausteinAbstand.Halb }; }
                            else
                            {
                                _baustein = new BT_DruckInfo("ZVS1.1m.4") { VariantenNrInReport = 5043, Abstand = BT_BausteinAbstand.Halb };
                            }
                        }
                        else if (_prod.HatBaz(_hvPerson))
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1m.2") { VariantenNrInReport = 5041, Abstand = BT_BausteinAbstand.Halb };
                        }
                        else if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1m.7") { VariantenNrInReport = 5045, Abstand = BT_BausteinAbstand.Halb };
                        }
                        else if (_prod.RRaRdJn(_hvPerson) || _prod.BpJn(_hvPerson) || _prod.BJn(_hvPerson))
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1m.1") { VariantenNrInReport = 5040, Abstand = BT_BausteinAbstand.Halb };
                        }
                        else
                        {
                            _baustein = null;
                        }

                        if (_baustein != null)
                        {
                            // The example needs the bonus-rent percentage of one BU rent rider,
                            // taken in the order R, Ra, Rd, RR, and separately of the UR rider.
                            BT_ArbeitskraftAbsicherung _mainBUZ = null;
                            BT_ArbeitskraftAbsicherung _mainBUZUR = null;
                            if (_prod.RraRdRrJn(_hvPerson))
                            {
                                // die entsprechende BuzRente-Zusatzversicherung wird geholt
                                if (_prod.GetBuzRenteR(_hvPerson) != null)
                                {
                                    _mainBUZ = _prod.GetBuzRenteR(_hvPerson);
                                }
                                else if (_prod.GetBuzRenteRa(_hvPerson) != null)
                                {
                                    _mainBUZ = _prod.GetBuzRenteRa(_hvPerson);
                                }
                                else if (_prod.GetBuzRenteRd(_hvPerson) != null)
                                {
                                    _mainBUZ = _prod.GetBuzRenteRd(_hvPerson);
                                }
                                else if (_prod.GetBuzRenteRR(_hvPerson) != null)
                                {
                                    _mainBUZ = _prod.GetBuzRenteRR(_hvPerson);
                                }
                            }

                            if (_prod.GetUnfallrenteUR(_hvPerson) != null)
                            {
                                _mainBUZUR = _prod.GetUnfallrenteUR(_hvPerson);
                            }

                            if (_mainBUZ != null)
                            {
                                // The first bonus-rent entry in Prozent_10 with a value is printed
                                // as N2. Missing riders or entries print visible error texts
                                // instead.
                                BT_VersicherungssummeOderLeistung _vsBon = _mainBUZ.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10)).FirstOrDefault();
                                if (_vsBon != null)
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", _vsBon.Wert.Value.ToString("N2")));
                                }
                                else
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", "<Fehler: Kein Bonusprozent>"));
                                }
                            }
                            else
                            {
                                _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", "<Fehler: Kein R>"));
                            }

                            if (_mainBUZUR != null)
                            {
                                BT_VersicherungssummeOderLeistung _vsBonUR = _mainBUZUR.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10)).FirstOrDefault();
                                if (_vsBonUR != null)
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProzUR", _vsBonUR.Wert.Value.ToString("N2")));
                                }
                                else
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProzUR", "<Fehler: Kein Bonusprozent>"));
                                }
                            }
                            else
                            {
                                _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProzUR", "<Fehler: Kein UR>"));
                            }

                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }

                        // An SHR rider adds its own example block with its bonus-rent percentage
                        // or an error text.
                        if (_prod.SHRJn(_hvPerson))
                        {
                            _baustein = new BT_DruckInfo("ZVS1.1m.8") { VariantenNrInReport = 5046, Abstand = BT_BausteinAbstand.Halb };
                            BT_ArbeitskraftAbsicherung _schnellHilfeRenteSHR = null;

                            _schnellHilfeRenteSHR = _prod.GetSchnellHilfeRenteSHR(_hvPerson);
                            if (_schnellHilfeRenteSHR != null)
                            {
                                BT_VersicherungssummeOderLeistung _vsBon = _schnellHilfeRenteSHR.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente) && (p.Wert != null) && (p.Werteinheit == BT_ST_Werteinheit.Prozent_10)).FirstOrDefault();
                                if (_vsBon != null)
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", _vsBon.Wert.Value.ToString("N2")));
                                }
                                else
                                {
                                    _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", "<Fehler: Kein Bonusprozent>"));
                                }
                            }
                            else
                            {
                                _baustein.VariablenListe.Add(new BT_DruckVarWert("BonusrenteProz", "<Fehler: Kein R>"));
                            }

                            _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                            m_variantenListe.Add(_baustein);
                        }
                    }

                    // 1.1.h.4
                    if (UeberschussVerwendungVorLeistungZvsKurz(_prod) == 'E' && _prod.GetZusatzVersicherungen().Count > 0)
                    {
                        // Code 'E' prints only the accumulation rate.
                        _baustein = new BT_DruckInfo("ZVS1.1h.4") { VariantenNrInReport = 5011, Abstand = BT_BausteinAbstand.Halb };
                        _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Ansammlungszins", _mZinsSatzUeberschuss.ToString()) };
                        _baustein.VariablenListe = _variablenliste;
                        _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                        m_variantenListe.Add(_baustein);
                    }
                }


                // Runs for both rider paths, including the single-block Zulagen case, after all
                // other rider blocks have been queued.
                LiefereBausteinBT000_ZVS1i(_prod, ref _inhaltsverzeichnis, false);

            }

            // Baustein C.2.f
            if (element.IstPremiumBU())
            {
                // C.2.f prints the surplus during benefit payment, or "<nicht vorhanden>" when it
                // is null. The Premium BU test comes before the SGU and BU tests.
                _baustein = new BT_DruckInfo("000C2f.13") { VariantenNrInReport = 612 };
                List<BT_DruckVarWert> _v = new List<BT_DruckVarWert>();
                if (UeberschussImLeistungsbezug() != null)
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", _mUeberschussImLeistungsbez.ToString()));
                else
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>"));

                _variablenliste = _v;
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstSgu())
            {
                // For SGU a UR rider selects the 10 variant and adds the UR rider's benefit-phase
                // surplus as Z2.
                if (_prod.URJn(_hvPerson))
                {
                    _baustein = new BT_DruckInfo("000C2f.10") { VariantenNrInReport = 609 };
                }
                else
                {
                    _baustein = new BT_DruckInfo("000C2f.11") { VariantenNrInReport = 610 };
                }

                List<BT_DruckVarWert> _v = new List<BT_DruckVarWert>();
                if (UeberschussImLeistungsbezug() != null)
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", _mUeberschussImLeistungsbez.ToString()));
                else
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>"));

                _variablenliste = _v;

                if (_prod.URJn(_hvPerson))
                {
                    _variablenliste.Add(new BT_DruckVarWert("BT000C2f_Z2", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.UR).ToString()));
                }
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }
            else if (element.IstIbu() || element.IstSbu())
            {
                // The BU block is chosen in order: starter BU, pupil BU, B rider, UR rider, then
                // the default. The B, UR and default cases switch to their second variant when
                // IstDTarif holds together with IstCTarif or IstPTarif.
                if (element.IstEinsteigerBU())
                {
                    _baustein = new BT_DruckInfo("B000C2f.1") { VariantenNrInReport = 600 };
                }
                else if (_prod.HatSchuelerBU(PersonenListe))
                {
                    _baustein = new BT_DruckInfo("B000C2f.3") { VariantenNrInReport = 602 };
                }
                else if (_prod.BJn(_hvPerson))
                {
                    if (_prod.IstDTarif() && (_prod.IstCTarif(_hvPerson) || _prod.IstPTarif()))
                    {
                        _baustein = new BT_DruckInfo("B000C2f.7") { VariantenNrInReport = 606 };
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("B000C2f.2") { VariantenNrInReport = 601 };
                    }
                }
                else if (_prod.URJn(_hvPerson))
                {
                    if (_prod.IstDTarif() && (_prod.IstCTarif(_hvPerson) || _prod.IstPTarif()))
                    {
                        _baustein = new BT_DruckInfo("B000C2f.9") { VariantenNrInReport = 608 };
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("B000C2f.8") { VariantenNrInReport = 607 };
                    }
                }
                else
                {
                    if (_prod.IstDTarif() && (_prod.IstCTarif(_hvPerson) || _prod.IstPTarif()))
                    {
                        _baustein = new BT_DruckInfo("B000C2f.6") { VariantenNrInReport = 605 };
                    }
                    else
                    {
                        _baustein = new BT_DruckInfo("B000C2f.1") { VariantenNrInReport = 600 };
                    }
                }

                // Z2 is added whenever a UR rider exists, whichever block was chosen.
                List<BT_DruckVarWert> _v = new List<BT_DruckVarWert>();
                if (UeberschussImLeistungsbezug() != null)
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", _mUeberschussImLeistungsbez.ToString()));
                else
                    _v.Add(new BT_DruckVarWert("BT000C2f_Z1", "<nicht vorhanden>"));

                _variablenliste = _v;
                if (_prod.URJn(_hvPerson))
                {
                    _variablenliste.Add(new BT_DruckVarWert("BT000C2f_Z2", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.UR).ToString()));
                }
                _baustein.VariablenListe = _variablenliste;
                _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen=false});
                m_variantenListe.Add(_baustein);
            }


            // Baustein C.7 - Bewertungsreserven
            Decimal? _mRenteBwvr;
            // C.7 reads the monthly rent and the lump sum from valuation reserves in the current
            // scenario.
            Decimal? _mKapitalBwvr;
            // For one capitalisation variant (TarifEndung of _elProdHv with 1 returning 4) the
            // lookup is monthly. Every other product reads the year equal to the main insurance's
            // duration, with null treated as 0.
            if (_prod.IstKapitalisierungsTarif() && TarifEndung(_elProdHv, 1) == 4)
            {
                Int32 _genauigkeit = 0;
                // The month index is years × 12 + months. A term of 10 years and 6 months gives
                // 126.
                _genauigkeit = _elProdHv.Dauer.LaufzeitJahre.GetValueOrDefault() * 12;
                _genauigkeit = _genauigkeit + _elProdHv.Dauer.LaufzeitMonate.GetValueOrDefault(); 
                _mRenteBwvr = SucheBetragDecimalMonatsweise(_prod, _genauigkeit, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario());
                _mKapitalBwvr = SucheBetragDecimalMonatsweise(_prod, _genauigkeit, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario()); 
            }
            else
            {
                _mRenteBwvr = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren()?? 0, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, GetSzenario());
                _mKapitalBwvr = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren()?? 0, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, GetSzenario()); 
            }

            // The block is printed only when at least one of the two amounts is positive. Null or
            // zero amounts for both skip C.7 entirely.
            if ((_mRenteBwvr.HasValue && _mRenteBwvr > 0) || (_mKapitalBwvr.HasValue && _mKapitalBwvr > 0))
            {
                _baustein = null;
                if (element.IstRententarif())
                {
                    // Rent tariffs, funeral provision and care tariffs get their own blocks. Risk,
                    // capital and VWL tariffs, BU, capitalisation and NES share C7.4, and other
                    // tariffs get none even with positive reserves.
                    _baustein = new BT_DruckInfo("BT000C7.2") { VariantenNrInReport = 920, Abstand = BT_BausteinAbstand.einfach_2 };
                }
                else if (element.IstBestattungsvorsorge())
                {
                    _baustein = new BT_DruckInfo("BT000C7.3") { VariantenNrInReport = 921, Abstand = BT_BausteinAbstand.einfach_2 };
                }
                else if (element.IstPflegeTarif())
                {
                    _baustein = new BT_DruckInfo("BT000C7.5") { VariantenNrInReport = 923, Abstand = BT_BausteinAbstand.einfach_2 };
                }
                else if (element.IstRisikoKapitalOderVwltarif() || element.IstBerufsunfaehigkeit() || element.IstKapitalisierungstarif() || element.IstNES())
                {
                    _baustein = new BT_DruckInfo("BT000C7.4") { VariantenNrInReport = 922, Abstand = BT_BausteinAbstand.einfach_2 };
                }

                if (_baustein != null)
                {
                    // Datum1 is the reserve year and Datum2 the reserve date with a full stop
                    // appended. The block also gets its own visible table entry.
                    _variablenliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr), new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + ".") };
                    _baustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt="Erläuterung zur Beteiligung an den Bewertungsreserven", EintragAnzeigen=true};
                    _inhaltsverzeichnis.Add(_baustein.Inhaltsverzeichnis);
                    _baustein.VariablenListe =_variablenliste;
                    m_variantenListe.Add(_baustein);
                }
            }
        }
    }
}
