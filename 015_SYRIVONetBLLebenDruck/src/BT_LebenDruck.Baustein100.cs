/*
 * Builds the print blocks of group 100 of a life insurance application printout, one method per
 * block variant (A4a to A4f), each called for one person with that person's number, usually
 * together with a product and an optional footer block. Each method first decides from product
 * type, person data or thresholds whether its block applies, then picks a block key and report
 * variant number. It then fills a variable list with either printed values or empty form fields
 * whose FeldName ends in the person number. Each method appends at most one descriptor to the
 * shared m_variantenListe, so the order of the calls sets the order of the blocks.
 * FormularfeldBleiben marks whether a variable stays a fillable form field; for known values
 * several blocks tie it to _antragCloud, while empty values are often forced to stay fillable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Bausteingruppe 100

        /// <summary>
        /// Tax identification block, printed only for Zulagenrente or Basisrente products. A known
        /// tax ID is printed with FormularfeldBleiben following _antragCloud, so whether it stays
        /// editable depends on that mode.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4a(BT_Person _person, BT_Produkt _produkt, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            // Every other product type returns without adding anything to m_variantenListe.
            if ((!_produkt.IstZulagenRente()) && (!_produkt.IstBasisRente()))
                return;
            BT_DruckInfo bausteinInfo = new BT_DruckInfo("100A4a.1")
                                        {
                                            VariantenNrInReport = 126,
                                            Abstand                      = BT_BausteinAbstand.ZweiZeilen,
                                            AnGruppeAnhaengen            = true,
                                        };
            // A null footer leaves the descriptor's own FussBaustein untouched instead of
            // overwriting it with null.
            if (_fuss != null)
                bausteinInfo.FussBaustein = _fuss;
            // A null person and a blank or whitespace-only tax ID both lead to the empty-field
            // branch, so the variable is always present for the template.
            if ((_person != null) && (!String.IsNullOrWhiteSpace(_person.Steueridentifikationsnummer)))
            {
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Steueridentifikationsnummer", _person.Steueridentifikationsnummer)
                                                 {
                                                     FeldBreite = 1330,
                                                     FormularfeldBleiben = _antragCloud,
                                                     FeldName = "CA_SteueridentifikationsnummerVP" + _nrPerson
                                                 });
            }
            else
            {
                // FeldBreite and FeldName match the filled branch, so both branches end up as the
                // same form field. Only the value and the FormularfeldBleiben rule differ.
                bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Steueridentifikationsnummer", "")
                {
                    FeldBreite = 1330,
                    // Darf nicht zwingend auf Papier gedruckt werden, deshalb immer Feld erstellen.
                    FormularfeldBleiben = true,
                    FeldName = "CA_SteueridentifikationsnummerVP" + _nrPerson
                });
            }
            m_variantenListe.Add(bausteinInfo);
        }

        /// <summary>
        /// Risk group and occupation group block. The variant is chosen from the product type and
        /// from whether the product contains any BT_ArbeitskraftAbsicherung elementary product.
        /// Risikogruppe and Berufsgruppe are then always added, possibly empty, because the
        /// template needs both variables.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4b(BT_Person _person, BT_Produkt _produkt, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            //Kennzeichen ob Dread Disease ND beinhaltet
            Boolean bDreadDiseaseND = true;

            // The flag starts true and only turns false when no elementary product of type
            // BT_ArbeitskraftAbsicherung exists. Any single match keeps it true.
            if (!_produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any())
            {
                bDreadDiseaseND = false;
            }

            BT_DruckInfo bausteinInfo;
            // The order of the checks decides the variant. A bAV product for any person other than
            // number 1, and any SGU product, get 100A4b.4 (variant 133) before the risk tariff
            // check is reached. A bAV product for person 1 falls through to the later checks.
            if (_produkt.IstBav() && _nrPerson != 1)
            {
                bausteinInfo = new BT_DruckInfo("100A4b.4")
                               {
                                   VariantenNrInReport = 133,
                                   Abstand                      = BT_BausteinAbstand.ZweiZeilen,
                                   AnGruppeAnhaengen            = true,
                               };
            }

            else if (_produkt.IstSgu())
            {
                bausteinInfo = new BT_DruckInfo("100A4b.4")
                {
                    VariantenNrInReport = 133,
                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                    AnGruppeAnhaengen = true,
                };
            }

            else if (_produkt.IstRisikoTarif())
            {// Risiko (RV, RVR,DDVG,ND)
                // Risk tariff with an ArbeitskraftAbsicherung gives 100A4b.1 (130); without one it
                // gives 100A4b.3 (132).
                if (!bDreadDiseaseND)
                {
                    bausteinInfo = new BT_DruckInfo("100A4b.3") { 
                        VariantenNrInReport = 132,
                        Abstand = BT_BausteinAbstand.ZweiZeilen,
                        AnGruppeAnhaengen = true
                    };
                }
                else
                {
                    bausteinInfo = new BT_DruckInfo("100A4b.1") { 
                        VariantenNrInReport = 130,
                        Abstand = BT_BausteinAbstand.ZweiZeilen,
                        AnGruppeAnhaengen = true
                    };
                }
            }

            else if (bDreadDiseaseND)
            {// BUZ, UR,BBU, UBU,+ND
                bausteinInfo = new BT_DruckInfo("100A4b.2") { 
                    VariantenNrInReport = 131,
                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                    AnGruppeAnhaengen = true
                };
            }
            else
            {// BUZ, UR,BBU, UBU,- ND
                bausteinInfo = new BT_DruckInfo("100A4b.4") { 
                    VariantenNrInReport = 133,
                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                    AnGruppeAnhaengen = true
                };
            }

            if (_fuss != null)
                bausteinInfo.FussBaustein = _fuss;
            // A fresh list is assigned to the descriptor before it is filled. The later Add calls
            // on the local variable reach the descriptor because both refer to the same list
            // object.
            List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>();
            bausteinInfo.VariablenListe = VariablenListe;

            if (_person != null)
            {
                // The risk group comes from whichever of the main insurance's insured person or
                // co-insured person has the same PartnerID as _person. The co-insured person is
                // compared only when present. A person matching neither gets an empty
                // Risikogruppe.
                if (_person.PartnerID == _produkt.GetHauptVersicherung().VersichertePerson.PartnerID)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Risikogruppe", BT_EnumToString.Risikogruppe(_produkt.GetHauptVersicherung().VersichertePerson.Risikogruppe)));
                }

                else if ((_produkt.GetHauptVersicherung().MitversichertePerson != null) && (_person.PartnerID == _produkt.GetHauptVersicherung().MitversichertePerson.PartnerID))
                {
                    VariablenListe.Add(new BT_DruckVarWert("Risikogruppe", BT_EnumToString.Risikogruppe(_produkt.GetHauptVersicherung().MitversichertePerson.Risikogruppe)));
                }

                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Risikogruppe", ""));
                }

                // IBU and SBU products take the occupation group from the main insurance itself. A
                // null or whitespace value is replaced by an empty string, so the variable is
                // never missing.
                if (_produkt.IstIbu() || _produkt.IstSbu())
                {// IBU, SBU
                    if (!string.IsNullOrWhiteSpace(_produkt.GetHauptVersicherung().GetBerufsgruppe()))
                    {
                        VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", _produkt.GetHauptVersicherung().GetBerufsgruppe()));
                    }
                    else
                    {
                        VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", ""));
                    }
                }
                else if (bDreadDiseaseND)
                {
                    // The person's components are searched in a fixed priority order: BUZ pensions
                    // R, Ra, Rd, RR, then accident pension UR, then premium waivers B and Bp, then
                    // accident premium waiver UB. The first non-null one supplies the occupation
                    // group. Each getter that hits is called twice, once for the test and once for
                    // the assignment.
                    BT_ArbeitskraftAbsicherung bukAbsch = null;

                    if (_produkt.GetBuzRenteR(_person) != null)
                    {
                        bukAbsch = _produkt.GetBuzRenteR(_person);
                    }
                    else if (_produkt.GetBuzRenteRa(_person) != null)
                    {
                        bukAbsch = _produkt.GetBuzRenteRa(_person);
                    }
                    else if (_produkt.GetBuzRenteRd(_person) != null)
                    {
                        bukAbsch = _produkt.GetBuzRenteRd(_person);
                    }
                    else if (_produkt.GetBuzRenteRR(_person) != null)
                    {
                        bukAbsch = _produkt.GetBuzRenteRR(_person);
                    }
                    else if (_produkt.GetUnfallrenteUR(_person) != null)
                    {
                        bukAbsch = _produkt.GetUnfallrenteUR(_person);
                    }
                    else if (_produkt.GetBeitragsbefreiungB(_person) != null)
                    {
                        bukAbsch = _produkt.GetBeitragsbefreiungB(_person);
                    }
                    else if (_produkt.GetBeitragsbefreiungBp(_person) != null)
                    {
                        bukAbsch = _produkt.GetBeitragsbefreiungBp(_person);
                    }
                    else if (_produkt.GetUnfallbeitragsbefreiungUB(_person) != null)
                    {
                        bukAbsch = _produkt.GetUnfallbeitragsbefreiungUB(_person);
                    }

                    if (bukAbsch != null)
                    {
                        // Tarifberufsgruppe ergibt sich aus Tarif, nicht
                        // aus Person/BuK-Absicherung. Daher ReadOnly
                        VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", bukAbsch.GetBerufsgruppe())
                        {
                            FormularfeldBleiben = true,
                        });
                    }
                    else
                    {
                        // Das Fehlen der Berufsgruppe
                        // Führt zum Error von VAPC, Werte müssen da sein,
                        // sonst kommt es zu StringRefenceNotSetException
                        VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", ""));
                    }
                }
                else
                {
                    // Das Fehlen der Berufsgruppe
                    // Führt zum Error von VAPC, Werte müssen da sein,
                    // sonst kommt es zu StringRefenceNotSetException
                    VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", ""));
                }
            }
            else
            {
                // Without a person, both variables are still added empty, so the block always
                // carries Risikogruppe and Berufsgruppe.
                VariablenListe.Add(new BT_DruckVarWert("Risikogruppe", ""));
                VariablenListe.Add(new BT_DruckVarWert("Berufsgruppe", ""));
            }
            m_variantenListe.Add(bausteinInfo);
        }

        /// <summary>
        /// Public service and civil servant yes/no checkbox block. It is skipped for tariff
        /// versions from 2900 upward, and for bAV products unless they are also NBL. Each yes/no
        /// pair shares one FeldName, so the two checkboxes of a pair form one form field.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4c(BT_Person _person, BT_Produkt _produkt, Boolean _ausgeben, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            #region Tarif-Versionen-Abfrage

            // ---------------------------------------------------------------------
            // | Auslesen der 1. Ziffer der 2. Gruppe der Versionsnummer von PremiSys
            // | Aus der 1. Ziffer wird gleich die Maske ausgesucht
            // | Bsp. Vers.Nr.: 7.2.9.170.0.10
            // |                      ^^^(Nr 2. Gruppe)
            // |                      -(Abgerufene Nr)

            System.Nullable<Int32> Versionsnummer = TarifEndung(_produkt.GetHauptVersicherung(), 4);

            // Threshold for the version value returned by TarifEndung. For example, 2950 returns
            // at once, while 2899 continues to build the block.
            int VN = 2900;
            
            // A lifted comparison with a null Nullable is false, so a missing version never
            // returns here and the block is built.
            if (Versionsnummer >= VN && Versionsnummer.HasValue)
            {
                return;
            }

            #endregion
            // Traced through both conditions: a non-bAV product always continues. A bAV product
            // that is also NBL makes the outer condition false and continues. A bAV product that
            // is not NBL enters the branch and returns.
            if ((!_produkt.IstBav()) || (!_produkt.IstNbl()))
            {// 28.11.2016 bei BAV nur für NBL
                if (_produkt.IstBav()) return;
            }

            // The extended descriptor carries LeerzeilenZuloeschen as additional info, and
            // AddDeleteZeile registers line deletions on it. bAV uses the arguments (0, 1), all
            // others (1, 1).
            BT_DruckInfoErweitert bausteinInfo = new BT_DruckInfoErweitert("100A4c.1")
            {
                VariantenNrInReport = 129,
                Abstand = BT_BausteinAbstand.ZweiZeilen,
                AnGruppeAnhaengen = true,
                ZusatzInfo = BT_BausteinZusatzInfo.LeerzeilenZuloeschen
            };
            if (_fuss != null)
                bausteinInfo.FussBaustein = _fuss;
            List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>();
            bausteinInfo.VariablenListe = VariablenListe;
            if (_produkt.IstBav())
                bausteinInfo.AddDeleteZeile(0, 1);
            else
                bausteinInfo.AddDeleteZeile(1, 1);

            // Real checkbox values are set only when a person with Berufstaetigkeit and
            // StellungImBeruf exists and _ausgeben is true. Otherwise all four checkboxes are set
            // to 0 and kept as fillable fields.
            if ((_person != null) && (_person.Berufstaetigkeit != null) && (_ausgeben) && (_person.Berufstaetigkeit.StellungImBeruf != null))
            {
                // Exactly one checkbox of each pair gets 1. For a person in public service,
                // KOedDja is 1 and KOedDnein is 0, and the reverse for everyone else.
                // FormularfeldBleiben follows _antragCloud here.
                if(_person.IstOeffentlicherDienst())
                {
                    VariablenListe.Add(new BT_DruckVarWert("KOedDja", 1)
                    {
                        Checkbox = true,
                        FeldName = "CA_KAngOedVP" + _nrPerson,
                        FormularfeldBleiben = _antragCloud
                    });
                    VariablenListe.Add(new BT_DruckVarWert("KOedDnein", 0)
                    {
                        Checkbox = true,
                        FeldName = "CA_KAngOedVP" + _nrPerson,
                        FormularfeldBleiben = _antragCloud
                    });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("KOedDnein", 1)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KAngOedVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                    VariablenListe.Add(new BT_DruckVarWert("KOedDja", 0)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KAngOedVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                }
                // Same one-of-two rule for the civil servant pair: KBeamterja or KBeamternein is
                // 1, depending on IstBeamter.
                if (_person.IstBeamter())
                {
                    VariablenListe.Add(new BT_DruckVarWert("KBeamterja", 1)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                    VariablenListe.Add(new BT_DruckVarWert("KBeamternein", 0)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("KBeamterja", 0)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                    VariablenListe.Add(new BT_DruckVarWert("KBeamternein", 1)
                                       {
                                           Checkbox = true,
                                           FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                           FormularfeldBleiben = _antragCloud
                                       });
                }
            }
            else
            {
                // With unknown occupation data, both pairs are left unticked and forced to stay
                // fillable, regardless of _antragCloud.
                VariablenListe.Add(new BT_DruckVarWert("KOedDja", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KAngOedVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
                VariablenListe.Add(new BT_DruckVarWert("KOedDnein", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KAngOedVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
                VariablenListe.Add(new BT_DruckVarWert("KBeamterja", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
                VariablenListe.Add(new BT_DruckVarWert("KBeamternein", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KBeamterJNVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
            }
            m_variantenListe.Add(bausteinInfo);
        }

        /// <summary>
        /// Relationship block for an insured person who is not the policyholder, on a non-bAV
        /// product. It is added only for minors or when the annualised premium exceeds a limit that
        /// depends on whether the premium is a single payment.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4d(BT_Person _person, BT_Produkt _produkt, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            System.Nullable<BT_ST_Zahlungsweise> zahlw = _produkt.GetZahlweise();
            // Selects the total premium (GesamtbeitragGemaessInkl_01) for the product's current
            // payment mode. When there is none, or its amount is null, kapital stays 0.
            BT_Beitrag _beitrag = _produkt.Beitrag.Where(_beitr =>
                                     _beitr.Zahlungsweise == zahlw &&
                                     _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            decimal kapital = 0;
            if ((_beitrag != null) && (_beitrag.Betrag != null))
            {
                // The premium is annualised: monthly times 12, quarterly times 4, half-yearly
                // times 2, and yearly or single payment taken as is. For example, a monthly
                // premium of 550 gives 6600. Payment modes not listed in the switch leave kapital
                // at 0.
                switch (_produkt.GetZahlweise())
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        kapital = (_beitrag.Betrag ?? 0) * 12;
                        break;
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        kapital = (_beitrag.Betrag ?? 0) * 4;
                        break;
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        kapital = (_beitrag.Betrag ?? 0) * 2;
                        break;
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        kapital = (_beitrag.Betrag ?? 0);
                        break;
                }
            }

            // A null VersicherungsNehmer skips the block entirely, as does a person who is the
            // policyholder or any bAV product.
            if ((_person != null) && (VersicherungsNehmer != null) && (_person.PartnerID != VersicherungsNehmer.PartnerID)  && (!_produkt.IstBav()))
            {
                // Because && binds tighter than ||, this reads: under 18, OR more than 6000 on a
                // recurring premium, OR more than 50000 on a single payment. For example, a
                // quarterly premium of 1600 gives 6400 and triggers the block. A single premium of
                // 40000 does not trigger it for an adult.
                if ((_person.Lebensalter() < 18) || ((kapital > 6000) && (_produkt.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
                        || (kapital > 50000) && (_produkt.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)))
                {
                    BT_DruckInfo bausteinInfo = new BT_DruckInfo("_100A4d.1")
                    {
                        VariantenNrInReport = 136,
                        Abstand = BT_BausteinAbstand.ZweiZeilen,
                        AnGruppeAnhaengen = true,
                        FussBaustein = _fuss
                    };
                    if (_fuss != null)
                        bausteinInfo.FussBaustein = _fuss;
                    bausteinInfo.AnGruppeAnhaengen = true;
                    // Only the first partner relationship is used. Sonstiges_10 prints its
                    // free-text description, while any other type is converted to text by
                    // BT_EnumToString.
                    if (_person.Partnerbeziehung.Count > 0)
                    {
                        if (_person.Partnerbeziehung.FirstOrDefault().Art == BT_EnumPartnerbeziehungBasis.Sonstiges_10)
                            bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Verwandtschaft", _person.Partnerbeziehung.FirstOrDefault().SonstigePartnerbeziehung));
                        else
                            bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Verwandtschaft", BT_EnumToString.Partnerbeziehung(_person.Partnerbeziehung.FirstOrDefault().Art)));
                    }
                    else
                    {
                            // Without any relationship, an empty field is added whose
                            // FormularfeldBleiben is the inverse of _antragCloud.
                            bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Verwandtschaft", "")
                                                            {
                                                                FeldBreite = 1330,
                                                                FormularfeldBleiben = !_antragCloud,
                                                                FeldName = "CA_VerwandtschaftVP" + _nrPerson
                                                            });
                    }
                    m_variantenListe.Add(bausteinInfo);
                }
            }
        }

        /// <summary>
        /// Residency block, added only when IstRecherchefragenErforderlich returns true for the
        /// person. Dates are printed as dd.MM.yyyy; missing values become empty fields whose
        /// FormularfeldBleiben is the inverse of _antragCloud.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4e(BT_Person _person, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            if (IstRecherchefragenErforderlich(_person))
            {
                BT_DruckInfo bausteinInfo = new BT_DruckInfo("0_A4e.1")
                {
                    VariantenNrInReport = 148,
                    Abstand = BT_BausteinAbstand.ZweiZeilen,
                    AnGruppeAnhaengen = true
                };
                if (_fuss != null)
                    bausteinInfo.FussBaustein = _fuss;

                // The person null checks inside the block keep the method from dereferencing a
                // null person once the block has been chosen.
                if ((_person != null) && (_person.InDeutschlandAnsaessigSeit_DateTime != null))
                {
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("WohnsitzDSeit", _person.InDeutschlandAnsaessigSeit_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("WohnsitzDSeit", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = !_antragCloud,
                        FeldName = "CA_WohnsitzDSeit" + _nrPerson
                    });
                }
                // AufenthaltenBis_DateTime entspricht AufenthaltBis (Sicht D)

                if ((_person != null) && (_person.AufenthaltenBisDateTime() != null))
                {
                    // The end of stay is chosen in priority order. A value from
                    // AufenthaltenBisDateTime wins first. Then comes the work permit expiry,
                    // unless it equals DateTime.MaxValue.Date, which prints "unbegrenzt". Only
                    // when neither exists is an empty field added.
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("AufenthaltBis", _person.AufenthaltenBisDateTime().Value.ToString("dd.MM.yyyy")));
                }
                else if ((_person != null) && (_person.ArbeitsgenehmigungGueltigBis_DateTime != null) && (_person.ArbeitsgenehmigungGueltigBis_DateTime != DateTime.MaxValue.Date))
                {
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("AufenthaltBis", _person.ArbeitsgenehmigungGueltigBis_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else if ((_person != null) &&
                         (_person.ArbeitsgenehmigungGueltigBis_DateTime != null) &&
                         (_person.ArbeitsgenehmigungGueltigBis_DateTime == DateTime.MaxValue.Date))
                {
                    // DateTime.MaxValue.Date works as an unlimited marker for the work permit, so
                    // it is never printed as a real date.
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("AufenthaltBis", "unbegrenzt"));
                }
                else
                {
                    bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("AufenthaltBis", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = !_antragCloud,
                        FeldName = "CA_AufenthaltenBis" + _nrPerson
                    });
                }
                m_variantenListe.Add(bausteinInfo);
            }
        }

        /// <summary>
        /// Name, title and gender block for the person passed in; the field names carry the MVP
        /// prefix. A null person adds nothing.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4f(BT_Person _person, BT_DruckInfo _fuss, Int32 _nrPerson)
        {
            if (_person == null)
                return;

            BT_DruckInfo bausteinInfo = new BT_DruckInfo("0_A4f.1")
            {
                VariantenNrInReport = 910,
                Abstand = BT_BausteinAbstand.ZweiZeilen,
                AnGruppeAnhaengen = true,
            };
            if (_fuss != null)
                bausteinInfo.FussBaustein = _fuss;

            // Unlike the other blocks, the variables are collected in a local list and attached to
            // the descriptor only after filling.
            List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>();

            // Known name parts are printed as plain values without a FeldName. A null or
            // whitespace name part becomes an empty 480-wide field that always stays fillable.
            if (String.IsNullOrWhiteSpace(_person.Name))
            {
                VariablenListe.Add(new BT_DruckVarWert("Nachname", "")
                                   {
                                       FeldBreite = 480,
                                       FormularfeldBleiben = true,
                                       FeldName = "CA_NachnameMVP" + _nrPerson
                                   });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Nachname", _person.Name));
            }
            if (String.IsNullOrWhiteSpace(_person.Vorname))
            {
                VariablenListe.Add(new BT_DruckVarWert("Vorname", "")
                                   {
                                       FeldBreite = 480,
                                       FormularfeldBleiben = true,
                                       FeldName = "CA_VornameMVP" + _nrPerson
                                   });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname));
            }
            if (String.IsNullOrWhiteSpace(_person.Titel))
            {
                VariablenListe.Add(new BT_DruckVarWert("Titel", "")
                                   {
                                       FeldBreite = 480,
                                       FormularfeldBleiben = true,
                                       FeldName = "CA_TitelMVP" + _nrPerson
                                   });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Titel", _person.Titel));
            }
            // Geschlecht takes precedence over Anrede. Male or female sets one of KMann and KFrau
            // to 1 and the other to 0, both under the same FeldName. A Geschlecht value other than
            // these two adds no gender checkbox at all.
            if (_person.Geschlecht != null)
            {
                switch (_person.Geschlecht)
                {
                    case (BT_ST_Geschlecht.Maennlich_1):
                        VariablenListe.Add(new BT_DruckVarWert("KMann", 1)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        break;
                    case (BT_ST_Geschlecht.Weiblich_2):
                        VariablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        break;
                }
            }
            else if ((_person.Anrede != null) && _person.Anrede != null)
            {
                switch (_person.Anrede)
                {
                    case (BT_ST_Anredeschluessel.Herr_1):
                        VariablenListe.Add(new BT_DruckVarWert("KMann", 1)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        break;
                    // Both Frau and Firma salutations tick KFrau. A Herr salutation ticks KMann,
                    // and other salutation values add no gender checkbox.
                    case (BT_ST_Anredeschluessel.Frau_2):
                    case (BT_ST_Anredeschluessel.Firma_3):
                        VariablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                                           {
                                               Checkbox = true,
                                               FeldName = "CA_KGeschlechtMVP" + _nrPerson
                                           });
                        break;
                }
            }
            else
            {
                // With neither gender nor salutation known, both checkboxes are unticked and
                // forced to stay fillable.
                VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KGeschlechtMVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
                VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                                   {
                                       Checkbox = true,
                                       FeldName = "CA_KGeschlechtMVP" + _nrPerson,
                                       FormularfeldBleiben = true
                                   });
            }
            bausteinInfo.VariablenListe = VariablenListe;

            m_variantenListe.Add(bausteinInfo);
        }

        #endregion
    }
}
