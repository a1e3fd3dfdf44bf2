// <summary>
//		An item of the category and subcategory filters
//		Shown by its label; its value is what is sent to the server
// </summary>
namespace EnhancedNotesWebClient
{
    public class CategoryItem
    {
        public string Label { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Returning Label makes list controls display the label rather than the value.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }
    }
}
