namespace PelsaLio.ULWP.Settings
{
    /// <summary>
    /// A setting whose value runs from 0 to 1.
    /// </summary>
    public abstract class NormalizedFloatSettingController : SettingController<float>
    {
    }
}
