using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.IO;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragLebenOF;
using System.Net.Mail;
using System.Linq.Expressions;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Analyse;
using System.Web.UI;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

#if !NETCF
using System.Web;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
#endif

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        
        #region Methoden

        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            return BLLebenOF.RisikoPruefung();
        }

        /// <summary>
        /// Der Pdf-Dateiname geht über den DokumentenSchlüssel (wird über die Meldung als Parameter hinzugefügt und kann mit dem Interface IBT_Meldung ausgelesen werden)
        /// und der VertragsNummer (wird über GetVvgDateiname ausgelesen)
        /// </summary>
        /// <param name="efi"></param>
        /// <param name="zielPdf"></param>
        /// <returns></returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo efi, string zielPdf)
        {
            if (efi != null)
            {
                Meldungen.Clear();

                if (efi.Schluessel == "BbAgVorhanden")
                {
                    return ErzeugeAusgabePdfButtonAusPool("BA875", zielPdf);
                }
                else if (efi.Schluessel == "TarifArt")
                {
                    if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                    {
                        return ErzeugeAusgabePdfButtonAusPool(BT_SeitenAuswahlInfo.BA865TarifInfoDirektversicherung.Schluessel, zielPdf);
                    }
                    else if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse && ! IstAuslagerung)
                    {
                        return ErzeugeAusgabePdfButtonAusPool(BT_SeitenAuswahlInfo.BA865TarifInfoUnterstuetzungskasse.Schluessel, zielPdf);
                    }
                    else
                    {
                        return ErzeugeAusgabePdfButtonAusPool(BT_SeitenAuswahlInfo.BA510InfoTarifoptimierungBav.Schluessel, zielPdf);
                    }
                }
                else if (efi.Schluessel == "EndeRueckdeckung")
                {
                    return ErzeugeAusgabePdfButtonAusPool(BT_SeitenAuswahlInfo.BA511InfoFinanzierungszeitraum.Schluessel, zielPdf);
                }
                else
                {
                    return BLLebenOF.ErzeugeAusgabePDFButton(efi, zielPdf);
                }
            }

            return null;
        }

        private IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePdfButtonAusPool(string dokumentId, string zielPdf)
        {
            // Nur am Druck fehlende BbAg soll im Ausgabeobjekt sein
            var dokumentanforderungenAlt = Daten.Dokumentanforderung;
            Daten.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();

            BT_List<BT_ErfassungsfeldInfo> result = null;

            BLLebenOF.SetzeKundenInformationen(dokumentId, true, LebenProdukt);

            var druckMeldungen = BLLebenOF.NurDruckAusgabeAlsPdf(zielPdf);


            if (druckMeldungen != null && druckMeldungen.Count() > 0)
            {
                BT_MeldungsFactory meldungen = BT_Singleton<BT_MeldungsFactory>.Instance;

                BT_List<IBT_Meldung> alleMeldungen = new BT_List<IBT_Meldung>();
                alleMeldungen.Add(meldungen.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ID_025, "Diese Funktionalität ist derzeit noch nicht verfügbar."));

                druckMeldungen = alleMeldungen;

                result = BT_BasisOF.MeldungInEfi(druckMeldungen);
                Meldungen.Clear();
            }

            Daten.Dokumentanforderung = dokumentanforderungenAlt;

            return result;
        }

        #region Überschreibbare Methoden


        internal virtual BT_BavOF CreateVoreinstellungsBl()
        {
            if (IstAnalyseRechner)
            {
                return new BT_BavOF(new BT_Analyse());
            }
            else
            {
                return new BT_BavOF(new BT_Antrag());
            }
        }

        /// <summary>
        /// Die Variablen werden benötigt, auch wenn sie vllt. nie benutzt werden (für die Dependency Injection)
        /// </summary>
        /// <param name="zielPdf"></param>
        /// <returns></returns>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string zielPdf, string tabSchluessel = null, string button = null)
        {
          
            return BLLebenOF.ErzeugeVvgDruckausgabe(zielPdf, tabSchluessel, button);
        }
        
        #endregion

        #region andere Methoden 
        
        
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZusatzformulareFuerAntrag(string zielPdfPfad)
        {
            return this.BlLeben.ErzeugeZusatzformulareFuerAntrag(zielPdfPfad, this.VvgEmailPartner);
        }             

        /// <summary>
        /// TarifArt
        /// </summary>
        /// <returns></returns>
        internal BT_ErfassungsfeldInfo<string> GetEfiTarifart(BT_Produkt produkt, BT_Person vp)
        {
            List<BT_AuswahlEintrag<string>> auswahlListe;

            if (IstSerienangebotBAV)
            {
                auswahlListe = BT_TarifArtInfo.AuswahlEintraegeSerienangebot(produkt, AktuellerBenutzer, IstAuslagerung, vp);
            }
            else
            {
                auswahlListe = BT_TarifArtInfo.AuswahlEintraege(produkt, vp, AktuellerBenutzer);
            }

            // neu Zusage
            string tarifartAustext = "Tarifart";
            // Tarifart
            var zusageArtInfo = BT_ZusageArtInfo.Create(produkt);
            if (zusageArtInfo != null && !string.IsNullOrWhiteSpace(zusageArtInfo.Kurzschreibweise))
            {
                tarifartAustext = string.Format("{0} ({1})", tarifartAustext, zusageArtInfo.Kurzschreibweise);
            }

            BT_ErfassungsfeldInfo<string> result;

            result = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TarifArt",
#pragma warning disable CS0618 // Veraltet! aufgrund der Rückwärskompatibilität nicht ersetztbar.
                AnzeigeText = tarifartAustext,             
#pragma warning restore CS0618 // Veraltet!
                AuswahlListe = auswahlListe,
                PflichtFeld = true,
                UpdateNoetig = true
            };

            if (IstSerienangebotBAV == false)
            {
                if (produkt.IstDirektversicherung() && !produkt.IstLiquidationsversicherung() || produkt.IstUnterstuetzungskasse())
                    result.Kennzeichen = BT_Kennzeichen.Information;
            }

            if (auswahlListe.Any())
            {
                // Da die TarifArt auf der Basisinfo hängt, braucht man die Voreinstellung jetzt nicht mehr. 
                if (IstProduktBl == false)
                {
                    result.StandardWert = null;
                    result.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    result.StandardWert = result.AuswahlListe.First().Schluessel;
                }
                        

                return result;
            }

            return null;
        }

        /// <summary>
        /// Ermittelt die Efi für den Tarifierungsauswahldialog
        /// </summary>
        /// <returns></returns>
        internal BT_ErfassungsfeldInfo<string> GetEfiTarifstufe(BT_Produkt produkt, BT_Person vp, string voreinstellung)
        {
            var istMitarbeitertarif = produkt.IstMitarbeiterTarif();

            var istPensionszusageUndDarfOptimiertWerden = produkt.IstPensionszusage() && produkt.HatTarifoptimierung();

            List<BT_AuswahlEintrag<string>> auswahlListe;

            if (istPensionszusageUndDarfOptimiertWerden)
            {
                auswahlListe = BT_TarifstufeInfo.AuswahlPensionszusageTop(produkt, vp, AktuellerBenutzer);
            }
            else if (istMitarbeitertarif)
            {
                // sucht die Mitarbeitertarife (Honorar- bis Rabattiert...)
                auswahlListe = BlLeben.TarifBegrenzungen.SucheRabatte(produkt, true);
            }
            else
            {
                auswahlListe = BlLeben.TarifBegrenzungen.SucheRabatte(produkt, false);
            }

            BT_ErfassungsfeldInfo<string> tarifstufeInfo = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TarifStufe",
#pragma warning disable CS0618 // Veraltet! aufgrund der Rückwärskompatibilität nicht ersetztbar.
                AnzeigeText = "Tarifstufe",
#pragma warning restore CS0618 // Veraltet!
                AuswahlListe = auswahlListe,
                PflichtFeld = true,
                UpdateNoetig = true
            };

            // Bei atypischen Mitarbeitertarif ist die TarifStufe fest - bei Pensionszusagen wird sie in der Optimierung bestimmt
            if (istMitarbeitertarif && !istPensionszusageUndDarfOptimiertWerden)
            {
                tarifstufeInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            if (BLLebenOF.WarSchonAufProdukt == false)
            {
                if (IstProduktBl && voreinstellung == null && produkt.Variante == null)
                {
                    // Negativ-Beratung => hier ist der VAG-Check ohne Abhängigkeit
                    // Wenn die Tarifstufe bereits gesetzt ist, wird wohl gerade versucht eine Berechnung auf die Variante zu machen wo diese Tarifstufe, wegen VAGCheck nicht erlaubt ist => wird deshalb ignoriert
                    BT_ErfassungsfeldInfo efiVoreinstellung;

                    if (IstAnalyseRechner || IstPensionszusage || IstSerienangebotBAV)
                    {
                        efiVoreinstellung = null;
                    }
                    else
                    {
                        efiVoreinstellung = VoreinstellungsInfos.GetEfi("GruppeVersicherungsSchutz", "TarifStufe");
                    }

                    if (efiVoreinstellung != null)
                    {
                        try
                        {
                            if (VoreinstellungsInfos.GetWertAusVersicherungsschutz<string>("TarifStufe") != BT_TarifstufeInfo.Honorartarif.Variante.Wert.ToString())
                            {
                                var hauptvsElement = produkt.GetHauptVersicherung();

                                BT_EnumVarianteBasis enumVarianteBasis = BT_TarifstufeInfo
                                    .AlleBav()
                                    .First(x => x.Schluessel == efiVoreinstellung.WertText())
                                    .Variante;

                                produkt.Variante = enumVarianteBasis;
                                hauptvsElement.Variante = enumVarianteBasis;
                            }
                        }
                        catch(InvalidOperationException ex)
                        {
                            BT_Fehler.Logging("Die Variante konnte nicht aus den Voreinstellungen gezogen werden (Tarifstufe-Efi auf Produktseite)", ex);

                            throw;
                        }
                    }
                }
            }

            return tarifstufeInfo;
        }

        /// <summary>
        /// BeitragszahldauerJaNein
        /// </summary>
        /// <param name="produkt"></param>
        /// <param name="btrzdauerErlaubt"></param>
        /// <returns></returns>
        internal BT_ErfassungsfeldInfo<bool?> GetEfiBeitragszahlungsdauerJaNein(BT_Produkt produkt, bool btrzdauerErlaubt)
        {
            var vsElement = produkt.GetHauptVersicherung();

            var jaNein = BT_BavEFIs.BeitragszahlungsdauerJaNein();

            if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
            {
                jaNein.Wert = false;
                BeitragszahldauerGewuenscht = false;

                jaNein.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "Abgekürzte Beitragszahldauer ist in der U-Kasse nicht erlaubt"));

                jaNein.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                SetBeitragDauer(vsElement.Dauer.LaufzeitJahre, vsElement.Dauer.LaufzeitMonate, produkt);
            }
            else if (vsElement.Produktattribut.Contains(BT_ST_Produktattribut.ARendummodifiziert) ||
                ( btrzdauerErlaubt == false ||
                    (vsElement.Produktattribut.Contains(BT_ST_Produktattribut.BetrzInHanddefiniert) &&
                    ! vsElement.Produktattribut.Contains(BT_ST_Produktattribut.Unterstuetzungskasse) &&
                    ! vsElement.Produktattribut.Contains(BT_ST_Produktattribut.Dritte) &&
                    ! vsElement.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PensionskasseBescheinigung) && 
                    ! vsElement.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.TodesfallBescheinigung))))
            {
                // Abgekürzte Beitragszahlung nicht zugelassen
                jaNein.Wert = false;
                BeitragszahldauerGewuenscht = false;

                jaNein.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "Abgekürzte Beitragszahldauer ist für diesen Tarif nicht zugelassen."));

                jaNein.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                SetBeitragDauer(vsElement.Dauer.LaufzeitJahre, vsElement.Dauer.LaufzeitMonate, produkt);
            }

            if (produkt.IstPensionskasseMitarbeiter())
            {
                jaNein.AddKennzeichen(BT_Kennzeichen.NurAnzeige);   
            }

            return jaNein;
        }

        /// <summary>
        /// BeitragsDauer in Jahren und Monaten
        /// </summary>
        /// <param name="produkt"></param>
        /// <param name="istBeitragszahlungsdauer"></param>
        /// <param name="maxBzDauer"></param>
        /// <param name="minBzDauer"></param>
        /// <returns></returns>
        internal BT_ErfassungsfeldInfo<int?> GetEfiBeitragszahlungsdauer(BT_Produkt produkt, bool istBeitragszahlungsdauer, int? maxBzDauer, int? minBzDauer)
        {
            var vsElement = produkt.GetHauptVersicherung();
            var result = BT_LebenEfiFactory.ZahldauerJahreMonateEfi;
            result.Schluessel = "BeitragDauer";
            result.UpdateNoetig = true;

            BT_ErfassungsfeldInfo<int?> efiBeitragsDauerJahre = BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi;
            efiBeitragsDauerJahre.UpdateNoetig = true;

            if (! istBeitragszahlungsdauer)
            {
                efiBeitragsDauerJahre.Max = vsElement.Dauer.LaufzeitJahre;
            }
            else
            {
                efiBeitragsDauerJahre.Max = vsElement.Dauer.LaufzeitJahre - 1;
            }

            if (! istBeitragszahlungsdauer)
            {
                efiBeitragsDauerJahre.StandardWert = efiBeitragsDauerJahre.Max =  vsElement.Dauer.LaufzeitJahre;
            }
            else
            {
                if (vsElement.Beitrag.Count > 0 && vsElement.Beitrag[0].Dauer != null && vsElement.Beitrag[0].Dauer.LaufzeitJahre != null)
                {
                    efiBeitragsDauerJahre.StandardWert = Math.Min(vsElement.Beitrag[0].Dauer.LaufzeitJahre.Value, efiBeitragsDauerJahre.Max.Value);
                }
                else
                {
                    efiBeitragsDauerJahre.StandardWert = efiBeitragsDauerJahre.Max;
                }
            }

            BT_ErfassungsfeldInfo<int?> efiBeitragsDauerMonate = BT_LebenEfiFactory.ZahlDauerMonateEfi;
            efiBeitragsDauerMonate.PflichtFeld = false;
            efiBeitragsDauerMonate.StandardWert = efiBeitragsDauerMonate.Wert = vsElement.Dauer.LaufzeitMonate;
            efiBeitragsDauerMonate.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            efiBeitragsDauerJahre.AddTo(result, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
            efiBeitragsDauerMonate.AddTo(result, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

            if (efiBeitragsDauerMonate.Wert == null || efiBeitragsDauerMonate.Wert == 0)
            {
                result.Einheit = "Jahren";
                efiBeitragsDauerMonate.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            if (! maxBzDauer.HasValue)
            {
                maxBzDauer = 99;
            }

            if (! efiBeitragsDauerJahre.Max.HasValue)
            {
                efiBeitragsDauerJahre.Max = 99;
            }

            efiBeitragsDauerJahre.Max = Math.Min(efiBeitragsDauerJahre.Max.Value, maxBzDauer.Value);
            efiBeitragsDauerJahre.MaxFehlerText = "Die Beitragszahldauer ist zu hoch";
            efiBeitragsDauerJahre.Min = minBzDauer;

            if (BeitragszahldauerGewuenscht)
            {
                BT_DauerInfo.FuelleBiproBeitragsdauer(produkt, result, SetBeitragDauer);
            }
            else
            {
                result.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                if (vsElement.Beitrag.Count > 0)
                {
                    var beitraege = vsElement.Beitrag.Where(x => x.ArtID != BT_EnumBeitragErweitert.Zuzahlung && x.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6).ToList();
                    beitraege.Where(x => x.Dauer == null).ToList().ForEach(x => x.Dauer = new BT_Dauer());
                    beitraege.ForEach(x => x.Dauer.LaufzeitJahre = efiBeitragsDauerJahre.StandardWert);
                    beitraege.ForEach(x => x.Dauer.LaufzeitMonate = efiBeitragsDauerMonate.StandardWert);
                }
            }

            return result;
        }


        /// <summary>
        /// Namen Arbeitnehmer werden nur auf der Minimalistischen Seite angezeigt
        /// </summary>
        protected void AddNamenArbeitnehmerEfi(BT_ErfassungsfeldInfo gruppeEfi)
        {

            // Shlag1703#711 Bei der Serienangebot BAV auf der Kompaktseite werden Vorname & Nachname separat im EFI Antrag Steller angezeigt
            if (! IstSerienangebotBAV)
            {
                BT_ErfassungsfeldInfo<string> vornameEfi = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
                vornameEfi.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
                vornameEfi.AddTo(gruppeEfi, GetWertKompakt);

                BT_ErfassungsfeldInfo<string> nachnameEfi = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
                nachnameEfi.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person));
                nachnameEfi.AddTo(gruppeEfi, GetWertKompakt);
            }
        }

        public void WeiterOhnePruefung()
        { 
            BLLebenOF.WeiterOhnePruefung();
        }

        public override List<Attachment> GetMailAttachments(BT_Typ? _typ, string _id, string _tabSchluessel)
        {
            return BLLebenOF.GetMailAttachments(_typ, _id, _tabSchluessel);
        }

        public override string GetMailVersendetText(string _id)
        {
            List<string> mail = GetMailAdresse(null, _id);
            var mailCC = GetMailCCAdresse(null, _id);

            if ((mailCC != null) && (mailCC.Any()))
            {
                if ((mail != null) && (mail.Any()))
                {
                    mail.AddRange(mailCC);
                }
                else
                {
                    mail = mailCC;
                }
            }


            if (mail != null)
            {
                if (mail.Count == 1)
                    return "Ihre E-Mail an " + mail[0] + " wurde erfolgreich versandt.";

                if (mail.Count == 2)
                    return "Ihre E-Mail an " + mail[0] + " und " + mail[1] + " wurde erfolgreich versandt.";
            }

            return "Ihre E-Mail wurde erfolgreich versandt.";
        }
        #endregion
        
        #region überschriebene Methoden

        public bool XmlLesen(Stream _fs)
        {
            basisOF = null;
            base.BlLeben = null;
            
            return base.XmlLesen(_fs);
        }

        #endregion


        #endregion
    }
}
