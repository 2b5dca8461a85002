using System;

namespace MelteBex.Common.Core
{
    /// <summary>
    /// Represents a Client / Server shared option.
    /// </summary>
    /// <typeparam name="T">The type of the option.</typeparam>
    public abstract class Option<T> : IOption
    {
        /// <summary>
        /// Name.
        /// </summary>
        private string _name;

        /// <summary>
        /// Description.
        /// </summary>
        private string _description;

        /// <summary>
        /// Category.
        /// </summary>
        private string _category;

        /// <summary>
        /// The option's value.
        /// </summary>
        private T _value;

        /// <summary>
        /// Initialises an instance of the <see cref="Option&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="optionName">The name of the option.</param>
        public Option(string optionName)
            : this(optionName, string.Empty, string.Empty, default(T))
        {
        }

        /// <summary>
        /// Initialises an instance of the <see cref="Option&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="optionName">The name of the option.</param>
        /// <param name="optionValue">The option's value.</param>
        public Option(string optionName, T optionValue)
            : this(optionName, string.Empty, string.Empty, optionValue)
        {
        }

        /// <summary>
        /// Initialises an instance of the <see cref="Option&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="optionName">The name of the option.</param>
        /// <param name="description">The description of the option.</param>
        /// <param name="category">The category of the option.</param>
        /// <param name="optionValue">The option's value.</param>
        public Option(string optionName, string description, string category, T optionValue)
        {
            // All shorter constructors end here, passing empty strings for description and
            // category, and default(T) when no value is given.
            _name = optionName;
            _description = description;
            _category = category;
            _value = optionValue;
        }

        #region IOption Members

        /// <summary>
        /// Gets the name of the option.
        /// </summary>
        /// <value>The name of the option.</value>
        public string Name
        {
            // Name has no setter, so it stays as given at construction.
            get { return _name; }
        }

        /// <summary>
        /// Gets or sets the description of the option.
        /// </summary>
        /// <value>The description of the option.</value>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Gets or sets the category of the option.
        /// </summary>
        /// <value>The category of the option.</value>
        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        /// Gets the data type of the option's value.
        /// </summary>
        /// <value>The data type of the option's value.</value>
        public Type DataType
        {
            // Taken from the type argument, not from the stored value, so it is reported even
            // while the value is null.
            get { return typeof(T); }
        }

        /// <summary>
        /// Gets or sets the option's value.
        /// </summary>
        /// <value>The option's value.</value>
        public object Value
        {
            // For a value type T the getter returns a boxed copy, so changing that copy does not
            // change the option.
            get { return _value; }
            // The cast throws InvalidCastException when the value is not a T, and a null throws
            // when T is a value type.
            set { _value = (T)value; }
        }

        #endregion
    }
}
