namespace ProactionDB
{
    /// <summary>
    /// How PrintTextDocument treats a line wider than the margins.
    /// </summary>
    public enum PrintTextMode
    {
        /// <summary>The line runs on past the right margin.</summary>
        None,
        /// <summary>The line wraps at the last space that fits, or mid-word when none does.</summary>
        WordWrap
    }
}
