using System;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CivilProt.Tests
{
	/// <summary>
	/// A fresh database made from data/inpg_ppc.sql in the test output folder, once per run,
	/// before any entity is used.
	/// </summary>
	public class DbFixture
	{
		public DbFixture()
		{
			// Mono's test host gives the base directory without the trailing separator Utils expects
			AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
			if (!setup.ApplicationBase.EndsWith("/"))
				setup.ApplicationBase += "/";
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			string db = Path.Combine(dir, "inpg_ppc.db");
			File.Delete(db);
			using (SqliteConnection conn = new SqliteConnection("Data Source=" + db))
			{
				conn.Open();
				using (SqliteCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = File.ReadAllText(Path.Combine(dir, "inpg_ppc.sql"));
					cmd.ExecuteNonQuery();
				}
			}
			DBSchema.Init();
		}
	}

	[CollectionDefinition("db")]
	public class DbCollection : ICollectionFixture<DbFixture>
	{
	}
}
