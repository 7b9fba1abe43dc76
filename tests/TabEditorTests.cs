/*
 * Hosts a TabEditor on a bare form and drives its toolbar and tabs directly, reading back
 * HTMLSource and the two inner text boxes. Press raises the toolbar click for a button found by
 * name, so each step acts on the current selection in the visual box.
 */
using System;
using System.Windows.Forms;
using Brirelix;
using Xunit;

namespace MyDataManager.Tests {
	public class TabEditorTests : DatabaseTest {
		private Form form = new Form();
		private TabEditor editor = new TabEditor();
		private TextBox visual;
		private TextBox raw;

		public TabEditorTests() {
			form.Controls.Add(editor);
			form.Show();
			visual = Get<TextBox>(editor, "HTMLBox");
			raw = Get<TextBox>(editor, "txtHTML");
		}

		public override void Dispose() {
			form.Dispose();
			base.Dispose();
		}

		private void Press(string sButton) {
			Call(editor, "editBar_ButtonClick", null, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(editor, sButton)));
		}

		[Fact]
		public void ToolbarEditsTheSelectedText() {
			editor.HTMLSource = "<P>hello world</P>";
			// The visual box holds the markup itself, so characters 3 to 7 are hello.
			visual.Select(3, 5);
			Press("toolBold");
			Assert.Equal("<P><B>hello</B> world</P>", editor.HTMLSource);
			// Applying a tag widens the selection over the new tags, so the list below wraps the
			// bold text.
			Assert.Equal("<B>hello</B>", visual.SelectedText);
			Press("toolList");
			Assert.Equal("<P><UL><LI><B>hello</B></LI></UL> world</P>", editor.HTMLSource);
			Press("toolErase");
			// Erase strips the bold tags inside the selection but keeps the list around it.
			Assert.Equal("<P><UL><LI>hello</LI></UL> world</P>", editor.HTMLSource);

			Press("toolUndo");
			// Two undos step back over erase and list; redo then reapplies the list.
			Press("toolUndo");
			Assert.Equal("<P><B>hello</B> world</P>", editor.HTMLSource);
			Press("toolRedo");
			Assert.Equal("<P><UL><LI><B>hello</B></LI></UL> world</P>", editor.HTMLSource);

			editor.HTMLSource = "<P>hello world</P>";
			// Characters 8 to 13 are " world" with its leading space, which the paste at 3 puts
			// before hello.
			visual.Select(8, 6);
			Press("toolCut");
			Assert.Equal("<P>hello</P>", editor.HTMLSource);
			visual.Select(3, 0);
			Press("toolPaste");
			Assert.Equal("<P> worldhello</P>", editor.HTMLSource);
		}

		[Fact]
		public void TabsStayInStepAndLockingStopsEdits() {
			editor.HTMLSource = "<P>one</P>";
			Assert.True(editor.Safe);
			editor.ChangeTab(1);
			// Safe is false while the raw tab is showing.
			Assert.False(editor.Safe);
			Assert.Equal("<P>one</P>", raw.Text);

			raw.Text = "<P>two</P>";
			editor.ChangeTab(0);
			// Switching back copies the raw text into HTMLSource.
			Assert.Equal("<P>two</P>", editor.HTMLSource);
			Assert.True(editor.Safe);

			editor.Locking(true);
			Assert.True(visual.ReadOnly);
			Assert.True(raw.ReadOnly);
			editor.Locking(false);
			Assert.False(visual.ReadOnly);
		}
	}
}
