/*
 * Wraps a set of jobs as a bindable list of JobDataSource items that a bound grid can sort by
 * column. The constructor builds an inner list from the jobs and hands that same list to
 * BindingList as its backing store, so sorting the inner list reorders what the binding sees.
 * ApplySortCore maps a column's property name to one of the inner list's sorts, records the sort
 * state, and raises a Reset so bound views redraw. Sort applies a default ordering by status, end
 * production date and name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DorraLor.DLKData;
using System.Collections;

namespace DorraLor.FPQuality.DataSources
{
    /// <summary>
    /// This class represent a list of JobDataSource objects.
    /// </summary>
    public class JobDataSourceCollection : BindingList<JobDataSource>
    {
        #region Comparer class
        /// <summary>
        /// Inner list that holds the wrapped items. It has one named sort for each column and
        /// direction, and each of these passes a private comparison to List.Sort.
        /// </summary>
        private class JobDataSourceList : List<JobDataSource>
        {
            /// <summary>
            /// Wraps each job in enumeration order; a null collection makes the foreach throw.
            /// </summary>
            public JobDataSourceList(IEnumerable<IJob> collection)
            {
                foreach (IJob item in collection)
                {
                    this.Add(new JobDataSource(item));
                }
            }

            /// <summary>
            /// Default ordering puts jobs in Production first, ordered by name ignoring case. All
            /// other jobs follow, earliest EndProductionDate first. For example, a Production job
            /// named "b" precedes a non-Production job with any end date.
            /// </summary>
            private int Compare(JobDataSource x, JobDataSource y)
            {
                IJob xJob = x.Source;
                IJob yJob = y.Source;

                //testing for the states
                if (xJob.Status == JobStatus.Production)
                {
                    if (yJob.Status == JobStatus.Production)
                        return string.Compare(xJob.Name, yJob.Name, true);
                    return -1;
                }
                else
                {
                    if (yJob.Status == JobStatus.Production)
                        return 1;
                }

                //testing for the end production date
                int result = DateTime.Compare(xJob.EndProductionDate, yJob.EndProductionDate);
                // When two non-Production jobs share an end date, the case-insensitive name
                // comparison breaks the tie, so "Alpha" sorts before "beta".
                if (result == 0)
                {
                    return string.Compare(xJob.Name, yJob.Name, true);
                }
                else
                {
                    return result;
                }
            }

            /// <summary>
            /// Column comparisons are culture-sensitive and case-sensitive, and a null value sorts
            /// before any string. The descending versions swap the arguments rather than negating
            /// the result.
            /// </summary>
            private int CompareByCodeAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Code, y.Code);
            }

            private int CompareByCodeDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Code, x.Code);
            }

            private int CompareByNameAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Name, y.Name);
            }

            private int CompareByNameDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Name, x.Name);
            }

            private int CompareByDescriptionAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Description, y.Description);
            }

            private int CompareByDescriptionDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Description, x.Description);
            }

            private int CompareByCustomerAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Customer, y.Customer);
            }

            private int CompareByCustomerDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Customer, x.Customer);
            }

            private int CompareBySiteAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Site, y.Site);
            }

            private int CompareBySiteDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Site, x.Site);
            }

            /// <summary>
            /// Hides List.Sort() so that a parameterless call uses the default Compare ordering
            /// above.
            /// </summary>
            public new void Sort()
            {
                this.Sort(Compare);
            }

            public void SortByCodeAscending()
            {
                this.Sort(CompareByCodeAscending);
            }

            public void SortByCodeDescending()
            {
                this.Sort(CompareByCodeDescending);
            }

            public void SortByNameAscending()
            {
                this.Sort(CompareByNameAscending);
            }

            public void SortByNameDescending()
            {
                this.Sort(CompareByNameDescending);
            }

            public void SortByDescriptionAscending()
            {
                this.Sort(CompareByDescriptionAscending);
            }

            public void SortByDescriptionDescending()
            {
                this.Sort(CompareByDescriptionDescending);
            }

            public void SortByCustomerAscending()
            {
                this.Sort(CompareByCustomerAscending);
            }

            public void SortByCustomerDescending()
            {
                this.Sort(CompareByCustomerDescending);
            }

            public void SortBySiteAscending()
            {
                this.Sort(CompareBySiteAscending);
            }

            public void SortBySiteDescending()
            {
                this.Sort(CompareBySiteDescending);
            }
        }
        #endregion

        /// <summary>
        /// Same instance that BindingList wraps, so reordering it reorders the bound items in
        /// place.
        /// </summary>
        private readonly JobDataSourceList _items;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;
        /// <summary>
        /// Sort state is reported back to bound controls through the Core property overrides below.
        /// </summary>
        private bool _isSorted;

        /// <summary>
        /// Private, so the list passed to base and the one kept in _items are always the same
        /// object.
        /// </summary>
        private JobDataSourceCollection(JobDataSourceList list)
            : base(list)
        {
            _items = list;
        }

        public JobDataSourceCollection(IEnumerable<IJob> collection) :
            this(new JobDataSourceList(collection))
        {
        }

        /// <summary>
        /// Reorders the backing list directly with the default ordering. It raises no ListChanged
        /// event and leaves the recorded sort property, direction and flag unchanged.
        /// </summary>
        public void Sort()
        {
            _items.Sort();
        }

        #region BindingList Members

        /// <summary>
        /// Returning true lets bound controls call ApplySort, for example from a column-header
        /// click.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // State is recorded before the switch, and the default branch clears the property and
            // the flag again for an unknown name.
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            
            // Matching uses the exact, case-sensitive property name, and only five names are
            // recognised.
            switch (prop.Name)
            {
                case "Code":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByCodeAscending();
                    else
                        _items.SortByCodeDescending();
                    break;
                case "Name":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByNameAscending();
                    else
                        _items.SortByNameDescending();
                    break;
                case "Description":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByDescriptionAscending();
                    else
                        _items.SortByDescriptionDescending();
                    break;
                case "Customer":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByCustomerAscending();
                    else
                        _items.SortByCustomerDescending();
                    break;
                case "Site":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortBySiteAscending();
                    else
                        _items.SortBySiteDescending();
                    break;
                // An unrecognised column leaves the item order as it was and reports the list as
                // unsorted. The direction stays as requested.
                default:
                    _sortProperty = null;
                    _isSorted = false;
                    break;
            }

            // Reset tells bound views to reread every row, because List.Sort moves items without
            // raising per-item notifications. It is raised even when the name was unrecognised.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, prop));
        }

        /// <summary>
        /// Clears only the recorded state; the items keep their current order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            _sortProperty = null;
            _isSorted = false;
        }
        #endregion
    }
}
