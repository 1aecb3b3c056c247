// Stand-in for Revit's API (RevitAPI.dll): transactions, groups and sub-transactions that keep their status.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized = 0,
        Started = 1,
        RolledBack = 2,
        Committed = 3,
        Pending = 4,
        Error = 5,
        Proceed = 6,
    }

    public enum FailureProcessingResult
    {
        Continue = 0,
        ProceedWithCommit = 1,
        WaitForUserInput = 2,
        ProceedWithRollBack = 3,
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public partial class FailureHandlingOptions
    {
        public IFailuresPreprocessor FailuresPreprocessor { get; private set; }
        /// <summary>
        /// Stored but never read: Closed clears the warnings on every commit or rollback, while in
        /// Revit this option decides whether failures are cleared after a rollback.
        /// </summary>
        public bool ClearAfterRollback { get; private set; }

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { FailuresPreprocessor = preprocessor; return this; }
        public FailureHandlingOptions SetClearAfterRollback(bool clear) { ClearAfterRollback = clear; return this; }
    }

    /// <summary>Status shared by Transaction, TransactionGroup and SubTransaction.</summary>
    public abstract class TransactionBase : IDisposable
    {
        protected TransactionBase(Document document, string name)
        {
            Document = document;
            Name = name;
        }

        public Document Document { get; }
        protected string Name;
        public TransactionStatus Status { get; protected set; } = TransactionStatus.Uninitialized;

        public TransactionStatus GetStatus()
        {
            return Status;
        }

        public string GetName()
        {
            return Name;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public bool HasStarted()
        {
            return Status == TransactionStatus.Started;
        }

        public bool HasEnded()
        {
            return Status == TransactionStatus.Committed || Status == TransactionStatus.RolledBack;
        }

        protected TransactionStatus Begin(string name)
        {
            if (Status == TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has already been started.");
            if (name != null)
                Name = name;
            Status = TransactionStatus.Started;
            Opened();
            return Status;
        }

        protected TransactionStatus End(TransactionStatus status)
        {
            if (Status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            Status = status;
            Closed();
            return Status;
        }

        protected virtual void Opened() { }
        protected virtual void Closed() { }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started)
                End(TransactionStatus.RolledBack);
        }
    }

    public partial class Transaction : TransactionBase
    {
        private FailureHandlingOptions _options = new FailureHandlingOptions();

        public Transaction(Document document) : base(document, null) { }
        public Transaction(Document document, string name) : base(document, name) { }

        public TransactionStatus Start()
        {
            return Start(null);
        }

        /// <summary>Revit refuses a second transaction while one is open.</summary>
        public TransactionStatus Start(string name)
        {
            if (Document.IsModifiable && Status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Starting a new transaction is not permitted while another one is open.");
            return Begin(name);
        }

        public TransactionStatus Commit()
        {
            var failures = new FailuresAccessor(Document, Name);
            var result = _options.FailuresPreprocessor?.PreprocessFailures(failures) ?? FailureProcessingResult.Continue;
            return End(result == FailureProcessingResult.ProceedWithRollBack ? TransactionStatus.RolledBack : TransactionStatus.Committed);
        }

        public TransactionStatus RollBack()
        {
            return End(TransactionStatus.RolledBack);
        }

        public FailureHandlingOptions GetFailureHandlingOptions()
        {
            return _options;
        }

        public void SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            _options = options;
        }

        protected override void Opened()
        {
            Document.OpenTransactions++;
        }

        protected override void Closed()
        {
            Document.OpenTransactions--;
            Document.Warnings.Clear();
        }
    }

    public partial class SubTransaction : TransactionBase
    {
        public SubTransaction(Document document) : base(document, null) { }

        public TransactionStatus Start()
        {
            if (!Document.IsModifiable)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            return Begin(null);
        }

        public TransactionStatus Commit()
        {
            return End(TransactionStatus.Committed);
        }

        public TransactionStatus RollBack()
        {
            return End(TransactionStatus.RolledBack);
        }
    }

    public partial class TransactionGroup : TransactionBase
    {
        public TransactionGroup(Document document) : base(document, null) { }
        public TransactionGroup(Document document, string name) : base(document, name) { }

        public TransactionStatus Start()
        {
            return Begin(null);
        }

        public TransactionStatus Start(string name)
        {
            return Begin(name);
        }

        public TransactionStatus Commit()
        {
            return End(TransactionStatus.Committed);
        }

        public TransactionStatus Assimilate()
        {
            // Ends the group just as Commit does, while Revit's Assimilate also merges the group's
            // transactions into a single undo step.
            return End(TransactionStatus.Committed);
        }

        public TransactionStatus RollBack()
        {
            return End(TransactionStatus.RolledBack);
        }
    }

    public partial class FailureDefinitionId
    {
    }

    public partial class FailureMessageAccessor
    {
        internal FailureMessageAccessor(string description) { Description = description; }

        public string Description { get; }

        public FailureDefinitionId GetFailureDefinitionId()
        {
            // Gives a new, empty id on every call, while Revit gives the id of the definition
            // behind the failure.
            return new FailureDefinitionId();
        }

        public string GetDescriptionText()
        {
            return Description;
        }
    }

    /// <summary>The warnings the document raised in the transaction being committed.</summary>
    public partial class FailuresAccessor
    {
        private readonly Document _document;
        private readonly string _transactionName;

        internal FailuresAccessor(Document document, string transactionName)
        {
            _document = document;
            _transactionName = transactionName;
        }

        public string GetTransactionName()
        {
            return _transactionName;
        }

        public System.Collections.Generic.IList<FailureMessageAccessor> GetFailureMessages()
        {
            return _document.Warnings.ConvertAll(w => new FailureMessageAccessor(w));
        }

        public void DeleteWarning(FailureMessageAccessor message)
        {
            _document.Warnings.Remove(message.Description);
        }

        public void ResolveFailure(FailureMessageAccessor message)
        {
            _document.Warnings.Remove(message.Description);
        }

        public void DeleteAllWarnings()
        {
            _document.Warnings.Clear();
        }
    }
}
