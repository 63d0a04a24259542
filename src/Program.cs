/*
 * Shows the housemaster window, then runs the message loop until the address window closes.
 */
namespace Clinic
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            new Select_fare_by_housemaster().Show();
            Application.Run(new Select_fare_by_address());
        }
    }
}
