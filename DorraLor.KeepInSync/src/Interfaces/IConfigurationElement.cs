/*
 * Contract for copying, cloning and saving configuration elements.
 */
namespace DorraLor.KeepInSync.Interfaces
{
    public interface IConfigurationElement
    {
        void Copy(IConfigurationElement configuration);
        IConfigurationElement Clone();
        void Save();
    }
}
