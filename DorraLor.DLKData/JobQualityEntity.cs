using System;
using System.Runtime.CompilerServices;

namespace DorraLor.DLKData
{
    /// <summary>
    /// A row of a quality table of the DLKit store, with its ID. Two entities are equal when they
    /// are the same row of the same store; an entity keeps its ID after Delete, so the copies held
    /// elsewhere still match it.
    /// </summary>
    public abstract class JobQualityEntity : IJobQualityProductionEntity
    {
        internal DLKitDataSource DataSource;
        internal int Id;

        internal abstract string Table { get; }
        /// <summary>Columns after ID, in the order of GetValues and of SetValues' row (row[0] is ID).</summary>
        internal abstract string[] Columns { get; }
        internal abstract object[] GetValues();
        internal abstract void SetValues(object[] row);
        internal virtual string OrderBy { get { return "ID"; } }

        public virtual void Save()
        {
            object[] values = GetValues();
            string[] cols = Columns;
            string[] pars = new string[cols.Length];
            for (int i = 0; i < cols.Length; i++) pars[i] = "@p" + i;
            if (Id == 0)
            {
                Id = Convert.ToInt32(DataSource.Scalar(string.Format("INSERT INTO {0} ({1}) VALUES ({2}) RETURNING ID",
                    Table, string.Join(", ", cols), string.Join(", ", pars)), values));
            }
            else
            {
                for (int i = 0; i < cols.Length; i++) pars[i] = cols[i] + " = " + pars[i];
                object[] args = new object[values.Length + 1];
                values.CopyTo(args, 0);
                args[values.Length] = Id;
                DataSource.Execute(string.Format("UPDATE {0} SET {1} WHERE ID = @p{2}", Table, string.Join(", ", pars), values.Length), args);
            }
        }

        public virtual void Delete()
        {
            if (Id != 0) DataSource.Execute("DELETE FROM " + Table + " WHERE ID = @p0", Id);
        }

        public override bool Equals(object obj)
        {
            JobQualityEntity other = obj as JobQualityEntity;
            if (other == null || other.GetType() != GetType()) return false;
            return ReferenceEquals(this, other) ||
                   (Id != 0 && Id == other.Id && DataSource.ConnectionString == other.DataSource.ConnectionString);
        }

        public override int GetHashCode()
        {
            return Id != 0 ? Id : RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>The ID of a referenced entity for storing (null for none); it must be saved first.</summary>
        internal static object RefId(object entity, int id)
        {
            JobQualityEntity e = entity as JobQualityEntity;
            if (e != null)
            {
                if (e.Id == 0) throw new InvalidOperationException("Save the " + e.Table.ToLowerInvariant() + " before it is referenced.");
                id = e.Id;
            }
            return id == 0 ? null : (object)id;
        }

        internal static int ToInt(object value)
        {
            return value == null ? 0 : Convert.ToInt32(value);
        }

        internal T Find<T>(ref T cache, int id) where T : class
        {
            if (cache == null && id != 0) cache = DataSource.Find(typeof(T), id) as T;
            return cache;
        }
    }
}
