/*
 * Pairs a category with a subject; both are set once in the constructor and can't be changed from
 * outside the class.
 */
namespace EnhancedNotes
{
    internal class CategoryItem
    {
        private string _category;
        private string _subject;

        internal string Category { get => _category; private set => _category = value; }
        internal string Subject { get => _subject; private set => _subject = value; }

        internal CategoryItem(string category, string subject)
        {
            Category = category;
            Subject = subject;
        }

        /// <summary>
        /// Only the category is returned, so anything that prints this item shows the category and
        /// not the subject.
        /// </summary>
        public override string ToString()
        {
            return Category;
        }
    }
}
