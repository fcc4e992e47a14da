using System;
using DALFactory;

foreach (object dal in new object[] { OrdersDet_Factory.Createusers(), Orders_Factory.Createusers(), customer_Factory.Createusers(),
    V_ProClass_Factory.Createusers(), RolesFactory.Createusers(), emp_Factory.Createusers(), Powers_Factory.Createusers(),
    Produt_Factory.Createusers(), ProductClass_Factory.Createusers() })
    Console.WriteLine(dal.GetType().Name);
