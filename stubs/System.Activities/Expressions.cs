// Stand-in for System.Activities.Expressions.Literal<T> and ITextExpression of the .NET Framework
// workflow run time. A literal's text is its value's text, as the callers read it.
using System;

namespace System.Activities.Expressions
{
    public sealed class Literal<T> : Activity<T>
    {
        public Literal()
        {
        }

        public Literal(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public override string ToString()
        {
            return Value == null ? null : Value.ToString();
        }
    }

    /// <summary>An expression written as text in one of the workflow languages.</summary>
    public interface ITextExpression
    {
        string ExpressionText { get; }
    }
}
