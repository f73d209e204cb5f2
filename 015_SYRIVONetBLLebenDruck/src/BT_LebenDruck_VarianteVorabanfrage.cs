/*
 * Builds the print blocks of a preliminary risk inquiry (Vorabanfrage) for one product and appends
 * them in order to m_variantenListe, each with its text values for the layout
 * Vorabanfrage.elmevex. A product with more than one elementary product gets a header. Unless the
 * overall result counts as simple, it then gets one section per tariff. Any other product gets a
 * single section for the product as a whole. Each section is filled from the Vorabanfrage query
 * methods in a fixed order: surcharges, exclusions, forwarding reasons, forms, then further
 * information. Blocks are only ever appended, so their order in the list is the order of the
 * calls, and hinweiseVKL is shared across all tariffs of one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using LebenProdukt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using LebenElementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
        #region Produkt

        /// <summary>
        /// Returns nothing; the result exists only as the blocks appended to m_variantenListe.
        /// Within each section the blocks are added in the same fixed order, and a query that
        /// returns null or an empty list adds no block.
        /// </summary>
        private void Produktausgabe(BT_Produkt produkt)
        {
            // Reassigned before every block that carries values, so each BT_DruckInfo gets its own
            // list. The only reuse is the simple-variant block at the end of a tariff section,
            // which receives the list built for the tariff heading.
            List<BT_DruckVarWert> _lDruckVarWerte = new List<BT_DruckVarWert>();
            // Only the single-section branch prints this name; the per-tariff branch prints
            // produkt.Bezeichnung instead.
            string _produktName;
            if (produkt is LebenProdukt)
            {
                // For a Leben product the printed name comes from its main insurance, not from the
                // product itself.
                _produktName = ((LebenProdukt)produkt).GetHauptVersicherung().Bezeichnung;
                // Contains is an ordinal, case-sensitive match, so only the exact spelling "Dread"
                // triggers the suffix; a lower-case "dread" does not.
                if (_produktName.Contains("Dread"))
                {
                    // Example: a main-insurance name "Dread X" becomes "Dread X (NES)".
                    _produktName += " (NES)";
                }
            }
            else
            {
                // Every product that is not a Leben product gets this fixed name, whatever its own
                // Bezeichnung is.
                _produktName = "Krankentagegeldversicherung (TG6)";
            }

            // Declared once for the whole method and passed by ref to
            // KlauselnGesundheitVorabanfrage. Whatever that call leaves here for one tariff is
            // still present for the next tariff, unless the next call overwrites it.
            string hinweiseVKL = String.Empty;

            // ***** ANFANG Produkt *****

            if (produkt.Elementarprodukt.Count > 1)
            {
                // Only a Leben product has a main insurance. For any other product it stays null.
                // The main insurance is used below to tell GrundWeiterleitungVorabanfrage whether
                // the current tariff is that main insurance.
                var hauptVers = produkt is LebenProdukt ? ((LebenProdukt)produkt).GetHauptVersicherung() : null;

                // Filled by PruefergebnisVorabanfrage, which runs once per product, not per
                // tariff. einfach decides whether any per-tariff detail is printed at all.
                string risikopruefung;
                string hinweis;
                bool einfach;

                base.PruefergebnisVorabanfrage(produkt, out risikopruefung, out hinweis, out einfach);

                // Header block with the product name, the risk-check result and the hint. Null
                // results become empty strings, so the template gets a string for each value.
                _lDruckVarWerte = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produkt", "für " + produkt.Bezeichnung),
					new BT_DruckVarWert("Risikopruefung", risikopruefung ?? String.Empty),
					new BT_DruckVarWert("hinweis", hinweis ?? String.Empty)
                };

				m_variantenListe.Add(new BT_DruckInfo("0_004A000", _lDruckVarWerte)
				{
					VariantenNrInReport = 40,
					Abstand = BT_BausteinAbstand.Absatz2,
					ElmevexName = "Vorabanfrage.elmevex"
				});

                // When the overall result is simple, only the header above is printed and none of
                // the tariff sections below are produced.
                if (!einfach)
                {
                    // This block carries no values and is added once, before the first tariff
                    // section.
                    m_variantenListe.Add(new BT_DruckInfo("0_013A000")
					{
						VariantenNrInReport = 130,
						Abstand = BT_BausteinAbstand.Absatz2,
						ElmevexName = "Vorabanfrage.elmevex"
					});

                    // One section per elementary product, in list order. An R or Ra tariff next to
                    // a B or Bp tariff is folded into the B section's label. Example: [B, R, X]
                    // gives the sections "Tarife B+R" and "Tarif X". [R, B] gives only "Tarife
                    // B+R", because the skip test checks the whole list, not just earlier entries.
                    foreach (BT_Elementarprodukt _eProd in produkt.Elementarprodukt)
                    {
                        // Stays true only if every query below returns null or an empty list. Any
                        // non-empty result clears it, even one from which no block ends up being
                        // printed.
                        bool einfacheVariante = true;

                        string tarif = "Tarif " + _eProd.Bezeichnung;
                        if (_eProd.Bezeichnung == "B" || _eProd.Bezeichnung == "Bp")
                        {
                            // Only the first R or Ra tariff in the list is named in the combined
                            // label.
                            BT_Elementarprodukt rProd = produkt.Elementarprodukt.Where(_e => _e.Bezeichnung == "R" || _e.Bezeichnung == "Ra").FirstOrDefault();
                            if (rProd != null)
                            {
                                // Example: "Tarif Bp" with an Ra tariff present becomes "Tarife
                                // Bp+Ra".
                                tarif = tarif.Replace("Tarif ", "Tarife ") + "+" + rProd.Bezeichnung;
                            }
                        }
                        else if ((_eProd.Bezeichnung == "R" || _eProd.Bezeichnung == "Ra") && produkt.Elementarprodukt.Any(_e => _e.Bezeichnung == "B" || _e.Bezeichnung == "Bp"))
                        {
                            // The folded R or Ra tariff gets no section of its own, so none of the
                            // queries below run for it.
                            continue;
                        }

                        // Heading value for the tariff. If the section turns out simple, this same
                        // list is what the simple-variant block at the end receives.
                        _lDruckVarWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("tarif", tarif)
                        };
						// Tariff heading without spacing, so the detail blocks that follow sit
						// directly under it.
						m_variantenListe.Add(new BT_DruckInfo("0_014A000", _lDruckVarWerte)
						{
							VariantenNrInReport = 140,
							Abstand = BT_BausteinAbstand.KeinAbstand,
							ElmevexName = "Vorabanfrage.elmevex"
						});


                        #region Zuschlaege

                        {
                            // Surcharges are queried per tariff here, whereas the single-section
                            // branch queries the product.
                            var zuschlaege = ZuschlaegeVorabanfrage(_eProd);
                            if (zuschlaege != null && zuschlaege.Count > 0)
                            {
                                // Cleared as soon as the list has entries, even when none of them
                                // has a value and no surcharge block is printed.
                                einfacheVariante = false;

                                StringBuilder sb = new StringBuilder();
                                // Only BT_Kondition entries that have a value are printed; any
                                // other entry is skipped without trace.
                                foreach (var z in zuschlaege.OfType<BT_Kondition>().Where(k => k.Wert.HasValue))
                                {
                                    string zuschlagText = "Zuschlag ";
                                    // The number is appended using the current culture's default
                                    // formatting; under a German culture 12.5 prints as "12,5".
                                    zuschlagText += Convert.ToDouble(z.Wert);
                                    // Prozent_10 adds a percent sign and PromilleAbsolut a
                                    // per-mille sign; any other unit leaves the bare number.
                                    // Example: value 25, unit Prozent_10, reason "X" gives
                                    // "Zuschlag 25 % wegen X".
                                    if (z.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                    {
                                        zuschlagText += " %";
                                    }
                                    else if (z.Werteinheit == BT_ST_Werteinheit.PromilleAbsolut)
                                    {
                                        zuschlagText += " ‰";
                                    }
                                    if (!String.IsNullOrEmpty(z.Grund))
                                    {
                                        zuschlagText += " wegen " + z.Grund;
                                    }

                                    // Entries are comma-separated. Example: "Zuschlag 25 % wegen
                                    // X, Zuschlag 3 ‰".
                                    if (sb.Length > 0)
                                    {
                                        sb.Append(", ");
                                    }

                                    sb.Append(zuschlagText);
                                }
                                // The surcharge block is only added when at least one entry had a
                                // value.
                                if (sb.Length > 0)
                                {
                                    _lDruckVarWerte = new List<BT_DruckVarWert>
									{
										new BT_DruckVarWert("Zuschlaege", sb.ToString())
									};
									m_variantenListe.Add(new BT_DruckInfo("0_005A000", _lDruckVarWerte)
									{
										VariantenNrInReport = 50,
										Abstand = BT_BausteinAbstand.KeinAbstand,
										ElmevexName = "Vorabanfrage.elmevex"
									});
                                }                                
                            }
                        }


                        #endregion

                        // Ausschlüsse
                        #region Ausschlüsse

                        List<string> ausschluesse = new List<string>();
                        // Reused for three groups (health clauses, coverage exclusions, sport
                        // clauses) and cleared between them. Each group that yields text becomes
                        // one entry in ausschluesse.
                        StringBuilder sbAusschluesse = new StringBuilder();
                        // Only set when health clauses produced text; it is added after all other
                        // exclusions.
                        string hinweisVorerkrankung = String.Empty;

                        // Reset for every tariff. The health query sets it through ref, and it
                        // switches off the sentence framing of the clauses below.
                        bool istVorangefragtesProdukt = false;
                        var klauselnGesundheit = KlauselnGesundheitVorabanfrage(_eProd, ref hinweiseVKL, ref istVorangefragtesProdukt);
                        if (klauselnGesundheit != null && klauselnGesundheit.Count > 0)
                        {
                            einfacheVariante = false;
                            // With istVorangefragtesProdukt false, the clauses form one sentence:
                            // "Für <Produktart> gilt als vereinbart, dass " + K1 + ", sowie " + K2
                            // + " keinerlei Leistung bedingt/bedingen.". With it true, they are
                            // joined with no separator and no opening or closing text.
                            foreach (string klauselT in klauselnGesundheit.OfType<string>())
                            {
                                if (sbAusschluesse.Length > 0)
                                {
                                    if (!istVorangefragtesProdukt)
                                    {
                                        sbAusschluesse.Append(", sowie ");
                                    }
                                }
                                else
                                {
                                    // The product type is only worked out for the first clause.
                                    // The BT_Tarif test runs last, so it wins over the IstSgu
                                    // result if both hold.
                                    string prodArt = "eine Berufsunfähigkeitsversicherung";
                                    if (_eProd is LebenElementarprodukt && ((LebenElementarprodukt)_eProd).IstSgu())
                                    {
                                        prodArt = "den Handwerkerschutz";
                                    }
                                    if (_eProd is BT_Tarif)
                                    {
                                        prodArt = "eine Krankentagegeldversicherung";
                                    }

                                    if (!istVorangefragtesProdukt)
                                    {
                                        sbAusschluesse.Append("Für " + prodArt + " gilt als vereinbart, dass ");
                                    }
                                }
                                sbAusschluesse.Append(klauselT);
                            }
                            if (sbAusschluesse.Length > 0)
                            {
                                if (!istVorangefragtesProdukt)
                                {
                                    // Closes the sentence opened before the first clause; it is
                                    // skipped for a previously inquired product, just like the
                                    // opening.
                                    sbAusschluesse.Append(" keinerlei Leistung bedingt/bedingen.");
                                }
                                ausschluesse.Add(sbAusschluesse.ToString());

                                // The note is chosen by the whole product, not by the tariff. Here
                                // it is set whether or not the product was inquired before,
                                // whereas the single-section branch sets it only when it was not.
                                if (produkt is LebenProdukt && ((LebenProdukt)produkt).IstSgu())
                                {
                                    hinweisVorerkrankung = "Bei der Festsetzung der Leistungspflicht aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
                                }
                                else
                                {
                                    hinweisVorerkrankung = "Bei der Festsetzung des Berufsunfähigkeits-/Erwerbsausfall-/Erwerbsunfähigkeits-Grads aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
                                }
                            }
                            // hinweiseVKL is added after the health clauses and again after the
                            // coverage exclusions when both lists are non-empty, so the same text
                            // can appear twice in one section.
                            if (!String.IsNullOrWhiteSpace(hinweiseVKL))
                            {
                                ausschluesse.Add(hinweiseVKL);
                            }
                        }

                        // Cleared so the coverage exclusions start a fresh entry instead of
                        // extending the health sentence.
                        sbAusschluesse.Clear();

                        var ausschlussDeckung = AusschlussDeckungselementVorabanfrage(_eProd);
                        if (ausschlussDeckung != null && ausschlussDeckung.Count > 0)
                        {
                            einfacheVariante = false;
                            // Coverage exclusions are concatenated with no separator at all into a
                            // single entry.
                            foreach (string _vkl in ausschlussDeckung.OfType<string>())
                            {
                                sbAusschluesse.Append(_vkl);
                            }
                            if (sbAusschluesse.Length > 0)
                            {
                                ausschluesse.Add(sbAusschluesse.ToString());
                            }
                            if (!String.IsNullOrWhiteSpace(hinweiseVKL))
                            {
                                ausschluesse.Add(hinweiseVKL);
                            }
                        }

                        sbAusschluesse.Clear();

                        // Sport clauses are queried for the whole product, not for the tariff.
                        // Every tariff section therefore repeats the same ones, and when any exist
                        // no tariff can fall back to the simple variant.
                        var klauselnSport = KlauselnSportVorabanfrage(produkt);
                        if (klauselnSport != null && klauselnSport.Count > 0)
                        {
                            einfacheVariante = false;
                            foreach (string klauselT in klauselnSport.OfType<string>())
                            {
                                if (sbAusschluesse.Length > 0)
                                {
                                    // Sport clauses go one per line within a single entry.
                                    sbAusschluesse.AppendLine();
                                }
                                sbAusschluesse.Append(klauselT);
                            }
                            if (sbAusschluesse.Length > 0)
                            {
                                ausschluesse.Add(sbAusschluesse.ToString());
                            }
                        }
                        // The pre-existing-condition note always comes last, after the health,
                        // coverage and sport entries.
                        if (!String.IsNullOrWhiteSpace(hinweisVorerkrankung))
                        {
                            ausschluesse.Add(hinweisVorerkrankung);
                        }
                        
                        // Entries are built first and then appended together, so the first-entry
                        // test below depends only on this section's exclusions.
                        List<BT_DruckInfo> varAusschluesse = new List<BT_DruckInfo>();
                        if (ausschluesse.Count > 0)
                        {
                            foreach (string s in ausschluesse)
                            {
                                _lDruckVarWerte = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Ausschluesse", s)
                                };
                                // The first entry uses 0_006A000 without spacing. Each later one
                                // uses 0_006A001 with Absatz5 spacing. Example: three entries give
                                // one 60 block followed by two 61 blocks.
                                if (varAusschluesse.Count > 0)
                                {
                                    varAusschluesse.Add(new BT_DruckInfo("0_006A001", _lDruckVarWerte)
                                    {
                                        VariantenNrInReport = 61,
                                        Abstand = BT_BausteinAbstand.Absatz5,
                                        ElmevexName = "Vorabanfrage.elmevex"
                                    });
                                }
                                else
                                {
                                    varAusschluesse.Add(new BT_DruckInfo("0_006A000", _lDruckVarWerte)
                                    {
                                        VariantenNrInReport = 60,
                                        Abstand = BT_BausteinAbstand.KeinAbstand,
                                        ElmevexName = "Vorabanfrage.elmevex"
                                    });
                                }
                            }
                            m_variantenListe.AddRange(varAusschluesse);
                        }

                        #endregion

                        // Weiterleitung
                        #region Weiterleitung

                        bool ablehnung = false;
                        // The third argument tells the query whether this tariff is the main
                        // insurance. For a non-Leben product hauptVers is null, so false is
                        // passed.
                        var grundWeiterleitung = GrundWeiterleitungVorabanfrage(_eProd, ref ablehnung, (_eProd == hauptVers));
                        if (grundWeiterleitung != null && grundWeiterleitung.Count > 0)
                        {
                            einfacheVariante = false;
                            StringBuilder sb = new StringBuilder();
                            // Forwarding reasons are joined with ", " into one value.
                            foreach (string _s in grundWeiterleitung.OfType<string>())
                            {
                                if (sb.Length > 0)
                                {
                                    sb.Append(", ");
                                }
                                sb.Append(_s);
                            }

                            if (sb.Length > 0)
                            {
                                _lDruckVarWerte = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("GrundWeiterleitung", sb.ToString())
								};
                                // ablehnung is set through ref by the query. The label is
                                // "Ablehnung" when it is true and "Weiterleitung" otherwise.
                                _lDruckVarWerte.Add(new BT_DruckVarWert("TextWeiterleitung", ablehnung ? "Ablehnung" : "Weiterleitung"));
                                m_variantenListe.Add(new BT_DruckInfo("0_007A000", _lDruckVarWerte)
								{
									VariantenNrInReport = 70,
									Abstand = BT_BausteinAbstand.KeinAbstand,
									ElmevexName = "Vorabanfrage.elmevex"
								});
                            }
                        }

                        #endregion

                        // (bereits) Eingereichte Unterlagen
                        #region (bereits) Eingereichte Unterlagen

                        var dateien = GetEinzureichendeFormulareVorabanfrage(_eProd, _mitErfassbarenFormularen: true);
                        // Clears einfacheVariante whenever the list is non-empty, even if every
                        // file name is blank and nothing is printed.
                        if (dateien != null && dateien.Count > 0)
                        {
                            einfacheVariante = false;
                            StringBuilder sb = new StringBuilder();
                            // Only BT_Datei entries with a non-blank file name are listed, one per
                            // line.
                            foreach (var file in dateien.OfType<BT_Datei>().Where(f => !String.IsNullOrWhiteSpace(f.Dateiname)))
                            {
                                if (sb.Length > 0)
                                {
                                    sb.AppendLine();
                                }

                                sb.Append(file.Dateiname);
                            }

                            if (sb.Length > 0)
                            {
                                _lDruckVarWerte = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("Formulare", sb.ToString())
								};
                                m_variantenListe.Add(new BT_DruckInfo("0_008A000", _lDruckVarWerte)
								{
									VariantenNrInReport = 80,
									Abstand = BT_BausteinAbstand.KeinAbstand,
									ElmevexName = "Vorabanfrage.elmevex"
								});
                            }
                        }

                        #endregion

                        // Zusäztzlich Erforderliche Informationen
                        #region Zusäztzlich Erforderliche Informationen

                        var infos = ErforderlicheInfosVorabanfrage(_eProd);
                        if (infos != null && infos.Count > 0)
                        {
                            einfacheVariante = false;
                            StringBuilder sb = new StringBuilder();
                            // Required information items are joined with ", " into one value.
                            foreach (string info in infos.OfType<string>())
                            {
                                if (sb.Length > 0)
                                {
                                    sb.Append(", ");
                                }
                                sb.Append(info);
                            }

                            if (sb.Length > 0)
                            {
                                _lDruckVarWerte = new List<BT_DruckVarWert>
								{
									new BT_DruckVarWert("Infos", sb.ToString())
								};
								m_variantenListe.Add(new BT_DruckInfo("0_009A000", _lDruckVarWerte)
								{
									VariantenNrInReport = 90,
									Abstand = BT_BausteinAbstand.KeinAbstand,
									ElmevexName = "Vorabanfrage.elmevex"
								});
                            }
                        }

                        #endregion

                        // If this is still true, no section above added anything and ausschluesse
                        // stayed empty. _lDruckVarWerte therefore still holds the tariff value
                        // from the heading, and that is what 0_004A001 receives as the last block
                        // of the section.
                        if (einfacheVariante)
                        {
                            {
								m_variantenListe.Add(new BT_DruckInfo("0_004A001", _lDruckVarWerte)
								{
									VariantenNrInReport = 41,
									Abstand = BT_BausteinAbstand.KeinAbstand,
									ElmevexName = "Vorabanfrage.elmevex"
								});
                            }
                        }
                    }
                }
            }
            else
            {
                // Single-section branch for a product with zero or one elementary product. Unlike
                // the per-tariff branch, einfach is not checked here, so every query below always
                // runs.
                string risikopruefung;
                string hinweis;
                bool einfach;

                base.PruefergebnisVorabanfrage(produkt, out risikopruefung, out hinweis, out einfach);

                // Same header as the per-tariff branch, but with the name worked out at the top of
                // the method.
                _lDruckVarWerte = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Produkt", "für " + _produktName),
					new BT_DruckVarWert("Risikopruefung", risikopruefung ?? String.Empty),
					new BT_DruckVarWert("hinweis", hinweis ?? String.Empty)
                };
				m_variantenListe.Add(new BT_DruckInfo("0_004A000", _lDruckVarWerte)
				{
					VariantenNrInReport = 40,
					Abstand = BT_BausteinAbstand.Absatz2,
					ElmevexName = "Vorabanfrage.elmevex"
				});

                // Surcharges are queried for the product as a whole.
                var zuschlaege = ZuschlaegeVorabanfrage(produkt);
                if (zuschlaege != null && zuschlaege.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var z in zuschlaege.OfType<BT_Kondition>().Where(k => k.Wert.HasValue))
                    {
                        // This indexes the first elementary product, so it needs at least one; it
                        // is only reached when a surcharge with a value exists. For the two named
                        // products only the reasons are listed and the amounts are left out.
                        if (produkt.Elementarprodukt[0].Bezeichnung == "Risikoversicherung" || produkt.Elementarprodukt[0].Bezeichnung == "Kapitalversicherung")
                        {
                            if (sb.Length == 0)
                            {
                                // The first entry opens the text. Later entries add only their
                                // reason, comma-separated, and a later entry without a reason adds
                                // nothing.
                                sb.Append("Zuschlag wegen ");

                                if (!String.IsNullOrEmpty(z.Grund))
                                {
                                    sb.Append(z.Grund);
                                }
                            }
                            else if (!String.IsNullOrEmpty(z.Grund))
                            {
                                sb.Append(", " + z.Grund);
                            }

                            // Last() reruns the filter on every iteration and compares against the
                            // last valued entry; when they match, the closing sentence is
                            // appended. Example: reasons "A" and "B" give "Zuschlag wegen A, B.
                            // Die genaue Zuschlagshöhe kann nur mit konkreten Tarifdaten ermittelt
                            // werden."
                            if (z == zuschlaege.OfType<BT_Kondition>().Where(k => k.Wert.HasValue).Last())
                            {
                                sb.Append(". Die genaue Zuschlagshöhe kann nur mit konkreten Tarifdaten ermittelt werden.");
                            }
                        }
                        else
                        {
                            // Same text as in the per-tariff branch: value, unit sign, reason,
                            // comma-separated.
                            string zuschlagText = "Zuschlag ";
                            zuschlagText += Convert.ToDouble(z.Wert);
                            if (z.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                            {
                                zuschlagText += " %";
                            }
                            else if (z.Werteinheit == BT_ST_Werteinheit.PromilleAbsolut)
                            {
                                zuschlagText += " ‰";
                            }
                            if (!String.IsNullOrEmpty(z.Grund))
                            {
                                zuschlagText += " wegen " + z.Grund;
                            }

                            if (sb.Length > 0)
                            {
                                sb.Append(", ");
                            }

                            sb.Append(zuschlagText);
                        }
                    }
                    if (sb.Length > 0)
                    {
                        _lDruckVarWerte = new List<BT_DruckVarWert>
						{
							new BT_DruckVarWert("Zuschlaege", sb.ToString())
						};
                        m_variantenListe.Add(new BT_DruckInfo("0_005A000", _lDruckVarWerte)
						{
							VariantenNrInReport = 50,
							Abstand = BT_BausteinAbstand.KeinAbstand,
							ElmevexName = "Vorabanfrage.elmevex"
						});
                    }
                }

                #region Ausschlüsse

                List<string> ausschluesse = new List<string>();
                StringBuilder sbAusschluesse = new StringBuilder();
                string hinweisVorerkrankung = String.Empty;
                bool istVorangefragtesProdukt = false;
                // Here the health clauses are queried for the product, and hinweiseVKL starts
                // empty because nothing else in this branch writes to it first.
                var klauselnGesundheit = KlauselnGesundheitVorabanfrage(produkt, ref hinweiseVKL, ref istVorangefragtesProdukt);
                if (klauselnGesundheit != null && klauselnGesundheit.Count > 0)
                {
                    foreach (string klauselT in klauselnGesundheit.OfType<string>())
                    {
                        if (sbAusschluesse.Length > 0)
                        {
                            if (!istVorangefragtesProdukt)
                            {
                                sbAusschluesse.Append(", sowie ");
                            }
                        }
                        else
                        {
                            // The IstSgu case names "eine Grundfähigkeits-Versicherung", and the
                            // health-insurance test checks for BT_KrankenProdukt. The later test
                            // wins if both hold.
                            string prodArt = "eine Berufsunfähigkeitsversicherung";
                            if (produkt is LebenProdukt && ((LebenProdukt)produkt).IstSgu())
                            {
                                prodArt = "eine Grundfähigkeits-Versicherung";
                            }
                            if (produkt is BT_KrankenProdukt)
                            {
                                prodArt = "eine Krankentagegeldversicherung";
                            }

                            if (!istVorangefragtesProdukt)
                            {
                                sbAusschluesse.Append("Für " + prodArt + " gilt als vereinbart, dass ");
                            }
                        }

                        sbAusschluesse.Append(klauselT);
                    }
                    if (sbAusschluesse.Length > 0)
                    {
                        if (!istVorangefragtesProdukt)
                        {
                            sbAusschluesse.Append(" keinerlei Leistung bedingt/bedingen.");
                        }
                        ausschluesse.Add(sbAusschluesse.ToString());

                        // Unlike the per-tariff branch, the pre-existing-condition note is only
                        // set when the product was not inquired before.
                        if (!istVorangefragtesProdukt)
                        {
                            if (produkt is LebenProdukt && ((LebenProdukt)produkt).IstSgu())
                            {
                                hinweisVorerkrankung = "Bei der Festsetzung der Leistungspflicht aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
                            }
                            else
                            {
                                hinweisVorerkrankung = "Bei der Festsetzung des Berufsunfähigkeits-/Erwerbsausfall-/Erwerbsunfähigkeits-Grads aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
                            }
                        }
                    }
                    // In this branch hinweiseVKL is only added after the health clauses, never
                    // after the coverage exclusions.
                    if (!String.IsNullOrWhiteSpace(hinweiseVKL))
                    {
                        ausschluesse.Add(hinweiseVKL);
                    }
                }

                sbAusschluesse.Clear();

                var ausschlussDeckung = AusschlussDeckungselementVorabanfrage(produkt);
                if (ausschlussDeckung != null && ausschlussDeckung.Count > 0)
                {
                    // Coverage exclusions are concatenated with no separator into one entry.
                    foreach (string _vkl in ausschlussDeckung.OfType<string>())
                    {
                        sbAusschluesse.Append(_vkl);
                    }
                    if (sbAusschluesse.Length > 0)
                    {
                        ausschluesse.Add(sbAusschluesse.ToString());
                    }
                }

                sbAusschluesse.Clear();

                var klauselnSport = KlauselnSportVorabanfrage(produkt);
                if (klauselnSport != null && klauselnSport.Count > 0)
                {
                    // Sport clauses go one per line within a single entry.
                    foreach (string klauselT in klauselnSport.OfType<string>())
                    {
                        if (sbAusschluesse.Length > 0)
                        {
                            sbAusschluesse.AppendLine();
                        }
                        sbAusschluesse.Append(klauselT);
                    }
                    if (sbAusschluesse.Length > 0)
                    {
                        ausschluesse.Add(sbAusschluesse.ToString());
                    }
                }
                // The pre-existing-condition note is added last, after all other exclusion
                // entries.
                if (!String.IsNullOrWhiteSpace(hinweisVorerkrankung))
                {
                    ausschluesse.Add(hinweisVorerkrankung);
                }
                
                List<BT_DruckInfo> varAusschluesse = new List<BT_DruckInfo>();
                if (ausschluesse.Count > 0)
                {
                    foreach (string s in ausschluesse)
                    {
                        _lDruckVarWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Ausschluesse", s)
                        };
                        // Same numbering as the per-tariff branch: 0_006A000 for the first entry,
                        // 0_006A001 for each later one.
                        if (varAusschluesse.Count > 0)
                        {
                            varAusschluesse.Add(new BT_DruckInfo("0_006A001", _lDruckVarWerte)
                            {
                                VariantenNrInReport = 61,
                                Abstand = BT_BausteinAbstand.Absatz5,
                                ElmevexName = "Vorabanfrage.elmevex"
                            });
                        }
                        else
                        {
                            varAusschluesse.Add(new BT_DruckInfo("0_006A000", _lDruckVarWerte)
                            {
                                VariantenNrInReport = 60,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                ElmevexName = "Vorabanfrage.elmevex"
                            });
                        }
                    }
                    m_variantenListe.AddRange(varAusschluesse);
                }

                #endregion

                // Weiterleitung
                #region Weiterleitung

                bool ablehnung = false;
                // No main-insurance flag is passed here, unlike in the per-tariff call.
                var grundWeiterleitung = GrundWeiterleitungVorabanfrage(produkt, ref ablehnung);
                if (grundWeiterleitung != null && grundWeiterleitung.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Forwarding reasons are joined with ", " into one value.
                    foreach (string _s in grundWeiterleitung.OfType<string>())
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(_s);
                    }

                    if (sb.Length > 0)
                    {
                        _lDruckVarWerte = new List<BT_DruckVarWert>
						{
							new BT_DruckVarWert("GrundWeiterleitung", sb.ToString())
						};
                        // The label is "Ablehnung" when the query set ablehnung through ref, and
                        // "Weiterleitung" otherwise.
                        _lDruckVarWerte.Add(new BT_DruckVarWert("TextWeiterleitung", ablehnung ? "Ablehnung" : "Weiterleitung"));
                        m_variantenListe.Add(new BT_DruckInfo("0_007A000", _lDruckVarWerte)
						{
							VariantenNrInReport = 70,
							Abstand = BT_BausteinAbstand.KeinAbstand,
							ElmevexName = "Vorabanfrage.elmevex"
						});
                    }
                }

                #endregion

                // (bereits) Eingereichte Unterlagen
                #region (bereits) Eingereichte Unterlagen

                var dateien = GetEinzureichendeFormulareVorabanfrage(produkt, _mitErfassbarenFormularen: true);
                if (dateien != null && dateien.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Only files with a non-blank name are listed, one per line; if none qualify,
                    // no block is added.
                    foreach (var file in dateien.OfType<BT_Datei>().Where(f => !String.IsNullOrWhiteSpace(f.Dateiname)))
                    {
                        if (sb.Length > 0)
                        {
                            sb.AppendLine();
                        }

                        sb.Append(file.Dateiname);
                    }

                    if (sb.Length > 0)
                    {
                        _lDruckVarWerte = new List<BT_DruckVarWert>
						{
							new BT_DruckVarWert("Formulare", sb.ToString())
						};
                        m_variantenListe.Add(new BT_DruckInfo("0_008A000", _lDruckVarWerte)
						{
							VariantenNrInReport = 80,
							Abstand = BT_BausteinAbstand.KeinAbstand,
							ElmevexName = "Vorabanfrage.elmevex"
						});
                    }
                }

                #endregion

                // Zusäztzlich Erforderliche Informationen
                #region Zusäztzlich Erforderliche Informationen

                var infos = ErforderlicheInfosVorabanfrage(produkt);
                if (infos != null && infos.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Required information items are joined with ", "; the block is added only
                    // when the joined text is non-empty.
                    foreach (string info in infos.OfType<string>())
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(info);
                    }

                    if (sb.Length > 0)
                    {
                        _lDruckVarWerte = new List<BT_DruckVarWert>
						{
							new BT_DruckVarWert("Infos", sb.ToString())
						};
						m_variantenListe.Add(new BT_DruckInfo("0_009A000", _lDruckVarWerte)
						{
							VariantenNrInReport = 90,
							Abstand = BT_BausteinAbstand.KeinAbstand,
							ElmevexName = "Vorabanfrage.elmevex"
						});
                    }
                }

                #endregion
            }

            // ***** ENDE Produkt *****
        }
        #endregion

    }
}
