using System;

namespace MelteBex.Common.Core
{
    /// <summary>
    /// Represents a shared client / server option.
    /// </summary>
    public interface IOption
    {
        /// <summary>
        /// Gets the name of the option.
        /// </summary>
        /// <value>The name of the option.</value>
        string Name
        {
            // Read-only here, so callers find an option by a name they cannot change.
            get;
        }

        /// <summary>
        /// Gets or sets the description of the option.
        /// </summary>
        /// <value>The description of the option.</value>
        string Description 
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the category of the option.
        /// </summary>
        /// <value>The category of the option.</value>
        string Category 
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the data type of the option's value.
        /// </summary>
        /// <value>The data type of the option's value.</value>
        Type DataType
        {
            // Lets callers check the expected type before assigning Value, which accepts any
            // object.
            get;
        }

        /// <summary>
        /// Gets or sets the option's value.
        /// </summary>
        /// <value>The option's value.</value>
        object Value
        {
            // Typed as object so options with different T can be held and handled together.
            get;
            set;
        }
    }

}
