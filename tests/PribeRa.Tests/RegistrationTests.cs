/*
 * Checks that RegistrationCode.IsValidCode refuses a code that does not match, an empty code, and
 * a name shorter than five letters.
 */
using Xunit;

namespace pribera.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void IsValidCode_RefusesAWrongCodeAndANameUnderFiveLetters()
        {
            Assert.False(RegistrationCode.IsValidCode("ZZZZZZ-ZZZZZZ-ZZZZZZ-ZZZZZZ", "Anna Lindqvist"));
            Assert.False(RegistrationCode.IsValidCode("", "Anna Lindqvist"));
            Assert.False(RegistrationCode.IsValidCode("ZZZZZZ-ZZZZZZ-ZZZZZZ-ZZZZZZ", "Anna"));
        }
    }
}
