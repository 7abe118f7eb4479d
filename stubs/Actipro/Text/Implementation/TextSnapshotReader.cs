// Stand-in for Actipro SyntaxEditor 17.2: the reader behind ActiproSoftware.Text.ITextSnapshotReader, over the language lexer's tokens.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Implementation
{
    internal sealed class TextSnapshotReader : ITextSnapshotReader
    {
        private readonly IList<IToken> tokens;
        private int offset;

        internal TextSnapshotReader(TextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            tokens = snapshot.GetTokens();
            Offset = offset;
        }

        public ITextSnapshot Snapshot { get; }
        public ITextSnapshotReaderOptions Options { get; } = new ReaderOptions();

        public int Offset
        {
            get => offset;
            set => offset = Math.Max(0, Math.Min(value, Snapshot.Length));
        }

        // Index of the token that contains the offset; tokens.Count at the snapshot end.
        private int TokenIndex
        {
            get
            {
                int low = 0, high = tokens.Count - 1;
                while (low <= high)
                {
                    int mid = (low + high) / 2;
                    if (offset < tokens[mid].StartOffset)
                        high = mid - 1;
                    else if (offset >= tokens[mid].EndOffset)
                        low = mid + 1;
                    else
                        return mid;
                }
                return low;
            }
        }

        private IToken TokenAt(int index) => index >= 0 && index < tokens.Count ? tokens[index] : null;

        public IToken Token => TokenAt(TokenIndex);
        public string TokenText => Token == null ? string.Empty : Snapshot.GetSubstring(Token.TextRange);
        public bool IsAtTokenStart => Token == null || Token.StartOffset == offset;
        public bool IsAtSnapshotStart => offset == 0;

        public IToken ReadToken()
        {
            var token = Token;
            if (token != null)
                Offset = token.EndOffset;
            return token;
        }

        public IToken PeekToken() => Token == null ? null : TokenAt(TokenIndex + 1);

        public bool GoToNextToken()
        {
            var next = PeekToken();
            Offset = next?.StartOffset ?? Snapshot.Length;
            return next != null;
        }

        public bool GoToPreviousTokenWithId(int id)
        {
            for (int index = TokenIndex - 1; index >= 0; index--)
                if (tokens[index].Id == id)
                {
                    Offset = tokens[index].StartOffset;
                    return true;
                }
            return false;
        }

        public void GoToCurrentTokenStart()
        {
            if (Token != null)
                Offset = Token.StartOffset;
        }

        private sealed class ReaderOptions : ITextSnapshotReaderOptions
        {
            public TextScanDirection? PrimaryScanDirection { get; set; }
            /// <summary>
            /// These buffer lengths are stored but never read, since this reader takes all the
            /// lexer's tokens of the snapshot when it is made; in Actipro they set how much text
            /// the reader lexes for tokens at a time.
            /// </summary>
            public int InitialTokenLoadBufferLength { get; set; } = 100;
            public int DefaultTokenLoadBufferLength { get; set; } = 700;
        }
    }
}
