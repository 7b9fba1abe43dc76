namespace MyDataManager 
{
	/// <summary>
	/// One row of the Basic table; Number is the folder's own number, and Tag the number of its
	/// parent folder, 0 for a top-level folder.
	/// </summary>
	public class BasicData 
	{
		private int number;
		private string name;
		private int tag;

		public BasicData () 
		{
		}

		public int Number 
		{
			get { return number; }
			set { number = value;}
		}

		public string Name 
		{
			get { return name; }
			set { name = value;}
		}

		public int Tag 
		{
			get { return tag; }
			set { tag = value;}
		}
	}
}
