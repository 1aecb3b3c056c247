// Stand-in for the licence protection engine (Slps.Engine): no licence is ever valid here, so it runs no protected method and refuses.
using System;

namespace Slps.Engine.Execution.Internal
{
    public static class ExecutionServices
    {
        /// <summary>
        /// Refuses: the protected method does not run.
        /// </summary>
        public static object ExecuteMethod(object target, string productId, string methodId, object[] arguments, Type[] typeArguments, Type[] methodArguments)
        {
            throw new UnauthorizedAccessException("No valid licence was found for this product.");
        }
    }
}
