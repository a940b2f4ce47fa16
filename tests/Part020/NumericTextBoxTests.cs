using Xunit;

namespace Tests.Part020
{
    public class NumericTextBoxTests
    {
        [Fact]
        public void RejectsTextThatIsNotANumberAndValuesPastTheLimit()
        {
            NumericTextBox.NumericTextBox box = new NumericTextBox.NumericTextBox();
            box.MaximumAllowed = 100;

            box.Text = "12.5";
            Assert.True(box.ValueIsValid);
            box.Text = "abc";
            Assert.False(box.ValueIsValid);
            box.Text = "150";
            Assert.False(box.ValueIsValid);
        }
    }
}
