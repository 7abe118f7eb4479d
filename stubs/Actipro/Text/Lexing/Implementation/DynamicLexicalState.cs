// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Lexing.Implementation dynamic lexical states, scopes, pattern groups and patterns.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ActiproSoftware.Text.Lexing.Implementation
{
    public abstract class LexicalStateBase
    {
        protected LexicalStateBase(int id, string key)
        {
            Id = id;
            Key = key;
        }

        public int Id { get; set; }
        public string Key { get; }
        public int DefaultTokenId { get; set; }
        public string DefaultTokenKey { get; set; }
    }

    public class DynamicLexicalState : LexicalStateBase
    {
        public DynamicLexicalState(int id, string key) : base(id, key) { }

        public IClassificationType DefaultClassificationType { get; set; }
        public IList<DynamicLexicalState> ChildLexicalStates { get; } = new List<DynamicLexicalState>();
        public IList<DynamicLexicalScope> LexicalScopes { get; } = new List<DynamicLexicalScope>();
        public IList<DynamicLexicalPatternGroup> LexicalPatternGroups { get; } = new List<DynamicLexicalPatternGroup>();
    }

    public class DynamicLexicalScope
    {
        public DynamicLexicalPatternGroup StartLexicalPatternGroup { get; set; }
        public DynamicLexicalPatternGroup EndLexicalPatternGroup { get; set; }
    }

    public enum DynamicLexicalPatternType
    {
        Explicit,
        Regex
    }

    public enum CaseSensitivity
    {
        Sensitive,
        /// <summary>
        /// There is no AutoCorrect member here, unlike Actipro's enum, which also has AutoCorrect.
        /// </summary>
        Insensitive
    }

    public class DynamicLexicalPattern
    {
        public DynamicLexicalPattern(string pattern)
        {
            Pattern = pattern;
        }

        public string Pattern { get; }
    }

    public class DynamicLexicalPatternGroup
    {
        private Regex regex;

        public DynamicLexicalPatternGroup(DynamicLexicalPatternType type, string key, IClassificationType classificationType)
        {
            // The key is ignored and not exposed, unlike Actipro's pattern group, which keeps it
            // as Key.
            Type = type;
            ClassificationType = classificationType;
        }

        public DynamicLexicalPatternType Type { get; }
        public IClassificationType ClassificationType { get; }
        public int TokenId { get; set; }
        public CaseSensitivity CaseSensitivity { get; set; }
        public string LookAheadPattern { get; set; }
        public IList<DynamicLexicalPattern> Patterns { get; } = new List<DynamicLexicalPattern>();

        // Length of the group's match at offset, 0 if none; the look-ahead pattern must match right after it.
        internal int Match(string text, int offset)
        {
            if (regex == null)
            {
                var alternatives = Type == DynamicLexicalPatternType.Explicit
                    ? Patterns.Select(p => p.Pattern).Where(p => !string.IsNullOrEmpty(p)).OrderByDescending(p => p.Length).Select(Regex.Escape)
                    : Patterns.Select(p => p.Pattern);
                var pattern = @"\G(?:" + string.Join("|", alternatives.Select(a => "(?:" + a + ")")) + ")"
                    + (string.IsNullOrEmpty(LookAheadPattern) ? string.Empty : "(?=" + LookAheadPattern + ")");
                var options = RegexOptions.CultureInvariant | (CaseSensitivity == CaseSensitivity.Insensitive ? RegexOptions.IgnoreCase : RegexOptions.None);
                regex = new Regex(pattern, options);
            }
            var match = regex.Match(text, offset);
            return match.Success ? match.Length : 0;
        }
    }
}
