using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    /// <summary>
    /// Implementations turn a card folder path plus the writing display's details into factories;
    /// one factory builds data models, the other builds setup profile models.
    /// </summary>
    public interface IRcdModelFactoryInstantiator
    {
        /// <summary>
        /// Create an RCD model factory from the card path
        /// </summary>
        IRcdModelFactory CreateModelFactory(string cardPath, DisplayInfo displayInfo);

        /// <summary>
        /// Create an RCD profile model factory from the card path
        /// </summary>
        IRcdProfileModelFactory CreateProfileModelFactory(string cardPath, DisplayInfo displayInfo);
    }
}
