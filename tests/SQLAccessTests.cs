/*
 * Tests that fix how SQLAccess behaves against SQL Server: affected-row counts, SqlException on
 * bad SQL, connection cleanup after the reader closes, and the shapes of scalar and dataset
 * results. Each test uses its own table name, and xUnit builds a new class instance, and so a new
 * SQLAccess, for every test.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using DBunit;
using Xunit;

public class SQLAccessTests
{
    private readonly SQLAccess db = new SQLAccess();

    [Fact]
    public void ExecuteNonQueryReturnsRowsAffected()
    {
        // A create table statement reports -1 because it affects no rows, while the two-row insert
        // reports 2.
        Assert.Equal(-1, db.ExecuteNonQuery("create table t_nonquery (id int)"));
        Assert.Equal(2, db.ExecuteNonQuery("insert into t_nonquery values (1), (2)"));
    }

    [Fact]
    public void ExecuteNonQueryOnBadSqlThrows()
    {
        // t_missing is never created, so the error must reach the caller as SqlException, not as a
        // return code.
        Assert.Throws<SqlException>(() => db.ExecuteNonQuery("insert into t_missing values (1)"));
    }

    [Fact]
    public void ExecuteDataReaderReadsRowsAndClosesItsConnection()
    {
        db.ExecuteNonQuery("create table t_reader (id int, name nvarchar(9))");
        db.ExecuteNonQuery("insert into t_reader values (1, 'a')");
        SqlDataReader reader = db.ExecuteDataReader("select id, name from t_reader");
        // The connection is read through the reader's non-public Connection property because the
        // test never sees it otherwise, and needs it after Close.
        var conn = (SqlConnection)typeof(SqlDataReader).GetProperty("Connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reader);
        Assert.True(reader.Read());
        Assert.Equal("1 a", reader[0] + " " + reader[1]);
        Assert.False(reader.Read());
        reader.Close();
        // Closing the reader must close its connection too, since the caller has no other way to
        // release it.
        Assert.Equal(ConnectionState.Closed, conn.State);
    }

    [Fact]
    public void ExecuteScReturnsFirstColumnOfFirstRow()
    {
        db.ExecuteNonQuery("create table t_scalar (id int)");
        db.ExecuteNonQuery("insert into t_scalar values (3), (5)");
        // sum(id) is 3 + 5 = 8 in the first column; the extra 0 column shows that only column one
        // of row one is returned.
        Assert.Equal(8, Convert.ToInt32(db.ExecuteSc("select sum(id), 0 from t_scalar")));
    }

    [Fact]
    public void ExecuteDataSetFillsRowsOrThrowsOnBadSql()
    {
        db.ExecuteNonQuery("create table t_dataset (name nvarchar(9))");
        db.ExecuteNonQuery("insert into t_dataset values ('x'), ('y')");
        DataTable table = db.ExecuteDataSet("select name from t_dataset").Tables[0];
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("x", table.Rows[0]["name"]);
        Assert.Throws<SqlException>(() => db.ExecuteDataSet("select * from t_missing"));
    }

    [Fact]
    public void ExecuteDataSetWithTwoSelectsFillsTablesPAndC()
    {
        db.ExecuteNonQuery("create table t_two (id int, name nvarchar(9))");
        db.ExecuteNonQuery("insert into t_two values (1, 'p'), (2, 'c')");
        DataSet ds = db.ExecuteDataSet("select name from t_two where id = 1", "select id from t_two");
        // The first query fills table P with the single row for id 1, and the second fills C with
        // both ids.
        Assert.Equal("p", ds.Tables["P"].Rows[0][0]);
        Assert.Equal(2, ds.Tables["C"].Rows.Count);
        // A bad first query still throws, even though the second query is valid.
        Assert.Throws<SqlException>(() => db.ExecuteDataSet("select * from t_missing", "select 1"));
    }
}
