/*
 * Hosts a WCF service as a Windows service and also installs, uninstalls or runs it in a console,
 * depending on the command-line arguments. Main parses the arguments into static fields. Install
 * writes the listening address and password into the exe's config file, then runs the assembly
 * installers, whose ProjectInstaller registers the service and starts it. When Windows starts the
 * service, OnStart reads the port, password and SSID template from the registry, falling back to
 * the config file. It then opens a ServiceHost around one Service instance, which OnStop later
 * closes and stops.
 */
using System;
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Diagnostics;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;
using System.ServiceModel;
using Microsoft.Win32;
using CaltaVan;

namespace SeltenoHotspotServiceHost
{
    public class SeltenoHotspotServiceHost : ServiceBase
    {
        /// <summary>
        /// Shared by InitializeComponent and ProjectInstaller, so the name the service runs under
        /// matches the name it is installed and controlled under.
        /// </summary>
        public const string SeltenoServiceHostName = "SeltenoHotspotServiceHost";

        private const string REG_ROOT = "HKEY_LOCAL_MACHINE";
        private const string REG_SUB_KEY = @"\SOFTWARE\norvoFen\selteNoOffline";
        private const string REG_KEY_NAME = REG_ROOT + REG_SUB_KEY;
        private const string REG_NAME_SERVICE_PORT = "HotspotWindowsServicePort";
        private const string REG_NAME_HOTSPOT_SSID_TEMPLATE = "HotspotWindowsServiceSSIDTemplate";
        private const string REG_NAME_HOTSPOT_PASSWORD_TEMPLATE = "HotspotWindowsServicePasswordTemplate";

        /// <summary>
        /// Replaced on each OnStart and set to null by OnStop, which lets a repeated start or stop
        /// run without touching a closed host.
        /// </summary>
        private ServiceHost serviceHost = null;
        private Service seltenoHotspotService;
        /// <summary>
        /// Set only from a "serviceport=" argument. Install reads it to choose between the argument
        /// and the registry port.
        /// </summary>
        private static string servicePort = null;
        public static string seltenoApplicationPort = null;
        public static bool removeFirewall = false;
        public static string seltenoApplicationPath = null;
        public static string hotspotPassword = null;
        private static bool installFailed = false;

        public SeltenoHotspotServiceHost()
        {
            InitializeComponent();
        }

