// Stand-in for the host library: WPF's Freezable, which does not run here.
namespace System.Windows
{
    /// <summary>
    /// An object that can be made read-only by freezing it, and copied to a new unfrozen instance.
    /// </summary>
    public abstract class Freezable
    {
        private bool _isFrozen;

        /// <summary>
        /// Gets a value indicating whether this instance is read-only.
        /// </summary>
        public bool IsFrozen
        {
            get { return this._isFrozen; }
        }

        /// <summary>
        /// Makes this instance read-only.
        /// </summary>
        public void Freeze()
        {
            this._isFrozen = true;
        }

        /// <summary>
        /// Returns a new, unfrozen instance made by <see cref="CreateInstanceCore"/>.
        /// </summary>
        public Freezable Clone()
        {
            return this.CreateInstanceCore();
        }

        /// <summary>
        /// Creates the new instance that <see cref="Clone"/> returns, carrying this instance's settings.
        /// </summary>
        protected abstract Freezable CreateInstanceCore();
    }
}
