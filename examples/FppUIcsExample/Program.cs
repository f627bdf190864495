using System;
using System.IO;
using System.Windows.Forms;
using FppUI_cs;

namespace FppUIcsExample
{
    /// <summary>
    /// Opens one FP Pro dialog on an FP Pro folder, as the FP Pro host does, and prints how it closed:
    ///   FppUIcsExample.exe setup|wizard [FP Pro folder]
    /// The folder defaults to the sample data copied beside the program (fppro/).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                FPProHome.Folder = Path.GetFullPath(args[1]);
            }
            Application.EnableVisualStyles();
            Form dialog = args.Length > 0 && args[0] == "wizard" ? (Form)new WizardMRX_Form() : new SetupMRX_Form();
            Console.WriteLine(dialog.ShowDialog());
        }
    }
}
