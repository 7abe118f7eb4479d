/*
 * Parse data that carries a list of text snapshot ranges. GetRanges returns the live list, so
 * callers add ranges to it directly.
 */
using ActiproSoftware.Text;
using BrabeZo;
using System.Collections.Generic;

internal sealed class RangeParseData : ActiproSoftware.Text.Parsing.IParseData
{
    List<TextSnapshotRange> _mModifiedRegions = new List<TextSnapshotRange>();
    public RangeParseData() {
    }
    public IList<TextSnapshotRange> GetRanges() {
        return this._mModifiedRegions;
    }
}
