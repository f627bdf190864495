using System.Collections;

namespace FppUI_cs
{
    /// <summary>
    /// What the MRX wizard edits: the file's place and description, its machining info, its profile codes
    /// ("CODE|description") and, per symmetry variant, the parallel row lists of its operations and
    /// parameters (OpStart "1" starts an operation, "0" adds a parameter to it).
    /// </summary>
    public class WizardData
    {
        public string Machine = "";
        public string ProfileSerie = "";
        public string FileName = "";
        public string FileDescr = "";

        /// <summary>1 relative quotes, 0 absolute.</summary>
        public int MrxNeedQuote = 0;
        /// <summary>Machining type ID, -1 none.</summary>
        public int MrxType = -1;
        /// <summary>Machining code, -1 none.</summary>
        public int MrxCode = -1;
        /// <summary>0 not managed, 1 automatic, 2 X, 3 V, 4 XV.</summary>
        public int MrxSymmetry = 0;

        public ArrayList ProfileCodeDescr = new ArrayList();

        /// <summary>Variant names, in the order of the page-4 variant indexes: standard, X, V, XV.</summary>
        public ArrayList SymmetryType = new ArrayList(new string[] { "standard", "symmetry_x", "symmetry_v", "symmetry_xv" });

        public ArrayList[] OpStart = NewLists();
        public ArrayList[] OpName = NewLists();
        public ArrayList[] OpDescr = NewLists();
        public ArrayList[] ParamName = NewLists();
        public ArrayList[] ParamValue = NewLists();

        private static ArrayList[] NewLists()
        {
            return new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
        }

        /// <summary>
        /// Variants that have their own operations under MrxSymmetry: always the standard one, plus X for
        /// X, V for V, and X, V and XV for XV.
        /// </summary>
        public ArrayList GetSymmetryTypeList()
        {
            ArrayList list = new ArrayList();
            list.Add(SymmetryType[0]);
            if (MrxSymmetry == 2 || MrxSymmetry == 4)
            {
                list.Add(SymmetryType[1]);
            }
            if (MrxSymmetry == 3 || MrxSymmetry == 4)
            {
                list.Add(SymmetryType[2]);
            }
            if (MrxSymmetry == 4)
            {
                list.Add(SymmetryType[3]);
            }
            return list;
        }
    }
}
