using System;
using System.Reflection;
using System.Windows.Forms;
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

        // A value too small for the "g" format is written out in full, as a number the box reads
        // back: with zero not allowed from its mantissa, else rounded to the format's digits.
        [Fact]
        public void SmallValueIsWrittenOutAsANumber()
        {
            NumericTextBox.NumericTextBox box = new NumericTextBox.NumericTextBox();
            box.ZeroNotAllowed = true;
            box.TextBoxValue = 0.000012f;
            Assert.Equal(0.000012f, box.TextBoxValue);

            box.ZeroNotAllowed = false;
            box.TextFormat = "g8";
            box.TextBoxValue = 0.0000123f;
            Assert.Equal(0.0000123f, box.TextBoxValue);
        }

        // An entry the box refuses (0 where zero is not allowed) is replaced, on leaving, by the value it held.
        [Fact]
        public void RefusedEntryGivesBackTheOldValueOnLeave()
        {
            using (Form form = new Form())
            {
                NumericTextBox.NumericTextBox box = new NumericTextBox.NumericTextBox();
                box.ZeroNotAllowed = true;
                box.Text = "200";
                TextBox next = new TextBox();
                form.Controls.Add(box);
                form.Controls.Add(next);
                form.Show();

                box.Focus();
                box.SelectAll();
                // '0' typed over the selection: the WM_CHAR a key press sends the box
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)'0', IntPtr.Zero) });
                Assert.Equal("0", box.Text);
                next.Focus();

                Assert.Equal("200", box.Text);
            }
        }
    }
}
