/*
 * Drives the command editor through its WinForms controls. A command file is opened from a
 * temporary directory, then searched, replaced, saved and sent to compile. The Editor control's
 * find, indent, block comment and bookmark commands are checked next, and last the names given to
 * text that comes from the visual editor. Each test shows its form before touching the controls,
 * then asserts on text, selection and caret line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommandEditorExample;
using TORMENEX;
using TORMENEX.CommandEditor;
using TORMENEX.TextEditor;
using Xunit;

namespace Tests.Part010
{
    public class CommandEditorTests : IDisposable
    {
        /// <summary>
        /// A GUID-named directory. xUnit builds one instance per test, so tests never share files,
        /// and Dispose deletes the directory with everything in it.
        /// </summary>
        private readonly string m_zDir = Path.Combine(Path.GetTempPath(), "part010-" + Guid.NewGuid().ToString("N"));

        public CommandEditorTests()
        {
            Directory.CreateDirectory(m_zDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_zDir, true);
        }

        /// <summary>
        /// The editor takes Windows paths; MONO_IOMAP=all maps them.
        /// </summary>
        private string WindowsPath(string zName)
        {
            // Turns each '/' into '\\', so the name passed to the editor is the same string its
            // FileName is later compared against.
            return Path.Combine(m_zDir, zName).Replace('/', '\\');
        }

        /// <summary>
        /// Shows the form before assigning Text, so the text goes into a control whose window
        /// already exists.
        /// </summary>
        private static Editor NewEditor(Form form, string zText)
        {
            Editor editor = new Editor();
            editor.Dock = DockStyle.Fill;
            form.Controls.Add(editor);
            form.Show();
            editor.Text = zText;
            return editor;
        }

        [Fact]
        public void ACommandFileIsOpenedEditedFoundReplacedSavedAndCompiledThroughTheControl()
        {
            File.WriteAllText(Path.Combine(m_zDir, "job.CMD"), "FOR i = 1 TO 2\r\n  SPEED 10\r\nNEXT i\r\n");
            string zFile = WindowsPath("job.CMD");
            List<InvokeMsgArg> requests = new List<InvokeMsgArg>();
            using (HostForm form = new HostForm())
            {
                // Requests are collected in the order they are raised. After Save, the first one
                // must be IM_COMPILE carrying the file name.
                form.Request += requests.Add;
                form.Show();
                form.Editor.Open(zFile);
                Application.DoEvents();
                CmdEditorChild child = form.Editor.m_CommandEditor;
                Assert.Equal(zFile, child.FileName);
                Assert.False(child.IsModified);

                child.FindText(new SearchEventArgs("next", false, true, false));
                Assert.Equal("NEXT", child.SelectedText());
                // Matches "SPEED 10" without regard to case. Turning 10 into 20 is the only
                // change, and it marks the child modified.
                child.ReplaceAll(new ReplaceEventArgs("speed 10", "SPEED 20", false, false, false));
                Assert.True(child.IsModified);
                // Save writes the file back, clears IsModified and leaves the child compiled.
                form.Editor.Save();

                Assert.Equal("FOR i = 1 TO 2\r\n  SPEED 20\r\nNEXT i\r\n", File.ReadAllText(Path.Combine(m_zDir, "job.CMD")));
                Assert.False(child.IsModified);
                Assert.Equal(EInvokeMsg.IM_COMPILE, requests[0].Message);
                Assert.Equal(zFile, requests[0].Object);
                Assert.True(child.IsCompiled);
            }
        }

        [Fact]
        public void FindTakesWholeWordsGoesUpAndStartsAgainAtTheEnd()
        {
            using (Form form = new Form())
            {
                Editor editor = NewEditor(form, "SPEEDY 1\r\nSpeed 2\r\nspeed 3");
                SearchEventArgs wholeWordDown = new SearchEventArgs("speed", false, true, false);
                // Searching down for whole words skips "SPEEDY", so the hits run Speed, then
                // speed, then wrap round to Speed.
                editor.FindText(wholeWordDown);
                Assert.Equal("Speed", editor.SelectedText());
                editor.FindText(wholeWordDown);
                Assert.Equal("speed", editor.SelectedText());
                editor.FindText(wholeWordDown);
                Assert.Equal("Speed", editor.SelectedText());
                // Searching up without whole words, the next hit above "Speed" is the one inside
                // "SPEEDY". One more step wraps round to the last "speed".
                SearchEventArgs up = new SearchEventArgs("speed", false, false, true);
                editor.FindText(up);
                Assert.Equal("SPEED", editor.SelectedText());
                editor.FindText(up);
                Assert.Equal("speed", editor.SelectedText());
                editor.FindText(new SearchEventArgs("SPEED", true, true, false));
                Assert.Equal("speed", editor.SelectedText());
            }
        }

        [Fact]
        public void BlocksAreCommentedUncommentedAndIndented()
        {
            using (Form form = new Form())
            {
                Editor editor = NewEditor(form, "FUNCTION Mark() AS INTEGER\r\nFOR i = 1 TO 2\r\nLASE\r\nNEXT i\r\nENDFUNCTION");
                // Indents two spaces per open block: FOR gets two, LASE four, while NEXT and
                // ENDFUNCTION line up with the lines they close.
                editor.IndentLines();
                Assert.Equal("FUNCTION Mark() AS INTEGER\r\n  FOR i = 1 TO 2\r\n    LASE\r\n  NEXT i\r\nENDFUNCTION", editor.Text);

                editor.JumpTo(1);
                // The '!' goes in column 0, before the indent. The second uncomment finds no '!'
                // and leaves the line unchanged.
                editor.BlockComment();
                Assert.Equal("!  FOR i = 1 TO 2", editor.Text.Split('\n')[1].TrimEnd('\r'));
                editor.BlockUncomment();
                editor.BlockUncomment();
                Assert.Equal("  FOR i = 1 TO 2", editor.Text.Split('\n')[1].TrimEnd('\r'));
            }
        }

        [Fact]
        public void BookmarksAreVisitedInLineOrderAndRoundAgain()
        {
            using (Form form = new Form())
            {
                Editor editor = NewEditor(form, "a\r\nb\r\nc\r\nd\r\ne");
                int nLine = 0;
                // CaretChanged reports lines one-based, so the line set by JumpTo(3) is reported
                // as 4.
                editor.CaretChanged += (sender, line) => nLine = line;
                editor.JumpTo(3);
                editor.ToggleEditorBookmark();
                editor.JumpTo(1);
                editor.ToggleEditorBookmark();
                editor.JumpTo(2);

                // Starting from the JumpTo(2) line, Next reaches 4 and then wraps to 2. Previous
                // wraps back to 4, where the toggle removes that mark, so 2 is the only stop left.
                editor.NextEditorBookmark();
                Assert.Equal(4, nLine);
                editor.NextEditorBookmark();
                Assert.Equal(2, nLine);
                editor.PreviousEditorBookmark();
                Assert.Equal(4, nLine);
                editor.ToggleEditorBookmark();
                editor.NextEditorBookmark();
                Assert.Equal(2, nLine);
            }
        }

        [Fact]
        public void AFileTheVisualEditorMadeIsNamedByItsKindAndOnlyGeometricAndIncludableOnesAreEditable()
        {
            using (HostForm form = new HostForm())
            {
                form.Show();
                // Geometric text from the reader is named after the .lms path, "part.lms" giving
                // "part_GMT.cmd", and it opens editable and unmodified.
                form.Editor.ShowVEGeneratedCMDFile(WindowsPath("part.lms"), new StringReader("LASE\r\n"), ECMDFileType.Geometric);
                CmdEditorChild child = form.Editor.m_CommandEditor;
                Assert.Equal(WindowsPath("part_GMT.cmd"), child.FileName);
                Assert.Equal("part_GMT.cmd", child.Text);
                Assert.Equal("LASE\r\n", child.EditorText);
                Assert.False(child.ReadOnly);
                Assert.False(child.IsModified);

                // PBCmd text is named "part.pbc" and opened read-only.
                form.Editor.ShowVEGeneratedCMDFile(WindowsPath("part.lms"), new StringReader("LASE\r\n"), ECMDFileType.PBCmd);
                Assert.Equal(WindowsPath("part.pbc"), form.Editor.m_CommandEditor.FileName);
                Assert.True(form.Editor.m_CommandEditor.ReadOnly);
            }
        }
    }
}
