/*
 * Reads the 诊所名称 app setting once, when the class is first used.
 */
namespace Clinic
{
    using System.Configuration;

    public class CVariables
    {
        public static readonly string 诊所名称 = ConfigurationManager.AppSettings["诊所名称"];
    }
}
