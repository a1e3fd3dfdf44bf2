namespace EnhancedNotes
{
    /// <summary>
    /// The form ids of GP's note windows Form_Note_1..5 (product 0), as the Shell names them when it asks for their form.
    /// </summary>
    public enum EN_Form_Ids : short
    {
        /// <summary>
        /// The values are the Shell's form numbers and are compared as such, so they must stay
        /// explicit.
        /// </summary>
        FormNote1 = 1,
        FormNote2 = 2,
        FormNote3 = 3,
        FormNote4 = 4,
        FormNote5 = 5
    }
}
