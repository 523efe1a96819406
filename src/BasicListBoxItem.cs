using System;

namespace PPT2VideoUI
{
    /// <summary>
    /// This class implements an item for ListBox that holds a string only.
    /// </summary>
    public class BasicListBoxItem
    {
        /// <summary>
        /// Setting Text also changes what ToString returns. ListBox uses ToString for display, so
        /// changing Text changes the item's shown label.
        /// </summary>
        private String _string;

        /// <summary>
        /// Creates ListBoxItem with a given string.
        /// </summary>
        /// <param name="string">String</param>
        public BasicListBoxItem(String @string)
        {
            _string = @string;
        }

        /// <summary>
        /// Returns string object itself.
        /// </summary>
        /// <returns>String, associated with the item</returns>
        public override String ToString()
        {
            // A null string is returned as is. ListBox then shows the item with no text.
            return _string;
        }

        /// <summary>
        /// Gets or sets item's text - works the same as ToString/ctor.
        /// </summary>
        public String Text
        {
            get { return _string; }
            set { _string = value; }
        }
    }

    /// <summary>
    /// This class implements an item for ListBox that holds a string and an unsigned integer object.
    /// </summary>
    public class IntegerListBoxItem : BasicListBoxItem
    {
        /// <summary>
        /// The id is fixed at construction. Only the display text can change later.
        /// </summary>
        private UInt32 _id;

        /// <summary>
        /// Creates ListBoxItem with a given unsigned integer.
        /// </summary>
        /// <param name="string">String</param>
        /// <param name="id">Unsigned integer (id)</param>
        public IntegerListBoxItem(String @string, UInt32 id) : base(@string)
        {
            _id = id;
        }

        /// <summary>
        /// Gets unsigned integer that this ListBoxItem has been associated with.
        /// </summary>
        public UInt32 ID
        {
            get { return _id; }
        }
    }

    /// <summary>
    /// This class implements an item for ListBox that holds a string and a string object.
    /// </summary>
    public class StringListBoxItem : BasicListBoxItem
    {
        /// <summary>
        /// A second string used as a key. It is kept apart from the display text and can be null.
        /// </summary>
        private String _id;

        /// <summary>
        /// Creates ListBoxItem with a given string.
        /// </summary>
        /// <param name="string">String 1</param>
        /// <param name="id">String 2 (id)</param>
        public StringListBoxItem(String @string, String id) : base(@string)
        {
            _id = id;
        }

        /// <summary>
        /// Gets String that this ListBoxItem has been associated with.
        /// </summary>
        public String ID
        {
            get { return _id; }
        }
    }
}
