/*
 * Scales the butterfly configurator's size range by a normalized setting, multiplying the ranges
 * captured once in Awake so repeated changes don't compound.
 */
using PelsaLio.Common;
using PelsaLio.ULWP.Settings;

public class ButterflyConfiguratorScaleSetting : NormalizedFloatSettingController
{
    public ButterflyConfigurator Configurator;

    protected float baseScaleFrom;
    protected float baseScaleTo;

    protected void Awake()
    {
        base.Awake();
        baseScaleFrom = Configurator.ScaleFrom;
        baseScaleTo = Configurator.ScaleTo;
    }

    public override void OnSettingChange(string key, float normValue)
    {
        // The result of NormilizedIntensityUtils.Get multiplies both captured bounds, e.g. a
        // result of 2 turns 1..1 into 2..2.
        float value = NormilizedIntensityUtils.Get(normValue);
        Configurator.ScaleFrom = baseScaleFrom * value;
        Configurator.ScaleTo = baseScaleTo * value;
    }
}
