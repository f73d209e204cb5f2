/*
 * Two methods read case data stored under a Compass key (default "VOR", or the given sub-id) and
 * use it to fill this application. LadeCompassFallUndFuellePersonenDaten opens one socket with
 * API.VP, loads the case and copies gender and occupation onto the first entry of
 * GetVersichertePersonen. FuelleVorabanfrageMakler opens sockets with API.VP and API.VU, fetches
 * the case through CompassWsTransportLayer and sends it back. It then walks every entry of
 * GetVersichertePersonen through a first mask and possibly one follow-up mask, sharing the step
 * counter, question-round limit and correction flag across all entries. Both methods close the
 * sockets they opened before returning or rethrowing, and FuelleVorabanfrageMakler ends by setting
 * "EQuot" in the technical data.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Helper.Common;

using SYRIVO.Net.BL.Compass;  

using System.Threading;

#endregion

namespace SYRIVO.Net.BL.AntragLeben
{
    /// <summary>
    /// Businesslogik der Antrag-Instanz.
    /// </summary>
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns false when HoleFalldatenMitId finds no case under the key, and true after
        /// mapping. Fields are written only when the case object, its attribute and a DBRefValue
        /// with a non-empty Name all exist, so a partial case leaves the person unchanged.
        /// </summary>
        public bool LadeCompassFallUndFuellePersonenDaten(string _subID = "")
		{
			// Starts as null so the catch block can tell whether a connection exists that must be
			// closed.
			BT_BLCompassSocket compassSocketPerson = null;

			// Passed by ref to HoleFalldatenMitId, which fills or replaces it.
			Case falldatenPerson = new Case();

			//Vertragsperson

            #region Mapping Vorabanfrage auf Falldaten holen und aktualisieren

            try
            {

                //lese Compass-Session des NVG-Benutzers (schon vorher angelegt)
                compassSocketPerson = new BT_BLCompassSocket(API.VP);
            }
            catch (Exception exPerson)
            {
                // No socket exists at this point, so the exception is passed on without any
                // cleanup.
                throw exPerson;

            }
            #endregion
            try
            {
 #region Antragsdatenteil
                // With _subID null or empty the key stays "VOR"; a value such as "X1" is used as
                // the key instead.
                string compassKeyPerson = "VOR";
                if (!string.IsNullOrEmpty(_subID))
                {
                    compassKeyPerson = _subID;

                }


                // Antrag-ID:

                if (!HoleFalldatenMitId(compassSocketPerson, ref falldatenPerson, Daten.Vorabanfrage, compassKeyPerson))
                {
                    // The socket is closed here because a false result ends the method and nothing
                    // else would close it.
                    compassSocketPerson.schliesseVerbindung();
                    compassSocketPerson = null;
                    return false;
                }



                #region Compass Case Person (Falldaten Vorabanfrage)
                #region Person: 
                #region Geschlecht



                // Takes the first CaseObject whose TypeIdName is "VP"; any later ones are ignored.
                CaseObject compassVp = falldatenPerson.Items.OfType<CaseObject>().FirstOrDefault(_i => Convert.ToString(_i.TypeIdName) == "VP");

                // Only the first insured person receives data; with an empty list nothing is
                // written.
                var personVorabanfrage = GetVersichertePersonen().FirstOrDefault();

                if (compassVp != null && personVorabanfrage != null)
                {
                    CaseAttribute attGenderVp = compassVp.CaseAttribute.FirstOrDefault(_ca => Convert.ToString(_ca.TypeIdName) == "Geschlecht");

                    if (attGenderVp != null)
                    {
                        CaseAttributeValue attValueGender = attGenderVp.CaseAttributeValue.FirstOrDefault(_ca => _ca.Item is DBRefValue);

                        if (attValueGender != null)
                        {
                            DBRefValue attDBRefValueGender = attValueGender.Item as DBRefValue;

                            if (attDBRefValueGender != null && !string.IsNullOrEmpty(attDBRefValueGender.Name))
                            {
                                // Exact string comparison: every other non-empty name, including
                                // differently spelled variants, is mapped to Weiblich_2.
                                if (attDBRefValueGender.Name == "männlich")
                                {
                                    personVorabanfrage.Geschlecht = BT_ST_Geschlecht.Maennlich_1;

                                }
                                else
                                {
                                    personVorabanfrage.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                                }

                            }
                        }
                    }
                    #endregion

                    #region Beruf:


                    // compassVp is non-null here because of the enclosing check; the relation must
                    // start at that object's Id.
                    CaseObjectRelation relationBeruf = falldatenPerson.Items.OfType<CaseObjectRelation>().FirstOrDefault(_i => Convert.ToString(_i.TypeIdName) == "Vertragsperson hat Beruf" && _i.From == compassVp.Id);

                    if (relationBeruf != null)
                    {
                        // The target must have type "Beruf" and an Id equal to the relation's To;
                        // a relation pointing to another type is ignored.
                        CaseObject cVpBeruf = falldatenPerson.Items.OfType<CaseObject>().FirstOrDefault(_i => Convert.ToString(_i.TypeIdName) == "Beruf" && _i.Id == relationBeruf.To);

                        if (cVpBeruf != null)
                        {
                            CaseAttribute attBerufsID = cVpBeruf.CaseAttribute.FirstOrDefault(_ca => Convert.ToString(_ca.TypeIdName) == "Berufs-ID");


                            if (attBerufsID != null)
                            {
                                CaseAttributeValue attValueBeruf = attBerufsID.CaseAttributeValue.FirstOrDefault(_ca => _ca.Item is DBRefValue);

                                if (attValueBeruf != null)
                                {
                                    DBRefValue attValueBerufDB = attValueBeruf.Item as DBRefValue;
                                    if (attValueBerufDB != null && !string.IsNullOrEmpty(attValueBerufDB.Name))
                                    {
                                        // Created only when missing, so other fields of an
                                        // existing Berufstaetigkeit are kept and only Beruf is
                                        // overwritten.
                                        if (personVorabanfrage.Berufstaetigkeit == null)
                                        {
                                            personVorabanfrage.Berufstaetigkeit = new BT_Berufstaetigkeit();

                                        }
                                        personVorabanfrage.Berufstaetigkeit.Beruf = attValueBerufDB.Name;
                                    }
                                }
                            }

                        }


                    }





                    #endregion



                    #endregion
                }
                #endregion
                #endregion

                // On success the socket is closed before returning.
                compassSocketPerson.schliesseVerbindung();
                compassSocketPerson = null;
                return true;

            }
            catch (Exception exPerson)
            {


                // Guarantees the socket does not stay open when the lookup or the mapping throws.
                if (compassSocketPerson != null)
                {
                    compassSocketPerson.schliesseVerbindung();
                    compassSocketPerson = null;

                }

                throw exPerson;

            }

		}

		/// <summary>
		/// Returns 0 when it completes; errors surface as exceptions. Connection errors are
		/// rethrown unchanged, and errors during processing are wrapped in a BT_Exception after
		/// both sockets are closed.
		/// </summary>
		public int FuelleVorabanfrageMakler(string _subID = "")
		{
            #region Compass - Connection
            BT_BLCompassSocket compassSocketPerson = null;

            BT_BLCompassSocket compassSocket = null;

            // Read once before connecting; the loop below changes these person objects in place.
            List<BT_Person> vpList = GetVersichertePersonen();

            // Holds one inner list per person, addressed by
            // zaehlerFuerRisikofragenIDFuerRisikopruefung.
            List<List<string>> risikoFragenIDsFuerRisikopruefung = new List<List<string>>();

            Case falldatenPerson;

            BT_TechnischeDaten technischeDaten;

            #region Compass - Connection_new
            try
            {

                //lese Compass-Session des NVG-Benutzers (schon vorher angelegt)
                compassSocketPerson = new BT_BLCompassSocket(API.VP);


                compassSocket = new BT_BLCompassSocket(API.VU);

            }
            catch (Exception ex)
            {
                // A retry happens only when the exception carries CompassErrorCode "-1", "-2" or
                // "-3"; any other code, or none, goes straight to the null check below.
                if(ex.Data!=null && ex.Data[("CompassErrorCode")]!=null )
                {

                    if (Convert.ToString(ex.Data[("CompassErrorCode")]) == "-1" || Convert.ToString(ex.Data[("CompassErrorCode")]) == "-2" || Convert.ToString(ex.Data[("CompassErrorCode")]) == "-3")
                    {

                       // Runs exactly once: after one 5-second wait a single new attempt is made
                       // for whichever of the VP and VU sockets is not yet open.
                       for( int i = 0; i < 1; i++)
                        {
                            // wait 5 Sec. and retry
                            Thread.Sleep(5000);
                            // A failing retry is not reported on its own; the sockets stay null
                            // and the check below rethrows the first exception.
                            try
                            {
                                // A socket opened by the first attempt is kept: if VP opened and
                                // VU failed, only VU is tried again.
                                if (compassSocketPerson == null)
                                    compassSocketPerson = new BT_BLCompassSocket(API.VP);
                                if (compassSocket == null)
                                    compassSocket = new BT_BLCompassSocket(API.VU);

                            }
                            catch (Exception)
                            {

                               
                            }

                           

                            if(compassSocketPerson!=null && compassSocket!=null)
                            {
                                break;
                            }

                        }

                      
                    }

                }

                // The original exception is rethrown when either socket still could not be
                // opened; an already open VP socket is closed first.
                if (compassSocketPerson == null || compassSocket == null)
				{
					if (compassSocketPerson != null)
					{
						compassSocketPerson.schliesseVerbindung();
						compassSocketPerson = null;
					}
					throw ex;

				}
                
			}

            #endregion

            #endregion

            #region FallDaten & Variables
            // Reset before the try so the catch block can serialize whatever case was loaded.
            falldatenPerson = new Case();

            try
            {
                //Falldaten holen
                string compassKeyPerson = "VOR";
                // Passed by ref to FuelleRisiko and never reset, so the 10 rounds are a budget
                // shared by all persons, not a per-person limit.
                int fragenrundenLimit = 10;
                if (!string.IsNullOrEmpty(_subID))
                {
                    compassKeyPerson = _subID;

                }

                // The case is fetched with nvgToken rather than over the open socket.
                falldatenPerson = new CompassWsTransportLayer(nvgToken)
                    .HoleFalldatenMitId(Daten.Vorabanfrage, compassKeyPerson);

                // resp is later passed by ref to FuelleRisiko and HoleCompassMaske, which
                // overwrite it with each new mask response.
                response resp = SendeFalldaten(compassSocketPerson, falldatenPerson, false, false, true, false);

                CaseObject letzteZepAnfrage = LetztesCaseObjektTyp24(falldatenPerson.Items);

                // Continues the step numbering after the highest existing type-24 object; with
                // none present numbering starts at 802. Ids are ordered by length first, then
                // text, so the "last" one is the numerically highest.
                int globalZepNr = letzteZepAnfrage != null ? Convert.ToInt32(letzteZepAnfrage.Id) + 1 : 802;

                // Declared outside the loop, so a correction made for one person stays set for the
                // following ones.
                bool wurdeKorrigiert = false;

                // Incremented at the top of each pass, so the first person uses index 0, matching
                // the list added for it below.
                int zaehlerFuerRisikofragenIDFuerRisikopruefung = -1; //bedeutet risikoFragenIDsFuerRisikopruefung.Count - 1
                #endregion

				foreach (var person in vpList)
				{
					// A missing nationality is set to Deutschland_D before the questions are
					// built.
					if(person.Staatsangehoerigkeit==null)
						person.Staatsangehoerigkeit = BT_ST_Laenderkennzeichen.Deutschland_D;

					++zaehlerFuerRisikofragenIDFuerRisikopruefung;

					bool istErsterLauf = false;

					#region Lösche ggf. erstellte Fragen
					//Löschen der bisher erzeugten Fragen zur Risikoprüfung.
					foreach (var item in new List<BT_Risikopruefung>(person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>()))
						person.ZusaetzlichePartnerdaten.Remove(item);
					#endregion

					// Built after the old risk checks were removed, so it starts from the current
					// data.
					List<BT_Fragenkomplex> antragFragenkomplex = SucheErstelleRisikopruefungFuerVP(person);

					#region Sperrenflag löschen
					LoescheSperrenFlag(antragFragenkomplex);
					#endregion


					string compassXmlPackage = string.Empty;

					AbbruchGruende abbruchGrundFragenrunde = AbbruchGruende.OK;

					#region 1. CompassCase Upload

					// Mask id for the first round; branches below may overwrite it for their own
					// call.
					string compassMaskenID = "8998";
					
					risikoFragenIDsFuerRisikopruefung.Add(new List<string>());

					// The result decides step 3; the current person's inner id list receives the
					// collected question ids.
					abbruchGrundFragenrunde = FuelleRisiko(ref antragFragenkomplex, BT_EnumFragenkomplexArtErweitert.Sonstige, "Gesundheit und Risiko", ref compassSocketPerson, ref compassSocket, ref falldatenPerson, compassMaskenID, ref istErsterLauf, ref globalZepNr, ref wurdeKorrigiert, ref resp, compassXmlPackage, ref fragenrundenLimit, risikoFragenIDsFuerRisikopruefung[zaehlerFuerRisikofragenIDFuerRisikopruefung], true, new List<string>(), true, false, false);

					#endregion

					#region 2. CompassCase Upload

					// The second upload runs only when LoescheAusFragenKomplex returns true. The
					// checks run in the order Erkrankung 1, Freizeitrisiko 1, Land 1, and only the
					// first match is handled.
					if (LoescheAusFragenKomplex(ref antragFragenkomplex, ref wurdeKorrigiert, ref falldatenPerson))
					{
						if (antragFragenkomplex.Any(fk => fk.Element.Any(e => (e is BT_Gliederungspunkt) && ((e as BT_Gliederungspunkt).Text.Contains("Erkrankung 1")))))
						{
							// Uses the literal "8999" and leaves compassMaskenID unchanged.
							if (HoleCompassMaske(compassSocketPerson, ref resp, "8999", compassXmlPackage)) // Erkrankung 1 - Allgemeine Angaben
							{
								istErsterLauf = true;

								VerarbeiteScreenUndErzeugeBiPROFragen(compassSocketPerson, resp.Item, "8999", null, ref abbruchGrundFragenrunde, ref globalZepNr, ref istErsterLauf, true, new List<string>(), true, compassXmlPackage, false, "", null);
							}
						}

						else if (antragFragenkomplex.Any(fk => fk.Element.Any(e => (e is BT_Gliederungspunkt) && ((e as BT_Gliederungspunkt).Text.Contains("Freizeitrisiko 1")))))
						{
							compassMaskenID = "9000";
							if (HoleCompassMaske(compassSocketPerson, ref resp, compassMaskenID, compassXmlPackage))
							{
								istErsterLauf = true;

								VerarbeiteScreenUndErzeugeBiPROFragen(compassSocketPerson, resp.Item, compassMaskenID, null, ref abbruchGrundFragenrunde, ref globalZepNr, ref istErsterLauf, true, new List<string>(), true, compassXmlPackage, false, "", null);
								// Only this branch forces the result back to OK, so step 3 then
								// always calls AnlegenWeitererRisiken; the other two branches keep
								// what VerarbeiteScreenUndErzeugeBiPROFragen set.
								abbruchGrundFragenrunde = AbbruchGruende.OK;
							}
						}
						else if (antragFragenkomplex.Any(fk => fk.Element.Any(e => (e is BT_Gliederungspunkt) && ((e as BT_Gliederungspunkt).Text.Contains("Land 1")))))
						{
							compassMaskenID = "9001";
							if (HoleCompassMaske(compassSocketPerson, ref resp, compassMaskenID, compassXmlPackage))
							{
								istErsterLauf = true;

								VerarbeiteScreenUndErzeugeBiPROFragen(compassSocketPerson, resp.Item, compassMaskenID, null, ref abbruchGrundFragenrunde, ref globalZepNr, ref istErsterLauf, true, new List<string>(), true, compassXmlPackage, false, "", null);
							}
						}
					}
					#endregion

					#region 3. Sperrenflags bzw. weitere Risiken
					// A non-OK result clears the updated markers and sets the lock flag; an OK
					// result adds further risks instead.
					if (abbruchGrundFragenrunde != AbbruchGruende.OK)
					{
						LoeschenAktualisiertKennzeichen(ref antragFragenkomplex);

						BT_Gliederungspunkt intro = SucheGliederungspunktMitOkOhneWeitereAnlegen(antragFragenkomplex, true);
						// When no matching outline point exists, no lock flag is set.
						if (intro != null)
						{
							SetzeSperrenFlag(antragFragenkomplex, intro);
						}
					}
					else
					{
						AnlegenWeitererRisiken(ref antragFragenkomplex);
					}
					#endregion
				}

                #region Request für die Angebotsanfragen
                // Runs once after all persons, while the VP socket is still open.
                HolePosRequests(compassSocketPerson);

                // Setting the fields to null makes the cleanup after the try a no-op on this path.
                if (compassSocketPerson != null)
                {
                    compassSocketPerson.schliesseVerbindung();
                    compassSocketPerson = null;
                }

                if (compassSocket != null)
                {
                    compassSocket.schliesseVerbindung();
                    compassSocket = null;
                }
                #endregion
            }

            #region Catch - Connection
            catch (Exception ex)
            {
                if (compassSocketPerson != null)
                {
                    compassSocketPerson.schliesseVerbindung();
                    compassSocketPerson = null;
                }

                if (compassSocket != null)
                {
                    compassSocket.schliesseVerbindung();
                    compassSocket = null;
                }

                // On later calls, the first BT_Antragspruefung gets a new result of kind Keine,
                // storing the loaded case as Base64.
                if (!ersterAufruf)
                {
                    if (Antrag.ZusaetzlicheAntragsdaten != null && Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                    {
                        // FirstOrDefault returns the first entry in the list.
                        BT_Antragspruefung letztePruefung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                        if (letztePruefung != null)
                        {
                            letztePruefung.Pruefergebnis = new BT_Pruefergebnis();

                            letztePruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Keine;

                            // The case can be null when the transport layer returned none.
                            if (falldatenPerson != null)
                            {
                                letztePruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(falldatenPerson.Serialize());

                            }
                            

                        }
                    }
                }

                // The original exception is kept as the inner exception, and its message is passed
                // to the message factory.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception, null, ex.Message), ex);
            }
            #endregion

            #region Catch - Connection

            // Reached only when the try block completed, where both sockets are already null, so
            // these checks normally do nothing.
            if (compassSocketPerson != null)
            {
                compassSocketPerson.schliesseVerbindung();
                compassSocketPerson = null;
            }

            if (compassSocket != null)
            {
                compassSocket.schliesseVerbindung();
                compassSocket = null;
            }
            #endregion

            #region ZusaetzlichenGeschaeftsvorgangDaten >(1) TechnischeDaten
            //Daten für die Bearbeitung speichern:

            if(TAA.ZusaetzlicheGeschaeftsvorgangDaten == null)
            {
                // Created on demand so the Any check below can run.
                TAA.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
            }

            // Added only when absent, so repeated calls keep a single BT_TechnischeDaten entry.
            if (!TAA.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_TechnischeDaten)) TAA.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten() { });

            technischeDaten = TAA.ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_w => _w is BT_TechnischeDaten) as BT_TechnischeDaten;

            // The lookup cannot miss after the add above; the null check only guards the cast.
            if(technischeDaten != null )
            technischeDaten.SetzeWertZuSchluessel("EQuot", "true");

            // 0 is the only value this method returns.
            return 0;

            #endregion
        }

    }
}
