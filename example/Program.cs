/*
 * Demo that prints which class each factory builds, then sends a customer table through every
 * SQLAccess call: create table, insert, scalar count, reader and datasets.
 */
using System;
using System.Data;
using DALFactory;
using DBunit;

// The results are boxed into object so all nine factory outputs share one loop, and GetType gives
// the runtime class, such as sql_customer.
foreach (object dal in new object[] { OrdersDet_Factory.Createusers(), Orders_Factory.Createusers(), customer_Factory.Createusers(),
    V_ProClass_Factory.Createusers(), RolesFactory.Createusers(), emp_Factory.Createusers(), Powers_Factory.Createusers(),
    Produt_Factory.Createusers(), ProductClass_Factory.Createusers() })
    Console.WriteLine(dal.GetType().Name);

var db = new SQLAccess();
db.ExecuteNonQuery("create table customer (id int, name nvarchar(20))");
// Prints 2, one for each inserted row.
Console.WriteLine("rows inserted: " + db.ExecuteNonQuery("insert into customer values (1, 'Ann'), (2, 'Bob')"));
Console.WriteLine("count: " + db.ExecuteSc("select count(*) from customer"));
// Disposing the reader also closes the connection SQLAccess opened for it.
using (var reader = db.ExecuteDataReader("select id, name from customer"))
    while (reader.Read())
        Console.WriteLine("read: " + reader[0] + " " + reader[1]);
Print(db.ExecuteDataSet("select name from customer where id = 1"));
// With two queries the first result fills table P and the second fills C, so Print labels ids
// under P and names under C.
Print(db.ExecuteDataSet("select id from customer", "select name from customer"));

static void Print(DataSet ds)
{
    foreach (DataTable table in ds.Tables)
        foreach (DataRow row in table.Rows)
            Console.WriteLine("table " + table.TableName + ": " + string.Join(", ", row.ItemArray));
}
