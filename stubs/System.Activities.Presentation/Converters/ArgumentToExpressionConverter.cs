// Stand-in for System.Activities.Presentation.Converters.ArgumentToExpressionConverter of the .NET
// Framework workflow designer: between a model item of an argument and a model item of the
// expression inside it. Back from an expression it makes a new input argument of the expression's
// result type (ConverterParameter "In", the only direction here).
using System.Activities.Presentation.Model;
using System.Globalization;
using System.Windows.Data;

namespace System.Activities.Presentation.Converters
{
    public class ArgumentToExpressionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as ModelItem)?.Properties["Expression"]?.Value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!"In".Equals(parameter))
            {
                throw new NotSupportedException("Only input arguments are made here.");
            }
            var item = value as ModelItem;
            if (!(item?.GetCurrentValue() is ActivityWithResult expression))
            {
                return null;
            }
            var argument = Activator.CreateInstance(typeof(InArgument<>).MakeGenericType(expression.ResultType), expression);
            return new ModelItem(argument, item.GetEditingContext());
        }
    }
}
