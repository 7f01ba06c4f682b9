/*
 * Contract for reading version and build strings and opening a store page.
 */
namespace LiveTrace.Data
{
    public interface IAppVersionAndBuild
    {
        string GetVersionNumber();

        string GetBuildNumber();

        void GoToAppStoreOrPlayStore();
    }
}
