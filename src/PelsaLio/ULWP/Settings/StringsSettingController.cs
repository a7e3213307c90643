namespace PelsaLio.ULWP.Settings
{
    /// <summary>
    /// A setting whose value is a list of strings, such as a chosen id.
    /// </summary>
    public abstract class StringsSettingController : SettingController<string[]>
    {
    }
}
