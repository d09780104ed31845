using System.Configuration;
using System.Data.SqlClient;
using ErpEntityLibrary;

namespace QuantumFastSell.Tests
{
    // The test database on the SQL Server stand-in (App.config), created by EF from the model on first use.
    internal static class Database
    {
        public static SqlConnectionStringBuilder Connection => new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Erp_EntitiyEntities"].ConnectionString);

        public static void Clear(params string[] tables)
        {
            using (var db = new Erp_EntitiyEntities())
            {
                db.Database.Initialize(false);
                foreach (var table in tables) db.Database.ExecuteSqlCommand("DELETE FROM " + table);
            }
        }
    }
}
