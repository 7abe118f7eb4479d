/*
 * Holds what is known about one call site in a text document: an anchor offset fixed at
 * construction, plus a sequence number, the subroutine name's start and end offsets, a subroutine,
 * a range, a label and a mode, each set later by callers. Equality and hashing use only the range
 * and the mode.
 */
using ActiproSoftware.Text;
using BrabeZo;
using System;
using System.Runtime.InteropServices.ComTypes;

internal sealed class CallSite
{
    private int? _mSequenceNumber;
    private TextSnapshotOffset? _mSubroutineNameStart;
    private TextSnapshotOffset? _mSubroutineNameEnd;
    private Subroutine _mSubroutine;
    private TextSnapshotRange? _mRange;
    private TextSnapshotOffset _mOffset;
    private String _mLabel;
    /// <summary>
    /// The mode stays ParserState.Default until SetMode is called.
    /// </summary>
    private ParserState _scopeType = ParserState.Default;
    /// <summary>
    /// A deleted offset is rejected here. The anchor has no setter, so it cannot be replaced after
    /// construction.
    /// </summary>
    public CallSite(TextSnapshotOffset offset) {
        // we cannot recover the subroutine node becuase it was deleted
        if (offset.IsDeleted)
            throw new ArgumentNullException("Task Tag cannot be recovered");

        this._mOffset = offset;
    }
    public int? GetSequenceNumber() {
        return this._mSequenceNumber;
    }
    public void SetSequenceNumber(int? value) {
        this._mSequenceNumber = value;
    }
    public TextSnapshotOffset? GetStartOffset() {
        return this._mSubroutineNameStart;
    }
    public void SetStartOffset(TextSnapshotOffset? value) {
        this._mSubroutineNameStart = value;
    }
    public TextSnapshotOffset? GetEndOffset() {
        return this._mSubroutineNameEnd;
    }
    public void SetEndOffset(TextSnapshotOffset? value) {
        this._mSubroutineNameEnd = value;
    }

    public Subroutine GetSubroutine()
    {
        return this._mSubroutine;
    }
    public void SetSubroutine(Subroutine value)
    {
        _mSubroutine = value;
    }

    /// <summary>
    /// Only range and mode are compared, so two call sites with different labels or subroutines
    /// still count as equal. Two unset ranges compare equal through nullable ==.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj is CallSite other) {
            return other.GetRange() == GetRange() && other.GetMode() == GetMode();
        }
        return false;
    }

    /// <summary>
    /// Hashes the same two fields that Equals compares, which keeps the two consistent. An unset
    /// range hashes to 0, so the result is just the mode's hash.
    /// </summary>
    public override int GetHashCode() {
        return GetRange().GetHashCode() ^ GetMode().GetHashCode();
    }

    public TextSnapshotRange? GetRange() {
        return this._mRange;
    }
    public void SetRange(TextSnapshotRange? value) {
        this._mRange = value;
    }

    public TextSnapshotOffset GetAnchor()
    {
        return this._mOffset;
    }
    /// <summary>
    /// Gets the String associated with this Task
    /// </summary>
    public string GetLabel()
    {
        return this._mLabel;
    }
    public void SetLabel(string value)
    {
        this._mLabel = value;
    }
    /// <summary>
    /// Only the mode appears in the text; the range and label are left out.
    /// </summary>
    public override string ToString() {
        return string.Format("Task({0})", GetMode());
    }

    public ParserState GetMode()
    {
        return _scopeType;
    }
    public void SetMode(ParserState value)
    {
        _scopeType = value;
    }
}
