using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Versorgungsanalyse;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Allgemein;

using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;

using System.ServiceModel;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.Leben
{
    /// <summary>
    /// Geschäftslogik-Klasse für die Sparte Leben.
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis
    {

        /// <summary>
        /// Diese Überladung steuert die Auswahl der Dokumente, insbesondere wenn der Schlüssel für
        /// den Umfang der Ausgabe geändert wird | hier werden nicht mehr, wie früher, die
        /// Dokumentanforderungen entfernt [TFS#6050] Schlüssel in Dokumentanforderungen löschen. Sie werden
        /// verwendet, um Zulagenanträge korrekt zusammenzustellen (die Antragsarten = 11, 21 aus LVT 24)
        /// SYRIVO-Net-Anwendung Leben
        /// </summary>
        /// <param name="_zielPdfPfad">PDF-Ausgabepfad</param>
        /// <param name="_sortierungsDelegate"> Sortierungsdelegate.
        ///  Infos:
        /// public delegate BT_List&lt;BT_Dokumentanforderung&gt; SpezifischeDokumentsortierungDelegate(BT_Leben._Antrag _antrag, BT_List&lt;BT_Dokumentanforderung&gt; _daten);
        /// Sortierung der Dokumente in den Antrag bzw. an der angegebenen Stelle.
        /// nach gegebener Produktreihenfolge vornehmen
        /// </param>
        /// <param name="_reorganisiere">
        /// true:  Reorganisiere die Dokumentation, falls der Umfang geändert wird. Z.B. Sortierung, inkl. Ermittlung von Pflichtinformationsseiten? ...Pflichtinformationsseiten sind statische Seiten, die zur Erstellung von Dokumenten aufgerufen werden
        /// false: Reoganisiere nicht. Die gebene Sortierung für die Dokumentation bleibt erhalten.
        /// </param>
        /// <param name="_myPredicate">Delegate, Übergabe von Zeichenketten, die zu löschende  DokumentIDs sind und aufsummiert als Generator für Pdf aufgerufen werden.</param>
        /// <param name="_mitInhaltsverzeichnis">
        /// true:  Falls es eine diesbezügliche Druckanfrage gibt, erzeuge ein Inhaltsverzeichnis
        /// false: Unterdrücke die Erstellung des Inhaltsverzeichnisses
        /// </param>
        /// <param name="_sonderbehandlungDauerzulagenantragDelegate">
        /// Sonderbehandlung Dauerzulagenantrag - Auswahl der Dokumente
        /// </param>
        /// <returns>Kollektion von Meldungen.</returns>
		public IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdfAktionsgenerator(string _zielPdfPfad, 
			SpezifischeDokumentsortierungDelegate _sortierungsDelegate = null, 
			bool _reorganisiere = false, 
			Predicate<string> _myPredicate = null, 
			bool _mitInhaltsverzeichnis = true,  
			SonderbehandlungDokumentenAuswahlDauerzulagenantrag _sonderbehandlungDauerzulagenantragDelegate = null)
		{
			Predicate<string> aktionsberatungsbogenPredicate = null;

            // The removal predicate is only built for calls from a portfolio campaign that already
            // request the campaign advice page; otherwise it stays null and nothing is removed
            // after the reorganisation.
            if (AufrufAusBestandsaktion && Antrag.Dokumentanforderung != null)
			{
				var druckanfrage = Antrag.Dokumentanforderung.FirstOrDefault(_item => _item.DokumentID.Any(_str => _str.Equals(SeitenID.Aktionsberatungsbogen.ToString())));
				if (druckanfrage != null)
				{
					// Matches IDs that contain "beratungsbogen" but not "aktion"
					// (case-insensitive). For example, "Beratungsbogen" matches and
					// "Aktionsberatungsbogen" does not. These entries are removed after the
					// reorganisation, while the campaign advice page is kept. Null or empty IDs
					// never match.
					aktionsberatungsbogenPredicate = _item =>
					{
						if (!string.IsNullOrEmpty(_item))
						{
							if (_item.ToLowerInvariant().Contains("beratungsbogen") && !_item.ToLowerInvariant().Contains("aktion"))
							{
								return true;
							}
						
							return false;
						}
					
						return false;
					};
				}
			}
		
			// The non-short-circuit & evaluates both operands; with bool values the result is the
			// same as &&.
			if (AufrufAusBestandsaktion & _reorganisiere)
			{
			    ReorganisiereDruckAnfrageFuerAngebotAktion(_myPredicate, aktionsberatungsbogenPredicate, _sonderbehandlungDauerzulagenantragDelegate);

				if (_sortierungsDelegate != null)
				{
					var returnDokumente = new BT_List<BT_Dokumentanforderung>();
					// The delegate receives Daten.Dokumentanforderung itself. The result is copied
					// into a new list before the original is cleared, so a delegate that returns
					// the same list does not lose its entries when Clear runs. A null result keeps
					// the current order.
					var daten = _sortierungsDelegate.Invoke(Antrag, Daten.Dokumentanforderung);
				
					if (daten != null)
					{
						returnDokumente.AddRange(daten);
					
						Daten.Dokumentanforderung.Clear();
						Daten.Dokumentanforderung.AddRange(returnDokumente);
					}
				}
			}
		
			// Always called with false as the third argument, whether or not a reorganisation took
			// place.
			return ErzeugeDruckAusgabeAlsPdf(_zielPdfPfad, _mitInhaltsverzeichnis, false);
		}
	
		
		/// <summary>
        /// Umbau der Dokumentation bei geändertem Schlüssel in den kundeninfo-Dokumenten 
        /// </summary>
		/// <param name="_myPredicate">Delegate, Übergabe von Zeichenketten, die zu löschende  DokumentIDs sind und aufsummiert als Generator für Pdf aufgerufen werden.</param>
		/// <param name="_entferneAusDokumentanforderungenNachReorganisation">
		/// Nach der Dokumentreorganisation steht in der Property des Users _entferneAusDokumentanforderungenNachReorganisation noch die Seitennummer der Dokumente drin. Mit diesem Predicate kann die Seitennummer aus den Dokumentations-Dokumentenkatalogen  entfernt werden.
		/// </param>
		/// <param name="_sonderbehandlungDauerzulagenantragDelegate">
		/// Sonderbehandlung Dauerzulagenantrag
		/// </param>
        public void ReorganisiereDruckAnfrageFuerAngebotAktion(
			Predicate<string> _myPredicate, 
			Predicate<string> _entferneAusDokumentanforderungenNachReorganisation,
			SonderbehandlungDokumentenAuswahlDauerzulagenantrag _sonderbehandlungDauerzulagenantragDelegate)
		{
		    try
		    {
		        // When umfang is null, or its key matches none of the branches below, the requests
		        // are neither cleared nor rebuilt; only the steps that follow the branches are
		        // applied.
		        var umfang = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
		        List<BT_Dokumentanforderung> produktdokumentationTmp = null; 
		
		        // Requests matching the caller's predicate are captured before any branch clears
		        // the list, so they can be added back after the rebuild.
		        if (_myPredicate != null)
		        {
		            produktdokumentationTmp = Daten.Dokumentanforderung
		                .FindAll(delegate(BT_Dokumentanforderung item) { return item.DokumentID.Exists(_myPredicate); });
		        }
		    
		        if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
		        {
		            Daten.Dokumentanforderung.Clear();
		
		            //Clear alles um immer neuaufbauen zu lassen
		            SetzeKurzausgabeFuerAngebot(TAA);
		        }
		        else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.Schluessel)
		        {
		            Daten.Dokumentanforderung.Clear();
		            SetzeAusgabeAusfuehrlichesAngebot(TAA);
		        }
				else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.Schluessel)
                {
                    Daten.Dokumentanforderung.Clear();
                    var ku = this.IstBUkompass
                        ? KompassProdukt
                        : LebenProdukt; 
                    #pragma warning disable 612
                    SetzeVerbraucherinformationenGesamt(ku);
#pragma warning restore 612
                }
                else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.Schluessel)
                {
                    Daten.Dokumentanforderung.Clear();
                    SetzeAusgabeVollstaendigGemaessVVGFuerAngebot();
                }
                else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                {
                    Daten.Dokumentanforderung.Clear();
                    //AntragsProdukt enthält evtl. KT2 oder KD
                    SetzeDruckausgabeAntragAusfertigungFuerEvrador(LebenProdukt, false, true, true);
                }
                else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.Schluessel)
                {
                    Daten.Dokumentanforderung.Clear();
                    SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(TAA);
                }
                else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel)
                {
                    Daten.Dokumentanforderung.Clear();
                    SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen(TAA);
                }
                else if (umfang != null && umfang.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                {
                    // The individual scope never clears the list; it keeps the user's selection
                    // and only refreshes the notice pages.
                    var prod = LebenProdukt;
                    BT_Produkt hvProd;
     
                    if (IstHinweisseitenZumAntragErlaubt(prod, this.Antrag))
                    {
                        // A notice page counts as present when a request from the Datensatz source
                        // for this product has an ID starting with "hw" or equal to a
                        // BT_Hinweisseite name. Only then are the notice pages overwritten.
                        var hatHWRur2 = Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str =>
                                _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.Datensatz) && _docanf.ProduktID.Equals(prod.ID));
                        var hatHwUser = Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str =>
                                Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.Datensatz) && _docanf.ProduktID.Equals(prod.ID));
     
                        if (hatHWRur2 || hatHwUser)
                        {
                            //überschr. Input.Produkt.Hinweisseite -> Antrag/HV
						    SetzeHinweisseiten(Antrag, true, prod);
                        }
                    }

                    // This check filters on hvProd.ID, so the second main-insured product's
                    // pages are reset when that product carries notice pages.
                    hvProd = LebenProduktMitZweiterHV;
                    
                    if (IstZweiteHinweisseiteErlaubt(prod, hvProd, Antrag))
                    {
                        var hatHWRur2 = Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str =>
                                _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.Datensatz) && _docanf.ProduktID.Equals(hvProd.ID));
                        var hatHwUser = Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str =>
                                Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.Datensatz) && _docanf.ProduktID.Equals(hvProd.ID));
                        
                        if (hatHWRur2 || hatHwUser)
                        {
                            //überschr. HV.Produkt.Hinweisseite-> Antrag/HV
                            SetzeHinweisseiten(Antrag, true, hvProd);
                        }
                    }
                }

			    //Input-Dokumente tauchen nun doppel auf, hierbei wird wieder aufgeräumt 
		        if (produktdokumentationTmp != null)
		        {
		            // Contains avoids duplicates of the saved requests that the rebuild may have
		            // recreated. Saved requests that are missing are appended at the end of the
		            // list.
		            foreach (var ptmp in produktdokumentationTmp)
		            {
		                if (!Daten.Dokumentanforderung.Contains(ptmp))
		                    Daten.Dokumentanforderung.Add(ptmp);
		            }
		        }
		        if (_sonderbehandlungDauerzulagenantragDelegate != null)
		        {
		            string _hinweisseitenloesung = string.Empty;
                    // The out value of the delegate is not used further here.
                    _sonderbehandlungDauerzulagenantragDelegate(Antrag, out _hinweisseitenloesung);
		        }
		        if (_entferneAusDokumentanforderungenNachReorganisation != null)
		        {
					//Hinweisseite Aktionsberatungsbogen immer außerhalb des ausblendbaren Kapitel "Beratungsbogen" drucken. 1. Aktion-Usability
					if (BestandsaktionDaten != null && BestandsaktionDaten.FachlicheNummer.Equals("210") && Daten.Dokumentanforderung != null)
					{
						var vamitVonPredicate = Daten.Dokumentanforderung.FirstOrDefault(item =>
							item.DokumentID.Exists(_entferneAusDokumentanforderungenNachReorganisation));
					
						// This is the reverse of the predicate built in
						// ErzeugeDruckAusgabeAlsPdfAktionsgenerator: here an ID must contain both
						// "beratungsbogen" and "aktion" (case-insensitive). Null or empty IDs
						// never match.
						Predicate<string> aktionsberatungsbogenPredicate = item =>
						{
							if (!string.IsNullOrEmpty(item))
							{
								if (item.ToLowerInvariant().Contains("beratungsbogen") &&
									item.ToLowerInvariant().Contains("aktion"))
								{
									return true;
								}
							
								return false;
							}
						
							return false;
						};
					
						var vamitDa = Daten.Dokumentanforderung.FirstOrDefault(_item => _item.DokumentID.Exists(aktionsberatungsbogenPredicate));

						// Reordering only happens when both an entry matched by the removal
						// predicate and a campaign advice page are present; otherwise the list
						// order is left unchanged.
						if (vamitVonPredicate != null && vamitDa != null)
						{
							//sonst wäre der Eintrag am Ende der Dokumentenliste und es würde dann 
							//die Seite Beratungsunterlagen erst nach der vamit-Seite erfolgen
							var CloneableElement = vamitDa.CloneBasisObjektInZielTyp(typeof(BT_Dokumentanforderung));

							Daten.Dokumentanforderung.Remove(vamitDa);

							// The campaign advice page is re-inserted at the position of the first
							// entry matched by the removal predicate, so it ends up directly
							// before that entry; that entry is then dropped by the RemoveAll
							// below, so the advice page takes its place instead of staying at the
							// end of the list.
							Daten.Dokumentanforderung.Insert(Daten.Dokumentanforderung.IndexOf(vamitVonPredicate), CloneableElement as BT_Dokumentanforderung);
						}
					}
					if (Daten.Dokumentanforderung != null)
					{
						// This runs after the advice-page reordering, because that step needs the
						// matched entry as its insertion anchor.
						Daten.Dokumentanforderung.RemoveAll(item => item.DokumentID.Exists(_entferneAusDokumentanforderungenNachReorganisation));
					}
				}
			}
            catch (Exception e)
            {
                // Every exception is logged and swallowed, so the caller goes on to create the PDF
                // with whatever state the list was left in, which may be partly rebuilt.
                Log4BT.Fehler(BT_LogBereich.Webservice, e);
            }
        }
    }
}
