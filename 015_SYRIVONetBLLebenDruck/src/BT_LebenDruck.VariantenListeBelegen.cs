/*
 * Chooses, for one print request, the ELMEVEX template file and the filler method that builds the
 * page variants. The choice comes from the first ID of the first entry in
 * Daten.Dokumentanforderung. variantenListeBelegen compares that ID string with the names of
 * BT_Enumerationen.SeitenID members. For the offer, progression, explanation and proposal pages it
 * then runs a fixed order of product-type checks on _elProdHv or _hvProd, and the first check that
 * holds picks the filler. The chosen filler and this method share the fields m_variantenListe,
 * m_inhaltsverzeichnis and m_elmevexDateiName, which this method only sets or appends to and never
 * clears. A caller runs variantenListeBelegen first and then reads the results through the three
 * properties at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{ 
  /// <summary>
  /// Klasse die die Aufgabe übernimmt die ELMEVEX Dateien für die Lebenversichgerungen
  /// zu bestimmen und etwaige Sonderfälle abzufangen.
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {

    /// <summary>
    /// Diese Methode ermittelt welche Form von ELMEVEX-Dateien bearbeitet werden 
    /// sollen. Je nach Fall werden eine oder mehrere ELMEVEX-Dateien zugewiesen.
    /// In jedem Fall wird eine Liste mit Namen von ELMEVEX-Dateien ermittelt.
    /// Anschließend erfolgt je nach ELMEVEX-Datei die Belegung.
    /// </summary>
#pragma warning disable 1591
    public void variantenListeBelegen()
    {
        // With a null or empty request list, no page ID is examined and control goes to the final
        // else, where the module name or Fehlerseite decides the page. Only element 0 of
        // Dokumentanforderung is ever read, so any further requests in the list have no effect
        // here.
        if (Daten.Dokumentanforderung != null && Daten.Dokumentanforderung.Count > 0)
        {
            // With a null DokumentID none of the branches below runs. The method then returns
            // without setting m_elmevexDateiName or adding anything, and ElmevexDateiName keeps
            // whatever value the field held before. Every test below reads DokumentID[0], so the
            // list needs at least one entry. Each Equals call is an ordinal, case-sensitive
            // comparison with the SeitenID member name, so an ID that differs only in letter case
            // matches nothing and ends at Fehlerseite.
            if (Daten.Dokumentanforderung[0].DokumentID != null)
            {
                // Every branch below sets m_elmevexDateiName before filling the variants, so the
                // template name always matches the filler that ran. The early-return branches here
                // are checked first and skip the whole if/else chain that follows.
                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.ZusatzinfoSeite).ToString()))
                {
                    // The additional-info page has its own template BT_Leben_X and a single filler
                    // that ignores the product type. The return stops the later ID comparisons
                    // from running.
                    m_elmevexDateiName = "BT_Leben_X.elmevex";
                    seiteZusatzInfoParagraph1Und2();
                    return; 
                }

                // Serial offers use their own template and filler and skip the product checks that
                // the offer page applies further down.
                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Serienangebot).ToString()))
                {
                    m_elmevexDateiName = "Serienangebot.elmevex";
                    Serienangebot();
                    return;
                }

                // The reinvestment offer page always uses template BT_Leben_W and
                // angebotWiederanlage, whatever the product is.
                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.WiederanlageRP).ToString()))
                {
                    m_elmevexDateiName = "BT_Leben_W.elmevex";
                    angebotWiederanlage();
                    return;
                }

                // The proposal page sets its template before any product check. If none of the
                // checks below holds, as for the ZulagenRente and FG products named in the closing
                // comments, no proposal filler runs and the method still ends with the template
                // name set. It ends because the else chain that follows belongs to this if.
                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Absicherungsvorschlag).ToString()))
                {
                    m_elmevexDateiName = "Absicherung.elmevex";
                    #region Fallunterscheudungen
                    // NES is tested first, so a product that would also pass a later check, such
                    // as IstBieneMaja, still gets the NES proposal.
                    if (_elProdHv.IstNES())
                    {
                        //a.	NES-LV
                        AbsicherungsvorschlagSSH();
                        return;
                    }
                    // Biene Maja comes before the IBU/SBU/SGU group and the pension checks, so it
                    // takes precedence over all of them on this page.
                    if (_elProdHv.IstBieneMaja())
                    {
                        //e.	Biene Maja
                        AbsicherungsvorschlagBieneMaja();
                        return;
                    }
                    //Reihenfolge muss so sein, da auch IBA im SBU-Fall vorhanden ist aber von IBU, SBU identifiziert werden kann
                    //Da dieser vor IBA kommt landet man nicht im IBA-Fall
                    if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                    {
                        //c.	SBU-, SGU-, IBU-
                        AbsicherungsvorschlagIBU_SBU_IBA();
                        // The return keeps an IBU/SBU/SGU product from also being tested against
                        // the pension types below.
                        return;
                    }
                    // The pension checks from here on ask _hvProd rather than _elProdHv, which the
                    // offer, progression and explanation chains query. For care they use
                    // IstPflegeRente, where those chains use IstPflegeTarif. Changing one chain
                    // therefore does not change the others.
                    if (_hvProd.IstBasisRente())
                    {
                        //i.	Basisrente
                        AbsicherungsvorschlagBasisRente();
                        return;
                    }
                    // IstBasisRente is tested before IstRententarif. A product for which both hold
                    // therefore gets the Basisrente proposal and never reaches
                    // AbsicherungsvorschlagPrivatRente.
                    if (_hvProd.IstRententarif())
                    {
                        //k.	Andere Rentenangebote
                        AbsicherungsvorschlagPrivatRente();
                        return;
                    }
                    // This is the last proposal check. A product that passes none of the tests
                    // leaves this branch with no filler run, and m_elmevexDateiName stays at
                    // Absicherung.elmevex.
                    if (_hvProd.IstPflegeRente())
                    {
                        //l.	Pflegerente
                        AbsicherungsvorschlagPflegeRente();
                        return;
                    }
                    //j.	ZulagenRente
                    //    Hier ist bisher kein Absicherungsvorschlag vorhanden.
                    //h.	FG-Produkte
                    //Hier ist bisher kein Absicherungsvorschlag vorhanden.
                    #endregion
                }
                else
                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Angebot).ToString()))
                    {
                        // The offer page uses template BT_Leben_A, which Anschreiben,
                        // Inhaltsverzeichnis and every Fehlerseite fallback also use. Here every
                        // product reaches some filler, since angebotsSeitePrivatLeben runs when no
                        // specific check matches.
                        m_elmevexDateiName = "BT_Leben_A.elmevex";
                        #region Fallunterscheidungen
                        // The order is NES, Kapitalisierungstarif, VWL, Biene Maja,
                        // Bestattungsvorsorge, ZulagenRente, Basisrente, Rententarif, Pflege and
                        // then the IBU/SBU/SGU group, and the first true check wins. For example,
                        // a product passing both IstVWL and IstBieneMaja gets
                        // angebotsSeiteVwlTarife.
                        if (_elProdHv.IstNES())
                        {
                            //a.	NES-LV
                            angebotsSeiteSSH();
                            return;
                        }
                        // Kapitalisierungstarif is tested only after NES, so an NES product that
                        // is also a Kapitalisierungstarif shows the NES offer.
                        if (_elProdHv.IstKapitalisierungstarif())
                        {
                            //b.	Kapitalisierungsstarif        
                            angebotsSeiteKapitalisierungsatarif();
                            return;
                        }
                        if (_elProdHv.IstVWL())
                        {
                            //c.	VWL und verw. Produkte    
                            angebotsSeiteVwlTarife();
                            return;
                        }
                        if (_elProdHv.IstBieneMaja())
                        {
                            //d.	Biene Maja Produkte        
                            angebotsSeiteBieneMaja();
                            return;
                        }
                        // Bestattungsvorsorge comes after Biene Maja on this page. The explanation
                        // chain further down tests them the other way round, which matters only
                        // for a product that passes both checks.
                        if (_elProdHv.IstBestattungsvorsorge())
                        {
                            //e.	Sterbegeld                
                            angebotsSeiteBestattungsvorsorge();
                            return;
                        }
                        // ZulagenRente and Basisrente are tested before the general IstRententarif
                        // check. Otherwise a product that also counts as a Rententarif would get
                        // the generic pension offer instead of its own page.
                        if (_elProdHv.IstZulagenRente())
                        {
                            //j.	ZulagenRente              
                            angebotsSeiteZulagenRente();
                            return;

                        }
                        if (_elProdHv.IstBasisRente())
                        {
                            //i.	Basisrente
                            angebotsSeiteBasisRente();
                            return;

                        }
                        if (_elProdHv.IstRententarif())
                        {
                            //k.	Andere Rentenangebot    
                            angebotsSeitePrivateRente();
                            return;

                        }
                        // The care test here is IstPflegeTarif on _elProdHv, not the
                        // IstPflegeRente test on _hvProd that the proposal chain uses.
                        if (_elProdHv.IstPflegeTarif())
                        {
                            //l.	Pflegerente
                            angebotsSeitePflegeRente();
                            return;

                        }
                        // On this page the IBU/SBU/SGU group is tested after all pension types,
                        // whereas the proposal chain tests it before them. A product that passes
                        // both a pension check and this group therefore gets a pension offer but
                        // an IBU/SBU/IBA proposal.
                        if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                        {
                            // This group has no case comment of its own, but its filler name
                            // matches the proposal, progression and explanation fillers for the
                            // same group.
                            angebotsSeiteIBU_SBU_IBA();
                            return;
                        }
                        //g.	FG-Produkte
                        //m.	Andere Vorsorgetarife
                        angebotsSeitePrivatLeben();
                        // Reaching this point means no specific product check matched, so the
                        // generic private life offer is used as the catch-all.
                        return;
                        #endregion
                    }
                    else
                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Verlaufswerte).ToString()))
                        {
                            // The progression-values page uses template BT_Leben_B and the same
                            // product order as the offer page. It is written as an if/else chain
                            // without returns, so the empty-list check after the chain runs for
                            // every product.
                            m_elmevexDateiName = "BT_Leben_B.elmevex";
                            #region Fallunterscheidung
                            // NES comes first here too, and the final else sends any unmatched
                            // product to verlaufsWerteSeitePrivatLeben, so exactly one progression
                            // filler runs per call.
                            if (_elProdHv.IstNES())
                            {
                                //a.	NES-LV
                                verlaufsWerteSeiteSSH();
                            }
                            else
                                if (_elProdHv.IstKapitalisierungstarif())
                                {
                                    //b.	Kapitalisierungstarife
                                    verlaufsWerteSeiteKapitalisierungstarif();
                                }
                                else
                                    if (_elProdHv.IstVWL())
                                    {
                                        //c.	VWL
                                        verlaufsWerteSeiteVwlTarife();
                                    }
                                    else
                                        if (_elProdHv.IstBieneMaja())
                                        {
                                            //d.	Biene Maja
                                            verlaufsWerteSeiteBieneMaja();
                                        }
                                        else
                                            if (_elProdHv.IstBestattungsvorsorge())
                                            {
                                                //e.	Sterbegeld
                                                verlaufsWerteSeiteBestattungsvorsorge();
                                            }
                                            else
                                                if (_elProdHv.IstZulagenRente())
                                                {
                                                    //j.	ZulagenRente
                                                    verlaufsWerteSeiteZulagenRente();
                                                }
                                                else
                                                    if (_elProdHv.IstBasisRente())
                                                    {
                                                        //i.	Basisrente
                                                        verlaufsWerteSeiteBasisRente();

                                                    }
                                                    else
                                                        if (_elProdHv.IstRententarif())
                                                        {
                                                            //k.	Andere Rentenangebot
                                                            verlaufsWerteSeitePrivateRente();
                                                        }
                                                        else
                                                            if (_elProdHv.IstPflegeTarif())
                                                            {
                                                                //l.	Pflegerente
                                                                verlaufsWerteSeitePflegeRente();
                                                            }
                                                            else
                                                                if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                                                                {
                                                                    //o.	Berufsunfähigkeits-/ -sorge und Grundfähigkeitsversicherung
                                                                    verlaufsWerteSeiteIBU_SBU_IBA();
                                                                }
                                                                else
                                                                {
                                                                    //g.	FG-Produkte
                                                                    //m.	Andere Vorsorgetarife
                                                                    verlaufsWerteSeitePrivatLeben();
                                                                }
                            #endregion
                            // This is the fallback when m_variantenListe is still empty after the
                            // progression filler. Nothing in this method clears the list, so the
                            // count also includes entries that were present before the call. The
                            // fallback appears only when the list was empty beforehand and the
                            // filler added nothing.
                            if (m_variantenListe.Count == 0)
                            {
                                // The group is named "Fehler". It is given the report variant
                                // number 99999 as it stands and is marked to start on a new page.
                                BT_DruckInfoGruppen verlaufswerteGruppe = new BT_DruckInfoGruppen("Fehler");
                                verlaufswerteGruppe.VariantenNrInReport = 99999;
                                verlaufswerteGruppe.BausteinAufNeuerSeite = true;
                                // The group's only element is a "BlockZeilen" block tagged with
                                // BT_BausteinZusatzInfo.Hinweis. Which entry AddDeleteZeile
                                // receives depends on the tariff ending tested below.
                                BT_DruckInfoErweitert p = new BT_DruckInfoErweitert("BlockZeilen");
                                p.ZusatzInfo = BT_BausteinZusatzInfo.Hinweis;

                                // TarifEndung(_elProdHv, 2) is evaluated twice with the same
                                // arguments. When it returns 2 or 12, the first argument passed to
                                // AddDeleteZeile is 0. Any other result, for example 5, passes 1.
                                // The second argument is 1 in both cases.
                                if (TarifEndung(_elProdHv, 2) == 2 || TarifEndung(_elProdHv, 2) == 12)
                                {
                                    p.AddDeleteZeile(0, 1);
                                }
                                else
                                {
                                    p.AddDeleteZeile(1, 1);
                                }
                                // The block is added to the group before the group joins
                                // m_variantenListe, so the group is complete when it enters the
                                // shared list.
                                verlaufswerteGruppe.AddGruppeelemente(p);
                                m_variantenListe.Add(verlaufswerteGruppe);
                                // A table-of-contents entry titled "Verlaufswerte" with
                                // EintragAnzeigen set is created, so the fallback page is still
                                // listed in the contents.
                                BT_Inhaltsverzeichnis inh = new BT_Inhaltsverzeichnis();
                                inh.Inhalt = "Verlaufswerte";
                                inh.EintragAnzeigen = true;
                                // The same BT_Inhaltsverzeichnis object is stored on the group and
                                // added to m_inhaltsverzeichnis. A later change to it is therefore
                                // seen through both.
                                verlaufswerteGruppe.Inhaltsverzeichnis = inh;
                                m_inhaltsverzeichnis.Add(inh);
                            }
                        }
                        else
                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.ErlaeuterungenHinweise).ToString()))
                            {
                                /* Zuweisung der Sätze. Methoden in BT_LebenBasis */
                                //a.	NES-LV
                                m_elmevexDateiName = "BT_Leben_C.elmevex";

                                #region Fallunrerscheidung
                                // The explanations page uses template BT_Leben_C and runs two
                                // chains with the same product order: first an explanation filler,
                                // then a notes filler for the same product type. Here
                                // Bestattungsvorsorge is tested before Biene Maja, the reverse of
                                // the offer and progression order. A product that passes both
                                // checks gets the Bestattungsvorsorge texts here but the Biene
                                // Maja offer and progression pages.
                                if (_elProdHv.IstNES())
                                {
                                    // Each chain ends in an else that sends unmatched products to
                                    // the PrivatLeben filler, so exactly one explanation filler
                                    // and one notes filler run per call.
                                    erlaeuterungSeiteSSH();
                                }
                                else
                                    if (_elProdHv.IstKapitalisierungstarif())
                                    {
                                        //  c.	Kapitalisierungsstarif
                                        erlaeuterungSeiteKapitalisierungstarif();
                                    }
                                    else
                                        if (_elProdHv.IstVWL())
                                        {
                                            //d.	VWL
                                            erlaeuterungSeiteVwlTarife();
                                        }
                                        else
                                            if (_elProdHv.IstBestattungsvorsorge())
                                            {
                                                //e.	Sterbegeld                              
                                                erlaeuterungSeiteBestattungsvorsorge();
                                            }
                                            else
                                                if (_elProdHv.IstBieneMaja())
                                                {
                                                    //entsprechend Kennzeichen besser Produktart
                                                    erlaeuterungSeiteBieneMajaVermoegensaufbau();
                                                }
                                                else
                                                    if (_elProdHv.IstZulagenRente())
                                                    {
                                                        //j.	ZulagenRente
                                                        erlaeuterungSeiteZulagenRente();
                                                    }
                                                    else
                                                        if (_elProdHv.IstBasisRente())
                                                        {
                                                            //i.	Basisrente
                                                            erlaeuterungSeiteBasisRente();
                                                        }
                                                        else
                                                            if (_elProdHv.IstRententarif())
                                                            {
                                                                //k.	Andere Rentenangebot
                                                                erlaeuterungSeitePrivateRente();
                                                            }
                                                            else
                                                                if (_elProdHv.IstPflegeTarif())
                                                                {
                                                                    //	l.	Pflegerente
                                                                    erlaeuterungSeitePflegeRente();
                                                                }
                                                                else
                                                                    if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                                                                    {
                                                                        //   m.	BU/IBA                            
                                                                        erlaeuterungSeiteIBU_SBU_IBA();
                                                                    }
                                                                    else
                                                                    {
                                                                        //g.	FG-Produkte
                                                                        //m.	Andere Vorsorgetarife
                                                                        erlaeuterungSeitePrivatLeben();
                                                                    }
                                #endregion

                                /* Zuweisung der Vorbehaltstexte in zudem Kapitel*/
                                #region Fallunterscheidung
                                if (_elProdHv.IstNES())
                                {
                                    //a.	NES-LV
                                    hinweisSeiteSSH();
                                }
                                else
                                    if (_elProdHv.IstKapitalisierungstarif())
                                    {
                                        //c.	Kapitalisierungsstarif
                                        hinweisSeiteKapitalisierungstarif();
                                    }
                                    else
                                        if (_elProdHv.IstVWL())
                                        {
                                            //d.	VWL
                                            hinweisSeiteVwlTarife();
                                        }
                                        else
                                            if (_elProdHv.IstBestattungsvorsorge())
                                            {
                                                //e.	Sterbegeld                              
                                                hinweisSeiteBestattungsvorsorge();
                                            }
                                            else
                                                if (_elProdHv.IstBieneMaja())
                                                {
                                                    //entsprechend Kennzeichen besser Produktart
                                                    hinweisSeiteBieneMajaVermoegensaufbau();
                                                }
                                                else
                                                    if (_elProdHv.IstZulagenRente())
                                                    {
                                                        //j.	ZulagenRente
                                                        hinweisSeiteZulagenRente();
                                                    }
                                                    else
                                                        if (_elProdHv.IstBasisRente())
                                                        {
                                                            //i.	Basisrente
                                                            hinweisSeiteBasisRente();
                                                        }
                                                        else
                                                            if (_elProdHv.IstRententarif())
                                                            {
                                                                //k.	Andere Rentenangebot
                                                                hinweisSeitePrivateRente();
                                                            }
                                                            else
                                                                if (_elProdHv.IstPflegeTarif())
                                                                {
                                                                    //	l.	Pflegerente
                                                                    hinweisSeitePflegeRente();
                                                                }
                                                                else
                                                                    if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                                                                    {
                                                                        //   m.	BU/IBA                        
                                                                        hinweisSeiteIBU_SBU_IBA();
                                                                    }
                                                                    else
                                                                    {
                                                                        //g.	FG-Produkte
                                                                        //m.	Andere Vorsorgetarife
                                                                        hinweisSeitePrivatLeben();
                                                                    }
                                #endregion
                                /* Zuweisung der Vorbehaltstexte in zudem Bieme Maja Vorbehalt*/
                                if (_todProd != null && 
                                    _hvProd.IstHauptversicherungBieneMaja())
                                {
                                    // These risk texts are added in addition to the texts from the
                                    // two chains, and only after both have run. The condition
                                    // needs a non-null _todProd and asks _hvProd through
                                    // IstHauptversicherungBieneMaja. That is a different test from
                                    // IstBieneMaja on _elProdHv, so either can hold without the
                                    // other.
                                    erlaeuterungSeiteBieneMajaRisiko(_todProd);
                                    // The explanation call comes before the notes call, the same
                                    // order used by the two product chains above.
                                    hinweisSeiteBieneMajaRisiko(_todProd);
                                }
                            }
                            else
                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.AufwandsLeistungsrechnung).ToString()))
                                {
                                    // The expense and benefit calculation exists only for
                                    // ZulagenRente and Basisrente, with ZulagenRente tested first.
                                    // For any other product the template BT_Leben_F is set and no
                                    // filler runs, and unlike the progression page there is no
                                    // empty-list fallback.
                                    m_elmevexDateiName = "BT_Leben_F.elmevex";

                                    #region Fallunterscheidung
                                    if (_elProdHv.IstZulagenRente())
                                    {
                                        //j.	ZulagenRente
                                        AufwandsUndLeistungsrechnungZulagenRente();
                                    }
                                    else
                                        if (_elProdHv.IstBasisRente())
                                        {
                                            //BasisRente
                                            AufwandsUndLeistungsrechnungBasisRente();

                                        }
                                    #endregion
                                }
                                else
                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Anschreiben).ToString()))
                                    {

                                        // The cover letter reuses the offer template BT_Leben_A
                                        // but has its own filler, with no product distinction.
                                        m_elmevexDateiName = "BT_Leben_A.elmevex";
                                        anschreiben();
                                    }
                                    else
                                    {
                                        // The remaining page IDs form one long if/else chain. The
                                        // first test that matches wins, and only the final else
                                        // reaches Fehlerseite.
                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.DatenschutzInfoKV).ToString()))
                                        {
                                            // The KV data-protection page has its own template
                                            // BT_Leben_D, and its notes filler runs for any
                                            // product.
                                            m_elmevexDateiName = "BT_Leben_D.elmevex";
                                            hinweisSeiteKrankenversicherung();
                                        }
                                        else
                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.XDokumente_Leben_BFM).ToString()))
                                            {
                                              // This is the only branch in the chain that appends
                                              // to m_variantenListe here instead of calling a
                                              // filler of this class. The X130 form pages come
                                              // from the shared AllgemeinDruckFormulare helper.
                                              m_elmevexDateiName = "PW_XDokumente.elmevex";
                                              // The as-cast yields null when TAA is not a
                                              // BT_Antrag, and that null is passed on unchanged.
                                              // List.AddRange throws ArgumentNullException if the
                                              // helper returns null.
                                              var formularsatz = TAA as BT_Antrag;
                                              m_variantenListe.AddRange(AllgemeinDruckFormulare.FormularX130Seite(formularsatz));
                                              
                                            }
                                            else
                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Antrag).ToString()))
                                                {
                                                    // The application page uses template BT_Leben_G and
                                                    // calls ComputerAntrag with the flag false.
                                                    m_elmevexDateiName = "BT_Leben_G.elmevex";
                                                    ComputerAntrag(false);
                                                }
                                                else
                                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Sonderseite_TelviVia).ToString()))
                                                    {
                                                        // This special page shares template FG_Finanz with
                                                        // the FG advisory-protocol branch further down the
                                                        // chain.
                                                        m_elmevexDateiName = "FG_Finanz.elmevex";
                                                        SonderseiteFGFinanz();
                                                    }
                                                    else
                                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Contains("eratungsbogen"))
                                                        {
                                                            // The test just above is a case-sensitive substring
                                                            // search, not an equality check with a SeitenID
                                                            // name. Any ID containing "eratungsbogen" takes this
                                                            // branch. Because it comes before the remaining
                                                            // Equals tests, such an ID never reaches them.
                                                            m_elmevexDateiName = "BT_Leben_H.elmevex";
                                                            // A second substring test sets the flag: IDs that
                                                            // also contain "Ausfertigung" call
                                                            // BeratungsbogenNeu(true), and all others call it
                                                            // with false.
                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Contains("Ausfertigung"))
                                                            {
                                                               BeratungsbogenNeu(true); 
                                                            }
                                                            else
                                                            {
                                                                BeratungsbogenNeu(false); 
                                                            }

                                                        }
                                                        else
                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Inhaltsverzeichnis).ToString()))
                                                            {
                                                                // The ordinary table of contents shares template
                                                                // BT_Leben_A with the offer page.
                                                                m_elmevexDateiName = "BT_Leben_A.elmevex";
                                                                inhaltsVerzeichnisBelegen();
                                                            }
                                                            else
                                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis).ToString()))
                                                                {
                                                                    // The VVG table of contents starts the run of pages
                                                                    // that use template BT_Leben_VVG. Its filler depends
                                                                    // on the product line of the requested product.
                                                                    m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                    // The product is looked up through TAA by the
                                                                    // ProduktID of the same first request that supplied
                                                                    // the page ID.
                                                                    SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt aktuellesProdukt = TAA.GetProdukt(Daten.Dokumentanforderung[0].ProduktID);
                                                                    // Only the two health product lines,
                                                                    // KrankenbehandlungsKostenProdukt and
                                                                    // KrankentagegeldProdukt, get the KV/Unfall
                                                                    // contents. A null result or any other Sparte falls
                                                                    // to the standard VVG contents.
                                                                    if (aktuellesProdukt != null &&
                                                                        (aktuellesProdukt.Sparte == BT_ST_Sparte.KrankenbehandlungsKostenProdukt || aktuellesProdukt.Sparte == BT_ST_Sparte.KrankentagegeldProdukt))
                                                                    {
                                                                        inhaltsVerzeichnisVVG_KVUnfall_Belegen();
                                                                    }
                                                                    else
                                                                    {
                                                                        inhaltsVerzeichnisVVGBelegen();
                                                                    }
                                                                }
                                                                else
                                                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Produktinformationsblatt).ToString()))
                                                                    {
                                                                        // This product information sheet and the VVG pages
                                                                        // after it share BT_Leben_VVG. Each maps one
                                                                        // SeitenID to one filler, with no product checks
                                                                        // here.
                                                                        m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                        seiteProduktinformationsblatt();
                                                                    }
                                                                    else
                                                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.AllgemeineVertragsdaten).ToString()))
                                                                        {
                                                                            m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                            seiteAllgemeineVertragsdaten();
                                                                        }
                                                                        else
                                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Garantiewerte).ToString()))
                                                                            {
                                                                                m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                seiteGarantiewerte();
                                                                            }
                                                                            else
                                                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.GarantierteTodesfallleistungen).ToString()))
                                                                                {
                                                                                    m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                    // The GarantierteTodesfallleistungen ID maps to
                                                                                    // seiteTodesfallleistungen, so the filler name drops
                                                                                    // part of the ID name. Search by ID when tracing
                                                                                    // this page.
                                                                                    seiteTodesfallleistungen();
                                                                                }
                                                                                else
                                                                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.ZusatzinformationInvestmentorientierteRentenphase).ToString()))
                                                                                    {
                                                                                        m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                        seiteZusatzInfoInvestmentorientierteRente();
                                                                                    }
                                                                                    else
                                                                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Modellrechnung).ToString()))
                                                                                        {
                                                                                            m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                            seiteModellrechnung();
                                                                                        }
                                                                                        else
                                                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Kostenausweis).ToString()))
                                                                                            {
                                                                                                m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                                // The Kostenausweis ID is filled by
                                                                                                // seiteEffektivkosten. The ID and the filler have
                                                                                                // different names, so tracing this page means
                                                                                                // following this mapping.
                                                                                                seiteEffektivkosten();
                                                                                            }
                                                                                            else
                                                                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.InfoPflegeoption).ToString()))
                                                                                                {
                                                                                                    m_elmevexDateiName = "BT_Leben_VVG.elmevex";
                                                                                                    seiteInfoZurPflegeoption();
                                                                                                }
                                                                                                else
                                                                                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.VVG_PW000Seite).ToString()))
                                                                                                    {
                                                                                                        // The three VVG_PW000 IDs share template BT_PW_LV,
                                                                                                        // and each has its own BuildSignaturePage method.
                                                                                                        // The number in each method name is used here as it
                                                                                                        // stands.
                                                                                                        m_elmevexDateiName = "BT_PW_LV.elmevex";
                                                                                                        BuildSignaturePage800();
                                                                                                    }
                                                                                                    else
                                                                                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.VVG_PW000ChancenRisikenHinweisSeite).ToString()))
                                                                                                        {
                                                                                                            m_elmevexDateiName = "BT_PW_LV.elmevex";
                                                                                                            BuildSignaturePage801();
                                                                                                        }
                                                                                                        else
                                                                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.VVG_PW000TrennungZielmaerkte).ToString()))
                                                                                                            {
                                                                                                                m_elmevexDateiName = "BT_PW_LV.elmevex";
                                                                                                                BuildSignaturePage811();
                                                                                                            }

                                                                                                            else
                                                                                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.XDokumente_VersorgungsL).ToString()))
                                                                                                                {
                                                                                                                    // Versorgungsanalyse shares template BT_Leben_V with
                                                                                                                    // the Abgeltungssteuer and DarlehensRechner pages.
                                                                                                                    // The last two are also reached from the
                                                                                                                    // developer-view fallback when there is no request.
                                                                                                                    m_elmevexDateiName = "BT_Leben_V.elmevex";
                                                                                                                    Versorgungsanalyse();
                                                                                                                }
                                                                                                                else
                                                                                                                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Abgeltungssteuer).ToString()))
                                                                                                                    {
                                                                                                                        m_elmevexDateiName = "BT_Leben_V.elmevex";
                                                                                                                        AbgeltungssteuerAngebot();
                                                                                                                    }
                                                                                                                    else
                                                                                                                        if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.DarlehensRechner).ToString()))
                                                                                                                        {
                                                                                                                            m_elmevexDateiName = "BT_Leben_V.elmevex";
                                                                                                                            DarlehensRechnerAngebot();
                                                                                                                        }
                                                                                                                        else
                                                                                                                            if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.DokumenteDauerzulage).ToString()))
                                                                                                                            {
                                                                                                                                // The permanent-allowance application page has its
                                                                                                                                // own template and filler and no product checks.
                                                                                                                                m_elmevexDateiName = "Dauerzulagenantrag.elmevex";
                                                                                                                                Dauerzulagenantrag();
                                                                                                                            }
                                                                                                                            else
                                                                                                                                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Zusammenfassung).ToString()))
                                                                                                                                {
                                                                                                                                    // The Zusammenfassung ID uses template
                                                                                                                                    // Aktionen.elmevex and calls Vertragsdatenblatt with
                                                                                                                                    // false, so neither name matches the ID.
                                                                                                                                    m_elmevexDateiName = "Aktionen.elmevex";
                                                                                                                                    Vertragsdatenblatt(false);
                                                                                                                                }
                                                                                                                                else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.SonderseitenNBL).ToString()))
                                                                                                                                {
                                                                                                                                    // The NBL special pages have their own template and
                                                                                                                                    // a filler of the same name.
                                                                                                                                    m_elmevexDateiName = "SonderseitenNBL.elmevex";
                                                                                                                                    SonderSeitenNBL();
                                                                                                                                }
                                                                                                                                 else
                                                                                                                                     if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.Sonderseite_FGBeratungsprotokollZusatzinfosAbschlussdokumente).ToString()))
                                                                                                                                     {
                                                                                                                                         // The FG advisory protocol reuses FG_Finanz, the
                                                                                                                                         // template of the Sonderseite_TelviVia branch, but
                                                                                                                                         // calls a different filler.
                                                                                                                                         m_elmevexDateiName = "FG_Finanz.elmevex";
                                                                                                                                         BeratungsprotokollFGFinanz();
                                                                                                                                     }
                                                                                                                                 else
                                                                                                                                     if (Daten.Dokumentanforderung[0].DokumentID[0].Equals((BT_Enumerationen.SeitenID.VorabanfrageAbschluss).ToString()))
                                                                                                                                     {
                                                                                                                                         // The pre-inquiry page is the last ID tested before
                                                                                                                                         // the catch-all else below.
                                                                                                                                         m_elmevexDateiName = "Vorabanfrage.elmevex";
                                                                                                                                         Vorabanfrage();
                                                                                                                                     }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    // An ID matched by none of the tests lands here.
                                                                                                                                    // Fehlerseite with template BT_Leben_A is used, so
                                                                                                                                    // an unknown but non-null ID still sets a template
                                                                                                                                    // name.
                                                                                                                                    m_elmevexDateiName = "BT_Leben_A.elmevex";
                                                                                                                                    Fehlerseite();
                                                                                                                                }
                                    }
            }
        }
        else
        {
            //Wenn alles schief geht, darf dem User doch auf gar keinen Fall ein falsches (oder auch gar keine)
            //Seite angelegt werden, sondern es muss eine Fehlerseite gebildet werden!
            //Das ist wegen der Entwicklersicht nötig, weil diese in der Oberfläche ohne Fehlermeldung - also auch ohne Fehlerseite auskommt.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                // Without a request, only users with the developer-view right get a page chosen by
                // the module name. The exact, case-sensitive module names "LV_BeamtenDarlehen" and
                // "LV_AbgeltungssteuerRechner" pick the same fillers and template as the
                // DarlehensRechner and Abgeltungssteuer page IDs.
                if (Daten.Modulname == "LV_BeamtenDarlehen")
                {
                    m_elmevexDateiName = "BT_Leben_V.elmevex";
                    DarlehensRechnerAngebot();
                }
                else
                    if (Daten.Modulname == "LV_AbgeltungssteuerRechner")
                    {
                        m_elmevexDateiName = "BT_Leben_V.elmevex";
                        AbgeltungssteuerAngebot();
                    }
                    else
                    {
                        // With the developer-view right but any other module name, the page falls
                        // back to Fehlerseite with template BT_Leben_A.
                        m_elmevexDateiName = "BT_Leben_A.elmevex";
                        Fehlerseite();
                    }

            }
            else
            {
                // Without the developer-view right, a missing or empty request always ends at
                // Fehlerseite, whatever the module name is.
                m_elmevexDateiName = "BT_Leben_A.elmevex";
                Fehlerseite();
            }
        }
    }
