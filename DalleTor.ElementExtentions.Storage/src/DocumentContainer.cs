using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DalleTor.ElementExtentions
{
    /// <summary>
    /// The active document of the UI application, with the transaction group, the transaction and
    /// the sub-transaction an action opens on it.
    /// </summary>
    public class DocumentContainer
    {
        private TransactionGroup _transactionGroup;
        private Transaction _transaction;
        private SubTransaction _subTransaction;

        public DocumentContainer(UIApplication uiApp)
        {
            UiApp = uiApp;
        }

        public UIApplication UiApp { get; }

        public UIDocument ActiveUiDocument
        {
            get { return UiApp.ActiveUIDocument; }
        }

        public Document Doc
        {
            get { return ActiveUiDocument.Document; }
        }

        public DisplayUnit DisplayUnitSystem
        {
            get { return Doc.DisplayUnitSystem; }
        }

        public void StartTransactionGroup(string name)
        {
            _transactionGroup = new TransactionGroup(Doc, name);
            _transactionGroup.Start();
        }

        /// <summary>
        /// The failures preprocessor, when given, handles the warnings the transaction raises.
        /// </summary>
        public void StartTransaction(string name, IFailuresPreprocessor failuresPreprocessor = null, FailureHandlingOptions failureHandlingOptions = null)
        {
            _transaction = new Transaction(Doc, name);
            if (failuresPreprocessor != null || failureHandlingOptions != null)
            {
                var options = failureHandlingOptions ?? _transaction.GetFailureHandlingOptions();
                if (failuresPreprocessor != null)
                    options.SetFailuresPreprocessor(failuresPreprocessor);
                _transaction.SetFailureHandlingOptions(options);
            }

            _transaction.Start();
        }

        /// <summary>
        /// Commits the open transaction, or rolls it back; startNew then opens the next one under
        /// the same name.
        /// </summary>
        public void CommitTransaction(bool rollback, bool startNew = false)
        {
            if (_transaction != null && _transaction.GetStatus() == TransactionStatus.Started)
            {
                if (rollback)
                    _transaction.RollBack();
                else
                    _transaction.Commit();
            }

            if (startNew)
                StartTransaction(_transaction.GetName());
        }

        public void StartSubTransaction()
        {
            _subTransaction = new SubTransaction(Doc);
            _subTransaction.Start();
        }

        public void CommitSubTransaction(bool rollback, bool startNew = false)
        {
            if (_subTransaction != null && _subTransaction.GetStatus() == TransactionStatus.Started)
            {
                if (rollback)
                    _subTransaction.RollBack();
                else
                    _subTransaction.Commit();
            }

            if (startNew)
                StartSubTransaction();
        }

        /// <summary>
        /// Assimilates the group into one undo step, or rolls it back.
        /// </summary>
        public void CommitTransactionGroup(bool rollback)
        {
            if (_transactionGroup != null && _transactionGroup.GetStatus() == TransactionStatus.Started)
            {
                if (rollback)
                    _transactionGroup.RollBack();
                else
                    _transactionGroup.Assimilate();
            }
        }

        public void RegenerateDocument()
        {
            Doc.Regenerate();
        }
    }
}
