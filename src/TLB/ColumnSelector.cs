namespace TLB
{
    using System;

    /// <summary>
    /// Represents a column selector needed by tables
    /// containing information about columns and a selector
    /// for extracting info out of object.
    /// </summary>
    internal class ColumnSelector<T>
    {
        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the selector.
        /// </summary>
        /// <value>The selector.</value>
        public Func<T, object> Selector { get; private set; }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked by default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if checked by default; otherwise, <c>false</c>.
        /// </value>
        public bool CheckedByDefault { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSelector{T}"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="selector">The selector.</param>
        internal ColumnSelector(string name, Func<T, object> selector)
        {
            this.Name = name;
            this.Selector = selector;
            this.Format = null;
            // Columns are shown by default. Callers opt out through the initializer.
            this.CheckedByDefault = true;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The column name is returned, so list controls that show this object display the
            // name.
            return this.Name;
        }
    }
}
