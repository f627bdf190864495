// Stand-in for FP Pro's FileMRX API (machines list and paths, and the edit session of an .MRX
// machining file), with only the members SetupMRX_Form and WizardMRX_Form call. Written from the
// callers, over the FP Pro folder of FPProHome:
//   fppro.ini      MachinesPath, DXFPath (folders), ConfMachines (A|B), PresentMachine, PresentSerie
//   machines root  one folder per machine, each with one folder per profile series holding NAME.MRX
// An .MRX file here is plain text, one tab-separated record a line:
//   MRX      description  needQuote  type  code  symmetry
//   PROFILE  series  code  description
//   ROW      variant  start  operation  operationDescription  parameter  value
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FppUI_cs
{
    public static class FileMRX
    {
        private static string editPath;
        private static string descr;
        private static int needQuote, type, code, symmetry;
        private static List<string[]> profiles = new List<string[]>();
        private static List<string[]> rows = new List<string[]>();
        private static int profileIndex, rowIndex;
        private static string variant;

        private static void Put(StringBuilder sb, string value)
        {
            sb.Length = 0;
            sb.Append(value);
        }

        #region Machines and paths

        /// <summary>Machines of the FP Pro configuration (ConfMachines in fppro.ini), "A|B".</summary>
        public static void Conf_GetMachinesList(StringBuilder list)
        {
            Put(list, FPProHome.Setting("ConfMachines"));
        }

        /// <summary>Machines that have a folder under the machines root, "A|B".</summary>
        public static void PVC_GetMachinesList(StringBuilder list)
        {
            StringBuilder names = new StringBuilder();
            string root = FPProHome.PathSetting("MachinesPath", "MACHINES");
            if (Directory.Exists(root))
            {
                foreach (string dir in Directory.GetDirectories(root))
                    names.Append(Path.GetFileName(dir)).Append('|');
            }
            Put(list, names.ToString());
        }

        public static void PVC_GetMachinesRootPath(StringBuilder path)
        {
            Put(path, FPProHome.PathSetting("MachinesPath", "MACHINES"));
        }

        public static void DXF_GetDXFPath(StringBuilder path)
        {
            Put(path, FPProHome.PathSetting("DXFPath", "DXFSTORE"));
        }

        public static void MRX_GetPresentMachine(StringBuilder machine)
        {
            Put(machine, FPProHome.Setting("PresentMachine"));
        }

        public static void MRX_GetPresentSerie(StringBuilder serie)
        {
            Put(serie, FPProHome.Setting("PresentSerie"));
        }

        #endregion

        #region Edit session

        /// <summary>
        /// Opens machines root\machine\serie\name.MRX for editing: reads it when it exists, otherwise
        /// starts empty (no description, absolute quotes, no type, no code, symmetry not managed).
        /// </summary>
        public static void MRX_Edit_Open(string machine, string serie, string name)
        {
            StringBuilder root = new StringBuilder();
            PVC_GetMachinesRootPath(root);
            editPath = Path.Combine(Path.Combine(Path.Combine(root.ToString(), machine), serie), name + ".MRX");
            descr = "";
            needQuote = 0; type = -1; code = -1; symmetry = 0;
            profiles.Clear();
            rows.Clear();
            if (!File.Exists(editPath))
                return;
            foreach (string line in File.ReadAllLines(editPath))
            {
                string[] f = line.Split('\t');
                if (f[0] == "MRX" && f.Length >= 6)
                {
                    descr = f[1];
                    needQuote = int.Parse(f[2]); type = int.Parse(f[3]); code = int.Parse(f[4]); symmetry = int.Parse(f[5]);
                }
                else if (f[0] == "PROFILE" && f.Length >= 4)
                    profiles.Add(new string[] { f[1], f[2], f[3] });
                else if (f[0] == "ROW" && f.Length >= 7)
                    rows.Add(new string[] { f[1], f[2], f[3], f[4], f[5], f[6] });
            }
        }

        public static void MRX_Edit_Close()
        {
            editPath = null;
            profiles.Clear();
            rows.Clear();
        }

        /// <summary>Writes the edit session to its file.</summary>
        public static void MRX_Edit_Write()
        {
            List<string> lines = new List<string>();
            lines.Add(string.Join("\t", "MRX", Clean(descr), needQuote.ToString(), type.ToString(), code.ToString(), symmetry.ToString()));
            foreach (string[] p in profiles)
                lines.Add("PROFILE\t" + string.Join("\t", Array.ConvertAll(p, Clean)));
            foreach (string[] r in rows)
                lines.Add("ROW\t" + string.Join("\t", Array.ConvertAll(r, Clean)));
            File.WriteAllLines(editPath, lines.ToArray());
        }

        private static string Clean(string s)
        {
            return (s ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        public static void MRX_Edit_GetMachiningInfo(StringBuilder description, ref int needQuoteValue, ref int typeValue, ref int codeValue, ref int symmetryValue)
        {
            Put(description, descr);
            needQuoteValue = needQuote; typeValue = type; codeValue = code; symmetryValue = symmetry;
        }

        public static void MRX_Edit_SetMachiningInfo(string description, int needQuoteValue, int typeValue, int codeValue, int symmetryValue)
        {
            descr = description;
            needQuote = needQuoteValue; type = typeValue; code = codeValue; symmetry = symmetryValue;
        }

        #endregion

        #region Profiles

        /// <summary>First profile row; returns 1 when there is one, 0 otherwise.</summary>
        public static int MRX_Edit_GetProfileInfo_First(StringBuilder serie, StringBuilder profileCode, StringBuilder description)
        {
            profileIndex = 0;
            return GetProfile(serie, profileCode, description);
        }

        public static int MRX_Edit_GetProfileInfo_Next(StringBuilder serie, StringBuilder profileCode, StringBuilder description)
        {
            profileIndex++;
            return GetProfile(serie, profileCode, description);
        }

        private static int GetProfile(StringBuilder serie, StringBuilder profileCode, StringBuilder description)
        {
            if (profileIndex >= profiles.Count)
                return 0;
            Put(serie, profiles[profileIndex][0]);
            Put(profileCode, profiles[profileIndex][1]);
            Put(description, profiles[profileIndex][2]);
            return 1;
        }

        /// <summary>Starts the profile block again with its first row.</summary>
        public static void MRX_Edit_SetProfileInfo_First(string serie, string profileCode, string description)
        {
            profiles.Clear();
            MRX_Edit_SetProfileInfo_Next(serie, profileCode, description);
        }

        public static void MRX_Edit_SetProfileInfo_Next(string serie, string profileCode, string description)
        {
            profiles.Add(new string[] { serie, profileCode, description });
        }

        public static void MRX_Edit_SetProfileInfo_Last()
        {
        }

        #endregion

        #region Symmetry variants

        /// <summary>First row of a variant's block; returns 1 when there is one, 0 otherwise.</summary>
        public static int MRX_Edit_GetSymmetryInfo_First(string variantName, ref int start, StringBuilder operation, StringBuilder operationDescr, StringBuilder parameter, StringBuilder value)
        {
            variant = variantName;
            rowIndex = -1;
            return MRX_Edit_GetSymmetryInfo_Next(ref start, operation, operationDescr, parameter, value);
        }

        public static int MRX_Edit_GetSymmetryInfo_Next(ref int start, StringBuilder operation, StringBuilder operationDescr, StringBuilder parameter, StringBuilder value)
        {
            for (rowIndex++; rowIndex < rows.Count; rowIndex++)
            {
                string[] r = rows[rowIndex];
                if (r[0] != variant)
                    continue;
                start = int.Parse(r[1]);
                Put(operation, r[2]);
                Put(operationDescr, r[3]);
                Put(parameter, r[4]);
                Put(value, r[5]);
                return 1;
            }
            return 0;
        }

        /// <summary>Starts a variant's block again with its first row.</summary>
        public static void MRX_Edit_SetSymmetryInfo_First(string variantName, int start, string operation, string operationDescr, string parameter, string value)
        {
            variant = variantName;
            rows.RemoveAll(r => r[0] == variantName);
            MRX_Edit_SetSymmetryInfo_Next(start, operation, operationDescr, parameter, value);
        }

        public static void MRX_Edit_SetSymmetryInfo_Next(int start, string operation, string operationDescr, string parameter, string value)
        {
            rows.Add(new string[] { variant, start.ToString(), operation, operationDescr, parameter, value });
        }

        public static void MRX_Edit_SetSymmetryInfo_Last()
        {
        }

        #endregion
    }
}
