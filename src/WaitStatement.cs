using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;

namespace BrabeZo
{
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "17.2.664.0")]
	public class WaitStatement : Statement
	{
		private Expression _untilExpr;
		private string _label;

		public WaitStatement()
		{
		}

		public override int Id
		{
			get
			{
				return VAPAstNodeId.WaitStatement; // = 5035
			}
		}

		public Expression Expression
		{
			get
			{
                return _untilExpr;
			}
			set
			{
                _untilExpr = value;
			}
		}

		public string Label
		{
			get
			{
				return _label;
			}
			set
			{
                _label = value;
			}
		}

        protected override IEnumerator<IAstNode> GetChildrenEnumerator()
        {
            IEnumerator<IAstNode> enumerator = base.GetChildrenEnumerator();
            if (enumerator != null)
            {
                while (enumerator.MoveNext())
                    yield return enumerator.Current;
            }
            if (this._untilExpr != null)
                yield return this._untilExpr;
        }
	}
}
