/*
 * Reserves HTTP URL prefixes for fixed endpoints by running netsh: the base address (first
 * argument or default) becomes a wildcard-host prefix, then each endpoint's reservation is deleted
 * and re-added for Jeder, with every call awaited and its output printed.
 */
namespace SYRIVO.Service.Host.Endpoints
{
    using System;
    using System.Diagnostics;

    class Program
    {
        private static void Main(string[] args)
        {
            var baseAddress = "http://localhost:8080/v11/calnedex/*";
            if (args.Length > 0)
            {
                baseAddress = args[0];
            }

            baseAddress = baseAddress.TrimEnd(new char[] { '*', '/' });
            // The + wildcard makes the reservation match every host name.
            baseAddress = baseAddress.Replace("://localhost:", "://+:");
            Console.WriteLine(baseAddress);

            var endpoints = new[] { "/", "/Analyse", "/BieneMaja", "/Allg", "/XAPLoader", "/Leben" };

            ////URL ACL als Admin anzeigen mit netsh http show urlacl
            ////netsh http delete urlacl url=http://+:8080/v11/calnedex/
            ////netsh http add urlacl url=http://+:8080/v11/calnedex/ user=Jeder
            foreach (var endpoint in endpoints)
            {
                // "/" trims to empty, so the root yields the base plus a trailing slash.
                var url = baseAddress + endpoint.TrimEnd('/') + "/";
                // The URL goes unquoted into netsh arguments, so spaces or quotes would split it.
                if (!IsSafeArgument(url))
                {
                    Console.WriteLine("Ungültige URL übersprungen: " + url);
                    continue;
                }

                // Deleting first lets the later add succeed when a reservation already exists.
                var arguments = "http delete urlacl url=" + url;

                var psi = new ProcessStartInfo("netsh", arguments);
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;

                var proc = Process.Start(psi);
                // Output is read fully before waiting so a full pipe cannot block the child.
                var output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Dispose();
                Console.WriteLine(output);

                arguments = "http add urlacl url=" + url + " user=Jeder";

                psi = new ProcessStartInfo("netsh", arguments);
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;

                proc = Process.Start(psi);
                output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Dispose();
                Console.WriteLine(output);
            }
        }

        /// <summary>
        /// Returns false at the first whitespace, quote or control character; empty input passes.
        /// </summary>
        private static bool IsSafeArgument(string value)
        {
            foreach (var c in value)
            {
                if (char.IsWhiteSpace(c) || c == '"' || char.IsControl(c))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
