using Xunit;

// The TMP input field validators, typed through the example's input field.
public class LibraryTests
{
    [Fact]
    public void DigitFieldKeepsOnlyDigits()
    {
        Play.Launch();
        Assert.Contains("field: \"123\"", Play.Run("type digit 12a3"));
    }

    [Fact]
    public void PhoneFieldFormatsDigitsAndRefusesOthers()
    {
        Play.Launch();
        Assert.Contains("field: \"(123) 456-7890\"", Play.Run("type phone 123x4567890"));
        Assert.Contains("field: \"(12\"", Play.Run("type phone 12"));
    }
}