        public static int Main(string[] args)
        {
            // The mode flags are checked in a fixed order: help, then test, then install, then
            // uninstall. With none of them set, the process runs as a service. For example,
            // "install help" only prints usage.
            bool runInstall = false;
            bool runUninstall = false;
            bool runTest = false;
            bool runHelp = false;
            if (args.Length > 0) {
                foreach (string arg in args)
                {
                    // Set only when an earlier argument was exactly "uninstall", because
                    // runUninstall is updated after this line. "uninstall removefirewall" sets the
                    // flag, while "removefirewall uninstall" does not.
                    removeFirewall |= runUninstall && arg.StartsWith("removefirewall");
                    runInstall |= arg.Equals("install");
                    runUninstall |= arg.Equals("uninstall");
                    runTest |= arg.Equals("test");
                    runHelp |= arg.Equals("help");
                    // Key=value arguments are matched by prefix and keep the text after the '='
                    // unchanged. For example, "serviceport=1339" stores "1339". If a key appears
                    // more than once, the last one wins.
                    if (arg.StartsWith("serviceport=")) {
                        servicePort = arg.Substring("serviceport=".Length);
                    }
                    else if (arg.StartsWith("allowport=")) {
                        seltenoApplicationPort = arg.Substring("allowport=".Length);
                    }
                    else if (arg.StartsWith("allowprogram=")) {
                        seltenoApplicationPath = arg.Substring("allowprogram=".Length);
                    } else if (arg.StartsWith("hotspotpassword=")) {
                        hotspotPassword = arg.Substring("hotspotpassword=".Length);
                    }

                }
            }

            if (runHelp)
            {
                Console.WriteLine("\n++++++++++ Usage 1: install as service ++++++++++\n");
                Console.WriteLine("SeltenoHotspotServiceHost install serviceport=1339 allowport=1337 allowprogram=C:\\selteno\\xxx.exe");
                Console.WriteLine("serviceport (optional): the port the service should be listening. Default: 1339");
                Console.WriteLine("allowport (optional): the port (selteno web server port) should be allowed in firewall rule. Default: all ports are allowed");
                Console.WriteLine("allowprogramm (optional): the program (selteno web server) which should be allowed in firewall rule. Default all programs will be allowed");

                Console.WriteLine("\n++++++++++ Usage 2: uninstall the service ++++++++++\n");
                Console.WriteLine("SeltenoHotspotServiceHost uninstall");

                Console.WriteLine("\n++++++++++ Usage 3: Start service in Console without to install it as service ++++++++++\n");
                Console.WriteLine("SeltenoHotspotServiceHost test");

                return 0;
            }

            if (runTest)
            {
                // run test
                RunInConsole();  
                return 0;
            }

            if (runInstall)
            {
                try
                {
                    if (servicePort != null)
                    {
                        // The result is discarded. The call is there to throw on non-numeric or
                        // out-of-range text such as "13x9", which the catch below reports as an
                        // invalid port before the config file is changed.
                        Convert.ToInt32(servicePort);
                        Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        config.AppSettings.Settings["baseAddress"].Value = "http://localhost:" + servicePort + "/hotspot";
                        if (hotspotPassword != null)
                        {
                            config.AppSettings.Settings["hotspotPassword"].Value = hotspotPassword;
                        }
                        config.Save(ConfigurationSaveMode.Modified);
                    }
                    else
                    {
                        // Without a serviceport argument, the port comes from the registry DWORD.
                        // If that value is missing or not an int, the unboxing cast throws, and
                        // the install stops with -1.
                        int savedPort = (int)Registry.GetValue(REG_KEY_NAME, REG_NAME_SERVICE_PORT, null);

                        Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        config.AppSettings.Settings["baseAddress"].Value = "http://localhost:" + savedPort + "/hotspot";
                        if (hotspotPassword != null)
                        {
                            config.AppSettings.Settings["hotspotPassword"].Value = hotspotPassword;
                        }
                        config.Save(ConfigurationSaveMode.Modified);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Invalid port: " + ex.Message);
                    return -1;
                }
                // Runs only after the config file has been saved, so the service started by
                // ProjectInstaller's AfterInstall handler reads the new address.
                Install();
                if (installFailed)
                {
                    return -1;
                }
            }else if (runUninstall)
            {
                // Uninstall reports failures only on the console, so this path still returns 0.
                Uninstall();
            }
            else
            {
                // Reached when no mode argument is given, which is how the service control manager
                // launches the exe. Arguments such as "serviceport=" alone also end up here.
                ServiceBase.Run(new SeltenoHotspotServiceHost());
            }

            return 0;
        }

        /// <summary>
        /// Runs the same start and stop logic as the service without installing it. The host stays
        /// open until ENTER is pressed.
        /// </summary>
        private static void RunInConsole()
        {
            SeltenoHotspotServiceHost s = new SeltenoHotspotServiceHost();
            Console.WriteLine(string.Format("{0}::starting...", s.GetType().FullName));
            s.OnStart(null);
            Console.WriteLine(string.Format("{0}::ready (ENTER to exit)", s.GetType().FullName));
            Console.ReadLine();
            s.OnStop();
            Console.WriteLine(string.Format("{0}::stopped", s.GetType().FullName));
        }

        private void InitializeComponent()
        {
            this.ServiceName = SeltenoServiceHostName;
        }

        /// <summary>
        /// Only forwards to ServiceBase; the host and service are released in OnStop, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        /// <summary>
        /// The Windows start arguments are not read; RunInConsole passes null. All settings come
        /// from the registry first and then from the config file.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            if (serviceHost != null)
            {
                serviceHost.Close();
            }

            // Create the hotspot service instance.
            seltenoHotspotService = new Service();

            string baseAddress = null;
            // This local hides the static hotspotPassword field set by Main, so a
            // "hotspotpassword=" argument reaches the service only through the config file written
            // during install.
            String hotspotPassword = null;
            String ssidTemplate = null;
            // Replaced below by the registry value or by the port of the configured base address.
            int port = 8447; // default
            try
            {
                // A missing or non-DWORD value throws here, so baseAddress stays null and the
                // config file's "baseAddress" is used. port is then taken from that address
                // before it is passed to SetHotspotDefaultPort.
                port = (int)Registry.GetValue(REG_KEY_NAME, REG_NAME_SERVICE_PORT, null);
                baseAddress = "http://localhost:" + port + "/hotspot";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " => Set service port from settings file");
            }

            try
            {
                // A missing value gives null, so ToString throws and the password falls back to
                // the config file's "hotspotPassword".
                hotspotPassword = Registry.GetValue(REG_KEY_NAME, REG_NAME_HOTSPOT_PASSWORD_TEMPLATE, null).ToString();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " => Set default hotspot password from settings file!");
            }

