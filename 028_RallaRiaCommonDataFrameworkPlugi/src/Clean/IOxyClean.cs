using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean
{
    /// <summary>
    /// Checks log streams on a card before import and moves those that fail into a separate folder.
    /// There is one overload for plain model factories and one for profile model factories.
    /// </summary>
    public interface IOxyClean
    {
        /// <summary>
        /// Clean the model
        /// </summary>
        /// <param name="cardPath">Path to the VEF card being imported</param>
        /// <param name="rcdModelFactory">RCD model factory</param>
        void Clean(string cardPath, IRcdModelFactory rcdModelFactory);

        /// <summary>
        /// Clean the profile model
        /// </summary>
        /// <param name="cardPath">Path to the VEF card being imported</param>
        /// <param name="profileModelFactory">Profile Model factory</param>
        void Clean(string cardPath, IRcdProfileModelFactory profileModelFactory);
    }
}
