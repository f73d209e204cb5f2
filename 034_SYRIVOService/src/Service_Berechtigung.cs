namespace SYRIVO.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BenutzerverwaltungOF;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Version;

    /// <summary>
    /// Diese Klasse dient als Serviceobjekt
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Service_Berechtigung : IService_Berechtigung
    {
        /// <summary>
        /// Verarbeitet die Daten von der BildschirmsPage
        /// </summary>
        public static BT_BenutzerverwaltungOF SetData(List<BT_ErfassungsfeldInfo> m_data)
        {
            var m_bilddaten = new BT_BenutzerverwaltungOF();
            try
            {                
                // Null and empty input are skipped on purpose, so the caller gets a fresh,
                // unfilled object. Any exception from SetWert is only logged and not rethrown, so
                // callers always continue with whatever state SetWert reached.
                if (m_data != null && m_data.Count > 0)
                    m_bilddaten.SetWert(m_data);
            }
            catch (Exception ex)
            {
                // The application name is set before each log call so the entry is filed under the
                // Berechtigung module.
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex);
            }
            return m_bilddaten;
        }

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="dt">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <param name="_zuruecksetzen">Soll der Service zurück gesetzt werden?</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        public Response<List<BT_ErfassungsfeldInfo>> GetBerechtigungErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool _zuruecksetzen, string _bnvResponse)
        {
            Response<List<BT_ErfassungsfeldInfo>> response = new Response<List<BT_ErfassungsfeldInfo>>(cp);
            try
            {
                BT_BenutzerverwaltungOF bt_berechtigung;
                // A non-blank _bnvResponse takes priority over both dt and _zuruecksetzen. The
                // answer is built from that string alone, and the submitted fields are ignored.
                if (!String.IsNullOrWhiteSpace(_bnvResponse))
                {
                    bt_berechtigung = new BT_BenutzerverwaltungOF();
                    response.data = new List<BT_ErfassungsfeldInfo> { bt_berechtigung.SetFreigeberAntwort("Berechtigung", _bnvResponse) };
                }
                else
                {
                    // Without a reset the tab is rebuilt from the submitted fields. With a reset
                    // an empty object is used, which gives the same result as GetZuruecksetzen.
                    if (!_zuruecksetzen)
                    {
                        bt_berechtigung = SetData(dt);
                    }
                    else
                    {
                       bt_berechtigung = new BT_BenutzerverwaltungOF();
                    }
                    // The cast is needed because GetTabErfassungsfeld is reached through the
                    // IBT_Oberflaechensteuerung interface, not through the class's own public
                    // members. The result is always a list with exactly one element for the
                    // "Berechtigung" tab.
                    response.data = new List<BT_ErfassungsfeldInfo> { ((IBT_Oberflaechensteuerung)bt_berechtigung).GetTabErfassungsfeld("Berechtigung", false) };
                }

            }
            catch (Exception ex)
            {
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex);
                // Handle_Exception receives the response, so errors reach the caller inside it
                // rather than as a fault. Guid.Empty is passed because no entity id is available
                // here.
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.TarifationsService, "GetBerechtigungErfassungsfelder:");
            }

            return response;
        }

        /// <summary>
        /// Verbindung zu der Schnittstelle.
        /// Rueckgabewert ist eine List mit allen Erfassungsfeldern zu der Berechtigung.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="dt">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        public Response<List<BT_ErfassungsfeldInfo>> GetZuruecksetzen(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var response = new Response<List<BT_ErfassungsfeldInfo>>(cp);
            try
            {
                // The incoming dt is not read; the result depends only on a new, empty object.
                var Bild_Berechtigung = new BT_BenutzerverwaltungOF();
                response.data = new List<BT_ErfassungsfeldInfo>
									{
										((IBT_Oberflaechensteuerung)Bild_Berechtigung).GetTabErfassungsfeld("Berechtigung", false)
									};
            }
            catch (Exception ex)
            {
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex);
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.TarifationsService, "GetZuruecksetzen:");
            }

            return response;
        }

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Diese Methode gibt eine Message zurück um zu kennzeichnen, ob die Datensaetze in der Datenbank
        /// geschrieben werden konnten.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="dt">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>Returnierte Message</returns>
        public Response<int> GetSpeichern(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var response = new Response<int>(cp);
            try
            {
                // Both the form-field object and Speichern receive the same dt list. If SetData
                // swallows an error, the save still runs on a partly filled object. Only an
                // exception thrown by Speichern itself turns into an error response.
                var Bild_Berechtigung = SetData(dt);
                Bild_Berechtigung.Speichern(dt);
                // 1 is the only success value this method sets. On failure data keeps its default,
                // and Handle_Exception reports the error through the response.
                response.data = 1;
            }
            catch (Exception ex)
            {
                // Save errors are logged at Info level as message text, unlike the other methods,
                // which log the whole exception with Fehler. The inner message is added because
                // the outer one alone often hides the cause. The appended text has no space before
                // "inner:", so "A" plus inner "B" gives "Ainner: B".
                var m_exception = ex.Message;
                if (ex.InnerException != null)
                {
                    m_exception = m_exception + "inner: " + ex.InnerException.Message;
                }
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Info(BT_LogBereich.Oberflaeche, m_exception);

                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.TarifationsService, "GetSpeichern:");
            }

            return response;
        }

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="dt">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        public Response<List<BT_ErfassungsfeldInfo>> GetVermittlerErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var response = new Response<List<BT_ErfassungsfeldInfo>>(cp);
            try
            {                
                var berechtigung = SetData(dt);
                response.data = new List<BT_ErfassungsfeldInfo>
									{
                                        ((IBT_Oberflaechensteuerung)berechtigung).GetTabErfassungsfeld("Vermittler", false)
									};
            }
            catch (Exception ex)
            {
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex);

                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.TarifationsService, "GetVermittlerErfassungsfelder:");
            }

            return response;
        }

        /// <summary>
        /// Verbindung zu der Schnittstelle
        /// Rueckgabwert ist eine List mit allen Erfassungsfeldern zu der Berechtigung.
        /// </summary>
        /// <param name="cp">Callpara</param>
        /// <param name="data">Die Erfassungsfelder der Oberfäche müssen als Parameterübergeben werden.</param>
        /// <returns>List mit allen Erfassungsfeldern zu der Ebene</returns>
        public Response<List<BT_AusgabeObjekt>> GetErgebnisErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data, string tab)
        {
            var response = new Response<List<BT_AusgabeObjekt>>(cp);
            try
            {
                BT_BenutzerverwaltungOF berechtigung = SetData(data);
                // Only the exact, case-sensitive "Vermittler" selects the broker output. Null,
                // empty or any other value falls back to the "Berechtigung" tab.
                if (tab == "Vermittler")
                {
                    var ret = ((IBT_Oberflaechensteuerung)berechtigung).ErzeugeBildschirmausgabe("Vermittler");
                    // Only Item1 of the returned tuple is passed on to the caller.
                    response.data = ret.Item1.ToList();
                }
                else
                {
                    var ret = ((IBT_Oberflaechensteuerung)berechtigung).ErzeugeBildschirmausgabe("Berechtigung");
                    response.data = ret.Item1.ToList();
                }
            }
            catch (Exception ex)
            {
                Log4BT.Applikation = Modul.Berechtigung.ToString();
                Log4BT.Fehler(BT_LogBereich.Oberflaeche, ex);
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.TarifationsService, "GetErgebnisErfassungsfelder:");
            }

            return response;
        }

        /// <summary>
        /// Any exception is swallowed, so the caller cannot tell a failed lookup from a user
        /// without rights. In both cases an empty list comes back, unless the lookup itself returns
        /// null.
        /// </summary>
        public List<string> getTarifeRechte(string kenn)
        {
            List<string> privilegien = new List<string>();               
            try
            {
                privilegien = SYRIVO.Logger.getTarifeRechte(kenn);
            }
            catch{}
            return privilegien;
        }

        /// <summary>
        /// Errors are swallowed in the same way, so a failed lookup returns an empty string. This
        /// is indistinguishable from a user with no role.
        /// </summary>
        public string HoleRolle(string kenn)
        {
            string rolle = "";
            try
            {
                rolle = SYRIVO.Logger.HoleRolle(kenn);
            }
            catch { }
            return rolle;            
        }

    }
}
