/*
 * JobProductionItemInfo describes one item of a job, and a fixed table gives every JobItemType its
 * display label, with Undefined shown as the whole job.
 */
using System;

namespace DorraLor.DLKData
{
    /// <summary>One item of a job.</summary>
    public class JobProductionItemInfo
    {
        /// <summary>
        /// The order of this table is the order that GetTypesDescription returns and the order in
        /// which GetTypeDescription searches.
        /// </summary>
        private static readonly JobItemTypeDescriptor[] _types =
        {
            new JobItemTypeDescriptor(JobItemType.Undefined, "Job"),
            new JobItemTypeDescriptor(JobItemType.Pipe, "Pipe"),
            new JobItemTypeDescriptor(JobItemType.Fitting, "Fitting"),
            new JobItemTypeDescriptor(JobItemType.Valve, "Valve"),
            new JobItemTypeDescriptor(JobItemType.Spool, "Spool"),
        };

        internal JobProductionItemInfo(int id, JobItemType type, string name, string description)
        {
            ID = id;
            Type = type;
            Name = name;
            Description = description;
        }

        /// <summary>Number of the item within its job.</summary>
        public int ID { get; private set; }
        public JobItemType Type { get; private set; }
        public string TypeDescription { get { return GetTypeDescription(Type); } }
        public string Name { get; private set; }
        public string Description { get; private set; }

        /// <summary>Every item type with its description, Undefined (the whole job) first.</summary>
        public static JobItemTypeDescriptor[] GetTypesDescription()
        {
            // Clone gives the caller a new array, so reordering or replacing its entries leaves
            // the shared table unchanged; the descriptor objects themselves are shared, but their
            // setters are private.
            return (JobItemTypeDescriptor[])_types.Clone();
        }

        public static string GetTypeDescription(JobItemType type)
        {
            // This is a linear search. A type with no entry falls back to the enum's ToString,
            // which gives its name, or its number when the value is undefined.
            foreach (JobItemTypeDescriptor d in _types)
            {
                if (d.Type == type) return d.Description;
            }
            return type.ToString();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class JobItemTypeDescriptor
    {
        public JobItemTypeDescriptor(JobItemType type, string description)
        {
            Type = type;
            Description = description;
        }

        public JobItemType Type { get; private set; }
        public string Description { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
