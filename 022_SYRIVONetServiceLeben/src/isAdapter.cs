/*
 * Declares the GUI_Action enum and the generic ICalculationService<T, R> WCF contract. Almost
 * every operation takes a CallPara, a list of BT_ErfassungsfeldInfo and a withCheck flag and
 * returns a Response wrapping a list of calcReturn, so the operation name alone selects which tab
 * result is produced. Four operations break that shape: DoSneak, ExecuteOperation,
 * CalculateWithExtraData and sess2Navigate. No OperationContract sets an Action, so each
 * operation's SOAP action is derived from its method name, and renaming a method changes what
 * clients must send.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.ServiceModel;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using System.Diagnostics.Contracts;
using SYRIVO.Net.DM;
using DM = SYRIVO.Net.DM;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Helper.Common;

#line hidden
namespace SYRIVO.Net.Service.Leben {
   /// <summary>
   /// Members have implicit values 0 to 7 in declaration order: navigate is 0 and
   /// Download_AsFile_to_Clipboard is 7. Inserting a member before another shifts every later value
   /// by one, which changes any GUI_Action stored or sent as a number.
   /// </summary>
   public enum GUI_Action { navigate, showMessageFromPara, BurnWithName0inBlob1, VoreinstellungSpeichern, Save2RENVAREX_DFUE, graph, SaveAndOpen_DocCalneDex, Download_AsFile_to_Clipboard }

   /// <summary>
   /// ServiceContract sets no Name or Namespace, so the contract's identity comes from WCF's
   /// defaults, and client and service must agree on them.
   /// </summary>
   [ServiceContract]
   public interface ICalculationService<T, R>
   {
      /// <summary>
      /// withCheck is a plain bool carried to the service along with the field list. Every GetTab
      /// operation takes it in the same position.
      /// </summary>
      [OperationContract]
      Response<List<calcReturn>> GetTabAuswahl(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAusgabe(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAllgemein(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabRechner(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabPersonen(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabBedarf(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabProdukt(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabBeratung(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAngebot(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabGesundheit(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAntrag(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAbschluss(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabKompakt(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAnalyse(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabKompass(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      /// <summary>
      /// Same shape as GetTabAntrag. The two differ only by operation name, so each one gets its
      /// own action.
      /// </summary>
      [OperationContract]
      Response<List<calcReturn>> GetTabAntragRaldator(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAntragTaldaza(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      /// <summary>
      /// Takes the current tab name as a string instead of withCheck. It returns a Response
      /// wrapping an int rather than calcReturn results.
      /// </summary>
      [OperationContract]
      Response<int> DoSneak(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, string curTab);
      /// <summary>
      /// Takes no field list. All input beyond CallPara arrives as plain strings in para, and the
      /// result is a Response wrapping an int.
      /// </summary>
      [OperationContract]
      Response<int> ExecuteOperation(CallPara cp, List<string> para);
      [OperationContract]
      Response<List<calcReturn>> GetTabVersorgung(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabRisiko(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabVermoegen(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabDatev(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabMotivNavigator(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabEinwilligungen(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabPersoenlicheDaten(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabEinnahmenAusgaben(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabGesetzlicheRente(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabRundumSchutzMobil(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabSchutzHabUndGut(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabExistenzsicherheit(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabKundenprofil(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabVersorgungszusage(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabRueckdeckung(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabSpezial(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      /// <summary>
      /// All GetTab operations share parameter and return types, so calling the wrong one still
      /// compiles and runs. Only the name tells their results apart.
      /// </summary>
      [OperationContract]
      Response<List<calcReturn>> GetTabStartseite(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabSituation(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabLebensplan(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabRealitaet(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAbsicherung(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabCSVEingabe(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabVorsorge(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabAngebotAngebotPlus(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabKundendaten(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      [OperationContract]
      Response<List<calcReturn>> GetTabFirmendaten(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck);
      /// <summary>
      /// addData is an object array, so every element's runtime type must be one the serializer
      /// knows, such as a primitive or a declared known type. An element of any other type makes
      /// serialization of the call fail.
      /// </summary>
      [OperationContract]
      Response<List<calcReturn>> CalculateWithExtraData(CallPara cp, List<DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, Object[] addData);
      /// <summary>
      /// Takes a session string and returns a Response wrapping a string, with no field list.
      /// </summary>
      [OperationContract]
      Response<String> sess2Navigate(CallPara cp, String session);

   }


}
