using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyCompany("Melnovex Software GmbH & Co. KG")]
[assembly: AssemblyCopyright("Copyright © BiPRO e.V. 2014")]
[assembly: AssemblyProduct("BiPRO.net 5.0 Versorgungsanalyse")]
[assembly: AssemblyInformationalVersion("1.0.0")]
[assembly: AssemblyTitle("BT.Net.BL.Versorgungsanalyse")]
[assembly: AssemblyVersion("1.0.*")]

[assembly: AssemblyConfiguration("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: ComVisible(false)]
[assembly: CLSCompliant(false)]
