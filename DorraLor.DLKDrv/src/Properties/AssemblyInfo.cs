using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DLKDRV")]
[assembly: AssemblyDescription("FP Assembly Driver")]
[assembly: AssemblyProduct("FP Assembly Driver")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
