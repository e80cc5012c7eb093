/*
 * Describes the context arguments of the Outlook application card: the root context gets one
 * argument pointing at the variable property path of a single shared OutlookCardScope, and other
 * context types get none.
 */
namespace UiPath.Mail.Activities.Design.CommonScenarios
{
    using System.Collections.Generic;

    using UiPath.Activities.Contracts.CommonScenarios;
    using UiPath.Mail.Activities.Business;
    using UiPath.Mail.Activities.Design.Business;

    internal class MailApplicationCardContext : ContextDefinition<OutlookApplicationCard>
    {
        private static readonly OutlookCardScope _cardScope = new OutlookCardScope();

        protected override IEnumerable<ContextArgument> GetActivityArguments(ActivityContextType contextType)
        {
            if (contextType == ActivityContextType.Root)
            {
                yield return new ContextArgument(VariablePropertyPath: _cardScope.VariablePropertyPath);
            }
        }
    }
}
