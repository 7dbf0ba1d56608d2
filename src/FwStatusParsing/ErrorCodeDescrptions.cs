using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    /// <summary>
    /// Maps the raw firmware error code to display text. Only codes 0 to 3 have entries.
    /// </summary>
    public class ErrorCodeDescrptions : Descriptions
    {
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {(int) Codes.NoError, "No Error"},
            {(int) Codes.UncategorizedFailure, "Uncategorized Failure"},
            {(int) Codes.Disabled, "Disabled"},
            {(int) Codes.ImageFaliure, "Image Faliure"}
        };

        /// <summary>
        /// Current firmware error codes which can be extracted from bit field of HFS_Status_1/status1 register in ME memory space.
        /// </summary>
        public enum Codes : int
        {
            /// <summary>
            /// Zero means no error. Any code other than these four has no description in the
            /// dictionary.
            /// </summary>
            NoError = 0,
            UncategorizedFailure = 1,
            Disabled = 2,
            ImageFaliure = 3
        }

        public override Dictionary<int, string> DescriptionDict
        {
            get
            {
                return descriptions;
            }
        }
    }
}
