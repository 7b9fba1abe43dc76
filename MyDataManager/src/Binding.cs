/*
 * Wraps the reads and writes on the Jet database file MyDataManager.mdb. Its Basic table holds
 * rows with a number, name and tag, and its Content table holds rows tied to a Basic row through
 * basic_number. Every method uses the one connection built in the constructor: it opens it, runs
 * one command and closes it in finally, so calls on one instance must not overlap. Searches return
 * a Queue of BasicData or ContentData in SQL order, or null on error. Inserts and updates return a
 * message or the exception text, and deletes return a count. Backup compacts the file through a
 * temporary copy.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.Data;
using System.Data.OleDb;

namespace MyDataManager
{
	public class Binding
	{
		private string strConnection;
		/// <summary>
		/// Only open while a method runs; an overlapping call would find it already open, throw,
		/// and fall into that method's catch.
		/// </summary>
		private OleDbConnection connection;
				
		public Binding()
		{
			// Data Source is a relative path, so the file is resolved against the process's
			// current directory.
			strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source=MyDataManager.mdb;"
				          + "Mode=Share Deny None;" 
						  + "Jet OLEDB:Engine Type=5;"
						  + "Jet OLEDB:Database Locking Mode=1;" 
						  + "Jet OLEDB:Global Partial Bulk Ops=2;"
						  + "Jet OLEDB:Global Bulk Transactions=1;" 
						  + "Jet OLEDB:Create System Database=False;" 
						  + "Jet OLEDB:Encrypt Database=False;"
						  + "Jet OLEDB:Don't Copy Locale on Compact=False;" 
						  + "Jet OLEDB:Compact Without Replica Repair=False;" 
						  + "Jet OLEDB:SFP=False";
						
			connection = new OleDbConnection(strConnection);
		}

		public Queue SearchBasic(int number) 
		{
			// Filters on the tag column, so number here is a tag value, not a row key;
			// SearchBasicByNumber filters on the number column instead.
			string strSQL = "SELECT * FROM Basic WHERE Tag = " + number + " ORDER BY number";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
			
			Queue queueSearchBasic = new Queue();
			
			BasicData data = new BasicData();
			
			try
			{
				connection.Open();
				// SequentialAccess requires columns to be read in ascending ordinal order, which
				// the reads below keep.
				OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
				
				while (reader.Read()) 
				{
					// Reads by ordinal, so this relies on SELECT * giving number, name, tag in
					// that order; a null name makes GetString throw, and the whole search then
					// returns null.
					data.Number = reader.GetInt32(0);
					data.Name = reader.GetString(1);
					data.Tag = reader.GetInt32(2);
					
					queueSearchBasic.Enqueue(data);
					
					// A fresh object is needed for each row; reusing the enqueued one would make
					// every queue entry the same instance holding the last row.
					data = new BasicData();
				}
				
				reader.Close();
			}
			catch 
			{
				// Null signals failure, while a search with no matches returns an empty queue.
				return null;
			}
			finally 
			{
				connection.Close();
			}
		
			return queueSearchBasic;
		} 
		
		public Queue SearchBasicByNumber(int number) 
		{
			// Number is the key column, so this normally yields zero or one row, still returned as
			// a queue.
			string strSQL = "SELECT * FROM Basic WHERE number = " + number + " ORDER BY number";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
			
			Queue queueSearchBasic = new Queue();
			
			BasicData data = new BasicData();
			
			try
			{
				connection.Open();
				OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
				
				while (reader.Read()) 
				{
					data.Number = reader.GetInt32(0);
					data.Name = reader.GetString(1);
					data.Tag = reader.GetInt32(2);
					
					queueSearchBasic.Enqueue(data);
					
					data = new BasicData();
				}
				
				reader.Close();
			}
			catch 
			{
				return null;
			}
			finally 
			{
				connection.Close();
			}
		
			return queueSearchBasic;
		} 

		public Queue SearchArrayContent(int number) 
		{
			string strSQL = "SELECT sub_number, content_name, content_index, content_memo FROM Content WHERE basic_number = "
				          + number + " ORDER BY sub_number";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
			
			Queue queueContents = new Queue();
			
			ContentData data = new ContentData();
			
			try
			{
				connection.Open();
				OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
				
				while (reader.Read())
				{
					data.SubNumber = reader.GetInt32(0);
					data.Table = reader.GetString(1);
					data.Search = reader.GetString(2);
					data.Memo = reader.GetString(3);
					// basic_number is not selected because it is the filter, so Link is filled
					// from the argument.
					data.Link = number;					
					
					queueContents.Enqueue(data);
					
					data = new ContentData();
				}
				
				reader.Close();
			}
			catch 
			{
				return null;
			}
			finally 
			{
				connection.Close();
			}
			
			return queueContents;
		}

		public Queue SearchArrayContent(string sClue, string sIndex) 
		{
			string strSQL;
			// Any sIndex other than "ContentName" searches content_index.
			if (sIndex == "ContentName")
				strSQL = "SELECT sub_number, content_name, content_index, content_memo, basic_number FROM Content WHERE content_name LIKE ?" 
					   + " ORDER BY sub_number";
			else
				strSQL = "SELECT sub_number, content_name, content_index, content_memo, basic_number FROM Content WHERE content_index LIKE ?" 
						+ " ORDER BY sub_number";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
			command.Parameters.Add("@clue", OleDbType.VarChar, 255);
			// Matches the clue anywhere in the column: sClue "abc" becomes "%abc%"; a null clue
			// concatenates as empty, giving "%%", which matches every non-null value.
			command.Parameters[0].Value = "%" + sClue + "%";
			
			Queue queueContents = new Queue();
			
			ContentData data = new ContentData();
			
			try
			{
				connection.Open();
				OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
				
				while (reader.Read())
				{
					data.SubNumber = reader.GetInt32(0);
					data.Table = reader.GetString(1);
					data.Search = reader.GetString(2);
					data.Memo = reader.GetString(3);
					data.Link = reader.GetInt32(4);					
					
					queueContents.Enqueue(data);
					
					data = new ContentData();
				}
				
				reader.Close();
			}
			catch 
			{
				return null;
			}
			finally 
			{
				connection.Close();
			}
			
			return queueContents;
		}

		public ContentData SearchContent(int number) 
		{
			string strSQL = "SELECT content_name, content_index, content_memo, basic_number FROM Content WHERE sub_number = " + number;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
			
			ContentData data = new ContentData();
			
			try
			{
				connection.Open();
				OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
				
				// Each row overwrites the same object, so the last row wins; with no row the
				// object keeps its defaults (SubNumber 0, strings null) instead of returning null.
				while (reader.Read())
				{
					data.SubNumber = number;
					data.Table = reader.GetString(0);
					data.Search = reader.GetString(1);
					data.Memo = reader.GetString(2);
					data.Link = reader.GetInt32(3);
				}
				
				reader.Close();
			}
			catch 
			{
				return null;
			}
			finally 
			{
				connection.Close();
			}
			
			return data;
		}

		public string InsertBasicData(string sName, int iTag) 
		{
			int iReturn;
			
			string strSQL = "INSERT INTO Basic (name, tag) VALUES (?, ?)";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			
			// OleDb binds ? placeholders by position, not by name, so the order of Add calls must
			// match the order of the ? marks.
			command.Parameters.Add("@Number", OleDbType.VarChar, 255);
			command.Parameters.Add("@InputTime", OleDbType.Integer);
			command.Parameters[0].Value = sName;
			command.Parameters[1].Value = iTag;
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
				
			// Fixed message for exactly one inserted row, otherwise the count is prefixed to the
			// message.
			if (iReturn == 1)
				return "새로운 접수가 추가되었습니다.";
			else
				return iReturn + "개의 접수가 추가되었습니다.";
		}

		public string InsertContentDataName(ContentData proxyData) 
		{
			int iReturn;
			
			string strSQL = "INSERT INTO Content (content_name, content_Index, content_memo, basic_number) VALUES (?, ?, ?, ?)";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			
			command.Parameters.Add("@table", OleDbType.VarChar, 100);
			command.Parameters.Add("@index", OleDbType.VarChar, 255);
			command.Parameters.Add("@memo", OleDbType.LongVarChar);
			command.Parameters.Add("@link", OleDbType.Integer);
			command.Parameters[0].Value = proxyData.Table;
			command.Parameters[1].Value = proxyData.Search;
			command.Parameters[2].Value = proxyData.Memo;
			command.Parameters[3].Value = proxyData.Link;
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				// Returns the stack trace rather than the message, unlike the other write methods.
				return exce.StackTrace.ToString();
			} 
			finally 
			{
				connection.Close();
			}
			
			if (iReturn == 1)
				return "새로운 자료가 추가되었습니다.";
			else
				return iReturn + "개의 자료가 추가되었습니다.";
		}

		public string UpdateBasicData(int iNumber, int iTag) 
		{
			int iReturn;
					
			// Both integers are concatenated into the SQL, so no parameters are needed.
			string strSQL = "UPDATE Basic SET tag = " + iTag + " WHERE number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
					
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
				
			if (iReturn == 1)
				return "폴더 이름이 변경되었습니다.";
			else
				return iReturn + "개의 폴더 이름 변경되었습니다.";
		}		

		public string UpdateBasicData(int iNumber, string sName) 
		{
			int iReturn;
			
			string strSQL = "UPDATE Basic SET name = ? WHERE number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.Parameters.Add("@name", OleDbType.VarChar, 255);
			// A null name is stored as an empty string.
			command.Parameters[0].Value = sName ?? string.Empty;
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
			
			if (iReturn == 1)
				return "폴더 이름이 변경되었습니다.";
			else
				return iReturn + "개의 폴더 이름 변경되었습니다.";
		}

		public string UpdateContentData(int iNumber, string sName) 
		{
			int iReturn;
			
			string strSQL = "UPDATE Content SET content_name = ? WHERE sub_number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.Parameters.Add("@table", OleDbType.VarChar, 100);
			// As in the Basic rename, a null name becomes an empty string.
			command.Parameters[0].Value = sName ?? string.Empty;
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			}
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
			
			if (iReturn == 1)
				return "자료가 변경되었습니다.";
			else
				return iReturn + "개의 자료가 변경되었습니다.";
		}

		public string UpdateContentData(int iNumber, int iLink) 
		{
			int iReturn;
			
			string strSQL = "UPDATE Content SET basic_number = " + iLink + " WHERE sub_number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
			
			if (iReturn == 1)
				return "자료가 변경되었습니다.";
			else
				return iReturn + "개의 자료가 변경되었습니다.";
		}

		public string UpdateContentData(ContentData proxyData) 
		{
			int iReturn;
			
			// Three positional parameters, bound in the order index, memo, sub_number.
			string strSQL = "UPDATE Content SET content_index = ?, content_memo = ? WHERE sub_number = ?";
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			
			command.Parameters.Add("@index", OleDbType.VarChar, 255);
			command.Parameters.Add("@memo", OleDbType.LongVarChar);
			command.Parameters.Add("@number", OleDbType.Integer);
			command.Parameters[0].Value = proxyData.Search;
			command.Parameters[1].Value = proxyData.Memo;
			command.Parameters[2].Value = proxyData.SubNumber;
			
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
			
			if (iReturn == 1)
				return "자료가 변경되었습니다.";
			else
				return iReturn + "개의 자료가 변경되었습니다.";
		}

 		public string DeleteContentDataByNumber(int iNumber) 
		{
			int iReturn;
				
			string strSQL = "DELETE FROM Content WHERE sub_number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
					
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch (Exception exce) 
			{
				return exce.Message;
			} 
			finally 
			{
				connection.Close();
			}
				
			// Always reports the count, including zero, with no single-row wording.
			return iReturn + "개의 접수가 삭제되었습니다.";
		}
		
		public int DeleteContentDataByTag(int iNumber) 
		{
			int iReturn;
				
			string strSQL = "DELETE FROM Content WHERE basic_number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
					
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch 
			{
				// Returned in place of a row count when the delete throws; the three delete
				// methods returning int each use a different value (10000, 50000, 100000), so a
				// caller can tell which one failed.
				return 10000;
			} 
			finally 
			{
				connection.Close();
			}
			
			return iReturn;
		}

		public int DeleteFolderByNumber(int iNumber) 
		{
			int iReturn;
				
			string strSQL = "DELETE FROM Basic WHERE number = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
					
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch 
			{
				// Failure value for deleting Basic rows by number.
				return 50000;
			} 
			finally 
			{
				connection.Close();
			}
				
			return iReturn;
		}

		public int DeleteFolderByTag(int iNumber) 
		{
			int iReturn;
				
			string strSQL = "DELETE FROM Basic WHERE tag = " + iNumber;
			OleDbCommand command = new OleDbCommand(strSQL, connection);
			command.CommandType = CommandType.Text;
					
			try 
			{
				connection.Open();
				iReturn = command.ExecuteNonQuery();
			} 
			catch 
			{
				// Failure value for deleting Basic rows by tag.
				return 100000;
			} 
			finally 
			{
				connection.Close();
			}
				
			return iReturn;
		}
		
		public string Backup()
		{
			try
			{
				// 데이터베이스를 복사(읽기)하여 새 파일을 생성하면서 조각난 파일을 자동으로 정리해준다(쓰기).
				JRO.JetEngineClass compact = new JRO.JetEngineClass();
				// Writes a compacted copy of the database to temp.mdb; both paths are relative to
				// the current directory.
				compact.CompactDatabase("Provider=Microsoft.jet.OLEDB.4.0;" + "Data Source=" + "MyDataManager.mdb", "Provider=Microsoft.jet.OLEDB.4.0;" + "Data Source="+ "temp.mdb");
				
				// 새 파일을 읽어와서 원래의 데이터베이스에 써줌
				// using closes the streams even when the copy fails.
				using(System.IO.FileStream fromFile = new System.IO.FileStream("temp.mdb", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
				using(System.IO.FileStream toFile = new System.IO.FileStream("MyDataManager.mdb", System.IO.FileMode.Create))
				{
					System.IO.BinaryReader oldFile = new System.IO.BinaryReader(fromFile);
					System.IO.BinaryWriter newFile = new System.IO.BinaryWriter(toFile);

					// Copies one byte per pass until the read position reaches the length,
					// overwriting MyDataManager.mdb, which FileMode.Create truncates first.
					while(oldFile.BaseStream.Position < oldFile.BaseStream.Length)
					{
						newFile.Write(oldFile.ReadByte());
					}

					oldFile.Close();
					newFile.Close();
				}

				// 복사하고 난 임시파일은 삭제
				System.IO.FileInfo file = new System.IO.FileInfo("temp.mdb");
				// Reached only after the copy succeeds; if any step throws, temp.mdb is left
				// behind and the exception message is returned.
				file.Delete();

				return "데이터 베이스에 조각난 파일을 정리하여였습니다.";
			}
			catch (Exception exce)
			{
				return exce.Message;
			}
		}
	}
}
