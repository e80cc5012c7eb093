// Stand-in for System.Activities.Activity, ActivityWithResult and Activity<T> of the .NET Framework
// workflow run time: an activity is a named object; one with a result also says the result's type.
using System;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }

        protected Activity()
        {
            DisplayName = GetType().Name;
        }
    }

    public abstract class ActivityWithResult : Activity
    {
        public abstract Type ResultType { get; }
    }

    public abstract class Activity<TResult> : ActivityWithResult
    {
        public override Type ResultType
        {
            get { return typeof(TResult); }
        }
    }
}
