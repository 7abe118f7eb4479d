// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.TextPositionRange.
namespace ActiproSoftware.Text
{
    public struct TextPositionRange
    {
        public TextPositionRange(TextPosition startPosition, TextPosition endPosition)
        {
            StartPosition = startPosition;
            EndPosition = endPosition;
        }

        public TextPosition StartPosition { get; }
        public TextPosition EndPosition { get; }
    }
}
