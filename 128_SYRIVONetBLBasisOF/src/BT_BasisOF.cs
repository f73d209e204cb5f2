/*
 * Static helpers and overridable hooks that build and adjust trees of BT_ErfassungsfeldInfo
 * input-field descriptions for a form UI. It turns messages into field entries, for both the tree
 * form and the app form. It builds the two linked industry selection fields and maps industry
 * numbers to their general category. It adds VVG info and button rows, attaches condition
 * generators to expander fields, and writes a field tree plus business data to XML files in a temp
 * folder. The static helpers share no state and only change the field trees handed to them. The
 * instance methods are virtual hooks, and GetRahmenKundenrechner takes its workflow from
 * GetWorkFlow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global.IO;
using Sparte = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte;
using System.IO;
namespace SYRIVO.Net.BL.BasisOF
{
	public partial class BT_BasisOF : BT_Basis, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
	{
		private bool istbav;


		private bool istkrank;


		private bool istleben;


		private bool istBasisRente;


		private bool istZulagenRente;


		private bool istVWL;


		public virtual RahmenKundenrechner GetRahmenKundenrechner()
		{
            // The workflow comes from the virtual GetWorkFlow, so it is null unless a subclass
            // overrides that method; the instruction list always starts empty.
            RahmenKundenrechner erg = new RahmenKundenrechner();
            erg.Workflow = GetWorkFlow();
            erg.Anleitung = new Anleitung();
            erg.Anleitung.Arbeitsschritte = new List<string>();
            return erg;

		}


		public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
		{
			return null;
		}


		public virtual void SetExterneDaten(string _externeInformationenBase64Codiert)
		{
		}


		/// <summary>
		/// Returns true only when the partner has at least one bank connection and none of them is
		/// of type Praemienzahlungskonto_01. A null partner, or one with no bank connections, gives
		/// false.
		/// </summary>
		protected static bool AuszahlungskontoIdentisch(BT_Partner _p)
		{
			if (_p == null)
			{
				return false;
			}
			if (_p.Bankverbindung.Any<BT_Bankverbindung>())
			{
				return !_p.Bankverbindung.Any<BT_Bankverbindung>(_bv => _bv.Bankverbindung == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
			}
			return false;
		}


		public static void InfoZeileFuerVVGBrennenHinzufuegen(BT_ErfassungsfeldInfo _gruppe, bool _istabschluss = false)
		{
			if (_gruppe != null)
			{
				BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo = new BT_ErfassungsfeldInfo
				{
					AnzeigeText = "VVG-Info bereitstellen",
					Schluessel = "HinweistextVVGBrennInformationen"
				};
				// Marked display-only, so the entry shows its text but takes no input.
				bT_ErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
				_gruppe.Add(bT_ErfassungsfeldInfo);
			}
		}


		public static void AddButtonZurButtonzeileVVGAushaendigen(BT_ErfassungsfeldInfo _gruppeButtonZeile, string _efiSchluessel, BT_Typ _buttonTyp, string _anzeigetext, bool _istabschluss = false)
		{
			if (_gruppeButtonZeile != null)
			{
				// Each button is a non-mandatory bool? field preset to false, so it starts out as
				// not pressed.
				BT_ErfassungsfeldInfo<bool?> bT_ErfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoBool(_efiSchluessel, _anzeigetext);
			    bT_ErfassungsfeldInfo.PflichtFeld = false;
			    bT_ErfassungsfeldInfo.Typ = _buttonTyp;
			    bT_ErfassungsfeldInfo.Wert = false;
				// The extra data only applies on the closing (Abschluss) page. A PDF button gets
				// ID=SendAbschluss, a send button becomes a page button, and every button type
				// gets PruefeNurEigenenExpander=true.
				if (_istabschluss)
				{
					if (_buttonTyp == BT_Typ.ButtonDruckenPdf)
					{
                        bT_ErfassungsfeldInfo.AddDatenPaar("ID", "SendAbschluss");
					}
					else if (_buttonTyp == BT_Typ.ButtonSenden)
					{
                        bT_ErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.IstSeitenButton);
					}
                    bT_ErfassungsfeldInfo.AddDatenPaar("PruefeNurEigenenExpander", "true");
				}
                _gruppeButtonZeile.Add(bT_ErfassungsfeldInfo);
			}
		}


		public static void AddButtonZurButtonzeileVVGAushaendigenMitDatenpaar(BT_ErfassungsfeldInfo _gruppeButtonZeile, string _efiSchluessel, BT_Typ _buttonTyp, string _anzeigetext, string datenPaarSchluessel, string datenPaarWert, string datenPaarSchluessel2 = "", string datenPaarWert2 = "")
		{
			if (_gruppeButtonZeile != null)
			{
				BT_ErfassungsfeldInfo<bool?> bT_ErfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoBool(_efiSchluessel, _anzeigetext);
                bT_ErfassungsfeldInfo.PflichtFeld = false;
                bT_ErfassungsfeldInfo.Typ = _buttonTyp;
                bT_ErfassungsfeldInfo.Wert = false;
                // The first pair is always added, even with empty strings. The second pair is
                // added only when both its key and value are non-empty, so the "" defaults leave
                // it out.
                bT_ErfassungsfeldInfo.AddDatenPaar(datenPaarSchluessel, datenPaarWert);
				if (!string.IsNullOrEmpty(datenPaarSchluessel2) && !string.IsNullOrEmpty(datenPaarWert2))
				{
                    bT_ErfassungsfeldInfo.AddDatenPaar(datenPaarSchluessel2, datenPaarWert2);
				}
                _gruppeButtonZeile.Add(bT_ErfassungsfeldInfo);
			}
		}


		/// <summary>
		/// Materializes the lazy Meldungen2Efi sequence into a BT_List. Messages that map to null
		/// stay in the list as null entries.
		/// </summary>
		public static BT_List<BT_ErfassungsfeldInfo> MeldungInEfi(IEnumerable<IBT_Meldung> _meldungsListe)
		{
			BT_List<BT_ErfassungsfeldInfo> bT_List = new BT_List<BT_ErfassungsfeldInfo>();
            bT_List.AddRange(Meldungen2Efi(_meldungsListe));
			return bT_List;
		}


		public static List<BT_ErfassungsfeldInfoApp> MeldungInEfiApp(IEnumerable<IBT_Meldung> _meldungsListe)
		{
			List<BT_ErfassungsfeldInfoApp> efiAppListe = new List<BT_ErfassungsfeldInfoApp>();
            efiAppListe.AddRange(Meldungen2EfiApp(_meldungsListe));
			return efiAppListe;
		}


		/// <summary>
		/// Deferred: nothing is converted until the result is enumerated, and each null or unmapped
		/// message yields a null entry rather than being skipped.
		/// </summary>
		public static IEnumerable<BT_ErfassungsfeldInfo> Meldungen2Efi(IEnumerable<IBT_Meldung> _meldungsListe)
		{
            foreach (IBT_Meldung m in _meldungsListe)
            {
                yield return Meldung2Efi(m);
            }
		}


		public static BT_ErfassungsfeldInfo Meldung2Efi(IBT_Meldung _meldung)
		{
			if (_meldung == null)
			{
				return null;
			}
			BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo = new BT_ErfassungsfeldInfo();
			// The order of checks matters. Fehler wins first, then the stock-dependent validity
			// message ID becomes "Korrektur" whatever its kind other than Fehler, then Warnung.
			// Only Hinweis is left as a valid fallback, and any other kind returns null.
			if (_meldung.ArtID == BT_ST_Meldungsart.Fehler)
			{
				bT_ErfassungsfeldInfo.Schluessel = "Fehler";
			}
			else if (_meldung.MeldungID == BT_ST_Meldung.GueltigkeitDerBoersenabhaengigen)
			{
				bT_ErfassungsfeldInfo.Schluessel = "Korrektur";
			}
			else if (_meldung.ArtID == BT_ST_Meldungsart.Warnung)
			{
				bT_ErfassungsfeldInfo.Schluessel = "Warnung";
			}
			else
			{
				if (_meldung.ArtID != BT_ST_Meldungsart.Hinweis)
				{
					return null;
				}
				bT_ErfassungsfeldInfo.Schluessel = "Hinweis";
			}
			bT_ErfassungsfeldInfo.AnzeigeText = _meldung.Text;
			return bT_ErfassungsfeldInfo;
		}


		/// <summary>
		/// App-Variante von Meldung2Efi: Fehler, Warnungen (als Fehler) und Hinweise werden zu einem
		/// Schlüssel-Wert-Paar mit dem Meldungstext; jede andere Meldung ergibt null.
		/// </summary>
		public static BT_ErfassungsfeldInfoApp Meldung2EfiApp(IBT_Meldung _meldung)
		{
			if (_meldung == null)
			{
				return null;
			}
			if (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Warnung)
			{
				return BT_ErfassungsfeldInfoApp.CreateFehler(_meldung.Text);
			}
			if (_meldung.ArtID == BT_ST_Meldungsart.Hinweis)
			{
				return BT_ErfassungsfeldInfoApp.CreateHinweis(_meldung.Text);
			}
			return null;
		}


		/// <summary>
		/// Deferred like Meldungen2Efi, and it also yields null entries for messages Meldung2EfiApp
		/// does not map.
		/// </summary>
		public static IEnumerable<BT_ErfassungsfeldInfoApp> Meldungen2EfiApp(IEnumerable<IBT_Meldung> _meldungsListe)
		{
            foreach (IBT_Meldung m in _meldungsListe)
            {
                yield return Meldung2EfiApp(m);
            }
		}


		public static BT_ErfassungsfeldInfo<string> ErstelleBrancheOberbegriffEfi()
		{
			// UpdateNoetig is set only on the general field, because the special field's choice
			// list depends on its value. Both fields share the Uid "brancheKunde".
			return new BT_ErfassungsfeldInfo<string>
			{
				Schluessel = "BrancheOberbegriff",
				AnzeigeText = "Branchen Oberbegriff",
				PflichtFeld = true,
				UpdateNoetig = true,
				AuswahlListe = BT_Auswahllisten.BranchenOberbegriffe,
				Uid = "brancheKunde"
            };
		}


		public static BT_ErfassungsfeldInfo<string> ErstelleBrancheSpeziellEfi(BT_ErfassungsfeldInfo<string> _brancheOberbegriffEfi)
		{
			// The choice list is computed once, at creation, from the general field's current
			// value. A later change to that value needs a newly built special field, and an
			// unmatched value leaves AuswahlListe null.
			return new BT_ErfassungsfeldInfo<string>
			{
				Schluessel = "BrancheSpeziell",
				AnzeigeText = "Spezielle Branche",
				PflichtFeld = true,
				AuswahlListe = ErmittleBranchenAuswahlliste(_brancheOberbegriffEfi.Wert),
                Uid = "brancheKunde"
            };
		}


		private static List<BT_AuswahlEintrag<string>> ErmittleBranchenAuswahlliste(string _oberbegriff)
		{
			// Zero from GetBranchenKennzahl is treated as no number, which gives null. Otherwise
			// each hundred-block picks one list, for example 250 falls under 300 and returns
			// Branchen02xx. Numbers of 1600 or more return null.
			int branchenKennzahl = GetBranchenKennzahl(_oberbegriff);
			if (branchenKennzahl != 0)
			{
				if (branchenKennzahl < 200)
				{
					return BT_Auswahllisten.Branchen01xx;
				}
				if (branchenKennzahl < 300)
				{
					return BT_Auswahllisten.Branchen02xx;
				}
				if (branchenKennzahl < 400)
				{
					return BT_Auswahllisten.Branchen03xx;
				}
				if (branchenKennzahl < 500)
				{
					return BT_Auswahllisten.Branchen04xx;
				}
				if (branchenKennzahl < 600)
				{
					return BT_Auswahllisten.Branchen05xx;
				}
				if (branchenKennzahl < 700)
				{
					return BT_Auswahllisten.Branchen06xx;
				}
				if (branchenKennzahl < 800)
				{
					return BT_Auswahllisten.Branchen07xx;
				}
				if (branchenKennzahl < 900)
				{
					return BT_Auswahllisten.Branchen08xx;
				}
				if (branchenKennzahl < 1000)
				{
					return BT_Auswahllisten.Branchen09xx;
				}
				if (branchenKennzahl < 1100)
				{
					return BT_Auswahllisten.Branchen10xx;
				}
				if (branchenKennzahl < 1200)
				{
					return BT_Auswahllisten.Branchen11xx;
				}
				if (branchenKennzahl < 1300)
				{
					return BT_Auswahllisten.Branchen12xx;
				}
				if (branchenKennzahl < 1400)
				{
					return BT_Auswahllisten.Branchen13xx;
				}
				if (branchenKennzahl < 1500)
				{
					return BT_Auswahllisten.Branchen14xx;
				}
				if (branchenKennzahl < 1600)
				{
					return BT_Auswahllisten.Branchen15xx;
				}
			}
			return null;
		}


		public static string ErmittleOberbegriff(string _branche)
		{
			// Uses the same hundred-blocks as ErmittleBranchenAuswahlliste and returns the
			// matching category value as a string. For example, 1350 gives
			// GesundheitBildungSozialwesen_1300. The exact value 9900 gives Sonstige_9900, and
			// zero, 1600 to 9899, or anything above 9900 gives null.
			int branchenKennzahl = GetBranchenKennzahl(_branche);
			if (branchenKennzahl != 0)
			{
				if (branchenKennzahl < 200)
				{
					return BT_EnumBerufsBrancheBasis.AgrarRohstoffgewinnung_0100.Wert.ToString();
				}
				if (branchenKennzahl < 300)
				{
					return BT_EnumBerufsBrancheBasis.NaturstoffeChemieKonsumgueterproduktion_0200.Wert.ToString();
				}
				if (branchenKennzahl < 400)
				{
					return BT_EnumBerufsBrancheBasis.MetallMaschinenbau_0300.Wert.ToString();
				}
				if (branchenKennzahl < 500)
				{
					return BT_EnumBerufsBrancheBasis.HandelAuchKFZ_0400.Wert.ToString();
				}
				if (branchenKennzahl < 600)
				{
					return BT_EnumBerufsBrancheBasis.BauHandwerkKFZ_0500.Wert.ToString();
				}
				if (branchenKennzahl < 700)
				{
					return BT_EnumBerufsBrancheBasis.FreieBerufe_0600.Wert.ToString();
				}
				if (branchenKennzahl < 800)
				{
					return BT_EnumBerufsBrancheBasis.BankKreditgewerbeUnd_0700.Wert.ToString();
				}
				if (branchenKennzahl < 900)
				{
					return BT_EnumBerufsBrancheBasis.VersicherungsgewerbeUnd_0800.Wert.ToString();
				}
				if (branchenKennzahl < 1000)
				{
					return BT_EnumBerufsBrancheBasis.Gastgewerbe_0900.Wert.ToString();
				}
				if (branchenKennzahl < 1100)
				{
					return BT_EnumBerufsBrancheBasis.ITTelekommunikation_1000.Wert.ToString();
				}
				if (branchenKennzahl < 1200)
				{
					return BT_EnumBerufsBrancheBasis.VerkehrTransportTouristik_1100.Wert.ToString();
				}
				if (branchenKennzahl < 1300)
				{
					return BT_EnumBerufsBrancheBasis.MedienKulturSport_1200.Wert.ToString();
				}
				if (branchenKennzahl < 1400)
				{
					return BT_EnumBerufsBrancheBasis.GesundheitBildungSozialwesen_1300.Wert.ToString();
				}
				if (branchenKennzahl < 1500)
				{
					return BT_EnumBerufsBrancheBasis.OeffentlSektorOrganisationen_1400.Wert.ToString();
				}
				if (branchenKennzahl < 1600)
				{
					return BT_EnumBerufsBrancheBasis.SonstigeDienstleistungen_1500.Wert.ToString();
				}
				if (branchenKennzahl == 9900)
				{
					return BT_EnumBerufsBrancheBasis.Sonstige_9900.Wert.ToString();
				}
			}
			return null;
		}


		public static void FuegeBedingungenFuerSeitenauswahlHinzu(BT_ErfassungsfeldInfo _expanderEfi)
		{
			if (_expanderEfi == null)
			{
				return;
			}
			if (_expanderEfi.KindInfos == null)
			{
				return;
			}
			// Each card descendant is handled on its own. Its path is parent key plus own key, and
			// the card's value being true is the condition that drives all its bool? children.
			foreach (BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo in _expanderEfi.SucheNachkommenMitBesonderemTyp(BT_Typ.Karte))
			{
				if (bT_ErfassungsfeldInfo != null)
				{
					// The card's ElternInfo is read without a null check, so every card found here
					// must have a parent.
					string dmEfiPfad = bT_ErfassungsfeldInfo.ElternInfo.Schluessel + "." + bT_ErfassungsfeldInfo.Schluessel;
					BT_EfiBedingung bT_EfiBedingung = new BT_EfiBedingung(dmEfiPfad, BT_Zugriff.Wert, BT_Vergleich.Gleich, true);
					foreach (BT_ErfassungsfeldInfo item in bT_ErfassungsfeldInfo.KindInfos.Where((BT_ErfassungsfeldInfo _efi) => _efi is BT_ErfassungsfeldInfo<bool?>))
					{
						string efiPfadNeu = dmEfiPfad + "." + item.Schluessel;
						BT_Anweisung trueAnweisung = new BT_Anweisung(efiPfadNeu, BT_Zugriff.Wert, BT_Methode.Zuweisen, true);
						BT_Anweisung falseAnweisung = new BT_Anweisung(efiPfadNeu, BT_Zugriff.Wert, BT_Methode.Zuweisen, false);
						// One generator per bool? child: when the card is true the child is set to
						// true, otherwise to false. All generators are registered on the expander,
						// not on the card.
						BT_BedingungGenerator bedingung = new BT_BedingungGenerator(bT_EfiBedingung, trueAnweisung, falseAnweisung);
                        _expanderEfi.AddBedingung(bedingung);
					}
					// All() on an empty sequence is true, so a card with no bool? children counts
					// as all true and gets set to true.
					bool alleWahr = bT_ErfassungsfeldInfo.KindInfos.Where((BT_ErfassungsfeldInfo _efi) => _efi is BT_ErfassungsfeldInfo<bool?>).All((BT_ErfassungsfeldInfo _efi) => ((BT_ErfassungsfeldInfo<bool?>)(object)_efi).Wert == true);
					bool alleFalsch = bT_ErfassungsfeldInfo.KindInfos.Where((BT_ErfassungsfeldInfo _efi) => _efi is BT_ErfassungsfeldInfo<bool?>).All((BT_ErfassungsfeldInfo _efi) => ((BT_ErfassungsfeldInfo<bool?>)(object)_efi).Wert == false);
					// Only the all-true case sets the card to true. The all-false case and the
					// mixed case both set it to false, so a partly ticked card shows as unticked.
					if (alleWahr)
					{
						bT_ErfassungsfeldInfo.SetWert(true);
					}
					else if (alleFalsch)
					{
						bT_ErfassungsfeldInfo.SetWert(false);
					}
					else
					{
						bT_ErfassungsfeldInfo.SetWert(false);
					}
				}
			}
		}


		public static void FuegeBedingungenFuerUmfangDesAngebotsHinzu(BT_ErfassungsfeldInfo _expanderEfi, BT_Geschaeftsvorgang _daten)
		{
			if (_expanderEfi == null)
			{
				return;
			}
			// The field path depends on which page is shown. If the expander has a direct child
			// UmfangAusgabe it is used, otherwise UmfangAusgabeAbschluss. KindInfos must be
			// non-null here.
			string efiPfad = ((!_expanderEfi.KindInfos.Any((BT_ErfassungsfeldInfo ki) => ki.Schluessel == "UmfangAusgabe")) ? "UmfangAusgabeAbschluss" : "UmfangAusgabe");
			BT_EfiBedingung bT_EfiBedingung = new BT_EfiBedingung(efiPfad, BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel);
			// The current scope is derived from the business data with the factory that matches
			// the chosen path.
			BT_UmfangDerAusgabeReiterAusgabe bT_UmfangDerAusgabeReiterAusgabe = ((efiPfad == "UmfangAusgabe") ? BT_UmfangDerAusgabeReiterAusgabe.Create(_daten) : BT_UmfangDerAusgabeReiterAusgabe.CreateAbschluss(_daten));
			// If the data already says Individuell, the test flips to Ungleich. The field is then
			// flagged for update when it moves away from Individuell, instead of when it becomes
			// Individuell.
			if (bT_UmfangDerAusgabeReiterAusgabe != null && bT_UmfangDerAusgabeReiterAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
			{
				bT_EfiBedingung = new BT_EfiBedingung(efiPfad, BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel);
			}
			// The generator sets the field's UpdateNoetig flag, not its value: true when the
			// condition holds, false otherwise.
			BT_Anweisung trueAnweisung = new BT_Anweisung(efiPfad, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, true);
			BT_Anweisung falseAnweisung = new BT_Anweisung(efiPfad, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, false);
			BT_BedingungGenerator bedingung = new BT_BedingungGenerator(bT_EfiBedingung, trueAnweisung, falseAnweisung);
            _expanderEfi.AddBedingung(bedingung);
		}


		public static void EfiXml(BT_ErfassungsfeldInfo _efi, BT_Geschaeftsvorgang _geschaeftsvorgang, string _fileName = null)
		{
			if (_efi != null)
			{
				// Wraps the single field in a one-element array so both overloads share one code
				// path; a null field writes nothing.
				EfiXml(new BT_ErfassungsfeldInfo[1] { _efi }, _geschaeftsvorgang, _fileName);
			}
		}


		public static void EfiXml(IEnumerable<BT_ErfassungsfeldInfo> _efiListe, BT_Geschaeftsvorgang _geschaeftsvorgang, string _fileName = null)
		{
			if (_efiListe == null || !_efiListe.Any())
			{
				return;
			}
			BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo;
			// A single field is written as the root itself. Several fields are placed as children
			// under a new, empty root so the XML has one top element.
			if (_efiListe.Count() == 1)
			{
				bT_ErfassungsfeldInfo = _efiListe.First();
			}
			else
			{
				bT_ErfassungsfeldInfo = new BT_ErfassungsfeldInfo();
                bT_ErfassungsfeldInfo.KindInfos.AddRange(_efiListe);
			}
			if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
			{
				Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
			}
			// Round-trip time text plus a fresh GUID makes the stem unique per call. Colons from
			// the time part are replaced because Windows does not allow them in file names.
			string dateiStamm = DateTime.Now.ToString("o") + Guid.NewGuid();
			dateiStamm = dateiStamm.Replace(':', '_');
			// The data file and the EFI file share the same stem, with an optional caller prefix,
			// so the pair can be matched. The data file is written only when a business process is
			// given.
			string dateiname = ((_fileName == null) ? $"{dateiStamm}_Daten.xml" : $"{_fileName}_{dateiStamm}_Daten.xml");
			if (_geschaeftsvorgang != null)
			{
				string fileName = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname);
				_geschaeftsvorgang.Speichern(fileName);
			}
			dateiname = ((_fileName == null) ? $"{dateiStamm}_EFI.xml" : $"{_fileName}_{dateiStamm}_EFI.xml");
			string efiDateiPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname);
			// The EFI file is always written, even when no business process was passed.
			bT_ErfassungsfeldInfo.ToXml().Save(efiDateiPfad);
		}
	}
}
