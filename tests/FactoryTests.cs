/*
 * Checks that each DAL factory's Createusers returns exactly its matching SQLServerDAL class, so a
 * factory wired to the wrong class fails.
 */
using DALFactory;
using SQLServerDAL;
using Xunit;

public class FactoryTests
{
    [Fact]
    public void EachFactoryCreatesItsOwnClass()
    {
        // Assert.IsType demands the exact runtime type, so returning a subclass or a class for a
        // different entity both fail.
        Assert.IsType<sql_OrdersDet>(OrdersDet_Factory.Createusers());
        Assert.IsType<sql_Orders>(Orders_Factory.Createusers());
        Assert.IsType<sql_customer>(customer_Factory.Createusers());
        Assert.IsType<sql_v_ProClass>(V_ProClass_Factory.Createusers());
        Assert.IsType<sql_roles>(RolesFactory.Createusers());
        Assert.IsType<sql_emp>(emp_Factory.Createusers());
        Assert.IsType<sql_powers>(Powers_Factory.Createusers());
        Assert.IsType<sql_products>(Produt_Factory.Createusers());
        Assert.IsType<sql_product_class>(ProductClass_Factory.Createusers());
    }
}
