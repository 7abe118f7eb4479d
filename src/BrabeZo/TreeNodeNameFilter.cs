/// <summary>
/// A StringFilterBase that filters tree nodes based on comparisons to their name.
/// </summary>
public sealed class TreeNodeNameFilter : ActiproSoftware.Windows.Data.Filtering.StringFilterBase
{
    #region Constructor
    /// <summary>
    /// Creates a new instance of the TreeNodeNameFilter class.
    /// </summary>
    public TreeNodeNameFilter() : base() { }
    #endregion Constructor

    #region Filter
    /// <summary>
    /// Filter a data object using the string value.
    /// </summary>
    /// <param name="data">The data object being filtered.</param>
    /// <param name="filterData">The user-defined data associated with the filter.</param>
    /// <returns>The filter result.</returns>
    public override ActiproSoftware.Windows.Data.Filtering.DataFilterResult Filter(object data, object filterData)
    {
        // Data that isn't a TreeNodeModel and nodes without a name both reach FilterByString with
        // a null name; the base filter's handling of null decides their result.
        var node = (data as BrabeZo.GridsCommon.TreeNodeModel);
        var name = node?.Name;

        // Filter based on string value and return appropriate result
        if (!this.FilterByString(name, this.Value))
            return ActiproSoftware.Windows.Data.Filtering.DataFilterResult.Excluded;

        // Return default data object included result
        return base.IncludedFilterResult;
    }
    #endregion Filter
}
