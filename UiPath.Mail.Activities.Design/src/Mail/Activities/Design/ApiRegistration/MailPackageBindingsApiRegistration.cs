/*
 * Registration that always reports it cannot register, paired with an empty registration step,
 * plus a nested holder for binding type name constants.
 */
using UiPath.Studio.Activities.Api;
using UiPath.Studio.Activities.Api.Models;

namespace UiPath.Mail.Activities.Design.ApiRegistration
{
    internal class MailPackageBindingsApiRegistration : ApiRegistrationBase
    {
        /// <summary>
        /// This registration is not used.
        /// </summary>
        public override bool CanPerformRegistration(IWorkflowDesignApi api) => false;

        protected override void PerformRegistration(IWorkflowDesignApi api)
        {
        }

        internal static class BindingTypes
        {
            /// <summary>
            /// Connection is the only binding type constant defined here.
            /// </summary>
            public const string Connection = "connection";
        }
    }
}
