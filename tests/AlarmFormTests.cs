/*
 * Drives AlarmForm through the main window's menu handlers on a small seeded tree. Each test
 * checks the text the form reports and the effect on the database or on the MyData output files. A
 * test chooses a node and raises a handler, and Modal reads lblResult from the AlarmForm that
 * opens, then closes it. The export checks then read index.hhc, index.hhk, index.hhp and the .htm
 * files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyDataManager.Tests {
	public class AlarmFormTests : MainWindowTest {
		private string sResult;

		// 프로그래밍(1) holds C#(2), which holds 폼(4); 요리(3) holds 김치(3). C# holds 설치(1), 폼 holds 버튼(2).
		public AlarmFormTests() : base("INSERT INTO Basic (name, tag) VALUES ('프로그래밍', 0), ('C#', 1), ('요리', 0), ('폼', 2);"
			+ "INSERT INTO Content (content_name, content_index, content_memo, basic_number) VALUES"
			+ " ('설치', 'setup', '<P>설치 방법</P>', 2), ('버튼', 'button', '<P>버튼 놓기</P>', 4), ('김치', 'kimchi', '<P>김치 담그기</P>', 3)") {
		}

		// Runs a menu command of the main window, keeping what its AlarmForm reports.
		private void Run(string sHandler, TreeNode node = null) {
			Choose(node);
			Run(() => Click(form, sHandler));
		}

		private void Run(Action action) {
			Modal(action, f => {
				sResult = Get<Label>(f, "lblResult").Text;
				f.Close();
			});
		}

		private static string Read(string sFile) {
			return File.ReadAllText(Path.Combine("MyData", sFile));
		}

		[Fact]
		public void DeleteFolderRemovesItsSubfoldersAndEntries() {
			Run("miFolderDelete_Click", tree.Nodes[0]);

			// Deleting 프로그래밍 removes it, C# and 폼 (3 folders) and their entries 설치 and 버튼 (2),
			// leaving 요리 and 김치.
			Assert.Equal("3개의 폴더와 2개의 자료가 삭제되었습니다.", sResult);
			Assert.Equal(new[] {"요리"}, Names(tree.Nodes));
			Assert.Equal(new object[] {"요리"}, Sql("SELECT name FROM Basic").Single());
			Assert.Equal(new object[] {"김치"}, Sql("SELECT content_name FROM Content").Single());

			// A failure stops the delete and is reported.
			Sql("ALTER TABLE Content RENAME TO Kept");
			// With the Content table renamed, the first content delete fails, so DeleteFolder
			// stops before removing any folder and 요리 stays.
			Run(() => new AlarmForm("요리 폴더 자료 삭제", tree.Nodes[0], 0).ShowDialog());
			Assert.Equal("자료를 삭제하지 못했습니다.", sResult);
			Assert.Single(Sql("SELECT * FROM Basic"));
		}

		[Fact]
		public void WholeTreeExportListsEveryFolderAndEntry() {
			Run("miTotalHTML_Click");

			Assert.Equal("MyData 폴더에 HTML 도움말 Source를 만들었습니다.", sResult);
			string sContents = Read("index.hhc");
			string[] names = {"프로그래밍", "C#", "폼", "버튼", "설치", "요리", "김치"};
			int[] at = names.Select(n => sContents.IndexOf("value=\"" + n + "\"")).ToArray();
			Assert.DoesNotContain(-1, at);
			// Ascending positions show that the contents list is written depth first, with each
			// folder's subfolders before its entries, in the order of names.
			Assert.Equal(at.OrderBy(i => i), at);
			Assert.Contains("value=\"button\"><param name=\"Local\" value=\"2.htm\">", Read("index.hhk"));
			// Entry pages are named by entry number: 설치 is entry 1, 버튼 2 and 김치 3, listed here in
			// the order the contents show them.
			Assert.EndsWith("[FILES]\nindex.htm\n2.htm\n1.htm\n3.htm\n\n[INFOTYPES]\n\n", Read("index.hhp"));
			Assert.Equal("<P>버튼 놓기</P>", Read("2.htm"));
		}

		[Fact]
		public void FolderExportsWriteOnlyTheChosenFolders() {
			// One folder, from its menu: it is written, not deleted.
			Run("miHTML_Click", tree.Nodes[1]);
			Assert.Contains("value=\"김치\"", Read("index.hhc"));
			Assert.DoesNotContain("설치", Read("index.hhc"));
			Assert.Equal(2, Sql("SELECT * FROM Basic WHERE tag = 0").Count);

			// Checked folders; a refresh drops the checks made before it.
			Click(form, "miPartialSelect_Click");
			tree.Nodes[0].Checked = true;
			tree.Nodes[1].Checked = true;
			Click(form, "miRefresh_Click");
			// Only 프로그래밍 is checked again after the refresh, so the export holds 설치 but not 김치.
			tree.Nodes[0].Checked = true;
			Run("miHTMLPartial_Click");
			Assert.Contains("value=\"설치\"", Read("index.hhc"));
			Assert.DoesNotContain("김치", Read("index.hhc"));
		}

		[Fact]
		public void CheckedEntriesExportWritesOnlyThose() {
			Click(form, "miItemSelect_Click");
			tree.Nodes[1].Nodes[0].Checked = true;
			Run("miItemHTML_Click");

			Assert.Equal("MyData 폴더에 HTML 도움말 Source를 만들었습니다.", sResult);
			Assert.Equal("<P>김치 담그기</P>", Read("3.htm"));
			// No page is written for 설치 (entry 1), which was not checked.
			Assert.False(File.Exists(Path.Combine("MyData", "1.htm")));
			Assert.Contains("value=\"김치\"><param name=\"Local\" value=\"3.htm\">", Read("index.hhc"));
			Assert.Contains("value=\"kimchi\"", Read("index.hhk"));
		}
	}
}
