/*
 * Runs the search window against one folder holding three entries, checking the result list, its
 * column sorting, the read-only preview and the export of checked rows. Find fills the clue,
 * checks one radio button and presses search, and Titles reads the list back in display order. The
 * window is shown in the constructor so its controls exist, and Dispose closes it before the base
 * cleanup.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brirelix;
using Xunit;

namespace MyDataManager.Tests {
	public class SearchTests : DatabaseTest {
		private Search search = new Search();
		private ListView list;

		public SearchTests() {
			// The entries get sub_numbers 1 to 3 in insertion order, which the export file names
			// below follow.
			Sql("INSERT INTO Basic (name, tag) VALUES ('요리', 0);"
				+ "INSERT INTO Content (content_name, content_index, content_memo, basic_number) VALUES"
				+ " ('김치', 'kimchi;배추', '<P>김치 담그기</P>', 1), ('설치', 'setup', '<P>설치 방법</P>', 1), ('국수', 'noodle', '<P>국수</P>', 1)");
			search.Show();
			list = Get<ListView>(search, "lstView");
		}

		public override void Dispose() {
			search.Dispose();
			base.Dispose();
		}

		private void Find(string sClue, string sRadio) {
			Get<TextBox>(search, "txtSearch").Text = sClue;
			Get<RadioButton>(search, sRadio).Checked = true;
			Click(search, "btnSearch_Click");
		}

		private string[] Titles() {
			return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void SearchesByTitleOrKeywordsAndSorts() {
			// Matches keep insertion order until a column is sorted.
			Find("치", "radioName");
			Assert.Equal(new[] {"김치", "설치"}, Titles());
			// The second column shows the keywords.
			Assert.Equal("kimchi;배추", list.Items[0].SubItems[1].Text);

			Find("배추", "radioKeywords");
			Assert.Equal(new[] {"김치"}, Titles());

			// The first click on a header sorts that column down, the next one up.
			Find("%", "radioName");
			Call(search, "lstView_ColumnClick", list, new ColumnClickEventArgs(0));
			Assert.Equal(new[] {"설치", "김치", "국수"}, Titles());
			Call(search, "lstView_ColumnClick", list, new ColumnClickEventArgs(0));
			Assert.Equal(new[] {"국수", "김치", "설치"}, Titles());

			// A whole number in the second row alone does not make the column sort as numbers.
			Sql("INSERT INTO Content (content_name, content_index, content_memo, basic_number) VALUES ('12', '', '', 1), ('2', '', '', 1), ('2인분', '', '', 1)");
			Find("2", "radioName");
			Call(search, "lstView_ColumnClick", list, new ColumnClickEventArgs(0));
			// The titles are compared as text: descending, 2인분 sorts above its prefix 2, and 2
			// above 12 because '2' follows '1'.
			Assert.Equal(new[] {"2인분", "2", "12"}, Titles());
		}

		[Fact]
		public void SearchWithoutAChoiceAsksForOne() {
			Get<TextBox>(search, "txtSearch").Text = "김치";
			Modal(() => Click(search, "btnSearch_Click"));
			Assert.Equal("검색 조건을 설정하여 주십시오.", messages.Single());
			// The list stays empty when no search radio is checked.
			Assert.Empty(list.Items);
		}

		[Fact]
		public void EachClickOnARowShowsItsEntryReadOnly() {
			Find("%", "radioName");
			TabEditor editor = Get<TabEditor>(search, "goodEditor");
			// A press and release on each row right of its title, where Mono's ListView raises no
			// Click; it takes the mouse on an inner control.
			Control rows = Get<Control>(list, "item_control");
			foreach(int i in new[] {0, 1, 2}) {
				Rectangle bounds = list.Items[i].Bounds;
				// The point packs y into the high word and x into the low word: y is the row's
				// middle relative to the inner control, x lies 10 pixels left of the first
				// column's right edge.
				IntPtr at = (IntPtr)((bounds.Y + bounds.Height / 2 - rows.Top) << 16 | list.Columns[0].Width - 10);
				Call(rows, "WndProc", Message.Create(rows.Handle, 0x201, (IntPtr)1, at));
				Call(rows, "WndProc", Message.Create(rows.Handle, 0x202, IntPtr.Zero, at));
				// The preview must equal the memo stored under the clicked title.
				Assert.Equal(Sql("SELECT content_memo FROM Content WHERE content_name = '" + list.Items[i].Text + "'").Single()[0], editor.HTMLSource);
			}
			Assert.True(Get<TextBox>(editor, "txtHTML").ReadOnly);
		}

		[Fact]
		public void ConvertWritesTheCheckedEntries() {
			Find("치", "radioName");
			// Item 1 is 설치, entry 2.
			list.Items[1].Checked = true;
			Modal(() => Click(search, "btnConvert_Click"), f => f.Close());

			// Each checked entry is written to a file named by its sub_number, and the unchecked
			// 김치 gets no file.
			Assert.Equal("<P>설치 방법</P>", File.ReadAllText(Path.Combine("MyData", "2.htm")));
			Assert.False(File.Exists(Path.Combine("MyData", "1.htm")));
			Assert.Contains("value=\"설치\"", File.ReadAllText(Path.Combine("MyData", "index.hhc")));
		}
	}
}
