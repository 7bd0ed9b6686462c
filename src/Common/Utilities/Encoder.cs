/*
 * Converts text to and from Base64 over its UTF-8 bytes, so "hi" encodes to "aGk=". Decode throws
 * FormatException on input that is not valid Base64.
 */
using System;
using System.Text;

namespace TalvaVel.Common.Utilities;

static class Encoder
{
    public static string Decode(string text)
    {
        byte[] bytes = Convert.FromBase64String(text);
        return Encoding.UTF8.GetString(bytes);
    }

    public static string Encode(string text)
    {
        return Convert.ToBase64String
        (
            Encoding.UTF8.GetBytes(text)
        );
    }
}
