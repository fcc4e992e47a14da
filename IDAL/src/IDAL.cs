/*
 * Empty interfaces, one per entity, that give each SQLServerDAL class a type to implement; none
 * declares any members.
 */
namespace IDAL
{
    public interface OrdersDetDal { }
    public interface OrdersDal { }
    public interface customerDal { }
    public interface v_ProClassDal { }
    public interface RolesDal { }
    public interface empDal { }
    public interface PowersDal { }
    public interface ProductDal { }
    public interface ProdutClassDal { }
}
