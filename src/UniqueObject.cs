using System;
using System.ComponentModel.DataAnnotations;
using MelteBex.Common.Core.Data;

namespace MelteBex.Common.Core
{
    /// <summary>
    /// Base for stored records. Each instance carries a GUID string as UniqueId, which is separate
    /// from the integer key Id.
    /// </summary>
    public abstract class UniqueObject : IEntity
    {
        /// <summary>
        /// An unique Id for the object that is set at construction time and should never change.
        /// Used to match objects between runtime instances, serialisation, etc.
        /// </summary>
        private string _uniqueId = string.Empty;

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected UniqueObject()
        {
            // Runs before any derived constructor body, so UniqueId already holds a GUID when
            // derived code starts.
            GenerateNewId();
        }

        /// <summary>
        /// Gets  the unique Id of object.
        /// </summary>
        [Required]
        public string UniqueId
        {
            get
            {
                return _uniqueId;
            }

            // Protected, so only this class and derived classes can replace the identifier.
            protected set
            {
                _uniqueId = value;
            }
        }

        #region Overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///  True if the specified <see cref="System.Object"/> is equal to this instance; otherwise, False.
        /// </returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Only the unique Id, which is set at construction, feeds the hash, so setting Id or
            // ObjectState leaves the instance findable in a hashed collection.
            return _uniqueId.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Generates a new Id.
        /// </summary>
        private void GenerateNewId()
        {
            // Guid.ToString() with no format gives the 36-character hyphenated form,
            // xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.
            _uniqueId = Guid.NewGuid().ToString();
        }
        #endregion

        /// <summary>
        /// Gets or sets the id of the entity.
        /// Every entities must have Id
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the object state of the entity.
        /// </summary>
        public ObjectState ObjectState { get; set; }
    }
}
