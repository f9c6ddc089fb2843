namespace Ralralor.Ma.Model
{
    /// <summary>
    /// The outcome of a validation. The time transcoding names each outcome in three ways: the frequency
    /// check (VALID, ERROR, WARNING), the save (Ok, NonEditable, Warn, Invalid) and the dialog (Success,
    /// Error, Confirm, Warning); the names of one outcome share its value.
    /// </summary>
    public enum ValidationState
    {
        /// <summary>Valid.</summary>
        Ok,
        Success = Ok,
        VALID = Ok,

        /// <summary>Invalid input that stops the save.</summary>
        NonEditable,
        Error = NonEditable,
        ERROR = NonEditable,

        /// <summary>Saved, with codes the user must confirm.</summary>
        Warn,
        WARNING = Warn,
        Confirm = Warn,

        /// <summary>Saved, with errors to show.</summary>
        Invalid,
        Warning = Invalid
    }

    /// <summary>
    /// A validation state with its message.
    /// </summary>
    public class ValidationStatus
    {
        public ValidationStatus(ValidationState state, string errorMessage)
        {
            this.State = state;
            this.ErrorMessage = errorMessage;
        }

        public ValidationState State { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
