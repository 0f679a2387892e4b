/*
 * Makes a random password of the given length from letters and digits, using the cryptographic
 * random number generator.
 */
using System.Security.Cryptography;

namespace Helper
{
    public static class Common
    {
        public static string GenerateRandomPassword(int length)
        {
            return RandomNumberGenerator.GetString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", length);
        }
    }
}
