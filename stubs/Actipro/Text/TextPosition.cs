// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.TextPosition.
namespace ActiproSoftware.Text
{
    public struct TextPosition
    {
        public TextPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }
        public int Character { get; }
        public int DisplayLine => Line + 1;
        public int DisplayCharacter => Character + 1;
    }
}
