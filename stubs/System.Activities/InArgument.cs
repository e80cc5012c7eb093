// Stand-in for System.Activities.InArgument<T> of the .NET Framework workflow run time: an input
// argument holds the expression that gives its value; a plain value becomes a Literal<T>.
using System.Activities.Expressions;

namespace System.Activities
{
    public sealed class InArgument<T>
    {
        public InArgument()
        {
        }

        public InArgument(T constValue)
        {
            Expression = new Literal<T>(constValue);
        }

        public InArgument(Activity<T> expression)
        {
            Expression = expression;
        }

        public Activity<T> Expression { get; set; }

        public static implicit operator InArgument<T>(T constValue)
        {
            return new InArgument<T>(constValue);
        }

        public static implicit operator InArgument<T>(Activity<T> expression)
        {
            return new InArgument<T>(expression);
        }
    }
}
