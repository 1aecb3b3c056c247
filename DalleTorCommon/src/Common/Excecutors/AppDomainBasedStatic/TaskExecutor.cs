using System;
using System.Collections.Generic;

namespace DalleTor.Common.Excecutors.AppDomainBasedStatic
{
    /// <summary>
    /// Runs tasks in Revit's API context. A modeless window's tasks can't run when they are asked
    /// for: its manager registers, under the window's domain name, the executor that queues them
    /// until Revit is idle. A domain with no executor is modal, and its tasks run at once.
    /// </summary>
    public static class TaskExecutor
    {
        private static readonly Dictionary<string, Action<Action>> ModelessTaskExecutors = new Dictionary<string, Action<Action>>();

        public static void SetModellesTaskExecutor(Action<Action> taskExecutor, string modelessDomainName)
        {
            lock (ModelessTaskExecutors)
            {
                ModelessTaskExecutors[modelessDomainName] = taskExecutor;
            }
        }

        public static void ExecuteTaskModalOrModless(Action task, string modelessDomainName)
        {
            Action<Action> taskExecutor = null;
            lock (ModelessTaskExecutors)
            {
                ModelessTaskExecutors.TryGetValue(modelessDomainName ?? "", out taskExecutor);
            }

            if (taskExecutor == null)
            {
                task();
            }
            else
            {
                taskExecutor(task);
            }
        }
    }
}
