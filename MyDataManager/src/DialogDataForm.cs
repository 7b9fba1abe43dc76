/*
 * Takes a title and keywords for a new entry in the folder whose node opened the dialog, and
 * inserts the entry through Binding. The constructor reads the folder number from the node's Tag.
 * btnOK_Click builds a ContentData whose memo is an empty HTML page, shows the message that
 * InsertContentDataName returns, and sets DialogResult to close the dialog. Cancel closes it
 * without inserting.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyDataManager {
	/// <summary>
	/// 자료의 제목과 Keywords를 받아 폴더에 새 자료를 추가하는 대화 상자입니다. 내용은 자료 변경으로
	/// 씁니다.
	/// </summary>
	public class DialogDataForm : System.Windows.Forms.Form {
		private int iLink;	//자료가 들어갈 폴더 번호
		private Binding binder; //Data binding
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblKeywords;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogDataForm(TreeNode tn) {
			InitializeComponent();

			binder = new Binding();
			// Tag must hold a boxed int folder number; any other type throws InvalidCastException
			// here.
			iLink = (int)tn.Tag;
			this.Text = tn.Text + " 폴더에 자료 추가";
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblKeywords = new System.Windows.Forms.Label();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(16, 20);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(64, 16);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "제목";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(88, 16);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(296, 21);
			this.txtTitle.TabIndex = 0;
			this.txtTitle.Text = "";
			// 
			// lblKeywords
			// 
			this.lblKeywords.Location = new System.Drawing.Point(16, 52);
			this.lblKeywords.Name = "lblKeywords";
			this.lblKeywords.Size = new System.Drawing.Size(64, 16);
			this.lblKeywords.TabIndex = 5;
			this.lblKeywords.Text = "Keywords";
			// 
			// txtKeywords
			// 
			this.txtKeywords.Location = new System.Drawing.Point(88, 48);
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.Size = new System.Drawing.Size(296, 21);
			this.txtKeywords.TabIndex = 1;
			this.txtKeywords.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(248, 84);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "확 인";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(320, 84);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "취 소";
			// 
			// DialogDataForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 120);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblTitle,
																		  this.txtTitle,
																		  this.lblKeywords,
																		  this.txtKeywords,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogDataForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DialogDataForm";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e) {
			// 빈 제목은 받지 않고 다시 입력하게 합니다.
			if(txtTitle.Text.Length == 0) {
				MessageBox.Show("자료 제목을 비우면 안됩니다.\n자료 제목을 입력해주십시오.", "자료 제목 오류");
				return;
			}
			ContentData cd = new ContentData();
			cd.Table = txtTitle.Text;
			cd.Search = txtKeywords.Text;
			// 내용은 빈 문서로 시작합니다. 나중에 읽을 때 null이 없어야 합니다.
			cd.Memo = "<HTML>\r\n<HEAD>\r\n<TITLE></TITLE>\r\n</HEAD>\r\n<BODY>\r\n<P>&nbsp;</P>\r\n</BODY>\r\n</HTML>\r\n";
			cd.Link = iLink;
			// The dialog closes with OK after the insert whatever message comes back, because the
			// result is only shown, not checked.
			MessageBox.Show(binder.InsertContentDataName(cd));
			this.DialogResult = DialogResult.OK;
		}
	}
}
