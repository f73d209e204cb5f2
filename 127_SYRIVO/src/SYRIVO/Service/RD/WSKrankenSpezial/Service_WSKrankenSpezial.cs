/*
 * Runs health-insurance calculations as a web service and returns each result as XML or as a
 * response object. getOrder, getOffer and getQuote share one pipeline: write the incoming XML
 * element into a memory stream, load it into a BT_Kranken business object, run Berechne, add any
 * error message, then serialize the response XML into an XmlDocument whose root element becomes
 * the reply. BerechneZahnZusatz builds a dental application entirely in code from a birth date and
 * a mode, and reads the quarterly contributions back. Pflegekosten feeds request values into a
 * care calculator and maps its arrays onto a response. Each operation sets Log4BT.Applikation
 * before logging; the private helpers log failures together with either the raw input or the
 * serialized business object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.Services;
using System.Xml;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.IO;
using SYRIVO.Service.RD.WSKrankenSpezial;
using SV_WSKrankenSpezial;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Service.RD.WSKrankenSpezial
{
    /// <summary>
    /// IncludeExceptionDetailInFaults=true makes WCF put exception details into the faults sent to
    /// callers. This matters because getOrder, getOffer and getQuote rethrow after logging.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    [System.Web.Services.WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
    [System.Web.Services.WebService(Namespace = "http://insurer.example/BiPROService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ToolboxItem(false)]
    public class Service_WSKrankenSpezial : System.Web.Services.WebService, IService_WSKrankenSpezial, IRestService_WSKrankenSpezial
    {
        /// <summary>
        /// Loads the order through XmlLesen, where getOffer and getQuote use LadeDaten. It also
        /// gives BTVersion a default origin. A request without data is logged and answered with
        /// null rather than an exception.
        /// </summary>
        public GetOrderResponse getOrder(GetOrderRequest _getOrderRequest)
        {
            Log4BT.Applikation = Modul.WS_KrankenSpezial.ToString();

            // A null request, null Data or an empty OuterXml all count as "no data" and end the
            // call here, before any business object is created.
            if (_getOrderRequest == null || _getOrderRequest.Data == null || String.IsNullOrEmpty(_getOrderRequest.Data.OuterXml))
            {
                Log4BT.Fehler(BT_LogBereich.KommunikationIntern, "Fehler in getOrder: Aufruf ohne Daten");
                return null;
            }

            // Declared outside the try so the catch block can log the raw input. It stays empty if
            // the failure happens before the assignment below.
            String data = String.Empty;

            try
            {
                var erg = new GetOrderResponse();
                var bl = new BT_Kranken();

                var _data = _getOrderRequest.Data.OuterXml;
                data = _data;


                // The XML string is written through a StreamWriter into memory. Flush pushes the
                // buffered text into the stream, and Position = 0 rewinds it so XmlLesen reads
                // from the start. Without both steps the reader would see no data.
                using (var memStream = new MemoryStream())
                {
                    using (var sw = new StreamWriter(memStream))
                    {
                        sw.Write(_data);
                        sw.Flush();
                        memStream.Position = 0;

                        bl.XmlLesen(memStream);
                    }
                }

                // Stamped after loading, so whatever module name came in the input is overwritten.
                bl.Daten.Modulname = Modul.WS_KrankenSpezial.ToString();

                // BTVersion is created when missing so the Herkunft check below cannot dereference
                // null. The origin defaults to Versicherer only when the input left it unset.
                if (bl.Daten.BTVersion == null)
                    bl.Daten.BTVersion = new BT_InfoVersion();

                if (!bl.Daten.BTVersion.Herkunft.HasValue) bl.Daten.BTVersion.Herkunft = BT_ST_Herkunft.Versicherer;

                // If the calculation returns any messages, SchreibeMeldung with an empty string
                // only makes sure the message list exists. The print-request check runs only when
                // the calculation produced no messages, and its text is added as an error when the
                // check fails.
                var Meldungen = bl.Berechne(false, false);
                if (Meldungen != null  && Meldungen.Count() > 0)
                {
                    SchreibeMeldung(bl, "");
                }
                else
                {
                    string Meldung;
                    if (!Druckanfragen.PruefeDruckanfragen(bl.Daten, out Meldung))                     {
                        SchreibeMeldung(bl, Meldung);
                    }
                }

                // The response is serialized into a fresh stream. Its bytes are decoded as UTF-8
                // and parsed, and the document's root element becomes the reply's Data.
                using (MemoryStream memStream = new MemoryStream())
                {

                    bl.XmlSchreibenResponse(memStream);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(System.Text.Encoding.UTF8.GetString(memStream.GetBuffer()));
                    erg.Data = doc.DocumentElement;
                    LoggeFehlerMeldungen(bl, "getOrder", _data);

                    return erg;
                }
            }
            catch (Exception ex)
            {
                // Logs the raw request XML. The bare throw then rethrows with the original stack
                // trace, so the caller still receives the fault.
                LoggeFehler(ex, data, "getOrder");
                throw;
            }
        }

        /// <summary>
        /// Same pipeline as getOrder, but it loads through LadeDaten, adds no BTVersion default and
        /// has no null-data guard. On failure it logs the business object's serialized state
        /// instead of the raw input.
        /// </summary>
        public GetOfferResponse getOffer(GetOfferRequest _getOfferRequest)
        {
            Log4BT.Applikation = Modul.WS_KrankenSpezial.ToString();

            var erg = new GetOfferResponse();

            var bl = new BT_Kranken();

            var _data = _getOfferRequest.Data.OuterXml;

            try
            {
                using (var memStream = new MemoryStream())
                {
                    using (var sw = new StreamWriter(memStream))
                    {
                        sw.Write(_data);
                        sw.Flush();
                        memStream.Position = 0;

                        bl.LadeDaten(memStream);
                    }
                }

                bl.Daten.Modulname = Modul.WS_KrankenSpezial.ToString();

                var Meldungen = bl.Berechne(false, false);
                if (Meldungen != null  && Meldungen.Count() > 0)
                {
                    SchreibeMeldung(bl, "");
                }
                else
                {
                    string Meldung;
                    if (!Druckanfragen.PruefeDruckanfragen(bl.Daten, out Meldung))
                    {
                        SchreibeMeldung(bl, Meldung);
                    }
                }

                using (MemoryStream memStream = new MemoryStream())
                {
                    bl.XmlSchreibenResponse(memStream);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(System.Text.Encoding.UTF8.GetString(memStream.GetBuffer()));
                    erg.Data = doc.DocumentElement;
                    LoggeFehlerMeldungen(bl, "getOffer", _data);

                    return erg;
                }
            }          
            catch (Exception ex)
            {
                // The business object is serialized for the log, so the log shows its state after
                // whatever loading or calculation finished before the exception.
                LoggeFehler(ex, bl, "getOffer");
                throw;
            }
        }

        /// <summary>
        /// Same as getOffer except there is no print-request check. Calculation messages are kept
        /// on the business object and serialized into the response as they are.
        /// </summary>
        public GetQuoteResponse getQuote(GetQuoteRequest _getQuoteRequest)
        {
            Log4BT.Applikation = Modul.WS_KrankenSpezial.ToString();

            var erg = new GetQuoteResponse();

            var bl = new BT_Kranken();
    
            var _data = _getQuoteRequest.Data.OuterXml;

            try
            {
                using (var memStream = new MemoryStream())
                {
                    using (var sw = new StreamWriter(memStream))
                    {
                        sw.Write(_data);
                        sw.Flush();
                        memStream.Position = 0;

                        bl.LadeDaten(memStream);
                    }
                }

                bl.Daten.Modulname = Modul.WS_KrankenSpezial.ToString();

                // SchreibeMeldung with an empty string adds nothing. It only ensures Meldungen is
                // non-null before the response is written.
                var Meldungen = bl.Berechne(false, false);
                if (Meldungen != null && Meldungen.Count() > 0)
                {
                    SchreibeMeldung(bl, "");
                }

                using (MemoryStream memStream = new MemoryStream())
                {
                    bl.XmlSchreibenResponse(memStream);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(System.Text.Encoding.UTF8.GetString(memStream.GetBuffer()));
                    erg.Data = doc.DocumentElement;

                    LoggeFehlerMeldungen(bl, "getQuote", _data);
                    return erg;
                }
            }
            catch (Exception ex)
            {
                LoggeFehler(ex, bl, "getQuote");
                throw;
            }
        }

	/// <summary>
	/// Only the birth date and Modus come from the request. Gender is fixed to male, payment to
	/// quarterly and contract status to Einzel_0. Failures are returned inside the answer rather
	/// than thrown, and MeldungsArt becomes OK only when the method reaches its end.
	/// </summary>
	public BerechneZahnZusatzResponse BerechneZahnZusatz(BerechneZahnZusatzRequest berechneZahnZusatzRequest)
        {
            var answer = new BerechneZahnZusatzResponse();
            Modul modul = Modul.WS_KrankenSpezial;
            Log4BT.Applikation = modul.ToString();
            try
            {
                // A new application is created in code. The first customer is marked as insured
                // before the product's insured person is looked up below.
                var bl = new BT_Kranken(new BT_Antrag());

                var person = bl.getKunde();

                bl.SetPersonVersichernJN(true, person);
                bl.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
                bl.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
                // Everything below works on the first health product only. Without a product there
                // is nothing to price, so an error answer is returned.
                var prod = bl.KrankenProdukte.FirstOrDefault();
                if (prod == null)
                {
                    answer.Meldung = "Fehler nach Berechnung: Kein Produkt vorhanden!";
                    answer.MeldungsArt = MeldungsArt.Fehler;
                    return answer;
                }

                // All existing tariffs are removed first, so that only the tariffs chosen by Modus
                // are present when Berechne runs.
                prod.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif);
                var version = prod.GetVersichertePerson(bl.PartnerListe);
                version.Geburtsdatum_DateTime = berechneZahnZusatzRequest.Geburtsdatum;
                version.Geschlecht = BT_ST_Geschlecht.Maennlich_1;

                // Insurance begins on the first day of the next month. For example, a call in
                // month 5 gives day 1 of month 6 in the same year, and a call in month 12 gives
                // January 1 of the next year.
                var vsb =
                    new DateTime(
                        DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                        DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1);
                bl.SetVersicherungsbeginnAlleKrankenProdukte(vsb);

                prod.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                        
                bl.SetVertragsstatusAllerTarife("Einzel_0");

                // Resp starts with the numeric mode, and each case appends a label. An unknown
                // mode leaves only the number in Resp.
                answer.Resp = berechneZahnZusatzRequest.Modus.ToString();
                // Mode 0 sets ZE_P80_PROF and ZV, mode 1 sets ZE_P80_PROF only, mode 2 sets ZEP50
                // only, and mode 3 sets ZEP50 and ZV. Any other value returns an error answer
                // before any calculation.
                switch (berechneZahnZusatzRequest.Modus)
                {
                    case 0:
			prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZE_P80_PROF, true);
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZV, true);
                        answer.Resp += " Setze KomfortPlus";
                        break;
                    case 1:
			prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZE_P80_PROF, true);
                        answer.Resp += " Setze Komfort";
                        break;
                    case 2:
			prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZEP50, true);
                        answer.Resp += " Setze Standard";
                        break;
                    case 3:
			prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZEP50, true);
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.KV_ZV, true);
                        answer.Resp += " Setze Start Plus";
                        break;
                    default:
                        answer.Meldung = "Fehler: Absicherung " + berechneZahnZusatzRequest.Modus +
                                         " nicht bekannt. Bitte verwenden Sie ausschließlich Komfort, KomfortPlus oder Standard.";
                        answer.MeldungsArt = MeldungsArt.Fehler;
                        return answer;
                }

                // Any message from the calculation counts as failure, and only the first message's
                // text is passed back.
                var bMeldungen = bl.Berechne(false, false);

                if (bMeldungen != null && bMeldungen.Count() > 0)
                {
                    answer.Meldung = bMeldungen.FirstOrDefault().Text;
                    answer.MeldungsArt = MeldungsArt.Fehler;
                    return answer;
                }

                answer.Versicherungsbeginn = vsb;

                // Each tariff's quarterly contribution is looked up by tariff ID. A tariff the
                // mode did not set is not found, so its field is left untouched. A tariff that is
                // found but has no quarterly amount yields null.
                var tarif = prod.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.KV_ZE_P80_PROF.ToString());
                if (tarif != null)
                {
                    var beitrag = tarif.Beitrag.FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                    if (beitrag != null && beitrag.Betrag.HasValue)
                        answer.BeitragZEP80 = beitrag.Betrag;
                    else
                        answer.BeitragZEP80 = null;
                }

                var tarif2 = prod.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.KV_ZV.ToString());
                if (tarif2 != null)
                {
                    var beitrag = tarif2.Beitrag.FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                    if (beitrag != null && beitrag.Betrag.HasValue)
                        answer.BeitragZV = beitrag.Betrag;
                    else
                        answer.BeitragZV = null;
                }

                var tarif3 = prod.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.KV_ZEP50.ToString());
                if (tarif3 != null)
                {
                    var beitrag = tarif3.Beitrag.FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                    if (beitrag != null && beitrag.Betrag.HasValue)
                        answer.BeitragZR = beitrag.Betrag;
                    else
                        answer.BeitragZR = null;
                }
                // The product-level quarterly contribution is reported as the total, separately
                // from the per-tariff amounts above.
                var beitragGesamt = prod.Beitrag.FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                if (beitragGesamt != null && beitragGesamt.Betrag.HasValue)
                    answer.Gesamtbeitrag = beitragGesamt.Betrag;
                else
                    answer.Gesamtbeitrag = null;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into an answer carrying the exception message
                // with MeldungsArt.Exception. Nothing is rethrown, so the caller always gets an
                // answer object.
                modul = Modul.WS_KrankenSpezial;
                Log4BT.Applikation = modul.ToString();
                Log4BT.Fehler(BT_LogBereich.KommunikationIntern, ex);
                
                answer.Meldung = ex.Message;
                answer.MeldungsArt = MeldungsArt.Exception;
                return answer;
            }

            answer.MeldungsArt = MeldungsArt.OK;
            return answer;
        }

        /// <summary>
        /// Returns either a PflegeError or a PflegeAppResponse, so callers must check the type. The
        /// first message of type Fehler stops the call with IsPretty = true, and messages of other
        /// types are ignored. An exception yields IsPretty = false carrying the exception text.
        /// </summary>
        public object Pflegekosten(PflegeAppRequest _pflegeAppRequest)
        {
            try
            {
                Log4BT.Applikation = Modul.WS_KrankenSpezial.ToString();

                var pflegeApp = new BT_PflegeAppOF();

                pflegeApp.Init(_pflegeAppRequest.IstZulagenOptimiert, _pflegeAppRequest.Bundesland, _pflegeAppRequest.Geburtsdatum, _pflegeAppRequest.Ptf1, _pflegeAppRequest.Ptf2, _pflegeAppRequest.Ptf3, _pflegeAppRequest.Pts);

                var meldungen = pflegeApp.Berechne(false, false);
                foreach (var meldung in meldungen)
                {
                    if (meldung.ArtID == BT_ST_Meldungsart.Fehler)
                        return new PflegeError
                                   {
                                       Err = meldung.Text,
                                       IsPretty = true
                                   };
                }

                // Array indices 0 to 2 map to the suffixes 1 to 3 of the response fields. The
                // (int) casts drop any fractional part, so for example 1234.9 becomes 1234.
                var response = new PflegeAppResponse
                                   {
                                       Beitrag = (double)pflegeApp.BeitragGesamt, 
                                       BeitragPTS = (double)pflegeApp.BeitragPTS, 
                                       BeitragPTF = (double)pflegeApp.BeitragPTF, 
                                       BeitragNPV = (double)pflegeApp.BeitragNPV, 
                                       Leist1Max = (int)pflegeApp.EmpfehlungPflegeabsicherungAmbulant[0], 
                                       Leist2Max = (int)pflegeApp.EmpfehlungPflegeabsicherungAmbulant[1], 
                                       Leist3Max = (int)pflegeApp.EmpfehlungPflegeabsicherungAmbulant[2], 
                                       LeistHeim = pflegeApp.PflegeleistungPTS, 
                                       Luecke1 = (int)pflegeApp.PflegeLuecke[0], 
                                       Luecke2 = (int)pflegeApp.PflegeLuecke[1], 
                                       Luecke3 = (int)pflegeApp.PflegeLuecke[2], 
                                       Heim1 = pflegeApp.AbsicherungStationaer[0],
                                        Heim2 = pflegeApp.AbsicherungStationaer[1],
                                         Heim3 = pflegeApp.AbsicherungStationaer[2],
                                          Haus1 = pflegeApp.AbsicherungAmbulant[0],
                                           Haus2 = pflegeApp.AbsicherungAmbulant[1],
                                            Haus3 = pflegeApp.AbsicherungAmbulant[2],
                                             PTF1 = pflegeApp.TagesSaetzePTF[0], 
                                             PTF2 = pflegeApp.TagesSaetzePTF[1], 
                                             PTF3 = pflegeApp.TagesSaetzePTF[2], 
                                             PTS = pflegeApp.TagesSatzPTS, 
                                             NPV = pflegeApp.TagesSatzNPV, 
                                             TableGesetzlich1 = (double)pflegeApp.LeistungGesetzlPflegevers[0],
                                              TableGesetzlich2 = (double)pflegeApp.LeistungGesetzlPflegevers[1],
                                               TableGesetzlich3 = (double)pflegeApp.LeistungGesetzlPflegevers[2]
                                   };

                return response;
            }
            catch (Exception ex)                     
            {
                // Applikation is set again here because the exception may have been thrown before
                // the assignment at the top of the try block ran.
                Log4BT.Applikation = Modul.WS_KrankenSpezial.ToString();
                Log4BT.Fehler(BT_LogBereich.KommunikationIntern, ex);
                return new PflegeError
                           {
                               Err = ex.Message, 
                               IsPretty = false
                           };
            }
        }

        /// <summary>
        /// Builds an error message through the message factory that includes the method name and
        /// the server's machine name. It then logs that message together with the exception and the
        /// stream holding the request or object data.
        /// </summary>
        private static void LoggeFehler(Exception _ex, string _methodenName, MemoryStream _memStream)
        {
            var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in " + _methodenName + " auf Server " + System.Environment.MachineName +
                                                                           ": " + _ex.Message);

            Log4BT.Fehler(BT_LogBereich.KommunikationIntern, _ex, meldung.Text, _memStream);
        }

        /// <summary>
        /// Used by getOrder. It copies the raw request string into a new memory stream so the
        /// shared overload can log it alongside the exception.
        /// </summary>
        private static void LoggeFehler(Exception _ex, string _data, string _methodenName)
        {
            var memStream = new MemoryStream();

            var data = BT_AllgemeineFunktionen.StrToByteArray(_data, System.Text.Encoding.UTF8.ToString());
            memStream.Write(data, 0, data.Count());

            LoggeFehler(_ex, _methodenName, memStream);
        }

        /// <summary>
        /// A null business object means nothing is logged at all. When one is present, its current
        /// state is serialized with XmlSchreiben to serve as the logged data.
        /// </summary>
        private static void LoggeFehler(Exception _ex, BT_Kranken _bl, string _methodenName)
        {
            if (_bl == null)
                return;

            var memStream = new MemoryStream();
            _bl.XmlSchreiben(memStream);

            LoggeFehler(_ex, _methodenName, memStream);
        }

        private static void LoggeFehlerMeldungen(BT_Kranken _bl, string _methodenName, string _data = null)
        {
        }

        /// <summary>
        /// Called with an empty string, this only guarantees that Meldungen exists. A non-empty
        /// text is added as a Fehler message, which later ends up in the serialized response.
        /// </summary>
        private static void SchreibeMeldung(BT_Kranken _bl, string _meldung)
        {
            if (_bl.Meldungen == null)
                _bl.Meldungen = new BT_List<IBT_Meldung>();
            if (!string.IsNullOrEmpty(_meldung))
                _bl.Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), _meldung));
        }
    }
}
