/*
 * Extension helpers that read and write workflow designer properties, mostly ones that hold
 * InArgument values. Reads take a property's ComputedValue, unwrap a literal value, and can fall
 * back to the default value of a variable or argument with the same name. Writes wrap the value in
 * a new InArgument, choosing a literal or a VB or C# expression according to the project language.
 * The SetIfChanged overloads compare against the current value first, so they write and return
 * true only on a real change. All service-based lookups share one ModelItemService instance.
 */
using System.Activities;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.CSharp.Activities;
using Microsoft.VisualBasic.Activities;
using UiPath.Shared.Activities;
using UiPath.Shared.Activities.Design;
using UiPath.Shared.Activities.Design.Extensions;
using UiPath.Shared.Activities.Design.Services;
using UiPath.Shared.Activities.Services;

#nullable enable

namespace System.Activities.Presentation.Model
{
    internal static class ModelItemExtensions
    {
        /// <summary>
        /// A single shared instance is used by the default-value lookups and by the parent and
        /// sibling navigation helpers at the end of the class.
        /// </summary>
        private static readonly ModelItemService s_modelItemService = new();

        public static T? GetInArgumentValue<T>(this ModelItem? modelItem, string propertyName)
            where T : struct
        {
            return (modelItem?.Properties[propertyName]?.ComputedValue as InArgument<T>)?.GetInArgumentValue();
        }

        public static string? GetInArgumentValue(this ModelItem? modelItem, string propertyName, bool useVariableDefaultValue = false)
        {
            var arg = modelItem?.Properties[propertyName]?.ComputedValue as InArgument<string>;
            if (arg == null)
                return null;

            var value = arg.GetInArgumentValue();

            if (value is not null)
            {
                return value;
            }

            // Runs only when the argument yields no direct value, for example when it names a
            // variable. The expression text is then taken as a name and resolved first against
            // variable defaults, then against argument defaults.
            if (useVariableDefaultValue)
            {
                var expression = arg?.Expression as ITextExpression;
                if (expression != null)
                {
                    s_modelItemService.TryGetDefaultVariableValue(modelItem, expression?.ExpressionText, out value);
                    if (value is null)
                    {
                        s_modelItemService.TryGetDefaultArgumentValue(modelItem, expression?.ExpressionText, out value);
                    }
                }
            }

            return value;
        }

        public static bool IsSet<T>(this ModelItem modelItem, string propertyName)
        {
            var computedValue = modelItem.Properties[propertyName]?.ComputedValue;

            if (computedValue == null)
            {
                return false;
            }

            // Any non-null value counts as set, except an InArgument<T> with no expression. An
            // empty InArgument<string> gives false, and a plain string property holding "x" gives
            // true.
            return computedValue is not InArgument<T> inArg || inArg.Expression != null;
        }

        public static bool TryGetInArgumentValue<T>(this ModelItem modelItem, string propertyName, out T value) where T : struct
        {
            value = default;
            return (modelItem.Properties[propertyName]?.ComputedValue as InArgument<T>).TryGetInArgumentValue(out value);
        }

        public static bool TryGetInArgumentValue(this ModelItem modelItem, string propertyName, out string? value)
        {
            value = default;
            return (modelItem.Properties[propertyName]?.ComputedValue as InArgument<string>).TryGetInArgumentValue(out value);
        }

        public static void SetInArgumentValue<T>(this ModelItem? modelItem, string propertyName, T value) where T : struct
        {
            modelItem?.Properties[propertyName]?.SetValue(new InArgument<T>(new Literal<T>(value)));
        }

        public static void SetInArgumentValue(this ModelItem? modelItem, string propertyName, string? value)
        {
            modelItem.SetInArgumentValue(propertyName, value, SetInArgumentOptions.None);
        }

