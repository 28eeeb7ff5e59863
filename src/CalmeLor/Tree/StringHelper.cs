/*
 * Repeats a string a given number of times, and builds a code from the current local time.
 */
using System;
namespace CalmeLor.Tree
{
    public static class StringHelper
    {
        public static string StringOfChar(int strLong, string str)
        {
            // A zero or negative count leaves the loop unrun and returns an empty string.
            string result = "";
            for (int i = 0; i < strLong; i++)
            {
                result += str;
            }
            return result;
        }


        public static string GetRamCode()
        {
            // Yields 18 digits down to ten-thousandths of a second.
            return DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }
    }
}
