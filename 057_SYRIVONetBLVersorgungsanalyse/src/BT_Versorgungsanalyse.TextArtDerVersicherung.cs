/*
 * Moves existing contracts between the analysis data of the customer, the partner and the
 * children, checks contract dates, builds the PDF file name of the analysis, and turns risk groups
 * and contract types into display texts. GetKompositVertraege asks
 * GetRisikosparteZuGruppeRisikoSparte to expand a risk group into its risk sparten, then collects
 * the contracts for each sparte from one person's analysis data. The GetTextArtDerVersicherung
 * overloads are chosen by the compile-time type of the contract. Each one returns a fixed or
 * looked-up text, and all but the life contract overload have a fallback. ZielPdfDateiname creates
 * a new Guid on every read, and CalneDexDateiname reads it. Repeated reads therefore give
 * different names, so read once and keep the value when the same name is needed again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// Adds the contract to the target chosen by personArt ("Partner", "Kunde" or "Kind" plus a
        /// digit) and then removes it from the source person. Any other personArt value leaves both
        /// lists unchanged. The target's analysis data is created when missing. The source person
        /// and its analysis data must not be null, because Remove is called on them without a
        /// check.
        /// </summary>
        protected void VerschiebenBestehenderVertrag(string personArt, BT_Person person, BT_BestehenderVertrag vertrag)
        {
            if (personArt == "Partner")
            {
                if (EhegatteBzwLebenspartner.GetAnalysePartnerDaten() == null)
                {
                    EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                AnalysePartnerDatenLebensEhepartner.BestehenderVertrag.Add(vertrag);
                person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
            }
            else if (personArt == "Kunde")
            {
                if (KundeAlsPerson.GetAnalysePartnerDaten() == null)
                {
                    KundeAlsPerson.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);
                person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
            }
            else if (personArt.StartsWith("Kind"))
            {
                // Only the single character after "Kind" is read. "Kind2" gives index 2, and
                // "Kind12" gives index 1. The index must lie within the children returned for the
                // customer, otherwise ElementAt throws.
                int index = Convert.ToInt32(personArt.Substring(4, 1));
                BT_Person kind = Daten.GetKinder(Kunde.PartnerID).ElementAt(index) as BT_Person;
                if (kind.GetAnalysePartnerDaten() == null)
                {
                    kind.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
                }
                kind.GetAnalysePartnerDaten().BestehenderVertrag.Add(vertrag);
                person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
            }
        }

        /// <summary>
        /// Works like VerschiebenBestehenderVertrag with three differences: a null contract is
        /// replaced by a new accident contract, removal from the source is skipped when person is
        /// null, and only the child branch creates missing analysis data.
        /// </summary>
        protected void VerschiebenBestehenderUnfallVertrag(string personArt, BT_Person person, BT_BestehenderVertrag vertrag)
        {
            if (vertrag == null)
            {
                // A null person falls back to the customer, so the removal below has a source for
                // the contract that is created here.
                if (person == null)
                {
                    person = KundeAlsPerson;
                }
                // The new accident contract starts with number 0 and is first placed in the
                // customer's analysis data before the branch below adds it to the target.
                vertrag = new BT_UnfallVertrag() { NummerImVersicherungscheck = 0 };
                AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);
            }
            if (personArt == "Partner")
            {
                AnalysePartnerDatenLebensEhepartner.BestehenderVertrag.Add(vertrag);
                if (person != null)
                {
                    person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
                }
            }
            else if (personArt == "Kunde")
            {
                AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);
                if (person != null)
                {
                    person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
                }
            }
            else if (personArt.StartsWith("Kind"))
            {
                int index = Convert.ToInt32(personArt.Substring(4, 1));
                BT_Person kind = Daten.GetKinder(Kunde.PartnerID).ElementAt(index) as BT_Person;
                if (kind.GetAnalysePartnerDaten() == null)
                {
                    BT_AnalysePartnerDaten analysePartnerDaten = new BT_AnalysePartnerDaten();
                    kind.SetAnalysePartnerDaten(analysePartnerDaten);
                }
                kind.GetAnalysePartnerDaten().BestehenderVertrag.Add(vertrag);
                if (person != null)
                {
                    person.GetAnalysePartnerDaten().BestehenderVertrag.Remove(vertrag);
                }
            }
        }

        /// <summary>
        /// Prüft, ob das Ablaufdatum vor dem Beginndatum liegt
        /// </summary>
        /// <param name="vertrag"></param>
        /// <returns>Ablaufdatum liegt vor dem Beginndatum</returns>
        protected bool IstAblaufdatumVorBeginndatum(BT_BestehenderVertrag vertrag)
        {
            // Returns true only when both dates are set and the begin is strictly later than the
            // expiry. A begin one day after the expiry gives true, while equal dates or any
            // missing date give false.
            if (vertrag != null)
            {
                if (vertrag.Beginn_DateTime != null)
                {
                    if (vertrag.Ablauf_DateTime != null)
                    {
                        DateTime vertragsBeginn = Convert.ToDateTime(vertrag.Beginn_DateTime);
                        DateTime vertragsAblauf = Convert.ToDateTime(vertrag.Ablauf_DateTime);
                        if (DateTime.Compare(vertragsBeginn, vertragsAblauf) > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
		#region neue Funktionen
		/// <summary>
		/// Derived from ZielPdfDateiname, so each read also contains a fresh Guid and the current
		/// date.
		/// </summary>
		public virtual string CalneDexDateiname
		{
			get 
			{
				return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname);
			}
		}

		/// <summary>
		/// Bestimmt den Dateinamen des PDF-Dokuments der Versorgungsanalyse,
		/// bestehend aus Kundennachname, Kundenvorname, "Analyse", Datum (8) und Guid.
		/// </summary>
		public  override string ZielPdfDateiname
		{
			// The name is built as Name_Vorname_Analyse_ddMMyyyy_Guid.pdf. A missing or blank name
			// or first name is left out, so a customer without names gives
			// Analyse_ddMMyyyy_Guid.pdf.
			get 
			{
				// Starts as null. String concatenation treats null as empty, so the first += needs
				// no initial value.
				string result = null;
				// Zusammensetzung Name und Vorname 
				BT_Person kunde = KundeAlsPerson;
				if (kunde != null && !string.IsNullOrWhiteSpace(kunde.Name))
				{
					result += kunde.Name + "_";
				}

				if (kunde != null && !string.IsNullOrWhiteSpace(kunde.Vorname))
				{
					result += kunde.Vorname + "_";
				}

				//    2. "Analyse"
				result += "Analyse_";

				//    3. Datum im Format DDMMYYYY
				result += DateTime.Now.ToString("ddMMyyyy") + "_";
				//    4. Neue Guid
				result += Guid.NewGuid() + ".pdf";
				//    5. Umwandlung der inkompatiblen Zeichen in kompatible Zeichen und anschließende Rückgabe des 
				//       Dateinamens
				result = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(result);

				return result;
			}
		}
		#endregion // neue Funktionen


		/// <summary>
		/// Returns true for a statutory block and for an existing block whose legal form is
		/// ZusatzversorgungOeD. A null argument fails both type tests and gives false.
		/// </summary>
		private bool IstGesetzlichOderZusatzversorgung(BT_Versorgungsbaustein versorgung)
		{
			if (versorgung is BT_GesetzlicherVersorgungsbaustein)
			{
				return true;
			}
			else if (versorgung is BT_VorhandenerVersorgungsbaustein)
			{
				var vorhaBaust = versorgung as BT_VorhandenerVersorgungsbaustein;
				if (vorhaBaust.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same test as IstGesetzlichOderZusatzversorgung without the statutory case, so only
		/// existing blocks with legal form ZusatzversorgungOeD give true.
		/// </summary>
		private bool IstZusatzversorgungOed(BT_Versorgungsbaustein versorgung)
		{
			if (versorgung is BT_VorhandenerVersorgungsbaustein)
			{
				var vorhaBaust = versorgung as BT_VorhandenerVersorgungsbaustein;
				if (vorhaBaust.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Eine Liste der im Analyseformular angegebenen Versicherungsverträge, die für das übergebene Gefahrengebiet relevant sind. 
		/// </summary>
		/// <param name="analysePartnerDaten">Analysedaten des Partners mit den angegebenen Verträgen</param>
		/// <param name="gruppeRisikoSparte">Relevanter Bereich</param>
		/// <returns>Liste von BT_KompositVertrag</returns>
        public static List<BT_KompositVertrag> GetKompositVertraege(BT_AnalysePartnerDaten analysePartnerDaten, BT_GruppeRisikoSparte? gruppeRisikoSparte)
		{
			// A null argument yields an empty list rather than null, so callers can iterate the
			// result without a check.
			if (analysePartnerDaten == null)
			{
				return new List<BT_KompositVertrag>();
			}
			else
			{
				List<BT_KompositVertrag> kompositvertraege = new List<BT_KompositVertrag>();
				// Appends the contracts sparte by sparte, so the result is ordered by the sparten
				// list. A null group, or a group without a mapping below, yields no sparten and
				// therefore an empty list.
				foreach (BT_ST_RisikoSparte risikoSparteTemp in GetRisikosparteZuGruppeRisikoSparte(gruppeRisikoSparte))
				{
					kompositvertraege.AddRange(analysePartnerDaten.GetKompositVertraege(risikoSparteTemp));
				}
				return kompositvertraege;
			}

		}

		/// <summary>
		/// Eine Liste der im Analyseformular angegebenen Versicherungsverträge, die für das übergebene Gefahrengebiet relevant sind.
		/// </summary>
		/// <param name="gruppe">Enumeration der durch die Schnittstelle vorgegebenen Gefahrengebiete</param>
		/// <returns>Liste der Risikosparten zu denen eine relevante Risikospartengruppe gehört.</returns>
		public static List<BT_ST_RisikoSparte> GetRisikosparteZuGruppeRisikoSparte(BT_GruppeRisikoSparte? gruppe)
		{
			// Tests the group against Hausrat, Wohngebaeude, Glas, Weitere and Haftpflicht in turn
			// and returns the sparten of the first match: one for Hausrat or Wohngebaeude, two for
			// Glas, seven for Weitere and ten for Haftpflicht. Any other group, and null, return
			// an empty list.
			List<BT_ST_RisikoSparte> risikoSparte = new List<BT_ST_RisikoSparte>();
			BT_GruppeRisikoSparte? tmpGruppe = gruppe;
			BT_GruppeRisikoSparte tmpDefGruppe = BT_GruppeRisikoSparte.Hausrat;

			// Hausrat
			if (tmpGruppe.GetValueOrDefault() == tmpDefGruppe && tmpGruppe.HasValue)
			{
				risikoSparte.Add(BT_ST_RisikoSparte.Hausrat); 
			}
			else
			{
				tmpGruppe = gruppe;
				tmpDefGruppe = BT_GruppeRisikoSparte.Wohngebaeude;

				// Wohngebaeude
				if (tmpGruppe.GetValueOrDefault() == tmpDefGruppe && tmpGruppe.HasValue)
				{
					risikoSparte.Add(BT_ST_RisikoSparte.Wohngebaeude); 
				}
				else
				{
					tmpGruppe = gruppe;
					tmpDefGruppe = BT_GruppeRisikoSparte.Glas;

					// Glas
					if (tmpGruppe.GetValueOrDefault() == tmpDefGruppe && tmpGruppe.HasValue)
					{
						risikoSparte.Add(BT_ST_RisikoSparte.HaushaltGlas); 
						risikoSparte.Add(BT_ST_RisikoSparte.GebaeudeGlas); 
					}
					else
					{
						tmpGruppe = gruppe;
						tmpDefGruppe = BT_GruppeRisikoSparte.Weitere;

						// Weitere
						if (tmpGruppe.GetValueOrDefault() == tmpDefGruppe && tmpGruppe.HasValue)
						{
							risikoSparte.Add(BT_ST_RisikoSparte.RohbauFeuerschutz); 
							risikoSparte.Add(BT_ST_RisikoSparte.Bauleistung); 
							risikoSparte.Add(BT_ST_RisikoSparte.Reisegepaeck); 
							risikoSparte.Add(BT_ST_RisikoSparte.SchmuckPelz); 
							risikoSparte.Add(BT_ST_RisikoSparte.Musikinstrumente); 
							risikoSparte.Add(BT_ST_RisikoSparte.PferdeTransport); 
							risikoSparte.Add(BT_ST_RisikoSparte.WassersportKasko); 
						}
						else
						{
							tmpGruppe = gruppe;
							tmpDefGruppe = BT_GruppeRisikoSparte.Haftpflicht;
							
							// Haftpflicht
							if (tmpGruppe.GetValueOrDefault() == tmpDefGruppe && tmpGruppe.HasValue)
							{
								risikoSparte.Add(BT_ST_RisikoSparte.PrivatHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.TierhalterHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.GewaesserschadenHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.DienstHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.VermoegensschadenHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.JagdHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.BauherrenHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.WassersportHaftpflicht); 
								risikoSparte.Add(BT_ST_RisikoSparte.Pferdehalter); 
							}
						}
					}
				}
			}
				
			return risikoSparte;
		}

		///<param name="vertrag">Vertrag für den die Klarbezeichnung seiner Art ermittelt werden soll</param> 
		///<returns>Gibt die textuelle Bezeichnung der KompositVersicherung zurück - Fallback "Haftpflicht"</returns>
		public static string GetTextArtDerVersicherung(BT_KompositVertrag vertrag)
		{
			// The contract itself must not be null, because ArtID is read without a check. A null
			// ArtID, or a sparte that is not listed below, falls through to the "Haftpflicht"
			// text.
			if (vertrag.ArtID != null)
			{
				switch (vertrag.ArtID)
				{
					// Rechtschutz and the motor vehicle sparten belong to no group in
					// GetRisikosparteZuGruppeRisikoSparte, so they only reach this method through
					// contracts that were collected in another way.
					case BT_ST_RisikoSparte.Rechtschutz:
						return "Rechtsschutz";

					case BT_ST_RisikoSparte.PrivatHaftpflicht:
						return "Privat-Haftpflicht";

					case BT_ST_RisikoSparte.TierhalterHaftpflicht:
						return "Hundehalter-Haftpflicht";

					case BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht:
						return "Haus- und Grundbesitzer-Haftpflicht";

					case BT_ST_RisikoSparte.GewaesserschadenHaftpflicht:
						return "Gewässerschaden-Haftpflicht";

					case BT_ST_RisikoSparte.DienstHaftpflicht:
						return "Dienst-Haftpflicht (ÖD)";

					case BT_ST_RisikoSparte.JagdHaftpflicht:
						return "Jagd-Haftpflicht";

					case BT_ST_RisikoSparte.BauherrenHaftpflicht:
						return "Bauherren-Haftpflicht";

					case BT_ST_RisikoSparte.WassersportHaftpflicht:
						return "Wassersport-Haftpflicht";

					case BT_ST_RisikoSparte.Hausrat:
						return "Hausrat";

					case BT_ST_RisikoSparte.HaushaltGlas:
						return "Haushalt-Glas";

					case BT_ST_RisikoSparte.GebaeudeGlas:
						return "Gebäude-Glas";

					case BT_ST_RisikoSparte.Wohngebaeude:
						return "Wohngebäude";

					case BT_ST_RisikoSparte.Sonstige:
						return "Sonstiger Vertrag";

					case BT_ST_RisikoSparte.VermoegensschadenHaftpflicht:
						return "Vermögensschaden-Haftpflicht (ÖD)";

					case BT_ST_RisikoSparte.Pferdehalter:
						return "Pferdehalter-Haftpflicht";

					case BT_ST_RisikoSparte.RohbauFeuerschutz:
						return "Feuerversicherung für Rohbauten";

					case BT_ST_RisikoSparte.Bauleistung:
						return "Bauleistung";

					case BT_ST_RisikoSparte.Reisegepaeck:
						return "Reisegepäck";

					case BT_ST_RisikoSparte.SchmuckPelz:
						return "Schmuck und Pelz";

					case BT_ST_RisikoSparte.Musikinstrumente:
						return "Musikinstrumente";

					case BT_ST_RisikoSparte.PferdeTransport:
						return "Pferde-Transport";

					case BT_ST_RisikoSparte.WassersportKasko:
						return "WassersportKasko";

					case BT_ST_RisikoSparte.KFZHaftpflicht:
						return "Kfz-Haftpflicht";

					case BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko:
						return "Kfz-Haftpflicht / Teilkasko";

					case BT_ST_RisikoSparte.KFZHaftpflichtVollkasko:
						return "Kfz-Haftpflicht / Vollkasko";

					case BT_ST_RisikoSparte.MopedHaftpflicht:
						return "Moped-Haftpflicht";

					case BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko:
						return "Moped-Haftpflicht / Teilkasko";

					case BT_ST_RisikoSparte.MopedHaftpflichtVollkasko:
						return "Moped-Haftpflicht / Vollkasko";

					case BT_ST_RisikoSparte.MotorradHaftpflicht:
						return "Motorrad-Haftpflicht";

					case BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko:
						return "Motorrad-Haftpflicht / Teilkasko";

					case BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko:
						return "Motorrad-Haftpflicht / Vollkasko";

					case BT_ST_RisikoSparte.OldtimerHaftpflicht:
						return "Oldtimer-Haftpflicht";

					case BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko:
						return "Oldtimer-Haftpflicht / Teilkasko";

					case BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko:
						return "Oldtimer-Haftpflicht / Vollkasko";
				}
			}

			// Fallback for a missing or unlisted sparte.
			return "Haftpflicht";
		}

		///<param name="vertrag">Vertrag für den die Klarbezeichnung seiner Art ermittelt werden soll</param> 
		///<returns>Gibt die textuelle Bezeichnung der KapitalVersicherung zurück, Fallback "Sonstige Vorsorge"</returns>
		public static string GetTextArtDerVersicherung(BT_KapitalVertrag vertrag)
		{
			// When no asset type info can be created for the contract, the text stays at "Sonstige
			// Vorsorge".
			BT_VermoegenArtInfo vermoegenArt = BT_VermoegenArtInfo.Create(vertrag);
			string Artldesvertrags = "Sonstige Vorsorge";
			if (vermoegenArt != null)
			{
				Artldesvertrags = vermoegenArt.Text;
			}
			return Artldesvertrags;
		}

		/// <param name="vertrag">BT_LebenVertrag</param>
		public static string GetTextArtDerVersicherung(BT_LebenVertrag vertrag)
		{
			// Starts as null, and unlike the other overloads this one has no fallback. A
			// non-occupational contract without tariff info returns null, so callers must handle a
			// null text.
			string text = null;
			if (vertrag.IstBav())
			{
				// The text ends with a space, and no tariff text is added to it for occupational
				// pension contracts.
				text += ("Betriebliche Altersvorsorge ");
			}
			else
			{
				BT_TarifartVersorgungInfo tarifartVersorgung = BT_TarifartVersorgungInfo.Create(vertrag);
				if (tarifartVersorgung != null)
				{
					text += (tarifartVersorgung.Text);
				}
			}
			return text;
		}

		public static string GetTextArtDerVersicherung(BT_BuVertrag vertrag)
		{
			string text;
			// When no disability type info can be created, the generic
			// "Berufsunfähigkeitsversicherung" text is used instead.
			BT_BuArtInfo buArt = BT_BuArtInfo.Create(vertrag);
			if (buArt != null)
			{
				text = buArt.Text;
			}
			else
			{
				text = "Berufsunfähigkeitsversicherung";
			}

			return text;
		}

		public static string GetTextArtDerVersicherung(BT_RisikoVertrag vertrag)
		{
			string text;
			// When no risk type info can be created, the generic "Risikolebensversicherung" text
			// is used instead.
			BT_RisikoArtInfo tmpBT_RisikoArtInfo = BT_RisikoArtInfo.Create(vertrag);
			if (tmpBT_RisikoArtInfo != null)
			{
				text = tmpBT_RisikoArtInfo.Text;
			}
			else
			{
				text = "Risikolebensversicherung";
			}

			return text;
		}
	}
}
