namespace Flare.SettingsView.Enum {

    /// <summary>
    /// This is Level of Password Complexity from IM
    /// </summary>
    public enum PasswordComplexityLevel {

        /// <summary>
        /// Numbered from 1, so zero is not a valid level; keep these values stable.
        /// </summary>
        Low = 1,
        Medium = 2,
        High = 3
    }

    // Password Complexity Rule is defined for Low, Medium, High
    public enum PasswordComplexityRule {

         /// <summary>
         /// Used to select one rule of a level; values start at zero.
         /// </summary>
         MaxPasswordLength = 0,
         MinPasswordLength = 1,

        MinPasswordComplexity = 2
    }
}
