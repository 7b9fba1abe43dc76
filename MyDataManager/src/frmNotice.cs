/*
 * Shows a topmost, screen-centred tool window whose only content is a label filling it with a
 * saving message. It has no control box and no buttons, so whatever shows it is responsible for
 * closing it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyDataManager {
	/// <summary>
	/// 자료를 저장하는 동안 보이는 알림 창입니다.
	/// </summary>
	public class frmNotice : System.Windows.Forms.Form {
		private System.Windows.Forms.Label lblNotice;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNotice() {
			InitializeComponent();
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
			this.lblNotice = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNotice
			// 
			this.lblNotice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Size = new System.Drawing.Size(288, 64);
			this.lblNotice.TabIndex = 0;
			this.lblNotice.Text = "자료를 저장하고 있습니다.\n잠시만 기다려 주십시오.";
			this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmNotice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(288, 64);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblNotice});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmNotice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "자료 저장";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
