/*
 * Screen-side control of a Leben Bestandsaktion. GetTabErfassungsfeld builds a
 * BT_ErfassungsfeldInfo tree for each tab key, and SetWert walks submitted trees by the same keys
 * and writes their values into Daten or into the current calculator. SetWert and
 * ErzeugeBildschirmausgabe both call ErstelleRechner first. ErstelleRechner maps Daten to a
 * selection identifier and keeps or replaces aktuelleRechnerInstanz to match the product type,
 * handing the calculator this object's Daten. The action's own settings live as one
 * BT_BestandsaktionDaten entry in Daten.ZusaetzlicheGeschaeftsvorgangDaten, reached through
 * AktuelleBestandsaktionDaten. The constructors seed Daten with a PflegeRente application when it
 * is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitaltarife;
using SYRIVO.Net.BL.LebenOF.Rechner.PflegeRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        /// <summary>
        /// Prefix of the log text in the catch blocks below, followed by a space and the current
        /// method name, for example "Fehler bei SetWert".
        /// </summary>
        public const String FehlerHinweis = "Fehler bei";

        /// <summary>
        /// Calculator chosen by ErstelleRechner; it stays null until one of its branches matches.
        /// Screen output and the Produkt, Personen and Ausgabe writes in SetWert are delegated to
        /// it and are skipped while it is null.
        /// </summary>
        public BT_LebenOF aktuelleRechnerInstanz;

        /// <summary>
        /// Defaults to true; when set to false, ProduktivFreigabeErlaubt grants release without
        /// asking AktuellerBenutzer for any right.
        /// </summary>
        private bool berechtigungsPruefungAktiviert = true;

        private const String FehlerAktionsNameNichtEindeutig = "Der eingegebene Aktionsname wird bereits benutzt";
        private const String FehlerAktionsNummerNichtEindeutig = "Die eingegebene Aktionsnummer wird bereits benutzt";

        private const string LogMeldungEntfernenDerAktion = "Entfernen der Aktion";

        private const string LogMeldungErfolgreich = "erfolgreich";

        private const string LogMeldungNichtErfolgreich = "nicht erfolgreich";

        private const string LogMeldung = " Meldung: ";



        private const string HinweisKeineAuswahlliste = "Es stehen keine Einträge zur Auswahl.";

        private const string HinweisAktionFreigeschaltet = "Bitte beachten Sie, dass diese Aktion bereits freigeschaltet ist.";


        /// <summary>
        /// Identifiers compared in ErstelleRechner with the result of
        /// BT_BestandsaktionLebenAuswahllisteZuordnung.Create; each one selects one calculator
        /// creation method.
        /// </summary>
        private const string PflegeRente = "PflegeRente";
        private const string Berufsunfaehigkeit = "Berufsunfaehigkeit";
        private const string BasisRente = "BasisRente";
        private const string PrivatRente = "PrivatRente";
        private const string ZulagenRenteIdentifier = "ZulagenRente";
        private const string KapitalLebensversicherungIdentifier = "Risiko-/Kapitaltarife";
        private const string KinderversorgungIdentifier = "Kinderversorgung";
        private const string BestattungsvorsorgeIdentifier = "Bestattungsvorsorge";

        private bool fachlicheAktionNrAufEindeutigkeitPruefen = false;

        /// <summary>
        /// Legt fest ob eine Berechtigungsprüfung durchgeführt wird oder nicht.
        /// Bei einem Taskbar Rechner muss die Berechtungsprüfung nicht durchgeführt werden, da davon auszugehen ist das nur Pools verwendet werden.
        /// </summary>
        public bool BerechtigungsPruefungAktiviert
        {
            get { return berechtigungsPruefungAktiviert; }
            set { berechtigungsPruefungAktiviert = value; }
        }

        /// <summary>
		/// Aktuelle Bestandsaktion auf Lebenebene
		/// </summary>
		public BT_BestandsaktionDaten AktuelleBestandsaktionDaten
		{
			// Returns the first BT_BestandsaktionDaten in the list, or null when there is none;
			// any further entries of that type are ignored here.
			get { return Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault(); }
			set
			{
				// The setter keeps at most one entry: it removes every existing one and then adds
				// the new value, so assigning null just clears them. Iterating a ToList snapshot
				// lets Remove run without changing the sequence being enumerated.
				foreach (var item in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().ToList())
				{
					Daten.ZusaetzlicheGeschaeftsvorgangDaten.Remove(item);
				}
				if (value != null)
                {
					Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(value);
				}
			}
		}


        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_BestandsaktionenLebenOF()
        {
            // InitialisiereStandardAntrag fills Daten only when it is still null after base
            // construction, so both constructors end with usable data.
            InitialisiereStandardAntrag();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_BestandsaktionenLebenOF(BT_TAA _taa) : base(_taa)
        {
            InitialisiereStandardAntrag();
        }

        public void SetExterneDaten(String externeInformationenBase64codiert)
        {

        }

        /// <summary>
        /// muss überschrieben werden
        /// </summary>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            // Workflow is whatever GetWorkFlow returns, which is null in this class unless a
            // subclass overrides it. Arbeitsschritte starts as an empty list so callers can add
            // steps without a null check.
            RahmenKundenrechner rahmenKundenrechner = new RahmenKundenrechner();
            rahmenKundenrechner.Workflow = GetWorkFlow();
            rahmenKundenrechner.Anleitung = new Anleitung();
            rahmenKundenrechner.Anleitung.Arbeitsschritte = new List<string>();
            return rahmenKundenrechner;
        }
        /// <summary>
        /// muss überschrieben werden
        /// </summary>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return null;
        }

        /// <summary>
        /// Gibt Tab-Inhalte auf Basis des Tab-Kurzschlüssels an
        /// </summary>
        /// <param name="_tabSchluessel">Tab-Kurzschlüssel</param>
        /// <param name="_pruefen">Indiziert, ob Prüfung durchzuführen ist</param>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Stays null for any key not listed below, so callers get null for unknown tabs. Each
            // known key gets a fresh node whose Schluessel equals the key.
            BT_ErfassungsfeldInfo efi = null;

            switch (_tabSchluessel)
            {
                case "Auswahl":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    efi.KindInfos.Add(GruppeTaetigkeitenAuswahl());
                    break;

                case "Allgemein":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    // Allgemein and Personen are marked display-only; Ausgabe and Abschluss get no
                    // flag and remain editable.
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    efi.KindInfos = ReiterAllgemein();
                    break;

                case "Personen":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    efi.KindInfos = ReiterPersonenGeneric();
                    break;

                case "AngebotAngebotPlus":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    // The flags are combined with a bitwise OR, so this tab carries both
                    // NurAnzeige and Unsichtbar.
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige | BT_Kennzeichen.Unsichtbar);
                    efi.KindInfos = ReiterProduktGeneric();
                    break;

                case "Ausgabe":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    efi.KindInfos = ReiterAusgabeGeneric();
                    break;

                case "Abschluss":
                    efi = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
                    efi.KindInfos = ReiterAbschluss();
                    break;
            }

            return efi;
        }

        public virtual Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(String _id)
        {
			// Runs first so that the output comes from the calculator matching the current
			// selection in Daten.
			ErstelleRechner();

			Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> antwort = null;
			if (aktuelleRechnerInstanz != null)
			{
				antwort = aktuelleRechnerInstanz.ErzeugeBildschirmausgabe(_id);
				// Copies the calculator's document request back into this action's Daten, so what
				// the output step requested is kept here too.
				Daten.Dokumentanforderung = aktuelleRechnerInstanz.Daten.Dokumentanforderung;
			}
			else
			{
				// Without a calculator, Item1 is null and Item2 carries field infos built from
				// FehlerMeldungen.
				antwort = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(FehlerMeldungen));
			}
			// Cleared on both paths, so messages from this call do not carry over into the next
			// output.
			Meldungen.Clear();
			return antwort;
        }

        public virtual void SetWert(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
				// Runs before the empty-list check, so the calculator can be switched even when
				// there are no values to write.
				ErstelleRechner();
				if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
				{
					return;
				}

				// Each top-level entry is dispatched by its Schluessel; entries with unknown keys
				// are ignored.
				foreach (BT_ErfassungsfeldInfo top in erfassungsfeldInfoListe)
				{
					//Kind-Eltern-Beziehung initialisieren
					BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(top);
					switch (top.Schluessel)
					{
						case "Auswahl":
							SetWertReiterAuswahl(top.KindInfos);
							break;
						case "Allgemein":
							SetWertReiterAllgemein(top.KindInfos);
							break;
						case "Produkt":
                        case "AngebotAngebotPlus":
                            // The calculator receives this action's Daten before writing, so both
                            // share one data object. It gets the whole list rather than just this
                            // entry, and each Produkt, AngebotAngebotPlus or Personen entry
                            // triggers one such call.
                            if (aktuelleRechnerInstanz != null)
							{
								aktuelleRechnerInstanz.Daten				= Daten;
								aktuelleRechnerInstanz.SetWert(erfassungsfeldInfoListe);
                            }
                            break;
						case "Personen":
							if (aktuelleRechnerInstanz != null)
							{
								aktuelleRechnerInstanz.Daten				= Daten;
								aktuelleRechnerInstanz.SetWert(erfassungsfeldInfoListe);
							}
							break;
						case "Ausgabe":
							// LiefereEfi searches the whole subtree depth-first, so the group is
							// found at any nesting depth.
							BT_ErfassungsfeldInfo verkaufsunterlagenEfi = LiefereEfi(top.KindInfos, "GruppeAktionsunterlagen");
							if (verkaufsunterlagenEfi != null)
							{
								foreach (BT_ErfassungsfeldInfo verkaufsunterlagenElement in verkaufsunterlagenEfi.KindInfos)
								{
									// A child with this key is a group whose own children are the
									// page selections; any other child is treated as a page
									// selection itself.
									if (verkaufsunterlagenElement.Schluessel.Equals("BestandsaktionLebenAusgabeGruppeVerkaufsunterlagen"))
									{
										foreach (BT_ErfassungsfeldInfo verkaufsunterlagenauswahlElement in verkaufsunterlagenElement.KindInfos)
										{
											// Only entries with a bool value are applied; entries
											// whose value is null leave SetSeitenAuswahlEintrag
											// uncalled.
											bool? wert = verkaufsunterlagenauswahlElement.WertBool();
											if (wert != null)
											{
												SetSeitenAuswahlEintrag(verkaufsunterlagenauswahlElement.Schluessel, (bool)wert, LebenProdukt, verkaufsunterlagenauswahlElement);
											}
										}
									}
									else
									{
										bool? wert = verkaufsunterlagenElement.WertBool();
										if (wert != null)
										{
											SetSeitenAuswahlEintrag(verkaufsunterlagenElement.Schluessel, (bool)wert, LebenProdukt, verkaufsunterlagenElement);
										}
									}
								}
							}

							// Offer output settings go only to the calculator, so they are not
							// applied while no calculator exists.
							if (aktuelleRechnerInstanz != null)
							{
								BT_ErfassungsfeldInfo angebotEfi = LiefereEfi(top.KindInfos, "GruppeAngebotsausgabe");
								if (angebotEfi != null)
								{
									foreach (BT_ErfassungsfeldInfo angebotsunterlagenElement in angebotEfi.KindInfos)
									{
										aktuelleRechnerInstanz.SetWertFuerAngebotsausgabe(angebotsunterlagenElement, LebenProdukt, aktuelleRechnerInstanz.TAA);
									}
								}
							}

							break;
						case "Abschluss":
							SetWertReiterFreigabe(top.KindInfos);
							break;
					}
				}
			}
            catch (Exception fehler)
            {
                // Logs with the method name, which is "SetWert" here, then rethrows so the caller
                // still sees the failure.
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
		}

        public string EntferneAktuelleBestandsaktionLeben()
        {
            try
            {
                String antwort = String.Empty;

                return antwort;
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
        }

        public string SpeichereAktuelleBestandsaktionLeben()
        {
            try
            {
                String antwort = String.Empty;
                // Beim Speichern erhält die Aktion ihre GUID, unter der der Stapellauf sie aus der Vorlage zwischenspeichert.
                if (AktuelleBestandsaktionDaten != null && String.IsNullOrEmpty(AktuelleBestandsaktionDaten.GUID))
                {
                    // An existing GUID is kept, so repeated saves do not change it. The getter
                    // returns the entry held in Daten, so the assignment lands there.
                    AktuelleBestandsaktionDaten.GUID = Guid.NewGuid().ToString();
                }
                return antwort;
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
        }

        /// <summary>
        /// Prüfen ob eine Produktivfreigabe erlaubt ist
        /// </summary>
        public Boolean ProduktivFreigabeErlaubt()
        {
            // Check active and right present gives true; check active without the right gives
            // false; check switched off gives true.
            if (BerechtigungsPruefungAktiviert)
            {
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BestandsaktionFreigabe_Produktiv))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        #region private

        /// <summary>
        /// Den Ausgangsdatenstamm initialisieren
        /// </summary>
        private void InitialisiereStandardAntrag()
        {
            try
            {
                // Only when no data exists: builds a sample person with a new GUID as PartnerID,
                // fills it through BestueckeMusterVersichertePerson and creates a PflegeRente
                // application around it.
                if (Daten == null)
                {
                    BT_Person versichertePerson = new BT_Person();
                    versichertePerson.PartnerID = Guid.NewGuid().ToString();
                    BestueckeMusterVersichertePerson(ref versichertePerson);
                    Daten = BT_LebenFactory.InitPflegeRenteAntrag(versichertePerson);

                    // Used only as the source of the PartnerID for the links below.
                    BT_VersichertePerson versichertePersonRolle = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };

                    // Every BT_PflegeAbsicherung among the elementary products is linked to the
                    // sample person by PartnerID; other elementary products are left as they are.
                    foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarProdukt in LebenProdukt.Elementarprodukt)
                    {
                        BT_PflegeAbsicherung pflegeAbsicherung = elementarProdukt as BT_PflegeAbsicherung;
                        if (pflegeAbsicherung != null)
                        {
                            // A missing role is created; an existing one keeps its object and only
                            // gets the PartnerID overwritten.
                            if (pflegeAbsicherung.VersichertePerson == null)
                            {
                                pflegeAbsicherung.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePersonRolle.PartnerID };
                            }
                            else
                            {
                                pflegeAbsicherung.VersichertePerson.PartnerID = versichertePersonRolle.PartnerID;
                            }
                        }
                    }
                }

            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                // Plain throw rethrows the original exception after logging.
                throw;
            }
        }

        /// <summary>
        /// Depth-first pre-order search: each node is checked before its children, and an earlier
        /// sibling's whole subtree before a later sibling. For [A with child X, X] and key X, the
        /// child of A is returned. A null list or no match gives null.
        /// </summary>
        private BT_ErfassungsfeldInfo LiefereEfi(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe, String schluessel)
        {
            try
            {
                BT_ErfassungsfeldInfo efi = null;
                if (erfassungsfeldInfoListe != null)
                {
                    foreach (BT_ErfassungsfeldInfo top in erfassungsfeldInfoListe)
                    {
                        if (top.Schluessel == schluessel)
                        {
                            efi = top;
                        }
                        if (efi != null)
                        {
                            return efi;
                        }
                        if (top.KindInfos != null)
                        {
                            efi = LiefereEfi(top.KindInfos, schluessel);
                            if (efi != null)
                            {
                                return efi;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Uses the same search order as LiefereEfi and removes the first match from the list that
        /// directly holds it. Returns true when something was removed and false otherwise,
        /// including for a null list.
        /// </summary>
        private Boolean TryEntferneEfi(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe, String schluessel)
        {
            Boolean antwort = false;
            BT_ErfassungsfeldInfo toAction = null;
            try
            {
                if (erfassungsfeldInfoListe != null)
                {
                    foreach (BT_ErfassungsfeldInfo top in erfassungsfeldInfoListe)
                    {
                        if (top.Schluessel == schluessel)
                        {
                            toAction = top;
                            antwort = true;
                        }
                        if (antwort)
                        {
                            // Leaves the loop before removing, because removing from a List while
                            // enumerating it with foreach would throw on the next step.
                            break;
                        }
                        if (top.KindInfos != null)
                        {
                            // A match deeper down is removed by the recursive call in its own
                            // list, so this level returns at once without removing anything.
                            antwort = TryEntferneEfi(top.KindInfos, schluessel);
                            if (antwort)
                            {
                                return antwort;
                            }
                        }
                    }
                    if (antwort && toAction != null)
                    {
                        // Done after the loop, where the list is no longer being enumerated.
                        erfassungsfeldInfoListe.Remove(toAction);
                    }
                }
                return antwort;
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

		/// <summary>
		/// Maps Daten to an identifier and compares it with eight constants; on a match it calls
		/// SetBeratungsbogen and then the matching creation method. With no match,
		/// aktuelleRechnerInstanz keeps its previous value, which may be null. Create is evaluated
		/// again for each comparison.
		/// </summary>
		private void ErstelleRechner()
		{
			try
			{
				BT_Geschaeftsvorgang geschaeftsvorgang = Daten;
				if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == PflegeRente)
				{
					SetBeratungsbogen();
					ErstellePflegeRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == Berufsunfaehigkeit)
				{
					SetBeratungsbogen();
					ErstelleBUZRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == BasisRente)
				{
					SetBeratungsbogen();
					ErstelleBasisRenteRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == PrivatRente)
				{
					SetBeratungsbogen();
					ErstellePrivatRenteRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == ZulagenRenteIdentifier)
				{
					SetBeratungsbogen();
					ErstelleZulagenRenteRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == KapitalLebensversicherungIdentifier)
				{
					SetBeratungsbogen();
					ErstelleRisikoUndKapitalisierungsRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == KinderversorgungIdentifier)
				{
					SetBeratungsbogen();
					ErstelleKindervorsorgeRechner();
				}
				else if (BT_BestandsaktionLebenAuswahllisteZuordnung.Create(geschaeftsvorgang) == BestattungsvorsorgeIdentifier)
				{
					SetBeratungsbogen();
					ErstelleBestattungsvorsorgeRechner();
				}
			}
			catch (Exception fehler)
			{
				Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}


        /// <summary>
        /// Keeps the product if it is already a PflegeRente and only wraps Daten in a new
        /// calculator; otherwise it swaps in the factory product. Person, product and action data
        /// are read first so they can be restored after the swap.
        /// </summary>
        private void ErstellePflegeRechner()
        {
            try
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = LebenProdukt;
                BT_Person versichertePerson = VersichertePerson;
                BT_BestandsaktionDaten tempBestandsaktionDaten = AktuelleBestandsaktionDaten;

                if (produkt != null && produkt.IstPflegeRente())
                {
					// The `as` cast gives null when Daten is not a BT_TAA; the policyholder is set
					// to the current insured person.
					aktuelleRechnerInstanz = new BT_PflegeRenteRechner(Daten as BT_TAA);
					aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
					//Bestehende Rechner instanz löschen
					aktuelleRechnerInstanz = BT_LebenFactory.CreatePflegeRente();
					// The first sales product of this action takes over the factory calculator's
					// product, and the insured person's PartnerID captured above is written onto
					// the main insurance's elementary product of that new product.
					TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
					LebenElementarProduktHV.VersichertePerson.PartnerID = versichertePerson.PartnerID;

                    //Daten auf die neue Instanz übernehmen
                    AktuelleBestandsaktionDaten = tempBestandsaktionDaten;
                    // Writing back the captured entry leaves exactly that one
                    // BT_BestandsaktionDaten in Daten, or none if it was null. The calculator then
                    // works on this action's Daten, which now carries the factory product.
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                // Logs with the method name, then rethrows to the caller, here ErstelleRechner,
                // which logs again.
                throw fehler;
            }
        }

        /// <summary>
        /// Same sequence as ErstellePflegeRechner, keyed on IstBasisRente and using the BasisRente
        /// factory product.
        /// </summary>
        private void ErstelleBasisRenteRechner()
        {
            try
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = LebenProdukt;
                BT_Person versichertePerson = VersichertePerson;
                BT_BestandsaktionDaten tempBestandsaktionDaten = AktuelleBestandsaktionDaten;

                if (produkt != null && produkt.IstBasisRente())
                {
					aktuelleRechnerInstanz = new BT_BasisRenteRechner(Daten as BT_TAA);
					aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
					//Bestehende Rechner instanz löschen
					aktuelleRechnerInstanz = BT_LebenFactory.CreateBasisRente();
					TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
					LebenElementarProduktHV.VersichertePerson.PartnerID = versichertePerson.PartnerID;

                    //Daten auf die neue Instanz übernehmen
                    AktuelleBestandsaktionDaten = tempBestandsaktionDaten;
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
        }

        /// <summary>
        /// Same sequence as ErstellePflegeRechner, keyed on IstPrivateRente and using the
        /// PrivateRente factory product.
        /// </summary>
        private void ErstellePrivatRenteRechner()
        {
            try
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = LebenProdukt;
                BT_Person versichertePerson = VersichertePerson;
                BT_BestandsaktionDaten tempBestandsaktionDaten = AktuelleBestandsaktionDaten;

                if (produkt != null && produkt.IstPrivateRente())
                {
					aktuelleRechnerInstanz = new BT_PrivateRenteRechner(Daten as BT_TAA);
					aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
					//Bestehende Rechner instanz löschen
					aktuelleRechnerInstanz = BT_LebenFactory.CreatePrivateRente();
					TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
					LebenElementarProduktHV.VersichertePerson.PartnerID = versichertePerson.PartnerID;

                    //Daten auf die neue Instanz übernehmen
                    AktuelleBestandsaktionDaten = tempBestandsaktionDaten;
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
        }

        /// <summary>
        /// Same sequence as ErstellePflegeRechner, but the check first requires a main insurance,
        /// GetHauptVersicherung not null, and then IstRisikoKapitalOderVwltarif on it. A product
        /// without a main insurance is therefore replaced by the factory product.
        /// </summary>
        private void ErstelleRisikoUndKapitalisierungsRechner()
        {
            try
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = LebenProdukt;
                BT_Person versichertePerson = VersichertePerson;
                BT_BestandsaktionDaten tempBestandsaktionDaten = AktuelleBestandsaktionDaten;

                if (produkt != null && produkt.GetHauptVersicherung() != null && produkt.GetHauptVersicherung().IstRisikoKapitalOderVwltarif())
                {
					aktuelleRechnerInstanz = new BT_KapitaltarifeRechner(Daten as BT_TAA);
					aktuelleRechnerInstanz.TAA.SetVersicherungsNehmer(VersichertePerson);
                }
                else
                {
					//Bestehende Rechner instanz löschen
					aktuelleRechnerInstanz = BT_LebenFactory.CreateKapitaltarifeRechner();
					TAA.Verkaufsprodukt[0].Produkt = aktuelleRechnerInstanz.TAA.Verkaufsprodukt[0].Produkt;
					LebenElementarProduktHV.VersichertePerson.PartnerID = versichertePerson.PartnerID;

                    //Daten auf die neue Instanz übernehmen
                    AktuelleBestandsaktionDaten = tempBestandsaktionDaten;
                    // From here on, SetWert and ErzeugeBildschirmausgabe delegate to this
                    // calculator, which reads and writes this action's Daten.
                    aktuelleRechnerInstanz.Daten = Daten;
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.AktionBestandsaktionenLeben, fehler, FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw fehler;
            }
        }

        #endregion private
    }
}
