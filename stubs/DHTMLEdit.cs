// Stand-in for the DHTML Editing ActiveX control (AxDHTMLEDLib.AxDHTMLEdit with the DHTMLEDLib
// enums), an HTML renderer and editor that does not exist here. It shows the document's HTML as
// editable text, and ExecCommand edits that text with the tags that each command stands for.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DHTMLEDLib {
	internal enum DHTMLEDITCMDID {
		DECMD_BOLD,
		DECMD_ITALIC,
		DECMD_UNDERLINE,
		DECMD_COPY,
		DECMD_CUT,
		DECMD_PASTE,
		DECMD_UNDO,
		DECMD_REDO,
		DECMD_HYPERLINK,
		DECMD_UNLINK,
		DECMD_FONT,
		DECMD_REMOVEFORMAT,
		DECMD_JUSTIFYLEFT,
		DECMD_JUSTIFYCENTER,
		DECMD_JUSTIFYRIGHT,
		DECMD_UNORDERLIST,
		DECMD_ORDERLIST,
		DECMD_INDENT,
		DECMD_OUTDENT,
		DECMD_IMAGE
	}

	internal enum OLECMDEXECOPT {
		OLECMDEXECOPT_DODEFAULT
	}
}

namespace AxDHTMLEDLib {
	using DHTMLEDLib;

	internal class AxDHTMLEdit : TextBox, ISupportInitialize {
		// What each formatting command writes in place of the selection, {0} being the selection.
		private static readonly Dictionary<DHTMLEDITCMDID, string> wrap = new Dictionary<DHTMLEDITCMDID, string> {
			{ DHTMLEDITCMDID.DECMD_BOLD, "<B>{0}</B>" },
			{ DHTMLEDITCMDID.DECMD_ITALIC, "<I>{0}</I>" },
			{ DHTMLEDITCMDID.DECMD_UNDERLINE, "<U>{0}</U>" },
			{ DHTMLEDITCMDID.DECMD_HYPERLINK, "<A HREF=\"{0}\">{0}</A>" },
			{ DHTMLEDITCMDID.DECMD_FONT, "<FONT FACE=\"굴림\">{0}</FONT>" },
			{ DHTMLEDITCMDID.DECMD_JUSTIFYLEFT, "<P ALIGN=\"left\">{0}</P>" },
			{ DHTMLEDITCMDID.DECMD_JUSTIFYCENTER, "<P ALIGN=\"center\">{0}</P>" },
			{ DHTMLEDITCMDID.DECMD_JUSTIFYRIGHT, "<P ALIGN=\"right\">{0}</P>" },
			{ DHTMLEDITCMDID.DECMD_UNORDERLIST, "<UL><LI>{0}</LI></UL>" },
			{ DHTMLEDITCMDID.DECMD_ORDERLIST, "<OL><LI>{0}</LI></OL>" },
			{ DHTMLEDITCMDID.DECMD_INDENT, "<BLOCKQUOTE>{0}</BLOCKQUOTE>" },
			{ DHTMLEDITCMDID.DECMD_IMAGE, "<IMG SRC=\"{0}\">" }
		};
		// The tags that unlink, erase format and outdent take out of the selection.
		private static readonly Dictionary<DHTMLEDITCMDID, string> strip = new Dictionary<DHTMLEDITCMDID, string> {
			{ DHTMLEDITCMDID.DECMD_UNLINK, "A" },
			{ DHTMLEDITCMDID.DECMD_REMOVEFORMAT, "B|I|U|FONT" },
			{ DHTMLEDITCMDID.DECMD_OUTDENT, "BLOCKQUOTE" }
		};
		private Stack undo = new Stack();
		private Stack redo = new Stack();
		private string lastText = "";

		public AxDHTMLEdit() {
			Multiline = true;
			ScrollBars = ScrollBars.Vertical;
		}

		public ContainerControl ContainingControl { get; set; }

		public AxHost.State OcxState { get; set; }

		public void BeginInit() {
		}

		public void EndInit() {
		}

		// A new document starts with no undo history.
		public string DocumentHTML {
			get {
				return Text;
			}
			set {
				Text = value;
				undo.Clear();
				redo.Clear();
			}
		}

		public bool BrowseMode {
			get {
				return ReadOnly;
			}
			set {
				ReadOnly = value;
			}
		}

		public void ExecCommand(DHTMLEDITCMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pVar) {
			switch(cmdID) {
				case DHTMLEDITCMDID.DECMD_COPY:
					Copy();
					return;
				case DHTMLEDITCMDID.DECMD_CUT:
					Cut();
					return;
				case DHTMLEDITCMDID.DECMD_PASTE:
					Paste();
					return;
				case DHTMLEDITCMDID.DECMD_UNDO:
					Step(undo, redo);
					return;
				case DHTMLEDITCMDID.DECMD_REDO:
					Step(redo, undo);
					return;
			}
			string sChanged;
			if(wrap.ContainsKey(cmdID)) {
				sChanged = string.Format(wrap[cmdID], SelectedText);
			}
			else {
				sChanged = Regex.Replace(SelectedText, "</?(" + strip[cmdID] + ")\\b[^>]*>", "", RegexOptions.IgnoreCase);
			}
			// The changed text stays selected, so that commands can follow one another.
			SelectedText = sChanged;
			Select(SelectionStart - sChanged.Length, sChanged.Length);
		}

		// Each change of the text can be undone, and each undo redone.
		protected override void OnTextChanged(System.EventArgs e) {
			if(Text != lastText) {
				undo.Push(lastText);
				redo.Clear();
				lastText = Text;
			}
			base.OnTextChanged(e);
		}

		private void Step(Stack from, Stack to) {
			if(from.Count == 0) {
				return;
			}
			to.Push(Text);
			lastText = (string)from.Pop();
			Text = lastText;
		}
	}
}
