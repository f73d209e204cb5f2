/*
 * Builds the print building blocks (BT_DruckInfo entries, each named by a block code and given a
 * report variant number) for three parts of a health insurance application printout: a
 * confidentiality release, a consent to tax data transfer, and a declaration for private
 * compulsory long-term care insurance (PPV). The first two methods append straight to
 * m_variantenListe and reuse the class-level werteListe, varWert and druckInf fields as scratch
 * values, so each call overwrites them. ErzeugeErklärungPpv instead returns its blocks as a list.
 * It assembles that list from ErzeugePpvEhegattenDaten, ErzeugePpvKinderDaten and
 * ErzeugePpvAuszugLebenspartnerschaftsgesetz. Checkbox values are nullable ints: null when there
 * is no answer, otherwise 1 or 0.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        
        
        #region Bausteine für spezielle Anträge

        /// <summary>
        /// Schreibt die Schweigepflichtentbindungserklärung
        /// </summary>
        private void SchreibeSchweigepflichtentbindungserklärung()
        {
            // The branches are exclusive and tested in this order: glasses insurance, travel
            // abroad, then IstPflegjalvenexNPV. Each of these special cases emits a fixed pair of
            // blocks with no variable fields; the first starts a new page and the second follows
            // with no spacing.
            if (IstBrillenversicherung())
            {
                m_variantenListe.Add(new BT_DruckInfo("BT070T003")
                                         {
                                             VariantenNrInReport = 703,
                                             BausteinAufNeuerSeite = true
                                         });
                m_variantenListe.Add(new BT_DruckInfo("BT071T003")
                {
                    VariantenNrInReport = 713,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                });
            }
            else if(_istAuslandsreise)
            {
                m_variantenListe.Add(new BT_DruckInfo("BT070T001")
                {
                    VariantenNrInReport = 701,
                    BausteinAufNeuerSeite = true
                });
                m_variantenListe.Add(new BT_DruckInfo("BT071T001")
                {
                    VariantenNrInReport = 711,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                });
            }
            else if(IstPflegjalvenexNPV() )
            {
                m_variantenListe.Add(new BT_DruckInfo("BT070T002")
                {
                    VariantenNrInReport = 702,
                    BausteinAufNeuerSeite = true
                });
                m_variantenListe.Add(new BT_DruckInfo("BT071T002")
                {
                    VariantenNrInReport = 712,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                });
            }
            else
            {
                werteListe = new List<BT_DruckVarWert>();
                // The paragraph and cross-reference texts depend on _hatTarifNpv; with the NPV
                // tariff the text reads "unter 2., 5. und 6.2" and "unter 3. und 6.".
                varWert = new BT_DruckVarWert("paragraphVariabel", _hatTarifNpv ? "unter 2., 5. und 6.2" : "unter 2. und 5.");//unter 2., 5. und 6.2
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("verweisVariabel", _hatTarifNpv ? "unter 3. und 6." : "unter 3.");//unter 3. und 6.
                werteListe.Add(varWert);
                // auswahl stays null when there is no application, no answer, or the answer Nein,
                // and both data protection boxes are then left unset.
                int? auswahl = null;
                if (Antrag != null && Antrag.EinwilligungDatenschutz != null && Antrag.EinwilligungDatenschutz != BT_ST_Widerspruchsmoeglichkeit.Nein)
                {
                    // The answer neinFuerUns gives 1 for the first box; any other answer that is
                    // not Nein gives 0.
                    auswahl = Antrag.EinwilligungDatenschutz == BT_ST_Widerspruchsmoeglichkeit.neinFuerUns ? 1 : 0;
                }
                varWert = new BT_DruckVarWert("Auswahl1_JN", auswahl) {Checkbox = true};
                werteListe.Add(varWert);
                // The second box gets a value only if the first one did, so Antrag is known to be
                // non-null here. For example, neinFuerDaten gives 0 and 1, neinFuerUns gives 1 and
                // 0, and Nein gives null for both.
                if (auswahl.HasValue)
                {
                    auswahl = Antrag.EinwilligungDatenschutz == BT_ST_Widerspruchsmoeglichkeit.neinFuerDaten ? 1 : 0;
                }

                varWert = new BT_DruckVarWert("Auswahl2_JN", auswahl) {Checkbox = true};
                werteListe.Add(varWert);
                m_variantenListe.Add(new BT_DruckInfo("BT070T000", werteListe)
                                         {
                                             VariantenNrInReport = 700,
                                             BausteinAufNeuerSeite = true
                                         });
                
                // A new list is started for the death-case checkbox instead of adding to the list
                // already handed to BT070T000.
                werteListe = new List<BT_DruckVarWert>();
                auswahl = null;
                if (Antrag != null && Antrag.ErklaerungTodesfall != null && Antrag.ErklaerungTodesfall != BT_ST_Widerspruchsmoeglichkeit.Nein)
                {
                    // ErklaerungTodesfall uses the same mapping: neinFuerUns gives 1, another
                    // answer that is not Nein gives 0, and Nein or a missing value gives null.
                    auswahl = Antrag.ErklaerungTodesfall == BT_ST_Widerspruchsmoeglichkeit.neinFuerUns ? 1 : 0;
                }
                
                varWert = new BT_DruckVarWert("Tod_JN", auswahl) {Checkbox = true};
                werteListe.Add(varWert);

                // The TG6 campaign switches to variants 714 and 721 and never adds BT073T000.
                // Otherwise variants 710 and 720 are used, plus 730 when the NPV tariff is
                // present.
                if (IstAktionTG6())
                {
                    m_variantenListe.Add(new BT_DruckInfo("BT071T004", werteListe)
                    {
                            VariantenNrInReport = 714,
                            Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                    m_variantenListe.Add(new BT_DruckInfo("BT072T001")
                    {
                        VariantenNrInReport = 721,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                }
                else
                {

                    m_variantenListe.Add(new BT_DruckInfo("BT071T000", werteListe)
                    {
                            VariantenNrInReport = 710,
                            Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                    m_variantenListe.Add(new BT_DruckInfo("BT072T000")
                    {
                        VariantenNrInReport = 720,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                    if (_hatTarifNpv)
                    {
                        m_variantenListe.Add(new BT_DruckInfo("BT073T000")
                            {
                                VariantenNrInReport = 730,
                                Abstand = BT_BausteinAbstand.KeinAbstand
                            });
                    }
                }
            }

        }

        /// <summary>
        /// Schreibt den Baustein für den Antrag für die steuerliche Datenbermittlung nach Bürgerentlastungsgesetz
        /// </summary>
        private void SchreibeAntragBürgerentlastungsgesetz()
        {
            // The tax transfer block is printed only for full coverage or Beihilfe coverage.
            if (HatVollversicherung() || HatBeihilfeversicherung())
            {
                werteListe = new List<BT_DruckVarWert>();
                int? auswahl = null;
                // Antrag must be set here because it is read without a null check. A refusal
                // (false) gives 1, consent gives 0, and no answer leaves the box unset.
                if (Antrag.EinwilligungSteuerlicheDatenuebermittlung != null)
                    auswahl = Antrag.EinwilligungSteuerlicheDatenuebermittlung == false ? 1 : 0;
                varWert = new BT_DruckVarWert("Entlastung_JN", auswahl) { Checkbox = true };
                werteListe.Add(varWert);
                druckInf = new BT_DruckInfo("BT075T000", werteListe);
                druckInf.VariantenNrInReport = 750;
                druckInf.Abstand = BT_BausteinAbstand.AbstandNachBaustein;
                m_variantenListe.Add(druckInf);
            }

        }


        
        #endregion
        #region Private PflegePflichtversicherung
        /// <summary>
        /// Erzeugt die  Erklärung zur privaten Pflegepflichtversicherung
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeErklärungPpv()
        {

            // Records that the spouse section was added. It later decides whether the law excerpt
            // is appended and is passed to ErzeugePpvKinderDaten.
            bool hatPersonInGroup = false;
            // gruppe collects the content blocks in output order. aufneuerSeit collects the extra
            // signature blocks, which are added only after the BT085T000 block.
            List<BT_DruckInfo> gruppe = new List<BT_DruckInfo>();
            List<BT_DruckInfo> aufneuerSeit = new List<BT_DruckInfo>();

            // Holds the legal representative checkbox value, which is decided by the first minor
            // child found.
            int? auswahl = null;
            var pVlebPartner = HoleKrankenProdukt(EhegatteBzwLebenspartner);
            // The spouse is included only when their health product is full coverage or Beihilfe.
            if (pVlebPartner != null && (pVlebPartner.IstVollversicherung() || pVlebPartner.IstBeihilfe()))
            {
                gruppe.AddRange(ErzeugePpvEhegattenDaten(VersicherungsNehmerAlsPerson));

                var bausteinName = "BT085T001";
                var werte = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("Unterschrift_Partner")
                                            {
                                                // The field name is prefixed with the block code so
                                                // signature fields from different blocks do not
                                                // collide.
                                                FeldName = bausteinName + "Unterschrift_Partner",
                                                FeldQuickInfo = "Partner (Vor- und Familienname)"
                                            }
                                    };
                aufneuerSeit.Add(new BT_DruckInfo(bausteinName, werte) { VariantenNrInReport = 851, Abstand = BT_BausteinAbstand.AbstandOhneSBR_Anfang });
                hatPersonInGroup = true;
            }
            bool hatMinderjaehrigesKind = false;
            // AnzahlKinder only gates the loop; the children actually processed come from
            // Daten.GetKinderZuPerson for the policyholder.
            if (AnzahlKinder > 0)
            {
                IList<BT_Person> kinderZuversichern = new List<BT_Person>();
                // Age is measured at the application date. It falls back to today when there is no
                // application or no application date.
                var antragsdatum = Antrag == null ? DateTime.Today : Antrag.Antragsdatum_DateTime ?? DateTime.Today;
                var bausteinName = "BT085T002";
                int anzAuszufuellendeFelder = 0;
                foreach (var kind in Daten.GetKinderZuPerson(VersicherungsNehmer.PartnerID).OfType<BT_Person>())
                {
                    var pVlebKind = HoleKrankenProdukt(kind);
                    // A child without a full coverage or Beihilfe product is skipped entirely: it
                    // gets no number and is not passed to ErzeugePpvKinderDaten.
                    if (pVlebKind == null || !(pVlebKind.IstVollversicherung() || pVlebKind.IstBeihilfe())) continue;

                    // The counter numbers only qualifying children, and minors use up a number
                    // too. For example, qualifying children aged 20, 10 and 19 get numbers 1, 2
                    // and 3, and signature blocks are made for numbers 1 and 3.
                    anzAuszufuellendeFelder++;
                    

                    // A missing birth date counts as age 0, so that child is handled as a minor.
                    if ((kind.Geburtsdatum_DateTime == null ? 0 : Basis.BT_AllgemeineFunktionen.Lebensalter(kind.Geburtsdatum_DateTime.Value, antragsdatum)) >= 18)
                    {//Kinder ab 18 Jahren
                        var werte = new List<BT_DruckVarWert>
                                            {
                                                new BT_DruckVarWert("Nr", anzAuszufuellendeFelder.ToString()),
                                                new BT_DruckVarWert("Unterschrift_Kind")
                                                    {
                                                        FeldName = bausteinName + "Unterschrift_Kind" + anzAuszufuellendeFelder,
                                                        FeldQuickInfo = anzAuszufuellendeFelder + ". Kind (Vor- und Familienname)"
                                                    }
                                            };
                        aufneuerSeit.Add(new BT_DruckInfo(bausteinName, werte) { VariantenNrInReport = 852, Abstand = BT_BausteinAbstand.AbstandOhneSBR_Anfang });
                    }
                    else if (auswahl == null)
                    {//min. 1 KIND unter 18 Jahren
                        auswahl = 0;

                        if (VersicherungsNehmer.IstGesetzlicherVertreterVon(kind.PartnerID))
                            auswahl = 1;
                        else
                        {
                            hatMinderjaehrigesKind = true;
                        }
                    }
                    // Adult and minor children alike are passed on for the child data blocks.
                    kinderZuversichern.Add(kind);

                }
                if (kinderZuversichern.Any())
                {
                    if (hatMinderjaehrigesKind)
                    {
                        bausteinName = "BT085T003";
                        var werte = new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert("Unterschrift_Vertreter")
                                                {
                                                    FeldName = bausteinName + "Unterschrift_Vertreter",
                                                    FeldQuickInfo = "Gesetzlicher Vertreter (Vor- und Familienname)"
                                                }
                                        };
                        aufneuerSeit.Add(new BT_DruckInfo(bausteinName, werte) { VariantenNrInReport = 853, Abstand = BT_BausteinAbstand.AbstandOhneSBR_Anfang });

                    }
                    // ErzeugePpvKinderDaten is told whether a spouse section comes before the
                    // child data.
                    gruppe.AddRange(ErzeugePpvKinderDaten(kinderZuversichern, hatPersonInGroup));
                }
            }

            // If neither the spouse nor any child qualifies, an empty list is returned and any
            // collected signature blocks are dropped.
            if (gruppe.Count > 0)
            {
                const string bausteinName = "BT085T000";
                var werte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Ort", Antragsort()),
                        new BT_DruckVarWert("Datum", Antragsdatum()),
                        new BT_DruckVarWert("Unterschrift_Antragsteller")
                            {
                                FeldName = bausteinName + "Unterschrift_Antragsteller",
                                FeldQuickInfo = "Antragsteller (Vor- und Familienname)"
                            }
                    };
                // BT085T000 carries place, date and the applicant signature. Its group elements
                // are attached below.
                var det = new BT_DruckInfoGruppen(bausteinName, werte) { VariantenNrInReport = 850, Abstand = BT_BausteinAbstand.AbstandOhneSBR_AnfangUndEnde };
                // This entry carries the Hinweis_Loeschen marker for the "hinweistexte" element.
                var zeileLoeschen =
                    new BT_DruckInfoErweitert("hinweistexte") { ZusatzInfo = BT_BausteinZusatzInfo.Hinweis_Loeschen };
                // VertreterJN is added only when a minor child was found, so the representative
                // question appears only in that case.
                if (auswahl != null)
                {
                    werte.Add(new BT_DruckVarWert("VertreterJN", auswahl) { Checkbox = true });
                }
                else
                {
                    // Without a minor child, a deletion with arguments 0 and 2 is registered on
                    // the hint element instead of the checkbox.
                    zeileLoeschen.AddDeleteZeile(0, 2);
                }
                det.AddGruppeelemente(zeileLoeschen);
                gruppe.Add(det);
                // The final order is: spouse data, child data, the main signature block, the extra
                // signature blocks, and then, when a spouse is included, the law excerpt.
                gruppe.AddRange(aufneuerSeit);
                if(hatPersonInGroup)
                {
                    // The law excerpt is added only when the spouse section is present.
                    gruppe.Add(ErzeugePpvAuszugLebenspartnerschaftsgesetz());
                }
            }
            return gruppe;
        }


        #endregion
        #region Unterbausteine Private Pflegepflichtversicherung (PPV)

        /// <summary>
        /// Erzeugt die Bausteine für die Ehegattendaten
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePpvEhegattenDaten(BT_Person vn)
        {
            // BT080T000 opens the group and BT081T000 closes it. Both are attached to the group,
            // so they must stay first and last in the returned list.
            var result =new List<BT_DruckInfo>
                {
                        new BT_DruckInfo("BT080T000")
                            {
                                VariantenNrInReport = 800,
                                ErsterBausteinInGruppe = true, 
                                AnGruppeAnhaengen = true, 
                                Abstand = BT_BausteinAbstand.AbstandOhneSBR
                            }
                        };

            // The year printed here comes from _jetzt, the same year used for the income
            // thresholds below.
            var werte = new List<BT_DruckVarWert>{new BT_DruckVarWert("Jahr", _jetzt.Year.ToString())};

            // The three questions use one enum answer. Each box gets 1 when the answer matches its
            // value, 0 when it does not, and null when there is no PPV data or no answer. For
            // example, kvEinkommen gives 0, 1 and 0.
            int? antwort = null;
            if (vn.PrivatePflegepflichtversicherung != null &&
                vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung != null)
                antwort = vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung ==
                          BT_ST_BeitragsbegrenzungPflegeversicherung.ja ? 1 : 0;
            // All three questions use the same field name, BT081T000PPVFrage_JN.
            werte.Add(new BT_DruckVarWert("Frage1_JN", antwort)
            {
                FeldName = string.Format("{0}PPVFrage_JN", "BT081T000"),
                Checkbox = true
            });

            antwort = null;
            if (vn.PrivatePflegepflichtversicherung != null && vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung != null)
                antwort = vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung ==
                          BT_ST_BeitragsbegrenzungPflegeversicherung.kvEinkommen ? 1 : 0;
            werte.Add(new BT_DruckVarWert("Frage2_JN", antwort)
            {
                FeldName = string.Format("{0}PPVFrage_JN", "BT081T000"),
                Checkbox = true
            });

            antwort = null;
            if (vn.PrivatePflegepflichtversicherung != null && vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung != null)
                antwort = vn.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung ==
                          BT_ST_BeitragsbegrenzungPflegeversicherung.geringfuegigeBeschaeftigung ? 1 : 0;
            werte.Add(new BT_DruckVarWert("Frage3_JN", antwort)
            {
                FeldName = string.Format("{0}PPVFrage_JN", "BT081T000"),
                Checkbox = true
            });

            // Both limits are computed with the argument 1 and the current year from _jetzt, and
            // printed as strings.
            werte.Add(new BT_DruckVarWert("Gesamteinkommen", BT_SozVers.KVFamilienFreiGrenze(1, _jetzt.Year).ToString()));
            werte.Add(new BT_DruckVarWert("geringfuegig", BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(1, _jetzt.Year).ToString()));
            result.Add(new BT_DruckInfo("BT081T000", werte)
            {
                VariantenNrInReport = 810,
                LetzterBausteinInGruppe = true,
                AnGruppeAnhaengen = true,
                Abstand = BT_BausteinAbstand.KeinAbstand
            });
            // The result always holds exactly these two blocks.
            return result;

        }
        #endregion
    }
}
