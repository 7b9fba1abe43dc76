/*
 * Main window of a data manager. It shows a tree of folders and content items loaded through
 * Binding, with a TabEditor for an item's HTML and a search index box above it. Right-click
 * handling keeps mySelectedNode as the node that context-menu actions work on and switches the
 * SelectMode string, which the Popup handlers read to enable menu items. Editing starts in
 * miDataEdit_Click through ControlLocking(true) and is saved by btnOK_Click on a worker thread
 * that reads and updates the UI through Invoke. For HTML help conversion, check boxes collect
 * folders or items (chosen by bItem) into hash, which is passed to AlarmForm; tempNode carries a
 * cut node until it is pasted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Data.OleDb;
using Brirelix;
using JRO;
using System.Diagnostics;
using System.IO;

namespace MyDataManager
{
	public class frmMain : System.Windows.Forms.Form
	{
		
		#region defined variable
		//Some status flag for Execution Mode
		private Binding binder;  //데이터베이스용 클래스
		/// <summary>
		/// Set only by AddDataEvent, from the content's SubNumber.
		/// </summary>
		private int iSearch;   //자료 검색용 변수 - 초기화 필요없음
		/// <summary>
		/// Set by AddDataEvent and shown in the window title while in edit mode.
		/// </summary>
		private string sContentName; //데이터 항목명 - 초기화 필요없음

		/// <summary>
		/// True when check boxes select single items (ImageIndex 0), false when they select
		/// folders; it decides what AfterCheck stores and which HTML menu items are enabled.
		/// </summary>
		private bool bItem;	//파일에서 데이터로 여부
		/// <summary>
		/// Set just before the code unchecks a node itself, so the AfterCheck raised by that
		/// uncheck is skipped once and then reset.
		/// </summary>
		private bool bOut;	//재귀함수방지용

		/// <summary>
		/// Keyed by node Tag. Folder checks store the TreeNode as the value and item checks store
		/// the Tag, because AlarmForm gets different queues in the two modes. Hashtable.Add throws
		/// on a duplicate key, so it is cleared on view changes, refresh, cancel and after
		/// conversion.
		/// </summary>
		private System.Collections.Hashtable hash;  //폴더 체크용 해쉬테이블 초기화 필요
		#endregion


		#region define control

		private System.Windows.Forms.Splitter splitter1; //view용 트리와 데이터 영역 구분
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel upPanel;
		private System.Windows.Forms.TextBox txtIndex;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DirectoryTreeView treeDirectory;		//폴더 트리 컨트롤
		private System.Windows.Forms.StatusBar BarStatus;
		private System.Windows.Forms.ContextMenu contextFolder;
		private System.Windows.Forms.MenuItem miUpmost;
		private System.Windows.Forms.MenuItem miSubfolder;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem miDataAdd;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ContextMenu contextData;
		private System.Windows.Forms.MenuItem miDataEdit;
		private System.Windows.Forms.MenuItem miDataDelete;
		private System.Windows.Forms.MenuItem miFolderRename;
		private System.Windows.Forms.MenuItem miDataRename;
		private System.Windows.Forms.TreeNode mySelectedNode;	//폴더 트리에서 우측버튼 이벤트를 일반 이벤트가 처리 못하므로 강제로 선택함. 이것 안하면 폴더 이름바꾸기에서 상위 폴더 처리될 수 있음.
		private System.Windows.Forms.MenuItem miFolderDelete;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem miHTML;
		#endregion
		
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFolder;
		private System.Windows.Forms.MenuItem miSearch;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem miViewPart;
		private System.Windows.Forms.MenuItem miViewTotal;
		private System.Windows.Forms.StatusBarPanel barPanelText;
		private System.Windows.Forms.MenuItem miDataCut;
		/// <summary>
		/// Node removed by a cut and kept until pasted; while non-null, contextFolder_Popup
		/// disables cut and enables paste.
		/// </summary>
		private System.Windows.Forms.TreeNode tempNode;
		private System.Windows.Forms.MenuItem miPaste;
		private System.Windows.Forms.MenuItem miFolderCut;
		private System.Windows.Forms.MenuItem miRefresh;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem miTotalHTML;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem miPartialSelect;
		private System.Windows.Forms.MenuItem miPartialCancel;
		private System.Windows.Forms.MenuItem miHTMLPartial;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miItemSelect;
		private System.Windows.Forms.MenuItem miItemHTML;
		private System.Windows.Forms.MenuItem miItemCancel;
		private System.Windows.Forms.MenuItem miHelpView;
		private System.Windows.Forms.MenuItem miHTMLMenu;
		private TabEditor goodEditor;

		/// <summary>
		/// Notice form shown while UpdateBoard saves and hidden from the UI thread when the save is
		/// done.
		/// </summary>
		private frmNotice TempForm;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miEnd;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem miRepair;

		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			InitializeComponent();
			// binder must exist before TreeMake, which queries it; the window then starts in
			// browse mode with the editor locked.
			binder = new Binding();
			treeDirectory.SelectMode = "Full";

			TreeMake();
			ControlLocking(false);

			hash = new System.Collections.Hashtable();

			bItem = false;
			
			TempForm = new frmNotice();


		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				if(components!=null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Architecture
		/// <summary>
		/// Designer layout: the tree is docked left, then a splitter, the keyword panel on top and
		/// the editor filling the rest of mainPanel.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainPanel = new System.Windows.Forms.Panel();
			this.goodEditor = new Brirelix.TabEditor();
			this.upPanel = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtIndex = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeDirectory = new MyDataManager.DirectoryTreeView();
			this.BarStatus = new System.Windows.Forms.StatusBar();
			this.barPanelText = new System.Windows.Forms.StatusBarPanel();
			this.contextFolder = new System.Windows.Forms.ContextMenu();
			this.miDataAdd = new System.Windows.Forms.MenuItem();
			this.miPaste = new System.Windows.Forms.MenuItem();
			this.miFolderCut = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miSubfolder = new System.Windows.Forms.MenuItem();
			this.miUpmost = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.miFolderRename = new System.Windows.Forms.MenuItem();
			this.miFolderDelete = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.miViewPart = new System.Windows.Forms.MenuItem();
			this.miViewTotal = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miHTML = new System.Windows.Forms.MenuItem();
			this.contextData = new System.Windows.Forms.ContextMenu();
			this.miDataEdit = new System.Windows.Forms.MenuItem();
			this.miDataRename = new System.Windows.Forms.MenuItem();
			this.miDataCut = new System.Windows.Forms.MenuItem();
			this.miDataDelete = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFolder = new System.Windows.Forms.MenuItem();
			this.miRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.miSearch = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miEnd = new System.Windows.Forms.MenuItem();
			this.miHTMLMenu = new System.Windows.Forms.MenuItem();
			this.miTotalHTML = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.miPartialSelect = new System.Windows.Forms.MenuItem();
			this.miHTMLPartial = new System.Windows.Forms.MenuItem();
			this.miPartialCancel = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miItemSelect = new System.Windows.Forms.MenuItem();
			this.miItemHTML = new System.Windows.Forms.MenuItem();
			this.miItemCancel = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelpView = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.miRepair = new System.Windows.Forms.MenuItem();
			this.mainPanel.SuspendLayout();
			this.upPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barPanelText)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.goodEditor,
																					this.upPanel,
																					this.splitter1,
																					this.treeDirectory});
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(944, 466);
			this.mainPanel.TabIndex = 1;
			// 
			// goodEditor
			// 
			this.goodEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.goodEditor.HTMLSource = "<HTML>\r\n<HEAD>\r\n<META NAME=\"GENERATOR\" Content=\"Microsoft DHTML Editing Control\">\r\n<TIT" +
				"LE></TITLE>\r\n</HEAD>\r\n<BODY>\r\n<P>&nbsp;</P>\r\n</BODY>\r\n</HTML>\r\n";
			this.goodEditor.Location = new System.Drawing.Point(173, 48);
			this.goodEditor.Name = "goodEditor";
			this.goodEditor.Size = new System.Drawing.Size(771, 418);
			this.goodEditor.TabIndex = 4;
			// 
			// upPanel
			// 
			this.upPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.btnCancel,
																				  this.btnOK,
																				  this.label1,
																				  this.txtIndex});
			this.upPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.upPanel.Location = new System.Drawing.Point(173, 0);
			this.upPanel.Name = "upPanel";
			this.upPanel.Size = new System.Drawing.Size(771, 48);
			this.upPanel.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(696, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "취 소";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(632, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.TabStop = false;
			this.btnOK.Text = "완 료";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Key Word";
			// 
			// txtIndex
			// 
			this.txtIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtIndex.Location = new System.Drawing.Point(80, 13);
			this.txtIndex.MaxLength = 0;
			this.txtIndex.Name = "txtIndex";
			this.txtIndex.Size = new System.Drawing.Size(528, 21);
			this.txtIndex.TabIndex = 0;
			this.txtIndex.Text = "";
			this.txtIndex.Enter += new System.EventHandler(this.txtIndex_Enter);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Desktop;
			this.splitter1.Location = new System.Drawing.Point(168, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 466);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// treeDirectory
			// 
			this.treeDirectory.AllowDrop = true;
			this.treeDirectory.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeDirectory.Name = "treeDirectory";
			this.treeDirectory.OnlyQue = null;
			this.treeDirectory.SelectMode = null;
			this.treeDirectory.Size = new System.Drawing.Size(168, 466);
			this.treeDirectory.TabIndex = 0;
			this.treeDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeDirectory_MouseDown);
			this.treeDirectory.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDirectory_AfterCheck);
			this.treeDirectory.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeDirectory_AfterLabelEdit);
			this.treeDirectory.MouseEnter += new System.EventHandler(this.treeDirectory_MouseEnter);
			this.treeDirectory.DoubleClick += new System.EventHandler(this.treeDirectory_DoubleClick);
			this.treeDirectory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeDirectory_MouseUp);
			this.treeDirectory.MouseLeave += new System.EventHandler(this.treeDirectory_MouseLeave);
			// 
			// BarStatus
			// 
			this.BarStatus.Location = new System.Drawing.Point(0, 466);
			this.BarStatus.Name = "BarStatus";
			this.BarStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.barPanelText});
			this.BarStatus.ShowPanels = true;
			this.BarStatus.Size = new System.Drawing.Size(944, 22);
			this.BarStatus.TabIndex = 2;
			// 
			// barPanelText
			// 
			this.barPanelText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.barPanelText.Width = 928;
			// 
			// contextFolder
			// 
			this.contextFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miDataAdd,
																						  this.miPaste,
																						  this.miFolderCut,
																						  this.menuItem5,
																						  this.miSubfolder,
																						  this.miUpmost,
																						  this.menuItem7,
																						  this.miFolderRename,
																						  this.miFolderDelete,
																						  this.menuItem3,
																						  this.miViewPart,
																						  this.miViewTotal,
																						  this.menuItem4,
																						  this.miHTML});
			this.contextFolder.Popup += new System.EventHandler(this.contextFolder_Popup);
			// 
			// miDataAdd
			// 
			this.miDataAdd.Index = 0;
			this.miDataAdd.Text = "자료 추가";
			this.miDataAdd.Click += new System.EventHandler(this.miDataAdd_Click);
			// 
			// miPaste
			// 
			this.miPaste.Index = 1;
			this.miPaste.Text = "붙여넣기";
			this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
			// 
			// miFolderCut
			// 
			this.miFolderCut.Index = 2;
			this.miFolderCut.Text = "잘라내기";
			this.miFolderCut.Click += new System.EventHandler(this.miFolderCut_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// miSubfolder
			// 
			this.miSubfolder.Index = 4;
			this.miSubfolder.Text = "하위 폴더 추가";
			this.miSubfolder.Click += new System.EventHandler(this.miSubfolder_Click);
			// 
			// miUpmost
			// 
			this.miUpmost.Index = 5;
			this.miUpmost.Text = "최상위 폴더 추가";
			this.miUpmost.Click += new System.EventHandler(this.miUpmost_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 6;
			this.menuItem7.Text = "-";
			// 
			// miFolderRename
			// 
			this.miFolderRename.Index = 7;
			this.miFolderRename.Text = "폴더 이름 바꾸기";
			this.miFolderRename.Click += new System.EventHandler(this.miFolderRename_Click);
			// 
			// miFolderDelete
			// 
			this.miFolderDelete.Index = 8;
			this.miFolderDelete.Text = "폴더 삭제";
			this.miFolderDelete.Click += new System.EventHandler(this.miFolderDelete_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 9;
			this.menuItem3.Text = "-";
			// 
			// miViewPart
			// 
			this.miViewPart.Index = 10;
			this.miViewPart.Text = "선택 폴더만 보기";
			this.miViewPart.Click += new System.EventHandler(this.miViewPart_Click);
			// 
			// miViewTotal
			// 
			this.miViewTotal.Index = 11;
			this.miViewTotal.Text = "전체 폴더 보기";
			this.miViewTotal.Click += new System.EventHandler(this.miViewTotal_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 12;
			this.menuItem4.Text = "-";
			// 
			// miHTML
			// 
			this.miHTML.Index = 13;
			this.miHTML.Text = "Html 도움말 소스 만들기";
			this.miHTML.Click += new System.EventHandler(this.miHTML_Click);
			// 
			// contextData
			// 
			this.contextData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miDataEdit,
																						this.miDataRename,
																						this.miDataCut,
																						this.miDataDelete});
			// 
			// miDataEdit
			// 
			this.miDataEdit.Index = 0;
			this.miDataEdit.Text = "자료 변경";
			this.miDataEdit.Click += new System.EventHandler(this.miDataEdit_Click);
			// 
			// miDataRename
			// 
			this.miDataRename.Index = 1;
			this.miDataRename.Text = "자료 이름 바꾸기";
			this.miDataRename.Click += new System.EventHandler(this.miDataRename_Click);
			// 
			// miDataCut
			// 
			this.miDataCut.Index = 2;
			this.miDataCut.Text = "잘라내기";
			this.miDataCut.Click += new System.EventHandler(this.miDataCut_Click);
			// 
			// miDataDelete
			// 
			this.miDataDelete.Index = 3;
			this.miDataDelete.Text = "자료 삭제";
			this.miDataDelete.Click += new System.EventHandler(this.miDataDelete_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFolder,
																					 this.miHTMLMenu,
																					 this.miHelp});
			// 
			// miFolder
			// 
			this.miFolder.Index = 0;
			this.miFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miRefresh,
																					 this.menuItem6,
																					 this.miSearch,
																					 this.menuItem1,
																					 this.miEnd});
			this.miFolder.Text = "데이터 관리(&F)";
			this.miFolder.Click += new System.EventHandler(this.miSearch_Click);
			// 
			// miRefresh
			// 
			this.miRefresh.Index = 0;
			this.miRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.miRefresh.Text = "폴더 새로 고침(F5)";
			this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// miSearch
			// 
			this.miSearch.Index = 2;
			this.miSearch.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.miSearch.Text = "자료 검색";
			this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// miEnd
			// 
			this.miEnd.Index = 4;
			this.miEnd.Text = "종료";
			this.miEnd.Click += new System.EventHandler(this.miEnd_Click);
			// 
			// miHTMLMenu
			// 
			this.miHTMLMenu.Index = 1;
			this.miHTMLMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miTotalHTML,
																						this.menuItem10,
																						this.miPartialSelect,
																						this.miHTMLPartial,
																						this.miPartialCancel,
																						this.menuItem2,
																						this.miItemSelect,
																						this.miItemHTML,
																						this.miItemCancel});
			this.miHTMLMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
			this.miHTMLMenu.Text = "HTML 도움말 Source 전환";
			this.miHTMLMenu.Popup += new System.EventHandler(this.miHTMLMenu_Popup);
			// 
			// miTotalHTML
			// 
			this.miTotalHTML.Index = 0;
			this.miTotalHTML.Text = "전체 폴더 HTML 도움말 Source 전환";
			this.miTotalHTML.Click += new System.EventHandler(this.miTotalHTML_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			// miPartialSelect
			// 
			this.miPartialSelect.Index = 2;
			this.miPartialSelect.Text = "부분 폴더 선택";
			this.miPartialSelect.Click += new System.EventHandler(this.miPartialSelect_Click);
			// 
			// miHTMLPartial
			// 
			this.miHTMLPartial.Index = 3;
			this.miHTMLPartial.Text = "선택 폴더 HTML 도움말 Source 전환";
			this.miHTMLPartial.Click += new System.EventHandler(this.miHTMLPartial_Click);
			// 
			// miPartialCancel
			// 
			this.miPartialCancel.Index = 4;
			this.miPartialCancel.Text = "부분 폴더 선택 취소";
			this.miPartialCancel.Click += new System.EventHandler(this.miPartialCancel_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.Text = "-";
			// 
			// miItemSelect
			// 
			this.miItemSelect.Index = 6;
			this.miItemSelect.Text = "자료 선택";
			this.miItemSelect.Click += new System.EventHandler(this.miItemSelect_Click);
			// 
			// miItemHTML
			// 
			this.miItemHTML.Index = 7;
			this.miItemHTML.Text = "선택 자료 HTML 도움말 Source 전환";
			this.miItemHTML.Click += new System.EventHandler(this.miItemHTML_Click);
			// 
			// miItemCancel
			// 
			this.miItemCancel.Index = 8;
			this.miItemCancel.Text = "자료 선택 취소";
			this.miItemCancel.Click += new System.EventHandler(this.miItemCancel_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 2;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miHelpView,
																				   this.miAbout,
																				   this.menuItem8,
																				   this.miRepair});
			this.miHelp.Text = "도움말(&H)";
			// 
			// miHelpView
			// 
			this.miHelpView.Index = 0;
			this.miHelpView.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miHelpView.Text = "도움말 열기";
			this.miHelpView.Click += new System.EventHandler(this.miHelpView_Click);
			// 
			// miAbout
			// 
			this.miAbout.Index = 1;
			this.miAbout.Text = "About(&A)";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// miRepair
			// 
			this.miRepair.Index = 3;
			this.miRepair.Text = "데이터 조각 모음";
			this.miRepair.Click += new System.EventHandler(this.miRepair_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(944, 488);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mainPanel,
																		  this.BarStatus});
			this.Dock = System.Windows.Forms.DockStyle.Left;
			this.Menu = this.mainMenu;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "자료 관리 프로그램";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.mainPanel.ResumeLayout(false);
			this.upPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barPanelText)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Tree Make
		private void TreeMake()
		{
			// Full mode lists every top-level folder, fetched as SearchBasic(0).
			treeDirectory.SelectMode = "Full";
			Queue q = binder.SearchBasic(0);
			treeDirectory.RefreshTree(q);
		}
		
		private void TreeMake(int iNumber)
		{
			// Shows only the subtree for this folder number; the caller sets SelectMode first, as
			// miViewPart_Click sets "SubExpand".
			Queue q = binder.SearchBasicByNumber(iNumber);
			treeDirectory.RefreshTree(q);
		}
		#endregion
		#region Contect menu Function
		private void treeDirectory_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right)
			{
				// No context menu while check boxes are shown for HTML selection.
				if(treeDirectory.CheckBoxes) return;
				if(mySelectedNode!=null)
				{
				
					// A node is targeted, so any "-None" suffix is dropped and contextFolder_Popup
					// enables the node actions again.
					if(treeDirectory.SelectMode == "Full-None")
						treeDirectory.SelectMode = "Full";
					else if(treeDirectory.SelectMode == "SubExpand-None")
						treeDirectory.SelectMode = "SubExpand";

					MakeContextMenuText(mySelectedNode);

				}
				else
				{

					// No node under the click: the "-None" suffix makes the popup allow only
					// adding a top-level folder, and the folder menu opens at a fixed offset from
					// the tree.
					if(treeDirectory.SelectMode == "Full")
						treeDirectory.SelectMode = "Full-None";
					else if(treeDirectory.SelectMode == "SubExpand")
						treeDirectory.SelectMode = "SubExpand-None";

					contextFolder.Show(this, new Point(treeDirectory.Top +25, treeDirectory.Left + 25));
					return;
				}
				// ImageIndex 0 marks a content item throughout this form; any other index is a
				// folder.
				if(mySelectedNode.ImageIndex==0)
					contextData.Show(this, new Point(mySelectedNode.Bounds.Left +15, mySelectedNode.Bounds.Top +9));
				else
					contextFolder.Show(this, new Point(mySelectedNode.Bounds.Left +15, mySelectedNode.Bounds.Top +9));
			}
		}

		private void MakeContextMenuText(System.Windows.Forms.TreeNode tn)
		{
			// Relabels only the menu that will open, putting the node's text into each item.
			if(tn.ImageIndex==0)
			{
				miDataEdit.Text = tn.Text + " 자료 수정";
				miDataDelete.Text = tn.Text + " 자료 삭제";
				miDataRename.Text = tn.Text + " 자료 이름 바꾸기";
			}
			else
			{
				miDataAdd.Text = tn.Text + " 폴더에 새 자료 추가";
				miFolderDelete.Text = tn.Text + " 폴더 삭제";
				miFolderRename.Text = tn.Text + " 폴더 이름 바꾸기";
				miSubfolder.Text = tn.Text + " 폴더에 하위 폴더 만들기";
				miHTML.Text = tn.Text + " 폴더 HTML 도움말 Source 만들기";
			}

		}
		#endregion
		public static void Main()
		{
			System.Windows.Forms.Application.Run(new frmMain());
		}

		#region mouse Event
		private void treeDirectory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if(e.Button==MouseButtons.Right)
			{
				// A right click does not change the TreeView selection, so the node under the
				// cursor is selected here; if there is none, the current selection (possibly null)
				// is kept.
				mySelectedNode = treeDirectory.GetNodeAt(e.X, e.Y);
				if(mySelectedNode == null)
					mySelectedNode = treeDirectory.SelectedNode;
				else
					treeDirectory.SelectedNode = mySelectedNode;
				
			}
		}

		#region contextFolder
		private void miFolderRename_Click(object sender, System.EventArgs e)
		{
			if(mySelectedNode!=null)
			{
				// Label editing is turned on only when asked for; the new name is checked and
				// saved in treeDirectory_AfterLabelEdit.
				this.treeDirectory.LabelEdit = true;
				mySelectedNode.BeginEdit();
			}
			else
				MessageBox.Show("폴더가 선택되지 않았습니다.", "Invalid selection");

		}
		private void miDataRename_Click(object sender, System.EventArgs e)
		{
			if(mySelectedNode!=null)
			{
				this.treeDirectory.LabelEdit = true;
				mySelectedNode.BeginEdit();
			}
			else
				MessageBox.Show("폴더나 자료가 선택되지 않았습니다.","선택 무효");

		}

		/// <summary>
		/// Label is null when the edit ended with no change, and then nothing happens. An empty
		/// label, or one with a forbidden character (for example "a/b", where IndexOfAny returns
		/// 1), cancels the edit and reopens it. A valid label is saved by Tag and the string binder
		/// returns is shown.
		/// </summary>
		private void treeDirectory_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if(e.Label!=null)
			if(e.Label.Length > 0)
			{
			
				if(e.Label.IndexOfAny(new char[] {'"','<','>','\\','/'}) == -1)
				{
					// Stop editing without canceling the label change.
					e.Node.EndEdit(false);
					if(e.Node.ImageIndex==0)
			
						MessageBox.Show(binder.UpdateContentData((int)e.Node.Tag, e.Label));
					else
						MessageBox.Show(binder.UpdateBasicData((int)e.Node.Tag, e.Label));

				}
				else
				{
					/* Cancel the label edit action, inform the user, and 
					   place the node in edit mode again. */
					e.CancelEdit = true;
					MessageBox.Show("Invalid tree node label.\n" +
						"The invalid characters are: '\"','<', '>', '\\', '/'",
						"Node Label Edit");
					e.Node.BeginEdit();
				}
			}
			else
			{
				/* Cancel the label edit action, inform the user, and 
				   place the node in edit mode again. */
				e.CancelEdit = true;
				MessageBox.Show("폴더 및 자료 제목을 비우면 안됩니다..\n 폴더 및 자료 제목을 확인해주십시오.",
					"폴더 및 자료 제목 오류");
				e.Node.BeginEdit();
			}
		}

		private void miUpmost_Click(object sender, System.EventArgs e)
		{

			
			// The tree is rebuilt whatever the dialog returns; OK also brings back Full mode.
			DialogForm dlg = new DialogForm("최상위 폴더");
			switch(dlg.ShowDialog())
			{
				case DialogResult.OK:
					
					this.treeDirectory.SelectMode = "Full";
					break;
				case DialogResult.Cancel:
					break;
				default:
					break;
			
			}
			TreeMake();
		}

		private void miSubfolder_Click(object sender, System.EventArgs e)
		{

			
			// After the dialog, whatever its result, the node's children are reloaded, and
			// collapsing then expanding redraws them.
			DialogForm dlg = new DialogForm(mySelectedNode, 1);
			switch(dlg.ShowDialog())
			{
				case DialogResult.OK:
											break;
				case DialogResult.Cancel:

					break;
				default:
					break;
			
			}
			
			this.treeDirectory.AddDirectories(mySelectedNode);
			this.mySelectedNode.Collapse();
			this.mySelectedNode.Expand();
		}

		private void miFolderDelete_Click(object sender, System.EventArgs e)
		{
		
			DialogResult dr = MessageBox.Show("선택한 폴더에 포함된 모든 자료 및 하위 폴더가 삭제됩니다.\n폴더를 삭제하시겠습니까?", "진행상황 자료 삭제",MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(dr== DialogResult.No) return;
			// Mode 0 of AlarmForm does the deletion after the Yes answer; the full tree is
			// reloaded afterwards.
			AlarmForm af = new AlarmForm(mySelectedNode.Text + " 폴더 자료 삭제", mySelectedNode, 0);
			af.ShowDialog();
			
			TreeMake();
		}

		private void miHTML_Click(object sender, System.EventArgs e)
		{
			// Mode 1 of AlarmForm converts this folder to HTML help source.
			AlarmForm af = new AlarmForm(mySelectedNode.Text + " 폴더 HTML Source 변화", mySelectedNode, 1);
			af.ShowDialog();
			TreeMake();
		}
		#endregion
		#region contextData
		private void miDataEdit_Click(object sender, System.EventArgs e)
		{
			// Loads the item by its Tag into the index box and the editor's first tab. The queue
			// must hold SubNumber before Table, the order AddDataEvent dequeues them.
			ContentData cd = binder.SearchContent((int)treeDirectory.SelectedNode.Tag);
			txtIndex.Text = cd.Search;
			goodEditor.ChangeTab(0);
			goodEditor.HTMLSource = cd.Memo;
			AddDataEvent(new Queue(new object[] {cd.SubNumber, cd.Table}), EventArgs.Empty);

			ControlLocking(true);
		}

		private void miDataDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes by the item's Tag, shows binder's message and reloads the full tree.
			MessageBox.Show(binder.DeleteContentDataByNumber((int)mySelectedNode.Tag));


			TreeMake();
		}
		#endregion

		private void miSearch_Click(object sender, System.EventArgs e)
		{
			Search search = new Search();
			search.ShowDialog();
		}

		#region contextTreeView
		private void miViewPart_Click(object sender, System.EventArgs e)
		{
			this.treeDirectory.SelectMode = "SubExpand";
			// The partial view uses this folder's number as the root; old checks refer to nodes
			// that no longer exist, so hash is cleared.
			TreeMake((int)mySelectedNode.Tag);
			hash.Clear();
		}

		private void miViewTotal_Click(object sender, System.EventArgs e)
		{
			this.treeDirectory.SelectMode = "Full";
			TreeMake();
			hash.Clear();
		}

		private void treeDirectory_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

			// Skips the event raised by the uncheck below, then resets the flag.
			if(bOut)
			{
				bOut = false;
				return;
			}
			if(!bItem)//폴더 선택일 때
			{
				// In folder mode a checked item is unchecked again, with a notice; unchecking an
				// item needs no action.
				if(e.Node.ImageIndex==0)//폴더 선택 상태에서 아이템을 선택했을 때
				{
					if(e.Node.Checked)
					{
						MessageBox.Show("폴더만 부분 선택이 됩니다. 자료의 경우는 선택되지 않습니다.\n선택한 자료는 상위 폴더가 선택되지 않은 경우 HTML 도움말 Source로 전환되지 않습니다.");
						bOut = true;
						e.Node.Checked = false;
					}
					return;
				}
				// Folders keep the node itself so the conversion gets their names and numbers.
				if(e.Node.Checked)//폴더 선택일 때 폴더 선택하는 경우
					hash.Add(e.Node.Tag,e.Node);
				else
					hash.Remove(e.Node.Tag);
				return;
			}
			else//데이터 선택일 때
			{
				// In item mode a checked folder is unchecked again, with a notice.
				if(e.Node.ImageIndex!=0)//데이터 선택일 때 폴더 선택한 경우
				{
					if(e.Node.Checked)
					{
						MessageBox.Show("개별 자료만 선택이 됩니다.폴더의 경우는 선택되지 않습니다.");
						bOut = true;
						e.Node.Checked = false;
					}
					return;
				}
				
				// Items keep only their Tag, which the item conversion uses.
				if(e.Node.Checked)
					hash.Add(e.Node.Tag,e.Node.Tag);
				else
					hash.Remove(e.Node.Tag);
			}
			
		}
		#endregion
		#region general mouse event
		private void treeDirectory_MouseEnter(object sender, System.EventArgs e)
		{
			barPanelText.Text = "마우스 오른쪽 버튼을 누르면 메뉴가 나타납니다.";
		}

		private void treeDirectory_MouseLeave(object sender, System.EventArgs e)
		{
			barPanelText.Text = "";
		}

		private void txtIndex_Enter(object sender, System.EventArgs e)
		{
			barPanelText.Text = "검색에 사용될 인덱스입니다. PDA에서 사용하실 분은 복수의 인덱스를 입력할 때는 ';'로 구분하여 주십시오.";
		}
		#endregion
		#region data cut/paste/folder cut
		private void miDataCut_Click(object sender, System.EventArgs e)
		{
			// Only one cut node is held at a time; the node leaves the tree here, but the database
			// changes only on paste.
			if(tempNode!=null)
				MessageBox.Show("이미 잘라낸 자료가 있습니다. 기존 자료를 붙여 넣기 후에 사용하시거나, 폴더 화면을 갱신해주십시오.");
			else
			{
				tempNode = mySelectedNode;
				tempNode.Remove();
			}

		}

		private void miPaste_Click(object sender, System.EventArgs e)
		{
		
			// Reattaches the cut node under the target folder, then stores the target's Tag as its
			// new parent using the update that matches the node kind; the returned message is not
			// shown.
			mySelectedNode.Nodes.Add(tempNode);
			mySelectedNode.Expand();
			string s;
			if(tempNode.ImageIndex==0)
				s = binder.UpdateContentData((int)tempNode.Tag, (int)mySelectedNode.Tag);
			else
				s = binder.UpdateBasicData((int)tempNode.Tag, (int)mySelectedNode.Tag);
			tempNode = null;
		}

		private void miFolderCut_Click(object sender, System.EventArgs e)
		{
			// Folders are cut like items; contextFolder_Popup disables this item while tempNode is
			// set.
			if(mySelectedNode==null) return;
			tempNode = mySelectedNode;
			tempNode.Remove();
		}
		#endregion

		#endregion

		//컨트롤 가능 여부 변수
		private void ControlLocking(bool bCheck)//False - 일반 검색 상태, True - 데이터 수정 상태
		{
			// false is browse mode: the editor is locked, the index is read-only and the menus
			// work. true is edit mode: the tree shrinks to 5 pixels and the splitter and menus are
			// disabled, so the selected item cannot change while it is being edited.
			if(!bCheck)
			{
				this.btnOK.Enabled = false;
				this.btnCancel.Enabled = false;
				
				this.txtIndex.ReadOnly = true;
				this.txtIndex.BackColor = Color.White;
				goodEditor.Locking(true);
				this.treeDirectory.Width = 170;
				this.splitter1.Enabled = true;
				this.miFolder.Enabled = true;
				miHTMLMenu.Enabled = true;
				miHelp.Enabled = true;
				this.Text = "자료 관리 프로그램";
			}
			else if(bCheck)
			{
							
				this.btnOK.Enabled = true;
				this.btnCancel.Enabled = true;
				

				
				this.txtIndex.ReadOnly = false;
				goodEditor.Locking(false);
				this.treeDirectory.Width = 5;
				this.splitter1.Enabled = false;
				this.miFolder.Enabled = false;
				miHTMLMenu.Enabled = false;
				miHelp.Enabled = false;
				this.Text = sContentName + " 자료 편집_ 편집 모드.";
				txtIndex.Focus();
			}
		}
		
		private void miDataAdd_Click(object sender, System.EventArgs e)
		{

			// Whatever the dialog returns, the folder's children are reloaded and the folder is
			// expanded to show any new item.
			DialogDataForm dlg = new DialogDataForm(mySelectedNode);
			switch(dlg.ShowDialog())
			{
				case DialogResult.OK:
					break;
				case DialogResult.Cancel:
					break;
				default:
					break;
			
			}
			
			this.treeDirectory.AddDirectories(mySelectedNode);
			mySelectedNode.Expand();
		}

		#region private Data Update Method
		
		//자료 검색 컨트롤용
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Reloads the stored item into both fields, dropping unsaved edits, then returns to
			// browse mode.
			ContentData cd = binder.SearchContent((int)mySelectedNode.Tag);
			txtIndex.Text = cd.Search;
			goodEditor.ChangeTab(0);
			goodEditor.HTMLSource = cd.Memo;
			
			ControlLocking(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Safe is false while the editor shows raw HTML, and saving is refused then.
			if(!(goodEditor.Safe))//HTML 소스를 보고 있을 시에 자료 업데이트 되지 않음.
			{
				MessageBox.Show("HTML 편집상태에서는 자료가 저장되지 않습니다.");
				return;
			}

			// The form stays disabled until UpdateBoard's last Invoke enables it again, so no
			// second save can start.
			this.Enabled = false;
			this.TempForm.Show();

			Thread t = new Thread(new ThreadStart(UpdateBoard));
			t.Start();

		}

		/// <summary>
		/// Runs on the worker thread started by btnOK_Click. The ContentData is filled on the UI
		/// thread, the database update runs here, and the result is shown back on the UI thread.
		/// Parent.Tag is read, so the selected node has to have a parent folder.
		/// </summary>
		private void UpdateBoard()
		{
			//자료 업데이트용
			Thread.Sleep(50);
			ContentData cd = new ContentData();
			// The controls belong to the UI thread, so they are read, and the result shown, there;
			// hiding a form from another thread hangs.
			this.Invoke((MethodInvoker)delegate
			{
				cd.SubNumber = (int)mySelectedNode.Tag;
				cd.Search = this.txtIndex.Text;
				cd.Memo = goodEditor.HTMLSource;
				cd.Link = (int)mySelectedNode.Parent.Tag;
			});
			string sResult = binder.UpdateContentData(cd);

			this.Invoke((MethodInvoker)delegate
			{
				MessageBox.Show(sResult);
				this.Enabled = true;
				this.TempForm.Hide();
				ControlLocking(false);
			});
		}

		#endregion
		/// <summary>
		/// sender must be a Queue holding an int and then a string; other contents make the casts
		/// throw.
		/// </summary>
		private void AddDataEvent(object sender,EventArgs e)
		{
			//자료 검색용 데이터 컨트롤용
			Queue q = (Queue)sender;
			iSearch = (int)q.Dequeue();
			sContentName = (string)q.Dequeue();  
		}

		private void treeDirectory_DoubleClick(object sender, System.EventArgs e)
		{
			if(treeDirectory.SelectedNode==null)
				return;
			// A double click only shows an item; it does not enter edit mode, and folders are
			// ignored.
			if(treeDirectory.SelectedNode.ImageIndex==0)
			{
				ContentData cd = binder.SearchContent((int)treeDirectory.SelectedNode.Tag);
				txtIndex.Text = cd.Search;
				goodEditor.ChangeTab(0);
				goodEditor.HTMLSource = cd.Memo;

			}
		}

		private void contextFolder_Popup(object sender, System.EventArgs e)
		{
			// While a node is cut, pasting is offered and a second cut is not.
			if(tempNode!=null)
			{
				miFolderCut.Enabled = false;
				miPaste.Enabled = true;
			}
			else
			{
				miFolderCut.Enabled = true;
				miPaste.Enabled = false;

			}
			// The mode also decides what is enabled: "-None" modes allow only a new top-level
			// folder, "SubExpand" offers a return to the full view, and only "Full" allows cut or
			// paste.
			switch(treeDirectory.SelectMode)
			{
				case "Full":

					miUpmost.Enabled = true;
					miSubfolder.Enabled = true;
					miHTML.Enabled = true;
					miDataAdd.Enabled = true;
					miFolderDelete.Enabled = true;
					miFolderRename.Enabled = true;
					miViewTotal.Enabled = false;
					miViewPart.Enabled = true;

					break;
				case "Full-None":
					miUpmost.Enabled = true;
					miSubfolder.Enabled = false;
					miHTML.Enabled = false;
					miDataAdd.Enabled = false;
					miFolderDelete.Enabled = false;
					miFolderRename.Enabled = false;
					miViewTotal.Enabled = false;
					miViewPart.Enabled = false;

					miFolderCut.Enabled = false;
					miPaste.Enabled = false;
					break;
				case "SubExpand":
					miUpmost.Enabled = true;
					miSubfolder.Enabled = true;
					miHTML.Enabled = true;
					miDataAdd.Enabled = true;
					miFolderDelete.Enabled = true;
					miFolderRename.Enabled = true;
					miViewTotal.Enabled = true;
					miViewPart.Enabled = false;			
					miFolderCut.Enabled = false;
					miPaste.Enabled = false;
					break;
				case "SubExpand-None":
					miUpmost.Enabled = true;
					miSubfolder.Enabled = false;
					miHTML.Enabled = false;
					miDataAdd.Enabled = false;
					miFolderDelete.Enabled = false;
					miFolderRename.Enabled = false;
					miViewTotal.Enabled = false;
					miViewPart.Enabled = false;
					miFolderCut.Enabled = false;
					miPaste.Enabled = false;
					break;
			}
		}

		private void miRefresh_Click(object sender, System.EventArgs e)
		{
			TreeMake();
			// The reloaded nodes are unchecked, and a cut node is back in its place.
			hash.Clear();
			tempNode = null;
		}

		private void miAbout_Click(object sender, System.EventArgs e)
		{
			About ab = new About();
			ab.ShowDialog();
		}
		#region HTML Source change zone
		private void miTotalHTML_Click(object sender, System.EventArgs e)
		{
			// Every top-level folder becomes a TreeNode (image 1, selected image 2, Tag = number),
			// the same kind of node partial folder selection passes to AlarmForm.
			Queue q = binder.SearchBasic(0);
			int iCount = q.Count;
			if(iCount>0)
			{
				Queue q2 = new Queue();
				for(int i=0;i<iCount;i++)
				{
					BasicData bd = ((BasicData)q.Dequeue());
					TreeNode tm = new TreeNode(bd.Name,1,2);
					tm.Tag = bd.Number;
					q2.Enqueue(tm);
				}
				AlarmForm af = new AlarmForm("폴더 선택 HTML Source 변화", q2);
				af.ShowDialog();
			}
			else
					MessageBox.Show("HTML 도움말 파일로 전환될 내용이 없습니다.");

		}

		private void miPartialCancel_Click(object sender, System.EventArgs e)
		{
			hash.Clear();
			treeDirectory.CheckBoxes = false;
		}

		private void miPartialSelect_Click(object sender, System.EventArgs e)
		{
			// Turns on folder check mode; AfterCheck fills hash from here.
			treeDirectory.CheckBoxes = true;
			bItem = false;
		}

		private void miHTMLPartial_Click(object sender, System.EventArgs e)
		{
			Queue q = new Queue();
			
			// In folder mode the values are TreeNodes; the tree is reloaded after conversion
			// because the check boxes are gone.
			System.Collections.IDictionaryEnumerator id = hash.GetEnumerator();
			while(id.MoveNext())
				q.Enqueue(id.Value);
			AlarmForm af = new AlarmForm("부분 폴더 선택 HTML Source 변화", q);
			af.ShowDialog();
			treeDirectory.CheckBoxes = false;
			hash.Clear();
			
			TreeMake();
		}

		private void miItemSelect_Click(object sender, System.EventArgs e)
		{
			treeDirectory.CheckBoxes = true;
			bItem = true;
		}

		private void miItemCancel_Click(object sender, System.EventArgs e)
		{
			treeDirectory.CheckBoxes = false;
			bItem = false;
			hash.Clear();
		}

		private void miItemHTML_Click(object sender, System.EventArgs e)
		{
			Queue q = new Queue();
			
			// In item mode the values are Tags, and the extra string argument starts AlarmForm's
			// item conversion.
			System.Collections.IDictionaryEnumerator id = hash.GetEnumerator();
			while(id.MoveNext())
				q.Enqueue(id.Value);
			AlarmForm af = new AlarmForm("전체 폴더 HTML Source 변화", q, "아이템");
			af.ShowDialog();
			treeDirectory.CheckBoxes = false;
			bItem = false;
			hash.Clear();
			TreeMake();
		}

		#endregion

		private void miHelpView_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Looks for the help file in the process's current directory; a failure from
				// Process.Start is shown as a message.
				Process.Start(Path.Combine(Environment.CurrentDirectory,"help.chm"));
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		private void miHTMLMenu_Popup(object sender, System.EventArgs e)
		{
			// With no check boxes, only the two select commands apply; otherwise bItem decides
			// which pair of convert and cancel commands is enabled.
			if(!treeDirectory.CheckBoxes)
			{
				miPartialSelect.Enabled = true;
				miItemSelect.Enabled = true;
				miHTMLPartial.Enabled = false;
				miPartialCancel.Enabled = false;
				miItemHTML.Enabled = false;
				miItemCancel.Enabled = false;
			}
			else
			{
				if(bItem)
				{
					miPartialSelect.Enabled = false;
					miItemSelect.Enabled = false;
					
					miHTMLPartial.Enabled = false;
					miPartialCancel.Enabled = false;
					miItemHTML.Enabled = true;
					miItemCancel.Enabled = true;

				}
				else
				{
					miPartialSelect.Enabled = false;
					miItemSelect.Enabled = false;
					miHTMLPartial.Enabled = true;
					miPartialCancel.Enabled = true;
					miItemHTML.Enabled = false;
					miItemCancel.Enabled = false;
				}
			}

		}

		private void miEnd_Click(object sender, System.EventArgs e)
		{
			// Disposing the main form closes it, which ends Application.Run in Main.
			this.Dispose();
		}

		private void miRepair_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("데이터 파일 조각 모음 결과가 나타날 때까지 기다리셔야 합니다.\n그 전에 프로그램을 종료하면 데이터를 모두 잃어버리게 됩니다.\n만약에 대비해서 MyDataManager.mdb파일을 다른 곳에 복사본을 저장 후에 진행하십시오.", "데이터 파일 조각 모음", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			// binder.Backup runs on the UI thread, so the window waits until its result message
			// appears.
			if(dr==DialogResult.Yes)
				MessageBox.Show(binder.Backup());
		}
	}
		
}
