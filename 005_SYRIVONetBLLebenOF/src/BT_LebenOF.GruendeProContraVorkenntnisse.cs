/*
 * Builds the input-field descriptions (BT_ErfassungsfeldInfo) for the advice part of a
 * life-insurance product: reasons for and against the product, the advice topic, and the
 * customer's prior knowledge. The two AddGruende methods first add fixed fields from
 * BT_LebenEfiFactory, then one field per reason, all bound to the advice data through
 * GetWertBeratungObj and SetWertBeratungObj. AddVorkenntnisseKunde derives the topic text with
 * GetThemaDerBeratung, builds the prior-knowledge fields with the static Get...Efi helpers, and
 * turns fields on or off from the stored answers. When a controlling answer disables a field, it
 * also clears that field's stored answer. SetBeratungVorkenntisseKunde writes the boolean answers
 * back into the advice data by field key, and GetAnzeigeDruckTextFuerBeratungsbogen maps reason
 * keys to printable text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region interface IBT_Oberflaechensteuerung
        /// <summary>
        /// Liefert alle Gründe contra ein Produkt incl. der Eingabeoberflaechen
        /// </summary>
        /// <param name="_gruppe">Produktgruppe</param>
        /// <param name="_person">Person</param>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        public void AddGruendeContraEfis(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // 1. Verzicht auf die Empfehlung
            var efiVerzichtEfi = BT_LebenEfiFactory.VerzichtEfi;
            // Each factory field may be null and is then skipped. This one is added with only the
            // getter, while the free-text field below also receives the setter.
            if (efiVerzichtEfi != null)
                efiVerzichtEfi.AddTo(_gruppe, _person, GetWertBeratungObj);

			var efiEntgegenEmpfehlung = BT_LebenEfiFactory.EntgegenEmpfehlungEfi;
            if (efiEntgegenEmpfehlung != null)
            {
                // Caps the free-text input at the maximum length of the Beschreibung property of
                // BT_Grund, so the entry fits the reason description it is stored in.
                efiEntgegenEmpfehlung.Max = BT_Basis.GetMaxFeldlaenge("Beschreibung", typeof(BT_Grund));
                efiEntgegenEmpfehlung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
            }

            // 3. Alle Gründe aus der Tabelle in die Grundgruppe in eine CheckboxList
            var listeEfisGruende = GetAlleGruendeContraEfis(_lebenProdukt, _person);
            // Only entries that are boolean checkbox fields are added. Null entries and entries of
            // any other value type are skipped without error.
            if (listeEfisGruende != null)
            {
                foreach (var efiGrund in listeEfisGruende)
                {
                    if (efiGrund != null)
                    {
                        var efiGrundBool = efiGrund as BT_ErfassungsfeldInfo<bool?>;
                        if (efiGrundBool != null)
                            efiGrundBool.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                    }
                }
            }
        }

        /// <summary>
        /// Liefert alle Gründe fuer ein Produkt incl. der Eingabeoberflaechen
        /// </summary>
        /// <param name="_gruppe">Produktgruppe</param>
        /// <param name="_person">Person</param>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        public void AddGruendeProEfis(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // 1. empfohlene Absicherung 
            var efiEmpfohleneAbsicherung = BT_LebenEfiFactory.EmpfohleneAbsicherungEfi;
            if (efiEmpfohleneAbsicherung != null)
                efiEmpfohleneAbsicherung.AddTo(_gruppe, _person, GetWertBeratungObj);

            // 2. Begründung der Absicherung
            var efiBegruendungDerAbsicherung = BT_LebenEfiFactory.BegruendungDerAbsicherungEfi;
            if (efiBegruendungDerAbsicherung != null)
            {
                efiBegruendungDerAbsicherung.Max = BT_Basis.GetMaxFeldlaenge("Beschreibung", typeof(BT_Grund));
				// Unlike the free-text field on the contra side, this field also gets the
				// OFSperren flag before it is added to the group.
				efiBegruendungDerAbsicherung.AddKennzeichen(BT_Kennzeichen.OFSperren);
                efiBegruendungDerAbsicherung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
            }

            // 3. Alle Gründe aus der Tabelle in die Grundgruppe in eine CheckboxList
            var listeEfisGruende = GetAlleGruendeProEfis(_lebenProdukt, _person);
            if (listeEfisGruende != null)
            {
                foreach (var efiGrund in listeEfisGruende)
                {
                    if (efiGrund != null)
                    {
                        // Entries with an empty KindInfos list become a single checkbox. Entries
                        // with children are added as a string field with only the getter, followed
                        // by their boolean children. Entries whose KindInfos is null match neither
                        // branch and are skipped.
                        if (efiGrund.KindInfos != null && efiGrund.KindInfos.Count == 0)
                        {
                            var efiGrundBool = efiGrund as BT_ErfassungsfeldInfo<bool?>;
                            if (efiGrundBool != null)
                                efiGrundBool.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                        }
                        else if (efiGrund.KindInfos != null && efiGrund.KindInfos.Count > 0)
                        {
                            var efiGrundString = efiGrund as BT_ErfassungsfeldInfo<string>;
                            if (efiGrundString != null)
                            {
                                efiGrundString.AddTo(_gruppe, _person, GetWertBeratungObj);

                                // Children that are not boolean fields are skipped, so a parent
                                // can appear with fewer checkboxes than it has children.
                                foreach (var kindInfo in efiGrundString.KindInfos)
                                {
                                    var efiKindInfoBool = kindInfo as BT_ErfassungsfeldInfo<bool?>;
                                    if (efiKindInfoBool != null)
                                        efiKindInfoBool.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Liefert dynamisch alle Gruende Pro in einer Beratungsliste als bool als CheckBox abhängig vom Nvg und aus der NvgConfig
        /// </summary>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        /// <param name="_person">Person</param>
        private List<BT_ErfassungsfeldInfo> GetAlleGruendeProEfis(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Always returns a list, never null. It stays empty when there is no product or no
            // main insurance.
            var liste = new List<BT_ErfassungsfeldInfo>();

            if (_lebenProdukt == null)
                return liste;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return liste;

            // The parameter only serves as a guard here. The advice sheet itself is built from
            // instance state: TAA, the LebenProdukt property, the partner list, the module and the
            // tariff limits.
            var beratungsbogenPRO = new LebenBasis.Beratungsbogen.BT_BeratungsbogenPRO(TAA, LebenProdukt, PartnerListe, IstRentenkompass, AlleBuzAuspraegungen, AktuellerBenutzer, GetModul(), TarifBegrenzungen);

            if (beratungsbogenPRO != null)
            {
                // Called before ListeGruendePRO is read, so the loop below sees the reasons as
                // they stand after this call.
                beratungsbogenPRO.BestueckeBiPROMitGruendePRO();

                if (beratungsbogenPRO.ListeGruendePRO != null)
                {
                    foreach (var grund in beratungsbogenPRO.ListeGruendePRO)
                    {
                        if (grund != null)
                        {
                            // Only reasons whose SollZugesteuertWerden is exactly true become
                            // fields. False and null both skip the reason.
                            if (grund.SollZugesteuertWerden == true)
                            {
                                // The reason's Schluessel becomes the field key and its GuiText
                                // becomes the checkbox label.
                                var erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(grund.Schluessel, grund.GuiText);

                                // Value precedence: if Zustimmung is true, both the value and the
                                // default are true. Otherwise the stored consent from
                                // GetGrundProZustimmung is used, and a missing one becomes false.
                                // Example: Zustimmung false and no stored consent gives Wert
                                // false, with StandardWert left untouched.
                                if (grund.Zustimmung == true)
                                {
                                    erfassungsfeldInfo.StandardWert = true;
                                    erfassungsfeldInfo.Wert = true;
                                }
                                else
                                {
                                    var zuStimmung=beratungsbogenPRO.GetGrundProZustimmung(grund.Schluessel);
                                    if (!zuStimmung.HasValue)
                                    {
                                        erfassungsfeldInfo.Wert = false;
                                    }
                                    else
                                    {
                                        erfassungsfeldInfo.Wert = zuStimmung;
                                    }
                                }

                                // Reasons that must stay pre-filled are marked NurAnzeige, so the
                                // checkbox is shown but flagged as display only.
                                if (grund.SollFestVorbelegtWerden == true)
                                    erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                                liste.Add(erfassungsfeldInfo);
                            }
                        }
                    }
                }
            }

            return liste;
        }

        /// <summary>
        /// liefert die Beschreibung der Beratungsgründe Pro
        /// </summary>
        /// <param name="_schluessel">Schluessel des Grundes</param>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        /// <param name="_person">Person</param>
        /// <returns>Gibt die Beschreibung der Beratungsgründe Pro zurück</returns>
        public static string GetAnzeigeDruckTextFuerBeratungsbogen(string _schluessel, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Returns an empty string when there is no product or main insurance, even for a known
            // key. Beyond that guard, the product and the person do not affect the text.
            if (_lebenProdukt == null)
                return string.Empty;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return string.Empty;

            // Known keys map to fixed German print texts; any other key is returned unchanged.
            // Example: "HoheFinanzstaerke" yields the Fitch/S&P sentence, while "XYZ" yields
            // "XYZ". A null key also reaches the default branch and returns null.
            switch(_schluessel)
            {
                case "AnsparphaseSteuerersparnis":
                    return "Steuerersparnis während der Ansparphase";
                case "HoheFinanzstaerke":
                    return "Hohe Finanzstärke laut Fitch und Standard & Poor´s";
                case "Kapitalauszahlung100":
                    return "Kapitalauszahlung bis 100 % möglich";
                case "VorzeitigeKapitalauszahlung":
                    return "Vorzeitige Kapitalauszahlung(en) vor dem Ablauftermin gewünscht";
                case "PflegerenteKundeVerzichtetAufTodesfallschutz":
                    return "Der Kunde hat auf einen Todesfallschutz in Form von Beitragsrückgewähr verzichtet.";
                case "KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag":
                    return "Es ist ein reduzierter Anfangsbeitrag und ein später erhöhter Folgebeitrag gewünscht.";
                case "KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag":
                    return "Es ist eine laufende Beitragszahlung und ein zusätzlicher Einmalbeitrag zum Ende der Beitragszahlungsdauer gewünscht.";
                case "KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit":
                    return "Es ist ein Tarif mit vereinfachten Gesundheitsfragen und 5jähriger Wartezeit gewünscht.";
                case "PflegerenteKundeWuenschtTarifMitTodesfallleistung":
                    return "Es ist eine Todesfallleistung in Form einer Beitragsrückgewähr gewünscht.";
                case "ZusatzgeldGebuehrenInEUR":
                    return "Gebührenpaket";
                case "ZusatzgeldGrabpflegeInEUR":
                    return "Grabpflegepaket";
                // The four EndalterAbsicherungUnter62 texts are lowercase clause fragments ending
                // in a period. They complete a preceding sentence rather than standing alone.
                case "EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich":
                    return "höherer Beitragsaufwand nicht möglich ist.";
                case "EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen":
                    return "weitere Personen zum Haushaltseinkommen beitragen.";
                case "EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen":
                    return "zukünftig finanzielle Verpflichtungen (z. B. Kinder, Finanzierung) wegfallen.";
                case "EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar":
                    return "die ausgeübte Tätigkeit nicht länger versicherbar ist.";
                case "FreiVerfuegbareTodesfallleistungGewuenscht":
                    return "Frei verfügbare Todesfallleistung ist gewünscht.";
                case "AbsicherungHinterbliebenenVerzicht":
                    return "Auf die Absicherung von Hinterbliebenen wurde verzichtet.";
                default:
                    return _schluessel;
            }
        }

		/// <summary>
		/// Ermittelt aus dem _lebenProdukt die Thema der Beratung.
		/// </summary>
		public static string GetThemaDerBeratung(BT_Produkt _lebenProdukt)
		{
			// Returns null for a missing product and also when no rule below matches. The first
			// matching rule wins, so the order of the checks decides overlapping cases.
			if (_lebenProdukt == null)
				return null;

			//Wenn das Thema BAV ist, fehlt in der Liste der Oberflächeninfos entweder steht "Absicherung der Arbeitskraft" oder "Privaten Altersvorsorge"
			//daher behandeln wir hier zunächst BAV und liefern dann "Betrieblichen Altersversorgung" zurück

			//BAV
			if (_lebenProdukt.IstBav())
			{
				return "betrieblichen Altersversorgung";
			}

			// BAV is decided before the main insurance is read, so a BAV product gets its topic
			// even if it has no main insurance.
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			if (hauptVersicherung == null)
				return null;

			//BU
			if (hauptVersicherung.IstBerufsunfaehigkeit() && !hauptVersicherung.IstBieneMaja())
			{
				// Occupational disability counts only if the main insurance is not IstBieneMaja.
				// Such a product moves on and, if no earlier rule catches it, ends at
				// "Kinderversorgung".
				return "Absicherung der Arbeitskraft";
			}

			//ZR, BR, RN, RV
			if (hauptVersicherung.IstZulagenRente() || hauptVersicherung.IstBasisRente() || hauptVersicherung.IstPrivateRente())
			{
				// Because of the order, a main insurance that is both a private pension and a
				// death-cover product gets "Privaten Altersvorsorge", not the survivor topic.
				return "Privaten Altersvorsorge";
			}

			//RV, RI, TV, KLV
			if (hauptVersicherung.IstRisikoOderTodesfallversicherung() || (hauptVersicherung.IstKapitallebensTarif() && !hauptVersicherung.IstVWL()))
			{
				// Endowment tariffs count as survivor cover except VWL. A VWL product that is not
				// also a risk or death insurance falls through to "Anlage vermögenswirksamer
				// Beiträge".
				return "Absicherung von Hinterbliebenen";
			}

			//PV
			if (hauptVersicherung.IstPflegeRente())
			{
				return "Absicherung für den Pflegefall";
			}

			//BM
			if (hauptVersicherung.IstBieneMaja())
			{
				return "Kinderversorgung";
			}

			//VWL
			if (hauptVersicherung.IstVWL())
			{
				return "Anlage vermögenswirksamer Beiträge";
			}

			//Bestattungsvorsorge
			if (hauptVersicherung.IstBestattungsvorsorge())
			{
				return "Bestattungsvorsorge";
			}

			//NES
			if (hauptVersicherung.IstNES())
			{
				return "Absicherung bei schweren Erkrankungen";
			}

			// No category matched. AddVorkenntnisseKunde replaces this null with a placeholder so
			// its sentences still read to the end.
			return null;
		}

		/// <summary>
		/// Builds the prior-knowledge section in a fixed order: heading, need-for-full-advice
		/// question, optional "Falls Nein" heading, career familiarity, specialist question, by
		/// whom, when, and information used. LebenProdukt is used without a null check.
		/// </summary>
		public void AddVorkenntnisseKunde(BT_ErfassungsfeldInfo gruppe, BT_Partner person, bool fuerAntragReiter)
		{
			var lebenProdukt = LebenProdukt;

			var istBav = lebenProdukt.IstBav();

			var oberDerVorkenntnisse = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("VorkenntnisseKunde", "Sachkunde (Vorkenntnisse) des Kunden");
			// For BAV, all flags are removed from the heading by setting Kennzeichen to null.
			if (istBav)
				oberDerVorkenntnisse.Kennzeichen = null;

			gruppe.Add(oberDerVorkenntnisse);
			// For BAV, every following field is added under the heading instead of the outer
			// group, so the heading acts as the section container.
			if (istBav)
				gruppe = oberDerVorkenntnisse;

			var beratungsThema = GetThemaDerBeratung(lebenProdukt);
			// A null or blank topic is replaced so the question text built from it never ends in
			// an empty gap.
			if (string.IsNullOrWhiteSpace(beratungsThema))
				beratungsThema = "<Thema nicht definiert>";

			var benoetigtUmfassendeBeratungEfi = GetBenoetigtUmfassendeBeratungEfi(beratungsThema);
			benoetigtUmfassendeBeratungEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

			BT_Beratung beratungsDaten;
			// A legal person in a BAV case reads the first BT_BeratungArbeitgeber from the
			// additional business-process data, which may be null. Every other case uses
			// Beratungsdaten.
			if (person is BT_JuristischePerson && istBav)
				beratungsDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().FirstOrDefault();
			else
				beratungsDaten = Beratungsdaten;

			// Stays null when there is no data or no prior-knowledge object. Below, null is
			// treated like true, so the dependent fields stay disabled until the answer is
			// explicitly false.
			var benoetigtUmfassendeBeratung = (bool?)null;
			if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
				benoetigtUmfassendeBeratung = beratungsDaten.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung;

			//falls "Nein"
			if (!istBav)
			{
				// The "Falls Nein" heading is only added outside BAV. It is enabled only when the
				// full-advice answer is false.
				var ueberschriftFallsNein = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("KundeVorkenntnisseFallsNein", "Falls \"Nein\",");
				if (benoetigtUmfassendeBeratung == true || benoetigtUmfassendeBeratung == null)
					ueberschriftFallsNein.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				else
					ueberschriftFallsNein.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);

				gruppe.Add(ueberschriftFallsNein);
			}

			var vertrautAufgrundBerufserfahrung = GetVertrautAugrundBerufserfahrungEfi(beratungsThema, istBav);

			// When disabled, the stored VertrautAufgrundBeruf answer is set to null before the
			// field is added. The field therefore shows no answer that contradicts the current
			// full-advice answer.
			if (benoetigtUmfassendeBeratung == true || benoetigtUmfassendeBeratung == null)
			{
				vertrautAufgrundBerufserfahrung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
					beratungsDaten.BeratungVorkenntnisKunde.VertrautAufgrundBeruf = null;
			}
			else
				vertrautAufgrundBerufserfahrung.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);

			vertrautAufgrundBerufserfahrung.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

			var bereitsDurchSpezialistenAufgeklaertEfi = GetBereitsDurchSpezialistenAufgeklaertEfi(istBav);

			if (benoetigtUmfassendeBeratung == true || benoetigtUmfassendeBeratung == null)
			{
				bereitsDurchSpezialistenAufgeklaertEfi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
					beratungsDaten.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert = null;
			}
			else
				bereitsDurchSpezialistenAufgeklaertEfi.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);

			bereitsDurchSpezialistenAufgeklaertEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

			// Read after the clearing step above. If the full-advice answer is true or null, this
			// value is already null, so the by-whom and date fields are disabled and cleared too.
			// Example: full advice false and specialist true enables both; full advice true
			// disables and clears all three.
			var bereitsDurchSpezialistenAufgeklaert = (bool?)null;
			if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
				bereitsDurchSpezialistenAufgeklaert = beratungsDaten.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert;


			var aufgeklaertDurchEfi = GetAufgeklaertDurchEfi(istBav);

			if (bereitsDurchSpezialistenAufgeklaert == false || bereitsDurchSpezialistenAufgeklaert == null)
			{
				aufgeklaertDurchEfi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
					beratungsDaten.BeratungVorkenntnisKunde.AufgeklaertDurch = null;
			}
			else
				aufgeklaertDurchEfi.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);

			aufgeklaertDurchEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

			var aufgeklaertAmEfi = GetAufgeklaertAmEfi(istBav);

			if (bereitsDurchSpezialistenAufgeklaert == false || bereitsDurchSpezialistenAufgeklaert == null)
			{
				aufgeklaertAmEfi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				if (beratungsDaten != null && beratungsDaten.BeratungVorkenntnisKunde != null)
					beratungsDaten.BeratungVorkenntnisKunde.AufgeklaertAm_DateTime = null;
			}
			else
				aufgeklaertAmEfi.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);

			aufgeklaertAmEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

			var verwendeteInformationEfi = GetVerwendeteInformationenEfi(istBav);
			// The information field does not depend on any answer and is added without changing
			// its Deaktiviert flag.
			verwendeteInformationEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);
		}

		/// <summary>
		/// Ermittelt anhand des Themas bzw. der Vorkenntnisse ob der Kunden eine umfassende Beratung benötigt.
		/// </summary>
		/// <param name="beratungsThema">Wert ist leider nicht immer einheitlich "der" "das" usw</param>
		public static BT_ErfassungsfeldInfo<bool?> GetBenoetigtUmfassendeBeratungEfi(string beratungsThema)
		{
			// Defaults to true (full advice needed). UpdateNoetig is true here and on the
			// specialist question, the two answers that drive Deaktiviert states in
			// AddVorkenntnisseKunde. The fields that depend on them have it false.
			return new BT_ErfassungsfeldInfo<bool?>()
			{
				Schluessel = "KundeBenoetigtUmfassendeBeratung"
				,
				AnzeigeText =
					"Der Kunde benötigt eine umfassende, detaillierte Beratung zu den Möglichkeiten und Erfordernissen einer "
					+ beratungsThema
				,
				PflichtFeld = false
				,
				UpdateNoetig = true
				,
				StandardWert = true
			};
		}

		/// <summary>
		/// Ermittelt anhand des Themas den Anzeigetext und den Istbav.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> GetVertrautAugrundBerufserfahrungEfi(string beratungsThema, bool istBav)
		{
			string text;
			// The BAV text is a full sentence. The non-BAV text starts in lowercase because it
			// continues the "Falls \"Nein\"," heading, which is only shown outside BAV.
			if (istBav)
				text = "Der Kunde ist aufgrund seiner beruflichen Erfahrungen mit dem allgemeinen Versicherungsangebot zur " + beratungsThema + " vertraut.";
			else
				text = "der Kunde ist aufgrund seiner beruflichen Erfahrungen mit dem allgemeinen Versicherungsangebot zur " + beratungsThema + " vertraut.";

			return new BT_ErfassungsfeldInfo<bool?>()
			{
				Schluessel = "KundeVertrautAufgrundBerufserfahrung"
				,
				AnzeigeText = text
				,
				PflichtFeld = false
				,
				UpdateNoetig = false
			};
		}

		/// <summary>
		/// Ermittelt anhand des istBav Anzeigetext
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> GetBereitsDurchSpezialistenAufgeklaertEfi(bool istBav)
		{
			string text;
			// Same pattern as the career question: a capitalised sentence for BAV, and a lowercase
			// continuation of the "Falls \"Nein\"," heading otherwise.
			if (istBav)
				text = "Der Kunde wurde bereits über die verschiedenen Möglichkeiten durch einen Spezialisten aufgeklärt.";
			else
				text = "der Kunde ist bereits über die verschiedenen Möglichkeiten durch einen Spezialisten aufgeklärt.";

			return new BT_ErfassungsfeldInfo<bool?>()
			{
				Schluessel = "KundeBereitsDurchSpezialistenAufgeklaert"
				,
				AnzeigeText = text
				,
				PflichtFeld = false
				,
				UpdateNoetig = true
			};
		}

		/// <summary>
		/// Ermittelt anhand des istBav Anzeigetext
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> GetAufgeklaertDurchEfi(bool istBav)
		{
			string text;
			// Outside BAV the label "Falls ja, durch" continues the specialist question; for BAV a
			// standalone label is used.
			if (istBav)
				text = "Name Spezialist";
			else
				text = "Falls ja, durch";

			// The input length is limited to the maximum length of AufgeklaertDurch in
			// BT_BeratungVorkenntnisKunde.
			return new BT_ErfassungsfeldInfo<string>()
			{
				Schluessel = "KundeAufgeklaertFallsJaDurch"
				,
				AnzeigeText = text
				,
				PflichtFeld = false
				,
				UpdateNoetig = false
				,
				Max = BT_Basis.GetMaxFeldlaenge("AufgeklaertDurch", typeof(BT_BeratungVorkenntnisKunde))
			};
		}

		/// <summary>
		/// Ermittelt anhand des istBav den Anzeigetext
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> GetAufgeklaertAmEfi(bool istBav)
		{
			string text;
			if (istBav)
				text = "Wann fand das Gespräch statt?";
			else
				text = "am";

			return new BT_ErfassungsfeldInfo<DateTime?>()
			{
				Schluessel = "KundeAufgeklaertAm"
				,
				AnzeigeText = text
				,
				PflichtFeld = false
				,
				UpdateNoetig = false
			};
		}

		/// <summary>
		/// Ermittelt anhand des istBav den Anzeigetext.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> GetVerwendeteInformationenEfi(bool istBav)
		{
			string text;
			if (istBav)
				text = "Die Beratung erfolgte unter Einbeziehung folgender Informationen (z. B. Prospekte, Grafiken, Statistiken, Analysen usw.)";
			else
				text = "Die Beratung erfolgte unter Einbeziehung folgender Informationen (z. B. Prospekte, Grafiken, Statistiken usw.):";

			var efi = new BT_ErfassungsfeldInfo<string>()
			{
				Schluessel = "KundeBeratungVerwendeteInformationen"
				,
				AnzeigeText = text
				,
				Typ = BT_Typ.MemoEditControl
				,
				PflichtFeld = false
				,
				UpdateNoetig = false
				,
				Max = BT_Basis.GetMaxFeldlaenge("VerwendeteInformation", typeof(BT_BeratungVorkenntnisKunde))
			};
			// Replaces the limit set in the initializer, so the effective maximum for this memo
			// field is "100" whatever GetMaxFeldlaenge returned.
			efi.Max = "100";
			return efi;
		}

        /// <summary>
        /// Uebergabe der Eingabefelder
        /// </summary>
        public static void SetBeratungVorkenntisseKunde(string beratungVorkenntnisseFeldschluessel, bool? beratungVorkenntisseFeldwert, BT_Beratung beratungDaten)
        {
            // Without advice data, only a null value is accepted and silently ignored. Any true or
            // false value throws ArgumentNullException, because there is nowhere to store it.
            if (beratungDaten == null)
            {
                if (beratungVorkenntisseFeldwert.HasValue)
                    throw new ArgumentNullException("beratungDaten", "interner Fehler: SetBeratungVorkenntnisseKunde benötigt gültige BiPRO-Beratungsdaten");

                return;
            }

            // The prior-knowledge object is created on first write. This happens even if the key
            // below matches no case.
            if (beratungDaten.BeratungVorkenntnisKunde == null)
                beratungDaten.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();

            var beratungKenntnisse = beratungDaten.BeratungVorkenntnisKunde;

            // Only the three boolean question keys are written. Other keys, such as the by-whom or
            // date fields, are ignored here.
            switch (beratungVorkenntnisseFeldschluessel)
            {
                case "KundeBenoetigtUmfassendeBeratung":
                    beratungKenntnisse.BenoetigtUmfassendeBeratung = beratungVorkenntisseFeldwert;
                    break;
                case "KundeVertrautAufgrundBerufserfahrung":
                    beratungKenntnisse.VertrautAufgrundBeruf = beratungVorkenntisseFeldwert;
                    break;
                case "KundeBereitsDurchSpezialistenAufgeklaert":
                    beratungKenntnisse.DurchSpezialistenAufgeklaert = beratungVorkenntisseFeldwert;
                    break;
            }
        }
        #endregion
	}
}
