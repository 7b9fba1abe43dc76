/*
 * Asks for a folder name and inserts the folder through Binding.InsertBasicData under the parent
 * number in iTag. That number is 0 for a top-level folder, or the node's Tag when the dialog is
 * built from a TreeNode. An empty name is refused with a message. Otherwise the returned message
 * is shown and DialogResult becomes OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyDataManager {
	/// <summary>
	/// 폴더 이름을 받아 새 폴더를 추가하는 대화 상자입니다.
	/// </summary>
	public class DialogForm : System.Windows.Forms.Form {
		private int iTag;	//상위 폴더 번호 - 최상위 폴더는 0
		private Binding binder; //Data binding
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 최상위 폴더를 추가합니다.
		/// </summary>
		public DialogForm(string sTitle) {
			InitializeComponent();

			binder = new Binding();
			iTag = 0;
			this.Text = sTitle + " 추가";
		}

		/// <summary>
		/// tn 폴더 아래에 하위 폴더를 추가합니다.
		/// </summary>
		public DialogForm(TreeNode tn, int iMode) : this(tn.Text + " 폴더의 하위 폴더") {
			// This runs after the chained constructor, so it replaces the 0 that constructor set;
			// for example, a node tagged 4 gives iTag 4.
			iTag = (int)tn.Tag;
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(64, 16);
			this.lblName.TabIndex = 3;
			this.lblName.Text = "폴더 이름";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(88, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(216, 21);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(168, 52);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "확 인";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(240, 52);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "취 소";
			// 
			// DialogForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 88);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblName,
																		  this.txtName,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DialogForm";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e) {
			// 빈 이름은 받지 않고 다시 입력하게 합니다.
			if(txtName.Text.Length == 0) {
				MessageBox.Show("폴더 이름을 비우면 안됩니다.\n폴더 이름을 입력해주십시오.", "폴더 이름 오류");
				return;
			}
			MessageBox.Show(binder.InsertBasicData(txtName.Text, iTag));
			this.DialogResult = DialogResult.OK;
		}
	}
}
