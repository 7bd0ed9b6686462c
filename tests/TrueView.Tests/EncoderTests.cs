/*
 * Checks that Encoder turns text into Base64 of its UTF-8 bytes and back, and that Decode throws
 * FormatException on other text.
 */
using System;
using TalvaVel.Common.Utilities;
using Xunit;

namespace TalvaVel.TrueView.Tests;

public class EncoderTests
{
    [Fact]
    public void EncodesAndDecodesBase64OverUtf8()
    {
        Assert.Equal("aGk=", Encoder.Encode("hi"));
        Assert.Equal("hi", Encoder.Decode("aGk="));
    }

    [Fact]
    public void DecodeRejectsTextThatIsNotBase64()
    {
        Assert.Throws<FormatException>(() => Encoder.Decode("not base64!"));
    }
}
