/*
 * XORs every character of a string with i and returns a new string; applying it twice with the
 * same i gives back the original text.
 */
namespace VisualStimulation.Core.Extensions
{
    public static class StringExtensions
    {
        public static string XorTransform(this string key, int i)
        {
            var chars = key.ToCharArray();

            for (var j = 0; j < chars.Length; j++)
            {
                chars[j] = (char) (chars[j] ^ i);
            }

            return new string(chars);
        }
    }
}
