using System;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.Utilities
{
    public static class TransactionUtilities
    {
        /// <summary>
        /// Starts a new transaction whose failure handling options the given function sets up.
        /// </summary>
        public static Transaction Start(Document doc, string name, Func<FailureHandlingOptions, FailureHandlingOptions> initFailureHandlingOptions)
        {
            var transaction = new Transaction(doc, name);
            transaction.Start();
            transaction.SetFailureHandlingOptions(initFailureHandlingOptions(transaction.GetFailureHandlingOptions()));
            return transaction;
        }

        /// <summary>
        /// Commits the transaction when it is running; one that is not is left as it is.
        /// </summary>
        public static void Commit(Transaction transaction)
        {
            if (transaction != null && transaction.HasStarted())
            {
                transaction.Commit();
            }
        }
    }
}
