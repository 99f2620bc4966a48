/*
 * Reads every public static string property of HPResx by reflection and checks there are 63 of
 * them, that none returns an empty caption, and that two known properties return their expected
 * captions.
 */
using System.Linq;
using System.Reflection;
using GlobalSearchWindowServiceGARMENIXResources;
using Xunit;

namespace TalriLix.Tests
{
    public class HPResxTests
    {
        [Fact]
        public void EveryPropertyReturnsItsCaption()
        {
            PropertyInfo[] captions = typeof(HPResx).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).ToArray();
            // Adding or removing a caption property changes this count.
            Assert.Equal(63, captions.Length);
            Assert.All(captions, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            Assert.Equal("Customer ID", HPResx.hpcustomer_id);
            Assert.Equal("Invoice Number", HPResx.hpinvoiceentry_invnumber);
        }
    }
}
