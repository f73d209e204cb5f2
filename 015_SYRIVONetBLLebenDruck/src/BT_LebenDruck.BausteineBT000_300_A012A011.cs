/*
 * Builds the print components for the closing part of a life-insurance advice record and appends
 * them in order to m_variantenListe, the component list shared across the class.
 * AnhaengenBausteinBT000_300_A012 adds three components. The first is a product-dependent heading
 * block. The second holds the conversation times and notes. The third is a signature group filled
 * with the conversation participants, the first broker's contact data and the application place
 * and date. AnhaengenBausteinBT000_300_A011 adds one recommendation row for each described contra
 * reason, or blank rows when there are none to print, and then marks the last component as the end
 * of the group. Both methods also read class state (Daten, _hvProd, TAA) besides their parameters,
 * and fields without data become empty form fields (FormularfeldBleiben) of a set width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Diese Klasse dient der Leben Vollausfüllung.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Anhängen des Fuss und Kopf
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_beratungsDaten"></param>
        /// <param name="_druckInfFuss"></param>
        public void AnhaengenBausteinBT000_300_A012(BT_Produkt _prod, BT_Beratung _beratungsDaten, BT_DruckInfo _druckInfFuss)
        {
            //##########################################
            var bausteinInfo = _prod.IstWertkonto()
                ? new BT_DruckInfoErweitert("10_3_AW07")
                {
                    VariantenNrInReport = 8051,
                    Abstand = BT_BausteinAbstand.EineZeile
                }
                : _prod.IstKapitalisierungsTarif()
                ? new BT_DruckInfoErweitert("10_3_A007")
                {
                    VariantenNrInReport = 8050,
                    Abstand = BT_BausteinAbstand.EineZeile
                }
                : new BT_DruckInfoErweitert("0_3_A012a")
                {
                    VariantenNrInReport = 2610,
                    Abstand = BT_BausteinAbstand.EineZeile
                };
            // The conditional above picks exactly one heading. IstWertkonto is tested first, so a
            // Wertkonto product gets 10_3_AW07 (variant 8051) even if it is also a capitalisation
            // tariff. Otherwise a capitalisation tariff gets 10_3_A007 (8050), and every other
            // product gets 0_3_A012a (2610).
            bausteinInfo.FussBaustein = _druckInfFuss;
            // The heading is added first, so it comes before the times and notes block in the list
            // order.
            m_variantenListe.Add(bausteinInfo);

            //##########################################
            bausteinInfo = new BT_DruckInfoErweitert("0_3_A012b")
            {
                VariantenNrInReport = 2620,
                Abstand = BT_BausteinAbstand.EineZeile,
                ZusatzInfo = BT_BausteinZusatzInfo.dontprint
            };
            // This block is flagged dontprint but still receives variables and is added to the
            // list, with the same footer descriptor as the heading.
            bausteinInfo.FussBaustein = _druckInfFuss;

            // Dauer is built from the start and end times. For example, start 09:15 and end 10:30
            // give "09:15 / 10:30", and only a start of 09:15 gives "09:15 / ". Only an end of
            // 10:30 gives "10:30" without a separator, because the separator is appended only when
            // the builder already holds the start time.
            var _builder = new StringBuilder();
            if (_beratungsDaten != null)
            {
                if (_beratungsDaten.GespraechBeginn_DateTime.HasValue)
                {
                    _builder.Append(_beratungsDaten.GespraechBeginn_DateTime.Value.ToString("HH:mm"));
                }
                if (!string.IsNullOrEmpty(_builder.ToString()))
                {
                    _builder.Append(" / ");
                }
                if (_beratungsDaten.GespraechEnde_DateTime.HasValue)
                {
                    _builder.Append(_beratungsDaten.GespraechEnde_DateTime.Value.ToString("HH:mm"));
                }
            }
            // Null advice data or two missing times leave the builder empty, so Dauer becomes an
            // empty form field 1680 wide instead of a text value.
            if (string.IsNullOrWhiteSpace(_builder.ToString()))
            {
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Dauer", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1680
                });
            }
            else
            {
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Dauer", _builder.ToString()));
            }

            // AddDeleteZeile(2, 2) is registered only when notes are present. Without notes,
            // HinwVerm stays an empty 1680-wide form field.
            if (_beratungsDaten != null && !string.IsNullOrWhiteSpace(_beratungsDaten.Hinweise))
            {
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("HinwVerm", _beratungsDaten.Hinweise));
                bausteinInfo.AddDeleteZeile(2, 2);
            }
            else
            {
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("HinwVerm", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1680
                });
            }

            // HinwVerm2 and HinwVerm3 are added as empty 1680-wide form fields in every case,
            // whether or not notes exist.
            bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("HinwVerm2", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1680
            });
            bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("HinwVerm3", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1680
            });
            m_variantenListe.Add(bausteinInfo);

            //##########################################
            var _bausteinGruppe = new BT_DruckInfoGruppen("0_3_A012c") { VariantenNrInReport = 2630, ZusatzInfo = BT_BausteinZusatzInfo.Linie };
            // The signature group (variant 2630, drawn with a line) takes the same footer
            // descriptor as the two blocks before it.
            _bausteinGruppe.FussBaustein = _druckInfFuss;
            BT_Partner weitererGespraechsTeilnehmer = null;

            // Only the first entry of WeitereGespraechsTeilnehmer is looked up; the Count() > 0
            // check keeps ElementAt(0) from running on an empty sequence.
            if (_beratungsDaten != null && _beratungsDaten.WeitereGespraechsTeilnehmer != null &&
                _beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 0)
            {
                var firstAdditionalContact = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(0);
                // If GetPartner returns null for this ID, the check below treats the result the
                // same as having no further participant.
                weitererGespraechsTeilnehmer = Daten.GetPartner(firstAdditionalContact.PartnerID);
            }

            // When no further participant resolves to a non-empty NamensString(true), an element
            // named Unterschrift_BB_WeitereG is added with dontprint and DeleteObj. It carries the
            // same name as the signature variable added below.
            if (weitererGespraechsTeilnehmer == null || string.IsNullOrEmpty(weitererGespraechsTeilnehmer.NamensString(true)))
            {
                var bausteinErweitert = new BT_DruckInfoErweitert("Unterschrift_BB_WeitereG")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.dontprint,
                    DeleteObj = true
                };

                _bausteinGruppe.AddGruppeelemente(bausteinErweitert);
            }

            // Tab is created here but added to the group only after the broker fields are
            // collected, so it follows the optional Unterschrift_BB_WeitereG element.
            var tab = new BT_DruckInfoErweitert("Tab") { ZusatzInfo = BT_BausteinZusatzInfo.dontprint };
            var variablen = new List<BT_DruckVarWert>();

            // These texts are read from _hvProd, not from _prod. When Z0b is blank, Z0a is used
            // alone; otherwise the two are joined with " - ", so "A" and "B" give "A - B".
            if (string.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_Z0b(_hvProd)))
            {
                variablen.Add(new BT_DruckVarWert("BT000_300_Z0", LiefereTextVariableBT000_300_Z0a(_hvProd)));
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("BT000_300_Z0", LiefereTextVariableBT000_300_Z0a(_hvProd) + " - " + LiefereTextVariableBT000_300_Z0b(_hvProd)));
            }
            // The participant label and the three signature fields, with their quick infos, are
            // added whether or not a broker or further participant exists.
            variablen.Add(new BT_DruckVarWert("ASAN", "Gesprächsteilnehmers"));
            variablen.Add(new BT_DruckVarWert("Unterschrift_BB_VN") { FeldQuickInfo = "Gesprächsteilnehmer" });
            variablen.Add(new BT_DruckVarWert("Unterschrift_BB_WeitereG") { FeldQuickInfo = "Weiterer Gesprächsteilnehmer" });
            variablen.Add(new BT_DruckVarWert("Unterschrift_BB_Vermittler") { FeldQuickInfo = "Vermittler" });

            // Only the first broker from GetVermittler is used. An empty list leaves betreuer
            // null, which routes to the branch that adds every broker field empty.
            var Vermittlers = Daten.GetVermittler();
            BT_Partner betreuer = null;
            if (Vermittlers.Count > 0)
                betreuer = Vermittlers[0];

            if (betreuer != null)
            {
                // Each broker field follows one pattern: the value when present, else an empty
                // form field 1330 wide. Mail, fax, place and street use IsNullOrEmpty, so a value
                // made only of whitespace is printed as it is. The phone and name fields use
                // IsNullOrWhiteSpace.
                if (!string.IsNullOrEmpty(betreuer.EMail()))
                {
                    variablen.Add(new BT_DruckVarWert("VermMail", betreuer.EMail()));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermMail", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                // The phone entries are copied into an array once, so the two indexed reads below
                // work on the same sequence.
                var kommunikationen = betreuer.GetTelefonverbindungen().ToArray();

                if (!string.IsNullOrWhiteSpace(betreuer.Telefon2()))
                {
                    variablen.Add(new BT_DruckVarWert("VermTel2", betreuer.Telefon2()));
                    // Index 1 of the phone entries is the entry Telefon2 reads, so its type
                    // belongs to the second number.
                    variablen.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(kommunikationen[1].ArtID)));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermTel2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                    // GPM_tel2 is added as a plain empty value without FormularfeldBleiben, unlike
                    // VermTel2.
                    variablen.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }

                if (!string.IsNullOrWhiteSpace(betreuer.Telefon1()))
                {
                    variablen.Add(new BT_DruckVarWert("VermTel", betreuer.Telefon1()));
                    // Index 0 of the phone entries is the entry Telefon1 reads, so its type
                    // belongs to the first number.
                    variablen.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(kommunikationen[0].ArtID)));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermTel", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                    // As with the second number, the type field GPM_tel1 is left a plain empty
                    // value when Telefon1 is blank.
                    variablen.Add(new BT_DruckVarWert("GPM_tel1", ""));
                }

                if (!string.IsNullOrEmpty(betreuer.Fax()))
                {
                    variablen.Add(new BT_DruckVarWert("VermFax", betreuer.Fax()));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermFax", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                if (!string.IsNullOrEmpty(betreuer.PLZMitOrt()))
                {
                    variablen.Add(new BT_DruckVarWert("VermOrt", betreuer.PLZMitOrt()));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermOrt", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                if (!string.IsNullOrEmpty(betreuer.StrasseMitHausnummer()))
                {
                    variablen.Add(new BT_DruckVarWert("VermStr", betreuer.StrasseMitHausnummer()));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermStr", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
                // Ausdrucken des Namens des Vermittlers
                if (!string.IsNullOrWhiteSpace(betreuer.Name))
                {
                    // Name and Namenszusatz3 are joined with no separator, so "Name" and "X" print
                    // as "NameX".
                    variablen.Add(new BT_DruckVarWert("VermName1", betreuer.Name + betreuer.Namenszusatz3));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermName1", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
                if (!string.IsNullOrWhiteSpace(betreuer.Namenszusatz1))
                {
                    // Namenszusatz1 and Namenszusatz2 fill the second and third name lines; each
                    // becomes an empty 1330-wide field when blank.
                    variablen.Add(new BT_DruckVarWert("VermName2", betreuer.Namenszusatz1));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermName2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
                if (!string.IsNullOrWhiteSpace(betreuer.Namenszusatz2))
                {
                    variablen.Add(new BT_DruckVarWert("VermName3", betreuer.Namenszusatz2));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("VermName3", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
            }
            else
            {
                // Without a broker, the same eleven variables are added empty, so the group always
                // gets the full set of broker variable names.
                variablen.Add(new BT_DruckVarWert("VermMail", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermTel2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("GPM_tel2", ""));
                variablen.Add(new BT_DruckVarWert("VermTel", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("GPM_tel1", ""));
                variablen.Add(new BT_DruckVarWert("VermFax", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermOrt", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermStr", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermName1", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermName2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                variablen.Add(new BT_DruckVarWert("VermName3", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
            }

            // The element order of the group is the optional further-participant element first,
            // then Tab.
            _bausteinGruppe.AddGruppeelemente(tab);
            // TAA is used only when it is a BT_Antrag. Otherwise both place and date become empty
            // 530-wide form fields.
            var antrag = TAA as BT_Antrag;
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                {
                    variablen.Add(new BT_DruckVarWert("Antrag_Ort", antrag.Antragsort));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Antrag_Ort", "")
                    {
                        FeldBreite = 530,
                        FormularfeldBleiben = true
                    });
                }

                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    // The date is printed as dd.MM.yyyy. The empty date field carries the FeldName
                    // BBogen_Antrag_Datum, while the empty place field keeps its default name.
                    variablen.Add(new BT_DruckVarWert("Antrag_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Antrag_Datum", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 530,
                        FeldName = "BBogen_Antrag_Datum"
                    });
                }
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("Antrag_Ort", "")
                {
                    FeldBreite = 530,
                    FormularfeldBleiben = true
                });
                variablen.Add(new BT_DruckVarWert("Antrag_Datum", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 530,
                    FeldName = "BBogen_Antrag_Datum"
                });
            }

            // The builder only joins two constants, so Seiten always receives the text "Seiten -
            // erhalten und".
            var zBuild = new StringBuilder("Seiten");
            zBuild.Append(" - erhalten und");
            variablen.Add(new BT_DruckVarWert("Seiten", zBuild.ToString()));

            _bausteinGruppe.SeitenzaehlerAusgeben = true;
            _bausteinGruppe.TestDruck = true;
            // The collected list replaces the group's own VariablenListe in one step. The group is
            // then added as the last of the three components this method appends.
            _bausteinGruppe.VariablenListe = variablen;
            m_variantenListe.Add(_bausteinGruppe);
        }


        /// <summary>
        /// Anhängen des Baustein BT000_300_A011
        /// </summary>
        /// <param name="_prod">Prod</param>
        /// <param name="_druckInfFuss">druckInfFuss</param>
        public void AnhaengenBausteinBT000_300_A011(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // This group opens the recommendation section: it is marked as the first component in
            // the group and holds only a TabAbs element, with no variables assigned.
            var beratung = new BT_DruckInfoGruppen("0_3_A011") { VariantenNrInReport = 2600, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, FussBaustein = _druckInfFuss };
            var tab = new BT_DruckInfoErweitert("TabAbs") { ZusatzInfo = BT_BausteinZusatzInfo.dontprintAbsatz, DeleteObj = true };
            beratung.AddGruppeelemente(tab);
            m_variantenListe.Add(beratung);
            var beratungVariablen = new List<BT_DruckVarWert>();

            // The first BT_Beratung in the additional transaction data that is not a
            // BT_BeratungArbeitgeberWertkonto is used; when there is none, grundContra stays null.
            BT_Beratung existerendeBeratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault(x => !(x is BT_BeratungArbeitgeberWertkonto));
            IEnumerable<BT_GrundContra> grundContra = null;

            if (existerendeBeratung != null && existerendeBeratung.Empfehlung.Count > 0)
            {
                // Only the reasons of the first recommendation are read, filtered to
                // BT_GrundContra.
                grundContra = existerendeBeratung.Empfehlung.FirstOrDefault().Grund.OfType<BT_GrundContra>();
            }

            // The flag is set only when the single contra reason is Risiken. With reasons
            // [Risiken], the flag is true and the blank rows below are printed. With [Risiken, X],
            // the flag stays false and the loop prints only X, because Risiken entries are skipped
            // inside the loop.
            bool GKUeberschussbeteiligungMaximieren = false;

            if (grundContra != null && grundContra.Count() == 1)
            {
                if (grundContra.FirstOrDefault().ArtID == BT_ST_GrundContra.Risiken)
                {
                    GKUeberschussbeteiligungMaximieren = true;
                }
            }

            if (grundContra != null && grundContra.Count() > 0 && !GKUeberschussbeteiligungMaximieren)
            {
                foreach (var item in grundContra)
                {
                    // Null entries in the reason sequence are skipped instead of failing on ArtID.
                    if (item == null)
                    {
                        continue;
                    }

                    if (item.ArtID != BT_ST_GrundContra.Risiken)
                    {
                        // A reason with a blank description adds no row. If every reason is blank,
                        // the loop adds nothing, and the opening group remains the last component.
                        if (item.Beschreibung != null && !string.IsNullOrWhiteSpace(item.Beschreibung))
                        {
                            // Each printed reason gets its own 0_3_A011 group with a line, a BlAbs
                            // element, five-line spacing and its description as Text.
                            beratung = new BT_DruckInfoGruppen("0_3_A011") { VariantenNrInReport = 2600, ZusatzInfo = BT_BausteinZusatzInfo.Linie, AnGruppeAnhaengen = true, FussBaustein = _druckInfFuss };
                            beratungVariablen = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Text", item.Beschreibung) };
                            // Kreuz is 1 only when Zustimmung is true; false and unset both give
                            // an unticked box with value 0.
                            if (item.Zustimmung.HasValue)
                            {
                                if (item.Zustimmung == true)
                                {
                                    beratungVariablen.Add(new BT_DruckVarWert("Kreuz", 1) { Checkbox = true });
                                }
                                else
                                {
                                    beratungVariablen.Add(new BT_DruckVarWert("Kreuz", 0) { Checkbox = true });
                                }
                            }
                            else
                            {
                                beratungVariablen.Add(new BT_DruckVarWert("Kreuz", 0) { Checkbox = true });
                            }
                            tab = new BT_DruckInfoErweitert("BlAbs") { ZusatzInfo = BT_BausteinZusatzInfo.dontprintAbsatz, DeleteObj = true };
                            beratung.AddGruppeelemente(tab);
                            beratung.Abstand = BT_BausteinAbstand.FuenfZeilen;
                            beratung.VariablenListe = beratungVariablen;
                            m_variantenListe.Add(beratung);
                        }
                    }
                }
            }
            else
            {
                // This branch runs when there is no advice data, no recommendation, no contra
                // reason, or only a single Risiken reason. The tariff check reads _hvProd, not
                // _prod.
                if (_hvProd.IstKapitalisierungsTarif())
                {
                    var bausteinInfo = new BT_DruckInfoGruppen("10_3_A006")
                    {
                        VariantenNrInReport = 8040,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        FussBaustein = _druckInfFuss
                    };

                    // For a capitalisation tariff, two empty 1680-wide recommendation fields are
                    // printed in place of the blank reason rows.
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Empfehlung1", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1680
                    });
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Empfehlung2", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1680
                    });

                    m_variantenListe.Add(bausteinInfo);
                }
                else
                {
                    // keine Risiken erfasst
                    beratung = new BT_DruckInfoGruppen("0_3_A011") { VariantenNrInReport = 2600, ZusatzInfo = BT_BausteinZusatzInfo.Linie, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.EineZeile, FussBaustein = _druckInfFuss };
                    tab = new BT_DruckInfoErweitert("BlAbs") { ZusatzInfo = BT_BausteinZusatzInfo.dontprintAbsatz, DeleteObj = true };
                    beratung.AddGruppeelemente(tab);
                    // Abstand is overwritten here, so this row uses five-line spacing although the
                    // initializer set EineZeile.
                    beratung.Abstand = BT_BausteinAbstand.FuenfZeilen;
                    // The row offers an empty 1640-wide text field and an empty checkbox; both are
                    // kept as form fields.
                    beratung.VariablenListe.Add(new BT_DruckVarWert("Text", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1640
                    });
                    beratung.VariablenListe.Add(new BT_DruckVarWert("Kreuz", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true
                    });
                    m_variantenListe.Add(beratung);

                    // The second blank row matches the first except for the FeldName values
                    // BB_Text_zeile2 and BB_Kreuz_Zeile2, which give its fields names distinct
                    // from the first row.
                    beratung = new BT_DruckInfoGruppen("0_3_A011") { VariantenNrInReport = 2600, ZusatzInfo = BT_BausteinZusatzInfo.Linie, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.EineZeile, FussBaustein = _druckInfFuss };
                    tab = new BT_DruckInfoErweitert("BlAbs") { ZusatzInfo = BT_BausteinZusatzInfo.dontprintAbsatz, DeleteObj = true };
                    beratung.AddGruppeelemente(tab);
                    beratung.Abstand = BT_BausteinAbstand.FuenfZeilen;
                    beratung.VariablenListe.Add(new BT_DruckVarWert("Text", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1640,
                        FeldName = "BB_Text_zeile2"
                    });
                    beratung.VariablenListe.Add(new BT_DruckVarWert("Kreuz", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Kreuz_Zeile2"
                    });
                    m_variantenListe.Add(beratung);
                }
            }

            // This marks the last entry of the whole shared list, which is the component this
            // method appended last. If the loop added no rows, that entry is the opening group, so
            // it is marked both first and last in the group.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
