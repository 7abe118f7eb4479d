// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Implementation.TokenIdProviderBase, LexicalStateIdProviderBase, AstNodeIdProviderBase.
namespace ActiproSoftware.Text.Implementation
{
    public abstract class IdProviderBase
    {
        public abstract int MinId { get; }
        public abstract int MaxId { get; }
        public abstract bool ContainsId(int id);
        public abstract string GetKey(int id);
    }

    public abstract class TokenIdProviderBase : IdProviderBase { }

    public abstract class LexicalStateIdProviderBase : IdProviderBase { }

    public abstract class AstNodeIdProviderBase : IdProviderBase { }
}
