/*
 * A TreeView that shows records from Binding: folder nodes (images 1 and 2) come from BasicData,
 * leaf nodes (image 0) come from ContentData, and each node's Tag holds an int record number.
 * RefreshTree builds the root nodes and AddDirectories fills one level of children. When a node
 * opens, OnBeforeExpand fills the next level, so nodes show an expand arrow one level ahead.
 * MakeHtml writes HTML Help sources under MyData. It resets three shared StringBuilders that the
 * private helpers append to, so those helpers only work inside a MakeHtml call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MyDataManager
{
	public class DirectoryTreeView : TreeView
	{
		/// <summary>
		/// Filled by AddFolder and must be assigned through OnlyQue before AddFolder runs.
		/// </summary>
		private Queue onlyQue;	//Only directory
		private string selectionMode;	//SelectMode
		/// <summary>
		/// Project, contents and index text, recreated at the start of each MakeHtml.
		/// </summary>
		private StringBuilder strHHP;
		private StringBuilder strHHC;
		private StringBuilder strHHK;

		public DirectoryTreeView()
		{
			// Image order matters: index 0 marks content leaves, which AddDirectories skips, while
			// 1 and 2 are the closed and open folder images.
			this.ImageList = new ImageList();
			this.ImageList.Images.Add(new Bitmap(this.GetType(), "35FLOPPY.BMP"));
			this.ImageList.Images.Add(new Bitmap(this.GetType(), "CLSDFOLD.BMP"));
			this.ImageList.Images.Add(new Bitmap(this.GetType(), "OPENFOLD.BMP"));
		}

		/// <summary>
		/// Dequeues every item, so the caller's queue is left empty; each root gets its children at
		/// once so it shows an expand arrow.
		/// </summary>
		public void RefreshTree(Queue que)
		{
			this.BeginUpdate();
			this.Nodes.Clear();
			// The count is taken before the loop because each Dequeue lowers Count.
			int  queCount = que.Count;
			for( int  i=0;i<queCount;i++) 
			{
				BasicData bData = (BasicData)que.Dequeue();
				TreeNode tn = new TreeNode(bData.Name,1,2);
				tn.Tag = bData.Number;
				this.Nodes.Add(tn);
				AddDirectories(tn);				
			}
			
			this.EndUpdate();
		}

		public void AddDirectories(TreeNode tn)
		{
			// Leaf nodes carry a SubNumber rather than a parent number, so they are never searched
			// for children.
			if (tn.ImageIndex==0) return;
			Binding clsBinding = new Binding();
		
			// Clearing first lets a node be reloaded on every expand without duplicate children.
			tn.Nodes.Clear();

			int  pNumber;
			pNumber = (int)tn.Tag;
			
			Queue que = clsBinding.SearchBasic(pNumber);
			int queCount = que.Count;
			for(int i=0;i<queCount;i++)
			{
				BasicData bData = (BasicData)que.Dequeue();
				TreeNode ctn = new TreeNode(bData.Name,1,2);
				ctn.Tag = bData.Number;
				tn.Nodes.Add(ctn);
			}
			// Content entries are added after subfolders, tagged with their SubNumber.
			que = clsBinding.SearchArrayContent(pNumber);
			queCount = que.Count;
			for(int i=0;i<queCount;i++)
			{
				ContentData ccData = (ContentData)que.Dequeue();
				TreeNode ctn = new TreeNode(ccData.Table,0,0);
				ctn.Tag = ccData.SubNumber;
				tn.Nodes.Add(ctn);
			}
		}
		
		/// <summary>
		/// The expanded node's children already exist, so each one gets its own children loaded.
		/// For example, opening A with child B loads B's children, so B now shows an expand arrow.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs tvcea)
		{	
			base.OnBeforeExpand (tvcea);
			this.BeginUpdate();
			foreach(TreeNode tnn in tvcea.Node.Nodes) 
				AddDirectories(tnn);
			this.EndUpdate();

		}
		
		/// <summary>
		/// Walks every descendant folder depth-first and enqueues each number, but not tn's own
		/// number, into onlyQue; the nodes it creates are never attached to the tree.
		/// </summary>
		public void AddFolder(TreeNode tn)
		{
			Binding clsBinding = new Binding();
		
			tn.Nodes.Clear();

			int  pNumber;
			pNumber = (int)tn.Tag;
			
			Queue que = clsBinding.SearchBasic(pNumber);
			int queCount = que.Count;
			for(int i=0;i<queCount;i++)
			{
				BasicData bData = (BasicData)que.Dequeue();
				TreeNode ctn = new TreeNode(bData.Name,1,2);
				ctn.Tag = bData.Number;
				onlyQue.Enqueue(ctn.Tag);
				AddFolder(ctn);
			}

		}
		public Queue OnlyQue		{get{ return onlyQue;}	set{ onlyQue = value;}	}
		public string SelectMode	{get{ return selectionMode;} set { selectionMode = value;} }		
		
		/// <summary>
		/// Each queued item is either an int entry number or a TreeNode whose Tag is an int; the
		/// queue is consumed.
		/// </summary>
		public void MakeHtml(Queue tempQue)
		{
			int queCount = tempQue.Count;
			strHHP = new StringBuilder();
			if(queCount == 1)
				strHHP.Append("[OPTIONS]\nBinary TOC=Yes\nCompatibility=1.1 or later\nCompiled file=MyData.chm\nContents file=index.hhc\nDefault topic=index.htm\nDisplay compile progress=No\nFull-text search=Yes\nIndex file=Index.hhk\nLanguage=0x412 한국어\nTitle=My Data\n\n\n[FILES]\nindex.htm");
			else
				strHHP.Append("[OPTIONS]\nBinary TOC=Yes\nCompatibility=1.1 or later\nCompiled file=MyData.chm\nContents file=index.hhc\nDefault topic=index.htm\nDisplay compile progress=No\nFull-text search=Yes\nIndex file=Index.hhk\nLanguage=0x412 한국어\nTitle=My Data\n\n\n[FILES]\nindex.htm");
			
			strHHK = new StringBuilder();
			strHHK.Append("<!DOCTYPE HTML PUBLIC \"-//IETF//DTD HTML//EN\">\n<HTML>\n<HEAD>\n<meta name=\"GENERATOR\" content=\"Microsoft&reg; HTML Help Workshop 4.1\">\n<!-- Sitemap 1.0 -->\n</HEAD><BODY>\n<UL>\n");
			
			strHHC = new StringBuilder();
			strHHC.Append("<!DOCTYPE HTML PUBLIC \"-//IETF//DTD HTML//EN\">\n<HTML>\n<HEAD>\n<meta name=\"GENERATOR\" content=\"Microsoft&reg; HTML Help Workshop 4.1\">\n<!-- Sitemap 1.0 -->\n</HEAD><BODY>\n<OBJECT type=\"text/site properties\">\n<param name=\"ImageType\" value=\"Folder\">\n</OBJECT>\n<UL>\n");
			
			// The pages are written under the current directory, into MyData.
			Directory.CreateDirectory("MyData");
			for(int i = 0;i < queCount;i++)
			{
				// Entry numbers, from an entry selection, are written as single pages.
				object item = tempQue.Dequeue();
				if(item is int)
					MakeIndexContent(new Binding().SearchContent((int)item));
				else
					AddHTMLDirectory((TreeNode)item);
			}

			// The closing tags go on after every entry so the nested lists stay balanced.
			strHHK.Append("\n</UL>\n</BODY></HTML>");
			strHHC.Append("\n</UL>\n</BODY></HTML>");
			// Placed after the [FILES] list that MakeIndexContent extended.
			strHHP.Append("\n\n[INFOTYPES]\n\n");
			
			// Existing files are overwritten, because append is false.
			StreamWriter streamWriter = new StreamWriter("MyData\\index.hhk", false, Encoding.Default);
			streamWriter.AutoFlush = true;
			streamWriter.Write(strHHK.ToString());
			streamWriter.Close();

			streamWriter = new StreamWriter("MyData\\index.hhc", false, Encoding.Default);
			streamWriter.AutoFlush = true;
			streamWriter.Write(strHHC.ToString());
			streamWriter.Close();

			streamWriter = new StreamWriter("MyData\\index.hhp", false, Encoding.Default);
			streamWriter.AutoFlush = true;
			streamWriter.Write(strHHP.ToString());
			streamWriter.Close();

		}
		
		/// <summary>
		/// For folder 5 holding subfolder 7 with entry 12, the contents get a heading for 5, then a
		/// &lt;UL&gt; holding a heading for 7, then a &lt;UL&gt; holding 12.htm. Subfolders always
		/// come before pages.
		/// </summary>
		private void AddHTMLDirectory(TreeNode tn)
		{
			Binding clsBinding = new Binding();
			int pNumber = (int)tn.Tag;
			Queue que = clsBinding.SearchBasic(pNumber);
			int queCount = que.Count;
			if(queCount == 0)
			{
				MakeContentFolder(tn.Text);
				strHHC.Append("<UL>\n");
				que = clsBinding.SearchArrayContent(pNumber);
				queCount = que.Count;
				for(int j = 0;j < queCount;j++)
				{
					ContentData contentData = (ContentData)que.Dequeue();
					MakeIndexContent(contentData);
				}
				strHHC.Append("</UL>\n");
			}
			else
			{
				MakeContentFolder(tn.Text);
				strHHC.Append("<UL>\n");
				// The new nodes below are never added to tn; they only carry Name and Number into
				// the recursion.
				tn.Nodes.Clear();
				for(int i = 0;i < queCount;i++)
				{
					BasicData basicData = (BasicData)que.Dequeue();
					TreeNode treeNode = new TreeNode(basicData.Name,1,2);
					treeNode.Tag = basicData.Number;
					AddHTMLDirectory(treeNode);
				}
				que = clsBinding.SearchArrayContent(pNumber);
				queCount = que.Count;
				for(int i = 0;i < queCount;i++)
				{
					ContentData contentData = (ContentData)que.Dequeue();
					MakeIndexContent(contentData);
				}
				strHHC.Append("</UL>\n");
			}
		}
		
		/// <summary>
		/// Memo is written as the raw page body. A repeated SubNumber rewrites the same file but
		/// adds duplicate list entries.
		/// </summary>
		private void MakeIndexContent(ContentData content)
		{
			StreamWriter streamWriter = new StreamWriter("MyData\\" + content.SubNumber.ToString() + ".htm", false, Encoding.Default);
			streamWriter.AutoFlush = true;
			streamWriter.Write(content.Memo);
			streamWriter.Close();
			// The index keyword comes from Search, while the contents title comes from Table; both
			// are encoded as HTML attribute values.
			strHHK.Append("<LI> <OBJECT type=\"text/sitemap\">\n<param name=\"Name\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(content.Search) + "\"><param name=\"Local\" value=\"" + content.SubNumber.ToString() + ".htm\">\n</OBJECT>\n");
			strHHC.Append("<LI> <OBJECT type=\"text/sitemap\">\n<param name=\"Name\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(content.Table) + "\"><param name=\"Local\" value=\"" + content.SubNumber.ToString() + ".htm\">\n</OBJECT>\n");
			// This extends the project's [FILES] list, which is still the open section at this
			// point.
			strHHP.Append("\n" + content.SubNumber.ToString() + ".htm");
		}
		
		/// <summary>
		/// A folder entry has a Name but no Local page, so it acts only as a heading.
		/// </summary>
		private void MakeContentFolder(string sValue)
		{
			strHHC.Append("<LI> <OBJECT type=\"text/sitemap\">\n<param name=\"Name\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(sValue) + "\">\n</OBJECT>\n");
		}
	}
}
