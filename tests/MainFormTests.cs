/*
 * Drives the main window through its menu and tree handlers against a small seeded database,
 * checking the tree, the window caption, the message texts and the stored rows after each step.
 * Each test starts from the rows the constructor passes to the base class, so folders are numbered
 * 1 to 4 and entries 1 and 2 in insertion order. Handlers are invoked by name with Click or Call
 * instead of real input, and steps that open a dialog or a message run inside Modal. In Basic, tag
 * holds the parent folder's number, with 0 marking a top-level folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brirelix;
using Xunit;

namespace MyDataManager.Tests {
	public class MainFormTests : MainWindowTest {
		// 프로그래밍(1) holds C#(2), which holds 폼(4), and the entry 설치(1); 요리(3) holds 김치(2).
		public MainFormTests() : base("INSERT INTO Basic (name, tag) VALUES ('프로그래밍', 0), ('C#', 1), ('요리', 0), ('폼', 2);"
			+ "INSERT INTO Content (content_name, content_index, content_memo, basic_number) VALUES"
			+ " ('설치', 'setup;install', '<P>설치 방법</P>', 1), ('김치', 'kimchi', '<P>김치 담그기</P>', 3)") {
		}

		[Fact]
		public void StartShowsTheFoldersWithTheirSubfoldersAndEntries() {
			Assert.Equal(new[] {"프로그래밍", "요리"}, Names(tree.Nodes));
			Assert.Equal(new[] {"C#", "설치"}, Names(tree.Nodes[0].Nodes));
			// ImageIndex 1 marks a folder and 0 an entry; Rename below picks its handler by the
			// same split.
			Assert.Equal(new[] {1, 0}, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
			Assert.Equal("자료 관리 프로그램", form.Text);

			// Expanding a folder loads the next level below it.
			tree.Nodes[0].Expand();
			// 폼 sits under C#, two levels down, yet is present after expanding only 프로그래밍, so the
			// tree keeps one level loaded ahead of what is expanded.
			Assert.Equal(new[] {"폼"}, Names(tree.Nodes[0].Nodes[0].Nodes));
		}

		[Fact]
		public void AddTopLevelFolderRefusingAnEmptyName() {
			Modal(() => Click(form, "miUpmost_Click"), f => {
				Assert.Equal("최상위 폴더 추가", f.Text);
				// The first OK with an empty name is refused and leaves the dialog open, so the
				// name is typed into the same dialog.
				Click(f, "btnOK_Click");
				Get<TextBox>(f, "txtName").Text = "여행";
				Click(f, "btnOK_Click");
			});

			Assert.Equal(new[] {"폴더 이름을 비우면 안됩니다.\n폴더 이름을 입력해주십시오.", "새로운 접수가 추가되었습니다."}, messages);
			Assert.Equal(new[] {"프로그래밍", "요리", "여행"}, Names(tree.Nodes));
			// A top-level folder is stored with tag 0.
			Assert.Equal(0L, Sql("SELECT tag FROM Basic WHERE name = '여행'").Single()[0]);
		}

		[Fact]
		public void AddSubfolder() {
			Choose(tree.Nodes[1]);
			Modal(() => Click(form, "miSubfolder_Click"), f => {
				Get<TextBox>(f, "txtName").Text = "한식";
				Click(f, "btnOK_Click");
			});

			Assert.Equal(new[] {"한식", "김치"}, Names(tree.Nodes[1].Nodes));
			// The new folder's tag is 3, the number of the chosen folder 요리, and it is listed
			// ahead of the entry 김치.
			Assert.Equal(3L, Sql("SELECT tag FROM Basic WHERE name = '한식'").Single()[0]);
		}

		[Fact]
		public void AddEntryRefusingAnEmptyTitle() {
			Choose(tree.Nodes[1]);
			Modal(() => Click(form, "miDataAdd_Click"), f => {
				// Refused like the empty folder name, with the dialog kept open.
				Click(f, "btnOK_Click");
				Get<TextBox>(f, "txtTitle").Text = "불고기";
				Get<TextBox>(f, "txtKeywords").Text = "bulgogi";
				Click(f, "btnOK_Click");
			});

			Assert.Equal(new[] {"자료 제목을 비우면 안됩니다.\n자료 제목을 입력해주십시오.", "새로운 자료가 추가되었습니다."}, messages);
			Assert.Equal(new[] {"김치", "불고기"}, Names(tree.Nodes[1].Nodes));
			// The new entry opens like any other.
			Choose(tree.Nodes[1].Nodes[1]);
			Click(form, "treeDirectory_DoubleClick");
			Assert.Equal("bulgogi", Get<TextBox>(form, "txtIndex").Text);
			// The new entry's HTML comes back wrapped in a page with a BODY tag, so only that part
			// is checked.
			Assert.Contains("<BODY>", Get<TabEditor>(form, "goodEditor").HTMLSource);
		}

		[Fact]
		public void DoubleClickShowsTheEntryReadOnly() {
			Choose(tree.Nodes[1].Nodes[0]);
			Click(form, "treeDirectory_DoubleClick");

			Assert.Equal("kimchi", Get<TextBox>(form, "txtIndex").Text);
			Assert.Equal("<P>김치 담그기</P>", Get<TabEditor>(form, "goodEditor").HTMLSource);
			Assert.True(Get<TextBox>(form, "txtIndex").ReadOnly);
		}

		[Fact]
		public void EditSavesKeywordsAndHtmlWithTheNoticeShown() {
			TabEditor editor = Get<TabEditor>(form, "goodEditor");
			TextBox txtIndex = Get<TextBox>(form, "txtIndex");
			Form notice = Get<Form>(form, "TempForm");
			Choose(tree.Nodes[0].Nodes[1]);
			Click(form, "miDataEdit_Click");
			// Edit mode puts the entry title in the caption and unlocks the keyword box.
			Assert.Equal("설치 자료 편집_ 편집 모드.", form.Text);
			Assert.False(txtIndex.ReadOnly);

			txtIndex.Text = "setup";
			editor.HTMLSource = "<P>새 설치 방법</P>";
			Modal(delegate {
				// The raw HTML tab refuses the save.
				editor.ChangeTab(1);
				Click(form, "btnOK_Click");
				Assert.Equal("HTML 편집상태에서는 자료가 저장되지 않습니다.", messages.Single());
				editor.ChangeTab(0);

				Click(form, "btnOK_Click");
				// While saving, the main form is disabled and the TempForm notice is shown; the
				// caption returning to the program name marks the save as finished.
				Assert.False(form.Enabled);
				Assert.True(notice.Visible);
				WaitFor(() => form.Text == "자료 관리 프로그램");
			});

			Assert.False(notice.Visible);
			Assert.Equal("자료가 변경되었습니다.", messages.Last());
			Assert.Equal("자료 관리 프로그램", form.Text);
			// Entry 설치 is row sub_number 1, so both new values must land there.
			Assert.Equal(new object[] {"setup", "<P>새 설치 방법</P>"}, Sql("SELECT content_index, content_memo FROM Content WHERE sub_number = 1").Single());
		}

		[Fact]
		public void CancelRevertsTheEdit() {
			TabEditor editor = Get<TabEditor>(form, "goodEditor");
			Choose(tree.Nodes[0].Nodes[1]);
			Click(form, "miDataEdit_Click");
			Get<TextBox>(form, "txtIndex").Text = "바뀜";
			editor.HTMLSource = "<P>바뀜</P>";

			// Cancel reloads the stored keywords and HTML, and the row stays unchanged.
			Click(form, "btnCancel_Click");

			Assert.Equal("setup;install", Get<TextBox>(form, "txtIndex").Text);
			Assert.Equal("<P>설치 방법</P>", editor.HTMLSource);
			Assert.Equal("자료 관리 프로그램", form.Text);
			Assert.Equal("setup;install", Sql("SELECT content_index FROM Content WHERE sub_number = 1").Single()[0]);
		}

		// As the label edit that 폴더 이름 바꾸기 and 자료 이름 바꾸기 start ends with the label typed.
		private NodeLabelEditEventArgs Rename(TreeNode node, string sLabel) {
			Choose(node);
			// An entry (ImageIndex 0) goes through the entry rename handler, anything else through
			// the folder one.
			Click(form, node.ImageIndex == 0 ? "miDataRename_Click" : "miFolderRename_Click");
			NodeLabelEditEventArgs e = new NodeLabelEditEventArgs(node, sLabel);
			// The label edit is finished by calling the AfterLabelEdit handler directly with the
			// typed label; the returned args let a test see whether the handler set CancelEdit.
			Call(form, "treeDirectory_AfterLabelEdit", tree, e);
			return e;
		}

		[Fact]
		public void RenameChangesFoldersAndEntriesAndRefusesBadNames() {
			NodeLabelEditEventArgs empty = null;
			NodeLabelEditEventArgs slash = null;
			Modal(delegate {
				Rename(tree.Nodes[1], "한식");
				Rename(tree.Nodes[1].Nodes[0], "배추김치");
				// The last two renames are refused: an empty folder name and an entry name holding
				// a slash.
				empty = Rename(tree.Nodes[1], "");
				slash = Rename(tree.Nodes[1].Nodes[0], "a/b");
			});

			Assert.Equal("폴더 이름이 변경되었습니다.", messages[0]);
			Assert.Equal("자료가 변경되었습니다.", messages[1]);
			Assert.True(empty.CancelEdit);
			Assert.True(slash.CancelEdit);
			// Two success messages plus one for each refused name make four.
			Assert.Equal(4, messages.Count);
			// Folder 3 is 요리 and entry 2 is 김치, so both renames reached the database.
			Assert.Equal("한식", Sql("SELECT name FROM Basic WHERE number = 3").Single()[0]);
			Assert.Equal("배추김치", Sql("SELECT content_name FROM Content WHERE sub_number = 2").Single()[0]);
		}

		[Fact]
		public void DeleteEntryRemovesIt() {
			Choose(tree.Nodes[0].Nodes[1]);
			Modal(() => Click(form, "miDataDelete_Click"));

			Assert.Equal("1개의 접수가 삭제되었습니다.", messages.Single());
			// Entry 1 is 설치, the only entry under 프로그래밍.
			Assert.Empty(Sql("SELECT * FROM Content WHERE sub_number = 1"));
			Assert.Equal(new[] {"C#"}, Names(tree.Nodes[0].Nodes));
		}

		[Fact]
		public void CutAndPasteMoveEntriesAndFolders() {
			Choose(tree.Nodes[0].Nodes[1]);
			Click(form, "miDataCut_Click");
			// Cutting removes the node from the tree at once, before any paste.
			Assert.Equal(new[] {"C#"}, Names(tree.Nodes[0].Nodes));
			// Only one cut may wait for its paste.
			Choose(tree.Nodes[0].Nodes[0]);
			Modal(() => Click(form, "miDataCut_Click"));
			Assert.Equal("이미 잘라낸 자료가 있습니다. 기존 자료를 붙여 넣기 후에 사용하시거나, 폴더 화면을 갱신해주십시오.", messages.Single());

			Choose(tree.Nodes[1]);
			Click(form, "miPaste_Click");
			// Pasting into 요리 moves entry 1 by setting its basic_number to 3, and clears the
			// waiting cut so the folder cut below is accepted.
			Assert.Equal(3L, Sql("SELECT basic_number FROM Content WHERE sub_number = 1").Single()[0]);

			Choose(tree.Nodes[0].Nodes[0]);
			Click(form, "miFolderCut_Click");
			Choose(tree.Nodes[1]);
			Click(form, "miPaste_Click");
			// Folder C#, number 2, now hangs under 요리 through tag 3.
			Assert.Equal(3L, Sql("SELECT tag FROM Basic WHERE number = 2").Single()[0]);

			Click(form, "miRefresh_Click");
			Assert.Equal(new[] {"프로그래밍", "요리"}, Names(tree.Nodes));
			Assert.Empty(tree.Nodes[0].Nodes);
			// Refresh rebuilds the tree from the database, with the moved folder listed ahead of
			// both entries.
			Assert.Equal(new[] {"C#", "설치", "김치"}, Names(tree.Nodes[1].Nodes));
		}

		[Fact]
		public void ViewOneFolderThenAllAgain() {
			Choose(tree.Nodes[1]);
			Click(form, "miViewPart_Click");
			Assert.Equal(new[] {"요리"}, Names(tree.Nodes));
			// The partial view also switches the tree's SelectMode to SubExpand.
			Assert.Equal("SubExpand", tree.SelectMode);

			// A folder added straight to the database appears once the full view reloads the
			// folders.
			Sql("INSERT INTO Basic (name, tag) VALUES ('여행', 0)");
			Click(form, "miViewTotal_Click");
			Assert.Equal(new[] {"프로그래밍", "요리", "여행"}, Names(tree.Nodes));
		}

		[Fact]
		public void RepairCompactsTheDatabaseUnlessTempIsLeft() {
			Modal(() => Click(form, "miRepair_Click"));
			// Each repair run yields two messages, so index 1 holds the first run's result and
			// index 3 the second's.
			Assert.Equal("데이터 베이스에 조각난 파일을 정리하여였습니다.", messages[1]);
			Assert.False(File.Exists("temp.mdb"));

			// A leftover temp.mdb makes the repair report something else and leaves the file as it
			// was.
			File.WriteAllText("temp.mdb", "left over");
			Modal(() => Click(form, "miRepair_Click"));
			Assert.NotEqual(messages[1], messages[3]);
			Assert.Equal("left over", File.ReadAllText("temp.mdb"));

			Click(form, "miRefresh_Click");
			// The database still loads after both runs.
			Assert.Equal(new[] {"C#", "설치"}, Names(tree.Nodes[0].Nodes));
		}

		[Fact]
		public void AboutOpens() {
			string sName = null;
			Modal(() => Click(form, "miAbout_Click"), f => {
				sName = Get<Label>(f, "lblName").Text;
				// Closing the dialog ends the modal step.
				f.Close();
			});
			Assert.Equal("자료 관리 프로그램", sName);
		}

		[Fact]
		public void HelpWithoutTheFileShowsTheError() {
			Modal(() => Click(form, "miHelpView_Click"));
			Assert.Equal("Cannot find the specified file", messages.Single());
		}

		[Fact]
		public void ExitEndsTheProgram() {
			Click(form, "miEnd_Click");
			// Exit disposes the main form.
			Assert.True(form.IsDisposed);
		}
	}
}
