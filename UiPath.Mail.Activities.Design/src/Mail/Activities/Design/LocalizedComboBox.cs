/*
 * Fills a selector with the localized values of type T, showing each item's Name while
 * SelectedValue yields its Value, so bindings to SelectedValue get the value rather than the
 * display text.
 */
namespace UiPath.Mail.Activities.Design
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Controls.Primitives;

    using UiPath.Shared;

    internal static class LocalizedComboBox
    {
        internal static void SetDescriptions<T>(Selector selector)
            where T : struct
        {
            var localizedValues = LocalizedEnum.GetLocalizedValues(typeof(T));

            selector.ItemsSource = (IEnumerable)localizedValues;
            selector.DisplayMemberPath = "Name";
            selector.SelectedValuePath = "Value";
        }
    }
}