        public static void SetInArgumentValue(this ModelItem? modelItem, string propertyName, string? value, SetInArgumentOptions options)
        {
            var language = ArgumentFactoryHelper.ProjectLanguage;
            Activity<string> arg = null;
            // With EscapeValue, if escaping succeeds, the escaped text is quoted into a VB or C#
            // expression for the project language. If escaping fails, the code goes on to the
            // branches below.
            if (options == SetInArgumentOptions.EscapeValue && value.Escape(ArgumentFactoryHelper.ProjectLanguage, out var escapedValue))
            {
                if (language == Language.VisualBasic)
                {
                    arg = new VisualBasicValue<string>("\"" + escapedValue + "\"");
                }
                else if (language == Language.CSharp)
                {
                    arg = new CSharpValue<string>("\"" + escapedValue + "\"");
                }
            }
            else if (language == Language.CSharp && value.Contains("\""))
            {
                // For C#, text containing quotes becomes a verbatim string with each quote
                // doubled: He said "hi" turns into @"He said ""hi""".
                arg = new CSharpValue<string>("@\"" + value.Replace("\"", "\"\"") + "\"");
            }
            else
            {
                // Every other case stores the text unchanged as a Literal<string>.
                arg = new Literal<string>(value);
            }

            modelItem?.Properties[propertyName]?.SetValue(new InArgument<string>(arg));
        }

        public static bool SetIfChanged<T>(this ModelItem modelItem, string propertyName, T valueToSet) where T : struct
        {
            var property = modelItem.Properties[propertyName];
            if (property == default)
            {
                return false;
            }
            // The current value is read first as a value unwrapped from InArgument<T>, then as a
            // raw T held directly by the property. If neither works, it stays null and the write
            // always happens.
            var currentValue = default(T?);

            if (modelItem.GetInArgumentValue<T>(propertyName) is { } interfaceValue)
            {
                currentValue = interfaceValue;
            }
            else if (property.Value?.GetCurrentValue() is T instanceValue)
            {
                currentValue = instanceValue;
            }

            // Example: an InArgument<int> holding 5 with valueToSet 5 returns false and writes
            // nothing. With 6, a new InArgument<int> wrapping a Literal 6 is written and the
            // method returns true.
            if (currentValue is not null && EqualityComparer<T>.Default.Equals(currentValue.Value, valueToSet))
            {
                return false;
            }

            // The declared property type decides the write: InArgument<T> properties get a wrapped
            // literal, and any other type gets the raw value.
            if (property.PropertyType == typeof(InArgument<T>))
            {
                modelItem.SetInArgumentValue(propertyName, valueToSet);
            }
            else
            {
                property.SetValue(valueToSet);
            }
            return true;
        }

        public static bool SetIfChanged(this ModelItem modelItem, string propertyName, string? valueToSet)
        {
            return modelItem.SetIfChanged(propertyName, valueToSet, SetInArgumentOptions.None);
        }

        public static bool SetIfChanged(this ModelItem modelItem, string propertyName, string? valueToSet, SetInArgumentOptions setInArgumentOptions)
        {
            var property = modelItem.Properties[propertyName];
            if (property == default)
            {
                return false;
            }

            var arg = property.Value?.GetCurrentValue();
            var currentValueIsSet = false;

            // Equality is accepted only when a value can be read from the argument and it matches
            // exactly, so an argument whose value cannot be read is always overwritten.
            if (arg is InArgument<string> inArg)
            {
                if (inArg.TryGetInArgumentValue(out var val) && val == valueToSet)
                {
                    currentValueIsSet = true;
                }
            }
            else if (arg is string instanceArg)
            {
                currentValueIsSet = instanceArg == valueToSet;
            }

            if (currentValueIsSet)
            {
                return false;
            }

            // A null target clears the property directly, whatever its type, instead of building
            // an InArgument around null.
            if (valueToSet == null)
            {
                property.SetValue(null);
            }
            else if (property.PropertyType == typeof(InArgument<string>))
            {
                modelItem.SetInArgumentValue(propertyName, valueToSet, setInArgumentOptions);
            }
            else
            {
                property.SetValue(valueToSet);
            }

            return true;
        }

        public static Activity? GetActivity(this ModelItem? item) => s_modelItemService.GetActivity(item);

        public static ModelItem? GetParentActivity<T>(this ModelItem? modelItem) where T : Activity =>
            s_modelItemService.GetParentActivityModelItem<T>(modelItem);

        public static ModelItem? GetClosestBefore(this ModelItem refModelItem, ModelItem parent, Func<ModelItem, bool> matchingFunc) =>
            s_modelItemService.GetClosestBefore(parent, matchingFunc, refModelItem);
    }
}
