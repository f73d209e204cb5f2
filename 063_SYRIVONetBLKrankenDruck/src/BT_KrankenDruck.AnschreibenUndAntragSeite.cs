/*
 * Builds the print variants for a health insurance offer: the standard cover letter, a second
 * cover letter variant, and the application page with its declarations, notes and extra forms.
 * Each method appends BT_DruckInfo blocks to the shared m_variantenListe, so the order of the Add
 * calls sets the order of the printed document. Template values are gathered in BT_DruckVarWert
 * lists, often through the shared fields werteListe, varWert and druckInf, which each method
 * overwrites. AntragSeiteKranken works out the term flags first and passes them down to
 * ErzeugeErklärungenHinweise and ErzeugeWichtigeHinweise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.KrankenBasis;

namespace SYRIVO.Net.BL.KrankenDruck {
    public partial class BT_KrankenDruck : BT_KrankenBasis {

        /// <summary>
        /// Builds the standard cover letter: a logo block, then one group that carries all letter
        /// variables and two nested blocks for the intermediary's address and contacts. expAgent
        /// may be null, and every value then falls back to an empty string or a fixed default, so
        /// the template still receives each variable.
        /// </summary>
        private void anschreibenSeiteKranken() {
            m_variantenListe.Add(Logos(true));

			// The group is filled further down: the nested NLD blocks are added with
			// AddGruppeelemente, and the variables are attached at the end.
			BT_DruckInfoGruppen gruppeAnschreiben = new BT_DruckInfoGruppen("BT100Ansc") { VariantenNrInReport = 1000, ZusatzInfo = BT_BausteinZusatzInfo.Anschreiben, ElmevexName = "BT_Kranken_Anschreiben.elmevex" };

            // NLD
            string nldOrt = "Nürnberg";
            // Holds the intermediary's address lines separated by "\n". It stays empty when there
            // is no intermediary.
            StringBuilder nldAdr = new StringBuilder();
            BT_Partner expAgent = this.AktuellerVermittlerAlsPartner();
            if (expAgent != null) {
                BT_Partneranschrift expAgentAdresse = expAgent.GetStrassenAdresse();
                // The default place name is replaced only by a non-blank city from the street
                // address.
                if (expAgentAdresse != null && !String.IsNullOrWhiteSpace(expAgentAdresse.Ort)) {
                    nldOrt = expAgentAdresse.Ort;
                }

                // The && binds tighter than the ||. The fixed one-line address is used when both
                // the name and the postcode with city are blank, or when the name contains the
                // agency text and the place contains the given spelling.
                if ((String.IsNullOrWhiteSpace(expAgent.Partnername(true)) && (String.IsNullOrWhiteSpace(expAgent.PLZMitOrt())))
                    || expAgent.Partnername(true).Contains("EVRIDEX") && nldOrt.Contains("Nünberg")) {
                    nldAdr.Append("EVRIDEX 90334 Nürnberg");//workaround falsche NLD in Vermi-Stammdaten
                    }
                else {
                    nldAdr.Append(expAgent.Partnername(true));
                    if (!String.IsNullOrWhiteSpace(expAgent.StrasseMitHausnummer()))
                        nldAdr.Append("\n").Append(expAgent.StrasseMitHausnummer());
                    // With a street, the postcode and city follow on the same line after a comma,
                    // as in "Name\nStreet 1, 12345 City". Without a street they start a new line,
                    // as in "Name\n12345 City".
                    if (!String.IsNullOrWhiteSpace(expAgent.PLZMitOrt())) {
                        nldAdr.Append(String.IsNullOrWhiteSpace(expAgent.StrasseMitHausnummer()) ? "\n" : ", ").Append(expAgent.PLZMitOrt());
                    }
                }
            }

            // A new list replaces the shared field, so values from an earlier block do not carry
            // over into this letter.
            this.werteListe = new List<BT_DruckVarWert>();
            werteListe.Add(new BT_DruckVarWert("NLDOrt", nldOrt));


            BT_DruckInfoErweitert gruppeAnschreibenBlockNld = new BT_DruckInfoErweitert("BlockNLD1") { ZusatzInfo = BT_BausteinZusatzInfo.NLD };

            // A null name or name suffix becomes an empty string, so the variables Abteilung and
            // MitName always exist.
            werteListe.Add(new BT_DruckVarWert("Abteilung", expAgent == null ? String.Empty : expAgent.Partnername(false) ?? String.Empty));
            werteListe.Add(new BT_DruckVarWert("MitName", expAgent == null ? String.Empty : expAgent.Namenszusatz1 ?? String.Empty));

            // This check also matches the fixed address built above. An empty or fixed address
            // marks a different line of BlockNLD1 for deletion than a real stored address does.
            if (String.IsNullOrEmpty(nldAdr.ToString()) || nldAdr.ToString().Contains("EVRIDEX") && nldAdr.ToString().Contains("Nürnberg"))
                gruppeAnschreibenBlockNld.AddDeleteZeile(1, 1);
            else
                gruppeAnschreibenBlockNld.AddDeleteZeile(0, 1);

            werteListe.Add(new BT_DruckVarWert("NLDAdr", nldAdr.ToString()));
            gruppeAnschreiben.AddGruppeelemente(gruppeAnschreibenBlockNld);

            // The first block is already stored in the group, so the variable can be reused for
            // the second block.
            gruppeAnschreibenBlockNld = new BT_DruckInfoErweitert("BlockNLD2") { ZusatzInfo = BT_BausteinZusatzInfo.NLD };
            // Each missing contact value marks its own line of BlockNLD2 for deletion: mail uses
            // index 2, fax 1 and telephone 0. Present values get a "Fax " or "Tel. " prefix.
            if (expAgent != null && !String.IsNullOrWhiteSpace(expAgent.EMail()))
                werteListe.Add(new BT_DruckVarWert("NLDMail", expAgent.EMail()));
            else
                gruppeAnschreibenBlockNld.AddDeleteZeile(2, 1);

            if (expAgent != null && !String.IsNullOrEmpty(expAgent.Fax()))
                werteListe.Add(new BT_DruckVarWert("NLDFax", "Fax " + expAgent.Fax()));
            else
                gruppeAnschreibenBlockNld.AddDeleteZeile(1, 1);

            if (expAgent != null && !String.IsNullOrEmpty(expAgent.Telefon1()))
                werteListe.Add(new BT_DruckVarWert("NLDTel", "Tel. " + expAgent.Telefon1()));
            else
                gruppeAnschreibenBlockNld.AddDeleteZeile(0, 1);

            gruppeAnschreiben.AddGruppeelemente(gruppeAnschreibenBlockNld);


            // The salutation Herr_1 is printed as "Herrn". Every other salutation goes through
            // BT_EnumToString. Without a policyholder, all four address variables are set to empty
            // strings.
            if (this.VersicherungsNehmer != null) {
                werteListe.Add((this.VersicherungsNehmer.Anrede == BT_ST_Anredeschluessel.Herr_1)
                                   ? new BT_DruckVarWert("Anrede", "Herrn")
                                   : new BT_DruckVarWert("Anrede", BT_EnumToString.Anrede(this.VersicherungsNehmer.Anrede)));
                werteListe.Add(new BT_DruckVarWert("Name", this.VersicherungsNehmer.NamensString(true)));
                werteListe.Add(new BT_DruckVarWert("Strasse", this.VersicherungsNehmer.StrasseMitHausnummer()));
                werteListe.Add(new BT_DruckVarWert("Ort", this.VersicherungsNehmer.LKZ_PLZMitOrt()));
            } else {
                werteListe.Add(new BT_DruckVarWert("Anrede", ""));
                werteListe.Add(new BT_DruckVarWert("Name", ""));
                werteListe.Add(new BT_DruckVarWert("Strasse", ""));
                werteListe.Add(new BT_DruckVarWert("Ort", ""));
            }

            string anredeZeileText = BT_AllgemeineFunktionen.AnredeZeile(this.VersicherungsNehmer, false);
            // A blank salutation line falls back to the generic greeting.
            werteListe.Add(new BT_DruckVarWert("Anrede2", !String.IsNullOrWhiteSpace(anredeZeileText) ? anredeZeileText : "Sehr geehrte Damen und Herren,"));


            // Dokumentanforderung needs at least one entry, because indexing [0] on an empty list
            // throws. A blank free text is replaced by the standard offer wording.
            if (String.IsNullOrWhiteSpace(Daten.Dokumentanforderung[0].Freitext)) {
                werteListe.Add(new BT_DruckVarWert("Freitext", "Sie erhalten mit diesem Schreiben das gewünschte Angebot.\nHaben Sie noch Fragen? Rufen Sie uns an. Wir beraten Sie gerne persönlich."));
            }
            else
                werteListe.Add(new BT_DruckVarWert("Freitext", Daten.Dokumentanforderung[0].Freitext));

            // The date is formatted as day.month.year, with two-digit day and month.
            werteListe.Add(new BT_DruckVarWert("Datum", _jetzt.ToString("dd.MM.yyyy")));

            // The agency name comes from Partnername(false) only when the partner has a non-blank
            // Name. Otherwise a fixed default is used.
            if (expAgent != null && !String.IsNullOrWhiteSpace(expAgent.Name))
                werteListe.Add(new BT_DruckVarWert("AGENTUR", expAgent.Partnername(false)));
            else
                werteListe.Add(new BT_DruckVarWert("AGENTUR", "EVRIDEX Versicherung"));    



            // This runs after all values are collected. The group keeps this list even when later
            // methods put a new list into the shared field.
            gruppeAnschreiben.VariablenListe = this.werteListe;
            m_variantenListe.Add(gruppeAnschreiben);
        }

		/// <summary>
		/// A cover letter variant without an intermediary block. The place name is taken from the
		/// policyholder's first address, and a separate block is then forced onto a new page. The
		/// local werteListe hides the shared field, so the field stays untouched here.
		/// </summary>
		private void anschreibenSeiteKrankenBKKZalvaro() {
            m_variantenListe.Add(Logos(false));

			BT_DruckInfoGruppen gruppeAnschreiben = new BT_DruckInfoGruppen("BT110Ansc") { VariantenNrInReport = 1100, ZusatzInfo = BT_BausteinZusatzInfo.Anschreiben, ElmevexName = "BT_Kranken_Anschreiben.elmevex" };

			List<BT_DruckVarWert> werteListe = new List<BT_DruckVarWert>();
			if (this.VersicherungsNehmer != null) {
				werteListe.Add(new BT_DruckVarWert("Anrede", BT_EnumToString.Anrede(this.VersicherungsNehmer.Anrede)));
				werteListe.Add(new BT_DruckVarWert("Name", this.VersicherungsNehmer.NamensString(true)));
				werteListe.Add(new BT_DruckVarWert("Strasse", this.VersicherungsNehmer.StrasseMitHausnummer()));
				werteListe.Add(new BT_DruckVarWert("Ort", this.VersicherungsNehmer.LKZ_PLZMitOrt()));
				// Each step is guarded: a null address list, an empty list, a null first entry or
				// a null city all give an empty place name.
				werteListe.Add(new BT_DruckVarWert("NLDOrt", this.VersicherungsNehmer.Anschrift != null && this.VersicherungsNehmer.Anschrift.Count > 0 && this.VersicherungsNehmer.Anschrift[0] != null ? (this.VersicherungsNehmer.Anschrift[0].Ort ?? String.Empty) : String.Empty));
			} else {
				werteListe.Add(new BT_DruckVarWert("Anrede", ""));
				werteListe.Add(new BT_DruckVarWert("Name", ""));
				werteListe.Add(new BT_DruckVarWert("Strasse", ""));
				werteListe.Add(new BT_DruckVarWert("Ort", ""));
				werteListe.Add(new BT_DruckVarWert("NLDOrt", ""));
			}
			werteListe.Add(new BT_DruckVarWert("Datum", _jetzt.ToString("dd.MM.yyyy")));
			gruppeAnschreiben.VariablenListe = werteListe;

			m_variantenListe.Add(gruppeAnschreiben);

			// This overwrites the shared druckInf field.
			druckInf = new BT_DruckInfo("BT111N000") { VariantenNrInReport = 1110, BausteinAufNeuerSeite = true };
			m_variantenListe.Add(druckInf);
		}

        /// <summary>
        /// Assembles the application: header, insurance data, title, applicant data, direct debit,
        /// declarations, signatures, and then notes and extra forms. Glasses insurance takes its
        /// own branches at several points, and the order of these calls is the print order.
        /// </summary>
        private void AntragSeiteKranken() {
			bool ist1JahrLaufzeit = IstKrankenversicherungLaufzeitJahre(1); // Wenn das Produkt ein Jahr läuft, ändert sich der Antragstext
			// The two-year check runs only when the product is not a one-year product. When both
			// flags are false, the one-year tariffs are listed individually.
			bool ist2JahreLaufzeit = !ist1JahrLaufzeit ? IstKrankenversicherungLaufzeitJahre(2) : false; // Wenn das Produkt ein zwei Jahre läuft, ändert sich der Antragstext ebenfalls
			StringBuilder tarife1JahrLaufzeit = new StringBuilder();
			// Sonderanschreiben für Tarife, die nur 1-Jährige Laufzeit geben.
			if (!ist1JahrLaufzeit && !ist2JahreLaufzeit) {
				// Die Tarife sammeln und in der App entsprechend behandeln
				foreach (BT_Tarif t in HoleAlleTarife()) {
					// Only tariffs with a non-blank ID and a one-year term are collected, joined
					// with ", ", as in "A, B". The list reaches the notes as the variable
					// Tarife1JahrLaufzeit.
					if (t != null && !String.IsNullOrWhiteSpace(t.TarifID) &&
						KVTarifInfos.LaufzeitJahre(t) == 1) {
						if (tarife1JahrLaufzeit.Length > 0) tarife1JahrLaufzeit.Append(", ");
						tarife1JahrLaufzeit.Append(t.TarifID);
					}
				}
			}	

            m_variantenListe.Add(Logos(false));

            // Antragseite schreiben
            if (IstBrillenversicherung()) {
                // Glasses insurance uses header block BT001T001 with variant 11 instead of variant
                // 10.
                m_variantenListe.Add(new BT_DruckInfo("BT001T001", this.werteListe) { VariantenNrInReport = 11, ElmevexName = "BT_Kranken_Antrag.elmevex" });
            }
            else {
                this.werteListe = new List<BT_DruckVarWert>();
                string aktionNrText = String.Empty;
                // Only the first BT_BestandsaktionDaten is used. AktionNr stays empty when there
                // is none or when its number is blank.
                var aktionsDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                if (aktionsDaten != null && !string.IsNullOrWhiteSpace(aktionsDaten.FachlicheNummer)) { aktionNrText = "Aktionsnummer: "+ aktionsDaten.FachlicheNummer;}
                this.varWert = new BT_DruckVarWert("AktionNr",aktionNrText);
                this.werteListe.Add(this.varWert);
                druckInf = new BT_DruckInfo("BT001T000", this.werteListe) { VariantenNrInReport = 10, ElmevexName = "BT_Kranken_Antrag.elmevex" };
                m_variantenListe.Add(druckInf);
            }

            SchreibeVersicherungDaten();

            if (IstBrillenversicherung()) {
                SchreibeBetreuungDatenDorberia();
                // Glasses insurance prints a fixed tariff wording instead of a generated heading.
                this.werteListe = new List<BT_DruckVarWert>()
                                        {
                                            new BT_DruckVarWert(
                                                "versicherung",
                                                "den Tarif Brillenversicherung BV")
                                        };
                m_variantenListe.Add(new BT_DruckInfo("BT005T000", this.werteListe) { VariantenNrInReport = 50 });
                // Blocks print in list order, not in the order of their variant numbers, so 44
                // comes before 43.
                m_variantenListe.Add(new BT_DruckInfo("BT004T004") { VariantenNrInReport = 44, Abstand = BT_BausteinAbstand.Standard });
                m_variantenListe.Add(new BT_DruckInfo("BT004T003") { VariantenNrInReport = 43, Abstand = BT_BausteinAbstand.EinmmXX });
            }
            else {
                m_variantenListe.Add(new BT_DruckInfo("BT004T005") { VariantenNrInReport = 45 });
                SchreibeAntragÜberschrift();
            }
            
            bool brauchtKopfUnterschrift;
            // kopfUnterschrift stays null in the glasses branch and is passed on as null to
            // SchreibeUnterschriftKopf.
            IEnumerable<BT_DruckInfo> kopfUnterschrift = null;
            if (IstBrillenversicherung()) {
                SchreibeAntragstellerDatenDorberia();
            }
            else {
                kopfUnterschrift = SchreibeAntragstellerDaten(out brauchtKopfUnterschrift);
            }




            // The direct debit, PPV declaration, confidentiality release and signature blocks must
            // stay in this order, because each call appends to the variant list.
            SchreibeEinzugsermächtigung();
			if (!IstBrillenversicherung()) {
                m_variantenListe.AddRange(ErzeugeErklärungPpv());
			}

            SchreibeSchweigepflichtentbindungserklärung();
            SchreibeAntragBürgerentlastungsgesetz();
            SchreibeUnterschriftKopf(kopfUnterschrift);
            SchreibeUnterschriftVerbraucherinfo();

            if (IstBrillenversicherung()) {
                SchreibeWichtigeHinweiseDorberia();
            }
            else {
                SchreibeKooperationspartner();
                SchreibeFormularliste();
                m_variantenListe.AddRange(ErzeugeErklärungenHinweise(ist1JahrLaufzeit, ist2JahreLaufzeit, tarife1JahrLaufzeit));
                // pi numbers the extra forms from 1. It only counts persons who are found, because
                // it increments inside the null check.
                int pi = 1;
                // Only products with at least one insured person and at least one tariff are
                // included. The first insured person of each product is used.
                foreach (var kp in this.KrankenProdukte.Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() && kp.Elementarprodukt.OfType<BT_Tarif>().Any())) {
                    var vp = kp.VersichertePerson.OfType<BT_VersichertePerson>().First();
                    // Hole den/ die Partner eines Produktes
                    BT_Person pp = this.HolePartner(vp.PartnerID) as BT_Person;
                    // The as cast turns partners that are not a BT_Person into null, and these are
                    // skipped.
                    if (pp != null) {
                        m_variantenListe.AddRange(this.ErzeugeZusatzformulareKranken(pp, pi++));
                    }
                }
            }
        }

        /// <summary>
        /// Collects the declaration and note blocks, each one added only under its condition. The
        /// first block in the result starts a new page. The list can be empty, for example for
        /// foreign travel without full cover, no BKK product and no group contract.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeErklärungenHinweise(bool ist1JahrLaufzeit, bool ist2JahreLaufzeit, StringBuilder tarife1JahrLaufzeit) {
            var vorlagen = new List<BT_DruckInfo>();
            if (this.HatVollversicherung())
                vorlagen.Add(new BT_DruckInfo("BT107T000") { VariantenNrInReport = 1070, Abstand = BT_BausteinAbstand.EinmmXX });

            if (!this._istAuslandsreise)
                vorlagen.Add(new BT_DruckInfo("BT101T000") { VariantenNrInReport = 1010, Abstand = BT_BausteinAbstand.EinmmXX });

            // BKK Zalvaro
            if (this.IstBKKZalvaro())
                vorlagen.Add(new BT_DruckInfo("BT110T000") { VariantenNrInReport = 1100, Abstand = BT_BausteinAbstand.EinmmXX });

            if (!this._istAuslandsreise)
                vorlagen.AddRange(ErzeugeWichtigeHinweise(ist1JahrLaufzeit, ist2JahreLaufzeit, tarife1JahrLaufzeit));

            if (!this._istAuslandsreise)
                vorlagen.Add(new BT_DruckInfo("BT109T000") { VariantenNrInReport = 1090, Abstand = BT_BausteinAbstand.EinmmXX });

            // A group contract partner adds three blocks. The second and third follow with no
            // spacing.
            if (this.VN != null && this.VN.Gruppenvertragspartner != null) {
                vorlagen.Add(new BT_DruckInfo("BT113T000") { VariantenNrInReport = 1130, Abstand = BT_BausteinAbstand.EinmmXX });
                vorlagen.Add(new BT_DruckInfo("BT114T000") { VariantenNrInReport = 1140, Abstand = BT_BausteinAbstand.KeinAbstand });
                vorlagen.Add(new BT_DruckInfo("BT115T000") { VariantenNrInReport = 1150, Abstand = BT_BausteinAbstand.KeinAbstand });
            }

            // Only the first block that is actually present gets the page break, whichever
            // condition added it.
            if (vorlagen.Any())
                vorlagen.First().BausteinAufNeuerSeite = true;

            return vorlagen;
        }


        /// <summary>
        /// Builds one linked group of blocks: the first is marked ErsterBausteinInGruppe, the BT105
        /// block is marked LetzterBausteinInGruppe, and all are appended to the group. The NPV
        /// block BT106 comes after the group end and is not attached.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeWichtigeHinweise(bool ist1JahrLaufzeit, bool ist2JahreLaufzeit, StringBuilder tarife1JahrLaufzeit) {
            IList<BT_DruckInfo> vorlagen = new List<BT_DruckInfo>();
            this.werteListe = new List<BT_DruckVarWert>();

            // The variable is set only when both flags are false. The blocks then map as follows:
            // one-year gives BT102T000 and 1020, two-year gives BT102T001 and 1021, and any other
            // term gives BT102T002 and 1022.
            if (!ist1JahrLaufzeit && !ist2JahreLaufzeit) {
                this.varWert = new BT_DruckVarWert("Tarife1JahrLaufzeit", tarife1JahrLaufzeit.ToString());
                this.werteListe.Add(this.varWert);
            }
            this.druckInf = new BT_DruckInfo(
                    ist1JahrLaufzeit ? "BT102T000" : ist2JahreLaufzeit ? "BT102T001" : "BT102T002",
                    this.werteListe)
                {
                    VariantenNrInReport = ist1JahrLaufzeit ? 1020 : ist2JahreLaufzeit ? 1021 : 1022,
                    Abstand = BT_BausteinAbstand.EinmmXX,
                    AnGruppeAnhaengen = true,
                    ErsterBausteinInGruppe = true
                };
            vorlagen.Add(this.druckInf);
            // The OPT and BET tariffs each add an optional block inside the group.
            if (this.HatTarif("OPT")) {
                this.druckInf = new BT_DruckInfo("BT102T003") { VariantenNrInReport = 1023, Abstand = BT_BausteinAbstand.KeinAbstand, AnGruppeAnhaengen = true };
                vorlagen.Add(this.druckInf);
            }

            if (this.HatTarif("BET")) {
                this.druckInf = new BT_DruckInfo("BT102T004")
                {
                    VariantenNrInReport = 1024,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };
                vorlagen.Add(this.druckInf);
            }

            this.druckInf = new BT_DruckInfo("BT103T000")
            {
                VariantenNrInReport = 1030,
                Abstand = BT_BausteinAbstand.KeinAbstand,
                AnGruppeAnhaengen = true
            };
            vorlagen.Add(this.druckInf);

            // Four combinations. Full or Beihilfe cover with NPV gives BT104T003 and 1043, without
            // NPV BT104T002 and 1042. Other cover with NPV gives BT104T001 and 1041, and neither
            // gives BT104T000 and 1040.
            if (this.HatVollversicherung() || this.HatBeihilfeversicherung()) {
                this.druckInf = new BT_DruckInfo(
                    this._hatTarifNpv ? "BT104T003" : "BT104T002")
                {
                    VariantenNrInReport = this._hatTarifNpv ? 1043 : 1042,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };
            }
            else {
                this.druckInf = new BT_DruckInfo(
                    this._hatTarifNpv ? "BT104T001" : "BT104T000")
                {
                    VariantenNrInReport = this._hatTarifNpv ? 1041 : 1040,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true
                };
            }
            vorlagen.Add(this.druckInf);

            // The closing block of the group depends on the same full or Beihilfe check.
            if (this.HatVollversicherung() || this.HatBeihilfeversicherung()) {
                this.druckInf = new BT_DruckInfo("BT105T000")
                {
                    VariantenNrInReport = 1050,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true
                };
            }
            else {
                this.druckInf = new BT_DruckInfo("BT105T001")
                {
                    VariantenNrInReport = 1051,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true
                };
            }
            vorlagen.Add(this.druckInf);

            if (this._hatTarifNpv) {
                this.druckInf = new BT_DruckInfo("BT106T000")
                {
                    VariantenNrInReport = 1060,
                    Abstand = BT_BausteinAbstand.EinmmXX
                };
                vorlagen.Add(this.druckInf);
            }
            return vorlagen;
        }




        /// <summary>
        /// Full or Beihilfe cover always gets instruction block 1001. Otherwise block 1000 is added
        /// only when this is not a foreign travel product, so that case adds nothing. Both blocks
        /// start a new page.
        /// </summary>
        private void SchreibeBelehrung() {
            if (this.HatBeihilfeversicherung() || this.HatVollversicherung()) {
                m_variantenListe.Add(new BT_DruckInfo("BT100T001") { VariantenNrInReport = 1001, BausteinAufNeuerSeite = true });
            }
            else {
                if (!this._istAuslandsreise)
                    m_variantenListe.Add(new BT_DruckInfo("BT100T000") { VariantenNrInReport = 1000, BausteinAufNeuerSeite = true });
            }

        }

        /// <summary>
        /// A null result, or a list of only blank names, adds nothing. Otherwise header block 600
        /// is added once, then one block 610 for each non-blank form. For example, ["A", "", "B"]
        /// gives the header and two form blocks.
        /// </summary>
        private void SchreibeFormularliste() {
            var formulare = this.GetEinzureichendeFormulareAusKrankenAntragspruefung(true /* Formulare_anzeigen */);
            if (formulare != null) {
                // Hat Evridex einzureichende Formulare
                if (formulare.Any(f => !String.IsNullOrWhiteSpace(f))) { 
                    druckInf = new BT_DruckInfo("BT060T000")
                    {
                        VariantenNrInReport = 600,
                        Abstand = BT_BausteinAbstand.EinmmXX
                    };
                    m_variantenListe.Add(druckInf);

                    foreach (var formular in formulare.Where(f => !String.IsNullOrWhiteSpace(f))) {
                        // Each form gets its own new list, so every block keeps its own Formulare
                        // value even though the shared field is reused.
                        this.werteListe =
                            new List<BT_DruckVarWert>();
                        this.varWert = new BT_DruckVarWert("Formulare", formular);
                        this.werteListe.Add(this.varWert);
                        this.druckInf = new BT_DruckInfo("BT061T000", this.werteListe)
                        {
                            VariantenNrInReport = 610,
                            Abstand = BT_BausteinAbstand.KeinAbstand
                        };
                        m_variantenListe.Add(this.druckInf);
                    }
                }
            }
        }
    }
}
