/*
 * Checks the colour schemes that Index.Find returns and how they combine: Blend as a straight mix
 * that may pass either end, Fade as a curve on the amount, the Negative test, the fallback for an
 * unknown lens, and the matrix that reaches the screen. That matrix is read back from standard
 * output through CaptureStandardOutput, which redirects descriptor 1 with libc calls and so needs
 * a Unix-like host.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvaVel.TrueView.Utilities;
using Xunit;

namespace TalvaVel.TrueView.Tests;

public class ColouringTests
{
    [Fact]
    public void ColorScreenHandsTheBlendedSchemeToTheMagnifier()
    {
        var normal = Index.Find(Lenses.NormalVision);
        var target = Index.Find(Lenses.Sepia);

        // The scheme as BodyComponent builds it, at intensity 0.5.
        string output = CaptureStandardOutput(() =>
        {
            // Disposing the magnifier at the end of this block stops it before the captured output
            // is read.
            using (Magnifier.Initiate())
            {
                Magnifier.ColorScreen(target.Negative ? normal.Fade(target, 0.5F) : normal.Blend(target, 0.5F));
            }
        });

        // Only the first two rows are checked, each printed as five space-separated numbers ending
        // in a newline.
        Assert.StartsWith("0.65 0.15 0.1 0 0\n0.3 0.8 0.25 0 0\n", output);
    }

    [Fact]
    public void BlendCopiesAtZeroAndOneAndExtrapolatesBeyond()
    {
        var normal = Index.Find(Lenses.NormalVision);
        var warm = Index.Find(Lenses.Warm);

        Assert.Equal(normal.Data, normal.Blend(warm, 0F).Data);
        Assert.Equal(warm.Data, normal.Blend(warm, 1F).Data);
        // An amount of 3 is not clamped to 1; index 6 is the second entry of the second row of the
        // 5x5 matrix.
        Assert.Equal(0.7F, normal.Blend(warm, 3F).Data[6], 5);
    }

    [Fact]
    public void FadeSlowsTheAmountOnBothSidesOfTheMiddle()
    {
        var normal = Index.Find(Lenses.NormalVision);
        var grayscale = Index.Find(Lenses.Grayscale);

        // Grayscale's first weight is 0.2, so a blend by a gives 1 - 0.8a there.
        Assert.Equal(1F - 0.8F * 0.18F, normal.Fade(grayscale, 0.2F).Data[0], 5);
        // Fade turns 0.2 into 0.18 and 0.8 into 0.82, so index 0 becomes 0.856 and 0.344.
        Assert.Equal(1F - 0.8F * 0.82F, normal.Fade(grayscale, 0.8F).Data[0], 5);
    }

    [Fact]
    public void NegativeOnlyWhenAllNineColourWeightsAreAtMostZero()
    {
        Assert.True(Index.Find(Lenses.Blackboard).Negative);
        Assert.True(Index.Find(Lenses.Retro).Negative);
        Assert.False(Index.Find(Lenses.Technicolor).Negative);
        Assert.False(Index.Find(Lenses.Noir).Negative);
    }

    [Fact]
    public void FindFallsBackToNormalVisionForAnUndefinedLens()
    {
        // Assert.Same asks for the very same instance, not an equal copy.
        Assert.Same(Index.Find(Lenses.NormalVision), Index.Find((Lenses)999));
    }

    /// <summary>
    /// The Magnification stand-in prints what it gets to the process's standard output, so the
    /// file descriptor is pointed at a file while the action runs.
    /// </summary>
    private static string CaptureStandardOutput(Action action)
    {
        string path = Path.GetTempFileName();
        // A second descriptor for the real standard output, kept so it can be put back.
        int saved = dup(1);
        using (var file = File.OpenWrite(path))
        {
            // On Unix the file handle's value is its descriptor, so dup2 makes descriptor 1 write
            // into the temporary file.
            dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
            try
            {
                action();
            }
            finally
            {
                // Restoring and closing in finally leaves standard output intact even when the
                // action throws.
                dup2(saved, 1);
                close(saved);
            }
        }
        // Read only after the using block has closed the file.
        return File.ReadAllText(path);
    }

    [DllImport("libc")]
    private static extern int dup(int descriptor);

    [DllImport("libc")]
    private static extern int dup2(int descriptor, int target);

    [DllImport("libc")]
    private static extern int close(int descriptor);
}
