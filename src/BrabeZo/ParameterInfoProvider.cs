using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System.Collections.Generic;

/// <summary>
/// Finds the VAP function call at an offset and shows parameter info for it.
/// </summary>
internal sealed class ParameterInfoProvider : ParameterInfoProviderBase, IEditorDocumentTextChangeEventSink
{
    private const int WhitespaceTokenId = 1;
    private const int OpenParenthesisTokenId = 2;
    private const int CloseParenthesisTokenId = 3;
    private const int OpenBracketTokenId = 4;
    private const int CloseBracketTokenId = 5;
    private const int CommaTokenId = 42;
    private const int SemiColonTokenId = 43;

    public ParameterInfoProvider() : base("ParameterInfo")
    {
    }

    private static bool IsFunction(IToken token)
    {
        return token != null && token.Id >= 26 && token.Id <= 28;
    }

    /// <summary>
    /// Returns the function call at the offset: with <paramref name="inArguments"/> false the function name token
    /// at the offset, with true the function whose parentheses hold the offset (its sequence number is the index
    /// of the argument at the offset); otherwise, <c>null</c>.
    /// </summary>
    public CallSite jq(TextSnapshotOffset offset, bool inArguments)
    {
        if (offset.IsDeleted)
            return null;

        var reader = offset.Snapshot.GetReader(inArguments ? 0 : offset.Offset);
        if (!inArguments)
            return IsFunction(reader.Token) ? CreateCallSite(offset, reader.Token, null) : null;

        // Each open parenthesis or bracket before the offset, with the function it calls (if any) and its argument index
        var calls = new Stack<KeyValuePair<IToken, int>>();
        IToken previous = null;
        for (var token = reader.Token; token != null && token.EndOffset <= offset.Offset; token = reader.GoToNextToken() ? reader.Token : null)
        {
            switch (token.Id)
            {
                case OpenParenthesisTokenId:
                    calls.Push(new KeyValuePair<IToken, int>(IsFunction(previous) ? previous : null, 0));
                    break;
                case OpenBracketTokenId:
                    calls.Push(new KeyValuePair<IToken, int>(null, 0));
                    break;
                case CloseParenthesisTokenId:
                case CloseBracketTokenId:
                    if (calls.Count > 0)
                        calls.Pop();
                    break;
                case CommaTokenId:
                    if (calls.Count > 0)
                    {
                        var call = calls.Pop();
                        calls.Push(new KeyValuePair<IToken, int>(call.Key, call.Value + 1));
                    }
                    break;
                case SemiColonTokenId:
                    calls.Clear();
                    break;
            }
            if (token.Id != WhitespaceTokenId)
                previous = token;
        }

        foreach (var call in calls)
            if (call.Key != null)
                return CreateCallSite(offset, call.Key, call.Value);
        return null;
    }

    private static CallSite CreateCallSite(TextSnapshotOffset offset, IToken nameToken, int? argumentIndex)
    {
        var callSite = new CallSite(offset);
        callSite.SetRange(new TextSnapshotRange(offset.Snapshot, nameToken.TextRange));
        callSite.SetRange(argumentIndex);
        callSite.SetLabel(offset.Snapshot.GetSubstring(nameToken.TextRange));
        callSite.SetMode(ParserState.FunctionReference);
        return callSite;
    }

    /// <summary>
    /// Opens parameter info for the catalogued function whose parentheses hold the caret.
    /// </summary>
    public override bool RequestSession(IEditorView view)
    {
        var snapshot = view.CurrentSnapshot;
        var callSite = jq(new TextSnapshotOffset(snapshot, snapshot.PositionToOffset(view.SyntaxEditor.Caret.Position)), true);
        SnippetInfo function;
        if (callSite == null || !AppInfo.fi.TryGetValue(AppInfo.uw(callSite.GetLabel()), out function))
            return false;

        var session = new ParameterInfoSession();
        session.Items.Add(new SignatureItem(new SignatureContentProvider(function, true) { ParameterIndex = callSite.GetSequenceNumber() }));
        session.Open(view, callSite.GetRange().Value);
        return true;
    }

    void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
    {
        if (e.TypedText == "(" || e.TypedText == ",")
            this.RequestSession(editor.ActiveView);
    }

    void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
    {
    }
}
