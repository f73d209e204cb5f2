/*
 * Turns an application, given as BiPRO XML in a request or as a ready BT_Antrag, into a host dat
 * file for its life or its health part, together with a result from GetHostTansfer. Each entry
 * point sets the per-thread flag KennzeichenKombiAntrag before calling LebenToHost or
 * KrankenToHost, which receive it as an argument. The flag comes either from the application's
 * technical data or from SetzeKennzeichenKombiantrag, which classifies the application's products.
 * GetHostFileNeu picks life or health from the application content, preferring life, while
 * GetHostFile takes the category from the request's ApplicationItem. The two request-based methods
 * log any failure, with the XML attached when present, and rethrow it; the BT_Antrag overload does
 * no logging of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization.Json;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenToHost;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.AntragLeben;
using CalneDex.Specifications.Services.Properties;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using Unfall;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    // HINWEIS: Mit dem Befehl "Umbenennen" im Menü "Umgestalten" können Sie den Klassennamen "Service_SplitService" sowohl im Code als auch in der SVC- und der Konfigurationsdatei ändern.
    public partial class Service_SplitService : IService_SplitService
    {
        #region IService_SplitService Members

        /// <summary>
        /// Calcs Life or Health
        /// </summary>
        public GetHostFileResponse GetHostFileNeu(GetHostFileRequestNeu request)
        {
            // Everything runs inside one try, so every failure, including the null-request check,
            // passes through the logging catch block before it is rethrown.
            try
            {
                if (request != null && request.BiPROXml != null)
                {
                    // The logging application is set before any other work, so it is already in
                    // place when the catch block logs.
                    Log4BT.Applikation = GetModul(request.BiPROXml.ToString()).ToString();
                }

                if (request == null || request.BiPROXml == null)
                {
                    // A null request or a null BiPROXml ends here; the catch block then logs
                    // without an XML stream and rethrows.
                    throw new Exception(String.Format(Resource.FehlerGetHostFile, "BiPROXml==null"));
                }

                var antrag = GetAntrag(request.BiPROXml.ToString(), request.ApplicationItem);
                // The technical data hold both the combination flag and the entries that become
                // the three flags passed to GetHostTansfer.
                var tds = GetTechnischeDaten(antrag);

                // The flag is read from the technical data rather than computed from the products,
                // so the stored value is what reaches the host builders.
                KennzeichenKombiAntrag = tds.GetWertZuSchluessel(TechnischeDatenSchluessel.KennzeichenKombiAntrag.ToString());

                Category category;

                // Life is tested first, so an application with both life and health products
                // counts as Life; Composite is chosen only when it has neither.
                if (antrag.HatLeben())
                {
                    category = Category.Life;
                }
                else if (antrag.HatKranken())
                {
                    category = Category.Health;
                }
                else
                {
                    category = Category.Composite;
                }

                // The three flags reflect whether the technical data contain the HatKranken,
                // HatLeben and HatKomposit entries at all, not the products of this application.
                var result = GetHostTansfer(category, antrag, tds.HatEintragMitSchluessel(TechnischeDatenSchluessel.HatKranken.ToString()), tds.HatEintragMitSchluessel(TechnischeDatenSchluessel.HatLeben.ToString()), tds.HatEintragMitSchluessel(TechnischeDatenSchluessel.HatKomposit.ToString()));

                // When no host transfer is due, no dat file is built and the response carries a
                // null DatFile.
                if (result == GetHostFileResponse.GetHostFileResult.NoHostTransfer)
                {
                    return new GetHostFileResponse
                               {
                                   DatFile = null,
                                   Result = result
                               };
                }

                byte[] datFile;

                // The same life-first order as the category choice applies, so the dat file
                // matches the category passed to GetHostTansfer.
                if (antrag.HatLeben())
                {
                    datFile = LebenToHost(antrag, KennzeichenKombiAntrag);

                    return new GetHostFileResponse
                               {
                                   DatFile = datFile,
                                   Result = result
                               };
                }
                if (antrag.HatKranken())
                {
                    datFile = KrankenToHost(antrag, KennzeichenKombiAntrag);

                    return new GetHostFileResponse
                               {
                                   DatFile = datFile,
                                   Result = result
                               };
                }
                // Reached only when the category was Composite, for which no host record is built;
                // the message names Composite as the missing category.
                throw new Exception(String.Format(Resource.FehlerGetHostFile, string.Format(Resource.FehlerErzeugeHostsatzCategoryFehlt, "Composite")));

            }
            catch (Exception ex)
            {
                if (request != null && request.BiPROXml != null)
                {
                    // The message object is used only to format the error text.
                    IBT_Meldung meldung =
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Standard,
                                                                  String.Format(Resource.FehlerGetHostFile,
                                                                                ex.Message));
                    // The XML is attached as a memory stream, so the failing input is logged
                    // together with the error.
                    Log4BT.Fehler(BT_LogBereich.Service, ex, meldung.Text, BT_AllgemeineFunktionen.GetMemoryStream(request.BiPROXml.ToString()));
                }
                else
                {
                    Log4BT.Fehler(BT_LogBereich.Service, ex, String.Format(Resource.FehlerGetHostFile, ex.Message));
                }
                // Plain throw rethrows the original exception with its stack trace, so callers see
                // the same failure that was logged.
                throw;
            }
        }

        /// <summary>
        /// Calcs Life oder Kranken
        /// </summary>
        public GetHostFileResponse GetHostFileNeu(BT_Antrag _antrag, bool _hatKranken, bool _hatLeben, bool _hatKomposit)
        {
            // Takes KennzeichenKombiAntrag from the technical data the split stored on the whole
            // application, as the request overload does; without that entry it is set from this
            // application. Life wins over Health as in the request overload.
            var tds = GetTechnischeDaten(_antrag);
            if (tds.HatEintragMitSchluessel(TechnischeDatenSchluessel.KennzeichenKombiAntrag.ToString()))
            {
                KennzeichenKombiAntrag = tds.GetWertZuSchluessel(TechnischeDatenSchluessel.KennzeichenKombiAntrag.ToString());
            }
            else
            {
                SetzeKennzeichenKombiantrag(_antrag);
            }

            byte[] datFile;

            // The dat file is built before GetHostTansfer is called, so a file is returned
            // whatever result it gives, unlike the request overload, which builds no file on
            // NoHostTransfer.
            if (_antrag.HatLeben())
            {
                datFile = LebenToHost(_antrag, KennzeichenKombiAntrag);
                return new GetHostFileResponse
                           {
                               DatFile = datFile,
                               Result = GetHostTansfer(Category.Life, _antrag, _hatKranken, _hatLeben, _hatKomposit)
                           };
            }
            if (_antrag.HatKranken())
            {
                datFile = KrankenToHost(_antrag, KennzeichenKombiAntrag);
                return new GetHostFileResponse
                           {
                               DatFile = datFile,
                               Result = GetHostTansfer(Category.Health, _antrag, _hatKranken, _hatLeben, _hatKomposit)
                           };
            }
            // There is no try block here, so this exception and any from the builders go straight
            // to the caller without logging.
            throw new Exception("Fehler in GetHostFile: Antrag enthält weder Leben- noch Krankenprodukte.");
        }

        /// <summary>
        /// Calcs Life or Health
        /// </summary>
        public GetHostFileResponse GetHostFile(GetHostFileRequest request)
        {
            try
            {
                if (request != null && request.BiPROXml != null)
                {
                    Log4BT.Applikation = GetModul(request.BiPROXml.ToString()).ToString();
                }

                if (request == null || request.BiPROXml == null)
                {
                    throw new Exception(String.Format(Resource.FehlerGetHostFile, "BiPROXml==null"));
                }

                // Parsed first without an ApplicationItem; the combination flag and the three
                // flags for GetHostTansfer all come from this application, while the one derived
                // from it with the ApplicationItem goes to the host builders.
                var antragOZ = GetAntrag(request.BiPROXml.ToString(), null);

                // Must run before the host builders below, which receive KennzeichenKombiAntrag as
                // an argument; it classifies the application from the first parse, not the one
                // derived for the ApplicationItem.
                SetzeKennzeichenKombiantrag(antragOZ);

                var antrag = GetAntrag(antragOZ, request.ApplicationItem);

                byte[] datFile;

                // Unlike GetHostFileNeu, the category comes from the request, not from the
                // products in the application.
                switch (request.ApplicationItem.Category)
                {
                    case Category.Health:
                        datFile = KrankenToHost(antrag, KennzeichenKombiAntrag);
                        return new GetHostFileResponse
                                   {
                                       DatFile = datFile,
                                       Result = GetHostTansfer(request.ApplicationItem.Category, antrag, antragOZ.HatKranken(), antragOZ.HatLeben(), antragOZ.HatKomposit())
                                   };
                    case Category.Life:
                        datFile = LebenToHost(antrag, KennzeichenKombiAntrag);
                        return new GetHostFileResponse
                                   {
                                       DatFile = datFile,
                                       Result = GetHostTansfer(request.ApplicationItem.Category, antrag, antragOZ.HatKranken(), antragOZ.HatLeben(), antragOZ.HatKomposit())
                                   };
                    // Composite gets its own message, and any other value falls to the default
                    // with a category-missing message.
                    case Category.Composite:
                        throw new Exception(String.Format(Resource.FehlerGetHostFile, string.Format(Resource.FehlerErzeugeHostsatzCategoryFehlt, request.ApplicationItem.Category)));
                    default:
                        throw new Exception(String.Format(Resource.FehlerGetHostFile, string.Format(Resource.FehlerCategoryFehlt, request.ApplicationItem.Category)));
                }

            }
            catch (Exception ex)
            {
                if (request != null && request.BiPROXml != null)
                {
                    IBT_Meldung meldung =
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Standard,
                                                                  String.Format(Resource.FehlerGetHostFile,
                                                                                ex.Message));
                    Log4BT.Fehler(BT_LogBereich.Service, ex, meldung.Text, BT_AllgemeineFunktionen.GetMemoryStream(request.BiPROXml.ToString()));
                }
                else
                {
                    Log4BT.Fehler(BT_LogBereich.Service, ex, String.Format(Resource.FehlerGetHostFile, ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Held per thread, so a request reads whatever the most recent set on its own thread left
        /// behind.
        /// </summary>
        [ThreadStatic]
        private static string _kennzeichenKombiAntrag;

        /// <summary>
        /// Static, so every Service_SplitService instance running on one thread shares the one
        /// value.
        /// </summary>
        private static string KennzeichenKombiAntrag
        {
            get { return _kennzeichenKombiAntrag; }
            set { _kennzeichenKombiAntrag = value; }
        }
        /// <summary>
        /// Classifies the application's mix of life and health products into a one-letter flag,
        /// starting from N; with a null application it returns before assigning anything, so the
        /// flag keeps whatever value the thread already held.
        /// </summary>
        private static void SetzeKennzeichenKombiantrag(BT_Antrag _antrag)
        {
            if (_antrag == null)
                return;

            // N remains when no rule below matches for any sales product.
            KennzeichenKombiAntrag = "N";

            var lebenProdukte = new List<BT_Produkt>();
            var krankenProdukte = new List<BT_KrankenProdukt>();

            // Each pass may overwrite the flag, and continue ends only the current pass, so the
            // last pass that assigns decides the result; a pass that matches no rule leaves the
            // earlier value.
            foreach (var vkumWrapper in _antrag.Verkaufsprodukt)
            {
                lebenProdukte.AddRange(vkumWrapper.Produkt.OfType<BT_Produkt>());
                krankenProdukte.AddRange(vkumWrapper.Produkt.OfType<BT_KrankenProdukt>());

                // A TG6 health tariff has the highest priority in a pass and gives A whatever the
                // life products are.
                if (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTG6())))
                {
                    KennzeichenKombiAntrag = "A";
                }
                else
                {
                    if (lebenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstIbu() || _el.IstIba() || _el.IstSbu() || _el.IstRisikoversicherung() || _el.IstBasisRente())))
                    {
                        if (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTA() || _tarif.IstTS())))
                        {
                            KennzeichenKombiAntrag = "I";
                            continue;
                        }
                    }
                    if (lebenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstBerufsunfaehigkeit() || _el.IstRisikoversicherung() || _el.IstBasisRente())))
                    {
                        if (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTA() || _tarif.IstTS())))
                        {
                            KennzeichenKombiAntrag = "T";
                            continue;
                        }
                    }
                    // L pairs a Risiko element with an SZU tariff, or a ZR tariff with a
                    // BasisRente element; the two halves of a pair may come from different sales
                    // products, since the lists accumulate.
                    if ((lebenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el=>_el.IstRisikoversicherung())) && krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_el => _el.IstSZU())))
                        || (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_el => _el.IstZR())) && lebenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstBasisRente()))))
                    {
                        KennzeichenKombiAntrag = "L";
                    }
                    else if (lebenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstBieneMaja())))
                    {
                        // BieneMaja gives Z, which becomes M with a PEG or SG1 tariff and then Y
                        // if HatUnfallZusatzVersicherung also holds; without PEG or SG1,
                        // HatUnfallZusatzVersicherung alone turns it into F.
                        KennzeichenKombiAntrag = "Z";
                        if (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstPEG() || _tarif.IstSG1())))
                        {
                            KennzeichenKombiAntrag = "M";

                            if (_antrag.HatUnfallZusatzVersicherung())
                            {
                                KennzeichenKombiAntrag = "Y";
                            }
                        }
                        else if (_antrag.HatUnfallZusatzVersicherung())
                        {
                            KennzeichenKombiAntrag = "F";
                        }
                    }
                    else
                    {
                        // U needs an SZU tariff plus some sales product with an SUH product; when
                        // the SUH product is missing, the Handwerkerschutz and
                        // HatUnfallZusatzVersicherung checks below still run.
                        if (krankenProdukte.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstSZU())))
                        {
                            if (_antrag.Verkaufsprodukt.Any(_vkp => _vkp.HatSUHProdukt()))
                            {
                                KennzeichenKombiAntrag = "U";
                                continue;
                            }
                        }

                        // Every sales product of the application is checked for Handwerkerschutz,
                        // whatever item the loop is on.
                        if (_antrag.Verkaufsprodukt.Any(_vkp => Unfall.BT_Unfall.enthaeltHandwerkerschutz(_vkp)))
                        {
                            KennzeichenKombiAntrag = "S";
                        }
                        else if (_antrag.HatUnfallZusatzVersicherung())
                        {
                            // F applies only when no Handwerkerschutz is found; if neither check
                            // holds, this pass assigns nothing and the earlier value stays.
                            KennzeichenKombiAntrag = "F";
                        }
                    }
                }
            }
        }

        #endregion
    }

}