            try
            {
                // When this value is missing, ssidTemplate stays null and SetHotspotDefaultSSID is
                // skipped, which leaves the SSID to Service itself.
                ssidTemplate = Registry.GetValue(REG_KEY_NAME, REG_NAME_HOTSPOT_SSID_TEMPLATE, null).ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " => Set default ssid internal");
            }

            if (baseAddress == null) {
                baseAddress = ConfigurationManager.AppSettings["baseAddress"];
                port = new Uri(baseAddress).Port;
            }

            if(hotspotPassword == null)
            {
                hotspotPassword = ConfigurationManager.AppSettings["hotspotPassword"];
            }

            // The ServiceHost constructor takes the service instance and a set of base addresses.
            serviceHost = new ServiceHost(
                seltenoHotspotService,
                new Uri(baseAddress));

            // Set the hotspot password
            seltenoHotspotService.SetHotspotDefaultPassword(hotspotPassword);

            // The port is handed over as text, whether it came from the registry DWORD or from the
            // config address.
            seltenoHotspotService.SetHotspotDefaultPort(port.ToString());

            if (ssidTemplate != null) {
                seltenoHotspotService.SetHotspotDefaultSSID(ssidTemplate);
            }

            // Open the ServiceHost to start listening for messages.
            serviceHost.Open();

            // A one-time setup run. After Setup completes, the flag is written back as "false" and
            // saved, so later starts skip it. If Setup throws, the flag stays "true".
            if ("true".Equals(ConfigurationManager.AppSettings["setup"]))
            {
                seltenoHotspotService.Setup(null);

                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings["setup"].Value = "false";
                config.Save(ConfigurationSaveMode.Modified);
            }
        }

        /// <summary>
        /// Closes the host before stopping the service, so no new calls reach the service while it
        /// shuts down.
        /// </summary>
        protected override void OnStop()
        {
            if (serviceHost != null)
            {
                serviceHost.Close();
                serviceHost = null;
            }

            if (seltenoHotspotService != null)
            {
                seltenoHotspotService.Stop();
                seltenoHotspotService = null;
            }
        }


        /// <summary>
        /// An existing registration is removed first, so installing again replaces the service
        /// instead of failing on a duplicate name.
        /// </summary>
        private static void Install()
        {
            if (IsInstalled())
                Uninstall();

            try
            {
                Console.WriteLine("Start to install SeltenoHotspotServiceHost");

                // AssemblyInstaller runs every installer in this assembly marked with
                // RunInstaller(true), which here is ProjectInstaller.
                using (AssemblyInstaller inst = new AssemblyInstaller(typeof(SeltenoHotspotServiceHost).Assembly, null))
                {
                    IDictionary state = new Hashtable();
                    inst.UseNewContext = true;
                    try
                    {
                        // Commit runs only after every Install step succeeds. On failure, the same
                        // state dictionary is given to Rollback so it can undo the steps already
                        // done.
                        inst.Install(state);
                        inst.Commit(state);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.Message);
                        try
                        {
                            inst.Rollback(state);
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine(ex.StackTrace);
                        }
                        // The outer catch prints the message and marks the install as failed, so
                        // Main returns -1 after a failed install.
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                installFailed = true;
            }
        }


        /// <summary>
        /// Failures are printed and swallowed, and Main still returns 0 afterwards.
        /// </summary>
        private static void Uninstall()
        {
            try
            {
                Console.WriteLine("Start to uninstall SeltenoHotspotServiceHost");

                using (AssemblyInstaller inst = new AssemblyInstaller(typeof(SeltenoHotspotServiceHost).Assembly, null))
                {
                    IDictionary state = new Hashtable();
                    inst.UseNewContext = true;
                    try
                    {
                        inst.Uninstall(state);
                    }
                    catch
                    {
                        try
                        {
                            inst.Rollback(state);
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine(ex.StackTrace);
                        }
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reading Status throws when no service with this name is registered. Any exception is
        /// taken to mean not installed.
        /// </summary>
        private static bool IsInstalled()
        {
            using (ServiceController controller =
                new ServiceController(SeltenoHotspotServiceHost.SeltenoServiceHostName))
            {
                try
                {
                    ServiceControllerStatus status = controller.Status;
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Picked up by AssemblyInstaller in Install and Uninstall. It registers the service under the
    /// same name that ServiceBase uses.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private readonly ServiceProcessInstaller serviceProcessInstaller;
        private readonly ServiceInstaller serviceInstaller;

        public ProjectInstaller()
        {
            serviceProcessInstaller = new ServiceProcessInstaller();
            serviceInstaller = new ServiceInstaller();

            //set the privileges
            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            //must be the same as what was set in the service's InitializeComponent
            serviceInstaller.ServiceName = SeltenoHotspotServiceHost.SeltenoServiceHostName;
            serviceInstaller.DisplayName = "selteNo hotspot service";
            serviceInstaller.Description = "This selteNo service could be used to start and stop windows hosted network (hotspot)";
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            // The handler starts the service right after registration, so a successful install
            // leaves it running without a reboot.
            serviceInstaller.AfterInstall += AfterInstallEventHandler;

            Installers.AddRange(new Installer[] {
                                                    serviceProcessInstaller,
                                                    serviceInstaller});
        }

        private void AfterInstallEventHandler(object sender, InstallEventArgs e)
        {
            // Uses the installer's ServiceName, which matches the shared constant. If Start
            // throws, the exception propagates into the installer run in Install, which rolls back
            // and marks the install as failed.
            using (ServiceController controller = new ServiceController(serviceInstaller.ServiceName))
            {
                controller.Start();
            }
        }
    }

}
