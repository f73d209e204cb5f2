using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using System.IO;

using System.ServiceModel;

using System.Security.Principal;
using System.Xml.Linq;

using ZipLib = ICSharpCode.SharpZipLib.Zip;

using SYRIVO.Net;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Bipro.Leben;

using File = System.IO.File;
using Path = System.IO.Path;

using SYRIVO.Net.Global;


namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Diese Klasse enthält Methoden zur Ermittlung der Daten des Bankkunden
    ///  und von Daten unser Anbieterdaten.
    /// </summary>
    public partial class BT_Basis: IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        #region BiproCom BiPRO-Vorgang

        private static void LoescheProduktBausteinErgebnis(BT_Produktbaustein _produktBaustein, List<string> _vorgabeIDs)
        {
            // VSoL löschen, falls vorher Berechnung vorlag und diese jetzt entfällt
            // aber eine der Vorgabenkennzeichnungen hat
            BT_List<BT_VersicherungssummeOderLeistung> vsol = null;
            // VSoL entries exist only on products and elementary products. For any other building
            // block vsol stays null and only contributions are cleaned.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt = _produktBaustein as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;
            if (produkt != null)
            {
                vsol = produkt.VersicherungssummeOderLeistung;
            }
            else
            {
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarprodukt = _produktBaustein as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
                if (elementarprodukt != null)
                {
                    vsol = elementarprodukt.VersicherungssummeOderLeistung;
                }
            }

            //rente kann bei index/fondsrente als todesfallauszahlung auftauchen weswegen die garantierte erhöhung beibehalten werden muss
            if (vsol != null && vsol.Count > 0)
            {
                List<BT_VersicherungssummeOderLeistung> rmvList = new List<BT_VersicherungssummeOderLeistung>();
                BT_VersicherungssummeOderLeistung origGarRente = null;
                BT_VersicherungssummeOderLeistung berGarRente = null;
                foreach (var vs in vsol)
                {
                    //orginal ref merken (ohne vorgabeIDs)
                    if(vs.GarantierteErhoehung.Any()) if (origGarRente == null || origGarRente.ArtID != BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) origGarRente = vs;
                    // Entries without an ObjektID, or with one not in _vorgabeIDs, are collected
                    // and removed after the loop, since the collection cannot be changed while it
                    // is being enumerated.
                    if (String.IsNullOrWhiteSpace(vs.ObjektID) || !_vorgabeIDs.Contains(vs.ObjektID)) rmvList.Add(vs);
                    else if (vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) berGarRente = vs;
                }
                foreach (var vs in rmvList) vsol.Remove(vs);


                // If the kept guaranteed pension is the same object as the remembered one, nothing
                // needs restoring. Otherwise the guaranteed increases must survive, because with
                // an index or fund pension they can show up as the death benefit.
                if(origGarRente != null && origGarRente != berGarRente){
                    if (berGarRente != null) //ist dann auch im selben contanier wie der orginal => einfach garantierte erhöhungen dort noch rein
                    {
                        // The list is cleared first, so the kept entry ends up with exactly the
                        // original increases and never a doubled set.
                        berGarRente.GarantierteErhoehung.Clear();
                        foreach (var g in origGarRente.GarantierteErhoehung) berGarRente.GarantierteErhoehung.Add(g);
                    }
                    else if (rmvList.Contains(origGarRente)) //berechnete rente nicht existent noch rein
                    {
                        // The removed original is added back with its value cleared and its kind
                        // forced to GarantierteRente, so only the guaranteed increases survive and
                        // no stale result remains.
                        vsol.Add(origGarRente);
                        origGarRente.Wert = null;
                        origGarRente.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                    }
                }
            }


            // Beitraege außerhalb der Vorgabe behalten
            Nullable<BT_ST_Zahlungsweise> zwZumSetzen = null;
            BT_Dauer dauerZumSetzen = null;
            if (_produktBaustein.Beitrag.Count > 0)
            {
                // Runs backwards because entries are removed by reference inside the loop. Going
                // forwards would shift later indices and skip elements.
                for (Int32 i = _produktBaustein.Beitrag.Count - 1; i >= 0; i--)
                {
                    BT_Beitrag bg = _produktBaustein.Beitrag[i];
                    BT_EnumBeitragBasis beitragsArt = bg.ArtID;
                    if (beitragsArt == null) continue;
                    // Contributions of an extended kind are always kept, whatever the preset IDs
                    // say.
                    if (Enum.IsDefined(typeof(BT_STE_BeitragErweitert), beitragsArt.Wert.ToString())) continue;

                    // A contribution with no ObjektID, or one not listed in the presets, counts as
                    // an outdated result. Only preset contributions stay.
                    if (String.IsNullOrWhiteSpace(bg.ObjektID) || !_vorgabeIDs.Contains(bg.ObjektID))
                    {
                        // jetzt müssen wir alles rausschmeissen, was nicht der Default ist (nur nicht beim Extra-Beitrag)
                        if (!zwZumSetzen.HasValue)
                        {
                            // damit nur einmal gesetzt wird
                            if (bg.Zahlungsweise.HasValue)
                            {
                                // Since the loop runs backwards, the payment mode kept is taken
                                // from the last removed contribution in list order that has one.
                                zwZumSetzen = bg.Zahlungsweise;
                            }
                        }
                        if (dauerZumSetzen == null)
                        {
                            // damit nur einmal gesetzt wird
                            if (bg.Dauer != null)
                            {
                                dauerZumSetzen = bg.Dauer;
                            }
                        }

                        _produktBaustein.Beitrag.Remove(bg);
                    }
                }

            }

            BT_Beitrag beitragZumSetzen = null;
            // Beitragsinformationen zwischenspeichern
            if (zwZumSetzen.HasValue && !_produktBaustein.Beitrag.Any(_beitrag => _beitrag.Zahlungsweise == zwZumSetzen))
            {
                beitragZumSetzen = new BT_Beitrag { Zahlungsweise = zwZumSetzen };
            }
            // Dauer is compared with Equals, so a kept contribution with an equal duration stops
            // the duration from being set again.
            if (dauerZumSetzen != null && !_produktBaustein.Beitrag.Any(_beitrag => _beitrag.Dauer != null && _beitrag.Dauer.Equals(dauerZumSetzen)))
            {
                if (beitragZumSetzen == null) beitragZumSetzen = new BT_Beitrag();
                beitragZumSetzen.Dauer = dauerZumSetzen;
            }
            // falls etwas zurückgesetzt wird muss ein neuer Beitragscontainer erstellt werden
            // dieser schließt Dauer und Zahlweise NICHT mit ein.
            if (beitragZumSetzen != null) _produktBaustein.Beitrag.Add(beitragZumSetzen);
        }

        private static void LoescheProduktErgebnisOhneId(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            // Fails at once on null, because every later step reads members of the product.
            if (_lebenProdukt == null) throw new ArgumentNullException("_lebenProdukt", "LöscheProduktErgebnisOhneID benötigt gültiges BiPRO-LebenProdukt");
            List<BT_EnumBeitragBasis> enumBeitrag = new List<BT_EnumBeitragBasis>();
            List<BT_EnumVersicherungssummeOderLeistungBasis> enumVSOL = new List<BT_EnumVersicherungssummeOderLeistungBasis>();
            List<BT_EnumVersicherungssummeOderLeistungBasis> enumVSOL_Rente = new List<BT_EnumVersicherungssummeOderLeistungBasis>();
            List<BT_EnumVersicherungssummeOderLeistungBasis> enumVSOL_Arbeitskraft = new List<BT_EnumVersicherungssummeOderLeistungBasis>();
            List<BT_EnumVersicherungssummeOderLeistungBasis> enumVSOL_Todesfall = new List<BT_EnumVersicherungssummeOderLeistungBasis>();

            // Null when the main insurance is not a disability or labour-force cover. That null
            // decides below whether pension presets count as disability presets.
            BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = _lebenProdukt.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung;

            // The progression histories always come from a calculation, so they are always
            // dropped.
            _lebenProdukt.Verlauf = null;
            _lebenProdukt.VerlaufZuzahlung = null;

            foreach (BT_VorgabeBerechnung vb in _lebenProdukt.VorgabeBerechnung)
            {
                // Produkt
                enumBeitrag.AddRange(vb.GetEnumListeBeitragArt());
                if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Produkt)
                {
                    enumVSOL.AddRange(vb.GetEnumListeVsoLArt());
                }
                else if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung
                    || (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente && arbeitskraftAbsicherung != null))
                {
                    enumVSOL_Arbeitskraft.AddRange(vb.GetEnumListeVsoLArt());
                }
                else if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente)
                {
                    enumVSOL_Rente.AddRange(vb.GetEnumListeVsoLArt());
                }
                else if (vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung)
                {
                    enumVSOL_Todesfall.AddRange(vb.GetEnumListeVsoLArt());
                }
            }

            // VSoL löschen, falls vorher Berechnung vorlag und diese jetzt entfällt
            for (Int32 i = _lebenProdukt.VersicherungssummeOderLeistung.Count - 1; i >= 0; i--)
            {
                BT_VersicherungssummeOderLeistung vsol = _lebenProdukt.VersicherungssummeOderLeistung[i];
                // Product-level VSoL is kept only if its kind is in the product-context presets.
                // With no presets, every entry is removed.
                if (!enumVSOL.Any(_art => _art.Equals(vsol.ArtID)))
                {
                    _lebenProdukt.VersicherungssummeOderLeistung.Remove(vsol);
                }
            }



            // Beitraege außerhalb der Vorgabe behalten
            Nullable<BT_ST_Zahlungsweise> zwZumSetzen = null;
            BT_Dauer dauerZumSetzen = null;
            for (Int32 i = _lebenProdukt.Beitrag.Count - 1; i >= 0; i--)
            {
                BT_Beitrag bg = _lebenProdukt.Beitrag[i];
                BT_EnumBeitragBasis beitragsArt = bg.ArtID;
                if (beitragsArt == null) continue;
                if (Enum.IsDefined(typeof(BT_STE_BeitragErweitert), beitragsArt.Wert.ToString())) continue;
                
                if (!enumBeitrag.Any(_vorgabe => _vorgabe.Equals(bg.ArtID)))
                {
                    // jetzt müssen wir alles rausschmeissen, was nicht der Default ist (nur nicht beim Extra-Beitrag)
                    if (!zwZumSetzen.HasValue)
                    {
                        // damit nur einmal gesetzt wird
                        if (bg.Zahlungsweise.HasValue)
                        {
                            zwZumSetzen = bg.Zahlungsweise;
                        }
                    }
                    if (dauerZumSetzen == null)
                    {
                        // damit nur einmal gesetzt wird
                        if (bg.Dauer != null)
                        {
                            dauerZumSetzen = bg.Dauer;
                        }
                    }

                    _lebenProdukt.Beitrag.Remove(bg);
                }
            }
            BT_Beitrag beitragZumSetzen = null;
            // Beitragsinformationen zwischenspeichern
            if (zwZumSetzen.HasValue && !_lebenProdukt.Beitrag.Any(_beitrag => _beitrag.Zahlungsweise == zwZumSetzen))
            {
                beitragZumSetzen = new BT_Beitrag { Zahlungsweise = zwZumSetzen };
            }
            if (dauerZumSetzen != null && !_lebenProdukt.Beitrag.Any(_beitrag => _beitrag.Dauer != null && _beitrag.Dauer.Equals(dauerZumSetzen)))
            {
                if (beitragZumSetzen == null) beitragZumSetzen = new BT_Beitrag();
                beitragZumSetzen.Dauer = dauerZumSetzen;
            }
            // falls etwas zurückgesetzt wird muss ein neuer Beitragscontainer erstellt werden
            // dieser schließt Dauer und Zahlweise NICHT mit ein.
            if (beitragZumSetzen != null) _lebenProdukt.Beitrag.Add(beitragZumSetzen);

            // Bausteine ebenso löschen
            // nur Beitrag, VSoL und (ggf.) Verlauf löschen
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarProdukt in _lebenProdukt.Elementarprodukt)
            {
                // Beitrag
                elementarProdukt.Beitrag.RemoveAll(_beitrag => _beitrag.ArtID != null);

                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elementarProduktLeben = elementarProdukt as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
                if (elementarProduktLeben != null)
                {
                    // Verlauf und Verlauf Zuzahlung
                    elementarProduktLeben.Verlauf = null;
                    elementarProduktLeben.VerlaufZuzahlung = null;

                    List<BT_EnumVersicherungssummeOderLeistungBasis> vsolEnums = new List<BT_EnumVersicherungssummeOderLeistungBasis>();
                    // An elementary product that is not a pension, labour-force or death cover
                    // keeps an empty list, so all of its checked VSoL entries are treated as
                    // outdated.
                    if (elementarProduktLeben is BT_Rente) vsolEnums = enumVSOL_Rente;
                    else if (elementarProduktLeben is BT_ArbeitskraftAbsicherung) vsolEnums = enumVSOL_Arbeitskraft;
                    else if (elementarProduktLeben is BT_TodesfallAbsicherung) vsolEnums = enumVSOL_Todesfall;
                    
                    // IstHauptversicherung 
                    int istHauptversichErgebnis = 0;
                    // bei einer BU/UmV-Hauptversicherung muss die VSoL am Ende nicht mit den anderen Hauptversicherungen verglichen werden
                    if (elementarProduktLeben is BT_ArbeitskraftAbsicherung && elementarProduktLeben.IstHauptversicherung != true)
                        istHauptversichErgebnis = 1;
                    // bei einer TOD(U) muss die VSoL am Ende nicht mit den anderen Hauptversicherungen verglichen werden (über PIA:ERS_VS)
                    if ((elementarProduktLeben is BT_UnfallAbsicherung || elementarProduktLeben is BT_TodesfallAbsicherung) 
                         && elementarProduktLeben.IstHauptversicherung != true)
                        istHauptversichErgebnis = 1;
                    
                    // The loop stops at index 1 instead of 0 for a non-main disability, accident
                    // or death cover, so its first VSoL entry is never removed or cleared here.
                    // For a main insurance the bound is 0 and every entry is checked.
                    for (Int32 i = elementarProduktLeben.VersicherungssummeOderLeistung.Count - 1; i >= istHauptversichErgebnis; i--)
                    {
                        // VSoL
                        BT_VersicherungssummeOderLeistung vsol = elementarProduktLeben.VersicherungssummeOderLeistung[i];
                        if (!vsolEnums.Any(_art => _art.Equals(vsol.ArtID)))
                        {
                            // Entries with guaranteed increases are kept with their value cleared,
                            // so the increases are not lost. All other outdated entries are
                            // removed.
                            if (vsol.GarantierteErhoehung == null || vsol.GarantierteErhoehung.Count == 0)
                            {
                                elementarProduktLeben.VersicherungssummeOderLeistung.Remove(vsol);
                            }
                            else
                            {
                                vsol.Wert = null;
                            }
                        }
                    }
                }
            }
        }
		 



        #endregion


        /// <summary>
        /// Löscht das zum Geschäftsvorgang gehörende PDF
        /// </summary>
        /// <param name="_gevo">Geschäftsvorgang</param>
        public static void LoeschePdf(BT_Geschaeftsvorgang _gevo)
        {
            if (_gevo == null) throw new ArgumentNullException("_gevo","kein Löschen der PDFs möglich");

            // löschen
            _gevo.Datei.RemoveAll(d => !d.DateiID.Contains("HochgelandeUnterlagen"));

            // löschen lt. Dokumentanforderung
            foreach (BT_Dokumentanforderung dokumentanforderung in _gevo.Dokumentanforderung)
            {
                // Only the link to the file is cleared. The document requests themselves stay on
                // the process.
                dokumentanforderung.DateiID = null;
            }
        }

        /// <summary>
        /// Gibt an, ob der KundenDatenUebernahme Dialog angezeigt werden soll
        /// Definetiv wenn Geschlecht, Geburtsdatn, Beruf oder Name/ Vorname in GVO vorhanden ist
        /// </summary>
        /// <returns>true, wenn der Dialog angezeigt werden soll, ansonsten false</returns>
        public virtual bool KundenDatenUebernahmeDialogAnzeigen()
        {
            return KundenDatenUebernahmeDialogAnzeigenMitPersonparameter(KundeAlsPerson);
        }

        /// <summary>
        /// Prüft, ob ein Übernahmedialog beim Kalkulieren für die Person anzeigt werden soll.
        /// </summary>
        /// <param name="_person">Person</param>
        /// <returns>true, wenn ein Übernahmedialog angezeigt werden soll; ansonsten false</returns>
        public bool KundenDatenUebernahmeDialogAnzeigenMitPersonparameter(BT_Person _person)
        {
            if (_person != null)
            {
                // Any single piece of customer data is enough. The checks return early, and
                // whitespace-only texts do not count.
                if (_person.Geschlecht.HasValue) return true;
                if (_person.Geburtsdatum_DateTime.HasValue) return true;
                if (_person.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf)) return true;
                if (!string.IsNullOrWhiteSpace(_person.Name) || !string.IsNullOrWhiteSpace((_person.Vorname))) return true;
            }

            // Also reached when _person is null, so a missing customer never shows the dialog.
            return false;
        }

        /// <summary>
		/// Liefert einen Geschaeftsvorgang mit einem Kunden im SYRIVO-Format.
		/// </summary>
		/// <returns>BiPRO-Geschaeftsvorgang</returns>
        public virtual BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden()
        {
            return LiefereGeschaeftsvorgangMitKunden(false);
        }


		/// <summary>
		/// Liefert einen Geschaeftsvorgang mit einem Kunden im SYRIVO-Format.
		/// </summary>
		/// <returns>BiPRO-Geschaeftsvorgang</returns>
		public BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden(Boolean _mitPartner)
		{
		    // An empty application is returned, not null, when no customer is available.
		    BT_Antrag ergebnis = new BT_Antrag();

			BT_Person kunde = LieferePersonFuerDatenuebernahme();
			if (kunde != null)
			{
				// The customer becomes the policyholder and also appears in the partner list. The
				// spouse and children below only make sense with this customer.
				ergebnis.SetVersicherungsNehmer(kunde);
				// Personen in Partner übertragen
				ergebnis.Partner.Add(kunde);

                if (_mitPartner && !String.IsNullOrWhiteSpace(kunde.PartnerID))
				{
					// Only looked up when requested and when the customer refers to a partner. A
					// spouse that is not found is left out without error.
					BT_Person ehe = Daten.GetLebenspartnerEhepartner(kunde.PartnerID, false);
					if (ehe != null)
					{
						ergebnis.Partner.Add(ehe);
					}
				}

                var analyse = LiefereAnalyseDatenDesKunden(kunde);
			    if(analyse != null) ergebnis.SetAnalyseDaten(analyse);

                IEnumerable<BT_Person> kinder = LiefereKinderZuPersonFuerDatenuebernahme();
				// Children are attached only if at least one exists and are linked to the
				// customer.
				if(kinder != null && kinder.Count() > 0)
					ergebnis.SetKinder(kunde, kinder);
			}

            return ergebnis;
		}


        /// <summary>
        /// setzt die Info im Geschaeftsvorgang, woher der SYRIVO-Aufruf kommt.
        /// </summary>
        /// <param name="_herkunft">Aufrufender</param>
        /// <param name="_istDirektlink">Direktlink</param>
        public void SetzeInfoVersion(BT_ST_Herkunft _herkunft, Boolean _istDirektlink)
        {
            // Without process data there is nothing to store the origin in, so the call does
            // nothing. Other fields of an existing BTVersion are kept.
            if (Daten == null) return;
            if (Daten.BTVersion == null) Daten.BTVersion = new BT_InfoVersion();
            Daten.BTVersion.Herkunft = _herkunft;
            Daten.BTVersion.Direktlink = _istDirektlink;
        }

        /// <summary>
        /// setzt ggf. die Info im Geschaeftsvorgang, ob der SYRIVO-Aufruf vom Kundenrechner kommt.
        /// </summary>
        /// <param name="_wert">Wert</param>
        public void SetzeInfoVersionKundenrechner (bool _wert = true)
        {
            if (Daten == null) return;
            if (Daten.BTVersion == null) Daten.BTVersion = new BT_InfoVersion();
            Daten.BTVersion.Kundenrechner = _wert;
        }

        /// <summary>
        /// Setzt die Kundendaten von einem Geschäftsvorgang im Basiskram
        /// </summary>
        /// <param name="_geschaeftsvorgang">BiPRO-Geschäftsvorgang</param>
        public void SetzeKundeAusGeschaeftsvorgang(object _geschaeftsvorgang)
        {
            // Any object that is not a process, including null, is ignored.
            BT_Geschaeftsvorgang gv = _geschaeftsvorgang as BT_Geschaeftsvorgang;
            if (gv != null)
            {
                SetzeKundeAusGeschaeftsvorgang(gv);
            }
        }

        /// <summary>
        /// Setzt die Kundendaten von einem Geschäftsvorgang im Basiskram
        /// </summary>
        /// <param name="_geschaeftsvorgang">Geschäftsvorgang</param>
        public virtual void SetzeKundeAusGeschaeftsvorgang (BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // Am Geschäftsvorgang sind ggf. Kinder und ein Ehepartner enthalten
            // Diese nicht an die Session weiterreichen
            SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang, false, false);
        }

    }
}
