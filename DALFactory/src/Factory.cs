/*
 * Builds data-access objects by reflection: each factory class reads the "DAL" application
 * setting, loads the assembly with that name and instantiates a class in it whose full name is
 * that setting plus a fixed suffix. The result is cast to the matching type from IDAL. Every call
 * creates a fresh instance; nothing is cached.
 */
using IDAL;
using System.Configuration;
using System.Reflection;

namespace DALFactory
{
    public class OrdersDet_Factory
    {
        /// <summary>
        /// Read once, when this class's static fields are initialised; the same value serves as
        /// both the assembly name and the namespace prefix of the class to create.
        /// </summary>
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static OrdersDetDal Createusers()
        {
            // For example, a setting of "X" gives the class name "X.sql_OrdersDet", which is
            // looked up inside the assembly named "X".
            string className = path + ".sql_OrdersDet";
            // CreateInstance returns null when no type has that name, and casting null yields
            // null, so callers can receive null. A type that does not derive from or implement
            // OrdersDetDal makes the cast throw.
            return (OrdersDetDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class Orders_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static OrdersDal Createusers()
        {
            string className = path + ".sql_Orders";
            // Same steps as above, with the suffix ".sql_Orders".
            return (OrdersDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class customer_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static customerDal Createusers()
        {
            string className = path + ".sql_customer";
            return (customerDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class V_ProClass_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static v_ProClassDal Createusers()
        {
            string className = path + ".sql_v_ProClass";
            return (v_ProClassDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class RolesFactory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static RolesDal Createusers()
        {
            string className = path + ".sql_roles";
            return (RolesDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class emp_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static empDal Createusers()
        {
            string className = path + ".sql_emp";
            return (empDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public class Powers_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static PowersDal Createusers()
        {
            string className = path + ".sql_powers";
            return (PowersDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public static class Produt_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static ProductDal Createusers()
        {
            string className = path + ".sql_products";
            // Unlike the earlier factories, this class is static, but the lookup works the same
            // way.
            return (ProductDal)Assembly.Load(path).CreateInstance(className);
        }
    }

    public static class ProductClass_Factory
    {
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        public static ProdutClassDal Createusers()
        {
            string className = path + ".sql_product_class";
            // The suffix ".sql_product_class" must match the class name in the loaded assembly
            // exactly.
            return (ProdutClassDal)Assembly.Load(path).CreateInstance(className);
        }
    }
}
