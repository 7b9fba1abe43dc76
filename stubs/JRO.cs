// Replacement for JRO's JetEngineClass, which needs the Jet engine: compacts the SQLite file
// behind the OleDb replacement (stubs/OleDb.cs) into a new file with SQLite's VACUUM INTO.
using System.Data.OleDb;

namespace JRO
{
	internal class JetEngineClass
	{
		/// <summary>
		/// Writes a compacted copy of the source's Data Source to the destination's; SQLite refuses
		/// when that file already exists.
		/// </summary>
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			OleDbConnection connection = new OleDbConnection(SourceConnection);
			OleDbCommand command = new OleDbCommand("VACUUM INTO ?", connection);
			command.Parameters.Add("@destination", OleDbType.VarChar).Value = OleDbConnection.DataSource(Destconnection);
			try
			{
				connection.Open();
				command.ExecuteNonQuery();
			}
			finally
			{
				connection.Close();
			}
		}
	}
}
