using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyDataManager.Tests {
	public class MainFormTests : DatabaseTest {
		public MainFormTests() {
			Sql("INSERT INTO Basic (name, tag) VALUES ('프로그래밍', 0), ('C#', 1), ('요리', 0), ('폼', 2);"
				+ "INSERT INTO Content (content_name, content_index, content_memo, basic_number) VALUES"
				+ " ('설치', 'setup;install', '<P>설치 방법</P>', 1), ('김치', 'kimchi', '<P>김치 담그기</P>', 3)");
		}

		private static string[] Names(TreeNodeCollection nodes) {
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		[Fact]
		public void StartShowsTheFoldersWithTheirSubfoldersAndEntries() {
			using(frmMain form = new frmMain()) {
				DirectoryTreeView tree = Get<DirectoryTreeView>(form, "treeDirectory");
				Assert.Equal(new[] {"프로그래밍", "요리"}, Names(tree.Nodes));
				Assert.Equal(new[] {"C#", "설치"}, Names(tree.Nodes[0].Nodes));
				Assert.Equal(new[] {1, 0}, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
				Assert.Equal("자료 관리 프로그램", form.Text);

				// Expanding a folder loads the next level below it.
				tree.Nodes[0].Expand();
				Assert.Equal(new[] {"폼"}, Names(tree.Nodes[0].Nodes[0].Nodes));
			}
		}
	}
}
