/*
 * Runs a console host that serves WCF services under a base url taken from the first argument or a
 * localhost default. Before listening, it asks netsh whether an HTTP url reservation exists and,
 * if none is found, runs a helper tool elevated. It then opens two web-style endpoints through
 * EndpointData, one at a time, and their Opened events call back into Program so it can report
 * once every listed host is open. Log records from ConfigCollection are printed, and the first one
 * that looks like a login adds and opens a third, basic HTTP endpoint and records a session. The
 * main thread then sleeps forever so the hosts keep serving.
 */
using SYRIVO.Service.Allg;
using SYRIVO.Service.RD.Allg;
using CalneDex;
using CalneDex.SV;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace Host
{
    class Program
    {
        const int currentVersion = 1;
        
        static void Main(string[] args)
        {
            try
            {
                // The console size is only cosmetic, so failures from hosts whose console rejects
                // these sizes are swallowed.
                Console.BufferWidth = 500;
                Console.BufferHeight = 2000;
                Console.WindowWidth = 150;
            }
            catch { } //in services or virtualbox the width are larger then the current values
            SYRIVO.Service.ConfigCollection.HasLogger = true;

            string url = "http://localhost:2000/Navigation/*"; //default value

            if (args.Length > 0)
                url = args[0];

            url = url.TrimEnd('*', '/', '"');
            urlP = url.Split('/').Last();
            Console.WriteLine(urlP + "-" + DateTime.Now.ToString("HH:mm:ss.ffff") + " Checking urlacl on url " + url);
            
            //check it urlacl exists
            string urlG = url + "/Leben/";
            urlG = urlG.Replace("://localhost:", "://+:");
            // The url goes onto process command lines, so quotes, spaces and tabs are refused
            // along with malformed urls; an invalid url skips the reservation check but listening
            // is still attempted.
            bool urlValid = Uri.IsWellFormedUriString(url, UriKind.Absolute) && url.IndexOfAny(new char[] { '"', ' ', '\t' }) < 0;
            if (urlValid)
            {
                string urlCall = "http show urlacl url=" + urlG;
                ProcessStartInfo psi = new ProcessStartInfo("netsh", urlCall);
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                if (!Process.Start(psi).StandardOutput.ReadToEnd().Contains(urlG))
                {
                    psi = new ProcessStartInfo("SYRIVO.Service.Host.Endpoints.exe", url);
                    psi.UseShellExecute = true;
                    // The "runas" verb asks for elevation and only works with UseShellExecute set
                    // to true; any failure to start the tool is printed and startup carries on.
                    psi.Verb = "runas";
                    psi.CreateNoWindow = true;
                    try
                    {
                        Process.Start(psi).WaitForExit();
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(urlP + "-" + ex.ToString());
                    }
                }
            }
            else
                Console.WriteLine(urlP + "-Invalid url " + url);

            Console.WriteLine(urlP + "-" + DateTime.Now.ToString("HH:mm:ss.ffff") + " Start listening on url " + url);
            // Subscribing here makes this handler see the login messages that later open the
            // Kranken endpoint.
            SYRIVO.Service.ConfigCollection.LogMyData += ConfigCollection_LogMyData;


            // The url is static and shared, so it must be set before any Start() builds an address
            // from it.
            EndpointData.url = url;
            EndpointData.SrvEvent4Main += EndpointData_SrvEvent4Main;
            start.AddRange(new EndpointData[] {
                new EndpointData()
                {
                relURI = "/SV/S.svc",
                srvClass = typeof(S),
                conInterv = typeof(IS),
                Web = true
                },
                new EndpointData()
                {
                relURI = "/SV/D.svc",
                srvClass = typeof(D),
                conInterv = typeof(ID),
                Web = true
                }
            });
            //open allwas
            start.ForEach(x => x.Start());
            // A timeout of -1 blocks forever, which keeps the process alive while the hosts serve
            // on other threads.
            System.Threading.Thread.Sleep(-1);
            //now the Kranken endpoin will open after the login is done!
        }

        /// <summary>
        /// This list is shared by Main, openBLEndpoints and the Opened handler, which checks every
        /// entry in it.
        /// </summary>
        static List<EndpointData> start = new List<EndpointData>(); //zu startenden Endpoints
        /// <summary>
        /// Set when the class is initialized, so the reported duration also covers the urlacl
        /// check.
        /// </summary>
        static DateTime Start = DateTime.Now;
        /// <summary>
        /// Stays "ukn" until Main derives the prefix from the url.
        /// </summary>
        static string urlP = "ukn";
        /// <summary>
        /// Adds the Kranken endpoint to the same list, so the "all open" check counts it, and
        /// starts only the new entry: the S and D endpoints are already listening on their urls.
        /// </summary>
        static void openBLEndpoints()
        {
            EndpointData[] neu = new EndpointData[] {
            new EndpointData()
                { //DM des Krankenblattes
                relURI = "/Kranken/Service_WSKrankenSpezial.svc",
                srvClass = typeof( SYRIVO.Service.RD.WSKrankenSpezial.Service_WSKrankenSpezial ),
                conInterv = typeof(SYRIVO.Service.RD.WSKrankenSpezial.IService_WSKrankenSpezial )
                }
            };
            start.AddRange(neu);
            //open
            Array.ForEach(neu, x => x.Start());
        }
        /// <summary>
        /// Makes sure the all-open message and duration are printed at most once, for whichever
        /// endpoints are in the list at that moment; an endpoint added later does not print them
        /// again.
        /// </summary>
        static bool stateAllOpen = false;
        private static void EndpointData_SrvEvent4Main(EndpointData dt)
        {
           // This runs on each host's Opened event and checks every listed host, so only the last
           // one to open triggers the message.
           if (start.Count > 0 && start.All(x => x.srvHost != null && x.srvHost.State.HasFlag(CommunicationState.Opened)))
            {
                if (!stateAllOpen)
                {
                    stateAllOpen = true;
                    Console.WriteLine("All service endpoints opend!!");
                    Console.WriteLine(urlP + "-" + DateTime.Now.ToString("HH:mm:ss.ffff") + " =========== Duration: " + (DateTime.Now - Start).TotalMilliseconds.ToString() + "ms");
                }
            }
            else if (start.Count == 0)
                Console.WriteLine("All service endpoints opend!!");
        }
        static bool stateLoginDone = false;
        private static void ConfigCollection_LogMyData(SYRIVO.Service.ConfigCollection.LOG_DATA dt)
        {
            // Indents every line after the first with a tab, so a multi-line log text stays
            // grouped under its header line.
            string txtLoc = dt.txt.Replace("\r\n", "\r\n\t");
            Console.WriteLine(urlP + "-" + dt.ts.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + " " + dt.hint.PadLeft(20) + "\r\n\t" + txtLoc);
            //ab hier die anderen endpoints starten
            if (!stateLoginDone)
            { 
                // Login is recognised only by these text prefixes; the flag set below makes sure
                // the Kranken endpoint is opened and the session inserted just once.
                if(dt.txt.StartsWith("Login: ") || dt.txt.StartsWith("aSTART"))
                {
                    stateLoginDone = true; //vermeide mehrfach aufrufe!
                    //DM Kranken dazoeffnen
                    openBLEndpoints();
                    //den Login Mitschreiben
                    if (!SYRIVO.Logger.noDB)
                    {
                        // A failing session insert is swallowed so it cannot break the log handler
                        // that raised it.
                        try
                        {
                            SYRIVO.Logger l = new SYRIVO.Logger();
                            l.Session_Insert(Environment.UserDomainName + "\\" + Environment.UserName, SYRIVO.Service.ConfigCollection.offlineClientID, "none");
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Describes one endpoint, holding its relative path, its service and contract types, and
        /// the host created by Start(); the url and the Opened event are static and shared by all
        /// instances.
        /// </summary>
        class EndpointData
        {
            public static string url { get; set; }
            public string relURI { get; set; }
            public Type srvClass { get; set; }
            public Type conInterv { get; set; }
            public ServiceHost srvHost { get; set; }
            /// <summary>
            /// Defaults to false, so an entry that does not set Web, like the Kranken endpoint,
            /// gets the basic HTTP binding and no web behavior.
            /// </summary>
            private bool _web = false;
            public bool Web
            {
                get { return _web; }
                set { _web = value; }
            }
            public delegate void srvEvent(EndpointData dt);
            /// <summary>
            /// Raised from every instance's Opened handler; Program subscribes before the first
            /// Start().
            /// </summary>
            public static event srvEvent SrvEvent4Main;
            public void Start()
            {
                // The base address gets "dummy" inserted four characters from the end, e.g.
                // "/SV/S.svc" becomes "/SV/Sdummy.svc", while the endpoint keeps the real path;
                // relURI must therefore be at least four characters long.
                srvHost = new ServiceHost(srvClass, new Uri[] { new Uri( url+ relURI.Insert(relURI.Length -4,"dummy"))});
                //Endpoint
                var ep = srvHost.AddServiceEndpoint(conInterv, Web ? getWebBinding() : getDefaultBinding(), new Uri(url + relURI));
                //Web
                if (Web)
                {
                    // WebHttpBehavior is what lets the WebHttpBinding endpoint answer plain HTTP
                    // requests instead of SOAP messages.
                    WebHttpBehavior behavior = new WebHttpBehavior();
                    ep.EndpointBehaviors.Add(behavior);
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.ffff") + " Open " + url + relURI);
                //Open
                srvHost.Closed += srvHost_Closed;
                srvHost.Faulted += srvHost_Faulted;
                srvHost.Opened += srvHost_Opened;
                srvHost.UnknownMessageReceived += srvHost_UnknownMessageReceived;
                // Opens asynchronously, so Start() returns at once; the result is reported only
                // through the Opened or Faulted events. Mono's WCF keeps its HTTP listeners in a
                // table that is not thread-safe (two hosts opening at once can fail with "Collection
                // was modified"), so a Start() waits until the open before it has ended.
                openOneAtATime.Wait();
                // The semaphore is released in finally, so a failed EndOpen still lets the next
                // waiting Start() go ahead.
                srvHost.BeginOpen(a => 
                {
                    try
                    {
                        srvHost.EndOpen(a);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(urlP + "-" + ex.ToString());
                    }
                    finally
                    {
                        openOneAtATime.Release();
                    }
                }, srvHost);
            }
            /// <summary>
            /// Static, so the one-at-a-time rule holds across all EndpointData instances.
            /// </summary>
            static System.Threading.SemaphoreSlim openOneAtATime = new System.Threading.SemaphoreSlim(1, 1);

            private void srvHost_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
            {
                Console.WriteLine(urlP + "-Host " + srvClass.Name + " UnknownMessageReceived:" + e.Message);
            }

            private void srvHost_Opened(object sender, EventArgs e)
            {
                Console.WriteLine(urlP + "-Host "+ srvClass.Name +" Opened " + url + relURI);
                if (SrvEvent4Main != null)
                    SrvEvent4Main(this);
            }

            private void srvHost_Faulted(object sender, EventArgs e)
            {
                Console.WriteLine(urlP + "-Host " + srvClass.Name + " Faulted");
            }

            private void srvHost_Closed(object sender, EventArgs e)
            {
                Console.WriteLine(urlP + "-Host " + srvClass.Name + " Closed");
            }
        }
        /// <summary>
        /// Used for endpoints with Web false: ten-minute timeouts and reader quotas and message
        /// sizes raised to int.MaxValue (2147483647), so large payloads are not rejected.
        /// </summary>
        static Binding getDefaultBinding()
        {
            BasicHttpBinding httpB = new BasicHttpBinding();
            httpB.ReceiveTimeout = new TimeSpan(0, 10, 0);
            httpB.SendTimeout = new TimeSpan(0, 10, 0);
            httpB.CloseTimeout = new TimeSpan(0, 10, 0);
            httpB.OpenTimeout = new TimeSpan(0, 10, 0);
            XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
            quotas.MaxArrayLength = int.MaxValue;
            quotas.MaxStringContentLength = int.MaxValue;
            httpB.ReaderQuotas = quotas;
            httpB.MaxBufferSize = int.MaxValue;
            httpB.MaxReceivedMessageSize = 2147483647;
            return httpB;
        }
        /// <summary>
        /// Same limits as getDefaultBinding, but on a WebHttpBinding for endpoints with Web set.
        /// </summary>
        static Binding getWebBinding()
        {
            WebHttpBinding webB = new WebHttpBinding();
            webB.ReceiveTimeout = new TimeSpan(0, 10, 0);
            webB.SendTimeout = new TimeSpan(0, 10, 0);
            webB.CloseTimeout = new TimeSpan(0, 10, 0);
            webB.OpenTimeout = new TimeSpan(0, 10, 0);
            XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
            quotas.MaxArrayLength = int.MaxValue;
            quotas.MaxStringContentLength = int.MaxValue;
            webB.ReaderQuotas = quotas;
            webB.MaxBufferSize = int.MaxValue;
            webB.MaxReceivedMessageSize = 2147483647;
            return webB;
        }
    }
}
