/*
 * Takes BiPRO application XML through a WCF service and validates it, splits it into separate
 * results by division, and decides whether a host file is transferred. Validate parses the
 * application and checks the life version. It rejects health products that have empty IDs and
 * reports whether any life or health product is present. Split and SplitNeu both load the XML and
 * transform it into a BT_Antrag. They run the health splitter first and pass its coupling elements
 * to the life splitter. SplitNeu also records division flags in the technical data, rewrites the
 * BiPRO version in each item and marks items when the request carried a TEST node. The
 * configuration and database accessors are built lazily, and GetHostTansfer uses them to decide on
 * host transfer for each category.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenToHost;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Antrag = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
using BT_Vermittler = SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler;
using BT_getOrder = CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung.BT_getOrder;
using BT_OrderRequest = CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung.BT_OrderRequest;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Transformation;
using SYRIVO.Net.Global.Version;
using BT_LebenToHost;
using CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using CalneDex.Specifications.Services.Properties;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed), ServiceBehavior(IncludeExceptionDetailInFaults = true)]
  public partial class Service_SplitService : IService_SplitService
  {
    /// <summary>
    /// Set by SplitNeu from IstUnitTest before splitting and read at its end to decide whether
    /// items get a TEST element; being static, it is shared by every instance of the service.
    /// </summary>
    private static bool m_istUnitTest;

    private List<BT_Antrag> AntragsListe;

    #region Methoden

    /// <summary>
    /// KV.ToHost
    /// </summary>
    private static byte[] KrankenToHost(BT_Antrag _antrag, string _kennzeichen)
    {
      var kvToHost = new BT_KVHostdatenfuellen(_antrag);
      kvToHost.FuelleHostdatensatz(_kennzeichen, false);

      // A non-empty message list is treated as failure: the first message is raised as a
      // BT_Exception and no host data is returned.
      List<IBT_Meldung> meldungen = kvToHost.Meldungen;
      if (meldungen != null && meldungen.Count > 0)
        throw new BT_Exception(meldungen.FirstOrDefault());

      return kvToHost.HostDaten;
    }
    /// <summary>
    /// LV.ToHost
    /// </summary>
    private byte[] LebenToHost(BT_Antrag _antrag, string _kennzeichen)
    {
        // Unlike KrankenToHost, this does not inspect any messages from the filler and returns its
        // Daten directly after filling.
        var lvToHost = new BT_Hostdatenfuellen(_antrag, _kennzeichen);
        lvToHost.fuellenHostdatensatz();
        return lvToHost.Daten;
    }

    /// <summary>
    /// prüft, ob der Request als Unittest gekennzeichnet ist (Knoten TEST), und entfernt diesen Knoten
    /// </summary>
    private static bool IstUnitTest(XmlDocument _xdoc)
    {
      // Guards against an empty document or a first node without children; TEST is searched only
      // among the direct children of the first child node, e.g. <Root><TEST/>…</Root> returns true
      // and leaves <Root>…</Root>.
      if (_xdoc != null && _xdoc.ChildNodes.Count > 0 && _xdoc.ChildNodes[0].ChildNodes.Count > 0)
      {
        if (_xdoc.ChildNodes[0].ChildNodes.OfType<XmlNode>().Any(_node => _node.Name == "TEST"))
        {
          // Only the first TEST node is removed, and the removal changes the caller's document, so
          // later serialization of it no longer contains that node.
          XmlNode node = _xdoc.ChildNodes[0].ChildNodes.OfType<XmlNode>().FirstOrDefault(_node => _node.Name == "TEST");
          if (node != null)
            _xdoc.ChildNodes[0].RemoveChild(node);
          return true;
        }
      }
      return false;
    }/// <summary>
    /// Funktion zum Ermitteln der Technischen Daten von einem Antrag
    /// </summary>
    /// <param name="_antrag">Repräsentiert Versicherungsauftrag</param>
    public static BT_TechnischeDaten GetTechnischeDaten(BT_Antrag _antrag)
    {
        // Creates the list and a BT_TechnischeDaten entry when either is missing, so the result is
        // never null and repeated calls return the same instance; the application object itself is
        // modified.
        if (_antrag.ZusaetzlicheGeschaeftsvorgangDaten == null)
        {
            _antrag.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
        }

        if (_antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() == null)
        {
            _antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());
        }

        // If several technical data entries exist, the first one is used.
        return _antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
    }

    #endregion

    #region Eigenschaften
      /// <summary>
      /// Gibt die Datenbasiskonfiguration zurück
      /// </summary>
      public BT_CalneDexOrderCheckKonfiguration DatenbasisKonfiguration
    {
      get
      {
        // Loaded once under the key "SplittingServiceConfiguration" and cached in
        // m_datenbasisKonfiguration; setting null makes the next read load it again.
        if (m_datenbasisKonfiguration == null)
        {
          try
          {
            m_datenbasisKonfiguration = BT_Konfiguration.GetKonfiguration<BT_CalneDexOrderCheckKonfiguration>("SplittingServiceConfiguration");
          }
          catch (Exception)
          {
            throw;
          }
        }
        return m_datenbasisKonfiguration;
      }
      set { m_datenbasisKonfiguration = value; }
    }
      /// <summary>
      /// Bestueckung von Electra des Tarifierungsservice
      /// </summary>

      private BT_BestueckeElectraZugriff DBBestueckeElectraZugriff
    {
      get
      {
        // Created on first use from the configuration's Zugriffsinformation, so the first access
        // also loads the configuration if that has not happened yet.
        if (m_dbBestueckeElectraZugriff == null)
        {
          try
          {
            m_dbBestueckeElectraZugriff = new BT_BestueckeElectraZugriff(DatenbasisKonfiguration.Zugriffsinformation);
          }
          catch (Exception)
          {
            throw;
          }
        }
        return m_dbBestueckeElectraZugriff;
      }
      set { m_dbBestueckeElectraZugriff = value; }
    }
      /// <summary>
      /// Nummernkreiszugriff
      /// </summary>
      private BT_NummernkreisZugriff DBNummernkreisZugriff
    {
      get
      {
        // Built lazily in the same way as DBBestueckeElectraZugriff, using the same access
        // information from the configuration.
        if (m_dbNummernkreisZugriff == null)
        {
          try
          {
            m_dbNummernkreisZugriff = new BT_NummernkreisZugriff(DatenbasisKonfiguration.Zugriffsinformation);
          }
          catch (Exception)
          {
            throw;
          }
        }
        return m_dbNummernkreisZugriff;
      }
      set { m_dbNummernkreisZugriff = value; }
    }
    #endregion

    /// <summary>
    /// Backing fields stay null until the lazy property getters fill them; the setters can replace
    /// them.
    /// </summary>
    private BT_CalneDexOrderCheckKonfiguration m_datenbasisKonfiguration;
    private BT_BestueckeElectraZugriff m_dbBestueckeElectraZugriff;
    private BT_NummernkreisZugriff m_dbNummernkreisZugriff;

    public ValidateResponse Validate(ValidateRequest request)
    {
        // The response starts as invalid and becomes valid only when every check below passes.
        ValidateResponse response = new ValidateResponse { IsValid = false };
        if (request.BiPROXml != null)
        {
            string xml = request.BiPROXml.ToString();

            // The log application is chosen from the raw XML text before parsing, so it is set
            // even when parsing fails.
            Log4BT.Applikation = GetModul(xml).ToString();

            try
            {
                BT_Antrag antrag = GetAntrag(xml);

                if (antrag == null)
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resource.FehlerAntragNichtGeladen));

                #region Versionskontrolle

                // The version check runs only for applications with life products; a failed check
                // returns the message at once and skips the ID and product checks.
                if (antrag.HatLeben())
                {
                    var version = antrag.BTVersion;
                    var meldung = string.Empty;
                    if (!prueftVersionsnummer(version, out meldung))
                    {
                        response.IsValid = false;
                        response.Message = meldung;
                        return response;
                    }
                }

                #endregion

                //Workaround für Defekt TFS 27871 "IDs der Verkaufsprodukte sind beim Validate leer"
                //  sollte eigentlich noch vorher (in Workflow) erkannt und abgebrochen werden (um GDV uns Co. zu sparen)

                bool idsLeer = antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt =>
                    string.IsNullOrEmpty(_produkt.ID) || _produkt.Elementarprodukt.Any(_ep => string.IsNullOrEmpty(_ep.ID))));
                // True when any health product of any sales product has an empty ID, or when any
                // of its elementary products has one.
                if (idsLeer)
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), Resource.FehlerIDsNichtBelegt));

                // An application with neither life nor health products is reported as invalid with
                // a message rather than by an exception.
                if (!antrag.HatLeben() && !antrag.HatKranken())
                {
                    response.IsValid = false;
                    response.Message = "Kein Leben- oder Krankenprodukt vorhanden!";
                }
                else
                {
                    response.IsValid = true;
                }
            }
            catch (Exception e)
            {
                response.IsValid = false;
                response.Message = e.Message;
                // LOGGEN
                if (!e.Message.Contains("Der Text ist zu lang"))
                {
                    // Messages that contain "Der Text ist zu lang" are not logged; all other
                    // exceptions are logged together with the request XML.
                    IBT_Meldung bt_meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(Resource.FehlerValidate, Environment.MachineName, e.Message));
                    Log4BT.Fehler(BT_LogBereich.SplitService, e, bt_meldung.Text, BT_AllgemeineFunktionen.GetMemoryStream(request.BiPROXml.ToString()));
                }
                // The exception is rethrown after logging, so on this path the caller gets the
                // fault and not the filled response.
                throw;
            }
        }
        else
        {
            response.IsValid = false;
            response.Message = "BiPro-XML ist NULL!!";
        }
        return response;
    }

    private static Modul GetModul(string _xml)
    {
        // Empty text maps to NV; ">NLV<" is tested before ">NKV<", so XML containing both gives
        // NV, and only NKV without NLV gives Medi360.
        if (string.IsNullOrEmpty(_xml))
            return Modul.NV;

        //Serie des Vergleichstextes: NLV, TALNETIX, NKV
        if (_xml.Contains(">NLV<"))
            return Modul.NV;

        //Direktiv, aber "so soll es sein"
        if (_xml.Contains(">NKV<"))
            return Modul.Medi360;

        //Alles außer der Medi360 soll mit in die NV fliessen.
        return Modul.NV;
    }

    public SplitResponse SplitNeu(SplitRequest request)
    {
        try
        {
            // The module is only used to set the log application here and does not affect the
            // splitting.
            if (request != null && request.BiPROXml != null)
            {
                Modul modul = GetModul(request.BiPROXml.ToString());
                Log4BT.Applikation = modul.ToString();
            }

            SplitResponse _response = new SplitResponse { SplittingOK = true };

            XmlDocument _xdoc = new XmlDocument();
            _xdoc.LoadXml(request.BiPROXml.ToString());

            // Must run before InnerXml is taken below, so the TEST node is removed before the XML
            // reaches the transformation.
            m_istUnitTest = IstUnitTest(_xdoc);
            MemoryStream memStream_antrag;
            using (memStream_antrag = new MemoryStream(Encoding.UTF8.GetBytes(_xdoc.InnerXml)))
            {
                // If the transformed result is not a BT_Antrag, the response is returned with
                // SplittingOK true and no items.
                var _antrag = BT_AllgemeineFunktionen.XmlLesen(BT_Transformator.BiproTransformieren(memStream_antrag)) as BT_Antrag;
                if (_antrag == null)
                {
                    return (_response);
                }
                // Must run before KennzeichenKombiAntrag is stored on the next lines, because that
                // value is read afterwards.
                SetzeKennzeichenKombiantrag(_antrag);
                var technischeDaten = GetTechnischeDaten(_antrag);
                technischeDaten.SetzeWertZuSchluessel(TechnischeDatenSchluessel.KennzeichenKombiAntrag.ToString(), KennzeichenKombiAntrag);

                // Each flag is stored as the string "True" when present and its entry is deleted
                // when absent, so a flag carried in the incoming technical data cannot remain
                // stale.
                if (_antrag.HatKranken())
                {
                    technischeDaten.SetzeWertZuSchluessel(TechnischeDatenSchluessel.HatKranken.ToString(), _antrag.HatKranken().ToString());
                }
                else
                {
                    technischeDaten.LoescheEintrag(TechnischeDatenSchluessel.HatKranken.ToString());
                }

                if (_antrag.HatLeben())
                {
                    technischeDaten.SetzeWertZuSchluessel(TechnischeDatenSchluessel.HatLeben.ToString(), _antrag.HatLeben().ToString());
                }
                else
                {
                    technischeDaten.LoescheEintrag(TechnischeDatenSchluessel.HatLeben.ToString());
                }

                if (_antrag.HatKomposit())
                {
                    technischeDaten.SetzeWertZuSchluessel(TechnischeDatenSchluessel.HatKomposit.ToString(), _antrag.HatKomposit().ToString());
                }
                else
                {
                    technischeDaten.LoescheEintrag(TechnischeDatenSchluessel.HatKomposit.ToString());
                }

                List<KeyValuePair<string, string>> _koppelungsElemente;
                // The order matters: the health split produces the coupling elements that the life
                // split consumes.
                SplitteKrankenProdukteNeu(_antrag, ref _response, out _koppelungsElemente);
                SplitteLebenProdukteNeu(_antrag, ref _response, _koppelungsElemente);

                // Each item's zentator XML is parsed again and its first BiPROVersion element is
                // overwritten with a fixed value; GetElementsByTagName matches the qualified name,
                // so only elements with the prefix allgemein are found.
                foreach (InsuranceApplicationItem item in _response.InsuraceApplicationItems)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(item.SplitZentatorBipro.ToString());

                    XmlNodeList bip = xdoc.GetElementsByTagName("allgemein:BiPROVersion");
                    if (bip.Count > 0)
                    {
                        bip[0].InnerText = "2.1.0.2.6";
                    }
                    item.SplitZentatorBipro = XElement.Parse(xdoc.InnerXml);
                }

                #region Testservice
                // The marker is appended to each item's SplitBipro, not to its zentator XML.
                if (m_istUnitTest)
                {
                    foreach (var ai in _response.InsuraceApplicationItems)
                    {
                        ai.SplitBipro.Add(new XElement("TEST", "TEST"));
                    }

                }
                #endregion

                return _response;
            }
        }
        catch (Exception exception)
        {
            // Exceptionhandling
            SplitResponse _response = new SplitResponse();
            // A new response is built here, so any items produced before the failure are dropped
            // and SplittingOK is false.
            _response.SplittingOK = false;
            _response.Message = exception.Message;

            IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(Resource.FehlerSplit, exception.Message));
            Log4BT.Fehler(BT_LogBereich.SplitService, exception, meldung.Text, BT_AllgemeineFunktionen.GetMemoryStream(request.BiPROXml.ToString()));

            // Errorreponse zurückgeben
            return (_response);
        }
    }

    /// <summary>
    /// erzeugt einen "Clon" des aktuellen Antrags und nimmt die Formatierung der MAN vor
    /// </summary>
    private static BT_Antrag GetAntragFuerBiproZentator(BT_Antrag _antrag)
    {
        // Works on a clone so the caller's application stays unchanged; if Clone does not yield a
        // BT_Antrag, the original is returned without the formatting.
        BT_Antrag antrag = _antrag.Clone() as BT_Antrag;
        if (antrag == null)
            return _antrag;

        // MAN: Das Element VermittlerNummerVM muss innerhalb von Vermittler gesetzt sein und nicht in Niderlassungsdaten.
        BT_Vermittler vermittler = antrag.Vermittler.FirstOrDefault();
        // Only the first intermediary is adjusted; VermittlernummerVM is overwritten with
        // MitarbeiterNrTemp as it is whenever Niederlassungsdaten exist.
        if (vermittler != null)
        {
            BT_Niederlassungsdaten niederlassungsdaten = vermittler.Niederlassungsdaten;
            if (niederlassungsdaten != null)
                vermittler.VermittlernummerVM = niederlassungsdaten.MitarbeiterNrTemp;
        }

        return antrag;
    }

    public XElement GetBiproZentator(BT_Antrag _antrag)
    {
        // Wraps the formatted clone in a getOrder request so the serialized element has the order
        // request as its root.
        var getOrder = new BT_getOrder
        {
            Request = new BT_OrderRequest(GetAntragFuerBiproZentator(_antrag) )
        };
        var serializer = new BT_Serialisierer(typeof(BT_getOrder));
        serializer.BenutzeStandardPraefixe = true;
        serializer.XmlEncoding = Encoding.UTF8;

        MemoryStream memStrOut = new MemoryStream();

        serializer.Serialisiere(memStrOut, getOrder);
        // Rewinds the stream after writing; without this XElement.Load would start reading at the
        // end of the stream.
        memStrOut.Position = 0;

        var elem = XElement.Load(memStrOut);
        return elem;
    }

    /// <summary>
    /// Uses the same load and transform steps as SplitNeu but without TEST handling, technical data
    /// flags or the version rewrite, and it adds an accident split.
    /// </summary>
    public SplitResponse Split(SplitRequest request)
    {
        try
        {
            if (request != null && request.BiPROXml != null)
            {
                Modul modul = GetModul(request.BiPROXml.ToString());
                Log4BT.Applikation = modul.ToString();
            }

            SplitResponse _response = new SplitResponse { SplittingOK = true };

            XmlDocument _xdoc = new XmlDocument();
            _xdoc.LoadXml(request.BiPROXml.ToString());

            MemoryStream memStream_antrag;
            using (memStream_antrag = new MemoryStream(Encoding.UTF8.GetBytes(_xdoc.InnerXml)))
            {
                var _antrag = BT_AllgemeineFunktionen.XmlLesen(BT_Transformator.BiproTransformieren(memStream_antrag)) as BT_Antrag;
                if (_antrag == null)
                {
                    return (_response);
                }
                List<KeyValuePair<string, string>> _koppelungsElemente;
                SplitteKrankenProdukte(_antrag, ref _response, out _koppelungsElemente);
                SplitteLebenProdukte(_antrag, ref _response, _koppelungsElemente);
                // Runs after the health and life splits and adds to the same response; it does not
                // use the coupling elements.
                SplitteUnfallProdukte(_antrag, ref _response);
            }
            return _response;
        }
        catch (Exception exception)
        {
            // Exceptionhandling
            SplitResponse _response = new SplitResponse();
            _response.SplittingOK = false;
            _response.Message = exception.Message;

            IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(Resource.FehlerSplit, exception.Message));
            Log4BT.Fehler(BT_LogBereich.SplitService, exception, meldung.Text, BT_AllgemeineFunktionen.GetMemoryStream(request.BiPROXml.ToString()));

            // Errorreponse zurückgeben
            return (_response);
        }
    }
    /// <summary>
    /// überprüft ob der *.dat Datei aufgrund ihrer Bestandesführungsart bzw. der Verkaufsprodukte übertragen werden kann.
    /// Konfiguriert wird das über die Datenbasis.
    /// </summary>
    private GetHostFileResponse.GetHostFileResult GetHostTansfer(Category _category, BT_Antrag _antragLautRequest, bool _hatKV, bool _hatLV, bool _hatTALNETIX)
    {
      // Any category other than Health or Life is checked against the TALNETIX division.
      var sparte = default(string);
      switch( _category)
      {
          case Category.Health:
            sparte = Sparte.KV.ToString();
            break;
          case Category.Life:
            sparte = Sparte.LV.ToString();
            break;
          default:
            sparte = Sparte.TALNETIX.ToString();
            break;
      }

      // If the division is not enabled in the database, nothing else is checked and no transfer
      // happens.
      if (DBBestueckeElectraZugriff.GetBestueckungSparte(sparte) == false)
        return GetHostFileResponse.GetHostFileResult.NoHostTransfer;

      // The module check applies only when the application names a module.
      if (!String.IsNullOrEmpty(_antragLautRequest.Modulname) &&
          DBBestueckeElectraZugriff.GetBestueckungModul(_antragLautRequest.Modulname) == false)
        return GetHostFileResponse.GetHostFileResult.NoHostTransfer;

        // Only the first matching pair is checked: with KV, LV and TALNETIX all set, only the
        // KV+LV combination is consulted.
        if (_hatKV && _hatLV)
        {
            if (!DBBestueckeElectraZugriff.GetBestueckungKombi(Sparte.KV.ToString(), Sparte.LV.ToString()))
            {
                return GetHostFileResponse.GetHostFileResult.NoHostTransfer;
            }
        }
        else if (_hatKV && _hatTALNETIX)
        {
            if (!DBBestueckeElectraZugriff.GetBestueckungKombi(Sparte.KV.ToString(), Sparte.TALNETIX.ToString()))
            {
                return GetHostFileResponse.GetHostFileResult.NoHostTransfer;
            }
        }
        else if (_hatLV && _hatTALNETIX)
        { 
            if (!DBBestueckeElectraZugriff.GetBestueckungKombi(Sparte.LV.ToString(), Sparte.TALNETIX.ToString()))
            {
              return GetHostFileResponse.GetHostFileResult.NoHostTransfer;
            }
        }

      // Only Health has further product checks; Life, Composite and any other category return OK
      // once the checks above pass.
      switch( _category)
      {
          case Category.Health:
              // The GoP check is the reverse of the tariff check below: here a true result from
              // GetBestueckungTarif blocks the transfer.
              if (
                _antragLautRequest.Verkaufsprodukt.Any(
                _vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.IstGoP())))
              {
                if (DBBestueckeElectraZugriff.GetBestueckungTarif("GoP"))
                  return GetHostFileResponse.GetHostFileResult.NoHostTransfer;
              }

              // A single tariff of any health product that is not enabled is enough to block the
              // transfer.
              if (
                _antragLautRequest.Verkaufsprodukt.Any(
                _vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => DBBestueckeElectraZugriff.GetBestueckungTarif( _tarif.TarifID) == false))))
                return GetHostFileResponse.GetHostFileResult.NoHostTransfer;

              // The NPV number range is queried only when some health product has NPV.
              if (
                _antragLautRequest.Verkaufsprodukt.Any(
                _vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatNPV())) &&
                DBBestueckeElectraZugriff.GetBestueckungNummernkreis("NPV") == false)
                return GetHostFileResponse.GetHostFileResult.NoHostTransfer;

              // Likewise the AR number range is queried only when a health product is a foreign
              // travel product.
              if (
                _antragLautRequest.Verkaufsprodukt.Any(
                _vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.IstAuslandsreise())) &&
                DBBestueckeElectraZugriff.GetBestueckungNummernkreis("AR") == false)
                return GetHostFileResponse.GetHostFileResult.NoHostTransfer;

              return GetHostFileResponse.GetHostFileResult.OK;

          case Category.Life:
          case Category.Composite:
          default:
                    return GetHostFileResponse.GetHostFileResult.OK;

      }
    }
  }
}
