/*
 * Names one filterable metadata field together with its display caption, and equality and hashing
 * use only the field name, so two descriptors for the same field with different captions count as
 * equal.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class FilterExpressionDescriptor
    {
        public FilterExpressionDescriptor(string fieldName, string filterCaption)
        {
            FieldName = fieldName;
            FilterCaption = filterCaption;
        }

        public string FieldName { get; private set; }

        public string FilterCaption { get; private set; }

        public override bool Equals(object obj)
        {
            return obj is FilterExpressionDescriptor
                       ? string.Equals(FieldName, ((FilterExpressionDescriptor) obj).FieldName)
                       : false;
        }

        public override int GetHashCode()
        {
            return FieldName.GetHashCode();
        }
    }
}
