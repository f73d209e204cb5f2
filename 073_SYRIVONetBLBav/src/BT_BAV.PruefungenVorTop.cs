using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BAV.Datenklassen;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Helper;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
#if NVG_SAC
#endif

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Die Klasse für die BAV-Businesslogik.
    /// </summary>
    /// <version>_doc="Version 1.0.0.0 03012012" _db="OK" _forms="OK" _code="OK" _yexp="OK" _docu="Fertig extern, Entwurf intern" </version>
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        #region Eigenschaften


        #endregion

        #region Hilfs-Methoden

        private List<IBT_Meldung> PruefungenVorTop(BT_Zusage zusage, BT_Person vp, DateTime? zusagedatum)
        {
            int anzahlJahreBeruf = 12;
            int maximaleInvalidenleistung = 5000;

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            DateTime? altersleistungsBeginn = ((zusage.AltersleistungsBeginn == null) ? default(DateTime?) : zusage.AltersleistungsBeginn.Termin_DateTime);
            DateTime versicherungsbeginn = zusage.TarifOptimierung.Beginn_DateTime.Value.Date;
            DateTime? betriebseintritt = vp.Berufstaetigkeit.Betriebseintritt_DateTime;
            BT_ST_Berufsstatus? berufsstatus = vp.GetBerufsstatus();

            var altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>();
            var invalidenVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            var witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>();

            BT_ZusageVerlauf invaliditaetsleistungETB = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.Berufsunfaehigkeit);
            BT_VerlaufsEintrag invaliditaetsleistungETBVerlaufseintrag = null;
            if (invaliditaetsleistungETB != null)
            {
                invaliditaetsleistungETBVerlaufseintrag = invaliditaetsleistungETB.Verlaufseintrag.FirstOrDefault();
            }

            if (zusage.TarifOptimierung.TarifAuswahl.Count == 0)
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.TopEnthaeltKeinenTarif76, Resource.FehlerTopKeinTarif));
            }
            
            if (altersleistungsBeginn != null)
            {
                // Wenn kein ALB vorhanden ist, ergibt diese Prüfung keinen Sinn
                // 1) Prüfung ALB liegt vor VB - dh. Liegt der ab wenigstens ein Tag nach VB.
                if (DateTime.Compare(altersleistungsBeginn.Value.Date, versicherungsbeginn) <= 0)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerAltersleistungsbeginnVorVersicherungsbeginn));
                }

                // 2) Prüfung ALB liegt vor ZD? dh. Liegt das ALB wenigstens einen Tag nach dem ZD, sofern ein ZD vorhanden ist?
                if (zusagedatum.HasValue)
                {
                    if (DateTime.Compare(altersleistungsBeginn.Value.Date, zusagedatum.Value.Date) <= 0)
                    {
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerZusagedatumVorAltersleistungsbeginn));
                    }
                }

                // 3) Prüfung ALB liegt vor BE? dh. Betriebseintritt, sofern Betriebseintritt vorhanden ist.
                if (betriebseintritt.HasValue)
                {
                    if (DateTime.Compare(altersleistungsBeginn.Value.Date, betriebseintritt.Value.Date) <= 0)
                    {
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerBetriebseintrittVorAltersleistungsbeginn));
                    }
                }
            }

            ///// Tabuzone: Invalidenleistung ohne Rückdeckung wegen Invalidität!!!
            ///// 1) Wenn die Invalidenleistung aufgrund des Eintrittsalters nicht rückgedeckt werden kann, dann je nach Ausfinanzierungsart Fehler oder Hinweis.
            if (berufsstatus != BT_ST_Berufsstatus.UAN && zusage.HatInvalidenversorgung() && IstBuzHoechsteintrittsalterUeberschritten(zusage))
            {
                // Ausfinanzierungsgrad
                if (invalidenVersorgung != null)
                {
                    if (invalidenVersorgung.Ausfinanzierungsgrad > 0 && invalidenVersorgung.RuckzudeckendeLeistung > 0)
                    {
                        if (zusage.TarifOptimierung.AusfinanzierungArt == BT_ST_AusfinanzierungArt.Versorgungshoehe)
                        {
                            meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerHnweisKeineRueckdeckungBuEintrittsalterUeberschritten));
                        }
                        else if (zusage.TarifOptimierung.AusfinanzierungArt == BT_ST_AusfinanzierungArt.beitrag)
                        {
                            meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisTop, null, Resource.FehlerHnweisKeineRueckdeckungBuEintrittsalterUeberschritten));
                        }
                    }
                }
            }

            ///// 2) Wenn die Hinterbliebenenleistung als Einmalzahlung größer Null ist und ausfinanziert werden soll, dann ist ein Angebot je nach Tarifoptimierung ausgeschlossen.
            if (berufsstatus != BT_ST_Berufsstatus.Altersrentner)
            {
                if (witwenVersorgung != null)
                {
                    if (witwenVersorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && witwenVersorgung.Betrag > 0 && witwenVersorgung.Ausfinanzierungsgrad > 0)
                    {
                        if (zusage.TarifOptimierung.ArtID == BT_ST_TopArt.FLV)
                        {
                            if (zusage.TarifOptimierung.Konzern == BT_ST_Konzerngesellschaft.Konzern)
                            {
                                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerNblKeineHinterbliebenenrente));
                            }
                            if (BeitragszahldauerGewuenscht)
                            {
                                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerBzdHinterbliebenenrente));
                            }
                        }
                    }
                }
            }

            ///// 3) Bei gewünschter Beitragszahldauer ist eine Ausfinanzierung nach Versorgungshöhe mit Invaliditätsleistung ausgeschlossen.
            if (BeitragszahldauerGewuenscht && zusage.TarifOptimierung.AusfinanzierungArt == BT_ST_AusfinanzierungArt.Versorgungshoehe && invaliditaetsleistungETBVerlaufseintrag != null && invaliditaetsleistungETBVerlaufseintrag.Betrag > 0)
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerBzdAusfinanzierungsartInvaliditaetsleistung));
            }

            // 4) Bei freigestellter Rente ist eine Hinterbliebenenleistung mit dieser Rückdeckungsart ausgeschlossen.
            if (zusage.TarifOptimierung.Produktattribut.Contains(BT_ST_Produktattribut.RenteFreigestellt) && witwenVersorgung != null)
            {
                if (zusage.TarifOptimierung.ArtID == BT_ST_TopArt.FLV)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resource.FehlerFondsgebundenHinterbliebenenleistungRueckdeckungsart));
                }
            }


            ///// Tabuzone: Invalidenleistung, Maximalbeträge.
            ///// Prüfen, ob die Invalidenleistung die aus dem Beruf ermittelte maximale BU-Rente übersteigt.
            if (zusage.TarifOptimierung.Bu != null &&
                zusage.TarifOptimierung.Bu.Auspraegung != null &&
                invaliditaetsleistungETBVerlaufseintrag != null)
            {
                if (invaliditaetsleistungETBVerlaufseintrag.Betrag > 0)
                {
                    decimal? maxJahresBuRente = anzahlJahreBeruf;

                    decimal? betrag = BT_ZVS_Buz.GetBuzMaxJahresRenteAusBeruf(vp,
                        zusage.TarifOptimierung.Bu.Auspraegung) / maxJahresBuRente;
                    if (betrag < invaliditaetsleistungETBVerlaufseintrag.Betrag)
                    {
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, String.Format(Resource.FehlerMaxBuRente, betrag)));
                    }
                }
            }

            ///------------ Hinweis: ---------------
            /// Ist der Beruf in der BU nicht versicherbar, werden Invalidenleistung und Beitragsbefreiung nicht berücksichtigt.
            if (!IstBuErlaubt())
            {
                if (invalidenVersorgung != null)
                {
                    if (invalidenVersorgung.RuckzudeckendeLeistung > 0)
                    {
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisTop, null, "Der Beruf ist in der BU nicht versicherbar. Die Invalidenleistung wurde auf 0 EUR gesetzt."));
                    }
                }
                if (zusage.TarifOptimierung.Bu != null && zusage.TarifOptimierung.Bu.Beitragsbefreiung == true)
                {
                    zusage.TarifOptimierung.Bu.Beitragsbefreiung = null;
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisTop, null, "Der Beruf ist in der BU nicht versicherbar. Die Beitragsbefreiung bei BU wurde nicht berücksichtigt."));
                }
            }

            ////--- Fehler: Die Pensionszusage ist bereits ausfinanziert ---
            if (IstPensionszusageAusfinanziert())
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Die Pensionszusage ist gemäß Vorgaben ausfinanziert. Ein Tarifangebot wird daher nicht erstellt."));
            }

            if (!HatTopVorgabe(zusage.TarifOptimierung))
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Es gibt keine rückzudeckenden Leistungen, zu welchen ein Tarifangebot erstellt werden kann."));
            }

            ////------------------------------------
            //// Richtlinien-Prüfungen
            //// Prüfen, ob Invalidenleistung > 5.000 EUR
            ////------------------------------------
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                if (invaliditaetsleistungETBVerlaufseintrag != null && invaliditaetsleistungETBVerlaufseintrag.Betrag > maximaleInvalidenleistung)
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.HinweisTop, null, "Die maximale Invalidenleistung von 5.000 EUR wurde überschritten."));
                }
            }
            return meldungen;
        }


        private bool IstBuErlaubt()
        {
            List<IBT_Meldung> _MeldungsListe = new List<IBT_Meldung>();

            if (BT_BULeistungsumfangInfo.Liste(BavProdukt(), VersichertePerson, _MeldungsListe, AktuellerBenutzer, BT_LebenBerufe.GetBerufkriterien(VersichertePerson)).ToList().Count == 0)
            {
                return false;
            }

            return true;
        }


        private int? GetMaxBuzEndalterTop(BT_TopBu bu, BT_Person vp)
        {
            int? maxEndalter = null;

            if (bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
            {
                maxEndalter = BT_VersichertBisAlterBuz.BuzMaxEndalterBeruf(vp, null);
            }
            else if (bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
            {
                maxEndalter = BT_VersichertBisAlterBuz.BuzCMaxEndalterBeruf(vp, null);
            }
            else if (bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
            {
                maxEndalter = BT_VersichertBisAlterBuz.BazMaxEndalterBeruf(vp);
            }
            else
            {
                throw new Exception("TOP: RechneTarifoptimierung: Die BU benötigt eine Ausprägung.");
            }

            if (!maxEndalter.HasValue)
            {
                maxEndalter = 67;
            }

            return maxEndalter;
        }


        private bool IstBuzHoechsteintrittsalterUeberschritten(BT_Zusage zusage)
        {
            Tuple<int, int, int> paTbVsBeginn = VersichertePerson.GetAlterPersonBeiDatum(zusage.TarifOptimierung.Beginn_DateTime);

            if (paTbVsBeginn.Item1 > BT_ZVS_Buz.HoechsteintrittsalterBuz(LebenProdukt, AktuellerBenutzer) ||
                (paTbVsBeginn.Item1 == BT_ZVS_Buz.HoechsteintrittsalterBuz(LebenProdukt, AktuellerBenutzer) && paTbVsBeginn.Item2 > 0))
            {
                return true;
            }
            return false;
        }

        private bool AltersleistungAendern(BT_Zusage zusage, BT_AltersleistungsBeginn altersleitungsBeginn)
        {
            if (zusage.AltersleistungsBeginn == null)
            {
                return false;
            }

            BT_TarifOptimierung topnz = zusage.TarifOptimierung;

            BT_ZusageVerlauf beitragETBVerlauf = topnz.GetZusageVerlauf(BT_ST_Versorgungsart.Berufsunfaehigkeit);
            BT_VerlaufsEintrag beitragETBVerlaufseintrag = null;
            if (beitragETBVerlauf != null)
            {
                beitragETBVerlaufseintrag = beitragETBVerlauf.Verlaufseintrag.FirstOrDefault();
            }

            // ------------------------------------------------
            // Invaliditätsleistung ist vorhanden
            // UND
            // der gewählte Ausfinanzierungs-Typ = Versorgungshöhe
            if ((beitragETBVerlaufseintrag != null) && (beitragETBVerlaufseintrag.Betrag > 0) && topnz.AusfinanzierungArt == BT_ST_AusfinanzierungArt.Versorgungshoehe)
            {
                int? maxEndalter = GetMaxBuzEndalterTop(topnz.Bu, VersichertePerson);

                if (maxEndalter < altersleitungsBeginn.Alter.LaufzeitJahre ||
                    (maxEndalter == altersleitungsBeginn.Alter.LaufzeitJahre && altersleitungsBeginn.Alter.LaufzeitMonate > 0))
                {
                    zusage.AltersleistungsBeginn = new BT_AltersleistungsBeginn()
                    {
                        Alter = new BT_Dauer()
                        {
                            LaufzeitJahre = maxEndalter
                        }
                    };
                    AktualisiereAltersleistungsbeginn(maxEndalter);
                    return true;
                }
            }
            return false;
        }

        private static void KorrigiereBuEndalterTop(bool istBzdGewuenscht, BT_TarifOptimierung top, BT_Produkt produkt, BT_Person vp)
        {
            if (istBzdGewuenscht && top.Beitrag != null && top.Beitrag.Dauer != null)
            {
                int? laufzeit = top.Beitrag.Dauer.LaufzeitJahre;

                if (top.Bu != null)
                {
                    Tuple<int, int, int> alterPerson = vp.GetAlterPersonBeiDatum(produkt.Beginn_DateTime);
                    int? maxEndalter = top.Bu.Endalter;
                    int? buzEndalter = alterPerson.Item1 + laufzeit;
                    if (maxEndalter > buzEndalter)
                    {
                        top.Bu.Endalter = alterPerson.Item1 + laufzeit;
                    }
                }
            }
        }

        private static void SetzeBisexTarife(BT_TarifOptimierung top, BT_Produkt produkt, BT_Person vp)
        {
            // Wenn keine Tarife vorhanden sind, dürfen wir auch nichts tun
            if (top == null || !top.TarifAuswahl.Any())
            {
                return;
            }

            var bisexUnisexAuswahl = BT_TarifAuspraegungInfo.BisexUnisexTarife;
            List<BT_TarifArt> loeschen = new List<BT_TarifArt>();
            List<BT_TarifArt> ergaenze = new List<BT_TarifArt>();

            if (BT_TarifAuspraegungInfo.IstLeistungszusageOderOrgan(produkt, vp))
            {
                foreach (var tarif in top.TarifAuswahl)
                {
                    var bi = bisexUnisexAuswahl.FirstOrDefault(x => x.SchluesselUnisex == tarif.ArtID);
                    if (bi != null)
                    {
                        loeschen.Add(tarif);
                        ergaenze.Add(new BT_TarifArt() { ArtID = bi.SchluesselBisex });
                    }
                }

            }
            else
            {
                foreach (var tarif in top.TarifAuswahl)
                {
                    var bi = bisexUnisexAuswahl.FirstOrDefault(x => x.SchluesselBisex == tarif.ArtID);
                    if (bi != null)
                    {
                        loeschen.Add(tarif);
                        ergaenze.Add(new BT_TarifArt() { ArtID = bi.SchluesselUnisex });
                    }
                }
            }

            foreach (var lo in loeschen)
            {
                top.TarifAuswahl.Remove(lo);
            }

            foreach (var er in ergaenze)
            {
                top.TarifAuswahl.Add(er);
            }
        }

        protected void AktualisiereAltersleistungsbeginn(int? alter = null)
        {
            BT_Produkt produkt = BavProdukt();
            BT_Person vp = null;

            if (produkt != null)
            {
                vp = produkt.GetVersichertePersonHV(PartnerListe);
            }

            if ((produkt != null) 
                && (produkt.BAV != null) 
                && (produkt.BAV.Zusage != null) 
                && (produkt.BAV.Zusage.AltersleistungsBeginn != null)
                && (produkt.BAV.Zusage.AltersleistungsBeginn.Alter != null) 
                && (vp != null))
            {
		
                if (vp.Geburtsdatum_DateTime.HasValue)
                {
                    if (!alter.HasValue)
                    {
                        alter = produkt.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre;
                    }
                    else
                    {
                        produkt.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre = alter;
                    }

                    if (alter.HasValue)
                    {
                        DateTime abDate = vp.Geburtsdatum_DateTime.Value.AddYears(alter.Value);
                        if (abDate.Day > 1)
                        {
                            abDate = abDate.NaechsterMonatsErster();
                        }

                        produkt.BAV.Zusage.AltersleistungsBeginn.Termin_DateTime = abDate;
                    }
                }
            }
        }
#endregion
    }
}
