/*
 * Prepares print data from a BT_Geschaeftsvorgang by wrapping a BT_LebenDruck that shares this
 * object's variant list and table-of-contents list. The constructor picks the main product, the
 * insured persons, a document number and a selected variant from the data, then fills the variant
 * list. The page methods give the wrapped printer a fresh variant list and set a template file
 * name before it emits page content. The other public methods return fixed texts or mapped texts
 * for print variables.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using System.Linq;
using System;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Globalization;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		#region private

		/// <summary>
		/// Set by each page method to its template name, so it holds the one called last.
		/// </summary>
		string m_elmevexDateiName;
		NumberFormatInfo m_nfi;
		/// <summary>
		/// Shared by reference with m_lebenDruck, so replacing this list also needs
		/// m_lebenDruck.VariantenListe reassigned, as the page methods do.
		/// </summary>
		List<BT_DruckInfo> m_variantenListe;
		List<BT_Inhaltsverzeichnis> m_inhaltsverzeichnis;
		BT_LebenDruck m_lebenDruck;

		BT_Produkt _hvProd = null;
		BT_Elementarprodukt _elProdHv = null;
		BT_Person _vp = null;
		BT_Person _mvp = null;
        /// <summary>
        /// Readonly, so only the constructor sets it; it stays null without TAA or without a
        /// product with ID "Sozialversicherung" that has a main insurance.
        /// </summary>
        readonly BT_Produkt _sozProd = null;

		int _nummerAuslagerung = 0;
		/// <summary>
		/// One-based position of the last wanted contract stage; 0 means none was wanted.
		/// </summary>
		int _variante = 0;
		#endregion

		#region öffentliche Functionen
		public string LiefereVariableVb0001()
		{
			BT_BavAnalyseHelper lBavAnalyseHelper = new BT_BavAnalyseHelper(Daten, null);
			return lBavAnalyseHelper.GetDurchfuehrungswegTxt();
		}
		public string LiefereVb0026(BT_ST_Versorgungsart _artId)
		{
			return "lebenslang";
		}
		public string LiefereVb0027(BT_ST_Versorgungsart _artId)
		{
			return "<Todo Wert des Festbetrages ausgeben>";
		}

        /// <summary>
        /// A null person, missing Berufstaetigkeit, null position or unmapped value all yield
        /// "nicht belegt". The parameter hides the field of the same name.
        /// </summary>
        public string StellungImBetrieb(BT_Person _vp)
        {
            if (_vp == null || _vp.Berufstaetigkeit == null)
            { return "nicht belegt"; }
            else
            {
                if (_vp.Berufstaetigkeit.StellungImBetrieb == null)
                { return "nicht belegt"; }
                else
                {
                    switch (_vp.Berufstaetigkeit.StellungImBetrieb)
                    {
                        case BT_ST_StellungImBetrieb.Arbeitnehmer:
                            return "Arbeitnehmer";
                        case BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer:
                            return "beherrschender GGF/Vorstand";
                        case BT_ST_StellungImBetrieb.NichtBeherrschenderGesellschafterGeschaeftsfuehrer:
                            return "nichtbeherrschender GGF/Vorstand";
                        case BT_ST_StellungImBetrieb.Angehoeriger:
                            return "Familienangehöriger";
                        case BT_ST_StellungImBetrieb.NichtBeteiligterGeschaeftsfuehrer:
                            return "Nicht beteiligter Geschäftsführer/Vorstand";
                        default:
                            return "nicht belegt";
                    }
                }
            }
        }
		#endregion
		#region private Functionen

		#endregion
		public BT_BavDruck(BT_Geschaeftsvorgang _daten, string _barcodeFuerAntrag = "", bool _antragFuerCloud = false)
			: base(_daten)
		{
			m_variantenListe = new List<BT_DruckInfo>();
			// A fixed de-DE number format keeps output independent of the thread culture.
			m_nfi = new CultureInfo("de-DE").NumberFormat;
			m_lebenDruck = new BT_LebenDruck(_daten,false,_barcodeFuerAntrag,_antragFuerCloud);
			m_inhaltsverzeichnis = new List<BT_Inhaltsverzeichnis>();
			m_lebenDruck.VariantenListe = m_variantenListe;
			m_lebenDruck.InhaltsverzeichnisListe = m_inhaltsverzeichnis;

			// Without TAA a stand-alone product is built with one Rente marked as main insurance
			// for the customer; _elProdHv and _mvp then stay null.
			if (TAA == null)
			{
				_vp = Analyse.GetKunde();
				BT_Rente rente = new BT_Rente();
				rente.IstHauptversicherung = true;
				BT_VersichertePerson versichertePerson = new BT_VersichertePerson();
				versichertePerson.PartnerID = _vp.PartnerID;
				rente.VersichertePerson = versichertePerson;
				_hvProd = new BT_Produkt();
				_hvProd.Elementarprodukt.Add(rente);
			}
			else
			{
				IEnumerable<BT_Produkt> leberProdukte = TAA.GetLebenProdukte().Where<BT_Produkt>((_prod) => 
				    {
                        return (_prod.GetHauptVersicherung() != null) && (_prod.ID == "Sozialversicherung");
                    });

				if (leberProdukte.Count() != 0)
                {
                    _sozProd = leberProdukte.FirstOrDefault();
				}

                // The first Dokumentanforderung's ProduktID chooses the main product; if it is
                // empty or there is none, the first product with a main insurance is used.
                String _prodIdDokumentanforderung = "";

                if (Daten.Dokumentanforderung.Count > 0)
                {
                    _prodIdDokumentanforderung = Daten.Dokumentanforderung[0].ProduktID;
                }

                if (String.IsNullOrWhiteSpace(_prodIdDokumentanforderung))
				{
					_hvProd = TAA.GetLebenProdukte().Where<BT_Produkt>((_prod) => { return _prod.GetHauptVersicherung() != null; }).FirstOrDefault();
				}
				else
				{
                    _hvProd =
                    TAA.GetLebenProdukte().Where<BT_Produkt>((_prod) => 
                    { return (_prod.GetHauptVersicherung() != null) && (_prod.ID == _prodIdDokumentanforderung); }
                    ).FirstOrDefault();
				}

				// If no product matches, the person fields stay null and no surplus reset runs.
				if (_hvProd != null)
				{
					_elProdHv = _hvProd.GetHauptVersicherung();

					_vp = _hvProd.GetVersichertePersonHV(PartnerListe);
					_mvp = _hvProd.GetMitVersichertePersonHV(PartnerListe);

					ResetUeberschuesse(_hvProd);

					ResetUeberschuesseZuzahlung(_hvProd);
				}

				if (Daten.Dokumentanforderung.Count > 0)
				{ _nummerAuslagerung = Daten.Dokumentanforderung[0].Nummerierung ?? 0; }

			}
			_variante=0;
			// Later wanted entries overwrite earlier ones: flags false, true, true give _variante
			// 3.
			int index = 0;
			if (_vp != null)
			{
				BT_AnalysePartnerDaten analysePartnerDaten = _vp.GetAnalysePartnerDaten();
				if (analysePartnerDaten != null)
				{
					foreach (BT_GewuenschterVertrag item in analysePartnerDaten.GewuenschterVertrag)
					{
						if ((item.StufeIstGewuenscht ?? false) == true)
						{
							_variante = index + 1;
						}
						index++;
					}
				}
			}

			// Rights are set and the variant list filled last, after all fields above are
			// assigned.
			BT_Basis.SetAktuelleBenutzerRechteAusBiPRO(TAA, AktuellerBenutzer);
			VariantenListeBelegen();
		}
		/// <summary>
		/// Both page methods replace the shared list first, so entries from earlier calls are not
		/// reused.
		/// </summary>
		public void VariantenListeInhaltsverzeichnisVerlaufswerte()
		{
			m_variantenListe = new List<BT_DruckInfo>();
			m_lebenDruck.VariantenListe = m_variantenListe;
			m_elmevexDateiName = "BT_Leben_B.elmevex";
			m_lebenDruck.angebotSeiteVerlaufswerteInhalt();
		}
		public void VariantenListeInhaltsverzeichnisErlaeuterungenUndHinweiseBelegen()
		{
			m_variantenListe = new List<BT_DruckInfo>();
			m_lebenDruck.VariantenListe = m_variantenListe;
			m_elmevexDateiName = "BT_Leben_C.elmevex";
			m_lebenDruck.angebotSeiteErlauterungenInhalt();
		}


	}
}
