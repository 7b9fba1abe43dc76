/*
 * A search form: the user picks title or keywords, types text and presses the search button, and
 * the `Binding` field's `SearchArrayContent` fills a `Queue` of `ContentData` results. The results
 * become list rows, each tagged with its record number. Clicking a row looks that number up again
 * and loads its `Memo` into the HTML editor. Column clicks re-sort the list, and the convert
 * button hands the numbers of checked rows to an `AlarmForm` dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace MyDataManager {
	/// <summary>
	/// Search에 대한 요약 설명입니다.
	/// </summary>
	public class Search : System.Windows.Forms.Form {
		private bool bAscending;
		private System.Windows.Forms.Panel panelFull;
		private System.Windows.Forms.TextBox txtSearch;		
		private System.Windows.Forms.RadioButton radioName;
		private System.Windows.Forms.RadioButton radioKeywords;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView lstView;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelUp;
		private System.Windows.Forms.Button btnSearch;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Binding binder; //Data binding
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chKeywords;
		private System.Windows.Forms.Button btnConvert;
		private Brirelix.TabEditor goodEditor;

		public Search() {
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// The first column click flips this to false, so that first click sorts descending.
			bAscending = true;
			binder = new Binding();
			goodEditor.Locking(true);
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {
			this.panelFull = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.lstView = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chKeywords = new System.Windows.Forms.ColumnHeader();
			this.panelUp = new System.Windows.Forms.Panel();
			this.btnConvert = new System.Windows.Forms.Button();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.radioName = new System.Windows.Forms.RadioButton();
			this.radioKeywords = new System.Windows.Forms.RadioButton();
			this.btnSearch = new System.Windows.Forms.Button();
			this.goodEditor = new Brirelix.TabEditor();
			this.panelFull.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelUp.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFull
			// 
			this.panelFull.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.goodEditor,
																					this.splitter1,
																					this.panelLeft,
																					this.panelUp});
			this.panelFull.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFull.Name = "panelFull";
			this.panelFull.Size = new System.Drawing.Size(936, 581);
			this.panelFull.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(304, 56);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 525);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lstView});
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 56);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(304, 525);
			this.panelLeft.TabIndex = 1;
			// 
			// lstView
			// 
			this.lstView.AllowColumnReorder = true;
			this.lstView.CheckBoxes = true;
			this.lstView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.chName,
																					  this.chKeywords});
			this.lstView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstView.MultiSelect = false;
			this.lstView.Name = "lstView";
			this.lstView.Size = new System.Drawing.Size(304, 525);
			this.lstView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstView.TabIndex = 23;
			this.lstView.TabStop = false;
			this.lstView.View = System.Windows.Forms.View.Details;
			// Mono's ListView raises Click only on a row's text; MouseUp comes on every click.
			this.lstView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstView_Click);
			this.lstView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstView_ColumnClick);
			// 
			// chName
			// 
			this.chName.Text = "제목";
			this.chName.Width = 150;
			// 
			// chKeywords
			// 
			this.chKeywords.Text = "Keywords";
			this.chKeywords.Width = 150;
			// 
			// panelUp
			// 
			this.panelUp.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.btnConvert,
																				  this.txtSearch,
																				  this.radioName,
																				  this.radioKeywords,
																				  this.btnSearch});
			this.panelUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUp.Name = "panelUp";
			this.panelUp.Size = new System.Drawing.Size(936, 56);
			this.panelUp.TabIndex = 0;
			// 
			// btnConvert
			// 
			this.btnConvert.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.btnConvert.Location = new System.Drawing.Point(848, 16);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.Size = new System.Drawing.Size(64, 24);
			this.btnConvert.TabIndex = 3;
			this.btnConvert.Text = "Convert";
			this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(280, 16);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(440, 21);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Text = "";
			// 
			// radioName
			// 
			this.radioName.Location = new System.Drawing.Point(20, 16);
			this.radioName.Name = "radioName";
			this.radioName.Size = new System.Drawing.Size(108, 24);
			this.radioName.TabIndex = 29;
			this.radioName.Text = "제목으로 검색";
			// 
			// radioKeywords
			// 
			this.radioKeywords.Location = new System.Drawing.Point(156, 16);
			this.radioKeywords.Name = "radioKeywords";
			this.radioKeywords.Size = new System.Drawing.Size(124, 24);
			this.radioKeywords.TabIndex = 28;
			this.radioKeywords.Text = "Keywords로 검색";
			// 
			// btnSearch
			// 
			this.btnSearch.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.btnSearch.Location = new System.Drawing.Point(744, 16);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(64, 24);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "검 색";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// goodEditor
			// 
			this.goodEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.goodEditor.HTMLSource = "<HTML>\r\n<HEAD>\r\n<META NAME=\"GENERATOR\" Content=\"Microsoft DHTML Editing Control\">\r\n<TITLE></TITLE>\r\n</HEAD>\r\n<BODY>\r\n<P>&nbsp;</P>\r\n</BODY>\r\n</HTML>\r\n";
			this.goodEditor.Location = new System.Drawing.Point(309, 56);
			this.goodEditor.Name = "goodEditor";
			this.goodEditor.Size = new System.Drawing.Size(627, 525);
			this.goodEditor.TabIndex = 3;
			// 
			// Search
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(936, 581);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelFull});
			this.Name = "Search";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search";
			this.panelFull.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelUp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Empty text returns with no message. Neither radio button starts checked, so a search
			// type must be chosen first.
			if(txtSearch.Text.Length == 0) return;
			if(radioName.Checked) {
				try{
					Queue q = binder.SearchArrayContent(txtSearch.Text, "ContentName");
					MakeListView(q);
				}
				catch(Exception expt) {
					MessageBox.Show(expt.Message);
				}
			}
			else if(radioKeywords.Checked) {
				try{
					Queue q = binder.SearchArrayContent(txtSearch.Text, "Keywords");
					MakeListView(q);
				}
				catch(Exception expt) {
					MessageBox.Show(expt.Message);
				}
			}
			else
				MessageBox.Show("검색 조건을 설정하여 주십시오.");
		}

		private void MakeListView(Queue que) {
			lstView.Items.Clear();
			ContentData one_dt;
			// The count is read once because each `Dequeue` shrinks `que.Count`. Testing
			// `que.Count` in the loop would stop halfway, e.g. after 3 of 6 items. The caller's
			// queue ends up empty.
			int queCount = que.Count;
			for(int i=0; i<queCount; i++) {
				one_dt = (ContentData)que.Dequeue();
				ListViewItem item = new ListViewItem(one_dt.Table);
				item.SubItems.Add(one_dt.Search);
				// `lstView_Click` casts this tag back to int and `btnConvert_Click` enqueues it,
				// so it must be the record number.
				item.Tag = one_dt.SubNumber;
				lstView.Items.Add(item);
			}
		}

		private void lstView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			// Each column click reverses the order, even when the clicked column differs from the
			// last one.
			bAscending = bAscending ? false : true;
			SortColumn(e.Column);
		}

		public void SortColumn(int iColumn) {
			ListViewComparer Sorter = new ListViewComparer();			
			if(this.bAscending)
				Sorter.Ascending = true;
			else
				Sorter.Ascending = false;
			try {
				// The comparer sorts numerically only if every cell in the column parses as an
				// Int32; otherwise, including any exception here, it compares text.
				foreach(ListViewItem item in lstView.Items) {
					Convert.ToInt32(item.SubItems[iColumn].Text.ToUpper().Trim());
				}
				Sorter.bNumeric = true;
			}
			catch {
				Sorter.bNumeric = false;
			}
			Sorter.Column = iColumn;
			// Assigning a comparer to `ListViewItemSorter` sorts the items right away.
			lstView.ListViewItemSorter = Sorter;
		}

		private void lstView_Click(object sender, System.EventArgs e) {
			// Nothing happens when no row has focus.
			if(lstView.FocusedItem != null) {
				ListViewItem item = lstView.FocusedItem;
				int	subNo = (int) item.Tag;
				ContentData contData = binder.SearchContent(subNo);
				// The editor switches to its first tab before the memo HTML is loaded.
				goodEditor.ChangeTab(0);
				goodEditor.HTMLSource = contData.Memo;
			}
		}

		private void btnConvert_Click(object sender, System.EventArgs e)
		{
			Queue q = new Queue();
			// Only checked rows are sent, in their current display order.
			foreach(ListViewItem item in lstView.Items)
				if(item.Checked)
					q.Enqueue(item.Tag);
			AlarmForm aForm = new AlarmForm("자료 선택 HTML Source 변화", q, "Item");
			aForm.ShowDialog();
			// A form shown with `ShowDialog` is not disposed when it closes, so it is disposed
			// here.
			aForm.Dispose();
		}
	}
}
