/*
 * Builds a calculator or data object from a two-letter code and prepares it for use by the
 * service. Most codes resolve a type in one of the SYRIVO business-logic assemblies by its
 * assembly-qualified name. The object is then created by reflection, through either a static
 * factory method or a public parameterless constructor. The result is next tied to the store's
 * dealer through setDealer if requested, given its general tab if requested, and finally tagged
 * with an origin, an optional consumer key and a customer-version flag read from the store's
 * parameters. Exceptions in that last tagging step are logged and swallowed, so the caller still
 * receives the object.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Management;



using ICSharpCode.SharpZipLib.Zip;

using Microsoft.CSharp.RuntimeBinder;
using CalneDex.CYVELIA;


namespace CalneDex.SV
{
    /* Parametername muessen folgendem Pattern entsprechen: ^[a-zA-Z_][a-zA-Z0-9_]*$  e.g. kein Bindestrich im Namen, daher 'calnedex_LOGIN' -> 'calnedex_login') */
    public partial class D : ID
    {

        /// <summary>
        /// Returns the object for code b, or null when b matches none of the codes. st may be null;
        /// then dealer setup and every parameter-based setting are skipped and the customer-version
        /// flag is false. withAllgInit and withSetDealer let callers skip the general-tab request
        /// and the dealer setup.
        /// </summary>
        public static dynamic BLfromD(string b, CalneDex.SV.h.Store st, Boolean withAllgInit = true, Boolean withSetDealer = true)
        {
            // Stays null for an unknown code, which also skips every later step that checks d.
            dynamic d = null;

            // These checks are separate ifs rather than an else-if chain, so b is compared with
            // every code; because the codes are distinct, at most one assignment happens. If a
            // type name can't be resolved, Type.GetType returns null and the chained call throws
            // here, outside the try block, so the exception reaches the caller.
            if (b == "BU") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBerufsunfaehigkeit", new Type[0]).Invoke(null, new object[] {});
            if (b == "GU") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateGrundfaehigkeit", new Type[0]).Invoke(null, new object[] {});
            // Where GetMethod is called without a type array, it throws AmbiguousMatchException if
            // the factory has overloads of that name; those calls (BU, GU, PO, ZR, KI, FA) select the
            // parameterless overload explicitly.
            if (b == "DD") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("ErstelleDreadDiseaseRechner").Invoke(null, new object[] { });
            // PO and FA call the same factory method as BU, so they yield the same kind of object;
            // in this method only TabFromDandP_i, which receives b, can treat them differently.
            if (b == "PO") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBerufsunfaehigkeit", new Type[0]).Invoke(null, new object[] { });
            if (b == "PR") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreatePrivateRente").Invoke(null, new object[] {});
            // AB shares CreatePrivateRente with PR.
            if (b == "AB") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreatePrivateRente").Invoke(null, new object[] { });
            if (b == "ZR") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateZulagenRente", new Type[0]).Invoke(null, new object[] {});
            if (b == "BA") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBasisRente").Invoke(null, new object[] {});
            if (b == "KI") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBieneMajaRechnerRente", new Type[0]).Invoke(null, new object[] {});
            if (b == "RK") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateKapitaltarifeRechner").Invoke(null, new object[] {});
            if (b == "RI") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateRisikotarifeRechner").Invoke(null, new object[] {});
            if (b == "PF") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreatePflegeRente").Invoke(null, new object[] {});
            if (b == "BV") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBestattungsvorsorge").Invoke(null, new object[] {});
            if (b == "KT") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateKapitalisierungstarif").Invoke(null, new object[] {});
            if (b == "VA") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateVorabanfrageRechner").Invoke(null, new object[] {});
            if (b == "PS") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateProduktsucheRechner").Invoke(null, new object[] {});
            if (b == "BD") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBeamtenDarlehensRechner").Invoke(null, new object[] {});
            if (b == "FA") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateBerufsunfaehigkeit", new Type[0]).Invoke(null, new object[] {});
            if (b == "AS") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateAbgeltungssteuerRechner").Invoke(null, new object[] {});
            if (b == "CA") d = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF").GetMethod("CreateKompassArbeitskraft").Invoke(null, new object[] {});

            // Customer and company data come from a separate factory type in the Kundendaten
            // assembly rather than from the life factory.
            if (b == "PD") d = Type.GetType("SYRIVO.Net.BL.Kundendaten.BT_KundendatenFirmendatenFactory,SYRIVO.Net.BL.Kundendaten").GetMethod("CreateKundendaten").Invoke(null, new object[] {});
            if (b == "FD") d = Type.GetType("SYRIVO.Net.BL.Kundendaten.BT_KundendatenFirmendatenFactory,SYRIVO.Net.BL.Kundendaten").GetMethod("CreateFirmendaten").Invoke(null, new object[] {});

            // From here on, types are created through their public parameterless constructor;
            // GetConstructor returns null when a type has none, and the chained Invoke then
            // throws.
            if (b == "KP") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kundenrechner.BT_PflegeKundenrechnerOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KA") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise.BT_AuslandsreiseOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "AK") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Kundenrechner.Auslandsreise.BT_AuslandsreiseKundenrechnerOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "SP") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Kundenrechner.Sportlertarif.BT_SportlerKundenrechnerOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "VI") d = Type.GetType("SYRIVO.Net.BL.VorsorgeInfoOF.BT_VorsorgeInfoOF,SYRIVO.Net.BL.VorsorgeInfoOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "CV") d = Type.GetType("SYRIVO.Net.BL.RentenKompassOF.BT_RentenKompassOF,SYRIVO.Net.BL.RentenKompassOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "AN") d = Type.GetType("SYRIVO.Net.BL.AnalyseOF.BT_AnalyseOF,SYRIVO.Net.BL.AnalyseOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "LP") d = Type.GetType("SYRIVO.Net.BL.BT_LebensplanerOF.BT_LebensplanerOF,SYRIVO.Net.BL.BT_LebensplanerOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KV") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.BT_VollOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KZ") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.BT_ZusatzOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KS") d = Type.GetType("SYRIVO.Net.BL.HostGesundheitspruefung.BT_KVVoranfrage,SYRIVO.Net.BL.HostGesundheitspruefung").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "HG") d = Type.GetType("SYRIVO.Net.BL.HostGesundheitspruefung.BT_HostGesundheitspruefung,SYRIVO.Net.BL.HostGesundheitspruefung").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KK") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner.BT_ZusatzKompaktOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KB") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe.BT_BeihilfeOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "BK") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung.BT_BetrieblicheOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KL") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.BT_PflegeRechnerOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KN") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion.BT_BestandsaktionNeuOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "PB") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Bestandsrechner.BT_PflegeBestandsrechnerOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            // The X codes all resolve calculator types in the Rechner namespace of the BavOF
            // assembly.
            if (b == "XA") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_AnalyseRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "XB") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "XC") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_PensionskasseRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "XD") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_UKasseRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "XE") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_PensionszusageRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "XF") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_AuslagerungRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "KR") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Brillenversicherung.BT_BrillenversicherungOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "CP") d = Type.GetType("SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kompass.BT_PflegeKompassOF,SYRIVO.Net.BL.KrankenOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "WK") d = Type.GetType("SYRIVO.Net.BL.BavOF.Rechner.BT_WertkontoRechner,SYRIVO.Net.BL.BavOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "EF") d = Type.GetType("SYRIVO.Net.BL.ZentatorFortsetzen.BT_ZentatorFortsetzen, SYRIVO.Net.BL.ZentatorFortsetzen").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "GA") d = Type.GetType("SYRIVO.Net.BL.BAVSerienangebot.BT_BAVSerienangebot,SYRIVO.Net.BL.BAVSerienangebot").GetConstructor(new Type[0]).Invoke(new object[] { });
            if (b == "LS") d = Type.GetType("SYRIVO.Net.BL.MehrfachangebotsprogrammOF.BT_MehrfachangebotsprogrammOF,SYRIVO.Net.BL.MehrfachangebotsprogrammOF").GetConstructor(new Type[0]).Invoke(new object[] { });
            // DE is the only code built with new rather than reflection; the object still goes
            // through all the setup below, including the cast to BT_Basis.
            if (b == "DE") d = new CalneDex.SV.h.EFIdummyEmitter();
            if (b == "BE") d = Type.GetType("SYRIVO.Net.BL.BenutzerverwaltungOF.BT_BenutzerverwaltungOF,SYRIVO.Net.BL.BenutzerverwaltungOF").GetConstructor(new Type[0]).Invoke(new object[] { });

            // The dealer is taken from st.cuD and the whole store is passed along as well; this
            // step precedes the general-tab request below.
            if (d != null && st != null && withSetDealer) setDealer(d, st.cuD, st);
            if (d != null && withAllgInit) {
            // Only the first tab name decides. It must equal exactly "Allgemein", so suffixed
            // variants such as 'Allgemein-NoTabbing' don't trigger the call, and an empty array
            // skips it.
            string[] Tabs = TabFromDandP_i(b, st); /* e.g. 'Allgemein', 'Allgemein-WithoutTabbing', 'Allgemein-NoTabbing' */
            // d is dynamic, so GetTabErfassungsfeld is bound at runtime by the C# runtime binder;
            // a created type lacking that method throws a RuntimeBinderException here, outside the
            // try.
            if (Tabs.Length > 0 && Tabs[0] == "Allgemein") d.GetTabErfassungsfeld("Allgemein", false);
            }


                // Everything in this block only marks the object; any exception is logged below
                // and d is returned anyway, with whatever settings were applied before the
                // failure.
                try {

                if (d != null) {
                    // An object that isn't a BT_Basis makes this cast throw InvalidCastException,
                    // which the catch logs.
                    SYRIVO.Net.BL.Basis.BT_Basis basis = (SYRIVO.Net.BL.Basis.BT_Basis) d;
                    // CalneDexTouch_2 is the default origin; later SetzeInfoVersion calls
                    // overwrite it, so the last one reached wins. It stays in place if st is null,
                    // or if online there is neither an isMobile parameter nor a recognised
                    // CallApp.
                    basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexTouch_2, false);

                    // Becomes true only when SiteType is present and exactly "KundenVersion"; a
                    // null st or any other value leaves it false.
                    Boolean kVersion = false;
                    if (st != null) {
                        if (st.paras.ContainsKey("SiteType")
                            && st.paras["SiteType"] == "KundenVersion") { 
                                kVersion = true;
                        }

						// Offline mode is a helper flag rather than a store parameter; when it is
						// set, isMobile and CallApp are not consulted at all.
						if (h.helper.isOffline) {
							basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexOffline_1, false);
						} else {
                            // Without an isMobile parameter no origin is set here, leaving the
                            // Touch default unless CallApp replaces it.
                            if (st.paras.ContainsKey("isMobile")) {
                                // Only the exact string "false" means desktop; any other value,
                                // such as "true" or "0", falls into the mobile branch.
                                if (st.paras["isMobile"] == "false") { // Desktop
                                    basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexOnline_0, false);
                                } else { // Mobile Phone
                                    basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexTouch_2, false);
                                }
                            }
                            // CallApp is checked after isMobile, so a recognised app value
                            // ("fa_tablet" or "calnedex") overrides the desktop or mobile origin. Any
                            // other CallApp value leaves the isMobile result unchanged.
                            if (st.paras.ContainsKey("CallApp")) {
                                // Worked example: for isMobile=false and CallApp=fa_tablet, the
                                // origin goes CalneDexTouch_2, then CalneDexOnline_0, then
                                // FATouch_5, which is what remains.
                                if (st.paras["CallApp"] == "fa_tablet") {
                                    basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.FATouch_5, false);
                                } else if (st.paras["CallApp"] == "calnedex") {
                                    basis.SetzeInfoVersion (SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexOnline_0, false);
                                }
                            }
                        }

                        // The consumer key is set only when st carries a ck parameter; otherwise
                        // SetConsumerKey is never called.
                        if (st.paras.ContainsKey("ck")) { // ConsumerKey
                            basis.SetConsumerKey (st.paras.First (x => x.Key == "ck").Value);
                        }
                    }
                    // Runs whenever d exists, even with a null st, so every created object gets an
                    // explicit customer-version flag.
                    basis.SetzeInfoVersionKundenrechner(kVersion);

                    }
                } catch (Exception ex) {
                        // Logged with code 4370 under D.BLfromD with the full exception text and
                        // logic_Exception severity; nothing is rethrown.
                        hlp.LOG (new Tuple<Int32, String, String, SYRIVO.Service.ConfigCollection.Log_severity> (4370, "D.BLfromD", "SetInfoVersion[EX]" + ex.ToString (), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
                }


            // Null when b matched no code; otherwise the created object, whether or not the origin
            // tagging above completed.
            return d;
        }

    }

}
