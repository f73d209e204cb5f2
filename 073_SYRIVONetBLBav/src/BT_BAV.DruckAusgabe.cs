/*
 * Produces the PDF print output for the pension offer held by BT_BAV and adjusts the inputs around
 * that calculation. ErzeugeDruckAusgabeAlsPdf sets a consumer-dependent identifier. If the life
 * product has no history yet, it first computes the offer and tax via RechneAngebotUndSteuer. It
 * then hands PDF creation to BlLeben and copies its data back. The private helpers correct net
 * analysis results: one evens out a small gap between the tax-derived and the analysed
 * contribution, the other feeds the employer's social-security saving into the employer
 * contribution and recalculates until it settles. RALDATORGebuehrenSerienangebot is meant to be
 * called before and after a calculation; SetFinanzierungsForm sets the financing form and removes
 * contributions that do not fit it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Evens out a rounding gap between two ways of getting the pension contribution: the
        /// analysed contribution, and the drop in payout from the current state to the state with
        /// the new contract. The gap is pushed into the new contract's tax, or else into its
        /// pension insurance employee share, so both figures agree exactly.
        /// </summary>
        private void NettoBeitragManipulieren()
        {
            /// analyse mit steuerberechnung
            BT_BavAnalyseHelper analyseInfo = new BT_BavAnalyseHelper(Daten);
            // All four analysis parts are needed below; if any is missing nothing is changed.
            if (analyseInfo.NeueBav == null 
                || analyseInfo.Person == null 
                || analyseInfo.NeuesLebenProdukt == null 
                || analyseInfo.AnalysePartnerDaten == null) return;

            // Only analyses driven by a contribution target (VorgabeArt Beitrag) are adjusted;
            // target-pension analyses return here.
            var neueBav = analyseInfo.NeueBav as BT_GewuenschterVertrag;
            if (neueBav.VorgabeArt != BT_ST_VorgabeAnalyse.Beitrag) return;

            var analyseBav = analyseInfo.AnalysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault();
            if (analyseBav == null) return;
            // A missing analysed contribution counts as 0.
            decimal analyseBeitrag = analyseBav.GetBeitragBavAnalyse(analyseInfo.Person) ?? 0;
            // Contribution as seen by the tax calculation: current payout minus payout with the
            // new contract.
            decimal steuerlBeitrag = analyseInfo.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist) -
                                     analyseInfo.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav);
            // Only gaps of at most 2 cents are treated as rounding; larger gaps are left alone.
            // Example: analysed 100.00, tax-derived 99.99, gap 0.01, so the adjustment runs.
            if ( Math.Abs( steuerlBeitrag - analyseBeitrag ) <= 0.02M )
            {
                var nettoIst = analyseInfo.NettoIst;
                var nettoNeueBav = analyseInfo.NettoNeueBav;
                if (nettoIst != null && nettoNeueBav != null)
                {
                    decimal steuerIst = nettoIst.Steuer ?? decimal.Zero;
                    decimal steuerNeueBav = nettoNeueBav.Steuer ?? decimal.Zero;
                    decimal svPflichIst = nettoIst.SozialVersicherungAN(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1);
                    decimal svPflichNeueBav = nettoNeueBav.SozialVersicherungAN(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1);
                    // The tax is corrected only when both states pay tax and the new contract
                    // lowers it. Otherwise the pension insurance share is tried, under the same
                    // conditions.
                    if (steuerIst > decimal.Zero && steuerNeueBav > decimal.Zero && steuerNeueBav < steuerIst)
                    {
                        // Adds the gap to the tax. Example: tax 200.00, analysed 100.00,
                        // tax-derived 99.99, so tax becomes 200.01. The return skips the
                        // social-security branch, so only one figure is changed.
                        nettoNeueBav.Steuer = nettoNeueBav.Steuer + (analyseBeitrag - steuerlBeitrag);
                        return;
                    }
                    else if ( svPflichIst > decimal.Zero && svPflichNeueBav > decimal.Zero && svPflichNeueBav < svPflichIst )
                    {
                        // Sets the employee pension insurance contribution to the current annual
                        // value plus the gap.
                        nettoNeueBav.GetSozialVersicherung( BT_ST_SozialversicherungArt.Rente ).ANBeitrag = svPflichNeueBav + analyseBeitrag - steuerlBeitrag;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the employer contribution by the employer's social-security saving when the
        /// contract asks for it, then recalculates net. A new net result changes the saving again,
        /// so the loop repeats until the saving settles. Returns the last CalcNetto message, or
        /// null when nothing was done or no message came back.
        /// </summary>
        private IBT_Meldung RecalcNettoAgSvSpar (BT_SteuerRechner steuerBl, BT_GewuenschterBavVertrag neueBav, BT_Person person, BT_AnalyseDaten analyseDaten, BT_Produkt neuesLebenProdukt, decimal bavBeitrag)
        {
            /// erhoeht die SV-Ersparnis den AG-Beitrag ?
            if ( neueBav.AgSvErsparnisErhoehtBeitrag == true && person.Einkommenssteuer != null && person.Einkommenssteuer.SteuerJahr != null )
            {
                // The helper is bound to the contract's level (Stufe). Init re-reads it after each
                // net calculation.
                var info = new BT_BavAnalyseHelper( Daten, neueBav.Stufe );
                decimal ersparnis = info.GetSozVersSparAg();
                if ( ersparnis > 0 )
                {
                    // vorhandenen AG-Beitrag holen
                    var agBeitrag = neueBav.GetAgBeitragEur() ?? decimal.Zero;

                    // summe aus SV-Ersparnis + AG-Beitrag in die BAV eintragen
                    decimal summe = ersparnis;
                    // The saving replaces the employer contribution, so any existing employer
                    // amount is added on top.
                    if ( agBeitrag > decimal.Zero )
                    { summe += agBeitrag; }
                    neueBav.SetBeitrag( summe, BT_EnumBeitragErweitert.Arbeitgeberbeitrag );

                    // The changed contract contribution must reach the life product before
                    // CalcNetto, which works on the product's ID.
                    BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, neuesLebenProdukt, bavBeitrag);

                    // steuerberechnung anstossen
                    analyseDaten.LoescheNettoVerlauf( neuesLebenProdukt.ID );
                    // The old net history of the product is cleared first so CalcNetto builds a
                    // fresh one.
                    IBT_Meldung meldung = steuerBl.CalcNetto( person, neuesLebenProdukt.ID );

                    // nach Berechnung ergibt sich eigentlich neue SV-Ersparnis besonders wenn die prozentuale
                    // Besteuerung (Bei der das Zu versteuernde Einkommen vom Grenzsteuersatz abhängt) greift.
                    // Nochmal abfragen  1 bis 10 Versuche
                    info.Init();
                    // The list starts with the first saving and the one after recalculation. The
                    // loop compares the last two entries.
                    List<decimal> alleErsparnisse = new List<decimal>( ) { ersparnis, info.GetSozVersSparAg( ) };
                    // Wiederholung solange noetig 0,5 Cent Abweichung sind ok
                    while ( (Math.Abs( alleErsparnisse.ElementAt( alleErsparnisse.Count - 2 ) - alleErsparnisse.Last( ) ) ) > 0.005M
                            && alleErsparnisse.Count < 10 )
                    {
                        // Each pass uses the latest saving as the new employer amount. Example:
                        // saving 40.00, then 39.50; the gap of 0.50 exceeds 0.005, so 39.50 plus
                        // the existing employer amount is set and recalculated.
                        decimal vorgabe = alleErsparnisse.Last( );
                        if ( agBeitrag > decimal.Zero )
                        {
                            vorgabe += agBeitrag;
                        }
                        // The list has two entries at the start and stops at ten, so at most eight
                        // further recalculations run.
                        neueBav.SetBeitrag( vorgabe, BT_EnumBeitragErweitert.Arbeitgeberbeitrag );

                        BeitragAusNeuerBavInsProduktSchreiben( person, neueBav, neuesLebenProdukt, bavBeitrag );

                        analyseDaten.LoescheNettoVerlauf( neuesLebenProdukt.ID );
                        meldung = steuerBl.CalcNetto( person, neuesLebenProdukt.ID );

                        info.Init( );
                        alleErsparnisse.Add( info.GetSozVersSparAg( ) );
                    }

                    // falls fehler
                    if ( meldung != null )
                    {
                        // Only the message of the final CalcNetto is seen here; earlier messages
                        // were overwritten in the loop.
                        return meldung;
                    }

                    // Falls niedriger AG-Beitrag in die Bav eingetragen wird
                    ResetAgBeitragInNeuerBav(neueBav, agBeitrag);
                }
            }
            // Reached when the flag is off, no tax year is given, or the saving is not positive.
            return null;
        }

        /// <summary>
        /// Prepares the object returned by BlLeben before a calculation. It sets the start date
        /// from the pension product and clears earlier messages. It sets the tariff description and
        /// makes sure the insured person is stored as employed.
        /// </summary>
        private BT_Leben getBlLebenVorRechnung()
        {
            BT_Leben blLeben = BlLeben;
            var bavProd = BavProdukt( );
            // The start date comes from the pension product, so BlLeben calculates from the same
            // date.
            blLeben.SetBeginn( bavProd.Beginn_DateTime );

            blLeben.Meldungen.Clear( );
            // Sets the display name of the tariff. In the value-account case the elementary
            // product below uses the same name.
            bavProd.Bezeichnung = blLeben.TarifBezeichnungFuerBildschirmausgabe( bavProd, PartnerListe );
            if ( IstWertkonto )
            {
                // beim Wertkonto ist 'bavElementarProdukt' das Versicherungsprodukt und
                // soll genau so heissen wie das originElementarprodukt
                BavElementarProdukt().Bezeichnung = bavProd.Bezeichnung;
            }
            else
            {
                blLeben.SetBezeichungHV( bavProd );
            }

            BT_Person versPerson = VersichertePerson;
            // Berufstaetigkeit is created when absent, so the next check and assignment have an
            // object to work on.
            if ( versPerson.Berufstaetigkeit == null )
            {
                versPerson.Berufstaetigkeit = new BT_Berufstaetigkeit( );
            }
            if ( !versPerson.IstAngestellt( ) )
            {
                // Any person not counted as employed is set to employee status (Angestellter_01)
                // before the calculation.
                versPerson.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
            }
            blLeben.AktuellerBenutzer = AktuellerBenutzer;

            return blLeben;
        }

        /// <summary>
        /// Throws when LebenProdukt is null. Returns the error messages of the offer calculation
        /// without creating a PDF when that calculation reports an error. Otherwise returns the PDF
        /// messages merged with those of the offer calculation.
        /// </summary>
        public IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdf(string _zielPdfPfad, bool? _mitInhaltsverzeichnis = true, bool _zentaTor = false)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt == null)
            {
                throw new NullReferenceException("interner Fehler: BAV.ErzeugeDruckAusgabeAlsPdf(..) benötigt gültiges BiPRO-Leben-Produkt");
            }

            #region Ausgabe des Kundenpasswortes bei Web-Services
            // Each consumer ID in this chain sets at most one fixed identifier. Unlisted IDs set
            // none.
            if ( ConsumerId != null )
            {
                if ( ConsumerId == BT_Enumerationen.ConsumerID.BIasYSL.ToString( ) || ConsumerId == BT_Enumerationen.ConsumerID.rtfYourself.ToString( ) )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_1" );
                }
                else if ( ConsumerId == "Ideenwerk" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_2" );
                }
                else if ( ConsumerId == "FVB" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_3" );
                }
                else if ( ConsumerId == "DSL" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_4" );
                }
                else if ( ConsumerId == "Telis" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_5" );
                }
                else if ( ConsumerId == "horbach" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_6" );
                }
                else if ( ConsumerId == "proventus" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_7" );
                }
                else if ( ConsumerId == "tecis" )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_8" );
                }
                else if ( ConsumerId == "Pro_Wi_Con" || ConsumerId == "nettowelt" || (ConsumerId == "BTintern" && LebenElementarProduktHV.IstHonorartarif( )) )
                {
                    SetzeKennung( "KENNUNG_PLATZHALTER_9" );
                }
                else if ( ConsumerId == BT_Enumerationen.ConsumerID.BIasPrimas.ToString( ) || ConsumerId == BT_Enumerationen.ConsumerID.Privat.ToString( ) ) //TRIXI
                {
                    // For these two consumer IDs the identifier is set only if at least one
                    // elementary product is a BT_ArbeitskraftAbsicherung with TrixiJN true.
                    bool trixiJN = false;
                    if ( lebenProdukt.Elementarprodukt != null )
                    {
                        foreach ( var ele in lebenProdukt.Elementarprodukt )
                        {
                            if ( ele is BT_ArbeitskraftAbsicherung && (ele as BT_ArbeitskraftAbsicherung).TrixiJN != null
                                && (ele as BT_ArbeitskraftAbsicherung).TrixiJN == true )
                            {
                                trixiJN = true;
                            }
                        }
                    }
                    if ( trixiJN )
                    {
                        SetzeKennung( "KENNUNG_PLATZHALTER_10" );
                    }
                }
            }
            #endregion

            // letztes Angebot durch HB steuerberechnen bzw Angebot holen
            IEnumerable<IBT_Meldung> result = null;
            // An empty history means no calculation has run yet, so offer and tax are computed
            // here. With an existing history result stays null and only the PDF messages are
            // returned.
            if ( !lebenProdukt.Verlauf.Any( ) )
            {
                // rechnet das Prp.-Angebot für das Bav-Produkt und für den AG-Zuschuss-Sv-Ersparnis
                List<IBT_Meldung> meldList2, meldList3;
                RechneAngebotUndSteuer(out meldList2, out meldList3);
                result = meldList2.Concat( meldList3);
                // Any message of type Fehler stops the process before the PDF is made.
                if (result != null && result.Any(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler))
                {
                    return result;
                }
            }

            // ErzeugeDruckAusgabeAlsPdf wird erst nach Calc aufgerufen
            List<IBT_Meldung> nachrichten = BlLeben.ErzeugeDruckAusgabeAlsPdf( _zielPdfPfad, _mitInhaltsverzeichnis, _zentaTor ).ToList( );
            // The last print XML file and the data are taken over from BlLeben, so this object
            // reflects the state after printing.
            dateiLetzteErzeugteDruckXML = BlLeben.dateiLetzteErzeugteDruckXML;
            Daten = BlLeben.Daten;

            #region Meldungen ermitteln ( Bitte nachlesen welche unterdrückt werden )

            // Meldungen zusammenführen, wenn in final pdf generierung fehler waren sind die neuen
            // fehlermeldungen zu berücksichtigen
            if ( result != null )
            {
                // If the PDF step gave no messages, the offer messages are returned as they are.
                if ( nachrichten.Count( ) > 0 )
                {
                    foreach ( IBT_Meldung eineMeldung in result )
                    {
                        // Messages are merged by text: an offer message is added only if no PDF
                        // message has the same text.
                        if ( !nachrichten.Any( x => x.Text == eineMeldung.Text ) )
                        {
                            nachrichten.Add( eineMeldung );
                        }
                    }
                }
                else
                {
                    return result;
                }
            }

            return nachrichten;
            #endregion
        }

        /// <summary>
        /// Berücksichtigt beim Serienangebot die RALDATOR-Gebühr in der Rentenvorgabe und in der Hinterbliebenenversorgung
        /// </summary>
        /// <param name="vorRechnung">true wenn vor der Berechnung aufgerufen (Aufschlag),
        /// false wenn danach aufgerufen (Abzug)
        /// </param>
        public void RALDATORGebuehrenSerienangebot( bool vorRechnung )
        {
            // Fixed surcharge of 5 on the monthly pension target and 60 on a percentage-based
            // survivor target. The call with vorRechnung false must follow the call with true to
            // undo both.
            int gebuehr = 5;
            int hinterbliebenenversorgungErhoeht = 60;
            if ( !IstSerienangebotBAV ) return;

            BT_Produkt versProd = BavProdukt();

            // für Bav muss der Vertrag vom Typ Rente sein
            var hv = versProd.GetHauptVersicherung() as BT_Rente;
            // u keeps the target value before the surcharge. The Euro branch below needs it.
            decimal? u = null;
            // Applies only to a pension main insurance under the Rent route, with outsourcing
            // (IstAuslagerung) and the Pensionsfonds attribute.
            if ( hv != null && Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rent && IstAuslagerung &&
                versProd.GetHauptVersicherung().Produktattribut.Contains( BT_ST_Produktattribut.Pensionsfonds ) )
            {
                var enRenteVorgabeArt = BT_VorgabeArtInfo.Create( versProd );
                // Only the four pension-related target types are adjusted. Any other or an unknown
                // target type leaves everything unchanged.
                if ( enRenteVorgabeArt == null ||
                    (enRenteVorgabeArt.Schluessel != BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel
                    && enRenteVorgabeArt.Schluessel != BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                    && enRenteVorgabeArt.Schluessel != BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel
                    && enRenteVorgabeArt.Schluessel != BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel ) )
                {
                    return;
                }

                // Example: target 100, so before calc 105 is stored and after calc 95 is stored
                // from the new read value.
                decimal? renteMonatlich = u = BT_Vorgabewert.GetVorgabeWert( versProd, false );
                if ( renteMonatlich != null )
                {
                    // vor calc wird ein entsprechender mehrbetrag berücksichtigt, danach wieder abgezogen
                    if ( vorRechnung )
                    {
                        renteMonatlich = renteMonatlich + gebuehr;
                    }
                    else
                    {
                        renteMonatlich = renteMonatlich - gebuehr;                        
                    }
                    BT_Vorgabewert.SetVorgabeWert( renteMonatlich, versProd );
                }

                // The survivor part is changed only if the product has the survivor attribute and
                // type and value are both set.
                if ( hv.Produktattribut.Contains( BT_ST_Produktattribut.Hinterbliebenenrente_43 ) && hv.Hinterbliebenenversorgung != null )
                {
                    if ( hv.Hinterbliebenenversorgung.VorgabeArt != null && hv.Hinterbliebenenversorgung.VorgabeWert != null)
                    {
                        if ( hv.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Prozentsatz )
                        {
                            if ( vorRechnung )
                            {
                                // A percentage target moves by 60 points, e.g. 60 becomes 120
                                // before and back to 60 after.
                                hv.Hinterbliebenenversorgung.VorgabeWert += hinterbliebenenversorgungErhoeht;
                            }
                            else
                            {
                                hv.Hinterbliebenenversorgung.VorgabeWert -= hinterbliebenenversorgungErhoeht;
                            }
                        }
                        else if ( hv.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Euro && u != null)
                        {
                            if ( vorRechnung )
                            {
                                // Rebuilds the percentage around the surcharged pension. Example:
                                // u 100, value 60, renteMonatlich 105 gives (60 + 5) / 105 * 100 =
                                // 61.904..., rounded to 61.90.
                                hv.Hinterbliebenenversorgung.VorgabeWert = Math.Round( (u.Value * hv.Hinterbliebenenversorgung.VorgabeWert.Value / 100 + 5) / renteMonatlich.Value * 100, 2, MidpointRounding.AwayFromZero );
                            }
                            else
                            {
                                // Same formula with 5 taken off, using the reduced pension as
                                // divisor.
                                hv.Hinterbliebenenversorgung.VorgabeWert = Math.Round( (u.Value * hv.Hinterbliebenenversorgung.VorgabeWert.Value / 100 - 5) / renteMonatlich.Value * 100, 2, MidpointRounding.AwayFromZero );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// setzt die im Prototyp vergessene Funktionalität
        /// </summary>
        /// <remarks>Auch bei Web-Service laufen hier Daten nicht über Daten wie bei Prp.-Funktionen</remarks>
        public void SetFinanzierungsForm(string finanzierung, BT_Produkt produkt)
        {
            // An unknown or empty financing string gives null. That case clears the financing form
            // below.
            BT_FinanzierungInfo finanzierungInfoTmp = BT_FinanzierungInfo.Create( finanzierung );

            // falls produkt leer dann sofern finanzierungInfoTmp gegeben wird produkt über BavProdukt gesetzt
            if ( produkt == null && finanzierungInfoTmp != null )
            {
                // Falls back to the pension product only when a financing form is given; with
                // neither the method returns.
                produkt = BavProdukt();
            }
            if ( produkt == null )
            {
                return;
            }

            decimal? bavBeitrag;
            if ( finanzierungInfoTmp != null )
            {
                if ( produkt.BAV == null )
                {
                    // Inside the class BT_BAV the plain name refers to this class, so the
                    // data-model type needs the global:: qualification.
                    produkt.BAV = new global::SYRIVO.Net.DM.Bipro.Leben.BT_BAV( );
                }
                produkt.BAV.Finanzierungsform = finanzierungInfoTmp.FinanzForm;

                // The current target value becomes the contribution of the party that remains.
                bavBeitrag = BT_Vorgabewert.GetVorgabeWert( produkt, false );
                // wenn nur Entgelt dann raus den AG Beitrag
                if ( finanzierungInfoTmp.FinanzForm == BT_ST_Finanzierungsform.EntgeltUmwandlungRein )
                { produkt.Beitrag.RemoveAll( x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag );
                    // die zu Entgeltumwandlung die über AGZuschuss existert evtl rausnehmen
                    BT_DMErweiterungen.SetAnBeitrag(produkt, bavBeitrag);
                }
                // wenn nur Ag-Beitrag dann raus den AN Beitrag
                else if ( finanzierungInfoTmp.FinanzForm == BT_ST_Finanzierungsform.EntgeltUmwandlungRaus )
                { 
                    // Employer-only financing removes employee and VWL contributions and puts the
                    // target value on the employer side. Other financing forms only set the form
                    // and keep all contributions.
                    produkt.Beitrag.RemoveAll( x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag ||
                                x.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL)
                        ; // an sich eindeutige VWL abfrage
                    BT_DMErweiterungen.SetAgBeitragEur(produkt, bavBeitrag);
                }
            }
            else // leere uebergabe entfernt die Info aus Bav.Finanzierung
            {
                if ( produkt.BAV != null )
                {
                    // Clearing the form leaves the contribution list untouched.
                    produkt.BAV.Finanzierungsform = null;
                }
            }
        }
    }
}
