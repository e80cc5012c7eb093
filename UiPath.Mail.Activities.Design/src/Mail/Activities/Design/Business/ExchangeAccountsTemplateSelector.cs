/*
 * Chooses a WPF data template for each account list entry: two shared sentinel MSalAccount items
 * get separator and add-account templates, and every other item gets the regular template.
 */
using System.Windows;
using System.Windows.Controls;

namespace UiPath.Mail.Activities.Design.Business
{
    public class ExchangeAccountsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RegularTemplate { get; set; }
        public DataTemplate SeparatorTemplate { get; set; }

        public DataTemplate AddExchangeAccountTemplate { get; set; }

        /// <summary>
        /// Captured once at class initialization; list entries must be these same instances to be
        /// matched.
        /// </summary>
        public static readonly UiPath.Shared.Authentication.Microsoft.Models.MSalAccount SeparatorItem = UiPath.Shared.Authentication.Microsoft.Models.MSalAccount.Separator;
        public static readonly UiPath.Shared.Authentication.Microsoft.Models.MSalAccount AddExchangeAccountItem = UiPath.Shared.Authentication.Microsoft.Models.MSalAccount.AddMSalAccountItem;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // item is typed as object, so this compares references and an equal-looking but
            // distinct account does not match.
            if (item == SeparatorItem)  
                return SeparatorTemplate;  

            if (item == AddExchangeAccountItem)
                return AddExchangeAccountTemplate;

            // Null items and all other accounts fall through to here.
            return RegularTemplate;
        }
    }
}
