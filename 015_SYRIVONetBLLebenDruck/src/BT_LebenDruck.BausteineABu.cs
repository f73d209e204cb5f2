/*
 * Appends the A.BU print blocks for a life product's occupational-disability, accident and related
 * riders to the shared m_variantenListe. Each block is a BT_DruckInfo with a block key, a
 * VariantenNrInReport and, where set, font size, spacing and field values. AnhaengenBaustein_ABu1
 * and AnhaengenBaustein_ABu1_Ur first check whether the product has matching coverage for the
 * person and add nothing otherwise; they then add a main block followed by optional premium-waiver
 * (1a) and pension (1b) sub-blocks. AnhaengenBaustein_ABu1_Ur_Sh1_Tz1_Rz1_Uz1 runs both in that
 * order and then appends NESZ and SH blocks, so the list order follows the call order.
 * AnhaengenBaustein_ABu2 builds a grouped questionnaire block whose variant and table adjustments
 * depend on BAV, the scoring-question setting and which of the person's occupational data are
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
	    /// <summary>
	    /// Appends up to three blocks for the person's BU coverage, in this order: one main
	    /// A.BU.1.x block, then at most one 1a block, then at most one 1b block. A non-null
	    /// _schriftgroesse sets the font and also switches the main block's spacing to one line.
	    /// _anGruppeAnhaengen is copied onto every block added here.
	    /// </summary>
	    public void AnhaengenBaustein_ABu1(BT_Produkt _prod, BT_Person _person, int? _schriftgroesse, bool _anGruppeAnhaengen = false)
		{
		    _prod.HatBuz(_person);
		    _prod.HatBuzC(_person);
		    _prod.HatEuz(_person);
		    _prod.HatBaz(_person);
		    _prod.HatSchuelerBU(PersonenListe);
		    //Prüft, ob eine BU Absicherung vorhanden ist, ansonsten wird keine ABU gesetzt.
		    if (!(_prod.HatBuz(_person)) && !(_prod.HatBuzC(_person)) &&
                (!(_prod.HatSchuelerBU(PersonenListe)) || (_prod.IstIbu()) || (_prod.IstSbu())) &&
                (!(_prod.HatEuz(_person)) && !(_prod.HatBaz(_person))))
		    {
			    // Reached when the person has none of Buz, BuzC, Euz or Baz, and either has no
			    // pupil BU or the product is Ibu or Sbu. In that case nothing is appended at all,
			    // including the 1a and 1b blocks.
			    return;
		    }
			
		    string abu = null;
            int variantenNr = 0;
		    //zur Bestimmung der VersicherungssummenSchwankung wird von der BU / Rente kommend ausgegangen. Ist eine davon nicht da, wird die nächst niedrigere Leistung abgeprüft. Vorhandene Leistung wird als Variable "leistung" gesetzt
            BT_ArbeitskraftAbsicherung leistung = null;
            // Takes the first non-null benefit in the order BuzRenteR, Ra, Rd, RR,
            // BeitragsbefreiungBp, BeitragsbefreiungB. leistung stays null if none exists, and it
            // is read only by the IstNbl test below, where null makes that branch false.
            if (_prod.GetBuzRenteR(_person) != null)
		    {
			    leistung =_prod.GetBuzRenteR(_person);
		    }
		    else if (_prod.GetBuzRenteRa(_person) != null)
		    {
			    leistung =_prod.GetBuzRenteRa(_person);
		    }
		    else if (_prod.GetBuzRenteRd(_person) != null)
		    {
			    leistung =_prod.GetBuzRenteRd(_person);
		    }
		    else if (_prod.GetBuzRenteRR(_person) != null)
		    {
			    leistung =_prod.GetBuzRenteRR(_person);
		    }
		    else if (_prod.GetBeitragsbefreiungBp(_person) != null)
		    {
			    leistung =_prod.GetBeitragsbefreiungBp(_person);
		    }
		    else if (_prod.GetBeitragsbefreiungB(_person) != null)
		    {
			    leistung =_prod.GetBeitragsbefreiungB(_person);
		    }

		    // normaler Schüler
		    if (_prod.HatSchuelerBU(PersonenListe))
		    {
			    // The branch order sets priority: a pupil BU beats every other rider, then Nbl
			    // with a BuzC benefit, then Euz, Baz and BuzC, with A.BU.1.2/5000 as the fallback.
			    // Example: a person with both Euz and Baz gets A.BU.1.7/5005. Unlike the
			    // early-return check, this test does not exclude Ibu or Sbu.
			    abu = "A.BU.1.9";
			    variantenNr = 5007;
		    }
		    else if (_prod.IstNbl() && (leistung != null && leistung.IstBuzC()))
		    {
			    abu = "A.BU.1.13";
			    variantenNr = 5011;
		    }
		    else if (_prod.HatEuz(_person))
		    {
			    abu = "A.BU.1.7";
                variantenNr = 5005;
		    }
		    else if (_prod.HatBaz(_person))
		    {
			    abu = "A.BU.1.6";
                variantenNr = 5004;
		    }
		    else if (_prod.HatBuzC(_person))
		    {
			    abu = "A.BU.1.3";
                variantenNr = 5001;
		    }
		    else
		    {
			    abu = "A.BU.1.2";
                variantenNr = 5000;
		    }
		
		    // The key and variant number chosen above go into a BT_DruckInfoErweitert bound to the
		    // BT_Leben_A.elmevex layout; ZusatzInfo is Leer for this block whatever the input.
		    BT_DruckInfo druckInfoAbu1 = new BT_DruckInfoErweitert(abu)
				    {	
						    VariantenNrInReport =variantenNr,
						    ElmevexName = "BT_Leben_A.elmevex", 
						    ZusatzInfo = BT_BausteinZusatzInfo.Leer
				    };
			
		    // Spacing depends only on whether a font size was passed: one line with an explicit
		    // size, none without.
		    if (_schriftgroesse != null)
		    {
			    druckInfoAbu1.Abstand = BT_BausteinAbstand.EineZeile;
		    }
		    else
		    {
			    druckInfoAbu1.Abstand = BT_BausteinAbstand.KeinAbstand;
		    }
			
		    // The LiefereTextVariable helpers supply the field values; Z2 and BT005_Z4 depend on
		    // the person, while Z4 and Z12 depend only on the product.
		    List<BT_DruckVarWert> variablenListeAbu1 = new List<BT_DruckVarWert>()
		    {
				    new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)),
				    new BT_DruckVarWert("BT000_ZVS.Z4", LiefereTextVariableBt000_ZvsZ4(_prod)),
				    new BT_DruckVarWert("BT000_ZVS.Z12", LiefereTextVariableBt000_ZvsZ12(_prod)),
		    };
		    variablenListeAbu1.Add(new BT_DruckVarWert("BT005_Z4", LiefereTextVariableBt005_Z4(_prod, _person)));
			
		    if (_schriftgroesse != null)
		    {
                druckInfoAbu1.SchriftsetzenJa = true;
				druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
		    }
			
		    druckInfoAbu1.VariablenListe = variablenListeAbu1;
		    druckInfoAbu1.AnGruppeAnhaengen = _anGruppeAnhaengen;
		
		    // The main block is added before the sub-blocks so that it precedes them in
		    // m_variantenListe; the variable is then cleared and reused for the 1a block.
		    m_variantenListe.Add(druckInfoAbu1);
		    druckInfoAbu1 = null;

		    // Premium-waiver sub-block: Ibu, Sbu or an Sgu main insurance gives A.BU.1a.3/5022;
		    // otherwise BpJn gives 1a.2/5021; otherwise BJn gives 1a.1/5020. With none of these,
		    // no 1a block is added. Sub-blocks use one-line spacing whether or not a font size is
		    // given.
		    if (_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu())
            {
		        druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1a.3")
		        {
		            VariantenNrInReport = 5022,
                    Abstand = BT_BausteinAbstand.EineZeile,
		            AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		    else if (_prod.BpJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1a.2")
			    {
				    VariantenNrInReport = 5021,
			        Abstand = BT_BausteinAbstand.EineZeile,
                    AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		    else if (_prod.BJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1a.1")
			    {
				    VariantenNrInReport = 5020,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		
		    // Only the font is applied conditionally here, because spacing was already fixed when
		    // the object was built.
		    if (druckInfoAbu1 != null)
		    {
			    if (_schriftgroesse != null)
			    {
				    druckInfoAbu1.SchriftsetzenJa = true;
				    druckInfoAbu1.Schriftgroesse = (int) _schriftgroesse;
			    }
				
			    m_variantenListe.Add(druckInfoAbu1);
		    }
		
		    // Clearing the variable makes the 1b check start from null, so a person without a
		    // pension rider adds nothing instead of adding the 1a block a second time.
		    druckInfoAbu1 = null;
		    // Pension sub-block priority: RaJn gives 1b.3/5026, RdJn gives 1b.4/5027, RJn together
		    // with Baz gives 1b.5/5028, and RJn or RrJn gives 1b.2/5025. Example: RJn true without
		    // Baz falls through to A.BU.1b.2.
		    if (_prod.RaJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1b.3")
			    {
				    VariantenNrInReport = 5026,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		    else if (_prod.RdJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1b.4")
			    {
				    VariantenNrInReport = 5027,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		    else if (_prod.RJn(_person) && _prod.HatBaz(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1b.5")
			    {
				    VariantenNrInReport = 5028,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		    else if (_prod.RJn(_person) || _prod.RrJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfoErweitert("A.BU.1b.2")
			    {
				    VariantenNrInReport = 5025,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen,
                    ElmevexName = "BT_Leben_A.elmevex",
                    ZusatzInfo = BT_BausteinZusatzInfo.Leer
                };
		    }
		
		    if (druckInfoAbu1 != null)
		    {
				if (_schriftgroesse != null)
				{
					druckInfoAbu1.SchriftsetzenJa = true;
					druckInfoAbu1.Schriftgroesse = (int)_schriftgroesse;
				}
				
				m_variantenListe.Add(druckInfoAbu1);
		    }
	    }

	    /// <summary>
	    /// Accident counterpart of AnhaengenBaustein_ABu1. It adds A.BU.1.8/5006, then checks
	    /// separately for A.BU.1a.1 (UB) and A.BU.1b.2 (UR), so a person with both riders gets
	    /// three blocks. These are plain BT_DruckInfo objects without ElmevexName.
	    /// </summary>
	    public void AnhaengenBaustein_ABu1_Ur(BT_Produkt _prod, BT_Person _person, int? _schriftgroesse, bool _anGruppeAnhaengen =false)
	    {
		    // Wenn keine Person angegeben ist, dann die VP bzw. die hierin versicherte Person (wenn alt, Kind)
		    if (_person == null)
		    {
			    // A null _person is replaced by the insured person of the main insurance taken
			    // from PartnerListe; every later check and the Z2 value use that person.
			    _person = _prod.GetVersichertePersonHV(PartnerListe);
		    }
		    // Nothing is added unless the person has UR or UB.
		    if (!_prod.URJn(_person) && !(_prod.UBJn(_person)))
		    {
			    return;
		    }
		    //zur Bestimmung der VersicherungssummenSchwankung wird von der UB / Rente kommend ausgegangen. Ist eine davon nicht da, wird die nächst niedrigere Leistung abgeprüft. Vorhandene Leistung wird als Variable "leistung" gesetzt
		    BT_ArbeitskraftAbsicherung leistung = null;
		    if (_prod.GetUnfallrenteUR(_person) != null)
		    {
			    leistung =_prod.GetUnfallrenteUR(_person);
		    }
		    else
		    {
			    leistung =_prod.GetUnfallbeitragsbefreiungUB(_person);
		    }
		
		    // The main block starts with no spacing and carries only the Z2 field.
		    BT_DruckInfo druckInfoAbu1 = new BT_DruckInfo("A.BU.1.8")
            {					
			        Abstand = BT_BausteinAbstand.KeinAbstand,
			        VariantenNrInReport = 5006
            };
		    List<BT_DruckVarWert> variablenListeAbu1 = new List<BT_DruckVarWert>()
		    {
				    new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person))
		    };

		    // ZusatzInfo is set to Leer only when a font size is passed, unlike in
		    // AnhaengenBaustein_ABu1, where it is always set.
		    if (_schriftgroesse != null)
		    {
			    druckInfoAbu1.ZusatzInfo = BT_BausteinZusatzInfo.Leer;
                druckInfoAbu1.SchriftsetzenJa = true;
				druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
		    }
			
		    druckInfoAbu1.VariablenListe = variablenListeAbu1;
		    druckInfoAbu1.AnGruppeAnhaengen = _anGruppeAnhaengen;

		    m_variantenListe.Add(druckInfoAbu1);

		    // The UB and UR blocks are checked separately, not as an else-if chain, so both can
		    // follow the main block, with UB first.
		    if (_prod.UBJn(_person))
		    {
		        druckInfoAbu1 = new BT_DruckInfo("A.BU.1a.1")
		        {
		            Abstand = BT_BausteinAbstand.EineZeile,
		            VariantenNrInReport = 5020,
		            AnGruppeAnhaengen = _anGruppeAnhaengen
		        };
			
				if (_schriftgroesse != null)
				{
                    druckInfoAbu1.ZusatzInfo = BT_BausteinZusatzInfo.Leer;
                    druckInfoAbu1.SchriftsetzenJa = true;
                    druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
				}
				
				m_variantenListe.Add(druckInfoAbu1);
		    }
		    if (_prod.URJn(_person))
		    {
			    druckInfoAbu1 = new BT_DruckInfo("A.BU.1b.2")
			    {
				    VariantenNrInReport = 5025,
			        Abstand = BT_BausteinAbstand.EineZeile,
			        AnGruppeAnhaengen = _anGruppeAnhaengen
			    };
				
			    if (_schriftgroesse != null)
				{
                    druckInfoAbu1.ZusatzInfo = BT_BausteinZusatzInfo.Leer;
                    druckInfoAbu1.SchriftsetzenJa = true;
					druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
				}
				
				m_variantenListe.Add(druckInfoAbu1);
		    }
	    }

	    /// <summary>
	    /// Runs the BU blocks, then the accident blocks, then the NESZ and SH blocks, all with
	    /// _anGruppeAnhaengen left at false. _person is passed unchanged to each step, so the null
	    /// replacement inside AnhaengenBaustein_ABu1_Ur does not affect the other calls.
	    /// </summary>
	    public void AnhaengenBaustein_ABu1_Ur_Sh1_Tz1_Rz1_Uz1(BT_Produkt _prod, BT_Person _person, int? _schriftgroesse = null)
	    {
		    AnhaengenBaustein_ABu1(_prod, _person, _schriftgroesse);
			AnhaengenBaustein_ABu1_Ur(_prod, _person, _schriftgroesse);		

            // The NESZ check depends only on the product, not on the person.
            if (_prod.HatNESZ())
	        {
	            BT_DruckInfo druckInfoAbu1 = new BT_DruckInfo("A.NESZ1.1")
	            {
                    VariantenNrInReport = 5035,
                    Abstand = BT_BausteinAbstand.KeinAbstand
                };
               
				// Z2 is added to the new object's existing VariablenListe instead of assigning a
				// fresh list, as the other blocks do.
				druckInfoAbu1.VariablenListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));

                if (_schriftgroesse != null)
                {
                    druckInfoAbu1.ZusatzInfo = BT_BausteinZusatzInfo.Leer;
                    druckInfoAbu1.SchriftsetzenJa = true;
                    druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
                }

                m_variantenListe.Add(druckInfoAbu1);
            }

	        // The SH block A.SH.1.1/5030 has no spacing and the Z2 field, and is added only when
	        // SHJn holds for the person.
	        if (_prod.SHJn(_person))
	        {
				BT_DruckInfo druckInfoAbu1 = new BT_DruckInfo("A.SH.1.1")
				{
					VariantenNrInReport = 5030,
					Abstand = BT_BausteinAbstand.KeinAbstand
				};
				List<BT_DruckVarWert> variablenListeAbu1 = new List<BT_DruckVarWert>()
				{
					new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person))
				};

                if (_schriftgroesse != null)
                {
                    druckInfoAbu1.ZusatzInfo = BT_BausteinZusatzInfo.Leer;
                    druckInfoAbu1.SchriftsetzenJa = true;
                    druckInfoAbu1.Schriftgroesse = _schriftgroesse ?? 8;
                }

                druckInfoAbu1.VariablenListe = variablenListeAbu1;

				m_variantenListe.Add(druckInfoAbu1);
	        }
        }

	    #region AnhaengenBaustein_ABu2

	    /// <summary>
	    /// Adds at most one grouped questionnaire block (A.BU.2.x), with the person's occupational
	    /// answers as field values and table adjustments as group elements. Unlike the A.BU.1
	    /// methods, it takes no font size or group flag.
	    /// </summary>
	    public void AnhaengenBaustein_ABu2(BT_Produkt _prod, BT_Person _person)
		{
		    // abs becomes true for Buz, BuzC, Baz, Ibu, Sbu or an accident-BU rider, and the later
		    // checks can only clear it. Pupil or student BU, Sgu, or an SbuS/IbuS main insurance
		    // suppress the block even when such coverage exists.
		    bool abs = false;
            if (_prod.HatBuz(_person) || _prod.HatBuzC(_person) || _prod.HatBaz(_person) || _prod.IstIbu()
                || _prod.IstSbu() || _prod.HatUnfallBUZvsUR(_person))
            {
                abs = true;
            }

            if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
            {
                abs = false;
            }

            if (_prod.IstSgu())
            {
                abs = false;
            }
            if (_prod.GetHauptVersicherung().IstSbuS() || _prod.GetHauptVersicherung().IstIbuS())
            {
                abs = false;
            }


            if (!abs)
            {
                return;
            }

            BT_DruckInfoGruppen druckInfoABu2 = null;
		    // Computed before the person null checks below, with false as the second argument.
		    string scoringFragenAuswerten = BerufsStandScoringfragen(_person, false);

            //Berufstätigkeit abfragen
			String Beruf = "";
			// Each text below stays empty when the person, the Berufstaetigkeit or the individual
			// value is missing, and an empty text later prints as an empty field. Beruf is taken
			// from BeruflicheAusbildung.
			if (_person != null && _person.Berufstaetigkeit != null)
			{
				if (_person.Berufstaetigkeit.BeruflicheAusbildung != null)
				{
					Beruf = BT_EnumToString.BeruflicheAusbildung(_person.Berufstaetigkeit.BeruflicheAusbildung);
				}
			}

			//Ausbildung abfragen
			String Ausbildung = "";
			if (_person != null && _person.Ausbildung != null && _person.Ausbildung.HoechsterAbschluss != null)
			{
				Ausbildung = BT_EnumToString.HoechsterBildungsabschluss(_person.Ausbildung.HoechsterAbschluss, false);
			}

			//Bürotätigkeit abgefragt
			String Buerotaetigkeit = "";
			if (_person != null && _person.Berufstaetigkeit != null)
			{
				if (_person.Berufstaetigkeit.Buerotaetigkeit != null)
				{
					Buerotaetigkeit = BT_EnumToString.Buerotaetigkeit(_person.Berufstaetigkeit.Buerotaetigkeit);
				}
			}

			//Leitungsfunktion abfragen
			String Leitungsfunktion = "";
			if (_person != null && _person.Berufstaetigkeit != null)
			{
				if (_person.Berufstaetigkeit.Leitungsfunktion != null)
				{
					Leitungsfunktion = BT_EnumToString.Leitungsfuntion(_person.Berufstaetigkeit.Leitungsfunktion);
				}
			}
			
			//Raucher Status abfragen
			String Rauchend = "";

			// From here on _person is dereferenced without a null check, so the method needs a
			// non-null person once coverage exists. Only the first BT_Risiko entry counts:
			// Nichtraucher true gives "Nichtraucher", false or null gives "Raucher", and no entry
			// leaves the text empty.
			var risiko = _person.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
			if (risiko != null)
			{
				if (risiko.Nichtraucher == true)
				{
					Rauchend = "Nichtraucher";
				}
				else
				{
					Rauchend = "Raucher";
				}
			}
            			
			//Überprüfung wann welcher Fragebogen gedruckt werden muss, siehe auch im Word "doku ABU(BU)"
			if (_prod.IstBav())
			{
				// For BAV, A.BU.2.4/5052 is added only if at least one of the scoring text, Beruf,
				// Buerotaetigkeit or Rauchend is filled; Ausbildung and Leitungsfunktion do not
				// count. Example: with only Ausbildung set, no block is added.
				if (!String.IsNullOrWhiteSpace(scoringFragenAuswerten) || !String.IsNullOrWhiteSpace(Beruf) || !String.IsNullOrWhiteSpace(Buerotaetigkeit) || !String.IsNullOrWhiteSpace(Rauchend))
				{
                    druckInfoABu2 = new BT_DruckInfoGruppen("A.BU.2.4")
                    {
                        VariantenNrInReport = 5052,
                        Abstand = default(BT_BausteinAbstand)
                    };
				}
			}
			else if (!ScoringFragenAndrucken(_prod))
			{
			    // When ScoringFragenAndrucken is false, A.BU.2.3/5051 is used without checking
			    // whether any answer is filled.
			    druckInfoABu2 = new BT_DruckInfoGruppen("A.BU.2.3")
			    {
			        VariantenNrInReport = 5051,
			        Abstand = default(BT_BausteinAbstand)
			    };
            }
			else
			{
				if (!String.IsNullOrWhiteSpace(scoringFragenAuswerten) || !String.IsNullOrWhiteSpace(Beruf) || !String.IsNullOrWhiteSpace(Buerotaetigkeit) || !String.IsNullOrWhiteSpace(Rauchend))
				{
                    // Otherwise A.BU.2.1/5050 follows the same any-answer rule as the BAV case. If
                    // that rule fails, druckInfoABu2 stays null and nothing is appended.
                    druckInfoABu2 = new BT_DruckInfoGruppen("A.BU.2.1")
                    {
                        VariantenNrInReport = 5050,
                        Abstand = default(BT_BausteinAbstand)
                    };
                }
			}
            //Scoringfragen anhängen
            if (druckInfoABu2 != null)
		    {
                List<BT_DruckVarWert> variablenListeABu2 = new List<BT_DruckVarWert>();
			    // The list is attached first and filled afterwards; the Adds below reach the block
			    // because it holds this same list object.
			    druckInfoABu2.VariablenListe = variablenListeABu2;
		    
		        String sBranche = "";
                // The free-text branch is read only when the branch is Sonstige_9900. For any
                // other branch sBranche stays empty, and the branch table below is treated as
                // unanswered.
                if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Branche != null && _person.Berufstaetigkeit.Branche == BT_EnumBerufsBrancheBasis.Sonstige_9900 ) //9900 (sonstig)
		        {
		            if (_person.Berufstaetigkeit.SonstigeBranche != null)
		            {
		                sBranche = _person.Berufstaetigkeit.SonstigeBranche;
		            }
		        }

		        // The civil-servant and public-service checkboxes are set only when
		        // StellungImBeruf is present; each then gets exactly one of its Ja or Nein
		        // entries.
		        if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null )
					{
						//Die Frage ist nun ein Kann & im Druck optiert
						if (_person.IstBeamter())
						{
						    variablenListeABu2.Add(new BT_DruckVarWert("BeamterJa", 1){Checkbox = true});
                        }
					    else
					    {
					        variablenListeABu2.Add(new BT_DruckVarWert("BeamterNein", 1) { Checkbox = true });
					    }

						if (_person.IstOeffentlicherDienst())
						{
						    variablenListeABu2.Add(new BT_DruckVarWert("OedeJa", 1) { Checkbox = true });
						}
						else
						{
						    variablenListeABu2.Add(new BT_DruckVarWert("OedeNein", 1) { Checkbox = true });
						}
					}	
			
			    // Beruf -------------------
				if (!String.IsNullOrWhiteSpace(Beruf))
					{
						// Fields Z9, Z15, Z7, Z16, Z8 and Z10 are always added, with an empty
						// string when the answer is missing, so each placeholder receives a value.
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z9" , Beruf));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z9" , ""));
					}

				// Abschluss -------------------
				if (!String.IsNullOrWhiteSpace(Ausbildung))
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z15", Ausbildung));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z15", ""));
					}

				// Tätigkeit --------------------
				if (!String.IsNullOrWhiteSpace(Buerotaetigkeit))
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z7", Buerotaetigkeit));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z7", ""));
					}

				// Leitungsfunktion ---------------
				if (!String.IsNullOrWhiteSpace(Leitungsfunktion))
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z16", Leitungsfunktion));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z16", ""));
					}

				// Scoring Auswertung ----------------
				if (!String.IsNullOrWhiteSpace(scoringFragenAuswerten))
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z8", scoringFragenAuswerten));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z8", ""));
					}

				// Raucher -------------------
				if (!String.IsNullOrWhiteSpace(Rauchend))
					{
						// Z10 gets "ja" for a smoker and "nein" for a non-smoker.
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z10", (Rauchend == "Raucher" ? "ja" : "nein" )));
					}
				else
					{
						variablenListeABu2.Add(new BT_DruckVarWert("BT000_BU.Z10", ""));
					}

				//Falls die Abfrage im Scoring offen geblieben ist, wird die selbe Tabelle verwendet. Bei Feldern die offen geblieben sind wird eine bessere Lesbarkeit bzw. Leerzeile eingereiht, indem die Tabelle zusätzlich formatiert wird.
				if (String.IsNullOrWhiteSpace(sBranche))
				{
				    // With no free-text branch, a TabBranche table element flagged DeleteObj is
				    // attached to the group; otherwise the text fills BTA.BU.2.1_Z1.
				    BT_DruckInfoErweitert druckInfoTabBranche = new BT_DruckInfoErweitert("TabBranche")
				        { ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, DeleteObj = true };
				    druckInfoABu2.AddGruppeelemente(druckInfoTabBranche);
                }
				else
				{
					variablenListeABu2.Add(new BT_DruckVarWert("BTA.BU.2.1_Z1" ,sBranche));
				}
				//Falls die ABfrage im Scoring offen geblieben ist, wird die selbe Tabelle verwendet. Bei Feldern die offen geblieben sind wird eine bessere Lesbarkeit bzw. Leerzeile eingereiht, indem die Tabelle zusätzlich formatiert wird.
				var Sondersituation = "";
				if (_person.IstBeamter() || _person.IstOeffentlicherDienst())
				{
					Sondersituation = "";
				}
				if (!String.IsNullOrWhiteSpace(Sondersituation))
				{
				    variablenListeABu2.Add(new BT_DruckVarWert("BTA.BU.2.1_Z11", Sondersituation));
				}
				else
				{
				    // With an empty Sondersituation, a TabDienst table element with
				    // AddDeleteZeile(0, 1) is attached instead of filling BTA.BU.2.1_Z11.
				    BT_DruckInfoErweitert druckInfoTabDienst = new BT_DruckInfoErweitert("TabDienst")
				        { ZusatzInfo = BT_BausteinZusatzInfo.Tabelle };
                    druckInfoTabDienst.AddDeleteZeile(0, 1);
                    druckInfoABu2.AddGruppeelemente(druckInfoTabDienst);
                }

				//Bei der BAV muss im Drucktool noch die Tabellenbreite angepasst werden
			    if (_prod.IstBav())
				{
                    // Tabelle is created with SpaltenSetzen enabled and then gets
                    // SpaltenBreiteSetzen(1, 1205) and AddDeleteSpalte(2, 2).
                    var druckInfoTabelle = new BT_DruckInfoErweitert("Tabelle")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        SpaltenSetzen = true
                    };
                    druckInfoTabelle.SpaltenBreiteSetzen(1,1205);
                    druckInfoTabelle.AddDeleteSpalte(2, 2);
                    druckInfoABu2.AddGruppeelemente(druckInfoTabelle);
                }

				// Added last, after all group elements, so the block carries every adjustment made
				// above.
				m_variantenListe.Add(druckInfoABu2);
            }
		}
	    #endregion
    }

}
