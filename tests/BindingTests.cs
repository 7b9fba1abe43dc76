/*
 * Checks that once the database file is deleted, each search returns null and each delete returns
 * its own failure code of 10000, 50000 or 100000. It also checks that none of these calls creates
 * the file again.
 */
using System;
using System.IO;
using Xunit;

namespace MyDataManager.Tests {
	public class BindingTests : DatabaseTest {
		private Binding binder = new Binding();

		[Fact]
		public void FailuresGiveTheirOwnReturns() {
			// No entry with that number is an empty entry, not a failure.
			Assert.Equal(0, binder.SearchContent(7).SubNumber);

			File.Delete("MyDataManager.mdb");
			Assert.Null(binder.SearchBasic(0));
			Assert.Null(binder.SearchBasicByNumber(1));
			Assert.Null(binder.SearchArrayContent(1));
			Assert.Null(binder.SearchArrayContent("김치", "ContentName"));
			Assert.Null(binder.SearchContent(1));
			Assert.Equal(10000, binder.DeleteContentDataByTag(1));
			Assert.Equal(50000, binder.DeleteFolderByNumber(1));
			Assert.Equal(100000, binder.DeleteFolderByTag(1));
			Assert.False(File.Exists("MyDataManager.mdb"));
		}
	}
}
