using System.Activities;
using System.Activities.Expressions;

namespace UiPath.Shared.Activities.Services
{
    /// <summary>
    /// Makes activity arguments for values set through a designer model item.
    /// </summary>
    internal static class ArgumentFactoryHelper
    {
        /// <summary>
        /// An input argument whose expression is the literal value (a null value gives a null
        /// literal).
        /// </summary>
        public static InArgument<T> CreateLiteralWithReflection<T>(T value)
        {
            return new InArgument<T>(new Literal<T>(value));
        }
    }
}
