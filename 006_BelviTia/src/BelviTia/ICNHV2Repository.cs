/*
 * Declares a repository that is opened from a path string and synchronized against either a card
 * or a setup card. All three members return void, so any result of synchronizing shows up as
 * changes to the objects involved.
 */
using BelviTia;
using System.ComponentModel;


namespace BelviTia
{
    public interface ICNHV2Repository
    {
        [Description("Opens the repository. Path stored in repository_path must exist.")]
        void OpenRepository(string repository_path);

        [Description("Synchronize the Repository with the given card's contents. Both Repository and Card will potentially be updated.")]
        void Synchronize(ICNHV2Card card);

        [Description("Synchronize the Repository with the given setup card's contents.")]
        void SynchronizeSetup(ICNHV2SetupCard setup_card);
    }
}
