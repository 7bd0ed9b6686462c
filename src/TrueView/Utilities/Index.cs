/*
 * Holds one fixed colour matrix per Lenses value, and Find maps each enum value to its shared
 * Scheme. Each matrix is a 5x5 row-major array in the layout the Windows Magnification API takes.
 * A pixel (R, G, B, A, 1) is multiplied as a row vector, so row i says how input channel i feeds
 * each output column, and the fifth row adds a constant to each output. The presets can be shared
 * statically because Scheme copies its array both on the way in and on the way out.
 */
using System;

namespace TalvaVel.TrueView.Utilities;

static class Index
{
    /// <summary>
    /// Identity matrix: every channel passes through unchanged. Find also falls back to it.
    /// </summary>
    private static readonly Scheme NormalVision = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Warm, Cool, Lime and Violet only scale the diagonal, so each output channel is its own input
    /// times a factor. Here white (1, 1, 1) becomes (1.0, 0.9, 0.8).
    /// </summary>
    private static readonly Scheme Warm = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.9F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.8F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (0.8, 0.9, 1.0).
    /// </summary>
    private static readonly Scheme Cool = new Scheme(new float[]
    {
        0.8F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.9F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (0.9, 1.0, 0.8).
    /// </summary>
    private static readonly Scheme Lime = new Scheme(new float[]
    {
        0.9F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.8F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (0.9, 0.8, 1.0).
    /// </summary>
    private static readonly Scheme Violet = new Scheme(new float[]
    {
        0.9F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.8F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Each output column mixes all three inputs; output red, for example, is 0.6R + 0.3G + 0.1B.
    /// Every column sums to 1.0, so greys keep their level.
    /// </summary>
    private static readonly Scheme Muted = new Scheme(new float[]
    {
        0.6F, 0.3F, 0.2F, 0, 0.0F,
        0.3F, 0.6F, 0.3F, 0, 0.0F,
        0.1F, 0.1F, 0.5F, 0, 0.0F,
        0.0F, 0.0F, 0.0F, 1, 0.0F,
        0.0F, 0.0F, 0.0F, 0, 1.0F
    });
    /// <summary>
    /// Output red and green are both 0.3R + 0.6G + 0.1B, and output blue is 0.2R + 0.5G + 0.3B. The
    /// columns sum to 1.0, so white stays white.
    /// </summary>
    private static readonly Scheme Sepia = new Scheme(new float[]
    {
        0.3F, 0.3F, 0.2F, 0.0F, 0.0F,
        0.6F, 0.6F, 0.5F, 0.0F, 0.0F,
        0.1F, 0.1F, 0.3F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Every output is 1 - (0.2R + 0.7G + 0.1B): the negative weights invert a grey mix and the
    /// offset row of ones lifts it back up. White becomes black and black becomes white. All nine
    /// colour weights are non-positive, so Scheme.Negative is true.
    /// </summary>
    private static readonly Scheme Blackboard = new Scheme(new float[]
    {
        -0.2F, -0.2F, -0.2F, 0.0F, 0.0F,
        -0.7F, -0.7F, -0.7F, 0.0F, 0.0F,
        -0.1F, -0.1F, -0.1F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        1.0F, 1.0F, 1.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Black becomes (1.0, 0.8, 0), and output blue is always 0. Its colour weights are all zero or
    /// negative, so Negative is true here too.
    /// </summary>
    private static readonly Scheme Retro = new Scheme(new float[]
    {
        -0.2F, -0.2F, 0.0F, 0.0F, 0.0F,
        -0.7F, -0.5F, 0.0F, 0.0F, 0.0F,
        -0.1F, -0.1F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        1.0F, 0.8F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// All three outputs equal 0.2R + 0.7G + 0.1B, so pure red (1, 0, 0) becomes 0.2 on every
    /// channel.
    /// </summary>
    private static readonly Scheme Grayscale = new Scheme(new float[]
    {
        0.2F, 0.2F, 0.2F, 0.0F, 0.0F,
        0.7F, 0.7F, 0.7F, 0.0F, 0.0F,
        0.1F, 0.1F, 0.1F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (1.0, 0.8, 0); blue output is always 0.
    /// </summary>
    private static readonly Scheme Amber = new Scheme(new float[]
    {
        0.2F, 0.2F, 0.0F, 0.0F, 0.0F,
        0.7F, 0.5F, 0.0F, 0.0F, 0.0F,
        0.1F, 0.1F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output red is always 0, green is 0.1R + 0.3G and blue is 0.2R + 0.7G + 0.1B. White becomes
    /// (0, 0.4, 1.0).
    /// </summary>
    private static readonly Scheme Blueprint = new Scheme(new float[]
    {
        0.0F, 0.1F, 0.2F, 0.0F, 0.0F,
        0.0F, 0.3F, 0.7F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.1F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Each output is 0.3R + 1.1G + 0.1B - 0.5. White gives 1.5 - 0.5 = 1.0, and mid grey 0.5 gives
    /// 0.75 - 0.5 = 0.25.
    /// </summary>
    private static readonly Scheme Noir = new Scheme(new float[]
    {
        0.3F, 0.3F, 0.3F, 0.0F, 0.0F,
        1.1F, 1.1F, 1.1F, 0.0F, 0.0F,
        0.1F, 0.1F, 0.1F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        -0.5F, -0.5F, -0.5F, 0.0F, 1.0F
    });
    /// <summary>
    /// Each channel c becomes 1.3c - 0.3, so white stays 1.0 and 0.5 drops to 0.35.
    /// </summary>
    private static readonly Scheme HighContrast = new Scheme(new float[]
    {
        1.3F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.3F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.3F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        -0.3F, -0.3F, -0.3F, 0.0F, 1.0F
    });
    /// <summary>
    /// Only green output is non-zero, at 0.3R + 0.9G + 0.1B - 0.4, so white gives 0.9.
    /// </summary>
    private static readonly Scheme GreenContrast = new Scheme(new float[]
    {
        0.0F, 0.3F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.9F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.1F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, -0.4F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Each output takes 1.2 of its own channel minus 0.1 of each of the others. The weights sum to
    /// 1.0, so greys are unchanged while channel differences grow.
    /// </summary>
    private static readonly Scheme Technicolor = new Scheme(new float[]
    {
        1.2F, -0.1F, -0.1F, 0.0F, 0.0F,
        -0.1F, 1.2F, -0.1F, 0.0F, 0.0F,
        -0.1F, -0.1F, 1.2F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output red and green both become 0.5R + 0.5G, so pure red and pure green both turn into
    /// (0.5, 0.5, 0).
    /// </summary>
    private static readonly Scheme BlueYellow = new Scheme(new float[]
    {
        0.5F, 0.5F, 0.0F, 0.0F, 0.0F,
        0.5F, 0.5F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output blue is 0.2R + 0.8B, so white stays white and pure red becomes (1, 0, 0.2).
    /// </summary>
    private static readonly Scheme ProtanNatural = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.2F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.8F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output blue is 0.2G + 0.8B.
    /// </summary>
    private static readonly Scheme DeutanNatural = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.2F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.8F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output red is 0.8R + 0.2B and output green is 0.8G + 0.2B, so pure blue becomes (0.2, 0.2,
    /// 1).
    /// </summary>
    private static readonly Scheme TritanNatural = new Scheme(new float[]
    {
        0.8F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.8F, 0.0F, 0.0F, 0.0F,
        0.2F, 0.2F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output blue is B + 0.6R with no down-scaling, so pure red becomes (1, 0, 0.6).
    /// </summary>
    private static readonly Scheme ProtanHighlighter = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.6F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output blue is B + 0.6G.
    /// </summary>
    private static readonly Scheme DeutanHighlighter = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.6F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output red and green each gain 0.3 of input blue, so pure blue becomes (0.3, 0.3, 1).
    /// </summary>
    private static readonly Scheme TritanHighlighter = new Scheme(new float[]
    {
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.3F, 0.3F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Diagonal only: white becomes (0.6, 1.3, 1.0).
    /// </summary>
    private static readonly Scheme ProtanContrast = new Scheme(new float[]
    {
        0.6F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 1.3F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (1.3, 0.6, 1.0).
    /// </summary>
    private static readonly Scheme DeutanContrast = new Scheme(new float[]
    {
        1.3F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.6F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// White becomes (0.7, 0.7, 1.3).
    /// </summary>
    private static readonly Scheme TritanContrast = new Scheme(new float[]
    {
        0.7F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.7F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.3F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Input red feeds output green, green feeds blue and blue feeds red, so pure red (1, 0, 0)
    /// shows as (0, 1, 0).
    /// </summary>
    private static readonly Scheme HueRotate = new Scheme(new float[]
    {
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Swaps red and blue and keeps green, so (1, 0.5, 0) becomes (0, 0.5, 1).
    /// </summary>
    private static readonly Scheme ChannelSwap = new Scheme(new float[]
    {
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 1.0F, 0.0F, 0.0F, 0.0F,
        1.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Output red is 2R - G and output green is 2G - R. Grey is unchanged, while (0.6, 0.4, 0)
    /// becomes (0.8, 0.2, 0).
    /// </summary>
    private static readonly Scheme ColorStretch = new Scheme(new float[]
    {
        2.0F, -1.0F, 0.0F, 0.0F, 0.0F,
        -1.0F, 2.0F, 0.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 1.0F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// Red passes through, while green and blue both become 0.3R + 0.6G + 0.1B, so pure green
    /// becomes (0, 0.6, 0.6).
    /// </summary>
    private static readonly Scheme RedIsolate = new Scheme(new float[]
    {
        1.0F, 0.3F, 0.3F, 0.0F, 0.0F,
        0.0F, 0.6F, 0.6F, 0.0F, 0.0F,
        0.0F, 0.1F, 0.1F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// This and the next two presets have no offset, and each colour column sums to 1.0 within
    /// rounding, e.g. 0.152286 + 1.052583 - 0.204868 = 1.000001, so white and greys are kept.
    /// </summary>
    private static readonly Scheme Protanopia = new Scheme(new float[]
    {
        0.152286F, 0.114512F, -0.003882F, 0, 0,
        1.052583F, 0.786281F, -0.048116F, 0, 0,
        -0.204868F, 0.099208F, 1.051998F, 0, 0,
        0, 0, 0, 1, 0,
        0, 0, 0, 0, 1
    });
    private static readonly Scheme Deuteranopia = new Scheme(new float[]
    {
        0.367322F, 0.260922F, -0.009277F, 0, 0,
        0.860646F, 0.672501F, 0.04279F, 0, 0,
        -0.227968F, 0.066576F, 0.966487F, 0, 0,
        0, 0, 0, 1, 0,
        0, 0, 0, 0, 1
    });
    private static readonly Scheme Tritanopia = new Scheme(new float[]
    {
        1.255528F, -0.076749F, -0.003637F, 0.0F, 0.0F,
        -0.054492F, 0.930809F, 0.691367F, 0.0F, 0.0F,
        -0.201036F, 0.14594F, 0.31227F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });
    /// <summary>
    /// The red row is all zero, so input red is ignored and every output is 0.7G + 0.3B. Pure red
    /// becomes black.
    /// </summary>
    private static readonly Scheme Achromatopsia = new Scheme(new float[]
    {
        0.0F, 0.0F, 0.0F, 0.0F, 0.0F,
        0.7F, 0.7F, 0.7F, 0.0F, 0.0F,
        0.3F, 0.3F, 0.3F, 0.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 1.0F, 0.0F,
        0.0F, 0.0F, 0.0F, 0.0F, 1.0F
    });

    /// <summary>
    /// Never returns null: any value not listed, including undefined enum numbers, reaches the
    /// default label and yields NormalVision.
    /// </summary>
    public static Scheme Find(Lenses lens)
    {
        switch (lens)
        {
            default:
            case Lenses.NormalVision: return Index.NormalVision;
            case Lenses.Warm: return Index.Warm;
            case Lenses.Cool: return Index.Cool;
            case Lenses.Lime: return Index.Lime;
            case Lenses.Violet: return Index.Violet;
            case Lenses.Muted: return Index.Muted;
            case Lenses.Sepia: return Index.Sepia;
            case Lenses.Blackboard: return Index.Blackboard;
            case Lenses.Retro: return Index.Retro;
            case Lenses.Grayscale: return Index.Grayscale;
            case Lenses.Amber: return Index.Amber;
            case Lenses.Blueprint: return Index.Blueprint;
            case Lenses.Noir: return Index.Noir;
            case Lenses.HighContrast: return Index.HighContrast;
            case Lenses.GreenContrast: return Index.GreenContrast;
            case Lenses.Technicolor: return Index.Technicolor;
            case Lenses.BlueYellow: return Index.BlueYellow;
            case Lenses.ProtanNatural: return Index.ProtanNatural;
            case Lenses.DeutanNatural: return Index.DeutanNatural;
            case Lenses.TritanNatural: return Index.TritanNatural;
            case Lenses.ProtanHighlighter: return Index.ProtanHighlighter;
            case Lenses.DeutanHighlighter: return Index.DeutanHighlighter;
            case Lenses.TritanHighlighter: return Index.TritanHighlighter;
            case Lenses.ProtanContrast: return Index.ProtanContrast;
            case Lenses.DeutanContrast: return Index.DeutanContrast;
            case Lenses.TritanContrast: return Index.TritanContrast;
            case Lenses.HueRotate: return Index.HueRotate;
            case Lenses.ChannelSwap: return Index.ChannelSwap;
            case Lenses.ColorStretch: return Index.ColorStretch;
            case Lenses.RedIsolate: return Index.RedIsolate;
            case Lenses.Protanopia: return Index.Protanopia;
            case Lenses.Deuteranopia: return Index.Deuteranopia;
            case Lenses.Tritanopia: return Index.Tritanopia;
            case Lenses.Achromatopsia: return Index.Achromatopsia;
        }
    }
}
