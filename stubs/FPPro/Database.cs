// Stand-in for FP Pro's data-access layer (Database: profile series, machining types and machining
// codes), with only the members WizardMRX_Form calls. Written from the callers, over a small data file
// (fppro.dat in the FP Pro folder, or the file named in fppro.ini as Database), tab-separated:
//   SERIE  name
//   TYPE   id  description
//   LAV    typeId  codLav  mano  description
// Each _first/_next pair returns 1 while a row is given, 0 at the end.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FppUI_cs
{
    public static class Database
    {
        /// <summary>A machining code of a machining type.</summary>
        public struct TIPOLAV
        {
            public int codLav;
            public int mano;
            public string descr;
        }

        private static List<string[]> records;
        private static int serie, machType, machInfo, machInfoType;

        /// <summary>Reads the data file; returns 1 when it is open, -1 when it can't be read.</summary>
        public static int dalOpenDatabase(string name)
        {
            string file = name.Length > 0 ? Path.Combine(FPProHome.Folder, name) : FPProHome.PathSetting("Database", "fppro.dat");
            if (!File.Exists(file))
                return -1;
            records = new List<string[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    records.Add(line.Split('\t'));
            }
            return 1;
        }

        public static int dalCloseDatabase()
        {
            records = null;
            return 1;
        }

        /// <summary>Index of the next record of a kind from position "from" (and of a type for LAV), or -1.</summary>
        private static int Find(string kind, int from, int typeId)
        {
            for (int i = from; records != null && i < records.Count; i++)
            {
                if (records[i][0] == kind && (typeId < 0 || int.Parse(records[i][1]) == typeId))
                    return i;
            }
            return -1;
        }

        private static void Put(StringBuilder sb, string value, int size)
        {
            sb.Length = 0;
            sb.Append(value.Length < size ? value : value.Substring(0, size - 1));
        }

        public static int dalGet_serie_prof_first(StringBuilder name, int size)
        {
            serie = -1;
            return dalGet_serie_prof_next(name, size, 0);
        }

        public static int dalGet_serie_prof_next(StringBuilder name, int size, int flag)
        {
            serie = Find("SERIE", serie + 1, -1);
            if (serie < 0)
                return 0;
            Put(name, records[serie][1], size);
            return 1;
        }

        public static int dalGetMachTypeAll_first(ref int id, StringBuilder descr)
        {
            machType = -1;
            return dalGetMachTypeAll_next(ref id, descr);
        }

        public static int dalGetMachTypeAll_next(ref int id, StringBuilder descr)
        {
            machType = Find("TYPE", machType + 1, -1);
            if (machType < 0)
                return 0;
            id = int.Parse(records[machType][1]);
            Put(descr, records[machType][2], 256);
            return 1;
        }

        public static int dalGetMachInfoByType_first(int typeId, ref TIPOLAV info)
        {
            machInfo = -1;
            machInfoType = typeId;
            return dalGetMachInfoByType_next(ref info);
        }

        public static int dalGetMachInfoByType_next(ref TIPOLAV info)
        {
            machInfo = Find("LAV", machInfo + 1, machInfoType);
            if (machInfo < 0)
                return 0;
            info.codLav = int.Parse(records[machInfo][2]);
            info.mano = int.Parse(records[machInfo][3]);
            info.descr = records[machInfo][4];
            return 1;
        }
    }
}
