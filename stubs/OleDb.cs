// Replacement for the Jet OLE DB provider behind System.Data.OleDb, which Mono does not have:
// only the members that Binding calls, handing the work on to SQLite through Mono.Data.Sqlite
// on the file that the connection string's Data Source names. The other Jet keywords are ignored.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal enum OleDbType
	{
		VarChar,
		Integer,
		LongVarChar
	}

	internal class OleDbConnection
	{
		internal SqliteConnection sqlite;

		public OleDbConnection(string connectionString)
		{
			// Like Jet, opening a file that is not there fails instead of making a new one.
			sqlite = new SqliteConnection("Data Source=" + DataSource(connectionString) + ";FailIfMissing=True");
		}

		public void Open()
		{
			sqlite.Open();
		}

		public void Close()
		{
			sqlite.Close();
		}

		internal static string DataSource(string connectionString)
		{
			foreach (string pair in connectionString.Split(';'))
			{
				int iEqual = pair.IndexOf('=');
				if (iEqual > 0 && pair.Substring(0, iEqual).Trim().ToLower() == "data source")
					return pair.Substring(iEqual + 1).Trim();
			}
			return null;
		}
	}

	internal class OleDbCommand
	{
		private SqliteCommand command;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			command = new SqliteCommand(cmdText, connection.sqlite);
		}

		public CommandType CommandType { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			Bind();
			return new OleDbDataReader(command.ExecuteReader(behavior));
		}

		public int ExecuteNonQuery()
		{
			Bind();
			return command.ExecuteNonQuery();
		}

		// The ? placeholders bind by position, so the values go to SQLite unnamed, in order.
		private void Bind()
		{
			command.Parameters.Clear();
			foreach (OleDbParameter parameter in parameters)
				command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
		}
	}

	internal class OleDbParameter
	{
		public object Value;
	}

	internal class OleDbParameterCollection : List<OleDbParameter>
	{
		// SQLite keeps any value in any column, so the name, type and size are not needed.
		public OleDbParameter Add(string name, OleDbType type, int size)
		{
			return Add(name, type);
		}

		public OleDbParameter Add(string name, OleDbType type)
		{
			OleDbParameter parameter = new OleDbParameter();
			Add(parameter);
			return parameter;
		}
	}

	internal class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
