namespace TA.EditorX.UI
{
    /// <summary>
    /// Rules for names the user types.
    /// </summary>
    public static class Validation
    {
        public const int MaxVariableNameLength = 50;

        /// <summary>
        /// A variable name (without its $ signs) starts with a letter and holds only letters,
        /// digits and underscores, at most MaxVariableNameLength of them. Returns string.Empty
        /// for a valid name, otherwise why it is not.
        /// </summary>
        public static string isValidVariableName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
            {
                return "Please enter a variable name.";
            }
            if (name.Length > MaxVariableNameLength)
            {
                return "A variable name can have at most " + MaxVariableNameLength + " characters.";
            }
            if (!char.IsLetter(name[0]))
            {
                return "A variable name must start with a letter.";
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    return "A variable name can hold only letters, digits and underscores ('" + c + "' is not allowed).";
                }
            }
            return string.Empty;
        }
    }
}
