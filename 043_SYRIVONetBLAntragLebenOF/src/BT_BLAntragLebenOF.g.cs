using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : SYRIVO.Net.BL.AntragLeben.BT_BLAntragLeben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {
        private static void AusgabeInfoanforderungen(IEnumerable<BT_DetailPruefergebnis> _detailsMitFormular, IEnumerable<BT_DetailPruefergebnis> _detailsMitNachfrage, ref List<BT_AusgabeObjekt> _konkreteTarifergebnisse, ref bool _textZwischenergebnisseAusgeben)
        {
            //Anzeige erforderliche Informationen
            if (_detailsMitFormular.Any() || _detailsMitNachfrage.Any())
            {
                #region Erstellung Informationen aus Formularen und Nachfragen

                _konkreteTarifergebnisse.Add(BL.BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch("Erforderliche Informationen:", BT_Hintergrundfarbe.HintergrundGrau));

                _textZwischenergebnisseAusgeben = true;

                if (_detailsMitNachfrage.Any())
                {
                    List<string> nachfragen = new List<string>();
                    foreach (BT_DetailPruefergebnis detailMitNachfrage in _detailsMitNachfrage)
                    {
                        string nachfrageText = detailMitNachfrage.Nachfrage.Frage;
                        if (nachfrageText.Length > 0)
                            nachfrageText += ": ";
                        nachfrageText += detailMitNachfrage.Nachfrage.Text;
                        if (!nachfragen.Contains(nachfrageText))
                        {
                            nachfragen.Add(nachfrageText);
                            _konkreteTarifergebnisse.Add(BL.BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(" " + nachfrageText, BT_Hintergrundfarbe.HintergrundGrau));
                        }
                    }
                }

                List<BT_DetailPruefergebnis> dateinamen = new List<BT_DetailPruefergebnis>();
                foreach (BT_DetailPruefergebnis detailMitFormular in _detailsMitFormular)
                {
                    if (detailMitFormular == null)
                        continue;
                    if (dateinamen.Where(_a => _a.Formular.Dateiname == detailMitFormular.Formular.Dateiname).Any())
                        continue;
                    _konkreteTarifergebnisse.Add(BL.BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(detailMitFormular.Formular.Dateiname ?? "", BT_Hintergrundfarbe.HintergrundGrau));
                    dateinamen.Add(detailMitFormular);
                }
                #endregion
            }
        }

        #region Implementiert IBT_Oberflaechensteuerung

        void BL.Basis.IBT_Oberflaechensteuerung.SetzeAnwendungsart(SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        void BL.Basis.IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        void BL.Basis.IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string BL.Basis.IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }

        void BL.Basis.IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
        {
            base.ClearDownloadFolder(maxD);
        }

        List<string> SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailReplyAdresse(_typ, _id);
        }

        List<string> SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailCCAdresse(_typ, _id);
        }

        List<string> SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return base.GetMailBCCAdresse(_typ, _id);
        }
        #endregion

        private bool IsSupportFundOrOutsourcedWithTaa(BT_Produkt lp)
        {
            return (lp.IstUnterstuetzungskasse() && lp.IstEntgeltumwandlungBav()) // EUBav
                ||
                (lp.IstAuslagerungPensionszusage() && TAA.HatWeiterenTAA());
        }

        private bool HasDeletableElements(BT_Fragenkomplex fragekomplex)
        {
            return
                SucheZuLoeschendeElementeAusElementListe(
                fragekomplex.Element).Count > 0;
        }
    }
}
