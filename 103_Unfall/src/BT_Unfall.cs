using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Unfall
{
    /// <summary>
    /// Zuständig für die Unfall Berechnung, sowie das Baukastenmodul Handwerkerschutz
    /// </summary>
    public class BT_Unfall
    {
        /// <summary>
        /// Konstante Produktname Handwerkerschutz .. wird und in der XML Datei als Produktname verwendet
        /// </summary>
        public const string HANDWERKERSCHUTZ = "HandwerkerSchutz";
        public const string HANDWERKERUNFALLSCHUTZ = "Grundfähigkeit-UnfallSchutz";

        #region Methoden

        /// <summary>
        /// setzt die versicherte Person
        /// </summary>        
        /// <param name="verkaufsprodukt">im diesem Produkt wird die versicherte person gesetzt</param>
        /// <param name="versichertePerson">die zu versichernde Person, diese wird in der BIPRO Datei hinterlegt und bei div BOs</param>
        public static void VersichertePersonSetzen(BT_Verkaufsprodukt verkaufsprodukt, BT_Person versichertePerson)
        {
            // Es wird die Deckung im BIPRO Output XML benötigt
            BT_Deckung deckung = holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);

            // die versichertePerson wird im BIPRO Ouput hinterlegt
            BT_VersichertePerson neuePerson = new BT_VersichertePerson();
            // Only the PartnerID is copied, not the person object itself.
            neuePerson.PartnerID = versichertePerson.PartnerID;
            deckung.VersichertePerson = neuePerson;
        }

        /// <summary>
        /// liefert den Beitrag des Handwerkerschutzes
        /// </summary>
        /// <param name="verkaufsprodukt">is die Klasse in der die Werte abgespeichert sind (Geselschaftsint.)</param>
        /// <returns>nullable<decimal> der Beitrag </returns>
        public static decimal? GetBeitrag(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // With no cover this throws; with an empty premium list it returns null, otherwise
            // only the first premium counts.
            List<BT_Beitrag> beitraege = holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt).Beitrag;
            if (beitraege.Count > 0)
                return beitraege[0].Betrag;
            return null;
        }

        /// <summary>
        /// liest die Grundsumme aus dem Verkaufsprodukt aus
        /// </summary>
        /// <param name="verkaufsprodukt">im diesem Produkt wird die Grundsumme gelesen</param>
        /// <returns>die Grundsumme</returns>
        public static decimal? GetGrundsumme(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Takes the first match across all SUH products and their covers, not just the one
            // named HandwerkerSchutz.
            return holeWertAusHandwerkerschutz(verkaufsprodukt, BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden);
        }

        /// <summary>
        /// liest die Höchstentschädigungssumme aus dem Verkaufsprodukt aus
        /// </summary>
        /// <param name="verkaufsprodukt">im diesem Produkt wird die Grundsumme gelesen</param>
        /// <returns>die Höchtentschädigung</returns>
        public static decimal? GetHoechstsumme(BT_Verkaufsprodukt verkaufsprodukt)
        {
            return holeWertAusHandwerkerschutz(verkaufsprodukt, BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme);
        }

        /// <summary>
        /// liefert die Aktivschadenhilfe
        /// </summary>
        /// <returns>die AHSummer</returns>
        public static decimal? GetAktivschadenHilfe()
        {
            // A fixed amount that does not depend on the product.
            return 26000;
        }
        /// <summary>
        /// liefert die Aktivschadenhilfe als Text
        /// </summary>
        /// <returns>die AHSummer</returns>
        public static string GetAktivschadenHilfeString()
        {
            return GetAktivschadenHilfe().ToString();
        }


        /// <summary>
        /// liest die Risikogruppe aus
        /// </summary>        
        /// <returns>die Risikogruppe</returns>
        public static string GetRisikogruppe()
        {
            // A fixed risk group that does not depend on the product.
            return "Gruppe B";
        }


        /// <summary>
        /// prüft, ob der Handwerkerschutz eine Dynamik besitzt
        /// </summary>
        /// <param name="verkaufsprodukt">is die Klasse in der die Werte abgespeichert sind (Geselschaftsint.)</param>
        /// <returns>true, wenn eine Dynamik vorhanden ist</returns>
        public static Boolean HatDynamik(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Only the cover's own dynamics are checked, not those stored on the SUH product.
            if (holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt).Dynamik.Count > 0)
                return true;
            return false;
        }


        /// <summary>
        /// es wird der Beitrag berechnet
        /// </summary>
        /// <param name="grundsumme">die Grundsumme mit der berechnet wird</param>
        /// <param name="dauer">Anzahl Jahre</param>
        /// <param name="zahlungsart">Die ausgewählte Zahlungsweise</param>
        /// <returns>der neue Beitrag.. mit rabatt und td elementen</returns>
        public static decimal beitragBerechnen(decimal grundsumme, int? dauer, BT_ST_Zahlungsart? zahlungsart)
        {
            // die multiplikation mit den 12 monaten erfolgt später
            decimal beitrag = monatlichenBeitragBerechnen(grundsumme, dauer, zahlungsart);

            // Die 19% (TD) werden am Ende aufgeschlagen
            // 0,19 *beitrag + beitrag
            beitrag += Math.Round(beitrag * 0.19M,2);
            return beitrag;
        }

        /// <summary>
        /// es wird der monatliche Beitrag berechnet
        /// </summary>
        /// <param name="grundsumme">die Grundsumme mit der berechnet wird</param>
        /// <param name="dauer">Anzahl Jahre</param>
        /// <param name="zahlungsart">Die ausgewählte Zahlungsweise</param>
        /// <returns>der neue Beitrag.. mit rabatt</returns>
        public static decimal monatlichenBeitragBerechnen(decimal grundsumme, int? dauer, BT_ST_Zahlungsart? zahlungsart)
        {
            decimal einJahrRabatt = 0;
            decimal bankenZahlungRabatt = 0;
            //ab drei Jahren Laufzeit gibt es einen rabatt von 10%
            if (dauer != null && dauer >= 3)
            {
                einJahrRabatt = 0.1M;
            }

            //bei Bank/Postbank EZ oder Lastschrift gibt es 2%
            if (zahlungsart == null || zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
            {
                bankenZahlungRabatt = 0.02M;
            }
            decimal beitrag = grundsumme;
            // Worked example for 10000 with direct debit and a 3-year term: 10000 * 0.019202 =
            // 192.02; less 2% (3.84) = 188.18; less 10% (18.82) = 169.36; plus 7% (11.86) =
            // 181.22; divided by 12 = 15.10 per month.
            beitrag = Math.Round(beitrag * 0.019202M, 2);
            // Each step rounds to cents before the next one runs, so reordering the discounts or
            // surcharges changes the cent result.
            beitrag -= Math.Round(beitrag * bankenZahlungRabatt, 2);
            beitrag -= Math.Round(beitrag * einJahrRabatt, 2);
            beitrag += Math.Round(beitrag * 0.07M, 2);
            // The yearly amount is only divided by 12 at the end, so the monthly figure carries
            // the rounding of every earlier step.
            beitrag = Math.Round(beitrag / 12, 2);

            return beitrag;

        }

        /// <summary>
        /// Berechnung der Abschlussprovision für das Produkt Biene Maja Kompakt
        /// </summary>
        /// <param name="taa"></param>
      public static void  berechneAbschlussProvisionBieneMajaKompakt(BT_TAA taa)
      {
            // Berechnung der Abschlussprovision
          BT_SUHVersicherung suhversicherung = holeSUHVersicherungAusDemVerkaufsprodukt(taa.Verkaufsprodukt[0]);
            // With no SUH product nothing is written, and APSumme and Lebenswert keep their old
            // values.
            if (suhversicherung == null) return;

            decimal? faktor = null;
            // Example: a monthly total of 15.10 with a 3-year term and a dynamic gives 15.10 * 26
            // = 392.60; without a dynamic, 15.10 * 22 = 332.20.
            if(suhversicherung.Dauer.LaufzeitJahre == 3)// dreijährige Laufzeit
            {
                if(suhversicherung.Dynamik.Count>0) //Progressive Kostenfreiheit
                    faktor = 26;
                else 
                    faktor = 22; //Bitte keine Dynamik
            }
            else if (suhversicherung.Dauer.LaufzeitJahre == 1)//Einjährige Laufzeit
            {
                faktor = 10;
            }

            BT_Deckung deckung = null;
            decimal? grundsumme = null;
            decimal? beitragsWert = null;
            //Monatliche Abschlussprovision berechnen 
            decimal abschlussProvisionsWert = 0;
            for (int i = 0; i < suhversicherung.Elementarprodukt.Count; i++)
            {
                deckung = suhversicherung.Elementarprodukt[i] as BT_Deckung;
                if (deckung != null)
                {
                    grundsumme = holeGrundsummeAusDeckung(deckung);
                }
                // grundsumme is not reset per cover, so a cover that is not a BT_Deckung or has no
                // base sum reuses the value from the cover before it.
                if (grundsumme != null)
                {
                    // Each cover is priced on its own with the SUH term and the TAA payment type,
                    // and the monthly amounts are added up.
                    beitragsWert = monatlichenBeitragBerechnen((decimal)grundsumme, suhversicherung.Dauer.LaufzeitJahre, taa.Zahlungsart);

                }
                //addiere den monatlichen Provisionsbeitrag
                if (beitragsWert != null)
                {
                    abschlussProvisionsWert = abschlussProvisionsWert + (decimal)beitragsWert;
                    // Resetting here keeps the amount from being added twice when the next entry
                    // yields no new premium.
                    beitragsWert = null;
                }

            }

            // die monatliche Summe wird als APSumme hinterlegt
            suhversicherung.APSumme = abschlussProvisionsWert;

            // For terms other than 1 or 3 years there is no factor, so Lebenswert equals the
            // monthly total.
            if (faktor != null)
            {
                abschlussProvisionsWert = abschlussProvisionsWert * (decimal)faktor;
            }
            //berechnete Wert in das BIPRO eintragen      
            suhversicherung.Lebenswert = abschlussProvisionsWert;    

            
      }

        /// <summary>
        /// Zeichnet einen produktbezogenen Handwerkerschutz in die Datenstruktur ein. 
        /// 
        /// e.g. HandwerkerSchutz + SalärSchutz
        /// 
        /// Aus diesem Grund liegt im Root SUHVersicherung ein HandwerkerSchutz, 
        /// welcher ggf. das gewählte weitere Produkt enthält. 
        /// 
        /// </summary>
        /// <param name="verkaufsprodukt"></param>
        public static void handwerkerSchutzHinzufuegen(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // entferne, falls vorhanden, den Handwerkerschutz
            handwerkerschutzEntfernen(verkaufsprodukt);

            // Innerhalb des Verkaufsproduktes, ist im Hauptzweig der Handwerkerschutz enthalten.
            verkaufsprodukt.Produkt.Add(CreateHandwerkerschutz(verkaufsprodukt.Produkt[0].Elementarprodukt[0]));
        }

        /// <summary>
        /// Entfernt den Handwerker und Unfallschutz
        /// </summary>
        /// <param name="verkaufsprodukt"></param>
        public static void handwerkerschutzEntfernen(BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Every BT_SUHVersicherung is removed, whatever its name, including a compact accident
            // package.
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    // The index is stepped back after removing so the next entry, which moved into
                    // this slot, is still checked.
                    verkaufsprodukt.Produkt.RemoveAt(i--);
                }
            }
        }

        /// <summary>
        /// 
        /// Liest die Grundsumme aus einer Deckung aus.
        /// 
        /// </summary>
        /// <param name="deckung"></param>
        /// <returns></returns>
        public static decimal? holeGrundsummeAusDeckung(BT_Deckung deckung)
        {
            return holeVersicherungsleistungAusDeckung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden);
        }



        /// <summary>
        /// 
        /// Erzeugt einen produktspezifischen Handwerkerschutz, die Unfalldeckung wird als Parameter übergeben.
        /// Als Produktspezifische Dynamik wird immer eine progressive Dynamik gesetzt. Leider ist mir nicht klar, 
        /// welchen Wert diese haben kann (keine Doku).. Der letzte Standard sagt, dass der Wert die Währung ist 
        /// und "substantiell" dafür nichts festgelegt ist. Oder evtl. ein Prozent ..
        /// 
        /// </summary>
        /// <param name="hv"></param>
        /// <returns></returns>
        public static BT_SUHVersicherung CreateHandwerkerschutz(BT_Elementarprodukt hv)
        {
            int? neueProgression = 5;

            // Erzeugung des bezüglich der Unfallsparte relevanten XML Produktes. 
            BT_SUHVersicherung suh = new BT_SUHVersicherung();
            suh.ID = Guid.NewGuid().ToString();

            // Innerhalb des Zweiges der Unfallsparte kommt eine Deckung.
            BT_Deckung Deckung = new BT_Deckung() { Bezeichnung = HANDWERKERUNFALLSCHUTZ};
            suh.Elementarprodukt.Add(Deckung);
            suh.Sparte = BT_ST_Sparte.Unfall_030;
            suh.Bezeichnung = HANDWERKERSCHUTZ;

            // Der Input der Deckung bezüglich der Progression des Handwerkerschutzes wird dabei 
            // ignoriert und immer 500€ in die Ausgabe geschrieben.
            setzeVersicherungssummeOderLeistungInDeckung(Deckung, BT_EnumVersicherungssummeOderLeistungBasis.Progression, "500",
                                                         BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel.Euro_EUR);

            // Dauer wird fest auf drei Jahre gesetzt
            Deckung.Dauer = new BT_Dauer();
            Deckung.Dauer.LaufzeitJahre = 3;
            // The product and the cover share one BT_Dauer object, so changing the term on one
            // changes both.
            suh.Dauer = Deckung.Dauer;


            setzeVersicherungssummeOderLeistungInDeckung(Deckung,
                                                            BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden,
                                                            "50000",
                                                            BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel.Euro_EUR);

            setzeVersicherungssummeOderLeistungInDeckung(Deckung,
                                                            BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme,
                                                            "250000",
                                                            BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel.Euro_EUR);


            //  Dynamik wird gesetzt
            BT_Dynamik dynamik = new BT_Dynamik();
            // The dynamic value is always 5, whatever the input product holds.
            dynamik.Wert = neueProgression;
            dynamik.ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01;
            Deckung.Dynamik.Add(dynamik);

            // Die Dynamik wird innerhalb Handwerkerschutz gespeichert, falls es in Zukunft nicht nur die Dynamik des Handwerkerschutzes ist.            
            suh.Dynamik.Add(dynamik);

            // Es wird der Start des Produktes aus dem Input extrahiert.
            Deckung.Beginn = hv.Beginn;
            suh.Beginn = hv.Beginn;

                
            if (hv.Beginn_DateTime.HasValue)
            {
                // The end date is only set when a start date exists; it is the start plus the
                // fixed 3 years.
                Deckung.Ablauf_DateTime = hv.Beginn_DateTime.Value.AddYears(Deckung.Dauer.LaufzeitJahre.Value);
                suh.Ablauf_DateTime = Deckung.Ablauf_DateTime;
            }


            // Zahlungsweise wird zurzeit auf alle sechs Monate fixiert.
            Deckung.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;

            suh.GewuenschteZahlungsweise = Deckung.GewuenschteZahlungsweise;
            return suh;
        }

        /// <summary>
        /// 
        /// Die Berechnung des Beitrages wird über das Biprolayout gesetzt. 
        /// 
        /// </summary>
        /// <param name="verkaufsprodukt"></param>
        /// <param name="betrag"></param>
        /// <param name="zahlungsart"></param>
        public static void  setzeBeitragFuerHandwerkerschutzInBIPRO(BT_Verkaufsprodukt verkaufsprodukt, decimal betrag, BT_ST_Zahlungsart? zahlungsart)
        {
            // Es wird die Deckung im BIPRO Output XML benötigt
            BT_Deckung deckung = holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);

            // Die Deckung liegt im XML an dieser Stelle. 
            if (deckung != null)
            {
                
                // Bisher unbestätigter Wert innerhalb des XMLs.
                if (holeVersicherungsleistungAusDeckung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden) != null)
                {
                    // All previous premiums are cleared so that GetBeitrag, which reads index 0,
                    // sees only this amount.
                    deckung.Beitrag.RemoveAll(e => true);

                    BT_Beitrag b = new BT_Beitrag();
                    b.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                    b.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                    b.Betrag = betrag;
                    deckung.Beitrag.Add(b);
                    deckung.GewuenschteZahlungsweise = b.Zahlungsweise;

                    // The match is by name, so a SUH product with a different name gets no premium
                    // here.
                    BT_Produkt handwerkerschutz = verkaufsprodukt.Produkt.FirstOrDefault(x => x.Bezeichnung == HANDWERKERSCHUTZ);
                    if (handwerkerschutz != null)
                    {
                        // der Beitrag wird auch noch im HW-Schutz gesetzt
                        handwerkerschutz.Beitrag = deckung.Beitrag;
                        handwerkerschutz.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                    }
                }
            }
        }

        #endregion

        #region private Hilfsmethoden

        /// <summary>
        /// setzt eine Versicherungssumme oder Leistung in der Deckung
        /// </summary>        
        public static void setzeVersicherungssummeOderLeistungInDeckung(
            BT_Deckung ep,
            BT_EnumVersicherungssummeOderLeistungBasis ArtID, string Wert,
            BT_ST_Werteinheit werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, BT_ST_Waehrungsschluessel? Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR)
        {
            // In eine beliebige Leistung (denke hier im Unfallkontext an die _Depotentschaedigungssumme), wird ein Eintrag, dass dort 
            // der Risikortarif relevant.
            var neuerEintrag = new BT_VersicherungssummeOderLeistung();
            neuerEintrag.ArtID = ArtID;
            // Convert.ToDecimal uses the current culture, so a decimal string such as "0,5" or
            // "0.5" is read differently depending on locale; whole numbers are not affected.
            neuerEintrag.Wert = Convert.ToDecimal(Wert);
            neuerEintrag.Werteinheit = werteinheit;
            neuerEintrag.Waehrung = Waehrung;

            // The new entry is built first but thrown away if the cover is null, so a null cover
            // does nothing.
            if (ep == null)
                return;

            // Zuerst wird der Wert für die versicherung entfert, damit er nicht doppelt bzw dreifach da steht.
            // ansonsten macht das von hinten nach vorne schon Sinn..
            for (int i = 0; i < ep.VersicherungssummeOderLeistung.Count; i++)
            {
                if (ep.VersicherungssummeOderLeistung[i].ArtID == ArtID)
                {
                    // Older entries with the same ArtID are removed first, so each ArtID appears
                    // at most once after the add.
                    ep.VersicherungssummeOderLeistung.RemoveAt(i--);
                }

            }
            // ArtID als Key ist im XML eindeutig.
            ep.VersicherungssummeOderLeistung.Add(neuerEintrag);
        }

        /// <summary>
        /// liest die Versicherungssumme aus der Deckung aus
        /// </summary>
        public static decimal? holeVersicherungsleistungAusDeckung(BT_Deckung ep, BT_EnumVersicherungssummeOderLeistungBasis ArtID)
        {
            // die Summe wird explizit per null-Check behandelt
            if (ep == null)
                return null;

            decimal? weiterEintragen = null;
            for (int i = 0; i < ep.VersicherungssummeOderLeistung.Count; i++)
            {
                if (ep.VersicherungssummeOderLeistung[i].ArtID == ArtID)
                {
                    weiterEintragen = ep.VersicherungssummeOderLeistung[i].Wert;
                    break;
                }

            }
            return weiterEintragen;
        }



        /// <summary>
        /// eine abstrakte Methode um Werte aus dem Handwerkerschutz zu holen
        /// </summary>
        /// <param name="verkaufsprodukt">im diesem Produkt wird der Wert gesetzt</param>
        /// <param name="artID">gibt an welches Element geholt werden soll</param>
        /// <returns></returns>
        public static decimal? holeWertAusHandwerkerschutz(BT_Verkaufsprodukt verkaufsprodukt, BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    for (int j = 0; j < verkaufsprodukt.Produkt[i].Elementarprodukt.Count; j++)
                    {
                        if (verkaufsprodukt.Produkt[i].Elementarprodukt[j] is BT_Deckung)
                        {
                            for (int k = 0; k < verkaufsprodukt.Produkt[i].Elementarprodukt[j].VersicherungssummeOderLeistung.Count; k++)
                            {
                                if (verkaufsprodukt.Produkt[i].Elementarprodukt[j].VersicherungssummeOderLeistung[k].ArtID == artID)
                                {
                                    return verkaufsprodukt.Produkt[i].Elementarprodukt[j].VersicherungssummeOderLeistung[k].Wert;
                                }
                            }

                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// eine private Hilfsmethode
        /// </summary>
        /// <param name="verkaufsprodukt">im diesem Produkt wird die Deckung geholt</param>
        /// <returns>Deckung</returns>
        public static BT_Deckung holeDeckungAusDemVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            BT_Deckung deckung = null;
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    for (int j = 0; j < verkaufsprodukt.Produkt[i].Elementarprodukt.Count; j++)
                    {
                        if (verkaufsprodukt.Produkt[i].Elementarprodukt[j] is BT_Deckung)
                        {
                            deckung = verkaufsprodukt.Produkt[i].Elementarprodukt[j] as BT_Deckung;
                            break;
                        }
                    }
                }
                if (deckung != null)
                    break;
            }

            return deckung;
        }

        /// <summary>
        /// Die private Methode Holt die SUHversicherung aus dem Verkaufsprodukt
        /// </summary>
        /// <param name="verkaufsprodukt">im diesem Produkt wird das SUHVersicherung geholt</param>
        /// <returns> SUHVersicherung</returns>
        public static BT_SUHVersicherung holeSUHVersicherungAusDemVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    // Only the first SUH product is returned; any others are ignored.
                    return verkaufsprodukt.Produkt[i] as BT_SUHVersicherung;
                }
            }
            return null;
        }

        /// <summary>
        /// kontrolliert ob ein Element enthalten ist
        /// 
        /// </summary>
        /// <param name="verkaufsprodukt"></param>
        /// <returns></returns>
        public static bool enthaeltHandwerkerschutz(BT_Verkaufsprodukt verkaufsprodukt)
        {
            if (verkaufsprodukt == null)
                return false;
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    // True only for a SUH product with this exact name that also holds at least
                    // one cover.
                    if (verkaufsprodukt.Produkt[i].Bezeichnung == HANDWERKERSCHUTZ)
                    {
                        for (int j = 0; j < verkaufsprodukt.Produkt[i].Elementarprodukt.Count; j++)
                        {
                            if (verkaufsprodukt.Produkt[i].Elementarprodukt[j] is BT_Deckung)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Im Rahmen des Release 3.1 wird das Unfall-Produkt überarbeitet. 
        /// Es besitzt andere Deckungen und auch die Berechnung findet in einer neuen Dateistruktur statt.
        /// Grund sind neue Deckungen. 
        /// </summary>
        public static BT_SUHVersicherung CreateUnfallKompakt(Boolean _zahlungsArt = false, string _versichertePersonPartnerId = null, BT_TAA _taa = null)
        {
            BT_List<BT_Steuer> _steuerListe = new BT_List<BT_Steuer>();
            //Steuer
            _steuerListe.Add(new BT_Steuer()
            {
                ArtID = BT_ST_Steuerart.Versicherungsteuer_1,
                Betrag = 19
            });

            BT_List<BT_Beitrag> _beitragsListe = new BT_List<BT_Beitrag>();
            // true selects the lower premium of 10.97, false selects 11.20; both are half-yearly
            // and carry the 19% tax entry.
            if (_zahlungsArt)
            {
                _beitragsListe.Add(new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                    Betrag = 10.97M,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2,
                    Steuer = _steuerListe
                });
            }
            else
            {
                _beitragsListe.Add(new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                    Betrag = 11.2M,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2,
                    Steuer = _steuerListe
                });
            }
            BT_List<BT_VersicherungssummeOderLeistung> _versSummenListe = new BT_List<BT_VersicherungssummeOderLeistung>();
            _versSummenListe.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden,
                Wert = 100000,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });
            _versSummenListe.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme,
                Wert = 350000,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });
            _versSummenListe.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Progression,
                Wert = 350,
                Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
            });

            //   KinderUnfall
            BT_SUHVersicherung suhVersicherung = new BT_SUHVersicherung();
            suhVersicherung.Sparte = BT_ST_Sparte.Unfall_030;
            suhVersicherung.Bezeichnung = "UnfallKompakt";
            suhVersicherung.ID = Guid.NewGuid().ToString();
            suhVersicherung.Dauer = new BT_Dauer() { LaufzeitJahre = 3 };


                //   KrankenhausTagegeld
                //   Kosmetische OP                               
                //   Bergungskosten                                                              
                //  Überführungskosten        

            //_versSummenListe  HHSumme=100.000,00 € ; LI=350.000,00 € ; 350,00 €

            if (_versichertePersonPartnerId != null)
            {
                BT_Deckung kinderUnfall = new BT_Deckung() { ArtID = BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309 };
                kinderUnfall.Bezeichnung = "KinderUnfall";
                // Only the child accident cover carries the premium; the other covers have sums
                // but no premium.
                kinderUnfall.Beitrag = _beitragsListe;
                kinderUnfall.VersicherungssummeOderLeistung = _versSummenListe;
                kinderUnfall.VersichertePerson = new BT_VersichertePerson() { PartnerID = _versichertePersonPartnerId };

                suhVersicherung.Elementarprodukt.Add(kinderUnfall);

            }

            //  KrankenhausTagegeld  
            BT_List<BT_VersicherungssummeOderLeistung> _list1 = new BT_List<BT_VersicherungssummeOderLeistung>();
            _list1.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld,
                Wert = 15,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });

            if (_versichertePersonPartnerId != null)
            {
                BT_Deckung krankenhaustagegeld = new BT_Deckung() { ArtID = BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303 };
                krankenhaustagegeld.VersicherungssummeOderLeistung = _list1;
                krankenhaustagegeld.VersichertePerson = new BT_VersichertePerson() { PartnerID = _versichertePersonPartnerId }; ;
                suhVersicherung.Elementarprodukt.Add(krankenhaustagegeld);
            }

            //  Kosmetische Operation
            BT_List<BT_VersicherungssummeOderLeistung> _list2 = new BT_List<BT_VersicherungssummeOderLeistung>();
            _list2.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                Wert = 5000,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });

            if (_versichertePersonPartnerId != null)
            {
                BT_Deckung kosmetischeOP = new BT_Deckung() { ArtID = BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306 };
                kosmetischeOP.VersicherungssummeOderLeistung = _list2;
                kosmetischeOP.VersichertePerson = new BT_VersichertePerson() { PartnerID = _versichertePersonPartnerId };
                suhVersicherung.Elementarprodukt.Add(kosmetischeOP);
            }

            //  Bergungskosten 
            BT_List<BT_VersicherungssummeOderLeistung> _list3 = new BT_List<BT_VersicherungssummeOderLeistung>();
            _list3.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                Wert = 25000,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });

            if (_versichertePersonPartnerId != null)
            {
                BT_Deckung bergungsKosten = new BT_Deckung() { ArtID = BT_EnumDeckungBasis.UnfallBergungskosten_0307 };
                bergungsKosten.VersicherungssummeOderLeistung = _list3;
                bergungsKosten.VersichertePerson = new BT_VersichertePerson() { PartnerID = _versichertePersonPartnerId }; ;
                suhVersicherung.Elementarprodukt.Add(bergungsKosten);
            }

            //  Überführungskosten
            BT_List<BT_VersicherungssummeOderLeistung> _list4 = new BT_List<BT_VersicherungssummeOderLeistung>();
            _list4.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag,
                Wert = 15,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
            });

            if (_versichertePersonPartnerId != null)
            {
                // This entry is labelled as transfer costs, but it uses the rooming-in cover type
                // and a per-day value of 15.
                BT_Deckung UeberfuehrungsKosten = new BT_Deckung() { ArtID = BT_EnumDeckungErweitert.UnfallRoomingInFuer_0399 };
                UeberfuehrungsKosten.VersicherungssummeOderLeistung = _list4;
                UeberfuehrungsKosten.VersichertePerson = new BT_VersichertePerson() { PartnerID = _versichertePersonPartnerId };
                suhVersicherung.Elementarprodukt.Add(UeberfuehrungsKosten);
            }


            return suhVersicherung;

        }
        #endregion

    }
}
