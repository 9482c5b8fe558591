/*
 * Two choices for where a user setting is kept: Local or Roaming.
 */
namespace Rentadex.Bellelor.Configuration
{
    public enum SettingUserScope
    {
        Local,
        Roaming
    }
}
