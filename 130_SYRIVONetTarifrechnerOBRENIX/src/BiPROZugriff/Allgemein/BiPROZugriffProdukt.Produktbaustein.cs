using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein
{
	/// <summary>
	/// enthält Methoden und Variablen die allen BiPro Ebenen zur Verfügung stehen.
	/// Elemenatsausprägungen, bzw deren Abfragen müssen in den entsprechenden Datentypen liegen.
	/// Hier stehen Methoden, die ggf. durch falsche Aufrufe 
	/// mehrere Ebenen durchlaufen müssen.
	/// </summary>
	internal class BiPROZugriffProduktbaustein
	{
		#region Variablen

		/// <summary>
		/// die generischen Produktbaustein. Einzige Variable die direkte Daten enthält.
		/// </summary>
		private readonly BT_Produktbaustein produktBausteinDaten;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// der wichtigste Konstruktor.
		/// </summary>
		/// <param name="produktBaustein">die generischen Produktbaustein, der mit diesem Objekt 
		/// Ausgelesen werden soll.</param>
		public BiPROZugriffProduktbaustein(BT_Produktbaustein produktBaustein)
		{
			if(produktBaustein == null)
			{
				throw new ArgumentNullException("produktBaustein");
			}

			// Every instance method reads and writes this object directly, so changes are visible
			// to everyone holding the same module.
			produktBausteinDaten = produktBaustein;
		}
		#endregion Konstruktoren

		#region statische Funktionen

		/// <summary>
		/// Zugriff auf die Bezeichnung eines Bausteines
		/// </summary>
		/// <returns>die Bezeichung des Produktbausteines</returns>
		public String GetBezeichnung()
		{
			return produktBausteinDaten.Bezeichnung;
		}


		/// <summary>
		/// erstellt eine neue Steuer mit allen standardtypischen Angaben
		/// </summary>
		/// <param name="steuerArt">die Art der Steuer, die überpfüft werden soll.</param>
		/// <returns>die neue Steuer</returns>
		internal static BT_Steuer ErstelleNeueSteuer(BT_ST_Steuerart steuerArt)
		{
			BT_Steuer rueckgabe = new BT_Steuer
			{
				ArtID = steuerArt,
				Land = BT_ST_Laenderkennzeichen.Deutschland_D,
				Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
				Betrag = null,
				Satz = null,
			};
			return rueckgabe;
		}


		/// <summary>
		/// sucht in einer bestehenden Liste nach einem bestimmten Beitrag.
		/// </summary>
		/// <param name="liste">die bestehnde Liste</param>
		/// <param name="zahlweise">die Zahlweise des gesuchten Beitrags</param>
		/// <param name="beitragsArt">die Datentypen-Vorgabe zu Zahlungsweise, bzw. Beitragsart</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>der gesuchte Beitrag, oder null falls nicht existent.</returns>
		internal static BT_Beitrag FindeBeitragInListe(IList<BT_Beitrag> liste,
											 BT_ST_Zahlungsweise zahlweise,
											 BT_EnumBeitragBasis beitragsArt,
											 String index = null)
		{
			foreach(BT_Beitrag beitrag in liste)
			{
				if(beitrag.ArtID == beitragsArt && beitrag.Zahlungsweise == zahlweise)
				{
					// The index is compared exactly, so a null index only matches premiums without
					// ObjectID, and a premium stored with an index is never found by a lookup
					// without one. With duplicates, the first match in list order wins.
					if(beitrag.ObjektID == index)
					{
						return beitrag;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// versucht einen einen Beitrag zu finden oder erstellt einen neuen, falls keiner extistiert
		/// </summary>
		/// <param name="liste">die bestehnde Liste</param>
		/// <param name="zahlweise">die Zahlweise des gesuchten Beitrags</param>
		/// <param name="beitragsArt">die Datentypen-Vorgabe zu Zahlungsweise, bzw. Beitragsart</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>der gesuchte Beitrag, oder eventuell ein neuer</returns>
		internal static BT_Beitrag FindeOderErstelleNeuenBeitragInListe(IList<BT_Beitrag> liste,
													 BT_ST_Zahlungsweise zahlweise,
													 BT_EnumBeitragBasis beitragsArt,
													 String index = null)
		{
			BT_Beitrag rueckgabe = FindeBeitragInListe(liste, zahlweise, beitragsArt, index);

			if(rueckgabe == null)
			{
				// The new premium has no amount yet; the caller is expected to set Betrag,
				// otherwise IstGültigerBeitrag rejects it.
				rueckgabe = ErstelleNeuenBeitrag(zahlweise, beitragsArt, index);
				liste.Add(rueckgabe);
			}

			return rueckgabe;
		}

		/// <summary>
		/// sucht in einer Liste von Steuern nach der gesuchten Steuerart
		/// </summary>
		/// <param name="liste">die gefüllte Liste</param>
		/// <param name="steuerArt">die Steuerart</param>
		/// <returns>die gesuchte Steuer, oder null falls nicht existent</returns>
		internal static BT_Steuer FindeSteuerInListe(IList<BT_Steuer> liste, BT_ST_Steuerart steuerArt)
		{
			return liste.Where(
				(BT_Steuer steuer) => steuer.ArtID == steuerArt).FirstOrDefault();
		}

		/// <summary>
		/// gibt eine Kondition der gegebenen Liste zurück, falls diese in der Liste gefunden wird
		/// </summary>
		/// <param name="konditionen">die zu durchsuchende Konditionsliste</param>
		/// <param name="artIdKondition">die Art der gesuchten Konditions</param>
		/// <param name="werteinheit">die Werteinheit der gesuchten Konditions</param>
		/// <returns>die gesuchte Kondition. null falls nicht existent, oder die Art nicht vorhanden</returns>
		internal static BT_Kondition GetKondition(IList<BT_Kondition> konditionen,
											 BT_EnumKonditionBasis artIdKondition,
											 BT_ST_Werteinheit? werteinheit)
		{
			if(konditionen == null)
				return null;

			// Condition types are reference objects here, so a null type cannot match and is
			// answered with null instead of searching.
			if(artIdKondition == null)
				return null;

			foreach(BT_Kondition kondition in konditionen)
			{
				if(kondition.ArtID == artIdKondition)
				{
					// Without a unit the first condition of this type is returned, whatever its
					// unit. With a unit, conditions of the same type in other units are skipped.
					if(!werteinheit.HasValue)
					{
						return kondition;
					}

					if(kondition.Werteinheit == werteinheit)
					{
						return kondition;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// sucht einen Wert einer Kondition aus der Konditionsliste anhand der Konditionsart und
		/// der Werteinheit.
		/// </summary>
		/// <param name="konditionsliste">die zu durchsuchende Konditionsliste</param>
		/// <param name="artIdKondition">die Art der gesuchten Konditions</param>
		/// <param name="werteinheit">die Werteinheit der gesuchten Konditions</param>
		/// <returns>der Wert dieser Konditions. null falls nicht existent, oder die Art nicht vorhanden</returns>
		internal static decimal? GetWertEinerKondition(IList<BT_Kondition> konditionsliste,
											 BT_EnumKonditionBasis artIdKondition,
											 BT_ST_Werteinheit? werteinheit)
		{
			// Discounts are stored as positive values in the condition, so reading one multiplies
			// by -1; a surcharge or any other category comes back unchanged. Example: a discount
			// stored as 15 is returned as -15.
			Int32 multiplikator = -1; //Verändert den Rückgabewert, und negiert diesen bei Abschlägen.
			BT_Kondition kondition = GetKondition(konditionsliste, artIdKondition, werteinheit);

			// A condition that exists but has no value is treated the same as a missing one.
			if(kondition == null || kondition.Wert == null)
			{
				return null;
			}

			// The category must exist before the sign can be decided, so a condition that has a
			// value but no category raises the check error here instead of being returned with an
			// unknown sign.
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(kondition.KategorieID,
				String.Format(AllgemeinesPrüfungsModul.Kultur,
				AllgemeineMeldungstexte.KategorieEinerKonditon, kondition.ArtID.Wert));
			

			if(kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag)
			{
				return kondition.Wert * multiplikator;
			}

			return kondition.Wert;
		}

		/// <summary>
		/// prüft, ob dieser Beitrag Gültigkeit hat.
		/// </summary>
		/// <param name="beitrag">der zu prüfende Beitrag</param>
		/// <returns>gültig, oder nicht</returns>
		internal static Boolean IstGültigerBeitrag(BT_Beitrag beitrag)
		{
			if(beitrag == null)
				return false;

			// A premium created by the find-or-create path and never given an amount fails this
			// check.
			return (beitrag.ArtID != null && beitrag.Betrag != null &&
					beitrag.Zahlungsweise != null);
		}

		/// <summary>
		/// prüft, ob diese Steuer Gültigkeit hat.
		/// </summary>
		/// <param name="steuer">die zu prüfende Steuer</param>
		/// <returns>gültig, oder nicht</returns>
		internal static Boolean IstGültigeSteuer(BT_Steuer steuer)
		{
			if(steuer == null)
				return false;

			// A tax counts only when type, amount and rate are all set; a tax that was just
			// created and not yet filled fails.
			return (steuer.ArtID != null && steuer.Betrag != null && steuer.Satz != null);
		}

		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp zu.
		/// </summary>
		/// <remarks>
		/// bei null wird ein Wert von 0,1 gesetzt, da dieser Wert von JBoss wegen Pflichtfeld benötigt wird.
		/// </remarks>
		/// <param name="produktbaustein">der Produktbaustein, dem der Beitrag zugeordnet werden soll</param>
		/// <param name="beitrag">der zu setzende Beitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="beitragsArt">die Datentypen-Vorgabe zu Zahlungsweise, bzw. Beitragsart</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <exception cref="ArgumentNullException">falls der übergebene Produktbaustein null ist.</exception>
		/// <exception cref="TarifrechnerBackendException">der Beitrag existiert, ist aber keiner der 
		/// beiden erlaubten Beiträge, und verstößt somit gegen die Regeln.</exception>
		internal static void SetBeitrag(BT_Produktbaustein produktbaustein, decimal? beitrag,
			BT_ST_Zahlungsweise? zahlweise, BT_EnumBeitragBasis beitragsArt, String index = null)
		{
			// A missing premium is written as 0.1 and not left empty, because the receiving side
			// needs this mandatory field. This also means a premium written from null still passes
			// IstGültigerBeitrag.
			if(beitrag == null)
			{
				beitrag = 0.1M;
			}

			// Payment frequency and premium type are checked before the module, so a missing
			// frequency reports the premium error even when the module is null too.
			if(zahlweise == null || beitragsArt == null)
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.UnzulässigerBeitrag, beitragsArt, zahlweise);
			}

			if(produktbaustein == null)
			{
				throw new ArgumentNullException("produktbaustein");
			}

			BT_ST_Zahlungsweise zahlweiseEinmalig = (BT_ST_Zahlungsweise)zahlweise;

			BT_Beitrag produktBeitrag = FindeOderErstelleNeuenBeitragInListe(
				produktbaustein.Beitrag, zahlweiseEinmalig, beitragsArt, index);

			// An existing premium with the same frequency, type and index is overwritten, never
			// duplicated.
			produktBeitrag.Betrag = beitrag;
		}

		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp zu.
		/// </summary>
		/// <remarks>
		/// bei null wird ein Wert von 0,1 gesetzt, da dieser Wert von JBoss wegen Pflichtfeld benötigt wird.
		/// </remarks>
		/// <param name="produktbaustein">der Produktbaustein, dem der Beitrag zugeordnet werden soll</param>
		/// <param name="beitrag">der zu setzende Beitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <exception cref="ArgumentNullException">falls der übergebene Produktbaustein null ist.</exception>
		internal static void SetBruttoBeitrag(BT_Produktbaustein produktbaustein, decimal beitrag,
											BT_ST_Zahlungsweise zahlweise, String index = null)
		{
			// Gross and net premiums of the same frequency and index are separate entries because
			// the premium type is part of the key.
			SetBeitrag(produktbaustein, beitrag, zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, index);
		}

		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp, zu.
		/// </summary>
		/// <remarks>
		/// bei null wird ein Wert von 0,1 gesetzt, da dieser Wert von JBoss wegen Pflichtfeld benötigt wird.
		/// </remarks>
		/// <param name="produktbaustein">der Produktbaustein, dem der Beitrag zugeordnet werden soll</param>
		/// <param name="beitrag">der zu setzende Beitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <exception cref="ArgumentNullException">falls der übergebene Produktbaustein null ist.</exception>
		/// <exception cref="TarifrechnerBackendException">der Beitrag existiert, ist aber 
		/// kein Nettobeitrag, und verstößt somit gegen die Regeln.</exception>
		internal static void SetNettoBeitrag(BT_Produktbaustein produktbaustein, decimal beitrag,
											 BT_ST_Zahlungsweise zahlweise, String index = null)
		{
			SetBeitrag(produktbaustein, beitrag, zahlweise, 
				BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02, index);
		}


		/// <summary>
		/// weißt einer Konditionsliste diverse Angaben zu.
		/// </summary>
		/// <remarks>
		/// standardmäßig wird hier in ¥, nicht TEUR angegeben.
		/// </remarks>
		/// <param name="konditionsliste">die Konditionsliste, die angegeben werden soll.</param>
		/// <param name="wert">der Wert des speziellen Elementes</param>
		/// <param name="artIdKondition">die datatypische Art der Kondition, in BiPRO aufgelistet</param>
		/// <param name="kategorie">die Kategorie, bei mehreren möglichkeiten i.d.R Zu- bzw Abschlag</param>
		/// <param name="werteinheit">optional, die Einheit des Wertes, standardmäßig 1¥</param>
		internal static void SetWertEinerKondition(IList<BT_Kondition> konditionsliste, decimal? wert,
		                                    BT_EnumKonditionBasis artIdKondition,
		                                    BT_EnumKategorieIDBasis kategorie,
		                                    BT_ST_Werteinheit werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
		{
			// The condition is matched by type and unit, so the same type in another unit gets a
			// second entry instead of being overwritten.
			BT_Kondition kondition = GetKondition(konditionsliste, 
			                                      artIdKondition, werteinheit);

			if(kondition == null)
			{
				kondition = new BT_Kondition
				{
					Werteinheit = werteinheit,
					Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
					KategorieID = kategorie,
					ArtID = artIdKondition
				};

				konditionsliste.Add(kondition);
			}

			// The category is set again even on an existing condition, so a condition can switch
			// between surcharge and discount.
			kondition.KategorieID = kategorie;
			kondition.Wert = wert;
			
		}

		/// <summary>Weist einer Kondition einen neuen Wert zu</summary>
		/// <param name="konditionsliste">Zu bearbeitende Kondition</param>
		/// <param name="wert">Wert, der gesetzt werden soll</param>
		/// <param name="artIdKondition">Die Konditionsart</param>
		/// <param name="werteinheit">Die Werteinheit</param>
		/// <param name="rundungsart">Die anzuwendende Rundung bei der der Wert gerundet wird</param>
		internal static void SetWertEinerKondition(IList<BT_Kondition> konditionsliste, decimal? wert,
		                                    BT_EnumKonditionBasis artIdKondition,
		                                    BT_ST_Werteinheit werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
		                                    ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			// Null is stored as zero, so this overload never leaves a condition without a value.
			if(wert == null)
			{
				wert = decimal.Zero;
			}

			BT_EnumKategorieIDBasis kategorie;
			// Zero counts as a discount, so a null or zero value is stored as a discount of 0 and
			// never as a surcharge.
			if(wert <= 0)
			{
				kategorie = BT_EnumKategorieIDBasis.Abschlag;
			}
			else
			{
				kategorie = BT_EnumKategorieIDBasis.Zuschlag;
			}
			// The sign is carried only by the category: the stored value is always the absolute
			// amount, and GetWertEinerKondition restores the minus sign for discounts. Example:
			// -12.345 with the default two-place rounding is stored as discount 12.35 (or 12.34,
			// depending on the rounding mode) and read back negated.
			wert = Math.Abs((decimal)wert);
			// Rounding happens after Math.Abs, so a negative input is rounded as a positive amount
			// and not towards the other sign.
			wert = StandardRechenmodul.RundeGemäßRundungsart((decimal)wert, rundungsart);
			SetWertEinerKondition(konditionsliste, wert, artIdKondition, kategorie, werteinheit);
		}
		#endregion statische Funktionen

		#region Funktionen


		/// <summary>
		/// gibt alle enthaltenen Beiträge zurück.
		/// </summary>
		/// <returns>alle Beiträge</returns>
		internal IList<BT_Beitrag> GetAlleBeiträge()
		{
			return produktBausteinDaten.Beitrag;
		}

		/// <summary>
		/// gibt alle enthaltenen Konditionen zurück.
		/// </summary>
		/// <returns>alle Konditionen</returns>
		internal IList<BT_Kondition> GetAlleKonditionen()
		{
			return produktBausteinDaten.Kondition;
		}

		/// <summary>
		/// versucht alle notwendigen Daten zu holen, und damit den gesuchten Beitrag 
		/// zu suchen. Gefundene wird über die Rückgabe zurück gegeben, oder null 
		/// falls  der Beitrag nicht vorhanden ist.
		/// </summary>
		/// <exception cref="TarifrechnerBackendException">der Get auf Beitragsart 
		/// fehlgeschlagen, oder es handelt sich um keinen erlaubten Beitrag.</exception>
		/// <remarks>Bitte die Beitragsart im parameter nutzen, da der Get des Proxy nicht
		/// funktioniert</remarks>
		/// <param name="zahlweise">Zahlungsweise des gesuchten Beitrages.</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>entweder der gesuchte Beitrag, oder null.</returns>
		internal BT_Beitrag GetBeitrag(BT_ST_Zahlungsweise? zahlweise,
			BT_EnumBeitragBasis beitragsArt, String index = null)
		{
			if(zahlweise == null)
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung
					(AllgemeineMeldungstexte.UnzulässigerBeitrag, beitragsArt, zahlweise);
			}

			BT_ST_Zahlungsweise zahlweiseEinmalig = (BT_ST_Zahlungsweise)zahlweise;
			return FindeBeitragInListe(produktBausteinDaten.Beitrag,
											zahlweiseEinmalig, beitragsArt, index);
		}


		/// <summary>
		/// leichtere Art auf Steuern eines Beitrags zuzugreifen.
		/// Hiernach muss also nicht ein extra Beitrag durchsucht werden.
		/// </summary>
		/// <param name="zahlweise">Zahlungsweise des Beitrags, 
		/// der die gesuchte Steuer enthält.</param>
		/// <param name="steuerArt">die Art der Steuer, die überpfüft werden soll.
		/// standardmäßig 0, bzw keine Angabe.</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>die gesuchte Steuer, falls diese existiert. Ansonsten null.</returns>
		internal BT_Steuer GetSteuer(BT_ST_Zahlungsweise? zahlweise, BT_ST_Steuerart steuerArt = 0, String index = null)
		{
			if(zahlweise == null)
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung
					(AllgemeineMeldungstexte.UnzulässigeSteuer, zahlweise, steuerArt);
			}

			BT_ST_Zahlungsweise zahlweiseEinmalig = (BT_ST_Zahlungsweise)zahlweise;

			return FindeSteuer(zahlweiseEinmalig, steuerArt, index);
		}

		/// <summary>Sucht den Wert einer Kondition in der Konditionsliste nach der gewollten Konditionsart und Einheit</summary>
		/// <returns>Der gewünschte Wert</returns>
		/// <param name="artIdKondition">Die Art der Kondition</param>
		/// <param name="werteinheit">Die Werteinheit der gesuchten Kondition</param>
		/// <remarks>Ist der Wert von einem Abschlag, so wird dieser negiert</remarks>
		internal decimal? GetWertEinerKondition(BT_EnumKonditionBasis artIdKondition,
											 BT_ST_Werteinheit werteinheit)
		{
			return GetWertEinerKondition
				(produktBausteinDaten.Kondition, artIdKondition, werteinheit);
		}

		/// <summary>
		/// prüft, ob ein Produktbaustein beitragsfrei ist.
		/// </summary>
		/// <remarks>Rabatt oder gesetzliche Zulage des AN muss eingetragen sein um beitragsfrei zu bleiben</remarks>
		/// <remarks>
		/// Die Interpretation dieser Aussage ist ein wenig merkwürdig, da die BiPRO-Schnittstelle es nicht vorsieht,
		/// dass ein Baustein gar nicht im Kalkul vorhanden ist, somit also auch bei Beitragsfreiheit vorhanden sein muss.
		/// Um ganz sicher zu gehen, wird gleich auf Gültigkeit geprüft.
		/// Dies ist kein Fehler, da Beitragsfreiheit nur vorhanden ist, wenn der Beitrag voll und ganz geschenkt wird.
		/// Guckt man also nach den Beiträgen, wird dieser voll und ganz negiert, und somit beitragsfrei.
		/// Das bedeutet aber auch, dass dieser nicht gültig ist, also auf Basis der Prüfung nicht zurück gegeben wird,
		/// bzw. als Beitrag nicht vorhanden ist.
		/// </remarks>
		/// <returns>Ein true bei beitragsfrei, ansonsten false</returns>
		internal Boolean IstBeitragsfrei()
		{
			// Only a voluntary single net premium counts as premium-free, and its presence alone
			// decides; its amount is not checked.
			return (GetBeitrag(BT_ST_Zahlungsweise.Einmalig_6, BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02) != null);
		}

		/// <summary>
		/// prüft, ob diese Kondition vorhanden ist.
		/// </summary>
		/// <param name="artIdKondition"></param>
		/// <returns>true wenn vorhanden, ansonsten false</returns>
		internal bool IstKonditionVorhanden(BT_EnumKonditionBasis artIdKondition)
		{
			// Matches by type only, with any unit, and ignores whether a value is set.
			foreach(BT_Kondition kond in produktBausteinDaten.Kondition)
			{
				if(kond.ArtID == artIdKondition)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp zu.
		/// </summary>
		/// <param name="beitrag">der Bruttobeitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="beitragsArt">die Beitragsart des Beitrages.</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		internal void SetBeitrag(decimal? beitrag,
			BT_ST_Zahlungsweise? zahlweise, BT_EnumBeitragBasis beitragsArt,
			String index = null)
		{
			SetBeitrag(produktBausteinDaten, beitrag, zahlweise, beitragsArt, index);
		}


		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp, zu.
		/// </summary>
		/// <param name="beitrag">der Bruttobeitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		internal void SetBruttoBeitrag(decimal beitrag,
											BT_ST_Zahlungsweise zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1, int? index = null)
		{
			// The integer index is turned into the same string ObjectID the lookups compare
			// against, using the shared culture so the text is the same everywhere.
			SetBruttoBeitrag(produktBausteinDaten, beitrag, zahlweise, 
				(index != null) ? ((int)index).ToString(AllgemeinesPrüfungsModul.Kultur) : null);
		}

		/// <summary>
		/// weißt dem Produktbaustein diesen Beitrag, in diesem Datentyp, zu.
		/// </summary>
		/// <param name="beitrag">der Bruttobeitrag</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <exception cref="TarifrechnerBackendException">der Beitrag existiert, ist aber 
		/// kein Nettobeitrag, und verstößt somit gegen die Regeln.</exception>
		internal void SetNettoBeitrag(decimal beitrag,
											 BT_ST_Zahlungsweise zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1, int? index = null)
		{
			SetNettoBeitrag(produktBausteinDaten, beitrag, zahlweise,
				(index != null) ? ((int)index).ToString(AllgemeinesPrüfungsModul.Kultur) : null);
		}

		/// <summary>
		/// weißt dem Produktbaustein Steuerdaten zu. Der Beitrag muss bereit existieren.
		/// Sollte dieses nicht gegeben sein, gibt diese Funktion auch nix zurück.
		/// wird wärend des Setzens die Beitragsart falsch eingestellt,
		/// so kommt es zu ungewünschtem verhalten.
		/// </summary>
		/// <param name="steuerbetrag">der Steuerbetrag insgesamt.</param>
		/// <param name="steuersatz">der Steuersatz in % in Dezimalwert</param>
		/// <param name="zahlweise">die Zahlungsweise/Beitragsart des Beitrags</param>
		/// <param name="steuerArt">die Art der Steuer, die überpfüft werden soll.
		/// standardmäßig 0, bzw keine Angabe.</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		internal void SetSteuernFürZahlweise(decimal? steuerbetrag, decimal? steuersatz,
			BT_ST_Zahlungsweise? zahlweise,
			BT_ST_Steuerart steuerArt = 0, String index = null)
		{
			if(zahlweise == null)
			{
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung
					(AllgemeineMeldungstexte.UnzulässigeSteuer, zahlweise, steuerArt);
			}

			BT_ST_Zahlungsweise zahlweiseEinmalig = (BT_ST_Zahlungsweise)zahlweise;
			// Creates the gross total premium if needed, so taxes always hang on the type
			// GesamtbeitragGemaessInkl_01 and never on a net premium.
			var steuer = FindeOderErstelleNeueSteuer(zahlweiseEinmalig, steuerArt, index);

			// Both amount and rate are overwritten, including with null, so a partial update
			// clears the other field.
			steuer.Betrag = steuerbetrag;
			steuer.Satz = steuersatz;
		}

		/// <summary>weißt einer Konditionsliste diverse Angaben zu</summary>
		/// <remarks>standardmäßig wird hier in ¥, nicht TEUR angegeben</remarks>
		/// <param name="wert">der Wert des speziellen Elementes</param>
		/// <param name="artIdKondition">die datatypische Art der Kondition, in BiPRO aufgelistet</param>
		/// <param name="kategorie">die Kategorie, bei mehreren möglichkeiten i.d.R Zu- bzw Abschlag</param>
		/// <param name="werteinheit">optional, die Einheit des Wertes, standardmäßig 1¥</param>
		internal void SetWertEinerKondition(decimal? wert,
		                                    BT_EnumKonditionBasis artIdKondition, 
		                                    BT_EnumKategorieIDBasis kategorie, 
		                                    BT_ST_Werteinheit werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
		{
			BT_Kondition kondition = GetKondition(produktBausteinDaten.Kondition, 
			                                      artIdKondition, werteinheit);

			if(kondition == null)
			{
				kondition = new BT_Kondition
				{
					Werteinheit = werteinheit,
					Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
					KategorieID = kategorie,
					ArtID = artIdKondition
				};

				produktBausteinDaten.Kondition.Add(kondition);
			}

			kondition.KategorieID = kategorie;
			kondition.Wert = wert;
			
		}

		/// <summary>Weist einer Kondition einen neuen Wert zu</summary>
		/// <param name="wert">Der Wert dieser Kondition</param>
		/// <param name="artIdKondition">Die Konditionsart</param>
		/// <param name="werteinheit">Die Werteinheit</param>
		/// <param name="rundungsart">Die anzuwendende Rundung</param>
		internal void SetWertEinerKondition(decimal? wert,
		                                    BT_EnumKonditionBasis artIdKondition,
		                                    BT_ST_Werteinheit werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
		                                    ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			SetWertEinerKondition(produktBausteinDaten.Kondition, wert, artIdKondition, 
			                      werteinheit, rundungsart);
		}

		#endregion

		#region private Methoden

		/// <summary>
		/// erstellt einen neuen Beitrag
		/// </summary>
		/// <param name="zahlweise">Zahlungsweise des Beitrags.</param>
		/// <param name="beitragsArt">die Zahlungsweise, die erkannt werden soll</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>den neuen Beitrag</returns>
		private static BT_Beitrag ErstelleNeuenBeitrag(BT_ST_Zahlungsweise zahlweise, 
			BT_EnumBeitragBasis beitragsArt, String index = null)
		{
			BT_Beitrag rueckgabe = new BT_Beitrag
			{
				ArtID = beitragsArt,
				Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
				Zahlungsweise = zahlweise,
				Betrag = null,
				ObjektID = index,
				Steuer = new BT_List<BT_Steuer>(),
			};

			return rueckgabe;
		}

		/// <summary>
		/// versucht einen einen Beitrag zu finden oder erstellt einen neuen, falls keiner extistiert
		/// </summary>
		/// <exception cref="TarifrechnerBackendException">der Beitrag existiert, ist aber keiner der beiden 
		/// erlaubten Beiträge, und verstößt somit gegen die Regeln.</exception>
		private BT_Steuer FindeOderErstelleNeueSteuer(BT_ST_Zahlungsweise zahlweise, 
			BT_ST_Steuerart steuerArt, String index = null)
		{
			BT_Steuer rueckgabe = FindeSteuer(zahlweise, steuerArt, index);

			if(rueckgabe == null)
			{
				BT_Beitrag beitrag = FindeOderErstelleNeuenBeitragInListe(
					produktBausteinDaten.Beitrag, zahlweise, 
					BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, index);

				// New taxes default to Germany and euro, with amount and rate left empty until the
				// caller sets them.
				rueckgabe = ErstelleNeueSteuer(steuerArt);
				beitrag.Steuer.Add(rueckgabe);
			}

			return rueckgabe;
		}

		/// <summary>
		/// versucht alle notwendigen Daten zu holen, und damit die gesuchte Steuer 
		/// zu suchen. Gefundene wird über die Rückgabe zurück gegeben, oder null 
		/// falls  der Beitrag nicht vorhanden ist.
		/// </summary>
		/// <param name="zahlweise">Zahlungsweise des Beitrags, 
		/// der die gesuchte Steuer enthält.</param>
		/// <param name="steuerArt">die Art der Steuer, die überpfüft werden soll.
		/// standardmäßig 0, bzw keine Angabe.</param>
		/// <param name="index">optional, ein Index, falls es mehrere Beiträge geben kann.</param>
		/// <returns>entweder die gesuchte Steuer, oder null.</returns>
		private BT_Steuer FindeSteuer(BT_ST_Zahlungsweise zahlweise, BT_ST_Steuerart steuerArt, String index = null)
		{
			// Taxes are only looked up under the gross total premium. A missing premium gives null
			// and creates nothing.
			BT_Beitrag beitrag = FindeBeitragInListe(
				produktBausteinDaten.Beitrag, zahlweise,
				BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, index);

			if(beitrag == null)
			{
				return null;
			}

			// Returns the first tax of this type; a second tax of the same type on the same
			// premium is never reached.
			return FindeSteuerInListe(beitrag.Steuer, steuerArt);
		}
		#endregion private Methoden

	}

	/// <summary>
	/// erbt von <see cref="BiPROZugriffProduktbaustein"/>. Diese Ebene enthält die Möglichkeit
	/// auf Deckungen anstatt generischer Produktbausteine zuzugreifen, für die einfachere
	/// Lesbarkeit des Codes.
	/// </summary>
	internal class BiPROZugriffFreierEinschluss : BiPROZugriffProduktbaustein
	{

		#region Variablen

		/// <summary>
		/// Variable zum Zugriff auf den spezifischen Deckungskern.
		/// </summary>
		private readonly BT_Deckung deckung;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// ruft den Konstruktor der vorausgehenden Ebene auf.
		/// </summary>
		/// <param name="einschluss">der zu benutzende Einschluss.</param>
		public BiPROZugriffFreierEinschluss(BT_Deckung einschluss) : base(einschluss)
		{
			// The same object is kept here as a coverage, so coverage-only fields can be read
			// without casting the base field.
			deckung = einschluss;
		}
		#endregion Konstruktoren

		#region Funktionen

		/// <summary>
		/// Beitragssatz der Deckung lesen
		/// </summary>
		internal decimal? GetBeitragssatz()
		{
			return deckung.Beitragssatz;
		}

		/// <summary>
		/// Beitragssatzart der Deckung lesen
		/// </summary>
		internal BT_ST_Berechnungseinheit? GetBeitragssatzEinheit()
		{
			return deckung.Beitragssatzeinheit;
		}

		/// <summary>
		/// Gefahr der Deckung lesen
		/// </summary>
		internal BT_EnumGefahrBasis GetGefahr()
		{
			// Only the first hazard of the coverage is returned; an empty list gives null.
			return deckung.Gefahr.Count > 0 ? deckung.Gefahr[0] : null;
		}

		/// <summary>
		/// Versicherungssumme der Deckung lesen
		/// </summary>
		internal decimal? GetVersicherungssumme()
		{
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		#endregion Funktionen
	}
}
