namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator {
    /// <summary>
    /// Class that represents the success or failure of executing a LN Configurator action, with a message
    /// indicating details about the success or failure.
    /// </summary>
    public class Result {
        /// <summary>
        /// Initialize a new <see cref="Result" />.
        /// </summary>
        /// <param name="success">Indicates whether the action succeeded or failed.</param>
        /// <param name="message">Contains details about the execution of the action.</param>
        public Result(bool success, string message = null) {
            this.success = success;
            this.message = message;

        }

        private bool success;
        private string message;

        /// <Summary>
        /// Returns true if the action succeeded, false if it failed.
        /// </Summary>
        public bool Success {
            get { return success; }
        }

        /// <summary>
        /// Returns the message with details about the execution of the action.
        /// </summary>
        public string Message {
            get { return message; }
        }
    }
}
