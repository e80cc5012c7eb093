// Stand-in for Microsoft.VisualBasic.Activities.VisualBasicValue<T> and
// Microsoft.CSharp.Activities.CSharpValue<T> of the .NET Framework workflow run time: expressions
// kept as text. Nothing evaluates them here.
using System.Activities;
using System.Activities.Expressions;

namespace Microsoft.VisualBasic.Activities
{
    public sealed class VisualBasicValue<TResult> : Activity<TResult>, ITextExpression
    {
        public VisualBasicValue()
        {
        }

        public VisualBasicValue(string expressionText)
        {
            ExpressionText = expressionText;
        }

        public string ExpressionText { get; set; }

        public override string ToString()
        {
            return ExpressionText;
        }
    }
}

namespace Microsoft.CSharp.Activities
{
    public sealed class CSharpValue<TResult> : Activity<TResult>, ITextExpression
    {
        public CSharpValue()
        {
        }

        public CSharpValue(string expressionText)
        {
            ExpressionText = expressionText;
        }

        public string ExpressionText { get; set; }

        public override string ToString()
        {
            return ExpressionText;
        }
    }
}
