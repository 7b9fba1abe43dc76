using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyDataManager {
	/// <summary>
	/// 폴더 삭제나 HTML 도움말 Source 전환을 보이자마자 실행하고, 그 결과를 보여주는 창입니다.
	/// </summary>
	public class AlarmForm : System.Windows.Forms.Form {
		private TreeNode node;	//삭제할 폴더
		private Queue que;	//전환할 폴더 TreeNode 또는 자료 번호
		private int iMode;	//0 - 폴더 삭제, 1 - HTML 도움말 Source 전환
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Button btnClose;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// iMode 0은 tn 폴더를 하위 폴더 및 자료와 함께 삭제하고, 1은 tn 폴더를 전환합니다.
		/// </summary>
		public AlarmForm(string sTitle, TreeNode tn, int iMode) : this(sTitle, new Queue(new TreeNode[] {tn})) {
			node = tn;
			this.iMode = iMode;
		}

		/// <summary>
		/// 큐에 담긴 폴더 TreeNode들(Tag = 폴더 번호)을 전환합니다.
		/// </summary>
		public AlarmForm(string sTitle, Queue q) {
			InitializeComponent();

			que = q;
			iMode = 1;
			this.Text = sTitle;
		}

		/// <summary>
		/// 큐에 담긴 자료 번호들을 전환합니다. sWord는 "아이템"이든 "Item"이든 같습니다.
		/// </summary>
		public AlarmForm(string sTitle, Queue q, string sWord) : this(sTitle, q) {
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
			this.lblResult = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(16, 16);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(320, 48);
			this.lblResult.TabIndex = 1;
			this.lblResult.Text = "작업 중입니다. 잠시만 기다려 주십시오.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(272, 72);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(64, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "닫 기";
			// 
			// AlarmForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(352, 108);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblResult,
																		  this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlarmForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AlarmForm";
			this.Shown += new System.EventHandler(this.AlarmForm_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		private void AlarmForm_Shown(object sender, System.EventArgs e) {
			lblResult.Refresh();
			DirectoryTreeView tree = new DirectoryTreeView();
			try {
				if(iMode == 0) {
					lblResult.Text = DeleteFolder(tree);
				}
				else {
					tree.MakeHtml(que);
					lblResult.Text = "MyData 폴더에 HTML 도움말 Source를 만들었습니다.";
				}
			}
			catch(Exception expt) {
				lblResult.Text = expt.Message;
			}
			tree.Dispose();
		}

		/// <summary>
		/// 폴더와 그 아래의 모든 폴더에서 자료와 하위 폴더를 지운 다음 폴더 자신을 지웁니다.
		/// </summary>
		private string DeleteFolder(DirectoryTreeView tree) {
			Binding binder = new Binding();
			tree.OnlyQue = new Queue();
			tree.OnlyQue.Enqueue(node.Tag);
			tree.AddFolder(node);

			int iFolder = 0;
			int iContent = 0;
			int iReturn;
			foreach(int iNumber in tree.OnlyQue) {
				iReturn = binder.DeleteContentDataByTag(iNumber);
				if(iReturn == 10000) {
					return "자료를 삭제하지 못했습니다.";
				}
				iContent += iReturn;
				iReturn = binder.DeleteFolderByTag(iNumber);
				if(iReturn == 100000) {
					return "하위 폴더를 삭제하지 못했습니다.";
				}
				iFolder += iReturn;
			}
			iReturn = binder.DeleteFolderByNumber((int)node.Tag);
			if(iReturn == 50000) {
				return "폴더를 삭제하지 못했습니다.";
			}
			return (iFolder + iReturn) + "개의 폴더와 " + iContent + "개의 자료가 삭제되었습니다.";
		}
	}
}
