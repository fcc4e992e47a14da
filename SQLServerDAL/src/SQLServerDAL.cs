/*
 * Memberless SQL Server classes, each implementing one IDAL interface; the factory tests require
 * each factory's Createusers to return exactly one of these types.
 */
using IDAL;

namespace SQLServerDAL
{
    public class sql_OrdersDet : OrdersDetDal { }
    public class sql_Orders : OrdersDal { }
    public class sql_customer : customerDal { }
    public class sql_v_ProClass : v_ProClassDal { }
    public class sql_roles : RolesDal { }
    public class sql_emp : empDal { }
    public class sql_powers : PowersDal { }
    public class sql_products : ProductDal { }
    public class sql_product_class : ProdutClassDal { }
}
