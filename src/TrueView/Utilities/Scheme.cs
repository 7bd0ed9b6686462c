/*
 * Holds a 25-value colour matrix that is never altered: the constructor copies its input and Data
 * returns a fresh copy. Blend moves every entry toward another scheme, and Fade reshapes the
 * amount first.
 */
using System;

namespace TalvaVel.TrueView.Utilities;

class Scheme
{
    private readonly float[] _data;

    public Scheme(float[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(nameof(data));
        }
        if (data.Length != 25)
        {
            throw new ArgumentException(nameof(data));
        }

        _data = new float[25];
        for (int i = 0; i < 25; ++i)
        {
            _data[i] = data[i];
        }
    }

    /// <summary>
    /// True only when all nine red, green and blue weights are zero or negative, as in Blackboard
    /// and Retro; offsets and alpha are ignored.
    /// </summary>
    public bool Negative
    {
        get
        {
            bool result = true;
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    result = result && _data[i * 5 + j] <= 0F;
                }
            }
            return result;
        }
    }

    public float[] Data
    {
        get
        {
            var result = new float[25];
            for (int i = 0; i < 25; ++i)
            {
                result[i] = _data[i];
            }
            return result;
        }
    }

    public Scheme Blend(Scheme target, float amount)
    {
        if (target == null)
        {
            throw new ArgumentNullException(nameof(target));
        }

        var data = new float[25];
        for (int i = 0; i < 25; ++i)
        {
            // No clamping: amount 0 copies this scheme, 1 copies target, and values outside that
            // range extrapolate.
            data[i] = _data[i] + (target._data[i] - _data[i]) * amount;
        }

        return new Scheme(data);
    }

    public Scheme Fade(Scheme target, float amount)
    {
        // Example: 0.2 gives 0.18, 0.8 gives 1 - 0.2 × 0.9 = 0.82, and 0 and 1 map to themselves.
        float intensity = amount <= 0.5F
            ? amount * 0.9F
            : 1.0F - (1.0F - amount) * 0.9F;
        return Blend(target, intensity);
    }
}
