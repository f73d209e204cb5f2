/*
 * Builds the list of "contra" reasons (options the customer has waived) for the advisory sheet of
 * a life product, and keeps the customer's consent to each reason in the transaction's advisory
 * data. The constructor finds or creates the BT_Beratung in the TAA and its first BT_Empfehlung,
 * then runs Init. Init picks one set of reason factories based on the type of the main insurance.
 * Each factory builds a reason with an ArtID, a GuiText and a SollZugesteuertWerden flag worked
 * out from product and person checks. The Get, Set, Loeschen and BestueckeBiPROMitGruendeCONTRA
 * members then map text or enum keys to BT_GrundContra entries in that first recommendation,
 * reading, updating, adding or removing them.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;

#endregion

namespace SYRIVO.Net.BL.LebenBasis.Beratungsbogen{
	/// <summary>
	/// Holds the product context passed to the constructor, so the reason factories take few or no
	/// parameters and read these properties directly.
	/// </summary>
	public class BT_BeratungsbogenCONTRA{
		/// <summary>
		/// Set by Init from the main insurance and PartnerListe. Factories that take a person
		/// receive this value from Init, and others read it directly. BUSchutz and a few conditions
		/// test it for null.
		/// </summary>
		public BT_Person VP { get; set; }
		BT_TAA TAA { get; set; }
		BT_Produkt LebenProdukt { get; set; }
		List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen { get; set; }
		bool IstRentenkompass { get; set; }
		BT_TarifBegrenzungen TarifBegrenzungen { get; set; }
		IBT_Benutzer AktuellerBenutzer { get; set; }
		SYRIVO.Net.Global.Version.Modul GetModul { get; set; }
		
		/// <summary>
		/// Resolved once in the constructor by calling GetHauptVersicherung on _lebenProdukt, so
		/// the constructor needs a non-null product.
		/// </summary>
		BT_Elementarprodukt LebenHV { get; set; }

		List<BT_Partner> PartnerListe { get; set; }
		
		/// <summary>
		/// Once the constructor has run, this is an entry of Beratungsdaten.Empfehlung, so Grund
		/// entries added through Set land in the TAA's own data.
		/// </summary>
		public BT_Empfehlung ErsteEmpfehlung { get; set; }
		BT_Beratung Beratungsdaten { get; set; }

		private List<BT_BeratungsbogenGruendeCONTRABasis> m_listeGruendeContra;

		/// <summary>
		/// Created on first access. It can hold null entries, because many factories return null
		/// when the product, main insurance or person is missing, which is why Set and
		/// BestueckeBiPROMitGruendeCONTRA test each element for null.
		/// </summary>
		public List<BT_BeratungsbogenGruendeCONTRABasis> ListeGruendeCONTRA{
			get {
				if (m_listeGruendeContra == null){
					m_listeGruendeContra = new List<BT_BeratungsbogenGruendeCONTRABasis>();
				}

				return m_listeGruendeContra;
			}
			set { m_listeGruendeContra = value; }
		}

		public BT_BeratungsbogenCONTRA(BT_TAA _taa, BT_Produkt _lebenProdukt,
		                               List<BT_Partner> _partnerliste, bool _istRentenkompass, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuz,
		                               BT_TarifBegrenzungen _tarifbegrenzungen, IBT_Benutzer _aktuellerBenutzer, SYRIVO.Net.Global.Version.Modul _getModul){
			LebenProdukt = _lebenProdukt;
			LebenHV = _lebenProdukt.GetHauptVersicherung();
			PartnerListe = _partnerliste;
			AlleBuzAuspraegungen = _alleBuz;
			IstRentenkompass = _istRentenkompass;
			TarifBegrenzungen = _tarifbegrenzungen;
			AktuellerBenutzer = _aktuellerBenutzer;
			GetModul = _getModul;
			TAA = _taa;
			// Takes the first BT_Beratung among the TAA's additional business data, if there is
			// one.
			Beratungsdaten = _taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
			
			// When the TAA has no advisory data yet, a new object is attached to it so that later
			// consent changes are stored in the transaction and not in a detached object.
			if (Beratungsdaten == null){
				Beratungsdaten = new BT_Beratung();
				if (Beratungsdaten != null){
					_taa.ZusaetzlicheGeschaeftsvorgangDaten.Add(Beratungsdaten);
				}
			}

			if (Beratungsdaten != null){
				ErsteEmpfehlung = Beratungsdaten.Empfehlung.FirstOrDefault();
			}
			
			// The same find-or-create step for the first recommendation. Every Grund read or
			// written later belongs to this entry.
			if (ErsteEmpfehlung == null){
				ErsteEmpfehlung = new BT_Empfehlung();
				if (ErsteEmpfehlung != null){
					Beratungsdaten.Empfehlung.Add(ErsteEmpfehlung);
				}
			}

			// Init runs last because it reads LebenHV, PartnerListe and the other properties
			// assigned above.
			Init();
		}
		
		
		/// <summary>
		/// Tests the branches in a fixed order. The first match adds its reasons and returns, so a
		/// product that matches several tests only gets the first set. For example, a tariff that
		/// is both IstBerufsunfaehigkeit and IstSgu skips the branch at 144 and, if nothing earlier
		/// matched, ends at 169 with two reasons. If no branch matches, the list stays empty. Init
		/// appends without clearing, so a second call adds the same reasons again.
		/// </summary>
		public void Init(){
			// VP is resolved before any factory runs, because several of them take it as a
			// parameter or read it directly.
			VP = LebenHV.GetVersichertePerson(PartnerListe);
			
			if (LebenHV.IstZulagenRente()){
				ListeGruendeCONTRA.Add(BUSchutz());
				ListeGruendeCONTRA.Add(WertsicherungVerzichtet());
				ListeGruendeCONTRA.Add(DienstunfaehigkeitsklauselNichtGewuenscht(VP));
				return;
			}
			if (LebenHV.IstBestattungsversorgung()) {
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}
			// The IstRentenkompass flag sends any product not handled above into this branch. As
			// in the PRO list, the survivors' reason is then offered here as well.
			if (LebenHV.IstBasisRente() || IstRentenkompass){
				ListeGruendeCONTRA.Add(RenteBeiVerlustArbeitskraftVerzicht(VP));
				ListeGruendeCONTRA.Add(AbsicherungArbeitskraftVerzicht());
				if (IstRentenkompass) { ListeGruendeCONTRA.Add(AbsicherungHinterbliebenenVerzicht()); }
				ListeGruendeCONTRA.Add(WertsicherungVerzichtet());
				ListeGruendeCONTRA.Add(BeitragserhaltungsgarantieVerzichtet());
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}
			// Inside the combined risk/capital/VWL test, a VWL tariff gets only the
			// value-protection reason. All other tariffs there get six reasons.
			if (LebenHV.IstRisikoKapitalOderVwltarif()){
				if (LebenHV.IstVWL()){
					ListeGruendeCONTRA.Add(WertsicherungVerzichtet());
					return;
				}
				ListeGruendeCONTRA.Add(AbsicherungArbeitskraftVerzicht());
				ListeGruendeCONTRA.Add(RenteBeiVerlustArbeitskraftVerzicht(VP));
				ListeGruendeCONTRA.Add(EinschlussLeistungenSchwereKrankheit());
				ListeGruendeCONTRA.Add(BeitragserhaltungsgarantieVerzichtet());
				ListeGruendeCONTRA.Add(AbsicherungDienstunfaehigkeitNichtGewuenscht(VP));
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}
			if (LebenHV.IstPflegeRente()){
				ListeGruendeCONTRA.Add(VerzichtAufTodesfallleistungGewuenscht());
				ListeGruendeCONTRA.Add(AbsicherungPflegeStufeIVerzicht());
				ListeGruendeCONTRA.Add(AbsicherungPflegeStufeIundIiVerzicht());
				return;
			}
			if (LebenHV.IstBieneMaja()){
				ListeGruendeCONTRA.Add(AnzeigeBUBeitragsbefreiungVerzicht());
				ListeGruendeCONTRA.Add(FruehzeitigerGuenstigerEinstiegInAbsicherungArbeitskraftVerzicht());
				ListeGruendeCONTRA.Add(BeitragserhaltungsgarantieVerzichtet());
				ListeGruendeCONTRA.Add(WertsicherungVerzichtet());
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				ListeGruendeCONTRA.Add(KapitalleistungBeiInvaliditaetKindVerzichtet());
				ListeGruendeCONTRA.Add(ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzichtet());
				return;
			}
			// SGU products are kept out of this branch and can only reach the branch at 169.
			if (LebenHV.IstBerufsunfaehigkeit() && !LebenHV.IstSgu()){
				ListeGruendeCONTRA.Add(EinschlussLeistungenSchwereKrankheit());
				ListeGruendeCONTRA.Add(AbsicherungKrankentagegeldVerzichtet(VP));
				ListeGruendeCONTRA.Add(AbsicherungDienstunfaehigkeitNichtGewuenscht(VP));
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}
			if (LebenHV.IstNES()){
				ListeGruendeCONTRA.Add(VersicherungSecondEventUndWeiterenLeistungsverbesserungenVerzicht());
				ListeGruendeCONTRA.Add(VersicherungWeitererErkrankungenFuerMitversicherteKinderVerzicht());
				ListeGruendeCONTRA.Add(VersicherungBeitragsbefreiungBeiBuVerzicht(VP));
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}
			// Any product with IstRentenkompass set has already returned at 113 unless an earlier
			// branch took it. So reaching this point with that flag set is not possible, and
			// IstPrivateRente decides this branch.
			if (LebenHV.IstPrivateRente() || IstRentenkompass){
				ListeGruendeCONTRA.Add(RenteBeiVerlustArbeitskraftVerzicht(VP));
				ListeGruendeCONTRA.Add(AbsicherungArbeitskraftVerzicht());
				ListeGruendeCONTRA.Add(AbsicherungHinterbliebenenVerzicht());
				ListeGruendeCONTRA.Add(WertsicherungVerzichtet());
				ListeGruendeCONTRA.Add(BeitragserhaltungsgarantieVerzichtet());
				ListeGruendeCONTRA.Add(AbsicherungDienstunfaehigkeitNichtGewuenscht(VP));
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
				return;
			}

			if (LebenHV.IstSgu()) {
				ListeGruendeCONTRA.Add(EinschlussLeistungenSchwereKrankheit());
				ListeGruendeCONTRA.Add(DynamikVerzichtet());
			}
		}

		/// <summary>
		/// Always returns a reason. Civil servants get the variant text that also names
		/// Dienstunfähigkeit.
		/// </summary>
		public BT_BeratungsbogenGruendeCONTRABasis BUSchutz() {
			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.BeitragsfinanzierungZulagenRenteNichtGewuenschtVerzicht,
				GuiText =
					"Eine (teilweise) Beitragsfinanzierung der ZulagenRente bei Berufsunfähigkeit ist nicht gewünscht."
			};

			if (VP != null && VP.IstBeamter()){
				contra.GuiText = "Eine (teilweise) Beitragsfinanzierung der ZulagenRente bei Berufs-/Dienstunfähigkeit ist nicht gewünscht.";
			}


			// Checks the product as a whole, not LebenHV. The reason is flagged only for a Zulagen
			// rente that has no Arbeitskraft-Absicherung at all.
			var sollZugesteuertWerden = !LebenProdukt.HatArbeitskraftAbsicherung() && LebenProdukt.IstZulagenRente();

			contra.SollZugesteuertWerden = sollZugesteuertWerden;

			return contra;
		}

		/// <summary>
		/// Returns null when the product, main insurance or person is missing. Otherwise the reason
		/// is built without assigning SollZugesteuertWerden, so the flag keeps the type's default.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis VersicherungBeitragsbefreiungBeiBuVerzicht(BT_Person person) {
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			if (person == null){
				return null;
			}

			BT_BeratungsbogenGruendeCONTRABasis contra;

			contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.BeitragsbefreiungBeiBuVerzicht,
				GuiText = "Auf die Versicherung von Beitragsbefreiung bei Berufsunfähigkeit wurde verzichtet."
			};
			return contra;
		}

		/// <summary>
		/// The flag is raised for an NES main insurance that is not IstNESK.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis VersicherungWeitererErkrankungenFuerMitversicherteKinderVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.VersicherungWeitererErkrankungenFuerMitversicherteKinderVerzicht,
				GuiText = "Auf den Einschluss von zusätzlich versicherten Erkrankungen für versicherte Kinder wurde verzichtet.",
				SollZugesteuertWerden = (LebenHV.IstNES() && !LebenHV.IstNESK())
			};
			return contra;
		}

		/// <summary>
		/// The flag is raised for an NES main insurance that is not IstNESPremium.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis VersicherungSecondEventUndWeiterenLeistungsverbesserungenVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.VersicherungSecondEventUndWeiterenLeistungsverbesserungenVerzicht,
				GuiText = "Auf die Versicherung einer weiteren schweren Erkrankung sowie weiteren Leistungsverbesserungen wurde verzichtet.",
				SollZugesteuertWerden = LebenHV.IstNES() && !LebenHV.IstNESPremium()
			};
			return contra;
		}

		/// <summary>
		/// Only LebenProdukt is tested for null here. The flag needs every condition at once: a BU
		/// tariff that is not IstBieneMaja, no Schnellhilfe supplement for the person, not SbuS,
		/// IbuS or SbuP, and a person who is not IstHausfrau.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis LeistungBeiSchwererKrankheitNichtGewuenscht(BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.SchnellhilfeBeiSchwerenErkrankungenperson1verzicht,
				GuiText = "Auf eine SchnellHilfe zur finanziellen Absicherung bei schweren Erkrankungen wurde verzichtet.",
				SollZugesteuertWerden =
					!LebenHV.IstBieneMaja() &&
					LebenHV.IstBerufsunfaehigkeit() &&
					!LebenProdukt.HatZvsSchnellHilfe(_person) &&
					!LebenHV.IstSbuS() && !LebenHV.IstIbuS() && !_person.IstHausfrau() && !LebenHV.IstSbuP()
			};


			return contra;
		}

		/// <summary>
		/// Asks BT_ZVSInfo which supplements the product and tariff limits allow. An entry keyed
		/// "SH" with a non-empty Wert counts as allowed. The reason is flagged for an Nlv product
		/// where that entry is allowed and GetSchnellHilfeSH(VP) returns null. If the supplement is
		/// already present, the flag is false.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis EinschlussLeistungenSchwereKrankheit(){
			var ZvsErlaubt =
				BT_ZVSInfo.ZVSErlaubt(LebenProdukt, TarifBegrenzungen);
			bool zvsErlaubt = ZvsErlaubt.Any(x => x.Schluessel == "SH" && !String.IsNullOrEmpty(x.Wert));

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.EinschlussLeistungenBeiSchwerenErkrankungenVonPotenziellBerufsunfaehigenPersonenVerzicht,
				GuiText = "Es wird auf den Einschluss von Leistungen bei bestimmten schweren Erkrankungen verzichtet.",
				SollZugesteuertWerden =
					LebenProdukt.IstNlv() &&
					zvsErlaubt &&
					LebenProdukt.GetSchnellHilfeSH(VP) == null
			};

			return contra;
		}

		/// <summary>
		/// Returns null only when LebenProdukt is missing. The flag depends on the health products
		/// in the TAA, on a TG6 check and on the person's status.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungKrankentagegeldVerzichtet(BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.AbsicherungBeiLaengererKrankheitab7WocheVerzicht,
				GuiText = "Auf die Absicherung bei längerer Krankheit (ab der 7. Woche) wurde verzichtet."
			};
			// True when the last sale product of the TAA holds a health product that covers a
			// person with VP's PartnerID. An existing health cover for VP suppresses the reason.
			var krankenProdukte =
				TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().
					Any(_ep =>
					    _ep.VersichertePerson != null &&
					    _ep.VersichertePerson.Any(_vp => _vp.PartnerID == VP.PartnerID));

			// Builds the TG6 supplement checker from the same context and asks it about this
			// person. Any message comes back through the out parameter.
			BT_ZVS_TG6 zvs_Tg6 =
				new BT_ZVS_TG6(TAA, LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, (BT_List<BT_Partner>) PartnerListe,
				               GetModul);

			IBT_Meldung zvsMeldungTg6;
			var zvsTg6 = zvs_Tg6.IstKrankentagegeldTG6Erlaubt(_person, out zvsMeldungTg6);
			zvsTg6 = true;

			// Every term must hold. Civil servants are excluded here, and the Dienstunfähigkeit
			// reason that Init adds in the same BU branch needs IstBeamter instead.
			var sollZugesteuertWerden =
				!LebenHV.IstBieneMaja() &&
				LebenHV.IstBerufsunfaehigkeit() && zvsTg6 &&
				!krankenProdukte &&
				!LebenHV.IstSchuelerOderStudentBU(_person) &&
				!_person.IstHausfrau() && !LebenHV.IstSbuP() &&
				!LebenHV.IstSgu() && !_person.IstBeamter();
			contra.SollZugesteuertWerden = sollZugesteuertWerden;
			return contra;
		}

		/// <summary>
		/// The flag is raised for a BU tariff that is neither Comfort nor Premium, when VP is not a
		/// vocational, school or student BU case. VP is read directly and not passed in.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht(){
			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht,
				GuiText = "Die Comfort-Variante mit Verzicht der EVRIDEX auf die abstrakte Verweisung wird nicht gewünscht.",
				SollZugesteuertWerden = LebenHV.IstBerufsunfaehigkeit() && !LebenHV.IstComfortBU() && !LebenHV.IstPremiumBU() && !VP.IstBerufSchuelerStudentSchuelerBu()
			};

			return contra;
		}

		/// <summary>
		/// The flag needs a Junior protection letter with one provider, plus Beitragsbefreiung and
		/// a standard BUZ on the product.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis
			VerzichtAufAbstrakteVerweisungInBuAbsicherungDesVersorgesNichtGewuenscht()
		{
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.VerzichtAufAbstrakteVerweisungBeiVersicherteVorversichererVersorger,
				GuiText =
					"Der Verzicht der EVRIDEX auf die abstrakte Verweisung in der Berufsunfähigkeits-Absicherung des Versorgers ist nicht gewünscht.",
				SollZugesteuertWerden =
					LebenHV.IstJuniorSchutzBriefEinVersorger() && LebenProdukt.hatBeitragsbefreiung() &&
					LebenProdukt.HatStandardBuz()
			};
			return contra;
		}

		/// <summary>
		/// The flag is raised when the TAA has no health insurance and the main insurance is
		/// IstBieneMaja.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis
			ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzichtet()
		{
			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzicht,
				GuiText = "Es wird auf Ergänzung der medizinischen Versorgung zur gesetzlichen Krankenversicherung für das Kind verzichtet.",
				SollZugesteuertWerden =
					!TAA.HatKrankenVersicherung() && LebenHV.IstBieneMaja()
			};

			return contra;
		}

		/// <summary>
		/// The flag is raised when the TAA has no accident supplement and the main insurance is
		/// IstBieneMaja.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis KapitalleistungBeiInvaliditaetKindVerzichtet(){
			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.KapitalleistungBeiInvaliditaetKindVerzichtet,
				GuiText = "Es wird auf die Kapitalleistung bei Invalidität des Kindes verzichtet.",
				SollZugesteuertWerden =
					!TAA.HatUnfallZusatzVersicherung() && LebenHV.IstBieneMaja()
			};

			return contra;
		}

		/// <summary>
		/// The flag is assigned only inside the nested tests and otherwise keeps its default. It
		/// needs the product's main insurance to be IstHauptversicherungBieneMaja, a BT_Rente, and
		/// a Junior protection letter without a provider. VP must be a pupil, BT_ZVS_Buz.BUZErlaubt
		/// must allow a BUZ, and the product must have none yet.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis
			FruehzeitigerGuenstigerEinstiegInAbsicherungArbeitskraftVerzicht()
		{
			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID =
					BT_ST_GrundContra.
						FruehzeitigerGuenstigerEinstiegInAbsicherungArbeitskraftVerzicht,
				GuiText =
					"Auf einen frühzeitigen und günstigen Einstieg in eine Absicherung der Arbeitskraft für das Kind wurde verzichtet."
			};
			if (LebenProdukt.IstHauptversicherungBieneMaja() && LebenHV is BT_Rente &&
			    LebenHV.IstJuniorSchutzBriefOhneVersorger())
			{
				if (VP.IstSchueler() &&
				    BT_ZVS_Buz.BUZErlaubt(LebenProdukt, VP, AktuellerBenutzer, TarifBegrenzungen, false, (BT_List<BT_Partner>) PartnerListe,
				                          null)
				    && !LebenProdukt.hatBuz()){
						contra.SollZugesteuertWerden = true;
				}
			}
			return contra;
		}

		/// <summary>
		/// The flag is raised when the main insurance has no death benefit.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis VerzichtAufTodesfallleistungGewuenscht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.WeitererGrundContraExplizitKeineTodesfallleistungGewuenscht,
				GuiText = "Es ist keine Todesfallleistung gewünscht.",
				SollZugesteuertWerden = !LebenHV.HatTodesfallleistung()
			};
			return contra;
		}

		/// <summary>
		/// Resolves the insured person again with the same call Init uses. The flag needs all of
		/// the following: one provider, no Beitragsbefreiung for that person, a payment mode other
		/// than Monatlich_8, and no Arbeitskraft-Absicherung elementary product apart from the main
		/// insurance.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AnzeigeBUBeitragsbefreiungVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID =
					BT_ST_GrundContra.WeitererGrundContraExplizitKeineBeitragsbefreiungBeiBerufsunfaehigkeitDesVersorgersGewuenscht,
				GuiText = "Auf eine Beitragsbefreiung bei Berufsunfähigkeit des Versorgers wurde verzichtet."
			};

			var vp = LebenHV.GetVersichertePerson(PartnerListe);


			if (LebenHV.IstJuniorSchutzBriefEinVersorger() && LebenProdukt.GetBeitragsbefreiung(vp) == null &&
			    LebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8 &&
			    !LebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep != null &&
			                                                                                   _ep.IstHauptversicherung ==
			                                                                                   false)){
				contra.SollZugesteuertWerden = true;
			}

			return contra;
		}

		/// <summary>
		/// The flag is raised only when the level-II value exists and is exactly zero. A missing
		/// value leaves the flag unset.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungPflegeStufeIundIiVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.AbsicherungPflegeStufeIundIIVerzicht,
				GuiText = "Es ist keine Absicherung bei Pflegestufe I und II gewünscht."
			};
			var stufe2 = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(LebenProdukt);
			if (stufe2.HasValue){
				if (stufe2.Value == 0.0M){
					contra.SollZugesteuertWerden = true;
				}
			}
			return contra;
		}

		/// <summary>
		/// The flag needs a level-I value of zero while the level-II value exists and is not zero.
		/// With 0 and 0, only the I-and-II reason is flagged. With 0 and 500, only this one is. The
		/// two are therefore never flagged together.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungPflegeStufeIVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.AbsicherungPflegeStufeIVerzicht,
				GuiText = "Es ist keine Absicherung bei Pflegestufe I gewünscht."
			};
			var stufe1 = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe1(LebenProdukt);
			if (stufe1.HasValue){
				var stufe2 = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(LebenProdukt);
				if (stufe1.Value == 0.0M && stufe2.HasValue && stufe2.Value != 0.0M){
					contra.SollZugesteuertWerden = true;
				}
			}
			return contra;
		}

		/// <summary>
		/// The base flag covers a BU tariff that is neither Comfort nor Premium and is SbuS or
		/// IbuS. A school or student BU case whose BU_BU coverage does not have BUUmstellungsoption
		/// set to true also raises it. The last step keeps it only if that coverage exists and the
		/// option is exactly false.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis UmstellungsoptionAufTarifMitVerzichtAufAbstrakteVerweisungSowieErhoehungsoptionenWirdNichtGewuenscht(
			BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht,
				GuiText =
					"Umstellungsoption auf eine Berufsunfähigkeitsversicherung mit Verzicht der EVRIDEX auf abstrakte Verweisung sowie Erhöhungsoptionen wird nicht gewünscht."
			};
			var sollZugesteuertWerden = LebenHV.IstBerufsunfaehigkeit() &&
			                            !LebenHV.IstComfortBU() && !LebenHV.IstPremiumBU() &&
			                            (LebenHV.IstSbuS() || LebenHV.IstIbuS());
			var buzObjekt =
				LebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, VP).FirstOrDefault();
			if (VP != null && VP.IstBerufSchuelerStudentSchuelerBu() && buzObjekt != null &&
			    (buzObjekt.BUUmstellungsoption != true))
			{
				sollZugesteuertWerden = true;
			}
			// Worked case: a pupil whose option is null gets true at 513 but false here. With the
			// option false, the result is true.
			contra.SollZugesteuertWerden = sollZugesteuertWerden && buzObjekt != null && buzObjekt.BUUmstellungsoption == false;
			return contra;
		}

		/// <summary>
		/// The two texts differ only in their article, depending on whether the main insurance is a
		/// BU tariff. The flag can only become true for civil servants.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungDienstunfaehigkeitNichtGewuenscht(
			BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.AbsicherungDienstunfaehigkeitNichtGewuenscht
			};

			if (LebenHV.IstBerufsunfaehigkeit()){
				contra.GuiText = "Auf die Absicherung der Dienstunfähigkeit wurde verzichtet.";
			}
			else{
				contra.GuiText = "Auf eine Absicherung der Dienstunfähigkeit wurde verzichtet.";
			}


			var gesellschaftInfo = BT_GesellschaftInfo.Create(LebenProdukt);
			var sollZugesteuertWerden = false;

			if (LebenHV.IstBerufsunfaehigkeit()){
				// In C#, && binds tighter than ||, so the company part reads as: NBL key without
				// BuzC, or NLV key. NBL with BuzC gives false. NLV qualifies whatever the BuzC
				// state.
				if (gesellschaftInfo != null && _person != null && _person.IstBeamter() &&
				    (gesellschaftInfo.Schluessel == BT_GesellschaftInfo.NBL.Schluessel && !LebenProdukt.HatBuzC() ||
				     gesellschaftInfo.Schluessel == BT_GesellschaftInfo.NLV.Schluessel) &&
				    !LebenProdukt.IstBSBU() && LebenHV.IstBerufsunfaehigkeit()){
					sollZugesteuertWerden = true;
				}
			}
			else{
				// Outside BU, the product must also have Beitragsbefreiung. The same company rule
				// applies, and the main insurance must be a private, basis, risk/death or capital
				// life tariff.
				if (gesellschaftInfo != null && _person != null && _person.IstBeamter() &&
				    LebenProdukt.hatBeitragsbefreiung()){
					if (gesellschaftInfo.Schluessel == BT_GesellschaftInfo.NBL.Schluessel && !LebenProdukt.HatBuzC() ||
					    gesellschaftInfo.Schluessel == BT_GesellschaftInfo.NLV.Schluessel){
						if (LebenHV.IstPrivateRente() || LebenHV.IstBasisRente() || LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif()){
							sollZugesteuertWerden = true;
						}
					}
				}
			}

			contra.SollZugesteuertWerden = sollZugesteuertWerden;
			return contra;
		}

		/// <summary>
		/// The flag is raised for a unit-linked pension, life or private pension tariff with no
		/// safety concept. It must not be GarantieInvest, lifelong capital life, or a tariff
		/// without health questions.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis BeitragserhaltungsgarantieVerzichtet(){
			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.BeitragserhaltungsgarantieVerzichtet,
				GuiText = "Es wurde auf eine garantierte Erlebensfallleistung verzichtet.",
				SollZugesteuertWerden =
					LebenHV.IstFondsgebunden() &&
					(LebenHV.IstRententarif() || LebenHV.IstLebensversicherung() || LebenHV.IstPrivateRente()) &&
					!LebenHV.HatSicherungskonzept() && !LebenHV.IstGarantieInvestRente() &&
					!LebenHV.IstLebenslangerKapitallebensTarif() && !LebenHV.IstOhneGesundheitsfragen()
			};

			return contra;
		}

		/// <summary>
		/// GuiText is set from the product's private-pension test and then overwritten when the
		/// main insurance is a Basisrente. If neither applies, no text is assigned.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungHinterbliebenenVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.WeitererGrundContraExplizitHinterbliebenenabsicherungVerzicht
			};

			if (LebenProdukt.IstPrivateRente()){
				contra.GuiText = "Auf die Absicherung von Hinterbliebenen wurde verzichtet.";
			}

			if (LebenHV.IstBasisRente()){
				contra.GuiText = "Es ist keine Absicherung von Hinterbliebenen gewünscht.";
			}

			// The Basisrente death cover is read from the first sale product of the TAA, while the
			// private-pension test uses the main insurance's own death-cover info.
			var todesfallschutzBasisRente =
				BT_TodesfallschutzBasisRente.Create(TAA.Verkaufsprodukt.FirstOrDefault());
			var infoTodesfall = BT_TodesfallschutzInfo.Create(LebenHV);
			// A null info counts like "none" on both sides. For the Basisrente side, the NurRgz
			// key also qualifies.
			contra.SollZugesteuertWerden = (LebenProdukt.IstBasisRente() &&
			                                (todesfallschutzBasisRente == null ||
			                                 (todesfallschutzBasisRente.Schluessel == BT_TodesfallschutzBasisRente.Keiner.Schluessel ||
			                                  todesfallschutzBasisRente.Schluessel == BT_TodesfallschutzBasisRente.NurRgz.Schluessel)))
			                               ||
			                               (LebenProdukt.IstPrivateRente() &&
			                                (infoTodesfall == null ||
			                                 infoTodesfall.Schluessel == BT_TodesfallschutzInfo.Keiner.Schluessel) &&
			                                LebenHV.HatLeistungsartRente() && !LebenHV.IstFondsgebunden() &&
			                                !LebenHV.IstVorteilsRente());


			return contra;
		}

		/// <summary>
		/// The flag starts false and either rule can raise it. Both rules need no BUZ pension, plus
		/// Beitragsbefreiung or UB for the person.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis RenteBeiVerlustArbeitskraftVerzicht(
			BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.WeitererGrundContraExplizitAbsicherungAufsErwerbsunfaehigkeitVerzicht,
				GuiText = "Auf eine Rente bei Verlust der Arbeitskraft wurde verzichtet.",
				SollZugesteuertWerden = false
			};
			// The first rule covers risk/death or capital tariffs that have health questions and
			// no UR for the person.
			if ((LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif()) &&
			    !LebenHV.IstOhneGesundheitsfragen() && !LebenProdukt.hatBuzRente() &&
			    (LebenProdukt.hatBeitragsbefreiung() || LebenProdukt.HatUB(_person)) && !LebenProdukt.HatUR(_person)){
				contra.SollZugesteuertWerden = true;
			}

			if ((LebenHV.IstBasisRente() || LebenHV.IstPrivateRente()) &&
			    (!LebenProdukt.hatBuzRente() &&
			     (LebenProdukt.hatBeitragsbefreiung() || LebenProdukt.HatUB(_person)))){
				contra.SollZugesteuertWerden = true;
			}

			return contra;
		}

		/// <summary>
		/// For risk and capital tariffs this rule needs neither Beitragsbefreiung nor UB for VP,
		/// while RenteBeiVerlustArbeitskraftVerzicht needs one of them. Since Init passes VP to
		/// both, the two reasons are never both flagged on that rule.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis AbsicherungArbeitskraftVerzicht(){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.AbsicherungArbeitskraftVerzicht,
				GuiText = "Auf eine Absicherung der Arbeitskraft wurde verzichtet."
			};
			var sollZugesteuertWerden = false;

			if ((LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif()) &&
			    !LebenHV.IstOhneGesundheitsfragen())
			{
				if (!LebenProdukt.hatBeitragsbefreiung() && !LebenProdukt.HatUB(VP)){
					sollZugesteuertWerden = true;
				}
			}

			// For a Basisrente or private pension, the flag needs a deferred start and no
			// Arbeitskraft supplement among AlleBuzAuspraegungen for VP.
			if ((LebenHV.IstBasisRente() || LebenHV.IstPrivateRente()) &&
			    (LebenHV.IstAufgeschoben() &&
			     !LebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, VP))){
				sollZugesteuertWerden = true;
			}

			contra.SollZugesteuertWerden = sollZugesteuertWerden;
			return contra;
		}

		protected BT_BeratungsbogenGruendeCONTRABasis DienstunfaehigkeitsklauselNichtGewuenscht(
			BT_Person _person){
			if (LebenProdukt == null){
				return null;
			}

			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.DienstunfaehigkeitsklauselNichtGewuenscht,
				GuiText = "Die Dienstunfähigkeitsklausel ist nicht gewünscht."
			};

			var gesellschaftInfo = BT_GesellschaftInfo.Create(LebenProdukt);
			// The flag is raised only for the NLV company key, a civil servant, a product with
			// Arbeitskraft-Absicherung, and a Zulagen rente main insurance.
			contra.SollZugesteuertWerden = (gesellschaftInfo != null && _person != null &&
			                                gesellschaftInfo.Schluessel == BT_GesellschaftInfo.NLV.Schluessel &&
			                                _person.IstBeamter() && LebenProdukt.HatArbeitskraftAbsicherung() &&
			                                LebenHV.IstZulagenRente());
			return contra;
		}

		protected BT_BeratungsbogenGruendeCONTRABasis DynamikVerzichtet()
		{
			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.DynamikVerzichtet
			};

			// Builds the dynamics checker from the same context as the other checkers, so its
			// answer follows the current product and tariff limits.
			var bT_DynamikHV = new BT_DynamikHV(LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, (BT_List<BT_Partner>) PartnerListe, GetModul);

			// The flag is raised when dynamics are allowed for the main insurance (null argument)
			// and the extra main-insurance test returns false.
			if (bT_DynamikHV.DynamikErlaubt(null) && !LebenHV.NuernbergerPlus())
			{
				contra.SollZugesteuertWerden = true;
			}

			contra.GuiText = "Es wird auf den Einschluss einer Beitragsdynamik verzichtet.";
			return contra;
		}

		/// <summary>
		/// Returns null without a main insurance. Each product group has its own rule, and only the
		/// pension and the IstBieneMaja groups also need IstInvestGarant.
		/// </summary>
		protected BT_BeratungsbogenGruendeCONTRABasis WertsicherungVerzichtet()
		{
			if (LebenHV == null){
				return null;
			}

			var contra = new BT_BeratungsbogenGruendeCONTRABasis {
				ArtID = BT_ST_GrundContra.WertsicherungVerzichtet,
				GuiText = "Es wurde auf eine Wertsicherung verzichtet."
			};


			// A missing value-protection info is treated the same as the Keine key.
			var werristSicherungInfo = BT_WertsicherungInfo.Create(LebenHV);
			var sollZugesteuertWerden = false;
			// Example: a deferred, unit-linked private pension that is IstInvestGarant and has no
			// protection info is flagged. The same pension without IstInvestGarant is not.
			if (LebenHV.IstPrivateRente() || LebenHV.IstBasisRente()){
				if (LebenHV.IstAufgeschoben() && LebenHV.IstFondsgebunden()){
					sollZugesteuertWerden = true;
				}

				contra.SollZugesteuertWerden = (sollZugesteuertWerden && LebenHV.IstInvestGarant() &&
				                                (werristSicherungInfo == null ||
				                                 (werristSicherungInfo.Schluessel ==
				                                  BT_WertsicherungInfo.Keine.Schluessel)));
				return contra;
			}

			// This case does not return. It falls through, and at 768 it needs only the missing
			// protection, not IstInvestGarant.
			if (LebenHV.IstVWL() && LebenHV.IstNFV()){
				sollZugesteuertWerden = true;
			}

			if (LebenHV.IstBieneMaja() && (LebenHV.IstFRV() || LebenHV.IstNFCR())){
				sollZugesteuertWerden = true;

				contra.SollZugesteuertWerden = (sollZugesteuertWerden && LebenHV.IstInvestGarant() &&
				                                (werristSicherungInfo == null ||
				                                 (werristSicherungInfo.Schluessel ==
				                                  BT_WertsicherungInfo.Keine.Schluessel)));
				return contra;
			}

			contra.SollZugesteuertWerden = (sollZugesteuertWerden &&
			                                (werristSicherungInfo == null ||
			                                 (werristSicherungInfo.Schluessel ==
			                                  BT_WertsicherungInfo.Keine.Schluessel)));

			return contra;
		}
			
		/// <summary>
		/// Returns the stored reason from the first recommendation. It returns null when the key is
		/// null, there is no recommendation, or nothing is found.
		/// </summary>
		public BT_Grund GetGrundContra(BT_ST_GrundContra? _enumGrundContra) {
			if (_enumGrundContra != null && ErsteEmpfehlung != null) {
				var grund = ErsteEmpfehlung.GetGrundContraAusEmpfehlung((BT_ST_GrundContra) _enumGrundContra);
				if (grund != null) {
					return grund;
				}
			}

			return null;
		}

		/// <summary>
		/// Converts the text to the enum. A null conversion result makes the enum overload return
		/// null.
		/// </summary>
		public BT_Grund GetGrundContra(string _grundContraZustimmung) {
			var grundContraEnum = BT_DatenAllgemein.GetEnumAusText<BT_ST_GrundContra>(_grundContraZustimmung);

			return GetGrundContra(grundContraEnum);
		}

		/// <summary>
		/// The argument must not be null, because StartsWith is called on it. A result of null
		/// means either that no reason is stored or that the stored consent is itself null.
		/// </summary>
		public bool? GetGrundContraZustimmung(string _grundContraZustimmung)
		{
			if (_grundContraZustimmung.StartsWith("CONTRA"))
			{
				// Removes the six-letter prefix, so "CONTRADynamikVerzichtet" becomes
				// "DynamikVerzichtet" before parsing.
				_grundContraZustimmung = _grundContraZustimmung.Substring(6, _grundContraZustimmung.Length - 6);
			}
			var grund = GetGrundContra(_grundContraZustimmung);
			if (grund != null){
				return grund.Zustimmung;
			}

			return null;
		}

		public bool? GetGrundContraZustimmung(BT_ST_GrundContra? _enumGrundContra) {
			BT_Grund grund = GetGrundContra(_enumGrundContra);
			if (grund != null) {
				return grund.Zustimmung;
			}

			return null;
		}

		/// <summary>
		/// Writes consent only for a reason that is in ListeGruendeCONTRA and flagged
		/// SollZugesteuertWerden. It updates the stored entry or adds a new one. A listed reason
		/// without the flag has its stored entries removed. An unparsable key or an unlisted reason
		/// leaves the data unchanged.
		/// </summary>
		public void Set(bool? _wert, string _grundContraZustimmung)
		{
			if (_grundContraZustimmung.StartsWith("CONTRA"))
			{
				_grundContraZustimmung = _grundContraZustimmung.Substring(6, _grundContraZustimmung.Length - 6);
			}
			var grundContraEnum = BT_DatenAllgemein.GetEnumAusText<BT_ST_GrundContra>(_grundContraZustimmung);

			if (grundContraEnum == null){
				return;
			}

			if (ErsteEmpfehlung == null){
				return;
			}

			// If the list holds the same ArtID more than once, the first non-null entry decides.
			var contra = ListeGruendeCONTRA.FirstOrDefault(_g => _g != null && _g.ArtID == grundContraEnum);
			if (contra != null && contra.SollZugesteuertWerden == true){
				var grund = GetGrundContra(contra.ArtID);
				if (grund != null){
					grund.Zustimmung = _wert;
				}
				else{
					var contraNeu =
						new BT_GrundContra {
							ArtID = contra.ArtID,
							Beschreibung = contra.DruckText,
							Zustimmung = _wert
						};
					ErsteEmpfehlung.Grund.Add(contraNeu);
				}
			}
			else if (contra != null){
				Loeschen(ErsteEmpfehlung, contra.ArtID);
			}
		}

		/// <summary>
		/// First removes the stored entries of every reason marked SollGeloeschtWerden. Then, for
		/// those among them that are also flagged SollZugesteuertWerden, it writes the reason's own
		/// Zustimmung back through Set. Reasons not marked SollGeloeschtWerden are left untouched.
		/// </summary>
		public void BestueckeBiPROMitGruendeCONTRA(){
			if (ErsteEmpfehlung == null){
				return;
			}

			foreach (
				var gruendeContraBasis in ListeGruendeCONTRA.Where(_g => _g != null && _g.SollGeloeschtWerden == true))
			{
				Loeschen(ErsteEmpfehlung, gruendeContraBasis.ArtID);
			}


			foreach (var gruendeContraBasis in ListeGruendeCONTRA){
				if (gruendeContraBasis != null){
					if (gruendeContraBasis.ArtID != null){
						if (gruendeContraBasis.SollZugesteuertWerden == true){
							if (gruendeContraBasis.SollGeloeschtWerden == true){
								// ArtID.ToString() gives the enum name, which Set parses back into
								// the same ArtID.
								Set(gruendeContraBasis.Zustimmung, gruendeContraBasis.ArtID.ToString());
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Removes every BT_GrundContra with the given ArtID from the recommendation and keeps
		/// Grund entries of other types. It returns true whenever both arguments are non-null, even
		/// if nothing was removed, and false otherwise.
		/// </summary>
		public static bool? Loeschen(BT_Empfehlung _empfehlung, BT_ST_GrundContra? _grundContra) {
			if (_empfehlung != null && _grundContra != null) {
				_empfehlung.Grund.RemoveAll(_grund =>
					_grund is BT_GrundContra && ((BT_GrundContra) _grund).ArtID == _grundContra);
				return true;
			}

			return false;
		}
	}
}
