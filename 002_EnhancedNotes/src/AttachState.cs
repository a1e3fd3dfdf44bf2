namespace EnhancedNotes
{
    /// <summary>
    /// Where an Attach click is: first click, asking the user for the note options, or the note processed.
    /// </summary>
    public enum AttachState
    {
        /// <summary>
        /// start is the enum default (0), so an unset AttachState reads as a fresh click.
        /// </summary>
        start,
        asking,
        processed
    }
}
