/*
 * Fills one BAV form as two print variants, BA874-1 and BA874-2, by building lists of named
 * BT_DruckVarWert entries from the employer, the person _vp, the death-case Bezugsrecht of the
 * first Verkaufsprodukt and the Antrag. Before each variant, AnhaengenLogos runs on the shared
 * m_variantenListe, and then the variant is appended. Whatever that call adds therefore comes
 * right before each page. Text fields without data are added as empty strings with
 * FormularfeldBleiben and a FeldBreite instead of being left out. The Bezugsrecht, the beneficiary
 * person and the beneficiary name are worked out once on page one and reused on page two.
 * Sterbegeldberechtigt then decides whether that data goes into the LG fields or the TOD fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BavBasis;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads TAA, Kunde, _vp, Daten and the BAV
        /// product helpers, and its only effect is the entries it appends to m_variantenListe.
        /// </summary>
        private void SeiteBAV874()
        {
            // Without an elementary BAV product the method returns at once and nothing is
            // appended: no logos and neither variant.
            if (BavElementarProdukt() == null)
                return;

            List<BT_DruckVarWert> variablenliste;
            BT_DruckInfo m_variante = null;

            // The as cast gives null when TAA is not a BT_Antrag; in that case OrtDatum on page
            // two stays blank.
            BT_Antrag a = TAA as BT_Antrag;

            // FirstOrDefault means that with several employers only the first is printed. With
            // none, arg is null and all three Firmen fields are added blank.
            BT_Partner arg = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            // This runs on the shared list before page one is added, so anything it appends comes
            // before BA874-1.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // Page one has VariantenNrInReport 15 in the same elmevex file as page two, which uses
            // 16. Only this variant sets Abstand.
            m_variante = new BT_DruckInfo("BA874-1");
            m_variante.VariantenNrInReport = 15;
            m_variante.ElmevexName = "BT_PW_BAV001.elmevex";
            m_variante.Abstand = BT_BausteinAbstand.AbsatzMitAbstand;

            variablenliste = new List<BT_DruckVarWert>();

            if (arg != null)
            {
                // Each employer field follows one pattern. A null or whitespace value becomes an
                // empty entry that keeps its form field at width 1160; otherwise the text is
                // printed unchanged.
                if (String.IsNullOrWhiteSpace(arg.GetNameLang()))
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenname", "")
                    {
                        FeldBreite = 1160,
                        FormularfeldBleiben = true,
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenname", arg.GetNameLang()));
                }

                if (String.IsNullOrWhiteSpace(arg.StrasseMitHausnummer()))
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenstrasse", arg.StrasseMitHausnummer()));
                }

                if (String.IsNullOrWhiteSpace(arg.LKZ_PLZMitOrt()))
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("Firmenort", arg.LKZ_PLZMitOrt()));
                }
            }
            else
            {
                // With no employer, the same three names are added with the same empty settings,
                // so page one always carries Firmenname, Firmenstrasse and Firmenort.
                variablenliste.Add(new BT_DruckVarWert("Firmenname", "")
                {
                    FeldBreite = 1160,
                    FormularfeldBleiben = true
                });

                variablenliste.Add(new BT_DruckVarWert("Firmenstrasse", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });

                variablenliste.Add(new BT_DruckVarWert("Firmenort", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });
            }

            // With or without _vp, each of the six VP names (name, street, place, birth date,
            // entry date, personnel number) is added exactly once. Only their order in the list
            // differs between the two branches.
            if (_vp != null)
            {
                // NamensString is called with true both for the blank check and for the printed
                // value, so both see the same form of the name.
                if (String.IsNullOrWhiteSpace(_vp.NamensString(true)))
                {
                    variablenliste.Add(new BT_DruckVarWert("VPname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPname", _vp.NamensString(true)));
                }

                if (String.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
                {
                    variablenliste.Add(new BT_DruckVarWert("VPstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));
                }

                if (String.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                {
                    variablenliste.Add(new BT_DruckVarWert("VPort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));
                }

                // Dates print as dd.MM.yyyy, with a two-digit day and month and a four-digit year
                // separated by literal dots.
                if (_vp.Geburtsdatum_DateTime.HasValue)
                    variablenliste.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPGebdat", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1160
                    });
                }

                // The width of a blank VPeintritt depends on why it is blank. It is 460 when
                // Berufstaetigkeit exists without an entry date and 490 when Berufstaetigkeit
                // itself is missing.
                if (_vp.Berufstaetigkeit != null)
                {
                    if (_vp.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
                        variablenliste.Add(new BT_DruckVarWert("VPeintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("VPeintritt", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 460
                        });
                    }
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPeintritt", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 490
                    });
                }

				// Berufstaetigkeit is tested first so that the short-circuiting && never reads
				// Personalnummer through a null reference.
				if (_vp.Berufstaetigkeit != null && !String.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Personalnummer))
                    variablenliste.Add(new BT_DruckVarWert("VPpnr", _vp.Berufstaetigkeit.Personalnummer));
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("VPpnr", "")
                    {
                        FeldBreite = 490,
                        FormularfeldBleiben = true
                    });
                }
            }
            else
            {
                // Without _vp, all six VP fields are blank. VPeintritt and VPpnr use width 490 and
                // the other four use 1160.
                variablenliste.Add(new BT_DruckVarWert("VPname", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });

                variablenliste.Add(new BT_DruckVarWert("VPGebdat", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });

                variablenliste.Add(new BT_DruckVarWert("VPstrasse", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });

                variablenliste.Add(new BT_DruckVarWert("VPort", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1160
                });

                variablenliste.Add(new BT_DruckVarWert("VPeintritt", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 490
                });

                variablenliste.Add(new BT_DruckVarWert("VPpnr", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 490
                });
            }

			// Vertragnummer is never filled by this method; it is always an empty field of width
			// 600 that keeps its form field.
			variablenliste.Add(new BT_DruckVarWert("Vertragnummer", "")
			{
				FormularfeldBleiben = true,
				FeldBreite = 600
			});	

            // bsr is the Todesfall Bezugsrecht of the first Verkaufsprodukt. It drives the three K
            // checkboxes, the LG fields on page one and the TOD fields on page two.
            BT_Bezugsrecht bsr = null;

            // First() throws InvalidOperationException on an empty sequence, so from here on
            // TAA.Verkaufsprodukt must hold at least one entry.
            if (TAA.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall) != null)
            {
                bsr = TAA.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall);
            }

			if (bsr != null)
            {
				// IndexBerechtigter equal to Todesfall is checked before BezugsrechtBav and takes
				// precedence. It sets KVersorgungTodReihenfolge to 1 and the other two checkboxes
				// to 0.
				if(bsr.IndexBerechtigter.HasValue && bsr.IndexBerechtigter.GetValueOrDefault() == BT_ST_Bezugsrecht.Todesfall)
				{
					 variablenliste.Add(new BT_DruckVarWert("KVersorgungTodReihenfolge", 1)
					 {
						 Checkbox = true,
					 });
					
					variablenliste.Add(new BT_DruckVarWert("KReihenfolgeTodAendern", 0)
					{
						Checkbox = true,
					});
					
					variablenliste.Add(new BT_DruckVarWert("KVersorgungTodAbweichend", 0)
					{
						Checkbox = true,
					});
				}
				else if(bsr.BezugsrechtBav.HasValue)
				{
                // Regulär gives Reihenfolge 1, Aendern 1, Abweichend 0. Both Einschraenkung kinds
                // give 0, 0, 1. Any other BezugsrechtBav value, or a bsr that has neither
                // IndexBerechtigter Todesfall nor a BezugsrechtBav value, adds none of the three
                // checkbox names.
                switch (bsr.BezugsrechtBav.Value)
                {
                    case BT_ST_BezugsrechtBav.Regulär:
                        variablenliste.Add(new BT_DruckVarWert("KVersorgungTodReihenfolge", 1)
                        {
                            Checkbox = true,
                        });
                        variablenliste.Add(new BT_DruckVarWert("KReihenfolgeTodAendern", 1)
                        {
                            Checkbox = true,
                        });
                        variablenliste.Add(new BT_DruckVarWert("KVersorgungTodAbweichend", 0)
                        {
                            Checkbox = true,
                        });
                        break;
                    case BT_ST_BezugsrechtBav.Einschraenkung:
                    case BT_ST_BezugsrechtBav.WiderrufsverzichtEinschraenkung:
                        variablenliste.Add(new BT_DruckVarWert("KVersorgungTodReihenfolge", 0)
                        {
                            Checkbox = true,
                        });

                        variablenliste.Add(new BT_DruckVarWert("KReihenfolgeTodAendern", 0)
                        {
                            Checkbox = true,
                        });

                        variablenliste.Add(new BT_DruckVarWert("KVersorgungTodAbweichend", 1)
                        {
                            Checkbox = true,
                        });
						
                        break;
                }
				}
            }
            else
            {
                // With no Bezugsrecht, all three checkboxes get 0. Unlike the branches above, they
                // are also flagged FormularfeldBleiben.
                variablenliste.Add(new BT_DruckVarWert("KVersorgungTodReihenfolge", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                });

                variablenliste.Add(new BT_DruckVarWert("KReihenfolgeTodAendern", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                });

                variablenliste.Add(new BT_DruckVarWert("KVersorgungTodAbweichend", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                });
            }

            // One shared width is used for every blank LG and TOD field on both pages.
            int felderbreiteLG = 760;

            BT_Person l = null;

            if (bsr != null && bsr.Bezugsberechtigter != null)
            {
                // l stays null when bsr or its Bezugsberechtigter is missing, or when GetPartner
                // returns something that is not a BT_Person, since the as cast then yields null.
                l = GetPartner(bsr.Bezugsberechtigter.PartnerID) as BT_Person;
            }

            String lgname = "";

            if (l != null)
            {
                // Builds the text "Name, Vorname": for example, Name N and Vorname V give "N, V".
                // If Name is blank, the first name is not added and lgname keeps the raw Name
                // value, which may be null; the checks below treat that as blank.
                lgname = l.Name;

                if (!string.IsNullOrWhiteSpace(l.Vorname) && !string.IsNullOrWhiteSpace(lgname))
                {
                    lgname += ", ";
                    lgname += l.Vorname;
                }
            }

            // When Sterbegeldberechtigt is true, the LG fields on page one are left blank and the
            // beneficiary's data is printed in the TOD fields on page two instead.
            if (bsr != null && bsr.Sterbegeldberechtigt == true)
            {
                variablenliste.Add(new BT_DruckVarWert("LGname", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = felderbreiteLG
                });

                variablenliste.Add(new BT_DruckVarWert("LGstrasse", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = felderbreiteLG
                });

                variablenliste.Add(new BT_DruckVarWert("LGort", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = felderbreiteLG
                });

                variablenliste.Add(new BT_DruckVarWert("LGGebdat", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = felderbreiteLG
                });
            }
            else
            {
                // LG fields are filled only for the two Einschraenkung kinds, which are the same
                // kinds that tick KVersorgungTodAbweichend. Comparing the nullable BezugsrechtBav
                // with == is false when it has no value, so that case drops to the blank branch.
                if (bsr != null && (
                    bsr.BezugsrechtBav == BT_ST_BezugsrechtBav.Einschraenkung
                    || bsr.BezugsrechtBav == BT_ST_BezugsrechtBav.WiderrufsverzichtEinschraenkung))
                {                    
                    if (String.IsNullOrWhiteSpace(lgname))
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGname", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = felderbreiteLG
                        });
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGname", lgname));
                    }

                    // bsr can be present while l is null, so each field checks l before reading
                    // from it and otherwise falls back to a blank field of width 760.
                    if (l == null || String.IsNullOrWhiteSpace(l.StrasseMitHausnummer()))
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGstrasse", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = felderbreiteLG
                        });
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGstrasse", l.StrasseMitHausnummer()));
                    }

                    if (l == null || String.IsNullOrWhiteSpace(l.LKZ_PLZMitOrt()))
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGort", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = felderbreiteLG
                        });
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGort", l.LKZ_PLZMitOrt()));
                    }

                    if (l != null && l.Geburtsdatum_DateTime != null)
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGGebdat", l.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("LGGebdat", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = felderbreiteLG
                        });
                    }
                }
                else
                {
                    // Every other case, including a null bsr, leaves all four LG fields blank at
                    // width 760.
                    variablenliste.Add(new BT_DruckVarWert("LGname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("LGstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("LGort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("LGGebdat", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
            }

            // This finishes page one. m_variante is set to null so that page two is built on a new
            // BT_DruckInfo while the finished object stays in the list.
            m_variante.VariablenListe = variablenliste;
            m_variantenListe.Add(m_variante);
            m_variante = null;

            // This second call comes after BA874-1 is in the list, so anything it appends sits
            // between page one and page two.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // Page two has report number 16 and uses the same elmevex file. It sets no Abstand.
            m_variante = new BT_DruckInfo("BA874-2");
            m_variante.VariantenNrInReport = 16;
            m_variante.ElmevexName = "BT_PW_BAV001.elmevex";            

            // A new list is created so that page one's VariablenListe, already attached to its
            // variant, is not changed by the entries that follow.
            variablenliste = new List<BT_DruckVarWert>();
            
            // This mirrors the LG logic on page one. The TOD fields are filled only when
            // Sterbegeldberechtigt is true, using the same l and lgname worked out above, and each
            // field falls back to blank at width 760.
            if (bsr != null && bsr.Sterbegeldberechtigt == true)
            {
                if (String.IsNullOrWhiteSpace(lgname))
                {
                    variablenliste.Add(new BT_DruckVarWert("TODname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("TODname", lgname));
                }

                if (l == null || String.IsNullOrWhiteSpace(l.StrasseMitHausnummer()))
                {
                    variablenliste.Add(new BT_DruckVarWert("TODstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("TODstrasse", l.StrasseMitHausnummer()));
                }

                if (l == null || String.IsNullOrWhiteSpace(l.LKZ_PLZMitOrt()))
                {
                    variablenliste.Add(new BT_DruckVarWert("TODort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("TODort", l.LKZ_PLZMitOrt()));
                }

                if (l != null && l.Geburtsdatum_DateTime != null)
                {
                    variablenliste.Add(new BT_DruckVarWert("TODGebdat", l.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("TODGebdat", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
            }
            else
            {
                // Both remaining branches add the same four blank TOD fields at width 760, whether
                // or not BezugsrechtBav has a value. Page two therefore always carries all four
                // TOD names.
                if (bsr != null && bsr.BezugsrechtBav.HasValue)
                {
                    variablenliste.Add(new BT_DruckVarWert("TODname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODGebdat", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("TODname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });

                    variablenliste.Add(new BT_DruckVarWert("TODGebdat", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = felderbreiteLG
                    });
                }
            }

            // A place and a date give "Ort, dd.MM.yyyy". A null or blank place with a date gives
            // just the date, because the separator is only added after a non-blank place and
            // string concatenation treats null as empty.
            String strAAN = "";

            if (a != null)
            {
                strAAN = a.Antragsort;

                if (!String.IsNullOrWhiteSpace(strAAN))
                {
                    strAAN += ", ";
                }

                if (a.Antragsdatum_DateTime.HasValue)
                {
                    strAAN += a.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }

            // An empty result, from no Antrag or from neither a place nor a date, leaves OrtDatum
            // as a blank field of width 710 that keeps its form field.
            if (!string.IsNullOrWhiteSpace(strAAN))
            {
                variablenliste.Add(new BT_DruckVarWert("OrtDatum", strAAN));
            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("OrtDatum", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 710
                });
            }

            // These two entries are always added. They are built with only a name plus a
            // FeldQuickInfo, Arbeitgeber or Arbeitnehmer, and no value.
            variablenliste.Add(
                new BT_DruckVarWert("BA874_UnterAG")
                {
                    FeldQuickInfo = "Arbeitgeber"
                });

            variablenliste.Add(
                new BT_DruckVarWert("BA874_UnterAN")
                {
                    FeldQuickInfo = "Arbeitnehmer"
                });
        

            // Page two is appended last, so it always follows page one in m_variantenListe.
            m_variante.VariablenListe = variablenliste;
            m_variantenListe.Add(m_variante);
        }
    }
}
