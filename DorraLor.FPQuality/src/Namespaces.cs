// Namespaces the sources import but take no member from (ViewFeatureControl.cs,
// MainForm.Designer.cs).
namespace DorraLor.FPQuality.Utilities { }
namespace DorraLor.FPQuality.CommandLineManagement { }
namespace DorraLor.FPQuality.Forms.Features { }
