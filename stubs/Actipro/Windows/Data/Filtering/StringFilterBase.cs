// Stand-in for Actipro WPF Controls 17.2: ActiproSoftware.Windows.Data.Filtering.StringFilterBase and DataFilterResult.
using System;

namespace ActiproSoftware.Windows.Data.Filtering
{
    public enum DataFilterResult
    {
        Included,
        Excluded,
    }

    public abstract class StringFilterBase
    {
        public string Value { get; set; }

        protected DataFilterResult IncludedFilterResult => DataFilterResult.Included;

        public abstract DataFilterResult Filter(object data, object filterData);

        protected bool FilterByString(string value, string filterValue) =>
            string.IsNullOrEmpty(filterValue) || value != null && value.IndexOf(filterValue, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }
}
