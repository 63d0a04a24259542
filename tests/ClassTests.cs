/*
 * Unit tests of helpers outside the query windows: Class_Password must give back what it encodes
 * and return null for text that is not Base64, Class_String.IsNum must accept only digits, and
 * each cached report wrapper must create its own report type with five non-null sections.
 */
namespace Clinic.Tests
{
    using CrystalDecisions.CrystalReports.Engine;
    using Xunit;

    public class ClassTests
    {
        [Fact]
        public void PasswordDecodesWhatItEncodesAndRefusesTextThatIsNotBase64()
        {
            Class_Password password = new Class_Password();
            string encoded = password.EnCode("secret 123");
            Assert.NotEqual("secret 123", encoded);
            Assert.Equal("secret 123", password.DeCode(encoded));
            // 'not base64!' holds a space and '!', neither a Base64 character, so DeCode must
            // return null here rather than throw.
            Assert.Null(password.DeCode("not base64!"));
        }

        [Fact]
        public void IsNumTellsWhetherTheStringHoldsOnlyDigits()
        {
            Assert.True(Class_String.IsNum("2026"));
            Assert.False(Class_String.IsNum("20a6"));
        }

        [Fact]
        public void CachedReportsCreateTheirReportWithFiveSections()
        {
            // Assert.IsType checks the exact type and returns the object cast to it, so the typed
            // Section1 to Section5 properties can be read below.
            CrystalReport_address address = Assert.IsType<CrystalReport_address>(new CachedCrystalReport_address().CreateReport());
            CrystalReport_medicine_detail detail = Assert.IsType<CrystalReport_medicine_detail>(new CachedCrystalReport_medicine_detail().CreateReport());
            Assert.All(new Section[] { address.Section1, address.Section2, address.Section3, address.Section4, address.Section5 }, Assert.NotNull);
            Assert.All(new Section[] { detail.Section1, detail.Section2, detail.Section3, detail.Section4, detail.Section5 }, Assert.NotNull);
        }
    }
}
