using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("FPQuality")]
[assembly: AssemblyDescription("Quality manager of the DLKit store")]
[assembly: AssemblyProduct("FP Quality")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