#pragma warning restore 1591


    /// <summary>
    /// Gibt die Liste mit den verschiedenen Varianten zurück oder legt sie fest.
    /// </summary>
    public List<BT_DruckInfo> VariantenListe
    {
      // The getter returns the field itself, not a copy, so callers see and change the same list
      // the fillers and the progression fallback write to.
      get { return m_variantenListe; }
      // The setter replaces the list object. If null is assigned, the Count check in the
      // progression branch would throw on the next run.
      set { m_variantenListe = value; }
    }

    /// <summary>
    /// Gibt den Namen der zu verwendenden ELMEVEX-Datei zurück
    /// </summary>
    public string ElmevexDateiName
    {
      // This property is read-only. It returns the name set by the most recent
      // variantenListeBelegen run, or the earlier field value if that run set nothing, as with a
      // null DokumentID.
      get { return m_elmevexDateiName; }
    }

    /// <summary>
    /// Gibt die Liste bzw. legt sie fest, die zum Erstellen des Inhaltsverzeichnisses
    /// von Bedeutung ist.
    /// </summary>
    public List<BT_Inhaltsverzeichnis> InhaltsverzeichnisListe
    {
      // This returns the same list that the progression fallback appends its "Verlaufswerte" entry
      // to. Its entries are also held by the groups they belong to.
      get { return m_inhaltsverzeichnis; }
      // The setter replaces the list object. Entries added by later runs go to whichever list is
      // set at that time.
      set { m_inhaltsverzeichnis = value; }
    }
    }

}
