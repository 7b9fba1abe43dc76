/*
 * Edits one HTML document in two views: a visual DHTML edit control on the first tab, with a
 * toolbar above it, and a plain multiline text box of raw markup on the second. Each toolbar click
 * is routed by the button's string Tag to one ExecCommand call on the edit control. Switching tabs
 * copies the markup across, so the view being left becomes the source for the view being entered.
 * HTMLSource reads and writes only the edit control, so edits typed into the text box reach it
 * only after a switch back to the first tab. Locking sets the read-only state of both views and
 * the toolbar together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DHTMLEDLib;

namespace Brirelix {
public class TabEditor : System.Windows.Forms.UserControl {
	private bool bLock;
	private System.Windows.Forms.TabPage tabEdit;
	private System.Windows.Forms.TabPage tabHTML;
	/// <summary>
	/// Holds the raw markup for the second tab; MaxLength caps typed input at 65000 characters.
	/// </summary>
	private System.Windows.Forms.TextBox txtHTML;
	private System.Windows.Forms.TabControl tabMain;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.ToolBar editBar;
	private System.Windows.Forms.ToolBarButton toolBarButton1;
	private System.Windows.Forms.ToolBarButton toolBold;
	private System.Windows.Forms.ToolBarButton toolItalic;
	private System.Windows.Forms.ToolBarButton toolUnderline;
	private System.Windows.Forms.ToolBarButton toolBarButton2;
	private System.Windows.Forms.ToolBarButton toolCopy;
	private System.Windows.Forms.ToolBarButton toolCut;
	private System.Windows.Forms.ToolBarButton toolPaste;
	private System.Windows.Forms.ToolBarButton toolBarButton3;
	private System.Windows.Forms.ToolBarButton toolUndo;
	private System.Windows.Forms.ToolBarButton toolRedo;
	private System.Windows.Forms.ToolBarButton toolBarButton4;
	private System.Windows.Forms.ToolBarButton toolLink;
	private System.Windows.Forms.ToolBarButton toolDelink;
	private System.Windows.Forms.ToolBarButton toolBarButton5;
	private System.Windows.Forms.ToolBarButton toolFont;
	private System.Windows.Forms.ToolBarButton toolBarButton6;
	private System.Windows.Forms.ToolBarButton toolErase;
	private System.Windows.Forms.ToolBarButton toolBarButton7;
	private System.Windows.Forms.ToolBarButton toolLeft;
	private System.Windows.Forms.ToolBarButton toolCenter;
	private System.Windows.Forms.ToolBarButton toolRight;
	private System.Windows.Forms.ToolBarButton toolBarButton9;
	private System.Windows.Forms.ToolBarButton toolList;
	private System.Windows.Forms.ToolBarButton toolOList;
	private System.Windows.Forms.ToolBarButton toolBarButton11;
	private System.Windows.Forms.ToolBarButton toolBack;
	private System.Windows.Forms.ToolBarButton toolNext;
	private System.Windows.Forms.ImageList imageList;
	/// <summary>
	/// The ActiveX editor fills the panel below the toolbar, and its initial state is loaded from
	/// the "HTMLBox.OcxState" resource.
	/// </summary>
	private AxDHTMLEDLib.AxDHTMLEdit HTMLBox;
	private System.Windows.Forms.ToolBarButton toolImage;
	private System.ComponentModel.IContainer components;

	public TabEditor() {
		InitializeComponent();
	}

	/// <summary>
	/// The components container holds only imageList, since that is the one part created with it;
	/// child controls are disposed through the base class.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing ) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Each button's ImageIndex points into imageList's 16x16 strip, and each Tag string must match
	/// a case in editBar_ButtonClick, or a click does nothing. HTMLBox is wrapped in
	/// BeginInit/EndInit so that its ActiveX state and size are applied together.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabEditor));
		this.tabEdit = new System.Windows.Forms.TabPage();
		this.panel1 = new System.Windows.Forms.Panel();
		this.HTMLBox = new AxDHTMLEDLib.AxDHTMLEdit();
		this.editBar = new System.Windows.Forms.ToolBar();
		this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
		this.toolBold = new System.Windows.Forms.ToolBarButton();
		this.toolItalic = new System.Windows.Forms.ToolBarButton();
		this.toolUnderline = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
		this.toolCopy = new System.Windows.Forms.ToolBarButton();
		this.toolCut = new System.Windows.Forms.ToolBarButton();
		this.toolPaste = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
		this.toolUndo = new System.Windows.Forms.ToolBarButton();
		this.toolRedo = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
		this.toolLink = new System.Windows.Forms.ToolBarButton();
		this.toolDelink = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
		this.toolFont = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
		this.toolErase = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
		this.toolLeft = new System.Windows.Forms.ToolBarButton();
		this.toolCenter = new System.Windows.Forms.ToolBarButton();
		this.toolRight = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
		this.toolList = new System.Windows.Forms.ToolBarButton();
		this.toolOList = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
		this.toolBack = new System.Windows.Forms.ToolBarButton();
		this.toolNext = new System.Windows.Forms.ToolBarButton();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.tabHTML = new System.Windows.Forms.TabPage();
		this.txtHTML = new System.Windows.Forms.TextBox();
		this.tabMain = new System.Windows.Forms.TabControl();
		this.toolImage = new System.Windows.Forms.ToolBarButton();
		this.tabEdit.SuspendLayout();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.HTMLBox)).BeginInit();
		this.tabHTML.SuspendLayout();
		this.tabMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// tabEdit
		// 
		this.tabEdit.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.panel1});
		this.tabEdit.Location = new System.Drawing.Point(4, 4);
		this.tabEdit.Name = "tabEdit";
		this.tabEdit.Size = new System.Drawing.Size(768, 495);
		this.tabEdit.TabIndex = 0;
		this.tabEdit.Text = "편 집";
		// 
		// panel1
		// 
		this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																			 this.HTMLBox,
																			 this.editBar});
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(768, 495);
		this.panel1.TabIndex = 0;
		// 
		// HTMLBox
		// 
		this.HTMLBox.ContainingControl = this;
		this.HTMLBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.HTMLBox.Enabled = true;
		this.HTMLBox.Location = new System.Drawing.Point(0, 25);
		this.HTMLBox.Name = "HTMLBox";
		this.HTMLBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("HTMLBox.OcxState")));
		this.HTMLBox.Size = new System.Drawing.Size(768, 470);
		this.HTMLBox.TabIndex = 2;
		// 
		// editBar
		// 
		this.editBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																				   this.toolBarButton1,
																				   this.toolBold,
																				   this.toolItalic,
																				   this.toolUnderline,
																				   this.toolBarButton2,
																				   this.toolCopy,
																				   this.toolCut,
																				   this.toolPaste,
																				   this.toolBarButton3,
																				   this.toolUndo,
																				   this.toolRedo,
																				   this.toolBarButton4,
																				   this.toolImage,
																				   this.toolLink,
																				   this.toolDelink,
																				   this.toolBarButton5,
																				   this.toolFont,
																				   this.toolBarButton6,
																				   this.toolErase,
																				   this.toolBarButton7,
																				   this.toolLeft,
																				   this.toolCenter,
																				   this.toolRight,
																				   this.toolBarButton9,
																				   this.toolList,
																				   this.toolOList,
																				   this.toolBarButton11,
																				   this.toolBack,
																				   this.toolNext});
		this.editBar.DropDownArrows = true;
		this.editBar.ImageList = this.imageList;
		this.editBar.Name = "editBar";
		this.editBar.ShowToolTips = true;
		this.editBar.Size = new System.Drawing.Size(768, 25);
		this.editBar.TabIndex = 1;
		this.editBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
		this.editBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.editBar_ButtonClick);
		// 
		// toolBarButton1
		// 
		this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolBold
		// 
		this.toolBold.ImageIndex = 0;
		this.toolBold.Tag = "Bold";
		this.toolBold.ToolTipText = "진하게(Ctrl + B)";
		// 
		// toolItalic
		// 
		this.toolItalic.ImageIndex = 1;
		this.toolItalic.Tag = "Italic";
		this.toolItalic.ToolTipText = "이탤릭(Ctrl + I)";
		// 
		// toolUnderline
		// 
		this.toolUnderline.ImageIndex = 2;
		this.toolUnderline.Tag = "Underline";
		this.toolUnderline.ToolTipText = "밑줄(Ctrl + U)";
		// 
		// toolBarButton2
		// 
		this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolCopy
		// 
		this.toolCopy.ImageIndex = 3;
		this.toolCopy.Tag = "Copy";
		this.toolCopy.ToolTipText = "복사하기(Ctrl + C)";
		// 
		// toolCut
		// 
		this.toolCut.ImageIndex = 4;
		this.toolCut.Tag = "Cut";
		this.toolCut.ToolTipText = "자르기(Ctrl + X)";
		// 
		// toolPaste
		// 
		this.toolPaste.ImageIndex = 5;
		this.toolPaste.Tag = "Paste";
		this.toolPaste.ToolTipText = "붙여넣기(Ctrl + V)";
		// 
		// toolBarButton3
		// 
		this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolUndo
		// 
		this.toolUndo.ImageIndex = 6;
		this.toolUndo.Tag = "Undo";
		this.toolUndo.ToolTipText = "돌이킴(Ctrl + Z)";
		// 
		// toolRedo
		// 
		this.toolRedo.ImageIndex = 7;
		this.toolRedo.Tag = "Redo";
		this.toolRedo.ToolTipText = "되돌이킴(Alt + Z)";
		// 
		// toolBarButton4
		// 
		this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolLink
		// 
		this.toolLink.ImageIndex = 8;
		this.toolLink.Tag = "Link";
		this.toolLink.ToolTipText = "하이퍼링크";
		// 
		// toolDelink
		// 
		this.toolDelink.ImageIndex = 9;
		this.toolDelink.Tag = "Delink";
		this.toolDelink.ToolTipText = "하이퍼링크 취소";
		// 
		// toolBarButton5
		// 
		this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolFont
		// 
		this.toolFont.ImageIndex = 10;
		this.toolFont.Tag = "Font";
		this.toolFont.ToolTipText = "글꼴 및 색상";
		// 
		// toolBarButton6
		// 
		this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolErase
		// 
		this.toolErase.ImageIndex = 11;
		this.toolErase.Tag = "Erase";
		this.toolErase.ToolTipText = "글 속성 지우기";
		// 
		// toolBarButton7
		// 
		this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolLeft
		// 
		this.toolLeft.ImageIndex = 12;
		this.toolLeft.Tag = "Left";
		this.toolLeft.ToolTipText = "왼쪽 정렬";
		// 
		// toolCenter
		// 
		this.toolCenter.ImageIndex = 13;
		this.toolCenter.Tag = "Center";
		this.toolCenter.ToolTipText = "가운데 정렬";
		// 
		// toolRight
		// 
		this.toolRight.ImageIndex = 14;
		this.toolRight.Tag = "Right";
		this.toolRight.ToolTipText = "오른쪽 정렬";
		// 
		// toolBarButton9
		// 
		this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolList
		// 
		this.toolList.ImageIndex = 15;
		this.toolList.Tag = "List";
		this.toolList.ToolTipText = "점으로 된 목록";
		// 
		// toolOList
		// 
		this.toolOList.ImageIndex = 16;
		this.toolOList.Tag = "OList";
		this.toolOList.ToolTipText = "번호 목록";
		// 
		// toolBarButton11
		// 
		this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
		// 
		// toolBack
		// 
		this.toolBack.ImageIndex = 17;
		this.toolBack.Tag = "Back";
		this.toolBack.ToolTipText = "왼쪽으로 밀기";
		// 
		// toolNext
		// 
		this.toolNext.ImageIndex = 18;
		this.toolNext.Tag = "Next";
		this.toolNext.ToolTipText = "오른쪽으로 밀기";
		// 
		// imageList
		// 
		this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
		this.imageList.ImageSize = new System.Drawing.Size(16, 16);
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
		this.imageList.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// tabHTML
		// 
		this.tabHTML.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.txtHTML});
		this.tabHTML.Location = new System.Drawing.Point(4, 4);
		this.tabHTML.Name = "tabHTML";
		this.tabHTML.Size = new System.Drawing.Size(768, 495);
		this.tabHTML.TabIndex = 1;
		this.tabHTML.Text = "HTML 편집";
		// 
		// txtHTML
		// 
		this.txtHTML.Dock = System.Windows.Forms.DockStyle.Fill;
		this.txtHTML.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
		this.txtHTML.MaxLength = 65000;
		this.txtHTML.Multiline = true;
		this.txtHTML.Name = "txtHTML";
		this.txtHTML.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtHTML.Size = new System.Drawing.Size(768, 495);
		this.txtHTML.TabIndex = 0;
		this.txtHTML.Text = "";
		// 
		// tabMain
		// 
		this.tabMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
		this.tabMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.tabEdit,
																			  this.tabHTML});
		this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabMain.ItemSize = new System.Drawing.Size(48, 17);
		this.tabMain.Name = "tabMain";
		this.tabMain.SelectedIndex = 0;
		this.tabMain.Size = new System.Drawing.Size(776, 520);
		this.tabMain.TabIndex = 0;
		this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
		// 
		// toolImage
		// 
		this.toolImage.ImageIndex = 19;
		this.toolImage.Tag = "Image";
		this.toolImage.ToolTipText = "그림 삽입";
		// 
		// TabEditor
		// 
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.tabMain});
		this.Name = "TabEditor";
		this.Size = new System.Drawing.Size(776, 520);
		this.tabEdit.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.HTMLBox)).EndInit();
		this.tabHTML.ResumeLayout(false);
		this.tabMain.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	//============================================================================================== 도구 바 클릭 이벤트
	private void editBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
		// ExecCommand takes its argument by ref, so a placeholder object is passed; no command
		// here gives it a value.
		object o = new object();
		// Separators carry no Tag, so it is null for them and matches no case.
		switch((string)e.Button.Tag) {
			case "Bold":
				// 굵게
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_BOLD, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Italic":
				// 이탤릭
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_ITALIC, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Underline":
				// 밑줄
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_UNDERLINE, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Copy":
				// 복사
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_COPY, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Cut":
				// 잘라내기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_CUT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Paste":
				// 붙여넣기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_PASTE, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Undo":
				// 취소
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_UNDO, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Redo":
				// 반복
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_REDO, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Link":
				// 링크
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_HYPERLINK, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Delink":
				// 링크풀기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_UNLINK, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Font":
				// 글꼴
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_FONT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Erase":
				// 서식 지우기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_REMOVEFORMAT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Left":
				// 좌측정렬
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_JUSTIFYLEFT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Center":
				// 중앙정렬
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_JUSTIFYCENTER, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Right":
				// 우측정렬
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_JUSTIFYRIGHT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "List":
				// 글머리기호
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_UNORDERLIST, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Next":
				// 오른쪽으로 밀기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_INDENT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Back":
				// 왼쪽으로 밀기
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_OUTDENT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "OList":
				// 순서번호
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_ORDERLIST, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
			case "Image":
				// 그림삽입
				HTMLBox.ExecCommand(DHTMLEDITCMDID.DECMD_IMAGE, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref o);
				break;
		}
	}

	//============================================================================================== 잠금 설정
	public void Locking(bool bLock) {
		// Locking(true) puts the editor in browse mode, disables the whole toolbar and makes the
		// source box read-only. Tab switching still works, so a locked control can still show its
		// markup on the second tab. Locking(false) restores all three.
		switch(bLock) {
			case false:
				HTMLBox.BrowseMode = false;
				editBar.Enabled = true;
				txtHTML.ReadOnly = false;
				break;
			case true:
				HTMLBox.BrowseMode = true;
				editBar.Enabled = false;
				txtHTML.ReadOnly = true;
				break;
		}
	}

	//============================================================================================== 텝 컨트롤 처리
	private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e) {
		// Index 0 means the user has returned to the visual view, so the editor's document is
		// overwritten with the text box, and edits made in the source view win. Index 1 refreshes
		// the text box from the editor. There are only two tabs, so no other index reaches this
		// switch.
		switch(tabMain.SelectedIndex) {
			case 0:
				// 편집창
				HTMLBox.DocumentHTML = txtHTML.Text;
				break;
			case 1:
				// HTML 소스
				txtHTML.Text = HTMLBox.DocumentHTML;
				break;
		}
	}

	//============================================================================================== 속성 처리
	public string HTMLSource {
		get {
			// Read straight from the editor, so on the second tab this misses any unswitched edits
			// in the text box.
			return HTMLBox.DocumentHTML;
		}
		set {
			HTMLBox.DocumentHTML = value;
		}
	}

	//============================================================================================== 현재 탭이 편집상태인가
	public bool Safe {
		get {
			// True only on the visual tab, the one state where HTMLSource matches what the user
			// last edited.
			if(tabMain.SelectedIndex == 0) {
				return true;
			}
			else {
				return false;
			}
		}
	}

	public void ChangeTab(int iIndex) {
		// Setting SelectedIndex to a different value raises SelectedIndexChanged, so the same
		// markup copy runs as for a user click.
		tabMain.SelectedIndex = iIndex;
	}
}

}
