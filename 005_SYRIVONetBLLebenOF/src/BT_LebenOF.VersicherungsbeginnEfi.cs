/*
 * Builds input-field descriptors (BT_ErfassungsfeldInfo) for a life product on BT_LebenOF: start
 * date, SBU switch option, benefit scope, death cover, flexible payout phase and duration. Most
 * builders first read the product's main element through GetHauptVersicherung, then take limits,
 * defaults and messages from user rights, tariff checks on that element, or helper classes such as
 * BT_EndalterDauerHV and BT_StufeHV. A builder that returns null either means the field is not
 * offered, or it writes a value into the product through FuelleBipro, FuelleBiPro or
 * SetSBUWechseloption. Several builders finish with
 * BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert, so preset lists are applied only
 * after the computed default is in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Person = SYRIVO.Net.DM.Bipro.Partner.BT_Person;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Versicherungsbeginn

        /// <summary>
        /// Sets Min, Max, their messages and StandardWert in a fixed order, and later steps
        /// override earlier ones. Returns null in preset mode, for a null product, or when the
        /// product has no main element.
        /// </summary>
        public BT_ErfassungsfeldInfo<DateTime?> GetVersicherungsbeginnEFI(BT_Produkt _lebenProdukt)
        {
            if (this.IstVoreinstellungBl)
                return null;

            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return null;

            BT_ErfassungsfeldInfo<DateTime?> bVEfi = BT_LebenEfiFactory.VersicherungsbeginnEfi;

            // Without the unlimited-backdating right, the floor comes from the tariff generation
            // of the main element. With the right, the floor is 1900-01-01.
            if (!IstRechtVorhanden(BT_Rechtezugriff.L_RueckdatierungOhneGrenzen))
            {
                DateTime minDatum = GetMinVersicherungsbeginnAnhandGeneration(hv);
                // Moves the floor back by half a day. For example, a generation minimum of
                // 2020-01-01 00:00 becomes a Min of 2019-12-31 12:00, so noon-stamped start dates
                // on the minimum day still pass.
                minDatum = minDatum.AddHours(-12);
                bVEfi.Min = minDatum;
            }
            else
            {
                bVEfi.Min = new DateTime(1900, 1, 1);
            }


            // The message always uses FehlerVersicherungsbeginnTarif with the short generation
            // value. Below 27 the second argument is TarifgenerationJahr. From 27 upward it is the
            // generation minimum date, taken again without the 12-hour shift.
            int tarifgenerationKurz = hv.TarifgenerationKurz();
            if (tarifgenerationKurz < 27)
                bVEfi.MinFehlerText =
                    String.Format(Resources.FehlerVersicherungsbeginnTarif, tarifgenerationKurz,
                                  hv.TarifgenerationJahr());
            else
                bVEfi.MinFehlerText =
                    String.Format(Resources.FehlerVersicherungsbeginnTarif, tarifgenerationKurz,
                                   GetMinVersicherungsbeginnAnhandGeneration(hv).ToShortDateString());

            // Each branch below changes Min only when MaxRueckdatierung lies after the current
            // Min, so the floor can only rise. The branch that matches picks the message. The
            // first matching tariff check wins.
            DateTime maxRueckdatierung = MaxRueckdatierung(_lebenProdukt);

            if (hv.IstNES())
            {
                if (maxRueckdatierung > bVEfi.Min)
                {
                    bVEfi.Min = maxRueckdatierung;
                    bVEfi.MinFehlerText = String.Format(Resources.FehlerRueckdatierungNES, maxRueckdatierung.ToShortDateString());
                }
            }
            else if (hv.IstIbu() || hv.IstSbu() || _lebenProdukt.IstBUMitRisikoLV())
            {

                if (maxRueckdatierung > bVEfi.Min)
                {
                    bVEfi.Min = maxRueckdatierung;
                    bVEfi.MinFehlerText =
                        String.Format(Resources.FehlerRueckdatierung6Monate, GetRueckdatierung6Monate(hv).ToShortDateString());
                }
            }
            else if (hv.IstKapitalisierungstarif())
            {
                if (maxRueckdatierung > bVEfi.Min)
                {
                    bVEfi.Min = maxRueckdatierung;
                    bVEfi.MinFehlerText = Resources.FehlerKeineRueckdatierung;
                }
            }
            else if (hv.IstDaxRente())
            {
                if (maxRueckdatierung > bVEfi.Min)
                {
                    bVEfi.Min = maxRueckdatierung;

                    // Picks the message by the current calendar month. In June it uses the
                    // index-date text, in every other month the start-of-month text.
                    if (DateTime.Now.Month == 6)
                        bVEfi.MinFehlerText = Resources.FehlerRueckdatierungIndexstichtag;
                    else
                        bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangMonat;
                }
            }
            else if (hv.IstZulagenRente() || hv.IstBasisRente() || (!hv.IstFondsgebunden() && !(_lebenProdukt.IstBav() && _lebenProdukt.BAV.Finanzierungsform != BT_ST_Finanzierungsform.ReineArbeitnehmerfinanzierung)))
            {
                if (maxRueckdatierung > bVEfi.Min)
                {
                    bVEfi.Min = maxRueckdatierung;

                    if (hv.IstBasisRente())
                    {
                        // For BasisRente the message depends on the current year. Only in 2012
                        // does it use the start-of-month text; otherwise both cases use the
                        // start-of-current-year text.
                        if (DateTime.Today.Year == 2012)
                            bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangMonat;
                        else
                            bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangLaufendesJahr;
                    }
                    else
                        bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangLaufendesJahr;
                }
            }
            else

                if (_lebenProdukt.IstBav())
                {
                    if (maxRueckdatierung > bVEfi.Min)
                    {
                        // In bAV, a fund-linked main element gets a message that names the
                        // long-form date. Any other main element gets the start-of-month text.
                        if (hv.IstFondsgebunden())
                        {
                            bVEfi.Min = maxRueckdatierung;
                            bVEfi.MinFehlerText =
                                String.Format(Resources.FehlerRueckdatierungFondstarifeBav2,
                                              maxRueckdatierung.ToLongDateString());
                        }
                        else
                        {
                            bVEfi.Min = maxRueckdatierung;
                            bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangMonat;
                        }
                    }
                }
                else if (!hv.IstRenteOhneBasisZulagenRenteBieneMaja())
                {
                    if (maxRueckdatierung > bVEfi.Min)
                    {
                        bVEfi.Min = maxRueckdatierung;

                        if (hv.IstFondsgebunden())
                            bVEfi.MinFehlerText = Resources.FehlerRueckdatierungFondstarifen;
                        else
                            bVEfi.MinFehlerText = Resources.FehlerRueckdatierungBisAnfangMonatFonds;
                    }
                }
                else if (hv.IstFLV() || hv.IstNFR() || hv.IstNFRP() || hv.IstNFCR())
                {
                    if (maxRueckdatierung > bVEfi.Min)
                    {
                        bVEfi.Min = maxRueckdatierung;
                        bVEfi.MinFehlerText = Resources.FehlerRueckdatierungFondstarifen;
                    }
                }


            // The upper bound has three tiers. The unlimited-backdating right allows 50 years. bAV
            // with L_VordatierungEinJahr allows one year. Everything else allows 6 months, raised
            // to 50 years for an immediately starting BasisRente.
            if (IstRechtVorhanden(BT_Rechtezugriff.L_RueckdatierungOhneGrenzen))
            {
                bVEfi.Max = BT_AllgemeineFunktionen.VordatierungJahre(50);
                bVEfi.MaxFehlerText =
                    "Vordatierung für Beispielrechnungen maximal 50 Jahre möglich!\nAntragsannahme nur für Verträge mit Vordatierung von maximal 12 Monaten möglich.";
            }
            else if (_lebenProdukt.IstBav() && IstRechtVorhanden(BT_Rechtezugriff.L_VordatierungEinJahr)) // Z2 Vordatierung eines Jahres
            {
                DateTime maxDatum = BT_AllgemeineFunktionen.VordatierungJahre(1);
                bVEfi.Max = maxDatum;
                bVEfi.MaxFehlerText = String.Format(Resources.FehlerVordatierungEinJahr, maxDatum.ToString("d"));
            }
            else
            {
                int vordatierungMonate = 6;
                DateTime maxDatum = BT_AllgemeineFunktionen.VordatierungMonate(vordatierungMonate);
                bVEfi.Max = maxDatum;
                bVEfi.MaxFehlerText = String.Format(Resources.FehlerVordatierung, vordatierungMonate,
                                                    maxDatum.ToString("d"));

                if (hv.IstBasisRente() && hv.IstSofortbeginnendeRente())
                {
                    bVEfi.Max = BT_AllgemeineFunktionen.VordatierungJahre(50);
                    bVEfi.MaxFehlerText =
                        "Vordatierung für Beispielrechnungen maximal 50 Jahre möglich!\nAntragsannahme nur für Verträge mit Vordatierung von maximal 12 Monaten möglich.";
                }
            }

            // If Max ended up before Min, the range collapses to the single day Min. For example,
            // Min of 1 July and Max of 30 June become Max of 1 July, with a message that
            // forward-dating is not yet possible. If either bound is null, nothing changes.
            if (bVEfi.Min != null)
            {
                if (bVEfi.Max != null)
                {
                    if (!(bVEfi.Max.Value.CompareTo(bVEfi.Min.Value) >= 0))
                    {
                        bVEfi.Max = bVEfi.Min;
                        bVEfi.MaxFehlerText = "Eine Vordatierung ist noch nicht möglich.";
                    }
                }
            }

            // The default is built in several passes. Each later pass can replace the earlier
            // value, so the order decides the result.
            bVEfi.StandardWert = GetVorbelegungVersicherungsbeginn(hv);

            if (this.Voreinstellungsdaten != null)
            {
                // In TA6 preset mode, a default earlier than MinBeginnTG6 is raised to it. A null
                // default stays null.
                if (this.Voreinstellungsdaten.TA6 == true)
                {
                    DateTime MinBeginnTG6 = BT_ZVS_TG6.MinBeginnTG6();

                    if (bVEfi.StandardWert != null)
                    {
                        if (DateTime.Compare(bVEfi.StandardWert.Value, MinBeginnTG6) < 0)
                        {
                            bVEfi.StandardWert = MinBeginnTG6;
                        }
                    }


                }
            }

            // Overrides any earlier default, including the TA6 adjustment, with noon on 1 January
            // of the current year. This does not run in 2012.
            if (hv.IstZulagenRente() && DateTime.Now.Year != 2012)
                bVEfi.StandardWert = new DateTime(DateTime.Now.Year, 1, 1).AddHours(12);

            // The default is raised to MinBeginnNES when it is earlier; a null default stays null.
            if (hv.IstNES())
            {
                DateTime minBeginnNES = MinBeginnNES();

                if (bVEfi.StandardWert != null && DateTime.Compare(bVEfi.StandardWert.Value, minBeginnNES) < 0)
                {
                    bVEfi.StandardWert = minBeginnNES; //Mindatum
                }
            }

            // Lifted comparison on DateTime?: a null default compares false and stays null. A
            // non-null default before noon on 1 January of the tariff generation year is raised to
            // that moment. For example, generation year 2021 with a default of 2020-07-01 gives
            // 2021-01-01 12:00.
            if (bVEfi.StandardWert < new DateTime(hv.TarifgenerationJahr(), 1, 1).AddHours(12))
                //Standardwert ist vor der Mindesttarifgeneration
                bVEfi.StandardWert = new DateTime(hv.TarifgenerationJahr(), 1, 1).AddHours(12);

            // Runs after the Max ≥ Min adjustment, so developer view ends with no upper bound at
            // all.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                bVEfi.Max = null;
            }

            return bVEfi;
        }

        #endregion
        #region Tarifstriche
        #region Andere BestandsaktionLeben Varianten
        /// <summary>
        /// Takes the product by ref because AddToMitRefLebenProdukt takes it by ref too. A null
        /// product does nothing.
        /// </summary>
        public void SBUWechseloptionHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            if (AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_NBxx01K1_Erlaubt) && _lebenProdukt.IstNbl())
            {
                // The field is added only when the user has the L_NBxx01K1_Erlaubt tariff and
                // IstNbl holds.
                BT_LebenEfiFactory.SBUWechseloptionEFI.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                            setWertInVersicherungsschutz);
            }
            else
            {
                // When the option is not offered, it is written as false on the main element
                // instead of adding a field.
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
                SetSBUWechseloption(hv, false);
            }
        }
        #endregion 

        #region Leistungsumfang
        /// <summary>
        /// The choice list depends on the mode. IstBUkompass selects ListeBUKompass; otherwise
        /// ListeBURechner, which also receives the preset flag. Both fill a shared message list.
        /// The default depends on the person, the current user and the job criteria. Returns null
        /// for a null product.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetLeistungsumfangEFI(BT_Produkt _lebenProdukt, BT_Person _person,
                                                                   List<BT_ErfassungsfeldInfo>
                                                                       _voreinstellungEfiListe = null)
        {
            if (_lebenProdukt == null)
                return null;

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // The job criteria are computed once and passed both to the default and to the list
            // builder.
            BT_Berufkriterien berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);

            var efi = new BT_ErfassungsfeldInfo<string>
                          {
                              Schluessel = "BuzLeistungsumfang",
                              AnzeigeText = "Leistungsumfang",
                              StandardWert =
                                  BT_BULeistungsumfangInfo.StandardWertLeistungsUmfangBGabhaengig(_person,
                                                                                                  AktuellerBenutzer,
                                                                                                  berufkriterien),
                              PflichtFeld = false,
                              UpdateNoetig = true
                          };

            if (!IstBUkompass)
            {
                efi.AuswahlListe =
                    BT_BULeistungsumfangInfo.ListeBURechner(_lebenProdukt, _person, meldungen, AktuellerBenutzer,
                                                            berufkriterien, IstVoreinstellungBl).ToList();
            }
            else
            {
                efi.AuswahlListe =
                    BT_BULeistungsumfangInfo.ListeBUKompass(_lebenProdukt, _person, meldungen, AktuellerBenutzer,
                                                            berufkriterien).ToList();
            }

            // When the list builders produced several messages, only the first one is attached to
            // the field.
            if (meldungen.Count() > 0)
                efi.AddMeldung(meldungen.FirstOrDefault());

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungEfiListe);

            // Adds a button marker when IstBerufSchuelerStudentSchuelerBu holds for the person.
            if(_person.IstBerufSchuelerStudentSchuelerBu())
                efi.AddKennzeichen(BT_Kennzeichen.Button);

            return efi;
        }
        #endregion

        #region Leistungsumfang NES

        /// <summary>
        /// Takes its default and choice list from BT_NESLeistungsumfangInfo, independent of any
        /// product.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetNESLeistungsumfangEFI(List<BT_ErfassungsfeldInfo> _voreinstellungEfiListe = null)
        {
            BT_ErfassungsfeldInfo<string> efi;

            efi = new BT_ErfassungsfeldInfo<string>
               {
                   Schluessel = "NESLeistungsumfang",
                   AnzeigeText = "Leistungsumfang",
                   StandardWert = BT_NESLeistungsumfangInfo.GetStandardwert(),
                   AuswahlListe = BT_NESLeistungsumfangInfo.Liste().ToList(),
                   PflichtFeld = false,
                   UpdateNoetig = true
               };

            // The PDF button is shown only outside preset mode and only when the user lacks the
            // L_KeinPDFButtonBeiProduktlinie right.
            if (!this.IstVoreinstellungBl && !IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
            {
                efi.AddKennzeichen(BT_Kennzeichen.PdfButton);
            }

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungEfiListe);

            return efi;
        }

        #endregion

        #region Todesfallschutz NES

        /// <summary>
        /// Bounds and default all come from one BT_TodesfallschutzNES instance built from the
        /// product. The value is a percentage.
        /// </summary>
        public BT_ErfassungsfeldInfo<int?> GetNESTodesfallschutzEfi(BT_Produkt lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungEfiListe = null)
        {
            var logikTodesfallschutz = new BT_TodesfallschutzNES(lebenProdukt);


            BT_ErfassungsfeldInfo<int?> efi = BT_ErfassungsfeldFabrik.InfoIntPflicht("NESTodesfallschutz",
                                                                                      "Todesfallschutz");
            efi.Einheit = "%";
            // Repeats the required flag explicitly after the factory call InfoIntPflicht.
            efi.PflichtFeld = true;
            efi.UpdateNoetig = true;

            efi.Min = logikTodesfallschutz.MinWert;
            efi.Max = logikTodesfallschutz.MaxWert;

            efi.StandardWert = logikTodesfallschutz.Standardwert;

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungEfiListe);


            return efi;
        }

        #endregion

        #region Flexible Abrufphase

        /// <summary>
        /// Checks run in order: null product, missing main element, then preset mode. Each returns
        /// null.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<int?> GetFlexibleAuszahlphaseEfi(BT_Produkt _lebenProdukt,
                                                                                  List<BT_ErfassungsfeldInfo>
                                                                                      _voreinstellungen = null)
        {
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return null;

            if (this.IstVoreinstellungBl)
                return null;

            // The field is offered only with the L_BAFinGrenzen right and when
            // FlexAuszahlphaseErlaubt holds. It has a fixed range of 0 to 20 years and a default
            // of 0.
            if (IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen) && FlexAuszahlphaseErlaubt(_lebenProdukt))
            {
                var efi = new BT_ErfassungsfeldInfo<int?>
                              {
                                  Schluessel = "FlexibleAuszahlphase",
                                  AnzeigeText = "Flexible Abrufphase",
                                  Einheit = "Jahren",
                                  AuswahlListe = BT_FlexibleAuszahlphaseInfo.Liste,
                                  PflichtFeld = false,
                                  UpdateNoetig = true,
                                  StandardWert = 0,
                                  Min = 0,
                                  Max = 20
                              };
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);
                return efi;
            }
            else
            {
                // When not offered, null goes to FuelleBiPro for the main element, and no field is
                // returned.
                BT_FlexibleAuszahlphaseInfo.FuelleBiPro(null, hv);
                return null;
            }

        }
        #endregion

        #region Todesfallschutz

        /// <summary>
        /// When TodesfallschutzErlaubt holds, the factory builds the field. It is mandatory only
        /// when the main element is a BT_Rente with a non-null Hinterbliebenenversorgung.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetTodesfallschutzEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (TodesfallschutzErlaubt(_lebenProdukt))
            {
                bool todesfallschutzPflicht = hv is BT_Rente && (hv as BT_Rente).Hinterbliebenenversorgung != null;
                return BT_LebenEfiFactory.TodesfallschutzEfi(_lebenProdukt, todesfallschutzPflicht, _voreinstellungen, Voreinstellungsdaten, AktuellerBenutzer);
            }
            else
            {
                // When not allowed, a BT_Rente main element gets the Keiner key written through
                // FuelleBipro. Other elements are left as they are. The method returns null either
                // way.
                if (hv is BT_Rente)
                    BT_TodesfallschutzInfo.FuelleBipro(BT_TodesfallschutzInfo.Keiner.Schluessel, hv);
                return null;
            }
        }

        #endregion
        /// <summary>
        /// When allowed, the factory field gets the Gleichbleibend key as its default. Otherwise
        /// null is written into the main element through FuelleBipro.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<string> GetTodesfallleistungEfi(BT_Produkt _lebenProdukt)
        {
            if (TodesfallleistungErlaubt(_lebenProdukt))
            {
                var efi = BT_LebenEfiFactory.TodesfallLeistungEfi(_lebenProdukt);
                efi.StandardWert = BT_TodesfallLeistungInfo.Gleichbleibend.Schluessel;

                return efi;
            }
            else
            {
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
                BT_TodesfallLeistungInfo.FuelleBipro(null, hv);
                return null;
            }
        }

        /// <summary>
        /// There are three outcomes. If the height is allowed, the factory field is returned. If
        /// neither height nor StufeTodesfallsumme is allowed, null goes to FuelleBipro. If only the
        /// Stufe is allowed, null is returned without writing anything.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<string> GetHoeheTodesfallLeistungEfi(BT_Produkt _lebenProdukt,
                                                                                      IBT_Benutzer _benutzer,
                                                                                      List<BT_ErfassungsfeldInfo>
                                                                                          _voreinstellungen = null)
        {
            var logikStufeHV = new BT_StufeHV(_lebenProdukt);

            if (logikStufeHV.HoeheTodesfallleistungErlaubt())
            {
                return BT_LebenEfiFactory.HoeheTodesfallLeistungEfi(_lebenProdukt, _benutzer, _voreinstellungen);
            }
            else if (!logikStufeHV.StufeTodesfallsummeErlaubt())
            {
                var HV = _lebenProdukt.GetHauptVersicherung();

                BT_HoeheTodesfallLeistungInfo.FuelleBipro(null, HV);
            }

            return null;
        }


        /// <summary>
        /// Ruft die passende Methode zur Ermittlung des EFI für die Dauer auf, 
        /// je nachdem ob eine normale Dauer oder eine spezielle Kombination aus Jahren/Monate vorliegt.
        /// Normale Dauer tritt meist bei Risikoversicherungen auf.
        /// Spezielle Kombination tritt meist bei Rentenversicherungen auf.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_benutzer"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo<int?> GetDauerEfi(BT_Produkt _lebenProdukt, IBT_Benutzer _benutzer = null)
        {
            // Preset mode gets no duration field at all.
            if (this.IstVoreinstellungBl)
                return null;

            if (!_lebenProdukt.IstBav() && _lebenProdukt.IstRententarif())
            {
                // A missing key or the Ganzjaehrig key means whole years only. Any other
                // VorgabeRentenbeginn key yields the combined years/months field. In the annuity
                // branch no user is passed on.
                string schluessel = BT_RentenbeginnInfo.GetSchluessel(_lebenProdukt.GetHauptVersicherung().VorgabeRentenbeginn);
                if (schluessel == null || schluessel == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
                {
                    return GetDauerJahreEfi(_lebenProdukt);
                }
                else
                {
                    return GetKombinationDauerJahreMonateEfi(_lebenProdukt);
                }
            }
            else
            {
                return GetDauerJahreEfi(_lebenProdukt, _benutzer);
            }
        }

        /// <summary>
        /// BT_ErfassungsfeldInfo<int?> mit den Werten für Dauer in Jahren erstellen
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_benutzer"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo<int?> GetDauerJahreEfi(BT_Produkt _lebenProdukt, IBT_Benutzer _benutzer = null)
        {
            // GetHauptversicherungMitException is given the label "GetDauerEFI". Min/Max and both
            // messages come from BT_EndalterDauerHV, built from tariff limits, current user,
            // partner list and the TAA module.
            BT_Elementarprodukt hv = GetHauptversicherungMitException(_lebenProdukt, "GetDauerEFI");

            var infoDauer = BT_LebenEfiFactory.DauerEfi;
            infoDauer.UpdateNoetig = true;

            var logikDauerHV = new BT_EndalterDauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            infoDauer.Min = logikDauerHV.MinDauerJahre;
            infoDauer.Max = logikDauerHV.MaxDauerJahre;
            infoDauer.MaxFehlerText = logikDauerHV.FehlertextMaxDauer;
            infoDauer.MinFehlerText = logikDauerHV.FehlertextMinDauer;


            // A missing or non-positive duration is repaired on the product before the field is
            // returned, in this order. First duration from Endalter, then expiry from duration.
            // The duration is read again afterwards, so SetBeitragszahlungsDauer receives whatever
            // value the first two steps left on the main element.
            if (hv.DauerInJahren() == null || hv.DauerInJahren() <= 0)
            {
                DauerAusEndalterSetzen(_lebenProdukt);
                BT_LebenBasis.AblaufAusDauerSetzen(_lebenProdukt, PartnerListe);

                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, hv.DauerInJahren(), null);
            }

            return infoDauer;
        }

        /// <summary>
        /// BT_ErfassungsfeldInfo<int?> mit den spezielle Werten für Jahre/Monate für Dauer erstellen, wenn vom Typ Rente
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo<int?> GetKombinationDauerJahreMonateEfi(BT_Produkt _lebenProdukt)
        {
            // Calling GetDauerJahreEfi first also runs its duration repair on the product before
            // the parts are attached.
            var dauerJahre = GetDauerJahreEfi(_lebenProdukt);
            BT_ErfassungsfeldInfo<int?> dauerMonate = BT_LebenEfiFactory.DauerMonateEfi;

            BT_ErfassungsfeldInfo<int?> dauerKombi = BT_LebenEfiFactory.DauerJahreMonateEfi;

            // The years and months fields are both attached to the combined factory field. The
            // combined field is what is returned.
            dauerJahre.AddTo(dauerKombi, _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);
            dauerMonate.AddTo(dauerKombi, _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);

            // Under IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV, both parts are marked
            // Enabled. The years part gets its limits and messages from a fresh
            // BT_EndalterDauerHV, and the months part has no bounds.
            if (_lebenProdukt.GetHauptVersicherung().IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV())
            {
                dauerJahre.AddKennzeichen(BT_Kennzeichen.Enabled);
                dauerMonate.AddKennzeichen(BT_Kennzeichen.Enabled);

                var logikDauerHV = new BT_EndalterDauerHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

                dauerJahre.Min = logikDauerHV.MinDauerJahre;
                dauerJahre.Max = logikDauerHV.MaxDauerJahre;
                dauerJahre.MaxFehlerText = logikDauerHV.FehlertextMaxDauer;
                dauerJahre.MinFehlerText = logikDauerHV.FehlertextMinDauer;

                dauerMonate.Min = null;
                dauerMonate.Max = null;
            }

            return dauerKombi;
        }

        #endregion
    }
}
