/*
 * Runs plain T-SQL text against SQL Server, using the connection string stored under the "server"
 * app setting. Each method builds its own connection and command, and PrepareCommand opens the
 * connection and attaches the text. Results come back as a row count, a scalar, a DataSet or a
 * live reader.
 */
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace DBunit
{
    public class SQLAccess
    {
        /// <summary>
        /// Read once, when the class is first used, so later changes to the setting are not picked
        /// up.
        /// </summary>
        public static readonly string constr = ConfigurationManager.AppSettings["server"];
        /// <param name="commandText">要执行的 T-SQL 语句</param>
        public int ExecuteNonQuery(string commandText)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(constr))
            {
                this.PrepareCommand(conn, cmd, commandText);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }

        }

        /// <summary>
        /// The reader is returned while its connection is still open.
        /// CommandBehavior.CloseConnection makes disposing the reader close that connection, so the
        /// caller must dispose it.
        /// </summary>
        public SqlDataReader ExecuteDataReader(string commandText)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(constr);
            try
            {
                this.PrepareCommand(conn, cmd, commandText);
                SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return dr;
            }
            catch
            {
                // The connection is closed here only on failure, because on success it has to stay
                // open for the returned reader.
                conn.Close();
                throw;
            }
        }

        public object ExecuteSc(string commandText)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(constr))
            {
                this.PrepareCommand(conn, cmd, commandText);
                // ExecuteScalar gives the first column of the first row, or null when no rows come
                // back.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public DataSet ExecuteDataSet(string commandText)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(constr))
            {
                try
                {
                    this.PrepareCommand(conn, cmd, commandText);
                    SqlDataAdapter ad = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    ad.Fill(ds);
                    cmd.Parameters.Clear();
                    return ds;

                }
                catch
                {
                    throw;
                }

            }

        }


        /// <summary>
        /// 两条select语句
        /// </summary>
        /// <param name="commandText">第一条语句</param>

        public DataSet ExecuteDataSet(string commandText, string commandText2)
        {
            SqlConnection conn = new SqlConnection(constr);
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(commandText, conn);
                SqlDataAdapter sdb = new SqlDataAdapter(commandText2, conn);
                DataSet ds = new DataSet();
                // The adapter opens the closed connection, fills table "P", then closes it again.
                // The second Fill does the same for table "C", so the two queries run on separate
                // openings.
                sda.Fill(ds, "P");
                sdb.Fill(ds, "C");
                return ds;

            }
            catch
            {
                conn.Close();
                throw;
            }

        }


        public void PrepareCommand(SqlConnection conn, SqlCommand cmd, string commandText)
        {
            // The connection is opened only when it is Closed, so an already open connection can
            // be passed in and reused.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = commandText;
            cmd.CommandType = CommandType.Text;
        }
    }
}
