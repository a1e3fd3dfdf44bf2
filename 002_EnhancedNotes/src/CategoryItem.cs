namespace EnhancedNotes
{
    internal class CategoryItem
    {
        private string _vendo;
        private string _descrp;

        internal string Category { get => _vendo; private set => _vendo = value; }
        internal string Subject { get => _descrp; private set => _descrp = value; }

        internal CategoryItem(string category, string subject)
        {
            Category = category;
            Subject = subject;
        }

        public override string ToString()
        {
            return Category;
        }
    }
}
