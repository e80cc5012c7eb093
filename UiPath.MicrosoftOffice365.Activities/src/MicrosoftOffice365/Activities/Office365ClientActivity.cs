/*
 * Base for Office 365 activities that produce a T asynchronously. GetClient looks up a
 * GraphServiceClient in the workflow's data context by property name, defaulting to
 * DefaultGraphServiceClientName.
 */
using System.Activities;
using Microsoft.Graph;

using UiPath.Shared.Activities;
using UiPath.Shared.Localization;

using static UiPath.MicrosoftOffice365.Activities.Office365Client;

namespace UiPath.MicrosoftOffice365.Activities
{
    public abstract class Office365ClientActivity<T> : AsyncTaskCodeActivity<T>
    {
        public virtual GraphServiceClient GetClient(ActivityContext context, string propertyName = DefaultGraphServiceClientName)
        {
            // get the client property from the context

            var propertyDescriptor = context.DataContext.GetProperties()[propertyName];
            // The as cast yields null when the property holds something other than a
            // GraphServiceClient. An unknown name yields a null descriptor, on which GetValue
            // throws.
            var client = propertyDescriptor.GetValue(context.DataContext) as GraphServiceClient;
            return client;
        }
    }
}
