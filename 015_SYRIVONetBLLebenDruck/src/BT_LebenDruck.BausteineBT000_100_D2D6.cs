/*
 * Builds the signature sections of a life and provider application printout by choosing text
 * blocks and appending them, in print order, to the shared m_variantenListe.
 * LiefereBausteinBT000_100_D2 chooses the application-signature block from the product type or
 * from the ages of the insured person and the policyholder. It then fills the signature fields,
 * place and date, and may add a block for a second insured person. LiefereBausteinBT000_100_D6
 * does the same for the consumer-information acknowledgement. Both call
 * LiefereBausteinBT00_100_Z94, which itself appends to m_variantenListe, and then set group flags
 * on m_variantenListe.Last(), so the order of the appends decides which entry opens or closes a
 * group.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// eigene Druck-Klasse für Lebensversicherung und Versorgerleistung
    /// </summary>
	public partial class BT_LebenDruck : BT_LebenBasis
	{
        #region Kundenaspekte
        /// <summary>
        /// Baustein zur ordnungsgemässen Antragstellung.
        /// Der Standardinhalt ist hier den Lebensversicherungen gewidmet. Für die Versorger wird der Text um einige Stellen erweitert.
        /// Ausfüllhinweise: Die Unterschrift(en) des Antragstellers/ der versicherten Person/ des gesetzlichen Vertreters ist bzw. sind immer erforderlich.
        /// </summary>
        /// <param name="_prod">Das aktuelle Produkt </param>
        /// <param name="_druckInfFuss">Fusszeilenbaustein </param>
        /// <param name="_fuerWen">Erläuterungstext, der an den Baustein Z94 weitergegeben wird</param>
        /// <param name="_ergaenzung"> Optionale Ergänzung der Feldnamen der Unterschriften </param>
        void LiefereBausteinBT000_100_D2(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, String _fuerWen, String _ergaenzung = "")
        {
            //hol dir den Antrag
            BT_Antrag antrag = TAA as BT_Antrag;
            // Stays null when no case below matches, and then no signature block is appended at
            // all.
            BT_DruckInfoGruppen dig = null; // benötigt 
            BT_DruckInfoErweitert die = null;
            BT_DruckInfo di;
            // The insured person is read before any branch and dereferenced unconditionally in the
            // age branch and after it, so the product must have one in PartnerListe.
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mitVersPers = _prod.GetMitVersichertePersonHV(PartnerListe);
            BT_Elementarprodukt hauptVers = _prod.GetHauptVersicherung();
            // Only the age branch sets this, to the Z94 entry that opens the group; later steps
            // use a non-null value to tell that branch apart from the product-type branches.
            BT_DruckInfo dberzwischen = null;
            // Product-type cases are checked before any age logic and take precedence: a Wertkonto
            // product never reaches the Bav or age checks.
            if (_prod.IstWertkonto())
            {
                dig = new BT_DruckInfoGruppen("0_D2.16") { VariantenNrInReport = 465, Abstand = BT_BausteinAbstand.EineZeile, ZusatzInfo = BT_BausteinZusatzInfo.NichtIn101, };
            }
            else if (_prod.IstBav())
            {
                dig = new BT_DruckInfoGruppen("0_D2.13") { VariantenNrInReport = 462, Abstand = BT_BausteinAbstand.EineZeile, ZusatzInfo = BT_BausteinZusatzInfo.NichtIn101, };
            }
            else if (_prod.IstKapitalisierungsTarif())
            {
                // For a capitalisation tariff, a TarifEndung value of 4 for argument 1 selects
                // 10_D1.2. Otherwise a value below 2800 for argument 4 selects 10_D1.1, so 2750
                // gives 10_D1.1. At 2800 or above, and with neither match, dig stays null.
                if (TarifEndung(hauptVers, 1) == 4)
                    dig = new BT_DruckInfoGruppen("10_D1.2") { VariantenNrInReport = 7591, Abstand = BT_BausteinAbstand.EineZeile, };
                else if (TarifEndung(hauptVers, 4) < 2800)
                    dig = new BT_DruckInfoGruppen("10_D1.1") { VariantenNrInReport = 7590, Abstand = BT_BausteinAbstand.EineZeile, };
            }
            else
            {
                // Lebensalter returns a nullable int, so every age comparison below is false when
                // the age is unknown.
                int? vpAlter = vp.Lebensalter();
                // Null when the policyholder is missing or is not a BT_Person, which the code then
                // treats as having no policyholder age.
                int? VersnehmerAlter = (VersicherungsNehmer as BT_Person)?.Lebensalter();
                // Z94 appends its own entry to m_variantenListe before the signature block, so
                // Last() on the next line returns that entry.
                LiefereBausteinBT00_100_Z94(_prod, antrag, BT_BausteinAbstand.EineZeile, _druckInfFuss, _fuerWen);
                dberzwischen = m_variantenListe.Last();
                dberzwischen.ErsterBausteinInGruppe = true;
                dberzwischen.AnGruppeAnhaengen = true;
                // When the insured person is the customer, only their own age matters: 18 or more
                // gives 0_D2.1, 16 or 17 gives 0_D2.5, anything else gives 0_D2.9, including an
                // unknown age.
                if (vp.PartnerID == Kunde.PartnerID)
                {
                    if (vpAlter >= 18)
                        dig = new BT_DruckInfoGruppen("0_D2.1") { VariantenNrInReport = 450, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand, };
                    else if (vpAlter >= 16)
                        dig = new BT_DruckInfoGruppen("0_D2.5") { VariantenNrInReport = 454, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                    else
                        dig = new BT_DruckInfoGruppen("0_D2.9") { VariantenNrInReport = 458, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand, };
                }
                else
                {
                    // An unknown policyholder age, or one of 0, chooses the blocks by the insured
                    // person's age alone: 18 or more gives 0_D2.6, 16 or 17 gives 0_D2.7, anything
                    // else gives 0_D2.8.
                    if (VersnehmerAlter == null || VersnehmerAlter == 0)
                    {
                        if (vpAlter >= 18)
                            dig = new BT_DruckInfoGruppen("0_D2.6") { VariantenNrInReport = 455, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                        else if (vpAlter >= 16)
                            dig = new BT_DruckInfoGruppen("0_D2.7") { VariantenNrInReport = 456, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                        else
                            dig = new BT_DruckInfoGruppen("0_D2.8") { VariantenNrInReport = 457, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                    }
                    else
                    {
                        // Both adults give 0_D2.2. The chain below then checks combinations by
                        // falling through. An adult policyholder with an insured person of 17
                        // gives 0_D2.3, and with one of 10 gives 0_D2.4. A policyholder of 17 with
                        // an insured adult gives 0_D2.6.
                        if (vpAlter >= 18 && VersnehmerAlter >= 18)
                            dig = new BT_DruckInfoGruppen("0_D2.2") { VariantenNrInReport = 451, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                        else
                        {
                            if (VersnehmerAlter >= 18 && vpAlter >= 16)
                                dig = new BT_DruckInfoGruppen("0_D2.3") { VariantenNrInReport = 452, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                            else
                            {
                                if (VersnehmerAlter >= 18 && vpAlter <= 15)
                                    dig = new BT_DruckInfoGruppen("0_D2.4") { VariantenNrInReport = 453, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                else
                                {
                                    if (VersnehmerAlter >= 16 && vpAlter >= 18)
                                        dig = new BT_DruckInfoGruppen("0_D2.6") { VariantenNrInReport = 455, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                    else
                                    {
                                        // Once policyholder adult cases are excluded, a
                                        // policyholder of 16 or 17 with an insured person of 16 or
                                        // 17 gives 0_D2.7, and with one aged 15 or younger gives
                                        // 0_D2.8.
                                        if (vpAlter >= 16 && VersnehmerAlter >= 16)
                                            dig = new BT_DruckInfoGruppen("0_D2.7") { VariantenNrInReport = 456, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                        else if (VersnehmerAlter >= 16 && vpAlter <= 15)
                                            dig = new BT_DruckInfoGruppen("0_D2.8") { VariantenNrInReport = 457, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                        else
                                        {
                                            // A policyholder aged 15 or younger gives 0_D2.10,
                                            // 0_D2.11 or 0_D2.12 by the insured person's age. If
                                            // the insured person's age is unknown while the
                                            // policyholder's is known, no condition in this chain
                                            // holds and dig stays null.
                                            if (VersnehmerAlter <= 15 && vpAlter >= 18)
                                                dig = new BT_DruckInfoGruppen("0_D2.10") { VariantenNrInReport = 459, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                            else if (VersnehmerAlter <= 15 && vpAlter >= 16)
                                                dig = new BT_DruckInfoGruppen("0_D2.11") { VariantenNrInReport = 460, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                            else if (vpAlter <= 15 && VersnehmerAlter <= 15)
                                                dig = new BT_DruckInfoGruppen("0_D2.12") { VariantenNrInReport = 461, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (dig != null)
            {
                if (_druckInfFuss != null)
                    dig.FussBaustein = _druckInfFuss;
                // The text returned for Z95 decides the quick-info label of the policyholder
                // signature field: text containing "Versorger" marks a provider. The same text is
                // appended to the legal-representative label.
                if (LiefereVariableBT000_100_Z95(_prod).Contains("Versorger"))
                {
                    // Every signature field name gets _ergaenzung appended, which lets the same
                    // block be printed more than once with distinct form field names.
                    dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VN") { FeldQuickInfo = "Versicherter Versorger", FeldName = "Unterschrift_Antrag_VN" + _ergaenzung });
                }
                else
                    dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VN") { FeldQuickInfo = "Antragsteller", FeldName = "Unterschrift_Antrag_VN" + _ergaenzung });
                dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_GV_VN") { FeldQuickInfo = "Gesetzlicher Vertreter " + LiefereVariableBT000_100_Z95(_prod), FeldName = "Unterschrift_Antrag_GV_VN" + _ergaenzung });
                // The Z96 text chooses the label for the insured person's signature: provider,
                // child, or a plain insured person, checked in that order.
                if (LiefereVariableBT000_100_Z96(_prod).Contains("Versorger"))
                {
                    dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP") { FeldQuickInfo = "Versicherter Versorger", FeldName = "Unterschrift_Antrag_VP" + _ergaenzung });
                }
                else if (LiefereVariableBT000_100_Z96(_prod).Contains("Kindes"))
                {
                    dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP") { FeldQuickInfo = "Versichertes Kind", FeldName = "Unterschrift_Antrag_VP" + _ergaenzung });
                }
                else
                    dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP") { FeldQuickInfo = "Versicherte Person", FeldName = "Unterschrift_Antrag_VP" + _ergaenzung });
                dig.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_GV_VP") { FeldQuickInfo = "Gesetzlicher Vertreter " + LiefereVariableBT000_100_Z96(_prod), FeldName = "Unterschrift_Antrag_V_VP" + _ergaenzung });

                // The Z95 and Z96 texts are also passed as print variables, besides being folded
                // into the labels above.
                dig.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z95", LiefereVariableBT000_100_Z95(_prod)));
                dig.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z96", LiefereVariableBT000_100_Z96(_prod)));
                // For an insured person under 16 the insured person's own signature element is
                // deleted from the group. An unknown age compares false, so the field is kept.
                if (vp.Lebensalter() < 16)
                {
                    die = new BT_DruckInfoErweitert("Unterschrift_Antrag_VP") { ZusatzInfo = BT_BausteinZusatzInfo.EUSPERRUNG, DeleteObj = true, };
                    dig.AddGruppeelemente(die);
                }
                // The legal-representative signature for the insured person is deleted whenever
                // the person reports that none is needed.
                if (!vp.IstUnterschriftGesetzlicherVertreterNoetig())
                {
                    die = new BT_DruckInfoErweitert("Unterschrift_Antrag_GV_VP") { ZusatzInfo = BT_BausteinZusatzInfo.EUSPERRUNG, DeleteObj = true, };
                    dig.AddGruppeelemente(die);
                }

                if (_druckInfFuss != null)
                    dig.FussBaustein = _druckInfFuss;
                // A stored place is printed and stays an editable form field only when
                // _antragCloud is set. Without one, an empty form field 530 wide is always left to
                // fill in by hand.
                if (antrag != null &&  !String.IsNullOrWhiteSpace(antrag.Antragsort))
                    dig.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", antrag.Antragsort) { FormularfeldBleiben = _antragCloud });
                else
                    dig.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "") { FeldBreite = 530, FormularfeldBleiben = true });
                // A stored date is printed as day.month.year with two-digit day and month and a
                // four-digit year. Otherwise an empty fillable field named
                // CA_Antrags_DatumUnterschrift is left.
                if (antrag != null && antrag.Antragsdatum_DateTime != null)
                    dig.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")) { FormularfeldBleiben = _antragCloud, FeldBreite = 530 });
                else
                    dig.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "") { FormularfeldBleiben = true, FeldBreite = 530, FeldName = "CA_Antrags_DatumUnterschrift" });
                // In the age branch the signature block joins the group opened by the Z94 entry.
                if (dberzwischen != null)
                {
                    dig.AnGruppeAnhaengen = true;
                }
                m_variantenListe.Add(dig);
            }
            // A second insured person is handled for joint-life main insurances. It is also
            // handled for a TarifEndung value of 6 combined with IstBieneMaja, and for a value of
            // 5 or 6 combined with a pension tariff.
            if (hauptVers.HatVerbundeneLeben() || (TarifEndung(hauptVers, 1) == 6 && hauptVers.IstBieneMaja()) || ((TarifEndung(hauptVers, 1) == 6 || TarifEndung(hauptVers, 1) == 5) && hauptVers.IstRententarif()))
            {
                // The block is only added when mitversicherterPerson is set; the person used below
                // is the one the product returns.
                if (mitversicherterPerson != null)
                {
                    // für 2. VP sollen diese beiden ebenso gelten
                    if (mitVersPers.IstUnterschriftGesetzlicherVertreterNoetig())
                    {
                        int? i = null;
                        // Without a birth date the age stays null, the test i < 16 is false, and
                        // 0_D2a.3 is chosen. An age of 12 gives 0_D2a.4, an age of 16 gives
                        // 0_D2a.3, and no need for a representative gives 0_D2a.2.
                        if (mitVersPers.Geburtsdatum_DateTime != null) i = mitVersPers.Lebensalter();

                        if (i < 16)
                        {
                            di = new BT_DruckInfo("0_D2a.4") { VariantenNrInReport = 482, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                        }
                        else
                            di = new BT_DruckInfo("0_D2a.3") { VariantenNrInReport = 481, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                    }
                    else
                        di = new BT_DruckInfo("0_D2a.2") { VariantenNrInReport = 480, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand };
                    if (_druckInfFuss != null)
                        di.FussBaustein = _druckInfFuss;
                    di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z97", LiefereVariableBT000_100_Z97(_prod)));
                    // For an IstBieneMaja product the second signature is labelled as the insured
                    // child instead of a second insured person.
                    if(_prod.IstBieneMaja())
                        di.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP2") { FeldQuickInfo = "Versichertes Kind", FeldName = "Unterschrift_Antrag_VP2" + _ergaenzung });
                    else
                        di.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP2") { FeldQuickInfo = "2. Versicherte Person", FeldName = "Unterschrift_Antrag_VP2" + _ergaenzung });
                    di.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_Antrag_VP2_GV") { FeldQuickInfo = "Gesetzlicher Vertreter " + LiefereVariableBT000_100_Z97(_prod), FeldName = "Unterschrift_Antrag_GV_VP2" + _ergaenzung });
                    // In the age branch this block is the last one of the group started by the Z94
                    // entry.
                    if (dberzwischen != null)
                    {
                        di.LetzterBausteinInGruppe = true;
                        di.AnGruppeAnhaengen = true;
                    }
                    m_variantenListe.Add(di);
                    // Returning here skips the generic group closing below, since the
                    // second-person block already closes the group when there is one.
                    return;
                }
            }
			// Der Fuss kommt zum jetzigen Zeitpunkt immer an Block0 oder Block5. 
			// Es ist nicht Sinn der Sache, dass der vorhergehende Block einen Abstand von diesem 
			// Block0 zum Fuss von 5 Zeilen gesetzt bekommt
            di = m_variantenListe.Last();
            // Only an entry that belongs to a group is marked as its last one. When no signature
            // block was appended, the entry checked is whatever was appended earlier, such as the
            // Z94 entry, and on an empty list Last throws.
            if (di.AnGruppeAnhaengen == true)
			{
				di.LetzterBausteinInGruppe = true;
			}
        }
        /// <summary>
        /// Baustein 0_D6: Verbraucherinformationen mit den Unterschriften des Antragstellers und ggf. des gesetzlichen Vertreters.
        /// </summary>
        /// <param name="_prod">Aktuelles Produkt</param>
        /// <param name="_druckInfFuss">Fusszeile</param>
        void LiefereBausteinBT000_100_D6(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // Null when TAA is not a BT_Antrag; it is only passed on to Z94 here.
            BT_Antrag antrag = TAA as BT_Antrag;
            BT_DruckInfo di;
            // A Wertkonto product gets only 0_D6.2, with no Z102 text, no Z94 entry and no
            // policyholder signature block.
            if (_prod.IstWertkonto())
            {
                di = new BT_DruckInfoGruppen("0_D6.2") { VariantenNrInReport = 38, Abstand = BT_BausteinAbstand.EineZeile, };
            }
            else
            {
                di = new BT_DruckInfoGruppen("0_D6.1a") { VariantenNrInReport = 32, Abstand = BT_BausteinAbstand.EineZeile, };
                string _zeileBT102 = "Verbraucherinformationen";
                // The first BU rider is used. Without one, the main insurance itself is used when
                // the product is IBU, SBU or SGU. The cast yields null when the main insurance is
                // not a BT_ArbeitskraftAbsicherung.
                BT_ArbeitskraftAbsicherung bU = _prod.GetBUZen().FirstOrDefault();
                if (bU == null)
                {
                    if (_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu())
                        bU = _prod.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung;
                }
                if (bU != null)
                {
                    // The Strixner IV suffix, with its surrounding spaces, is added only when
                    // TrixiJN is explicitly true and TarifEndung for argument 4 is at least 2900.
                    // For example 2950 adds it and 2899 does not.
                    if (bU.TrixiJN != null)
                    {
                        if ((bool)bU.TrixiJN)
                        {
                            int? eNr = TarifEndung(_prod.GetHauptVersicherung(), 4);
                            if (eNr >= 2900)
                                _zeileBT102 += " einschließlich der Strixner IV® ";
                        }
                    }
                }
                di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z102", _zeileBT102));
            }
            if (_druckInfFuss != null)
                di.FussBaustein = _druckInfFuss;
            // This block opens the group; every later entry of this method is appended to the same
            // group.
            di.ErsterBausteinInGruppe = true;
            di.AnGruppeAnhaengen = true;
            m_variantenListe.Add(di);
            if (!_prod.IstWertkonto())
            {
                // Z94 appends its entry with "Verbraucherinformationen" as the explanatory text.
                // Last() is that entry, which is flagged to join the group.
                LiefereBausteinBT00_100_Z94(_prod, antrag, BT_BausteinAbstand.NoetigeZeilenAbstand, _druckInfFuss, "Verbraucherinformationen");
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                di = new BT_DruckInfoGruppen("0_D6.1b") { VariantenNrInReport = 39, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand, AnGruppeAnhaengen = true };
                if (_druckInfFuss != null)
                    di.FussBaustein = _druckInfFuss;
                // The policyholder signature for the consumer information is placed after the Z94
                // entry in print order.
                di.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_VVG_VN") { FeldQuickInfo = "Antragsteller/Zeichnungsberechtigter" });
                di.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z95", LiefereVariableBT000_100_Z95(_prod)));
                m_variantenListe.Add(di);
            }
            // For entry ages under 18 a legal-representative signature block is added, except for
            // capitalisation tariffs. An unknown entry age compares false and adds nothing.
            if (!_prod.IstKapitalisierungsTarif() && BT_EintrittsalterHV.Eintrittsalter(_prod, KundeAlsPerson) < 18)
            {
                BT_DruckInfo dbeh = new BT_DruckInfo("0_100D4.2") { VariantenNrInReport = 35, Abstand = BT_BausteinAbstand.NoetigeZeilenAbstand, };
                if (_druckInfFuss != null)
                    dbeh.FussBaustein = _druckInfFuss;
                dbeh.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_VVG_VN_GV") { FeldQuickInfo = "Gesetzlicher Vertreter" });
                dbeh.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z95", LiefereVariableBT000_100_Z95(_prod)));
                dbeh.AnGruppeAnhaengen = true;
                m_variantenListe.Add(dbeh);
            }
            // Closes the group on whichever entry was appended last. For a Wertkonto product
            // without the minor block, that is the opening block itself, so it is both first and
            // last.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }

        #endregion
    }
}
