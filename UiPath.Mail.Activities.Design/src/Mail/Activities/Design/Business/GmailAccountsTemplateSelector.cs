/*
 * Picks a DataTemplate for each item in an account list. Two sentinel GoogleAccount instances, a
 * separator and an add-account entry, get their own templates, and any other item gets the regular
 * one.
 */
using System.Windows;
using System.Windows.Controls;
using UiPath.Mail.Google.Models;

namespace UiPath.Mail.Activities.Design.Business
{
    public class GmailAccountsTemplateSelector : DataTemplateSelector
    {
        public static readonly GoogleAccount SeparatorItem = GoogleAccount.Separator;
        public static readonly GoogleAccount AddGmailAccountItem = GoogleAccount.AddGmailAccountItem;

        public DataTemplate RegularTemplate { get; set; }
        public DataTemplate SeparatorTemplate { get; set; }
        public DataTemplate AddGmailAccountTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The == operator on object compares references, so only these exact sentinel
            // instances match, not equal copies.
            if (item == SeparatorItem)
            {
                return SeparatorTemplate;
            }
            else if (item == AddGmailAccountItem)
            {
                return AddGmailAccountTemplate;
            }
            return RegularTemplate;
        }
    }
}
