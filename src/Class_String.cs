namespace Clinic
{
    public class Class_String
    {
        public static bool IsNum(string str)
        {
            int num1 = 0;
            while (num1 < str.Length)
            {
                if (!char.IsNumber(str, num1))
                {
                    return false;
                }
                num1++;
            }
            return true;
        }
    }
}
