using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("KeepInSync")]
[assembly: AssemblyDescription("Keeps the DorraLor applications up to date")]
[assembly: AssemblyCompany("DorraLor")]
// The product names the configuration file: {AssemblyProduct}.exe.config.
[assembly: AssemblyProduct("KeepInSync")]
[assembly: AssemblyCopyright("Copyright © DorraLor")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("KeepInSync.Tests")]
[assembly: InternalsVisibleTo("KeepInSyncUpgrade.Tests")]
// Must not be lower than the Version of the configuration file.
[assembly: AssemblyVersion("1.0.0.13")]
[assembly: AssemblyFileVersion("1.0.0.13")]
