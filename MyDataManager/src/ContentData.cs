/*
 * Holds one Content row: SubNumber is sub_number, Table content_name, Search content_index, Memo
 * content_memo, Link basic_number.
 */
namespace MyDataManager 
{
	public class ContentData 
	{
		private int subNumber;
		private string table;
		private string search;
		private string memo;
		private int link;

		public ContentData () 
		{
		}

		public int SubNumber 
		{
			get { return subNumber; }
			set { subNumber = value;}
		}

		public string Table 
		{
			get { return table; }
			set { table = value;}
		}

		public string Search 
		{
			get { return search; }
			set { search = value;}
		}

		public string Memo 
		{
			get { return memo; }
			set { memo = value;}
		}

		public int Link 
		{
			get { return link; }
			set { link = value;}
		}
	}
}
