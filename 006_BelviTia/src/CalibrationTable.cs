using BelviTia;
using System;

/// <summary>
/// Calibration of a harvest summary record, built from its 84 calibration bytes: a base value and
/// ten channels of gain and offset, 21 little-endian floats. A channel maps a raw reading linearly
/// (gain * raw + offset); channel 0 is the default one. A record whose calibration is not valid
/// passes readings through unchanged (gain 1, offset 0, base 0).
/// </summary>
internal class CalibrationTable
{
    public const int Channels = 10;

    protected float baseValue;
    protected float[] gains = new float[Channels];
    protected float[] offsets = new float[Channels];
    protected CalibrationMode mode;
    protected bool calibrated;

    public CalibrationTable(byte[] data, CalibrationMode mode, bool calibrated)
    {
        this.mode = mode;
        this.calibrated = calibrated && data != null && data.Length >= 84;
        if (!this.calibrated)
        {
            for (int i = 0; i < Channels; i++)
            {
                gains[i] = 1;
            }
            return;
        }
        baseValue = BitConverter.ToSingle(data, 0);
        for (int i = 0; i < Channels; i++)
        {
            gains[i] = BitConverter.ToSingle(data, 4 + 8 * i);
            offsets[i] = BitConverter.ToSingle(data, 8 + 8 * i);
        }
    }

    /// <summary>
    /// The value of channel index for a reading; an index outside the table reads as 0.
    /// </summary>
    public double a(double reading, int index)
    {
        if (index < 0 || index >= Channels)
        {
            return 0;
        }
        return gains[index] * reading + offsets[index];
    }

    /// <summary>
    /// A rate: the calibrated raw reading of channel calMode times the flow.
    /// </summary>
    public double ld(ushort raw, double flow, int calMode)
    {
        return a(raw, calMode) * flow;
    }

    /// <summary>
    /// The base value, or the given override.
    /// </summary>
    public double GetValue(double? overrideValue, double? scale)
    {
        return (overrideValue ?? baseValue) * (scale ?? 1.0);
    }

    /// <summary>
    /// A raw reading through channel 0, with optional gain and offset overrides.
    /// </summary>
    public double GetValueAt(ushort raw, double? gain, double? offset)
    {
        return (gain ?? gains[0]) * raw + (offset ?? offsets[0]);
    }
}
