/*
 * Checks that the field data type converter offers an exclusive list of exactly four CLR type
 * names, in this order, even when it is given no descriptor context.
 */
using System.Linq;
using MVCAppToolkit.Automation.TypeConverters;
using Xunit;

namespace ZalveVex.Tests
{
    public class FieldDataTypeConverterTests
    {
        [Fact]
        public void OffersTheFourDataTypesExclusively()
        {
            var converter = new FieldDataTypeConverter();

            Assert.True(converter.GetStandardValuesSupported(null));
            Assert.True(converter.GetStandardValuesExclusive(null));
            Assert.Equal(new[] { "System.String", "System.Int32", "System.DateTime", "System.Decimal" }, converter.GetStandardValues(null).Cast<string>());
        }
    }
}
