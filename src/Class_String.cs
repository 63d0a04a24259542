/*
 * Holds a static check of whether a string consists only of numeric characters.
 */
namespace Clinic
{
    public class Class_String
    {
        /// <summary>
        /// Uses Unicode numeric categories, not just 0-9; an empty string gives true and null
        /// throws.
        /// </summary>
        public static bool IsNum(string str)
        {
            int index = 0;
            while (index < str.Length)
            {
                if (!char.IsNumber(str, index))
                {
                    return false;
                }
                index++;
            }
            return true;
        }
    }
}
