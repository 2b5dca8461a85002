namespace MelteBex.Common.Core.Data
{
    /// <summary>
    /// Defines the persistence state of an entity.
    /// </summary>
    public enum ObjectState
    {
        /// <summary>
        /// The entity has not changed.
        /// </summary>
        Unchanged,

        /// <summary>
        /// The entity has been added.
        /// </summary>
        Added,

        /// <summary>
        /// The entity has been modified.
        /// </summary>
        Modified,

        /// <summary>
        /// The entity has been deleted.
        /// </summary>
        Deleted
    }
}
