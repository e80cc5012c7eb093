/*
 * The file is read into the minimal task type FormTaskData and printed as JSON, and then the
 * result of Clone is printed the same way. This lets the two lines be compared to see what cloning
 * carries over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UiPath.Persistence.Activities.Model.Task;

namespace Example
{
    /// <summary>Commands for the task model.</summary>
    internal static class TaskCommands
    {
        /// <summary>The smallest task a caller of the model library writes: a type and a clone.</summary>
        private class FormTaskData : BaseTaskData
        {
            public override TaskType Type => TaskType.FormTask;
            /// <summary>
            /// Returns a new, empty FormTaskData; the subclass copies nothing into it itself.
            /// </summary>
            protected override BaseTaskData CreateClone() => new FormTaskData();
        }

        public static void Register(IDictionary<string, Command> commands)
        {
            commands["task"] = new Command("task FILE.json   (e.g. example/data/task.json)", Task);
        }

        private static Task<int> Task(string[] args)
        {
            var task = JsonConvert.DeserializeObject<FormTaskData>(File.ReadAllText(args[0]));
            Console.WriteLine("task:  " + JsonConvert.SerializeObject(task));
            Console.WriteLine("clone: " + JsonConvert.SerializeObject(task.Clone()));
            // Inside this class the name Task refers to this method, so the library type needs its
            // full name here.
            return System.Threading.Tasks.Task.FromResult(0);
        }
    }
}
