namespace MelteBex.Common.Core.Data
{
    /// <summary>
    /// Interface of Entity object
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Gets or sets the id of the entity.
        /// Every entities must have Id
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the object state of the entity.
        /// </summary>
        ObjectState ObjectState { get; set; }
    }
}
